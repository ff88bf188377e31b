/*
 * Runs a file synchronization inside a background worker and shows its progress on this form.
 * OnDoWork reads the sync parameters and takes one of two paths. For the TCC service, a
 * FileManager syncs LocalPath with RemotePath and reports each step through OnSyncEvent, which
 * moves the update onto the UI thread. For the Device service, local files and a remote listing
 * from BTCommon are compared by relative path and size, and the planned actions are stored without
 * any transfer. Both paths narrow the list by the configured extensions, and callers read the
 * outcome from ConflictFiles and ErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;
using GARTEBEX.DataExchange;
using GARTEBEX.DataExchange.Models;
using GARTEBEX.DataExchange.Devices;
using GARTEBEX.DataExchange.Utilities;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 同期進捗コントロールクラス
    /// </summary>
    public partial class SynchroProgresSynchForm : SynchroProgressFormBase
    {
        /// <summary>
        /// ビュー表示デリゲート
        /// </summary>
        private delegate void funcDelegate(int val, string text);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="info"></param>
        public SynchroProgresSynchForm(SyncFileInfo info, string localPath, string remotePath)
        {
            InitializeComponent();

            LocalPath = localPath;
            RemotePath = remotePath;
            SelectInfo = info;

            // The list exists from construction on, so a caller can read it even when the work
            // fails before either sync path clears it.
            ConflictFiles = new List<SyncFileInfo>();
        }

        #region プロパティ

        /// <summary>競合ファイルリスト</summary>
        public List<SyncFileInfo> ConflictFiles { get; private set; }

        /// <summary>エラーメッセージ</summary>
        public string ErrorMessage { get; private set; }
        #endregion

   		#region 子クラスより呼ばれる
        /// <summary>
        /// 進捗表示メソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnDoWork(object sender, TinyDoWorkEventArgs e)
        {
            try
            {
                base.OnDoWork(sender, e);

                // The finally block deletes this instance on every exit, including the early
                // returns after a failed sync.
                MainThreadInvoker.CreateInstance(this);

                /// エラーメッセージ初期化
                ErrorMessage = string.Empty;

                /// 同期パラメータ
                var prm = new SynchroPrmIO();
                // Read fills the parameters, and Service picks the path; any other service value
                // runs no sync and leaves cancellation to the ConflictFiles check alone.
                prm.Read();
                switch(prm.Service)
                {
                    case SynchroPrmIO.ServiceType.TCC:          // TCC
                        if (!TCCSyncFiles(prm))
                        {
                            e.Cancel = true;
                            return; 
                        }
                        break;
                    case SynchroPrmIO.ServiceType.Device:        // Android
                        ProgressReportCallback(0, 5, true);
                        if (!BTSyncFiles(prm))
                        {
                            e.Cancel = true;
                            return;
                        }
                        break;
                }

                // Any entry cancels the work. On the Device path the list holds uploads, downloads
                // and conflicts alike, so every successful Device run that finds files ends
                // cancelled.
                if (ConflictFiles.Count != 0)
                {
                    e.Cancel = true;
                }

            }
            catch (Exception ex)
            {
                // An exception is shown to the user and leaves e.Cancel as it was, so the work is
                // not marked cancelled.
                ExceptionMessage.Show(ex);
            }
            finally
            {
                MainThreadInvoker.DeleteInstance();
            }
        }

        #endregion

        #region ＴＣＣ同期

        /// <summary>
        /// ＴＣＣ同期メソッド
        /// </summary>
        /// <returns></returns>
        private bool TCCSyncFiles(SynchroPrmIO prm)
        {
            if (prm == null) return false;

            var localDevice = new LocalDevice(LocalPath);
            var remoteDevice = new TCCDevice(RemotePath);

            var fileManager = new FileManager();
            // GetSyncList compares the two devices to build the candidate list, which is then
            // filtered by extension.
            var localFiles = fileManager.GetSyncList(localDevice, remoteDevice, null);

            // 同期対象ファイルを取得
            localFiles = GetTargetFiles(prm, localFiles);

            // A null or empty list after filtering counts as failure and sets the no-files
            // message.
            if (null == localFiles || 0 == localFiles.Count)
            {
                this.ErrorMessage = Resources.WarMes_NoSynchroFile;
                return false;
            }

            fileManager.SyncHandler += OnSyncEvent;

            // 競合ファイルリストを設定
            ConflictFiles.Clear();
            List<SyncFileInfo> files;

            // Syncfiles returns its file list through the out parameter, and that list is copied
            // into ConflictFiles only when the sync reports success.
            var ret = fileManager.Syncfiles(localDevice, remoteDevice, localFiles, prm.Conflict, out files);
            if (ret)
            {
                ConflictFiles.AddRange(files);
            }

            // despose
            fileManager.SyncHandler -= OnSyncEvent;

            return ret;
        }

        /// <summary>
        /// 同期ハンドラ
        /// </summary>
        /// <param name="e"></param>
        private void OnSyncEvent(FileManager.SyncEventArgs e)
        {
            try
            {
                if (e == null) return;

                // The event can arrive on the worker thread. Invoke runs SetControl on the UI
                // thread and blocks until it returns, so the worker waits for each update.
                if (this.InvokeRequired)
                {
                    var fd = new funcDelegate(SetControl);
                    Invoke(fd, new object []{ e.Progress, e.FileName });
                }
                else
                {
                    SetControl(e.Progress, e.FileName);
                }

            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ビュー表示メソッド
        /// </summary>
        /// <param name="val"></param>
        /// <param name="text"></param>
        private void SetControl(int val, string text)
        {
            // The progress value must lie within the bar's Minimum and Maximum, or WinForms
            // throws; that exception is caught and shown in OnSyncEvent.
            progressBar.Value = val;

            var lt = new LabelTool(this, Label_FileName);
            Label_FileName.Text = lt.ConvertText(text);
        }

        #endregion

        #region ＢＴ同期

        /// <summary>
        /// ＢＴ同期メソッド
        /// </summary>
        /// <returns></returns>
        private bool BTSyncFiles(SynchroPrmIO prm)
        {
            if (prm == null) return false;

            try
            {
                var localFiles = BTHelper.GetLocalFiles(LocalPath);

                var comPort = BTCommon.GetInstance(); 
                // A null listing means the remote side could not be read and is reported as a sync
                // failure.
                var remoteFiles = BTCommon.GetFiles(comPort, RemotePath, 60);

                if (null == remoteFiles)
                {
                    ErrorMessage = Resources.WarMes_FaileSynchroFile;
                    return false;
                }

                // 処理対象設定
                var files = BTSetFiles(localFiles, remoteFiles);

                // 同期対象ファイルを取得
                files = GetTargetFiles(prm, files);

                if (null == files || 0 == files.Count)
                {
                    this.ErrorMessage = Resources.WarMes_NoSynchroFile;
                    return false;
                }

                // The Device path only records the planned actions here; the caller receives them
                // through ConflictFiles.
                ConflictFiles.Clear();
                ConflictFiles.AddRange(files);

                return true;
            }
            catch
            {
                // Any exception during listing or comparison becomes the generic failure message.
                ErrorMessage = Resources.WarMes_FaileSynchroFile;
                return false;
            }
        }

        /// <summary>
        /// 処理対象ファイルの設定メソッド
        /// </summary>
        /// <param name="localFiles"></param>
        /// <param name="remoteFiles"></param>
        private List<SyncFileInfo> BTSetFiles(List<SyncFileInfo> localFiles, List<SyncFileInfo> remoteFiles)
        {
            // A null input returns null, which GetTargetFiles passes on and BTSyncFiles reports as
            // no files to sync.
            if (null == localFiles || null == remoteFiles) return null;

            var ret = new List<SyncFileInfo>();
            try
            {
                if (0 == localFiles.Count && 0 == remoteFiles.Count) return ret;


                foreach (var localFile in localFiles)
                {
                    // SingleOrDefault throws if two remote entries share a relative path; the
                    // catch below then returns whatever was collected before that point.
                    var file = remoteFiles.SingleOrDefault(r => r.RelativePath == localFile.RelativePath);
                    if (null == file)
                    {
                        // localにのみ存在する場合はアップロード
                        if (localFile.PhysicallyExists)
                        {
                            localFile.Action = SyncAction.Uploading;
                            ret.Add(localFile);
                        }

                        continue;
                    }

                    // Removing each matched entry leaves remoteFiles holding only remote-only
                    // files for the second loop; this changes the caller's list.
                    remoteFiles.Remove(file);

                    localFile.ModifiedOnRemote = file.ModifiedOnRemote;
                    // Only size decides the action. For example, a local file of 100 bytes against
                    // a remote file of 120 bytes becomes Conflict and is added, while equal sizes
                    // give NoChange and the file is left out.
                    localFile.Action = localFile.Size == file.Size ? SyncAction.NoChange: SyncAction.Conflict;

                    // localとremoteのファイルサイズが違う場合は競合
                    if (localFile.Action == SyncAction.Conflict)
                    {
                        ret.Add(localFile);
                    }
                }

                // remoteにのみ存在する場合はダウンロードにする
                foreach (var file in remoteFiles)
                {
                    file.Action = SyncAction.Downloading;
                    // A downloaded file takes the remote modification time as its local time.
                    file.ModifiedOnLocal = file.ModifiedOnRemote;

                    ret.Add(file);
                }
            }
            catch(Exception e)
            {
                ExceptionMessage.Show(e);
            }

            return ret;
        }

        #endregion

        #region 共通メソッド

        /// <summary>
        /// 同期対象ファイルを取得
        /// </summary>
        /// <param name="files">同期ファイルリスト</param>
        private List<SyncFileInfo> GetTargetFiles(SynchroPrmIO prm, List<SyncFileInfo> files)
        {
            // ExtensionAdopt is split on commas and empty entries are removed. For example,
            // "dxf,,txt" becomes "dxf" and "txt". Entries are not trimmed, and the EndsWith match
            // is case-sensitive and needs no dot, so "dxf" matches "plan.dxf" and "adxf" but not
            // "plan.DXF".
            if (prm == null || files == null) return null;

            // 拡張子指定を配列化
            string[] extenstions = prm.ExtensionAdopt.Split(',');

            // 空文字列の除去
            extenstions = extenstions.Where(x => !string.IsNullOrEmpty(x)).ToArray();

            // 拡張子指定がない場合はすべてを対象とする
            if (extenstions.Count() == 0)
            {
                // With no extensions configured, the same list instance is returned unfiltered.
                return files;
            }

            // 拡張子指定に指定された拡張子を同期対象とする
            return files.Where(c => extenstions.Any(@extension => c.FileName.EndsWith(@extension))).ToList();
        }
        #endregion
    }
}
