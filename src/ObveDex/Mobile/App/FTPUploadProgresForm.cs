/*
 * Collects log files from the device, zips them, and uploads the archive over FTP while a modal
 * dialog shows progress. The form's first paint starts the background worker and a 200 ms timer.
 * The worker's DoWork runs the whole job on another thread: it checks the network, downloads and
 * parses a management file that may change the FTP host and CGI format, builds the zip with
 * MakeZip and calls DoFTP up to three times. Each timer tick reports a new bar position through
 * the worker, and ProgressChanged writes it to the bar on the UI thread. RunWorkerCompleted stops
 * the timer and sets DialogResult, which closes the form; callers then read ErrorMessage or
 * SuccessMessage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.UIParts;
using Ionic.Zip;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// SDカード上のログを自動アップロードするダイアログ。
    /// </summary>
    public partial class FTPUploadProgresForm : Form
    {
        #region constant

        // FTPサーバー基本情報
        private static readonly string _BASEURL = "logs.example";
        /// <summary>
        /// Connection settings that DoFTP passes to FTP. The host is taken from _URL, not from here
        /// directly.
        /// </summary>
        private static readonly int _PORT = 10021;
        private static readonly string _USER = "<FTP_USER>";
        private static readonly string _PASS = "<FTP_PASSWORD>";

        // HTTP GET認証情報
        private static readonly string _AUTHUSER = "<AUTH_USER>";
        /// <summary>
        /// HTTP credentials used both to download the management file and for the CGI request in
        /// DoCGI.
        /// </summary>
        private static readonly string _AUTHPASS = "<AUTH_PASSWORD>";

        // 密結合先サーバー情報
        private static readonly string _BASECGIURL = "https://logs.example/cgi-bin3/sendmailx.cgi?TYPE={0}&SN={1}&NAME={2}";
        /// <summary>
        /// SetFTPInfo downloads the management document from this address and saves it under
        /// _MANAGEFILE, a relative name. DoWork's finally block deletes that local copy on every
        /// path.
        /// </summary>
        private static readonly string _MANAGEURL = "https://logs.example/uploads/logfiles/manage.xml";
        private static readonly string _MANAGEFILE = "manage.xml";

        // ログファイル(エラーファイル)
        private static readonly string[] _ErrorTextList = new string[]{
            @"\error.txt",
            @"\error1.txt"
        };

        // ログファイル(エラーファイルを格納したディレクトリ)
        private static readonly string[] _ErrorDirectoryList = new string[]{
            @"\NTLogs"
        };

        #endregion

        /// <summary>
        /// 進捗表示中のスレッドの排他制御用。
        /// </summary>
        private bool _backgroundWorkerStarted;

        /// <summary>
        /// 現在の進捗率
        /// </summary>
        /// <remarks>
        /// ProgressReporCallback()よりアクセスされる。
        /// 外部からのアクセスが来るたびにおおむねインクリメント方向にしか移動しない。
        /// </remarks>
        private int _percentCompletedField;

        /// <summary>
        /// 進捗者側で指定された、 達成予定の進捗率
        /// </summary>
        /// <remarks>
        /// ProgressReporCallback()よりアクセスされる。
        /// 外部からのアクセスが来るたびにおおむねインクリメント方向にしか移動しない。
        /// </remarks>
        private int _percentNextField = 5;

        /// <summary>
        /// 一定時間ごとに進捗者を歩かせるときの、 １回あたりの歩幅。
        /// </summary>
        /// <remarks>
        /// 進捗者に設定されるものは、 これと、 _percentNextに格納された達成予定値のうち
        /// 小さい方が、 _progressValueに足される。
        /// </remarks>
        private int _progressStepField = 5;

        /// <summary>
        /// 進捗者の現在位置。
        /// </summary>
        private int _progressValueField;

        /// <summary>
        /// 進捗表示が動作中かどうか。 trueの間は動作中である。
        /// </summary>
        private volatile bool _timerEnable;

        /// <summary>
        /// FTP上限リトライ数
        /// </summary>
        /// <remarks>
        /// 指定された回数の限り、 ログ送信時にリトライを行う
        /// </remarks>
        private readonly int _RetryCount = 2;

        /// <summary>
        /// タイマー処理間隔
        /// </summary>
        private readonly int IntervalTime = 200;

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        public string ErrorMessage
        {
            // Empty after Init. DoWork sets it when there is no network, when every upload attempt
            // fails, or when an exception is caught.
            get;
            private set;
        }

        /// <summary>
        /// 送信完了メッセージ
        /// </summary>
        public string SuccessMessage
        {
            // DoWork sets it to the success text at the start and replaces it with the no-file
            // text when MakeZip returns an empty path. Failure paths leave the success text in
            // place, so DialogResult tells which message applies.
            get;
            private set;
        }

        /// <summary>
        /// FTPオブジェクト
        /// </summary>
        private FTP _FTP
        {
            // DoFTP replaces this with a new instance on each call and disconnects it in that
            // call's finally block. UploadFile sends through whichever instance is current.
            get;
            set;
        }

        /// <summary>
        /// 接続先URL
        /// </summary>
        private string _URL
        {
            // FTP host for DoFTP. Init sets it to _BASEURL, and SetFTPInfo overwrites it only when
            // the management file yields both a URL and a CGI.
            get;
            set;
        }

        /// <summary>
        /// 接続先CGI
        /// </summary>
        private string _CGI
        {
            // Format string with three slots, filled by DoCGI with series name, serial number and
            // file path. It follows the same source rules as _URL.
            get;
            set;
        }

        public FTPUploadProgresForm()
        {
            // Init only sets defaults. No work starts here; the worker waits for the first paint.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// このフォームの場所と、 ProgressBarの初期状態を設定する。
        /// さらにBackgroundWorkerのSynchronizationObjectをthisに設定する。
        /// </summary>
        private void form_Load(object sender, EventArgs e)
        {
            if (DesignSupport.IsDesignMode)
            {
                return;
            }

            // 表示位置を調整する
            this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
            // Together with the line above, this centres the form in the primary screen's working
            // area. For example, a 320-high area and a 100-high form give Top = 110.
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;

            // A maximum of 100 matches SetProgressBar, which never writes a value above 100.
            progressBar.Maximum = 100;

            // tinyBackgroundWorkerのためにcalled threadを記録しておく
            this.tinyBackgroundWorker.SynchronizationObject = this;
        }

        /// <summary>
        /// 表示開始時の処理
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);

                if (DesignSupport.IsDesignMode)
                {
                    return;
                }

                // Only the first paint gets past this check; every later repaint just draws.
                if (!this._backgroundWorkerStarted)
                {
                    // This prevents usage of worker again.
                    // It is not allowed to call RunWorkerAsync() again for workers
                    // unless it finishes because the background worker is already busy.
                    this._backgroundWorkerStarted = true;

                    if (!this.tinyBackgroundWorker.IsBusy)
                    {
                        // サブスレッドを別スレッドで動かそう
                        tinyBackgroundWorker.RunWorkerAsync();

                        // プログレス動作
                        timer.Interval = IntervalTime;
                        // With a 200 ms interval and a step of 5, a sweep from 0 to 100 takes 20
                        // ticks, about 4 seconds.
                        timer.Enabled = true;
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            return;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Ticks do nothing once cancellation is pending or while _timerEnable is false.
                if (this._timerEnable && this.tinyBackgroundWorker.CancellationPending != true)
                {
                    // Example: a current value of 45 reports 50. ProgressChanged stores 50 back
                    // into _progressValueField, so the next tick reports 55.
                    int nextProgressValue = this._progressValueField + this._progressStepField;
                    this.tinyBackgroundWorker.ReportProgress(nextProgressValue);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void form_Closed(object sender, EventArgs e)
        {
            this.Font = null;
        }
        
        private void tinyBackgroundWorker_DoWork(object sender, TinyDoWorkEventArgs e)
        {
            try
            {
                // プログレスバーによる進捗表示
                ProgressReportCallback(0, 5, true);
                // The call above matches the initial _percentCompletedField 0 and
                // _percentNextField 5. It therefore returns early after only setting _timerEnable
                // to true, which lets timer ticks advance the bar.
                SuccessMessage = Properties.Resources.Mes_FTPLogSuccess;

                // ネットワークに接続していない場合は終了
                if (!NetworkUtility.IsConnectedToInternet())
                {
                    // Without a network no archive is built. The run ends marked cancelled, with
                    // the no-network message.
                    e.Cancel = true;
                    ErrorMessage = Properties.Resources.WarMes_NotUseNetwork;
                    return;
                }

                // FTP情報を取得する
                SetFTPInfo();

                // デバイス情報を取得する
                DeviceInfo deviceInfo = new DeviceInfo();
                // SetFTPInfo above leaves _URL and _CGI at their defaults if the download or parse
                // fails, and the upload continues either way.
                deviceInfo.GetCurrentInformation();

                // MakeZip returns an empty path both when there is nothing to send and when it
                // caught an exception.
                string filePath = MakeZip(deviceInfo);
                if (string.IsNullOrEmpty(filePath))
                {
                    // Nothing to upload is not an error: the run completes normally with the
                    // no-file text as its message.
                    SuccessMessage = Properties.Resources.WarMes_FTPNotExistFile;
                    return;
                }

                // With _RetryCount 2 there are at most three attempts. A failure at tryCount 0
                // becomes 1, a failure at 1 becomes 2, and a failure at 2 ends the run.
                int tryCount = 0;

                // ファイルを送信する
                while (!DoFTP(filePath))
                {
                    // 実行制限回数を超えた場合は、終了する
                    if (tryCount == _RetryCount)
                    {
                        // After the last failed attempt the local zip is removed, so no archive is
                        // left behind.
                        e.Cancel = true;

                        // 作成したファイルを削除しておく
                        DeleteFile(filePath);

                        ErrorMessage = Properties.Resources.Mes_FTPLogFaile;
                        return;
                    }
                    // Waits 3 seconds before each retry.
                    System.Threading.Thread.Sleep(3000);
                    tryCount++;
                }

                //  進捗が100%に到達していなかったら、 最後に100%を表示させる
                if (_progressValueField < 100)
                {
                    // 100 is not above 100, so SetProgressBar shows a full bar rather than
                    // wrapping to 0.
                    tinyBackgroundWorker.ReportProgress(100);
                }

                // ひとたび100%を表示するまで、 少し時間をおく
                System.Threading.Thread.Sleep(200);
            }
            catch (Exception ex)
            {
                // Any exception marks the run cancelled with the failure message. The finally
                // block still deletes the management file.
                e.Cancel = true;
                ErrorMessage = Properties.Resources.Mes_FTPLogFaile;
                ExceptionMessage.Show(ex);
            }
            finally
            {
                // 取得した接続情報ファイルを削除する
                DeleteFile(_MANAGEFILE);
            }
        }

        private void tinyBackgroundWorker_ProgressChanged(object sender, TinyProgressChangedEventArgs e)
        {
            try
            {
                // Storing the reported value is what lets the next timer tick continue from it.
                // The bar itself is updated on the UI thread through Invoke.
                Interlocked.Exchange(ref _progressValueField, e.ProgressPercentage);
                base.Invoke(new TinyProgressChangedEventHandler(SetProgressBar), new Object[] { sender, e });

                // 100%を超えたら、 progressBarのTimerを止める
                if (this._timerEnable && this._percentCompletedField == 100)
                {
                    // _percentCompletedField changes only through ProgressReportCallback, so this
                    // stop only happens after a caller reports 100 there.
                    this.timer.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// With the timer driving progress, a value above 100 wraps the bar and the stored position
        /// to 0. For example, 100 plus a step of 5 gives 105, the bar shows 0, and the next tick
        /// reports 5, so the bar cycles. Without the timer, values above 100 are clamped to 100.
        /// </summary>
        private void SetProgressBar(object sender, TinyProgressChangedEventArgs e)
        {
            // 100%を超えたら0に落とす
            if (this._timerEnable && e.ProgressPercentage > 100)
            {
                this.progressBar.Value = 0;
                this._progressValueField = 0;
            }
            else if (e.ProgressPercentage > 100)
            {
                this.progressBar.Value = 100;
            }
            else
            {
                this.progressBar.Value = e.ProgressPercentage;
            }
        }

        private delegate void funcDelegate(DialogResult result);

        /// <summary>
        /// The timer is stopped first so that no tick reports progress after the worker has
        /// finished.
        /// </summary>
        private void tinyBackgroundWorker_RunWorkerCompleted(object sender, TinyRunWorkerCompletedEventArgs e)
        {
            try
            {
                funcDelegate d = new funcDelegate(SetReult);

                // first Stop timer
                this.timer.Enabled = false;

                // An error maps to Abort and cancellation to Cancel. Everything else maps to OK,
                // including the no-file case.
                if (e.Error != null)
                {
                    Cursor.Current = Cursors.Default;

                    // Error
                    MesBox.Show(e.Error.Message, MessageBoxIcon.Error);
                    base.Invoke(d, new Object[] { DialogResult.Abort });
                }
                else if (e.Cancelled)
                {
                    // Cancel
                    base.Invoke(d, new Object[] { DialogResult.Cancel });
                }
                else
                {
                    // OK
                    base.Invoke(d, new Object[] { DialogResult.OK });
                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #region プログレスバー表示
        /// <summary>
        /// ダイアログの結果を設定して、このフォームを閉じる。
        /// </summary>
        private void SetReult(DialogResult result)
        {
            // Setting DialogResult on a form shown with ShowDialog closes it.
            this.DialogResult = result;
        }

        /// <summary>
        /// プログレス状態を伝える。
        /// </summary>
        /// <param name="percentCompleted">現在の進捗</param>
        /// <param name="percentNext">そのうち達成予定値</param>
        /// <param name="enable">timerで進捗を進めるならtrue</param>
        protected void ProgressReportCallback(int percentCompleted, int percentNext, bool enable)
        {
            // The enable flag is stored even when the rest of the call is ignored as a duplicate.
            this._timerEnable = enable;

            //  同じ状態が来たら、 無視する。
            if (this._percentCompletedField == percentCompleted && this._percentNextField == percentNext)
            {
                // Reporting the same completed/next pair again changes nothing and reports
                // nothing.
                return;
            }

            Interlocked.Exchange(ref _percentCompletedField, percentCompleted);
            Interlocked.Exchange(ref _percentNextField, percentNext);

            // The bar position only moves forward here. A completed value below the current
            // position keeps the current position.
            if (percentCompleted >= this._progressValueField)
            {
                Interlocked.Exchange(ref _progressValueField, percentCompleted);
            }

            // Example: completed 20, next 40, position 10 and step 5. The position becomes 20 and
            // the report is min(25, 40) = 25, so a step never passes the announced target.
            int nextProgressValue = Math.Min(this._progressValueField + this._progressStepField, this._percentNextField);
            this.tinyBackgroundWorker.ReportProgress(nextProgressValue);
        }

        /// <summary>
        /// FTPの実行を中断する場合はtrue、 続行する場合はfalseを返す。
        /// </summary>
        /// <returns>中断していればtrue</returns>
        protected bool ProgressCanceledCallback()
        {
            // Returns true once cancellation has been requested on the worker.
            return this.tinyBackgroundWorker.CancellationPending;
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 変数を初期化する
        /// </summary>
        private void Init()
        {
            // FTP情報
            _URL = _BASEURL;
            _CGI = _BASECGIURL;

            ErrorMessage = String.Empty;
        }

        /// <summary>
        /// FTP接続情報を取得する
        /// </summary>
        /// <returns></returns>
        private bool SetFTPInfo()
        {
            // Returns false if the download fails or the file lacks a usable FTP URL and CGI. In
            // both cases _URL and _CGI keep their previous values.
            bool ret = false;

            // ファイルを取得する
            ret = NetworkUtility.MakeFileByHttpGetResponse(_MANAGEURL, _AUTHUSER, _AUTHPASS, true, _MANAGEFILE);
            if (!ret)
            {
                return false;
            }

            string url = null;
            string cgi = null;

            // ファイルを解析する
            if ((ret = XmlTool.GetSiteInfo(_MANAGEFILE, ref url, ref cgi)) == true)
            {
                _URL = url;
                _CGI = cgi;
            }

            return ret;
        }

        /// <summary>
        /// FTP接続を行う
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private bool DoFTP(string path)
        {
            // An empty path fails immediately, without connecting.
            if (String.IsNullOrEmpty(path))
            {
                return false;
            }

            try
            {
                // Any earlier instance is simply dropped, so each attempt works on a fresh
                // connection.
                if (_FTP != null)
                {
                    this._FTP = null;
                }

                // FTPの設定値
                this._FTP = new FTP(_URL);
                this._FTP.Port = _PORT;
                this._FTP.ConnectionTimeout = 10000; // メッセージ待ちのタイムアウトなど、タイムアウトが必要な処理に対して有効。タイムアウトになると、例外発生。

                // FTP Connect
                if (!_FTP.Connect(_USER, _PASS))
                {
                    return false;
                }

                // FTP logfilesディレクトリへ移動
                if (!_FTP.ChangeDirectory("logfiles"))
                {
                    // Uploads always go into the remote "logfiles" directory. Failing to enter it
                    // counts as a failed attempt.
                    return false;
                }

                // ファイルアップロード
                if (!UploadFile(path))
                {
                    return false;
                }
            }
            catch
            {
                // Any exception during connect, directory change or upload becomes false, so
                // DoWork's retry loop can try again.
                return false;
            }
            finally
            {
                // Runs on every exit path, including the early false returns.
                _FTP.Disconnect();
            }

            return true;
        }

        /// <summary>
        /// CGIを実行する
        /// </summary>
        /// <param name="path"></param>
        /// <param name="deviceInfo"></param>
        /// <returns></returns>
        private bool DoCGI(string path, DeviceInfo deviceInfo)
        {
            // Builds the request from the _CGI format. For example, "X?TYPE={0}&SN={1}&NAME={2}"
            // with series "A", serial "1" and path "f.zip" gives "X?TYPE=A&SN=1&NAME=f.zip".
            if (String.IsNullOrEmpty(path))
            {
                return false;
            }

            // CGIのURLを作成する
            string cgiURL = string.Format(_CGI, deviceInfo.SeriesName, deviceInfo.SerialNumber, path);

            return NetworkUtility.HttpSendGetMethod(cgiURL, _AUTHUSER, _AUTHPASS, true);
        }

        /// <summary>
        /// ファイルをアップロードする
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private bool UploadFile(string path)
        {
            try
            {
                // A missing file counts as a failed upload rather than an error.
                if (!System.IO.File.Exists(path))
                {
                    return false;
                }

                bool ret = false;

                // The using block closes the stream even if SendFile throws.
                using (System.IO.FileStream fs = System.IO.File.OpenRead(path))
                {
                    // ファイルアップロード
                    ret = _FTP.SendFile(fs, path);
                    fs.Close();
                }

                // The local zip is deleted only after a successful send. A failed send keeps it
                // for the next attempt.
                if (ret)
                {
                    // 送信済みのファイルを削除しておく
                    DeleteFile(path);
                }

                return ret;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 指定したファイルが存在する場合、そのファイルを削除する
        /// </summary>
        /// <param name="path">ファイルパス</param>
        private void DeleteFile(string path)
        {
            // Null, empty and nonexistent paths are ignored, so callers can call this without
            // checking first.
            if (String.IsNullOrEmpty(path))
            {
                return;
            }

            if (System.IO.File.Exists(path))
            {
                System.IO.File.Delete(path);
            }
        }

        /// <summary>
        /// 圧縮ファイルを作成する
        /// </summary>
        /// <param name="deviceInfo">HMDのデバイス情報</param>
        /// <returns></returns>
        private string MakeZip(DeviceInfo deviceInfo)
        {
            try
            {
                bool hasUpLoadFile = false;

                // Entry names in the archive are encoded as Shift_JIS.
                using (ZipFile zip = new Ionic.Zip.ZipFile(System.Text.Encoding.GetEncoding("shift_jis")))
                {
                    // 圧縮率
                    zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;

                    // errorファイル：error.txt、error1.txt
                    foreach (string path in _ErrorTextList)
                    {
                        // エラーログが存在するか確認する
                        // 存在しない場合は、送信不要
                        if (!System.IO.File.Exists(path))
                        {
                            continue;
                        }

                        // An empty directory argument stores each error file at the archive root.
                        zip.AddFile(path, "");
                        hasUpLoadFile = true;
                    }

                    // logファイル：NTLogs配下
                    List<string> dirList = new List<string>();

                    foreach (string path in _ErrorDirectoryList)
                    {
                        // データログが存在するか確認する
                        if (!System.IO.Directory.Exists(path))
                        {
                            continue;
                        }

                        // ディレクトリ配下の全ファイルをコピーする
                        System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(path);
                        // The files are zipped from a copy in a sibling directory; for example,
                        // "\NTLogs" is copied into "\NTLogs_tmp".
                        string tmpPath = path + "_tmp";

                        if (!System.IO.Directory.Exists(tmpPath))
                        {
                            System.IO.Directory.CreateDirectory(tmpPath);
                        }

                        // ディレクトリ配下のファイルをコピーする
                        System.IO.FileInfo[] fileInfos = dirInfo.GetFiles();

                        foreach (System.IO.FileInfo fileInfo in fileInfos)
                        {
                            string filePath = System.IO.Path.Combine(tmpPath, fileInfo.Name);
                            // With overwrite true, a file of that name left in the temp directory
                            // is replaced.
                            fileInfo.CopyTo(filePath, true);

                            hasUpLoadFile = true;
                        }

                        // Entries are stored under the original directory name, not the temporary
                        // one. An existing but empty directory is added without setting
                        // hasUpLoadFile.
                        zip.AddDirectory(tmpPath, path);
                        dirList.Add(tmpPath);
                    }

                    // When nothing was found, the temporary copies are removed and an empty string
                    // is returned.
                    if (!hasUpLoadFile)
                    {
                        // 一時フォルダを削除する
                        foreach (string path in dirList)
                        {
                            System.IO.Directory.Delete(path, true);
                        }

                        return String.Empty;
                    }

                    // 保存ファイル名
                    string saveFilePath = string.Format(@"{0}_{1}_{2}_", deviceInfo.ProgramName, deviceInfo.SeriesName, deviceInfo.SerialNumber);
                    DateTime dt = DateTime.Now;
                    // The archive is named
                    // ProgramName_SeriesName_SerialNumber_yyyy_MMdd_HHmmss.zip, using local time.
                    string zipFileName = string.Format("{0}_{1}{2}_{3}{4}{5}", dt.Year.ToString("0000"), dt.Month.ToString("00"), dt.Day.ToString("00"), dt.Hour.ToString("00"), dt.Minute.ToString("00"), dt.Second.ToString("00")) + ".zip";
                    saveFilePath += zipFileName;

                    // 圧縮ファイルを保存する
                    zip.Save(saveFilePath);

                    // 一時フォルダを削除する
                    foreach (string path in dirList)
                    {
                        // The temporary copies are deleted only after the archive has been saved,
                        // because Save reads from them.
                        System.IO.Directory.Delete(path, true);
                    }

                    return saveFilePath;
                }
            }
            catch (Exception ex)
            {
                // The exception is shown here and an empty path is returned, which DoWork treats
                // as nothing to send.
                ExceptionMessage.Show(ex);
                return String.Empty;
            }
        }

        #endregion

    }
}
