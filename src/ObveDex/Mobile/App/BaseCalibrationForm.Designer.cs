using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
    partial class BaseCalibrationForm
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
            this.label_Message = new System.Windows.Forms.Label();
            this.label_TitleX = new System.Windows.Forms.Label();
            this.label_TitleV = new System.Windows.Forms.Label();
            this.label_TitleH = new System.Windows.Forms.Label();
            this.label_TitleY = new System.Windows.Forms.Label();
            this.label_DataX = new System.Windows.Forms.Label();
            this.label_DataY = new System.Windows.Forms.Label();
            this.label_DataV = new System.Windows.Forms.Label();
            this.label_DataH = new System.Windows.Forms.Label();
            this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
            this.pictureBox_TitleX = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.pictureBox_TitleY = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.pictureBox_TitleV = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.pictureBox_TitleH = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.pictureBox_LaserPointer = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.pictureBox_BattRight = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.pictureBox_BattLeft = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.pictureBox_BattEx = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox_Mes
            // 
            this.pictureBox_Mes.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            // 
            // textBox_Mes
            // 
            this.textBox_Mes.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.textBox_Mes.Size = new System.Drawing.Size(286, 26);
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
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Location = new System.Drawing.Point(0, 138);
            this.panel_Bottom.Size = new System.Drawing.Size(318, 30);
            // 
            // panel_Button
            // 
            this.panel_Button.Location = new System.Drawing.Point(0, 183);
            this.panel_Button.Size = new System.Drawing.Size(164, 32);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.pictureBox_BattEx);
            this.panel_Top.Controls.Add(this.pictureBox_BattLeft);
            this.panel_Top.Controls.Add(this.pictureBox_BattRight);
            this.panel_Top.Controls.Add(this.pictureBox_LaserPointer);
            this.panel_Top.Controls.Add(this.pictureBox_TitleH);
            this.panel_Top.Controls.Add(this.pictureBox_TitleV);
            this.panel_Top.Controls.Add(this.pictureBox_TitleY);
            this.panel_Top.Controls.Add(this.pictureBox_TitleX);
            this.panel_Top.Controls.Add(this.label_DataH);
            this.panel_Top.Controls.Add(this.label_DataV);
            this.panel_Top.Controls.Add(this.label_DataY);
            this.panel_Top.Controls.Add(this.label_DataX);
            this.panel_Top.Controls.Add(this.label_TitleY);
            this.panel_Top.Controls.Add(this.label_TitleH);
            this.panel_Top.Controls.Add(this.label_TitleV);
            this.panel_Top.Controls.Add(this.label_TitleX);
            this.panel_Top.Controls.Add(this.label_Message);
            this.panel_Top.Size = new System.Drawing.Size(318, 136);
            // 
            // label_Message
            // 
            this.label_Message.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_Message.Location = new System.Drawing.Point(0, 0);
            this.label_Message.Name = "label_Message";
            this.label_Message.Size = new System.Drawing.Size(290, 20);
            this.label_Message.Text = "0点調整";
            // 
            // label_TitleX
            // 
            this.label_TitleX.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
            this.label_TitleX.Location = new System.Drawing.Point(5, 24);
            this.label_TitleX.Name = "label_TitleX";
            this.label_TitleX.Size = new System.Drawing.Size(28, 26);
            this.label_TitleX.Text = "1";
            // 
            // label_TitleV
            // 
            this.label_TitleV.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
            this.label_TitleV.Location = new System.Drawing.Point(5, 60);
            this.label_TitleV.Name = "label_TitleV";
            this.label_TitleV.Size = new System.Drawing.Size(42, 26);
            this.label_TitleV.Text = "1";
            // 
            // label_TitleH
            // 
            this.label_TitleH.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
            this.label_TitleH.Location = new System.Drawing.Point(5, 96);
            this.label_TitleH.Name = "label_TitleH";
            this.label_TitleH.Size = new System.Drawing.Size(44, 26);
            this.label_TitleH.Text = "1";
            // 
            // label_TitleY
            // 
            this.label_TitleY.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
            this.label_TitleY.Location = new System.Drawing.Point(145, 24);
            this.label_TitleY.Name = "label_TitleY";
            this.label_TitleY.Size = new System.Drawing.Size(28, 26);
            this.label_TitleY.Text = "1";
            // 
            // label_DataX
            // 
            this.label_DataX.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
            this.label_DataX.Location = new System.Drawing.Point(75, 20);
            this.label_DataX.Name = "label_DataX";
            this.label_DataX.Size = new System.Drawing.Size(70, 30);
            this.label_DataX.Text = "1";
            // 
            // label_DataY
            // 
            this.label_DataY.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
            this.label_DataY.Location = new System.Drawing.Point(215, 20);
            this.label_DataY.Name = "label_DataY";
            this.label_DataY.Size = new System.Drawing.Size(70, 30);
            this.label_DataY.Text = "1";
            // 
            // label_DataV
            // 
            this.label_DataV.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
            this.label_DataV.Location = new System.Drawing.Point(75, 56);
            this.label_DataV.Name = "label_DataV";
            this.label_DataV.Size = new System.Drawing.Size(200, 30);
            this.label_DataV.Text = "1";
            // 
            // label_DataH
            // 
            this.label_DataH.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
            this.label_DataH.Location = new System.Drawing.Point(75, 92);
            this.label_DataH.Name = "label_DataH";
            this.label_DataH.Size = new System.Drawing.Size(200, 30);
            this.label_DataH.Text = "1";
            // 
            // tsControl
            // 
            this.tsControl.LaserPointerChanged += new System.EventHandler(this.tsControl_LaserPointerChanged);
            this.tsControl.BatteryChanged += new System.EventHandler(this.tsControl_BatteryChanged);
            // 
            // pictureBox_TitleX
            // 
            this.pictureBox_TitleX.Location = new System.Drawing.Point(31, 24);
            this.pictureBox_TitleX.Name = "pictureBox_TitleX";
            this.pictureBox_TitleX.Size = new System.Drawing.Size(25, 25);
            this.pictureBox_TitleX.TabIndex = 9;
            // 
            // pictureBox_TitleY
            // 
            this.pictureBox_TitleY.Location = new System.Drawing.Point(171, 24);
            this.pictureBox_TitleY.Name = "pictureBox_TitleY";
            this.pictureBox_TitleY.Size = new System.Drawing.Size(25, 25);
            this.pictureBox_TitleY.TabIndex = 10;
            // 
            // pictureBox_TitleV
            // 
            this.pictureBox_TitleV.Location = new System.Drawing.Point(45, 60);
            this.pictureBox_TitleV.Name = "pictureBox_TitleV";
            this.pictureBox_TitleV.Size = new System.Drawing.Size(25, 25);
            this.pictureBox_TitleV.TabIndex = 11;
            // 
            // pictureBox_TitleH
            // 
            this.pictureBox_TitleH.Location = new System.Drawing.Point(47, 96);
            this.pictureBox_TitleH.Name = "pictureBox_TitleH";
            this.pictureBox_TitleH.Size = new System.Drawing.Size(25, 25);
            this.pictureBox_TitleH.TabIndex = 12;
            // 
            // pictureBox_LaserPointer
            // 
            this.pictureBox_LaserPointer.Location = new System.Drawing.Point(294, 0);
            this.pictureBox_LaserPointer.Name = "pictureBox_LaserPointer";
            this.pictureBox_LaserPointer.Size = new System.Drawing.Size(24, 24);
            this.pictureBox_LaserPointer.TabIndex = 8;
            this.pictureBox_LaserPointer.Click += new System.EventHandler(this.pictureBox_LaserPointer_Click);
            // 
            // pictureBox_BattRight
            // 
            this.pictureBox_BattRight.Location = new System.Drawing.Point(294, 84);
            this.pictureBox_BattRight.Name = "pictureBox_BattRight";
            this.pictureBox_BattRight.Size = new System.Drawing.Size(24, 24);
            this.pictureBox_BattRight.TabIndex = 16;
            // 
            // pictureBox_BattLeft
            // 
            this.pictureBox_BattLeft.Location = new System.Drawing.Point(294, 60);
            this.pictureBox_BattLeft.Name = "pictureBox_BattLeft";
            this.pictureBox_BattLeft.Size = new System.Drawing.Size(24, 24);
            this.pictureBox_BattLeft.TabIndex = 17;
            // 
            // pictureBox_BattEx
            // 
            this.pictureBox_BattEx.Location = new System.Drawing.Point(294, 108);
            this.pictureBox_BattEx.Name = "pictureBox_BattEx";
            this.pictureBox_BattEx.Size = new System.Drawing.Size(24, 24);
            this.pictureBox_BattEx.TabIndex = 18;
            // 
            // BaseCalibrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Close;
            this.ClientSize = new System.Drawing.Size(318, 215);
            this.HelpContents = "init_tilt";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.MenuItemEndVisible = true;
            this.Name = "BaseCalibrationForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected Label label_Message;
        protected Label label_DataH;
        protected Label label_DataV;
        protected Label label_DataY;
        protected Label label_DataX;
        protected Label label_TitleY;
        protected Label label_TitleH;
        protected Label label_TitleV;
        protected Label label_TitleX;

        protected ObveDex.Mobile.Communications.TSControl tsControl;

        protected ObveDex.Mobile.UIParts.BasePictureBox pictureBox_TitleX;
        protected ObveDex.Mobile.UIParts.BasePictureBox pictureBox_TitleH;
        protected ObveDex.Mobile.UIParts.BasePictureBox pictureBox_TitleV;
        protected ObveDex.Mobile.UIParts.BasePictureBox pictureBox_TitleY;
        private ObveDex.Mobile.UIParts.BasePictureBox pictureBox_LaserPointer;

        private ObveDex.Mobile.UIParts.BasePictureBox pictureBox_BattEx;
        private ObveDex.Mobile.UIParts.BasePictureBox pictureBox_BattLeft;
        private ObveDex.Mobile.UIParts.BasePictureBox pictureBox_BattRight;

        internal const int ConstTilteRange = 1000;
        internal const int ConstTilteResultRange = 180;
        internal const int ConstACVRange = 180;
        internal const int ConstACHRange = 30;
        internal const int ConstHAxRange = 30;
        internal const int ConstdHARange = 15;
    }
}
