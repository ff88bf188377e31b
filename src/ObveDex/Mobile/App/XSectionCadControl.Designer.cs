namespace ObveDex.Mobile.App
{
    partial class XSectionCadControl
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label_Info;
        private System.Windows.Forms.Panel panel_Info;
        private System.Windows.Forms.Label label_Title;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Label label_XSection;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XSectionCadControl));
            this.label_Info = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer();
            this.panel_Info = new System.Windows.Forms.Panel();
            this.label_Title = new System.Windows.Forms.Label();
            this.label_XSection = new System.Windows.Forms.Label();
            this.panel_Info.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Info
            // 
            resources.ApplyResources(this.label_Info, "label_Info");
            this.label_Info.BackColor = System.Drawing.SystemColors.HighlightText;
            this.label_Info.Name = "label_Info";
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // panel_Info
            // 
            this.panel_Info.Controls.Add(this.label_Title);
            this.panel_Info.Controls.Add(this.label_Info);
            resources.ApplyResources(this.panel_Info, "panel_Info");
            this.panel_Info.Name = "panel_Info";
            this.panel_Info.Resize += new System.EventHandler(this.panel_Info_Resize);
            // 
            // label_Title
            // 
            resources.ApplyResources(this.label_Title, "label_Title");
            this.label_Title.BackColor = System.Drawing.SystemColors.HighlightText;
            this.label_Title.Name = "label_Title";
            // 
            // label_XSection
            // 
            resources.ApplyResources(this.label_XSection, "label_XSection");
            this.label_XSection.Name = "label_XSection";
            // 
            // XSectionCadControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label_XSection);
            this.Controls.Add(this.panel_Info);
            this.Name = "XSectionCadControl";
            resources.ApplyResources(this, "$this");
            this.Validated += new System.EventHandler(this.xSectionCadControl_LostFocus);
            this.GotFocus += new System.EventHandler(this.xSectionCadControl_LostFocus);
            this.SelectEntity += new ObveDex.Mobile.Cad.CadControl.SelectEntityHandler(this.OnSelectEntity);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.xSectionCadControl_MouseDown);
            this.LostFocus += new System.EventHandler(this.xSectionCadControl_LostFocus);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.xSectionCadControl_MouseUp);
            this.Controls.SetChildIndex(this.panel_Info, 0);
            this.Controls.SetChildIndex(this.label_XSection, 0);
            this.panel_Info.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
