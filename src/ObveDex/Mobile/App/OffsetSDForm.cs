/*
 * Applies a slope-distance offset, entered by the user, to the first measurement and stores the
 * corrected raw data back in the offset data. OK saves the entered distance in m_OffsetSD and
 * calls CalcOffset. CalcOffset runs CalcOffsetTS, fills the result's offset log fields with the
 * entered distance and the original slope distance, angles and target height, and then calls
 * Data.SetTSRawData. Only on success is the entry written to the stack and RecordClick raised.
 * Page load fills the entry from the stack with 0.0 as the default, and each activation shows the
 * measured slope distance.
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
    /// Form that adds a slope-distance offset to the first measurement and stores the corrected raw
    /// data back into the offset data.
    /// </summary>
    internal sealed class OffsetSDForm : BaseDataInputForm
    {
        /// <summary>オフセット追加距離</summary>
        private Distance m_OffsetSD = Distance.DataEmpty;

        /// <summary>
        /// 記録ボタンクリックを知らせます。
        /// </summary>
        public event EventHandler RecordClick;

        #region フォーム コードリストに追加されたコントロールは Dispose します。

        private System.ComponentModel.IContainer components;


        /// <summary>
        /// The entry accepts -99.99 to 99.99, set in InitializeComponent, so negative offsets pass
        /// the control's range.
        /// </summary>
        private ComboBoxDistance comboBox_SD;
        private Label label_SD;
        private Label label_MsrData;
        private Label label_Msr;
        private BaseGroupBox groupBox_Msr;
        private BaseGroupBox groupBox;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OffsetSDForm()
        {
            // Builds the controls only; the help text is not loaded on this path.
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OffsetSDForm(SurveyOffsetData data) : base(data)
        {
            InitializeComponent();

            // The group boxes take the form's background color, and the help text is loaded once
            // at construction.
            this.groupBox.BackColor = this.BackColor;
            this.groupBox_Msr.BackColor = this.BackColor;
            SetViewData();
        }

        private void SetViewData()
        {
            this.textBox_Mes.Text = Resources.Help_OffsetTape;	// ヘルプ
            // Moves the caret to the start of the help text.
            this.textBox_Mes.SelectionStart = 0;
        }

        /// <summary>
        /// キャンセルボタンクリック
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>
        /// OKボタンクリック
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The entered value is kept before the calculation, so the log fields below use
                // the same distance.
                m_OffsetSD = comboBox_SD.Data;
                if (CalcOffset())
                {
                    // The distance is written to the stack only after a successful calculation, so
                    // a failed entry is not offered again.
                    this.comboBox_SD.WriteStack();

                    // RecordClick forwards the button's sender and arguments, not this form.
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
        /// 描画
        /// </summary>
        protected override void OnPaintDraw(DrawDraw draw)
        {
            try
            {
                // Drawing is done by OffsetTSDraw.Draw_SD; an exception is shown to the user
                // instead of escaping the paint.
                OffsetTSDraw.Draw_SD(draw);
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
                base.OnPageLoad();

                //入力データのスタックから呼び出す
                this.comboBox_SD.ReadStack(SurveyOffsetData.StackSD, (Distance)0.0);
            }
            catch (Exception e)
            {
                ExceptionMessage.Show(e);
            }
        }

        /// <summary>
        /// アクティベート時の処理
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();
                // Refreshed on every activation, so the label shows the first measurement's slope
                // distance as it is in the offset data at that moment.
                this.label_MsrData.Text = AppResources.ToString(Data.TSRawData1.SlopeDistance);
            }
            catch (Exception e)
            {
                ExceptionMessage.Show(e);
            }
        }

        /// <summary>
        /// SD補正を行う
        /// </summary>
        private bool CalcOffset()
        {
            // Becomes true only after SetTSRawData has stored the corrected data.
            bool ret = false;
            try
            {
                // SD補正実行
                TSRawData workTSRawData = null;

                // CalcSD takes the station, the first raw measurement and the entered offset; on
                // success its TSRawData property holds the corrected data.
                CalcOffsetTS calcOffsetTS = new CalcOffsetTS();
                // A false result leaves workTSRawData null, and then the error branch below runs.
                if (calcOffsetTS.CalcSD(Data.Station, Data.TSRawData1, m_OffsetSD))
                {
                    workTSRawData = calcOffsetTS.TSRawData;
                }

                // 結果後処理
                if (workTSRawData != null)
                {
                    //ログファイル記録用オフセットデータ設定
                    workTSRawData.Offset.OffsetType = (int) SurveyOffsetType.SD;
                    // OffsetType marks a slope-distance offset and SlopeDstn holds the added
                    // distance; for example, entering 0.50 stores 0.50 here, while AngleSD keeps
                    // the measured slope distance.
                    workTSRawData.Offset.SlopeDstn = m_OffsetSD;
                    // The original slope distance and angles are saved in the offset fields, so
                    // the log can show both the measurement and the added distance.
                    workTSRawData.Offset.AngleSD = Data.TSRawData1.SlopeDistance;
                    workTSRawData.Offset.AngleHA = Data.TSRawData1.HorizontalAngle;
                    workTSRawData.Offset.AngleVA = Data.TSRawData1.VerticalAngle;
                    workTSRawData.Offset.AngleTH = Data.TSRawData1.TargetHeight;

                    //新しいデータ機内登録
                    Data.SetTSRawData(workTSRawData);
                    // Storing comes before returning true, so the new data is in place when the OK
                    // handler raises RecordClick.
                    ret = true;
                }
                else
                { 
                    // On a failed calculation the error is shown and nothing is stored, so the OK
                    // handler skips the stack write and RecordClick.
                    MesBox.Show(Resources.ErrMes_OffsetCalc, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch (Exception e)
            {
                // An exception shows the error and returns false, so RecordClick does not fire.
                ExceptionMessage.Show(e);
            }
            return ret;
        }

        /// <summary>
        /// 後始末を実行
        /// </summary>
        /// <param name="disposing">マネージリソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which was passed to comboBox_SD's constructor,
            // before the base form is disposed.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OffsetSDForm));
            this.groupBox = new ObveDex.Mobile.UIParts.BaseGroupBox();
            this.label_SD = new System.Windows.Forms.Label();
            this.comboBox_SD = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.groupBox_Msr = new ObveDex.Mobile.UIParts.BaseGroupBox();
            this.label_Msr = new System.Windows.Forms.Label();
            this.label_MsrData = new System.Windows.Forms.Label();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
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
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.label_MsrData);
            this.panel_Top.Controls.Add(this.label_Msr);
            this.panel_Top.Controls.Add(this.groupBox_Msr);
            this.panel_Top.Controls.Add(this.comboBox_SD);
            this.panel_Top.Controls.Add(this.label_SD);
            this.panel_Top.Controls.Add(this.groupBox);
            // 
            // groupBox
            // 
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            // 
            // label_SD
            // 
            resources.ApplyResources(this.label_SD, "label_SD");
            this.label_SD.Name = "label_SD";
            // 
            // comboBox_SD
            // 
            this.comboBox_SD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_SD.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_SD, "comboBox_SD");
            this.comboBox_SD.Max = 99.99;
            this.comboBox_SD.Min = -99.99;
            this.comboBox_SD.Name = "comboBox_SD";
            this.comboBox_SD.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
            // 
            // groupBox_Msr
            // 
            resources.ApplyResources(this.groupBox_Msr, "groupBox_Msr");
            this.groupBox_Msr.Name = "groupBox_Msr";
            // 
            // label_Msr
            // 
            resources.ApplyResources(this.label_Msr, "label_Msr");
            this.label_Msr.Name = "label_Msr";
            // 
            // label_MsrData
            // 
            resources.ApplyResources(this.label_MsrData, "label_MsrData");
            this.label_MsrData.Name = "label_MsrData";
            // 
            // OffsetSDForm
            // 
            this.ActiveControl = this.comboBox_SD;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "msr_ofs_addsd";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.TsOnly;
            this.Name = "OffsetSDForm";
            this.SIPEnabled = true;
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Wrappers attached to ButtonCancelClick and ButtonOKClick in InitializeComponent, which
        /// forward to the cancel and OK handlers.
        /// </summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Event_ButtonCancel_Click(sender, e);
        }

        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            this.Event_ButtonOK_Click(sender, e);
        }
        #endregion

    }
}
