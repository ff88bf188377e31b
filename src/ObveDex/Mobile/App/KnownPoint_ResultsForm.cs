/*
 * Shows the result page of a known-point station setup and finishes the setup when the user
 * confirms. OnPageLoad fills the list with the instrument point, the backsight coordinate
 * differences (coordinate setups only) and the F1/F2 differences, then draws the CAD view. On OK,
 * the horizontal and, in 3D, vertical differences are checked against limits read from
 * StationSetupPrmIO, and the user is asked to continue if either is over. The station is then set
 * on the instrument and registered in the database by KnownPoint_SetStation. On success a log
 * record is written, the completion message is shown and every page is closed. The m_CompleteStn
 * flag blocks a second OK while one is running.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// KnownPoint_ResultsForm クラスです。
    /// </summary>
    internal sealed class KnownPoint_ResultsForm : BaseResultsForm
    {   
        /// <summary>
        /// 多重クリック判定
        /// </summary>
        private bool            m_CompleteStn       = false;

        /// <summary>
        /// デザイナが必要とするコンポーネント変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Flipped by each Face2 MSR click.
        /// </summary>
        private bool m_PageStatus;
        

        /// <summary>
        /// Builds only the designer layout: no station data reaches the base and InitListView is
        /// not run.
        /// </summary>
        private KnownPoint_ResultsForm()
        {
            InitializeComponent();
        }

        /// <param name="data">器械点設置データ</param>
        public KnownPoint_ResultsForm( StationSetupData data ):
            base( data )
        {
            InitializeComponent();

            // Runs after InitializeComponent, so listView already has its resources applied before
            // OnPageLoad adds rows.
            InitListView();
        }

        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // 限界値内？
                if (!IsWithinKnownDiff)
                {
                    // Only a Yes answer lets an over-limit result continue; any other answer
                    // returns before the guard flag is set.
                    if (DialogResult.Yes != MesBox.Show(Resources.Mes_ResectionOver, MessageBoxIcon.Question))
                    {
                        return;
                    }
                }

                // A click that arrives while a setup is still running returns here, so the station
                // is not set twice.
                if(m_CompleteStn)
                {
                    return;
                }
                m_CompleteStn = true;

                // 画面で設定した値でセットステーションする
                if (KnownPoint_SetStation(tsControl, this.Data.TSRawData))
                {
                    // 器械点設置のログ出力
                    Log_KnownPoint(this.Data.TSRawData);
                    // Runs only after the station was set on the instrument, so the log describes
                    // a station that exists.
                    TargetSetRegEx.LogOutTargetSet(Data.DataCenter);

                    // 測量完了メッセージ表示
                    StationSetupCompleteMessage();

                    // 多重クリック解除
                    m_CompleteStn = false;

                    // The page closes only on success; on failure it stays open and the flag is
                    // cleared, so OK can be pressed again.
                    this.CloseAll( true );
                }

                // 多重クリック解除
                m_CompleteStn = false;
            }
            catch(Exception ex)
            {
                // Clears the guard so that an exception does not leave the OK button dead.
                m_CompleteStn = false;
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 器械点設置のログ出力
        /// </summary>
        /// <param name="rawData">観測値の生値。</param>
        private void Log_KnownPoint(TSRawData rawData)
        {
            // Every value written between LogStart and LogEnd belongs to one known-point station
            // record for the current station.
            LogRecord logRecord = new LogRecord(Data.DataCenter.LogWriter, Data.DataCenter.CurrentStation);

            // ログ開始
            logRecord.LogStart(TagNo.StnSetKpt);

            // 設置方法
            logRecord.LogOutAtrb(AtrNo.StnData_BSDesignMethod, (Int32)Data.StationSetupWay);
            // Backsight coordinates exist only in coordinate setups; other setups log just the
            // backsight angle.
            if (Data.StationSetupWay == StationSetupWay.Coordinate)
            {
                // 後視点座標
                logRecord.LogOutCoord(Data.CoordBS, true, AtrNo.StnKpt_KPoint, AtrNo.StnData_Nb, AtrNo.StnData_Eb, AtrNo.StnData_Zb);
            }

            // 器械点座標
            logRecord.LogOutCoord(Data.CoordInst, true, AtrNo.StnData_BP, AtrNo.StnData_Ni, AtrNo.StnData_Ei, AtrNo.StnData_Zi);
            
            // 器械高
            logRecord.LogOutValue(AtrNo.StnData_HI, Data.HeightInstrument);           

            // 後視方向角
            logRecord.LogOutValue(AtrNo.StnData_AZ, Data.AngleBS);

            // 標定方向角表示 
            logRecord.LogOutValue(AtrNo.StnData_BS, AppResources.ConvertHA(Data.AngleBS, Data.AngleBS));

            // 設置日 
            logRecord.LogOutValue(AtrNo.StnData_OT, Data.DataCenter.CurrentStation.SetupDate);

            // From the OK handler, rawData is Data.TSRawData, so this check and the write hit the
            // same record; the screen's target height fills a missing one.
            if (!Data.TSRawData.TargetHeight.HasValue)
            {
                rawData.SetTargetHeight( Data.HeightTarget );
            }
            // 水平角の回転
            Angle disAngle = rawData.HorizontalAngle - Data.AngleBS;
            rawData = RotateHA(rawData, disAngle);
            logRecord.LogOutObserve(rawData);

            // The face-1/face-2 observation data goes into the same record, after the rotated
            // observation.
            logRecord.OutObsDataF1F2( rawData );

            logRecord.LogEnd();
        }

        /// <summary>
        /// 画面で設定した値でセットステーションし、器械点をDBに登録します。
        /// </summary>
        /// <param name="tsControl">TS制御。</param>
        /// <param name="tsRawData">観測値の生値。</param>
        /// <returns>セットステーションに成功したとき true。</returns>
        private bool KnownPoint_SetStation(TSControl tsControl, TSRawData tsRawData)
        {
            // Stays empty unless the setup uses a backsight coordinate, in which case the
            // backsight point name is sent to the instrument and stored as the raw data's
            // PointName.
            string tsName = string.Empty;
            if (Data.StationSetupWay == StationSetupWay.Coordinate)
            {
                // BS->Set on Station Name
                tsName = Data.CoordBS.PointName;
            }

            // セットステーション
            try
            {
                // 入力座標対応
                StationSetupTools tools = new StationSetupTools(Data);
                // If this returns false, the method returns false, and the OK handler then skips
                // logging and closing.
                bool success = tools.SetStationData(tsControl, tsRawData,
                    Data.AngleBS,
                    Data.CoordInst, Data.HeightInstrument,
                    tsName);
                if (!success)
                {
                    return false;
                }
                // OverRange is cleared only after a successful set.
                Data.Station.OverRange = false;
            }
            catch (InvalidOperationException)
            {
                // An InvalidOperationException counts as a failed set; other exceptions reach the
                // OK handler's catch.
                return false;
            }

            tsRawData.PointName = tsName;

            try
            {
                // 機種情報(EquipmentType)保存
                Data.Station.EquipmentType = (EquipmentType)tsControl.InstInformation.JPGrade;
                StationControl.AddToDBKnownStation(Data.DataCenter,
                    Data.Station, Data.CoordInst, tsRawData, Data.AngleBS, Data.CoordBS);
            }
            catch (DCException ex)
            {
                // 器械点の登録失敗
                MesBox.Show(ex.Message, MessageBoxIcon.Hand);
            }
            // By this point the station is already set on the instrument, so a DCException during
            // registration only shows its message and the result is still true.
            return true;
        }


        /// <summary>
        /// 限界値との差を求める
        /// </summary>
        /// <value>較差が限界値内のとき <c>true</c>、それ以外は <c>false</c>。</value>
        private bool IsWithinKnownDiff
        {
            // Reads the limits again on every get, so edited parameters apply at once; HD is
            // always checked and VD only in 3D.
            get
            {
                bool flag = Data.Dimention == Dimention.Dimention_3D;

                StationSetupPrmIO prmIO = new StationSetupPrmIO();
                prmIO.Read();

                // HD
                if (!CheckDiffMain(Data.DiffHD, prmIO.DiffHD))
                {
                    return false;
                }

                // VD
                if (flag)
                {
                    if (!CheckDiffMain(Data.DiffVD, prmIO.DiffVD))
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Compares the absolute difference with the limit. An empty difference passes, and a zero
        /// or empty limit disables the check. Example: difference -0.012 with limit 0.010 gives
        /// 0.012 &gt; 0.010, so false; 0.008 gives true.
        /// </summary>
        private static bool CheckDiffMain(Distance data, Distance prmData)
        {
            Distance dis = (Distance)Math.Abs((double)data);
            if (dis != Distance.DataEmpty)
            {
                if (prmData == (Distance)0d || prmData == Distance.DataEmpty)
                {
                    return true;
                }
                if (!(0d <= (double)dis) || !((double)dis <= (double)prmData))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Closes only this form, while a successful OK uses CloseAll(true).
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
                try
                {
                    this.Close();
                }
                catch(Exception ex)
                {
                    ExceptionMessage.Show(ex);
                }
        }

        /// <summary>
        /// Rows are added in display order: instrument point, backsight differences and F1/F2
        /// differences; the CAD view is drawn last.
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // 器械点の表示 
                this.AddListCoordInst(listView);

                // 後視点が存在するとき、座標ズレ量を表示
                if (Data.StationSetupWay == StationSetupWay.Coordinate)
                {
                    // Only coordinate setups have a backsight point to compare.
                    AddListKnownBSDiff(listView);
                }

                // F1F2較差の表示 
                AddListDeltaF1F2(listView);

                // CAD表示 
                DrawCad();
            }
            catch(Exception ex)
            {
                ExceptionMessage.Show(ex);
            }  
        }
         
        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄される場合 false です。</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KnownPoint_ResultsForm));
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView
            // 
            resources.ApplyResources(this.listView, "listView");
            // 
            // roadCadControl
            // 
            resources.ApplyResources(this.roadCadControl, "roadCadControl");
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
            // KnownPoint_ResultsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "KnownPoint_ResultsForm";
            this.Face2ButtonMSRClick += new System.EventHandler(this.form_Face2ButtonMSR_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.Face2ButtonF1Click += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.Face2ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
#endregion
        /// <summary>
        /// Wired to both ButtonOKClick and Face2ButtonOKClick, so both faces share one OK path.
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            this.Event_ButtonOK_Click( sender, e );
        }

        /// <summary>
        /// Handles both Cancel and the Face2 F1 button.
        /// </summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Event_ButtonCancel_Click( sender, e );
        }

        private void form_Face2ButtonMSR_Click(object sender, EventArgs e)
        {
            try
            {
                m_PageStatus =!m_PageStatus;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

    }
}
