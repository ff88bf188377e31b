/*
 * Runs the stakeout measurement screen for a single road point. On load it tells the base form
 * whether the planned coordinate has an elevation. The OK button always opens the record screen.
 * Its callback sets the point name and the Record flag, writes a log entry, shows a recorded
 * message and closes the form, and the log header is written once per form instance.
 */
using System;

using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.UIParts.CoordinateControlEx;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 道路点計測・基底クラス
    /// </summary>
    internal sealed class RoadPointStakeoutMeasureForm : StakeoutMeasureForm
    {
        /// <summary>
        /// ボタン押下時のイベント
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }
        
        /// <summary>
        /// 使用データ
        /// </summary>
        private RoadData m_Data;

        /// <summary>
        /// 計測開始フラグ
        /// </summary>
        bool m_LogFlag = false;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RoadPointStakeoutMeasureForm()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">データ</param>
        public RoadPointStakeoutMeasureForm(RoadData data)
            : base(data)
        {
            // OnPageLoad and the logging both dereference m_Data, which the parameterless
            // constructor leaves null.
            InitializeComponent();

            m_Data = data;
        }

        /// <summary>
        /// Form Open 処理  
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // CheckDimension is true when the planned coordinate's Z is not DataEmpty; it is
                // handed to the base form after the base load logic has run.
                base.CheckDimention = CheckDimension();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        
        /// <summary>
        /// 計画座標に標高があるか
        /// </summary>
        private bool CheckDimension()
        {
            if (m_Data.StakeoutInfo.StakeoutCoordinate.Coordinate.Z != Distance.DataEmpty)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// ボタン押下（記録）
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike the list variant, this always opens the record screen and passes no
                // owning form; completion is handled in recordForm_ButtonOK_Clicked.
                Module(m_Data.StakeoutInfo, CoordinateControl.StakeoutType.StakeoutRoad_Point, new EventHandler(recordForm_ButtonOK_Clicked), null);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 記録画面カレントポイント保存終了時のイベント
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void recordForm_ButtonOK_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The sender must be the record screen; any other sender throws, and the catch
                // below shows the exception.
                CoordinateControlEx.RecordSuperClass form = (CoordinateControlEx.RecordSuperClass)sender;

                StakeoutInfo.MeasureCoordinate.PointName = form.CoordinateControlEx.RecordedPointName;
                StakeoutInfo.Record = true;

                // StakeoutInfo here is the inherited property; the log takes its stakeout
                // coordinate, its TsRawData and the measure coordinate that was just named.
                RoadStakeoutLog(StakeoutInfo, StakeoutInfo.MeasureCoordinate);

                MesBoxTimerFormEx.ShowRecordedMessage();

                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 道路杭打ち計測出力
        /// </summary>
        /// <param name="stakeoutInfo">Stakeout data</param>
        /// <param name="coordinate">measure coordinate</param>
        private void RoadStakeoutLog(BaseStakeoutInfo stakeoutInfo, SurveyCoordinate coordinate)
        {
            LogRecord log = new LogRecord(m_Data.DataCenter.LogWriter, m_Data.DataCenter.CurrentStation);

            if (!m_LogFlag)
            {
                // The header with target SelectDatabase goes out only for the first logged point
                // of this form instance; each call then adds one child entry.
                log.LogStart(TagNo.StkRoadCalc);
                log.LogOutAtrb(AtrNo.Target, (int)B_ChildTarget.SelectDatabase);

                log.LogEnd();

                m_LogFlag = true;
            }

            log.LogChildStkRoad(stakeoutInfo.StakeoutCoordinate, stakeoutInfo.TsRawData, coordinate);
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoadPointStakeoutMeasureForm));
            this.panel_Back.SuspendLayout();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            resources.ApplyResources(this.pictureBox, "pictureBox");
            // 
            // label_Info4
            // 
            resources.ApplyResources(this.label_Info4, "label_Info4");
            // 
            // label_Info3
            // 
            resources.ApplyResources(this.label_Info3, "label_Info3");
            // 
            // label_Info2
            // 
            resources.ApplyResources(this.label_Info2, "label_Info2");
            // 
            // label_Info1
            // 
            resources.ApplyResources(this.label_Info1, "label_Info1");
            // 
            // label_Data4
            // 
            resources.ApplyResources(this.label_Data4, "label_Data4");
            // 
            // label_Data3
            // 
            resources.ApplyResources(this.label_Data3, "label_Data3");
            // 
            // label_Data2
            // 
            resources.ApplyResources(this.label_Data2, "label_Data2");
            // 
            // label_Data1
            // 
            resources.ApplyResources(this.label_Data1, "label_Data1");
            // 
            // label_Title4
            // 
            resources.ApplyResources(this.label_Title4, "label_Title4");
            // 
            // label_Title3
            // 
            resources.ApplyResources(this.label_Title3, "label_Title3");
            // 
            // label_Title2
            // 
            resources.ApplyResources(this.label_Title2, "label_Title2");
            // 
            // label_Title1
            // 
            resources.ApplyResources(this.label_Title1, "label_Title1");
            // 
            // button_View
            // 
            resources.ApplyResources(this.button_View, "button_View");
            // 
            // pictureBox_Title4
            // 
            resources.ApplyResources(this.pictureBox_Title4, "pictureBox_Title4");
            // 
            // pictureBox_Title3
            // 
            resources.ApplyResources(this.pictureBox_Title3, "pictureBox_Title3");
            // 
            // pictureBox_Title2
            // 
            resources.ApplyResources(this.pictureBox_Title2, "pictureBox_Title2");
            // 
            // pictureBox_Title1
            // 
            resources.ApplyResources(this.pictureBox_Title1, "pictureBox_Title1");
            // 
            // label_Message
            // 
            resources.ApplyResources(this.label_Message, "label_Message");
            // 
            // pictureBox_Data1
            // 
            resources.ApplyResources(this.pictureBox_Data1, "pictureBox_Data1");
            // 
            // pictureBox_Data2
            // 
            resources.ApplyResources(this.pictureBox_Data2, "pictureBox_Data2");
            // 
            // pictureBox_Data3
            // 
            resources.ApplyResources(this.pictureBox_Data3, "pictureBox_Data3");
            // 
            // pictureBox_Data4
            // 
            resources.ApplyResources(this.pictureBox_Data4, "pictureBox_Data4");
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
            // RoadPointStakeoutMeasureForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.MenuItemEndVisible = true;
            this.Name = "RoadPointStakeoutMeasureForm";
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Back.ResumeLayout(false);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
