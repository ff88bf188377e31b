using Bellerio = ObveDex.Mobile;

namespace ObveDex.Mobile.App
{
	internal sealed partial class FormCtrlXSectionForm
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCtrlXSectionForm));
			this.radioButton_ControlXSection = new System.Windows.Forms.RadioButton();
			this.radioButton_UserXSection = new System.Windows.Forms.RadioButton();
			this.label_XSection = new System.Windows.Forms.Label();
			this.textBox_XSection = new System.Windows.Forms.TextBox();
			this.button_List = new Bellerio.UIParts.BaseButton();
			this.button_Map = new Bellerio.UIParts.BaseButton();
			this.label_WorkName = new System.Windows.Forms.Label();
			this.label_Type = new System.Windows.Forms.Label();
			this.label_Worker = new System.Windows.Forms.Label();
			this.label_WorkMemo = new System.Windows.Forms.Label();
			this.comboBox_WorkName = new Bellerio.UIParts.ComboBoxString(this.components);
			this.comboBox_Type = new Bellerio.UIParts.ComboBoxString(this.components);
			this.comboBox_Worker = new Bellerio.UIParts.ComboBoxString(this.components);
			this.comboBox_WorkMemo = new Bellerio.UIParts.ComboBoxString(this.components);
			this.menuItem_Setting = new System.Windows.Forms.MenuItem();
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
			this.button_Second.Click += new System.EventHandler(this.button_Span_Click);
			// 
			// button_Third
			// 
			resources.ApplyResources(this.button_Third, "button_Third");
			this.button_Third.Click += new System.EventHandler(this.button_Data_Click);
			// 
			// button_Fourth
			// 
			resources.ApplyResources(this.button_Fourth, "button_Fourth");
			this.button_Fourth.Click += new System.EventHandler(this.button_StationSetup_Click);
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.comboBox_WorkMemo);
			this.panel_Top.Controls.Add(this.comboBox_Worker);
			this.panel_Top.Controls.Add(this.comboBox_Type);
			this.panel_Top.Controls.Add(this.comboBox_WorkName);
			this.panel_Top.Controls.Add(this.label_WorkMemo);
			this.panel_Top.Controls.Add(this.label_Worker);
			this.panel_Top.Controls.Add(this.label_Type);
			this.panel_Top.Controls.Add(this.label_WorkName);
			this.panel_Top.Controls.Add(this.button_Map);
			this.panel_Top.Controls.Add(this.button_List);
			this.panel_Top.Controls.Add(this.textBox_XSection);
			this.panel_Top.Controls.Add(this.label_XSection);
			this.panel_Top.Controls.Add(this.radioButton_UserXSection);
			this.panel_Top.Controls.Add(this.radioButton_ControlXSection);
			// 
			// BaseFormMenu
			// 
			this.BaseFormMenu.MenuItems.Add(this.menuItem_Setting);
			// 
			// radioButton_ControlXSection
			// 
			resources.ApplyResources(this.radioButton_ControlXSection, "radioButton_ControlXSection");
			this.radioButton_ControlXSection.Name = "radioButton_ControlXSection";
			this.radioButton_ControlXSection.CheckedChanged += new System.EventHandler(this.radioButton_ControlXSection_CheckedChanged);
			// 
			// radioButton_UserXSection
			// 
			resources.ApplyResources(this.radioButton_UserXSection, "radioButton_UserXSection");
			this.radioButton_UserXSection.Name = "radioButton_UserXSection";
			this.radioButton_UserXSection.CheckedChanged += new System.EventHandler(this.radioButton_UserXSection_CheckedChanged);
			// 
			// label_XSection
			// 
			resources.ApplyResources(this.label_XSection, "label_XSection");
			this.label_XSection.Name = "label_XSection";
			// 
			// textBox_XSection
			// 
			resources.ApplyResources(this.textBox_XSection, "textBox_XSection");
			this.textBox_XSection.Name = "textBox_XSection";
			this.textBox_XSection.ReadOnly = true;
			// 
			// button_List
			// 
			this.button_List.ButtonType = Bellerio.UIParts.ButtonType.Normal;
			this.button_List.Icon_Disable = null;
			this.button_List.ImagePosition = Bellerio.UIParts.ImagePosition.Left;
			resources.ApplyResources(this.button_List, "button_List");
			this.button_List.Name = "button_List";
			this.button_List.Click += new System.EventHandler(this.button_List_Click);
			// 
			// button_Map
			// 
			this.button_Map.ButtonType = Bellerio.UIParts.ButtonType.Normal;
			this.button_Map.Icon_Disable = null;
			this.button_Map.ImagePosition = Bellerio.UIParts.ImagePosition.Left;
			resources.ApplyResources(this.button_Map, "button_Map");
			this.button_Map.Name = "button_Map";
			this.button_Map.Click += new System.EventHandler(this.button_Map_Click);
			// 
			// label_WorkName
			// 
			resources.ApplyResources(this.label_WorkName, "label_WorkName");
			this.label_WorkName.Name = "label_WorkName";
			// 
			// label_Type
			// 
			resources.ApplyResources(this.label_Type, "label_Type");
			this.label_Type.Name = "label_Type";
			// 
			// label_Worker
			// 
			resources.ApplyResources(this.label_Worker, "label_Worker");
			this.label_Worker.Name = "label_Worker";
			// 
			// label_WorkMemo
			// 
			resources.ApplyResources(this.label_WorkMemo, "label_WorkMemo");
			this.label_WorkMemo.Name = "label_WorkMemo";
			// 
			// comboBox_WorkName
			// 
			this.comboBox_WorkName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_WorkName.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_WorkName, "comboBox_WorkName");
			this.comboBox_WorkName.Name = "comboBox_WorkName";
			this.comboBox_WorkName.Null = true;
			this.comboBox_WorkName.TwoByte = Bellerio.UIParts.StringType.TwoByte;
			this.comboBox_WorkName.Type = Bellerio.UIParts.ComboBoxStringType.Default;
			// 
			// comboBox_Type
			// 
			this.comboBox_Type.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Type, "comboBox_Type");
			this.comboBox_Type.Name = "comboBox_Type";
			this.comboBox_Type.TwoByte = Bellerio.UIParts.StringType.TwoByte;
			this.comboBox_Type.Type = Bellerio.UIParts.ComboBoxStringType.Default;
			this.comboBox_Type.SelectedIndexChanged += new System.EventHandler(this.comboBox_Type_SelectedIndexChanged);
			// 
			// comboBox_Worker
			// 
			this.comboBox_Worker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Worker.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_Worker, "comboBox_Worker");
			this.comboBox_Worker.Name = "comboBox_Worker";
			this.comboBox_Worker.Null = true;
			this.comboBox_Worker.TwoByte = Bellerio.UIParts.StringType.TwoByte;
			this.comboBox_Worker.Type = Bellerio.UIParts.ComboBoxStringType.Default;
			// 
			// comboBox_WorkMemo
			// 
			this.comboBox_WorkMemo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_WorkMemo.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_WorkMemo, "comboBox_WorkMemo");
			this.comboBox_WorkMemo.Name = "comboBox_WorkMemo";
			this.comboBox_WorkMemo.Null = true;
			this.comboBox_WorkMemo.TwoByte = Bellerio.UIParts.StringType.TwoByte;
			this.comboBox_WorkMemo.Type = Bellerio.UIParts.ComboBoxStringType.Default;
			// 
			// menuItem_Setting
			// 
			resources.ApplyResources(this.menuItem_Setting, "menuItem_Setting");
			this.menuItem_Setting.Click += new System.EventHandler(this.menuItem_Setting_Click);
			// 
			// FormCtrlXSectionForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = Bellerio.UIParts.ButtonCancelType.Finish;
			this.ButtonOKType = Bellerio.UIParts.ButtonOKType.Next;
			resources.ApplyResources(this, "$this");
			this.HelpContents = "surv_formctrl_xsect";
			this.MenuItemEndVisible = true;
			this.MenuItemRoadVisible = true;
			this.Name = "FormCtrlXSectionForm";
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private Bellerio.UIParts.BaseButton button_Span;
		private Bellerio.UIParts.BaseButton button_Map;
		private Bellerio.UIParts.BaseButton button_List;
		private System.Windows.Forms.TextBox textBox_XSection;
		private System.Windows.Forms.Label label_XSection;
		private System.Windows.Forms.RadioButton radioButton_UserXSection;
		private System.Windows.Forms.RadioButton radioButton_ControlXSection;
		private System.Windows.Forms.Label label_WorkMemo;
		private System.Windows.Forms.Label label_Worker;
		private System.Windows.Forms.Label label_Type;
		private System.Windows.Forms.Label label_WorkName;
		private Bellerio.UIParts.ComboBoxString comboBox_WorkMemo;
		private Bellerio.UIParts.ComboBoxString comboBox_Worker;
		private Bellerio.UIParts.ComboBoxString comboBox_Type;
		private Bellerio.UIParts.ComboBoxString comboBox_WorkName;
		private System.Windows.Forms.MenuItem menuItem_Setting;
	}
}
