/*
 * Edits twelve stored strings through an array of text boxes whose index is the stored entry
 * number. The constructor fills that array and loads each box from RegString.GetRegString. OK
 * validates the lengths, then saves through RegString.SetRegString and closes with CloseOK. Cancel
 * closes without saving. The form_ handlers are wired in InitializeComponent and only forward to
 * the Event_ methods, whose exceptions are shown through ExceptionMessage.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// レジストリ文字列編集
	/// </summary>
	public sealed class EditRegStringForm : BaseFormNextPrev
	{
		#region << デザイナサポート >> ===============================================
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Index i of this array is stored entry i; the order is set in the constructor, not by
		/// field order.
		/// </summary>
		private TextBox[] m_RegTextBox;
		/// <summary>
		/// Must equal the number of boxes put into m_RegTextBox, or the loops fail.
		/// </summary>
		private const int MaxNum = 12;

        private Label label1;
        private TextBoxString textBox1;
        private TextBoxString textBox2;
        private TextBoxString textBox3;
        private TextBoxString textBox4;
        private TextBoxString textBox5;
        /// <summary>
        /// textBox7 is declared before textBox6 and textBox11 before textBox10, but that order does
        /// not matter; the constructor maps each box by its number.
        /// </summary>
        private TextBoxString textBox7;
        private TextBoxString textBox6;
        private TextBoxString textBox8;
        private TextBoxString textBox9;
        private TextBoxString textBox11;
        private TextBoxString textBox10;
        private TextBoxString textBox12;
        private Label label2;

        #endregion

        #region  << コンストラクタ >>===============================================
		//*********************************************************************
		//関　数：EditRegStringForm()
		//
		//機　能：
		//
		//引　数：なし
		//
		//戻い値：
		//
		//備　考：なし
		//*********************************************************************
		public EditRegStringForm()
		{
			// Windows フォーム デザイナ サポートに必要です。
			InitializeComponent();

			// 表示する処理は、ここから InitializeComponent() メゾットの呼び出しの後に追加してください。
			m_RegTextBox = new TextBox[MaxNum];
			// Box N goes to index N-1, so textBox1 edits entry 0 and textBox12 edits entry 11;
			// reordering these lines changes which entry each box shows and saves.
			m_RegTextBox[0] = textBox1;
			m_RegTextBox[1] = textBox2;
			m_RegTextBox[2] = textBox3;
			m_RegTextBox[3] = textBox4;
			m_RegTextBox[4] = textBox5;
			m_RegTextBox[5] = textBox6;
			m_RegTextBox[6] = textBox7;
			m_RegTextBox[7] = textBox8;
			m_RegTextBox[8] = textBox9;
			m_RegTextBox[9] = textBox10;
			m_RegTextBox[10] = textBox11;
			m_RegTextBox[11] = textBox12;
			for (int i = 0; i < MaxNum; i++)
			{
				// Each box shows the stored entry with the same index.
				m_RegTextBox[i].Text = RegString.GetRegString(i);
			}
		}
		#endregion

		#region  <<Form event>>====================================================

		#region  << OKボタン >>-----------------------------------------------------
		//*********************************************************************
		//関　数：Event_ButtonOK_Click()
		//
		//機　能：OKボタンon click
		//
		//引　数：なし
		//
		//戻い値：
		//
		//備　考：なし
		//*********************************************************************
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				for (int i = 0; i < MaxNum; i++)
				{
					// All twelve boxes are checked before anything is saved, so one entry over six
					// characters blocks the whole save and puts focus on the first such box.
					if (m_RegTextBox[i].Text.Length > 6)
					{
						// A six-character entry passes and a seven-character one stops here; an
						// empty box passes the check and is saved as empty text.
						MesBox.Show(Properties.Resources.ErrMes_ErrorRegStringTooLong, 
							MessageBoxIcon.Warning);
						m_RegTextBox[i].Focus();
						return;
					}
				}
				// Writes every entry, changed or not. If a write throws part way, the earlier
				// entries stay written and the form stays open.
				for (int i = 0; i < MaxNum; i++)
				{
					RegString.SetRegString(i, m_RegTextBox[i].Text);
				}
				base.CloseOK();
			}
			catch (Exception err)
			{
				// Reached when a length check or a write throws. CloseOK is then skipped, so the
				// form stays open with the typed text intact.
				ExceptionMessage.Show(err);
			}
		}
		#endregion
		#region  << キャンセルボタン >>---------------------------------------------
		//*********************************************************************
		//関　数：Event_ButtonCancel_Click()
		//
		//機　能：キャンセルボタンon click
		//
		//引　数：なし
		//
		//戻い値：
		//
		//備　考：なし
		//*********************************************************************
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// No RegString call is made on this path, so text typed into the boxes is not
				// stored.
				Close();
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}
		#endregion

		#endregion

        #region Windows フォーム デザイナ
        /// <summary>
        /// Attached to ButtonOKClick in InitializeComponent; the check and save happen in
        /// Event_ButtonOK_Click.
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }

        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// Disposes the container that InitializeComponent passes to each TextBoxString
        /// constructor, then lets the base form dispose its own parts.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditRegStringForm));
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
            this.textBox2 = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
            this.textBox3 = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
            this.textBox4 = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
            this.textBox5 = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
            this.textBox7 = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
            this.textBox6 = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
            this.textBox8 = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
            this.textBox9 = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
            this.textBox11 = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
            this.textBox10 = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
            this.textBox12 = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.textBox12);
            this.panel_Top.Controls.Add(this.textBox8);
            this.panel_Top.Controls.Add(this.textBox4);
            this.panel_Top.Controls.Add(this.textBox10);
            this.panel_Top.Controls.Add(this.textBox6);
            this.panel_Top.Controls.Add(this.textBox2);
            this.panel_Top.Controls.Add(this.textBox11);
            this.panel_Top.Controls.Add(this.textBox7);
            this.panel_Top.Controls.Add(this.textBox3);
            this.panel_Top.Controls.Add(this.textBox9);
            this.panel_Top.Controls.Add(this.textBox5);
            this.panel_Top.Controls.Add(this.textBox1);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_ButtonOK
            // 
            resources.ApplyResources(this.panel_ButtonOK, "panel_ButtonOK");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.Null = true;
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            this.textBox2.Null = true;
            // 
            // textBox3
            // 
            resources.ApplyResources(this.textBox3, "textBox3");
            this.textBox3.Name = "textBox3";
            this.textBox3.Null = true;
            // 
            // textBox4
            // 
            resources.ApplyResources(this.textBox4, "textBox4");
            this.textBox4.Name = "textBox4";
            this.textBox4.Null = true;
            // 
            // textBox5
            // 
            resources.ApplyResources(this.textBox5, "textBox5");
            this.textBox5.Name = "textBox5";
            this.textBox5.Null = true;
            // 
            // textBox7
            // 
            resources.ApplyResources(this.textBox7, "textBox7");
            this.textBox7.Name = "textBox7";
            this.textBox7.Null = true;
            // 
            // textBox6
            // 
            resources.ApplyResources(this.textBox6, "textBox6");
            this.textBox6.Name = "textBox6";
            this.textBox6.Null = true;
            // 
            // textBox8
            // 
            resources.ApplyResources(this.textBox8, "textBox8");
            this.textBox8.Name = "textBox8";
            this.textBox8.Null = true;
            // 
            // textBox9
            // 
            resources.ApplyResources(this.textBox9, "textBox9");
            this.textBox9.Name = "textBox9";
            this.textBox9.Null = true;
            // 
            // textBox11
            // 
            resources.ApplyResources(this.textBox11, "textBox11");
            this.textBox11.Name = "textBox11";
            this.textBox11.Null = true;
            // 
            // textBox10
            // 
            resources.ApplyResources(this.textBox10, "textBox10");
            this.textBox10.Name = "textBox10";
            this.textBox10.Null = true;
            // 
            // textBox12
            // 
            resources.ApplyResources(this.textBox12, "textBox12");
            this.textBox12.Name = "textBox12";
            this.textBox12.Null = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // EditRegStringForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.HelpContents = "reg_str";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.Name = "EditRegStringForm";
            this.PanelButton = false;
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.panel_ButtonOK, 0);
            this.Controls.SetChildIndex(this.panel_Button, 0);
            this.Controls.SetChildIndex(this.panel_Bottom, 0);
            this.Controls.SetChildIndex(this.panel_Top, 0);
            this.panel_Top.ResumeLayout(false);
            this.panel_Top.PerformLayout();
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
