namespace ObveDex.Mobile.App
{
    partial class ImportProgressForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false です。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportProgressForm));
            this.tinyBackgroundWorker1 = new ObveDex.Mobile.UIParts.TinyBackgroundWorker(this.components);
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.labelTitle = new System.Windows.Forms.Label();
            this.baseButtonCancel = new ObveDex.Mobile.UIParts.BaseButton();
            this.timer1 = new System.Windows.Forms.Timer();
            this.labelState = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tinyBackgroundWorker1
            // 
            this.tinyBackgroundWorker1.WorkerReportsProgress = true;
            this.tinyBackgroundWorker1.WorkerSupportsCancellation = true;
            this.tinyBackgroundWorker1.DoWork += new ObveDex.Mobile.UIParts.TinyDoWorkEventHandler(this.form_TinyBackgroundWorker1_DoWork);
            this.tinyBackgroundWorker1.RunWorkerCompleted += new ObveDex.Mobile.UIParts.TinyRunWorkerCompletedEventHandler(this.form_TinyBackgroundWorker1_RunWorkerCompleted);
            this.tinyBackgroundWorker1.ProgressChanged += new ObveDex.Mobile.UIParts.TinyProgressChangedEventHandler(this.form_TinyBackgroundWorker1_ProgressChanged);
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // labelTitle
            // 
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.BackColor = System.Drawing.Color.White;
            this.labelTitle.Name = "labelTitle";
            // 
            // baseButtonCancel
            // 
            this.baseButtonCancel.ButtonType = ObveDex.Mobile.UIParts.ButtonType.MainMenu;
            this.baseButtonCancel.Icon_Disable = null;
            this.baseButtonCancel.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.baseButtonCancel, "baseButtonCancel");
            this.baseButtonCancel.Name = "baseButtonCancel";
            this.baseButtonCancel.Click += new System.EventHandler(this.form_ButtonCancel_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.form_Timer1_Tick);
            // 
            // labelState
            // 
            resources.ApplyResources(this.labelState, "labelState");
            this.labelState.BackColor = System.Drawing.Color.White;
            this.labelState.Name = "labelState";
            // 
            // ImportProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.labelState);
            this.Controls.Add(this.baseButtonCancel);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.progressBar1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportProgressForm";
            this.Load += new System.EventHandler(this.ImportProgressForm_Load);
            this.Closed += new System.EventHandler(this.ImportProgressForm_Closed);
            this.Activated += new System.EventHandler(this.ImportProgressForm_Activated);
            this.ResumeLayout(false);
        }

        #endregion

        private ObveDex.Mobile.UIParts.TinyBackgroundWorker tinyBackgroundWorker1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label labelTitle;
        private ObveDex.Mobile.UIParts.BaseButton baseButtonCancel;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label labelState;
    }
}
