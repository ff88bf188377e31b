/*
 * Collects the instrument point name, the backsight name and the instrument height for a station
 * setup that uses raw total-station data, and proposes defaults from stations already stored in
 * the database. OnPageLoad fills m_ListStation from the database in reverse of the query order.
 * The first entry seeds the backsight name and, through its stored measure points, the instrument
 * name. Event_ButtonOK_Click validates the names and copies the inputs into the shared
 * SurveyBasicData. It then derives the next default point name, saves the current station,
 * optionally sends the backsight horizontal angle to the instrument, logs the setup and closes
 * with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    // -------------------------------------- class BasicMeasureSaveRawInstForm
    public sealed class BasicMeasureSaveRawInstForm : BaseInputRawInstForm
    {
        /// <summary> Required designer variable. </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Instrument link built in InitializeComponent; it supplies the equipment grade for the
        /// station and receives the backsight horizontal angle.
        /// </summary>
        private ObveDex.Mobile.Communications.TSControl tsControl;

        /// <summary>
        /// Read on page load; its H0Direction decides whether OK sends the backsight angle to the
        /// instrument.
        /// </summary>
        private AnglePrmIO m_AnglePrmIO = new AnglePrmIO();
        /// <summary>
        /// Read on page load; its StationSetupWay must be DebugWay.Release for the angle to be
        /// sent.
        /// </summary>
        private DebugPrmIO m_DebugPrmIO = new DebugPrmIO();

        /// <summary>
        /// Shared survey object; OK writes the instrument height and name and the next default
        /// point name into it.
        /// </summary>
        private SurveyBasicData m_Data;

        /// <summary>
        /// Raw measurement whose HorizontalAngle becomes the backsight angle and whose PointName is
        /// the fallback backsight name.
        /// </summary>
        private TSRawData m_TSRawData;

        /// <summary>
        /// Stations that have a named point, rebuilt on every page load and searched again on OK.
        /// </summary>
        private List<StationInfo> m_ListStation = new List<StationInfo>();

        /// <summary>
        /// Set from the backsight combo once OK passes validation, even if saving then fails.
        /// </summary>
        private string m_NameBS = string.Empty;

        /// <summary>
        /// Leaves m_Data and m_TSRawData null, and the load and OK paths dereference them, so a
        /// working form needs the two-argument constructor.
        /// </summary>
        public BasicMeasureSaveRawInstForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base receives the DataCenter whose DBConnection every database lookup in this form
        /// uses.
        /// </summary>
        public BasicMeasureSaveRawInstForm(SurveyBasicData instance, TSRawData tsRawData)
			: base( instance.DataCenter )
		{
			InitializeComponent();
            m_Data = instance;
            m_TSRawData = tsRawData;
		}

        public string NameBS
        {
            get
            {
                return m_NameBS;
            }
        }


        /// <summary>
        /// Order matters: the station list must exist before the combo items and defaults are
        /// built, and the station picked for the backsight feeds the instrument-name default.
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                SetListStation();

                SetComboNameBSItems();

                StationInfo station = null;
                // station stays null when no stored station qualifies, which makes the next
                // default fall back to incrementing the remembered name.
                comboBox_NameBS.Text = GetPointNameBS(ref station);

                // The text left here is the name GetPoitNameInst increments when no stored measure
                // point supplies one.
                comboBox_NameInst.ReadStack("PointNameInst", "TS0");
                comboBox_NameInst.Text = GetPoitNameInst(station, comboBox_NameInst.Text);

                comboBox_HI.ReadStack_Height((Distance)0.0);

                m_AnglePrmIO.Read();

                m_DebugPrmIO.Read();
            }
            catch (System.Exception e)
            {
                // Errors are shown rather than rethrown, so the page can open with only some
                // defaults filled.
                ExceptionMessage.Show(e);
            }
        }

        /// <summary>
        /// Keeps only stations with a non-zero StnPointID whose point-name record exists and has a
        /// non-empty name, one StationInfo per kept row.
        /// </summary>
        private void SetListStation()
        {
            m_ListStation.Clear();

            List<DbStation> dbStationList = DbStation.GetStationListFromDB(this.DataCenter.DBConnection);

            if (dbStationList != null && dbStationList.Count > 0)
            {
                // Reversing puts the last row of the query result at index 0, which GetPointNameBS
                // takes as the default.
                dbStationList.Reverse();

                foreach (DbStation dbStation in dbStationList)
                {
                    if (dbStation.StnPointID.HasValue && (dbStation.StnPointID.Value != 0))
                    {
                        DbPointNameControl dbPnt = DbPointNameControl.SearchDB(DataCenter.DBConnection, dbStation.StnPointID.Value);

                        if (dbPnt != null && !string.IsNullOrEmpty(dbPnt.PointName))
                        {
                            StationInfo station = new StationInfo();
                            station.InstName = dbPnt.PointName;
                            station.DBStation = dbStation;

                            m_ListStation.Add(station);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pairs a station's point name with its database row so later lookups can reach that
        /// station's measure points.
        /// </summary>
        private class StationInfo
        {
            public string InstName
            {
                get;
                set;
            }

            public DbStation DBStation
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Items follow m_ListStation order, so the first item matches the default chosen by
        /// GetPointNameBS.
        /// </summary>
        private void SetComboNameBSItems()
        {
            foreach (StationInfo station in m_ListStation)
            {
                comboBox_NameBS.Items.Add(station.InstName);
            }
        }

        /// <summary>
        /// Uses the first list entry and hands it back through station; with an empty list station
        /// is untouched and the raw data's PointName is returned instead.
        /// </summary>
        private string GetPointNameBS(ref StationInfo station)
        {
            string result = string.Empty;

            int index = 0;
            if (0 <= index && index < m_ListStation.Count)
            {
                result = m_ListStation[index].InstName;
                station = m_ListStation[index];
            }

            if (result == string.Empty)
            {
                return m_TSRawData.PointName;
            }
            else
            {
                return result;
            }
        }

        /// <summary>
        /// When the station has stored measure points, the last one's name is proposed unchanged;
        /// otherwise the remembered name passed in is incremented by PointNameUtility.
        /// </summary>
        private string GetPoitNameInst(StationInfo station, string pointName)
        {
            if (station != null)
            {
                string last1PointName = string.Empty;
                string last2PointName = string.Empty;

                GetLastPointName(station.DBStation, ref last1PointName, ref last2PointName);

                if (last1PointName == string.Empty)
                {
                    return PointNameUtility.IncrementPointName(pointName);
                }
                else
                {
                    return last1PointName;
                }
            }

            return PointNameUtility.IncrementPointName(pointName);
        }

        #region "[event]OK click"
        /// <summary> OK click.</summary>
        private void form_Face2ButtonOK_Click(object sender, System.EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }

        /// <summary> OK click.</summary>
        private void form_ButtonOK_Click(object sender, System.EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// Both OK buttons end here; the form closes only when validation and saving both succeed,
        /// otherwise it stays open.
        /// </summary>
        private void Event_ButtonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (CheckPointName())
                {
                    // Inputs are copied into m_Data only after CheckPointName passes.
                    m_Data.InstHeight = comboBox_HI.Data;

                    m_Data.InstName = comboBox_NameInst.Text;

                    m_NameBS = comboBox_NameBS.Text;

                    m_Data.BlockSetPointName = true;
                    // Must follow the InstName assignment, because the lookup compares against the
                    // new instrument name.
                    m_Data.PointNameNextDefault = GetNextPointDefaultName(m_NameBS, m_Data.InstName);

                    // Input history is written before saving, so it is kept even if the station
                    // save later returns false.
                    comboBox_NameInst.WriteStack();
                    comboBox_HI.WriteStack();

                    // Logging and closing happen only on a true result.
                    if (AddToDBLocalStation())
                    {
                        Log_StnPoint(m_TSRawData);

                        TargetSetRegEx.LogOutTargetSet(m_Data.DataCenter);
                        CloseOK();
                    }
                }
            }
            catch (System.Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, focusing the offending box: empty
        /// instrument name, empty backsight name, then an exact string match between the two.
        /// </summary>
        private bool CheckPointName()
        {
            if (comboBox_NameInst.Text == string.Empty)
            {
                MesBox.Show(Resources.WarMes_InputPointName, MessageBoxIcon.Warning);
                comboBox_NameInst.Focus();
                return false;
            }

            if (comboBox_NameBS.Text == string.Empty)
            {
                MesBox.Show(Resources.WarMes_InputPointName, MessageBoxIcon.Warning);
                comboBox_NameBS.Focus();
                return false;
            }

            if (comboBox_NameInst.Text == comboBox_NameBS.Text)
            {
                MesBox.Show(Resources.WarMes_InstSameName, MessageBoxIcon.Warning);
                comboBox_NameBS.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// The station is written to the local table before the angle step, so it stays saved even
        /// when that step returns false.
        /// </summary>
        private bool AddToDBLocalStation()
        {
            Station station = SetStationTempInfo();
            StationControl.AddToDBLocalStation(this.DataCenter, station);

            if (H0Direction &&
                !SetHAngle(m_TSRawData.HorizontalAngle))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fills the DataCenter's current station with an origin coordinate, the backsight angle
        /// from the raw data, the entered names and height, and the instrument's equipment grade,
        /// then returns that same station.
        /// </summary>
        private Station SetStationTempInfo()
        {
            Station m_station = m_Data.DataCenter.CurrentStation;

            Coordinate stnCoord = new Coordinate(0.0, 0.0, 0.0);
            m_station.SetInstrumentCoordinate(stnCoord);

            m_station.SetBackSightAngle(m_TSRawData.HorizontalAngle);
            m_station.SetInstrumentName(m_Data.InstName);
            m_station.SetInstrumentHeight(m_Data.InstHeight);
            m_station.SetBackSightName(comboBox_NameBS.Text);

            // JPGrade from the instrument is cast straight to EquipmentType.
            m_station.EquipmentType = (EquipmentType)tsControl.InstInformation.JPGrade;

            return m_station;
        }

        /// <summary>
        /// True only when the angle parameters set the zero direction to the backsight.
        /// </summary>
        private bool H0Direction
        {
            get
            {
                if (m_AnglePrmIO.H0Direction == AngleH0Direction.BackSight)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Sends the angle to the instrument only in Release setup mode; other modes skip it and
        /// still report success.
        /// </summary>
        private bool SetHAngle(Angle angleBS)
        {
            if (m_DebugPrmIO.StationSetupWay == DebugWay.Release)
            {
                SetHAngleModule(tsControl, m_TSRawData, angleBS);
            }

            return true;
        }

        /// <summary>
        /// Does nothing when either the instrument link or the raw data is null.
        /// </summary>
        private void SetHAngleModule(TSControl tsControl, TSRawData tsRawData, Angle angleBS)
        {
            if (tsControl != null && tsRawData != null)
            {
                SetHAngleOnbord(tsControl, tsRawData, angleBS);
            }
        }

        private bool SetHAngleRemote(TSControl tsControl, Angle angleBS)
        {
            bool b = false;

            if (tsControl != null)
            {
                if (angleBS != Angle.DataEmpty)
                {
                }
            }

            return b;
        }

        /// <summary>
        /// Snapshots the raw data, sets the instrument's horizontal angle, and pumps pending
        /// messages. It then copies the snapshot back, so changes made to tsRawData during the call
        /// are undone, and refills the station.
        /// </summary>
        private bool SetHAngleOnbord(TSControl tsControl, TSRawData tsRawData, Angle angleBS)
        {
            bool b = false;

            if (tsControl != null && tsRawData != null && angleBS != Angle.DataEmpty)
            {
                TSRawData currentRawData = new TSRawData();
                currentRawData.Copy(tsRawData);

                tsControl.SetHAngle(angleBS);

                // Lets window messages queued by the instrument call run before the raw data is
                // restored.
                Application.DoEvents();

                tsRawData.Copy(currentRawData);

                SetStationTempInfo();
                b = true;
            }

            return b;
        }

        /// <summary>
        /// Looks at the station whose name equals the backsight and at its last two stored point
        /// names. Example: last two are P4 and P5, instrument name is P5; if incrementing P4 gives
        /// P5 the result is P5, otherwise P4. A different instrument name gives P5. No matching
        /// station gives nameBS. A matching station with no points gives an empty string.
        /// </summary>
        private string GetNextPointDefaultName(string nameBS, string nameInst)
        {
            string result = null;

            foreach (StationInfo station in m_ListStation)
            {
                if (nameBS == station.InstName)
                {
                    string last1PointName = string.Empty;
                    string last2PointName = string.Empty;

                    GetLastPointName(station.DBStation, ref last1PointName, ref last2PointName);

                    if (last1PointName == nameInst)
                    {
                        if (nameInst == PointNameUtility.IncrementPointName(last2PointName))
                        {
                            result = last1PointName;
                        }
                        else
                        {
                            result = last2PointName;
                        }
                    }
                    else
                    {
                        result = last1PointName;
                    }

                    // Only the first station with a matching name is used.
                    break;
                }
            }

            if (result == null)
            {
                return nameBS;
            }
            else
            {
                return result;
            }

        }

        /// <summary>
        /// Walks the station's measure points in query order, shifting names, so last1 ends as the
        /// final record's point name and last2 as the one before. With one record last2 keeps the
        /// value passed in, and with none both keep it.
        /// </summary>
        private void GetLastPointName(DbStation station, ref string last1PointName, ref string last2PointName)
        {
            List<DbBasicMeasurePnt> dbBMPList = DbBasicMeasurePnt.SearchDbByStationID(DataCenter.DBConnection, station.StationID);
            if (dbBMPList != null && dbBMPList.Count > 0)
            {
                foreach (DbBasicMeasurePnt dbBasicMeasurePnt in dbBMPList)
                {
                    DbTSRawData dbTSRawData = DbTSRawData.SearchDB(this.DataCenter.DBConnection, dbBasicMeasurePnt.TSRawID.Value);

                    last2PointName = last1PointName;
                    last1PointName = DbPointNameControl.SearchDB(this.DataCenter.DBConnection, dbTSRawData.PointID).PointName;
                }
            }
        }

        /// <summary>
        /// Writes one station-point record between LogStart and LogEnd; it reads m_NameBS, so it
        /// must run after OK has set it.
        /// </summary>
        private void Log_StnPoint(TSRawData rawData)
        {
            LogRecord rec = new LogRecord(m_Data.DataCenter.LogWriter, m_Data.DataCenter.CurrentStation);

            rec.LogStart(TagNo.StnPoint);
            rec.LogOutValue(AtrNo.InstName, m_Data.InstName);
            rec.LogOutValue(AtrNo.BackSightName, m_NameBS);
            rec.LogOutValue(AtrNo.InstrHeight, m_Data.InstHeight);
            rec.LogOutValue(AtrNo.BackSightAngle, AppResources.ConvertHA(rawData.HorizontalAngle, rawData.HorizontalAngle));
            rec.LogOutValue(AtrNo.BackSight, rawData.HorizontalAngle);
            rec.LogOutValue(AtrNo.StnSetupDate, m_Data.DataCenter.CurrentStation.SetupDate);
            rec.LogEnd();
        }

        private void form_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// Closes without writing any input, so NameBS stays empty.
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (System.Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        #endregion "[event]OK click"

        #region " Visual Designer generated code "

        #region Component Designer generated code

        /// <summary> 
        /// Dispose of resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a disposing call releases the designer container; base disposal runs in both
            // cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BasicMeasureSaveRawInstForm));
            this.tsControl = new TSControl(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox_NameInst
            // 
            resources.ApplyResources(this.comboBox_NameInst, "comboBox_NameInst");
            // 
            // comboBox_HI
            // 
            resources.ApplyResources(this.comboBox_HI, "comboBox_HI");
            // 
            // comboBox_NameBS
            // 
            resources.ApplyResources(this.comboBox_NameBS, "comboBox_NameBS");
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
            // tsControl
            // 
            this.tsControl.SynchronizationObject = this;
            // 
            // BasicMeasureSaveRawInstForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "surv_collect_raw";
            this.Name = "BasicMeasureSaveRawInstForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.Face2ButtonOKClick += new System.EventHandler(this.form_Face2ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion

        #endregion		
    }
}
