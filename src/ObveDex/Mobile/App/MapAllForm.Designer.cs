namespace ObveDex.Mobile.App {
    partial class MapAllForm {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapAllForm));
            this.cadButtonControl_Develop = new Mobile.App.CadButtonControl();
            this.developmentCadControl = new Mobile.App.DevelopmentCadControl();
            this.cadButtonControl_Vertical = new Mobile.App.CadButtonControl();
            this.verticalCadControl = new Mobile.App.VerticalCadControl();
            this.panel_Vertical = new System.Windows.Forms.Panel();
            this.cadButtonControl_Coord = new Mobile.App.CadButtonControl();
            this.roadCadControl_Coord = new Mobile.App.RoadCadControl();
            this.tabPage_Develop = new System.Windows.Forms.TabPage();
            this.tabPage_Vertical = new System.Windows.Forms.TabPage();
            this.tabPage_Coord = new System.Windows.Forms.TabPage();
            this.label_Coord = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.timer = new System.Windows.Forms.Timer();
            this.tsControl = new Mobile.Communications.TSControl(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.panel_Vertical.SuspendLayout();
            this.tabPage_Develop.SuspendLayout();
            this.tabPage_Vertical.SuspendLayout();
            this.tabPage_Coord.SuspendLayout();
            this.tabControl.SuspendLayout();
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
            this.panel_Top.Controls.Add(this.tabControl);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // cadButtonControl_Develop
            // 
            this.cadButtonControl_Develop.ButtonType = Mobile.App.CadButtonControl.CadButtonType.TinyCadButton;
            this.cadButtonControl_Develop.CadControl = this.developmentCadControl;
            resources.ApplyResources(this.cadButtonControl_Develop, "cadButtonControl_Develop");
            this.cadButtonControl_Develop.Name = "cadButtonControl_Develop";
            this.cadButtonControl_Develop.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.None;
            // 
            // developmentCadControl
            // 
            this.developmentCadControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.developmentCadControl.DataCenter = null;
            resources.ApplyResources(this.developmentCadControl, "developmentCadControl");
            this.developmentCadControl.Name = "developmentCadControl";
            this.developmentCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.None;
            // 
            // cadButtonControl_Vertical
            // 
            this.cadButtonControl_Vertical.ButtonType = Mobile.App.CadButtonControl.CadButtonType.TinyCadButton;
            this.cadButtonControl_Vertical.CadControl = this.verticalCadControl;
            this.cadButtonControl_Vertical.DisplayRateVisible = true;
            resources.ApplyResources(this.cadButtonControl_Vertical, "cadButtonControl_Vertical");
            this.cadButtonControl_Vertical.Name = "cadButtonControl_Vertical";
            this.cadButtonControl_Vertical.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.None;
            // 
            // verticalCadControl
            // 
            this.verticalCadControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.verticalCadControl.DataCenter = null;
            resources.ApplyResources(this.verticalCadControl, "verticalCadControl");
            this.verticalCadControl.Name = "verticalCadControl";
            this.verticalCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.None;
            // 
            // panel_Vertical
            // 
            this.panel_Vertical.Controls.Add(this.verticalCadControl);
            resources.ApplyResources(this.panel_Vertical, "panel_Vertical");
            this.panel_Vertical.Name = "panel_Vertical";
            // 
            // cadButtonControl_Coord
            // 
            this.cadButtonControl_Coord.ButtonType = Mobile.App.CadButtonControl.CadButtonType.TinyCadButton;
            this.cadButtonControl_Coord.CadControl = this.roadCadControl_Coord;
            resources.ApplyResources(this.cadButtonControl_Coord, "cadButtonControl_Coord");
            this.cadButtonControl_Coord.Name = "cadButtonControl_Coord";
            this.cadButtonControl_Coord.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.None;
            // 
            // roadCadControl_Coord
            // 
            this.roadCadControl_Coord.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.roadCadControl_Coord.DataCenter = null;
            resources.ApplyResources(this.roadCadControl_Coord, "roadCadControl_Coord");
            this.roadCadControl_Coord.Name = "roadCadControl_Coord";
            this.roadCadControl_Coord.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.None;
            this.roadCadControl_Coord.ShowAzimuth = true;
            this.roadCadControl_Coord.Paint += new System.Windows.Forms.PaintEventHandler(this.roadCadControl_Coord_Paint);
            this.roadCadControl_Coord.MenuItemMaxCircleClic += new System.EventHandler(this.roadCadControl_Coord_MenuItemMaxCircleClick);
            this.roadCadControl_Coord.SelectEntity += new ObveDex.Mobile.Cad.CadControl.SelectEntityHandler(this.roadCadControl_Coord_SelectEntity);
            this.roadCadControl_Coord.LostFocus += new System.EventHandler(this.roadCadControl_Coord_LostFocus);
            this.roadCadControl_Coord.MouseUp += new System.Windows.Forms.MouseEventHandler(this.roadCadControl_Coord_MouseUp);
            // 
            // tabPage_Develop
            // 
            this.tabPage_Develop.Controls.Add(this.cadButtonControl_Develop);
            this.tabPage_Develop.Controls.Add(this.developmentCadControl);
            resources.ApplyResources(this.tabPage_Develop, "tabPage_Develop");
            this.tabPage_Develop.Name = "tabPage_Develop";
            // 
            // tabPage_Vertical
            // 
            this.tabPage_Vertical.Controls.Add(this.cadButtonControl_Vertical);
            this.tabPage_Vertical.Controls.Add(this.panel_Vertical);
            resources.ApplyResources(this.tabPage_Vertical, "tabPage_Vertical");
            this.tabPage_Vertical.Name = "tabPage_Vertical";
            // 
            // tabPage_Coord
            // 
            this.tabPage_Coord.Controls.Add(this.label_Coord);
            this.tabPage_Coord.Controls.Add(this.cadButtonControl_Coord);
            this.tabPage_Coord.Controls.Add(this.roadCadControl_Coord);
            resources.ApplyResources(this.tabPage_Coord, "tabPage_Coord");
            this.tabPage_Coord.Name = "tabPage_Coord";
            // 
            // label_Coord
            // 
            this.label_Coord.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Coord, "label_Coord");
            this.label_Coord.Name = "label_Coord";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage_Coord);
            this.tabControl.Controls.Add(this.tabPage_Vertical);
            this.tabControl.Controls.Add(this.tabPage_Develop);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // tsControl
            // 
            this.tsControl.SynchronizationObject = this;
            // 
            // MapAllForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = Mobile.UIParts.ButtonCancelType.Close;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "tool_map";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.Name = "MapAllForm";
            this.PanelButton = false;
            this.PanelButtonOK = false;
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.panel_Vertical.ResumeLayout(false);
            this.tabPage_Develop.ResumeLayout(false);
            this.tabPage_Vertical.ResumeLayout(false);
            this.tabPage_Coord.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage_Coord;
        private System.Windows.Forms.TabPage tabPage_Vertical;
        private System.Windows.Forms.TabPage tabPage_Develop;
        private CadButtonControl cadButtonControl_Coord;
        private CadButtonControl cadButtonControl_Vertical;
        private CadButtonControl cadButtonControl_Develop;
        private RoadCadControl roadCadControl_Coord;
        private VerticalCadControl verticalCadControl;
        private DevelopmentCadControl developmentCadControl;
        private System.Windows.Forms.Panel panel_Vertical;
        private System.Windows.Forms.Label label_Coord;
        private System.Windows.Forms.Timer timer;
        private Mobile.Communications.TSControl tsControl;
    }
}
