namespace ObveDex.Mobile.App
{
	partial class SynchroSettingsForm
	{
		/// <summary>
		/// 必要なデザイナ変数
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップ
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true</param>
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
		/// デザイナ サポートに必要なメソッド
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SynchroSettingsForm));
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageService = new System.Windows.Forms.TabPage();
			this.panel_ServiceConnect = new System.Windows.Forms.Panel();
			this.textBox_ConnectPassword = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
			this.comboBox_ConnectUserName = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.label_ConnectPassword = new System.Windows.Forms.Label();
			this.label_ConnectUserName = new System.Windows.Forms.Label();
			this.comboBox_Service = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.panel_ServiceTCC = new System.Windows.Forms.Panel();
			this.comboBox_TCCWorkGroup = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.textBox_TCCPassword = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
			this.comboBox_TCCOrganization = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.textBox_TCCDeviceName = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
			this.label_TCCDeviceName = new System.Windows.Forms.Label();
			this.label_TCCWorkGroup = new System.Windows.Forms.Label();
			this.label_TCCOrganization = new System.Windows.Forms.Label();
			this.label_TCCPassword = new System.Windows.Forms.Label();
			this.label_Service = new System.Windows.Forms.Label();
			this.tabPageSynch = new System.Windows.Forms.TabPage();
			this.panel_Extention = new System.Windows.Forms.Panel();
			this.textBox_ExtensionExclusion = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
			this.checkBox_ExtensionAdopt = new System.Windows.Forms.CheckBox();
			this.textBox_ExtensionAdopt = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
			this.checkBox_ExtensionExclusion = new System.Windows.Forms.CheckBox();
			this.groupBox_Extension = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.comboBox_Confrilct = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.label_Confilict = new System.Windows.Forms.Label();
			this.tabPagePath = new System.Windows.Forms.TabPage();
			this.panel_PathRootConnect = new System.Windows.Forms.Panel();
			this.textBox_PathRootConnect = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
			this.groupBox_PathRootConnect = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.panel_PathRootTCC = new System.Windows.Forms.Panel();
			this.textBox_PathRootTCC = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
			this.groupBox_PathRootTCC = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.button_PathRootLocal = new ObveDex.Mobile.UIParts.BaseButton();
			this.textBox_PathRootDevice = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
			this.groupBox_PathRootLocal = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPageService.SuspendLayout();
			this.panel_ServiceConnect.SuspendLayout();
			this.panel_ServiceTCC.SuspendLayout();
			this.tabPageSynch.SuspendLayout();
			this.panel_Extention.SuspendLayout();
			this.tabPagePath.SuspendLayout();
			this.panel_PathRootConnect.SuspendLayout();
			this.panel_PathRootTCC.SuspendLayout();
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
			this.panel_Top.Controls.Add(this.tabControl);
			resources.ApplyResources(this.panel_Top, "panel_Top");
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPageService);
			this.tabControl.Controls.Add(this.tabPageSynch);
			this.tabControl.Controls.Add(this.tabPagePath);
			resources.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			// 
			// tabPageService
			// 
			this.tabPageService.Controls.Add(this.panel_ServiceConnect);
			this.tabPageService.Controls.Add(this.comboBox_Service);
			this.tabPageService.Controls.Add(this.panel_ServiceTCC);
			this.tabPageService.Controls.Add(this.label_Service);
			resources.ApplyResources(this.tabPageService, "tabPageService");
			this.tabPageService.Name = "tabPageService";
			// 
			// panel_ServiceConnect
			// 
			this.panel_ServiceConnect.BackColor = System.Drawing.Color.White;
			this.panel_ServiceConnect.Controls.Add(this.textBox_ConnectPassword);
			this.panel_ServiceConnect.Controls.Add(this.comboBox_ConnectUserName);
			this.panel_ServiceConnect.Controls.Add(this.label_ConnectPassword);
			this.panel_ServiceConnect.Controls.Add(this.label_ConnectUserName);
			resources.ApplyResources(this.panel_ServiceConnect, "panel_ServiceConnect");
			this.panel_ServiceConnect.Name = "panel_ServiceConnect";
			// 
			// textBox_ConnectPassword
			// 
			resources.ApplyResources(this.textBox_ConnectPassword, "textBox_ConnectPassword");
			this.textBox_ConnectPassword.Name = "textBox_ConnectPassword";
			this.textBox_ConnectPassword.Null = true;
			this.textBox_ConnectPassword.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
			// 
			// comboBox_ConnectUserName
			// 
			this.comboBox_ConnectUserName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_ConnectUserName.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_ConnectUserName, "comboBox_ConnectUserName");
			this.comboBox_ConnectUserName.Name = "comboBox_ConnectUserName";
			this.comboBox_ConnectUserName.Null = true;
			this.comboBox_ConnectUserName.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
			this.comboBox_ConnectUserName.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			// 
			// label_ConnectPassword
			// 
			resources.ApplyResources(this.label_ConnectPassword, "label_ConnectPassword");
			this.label_ConnectPassword.Name = "label_ConnectPassword";
			// 
			// label_ConnectUserName
			// 
			resources.ApplyResources(this.label_ConnectUserName, "label_ConnectUserName");
			this.label_ConnectUserName.Name = "label_ConnectUserName";
			// 
			// comboBox_Service
			// 
			this.comboBox_Service.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Service.Items.Add(resources.GetString("comboBox_Service.Items"));
			this.comboBox_Service.Items.Add(resources.GetString("comboBox_Service.Items1"));
			this.comboBox_Service.Items.Add(resources.GetString("comboBox_Service.Items2"));
			resources.ApplyResources(this.comboBox_Service, "comboBox_Service");
			this.comboBox_Service.Name = "comboBox_Service";
			this.comboBox_Service.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
			this.comboBox_Service.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			this.comboBox_Service.SelectedIndexChanged += new System.EventHandler(this.comboBox_Service_SelectedIndexChanged);
			// 
			// panel_ServiceTCC
			// 
			this.panel_ServiceTCC.BackColor = System.Drawing.Color.White;
			this.panel_ServiceTCC.Controls.Add(this.comboBox_TCCWorkGroup);
			this.panel_ServiceTCC.Controls.Add(this.textBox_TCCPassword);
			this.panel_ServiceTCC.Controls.Add(this.comboBox_TCCOrganization);
			this.panel_ServiceTCC.Controls.Add(this.textBox_TCCDeviceName);
			this.panel_ServiceTCC.Controls.Add(this.label_TCCDeviceName);
			this.panel_ServiceTCC.Controls.Add(this.label_TCCWorkGroup);
			this.panel_ServiceTCC.Controls.Add(this.label_TCCOrganization);
			this.panel_ServiceTCC.Controls.Add(this.label_TCCPassword);
			resources.ApplyResources(this.panel_ServiceTCC, "panel_ServiceTCC");
			this.panel_ServiceTCC.Name = "panel_ServiceTCC";
			// 
			// comboBox_TCCWorkGroup
			// 
			this.comboBox_TCCWorkGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_TCCWorkGroup.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_TCCWorkGroup, "comboBox_TCCWorkGroup");
			this.comboBox_TCCWorkGroup.MaxLength = 128;
			this.comboBox_TCCWorkGroup.Name = "comboBox_TCCWorkGroup";
			this.comboBox_TCCWorkGroup.Null = true;
			this.comboBox_TCCWorkGroup.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
			this.comboBox_TCCWorkGroup.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			// 
			// textBox_TCCPassword
			// 
			resources.ApplyResources(this.textBox_TCCPassword, "textBox_TCCPassword");
			this.textBox_TCCPassword.Name = "textBox_TCCPassword";
			this.textBox_TCCPassword.Null = true;
			this.textBox_TCCPassword.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
			// 
			// comboBox_TCCOrganization
			// 
			this.comboBox_TCCOrganization.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_TCCOrganization.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_TCCOrganization, "comboBox_TCCOrganization");
			this.comboBox_TCCOrganization.Name = "comboBox_TCCOrganization";
			this.comboBox_TCCOrganization.Null = true;
			this.comboBox_TCCOrganization.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
			this.comboBox_TCCOrganization.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			// 
			// textBox_TCCDeviceName
			// 
			resources.ApplyResources(this.textBox_TCCDeviceName, "textBox_TCCDeviceName");
			this.textBox_TCCDeviceName.Name = "textBox_TCCDeviceName";
			this.textBox_TCCDeviceName.Null = true;
			this.textBox_TCCDeviceName.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
			// 
			// label_TCCDeviceName
			// 
			resources.ApplyResources(this.label_TCCDeviceName, "label_TCCDeviceName");
			this.label_TCCDeviceName.Name = "label_TCCDeviceName";
			// 
			// label_TCCWorkGroup
			// 
			resources.ApplyResources(this.label_TCCWorkGroup, "label_TCCWorkGroup");
			this.label_TCCWorkGroup.Name = "label_TCCWorkGroup";
			// 
			// label_TCCOrganization
			// 
			resources.ApplyResources(this.label_TCCOrganization, "label_TCCOrganization");
			this.label_TCCOrganization.Name = "label_TCCOrganization";
			// 
			// label_TCCPassword
			// 
			resources.ApplyResources(this.label_TCCPassword, "label_TCCPassword");
			this.label_TCCPassword.Name = "label_TCCPassword";
			// 
			// label_Service
			// 
			resources.ApplyResources(this.label_Service, "label_Service");
			this.label_Service.Name = "label_Service";
			// 
			// tabPageSynch
			// 
			this.tabPageSynch.Controls.Add(this.panel_Extention);
			this.tabPageSynch.Controls.Add(this.comboBox_Confrilct);
			this.tabPageSynch.Controls.Add(this.label_Confilict);
			resources.ApplyResources(this.tabPageSynch, "tabPageSynch");
			this.tabPageSynch.Name = "tabPageSynch";
			// 
			// panel_Extention
			// 
			this.panel_Extention.BackColor = System.Drawing.Color.White;
			this.panel_Extention.Controls.Add(this.textBox_ExtensionExclusion);
			this.panel_Extention.Controls.Add(this.checkBox_ExtensionAdopt);
			this.panel_Extention.Controls.Add(this.textBox_ExtensionAdopt);
			this.panel_Extention.Controls.Add(this.checkBox_ExtensionExclusion);
			this.panel_Extention.Controls.Add(this.groupBox_Extension);
			resources.ApplyResources(this.panel_Extention, "panel_Extention");
			this.panel_Extention.Name = "panel_Extention";
			// 
			// textBox_ExtensionExclusion
			// 
			resources.ApplyResources(this.textBox_ExtensionExclusion, "textBox_ExtensionExclusion");
			this.textBox_ExtensionExclusion.Name = "textBox_ExtensionExclusion";
			this.textBox_ExtensionExclusion.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
			// 
			// checkBox_ExtensionAdopt
			// 
			resources.ApplyResources(this.checkBox_ExtensionAdopt, "checkBox_ExtensionAdopt");
			this.checkBox_ExtensionAdopt.Name = "checkBox_ExtensionAdopt";
			this.checkBox_ExtensionAdopt.CheckStateChanged += new System.EventHandler(this.checkBox_ExtensionAdopt_CheckStateChanged);
			// 
			// textBox_ExtensionAdopt
			// 
			resources.ApplyResources(this.textBox_ExtensionAdopt, "textBox_ExtensionAdopt");
			this.textBox_ExtensionAdopt.Name = "textBox_ExtensionAdopt";
			this.textBox_ExtensionAdopt.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
			// 
			// checkBox_ExtensionExclusion
			// 
			resources.ApplyResources(this.checkBox_ExtensionExclusion, "checkBox_ExtensionExclusion");
			this.checkBox_ExtensionExclusion.Name = "checkBox_ExtensionExclusion";
			this.checkBox_ExtensionExclusion.CheckStateChanged += new System.EventHandler(this.checkBox_ExtensionExclusion_CheckStateChanged);
			// 
			// groupBox_Extension
			// 
			resources.ApplyResources(this.groupBox_Extension, "groupBox_Extension");
			this.groupBox_Extension.Name = "groupBox_Extension";
			// 
			// comboBox_Confrilct
			// 
			this.comboBox_Confrilct.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Confrilct.Items.Add(resources.GetString("comboBox_Confrilct.Items"));
			this.comboBox_Confrilct.Items.Add(resources.GetString("comboBox_Confrilct.Items1"));
			this.comboBox_Confrilct.Items.Add(resources.GetString("comboBox_Confrilct.Items2"));
			resources.ApplyResources(this.comboBox_Confrilct, "comboBox_Confrilct");
			this.comboBox_Confrilct.Name = "comboBox_Confrilct";
			this.comboBox_Confrilct.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
			this.comboBox_Confrilct.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			// 
			// label_Confilict
			// 
			resources.ApplyResources(this.label_Confilict, "label_Confilict");
			this.label_Confilict.Name = "label_Confilict";
			// 
			// tabPagePath
			// 
			this.tabPagePath.Controls.Add(this.panel_PathRootConnect);
			this.tabPagePath.Controls.Add(this.panel_PathRootTCC);
			this.tabPagePath.Controls.Add(this.button_PathRootLocal);
			this.tabPagePath.Controls.Add(this.textBox_PathRootDevice);
			this.tabPagePath.Controls.Add(this.groupBox_PathRootLocal);
			resources.ApplyResources(this.tabPagePath, "tabPagePath");
			this.tabPagePath.Name = "tabPagePath";
			// 
			// panel_PathRootConnect
			// 
			this.panel_PathRootConnect.BackColor = System.Drawing.Color.White;
			this.panel_PathRootConnect.Controls.Add(this.textBox_PathRootConnect);
			this.panel_PathRootConnect.Controls.Add(this.groupBox_PathRootConnect);
			resources.ApplyResources(this.panel_PathRootConnect, "panel_PathRootConnect");
			this.panel_PathRootConnect.Name = "panel_PathRootConnect";
			// 
			// textBox_PathRootConnect
			// 
			resources.ApplyResources(this.textBox_PathRootConnect, "textBox_PathRootConnect");
			this.textBox_PathRootConnect.Name = "textBox_PathRootConnect";
			this.textBox_PathRootConnect.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
			// 
			// groupBox_PathRootConnect
			// 
			resources.ApplyResources(this.groupBox_PathRootConnect, "groupBox_PathRootConnect");
			this.groupBox_PathRootConnect.Name = "groupBox_PathRootConnect";
			// 
			// panel_PathRootTCC
			// 
			this.panel_PathRootTCC.BackColor = System.Drawing.Color.White;
			this.panel_PathRootTCC.Controls.Add(this.textBox_PathRootTCC);
			this.panel_PathRootTCC.Controls.Add(this.groupBox_PathRootTCC);
			resources.ApplyResources(this.panel_PathRootTCC, "panel_PathRootTCC");
			this.panel_PathRootTCC.Name = "panel_PathRootTCC";
			// 
			// textBox_PathRootTCC
			// 
			resources.ApplyResources(this.textBox_PathRootTCC, "textBox_PathRootTCC");
			this.textBox_PathRootTCC.Name = "textBox_PathRootTCC";
			this.textBox_PathRootTCC.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
			// 
			// groupBox_PathRootTCC
			// 
			resources.ApplyResources(this.groupBox_PathRootTCC, "groupBox_PathRootTCC");
			this.groupBox_PathRootTCC.Name = "groupBox_PathRootTCC";
			// 
			// button_PathRootLocal
			// 
			this.button_PathRootLocal.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
			this.button_PathRootLocal.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
			resources.ApplyResources(this.button_PathRootLocal, "button_PathRootLocal");
			this.button_PathRootLocal.Name = "button_PathRootLocal";
			this.button_PathRootLocal.Click += new System.EventHandler(this.button_PathRootLocal_Click);
			// 
			// textBox_PathRootDevice
			// 
			resources.ApplyResources(this.textBox_PathRootDevice, "textBox_PathRootDevice");
			this.textBox_PathRootDevice.Name = "textBox_PathRootDevice";
			this.textBox_PathRootDevice.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
			// 
			// groupBox_PathRootLocal
			// 
			resources.ApplyResources(this.groupBox_PathRootLocal, "groupBox_PathRootLocal");
			this.groupBox_PathRootLocal.Name = "groupBox_PathRootLocal";
			// 
			// SynchroSettingsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.HelpContents = "sync_sett";
			this.Name = "SynchroSettingsForm";
			this.PanelBottom = false;
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabPageService.ResumeLayout(false);
			this.panel_ServiceConnect.ResumeLayout(false);
			this.panel_ServiceTCC.ResumeLayout(false);
			this.tabPageSynch.ResumeLayout(false);
			this.panel_Extention.ResumeLayout(false);
			this.tabPagePath.ResumeLayout(false);
			this.panel_PathRootConnect.ResumeLayout(false);
			this.panel_PathRootTCC.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPageService;
		private System.Windows.Forms.TabPage tabPageSynch;
		private System.Windows.Forms.TabPage tabPagePath;
		private System.Windows.Forms.Label label_TCCWorkGroup;
		private System.Windows.Forms.Label label_TCCPassword;
		private System.Windows.Forms.Label label_TCCOrganization;
		private System.Windows.Forms.Label label_TCCDeviceName;
		private System.Windows.Forms.Label label_Service;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Service;
		private System.Windows.Forms.Panel panel_ServiceTCC;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_TCCOrganization;
		private ObveDex.Mobile.UIParts.TextBoxString textBox_TCCDeviceName;
		private ObveDex.Mobile.UIParts.TextBoxString textBox_TCCPassword;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_TCCWorkGroup;
		private System.Windows.Forms.Panel panel_ServiceConnect;
		private ObveDex.Mobile.UIParts.TextBoxString textBox_ConnectPassword;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_ConnectUserName;
		private System.Windows.Forms.Label label_ConnectPassword;
		private System.Windows.Forms.Label label_ConnectUserName;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Confrilct;
		private System.Windows.Forms.Label label_Confilict;
		private ObveDex.Mobile.UIParts.BaseGroupBox groupBox_Extension;
		private ObveDex.Mobile.UIParts.TextBoxString textBox_ExtensionExclusion;
		private ObveDex.Mobile.UIParts.TextBoxString textBox_ExtensionAdopt;
		private System.Windows.Forms.CheckBox checkBox_ExtensionExclusion;
		private System.Windows.Forms.CheckBox checkBox_ExtensionAdopt;
		private ObveDex.Mobile.UIParts.TextBoxString textBox_PathRootDevice;
		private ObveDex.Mobile.UIParts.BaseGroupBox groupBox_PathRootLocal;
		private ObveDex.Mobile.UIParts.BaseButton button_PathRootLocal;
		private ObveDex.Mobile.UIParts.TextBoxString textBox_PathRootTCC;
		private ObveDex.Mobile.UIParts.BaseGroupBox groupBox_PathRootTCC;
		private System.Windows.Forms.Panel panel_PathRootTCC;
		private System.Windows.Forms.Panel panel_PathRootConnect;
		private ObveDex.Mobile.UIParts.TextBoxString textBox_PathRootConnect;
		private ObveDex.Mobile.UIParts.BaseGroupBox groupBox_PathRootConnect;
		private System.Windows.Forms.Panel panel_Extention;
		private ObveDex.Mobile.Communications.TSControl tsControl;
	}
}
