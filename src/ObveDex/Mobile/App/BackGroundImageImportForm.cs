/*
 * Lets the user pick a DXF file and import it through a modal ImportProgressForm into the database
 * of the DataCenter held by the supplied BackGroundImageData. Each time the page is shown,
 * OnPageLoad clears the chosen file and loads the two DXF option checkboxes from the registry
 * through BGIImportIO. The file button opens a FilerForm, keeps the chosen folder and full path,
 * and saves the folder as the import path. OK checks the folder, the file and the disk space, runs
 * the import, raises BackGroundImageLoaded so listeners can reload, saves the checkbox states and
 * closes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DataExchange;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 背景画像インポート画面
    /// </summary>
    internal sealed class BackGroundImageImportForm : BaseFormNextPrevPicture
    {
        #region member variable

        /// <summary>
        /// Supplies the DataCenter whose DB connection the import uses; only the constructor that
        /// takes data assigns it.
        /// </summary>
        BackGroundImageData m_Data;

        #endregion

        #region property

        /// <summary>
        /// フォルダパスを保持する
        /// </summary>
        private string FilePath { get; set; }

        /// <summary>
        /// ファイルのフルパス
        /// </summary>
        private string FullPath { get; set; }

        #endregion

        #region delegate & event

        /// <summary>
        /// 背景画像が読み込まれた時
        /// </summary>
        public EventHandler BackGroundImageLoaded;

        #endregion

        #region constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BackGroundImageImportForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets up the single-format UI: the format combo gets one DXF entry, which is selected and
        /// then locked, and the file name box is read-only so only the file dialog can fill it.
        /// </summary>
        public BackGroundImageImportForm(BackGroundImageData data)
        {
            InitializeComponent();
            m_Data = data;

            //形式の変更：DXFのみ
            comboBox_SelectData.Items.Add(Resources.FormatDXF);
            comboBox_SelectData.SelectedIndex = 0;
            //ロック
            comboBox_SelectData.ReadOnly = true;

            button_FileDialog.Icon = AppResources.LoadIcon(IconType.FileOpen);
            textBox_FileName.ReadOnly = true;

            //メッセージ
            pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.Warning);
            textBox_Mes.Text = Resources.HelpMessage_Import_DXF;
        }

        #endregion

        #region base override

        /// <summary>
        /// 画面の終了イベント（オーバーライド）
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // CloseAll(true) runs only when AskEndModule returns true; otherwise the form
                // stays open.
                if (BackGroundImageTool.AskEndModule())
                {
                    CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 表示時処理（オーバーライド）
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // Clearing FilePath means OK shows the invalid-folder warning until a file is
                // chosen again, because Directory.Exists returns false for an empty string.
                textBox_FileName.Text = string.Empty;
                FilePath = string.Empty;

	            // Checkbox states come from the registry; a stored 0, or the default 0 that
	            // GetValue falls back to, leaves a box unchecked.
	            BGIImportIO registry = new BGIImportIO();
	            registry.Read();
	            checkBox_DxfExpandBlocks.Checked = registry.DxfExpandBlocks;
	            checkBox_DxfImportText.Checked = registry.DxfImportText;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #region ButtonClick event

        /// <summary>
        /// OKボタン押下処理
        /// </summary>
        private void Event_ButtonOK_Click(Object sender, EventArgs e)
        {
            // The checks run as folder, then file, then disk space, and the first failure returns
            // without importing; only the folder failure shows a warning.
            try
            {
                //読み込み元フォルダが存在するかチェック
                if (System.IO.Directory.Exists(FilePath) == false)
                {
                    //存在しない場合は、パスが無効であるとの警告を表示して戻る
                    MesBox.Show(Resources.WarMes_InvalidFolderPath, MessageBoxIcon.Warning);
                    return;
                }

                //ファイルが存在しない場合は戻る
                if (System.IO.File.Exists(FullPath) == false)
                {
                    return;
                }

                //空きメモリサイズのチェック
                if (!JobManager.CheckDiskFreeSpace())
                {
                    return;
                }

                //データのインポート
                if (ImportData(m_Data.DataCenter, FullPath, checkBox_DxfExpandBlocks.Checked, checkBox_DxfImportText.Checked))
                {
					//生成後
					if (BackGroundImageLoaded != null)
					{
						// The wait cursor covers the listener's reload and is restored afterwards;
						// it is set only when a handler is attached.
						System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

						//表示データを再読込して終了
						BackGroundImageLoaded(this, EventArgs.Empty);

						System.Windows.Forms.Cursor.Current = Cursors.Default;
					}
	                
					// Options are saved only after a successful import, so a cancelled or failed
					// import leaves the previous registry values in place.
					BGIImportIO registry = new BGIImportIO();
	                registry.Read();
	                registry.DxfExpandBlocks = checkBox_DxfExpandBlocks.Checked;
	                registry.DxfImportText = checkBox_DxfImportText.Checked;
	                registry.Write();

	                //終了する
	                Close();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// データのインポート
        /// </summary>
        private static bool ImportData(DataCenter dc, string fullPath, bool dxfExpandBlocks, bool dxfImportText)
        {
            // Builds file-import parameters over the data center's database connection, with no
            // communication object.
            DataExchangeParam param = new DataExchangeParam();
            param.FilePath = fullPath;
            param.Connection = dc.DBConnection;
            param.CommObject = null;

            // The checkbox values are assigned after GetRegistryInfo, so they are the final values
            // the import sees, whatever that call filled in.
            ImportForm.GetRegistryInfo(ref param);
            param.DxfExpandBlocks = dxfExpandBlocks;
            param.DxfImportText = dxfImportText;

            using (ImportProgressForm form = new ImportProgressForm(param, StreamType.File, ImportFormat.DXF))
            {
                // Only a DialogResult of OK from the progress dialog counts as success; Cancel,
                // Abort or any other result returns false, and the caller keeps the form open.
                DialogResult ret = form.ShowDialog();
                return ret == DialogResult.OK ? true : false;
            }
        }

        /// <summary>
        /// Cancelボタン押下処理
        /// </summary>
        private void Event_ButtonCancel_Click(Object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ファイルダイヤログ押下処理
        /// </summary>
        private void Event_ButtonFileDialog_Click(Object sender, EventArgs e)
        {
            try
            {
                // The stored import folder and USB folder from the exchange settings seed the
                // dialog.
                DataExchangePrmIO registry = new DataExchangePrmIO();
                registry.Read();

                string fileName = string.Empty;
                string folder = FileDialog(registry.PathImport, registry.PathImportUSB, Resources.FileDlgFilter_DXF, out fileName);

                // An empty folder means the dialog was not confirmed, so the previous selection
                // and stored path stay unchanged; otherwise the folder goes to SetImportPath and
                // is written back.
                if (folder != string.Empty)
                {
                    FilePath = folder;
                    FullPath = Path.Combine(folder, fileName);
                    textBox_FileName.Text = fileName;
                    registry.SetImportPath(folder);
                    registry.Write();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ファイルダイアログの表示
        /// </summary>
        private static string FileDialog(string initialPath, string initialPathUSB, string filter, out string fileName)
        {
            // Opens a folder-type FilerForm with the given filter and start folders. After OK it
            // returns the dialog's InitialDirectory, as read at that point, as the folder, and
            // FileName through the out parameter; otherwise both are empty strings.
            FilerForm filerForm = new FilerForm();
            //選択種別：フォルダ
            filerForm.FileChoice = FilerForm.ChoceType.Folder;
            //フィルタ
            filerForm.Filter = filter;
            //初期フォルダ
            filerForm.InitialDirectory = initialPath;
            //USB初期フォルダ
            filerForm.InitialDirectoryUSB = initialPathUSB;
            //フィルタインデックス
            filerForm.FilterIndex = 0;

            if (filerForm.ShowDialog() == DialogResult.OK)
            {
                fileName = filerForm.FileName;
                return filerForm.InitialDirectory;
            }
            fileName = string.Empty;
            return string.Empty;
        }

        #endregion

        #region designer event

        /// <summary>
        /// These designer-wired handlers for the base form's ButtonOKClick and ButtonCancelClick
        /// and the file button's Click only forward to the Event_ methods.
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }

        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        private void button_FileDialog_Click(object sender, EventArgs e)
        {
            Event_ButtonFileDialog_Click(sender, e);
        }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label_Type;
        private ComboBoxString comboBox_SelectData;
        private BaseTextBox textBox_FileName;
        private System.Windows.Forms.Label label_FileTitle;
        private BaseButton button_FileDialog;
        private System.Windows.Forms.CheckBox checkBox_DxfExpandBlocks;
        private System.Windows.Forms.CheckBox checkBox_DxfImportText;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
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
        /// The added format, file and option controls go into panel_Top, inherited from the base
        /// form; texts and positions come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackGroundImageImportForm));
            this.label_Type = new System.Windows.Forms.Label();
            this.comboBox_SelectData = new ComboBoxString(this.components);
            this.textBox_FileName = new BaseTextBox(this.components);
            this.label_FileTitle = new System.Windows.Forms.Label();
            this.button_FileDialog = new BaseButton();
            this.checkBox_DxfExpandBlocks = new System.Windows.Forms.CheckBox();
            this.checkBox_DxfImportText = new System.Windows.Forms.CheckBox();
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
            this.panel_Top.Controls.Add(this.checkBox_DxfImportText);
            this.panel_Top.Controls.Add(this.checkBox_DxfExpandBlocks);
            this.panel_Top.Controls.Add(this.button_FileDialog);
            this.panel_Top.Controls.Add(this.textBox_FileName);
            this.panel_Top.Controls.Add(this.label_FileTitle);
            this.panel_Top.Controls.Add(this.label_Type);
            this.panel_Top.Controls.Add(this.comboBox_SelectData);
            resources.ApplyResources(this.panel_Top, "panel_Top");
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
            this.comboBox_SelectData.TwoByte = default(StringType);
            this.comboBox_SelectData.Type = default(ComboBoxStringType);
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
            // button_FileDialog
            // 
            this.button_FileDialog.ButtonType = default(ButtonType);
            this.button_FileDialog.ImagePosition = default(ImagePosition);
            resources.ApplyResources(this.button_FileDialog, "button_FileDialog");
            this.button_FileDialog.Name = "button_FileDialog";
            this.button_FileDialog.Click += new System.EventHandler(this.button_FileDialog_Click);
            // 
            // checkBox_DxfExpandBlocks
            // 
            resources.ApplyResources(this.checkBox_DxfExpandBlocks, "checkBox_DxfExpandBlocks");
            this.checkBox_DxfExpandBlocks.Name = "checkBox_DxfExpandBlocks";
            // 
            // checkBox_DxfImportText
            // 
            resources.ApplyResources(this.checkBox_DxfImportText, "checkBox_DxfImportText");
            this.checkBox_DxfImportText.Name = "checkBox_DxfImportText";
            // 
            // BackGroundImageImportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "dataio_bgiimport";
            this.MapTsIcon = default(MapTsType);
            this.MenuItemEndVisible = true;
            this.Name = "BackGroundImageImportForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }

	#region BGIImportIO class

	/// <summary>
	/// Stores the two DXF import options as integers under Settings\BGIImport through RegistryMgr;
	/// Read fills the properties and Write saves them.
	/// </summary>
	internal class BGIImportIO
	{
		#region constant

		private const string RegKey = "Settings\\BGIImport";
		private const string RegDxfExpandBlocksEnt = "DxfExpandBlocks";
		private const string RegDxfImportTextEnt = "DxfImportText";

		#endregion

		#region property

		public bool DxfExpandBlocks
		{
			get;
			set;
		}

		public bool DxfImportText
		{
			get;
			set;
		}

		#endregion

		#region method

		public void Read()
		{
			int intValue;
			// The 0 passed as the default makes the option false whenever GetValue falls back to
			// it.
			intValue = (int)RegistryMgr.GetValue(RegKey, RegDxfExpandBlocksEnt, 0);
			this.DxfExpandBlocks = IntToBool(intValue);

			intValue = (int)RegistryMgr.GetValue(RegKey, RegDxfImportTextEnt, 0);
			this.DxfImportText = IntToBool(intValue);
		}

		/// <summary>
		/// Any nonzero value counts as true, so a stored 2 reads as checked.
		/// </summary>
		private static bool IntToBool(int input)
		{
			if (input == 0)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Writes only 0 or 1, so a saved value reads back through IntToBool unchanged.
		/// </summary>
		private static int BoolToInt(bool input)
		{
			if (input == false)
			{
				return 0;
			}

			return 1;
		}

		public void Write()
		{
			int intValue;
			intValue = BoolToInt(this.DxfExpandBlocks);
			RegistryMgr.SetValue(RegKey, RegDxfExpandBlocksEnt, intValue);

			intValue = BoolToInt(this.DxfImportText);
			RegistryMgr.SetValue(RegKey, RegDxfImportTextEnt, intValue);
		}

		#endregion
	}

	#endregion
}
