using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    public partial class SynchroProgressFormBase
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private IContainer components;

        private System.Windows.Forms.Timer timer;
        private TinyBackgroundWorker tinyBackgroundWorker;
        protected System.Windows.Forms.ProgressBar progressBar;

        #region Windows フォーム デザイナで生成されたコード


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

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( SynchroProgressFormBase ) );
            this.timer = new System.Windows.Forms.Timer();
            this.tinyBackgroundWorker = new TinyBackgroundWorker( this.components );
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler( this.timer_Tick );
            // 
            // tinyBackgroundWorker
            // 
            this.tinyBackgroundWorker.WorkerReportsProgress = true;
            this.tinyBackgroundWorker.WorkerSupportsCancellation = true;
            this.tinyBackgroundWorker.DoWork += new TinyDoWorkEventHandler( this.tinyBackgroundWorker_DoWork );
            this.tinyBackgroundWorker.RunWorkerCompleted += new TinyRunWorkerCompletedEventHandler( this.tinyBackgroundWorker_RunWorkerCompleted );
            this.tinyBackgroundWorker.ProgressChanged += new TinyProgressChangedEventHandler( this.tinyBackgroundWorker_ProgressChanged );
            // 
            // progressBar
            // 
            resources.ApplyResources( this.progressBar, "progressBar" );
            this.progressBar.Name = "progressBar";
            // 
            // SynchroProgressFormBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackColor = System.Drawing.Color.White;
            resources.ApplyResources( this, "$this" );
            this.ControlBox = false;
            this.Controls.Add( this.progressBar );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SynchroProgressFormBase";
            this.Load += new System.EventHandler( this.form_Load );
            this.Closed += new System.EventHandler( this.form_Closed );
            this.ResumeLayout( false );
        }

        #endregion

    }
}
