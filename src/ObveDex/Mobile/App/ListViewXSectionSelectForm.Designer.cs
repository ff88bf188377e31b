namespace ObveDex.Mobile.App {
	partial class ListViewXSectionSelectForm {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListViewXSectionSelectForm));
			this.radioButton_ControlXSection = new System.Windows.Forms.RadioButton();
			this.radioButton_UserXSection = new System.Windows.Forms.RadioButton();
			this.button_CPntMap = new ObveDex.Mobile.UIParts.BaseButton();
			this.button_CPntList = new ObveDex.Mobile.UIParts.BaseButton();
			this.comboBox_Center = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.label_XSection = new System.Windows.Forms.Label();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// label_LoadName
			// 
			this.label_LoadName.BackColor = System.Drawing.SystemColors.Control;
			this.label_LoadName.Location = new System.Drawing.Point(48, 2);
			this.label_LoadName.Size = new System.Drawing.Size(264, 20);
			// 
			// listView
			// 
			this.listView.Location = new System.Drawing.Point(1, 50);
			this.listView.Size = new System.Drawing.Size(543, 176);
			this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
			// 
			// button_First
			// 
			this.button_First.Text = "追加";
			this.button_First.Visible = true;
			this.button_First.Click += new System.EventHandler(this.button_Add_Click);
			// 
			// button_Second
			// 
			this.button_Second.Text = "削除";
			this.button_Second.Visible = true;
			this.button_Second.Click += new System.EventHandler(this.button_Delete_Click);
			// 
			// button_Third
			// 
			this.button_Third.Text = "編集";
			this.button_Third.Visible = true;
			this.button_Third.Click += new System.EventHandler(this.button_Edit_Click);
			// 
			// button_Fourth
			// 
			this.button_Fourth.Text = "横断図";
			this.button_Fourth.Visible = true;
			this.button_Fourth.Click += new System.EventHandler(this.button_XSectionMap_Click);
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.button_CPntMap);
			this.panel_Top.Controls.Add(this.button_CPntList);
			this.panel_Top.Controls.Add(this.comboBox_Center);
			this.panel_Top.Controls.Add(this.label_XSection);
			this.panel_Top.Controls.Add(this.radioButton_UserXSection);
			this.panel_Top.Controls.Add(this.radioButton_ControlXSection);
			this.panel_Top.Size = new System.Drawing.Size(544, 229);
			this.panel_Top.Controls.SetChildIndex(this.radioButton_ControlXSection, 0);
			this.panel_Top.Controls.SetChildIndex(this.radioButton_UserXSection, 0);
			this.panel_Top.Controls.SetChildIndex(this.label_LoadName, 0);
			this.panel_Top.Controls.SetChildIndex(this.label_XSection, 0);
			this.panel_Top.Controls.SetChildIndex(this.comboBox_Center, 0);
			this.panel_Top.Controls.SetChildIndex(this.button_CPntList, 0);
			this.panel_Top.Controls.SetChildIndex(this.button_CPntMap, 0);
			this.panel_Top.Controls.SetChildIndex(this.listView, 0);
			// 
			// panel_Button
			// 
			this.panel_Button.Location = new System.Drawing.Point(0, 421);
			// 
			// panel_ButtonOK
			// 
			this.panel_ButtonOK.Location = new System.Drawing.Point(480, 421);
			// 
			// radioButton_ControlXSection
			// 
			this.radioButton_ControlXSection.Font = new System.Drawing.Font("Tahoma", 11F);
			this.radioButton_ControlXSection.Location = new System.Drawing.Point(80, 24);
			this.radioButton_ControlXSection.Name = "radioButton_ControlXSection";
			this.radioButton_ControlXSection.Size = new System.Drawing.Size(100, 20);
			this.radioButton_ControlXSection.TabIndex = 1;
			this.radioButton_ControlXSection.Text = "既定断面";
			this.radioButton_ControlXSection.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButton_UserXSection
			// 
			this.radioButton_UserXSection.Font = new System.Drawing.Font("Tahoma", 11F);
			this.radioButton_UserXSection.Location = new System.Drawing.Point(280, 24);
			this.radioButton_UserXSection.Name = "radioButton_UserXSection";
			this.radioButton_UserXSection.Size = new System.Drawing.Size(100, 26);
			this.radioButton_UserXSection.TabIndex = 2;
			this.radioButton_UserXSection.Text = "任意断面";
			this.radioButton_UserXSection.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// button_CPntMap
			// 
			this.button_CPntMap.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.button_CPntMap.Icon = ((System.Drawing.Icon)(resources.GetObject("button_CPntMap.Icon")));
			this.button_CPntMap.Image = ((System.Drawing.Image)(resources.GetObject("button_CPntMap.Image")));
			this.button_CPntMap.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
			this.button_CPntMap.Location = new System.Drawing.Point(348, 60);
			this.button_CPntMap.Name = "button_CPntMap";
			this.button_CPntMap.Size = new System.Drawing.Size(70, 30);
			this.button_CPntMap.Text = "マップ";
			this.button_CPntMap.TabIndex = 24;
			this.button_CPntMap.Click += new System.EventHandler(this.button_CPntMap_Click);
			// 
			// button_CPntList
			// 
			this.button_CPntList.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.button_CPntList.Icon = ((System.Drawing.Icon)(resources.GetObject("button_CPntList.Icon")));
			this.button_CPntList.Image = ((System.Drawing.Image)(resources.GetObject("button_CPntList.Image")));
			this.button_CPntList.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
			this.button_CPntList.Location = new System.Drawing.Point(294, 60);
			this.button_CPntList.Name = "button_CPntList";
			this.button_CPntList.Size = new System.Drawing.Size(50, 30);
			this.button_CPntList.Text = "一覧";
			this.button_CPntList.TabIndex = 23;
			this.button_CPntList.Click += new System.EventHandler(this.button_CPntList_Click);
			// 
			// comboBox_Center
			// 
			this.comboBox_Center.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Center.JobDepend = true;
			this.comboBox_Center.Location = new System.Drawing.Point(100, 60);
			this.comboBox_Center.Name = "comboBox_Center";
			this.comboBox_Center.Null = true;
			this.comboBox_Center.Size = new System.Drawing.Size(190, 26);
			this.comboBox_Center.TabIndex = 22;
			this.comboBox_Center.UseSIP_NTKeyPad = true;
			// 
			// label_XSection
			// 
			this.label_XSection.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_XSection.Location = new System.Drawing.Point(40, 63);
			this.label_XSection.Name = "label_XSection";
			this.label_XSection.Size = new System.Drawing.Size(56, 20);
			this.label_XSection.TabIndex = 25;
			this.label_XSection.Text = "断面:";
			// 
			// ListViewXSectionSelectForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Cancel;
			this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.OK;
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.HelpContents = "design_xsect";
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.TsOnly;
			this.MenuItemEndVisible = true;
			this.Name = "ListViewXSectionSelectForm";
			this.Text = "横断データ";
			this.ButtonOKClick += new System.EventHandler(this.button_Detail_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private ObveDex.Mobile.UIParts.BaseButton button_Add;
		private ObveDex.Mobile.UIParts.BaseButton button_Delete;
		private ObveDex.Mobile.UIParts.BaseButton button_Edit;
		private System.Windows.Forms.RadioButton radioButton_UserXSection;
		private System.Windows.Forms.RadioButton radioButton_ControlXSection;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Center;
		private ObveDex.Mobile.UIParts.BaseButton button_CPntMap;
		private ObveDex.Mobile.UIParts.BaseButton button_CPntList;
		private System.Windows.Forms.Label label_XSection;
	}
}
