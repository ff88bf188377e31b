using System;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    internal sealed class MeasureManualForm : UIParts.BaseFormNextPrev
    {
        #region 定数
        private const String Const_Key = @"Debug\MeasureManual";
        private const String Const_TabPage = "TabPage";
        private const String Const_HA_Key     = "HorizontalAngle";
        private const String Const_VA_Key     = "VerticalAngle";
        private const String Const_SD_Key     = "SlopeDistance";
        private const String Const_HD_Key     = "HorizontalDistance";
        private const String Const_RegInputCoordN    = "InputCoordN";
        private const String Const_RegInputCoordE    = "InputCoordE";
        private const String Const_RegInputCoordZ    = "InputCoordZ";
        #endregion

        #region フィールド
        CoordinatePrmIO m_CoordRegistry = new CoordinatePrmIO();
        AnglePrmIO m_AnglePrm = new AnglePrmIO();
        #endregion

        #region 外部プロパティ
        public MeasureManualForm(Station station)
        {
            InitializeComponent();
            m_TSRawData = new TSRawData();

            m_AnglePrm.Read();

            m_Station = station;

            String kHA = System.IO.Path.Combine(Const_Key, Const_HA_Key);
            String kVA = System.IO.Path.Combine(Const_Key, Const_VA_Key);
            String kSD = System.IO.Path.Combine(Const_Key, Const_SD_Key);

            comboBox_HA.ReadStack(kHA, (Angle)0d);
            comboBox_VA.ReadStack(kVA, (Angle)(Math.PI/2d));
            comboBox_SD.ReadStack(kSD, (Distance)15d);

            tabControl.TabPages.RemoveAt(1);
            this.SetTabAlignment(tabControl);
            ActiveControlComboBoxCoord();
        }

        public MeasureManualForm(TSRawData input, Station station, SurveyCoordinate coord)
        {
            InitializeComponent();
            m_TSRawData = new TSRawData(input);
            m_Station = station;
            m_AnglePrm.Read();

            InitialComboBoxLocation();
            InitComboBoxStack(coord);
            InitTabControl();
            ActiveControlComboBoxCoord();
            VisibleZComboBox();
        }
        #endregion

        #region プライベートプロパティ
        private Boolean IsStationSetupDone
        {
            get
            {
                if (m_Station == null || !m_Station.SetupDone) return false;
                return true;
            }
        }

        private int TabActiveIndex
        {
            get
            {
                return (int)RegistryMgr.GetValue(Const_Key, Const_TabPage, 0);
            }
        }

        #endregion

        #region プライベートメソッド

        private void InitialComboBoxLocation()
        {
            label_CoordN.Text = AppResources.GetLabelFirst(true);
            label_CoordE.Text = AppResources.GetLabelSecond(true);
            label_CoordZ.Text = AppResources.GetLabelThird(true);
            m_CoordRegistry.Read();
            if (m_CoordRegistry.Order == 1)
            {
                Point temp1 = comboBox_N.Location;
                Point temp2 = comboBox_E.Location;
                comboBox_E.Location = temp1;
                comboBox_N.Location = temp2;

                int tempIndex = comboBox_E.TabIndex;
                comboBox_E.TabIndex = comboBox_N.TabIndex;
                comboBox_N.TabIndex = tempIndex;
            }
        }

        private void InitComboBoxStack(SurveyCoordinate coord)
        {
            String kHA = System.IO.Path.Combine(Const_Key, Const_HA_Key);
            String kVA = System.IO.Path.Combine(Const_Key, Const_VA_Key);
            String kSD = System.IO.Path.Combine(Const_Key, Const_SD_Key);
            String kHD = System.IO.Path.Combine(Const_Key, Const_HD_Key);

            comboBox_HA.ReadStack(kHA, (Angle)0d);
            comboBox_VA.ReadStack(kVA, (Angle)(Math.PI / 2d));
            comboBox_SD.ReadStack(kSD, (Distance)15d);
            comboBox_HD.ReadStack(kHD, (Distance)15d);


            String kN = System.IO.Path.Combine(Const_Key, Const_RegInputCoordN);
            String kE = System.IO.Path.Combine(Const_Key, Const_RegInputCoordE);
            String kZ = System.IO.Path.Combine(Const_Key, Const_RegInputCoordZ);
            comboBox_N.ReadStack(kN, (Distance)0d);
            comboBox_E.ReadStack(kE, (Distance)0d);
            comboBox_Z.ReadStack(kZ, (Distance)0d);

            if (m_TSRawData.HorizontalAngle != Angle.DataEmpty)
            {
                comboBox_HA.Data = ConvertHA(m_TSRawData.HorizontalAngle, m_Station, m_AnglePrm.H0Direction, false);
            }

            if (m_TSRawData.VerticalAngle != Angle.DataEmpty)
            {
                comboBox_VA.Data = m_TSRawData.VerticalAngle;
            }

            if (m_TSRawData.SlopeDistance != Distance.DataEmpty)
            {
                comboBox_SD.Data = m_TSRawData.SlopeDistance;
            }

            CalcHD();

            if (coord.Coordinate.N != Distance.DataEmpty)
            {
                comboBox_N.Data = coord.Coordinate.N;
            }
            if (coord.Coordinate.E != Distance.DataEmpty)
            {
                comboBox_E.Data = coord.Coordinate.E;
            }
            if (coord.Coordinate.Z != Distance.DataEmpty)
            {
                comboBox_Z.Data = coord.Coordinate.Z;
            }
        }

        private void ActiveControlComboBoxCoord()
        {
            if (IsStationSetupDone)
            {
                if (TabActiveIndex == 1 && tabControl.TabPages.Contains(tabPage_Coord))
                {
                    if (m_CoordRegistry.Order == 1)
                    {
                        ActiveControl = comboBox_E;
                        return;
                    }
                    ActiveControl = comboBox_N;
                    return;
                }
            }
            ActiveControl = comboBox_VA;
        }

        private void InitTabControl()
        {
            if (!IsStationSetupDone)
            {
                tabControl.TabPages.RemoveAt(1);
            }
            else
            {
                int index = TabActiveIndex;
                if (0<=index && index<tabControl.TabPages.Count)
                {
                    tabControl.SelectedIndex = index;
                }
            }
            this.SetTabAlignment(tabControl);
        }

        private void VisibleZComboBox()
        {
            if (IsStationSetupDone)
            {
                if (m_Station.InstrumentCoordinate.Z == Distance.DataEmpty) 
                {
                    comboBox_Z.Visible = false;
                    label_CoordZ.Visible = false;
                }
            }
        }

        private static Angle ConvertHA(Angle inputHA, Station station, AngleH0Direction h0Direction, bool mode )
        {
            if (inputHA == Angle.DataEmpty || station == null) return inputHA;
            Angle ha = inputHA;
            if (station != null && station.SetupDone)
            {
                if (h0Direction == AngleH0Direction.BackSight &&
                    station.BackSightAngle != Angle.DataEmpty)
                {
                    double sign = mode ? +1 : -1; //true:regist, false:disp
                    ha = Angle.Normalization(inputHA + (Angle)sign * station.BackSightAngle);
                }
            }

            return ha;
        }

        public String MeasureMessage
        {
            set
            {
                label_Message.Text = value;
            }
        }

        public Boolean SDNull
        {
            set
            {
                comboBox_SD.Null = value;
                comboBox_HD.Null = value;
            }
        }

        public TSRawData TSRawData
        {
            get
            {
                return m_TSRawData;
            }
        }
        #endregion

        #region イベント処理

        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (tabControl.SelectedIndex == 0)
                {
                    if (VisibleHD)
                    {
                        if (!CalcSD()) return;
                    }

                    comboBox_HA.WriteStack();
                    comboBox_VA.WriteStack();
                    comboBox_SD.WriteStack();
                    comboBox_HD.WriteStack();

                    m_TSRawData.SetData(
                        ConvertHA(Common.Calculation.BasicCalc2D.TurnHAngle(comboBox_HA.Data), m_Station, m_AnglePrm.H0Direction, true),
                        comboBox_VA.Data,
                        comboBox_SD.Data,
                        ConstantData.TargetHeight,
                        DateTime.UtcNow);
                }
                else
                {
                    comboBox_N.WriteStack();
                    comboBox_E.WriteStack();
                    comboBox_Z.WriteStack();

                    Coordinate coord = new Coordinate((double)comboBox_N.Data, (double)comboBox_E.Data, (double)comboBox_Z.Data);

                    m_TSRawData = TSRawData.CalcTSRawData(
                        m_Station.InstrumentCoordinate,
                        m_Station.InstrumentHeight,
                        coord,
                        ConstantData.TargetHeight, false);
                }

                BaseMeasure.SetTempPress(m_TSRawData);
                m_TSRawData.SetPPM(0d);

                TargetSetData currentData = TargetSetReg.ReadCurrent();
                m_TSRawData.SetAccuracy(currentData.Accuracy);
                m_TSRawData.SetTargetType(currentData.TargetKind);

                RegistryMgr.SetValue(Const_Key, Const_TabPage, tabControl.SelectedIndex);
                CloseOK();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
                return;
            }
        }
        private Boolean CalcSD()
        {
            Distance sd = (Distance)0d;
            if (!CalcSD( comboBox_VA.Data, 
                         comboBox_HD.Data,  
                         ref  sd))
            {
                MesBox.Show(Properties.Resources.WarMes_CantCalcSlopeDistance,
                            MessageBoxIcon.Warning);
                comboBox_VA.Focus();
                return false;
            }
            comboBox_SD.Data = sd;
            return true;
        }
        private Boolean CalcSD(Angle va, Distance hd, ref Distance sd)
        {
            Angle dSin = (Angle)Math.Sin((double)va);
            if (dSin == (Angle)0d) return false;

            if (hd.HasValue)
            {
                sd = (Distance)((double)hd/(double)dSin);
                if ((double)sd > 8000) return false;
            }
            else
            {
                sd = Distance.DataEmpty;
            }
            return true;
        }

        private Boolean CalcHD()
        {
            if (m_Station != null && 
                comboBox_SD.Data != Distance.DataEmpty && 
                comboBox_VA.Data != Angle.DataEmpty)
            {
                TSRawData raw = new TSRawData();
                raw.SetSlopeDistance(comboBox_SD.Data);
                raw.SetAngle(comboBox_HA.Data, comboBox_VA.Data);
                comboBox_HD.Data = m_Station.GetTargetHorizontalDistance(raw);
                return true;
            }
            return false;
        }

        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
                return;
            }
        }
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();
                if (comboBox_SD.Null)
                {
                    comboBox_SD.Data = Distance.DataEmpty;
                }
                // HD表示設定
                VisibleHD = VisibleHD_FromReg;
                checkBox_HDCheck.Checked = VisibleHD_FromReg;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
                return;
            }
        }

        private void Event_TabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (tabControl.SelectedIndex == 1)
                {
                    if (m_CoordRegistry.Order == 1)
                    {
                        comboBox_E.Focus();
                    }
                    else
                    {
                        comboBox_N.Focus();
                    }
                }
                else
                {
                    comboBox_VA.Focus();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
                return;
            }
        }

        private void Event_CheckBoxHDCheck_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                VisibleHD = checkBox_HDCheck.Checked;
                VisibleHD_FromReg = VisibleHD;
                if (!VisibleHD)
                {
                    if (!CalcSD()) return;
                }
                else
                {
                    if (!CalcHD()) return;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
                return;
            }
        }
        private Boolean VisibleHD
        {
            get
            {
                return comboBox_HD.Visible;
            }
            set
            {
                label_HD.Visible = value;
                comboBox_HD.Visible = value;
                label_SD.Visible = !value;
                comboBox_SD.Visible = !value;
            }
        }

        private const String Const_HDInput = "HDInput";

        private Boolean VisibleHD_FromReg
        {
            get
            {
                if ((int)RegistryMgr.GetValue(Const_Key, Const_HDInput, 0) == 0)
                {
                    return false;
                }
                return true;
            }
            set
            {
                int v = 0;
                if (value)
                {
                    v = 1;
                }
                RegistryMgr.SetValue(Const_Key, Const_HDInput, v);      
            }
        }

        #endregion

        #region Designerで生成したメソッド
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasureManualForm));
            this.label_Message = new System.Windows.Forms.Label();
            this.label_VA = new System.Windows.Forms.Label();
            this.label_HA = new System.Windows.Forms.Label();
            this.label_SD = new System.Windows.Forms.Label();
            this.label_HD = new System.Windows.Forms.Label();
            this.checkBox_HDCheck = new System.Windows.Forms.CheckBox();
            this.comboBox_VA = new ObveDex.Mobile.UIParts.ComboBoxAngle(this.components);
            this.comboBox_HA = new ObveDex.Mobile.UIParts.ComboBoxAngle(this.components);
            this.comboBox_SD = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_HD = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage_Raw = new System.Windows.Forms.TabPage();
            this.tabPage_Coord = new System.Windows.Forms.TabPage();
            this.comboBox_N = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_E = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_Z = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.label_CoordN = new System.Windows.Forms.Label();
            this.label_CoordE = new System.Windows.Forms.Label();
            this.label_CoordZ = new System.Windows.Forms.Label();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPage_Raw.SuspendLayout();
            this.tabPage_Coord.SuspendLayout();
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
            this.panel_Top.Controls.Add(this.label_Message);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // label_Message
            // 
            resources.ApplyResources(this.label_Message, "label_Message");
            this.label_Message.Name = "label_Message";
            // 
            // label_VA
            // 
            resources.ApplyResources(this.label_VA, "label_VA");
            this.label_VA.Name = "label_VA";
            // 
            // label_HA
            // 
            resources.ApplyResources(this.label_HA, "label_HA");
            this.label_HA.Name = "label_HA";
            // 
            // label_SD
            // 
            resources.ApplyResources(this.label_SD, "label_SD");
            this.label_SD.Name = "label_SD";
            // 
            // label_HD
            // 
            resources.ApplyResources(this.label_HD, "label_HD");
            this.label_HD.Name = "label_HD";
            // 
            // checkBox_HDCheck
            // 
            resources.ApplyResources(this.checkBox_HDCheck, "checkBox_HDCheck");
            this.checkBox_HDCheck.Name = "checkBox_HDCheck";
            this.checkBox_HDCheck.CheckStateChanged += new System.EventHandler(this.checkBox_HDCheck_CheckStateChanged);
            // 
            // comboBox_VA
            // 
            this.comboBox_VA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_VA.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_VA, "comboBox_VA");
            this.comboBox_VA.Name = "comboBox_VA";
            // 
            // comboBox_HA
            // 
            this.comboBox_HA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_HA.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_HA, "comboBox_HA");
            this.comboBox_HA.Name = "comboBox_HA";
            // 
            // comboBox_SD
            // 
            this.comboBox_SD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_SD.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_SD, "comboBox_SD");
            this.comboBox_SD.Max = 10000D;
            this.comboBox_SD.Min = 0D;
            this.comboBox_SD.Name = "comboBox_SD";
            this.comboBox_SD.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
            // 
            // comboBox_HD
            // 
            this.comboBox_HD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_HD.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_HD, "comboBox_HD");
            this.comboBox_HD.Max = 10000D;
            this.comboBox_HD.Min = 0D;
            this.comboBox_HD.Name = "comboBox_HD";
            this.comboBox_HD.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage_Raw);
            this.tabControl.Controls.Add(this.tabPage_Coord);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabPage_Raw
            // 
            this.tabPage_Raw.Controls.Add(this.checkBox_HDCheck);
            this.tabPage_Raw.Controls.Add(this.comboBox_VA);
            this.tabPage_Raw.Controls.Add(this.label_VA);
            this.tabPage_Raw.Controls.Add(this.comboBox_HA);
            this.tabPage_Raw.Controls.Add(this.label_HA);
            this.tabPage_Raw.Controls.Add(this.comboBox_SD);
            this.tabPage_Raw.Controls.Add(this.label_SD);
            this.tabPage_Raw.Controls.Add(this.comboBox_HD);
            this.tabPage_Raw.Controls.Add(this.label_HD);
            resources.ApplyResources(this.tabPage_Raw, "tabPage_Raw");
            this.tabPage_Raw.Name = "tabPage_Raw";
            // 
            // tabPage_Coord
            // 
            this.tabPage_Coord.Controls.Add(this.comboBox_N);
            this.tabPage_Coord.Controls.Add(this.comboBox_E);
            this.tabPage_Coord.Controls.Add(this.comboBox_Z);
            this.tabPage_Coord.Controls.Add(this.label_CoordN);
            this.tabPage_Coord.Controls.Add(this.label_CoordE);
            this.tabPage_Coord.Controls.Add(this.label_CoordZ);
            resources.ApplyResources(this.tabPage_Coord, "tabPage_Coord");
            this.tabPage_Coord.Name = "tabPage_Coord";
            // 
            // comboBox_N
            // 
            this.comboBox_N.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_N.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_N, "comboBox_N");
            this.comboBox_N.Max = 9999999.99D;
            this.comboBox_N.Min = -9999999.99D;
            this.comboBox_N.Name = "comboBox_N";
            this.comboBox_N.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
            // 
            // comboBox_E
            // 
            this.comboBox_E.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_E.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_E, "comboBox_E");
            this.comboBox_E.Max = 9999999.99D;
            this.comboBox_E.Min = -9999999.99D;
            this.comboBox_E.Name = "comboBox_E";
            this.comboBox_E.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
            // 
            // comboBox_Z
            // 
            this.comboBox_Z.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Z.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_Z, "comboBox_Z");
            this.comboBox_Z.Max = 9999.99D;
            this.comboBox_Z.Min = -9999.99D;
            this.comboBox_Z.Name = "comboBox_Z";
            this.comboBox_Z.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
            // 
            // label_CoordN
            // 
            resources.ApplyResources(this.label_CoordN, "label_CoordN");
            this.label_CoordN.Name = "label_CoordN";
            // 
            // label_CoordE
            // 
            resources.ApplyResources(this.label_CoordE, "label_CoordE");
            this.label_CoordE.Name = "label_CoordE";
            // 
            // label_CoordZ
            // 
            resources.ApplyResources(this.label_CoordZ, "label_CoordZ");
            this.label_CoordZ.Name = "label_CoordZ";
            // 
            // MeasureManualForm
            // 
            this.ActiveControl = this.comboBox_HA;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "msr_debug";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.Name = "MeasureManualForm";
            this.PanelBottom = false;
            this.PanelButton = false;
            this.SIPEnabled = true;
            this.SIPEntType = ObveDex.Mobile.UIParts.SIPEntType.MoveNextControl;
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPage_Raw.ResumeLayout(false);
            this.tabPage_Coord.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private UIParts.ComboBoxDistance comboBox_SD;
        private UIParts.ComboBoxDistance comboBox_HD;
        private Label label_Message;
        private UIParts.ComboBoxAngle comboBox_VA;
        private UIParts.ComboBoxAngle comboBox_HA;
        private Label label_VA;
        private Label label_HA;
        private Label label_SD;
        private Label label_HD;
        private CheckBox checkBox_HDCheck;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage_Raw;
        private System.Windows.Forms.TabPage tabPage_Coord;
        private UIParts.ComboBoxDistance comboBox_N;
        private UIParts.ComboBoxDistance comboBox_E;
        private UIParts.ComboBoxDistance comboBox_Z;
        private Label label_CoordN;
        private Label label_CoordE;
        private Label label_CoordZ;
        
        private Station m_Station;
        private TSRawData m_TSRawData;

        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_TabControl_SelectedIndexChanged(sender, e);
        }

        private void checkBox_HDCheck_CheckStateChanged(object sender, EventArgs e)
        {
            Event_CheckBoxHDCheck_CheckStateChanged(sender, e);
        }
    }
}
