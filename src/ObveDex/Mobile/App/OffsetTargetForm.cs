/*
 * Collects two distances, P1–P2 and P2–target, and derives an offset target reading from two
 * measured raw readings in the SurveyOffsetData. On each activation it shows the slope distance
 * between the two measured points in a read-only box. On OK it shows the difference between the
 * measured and the typed P1–P2 distance. It then runs CalcOffsetTS on a local copy of the station.
 * On success it stores the new raw data, saves both combo-box stacks and raises RecordClick. If
 * the station has no Z, elevations are taken as zero.
 */
namespace ObveDex.Mobile.App
{
    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.UIParts;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal sealed class OffsetTargetForm : BaseDataInputForm
    {
        /// <summary>
        /// Backing delegate for RecordClick. It is invoked only after CalcOffset returns true.
        /// </summary>
        private EventHandler d;
        private IContainer components;
        private BaseGroupBox groupBox;
        private Label label_P1P2;
        private ComboBoxDistance comboBox_P1P2;
        private Label label_P2Pt;
        private ComboBoxDistance comboBox_P2Pt;
        private Label label_P2PtMsr;
        private BaseTextBox textBox_P1PtMsr;
        /// <summary>
        /// These start as DataEmpty and are filled from the combo boxes when OK is pressed.
        /// CalcOffset reads them.
        /// </summary>
        private Distance m_TargetP1P2 = Distance.DataEmpty;
        private Distance m_TargetP2Pt = Distance.DataEmpty;

        private OffsetTargetForm()
        {
            this.InitializeComponent();
        }

        public OffsetTargetForm(SurveyOffsetData data) : base(data)
        {
            try
            {
                this.InitializeComponent();
                this.groupBox.BackColor = this.BackColor;
                this.SetViewData();
                // The box only shows the computed P1–P2 distance, so it is not editable.
                this.textBox_P1PtMsr.ReadOnly = true;
            }
            catch (Exception exception1)
            {
                ExceptionMessage.Show(exception1);
            }
        }

        private void SetViewData()
        {
            this.textBox_Mes.Text = ObveDex.Mobile.App.Properties.Resources.Help_OffsetTape;
            this.textBox_Mes.SelectionStart = 0;
        }

        /// <summary>
        /// Synchronized add and remove take a lock on the instance while changing the delegate.
        /// </summary>
        public event EventHandler RecordClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.d += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.d -= value;
            }
        }

        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                base.Close();
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Both fields must be set before CalcOffset runs, because it reads the fields and
                // not the combo boxes.
                this.m_TargetP1P2 = this.comboBox_P1P2.Data;
                this.m_TargetP2Pt = this.comboBox_P2Pt.Data;
                // The comparison message appears before the calculation, whatever its outcome.
                this.ShowDistanceComparison();
                if (this.CalcOffset())
                {
                    // The stacks are saved only when the calculation succeeds, so failed inputs
                    // are not stored.
                    this.comboBox_P1P2.WriteStack();
                    this.comboBox_P2Pt.WriteStack();
                    if (this.d != null)
                    {
                        this.d(sender, e);
                    }
                }
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        protected override void OnPaintDraw(DrawDraw draw)
        {
            try
            {
                OffsetTSDraw.Draw_Target(draw);
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();
                // P1–P2 defaults to DataEmpty and is allowed to be blank (Null = true). P2–target
                // defaults to 0.0.
                this.comboBox_P1P2.ReadStack(SurveyOffsetData.StackTargetP1P2, Distance.DataEmpty);
                this.comboBox_P2Pt.ReadStack(SurveyOffsetData.StackTargetP2Pt, (Distance)0.0);
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();
                // Recomputed on every activation, so the box follows changes to TSRawData1 and
                // TSRawData2.
                Distance num = this.CalcP1P2FromRawData();
                this.textBox_P1PtMsr.Text = AppResources.ToString(num);
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        /// <summary>
        /// Converts both raw readings to coordinates from one station and returns their slope
        /// distance. If the station's Z is DataEmpty, a temporary station at (0,0,0) with height 0
        /// is used instead. Because both points share one origin, the distance between them does
        /// not depend on the real station position.
        /// </summary>
        private Distance CalcP1P2FromRawData()
        {
            Coordinate coordinate = new Coordinate();
            Coordinate coordinate2 = new Coordinate();
            if (this.Data.Station.InstrumentCoordinate.Z != Distance.DataEmpty)
            {
                coordinate = this.Data.Station.GetTargetCoordinate(this.Data.TSRawData1);
                coordinate2 = this.Data.Station.GetTargetCoordinate(this.Data.TSRawData2);
            }
            else
            {
                Station station = new Station();
                station.SetInstrumentCoordinate(new Coordinate(0.0, 0.0, 0.0));
                station.SetInstrumentHeight((Distance)0.0);
                coordinate = station.GetTargetCoordinate(this.Data.TSRawData1);
                coordinate2 = station.GetTargetCoordinate(this.Data.TSRawData2);
            }
            return coordinate.CalcSlopeDistance(coordinate2);
        }

        /// <summary>
        /// Only runs when P1–P2 text was entered. The value shown is measured minus typed, for
        /// example 10.005 measured and 10.000 typed gives 0.005.
        /// </summary>
        private void ShowDistanceComparison()
        {
            if (this.comboBox_P1P2.Text.Length > 0)
            {
                Distance num = this.CalcP1P2FromRawData();
                Distance distance2 = num - this.comboBox_P1P2.Data;
                string text = string.Format(ObveDex.Mobile.App.Properties.Resources.ChkMsg_Distance, AppResources.ToString(distance2, true));
                MesBox.Show(text, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Returns true only when CalcTarget succeeds and yields raw data. A failed calculation
        /// shows an error box and returns false, and an exception is reported while flag stays
        /// false.
        /// </summary>
        private bool CalcOffset()
        {
            bool flag = false;
            try
            {
                TSRawData tSRawData = null;
                CalcOffsetTS rs = new CalcOffsetTS();
                Station station = this.SetLocalStation();
                if (rs.CalcTarget(station, this.Data.TSRawData1, this.Data.TSRawData2, this.m_TargetP1P2, this.m_TargetP2Pt))
                {
                    tSRawData = rs.TSRawData;
                }
                if (tSRawData != null)
                {
                    // The typed inputs and the measured P1–P2 distance are recorded in the offset
                    // block before the data is stored.
                    tSRawData.Offset.OffsetType = (int)SurveyOffsetType.Target;
                    tSRawData.Offset.TargetP1P2 = this.m_TargetP1P2;
                    tSRawData.Offset.TargetP2Pt = this.m_TargetP2Pt;
                    tSRawData.Offset.TargetP1P2Calc = this.CalcP1P2FromRawData();
                    this.Data.SetTSRawData(tSRawData);
                    flag = true;
                }
                else
                {
                    MesBox.Show(ObveDex.Mobile.App.Properties.Resources.ErrMes_OffsetCalc, MessageBoxIcon.Hand);
                    return false;
                }
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
            return flag;
        }

        /// <summary>
        /// Changes apply to a new Station, not to this.Data.Station. An empty Z becomes 0 with N
        /// and E kept, and the instrument height becomes 0, as in CalcP1P2FromRawData.
        /// </summary>
        private Station SetLocalStation()
        {
            Station station = new Station();
            station.Copy(this.Data.Station);
            Coordinate instrumentCoordinate = station.InstrumentCoordinate;
            if (instrumentCoordinate.Z == Distance.DataEmpty)
            {
                station.SetInstrumentCoordinate(new Coordinate((double)station.InstrumentCoordinate.N, (double)station.InstrumentCoordinate.E, 0.0));
                station.SetInstrumentHeight((Distance)0.0);
            }
            return station;
        }

        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Event_ButtonCancel_Click(sender, e);
        }

        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            this.Event_ButtonOK_Click(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both distance boxes accept 0.001 to 99.99. Only P1–P2 may be left empty. Focus starts on
        /// the P2–target box.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OffsetTargetForm));
            this.groupBox = new ObveDex.Mobile.UIParts.BaseGroupBox();
            this.label_P1P2 = new Label();
            this.comboBox_P1P2 = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.label_P2Pt = new Label();
            this.comboBox_P2Pt = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.label_P2PtMsr = new Label();
            this.textBox_P1PtMsr = new ObveDex.Mobile.UIParts.BaseTextBox(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            base.SuspendLayout();
            // 
            // pictureBox_Mes
            // 
            resources.ApplyResources(this.pictureBox_Mes, "pictureBox_Mes");
            // 
            // textBox_Mes
            // 
            resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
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
            this.panel_Top.Controls.Add(this.textBox_P1PtMsr);
            this.panel_Top.Controls.Add(this.label_P2PtMsr);
            this.panel_Top.Controls.Add(this.label_P1P2);
            this.panel_Top.Controls.Add(this.comboBox_P1P2);
            this.panel_Top.Controls.Add(this.label_P2Pt);
            this.panel_Top.Controls.Add(this.comboBox_P2Pt);
            this.panel_Top.Controls.Add(this.groupBox);
            // 
            // groupBox
            // 
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            // 
            // label_P1P2
            // 
            resources.ApplyResources(this.label_P1P2, "label_P1P2");
            this.label_P1P2.Name = "label_P1P2";
            // 
            // comboBox_P1P2
            // 
            this.comboBox_P1P2.DropDownStyle = ComboBoxStyle.DropDown;
            this.comboBox_P1P2.DropDownStyleEx = ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_P1P2, "comboBox_P1P2");
            this.comboBox_P1P2.Max = 99.99;
            this.comboBox_P1P2.Min = 0.001;
            this.comboBox_P1P2.Name = "comboBox_P1P2";
            this.comboBox_P1P2.Null = true;
            this.comboBox_P1P2.Type = ComboBoxDistanceType.Default;
            // 
            // label_P2Pt
            // 
            resources.ApplyResources(this.label_P2Pt, "label_P2Pt");
            this.label_P2Pt.Name = "label_P2Pt";
            // 
            // comboBox_P2Pt
            // 
            this.comboBox_P2Pt.DropDownStyle = ComboBoxStyle.DropDown;
            this.comboBox_P2Pt.DropDownStyleEx = ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_P2Pt, "comboBox_P2Pt");
            this.comboBox_P2Pt.Max = 99.99;
            this.comboBox_P2Pt.Min = 0.001;
            this.comboBox_P2Pt.Name = "comboBox_P2Pt";
            this.comboBox_P2Pt.Type = ComboBoxDistanceType.Default;
            // 
            // label_P2PtMsr
            // 
            resources.ApplyResources(this.label_P2PtMsr, "label_P2PtMsr");
            this.label_P2PtMsr.Name = "label_P2PtMsr";
            // 
            // textBox_P1PtMsr
            // 
            resources.ApplyResources(this.textBox_P1PtMsr, "textBox_P1PtMsr");
            this.textBox_P1PtMsr.Name = "textBox_P1PtMsr";
            // 
            // OffsetTargetForm
            // 
            this.ActiveControl = this.comboBox_P2Pt;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "msr_ofs_2tgt";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.TsOnly;
            this.Name = "OffsetTargetForm";
            this.SIPEnabled = true;
            this.ButtonCancelClick += new EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            base.ResumeLayout(false);

        }
    }
}
