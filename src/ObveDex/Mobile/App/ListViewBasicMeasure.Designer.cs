namespace ObveDex.Mobile.App

{
    sealed partial class ListViewBasicMeasure
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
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

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListViewBasicMeasure));
            this.listView_StationData = new ObveDex.Mobile.App.BaseListView(this.components);
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.listView_RawData = new ObveDex.Mobile.App.BaseListView(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            this.button_Second.Click += new System.EventHandler(this.button_Delete_Click);
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            this.button_Third.Click += new System.EventHandler(this.button_Edit_Click);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.listView_StationData);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.listView_RawData);
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // listView_StationData
            // 
            resources.ApplyResources(this.listView_StationData, "listView_StationData");
            this.listView_StationData.Name = "listView_StationData";
            this.listView_StationData.SelectMode = false;
            this.listView_StationData.SmallImageList = this.imageList;
            this.listView_StationData.UseCompatibleStateImageBehavior = false;
            this.listView_StationData.View = System.Windows.Forms.View.Details;
            this.listView_StationData.SelectedIndexChanged += new System.EventHandler(this.listViewStation_SelectedIndexChanged);
            this.listView_StationData.GotFocus += new System.EventHandler(this.listViewStation_GotFocus);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList, "imageList");
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // listView_RawData
            // 
            resources.ApplyResources(this.listView_RawData, "listView_RawData");
            this.listView_RawData.Name = "listView_RawData";
            this.listView_RawData.SelectMode = false;
            this.listView_RawData.UseCompatibleStateImageBehavior = false;
            this.listView_RawData.View = System.Windows.Forms.View.Details;
            this.listView_RawData.GotFocus += new System.EventHandler(this.listViewRaw_GotFocus);
            // 
            // ListViewBasicMeasure
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Prev;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Detail;
            this.HelpContents = "msrdata_collect";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.MenuItemEndString = "基本観測データを終了";
            this.MenuItemEndVisible = true;
            this.Name = "ListViewBasicMeasure";
            this.ButtonOKClick += new System.EventHandler(this.button_Detail_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ObveDex.Mobile.App.BaseListView listView_StationData;
        private ObveDex.Mobile.App.BaseListView listView_RawData;
        private System.Windows.Forms.ImageList imageList;

    }
}
