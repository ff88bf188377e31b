/*
 * Opens, switches and clears the working job. JobManager shows the SelectJob dialog, optionally
 * after the user confirms creating a new job. After a new choice it re-initializes coordinates
 * and, when the road package is present, may call a road-manager handler. On failure it empties
 * the job path and closes the DB connection. JobReturn.JobInfo loads a given job file in a fixed
 * order: it opens the DB connection, builds job and point-prefix info, pushes the prefixes to the
 * registry strings and name settings, and opens the log writer. JobTool wraps folder pickers, and
 * the static helpers check disk space and restore a station setup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// JobMgrパッケージ中、ジョブファイルの取扱いを司る本丸です
    /// </summary>
    public class JobManager
    {
        /// <summary>
        /// DataCenterクラスインスタンス
        /// </summary>
        private BaseDataCenter m_Instance;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="instance">DataCenterクラスインスタンスを引き渡ししてください</param>
        public JobManager(BaseDataCenter instance)
        {
            // Kept for the protected JobManagerForm overload, which passes it on to every dialog
            // and cleanup step; no null check is made here or there.
            m_Instance = instance;
        }

        /// <summary>
        /// システムに登録される作業中のジョブ情報を消去
        /// </summary>
        /// <param name="instance">DataCenterクラスインスタンスを引き渡ししてください</param>
        public static void Clear(BaseDataCenter instance)
        {
            // Empties the stored job path and road name. A null instance is accepted and only
            // skips dropping the job info. Unlike ClearJob, the DB connection is left as it is.
            JobInfoPrmIO.JobFullPath = String.Empty;
            RoadInfoPrmIO.SetRoadName(String.Empty);
            if (instance != null)
            {
                instance.JobInfo = null;
            }
        }

        #region JobManagerForm

        /// <summary>
        /// ジョブファイル選択ダイアログを開く
        /// </summary>
        /// <param name="func">道路が一つも登録されていなかった場合に呼ばれるデリゲートを指定</param>
        /// <param name="mode">測定等でジョブを使用する時にTrueにしてください</param>
        /// <param name="newmode">ジョブファイルの新規作成を行う場合Trueにしてください</param>
        /// <param name="JobOnly">ジョブファイルのみ選択</param>
        /// <returns></returns>
        /// <remarks>
        /// [0.9.6]道路未登録時に呼ばれるデリゲ―トが呼び出される条件式を追記
        /// </remarks>
        protected DialogResult JobManagerForm(RoadManagerDelegate func, bool mode, bool newmode, bool JobOnly)
        {
            // The handler is attached only while none is subscribed and roads are wanted, so the
            // first delegate passed stays in place and later calls with a different func do not
            // replace it. With JobOnly set, nothing is attached.
            if (this.OnRoadManager == null && !JobOnly)
            {
                this.OnRoadManager += func;
            }
            return this.JobManagerForm(m_Instance, mode, newmode, JobOnly);
        }
        /// <summary>
        /// ジョブファイル選択ダイアログを開く
        /// </summary>
        /// <param name="instance">DataCenterクラスインスタンスを引き渡ししてください</param>
        /// <param name="mode">測定等でジョブを使用する時にTrueにしてください</param>
        /// <param name="newmode">ジョブファイルの新規作成を行う場合Trueにしてください</param>
        /// <param name="JobOnly">ジョブファイルのみ選択</param>
        /// <returns>ダイアログの戻り値(OKならOK/キャンセルはCancel）</returns>
        private DialogResult JobManagerForm(BaseDataCenter instance, bool mode, bool newmode, bool JobOnly)
        {
            // Cancel is the result for every path that does not reach an OK from SelectJob,
            // including a declined new-job prompt and any exception.
            DialogResult retStatus = DialogResult.Cancel;

            try
            {
                if (newmode)
                {
                    // In new mode the user must answer Yes before the dialog opens. Answering No
                    // clears the current job (path emptied, DB connection closed) and returns
                    // Cancel.
                    if (DialogResult.Yes == MesBox.Show(Resources.MessageCreateNewJob, MessageBoxIcon.Question))
                    {
                        retStatus = SelectJob(instance, mode, newmode, JobOnly);
                    }
                    else
                    {
                        ClearJob(instance);
                    }
                }
                else {
                    retStatus = SelectJob(instance, mode, newmode, JobOnly);
                }
            }
            catch
            {
                // Any exception raised by the dialog or the road step that follows ends here. The
                // read-failure message is shown and the working job is cleared, so no half-opened
                // job stays registered.
                MesBox.Show(Resources.MessageFailReadFile, MessageBoxIcon.Error);
                ClearJob(instance);
            }
            return retStatus;
        }
        /// <summary>
        /// ジョブファイル選択ダイアログを開く
        /// </summary>
        /// <param name="instance">DataCenterクラスインスタンスを引き渡ししてください</param>
        /// <param name="mode">測定等でジョブを使用する時にTrueにしてください</param>
        /// <param name="newmode">ジョブファイルの新規作成を行う場合Trueにしてください</param>
        /// <param name="JobOnly">ジョブファイルのみ選択</param>
        /// <returns>ダイアログの戻り値(OKならOK/キャンセルはCancel）</returns>
        private DialogResult SelectJob(BaseDataCenter instance, bool mode, bool newmode, bool JobOnly) 
        {
            // The dialog is disposed when this block ends, on every return path.
            using (SelectJob dialog = new SelectJob(instance))
            {
                dialog.NewMode = newmode;
                dialog.SelMode = mode;
                // For a new job the current one is cleared before the dialog shows, so the old
                // path and connection are gone even if the user then cancels.
                if (newmode)
                {
                    ClearJob(instance);
                }
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // A different job was chosen, so coordinates are re-initialized for it. The
                    // result is then OK when only a job was asked for, when the road package is
                    // absent, when the road step returns true, or when mode is false. Only mode
                    // true together with a false road step falls through to Cancel.
                    if (!dialog.SameJob)
                    {
                        instance.CoordinateControlList.InitialCoordinate(instance, true);

                        Cursor.Current = Cursors.Default;
                        if (JobOnly)
                        {
                            return DialogResult.OK;
                        }

                        if (!AppPackageTool.CheckPackageRoad())
                        {
                            return DialogResult.OK;
                        }

                        if (SelectRoadManager(instance))
                        {
                            return DialogResult.OK;
                        }
                        else
                        {
                            // Example: with mode true (job used for measuring), a road step
                            // returning false gives Cancel; the same road result with mode false
                            // still gives OK.
                            if (!mode)
                            {
                                return DialogResult.OK;
                            }
                        }
                    }
                    else
                    {
                        // Reselecting the job that is already open skips re-initialization and
                        // counts as OK.
                        Cursor.Current = Cursors.Default;
                        return DialogResult.OK;
                    }
                }

                // Reached when the dialog is not OK, or in the measuring-mode case above; the
                // cursor is reset on each exit path.
                Cursor.Current = Cursors.Default;
                return DialogResult.Cancel;
            }
        }
        /// <summary>
        /// ファイル操作失敗時等に呼び出される事を想定し、
        /// システムに登録される作業中のジョブファイル関連情報を消去
        /// </summary>
        private void ClearJob(BaseDataCenter instance)
        {
            // Leaves JobInfo and the road name untouched, unlike the static Clear.
            JobInfoPrmIO.JobFullPath = String.Empty;
            instance.DBConnection.Close();
        }
        /// <summary>
        /// 道路が登録されている場合に道路管理のデリゲートを呼び出す
        /// </summary>
        /// <returns></returns>
        private bool SelectRoadManager(BaseDataCenter instance)
        {
            // Reads the alignment list from the open job's database, so it needs the connection
            // opened by the dialog. An empty list returns true and no handler is called. Otherwise
            // the handler's result is returned, or false when none is subscribed.
            List<DbAlignment> alignList = DbAlignment.GetAlignmentListFromDB(instance.DBConnection);
            if (alignList.Count <= 0)
            {
                return true;
            }
            else
            {
                return this.OnRoadManager == null ? false : this.OnRoadManager();
            }
        }

        #endregion

        /// <summary>
        /// ディスクの空き容量をチェックする
        /// </summary>
        /// <param name="path">チェックするパス</param>
        /// <returns>空き容量が十分、または続行が選択された場合True</returns>
        public static bool CheckDiskFreeSpace(string path)
        {
            // Free space is compared with a required size in MB. That size is 1 MB for a USB
            // memory path or when the reported flash size is 128, and 70 MB otherwise.
            ulong freeBytesAvailable = 0;
            ulong totalBytes = 0;
            ulong totalFreeBytes = 0;
            // A path that is not an existing directory, such as a job file path, is replaced by
            // its parent directory before the query.
            if (!Directory.Exists(path))
            {
                path = Path.GetDirectoryName(path);
            }
            bool succeeded = Win32API.GetDiskFreeSpaceEx(path, ref freeBytesAvailable, ref totalBytes, ref totalFreeBytes);
            ulong flashSize = Win32API.GetFlashSize();
            // If the space query fails or the flash size is 0, the error message is shown and
            // false is returned.
            if (succeeded && flashSize > 0)
            {
                ulong requiredMegaBytes;
                if (JobInfoPrmIO.IsUSBMemoryPath(path))
                {
                    requiredMegaBytes = 1;
                }
                else
                {
                    requiredMegaBytes = (flashSize == 128) ? 1UL : 70UL;
                }
                ulong megaByte = 1048576;
                // Band check: free space of at least the required size but under the required size
                // plus 2 MB asks the user. With 70 MB required, 71 MB free prompts (Yes gives
                // true) and 69 MB free shows the error and gives false. 72 MB or more returns true
                // silently.
                if (requiredMegaBytes * megaByte <= freeBytesAvailable && freeBytesAvailable < (requiredMegaBytes + 2) * megaByte)
                {
                    if (DialogResult.Yes == MesBox.Show(Resources.MessageLowDiskFreeSpace, MessageBoxIcon.Question))
                    {
                        return true;
                    }
                    return false;
                }
                if (freeBytesAvailable < requiredMegaBytes * megaByte)
                {
                    MesBox.Show(Resources.MessageNoDiskFreeSpace, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            MesBox.Show("Insufficient Disk Space!", MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// ジョブフォルダのディスク空き容量をチェックする
        /// </summary>
        /// <returns>空き容量が十分、または続行が選択された場合True</returns>
        public static bool CheckDiskFreeSpace()
        {
            // Checks the volume that holds the job folder given by JobInfoPrmIO.
            return CheckDiskFreeSpace(JobInfoPrmIO.GetJobPath());
        }

        #region private

        /// <summary>
        /// 道路が一つも登録されていなかった場合に呼ばれる事を想定したデリゲート
        /// </summary>
        /// <returns></returns>
        protected delegate bool RoadManagerDelegate();
        /// <summary>
        /// 道路が一つも登録されていなかった場合に呼ばれる事を想定したデリゲート用変数
        /// </summary>
        private event RoadManagerDelegate OnRoadManager;

        #endregion
    }

    /// <summary>
    /// JobManagerPackageに関連するツール類
    /// </summary>
    /// <remarks>
    /// [0.9.6]Submitしてない新規作成分ソースを追加
    /// </remarks>
    public class JobTool
    {

        /// <summary>
        /// ジョブファイル選択ダイアログ表示
        /// </summary>
        /// <returns></returns>
        public static string FolderDialog(string initialPath, string initialPathUSB)
        {
            try
            {
                // After ShowDialog the folder is read back from InitialDirectory whatever the
                // dialog result was. An exception is shown and gives an empty string.
                FilerForm form = new FilerForm();
                form.FileChoice = FilerForm.ChoceType.Folder;
                form.InitialDirectory = initialPath;
                form.InitialDirectoryUSB = initialPathUSB;
                form.FilterIndex = 0;

                form.ShowDialog();

                return form.InitialDirectory;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// USBジョブファイル選択ダイアログ表示
        /// </summary>
        /// <returns></returns>
        public static string FolderDialogUSB(string initialPath, string initialPathUSB)
        {
            try
            {
                FilerForm form = new FilerForm();
                form.FileChoice = FilerForm.ChoceType.Folder;
                form.InitialDirectory = initialPath;
                form.InitialDirectoryUSB = initialPathUSB;
                // Same as FolderDialog, except that USBOnly is set before the dialog is shown.
                form.USBOnly = true;
                form.FilterIndex = 0;

                form.ShowDialog();

                return form.InitialDirectory;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            return string.Empty;
        }

    }

    /// <summary>
    /// 各データをアプリケーションに戻すためのクラス
    /// Navigation系から呼ばれる場合があるため、JobManagerPackageの派生ではない
    /// </summary>
    public class JobReturn
    {
        /// <summary>
        /// ジョブファイル選択時に実行される処理
        /// </summary>
        /// <param name="dataCenter"></param>
        /// <param name="fullPath"></param>
        /// <returns></returns>
        /// <remarks>
        /// [0.9.6]ログファイルのパス設定を(InitialLogWiterへ)後ろへ持っていったためここを修正
        /// </remarks>
        public static bool JobInfo(DataCenter dataCenter, string fullPath)
        {
            #region 指定されたジョブファイルの存在チェック

            // The existence check runs only when both arguments are set; a missing file warns and
            // returns false. With a null dataCenter or an empty path the call goes on to
            // InitialInstance, and each later step then returns false without acting.
            if (dataCenter != null && !string.IsNullOrEmpty(fullPath))
            {
                if (!File.Exists(fullPath))
                {
                    MesBox.Show(Resources.MessageNoJobFile, MessageBoxIcon.Warning);
                    return false;
                }
            }

            #endregion

            try
            {
                bool IsSame = false;

                // When InitialInstance returns false the method returns true without opening
                // anything. A false result from JobInfo therefore means only a missing file or an
                // exception. IsSame is filled in by the call but not read here.
                if (!SelectJob.InitialInstance(fullPath, dataCenter, ref IsSame))
                {
                    return true;
                }

                Cursor.Current = Cursors.WaitCursor;

                // Order matters: InitialPrefix builds JobInfo from the connection opened first and
                // skips its work without it, and the log path is derived only after the job path
                // has been stored.
                InitialDBConnection(ref dataCenter, fullPath);        // DBコネクションの作成
                InitialPrefix(ref dataCenter, fullPath);              // ポイントプレフィックス情報の初期化
                InitialLogWiter(dataCenter, fullPath);                // ログファイルの作成

                Cursor.Current = Cursors.Default;

                return true;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                ExceptionMessage.Show(ex);
                return false;
            }
        }

        /// <summary>
        /// DBコネクションの作成
        /// </summary>
        /// <param name="dataCenter"></param>
        /// <returns></returns>
        private static bool InitialDBConnection(ref DataCenter dataCenter, string fullPath)
        {

            if (dataCenter != null && !string.IsNullOrEmpty(fullPath))
            {
                // Opens a connection for the file and records it as a recent job. It then stores
                // it as the current job path and re-initializes coordinates for the opened job.
                dataCenter.DBConnection = new DBConnection(fullPath);
                dataCenter.DBConnection.Open();
                RecentJobInfo.JobInfo(fullPath);

                JobInfoPrmIO.JobFullPath = fullPath;
                dataCenter.CoordinateControlList.InitialCoordinate(dataCenter, true);

                return true;
            }

            return false;
        }

        /// <summary>
        /// ポイントプレフィックス情報の初期化
        /// </summary>
        /// <param name="dataCenter"></param>
        /// <returns></returns>
        private static bool InitialPrefix(ref DataCenter dataCenter, string fullPath)
        {
            if (dataCenter != null && dataCenter.DBConnection != null && !string.IsNullOrEmpty(fullPath))
            {
                // JobInfo is assigned before _SetPrefix because that method reads
                // dataCenter.JobInfo.PointDspStyle. The Prefix set here is then replaced by the
                // one _SetPrefix reads back.
                JobInfo params1 = new JobInfo(dataCenter.DBConnection);
                PointPrefixInfo params2 = new PointPrefixInfo(fullPath);
                dataCenter.Prefix = params2;
                dataCenter.JobInfo = params1;

                _SetPrefix(dataCenter);

                // The job's display style is also saved as the last used style.
                RoadInfoPrmIO.SetLastUsePointDspStyle(params1.PointDspStyle);
                return true;
            }

            return false;
        }

        /// <summary>
        /// ポイントプレフィックスをレジストリと名称設定へ反映する
        /// </summary>
        /// <param name="dataCenter"></param>
        private static void _SetPrefix(DataCenter dataCenter)
        {
            // Registry strings go to consecutive slots starting at 12. The NO slot is written only
            // for CumulativeDist (a fixed "K") and for the default styles (the job's NO prefix).
            // The three SP/SK styles skip it, so the IP prefix lands in slot 12 instead of 13 and
            // the rest shift by one. CumulativeDist and the SP/SK styles blank the NO prefix.
            PointPrefixInfo data = SelectJob.GetPointPrefixInfo(dataCenter);
            int i = 12;

            switch (dataCenter.JobInfo.PointDspStyle)
            {
                case PointDspStyle.CumulativeDist:
                    RegString.SetRegString(i++, "K");
                    data.PrefixNO = "";
                    break;

                case PointDspStyle.SP_CumulativeDist:

                case PointDspStyle.SK_3digit:
                    data.PrefixNO = "";
                    break;

                case PointDspStyle.SK_2digit:
                    data.PrefixNO = "";
                    break;

                default:
                    RegString.SetRegString(i++, data.PrefixNO);
                    break;
            }

            // The remaining prefixes are followed by the BP and EP resource strings and a final
            // empty string. That makes 10 slots in total, or 9 when the NO slot is skipped.
            RegString.SetRegString(i++, data.PrefixIP);
            RegString.SetRegString(i++, data.PrefixBC);
            RegString.SetRegString(i++, data.PrefixEC);
            RegString.SetRegString(i++, data.PrefixKA);
            RegString.SetRegString(i++, data.PrefixKE);
            RegString.SetRegString(i++, data.PrefixSP);
            RegString.SetRegString(i++, Resources.BP);
            RegString.SetRegString(i++, Resources.EP);
            RegString.SetRegString(i++, "");

            dataCenter.Prefix = data;

            // The name settings are read and then updated with the style, the possibly blanked NO
            // prefix and a pitch of 20. Writing them back keeps the other stored name settings.
            NamePrmIO prmIO = new NamePrmIO();
            prmIO.Read();
            prmIO.PntDspStyle = dataCenter.JobInfo.PointDspStyle;
            prmIO.PrefixNO = data.PrefixNO;
            prmIO.Pitch = (Distance)20d;
            prmIO.Write();
        }

        /// <summary>
        /// ログファイルの作成
        /// </summary>
        /// <param name="dataCenter"></param>
        /// <returns></returns>
        private static bool InitialLogWiter(DataCenter dataCenter, string fullPath)
        {
            if (dataCenter != null && !string.IsNullOrEmpty(fullPath))
            {
                // The log file sits beside the job file, with the same name and the log extension.
                // Its path is stored before the writer is created.
                string LogFileFullPath = Path.ChangeExtension(fullPath, JobInfoPrmIO.LogFileExt);
                JobInfoPrmIO.LogFileFullPath = LogFileFullPath;
                #region ログライターの初期化

                //--------------------------------------------------------
                try
                {
                    dataCenter.LogWriter = LogWriter.Create(LogFileFullPath);
                }
                catch
                {
                    // If creating the writer throws, the current cursor is saved and the user is
                    // warned. The file is then repaired and creation is tried once more; a second
                    // failure propagates to the caller.
                    Cursor curCursor = Cursor.Current;
                    Cursor.Current = Cursors.Default;
                    MesBox.Show(Resources.MessageLogRepair, MessageBoxIcon.Warning);
                    LogWriter.Repair(LogFileFullPath);
                    dataCenter.LogWriter = LogWriter.Create(LogFileFullPath);
                    Cursor.Current = curCursor;
                }
                // A job-open record carrying the current distance, angle, temperature and pressure
                // units is written for the current station.
                if (dataCenter.LogWriter != null)
                {
                    new LogRecord(dataCenter.LogWriter, dataCenter.CurrentStation).
                    LogJobOpen(ConstantData.DistanceUnit, ConstantData.AngleUnit, ConstantData.TemperatureUnit, ConstantData.PressureUnit);
                }
                //--------------------------------------------------------

                #endregion
                return true;
            }

            return false;
        }

        /// <summary>
        /// HAオフセット情報が設定されている場合、器械制御を生成・破棄する
        /// </summary>
        /// <param name="haOffset"></param>
        /// <returns></returns>
        public static bool HAOffsetInfo(Angle haOffset)
        {
            // When the offset is set, a TSControl is created and disposed at once; nothing else
            // uses the offset, and the result is always true.
            if (haOffset != Angle.DataEmpty)
            {
                using (TSControl tsControl = new TSControl(new System.ComponentModel.Container()))
                {
                }
            }
            return true;
        }

        /// <summary>
        /// 器械設置情報を器械へ設定する
        /// </summary>
        /// <param name="dataCenter">データセンタ</param>
        /// <param name="stationID">器械ID</param>
        /// <param name="stationUseCPandBM">器械局が使用中に使用する基準点と後視点最後に使った点を使用するかどうか</param>
        /// <returns></returns>
        public static bool StationInfo(DataCenter dataCenter, int stationID, bool stationUseCPandBM)
        {
            // Returns false for a null data center or a station ID of 0 or less. Otherwise it
            // returns true whether or not the setup was restored. A setup that is too old only
            // shows a warning and leaves CurrentStation unchanged.
            if ((dataCenter != null) && (stationID > 0))
            {
                Station data = StationControl.SearchDB(dataCenter,stationID);
                if (CheckStationDateTime(data))
                {
                    // Copying the found setup, then setting the control/BM flag, then marking
                    // setup done restores the station as set up.
                    dataCenter.CurrentStation.Copy(data);         // データを渡す
                    dataCenter.CurrentStation.SetIsUseControlAndBMPoint(stationUseCPandBM);
                    dataCenter.CurrentStation.SetSetupDone(true);
                    return true;
                }
                else
                {
                    MesBox.Show("24時間以上前に設置した古い器械設置情報のため、シャットダウン前の状態には戻せません。", MessageBoxIcon.Warning);
                    return true;
                }
            }
            return false;
        }
        private static bool CheckStationDateTime(Station data)
        {
            // TimeSpan.Days truncates, so anything under 24 hours passes: 23 h 59 min gives 0 days
            // (true) and 24 h gives 1 (false). A setup date in the future gives a negative span
            // and also passes.
            TimeSpan timeSpan = DateTime.Now - data.SetupDate;
            return timeSpan.Days < 1;
        }
    }
 }
