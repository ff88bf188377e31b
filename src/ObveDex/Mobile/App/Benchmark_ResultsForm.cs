/*
 * Result page of the benchmark setup. It shows the instrument data from the shared
 * StationSetupData in a list and a drawing. On OK it logs the observation, writes the instrument
 * coordinate, height and equipment class to the current station, shows the completion message and
 * closes the survey module. A DCException from the station update is shown inside
 * Benchmark_SetStation and then swallowed by the OK handler, while any other exception is shown by
 * the OK handler. The height box is used only to push a computed height into the height stack.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    // 後点測量の結果画面
    internal sealed class Benchmark_ResultsForm : BaseResultsForm
    {
        // コンストラクタ
        private Benchmark_ResultsForm() : base()
        {
            // This constructor has no data and does not fill the list.
            InitializeComponent();
        }

        // コンストラクタ
        public Benchmark_ResultsForm(StationSetupData data)
            : base(data)
        {
            // InitListView runs after InitializeComponent has applied the resources to listView.
            InitializeComponent();
            // リストを初期化する
            this.InitListView();
        }

        // [設置完了]ボタン
        private void Event_ButtonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The log is written before the station is updated, so it records the values that
                // are about to be applied even if the update later fails.
                this.Log_Benchmark(base.Data.TSRawData);
                // Only in Hi mode was the instrument height computed rather than typed, so only
                // then is it pushed into the height stack without showing the box.
                if (base.Data.BenchmarkWay == BenchMarkWay.Hi)
                {
                    // 器械高をスタック
                    this.comboBox_IH.Data = base.Data.HeightInstrument;
                    this.comboBox_IH.WriteStackUnvisible();
                }
                // Order matters: the station update runs before the completion message and before
                // every page is closed, so the message is never shown for a setup that threw a
                // non-DC exception.
                this.Benchmark_SetStation();                			// 局設置
                this.StationSetupCompleteMessage();					// [設置完了]のメッセージを表示
                // Passing true closes the whole survey module, not just this page; Cancel below
                // closes only this result page.
                base.CloseAll(true);									// 測量モジュール終了
            }
            catch (DCException)
            {
                // 局設置でメッセージ表示済み
            }
            catch( Exception ex ){
                ExceptionMessage.Show(ex);
            }
        }

        // ログ
        private void Log_Benchmark(TSRawData rawData)
        {
            // ログ書込地をセット
            LogRecord log = new LogRecord(base.Data.DataCenter.LogWriter, base.Data.DataCenter.CurrentStation);
            // The record opens with the StnSetBM tag and holds the mode as an int, the benchmark
            // with its observation, then the instrument Z and height; LogEnd closes it.
            log.LogStart(TagNo.StnSetBM);
            log.LogOutAtrb(AtrNo.StnData_BenDesignMethod, (int)base.Data.BenchmarkWay);
            log.LogOutCoordObs(base.Data.CoordBenchmark, rawData);
            log.LogOutValue(AtrNo.StnData_Zi, base.Data.CoordInst.Coordinate.Z);
            log.LogOutValue(AtrNo.StnData_HI, base.Data.HeightInstrument);
            log.LogEnd();
        }

        // 局設置
        private void Benchmark_SetStation()
        {
            try
            {
                // Coordinate and height are set on Data.Station before UpdateStation stores the
                // current station together with the benchmark and the raw data.
                base.Data.Station.SetInstrumentCoordinate( base.Data.CoordInst.Coordinate );
                base.Data.Station.SetInstrumentHeight( base.Data.HeightInstrument );
                // The equipment class comes from the JPGrade reported by tsControl, cast directly
                // to EquipmentType.
                base.Data.Station.EquipmentType = (EquipmentType)this.tsControl.InstInformation.JPGrade;		// 器械クラス
                StationControl.UpdateStation( 
                                    base.Data.DataCenter, 
                                    base.Data.DataCenter.CurrentStation.StationID, 
                                    base.Data.DataCenter.CurrentStation, 
                                    base.Data.CoordBenchmark, 
                                    base.Data.TSRawData ); 
            }
            catch (DCException ex)
            {
                UIParts.MesBox.Show(ex.Message, MessageBoxIcon.Error);
                // The message is shown here and the exception is rethrown, so the OK handler skips
                // the completion message and the closing.
                throw;
            }
        }

        // [キャンセル]ボタン
        private void Event_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                base.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // 初期化
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // 既知点情報を算出
                this.AddListCoordInst(this.listView);    				// リストにセット
                // The list and drawing are rebuilt on every page load, so a new measurement shows
                // its new values.
                this.DrawCad();											// CAD表示
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // [設置完了]ボタンクリック
        private void form_ButtonOK_Click(object sender, System.EventArgs e)
        {
            // Wired to both the normal OK button and the Face2 OK button.
            this.Event_ButtonOK_Click(sender, e);
        }

        // [キャンセル]ボタンクリック
        private void form_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            // Wired to both Cancel and the Face2 F1 button.
            this.Event_ButtonCancel_Click(sender, e);
        }

        // Activated
        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();
                // Calls an empty method, so activation adds nothing beyond the base behaviour.
                this.DrawFace2_InstCoord(base.Data);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // f2 /機械点
        private void DrawFace2_InstCoord(StationSetupData data)
        {
        }

        #region コンポーネントデザイナで生成されたコード / InitializeComponent
        protected override void Dispose(bool disposing)
        {
            if (disposing && ( components != null )){
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Besides applying the layout, it adds comboBox_IH to panel_Bottom with a range of -9.99
        /// to 99.99 and wires the OK and Cancel events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Benchmark_ResultsForm));
            this.comboBox_IH = new ComboBoxDistance(this.components);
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
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.comboBox_IH);
            this.panel_Bottom.Controls.SetChildIndex(this.comboBox_IH, 0);
            this.panel_Bottom.Controls.SetChildIndex(this.roadCadControl, 0);
            // 
            // comboBox_IH
            // 
            this.comboBox_IH.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_IH.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_IH, "comboBox_IH");
            this.comboBox_IH.Max = 99.99;
            this.comboBox_IH.Min = -9.99;
            this.comboBox_IH.Name = "comboBox_IH";
            this.comboBox_IH.Type = ComboBoxDistanceType.InstrumentHeight;
            // 
            // Benchmark_ResultsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "Benchmark_ResultsForm";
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

        private System.ComponentModel.IContainer components;

        // IH入力
        private ComboBoxDistance comboBox_IH;

    }
}
