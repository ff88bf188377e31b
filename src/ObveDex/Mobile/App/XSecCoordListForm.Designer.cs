namespace ObveDex.Mobile.App {
    partial class XSecCoordListForm {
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
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_Second
            // 
            this.button_Second.Text = "削除";
            this.button_Second.Visible = true;
            this.button_Second.Click += new System.EventHandler(this.button_DeleteData_Click);
            // 
            // button_Third
            // 
            this.button_Third.Text = "編集";
            this.button_Third.Visible = true;
            this.button_Third.Click += new System.EventHandler(this.button_EditData_Click);
            // 
            // panel_Top
            // 
            this.panel_Top.Size = new System.Drawing.Size(632, 415);
            // 
            // XSecCoordListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Detail;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.HelpContents = "msrdata_xseccoord_list";
            this.Name = "XSecCoordListForm";
            this.Text = "横断放射観測データ";
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
