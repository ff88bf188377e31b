/*
 * Transfers the single file chosen during synchronization inside the progress form's background
 * work. The constructor stores the paths, the file info and the direction, and shows the file name
 * through LabelTool. OnDoWork reads the synchronization settings and chooses either FileManager
 * with local and TCC devices or the BTCommon port. A false result or an exception cancels the
 * work. MainThreadInvoker exists only while the work runs and is removed in finally.
 */
namespace ObveDex.Mobile.App
{
    #region Using
    using System;
    using System.Windows.Forms;
    using UIParts;
    using ObveDex.Mobile.Communications;
    using System.IO;
    using GARTEBEX.DataExchange.Devices;
    using GARTEBEX.DataExchange;
    using GARTEBEX.DataExchange.Models;
    using ObveDex.Mobile.App.Properties;
    using GARTEBEX.DataExchange.Utilities;
    #endregion

    public partial class SynchroProgresConflictForm : SynchroProgressFormBase
    {
        public SynchroProgresConflictForm(SyncFileInfo info, string localPath, string remotePath, bool isDownload)
        {
            this.InitializeComponent();
            this.LocalPath = localPath;
            this.RemotePath = remotePath;
            this.SelectInfo = info;

            LabelTool lab = new LabelTool(this, this.Label_FileName);

            // LabelTool converts the file name for display in Label_FileName.
            this.Label_FileName.Text = lab.ConvertText(this.SelectInfo.FileName);
            this.IsDownload = isDownload;
        }

        #region Properties
        /// <summary>
        /// ダウンロードするか
        /// </summary>
        public bool IsDownload { get; protected set; }
        
        #endregion

        /// <summary>
        /// 選択されている項目でSynchroControl同期処理を行います。
        /// </summary>
        /// <param name="sender">イベントハンドル</param>
        /// <param name="e">イベント引数</param>
        protected override void OnDoWork(object sender, TinyDoWorkEventArgs e)
        {
            try
            {
                base.OnDoWork(sender, e);
                // Reports initial progress before the settings are read or any transfer starts.
                this.ProgressReportCallback(0, 5, true);
                MainThreadInvoker.CreateInstance(this);
                SynchroPrmIO prmIo = new SynchroPrmIO();
                prmIo.Read();
                // If Service matches neither case, no transfer runs and e.Cancel is not set here.
                switch(prmIo.Service)
                {
                    case SynchroPrmIO.ServiceType.TCC://KTools準拠
                        e.Cancel = !this.DoWorkTCC();
                        break;
                    case SynchroPrmIO.ServiceType.Device://本体準拠
                        e.Cancel = !this.DoWorkBT();
                        break;
                }
            }
            catch (Exception ex)
            {
                // An exception is shown here and not rethrown, and the job is marked as cancelled.
                ExceptionMessage.Show(ex);
                e.Cancel = true;
            }
            finally
            {
                // Runs after success, failure or an exception, so the invoker never outlives the
                // work.
                MainThreadInvoker.DeleteInstance();
            }
        }
        /// <summary>
        /// TCC準拠の処理
        /// </summary>
        /// <returns>処理結果</returns>
        private bool DoWorkTCC()
        {
            LocalDevice local = new LocalDevice(this.LocalPath);
            TCCDevice tcc = new TCCDevice(this.RemotePath);
            FileManager manager = new FileManager();
            bool result = false;
            // The same local/TCC device pair serves both directions; IsDownload alone picks the
            // FileManager call.
            if (this.IsDownload)
            {
                result = manager.DownloadFile(local, tcc, this.SelectInfo);
            }
            else
            {
                result = manager.UploadFile(local, tcc, this.SelectInfo);
            }

            return result;
        }
        /// <summary>
        /// 本体準拠の処理
        /// </summary>
        /// <returns>処理結果</returns>
        private bool DoWorkBT()
        {
            var port = BTCommon.GetInstance();
            bool result = false;
            if (this.IsDownload)
            {
                // A download joins RemotePath with the file's relative path, while an upload
                // passes the SyncFileInfo itself and does not use RemotePath.
                string remote = Path.Combine(this.RemotePath, this.SelectInfo.RelativePath);
                result = BTCommon.ReceiveFile(port, remote, 60);
            }
            else
            {
                result = BTCommon.SendFile(port, this.SelectInfo, 60, false);
            }
            return result;
        }
    }
}
