using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.Communications;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	public partial class BaseCommPrmForm : BaseFormNextPrev
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseCommPrmForm));
			this.label_PortName = new System.Windows.Forms.Label();
			this.label_BaudRate = new System.Windows.Forms.Label();
			this.label_DataBits = new System.Windows.Forms.Label();
			this.label_Parity = new System.Windows.Forms.Label();
			this.label_StopBits = new System.Windows.Forms.Label();
			this.label_Comm = new System.Windows.Forms.Label();
			this.label_Bluetooth = new System.Windows.Forms.Label();
			this.comboBox_PortName = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_BaudRate = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_DataBits = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_Parity = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_StopBits = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.radioButton_Comm = new System.Windows.Forms.RadioButton();
			this.radioButton_Bluetooth = new System.Windows.Forms.RadioButton();
			this.pictureBox_Comm = new ObveDex.Mobile.UIParts.BasePictureBox();
			this.pictureBox_Bluetooth = new ObveDex.Mobile.UIParts.BasePictureBox();
			this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
			this.dataCenterComponent = new ObveDex.Mobile.App.DataCenterComponent(this.components);
			this.checkUseTSComm = new System.Windows.Forms.CheckBox();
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
			this.panel_Top.Controls.Add(this.checkUseTSComm);
			this.panel_Top.Controls.Add(this.pictureBox_Bluetooth);
			this.panel_Top.Controls.Add(this.pictureBox_Comm);
			this.panel_Top.Controls.Add(this.radioButton_Bluetooth);
			this.panel_Top.Controls.Add(this.radioButton_Comm);
			this.panel_Top.Controls.Add(this.comboBox_StopBits);
			this.panel_Top.Controls.Add(this.comboBox_Parity);
			this.panel_Top.Controls.Add(this.comboBox_DataBits);
			this.panel_Top.Controls.Add(this.comboBox_BaudRate);
			this.panel_Top.Controls.Add(this.comboBox_PortName);
			this.panel_Top.Controls.Add(this.label_Bluetooth);
			this.panel_Top.Controls.Add(this.label_Comm);
			this.panel_Top.Controls.Add(this.label_StopBits);
			this.panel_Top.Controls.Add(this.label_Parity);
			this.panel_Top.Controls.Add(this.label_DataBits);
			this.panel_Top.Controls.Add(this.label_BaudRate);
			this.panel_Top.Controls.Add(this.label_PortName);
			resources.ApplyResources(this.panel_Top, "panel_Top");
			// 
			// label_PortName
			// 
			resources.ApplyResources(this.label_PortName, "label_PortName");
			this.label_PortName.Name = "label_PortName";
			// 
			// label_BaudRate
			// 
			resources.ApplyResources(this.label_BaudRate, "label_BaudRate");
			this.label_BaudRate.Name = "label_BaudRate";
			// 
			// label_DataBits
			// 
			resources.ApplyResources(this.label_DataBits, "label_DataBits");
			this.label_DataBits.Name = "label_DataBits";
			// 
			// label_Parity
			// 
			resources.ApplyResources(this.label_Parity, "label_Parity");
			this.label_Parity.Name = "label_Parity";
			// 
			// label_StopBits
			// 
			resources.ApplyResources(this.label_StopBits, "label_StopBits");
			this.label_StopBits.Name = "label_StopBits";
			// 
			// label_Comm
			// 
			resources.ApplyResources(this.label_Comm, "label_Comm");
			this.label_Comm.Name = "label_Comm";
			// 
			// label_Bluetooth
			// 
			resources.ApplyResources(this.label_Bluetooth, "label_Bluetooth");
			this.label_Bluetooth.Name = "label_Bluetooth";
			// 
			// comboBox_PortName
			// 
			this.comboBox_PortName.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_PortName, "comboBox_PortName");
			this.comboBox_PortName.Name = "comboBox_PortName";
			this.comboBox_PortName.TwoByte = StringType.ASCII;
			this.comboBox_PortName.Type = ComboBoxStringType.Default;
			// 
			// comboBox_BaudRate
			// 
			this.comboBox_BaudRate.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_BaudRate.Items.Add(resources.GetString("comboBox_BaudRate.Items"));
			this.comboBox_BaudRate.Items.Add(resources.GetString("comboBox_BaudRate.Items1"));
			this.comboBox_BaudRate.Items.Add(resources.GetString("comboBox_BaudRate.Items2"));
			this.comboBox_BaudRate.Items.Add(resources.GetString("comboBox_BaudRate.Items3"));
			this.comboBox_BaudRate.Items.Add(resources.GetString("comboBox_BaudRate.Items4"));
			this.comboBox_BaudRate.Items.Add(resources.GetString("comboBox_BaudRate.Items5"));
			resources.ApplyResources(this.comboBox_BaudRate, "comboBox_BaudRate");
			this.comboBox_BaudRate.Name = "comboBox_BaudRate";
			this.comboBox_BaudRate.TwoByte = StringType.ASCII;
			this.comboBox_BaudRate.Type = ComboBoxStringType.Default;
			// 
			// comboBox_DataBits
			// 
			this.comboBox_DataBits.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_DataBits.Items.Add(resources.GetString("comboBox_DataBits.Items"));
			this.comboBox_DataBits.Items.Add(resources.GetString("comboBox_DataBits.Items1"));
			resources.ApplyResources(this.comboBox_DataBits, "comboBox_DataBits");
			this.comboBox_DataBits.Name = "comboBox_DataBits";
			this.comboBox_DataBits.TwoByte = StringType.ASCII;
			this.comboBox_DataBits.Type = ComboBoxStringType.Default;
			// 
			// comboBox_Parity
			// 
			this.comboBox_Parity.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Parity.Items.Add(resources.GetString("comboBox_Parity.Items"));
			this.comboBox_Parity.Items.Add(resources.GetString("comboBox_Parity.Items1"));
			this.comboBox_Parity.Items.Add(resources.GetString("comboBox_Parity.Items2"));
			resources.ApplyResources(this.comboBox_Parity, "comboBox_Parity");
			this.comboBox_Parity.Name = "comboBox_Parity";
			this.comboBox_Parity.TwoByte = StringType.ASCII;
			this.comboBox_Parity.Type = ComboBoxStringType.Default;
			// 
			// comboBox_StopBits
			// 
			this.comboBox_StopBits.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_StopBits.Items.Add(resources.GetString("comboBox_StopBits.Items"));
			this.comboBox_StopBits.Items.Add(resources.GetString("comboBox_StopBits.Items1"));
			resources.ApplyResources(this.comboBox_StopBits, "comboBox_StopBits");
			this.comboBox_StopBits.Name = "comboBox_StopBits";
			this.comboBox_StopBits.TwoByte = StringType.ASCII;
			this.comboBox_StopBits.Type = ComboBoxStringType.Default;
			// 
			// radioButton_Comm
			// 
			resources.ApplyResources(this.radioButton_Comm, "radioButton_Comm");
			this.radioButton_Comm.Name = "radioButton_Comm";
			this.radioButton_Comm.CheckedChanged += new System.EventHandler(this.radioButton_Comm_CheckedChanged);
			// 
			// radioButton_Bluetooth
			// 
			resources.ApplyResources(this.radioButton_Bluetooth, "radioButton_Bluetooth");
			this.radioButton_Bluetooth.Name = "radioButton_Bluetooth";
			// 
			// pictureBox_Comm
			// 
			this.pictureBox_Comm.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.pictureBox_Comm, "pictureBox_Comm");
			this.pictureBox_Comm.Name = "pictureBox_Comm";
			this.pictureBox_Comm.Click += new System.EventHandler(this.pictureBox_Comm_Click);
			// 
			// pictureBox_Bluetooth
			// 
			this.pictureBox_Bluetooth.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.pictureBox_Bluetooth, "pictureBox_Bluetooth");
			this.pictureBox_Bluetooth.Name = "pictureBox_Bluetooth";
			this.pictureBox_Bluetooth.Click += new System.EventHandler(this.pictureBox_Bluetooth_Click);
			// 
			// checkUseTSComm
			// 
			resources.ApplyResources(this.checkUseTSComm, "checkUseTSComm");
			this.checkUseTSComm.Name = "checkUseTSComm";
			// 
			// BaseCommPrmForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.HelpContents = "sett_comm";
			this.Name = "BaseCommPrmForm";
			this.PanelBottom = false;
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected System.Windows.Forms.Label label_PortName;
		protected System.Windows.Forms.Label label_BaudRate;
		protected System.Windows.Forms.Label label_DataBits;
		protected System.Windows.Forms.Label label_Parity;
		protected System.Windows.Forms.Label label_StopBits;
		protected System.Windows.Forms.Label label_Comm;
		protected System.Windows.Forms.Label label_Bluetooth;
		protected ComboBoxString comboBox_PortName;
		protected ComboBoxString comboBox_BaudRate;
		protected ComboBoxString comboBox_DataBits;
		protected ComboBoxString comboBox_Parity;
		protected ComboBoxString comboBox_StopBits;
		protected RadioButton radioButton_Comm;
		protected RadioButton radioButton_Bluetooth;
		protected BasePictureBox pictureBox_Comm;
		protected BasePictureBox pictureBox_Bluetooth;
		protected TSControl tsControl;
		protected DataCenterComponent dataCenterComponent;
        private CheckBox checkUseTSComm;

	}
}
