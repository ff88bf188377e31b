namespace ObveDex.Mobile.App
{
    partial class FTPUploadProgresForm
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FTPUploadProgresForm));
            this.timer = new System.Windows.Forms.Timer();
            this.tinyBackgroundWorker = new ObveDex.Mobile.UIParts.TinyBackgroundWorker(this.components);
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // tinyBackgroundWorker
            // 
            this.tinyBackgroundWorker.WorkerReportsProgress = true;
            this.tinyBackgroundWorker.WorkerSupportsCancellation = true;
            this.tinyBackgroundWorker.DoWork += new ObveDex.Mobile.UIParts.TinyDoWorkEventHandler(this.tinyBackgroundWorker_DoWork);
            this.tinyBackgroundWorker.RunWorkerCompleted += new ObveDex.Mobile.UIParts.TinyRunWorkerCompletedEventHandler(this.tinyBackgroundWorker_RunWorkerCompleted);
            this.tinyBackgroundWorker.ProgressChanged += new ObveDex.Mobile.UIParts.TinyProgressChangedEventHandler(this.tinyBackgroundWorker_ProgressChanged);
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            // 
            // FTPUploadProgresForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.progressBar);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FTPUploadProgresForm";
            this.Load += new System.EventHandler(this.form_Load);
            this.Closed += new System.EventHandler(this.form_Closed);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Timer timer;
        private ObveDex.Mobile.UIParts.TinyBackgroundWorker tinyBackgroundWorker;
        protected System.Windows.Forms.ProgressBar progressBar;
        private ObveDex.Mobile.Communications.TSControl tsControl;
    }
}
