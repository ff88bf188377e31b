namespace ObveDex.Mobile.App
{
    partial class DefinitionLineFromDBForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefinitionLineFromDBForm));
            this.groupBox = new ObveDex.Mobile.UIParts.BaseGroupBox();
            this.button_Map2 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_List2 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_Map1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_List1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.comboBox_P2 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_P1 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_P2 = new System.Windows.Forms.Label();
            this.label_P1 = new System.Windows.Forms.Label();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.groupBox.SuspendLayout();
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
            this.button_Fourth.Click += new System.EventHandler(this.button_StationSetup_Click);
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.groupBox);
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.button_Map2);
            this.groupBox.Controls.Add(this.button_List2);
            this.groupBox.Controls.Add(this.button_Map1);
            this.groupBox.Controls.Add(this.button_List1);
            this.groupBox.Controls.Add(this.comboBox_P2);
            this.groupBox.Controls.Add(this.comboBox_P1);
            this.groupBox.Controls.Add(this.label_P2);
            this.groupBox.Controls.Add(this.label_P1);
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            // 
            // button_Map2
            // 
            this.button_Map2.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_Map2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_Map2, "button_Map2");
            this.button_Map2.Name = "button_Map2";
            this.button_Map2.Click += new System.EventHandler(this.button_MapP2_Click);
            // 
            // button_List2
            // 
            this.button_List2.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_List2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_List2, "button_List2");
            this.button_List2.Name = "button_List2";
            this.button_List2.Click += new System.EventHandler(this.button_ListP2_Click);
            // 
            // button_Map1
            // 
            this.button_Map1.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_Map1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_Map1, "button_Map1");
            this.button_Map1.Name = "button_Map1";
            this.button_Map1.Click += new System.EventHandler(this.button_MapP1_Click);
            // 
            // button_List1
            // 
            this.button_List1.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_List1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_List1, "button_List1");
            this.button_List1.Name = "button_List1";
            this.button_List1.Click += new System.EventHandler(this.button_ListP1_Click);
            // 
            // comboBox_P2
            // 
            this.comboBox_P2.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_P2.JobDepend = true;
            resources.ApplyResources(this.comboBox_P2, "comboBox_P2");
            this.comboBox_P2.Name = "comboBox_P2";
            this.comboBox_P2.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_P2.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            this.comboBox_P2.SelectedIndexChanged += new System.EventHandler(this.comboBox_P2_SelectedIndexChanged);
            // 
            // comboBox_P1
            // 
            this.comboBox_P1.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_P1.JobDepend = true;
            resources.ApplyResources(this.comboBox_P1, "comboBox_P1");
            this.comboBox_P1.Name = "comboBox_P1";
            this.comboBox_P1.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_P1.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            this.comboBox_P1.SelectedIndexChanged += new System.EventHandler(this.comboBox_P1_SelectedIndexChanged);
            // 
            // label_P2
            // 
            resources.ApplyResources(this.label_P2, "label_P2");
            this.label_P2.Name = "label_P2";
            // 
            // label_P1
            // 
            resources.ApplyResources(this.label_P1, "label_P1");
            this.label_P1.Name = "label_P1";
            // 
            // DefinitionLineFromDBForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Cancel;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.OK;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "surv_ofs_ln";
            this.MenuItemEndVisible = true;
            this.Name = "DefinitionLineFromDBForm";
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_Next_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ObveDex.Mobile.UIParts.BaseGroupBox groupBox;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_P2;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_P1;
        private System.Windows.Forms.Label label_P2;
        private System.Windows.Forms.Label label_P1;
        private ObveDex.Mobile.UIParts.BaseButton button_Map1;
        private ObveDex.Mobile.UIParts.BaseButton button_List1;
        private ObveDex.Mobile.UIParts.BaseButton button_Map2;
        private ObveDex.Mobile.UIParts.BaseButton button_List2;
    }
}
