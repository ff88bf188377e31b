/*
 * Shows a progress dialog that runs a subclass's slow task on a TinyBackgroundWorker and closes
 * with a DialogResult describing how it ended. The worker starts on the first paint and calls the
 * virtual OnDoWork, then reports 100 and pauses briefly. Meanwhile a 200 ms timer nudges the bar
 * forward while the subclass has timer mode on. Each report goes to ProgressChanged, which records
 * the value and posts SetProgressBar to the form thread. The completion handler stops the timer
 * and sets No on error, Cancel on cancellation and OK otherwise.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

using GARTEBEX.DataExchange.Models;

namespace ObveDex.Mobile.App
{
    public partial class SynchroProgressFormBase : Form
    {
        #region フィールド

        private readonly int    IntervalTime = 200;         // プログレスバーの更新間隔
        private bool            _backgroundWorkerStarted;
        /// <summary>
        /// This field and _percentNextField hold the last values given to ProgressReportCallback
        /// and start at 0 and 5, so a first call with (0, 5) counts as no change.
        /// </summary>
        private int             _percentCompletedField;
        private int             _percentNextField = 5;
        /// <summary>
        /// Last reported progress value, written from the worker side and from the form thread;
        /// SetProgressBar resets it to 0 when timer mode wraps past 100.
        /// </summary>
        private int             _progressValueField;
        private int             _progressStepField = 5;
        /// <summary>
        /// Written by the worker through ProgressReportCallback and read by timer_Tick on the form
        /// thread.
        /// </summary>
        private volatile bool   _timerEnable;

        #endregion

        #region 委譲型

        /// <summary>
        /// Lets SetReult run through Invoke so that DialogResult is set on the form thread.
        /// </summary>
        private delegate void funcDelegate( DialogResult result );

        #endregion

        #region プロパティ

        public SyncFileInfo SelectInfo{get; protected set;}
        public string LocalPath{get;  protected set;}
        public string RemotePath{get;  protected set;}

        #endregion

        /// <summary>
        /// 進捗バー付コンストラクタ
        /// </summary>
        public SynchroProgressFormBase()
        {
            //フォーム描画
            InitializeComponent();

            // These defaults keep the properties non-null even if a subclass never assigns them.
            LocalPath = string.Empty;
            RemotePath = string.Empty;
            SelectInfo = new SyncFileInfo();
        }


        #region フォームイベント

        /// <summary>
        /// フォームロードイベント処理
        /// </summary>
        private void form_Load( object sender, EventArgs e )
        {
            //デザインモードではイベントを無効にする
            if( DesignSupport.IsDesignMode )
            {
                return;
            }

            // For example, a 200-pixel-high form on a 320-pixel-high working area gets a Top of
            // 60.
            Top = ( Screen.PrimaryScreen.WorkingArea.Height - Height ) / 2;
            Left = ( Screen.PrimaryScreen.WorkingArea.Width - Width ) / 2;

            this.progressBar.Maximum = 100;

            //ProgressReportの受信スレッドに同期 このイベントハンドラはformのスレッドで実行する
            tinyBackgroundWorker.SynchronizationObject = this;
        }

        /// <summary>
        /// フォーム描画イベント
        /// </summary>
        protected override void OnPaint( PaintEventArgs e )
        {
            try
            {
                base.OnPaint( e );

                //デザインモードではイベントを無効にする
                if( DesignSupport.IsDesignMode )
                {
                    return;
                }

                //時間がかかる処理が実行中でなければ、バックグラウンドスレッドで処理を開始する
                if( _backgroundWorkerStarted == false )
                {
                    // Set before the start attempt, so later repaints never try to launch the
                    // worker again, even if IsBusy was true and this start was skipped.
                    _backgroundWorkerStarted = true;

                    if( tinyBackgroundWorker.IsBusy == false )
                    {
                        tinyBackgroundWorker.RunWorkerAsync();

                        timer.Interval = IntervalTime;         //アニメーションさせる場合は、この値を調整する
                        timer.Enabled = true;
                    }
                }
            }
            catch( Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }

        /// <summary>
        /// タイマーTick整理
        /// </summary>
        private void timer_Tick( object sender, EventArgs e )
        {
            try
            {
                if( _timerEnable && !tinyBackgroundWorker.CancellationPending )
                {
                    // For example, at a value of 95 a tick reports 100 and the next tick reports
                    // 105, which SetProgressBar turns into 0 in timer mode, so the bar loops;
                    // ticks ignore _percentNextField.
                    int next = _progressValueField + _progressStepField;
                    tinyBackgroundWorker.ReportProgress( next );
                }
            }
            catch( Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }

        /// <summary>
        /// フォーム閉じた時処理
        /// </summary>
        void form_Closed( object sender, EventArgs e )
        {
            Font = null;
        }

        #endregion

        #region tinyBackgroundWorkerイベント

        /// <summary>
        /// 仮想DoWorkイベント
        /// </summary>
        private void tinyBackgroundWorker_DoWork( object sender, TinyDoWorkEventArgs e )
        {
            try
            {
                OnDoWork( sender, e );
                // Makes the bar end at 100 even if the subclass never reported it; this report
                // leaves _percentCompletedField unchanged, so the completion handler is what stops
                // the timer.
                if( _progressValueField < 100 )
                {
                    tinyBackgroundWorker.ReportProgress( 100 );
                }

                //100%になったことがUIに反映されるように200ミリ秒待つ(念のため)
                //(BackGroundworkerのProgresschangedでは待ってくれない。WaitOneも使うとUI処理が完了しないしゾンビプロセスになった)
                Thread.Sleep( 200 );
            }
            catch( Exception )
            {
                throw;
            }
        }

        /// <summary>
        /// ProgressChangedイベント処理
        /// </summary>
        private void tinyBackgroundWorker_ProgressChanged( object sender, TinyProgressChangedEventArgs e )
        {
            try
            {
                //プログレスバーの値を設定する
                Interlocked.Exchange( ref _progressValueField, e.ProgressPercentage );

                TinyProgressChangedEventHandler progressChangedHandler = SetProgressBar;
                // Queues the bar update on the form's thread without waiting for it to finish.
                BeginInvoke( progressChangedHandler, new object[] { sender, e } );

                //プログレスバーを更新した後にタイマーを停止する
                if( _timerEnable && _percentCompletedField == 100 )
                {
                    // Stops the timer only after a subclass has passed 100 to
                    // ProgressReportCallback while timer mode is on.
                    timer.Enabled = false;
                }
            }
            catch( Exception ex )
            {
                ExceptionMessage.Show( ex );
            }

        }

        /// <summary>
        /// プログレスバー値設定
        /// </summary>
        private void SetProgressBar( object sender, TinyProgressChangedEventArgs e )
        {
            if( _timerEnable && e.ProgressPercentage > 100 )
            {
                this.progressBar.Value = 0;
                // Resetting the value here makes the next timer tick report 5 rather than 110.
                _progressValueField = 0;
            }
            else
            {
                this.progressBar.Value = e.ProgressPercentage > 100 ? 100 : e.ProgressPercentage;
            }
         }


        /// <summary>
        /// RunWorkerCompletedイベント処理
        /// </summary>
        private void tinyBackgroundWorker_RunWorkerCompleted( object sender, TinyRunWorkerCompletedEventArgs e )
        {
            try
            {
                funcDelegate setResult = SetReult;

                //処理終了したのでタイマー止める
                timer.Enabled = false;

                //非同期通信でのエラー処理
                if( e.Error != null )
                {
                    //コネクション取り込み中はカーソルdefaultに戻す
                    Cursor.Current = Cursors.Default;
                    MesBox.Show( e.Error.Message, MessageBoxIcon.Error );
                    // Setting DialogResult on a form shown with ShowDialog closes it, and Invoke
                    // runs that assignment on the form thread.
                    Invoke( setResult, new object[] { DialogResult.No } );
                }
                //バックグラウンドのBackGroundworkerでキャンセルされた
                else if( e.Cancelled )
                {
                    Invoke( setResult, new object[] { DialogResult.Cancel } );
                }
                //正常終了
                else
                {
                    Invoke( setResult, new object[] { DialogResult.OK } );
                }

                Cursor.Current = Cursors.Default;
            }
            catch( Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }

        /// <summary>
        /// 仮想終了処理
        /// </summary>
        private void SetReult( DialogResult result )
        {
            DialogResult = result;
        }

        #endregion

        #region 仮想メソッド

        /// <summary>
        /// メインスレッド処理
        /// </summary>
        protected virtual void OnDoWork( object sender, TinyDoWorkEventArgs e )
        {
        }

        #endregion

        #region プログレスバイト操作

        ///----------------------------------------
        /// <summary>
        /// プログレスバー操作
        /// </summary>
        /// <param name="percentCompleted">プログレス値</param>
        /// <param name="percentNext">プログレス更新する最大上限値</param>
        /// <param name="enable">タイマーを使用するか否か</param>
        protected void ProgressReportCallback( int percentCompleted, int percentNext, bool enable )
        {
            // Timer mode is updated on every call, even when the early return below skips the
            // report.
            _timerEnable = enable;

            if( _percentCompletedField == percentCompleted &&
                _percentNextField == percentNext )
            {
                //プログレスの中身が変わらない場合は、更新しない 
                return;
            }

            Interlocked.Exchange( ref _percentCompletedField, percentCompleted );
            Interlocked.Exchange( ref _percentNextField, percentNext );

            if( percentCompleted >= _progressValueField )
            {
                Interlocked.Exchange( ref _progressValueField, percentCompleted );
            }

            // Example: with the value at 25, a call (40, 60, false) raises the value to 40 and
            // reports min(45, 60) = 45; with the value at 58, a call (50, 60, ...) keeps 58 and
            // reports min(63, 60) = 60.
            int next = Math.Min( _progressValueField + _progressStepField, _percentNextField );

            tinyBackgroundWorker.ReportProgress( next );
        }


        ///-------------------------------------
        /// <summary>
        /// バックグランドワーカーのキャンセルチェック
        /// </summary>
        protected bool ProgressCanceledCallback()
        {
            // Lets OnDoWork overrides check whether cancellation has been requested on the worker.
            return tinyBackgroundWorker.CancellationPending;

        }

        #endregion

    }
}
