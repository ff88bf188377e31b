namespace ObveDex.Mobile.App
{
    partial class RoadListSelectForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoadListSelectForm));
            this.roadCadControl = new RoadCadControl();
            this.cadButtonControl = new CadButtonControl();
            this.virtualListView = new BaseVirtualListView();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage_List = new System.Windows.Forms.TabPage();
            this.tabPage_Map = new System.Windows.Forms.TabPage();
            this.menuItem_Setting = new System.Windows.Forms.MenuItem();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPage_List.SuspendLayout();
            this.tabPage_Map.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            this.button_First.Click += new System.EventHandler(this.button_StationSetup_Click);
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            this.button_Second.Click += new System.EventHandler(this.button_Edit_Click);
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            this.button_Third.Click += new System.EventHandler(this.button_Sort_Click);
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            this.button_Fourth.Click += new System.EventHandler(this.button_PointInfo_Click);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.tabControl);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // BaseFormMenu
            // 
            this.BaseFormMenu.MenuItems.Add(this.menuItem_Setting);
            // 
            // roadCadControl
            // 
            this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.roadCadControl.DataCenter = null;
            this.roadCadControl.DistanceUnit = ObveDex.Mobile.Common.DistanceUnit.Meter;
            resources.ApplyResources(this.roadCadControl, "roadCadControl");
            this.roadCadControl.Name = "roadCadControl";
            this.roadCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.ZoomWindow;
            this.roadCadControl.ShowAzimuth = true;
            this.roadCadControl.Paint += new System.Windows.Forms.PaintEventHandler(this.cadControl_Paint);
            this.roadCadControl.SelectEntity += new ObveDex.Mobile.Cad.CadControl.SelectEntityHandler(this.cadControl_SelectEntity);
            // 
            // cadButtonControl
            // 
            this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.TinyCadButton;
            this.cadButtonControl.CadControl = this.roadCadControl;
            resources.ApplyResources(this.cadButtonControl, "cadButtonControl");
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.ZoomWindow;
            // 
            // virtualListView
            // 
            this.virtualListView.AdjustmentCE = 0;
            this.virtualListView.AdjustmentCE_QGA = -1;
            this.virtualListView.AdjustmentCE_TSC2 = 0;
            this.virtualListView.AdjustmentCE_TSC3 = 1;
            this.virtualListView.AdjustmentPC = 1;
            this.virtualListView.AdjustmentVScrollOffset = 5;
            this.virtualListView.FullRowSelect = true;
            resources.ApplyResources(this.virtualListView, "virtualListView");
            this.virtualListView.Name = "virtualListView";
            this.virtualListView.View = System.Windows.Forms.View.Details;
            this.virtualListView.SelectedIndexChanged += new System.EventHandler(this.virtualListView_SelectedIndexChanged);
            this.virtualListView.DrawListViewItem += new ObveDex.Mobile.App.BaseVirtualListView.DrawListViewItemEventHandler(this.virtualListView_DrawListViewItem);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage_List);
            this.tabControl.Controls.Add(this.tabPage_Map);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tabPage_List
            // 
            this.tabPage_List.Controls.Add(this.virtualListView);
            resources.ApplyResources(this.tabPage_List, "tabPage_List");
            this.tabPage_List.Name = "tabPage_List";
            // 
            // tabPage_Map
            // 
            this.tabPage_Map.Controls.Add(this.cadButtonControl);
            this.tabPage_Map.Controls.Add(this.roadCadControl);
            resources.ApplyResources(this.tabPage_Map, "tabPage_Map");
            this.tabPage_Map.Name = "tabPage_Map";
            // 
            // menuItem_Setting
            // 
            resources.ApplyResources(this.menuItem_Setting, "menuItem_Setting");
            this.menuItem_Setting.Click += new System.EventHandler(this.menuItem_Setting_Click);
            // 
            // RoadListSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Prev;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Stakeout;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "so_road_list_select";
            this.MenuItemEndVisible = true;
            this.Name = "RoadListSelectForm";
            this.PanelBottom = false;
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPage_List.ResumeLayout(false);
            this.tabPage_Map.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private RoadCadControl roadCadControl;
        private CadButtonControl cadButtonControl;
        private BaseVirtualListView virtualListView;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage_List;
        private System.Windows.Forms.TabPage tabPage_Map;
        private System.Windows.Forms.MenuItem menuItem_Setting;
    }
}
