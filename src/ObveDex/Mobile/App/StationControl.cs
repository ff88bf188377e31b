/*
 * Stores, reads, changes and deletes surveying station setups in the job database reached through
 * BaseDataCenter.DBConnection. Every setup method (local, known, quick, base XYZ, resection,
 * baseline) first saves the station row through AddToDB_Station, which writes the new StationID
 * back onto the Station. The backsight observation and reference-point rows are written after that
 * and use this ID, so the order of those calls matters. Changes to instrument height or Z shift
 * the Z of coordinates measured from that station and then rebuild the ListSS cache in
 * CoordinateControlList. The delete methods work inside one transaction and roll it back on any
 * error.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Every operation is a static method that takes the data center as an argument; the
    /// constructor only stores one in a field.
    /// </summary>
    public class StationControl
    {
        /// <summary>
        /// Set by the constructor. The static methods below use their own instance argument, not
        /// this field.
        /// </summary>
        protected BaseDataCenter m_Instance;

        public StationControl(BaseDataCenter instance)
        {
            this.m_Instance = instance;
        }

        /// <summary>
        /// A local setup saves only the station row, with LocalCoordSys set to true. No backsight
        /// or reference-point row is written.
        /// </summary>
        public static void AddToDBLocalStation(BaseDataCenter instance, Station station)
        {
            station.SetupWay = SetupWay.Local;
            AddToDB_Station(instance, station, true);
        }

        /// <summary>
        /// The backsight raw takes the station's BackSightName, so AddToDB_BSPointName uses that
        /// name. A null reference coordinate is passed, so no reference-point row is added. The
        /// station row is saved first because AddToDB_BSRaw reads the StationID it assigns.
        /// </summary>
        public static void AddToDBKnownStation(BaseDataCenter instance, Station station, TSRawData backSingtRaw, Angle? InputBsAngle)
        {
            backSingtRaw.PointName = station.BackSightName;

            station.SetupWay = SetupWay.Known;
            AddToDB_Station(instance, station, false);
            AddToDB_BSRaw(instance, backSingtRaw, station, null);
        }

        public static void AddToDBKnownStation(BaseDataCenter instance, Station station,
            SurveyCoordinate refInstCoord, TSRawData backSingtRaw, Angle? InputBsAngle, SurveyCoordinate refBsCoord)
        {
            // Same path as a quick setup; only the SetupWay value stored differs.
            AddToBaseStation(instance, station, refInstCoord, backSingtRaw, InputBsAngle, refBsCoord, SetupWay.Known);
        }

        /// <summary>
        /// Shared body for Known, Quick and BaseXYZ setups. A null instrument reference becomes
        /// RefInstCoordID 0, and AddToDB_Station then leaves the row's CoordID unset.
        /// </summary>
        private static void AddToBaseStation(BaseDataCenter instance, Station station,
            SurveyCoordinate refInstCoord, TSRawData backSingtRaw, Angle? InputBsAngle, SurveyCoordinate refBsCoord, SetupWay setupWay)
        {
            if (refInstCoord != null)
            {
                station.RefInstCoordID = refInstCoord.CoordID;
            }
            else
            {
                station.RefInstCoordID = 0;
            }

            // Any name already on the backsight raw is overwritten by the station's backsight
            // name.
            backSingtRaw.PointName = station.BackSightName;

            station.SetupWay = setupWay;
            AddToDB_Station(instance, station, false);
            // The station and the backsight are saved in two separate transactions. If the second
            // one fails, the station row stays saved.
            AddToDB_BSRaw(instance, backSingtRaw, station, refBsCoord);
        }


        /// <summary>
        /// The observation at index becomes the backsight, and all other coordinates become
        /// reference points. If rawList is null or index is out of range, only the station row is
        /// saved. For example, with 3 coordinates and index 1, raw 1 is the backsight and
        /// coordinates 0 and 2 get reference rows. coordList must have an entry at every index used
        /// in rawList.
        /// </summary>
        public static void AddToDBResection(BaseDataCenter instance, Station station, List<SurveyCoordinate> coordList, List<TSRawData> rawList, int index)
        {
            TSRawData raw = null;
            if ((rawList != null) && ((0 <= index) && (index < rawList.Count)))
            {
                raw = rawList[index];
            }

            station.SetupWay = SetupWay.Resection;
            AddToDB_Station(instance, station, false);

            if (raw != null)
            {
                // Because the raw now carries a name, AddToDB_BSPointName uses it instead of the
                // station's BackSightName. The backsight reference row then links the raw to
                // coordList[index].
                raw.PointName = coordList[index].PointName;
                raw.PointCode = coordList[index].PointCode;
                AddToDB_BSRaw(instance, raw, station, coordList[index]);
                AddToDBStationRefPnt(instance, station, coordList, rawList, index);
            }
        }

        /// <summary>
        /// Unlike resection, nothing is saved at all, not even the station row, when rawList is
        /// null or bsIndex is out of range.
        /// </summary>
        public static void AddToDBBaseLine(BaseDataCenter instance, Station station, List<SurveyCoordinate> coordList, List<TSRawData> rawList, int bsIndex)
        {
            if (rawList == null)
            {
                return;
            }

            if ((0 <= bsIndex) && (bsIndex < rawList.Count))
            {
                // The backsight raw always ends up named after the station's backsight, whatever
                // name it was measured with.
                if (rawList[bsIndex].PointName != station.BackSightName)
                {
                    rawList[bsIndex].PointName = station.BackSightName;
                }

                station.SetupWay = SetupWay.BaseLine;
                AddToDB_Station(instance, station, false);
                AddToDB_BSRaw(instance, rawList[bsIndex], station, coordList[bsIndex]);
                AddToDBStationRefPnt(instance, station, coordList, rawList, bsIndex);
            }
        }

        /// <summary>
        /// Adds one reference row for each coordinate except the backsight one. Each row points at
        /// a TS raw observation (TSRawID) and leaves BSRawID null. rawList needs at least as many
        /// entries as coordList, because it is read at every index of coordList.
        /// </summary>
        private static void AddToDBStationRefPnt(BaseDataCenter instance, Station station, List<SurveyCoordinate> coordList, List<TSRawData> rawList, int bsIndex)
        {
            for (int i = 0; i < coordList.Count; i++)
            {
                if (i != bsIndex)
                {
                    DbStationRefPnt dbSrp = new DbStationRefPnt();
                    dbSrp.StationID = station.StationID;
                    dbSrp.BSRawID = null;
                    dbSrp.CoordID = new int?(coordList[i].CoordID);

                    // A TSRawID of 0 marks an observation not yet stored. It is saved under this
                    // station. An observation that is already stored is linked as it is, and its
                    // StationID is not changed.
                    if (rawList[i].TSRawID == 0)
                    {
                        rawList[i].StationID = station.StationID;

                        // With no point-name row yet, one is created from the coordinate's name
                        // and code. Its PointID is set on the raw before the raw is saved.
                        if (rawList[i].PointID == 0)
                        {
                            DbPointNameControl dbPnc = new DbPointNameControl();
                            dbPnc.PointName = coordList[i].PointName;
                            dbPnc.FCode = coordList[i].PointCode;
                            dbPnc.AddToDB(instance.DBConnection);

                            rawList[i].PointID = dbPnc.PointID;
                        }
                        RawDataControl.AddToDB_TSRawData(instance, rawList[i]);
                    }
                    // This is read after the possible save above, so a newly stored observation is
                    // linked through the ID it has at that point.
                    dbSrp.TSRawID = new int?(rawList[i].TSRawID);

                    // A reference is 3D only when both the instrument Z and this coordinate's Z
                    // have values. If either is missing it is recorded as 2D.
                    if (station.InstrumentCoordinate.Z.HasValue && coordList[i].Coordinate.Z.HasValue)
                    {
                        dbSrp.RefType = RefType.Ref_3D;
                    }
                    else
                    {
                        dbSrp.RefType = RefType.Ref_2D;
                    }

                    dbSrp.AddToDB(instance.DBConnection);
                }
            }
        }

        public static void AddToDBQuickStation(BaseDataCenter instance, Station station,
            SurveyCoordinate refInstCoord, TSRawData backSingtRaw, Angle? InputBsAngle, SurveyCoordinate refBsCoord)
        {
            AddToBaseStation(instance, station, refInstCoord, backSingtRaw, InputBsAngle, refBsCoord, SetupWay.Quick);
        }

        public static void AddToDBBaseXYZ(BaseDataCenter instance, Station station, TSRawData backSingtRaw, Angle? InputBsAngle)
        {
            AddToBaseStation(instance, station, null, backSingtRaw, InputBsAngle, null, SetupWay.BaseXYZ);
        }

        /// <summary>
        /// Loads the saved row, works out a Z shift dZ from changes to Zi and Hi, saves the row,
        /// and shifts the coordinates measured from this station by dZ. It adds a benchmark
        /// reference only when the station had no usable height before.
        /// </summary>
        public static void UpdateStation(BaseDataCenter instance, int stationID, Station station, SurveyCoordinate coordBM, TSRawData rawBM)
        {
            DbStation dbSt = DbStation.SearchDB(instance.DBConnection, stationID);
            Distance dZ = Distance.DataEmpty;
            // This flag is set when either the stored Zi or the new instrument Z is empty. In that
            // case the shift is not a difference.
            bool noPreviousHeight = false;
            if (station.InstrumentCoordinate.Z.HasValue && dbSt.Zi.HasValue)
            {
                // Example: a stored Zi of 20.000 edited to 19.800 gives dZ -0.200.
                dZ = station.InstrumentCoordinate.Z - dbSt.Zi;
            }
            else
            {
                // With no stored Zi, the whole new Z becomes the shift. A new Z of 35.000 gives dZ
                // 35.000, which is added to each measured coordinate that has a Z.
                dZ = station.InstrumentCoordinate.Z;
                noPreviousHeight = true;
            }

            if (dbSt.Zi != station.InstrumentCoordinate.Z)
            {
                dbSt.Zi = station.InstrumentCoordinate.Z;
            }

            // A height change adds the height difference to the Z shift worked out above. Zi
            // 100.000 to 100.250 with Hi 1.500 changed to 1.620 gives dZ 0.370.
            if (dbSt.Hi != station.InstrumentHeight)
            {
                dZ = dZ + (station.InstrumentHeight - dbSt.Hi);
                dbSt.Hi = station.InstrumentHeight;
            }

            // Equipment type and setup way are copied every time, even when they have not changed.
            dbSt.EquipmentType = station.EquipmentType;
            dbSt.SetupWay = station.SetupWay;
            if (station.DeltaF1F2 != dbSt.DeltaF1F2)
            {
                dbSt.DeltaF1F2 = station.DeltaF1F2;
            }

            // A dZ with no value (for example an empty new instrument Z) cannot shift the
            // coordinates, so ErrorInput is thrown before the station row is saved.
            if (dZ.HasValue == false)
            {
                throw new DCException(DCException.IDType.ErrorInput);
            }

            dbSt.UpdateToDB(instance.DBConnection);

            // The station row is already saved when this runs, and no transaction spans both
            // steps.
            UpdateCoordinateZ(instance, dbSt.StationID, dZ);

            // The benchmark row is added only when the height is set for the first time through
            // noPreviousHeight. rawBM must be non-null whenever coordBM is given.
            if (coordBM != null && noPreviousHeight)
            {
                DbStationRefPnt dbSrp = new DbStationRefPnt();
                dbSrp.StationID = dbSt.StationID;
                dbSrp.BSRawID = null;
                dbSrp.CoordID = new int?(coordBM.CoordID);

                // Same save-if-new handling as in AddToDBStationRefPnt, but the row is typed
                // Ref_BM whatever Z values are present.
                if (rawBM.TSRawID == 0)
                {
                    rawBM.StationID = dbSt.StationID;

                    if (rawBM.PointID == 0)
                    {
                        DbPointNameControl dbPnc = new DbPointNameControl();
                        dbPnc.PointName = coordBM.PointName;
                        dbPnc.FCode = coordBM.PointCode;
                        dbPnc.AddToDB(instance.DBConnection);

                        rawBM.PointID = dbPnc.PointID;
                    }
                    RawDataControl.AddToDB_TSRawData(instance, rawBM);
                }
                dbSrp.TSRawID = new int?(rawBM.TSRawID);
                dbSrp.RefType = RefType.Ref_BM;
                dbSrp.AddToDB(instance.DBConnection);
            }
        }

        #region SearchDB
        /// <summary>
        /// Returns null when no row has that ID. Scale, curvature-refraction and projection
        /// settings are not taken from the row. They are copied from instance.CurrentStation, so
        /// the result reflects the job's current settings.
        /// </summary>
        public static Station SearchDB(BaseDataCenter instance, int stationID)
        {
            Station retStation = null;
            DbStation dbSt = DbStation.SearchDB(instance.DBConnection, stationID);

            if (dbSt != null)
            {
                retStation = new Station();
                retStation.SetBackSightAngle(dbSt.BSInputAngle);
                retStation.SetInstrumentCoordinate(new Coordinate(dbSt.Ni, dbSt.Ei, dbSt.Zi));
                retStation.SetInstrumentHeight(dbSt.Hi);
                retStation.StationID = dbSt.StationID;
                // A station with no linked point-name row gets an empty instrument name instead of
                // a lookup.
                if (dbSt.StnPointID == null)
                {
                    retStation.SetInstrumentName(string.Empty);
                }
                else if (dbSt.StnPointID != null)
                {
                    retStation.SetInstrumentName(DbPointNameControl.SearchDB(instance.DBConnection, dbSt.StnPointID.Value).PointName);
                }
                retStation.SetDeltaF1F2(dbSt.DeltaF1F2);
                // A missing setup way becomes the enum value 0, and a missing date becomes
                // DateTime.MinValue.
                retStation.SetupWay = (dbSt.SetupWay == null) ? 0 : dbSt.SetupWay.Value;
                retStation.SetupDate = (dbSt.SetupDate == null) ? System.DateTime.MinValue : dbSt.SetupDate.Value;
                retStation.MapScale = instance.CurrentStation.MapScale;
                retStation.CorrectionScale = instance.CurrentStation.CorrectionScale;
                retStation.CurvatureRefractionParameter = instance.CurrentStation.CurvatureRefractionParameter;
                retStation.CorrectionCurvatureRefraction = instance.CurrentStation.CorrectionCurvatureRefraction;
                retStation.CorrectionProjection = instance.CurrentStation.CorrectionProjection;

                // The backsight name comes from the first backsight row of the station. If there
                // is none, the name keeps the Station default.
                List<DbBSRawData> bsRawList = DbBSRawData.SearchDbByStationID(instance.DBConnection, dbSt.StationID);
                if (bsRawList != null && bsRawList.Count > 0)
                {
                    string backSightName = DbPointNameControl.SearchDB(instance.DBConnection, bsRawList[0].PointID).PointName;
                    retStation.SetBackSightName(backSightName);
                }

                // A missing equipment type becomes EquipmentType.None.
                retStation.EquipmentType = dbSt.EquipmentType.HasValue ? dbSt.EquipmentType.Value : EquipmentType.None;
            }

            return retStation;
        }
        #endregion

        /// <summary>
        /// Deletes every backsight row of the station and then the station row, all in one
        /// transaction. A DCException is rethrown as it is; any other error is turned into
        /// ErrorDeleteToDB after the rollback.
        /// </summary>
        public static void DeleteStationWithBS(BaseDataCenter instance, DbStation st)
        {
            try
            {
                instance.DBConnection.BeginTransaction();
                List<DbBSRawData> bsRawList = DbBSRawData.SearchDbByStationID(instance.DBConnection, st.StationID);
                if(bsRawList != null)
                {
                    foreach (DbBSRawData bs in bsRawList)
                    {
                        bs.DeleteFromDB(instance.DBConnection);
                    }
                }                
                st.DeleteFromDB(instance.DBConnection);
                instance.DBConnection.CommitTransaction();
            }
            catch (DCException ex)
            {
                instance.DBConnection.RollBackTransaction();

                throw ex;
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();

                throw new DCException(DCException.IDType.ErrorDeleteToDB);
            }
        }

        /// <summary>
        /// In one transaction, deletes the station's basic measure points first. Then for each
        /// reference row it deletes the row, its TS raw observation and that observation's
        /// coordinate, and drops the coordinate from the in-memory list. The station row and its
        /// backsight rows are removed only when no raw data is left for the station afterwards.
        /// </summary>
        public static void Delete_StationAndAllBasicMsrPnts(BaseDataCenter instance, int stationID)
        {
            try
            {
                instance.DBConnection.BeginTransaction();

                List<DbBasicMeasurePnt> basicMeasurePntList = DbBasicMeasurePnt.SearchDbByStationID(instance.DBConnection, stationID);
                if ((basicMeasurePntList != null) && (basicMeasurePntList.Count > 0))
                {
                    foreach (DbBasicMeasurePnt dbBP in basicMeasurePntList)
                    {
                        BasicMeasureControl.Delete_BasicMeasurePnt(instance, dbBP.BasicMsrPntID);
                    }
                }

                List<DbStationRefPnt> stnRefPntList = DbStationRefPnt.SearchDbByStationID(instance.DBConnection, stationID);
                if ((stnRefPntList != null) && (stnRefPntList.Count > 0))
                {
                    foreach (DbStationRefPnt dbSR in stnRefPntList)
                    {
                        DbStationRefPnt.DeleteFromDB(instance.DBConnection, dbSR.StationRefPntID);
                        if (dbSR.TSRawID != null)
                        {
                            DbTSRawData dbTS = DbTSRawData.SearchDB(instance.DBConnection, dbSR.TSRawID.Value);
                            if (dbTS != null)
                            {
                                dbTS.DeleteFromDB(instance.DBConnection, true);
                                if (dbTS.CoordID != null)
                                {
                                    DbCoordinate dbC = DbCoordinate.SearchDB(instance.DBConnection, dbTS.CoordID.Value);
                                    if (dbC != null)
                                    {
                                        dbC.DeleteFromDB(instance.DBConnection);
                                        CoordinateControl.RemoveFromGlobalList(instance, dbC);
                                    }
                                }
                            }
                        }
                    }
                }

                // If CountRawData still finds observations for the station, the station and its
                // backsight rows are kept, and only the deletions above take effect.
                if (DbStation.CountRawData(instance.DBConnection, stationID) == 0)
                {
                    foreach (DbBSRawData dbBsRaw in DbBSRawData.SearchDbByStationID(instance.DBConnection, stationID))
                    {
                        dbBsRaw.DeleteFromDB(instance.DBConnection);
                    }

                    DbStation.DeleteFromDB(instance.DBConnection, stationID);
                }

                instance.DBConnection.CommitTransaction();
            }
            catch (DCException ex)
            {
                instance.DBConnection.RollBackTransaction();

                throw ex;
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();

                throw new DCException(DCException.IDType.ErrorDeleteToDB);
            }
        }

        /// <summary>
        /// Returns true only when the station's raw-data count equals its number of basic measure
        /// points. For example, 5 raw rows and 5 points gives true, while 6 raw rows and 5 points
        /// gives false. The point list is used without a null check.
        /// </summary>
        public static bool CanDeleteTheStation(BaseDataCenter instance, int stationID)
        {
            List<DbBasicMeasurePnt> basicMeasurePntList = DbBasicMeasurePnt.SearchDbByStationID(instance.DBConnection, stationID);

            if (DbStation.CountRawData(instance.DBConnection, stationID) != basicMeasurePntList.Count)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks whether a coordinate may serve as a benchmark for a station. A station or
        /// coordinate ID of 0 is rejected. A coordinate whose source is not Measure is always
        /// accepted. A measured coordinate is rejected if any raw observation linked to it was
        /// taken from this station.
        /// </summary>
        public static bool CanUseTheCoordinateForBenchMark(BaseDataCenter instance, int stationID, SurveyCoordinate coordinate)
        {
            if (stationID == 0 || coordinate.CoordID == 0)
            {
                return false;
            }

            if (coordinate.DataSource != SurveyCoordinate.DataSourceT.Measure)
            {
                return true;
            }

            List<DbTSRawData> rawList = DbTSRawData.SearchDbByCoordID(instance.DBConnection, coordinate.CoordID);
            foreach (DbTSRawData raw in rawList)
            {
                if (raw.StationID == stationID)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Reverses the list from GetStationListFromDB and returns the first station that has a
        /// name or is a BaseXYZ setup. It returns null when none qualifies. Which station counts as
        /// last depends on the order that list comes in.
        /// </summary>
        public static Station GetLastStation(BaseDataCenter instance)
        {
            List<DbStation> dbList = DbStation.GetStationListFromDB(instance.DBConnection);
            dbList.Reverse();

            if (dbList != null)
            {
                for (int iLoop = 0; iLoop < dbList.Count; iLoop++)
                {
                    Station st = GetStationWithStaionName(instance, dbList[iLoop]);
                    if (st != null)
                    {
                        return st;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// An unnamed station is skipped unless its setup way is BaseXYZ. That setup can be saved
        /// without a name.
        /// </summary>
        private static Station GetStationWithStaionName(BaseDataCenter instance, DbStation dbStation)
        {
            Station st = StationControl.SearchDB(instance, dbStation.StationID);

            if (StationControl.GetStationName(instance, dbStation) == string.Empty)
            {
                if (st.SetupWay == SetupWay.BaseXYZ)
                {
                    return st;
                }
                return null;
            }
            return st;
        }

        /// <summary>
        /// Returns an empty string when StnPointID is null or 0, when the point-name row is not
        /// found, or when its name is empty.
        /// </summary>
        private static string GetStationName(BaseDataCenter instance, DbStation station)
        {
            if (station.StnPointID != null)
            {
                if (station.StnPointID != 0)
                {
                    DbPointNameControl dbName = DbPointNameControl.SearchDB(instance.DBConnection,
                        station.StnPointID.Value);
                    if (dbName != null)
                    {
                        if (string.IsNullOrEmpty(dbName.PointName) == false)
                        {
                            return dbName.PointName;
                        }
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Renames the station's point and returns true when something was written. A station with
        /// no point-name row takes the path that may create one.
        /// </summary>
        public static bool UpdateToDB_Station(BaseDataCenter instance, int id, string pointName)
        {
            bool retValue = false;
            DbStation dbStation = DbStation.SearchDB(instance.DBConnection, id);
            if (dbStation.StnPointID != null)
            {
                retValue = UpdateToDB_StnPointName(instance, dbStation, pointName);
            }
            else
            {
                retValue = UpdateToDB_StnPointNameEx(instance, dbStation, pointName);
            }

            return retValue;
        }

        /// <summary>
        /// Changes only Hi and saves it. Unlike UpdataToDB_InstrumentHeight and UpdateStation, no
        /// coordinate Z is shifted. It returns false when the height is unchanged under plain
        /// inequality.
        /// </summary>
        public static bool UpdateToDB_StationInstrument(BaseDataCenter instance, Station st)
        {
            bool retValue = false;
            DbStation dbStation = DbStation.SearchDB(instance.DBConnection, st.StationID);
            if (dbStation.Hi != st.InstrumentHeight)
            {
                dbStation.Hi = st.InstrumentHeight;
                dbStation.UpdateToDB(instance.DBConnection);
                retValue = true;
            }
            return retValue;
        }

        /// <summary>
        /// A point-name row that already has a name is edited in place. When its name is empty and
        /// the new one differs, a new point-name row is created and the station is pointed at it
        /// instead.
        /// </summary>
        private static bool UpdateToDB_StnPointName(BaseDataCenter instance, DbStation station, string pointName)
        {
            DbPointNameControl dbPoint = DbPointNameControl.SearchDB(instance.DBConnection, station.StnPointID.Value);
            if (string.IsNullOrEmpty(dbPoint.PointName) == false)
            {
                if (dbPoint.PointName != pointName)
                {
                    dbPoint.PointName = pointName;
                    dbPoint.UpdateToDB(instance.DBConnection);
                    return true;
                }
                return false;
            }
            else
            {
                if (dbPoint.PointName != pointName)
                {
                    AddToDB_PointNameCtrl(instance, station, pointName);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Used when the station has no point-name row. A non-empty name creates one. An empty name
        /// on a local-coordinate station saves StnPointID as null and returns true. Otherwise
        /// nothing changes and it returns false.
        /// </summary>
        private static bool UpdateToDB_StnPointNameEx(BaseDataCenter instance, DbStation station, string pointName)
        {
            if (string.IsNullOrEmpty(pointName) == false)
            {
                AddToDB_PointNameCtrl(instance, station, pointName);
                return true;
            }

            if (station.LocalCoordSys == true)
            {
                station.StnPointID = null;
                station.UpdateToDB(instance.DBConnection);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The new point-name row carries no feature code. The station row is saved right away so
        /// it references the new PointID.
        /// </summary>
        private static void AddToDB_PointNameCtrl(BaseDataCenter instance, DbStation station, string pointName)
        {
            DbPointNameControl dbPoint = new DbPointNameControl();
            dbPoint.PointName = pointName;
            dbPoint.AddToDB(instance.DBConnection);

            station.StnPointID = new int?(dbPoint.PointID);
            station.UpdateToDB(instance.DBConnection);
        }

        #region passedOldcode
        /// <summary>
        /// Only a difference that RoundCalc.Compare reports as nonzero leads to an update. This
        /// avoids a save and a coordinate shift when the height is effectively unchanged.
        /// </summary>
        public static bool UpdataToDB_InstrumentHeight(BaseDataCenter instance, int id, Distance hi)
        {
            bool retValue = false;
            DbStation dbStation = DbStation.SearchDB(instance.DBConnection, id);
            if (RoundCalc.Compare(hi, dbStation.Hi) != 0)
            {
                retValue = UpdataToDB_InstrumentHeight(instance, dbStation, hi);
            }

            return retValue;
        }

        private static bool UpdataToDB_InstrumentHeight(BaseDataCenter instance, DbStation station, Distance hi)
        {
            // The shift is the new height minus the old one. For example, Hi 1.500 changed to
            // 1.450 gives dZ -0.050, which is added to each measured Z.
            Distance dZ = hi - station.Hi;

            station.Hi = hi;
            station.UpdateToDB(instance.DBConnection);

            // The station row is saved before this call because coordinates without Z are
            // recomputed from the reloaded station.
            UpdateCoordinateZ(instance, station.StationID, dZ);

            return true; 
        }

        /// <summary>
        /// Rejects station ID 0 or an empty dZ with ErrorInput. ListSS is rebuilt only when at
        /// least one coordinate was rewritten. Errors other than DCException become
        /// ErrorUpdateToDB.
        /// </summary>
        private static void UpdateCoordinateZ(BaseDataCenter instance,
            int stationID, Distance dZ)
        {
            if (stationID == 0)
            {
                throw new DCException(DCException.IDType.ErrorInput);
            }
            if (dZ.HasValue == false)
            {
                throw new DCException(DCException.IDType.ErrorInput);
            }

            try
            {
                if (UpdateToDB_Coordinate(instance, stationID, dZ))
                {
                    SetGlobalListSS(instance);
                }
            }
            catch (DCException ex)
            {
                throw ex;
            }
            catch
            {
                throw new DCException(DCException.IDType.ErrorUpdateToDB);
            }
        }

        /// <summary>
        /// For every raw observation of the station that has a coordinate, a stored Z is shifted by
        /// dZ. A coordinate with no Z is recomputed from the station and the observation instead.
        /// Returns true if any coordinate was rewritten, and false when there are no observations.
        /// </summary>
        private static bool UpdateToDB_Coordinate(BaseDataCenter instance, int stationID, Distance dZ)
        {
            List<DbTSRawData> rawList = DbTSRawData.SearchDbByStationID(instance.DBConnection, stationID);

            if (rawList == null)
            {
                return false;
            }
            bool iRet = false;

            foreach (DbTSRawData raw in rawList)
            {
                if (raw.CoordID != null)
                {
                    DbCoordinate coord = DbCoordinate.SearchDB(instance.DBConnection, raw.CoordID.Value);

                    if (coord != null)
                    {
                        Coordinate c;
                        if (coord.CoordValue.Z.HasValue)
                        {
                            Distance newZ = coord.CoordValue.Z + dZ;
                            c = new Coordinate(coord.CoordValue.N, coord.CoordValue.E, newZ);
                        }
                        else
                        {
                            // The station is reloaded from the database for each such coordinate.
                            // It therefore reads the Zi and Hi the caller has just saved, not the
                            // values in memory.
                            c = StationControl.SearchDB(instance, stationID).
                                GetTargetCoordinate(RawDataControl.ConvertToDc(instance, raw));
                        }

                        coord.CoordValue = c;

                        coord.UpdateToDB(instance.DBConnection);

                        iRet = true;
                    }
                }
            }
            return iRet;
        }

        #endregion

        /// <summary>
        /// Replaces the cached list with all coordinates typed as measure or stakeout points, and
        /// uses an empty list when the search returns null. Clearing first also empties the old
        /// list for any other code still holding that same list object.
        /// </summary>
        internal static void SetGlobalListSS(BaseDataCenter instance)
        {
            instance.CoordinateControlList.ListSS.Clear();

            instance.CoordinateControlList.ListSS = DbCoordinate.
                SearchDbByType(instance.DBConnection, PointTypeT.MeasurePoint | PointTypeT.StakeoutPoint);

            if (null == instance.CoordinateControlList.ListSS)
            {
                instance.CoordinateControlList.ListSS = new List<DbCoordinate>();
            }
        }

        /// <summary>
        /// Same rebuild as SetGlobalListSS, but for coordinates recorded by the cross-section
        /// measuring function.
        /// </summary>
        internal static void SetGlobalListXSec(BaseDataCenter instance)
        {
            instance.CoordinateControlList.ListXSec.Clear();

            instance.CoordinateControlList.ListXSec = DbCoordinate.
                SearchDbByRecordedFunction(instance.DBConnection, RecordedFunction.XSecCoordMeasure);

            if (null == instance.CoordinateControlList.ListXSec)
            {
                instance.CoordinateControlList.ListXSec = new List<DbCoordinate>();
            }
        }

        /// <summary>
        /// Saves the station in its own transaction. A point-name row is created only for a
        /// non-empty InstrumentName. The setup time is stamped in UTC, and CoordID is set only for
        /// a nonzero RefInstCoordID. After the commit, the station ID is passed to JobReturnPrmIO
        /// together with IsUseControlAndBMPoint.
        /// </summary>
        private static void AddToDB_Station(BaseDataCenter instance, Station station, bool localFlag)
        {
            try
            {
                instance.DBConnection.BeginTransaction();
                DbStation dbStation = new DbStation();
                dbStation.LocalCoordSys = localFlag;
                dbStation.Ni = station.InstrumentCoordinate.N;
                dbStation.Ei = station.InstrumentCoordinate.E;
                dbStation.Zi = station.InstrumentCoordinate.Z;
                dbStation.Hi = station.InstrumentHeight;
                dbStation.BSInputAngle = station.BackSightAngle;
                dbStation.DeltaF1F2 = station.DeltaF1F2;

                if (station.InstrumentName != null && station.InstrumentName.Length > 0)
                {
                    DbPointNameControl pointName = new DbPointNameControl();
                    pointName.PointName = station.InstrumentName;
                    pointName.AddToDB(instance.DBConnection);

                    dbStation.StnPointID = new int?(pointName.PointID);
                }

                dbStation.SetupWay = new SetupWay?(station.SetupWay);
                dbStation.EquipmentType = new EquipmentType?(station.EquipmentType);
                dbStation.SetupDate = new System.DateTime?(System.DateTime.UtcNow);

                if (station.RefInstCoordID != 0)
                {
                    dbStation.CoordID = new int?(station.RefInstCoordID);
                }

                dbStation.Note = station.Note;

                dbStation.AddToDB(instance.DBConnection);

                // The caller's Station gets the new ID and date. The backsight and reference-point
                // writes that follow depend on this ID being set.
                station.StationID = dbStation.StationID;
                station.SetupDate = dbStation.SetupDate.Value;
                instance.DBConnection.CommitTransaction();

                JobReturnPrmIO.WriteStation(dbStation.StationID, station.IsUseControlAndBMPoint);

            }
            catch (DCException ex)
            {
                instance.DBConnection.RollBackTransaction();

                throw ex;
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();

                throw new DCException(DCException.IDType.ErrorAddToDB);
            }
        }

        /// <summary>
        /// Copies the measured values into a backsight row, resolves its point name and saves it.
        /// When a reference coordinate is given, a reference row linking that backsight row and the
        /// coordinate is saved in the same transaction.
        /// </summary>
        private static void AddToDB_BSRaw(BaseDataCenter instance, TSRawData backSingtRaw, Station station, SurveyCoordinate refBsCoord)
        {
            try
            {
                instance.DBConnection.BeginTransaction();
                DbBSRawData bsRaw = new DbBSRawData();
                bsRaw.HA = backSingtRaw.HorizontalAngle;
                bsRaw.VA = backSingtRaw.VerticalAngle;
                bsRaw.SD = backSingtRaw.SlopeDistance;
                bsRaw.Ht = backSingtRaw.TargetHeight;
                bsRaw.MsrDate = backSingtRaw.TimeStamp;
                bsRaw.Pressure = backSingtRaw.Pressure;
                bsRaw.PrismConst = backSingtRaw.PrismConst;
                bsRaw.Temperature = backSingtRaw.Temperature;
                bsRaw.PPM = backSingtRaw.PPM;
                // Accuracy and TargetType are stored as the integer values of their enums.
                bsRaw.Accuracy = (int)backSingtRaw.Accuracy;
                bsRaw.TargetType = (int)backSingtRaw.TargetType;
                bsRaw.StationID = station.StationID;
                AddToDB_BSPointName(instance, backSingtRaw, station, bsRaw);
                bsRaw.AddToDB(instance.DBConnection);

                if (refBsCoord != null)
                {
                    DbStationRefPnt dbSrp = new DbStationRefPnt();
                    dbSrp.StationID = station.StationID;
                    dbSrp.BSRawID = new int?(bsRaw.BSRawID);
                    dbSrp.CoordID = new int?(refBsCoord.CoordID);
                    dbSrp.TSRawID = null;

                    // Only the instrument Z decides between 3D and 2D here. The reference
                    // coordinate's Z is not checked, unlike in AddToDBStationRefPnt.
                    if (station.InstrumentCoordinate.Z.HasValue)
                    {
                        dbSrp.RefType = RefType.Ref_3D;
                    }
                    else
                    {
                        dbSrp.RefType = RefType.Ref_2D;
                    }
                    dbSrp.AddToDB(instance.DBConnection);
                }

                instance.DBConnection.CommitTransaction();
            }
            catch (DCException ex)
            {
                instance.DBConnection.RollBackTransaction();

                throw ex;
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();

                throw new DCException(DCException.IDType.ErrorAddToDB);
            }
        }

        /// <summary>
        /// Prefers the raw's own point name and falls back to the station's BackSightName. The
        /// resulting PointID is set on the backsight row before that row is saved.
        /// </summary>
        private static void AddToDB_BSPointName(BaseDataCenter instance, TSRawData backSingtRaw, Station station, DbBSRawData bsRaw)
        {
            string pointName;

            if (string.IsNullOrEmpty(backSingtRaw.PointName) == false)
            {
                pointName = backSingtRaw.PointName;
            }
            else
            {
                pointName = station.BackSightName;
            }

            DbPointNameControl backPointName = null;  
            if (string.IsNullOrEmpty(pointName))  
            {
                List<DbPointNameControl> pointNameList = null;
                pointNameList = DbPointNameControl.SearchDbByName(instance.DBConnection, pointName);
                if (pointNameList != null && pointNameList.Count > 0)
                {
                    backPointName = pointNameList[0];
                }
            }

            // When no existing point-name row was taken, a new one is created with this name and
            // no feature code.
            if (backPointName == null)
            {
                backPointName = new DbPointNameControl();
                backPointName.PointName = pointName;
                backPointName.AddToDB(instance.DBConnection);
            }

            bsRaw.PointID = backPointName.PointID;
        }

        /// <summary>
        /// Public variant that saves only the backsight row, with the same field mapping and
        /// point-name handling and no reference-point row.
        /// </summary>
        public static void AddToDB_BSRaw(BaseDataCenter instance, TSRawData backSingtRaw, Station station)
        {
            try
            {
                instance.DBConnection.BeginTransaction();
                DbBSRawData bsRaw = new DbBSRawData();
                bsRaw.HA = backSingtRaw.HorizontalAngle;
                bsRaw.VA = backSingtRaw.VerticalAngle;
                bsRaw.SD = backSingtRaw.SlopeDistance;
                bsRaw.Ht = backSingtRaw.TargetHeight;
                bsRaw.MsrDate = backSingtRaw.TimeStamp;
                bsRaw.Pressure = backSingtRaw.Pressure;
                bsRaw.PrismConst = backSingtRaw.PrismConst;
                bsRaw.Temperature = backSingtRaw.Temperature;
                bsRaw.PPM = backSingtRaw.PPM;
                bsRaw.Accuracy = (int)backSingtRaw.Accuracy;
                bsRaw.TargetType = (int)backSingtRaw.TargetType;
                bsRaw.StationID = station.StationID;

                AddToDB_BSPointName(instance, backSingtRaw, station, bsRaw);
                bsRaw.AddToDB(instance.DBConnection);

                instance.DBConnection.CommitTransaction();
            }
            catch (DCException ex)
            {
                instance.DBConnection.RollBackTransaction();

                throw ex;
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();

                throw new DCException(DCException.IDType.ErrorAddToDB);
            }
        }
    }
}
