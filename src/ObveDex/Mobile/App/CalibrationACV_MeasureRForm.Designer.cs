using System;
using System.Windows.Forms;
using System.Drawing;
using ObveDex.Mobile.UIParts;
namespace ObveDex.Mobile.App
{
	partial class CalibrationACV_MeasureRForm
	{
		private System.ComponentModel.IContainer components = null;
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region コンポーネント デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// label_Message
			// 
			this.label_Message.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			// 
			// label_DataH
			// 
			this.label_DataH.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
			this.label_DataH.Text = "  0ﾟ00'00\"";
            // 
            // label_DataV
            // 
            this.label_DataV.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
			this.label_DataV.Text = "  0ﾟ00'00\"";
            // 
            // label_DataY
            // 
            this.label_DataY.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
			this.label_DataY.Text = "0\"";
            // 
            // label_DataX
            // 
            this.label_DataX.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
			this.label_DataX.Text = "0\"";
            // 
            // label_TitleY
            // 
            this.label_TitleY.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
			this.label_TitleY.Size = new System.Drawing.Size(28, 26);
			this.label_TitleY.Text = "Yl";
            // 
            // label_TitleH
            // 
            this.label_TitleH.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
			this.label_TitleH.Size = new System.Drawing.Size(44, 26);
			this.label_TitleH.Text = "HAl";
            // 
            // label_TitleV
            // 
            this.label_TitleV.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
			this.label_TitleV.Size = new System.Drawing.Size(42, 26);
			this.label_TitleV.Text = "VAl";
            // 
            // label_TitleX
            // 
            this.label_TitleX.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
			this.label_TitleX.Size = new System.Drawing.Size(28, 26);
			this.label_TitleX.Text = "Xl";
            // 
            // pictureBox_TitleH
            // 
            this.pictureBox_TitleH.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.pictureBox_TitleH.Location = new System.Drawing.Point(47, 96);
            // 
            // pictureBox_TitleV
            // 
            this.pictureBox_TitleV.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.pictureBox_TitleV.Location = new System.Drawing.Point(45, 60);
            // 
            // pictureBox_TitleY
            // 
            this.pictureBox_TitleY.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.pictureBox_TitleY.Location = new System.Drawing.Point(171, 24);
            // 
            // pictureBox_TitleX
            // 
            this.pictureBox_TitleX.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.pictureBox_TitleX.Location = new System.Drawing.Point(31, 24);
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
            // 
            // CalibrationACV_MeasureRForm
            // 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(318, 215);
			this.FaceDirection = BaseCalibrationMeasureForm.FaceDirectionType.Face1;
			this.Name = "CalibrationACV_MeasureRForm";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.Face2ButtonOKClick += new System.EventHandler(this.face2_ButtonOK_Click);
			this.ButtonLeftClick += new System.EventHandler(this.form_Button_DebugClick);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
