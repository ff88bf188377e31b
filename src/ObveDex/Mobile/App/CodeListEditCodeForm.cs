/*
 * A dialog for adding or editing a code and its remark. The mode is fixed at construction and only
 * chooses the message text. In Edit mode the caller sets Code before OnPageLoad runs, which copies
 * its values into the text boxes. The OK button checks lengths and that a code was entered, then
 * asks for confirmation. Only then does it write the trimmed text back into m_Code and close
 * through CloseOK. The designer wires the base form's ButtonOKClick and ButtonCancelClick to the
 * form_ wrappers at the end, which forward to the Event_ handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// コード登録画面
    /// </summary>
    internal sealed class CodeListEditCodeForm : BaseFormNextPrev
    {
        /// <summary>
        /// コードの最大文字数
        /// </summary>
        private const int MaxCodeLength = 32;

        /// <summary>
        /// 備考の最大文字数
        /// </summary>
        private const int MaxRemarkLength = 32;

        /// <summary>
        /// 画面のモード
        /// </summary>
		public enum Mode
		{
			/// <summary>
			/// 新規作成
			/// </summary>
            Add,
			/// <summary>
			/// 編集
			/// </summary>
			Edit
		}

        /// <summary>
        /// 画面モード
        /// </summary>
        private Mode m_Mode;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label_MessageTitle;
        private System.Windows.Forms.Label label_Code;
        private System.Windows.Forms.Label label_Message;
        private System.Windows.Forms.TextBox textBox_Remark;
        private System.Windows.Forms.TextBox textBox_Code;

        /// <summary>
        /// ログコード
        /// </summary>
        private CodeAttribute m_Code = new CodeAttribute();

        /// <summary>
        /// 使用しないので、デフォルトコンストラクタを非表示
        /// </summary>
        private CodeListEditCodeForm() : base()
        {
            // Leaves m_Mode at its default, Add, and never sets label_Message, so the message text
            // is whatever the designer resources give it.
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mode">画面モード</param>
        internal CodeListEditCodeForm(Mode mode)
            : base()
        {
            //
            // InitializeComponent() の呼び出しが必要です
            //
            InitializeComponent();

            m_Mode = mode;
            // Any mode other than Add, which here means only Edit, gets the edit message.
            if (m_Mode == Mode.Add)
            {
                label_Message.Text = Properties.Resources.MessageCodeAdd;
            }
            else
            {
                label_Message.Text = Properties.Resources.MessageCodeEdit;
            }
        }

        /// <summary>
        /// 編集対象のログコード
        /// </summary>
        public CodeAttribute Code
        {
            // The same m_Code field is read by OnPageLoad and written by the OK handler, so the
            // caller reads the edited result back through this property.
            get { return m_Code; }
            set { m_Code = value; }
        }

        /// <summary>
        /// 画面読み込み時の処理
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // In Add mode the text boxes keep their designer text, and any values already in
                // Code are not shown.
                if (m_Mode == Mode.Edit)
                {
                    textBox_Code.Text = m_Code.Code;
                    textBox_Remark.Text = m_Code.Remark;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// OKボタンのイベント
        /// </summary>
        private void Event_ButtonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Only the code is trimmed before its length check, so "  ABC  " counts as 3
                // characters.
                string codeStr = textBox_Code.Text.Trim();

                if (codeStr.Length > MaxCodeLength)
                {
                    MesBox.Show(Properties.Resources.ErrorTooLongCode, MessageBoxIcon.Error);
                    textBox_Code.Focus();
                    return;
                }
                else if (textBox_Remark.Text.Length > MaxRemarkLength)
                {
                    MesBox.Show(Properties.Resources.ErrorTooLongRemark, MessageBoxIcon.Error);
                    textBox_Remark.Focus();
                    return;
                }

                // A code made only of spaces trims to length 0 and falls through to the
                // not-entered error.
                if (codeStr.Length > 0)
                {
                    // Answering anything but Yes leaves m_Code unchanged and the dialog open.
                    if (DialogResult.Yes == MesBox.Show(Properties.Resources.QuestionRegisterCode, MessageBoxIcon.Question))
                    {
                        // m_Code is changed only after every check and the confirmation, so a
                        // rejected entry never alters the caller's data.
                        m_Code.Code = codeStr;
                        m_Code.Remark = textBox_Remark.Text.Trim();
                        this.CloseOK();
                    }
                }
                else
                {
                    MesBox.Show(Properties.Resources.ErrorCodeNotInput, MessageBoxIcon.Error);
                    textBox_Code.Focus();
                    return;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// キャンセルボタンのイベント
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Close is used instead of CloseOK, so the caller can tell cancel from OK, and
                // m_Code keeps its incoming values.
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

		/// <summary>
		/// クリーンアップ
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent never assigns components in this form, so the null check skips
			// it, and base.Dispose still runs.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CodeListEditCodeForm));
            this.label_Code = new System.Windows.Forms.Label();
            this.label_MessageTitle = new System.Windows.Forms.Label();
            this.label_Message = new System.Windows.Forms.Label();
            this.textBox_Code = new System.Windows.Forms.TextBox();
            this.textBox_Remark = new System.Windows.Forms.TextBox();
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
            this.panel_Top.Controls.Add(this.textBox_Remark);
            this.panel_Top.Controls.Add(this.textBox_Code);
            this.panel_Top.Controls.Add(this.label_Message);
            this.panel_Top.Controls.Add(this.label_MessageTitle);
            this.panel_Top.Controls.Add(this.label_Code);
            // 
            // label_Code
            // 
            resources.ApplyResources(this.label_Code, "label_Code");
            this.label_Code.Name = "label_Code";
            // 
            // label_MessageTitle
            // 
            resources.ApplyResources(this.label_MessageTitle, "label_MessageTitle");
            this.label_MessageTitle.Name = "label_MessageTitle";
            // 
            // label_Message
            // 
            resources.ApplyResources(this.label_Message, "label_Message");
            this.label_Message.Name = "label_Message";
            // 
            // textBox_Code
            // 
            resources.ApplyResources(this.textBox_Code, "textBox_Code");
            this.textBox_Code.Name = "textBox_Code";
            // 
            // textBox_Remark
            // 
            resources.ApplyResources(this.textBox_Remark, "textBox_Remark");
            this.textBox_Remark.Name = "textBox_Remark";
            // 
            // CodeListEditCodeForm
            // 
            this.ActiveControl = this.textBox_Code;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "reg_code_edit";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.Name = "CodeListEditCodeForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// OKボタン押下時の処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント情報</param>
        private void form_ButtonOK_Click(object sender, System.EventArgs e)
        {
            // ButtonOKClick is wired to this in InitializeComponent.
            this.Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// 戻るボタン押下時の処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント情報</param>
        private void form_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            // ButtonCancelClick is wired to this in InitializeComponent.
            this.Event_ButtonCancel_Click(sender, e);
        }
    }
}
