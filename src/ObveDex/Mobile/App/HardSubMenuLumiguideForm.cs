using System;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using TSControl = ObveDex.Mobile.Communications.TSControl;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// ハードキーサブメニューフォームの、Lumiguide操作で表示するフォームです。
	/// </summary>
	internal sealed class HardSubMenuLumiguideForm : Form
	{
		private System.ComponentModel.IContainer components;
		private ObveDex.Mobile.Communications.TSControl tsControl;

        /// <summary>
        /// タイトル　兼　ボタンです。
        /// </summary>
        private Button button_Third;
		private HardStatusBarForm m_HardStatusBarForm;

		/// <summary>
		/// 使用している、リソースを破棄します。
		/// </summary> 
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HardSubMenuLumiguideForm));
			this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
			this.button_Third = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// button_Third
			// 
			this.button_Third.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this.button_Third, "button_Third");
			this.button_Third.Name = "button_Third";
			this.button_Third.Click += new System.EventHandler(this.lumiguide_Click);
			// 
			// HardSubMenuLumiguideForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.White;
			this.ControlBox = false;
			this.Controls.Add(this.button_Third);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "HardSubMenuLumiguideForm";
			this.TopMost = true;
			this.Deactivate += new System.EventHandler(this.frm_Deactivate);
			this.Closed += new System.EventHandler(this.form_Closed);
			this.Activated += new System.EventHandler(this.form_Activated);
			this.ResumeLayout(false);

		}


		/// <summary>
		/// 指定した座標にそって配置を整え、コンストラクタで初期化します。
		/// </summary>
		/// <param name="X">表示する、X座標。</param>
		/// <param name="Y">表示する、Y座標。</param>
		/// <param name="input">HardStatusBarFormのハードキーボードです。</param>
		public HardSubMenuLumiguideForm(int X, int Y, HardStatusBarForm input)
		{
			// The flag is set before InitializeComponent so that deactivation while the form is
			// being built is suppressed.
			BaseFormPageManage.BlockOnDeactivate = true;

			InitializeComponent();

			m_HardStatusBarForm = input;

			// The X position uses the width before it is resized below, so the form is placed left
			// of X by the designer width.
			this.Location = new Point(X - this.Width, Y);
            this.Width = DPITool.ChangeSizeX(40);
            this.Height = DPITool.ChangeSizeY(40);

			// Lumiguideの状態に応じて、表示するボタンタイトルを変更します。
			SetLumiguideTitle();
		}

		/// <summary>
		/// This hides Form.Show rather than overriding it. A call through a Form reference skips
		/// setting the flag.
		/// </summary>
		public void Show()
		{
			BaseFormPageManage.BlockOnDeactivate = true;
			// Modal, owned by the status bar: under Mono a modeless window shown while a modal one
			// runs gives its activation back to that one, and hid itself unseen on the Deactivate.
			// It ends by its DialogResult: hidden, Mono left the windows it disabled disabled.
			base.ShowDialog(m_HardStatusBarForm);
			// The block its Deactivate raises is spent on the device by the activation of the form
			// under it; the status bar, its owner, takes that activation here, so it is lowered.
			BaseFormPageManage.BlockOnActivated = false;
		}

        /// <summary>
        /// Lumiguideの状態に応じて、表示するボタンタイトルを変更します。
        /// </summary>
        private void SetLumiguideTitle()
		{
			switch (tsControl.Lumiguide)
			{
				case TSControl.LumiguideSwitch.ON_NORMAL:
                    button_Third.Text = Properties.Resources.HardSubMenu_ON;
					break;
				case TSControl.LumiguideSwitch.OFF:
                    button_Third.Text = Properties.Resources.HardSubMenu_OFF;
                    break;
				// An unknown state is shown as OFF, which matches the click handler treating it as
				// off.
				default:
                    button_Third.Text = Properties.Resources.HardSubMenu_OFF;
                    break;
			}
		}

		private void form_Activated(object sender, System.EventArgs e)
		{
            try
            {
                // Lumiguideの状態に応じて、表示するボタンタイトルを変更します。
                SetLumiguideTitle();
            }
            catch (Exception except)
            {
                UIParts.ExceptionMessage.Show(except);
            }
		}

		/// <summary>
		/// フォームを非表示にします。
		/// </summary>
		private void frm_Deactivate(object sender, System.EventArgs e)
		{
            try
            {
                // 前フォームのアクティブ時イベントを起動抑制
                BaseFormPageManage.BlockOnActivated = true;
                DialogResult = DialogResult.Cancel;

                // This tells the status bar when the menu lost focus.
                m_HardStatusBarForm.SetDeactivateTime();
            }
            catch (Exception except)
            {
                UIParts.ExceptionMessage.Show(except);
            }
		}

		/// <summary>
		/// フォームを閉じます。
		/// </summary>
		private void form_Closed(object sender, System.EventArgs e)
		{
            try
            {
                base.Font = null;
            }
            catch (Exception except)
            {
                UIParts.ExceptionMessage.Show(except);
            }
		}

		/// <summary>
		/// ＬＤ光をON／OFFします。
		/// </summary>
		private void lumiguide_Click(object sender, EventArgs e)
		{
            try
            {
                switch (tsControl.Lumiguide)
                {
                    case TSControl.LumiguideSwitch.ON_NORMAL:
                        tsControl.Lumiguide = TSControl.LumiguideSwitch.OFF;
                        // The status bar timer is enabled when the light is turned off and
                        // disabled while it is on.
                        m_HardStatusBarForm.Timer.Enabled = true;
                        break;
                    case TSControl.LumiguideSwitch.OFF:
                    // Any state other than ON is treated as off, so the click always turns the
                    // light on.
                    default:
                        tsControl.Lumiguide = TSControl.LumiguideSwitch.ON_NORMAL;
                        m_HardStatusBarForm.Timer.Enabled = false;
                        break;
                }
            }
            catch (Exception except)
            {
                UIParts.ExceptionMessage.Show(except);
            }

			// メニューを非表示にする。
			this.DialogResult = DialogResult.Cancel;
		}

	}
}
