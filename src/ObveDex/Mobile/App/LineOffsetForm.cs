/*
 * Lets the user choose where the design line for a line or curve offset comes from: measured on
 * site or selected from the database. Both constructors run InitializeComponent and
 * SetBitmapAndMsg; the public one also takes a shared OffsetData and restores the last choice from
 * the registry. Next saves the choice to the registry and records it in OffsetData. It then opens
 * a follow-on page that is created on first use and reused after that. Prev and the End menu close
 * the flow, and painting draws a figure from the same OffsetData.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// ラインオフセットの設計線の取得方法を選択する画面です。
    /// </summary>
    internal sealed class LineOffsetForm : BaseFormNextPrevPicture
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The two radio buttons sit in this group box, so checking one clears the other; the code
        /// reads only radioButton_SV and treats anything else as the database choice.
        /// </summary>
        private BaseGroupBox groupBox;
        private System.Windows.Forms.RadioButton radioButton_DB;
        private System.Windows.Forms.RadioButton radioButton_SV;

        /// <summary>
        /// Shared by reference with every follow-on page created here, so whatever those pages set
        /// on it is visible again when this form is activated or painted.
        /// </summary>
        private OffsetData                m_Data;               //全体データ
        /// <summary>
        /// Stays null until the first Next with the survey choice, then keeps the same page
        /// instance for later visits.
        /// </summary>
        private DefinitionLineFromSVForm  m_DefLineSV = null;   //設計線の定義（SVから）
        private DefinitionLineFromDBForm  m_DefLineDB = null;   //設計線の定義（DBから）

        /// <summary>
        /// 使用されているすべてのリソースをクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LineOffsetForm));
            this.groupBox = new ObveDex.Mobile.UIParts.BaseGroupBox();
            this.radioButton_DB = new System.Windows.Forms.RadioButton();
            this.radioButton_SV = new System.Windows.Forms.RadioButton();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox_Mes
            // 
            resources.ApplyResources(this.pictureBox_Mes, "pictureBox_Mes");
            // 
            // textBox_Mes
            // 
            resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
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
            // groupBox
            // 
            this.groupBox.Controls.Add(this.radioButton_DB);
            this.groupBox.Controls.Add(this.radioButton_SV);
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            this.groupBox.TabStop = false;
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.groupBox);
            // 
            // radioButton_DB
            // 
            resources.ApplyResources(this.radioButton_DB, "radioButton_DB");
            this.radioButton_DB.Name = "radioButton_DB";
            this.radioButton_DB.CheckedChanged += new System.EventHandler(this.radioButton_DB_CheckedChanged);
            // 
            // radioButton_SV
            // 
            resources.ApplyResources(this.radioButton_SV, "radioButton_SV");
            this.radioButton_SV.Name = "radioButton_SV";
            this.radioButton_SV.CheckedChanged += new System.EventHandler(this.radioButton_SV_CheckedChanged);
            // 
            // LineOffsetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Cancel;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Next;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "surv_ofs_ln";
            this.MenuItemEndVisible = true;
            this.Name = "LineOffsetForm";
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_Next_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// NextClickボタンが押された時の処理
        /// </summary>
        private void button_Next_Click(object sender, EventArgs e)
        {
            Event_ButtonNext_Click(sender, e);
        }

        /// <summary>
        /// PrevClickボタンが押された時の処理
        /// </summary>
        private void button_Prev_Click(object sender, EventArgs e)
        {
            Event_ButtonPrev_Click(sender, e);
        }

        /// <summary>
        /// 選択状態変更時
        /// </summary>
        private void radioButton_SV_CheckedChanged(object sender, EventArgs e)
        {
            Event_RadioButtonSV_CheckedChanged(sender, e);
        }

        /// <summary>
        /// 選択状態変更時
        /// </summary>
        private void radioButton_DB_CheckedChanged(object sender, EventArgs e)
        {
            Event_RadioButtonDB_CheckedChanged(sender, e);
        }

        /// <summary>
        /// 初期化処理。
        /// </summary>
        private LineOffsetForm()
        {
            // The private constructor builds its own empty OffsetData and skips the registry read
            // and the help-content override done by the public constructor.
            InitializeComponent();

            m_Data = new OffsetData();

            //メッセージ＆ビットマップ
            SetBitmapAndMsg();
        }

        /// <summary>
        /// LineOffsetForm の新しいインスタンスを初期化します。
        /// </summary>
        public LineOffsetForm(OffsetData data)
        {
            // m_Data is set first because SetBitmapAndMsg and GetHelpContents read it.
            try
            {
                //データ
                m_Data = data;

                InitializeComponent();
                // Runs after InitializeComponent so the radio buttons exist and their
                // CheckedChanged handlers are already wired when Checked is set.
                ReadReg();

                //メッセージ＆ビットマップ
                SetBitmapAndMsg();

                //ヘルプコンテンツ
                HelpContents = m_Data.GetHelpContents();
            }
            catch (System.Exception exp)
            {
                // The exception is shown and not rethrown, so the form can still be returned even
                // if later steps such as the help contents were skipped.
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// ビットマップとメッセージを設定する
        /// </summary>
        private void SetBitmapAndMsg()
        {
            //ラインか曲線かで、メッセージを切り替え
            if (m_Data.OffsetType == OffsetType.Line)
            {
                // Any OffsetType other than Line, which here means Curve, takes the else branch
                // and gets the curve text.
                textBox_Mes.Text = Properties.Resources.Help_Line_P1P2Way;
            }
            else
            {
                textBox_Mes.Text = Properties.Resources.Help_Curve_P1P2Way;
            }
            // Puts the caret at the start so the new message is shown from its beginning.
            textBox_Mes.SelectionStart = 0;
        }

        /// <summary>
        /// ButtonNextのイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">イベントデータを格納しているオブジェクト。</param>
        private void Event_ButtonNext_Click(object sender, EventArgs e)
        {
            // The choice goes to the registry before any page change, so it is kept even when the
            // job check below stops the move.
            try
            {
                //レジストリの設定
                WriteReg();

                //測定方法によって、画面遷移
                if (radioButton_SV.Checked)
                {
                    m_Data.CoordSelectWay = CoordSelectWay.Survey;
                }
                else
                {
                    m_Data.CoordSelectWay = CoordSelectWay.SelectFromDB;
                }

                // Branches on the value just stored, so OffsetData and the page that opens always
                // agree.
                if (m_Data.CoordSelectWay == CoordSelectWay.Survey)
                {
                    MoveToThe_LineSVPage();
                }
                else
                {
                    // The database page opens only when JobManagerTool reports that a job is
                    // selected; otherwise the form stays on this page.
                    if (CheckSelected_JobInfo() == true)
                        MoveToThe_LineDBPage();
                }
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// ジョブ選択を行っていないとメッセージを出して飛ばさない。
        /// </summary>
        /// <returns></returns>
        private bool CheckSelected_JobInfo()
        {
            JobManagerTool managerTool = new JobManagerTool(m_Data.DataCenter);
            return managerTool.CheckSelected_JobInfo();
        }


        /// <summary>
        /// 設計線の定義（SVから）ページに遷移します。
        /// </summary>
        private void MoveToThe_LineSVPage()
        {
            // The page is created and passed to base.Add only once; later Next clicks move to the
            // same instance with the same m_Data.
            if (m_DefLineSV == null)
            {
                m_DefLineSV = new DefinitionLineFromSVForm(m_Data);
                base.Add(m_DefLineSV);
            }

            MoveToThePage(m_DefLineSV);
        }

        /// <summary>
        /// 設計線の定義（DBから）ページに遷移します。
        /// </summary>
        private void MoveToThe_LineDBPage()
        {
            if (m_DefLineDB == null)
            {
                m_DefLineDB = new DefinitionLineFromDBForm(m_Data);
                base.Add(m_DefLineDB);
            }

            MoveToThePage(m_DefLineDB);
        }

        /// <summary>
        /// ButtonPrevのイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">イベントデータを格納しているオブジェクト。</param>
        private void Event_ButtonPrev_Click(object sender, EventArgs e)
        {
            try
            {
                // Line offsets end the whole flow with CloseAll(false), while curve offsets close
                // only this form.
                if (m_Data.OffsetType == OffsetType.Line)
                {
                    CloseAll(false);
                }
                else
                {
                    Close();
                }
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// 測定方法SV時のイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">イベントデータを格納しているオブジェクト。</param>
        private void Event_RadioButtonSV_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 測定方法DB時のイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">イベントデータを格納しているオブジェクト。</param>
        private void Event_RadioButtonDB_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 終了のときの処理
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // CloseAll(true) runs only when the user confirms through AskEndModule; on a
                // refusal nothing changes.
                if (SurveyOffset.AskEndModule())
                {
                    CloseAll(true);
                }
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }


        /// <summary>
        /// TopFormアクティブ時の処理
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                // The message is set again on each activation so it follows the current OffsetType
                // when the user comes back from a later page.
                base.OnActivated();

                //メッセージ＆ビットマップ
                SetBitmapAndMsg();
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// 図形を描く
        /// </summary>
        /// <param name="draw">標準の画像記載器</param>
        protected override void OnPaintDraw(DrawDraw draw)
        {
            // OffsetDraw picks the line or curve figure from m_Data; errors are shown instead of
            // being passed up out of the paint call.
            try
            {
                //ライン、曲線に合わせて図形を描く
                OffsetDraw.Draw(draw, m_Data);
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// 読み込み
        /// </summary>
        private void ReadReg()
        {
            //計測方法の読み込み
            int iCoordPrmWay = (int)ObveDex.Mobile.Common.RegistryMgr.GetValue(SurveyOffset.RegRoot, SurveyOffset.RegCoordPrmWay, 0);

            // 0 (also the default when no value is stored) selects survey; any other stored number
            // selects the database.
            if (iCoordPrmWay == 0)
            {
                radioButton_SV.Checked = true;
            }
            else
            {
                radioButton_DB.Checked = true;
            }
        }

        /// <summary>
        /// 書き込み
        /// </summary>
        private void WriteReg()
        {
            //計測方法
            bool bl = radioButton_SV.Checked;

            int i;
            // Writes the same codes that ReadReg expects: 0 for survey, 1 for database.
            if (bl == true)
            {
                i = 0;
            }
            else
            {
                i = 1;
            }

            ObveDex.Mobile.Common.RegistryMgr.SetValue(SurveyOffset.RegRoot, SurveyOffset.RegCoordPrmWay, i);
        }
    }
}
