namespace ObveDex.Mobile.App
{
    partial class HardBubbleLevelForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HardBubbleLevelForm));
            this.panel_Bubble.SuspendLayout();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButton_Off
            // 
            this.radioButton_Off.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.radioButton_Off, "radioButton_Off");
            // 
            // radioButton_2
            // 
            this.radioButton_2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.radioButton_2, "radioButton_2");
            // 
            // radioButton_1
            // 
            this.radioButton_1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.radioButton_1, "radioButton_1");
            // 
            // groupBox
            // 
            resources.ApplyResources(this.groupBox, "groupBox");
            // 
            // pictureBox
            // 
            resources.ApplyResources(this.pictureBox, "pictureBox");
            // 
            // label_Scale
            // 
            this.label_Scale.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Scale, "label_Scale");
            // 
            // pictureBox_Scale
            // 
            resources.ApplyResources(this.pictureBox_Scale, "pictureBox_Scale");
            // 
            // label_Laser
            // 
            this.label_Laser.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Laser, "label_Laser");
            // 
            // label_TiltY
            // 
            this.label_TiltY.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_TiltY, "label_TiltY");
            // 
            // label_TiltX
            // 
            this.label_TiltX.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_TiltX, "label_TiltX");
            // 
            // trackBar_LaserPlummet
            // 
            this.trackBar_LaserPlummet.BackColor = System.Drawing.Color.White;
            // 
            // label_LaserOff
            // 
            this.label_LaserOff.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_LaserOff, "label_LaserOff");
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
            // HardBubbleLevelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "HardBubbleLevelForm";
            this.Activated += new System.EventHandler(this.form_Activated);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Bubble.ResumeLayout(false);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
