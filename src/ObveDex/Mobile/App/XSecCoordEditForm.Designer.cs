namespace ObveDex.Mobile.App {
    partial class XSecCoordEditForm {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent() {
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.Font = new System.Drawing.Font("Tahoma", 10F);
            this.listView.Location = new System.Drawing.Point(3, 91);
            this.listView.Size = new System.Drawing.Size(621, 132);
            // 
            // label_HT
            // 
            this.label_HT.BackColor = System.Drawing.SystemColors.Control;
            // 
            // panel_Top
            // 
            this.panel_Top.Size = new System.Drawing.Size(630, 188);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Location = new System.Drawing.Point(3, 194);
            this.panel_Bottom.Size = new System.Drawing.Size(627, 226);
            // 
            // panel_Button
            // 
            this.panel_Button.Location = new System.Drawing.Point(0, 421);
            // 
            // XSecCoordEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.HelpContents = "msrdata_xseccoord_edit";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.Name = "XSecCoordEditForm";
            this.Text = "横断放射観測データ";
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
