/*
 * Wraps one TblStakeOut row object for stake-out batches and forwards reads, inserts and updates
 * to TblStakeOut. Both DeleteFromDB overloads go through the static one. It first clears SO_ID on
 * every DbSoItemInfo that points at the batch, then removes the batch row, all inside one
 * transaction. Lookups by raw-data ID return the first matching row. The coordinate and station
 * lookups run their own SQL joins against TSRawData, GPSRawData and Station, join the connection's
 * open transaction if there is one, and fill row objects straight from the reader.
 */
using ObveDex.Mobile.DBManager.Tables;
using System;
using System.Collections.Generic;

namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// DbStakeOut : TblStakeOut
	/// </summary>
	public class DbStakeOut
	{
		/// <summary>
		/// All properties read and write this row object, and ReadFromDB replaces it only on
		/// success.
		/// </summary>
		private TblStakeOut tblStakeOutField;

		/// <summary>
		/// 展點批次檔編號(Primary Key)
		/// </summary>
		public Int32 SO_ID
		{
			get { return tblStakeOutField.SO_ID; }
            // The batch key can be assigned only inside this assembly.
            internal set { tblStakeOutField.SO_ID = value; }
		}

		/// <summary>
		/// 抓取或設定全測站儀原始資料編號
		/// </summary>
		public Nullable<Int32> TSRawID
		{
			get { return tblStakeOutField.TSRawID; }
			set { tblStakeOutField.TSRawID = value; }
		}

		/// <summary>
		/// 抓取或設定GPS原始資料編號
		/// </summary>
		public Nullable<Int32> GPSRawID
		{
			get { return tblStakeOutField.GPSRawID; }
			set { tblStakeOutField.GPSRawID = value; }
		}

		/// <summary>
		/// 展點或靶心資訊備註
		/// </summary>
		public String Note
		{
			get { return tblStakeOutField.Note; }
			set { tblStakeOutField.Note = value; }
		}


        /// <summary>
        /// 預設建構函式。
        /// </summary>
        public DbStakeOut()
        {
            tblStakeOutField = new TblStakeOut();
        }

        /// <summary>
        /// 彌補無法傳入型別不一致的參數之缺陷。
        /// </summary>
        /// <param name="tblStakeOut"></param>
        internal DbStakeOut(TblStakeOut tblStakeOut)
        {
            // The row object is kept by reference, so the reader-built rows in the search methods
            // become the wrappers' storage.
            this.tblStakeOutField = tblStakeOut;
        }

        /// <summary>
        /// 由 DB 中讀取指定之 ID。
        /// </summary>
        /// <param name="dbConnection">指定資料庫。</param>
        /// <param name="id">指定 ID。</param>
        /// <returns>成功或失敗。</returns>
        public Boolean ReadFromDB(DBConnection dbConnection, Int32 id)
        {
            TblStakeOut tblStakeOut = TblStakeOut.ReadFromDB(dbConnection, id);
            if (tblStakeOut != null)
            {
                // When no row is found, the method returns false and keeps the previous values.
                tblStakeOutField = tblStakeOut;
                return (true);
            }

            return (false);
        }

        /// <summary>
        /// 由 DB 中讀取指定之 ID。
        /// </summary>
        /// <param name="dbConnection">指定資料庫。</param>
        /// <param name="id">指定 ID。</param>
        /// <returns>成功 return 物件;反之 return null。</returns>
        public static DbStakeOut SearchDB(DBConnection dbConnection, Int32 id)
        {
            DbStakeOut dbStakeOut = null;

            TblStakeOut tblStakeOut = TblStakeOut.ReadFromDB(dbConnection, id);
            if (tblStakeOut != null)
            {
                dbStakeOut = new DbStakeOut(tblStakeOut);
            }

            return (dbStakeOut);
        }

        /// <summary>
        /// 將本物件新增到 DB 中。
        /// </summary>
        /// <param name="dbConnection">指定的 DB(由現有的連線中取得更佳)。</param>
        public void AddToDB(DBConnection dbConnection)
        {
            tblStakeOutField.AddToDB(dbConnection);
        }

        /// <summary>
        /// 批次寫入物件列表至 DB 中。
        /// </summary>
        /// <param name="dbConnection">指定的資料庫(由現有的連線中取得更佳)。</param>
        /// <param name="list">指定的物件列表。</param>
        public static void AddToDB(DBConnection dbConnection, List<DbStakeOut> list)
        {
            List<TblStakeOut> tblStakeOutList = new List<TblStakeOut>(list.Count);
            foreach (DbStakeOut dbStakeOut in list)
            {
                // The wrapped row objects are collected in input order and written by one
                // TblStakeOut.AddToDB call.
                tblStakeOutList.Add(dbStakeOut.tblStakeOutField);
            }

            TblStakeOut.AddToDB(dbConnection, tblStakeOutList);
        }

        /// <summary>
        /// 更新本物件之資料。
        /// </summary>
        /// <param name="dbConnection">指定的 DB。</param>
        public void UpdateToDB(DBConnection dbConnection)
        {
            tblStakeOutField.UpdateToDB(dbConnection);
        }

        /// <summary>
        /// 刪除物件。
        /// </summary>
        /// <param name="dbConnection">指定的 DB。</param>
        public void DeleteFromDB(DBConnection dbConnection)
        {
            // The instance delete goes through the static overload, so the item detaching and the
            // transaction apply here as well.
            DeleteFromDB(dbConnection, SO_ID);
        }

        /// <summary>
        /// 刪除物件。
        /// </summary>
        /// <param name="dbConnection">指定的 DB。</param>
        /// <param name="id">指定 ID。</param>
        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            // 更新：展點批次檔編號(from：DbSoItemInfo)
            List<DbSoItemInfo> soItemInfoList = DbSoItemInfo.SearchDbBySO_ID(dbConnection, id);
            // The item lookup above runs before the transaction starts. From here on, every SO_ID
            // update and the batch delete commit together or are rolled back together.
            dbConnection.BeginTransaction();
            try
            {
                foreach (DbSoItemInfo soItemInfo in soItemInfoList)
                {
                    // Items are unlinked, not deleted. For example, three items with SO_ID 4 each
                    // get SO_ID null and one UpdateToDB call before batch 4 is removed.
                    soItemInfo.SO_ID = null;
                    soItemInfo.UpdateToDB(dbConnection);
                }
                // The batch row is deleted only after its items are detached, so no DbSoItemInfo
                // row is left pointing at the removed SO_ID.
                TblStakeOut.DeleteFromDB(dbConnection, id);
                dbConnection.CommitTransaction();
            }
            catch
            {
                // Any exception undoes the item updates and the delete, then rethrows the original
                // exception to the caller.
                dbConnection.RollBackTransaction();
                throw;
            }
        }

        internal static List<DbStakeOut> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            List<TblStakeOut> tblStakeOutList = TblStakeOut.SearchDB(dbConnection, searchCondition, null);
            List<DbStakeOut> dbStakeOutList = new List<DbStakeOut>(tblStakeOutList.Count);
            foreach (TblStakeOut tblStakeOut in tblStakeOutList)
            {
                dbStakeOutList.Add(new DbStakeOut(tblStakeOut));
            }

            return (dbStakeOutList);
        }

        /// <summary>
        /// 由 DB 中讀取 DbStakeOut 列表。
        /// </summary>
        /// <param name="dbConnection">指定的資料庫。</param>
        /// <returns>讀取的資料。</returns>
        public static List<DbStakeOut> GetStakeOutListFromDB(DBConnection dbConnection)
        {
            // A null condition is passed unchanged to TblStakeOut.SearchDB.
            return (SearchDB(dbConnection, null));
        }

        /// <summary>
        /// 依全測站儀原始資料編號由 DB 中讀取資料。
        /// </summary>
        /// <param name="dbConnection">指定的資料庫。</param>
        /// <param name="tsRawID">全測站儀原始資料編號。</param>
        /// <returns>讀取的資料。</returns>
        public static DbStakeOut SearchDbByTSRawID(DBConnection dbConnection, Int32 tsRawID)
        {
            List<DbStakeOut> stakeOutList = SearchDB(dbConnection, "TSRawID = " + tsRawID.ToString());
            // Only the first element of the returned list is used, and null is returned when the
            // list is empty; further matches are ignored.
            return stakeOutList.Count == 0 ? null : stakeOutList[0];
        }

        /// <summary>
        /// 依GPS原始資料編號由 DB 中讀取資料。
        /// </summary>
        /// <param name="dbConnection">指定的資料庫。</param>
        /// <param name="gpsRawID">GPS原始資料編號。</param>
        /// <returns>讀取的資料。</returns>
        public static DbStakeOut SearchDbByGPSRawID(DBConnection dbConnection, Int32 gpsRawID)
        {
            List<DbStakeOut> stakeOutList = SearchDB(dbConnection, "GPSRawID = " + gpsRawID.ToString());
            return stakeOutList.Count == 0 ? null : stakeOutList[0];
        }

        public static DbStakeOut SearchDbByCoordID(DBConnection dbConnection, Int32 coordID)
        {
            DbStakeOut dbStakeOutByCoordID = null;
            using (System.Data.SqlServerCe.SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                // Attaching the open transaction makes the command run inside whatever transaction
                // BeginTransaction started on this connection.
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;
                // The first SELECT reaches batches through TS raw data with the given CoordID. The
                // second reaches them through GPS raw data with the same CoordID. UNION merges
                // both results and drops duplicate rows.
                string strCmd = "SELECT StakeOut.* FROM StakeOut INNER JOIN TSRawData ON StakeOut.TSRawID = TSRawData.TSRawID AND TSRawData.CoordID = {0}"
                    + " UNION SELECT StakeOut.* FROM StakeOut INNER JOIN GPSRawData ON StakeOut.GPSRawID = GPSRawData.GPSRawID AND GPSRawData.CoordID = {0}";
                // The placeholder {0} appears twice, and Format fills both with coordID. For
                // coordID 15, both joins test CoordID = 15.
                cmd.CommandText = string.Format(strCmd, coordID);
                using (System.Data.SqlServerCe.SqlCeDataReader reader = ObveDex.Mobile.DBManager.SqlCeCommandTool.ExecuteReader(cmd))
                {
                    // Only the first result row is read. Any further batches are ignored, and null
                    // is returned when the union is empty.
                    if (reader.Read())
                    {
                        TblStakeOut tblStakeOutByCoordID = new TblStakeOut();
                        // Fills the new row object from the reader's current row.
                        tblStakeOutByCoordID.ReadFromDB(reader);
                        dbStakeOutByCoordID = new DbStakeOut(tblStakeOutByCoordID);
                    }
                }
            }

            return dbStakeOutByCoordID;
        }

        public static List<DbStakeOut> SearchDbByStationID(DBConnection dbConnection, Int32 stationID)
        {
            List<DbStakeOut> sList = new List<DbStakeOut>();
            using (System.Data.SqlServerCe.SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;
                // Station is filtered to stationID, TsRawData is joined to that station, and
                // StakeOut is joined by TsRawID. Batches linked only through GPS raw data are
                // therefore absent, and rows come back ordered by SO_ID.
                cmd.CommandText = "SELECT StakeOut.* FROM StakeOut INNER JOIN (TsRawData INNER JOIN Station ON "
                    + "Station.StationID = " + stationID.ToString() + " AND TsRawData.StationID = Station.StationID)"
                    + " ON TsRawData.TsRawID = StakeOut.TsRawID ORDER BY SO_ID";
                using (System.Data.SqlServerCe.SqlCeDataReader reader = ObveDex.Mobile.DBManager.SqlCeCommandTool.ExecuteReader(cmd))
                {
                    // Each result row becomes one DbStakeOut. No rows gives an empty list, not
                    // null.
                    while (reader.Read())
                    {
                        TblStakeOut tblStakeOut = new TblStakeOut();
                        tblStakeOut.ReadFromDB(reader);
                        sList.Add(new DbStakeOut(tblStakeOut));
                    }
                }
            }
            return sList;
        }

        public static List<DbStakeOut> SearchDbByStationID(DBConnection dbConnection, Int32 stationID,
            out List<DbTSRawData> tsList)
        {
            List<DbStakeOut> sList = new List<DbStakeOut>();
            // The out list is created before the query runs, so it is an empty list rather than
            // null when nothing matches.
            tsList = new List<DbTSRawData>();
            using (System.Data.SqlServerCe.SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;
                // The same joins as the overload above are used, but both tables' columns are
                // selected so that each row carries a batch and its TS raw record.
                cmd.CommandText = "SELECT StakeOut.*, TSRawData.* FROM StakeOut INNER JOIN (TsRawData INNER JOIN Station ON "
                    + "Station.StationID = " + stationID.ToString() + " AND TsRawData.StationID = Station.StationID)"
                    + " ON TsRawData.TsRawID = StakeOut.TsRawID ORDER BY SO_ID";
                using (System.Data.SqlServerCe.SqlCeDataReader reader = ObveDex.Mobile.DBManager.SqlCeCommandTool.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        TblStakeOut tblStakeOut = new TblStakeOut();
                        tblStakeOut.ReadFromDB(reader);
                        sList.Add(new DbStakeOut(tblStakeOut));
                        TblTSRawData tblTSRawBase = new TblTSRawData();
                        // The same reader row is read a second time into the TS raw object. As a
                        // result, tsList[i] is the TSRawData row joined to sList[i], and both
                        // lists end with equal length.
                        tblTSRawBase.ReadFromDB(reader);
                        tsList.Add(new DbTSRawData(tblTSRawBase));
                    }
                }
            }
            return sList;
        }
    }
}
