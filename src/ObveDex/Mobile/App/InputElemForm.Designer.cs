namespace ObveDex.Mobile.App
{
    partial class InputElemForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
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

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label_R = new System.Windows.Forms.Label();
            this.comboBox_R = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_PT = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.button_Map = new ObveDex.Mobile.UIParts.BaseButton();
            this.label_PT = new System.Windows.Forms.Label();
            this.button_List = new ObveDex.Mobile.UIParts.BaseButton();
            this.label_R2 = new System.Windows.Forms.Label();
            this.comboBox_R2 = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.label_A = new System.Windows.Forms.Label();
            this.comboBox_A = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButton_CW = new System.Windows.Forms.RadioButton();
            this.radioButton_CCW = new System.Windows.Forms.RadioButton();
            this.radioButton_Clothoid = new System.Windows.Forms.RadioButton();
            this.radioButton_Curve = new System.Windows.Forms.RadioButton();
            this.radioButton_Line = new System.Windows.Forms.RadioButton();
            this.comboBox_R1 = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            this.button_First.TabIndex = 12;
            this.button_First.Text = "終了";
            this.button_First.Visible = true;
            this.button_First.Click += new System.EventHandler(this.button_Finish_Click);
            // 
            // button_Second
            // 
            this.button_Second.Enabled = false;
            this.button_Second.TabIndex = 13;
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.comboBox_R2);
            this.panel_Top.Controls.Add(this.comboBox_A);
            this.panel_Top.Controls.Add(this.comboBox_R1);
            this.panel_Top.Controls.Add(this.label_R2);
            this.panel_Top.Controls.Add(this.label_A);
            this.panel_Top.Controls.Add(this.label_R);
            this.panel_Top.Controls.Add(this.comboBox_R);
            this.panel_Top.Controls.Add(this.panel1);
            this.panel_Top.Controls.Add(this.radioButton_Clothoid);
            this.panel_Top.Controls.Add(this.radioButton_Curve);
            this.panel_Top.Controls.Add(this.radioButton_Line);
            this.panel_Top.Controls.Add(this.comboBox_PT);
            this.panel_Top.Controls.Add(this.button_Map);
            this.panel_Top.Controls.Add(this.label_PT);
            this.panel_Top.Controls.Add(this.button_List);
            this.panel_Top.Size = new System.Drawing.Size(376, 203);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Location = new System.Drawing.Point(382, 24);
            this.panel_Bottom.Size = new System.Drawing.Size(161, 100);
            this.panel_Bottom.Visible = false;
            // 
            // panel_ButtonOK
            // 
            this.panel_ButtonOK.Location = new System.Drawing.Point(390, 237);
            this.panel_Button.Location = new System.Drawing.Point(1, 238);
            this.panel_Button.Size = new System.Drawing.Size(386, 32);
            // 
            // label_R
            // 
            this.label_R.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_R.Location = new System.Drawing.Point(15, 100);
            this.label_R.Name = "label_R";
            this.label_R.Size = new System.Drawing.Size(119, 20);
            this.label_R.TabIndex = 13;
            this.label_R.Text = "label1";
            // 
            // comboBox_R
            // 
            this.comboBox_R.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_R.JobDepend = true;
            this.comboBox_R.Location = new System.Drawing.Point(140, 98);
            this.comboBox_R.Max = 999999.99D;
            this.comboBox_R.Min = 0D;
            this.comboBox_R.Name = "comboBox_R";
            this.comboBox_R.Size = new System.Drawing.Size(160, 26);
            this.comboBox_R.TabIndex = 8;
            this.comboBox_R.Unit = false;
            // 
            // comboBox_PT
            // 
            this.comboBox_PT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PT.JobDepend = true;
            this.comboBox_PT.Location = new System.Drawing.Point(140, 13);
            this.comboBox_PT.Name = "comboBox_PT";
            this.comboBox_PT.Null = true;
            this.comboBox_PT.Size = new System.Drawing.Size(116, 26);
            this.comboBox_PT.TabIndex = 0;
            this.comboBox_PT.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            this.comboBox_PT.SelectedIndexChanged += new System.EventHandler(this.comboBox_PT_SelectedIndexChanged);
            // 
            // button_Map
            // 
            this.button_Map.Font = new System.Drawing.Font("Tahoma", 11F);
            this.button_Map.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            this.button_Map.Location = new System.Drawing.Point(310, 13);
            this.button_Map.Name = "button_Map";
            this.button_Map.Size = new System.Drawing.Size(62, 26);
            this.button_Map.Text = "マップ";
            this.button_Map.TabIndex = 0;
            this.button_Map.TabStop = false;
            this.button_Map.Click += new System.EventHandler(this.button_Map_Click);
            // 
            // label_PT
            // 
            this.label_PT.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_PT.Location = new System.Drawing.Point(15, 15);
            this.label_PT.Name = "label_PT";
            this.label_PT.Size = new System.Drawing.Size(90, 20);
            this.label_PT.TabIndex = 15;
            this.label_PT.Text = "終了主要点:";
            // 
            // button_List
            // 
            this.button_List.Font = new System.Drawing.Font("Tahoma", 11F);
            this.button_List.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            this.button_List.Location = new System.Drawing.Point(258, 13);
            this.button_List.Name = "button_List";
            this.button_List.Size = new System.Drawing.Size(50, 26);
            this.button_List.Text = "一覧";
            this.button_List.TabIndex = 0;
            this.button_List.TabStop = false;
            this.button_List.Click += new System.EventHandler(this.button_List_Click);
            // 
            // label_R2
            // 
            this.label_R2.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_R2.Location = new System.Drawing.Point(15, 156);
            this.label_R2.Name = "label_R2";
            this.label_R2.Size = new System.Drawing.Size(119, 20);
            this.label_R2.TabIndex = 11;
            this.label_R2.Text = "終了半径(R2):";
            // 
            // comboBox_R2
            // 
            this.comboBox_R2.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_R2.JobDepend = true;
            this.comboBox_R2.Location = new System.Drawing.Point(140, 154);
            this.comboBox_R2.Max = 999999.99D;
            this.comboBox_R2.Min = 0D;
            this.comboBox_R2.Name = "comboBox_R2";
            this.comboBox_R2.Size = new System.Drawing.Size(160, 26);
            this.comboBox_R2.TabIndex = 10;
            this.comboBox_R2.Unit = false;
            // 
            // label_A
            // 
            this.label_A.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_A.Location = new System.Drawing.Point(15, 128);
            this.label_A.Name = "label_A";
            this.label_A.Size = new System.Drawing.Size(119, 20);
            this.label_A.TabIndex = 12;
            this.label_A.Text = "ﾊﾟﾗﾒｰﾀ(A):";
            // 
            // comboBox_A
            // 
            this.comboBox_A.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_A.JobDepend = true;
            this.comboBox_A.Location = new System.Drawing.Point(140, 126);
            this.comboBox_A.Min = 0D;
            this.comboBox_A.Name = "comboBox_A";
            this.comboBox_A.Size = new System.Drawing.Size(160, 26);
            this.comboBox_A.TabIndex = 9;
            this.comboBox_A.Unit = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButton_CW);
            this.panel1.Controls.Add(this.radioButton_CCW);
            this.panel1.Location = new System.Drawing.Point(15, 65);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(280, 28);
            this.panel1.TabIndex = 14;
            // 
            // radioButton_CW
            // 
            this.radioButton_CW.Checked = true;
            this.radioButton_CW.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.radioButton_CW.Location = new System.Drawing.Point(150, 4);
            this.radioButton_CW.Name = "radioButton_CW";
            this.radioButton_CW.Size = new System.Drawing.Size(83, 20);
            this.radioButton_CW.TabIndex = 0;
            this.radioButton_CW.TabStop = true;
            this.radioButton_CW.Text = "右回り";
            // 
            // radioButton_CCW
            // 
            this.radioButton_CCW.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.radioButton_CCW.Location = new System.Drawing.Point(45, 4);
            this.radioButton_CCW.Name = "radioButton_CCW";
            this.radioButton_CCW.Size = new System.Drawing.Size(70, 20);
            this.radioButton_CCW.TabIndex = 0;
            this.radioButton_CCW.Text = "左回り";
            // 
            // radioButton_Clothoid
            // 
            this.radioButton_Clothoid.Font = new System.Drawing.Font("Tahoma", 11F);
            this.radioButton_Clothoid.Location = new System.Drawing.Point(230, 43);
            this.radioButton_Clothoid.Name = "radioButton_Clothoid";
            this.radioButton_Clothoid.Size = new System.Drawing.Size(79, 20);
            this.radioButton_Clothoid.TabIndex = 0;
            this.radioButton_Clothoid.Text = "ｸﾛｿｲﾄﾞ";
            this.radioButton_Clothoid.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton_Curve
            // 
            this.radioButton_Curve.Font = new System.Drawing.Font("Tahoma", 11F);
            this.radioButton_Curve.Location = new System.Drawing.Point(125, 43);
            this.radioButton_Curve.Name = "radioButton_Curve";
            this.radioButton_Curve.Size = new System.Drawing.Size(79, 20);
            this.radioButton_Curve.TabIndex = 0;
            this.radioButton_Curve.Text = "円弧";
            this.radioButton_Curve.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton_Line
            // 
            this.radioButton_Line.Checked = true;
            this.radioButton_Line.Font = new System.Drawing.Font("Tahoma", 11F);
            this.radioButton_Line.Location = new System.Drawing.Point(20, 43);
            this.radioButton_Line.Name = "radioButton_Line";
            this.radioButton_Line.Size = new System.Drawing.Size(70, 20);
            this.radioButton_Line.TabIndex = 0;
            this.radioButton_Line.TabStop = true;
            this.radioButton_Line.Text = "直線";
            this.radioButton_Line.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // comboBox_R1
            // 
            this.comboBox_R1.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_R1.JobDepend = true;
            this.comboBox_R1.Location = new System.Drawing.Point(140, 98);
            this.comboBox_R1.Max = 999999.99D;
            this.comboBox_R1.Min = 0D;
            this.comboBox_R1.Name = "comboBox_R1";
            this.comboBox_R1.Size = new System.Drawing.Size(160, 26);
            this.comboBox_R1.TabIndex = 8;
            this.comboBox_R1.Unit = false;
            // 
            // InputElemForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Prev;
            this.ClientSize = new System.Drawing.Size(544, 272);
            this.HelpContents = "road_input_element2";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.TsOnly;
            this.MenuItemEndString = "中心線入力を終了";
            this.MenuItemEndVisible = true;
            this.Name = "InputCenterElemForm";
            this.SIPEntType = ObveDex.Mobile.UIParts.SIPEntType.MoveNextControl;
            this.Text = "要素法";
            this.ButtonOKClick += new System.EventHandler(this.baseButtonOK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.InputCenterElemForm_ButtonCancelClick);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label_R;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_R;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_PT;
        private ObveDex.Mobile.UIParts.BaseButton button_Map;
        private System.Windows.Forms.Label label_PT;
        private ObveDex.Mobile.UIParts.BaseButton button_List;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_R2;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_A;
        private System.Windows.Forms.Label label_R2;
        private System.Windows.Forms.Label label_A;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radioButton_CW;
        private System.Windows.Forms.RadioButton radioButton_CCW;
        private System.Windows.Forms.RadioButton radioButton_Clothoid;
        private System.Windows.Forms.RadioButton radioButton_Curve;
        private System.Windows.Forms.RadioButton radioButton_Line;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_R1;
    }
}
