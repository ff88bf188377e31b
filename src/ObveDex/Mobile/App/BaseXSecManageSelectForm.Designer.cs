namespace ObveDex.Mobile.App
{
    partial class BaseXSecManageSelectForm
    {
        /// <summary>
        /// 横断面リスト
        /// </summary>
        protected BaseListView listView;

        /// <summary>
        /// 横断面リスト_Detail
        /// </summary>
        protected BaseListView listView_Detail;

        /// <summary>
        /// 表示ボタン
        /// </summary>
        private ObveDex.Mobile.UIParts.BaseButton button_View;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 敷地図世界図描画コンポーネント
        /// </summary>
        private ObveDex.Mobile.Cad.CadControl cadControl;
        /// <summary>
        /// 敷地図描画コントロールパネル
        /// </summary>
        private System.Windows.Forms.Panel panel_Map;

        private CadButtonControl cadButtonControl;

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.listView = new ObveDex.Mobile.App.BaseListView(this.components);
            this.listView_Detail = new ObveDex.Mobile.App.BaseListView(this.components);
            this.cadControl = new ObveDex.Mobile.Cad.CadControl();
            this.panel_Map = new System.Windows.Forms.Panel();
            this.cadButtonControl = new ObveDex.Mobile.App.CadButtonControl();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_Second
            // 
            this.button_Second.Text = Properties.Resources.Delete;
            this.button_Second.Visible = true;
            this.button_Second.Click += new System.EventHandler(this.button_Del_Click);
            // 
            // button_Third
            // 
            this.button_Third.Text = Properties.Resources.Button_Edit;
            this.button_Third.Visible = true;
            this.button_Third.Click += new System.EventHandler(this.button_Edit_Click);
            // 
            // button_Fourth
            // 
            this.button_Fourth.Text = XMeasureModule.XSectionResource.View_Button_Detail;
            this.button_Fourth.Click += new System.EventHandler(this.button_View_Click);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.listView_Detail);
            this.panel_Top.Controls.Add(this.cadButtonControl);
            this.panel_Top.Controls.Add(this.listView);
            this.panel_Top.Controls.Add(this.cadControl);
            this.panel_Top.Controls.Add(this.panel_Map);
            this.panel_Top.Size = new System.Drawing.Size(633, 402);
            // 
            // panel_Button
            // 
            this.panel_Button.Location = new System.Drawing.Point(5, 415);
            // 
            // listView
            // 
            this.listView.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.listView.Location = new System.Drawing.Point(0, 0);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(630, 207);
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            // 
            // listView_Detail
            // 
            this.listView_Detail.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.listView_Detail.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView_Detail.Location = new System.Drawing.Point(2, 213);
            this.listView_Detail.Name = "listView_Detail";
            this.listView_Detail.Size = new System.Drawing.Size(300, 178);
            this.listView_Detail.TabIndex = 0;
            this.listView_Detail.UseCompatibleStateImageBehavior = false;
            this.listView_Detail.View = System.Windows.Forms.View.Details;
            // 
            // cadControl
            // 
            this.cadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.cadControl.Location = new System.Drawing.Point(308, 213);
            this.cadControl.Name = "cadControl";
            this.cadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.None;
            this.cadControl.ShowScale = true;
            this.cadControl.Size = new System.Drawing.Size(293, 178);
            this.cadControl.TabIndex = 1;
            // 
            // panel_Map
            // 
            this.panel_Map.Location = new System.Drawing.Point(495, 67);
            this.panel_Map.Name = "panel_Map";
            this.panel_Map.Size = new System.Drawing.Size(135, 108);
            this.panel_Map.TabIndex = 1;
            // 
            // cadButtonControl
            // 
            this.cadButtonControl.ButtonType = ObveDex.Mobile.App.CadButtonControl.CadButtonType.TinyCadButton;
            this.cadButtonControl.CadControl = this.cadControl;
            this.cadButtonControl.DisplayRateVisible = false;
            this.cadButtonControl.Location = new System.Drawing.Point(600, 213);
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.None;
            this.cadButtonControl.Size = new System.Drawing.Size(32, 100);
            this.cadButtonControl.TabIndex = 0;
            // 
            // BaseXSecManageSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.HelpContents = "surv_xsect";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.MapOnly;
            this.MenuItemEndVisible = true;
            this.Name = "BaseXSecManageSelectForm";
            this.PanelBottom = false;
            this.Text = Properties.Resources.MenuItem_XSection;
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
