namespace ObveDex.Mobile.App
{
	partial class LogViewerForm
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>ファイル出力メニュー</summary>
		private System.Windows.Forms.MenuItem menuItem_FileOutput;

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
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogViewerForm));
			this.menuItem_FileOutput = new System.Windows.Forms.MenuItem();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// Button_Back
			// 
			resources.ApplyResources(this.Button_Back, "Button_Back");
			// 
			// Button_Forward
			// 
			resources.ApplyResources(this.Button_Forward, "Button_Forward");
			// 
			// Button_Smaller
			// 
			resources.ApplyResources(this.Button_Smaller, "Button_Smaller");
			// 
			// Button_Larger
			// 
			resources.ApplyResources(this.Button_Larger, "Button_Larger");
			// 
			// BaseFormMenu
			// 
			this.BaseFormMenu.MenuItems.Add(this.menuItem_FileOutput);
			// 
			// menuItem_FileOutput
			// 
			resources.ApplyResources(this.menuItem_FileOutput, "menuItem_FileOutput");
			this.menuItem_FileOutput.Click += new System.EventHandler(this.menuItem_FileOutput_Click);
			// 
			// LogViewerForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.HelpContents = "log_viewer";
			this.MenuItemEndVisible = true;
			this.MenuItemMemoVisible = false;
			this.Name = "LogViewerForm";
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
