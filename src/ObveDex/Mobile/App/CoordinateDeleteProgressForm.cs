/*
 * Runs CoordinateControl.DeleteCoordinates on a TinyBackgroundWorker while a 0–100 progress bar
 * and a Cancel button are shown. The first paint starts the worker and a timer. The delete routine
 * reports coarse progress through DbProgressReportCallback. Between those reports, the timer
 * creeps the bar forward one step at a time toward the announced next percentage. Both paths go
 * through ReportProgress, and tinyBackgroundWorker_ProgressChanged is where the bar is actually
 * set. Cancellation is polled through DbProgressCanceledCallback, and the worker's outcome becomes
 * the form's DialogResult: Abort on error, Cancel on cancellation, otherwise OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 進捗表示フォーム型クラス
    /// </summary>
    public class CoordinateDeleteProgressForm : Form
    {
        private DataCenter DataCenter { get; set; }

        /// <summary>
        /// Besides the tick period, this is the base for the slowed intervals in ProgressChanged
        /// and the pause at the end of DoWork.
        /// </summary>
        const int IntervalTime = 200;       // 200msecごとに更新

        /// <summary>
        /// Amount the bar advances per creep: each timer tick or callback moves it at most this far
        /// past its current value.
        /// </summary>
        int m_progressStepField = 1;
        /// <summary>
        /// Last percentage the delete routine reported as actually done; a value of 100 is what
        /// stops the timer in ProgressChanged.
        /// </summary>
        int m_percentCompletedField = 0;
        /// <summary>
        /// Upper bound the creeping bar may reach before the next real report arrives.
        /// </summary>
        int m_percentNextField = 0;
        /// <summary>
        /// Value currently shown on the bar; both the callback and ProgressChanged replace it with
        /// Interlocked.Exchange.
        /// </summary>
        int m_progressValueField = 0;
        /// <summary>
        /// Set by the report callback and read by the timer and the progress handler, hence
        /// volatile.
        /// </summary>
        volatile bool m_timerEnable;
        bool m_backgroundWorkerStarted = false;

        private List<DbCoordBase> ListAll { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CoordinateDeleteProgressForm(DataCenter dataCenter, List<DbCoordBase> listAll)
        {
            InitializeComponent();

            this.DataCenter = dataCenter;
            this.ListAll = listAll;
            progressBar.Style = ProgressBarStyle.Continuous;
            progressBar.Step = m_progressStepField;
            // Centers the form in the primary screen's working area before it is shown.
            this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
            progressBar.Maximum = 100;
            tinyBackgroundWorker.SynchronizationObject = this;
        }

        /// <summary>
        /// フォーム画像表示時処理
        /// </summary>
        private void form_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// フォームペイント時処理
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);

                // OnPaint runs on every repaint, so this flag makes the worker and timer start
                // only once, after the form has painted at least once.
                if (!m_backgroundWorkerStarted)
                {
                    m_backgroundWorkerStarted = true;

                    if (tinyBackgroundWorker.IsBusy == false)
                    {
                        tinyBackgroundWorker.RunWorkerAsync();
                        timer.Interval = IntervalTime;
                        timer.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Timerの処理
        /// </summary>
        private void timer_Tick(Object sender, EventArgs e)
        {
            try
            {
                if (this.m_timerEnable)
                {
                    // The timer moves the bar only while the reported next target is still ahead
                    // of the shown value; once the bar catches up, ticks do nothing until a new
                    // report.
                    if (this.m_percentNextField > this.m_progressValueField)
                    {
                        if (!tinyBackgroundWorker.CancellationPending)
                        {
                            // With the bar at 40 and next at 60, this reports 41; with the bar at
                            // 59, it reports 60 and never more.
                            int percentCompleted = Math.Min(this.m_progressValueField + this.m_progressStepField, this.m_percentNextField);
                            this.tinyBackgroundWorker.ReportProgress(percentCompleted);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// キャンセルボタンClick
        /// </summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (tinyBackgroundWorker.IsBusy)
                {
                    tinyBackgroundWorker.CancelAsync();
                }
                buttonCancel.Enabled = false;
                Cursor.Current = Cursors.WaitCursor;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// フォーム終了時処理
        /// </summary>
        private void form_Closed(object sender, EventArgs e)
        {
            this.Font = null;
        }

        /// <summary>
        /// バックグラウンドの処理
        /// </summary>
        private void tinyBackgroundWorker_DoWork(object sender, TinyDoWorkEventArgs e)
        {
            try
            {
                CoordinateControl.DeleteCoordinates(
                    this.DataCenter,
                    ListAll,
                    DbProgressReportCallback,
                    DbProgressCanceledCallback);

                // The delete routine gets the cancel callback and may stop early; the worker is
                // then marked cancelled so RunWorkerCompleted sets DialogResult.Cancel.
                if (tinyBackgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                }

                // Forces the bar to 100 if the routine finished below it, including after
                // cancellation.
                if (this.m_progressValueField < 100)
                {
                    tinyBackgroundWorker.ReportProgress(100);
                }
                // Holds the worker for one interval before completion, so the final bar value
                // stays on screen that long before the result closes the form.
                System.Threading.Thread.Sleep(CoordinateDeleteProgressForm.IntervalTime);
            }
            catch (Exception ex)
            {
                // Passed on so that RunWorkerCompleted receives it in e.Error.
                throw;
            }
        }

        /// <summary>
        /// 進捗状況表示用のコールバック
        /// </summary>
        /// <param name="percentCompleted">進捗率（％）</param>
        /// <param name="percentNext">次回報告予定進捗率（％）</param>
        /// <param name="enable">プログレスバーの更新を有効にするかどうか</param>
        private void DbProgressReportCallback(int percentCompleted, int percentNext, bool enable)
        {
            this.m_timerEnable = enable;

            // A repeat of the previous completed/next pair only refreshes m_timerEnable and skips
            // the report.
            if (m_percentCompletedField == percentCompleted && m_percentNextField == percentNext)
            {
                return;
            }
            System.Threading.Interlocked.Exchange(ref this.m_percentCompletedField, percentCompleted);
            System.Threading.Interlocked.Exchange(ref this.m_percentNextField, percentNext);

            // 現在の進捗値と入替
            if (percentCompleted >= this.m_progressValueField)
            {
                System.Threading.Interlocked.Exchange(ref this.m_progressValueField, percentCompleted);
            }

            // Example: completed 30 with next 50 and the bar at 30 reports 31, and the timer then
            // continues toward 50.
            int nextValue = Math.Min(this.m_progressValueField + this.m_progressStepField, this.m_percentNextField);
            this.tinyBackgroundWorker.ReportProgress(nextValue);
        }

        /// <summary>
        /// 処理キャンセルチェック用のコールバック
        /// </summary>
        /// <returns>キャンセルがある場合はtrueを返す</returns>
        private bool DbProgressCanceledCallback()
        {
            // Polled by DeleteCoordinates; true once Cancel has called CancelAsync.
            return tinyBackgroundWorker.CancellationPending;
        }

        /// <summary>
        /// プログレスバー表示
        /// </summary>
        private void tinyBackgroundWorker_ProgressChanged(object sender, TinyProgressChangedEventArgs e)
        {
            try
            {
                // 進捗値を更新
                System.Threading.Interlocked.Exchange(ref this.m_progressValueField, e.ProgressPercentage);

                // プログレスバーの値を変更
                this.progressBar.Value = e.ProgressPercentage > 100 ? 100 : e.ProgressPercentage;

                if (this.m_timerEnable)
                {
                    // 処理が終了していなければ、残りの時間分Timerを変更
                    if (this.m_percentCompletedField == 100)
                    {
                        this.timer.Enabled = false;
                    }
                    else
                    {
                        // 10%以内なら、timerを遅くして、強引にゆっくり動かして見せる
                        int sabun = this.m_percentNextField - this.m_progressValueField;
                        // As the bar nears the next target, ticks are spread out: a gap of 4 gives
                        // 200 + 6 × 100 = 800 ms, and a gap of 0 gives 1200 ms. Gaps of 10 or more
                        // leave the interval unchanged.
                        if (sabun < 10)
                        {
                            this.timer.Interval = CoordinateDeleteProgressForm.IntervalTime + (10 - sabun) * CoordinateDeleteProgressForm.IntervalTime / 2;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 処理終了時に実行
        /// </summary>
        private void tinyBackgroundWorker_RunWorkerCompleted(object sender, TinyRunWorkerCompletedEventArgs e)
        {
            try
            {
                // Stops the creep first, so no tick reports progress after the worker has
                // finished.
                timer.Enabled = false;

                if (e.Error != null)
                {
                    // Restores the cursor that Cancel set to WaitCursor, because this branch
                    // returns before the reset below.
                    Cursor.Current = Cursors.Default;
                    MesBox.Show(e.Error.Message, System.Windows.Forms.MessageBoxIcon.Error);
                    this.DialogResult = DialogResult.Abort;
                    return;
                }

                if (e.Cancelled)
                {
                    // When the form is shown with ShowDialog, assigning DialogResult closes it, so
                    // each branch here ends the dialog.
                    this.DialogResult = DialogResult.Cancel;
                }
                else
                {
                    this.DialogResult = DialogResult.OK;
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private IContainer components = null;
        private System.Windows.Forms.Timer timer;
        private TinyBackgroundWorker tinyBackgroundWorker;
        private ProgressBar progressBar;
        private BaseButton buttonCancel;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CoordinateDeleteProgressForm));
            this.timer = new System.Windows.Forms.Timer();
            this.tinyBackgroundWorker = new TinyBackgroundWorker(this.components);
            this.progressBar = new ProgressBar();
            this.buttonCancel = new BaseButton();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Tick += new EventHandler(this.timer_Tick);
            // 
            // tinyBackgroundWorker
            // 
            this.tinyBackgroundWorker.WorkerReportsProgress = true;
            this.tinyBackgroundWorker.WorkerSupportsCancellation = true;
            this.tinyBackgroundWorker.DoWork += new TinyDoWorkEventHandler(this.tinyBackgroundWorker_DoWork);
            this.tinyBackgroundWorker.RunWorkerCompleted += new TinyRunWorkerCompletedEventHandler(this.tinyBackgroundWorker_RunWorkerCompleted);
            this.tinyBackgroundWorker.ProgressChanged += new TinyProgressChangedEventHandler(this.tinyBackgroundWorker_ProgressChanged);
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            // 
            // buttonCancel
            // 
            this.buttonCancel.ButtonType = ButtonType.Normal;
            this.buttonCancel.Icon_Disable = null;
            this.buttonCancel.ImagePosition = ImagePosition.Left;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new EventHandler(this.form_ButtonCancel_Click);
            // 
            // CoordinateDeleteProgressForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoValidate = AutoValidate.Disable;
            this.BackColor = Color.White;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.progressBar);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CoordinateDeleteProgressForm";
            this.Closed += new EventHandler(this.form_Closed);
            this.Activated += new EventHandler(this.form_Activated);
            this.ResumeLayout(false);
        }

    }
}
