/*
 * Manages Tsuikai survey data in the database reached through a BaseDataCenter. The data is
 * arranged as stations, then one measuring condition per station and survey type, then direction
 * points named per station, then measurement rows on each direction point. An instance stores a
 * data center, and each instance method forwards to the static method of the same name with it.
 * Most writing methods wrap their work in a transaction on the shared DBConnection: they commit
 * and return true, or roll back and return false on any exception instead of throwing. Adding a
 * point creates any missing condition and direction point before inserting the measurement, and
 * later edits, deletes and lookups reach those rows through the IDs written back onto the caller's
 * objects.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    public class TsuikaiDataControl
    {
        /// <summary>
        /// The data center whose DBConnection the instance methods pass to the static methods. It
        /// is set by the constructor.
        /// </summary>
        protected BaseDataCenter m_Instance;

        public TsuikaiDataControl(BaseDataCenter instance)
        {
            m_Instance = instance;
        }

        // Add Tsuikai Station
        public Boolean AddTsuikaiStation(TsuikaiStation station)
        {
            // Every instance method delegates to the static overload using m_Instance.
            // Transactions, null results and false-on-failure behaviour are therefore defined by
            // the static versions below.
            return TsuikaiDataControl.AddTsuikaiStation(m_Instance, station);
        }
        // Get Tsuikai Station List
        public List<TsuikaiStation> GetTsuikaiStationList()
        {
            return TsuikaiDataControl.GetTsuikaiStationList(m_Instance);
        }
        // Update Tsuikai Station
        public Boolean EditTsuikaiStation(TsuikaiStation station)
        {
            return TsuikaiDataControl.EditTsuikaiStation(m_Instance, station);
        }
        // Delete Tsuikai Station
        public Boolean DeleteTsuikaiStaion(TsuikaiStation station)
        {
            return TsuikaiDataControl.DeleteTsuikaiStaion(m_Instance, station);
        }

        // Add Tsuikai Point
        public Boolean AddTsuikaiPoint(TsuikaiStation station, TsuikaiTSRawData tsRawTsuikai, TsuikaiMeasuringCondition condition)
        {
            return TsuikaiDataControl.AddTsuikaiPoint(m_Instance, station, tsRawTsuikai, condition);
        }
        // Get Tsuikai Point List
        public List<TsuikaiTSRawData> GetTsuikaiPointList(TsuikaiStation station)
        {
            return TsuikaiDataControl.GetTsuikaiPointList(m_Instance, station);
        }
        // Update Tsuikai Point
        public Boolean EditTsuikaiPoint(TsuikaiTSRawData tsRawTsuikai)
        {
            return TsuikaiDataControl.EditTsuikaiPoint(m_Instance, tsRawTsuikai);
        }
        // Delete Tsuikai Point
        public Boolean DeleteTsuikaiPoint(TsuikaiTSRawData tsRawTsuikai)
        {
            return TsuikaiDataControl.DeleteTsuikaiPoint(m_Instance, tsRawTsuikai);
        }
        // Delete Tsuikai Direction Points
        public Boolean DeleteTsuikaiDirectionPoints(TsuikaiStation station, String pointName)
        {
            return TsuikaiDataControl.DeleteTsuikaiDirectionPoints(m_Instance, station, pointName);
        }
        // Get Tsuikai Direction Point List By Name
        public List<TsuikaiTSRawData> GetTsuikaiDirectionPointListByName(TsuikaiStation station, String pointName)
        {
            return TsuikaiDataControl.GetTsuikaiDirectionPointListByName(m_Instance, station, pointName);
        }
        // Check Exist Direction Point Name
        public Boolean CheckExistDirectionPointName(TsuikaiStation station, String pointName)
        {
            return TsuikaiDataControl.CheckExistDirectionPointName(m_Instance, station, pointName);
        }

        // Get BackSight Name
        public String GetBackSightName(TsuikaiStation station)
        {
            return TsuikaiDataControl.GetBackSightName(m_Instance, station);
        }

        // Get TsuikaiMeasuringCondition
        public TsuikaiMeasuringCondition GetMeasuringCondition(TsuikaiTSRawData tsRawTsuikai)
        {
            return TsuikaiDataControl.GetMeasuringCondition(m_Instance, tsRawTsuikai);
        }

        #region Static method
        // Add Tsuikai Station
        public static Boolean AddTsuikaiStation(BaseDataCenter instance, TsuikaiStation station)
        {
            try
            {
                // The insert runs inside a transaction. Any exception is caught, the transaction
                // is rolled back, and only false is returned, so the caller does not see the
                // exception itself.
                instance.DBConnection.BeginTransaction();

                // Station table
                station.DbTkStation.AddToDB(instance.DBConnection);

                instance.DBConnection.CommitTransaction();
                return true;
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();
                return false;
            }
        }

        // Get Tsuikai Station List
        public static List<TsuikaiStation> GetTsuikaiStationList(BaseDataCenter instance)
        {
            // Convert db data to original data.
            List<TsuikaiStation> stationList = new List<TsuikaiStation>();
            // A null result from the DB gives an empty list here, never null.
            List<DbTkStation> dbStationList = DbTkStation.GetStationListFromDB(instance.DBConnection);

            if (dbStationList != null)
            {
                foreach (DbTkStation dbStation in dbStationList)
                {
                    TsuikaiStation station = new TsuikaiStation();
                    station.DbTkStation = dbStation;
                    // Each station's back-sight name is looked up separately, so BackSightName
                    // reflects the stored back-sight direction point, or "" when the station has
                    // none.
                    station.BackSightName = GetBackSightName(instance, station);

                    stationList.Add(station);
                }
            }

            return stationList;
        }

        // Get Tsuikai Station
        public static TsuikaiStation GetTsuikaiStation(BaseDataCenter instance, String instrumentName)
        {
            // Convert db data to original data.
            TsuikaiStation station = null;
            // Only the first station matching the instrument name is used. No match, or a null
            // list, returns null.
            List<DbTkStation> dbStationList = DbTkStation.SearchDbByName(instance.DBConnection, instrumentName);

            if (dbStationList != null && dbStationList.Count > 0)
            {
                station = new TsuikaiStation();
                station.DbTkStation = dbStationList[0];
                station.BackSightName = GetBackSightName(instance, station);
            }

            return station;
        }

        // Update Tsuikai Station
        public static Boolean EditTsuikaiStation(BaseDataCenter instance, TsuikaiStation station)
        {
            try
            {
                instance.DBConnection.BeginTransaction();

                // Edit Tsuikai Station
                EditTsuikaiStationMain(instance, station);

                instance.DBConnection.CommitTransaction();
                return true;
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();
                return false;
            }
        }

        // Update Tsuikai Station Main
        private static void EditTsuikaiStationMain(BaseDataCenter instance, TsuikaiStation station)
        {
            // The back-sight direction point is renamed only when the station's BackSightName
            // differs from the stored name. For example, stored BS1 and station BS2 rename the row
            // to BS2. With no stored back sight, the stored name reads as "", and no row is found
            // to rename.
            if (GetBackSightName(instance, station) != station.BackSightName)
            {
                DbTkDirectionPoint backSight = DbTkDirectionPoint.GetBackSightFromDB(instance.DBConnection, station.DbTkStation.StationID);
                if (backSight != null)
                {
                    backSight.PointName = station.BackSightName;
                    backSight.UpdateToDB(instance.DBConnection);
                }
            }

            // Station table
            station.DbTkStation.UpdateToDB(instance.DBConnection);
        }

        // Delete Tsuikai Staion
        public static Boolean DeleteTsuikaiStaion(BaseDataCenter instance, TsuikaiStation station)
        {
            try
            {
                // The station and its related rows are deleted in a single transaction, so a
                // failure part way through rolls back the whole deletion.
                instance.DBConnection.BeginTransaction();

                // Delete related data
                DbTkStation.DeleteRelatedDataFromDB(instance.DBConnection, station.DbTkStation.StationID);

                instance.DBConnection.CommitTransaction();
                return true;
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();
                return false;
            }
        }

        // Add Tsuikai Point
        public static Boolean AddTsuikaiPoint(BaseDataCenter instance, TsuikaiStation station, TsuikaiTSRawData tsRawTsuikai, TsuikaiMeasuringCondition condition)
        {
            try
            {
                instance.DBConnection.BeginTransaction();

                // A condition is shared per station and survey type. If one already exists, it
                // replaces the caller's condition object. Otherwise the caller's condition is tied
                // to the station and inserted. Either way, MsrCndID is available for a new
                // direction point below.
                DbTkMeasuringCondition dbCondition = DbTkMeasuringCondition.SearchDbBySurveyType(instance.DBConnection, station.DbTkStation.StationID, condition.DbTkMeasuringCondition.SurveyType);
                if (dbCondition == null)
                {
                    condition.DbTkMeasuringCondition.StationID = station.DbTkStation.StationID;
                    condition.DbTkMeasuringCondition.AddToDB(instance.DBConnection);
                }
                else
                {
                    // This overwrites the caller's condition wrapper with the stored row, so the
                    // caller sees the existing condition after the call.
                    condition.DbTkMeasuringCondition = dbCondition;
                }

                List<DbTkDirectionPoint> dirPointList = DbTkDirectionPoint.SearchDbByStationID(instance.DBConnection, station.DbTkStation.StationID);
                DbTkDirectionPoint directionPoint = null;
                if (dirPointList != null && dirPointList.Count != 0)
                {
                    // Direction points are matched by exact point name within the station. A match
                    // is reused as is, even if its code, type or condition differ from the
                    // incoming data.
                    directionPoint = dirPointList.Find(
                        delegate(DbTkDirectionPoint pnt)
                        {
                            return pnt.PointName == tsRawTsuikai.PointName;
                        }
                    );
                }

                if (directionPoint == null)
                {
                    // A new direction point is built from the raw data's name, code and type and
                    // linked to the condition found or inserted above.
                    directionPoint = new DbTkDirectionPoint();
                    directionPoint.MsrCndID = condition.DbTkMeasuringCondition.MsrCndID;
                    directionPoint.PointName = tsRawTsuikai.PointName;
                    directionPoint.FCode = tsRawTsuikai.PointCode;
                    directionPoint.StationID = station.DbTkStation.StationID;
                    directionPoint.PointType = tsRawTsuikai.PointType;
                    directionPoint.AddToDB(instance.DBConnection);
                }

                // Tsuikai table
                DbTkMeasureData tsRawData = tsRawTsuikai.ConvertToDb();
                // The measurement row must carry the direction point's ID before insertion. A
                // freshly inserted direction point is expected to have its DirPntID set by
                // AddToDB.
                tsRawData.DirPntID = directionPoint.DirPntID;
                tsRawData.AddToDB(instance.DBConnection);

                // After the insert, the caller's object receives the new MsrPntID and the station
                // and direction point IDs. Edit, delete and condition lookups later rely on these
                // IDs.
                tsRawTsuikai.SetMsrPntID(tsRawData.MsrPntID);
                tsRawTsuikai.StationID = station.DbTkStation.StationID;
                tsRawTsuikai.DirPntID = tsRawData.DirPntID;

                instance.DBConnection.CommitTransaction();
                return true;
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();
                return false;
            }
        }

        // Get Tsuikai Point List
        public static List<TsuikaiTSRawData> GetTsuikaiPointList(BaseDataCenter instance, TsuikaiStation station)
        {
            List<TsuikaiTSRawData> tsuikaiRawdataList = null;

            // Returns null, not an empty list, when the station has no measurements. Every row is
            // built with the station's full direction-point list.
            List<DbTkMeasureData> tsRawDataList = station.DbTkStation.GetMeasureDataListFromDB(instance.DBConnection);
            List<DbTkDirectionPoint> dirPointList = station.DbTkStation.GetDirectionPointListFromDB(instance.DBConnection);

            if (tsRawDataList != null && tsRawDataList.Count != 0)
            {
                tsuikaiRawdataList = new List<TsuikaiTSRawData>();

                // Convert db data to original data.
                foreach (DbTkMeasureData dbTSRawData in tsRawDataList)
                {
                    // The data center is passed into the TsuikaiTSRawData constructor along with
                    // the row and direction points.
                    TsuikaiTSRawData tsuikaiRawdata = new TsuikaiTSRawData(instance, dbTSRawData, dirPointList);
                    tsuikaiRawdataList.Add(tsuikaiRawdata);
                }
            }

            return tsuikaiRawdataList;
        }

        // Get Tsuikai Point List
        public static List<TsuikaiTSRawData> GetTsuikaiPointList(BaseDataCenter instance, TsuikaiStation station, TkSurveyType surveyType)
        {
            List<TsuikaiTSRawData> tsuikaiRawdataList = null;

            // Same as the overload above, but limited to one survey type's measurements.
            List<DbTkMeasureData> tsRawDataList = DbTkMeasureData.SearchDbBySurveyType(instance.DBConnection, station.DbTkStation.StationID, surveyType);
            List<DbTkDirectionPoint> dirPointList = station.DbTkStation.GetDirectionPointListFromDB(instance.DBConnection);

            if (tsRawDataList != null && tsRawDataList.Count != 0)
            {
                tsuikaiRawdataList = new List<TsuikaiTSRawData>();

                // Convert db data to original data.
                foreach (DbTkMeasureData dbTSRawData in tsRawDataList)
                {
                    TsuikaiTSRawData tsuikaiRawdata = new TsuikaiTSRawData(instance, dbTSRawData, dirPointList);
                    // Each result also takes the station's temperature, pressure and PPM, which
                    // the unfiltered overload does not set.
                    tsuikaiRawdata.SetTemperature(station.Temparature);
                    tsuikaiRawdata.SetPressure(station.Pressure);
                    tsuikaiRawdata.SetPPM(station.PPM);
                    tsuikaiRawdataList.Add(tsuikaiRawdata);
                }
            }

            return tsuikaiRawdataList;
        }

        // Update Tsuikai Point
        public static Boolean EditTsuikaiPoint(BaseDataCenter instance, TsuikaiTSRawData tsRawTsuikai)
        {
            try
            {
                instance.DBConnection.BeginTransaction();
                
                // EditTsuikaiPointMain returns false for a name clash without throwing. In that
                // case the transaction is still committed, so any code or type update written
                // before the name check is kept.
                Boolean result = EditTsuikaiPointMain(instance, tsRawTsuikai);

                instance.DBConnection.CommitTransaction();

                return result;
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();
                return false;
            }
        }

        // Update Tsuikai Point
        private static Boolean EditTsuikaiPointMain(BaseDataCenter instance, TsuikaiTSRawData tsRawTsuikai)
        {
            // The stored measurement and its direction point are loaded by ID and used without
            // null checks. A missing row throws, and the caller then rolls back and returns false.
            DbTkMeasureData measureData = DbTkMeasureData.SearchDB(instance.DBConnection, tsRawTsuikai.MsrPntID);
            DbTkDirectionPoint directionPoint = DbTkDirectionPoint.SearchDB(instance.DBConnection, measureData.DirPntID);

            // Code and type are written when the name is unchanged, or when either of them
            // differs. For example, the same name with the same code still triggers an update,
            // while a changed name with the same code and type skips this step and leaves all
            // three to the rename block below.
            if (directionPoint.PointName == tsRawTsuikai.PointName || directionPoint.FCode != tsRawTsuikai.PointCode || directionPoint.PointType != tsRawTsuikai.PointType)
            {
                directionPoint.FCode = tsRawTsuikai.PointCode;
                directionPoint.PointType = tsRawTsuikai.PointType;
                directionPoint.UpdateToDB(instance.DBConnection);
            }

            if (directionPoint.PointName != tsRawTsuikai.PointName)
            {
                
                // A rename is refused when another direction point of the same station already has
                // the new name. It returns false before the measurement row is touched.
                DbTkDirectionPoint dirPnt = GetDbTkDirectionPoint(instance, directionPoint.StationID, tsRawTsuikai.PointName);
                if (dirPnt != null)
                {
                    return false;
                }

                // The direction point is shared by every measurement linked to its DirPntID, so
                // all of them follow the new name.
                directionPoint.PointName = tsRawTsuikai.PointName;
                directionPoint.FCode = tsRawTsuikai.PointCode;
                directionPoint.PointType = tsRawTsuikai.PointType;
                directionPoint.UpdateToDB(instance.DBConnection);
            }


            // Tsuikai table
            tsRawTsuikai.ConvertToDb(measureData);
            // The caller's values are copied onto the loaded row and saved only after the
            // direction-point steps have passed the name check.
            measureData.UpdateToDB(instance.DBConnection);

            return true;
        }

        // Delete Tsuikai Point
        public static Boolean DeleteTsuikaiPoint(BaseDataCenter instance, TsuikaiTSRawData tsRawTsuikai)
        {
            try
            {
                instance.DBConnection.BeginTransaction();

                // Delete Tsuikai Point
                DeleteTsuikaiPointMain(instance, tsRawTsuikai);

                instance.DBConnection.CommitTransaction();
                return true;
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();
                return false;
            }
        }

        // Delete Tsuikai Point
        private static void DeleteTsuikaiPointMain(BaseDataCenter instance, TsuikaiTSRawData tsRawTsuikai)
        {
            // Only a face-1 measurement with TsuikaiNumber 1 that is not retry data can remove its
            // whole direction point. For any other measurement, just the single row is deleted
            // below.
            if (tsRawTsuikai.Face1 && tsRawTsuikai.TsuikaiNumber == 1 && !tsRawTsuikai.RetryData)
            {
                List<DbTkMeasureData> measureDataList = DbTkMeasureData.SearchDbByStationID(instance.DBConnection, tsRawTsuikai.StationID);
                int count = 0;
                foreach (DbTkMeasureData measureData in measureDataList)
                {
                    if (measureData.DirPntID == tsRawTsuikai.DirPntID)
                    {
                        count++;
                    }
                }
                // The count covers the station's rows on this direction point. With exactly one
                // (this row), the direction point and its related data are deleted instead, and
                // the method returns without the row delete. With three rows, only this row goes.
                if (count == 1)
                {
                    DbTkDirectionPoint.DeleteRelatedDataFromDB(instance.DBConnection, tsRawTsuikai.DirPntID);
                    return;
                }
            }

            // Delete Tsuikai Point.
            DbTkMeasureData.DeleteFromDB(instance.DBConnection, tsRawTsuikai.MsrPntID);
        }

        // Invalidate All
        public static Boolean InvalidateAll(BaseDataCenter instance, TsuikaiStation station, int tsuikaiNumber)
        {
            try
            {
                // Every measurement of the station with the given TsuikaiNumber is invalidated in
                // one transaction.
                instance.DBConnection.BeginTransaction();

                // Invalidate all
                DbTkMeasureData.InvalidateAll(instance.DBConnection, station.DbTkStation.StationID, tsuikaiNumber);

                instance.DBConnection.CommitTransaction();
                return true;
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();
                return false;
            }
        }

        // Invalidate All by survey type
        public static Boolean InvalidateAll(BaseDataCenter instance, TsuikaiStation station, TkSurveyType surveyType, int tsuikaiNumber)
        {
            try
            {
                // Same as the overload above, but narrowed to one survey type.
                instance.DBConnection.BeginTransaction();

                // Invalidate all
                DbTkMeasureData.InvalidateAll(instance.DBConnection, station.DbTkStation.StationID, surveyType, tsuikaiNumber);

                instance.DBConnection.CommitTransaction();
                return true;
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();
                return false;
            }
        }
        
        // Invalidate One
        public static Boolean InvalidateOne(BaseDataCenter instance, int dirPntID, int tsuikaiNumber, Boolean face1)
        {
            try
            {
                // Inside this transaction, InvalidateOne receives !face1, the inverse of the
                // caller's face flag.
                instance.DBConnection.BeginTransaction();

                // Invalidate one
                DbTkMeasureData.InvalidateOne(instance.DBConnection, dirPntID, tsuikaiNumber, !face1);

                instance.DBConnection.CommitTransaction();
                return true;
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();
                return false;
            }
        }
      
        // Delete Tsuikai Direction Points
        public static Boolean DeleteTsuikaiDirectionPoints(BaseDataCenter instance, TsuikaiStation station, String pointName)
        {
            try
            {
                instance.DBConnection.BeginTransaction();

                // Delete Tsuikai Direction Points
                DeleteTsuikaiDirectionPointsMain(instance,station, pointName);

                instance.DBConnection.CommitTransaction();
                return true;
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();
                return false;
            }
        }

        // Delete Tsuikai Direction Points
        private static void DeleteTsuikaiDirectionPointsMain(BaseDataCenter instance, TsuikaiStation station, String pointName)
        {
            // The direction point is looked up by name within the station. An unknown name deletes
            // nothing, and the public method still returns true.
            DbTkDirectionPoint directionPoint = GetDbTkDirectionPoint(instance, station.DbTkStation.StationID, pointName);
            if (directionPoint != null)

            {
                // Delete Direction Point
                DbTkDirectionPoint.DeleteRelatedDataFromDB(instance.DBConnection, directionPoint.DirPntID);
            }
        }

        // Get Tsuikai Direction Point List By Name
        public static List<TsuikaiTSRawData> GetTsuikaiDirectionPointListByName(BaseDataCenter instance, TsuikaiStation station, String pointName)
        {
            // Both the named direction point and the station's back sight must exist. If either is
            // missing, the result is null rather than an empty list.
            DbTkDirectionPoint directionPoint = GetDbTkDirectionPoint(instance, station.DbTkStation.StationID, pointName);
            DbTkDirectionPoint backSight = DbTkDirectionPoint.GetBackSightFromDB(instance.DBConnection, station.DbTkStation.StationID);

            List<TsuikaiTSRawData> resultList = null;

            if (directionPoint != null && backSight != null)
            {
                List<DbTkDirectionPoint> dirPointList = new List<DbTkDirectionPoint>();
                dirPointList.Add(directionPoint);

                // All of the station's measurements are loaded and filtered in memory to those on
                // the named direction point. Each result is built with a one-element list holding
                // that point.
                List<DbTkMeasureData> combineList = DbTkMeasureData.SearchDbByStationID(instance.DBConnection, station.DbTkStation.StationID);
                if (combineList != null)
                {
                    resultList = new List<TsuikaiTSRawData>();

                    // Convert db data to original data.
                    foreach (DbTkMeasureData dbCombineData in combineList)
                    {
                        if (dbCombineData.DirPntID == directionPoint.DirPntID)
                        {
                            TsuikaiTSRawData resultPoint = new TsuikaiTSRawData(instance, dbCombineData, dirPointList);
                            // BackSignt is true when this measurement's point name equals the
                            // back-sight name.
                            resultPoint.BackSignt = (resultPoint.PointName == backSight.PointName) ? true : false;

                            resultList.Add(resultPoint);
                        }
                    }
                }
            }

            return resultList;
        }

        // Check Exist Direction Point Name
        public static Boolean CheckExistDirectionPointName(BaseDataCenter instance, TsuikaiStation station, String pointName)
        {
            DbTkDirectionPoint directionPoint = GetDbTkDirectionPoint(instance, station.DbTkStation.StationID, pointName);
            return (directionPoint != null) ? true : false;
        }

        // Get BackSight Name
        public static String GetBackSightName(BaseDataCenter instance, TsuikaiStation station)
        {
            DbTkDirectionPoint dirPoint = DbTkDirectionPoint.GetBackSightFromDB(instance.DBConnection, station.DbTkStation.StationID);
            // A station without a back sight gives "" instead of null. EditTsuikaiStationMain
            // compares this value against the station's BackSightName.
            return (dirPoint != null) ? dirPoint.PointName : "";
        }

        // Get TsuikaiMeasuringCondition
        public static TsuikaiMeasuringCondition GetMeasuringCondition(BaseDataCenter instance, TsuikaiTSRawData tsRawTsuikai)
        {
            // A DirPntID of 0 returns null without any lookup. Otherwise the condition is reached
            // through the direction point's MsrCndID.
            if (tsRawTsuikai.DirPntID != 0)
            {
                DbTkDirectionPoint dirPnt = DbTkDirectionPoint.SearchDB(instance.DBConnection, tsRawTsuikai.DirPntID);
                if (dirPnt == null)
                {
                    return null;

                }
                // The wrapper is returned even if this lookup yields null, so callers may get a
                // condition wrapper with no row.
                DbTkMeasuringCondition condition = DbTkMeasuringCondition.SearchDB(instance.DBConnection, dirPnt.MsrCndID);
                return new TsuikaiMeasuringCondition() { DbTkMeasuringCondition = condition };
            }

            return null;
        }


        //Get TsuikaiMeasuringCondition
        public static TsuikaiMeasuringCondition GetMeasuringCondition(BaseDataCenter instance,TsuikaiStation station,TkSurveyType surveyType)
        {
            // Here, lookup exceptions are caught and reported as null, which is the same result as
            // having no condition for this survey type.
            try{
            DbTkMeasuringCondition dbCondition = DbTkMeasuringCondition.SearchDbBySurveyType(instance.DBConnection, station.DbTkStation.StationID, surveyType);
            if (dbCondition == null)
            {
                return null;
            }
            return new TsuikaiMeasuringCondition() { DbTkMeasuringCondition = dbCondition };
            }
            catch
            {
                return  null;
            }
        }

        // Mark the survey type as finished.
        public static Boolean SetSuccesStatus(BaseDataCenter instance, TsuikaiStation station, TkSurveyType surveyType)
        {
           try
            {
               instance.DBConnection.BeginTransaction();

                // The transaction covers only this lookup and is committed before the flag is
                // written. The UpdateToDB below therefore runs after the commit, and false is
                // returned when the station has no condition for the survey type.
                DbTkMeasuringCondition dbCondition = DbTkMeasuringCondition.SearchDbBySurveyType(instance.DBConnection, station.DbTkStation.StationID,surveyType);
                instance.DBConnection.CommitTransaction();
                if(dbCondition==null)
                {
                    return false;
                }
                // StatusFlags is set to 1 on the stored condition row, and the row is then saved.
                dbCondition.StatusFlags = 1;
                dbCondition.UpdateToDB(instance.DBConnection);
                return true;
            }
            catch
            {

               instance.DBConnection.RollBackTransaction();
               return false;

            }
        }
       
        /// <summary>
        /// Finds the first direction point of the station whose name equals pointName under
        /// ordinal, case-sensitive string equality. Returns null when the list is null, empty or
        /// has no match.
        /// </summary>
        private static DbTkDirectionPoint GetDbTkDirectionPoint(BaseDataCenter instance, Int32 stationID, String pointName)
        {
            List<DbTkDirectionPoint> dirPointList = DbTkDirectionPoint.SearchDbByStationID(instance.DBConnection, stationID);

            DbTkDirectionPoint directionPoint = null;
            if (dirPointList != null && dirPointList.Count != 0)
            {
                directionPoint = dirPointList.Find(
                    delegate(DbTkDirectionPoint pnt)
                    {
                        return pnt.PointName == pointName;
                    }
                );
            }

            return directionPoint;
        }
        #endregion Static method
    }
}
