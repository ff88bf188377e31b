namespace ObveDex.Mobile.App
{
	partial class MeasureItemSetStakeoutForm
	{
		/// <summary> 
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasureItemSetStakeoutForm));
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox_Item0
            // 
            resources.ApplyResources(this.comboBox_Item0, "comboBox_Item0");
            // 
            // comboBox_Item1
            // 
            resources.ApplyResources(this.comboBox_Item1, "comboBox_Item1");
            // 
            // comboBox_Item2
            // 
            resources.ApplyResources(this.comboBox_Item2, "comboBox_Item2");
            // 
            // comboBox_Page
            // 
            resources.ApplyResources(this.comboBox_Page, "comboBox_Page");
            // 
            // checkBox_Visible
            // 
            this.checkBox_Visible.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.checkBox_Visible, "checkBox_Visible");
            // 
            // groupBox
            // 
            resources.ApplyResources(this.groupBox, "groupBox");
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
            // MeasureItemSetStakeoutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "MeasureItemSetStakeoutForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		
	}
}
