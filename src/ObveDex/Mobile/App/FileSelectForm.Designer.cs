using System;
using System.IO;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	sealed class FileSelectForm : BaseFormNextPrev
	{

		private System.ComponentModel.IContainer components = null;
		
		private TextBoxString textBox_Name;
		private ComboBoxString comboBox_Path;
		private System.Windows.Forms.ListView listView_Folder;
		private System.Windows.Forms.Label label_Name;
		private System.Windows.Forms.Label label_Extend;
		private ComboBoxString comboBox_Extend;
		private TextBoxString textBox_Path;
		private System.Windows.Forms.RadioButton radioButton_USBMemory;
		private System.Windows.Forms.RadioButton radioButton_Equipment;

		private FilerPrm m_Prm;
		private int m_Selected;
		private bool m_RadioButtonEquipmentBlock;
		BaseButton button_Back;

		protected override void Dispose(bool disposing)
		{
			if( disposing == true ){

				if (this.components != null) {
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileSelectForm));
			this.textBox_Name = new TextBoxString(this.components);
			this.comboBox_Path = new ComboBoxString(this.components);
			this.listView_Folder = new System.Windows.Forms.ListView();
			this.label_Name = new System.Windows.Forms.Label();
			this.label_Extend = new System.Windows.Forms.Label();
			this.comboBox_Extend = new ComboBoxString(this.components);
			this.radioButton_Equipment = new System.Windows.Forms.RadioButton();
			this.radioButton_USBMemory = new System.Windows.Forms.RadioButton();
			this.textBox_Path = new TextBoxString(this.components);

			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();

			resources.ApplyResources(button_First, "button_First");
			resources.ApplyResources(button_Second, "button_Second");
			resources.ApplyResources(button_Third, "button_Third");
			resources.ApplyResources(button_Fourth, "button_Fourth");
			this.button_Fourth.Click += new System.EventHandler(this.button_Back_Click);

			this.panel_Top.Controls.Add(this.radioButton_USBMemory);
			this.panel_Top.Controls.Add(this.radioButton_Equipment);
			this.panel_Top.Controls.Add(this.textBox_Path);
			this.panel_Top.Controls.Add(this.comboBox_Extend);
			this.panel_Top.Controls.Add(this.label_Extend);
			this.panel_Top.Controls.Add(this.label_Name);
			this.panel_Top.Controls.Add(this.listView_Folder);
			this.panel_Top.Controls.Add(this.comboBox_Path);
			this.panel_Top.Controls.Add(this.textBox_Name);
			resources.ApplyResources(this.panel_Top, "panel_Top");


			resources.ApplyResources(textBox_Name, "textBox_Name");
			textBox_Name.Name = "textBox_Name";
			textBox_Name.TwoByte = StringType.ASCII;

			comboBox_Path.CheckData = false;
			comboBox_Path.DropDownStyleEx = ComboBoxStyle.DropDownList;
			resources.ApplyResources(comboBox_Path, "comboBox_Path");
			comboBox_Path.Name = "comboBox_Path";
			comboBox_Path.TwoByte = StringType.TwoByte;
			comboBox_Path.Type = ComboBoxStringType.Default;
			comboBox_Path.SelectedIndexChanged +=  new System.EventHandler(this.comboBox_Path_SelectedIndexChanged);

			resources.ApplyResources(this.listView_Folder, "listView_Folder");
			this.listView_Folder.Name = "listView_Folder";
			this.listView_Folder.View = System.Windows.Forms.View.Details;
			this.listView_Folder.ItemActivate += new System.EventHandler(this.listView_Folder_ItemActivate);
			this.listView_Folder.SelectedIndexChanged +=  new System.EventHandler(this.listView_Folder_SelectedIndexChanged);
			resources.ApplyResources(this.label_Name, "label_Name");
			this.label_Name.Name = "label_Name";
			resources.ApplyResources(this.label_Extend, "label_Extend");
			this.label_Extend.Name = "label_Extend";


			comboBox_Extend.CheckData = false;
			comboBox_Extend.DropDownStyleEx = ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Extend, "comboBox_Extend");
			this.comboBox_Extend.Name = "comboBox_Extend";
			comboBox_Extend.TwoByte = StringType.TwoByte;
			comboBox_Extend.Type = ComboBoxStringType.Default;
			this.comboBox_Extend.SelectedIndexChanged +=  new System.EventHandler(this.comboBoxExtend_SelectedIndexChanged);

			resources.ApplyResources(this.radioButton_Equipment, "radioButton_Equipment");
			this.radioButton_Equipment.Name = "radioButton_Equipment";
			this.radioButton_Equipment.CheckedChanged += new System.EventHandler(this.radioButton_Equipment_CheckedChanged);
			resources.ApplyResources(this.radioButton_USBMemory, "radioButton_USBMemory");
			this.radioButton_USBMemory.Name = "radioButton_USBMemory";
			this.radioButton_USBMemory.CheckedChanged += new System.EventHandler(this.radioButton_USBMemory_CheckedChanged);

			resources.ApplyResources(textBox_Path, "textBox_Path");
			textBox_Path.Name = "textBox_Path";
			textBox_Path.TwoByte = StringType.ASCII;

			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.HelpContents = "tool_fileselect";
			this.MapTsIcon = MapTsType.Nothing;
			this.Name = "FileSelectForm";
			this.PanelBottom = false;
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private FileSelectForm()
		{
			this.InitializeComponent();
		}
		public FileSelectForm(FilerPrm input)
		{
			this.InitializeComponent();
			this.SetButtonInstance();
			m_Prm = input;

			button_Back.Icon = AppResources.LoadIcon(IconType.Back);

			textBox_Name.ReadOnly = true;
			textBox_Path.ReadOnly = true;

			if (m_Prm.FolderFixed) {
				this.radioButton_Equipment.Visible = false;
				this.radioButton_USBMemory.Visible = false;

				int moveY = comboBox_Path.Location.Y;
				comboBox_Path.Location = new System.Drawing.Point(comboBox_Path.Location.X, comboBox_Path.Location.Y - moveY);
				textBox_Path.Location = new System.Drawing.Point(textBox_Path.Location.X, textBox_Path.Location.Y - moveY);
				label_Name.Location = new System.Drawing.Point(label_Name.Location.X, label_Name.Location.Y - moveY);
				textBox_Name.Location = new System.Drawing.Point(textBox_Name.Location.X, textBox_Name.Location.Y - moveY);
				listView_Folder.Location = new System.Drawing.Point(listView_Folder.Location.X, listView_Folder.Location.Y - moveY);
				listView_Folder.Height = listView_Folder.Height + moveY;
				button_Back.Visible = false;
			}
		}

		protected override void OnPageLoad()
		{
			try {
				base.OnPageLoad();
				m_Prm.CreateImageList();
				m_Prm.AttachListView(listView_Folder);
				m_Prm.InitializeListView(listView_Folder);
				m_Prm.SetExtendComboBox(comboBox_Extend);
				if (m_Prm.FolderFixed == false)
				{
					string path = m_Prm.InitialDirectoryUSB;
					int index = path.IndexOf(PathUtility.USBMemoryPath);
					if (index != -1)
						radioButton_USBMemory.Checked = true;
					else
						radioButton_Equipment.Checked = true;
				}
			}
			catch(Exception ex){
				ExceptionMessage.Show(ex);
			}
		}

		private void Event_ListViewFolder_ItemActivate(object sender, System.EventArgs e)
		{
			try {
				System.Windows.Forms.ListViewItem focusedItem = FocusedItem;
				if (focusedItem != null) {
					//現在ITEMに対しての操作--------------
					OpenFolderOrSelectFile(focusedItem.Text);
				}
			}
			catch(Exception ex){
				ExceptionMessage.Show(ex);
			}
		}

		private System.Windows.Forms.ListViewItem FocusedItem
		{
			get{ return listView_Folder.FocusedItem; }
		}

		private void Event_ListViewFolder_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try {
				System.Windows.Forms.ListViewItem focusedItem = FocusedItem;
				if (focusedItem != null) {
					SetNameTextBox(focusedItem.Text);
					if (IsFolder(focusedItem.Text) == false)
						m_Prm.FileName = focusedItem.Text;
				}
				return;
			}
			catch(Exception ex){
				ExceptionMessage.Show(ex);
			}
		}

		private void SetNameTextBox(string input)
		{
			string pattern = m_Prm.GetFilterExtend(m_Prm.FilterIndex);
			if (pattern == "*.*")
				textBox_Name.Text = input;
			else
				textBox_Name.Text = System.IO.Path.GetFileNameWithoutExtension(input);
		}

		private void Event_ButtonOK_Click(object sender, System.EventArgs e)
		{
			try {
				System.Windows.Forms.ListViewItem focusedItem = FocusedItem;
				if (focusedItem != null) {
					if (OpenFolderOrSelectFile(focusedItem.Text) == true) {
						m_Prm.InitialDirectory = CurrentPath;
						this.CloseOK();
					}
				}

				return;
			}
			catch(Exception ex){
				ExceptionMessage.Show(ex);
			}
		}

		private bool OpenFolderOrSelectFile(string input)
		{
			if (IsFolder(input) == true)
			{
				string path = System.IO.Path.Combine(CurrentPath, input);
				CurrentPath = path;
				SetFileList();
			}
			else
			{
				m_Prm.FileName = input;
				SetNameTextBox(input);
				return true;
			}
			return false;
		}

		private bool IsFolder(string input)
		{
			string path = System.IO.Path.Combine(CurrentPath, input);
			DirectoryInfo dir = new DirectoryInfo(path);
			if (IsIncludeAttributes(dir.Attributes, System.IO.FileAttributes.Directory) == true)
				return true;

			return false;
		}

		private bool IsIncludeAttributes(System.IO.FileAttributes attributes, System.IO.FileAttributes input)
		{
			if ((attributes & input) == input)
				return true;
			return false;
		}

		private void SetFileList()
		{
			textBox_Name.Text = string.Empty;
			if(CurrentPath == string.Empty){
				FindDir();
			}
			else{
				FindDir();
			}

			if (m_Prm.USBOnly)
			{
				string currentSelect = comboBox_Path.Text.Trim();
				if (currentSelect == PathUtility.USBMemoryPath)
				{
					textBox_Path.Text = " " + PathUtility.USBMemoryName;
					button_Back.Enabled = false;
				}
				else
				{
					textBox_Path.Text = comboBox_Path.Text;
					button_Back.Enabled = true;
				}
			}
			else
			{
				if (comboBox_Path.Text == Resources.Filer_MyComputer)
				{
					button_Back.Enabled = false;
				}
				else
				{
					button_Back.Enabled = true;
				}
			}

			if (m_Prm.FolderFixed)
			{
				if (CurrentPath == PathUtility.EQUBackupPath)
				{
					textBox_Path.Text = AppResources.GetLabelEQUBackupName();
				}
				else if (CurrentPath == PathUtility.USBBackupPath)
				{
					textBox_Path.Text = AppResources.GetLabelUSBBackupName();
				}
				else
				{
					textBox_Path.Text = comboBox_Path.Text;
				}
			}
		}

		private void FindDir()
		{
			m_Prm.InitializeListFolder(listView_Folder);
			SetPathComboBox();
			FindDirInfo();

			if (listView_Folder.Items.Count > 0) {
				listView_Folder.Items[m_Selected].Selected = true;
				listView_Folder.Items[m_Selected].Focused = true;
				listView_Folder.EnsureVisible(m_Selected);
				listView_Folder.Focus();
			}
			return;
		}

		private void FindDirInfo()
		{
			System.IO.DirectoryInfo current = GetDirectoryInfo();

			if (m_Prm.USBOnly == true && System.IO.Directory.Exists(CurrentPath) == false)
			{
				USBMemoryError();
				return;
			}

			bool ret = FindFiles(current);
			if (ret == false)
			{
				USBMemoryError();
			}
			else
			{
				FindDirectories(current);
			}
		}

		private System.IO.DirectoryInfo GetDirectoryInfo()
		{

			if (CurrentPath == string.Empty)
				ClearCurrentPath();
			else if (System.IO.Directory.Exists(CurrentPath) == false)
			{
				ClearCurrentPath();
				SetPathComboBox();
			}

			return new System.IO.DirectoryInfo(CurrentPath);
		}

		private void FindDirectories(System.IO.DirectoryInfo current)
		{
			string[] items = new string[3];
			foreach (System.IO.DirectoryInfo info in current.GetDirectories())
			{
				if(info.FullName == PathUtility.EQUBackupPath) continue;
				if (m_Prm.CheckAttribute(info.Attributes, System.IO.FileAttributes.Directory) == true)
				{
					items[0] = info.Name;
					items[1] = string.Empty;
					items[2] = string.Empty;

					System.Windows.Forms.ListViewItem newitem = new System.Windows.Forms.ListViewItem(items);
					newitem.ImageIndex = m_Prm.IconIndex(info.FullName);
					listView_Folder.Items.Add(newitem);
				}
			}
		}

		private void USBMemoryError()
		{
			MesBox.Show(Resources.WarMes_USBMemoryNotInsert, System.Windows.Forms.MessageBoxIcon.Warning);
			radioButton_Equipment.Checked = true;
			radioButton_Equipment.Focus();
		}

		private bool FindFiles(System.IO.DirectoryInfo current)
		{
			string[] items = new string[3];

			string pattern = m_Prm.GetFilterExtend(m_Prm.FilterIndex);
			bool select = false;
			m_Selected = 0;
			try {
				foreach(System.IO.FileInfo info in current.GetFiles(pattern)){
					if(m_Prm.CheckAttribute(info.Attributes, System.IO.FileAttributes.Archive) == true){
						items[0] = info.Name;
						items[1] = info.LastWriteTime.ToString();
						items[2] = info.Length.ToString();
						
						System.Windows.Forms.ListViewItem newitem = new System.Windows.Forms.ListViewItem(items);
						newitem.ImageIndex = m_Prm.IconIndex(info.FullName);
						listView_Folder.Items.Add(newitem);
						
						if (select == false){
							SelectFile(info.Name);
							select = true;
						}
						
						if (info.Name == m_Prm.FileName) {
							SelectFile(info.Name);
						}
					}
				}
			}
			catch(System.IO.IOException) {
				return false;
			}
			return true;
		}

		private void SelectFile(string fileName)
		{
			if(listView_Folder.Items.Count > 0){
				m_Selected = listView_Folder.Items.Count - 1;
				SetNameTextBox(fileName);
			}
			else
				m_Selected = 0;
		}

		private void SetPathComboBox()
		{
			int startPos = 0;

			System.Text.RegularExpressions.Match myResult = null;

			try{
				myResult = System.Text.RegularExpressions.Regex.Match(CurrentPath, @"[\\/]");
			}
			catch(ArgumentException ex){
				ExceptionMessage.Show(ex);
			}

			comboBox_Path.Items.Clear();
			comboBox_Path.Items.Add(Resources.Filer_MyComputer);

			if (myResult.Success == true)
			{
				AddPathComboBox(CurrentPath, ref startPos, myResult.Index);
				do
				{
					myResult = myResult.NextMatch();
					if (myResult.Success == true)
					{
						AddPathComboBox(CurrentPath, ref startPos, myResult.Index);
					}
					else
					{
						if (startPos == CurrentPath.Length)
							break;
						AddPathComboBox(CurrentPath, ref startPos, CurrentPath.Length);
						break;
					}
				} while (CurrentPath.Length > startPos);

				comboBox_Path.SelectedIndex = comboBox_Path.Items.Count - 1; // 末尾にしないとScroolが戻る
			}
			else
			{
				comboBox_Path.SelectedIndex = 0;
			}
		}

		private void AddPathComboBox(string fullPath, ref int startPos, int index)
		{
			string putString = string.Empty;
			if (startPos == index)
			{
				if (fullPath.Length > startPos) startPos++;
				return;
			}
			for (int i = 0; i < comboBox_Path.Items.Count; i++)
				putString += "  ";
			int length = index - startPos;
			putString += fullPath.Substring(startPos, length);
			startPos = index + 1;
			comboBox_Path.Items.Add(putString);
		}

		private void FindDrive()
		{
			m_Prm.InitializeListDrive(listView_Folder);
			FindDriveInfo();

			if (listView_Folder.Items.Count > 0) {
				listView_Folder.Items[0].Selected = true;
				listView_Folder.Items[0].Focused = true;
				listView_Folder.EnsureVisible(0);
				listView_Folder.Focus();
			}

			comboBox_Path.Items.Clear();
			comboBox_Path.Items.Add(Resources.Filer_MyComputer);
			comboBox_Path.SelectedIndex = 0;
		}

		private void FindDriveInfo()
		{
			return;
		}

		private void Evemt_ButtonCancel_Click(object sender, System.EventArgs e)
		{
			try{
				this.Close();
			}
			catch(Exception ex){
				ExceptionMessage.Show(ex);
			}
		}

		private void Event_ButtonBack_Click(object sender, System.EventArgs e)
		{
			try{
				int selectedIndex = comboBox_Path.SelectedIndex;
				if (selectedIndex > 0)
				{
					if (m_Prm.USBOnly)
					{
						if (selectedIndex == 1) return; // ルートは省く
						MoveToSelectedDir(selectedIndex - 1);
					}
					else
					{
						MoveToSelectedDir(selectedIndex - 1);
					}
				}
			}	
			catch(Exception ex){
				ExceptionMessage.Show(ex);
			}
		}

		private void MoveToSelectedDir(int selectedIndex)
		{
			string outPut = string.Empty;
			string target = string.Empty;
			if ( selectedIndex == 0 ) {
				outPut = "\\";
			} else {
				for(int i = 0; i < selectedIndex; i++){
					target = ((string)comboBox_Path.Items[i + 1]).ToString();
					target = target.Trim();
					outPut = System.IO.Path.Combine(outPut, target);
				}
			}

			CurrentPath = outPut;
			SetFileList();
		}

		private void Event_ComboBoxPath_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try{
				int selectedIndex = comboBox_Path.SelectedIndex;
				int count = comboBox_Path.Items.Count;
				if(selectedIndex != count - 1)
				{
					MoveToSelectedDir(selectedIndex);
				}
			}
			catch(Exception ex){
				ExceptionMessage.Show(ex);
			}
		}

		private void Event_ComboBoxExtend_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try {
				m_Prm.FilterIndex = comboBox_Extend.SelectedIndex;
				SetFileList();
			}
			catch(Exception ex){
				ExceptionMessage.Show(ex);
			}
		}

		private void Event_radioButton_Equipment_CheckedChanged(object sender, System.EventArgs e)
		{
			try{
				if (m_RadioButtonEquipmentBlock)
					return;
				if (this.radioButton_Equipment.Checked)
				{
					m_Prm.USBOnly = false;
					comboBox_Path.Visible = true;
					textBox_Path.Visible = false;
					SetFileList();
				}
			}
			catch(Exception ex){
				ExceptionMessage.Show(ex);
			}
		}

		private void Event_radioButton_USBMemory_CheckedChanged(object sender, System.EventArgs e)
		{
			try{
				if (this.radioButton_USBMemory.Checked)
				{
					if (CheckConnectedUSBMemory() == true)
					{
						comboBox_Path.Visible = false;
						textBox_Path.Visible = true;
						string path = m_Prm.InitialDirectoryUSB;
						int index = path.IndexOf(PathUtility.USBMemoryPath);
						if (index == -1)
							m_Prm.InitialDirectoryUSB = PathUtility.USBMemoryPathHead + PathUtility.USBMemoryPath;
						m_Prm.USBOnly = true;
						SetFileList();
					}
					else
					{
						m_RadioButtonEquipmentBlock = true;
						radioButton_Equipment.Checked = true;
						m_RadioButtonEquipmentBlock = false;
					}
				}
			}
			catch(Exception ex){
				ExceptionMessage.Show(ex);
			}

		}

		private bool CheckConnectedUSBMemory()
		{
			string path = PathUtility.USBMemoryPathHead + PathUtility.USBMemoryPath;

			if (System.IO.Directory.Exists(path) == false)
			{
				MesBox.Show(Resources.WarMes_USBMemoryNotInsert, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}

		private string CurrentPath
		{
			get
			{
				if (m_Prm.USBOnly)
					return m_Prm.InitialDirectoryUSB;
				else
					return m_Prm.InitialDirectory;
			}
			set
			{
				if (m_Prm.USBOnly == false)
					m_Prm.InitialDirectory = value;
				else
					m_Prm.InitialDirectoryUSB = value;
			}
		}

		private void ClearCurrentPath()
		{
			if(m_Prm.USBOnly == false)
				m_Prm.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
			else
				m_Prm.InitialDirectoryUSB = PathUtility.USBMemoryPathHead + PathUtility.USBMemoryPath;
		}

		private void SetButtonInstance()
		{
			button_Back = this.button_Fourth;
		}

		private void listView_Folder_ItemActivate(object sender, System.EventArgs e)
		{
			Event_ListViewFolder_ItemActivate(sender, e);
		}

		private void listView_Folder_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Event_ListViewFolder_SelectedIndexChanged(sender, e);
		}

		private void form_ButtonOK_Click(object sender, System.EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}

		private void form_ButtonCancel_Click(object sender, System.EventArgs e)
		{
			Evemt_ButtonCancel_Click(sender, e);
		}

		private void button_Back_Click(object sender, System.EventArgs e)
		{
			Event_ButtonBack_Click(sender, e);
		}

		private void comboBox_Path_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Event_ComboBoxPath_SelectedIndexChanged(sender, e);
		}

		private void comboBoxExtend_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Event_ComboBoxExtend_SelectedIndexChanged(sender, e);
		}

		private void radioButton_Equipment_CheckedChanged(object sender, System.EventArgs e)
		{
			Event_radioButton_Equipment_CheckedChanged(sender, e);
		}

		private void radioButton_USBMemory_CheckedChanged(object sender, System.EventArgs e)
		{
			Event_radioButton_USBMemory_CheckedChanged(sender, e);
		}
	}
}
