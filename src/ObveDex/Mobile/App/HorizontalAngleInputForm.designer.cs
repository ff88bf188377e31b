namespace ObveDex.Mobile.App
{
	partial class HorizontalAngleInputForm
	{
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label_HA;
        private ObveDex.Mobile.UIParts.ComboBoxAngle comboBox_HA;

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
          this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HorizontalAngleInputForm));
		  this.label_HA = new System.Windows.Forms.Label();
		  this.comboBox_HA = new ObveDex.Mobile.UIParts.ComboBoxAngle(this.components);
		  this.SuspendLayout();
		  // 
		  // label_HA
		  // 
		  resources.ApplyResources( this.label_HA, "label_HA" );
		  this.label_HA.Name = "label_HA";
		  // 
		  // comboBox_HA
		  // 
		  this.comboBox_HA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
		  this.comboBox_HA.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
		  resources.ApplyResources( this.comboBox_HA, "comboBox_HA" );
		  this.comboBox_HA.Name = "comboBox_HA";
		  this.ActiveControl = this.comboBox_HA;
		  // 
		  // HorizontalAngleInputForm
		  // 
		  this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
		  this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		  resources.ApplyResources( this, "$this" );
		  this.Controls.Add( this.label_HA );
		  this.Controls.Add( this.comboBox_HA );
		  this.HelpContents = "msr_ang";
		  this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
		  this.Name = "HorizontalAngleInputForm";
		  this.SIPEnabled = true;
		  this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
		  this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
		  this.Controls.SetChildIndex(this.comboBox_HA, 0);
		  this.Controls.SetChildIndex(this.label_HA, 0);
		  this.Controls.SetChildIndex(this.panel_ButtonOK, 0);
		  this.ResumeLayout(false);

		}
	
		#endregion
	}
}
