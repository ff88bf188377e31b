namespace ObveDex.Mobile.App
{
	partial class TargetSetEditForm
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		protected System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPage_Prm1;
		private System.Windows.Forms.TabPage tabPage_Prm2;
		private System.Windows.Forms.TabPage tabPage_TempPress;
		private System.Windows.Forms.Label label_TargetSet1;
		private System.Windows.Forms.Label label_AverageCount1;
		private System.Windows.Forms.Label label_PrismConst1;
		private System.Windows.Forms.Label label_TargetKind1;
		private System.Windows.Forms.Label label_HT1;
		private System.Windows.Forms.Label label_Accuracy1;
		private System.Windows.Forms.Label label_RecordMode1;
		private ObveDex.Mobile.UIParts.BaseButton button_TargetSet1;
		private ObveDex.Mobile.UIParts.ComboBoxInt comboBox_AverageCount1;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_PrismConst1;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_TargetKind1;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_HT1;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Accuracy1;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_RecordMode1;
		private System.Windows.Forms.Label label_TargetSet2;
		private System.Windows.Forms.Label label_AverageCount2;
		private System.Windows.Forms.Label label_PrismConst2;
		private System.Windows.Forms.Label label_TargetKind2;
		private System.Windows.Forms.Label label_HT2;
		private System.Windows.Forms.Label label_Accuracy2;
		private System.Windows.Forms.Label label_RecordMode2;
		private ObveDex.Mobile.UIParts.BaseButton button_TargetSet2;
		private ObveDex.Mobile.UIParts.ComboBoxInt comboBox_AverageCount2;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_PrismConst2;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_TargetKind2;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_HT2;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Accuracy2;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_RecordMode2;
		private ObveDex.Mobile.UIParts.ComboBoxPressure comboBox_Press;
		private ObveDex.Mobile.UIParts.ComboBoxTemperature comboBox_Temp;
		private System.Windows.Forms.Label label_Press;
		private System.Windows.Forms.Label label_Temp;
		private System.Windows.Forms.Label label_CorrTempPress;
		protected ObveDex.Mobile.Communications.TSControl tsControl;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_CorrMeteorological;
		private System.Windows.Forms.Label label_PressPPM;
		private System.Windows.Forms.Label label_PPMvalue;
		private DataCenterComponent dataCenterComponent;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_PPM;
		private System.Windows.Forms.Label label_PPM;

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

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TargetSetEditForm));
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPage_Prm1 = new System.Windows.Forms.TabPage();
			this.comboBox_RecordMode1 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_Accuracy1 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_HT1 = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.comboBox_TargetKind1 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_PrismConst1 = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.comboBox_AverageCount1 = new ObveDex.Mobile.UIParts.ComboBoxInt(this.components);
			this.button_TargetSet1 = new ObveDex.Mobile.UIParts.BaseButton();
			this.label_RecordMode1 = new System.Windows.Forms.Label();
			this.label_Accuracy1 = new System.Windows.Forms.Label();
			this.label_HT1 = new System.Windows.Forms.Label();
			this.label_TargetKind1 = new System.Windows.Forms.Label();
			this.label_PrismConst1 = new System.Windows.Forms.Label();
			this.label_AverageCount1 = new System.Windows.Forms.Label();
			this.label_TargetSet1 = new System.Windows.Forms.Label();
			this.tabPage_Prm2 = new System.Windows.Forms.TabPage();
			this.comboBox_RecordMode2 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_Accuracy2 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_HT2 = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.comboBox_TargetKind2 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_PrismConst2 = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.comboBox_AverageCount2 = new ObveDex.Mobile.UIParts.ComboBoxInt(this.components);
			this.button_TargetSet2 = new ObveDex.Mobile.UIParts.BaseButton();
			this.label_RecordMode2 = new System.Windows.Forms.Label();
			this.label_Accuracy2 = new System.Windows.Forms.Label();
			this.label_HT2 = new System.Windows.Forms.Label();
			this.label_TargetKind2 = new System.Windows.Forms.Label();
			this.label_PrismConst2 = new System.Windows.Forms.Label();
			this.label_AverageCount2 = new System.Windows.Forms.Label();
			this.label_TargetSet2 = new System.Windows.Forms.Label();
			this.tabPage_TempPress = new System.Windows.Forms.TabPage();
			this.comboBox_PPM = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.label_PPMvalue = new System.Windows.Forms.Label();
			this.label_PressPPM = new System.Windows.Forms.Label();
			this.comboBox_CorrMeteorological = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.label_CorrTempPress = new System.Windows.Forms.Label();
			this.comboBox_Press = new ObveDex.Mobile.UIParts.ComboBoxPressure(this.components);
			this.comboBox_Temp = new ObveDex.Mobile.UIParts.ComboBoxTemperature(this.components);
			this.label_Press = new System.Windows.Forms.Label();
			this.label_Temp = new System.Windows.Forms.Label();
			this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
			this.dataCenterComponent = new DataCenterComponent(this.components);
			this.label_PPM = new System.Windows.Forms.Label();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPage_Prm1.SuspendLayout();
			this.tabPage_Prm2.SuspendLayout();
			this.tabPage_TempPress.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_First
			// 
			resources.ApplyResources(this.button_First, "button_First");
			this.button_First.Click += new System.EventHandler(this.button_PrismID_Click);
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
			this.tabControl.Controls.Add(this.tabPage_Prm1);
			this.tabControl.Controls.Add(this.tabPage_Prm2);
			this.tabControl.Controls.Add(this.tabPage_TempPress);
			resources.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// tabPage_Prm1
			// 
			this.tabPage_Prm1.Controls.Add(this.comboBox_RecordMode1);
			this.tabPage_Prm1.Controls.Add(this.comboBox_Accuracy1);
			this.tabPage_Prm1.Controls.Add(this.comboBox_HT1);
			this.tabPage_Prm1.Controls.Add(this.comboBox_TargetKind1);
			this.tabPage_Prm1.Controls.Add(this.comboBox_PrismConst1);
			this.tabPage_Prm1.Controls.Add(this.comboBox_AverageCount1);
			this.tabPage_Prm1.Controls.Add(this.button_TargetSet1);
			this.tabPage_Prm1.Controls.Add(this.label_RecordMode1);
			this.tabPage_Prm1.Controls.Add(this.label_Accuracy1);
			this.tabPage_Prm1.Controls.Add(this.label_HT1);
			this.tabPage_Prm1.Controls.Add(this.label_TargetKind1);
			this.tabPage_Prm1.Controls.Add(this.label_PrismConst1);
			this.tabPage_Prm1.Controls.Add(this.label_AverageCount1);
			this.tabPage_Prm1.Controls.Add(this.label_TargetSet1);
			resources.ApplyResources(this.tabPage_Prm1, "tabPage_Prm1");
			this.tabPage_Prm1.Name = "tabPage_Prm1";
			// 
			// comboBox_RecordMode1
			// 
			this.comboBox_RecordMode1.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_RecordMode1.Items.Add(resources.GetString("comboBox_RecordMode1.Items"));
			this.comboBox_RecordMode1.Items.Add(resources.GetString("comboBox_RecordMode1.Items1"));
			this.comboBox_RecordMode1.Items.Add(resources.GetString("comboBox_RecordMode1.Items2"));
			resources.ApplyResources(this.comboBox_RecordMode1, "comboBox_RecordMode1");
			this.comboBox_RecordMode1.Name = "comboBox_RecordMode1";
			this.comboBox_RecordMode1.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
			this.comboBox_RecordMode1.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			// 
			// comboBox_Accuracy1
			// 
			this.comboBox_Accuracy1.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Accuracy1, "comboBox_Accuracy1");
			this.comboBox_Accuracy1.Name = "comboBox_Accuracy1";
			this.comboBox_Accuracy1.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
			this.comboBox_Accuracy1.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			// 
			// comboBox_HT1
			// 
			this.comboBox_HT1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_HT1.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_HT1, "comboBox_HT1");
			this.comboBox_HT1.Max = 99.99;
			this.comboBox_HT1.Min = -9.99;
			this.comboBox_HT1.Name = "comboBox_HT1";
			this.comboBox_HT1.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
			// 
			// comboBox_TargetKind1
			// 
			this.comboBox_TargetKind1.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_TargetKind1, "comboBox_TargetKind1");
			this.comboBox_TargetKind1.Name = "comboBox_TargetKind1";
			this.comboBox_TargetKind1.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
			this.comboBox_TargetKind1.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			this.comboBox_TargetKind1.SelectedIndexChanged += new System.EventHandler(this.comboBox_TargetKind1_SelectedIndexChanged);
			// 
			// comboBox_PrismConst1
			// 
			this.comboBox_PrismConst1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_PrismConst1.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_PrismConst1, "comboBox_PrismConst1");
			this.comboBox_PrismConst1.Max = 0.999;
			this.comboBox_PrismConst1.Min = -0.999;
			this.comboBox_PrismConst1.MinMaxNoConvert = true;
			this.comboBox_PrismConst1.Name = "comboBox_PrismConst1";
			this.comboBox_PrismConst1.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Milli;
			// 
			// comboBox_AverageCount1
			// 
			this.comboBox_AverageCount1.Data = 0;
			this.comboBox_AverageCount1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_AverageCount1.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_AverageCount1, "comboBox_AverageCount1");
			this.comboBox_AverageCount1.Max = 99;
			this.comboBox_AverageCount1.Min = 0;
			this.comboBox_AverageCount1.Name = "comboBox_AverageCount1";
			// 
			// button_TargetSet1
			// 
			this.button_TargetSet1.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
			this.button_TargetSet1.Icon_Disable = null;
			this.button_TargetSet1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
			resources.ApplyResources(this.button_TargetSet1, "button_TargetSet1");
			this.button_TargetSet1.Name = "button_TargetSet1";
			this.button_TargetSet1.Click += new System.EventHandler(this.button_TargetSet1_Click);
			// 
			// label_RecordMode1
			// 
			resources.ApplyResources(this.label_RecordMode1, "label_RecordMode1");
			this.label_RecordMode1.Name = "label_RecordMode1";
			// 
			// label_Accuracy1
			// 
			resources.ApplyResources(this.label_Accuracy1, "label_Accuracy1");
			this.label_Accuracy1.Name = "label_Accuracy1";
			// 
			// label_HT1
			// 
			resources.ApplyResources(this.label_HT1, "label_HT1");
			this.label_HT1.Name = "label_HT1";
			// 
			// label_TargetKind1
			// 
			resources.ApplyResources(this.label_TargetKind1, "label_TargetKind1");
			this.label_TargetKind1.Name = "label_TargetKind1";
			// 
			// label_PrismConst1
			// 
			resources.ApplyResources(this.label_PrismConst1, "label_PrismConst1");
			this.label_PrismConst1.Name = "label_PrismConst1";
			// 
			// label_AverageCount1
			// 
			resources.ApplyResources(this.label_AverageCount1, "label_AverageCount1");
			this.label_AverageCount1.Name = "label_AverageCount1";
			// 
			// label_TargetSet1
			// 
			resources.ApplyResources(this.label_TargetSet1, "label_TargetSet1");
			this.label_TargetSet1.Name = "label_TargetSet1";
			// 
			// tabPage_Prm2
			// 
			this.tabPage_Prm2.Controls.Add(this.comboBox_RecordMode2);
			this.tabPage_Prm2.Controls.Add(this.comboBox_Accuracy2);
			this.tabPage_Prm2.Controls.Add(this.comboBox_HT2);
			this.tabPage_Prm2.Controls.Add(this.comboBox_TargetKind2);
			this.tabPage_Prm2.Controls.Add(this.comboBox_PrismConst2);
			this.tabPage_Prm2.Controls.Add(this.comboBox_AverageCount2);
			this.tabPage_Prm2.Controls.Add(this.button_TargetSet2);
			this.tabPage_Prm2.Controls.Add(this.label_RecordMode2);
			this.tabPage_Prm2.Controls.Add(this.label_Accuracy2);
			this.tabPage_Prm2.Controls.Add(this.label_HT2);
			this.tabPage_Prm2.Controls.Add(this.label_TargetKind2);
			this.tabPage_Prm2.Controls.Add(this.label_PrismConst2);
			this.tabPage_Prm2.Controls.Add(this.label_AverageCount2);
			this.tabPage_Prm2.Controls.Add(this.label_TargetSet2);
			resources.ApplyResources(this.tabPage_Prm2, "tabPage_Prm2");
			this.tabPage_Prm2.Name = "tabPage_Prm2";
			// 
			// comboBox_RecordMode2
			// 
			this.comboBox_RecordMode2.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_RecordMode2.Items.Add(resources.GetString("comboBox_RecordMode2.Items"));
			this.comboBox_RecordMode2.Items.Add(resources.GetString("comboBox_RecordMode2.Items1"));
			this.comboBox_RecordMode2.Items.Add(resources.GetString("comboBox_RecordMode2.Items2"));
			resources.ApplyResources(this.comboBox_RecordMode2, "comboBox_RecordMode2");
			this.comboBox_RecordMode2.Name = "comboBox_RecordMode2";
			this.comboBox_RecordMode2.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
			this.comboBox_RecordMode2.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			// 
			// comboBox_Accuracy2
			// 
			this.comboBox_Accuracy2.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Accuracy2, "comboBox_Accuracy2");
			this.comboBox_Accuracy2.Name = "comboBox_Accuracy2";
			this.comboBox_Accuracy2.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
			this.comboBox_Accuracy2.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			// 
			// comboBox_HT2
			// 
			this.comboBox_HT2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_HT2.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_HT2, "comboBox_HT2");
			this.comboBox_HT2.Max = 99.99;
			this.comboBox_HT2.Min = -9.99;
			this.comboBox_HT2.Name = "comboBox_HT2";
			this.comboBox_HT2.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
			// 
			// comboBox_TargetKind2
			// 
			this.comboBox_TargetKind2.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_TargetKind2, "comboBox_TargetKind2");
			this.comboBox_TargetKind2.Name = "comboBox_TargetKind2";
			this.comboBox_TargetKind2.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
			this.comboBox_TargetKind2.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			this.comboBox_TargetKind2.SelectedIndexChanged += new System.EventHandler(this.comboBox_TargetKind2_SelectedIndexChanged);
			// 
			// comboBox_PrismConst2
			// 
			this.comboBox_PrismConst2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_PrismConst2.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_PrismConst2, "comboBox_PrismConst2");
			this.comboBox_PrismConst2.Max = 0.999;
			this.comboBox_PrismConst2.Min = -0.999;
			this.comboBox_PrismConst2.MinMaxNoConvert = true;
			this.comboBox_PrismConst2.Name = "comboBox_PrismConst2";
			this.comboBox_PrismConst2.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Milli;
			// 
			// comboBox_AverageCount2
			// 
			this.comboBox_AverageCount2.Data = 0;
			this.comboBox_AverageCount2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_AverageCount2.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_AverageCount2, "comboBox_AverageCount2");
			this.comboBox_AverageCount2.Max = 99;
			this.comboBox_AverageCount2.Min = 0;
			this.comboBox_AverageCount2.Name = "comboBox_AverageCount2";
			// 
			// button_TargetSet2
			// 
			this.button_TargetSet2.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
			this.button_TargetSet2.Icon_Disable = null;
			this.button_TargetSet2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
			resources.ApplyResources(this.button_TargetSet2, "button_TargetSet2");
			this.button_TargetSet2.Name = "button_TargetSet2";
			this.button_TargetSet2.Click += new System.EventHandler(this.button_TargetSet2_Click);
			// 
			// label_RecordMode2
			// 
			resources.ApplyResources(this.label_RecordMode2, "label_RecordMode2");
			this.label_RecordMode2.Name = "label_RecordMode2";
			// 
			// label_Accuracy2
			// 
			resources.ApplyResources(this.label_Accuracy2, "label_Accuracy2");
			this.label_Accuracy2.Name = "label_Accuracy2";
			// 
			// label_HT2
			// 
			resources.ApplyResources(this.label_HT2, "label_HT2");
			this.label_HT2.Name = "label_HT2";
			// 
			// label_TargetKind2
			// 
			resources.ApplyResources(this.label_TargetKind2, "label_TargetKind2");
			this.label_TargetKind2.Name = "label_TargetKind2";
			// 
			// label_PrismConst2
			// 
			resources.ApplyResources(this.label_PrismConst2, "label_PrismConst2");
			this.label_PrismConst2.Name = "label_PrismConst2";
			// 
			// label_AverageCount2
			// 
			resources.ApplyResources(this.label_AverageCount2, "label_AverageCount2");
			this.label_AverageCount2.Name = "label_AverageCount2";
			// 
			// label_TargetSet2
			// 
			resources.ApplyResources(this.label_TargetSet2, "label_TargetSet2");
			this.label_TargetSet2.Name = "label_TargetSet2";
			// 
			// tabPage_TempPress
			// 
			this.tabPage_TempPress.Controls.Add(this.label_PPM);
			this.tabPage_TempPress.Controls.Add(this.comboBox_PPM);
			this.tabPage_TempPress.Controls.Add(this.label_PPMvalue);
			this.tabPage_TempPress.Controls.Add(this.label_PressPPM);
			this.tabPage_TempPress.Controls.Add(this.comboBox_CorrMeteorological);
			this.tabPage_TempPress.Controls.Add(this.label_CorrTempPress);
			this.tabPage_TempPress.Controls.Add(this.comboBox_Press);
			this.tabPage_TempPress.Controls.Add(this.comboBox_Temp);
			this.tabPage_TempPress.Controls.Add(this.label_Press);
			this.tabPage_TempPress.Controls.Add(this.label_Temp);
			resources.ApplyResources(this.tabPage_TempPress, "tabPage_TempPress");
			this.tabPage_TempPress.Name = "tabPage_TempPress";
			// 
			// comboBox_PPM
			// 
			this.comboBox_PPM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_PPM.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_PPM, "comboBox_PPM");
			this.comboBox_PPM.Max = 99.99;
			this.comboBox_PPM.Min = -9.99;
			this.comboBox_PPM.Name = "comboBox_PPM";
			this.comboBox_PPM.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.NoUnit;
			this.comboBox_PPM.Unit = false;
			this.comboBox_PPM.UnitString = "ppm";
			// 
			// label_PPMvalue
			// 
			resources.ApplyResources(this.label_PPMvalue, "label_PPMvalue");
			this.label_PPMvalue.Name = "label_PPMvalue";
			// 
			// label_PressPPM
			// 
			resources.ApplyResources(this.label_PressPPM, "label_PressPPM");
			this.label_PressPPM.Name = "label_PressPPM";
			// 
			// comboBox_CorrMeteorological
			// 
			this.comboBox_CorrMeteorological.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_CorrMeteorological.Items.Add(resources.GetString("comboBox_CorrMeteorological.Items"));
			this.comboBox_CorrMeteorological.Items.Add(resources.GetString("comboBox_CorrMeteorological.Items1"));
			resources.ApplyResources(this.comboBox_CorrMeteorological, "comboBox_CorrMeteorological");
			this.comboBox_CorrMeteorological.Name = "comboBox_CorrMeteorological";
			this.comboBox_CorrMeteorological.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
			this.comboBox_CorrMeteorological.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			this.comboBox_CorrMeteorological.SelectedIndexChanged += new System.EventHandler(this.comboBox_CorrMeteorological_SelectedIndexChanged);
			// 
			// label_CorrTempPress
			// 
			resources.ApplyResources(this.label_CorrTempPress, "label_CorrTempPress");
			this.label_CorrTempPress.Name = "label_CorrTempPress";
			// 
			// comboBox_Press
			// 
			this.comboBox_Press.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Press.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_Press, "comboBox_Press");
			this.comboBox_Press.Name = "comboBox_Press";
			this.comboBox_Press.SelectedIndexChanged += new System.EventHandler(this.comboBox_Press_SelectedIndexChanged);
			this.comboBox_Press.Validated += new System.EventHandler(this.comboBox_Press_Validated);
			// 
			// comboBox_Temp
			// 
			this.comboBox_Temp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Temp.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_Temp, "comboBox_Temp");
			this.comboBox_Temp.Name = "comboBox_Temp";
			this.comboBox_Temp.SelectedIndexChanged += new System.EventHandler(this.comboBox_Temp_SelectedIndexChanged);
			this.comboBox_Temp.Validated += new System.EventHandler(this.comboBox_Temp_Validated);
			// 
			// label_Press
			// 
			resources.ApplyResources(this.label_Press, "label_Press");
			this.label_Press.Name = "label_Press";
			// 
			// label_Temp
			// 
			resources.ApplyResources(this.label_Temp, "label_Temp");
			this.label_Temp.Name = "label_Temp";
			// 
			// tsControl
			// 
			this.tsControl.SynchronizationObject = this;
			// 
			// label_PPM
			// 
			resources.ApplyResources(this.label_PPM, "label_PPM");
			this.label_PPM.Name = "label_PPM";
			// 
			// TargetSetEditForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.HelpContents = "msr_set";
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
			this.Name = "TargetSetEditForm";
			this.PanelBottom = false;
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.Activated += new System.EventHandler(this.form_Activated);
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabPage_Prm1.ResumeLayout(false);
			this.tabPage_Prm2.ResumeLayout(false);
			this.tabPage_TempPress.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
