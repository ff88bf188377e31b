/*
 * Lets the user choose an import data format, a source (a file in a chosen folder, or a transfer
 * over a communication link) and format-specific options, then runs the import through a progress
 * dialog and refreshes the shared data afterwards. Most choices are saved through RegistryMgr
 * under Settings\IO and read back when the page loads, so the format combo box, the P/N→Pt check
 * box, the processing order text and the route radio buttons reopen in their last state. The combo
 * selection drives the rest: it sets m_ImportFormat, which picks the file filter, the help text,
 * which option controls are shown and whether transfer is allowed. OK checks the folder and free
 * disk space, then ImportData builds a DataExchangeParam, shows ImportProgressForm, shows any
 * collected errors, rebuilds the coordinate list, and opens the road manager when the number of
 * alignments in the database changed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DataExchange;
using static ObveDex.Mobile.DataExchange.Context;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Communications;
using System.Drawing;
using System.IO;

namespace ObveDex.Mobile.App
{
    internal sealed partial class ImportForm : BaseFormNextPrevPicture
    {
        #region キー操作

        /// <summary>
        /// Click
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            // The designer-wired handlers in this region only forward to the Event_ methods below,
            // which hold the logic and the exception handling.
            Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// Click
        /// </summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// Click
        /// </summary>
        private void button_FileDialog_Click(object sender, EventArgs e)
        {
            Event_ButtonFileDialog_Click(sender, e);
        }

        /// <summary>
        /// Click
        /// </summary>
        private void button_Edit_Click(object sender, EventArgs e)
        {
            Event_ButtonEdit_Click(sender, e);
        }

        /// <summary>
        /// CheckStateChanged
        /// </summary>
        private void checkBoxPnToPt_CheckStateChanged(object sender, EventArgs e)
        {
            Event_CheckBoxPnToPt_CheckStateChanged(sender, e);
        }

        /// <summary>
        /// SelectedIndexChanged
        /// </summary>
        private void comboBoxSelectData_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxSelectData_SelectedIndexChanged(sender, e);
        }

        private void button_Settings_Click(object sender, EventArgs e)
        {
            // Opens the communication parameter dialog modally; the using block disposes it once
            // it closes, whatever the result.
            using (CommPrmForm frm = new CommPrmForm())
            {
                frm.ShowDialog();
            }
        }

        private void radioButtonTrans_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to both Click and CheckedChanged of radioButtonTrans, so it also runs when the
            // button is unchecked because radioButtonFile in the same panel was checked in code.
            // Transfer mode hides the file name row and folder button and shows the communication
            // settings button; file mode does the opposite.
            if (radioButtonTrans.Checked == true)
            {
                this.button_FileDialog.Visible = false;
                this.label_FileTitle.Visible = false;
                this.textBox_FileName.Visible = false;
                this.button_Settings.Visible = true;
            }
            else
            {
                this.button_FileDialog.Visible = true;
                this.label_FileTitle.Visible = true;
                this.textBox_FileName.Visible = true;
                this.button_Settings.Visible = false;
            }
        }

        private StreamType GetStreamType()
        {
            // Returns only File or Serial from the radio buttons; RemoteFile is chosen in
            // ImportData when the USB/ZModem registry conditions hold.
            if (radioButtonFile.Checked == true)
            {
                return StreamType.File;
            }
            else
            {
                return StreamType.Serial;
            }
        }

        private void SetIOWayControlState()
        {
            // With no communication object in the shared DataCenter, transfer cannot be used, so
            // file mode is forced and the transfer button is disabled whatever the registry says.
            if(m_dc.CommObject == null)
            {
                this.radioButtonFile.Checked = true;
                this.radioButtonTrans.Enabled = false;
            }
            else
            {
                switch(GetIOWay())
                {
                    case StreamType.File:
                        {
                            this.radioButtonFile.Checked = true;
                            break;
                        }
                    case StreamType.Serial:
                        {
                            // radioButtonTrans may already be disabled by SetVisibleControlItems
                            // for road formats; in that case a saved Serial route falls back to
                            // file mode instead of checking a disabled button.
                            if (this.radioButtonTrans.Enabled == true)
                            {
                                this.radioButtonTrans.Checked = true;
                            }
                            else
                            {
                                this.radioButtonFile.Checked = true;
                            }
                            break;
                        }
                }
            }
        }

        private StreamType GetIOWay()
        {
            // The Way value is 0 for file and anything else for transfer; for example a stored 1
            // gives Serial, and so does a stored 2.
            int way = (int)RegistryMgr.GetValue("Settings\\IO", "Way", 0);
            if (way == 0)
            {
                return StreamType.File;
            }
            else
            {
                return StreamType.Serial;
            }            
        }

        private void SetIOWay(StreamType type)
        {
            int way;

            // Serial and RemoteFile are both stored as 1, so after a ZModem import the next load
            // restores the route as Serial (transfer). Any other stream type returns without
            // writing, leaving the saved route as it was.
            switch (type)
            {
                case StreamType.File:
                    {
                        way = 0;
                        break;
                    }
                case StreamType.Serial:
                case StreamType.RemoteFile:
                    {
                        way = 1;
                        break;
                    }
                default:
                    {
                        return;
                    }
            }

            RegistryMgr.SetValue("Settings\\IO", "Way", way);
        }

        #endregion

        #region デザイナで自動生成されたコード

        /// <summary>
        /// Disposes the designer container and the components registered in it before the base form
        /// releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportForm));
            this.checkBoxPnToPt = new System.Windows.Forms.CheckBox();
            this.text_Order = new ObveDex.Mobile.UIParts.BaseTextBox(this.components);
            this.label_Order = new System.Windows.Forms.Label();
            this.button_Edit = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_FileDialog = new ObveDex.Mobile.UIParts.BaseButton();
            this.textBox_FileName = new ObveDex.Mobile.UIParts.BaseTextBox(this.components);
            this.label_FileTitle = new System.Windows.Forms.Label();
            this.label_Type = new System.Windows.Forms.Label();
            this.comboBox_SelectData = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_way = new System.Windows.Forms.Label();
            this.radioButtonTrans = new System.Windows.Forms.RadioButton();
            this.radioButtonFile = new System.Windows.Forms.RadioButton();
            this.button_Settings = new ObveDex.Mobile.UIParts.BaseButton();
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
            this.panel_Top.Controls.Add(this.label_way);
            this.panel_Top.Controls.Add(this.radioButtonTrans);
            this.panel_Top.Controls.Add(this.radioButtonFile);
            this.panel_Top.Controls.Add(this.checkBoxPnToPt);
            this.panel_Top.Controls.Add(this.text_Order);
            this.panel_Top.Controls.Add(this.textBox_FileName);
            this.panel_Top.Controls.Add(this.label_Order);
            this.panel_Top.Controls.Add(this.label_FileTitle);
            this.panel_Top.Controls.Add(this.label_Type);
            this.panel_Top.Controls.Add(this.comboBox_SelectData);
            // 
            // panel_Button
            // 
            this.panel_Button.Controls.Add(this.button_Settings);
            this.panel_Button.Controls.Add(this.button_FileDialog);
            this.panel_Button.Controls.Add(this.button_Edit);
            this.panel_Button.Controls.SetChildIndex(this.button_First, 0);
            this.panel_Button.Controls.SetChildIndex(this.button_Second, 0);
            this.panel_Button.Controls.SetChildIndex(this.button_Third, 0);
            this.panel_Button.Controls.SetChildIndex(this.button_Fourth, 0);
            this.panel_Button.Controls.SetChildIndex(this.button_Edit, 0);
            this.panel_Button.Controls.SetChildIndex(this.button_FileDialog, 0);
            this.panel_Button.Controls.SetChildIndex(this.button_Settings, 0);
            // 
            // checkBoxPnToPt
            // 
            resources.ApplyResources(this.checkBoxPnToPt, "checkBoxPnToPt");
            this.checkBoxPnToPt.Name = "checkBoxPnToPt";
            this.checkBoxPnToPt.CheckStateChanged += new System.EventHandler(this.checkBoxPnToPt_CheckStateChanged);
            // 
            // text_Order
            // 
            resources.ApplyResources(this.text_Order, "text_Order");
            this.text_Order.Name = "text_Order";
            // 
            // label_Order
            // 
            resources.ApplyResources(this.label_Order, "label_Order");
            this.label_Order.Name = "label_Order";
            // 
            // button_Edit
            // 
            this.button_Edit.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_Edit.Icon_Disable = null;
            this.button_Edit.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_Edit, "button_Edit");
            this.button_Edit.Name = "button_Edit";
            this.button_Edit.Click += new System.EventHandler(this.button_Edit_Click);
            // 
            // button_FileDialog
            // 
            this.button_FileDialog.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_FileDialog.Icon_Disable = null;
            this.button_FileDialog.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_FileDialog, "button_FileDialog");
            this.button_FileDialog.Name = "button_FileDialog";
            this.button_FileDialog.Click += new System.EventHandler(this.button_FileDialog_Click);
            // 
            // textBox_FileName
            // 
            resources.ApplyResources(this.textBox_FileName, "textBox_FileName");
            this.textBox_FileName.Name = "textBox_FileName";
            // 
            // label_FileTitle
            // 
            resources.ApplyResources(this.label_FileTitle, "label_FileTitle");
            this.label_FileTitle.Name = "label_FileTitle";
            // 
            // label_Type
            // 
            resources.ApplyResources(this.label_Type, "label_Type");
            this.label_Type.Name = "label_Type";
            // 
            // comboBox_SelectData
            // 
            this.comboBox_SelectData.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_SelectData.JobDepend = true;
            resources.ApplyResources(this.comboBox_SelectData, "comboBox_SelectData");
            this.comboBox_SelectData.Name = "comboBox_SelectData";
            this.comboBox_SelectData.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_SelectData.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            this.comboBox_SelectData.SelectedIndexChanged += new System.EventHandler(this.comboBoxSelectData_SelectedIndexChanged);
            // 
            // label_way
            // 
            resources.ApplyResources(this.label_way, "label_way");
            this.label_way.Name = "label_way";
            // 
            // radioButtonTrans
            // 
            resources.ApplyResources(this.radioButtonTrans, "radioButtonTrans");
            this.radioButtonTrans.Name = "radioButtonTrans";
            this.radioButtonTrans.TabStop = false;
            this.radioButtonTrans.Click += new System.EventHandler(this.radioButtonTrans_CheckedChanged);
            this.radioButtonTrans.CheckedChanged += new System.EventHandler(this.radioButtonTrans_CheckedChanged);
            // 
            // radioButtonFile
            // 
            this.radioButtonFile.Checked = true;
            resources.ApplyResources(this.radioButtonFile, "radioButtonFile");
            this.radioButtonFile.Name = "radioButtonFile";
            // 
            // button_Settings
            // 
            this.button_Settings.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_Settings.Icon_Disable = null;
            this.button_Settings.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_Settings, "button_Settings");
            this.button_Settings.Name = "button_Settings";
            this.button_Settings.Click += new System.EventHandler(this.button_Settings_Click);
            // 
            // ImportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "dataio_import";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.MenuItemEndVisible = true;
            this.Name = "ImportForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Designer container; text_Order and comboBox_SelectData are constructed with it, so they
        /// are disposed along with it in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>ファイルダイアログボタン</summary>
        private BaseButton button_FileDialog;
        /// <summary>ファイル名表示テキスト</summary>
        private BaseTextBox textBox_FileName;
        /// <summary>フアイル名タイトル</summary>
        private Label label_FileTitle;
        /// <summary>形式タイトル</summary>
        private Label label_Type;
        /// <summary>選択データ物件</summary>
        private ComboBoxString comboBox_SelectData;
        /// <summary>処理順タイトル</summary>
        private Label label_Order;
        /// <summary>処理順編集</summary>
        private BaseButton button_Edit;
        /// <summary>処理順テキスト</summary>
        private BaseTextBox text_Order;
        /// <summary>P/N→Pt物件</summary>
        private CheckBox checkBoxPnToPt;
        /// <summary>経路タイトル</summary>
        private Label label_way;
        /// <summary>転送(送信)</summary>
        private RadioButton radioButtonTrans;
        /// <summary>ファイル経由(送信)</summary>
        private RadioButton radioButtonFile;
        /// <summary>通信パラメータ設定オブジェクト</summary>
        private BaseButton button_Settings;

        #endregion

        #region フィールド

        /// <summary>ファイルパス</summary>
        private string m_path;
        /// <summary>共有データセンターオブジェクト</summary>
        private DataCenter m_dc;
        /// <summary>データベースコネクション</summary>
        private ObveDex.Mobile.DBManager.DBConnection m_Connection;
        /// <summary>インポートファイル種別</summary>
        private ImportFormat m_ImportFormat;
        /// <summary>エディット物件</summary>
        private bool m_editFlag;

        /// <summary>エラー情報リスト</summary>
        private List<ErrorInfo> m_InfoList = new List<ErrorInfo>(); 
        #endregion

        #region 公開メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private ImportForm()
        {
            // Parameterless constructor that only builds the controls; it leaves m_dc and
            // m_Connection unset, so the import path needs the DataCenter overload.
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dc">共有データセンターオブジェクト</param>
        public ImportForm(DataCenter dc)
        {
            // Takes the DB connection from the shared DataCenter; the job type lookup, the
            // alignment lists and the import itself all use this connection.
            InitializeComponent();
            this.m_dc = dc;
            this.m_Connection = dc.DBConnection;
            this.button_FileDialog.Icon = AppResources.LoadIcon(IconType.FileOpen);
            // The file name box is read-only, so the name can only be set by the file dialog in
            // FileDialog.
            this.textBox_FileName.ReadOnly = true;
            this.pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.INFO);

        }

        #endregion

        #region イベント

        /// <summary>
        /// OKボタン押下時(point View Interface処理)
        /// </summary>
        /// <param name="sender">予約</param>
        /// <param name="e">予約</param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            // Every failure in the OK path, including those from the progress dialog and
            // post-processing in ImportData, is shown by ExceptionMessage instead of leaving the
            // handler.
            try
            {
                // USB communication (ZModem) is used only when all three hold: the transfer route
                // is selected, CommType is 1, and UseTSComm is non-zero. For example, transfer
                // with CommType 0 stays a plain serial import.
                bool useUSBComm = false;
                if (radioButtonTrans.Checked == true
                    && (int)RegistryMgr.GetValue("Settings\\Comm", "CommType", 0) == 1
                    && (int)RegistryMgr.GetValue("Settings\\Comm", "UseTSComm", 0) != 0
                    )
                {
                    useUSBComm = true;
                }

                bool isFile = false;

                isFile = this.radioButtonFile.Checked;

                // Only file mode needs a folder. m_path is set only by the file dialog, so before
                // the user has opened it the path is null and Directory.Exists reports false,
                // which shows the warning.
                if (isFile == true)
                {
                    // パスのチェック
                    if (Directory.Exists(m_path) == false)
                    {
                        MesBox.Show(
                                Properties.Resources.WarMes_InvalidFolderPath
                                , MessageBoxIcon.Warning
                            );
                        return;
                    }
                }

                // A failed free-space check ends the click without importing; the check itself
                // handles any message to the user.
                if (!JobManager.CheckDiskFreeSpace())
                {
                    return;
                }

                ImportData(useUSBComm);
            }
            catch (Exception excep)
            {
                ExceptionMessage.Show(excep);
            }
        }

        /// <summary>
        /// キャンセルボタン押下時
        /// </summary>
        /// <param name="sender">予約</param>
        /// <param name="e">予約</param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {

                // m_editFlag becomes true as soon as an import dialog has been opened, so after
                // any import attempt Cancel closes with CloseOK to report to the caller; otherwise
                // the form just closes.
                if(m_editFlag)
                { 
                    // 画面値を呼出元に渡してCloseする
                    this.CloseOK();
                }
                else
                {
                    // 閉じる
                    this.Close();
                }
            }
            catch (Exception excep)
            {
                ExceptionMessage.Show(excep);
            }
        }

        /// <summary>
        /// ファイルダイアログ
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void Event_ButtonFileDialog_Click(object sender, EventArgs e)
        {
            // The stored import path is loaded into m_path before the dialog opens, so even when
            // the user cancels, m_path holds the saved folder for the OK check.
            try
            {
                // ファイルダイアログ
                DataExchangePrmIO iOParameter = new DataExchangePrmIO();
                iOParameter.Read();
                m_path = iOParameter.GetImportPath();
                // FileDialog returns an empty string on cancel; only a confirmed choice is written
                // back to the import parameters and saved by Write.
                string resultPath = FileDialog(iOParameter.PathImport, iOParameter.PathImportUSB, FileDlgFilter);
                if (resultPath != string.Empty)
                {
                    m_path = resultPath;
                    iOParameter.SetImportPath(resultPath);
                    iOParameter.Write();
                }
            }
            catch (Exception excep)
            {
                ExceptionMessage.Show(excep);
            }
        }
        private string FileDlgFilter
        {
            get
            {
                // SIMA coordinate and SIMA road share one filter; APA and any format not listed
                // fall to the XYZ filter.
                switch (m_ImportFormat)
                {
                    case ImportFormat.CSV_Coord: return Properties.Resources.FileDlgFilter_CSV;
                    case ImportFormat.GTFormControl: return Properties.Resources.FileDlgFilter_GTR;
                    case ImportFormat.SIMA_Coord: return Properties.Resources.FileDlgFilter_SIMA;
                    case ImportFormat.SIMA_Road: return Properties.Resources.FileDlgFilter_SIMA;
                    case ImportFormat.DXF: return Properties.Resources.FileDlgFilter_DXF;
                    case ImportFormat.RXL_Road: return Properties.Resources.FileDlgFilter_RXL;
                    default: return Properties.Resources.FileDlgFilter_XYZ;
                }
            }
        }

        /// <summary>
        /// 初期ディレクトリ指定に必要なコードを追加したファイルダイアログ
        /// </summary>
        /// <param name="initialPath">初期表示ディレクトリ</param>
        /// <param name="initialPathUSB">初期表示ディレクトリ(USB)</param>
        /// <param name="filter">拡張子のフィルタ文字列</param>
        /// <returns>選択したファイルのフルパス、キャンセルの場合はstring.Empty</returns>
        private string FileDialog(string initialPath, string initialPathUSB, string filter)
        {
            // Picks a single file starting from the saved folders (normal and USB) with the first
            // filter entry selected. On OK the chosen file name goes into textBox_FileName and the
            // dialog's InitialDirectory, read after it closes, is returned as the folder that
            // ImportData later joins with that name.
            FilerForm frm = new FilerForm();
            frm.FileChoice = FilerForm.ChoceType.File;
            frm.Filter = filter;
            frm.InitialDirectory = initialPath;
            frm.InitialDirectoryUSB = initialPathUSB;
            frm.FilterIndex = 0;
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.textBox_FileName.Text = frm.FileName;
                return frm.InitialDirectory;
            }
            return string.Empty;
        }

        /// <summary>
        /// 処理順設定画面を開く(point View Interface処理)
        /// </summary>
        /// <param name="sender">予約</param>
        /// <param name="e">予約</param>
        private void Event_ButtonEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // Shows the order editor with the current text; on OK the edited order is copied
                // back and saved through SetIOOrder, which GetRegistryInfo later reads with
                // GetIOOrder. A cancelled edit changes nothing.
                using (EditOrderForm form = new EditOrderForm(false))
                {
                    // 画面にあるデータをセットする
                    form.Order = this.text_Order.Text;

                    DialogResult result = form.ShowDialog();
                    if (result == System.Windows.Forms.DialogResult.OK)
                    {
                        this.text_Order.Text = form.Order;
                        EditOrderForm.SetIOOrder(text_Order.Text);
                    }
                }

            }
            catch (Exception excep)
            {
                ExceptionMessage.Show(excep);
            }
        }

        /// <summary>
        /// P/N→Pt(point View Interface処理)
        /// </summary>
        /// <param name="sender">予約</param>
        /// <param name="e">予約</param>
        private void Event_CheckBoxPnToPt_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                // The CheckState is stored as an int under PnToPt; GetRegistryInfo and GetPnToPt
                // cast the same value back, so the two must stay in step.
                SetPnToPt((int)checkBoxPnToPt.CheckState);
            }
            catch (Exception excep)
            {
                ExceptionMessage.Show(excep);
            }

        }
        

        /// <summary>
        /// 「選択データ」SelectedIndexChanged
        /// </summary>
        /// <param name="sender">予約</param>
        /// <param name="e">予約</param>
        private void Event_ComboBoxSelectData_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // 選択データ
                if (this.comboBox_SelectData.SelectedIndex != -1)
                {
                    // The order matters: the format is stored first, so FileDlgFilter and
                    // ImportData see the new value, and the control visibility and help text
                    // follow from it.
                    this.m_ImportFormat = GetSelectItemFormat(this.comboBox_SelectData.SelectedItem.ToString());
                    SetVisibleControlItems(this.m_ImportFormat);
                    SetHelpMessage(this.m_ImportFormat, ref this.textBox_Mes);
                }
            }
            catch (Exception excep)
            {
                ExceptionMessage.Show(excep);
            }

        }

        /// <summary>
        /// Picks a help text resource for the format; formats without a case, such as DXF, leave
        /// the box empty. Returns false only when the box reference is null.
        /// </summary>
        private static bool SetHelpMessage(ImportFormat format, ref System.Windows.Forms.TextBox textBox)
        {
            if (textBox != null)
            {
                string message = "";
                switch (format)
                {
                    // ＡＰＡ
                    case ImportFormat.APA_Coord:
                        message = Properties.Resources.HelpMessage_Import_APACoord;
                        break;

                    // ＣＳＶ
                    case ImportFormat.CSV_Coord:
                        message = Properties.Resources.HelpMessage_Import_CSVCoord;
                        break;
                    
                    // ＳＩＭＡ
                    case ImportFormat.SIMA_Coord:
                        message = Properties.Resources.HelpMessage_Import_SIMACoord;
                        break;
                    
                    // ＳＩＭＡ（座標＋ｘｙｚ）
                    case ImportFormat.SIMA_Road:
                        message = Properties.Resources.HelpMessage_Import_SIMARoad;
                        break;

                    // ＧＴＲ
                    case ImportFormat.GTFormControl:
                        message = Properties.Resources.HelpMessage_Import_GTRRoad;
                        break;

                    // ＲＸＬ
                    case ImportFormat.RXL_Road:
                        message = Properties.Resources.HelpMessage_Import_RXLRoad;
                        break;
                }
                textBox.Text = message;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 画面初期化(point View Interface処理)
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // Items are filled before the registry state is applied, because GetRegistoryInfo
                // looks up the saved format by the item text in the combo box.
                base.OnPageLoad();

                this.SetImportFileType();

                this.GetRegistoryInfo();
            }
            catch (Exception excep)
            {
                ExceptionMessage.Show(excep);
            }
        }

        /// <summary>
        /// インポートファイルタイプ設定
        /// </summary>
        private void SetImportFileType()
        {
            // The combo is cleared and refilled by job type: one job type gets the full list,
            // another gets three coordinate formats, and any other type leaves it empty, so no
            // format can be chosen.
            this.comboBox_SelectData.Items.Clear();
            ObveDex.Mobile.DBManager.JobInfo jobInfo = new ObveDex.Mobile.DBManager.JobInfo(this.m_Connection);
            switch (jobInfo.JobType)
            {
                case ObveDex.Mobile.DBManager.JobType.Muramasa:
                    {
                        SetItems_Norma();
                        break;
                    }
                case ObveDex.Mobile.DBManager.JobType.TSForm2006:
                    {
                        SetItems_TSForm2006();
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        private void SetItems_Norma()
        {
            this.comboBox_SelectData.Items.Add(Properties.Resources.FormatAPACoordinate);
            this.comboBox_SelectData.Items.Add(Properties.Resources.FormatSIMACoordinate);
            this.comboBox_SelectData.Items.Add(Properties.Resources.FormatCVSCoordinate);
            // The two road formats (SIMA road and GTR) are offered only when the road package
            // check passes; without it only the three coordinate formats are listed.
            if (AppPackageTool.CheckPackageRoad())
            {                
                this.comboBox_SelectData.Items.Add(Properties.Resources.FormatSIMARoad);
            }
            if (AppPackageTool.CheckPackageRoad())
            {
                this.comboBox_SelectData.Items.Add(FormatGTR);
            }
        }

        private void SetItems_International()
        {
            // Offers CSV coordinates and RXL road data and makes the combo box editable.
            this.comboBox_SelectData.Items.Add(Properties.Resources.FormatCVSCoordinate);
            this.comboBox_SelectData.Items.Add(Properties.Resources.FormatRXLRoad);

            this.comboBox_SelectData.ReadOnly = false;
        }

        private void SetItems_TSForm2006()
        {
            // Same three coordinate formats as the start of SetItems_Norma, with no road formats
            // whatever the package check returns.
            this.comboBox_SelectData.Items.Add(Properties.Resources.FormatAPACoordinate);
            this.comboBox_SelectData.Items.Add(Properties.Resources.FormatSIMACoordinate);
            this.comboBox_SelectData.Items.Add(Properties.Resources.FormatCVSCoordinate);
        }

        /// <summary>
        /// レジストリから情報を取得する
        /// </summary>
        private void GetRegistoryInfo()
        {
            // 形式を取得
            ImportFormat format = GetImportFormat();
            // Setting SelectedIndex raises SelectedIndexChanged, which updates m_ImportFormat and
            // the controls. If the saved format is not in the list (for example a road format
            // after the road package check fails), the first item is selected; with an empty list
            // nothing is selected.
            this.comboBox_SelectData.SelectedIndex = GetSelectItemIndex(format);
            if (this.comboBox_SelectData.SelectedIndex == -1 && this.comboBox_SelectData.Items.Count > 0)
            {
                this.comboBox_SelectData.SelectedIndex = 0;
            }

            // P/N→Pt
            this.checkBoxPnToPt.CheckState = (CheckState)GetPnToPt();

            // Setting the check box state above may raise CheckStateChanged, which writes the same
            // value back to the registry. The order text comes from the saved I/O order.
            this.text_Order.Text = EditOrderForm.GetIOOrderString();

            // Runs after the format selection on purpose, so that a road format has already
            // disabled transfer before the saved route is restored.
            SetIOWayControlState();
            return;
        }

        /// <summary>
        /// メニュー終了(point View Interface処理)
        /// </summary>
        /// <param name="sender">予約</param>
        /// <param name="e">予約</param>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // Closes every form only when the user confirms leaving the module through
                // AskEndModule.
                if (DataExchangeClass.AskEndModule())
                {
                    this.CloseAll(true);
                }
            }
            catch (Exception excep)
            {
                ExceptionMessage.Show(excep);
            }

        }

        #endregion

        /// <summary>
        /// インポートおよびエクスポート共通処理
        /// </summary>
        /// <param name="useZModem">ZModem使用区分</param>
        private void ImportData(bool useZModem)
        {
            //パラメータ作成
            DataExchangeParam param = new DataExchangeParam();

            //ファイルパス
            StreamType io = useZModem ? StreamType.RemoteFile : GetStreamType();
            // For either transfer route FilePath stays empty and the data comes over the link;
            // only the file route needs a name.
            if (io == StreamType.Serial || io == StreamType.RemoteFile)
            {
                param.FilePath = string.Empty;
            }
            else
            {
                // An empty file name stops the import with a warning, before any setting is saved
                // or any dialog is opened.
                if (this.textBox_FileName.Text.Length == 0)
                {
                    MesBox.Show(ObveDex.Mobile.App.Properties.Resources.MessageSelectImportFile,
                                MessageBoxIcon.Warning);
                        
                    return;
                }

                // Joins the folder from the file dialog with the chosen name, for example folder
                // "Import" and name "a.csv" give "Import\a.csv".
                param.FilePath = Path.Combine(m_path, this.textBox_FileName.Text);
            }

            //DB情報（プロジェクト単位で処理を行なうため受け渡す）
            param.Connection = m_Connection;

            //転送(送信)
            if (useZModem)
            {
                // For ZModem the comm object is not passed on; the port name is one of two fixed
                // strings, chosen by whether the DataCenter already holds a communication object.
                param.CommObject = null;
                param.ZModemPortName = (this.m_dc.CommObject == null) ? "COMBT" : "COMBT_OPEND";
            }
            else
            {
                // Serial and file imports pass the shared communication object and no ZModem port
                // name.
                param.CommObject = m_dc.CommObject;
                param.ZModemPortName = null;
            }

            //レジストリから表示状態情報を取得
            GetRegistryInfo(ref param);

            //インポートファイル形式を保存
            SetImportFormat(this.m_ImportFormat);

            //送受信方法（ファイル経由/送受信）
            SetIOWay(io);

            // The number of alignments before the import is kept, so it can be compared with the
            // count after it to tell whether the import added road data.
            List<ObveDex.Mobile.DBManager.DbAlignment> dbAlList = ObveDex.Mobile.DBManager.DbAlignment.GetAlignmentListFromDB(m_Connection);
            int dbAlListCount = dbAlList.Count;

            try
            {
                //ダイアログ表示
                using (ImportProgressForm dlg = new ImportProgressForm(param, io, this.m_ImportFormat ))
                {
                    //結果によりステータス変更
                    m_editFlag = true;
                    // The finalize event replaces m_InfoList with the error list collected by the
                    // progress dialog; it is checked after the dialog closes. m_editFlag is set
                    // before ShowDialog, so even a cancelled or failed import marks the form as
                    // edited.
                    dlg.ImportProgressFinalizeEvent += new ImportProgressForm.ImportProgressFinalizeHandler(this.SetErrorInfoList);
                    // When the progress dialog reports OK, this form closes via CloseOK, but the
                    // error list, the coordinate refresh and the road check below still run.
                    if (System.Windows.Forms.DialogResult.OK == dlg.ShowDialog())
                    {
                        // 画面値を呼出元に渡してCloseする
                        this.CloseOK();
                    }                    
                }
            }
            finally
            {
                // The finally block repairs the shared communication object after every ZModem
                // import, even when the dialog threw, as long as that object exists.
                if (useZModem)
                {
                    //修理（ZModem経由でのインポートでエラーとなったときなどの対処）
                    if (m_dc.CommObject != null)
                    {
                        m_dc.CommObject.Repair();
                    }
                }
            }

            // エラー情報一覧があれば、モーダルダイアログを表示
            if (m_InfoList.Count != 0)
            {

                // Shows the collected errors modally, only when the list is not empty.
                using (ErrorInfoForm form = new ErrorInfoForm(m_InfoList))
                {
                    form.ShowDialog();
                }
            }


            // Always true here once the import dialog was opened, so the coordinate control list
            // is rebuilt from the database with a wait cursor while it runs.
            if (m_editFlag == true)
            {
                //コントロールリストを初期化
                Cursor.Current = Cursors.WaitCursor;
                m_dc.CoordinateControlList.InitialCoordinate(m_dc, false);
                Cursor.Current = Cursors.Default;
            }

            //例外はおいておいて2路線時は画面遷移。
            dbAlList = ObveDex.Mobile.DBManager.DbAlignment.GetAlignmentListFromDB(m_Connection);
            // A changed count means the import added or removed alignments; the last entry of the
            // new list is taken as the imported one. Any exception in the polyline step is
            // swallowed, so the road manager still opens.
            if (dbAlListCount != dbAlList.Count)
            {
                try
                {
                    // Only an alignment whose horizontal geometry is a polyline needs its centre
                    // line computed here from its coordinates.
                    var dbHorizontaal = DBManager.DbHorizontal.SearchDB(m_Connection, dbAlList[dbAlList.Count - 1].AlignmentID);
                    if (dbHorizontaal.Method == DBManager.HorizontalMethod.PolyLine)
                    {
                        // 座標系管理用スクロールリストのデータ初期化（表示更新ではないのでBeginUpdate制御は必要なし）
                        BaseListView scrollListPolyLine;

                        // A list view that is never shown gives CenterLine somewhere to build its
                        // list data; no display is updated.
                        scrollListPolyLine = new BaseListView();

                        // The centre line is built from the shared DataCenter and the stored
                        // horizontal record, then its list data is set up before the calculation.
                        CenterLine cl = new CenterLine(this.m_dc, dbHorizontaal, scrollListPolyLine);
                        CenterLineData centerLineData = cl.CenterLineData;

                        //骨格線リストを作成
                        cl.InitialListViewData();

                        // The method is set to PolyLine before CalcCenterLine, which then runs the
                        // alignment calculation and formats the coordinate list for this
                        // coordinates-only alignment.
                        centerLineData.Method = ObveDex.Mobile.DBManager.HorizontalMethod.PolyLine;
                        CenterLineData.CalcCenterLine(centerLineData, false); // 座標のみの路線。線形計算と座標リストのフォーマットを実施
                    }
                }
                catch { };

                // Opens the road manager with the shared DataCenter whenever the alignment count
                // changed, whether or not the polyline step succeeded.
                RoadManager.RoadManagerForm(m_dc);
            }
        }

        /// <summary>
        /// レジストリから情報を取得する
        /// </summary>
        /// <param name="param">データ交換用パラメータ格納クラス</param>
        internal static void GetRegistryInfo(ref DataExchangeParam param)
        {
            // 使用単位_距離
            param.UnitDistance = (DistanceUnit)RegistryMgr.GetValue("Settings\\Unit", "Distance", 0);
            // 座標（X,Y）表示順
            param.CoordinateOrder = (CoordinateOrder)RegistryMgr.GetValue("Settings\\Coordinate", "Order", 0);

            //座標丸め長さ
            param.CoordinateRoundMeter = (string)RegistryMgr.GetValue("Settings\\DspForm"
                                                                    , "CoordinateRoundMeter"
                                                                    , "0.001");

            //計測距離丸め長さ
            param.MeasureDistanceRoundMeter = (string)RegistryMgr.GetValue("Settings\\DspForm"
                                                                        , "MeasureDistanceRoundMeter"
                                                                        , "0.001");

            // 処理順
            param.IoOrder = EditOrderForm.GetIOOrder();

            // P/N→Pt
            param.PnToPt = (CheckState)RegistryMgr.GetValue("Settings\\IO", "PnToPt", (int)CheckState.Unchecked);

            // 表示コード
            param.DspCode = (int)RegistryMgr.GetValue("Settings\\IO", "DspCode", 1);

            // 座標系定義
            param.Definition = (Mobile.Common.CoordinateDefinition)RegistryMgr.GetValue("Settings\\Coordinate", "Definition", 0);
        }

        /// <summary>
        /// インポートファイル形式取得
        /// </summary>
        private ImportFormat GetImportFormat()
        {
            // 形式を取得
            return (ImportFormat)RegistryMgr.GetValue("Settings\\IO", "ImportFormat", (int)ImportFormat.APA_Coord);
        }

        /// <summary>
        /// インポートファイル形式保存
        /// </summary>
        /// <param name="format">インポートファイル形式</param>
        private void SetImportFormat(ImportFormat format)
        {
            // Stored as the enum's int value; GetImportFormat casts it back and uses APA
            // coordinates when the key is missing.
            RegistryMgr.SetValue("Settings\\IO", "ImportFormat", (int)format);
        }

        /// <summary>
        /// ｐｎｔをｐｔ変換情報を取得
        /// </summary>
        private int GetPnToPt()
        {
            // Defaults to Unchecked (0) when the key is missing; the result is cast straight to
            // CheckState by GetRegistoryInfo.
            return (int)RegistryMgr.GetValue("Settings\\IO", "PnToPt", (int)CheckState.Unchecked);
        }

        /// <summary>
        /// ｐｎｔをｐｔ変換情報を設定
        /// </summary>
        /// <param name="data">上記情報</param>
        private void SetPnToPt(int data)
        {
            // Called on every state change of the check box, including the change caused by
            // restoring the saved value on load.
            RegistryMgr.SetValue("Settings\\IO", "PnToPt", data);
        }

        /// <summary>
        /// 現在の選択状態を取得する
        /// </summary>
        /// <param name="format">選択データ形式</param>
        /// <returns>現在の選択状態、対象無しの場合-1</returns>
        private int GetSelectItemIndex(ImportFormat format)
        {
            // Looks the format up by its display text: the format gives a resource string, and the
            // first combo item equal to it is the result. Formats without a case, or text not in
            // the current list, give -1.
            string itemText = null;

            switch (format)
            {
                // APA座標データ
                case ImportFormat.APA_Coord:
                    itemText = Properties.Resources.FormatAPACoordinate;
                    break;
                // CSV座標データ
                case ImportFormat.CSV_Coord:
                    itemText = Properties.Resources.FormatCVSCoordinate;
                    break;
                // SIMA座標データ
                case ImportFormat.SIMA_Coord:
                    itemText = Properties.Resources.FormatSIMACoordinate;
                    break;
                //路線データ(座標データを含む)
                case ImportFormat.SIMA_Road:
                    itemText = Properties.Resources.FormatSIMARoad;
                    break;
                case ImportFormat.DXF:
                    itemText = Properties.Resources.FormatDXF;
                    break;
                case ImportFormat.RXL_Road:
                    itemText = Properties.Resources.FormatRXLRoad;
                    break;
                //GTR編集路線データ
                case ImportFormat.GTFormControl:
                    itemText = FormatGTR;
                    break;
                default:
                    return -1;
            }
            for (int i = 0; i < this.comboBox_SelectData.Items.Count; i++)
            {
                if ((string)(this.comboBox_SelectData.Items[i]) == itemText)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// 選択状態のデータ形式を取得する
        /// </summary>
        /// <param name="item">選択状態の項目</param>
        /// <returns>選択データ形式</returns>
        private ImportFormat GetSelectItemFormat(string item)
        {
            // Reverses GetSelectItemIndex by comparing the selected text with each format's
            // resource string in turn; the first match wins, and text matching none falls back to
            // APA coordinates.
            if (item == Properties.Resources.FormatAPACoordinate)
            {
                return ImportFormat.APA_Coord;
            }
            if (item == Properties.Resources.FormatSIMACoordinate)
            {
                return ImportFormat.SIMA_Coord;
            }
            if (item == Properties.Resources.FormatCVSCoordinate)
            {
                return ImportFormat.CSV_Coord;
            }
            if (item == Properties.Resources.FormatSIMARoad)
            {
                return ImportFormat.SIMA_Road;
            }
            if (item == Properties.Resources.FormatDXF)
            {
                return ImportFormat.DXF;
            }
            if (item == Properties.Resources.FormatRXLRoad)
            {
                return ImportFormat.RXL_Road;
            }
            if (item == FormatGTR)
            {
                return ImportFormat.GTFormControl;
            }
            return ImportFormat.APA_Coord;
        }

        /// <summary>
        /// 表示アイテムの変更を行なう。
        /// </summary>
        /// <param name="format">データ形式</param>
        private void SetVisibleControlItems(ImportFormat format)
        {
            // Transfer is re-enabled first so that moving from a road format back to a coordinate
            // format makes it selectable again.
            this.radioButtonTrans.Enabled = true;
            switch (format)
            {
                case ImportFormat.CSV_Coord: // CSV座標
                    // CSV coordinates show the order row with a read-only order box, so the order
                    // can only change through the edit dialog, and hide the P/N→Pt option.
                    this.text_Order.Show();
                    this.text_Order.ReadOnly = true;
                    this.button_Edit.Show();
                    this.checkBoxPnToPt.Hide();
                    this.label_Order.Show();
                    break;
                case ImportFormat.SIMA_Coord: // SIMA座標
                    // SIMA coordinates show only the P/N→Pt check box and hide the order row.
                    this.text_Order.Hide();
                    this.text_Order.ReadOnly = false;
                    this.button_Edit.Hide();
                    this.checkBoxPnToPt.Show();
                    this.label_Order.Hide();
                    break;
                default:// その他
                    // GTR and SIMA road formats can only be imported from a file, so file mode is
                    // checked, which unchecks transfer and reshows the file controls through its
                    // CheckedChanged handler, and transfer is disabled.
                    if (format == ImportFormat.GTFormControl || format == ImportFormat.SIMA_Road)
                    {
                        this.radioButtonFile.Checked = true;
                        this.radioButtonTrans.Enabled = false;
                    }
                    this.text_Order.Hide();
                    this.text_Order.ReadOnly = false;
                    this.button_Edit.Hide();
                    this.checkBoxPnToPt.Hide();
                    this.label_Order.Hide();
                    break;
            }
        }
        private string FormatGTR
        {
            get
            {
                // The GTR display text is kept in one place, so the item list, the index lookup
                // and the reverse lookup all compare against the same string.
                return Properties.Resources.FormatGTRFormControl;
            }
        }

        /// <summary>
        /// エラー情報リストの更新
        /// </summary>
        /// <param name="ErrorInfoList"></param>
        private void SetErrorInfoList(List<ErrorInfo> ErrorInfoList)
        {
            // The list from the progress dialog replaces the current one instead of being merged,
            // so only the last import's errors are shown.
            m_InfoList = ErrorInfoList;
        }
    }
}
