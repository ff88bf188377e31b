/*
 * Shows a modal progress dialog while DataExchange.Export runs on a TinyBackgroundWorker, then
 * sends the exported file over ZModem when a ZModem port is set. The first paint starts the worker
 * and a 200 ms timer. Export callbacks store the completed and target percentages in fields shared
 * with the UI side, and each tick moves the bar one step toward the target through ReportProgress.
 * ProgressChanged is the only place that sets the bar. The completion handler turns error,
 * cancellation or success into DialogResult Abort, Cancel or OK, which ends the modal dialog.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DataExchange;
using ObveDex.Mobile.DataExchange.RemoteFile;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// データ出力処理時の進捗ダイアログ（スプラッシュ）
    /// </summary>
    public class ExportProgressForm : Form
    {
        #region メンバー変数

        /// <summary>
        /// percentCompletedField and percentNextField hold the last percentages from the export
        /// callback, and progressValueField holds the value the bar builds on; they are written
        /// with Interlocked from both the export callbacks and the UI handlers.
        /// </summary>
        private int percentCompletedField;
        private int percentNextField;
        private int progressValueField;
        /// <summary>
        /// This is how far a tick or a callback moves beyond the current value; the constructor
        /// sets it to 1.
        /// </summary>
        private int progressStepField;
        private DataExchangeParam m_param;
        private StreamType m_streamType;
        private ExportFormat m_format;
        /// <summary>
        /// Cleared by the export callback or at the start of the ZModem stage to stop timer ticks
        /// from moving the bar.
        /// </summary>
        private volatile bool m_timerEnable;
        private bool m_backgroundWorkerStarted;
        private ZModem m_zmodem;
        /// <summary>
        /// m_zmodemWorking routes ProgressChanged to transfer scaling and Cancel to CancelTransfer;
        /// m_zmodemWaiting marks that the title shows the waiting-for-partner text.
        /// </summary>
        private volatile bool m_zmodemWorking;
        private volatile bool m_zmodemWaiting;
        const int IntervalTime = 200;
        /// <summary>
        /// With ZModem the bar runs to 150, and the transfer fills the span above the export's last
        /// value.
        /// </summary>
        const int ProgressMaxForZModem = 150;
        private DataExchange.DataExchange m_DataExchange;
        #endregion

        #region コンストラクタ/デストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="param">データ交換時のパラメータ</param>
        public ExportProgressForm(DataExchangeParam param, StreamType streamType, ExportFormat format)
        {
            // m_timerEnable starts true, so ticks move the bar until a callback or the ZModem
            // stage turns them off.
            m_timerEnable = true;
            m_DataExchange = new ObveDex.Mobile.DataExchange.DataExchange();

            try
            {
                m_param = param;
                m_streamType = streamType;
                m_format = format;
                // A non-empty ZModem port name selects the two-stage export, with a longer bar and
                // the preparing-transfer title.
                bool zmodem = !string.IsNullOrEmpty(param.ZModemPortName);

                InitializeComponent();

                //画面のセンタリング
                Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
                // Centers the dialog in the primary screen's working area; for example, a 240-high
                // area and a 100-high form give Top = 70.
                Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;

                progressBar1.Maximum = zmodem ? ProgressMaxForZModem : 100;
                if (m_format == ExportFormat.TDSFILE || m_format == ExportFormat.TOPSURVEY)
                {
                    // Cancel is hidden for TDSFILE and TOPSURVEY exports, so those run without a
                    // user abort.
                    baseButtonCancel.Visible = false;
                }

                progressStepField = 1;
                // The form is handed to the worker as its synchronization object; the progress and
                // completion handlers update controls.
                tinyBackgroundWorker1.SynchronizationObject = this;
                m_timerEnable = true;

            switch (streamType)
            {
                case StreamType.File:
                    labelTitle.Text = zmodem ? Resources.PreparingForTransfer : Path.GetFileName(m_param.FilePath);
                    break;

                case StreamType.Serial:
                    // CommType 1 under Settings\Comm selects the Bluetooth title; any other value,
                    // or the default 0, gives the serial title.
                    bool bluetooth = (int)RegistryMgr.GetValue("Settings\\Comm", "CommType", 0) == 1;
                    if (!bluetooth)
                    {
                        labelTitle.Text = Resources.TextOutputToSerial;
                    }
                    else
                    {
                        labelTitle.Text = Resources.TextOutputToBluetooth;
                    }
                    break;
            }

            labelState.Text = "";
            }
            catch (Exception ex)
            {
                //例外をログ出力してシャットダウン
                ExceptionMessage.Show(ex);
            }
        }
        private void ExportProgressForm_Load(object sender, EventArgs e)
        {

        }

        #endregion
        private void ExportProgressForm_Activated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 表示処理（オーバライド）
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Paint can fire many times, so the flag makes only the first paint start the worker
            // and the timer, after the dialog is on screen.
            if (m_backgroundWorkerStarted)
            {
                return;
            }

            m_backgroundWorkerStarted = true;

            try
            {
                //バックグランドワーカースレッドを制御
                if (!tinyBackgroundWorker1.IsBusy)
                {
                    //バックグラウンド処理を開始
                    tinyBackgroundWorker1.RunWorkerAsync();
                    timer1.Interval = IntervalTime;
                    timer1.Enabled = true;
                }
            }
            catch(Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 閉じられたときのイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント</param>
        private void ExportProgressForm_Closed(object sender, EventArgs e)
        {
            this.Font = null;
        }

        /// <summary>
        /// バックグラウンド処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tinyBackgroundWorker1_DoWork(object sender, TinyDoWorkEventArgs e)
        {
            try
            {
                // Export runs on the worker thread and feeds progress through the two callbacks.
                m_DataExchange.Export(m_param, m_streamType, m_format, DbProgressReportCallback, DbProgressTimerEnableCallback);
            }
            catch (DataExchangeException ex)
            {
                // A user abort marks the run as cancelled, so completion yields
                // DialogResult.Cancel.
                if(ex.Id == DataExchangeException.DeExceptionID.ERR_USERABORT)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // Marking completion makes ProgressChanged stop the timer on its next call.
            Interlocked.Exchange(ref percentCompletedField, 100);

            if (string.IsNullOrEmpty(m_param.ZModemPortName))
            {
                // Without ZModem the bar is filled to 100 in steps 100 ms apart; from 40, step =
                // (100-40+9)/10 = 6, giving 46, 52, … 94, 100. From 90 upward the loop is skipped.
                if (progressValueField < 90)
                {
                    int tmp = progressValueField;
                    int step = (100 - progressValueField + 9) / 10;

                    while (tmp < 100)
                    {
                        tmp = Math.Min(tmp + step, 100);
                        tinyBackgroundWorker1.ReportProgress(tmp);
                        System.Threading.Thread.Sleep(100);
                    }
                }

                // A final 100 covers a current value between 90 and 99, where the loop did not
                // run.
                if (progressValueField < 100)
                {
                    tinyBackgroundWorker1.ReportProgress(100);
                }

                //Sleep: BackgroundWorker1_RunWorkerCompletedイベントにcatch漏れがあって落ちるのを防ぐ為
                System.Threading.Thread.Sleep(IntervalTime);
            }
            else
            {
                // With ZModem the exported file is sent next, and the transfer's outcome decides
                // between cancellation and error.
                ExportTmpFileByZModem(e);
            }
        }

        /// <summary>
        /// ZModemでカレントディレクトリのファイルを送信する
        /// </summary>
        /// <param name="e"></param>
        private void ExportTmpFileByZModem(TinyDoWorkEventArgs e)
        {
            // Stops tick-driven movement so only transfer progress moves the bar.
            m_timerEnable = false;

            m_zmodem = new ZModem();
            m_zmodem.PortName = "COMBT_OPEND";
            // The transfer runs from the exported file's folder, with a one-entry list holding
            // that file's name.
            m_zmodem.HomeDir = Path.GetDirectoryName(m_param.FilePath);

            var exportFileList = new List<string>();
            exportFileList.Add(Path.GetFileName(Path.GetFileName(m_param.FilePath)));
            m_zmodem.ExportFileList = exportFileList;
            
            m_zmodem.Progress = ZModemProgressReportCallback;

            // errorCode stays 0 on success; a ZModemException supplies its own code, and any other
            // exception becomes -199, which counts as a failure below.
            int errorCode = 0;
            try
            {
                m_zmodemWorking = true;
                // Reporting 0 while m_zmodemWorking is set makes ProgressChanged show the
                // waiting-for-partner title.
                tinyBackgroundWorker1.ReportProgress(0);
                m_zmodem.Export();
            }
            catch(ZModemException ex)
            {
                errorCode = ex.ErrorCode;
            }
            catch
            {
                errorCode = -199;
            }
            finally
            {
                // Clearing the flag before disposal sends later Cancel clicks to
                // DataExchange.Cancel instead of this instance.
                m_zmodemWorking = false;
                m_zmodem.Dispose();
                m_zmodem = null;
            }

            //キャンセルされた場合
            if (errorCode == -105 || errorCode == -302)
            {
                // The two codes treated as cancellation end the run as cancelled; any other
                // nonzero code throws, and the completion handler shows that as an error with
                // DialogResult.Abort.
                e.Cancel = true;
                return;
            }

            if (errorCode != 0)
            {
                throw new Exception(Resources.Err_ExportCommFailure);
            }
        }

        /// <summary>
        /// ZModem進捗状況通知のハンドラ
        /// </summary>
        private void ZModemProgressReportCallback(uint processedSize, uint fileSize)
        {
            // Converts bytes to a percentage, so 512 of 2048 gives 25; a zero file size reports
            // nothing.
            if (fileSize > 0)
            {
                tinyBackgroundWorker1.ReportProgress((int)(processedSize * 100u / fileSize));
            }
        }

        /// <summary>
        /// 解析の進捗状況が変更された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tinyBackgroundWorker1_ProgressChanged(object sender, TinyProgressChangedEventArgs e)
        {
            // During the transfer the bar is scaled into the space above the last export value;
            // with progressValueField 100 and 40 %, rest = 50 and the bar shows 120.
            if (m_zmodemWorking)
            {
                //初めて利用した時にタイトルが反映されない場合への対応
                if (e.ProgressPercentage == 0)
                {
                    // While no data has moved, the timer is off and the waiting title shows; the
                    // first nonzero report switches the title to the Bluetooth output text.
                    this.timer1.Enabled = false;
                    labelTitle.Text = Resources.WaitingForCommPartner;
                    labelTitle.Refresh();
                    labelState.Text = "";
                    labelState.Refresh();
                    m_zmodemWaiting = true;
                }
                else if (m_zmodemWaiting)
                {
                    labelTitle.Text = Resources.TextOutputToBluetooth;
                    labelTitle.Refresh();
                    m_zmodemWaiting = false;
                }
                int rest = ProgressMaxForZModem - this.progressValueField;
                progressBar1.Value = this.progressValueField + (rest * e.ProgressPercentage / 100);
                // Returns before the completion and interval logic, which apply only to the export
                // stage.
                return;
            }
            else
            {
                // Outside ZModem the reported value becomes the current value that timer ticks
                // build on.
                Interlocked.Exchange(ref progressValueField, e.ProgressPercentage);
                progressBar1.Value = e.ProgressPercentage;

                //通信を行った場合は必ず標示する
                bool zmodem = !string.IsNullOrEmpty(m_param.ZModemPortName);
                // DataExchange's state text is shown only for serial or ZModem exports.
                if (m_streamType == StreamType.Serial || zmodem)
                {
                    labelState.Text = m_DataExchange.GetStateMessage();
                    labelState.Refresh();
                }
            }

            //ロードが完了していたらタイマを無効にする
            if (percentCompletedField == 100)
            {
                timer1.Enabled = false;
                return;
            }

            //現在の値と次の値の差が10以下の場合はステップ進行が遅くなるので間隔を長くする
            int nextStep = this.percentNextField - this.progressValueField;
            if (nextStep < 10)
            {
                // Ticks slow down as the bar nears its target; with 4 points left the interval is
                // 200 + 6*200/2 = 800 ms, and with 0 left it is 1200 ms.
                this.timer1.Interval = IntervalTime + ((10 - nextStep) * IntervalTime / 2);
            }
        }

        /// <summary>
        /// BackgroundWorker1_RunWorkerCompleted(中の値は0にならない)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_TinyBackgroundWorker1_RunWorkerCompleted(object sender, TinyRunWorkerCompletedEventArgs e)
        {
            // Stopping the timer first keeps ticks from reporting after the worker has ended.
            // Setting DialogResult closes the modal dialog with Abort on error, Cancel when
            // cancelled, and OK otherwise.
            timer1.Enabled = false;

            if (e.Error != null)
            {
                Cursor.Current = Cursors.Default;
                MesBox.Show(e.Error.Message, MessageBoxIcon.Error);

                this.DialogResult = DialogResult.Abort;
            }
            else if (e.Cancelled)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// 解析の進捗状況を制御するタイマのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_Timer1_Tick(object sender, EventArgs e)
        {
            // Each tick moves the bar one step toward percentNextField unless ticks are
            // suppressed, the target is reached or cancellation is pending; value 30 with target
            // 35 reports 31.
            if (!m_timerEnable)
            {
                return;
            }
            if ((this.percentNextField > this.progressValueField) && (!tinyBackgroundWorker1.CancellationPending))
            {
                int next = Math.Min(this.progressValueField + this.progressStepField, this.percentNextField);
                tinyBackgroundWorker1.ReportProgress(next);
            }
        }

        /// <summary>
        /// データベースへのデータ書込みの進捗状況を通知するデリゲート
        /// </summary>
        /// <param name="percentCompleted">進捗を完了率(0-100)で通知する</param>
        /// <param name="percentNext">次の進捗の目標値</param>
        private void DbProgressReportCallback(int percentCompleted, int percentNext)
        {
            // Repeated identical reports are ignored. Otherwise the percentages are stored, the
            // current value is raised to percentCompleted but never lowered, and one step past it,
            // capped at the target, is reported. For example, completed 50, next 60 and current 45
            // give current 50 and a report of 51.
            if (percentCompletedField == percentCompleted && percentNextField == percentNext)
            {
                return;
            }

            Interlocked.Exchange(ref percentCompletedField, percentCompleted);
            Interlocked.Exchange(ref percentNextField, percentNext);

            if (percentCompleted >= this.progressValueField)
            {
                Interlocked.Exchange(ref progressValueField, percentCompleted);
            }

            int next = Math.Min(this.progressValueField + this.progressStepField, this.percentNextField);
            tinyBackgroundWorker1.ReportProgress(next);
        }

        /// <summary>
        /// 進捗状況のタイマの動作/変更通知と停止を通知するデリゲート
        /// </summary>
        /// <param name="enable">true - タイマ動作中、false - タイマ停止中</param>
        /// <remarks>長い交信完了待ち時間等にタイマを停止させない為の抑止に使用する。</remarks>
        private void DbProgressTimerEnableCallback(bool enable)
        {
            // Only gates the tick handler; the timer itself keeps running.
            m_timerEnable = enable;
        }

        /// <summary>
        /// キャンセルボタンを押したときのイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント</param>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            //非同期処理のキャンセル
            if (tinyBackgroundWorker1.IsBusy)
            {
                tinyBackgroundWorker1.CancelAsync();
            }

            // The active stage is told to stop: the transfer while ZModem runs, otherwise
            // DataExchange. The dialog closes only when the worker completes.
            if (m_zmodemWorking)
            {
                m_zmodem.CancelTransfer();
            }
            else
            {
                m_DataExchange.Cancel();
            }
            // The button stays disabled and the wait cursor stays on until the completion handler
            // resets the cursor.
            baseButtonCancel.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timer1;
        private TinyBackgroundWorker tinyBackgroundWorker1;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.ProgressBar progressBar1;
        private BaseButton baseButtonCancel;
        private System.Windows.Forms.Label labelState;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the timer tick, the worker's DoWork, ProgressChanged and RunWorkerCompleted, and
        /// the Cancel click to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportProgressForm));
            this.timer1 = new System.Windows.Forms.Timer();
            this.tinyBackgroundWorker1 = new TinyBackgroundWorker(this.components);
            this.labelTitle = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.baseButtonCancel = new BaseButton();
            this.labelState = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.form_Timer1_Tick);
            // 
            // tinyBackgroundWorker1
            // 
            this.tinyBackgroundWorker1.WorkerReportsProgress = true;
            this.tinyBackgroundWorker1.WorkerSupportsCancellation = true;
            this.tinyBackgroundWorker1.DoWork += new TinyDoWorkEventHandler(this.tinyBackgroundWorker1_DoWork);
            this.tinyBackgroundWorker1.RunWorkerCompleted += new TinyRunWorkerCompletedEventHandler(this.form_TinyBackgroundWorker1_RunWorkerCompleted);
            this.tinyBackgroundWorker1.ProgressChanged += new TinyProgressChangedEventHandler(this.tinyBackgroundWorker1_ProgressChanged);
            // 
            // labelTitle
            // 
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.BackColor = System.Drawing.Color.White;
            this.labelTitle.Name = "labelTitle";
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // baseButtonCancel
            // 
            this.baseButtonCancel.ButtonType = default(ButtonType);
            this.baseButtonCancel.Icon_Disable = null;
            this.baseButtonCancel.ImagePosition = default(ImagePosition);
            resources.ApplyResources(this.baseButtonCancel, "baseButtonCancel");
            this.baseButtonCancel.Name = "baseButtonCancel";
            this.baseButtonCancel.Click += new System.EventHandler(this.form_ButtonCancel_Click);
            // 
            // labelState
            // 
            resources.ApplyResources(this.labelState, "labelState");
            this.labelState.BackColor = System.Drawing.Color.White;
            this.labelState.Name = "labelState";
            // 
            // ExportProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.labelState);
            this.Controls.Add(this.baseButtonCancel);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.labelTitle);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportProgressForm";
            this.Load += new System.EventHandler(this.ExportProgressForm_Load);
            this.Closed += new System.EventHandler(this.ExportProgressForm_Closed);
            this.Activated += new System.EventHandler(this.ExportProgressForm_Activated);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
