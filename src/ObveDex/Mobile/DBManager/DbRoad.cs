using ObveDex.Mobile.DBManager.Tables;
using System;
using System.Collections.Generic;

namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// DbRoad : TblRoad
	/// </summary>
	public class DbRoad
	{
		/// <summary>
		/// Every property reads and writes this row, so the wrapper and row share state.
		/// </summary>
		private TblRoad tblRoadField;

		/// <summary>
		/// 抓取道路編號
		/// </summary>
		public Int32 RoadID
		{
			get { return tblRoadField.RoadID; }
			// The road key is set only inside this assembly, keeping callers from pointing the
			// object at another row.
			internal set { tblRoadField.RoadID = value; }
		}

		/// <summary>
		/// 抓取或設定道路控制線編號
		/// </summary>
		public String RouteName
		{
			get { return tblRoadField.RouteName; }
			set { tblRoadField.RouteName = value; }
		}

		/// <summary>
		/// 抓取或設定道路分類
		/// </summary>
		public String Classification
		{
			get { return tblRoadField.Classification; }
			set { tblRoadField.Classification = value; }
		}

		/// <summary>
		/// 抓取或設定設計時速(NULLABLE)
		/// </summary>
		public Nullable<Int32> DesignSpeed
		{
			get { return tblRoadField.DesignSpeed; }
			set { tblRoadField.DesignSpeed = value; }
		}

		/// <summary>
		/// 抓取或設定道路交通量(NULLABLE)
		/// </summary>
		public Nullable<Int32> TrafficVolume
		{
			get { return tblRoadField.TrafficVolume; }
			set { tblRoadField.TrafficVolume = value; }
		}

		/// <summary>
		/// 抓取或設定座標系統編號(NULLABLE)
		/// </summary>
		public Nullable<Int32> CrsID
		{
			get { return tblRoadField.CrsID; }
			set { tblRoadField.CrsID = value; }
		}


		/// <summary>
		/// 預設建構函式。
		/// </summary>
		public DbRoad()
		{
			tblRoadField = new TblRoad();
		}

		/// <summary>
		/// 彌補無法傳入型別不一致的參數之缺陷。
		/// </summary>
		/// <param name="tblRoad"></param>
		internal DbRoad(TblRoad tblRoad)
		{
			// The row passed in is kept by reference, not copied.
			this.tblRoadField = tblRoad;
		}

		/// <summary>
		/// 由 DB 中讀取指定之 ID。
		/// </summary>
		/// <param name="dbConnection">指定資料庫。</param>
		/// <param name="id">指定 ID。</param>
		/// <returns>成功或失敗。</returns>
		public Boolean ReadFromDB(DBConnection dbConnection, Int32 id)
		{
			// A missing ID leaves the held row unchanged and returns false.
			TblRoad tblRoad = TblRoad.ReadFromDB(dbConnection, id);
			if (tblRoad != null)
			{
				tblRoadField = tblRoad;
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
		public static DbRoad SearchDB(DBConnection dbConnection, Int32 id)
		{
			// Returns null, not an empty object, when no road has this ID.
			DbRoad dbRoad = null;

			TblRoad tblRoad = TblRoad.ReadFromDB(dbConnection, id);
			if (tblRoad != null)
			{
				dbRoad = new DbRoad(tblRoad);
			}

			return (dbRoad);
		}

		/// <summary>
		/// 將本物件新增到 DB 中。
		/// </summary>
		/// <param name="dbConnection">指定的 DB(由現有的連線中取得更佳)。</param>
		public void AddToDB(DBConnection dbConnection)
		{
			tblRoadField.AddToDB(dbConnection);
		}

		/// <summary>
		/// 批次寫入物件列表至 DB 中。
		/// </summary>
		/// <param name="dbConnection">指定的資料庫(由現有的連線中取得更佳)。</param>
		/// <param name="list">指定的物件列表。</param>
		public static void AddToDB(DBConnection dbConnection, List<DbRoad> list)
		{
			// The list must not be null; its wrapped rows go to the batch insert as they are.
			List<TblRoad> tblRoadList = new List<TblRoad>(list.Count);
			foreach (DbRoad dbRoad in list)
			{
				tblRoadList.Add(dbRoad.tblRoadField);
			}

			TblRoad.AddToDB(dbConnection, tblRoadList);
		}

		/// <summary>
		/// 更新本物件之資料。
		/// </summary>
		/// <param name="dbConnection">指定的 DB。</param>
		public void UpdateToDB(DBConnection dbConnection)
		{
			tblRoadField.UpdateToDB(dbConnection);
		}

        public void DeleteFromDB(DBConnection dbConnection)
        {
            // No reference check is made here; unlike the control point delete, a blocked delete
            // throws to the caller.
            tblRoadField.DeleteFromDB(dbConnection);
        }

        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            TblRoad.DeleteFromDB(dbConnection, id);
        }
	}
}
