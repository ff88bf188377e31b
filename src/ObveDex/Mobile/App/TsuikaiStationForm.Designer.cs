namespace ObveDex.Mobile.App
{
    partial class TsuikaiStationForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
            this.tabPage_Opeation = new System.Windows.Forms.TabPage();
            this.comboBox_EccentricPnt = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_Worker = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.textBox_SerialNo = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
            this.textBox_ModelName = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
            this.label_EccentricPnt = new System.Windows.Forms.Label();
            this.label_Operator = new System.Windows.Forms.Label();
            this.label_SerialNo = new System.Windows.Forms.Label();
            this.label_ModelName = new System.Windows.Forms.Label();
            this.tabPage_Wether = new System.Windows.Forms.TabPage();
            this.comboBox_PPM = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.label_PPM = new System.Windows.Forms.Label();
            this.comboBox_Pressure = new ObveDex.Mobile.UIParts.ComboBoxPressure(this.components);
            this.comboBox_Temperature = new ObveDex.Mobile.UIParts.ComboBoxTemperature(this.components);
            this.comboBox_Wind = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_Wether = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_Pressure = new System.Windows.Forms.Label();
            this.label_Temperature = new System.Windows.Forms.Label();
            this.label_Wind = new System.Windows.Forms.Label();
            this.label_Wether = new System.Windows.Forms.Label();
            this.tabPage_Station = new System.Windows.Forms.TabPage();
            this.comboBox_BSName = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_IH = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_PointName = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_BSName = new System.Windows.Forms.Label();
            this.label_InstrumentHeight = new System.Windows.Forms.Label();
            this.label_PointName = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.tabPage_Opeation.SuspendLayout();
            this.tabPage_Wether.SuspendLayout();
            this.tabPage_Station.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox_Mes
            // 
            this.pictureBox_Mes.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            // 
            // textBox_Mes
            // 
            this.textBox_Mes.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            // 
            // button_First
            // 
            this.button_First.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Second
            // 
            this.button_Second.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Third
            // 
            this.button_Third.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Fourth
            // 
            this.button_Fourth.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.button_Fourth.Location = new System.Drawing.Point(2, 1);
            this.button_Fourth.Size = new System.Drawing.Size(160, 30);
            this.button_Fourth.Text = "許容範囲";
            this.button_Fourth.Visible = true;
            this.button_Fourth.Click += new System.EventHandler(this.button_Conf_Click);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.tabControl);
            this.panel_Top.Size = new System.Drawing.Size(318, 181);
            // 
            // panel_Button
            // 
            this.panel_Button.Location = new System.Drawing.Point(0, 183);
            this.panel_Button.Size = new System.Drawing.Size(164, 32);
            // 
            // tsControl
            // 
            this.tsControl.SynchronizationObject = this;
            // 
            // tabPage_Opeation
            // 
            this.tabPage_Opeation.Controls.Add(this.comboBox_EccentricPnt);
            this.tabPage_Opeation.Controls.Add(this.comboBox_Worker);
            this.tabPage_Opeation.Controls.Add(this.textBox_SerialNo);
            this.tabPage_Opeation.Controls.Add(this.textBox_ModelName);
            this.tabPage_Opeation.Controls.Add(this.label_EccentricPnt);
            this.tabPage_Opeation.Controls.Add(this.label_Operator);
            this.tabPage_Opeation.Controls.Add(this.label_SerialNo);
            this.tabPage_Opeation.Controls.Add(this.label_ModelName);
            this.tabPage_Opeation.Location = new System.Drawing.Point(0, 0);
            this.tabPage_Opeation.Name = "tabPage_Opeation";
            this.tabPage_Opeation.Size = new System.Drawing.Size(232, 183);
            this.tabPage_Opeation.Text = "作業情報";
            // 
            // comboBox_EccentricPnt
            // 
            this.comboBox_EccentricPnt.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_EccentricPnt.Items.Add("なし");
            this.comboBox_EccentricPnt.Items.Add("あり");
            this.comboBox_EccentricPnt.Location = new System.Drawing.Point(130, 91);
            this.comboBox_EccentricPnt.Name = "comboBox_EccentricPnt";
            this.comboBox_EccentricPnt.Null = true;
            this.comboBox_EccentricPnt.Size = new System.Drawing.Size(100, 24);
            this.comboBox_EccentricPnt.TabIndex = 23;
            this.comboBox_EccentricPnt.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_EccentricPnt.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            // 
            // comboBox_Worker
            // 
            this.comboBox_Worker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Worker.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Worker.Location = new System.Drawing.Point(130, 63);
            this.comboBox_Worker.Name = "comboBox_Worker";
            this.comboBox_Worker.Null = true;
            this.comboBox_Worker.Size = new System.Drawing.Size(100, 24);
            this.comboBox_Worker.TabIndex = 22;
            this.comboBox_Worker.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_Worker.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            // 
            // textBox_SerialNo
            // 
            this.textBox_SerialNo.Location = new System.Drawing.Point(130, 35);
            this.textBox_SerialNo.Name = "textBox_SerialNo";
            this.textBox_SerialNo.Null = true;
            this.textBox_SerialNo.Size = new System.Drawing.Size(100, 24);
            this.textBox_SerialNo.StrPattern = "[0-9a-zA-Z]+$";
            this.textBox_SerialNo.TabIndex = 21;
            this.textBox_SerialNo.Text = "";
            this.textBox_SerialNo.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            // 
            // textBox_ModelName
            // 
            this.textBox_ModelName.Location = new System.Drawing.Point(130, 7);
            this.textBox_ModelName.Name = "textBox_ModelName";
            this.textBox_ModelName.Null = true;
            this.textBox_ModelName.Size = new System.Drawing.Size(100, 24);
            this.textBox_ModelName.TabIndex = 20;
            this.textBox_ModelName.Text = "";
            this.textBox_ModelName.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            // 
            // label_EccentricPnt
            // 
            this.label_EccentricPnt.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_EccentricPnt.Location = new System.Drawing.Point(10, 93);
            this.label_EccentricPnt.Name = "label_EccentricPnt";
            this.label_EccentricPnt.Size = new System.Drawing.Size(100, 20);
            this.label_EccentricPnt.Text = "偏心：";
            // 
            // label_Operator
            // 
            this.label_Operator.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_Operator.Location = new System.Drawing.Point(10, 65);
            this.label_Operator.Name = "label_Operator";
            this.label_Operator.Size = new System.Drawing.Size(100, 20);
            this.label_Operator.Text = "作業者：";
            // 
            // label_SerialNo
            // 
            this.label_SerialNo.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_SerialNo.Location = new System.Drawing.Point(10, 37);
            this.label_SerialNo.Name = "label_SerialNo";
            this.label_SerialNo.Size = new System.Drawing.Size(100, 20);
            this.label_SerialNo.Text = "シリアルNo.：";
            // 
            // label_ModelName
            // 
            this.label_ModelName.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_ModelName.Location = new System.Drawing.Point(10, 9);
            this.label_ModelName.Name = "label_ModelName";
            this.label_ModelName.Size = new System.Drawing.Size(100, 20);
            this.label_ModelName.Text = "機種：";
            // 
            // tabPage_Wether
            // 
            this.tabPage_Wether.Controls.Add(this.comboBox_PPM);
            this.tabPage_Wether.Controls.Add(this.label_PPM);
            this.tabPage_Wether.Controls.Add(this.comboBox_Pressure);
            this.tabPage_Wether.Controls.Add(this.comboBox_Temperature);
            this.tabPage_Wether.Controls.Add(this.comboBox_Wind);
            this.tabPage_Wether.Controls.Add(this.comboBox_Wether);
            this.tabPage_Wether.Controls.Add(this.label_Pressure);
            this.tabPage_Wether.Controls.Add(this.label_Temperature);
            this.tabPage_Wether.Controls.Add(this.label_Wind);
            this.tabPage_Wether.Controls.Add(this.label_Wether);
            this.tabPage_Wether.Location = new System.Drawing.Point(0, 0);
            this.tabPage_Wether.Name = "tabPage_Wether";
            this.tabPage_Wether.Size = new System.Drawing.Size(240, 186);
            this.tabPage_Wether.Text = "気象情報";
            // 
            // comboBox_PPM
            // 
            this.comboBox_PPM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_PPM.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_PPM.Location = new System.Drawing.Point(130, 119);
            this.comboBox_PPM.Max = 99.99;
            this.comboBox_PPM.Min = -9.99;
            this.comboBox_PPM.Name = "comboBox_PPM";
            this.comboBox_PPM.Size = new System.Drawing.Size(100, 24);
            this.comboBox_PPM.TabIndex = 19;
            this.comboBox_PPM.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
            this.comboBox_PPM.Unit = false;
            this.comboBox_PPM.UnitString = "ppm";
            this.comboBox_PPM.Visible = false;
            // 
            // label_PPM
            // 
            this.label_PPM.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_PPM.Location = new System.Drawing.Point(10, 121);
            this.label_PPM.Name = "label_PPM";
            this.label_PPM.Size = new System.Drawing.Size(100, 20);
            this.label_PPM.Text = "ppm：";
            this.label_PPM.Visible = false;
            // 
            // comboBox_Pressure
            // 
            this.comboBox_Pressure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Pressure.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Pressure.Location = new System.Drawing.Point(130, 91);
            this.comboBox_Pressure.Name = "comboBox_Pressure";
            this.comboBox_Pressure.Size = new System.Drawing.Size(100, 24);
            this.comboBox_Pressure.TabIndex = 13;
            this.comboBox_Pressure.SelectedIndexChanged += new System.EventHandler(this.comboBox_Press_SelectedIndexChanged);
            this.comboBox_Pressure.Validated += new System.EventHandler(this.comboBox_Press_Validated);
            // 
            // comboBox_Temperature
            // 
            this.comboBox_Temperature.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Temperature.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Temperature.Location = new System.Drawing.Point(130, 63);
            this.comboBox_Temperature.Name = "comboBox_Temperature";
            this.comboBox_Temperature.Size = new System.Drawing.Size(100, 24);
            this.comboBox_Temperature.TabIndex = 12;
            this.comboBox_Temperature.SelectedIndexChanged += new System.EventHandler(this.comboBox_Temp_SelectedIndexChanged);
            this.comboBox_Temperature.Validated += new System.EventHandler(this.comboBox_Temp_Validated);
            // 
            // comboBox_Wind
            // 
            this.comboBox_Wind.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Wind.Items.Add("--");
            this.comboBox_Wind.Items.Add("無風");
            this.comboBox_Wind.Items.Add("軟風");
            this.comboBox_Wind.Items.Add("和風");
            this.comboBox_Wind.Items.Add("疾風");
            this.comboBox_Wind.Items.Add("強風");
            this.comboBox_Wind.Location = new System.Drawing.Point(130, 35);
            this.comboBox_Wind.Name = "comboBox_Wind";
            this.comboBox_Wind.Size = new System.Drawing.Size(100, 24);
            this.comboBox_Wind.TabIndex = 11;
            this.comboBox_Wind.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_Wind.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            // 
            // comboBox_Wether
            // 
            this.comboBox_Wether.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Wether.Items.Add("--");
            this.comboBox_Wether.Items.Add("晴れ");
            this.comboBox_Wether.Items.Add("曇り");
            this.comboBox_Wether.Items.Add("雨");
            this.comboBox_Wether.Items.Add("雪");
            this.comboBox_Wether.Location = new System.Drawing.Point(130, 7);
            this.comboBox_Wether.Name = "comboBox_Wether";
            this.comboBox_Wether.Size = new System.Drawing.Size(100, 24);
            this.comboBox_Wether.TabIndex = 10;
            this.comboBox_Wether.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_Wether.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            // 
            // label_Pressure
            // 
            this.label_Pressure.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_Pressure.Location = new System.Drawing.Point(10, 93);
            this.label_Pressure.Name = "label_Pressure";
            this.label_Pressure.Size = new System.Drawing.Size(100, 20);
            this.label_Pressure.Text = "気圧：";
            // 
            // label_Temperature
            // 
            this.label_Temperature.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_Temperature.Location = new System.Drawing.Point(10, 65);
            this.label_Temperature.Name = "label_Temperature";
            this.label_Temperature.Size = new System.Drawing.Size(100, 20);
            this.label_Temperature.Text = "気温：";
            // 
            // label_Wind
            // 
            this.label_Wind.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_Wind.Location = new System.Drawing.Point(10, 37);
            this.label_Wind.Name = "label_Wind";
            this.label_Wind.Size = new System.Drawing.Size(100, 20);
            this.label_Wind.Text = "風力：";
            // 
            // label_Wether
            // 
            this.label_Wether.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_Wether.Location = new System.Drawing.Point(10, 9);
            this.label_Wether.Name = "label_Wether";
            this.label_Wether.Size = new System.Drawing.Size(100, 20);
            this.label_Wether.Text = "天候：";
            // 
            // tabPage_Station
            // 
            this.tabPage_Station.Controls.Add(this.comboBox_BSName);
            this.tabPage_Station.Controls.Add(this.comboBox_IH);
            this.tabPage_Station.Controls.Add(this.comboBox_PointName);
            this.tabPage_Station.Controls.Add(this.label_BSName);
            this.tabPage_Station.Controls.Add(this.label_InstrumentHeight);
            this.tabPage_Station.Controls.Add(this.label_PointName);
            this.tabPage_Station.Location = new System.Drawing.Point(0, 0);
            this.tabPage_Station.Name = "tabPage_Station";
            this.tabPage_Station.Size = new System.Drawing.Size(240, 186);
            this.tabPage_Station.Text = "器械点";
            // 
            // comboBox_BSName
            // 
            this.comboBox_BSName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_BSName.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_BSName.Location = new System.Drawing.Point(120, 63);
            this.comboBox_BSName.Name = "comboBox_BSName";
            this.comboBox_BSName.Null = true;
            this.comboBox_BSName.Size = new System.Drawing.Size(110, 24);
            this.comboBox_BSName.TabIndex = 2;
            this.comboBox_BSName.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_BSName.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            this.comboBox_BSName.UseSIP_NTKeyPad = true;
            // 
            // comboBox_IH
            // 
            this.comboBox_IH.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_IH.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_IH.Location = new System.Drawing.Point(120, 35);
            this.comboBox_IH.Max = 99.99;
            this.comboBox_IH.Min = -9.99;
            this.comboBox_IH.Name = "comboBox_IH";
            this.comboBox_IH.Size = new System.Drawing.Size(110, 24);
            this.comboBox_IH.TabIndex = 1;
            this.comboBox_IH.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.InstrumentHeight;
            // 
            // comboBox_PointName
            // 
            this.comboBox_PointName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_PointName.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_PointName.Location = new System.Drawing.Point(120, 7);
            this.comboBox_PointName.Name = "comboBox_PointName";
            this.comboBox_PointName.Null = true;
            this.comboBox_PointName.Size = new System.Drawing.Size(110, 24);
            this.comboBox_PointName.TabIndex = 0;
            this.comboBox_PointName.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_PointName.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.PointName;
            this.comboBox_PointName.UseSIP_NTKeyPad = true;
            // 
            // label_BSName
            // 
            this.label_BSName.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_BSName.Location = new System.Drawing.Point(10, 65);
            this.label_BSName.Name = "label_BSName";
            this.label_BSName.Size = new System.Drawing.Size(100, 20);
            this.label_BSName.Text = "後視点：";
            // 
            // label_InstrumentHeight
            // 
            this.label_InstrumentHeight.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_InstrumentHeight.Location = new System.Drawing.Point(10, 37);
            this.label_InstrumentHeight.Name = "label_InstrumentHeight";
            this.label_InstrumentHeight.Size = new System.Drawing.Size(100, 20);
            this.label_InstrumentHeight.Text = "器械高：";
            // 
            // label_PointName
            // 
            this.label_PointName.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_PointName.Location = new System.Drawing.Point(10, 9);
            this.label_PointName.Name = "label_PointName";
            this.label_PointName.Size = new System.Drawing.Size(100, 20);
            this.label_PointName.Text = "器械点名：";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage_Station);
            this.tabControl.Controls.Add(this.tabPage_Wether);
            this.tabControl.Controls.Add(this.tabPage_Opeation);
            this.tabControl.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(318, 181);
            this.tabControl.TabIndex = 3;
            // 
            // TsuikaiStationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Prev;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Next;
            this.ClientSize = new System.Drawing.Size(320, 214);
            this.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.HelpContents = "surv_tsuikai_stnset";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.MenuItemEndString = "この観測の終了";
            this.MenuItemEndVisible = true;
            this.Name = "TsuikaiStationForm";
            this.PanelBottom = false;
            this.Text = "対回観測";
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_Next_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.tabPage_Opeation.ResumeLayout(false);
            this.tabPage_Wether.ResumeLayout(false);
            this.tabPage_Station.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage_Station;
        private System.Windows.Forms.TabPage tabPage_Wether;
        private System.Windows.Forms.TabPage tabPage_Opeation;
        private System.Windows.Forms.Label label_PointName;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_IH;
        private System.Windows.Forms.Label label_InstrumentHeight;
        private System.Windows.Forms.Label label_BSName;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Wether;
        private System.Windows.Forms.Label label_Wether;
        private System.Windows.Forms.Label label_Pressure;
        private System.Windows.Forms.Label label_Temperature;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Wind;
        private System.Windows.Forms.Label label_Wind;
        private System.Windows.Forms.Label label_ModelName;
        private ObveDex.Mobile.UIParts.TextBoxString textBox_SerialNo;
        private System.Windows.Forms.Label label_SerialNo;
        private ObveDex.Mobile.UIParts.TextBoxString textBox_ModelName;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_EccentricPnt;
        private System.Windows.Forms.Label label_EccentricPnt;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Worker;
        private System.Windows.Forms.Label label_Operator;
        private ObveDex.Mobile.Communications.TSControl tsControl;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_PointName;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_BSName;
        private ObveDex.Mobile.UIParts.ComboBoxTemperature comboBox_Temperature;
        private ObveDex.Mobile.UIParts.ComboBoxPressure comboBox_Pressure;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_PPM;
        private System.Windows.Forms.Label label_PPM;
    }
}
