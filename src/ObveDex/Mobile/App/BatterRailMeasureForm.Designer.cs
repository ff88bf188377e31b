using System;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
    partial class BatterRailMeasureForm
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatterRailMeasureForm));
            this.xSectionCadControl = new ObveDex.Mobile.App.XSectionCadControl();
            this.panel_Guide = new System.Windows.Forms.Panel();
            this.button_LeftRight = new System.Windows.Forms.Button();
            this.comboBox_Offset = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.comboBoxDistance1 = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBoxDistance2 = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.listView_Result = new ObveDex.Mobile.App.BaseListView(this.components);
            this.cadButtonControl = new ObveDex.Mobile.App.CadButtonControl();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox_HT = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.panel_Guide.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            this.button_First.Click += new System.EventHandler(this.button_First_Click);
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            this.button_Second.Click += new System.EventHandler(this.button_Second_Click);
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            this.button_Third.Click += new System.EventHandler(this.button_Third_Click);
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.comboBox_HT);
            this.panel_Top.Controls.Add(this.label1);
            this.panel_Top.Controls.Add(this.panel_Guide);
            this.panel_Top.Controls.Add(this.listView_Result);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.cadButtonControl);
            this.panel_Bottom.Controls.Add(this.xSectionCadControl);
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // xSectionCadControl
            // 
            this.xSectionCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.xSectionCadControl.DataCenter = null;
            this.xSectionCadControl.DistanceUnit = ObveDex.Mobile.Common.DistanceUnit.Meter;
            resources.ApplyResources(this.xSectionCadControl, "xSectionCadControl");
            this.xSectionCadControl.Name = "xSectionCadControl";
            this.xSectionCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Select;
            this.xSectionCadControl.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintCad);
            this.xSectionCadControl.SelectEntity += new ObveDex.Mobile.Cad.CadControl.SelectEntityHandler(this.OnSelectEntity);
            // 
            // panel_Guide
            // 
            this.panel_Guide.BackColor = System.Drawing.Color.White;
            this.panel_Guide.Controls.Add(this.button_LeftRight);
            this.panel_Guide.Controls.Add(this.comboBox_Offset);
            this.panel_Guide.Controls.Add(this.label8);
            this.panel_Guide.Controls.Add(this.label7);
            resources.ApplyResources(this.panel_Guide, "panel_Guide");
            this.panel_Guide.Name = "panel_Guide";
            // 
            // button_LeftRight
            // 
            resources.ApplyResources(this.button_LeftRight, "button_LeftRight");
            this.button_LeftRight.Name = "button_LeftRight";
            this.button_LeftRight.Click += new System.EventHandler(this.button_LeftRight_Click);
            // 
            // comboBox_Offset
            // 
            this.comboBox_Offset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Offset.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Offset.JobDepend = true;
            resources.ApplyResources(this.comboBox_Offset, "comboBox_Offset");
            this.comboBox_Offset.Max = 10;
            this.comboBox_Offset.Min = -10;
            this.comboBox_Offset.Name = "comboBox_Offset";
            this.comboBox_Offset.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Milli;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            // 
            // comboBoxDistance1
            // 
            this.comboBoxDistance1.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDistance1.JobDepend = true;
            resources.ApplyResources(this.comboBoxDistance1, "comboBoxDistance1");
            this.comboBoxDistance1.Name = "comboBoxDistance1";
            this.comboBoxDistance1.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Milli;
            // 
            // comboBoxDistance2
            // 
            this.comboBoxDistance2.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDistance2.JobDepend = true;
            resources.ApplyResources(this.comboBoxDistance2, "comboBoxDistance2");
            this.comboBoxDistance2.Name = "comboBoxDistance2";
            this.comboBoxDistance2.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Milli;
            // 
            // listView_Result
            // 
            resources.ApplyResources(this.listView_Result, "listView_Result");
            this.listView_Result.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView_Result.Name = "listView_Result";
            this.listView_Result.LostFocus += new System.EventHandler(this.listView_Result_General);
            this.listView_Result.GotFocus += new System.EventHandler(this.listView_Result_General);
            this.listView_Result.SelectedIndexChanged += new System.EventHandler(this.listView_Result_General);
            // 
            // cadButtonControl
            // 
            this.cadButtonControl.ButtonType = ObveDex.Mobile.App.CadButtonControl.CadButtonType.TinyCadButton;
            this.cadButtonControl.CadControl = this.xSectionCadControl;
            resources.ApplyResources(this.cadButtonControl, "cadButtonControl");
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Select;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboBox_HT
            // 
            this.comboBox_HT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_HT.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_HT.Max = 99.99D;
            this.comboBox_HT.Min = -9.99D;
            this.comboBox_HT.Name = "comboBox_HT";
            this.comboBox_HT.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
            resources.ApplyResources(this.comboBox_HT, "comboBox_HT");
            this.comboBox_HT.LostFocus += new System.EventHandler(this.comboBox_HT_Changed);
            this.comboBox_HT.SelectedIndexChanged += new EventHandler(this.comboBox_HT_Changed);
            // 
            // BatterRailMeasureForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Prev;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Measure;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "so_btrail_msr";
            this.MenuItemEndVisible = true;
            this.MenuItemJobInfoVisible = true;
            this.Name = "BatterRailMeasureForm";
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_Measure_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.panel_Guide.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private ObveDex.Mobile.App.XSectionCadControl xSectionCadControl;
        private System.Windows.Forms.Panel panel_Guide;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label8;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_Offset;
        private System.Windows.Forms.RadioButton radioButton2;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBoxDistance1;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBoxDistance2;
        private System.Windows.Forms.Button button_LeftRight;
        private ObveDex.Mobile.App.BaseListView listView_Result;
        private ObveDex.Mobile.App.CadButtonControl cadButtonControl;
        private System.Windows.Forms.Label label1;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_HT;

        #region SetButtonView
        private void SetRecButtonView(bool visibleSw, bool enableSw)
        {
            button_First.Visible = visibleSw;
            button_First.Enabled = enableSw;
        }

        private void SetReverseButtonView(bool visibleSw, bool enableSw)
        {
            button_Second.Visible = visibleSw;
            button_Second.Enabled = enableSw;
        }

        private void SetStakeoutButtonView(bool visibleSw, bool enableSw)
        {
            button_Third.Visible = visibleSw;
            button_Third.Enabled = enableSw;
        }
        #endregion

        #region イベントハンドラ
        private void button_Prev_Click(object sender, System.EventArgs e)
        {
            Event_button_Prev_Click(sender, e);
        }

        private void button_Measure_Click(object sender, System.EventArgs e)
        {
            Event_button_Measure_Click(sender, e);
        }

        private void button_First_Click(object sender, System.EventArgs e)
        {
            Event_button_Rec_Click(sender, e);
        }

        private void button_Second_Click(object sender, System.EventArgs e)
        {
            Event_button_Reverse_Click(sender, e);
        }

        private void button_Third_Click(object sender, System.EventArgs e)
        {
            Event_button_Guide_Click(sender, e);
        }

        private void button_LeftRight_Click(object sender, System.EventArgs e)
        {
            Event_button_LeftRight_Click(sender, e);
        }

        private void OnPaintCad(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Event_PaintCad(sender, e);
        }

        private void OnSelectEntity(object sender, ObveDex.Mobile.Cad.CadControl.SelectEntityEventArgs e)
        {
            Event_SelectEntity(sender,e);
        }

        private void comboBox_HT_Changed(object sender, EventArgs e)
        {
            Event_comboBox_HT_Changed(sender,e);
        }

        private void listView_Result_General(object sender, EventArgs e)
        {
            Event_listView_Result_General(sender,e);
        }
        #endregion
    }
}
