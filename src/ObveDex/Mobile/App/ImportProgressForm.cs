/*
 * Runs an import on a background worker while a progress bar is shown, and sets DialogResult to
 * OK, Cancel or Abort when the worker ends. The first paint starts the worker and a timer. The
 * worker calls DataExchange.Import, which reports progress through DbProgressReportCallback and
 * switches the timer on or off through DbProgressTimerEnableCallback. Four int fields shared
 * between threads hold the progress: the import sets the completed percent and the next target,
 * and timer ticks move the bar value toward that target one step at a time, more slowly as it gets
 * close. The import's finalize event is passed on as ImportProgressFinalizeEvent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Threading;

using ObveDex.Mobile.DataExchange;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using static ObveDex.Mobile.DataExchange.Context;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>インポート処理中のプログレスバー表示用フォーム</summary>
    public partial class ImportProgressForm : Form
    {		
		/// <summary>処理中のプログレスバーの更新間隔(ミリ秒)</summary>
        private const int IntervalTime = 200;

        #region フィールド

        /// <summary>
		/// 完了率(0-100)
		/// </summary>
		private int percentCompletedField;
		
        /// <summary>
		/// 次の進度(0-100)
		/// </summary>
		private int percentNextField;	
				
		/// <summary>
        /// 現在のプログレスバーの値(0-100)
        /// </summary>
		private int progressValueField;
		
		/// <summary>
		/// プログレスバーの増分
		/// </summary>
		private int progressStepField;

        #endregion

        #region メンバ変数

        /// <summary>
        /// 設定値のホルダ
        /// </summary>
        private DataExchangeParam m_param;

        /// <summary>
        /// 接続タイプ
        /// </summary>
        private StreamType m_streamType;

        /// <summary>
        /// フォーマット
        /// </summary>
        private ImportFormat m_format;
        
        /// <summary>
		/// プログレスバー制御用のタイマーの有効性のホルダ
		/// </summary>
		private bool m_timerEnable = true;

        /// <summary>
        /// BackgroundWorkerが起動されたことを表すホルダ
        /// </summary>
        private bool m_backgroundWorkerStarted;

        #endregion

        #region DataExchange終了時のイベント

        /// <summary>データ交換終了時のイベント</summary>
		internal event ImportProgressFinalizeHandler ImportProgressFinalizeEvent;

        /// <summary>
        /// データ交換終了時のイベントハンドラ
        /// </summary>
        /// <param name="ErrorInfoList">エラー情報リスト</param>
        internal delegate void ImportProgressFinalizeHandler(List<ErrorInfo> ErrorInfoList);

        #endregion

        /// <summary>
        /// データ交換クラス
        /// </summary>
        DataExchange.DataExchange m_DataExchange = new DataExchange.DataExchange();

        #region コンストラクタ

        /// <summary>
        /// ImportProgressFormクラスの新しいインスタンスを初期化します。
        /// </summary>
        public ImportProgressForm(DataExchangeParam param, StreamType streamType, ImportFormat format)
		{
            // An exception anywhere in this block is shown in a message and not rethrown, so the
            // constructor still returns normally.
            try
            {
                m_param = param;
                m_streamType = streamType;
                m_format = format;
                InitializeComponent();

                //フォームを中央に表示
                this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
                // This centers the form on the primary screen's working area. For example, a
                // working height of 320 and a form height of 200 give Top = 60.
                this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;

                // Both the timer and the import callback advance the bar by this step, and never
                // past percentNextField.
                progressStepField = 1;

                tinyBackgroundWorker1.SynchronizationObject = this;

                m_timerEnable = true;

                switch (streamType)
                {
                    case StreamType.File:
                        this.labelTitle.Text = System.IO.Path.GetFileName(m_param.FilePath);
                        break;

                    case StreamType.Serial:
                        // A CommType value of 1 under Settings\Comm selects the Bluetooth title.
                        // Any other value selects the serial title.
                        bool commType = (int)RegistryMgr.GetValue("Settings\\Comm", "CommType", 0) == 1;
                        if (commType)
                        {
                            this.labelTitle.Text = Properties.Resources.TextInputFromBluetooth;
                        }
                        else
                        {
                            this.labelTitle.Text = Properties.Resources.TextInputFromSerial;
                        }
                        break;
                    case StreamType.RemoteFile:
                        // For RemoteFile, this title is replaced by the Bluetooth text in
                        // ProgressChanged once a report of 1 or less arrives.
                        this.labelTitle.Text = Properties.Resources.WaitingForCommPartner;
                        break;
                }
                this.labelState.Text = "";
            }
            catch (Exception err)
            {
                UIParts.ExceptionMessage.Show(err);
            }
        }

        #endregion

        /// <summary>
        /// フォームロード時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImportProgressForm_Load(object sender, EventArgs e)
		{
		}
				
		/// <summary>
        /// アクティブ化されたときのイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImportProgressForm_Activated(object sender, EventArgs e)
		{
		}
		
		/// <summary>
		/// フォームの外観を描画します。
		/// </summary>
		/// <param name="e">イベント データ</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
            // Paint can run many times, so this flag starts the worker and timer only on the first
            // paint, after the form is already visible.
            if (!m_backgroundWorkerStarted)
            {
                m_backgroundWorkerStarted = true;
                try
                {
                    if (!tinyBackgroundWorker1.IsBusy)
                    {
                        //バックグラウンドワーカースレッドを起動
                        tinyBackgroundWorker1.RunWorkerAsync();

                        timer1.Interval = IntervalTime;
                        timer1.Enabled = true;
                    }
                }
                catch (Exception err)
                {
                    UIParts.ExceptionMessage.Show(err);
                }
            }
		}
		
		/// <summary>
        /// フォーム終了時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImportProgressForm_Closed(object sender, EventArgs e)
		{
            Font = null;
		}
		
		/// <summary>
        /// キャンセルボタン押下時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			//進捗バーの表示中止
			if (tinyBackgroundWorker1.IsBusy)
			{
                // The import itself is asked to stop through m_DataExchange.Cancel below, which
                // runs even when the worker is idle. DataExchangeFinalize reads
                // CancellationPending to decide whether to drop the error list.
                tinyBackgroundWorker1.CancelAsync();
            }
			m_DataExchange.Cancel();
			// The button stays disabled, so a cancel cannot be repeated. The wait cursor stays
			// until RunWorkerCompleted resets it.
			this.baseButtonCancel.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;
        }

        /// <summary>
        /// バックグラウンドワーカースレッドのスタート
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_TinyBackgroundWorker1_DoWork(object sender, TinyDoWorkEventArgs e)
        {
            // The code after this call treats the import as finished, so the bar animation below
            // runs only once Import returns. Only a UserCanceled DataExchangeException ends as
            // cancelled; other DataExchangeException ids are rethrown and end as errors.
            try
            {
                //データ交換終了時のイベントを設定する
                m_DataExchange.DataExchangeFinalizeEvent += new DataExchange.DataExchange.DataExchangeFinalizeHandler(DataExchangeFinalize);

                //コールバックメソッドを登録
                m_DataExchange.Import(
                    m_param,
                    m_streamType,
                    m_format,
                    new ProgressReportDelegate(DbProgressReportCallback),
                    new ProgressTimerEnableDelegate(DbProgressTimerEnableCallback));
            }
            catch (DataExchangeException deErr)
            {
                switch (deErr.Id)
                {
                    // Returning here also skips the animation to 100 below.
                    case DataExchangeException.DeExceptionID.ERR_USERABORT:
                        //ユーザーによってインポートがキャンセルされたとき
                        e.Cancel = true;
                        return;
                    default:
                        throw;
                }
            }
            //処理は100％終了
            Interlocked.Exchange(ref percentCompletedField, 100);

            // Completed is now 100, so the next ProgressChanged turns the timer off. From then on,
            // only this worker code moves the bar.
            if (progressValueField < 90)
            {
                int progress = progressValueField;
                // The step is a tenth of the remaining distance, rounded up. For example, a value
                // of 37 gives (63+9)/10 = 7, so the bar reports 44, 51, ..., 93, 100 with a 100 ms
                // pause after each.
                int step = (100 - progressValueField + 9) / 10;
                while (progress < 100)
                {
                    progress = System.Math.Min(progress + step, 100);
                    tinyBackgroundWorker1.ReportProgress(progress);
                    Thread.Sleep(100);
                }
            }
            // When the value was already 90 or more, the loop above is skipped and this single
            // report finishes the bar.
            if (progressValueField < 100)
            {
                tinyBackgroundWorker1.ReportProgress(100);
            }
            //終了待ち
            Thread.Sleep(IntervalTime);
        }
		
		/// <summary>
        /// バックグラウンドワーカースレッドの進捗報告
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_TinyBackgroundWorker1_ProgressChanged(object sender, TinyProgressChangedEventArgs e)
		{
			// The value is written with Interlocked because DbProgressReportCallback, called by
			// the import, also reads and writes this field.
			Interlocked.Exchange(ref progressValueField, e.ProgressPercentage);
			progressBar1.Value = e.ProgressPercentage;

            //通信時は交換状態を表示するラベルを更新する
            if (m_streamType == StreamType.Serial)
            {
                // For serial transfers, each report also refreshes the state text that the import
                // provides.
                this.labelState.Text = m_DataExchange.GetStateMessage();
                this.labelState.Refresh();
            }
            
            //Bluetoothのときは進捗が1以下であればタイトル文字列を更新する
            if (m_streamType == StreamType.RemoteFile)
            {
                if (e.ProgressPercentage <= 1)
                {
                    this.labelTitle.Text = Properties.Resources.TextInputFromBluetooth;
                    this.labelTitle.Refresh();
                }
            }
            
            //データ処理が100％終了しているときはタイマーストップ
            if (percentCompletedField == 100)
			{
				// After the import finishes, the timer is stopped and the interval adjustment
				// below is skipped.
				timer1.Enabled = false;
				return;
			}
			//データ処理が100％終了していないときは、次の進度(percentNext)に近づくとプログレスバーの
			//表示アップデートタイミングを遅くして滑らかな動きをシミュレートする。
			int diff = percentNextField - progressValueField;
			if (diff < 10)
			{
                // Within 10 points of the target, the interval grows by half an IntervalTime for
                // each point closer. For example, a diff of 4 gives 200 + 6*200/2 = 800 ms.
                // Nothing here sets it back to 200 when the gap widens again.
                timer1.Interval = IntervalTime + (10 - diff) * IntervalTime / 2 ;
			}
		}

        /// <summary>
        /// バックグラウンドワーカースレッドの終了時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_TinyBackgroundWorker1_RunWorkerCompleted(object sender, TinyRunWorkerCompletedEventArgs e)
        {
            // The timer is stopped first, so no tick can report progress after the result is
            // decided.
            timer1.Enabled = false;

            if (e.Error != null)
            {
                //プログレスバーを閉じる
                Cursor.Current = Cursors.Default;
                // An error shows its message and the form's result becomes Abort. A cancel gives
                // Cancel, and anything else gives OK.
                MesBox.Show(e.Error.Message, MessageBoxIcon.Error);
                this.DialogResult = DialogResult.Abort;
            }
            else if (e.Cancelled)
            {
                // ユーザーがキャンセルした場合
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                // 正常終了
                this.DialogResult = DialogResult.OK;
            }
            //マウスカーソルを元に戻す
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// プログレスバー制御用のタイマー動作時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_Timer1_Tick(object sender, EventArgs e)
        {
            //非同期プロセス終了後にタイマーイベントが発生するとForm.Invoke()で例外が発生するため、無効であれば何もしないようにする
            if (!m_timerEnable)
            {
                // m_timerEnable is switched by the import through DbProgressTimerEnableCallback.
                // The timer keeps ticking but reports nothing while it is false.
                return;
            }
            //次の進度（percentNext）以内であれば進度アップをバックグラウンドワーカースレッドに通知する
            if (percentNextField > progressValueField)
            {
                // For example, a value of 40 with a target of 42 reports 41 and then 42. After
                // that, ticks report nothing until the import raises the target.
                int value = System.Math.Min(progressValueField + progressStepField, percentNextField);
                tinyBackgroundWorker1.ReportProgress(value);
            }
        }

        /// <summary>
        /// データベースのプログレスバー表示用のコールバックメソッド
        /// </summary>
        /// <param name="percentCompleted"></param>
        /// <param name="percentNext"></param>
        private void DbProgressReportCallback(int percentCompleted, int percentNext)
        {
            //変更なし
            if (percentCompletedField == percentCompleted && percentNextField == percentNext)
            {
                // A repeated identical report is ignored, so the bar does not step forward just
                // because the import reported again.
                return;
            }
            //完了率32ビット＝４バイト＝アトミックアクセスなのでスレッドセーフ
            Interlocked.Exchange(ref percentCompletedField, percentCompleted);

            //次の進度値(percentNext)atomicアクセス＝スレッドセーフ
            Interlocked.Exchange(ref percentNextField, percentNext);

            //完了率が進度値（progressValue）以下のときは現在の進度値を優先するように、再度更新する。
            if (percentCompleted >= progressValueField)
            {
                // The bar only moves forward. If the import reports 30 while the bar shows 35, the
                // value stays 35, and the step below goes from 35 toward percentNextField.
                Interlocked.Exchange(ref progressValueField, percentCompleted);
            }
            //現在の進度値を次の進度値(percentNext)に近づける
            int value = System.Math.Min(progressValueField + progressStepField, percentNextField);
            //バックグラウンドワーカースレッドのレポートイベントにより、プログレスバーを更新する
            tinyBackgroundWorker1.ReportProgress(value);
        }

        /// <summary>
        /// データベースタイマーの有効性を変更するメソッド
        /// </summary>
        /// <param name="enable">有効（true）／無効（false）</param>
        private void DbProgressTimerEnableCallback(bool enable)
        {
            // The timer tick on the UI thread reads this flag.
            m_timerEnable = enable;
        }

        /// <summary>  
        /// データ交換終了時のイベントハンドラ  
        /// </summary>  
        /// <param name="ErrorInfoList"></param>  
        private void DataExchangeFinalize(List<ErrorInfo> ErrorInfoList)
        {
            // キャンセルボタンが押下されている場合は、エラー情報を表示しません。  
            if (tinyBackgroundWorker1.CancellationPending)
            {
                // The list is cleared in place, so after a cancel, handlers receive an empty list
                // instead of the collected errors.
                ErrorInfoList.Clear();
            }
            if (ImportProgressFinalizeEvent != null)
            {
                // The event is raised only when it has a subscriber. Otherwise the list is simply
                // not passed on.
                ImportProgressFinalizeEvent(ErrorInfoList);
            }

        }

    }
}
