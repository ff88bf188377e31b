/*
 * A dialog page for entering a group name in Add or Edit mode. The two modes differ only in the
 * message shown and in whether Group prefills the text box. The caller sets Group before showing
 * the page in Edit mode and reads it after the page closes through CloseOK. The form's OK and
 * Cancel events are routed to the click handlers, which validate the trimmed text, ask for
 * confirmation and close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 大了鮎秘苧鮎盾議芝廣勧喘除
    /// </summary>
    internal sealed class CodeListGroupForm : BaseFormNextPrev
    {
        /// <summary>
        /// 愚和床蛍嵐
        /// </summary>
        public enum Mode : int
        {
            /// <summary>
            /// 隔紗建
            /// </summary>
            Add,

            /// <summary>
            /// 佩曾建
            /// </summary>
            Edit,
        }

        /// <summary>
        /// 壓凛準5451
        /// </summary>
        private const int MaxGroupLength = 16;

        /// <summary>
        /// 秘苧鮎兜兵旺弘
        /// </summary>
        private string m_Group = string.Empty;

        /// <summary>
        /// 愚和床蛍
        /// </summary>
        private Mode m_Mode;

        /// <summary>
        /// 曝CodeListGroupForm園現迄侭準医宜塘点侃劔議壓崙鯉軟
        /// </summary>
        private CodeListGroupForm()
        {
            // Leaves the mode at its default, Add, and sets no message.
            InitializeComponent();
        }

        /// <summary>
        /// 壓崙
        /// </summary>
        /// <param name="mode"></param>
        internal CodeListGroupForm(Mode mode)
        {
            InitializeComponent();

            m_Mode = mode;
            // Any mode other than Add gets the edit message.
            if (m_Mode == Mode.Add)
            {
                this.label_Message.Text = Properties.Resources.MessageGroupAdd;
            }
            else
            {
                this.label_Message.Text = Properties.Resources.MessageGroupEdit;
            }
        }

        /// <summary>
        /// 秘苧鮎兜兵旺弘
        /// </summary>
        public string Group
        {
            // Holds the caller's value until a confirmed OK replaces it with the trimmed text.
            get { return m_Group; }
            set { m_Group = value; }
        }

        /// <summary>
        /// 幻検羨床
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                if (m_Mode == Mode.Edit)
                {
                    // Only Edit mode copies Group into the box, and Add leaves the box as built.
                    this.textBox_Group.Text = m_Group;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ボタン「レ」クラスがクリックされた際の処熱
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The trimmed text is what gets checked and stored, so "  AB  " is saved as "AB"
                // and a name of only spaces counts as empty.
                string group = this.textBox_Group.Text.Trim();

                // Length is checked before emptiness. Seventeen characters after trimming are
                // rejected with focus returned to the box, while sixteen pass.
                if (group.Length > MaxGroupLength)
                {
                    MesBox.Show(Properties.Resources.ErrorTooLongGroup, MessageBoxIcon.Error);
                    this.textBox_Group.Focus();
                    return;
                }

                if (group.Length > 0)
                {
                    // Group is updated and the page closed only on Yes. Any other answer leaves
                    // both unchanged and keeps the page open.
                    if (DialogResult.Yes == MesBox.Show(Properties.Resources.QuestionRegisterGroup, MessageBoxIcon.Question))
                    {
                        // Code兜兵涙炎恵
                        m_Group = group;

                        // Yesの凄坿Code兜兵涙炎恵秘
                        this.CloseOK();
                    }
                }
                else
                {
                    // Blank input is refused with an error, without asking a question.
                    MesBox.Show(Properties.Resources.ErrorGroupNotInput, MessageBoxIcon.Error);
                    this.textBox_Group.Focus();
                    return;
                }
            }
            catch (System.Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ボタン「クリア」がクリックされた際の処熱
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes without CloseOK and without touching Group, so the caller still sees the
                // earlier value.
                this.Close();
            }
            catch (System.Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 徭嬬竃嬶BaseFormNextPrevのオ～バ～ライドからの豚巖ち強勧
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            // Target of the form's ButtonOKClick event wired in InitializeComponent. It forwards
            // so that validation lives only in Event_ButtonOK_Click.
            Event_ButtonOK_Click(sender, e);
        }
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            // Target of ButtonCancelClick, forwarding to the cancel handler and its exception
            // handling.
            Event_ButtonCancel_Click(sender, e);
        }

        #region Componentデザイナによって坿紗されたコ～ド
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label_Group;
        private System.Windows.Forms.Label label_Message;
        private System.Windows.Forms.TextBox textBox_Group;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //
        // NOTE: 塘妬持窮Windows Form デザイナで励集坿追さています。
        // 園現塘妬持厚だ選仇噐Windows Form デザイナで塘妬持するか、
        // IDE丼寂 この選仇凋謹すると、励貫糎さ喘ことがあります。
        // 吉貧坪貧念長宥鮫編盾坿嶄侭隈と方頭でご塘妬がください。
        // 謝女厚だにこのルーチンの塘妬持痕を削人しないでください。
        //
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CodeListGroupForm));
            this.label_Group = new System.Windows.Forms.Label();
            this.label_Message = new System.Windows.Forms.Label();
            this.textBox_Group = new System.Windows.Forms.TextBox();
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
            this.panel_Top.Controls.Add(this.textBox_Group);
            this.panel_Top.Controls.Add(this.label_Message);
            this.panel_Top.Controls.Add(this.label_Group);
            // 
            // label_Group
            // 
            resources.ApplyResources(this.label_Group, "label_Group");
            this.label_Group.Name = "label_Group";
            // 
            // label_Message
            // 
            resources.ApplyResources(this.label_Message, "label_Message");
            this.label_Message.Name = "label_Message";
            // 
            // textBox_Group
            // 
            resources.ApplyResources(this.textBox_Group, "textBox_Group");
            this.textBox_Group.Name = "textBox_Group";
            this.ActiveControl = this.textBox_Group;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "reg_code_edit";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.Name = "CodeListGroupForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
