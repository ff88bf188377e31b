/*
 * Wraps one TblSoCoordItemInfo row object that holds a CoordID key, an optional SO_ID, and check,
 * measured and attribute values; every property forwards to it. Single rows are loaded by ID
 * through ReadFromDB or the static SearchDB. Inserts, updates and deletes go straight to
 * TblSoCoordItemInfo. SearchDbBySO_ID builds an equality condition and lists the matching entries
 * in the order TblSoCoordItemInfo.SearchDB returns them.
 */
using ObveDex.Mobile.DBManager.Tables;
using System;
using System.Collections.Generic;

namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// DbSoCoordItemInfo : TblSoCoordItemInfo
	/// </summary>
	public class DbSoCoordItemInfo
	{
		/// <summary>
		/// This is the one row object behind every property. Only ReadFromDB replaces it after
		/// construction.
		/// </summary>
		private TblSoCoordItemInfo tblSoCoordItemInfoField;

		/// <summary>
		/// 座標編號(Primary Key)
		/// </summary>
		public Int32 CoordID
		{
			get { return tblSoCoordItemInfoField.CoordID; }
		    // The key has a public setter, so callers anywhere can assign CoordID before AddToDB.
		    set { tblSoCoordItemInfoField.CoordID = value; }
		}

		/// <summary>
		/// 展點勾選
		/// </summary>
		public Boolean Checked
		{
			get { return tblSoCoordItemInfoField.Checked; }
			set { tblSoCoordItemInfoField.Checked = value; }
		}

		/// <summary>
		/// 已實測
		/// </summary>
		public Boolean Measured
		{
			get { return tblSoCoordItemInfoField.Measured; }
			set { tblSoCoordItemInfoField.Measured = value; }
		}

		/// <summary>
		/// 抓取及設定BatchStakeOut編號(Nullable)
		/// </summary>
		public Nullable<Int32> SO_ID
		{
			get { return tblSoCoordItemInfoField.SO_ID; }
			// A null SO_ID leaves the entry out of SearchDbBySO_ID, because an SQL equality test
			// never matches NULL.
			set { tblSoCoordItemInfoField.SO_ID = value; }
		}

		/// <summary>
		/// 展點及實測屬性
		/// </summary>
		public Int32 Attributes
		{
			get { return tblSoCoordItemInfoField.Attributes; }
			set { tblSoCoordItemInfoField.Attributes = value; }
		}


		/// <summary>
		/// 預設建構函式。
		/// </summary>
		public DbSoCoordItemInfo()
		{
			tblSoCoordItemInfoField = new TblSoCoordItemInfo();
		}

		/// <summary>
		/// 彌補無法傳入型別不一致的參數之缺陷。
		/// </summary>
		/// <param name="tblSoCoordItemInfo"></param>
		internal DbSoCoordItemInfo(TblSoCoordItemInfo tblSoCoordItemInfo)
		{
			// The given row object is adopted, not copied, so writes through this wrapper reach
			// that instance.
			this.tblSoCoordItemInfoField = tblSoCoordItemInfo;
		}

		/// <summary>
		/// 由 DB 中讀取指定之 ID。
		/// </summary>
		/// <param name="dbConnection">指定資料庫。</param>
		/// <param name="id">指定 ID。</param>
		/// <returns>成功或失敗。</returns>
		public Boolean ReadFromDB(DBConnection dbConnection, Int32 id)
		{
			TblSoCoordItemInfo tblSoCoordItemInfo = TblSoCoordItemInfo.ReadFromDB(dbConnection, id);
			if (tblSoCoordItemInfo != null)
			{
				// The row object is replaced only when a row was found; on false the earlier
				// values remain.
				tblSoCoordItemInfoField = tblSoCoordItemInfo;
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
		public static DbSoCoordItemInfo SearchDB(DBConnection dbConnection, Int32 id)
		{
			DbSoCoordItemInfo dbSoCoordItemInfo = null;

			TblSoCoordItemInfo tblSoCoordItemInfo = TblSoCoordItemInfo.ReadFromDB(dbConnection, id);
			if (tblSoCoordItemInfo != null)
			{
				dbSoCoordItemInfo = new DbSoCoordItemInfo(tblSoCoordItemInfo);
			}

			return (dbSoCoordItemInfo);
		}

		/// <summary>
		/// 將本物件新增到 DB 中。
		/// </summary>
		/// <param name="dbConnection">指定的 DB(由現有的連線中取得更佳)。</param>
		public void AddToDB(DBConnection dbConnection)
		{
			tblSoCoordItemInfoField.AddToDB(dbConnection);
		}

		/// <summary>
		/// 批次寫入物件列表至 DB 中。
		/// </summary>
		/// <param name="dbConnection">指定的資料庫(由現有的連線中取得更佳)。</param>
		/// <param name="list">指定的物件列表。</param>
        public static void AddToDB(DBConnection dbConnection, List<DbSoCoordItemInfo> list)
		{
		    List<TblSoCoordItemInfo> tblSoCoordItemInfoList = new List<TblSoCoordItemInfo>(list.Count);
			foreach (DbSoCoordItemInfo dbSoCoordItemInfo in list)
			{
				// The wrapped row objects themselves go into the list, in input order, for a
				// single batch insert.
				tblSoCoordItemInfoList.Add(dbSoCoordItemInfo.tblSoCoordItemInfoField);
				
			}

            TblSoCoordItemInfo.AddToDB(dbConnection, tblSoCoordItemInfoList);
		}

		/// <summary>
		/// 更新本物件之資料。
		/// </summary>
		/// <param name="dbConnection">指定的 DB。</param>
		public void UpdateToDB(DBConnection dbConnection)
		{
			tblSoCoordItemInfoField.UpdateToDB(dbConnection);
		}

        public void DeleteFromDB(DBConnection dbConnection)
        {
            tblSoCoordItemInfoField.DeleteFromDB(dbConnection);
        }

        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            TblSoCoordItemInfo.DeleteFromDB(dbConnection, id);
        }

        public static List<DbSoCoordItemInfo> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            // The condition string is forwarded unchanged with null as the third argument, and the
            // result is not re-sorted.
            List<TblSoCoordItemInfo> tblSoCoordItemInfoList = TblSoCoordItemInfo.SearchDB(dbConnection, searchCondition, null);
            List<DbSoCoordItemInfo> dbSoCoordItemInfoList = new List<DbSoCoordItemInfo>(tblSoCoordItemInfoList.Count);
            foreach (TblSoCoordItemInfo tblSoCoordItemInfo in tblSoCoordItemInfoList)
            {
                dbSoCoordItemInfoList.Add(new DbSoCoordItemInfo(tblSoCoordItemInfo));
            }

            return (dbSoCoordItemInfoList);
        }

        /// <summary>
        /// 依展點批次檔編號由 DB 中讀取資料。
        /// </summary>
        /// <param name="dbConnection">指定的資料庫。</param>
        /// <param name="soID">展點批次檔編號。</param>
        /// <returns>讀取的資料。</returns>
        public static List<DbSoCoordItemInfo> SearchDbBySO_ID(DBConnection dbConnection, Int32 soID)
        {
            // For soID 4 the condition is "SO_ID = 4"; entries whose SO_ID is null never match.
            return (SearchDB(dbConnection, "SO_ID = " + soID.ToString()));
        }
	}
}
