namespace ObveDex.Mobile.App
{
	partial class ConvJobForm
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ConvJobForm ) );
			this.imageList = new System.Windows.Forms.ImageList( this.components );
			this.label_OrgJobName = new System.Windows.Forms.Label();
			this.textBox_OldJobName = new ObveDex.Mobile.UIParts.TextBoxString( this.components );
			this.label_NewJobName = new System.Windows.Forms.Label();
			this.textBox_NewJobName = new ObveDex.Mobile.UIParts.TextBoxString( this.components );
			this.checkBoxDelete = new System.Windows.Forms.CheckBox();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add( this.checkBoxDelete );
			this.panel_Top.Controls.Add( this.textBox_NewJobName );
			this.panel_Top.Controls.Add( this.label_NewJobName );
			this.panel_Top.Controls.Add( this.label_OrgJobName );
			this.panel_Top.Controls.Add( this.textBox_OldJobName );
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			resources.ApplyResources( this.imageList, "imageList" );
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// label_OrgJobName
			// 
			resources.ApplyResources( this.label_OrgJobName, "label_OrgJobName" );
			this.label_OrgJobName.Name = "label_OrgJobName";
			// 
			// textBox_OldJobName
			// 
			resources.ApplyResources( this.textBox_OldJobName, "textBox_OldJobName" );
			this.textBox_OldJobName.Name = "textBox_OldJobName";
			// 
			// label_NewJobName
			// 
			resources.ApplyResources( this.label_NewJobName, "label_NewJobName" );
			this.label_NewJobName.Name = "label_NewJobName";
			// 
			// textBox_NewJobName
			// 
			resources.ApplyResources( this.textBox_NewJobName, "textBox_NewJobName" );
			this.textBox_NewJobName.Name = "textBox_NewJobName";
			// 
			// checkBoxDelete
			// 
			resources.ApplyResources( this.checkBoxDelete, "checkBoxDelete" );
			this.checkBoxDelete.Name = "checkBoxDelete";
			this.checkBoxDelete.CheckStateChanged += new System.EventHandler( this.checkBox_Delete_CheckStateChanged );
			// 
			// ConvJobForm
			// 
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
			this.Name = "ConvJobForm";
			this.SIPEnabled = true;
			this.ButtonOKClick += new System.EventHandler( this.form_ButtonOK_Click );
			this.ButtonCancelClick += new System.EventHandler( this.form_ButtonCancel_Click );
			this.panel_Top.ResumeLayout( false );
			this.panel_Top.PerformLayout();
			this.panel_Button.ResumeLayout( false );
			this.ResumeLayout( false );

		}

		#endregion

		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Label label_OrgJobName;
		private ObveDex.Mobile.UIParts.TextBoxString textBox_OldJobName;
		private System.Windows.Forms.Label label_NewJobName;
		private ObveDex.Mobile.UIParts.TextBoxString textBox_NewJobName;
		private System.Windows.Forms.CheckBox checkBoxDelete;
	}
}
