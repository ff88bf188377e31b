namespace ObveDex.Mobile.App
{
    partial class FormCtrlInputForm
    {
        /// <summary>
        /// 必要なデザイナ変数です.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします.
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です.</param>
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
            this.menuItem_XSecMap = new System.Windows.Forms.MenuItem();
            this.menuItem_XSecList = new System.Windows.Forms.MenuItem();
            this.cadButtonControl = new CadButtonControl();
            this.xSectionCadControl = new XSectionCadControl();
            this.pictureBox_XSection = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.comboBox_CtlTarget = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_CtlTarget = new System.Windows.Forms.Label();
            this.comboBox_CtlItems = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_CtlItems = new System.Windows.Forms.Label();
            this.comboBox_RefPoint = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_RefPoint = new System.Windows.Forms.Label();
            this.comboBox_SvyPoint = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_SvyPoint = new System.Windows.Forms.Label();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.xSectionCadControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            this.button_First.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.button_First.Location = new System.Drawing.Point(1, 1);
            this.button_First.Size = new System.Drawing.Size(76, 30);
            this.button_First.Text = "誘導";
            this.button_First.Visible = true;
            this.button_First.Click += new System.EventHandler(this.button_Stakeout_Click);
            // 
            // button_Second
            // 
            this.button_Second.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.button_Second.Location = new System.Drawing.Point(1, 33);
            this.button_Second.Size = new System.Drawing.Size(76, 30);
            this.button_Second.Text = "次断面";
            this.button_Second.Visible = true;
            this.button_Second.Click += new System.EventHandler(this.button_NextXSec_Click);
            // 
            // button_Third
            // 
            this.button_Third.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.button_Third.Location = new System.Drawing.Point(1, 65);
            this.button_Third.Size = new System.Drawing.Size(76, 30);
            this.button_Third.Text = "前断面";
            this.button_Third.Visible = true;
            this.button_Third.Click += new System.EventHandler(this.button_PrevXSec_Click);
            // 
            // button_Fourth
            // 
            this.button_Fourth.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.button_Fourth.Location = new System.Drawing.Point(1, 97);
            this.button_Fourth.Size = new System.Drawing.Size(76, 30);
            this.button_Fourth.Text = "詳細";
            this.button_Fourth.Visible = true;
            this.button_Fourth.Click += new System.EventHandler(this.button_Detail_Click);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.comboBox_SvyPoint);
            this.panel_Top.Controls.Add(this.label_SvyPoint);
            this.panel_Top.Controls.Add(this.comboBox_RefPoint);
            this.panel_Top.Controls.Add(this.label_RefPoint);
            this.panel_Top.Controls.Add(this.comboBox_CtlItems);
            this.panel_Top.Controls.Add(this.label_CtlItems);
            this.panel_Top.Controls.Add(this.comboBox_CtlTarget);
            this.panel_Top.Controls.Add(this.label_CtlTarget);
            this.panel_Top.Size = new System.Drawing.Size(240, 77);
            // 
            // panel_Button
            // 
            this.panel_Button.Location = new System.Drawing.Point(240, 0);
            this.panel_Button.Size = new System.Drawing.Size(78, 181);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.cadButtonControl);
            this.panel_Bottom.Controls.Add(this.xSectionCadControl);
            this.panel_Bottom.Location = new System.Drawing.Point(0, 77);
            this.panel_Bottom.Size = new System.Drawing.Size(240, 104);
            this.panel_Bottom.Visible = false;
            // 
            // BaseFormMenu
            // 
            this.BaseFormMenu.MenuItems.Add(this.menuItem_XSecMap);
            this.BaseFormMenu.MenuItems.Add(this.menuItem_XSecList);
            // 
            // menuItem_XSecMap
            // 
            this.menuItem_XSecMap.Text = "断面選択(Map)";
            this.menuItem_XSecMap.Click += new System.EventHandler(this.menuItem_XSecMap_Click);
            // 
            // menuItem_XSecList
            // 
            this.menuItem_XSecList.Text = "断面選択(List)";
            this.menuItem_XSecList.Click += new System.EventHandler(this.menuItem_XSecList_Click);
            // 
            // cadButtonControl
            // 
            this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.TinyCadButton;
            this.cadButtonControl.CadControl = this.xSectionCadControl;
            this.cadButtonControl.Location = new System.Drawing.Point(208, 0);
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Select;
            this.cadButtonControl.Size = new System.Drawing.Size(32, 100);
            // 
            // xSectionCadControl
            // 
            this.xSectionCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.xSectionCadControl.Controls.Add(this.pictureBox_XSection);
            this.xSectionCadControl.DataCenter = null;
            this.xSectionCadControl.DistanceUnit = ObveDex.Mobile.Common.DistanceUnit.Meter;
            this.xSectionCadControl.LabelXSectionLocation = new System.Drawing.Point(62, 84);
            this.xSectionCadControl.Location = new System.Drawing.Point(0, 0);
            this.xSectionCadControl.Name = "xSectionCadControl";
            this.xSectionCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Select;
            this.xSectionCadControl.Size = new System.Drawing.Size(209, 104);
            this.xSectionCadControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cadControl_MouseDown);
            this.xSectionCadControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cadControl_MouseUp);
            this.xSectionCadControl.Paint += new System.Windows.Forms.PaintEventHandler(this.cadControl_Paint);
            this.xSectionCadControl.SelectEntity += new ObveDex.Mobile.Cad.CadControl.SelectEntityHandler(this.cadControl_SelectEntity);
            // 
            // pictureBox_XSection
            // 
            this.pictureBox_XSection.Location = new System.Drawing.Point(44, 82);
            this.pictureBox_XSection.Name = "pictureBox_XSection";
            this.pictureBox_XSection.Size = new System.Drawing.Size(18, 18);
            this.pictureBox_XSection.TabIndex = 3;
            // 
            // comboBox_CtlTarget
            // 
            this.comboBox_CtlTarget.DropDownListIcon = true;
            this.comboBox_CtlTarget.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_CtlTarget.Location = new System.Drawing.Point(85, 3);
            this.comboBox_CtlTarget.Name = "comboBox_CtlTarget";
            this.comboBox_CtlTarget.Size = new System.Drawing.Size(154, 24);
            this.comboBox_CtlTarget.TabIndex = 0;
            this.comboBox_CtlTarget.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_CtlTarget.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            this.comboBox_CtlTarget.SelectedIndexChanged += new System.EventHandler(this.comboBox_CtlTarget_SelectedIndexChanged);
            // 
            // label_CtlTarget
            // 
            this.label_CtlTarget.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_CtlTarget.Location = new System.Drawing.Point(5, 5);
            this.label_CtlTarget.Name = "label_CtlTarget";
            this.label_CtlTarget.Size = new System.Drawing.Size(78, 20);
            this.label_CtlTarget.Text = "管理対象:";
            // 
            // comboBox_CtlItems
            // 
            this.comboBox_CtlItems.DropDownListIcon = true;
            this.comboBox_CtlItems.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_CtlItems.Location = new System.Drawing.Point(85, 27);
            this.comboBox_CtlItems.Name = "comboBox_CtlItems";
            this.comboBox_CtlItems.Size = new System.Drawing.Size(154, 24);
            this.comboBox_CtlItems.TabIndex = 1;
            this.comboBox_CtlItems.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_CtlItems.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            this.comboBox_CtlItems.SelectedIndexChanged += new System.EventHandler(this.comboBox_CtlItems_SelectedIndexChanged);
            // 
            // label_CtlItems
            // 
            this.label_CtlItems.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_CtlItems.Location = new System.Drawing.Point(5, 29);
            this.label_CtlItems.Name = "label_CtlItems";
            this.label_CtlItems.Size = new System.Drawing.Size(78, 20);
            this.label_CtlItems.Text = "管理項目:";
            // 
            // comboBox_RefPoint
            // 
            this.comboBox_RefPoint.DropDownListIcon = true;
            this.comboBox_RefPoint.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_RefPoint.Location = new System.Drawing.Point(85, 27);
            this.comboBox_RefPoint.Name = "comboBox_RefPoint";
            this.comboBox_RefPoint.Size = new System.Drawing.Size(154, 24);
            this.comboBox_RefPoint.TabIndex = 2;
            this.comboBox_RefPoint.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_RefPoint.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            this.comboBox_RefPoint.SelectedIndexChanged += new System.EventHandler(this.comboBox_RefPoint_SelectedIndexChanged);
            // 
            // label_RefPoint
            // 
            this.label_RefPoint.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_RefPoint.Location = new System.Drawing.Point(22, 29);
            this.label_RefPoint.Name = "label_RefPoint";
            this.label_RefPoint.Size = new System.Drawing.Size(61, 20);
            this.label_RefPoint.Text = "基準点:";
            // 
            // comboBox_SvyPoint
            // 
            this.comboBox_SvyPoint.DropDownListIcon = true;
            this.comboBox_SvyPoint.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_SvyPoint.Location = new System.Drawing.Point(85, 52);
            this.comboBox_SvyPoint.Name = "comboBox_SvyPoint";
            this.comboBox_SvyPoint.Size = new System.Drawing.Size(154, 24);
            this.comboBox_SvyPoint.TabIndex = 3;
            this.comboBox_SvyPoint.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_SvyPoint.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            this.comboBox_SvyPoint.SelectedIndexChanged += new System.EventHandler(this.comboBox_SvyPoint_SelectedIndexChanged);
            // 
            // label_SvyPoint
            // 
            this.label_SvyPoint.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_SvyPoint.Location = new System.Drawing.Point(22, 54);
            this.label_SvyPoint.Name = "label_SvyPoint";
            this.label_SvyPoint.Size = new System.Drawing.Size(61, 20);
            this.label_SvyPoint.Text = "観測点:";
            // 
            // FormCtrlInputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Cancel;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.OK;
            this.ClientSize = new System.Drawing.Size(318, 215);
            this.HelpContents = "surv_formctrl_mng";
            this.MenuItemEndVisible = true;
            this.MenuItemJobInfoVisible = true;
            this.Name = "FormCtrlInputForm";
            this.Text = "出来形観測";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.xSectionCadControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private XSectionCadControl xSectionCadControl;
        private ObveDex.Mobile.UIParts.BasePictureBox pictureBox_XSection;
        private System.Windows.Forms.MenuItem menuItem_XSecMap;
        private System.Windows.Forms.MenuItem menuItem_XSecList;
        private CadButtonControl cadButtonControl;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_CtlTarget;
        private System.Windows.Forms.Label label_CtlTarget;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_CtlItems;
        private System.Windows.Forms.Label label_CtlItems;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_RefPoint;
        private System.Windows.Forms.Label label_RefPoint;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_SvyPoint;
        private System.Windows.Forms.Label label_SvyPoint;
        private ObveDex.Mobile.UIParts.BaseButton button_Detail;
        private ObveDex.Mobile.UIParts.BaseButton button_PrevXSec;
        private ObveDex.Mobile.UIParts.BaseButton button_NextXSec;
        private ObveDex.Mobile.UIParts.BaseButton button_Stakeout;

        #region 分割メソッド ////////////////////////////////////////////////////////

        private void SetButtonInstance()
        {
            //button_First   -> 誘導
            //button_Second  -> 次断面
            //button_Third   -> 前断面
            //button_Fourth  -> 詳細
            this.button_Detail = this.button_Fourth;
            this.button_PrevXSec = this.button_Third;
            this.button_NextXSec = this.button_Second;
            this.button_Stakeout = this.button_First;
        }

        #endregion ////////////////////////////////////////////////////////

        #region イベントメソッド ////////////////////////////////////////////////////////

        private void button_Stakeout_Click(object sender, System.EventArgs e)
        {
            Event_ButtonStakeout_Click(sender, e);
        }

        private void button_PrevXSec_Click(object sender, System.EventArgs e)
        {
            Event_ButtonPrevXSec_Click(sender, e);
        }

        private void button_NextXSec_Click(object sender, System.EventArgs e)
        {
            Event_ButtonNextXSec_Click(sender, e);
        }

        private void button_Detail_Click(object sender, System.EventArgs e)
        {
            Event_ButtonDetail_Click(sender, e);
        }

        private void form_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        private void form_ButtonOK_Click(object sender, System.EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }

        private void comboBox_CtlTarget_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Event_ComboBoxCtlTarget_SelectedIndexChanged(sender, e);
        }

        private void comboBox_CtlItems_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Event_ComboBoxCtlCtlItems_SelectedIndexChanged(sender, e);
        }

        private void comboBox_SvyPoint_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Event_ComboBoxSvyPoint_SelectedIndexChanged(sender, e);
        }

        private void comboBox_RefPoint_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Event_ComboBoxRefPoint_SelectedIndexChanged(sender, e);
        }

        private void listView_Items_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Event_ListViewItems_SelectedIndexChanged(sender, e);
        }

        private void cadControl_SelectEntity(object sender, ObveDex.Mobile.Cad.CadControl.SelectEntityEventArgs e)
        {
            Event_CadControl_SelectEntity(sender, e);
        }

        private void cadControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Event_CadControl_Paint(sender, e);
        }

        private void cadControl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Event_CadControl_MouseUp(sender, e);
        }

        private void cadControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Event_CadControl_MouseDown(sender, e);
        }

        private void menuItem_XSecMap_Click(object sender, System.EventArgs e)
        {
            Event_MenuItemXSecMap_Click(sender, e);
        }

        private void menuItem_XSecList_Click(object sender, System.EventArgs e)
        {
            Event_MenuItemXSecList_Click(sender, e);
        }

        #endregion ////////////////////////////////////////////////////////
    }
}
