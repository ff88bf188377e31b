/*
 * Drives one page of a center line entry dialog in which each page defines one geometric element
 * (straight line, circular curve or clothoid) from its start point by tangent angle and length,
 * radius or clothoid parameters. All state is shared through the CenterLineData given to the
 * constructor: PageNumber picks the start point in ElementList, GmElemList holds the saved
 * elements and TempGmElem is the element being built. InitializeComponentEx only rearranges
 * controls for the chosen element type, while InitializeComponentData loads input history and
 * fills the controls from either a fresh element or the stored one. The OK handler validates and
 * computes the element through SetGmElement, records its end point, writes it to the database,
 * advances the page and reloads. Editing an existing element in single-edit mode takes a separate
 * route through the static helpers, which recompute the end point, rotate the following elements
 * by the change in end tangent and refresh the Horizontal totals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Calculation;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 方向角・距離入力フォームクラス
    /// </summary>
    internal sealed class InputBearingDistForm : BaseFormNextPrev
    {
        /// <summary>
        /// Shared working state for the whole dialog; every page load, handler and save reads and
        /// changes this object, so PageNumber, ElementList, GmElemList and TempGmElem have to stay
        /// consistent between calls.
        /// </summary>
        private CenterLineData m_data;
        /// <summary>
        /// Alias of the base form's first button, taken in SetButtonInstance; the constructor hides
        /// it in single-edit and insert modes.
        /// </summary>
        private BaseButton button_Finish;
        /// <summary>
        /// True when the displayed angle differs from the stored or reference tangent angle; it
        /// decides whether WriteComboBoxStack saves the angle history, and InitializeComponentEx
        /// clears it on every layout change.
        /// </summary>
        private bool angleEdit;

        #region "Designer用"
        /// <summary>
        /// Container that owns the custom combo boxes created in InitializeComponent; Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label_Angle;
        private System.Windows.Forms.Label label_R;
        private System.Windows.Forms.Label label_A;
        private System.Windows.Forms.Label label_R2;
        private System.Windows.Forms.Label label_Length;
        private System.Windows.Forms.Label label_PT;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioButton_Line;
        private System.Windows.Forms.RadioButton radioButton_Curve;
        private System.Windows.Forms.RadioButton radioButton_Clothoid;
        private System.Windows.Forms.RadioButton radioButton_CCW;
        private System.Windows.Forms.RadioButton radioButton_CW;
        /// <summary>
        /// Holds the tangent angle; the rest of the form reads and writes it only through
        /// ComboBox_Angle_Data so the same conversion applies in both directions.
        /// </summary>
        private ComboBoxAngle comboBox_Angle;
        /// <summary>
        /// Radius of a circular curve; it shares its screen position with comboBox_R1, and
        /// InitializeComponentEx shows at most one of the two.
        /// </summary>
        private ComboBoxDistance comboBox_R;
        /// <summary>
        /// Clothoid parameter; its slot is reused by comboBox_Length when a circular curve is
        /// chosen.
        /// </summary>
        private ComboBoxDistance comboBox_A;
        /// <summary>
        /// Start radius of a clothoid, shown in the slot of comboBox_R.
        /// </summary>
        private ComboBoxDistance comboBox_R1;
        /// <summary>
        /// End radius of a clothoid; together with R1 and A all positive the input is rejected as
        /// egg-shaped.
        /// </summary>
        private ComboBoxDistance comboBox_R2;
        /// <summary>
        /// Segment or arc length; moved into the radius slot for straight lines and into the
        /// parameter slot for curves, and hidden for clothoids.
        /// </summary>
        private ComboBoxDistance comboBox_Length;
        /// <summary>
        /// Holds the clockwise and counter-clockwise buttons, so they form their own exclusive
        /// group apart from the element type buttons.
        /// </summary>
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The component container is released only on the managed disposal path, when
            // disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.label_Angle = new System.Windows.Forms.Label();
            this.label_R = new System.Windows.Forms.Label();
            this.label_R2 = new System.Windows.Forms.Label();
            this.label_A = new System.Windows.Forms.Label();
            this.label_PT = new System.Windows.Forms.Label();
            this.label_Length = new System.Windows.Forms.Label();
            this.comboBox_Angle = new ComboBoxAngle(this.components);
            this.comboBox_R2 = new ComboBoxDistance(this.components);
            this.comboBox_A = new ComboBoxDistance(this.components);
            this.comboBox_R = new ComboBoxDistance(this.components);
            this.comboBox_Length = new ComboBoxDistance(this.components);
            this.comboBox_R1 = new ComboBoxDistance(this.components);
            this.radioButton_CW = new System.Windows.Forms.RadioButton();
            this.radioButton_Clothoid = new System.Windows.Forms.RadioButton();
            this.radioButton_CCW = new System.Windows.Forms.RadioButton();
            this.radioButton_Curve = new System.Windows.Forms.RadioButton();
            this.radioButton_Line = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            this.button_First.TabIndex = 0;
            this.button_First.TabStop = false;
            this.button_First.Click += new System.EventHandler(this.button_Finish_Click);
            // 
            // button_Second
            // 
            this.button_Second.TabIndex = 11;
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.comboBox_Length);
            this.panel_Top.Controls.Add(this.comboBox_R2);
            this.panel_Top.Controls.Add(this.comboBox_A);
            this.panel_Top.Controls.Add(this.comboBox_R);
            this.panel_Top.Controls.Add(this.comboBox_R1);
            this.panel_Top.Controls.Add(this.comboBox_Angle);
            this.panel_Top.Controls.Add(this.radioButton_Clothoid);
            this.panel_Top.Controls.Add(this.radioButton_Curve);
            this.panel_Top.Controls.Add(this.radioButton_Line);
            this.panel_Top.Controls.Add(this.label_Length);
            this.panel_Top.Controls.Add(this.label1);
            this.panel_Top.Controls.Add(this.label_PT);
            this.panel_Top.Controls.Add(this.label_R2);
            this.panel_Top.Controls.Add(this.label_A);
            this.panel_Top.Controls.Add(this.label_R);
            this.panel_Top.Controls.Add(this.label_Angle);
            this.panel_Top.Controls.Add(this.panel1);
            this.panel_Top.Size = new System.Drawing.Size(384, 265);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Location = new System.Drawing.Point(0, 168);
            this.panel_Bottom.Size = new System.Drawing.Size(240, 45);
            this.panel_Bottom.Visible = false;
            // 
            // panel_Button
            // 
            this.panel_Button.Visible = false;
            // 
            // panel_ButtonOK
            // 
            this.panel_ButtonOK.Location = new System.Drawing.Point(390, 237);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label1.Location = new System.Drawing.Point(108, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(155, 20);
            this.label1.TabIndex = 13;
            this.label1.Text = "PointName";
            // 
            // label_Angle
            // 
            this.label_Angle.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_Angle.Location = new System.Drawing.Point(15, 100);
            this.label_Angle.Name = "label_Angle";
            this.label_Angle.Size = new System.Drawing.Size(119, 20);
            this.label_Angle.TabIndex = 18;
            this.label_Angle.Text = "角度:";
            // 
            // label_R
            // 
            this.label_R.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_R.Location = new System.Drawing.Point(15, 128);
            this.label_R.Name = "label_R";
            this.label_R.Size = new System.Drawing.Size(119, 20);
            this.label_R.TabIndex = 17;
            this.label_R.Text = "半径(R):";
            // 
            // label_R2
            // 
            this.label_R2.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_R2.Location = new System.Drawing.Point(15, 184);
            this.label_R2.Name = "label_R2";
            this.label_R2.Size = new System.Drawing.Size(119, 20);
            this.label_R2.TabIndex = 15;
            this.label_R2.Text = "終了半径(R2):";
            // 
            // label_A
            // 
            this.label_A.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_A.Location = new System.Drawing.Point(15, 156);
            this.label_A.Name = "label_A";
            this.label_A.Size = new System.Drawing.Size(119, 20);
            this.label_A.TabIndex = 16;
            this.label_A.Text = "ﾊﾟﾗﾒｰﾀ(A):";
            // 
            // label_PT
            // 
            this.label_PT.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_PT.Location = new System.Drawing.Point(15, 15);
            this.label_PT.Name = "label_PT";
            this.label_PT.Size = new System.Drawing.Size(88, 20);
            this.label_PT.TabIndex = 14;
            this.label_PT.Text = "前主要点:";
            // 
            // label_Length
            // 
            this.label_Length.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_Length.Location = new System.Drawing.Point(15, 212);
            this.label_Length.Name = "label_Length";
            this.label_Length.Size = new System.Drawing.Size(119, 20);
            this.label_Length.TabIndex = 12;
            this.label_Length.Text = "区間(L):";
            // 
            // comboBox_Angle
            // 
            this.comboBox_Angle.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Angle.JobDepend = true;
            this.comboBox_Angle.Location = new System.Drawing.Point(140, 98);
            this.comboBox_Angle.Name = "comboBox_Angle";
            this.comboBox_Angle.Null = true;
            this.comboBox_Angle.Size = new System.Drawing.Size(160, 26);
            this.comboBox_Angle.TabIndex = 5;
            // 
            // comboBox_R2
            // 
            this.comboBox_R2.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_R2.JobDepend = true;
            this.comboBox_R2.Location = new System.Drawing.Point(140, 182);
            this.comboBox_R2.Max = 999999.99;
            this.comboBox_R2.Min = 0;
            this.comboBox_R2.Name = "comboBox_R2";
            this.comboBox_R2.Size = new System.Drawing.Size(160, 26);
            this.comboBox_R2.TabIndex = 8;
            // 
            // comboBox_A
            // 
            this.comboBox_A.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_A.JobDepend = true;
            this.comboBox_A.Location = new System.Drawing.Point(140, 154);
            this.comboBox_A.Min = 0;
            this.comboBox_A.Name = "comboBox_A";
            this.comboBox_A.Size = new System.Drawing.Size(160, 26);
            this.comboBox_A.TabIndex = 7;
            // 
            // comboBox_R
            // 
            this.comboBox_R.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_R.JobDepend = true;
            this.comboBox_R.Location = new System.Drawing.Point(140, 126);
            this.comboBox_R.Max = 999999.99;
            this.comboBox_R.Min = 0;
            this.comboBox_R.Name = "comboBox_R";
            this.comboBox_R.Size = new System.Drawing.Size(160, 26);
            this.comboBox_R.TabIndex = 9;
            // 
            // comboBox_Length
            // 
            this.comboBox_Length.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Length.JobDepend = true;
            this.comboBox_Length.Location = new System.Drawing.Point(140, 210);
            this.comboBox_Length.Max = 9999.99;
            this.comboBox_Length.Min = 0;
            this.comboBox_Length.Name = "comboBox_Length";
            this.comboBox_Length.Size = new System.Drawing.Size(160, 26);
            this.comboBox_Length.TabIndex = 10;
            // 
            // comboBox_R1
            // 
            this.comboBox_R1.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_R1.JobDepend = true;
            this.comboBox_R1.Location = new System.Drawing.Point(140, 126);
            this.comboBox_R1.Max = 999999.99;
            this.comboBox_R1.Min = 0;
            this.comboBox_R1.Name = "comboBox_R1";
            this.comboBox_R1.Size = new System.Drawing.Size(160, 26);
            this.comboBox_R1.TabIndex = 6;
            // 
            // radioButton_CW
            // 
            this.radioButton_CW.Checked = true;
            this.radioButton_CW.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.radioButton_CW.Location = new System.Drawing.Point(150, 4);
            this.radioButton_CW.Name = "radioButton_CW";
            this.radioButton_CW.Size = new System.Drawing.Size(83, 20);
            this.radioButton_CW.TabIndex = 0;
            this.radioButton_CW.TabStop = true;
            this.radioButton_CW.Tag = "BaseForm.ButtonCancel";
            this.radioButton_CW.Text = "右回り";
            // 
            // radioButton_Clothoid
            // 
            this.radioButton_Clothoid.Font = new System.Drawing.Font("Tahoma", 11F);
            this.radioButton_Clothoid.Location = new System.Drawing.Point(230, 43);
            this.radioButton_Clothoid.Name = "radioButton_Clothoid";
            this.radioButton_Clothoid.Size = new System.Drawing.Size(79, 20);
            this.radioButton_Clothoid.TabIndex = 0;
            this.radioButton_Clothoid.Tag = "BaseForm.ButtonCancel";
            this.radioButton_Clothoid.Text = "ｸﾛｿｲﾄﾞ";
            this.radioButton_Clothoid.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton_CCW
            // 
            this.radioButton_CCW.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.radioButton_CCW.Location = new System.Drawing.Point(45, 4);
            this.radioButton_CCW.Name = "radioButton_CCW";
            this.radioButton_CCW.Size = new System.Drawing.Size(70, 20);
            this.radioButton_CCW.TabIndex = 1;
            this.radioButton_CCW.Tag = "BaseForm.ButtonCancel";
            this.radioButton_CCW.Text = "左回り";
            // 
            // radioButton_Curve
            // 
            this.radioButton_Curve.Font = new System.Drawing.Font("Tahoma", 11F);
            this.radioButton_Curve.Location = new System.Drawing.Point(125, 43);
            this.radioButton_Curve.Name = "radioButton_Curve";
            this.radioButton_Curve.Size = new System.Drawing.Size(79, 20);
            this.radioButton_Curve.TabIndex = 11;
            this.radioButton_Curve.Tag = "BaseForm.ButtonCancel";
            this.radioButton_Curve.Text = "円弧";
            this.radioButton_Curve.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton_Line
            // 
            this.radioButton_Line.Checked = true;
            this.radioButton_Line.Font = new System.Drawing.Font("Tahoma", 11F);
            this.radioButton_Line.Location = new System.Drawing.Point(20, 43);
            this.radioButton_Line.Name = "radioButton_Line";
            this.radioButton_Line.Size = new System.Drawing.Size(70, 20);
            this.radioButton_Line.TabIndex = 0;
            this.radioButton_Line.TabStop = true;
            this.radioButton_Line.Tag = "BaseForm.ButtonCancel";
            this.radioButton_Line.Text = "直線";
            this.radioButton_Line.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButton_CW);
            this.panel1.Controls.Add(this.radioButton_CCW);
            this.panel1.Location = new System.Drawing.Point(15, 65);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(280, 28);
            this.panel1.TabIndex = 19;
            // 
            // InputBearingDistForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ButtonCancelType.Prev;
            this.ClientSize = new System.Drawing.Size(544, 272);
            this.HelpContents = "road_input_bearing2";
            this.MapTsIcon = MapTsType.Nothing;
            this.MenuItemEndString = "中心線入力を終了";
            this.MenuItemEndVisible = true;
            this.Name = "InputBearingDistForm";
            this.SIPEntType = SIPEntType.MoveNextControl;
            this.Text = "片押し法";
            this.ButtonOKClick += new System.EventHandler(this.button_OK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.InputBearingDistForm_ButtonCancelClick);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        //------------------------------------------------------
        // メソッド
        //------------------------------------------------------
        #region Constractor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data"></param>
        public InputBearingDistForm(CenterLineData data)
        {
            // Must be set first: both initialization passes below read it.
            m_data = data;

            // button_First already exists from the base form, so the alias can be taken before the
            // designer code runs.
            SetButtonInstance();

            //---------------------------
            // Designer表示
            //---------------------------
            InitializeComponent();

            // デフォルト値　小数点最大桁
            comboBox_Angle.SetRoundDecimalMax();

            // メンバ変数初期化
            panel1.BackColor = this.BackColor;

            // InitializeComponet(初回)
            InitializeComponentEx();
            // Runs after InitializeComponentEx; the designer leaves the straight line checked, so
            // the layout pass does not touch TempGmElem before this call prepares it. Loading may
            // check another type button, which reruns InitializeComponentEx through
            // radioButton_CheckedChanged.
            InitializeComponentData();

			// In single-edit and insert modes the form handles one element only: Cancel closes
			// instead of stepping back, and the finish menu item and button are hidden.
			if (m_data.EditMode == CenterLineData.EditModeT.ONE
			|| m_data.EditMode == CenterLineData.EditModeT.INSERT)
			{
				this.ButtonCancelType = ButtonCancelType.Close;
				this.MenuItemEndVisible = false;
				this.button_Finish.Visible = false;
			}
        }

        /// <summary>
        /// コンボボックスのスタック情報保存
        /// </summary>
        private void WriteComboBoxStack()
        {
            // Only visible inputs add to their history, so values of fields hidden by the current
            // element type are not recorded; the angle is recorded only when angleEdit marks it as
            // changed.
            if (comboBox_Length.Visible == true)
            {
                this.comboBox_Length.WriteStack();
            }
            if (comboBox_R.Visible == true)
            {
                this.comboBox_R.WriteStack();
            }
            if (comboBox_A.Visible == true)
            {
                this.comboBox_A.WriteStack();
            }
            if (comboBox_R1.Visible == true)
            {
                this.comboBox_R1.WriteStack();
            }
            if (comboBox_R2.Visible == true)
            {
                this.comboBox_R2.WriteStack();
            }
            if (comboBox_Angle.Visible == true && angleEdit == true)
            {
                this.comboBox_Angle.WriteStack();
            }
        }

        /// <summary>
        /// 画面初期化(計算しない)
        /// </summary>
        private void InitializeComponentEx()
        {
            // 直線
            if (radioButton_Line.Checked == true)
            {
                // A straight line needs no direction or radius, so those controls are hidden and
                // the length field takes over the radius slot; the angle stays editable on every
                // page.
                panel1.Visible = false;
                label_R.Visible = false;
                comboBox_R.Visible = false;
                comboBox_R1.Visible = false;
                label_A.Visible = false;
                comboBox_A.Visible = false;
                label_R2.Visible = false;
                comboBox_R2.Visible = false;
                label_Length.Visible = true;
                label_Length.Location = label_R.Location;
                comboBox_Length.Visible = true;
                comboBox_Length.Location = comboBox_R.Location;
                label_Length.Text = Properties.Resources.RoadSegmentLength + Properties.Resources.Colon;
                comboBox_Angle.Enabled = true;
            }

            // クロソイド曲線
            if (radioButton_Clothoid.Checked == true)
            {
                // For a clothoid the length field is hidden, label_R is retitled as start radius
                // and comboBox_R1 appears in the radius slot.
                panel1.Visible = true;
                label_R.Visible = true;
                comboBox_R.Visible = false;
                comboBox_R1.Visible = true;
                label_A.Visible = true;
                comboBox_A.Visible = true;
                label_R2.Visible = true;
                comboBox_R2.Visible = true;
                label_R.Text = Properties.Resources.RoadStartRadius + Properties.Resources.RoadStartRadiusR1 + Properties.Resources.Colon;
                label_A.Text = Properties.Resources.RoadClothoidParameterColon;
                label_Length.Visible = false;
                comboBox_Length.Visible = false;

                // 先頭の場合のみ入力できる
                if (m_data.PageNumber < 2)
                {
                    // Both branches load the same tangent angle from the working element; only the
                    // Enabled state differs, editable while PageNumber is below 2 and locked from
                    // page 2 on.
                    this.ComboBox_Angle_Data = m_data.TempGmElem.TangentAngle;
                    comboBox_Angle.Enabled = true;
                }
                else
                {
                    this.ComboBox_Angle_Data = m_data.TempGmElem.TangentAngle;
                    comboBox_Angle.Enabled = false;
                }
            }

            // 円曲線
            if (radioButton_Curve.Checked == true)
            {
                // A circular curve shows direction, radius and length, with the length moved into
                // the parameter slot.
                panel1.Visible = true;
                label_R.Visible = true;
                comboBox_R.Visible = true;
                label_R.Text = Properties.Resources.RoadRadius + Properties.Resources.Colon;
                comboBox_R1.Visible = false;
                label_A.Visible = false;
                comboBox_A.Visible = false;
                label_Length.Visible = true;
                comboBox_Length.Visible = true;
                label_Length.Location = label_A.Location;
                comboBox_Length.Location = comboBox_A.Location;
                label_Length.Text = Properties.Resources.RoadCurveLength + Properties.Resources.Colon;
                label_R2.Visible = false;
                comboBox_R2.Visible = false;

                // 先頭の場合のみ入力できる
                if (m_data.PageNumber < 2)
                {
                    // Same rule as for the clothoid: the angle is reloaded from the working
                    // element and can be typed only on the first page.
                    this.ComboBox_Angle_Data = m_data.TempGmElem.TangentAngle;
                    comboBox_Angle.Enabled = true;
                }
                else
                {
                    this.ComboBox_Angle_Data = m_data.TempGmElem.TangentAngle;
                    comboBox_Angle.Enabled = false;
                }
            }
            // Any rebuild of the layout clears the angle-edited flag, so a type change forgets
            // earlier angle edits.
            angleEdit = false;
        }

        /// <summary>
        /// 画面初期化(計算する)
        /// </summary>
        private void InitializeComponentData()
        {
            // スタックデータ読込
            this.comboBox_Length.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.Length), (Distance)0.0);
            // Each input reloads its history from a stack path chosen by data type, with zero as
            // the default; this runs on every page load, so histories written by earlier saves
            // show up on later pages.
            this.comboBox_R.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.Radius), (Distance)0.0);
            this.comboBox_R1.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.Radius1), (Distance)0.0);
            this.comboBox_A.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.ParamA), (Distance)0.0);
            this.comboBox_R2.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.Radius2), (Distance)0.0);
            this.comboBox_Angle.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.Angle), (Angle)0.0);

            // 新規データかどうか
            if (m_data.PageNumber == m_data.ElementList.Count || m_data.EditMode == CenterLineData.EditModeT.INSERT)
            {
                // 初期化
                this.label1.Text = m_data.ElementList[m_data.PageNumber - 1].PointCtrl.PointName;
                // A new page starts as a straight line with every distance zeroed; the label above
                // shows the start point, ElementList[PageNumber - 1]. Setting Checked fires
                // radioButton_CheckedChanged and rebuilds the layout.
                this.radioButton_Line.Checked = true;
                this.comboBox_R1.Data = 0.0;
                this.comboBox_R.Data = 0.0;
                this.comboBox_A.Data = 0.0;
                this.comboBox_R2.Data = 0.0;
                this.comboBox_Length.Data = 0.0;

                // Picking the working element: with none, reuse the stored element at this
                // position if one exists, else create one seeded with the Horizontal tangent
                // angle; a working element that already has a database ID is replaced by a blank
                // one, because the OK handler updates rather than inserts elements that have an
                // ID.
                if (m_data.TempGmElem == null)
                {
                    if (m_data.GmElemList.Count > m_data.PageNumber - 1)
                    {
                        m_data.TempGmElem = m_data.GmElemList[m_data.PageNumber - 1];
                    }
                    else
                    {
                        m_data.TempGmElem = new DbGmElement();
                        m_data.TempGmElem.TangentAngle = m_data.Horizontal.TangentAngle;
                    }
                }
                else if (m_data.TempGmElem.GmElementID != 0)
                {
                    m_data.TempGmElem = new DbGmElement();
                }

                // When elements exist, the start tangent is the end tangent of the last stored
                // element, computed from its start point ElementList[GmElemList.Count - 1]; the
                // chained assignment writes it to the working element and the display at once.
                if (m_data.GmElemList.Count > 0)
                {
                    RoadPositionInfo roadPositionInfo = BearingDistCalc.CalcNextElement(m_data.ElementList[m_data.GmElemList.Count - 1], m_data.GmElemList[m_data.GmElemList.Count - 1]);
                    this.ComboBox_Angle_Data = m_data.TempGmElem.TangentAngle = roadPositionInfo.TangentLineAngle;
                }
                else
                {
                    // Without stored elements the tangent comes from the working element, which
                    // for a fresh one is the Horizontal tangent angle.
                    this.ComboBox_Angle_Data = m_data.TempGmElem.TangentAngle;
                }
            }
            // 編集データ
            else
            {
                // Editing an existing page: the element index is PageNumber - 1, e.g. page 3 shows
                // GmElemList[2], which starts at ElementList[2].
                int index = m_data.PageNumber - 1;

                DbGmElement gmElem = null;
                if (m_data.GmElemList.Count > index)
                {
                    gmElem = m_data.GmElemList[index]; ;
                }
                else
                {
                    // When no stored element exists at this index yet, the unsaved working element
                    // is shown instead.
                    gmElem = m_data.TempGmElem;
                }

                DbElementPnt elem = m_data.ElementList[index];

                this.comboBox_Length.Data = gmElem.Length;
                label1.Text = elem.PointCtrl.PointName;

                // The shown element becomes the working one, and the survey coordinate of its
                // start point is kept in TempCoord.
                m_data.TempGmElem = gmElem;
                m_data.TempCoord = CoordinateControl.ConvertToSurveyCoordinate(elem);

                // テキストを計算してからスタック情報保存
                if (m_data.TempGmElem.TangentAngleInputed == true)
                {
                    // Both branches read the same object, since TempGmElem was just set to gmElem.
                    this.ComboBox_Angle_Data = gmElem.TangentAngle;
                }
                else
                {
                    this.ComboBox_Angle_Data = m_data.TempGmElem.TangentAngle;
                }

                // Setting a type button fires radioButton_CheckedChanged, which reruns
                // InitializeComponentEx; the angle Enabled state is set again afterwards, straight
                // lines editable and curves only on the first page. Clothoid values are filled in
                // before its button is checked.
                switch (gmElem.LineType)
                {
                    // 直線
                    case LineElementType.StraightLine:
                        radioButton_Line.Checked = true;
                        comboBox_Angle.Enabled = true;
                        break;
                    // 円曲線
                    case LineElementType.CurveLine:
                        radioButton_Curve.Checked = true;
                        comboBox_Angle.Enabled = (m_data.PageNumber < 2) ? true : false;
                        comboBox_R.Data = gmElem.R1;
                        break;
                    // クロソイド曲線
                    case LineElementType.ClothoidCurveLine:
                        comboBox_R1.Data = gmElem.R1;
                        comboBox_A.Data = (Distance)gmElem.A.Value;
                        comboBox_R2.Data = gmElem.R2;
                        radioButton_Clothoid.Checked = true;
                        comboBox_Angle.Enabled = (m_data.PageNumber < 2) ? true : false;
                        break;
                }

                // Any Direction other than CW, including none, selects counter-clockwise.
                if (gmElem.Direction == DirectionType.CW)
                {
                    radioButton_CW.Checked = true;
                }
                else
                {
                    radioButton_CCW.Checked = true;
                }
            }
        }

        /// <summary>
        /// 他画面から復帰時
        /// </summary>
        protected override void OnActivated()
        {
            // Returning from another screen does not reload the controls; only the base behavior
            // runs.
            base.OnActivated();
        }

        /// <summary>
        /// 表示切替後
        /// </summary>
        protected override void OnPageLoad()
        {
            base.OnPageLoad();
            // After the base class switches pages the controls are refilled for the new
            // PageNumber.
            InitializeComponentData();
        }

        /// <summary>
        /// 1つ前のページ
        /// </summary>
        protected override void OnPageDecrement()
        {
            base.OnPageDecrement();
            // Stepping back refills the controls for the now current page in the same way.
            InitializeComponentData();
        }

        // 角度が編集されたかどうか
        private void EventcomboBox_Angle_TextChanged(object sender, EventArgs e)
        {
            // Compares only on pages that already have a stored element; on a new page angleEdit
            // keeps its previous value.
            int index = m_data.PageNumber - 1;
            if (m_data.GmElemList.Count > index)
            {
                DbGmElement editElemPnt = m_data.GmElemList[index];
                // Any difference reported by RoundCalc.Compare marks the angle as edited; equality
                // clears the flag.
                if (RoundCalc.Compare(this.ComboBox_Angle_Data, editElemPnt.TangentAngle) != 0)
                {
                    angleEdit = true;
                }
                else
                {
                    angleEdit = false;
                }
            }
        }

        /// <summary>
        /// 戻る
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            // 新規データが存在する場合
            if (CheckExistNewInputData() == true)
            {
                //終了させない
                return;
            }
            //--------------
            // ページ数減少
            //--------------
            m_data.PageNumber--;

            // A page of 0 after the decrement means there is no earlier page, e.g. Cancel on page
            // 1 closes the form; single-edit and insert modes close regardless, otherwise the
            // previous page reloads.
            if (m_data.PageNumber == 0 || m_data.EditMode == CenterLineData.EditModeT.ONE
			|| m_data.EditMode == CenterLineData.EditModeT.INSERT)
            {
                Close();
            }
            else
            {
                InitializeComponentData();
            }
        }

        /// <summary>
        /// 決定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private DialogResult Event_ButtonOK_Click(object sender, EventArgs e)
        {
            // A page of 0 or below has no start point, so nothing is saved.
            if (m_data.PageNumber <= 0)
            {
                return DialogResult.Cancel;
            }
            int index = m_data.PageNumber - 1;

            try
            {
                // 挿入時は最終データに挿入
                if (m_data.EditMode == CenterLineData.EditModeT.INSERT)
                {
                    // Insert mode saves against the last element point regardless of the page
                    // shown.
                    index = m_data.ElementList.Count - 1;
                }

                //--- 修正の場合 ---
                if (IsEdit() == true)
                {
                    // Single-edit of an existing element bypasses the append logic below and
                    // closes the form on success.
                    return EditBearingData();
                }

                // Builds and validates the element; null means a message was already shown to the
                // user.
                RoadPositionInfo roadPositionInfo = SetGmElement(index);

                if (roadPositionInfo == null)
                {
                    return DialogResult.Cancel;
                }

                // Rejects an end more than 10000.0 beyond the Horizontal start distance, e.g. a
                // start of 500.0 allows ends up to 10500.0.
                if (roadPositionInfo.CumulativeDist > m_data.Horizontal.CumulativeDist + 10000.0)
                {
                    MesBox.Show(Properties.Resources.MessageErrorRoadLength, MessageBoxIcon.Exclamation);
                    return DialogResult.Cancel;
                }

                //---------------------------------
                // ページ更新
                //---------------------------------

                SurveyCoordinate coord = null;
                //トランバース測量データーセットの更新の場合、終点の座標値は要素点と異なる可能性がある
                //よって、終点の要素点の座標値を優先させる。
                if (m_data.TempGmElem.EndPntID != 0 && m_data.EditMode != CenterLineData.EditModeT.INSERT)
                {
                    // Reusing the stored end coordinate keeps its name and other fields; only
                    // Coordinate is replaced below.
                    coord = CoordinateControl.SearchCoordinateByID(m_data.DataCenter, m_data.TempGmElem.EndPntID);
                }
                if (coord == null)
                {
                    // Without a stored coordinate a new one with an empty name is used.
                    coord = new SurveyCoordinate();
                    coord.PointName = string.Empty;
                }
                coord.Coordinate = roadPositionInfo.CenterCoord;
                // index now addresses the element's end point, one position past its start point.
                index++;
                // The end coordinate, cumulative distance and position are recorded; a Cancel from
                // this call stops the save before PageNumber advances.
                if (m_data.RecordElementBearingDist(ref coord, roadPositionInfo.CumulativeDist, index) == DialogResult.Cancel)
                {
                    return DialogResult.Cancel;
                }
                // The page advances only after the end point has been recorded.
                m_data.PageNumber++;

                // 要素点データを設定
                m_data.TempGmElem.EndPntID = m_data.ElementList[index].ElementPntID;

                // 中心線IDを設定
                m_data.TempGmElem.HorizontalID = m_data.Horizontal.HorizontalID;

                // データベースに格納
                if (m_data.TempGmElem.GmElementID == 0 || m_data.EditMode == CenterLineData.EditModeT.INSERT)
                {
                    m_data.TempGmElem.AddToDB(m_data.DataCenter.DBConnection);
                    m_data.GmElemList.Add(m_data.TempGmElem);
                    m_data.TempGmElem = new DbGmElement();
                }
                else
                {
                    m_data.TempGmElem.UpdateToDB(m_data.DataCenter.DBConnection);
                    if (m_data.GmElemList.Count > index)
                    {
                        m_data.TempGmElem = m_data.GmElemList[index];
                    }
                    else
                    {
                        m_data.TempGmElem = new DbGmElement();
                    }
                }
                // 先頭の要素を取得して、要素を中心線へ保存
                if (index == 1)
                {
                    m_data.Horizontal.TangentAngle = m_data.GmElemList[0].TangentAngle;
                    m_data.Horizontal.UpdateToDB(m_data.DataCenter.DBConnection);
                    if (m_data.GmElemList[0].TangentAngleInputed == true)
                    {
                        m_data.GmElemList[0].TangentAngleInputed = false;
                        m_data.GmElemList[0].UpdateToDB(m_data.DataCenter.DBConnection);
                    }
                }

                // Seeds the next working element: it starts where this one ended, and its tangent
                // follows the computed end tangent unless an angle was typed for it.
                m_data.TempGmElem.CumulativeDist = roadPositionInfo.CumulativeDist;
                if (m_data.TempGmElem.TangentAngleInputed == false)
                {
                    m_data.TempGmElem.TangentAngle = roadPositionInfo.TangentLineAngle;
                }

                // History is written only after a successful save.
                WriteComboBoxStack();

                // Clears the start coordinate that the edit branch of InitializeComponentData
                // stored.
                m_data.TempCoord = null;

                // Recomputes the whole line from the saved elements, then refreshes the list row
                // of the element just saved, at index - 1.
                BearingDistCalc.CalcCenterLine(m_data);

                ElementCalc.UpdateListView(index - 1, m_data);

                // 挿入の場合はならびかえ
                if (m_data.EditMode == CenterLineData.EditModeT.INSERT)
                {
                    // The inserted row was appended at the end; swapping upward moves it to
                    // position PageNumber, e.g. with 6 rows and PageNumber 3 the swaps run at i =
                    // 5, 4 and 3.
                    for (int i = m_data.ListView.Items.Count - 1; i > m_data.PageNumber - 1; i--)
                    {
                        m_data.SwapListViewUP(i);
                    }
                }

                m_data.ListViewSelectChange(m_data.PageNumber);

                // 一つ編集の場合や挿入の場合は画面終了
                if (m_data.EditMode == CenterLineData.EditModeT.ONE
                 || m_data.EditMode == CenterLineData.EditModeT.INSERT)
                {
                    // Single-edit and insert modes close with OK; otherwise the next page loads.
                    this.CloseOK();
                }
                else
                {
                    InitializeComponentData();
                }

                return DialogResult.OK;
            }
            catch (DCException ex)
            {
                // DCException errors reach the user as a message and the method falls through to
                // return Cancel.
                MesBox.Show(ex.Message, MessageBoxIcon.Exclamation);
                // PageNumber is set from index, which is the start position before index++ and the
                // end position after it, e.g. on page 3 a failure before the increment leaves page
                // 3 and one after it gives page 4.
                m_data.PageNumber = index + 1;
            }

            return DialogResult.Cancel;
        }

        /// <summary>
        /// 編集処理
        /// </summary>
        /// <returns></returns>
        private bool IsEdit()
        {
            // The edit path applies only in single-edit mode on a page that is not the last; e.g.
            // with 5 element points page 2 is an edit and page 5 is new input.
            return m_data.EditMode == CenterLineData.EditModeT.ONE && m_data.ElementList.Count != m_data.PageNumber;
        }

        /// <summary>
        /// 入力された方向角と距離けーたから何をどう編集します。
        /// </summary>
        private DialogResult EditBearingData()
        {
            // Defaults to a straight line with all distances empty; only the fields of the chosen
            // type are filled in, the others stay DataEmpty.
            LineElementType type = LineElementType.StraightLine;
            Distance length = Distance.DataEmpty;
            Distance r1 = Distance.DataEmpty;
            Distance a = Distance.DataEmpty;
            Distance r2 = Distance.DataEmpty;
            if (radioButton_Line.Checked == true)
            {
                type = LineElementType.StraightLine;
            }
            else if (radioButton_Curve.Checked == true)
            {
                type = LineElementType.CurveLine;
                r1 = comboBox_R.Data;
            }
            else if (radioButton_Clothoid.Checked == true)
            {
                type = LineElementType.ClothoidCurveLine;
                r1 = comboBox_R1.Data;
                a = comboBox_A.Data;
                r2 = comboBox_R2.Data;
            }

            // Length is taken for every type; the static SetGmElement uses it only for straight
            // lines and curves.
            length = comboBox_Length.Data;
            Angle angle = this.ComboBox_Angle_Data;
            // ElementList[PageNumber] is the end point of the page's element, since the element on
            // page p runs from point p - 1 to point p.
            DbElementPnt editEndElemPnt = m_data.ElementList[m_data.PageNumber];

            // Closes with OK only if every step of the edit succeeded.
            if (EditBearingData(editEndElemPnt, type, angle, length, r1, a, r2))
            {
                this.CloseOK();
                return DialogResult.OK;
            }

            return DialogResult.Cancel;
        }

        /// <summary>
        /// データ編集
        /// </summary>
        /// <param name="editEndElemPnt"></param>
        /// <param name="type"></param>
        /// <param name="angle"></param>
        /// <param name="length"></param>
        /// <param name="r1"></param>
        /// <param name="a"></param>
        /// <param name="r2"></param>
        /// <returns></returns>
        private bool EditBearingData(DbElementPnt editEndElemPnt, LineElementType type, Angle angle, Distance length, Distance r1, Distance a, Distance r2)
        {
            // Works on the lists held by m_data and assigns them back only when all steps pass.
            List<DbGmElement> gmElemList = m_data.GmElemList;
            List<DbElementPnt> elemPntList = m_data.ElementList;
            DataCenter dataCenter = m_data.DataCenter;

            // The order matters: the end position is computed from the element before any change,
            // giving the original end tangent; then direction and new shape are applied without
            // the fixing step (mode false); then the new end point is recorded, following elements
            // are rotated by the tangent change, and finally the element is fixed and the
            // Horizontal totals stored.
            RoadPositionInfo roadInfo = null;
            if (GetRoadPositionInfo(editEndElemPnt, elemPntList, gmElemList, ref roadInfo)
                 && SetEditDirection(editEndElemPnt, gmElemList)
                 && SetGmElement(m_data, dataCenter, editEndElemPnt, elemPntList, type, angle, length, r1, a, r2, ref gmElemList, false))
            {
                SurveyCoordinate coord = new SurveyCoordinate();
                if (RecordElementBearingDist(m_data, editEndElemPnt, elemPntList, gmElemList, ref coord) == true
                     && UpdateElementDataMain(dataCenter, coord, roadInfo.TangentLineAngle, ref editEndElemPnt, ref elemPntList, ref gmElemList) == true
                     && SetGmElement(m_data, dataCenter, editEndElemPnt, elemPntList, type, angle, length, r1, a, r2, ref gmElemList))
                {
                    // The lists are written back and the whole line recomputed only after every
                    // step succeeded.
                    m_data.GmElemList = gmElemList;
                    m_data.ElementList = elemPntList;
                    BearingDistCalc.CalcCenterLine(m_data);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 選択された回転方向を編集対象の要素に設定
        /// </summary>
        private bool SetEditDirection(DbElementPnt editEndElemPnt, List<DbGmElement> gmElemList)
        {
            // Finds the element ending at the edited point; with none, nothing is set but true is
            // still returned, so the chain in EditBearingData continues.
            DbGmElement gmElem = gmElemList.Find(delegate(DbGmElement input) { return input.EndPntID == editEndElemPnt.ElementPntID; });
            if (gmElem != null)
            {
                gmElem.Direction = (radioButton_CW.Checked == true) ? DirectionType.CW : DirectionType.CCW;
            }
            return true;
        }

        /// <summary>
        /// 指定した要素点終点の位置契情報を取得
        /// </summary>
        /// <param name="editEndElemPnt"></param>
        /// <param name="elemPntList"></param>
        /// <param name="gmElemList"></param>
        /// <returns></returns>
        private static bool GetRoadPositionInfo(DbElementPnt editEndElemPnt, List<DbElementPnt> elemPntList, List<DbGmElement> gmElemList, ref RoadPositionInfo roadInfo)
        {
            // The element ending at a point sits one position before it, e.g. a point at list
            // position 3 gives element 2; a point not found gives -2 and fails the range check.
            int id = editEndElemPnt.ElementPntID;
            int index = elemPntList.FindIndex(delegate(DbElementPnt input) { return input.ElementPntID == id; }) - 1;
            if (0 <= index && index < gmElemList.Count)
            {
                DbGmElement gmElem = gmElemList[index];
                // The end position is recomputed from the element's stored start point; a null
                // result from CalcEndPoint fails the lookup.
                roadInfo = CalcEndPoint(gmElem, elemPntList);
                if (roadInfo != null)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 距離方向角データを記録
        /// </summary>
        /// <param name="data"></param>
        /// <param name="editEndElemPnt"></param>
        /// <param name="elemList"></param>
        /// <param name="gmElemList"></param>
        /// <param name="coord"></param>
        /// <returns></returns>
        private static bool RecordElementBearingDist(CenterLineData data, DbElementPnt editEndElemPnt, List<DbElementPnt> elemList, List<DbGmElement> gmElemList, ref SurveyCoordinate coord)
        {
            // Looks up the end point's existing coordinate record so its other fields are kept;
            // only Coordinate is replaced.
            coord = CoordinateControl.SearchCoordinateByID(data.DataCenter, editEndElemPnt.CoordID);
            RoadPositionInfo roadInfo = null;
            if (GetRoadPositionInfo(editEndElemPnt, elemList, gmElemList, ref roadInfo) == true)
            {
                coord.Coordinate = roadInfo.CenterCoord;
                // The position passed on is that of the element point sharing the coordinate ID.
                int index = elemList.FindIndex(delegate(DbElementPnt input) { return input.CoordID == editEndElemPnt.CoordID; });

                // A Cancel from the record call makes the whole edit fail.
                if (data.RecordElementBearingDist(ref coord, roadInfo.CumulativeDist, index) == DialogResult.Cancel)
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// データ更新
        /// </summary>
        /// <param name="dataCenter"></param>
        /// <param name="coord"></param>
        /// <param name="elemPnt"></param>
        /// <param name="elemPntList"></param>
        /// <returns></returns>
        private static bool UpdateElementDataMain(DataCenter dataCenter, SurveyCoordinate coord, ref DbElementPnt elemPnt, ref List<DbElementPnt> elemPntList)
        {
            // All four arguments must be non-null, otherwise nothing changes and false is
            // returned.
            if (dataCenter != null && coord != null && elemPnt != null && elemPntList != null)
            {
                // Copies coordinate, name, code and note from the recorded coordinate into the
                // element point, sets a fixed PointType and stores it before replacing its list
                // entry.
                elemPnt.CoordValue = coord.Coordinate;
                elemPnt.PointType = 4;
                elemPnt.PointCtrl.PointName = coord.PointName;
                elemPnt.PointCtrl.FCode = coord.PointCode;
                elemPnt.Note = coord.Note;
                elemPnt.UpdateToDB(dataCenter.DBConnection);

                int id = elemPnt.ElementPntID;
                // The list slot is found by ElementPntID; an ID not in the list fails the range
                // check.
                int index = elemPntList.FindIndex(delegate(DbElementPnt input) { return input.ElementPntID == id; });
                if (0 <= index && index < elemPntList.Count)
                {
                    elemPntList[index] = elemPnt;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// データ更新
        /// </summary>
        /// <param name="dataCenter"></param>
        /// <param name="coord"></param>
        /// <param name="elemPnt"></param>
        /// <param name="elemPntList"></param>
        /// <returns></returns>
        private static bool UpdateElementDataMain(DataCenter dataCenter, SurveyCoordinate coord, Angle orgTangentLineAngle, ref DbElementPnt elemPnt, ref List<DbElementPnt> elemPntList, ref  List<DbGmElement> gmElemList)
        {
            // Mainの要素点を編集
            if (UpdateElementDataMain(dataCenter, coord, ref elemPnt, ref elemPntList) == true)
            {
                // The element ending at the edited point sits one position earlier in gmElemList.
                int id = elemPnt.ElementPntID;
                int index = elemPntList.FindIndex(delegate(DbElementPnt input) { return input.ElementPntID == id; }) - 1;
                if (0 <= index && index < gmElemList.Count)
                {
                    // Recomputes the edited element's end with its new shape; the difference from
                    // the original end tangent is applied to every following element, e.g. an
                    // original 30° and a new 45° add 15° to each later element.
                    RoadPositionInfo roadInfo = CalcEndPoint(gmElemList[index], elemPntList);
                    Angle diffTangentAngle = roadInfo.TangentLineAngle - orgTangentLineAngle;
                    // The rotation result is not checked, so an edit of the last element, where
                    // nothing follows, still returns true.
                    CalcElementCoordTangentangle(roadInfo, index + 1, diffTangentAngle, ref gmElemList);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 各要素の変更
        /// </summary>
        /// <param name="roadInfo"></param>
        /// <param name="index"></param>
        /// <param name="diffTangentAngle"></param>
        /// <param name="gmElemList"></param>
        /// <returns></returns>
        private static bool CalcElementCoordTangentangle(RoadPositionInfo roadInfo, int index, Angle diffTangentAngle, ref List<DbGmElement> gmElemList)
        {
            // An index equal to Count means no elements follow, so nothing changes and false is
            // returned.
            if (index != gmElemList.Count)
            {
                // Each following element starts where the previous computed one ends, so the chain
                // carries positions forward along with the rotation.
                Coordinate currentCoord = roadInfo.CenterCoord;
                for (int i = index; i < gmElemList.Count; i++)
                {
                    DbGmElement gmElem = gmElemList[i];
                    // CalcNextElement changes the element's TangentAngle in place; this method
                    // itself writes nothing to the database.
                    currentCoord = CalcNextElement(currentCoord, diffTangentAngle, ref gmElem).CenterCoord;
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// 次の要素を取得
        /// </summary>
        /// <param name="startCoord"></param>
        /// <param name="diffTangentAngle"></param>
        /// <param name="gmElem"></param>
        /// <returns></returns>
        private static RoadPositionInfo CalcNextElement(Coordinate startCoord, Angle diffTangentAngle, ref DbGmElement gmElem)
        {
            // A temporary element point carries only the start coordinate for the calculation and
            // is not stored.
            DbElementPnt currentElemPnt = new DbElementPnt();
            currentElemPnt.CoordValue = startCoord;
            gmElem.TangentAngle += diffTangentAngle;
            // The shifted angle is passed through Angle.Normalization before the end position is
            // computed.
            gmElem.TangentAngle = Angle.Normalization(gmElem.TangentAngle);
            return BearingDistCalc.CalcNextElement(currentElemPnt, gmElem);
        }

        /// <summary>
        /// 要素終点位置契情報を取得
        /// </summary>
        /// <param name="gmElem"></param>
        /// <param name="elemPntList"></param>
        /// <returns></returns>
        private static RoadPositionInfo CalcEndPoint(DbGmElement gmElem, List<DbElementPnt> elemPntList)
        {
            // Returns null when an argument is null or the element's start point is not in the
            // list.
            if (gmElem != null && elemPntList != null)
            {
                DbElementPnt elemPnt = elemPntList.Find(delegate(DbElementPnt input) { return input.ElementPntID == gmElem.StartPntID; });
                if (elemPnt != null)
                {
                    return BearingDistCalc.CalcNextElement(elemPnt, gmElem);
                }
            }
            return null;
        }

        /// <summary>
        /// 要素情報設定
        /// </summary>
        /// <param name="data"></param>
        /// <param name="dataCenter"></param>
        /// <param name="editEndElemPnt"></param>
        /// <param name="elemList"></param>
        /// <param name="type"></param>
        /// <param name="angle"></param>
        /// <param name="length"></param>
        /// <param name="r1"></param>
        /// <param name="a"></param>
        /// <param name="r2"></param>
        /// <param name="gmElemList"></param>
        /// <returns></returns>
        private static bool SetGmElement(CenterLineData data, DataCenter dataCenter, DbElementPnt editEndElemPnt, List<DbElementPnt> elemList, LineElementType type,
                                         Angle angle, Distance length, Distance r1, Distance a, Distance r2, ref List<DbGmElement> gmElemList)
        {
            // The short form runs the full save, with mode true.
            return SetGmElement(data, dataCenter, editEndElemPnt, elemList, type, angle, length, r1, a, r2, ref gmElemList, true);
        }
        /// <summary>
        /// mode false stops once ElementCalc has set the element fields; mode true also calls
        /// FixGmElement and updates and stores the Horizontal tangent and length. Returns false
        /// when an argument is missing or the element or its start point cannot be found.
        /// </summary>
        private static bool SetGmElement(CenterLineData data, DataCenter dataCenter, DbElementPnt editEndElemPnt, List<DbElementPnt> elemList, LineElementType type,
                                         Angle angle, Distance length, Distance r1, Distance a, Distance r2, ref List<DbGmElement> gmElemList, bool mode)
        {
            if (dataCenter != null && elemList != null && gmElemList != null)
            {
                DbGmElement gmElem = null;
                Distance orgCumulativeDist = Distance.DataEmpty;

                // 新規
                DbElementPnt orgStartElemPnt = null;
                DbElementPnt orgEndElemPnt = null;
                // A null end point means a new element appended after the last one: its start and
                // end are the last two element points, and its cumulative distance continues from
                // the end of the last stored element.
                if (editEndElemPnt == null)
                {
                    gmElem = new DbGmElement();
                    orgCumulativeDist = GetCenterLineEndDistance(dataCenter, gmElemList);
                    orgStartElemPnt = Util.Find<DbElementPnt>(elemList, elemList.Count - 2);
                    orgEndElemPnt = Util.Find<DbElementPnt>(elemList, elemList.Count - 1);
                }
                // 修正
                else
                {
                    // Edit case: the element ending at the given point keeps its stored cumulative
                    // distance and start and end points.
                    gmElem = gmElemList.Find(delegate(DbGmElement input) { return input.EndPntID == editEndElemPnt.ElementPntID; });

                    if (gmElem == null)
                    {
                        return false;
                    }

                    orgCumulativeDist = gmElem.CumulativeDist;
                    orgStartElemPnt = elemList.Find(delegate(DbElementPnt input) { return input.ElementPntID == gmElem.StartPntID; });
                    orgEndElemPnt = elemList.Find(delegate(DbElementPnt input) { return input.ElementPntID == gmElem.EndPntID; });
                    // The typed angle replaces the tangent angle; length is taken only for
                    // straight lines and curves, and only when it is not DataEmpty.
                    gmElem.TangentAngle = angle;
                    if ((type == LineElementType.StraightLine || type == LineElementType.CurveLine) && length != Distance.DataEmpty)
                    {
                        gmElem.Length = length;
                    }
                }

                // A missing direction counts as clockwise.
                DirectionType dirType = gmElem.Direction ?? DirectionType.CW;
                int elemCount = elemList.Count;
                if (orgStartElemPnt != null)
                {
                    // Straight lines are flagged as having an input angle; curves and clothoids
                    // are not.
                    switch (type)
                    {
                        case LineElementType.StraightLine:
                            ElementCalc.SetStraightLine(gmElem, orgStartElemPnt, orgCumulativeDist, elemCount);
                            gmElem.TangentAngleInputed = true;
                            break;
                        case LineElementType.CurveLine:
                            ElementCalc.SetCurveLine(gmElem, orgStartElemPnt, orgCumulativeDist, dirType, r1, elemCount);
                            gmElem.TangentAngleInputed = false;
                            break;
                        case LineElementType.ClothoidCurveLine:
                            ElementCalc.SetClothoidLine(gmElem, orgStartElemPnt, orgCumulativeDist, dirType, r1, (double)a, r2, elemCount);
                            gmElem.TangentAngleInputed = false;
                            break;
                    }

                    // mode false returns here, before FixGmElement and the Horizontal update.
                    if (mode == false)
                    {
                        return true;
                    }
                    Angle workTangentLineAngle = Angle.DataEmpty;
                    ElementCalc.FixGmElement(data, gmElem, orgStartElemPnt, orgEndElemPnt, ref workTangentLineAngle);

                    // The Horizontal tangent is taken from the first element of the list.
                    DbGmElement firstGmElem = Util.Find<DbGmElement>(gmElemList, 0);
                    if (firstGmElem != null)
                    {
                        dataCenter.Horizontal.TangentAngle = firstGmElem.TangentAngle;
                    }
                    // A new segment's length is added to the Horizontal length. For an edited
                    // segment the Horizontal length is taken again from all stored segments.
                    if (editEndElemPnt == null)
                    {
                        dataCenter.Horizontal.Length += gmElem.Length;
                    }
                    else
                    {
                        // E.g. elements of 40.0, 25.5 and 10.0 give a Horizontal length of 75.5.
                        Distance totalLength = (Distance)0.0;
                        foreach (DbGmElement listGmElem in gmElemList)
                        {
                            totalLength = totalLength + listGmElem.Length;
                        }
                        dataCenter.Horizontal.Length = totalLength;
                    }
                    // The Horizontal record is stored in both the new and the edited case.
                    dataCenter.Horizontal.UpdateToDB(dataCenter.DBConnection);

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// End distance of the line: the last element's cumulative distance plus its length, e.g.
        /// 120.0 + 30.0 = 150.0; with no elements the Horizontal start distance, and DataEmpty when
        /// an argument is null.
        /// </summary>
        private static Distance GetCenterLineEndDistance(DataCenter dataCenter, List<DbGmElement> gmElemList)
        {
            Distance orgCenterLineDist = Distance.DataEmpty;
            if (dataCenter != null && gmElemList != null)
            {
                DbGmElement gmElem = Util.Find<DbGmElement>(gmElemList, gmElemList.Count - 1);
                if (gmElem != null)
                {
                    orgCenterLineDist = gmElem.CumulativeDist + gmElem.Length;
                }
                else
                {
                    orgCenterLineDist = dataCenter.Horizontal.CumulativeDist;
                }
            }
            return orgCenterLineDist;
        }

        /// <summary>
        /// メニュー"最終確認"をクリック時の処理を行います。
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            // Saves the current page first; the finish step runs only if that save returned OK.
            if (Event_ButtonOK_Click(null, null) != DialogResult.OK)
            {
                return;
            }

            // In CONTINUOUS_BP mode the user confirms before every form closes; exceptions from
            // this step are swallowed here.
            if (m_data.EditMode == CenterLineData.EditModeT.CONTINUOUS_BP)
            {
                try
                {
                    if (CenterLineData.ConfirmFinish(m_data) == DialogResult.Yes)
                    {
                        CloseAll(true);
                    }
                }
                catch
                {
                    // ロールバックは呼び出し元で行う
                }
            }
            else
            {
                // Other modes close only this form.
                this.Close();
            }
        }

        /// <summary>
        /// 中心線情報へ入力した情報を入れます。
        /// エラーがなかったらデータセットに入れます。
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private RoadPositionInfo SetGmElement(int index)
        {
            // index is the position of the element's start point in ElementList.
            DbGmElement editElemPnt;
            DbElementPnt currentElemPnt = m_data.ElementList[index];

            try
            {
                //--- 中心線情報取得 --
                if (m_data.GmElemList.Count <= index)
                {
                    // 新規データ										
                    if (m_data.TempGmElem == null)
                    {
                        // 耳側は直線固定
                        editElemPnt = new DbGmElement();
                    }
                    else
                    {
                        // 耳側以外
                        editElemPnt = m_data.TempGmElem;
                    }
                }
                else
                {
                    // 上書き										
                    editElemPnt = m_data.GmElemList[index];
                }

                // 必要な値設定
                m_data.TempGmElem = editElemPnt;
                // A new element starts at the current point unless a start was already set.
                if (editElemPnt.StartPntID == 0)
                {
                    editElemPnt.StartPntID = currentElemPnt.ElementPntID;
                }

                // Cumulative distance: the first element continues from the first stored element's
                // distance or from the Horizontal start; later elements continue from the end of
                // the previous stored one, e.g. 100.0 + 25.0 = 125.0. Without a previous element
                // the value is left unchanged.
                if (index == 0)
                {
                    // １個目
                    if (m_data.GmElemList.Count > 0)
                    {
                        // 挿入の場合１つ目でも
                        editElemPnt.CumulativeDist = m_data.GmElemList[0].CumulativeDist;
                    }
                    else
                    {
                        editElemPnt.CumulativeDist = m_data.Horizontal.CumulativeDist;
                    }
                }
                else if (m_data.GmElemList.Count > index - 1)
                {
                    editElemPnt.CumulativeDist = m_data.GmElemList[index - 1].CumulativeDist + m_data.GmElemList[index - 1].Length;
                }

                // 種類により中心線情報設定
                if (radioButton_Line.Checked == true)
                {
                    // 直線の距離入力チェック
                    if (comboBox_Length.Data <= 0.0)
                    {
                        // A zero or negative length is rejected; this method's own catch shows the
                        // message and returns null.
                        throw new DCException(DCException.IDType.ErrorInput, Properties.Resources.MessageCheckInputData);
                    }

                    ElementCalc.SetStraightLine(editElemPnt, comboBox_Length.Data, index);
                }
                if (radioButton_Curve.Checked == true)
                {
                    // 円曲線の距離入力チェック
                    if (comboBox_Length.Data <= 0.0 || comboBox_R.Data == 0.0)
                    {
                        // A curve needs a positive length and a non-zero radius.
                        throw new DCException(DCException.IDType.ErrorInput, Properties.Resources.MessageCheckInputData);
                    }

                    // The curve direction comes from the clockwise button, and a curve never
                    // carries the angle-input flag.
                    editElemPnt.Direction = (radioButton_CW.Checked == true) ? DirectionType.CW : DirectionType.CCW;

                    ElementCalc.SetCurveLine(editElemPnt, comboBox_R.Data, comboBox_Length.Data, index);
                    editElemPnt.TangentAngleInputed = false;
                }
                if (radioButton_Clothoid.Checked == true)
                {
                    // クロソイド曲線の距離入力チェック
                    if (comboBox_R1.Data == 0.0 && comboBox_A.Data == 0.0 && comboBox_R2.Data == 0.0)
                    {
                        // A clothoid needs at least one of R1, A and R2 to be non-zero.
                        throw new DCException(DCException.IDType.ErrorInput, Properties.Resources.MessageCheckInputData);
                    }
                    if (comboBox_R1.Data > 0.0 && comboBox_A.Data > 0.0 && comboBox_R2.Data > 0.0)
                    {
                        // All three positive is rejected with the egg-shape error, which gets its
                        // own message below; e.g. R1 200, A 100, R2 300 fails, while R1 0, A 100,
                        // R2 300 passes.
                        throw new DCException(DCException.IDType.ErrorInputEggShape, Properties.Resources.MessageCheckEggShaped);
                    }

                    editElemPnt.Direction = (radioButton_CW.Checked == true) ? DirectionType.CW : DirectionType.CCW;

                    ElementCalc.SetClothoidLine(editElemPnt, comboBox_R1.Data, (double)comboBox_A.Data, comboBox_R2.Data, index);
                    editElemPnt.TangentAngleInputed = false;
                }

                Angle orgTangentAngle;
                // The reference angle is the end tangent of the previous stored element, or on the
                // first element its own tangent; both sides are rounded at 1e-05 in radians, so
                // smaller differences are ignored.
                if (index > 0 && index - 1 < m_data.ElementList.Count && index - 1 < m_data.GmElemList.Count)
                {
                    orgTangentAngle = RoundEx.Round(BearingDistCalc.CalcNextElement(m_data.ElementList[index - 1], m_data.GmElemList[index - 1]).TangentLineAngle, AngleUnit.Radian, 1e-05);
                }
                else
                {
                    orgTangentAngle = RoundEx.Round(editElemPnt.TangentAngle, AngleUnit.Radian, 1e-05);
                }
                Angle angle = RoundEx.Round(this.ComboBox_Angle_Data, AngleUnit.Radian, 1e-05);
                // Only a straight line can carry a typed angle: when it differs from the reference
                // the element is flagged and angleEdit is set so the angle history is saved;
                // curves and clothoids take the displayed angle without the flag.
                if (editElemPnt.LineType == LineElementType.StraightLine && orgTangentAngle != angle)
                {
                    editElemPnt.TangentAngleInputed = true;
                    editElemPnt.TangentAngle = this.ComboBox_Angle_Data;
                    angleEdit = true;
                }
                else
                {
                    editElemPnt.TangentAngleInputed = false;
                    editElemPnt.TangentAngle = this.ComboBox_Angle_Data;
                }

                // The returned position is the element's end, computed from its start point.
                return BearingDistCalc.CalcNextElement(currentElemPnt, editElemPnt);
            }
            catch (DCException dcEx)
            {
                // DCException.IDType.egg error
                if (dcEx.ID == DCException.IDType.ErrorInputEggShape)
                {
                    // The egg-shape error gets its own message; every other input error shows the
                    // general check message.
                    MesBox.Show(Properties.Resources.MessageCheckEggShaped, MessageBoxIcon.Exclamation);
                }
                else
                {
                    MesBox.Show(Properties.Resources.MessageCheckInputData, MessageBoxIcon.Exclamation);
                }

                // null tells the caller to cancel the save.
                return null;
            }
            catch
            {
                // Distanceパース失敗時のExcetionをキャッチ
                MesBox.Show(Properties.Resources.MessageCheckInputData, MessageBoxIcon.Exclamation);
                // Any other exception also shows the input message and returns null.
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Check Exist New Input Data
        /// </summary>
        /// <returns></returns>
        private bool CheckExistNewInputData()
        {
            // 新規データを修正していない場合
            if (m_data.PageNumber == m_data.ElementList.Count)
            {
                // New page: returns true only when the user declines to discard typed values,
                // which keeps the form on this page.
                bool checkExistNewBearingDistData = false;
                if (radioButton_Line.Checked == true)
                {
                    // A straight line never counts as unsaved input, even with a length entered;
                    // only a curve radius or any clothoid value does.
                    checkExistNewBearingDistData = false;
                }
                if (radioButton_Curve.Checked == true && comboBox_R.Data != 0.0)
                {
                    checkExistNewBearingDistData = true;
                }
                if (radioButton_Clothoid.Checked == true
                     && (comboBox_R1.Data != 0.0 || comboBox_R2.Data != 0.0 || comboBox_A.Data != 0.0))
                {
                    checkExistNewBearingDistData = true;
                }
                if (checkExistNewBearingDistData == true)
                {
                    // Yes discards the input and lets Cancel proceed; No returns true and Cancel
                    // stops.
                    if (MesBox.Show(Properties.Resources.QueMes_DeleteInputData, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        return false;
                    }

                    return true;
                }
                return false;
            }

            // 編集
            bool checkExistEditBearingDistData = false;
            // Edit: compares the page's stored element with the inputs; a tangent difference above
            // 1e-05, a changed type, or for the matching type a changed length, direction, radius
            // or parameter counts as an edit.
            DbGmElement gmElem = m_data.GmElemList[m_data.PageNumber - 1];
            if (Math.Abs((double)RoundCalc.Subtract(gmElem.TangentAngle, this.ComboBox_Angle_Data)) > 1e-05)
            {
                checkExistEditBearingDistData = true;
            }
            if (gmElem.LineType == LineElementType.StraightLine && radioButton_Line.Checked == false ||
                 gmElem.LineType == LineElementType.CurveLine && radioButton_Curve.Checked == false ||
                 gmElem.LineType == LineElementType.ClothoidCurveLine && radioButton_Clothoid.Checked == false)
            {
                checkExistEditBearingDistData = true;
            }

            if (gmElem.LineType == LineElementType.StraightLine && radioButton_Line.Checked == true)
            {
                if (RoundCalc.Compare(gmElem.Length, comboBox_Length.Data) != 0)
                {
                    checkExistEditBearingDistData = true;
                }
            }

            if (gmElem.LineType == LineElementType.CurveLine && radioButton_Curve.Checked == true)
            {
                if (gmElem.Direction == DirectionType.CW && radioButton_CW.Checked == false ||
                     gmElem.Direction == DirectionType.CCW && radioButton_CCW.Checked == false)
                {
                    checkExistEditBearingDistData = true;
                }
                if (RoundCalc.Compare(gmElem.R1, comboBox_R.Data) != 0)
                {
                    checkExistEditBearingDistData = true;
                }
                if (RoundCalc.Compare(gmElem.Length, comboBox_Length.Data) != 0)
                {
                    checkExistEditBearingDistData = true;
                }
            }

            if (gmElem.LineType == LineElementType.ClothoidCurveLine && radioButton_Clothoid.Checked == true)
            {
                if (gmElem.Direction == DirectionType.CW && radioButton_CW.Checked == false ||
                     gmElem.Direction == DirectionType.CCW && radioButton_CCW.Checked == false)
                {
                    checkExistEditBearingDistData = true;
                }
                if (RoundCalc.Compare(gmElem.R1, comboBox_R1.Data) != 0)
                {
                    checkExistEditBearingDistData = true;
                }
                if (RoundCalc.Compare((Distance)gmElem.A.Value, comboBox_A.Data) != 0)
                {
                    checkExistEditBearingDistData = true;
                }
                if (RoundCalc.Compare(gmElem.R2, comboBox_R2.Data) != 0)
                {
                    checkExistEditBearingDistData = true;
                }
            }
            if (checkExistEditBearingDistData == true)
            {
                // Same confirmation as for new input, with the edit message.
                if (MesBox.Show(Properties.Resources.QueMes_DeleteEditData, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    return false;
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// ボタンインスタンス保存
        /// </summary>
        private void SetButtonInstance()
        {
            // button_First is created by the base form.
            button_Finish = button_First;
        }
        /// <summary>
        /// Every read and write of the angle field passes through BasicCalc2D.TurnHAngle, so the
        /// rest of the form only handles converted values.
        /// </summary>
        private Angle ComboBox_Angle_Data
        {
            get
            {
                return BasicCalc2D.TurnHAngle(this.comboBox_Angle.Data);
            }
            set
            {
                this.comboBox_Angle.Data = BasicCalc2D.TurnHAngle(value);
            }
        }

        /// <summary>
        /// Any change of element type reruns the layout pass, which also clears angleEdit.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            InitializeComponentEx();
        }
        /// <summary>
        /// Forwards to the check that sets angleEdit.
        /// </summary>
        private void comboBox_Angle_TextChanged(object sender, EventArgs e)
        {
            EventcomboBox_Angle_TextChanged(sender, e);
        }

        /// <summary>
        /// The returned DialogResult is discarded here; the event only starts the save.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            this.Event_ButtonOK_Click(sender, e);
        }
        /// <summary>
        /// Forwards to the Cancel logic, which may close the form or step back a page.
        /// </summary>
        private void InputBearingDistForm_ButtonCancelClick(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }
        /// <summary>
        /// Wired to button_First's Click in InitializeComponent, so the finish button acts like the
        /// end menu item.
        /// </summary>
        private void button_Finish_Click(object sender, EventArgs e)
        {
            this.OnMenuItemEndClick(sender, e);
        }
    }
}
