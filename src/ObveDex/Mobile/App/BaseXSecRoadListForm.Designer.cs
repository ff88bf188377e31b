namespace ObveDex.Mobile.App
{
    partial class BaseXSecRoadListForm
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.cadButtonControlRoad = new CadButtonControl();
            this.roadCadControl = new RoadCadControl();
            this.cadButtonControlXSec = new CadButtonControl();
            this.xSecCadControl = new XSectionCadControl();
            this.virtualListView = new ObveDex.Mobile.App.BaseVirtualListView();
            this.panel_Road = new System.Windows.Forms.Panel();
            this.panel_XSec = new System.Windows.Forms.Panel();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.panel_Road.SuspendLayout();
            this.panel_XSec.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            this.button_First.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            // 
            // button_Second
            // 
            this.button_Second.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            // 
            // button_Third
            // 
            this.button_Third.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            // 
            // button_Fourth
            // 
            this.button_Fourth.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.virtualListView);
            this.panel_Top.Size = new System.Drawing.Size(632, 174);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.panel_XSec);
            this.panel_Bottom.Controls.Add(this.panel_Road);
            this.panel_Bottom.Location = new System.Drawing.Point(0, 175);
            this.panel_Bottom.Size = new System.Drawing.Size(300, 240);
            // 
            // cadButtonControlRoad
            // 
            this.cadButtonControlRoad.ButtonType = CadButtonControl.CadButtonType.TinyCadButton;
            this.cadButtonControlRoad.CadControl = this.roadCadControl;
            this.cadButtonControlRoad.DisplayRateVisible = false;
            this.cadButtonControlRoad.Location = new System.Drawing.Point(269, 0);
            this.cadButtonControlRoad.Name = "cadButtonControlRoad";
            this.cadButtonControlRoad.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Pan;
            this.cadButtonControlRoad.Size = new System.Drawing.Size(32, 100);
            this.cadButtonControlRoad.TabIndex = 1;
            // 
            // roadCadControl
            // 
            this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.roadCadControl.Location = new System.Drawing.Point(0, 0);
            this.roadCadControl.Name = "roadCadControl";
            this.roadCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Pan;
            this.roadCadControl.ShowAzimuth = true;
            this.roadCadControl.ShowScale = true;
            this.roadCadControl.Size = new System.Drawing.Size(270, 240);
            this.roadCadControl.TabIndex = 0;
            this.roadCadControl.SelectEntity += new ObveDex.Mobile.Cad.CadControl.SelectEntityHandler(this.roadCadControl_SelectEntity);
            // 
            // cadButtonControlXSec
            // 
            this.cadButtonControlXSec.ButtonType = CadButtonControl.CadButtonType.TinyCadButton;
            this.cadButtonControlXSec.CadControl = this.xSecCadControl;
            this.cadButtonControlXSec.DisplayRateVisible = false;
            this.cadButtonControlXSec.Location = new System.Drawing.Point(269, 0);
            this.cadButtonControlXSec.Name = "cadButtonControlXSec";
            this.cadButtonControlXSec.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Pan;
            this.cadButtonControlXSec.Size = new System.Drawing.Size(32, 100);
            this.cadButtonControlXSec.TabIndex = 1;
            // 
            // xSecCadControl
            // 
            this.xSecCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.xSecCadControl.InfoLineLocation = new System.Drawing.Point(100, 120);
            this.xSecCadControl.InfoLineSize = new System.Drawing.Size(114, 55);
            this.xSecCadControl.InfoPointLocation = new System.Drawing.Point(100, 140);
            this.xSecCadControl.LabelXSectionLocation = new System.Drawing.Point(62, 82);
            this.xSecCadControl.Location = new System.Drawing.Point(0, 0);
            this.xSecCadControl.Name = "xSecCadControl";
            this.xSecCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Pan;
            this.xSecCadControl.ShowScale = true;
            this.xSecCadControl.Size = new System.Drawing.Size(270, 240);
            this.xSecCadControl.TabIndex = 0;
            this.xSecCadControl.SelectEntity += new ObveDex.Mobile.Cad.CadControl.SelectEntityHandler(this.roadCadControl_SelectEntity);
            // 
            // virtualListView
            // 
            this.virtualListView.AdjustmentCE = 0;
            this.virtualListView.AdjustmentPC = 1;
            this.virtualListView.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.virtualListView.FullRowSelect = true;
            this.virtualListView.HideSelection = false;
            this.virtualListView.ItemsCount = 0;
            this.virtualListView.Location = new System.Drawing.Point(0, 0);
            this.virtualListView.MultiSelect = false;
            this.virtualListView.Name = "virtualListView";
            this.virtualListView.Size = new System.Drawing.Size(631, 174);
            this.virtualListView.TabIndex = 0;
            this.virtualListView.UseCompatibleStateImageBehavior = false;
            this.virtualListView.View = System.Windows.Forms.View.Details;
            this.virtualListView.VirtualMode = true;
            this.virtualListView.DrawListViewItem += new ObveDex.Mobile.App.BaseVirtualListView.DrawListViewItemEventHandler(this.virtualListView_DrawListViewItem);
            this.virtualListView.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.virtualListView_RetrieveVirtualItem);
            this.virtualListView.SelectedIndexChanged += new System.EventHandler(this.virtualListView_SelectedIndexChanged);
            // 
            // panel_Road
            // 
            this.panel_Road.Controls.Add(this.roadCadControl);
            this.panel_Road.Controls.Add(this.cadButtonControlRoad);
            this.panel_Road.Location = new System.Drawing.Point(0, 0);
            this.panel_Road.Name = "panel_Road";
            this.panel_Road.Size = new System.Drawing.Size(300, 240);
            this.panel_Road.TabIndex = 1;
            // 
            // panel_XSec
            // 
            this.panel_XSec.Controls.Add(this.xSecCadControl);
            this.panel_XSec.Controls.Add(this.cadButtonControlXSec);
            this.panel_XSec.Location = new System.Drawing.Point(0, 0);
            this.panel_XSec.Name = "panel_XSec";
            this.panel_XSec.Size = new System.Drawing.Size(300, 240);
            this.panel_XSec.TabIndex = 0;
            // 
            // BaseXSecRoadListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.MenuItemEndVisible = true;
            this.Name = "BaseXSecRoadListForm";
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.panel_Road.ResumeLayout(false);
            this.panel_XSec.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private CadButtonControl cadButtonControlRoad;
        protected RoadCadControl roadCadControl;
        private CadButtonControl cadButtonControlXSec;
        protected BaseVirtualListView virtualListView;
        private System.Windows.Forms.Panel panel_XSec;
        protected XSectionCadControl xSecCadControl;
        private System.Windows.Forms.Panel panel_Road;
    }
}
