using ObveDex.Mobile.Cad;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    partial class ListViewRoadForm
    {
        /// <summary>
        /// 必要なデザイナ変数
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListViewRoadForm));
            this.tabBrake = new System.Windows.Forms.TabPage();
            this.baseListViewBrake = new BaseListView(this.components);
            this.tabPrime = new System.Windows.Forms.TabPage();
            this.baseListViewPrime = new BaseListView(this.components);
            this.checkBoxMid = new System.Windows.Forms.CheckBox();
            this.checkBoxEM = new System.Windows.Forms.CheckBox();
            this.tabElem = new System.Windows.Forms.TabPage();
            this.baseListViewElem = new BaseListView(this.components);
            this.labelRoadName1 = new System.Windows.Forms.Label();
            this.labelRoad1 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabInput = new System.Windows.Forms.TabPage();
            this.baseListViewInput = new BaseListView(this.components);
            this.baseButtonDown = new BaseButton();
            this.baseButtonUP = new BaseButton();
            this.tabPlus = new System.Windows.Forms.TabPage();
            this.baseListViewPlus = new BaseListView(this.components);
            this.baseButtonAllMap1 = new BaseButton();
            this.roadCadComponent = new RoadCadComponent(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.tabBrake.SuspendLayout();
            this.tabPrime.SuspendLayout();
            this.tabElem.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabInput.SuspendLayout();
            this.tabPlus.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            this.button_First.Click += new System.EventHandler(this.button_New_Click);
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
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            this.button_Fourth.Click += new System.EventHandler(this.button_Insert_Click);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.baseButtonAllMap1);
            this.panel_Top.Controls.Add(this.labelRoadName1);
            this.panel_Top.Controls.Add(this.labelRoad1);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // tabBrake
            // 
            this.tabBrake.Controls.Add(this.baseListViewBrake);
            resources.ApplyResources(this.tabBrake, "tabBrake");
            this.tabBrake.Name = "tabBrake";
            // 
            // baseListViewBrake
            // 
            resources.ApplyResources(this.baseListViewBrake, "baseListViewBrake");
            this.baseListViewBrake.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.baseListViewBrake.Name = "baseListViewBrake";
            this.baseListViewBrake.UseCompatibleStateImageBehavior = false;
            this.baseListViewBrake.View = System.Windows.Forms.View.Details;
            // 
            // tabPrime
            // 
            this.tabPrime.Controls.Add(this.baseListViewPrime);
            this.tabPrime.Controls.Add(this.checkBoxMid);
            this.tabPrime.Controls.Add(this.checkBoxEM);
            resources.ApplyResources(this.tabPrime, "tabPrime");
            this.tabPrime.Name = "tabPrime";
            // 
            // baseListViewPrime
            // 
            resources.ApplyResources(this.baseListViewPrime, "baseListViewPrime");
            this.baseListViewPrime.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.baseListViewPrime.Name = "baseListViewPrime";
            this.baseListViewPrime.UseCompatibleStateImageBehavior = false;
            this.baseListViewPrime.View = System.Windows.Forms.View.Details;
            // 
            // checkBoxMid
            // 
            this.checkBoxMid.Checked = true;
            this.checkBoxMid.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBoxMid, "checkBoxMid");
            this.checkBoxMid.Name = "checkBoxMid";
            this.checkBoxMid.CheckStateChanged += new System.EventHandler(this.checkBoxMid_CheckStateChanged);
            // 
            // checkBoxEM
            // 
            this.checkBoxEM.Checked = true;
            this.checkBoxEM.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBoxEM, "checkBoxEM");
            this.checkBoxEM.Name = "checkBoxEM";
            this.checkBoxEM.CheckStateChanged += new System.EventHandler(this.checkBoxEM_CheckStateChanged);
            // 
            // tabElem
            // 
            this.tabElem.Controls.Add(this.baseListViewElem);
            resources.ApplyResources(this.tabElem, "tabElem");
            this.tabElem.Name = "tabElem";
            // 
            // baseListViewElem
            // 
            resources.ApplyResources(this.baseListViewElem, "baseListViewElem");
            this.baseListViewElem.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.baseListViewElem.Name = "baseListViewElem";
            this.baseListViewElem.UseCompatibleStateImageBehavior = false;
            this.baseListViewElem.View = System.Windows.Forms.View.Details;
            // 
            // labelRoadName1
            // 
            resources.ApplyResources(this.labelRoadName1, "labelRoadName1");
            this.labelRoadName1.Name = "labelRoadName1";
            // 
            // labelRoad1
            // 
            resources.ApplyResources(this.labelRoad1, "labelRoad1");
            this.labelRoad1.Name = "labelRoad1";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabInput);
            this.tabControl1.Controls.Add(this.tabElem);
            this.tabControl1.Controls.Add(this.tabPrime);
            this.tabControl1.Controls.Add(this.tabBrake);
            this.tabControl1.Controls.Add(this.tabPlus);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabInput
            // 
            this.tabInput.Controls.Add(this.baseListViewInput);
            this.tabInput.Controls.Add(this.baseButtonDown);
            this.tabInput.Controls.Add(this.baseButtonUP);
            resources.ApplyResources(this.tabInput, "tabInput");
            this.tabInput.Name = "tabInput";
            // 
            // baseListViewInput
            // 
            resources.ApplyResources(this.baseListViewInput, "baseListViewInput");
            this.baseListViewInput.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.baseListViewInput.Name = "baseListViewInput";
            this.baseListViewInput.UseCompatibleStateImageBehavior = false;
            this.baseListViewInput.View = System.Windows.Forms.View.Details;
            this.baseListViewInput.SelectedIndexChanged += new System.EventHandler(this.baseListViewInput_SelectedIndexChanged);
            // 
            // baseButtonDown
            // 
            resources.ApplyResources(this.baseButtonDown, "baseButtonDown");
            this.baseButtonDown.ImagePosition = ImagePosition.Center;
            this.baseButtonDown.Name = "baseButtonDown";
            this.baseButtonDown.Click += new System.EventHandler(this.baseButtonDown_Click);
            // 
            // baseButtonUP
            // 
            resources.ApplyResources(this.baseButtonUP, "baseButtonUP");
            this.baseButtonUP.ImagePosition = ImagePosition.Center;
            this.baseButtonUP.Name = "baseButtonUP";
            this.baseButtonUP.Click += new System.EventHandler(this.baseButtonUP_Click);
            // 
            // tabPlus
            // 
            this.tabPlus.Controls.Add(this.baseListViewPlus);
            resources.ApplyResources(this.tabPlus, "tabPlus");
            this.tabPlus.Name = "tabPlus";
            // 
            // baseListViewPlus
            // 
            this.baseListViewPlus.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            resources.ApplyResources(this.baseListViewPlus, "baseListViewPlus");
            this.baseListViewPlus.MultiSelect = true;
            this.baseListViewPlus.Name = "baseListViewPlus";
            this.baseListViewPlus.SelectMode = false;
            this.baseListViewPlus.UseCompatibleStateImageBehavior = false;
            this.baseListViewPlus.View = System.Windows.Forms.View.Details;
            // 
            // baseButtonAllMap1
            // 
            resources.ApplyResources(this.baseButtonAllMap1, "baseButtonAllMap1");
            this.baseButtonAllMap1.ImagePosition = ImagePosition.Center;
            this.baseButtonAllMap1.Name = "baseButtonAllMap1";
            this.baseButtonAllMap1.Click += new System.EventHandler(this.baseButtonAllMap_Click);
            // 
            // roadCadComponent
            // 
            this.roadCadComponent.CurrentRotation = CadControl.Rotation.DEG0;
            // 
            // ListViewRoadForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ButtonCancelType.Close;
            this.ButtonOKType = ButtonOKType.Detail;
            this.Controls.Add(this.tabControl1);
            this.HelpContents = "design_center";
            this.MapTsIcon = MapTsType.Nothing;
            this.MenuItemEndVisible = true;
            this.Name = "ListViewRoadForm";
            this.ButtonOKClick += new System.EventHandler(this.ListViewRoadForm_ButtonOKClick);
            this.ButtonCancelClick += new System.EventHandler(this.ListViewRoadForm_ButtonCancelClick);
            this.Controls.SetChildIndex(this.panel_Bottom, 0);
            this.Controls.SetChildIndex(this.panel_ButtonOK, 0);
            this.Controls.SetChildIndex(this.panel_Top, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.panel_Button, 0);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.tabBrake.ResumeLayout(false);
            this.tabPrime.ResumeLayout(false);
            this.tabElem.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabInput.ResumeLayout(false);
            this.tabPlus.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabPage tabBrake;
        private System.Windows.Forms.TabPage tabPrime;
        private System.Windows.Forms.TabPage tabElem;
        private System.Windows.Forms.Label labelRoadName1;
        private System.Windows.Forms.Label labelRoad1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.CheckBox checkBoxMid;
        private System.Windows.Forms.CheckBox checkBoxEM;
        private System.Windows.Forms.TabPage tabInput;
        private BaseButton baseButtonDown;
        private BaseButton baseButtonUP;
        private BaseButton baseButtonAllMap1;
        private BaseListView baseListViewInput;
        private BaseListView baseListViewElem;
        private BaseListView baseListViewBrake;
        private BaseListView baseListViewPrime;
        private System.Windows.Forms.TabPage tabPlus;
        private BaseListView baseListViewPlus;
        private RoadCadComponent roadCadComponent;
    }
}
