using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    partial class AsBuiltWayForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(AsBuiltWayForm));
            this.button_Map1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_List1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.comboBox_Slant = new ObveDex.Mobile.UIParts.ComboBoxDistance( this.components );
            this.comboBox_Height = new ObveDex.Mobile.UIParts.ComboBoxDistance( this.components );
            this.comboBox_Width = new ObveDex.Mobile.UIParts.ComboBoxDistance( this.components );
            this.label_Per = new System.Windows.Forms.Label();
            this.label_Height = new System.Windows.Forms.Label();
            this.label_Width = new System.Windows.Forms.Label();
            this.label_Name = new System.Windows.Forms.Label();
            this.checkBox_Dimention = new System.Windows.Forms.CheckBox();
            this.comboBox_Center = new ObveDex.Mobile.UIParts.ComboBoxString( this.components );
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox_Mes
            // 
            resources.ApplyResources(this.pictureBox_Mes, "pictureBox_Mes");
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
            this.button_Third.Click += new System.EventHandler(this.button_Section_Click);
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            this.button_Fourth.Click += new System.EventHandler(this.button_StationSetup_Click);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add( this.comboBox_Center );
            this.panel_Top.Controls.Add( this.checkBox_Dimention );
            this.panel_Top.Controls.Add( this.button_Map1 );
            this.panel_Top.Controls.Add( this.button_List1 );
            this.panel_Top.Controls.Add( this.comboBox_Slant );
            this.panel_Top.Controls.Add( this.comboBox_Height );
            this.panel_Top.Controls.Add( this.comboBox_Width );
            this.panel_Top.Controls.Add( this.label_Per );
            this.panel_Top.Controls.Add( this.label_Height );
            this.panel_Top.Controls.Add( this.label_Width );
            this.panel_Top.Controls.Add( this.label_Name );
            this.button_Map1.ButtonType = global::ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_Map1.Icon_Disable = null;
            this.button_Map1.ImagePosition = global::ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources( this.button_Map1, "button_Map1" );
            this.button_Map1.Name = "button_Map1";
            this.button_Map1.Click += new System.EventHandler( this.button_Map_Click );
            // 
            // button_List1
            // 
            this.button_List1.ButtonType = global::ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_List1.Icon_Disable = null;
            this.button_List1.ImagePosition = global::ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources( this.button_List1, "button_List1" );
            this.button_List1.Name = "button_List1";
            this.button_List1.Click += new System.EventHandler( this.button_List_Click );
            // 
            // comboBox_Slant
            // 
            this.comboBox_Slant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Slant.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Slant.JobDepend = true;
            resources.ApplyResources( this.comboBox_Slant, "comboBox_Slant" );
            this.comboBox_Slant.Max = 99.999D;
            this.comboBox_Slant.Min = -99.999D;
            this.comboBox_Slant.Name = "comboBox_Slant";
            this.comboBox_Slant.Type = global::ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
            this.comboBox_Slant.Unit = false;
            this.comboBox_Slant.UnitString = "%";
            // 
            // comboBox_Height
            // 
            this.comboBox_Height.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Height.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Height.JobDepend = true;
            resources.ApplyResources( this.comboBox_Height, "comboBox_Height" );
            this.comboBox_Height.Name = "comboBox_Height";
            this.comboBox_Height.Type = global::ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
            // 
            // comboBox_Width
            // 
            this.comboBox_Width.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Width.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Width.JobDepend = true;
            resources.ApplyResources( this.comboBox_Width, "comboBox_Width" );
            this.comboBox_Width.Name = "comboBox_Width";
            this.comboBox_Width.Type = global::ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
            // 
            // label_Per
            // 
            resources.ApplyResources(this.label_Per, "label_Per");
            this.label_Per.Name = "label_Per";
            // 
            // label_Height
            // 
            resources.ApplyResources(this.label_Height, "label_Height");
            this.label_Height.Name = "label_Height";
            // 
            // label_Width
            // 
            resources.ApplyResources(this.label_Width, "label_Width");
            this.label_Width.Name = "label_Width";
            // 
            // label_Name
            // 
            resources.ApplyResources(this.label_Name, "label_Name");
            this.label_Name.Name = "label_Name";
            // 
            // checkBox_Dimention
            // 
            resources.ApplyResources( this.checkBox_Dimention, "checkBox_Dimention" );
            this.checkBox_Dimention.Name = "checkBox_Dimention";
            this.checkBox_Dimention.CheckStateChanged += new System.EventHandler( this.checkBox_Dimention_CheckStateChanged );
            // 
            // comboBox_Center
            // 
            this.comboBox_Center.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Center.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Center.JobDepend = true;
            resources.ApplyResources( this.comboBox_Center, "comboBox_Center" );
            this.comboBox_Center.Name = "comboBox_Center";
            this.comboBox_Center.Null = true;
            this.comboBox_Center.TwoByte = global::ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_Center.Type = global::ObveDex.Mobile.UIParts.ComboBoxStringType.PointName;
            this.comboBox_Center.UseSIP_NTKeyPad = true;
            this.comboBox_Center.SelectedIndexChanged += new System.EventHandler( this.comboBox_Center_SelectedIndexChanged );
            this.comboBox_Center.Validated += new System.EventHandler( this.comboBox_Center_Validated );
            // 
            // $this
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = global::ObveDex.Mobile.UIParts.ButtonCancelType.Cancel;
            this.ButtonOKType = global::ObveDex.Mobile.UIParts.ButtonOKType.Next;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "surv_asbuilt";
            this.MenuItemEndVisible = true;
            this.MenuItemRoadVisible = true;
            this.Name = "AsBuiltWayForm";
            this.ButtonCancelClick += new System.EventHandler( this.form_ButtonCancel_Click );
            this.ButtonOKClick += new System.EventHandler( this.form_ButtonOK_Click );
            this.panel_Top.ResumeLayout( false );
            this.panel_Bottom.ResumeLayout( false );
            this.panel_Button.ResumeLayout( false );
            this.ResumeLayout( false );

        }

        private BaseButton button_Map1;
        private BaseButton button_List1;
        private ComboBoxDistance comboBox_Slant;
        private ComboBoxDistance comboBox_Height;
        private ComboBoxDistance comboBox_Width;
        private System.Windows.Forms.Label label_Per;
        private System.Windows.Forms.Label label_Height;
        private System.Windows.Forms.Label label_Width;
        private System.Windows.Forms.Label label_Name;
        private System.Windows.Forms.CheckBox checkBox_Dimention;
        private ComboBoxString comboBox_Center;
    }
}
