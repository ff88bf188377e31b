namespace ObveDex.Mobile.App
{
    partial class CreateRoad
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.comboBox_RoadName = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_Design = new System.Windows.Forms.Label();
            this.label_RoadName = new System.Windows.Forms.Label();
            this.comboBoxPitch = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.textBox_explain = new System.Windows.Forms.TextBox();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.comboBoxPitch);
            this.panel_Top.Controls.Add(this.comboBox_RoadName);
            this.panel_Top.Controls.Add(this.label_Design);
            this.panel_Top.Controls.Add(this.label_RoadName);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.textBox_explain);
            // 
            // panel_Button
            // 
            this.panel_Button.Visible = false;
            // 
            // comboBox_RoadName
            // 
            this.comboBox_RoadName.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_RoadName.JobDepend = true;
            this.comboBox_RoadName.Location = new System.Drawing.Point(100, 12);
            this.comboBox_RoadName.Name = "comboBox_RoadName";
            this.comboBox_RoadName.Size = new System.Drawing.Size(305, 26);
            this.comboBox_RoadName.TabIndex = 0;
            // 
            // label_Design
            // 
            this.label_Design.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_Design.Location = new System.Drawing.Point(15, 43);
            this.label_Design.Name = "label_Design";
            this.label_Design.Size = new System.Drawing.Size(77, 20);
            this.label_Design.TabIndex = 2;
            this.label_Design.Text = "ﾋﾟｯﾁ:";
            // 
            // label_RoadName
            // 
            this.label_RoadName.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_RoadName.Location = new System.Drawing.Point(15, 15);
            this.label_RoadName.Name = "label_RoadName";
            this.label_RoadName.Size = new System.Drawing.Size(77, 20);
            this.label_RoadName.TabIndex = 3;
            this.label_RoadName.Text = "路線名:";
            // 
            // comboBoxPitch
            // 
            this.comboBoxPitch.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBoxPitch.Location = new System.Drawing.Point(100, 41);
            this.comboBoxPitch.Max = 999.99;
            this.comboBoxPitch.Min = 0.001;
            this.comboBoxPitch.Name = "comboBoxPitch";
            this.comboBoxPitch.Size = new System.Drawing.Size(178, 26);
            this.comboBoxPitch.TabIndex = 1;
            // 
            // textBox_explain
            // 
            this.textBox_explain.Location = new System.Drawing.Point(0, 0);
            this.textBox_explain.Multiline = true;
            this.textBox_explain.Name = "textBox_explain";
            this.textBox_explain.ReadOnly = true;
            this.textBox_explain.Size = new System.Drawing.Size(632, 30);
            this.textBox_explain.TabIndex = 0;
            this.textBox_explain.TabStop = false;
            // 
            // CreateRoad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.HelpContents = "road_new";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.Name = "CreateRoad";
            this.SIPEntType = ObveDex.Mobile.UIParts.SIPEntType.MoveNextControl;
            this.Text = "路線情報";
            this.ButtonOKClick += new System.EventHandler(this.CreateRoad_ButtonOKClick);
            this.ButtonCancelClick += new System.EventHandler(this.CreateRoad_ButtonCancelClick);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Bottom.PerformLayout();
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_RoadName;
        private System.Windows.Forms.Label label_Design;
        private System.Windows.Forms.Label label_RoadName;
        private System.Windows.Forms.TextBox textBox_explain;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBoxPitch;
    }
}
