namespace ObveDex.Mobile.App
{
	partial class MyMenuForm
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( MyMenuForm ) );
			this.menuButton1 = new UIParts.BaseButton();
			this.menuButton2 = new UIParts.BaseButton();
			this.menuButton3 = new UIParts.BaseButton();
			this.menuButton4 = new UIParts.BaseButton();
			this.menuButton5 = new UIParts.BaseButton();
			this.menuButton6 = new UIParts.BaseButton();
			this.menuButton7 = new UIParts.BaseButton();
			this.menuButton8 = new UIParts.BaseButton();
			this.menuButton9 = new UIParts.BaseButton();
			this.menuButton10 = new UIParts.BaseButton();
			this.menuButton11 = new UIParts.BaseButton();
			this.menuButton12 = new UIParts.BaseButton();
			this.menuButton13 = new UIParts.BaseButton();
			this.menuButton14 = new UIParts.BaseButton();
			this.menuButton15 = new UIParts.BaseButton();
			this.menuButton_EditMyMenu = new UIParts.BaseButton();
			this.pictureBox_Battery = new UIParts.BasePictureBox();
			this.label_NoItemMessage = new System.Windows.Forms.Label();
			this.menuItem_MainMenu = new System.Windows.Forms.MenuItem();
			this.menuItem_Edit = new System.Windows.Forms.MenuItem();
			this.menuItem_Sep = new System.Windows.Forms.MenuItem();
			this.menuItem_Version = new System.Windows.Forms.MenuItem();
			this.dataCenterComponent = new DataCenterComponent( this.components );
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_First
			// 
			resources.ApplyResources( this.button_First, "button_First" );
			// 
			// button_Second
			// 
			resources.ApplyResources( this.button_Second, "button_Second" );
			// 
			// button_Third
			// 
			resources.ApplyResources( this.button_Third, "button_Third" );
			// 
			// button_Fourth
			// 
			resources.ApplyResources( this.button_Fourth, "button_Fourth" );
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add( this.menuButton_EditMyMenu );
			this.panel_Top.Controls.Add( this.label_NoItemMessage );
			this.panel_Top.Controls.Add( this.pictureBox_Battery );
			this.panel_Top.Controls.Add( this.menuButton15 );
			this.panel_Top.Controls.Add( this.menuButton14 );
			this.panel_Top.Controls.Add( this.menuButton13 );
			this.panel_Top.Controls.Add( this.menuButton12 );
			this.panel_Top.Controls.Add( this.menuButton11 );
			this.panel_Top.Controls.Add( this.menuButton10 );
			this.panel_Top.Controls.Add( this.menuButton9 );
			this.panel_Top.Controls.Add( this.menuButton8 );
			this.panel_Top.Controls.Add( this.menuButton7 );
			this.panel_Top.Controls.Add( this.menuButton6 );
			this.panel_Top.Controls.Add( this.menuButton5 );
			this.panel_Top.Controls.Add( this.menuButton4 );
			this.panel_Top.Controls.Add( this.menuButton3 );
			this.panel_Top.Controls.Add( this.menuButton2 );
			this.panel_Top.Controls.Add( this.menuButton1 );
			resources.ApplyResources( this.panel_Top, "panel_Top" );
			// 
			// BaseFormMenu
			// 
			this.BaseFormMenu.MenuItems.Add( this.menuItem_MainMenu );
			this.BaseFormMenu.MenuItems.Add( this.menuItem_Edit );
			this.BaseFormMenu.MenuItems.Add( this.menuItem_Sep );
			this.BaseFormMenu.MenuItems.Add( this.menuItem_Version );
			// 
			// menuButton1
			// 
			this.menuButton1.ButtonType = UIParts.ButtonType.Normal;
			resources.ApplyResources( this.menuButton1, "menuButton1" );
			this.menuButton1.ImagePosition = UIParts.ImagePosition.Top;
			this.menuButton1.Name = "menuButton1";
			this.menuButton1.Click += new System.EventHandler( this.menuButton_Click );
			// 
			// menuButton2
			// 
			this.menuButton2.ButtonType = UIParts.ButtonType.Normal;
			resources.ApplyResources( this.menuButton2, "menuButton2" );
			this.menuButton2.ImagePosition = UIParts.ImagePosition.Top;
			this.menuButton2.Name = "menuButton2";
			this.menuButton2.Click += new System.EventHandler( this.menuButton_Click );
			// 
			// menuButton3
			// 
			this.menuButton3.ButtonType = UIParts.ButtonType.Normal;
			resources.ApplyResources( this.menuButton3, "menuButton3" );
			this.menuButton3.ImagePosition = UIParts.ImagePosition.Top;
			this.menuButton3.Name = "menuButton3";
			this.menuButton3.Click += new System.EventHandler( this.menuButton_Click );
			// 
			// menuButton4
			// 
			this.menuButton4.ButtonType = UIParts.ButtonType.Normal;
			resources.ApplyResources( this.menuButton4, "menuButton4" );
			this.menuButton4.ImagePosition = UIParts.ImagePosition.Top;
			this.menuButton4.Name = "menuButton4";
			this.menuButton4.Click += new System.EventHandler( this.menuButton_Click );
			// 
			// menuButton5
			// 
			this.menuButton5.ButtonType = UIParts.ButtonType.Normal;
			resources.ApplyResources( this.menuButton5, "menuButton5" );
			this.menuButton5.ImagePosition = UIParts.ImagePosition.Top;
			this.menuButton5.Name = "menuButton5";
			this.menuButton5.Click += new System.EventHandler( this.menuButton_Click );
			// 
			// menuButton6
			// 
			this.menuButton6.ButtonType = UIParts.ButtonType.Normal;
			resources.ApplyResources( this.menuButton6, "menuButton6" );
			this.menuButton6.ImagePosition = UIParts.ImagePosition.Top;
			this.menuButton6.Name = "menuButton6";
			this.menuButton6.Click += new System.EventHandler( this.menuButton_Click );
			// 
			// menuButton7
			// 
			this.menuButton7.ButtonType = UIParts.ButtonType.Normal;
			resources.ApplyResources( this.menuButton7, "menuButton7" );
			this.menuButton7.ImagePosition = UIParts.ImagePosition.Top;
			this.menuButton7.Name = "menuButton7";
			this.menuButton7.Click += new System.EventHandler( this.menuButton_Click );
			// 
			// menuButton8
			// 
			this.menuButton8.ButtonType = UIParts.ButtonType.Normal;
			resources.ApplyResources( this.menuButton8, "menuButton8" );
			this.menuButton8.ImagePosition = UIParts.ImagePosition.Top;
			this.menuButton8.Name = "menuButton8";
			this.menuButton8.Click += new System.EventHandler( this.menuButton_Click );
			// 
			// menuButton9
			// 
			this.menuButton9.ButtonType = UIParts.ButtonType.Normal;
			resources.ApplyResources( this.menuButton9, "menuButton9" );
			this.menuButton9.ImagePosition = UIParts.ImagePosition.Top;
			this.menuButton9.Name = "menuButton9";
			this.menuButton9.Click += new System.EventHandler( this.menuButton_Click );
			// 
			// menuButton10
			// 
			this.menuButton10.ButtonType = UIParts.ButtonType.Normal;
			resources.ApplyResources( this.menuButton10, "menuButton10" );
			this.menuButton10.ImagePosition = UIParts.ImagePosition.Top;
			this.menuButton10.Name = "menuButton10";
			this.menuButton10.Click += new System.EventHandler( this.menuButton_Click );
			// 
			// menuButton11
			// 
			this.menuButton11.ButtonType = UIParts.ButtonType.Normal;
			resources.ApplyResources( this.menuButton11, "menuButton11" );
			this.menuButton11.ImagePosition = UIParts.ImagePosition.Top;
			this.menuButton11.Name = "menuButton11";
			this.menuButton11.Click += new System.EventHandler( this.menuButton_Click );
			// 
			// menuButton12
			// 
			this.menuButton12.ButtonType = UIParts.ButtonType.Normal;
			resources.ApplyResources( this.menuButton12, "menuButton12" );
			this.menuButton12.ImagePosition = UIParts.ImagePosition.Top;
			this.menuButton12.Name = "menuButton12";
			this.menuButton12.Click += new System.EventHandler( this.menuButton_Click );
			// 
			// menuButton13
			// 
			this.menuButton13.ButtonType = UIParts.ButtonType.Normal;
			resources.ApplyResources( this.menuButton13, "menuButton13" );
			this.menuButton13.ImagePosition = UIParts.ImagePosition.Top;
			this.menuButton13.Name = "menuButton13";
			this.menuButton13.Click += new System.EventHandler( this.menuButton_Click );
			// 
			// menuButton14
			// 
			this.menuButton14.ButtonType = UIParts.ButtonType.Normal;
			resources.ApplyResources( this.menuButton14, "menuButton14" );
			this.menuButton14.ImagePosition = UIParts.ImagePosition.Top;
			this.menuButton14.Name = "menuButton14";
			this.menuButton14.Click += new System.EventHandler( this.menuButton_Click );
			// 
			// menuButton15
			// 
			this.menuButton15.ButtonType = UIParts.ButtonType.Normal;
			resources.ApplyResources( this.menuButton15, "menuButton15" );
			this.menuButton15.ImagePosition = UIParts.ImagePosition.Top;
			this.menuButton15.Name = "menuButton15";
			this.menuButton15.Click += new System.EventHandler( this.menuButton_Click );
			// 
			// menuButton_EditMyMenu
			// 
			this.menuButton_EditMyMenu.ButtonType = UIParts.ButtonType.Normal;
			this.menuButton_EditMyMenu.ImagePosition = UIParts.ImagePosition.Top;
			resources.ApplyResources( this.menuButton_EditMyMenu, "menuButton_EditMyMenu" );
			this.menuButton_EditMyMenu.Name = "menuButton_EditMyMenu";
			this.menuButton_EditMyMenu.WideView = true;
			this.menuButton_EditMyMenu.Click += new System.EventHandler( this.menuButton_Edit_Click );
			// 
			// pictureBox_Battery
			// 
			resources.ApplyResources( this.pictureBox_Battery, "pictureBox_Battery" );
			this.pictureBox_Battery.Name = "pictureBox_Battery";
			// 
			// label_NoItemMessage
			// 
			resources.ApplyResources( this.label_NoItemMessage, "label_NoItemMessage" );
			this.label_NoItemMessage.Name = "label_NoItemMessage";
			// 
			// menuItem_MainMenu
			// 
			resources.ApplyResources( this.menuItem_MainMenu, "menuItem_MainMenu" );
			this.menuItem_MainMenu.Click += new System.EventHandler( this.menuItem_MainMenu_Click );
			// 
			// menuItem_Edit
			// 
			resources.ApplyResources( this.menuItem_Edit, "menuItem_Edit" );
			this.menuItem_Edit.Click += new System.EventHandler( this.menuItem_Edit_Click );
			// 
			// menuItem_Sep
			// 
			resources.ApplyResources( this.menuItem_Sep, "menuItem_Sep" );
			// 
			// menuItem_Version
			// 
			resources.ApplyResources( this.menuItem_Version, "menuItem_Version" );
			this.menuItem_Version.Click += new System.EventHandler( this.menuItem_Version_Click );
			// 
			// MyMenuForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = UIParts.ButtonCancelType.Prev;
			resources.ApplyResources( this, "$this" );
			this.HelpContents = "main_mymenu";
			this.MenuItemEndVisible = true;
			this.MenuItemJobInfoVisible = true;
			this.Name = "MyMenuForm";
			this.PanelBottom = false;
			this.PanelButton = false;
			this.PanelButtonOK = false;
			this.ButtonCancelClick += new System.EventHandler( this.form_ButtonCancel_Click );
			this.panel_Top.ResumeLayout( false );
			this.panel_Button.ResumeLayout( false );
			this.ResumeLayout( false );
		}

		private UIParts.BaseButton menuButton_EditMyMenu;
		private UIParts.BaseButton menuButton15;
		private UIParts.BaseButton menuButton14;
		private UIParts.BaseButton menuButton13;
		private UIParts.BaseButton menuButton12;
		private UIParts.BaseButton menuButton11;
		private UIParts.BaseButton menuButton10;
		private UIParts.BaseButton menuButton9;
		private UIParts.BaseButton menuButton8;
		private UIParts.BaseButton menuButton7;
		private UIParts.BaseButton menuButton6;
		private UIParts.BaseButton menuButton5;
		private UIParts.BaseButton menuButton4;
		private UIParts.BaseButton menuButton3;
		private UIParts.BaseButton menuButton2;
		private UIParts.BaseButton menuButton1;
		private UIParts.BasePictureBox pictureBox_Battery;
		private System.Windows.Forms.MenuItem menuItem_MainMenu;
		private System.Windows.Forms.MenuItem menuItem_Edit;
		private System.Windows.Forms.MenuItem menuItem_Sep;
		private System.Windows.Forms.MenuItem menuItem_Version;
		private System.Windows.Forms.Label label_NoItemMessage;
		private DataCenterComponent dataCenterComponent;
	}
}
