/*
 * Wraps one cross-section coordinate measurement point record, held in a TblXSecCoordMeasurePnt,
 * and exposes its fields, its create, read, update and delete calls, and several lookups. Instance
 * methods and property accessors forward straight to the wrapped table object, so the wrapper
 * keeps no state beyond that reference. Lookups either go through the table class's SearchDB with
 * a condition string and wrap each result, or run their own SQL joins against the TS and GPS raw
 * data tables and read rows back through the table object's reader-based ReadFromDB. Every query
 * that builds its own command joins the connection's transaction when one is open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlServerCe;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager
{
    public class DbXSecCoordMeasurePnt
    {
        /// <summary>
        /// The wrapped table record that every property reads and writes through, so it must not be
        /// null; the public constructor creates one, and the internal constructor stores whatever
        /// it is given.
        /// </summary>
        private TblXSecCoordMeasurePnt tblXSecCoordMeasurePntField;

        /// <summary>
        /// 断面测定坐标点主键
        /// </summary>
        public int XSecCoordMsrPntID
        {
            get { return tblXSecCoordMeasurePntField.XSecCoordMsrPntID; }
            // Internal setter: outside this assembly the key can be read but not changed.
            internal set { tblXSecCoordMeasurePntField.XSecCoordMsrPntID = value; }
        }

        /// <summary>
        /// 全站仪测定结果主键(外键)
        /// </summary>
        public int? TSRawID
        {
            // Nullable, so a point can hold a TS reading key, a GPS reading key, or neither;
            // SearchDbByTSRawID and SearchDbByGPSRawID look up by these columns.
            get { return tblXSecCoordMeasurePntField.TSRawID; }
            set { tblXSecCoordMeasurePntField.TSRawID = value; }
        }

        /// <summary>
        /// GPS测定结果主键(外键)
        /// </summary>
        public int? GPSRawID
        {
            get { return tblXSecCoordMeasurePntField.GPSRawID; }
            set { tblXSecCoordMeasurePntField.GPSRawID = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Note
        {
            get { return tblXSecCoordMeasurePntField.Note; }
            set { tblXSecCoordMeasurePntField.Note = value; }
        }

        /// <summary>
        /// Starts from a new, unsaved table record; call AddToDB to store it.
        /// </summary>
        public DbXSecCoordMeasurePnt()
        {
            tblXSecCoordMeasurePntField = new TblXSecCoordMeasurePnt();
        }

        /// <summary>
        /// Wraps the given record without copying it, so changes made through this wrapper change
        /// that same record.
        /// </summary>
        internal DbXSecCoordMeasurePnt(TblXSecCoordMeasurePnt tblXSecCoordMeasurePnt)
        {
            this.tblXSecCoordMeasurePntField = tblXSecCoordMeasurePnt;
        }

        /// <summary>
        /// 读取数据库信息
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        /// <param name="id">主键值</param>
        /// <returns>读取成功返回true，失败返回false</returns>
        public bool ReadFromDB(DBConnection dbConnection, int id)
        {
            // On success the wrapped record is replaced wholesale; when no row has this key, the
            // current record is left as it was and false is returned.
            TblXSecCoordMeasurePnt tblXSecCoordMeasurePnt = TblXSecCoordMeasurePnt.ReadFromDB(dbConnection, id);
            if (tblXSecCoordMeasurePnt != null)
            {
                tblXSecCoordMeasurePntField = tblXSecCoordMeasurePnt;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 从数据库中查询对应的断面测定坐标点信息
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        /// <param name="id">断面测定坐标点主键</param>
        /// <returns>如果存在，返回DbXSecCoordMeasurePnt对象，否则返回null</returns>
        public static DbXSecCoordMeasurePnt SearchDB(
            DBConnection dbConnection,
            int id
            )
        {
            DbXSecCoordMeasurePnt dbXSecCoordMeasurePnt = null;

            // Returns null rather than an empty wrapper when no row has this key.
            TblXSecCoordMeasurePnt tblXSecCoordMeasurePnt = TblXSecCoordMeasurePnt.ReadFromDB(dbConnection, id);
            if (tblXSecCoordMeasurePnt != null)
            {
                dbXSecCoordMeasurePnt = new DbXSecCoordMeasurePnt(tblXSecCoordMeasurePnt);
            }

            return dbXSecCoordMeasurePnt;
        }

        /// <summary>
        /// 新增记录到数据库中
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        public void AddToDB(DBConnection dbConnection)
        {
            tblXSecCoordMeasurePntField.AddToDB(dbConnection);
        }

        /// <summary>
        /// 批量新增记录到数据库中
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        /// <param name="list">断面测定坐标点列表</param>
        public static void AddToDB(DBConnection dbConnection, List<DbXSecCoordMeasurePnt> list)
        {
            // Collects the wrapped table objects themselves, not copies, so anything the batch
            // insert writes back onto them is visible through each wrapper.
            List<TblXSecCoordMeasurePnt> tblList = new List<TblXSecCoordMeasurePnt>(list.Count);

            foreach (DbXSecCoordMeasurePnt dbXSecCoordMeasurePnt in list)
            {
                tblList.Add(dbXSecCoordMeasurePnt.tblXSecCoordMeasurePntField);
            }

            TblXSecCoordMeasurePnt.AddToDB(dbConnection, tblList);
        }

        /// <summary>
        /// 更新数据库对应记录
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        public void UpdateToDB(DBConnection dbConnection)
        {
            tblXSecCoordMeasurePntField.UpdateToDB(dbConnection);
        }

        /// <summary>
        /// 从数据库中删除对应记录
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        public void DeleteFromDB(DBConnection dbConnection)
        {
            tblXSecCoordMeasurePntField.DeleteFromDB(dbConnection);
        }

        /// <summary>
        /// 从数据库中删除断面测定坐标点
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        /// <param name="id">主键值</param>
        public static void DeleteFromDB(
            DBConnection dbConnection,
            int id
            )
        {
            // Deletes by key without loading the record; any wrapper that still holds that record
            // is not changed.
            TblXSecCoordMeasurePnt.DeleteFromDB(dbConnection, id);
        }

        /// <summary>
        /// 根据查询条件查询断面测定坐标点
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        /// <param name="searchCondition">查询条件（不含'WHERE'）</param>
        /// <returns>返回断面测定坐标点列表</returns>
        internal static List<DbXSecCoordMeasurePnt> SearchDB(
            DBConnection dbConnection,
            string searchCondition
            )
        {
            // Results are requested ordered by the primary key, so callers that take element 0 get
            // the lowest-numbered match. The condition is raw SQL placed after WHERE, for example
            // "TSRawID = 12".
            List<TblXSecCoordMeasurePnt> tblList = TblXSecCoordMeasurePnt.SearchDB(dbConnection, searchCondition, "XSecCoordMsrPntID");

            List<DbXSecCoordMeasurePnt> dbList = new List<DbXSecCoordMeasurePnt>(tblList.Count);

            foreach (TblXSecCoordMeasurePnt tblXSecCoordMeasurePnt in tblList)
            {
                dbList.Add(new DbXSecCoordMeasurePnt(tblXSecCoordMeasurePnt));
            }

            return dbList;
        }

        /// <summary>
        /// 查询所有断面测定坐标点
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        /// <returns>返回断面测定坐标点列表</returns>
        public static List<DbXSecCoordMeasurePnt> GetMeasurePntListFromDB(
            DBConnection dbConnection
            )
        {
            // Passes null as the condition to the shared query path, which orders by primary key
            // like every list from SearchDB.
            return DbXSecCoordMeasurePnt.SearchDB(dbConnection, null);
        }

        /// <summary>
        /// 根据ts测定主键查询断面测定坐标点
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        /// <param name="tsRawID">ts测定主键</param>
        /// <returns>断面测定坐标点</returns>
        public static DbXSecCoordMeasurePnt SearchDbByTSRawID(
            DBConnection dbConnection,
            int tsRawID
            )
        {
            // For tsRawID 12 the condition is "TSRawID = 12". If several points reference the same
            // reading, only the lowest-keyed one is returned, and null is returned when none
            // match.
            List<DbXSecCoordMeasurePnt> dbXSecCoordMeasurePntList = DbXSecCoordMeasurePnt.SearchDB(dbConnection, "TSRawID = " + tsRawID.ToString());

            if (dbXSecCoordMeasurePntList.Count > 0)
                return dbXSecCoordMeasurePntList[0];
            else
                return null;
        }

        /// <summary>
        /// 根据GPS测定主键查询断面测定坐标点
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        /// <param name="gpsRawID">GPS测定主键</param>
        /// <returns>断面测定坐标点</returns>
        public static DbXSecCoordMeasurePnt SearchDbByGPSRawID(
           DBConnection dbConnection,
           int gpsRawID
           )
        {
            // Works like the TS lookup but on GPSRawID; for gpsRawID 7 the condition is "GPSRawID
            // = 7".
            List<DbXSecCoordMeasurePnt> dbXSecCoordMeasurePntList = DbXSecCoordMeasurePnt.SearchDB(dbConnection, "GPSRawID = " + gpsRawID.ToString());

            if (dbXSecCoordMeasurePntList.Count > 0)
                return dbXSecCoordMeasurePntList[0];
            else
                return null;
        }

        /// <summary>
        /// 根据坐标测定主键查询断面测定坐标点
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        /// <param name="coordID">坐标测定主键</param>
        /// <returns>断面测定坐标点</returns>
        public static DbXSecCoordMeasurePnt SearchDbByCoordID(
           DBConnection dbConnection,
           int coordID
           )
        {
            DbXSecCoordMeasurePnt dbXSecCoordMeasurePnt = null;

            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                // Finds points whose TS reading or GPS reading has this CoordID. The first SELECT
                // joins through TSRawData, the second through GPSRawData, and UNION merges the two
                // and drops duplicate rows. Both halves select only XSecCoordMeasurePnt columns,
                // so their row shapes match. There is no ORDER BY, so when several points qualify,
                // the database engine decides which row comes first.
                cmd.CommandText = string.Format("SELECT XSecCoordMeasurePnt.* FROM XSecCoordMeasurePnt INNER JOIN TSRawData ON XSecCoordMeasurePnt.TSRawID = TSRawData.TSRawID AND TSRawData.CoordID = {0} UNION SELECT XSecCoordMeasurePnt.* FROM XSecCoordMeasurePnt INNER JOIN GPSRawData ON XSecCoordMeasurePnt.GPSRawID = GPSRawData.GPSRawID AND GPSRawData.CoordID = {0}", coordID);

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    // Only the first row is read; null is returned when neither join matches.
                    if (reader.Read())
                    {
                        TblXSecCoordMeasurePnt tblXSecCoordMeasurePnt = new TblXSecCoordMeasurePnt();
                        tblXSecCoordMeasurePnt.ReadFromDB(reader);

                        dbXSecCoordMeasurePnt = new DbXSecCoordMeasurePnt(tblXSecCoordMeasurePnt);
                    }
                }
            }
            return dbXSecCoordMeasurePnt;
        }

        /// <summary>
        /// 根据测站主键（外键）查询断面测定坐标点
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        /// <param name="stationID">测站主键</param>
        /// <returns>断面测定坐标点列表</returns>
        public static List<DbXSecCoordMeasurePnt> SearchDbByStationID(
            DBConnection dbConnection,
            int stationID
        )
        {
            List<DbXSecCoordMeasurePnt> dbXSecCoordMeasurePntList = new List<DbXSecCoordMeasurePnt>();

            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                // The inner joins keep only points linked to a TS reading whose StationID equals
                // the argument, so points that have only a GPSRawID are not returned. The station
                // test sits in the join condition rather than a WHERE clause, which filters the
                // same way for inner joins.
                cmd.CommandText = "SELECT XSecCoordMeasurePnt.* FROM XSecCoordMeasurePnt INNER JOIN (TsRawData INNER JOIN Station ON Station.StationID = " + stationID.ToString() + " AND TsRawData.StationID = Station.StationID) ON TsRawData.TsRawID = XSecCoordMeasurePnt.TsRawID ORDER BY XSecCoordMsrPntID";

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    // Each row becomes a new table record inside a new wrapper; no matches give an
                    // empty list, not null.
                    while (reader.Read())
                    {
                        TblXSecCoordMeasurePnt tblXSecCoordMeasurePnt = new TblXSecCoordMeasurePnt();

                        tblXSecCoordMeasurePnt.ReadFromDB(reader);

                        dbXSecCoordMeasurePntList.Add(new DbXSecCoordMeasurePnt(tblXSecCoordMeasurePnt));
                    }
                }
            }
            return dbXSecCoordMeasurePntList;
        }

        /// <summary>
        /// 根据测站主键（外键）查询断面测定坐标点
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        /// <param name="stationID">测站主键</param>
        /// <param name="tsList">TS测定结果列表</param>
        /// <returns>断面测定坐标点列表</returns>
        public static List<DbXSecCoordMeasurePnt> SearchDbByStationID(
            DBConnection dbConnection,
            int stationID,
            out List<DbTSRawData> tsList
        )
        {
            List<DbXSecCoordMeasurePnt> dbXSecCoordMeasurePntList = new List<DbXSecCoordMeasurePnt>();
            // The out list is created before the query runs, so it is never null, even when no
            // rows match.
            tsList = new List<DbTSRawData>();

            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                // Uses the same joins as the other overload but also selects every TSRawData
                // column, so each row carries a point together with its TS reading.
                cmd.CommandText = "SELECT XSecCoordMeasurePnt.*, TSRawData.* FROM XSecCoordMeasurePnt INNER JOIN (TsRawData INNER JOIN Station ON Station.StationID = " + stationID.ToString() + " AND TsRawData.StationID = Station.StationID) ON TsRawData.TsRawID = XSecCoordMeasurePnt.TsRawID ORDER BY XSecCoordMsrPntID";

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        TblXSecCoordMeasurePnt tblXSecCoordMeasurePnt = new TblXSecCoordMeasurePnt();

                        tblXSecCoordMeasurePnt.ReadFromDB(reader);

                        dbXSecCoordMeasurePntList.Add(new DbXSecCoordMeasurePnt(tblXSecCoordMeasurePnt));

                        TblTSRawData tblTSRawData = new TblTSRawData();

                        // The same reader row is read a second time into a TS record, so tsList[i]
                        // is the TS reading that belongs to the returned point at index i.
                        tblTSRawData.ReadFromDB(reader);

                        tsList.Add(new DbTSRawData(tblTSRawData));
                    }
                }
            }
            return dbXSecCoordMeasurePntList;
        }
    }
}
