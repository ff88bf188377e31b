/*
 * A small modal confirm dialog that returns Yes, No or Cancel. Yes and No come from the designer.
 * The toolbar panel and its cancel button are built in Show, and each builder returns early if its
 * control already exists, so repeated Show calls add nothing twice. Show also sets the icons and
 * the confirm caption, then blocks in ShowDialog. Each button sets DialogResult and closes, which
 * is the value Show returns.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Cylinderオフセット用の、メッセージボックス画面クラス
    /// </summary>
    internal sealed class OffsetCylinderMesBoxForm : BaseSmallForm
    {
        #region メンバ変数
        /// <summary>
        /// Layout values. The toolbar top is 180 − 52 = 128 before NewLocation is applied, and
        /// buttons are 80 × 26.
        /// </summary>
        private const int m_DispHeight = 180;
        private const int m_VOffset = 52;
        private const int m_ButtonWidth = 80;
        private const int m_ButtonHeight = 26;

        private System.ComponentModel.IContainer components;
        private ObveDex.Mobile.UIParts.BaseButton button_No;
        private ObveDex.Mobile.UIParts.BaseButton button_Yes;
        private System.Windows.Forms.Panel panelToolBar;
        private ObveDex.Mobile.UIParts.BaseButton buttonCancel;
        #endregion

        #region 初期化

        /// <summary>
        /// デストラクタ
        /// </summary>
        /// <param name="disposing">リソースを破棄する場合は true 、それ以外の場合は false </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// コンポーネントの初期化
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(OffsetCylinderMesBoxForm));
            this.button_No = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_Yes = new ObveDex.Mobile.UIParts.BaseButton();
            this.SuspendLayout();
            // 
            // button_No
            // 
            this.button_No.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            resources.ApplyResources(this.button_No, "button_No");
            this.button_No.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Top;
            this.button_No.Name = "button_No";
            this.button_No.Click += new System.EventHandler(this.button_No_Click);
            // 
            // button_Yes
            // 
            this.button_Yes.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            resources.ApplyResources(this.button_Yes, "button_Yes");
            this.button_Yes.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Top;
            this.button_Yes.Name = "button_Yes";
            this.button_Yes.Click += new System.EventHandler(this.button_Yes_Click);
            // 
            // OffsetCylinderMesBoxForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.button_No);
            this.Controls.Add(this.button_Yes);
            this.Name = "OffsetCylinderMesBoxForm";
            this.Controls.SetChildIndex(this.button_Yes, 0);
            this.Controls.SetChildIndex(this.button_No, 0);
            this.Controls.SetChildIndex(this.panel_ButtonOK, 0);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// ツールバーの作成
        /// </summary>
        private void CreateToolBar(Control parent)
        {
            // A null parent, or a toolbar that already exists, leaves the form unchanged.
            if (null == parent) return;
            if (null != this.panelToolBar) return;

            this.panelToolBar = new Panel();
            this.panelToolBar.BackColor = BaseForm.ActiveCaption;
            this.panelToolBar.Name = "panelToolBar";
            this.panelToolBar.Location = NewLocation(0, (m_DispHeight - m_VOffset));
            this.panelToolBar.Size = NewSize(320, m_ButtonHeight);
            // The 320 passed to NewSize is replaced by the client width, so only the 26 height
            // from that size is kept.
            this.panelToolBar.Width = this.ClientSize.Width;
            parent.Controls.Add(this.panelToolBar);
        }

        private void CreateCancelButton(Control parent)
        {
            if (null == parent) return;
            // Show builds the toolbar first, so this parent is normally non-null. With a null
            // parent, no cancel button is created.
            if (null != this.buttonCancel) return;

            this.buttonCancel = new BaseButton();
            // The position is relative to the toolbar, at its left edge, 1 unit in.
            this.buttonCancel.Location = NewLocation(1, 0);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = NewSize(m_ButtonWidth, m_ButtonHeight);
            this.buttonCancel.TabIndex = 3;
            // The caption follows ButtonCancelType, read when the button is created.
            this.buttonCancel.Text = BaseForm.GetButtonCancelCaption(this.ButtonCancelType);
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.buttonCancel.BackColor = System.Drawing.Color.White;
            parent.Controls.Add(this.buttonCancel);
        }

        #endregion

        #region イベント

        private void button_Yes_Click(object sender, EventArgs e)
        {
            this.Event_ButtonYes_Click(sender, e);
        }
        private void button_No_Click(object sender, EventArgs e)
        {
            this.Event_ButtonNo_Click(sender, e);
        }
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Event_ButtonCancel_Click(sender, e);
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OffsetCylinderMesBoxForm() : base()
        {
            try
            {
                // A failure here is shown rather than thrown, so construction still completes.
                this.InitializeComponent();

                // Applies the small-form setup to this instance after the designer controls exist.
                this.SetSmallForm(this);
            }
            #region 例外処理
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            #endregion
        }
        #endregion

        #region メソッド

        /// <summary>
        /// ダイアログの表示
        /// </summary>
        /// <returns></returns>
        public new System.Windows.Forms.DialogResult Show()
        {
            this.CreateToolBar(this);
            this.CreateCancelButton(this.panelToolBar);
            this.button_Yes.Icon = AppResources.LoadIcon(IconType.OK);
            this.button_No.Icon = AppResources.LoadIcon(IconType.Close);
            this.Text = AppResources.GetCaptionConfirm();

            return this.ShowDialog();
        }

        #endregion

        #region イベント

        private void Event_ButtonYes_Click(object sender, EventArgs e)
        {
            try
            {
                // DialogResult is set before Close so that ShowDialog in Show returns Yes. The No
                // and Cancel handlers below follow the same pattern.
                this.DialogResult = System.Windows.Forms.DialogResult.Yes;
                this.Close();
            }
            #region 例外処理
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            #endregion
        }
        private void Event_ButtonNo_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = System.Windows.Forms.DialogResult.No;
                this.Close();
            }
            #region 例外処理
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            #endregion
        }
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
            #region 例外処理
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            #endregion
        }
        #endregion
    }
}
