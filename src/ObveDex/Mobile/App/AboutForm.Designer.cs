namespace ObveDex.Mobile.App
{
	partial class AboutForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose ( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose ( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( AboutForm ) );
			this.OK_Btn = new System.Windows.Forms.Button();
			this.Btn_PassCode = new System.Windows.Forms.Button();
			this.label_Copylight1 = new System.Windows.Forms.Label();
			this.label_Copylight = new System.Windows.Forms.Label();
			this.label_Build = new System.Windows.Forms.Label();
			this.label_BuildTitle = new System.Windows.Forms.Label();
			this.label_Version = new System.Windows.Forms.Label();
			this.label_VersionTitle = new System.Windows.Forms.Label();
			this.label_Package = new System.Windows.Forms.Label();
			this.label_Type = new System.Windows.Forms.Label();
			this.label_AppName = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.Btn_LogUpload = new System.Windows.Forms.Button();
			this.tsControl = new ObveDex.Mobile.Communications.TSControl( this.components );
			this.SuspendLayout();
			// 
			// OK_Btn
			// 
			resources.ApplyResources( this.OK_Btn, "OK_Btn" );
			this.OK_Btn.Name = "OK_Btn";
			this.OK_Btn.Click += new System.EventHandler( this.buttonOK_Click );
			// 
			// Btn_PassCode
			// 
			resources.ApplyResources( this.Btn_PassCode, "Btn_PassCode" );
			this.Btn_PassCode.Name = "Btn_PassCode";
			this.Btn_PassCode.Click += new System.EventHandler( this.buttonPassCode_Click );
			// 
			// label_Copylight1
			// 
			resources.ApplyResources( this.label_Copylight1, "label_Copylight1" );
			this.label_Copylight1.Name = "label_Copylight1";
			// 
			// label_Copylight
			// 
			resources.ApplyResources( this.label_Copylight, "label_Copylight" );
			this.label_Copylight.Name = "label_Copylight";
			// 
			// label_Build
			// 
			resources.ApplyResources( this.label_Build, "label_Build" );
			this.label_Build.Name = "label_Build";
			// 
			// label_BuildTitle
			// 
			resources.ApplyResources( this.label_BuildTitle, "label_BuildTitle" );
			this.label_BuildTitle.Name = "label_BuildTitle";
			// 
			// label_Version
			// 
			resources.ApplyResources( this.label_Version, "label_Version" );
			this.label_Version.Name = "label_Version";
			// 
			// label_VersionTitle
			// 
			resources.ApplyResources( this.label_VersionTitle, "label_VersionTitle" );
			this.label_VersionTitle.Name = "label_VersionTitle";
			// 
			// label_Package
			// 
			resources.ApplyResources( this.label_Package, "label_Package" );
			this.label_Package.Name = "label_Package";
			// 
			// label_Type
			// 
			resources.ApplyResources( this.label_Type, "label_Type" );
			this.label_Type.Name = "label_Type";
			// 
			// label_AppName
			// 
			resources.ApplyResources( this.label_AppName, "label_AppName" );
			this.label_AppName.Name = "label_AppName";
			// 
			// pictureBox1
			// 
			resources.ApplyResources( this.pictureBox1, "pictureBox1" );
			this.pictureBox1.Name = "pictureBox1";
			// 
			// Btn_LogUpload
			// 
			resources.ApplyResources( this.Btn_LogUpload, "Btn_LogUpload" );
			this.Btn_LogUpload.Name = "Btn_LogUpload";
			this.Btn_LogUpload.Click += new System.EventHandler( this.Event_ButtonFTPUpload_Click );
			// 
			// AboutForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Close;
			resources.ApplyResources( this, "$this" );
			this.Controls.Add( this.Btn_LogUpload );
			this.Controls.Add( this.OK_Btn );
			this.Controls.Add( this.Btn_PassCode );
			this.Controls.Add( this.label_Copylight1 );
			this.Controls.Add( this.label_Copylight );
			this.Controls.Add( this.label_Build );
			this.Controls.Add( this.label_BuildTitle );
			this.Controls.Add( this.label_Version );
			this.Controls.Add( this.label_VersionTitle );
			this.Controls.Add( this.label_Package );
			this.Controls.Add( this.label_Type );
			this.Controls.Add( this.label_AppName );
			this.Controls.Add( this.pictureBox1 );
			this.Name = "AboutForm";
			this.Load += new System.EventHandler( this.form_Load );
			this.Controls.SetChildIndex( this.pictureBox1, 0 );
			this.Controls.SetChildIndex( this.label_AppName, 0 );
			this.Controls.SetChildIndex( this.label_Type, 0 );
			this.Controls.SetChildIndex( this.label_Package, 0 );
			this.Controls.SetChildIndex( this.label_VersionTitle, 0 );
			this.Controls.SetChildIndex( this.label_Version, 0 );
			this.Controls.SetChildIndex( this.label_BuildTitle, 0 );
			this.Controls.SetChildIndex( this.label_Build, 0 );
			this.Controls.SetChildIndex( this.label_Copylight, 0 );
			this.Controls.SetChildIndex( this.label_Copylight1, 0 );
			this.Controls.SetChildIndex( this.Btn_PassCode, 0 );
			this.Controls.SetChildIndex( this.OK_Btn, 0 );
			this.Controls.SetChildIndex( this.panel_ButtonOK, 0 );
			this.Controls.SetChildIndex( this.Btn_LogUpload, 0 );
			this.ResumeLayout( false );
		}

		#endregion

		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label_AppName;
		private System.Windows.Forms.Label label_Type;
		private System.Windows.Forms.Label label_Package;
		private System.Windows.Forms.Label label_VersionTitle;
		private System.Windows.Forms.Label label_Version;
		private System.Windows.Forms.Label label_BuildTitle;
		private System.Windows.Forms.Label label_Build;
		private System.Windows.Forms.Label label_Copylight;
		private System.Windows.Forms.Label label_Copylight1;
		private System.Windows.Forms.Button Btn_PassCode;
		private System.Windows.Forms.Button OK_Btn;
		private System.Windows.Forms.Button Btn_LogUpload;
		protected ObveDex.Mobile.Communications.TSControl tsControl;
	}
}
