using System;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.App.FormControl;

namespace ObveDex.Mobile.App
{
	partial class FormCtrlForm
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
			this.label_MsrSectionType = new System.Windows.Forms.Label();
			this.label_RefPoint = new System.Windows.Forms.Label();
			this.label_SvyPoint = new System.Windows.Forms.Label();
			this.label_CtlItems = new System.Windows.Forms.Label();
			this.label_CtlTarget = new System.Windows.Forms.Label();
			this.pictureBox_XSection = new ObveDex.Mobile.UIParts.BasePictureBox();
			this.comboBox_MsrType = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_CtlTarget = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_CtlItems = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_RefPoint = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_SvyPoint = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.cadButtonControl = new CadButtonControl();
			this.xSectionCadControl = new XSectionCadControl();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_First
			// 
			this.button_First.Text = "編集";
			this.button_First.Visible = true;
			this.button_First.Click += new System.EventHandler(this.button_Edit_Click);
			// 
			// button_Second
			// 
			this.button_Second.Text = "削除";
			this.button_Second.Visible = true;
			this.button_Second.Click += new System.EventHandler(this.button_Delete_Click);
			// 
			// button_Third
			// 
			this.button_Third.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			// 
			// button_Fourth
			// 
			this.button_Fourth.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.button_Fourth.Click += new System.EventHandler(this.button_Detail_Click);
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.cadButtonControl);
			this.panel_Top.Controls.Add(this.xSectionCadControl);
			this.panel_Top.Controls.Add(this.pictureBox_XSection);
			this.panel_Top.Controls.Add(this.comboBox_SvyPoint);
			this.panel_Top.Controls.Add(this.comboBox_RefPoint);
			this.panel_Top.Controls.Add(this.comboBox_CtlItems);
			this.panel_Top.Controls.Add(this.comboBox_CtlTarget);
			this.panel_Top.Controls.Add(this.comboBox_MsrType);
			this.panel_Top.Controls.Add(this.label_SvyPoint);
			this.panel_Top.Controls.Add(this.label_RefPoint);
			this.panel_Top.Controls.Add(this.label_CtlItems);
			this.panel_Top.Controls.Add(this.label_CtlTarget);
			this.panel_Top.Controls.Add(this.label_MsrSectionType);
			this.panel_Top.Size = new System.Drawing.Size(554, 414);
			// 
			// label_MsrSectionType
			// 
			this.label_MsrSectionType.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_MsrSectionType.Location = new System.Drawing.Point(3, 8);
			this.label_MsrSectionType.Name = "label_MsrSectionType";
			this.label_MsrSectionType.Size = new System.Drawing.Size(80, 20);
			this.label_MsrSectionType.TabIndex = 29;
			this.label_MsrSectionType.Text = "観測タイプ:";
			// 
			// label_RefPoint
			// 
			this.label_RefPoint.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_RefPoint.Location = new System.Drawing.Point(6, 70);
			this.label_RefPoint.Name = "label_RefPoint";
			this.label_RefPoint.Size = new System.Drawing.Size(70, 20);
			this.label_RefPoint.TabIndex = 26;
			this.label_RefPoint.Text = "基準点:";
			// 
			// label_SvyPoint
			// 
			this.label_SvyPoint.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_SvyPoint.Location = new System.Drawing.Point(6, 104);
			this.label_SvyPoint.Name = "label_SvyPoint";
			this.label_SvyPoint.Size = new System.Drawing.Size(70, 20);
			this.label_SvyPoint.TabIndex = 25;
			this.label_SvyPoint.Text = "観測点:";
			// 
			// label_CtlItems
			// 
			this.label_CtlItems.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_CtlItems.Location = new System.Drawing.Point(3, 71);
			this.label_CtlItems.Name = "label_CtlItems";
			this.label_CtlItems.Size = new System.Drawing.Size(100, 20);
			this.label_CtlItems.TabIndex = 27;
			this.label_CtlItems.Text = "管理項目:";
			// 
			// label_CtlTarget
			// 
			this.label_CtlTarget.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_CtlTarget.Location = new System.Drawing.Point(3, 40);
			this.label_CtlTarget.Name = "label_CtlTarget";
			this.label_CtlTarget.Size = new System.Drawing.Size(100, 20);
			this.label_CtlTarget.TabIndex = 28;
			this.label_CtlTarget.Text = "管理対象:";
			// 
			// pictureBox_XSection
			// 
			this.pictureBox_XSection.BackColor = System.Drawing.SystemColors.Control;
			this.pictureBox_XSection.Location = new System.Drawing.Point(85, 381);
			this.pictureBox_XSection.Name = "pictureBox_XSection";
			this.pictureBox_XSection.Size = new System.Drawing.Size(18, 18);
			this.pictureBox_XSection.TabIndex = 3;
			this.pictureBox_XSection.TabStop = false;
			// 
			// comboBox_MsrType
			// 
			this.comboBox_MsrType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_MsrType.Location = new System.Drawing.Point(106, 6);
			this.comboBox_MsrType.Name = "comboBox_MsrType";
			this.comboBox_MsrType.Size = new System.Drawing.Size(177, 26);
			this.comboBox_MsrType.TabIndex = 20;
			this.comboBox_MsrType.SelectedIndexChanged += new System.EventHandler(this.comboBox_Msrtype_SelectedIndexChanged);
			// 
			// comboBox_CtlTarget
			// 
			this.comboBox_CtlTarget.DropDownListIcon = true;
			this.comboBox_CtlTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_CtlTarget.Location = new System.Drawing.Point(106, 38);
			this.comboBox_CtlTarget.Name = "comboBox_CtlTarget";
			this.comboBox_CtlTarget.Size = new System.Drawing.Size(177, 26);
			this.comboBox_CtlTarget.TabIndex = 21;
			this.comboBox_CtlTarget.SelectedIndexChanged += new System.EventHandler(this.comboBox_CtlTarget_SelectedIndexChanged);
			// 
			// comboBox_CtlItems
			// 
			this.comboBox_CtlItems.DropDownListIcon = true;
			this.comboBox_CtlItems.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_CtlItems.Location = new System.Drawing.Point(106, 70);
			this.comboBox_CtlItems.Name = "comboBox_CtlItems";
			this.comboBox_CtlItems.Size = new System.Drawing.Size(177, 26);
			this.comboBox_CtlItems.TabIndex = 22;
			this.comboBox_CtlItems.SelectedIndexChanged += new System.EventHandler(this.comboBox_CtlItems_SelectedIndexChanged);
			// 
			// comboBox_RefPoint
			// 
			this.comboBox_RefPoint.DropDownListIcon = true;
			this.comboBox_RefPoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_RefPoint.Location = new System.Drawing.Point(106, 70);
			this.comboBox_RefPoint.Name = "comboBox_RefPoint";
			this.comboBox_RefPoint.Size = new System.Drawing.Size(177, 26);
			this.comboBox_RefPoint.TabIndex = 23;
			this.comboBox_RefPoint.SelectedIndexChanged += new System.EventHandler(this.comboBox_RefPoint_SelectedIndexChanged);
			// 
			// comboBox_SvyPoint
			// 
			this.comboBox_SvyPoint.DropDownListIcon = true;
			this.comboBox_SvyPoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_SvyPoint.Location = new System.Drawing.Point(106, 103);
			this.comboBox_SvyPoint.Name = "comboBox_SvyPoint";
			this.comboBox_SvyPoint.Size = new System.Drawing.Size(177, 26);
			this.comboBox_SvyPoint.TabIndex = 24;
			this.comboBox_SvyPoint.SelectedIndexChanged += new System.EventHandler(this.comboBox_SvPoint_SelectedIndexChanged);
			// 
			// cadButtonControl
			// 
			this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.WideCadButton;
			this.cadButtonControl.CadControl = this.xSectionCadControl;
			this.cadButtonControl.DisplayRateVisible = false;
			this.cadButtonControl.Location = new System.Drawing.Point(425, 155);
			this.cadButtonControl.Name = "cadButtonControl";
			this.cadButtonControl.OperationMode = CadControl.OpeMode.Pan;
			this.cadButtonControl.Size = new System.Drawing.Size(32, 166);
			this.cadButtonControl.TabIndex = 0;
			// 
			// xSectionCadControl
			// 
			this.xSectionCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.xSectionCadControl.InfoLineSize = new System.Drawing.Size(118, 78);
			this.xSectionCadControl.Location = new System.Drawing.Point(12, 155);
			this.xSectionCadControl.Name = "xSectionCadControl";
			this.xSectionCadControl.OperationMode = CadControl.OpeMode.Pan;
			this.xSectionCadControl.ShowScale = true;
			this.xSectionCadControl.Size = new System.Drawing.Size(414, 256);
			this.xSectionCadControl.TabIndex = 1;
			this.xSectionCadControl.SelectEntity += new CadControl.SelectEntityHandler(this.xSectionCadControl_SelectEntity);
			// 
			// FormCtrlForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Prev;
			this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Detail;
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.HelpContents = "msrdata_formctrl.ctrl_dit";
			this.MenuItemEndString = "出来形観測データ編集の終了";
			this.MenuItemEndVisible = true;
			this.Name = "FormCtrlForm";
			this.PanelBottom = false;
			this.Text = "出来形観測データ";
			this.ButtonOKClick += new System.EventHandler(this.button_Detail_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Label label_MsrSectionType;
		private System.Windows.Forms.Label label_CtlItems;
		private System.Windows.Forms.Label label_CtlTarget;
		private System.Windows.Forms.Label label_RefPoint;
		private System.Windows.Forms.Label label_SvyPoint;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_MsrType;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_CtlTarget;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_CtlItems;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_RefPoint;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_SvyPoint;
		private XSectionCadControl xSectionCadControl;
		private CadButtonControl cadButtonControl;
		private ObveDex.Mobile.UIParts.BasePictureBox pictureBox_XSection;
	}
}
