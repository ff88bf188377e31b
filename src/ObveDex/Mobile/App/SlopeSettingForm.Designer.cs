namespace ObveDex.Mobile.App
{
    partial class SlopeSettingForm
    {
        /// <summary>必要なデザイナ変数です。</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>使用中のリソースをすべてクリーンアップします。</summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlopeSettingForm));
            this.comboBox_Record = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_Record = new System.Windows.Forms.Label();
            this.comboBox_AddPos = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_AddPos = new System.Windows.Forms.Label();
            this.comboBox_AddString = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_AddName = new System.Windows.Forms.Label();
            this.label_SvWay = new System.Windows.Forms.Label();
            this.comboBox_MsrWay = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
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
            this.panel_Top.Controls.Add(this.comboBox_MsrWay);
            this.panel_Top.Controls.Add(this.label_SvWay);
            this.panel_Top.Controls.Add(this.comboBox_Record);
            this.panel_Top.Controls.Add(this.label_Record);
            this.panel_Top.Controls.Add(this.comboBox_AddPos);
            this.panel_Top.Controls.Add(this.label_AddPos);
            this.panel_Top.Controls.Add(this.comboBox_AddString);
            this.panel_Top.Controls.Add(this.label_AddName);
            // 
            // comboBox_Record
            // 
            this.comboBox_Record.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Record.Items.Add(resources.GetString("comboBox_Record.Items"));
            this.comboBox_Record.Items.Add(resources.GetString("comboBox_Record.Items1"));
            resources.ApplyResources(this.comboBox_Record, "comboBox_Record");
            this.comboBox_Record.Name = "comboBox_Record";
            this.comboBox_Record.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_Record.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            // 
            // label_Record
            // 
            resources.ApplyResources(this.label_Record, "label_Record");
            this.label_Record.Name = "label_Record";
            // 
            // comboBox_AddPos
            // 
            this.comboBox_AddPos.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_AddPos.Items.Add(resources.GetString("comboBox_AddPos.Items"));
            this.comboBox_AddPos.Items.Add(resources.GetString("comboBox_AddPos.Items1"));
            resources.ApplyResources(this.comboBox_AddPos, "comboBox_AddPos");
            this.comboBox_AddPos.Name = "comboBox_AddPos";
            this.comboBox_AddPos.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_AddPos.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            // 
            // label_AddPos
            // 
            resources.ApplyResources(this.label_AddPos, "label_AddPos");
            this.label_AddPos.Name = "label_AddPos";
            // 
            // comboBox_AddString
            // 
            this.comboBox_AddString.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_AddString.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_AddString, "comboBox_AddString");
            this.comboBox_AddString.Name = "comboBox_AddString";
            this.comboBox_AddString.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_AddString.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            // 
            // label_AddName
            // 
            resources.ApplyResources(this.label_AddName, "label_AddName");
            this.label_AddName.Name = "label_AddName";
            // 
            // label_SvWay
            // 
            resources.ApplyResources(this.label_SvWay, "label_SvWay");
            this.label_SvWay.Name = "label_SvWay";
            // 
            // comboBox_MsrWay
            // 
            this.comboBox_MsrWay.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_MsrWay.Items.Add(resources.GetString("comboBox_MsrWay.Items"));
            this.comboBox_MsrWay.Items.Add(resources.GetString("comboBox_MsrWay.Items1"));
            resources.ApplyResources(this.comboBox_MsrWay, "comboBox_MsrWay");
            this.comboBox_MsrWay.Name = "comboBox_MsrWay";
            this.comboBox_MsrWay.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_MsrWay.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            // 
            // SlopeSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "sett_apli_slope";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.MenuItemEndVisible = true;
            this.Name = "SlopeSettingForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Record;
        private System.Windows.Forms.Label label_Record;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_AddPos;
        private System.Windows.Forms.Label label_AddPos;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_AddString;
        private System.Windows.Forms.Label label_AddName;
        private System.Windows.Forms.Label label_SvWay;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_MsrWay;
    }
}
