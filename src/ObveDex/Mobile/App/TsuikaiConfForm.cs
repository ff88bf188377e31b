/*
 * Shows a read-only screen with the allowed limits for repeated-set measurement, taken from the
 * TsuikaiData passed to the constructor. The constructor builds the controls, locks the six
 * integer boxes, then fills them and the check box from TsuikaiPrm. Each limit with no value shows
 * "--" in its box. The OK button and the close handler both end in Close. The end-measurement menu
 * first asks TsuikaiPageForm and closes with Abort only when the user answers Yes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Confirmation screen listing the allowed limit for each angle difference in repeated-set
    /// measurement; it edits nothing and only closes.
    /// </summary>
    internal sealed class TsuikaiConfForm : BaseFormNextPrev
    {
        /// <summary>
        /// Read by SetDataTextBox for TsuikaiPrm and by the end menu for TsuikaiPageForm. A null
        /// argument throws inside SetDataTextBox, and the constructor's handler catches it and
        /// shows it.
        /// </summary>
        TsuikaiData m_Data;                                     //データクラス

        /// <summary>
        /// Each TextBoxInt is created with this container, so disposing it in Dispose releases them
        /// together.
        /// </summary>
        private IContainer components;
        private Label label_Message;
        private Label label_Baikaku;
        private TextBoxInt textBox_Baikakusa;
        private TextBoxInt textBox_Josuusa;
        private Label label_Josuusa;
        private TextBoxInt textBox_Kansokusa;
        private Label label_Kansokusa;
        private Label label_HKakusa;
        private TextBoxInt textBox_HKakusa;
        private Label label_SetKanKakusa;
        private TextBoxInt textBox_SetNaiKakusa;
        private Label label_SetNaiKakusa;
        private TextBoxInt textBox_SetKanKakusa;
        private CheckBox checkBox_JosuusaOver60;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TsuikaiConfForm(TsuikaiData data)
        {
            try
            {
                // Must run before the two setup calls below, because they read and write the
                // controls created here.
                InitializeComponent();
                m_Data = data;

                // Read-only is set before the values are filled so the screen only ever shows
                // limits and never takes input.
                SetViewData();
                // Runs after SetViewData, so it fills boxes that are already read-only.
                SetDataTextBox();
            }
            catch (Exception e)
            {
                // Any failure while building or filling the screen is shown to the user instead of
                // thrown to the caller.
                ExceptionMessage.Show(e);
            }
        }

        #region 作成者触らないで

        /// <summary>
        /// 閉じる処理
        /// </summary>
        private void Event_ButtonClose_Click(object sender, EventArgs e)
        {
            try
            {
                //画面を閉じる
                Close();
            }
            catch (Exception ex)
            {
                // A failure while closing is shown to the user and leaves the form open.
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// メニュー　この観測の終了
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // Closes only when the user answers Yes to the end prompt; any other answer leaves
                // the screen open.
                if (m_Data.TsuikaiPageForm.AskEndModule(false, false) == DialogResult.Yes)
                {
                    // Abort, not Cancel or OK, tells the caller the user chose to end the whole
                    // measurement, not just close this screen.
                    DialogResult = DialogResult.Abort;

                    // DialogResult is set before Close so Abort is the result the caller reads
                    // after the form closes.
                    Close();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 表示設定
        /// </summary>
        private void SetViewData()
        {
            textBox_Baikakusa.ReadOnly = true;
            textBox_Kansokusa.ReadOnly = true;
            textBox_Josuusa.ReadOnly = true;
            textBox_HKakusa.ReadOnly = true;
            textBox_SetNaiKakusa.ReadOnly = true;
            textBox_SetKanKakusa.ReadOnly = true;
        }

        /// <summary>
        /// データ設定
        /// </summary>
        private void SetDataTextBox()
        {
            // Every box starts as "--" so a limit with no value shows as that placeholder instead
            // of 0.
            textBox_Baikakusa.Text = "--";
            textBox_Kansokusa.Text = "--";
            textBox_Josuusa.Text = "--";
            textBox_HKakusa.Text = "--";
            textBox_SetNaiKakusa.Text = "--";
            textBox_SetKanKakusa.Text = "--";

            if (m_Data.TsuikaiPrm.Baikakusa != null)
            {
                // Assigning Data replaces the "--" placeholder; a null limit skips this and keeps
                // "--".
                textBox_Baikakusa.Data = m_Data.TsuikaiPrm.Baikakusa.Value;
            }
            // Each limit is checked on its own. For example, a null Kansokusa and a Josuusa of 10
            // leave the Kansokusa box at "--" while the Josuusa box gets 10.
            if (m_Data.TsuikaiPrm.Kansokusa != null)
            {
                textBox_Kansokusa.Data = m_Data.TsuikaiPrm.Kansokusa.Value;
            }
            if (m_Data.TsuikaiPrm.Josuusa != null)
            {
                textBox_Josuusa.Data = m_Data.TsuikaiPrm.Josuusa.Value;
            }
            if (m_Data.TsuikaiPrm.HKakusa != null)
            {
                textBox_HKakusa.Data = m_Data.TsuikaiPrm.HKakusa.Value;
            }
            if (m_Data.TsuikaiPrm.SetnaiKakusa != null)
            {
                textBox_SetNaiKakusa.Data = m_Data.TsuikaiPrm.SetnaiKakusa.Value;
            }
            if (m_Data.TsuikaiPrm.SetkanKakusa != null)
            {
                textBox_SetKanKakusa.Data = m_Data.TsuikaiPrm.SetkanKakusa.Value;
            }

            // The designer sets AutoCheck off, so this box shows the stored setting and a tap
            // cannot change it.
            checkBox_JosuusaOver60.Checked = m_Data.TsuikaiPrm.JosusaOver60;
        }


        #endregion 作成者触らないで

        #region ボタンイベント処理

        /// <summary>
        /// 閉じる処理
        /// </summary>
        private void button_Close_Click(object sender, EventArgs e)
        {
            // The OK button is wired here in the designer, so it runs the same close path as the
            // close handler.
            Event_ButtonClose_Click(sender, e);
        }

        #endregion ボタンイベント処理

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null if InitializeComponent never got far enough to create it, so the
            // check avoids a null dereference during disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always called, whatever the value of disposing, so the base form releases its own
            // resources too.
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label_Message = new System.Windows.Forms.Label();
            this.label_Baikaku = new System.Windows.Forms.Label();
            this.textBox_Baikakusa = new ObveDex.Mobile.UIParts.TextBoxInt(this.components);
            this.label_Kansokusa = new System.Windows.Forms.Label();
            this.textBox_Kansokusa = new ObveDex.Mobile.UIParts.TextBoxInt(this.components);
            this.label_Josuusa = new System.Windows.Forms.Label();
            this.textBox_Josuusa = new ObveDex.Mobile.UIParts.TextBoxInt(this.components);
            this.label_HKakusa = new System.Windows.Forms.Label();
            this.textBox_HKakusa = new ObveDex.Mobile.UIParts.TextBoxInt(this.components);
            this.label_SetNaiKakusa = new System.Windows.Forms.Label();
            this.textBox_SetNaiKakusa = new ObveDex.Mobile.UIParts.TextBoxInt(this.components);
            this.label_SetKanKakusa = new System.Windows.Forms.Label();
            this.textBox_SetKanKakusa = new ObveDex.Mobile.UIParts.TextBoxInt(this.components);
            this.checkBox_JosuusaOver60 = new System.Windows.Forms.CheckBox();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            this.button_First.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Second
            // 
            this.button_Second.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Third
            // 
            this.button_Third.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Fourth
            // 
            this.button_Fourth.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.checkBox_JosuusaOver60);
            this.panel_Top.Controls.Add(this.textBox_SetKanKakusa);
            this.panel_Top.Controls.Add(this.label_SetKanKakusa);
            this.panel_Top.Controls.Add(this.textBox_SetNaiKakusa);
            this.panel_Top.Controls.Add(this.label_SetNaiKakusa);
            this.panel_Top.Controls.Add(this.textBox_HKakusa);
            this.panel_Top.Controls.Add(this.label_HKakusa);
            this.panel_Top.Controls.Add(this.textBox_Josuusa);
            this.panel_Top.Controls.Add(this.label_Josuusa);
            this.panel_Top.Controls.Add(this.textBox_Kansokusa);
            this.panel_Top.Controls.Add(this.label_Kansokusa);
            this.panel_Top.Controls.Add(this.textBox_Baikakusa);
            this.panel_Top.Controls.Add(this.label_Baikaku);
            this.panel_Top.Controls.Add(this.label_Message);
            this.panel_Top.Size = new System.Drawing.Size(320, 180);
            // 
            // label_Message
            // 
            this.label_Message.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_Message.Location = new System.Drawing.Point(5, 6);
            this.label_Message.Name = "label_Message";
            this.label_Message.Size = new System.Drawing.Size(310, 20);
            this.label_Message.Text = "確認後「閉じる」を押して下さい。";
            // 
            // label_Baikaku
            // 
            this.label_Baikaku.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_Baikaku.Location = new System.Drawing.Point(4, 34);
            this.label_Baikaku.Name = "label_Baikaku";
            this.label_Baikaku.Size = new System.Drawing.Size(96, 20);
            this.label_Baikaku.Text = "倍角差：";
            // 
            // textBox_Baikakusa
            // 
            this.textBox_Baikakusa.Data = 0;
            this.textBox_Baikakusa.Location = new System.Drawing.Point(102, 32);
            this.textBox_Baikakusa.Max = 999;
            this.textBox_Baikakusa.Min = 0;
            this.textBox_Baikakusa.Name = "textBox_Baikakusa";
            this.textBox_Baikakusa.Null = true;
            this.textBox_Baikakusa.Size = new System.Drawing.Size(44, 24);
            this.textBox_Baikakusa.TabIndex = 0;
            this.textBox_Baikakusa.Text = "";
            this.textBox_Baikakusa.UnitString = "\"";
            // 
            // label_Kansokusa
            // 
            this.label_Kansokusa.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_Kansokusa.Location = new System.Drawing.Point(4, 62);
            this.label_Kansokusa.Name = "label_Kansokusa";
            this.label_Kansokusa.Size = new System.Drawing.Size(96, 20);
            this.label_Kansokusa.Text = "観測差：";
            // 
            // textBox_Kansokusa
            // 
            this.textBox_Kansokusa.Data = 0;
            this.textBox_Kansokusa.Location = new System.Drawing.Point(102, 60);
            this.textBox_Kansokusa.Max = 999;
            this.textBox_Kansokusa.Min = 0;
            this.textBox_Kansokusa.Name = "textBox_Kansokusa";
            this.textBox_Kansokusa.Null = true;
            this.textBox_Kansokusa.Size = new System.Drawing.Size(44, 24);
            this.textBox_Kansokusa.TabIndex = 1;
            this.textBox_Kansokusa.UnitString = "\"";
            // 
            // label_Josuusa
            // 
            this.label_Josuusa.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_Josuusa.Location = new System.Drawing.Point(4, 90);
            this.label_Josuusa.Name = "label_Josuusa";
            this.label_Josuusa.Size = new System.Drawing.Size(96, 20);
            this.label_Josuusa.Text = "高度定数差：";
            // 
            // textBox_Josuusa
            // 
            this.textBox_Josuusa.Data = 0;
            this.textBox_Josuusa.Location = new System.Drawing.Point(102, 88);
            this.textBox_Josuusa.Max = 999;
            this.textBox_Josuusa.Min = 0;
            this.textBox_Josuusa.Name = "textBox_Josuusa";
            this.textBox_Josuusa.Size = new System.Drawing.Size(44, 24);
            this.textBox_Josuusa.TabIndex = 2;
            this.textBox_Josuusa.UnitString = "\"";
            // 
            // label_HKakusa
            // 
            this.label_HKakusa.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_HKakusa.Location = new System.Drawing.Point(150, 34);
            this.label_HKakusa.Name = "label_HKakusa";
            this.label_HKakusa.Size = new System.Drawing.Size(112, 20);
            this.label_HKakusa.Text = "水平角較差：";
            // 
            // textBox_HKakusa
            // 
            this.textBox_HKakusa.Data = 0;
            this.textBox_HKakusa.Location = new System.Drawing.Point(264, 32);
            this.textBox_HKakusa.Max = 999;
            this.textBox_HKakusa.Min = 0;
            this.textBox_HKakusa.Name = "textBox_HKakusa";
            this.textBox_HKakusa.Null = true;
            this.textBox_HKakusa.Size = new System.Drawing.Size(54, 24);
            this.textBox_HKakusa.TabIndex = 3;
            this.textBox_HKakusa.UnitString = "\"";
            // 
            // label_SetNaiKakusa
            // 
            this.label_SetNaiKakusa.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_SetNaiKakusa.Location = new System.Drawing.Point(150, 62);
            this.label_SetNaiKakusa.Name = "label_SetNaiKakusa";
            this.label_SetNaiKakusa.Size = new System.Drawing.Size(112, 20);
            this.label_SetNaiKakusa.Text = "セット内較差：";
            // 
            // textBox_SetNaiKakusa
            // 
            this.textBox_SetNaiKakusa.Data = 0;
            this.textBox_SetNaiKakusa.Location = new System.Drawing.Point(264, 60);
            this.textBox_SetNaiKakusa.Max = 999;
            this.textBox_SetNaiKakusa.Min = 0;
            this.textBox_SetNaiKakusa.Name = "textBox_SetNaiKakusa";
            this.textBox_SetNaiKakusa.Null = true;
            this.textBox_SetNaiKakusa.Size = new System.Drawing.Size(54, 24);
            this.textBox_SetNaiKakusa.TabIndex = 4;
            this.textBox_SetNaiKakusa.UnitString = "mm";
            // 
            // label_SetKanKakusa
            // 
            this.label_SetKanKakusa.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_SetKanKakusa.Location = new System.Drawing.Point(150, 90);
            this.label_SetKanKakusa.Name = "label_SetKanKakusa";
            this.label_SetKanKakusa.Size = new System.Drawing.Size(112, 20);
            this.label_SetKanKakusa.Text = "セット間較差：";
            // 
            // textBox_SetKanKakusa
            // 
            this.textBox_SetKanKakusa.Data = 0;
            this.textBox_SetKanKakusa.Location = new System.Drawing.Point(264, 88);
            this.textBox_SetKanKakusa.Max = 999;
            this.textBox_SetKanKakusa.Min = 0;
            this.textBox_SetKanKakusa.Name = "textBox_SetKanKakusa";
            this.textBox_SetKanKakusa.Null = true;
            this.textBox_SetKanKakusa.Size = new System.Drawing.Size(54, 24);
            this.textBox_SetKanKakusa.TabIndex = 5;
            this.textBox_SetKanKakusa.UnitString = "mm";
            // 
            // checkBox_JosuusaOver60
            // 
            this.checkBox_JosuusaOver60.AutoCheck = false;
            this.checkBox_JosuusaOver60.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.checkBox_JosuusaOver60.Location = new System.Drawing.Point(4, 120);
            this.checkBox_JosuusaOver60.Name = "checkBox_JosuusaOver60";
            this.checkBox_JosuusaOver60.Size = new System.Drawing.Size(300, 24);
            this.checkBox_JosuusaOver60.TabIndex = 74;
            this.checkBox_JosuusaOver60.TabStop = false;
            this.checkBox_JosuusaOver60.Text = "高度定数が60\"で警告を出す";
            // 
            // TsuikaiConfForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.None;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Close;
            this.ClientSize = new System.Drawing.Size(320, 214);
            this.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.HelpContents = "surv_tsuikai_kubunconf";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.MenuItemEndString = "この観測の終了";
            this.MenuItemEndVisible = true;
            this.Name = "TsuikaiConfForm";
            this.PanelBottom = false;
            this.PanelButton = false;
            this.Text = "対回観測";
            this.ButtonOKClick += new System.EventHandler(this.button_Close_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
