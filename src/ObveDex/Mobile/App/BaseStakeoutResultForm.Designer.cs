namespace ObveDex.Mobile.App
{
    partial class BaseStakeoutResultForm
    {
        /// <summary> 
        /// 必要なデザイナ変数です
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObveDex.Mobile.App.BaseStakeoutResultForm));
            this.roadCadControl = new ObveDex.Mobile.App.RoadCadControl();
            this.cadButtonControl = new ObveDex.Mobile.App.CadButtonControl();
            this.label_HD = new System.Windows.Forms.Label();
            this.label_VD = new System.Windows.Forms.Label();
            this.label_HDValue = new System.Windows.Forms.Label();
            this.label_VDValue = new System.Windows.Forms.Label();
            this.label_StakeoutPt = new System.Windows.Forms.Label();
            this.comboBox_StakeoutPt = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.button_Map = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_List = new ObveDex.Mobile.UIParts.BaseButton();
            this.listView_Result = new ObveDex.Mobile.App.BaseListView(this.components);
            this.menuItem_Settings = new System.Windows.Forms.MenuItem();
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
            this.panel_Top.Controls.Add(this.button_Map);
            this.panel_Top.Controls.Add(this.button_List);
            this.panel_Top.Controls.Add(this.listView_Result);
            this.panel_Top.Controls.Add(this.comboBox_StakeoutPt);
            this.panel_Top.Controls.Add(this.label_StakeoutPt);
            this.panel_Top.Controls.Add(this.label_VDValue);
            this.panel_Top.Controls.Add(this.label_HDValue);
            this.panel_Top.Controls.Add(this.label_VD);
            this.panel_Top.Controls.Add(this.label_HD);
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
            // BaseFormMenu
            // 
            this.BaseFormMenu.MenuItems.Add(this.menuItem_Settings);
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
            this.roadCadControl.Paint += new System.Windows.Forms.PaintEventHandler(this.roadCadControl_Paint);
            // 
            // cadButtonControl
            // 
            this.cadButtonControl.ButtonType = ObveDex.Mobile.App.CadButtonControl.CadButtonType.WideCadButtonRotation;
            this.cadButtonControl.CadControl = this.roadCadControl;
            resources.ApplyResources(this.cadButtonControl, "cadButtonControl");
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.ZoomWindow;
            // 
            // label_HD
            // 
            resources.ApplyResources(this.label_HD, "label_HD");
            this.label_HD.Name = "label_HD";
            // 
            // label_VD
            // 
            resources.ApplyResources(this.label_VD, "label_VD");
            this.label_VD.Name = "label_VD";
            // 
            // label_HDValue
            // 
            resources.ApplyResources(this.label_HDValue, "label_HDValue");
            this.label_HDValue.Name = "label_HDValue";
            // 
            // label_VDValue
            // 
            resources.ApplyResources(this.label_VDValue, "label_VDValue");
            this.label_VDValue.Name = "label_VDValue";
            // 
            // label_StakeoutPt
            // 
            resources.ApplyResources(this.label_StakeoutPt, "label_StakeoutPt");
            this.label_StakeoutPt.Name = "label_StakeoutPt";
            // 
            // comboBox_StakeoutPt
            // 
            this.comboBox_StakeoutPt.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_StakeoutPt.JobDepend = true;
            resources.ApplyResources(this.comboBox_StakeoutPt, "comboBox_StakeoutPt");
            this.comboBox_StakeoutPt.Name = "comboBox_StakeoutPt";
            this.comboBox_StakeoutPt.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_StakeoutPt.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.PointName;
            // 
            // button_Map
            // 
            this.button_Map.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_Map.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_Map, "button_Map");
            this.button_Map.Name = "button_Map";
            // 
            // button_List
            // 
            this.button_List.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_List.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_List, "button_List");
            this.button_List.Name = "button_List";
            // 
            // listView_Result
            // 
            resources.ApplyResources(this.listView_Result, "listView_Result");
            this.listView_Result.Name = "listView_Result";
            this.listView_Result.View = System.Windows.Forms.View.Details;
            // 
            // menuItem_Settings
            // 
            resources.ApplyResources(this.menuItem_Settings, "menuItem_Settings");
            this.menuItem_Settings.Click += new System.EventHandler(this.menuItem_Settings_Click);
            // 
            // BaseStakeoutResultForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Prev;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Record;
            resources.ApplyResources(this, "$this");
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.MapTs;
            this.MenuItemEndVisible = true;
            this.Name = "BaseStakeoutResultForm";
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ObveDex.Mobile.App.CadButtonControl cadButtonControl;
        protected ObveDex.Mobile.App.BaseListView listView_Result;
        protected ObveDex.Mobile.App.RoadCadControl roadCadControl;
        protected System.Windows.Forms.Label label_HD;
        protected System.Windows.Forms.Label label_VDValue;
        protected System.Windows.Forms.Label label_VD;
        protected System.Windows.Forms.Label label_HDValue;
        protected ObveDex.Mobile.UIParts.BaseButton button_List;
        protected ObveDex.Mobile.UIParts.BaseButton button_Map;
        protected System.Windows.Forms.Label label_StakeoutPt;
        protected ObveDex.Mobile.UIParts.ComboBoxString comboBox_StakeoutPt;
        private System.Windows.Forms.MenuItem menuItem_Settings;

        /// <summary>
        /// ズーム処理のタイプ
        /// </summary>
        protected enum ZoomType
        {
            None,
            Inst_StPoint,
            ViewPort,
        }
    }
}
