/*
 * Shows a modal progress window while a background worker either builds a job database from an XML
 * file (Read) or updates an existing job from one (ReLoad). Real progress arrives through
 * DbProgressReportCallback. Between reports a timer nudges the bar one step at a time toward the
 * next stage's target and slows as it gets close, so the bar moves smoothly. When the work ends,
 * the bar is run up to 100 and the worker's outcome becomes the form's DialogResult: OK, Cancel or
 * Abort.
 */
using System;
using System.Windows.Forms;
using Resources = ObveDex.Mobile.App.Properties.Resources;

namespace ObveDex.Mobile.App
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.IO;
    using System.Threading;
    using ObveDex.Mobile.Common;

    using ObveDex.Mobile.UIParts;
    using ObveDex.Mobile.DBManager;
using System.Drawing;

    /// <summary>
    /// 位置設定のプログレスバーを表示  
    /// </summary>
    /// <remarks>
    /// v1.3.5　リテイク・機能追加等に伴い、ファイルから読み込んで表示するためのクラスを作成する。
    /// </remarks> 
    public sealed class ProgressLoadForm : Form
    {
        /// <summary>
        /// Base timer interval in ms for Read; ReLoad uses the slower 800 ms base.
        /// </summary>
        private const int ReadIntervalTime = 400;
        private const int ReloadIntervalTime = 800;

        public enum IOMode
        {
            Read,
            ReLoad
        }

        private string jobPathField;
        private string xmlPathField;
        private IOMode modeField;

        /// <summary>
        /// DBの作成状況
        /// </summary>
        private int percentCompletedField;
        /// <summary>
        /// 進行度に引きずられるのを防止するため、次に進む予定の値を捨てておく
        /// </summary>
        private int percentNextField;
        /// <summary>
        /// 表示上のプログレスバーの進行度
        /// </summary>
        private int progressValueField;
        /// <summary>
        /// プログレスバーを進める際の、1ステップ毎のパーセンテージ
        /// </summary>
        private int progressStepField;
        /// <summary>
        /// 遅くなる毎に比率を整えるため、ベースインターバルタイムをつくる
        /// </summary>
        private int intervalTimeBaseField;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private TinyBackgroundWorker tinyBackgroundWorker1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ProgressBar progressBar1;

        #region 初期化

        public ProgressLoadForm(string jobpath, string xmlpath, IOMode mode)
        {
            //
            // ウィンドウデザイナー サポートに必要です。
            //
            InitializeComponent();
            // Centers the form in the primary screen's working area.
            Top = (Screen.PrimaryScreen.WorkingArea.Height - Height) / 2;
            Left = (Screen.PrimaryScreen.WorkingArea.Width - Width) / 2;

            this.progressBar1.Style = ProgressBarStyle.Continuous;
            this.progressBar1.Step = 1;

            this.jobPathField = jobpath;
            this.xmlPathField = xmlpath;
            this.modeField = mode;
            // Only the XML file name is shown in the label.
            this.label1.Text = Path.GetFileName(xmlpath);

            // バックグラウンドワーカーへ代理処理するプロパティ
            this.tinyBackgroundWorker1.SynchronizationObject = this;

            // [プログレスバー表示とDB報告用]
            this.percentCompletedField = 0;
            this.percentNextField = 0;
            this.progressStepField = 1;
            this.progressValueField = 0;
            this.progressBar1.Value = this.progressValueField;
            // All progress counters start at 0, with a step of 1 percent per report or tick.
            this.intervalTimeBaseField = (mode == IOMode.Read) ? ReadIntervalTime : ReloadIntervalTime;
        }
        #endregion

        #region プログレスバー用　イベントメソッド
        private void ProgressLoadForm_Load(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.Default;

            // The worker is started only if it is not already running, and the timer starts
            // alongside it at the base interval.
            if (!this.tinyBackgroundWorker1.IsBusy)
            {
                this.tinyBackgroundWorker1.RunWorkerAsync();
                this.timer1.Interval = this.intervalTimeBaseField;
                this.timer1.Enabled = true;
            }
        }

        private void ProgressLoadForm_Activated(object sender, EventArgs e)
        {
        }

        private void ProgressLoadForm_Closed(object sender, EventArgs e)
        {
            Font = null;
        }

        /// <summary>
        /// 長時間掛かる処理を実施する際に使用。
        /// 内部で代理処理していくアプローチを取る
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// [0.1.0]ダイアログ演出を行うテストについては処理完了にタイミングを合わせるため、ダイアログが表示されたら完了するまではバックグラウンドワーカーを継続する
        /// </remarks> 
        private void tinyBackgroundWorker1_DoWork(object sender, TinyDoWorkEventArgs e)
        {
            // Read mode builds the job DB from the XML, with import options taken from the package
            // and the stored correction settings. A false result cancels the work, which the
            // completion handler maps to Cancel.
            if (this.modeField == IOMode.Read)
            {
                XmlImportParam param = new XmlImportParam();
                param.ImportMeasurePnt = true;    // 5.1.viの仕様により、常にエラー処理を行うように変更する
                param.PackageInfo = AppPackageTool.Package;
                param.IsVer4 = AppPackageTool.CheckPackage(AppPackage.FormControlV4);
                CorrectionPrmIO cp = new CorrectionPrmIO();
                cp.Read();
                param.IsCalcScaleFactor = cp.IsCalcCorrectionScale;
                param.ScaleFactor = cp.ScaleFactor;

                if (!DBEngine.CreateJobDB(this.jobPathField, this.xmlPathField, param, this.MessageCallback, DbProgressReportCallback))
                {
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                // ReLoad mode stores the update result for the completion handler, which treats
                // anything but Success as Abort.
                DesignDataReloader.JobUpdateResult result = DesignDataReloader.UpdateJob(this.jobPathField, this.xmlPathField, DbProgressReportCallback);
                e.Result = result;
            }

            // "完了"ダイアログ演出を行うテストについては処理完了にタイミングを合わせるため、ダイアログが表示されたら完了するまではバックグラウンドワーカーを継続する
            Interlocked.Exchange(ref this.percentCompletedField, 100);
            // Once the work is done, completion is set to 100, which stops the timer on the next
            // progress event. A bar still under 90 is run up in steps of ceil((100 - value) / 10).
            // Example: at 35 the step is (65 + 9) / 10 = 7, giving 42, 49, ... 98, 100, one every
            // 100 ms.
            if (this.progressValueField < 90)
            {
                // Compensate for tiny remains
                int progress = this.progressValueField;
                int i = (100 - this.progressValueField + 9) / 10;     // 切り上げ
                while (progress < 100)
                {
                    progress = Math.Min(progress + i, 100);
                    this.tinyBackgroundWorker1.ReportProgress(progress);
                    Thread.Sleep(100);
                }
            }

            // The shown value changes only through progress events, so it may still be below 100
            // here. A final 100 is reported, and the short pause lets the full bar show before
            // completion.
            if (this.progressValueField < 100)
            {
                this.tinyBackgroundWorker1.ReportProgress(100);
            }
            Thread.Sleep(200);
        }

        // DBのプログレス状況取得
        private void DbProgressReportCallback(int percentCompleted, int percentNext)
        {
            // Stores the real and next-stage percentages, then moves the bar one step without
            // passing the real value. Shown 40 with completed 45 gives 41; completed 38 gives 38.
            Interlocked.Exchange(ref this.percentCompletedField, percentCompleted);
            Interlocked.Exchange(ref this.percentNextField, percentNext);

            // 進度に引きずられるのを防止するため、次に進む予定の値を捨てておく
            int progress = Math.Min(this.progressValueField + this.progressStepField, percentCompleted);
            this.tinyBackgroundWorker1.ReportProgress(progress);
        }

        /// <summary>
        /// DB作成時のメッセージ処理
        /// </summary>
        private bool MessageCallback(MessageType messageType, object value)
        {
            // Only two answers return true: Yes to importing measured points, and a
            // ConfirmScaleFactor message carrying a value, after the factor has been saved. Every
            // other case shows at most a warning and returns false.
            switch (messageType)
            {
                case MessageType.ConfirmImportMsrPnts:
                    if (MesBox.Show(Resources.MessageConfirmImportMsrPntCoord, AppResources.GetCaptionConfirm(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        return true;
                    }
                    break;

                case MessageType.CanNOTUseSchemaVersion4:
                    MesBox.Show(Resources.WarMes_CanNOTImportSchemaVer4, MessageBoxIcon.Warning);
                    break;

                case MessageType.Exception_DesignData:
                    MesBox.Show(Resources.WarMes_ExceptionDesignData, MessageBoxIcon.Warning);
                    break;

                case MessageType.ConfirmScaleFactor:
                    // A calculated factor of 0, or one outside 0.9996 to 1.0004 (e.g. 1.0005), is
                    // warned about and replaced by the empty value before the user is asked. The
                    // factor chosen in InputScaleCorrForm is written to the correction settings,
                    // not to the import parameters.
                    if (value != null)
                    {
                        XmlImportParam xmlImportParam = (XmlImportParam)value;

                        // 計算異常始末
                        if (xmlImportParam.CalcScaleFactor == 0)
                        {
                            MesBox.Show(Resources.WarMes_ScaleCorrFailCalc, MessageBoxIcon.Warning);
                            xmlImportParam.CalcScaleFactor = (double)Distance.DataEmpty;
                        }
                        // 計算値が±0.0004範囲外
                        else if (xmlImportParam.CalcScaleFactor < 0.9996 || xmlImportParam.CalcScaleFactor > 1.0004)
                        {
                            MesBox.Show(Resources.WarMes_ScaleCorrOverRange, MessageBoxIcon.Warning);
                            xmlImportParam.CalcScaleFactor = (double)Distance.DataEmpty;
                        }

                        double importScaleFactor = (double)InputScaleCorrForm.SetupScaleCorr((Distance)xmlImportParam.CalcScaleFactor, (Distance)xmlImportParam.ScaleFactor);
                        CorrectionPrmIO cp = new CorrectionPrmIO();
                        cp.Read();
                        cp.ScaleFactor = importScaleFactor;
                        cp.Write();
                        return true;
                    }
                    break;
                case MessageType.JobManagerMessage_MissingXmlItem:
                    MesBox.Show(Resources.WarMes_MissingXmlItem, MessageBoxIcon.Warning);
                    break;
            }

            return false;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Each tick moves the bar one step toward the next-stage target, and only while the
            // bar is below it, so the timer alone never passes the announced stage.
            if (this.percentNextField > this.progressValueField)
            {
                int progress = Math.Min(this.progressValueField + this.progressStepField, this.percentNextField);
                this.tinyBackgroundWorker1.ReportProgress(progress);
            }
        }

        private void tinyBackgroundWorker1_ProgressChanged(object sender, TinyProgressChangedEventArgs e)
        {
            Interlocked.Exchange(ref this.progressValueField, e.ProgressPercentage);
            this.progressBar1.Value = e.ProgressPercentage;

            // Real completion at 100 stops the timer. Otherwise, when fewer than 10 points remain
            // to the next target, the interval grows by half the base per missing point. In Read
            // mode, 4 points left gives 400 + 6 * 400 / 2 = 1600 ms and 0 left gives 2400 ms.
            if (this.percentCompletedField == 100)
            {
                this.timer1.Enabled = false;
            }
            else
            {
                int iprogress = this.percentNextField - this.progressValueField;
                if (iprogress < 10)
                {
                    this.timer1.Interval = this.intervalTimeBaseField + (10 - iprogress) * this.intervalTimeBaseField / 2;   // 遅くなる毎に比率を整える
                }
            }
        }

        /// <summary>
        /// 作業用スレッドより戻ってきた時の処理
        /// </summary>
        /// <remarks>
        /// [0.1.0]ダイアログ演出を行うテストが<code>DialogResult.OK</code>に来たら常に画面との挙動が不自然になるのでJobLavelにかかわらず設計データリロードならば<code>DialogResult.OK</code>示すように修正
        /// </remarks>
        private void tinyBackgroundWorker1_RunWorkerCompleted(object sender, TinyRunWorkerCompletedEventArgs e)
        {
            // Result mapping: an error shows its message and gives Abort, and a cancelled worker
            // gives Cancel. A ReLoad whose result is not Success gives Abort, and everything else
            // gives OK.
            this.timer1.Enabled = false;

            if (e.Error != null)
            {
                // エラーメッセージ
                MesBox.Show(e.Error.Message, MessageBoxIcon.Error);
                this.DialogResult = DialogResult.Abort;
                return;
            }
            else if (e.Cancelled)
            {
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            else if (this.modeField == IOMode.ReLoad && ((DesignDataReloader.JobUpdateResult)e.Result != DesignDataReloader.JobUpdateResult.Success))
            {
                this.DialogResult = DialogResult.Abort;
                return;
            }

            this.DialogResult = DialogResult.OK;
        }
        #endregion

        #region デザイナー

        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes the worker, which was created inside it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressLoadForm));
            this.label1 = new System.Windows.Forms.Label();
            this.tinyBackgroundWorker1 = new TinyBackgroundWorker(this.components);
            this.timer1 = new System.Windows.Forms.Timer();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tinyBackgroundWorker1
            // 
            this.tinyBackgroundWorker1.WorkerReportsProgress = true;
            this.tinyBackgroundWorker1.DoWork += new TinyDoWorkEventHandler(this.tinyBackgroundWorker1_DoWork);
            this.tinyBackgroundWorker1.RunWorkerCompleted += new TinyRunWorkerCompletedEventHandler(this.tinyBackgroundWorker1_RunWorkerCompleted);
            this.tinyBackgroundWorker1.ProgressChanged += new TinyProgressChangedEventHandler(this.tinyBackgroundWorker1_ProgressChanged);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // ProgressLoadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressLoadForm";
            this.Load += new System.EventHandler(this.ProgressLoadForm_Load);
            this.Closed += new System.EventHandler(this.ProgressLoadForm_Closed);
            this.Activated += new System.EventHandler(this.ProgressLoadForm_Activated);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
