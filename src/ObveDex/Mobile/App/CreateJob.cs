/*
 * A dialog that creates a new job file from a chosen storage folder, a job name, a job type and,
 * for one job type, a design data XML file. The constructor and OnPageLoad fill in defaults from
 * JobInfoPrmIO, which holds the job folder, the last design file and the last job-type selection.
 * The button handlers update those values. OK runs a fixed sequence: it checks write access on the
 * folder, then validates the input in CheckInputData, then CreateNewJobFile closes the shared
 * database connection and builds the job database, either directly or through a progress form that
 * reads the XML. FileAccessPermissionHelper supplies the write-access test by reading the folder's
 * access rules.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
	/// 新規ジョブ作成フォーム
	/// </summary>
    internal sealed class CreateJob : BaseFormNextPrev
    {
        #region   ディスプレイ項目―View

        // 設計データファイルパス（マップフォルダから指定場合）
        private string m_XmlPath;
        // インスタンス
        BaseDataCenter m_Instance;
        // 設計データファイル名
        private string m_XmlFileName;
        //　ジョブ格納パス
        private string m_JobPath;
        // ジョブ格納パス（元の値を保存しておく）
        private string m_PathOrg = string.Empty;

        #endregion Termination


        #region コンストラクタ

        /// <summary>
        /// マルチ対応用の記述
        /// </summary>
        private CreateJob()
        {
            // Builds only the controls. m_Instance and m_JobPath stay unset, so creating a job
            // needs the public constructor.
            this.InitializeComponent();
        }

        /// <summary>
        /// コンストラクター
        /// </summary>
        public CreateJob(BaseDataCenter instance)
        {
            InitializeComponent();

            // 他フォームから本フォームを起動時、
            // x) 他フォームで保存した「ジョブ格納パス」の記憶を取得する。
            m_JobPath = JobInfoPrmIO.GetJobPath();

            // The job path is copied before any folder dialog can overwrite the stored value, so
            // Cancel can put the stored path back.
            m_PathOrg = m_JobPath;

            // インスタンスの指定
            m_Instance = instance;

            // 設計データのテキストボックス部分および表示を非表示に設定
            ChangeVisibleDesignFile(false);

            // Each dialog button gets its icon here. The dialogs themselves are opened by the
            // click handlers further down.
            this.button_FolderDialog.Icon = AppResources.LoadIcon(IconType.Folder);
            this.button_FileDialog.Icon = AppResources.LoadIcon(IconType.FileOpen);

            // 参照対象のテキスト入力フィールドを編集不可に設定する
            textBox_FileName.ReadOnly = true;
            textBox_Path.ReadOnly = true;

            // The job type comes from the installed packages. Basic without FormControl forces
            // Muramasa and locks the combo. Basic with FormControl restores the last selection
            // saved in JobInfoPrmIO. Without Basic, the type is forced to TSForm2006. Setting
            // SelectedIndex also raises SelectedIndexChanged, which sets design-file visibility
            // and the explanation text.
            if (true == AppPackageTool.CheckPackage(AppPackage.Basic) // 施工管理
                )
            {
                if (false == AppPackageTool.CheckPackage(AppPackage.FormControl)// 0631-0605形状管理
                    )
                {
                    // 施工管理の場合
                    this.comboBox_JobType.SelectedIndex = (int)JobType.Muramasa;
                    comboBox_JobType.ReadOnly = true;
                }
                else
                {
                    // ジョブ種類　ComboBox_JobType.SelectedIndex
                    this.comboBox_JobType.SelectedIndex = JobInfoPrmIO.ComboBox_JobTypeSelected;
                }
            }
            else
            {
                // 丁張支援管理
                this.comboBox_JobType.SelectedIndex = (int)JobType.TSForm2006;// 丁張支援管理の場合
                // In this branch a design file is mandatory, so the file controls shown below must
                // be visible even though the combo is locked.
                comboBox_JobType.ReadOnly = true;

                // 設計データファイルパスを編集可に設定する
                ChangeVisibleDesignFile(true);
            }

            return;
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// 属性定義
        /// </summary>
        /// <value>設計データファイル名（マップフォルダから指定場合）</value>
        public string XmlPath
        {
            // Joins the folder held in m_XmlPath with m_XmlFileName. CheckInputData tests that
            // this combined path exists, and CreateNewJobFile passes it to the progress form and
            // stores it as the last design file.
            get { return PathUtility.GetCombinePath(m_XmlPath, m_XmlFileName); }
        }

        /// <summary>
        /// 属性定義
        /// </summary>
        /// <value>設計データファイル名（XMLファイルのパス）</value>
        public string XmlFileName
        {
            get { return m_XmlFileName; }
        }

        /// <summary>
        /// ジョブ格納ディレクトリパス（コントロールボタンに表示）
        /// </summary>
        /// <value>ジョブ格納フォルダ名</value>
        public string JobPath
        {
            get { return m_JobPath; }
            // Setting this does not refresh textBox_Path. OnPageLoad shows m_JobPath, so a value
            // set before the form is shown is displayed.
            set { m_JobPath = value; }
        }

        #endregion

        #region ボタンイベント関数

        /// <summary>
        /// フォルダ選択ボタンで、該当フォームで保存したジョブ格納パスを取得し、
        /// 変数に保存する（メインメニュ表示時、ジョブ選択ボタンを介して、かつジョブ一覧行を未選択状態で、
        /// 直接ジョブ新規作成処理で、フォルダ選択と再度ジョブ新規作成処理起動しているときは、
        /// ジョブ新規作成フォルダを該当フォームで保存したジョブ格納パスにする）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonFolderDialog_Click(object sender, EventArgs e)
        {
            try
            {
                // The chosen folder replaces both m_JobPath and the stored job path at once, so a
                // later open of this form starts there. Cancel writes m_PathOrg back.
                m_JobPath = JobTool.FolderDialog(JobInfoPrmIO.JobPath, JobInfoPrmIO.JobPathUSB);
                // ジョブ格納パスの設定と表示する。40バイトより超過するとき、パスを省略する。手前からまで表示し、途中「...」を設定する。ファイル名は表示する。
                textBox_Path.Text = AppResources.GetFolderPath(m_JobPath, textBox_Path);
                JobInfoPrmIO.SetJobPath(m_JobPath); // ジョブ格納パスを上書き設定する。
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }

            return;
        }

        /// <summary>
        /// ファイル参照ボタンイベント関数
        /// 本体ディスクの場合
        ///      設計データファイルパスを格納（プロパティで取得）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonFileDialog_Click(object sender, EventArgs e)
        {
            // 設計データファイルパスを取得する
            try
            {
                // The last saved design file is split into folder and file name. For example,
                // "C:\Data\site.xml" gives the file "site.xml" and the folder "C:\Data".
                m_XmlPath = JobInfoPrmIO.XmlFullPath;

                if (0 < m_XmlPath.Length)
                {
                    m_XmlFileName = System.IO.Path.GetFileName(m_XmlPath);
                    m_XmlPath = System.IO.Path.GetDirectoryName(m_XmlPath);

                    // If the remembered folder no longer exists, the dialog starts in the Personal
                    // folder, but the old file name is still offered.
                    if (!System.IO.Directory.Exists(m_XmlPath))
                    {
                        // フォルダなし対策（作戦名称なし等の場合）
                        // マイドキュメントフォルダを開く
                        m_XmlPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                    }

                }
                else
                {
                    // デザインファイルのパスが設定されていない場合(管理区分の切換によりパスがクリアされた場合)  
                    m_XmlPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                }
                // The file dialog starts in the folder found above with the remembered file name
                // preselected. FilterIndex 0 selects the first filter in the resource string.
                FilerForm filerForm = new FilerForm();
                filerForm.FileChoice = FilerForm.ChoceType.File;
                filerForm.Filter = Properties.Resources.FileDialog_Filter;
                filerForm.InitialDirectory = m_XmlPath; //　設計データファイルパス(ルート起動時と取得結果で処理分岐あり)
                filerForm.FileName = m_XmlFileName; // 設計データと図形作成ファイルのファイル名
                filerForm.FilterIndex = 0; // 施工の場合(図形作成デザインを対象とする)

                // On OK, the job name is taken from the file name without its extension and passed
                // through CreateJobName, so it never matches an existing job file. On cancel,
                // m_XmlFileName is cleared, so XmlPath names only the folder. File.Exists is then
                // false, and CheckInputData refuses a TSForm2006 job until a file is chosen again.
                if (DialogResult.OK == filerForm.ShowDialog())
                {
                    //図形作成ファイルのパス格納
                    m_XmlPath = filerForm.InitialDirectory;
                    //図形作成ファイルの格納場所表示
                    textBox_FileName.Text = filerForm.FileName;
                    // ジョブ名テキストボックス
                    textBox_JobName.Text = CreateJobName(System.IO.Path.GetFileNameWithoutExtension(filerForm.FileName)); // ジョブ名を作成する
                    // 設計データと図形作成ファイルのファイル名を格納
                    m_XmlFileName = filerForm.FileName;
                }
                else
                {
                    // 設計データと図形作成ファイルのファイル名
                    m_XmlFileName = "";
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            return;
        }

        /// <summary>
        /// ジョブ種類のコンボボックスの選択によって、説明文と設計データパスのコントロールを切り替える。管理区分で種類を絞る。
        /// 「施工」／「丁張+出来形」
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ComboBoxJobType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Muramasa hides the design-file controls. Every other index shows them and uses
                // the form-control explanation.
                if (this.comboBox_JobType.SelectedIndex == (int)JobType.Muramasa)
                {
                    this.ChangeVisibleDesignFile(false);
                    this.textBox_Explain.Text = Properties.Resources.ExplainJobCreateNormal;　// 新規オンライン計測/編集等
                }
                else
                {
                    // ジョブ種類選択によって、設計データ選択が必須
                    this.ChangeVisibleDesignFile(true);  // ジョブ種類　ComboBox_JobType.SelectedIndexのとき
                    this.textBox_Explain.Text = Properties.Resources.ExplainJobCreateFormControl;
                }
                // テキストを１行目から表示する
                textBox_Explain.SelectionStart = 0;

                // The selection is saved on every change, so the Setup button and the next
                // CreateJob use the same job type.
                JobInfoPrmIO.ComboBox_JobTypeSelected = comboBox_JobType.SelectedIndex; // ジョブ種類　ComboBox_JobType.SelectedIndex
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }

            return;
        }

        /// <summary>
        /// 設定ボタンから画面遷移させる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonSetup_Click(object sender, EventArgs e)
        {
            try
            {

                // JobSettings receives the saved selection, which the SelectedIndexChanged handler
                // keeps equal to the combo.
                using (JobSettings form = new JobSettings(JobInfoPrmIO.ComboBox_JobTypeSelected)) // ジョブ種類　ComboBox_JobType.SelectedIndex
                {
                    form.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }

            return;
        }

        /// <summary>
        /// OK
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            // Write access on the folder is checked before anything else, so no validation message
            // or database work happens for a folder the user cannot write to.
            try
            {
                //  ジョブ格納先フォルダの書込み権限がない場合
                if (FileAccessPermissionHelper.IsGotWriteAccessPermission(m_JobPath) == false)
                {

                    MesBox.Show(Properties.Resources.MessageNotWriteAccessPermission,
                                MessageBoxIcon.Warning);

                    return;

                }

                // For example, the folder "D:\Jobs" and the name "240501" give "D:\Jobs\240501"
                // plus JobFileExt. Both the existence check and the database creation use this
                // name.
                string newJobName = PathUtility.GetCombinePath(m_JobPath, textBox_JobName.Text)
                                    + JobInfoPrmIO.JobFileExt;

                if (CheckInputData(newJobName) == false)
                {
                    return;
                }

                // 新規ジョブファイル作成処理
                if (CreateNewJobFile(newJobName) == DialogResult.OK)
                {
                    base.CloseOK();
                }
                else
                {
                    base.Close();
                }
            }
            catch
            {
                // CreateNewJobFile sets the wait cursor before work that may throw, so it is reset
                // here before the error message is shown.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                MesBox.Show(Properties.Resources.MessageFailCreateJob,
                    MessageBoxIcon.Error);

                base.Close();
            }
            finally
            {
                // Runs on every path out of the handler, including the early returns, so the wait
                // cursor is never left on.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }

            return;

        }

        /// <summary>
        /// ジョブ名の入力チェック
        /// </summary>
        /// <param name="newJobName"></param>
        /// <returns></returns>
        private bool CheckInputData(string newJobName)
        {
            // ジョブ名が入力されていない場合
            if (textBox_JobName.Text == String.Empty)
            {
                // The checks run in order: empty name, backslash, existing job file, missing
                // design file, scale question. The first one that fails stops the rest. The first
                // three also put focus back on the job name.
                MesBox.Show(Properties.Resources.MessageInputJobName,
                            MessageBoxIcon.Exclamation);

                // ジョブ名フォーカス
                textBox_JobName.Focus();
                return false;
            }

            // ジョブ名が入力チェック
            if (Contains(textBox_JobName.Text) == true)
            {
                MesBox.Show(Properties.Resources.WarMes_InvalidStringInput,
                            MessageBoxIcon.Exclamation);

                // ジョブ名フォーカス
                textBox_JobName.Focus();
                return false;
            }

            //ジョブ情報ファイルを格納するディレクトリにジョブ名のジョブ情報ファイルが存在するか？
            if (System.IO.File.Exists(newJobName) == true)
            {
                MesBox.Show(Properties.Resources.MessageAlreadyJobExist,
                            MessageBoxIcon.Exclamation);
                // ジョブ名フォーカス
                textBox_JobName.Focus();
                return false;

            }

            // The design file is required only for TSForm2006, and focus is not moved because the
            // file is chosen with a button.
            if (comboBox_JobType.SelectedIndex == (int)JobType.TSForm2006
                & System.IO.File.Exists(this.XmlPath) == false)
            {
                MesBox.Show(Properties.Resources.MessageNoXmlFile,
                     MessageBoxIcon.Exclamation);

                return false;
            }

            // The question is asked only when CheckScaleCorrOtherOne reports a mismatch. Any
            // answer other than Yes cancels creation.
            if (true == CheckScaleCorrOtherOne() &&
                DialogResult.Yes != MesBox.Show(Properties.Resources.QueMes_ScaleCorrOtherOne,
                                               MessageBoxIcon.Question
                )
                )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 入力文字列に URL 使用される文字以外の文字を含むかを調べる
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private bool Contains(string input)
        {
            // URL として使用出来る文字以外の文字を簡易的に表す正規表現を記入します。
            string errPtn = @"\\";
            // The pattern is one escaped backslash, so only names containing '\' are rejected
            // here. Other characters are not checked by this method.
            return System.Text.RegularExpressions.Regex.Match(input, errPtn).Success;
        }

        /// <summary>
        /// スケール補正値が1.0でないのにもかかわらず、
        /// 「スケール補正を行わない」となっていた場合
        /// は、スケール補正を行わないのは ON とする。
        /// （座標変換モードが「スケール補正なし」および「スケール補正未考慮」でない場合に限る。
        /// </summary>
        /// <returns></returns>
        private bool CheckScaleCorrOtherOne()
        {
            // Correction parameters are read fresh on each call, so changes made through the Setup
            // button are seen.
            CorrectionPrmIO prm = new CorrectionPrmIO();
            prm.Read();

            // The comparison is exact. For example, 0.9996 does not match 1.0 and goes on to the
            // checks below.
            if (1.0 == prm.ScaleFactor)
            {
                // スケール補正値が1.0
                return false; // OKで次に進む
            }

            // Returns true, which triggers the question, when the factor is not 1.0 and either the
            // job is Muramasa or scale correction is turned off. A TSForm2006 job with a factor of
            // 0.9996 and correction on returns false, so no question is asked.
            if (JobType.Muramasa == (JobType)comboBox_JobType.SelectedIndex ||
                false == prm.IsCalcCorrectionScale
                )
            {
                // 施工のジョブ、または「スケール補正を行わない」場合
                return true; // 「OKで次に進む」で以下の確認メッセージ表示
            }

            // 「スケール補正を行わない」とした。「座標変換モードが「スケール補正する」等であること
            return false; // OKで次に進む
        }

        /// <summary>
        /// 新規ジョブファイル作成処理
        /// </summary>
        /// <param name="newJobName"></param>
        /// <returns></returns>
        private DialogResult CreateNewJobFile(string newJobName)
        {
            // Starts as OK, so the Muramasa path, which has no dialog, reports success.
            DialogResult result = DialogResult.OK;

            // カーソル設定
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // DB接続のクローズ処理、接続オブジェクトの破棄
            if (m_Instance.DBConnection != null
                && m_Instance.DBConnection.IsOpen // オープンしているときだけ
                )
            {
                // The connection is closed and released only if it is open. The log writer is
                // released only inside this branch, so an open log writer with a closed connection
                // is left as it is.
                m_Instance.DBConnection.Close();
                m_Instance.DBConnection.Dispose();
                m_Instance.DBConnection = null;

                if (null != m_Instance.LogWriter)
                {
                    m_Instance.LogWriter.Close();
                    m_Instance.LogWriter.Dispose();
                    m_Instance.LogWriter = null;
                }
            }

            if (comboBox_JobType.SelectedIndex == (int)JobType.Muramasa)
            {
                // Creates the job database from the full file name.
                DBEngine.CreateJobDB(newJobName); // 施工管理
            }
            else
            {
                // The result of the progress dialog becomes the return value, which decides
                // whether the form closes with OK.
                result = this.ProgressBarRead(newJobName, XmlPath, ProgressLoadForm.IOMode.Read); // 丁張支援ＤＢ作成処理

                // 最後に使用した設計データファイルを保存
                // XmlFullPath（XmlPath＋XmlFileName）の単独保存
                JobInfoPrmIO.XmlFullPath = XmlPath;
            }

            // ジョブ格納パス
            m_JobPath = newJobName;

            // m_JobPath now holds the full path of the new job file, not the folder, so a caller
            // reading JobPath after CloseOK gets the file.
            return result;

        }

        /// <summary>
        /// 終了ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {

                // Undoes any folder change made by the folder button in this session.
                JobInfoPrmIO.SetJobPath(m_PathOrg); // 元のジョブ格納パス
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            return;
        }

        #endregion ボタンイベント関数

        #region コントロールメソッド

        /// <summary>
        /// フォーム表示前処理
        /// </summary>
        protected override void OnPageLoad()
        {
            // The default name is today's date as yyMMdd, made unique in the current folder.
            // m_JobPath must be set before this runs, because both lines depend on it.
            base.OnPageLoad();

            //ジョブ名入力フォーム	
            this.textBox_JobName.StrPattern = StrPattern.GetFileNameStrPattern();
            this.textBox_JobName.Text = CreateJobName(DateTime.Now.Date.ToString("yyMMdd"));

            // ジョブ格納パスの設定と表示する。40バイトより超過するとき、パスを省略する。手前からまで表示し、途中「...」を設定する。ファイル名は表示する。
            this.textBox_Path.Text = AppResources.GetFolderPath(m_JobPath, this.textBox_Path);
            return;
        }

        /// <summary>
        /// ジョブ名の作成
        /// </summary>
        /// <param name="defaltName"></param>
        /// <returns></returns>
        private string CreateJobName(string defaltName)
        {
            // Tries the name as given, then with "-1", "-2" and so on, until no job file of that
            // name exists. For example, if "240501" and "240501-1" exist, the result is
            // "240501-2". The name is returned without folder or extension.
            string retName = null;
            int i = 0;

            while (true)
            {
                if (i == 0)
                {
                    //拡張子を加える
                    retName = PathUtility.GetCombinePath(
                                m_JobPath, defaltName) + JobInfoPrmIO.JobFileExt;
                }
                else
                {
                    //拡張子を加える
                    retName = PathUtility.GetCombinePath(
                                m_JobPath, defaltName) + '-' + i.ToString() + JobInfoPrmIO.JobFileExt;
                }

                if (System.IO.File.Exists(retName)  == false)
                {
                    break;
                }
                i++;
            }

            return System.IO.Path.GetFileNameWithoutExtension(retName);
        }

        /// <summary>
        /// 設計データパスのコントロールを切り替える
        /// ここでは、デザインファイルパスのラベル表示と
        /// ファイル参照ボタンを管理する
        /// </summary>
        /// <param name="visible"></param>
        private void ChangeVisibleDesignFile(bool visible)
        {
            // The text box, its label and its button are always shown or hidden together.
            this.textBox_FileName.Visible = visible;
            this.label_FileName.Visible = visible;
            this.button_FileDialog.Visible = visible;
        }

        /// <summary>
        /// フォーム終了をProgressフォームで処理します。
        /// </summary>
        /// <param name="path">ジョブ名+拡張子名付きのパス</param>
        /// <param name="xmlPath">xmlファイルパス。読込み時は必ず設定する。</param>
        /// <param name="mode">実行モード</param>
        /// <returns>実行結果</returns>
        private DialogResult ProgressBarRead(string path, string xmlPath, ProgressLoadForm.IOMode mode)
        {
            // The progress form is modal and is disposed when it closes. Its dialog result is
            // returned unchanged.
            using (ProgressLoadForm progressLoadForm = new ProgressLoadForm(path, xmlPath, mode))
            {
                return progressLoadForm.ShowDialog();
            }
        }

        #endregion コントロールメソッド

        /// <summary>
        /// These wrappers are attached in InitializeComponent both to the panel buttons and to the
        /// base form's button_First, button_Second and button_Third. Both sets therefore run the
        /// same handlers.
        /// </summary>
        private void button_FolderDialog_Click(object sender, EventArgs e)
        {
            Event_ButtonFolderDialog_Click(sender, e);
        }

        private void button_FileDialog_Click(object sender, EventArgs e)
        {
            Event_ButtonFileDialog_Click(sender, e);
        }

        private void comboBox_JobType_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxJobType_SelectedIndexChanged(sender, e);
        }

        private void button_Setup_Click(object sender, EventArgs e)
        {
            Event_ButtonSetup_Click(sender, e);
        }

        private void form_ButtonOK_Click(object sender, System.EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }

        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        #region デザイナーで生成されたコード
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container that holds the text boxes and combo built with
            // this.components, then lets the base form dispose the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateJob));
            this.button_FileDialog = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_FolderDialog = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_Setup = new ObveDex.Mobile.UIParts.BaseButton();
            this.textBox_Explain = new System.Windows.Forms.TextBox();
            this.textBox_Path = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
            this.textBox_JobName = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
            this.textBox_FileName = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
            this.comboBox_JobType = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_Path = new System.Windows.Forms.Label();
            this.label_JobName = new System.Windows.Forms.Label();
            this.label_FileName = new System.Windows.Forms.Label();
            this.label_JobType = new System.Windows.Forms.Label();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            this.button_First.Click += new System.EventHandler(this.button_Setup_Click);
            // 
            // button_Second
            // 
            this.button_Second.Click += new System.EventHandler(this.button_FolderDialog_Click);
            // 
            // button_Third
            // 
            this.button_Third.Click += new System.EventHandler(this.button_FileDialog_Click);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.button_Setup);
            this.panel_Top.Controls.Add(this.button_FolderDialog);
            this.panel_Top.Controls.Add(this.button_FileDialog);
            this.panel_Top.Controls.Add(this.textBox_Path);
            this.panel_Top.Controls.Add(this.textBox_JobName);
            this.panel_Top.Controls.Add(this.textBox_FileName);
            this.panel_Top.Controls.Add(this.comboBox_JobType);
            this.panel_Top.Controls.Add(this.label_Path);
            this.panel_Top.Controls.Add(this.label_JobName);
            this.panel_Top.Controls.Add(this.label_FileName);
            this.panel_Top.Controls.Add(this.label_JobType);
            // 
            // button_FileDialog
            // 
            resources.ApplyResources(this.button_FileDialog, "button_FileDialog");
            this.button_FileDialog.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            this.button_FileDialog.Name = "button_FileDialog";
            this.button_FileDialog.Click += new System.EventHandler(this.button_FileDialog_Click);
            // 
            // button_FolderDialog
            // 
            resources.ApplyResources(this.button_FolderDialog, "button_FolderDialog");
            this.button_FolderDialog.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            this.button_FolderDialog.Name = "button_FolderDialog";
            this.button_FolderDialog.Click += new System.EventHandler(this.button_FolderDialog_Click);
            // 
            // button_Setup
            // 
            resources.ApplyResources(this.button_Setup, "button_Setup");
            this.button_Setup.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            this.button_Setup.Name = "button_Setup";
            this.button_Setup.Click += new System.EventHandler(this.button_Setup_Click);
            // 
            // textBox_Explain
            // 
            resources.ApplyResources(this.textBox_Explain, "textBox_Explain");
            this.textBox_Explain.Name = "textBox_Explain";
            this.textBox_Explain.ReadOnly = true;
            // 
            // textBox_Path
            // 
            resources.ApplyResources(this.textBox_Path, "textBox_Path");
            this.textBox_Path.Name = "textBox_Path";
            // 
            // textBox_JobName
            // 
            resources.ApplyResources(this.textBox_JobName, "textBox_JobName");
            this.textBox_JobName.Name = "textBox_JobName";
            // 
            // textBox_FileName
            // 
            resources.ApplyResources(this.textBox_FileName, "textBox_FileName");
            this.textBox_FileName.Name = "textBox_FileName";
            // 
            // comboBox_JobType
            // 
            this.comboBox_JobType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_JobType.Items.AddRange(new object[] {
            resources.GetString("comboBox_JobType.Items"),
            resources.GetString("comboBox_JobType.Items1")});
            resources.ApplyResources(this.comboBox_JobType, "comboBox_JobType");
            this.comboBox_JobType.Name = "comboBox_JobType";
            this.comboBox_JobType.SelectedIndexChanged += new System.EventHandler(this.comboBox_JobType_SelectedIndexChanged);
            // 
            // label_Path
            // 
            resources.ApplyResources(this.label_Path, "label_Path");
            this.label_Path.Name = "label_Path";
            // 
            // label_JobName
            // 
            resources.ApplyResources(this.label_JobName, "label_JobName");
            this.label_JobName.Name = "label_JobName";
            // 
            // label_FileName
            // 
            resources.ApplyResources(this.label_FileName, "label_FileName");
            this.label_FileName.Name = "label_FileName";
            // 
            // label_JobType
            // 
            resources.ApplyResources(this.label_JobType, "label_JobType");
            this.label_JobType.Name = "label_JobType";
            // 
            // CreateJob
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.textBox_Explain);
            this.HelpContents = "job_new";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.Name = "CreateJob";
            this.PanelBottom = false;
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.Controls.SetChildIndex(this.textBox_Explain, 0);
            this.Controls.SetChildIndex(this.panel_Button, 0);
            this.Controls.SetChildIndex(this.panel_Bottom, 0);
            this.Controls.SetChildIndex(this.panel_ButtonOK, 0);
            this.Controls.SetChildIndex(this.panel_Top, 0);
            this.panel_Top.ResumeLayout(false);
            this.panel_Top.PerformLayout();
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Controls created in InitializeComponent. The Event_ handlers read and toggle
        /// textBox_FileName, textBox_JobName, textBox_Path and comboBox_JobType.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ObveDex.Mobile.UIParts.BaseButton button_FileDialog;
        private ObveDex.Mobile.UIParts.BaseButton button_FolderDialog;
        private ObveDex.Mobile.UIParts.BaseButton button_Setup;
        private System.Windows.Forms.TextBox textBox_Explain;
        private ObveDex.Mobile.UIParts.TextBoxString textBox_Path;
        private ObveDex.Mobile.UIParts.TextBoxString textBox_JobName;
        private ObveDex.Mobile.UIParts.TextBoxString textBox_FileName;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_JobType;
        private System.Windows.Forms.Label label_Path;
        private System.Windows.Forms.Label label_JobName;
        private System.Windows.Forms.Label label_FileName;
        private System.Windows.Forms.Label label_JobType;

        #endregion デザイナーで生成されたコード

    }

    /// <summary>
    /// アクセスユーザーの書込み権限を判定する
    /// </summary>
    internal static class FileAccessPermissionHelper
    {
        /// <summary>
        /// 指定したフォルダ・ファイルに対して、現在のアクセスユーザーの書込み権限を判定する。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool IsGotWriteAccessPermission(string path)
        {
            try
            {
                // Both explicit and inherited rules are taken, with identities given as SIDs. Only
                // rules for the current user or one of its groups are counted.
                var rules = System.IO.File.GetAccessControl(path).GetAccessRules(true, true, typeof(System.Security.Principal.SecurityIdentifier)).OfType<System.Security.AccessControl.FileSystemAccessRule>();
                var current = System.Security.Principal.WindowsIdentity.GetCurrent();
                var sids = new[] { current.User }.Concat(current.Groups).ToList();
                System.Security.AccessControl.FileSystemRights write = System.Security.AccessControl.FileSystemRights.Write;
                System.Security.AccessControl.FileSystemRights allowed = 0;
                foreach (var rule in rules.Where(r => sids.Contains(r.IdentityReference)))
                {
                    // A deny rule that carries any single Write bit returns false at once, even if
                    // other rules allow writing.
                    if (rule.AccessControlType == System.Security.AccessControl.AccessControlType.Deny)
                    {
                        if ((rule.FileSystemRights & write) != 0)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Allowed rights add up across the user's rules. For example, one rule
                        // granting Modify contains every Write bit and gives true, while
                        // ReadAndExecute alone gives false.
                        allowed |= rule.FileSystemRights;
                    }
                }
                // Every bit of FileSystemRights.Write has to be granted by the allow rules of the
                // user and its groups together; a deny rule on any of them counts as no write access.
                return (allowed & write) == write;
            }
            catch (PlatformNotSupportedException)
            {
                // No Windows access lists here (Mono on Unix): the read-only attribute says whether the user may write.
                return (System.IO.File.GetAttributes(path) & System.IO.FileAttributes.ReadOnly) == 0;
            }
            catch
            {
                // Any other exception, such as a missing path or an access list that cannot be
                // read, counts as no write access, so OK shows the permission warning.
                return false;
            }
        }

        /// <summary>
        /// System.Security.AccessControl.FileSystemAccessRule を取得
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static System.Security.AccessControl.FileSystemAccessRule GetCurrentAccessRule(string path)
        {
            // Returns the first rule for the current user or its groups in the order
            // GetAccessRules yields them, whether it allows or denies, or null when none match.
            // Exceptions are not caught here.
            var rules = System.IO.File.GetAccessControl(path).GetAccessRules(true, true, typeof(System.Security.Principal.SecurityIdentifier)).OfType<System.Security.AccessControl.FileSystemAccessRule>();
            var current = System.Security.Principal.WindowsIdentity.GetCurrent();
            var sids = new[] { current.User }.Concat(current.Groups);
            return rules.FirstOrDefault(rule => sids.Contains(rule.IdentityReference));
        }
    }
}
