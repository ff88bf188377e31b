namespace ObveDex.Mobile.App
{
    sealed partial class ErrorInfoForm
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

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorInfoForm));
            this.button_OK = new ObveDex.Mobile.UIParts.BaseButton();
            this.label_ErrorInfo = new System.Windows.Forms.Label();
            this.listView = new ObveDex.Mobile.App.BaseListView(this.components);
            this.SuspendLayout();
            // 
            // button_OK
            // 
            this.button_OK.ButtonType = ObveDex.Mobile.UIParts.ButtonType.MainMenu;
            this.button_OK.Icon_Disable = null;
            this.button_OK.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // label_ErrorInfo
            // 
            resources.ApplyResources(this.label_ErrorInfo, "label_ErrorInfo");
            this.label_ErrorInfo.Name = "label_ErrorInfo";
            // 
            // listView
            // 
            resources.ApplyResources(this.listView, "listView");
            this.listView.Name = "listView";
            // 
            // ErrorInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.listView);
            this.Controls.Add(this.label_ErrorInfo);
            this.Controls.Add(this.button_OK);
            this.MenuItemEndVisible = true;
            this.Name = "ErrorInfoForm";
            this.Controls.SetChildIndex(this.button_OK, 0);
            this.Controls.SetChildIndex(this.label_ErrorInfo, 0);
            this.Controls.SetChildIndex(this.panel_ButtonOK, 0);
            this.Controls.SetChildIndex(this.listView, 0);
            this.ResumeLayout(false);
        }

        #endregion

        private UIParts.BaseButton button_OK;
        private System.Windows.Forms.Label label_ErrorInfo;
        private BaseListView listView;
    }
}
