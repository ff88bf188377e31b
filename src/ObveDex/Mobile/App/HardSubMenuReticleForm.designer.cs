namespace ObveDex.Mobile.App
{
    partial class HardSubMenuReticleForm
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ObveDex.Mobile.Communications.TSControl tsControl;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.TrackBar trackBar_Reticle;
        private System.Windows.Forms.Label label_ReticleOff;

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
        /// デザイナ サポートに必要なメソッドです。コード エディタで変更しないでください。 
        /// </summary> 
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HardSubMenuReticleForm));
            this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
            this.panel = new System.Windows.Forms.Panel();
            this.trackBar_Reticle = new System.Windows.Forms.TrackBar();
            this.label_ReticleOff = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.panel, "panel");
            this.panel.Name = "panel";
            // 
            // trackBar_Reticle
            // 
            this.trackBar_Reticle.BackColor = System.Drawing.Color.WhiteSmoke;
            this.trackBar_Reticle.LargeChange = 1;
            resources.ApplyResources(this.trackBar_Reticle, "trackBar_Reticle");
            this.trackBar_Reticle.Maximum = 3;
            this.trackBar_Reticle.Name = "trackBar_Reticle";
            this.trackBar_Reticle.ValueChanged += new System.EventHandler(this.trackBar_Reticle_ValueChanged);
            // 
            // label_ReticleOff
            // 
            this.label_ReticleOff.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.label_ReticleOff, "label_ReticleOff");
            this.label_ReticleOff.Name = "label_ReticleOff";
            // 
            // HardSubMenuReticleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.Black;
            this.ControlBox = false;
            this.Controls.Add(this.trackBar_Reticle);
            this.Controls.Add(this.label_ReticleOff);
            this.Controls.Add(this.panel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "HardSubMenuReticleForm";
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.frm_Deactivate);
            this.Closed += new System.EventHandler(this.form_Closed);
            this.Activated += new System.EventHandler(this.form_Activated);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
