namespace ObveDex.Mobile.App
{
    partial class FolderSelectForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView listView_Folder;
        private System.Windows.Forms.TreeView treeView_Folder;
        private System.Windows.Forms.Label label_Extend;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Extend;
        private System.Windows.Forms.RadioButton radioButton_USBMemory;
        private System.Windows.Forms.RadioButton radioButton_Equipment;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FolderSelectForm));
            this.listView_Folder = new System.Windows.Forms.ListView();
            this.treeView_Folder = new System.Windows.Forms.TreeView();
            this.label_Extend = new System.Windows.Forms.Label();
            this.radioButton_Equipment = new System.Windows.Forms.RadioButton();
            this.radioButton_USBMemory = new System.Windows.Forms.RadioButton();
            this.comboBox_Extend = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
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
            this.panel_Top.Controls.Add(this.radioButton_USBMemory);
            this.panel_Top.Controls.Add(this.radioButton_Equipment);
            this.panel_Top.Controls.Add(this.comboBox_Extend);
            this.panel_Top.Controls.Add(this.label_Extend);
            this.panel_Top.Controls.Add(this.listView_Folder);
            this.panel_Top.Controls.Add(this.treeView_Folder);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // listView_Folder
            // 
            this.listView_Folder.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            resources.ApplyResources(this.listView_Folder, "listView_Folder");
            this.listView_Folder.Name = "listView_Folder";
            this.listView_Folder.View = System.Windows.Forms.View.Details;
            this.listView_Folder.GotFocus += new System.EventHandler(this.listView_Folder_GotFocus);
            // 
            // treeView_Folder
            // 
            resources.ApplyResources(this.treeView_Folder, "treeView_Folder");
            this.treeView_Folder.Name = "treeView_Folder";
            this.treeView_Folder.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_Folder_AfterSelect);
            // 
            // label_Extend
            // 
            resources.ApplyResources(this.label_Extend, "label_Extend");
            this.label_Extend.Name = "label_Extend";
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
            // comboBox_Extend
            // 
            this.comboBox_Extend.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox_Extend, "comboBox_Extend");
            this.comboBox_Extend.Name = "comboBox_Extend";
            this.comboBox_Extend.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
            this.comboBox_Extend.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            this.comboBox_Extend.SelectedIndexChanged += new System.EventHandler(this.comboBoxExtend_SelectedIndexChanged);
            // 
            // FolderSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "tool_folderselect";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.Name = "FolderSelectForm";
            this.PanelBottom = false;
            this.PanelButton = false;
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
