/*
 * Lets the operator enter forward/back, left/right and up/down tapes. On OK it computes the target
 * observation through CalcOffsetTS, tags it as a tape offset and stores it in the shared
 * SurveyOffsetData, then raises RecordClick. The three inputs are filled from SurveyOffsetData
 * stacks on load and written back only after a successful calculation, so a failed attempt leaves
 * the stored history unchanged. Each handler catches any exception and shows it through
 * ExceptionMessage.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// テープオフセット入力。視準点から目標点までの前後・左右・上下を入力し、
    /// 最初の観測を目標点の観測に置き換える。
    /// </summary>
    internal sealed class OffsetTapeForm : BaseDataInputForm
    {
        /// <summary>
        /// 記録ボタンクリックを知らせます。
        /// </summary>
        public event EventHandler RecordClick;

        /// <summary>
        /// Owns the combo boxes created with it and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private BaseGroupBox groupBox;
        private Label label_FowardBack;
        private ComboBoxDistance comboBox_FowardBack;
        private Label label_RightLeft;
        private ComboBoxDistance comboBox_RightLeft;
        private Label label_UpDown;
        private ComboBoxDistance comboBox_UpDown;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OffsetTapeForm(SurveyOffsetData data) : base(data)
        {
            InitializeComponent();

            this.groupBox.BackColor = this.BackColor;
            this.textBox_Mes.Text = Resources.Help_OffsetTape;	// ヘルプ
            // Puts the caret at the start of the help text.
            this.textBox_Mes.SelectionStart = 0;
        }

        /// <summary>
        /// OKボタンクリック
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The stacks are written and RecordClick is raised only after a successful
                // calculation.
                if (CalcOffset())
                {
                    this.comboBox_FowardBack.WriteStack();
                    this.comboBox_RightLeft.WriteStack();
                    this.comboBox_UpDown.WriteStack();

                    // Without a subscriber, a successful OK stores the data but does nothing
                    // further.
                    if (RecordClick != null)
                        RecordClick(sender, e);
                }
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>
        /// キャンセルボタンクリック
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel closes the form without calculating or touching the stacks.
                this.Close();
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>
        /// 描画
        /// </summary>
        protected override void OnPaintDraw(DrawDraw draw)
        {
            try
            {
                OffsetTSDraw.Draw_Tape(draw);
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>
        /// Load時の処理
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // The base load runs first, then each input is filled from its own stack, with 0
                // passed as the default.
                base.OnPageLoad();

                //入力データのスタックから呼び出す
                this.comboBox_FowardBack.ReadStack(SurveyOffsetData.StackTapeFowardBack, (Distance)0.0);
                this.comboBox_RightLeft.ReadStack(SurveyOffsetData.StackTapeRightLeft, (Distance)0.0);
                this.comboBox_UpDown.ReadStack(SurveyOffsetData.StackTapeUpDown, (Distance)0.0);
            }
            catch (Exception e)
            {
                ExceptionMessage.Show(e);
            }
        }

        /// <summary>
        /// テープオフセット計算を行う
        /// </summary>
        private bool CalcOffset()
        {
            // Each value may be empty; how empty tapes are treated is left to CalcTape.
            Distance fowardBack = comboBox_FowardBack.Data;
            Distance rightLeft = comboBox_RightLeft.Data;
            Distance upDown = comboBox_UpDown.Data;

            CalcOffsetTS calcOffsetTS = new CalcOffsetTS();
            // Uses the station and the first raw observation; on failure an error box is shown and
            // nothing is stored.
            if (!calcOffsetTS.CalcTape(Data.Station, Data.TSRawData1, fowardBack, rightLeft, upDown))
            {
                MesBox.Show(Resources.ErrMes_OffsetCalc, MessageBoxIcon.Error);
                return false;
            }

            //ログファイル記録用オフセットデータ設定
            TSRawData workTSRawData = calcOffsetTS.TSRawData;
            // The offset type and the three tape entries go into the log record, so the inputs are
            // kept alongside the computed observation.
            workTSRawData.Offset.OffsetType = (int)SurveyOffsetType.Tape;
            workTSRawData.Offset.TapeFowardBack = fowardBack;
            workTSRawData.Offset.TapeRightLeft = rightLeft;
            workTSRawData.Offset.TapeUpDown = upDown;

            //新しいデータ機内登録
            Data.SetTSRawData(workTSRawData);
            return true;
        }

        /// <summary>
        /// 後始末を実行
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region フォーム デザイナで生成されたコード
        /// <summary>
        /// The three rows share InitializeRow at y 36, 72 and 108, inside the 148-px group box;
        /// layout of the base panels is suspended while controls are added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox = new ObveDex.Mobile.UIParts.BaseGroupBox();
            this.label_FowardBack = new System.Windows.Forms.Label();
            this.comboBox_FowardBack = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.label_RightLeft = new System.Windows.Forms.Label();
            this.comboBox_RightLeft = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.label_UpDown = new System.Windows.Forms.Label();
            this.comboBox_UpDown = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.comboBox_UpDown);
            this.panel_Top.Controls.Add(this.label_UpDown);
            this.panel_Top.Controls.Add(this.comboBox_RightLeft);
            this.panel_Top.Controls.Add(this.label_RightLeft);
            this.panel_Top.Controls.Add(this.comboBox_FowardBack);
            this.panel_Top.Controls.Add(this.label_FowardBack);
            this.panel_Top.Controls.Add(this.groupBox);
            // 
            // groupBox
            // 
            this.groupBox.Location = new System.Drawing.Point(4, 4);
            this.groupBox.Size = new System.Drawing.Size(624, 148);
            this.groupBox.Name = "groupBox";
            this.groupBox.Title = Resources.TitleOffsetTape;
            // 
            // label_FowardBack / label_RightLeft / label_UpDown
            // 
            InitializeRow(this.label_FowardBack, this.comboBox_FowardBack, 36,
                Resources.Draw_OffsetTape_In + "/" + Resources.Draw_OffsetTape_Out, "FowardBack");
            InitializeRow(this.label_RightLeft, this.comboBox_RightLeft, 72,
                Resources.Draw_OffsetTape_Left + "/" + Resources.Draw_OffsetTape_Right, "RightLeft");
            InitializeRow(this.label_UpDown, this.comboBox_UpDown, 108,
                Resources.Draw_OffsetTape_Down + "/" + Resources.Draw_OffsetTape_Up, "UpDown");
            // 
            // OffsetTapeForm
            // 
            this.ActiveControl = this.comboBox_FowardBack;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.Text = Resources.TitleOffsetTape;
            this.HelpContents = "msr_ofs_tape";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.TsOnly;
            this.Name = "OffsetTapeForm";
            this.SIPEnabled = true;
            this.ButtonCancelClick += new System.EventHandler(this.Event_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.Event_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 入力行（ラベルと距離入力）の配置
        /// </summary>
        private static void InitializeRow(Label label, ComboBoxDistance comboBox, int y, string text, string name)
        {
            // The label sits 2 px lower than its 28-px combo box; the combo starts at x 224, 8 px
            // past the 200-px label.
            label.Location = new System.Drawing.Point(16, y + 2);
            label.Size = new System.Drawing.Size(200, 24);
            label.Name = "label_" + name;
            label.Text = text;
            comboBox.Location = new System.Drawing.Point(224, y);
            comboBox.Size = new System.Drawing.Size(200, 28);
            comboBox.Name = "comboBox_" + name;
            comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            comboBox.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            // Each tape entry is limited to -99.99 to 99.99.
            comboBox.Max = 99.99;
            comboBox.Min = -99.99;
            comboBox.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
        }
        #endregion
    }
}
