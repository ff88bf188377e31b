/*
 * Decides how a total-station measurement is stored and then stores it. The measurement is saved
 * either as a coordinate computed from the current station or as raw observation data.
 * SaveMeasureData is the entry point: it checks that a job is selected, runs the station prompt in
 * CheckStationSetup, and then handles an unset station through the raw-data station path. Only
 * after these steps does it classify the shot again, because station setup may have changed in
 * between. The two three-choice menus share m_Ret, which each item handler sets before its dialog
 * closes. m_NoMessage persists between measurements, so the station prompt is not repeated until a
 * job change or HAOffsetChanged clears it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    public class BasicMeasureRecordFlow
    {
        /// <summary>
        /// How a measurement is written: Coordinate goes through the coordinate save page, Raw goes
        /// through the raw-data save page.
        /// </summary>
        private enum RecordDataType
        {
            None = 0,
            Coordinate = 1,
            Raw = 2,
        }

        private JobManagerTool m_JobManagerTool;
        private SurveyBasicData m_Data;
        private TSControl m_TSControl;
        /// <summary>
        /// When true, CheckStationSetup skips its prompt for an unset station. It is set after the
        /// user picks raw recording, after a station setup succeeds, and in callBackFunc. It is
        /// cleared by a job change or by HAOffsetChanged.
        /// </summary>
        private bool m_NoMessage = false;
        /// <summary>
        /// Created on first use, added to the parent's pages once, and reused for later
        /// measurements; m_SaveRawData follows the same pattern.
        /// </summary>
        private BasicMeasureSaveCoordDataForm m_SaveCoordData = null;
        private BasicMeasureSaveRawDataForm m_SaveRawData = null;
        /// <summary>
        /// Parent form used later by callBackFunc and RawDataForm_Record_Click; it is assigned in
        /// SaveMeasureData before any save page can be created.
        /// </summary>
        private BasicMeasureForm m_Parent;
        /// <summary>
        /// Choice made in the last three-way menu: Ignore, Retry or Cancel. It starts at Cancel and
        /// is read right after the menu dialog closes.
        /// </summary>
        private DialogResult m_Ret = DialogResult.Cancel;

        /// <summary>
        /// Lets callers supply measurement data lazily. The callback is invoked only after the user
        /// has chosen a station option, and a null return aborts the save.
        /// </summary>
        public delegate TSRawData TSRawEventHandler();

        /// <summary>
        /// Builds the job manager tool against the shared data center; the flow keeps no other
        /// state from the constructor.
        /// </summary>
        public BasicMeasureRecordFlow(SurveyBasicData data)
        {
            m_Data = data;
            if (null == m_JobManagerTool)
            {
                m_JobManagerTool = new JobManagerTool(m_Data.DataCenter);
            }
        }

        /// <summary>
        /// Opens the job manager with both flags false and reports true only when it closes with
        /// OK.
        /// </summary>
        public bool JobManager()
        {
            if (DialogResult.OK == m_JobManagerTool.JobManager(false,false))
            {
                return true;
            }

            return false;
        }

        public bool CheckSelected_JobInfo()
        {
            return m_JobManagerTool.CheckSelected_JobInfo();
        }

        /// <summary>
        /// The mode flag set to true means the save page is always shown; false allows the
        /// coordinate or raw data to be written silently when the point name permits. The data
        /// argument is passed through to the coordinate page's same-name check and record calls.
        /// </summary>
        public void SaveMeasureData(BasicMeasureForm parent, TSRawData tsRawInput, TSControl tsControl, bool mode, BaseData.PTData data)
        {
            TSRawData tsRawData = new TSRawData();
            tsRawData.Copy(tsRawInput);
            // The job path is captured before the job check so that a job switch made during that
            // check can be detected and the default point name reset.
            string jobFullPath = JobInfoPrmIO.JobFullPath;
            // This first classification comes before the job check; the shot is classified again
            // below once station setup has had a chance to change.
            RecordDataType recDataType = IsSaveCoordinate(tsRawData, m_Data.DataCenter.CurrentStation);
            if (recDataType == RecordDataType.None)
            {
                return;
            }

            if (CheckSelected_JobInfo())
            {
                if (JobInfoPrmIO.JobFullPath != jobFullPath)
                {
                    parent.SetDefaultPointName();
                }

                parent.SetFocus_PanelBack();

                bool setEnabled = parent.ViewControl.ControlMeasure.ControlBtn.Enabled;
                parent.ViewControl.ControlMeasure.ControlBtn.Enabled = false;
                parent.ViewControl.ControlMeasure.ControlBtn.Enabled = setEnabled;


                // Recording continues only if the station prompt allows it. Choosing station setup
                // or cancel returns false, so that measurement is not saved.
                if (CheckStationSetup())
                {
                    // Kept for callBackFunc and the raw save page, which are reached during the
                    // following calls. m_TSControl is cleared again once this measurement is
                    // handled.
                    m_TSControl = tsControl;
                    m_Parent = parent;
                    if (SetStationSetup_SaveRawData(tsRawData, m_Data.DataCenter.CurrentStation))
                    {
                        // Reclassified against the current station, because the user may have
                        // selected or entered a station in the previous step.
                        recDataType = IsSaveCoordinate(tsRawData, m_Data.DataCenter.CurrentStation);
                        if (recDataType == RecordDataType.Coordinate)
                        {
                            SaveCoordData(parent, tsRawData, mode, data);
                        }
                        else if (recDataType == RecordDataType.Raw)
                        {
                            // A shot without slope distance cannot be saved silently; forcing mode
                            // to true always shows the raw page.
                            if (tsRawData.SlopeDistance == Common.Distance.DataEmpty)
                            {
                                mode = true;
                            }
                            SaveRawData(parent, tsRawData, mode);
                        }
                    }
                    m_TSControl = null;
                }
            }
        }

        #region マルチメニュー開始
        /// <summary>
        /// Three-way prompt for an unset station: record raw data (Ignore), run station setup
        /// (Retry) or cancel (Cancel). The caller receives the value that the chosen item's handler
        /// stored in m_Ret.
        /// </summary>
        private DialogResult MesBox3Way_CheckStation()
        {
            AppMenuItem menuItem = new AppMenuItem();
            menuItem.ChildMenu = new AppMenuItem[3];
            menuItem.Title = AppResources.GetCaptionConfirm();
            menuItem.ChildMenu[0] = new AppMenuItem();
            menuItem.ChildMenu[0].LargeIcon = null;
            menuItem.ChildMenu[0].Title = Resources.Button_RawDataRecord;
            menuItem.ChildMenu[0].ExecFunc = new AppMenuItem.ExecFunction(subMenu_RecordRawData);
            menuItem.ChildMenu[1] = new AppMenuItem();
            menuItem.ChildMenu[1].LargeIcon = null;
            menuItem.ChildMenu[1].Title = Resources.Button_StationSetup;
            menuItem.ChildMenu[1].ExecFunc = new AppMenuItem.ExecFunction(subMenu_StationSetup);
            menuItem.ChildMenu[2] = new AppMenuItem();
            menuItem.ChildMenu[2].LargeIcon = null;
            menuItem.ChildMenu[2].Title = Resources.Button_Cancel;
            menuItem.ChildMenu[2].ExecFunc = new AppMenuItem.ExecFunction(subMenu_Cancel);

            using (SubMenuForm subMenu = new SubMenuForm(menuItem, null))
            {
                subMenu.HelpContents = "msr_stn_choice";
                subMenu.MapTsIcon = MapTsType.MapTs;

                // Closing the dialog with Cancel overrides m_Ret, so any earlier choice stored
                // there is not returned.
                if (DialogResult.Cancel == subMenu.ShowDialog())
                {
                    return DialogResult.Cancel;
                }

                return m_Ret;
            }
        }

        /// <summary>
        /// Each menu handler only stores the choice in m_Ret and returns OK so that the menu closes
        /// normally.
        /// </summary>
        private DialogResult subMenu_RecordRawData(object sender)
        {
            m_Ret = DialogResult.Ignore;
            return DialogResult.OK;
        }

        private DialogResult subMenu_StationSetup(object sender)
        {
            m_Ret = DialogResult.Retry;
            return DialogResult.OK;
        }

        private DialogResult subMenu_Cancel(object sender)
        {
            m_Ret = DialogResult.Cancel;
            return DialogResult.OK;
        }

        /// <summary>
        /// Accepts continuing only when a last station exists in the data center, setting m_Ret to
        /// Ignore. Otherwise it warns and returns Cancel without changing m_Ret.
        /// </summary>
        private DialogResult subMenu_Continue(object sender)
        {
            Station station = StationControl.GetLastStation(m_Data.DataCenter);
            if (station != null)
            {
                m_Ret = DialogResult.Ignore;
                return DialogResult.OK;
            }
            MesBox.Show(Resources.WarMes_StationInvalid, MessageBoxIcon.Warning);
            return DialogResult.Cancel;
        }
        #endregion マルチメニュー開始

        #region RecordDataType
        /// <summary>
        /// A shot becomes Coordinate only when it has a slope distance and the station was not set
        /// up by BaseXYZ. For example, a shot with a distance from a BaseXYZ station gives Raw, and
        /// a shot without a distance gives Raw from any station.
        /// </summary>
        private static RecordDataType IsSaveCoordinate(TSRawData tsRawData, Station station)
        {
            if(tsRawData.SlopeDistance != Common.Distance.DataEmpty)
            {
                if (station.SetupWay != Common.SetupWay.BaseXYZ)
                {
                    return RecordDataType.Coordinate;
                }
                else
                {
                    return RecordDataType.Raw;
                }
            }
            else
            {
                return RecordDataType.Raw;
            }
        }
        #endregion RecordDataType

        #region Station Setup
        /// <summary>
        /// An already set-up station passes straight through. Otherwise the shared station handling
        /// runs with callBackFunc as the point-name callback.
        /// </summary>
        private bool SetStationSetup_SaveRawData(TSRawData tsRawData, Station station)
        {
            if (station.SetupDone == false)
            {
                return SetStationSetup_SaveRawData(tsRawData, new EventHandler(callBackFunc));
            }
            return true;
        }

        /// <summary>
        /// Returns whether the measurement may be recorded. A station that is already set up always
        /// passes. For an unset station the three-way prompt is shown unless m_NoMessage suppresses
        /// it. A job change re-enables the prompt and clears the job-changed flag, so the prompt
        /// appears once per job.
        /// </summary>
        public bool CheckStationSetup()
        {
            if(m_Data.DataCenter.CurrentStation.SetupDone == false)
            {
                //ジョブ情報が変更されている場合、MesBoxを表示する。
                if (JobInfoPrmIO.JobChanged)
                {
                    m_NoMessage = false;
                    JobInfoPrmIO.JobChanged = false;
                }

                // MesBox表示するかを判断する。
                if (m_NoMessage == false)
                {
                    DialogResult ret = MesBox3Way_CheckStation();
                    switch (ret)
                    {
                        case DialogResult.Retry:
                            // A successful station setup marks the current station as set up and
                            // silences the prompt, but still returns false, so the shot that
                            // triggered the prompt is not recorded.
                            if (true == m_Data.StationSetup.StationSetupModule())
                            {
                                m_Data.DataCenter.CurrentStation.SetSetupDone(true);
                                m_NoMessage = true;
                                return false;
                            }
                            return false;
                        // The user chose raw recording without a station; later shots skip the
                        // prompt until m_NoMessage is reset.
                        case DialogResult.Ignore:
                            m_NoMessage = true;
                            return true;
                        default:
                            return false;
                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Public entry for callers that do not yet hold measurement data; the data is fetched
        /// through the callback only after a station choice has been made.
        /// </summary>
        public bool SetStationSetup_SaveRawData(TSRawEventHandler callBackGetTSRaw, EventHandler callBackSetPointName)
        {
            return SetStationSetup_SaveRawData(null, callBackGetTSRaw, callBackSetPointName);
        }

        /// <summary>
        /// Public entry for callers that already hold measurement data; no data callback is used.
        /// </summary>
        public bool SetStationSetup_SaveRawData(TSRawData tsRawData, EventHandler callBackSetPointName)
        {
            return SetStationSetup_SaveRawData(tsRawData, null, callBackSetPointName);
        }

        /// <summary>
        /// Only an unset station with StationID 0 triggers any dialog; every other case returns
        /// true. If a named station already exists in the database, the user chooses between the
        /// last station and entering a new one. If none exists, the station-entry form opens
        /// directly after a warning. A false result means the user cancelled or no usable station
        /// was found, and the measurement is not saved.
        /// </summary>
        private bool SetStationSetup_SaveRawData(TSRawData tsRawData, TSRawEventHandler callBackGetTSRaw, EventHandler callBackSetPointName)
        {
            Station currentStation = m_Data.DataCenter.CurrentStation;
            if (currentStation.SetupDone == false)
            {
                if (IsExsitStation == true)
                {
                    if (IsNotSetupStation)
                    {
                        DialogResult ret = MesBox3Way_SaveRawData();
                        switch (ret)
                        {
                            // Reusing the last station needs a usable one from GetLastStation. A
                            // BaseXYZ station only produces a warning, and recording continues as
                            // raw data with the station check form.
                            case DialogResult.Ignore:
                                Station station = GetLastStation();
                                if (null == station)
                                {
                                    MesBox.Show(Resources.WarMes_StationInvalid, MessageBoxIcon.Warning);
                                    return false;
                                }
                                if (station.SetupWay == Common.SetupWay.BaseXYZ)
                                {
                                    MesBox.Show(Resources.WarMes_NoRecordCoord, MessageBoxIcon.Warning);
                                }
                                return SaveRawData_StationSelect(tsRawData, callBackGetTSRaw, callBackSetPointName, station);
                            // Entering a new station is preceded by the warning that no coordinate
                            // will be recorded.
                            case DialogResult.Retry:
                                MesBox.Show(Resources.WarMes_NoRecordCoord, MessageBoxIcon.Warning);
                                return SaveRawData_StationInput(tsRawData, callBackGetTSRaw, callBackSetPointName);
                            case DialogResult.Cancel:
                                return false;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    // With no named station in the database there is nothing to select, so station
                    // entry is the only path offered.
                    if (IsNotSetupStation)
                    {
                        MesBox.Show(Resources.WarMes_NoRecordCoord, MessageBoxIcon.Warning);
                        return SaveRawData_StationInput(tsRawData, callBackGetTSRaw, callBackSetPointName);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// True when at least one stored station resolves to a non-empty name through
        /// GetStationName; an empty or null list gives false.
        /// </summary>
        private bool IsExsitStation
        {
            get
            {
                List<ObveDex.Mobile.DBManager.DbStation> list = ObveDex.Mobile.DBManager.DbStation.GetStationListFromDB(m_Data.DataCenter.DBConnection);
                if (null != list && list.Count > 0)
                {
                    list.Reverse();
                    foreach (ObveDex.Mobile.DBManager.DbStation station in list)
                    {
                        string stName = GetStationName(station);
                        if (stName != string.Empty)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Walks the stored stations in reversed list order and returns the first usable one.
        /// Stations for which ClearUnUseStation returns true are skipped. A named station is loaded
        /// from the database unless IsCreatedByXMeasure flags it. An unnamed station is returned
        /// only if its setup way is Quick. Returns null if nothing qualifies.
        /// </summary>
        private Station GetLastStation()
        {
            List<ObveDex.Mobile.DBManager.DbStation> list = ObveDex.Mobile.DBManager.DbStation.GetStationListFromDB(m_Data.DataCenter.DBConnection);
            if (null != list && list.Count > 0)
            {
                list.Reverse();
                foreach (ObveDex.Mobile.DBManager.DbStation station in list)
                {
                    if (BasicMeasureControl.ClearUnUseStation(m_Data.DataCenter, station, false) == false)
                    {
                        string stName = GetStationName(station);
                        if (stName != string.Empty)
                        {
                            if (IsCreatedByXMeasure(station, stName) == true)
                            {
                                continue;
                            }
                            return StationControl.SearchDB(m_Data.DataCenter, station.StationID);
                        }
                        else
                        {
                            Station st = StationControl.SearchDB(m_Data.DataCenter, station.StationID);
                            if (null != st && st.SetupWay == Common.SetupWay.Quick)
                            {
                                return st;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the point name linked through StnPointID. A Quick-setup station without a point
        /// link is named "1". Everything else gets an empty string. For example, a station with
        /// StnPointID 7 whose point record has no name returns empty, even when the station is
        /// Quick, because the Quick branch is only tried when StnPointID is null or 0.
        /// </summary>
        private string GetStationName(ObveDex.Mobile.DBManager.DbStation station)
        {
            if (null != station.StnPointID && station.StnPointID != 0)
            {
                ObveDex.Mobile.DBManager.DbPointNameControl dbPnCtrl = ObveDex.Mobile.DBManager.DbPointNameControl.SearchDB(m_Data.DataCenter.DBConnection, station.StnPointID.Value);
                if (null != dbPnCtrl && !string.IsNullOrEmpty(dbPnCtrl.PointName))
                {
                    return dbPnCtrl.PointName;
                }
            }
            else if (station.StationID != 0 && null != station.SetupWay && station.SetupWay == Common.SetupWay.Quick)
            {
                return "1";
            }
            return string.Empty;
        }

        /// <summary>
        /// Only unnamed stations in a local coordinate system are checked. The result depends
        /// solely on the first raw record found for the station, and an empty record list gives
        /// false.
        /// </summary>
        private bool IsCreatedByXMeasure(ObveDex.Mobile.DBManager.DbStation station, string stName)
        {
            if (stName == string.Empty && station.LocalCoordSys == true)
            {
                List<ObveDex.Mobile.DBManager.DbTSRawData> tsRawList = ObveDex.Mobile.DBManager.DbTSRawData.SearchDbByStationID(m_Data.DataCenter.DBConnection, station.StationID);
                foreach (ObveDex.Mobile.DBManager.DbTSRawData tsRaw in tsRawList)
                {
                    if (null != ObveDex.Mobile.DBManager.DbXMeasurePnt.SearchDbByTSRawID(m_Data.DataCenter.DBConnection, tsRaw.TSRawID))
                    {
                        return true;
                    }
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// A current station with StationID 0 counts as not set up at all.
        /// </summary>
        private bool IsNotSetupStation
        {
            get
            {
                Station station = m_Data.DataCenter.CurrentStation;
                if (station.StationID == 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Routes to the overload that uses the given data, or to the one that fetches data through
        /// the callback when no data was passed.
        /// </summary>
        private bool SaveRawData_StationSelect(TSRawData tsRawData, TSRawEventHandler callBackGetTSRaw, EventHandler callBackSetPointName, Station station)
        {
            if (null == tsRawData)
            {
                return SaveRawData_StationSelect(callBackGetTSRaw, callBackSetPointName, station);
            }
            else
            {
                return SaveRawData_StationSelect(tsRawData, callBackSetPointName, station);
            }
        }

        /// <summary>
        /// Shows the check form for saving with the chosen station. Only after OK does the
        /// point-name callback run, with a null sender because no new name was entered.
        /// </summary>
        private bool SaveRawData_StationSelect(TSRawData tsRawData, EventHandler callBackSetPointName, Station station)
        {
            using (BasicMeasureSaveRawInstCheckForm form = new BasicMeasureSaveRawInstCheckForm(m_Data, tsRawData, station))
            {
                if (DialogResult.OK == form.ShowDialog())
                {
                    if (null != callBackSetPointName)
                    {
                        callBackSetPointName(null, EventArgs.Empty);
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A missing callback or a null result ends the save with false. Otherwise the fetched data
        /// is wrapped in a new TSRawData before the check form is shown.
        /// </summary>
        private bool SaveRawData_StationSelect(TSRawEventHandler callBackGetTSRaw, EventHandler callBackSetPointName, Station station)
        {
            if (null != callBackGetTSRaw)
            {
                TSRawData raw = callBackGetTSRaw();
                if (null == raw)
                {
                    return false;
                }

                TSRawData tsRawData = new TSRawData(raw);
                return SaveRawData_StationSelect(tsRawData, callBackSetPointName, station);
            }
            return false;
        }

        /// <summary>
        /// Routes to the overload that uses the given data, or to the one that fetches data through
        /// the callback when no data was passed.
        /// </summary>
        private bool SaveRawData_StationInput(TSRawData tsRawData, TSRawEventHandler callBackGetTSRaw, EventHandler callBackSetPointName)
        {
            if (null == tsRawData)
            {
                return SaveRawData_StationInput(callBackGetTSRaw, callBackSetPointName);
            }
            else
            {
                return SaveRawData_StationInput(tsRawData, callBackSetPointName);
            }
        }

        /// <summary>
        /// Shows the station-entry form. On OK the measurement takes the entered name, and that
        /// name is passed to the point-name callback as the sender.
        /// </summary>
        private bool SaveRawData_StationInput(TSRawData tsRawData, EventHandler callBackSetPointName)
        {
            using (BasicMeasureSaveRawInstForm form = new BasicMeasureSaveRawInstForm(m_Data, tsRawData))
            {
                if (DialogResult.OK == form.ShowDialog())
                {
                    tsRawData.PointName = form.NameBS;
                    if (null != callBackSetPointName)
                    {
                        callBackSetPointName(tsRawData.PointName, EventArgs.Empty);
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same fetch rules as the station-select variant: no callback or null data gives false.
        /// </summary>
        private bool SaveRawData_StationInput(TSRawEventHandler callBackGetTSRaw, EventHandler callBackSetPointName)
        {
            if (null != callBackGetTSRaw)
            {
                TSRawData raw = callBackGetTSRaw();
                if (null == raw)
                {
                    return false;
                }

                TSRawData tsRawData = new TSRawData(raw);
                return SaveRawData_StationInput(tsRawData, callBackSetPointName);
            }
            return false;
        }

        /// <summary>
        /// Three-way prompt when an older station exists: use the last station (Ignore), enter a
        /// station (Retry) or cancel (Cancel). Like the other menu, it returns m_Ret unless the
        /// dialog itself is cancelled.
        /// </summary>
        private DialogResult MesBox3Way_SaveRawData()
        {
            AppMenuItem menuItem = new AppMenuItem();
            menuItem.ChildMenu = new AppMenuItem[3];
            menuItem.Title = AppResources.GetCaptionConfirm();
            menuItem.ChildMenu[0] = new AppMenuItem();
            menuItem.ChildMenu[0].LargeIcon = null;
            menuItem.ChildMenu[0].Title = Resources.Button_UseLastStation;
            menuItem.ChildMenu[0].ExecFunc = new AppMenuItem.ExecFunction(subMenu_StationSelect);
            menuItem.ChildMenu[1] = new AppMenuItem();
            menuItem.ChildMenu[1].LargeIcon = null;
            menuItem.ChildMenu[1].Title = Resources.Button_InputStation;
            menuItem.ChildMenu[1].ExecFunc = new AppMenuItem.ExecFunction(subMenu_StationInput);
            menuItem.ChildMenu[2] = new AppMenuItem();
            menuItem.ChildMenu[2].LargeIcon = null;
            menuItem.ChildMenu[2].Title = Resources.Button_Cancel;
            menuItem.ChildMenu[2].ExecFunc = new AppMenuItem.ExecFunction(subMenu_Cancel);

            using (SubMenuForm subMenu = new SubMenuForm(menuItem, null))
            {
                subMenu.HelpContents = "msr_stn_ang";
                subMenu.MapTsIcon = MapTsType.MapTs;

                if (DialogResult.Cancel == subMenu.ShowDialog())
                {
                    return DialogResult.Cancel;
                }

                return m_Ret;
            }

        }

        private DialogResult subMenu_StationSelect(object sender)
        {
            m_Ret = DialogResult.Ignore;
            return DialogResult.OK;
        }

        private DialogResult subMenu_StationInput(object sender)
        {
            m_Ret = DialogResult.Retry;
            return DialogResult.OK;
        }
        #endregion Station Setup

        #region HAOffset処理
        /// <summary>
        /// Re-enables the unset-station prompt after a horizontal angle offset change.
        /// </summary>
        public void HAOffsetChanged()
        {
            m_NoMessage = false;
        }
        #endregion

        #region SaveCoordData
        /// <summary>
        /// Computes the target coordinate from the current station and loads it into the reusable
        /// coordinate page. It then either shows that page or records silently according to the
        /// same-name check. An out-of-range coordinate stops here, after the page has been updated
        /// but before any navigation or recording.
        /// </summary>
        private void SaveCoordData(BaseFormPageManage parent, TSRawData tsRawData, bool mode, BaseData.PTData data)
        {
            if (null == m_SaveCoordData)
            {
                m_SaveCoordData = new BasicMeasureSaveCoordDataForm(m_Data);
                m_SaveCoordData.RecordClicked += new EventHandler(m_Data.CoordDataForm_Record_Click);
                parent.Add(m_SaveCoordData);
            }

            Common.Coordinate coord = m_Data.DataCenter.CurrentStation.GetTargetCoordinate(tsRawData);
            m_SaveCoordData.TSRawData = tsRawData;
            m_SaveCoordData.SetCoordinate(tsRawData.PointName, coord);

            // PageRecNext is assigned on every call, so after recording the page returns to the
            // basic measurement form.
            m_SaveCoordData.PageRecNext = PageRecNext;

            if (BaseInputCoordinateForm.CheckCoordOverRange(coord) == false)
            {
                return;
            }

            if (mode)
            {
                parent.MoveToThePage(m_SaveCoordData);
            }
            else
            {
                int ID = 0;
                // With mode false, only a unique name still opens the page. An existing name is
                // overwritten in place using the returned ID, or, in the ExsitSamePointName case,
                // recorded as a new entry with ID 0 and no overwrite.
                BaseInputCoordinateForm.PointNameStatus ret = m_SaveCoordData.CheckSameNameOverWrite(data, ref ID);

                SetPointNameStatus(ret);
                switch (ret)
                {
                    case BaseInputCoordinateForm.PointNameStatus.UniquePointName:
                        parent.MoveToThePage(m_SaveCoordData);
                        break;
                    case BaseInputCoordinateForm.PointNameStatus.OverWrite:
                        m_SaveCoordData.RecordToDB_UnVisible(data, ID, true);
                        break;
                    case BaseInputCoordinateForm.PointNameStatus.ExsitSamePointName:
                        m_SaveCoordData.RecordToDB_UnVisible(data, 0, false);
                        break;
                }
            }
        }

        /// <summary>
        /// Copies the same-name result to the shared data and to the multi-angle and offset data
        /// when they exist, so each of them sees the same status.
        /// </summary>
        private void SetPointNameStatus(BaseInputCoordinateForm.PointNameStatus input)
        {
            m_Data.PointNameStatus = input;
            if (null != m_Data.MultiAngleData)
            {
                m_Data.MultiAngleData.PointNameStatus = input;
            }
            if (null != m_Data.OffsetData)
            {
                m_Data.OffsetData.PointNameStatus = input;
            }
        }
        #endregion SaveCoordData

        #region SaveRawData
        private void SaveRawData(BasicMeasureForm parent, TSRawData tsRawData, bool mode)
        {
            MoveToThe_SaveRawDataPage(parent, tsRawData, mode);
        }
        #endregion SaveRawData

        #region callback
        /// <summary>
        /// Point-name callback from the station forms. It does nothing unless a parent form was
        /// stored. Otherwise it sets the default point name, except when the point name is blocked,
        /// and it always silences the station prompt afterwards.
        /// </summary>
        private void callBackFunc(object sender, EventArgs e)
        {
            if(null != m_Parent)
            {
                if (m_Data.BlockSetPointName == false)
                {
                    m_Parent.SetDefaultPointName(sender, e);
                }
                m_NoMessage = true;
            }
        }
        #endregion callback

        #region MoveToThe_SaveRawDataPage
        /// <summary>
        /// Loads the measurement into the reusable raw save page. With mode false the page is
        /// skipped and the data is recorded silently when IsNotExsitStationSameName is true;
        /// otherwise the page is shown for the user to confirm.
        /// </summary>
        private void MoveToThe_SaveRawDataPage(BasicMeasureForm parent, TSRawData tsRawData, bool mode)
        {
            if (null == m_SaveRawData)
            {
                m_SaveRawData = new BasicMeasureSaveRawDataForm(m_Data);
                m_SaveRawData.RecordClick += RawDataForm_Record_Click;
                parent.Add(m_SaveRawData);
            }
            m_SaveRawData.TSRawData = tsRawData;

            m_SaveRawData.PageRecNext = PageRecNext;

            if (mode)
            {
                parent.MoveToThePage(m_SaveRawData);
            }
            else
            {
                if (m_SaveRawData.IsNotExsitStationSameName)
                {
                    m_SaveRawData.RecordToDB_UnVisible(string.Empty);
                }
                else
                {
                    parent.MoveToThePage(m_SaveRawData);
                }
            }
        }

        /// <summary>
        /// Runs after the raw page records a measurement. It updates the target height list,
        /// advances or restores the point name, and resets the measurement form and the shared data
        /// for the next shot.
        /// </summary>
        private void RawDataForm_Record_Click(object sender, EventArgs e)
        {
            // 目標高の更新
            m_Parent.ComboBoxHT_StackTargetGet(m_SaveRawData.TSRawData.TargetHeight);

            if (m_Data.BlockSetPointName == false)
            {
                // 点名をインクリメントする。
                m_Data.BasicMeasureForm.SetPointNameIncrement(m_SaveRawData.PointName);
            }
            else
            {
                //インクリメント点名に戻す。
                m_Data.BasicMeasureForm.SetPointNameIncrement(m_Data.PointNameNextDefault);
            }

            // 点名固定を解除
            m_Data.BlockSetPointName = false;

            // The order is clear, restart measurement waiting, then clear the shared data,
            // matching the steps noted in the following comments.
            m_Data.BasicMeasureForm.Clear();

            // 再度、初期化をして、測定待ちを開始する。
            m_Data.BasicMeasureForm.PreMeasureStart();

            // 各オブジェクトの持つデータをクリアする
            m_Data.Clear();
        }
        #endregion MoveToThe_SaveRawDataPage

        /// <summary>
        /// Page the save forms return to after recording; it is always the basic measurement form
        /// held in the shared data.
        /// </summary>
        private BaseFormPageManage PageRecNext
        {
            get { return m_Data.BasicMeasureForm; }
        }
    }
}
