using ObveDex.Mobile.DBManager.Tables;
using System;
using System.Collections.Generic;

namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// DbSoItemInfo : TblSoItemInfo
	/// </summary>
	public class DbSoItemInfo
	{
		/// <summary>
		/// Each property forwards to this row, sharing its state.
		/// </summary>
		private TblSoItemInfo tblSoItemInfoField;

		/// <summary>
		/// 自訂點與座標已結合的編號(Primary Key)
		/// </summary>
		public Int32 ComposedPntID
		{
			get { return tblSoItemInfoField.ComposedPntID; }
			// The key has a public setter, so the caller sets the ID before adding.
			set { tblSoItemInfoField.ComposedPntID = value; }
		}

		/// <summary>
		/// 展點勾選
		/// </summary>
		public Boolean Checked
		{
			get { return tblSoItemInfoField.Checked; }
			set { tblSoItemInfoField.Checked = value; }
		}

		/// <summary>
		/// 已實測
		/// </summary>
		public Boolean Measured
		{
			get { return tblSoItemInfoField.Measured; }
			set { tblSoItemInfoField.Measured = value; }
		}

		/// <summary>
		/// 抓取或設定StakeOut編號(Nullable)
		/// </summary>
		public Nullable<Int32> SO_ID
		{
			get { return tblSoItemInfoField.SO_ID; }
			// DbStakeOut.DeleteFromDB sets this to null on every item of a deleted batch, so null
			// also marks items whose batch is gone.
			set { tblSoItemInfoField.SO_ID = value; }
		}

		/// <summary>
		/// 展點及實測屬性
		/// </summary>
		public Int32 Attributes
		{
			get { return tblSoItemInfoField.Attributes; }
			set { tblSoItemInfoField.Attributes = value; }
		}


		/// <summary>
		/// 預設建構函式。
		/// </summary>
		public DbSoItemInfo()
		{
			tblSoItemInfoField = new TblSoItemInfo();
		}

		/// <summary>
		/// 彌補無法傳入型別不一致的參數之缺陷。
		/// </summary>
		/// <param name="tblSoItemInfo"></param>
		internal DbSoItemInfo(TblSoItemInfo tblSoItemInfo)
		{
			// The row is kept by reference, not copied.
			this.tblSoItemInfoField = tblSoItemInfo;
		}

		/// <summary>
		/// 由 DB 中讀取指定之 ID。
		/// </summary>
		/// <param name="dbConnection">指定資料庫。</param>
		/// <param name="id">指定 ID。</param>
		/// <returns>成功或失敗。</returns>
		public Boolean ReadFromDB(DBConnection dbConnection, Int32 id)
		{
			// A miss keeps the current row and returns false.
			TblSoItemInfo tblSoItemInfo = TblSoItemInfo.ReadFromDB(dbConnection, id);
			if (tblSoItemInfo != null)
			{
				tblSoItemInfoField = tblSoItemInfo;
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
		public static DbSoItemInfo SearchDB(DBConnection dbConnection, Int32 id)
		{
			// Returns null when no item has this ID.
			DbSoItemInfo dbSoItemInfo = null;

			TblSoItemInfo tblSoItemInfo = TblSoItemInfo.ReadFromDB(dbConnection, id);
			if (tblSoItemInfo != null)
			{
				dbSoItemInfo = new DbSoItemInfo(tblSoItemInfo);
			}

			return (dbSoItemInfo);
		}

		/// <summary>
		/// 將本物件新增到 DB 中。
		/// </summary>
		/// <param name="dbConnection">指定的 DB(由現有的連線中取得更佳)。</param>
		public void AddToDB(DBConnection dbConnection)
		{
			tblSoItemInfoField.AddToDB(dbConnection);
		}

		/// <summary>
		/// 批次寫入物件列表至 DB 中。
		/// </summary>
		/// <param name="dbConnection">指定的資料庫(由現有的連線中取得更佳)。</param>
		/// <param name="list">指定的物件列表。</param>
        public static void AddToDB(DBConnection dbConnection, List<DbSoItemInfo> list)
		{
		    // The list must not be null; the wrapped rows are passed on as they are.
		    List<TblSoItemInfo> tblSoItemInfoList = new List<TblSoItemInfo>(list.Count);
			foreach (DbSoItemInfo dbSoItemInfo in list)
			{
				tblSoItemInfoList.Add(dbSoItemInfo.tblSoItemInfoField);
				
			}

            TblSoItemInfo.AddToDB(dbConnection, tblSoItemInfoList);
		}

		/// <summary>
		/// 更新本物件之資料。
		/// </summary>
		/// <param name="dbConnection">指定的 DB。</param>
		public void UpdateToDB(DBConnection dbConnection)
		{
			tblSoItemInfoField.UpdateToDB(dbConnection);
		}

        public void DeleteFromDB(DBConnection dbConnection)
        {
            tblSoItemInfoField.DeleteFromDB(dbConnection);
        }

        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            TblSoItemInfo.DeleteFromDB(dbConnection, id);
        }

        public static List<DbSoItemInfo> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            // The condition is used as raw SQL text.
            List<TblSoItemInfo> tblSoItemInfoList = TblSoItemInfo.SearchDB(dbConnection, searchCondition, null);
            List<DbSoItemInfo> dbSoItemInfoList = new List<DbSoItemInfo>(tblSoItemInfoList.Count);
            foreach (TblSoItemInfo tblSoItemInfo in tblSoItemInfoList)
            {
                dbSoItemInfoList.Add(new DbSoItemInfo(tblSoItemInfo));
            }

            return (dbSoItemInfoList);
        }

        /// <summary>
        /// 依展點批次檔編號由 DB 中讀取資料。
        /// </summary>
        /// <param name="dbConnection">指定的資料庫。</param>
        /// <param name="soID">展點批次檔編號。</param>
        /// <returns>讀取的資料。</returns>
        public static List<DbSoItemInfo> SearchDbBySO_ID(DBConnection dbConnection, Int32 soID)
        {
            // Items with a null SO_ID never match, so only items still tied to this batch come
            // back.
            return (SearchDB(dbConnection, "SO_ID = " + soID.ToString()));
        }
	}
}
