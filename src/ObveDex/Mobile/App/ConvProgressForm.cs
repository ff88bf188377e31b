/*
 * A small progress window that runs DataExchange.Convert from the old job to the new job on a
 * background worker. Convert reports through DbProgressReportCallback, and the worker's
 * ProgressChanged sets the bar. A 300 ms timer nudges the bar one step toward the requested next
 * percent, so it keeps moving between reports. When the work ends, the form closes with OK only if
 * the bar reached 100; otherwise it simply closes. Cancel stops both the worker and the exchange.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Text;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DataExchange;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// データベース展開ウィンドウ
	/// </summary>
	/// <remarks>外部データベースを作業フォルダ配下に展開する</remarks>
	public class ConvProgressForm : BaseSmallForm
	{
        #region ********** フィールド **********
		private const int IntervalTime = 300;			// ミリ秒

        ObveDex.Mobile.DBManager.DBConnection m_Connection;
        string m_OldJobName = string.Empty;
        string m_NewJobName = string.Empty;

        ObveDex.Mobile.DataExchange.DataExchange m_DataExchange = new DataExchange.DataExchange();

        /// <summary>
        /// The last completed percent, the ceiling the bar may advance to, the value shown, and the
        /// per-nudge step; the callback, the timer and the progress handler all read them.
        /// </summary>
        private int percentCompletedField;
        private int percentNextField;
        private int progressValueField;
        private int progressStepField;

        private System.ComponentModel.IContainer components;
        private TinyBackgroundWorker tinyBackgroundWorker;
        private BaseButton baseButtonCancel;
        private System.Windows.Forms.Label label_OldJobName;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Timer timer;

        #endregion ********** フィールド **********

		/// <summary>
		/// コンストラクタ
		/// </summary>
        public ConvProgressForm( DBConnection connection, string oldJobName, string newJobName ) 
		{
			InitializeComponent();
			ClientSize = new Size( 222, 151 );
			SetSmallForm( this );
			m_Connection = connection;
			m_OldJobName = oldJobName;
			m_NewJobName = newJobName;
			label_OldJobName.Text = Path.GetFileNameWithoutExtension( m_OldJobName );;
			progressStepField = 1;
			tinyBackgroundWorker.SynchronizationObject = this;
		}

		#region ********** フォームイベント **********
		/// <summary>
		/// Formが始めて表示されるとき
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_Form_Load( object sender, EventArgs e )
		{
			// Starts the work and the timer only once, even if Load runs again.
			if( !tinyBackgroundWorker.IsBusy )
			{
				// 非同期処理を開始する
				tinyBackgroundWorker.RunWorkerAsync();
				// Timerを動作させる
				timer.Interval = IntervalTime;	// タイマーの初期値を設定する
				timer.Enabled = true;
			}
		}

		/// <summary>
		/// キャンセルボタンをクリックしたとき
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonCancel_Click( object sender, EventArgs e )
		{
			// 非同期処理の実行を停止する
			if( tinyBackgroundWorker.IsBusy )
			{
				// Both the worker and the exchange are told to stop, and the button is disabled so
				// repeated clicks do nothing.
				tinyBackgroundWorker.CancelAsync();
			}
			
			m_DataExchange.Cancel();
			
			baseButtonCancel.Enabled = false;
		}

		/// <summary>
		/// 一定時間毎のログ処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_Timer_Tick( object sender, EventArgs e )
		{
			// Advances the bar one step but never past the ceiling. For example, shown 40 and
			// ceiling 50 reports 41; at 50 it waits until the callback raises the ceiling.
			if( percentNextField > progressValueField )
			{
				int nextValue = Math.Min( progressValueField + progressStepField, percentNextField );
				
				// プログレスバーの表示を更新する
				tinyBackgroundWorker.ReportProgress( nextValue );
			}
		}
		#endregion ********** フォームイベント **********
		#region ********** イベントハンドラ **********
		/// <summary>
		/// 非同期処理のメイン処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void form_TinyBackgroundWorker_DoWork( object sender, TinyDoWorkEventArgs e )
		{
            try
            {
                 // データ交換
                m_DataExchange.Convert( m_Connection, m_OldJobName, m_NewJobName, DbProgressReportCallback, DbProgressTimerEnableCallback );
			}
			catch( DataExchangeException exp )
			{
				// 中断処理
				if( exp.Id == DataExchangeException.DeExceptionID.ERR_USERABORT )
				{
					// Only an interrupt counts as cancel; any other DataExchangeException ends the
					// run without reaching 100 percent, so it is not reported as complete.
					e.Cancel = true;
					return ;
				}
				return ;
            }

			// 展開完了時の処理
			Interlocked.Exchange( ref percentCompletedField, 100 );

			// Reports 100 unless it is already shown, because the completion handler decides OK
			// from progressValueField.
			if( progressValueField < 100 )
			{
				tinyBackgroundWorker.ReportProgress( 100 );
			}

			// Completedイベント発生前に少し待機する
			Thread.Sleep( 200 );
		}

		/// <summary>
		/// 非同期処理が完了したとき
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void form_TinyBackgroundWorker_RunWorkerCompleted( object sender, TinyRunWorkerCompletedEventArgs e )
		{
			// Timerを停止する
			timer.Enabled = false;
			
			// An error or a cancel leaves the value below 100, so only a finished run closes with
			// OK.
			if( progressValueField >= 100 )
			{
				// OKボタンのクリックイベントを実行。
				CloseOK();
			}
			else
			{
				Close();
			}

		}
		/// <summary>
		/// 非同期処理の経過処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void form_TinyBackgroundWorker_ProgressChanged( object sender, TinyProgressChangedEventArgs e )
		{
			// Values above 100 are dropped; the shown value is stored here so the timer and the
			// callback continue from it.
			if( e.ProgressPercentage <= 100 )
			{
				Interlocked.Exchange( ref progressValueField, e.ProgressPercentage );
				progressBar.Value = e.ProgressPercentage;
			}
		}

		/// <summary>
		/// 進捗表示コールバック関数
		/// </summary>
		/// <param name="percentCompleted">表示実績の％値</param>
		/// <param name="percentNext">プログレスバーの要求された％値</param>
		void DbProgressReportCallback( int percentCompleted, int percentNext )
		{
			// For example, completed 30 with ceiling 45 while 20 is shown raises the shown value
			// to 30 and reports 31; completed 10 while 20 is shown keeps 20 and reports 21.
			Interlocked.Exchange( ref percentCompletedField, percentCompleted );
			Interlocked.Exchange( ref percentNextField, percentNext );
			// 処理が一気に進んだ場合にちらつくため実績値より小さくならないようマスクしておく。
			if( percentCompleted >= progressValueField )
			{
				Interlocked.Exchange( ref progressValueField, percentCompleted );
			}
			int nextValue = Math.Min( progressValueField + progressStepField, percentNextField );
			
			// プログレスバーの表示を更新する
			tinyBackgroundWorker.ReportProgress( nextValue );
		}

		/// <summary>
		/// プログレスタイマー起動コールバック関数
		/// </summary>
		/// <param name="enable">true：起動する　／　false：起動しない</param>
		void DbProgressTimerEnableCallback( bool enable )
		{
		}
		#endregion ********** イベントハンドラ **********
		#region ********** Designer **********
		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ConvProgressForm ) );
			this.tinyBackgroundWorker = new TinyBackgroundWorker( this.components );
			this.baseButtonCancel = new BaseButton();
			this.label_OldJobName = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.timer = new System.Windows.Forms.Timer();
			this.SuspendLayout();
			// 
			// tinyBackgroundWorker
			// 
			this.tinyBackgroundWorker.WorkerReportsProgress = true;
			this.tinyBackgroundWorker.WorkerSupportsCancellation = true;
			this.tinyBackgroundWorker.DoWork += new TinyDoWorkEventHandler( this.form_TinyBackgroundWorker_DoWork );
			this.tinyBackgroundWorker.RunWorkerCompleted += new TinyRunWorkerCompletedEventHandler( this.form_TinyBackgroundWorker_RunWorkerCompleted );
			this.tinyBackgroundWorker.ProgressChanged += new TinyProgressChangedEventHandler( this.form_TinyBackgroundWorker_ProgressChanged );
			// 
			// baseButtonCancel
			// 
			this.baseButtonCancel.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
			this.baseButtonCancel.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
			resources.ApplyResources( this.baseButtonCancel, "baseButtonCancel" );
			this.baseButtonCancel.Name = "baseButtonCancel";
			this.baseButtonCancel.Click += new EventHandler( this.Event_ButtonCancel_Click );
			// 
			// label_OldJobName
			// 
			resources.ApplyResources( this.label_OldJobName, "label_OldJobName" );
			this.label_OldJobName.Name = "label_OldJobName";
			// 
			// progressBar
			// 
			resources.ApplyResources( this.progressBar, "progressBar" );
			this.progressBar.Name = "progressBar";
			// 
			// timer
			// 
			this.timer.Tick += new EventHandler( this.Event_Timer_Tick );
			// 
			// ConvProgressForm
			// 
			this.AutoScaleDimensions = new SizeF( 96F, 96F );
			this.AutoScaleMode = AutoScaleMode.Dpi;
			resources.ApplyResources( this, "$this" );
			this.Controls.Add( this.baseButtonCancel );
			this.Controls.Add( this.label_OldJobName );
			this.Controls.Add( this.progressBar );
			this.Name = "ConvProgressForm";
			this.Load += new EventHandler( this.Event_Form_Load );
			this.Controls.SetChildIndex( this.progressBar, 0 );
			this.Controls.SetChildIndex( this.label_OldJobName, 0 );
			this.Controls.SetChildIndex( this.baseButtonCancel, 0 );
			this.ResumeLayout( false );
		}
		#endregion ********** Designer **********
	}
}
