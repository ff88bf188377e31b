/*
 * Lists sync jobs and starts a sync for the one the user picks. On first paint it runs a progress
 * dialog that fetches the remote job list. It merges that list with the subfolders of the local
 * root named in the sync parameters, sorts the result newest first and fills the list view. Each
 * row is tagged with its SyncFileInfo, and the row whose name matches the open database file is
 * selected. OK reads the selected row's tag, builds a local folder path and a remote path by
 * service type, then runs a sync progress dialog. That dialog's result either calls
 * CloseAll(true), shows a warning, or moves to a conflict page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using GARTEBEX.DataExchange.Models;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 同期画面
    /// </summary>
    public class SynchronizerForm : BaseFormNextPrev
    {
        /// <summary>
        /// ジョブ読込完了を判定するフラグ
        /// </summary>
        private bool _isJobReadYet;

        /// <summary>
        /// Created and added with Add only on the first conflict; later conflicts update its paths
        /// and conflict files instead of adding another page.
        /// </summary>
        private SynchroConflictForm _conflictform;

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SynchronizerForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dataCenter">データセンター</param>
        public SynchronizerForm(DataCenter dataCenter)
        {
            InitializeComponent();
            // Read in OnPaint to find the file name of the database in use, which marks the
            // current job.
            DataCenter = dataCenter;
        }

        /// <summary>
        /// データセンター
        /// </summary>
        private DataCenter DataCenter { get; set; }

        /// <summary>
        /// 画面ロード時の処理
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // The base load runs first, then the two columns are added: job name 200 wide,
                // last write time 100 wide. This matches the name-then-time order later passed to
                // AddList.
                base.OnPageLoad();

                this.listView.AddColumns(Properties.Resources.JobNameTitle, 200);
                this.listView.AddColumns(Properties.Resources.JobLastWriteTime, 100);
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 描画処理
        /// </summary>
        protected override void OnPaint()
        {
            try
            {
                base.OnPaint();

                // OnPaint can run many times, so the flag limits loading to one run per form
                // instance. It is set before the modal dialog opens so repaints during the dialog
                // do not start a second read, and it stays set even if loading fails.
                if (this._isJobReadYet) { return; }

                this._isJobReadYet = true;

                // 進捗画面でジョブ一覧を取得する
                using (var progresForm = new SynchroProgresJobReadForm())
                {
                    var dialog = progresForm.ShowDialog();
                    // Any result other than OK shows the dialog's ErrorMessage and calls
                    // CloseAll(false), so the list is never filled.
                    if (dialog != System.Windows.Forms.DialogResult.OK)
                    {
                        MesBox.Show(progresForm.ErrorMessage, MessageBoxIcon.Warning);
                        this.CloseAll(false);
                        return;
                    }

                    // Read loads the sync parameters; PathRootLocal is the folder whose subfolders
                    // are the local jobs.
                    var prm = new SynchroPrmIO();
                    prm.Read();

                    var localJobLists = GetLocalJobLists(prm.PathRootLocal);
                    // Local entries go first, so when a name exists on both sides the local entry
                    // is kept and the remote one is dropped.
                    var jobLists = MixJobList(localJobLists, progresForm.JobLists);

                    // DateNew puts the most recently modified job at the top.
                    SortJobList(SortWay.DateNew, ref jobLists);

                    // リストビューの初期化
                    IntializeListView(jobLists, ref this.listView);

                    // 作業中のジョブ名を強調表示する
                    var dataSource = this.DataCenter.DBConnection.DataSource;
                    // The job name is the database file name without extension. For example, a
                    // DataSource of "jobs/A01.db" gives "A01", which is compared with each row's
                    // FileName.
                    var currentJobName = Path.GetFileNameWithoutExtension(dataSource);
                    SetCurrentJob(currentJobName, ref this.listView);
                }
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Each immediate subfolder of rootPath becomes one job entry that has only a local time;
        /// files in the root are ignored. A null or empty root gives an empty list. If the folder
        /// does not exist, GetDirectories throws, and the exception reaches the catch in OnPaint.
        /// </summary>
        private static List<SyncFileInfo> GetLocalJobLists(string rootPath)
        {
            var localJobLists = new List<SyncFileInfo>();
            if (!String.IsNullOrEmpty(rootPath))
            {
                var di = new DirectoryInfo(rootPath);
                var info = di.GetDirectories();
                foreach (var item in info)
                {
                    // The folder's last write time is stored as the local modified time.
                    var lit = new SyncFileInfo() 
                    { 
                        FileName = item.Name, 
                        ModifiedOnLocal = item.LastWriteTime,
                        IsDirectory = true, 
                        IsRemoteFile = false 
                    };
                    localJobLists.Add(lit);
                }
            }
            return localJobLists;
        }
        
        /// <summary>
        /// A null list counts as empty. Local entries are copied in order. A remote entry is added
        /// only if no entry with the same FileName is already in mixList, and that includes remote
        /// entries added earlier, so duplicate remote names collapse to the first one. The match
        /// uses exact, case-sensitive string equality.
        /// </summary>
        private static List<SyncFileInfo> MixJobList(List<SyncFileInfo> localList, List<SyncFileInfo> remoteList)
        {
            var mixList = new List<SyncFileInfo>();
            if (localList != null)
            {
                foreach (var item in localList)
                {
                    mixList.Add(item);
                }
            }
            if (remoteList != null)
            {
                foreach (var item in remoteList)
                {
                    var target = mixList.Find(input =>
                    {
                        return (input.FileName == item.FileName);
                    });
                    if (target == null)
                    {
                        mixList.Add(item);
                    }
                }
            }
            return mixList;
        }

        /// <summary>
        /// The values are consecutive, 0 to 3, each defined as the previous one plus one.
        /// </summary>
        private enum SortWay
        {
            DateNew = 0,    // 新しい順
            DateOld = DateNew + 1,    // 古い順
            NameNew = DateOld + 1,    // 名前順　ａから
            NameOld = NameNew + 1,    // 名前順　ｚから
        }

        /// <summary>
        /// ジョブ名をソートする
        /// </summary>
        /// <param name="way"></param>
        /// <param name="list"></param>
        private static void SortJobList(SortWay way, ref List<SyncFileInfo> list)
        {
            // The default branch leaves the list untouched; it is reached only by a value cast
            // from outside the four declared members.
            switch (way)
            {
                default:
                    return;
                case SortWay.NameNew:
                    CompareJobName(false, ref list);
                    break;
                case SortWay.NameOld:
                    CompareJobName(true, ref list);
                    break;
                case SortWay.DateNew:
                    CompareDateTime(false, ref list);
                    break;
                case SortWay.DateOld:
                    CompareDateTime(true, ref list);
                    break;
            }
        }

        /// <summary>
        /// String.Compare is culture-sensitive. With sortOrder false, "a" versus "b" gives a
        /// negative result and "a" comes first. With true, the result is negated, so "b" comes
        /// first, giving z-to-a order.
        /// </summary>
        private static void CompareJobName(bool sortOrder, ref List<SyncFileInfo> list)
        {
            list.Sort(
                delegate (SyncFileInfo x, SyncFileInfo y)
                {
                    var result = String.Compare(x.FileName, y.FileName);
                    if (sortOrder)
                    {
                        return (result * -1);
                    }
                    else
                    {
                        return result;
                    }
                }
            );
        }

        /// <summary>
        /// Each entry is compared by its local time if it has one, otherwise by its remote time; an
        /// entry with neither makes .Value throw. With sortOrder false, the comparison is
        /// Compare(Y, X). For example, if X is at 10:00 and Y at 09:00 the result is negative, so
        /// X, the newer entry, sorts first. List.Sort is unstable, so entries with equal times may
        /// swap.
        /// </summary>
        private static void CompareDateTime(bool sortOrder, ref List<SyncFileInfo> list)
        {
            list.Sort(
                delegate (SyncFileInfo x, SyncFileInfo y)
                {
                    DateTime timeX;
                    DateTime timeY;
                    var result = 0;

                    timeX = x.ModifiedOnLocal ?? x.ModifiedOnRemote.Value;
                    timeY = y.ModifiedOnLocal ?? y.ModifiedOnRemote.Value;

                    if (!sortOrder)
                    {
                        result = DateTime.Compare(timeY, timeX);
                    }
                    else
                    {
                        result = DateTime.Compare(timeX, timeY);
                    }
                    return result;
                }
            );
        }

        /// <summary>
        /// リストビューの初期化
        /// </summary>
        /// <param name="list">リスト</param>
        /// <param name="listView">ビュー</param>
        private static void IntializeListView(List<SyncFileInfo> list, ref BaseListView listView)
        {
            // Only entries with exactly one of the two times are shown. Entries with both or
            // neither are skipped and never get a row. The Tag is written to the last row, which
            // assumes AddList appends at the end.
            listView.Items.Clear();
            // 一覧追加
            foreach (var item in list)
            {
                // リストに表示する時はローカル時刻に変更
                if (item.ModifiedOnLocal != null && item.ModifiedOnRemote == null)
                {
                    listView.AddList(item.FileName, ToLocalTime(item.ModifiedOnLocal));
                }
                else if (item.ModifiedOnLocal == null && item.ModifiedOnRemote != null)
                {
                    listView.AddList(item.FileName, ToLocalTime(item.ModifiedOnRemote));
                }
                else
                {
                    continue;
                }
                listView.Items[listView.Items.Count - 1].Tag = item;
            }
        }

        /// <summary>
        /// ローカル時刻を求め、クライアントオブジェクトの設定形式で文字列にフォーマットする
        /// </summary>
        /// <param name="input">変換元</param>
        /// <returns>変換後</returns>
        private static string ToLocalTime(DateTime? input)
        {
            // Null gives an empty string. DateTime.ToLocalTime leaves Local-kind values unchanged
            // and treats Unspecified-kind values as UTC. The text format comes from the
            // JobLastWriteTime_DateFormat resource.
            if (input != null)
            {
                DateTime changedTime = input.Value;
                return changedTime.ToLocalTime().ToString(Properties.Resources.JobLastWriteTime_DateFormat);
            }
            return String.Empty;
        }

        /// <summary>
        /// 現在作業中のジョブ名を強調表示する
        /// </summary>
        /// <param name="currentJobName">現作業ジョブ名</param>
        /// <param name="listView">リストビュー</param>
        private static void SetCurrentJob(string currentJobName, ref BaseListView listView)
        {
            // If the current job has no row (-1), selection falls back to index 0, and this also
            // happens when the list is empty.
            var index = GetCurrentJobIndex(currentJobName, listView);
            if (0 <= index && index < listView.Items.Count)
            {
                listView.ScrollToSelectedItems(index);
            }
            else
            {
                listView.ScrollToSelectedItems(0);
            }
        }

        /// <summary>
        /// Returns the index of the first row whose tagged FileName equals the name exactly. It
        /// returns -1 for a null or empty name, a null view, or no match. Rows with a null item or
        /// a non-SyncFileInfo Tag are skipped.
        /// </summary>
        private static int GetCurrentJobIndex(string currentJobName, BaseListView listView)
        {
            if (!String.IsNullOrEmpty(currentJobName) && listView != null)
            {
                for (int index = 0; index < listView.Items.Count; index++)
                {
                    var item = listView.Items[index];
                    if (item != null)
                    {
                        SyncFileInfo jobInfo = item.Tag as SyncFileInfo;
                        if (jobInfo != null && jobInfo.FileName == currentJobName)
                        {
                            return index;
                        }
                    }
                }
            }
            return -1;
        }
        #endregion

        /// <summary>
        /// キャンセルボタン
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            // Closes with false, as the failed job read in OnPaint also does; only a successful
            // sync or a confirmed end closes with true.
            this.CloseAll(false);
        }

        /// <summary>
        /// OK ボタン
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // CheckSelected has already shown the warning when it returns false.
                if (!CheckSelected(this.listView)) { return; }

                var index = this.listView.GetSelectedIndex();
                // Every row added by IntializeListView carries its SyncFileInfo as Tag, so the
                // cast recovers the chosen job.
                var selectedJob = (SyncFileInfo)this.listView.Items[index].Tag;

                var prm = new SynchroPrmIO();
                prm.Read();

                // The local folder is the root plus the job name, mirroring how GetLocalJobLists
                // built entries from subfolders.
                string localDir = System.IO.Path.Combine(prm.PathRootLocal, selectedJob.FileName);

                string remoteFile = string.Empty;
                // TCC and Connect join the SyncTool remote path and the job name with "/". Device
                // treats PathRootLocal as the server root and uses Path.Combine. Any other service
                // value leaves remoteFile empty.
                switch (prm.Service)
                {
                    case SynchroPrmIO.ServiceType.TCC:
                    case SynchroPrmIO.ServiceType.Connect:
                        remoteFile = SyncTool.GetTCCRemotePath(prm) + "/" + selectedJob.FileName;
                        break;
                    case SynchroPrmIO.ServiceType.Device:
                        var serverDir = prm.PathRootLocal;
                        remoteFile = Path.Combine(serverDir, selectedJob.FileName);
                        break;
                }

                // 同期画面を開いて、AccessDBを同期する
                SynchroProgresSynchForm synchroProgresSynchroForm = new SynchroProgresSynchForm(selectedJob, localDir, remoteFile);
                using (synchroProgresSynchroForm)
                {
                    var dialog = synchroProgresSynchroForm.ShowDialog();
                    // A non-OK result that has an error message only shows a warning. A non-OK
                    // result without a message is treated as a conflict and opens the conflict
                    // page with the dialog's ConflictFiles.
                    if (dialog != System.Windows.Forms.DialogResult.OK)
                    {
                        if (!String.IsNullOrEmpty(synchroProgresSynchroForm.ErrorMessage))
                        {
                            MesBox.Show(synchroProgresSynchroForm.ErrorMessage, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            if (this._conflictform == null)
                            {
                                this._conflictform = new SynchroConflictForm(synchroProgresSynchroForm.ConflictFiles, localDir, remoteFile);
                                this.Add(_conflictform);

                            }
                            else
                            {
                                this._conflictform.LocalPath = localDir;
                                this._conflictform.RemotePath = remoteFile;
                                this._conflictform.ConflictFiles = synchroProgresSynchroForm.ConflictFiles;
                            }
                            // Moves to the conflict page whether it was just created or reused.
                            this.MoveToThePage(this._conflictform);
                        }
                    }
                    else
                    {
                        // A successful sync closes with true.
                        this.CloseAll(true);
                    }
                }
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// A selection counts only when the index lies within 0 to Count-1. Otherwise a warning
        /// asks the user to pick a job, and false is returned.
        /// </summary>
        private static bool CheckSelected(BaseListView listView)
        {
            var index = listView.GetSelectedIndex();
            if (0 <= index && index < listView.Items.Count)
            {
                // OK
                return true;
            }
            else
            {
                // NG
                MesBox.Show(Properties.Resources.WarMes_SelectSynchroJob, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// メニューアイテム[終了]押下時の処理
        /// </summary>
        /// <param name="sender">送信元の System.Object</param>
        /// <param name="e">イベントデータを格納しているSystem.EventArgs</param>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // Only a Yes answer closes, and it closes with true; any other answer keeps the
                // form open.
                if (MesBox.Show(Properties.Resources.QueMes_EndSurvey, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which also owns listView because listView was
            // constructed with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SynchronizerForm));
            this.listView = new BaseListView(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.listView);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // listView
            // 
            this.listView.Activation = System.Windows.Forms.ItemActivation.OneClick;
            resources.ApplyResources(this.listView, "listView");
            this.listView.Name = "listView";
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // SynchronizerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "sync";
            this.MenuItemEndVisible = true;
            this.Name = "SynchronizerForm";
            this.PanelBottom = false;
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Container passed to the BaseListView constructor and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private BaseListView listView;
    }
}
