using System;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	partial class BaseResultsForm
	{
		System.ComponentModel.IContainer components = null;

		CadButtonControl cadButtonControl;
		protected Communications.TSControl tsControl;
		protected BaseListView listView;
		protected RoadCadControl roadCadControl;
		TabButton m_TabButton;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region	コンポーネント デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
//<GlobalizationExtension>
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseResultsForm));
//</GlobalizationExtension>
			this.listView = new BaseListView(this.components);
			this.roadCadControl = new ObveDex.Mobile.App.RoadCadControl();
			this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
			this.cadButtonControl = new ObveDex.Mobile.App.CadButtonControl();
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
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
			this.panel_Top.Controls.Add(this.listView);
			resources.ApplyResources(this.panel_Top, "panel_Top");
			//
			// panel_Bottom
			//
			this.panel_Bottom.Controls.Add(this.cadButtonControl);
			this.panel_Bottom.Controls.Add(this.roadCadControl);
			resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
			//
			// panel_Button
			//
			resources.ApplyResources(this.panel_Button, "panel_Button");
			//
			// listView
			//
			resources.ApplyResources(this.listView, "listView");
			this.listView.SelectMode = false;
			this.listView.Name="listView";
			//
			// roadCadControl
			//
			this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.roadCadControl.DataCenter = null;
			resources.ApplyResources(this.roadCadControl, "roadCadControl");
			this.roadCadControl.Name = "roadCadControl";
			this.roadCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Pan;
			this.roadCadControl.ShowAzimuth = true;
			//
			// tsControl
			//
			this.tsControl.SynchronizationObject = this;
			//
			// cadButtonControl
			//
			this.cadButtonControl.ButtonType = ObveDex.Mobile.App.CadButtonControl.CadButtonType.TinyCadButton;
			this.cadButtonControl.CadControl = this.roadCadControl;
			resources.ApplyResources(this.cadButtonControl, "cadButtonControl");
			this.cadButtonControl.Name = "cadButtonControl";
			this.cadButtonControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Pan;
			//
			// BaseResultsForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Cancel;
			this.ButtonOKType = ButtonOKType.OK;
//<GlobalizationExtension>
			resources.ApplyResources(this, "$this");
//</GlobalizationExtension>
			this.HelpContents = "cogo_int_result";
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
			this.MenuItemEndVisible = true;
			this.Name = "BaseResultsForm";
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region TabButton
		private void CreateTabButton()
		{
			m_TabButton = new TabButton(this.panel_Button);
			m_TabButton.Location = NewLocation(0, 0);

			//List
			TabButtonItem tabButtonItem_List = new TabButtonItem();
			tabButtonItem_List.Icon = AppResources.LoadIcon(IconType.SelectList);
			tabButtonItem_List.Text = TabButton.TabList;
			tabButtonItem_List.ButtonClick += new EventHandler(tabButton_List_Click);
			m_TabButton.Add(tabButtonItem_List);

			//Map
			TabButtonItem tabButtonItem_Map = new TabButtonItem();
			tabButtonItem_Map.Icon = AppResources.LoadIcon(IconType.SelectMap);
			tabButtonItem_Map.Text = TabButton.TabMap;
			tabButtonItem_Map.ButtonClick += new EventHandler(tabButton_Map_Click);
			m_TabButton.Add(tabButtonItem_Map);
		}

		private void InitializeTabPage()
		{
			m_TabButton.InitialzePage();
		}

		private void tabButton_List_Click(object sender, EventArgs e)
		{
			try
			{
				this.panel_Bottom.Visible = false;
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void tabButton_Map_Click(object sender, EventArgs e)
		{
			try
			{
				this.panel_Bottom.Visible = true;
				this.panel_Bottom.BringToFront();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion
	}
}
