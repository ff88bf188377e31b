/*
 * Runs a subclass's job on a worker thread while a modal dialog with a progress bar and a cancel
 * button stays open. ShowDialog resets state, starts a background progress thread
 * (OnThreadProgressBar) and a foreground worker (OnThread), then enters the modal loop. Workers
 * reach the UI only through the private Invoke wrapper. Two static AutoResetEvents let a cancel
 * click or the worker's end wake waiting workers. The form refuses to close until Invoke_ThreadEnd
 * lifts the block.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
	public class BaseProgressForm 
		: BaseSmallForm
	{
		private int m_ProgressBarValue = 0;
		private Thread m_Thread = null;
		private Thread m_ThreadProgress = null;
		private delegate void Invoke_Delegete();
		/// <summary>
		/// Static, so every instance shares both events; CreateThread creates them once and resets
		/// them on later showings.
		/// </summary>
		private static AutoResetEvent m_ResetEventMessageBox = null;
		private static AutoResetEvent m_ResetEventProgress = null;

		private bool m_IsEndThread = false;
		private bool m_CancelButtonPushed = false;

		private System.ComponentModel.IContainer components;

		protected internal ProgressBar progressBar;

		/// <summary>
		/// While true, form_FormClosing cancels every close request, the user's included; only
		/// Invoke_ThreadEnd clears it.
		/// </summary>
		private bool m_ClosingBlockFlag = true;

		private DialogResult m_MessageBoxResult = DialogResult.Cancel;
		#region constructor
		public BaseProgressForm()
		{
			try
			{
				InitializeComponent();

				this.button_Cancel.Text = GetButtonCancelCaption(ButtonCancelType.Cancel);
				this.progressBar.Minimum = 0;
				this.progressBar.Maximum = 100;

				this.SizeGripStyle = SizeGripStyle.Hide;
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.ShowIcon = false;

				this.SetWindowType(FormWindowState.Normal);

				FormClosing += new FormClosingEventHandler(form_FormClosing);
			}
			catch(Exception Exp)
			{
				ExceptionMessage.Show(Exp);
			}
		}
		#endregion

		#region public method
		/// <summary>
		/// The threads start before the modal loop, so their Invoke calls wait until the loop
		/// begins pumping.
		/// </summary>
		new public DialogResult ShowDialog()
		{
			this.m_MessageBoxResult = DialogResult.Cancel;
			this.m_ProgressBarValue = 0;
			this.progressBar.Value = 0;
			this.m_CancelButtonPushed = false;
			this.m_ClosingBlockFlag = true;

			// The window handle must exist before the threads start, so their calls reach the UI thread.
			IntPtr handle = this.Handle;

			this.Update();

			CreateThread();

			return base.ShowDialog();
		}
		#endregion

		#region protected method
		// ダイアログの表示
		protected void ShowMessageBox()
		{
			// Does nothing on the UI thread. Invoke runs OnSetMessageBox synchronously, then the
			// wait consumes the signal Invoke_ShowMessageBox set; read MessageBoxResult
			// afterwards.
			if (this.InvokeRequired)
			{
				if (event_ShowMessageBox())
				{
					// ダイアログを閉じるまで待つ
					m_ResetEventMessageBox.WaitOne();
				}
			}
		}
		// プログレスバーセット
		protected void SetProgressBarValue(int value)
		{
			// Waits up to one second first; if cancel or thread end signals in that time, the
			// value is dropped.
			SetProgressBarValue(value, true);
		}
		// プログレスバーセット
		protected void SetProgressBarValue(int value, bool mode)
		{
			// 時間内に処理が終われば更新はしない
		    if (mode && m_ResetEventProgress.WaitOne(1000, false))
				return;

			// 100%の場合は、強制的にセットする
			if (value == 100)
			{
				m_ProgressBarValue = value;
				Invoke(new Invoke_Delegete(Invoke_ProgressBar));
				return;
			}

			// 前回の送信値より5以上あれば値更新
			if ((value - m_ProgressBarValue) >= 5)
			{
				// Only steps of at least 5 are shown: with 10 last sent, 14 is dropped and 15 is
				// pushed; 100 always passes above.
				m_ProgressBarValue = value;
				Invoke(new Invoke_Delegete(Invoke_ProgressBar));
			}
		}

		// スレッドが終わっているかどうかを返す
		protected bool IsFinishedThread()
		{
			// Cancelling does not end the worker, so OnThread implementations can poll this to
			// stop early.
			if (this.m_CancelButtonPushed)
				return true;

			if (this.m_IsEndThread)
				return true;

			return false;
		}

		// ダイアログボックスの結果
		protected DialogResult MessageBoxResult
		{
			get
			{
				return this.m_MessageBoxResult;
			}
		}

		// キャンセルボタンの取得
		protected bool CancelButtonPushed
		{
			get
			{
				return this.m_CancelButtonPushed;
			}
			set
			{
				this.m_CancelButtonPushed = true;
			}
		}

		// スレッドを作成
		protected virtual void OnThread()
		{
			// 継承側でOverride
		}
		// ダイアログボックスの設定
		protected virtual DialogResult OnSetMessageBox()
		{
			// 継承側でOverride
			return System.Windows.Forms.DialogResult.OK;
		}
		// プログレスバッチスレッド
		protected virtual void OnThreadProgressBar()
		{
			this.m_ProgressBarValue = 5; 
			Invoke(new Invoke_Delegete(Invoke_ProgressBar));
		}
		#endregion

		#region Thread
		
		private void CreateThread()
		{
			m_ProgressBarValue = 0;

			m_IsEndThread = false;
			m_MessageBoxResult = DialogResult.Cancel;
			m_CancelButtonPushed = false;

			// Reset clears a signal left from a previous showing so it cannot release a new wait
			// early.
			if (m_ResetEventMessageBox == null)
				m_ResetEventMessageBox = new AutoResetEvent(false);
			else
				m_ResetEventMessageBox.Reset();

			if (m_ResetEventProgress == null)
				m_ResetEventProgress = new AutoResetEvent(false);
			else 
				m_ResetEventProgress.Reset();

			m_ThreadProgress = new Thread(new ThreadStart(OnThreadProgressBar));
			m_ThreadProgress.IsBackground = true;
			m_ThreadProgress.Priority = ThreadPriority.Normal;
			m_ThreadProgress.Start();

			if (m_Thread != null)
				m_Thread.Abort();

			m_Thread = new Thread(new ThreadStart(ReadWriteThread));
			m_Thread.IsBackground = false;
			m_Thread.Priority = ThreadPriority.Normal;
			m_Thread.Start();
		}
		
		private void ReadWriteThread()
		{
			// スレッド実行
			try
			{
				// The finally block always closes the dialog, even after an exception.
				OnThread();
			}
			catch(Exception Exp)
			{
				Invoke(new Invoke_Delegete(delegate { ExceptionMessage.Show(Exp); }));
			}
			finally
			{
				// 終了処理
				event_ThreadEnd();
			}
		}

		/// <summary>
		/// Runs the delegate only when called off the UI thread; on the UI thread nothing runs and
		/// true is returned. False means the call threw.
		/// </summary>
		private bool Invoke(Invoke_Delegete method)
		{
			bool ret = true;

			try
			{
				if(this.InvokeRequired)
				{
					base.Invoke(new Invoke_Delegete(method));
				}
			}
			catch
			{
				ret = false;
			}

			return ret;
		}

		// ダイアログボックス表示
		private bool event_ShowMessageBox()
		{
			return Invoke(new Invoke_Delegete(Invoke_ShowMessageBox));
		}
		// スレッド終了
		private void event_ThreadEnd()
		{
			Invoke(new Invoke_Delegete(Invoke_ThreadEnd));
		}
		#endregion

		#region Button
		// キャンセルボタン
		private void button_Cancel_Click(object sender, EventArgs e)
		{
			this.m_CancelButtonPushed = true;
			m_ResetEventMessageBox.Set();
			m_ResetEventProgress.Set();
		}
		#endregion

		#region Invoke
		// ダイアログボックスの表示
		private void Invoke_ShowMessageBox()
		{
			m_MessageBoxResult = OnSetMessageBox();
			this.Update();
			m_ResetEventMessageBox.Set();
		}
		// スレッドの終了
		private void Invoke_ThreadEnd()
		{
			// Clearing the flag first keeps form_FormClosing from cancelling the Close below;
			// setting both events frees any waiting worker.
			this.m_ClosingBlockFlag = false;
			m_ResetEventMessageBox.Set();
			m_ResetEventProgress.Set();
			m_IsEndThread = true;

			// キャンセルボタンを押したかどうか
			if (this.m_CancelButtonPushed == true)
				Close();
			else
				CloseOK();
			
		}
		// プログレスバーの表示
		private void Invoke_ProgressBar()
		{
			progressBar.Value = m_ProgressBarValue;
		}
		#endregion

		// ブロックするかを確認する
		private void form_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.m_ClosingBlockFlag)
				e.Cancel = true;
		}

		#region Windows フォーム デザイナで生成されたコード 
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
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.button_Cancel = new ObveDex.Mobile.UIParts.BaseButton();
			this.SuspendLayout();
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(16, 51);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(163, 20);
			// 
			// button_Cancel
			// 
			this.button_Cancel.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
			this.button_Cancel.Icon = null;
			this.button_Cancel.Image = null;
			this.button_Cancel.Location = new System.Drawing.Point(61, 96);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Pushed = false;
			this.button_Cancel.Size = new System.Drawing.Size(72, 24);
			this.button_Cancel.TabIndex = 1;
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// BaseProgressForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.None;
			this.ClientSize = new System.Drawing.Size(200, 150);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.progressBar);
			this.Name = "BaseProgressForm";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
