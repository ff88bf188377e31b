namespace ObveDex.Mobile.App
{
	partial class InputIPADForm
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Windows フォーム デザイナで生成されたコード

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

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label_IPLength = new System.Windows.Forms.Label();
			this.label_R = new System.Windows.Forms.Label();
			this.comboBox_R = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.comboBox_A2 = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.comboBox_PT = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.label_A1 = new System.Windows.Forms.Label();
			this.label_A2 = new System.Windows.Forms.Label();
			this.label_PT = new System.Windows.Forms.Label();
			this.comboBox_A1 = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.label_IA = new System.Windows.Forms.Label();
			this.comboBox_IPLength = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.comboBox_IA = new ObveDex.Mobile.UIParts.ComboBoxAngle(this.components);
			this.checkBox_hairpin = new System.Windows.Forms.CheckBox();
			this.checkBox_EndPt = new System.Windows.Forms.CheckBox();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.checkBox_EndPt);
			this.panel_Top.Controls.Add(this.checkBox_hairpin);
			this.panel_Top.Controls.Add(this.comboBox_A2);
			this.panel_Top.Controls.Add(this.comboBox_R);
			this.panel_Top.Controls.Add(this.comboBox_A1);
			this.panel_Top.Controls.Add(this.comboBox_IPLength);
			this.panel_Top.Controls.Add(this.label_IPLength);
			this.panel_Top.Controls.Add(this.label_PT);
			this.panel_Top.Controls.Add(this.comboBox_IA);
			this.panel_Top.Controls.Add(this.label_IA);
			this.panel_Top.Controls.Add(this.label_R);
			this.panel_Top.Controls.Add(this.label_A2);
			this.panel_Top.Controls.Add(this.label_A1);
			this.panel_Top.Controls.Add(this.comboBox_PT);
			this.panel_Top.Size = new System.Drawing.Size(542, 212);
			// 
			// panel_Bottom
			// 
			this.panel_Bottom.Location = new System.Drawing.Point(0, 208);
			this.panel_Bottom.Size = new System.Drawing.Size(630, 36);
			this.panel_Bottom.Visible = false;
			// 
			// button_First
			// 
			this.button_First.Text = "終了";
			this.button_First.Visible = true;
			this.button_First.TabIndex = 10;
			this.button_First.Click += new System.EventHandler(this.button_Finish_Click);
			// 
			// button_Second
			// 
			this.button_Second.TabIndex = 7;
			// 
			// panel_ButtonOK
			// 
			this.panel_ButtonOK.Location = new System.Drawing.Point(390, 237);
			this.panel_Button.Location = new System.Drawing.Point(1, 238);
			this.panel_Button.Size = new System.Drawing.Size(386, 32);
			// 
			// label_IPLength
			// 
			this.label_IPLength.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_IPLength.Location = new System.Drawing.Point(15, 71);
			this.label_IPLength.Name = "label_IPLength";
			this.label_IPLength.Size = new System.Drawing.Size(110, 20);
			this.label_IPLength.TabIndex = 6;
			this.label_IPLength.Text = "IP間距離:";
			// 
			// label_R
			// 
			this.label_R.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_R.Location = new System.Drawing.Point(15, 127);
			this.label_R.Name = "label_R";
			this.label_R.Size = new System.Drawing.Size(110, 20);
			this.label_R.TabIndex = 9;
			this.label_R.Text = "半径(R):";
			// 
			// comboBox_R
			// 
			this.comboBox_R.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_R.JobDepend = true;
			this.comboBox_R.Location = new System.Drawing.Point(140, 125);
			this.comboBox_R.Max = 999999.99;
			this.comboBox_R.Min = 0D;
			this.comboBox_R.Name = "comboBox_R";
			this.comboBox_R.Size = new System.Drawing.Size(160, 26);
			this.comboBox_R.TabIndex = 4;
			this.comboBox_R.Unit = false;
			// 
			// comboBox_A2
			// 
			this.comboBox_A2.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_A2.JobDepend = true;
			this.comboBox_A2.Location = new System.Drawing.Point(140, 153);
			this.comboBox_A2.Min = 0D;
			this.comboBox_A2.Name = "comboBox_A2";
			this.comboBox_A2.Size = new System.Drawing.Size(160, 26);
			this.comboBox_A2.TabIndex = 5;
			this.comboBox_A2.Unit = false;
			// 
			// comboBox_PT
			// 
			this.comboBox_PT.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_PT.JobDepend = true;
			this.comboBox_PT.Location = new System.Drawing.Point(140, 13);
			this.comboBox_PT.Name = "comboBox_PT";
			this.comboBox_PT.Null = true;
			this.comboBox_PT.Size = new System.Drawing.Size(160, 26);
			this.comboBox_PT.TabIndex = 0;
			// 
			// label_A1
			// 
			this.label_A1.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_A1.Location = new System.Drawing.Point(15, 99);
			this.label_A1.Name = "label_A1";
			this.label_A1.Size = new System.Drawing.Size(110, 20);
			this.label_A1.TabIndex = 11;
			this.label_A1.Text = "前ﾊﾟﾗﾒｰﾀ(A1):";
			// 
			// label_A2
			// 
			this.label_A2.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_A2.Location = new System.Drawing.Point(15, 155);
			this.label_A2.Name = "label_A2";
			this.label_A2.Size = new System.Drawing.Size(110, 20);
			this.label_A2.TabIndex = 10;
			this.label_A2.Text = "後ﾊﾟﾗﾒｰﾀ(A2):";
			// 
			// label_PT
			// 
			this.label_PT.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_PT.Location = new System.Drawing.Point(15, 15);
			this.label_PT.Name = "label_PT";
			this.label_PT.Size = new System.Drawing.Size(60, 20);
			this.label_PT.TabIndex = 7;
			this.label_PT.Text = "IP点:";
			// 
			// comboBox_A1
			// 
			this.comboBox_A1.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_A1.JobDepend = true;
			this.comboBox_A1.Location = new System.Drawing.Point(140, 97);
			this.comboBox_A1.Min = 0D;
			this.comboBox_A1.Name = "comboBox_A1";
			this.comboBox_A1.Size = new System.Drawing.Size(160, 26);
			this.comboBox_A1.TabIndex = 3;
			this.comboBox_A1.Unit = false;
			// 
			// label_IA
			// 
			this.label_IA.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_IA.Location = new System.Drawing.Point(15, 43);
			this.label_IA.Name = "label_IA";
			this.label_IA.Size = new System.Drawing.Size(110, 20);
			this.label_IA.TabIndex = 8;
			this.label_IA.Text = "IA:";
			// 
			// comboBox_IPLength
			// 
			this.comboBox_IPLength.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_IPLength.JobDepend = true;
			this.comboBox_IPLength.Location = new System.Drawing.Point(140, 69);
			this.comboBox_IPLength.Max = 9999.99;
			this.comboBox_IPLength.Min = 0D;
			this.comboBox_IPLength.Name = "comboBox_IPLength";
			this.comboBox_IPLength.Size = new System.Drawing.Size(160, 26);
			this.comboBox_IPLength.TabIndex = 2;
			this.comboBox_IPLength.Unit = false;
			// 
			// comboBox_IA
			// 
			this.comboBox_IA.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_IA.JobDepend = true;
			this.comboBox_IA.Location = new System.Drawing.Point(140, 41);
			this.comboBox_IA.Max = 180D;
			this.comboBox_IA.Min = -180D;
			this.comboBox_IA.Name = "comboBox_IA";
			this.comboBox_IA.Size = new System.Drawing.Size(160, 26);
			this.comboBox_IA.TabIndex = 1;
			// 
			// checkBox_hairpin
			// 
			this.checkBox_hairpin.Location = new System.Drawing.Point(34, 182);
			this.checkBox_hairpin.Name = "checkBox_hairpin";
			this.checkBox_hairpin.Size = new System.Drawing.Size(100, 20);
			this.checkBox_hairpin.TabIndex = 0;
			this.checkBox_hairpin.TabStop = false;
			this.checkBox_hairpin.Text = "ヘアピン";
			this.checkBox_hairpin.CheckStateChanged += new System.EventHandler(this.checkBox_hairpin_CheckStateChanged);
			// 
			// checkBox_EndPt
			// 
			this.checkBox_EndPt.Location = new System.Drawing.Point(140, 182);
			this.checkBox_EndPt.Name = "checkBox_EndPt";
			this.checkBox_EndPt.Size = new System.Drawing.Size(82, 20);
			this.checkBox_EndPt.TabIndex = 0;
			this.checkBox_EndPt.TabStop = false;
			this.checkBox_EndPt.Text = "終点";
			this.checkBox_EndPt.CheckStateChanged += new System.EventHandler(this.checkBox_EndPt_CheckStateChanged);
			// 
			// InputCenterIPADForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Cancel;
			this.ClientSize = new System.Drawing.Size(544, 272);
			this.HelpContents = "road_input_ip_angdist2";
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
			this.MenuItemEndString = "中心線入力を終了";
			this.MenuItemEndVisible = true;
			this.Name = "InputCenterIPADForm";
			this.SIPEnabled = true;
			this.SIPEntType = ObveDex.Mobile.UIParts.SIPEntType.ClickButton;
			this.Text = "IP角度距離法";
			this.ButtonCancelClick += new System.EventHandler(this.InputCenterIPADForm_ButtonCancelClick);
			this.ButtonOKClick += new System.EventHandler(this.baseButtonOK_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private ObveDex.Mobile.UIParts.BaseButton button_Finish;

		private System.Windows.Forms.Label label_R;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_R;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_A2;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_PT;
		private System.Windows.Forms.Label label_A1;
		private System.Windows.Forms.Label label_A2;
		private System.Windows.Forms.Label label_PT;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_A1;
        private ObveDex.Mobile.UIParts.ComboBoxAngle comboBox_IA;
		private System.Windows.Forms.Label label_IA;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_IPLength;
		private System.Windows.Forms.Label label_IPLength;
		private System.Windows.Forms.CheckBox checkBox_hairpin;
		private System.Windows.Forms.CheckBox checkBox_EndPt;
	}
}
