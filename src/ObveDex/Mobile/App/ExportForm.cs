/*
 * Runs a form that exports job data either to a file or over a transfer link. OnPageLoad fills the
 * data-type combo, reads the last saved type and format, and selects them with m_BlockFlag set.
 * Each type change rebuilds the format list, and each format change rebuilds the default file
 * name, the order text, the visible controls and the help text. The radio buttons and the registry
 * communication settings decide between plain file output, ZModem (write into a temp folder, then
 * transfer) and serial transfer with no file. OK validates the name and free space, then
 * ExportData fills a DataExchangeParam and hands it to a progress or log dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ObveDex.Mobile.DataExchange;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// EXPORT形式ファイルを出力するフォームです。
    /// </summary>
    internal sealed class ExportForm : BaseFormNextPrevPicture
    {
        #region ========== 定数 ==========

        /// <summary>
        /// File extensions used by GetDefaultFileName. APA_Coord takes m_apaExt (".xyz"), while
        /// APA_Raw and APA_Tsuikai take m_aparawExt (".apa"), so the names do not match the
        /// extensions one to one.
        /// </summary>
        private const string m_xmlExt = ".xml";
        private const string m_simaExt = ".sim";
        private const string m_apaExt = ".xyz";
        private const string m_aparawExt = ".apa";
        private const string m_csvExt = ".csv";
        private const string m_rawExt = ".raw";
        private const string m_txtExt = ".txt";
        private const string m_htmlExt = ".html";
        private const string m_rxlExt = ".rxl";

        #endregion

        #region ========== フィールド ==========

        private IContainer components;
        private Label label_ExportType;
        private ComboBoxString comboBox_ExportType;
        private Label label_FileTitle;
        private TextBoxString textBox_FileName;
        private Label label_SaveFolderPath;
        private TextBoxString text_Order;
        private Label label_Order;
        /// <summary>
        /// Route ID passed in by the caller; CheckHorizontalID treats 0 as no route selected and
        /// blocks the SIMA_Road and RXL_Road exports.
        /// </summary>
        private int m_horizontalID;
        private uint m_package;
        /// <summary>
        /// Export folder, first read from DataExchangePrmIO and later replaced by the folder
        /// dialog; every default file name outside ZModem mode is built under it.
        /// </summary>
        private string m_path = string.Empty;
        /// <summary>
        /// Full path of the last generated default name; only its file-name part is copied into
        /// textBox_FileName, and ExportData rebuilds the path from the text box instead.
        /// </summary>
        private string m_FileNameFullPath = string.Empty;
        private string m_jobName = string.Empty;
        private DataCenter m_dc;
        private DBConnection m_Connection;
        private JobInfo m_JobInfo;
        /// <summary>
        /// Last saved type and format for the job, filled by Read in OnPageLoad; its ExportFormat
        /// is restored only while m_BlockFlag is true.
        /// </summary>
        private ExportPrmIO m_ExportPrm = new ExportPrmIO();
        private Label label_way;
        private RadioButton radioButtonTrans;
        private RadioButton radioButtonFile;
        private ComboBoxString comboBox_ExportFormat;
        private Label label_ExportFormat;
        /// <summary>
        /// Set only by CreateZModemTempFolder, which runs from SetControlsVisible in transfer mode,
        /// so it stays null until that method has run at least once.
        /// </summary>
        private string m_tmpPathForZModem;//ZModem取扱のための出力先保管フォルダ
        private BaseButton button_Edit;
        private BaseButton button_FileDialog;
        private BaseButton button_Settings;
        /// <summary>
        /// True only for the duration of the saved-type selection in OnPageLoad, so the type-change
        /// handler restores the saved format instead of picking the first item.
        /// </summary>
        private bool m_BlockFlag;
        #endregion

        #region ========== コンストラクタ ==========

        /// <summary>
        /// ExportForm クラスの新しいインスタンスを初期化します。
        /// </summary>
        private ExportForm()
        {
            // Designer-only constructor: none of the data fields are set here.
            InitializeComponent();
        }

        /// <summary>
        /// ExportForm クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="dc">データセンター</param>
        /// <param name="connection">データベース接続</param>
        /// <param name = "horizontalID">路線ID</param>
        /// <param name = "jobName">VBリンク時ジョブ名</param>
        /// <param name = "package">VBリンク時パッケージ情報</param>
        public ExportForm(DataCenter dc, DBConnection connection, int horizontalID, string jobName, uint package)
        {
            // InitializeComponent must run first, because the lines below write to labels, text
            // boxes and picture boxes that it creates.
            InitializeComponent();

            m_dc = dc;
            m_Connection = connection;
            m_horizontalID = horizontalID;
            m_jobName = jobName;
            m_package = package;
            // JobInfo is bound to the same connection and is the key for reading and writing the
            // saved export type and format.
            m_JobInfo = new JobInfo(connection);

            //ファイルパスの取得
            DataExchangePrmIO dataExPrm = new DataExchangePrmIO();
            // Read loads the stored settings; GetExportPath returns its value only after this
            // call.
            dataExPrm.Read();
            m_path = dataExPrm.GetExportPath();
            // GetFolderPath is given the label so the displayed folder text can be fitted to that
            // control.
            label_SaveFolderPath.Text = AppResources.GetFolderPath(m_path, label_SaveFolderPath);

            // Must come before the icon assignment below, because button_FileDialog holds no
            // button from the base form until SetButtonInstance points it at button_Third.
            SetButtonInstance();

            this.button_FileDialog.Icon = AppResources.LoadIcon(IconType.FileOpen);

            //入力文字列に関わるパターン・入力可能文字列を取得。
            textBox_FileName.StrPattern = StrPattern.GetFileNameStrPattern();

            //メッセージ画像を取得。
            this.pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.QuestionCircle32);
        }
        #endregion

        #region ========== コンポーネント プロパティ再定義 ==========

        #region ---------- 工事選択形式コンポーネント ----------

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which also owns the combo boxes, text boxes and the
            // TSControl created in GetRegistryInfo.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 工事選択形式コンポーネント
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ExportForm));
            this.label_ExportType = new Label();
            this.comboBox_ExportType = new ComboBoxString(this.components);
            this.label_FileTitle = new Label();
            this.textBox_FileName = new TextBoxString(this.components);
            this.label_SaveFolderPath = new Label();
            this.text_Order = new TextBoxString(this.components);
            this.label_Order = new Label();
            this.radioButtonFile = new RadioButton();
            this.radioButtonTrans = new RadioButton();
            this.label_way = new Label();
            this.button_Settings = new BaseButton();
            this.label_ExportFormat = new Label();
            this.comboBox_ExportFormat = new ComboBoxString(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            //
            // pictureBox_Mes
            //
            resources.ApplyResources(this.pictureBox_Mes, "pictureBox_Mes");
            //
            // textBox_Mes
            //
            resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
            //
            // button_First
            //
            resources.ApplyResources(this.button_First, "button_First");
            this.button_First.WideView = true;
            //button_Second
            //
            resources.ApplyResources(this.button_Second, "button_Second");
            this.button_Second.Click += new System.EventHandler(this.button_Settings_Click);
            //
            // button_Third
            //
            resources.ApplyResources(this.button_Third, "button_Third");
            this.button_Third.Click += new System.EventHandler(this.button_FileDialog_Click);
            //
            // button_Fourth
            //
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            this.button_Fourth.Click += new System.EventHandler(this.button_Edit_Click);
            //
            // panel_Top
            //
            this.panel_Top.Controls.Add(this.comboBox_ExportFormat);
            this.panel_Top.Controls.Add(this.label_ExportFormat);
            this.panel_Top.Controls.Add(this.label_way);
            this.panel_Top.Controls.Add(this.text_Order);
            this.panel_Top.Controls.Add(this.label_Order);
            this.panel_Top.Controls.Add(this.radioButtonTrans);
            this.panel_Top.Controls.Add(this.label_SaveFolderPath);
            this.panel_Top.Controls.Add(this.label_ExportType);
            this.panel_Top.Controls.Add(this.radioButtonFile);
            this.panel_Top.Controls.Add(this.comboBox_ExportType);
            this.panel_Top.Controls.Add(this.textBox_FileName);
            this.panel_Top.Controls.Add(this.label_FileTitle);
            //
            // panel_Button
            //
            resources.ApplyResources(this.panel_Button, "panel_Button");
            //
            // label_ExportType
            //
            resources.ApplyResources(this.label_ExportType, "label_ExportType");
            this.label_ExportType.Name = "label_ExportType";
            //
            // comboBox_ExportType
            //
            this.comboBox_ExportType.DropDownStyleEx = ComboBoxStyle.DropDownList;
            this.comboBox_ExportType.JobDepend = true;
            resources.ApplyResources(this.comboBox_ExportType, "comboBox_ExportType");
            this.comboBox_ExportType.Name = "comboBox_ExportType";
            this.comboBox_ExportType.TwoByte = StringType.TwoByte;
            this.comboBox_ExportType.Type = ComboBoxStringType.Default;
            this.comboBox_ExportType.SelectedIndexChanged += new System.EventHandler(this.comboBoxExportType_SelectedIndexChanged);
            //
            // label_FileTitle
            //
            resources.ApplyResources(this.label_FileTitle, "label_FileTitle");
            this.label_FileTitle.Name = "label_FileTitle";
            //
            // textBox_FileName
            //
            resources.ApplyResources(this.textBox_FileName, "textBox_FileName");
            this.textBox_FileName.Name = "textBox_FileName";
            this.textBox_FileName.TwoByte = StringType.ASCII;
            //
            // label_SaveFolderPath
            //
            resources.ApplyResources(this.label_SaveFolderPath, "label_SaveFolderPath");
            this.label_SaveFolderPath.Name = "label_SaveFolderPath";
            //
            // text_Order
            //
            resources.ApplyResources(this.text_Order, "text_Order");
            this.text_Order.Name = "text_Order";
            this.text_Order.TwoByte = StringType.ASCII;
            //
            // label_Order
            //
            resources.ApplyResources(this.label_Order, "label_Order");
            this.label_Order.Name = "label_Order";
            //
            // radioButtonFile
            //
            this.radioButtonFile.Checked = true;
            resources.ApplyResources(this.radioButtonFile, "radioButtonFile");
            this.radioButtonFile.Name = "radioButtonFile";
            this.radioButtonFile.CheckedChanged += new System.EventHandler(this.radioButtonTrans_CheckedChanged);
            //
            // radioButtonTrans
            //
            resources.ApplyResources(this.radioButtonTrans, "radioButtonTrans");
            this.radioButtonTrans.Name = "radioButtonTrans";
            this.radioButtonTrans.TabStop = false;
            this.radioButtonTrans.CheckedChanged += new System.EventHandler(this.radioButtonTrans_CheckedChanged);
            //
            // label_way
            //
            resources.ApplyResources(this.label_way, "label_way");
            this.label_way.Name = "label_way";
            //
            // button_Settings
            //
            this.button_Settings.ButtonType = ButtonType.Normal;
            this.button_Settings.Icon_Disable = null;
            this.button_Settings.ImagePosition = ImagePosition.Left;
            resources.ApplyResources(this.button_Settings, "button_Settings");
            this.button_Settings.Name = "button_Settings";
            this.button_Settings.Click += new System.EventHandler(this.button_Settings_Click);
            //
            // label_ExportFormat
            //
            resources.ApplyResources(this.label_ExportFormat, "label_ExportFormat");
            this.label_ExportFormat.Name = "label_ExportFormat";
            //
            // comboBox_ExportFormat
            //
            this.comboBox_ExportFormat.DropDownStyleEx = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox_ExportFormat, "comboBox_ExportFormat");
            this.comboBox_ExportFormat.Name = "comboBox_ExportFormat";
            this.comboBox_ExportFormat.TwoByte = StringType.TwoByte;
            this.comboBox_ExportFormat.Type = ComboBoxStringType.Default;
            this.comboBox_ExportFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxExportFormat_SelectedIndexChanged);
            //
            //ExportForm
            //
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "dataio_export";
            this.MenuItemEndVisible = true;
            this.Name = "ExportForm";
            this.ButtonCancelClick += new EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region ---------- オペレータボタン再設定用関数 ----------

        /// <summary>
        /// オペレータボタン再配置
        /// </summary>
        private void SetButtonInstance()
        {
            // Repoints the three button fields at the base form's operator buttons, whose Click
            // events InitializeComponent wires to the edit, file-dialog and settings handlers.
            // After this, every Visible change made through these fields acts on the base buttons.
            this.button_Edit = this.button_Fourth;
            this.button_FileDialog = this.button_Third;
            this.button_Settings = this.button_Second;
        }

        /// <summary>
        /// OK ボタンクリック
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            // Designer events go through these thin handlers; the work, and the exception
            // handling, lives in the matching Event_ methods.
            Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// キャンセルボタンクリック
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// ファイルダイアログ開く
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void button_FileDialog_Click(object sender, EventArgs e)
        {
            Event_ButtonFileDialog_Click(sender, e);
        }

        /// <summary>
        /// 編集
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void button_Edit_Click(object sender, EventArgs e)
        {
            Event_ButtonEdit_Click(sender, e);
        }

        #endregion

        #region ---------- ショートカットボタンクリック ----------

        /// <summary>
        /// 通信I/O有無を設定する
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void button_Settings_Click(object sender, EventArgs e)
        {
            // After the communication settings dialog returns OK, SetControlsVisible reads the
            // Settings\Comm registry values again, so the ZModem decision, the file name and the
            // visible controls follow whatever is stored now.
            using (CommPrmForm f = new CommPrmForm())
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        //出力先の切り替え
                        SetControlsVisible();
                    }
                    catch (Exception ex)
                    {
                        // Errors from refreshing the controls are shown to the user rather than
                        // passed up out of the click handler.
                        ExceptionMessage.Show(ex);
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックス選択変更イベント
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void comboBoxExportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxExportType_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// エクスポートフォーマットのコンボボックス切り替え
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void comboBoxExportFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxExportFormat_SelectedIndexChanged(sender, e);
        }
        #endregion

        #endregion

        #region ========== 汎用（グローバル）関数(フォームの各コントロールが静的・構造体・共有でしか参照できない場合に使用する) ==========

        /// <summary>
        /// ラジオボタン切り替えイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButtonTrans_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons raise CheckedChanged into this handler, so one switch runs it
            // twice (once for the button losing the check, once for the one gaining it). Each run
            // recomputes everything from the current state, so the outcome is the same.
            try
            {
                //出力先の切り替え
                SetControlsVisible();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 出力先の切り替え
        /// </summary>
        private void SetControlsVisible()
        {
            // Three cases: transfer with ZModem (CommType equals 1 and UseTSComm is nonzero),
            // which writes a file into the temp folder first; transfer without ZModem; and plain
            // file output to m_path. ExportData repeats the same registry test in its own check.
            if (this.radioButtonTrans.Checked)
            {
                //転送時は ZModem を使用するかどうか。
                bool tsEnable = (int)RegistryMgr.GetValue("Settings\\Comm", "CommType", 0) == 1 && (int)RegistryMgr.GetValue("Settings\\Comm", "UseTSComm", 0) != 0;
                if (tsEnable)
                {
                    //ZModem 時は一時的なファイルを出力しそれを転送するため、一時的な保管場所を予め作っておきそこにファイルを出力する。
                    CreateZModemTempFolder();
                    // The temp folder is created and emptied before the name is generated, so the
                    // numbered-suffix search in SetFileName starts from an empty folder and
                    // normally returns the unsuffixed name.
                    ExportFormat format = GetSelectItemFormat((string)this.comboBox_ExportFormat.SelectedItem);
                    m_FileNameFullPath = SetFileName(m_tmpPathForZModem, m_jobName, format);
                }
                else
                {
                    ExportFormat format = GetSelectItemFormat((string)this.comboBox_ExportFormat.SelectedItem);
                    m_FileNameFullPath = SetFileName(m_path, m_jobName, format);
                }
                // The text box gets only the name part; ExportData joins it again to the folder
                // that fits the current mode.
                this.textBox_FileName.Text = System.IO.Path.GetFileName(m_FileNameFullPath);

                //転送時必要なコントロールを表示し、不要なコントロールを非表示にする。
                this.button_FileDialog.Visible = false;
                // In transfer mode the name label and text box are shown only for ZModem, since
                // plain serial transfer writes no file and ExportData clears the path for it.
                this.label_FileTitle.Visible = tsEnable;
                this.label_SaveFolderPath.Visible = false;
                this.textBox_FileName.Visible = tsEnable;
                // The communication settings button is shown only in transfer mode; file mode
                // shows the folder button instead.
                this.button_Settings.Visible = true;
            }
            else
            {
                ExportFormat format = GetSelectItemFormat((string)this.comboBox_ExportFormat.SelectedItem);
                m_FileNameFullPath = SetFileName(m_path, m_jobName, format);
                this.textBox_FileName.Text = System.IO.Path.GetFileName(m_FileNameFullPath);

                //ファイル出力時必要なコントロールを表示し、不要なコントロールを非表示にする。
                this.button_FileDialog.Visible = true;
                this.label_FileTitle.Visible = true;
                this.label_SaveFolderPath.Visible = true;
                this.textBox_FileName.Visible = true;
                this.button_Settings.Visible = false;
            }
        }

        /// <summary>
        /// 画面のラジオ選択状態から入出力方法を取得する。
        /// </summary>
        private StreamType GetStreamType()
        {
            // Any state other than the file button being checked counts as serial. ExportData
            // replaces this result with File when ZModem is in use.
            if (radioButtonFile.Checked)
                return StreamType.File;

            return StreamType.Serial;
        }

        /// <summary>
        /// 入出力有無コントロールの状態制御
        /// </summary>
        private void SetIOWayControlState()
        {
            // With no communication object a transfer cannot run, so file output is forced and the
            // transfer button is disabled.
            if (m_dc.CommObject == null)
            {
                //通信できないのでファイル出力を使う。
                this.radioButtonFile.Checked = true;
                this.radioButtonTrans.Enabled = false;
            }
            else
            {
                // Restores the last way stored under Settings\IO by SetIOWay during a previous
                // export.
                switch (GetIOWay())
                {
                    case StreamType.File:
                        this.radioButtonFile.Checked = true;
                        break;

                    // radioButtonTrans can already be disabled at this point by
                    // SetVisibleControlItems for file-only formats, because OnPageLoad selects the
                    // format before calling this method.
                    case StreamType.Serial:
                        if (this.radioButtonTrans.Enabled)
                            this.radioButtonTrans.Checked = true;
                        else
                            this.radioButtonFile.Checked = true; //前で通信した事に関わらず通信できない(エクスポートフォーマットの設定)場合はファイル出力を使う。
                        break;
                }
            }

            // 出力有無/出力先でラジオボタンを切り替えた際のコントロールの切り替え操作
            radioButtonTrans_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// 入出力有無の設定値を取得する。
        /// </summary>
        private StreamType GetIOWay()
        {
            // Stored value 0 means file; any other value, not just 1, is read as serial.
            int way = (int)RegistryMgr.GetValue("Settings\\IO", "Way", 0);
            if (way == 0)
                return StreamType.File;
            else
                return StreamType.Serial;
        }

        /// <summary>
        /// 入出力有無の設定値を設定する。
        /// </summary>
        private void SetIOWay(StreamType type)
        {
            // Inverse of GetIOWay: File is stored as 0 and Serial as 1. Any other stream type
            // returns without writing the registry.
            int value;
            switch (type)
            {
                case StreamType.File:
                    value = 0;
                    break;

                case StreamType.Serial:
                    value = 1;
                    break;

                default:
                    return;
            }
            RegistryMgr.SetValue("Settings\\IO", "Way", value);
        }

        /// <summary>
        /// ZModem取扱のための出力先保管フォルダ
        /// </summary>
        private void CreateZModemTempFolder()
        {
            // Fixed subfolder of the system temp path. A plain file with that name is deleted
            // first so the directory can be created in its place.
            m_tmpPathForZModem = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "LANDRiV_EXPORT_TMP");
            if (System.IO.File.Exists(m_tmpPathForZModem))
            {
                System.IO.File.Delete(m_tmpPathForZModem);
            }
            // A new folder is created when missing. An existing one is emptied of its top-level
            // files only, since GetFiles does not recurse, so subfolders stay.
            if (!System.IO.Directory.Exists(m_tmpPathForZModem))
            {
                System.IO.Directory.CreateDirectory(m_tmpPathForZModem);
            }
            else
            {
                //内部に処理に起因しないファイルが残る事を避けるため、残っているファイルを削除しておく。（別の機種でExportして残ってしまったファイル対応）
                foreach (string file in System.IO.Directory.GetFiles(m_tmpPathForZModem))
                {
                    System.IO.File.Delete(file);
                }
            }
        }

        #region ---------- OKボタン処理 ----------

        /// <summary>
        /// OKボタンクリックイベント
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            // The ZModem test here adds the transfer-button check to the registry test used by
            // SetControlsVisible, so file mode never counts as ZModem whatever the registry says.
            try
            {
                //転送時は ZModem を使用するかどうか。
                bool useZModem = radioButtonTrans.Checked && (int)RegistryMgr.GetValue("Settings\\Comm", "CommType", 0) == 1 && (int)RegistryMgr.GetValue("Settings\\Comm", "UseTSComm", 0) != 0;

                //ファイル名チェック
                if (!CheckInputData(textBox_FileName))
                {
                    MesBox.Show(App.Properties.Resources.WarMes_InvalidStringInput, System.Windows.Forms.MessageBoxIcon.Warning);//不正な文字列が入力されています。
                    return;
                }

                if (useZModem)
                {
                    // In ZModem mode the free space is checked on the temp folder, where the file
                    // is written before transfer.
                    if (!JobManager.CheckDiskFreeSpace(m_tmpPathForZModem))
                        return;
                }
                else
                {
                    // Plain serial transfer writes no local file, so only file mode checks the
                    // free space of m_path.
                    bool useOutputSD = GetCheckDisdFreeSpace();
                    if (useOutputSD)
                    {
                        //ファイル出力時はディスクフリースペースのチェックはファイル出力時のみ
                        if (!JobManager.CheckDiskFreeSpace(m_path))
                            return;
                    }
                }

                //出力形式により、出力処理が異なるため判断処理
                ExportData(useZModem);
            }
            catch (Exception ex)
            {
                // Shows any exception from the checks above or from ExportData without closing the
                // form.
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// メニューアイテム終了クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // The whole module is closed only when AskEndModule returns true; otherwise the
                // form stays.
                if (DataExchangeClass.AskEndModule())
                    base.CloseAll(true);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// テキストボックスの入力チェック
        /// </summary>
        /// <param name = "textBox"></param>
        private static bool CheckInputData(TextBoxString textBox)
        {
            // Null box gives false and a hidden box gives true. A visible box gives true only for
            // non-empty text with no backslash, so "a.csv" passes while "a\b.csv" and "" fail.
            if (textBox != null)
            {
                if (textBox.Visible)
                {
                    if (!Contains(textBox.Text))
                    {
                        if (textBox.Text.Length != 0)
                            return true;
                    }

                    return false;
                }
                else
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 文字列判定
        /// </summary>
        /// <param name = "input"></param>
        private static bool Contains(string input)
        {
            // The C# literal "\\\\" is the regex \\, which matches one literal backslash anywhere
            // in the input.
            string pattern = "\\\\";
            System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(input, pattern);
            return m.Success;
        }

        /// <summary>
        /// 空き容量のチェックをするかどうか
        /// </summary>
        /// <returns></returns>
        private bool GetCheckDisdFreeSpace()
        {
            // Free space is checked only for file output; ExportData's caller checks the ZModem
            // temp folder separately.
            return radioButtonFile.Checked;
        }

        /// <summary>
        /// エクスポート処理
        /// </summary>
        /// <param name="useZModem"></param>
        void ExportData(bool useZModem)
        {
            //各フォーマット共通の必要情報
            DataExchangeParam commonParam = new DataExchangeParam();

            //必要値の取得
            ExportFormat format = GetSelectItemFormat((string)comboBox_ExportFormat.SelectedItem);
            // An unrecognised type text becomes (ExportType)(-1), which makes SetExportFormat skip
            // saving.
            ExportType type = GetSelectItemfType((string)comboBox_ExportType.SelectedItem);
            // ZModem export is run as File output into the temp folder; the transfer itself is
            // outside this method.
            StreamType streamType = useZModem ? StreamType.File : GetStreamType();// 画面のラジオ選択状態から入出力方法を取得する。

            // The name comes from the text box, so a name the user typed is used as is; the folder
            // is the temp folder for ZModem and m_path otherwise.
            commonParam.FilePath = System.IO.Path.Combine(useZModem ? m_tmpPathForZModem : m_path, textBox_FileName.Text);

            //転送時
            if (streamType == StreamType.Serial)
            {
                //転送時はファイル名不要
                commonParam.FilePath = string.Empty;
            }
            else
            {
                //ファイル出力時
                if (format != ExportFormat.CSV_Grid && System.IO.File.Exists(commonParam.FilePath))//設計外の点成果＋路線を含むCSV出力時は上書き確認メッセージなし
                {
                    // In ZModem mode an old temp file is deleted without asking; in file mode the
                    // user must answer Yes or the export stops. CSV_Grid skips this block,
                    // matching SetFileName, which gives it no numbered suffix.
                    if (useZModem)
                    {
                        System.IO.File.Delete(commonParam.FilePath);
                    }
                    else
                    {
                        //上書き確認メッセージ
                        if (DialogResult.Yes != MesBox.Show(App.Properties.Resources.MessageOverWrite, System.Windows.Forms.MessageBoxIcon.Question))
                            return;
                    }
                }
            }

            // パラメータの設定
            commonParam.Connection = m_Connection;
            // Both branches below set CommObject again, so its final value depends only on
            // useZModem.
            commonParam.CommObject = m_dc.CommObject;
            if (useZModem)
            {
                // With ZModem the export gets no communication object and a port name instead; the
                // name differs depending on whether the form's data center holds a communication
                // object.
                commonParam.CommObject = null;
                commonParam.ZModemPortName = m_dc.CommObject == null ? "COMBT" : "COMBT_OPEND";
            }
            else
            {
                commonParam.CommObject = m_dc.CommObject;
                commonParam.ZModemPortName = null;
            }

            // Only the first cross-section type's ID is passed, and only when the list has at
            // least one entry; otherwise XSectTypeID keeps its default.
            commonParam.HolizontalID = m_horizontalID;
            if (m_dc.XSectType != null && m_dc.XSectType.DbXSectTypeList.Count > 0)
                commonParam.XSectTypeID = m_dc.XSectType.DbXSectTypeList[0].XSectTypeID;

            // The template list is taken only when the cross-section type object exists.
            // Otherwise TemplateList keeps its default.
            if (m_dc.XSectType != null)
                commonParam.TemplateList = m_dc.XSectType.DbTemplateList;
            // Job name and log path are passed on to the export along with the data.
            commonParam.JobName = m_jobName;
            // The same log path is closed and reopened around the log-based exports further down.
            commonParam.LogFilePath = JobInfoPrmIO.LogFileFullPath;

            // The format is stored before GetRegistryInfo, which also takes the format to choose
            // the grid or normal output order.
            commonParam.ExportFormat = format;

            //ソフト名、バージョン情報
            GetVersionInfo(commonParam);
            //設定ファイルの情報
            GetRegistryInfo(commonParam, format);
            //データ出力形式の記憶
            SetExportFormat(m_JobInfo, type, format);
            //入出力有無の記憶
            SetIOWay(useZModem ? StreamType.Serial : streamType);

            // Boolean correction settings are passed as 1 or 0; the CR constant is passed
            // unchanged.
            commonParam.CR = m_dc.JobInfo.UseCRCorrection ? 1 : 0;
            commonParam.CRConst = m_dc.JobInfo.CRConst;
            commonParam.Projection = m_dc.JobInfo.UseProjectionCorrection ? 1 : 0;
            CoordinateControlList coordinateList = m_dc.CoordinateControlList;
            // Passes every coordinate list of the data center in one call.
            commonParam.SetGlobalList(coordinateList.ListCC, coordinateList.ListSS, coordinateList.ListUDF, coordinateList.ListCP, coordinateList.ListBM, coordinateList.ListMid, coordinateList.ListEM, coordinateList.ListIP);

            //以下、データ開放指定型式ではないがLogを出力すべき書式はこの時点で現在のCDataForLogを一旦出力しておく。
            #region **********  現在のCDataForLogレコードを出力 **********

            switch (format)
            {
                // The saved type, format and I/O way are already written to the registry above, so
                // they persist even when the checks below stop the export.
                case ExportFormat.SIMA_CrossRaw:
                case ExportFormat.SIMA_CrossResult:
                    // Cross-section formats need the user to pick measurement sets; cancelling
                    // that dialog ends the export.
                    if (!SelectXSection(commonParam))
                        return;
                    break;
                case ExportFormat.SIMA_Road:
                case ExportFormat.RXL_Road:
                    // Road formats need a route; with m_horizontalID 0 a warning is shown and
                    // nothing is exported.
                    if (!CheckHorizontalID(m_horizontalID))
                        return;//路線が選択されていない場合は終了
                    break;

                // The log writer is closed for these formats and recreated in the finally block
                // below; both case lists must stay identical, or the writer is left closed or
                // recreated while still open.
                case ExportFormat.Bellerio_Raw:
                case ExportFormat.SDR2x_Coord:
                case ExportFormat.SDR2x_Raw:
                case ExportFormat.SDR33_Coord:
                case ExportFormat.SDR33_Raw:
                case ExportFormat.Log_HTML:
                    // Closed here, before the try below, so the finally block always recreates it
                    // even if the dialogs throw.
                    m_dc.LogWriter.Close();
                    break;
            }
            #endregion

            #region ---------- HTML形式(Log)の場合に設定ファイル更新イベント ----------

            // Any exception from the dialogs below is caught and dropped here, so unlike the other
            // handlers no message is shown.
            try//同時実行による.txt読込エラーコードキャッチ
            {
                if (format == ExportFormat.Log_HTML)
                {
                    // Log export goes through its own dialog, given the log file and the target
                    // path; the progress dialog is not used for it.
                    LogConditionExportForm forceLog = new LogConditionExportForm(JobInfoPrmIO.LogFileFullPath, commonParam.FilePath, App.Properties.Resources.QueMes_EndSurvey); //観測終了データの出力"詳しい情報はシステム情報から表示できます。"
                    using (forceLog)
                    {
                        if (DialogResult.OK == forceLog.ShowDialog())
                        {
                            // The export form closes only when the dialog returns OK; any other
                            // result leaves it open for another try.
                            base.CloseOK();
                        }
                    }
                }
                else //上以外の場合。
                {
                    try
                    {
                        // For every other format the progress dialog receives the filled
                        // parameters, the stream type and the format.
                        using (ExportProgressForm f = new ExportProgressForm(commonParam, streamType, format))
                        {
                            if (DialogResult.OK == f.ShowDialog())
                                base.CloseOK();
                        }
                    }
                    finally
                    {
                        // In the finally block, so after any ZModem export, successful or not,
                        // Repair is called on the existing communication object.
                        if (useZModem && m_dc.CommObject != null)
                            m_dc.CommObject.Repair();
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                switch (format)
                {
                    case ExportFormat.Bellerio_Raw:
                    case ExportFormat.SDR2x_Coord:
                    case ExportFormat.SDR2x_Raw:
                    case ExportFormat.SDR33_Coord:
                    case ExportFormat.SDR33_Raw:
                    case ExportFormat.Log_HTML:
                        // Recreates the writer on the same log path that was closed above.
                        m_dc.LogWriter = LogWriter.Create(JobInfoPrmIO.LogFileFullPath);
                        break;

                }
            }
            #endregion
        }

        /// <summary>
        /// ソフト名、バージョン情報取得
        /// </summary>
        /// <param name = "param"></param>
        private void GetVersionInfo(DataExchangeParam param)
        {
            // Software name and version are read from JobOpenDataFromReg.
            param.SoftName = JobOpenDataFromReg.SoftwarName;
            param.SoftVersion = JobOpenDataFromReg.Version;
        }

        /// <summary>
        /// 設定ファイルの情報の取得
        /// </summary>
        /// <param name = "param"></param>
        private void GetRegistryInfo(DataExchangeParam param, ExportFormat format)
        {
            //単位
            param.UnitDistance = (DistanceUnit)RegistryMgr.GetValue("Settings\\Unit", "Distance", 0);
            //座標並び順
            param.CoordinateOrder = (CoordinateOrder)RegistryMgr.GetValue("Settings\\Coordinate", "Order", 0);
            //表示ラベル
            param.CoordinateDspLabel = (int)RegistryMgr.GetValue("Settings\\Coordinate", "Label", 0);
            //座標丸め
            param.CoordinateRoundMeter = "0.00001";
            //距離丸め(m)
            param.MeasureDistanceRoundMeter = (string)RegistryMgr.GetValue("Settings\\DspForm", "MeasureDistanceRoundMeter", "0.001");
            //角度丸め(°′″)
            param.AngleRoundDms = (string)RegistryMgr.GetValue("Settings\\DspForm", "AngleRoundDms", "1");
            //出力順
            param.IoOrder = format == ExportFormat.CSV_Grid ? EditOrderForm.GetIOOrderGrid() : EditOrderForm.GetIOOrder();

            // Defaults to Unchecked when the value is missing.
            param.PnToPt = (CheckState)RegistryMgr.GetValue("Settings\\IO", "PnToPt", (int)CheckState.Unchecked);

            //簡易コード設定
            param.DspCode = (int)RegistryMgr.GetValue("Settings\\IO", "DspCode", 1);
            //気象補正
            param.Meteorological = (int)RegistryMgr.GetValue("Settings\\Correction", "CorrectionMeteorological", 1);
            //H0方向
            param.H0Direction = (AngleH0Direction)RegistryMgr.GetValue("Settings\\Angle", "H0Direction", 0);
            //V0方向
            AnglePrmIO angle = new AnglePrmIO();
            // Read must run before V0Direction and Azimuth are taken; the same order holds for the
            // CoordinatePrmIO below.
            angle.Read();
            param.V0Direction = angle.V0Direction;

            //座標Azimuth
            CoordinatePrmIO coordinate = new CoordinatePrmIO();
            coordinate.Read();
            param.CoordinateAzimuth = coordinate.Azimuth;

            //XML専用
            param.XmlCoordinateRoundMeter = "0.000001";
            // XML rounding values are fixed strings here, not registry values; only the DMS
            // separator comes from the registry, defaulting to "-".
            param.XmlDistanceRoundMeter = "0.0001";
            // Defaults to "-" when no separator is stored.
            param.XmlAngleDmsSepalateChar = (string)RegistryMgr.GetValue("Settings\\DspForm", "XmlAngleDmsSepalateChar", "-");

            //TS専用
            param.SerialNumber = (string)RegistryMgr.GetValue("Settings\\Target", "SerialNumber", string.Empty);

            //座標定義
            param.Definition = (CoordinateDefinition)RegistryMgr.GetValue("Settings\\Coordinate", "Definition", 0);

            // The TSControl is created on the form's container so it is disposed with the form;
            // only the instrument name and EDM type are read from it.
            TSControl dmTs = new TSControl(components);
            param.Instrument = dmTs.InstInformation.Name;//機種名称
            param.EdmType = dmTs.InstInformation.EDM;//測距タイプ
        }

        /// <summary>
        /// 選択ダイアログにてSIMAを読み込む
        /// </summary>
        /// <param name = "param"></param>
        /// <returns></returns>
        private bool SelectXSection(DataExchangeParam param)
        {
            // Returns true whenever the dialog ends with OK, even if it returns no point sets, in
            // which case nothing is added to XmeasureParamList.
            bool success = false;

            using (XSectionSelectForm f = new XSectionSelectForm(m_dc))
            {
                f.ShowDialog();
                if (f.DialogResult == DialogResult.OK)
                {
                    // Wait cursor during the calculation; a new XMeasureCalc computes each
                    // selected set and its results are added to the parameter list.
                    Cursor.Current = Cursors.WaitCursor;
                    foreach (XMeasurePnts xMeasurePnt in f.ListXMeasurePnts)
                    {
                        //XSec対応
                        XMeasureCalc xMeasure = new XMeasureCalc(m_dc);
                        List<XMsrResult> listXMeasureResult = xMeasure.CalcXSec(xMeasurePnt);
                        DeSIMACrossParam paramXMeasure = new DeSIMACrossParam(xMeasurePnt.XMeasurePntsID, listXMeasureResult);
                        param.XmeasureParamList.Add(paramXMeasure);
                    }
                    Cursor.Current = Cursors.Default;
                    success = true;
                }
            }

            return success;
        }

        /// <summary>
        /// Grid出力の計算用測定点の選択
        /// </summary>
        /// <param name = "multiSelect"></param>
        /// <returns></returns>
        private List<GridMeasurePnts> SelectGridData(bool multiSelect)
        {
            return null;
        }

        /// <summary>
        /// 路線が選択されているか
        /// </summary>
        /// <param name = "horizontalID"></param>
        /// <returns></returns>
        private static bool CheckHorizontalID(int horizontalID)
        {
            // 0 is the no-route value; a warning is shown and false stops the road export.
            if (horizontalID == 0)
            {
                MesBox.Show(App.Properties.Resources.MessageNotSelectRoad, System.Windows.Forms.MessageBoxIcon.Warning);//路線座標のファイル出力を行う場合は、システム情報にて路線を設定してください。
                return false;
            }
            return true;
        }

        /// <summary>
        /// ファイル名後方に点成果起終点の追記（例　test_AB.xml）
        /// </summary>
        /// <param name = "fullPath"></param>
        /// <param name = "gridPointsName"></param>
        /// <param name = "outPath"></param>
        /// <returns></returns>
        private static bool AddGridPointsName(string fullPath, string gridPointsName, out string outPath)
        {
            // An empty path gives false and an empty out path; a null or empty points name becomes
            // "", which still adds the underscore.
            if (string.IsNullOrEmpty(fullPath))
            {
                outPath = string.Empty;
                return false;
            }

            if (string.IsNullOrEmpty(gridPointsName))
                gridPointsName = "";

            // Example: "dir\test.xml" with "AB" becomes "dir\test_AB.xml".
            string ext = System.IO.Path.GetExtension(fullPath);
            //'拡張子抜き取り後、_(gr)、ファイル名連結
            string path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(fullPath), System.IO.Path.GetFileNameWithoutExtension(fullPath));

            path = path + "_" + gridPointsName;

            outPath = path + ext;
            // If that file exists and the user answers Yes, the path is kept for overwriting. Any
            // other answer tries "dir\test_AB(2).xml", then (3), and so on, because cnt is
            // incremented before its first use.
            if (System.IO.File.Exists(outPath))
            {
                if (DialogResult.Yes != MesBox.Show(App.Properties.Resources.MessageOverWrite, System.Windows.Forms.MessageBoxIcon.Question))//該当ファイルは存在しています。上書きしても良いですか?
                {
                    int cnt = 1;
                    while (System.IO.File.Exists(outPath))
                    {
                        outPath = string.Format("{0}({1}){2}", path, ++cnt, ext);
                    }
                }
            }
            return true;
        }

        #endregion

        #region ---------- 終了ボタン処理 ----------

        /// <summary>
        /// 終了ボタンクリックイベント
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes only this form, unlike the menu end item, which asks first and closes the
                // whole module.
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region ---------- ファイルダイアログ，編集リンク処理 ----------

        /// <summary>
        /// データ出力先ファイルを開くボタンイベント
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void Event_ButtonFileDialog_Click(object sender, EventArgs e)
        {
            try
            {
                // Settings are read fresh so the dialog opens at the stored folder and the stored
                // USB folder.
                DataExchangePrmIO currentPath = new DataExchangePrmIO();
                currentPath.Read();
                // FileDialog returns an empty string on cancel, and nothing is changed then.
                string path = FileDialog(currentPath.PathExport, currentPath.PathExportUSB);
                if (path != string.Empty)
                {
                    m_path = path;//ファイルパスの記憶

                    //ファイルパスの保存
                    currentPath.SetExportPath(path);
                    // The new folder is saved so the next run of the form reads it in the
                    // constructor.
                    currentPath.Write();

                    // The label is refreshed from the saved settings after SetExportPath.
                    label_SaveFolderPath.Text = AppResources.GetFolderPath(currentPath.GetExportPath(), label_SaveFolderPath);

                    ExportFormat format = GetSelectItemFormat((string)comboBox_ExportFormat.SelectedItem);
                    // The name is generated again because the numbered suffix depends on which
                    // files exist in the new folder.
                    m_FileNameFullPath = SetFileName(m_path, m_jobName, format);
                    this.textBox_FileName.Text = System.IO.Path.GetFileName(m_FileNameFullPath);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ファイルダイアログ
        /// </summary>
        /// <param name = "initialPath"></param>
        /// <param name = "initialPathUSB"></param>
        private string FileDialog(string initialPath, string initialPathUSB)
        {
            // Folder-choice mode; on OK the chosen folder is read back from InitialDirectory.
            FilerForm f = new FilerForm();
            f.FileChoice = FilerForm.ChoceType.Folder;
            f.InitialDirectory = initialPath;
            f.InitialDirectoryUSB = initialPathUSB;
            f.FilterIndex = 0;
            if (f.ShowDialog() == DialogResult.OK)
            {
                return f.InitialDirectory;
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// 設定ファイルの編集リンク処理
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void Event_ButtonEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // The grid format has its own stored output order, separate from the one used by
                // every other format.
                ExportFormat format = GetSelectItemFormat((string)comboBox_ExportFormat.SelectedItem);
                bool gridFlag = format == ExportFormat.CSV_Grid ? true : false;
                using (EditOrderForm f = new EditOrderForm(gridFlag))
                {
                    // The dialog starts from the order text currently shown.
                    f.Order = this.text_Order.Text;
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        // On OK the order is saved to the grid or normal setting, which
                        // GetRegistryInfo later reads through GetIOOrderGrid or GetIOOrder.
                        this.text_Order.Text = f.Order;
                        if (format == ExportFormat.CSV_Grid)
                        {
                            EditOrderForm.SetIOOrderGrid(text_Order.Text);
                        }
                        else
                        {
                            EditOrderForm.SetIOOrder(text_Order.Text);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region ---------- コンボボックス選択変更イベント ----------

        /// <summary>
        /// データ選択
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void Event_ComboBoxExportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedIndex can be -1 (nothing selected), so the index is bounds-checked
                // before reading the item.
                int selectedIndex = this.comboBox_ExportType.SelectedIndex;

                if (0 <= selectedIndex && selectedIndex < comboBox_ExportType.Items.Count)
                {
                    string strType = (string)this.comboBox_ExportType.Items[selectedIndex];
                    // Rebuilding the format list clears it, so the SelectedIndex set below raises
                    // the format change handler.
                    if (SetComboBox_OutputType(strType, m_JobInfo, ref this.comboBox_ExportFormat))
                    {
                        if (this.comboBox_ExportFormat.Items.Count >= 1)
                        {
                            // During OnPageLoad the saved format is restored; every later manual
                            // type change selects the first format.
                            if (m_BlockFlag)
                            {
                                // If the saved format is not in the new list,
                                // SetComboBoxByExportFormat falls back to the first item.
                                SetComboBoxByExportFormat(m_ExportPrm.ExportFormat, ref comboBox_ExportFormat);
                            }
                            else
                            {
                                this.comboBox_ExportFormat.SelectedIndex = 0;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// データ選択以下のコンボボックス構成更新
        /// </summary>
        /// <param name = "strType"></param>
        /// <param name = "comboBox"></param>
        /// <returns></returns>
        private static bool SetComboBox_OutputType(string strType, JobInfo jobInfo, ref ComboBoxString comboBox)
        {
            // Matching is by equality with resource strings, so combo text must come from the same
            // resources. Null input or unknown text gives false and leaves the format combo as it
            // is.
            if (!string.IsNullOrEmpty(strType))
            {
                if (jobInfo != null)
                {
                    if (comboBox != null)
                    {
                        if (strType == App.Properties.Resources.FormatTypeSurveyData)//測量データ
                        {
                            return SetComboType_Survey(jobInfo, ref comboBox);
                        }

                        if (strType == App.Properties.Resources.FormatTypeCoordinate)//座標データ
                        {
                            return SetComboType_Coordinate(ref comboBox);
                        }

                        if (strType == App.Properties.Resources.FormatTypeRoadData)//路線座標データ
                        {
                            return SetComboType_RoadPlan(ref comboBox);
                        }
                        if (strType == App.Properties.Resources.FormatTypeLog)//Logデータ
                        {
                            return SetComboType_Log(ref comboBox);
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 測量データ
        /// </summary>
        /// <param name = "jobInfo"></param>
        /// <param name = "comboBox"></param>
        /// <returns></returns>
        private static bool SetComboType_Survey(JobInfo jobInfo, ref ComboBoxString comboBox)
        {
            if (comboBox != null)
            {
                if (jobInfo != null)
                {
                    // TSForm2006 gets the shared survey list; Muramasa gets it plus
                    // FormatFormMeasure, which GetSelectItemFormat maps to XSections. Any other
                    // job type returns false without touching the combo.
                    switch (jobInfo.JobType)
                    {
                        //路線
                        case JobType.TSForm2006:
                            return SetComboType_SurveyMain(ref comboBox);

                        //現場
                        case JobType.Muramasa:
                            if (SetComboType_SurveyMain(ref comboBox))
                            {
                                comboBox.Items.Add(App.Properties.Resources.FormatFormMeasure);//SIMA(広域測量(横断)測量値)(form_X-measure)
                                return true;
                            }
                            break;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 測量データ-共通部分
        /// </summary>
        /// <param name = "comboBox"></param>
        /// <returns></returns>
        private static bool SetComboType_SurveyMain(ref ComboBoxString comboBox)
        {
            if (comboBox != null)
            {
                // The list size depends on two package checks: 3 items with neither, 4 with the
                // Tsuikai package only, 7 with the road package only, and 8 with both.
                comboBox.Items.Clear();
                comboBox.Items.Add(App.Properties.Resources.FormatBellerioRaw);//Surveyor Raw Data (*.raw)
                comboBox.Items.Add(App.Properties.Resources.FormatAPARaw);//APA Raw Data R(*.apa)
                //「追開打設出力」はTsuikai+を含む場合のみ出力が可能
                if (AppPackageTool.CheckPackageTsuikai())
                {
                    comboBox.Items.Add(App.Properties.Resources.FormatAPATsuikai);//APA Raw Data P(*.apa)
                }
                comboBox.Items.Add(App.Properties.Resources.FormatSIMACoordinateTSXMeasure);//SIMA(測量値付座標値)(form_coordinate-measure)
                if (AppPackageTool.CheckPackageRoad())
                {
                    comboBox.Items.Add(App.Properties.Resources.FormatSIMARoadCoordinate);//SIMA(road-coordinate)
                    comboBox.Items.Add(App.Properties.Resources.FormatSIMARoadResult);//SIMA(road-measure)
                    comboBox.Items.Add(App.Properties.Resources.FormatSIMAXMeasureRaw);//SIMA(form_X-measure(m.))
                    comboBox.Items.Add(App.Properties.Resources.FormatSIMAXMeasureResult);//SIMA(form_X-measure(m/m))
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// 座標データ
        /// </summary>
        /// <param name = "comboBox"></param>
        /// <returns></returns>
        private static bool SetComboType_Coordinate(ref ComboBoxString comboBox)
        {
            if (comboBox != null)
            {
                // Fixed list of three: APA, CSV and SIMA coordinates.
                comboBox.Items.Clear();
                comboBox.Items.Add(App.Properties.Resources.FormatAPACoordinate);
                comboBox.Items.Add(App.Properties.Resources.FormatCVSCoordinate);
                comboBox.Items.Add(App.Properties.Resources.FormatSIMACoordinate);
                return true;
            }

            return false;
        }

        /// <summary>
        /// 路線座標データ
        /// </summary>
        /// <param name = "comboBox"></param>
        /// <returns></returns>
        private static bool SetComboType_RoadPlan(ref ComboBoxString comboBox)
        {
            if (comboBox != null)
            {
                // A single item, which GetSelectItemFormat maps to SIMA_Road.
                comboBox.Items.Clear();
                comboBox.Items.Add(App.Properties.Resources.FormatSIMARoad);//路線連追開設計3次元データバージョン3.3(路線結果)
                return true;
            }

            return false;
        }

        /// <summary>
        /// Log
        /// </summary>
        /// <param name = "comboBox"></param>
        /// <returns></returns>
        private static bool SetComboType_Log(ref ComboBoxString comboBox)
        {
            if (comboBox != null)
            {
                // A single item, which GetSelectItemFormat maps to Log_HTML.
                comboBox.Items.Clear();
                comboBox.Items.Add(App.Properties.Resources.FormatLogHTML);//Log(観測終了HTML)
                return true;
            }

            return false;
        }

        /// <summary>
        /// データフォーマットコンボボックスをExportFormatで設定する。
        /// </summary>
        /// <param name = "comboBox"></param>
        private static bool SetComboBoxByExportFormat(ExportFormat exportFormat, ref ComboBoxString comboBox)
        {
            // Linear search for the first item whose text converts to exportFormat. Because
            // GetSelectItemFormat turns unknown text into APA_Coord, an unrecognised item matches
            // APA_Coord.
            if (comboBox != null)
            {
                for (int i = 0; i < comboBox.Items.Count; i++)
                {
                    string item = (string)comboBox.Items[i];

                    if (exportFormat == GetSelectItemFormat(item))
                    {
                        comboBox.SelectedIndex = i;
                        return true;
                    }
                }

                // No match falls back to the first item; false only for a null or empty combo.
                if (comboBox.Items.Count >= 1)
                {
                    comboBox.SelectedIndex = 0;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// エクスポートフォーマットのコンボボックス切り替え
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void Event_ComboBoxExportFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedItem is null when nothing is selected, and GetSelectItemFormat then
                // returns its APA_Coord default.
                ExportFormat format = GetSelectItemFormat((string)this.comboBox_ExportFormat.SelectedItem);
                m_FileNameFullPath = SetFileName(m_path, m_jobName, format);
                this.textBox_FileName.Text = System.IO.Path.GetFileName(m_FileNameFullPath);
                // The order text shows the grid order for CSV_Grid and the shared order for every
                // other format.
                this.text_Order.Text = (format == ExportFormat.CSV_Grid) ? EditOrderForm.GetIOOrderStringGrid() : EditOrderForm.GetIOOrderString();
                // Visibility is set after the name, and may force file output, which raises the
                // radio handler and generates the name again.
                SetVisibleControlItems(format);

                // Help text follows the format just chosen.
                SetHelpMessage(format, ref textBox_Mes);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ファイル名設定
        /// </summary>
        /// <param name = "path">ファイルパス</param>
        /// <param name = "jobName">ジョブ名</param>
        /// <param name = "format">エクスポートフォーマット</param>
        /// <returns></returns>
        private static string SetFileName(string path, string jobName, ExportFormat format)
        {
            // Every format GetSelectItemFormat can return has a case in GetDefaultFileName, so
            // both parts are filled here.
            string fileName = string.Empty, fileExt = string.Empty;
            GetDefaultFileName(jobName, format, ref fileName, ref fileExt);

            //ファイルの存在確認
            int cnt = 1;

            // Example: job "A" in SIMA format gives "A_<yyMMdd>.sim"; if that exists,
            // "A_<yyMMdd>-1.sim", then "-2", until a free name is found.
            string outPath = System.IO.Path.Combine(path, fileName + fileExt);

            // CSV_Grid always gets the unsuffixed name, so an existing grid file is reused;
            // ExportData also skips the overwrite prompt for it.
            if (format != ExportFormat.CSV_Grid)
            {
                while (System.IO.File.Exists(outPath))
                {
                    outPath = System.IO.Path.Combine(path, fileName + "-" + cnt.ToString() + fileExt);
                    cnt++;
                }
            }

            return outPath;
        }

        /// <summary>
        /// 出力ファイル形式の拡張子を取得。
        /// </summary>
        /// <param name = "type"></param>
        /// <returns></returns>
        private static bool GetDefaultFileName(string jobName, ExportFormat format, ref string fileName, ref string fileExt)
        {
            // Every name is the job name, an underscore and the local date as yyMMdd, except
            // IntermediatePoint, which appends a resource text instead. Unlisted formats return
            // false and leave both ref values unchanged.
            switch (format)
            {
                case ExportFormat.APA_Coord:
                    fileName = jobName + "_" + DateTime.Now.ToString("yyMMdd");
                    fileExt = m_apaExt;//out.xyz
                    break;

                case ExportFormat.APA_Raw:
                case ExportFormat.APA_Tsuikai:
                    fileName = jobName + "_" + DateTime.Now.ToString("yyMMdd");
                    fileExt = m_aparawExt;
                    break;

                case ExportFormat.CSV_Coord:
                case ExportFormat.CSV_CrossRoadCoord:
                case ExportFormat.CSV_Grid:
                    fileName = jobName + "_" + DateTime.Now.ToString("yyMMdd");
                    fileExt = m_csvExt;
                    break;

                case ExportFormat.SIMA_Coord:
                case ExportFormat.SIMA_CrossRaw:
                case ExportFormat.SIMA_CoordXSecMeasure:
                case ExportFormat.SIMA_CrossRoadCoord:
                case ExportFormat.SIMA_CrossResult:
                case ExportFormat.SIMA_CrossRoadResult:
                case ExportFormat.SIMA_Road:
                    fileName = jobName + "_" + DateTime.Now.ToString("yyMMdd");
                    fileExt = m_simaExt;
                    break;

                case ExportFormat.XSections:
                    fileName = jobName + "_" + DateTime.Now.ToString("yyMMdd");
                    fileExt = m_xmlExt;
                    break;

                case ExportFormat.IntermediatePoint:
                    fileName = jobName + "_" + App.Properties.Resources.IntermediatePoint;//"中間点";
                    fileExt = m_xmlExt;
                    break;

                case ExportFormat.Bellerio_Raw:
                    fileName = jobName + "_" + DateTime.Now.ToString("yyMMdd");
                    fileExt = m_rawExt;
                    break;

                case ExportFormat.SDR2x_Coord:
                case ExportFormat.SDR2x_Raw:
                case ExportFormat.SDR33_Coord:
                case ExportFormat.SDR33_Raw:
                    fileName = jobName + "_" + DateTime.Now.ToString("yyMMdd");
                    fileExt = m_txtExt;
                    break;

                case ExportFormat.Log_HTML:
                    fileName = jobName + "_" + DateTime.Now.ToString("yyMMdd");
                    fileExt = m_htmlExt;
                    break;

                case ExportFormat.RXL_Road:
                    fileName = jobName + "_" + DateTime.Now.ToString("yyMMdd");
                    fileExt = m_rxlExt;

                    break;

                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// エクスポートフォーマットのコントロール接続
        /// </summary>
        /// <param name = "format"></param>
        private void SetVisibleControlItems(ExportFormat format)
        {
            // Only the CSV formats show the order row; the box is always read-only, so the order
            // can be changed only through the edit button.
            switch (format)
            {
                case ExportFormat.CSV_Coord:
                case ExportFormat.CSV_CrossRoadCoord:
                case ExportFormat.CSV_Grid:
                    this.text_Order.Show();
                    text_Order.ReadOnly = true;
                    this.button_Edit.Show();
                    this.label_Order.Show();

                    break;

                case ExportFormat.XSections:
                case ExportFormat.IntermediatePoint:
                    this.text_Order.Hide();
                    text_Order.ReadOnly = true;
                    this.button_Edit.Hide();
                    this.label_Order.Hide();

                    break;

                default:
                    this.text_Order.Hide();
                    text_Order.ReadOnly = true;
                    this.button_Edit.Hide();
                    this.label_Order.Hide();

                    break;
            }

            // These four formats allow file output only, so the file button is checked and
            // transfer is disabled. Every other format enables transfer again, including after
            // SetIOWayControlState disabled it.
            switch (format)
            {
                case ExportFormat.XSections:
                case ExportFormat.IntermediatePoint:
                case ExportFormat.Log_HTML:
                case ExportFormat.RXL_Road:
                    //XML出力と中間点取得RXLはファイル出力のみ
                    this.radioButtonFile.Checked = true;
                    this.radioButtonTrans.Enabled = false;
                    break;

                default:
                    this.radioButtonTrans.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// コンボボックスの選択に応じたヘルプメッセージを表示。
        /// </summary>
        /// <param name="format"></param>
        /// <param name="textBox"></param>
        private static bool SetHelpMessage(ExportFormat format, ref System.Windows.Forms.TextBox textBox)
        {
            // Formats without a case, such as IntermediatePoint, set empty help text; the result
            // is true whenever the box is not null.
            if (textBox != null)
            {
                string strHelpMessage = string.Empty;
                switch (format)
                {
                    case ExportFormat.APA_Coord:
                        strHelpMessage = App.Properties.Resources.HelpMessage_APACoord;
                        break;
                    case ExportFormat.APA_Raw:
                        strHelpMessage = App.Properties.Resources.HelpMessage_APARaw;
                        break;
                    case ExportFormat.APA_Tsuikai:
                        strHelpMessage = App.Properties.Resources.HelpMessage_APATsuikai;
                        break;
                    case ExportFormat.CSV_Coord:
                        strHelpMessage = App.Properties.Resources.HelpMessage_CSVCoord;
                        break;
                    case ExportFormat.CSV_CrossRoadCoord:
                        strHelpMessage = App.Properties.Resources.HelpMessage_CSVCrossRoadCoord;
                        break;
                    case ExportFormat.CSV_Grid:
                        strHelpMessage = App.Properties.Resources.HelpMessage_CSV_Grid;
                        break;
                    case ExportFormat.Log_HTML:
                        strHelpMessage = App.Properties.Resources.HelpMessage_LogHTML;
                        break;
                    case ExportFormat.Bellerio_Raw:
                        strHelpMessage = App.Properties.Resources.HelpMessage_BellerioRaw;
                        break;
                    case ExportFormat.RXL_Road:
                        strHelpMessage = App.Properties.Resources.HelpMessage_RXL;
                        break;
                    case ExportFormat.SDR2x_Coord:
                        strHelpMessage = App.Properties.Resources.HelpMessage_SDR2xCoord;
                        break;
                    case ExportFormat.SDR2x_Raw:
                        strHelpMessage = App.Properties.Resources.HelpMessage_SDR2xRaw;
                        break;
                    case ExportFormat.SDR33_Coord:
                        strHelpMessage = App.Properties.Resources.HelpMessage_SDR33Coord;
                        break;
                    case ExportFormat.SDR33_Raw:
                        strHelpMessage = App.Properties.Resources.HelpMessage_SDR33Raw;
                        break;
                    case ExportFormat.SIMA_Coord:
                        strHelpMessage = App.Properties.Resources.HelpMessage_SIMACoord;
                        break;
                    case ExportFormat.SIMA_CoordXSecMeasure:
                        strHelpMessage = App.Properties.Resources.HelpMessage_SIMACoordXSecMeasure;
                        break;
                    case ExportFormat.SIMA_CrossRaw:
                        strHelpMessage = App.Properties.Resources.HelpMessage_SIMACrossRaw;
                        break;
                    case ExportFormat.SIMA_CrossResult:
                        strHelpMessage = App.Properties.Resources.HelpMessage_SIMACrossResult;
                        break;
                    case ExportFormat.SIMA_CrossRoadCoord:
                        strHelpMessage = App.Properties.Resources.HelpMessage_SIMACrossRoadCoord;
                        break;
                    case ExportFormat.SIMA_CrossRoadResult:
                        strHelpMessage = App.Properties.Resources.HelpMessage_SIMACrossRoadResult;
                        break;
                    case ExportFormat.SIMA_Road:
                        strHelpMessage = App.Properties.Resources.HelpMessage_SIMARoad;
                        break;
                    case ExportFormat.XSections:
                        strHelpMessage = App.Properties.Resources.HelpMessage_XSections;
                        break;
                }
                textBox.Text = strHelpMessage;
                return true;
            }

            return false;
        }
        #endregion

        #region ---------- ページロード ----------

        /// <summary>
        /// ページロードイベント
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // The base page load runs before the combos are filled.
                base.OnPageLoad();

                // Fills the data-type list before the saved type is looked up in it.
                SetComboSelectData(ref comboBox_ExportType);

                //過去出力形式による設定
                m_ExportPrm.Read(m_JobInfo);

                // The saved type is selected with the flag set, which raises the type handler,
                // rebuilds the format list, restores the saved format and runs the format handler,
                // all before the flag is cleared.
                m_BlockFlag = true;
                SetComboBoxByExportType(m_ExportPrm.ExportType, ref comboBox_ExportType);
                m_BlockFlag = false;

                // The order text is set again from the saved format after the handlers have run.
                this.text_Order.Text = (m_ExportPrm.ExportFormat == ExportFormat.CSV_Grid) ? EditOrderForm.GetIOOrderStringGrid() : EditOrderForm.GetIOOrderString();
                // Runs last so the transfer button's enabled state, already set for the restored
                // format, is taken into account.
                SetIOWayControlState();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// データ選択初期値設定
        /// </summary>
        /// <param name = "comboBox_SelectData"></param>
        /// <returns></returns>
        private static bool SetComboSelectData(ref ComboBoxString comboBox_SelectData)
        {
            if (comboBox_SelectData != null)
            {
                // Three or four items: the route data type is added only when the road package
                // check passes.
                comboBox_SelectData.Items.Clear();
                comboBox_SelectData.Items.Add(App.Properties.Resources.FormatTypeSurveyData);//測量データ
                comboBox_SelectData.Items.Add(App.Properties.Resources.FormatTypeCoordinate);//座標データ
                if (AppPackageTool.CheckPackageRoad())
                {
                    comboBox_SelectData.Items.Add(App.Properties.Resources.FormatTypeRoadData);//路線座標データ
                }
                comboBox_SelectData.Items.Add(App.Properties.Resources.FormatTypeLog);//Logデータ
                return true;
            }

            return false;
        }

        /// <summary>
        /// コンボボックスの設定 コンボの文字列(<see cref="DataExchange.ExportType"/>)の下位互換だった操作。
        /// </summary>
        /// <param name="comboBox"></param>
        private static bool SetComboBoxByExportType(ExportType exportType, ref ComboBoxString comboBox)
        {
            // Same search and fallback as SetComboBoxByExportFormat, but by data type; false only
            // for a null or empty combo.
            if (comboBox != null)
            {
                for (int i = 0; i < comboBox.Items.Count; i++)
                {
                    string item = (string)comboBox.Items[i];

                    if (exportType == GetSelectItemfType(item))
                    {
                        comboBox.SelectedIndex = i;
                        return true;
                    }
                }

                if (comboBox.Items.Count >= 1)
                {
                    comboBox.SelectedIndex = 0;
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region 拡張関数
        /// <summary>
        /// エクスポートタイプのID変換
        /// </summary>
        /// <param name = "item"></param>
        /// <returns></returns>
        private static ExportType GetSelectItemfType(string item)
        {
            // Unknown, null or empty text gives (ExportType)(-1), which SetExportFormat treats as
            // nothing to save.
            if (!string.IsNullOrEmpty(item))
            {
                if (item == App.Properties.Resources.FormatTypeSurveyData)//測量データ
                {
                    return ExportType.Survey;
                }

                if (item == App.Properties.Resources.FormatTypeCoordinate)//座標データ
                {
                    return ExportType.Coordinate;
                }

                if (item == App.Properties.Resources.FormatTypeRoadData)//路線座標データ
                {
                    return ExportType.RoadData;
                }
                if (item == App.Properties.Resources.FormatTypeLog)//Logデータ
                {
                    return ExportType.Log;
                }
            }
            return (ExportType)(-1);
        }

        /// <summary>
        /// エクスポートフォーマットの変換
        /// </summary>
        /// <param name = "format"></param>
        /// <returns></returns>
        private static ExportFormat GetSelectItemFormat(string item)
        {
            // First match wins; null or unmatched text keeps the APA_Coord default, so this method
            // never returns -1.
            ExportFormat format = ExportFormat.APA_Coord;

            if (item == App.Properties.Resources.FormatAPACoordinate)
            {
                format = ExportFormat.APA_Coord;
            }
            else if (item == App.Properties.Resources.FormatAPARaw)
            {
                format = ExportFormat.APA_Raw;
            }
            else if (item == App.Properties.Resources.FormatAPATsuikai)
            {
                format = ExportFormat.APA_Tsuikai;
            }
            else if (item == App.Properties.Resources.FormatCVSCoordinate)
            {
                format = ExportFormat.CSV_Coord;
            }
            else if (item == App.Properties.Resources.FormatCSVCrossRoadCoordinate)
            {
                format = ExportFormat.CSV_CrossRoadCoord;
            }
            else if (item == App.Properties.Resources.FormatCVSCoordinateGrid)
            {
                format = ExportFormat.CSV_Grid;
            }
            else if (item == App.Properties.Resources.FormatSIMACoordinate)
            {
                format = ExportFormat.SIMA_Coord;
            }
            else if (item == App.Properties.Resources.FormatSIMACoordinateTSXMeasure)
            {
                format = ExportFormat.SIMA_CoordXSecMeasure;
            }
            else if (item == App.Properties.Resources.FormatSIMARoadCoordinate)
            {
                format = ExportFormat.SIMA_CrossRoadCoord;
            }
            else if (item == App.Properties.Resources.FormatSIMARoadResult)
            {
                format = ExportFormat.SIMA_CrossRoadResult;
            }
            else if (item == App.Properties.Resources.FormatSIMAXMeasureRaw)
            {
                format = ExportFormat.SIMA_CrossRaw;
            }
            else if (item == App.Properties.Resources.FormatSIMAXMeasureResult)
            {
                format = ExportFormat.SIMA_CrossResult;
            }
            else if (item == App.Properties.Resources.FormatSIMARoad)
            {
                format = ExportFormat.SIMA_Road;
            }
            else if (item == App.Properties.Resources.FormatFormMeasure)
            {
                format = ExportFormat.XSections;
            }
            else if (item == App.Properties.Resources.FormatFormIntermediate)
            {
                format = ExportFormat.IntermediatePoint;
            }
            else if (item == App.Properties.Resources.FormatBellerioRaw)
            {
                format = ExportFormat.Bellerio_Raw;
            }
            else if (item == App.Properties.Resources.FormatSDR2xCoordinate)
            {
                format = ExportFormat.SDR2x_Coord;
            }
            else if (item == App.Properties.Resources.FormatSDR2xRaw)
            {
                format = ExportFormat.SDR2x_Raw;
            }
            else if (item == App.Properties.Resources.FormatSDR33Coordinate)
            {
                format = ExportFormat.SDR33_Coord;
            }
            else if (item == App.Properties.Resources.FormatSDR33Raw)
            {
                format = ExportFormat.SDR33_Raw;
            }
            else if (item == App.Properties.Resources.FormatLogHTML)
            {
                format = ExportFormat.Log_HTML;
            }
            else if (item == App.Properties.Resources.FormatRXLRoad)
            {
                format = ExportFormat.RXL_Road;
            }
            return format;
        }

        /// <summary>
        /// データ出力形式の記憶
        /// </summary>
        /// <param name = "jobInfo"></param>
        /// <param name = "exportType"></param>
        /// <param name = "exportFormat"></param>
        /// <returns></returns>
        private static bool SetExportFormat(JobInfo jobInfo, ExportType exportType, ExportFormat exportFormat)
        {
            //対象ジョブ名の決定
            if (jobInfo != null)
            {
                // Skips saving when either value is -1. Otherwise it reads the job's stored
                // record, changes only the type and format, and writes it back.
                if (exportType != (ExportType)(-1) && (int)exportFormat != -1)
                {
                    ExportPrmIO exportPrm = new ExportPrmIO();
                    exportPrm.Read(jobInfo);
                    exportPrm.ExportType = exportType;
                    exportPrm.ExportFormat = exportFormat;
                    exportPrm.Write(jobInfo);
                    return true;
                }
            }

            return false;
        }
        #endregion

        #endregion
    }
}
