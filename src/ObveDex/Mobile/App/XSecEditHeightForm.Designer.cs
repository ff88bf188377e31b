namespace ObveDex.Mobile.App
{
    partial class XSecEditHeightForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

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
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox = new ObveDex.Mobile.UIParts.BaseGroupBox();
            this.label_Height = new System.Windows.Forms.Label();
            this.comboBox_HeightInput = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.label_Length = new System.Windows.Forms.Label();
            this.comboBox_Length = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.label_HeightCenter = new System.Windows.Forms.Label();
            this.comboBox_HeightBuff = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox_Mes
            // 
            this.pictureBox_Mes.Font = new System.Drawing.Font("Arial", 10F);
            // 
            // textBox_Mes
            // 
            this.textBox_Mes.Font = new System.Drawing.Font("Tahoma", 9F);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.comboBox_HeightBuff);
            this.panel_Top.Controls.Add(this.label_HeightCenter);
            this.panel_Top.Controls.Add(this.comboBox_Length);
            this.panel_Top.Controls.Add(this.label_Length);
            this.panel_Top.Controls.Add(this.comboBox_HeightInput);
            this.panel_Top.Controls.Add(this.label_Height);
            this.panel_Top.Controls.Add(this.groupBox);
            // 
            // panel_Button
            // 
            this.panel_Button.Location = new System.Drawing.Point(0, 421);
            // 
            // groupBox
            // 
            this.groupBox.Font = new System.Drawing.Font("Tahoma", 11F);
            this.groupBox.Location = new System.Drawing.Point(4, 6);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(312, 136);
            this.groupBox.TabIndex = 18;
            this.groupBox.TabStop = false;
            this.groupBox.Title = "杭標高設定";
            // 
            // label_Height
            // 
            this.label_Height.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_Height.Location = new System.Drawing.Point(21, 33);
            this.label_Height.Name = "label_Height";
            this.label_Height.Size = new System.Drawing.Size(120, 20);
            this.label_Height.TabIndex = 17;
            this.label_Height.Text = "標高:";
            // 
            // comboBox_HeightInput
            // 
            this.comboBox_HeightInput.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_HeightInput.Location = new System.Drawing.Point(155, 28);
            this.comboBox_HeightInput.Name = "comboBox_HeightInput";
            this.comboBox_HeightInput.Size = new System.Drawing.Size(120, 26);
            this.comboBox_HeightInput.TabIndex = 2;
            // 
            // label_Length
            // 
            this.label_Length.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_Length.Location = new System.Drawing.Point(21, 64);
            this.label_Length.Name = "label_Length";
            this.label_Length.Size = new System.Drawing.Size(120, 20);
            this.label_Length.TabIndex = 16;
            this.label_Length.Text = "距離:";
            // 
            // comboBox_Length
            // 
            this.comboBox_Length.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Length.Location = new System.Drawing.Point(155, 61);
            this.comboBox_Length.Name = "comboBox_Length";
            this.comboBox_Length.Null = true;
            this.comboBox_Length.Size = new System.Drawing.Size(120, 26);
            this.comboBox_Length.TabIndex = 5;
            // 
            // label_HeightCenter
            // 
            this.label_HeightCenter.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_HeightCenter.Location = new System.Drawing.Point(21, 95);
            this.label_HeightCenter.Name = "label_HeightCenter";
            this.label_HeightCenter.Size = new System.Drawing.Size(120, 20);
            this.label_HeightCenter.TabIndex = 15;
            this.label_HeightCenter.Text = "ｾﾝﾀｰ杭標高:";
            // 
            // comboBox_HeightBuff
            // 
            this.comboBox_HeightBuff.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_HeightBuff.Location = new System.Drawing.Point(155, 94);
            this.comboBox_HeightBuff.Name = "comboBox_HeightBuff";
            this.comboBox_HeightBuff.Null = true;
            this.comboBox_HeightBuff.Size = new System.Drawing.Size(120, 26);
            this.comboBox_HeightBuff.TabIndex = 14;
            // 
            // XSecEditHeightForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.HelpContents = "surv_xsect_editlev";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.MenuItemEndVisible = true;
            this.Name = "XSecEditHeightForm";
            this.Text = "横断観測(標高編集)";
            this.ButtonOKClick += new System.EventHandler(this.button_Update_Click);
            this.ButtonCancelClick += new System.EventHandler(this.button_Close_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Bottom.PerformLayout();
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ObveDex.Mobile.UIParts.BaseGroupBox groupBox;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_Length;
        private System.Windows.Forms.Label label_Length;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_HeightInput;
        private System.Windows.Forms.Label label_Height;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_HeightBuff;
        private System.Windows.Forms.Label label_HeightCenter;
    }
}
