namespace ObveDex.Mobile.App
{
    partial class BaseHardBubbleLevelForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseHardBubbleLevelForm));
            this.trackBar_LaserPlummet = new System.Windows.Forms.TrackBar();
            this.label_TiltX = new System.Windows.Forms.Label();
            this.label_TiltY = new System.Windows.Forms.Label();
            this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
            this.pictureBox = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.label_Laser = new System.Windows.Forms.Label();
            this.pictureBox_Scale = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.label_Scale = new System.Windows.Forms.Label();
            this.groupBox = new ObveDex.Mobile.UIParts.BaseGroupBox();
            this.radioButton_1 = new System.Windows.Forms.RadioButton();
            this.radioButton_2 = new System.Windows.Forms.RadioButton();
            this.radioButton_Off = new System.Windows.Forms.RadioButton();
            this.label_LaserOff = new System.Windows.Forms.Label();
            this.panel_Bubble = new System.Windows.Forms.Panel();
            this.label_TiltYOff = new System.Windows.Forms.Label();
            this.label_TiltXOff = new System.Windows.Forms.Label();
            this.pictureBoxArrowR = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.pictureBoxArrowL = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.pictureBoxArrowU = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.panel_Bubble.SuspendLayout();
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
            this.panel_Top.Controls.Add(this.panel_Bubble);
            this.panel_Top.Controls.Add(this.radioButton_Off);
            this.panel_Top.Controls.Add(this.radioButton_2);
            this.panel_Top.Controls.Add(this.radioButton_1);
            this.panel_Top.Controls.Add(this.groupBox);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // trackBar_LaserPlummet
            // 
            this.trackBar_LaserPlummet.LargeChange = 1;
            resources.ApplyResources(this.trackBar_LaserPlummet, "trackBar_LaserPlummet");
            this.trackBar_LaserPlummet.Maximum = 4;
            this.trackBar_LaserPlummet.Name = "trackBar_LaserPlummet";
            this.trackBar_LaserPlummet.ValueChanged += new System.EventHandler(this.trackBar_LaserPlummet_ValueChanged);
            // 
            // label_TiltX
            // 
            resources.ApplyResources(this.label_TiltX, "label_TiltX");
            this.label_TiltX.Name = "label_TiltX";
            // 
            // label_TiltY
            // 
            resources.ApplyResources(this.label_TiltY, "label_TiltY");
            this.label_TiltY.Name = "label_TiltY";
            // 
            // tsControl
            // 
            this.tsControl.SynchronizationObject = this;
            this.tsControl.TiltChanged += new System.EventHandler(this.tsControl_TiltChanged);
            // 
            // pictureBox
            // 
            this.pictureBox.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.OnPaintEvent += new ObveDex.Mobile.UIParts.BasePictureBox.MyEventHandler(this.pictureBox_OnPaintEvent);
            // 
            // label_Laser
            // 
            resources.ApplyResources(this.label_Laser, "label_Laser");
            this.label_Laser.Name = "label_Laser";
            // 
            // pictureBox_Scale
            // 
            this.pictureBox_Scale.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pictureBox_Scale, "pictureBox_Scale");
            this.pictureBox_Scale.Name = "pictureBox_Scale";
            // 
            // label_Scale
            // 
            resources.ApplyResources(this.label_Scale, "label_Scale");
            this.label_Scale.Name = "label_Scale";
            // 
            // groupBox
            // 
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            // 
            // radioButton_1
            // 
            resources.ApplyResources(this.radioButton_1, "radioButton_1");
            this.radioButton_1.Name = "radioButton_1";
            this.radioButton_1.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton_2
            // 
            resources.ApplyResources(this.radioButton_2, "radioButton_2");
            this.radioButton_2.Name = "radioButton_2";
            this.radioButton_2.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton_Off
            // 
            resources.ApplyResources(this.radioButton_Off, "radioButton_Off");
            this.radioButton_Off.Name = "radioButton_Off";
            this.radioButton_Off.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // label_LaserOff
            // 
            resources.ApplyResources(this.label_LaserOff, "label_LaserOff");
            this.label_LaserOff.Name = "label_LaserOff";
            // 
            // panel_Bubble
            // 
            this.panel_Bubble.BackColor = System.Drawing.Color.White;
            this.panel_Bubble.Controls.Add(this.label_TiltYOff);
            this.panel_Bubble.Controls.Add(this.label_TiltXOff);
            this.panel_Bubble.Controls.Add(this.trackBar_LaserPlummet);
            this.panel_Bubble.Controls.Add(this.label_Laser);
            this.panel_Bubble.Controls.Add(this.label_LaserOff);
            this.panel_Bubble.Controls.Add(this.label_Scale);
            this.panel_Bubble.Controls.Add(this.pictureBox_Scale);
            this.panel_Bubble.Controls.Add(this.label_TiltX);
            this.panel_Bubble.Controls.Add(this.label_TiltY);
            this.panel_Bubble.Controls.Add(this.pictureBox);
            this.panel_Bubble.Controls.Add(this.pictureBoxArrowR);
            this.panel_Bubble.Controls.Add(this.pictureBoxArrowL);
            this.panel_Bubble.Controls.Add(this.pictureBoxArrowU);
            resources.ApplyResources(this.panel_Bubble, "panel_Bubble");
            this.panel_Bubble.Name = "panel_Bubble";
            // 
            // label_TiltYOff
            // 
            resources.ApplyResources(this.label_TiltYOff, "label_TiltYOff");
            this.label_TiltYOff.Name = "label_TiltYOff";
            // 
            // label_TiltXOff
            // 
            resources.ApplyResources(this.label_TiltXOff, "label_TiltXOff");
            this.label_TiltXOff.Name = "label_TiltXOff";
            // 
            // pictureBoxArrowR
            // 
            this.pictureBoxArrowR.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pictureBoxArrowR, "pictureBoxArrowR");
            this.pictureBoxArrowR.Name = "pictureBoxArrowR";
            // 
            // pictureBoxArrowL
            // 
            this.pictureBoxArrowL.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pictureBoxArrowL, "pictureBoxArrowL");
            this.pictureBoxArrowL.Name = "pictureBoxArrowL";
            // 
            // pictureBoxArrowU
            // 
            this.pictureBoxArrowU.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pictureBoxArrowU, "pictureBoxArrowU");
            this.pictureBoxArrowU.Name = "pictureBoxArrowU";
            // 
            // BaseHardBubbleLevelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.None;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "sett_hard_buble";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.MaximizeBox = false;
            this.Name = "BaseHardBubbleLevelForm";
            this.PanelBottom = false;
            this.PanelButton = false;
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.form_KeyUp);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.panel_Bubble.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        protected ObveDex.Mobile.Communications.TSControl tsControl;
        protected System.Windows.Forms.RadioButton radioButton_Off;
        protected System.Windows.Forms.RadioButton radioButton_2;
        protected System.Windows.Forms.RadioButton radioButton_1;
        protected ObveDex.Mobile.UIParts.BaseGroupBox groupBox;
        protected System.Windows.Forms.Panel panel_Bubble;
        protected ObveDex.Mobile.UIParts.BasePictureBox pictureBox;
        protected System.Windows.Forms.Label label_Scale;
        protected ObveDex.Mobile.UIParts.BasePictureBox pictureBox_Scale;
        protected System.Windows.Forms.Label label_Laser;
        protected System.Windows.Forms.Label label_TiltY;
        protected System.Windows.Forms.Label label_TiltX;
        protected System.Windows.Forms.TrackBar trackBar_LaserPlummet;
        protected System.Windows.Forms.Label label_LaserOff;
        protected System.Windows.Forms.Label label_TiltYOff;
        protected System.Windows.Forms.Label label_TiltXOff;
        protected ObveDex.Mobile.UIParts.BasePictureBox pictureBoxArrowU;
        protected ObveDex.Mobile.UIParts.BasePictureBox pictureBoxArrowR;
        protected ObveDex.Mobile.UIParts.BasePictureBox pictureBoxArrowL;
    }
}
