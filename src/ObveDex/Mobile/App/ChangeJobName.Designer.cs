namespace ObveDex.Mobile.App
{
	partial class ChangeJobName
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ChangeJobName ) );
			this.button_FileDialog = new ObveDex.Mobile.UIParts.BaseButton();
			this.textBox_explain = new System.Windows.Forms.TextBox();
			this.textBox_JobName = new ObveDex.Mobile.UIParts.TextBoxString( this.components );
			this.textBox_FileName = new ObveDex.Mobile.UIParts.TextBoxString( this.components );
			this.comboBox_JobType = new ObveDex.Mobile.UIParts.ComboBoxString( this.components );
			this.label_JobName = new System.Windows.Forms.Label();
			this.label_FileName = new System.Windows.Forms.Label();
			this.label_JobType = new System.Windows.Forms.Label();
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add( this.button_FileDialog );
			this.panel_Top.Controls.Add( this.textBox_JobName );
			this.panel_Top.Controls.Add( this.textBox_FileName );
			this.panel_Top.Controls.Add( this.comboBox_JobType );
			this.panel_Top.Controls.Add( this.label_JobName );
			this.panel_Top.Controls.Add( this.label_FileName );
			this.panel_Top.Controls.Add( this.label_JobType );
			// 
			// panel_Bottom
			// 
			this.panel_Bottom.Controls.Add( this.textBox_explain );
			// 
			// button_FileDialog
			// 
			resources.ApplyResources( this.button_FileDialog, "button_FileDialog" );
			this.button_FileDialog.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
			this.button_FileDialog.Name = "button_FileDialog";
			this.button_FileDialog.Click += new System.EventHandler( this.button_FileDialogXML_Click );
			// 
			// textBox_explain
			// 
			resources.ApplyResources( this.textBox_explain, "textBox_explain" );
			this.textBox_explain.Name = "textBox_explain";
			this.textBox_explain.ReadOnly = true;
			this.textBox_explain.TabStop = false;
			// 
			// textBox_JobName
			// 
			resources.ApplyResources( this.textBox_JobName, "textBox_JobName" );
			this.textBox_JobName.Name = "textBox_JobName";
			// 
			// textBox_FileName
			// 
			resources.ApplyResources( this.textBox_FileName, "textBox_FileName" );
			this.textBox_FileName.Name = "textBox_FileName";
			// 
			// comboBox_JobType
			// 
			this.comboBox_JobType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_JobType.Items.AddRange( new object[] {
				resources.GetString( "comboBox_JobType.Items" ),
				resources.GetString( "comboBox_JobType.Items1" )} );
			resources.ApplyResources( this.comboBox_JobType, "comboBox_JobType" );
			this.comboBox_JobType.Name = "comboBox_JobType";
			this.comboBox_JobType.TabStop = false;
			// 
			// label_JobName
			// 
			resources.ApplyResources( this.label_JobName, "label_JobName" );
			this.label_JobName.Name = "label_JobName";
			// 
			// label_FileName
			// 
			resources.ApplyResources( this.label_FileName, "label_FileName" );
			this.label_FileName.Name = "label_FileName";
			// 
			// label_JobType
			// 
			resources.ApplyResources( this.label_JobType, "label_JobType" );
			this.label_JobType.Name = "label_JobType";
			// 
			// ChangeJobName
			// 
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.HelpContents = "job_edit";
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
			this.Name = "ChangeJobName";
			this.SIPEnabled = true;
			this.ButtonOKClick += new System.EventHandler( this.form_ButtonOK_Click );
			this.ButtonCancelClick += new System.EventHandler( this.form_ButtonCancel_Click );
			this.panel_Top.ResumeLayout( false );
			this.panel_Top.PerformLayout();
			this.panel_Bottom.ResumeLayout( false );
			this.panel_Bottom.PerformLayout();
			this.panel_Button.ResumeLayout( false );
			this.ResumeLayout( false );

		}

		#endregion

		private ObveDex.Mobile.UIParts.BaseButton button_FileDialog;
		private System.Windows.Forms.TextBox textBox_explain;
		private ObveDex.Mobile.UIParts.TextBoxString textBox_JobName;
		private ObveDex.Mobile.UIParts.TextBoxString textBox_FileName;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_JobType;
		private System.Windows.Forms.Label label_JobName;
		private System.Windows.Forms.Label label_FileName;
		private System.Windows.Forms.Label label_JobType;
	}
}
