namespace ObveDex.Mobile.App
{
	partial class JobSettings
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobSettings));
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPage_Collection = new System.Windows.Forms.TabPage();
			this.comboBox_CorrectionScale = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.comboBox_Projection = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_CurvatureRefraction = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.label_CurvatureRefraction = new System.Windows.Forms.Label();
			this.label_Projection = new System.Windows.Forms.Label();
			this.label_CorrectionScale = new System.Windows.Forms.Label();
			this.tabPage_Prefix = new System.Windows.Forms.TabPage();
			this.panel_Prefix = new System.Windows.Forms.Panel();
			this.comboBox_PtNameMethod = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBoxStringSP = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.label_PtNameMethod = new System.Windows.Forms.Label();
			this.comboBoxStringKE = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.labelStringNO = new System.Windows.Forms.Label();
			this.comboBoxStringKA = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.labelStringIP = new System.Windows.Forms.Label();
			this.comboBoxStringEC = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.labelStringBC = new System.Windows.Forms.Label();
			this.comboBoxStringBC = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.labelStringEC = new System.Windows.Forms.Label();
			this.comboBoxStringIP = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.labelStringKA = new System.Windows.Forms.Label();
			this.comboBoxStringNO = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.labelStringKE = new System.Windows.Forms.Label();
			this.labelStringSP = new System.Windows.Forms.Label();
			this.groupBox_Prefix = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPage_Collection.SuspendLayout();
			this.tabPage_Prefix.SuspendLayout();
			this.panel_Prefix.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.tabControl);
			// 
			// panel_Button
			// 
			resources.ApplyResources(this.panel_Button, "panel_Button");
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPage_Collection);
			this.tabControl.Controls.Add(this.tabPage_Prefix);
			resources.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// tabPage_Collection
			// 
			this.tabPage_Collection.Controls.Add(this.comboBox_CorrectionScale);
			this.tabPage_Collection.Controls.Add(this.comboBox_Projection);
			this.tabPage_Collection.Controls.Add(this.comboBox_CurvatureRefraction);
			this.tabPage_Collection.Controls.Add(this.label_CurvatureRefraction);
			this.tabPage_Collection.Controls.Add(this.label_Projection);
			this.tabPage_Collection.Controls.Add(this.label_CorrectionScale);
			resources.ApplyResources(this.tabPage_Collection, "tabPage_Collection");
			this.tabPage_Collection.Name = "tabPage_Collection";
			// 
			// comboBox_CorrectionScale
			// 
			this.comboBox_CorrectionScale.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_CorrectionScale, "comboBox_CorrectionScale");
			this.comboBox_CorrectionScale.Max = 1.0004;
			this.comboBox_CorrectionScale.Min = 0.9996;
			this.comboBox_CorrectionScale.Name = "comboBox_CorrectionScale";
			this.comboBox_CorrectionScale.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.NoUnit;
			this.comboBox_CorrectionScale.Unit = false;
			// 
			// comboBox_Projection
			// 
			this.comboBox_Projection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Projection.Items.AddRange(new object[] {
            resources.GetString("comboBox_Projection.Items"),
            resources.GetString("comboBox_Projection.Items1")});
			resources.ApplyResources(this.comboBox_Projection, "comboBox_Projection");
			this.comboBox_Projection.Name = "comboBox_Projection";
			// 
			// comboBox_CurvatureRefraction
			// 
			this.comboBox_CurvatureRefraction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_CurvatureRefraction.Items.AddRange(new object[] {
            resources.GetString("comboBox_CurvatureRefraction.Items"),
            resources.GetString("comboBox_CurvatureRefraction.Items1")});
			resources.ApplyResources(this.comboBox_CurvatureRefraction, "comboBox_CurvatureRefraction");
			this.comboBox_CurvatureRefraction.Name = "comboBox_CurvatureRefraction";
			// 
			// label_CurvatureRefraction
			// 
			resources.ApplyResources(this.label_CurvatureRefraction, "label_CurvatureRefraction");
			this.label_CurvatureRefraction.Name = "label_CurvatureRefraction";
			// 
			// label_Projection
			// 
			resources.ApplyResources(this.label_Projection, "label_Projection");
			this.label_Projection.Name = "label_Projection";
			// 
			// label_CorrectionScale
			// 
			resources.ApplyResources(this.label_CorrectionScale, "label_CorrectionScale");
			this.label_CorrectionScale.Name = "label_CorrectionScale";
			// 
			// tabPage_Prefix
			// 
			this.tabPage_Prefix.Controls.Add(this.panel_Prefix);
			resources.ApplyResources(this.tabPage_Prefix, "tabPage_Prefix");
			this.tabPage_Prefix.Name = "tabPage_Prefix";
			// 
			// panel_Prefix
			// 
			this.panel_Prefix.Controls.Add(this.comboBox_PtNameMethod);
			this.panel_Prefix.Controls.Add(this.comboBoxStringSP);
			this.panel_Prefix.Controls.Add(this.label_PtNameMethod);
			this.panel_Prefix.Controls.Add(this.comboBoxStringKE);
			this.panel_Prefix.Controls.Add(this.labelStringNO);
			this.panel_Prefix.Controls.Add(this.comboBoxStringKA);
			this.panel_Prefix.Controls.Add(this.labelStringIP);
			this.panel_Prefix.Controls.Add(this.comboBoxStringEC);
			this.panel_Prefix.Controls.Add(this.labelStringBC);
			this.panel_Prefix.Controls.Add(this.comboBoxStringBC);
			this.panel_Prefix.Controls.Add(this.labelStringEC);
			this.panel_Prefix.Controls.Add(this.comboBoxStringIP);
			this.panel_Prefix.Controls.Add(this.labelStringKA);
			this.panel_Prefix.Controls.Add(this.comboBoxStringNO);
			this.panel_Prefix.Controls.Add(this.labelStringKE);
			this.panel_Prefix.Controls.Add(this.labelStringSP);
			this.panel_Prefix.Controls.Add(this.groupBox_Prefix);
			resources.ApplyResources(this.panel_Prefix, "panel_Prefix");
			this.panel_Prefix.Name = "panel_Prefix";
			// 
			// comboBox_PtNameMethod
			// 
			this.comboBox_PtNameMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_PtNameMethod.Items.AddRange(new object[] {
            resources.GetString("comboBox_PtNameMethod.Items"),
            resources.GetString("comboBox_PtNameMethod.Items1"),
            resources.GetString("comboBox_PtNameMethod.Items2")});
			resources.ApplyResources(this.comboBox_PtNameMethod, "comboBox_PtNameMethod");
			this.comboBox_PtNameMethod.Name = "comboBox_PtNameMethod";
			this.comboBox_PtNameMethod.SelectedIndexChanged += new System.EventHandler(this.comboBox_PtNameMethod_SelectedIndexChanged);
			// 
			// comboBoxStringSP
			// 
			this.comboBoxStringSP.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBoxStringSP.Items.AddRange(new object[] {
            resources.GetString("comboBoxStringSP.Items"),
            resources.GetString("comboBoxStringSP.Items1"),
            resources.GetString("comboBoxStringSP.Items2"),
            resources.GetString("comboBoxStringSP.Items3")});
			resources.ApplyResources(this.comboBoxStringSP, "comboBoxStringSP");
			this.comboBoxStringSP.Name = "comboBoxStringSP";
			this.comboBoxStringSP.Null = true;
			this.comboBoxStringSP.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
			// 
			// label_PtNameMethod
			// 
			resources.ApplyResources(this.label_PtNameMethod, "label_PtNameMethod");
			this.label_PtNameMethod.Name = "label_PtNameMethod";
			// 
			// comboBoxStringKE
			// 
			this.comboBoxStringKE.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBoxStringKE.Items.AddRange(new object[] {
            resources.GetString("comboBoxStringKE.Items")});
			resources.ApplyResources(this.comboBoxStringKE, "comboBoxStringKE");
			this.comboBoxStringKE.Name = "comboBoxStringKE";
			this.comboBoxStringKE.Null = true;
			this.comboBoxStringKE.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
			// 
			// labelStringNO
			// 
			resources.ApplyResources(this.labelStringNO, "labelStringNO");
			this.labelStringNO.Name = "labelStringNO";
			// 
			// comboBoxStringKA
			// 
			this.comboBoxStringKA.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBoxStringKA.Items.AddRange(new object[] {
            resources.GetString("comboBoxStringKA.Items")});
			resources.ApplyResources(this.comboBoxStringKA, "comboBoxStringKA");
			this.comboBoxStringKA.Name = "comboBoxStringKA";
			this.comboBoxStringKA.Null = true;
			this.comboBoxStringKA.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
			// 
			// labelStringIP
			// 
			resources.ApplyResources(this.labelStringIP, "labelStringIP");
			this.labelStringIP.Name = "labelStringIP";
			// 
			// comboBoxStringEC
			// 
			this.comboBoxStringEC.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBoxStringEC.Items.AddRange(new object[] {
            resources.GetString("comboBoxStringEC.Items"),
            resources.GetString("comboBoxStringEC.Items1")});
			resources.ApplyResources(this.comboBoxStringEC, "comboBoxStringEC");
			this.comboBoxStringEC.Name = "comboBoxStringEC";
			this.comboBoxStringEC.Null = true;
			this.comboBoxStringEC.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
			// 
			// labelStringBC
			// 
			resources.ApplyResources(this.labelStringBC, "labelStringBC");
			this.labelStringBC.Name = "labelStringBC";
			// 
			// comboBoxStringBC
			// 
			this.comboBoxStringBC.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBoxStringBC.Items.AddRange(new object[] {
            resources.GetString("comboBoxStringBC.Items"),
            resources.GetString("comboBoxStringBC.Items1")});
			resources.ApplyResources(this.comboBoxStringBC, "comboBoxStringBC");
			this.comboBoxStringBC.Name = "comboBoxStringBC";
			this.comboBoxStringBC.Null = true;
			this.comboBoxStringBC.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
			// 
			// labelStringEC
			// 
			resources.ApplyResources(this.labelStringEC, "labelStringEC");
			this.labelStringEC.Name = "labelStringEC";
			// 
			// comboBoxStringIP
			// 
			this.comboBoxStringIP.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBoxStringIP.Items.AddRange(new object[] {
            resources.GetString("comboBoxStringIP.Items"),
            resources.GetString("comboBoxStringIP.Items1")});
			resources.ApplyResources(this.comboBoxStringIP, "comboBoxStringIP");
			this.comboBoxStringIP.Name = "comboBoxStringIP";
			this.comboBoxStringIP.Null = true;
			this.comboBoxStringIP.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
			// 
			// labelStringKA
			// 
			resources.ApplyResources(this.labelStringKA, "labelStringKA");
			this.labelStringKA.Name = "labelStringKA";
			// 
			// comboBoxStringNO
			// 
			this.comboBoxStringNO.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBoxStringNO.Items.AddRange(new object[] {
            resources.GetString("comboBoxStringNO.Items"),
            resources.GetString("comboBoxStringNO.Items1"),
            resources.GetString("comboBoxStringNO.Items2"),
            resources.GetString("comboBoxStringNO.Items3"),
            resources.GetString("comboBoxStringNO.Items4")});
			resources.ApplyResources(this.comboBoxStringNO, "comboBoxStringNO");
			this.comboBoxStringNO.Name = "comboBoxStringNO";
			this.comboBoxStringNO.Null = true;
			this.comboBoxStringNO.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
			// 
			// labelStringKE
			// 
			resources.ApplyResources(this.labelStringKE, "labelStringKE");
			this.labelStringKE.Name = "labelStringKE";
			// 
			// labelStringSP
			// 
			resources.ApplyResources(this.labelStringSP, "labelStringSP");
			this.labelStringSP.Name = "labelStringSP";
			// 
			// groupBox_Prefix
			// 
			resources.ApplyResources(this.groupBox_Prefix, "groupBox_Prefix");
			this.groupBox_Prefix.Name = "groupBox_Prefix";
			this.groupBox_Prefix.TabStop = false;
			this.groupBox_Prefix.Title = "役杭名称";
			// 
			// JobSettings
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.HelpContents = "job_setting";
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
			this.Name = "JobSettings";
			this.PanelBottom = false;
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabPage_Collection.ResumeLayout(false);
			this.tabPage_Prefix.ResumeLayout(false);
			this.panel_Prefix.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPage_Collection;
		private System.Windows.Forms.TabPage tabPage_Prefix;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_CorrectionScale;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_CurvatureRefraction;
		private System.Windows.Forms.Label label_CurvatureRefraction;
		private System.Windows.Forms.Label label_CorrectionScale;
		private System.Windows.Forms.Label label_PtNameMethod;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_PtNameMethod;
		private ObveDex.Mobile.UIParts.BaseGroupBox groupBox_Prefix;
		private System.Windows.Forms.Panel panel_Prefix;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBoxStringSP;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBoxStringKE;
		private System.Windows.Forms.Label labelStringNO;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBoxStringKA;
		private System.Windows.Forms.Label labelStringIP;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBoxStringEC;
		private System.Windows.Forms.Label labelStringBC;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBoxStringBC;
		private System.Windows.Forms.Label labelStringEC;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBoxStringIP;
		private System.Windows.Forms.Label labelStringKA;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBoxStringNO;
		private System.Windows.Forms.Label labelStringKE;
		private System.Windows.Forms.Label labelStringSP;
		private System.Windows.Forms.Label label_Projection;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Projection;
	}
}
