/*
 * Static methods that move grid measurement sets and their points between app wrapper objects and
 * the database rows they wrap, working through the data center's DB connection. A set
 * (GridMeasurePnts) can be added, updated, found by ID or by name, deleted by ID and listed. A
 * point (GridMeasurePnt) is stored together with its coordinate and total-station raw data in one
 * call. When a set's points are listed, each point is joined back to its coordinate through its
 * raw data. The two adds and the point delete run inside a transaction, roll back on failure and
 * rethrow the failure as a DCException.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// GridMeasureの操作クラス
    /// </summary>
    public class GridMeasureControl
    {
        #region << All >>
        #region << Public GridMeasurePnts >>
        /// <summary>
        /// GridMeasurePntsをDbに登録します
        /// </summary>
        /// <param name="gridMeasurePnts"></param>
        /// <returns>成功 true</returns>
        public static bool AddToDBGridMeasurePnts(BaseDataCenter instance, GridMeasurePnts gridMeasurePnts)
        {
            // Stays false when instance or the set is null, so the caller gets false rather than
            // an exception.
            bool ret = false;

            try
            {
                if (instance != null && gridMeasurePnts != null)
                {
                    // The insert runs inside its own transaction, and the result of AddToDB is
                    // what the caller gets back.
                    instance.DBConnection.BeginTransaction();
                    ret = gridMeasurePnts.DbGridMeasurePnts.AddToDB(instance.DBConnection);
                    instance.DBConnection.CommitTransaction();
                }
            }
            catch (DCException err)
            {
                // Rolls back the transaction begun above, then passes the same DCException on to
                // the caller.
                instance.DBConnection.RollBackTransaction();
                throw err;
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();
                // Any other exception type is replaced by a DCException carrying ErrorAddToDB
                // after the rollback.
                throw new DCException(DCException.IDType.ErrorAddToDB);
            }

            return ret;
        }

        /// <summary>
        /// GridMeasurePntsを更新します
        /// </summary>
        /// <param name="gridMeasurePnts"></param>
        /// <returns>成功 true</returns>
        public static bool UpdateToDBGridMeasurePnts(BaseDataCenter instance, GridMeasurePnts gridMeasurePnts)
        {
            bool ret = false;

            if (instance != null && gridMeasurePnts != null)
            {
                // Unlike the add, no transaction is opened here; the update runs directly on the
                // connection and its result is returned.
                ret = gridMeasurePnts.DbGridMeasurePnts.UpdateToDB(instance.DBConnection);
            }

            return ret;
        }

        /// <summary>
        /// GridMeasurePntsをDBから取得します
        /// </summary>
        /// <param name="gridMeasurePntsID"></param>
        /// <returns>GridMeasurePnts</returns>
        public static GridMeasurePnts SearchDBGridMeasurePnts(BaseDataCenter instance, int gridMeasurePntsID)
        {

            // An ID of zero or below is treated as not found, and the database is not queried.
            if (instance != null && gridMeasurePntsID > 0)
            {
                DbGridMeasurePnts dbGridMeasurePnts = DbGridMeasurePnts.SearchDB(instance.DBConnection, gridMeasurePntsID);

                if (dbGridMeasurePnts != null)
                {
                    return Convert(dbGridMeasurePnts);
                }
            }

            return null;
        }

        /// <summary>
        /// Replaces the empty DbGridMeasurePnts that the GridMeasurePnts constructor creates with
        /// the given row, so the wrapper's properties read that row; null input gives null.
        /// </summary>
        private static GridMeasurePnts Convert(DbGridMeasurePnts input)
        {
            if (input != null)
            {
                GridMeasurePnts gridMeasurePnts = new GridMeasurePnts();
                gridMeasurePnts.DbGridMeasurePnts = input;
                return gridMeasurePnts;
            }

            return null;
        }

        /// <summary>
        /// GridMeasurePntsを名前で DBから取得します
        /// </summary>
        /// <param name="name"></param>
        /// <returns>GridMeasurePnts</returns>
        public static GridMeasurePnts SearchDBGridMeasurePntsByName(BaseDataCenter instance, string name)
        {
            // A null or empty name returns null at once, with no database call.
            if (instance != null && !String.IsNullOrEmpty(name))
            {
                List<DbGridMeasurePnts> searchList = DbGridMeasurePnts.SearchDbByName(instance.DBConnection, name);

                if (searchList != null)
                {
                    // When several sets share the name, only the first entry of the search result
                    // is returned.
                    return Convert(searchList[0]);
                }
            }

            return null;
        }

        /// <summary>
        /// 削除フラグをつけます
        /// </summary>
        /// <param name="gridMeasurePntsID"></param>
        /// <returns>成功 true</returns>
        public static bool DeleteFromDBGridMeasurePnts(BaseDataCenter instance, int gridMeasurePntsID)
        {
            // A non-positive ID gives false with no database call; otherwise the result of
            // DeleteRelatedDataFromDB is returned, and no transaction is opened here.
            if (instance != null && gridMeasurePntsID > 0)
            {
                return DbGridMeasurePnts.DeleteRelatedDataFromDB(instance.DBConnection, gridMeasurePntsID);
            }

            return false;
        }

        /// <summary>
        /// データベースからGridMeasurePnts一覧を取得します。
        /// </summary>
        /// <returns>成功　GridMeasurePnts　失敗　null</returns>
        public static List<GridMeasurePnts> GetGridMeasurePntsListFromDB(BaseDataCenter instance)
        {
            if (instance != null)
            {
                // Forwards to the connection overload, so both overloads return the same list for
                // the same database.
                return GetGridMeasurePntsListFromDB(instance.DBConnection);
            }

            return null;
        }

        /// <summary>
        /// データベースからGridMeasurePnts一覧を取得します。
        /// </summary>
        /// <returns>成功　GridMeasurePnts　失敗　null</returns>
        public static List<GridMeasurePnts> GetGridMeasurePntsListFromDB(DBConnection connection)
        {
            // Stays null until the first row is seen, so an empty result gives null rather than an
            // empty list, and callers must check for null.
            List<GridMeasurePnts> _gridMeasurePntsList = null;
            if (connection != null)
            {
                List<DbGridMeasurePnts> dbGridMeasurePntsList = DbGridMeasurePnts.GetGridMeasurePntsListFromDB(connection);

                if (dbGridMeasurePntsList != null)
                {
                    foreach (DbGridMeasurePnts item in dbGridMeasurePntsList)
                    {
                        if (_gridMeasurePntsList == null)
                        {
                            _gridMeasurePntsList = new List<GridMeasurePnts>();
                        }
                        _gridMeasurePntsList.Add(Convert(item));
                    }
                }
            }

            return _gridMeasurePntsList;
        }

        #endregion
        #region << Public GridMeasurePnt >>
        /// <summary>
        /// GridMeasurePntをDbに登録します
        /// </summary>
        /// <param name="rawData"></param>
        /// <returns>成功 true</returns>
        public static bool AddToDBGridMeasurePnt(BaseDataCenter instance, Station station, GridMeasurePnt gridMeasurePnt,
            SurveyCoordinate coordinate, TSRawData rawData)
        {
            // Stays false when any of station, point, coordinate or raw data is null; in that case
            // the transaction is still opened and committed, with no writes.
            bool ret = false;

            try
            {
                // A null instance returns before BeginTransaction, so no transaction is opened and
                // the catch blocks are not reached.
                if (instance == null)
                {
                    return false;
                }

                instance.DBConnection.BeginTransaction();

                if (station != null && gridMeasurePnt != null && coordinate != null && rawData != null)
                {
                    SurveyCoordinate tmpCoord = coordinate;
                    // Before it is stored, the coordinate gets two OR-ed type flags, grid measure
                    // point and invisible point, and is marked as recorded by grid measure from
                    // measured data.
                    tmpCoord.Type = SurveyCoordinate.PointType.GridMsrPoint | SurveyCoordinate.PointType.InvisiblePoint;

                    tmpCoord.RecordedFunction = SurveyCoordinate.RecordedFunctionT.GridMeasure;
                    tmpCoord.DataSource = SurveyCoordinate.DataSourceT.Measure;
                    // The coordinate is stored before the raw data; its CoordID is then used to
                    // read back its DB row and to link the raw data to it.
                    CoordinateControl.AddToDB_Coordinate(instance, tmpCoord);
                    DbCoordinate dbcoor = DbCoordinate.SearchDB(instance.DBConnection, tmpCoord.CoordID);

                    TSRawData tmpRawData = rawData;
                    tmpRawData.StationID = station.StationID;
                    tmpRawData.CoordID = tmpCoord.CoordID;
                    // PointID is copied only when the coordinate row was found and has a
                    // point-control record; otherwise the raw data keeps the PointID it already
                    // had.
                    if (dbcoor != null && dbcoor.PointCtrl != null)
                    {
                        tmpRawData.PointID = dbcoor.PointCtrl.PointID;
                    }
                    // The point name and then the raw record are stored for the station passed in,
                    // and the grid point is then linked to that raw data through TSRawID.
                    RawDataControl.AddToDB_PointName(instance, tmpRawData);
                    RawDataControl.AddToDB_TSRawData(instance, station, tmpRawData);

                    gridMeasurePnt.DbGridMeasurePnt.TSRawID = tmpRawData.TSRawID;
                    // The grid point is tied to total-station data only: GPSRawID is cleared
                    // before the insert.
                    gridMeasurePnt.DbGridMeasurePnt.GPSRawID = null;
                    ret = gridMeasurePnt.DbGridMeasurePnt.AddToDB(instance.DBConnection);

                }
                instance.DBConnection.CommitTransaction();
            }
            catch (DCException err)
            {
                instance.DBConnection.RollBackTransaction();
                throw err;
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();
                // Other exception types surface as a DCException carrying ErrorAddToDB after
                // rollback.
                throw new DCException(DCException.IDType.ErrorAddToDB);
            }

            return ret;
        }

        /// <summary>
        /// GridMeasurePntを更新します
        /// </summary>
        /// <param name="gridMeasurePnt"></param>
        /// <returns>成功 true</returns>
        public static bool UpdateToDBGridMeasurePnt(BaseDataCenter instance, GridMeasurePnt gridMeasurePnt)
        {
            bool ret = false;

            if (instance != null && gridMeasurePnt != null)
            {
                // No transaction is opened here, and only the grid point row is updated, not its
                // coordinate or raw data.
                ret = gridMeasurePnt.DbGridMeasurePnt.UpdateToDB(instance.DBConnection);
            }

            return ret;
        }

        /// <summary>
        /// GridMeasurePntをDBから取得します
        /// </summary>
        /// <param name="gridMeasurePntID"></param>
        /// <returns>GridMeasurePnt</returns>
        public static GridMeasurePnt SearchDBGridMeasurePnt(BaseDataCenter instance, int gridMeasurePntID)
        {

            // A non-positive ID gives null. The returned point does not have its coordinate
            // loaded; only the list method below loads coordinates.
            if (instance != null && gridMeasurePntID > 0)
            {
                DbGridMeasurePnt dbGridMeasurePnt = DbGridMeasurePnt.SearchDB(instance.DBConnection, gridMeasurePntID);

                if (dbGridMeasurePnt != null)
                {
                    return Convert(dbGridMeasurePnt);
                }
            }

            return null;
        }

        /// <summary>
        /// Same wrapping as the set overload: the input replaces the constructor's empty row, while
        /// Coordinate stays an empty SurveyCoordinate and DbCoordinate stays null.
        /// </summary>
        private static GridMeasurePnt Convert(DbGridMeasurePnt input)
        {
            if (input != null)
            {
                GridMeasurePnt gridMeasurePnt = new GridMeasurePnt();
                gridMeasurePnt.DbGridMeasurePnt = input;

                return gridMeasurePnt;
            }

            return null;
        }



        /// <summary>
        /// 削除フラグをつけます
        /// </summary>
        /// <param name="gridMeasurePntID"></param>
        public static void DeleteFromDBGridMeasurePnt(BaseDataCenter instance, int gridMeasurePntID)
        {
            try
            {
                // A null instance or a non-positive ID returns quietly, before any transaction
                // starts.
                if (instance == null || gridMeasurePntID <= 0)
                {
                    return;
                }

                instance.DBConnection.BeginTransaction();

                // The point row is read first because its TSRawID is still needed after the row is
                // deleted.
                DbGridMeasurePnt dbGridMeasurePnt = DbGridMeasurePnt.SearchDB(instance.DBConnection, gridMeasurePntID);

                if (dbGridMeasurePnt != null)
                {
                    dbGridMeasurePnt.DeleteFromDB(instance.DBConnection);

                    // A point with no TSRawID loses only its own row; otherwise its raw data, and
                    // that raw data's coordinate, are removed too.
                    if (dbGridMeasurePnt.TSRawID != null)
                    {
                        DbTSRawData dbRawData = DbTSRawData.SearchDB(instance.DBConnection, (Int32)dbGridMeasurePnt.TSRawID);
                        // The flag passed to DeleteFromDB is false when the raw data belongs to
                        // the data center's current station, and true otherwise.
                        if (dbRawData.StationID == instance.CurrentStation.StationID)
                        {
                            dbRawData.DeleteFromDB(instance.DBConnection, false);
                        }
                        else
                        {
                            dbRawData.DeleteFromDB(instance.DBConnection, true);
                        }
                        if (dbRawData.CoordID != null)
                        {
                            // The coordinate is removed from the global in-memory list before its
                            // row is deleted, so the list does not keep a coordinate that is gone
                            // from the database.
                            CoordinateControl.RemoveFromGlobalList(instance, (Int32)dbRawData.CoordID);
                            DbCoordinate.DeleteFromDB(instance.DBConnection, (Int32)dbRawData.CoordID);
                        }
                    }
                }
                instance.DBConnection.CommitTransaction();
            }
            catch (DCException err)
            {
                instance.DBConnection.RollBackTransaction();
                throw err;
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();
                // Any other failure becomes a DCException carrying ErrorDeleteToDB after rollback.
                throw new DCException(DCException.IDType.ErrorDeleteToDB);
            }
        }

        /// <summary>
        /// GridMeasureのリストをDBから取得します。
        /// </summary>
        /// <param name="gridMeasurePntsID"></param>
        /// <returns>成功　GridMeasure　失敗　null</returns>
        public static List<GridMeasurePnt> GetGridMeasurePntListFromDB(BaseDataCenter instance, int gridMeasurePntsID)
        {
            // A null instance or a non-positive set ID gives null.
            if (instance != null && gridMeasurePntsID > 0)
            {
                return GetGridMeasurePntListFromDB(instance.DBConnection, gridMeasurePntsID);
            }

            return null;
        }
        /// <summary>
        /// Loads every point of a set and follows each point's TSRawID to its raw data, then the
        /// raw data's CoordID to the coordinate row. A point with a missing link at any step is
        /// still listed, keeping the empty default Coordinate. Null rows are skipped, and a result
        /// with no non-null rows gives null.
        /// </summary>
        public static List<GridMeasurePnt> GetGridMeasurePntListFromDB(DBConnection connection, int gridMeasurePntsID)
        {
            if (connection != null && gridMeasurePntsID > 0)
            {
                List<DbGridMeasurePnt> dbGridMeasurePntList = DbGridMeasurePnt.GetGridMeasurePntListFromDB(connection, gridMeasurePntsID);

                if (dbGridMeasurePntList != null)
                {
                    List<GridMeasurePnt> gridMeasurePntList = null;
                    for (int i = 0; i < dbGridMeasurePntList.Count; i++)
                    {
                        DbGridMeasurePnt dbGridMeasurePnt = dbGridMeasurePntList[i];
                        if (dbGridMeasurePnt != null)
                        {
                            if (gridMeasurePntList == null)
                            {
                                gridMeasurePntList = new List<GridMeasurePnt>();
                            }
                            GridMeasurePnt gridMeasurePnt = Convert(dbGridMeasurePnt);
                            // TSRawID is nullable; a grid point stored with no total-station ID
                            // has no raw data here. Coordinates are only loaded through
                            // the raw data.
                            DbTSRawData dbRawData = dbGridMeasurePnt.TSRawID != null ? DbTSRawData.SearchDB(connection, (Int32)dbGridMeasurePnt.TSRawID) : null;
                            if (dbRawData != null && dbRawData.CoordID != null)
                            {
                                // CoordID is also nullable, so raw data with no coordinate is
                                // skipped above.
                                gridMeasurePnt.DbCoordinate = DbCoordinate.SearchDB(connection, (Int32)dbRawData.CoordID);
                                // DbCoordinate has already been assigned even if the search
                                // returned null, so a missing row leaves it null.
                                if (gridMeasurePnt.DbCoordinate != null)
                                {
                                    // Coordinate is replaced only when the row was found; a
                                    // missing row leaves the empty default SurveyCoordinate in
                                    // place.
                                    SurveyCoordinate survCoord = CoordinateControl.ConvertToSurveyCoordinate(gridMeasurePnt.DbCoordinate);
                                    gridMeasurePnt.Coordinate = survCoord;
                                }
                            }
                            gridMeasurePntList.Add(gridMeasurePnt);
                        }
                    }
                    return gridMeasurePntList;
                }
            }

            return null;
        }

        /// <summary>
        /// GridMeasurePntの数をDBから取得します
        /// </summary>
        /// <param name="gridMeasurePntsID"></param>
        /// <returns>GridMeasurePntの数</returns>
        public static int GetGridMeasurePntCountFromDB(BaseDataCenter instance, int gridMeasurePntsID)
        {

            if (instance != null && gridMeasurePntsID > 0)
            {
                // The count comes straight from the DB layer; a null instance or a non-positive ID
                // gives 0.
                return DbGridMeasurePnt.GetGridMeasurePntCountFromDB(instance.DBConnection, gridMeasurePntsID);
            }

            return 0;
        }


        /// <summary>
        /// DbCoordinateListをDBから取得します
        /// </summary>
        /// <param name="gridMeasurePntsID"></param>
        /// <returns>DbCoordinateList</returns>
        public static List<DbCoordinate> GetDbCoordinateListFromDB(DBConnection connection, int gridMeasurePntsID)
        {
            // Built on GetGridMeasurePntListFromDB, so every point costs a raw-data lookup and a
            // coordinate lookup, and the order follows the point list.
            List<DbCoordinate> dbCoordinateList = null;
            if (connection != null && gridMeasurePntsID > 0)
            {
                List<GridMeasurePnt> gridMeasurePntList = GetGridMeasurePntListFromDB(connection, gridMeasurePntsID);
                if (gridMeasurePntList != null)
                {
                    foreach (GridMeasurePnt item in gridMeasurePntList)
                    {
                        if (dbCoordinateList == null)
                        {
                            dbCoordinateList = new List<DbCoordinate>();
                        }
                        // item.DbCoordinate is added even when it is null, so there is one entry
                        // per listed point, and points with no linked coordinate give null
                        // entries.
                        dbCoordinateList.Add(item.DbCoordinate);
                    }
                }

                // Null when the set has no listed points.
                return dbCoordinateList;
            }

            return null;
        }

        #endregion // << Public GridMeasurePnt >>

        #endregion // << All >>
    }
}
