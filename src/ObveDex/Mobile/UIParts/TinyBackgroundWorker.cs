/*
 * Runs the DoWork handlers on a new background thread and delivers progress and completion on the
 * thread of SynchronizationObject. RunWorkerAsync sets the busy flag and clears the cancel flag
 * before it starts the thread. Work then runs DoWork, catches any exception and posts
 * RunWorkerCompleted. The busy flag is cleared only inside that posted call, so a new run can
 * start only after completion is delivered. Cancellation is cooperative: CancelAsync only sets a
 * flag, which DoWork handlers must read through CancellationPending and answer by setting
 * e.Cancel.
 */
using System;
using System.ComponentModel;
using System.Threading;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// 処理を別スレッドで行い、経過と完了を SynchronizationObject(画面)のスレッドで通知するクラス
    /// </summary>
    public class TinyBackgroundWorker : Component
    {
        /// <summary>処理内容(別スレッドで呼ばれる)</summary>
        public event TinyDoWorkEventHandler DoWork;

        /// <summary>経過(画面のスレッドで呼ばれる)</summary>
        public event TinyProgressChangedEventHandler ProgressChanged;

        /// <summary>処理完了(画面のスレッドで呼ばれる)</summary>
        public event TinyRunWorkerCompletedEventHandler RunWorkerCompleted;

        /// <summary>
        /// Volatile because these flags are written on one thread and read on another.
        /// </summary>
        private volatile bool m_CancellationPending = false;
        private volatile bool m_IsBusy = false;

        public TinyBackgroundWorker()
        {
        }

        /// <summary>
        /// Adding the worker to the container ties its disposal to the container's.
        /// </summary>
        public TinyBackgroundWorker(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>イベントを通知するスレッドのオブジェクト(フォーム)</summary>
        public ISynchronizeInvoke SynchronizationObject { get; set; }

        /// <summary>経過を通知するか</summary>
        public bool WorkerReportsProgress { get; set; }

        /// <summary>中断できるか</summary>
        public bool WorkerSupportsCancellation { get; set; }

        /// <summary>中断が要求されたか</summary>
        public bool CancellationPending
        {
            get { return m_CancellationPending; }
        }

        /// <summary>処理中か</summary>
        public bool IsBusy
        {
            get { return m_IsBusy; }
        }

        /// <summary>処理を開始する</summary>
        public void RunWorkerAsync()
        {
            // A second start while a run is in progress throws instead of starting another thread.
            if (m_IsBusy)
            {
                throw new InvalidOperationException("TinyBackgroundWorker is busy.");
            }
            m_IsBusy = true;
            // Cleared on each start so a cancel request from an earlier run does not carry over.
            m_CancellationPending = false;
            Thread thread = new Thread(Work);
            // As a background thread it does not keep the process alive when the foreground
            // threads end.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>中断を要求する</summary>
        public void CancelAsync()
        {
            if (!WorkerSupportsCancellation)
            {
                throw new InvalidOperationException("TinyBackgroundWorker does not support cancellation.");
            }
            // Only sets the flag; the running DoWork must check CancellationPending and stop on
            // its own.
            m_CancellationPending = true;
        }

        /// <summary>経過を通知する</summary>
        public void ReportProgress(int percentProgress)
        {
            if (!WorkerReportsProgress)
            {
                throw new InvalidOperationException("TinyBackgroundWorker does not report progress.");
            }
            // The event args are created on the calling thread, but ProgressChanged is read only
            // when the posted delegate runs.
            TinyProgressChangedEventArgs e = new TinyProgressChangedEventArgs(percentProgress);
            Post(delegate
            {
                if (ProgressChanged != null)
                {
                    ProgressChanged(this, e);
                }
            });
        }

        private void Work()
        {
            TinyDoWorkEventArgs e = new TinyDoWorkEventArgs();
            Exception error = null;
            try
            {
                if (DoWork != null)
                {
                    DoWork(this, e);
                }
            }
            catch (Exception ex)
            {
                // The exception is kept and reported through Error instead of ending the thread.
                error = ex;
            }
            // Result is passed on only when there was no error and no cancel, and is null
            // otherwise. Cancelled mirrors e.Cancel even when an error occurred.
            TinyRunWorkerCompletedEventArgs completed = new TinyRunWorkerCompletedEventArgs((error == null && !e.Cancel) ? e.Result : null, error, e.Cancel);
            Post(delegate
            {
                // Cleared before the handlers run, so a RunWorkerCompleted handler may call
                // RunWorkerAsync again.
                m_IsBusy = false;
                if (RunWorkerCompleted != null)
                {
                    RunWorkerCompleted(this, completed);
                }
            });
        }

        /// <summary>SynchronizationObject のスレッドで実行する(なければこのスレッドで)</summary>
        private void Post(ThreadStart action)
        {
            ISynchronizeInvoke sync = SynchronizationObject;
            // With no SynchronizationObject, or when already on its thread, the action runs right
            // away on the current thread, which may be the worker thread. Otherwise BeginInvoke
            // queues it without waiting.
            if (sync != null && sync.InvokeRequired)
            {
                sync.BeginInvoke(action, null);
            }
            else
            {
                action();
            }
        }
    }
}
