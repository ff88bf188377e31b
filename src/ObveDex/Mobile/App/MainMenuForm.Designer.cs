namespace ObveDex.Mobile.App
{
	partial class MainMenuForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainMenuForm));
			this.menuButton1 = new ObveDex.Mobile.UIParts.BaseButton();
			this.menuButton2 = new ObveDex.Mobile.UIParts.BaseButton();
			this.menuButton3 = new ObveDex.Mobile.UIParts.BaseButton();
			this.menuButton4 = new ObveDex.Mobile.UIParts.BaseButton();
			this.menuButton5 = new ObveDex.Mobile.UIParts.BaseButton();
			this.menuButton6 = new ObveDex.Mobile.UIParts.BaseButton();
			this.menuButton7 = new ObveDex.Mobile.UIParts.BaseButton();
			this.menuButton8 = new ObveDex.Mobile.UIParts.BaseButton();
			this.menuItem_MyMenu = new System.Windows.Forms.MenuItem();
			this.menuItem_Exit = new System.Windows.Forms.MenuItem();
			this.menuItem_Version = new System.Windows.Forms.MenuItem();
			this.panel_Back = new System.Windows.Forms.Panel();
			this.pictureBox5 = new ObveDex.Mobile.UIParts.BasePictureBox();
			this.pictureBox4 = new ObveDex.Mobile.UIParts.BasePictureBox();
			this.pictureBox3 = new ObveDex.Mobile.UIParts.BasePictureBox();
			this.pictureBox2 = new ObveDex.Mobile.UIParts.BasePictureBox();
			this.pictureBox1 = new ObveDex.Mobile.UIParts.BasePictureBox();
			this.pictureBox0 = new ObveDex.Mobile.UIParts.BasePictureBox();
			this.dataCenterComponent = new DataCenterComponent(this.components);
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.panel_Back.SuspendLayout();
			this.SuspendLayout();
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
			// panel_Top
			//
			this.panel_Top.Controls.Add(this.panel_Back);
			this.panel_Top.Controls.Add(this.menuButton8);
			this.panel_Top.Controls.Add(this.menuButton7);
			this.panel_Top.Controls.Add(this.menuButton6);
			this.panel_Top.Controls.Add(this.menuButton5);
			this.panel_Top.Controls.Add(this.menuButton4);
			this.panel_Top.Controls.Add(this.menuButton3);
			this.panel_Top.Controls.Add(this.menuButton2);
			this.panel_Top.Controls.Add(this.menuButton1);
			resources.ApplyResources(this.panel_Top, "panel_Top");
			//
			// BaseFormMenu
			//
			this.BaseFormMenu.MenuItems.Add(this.menuItem_MyMenu);
			this.BaseFormMenu.MenuItems.Add(this.menuItem_Version);
			//
			// menuButton1
			//
			this.menuButton1.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
			resources.ApplyResources(this.menuButton1, "menuButton1");
			this.menuButton1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Top;
			this.menuButton1.Name = "menuButton1";
			this.menuButton1.Click += new System.EventHandler(this.menuButton_Click);
			//
			// menuButton2
			//
			this.menuButton2.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
			resources.ApplyResources(this.menuButton2, "menuButton2");
			this.menuButton2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Top;
			this.menuButton2.Name = "menuButton2";
			this.menuButton2.Click += new System.EventHandler(this.menuButton_Click);
			//
			// menuButton3
			//
			this.menuButton3.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
			resources.ApplyResources(this.menuButton3, "menuButton3");
			this.menuButton3.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Top;
			this.menuButton3.Name = "menuButton3";
			this.menuButton3.Click += new System.EventHandler(this.menuButton_Click);
			//
			// menuButton4
			//
			this.menuButton4.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
			resources.ApplyResources(this.menuButton4, "menuButton4");
			this.menuButton4.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Top;
			this.menuButton4.Name = "menuButton4";
			this.menuButton4.Click += new System.EventHandler(this.menuButton_Click);
			//
			// menuButton5
			//
			this.menuButton5.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
			resources.ApplyResources(this.menuButton5, "menuButton5");
			this.menuButton5.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Top;
			this.menuButton5.Name = "menuButton5";
			this.menuButton5.Click += new System.EventHandler(this.menuButton_Click);
			//
			// menuButton6
			//
			this.menuButton6.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
			resources.ApplyResources(this.menuButton6, "menuButton6");
			this.menuButton6.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Top;
			this.menuButton6.Name = "menuButton6";
			this.menuButton6.Click += new System.EventHandler(this.menuButton_Click);
			//
			// menuButton7
			//
			this.menuButton7.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
			resources.ApplyResources(this.menuButton7, "menuButton7");
			this.menuButton7.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Top;
			this.menuButton7.Name = "menuButton7";
			this.menuButton7.Click += new System.EventHandler(this.menuButton_Click);
			//
			// menuButton8
			//
			this.menuButton8.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
			resources.ApplyResources(this.menuButton8, "menuButton8");
			this.menuButton8.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Top;
			this.menuButton8.Name = "menuButton8";
			this.menuButton8.Click += new System.EventHandler(this.menuButton_Click);
			//
			// menuItem_MyMenu
			//
			resources.ApplyResources(this.menuItem_MyMenu, "menuItem_MyMenu");
			this.menuItem_MyMenu.Click += new System.EventHandler(this.menuItem_MyMenu_Click);
			//
			// menuItem_Exit
			//
			resources.ApplyResources(this.menuItem_Exit, "menuItem_Exit");
			//
			// menuItem_Version
			//
			resources.ApplyResources(this.menuItem_Version, "menuItem_Version");
			this.menuItem_Version.Click += new System.EventHandler(this.menuItem_Version_Click);
			//
			// panel_Back
			//
			this.panel_Back.BackColor = System.Drawing.Color.LightGray;
			this.panel_Back.Controls.Add(this.pictureBox5);
			this.panel_Back.Controls.Add(this.pictureBox4);
			this.panel_Back.Controls.Add(this.pictureBox3);
			this.panel_Back.Controls.Add(this.pictureBox2);
			this.panel_Back.Controls.Add(this.pictureBox1);
			this.panel_Back.Controls.Add(this.pictureBox0);
			resources.ApplyResources(this.panel_Back, "panel_Back");
			this.panel_Back.Name = "panel_Back";
			//
			// pictureBox5
			//
			this.pictureBox5.BackColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.pictureBox5, "pictureBox5");
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Click += new System.EventHandler(this.pictureBox_Click);
			this.pictureBox5.OnPaintEvent += new ObveDex.Mobile.UIParts.BasePictureBox.MyEventHandler(this.pictureBox5_OnPaintEvent);
			//
			// pictureBox4
			//
			this.pictureBox4.BackColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.pictureBox4, "pictureBox4");
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Click += new System.EventHandler(this.pictureBox_Click);
			this.pictureBox4.OnPaintEvent += new ObveDex.Mobile.UIParts.BasePictureBox.MyEventHandler(this.pictureBox4_OnPaintEvent);
			//
			// pictureBox3
			//
			this.pictureBox3.BackColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.pictureBox3, "pictureBox3");
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Click += new System.EventHandler(this.pictureBox_Click);
			this.pictureBox3.OnPaintEvent += new ObveDex.Mobile.UIParts.BasePictureBox.MyEventHandler(this.pictureBox3_OnPaintEvent);
			//
			// pictureBox2
			//
			this.pictureBox2.BackColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.pictureBox2, "pictureBox2");
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Click += new System.EventHandler(this.pictureBox_Click);
			this.pictureBox2.OnPaintEvent += new ObveDex.Mobile.UIParts.BasePictureBox.MyEventHandler(this.pictureBox2_OnPaintEvent);
			//
			// pictureBox1
			//
			this.pictureBox1.BackColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox_Click);
			this.pictureBox1.OnPaintEvent += new ObveDex.Mobile.UIParts.BasePictureBox.MyEventHandler(this.pictureBox1_OnPaintEvent);
			//
			// pictureBox0
			//
			this.pictureBox0.BackColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.pictureBox0, "pictureBox0");
			this.pictureBox0.Name = "pictureBox0";
			this.pictureBox0.OnPaintEvent += new ObveDex.Mobile.UIParts.BasePictureBox.MyEventHandler(this.pictureBox0_OnPaintEvent);
			//
			// MainMenuForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Prev;
			this.ButtonSIP = false;
			resources.ApplyResources(this, "$this");
			this.HelpContents = "main_contents";
			this.MenuItemEndVisible = true;
			this.MenuItemJobInfoVisible = true;
			this.Name = "MainMenuForm";
			this.PanelBottom = false;
			this.PanelButton = false;
			this.PanelButtonOK = false;
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonBasicMeasure_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.panel_Back.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
