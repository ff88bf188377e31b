namespace ObveDex.Mobile.App
{
    partial class CopyJobForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ObveDex.Mobile.UIParts.TextBoxString textBox_Path;
        private ObveDex.Mobile.UIParts.TextBoxString textBox_NewJobName;
        private ObveDex.Mobile.UIParts.TextBoxString textBox_OrgJobName;
        private ObveDex.Mobile.UIParts.BaseButton button_FolderDialog;
        private System.Windows.Forms.RadioButton radioButton_USBMemory;
        private System.Windows.Forms.RadioButton radioButton_Equipment;
        private System.Windows.Forms.Label label_Path;
        private System.Windows.Forms.Label label_NewJobName;
        private System.Windows.Forms.Label label_OrgJobName;
        private System.Windows.Forms.CheckBox checkBoxCopy;
        private ObveDex.Mobile.UIParts.BaseButton button_FileDialog;

        /// <summary>
        /// 使用されているすべてのリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を、それ以外の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyJobForm));
            this.textBox_Path = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
            this.textBox_NewJobName = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
            this.textBox_OrgJobName = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
            this.button_FolderDialog = new ObveDex.Mobile.UIParts.BaseButton();
            this.radioButton_Equipment = new System.Windows.Forms.RadioButton();
            this.radioButton_USBMemory = new System.Windows.Forms.RadioButton();
            this.label_Path = new System.Windows.Forms.Label();
            this.label_NewJobName = new System.Windows.Forms.Label();
            this.label_OrgJobName = new System.Windows.Forms.Label();
            this.button_FileDialog = new ObveDex.Mobile.UIParts.BaseButton();
            this.checkBoxCopy = new System.Windows.Forms.CheckBox();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.button_FolderDialog);
            this.panel_Top.Controls.Add(this.textBox_Path);
            this.panel_Top.Controls.Add(this.checkBoxCopy);
            this.panel_Top.Controls.Add(this.radioButton_USBMemory);
            this.panel_Top.Controls.Add(this.radioButton_Equipment);
            this.panel_Top.Controls.Add(this.label_Path);
            this.panel_Top.Controls.Add(this.textBox_NewJobName);
            this.panel_Top.Controls.Add(this.label_NewJobName);
            this.panel_Top.Controls.Add(this.button_FileDialog);
            this.panel_Top.Controls.Add(this.textBox_OrgJobName);
            this.panel_Top.Controls.Add(this.label_OrgJobName);
            // 
            // textBox_Path
            // 
            resources.ApplyResources(this.textBox_Path, "textBox_Path");
            this.textBox_Path.Name = "textBox_Path";
            // 
            // textBox_NewJobName
            // 
            resources.ApplyResources(this.textBox_NewJobName, "textBox_NewJobName");
            this.textBox_NewJobName.Name = "textBox_NewJobName";
            // 
            // textBox_OrgJobName
            // 
            resources.ApplyResources(this.textBox_OrgJobName, "textBox_OrgJobName");
            this.textBox_OrgJobName.Name = "textBox_OrgJobName";
            // 
            // button_FolderDialog
            // 
            resources.ApplyResources(this.button_FolderDialog, "button_FolderDialog");
            this.button_FolderDialog.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            this.button_FolderDialog.Name = "button_FolderDialog";
            this.button_FolderDialog.Click += new System.EventHandler(this.button_FolderDialog_Click);
            // 
            // radioButton_Equipment
            // 
            resources.ApplyResources(this.radioButton_Equipment, "radioButton_Equipment");
            this.radioButton_Equipment.Name = "radioButton_Equipment";
            this.radioButton_Equipment.CheckedChanged += new System.EventHandler(this.radioButton_Equipment_CheckedChanged);
            // 
            // radioButton_USBMemory
            // 
            resources.ApplyResources(this.radioButton_USBMemory, "radioButton_USBMemory");
            this.radioButton_USBMemory.Name = "radioButton_USBMemory";
            this.radioButton_USBMemory.CheckedChanged += new System.EventHandler(this.radioButton_USBMemory_CheckedChanged);
            // 
            // label_Path
            // 
            resources.ApplyResources(this.label_Path, "label_Path");
            this.label_Path.Name = "label_Path";
            // 
            // label_NewJobName
            // 
            resources.ApplyResources(this.label_NewJobName, "label_NewJobName");
            this.label_NewJobName.Name = "label_NewJobName";
            // 
            // label_OrgJobName
            // 
            resources.ApplyResources(this.label_OrgJobName, "label_OrgJobName");
            this.label_OrgJobName.Name = "label_OrgJobName";
            // 
            // button_FileDialog
            // 
            resources.ApplyResources(this.button_FileDialog, "button_FileDialog");
            this.button_FileDialog.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            this.button_FileDialog.Name = "button_FileDialog";
            this.button_FileDialog.Click += new System.EventHandler(this.button_FileDialog_Click);
            // 
            // checkBoxCopy
            // 
            resources.ApplyResources(this.checkBoxCopy, "checkBoxCopy");
            this.checkBoxCopy.Name = "checkBoxCopy";
            this.checkBoxCopy.CheckStateChanged += new System.EventHandler(this.checkBoxCopy_CheckStateChanged);
            // 
            // CopyJobForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.HelpContents = "job_copy";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.Name = "CopyJobForm";
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Top.PerformLayout();
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
