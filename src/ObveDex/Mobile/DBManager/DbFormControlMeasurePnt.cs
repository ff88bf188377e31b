/*
 * Wraps one row of the FormControlMeasurePnt table so callers can read, add, update, delete and
 * search measurement point rows. Each instance holds a Tables.TblFormControlMeasurePnt object, and
 * the public properties expose its columns. Lookups by measure-points ID, cross section, target
 * point, raw-data ID or form ID build a WHERE condition string and go through the internal
 * SearchDB overload, which orders results by FCMsrPntID. Lookups by coordinate ID, point name and
 * the Count method run their own SQL, joining this table to the TS, GPS and import raw-data
 * tables. Every command they create joins the connection's current transaction when one is set.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Data.SqlTypes;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// 計画機管理の測定点情報。
	/// </summary>
	/// <remarks>DBのテーブル [FormControlMeasurePnt] と対応しています。</remarks>
	/// <seealso cref="DbFormControlMeasureData"/>
	public class DbFormControlMeasurePnt
	{
		/// <summary>
		/// [テーブル］FormControlMeasurePnt に対する操作処理をまとめたクラス。
		/// </summary>
		Tables.TblFormControlMeasurePnt tblFormControlMeasurePntField;

		/// <summary>
		/// ID
		/// </summary>
		public int FCMsrPntID
		{
			get
			{
				// Every property reads and writes straight through to the wrapped table object, so
				// a property change reaches the database only after AddToDB or UpdateToDB is
				// called.
				return tblFormControlMeasurePntField.FCMsrPntID;
			}
			// The setter is internal, so code outside this assembly can read the row ID but cannot
			// change it.
			internal set
			{
				tblFormControlMeasurePntField.FCMsrPntID = value;
			}
		}

		/// <summary>
		/// 測定点情報趣旨ID
		/// </summary>
		public int FCMsrPntsID
		{
			get
			{
				return tblFormControlMeasurePntField.FCMsrPntsID;
			}
			// FCMsrPntsID is the column that GetMeasurePntListFromDB, the two-argument
			// SearchDbByXSectionID and SearchDbByTargetPointID overloads, and the first
			// SearchDbByName overload filter on.
			set
			{
				tblFormControlMeasurePntField.FCMsrPntsID = value;
			}
		}

		/// <summary>
		/// 横断ID
		/// </summary>
		public int? XSectionID
		{
			get
			{
				// A row whose XSectionID is null never matches the SQL condition "XSectionID = n",
				// so both SearchDbByXSectionID overloads skip such rows.
				return tblFormControlMeasurePntField.XSectionID;
			}
			set
			{
				tblFormControlMeasurePntField.XSectionID = value;
			}
		}

		/// <summary>
		/// 路線計画ID
		/// </summary>
		public int? TargetPointID
		{
			get
			{
				return tblFormControlMeasurePntField.TargetPointID;
			}
			set
			{
				tblFormControlMeasurePntField.TargetPointID = value;
			}
		}

		/// <summary>
		/// ユーザコード
		/// </summary>
		public string UserCode
		{
			get
			{
				return tblFormControlMeasurePntField.UserCode;
			}
			set
			{
				tblFormControlMeasurePntField.UserCode = value;
			}
		}

		/// <summary>
		/// 測点
		/// </summary>
		public Distance CumulativeDist
		{
			get
			{
				return tblFormControlMeasurePntField.CumulativeDist;
			}
			set
			{
				tblFormControlMeasurePntField.CumulativeDist = value;
			}
		}

		/// <summary>
		/// 線ずれ
		/// </summary>
		public Distance CLOffset
		{
			get
			{
				return tblFormControlMeasurePntField.CLOffset;
			}
			set
			{
				tblFormControlMeasurePntField.CLOffset = value;
			}
		}

		/// <summary>
		/// TS実測ID
		/// </summary>
		public int? TSRawID
		{
			get
			{
				// When DeleteRelatedDataFromDB is asked to remove raw data, a null value here
				// means there is no TS raw-data row to delete.
				return tblFormControlMeasurePntField.TSRawID;
			}
			set
			{
				tblFormControlMeasurePntField.TSRawID = value;
			}
		}

		/// <summary>
		/// GPS実測ID
		/// </summary>
		public int? GPSRawID
		{
			get
			{
				return tblFormControlMeasurePntField.GPSRawID;
			}
			set
			{
				tblFormControlMeasurePntField.GPSRawID = value;
			}
		}

		/// <summary>
		/// インポート実測ID
		/// </summary>
		public int? ImpRawID
		{
			get
			{
				// ImpRawID is one of the three keys that SearchDbByCoordID and both SearchDbByName
				// overloads join on, next to TSRawID and GPSRawID.
				return tblFormControlMeasurePntField.ImpRawID;
			}
			set
			{
				tblFormControlMeasurePntField.ImpRawID = value;
			}
		}

		/// <summary>
		/// 備考
		/// </summary>
		public string Note
		{
			get
			{
				return tblFormControlMeasurePntField.Note;
			}
			set
			{
				tblFormControlMeasurePntField.Note = value;
			}
		}

		/// <summary>
		/// 出来形帳票CtrlID
		/// </summary>
		public int? BuildFormID
		{
			get
			{
				// SearchDbByBuildFormID matches on this column and returns only the first matching
				// row in FCMsrPntID order.
				return tblFormControlMeasurePntField.BuildFormID;
			}
			set
			{
				tblFormControlMeasurePntField.BuildFormID = value;
			}
		}

		/// <summary>
		/// 施工管理TPID
		/// </summary>
		public int TemplateID
		{
			get
			{
				return tblFormControlMeasurePntField.TemplateID;
			}
			set
			{
				tblFormControlMeasurePntField.TemplateID = value;
			}
		}

		/// <summary>
		/// 管理高
		/// </summary>
		public Distance ControlDist
		{
			get
			{
				return tblFormControlMeasurePntField.ControlDist;
			}
			set
			{
				tblFormControlMeasurePntField.ControlDist = value;
			}
		}

		/// <summary>
		/// Flag2 属性
		/// </summary>
		public int Attributes
		{
			get
			{
				return tblFormControlMeasurePntField.Attributes;
			}
			set
			{
				tblFormControlMeasurePntField.Attributes = value;
			}
		}

		/// <summary>
		/// 計画機管理の測定点情報
		/// </summary>
		public DbFormControlMeasurePnt()
		{
			// Starts with a fresh table object, so a new instance has no database row until
			// AddToDB is called.
			this.tblFormControlMeasurePntField = new Tables.TblFormControlMeasurePnt();
		}

		/// <summary>
		/// 計画機管理の測定点情報
		/// </summary>
		/// <param name="tblFormControlMeasurePnt">See also <see cref="Tables.TblFormControlMeasurePnt"/></param>
		internal DbFormControlMeasurePnt(Tables.TblFormControlMeasurePnt tblFormControlMeasurePnt)
		{
			// Keeps the given reference, so this wrapper and the caller share one table object,
			// and changes made through either are seen by both.
			this.tblFormControlMeasurePntField = tblFormControlMeasurePnt;
		}

		/// <summary>
		/// 計画機管理の測定点情報
		/// </summary>
		/// <param name="dbFormControlMeasurePnt">See also <see cref="DbFormControlMeasurePnt"/></param>
		/// <remarks>新たに作成したDbFormControlMeasurePnt</remarks>
		public DbFormControlMeasurePnt(DbFormControlMeasurePnt dbFormControlMeasurePnt)
		{
			// Builds a new table object from the source wrapper's one, so this instance does not
			// hold the same reference as the source.
			this.tblFormControlMeasurePntField = new Tables.TblFormControlMeasurePnt(
				dbFormControlMeasurePnt.tblFormControlMeasurePntField);
		}

		/// <summary>
		/// DBから計画機管理の測定点情報の情報を読み込む。
		/// </summary>
		/// <param name="dbConnection">See also <see cref="DBConnection"/></param>
		/// <param name="id">計画機管理の測定点情報IDを指定します。</param>
		/// <returns>読み込めたかいなか</returns>
		/// <remarks>存在しない場合は、Falseを返る。</remarks>
		public bool ReadFromDB(DBConnection dbConnection, int id)
		{
			// Loads into a local first, so a failed read leaves the current field untouched.
			Tables.TblFormControlMeasurePnt tblFormControlMeasurePnt = Tables.TblFormControlMeasurePnt.ReadFromDB(dbConnection, id);
			if (tblFormControlMeasurePnt != null)
			{
				// Replaces the whole wrapped object only when a row was found.
				this.tblFormControlMeasurePntField = tblFormControlMeasurePnt;
				return true;
			}
			// No row exists for the id, so the method returns false and the instance keeps its
			// earlier values.
			return false;
		}

		/// <summary>
		/// DBから計画機管理の測定点情報の情報を読み込みする。
		/// </summary>
		/// <param name="dbConnection">See also <see cref="DBConnection"/></param>
		/// <param name="id">計画機管理の測定点情報IDを指定します。</param>
		/// <returns>計画機管理の測定点情報。</returns>
		public static DbFormControlMeasurePnt SearchDB(DBConnection dbConnection, int id)
		{
			DbFormControlMeasurePnt dbFormControlMeasurePnt = null;
			// Unlike ReadFromDB, this returns a new wrapper and returns null when the id has no
			// row.
			Tables.TblFormControlMeasurePnt tblFormControlMeasurePnt = Tables.TblFormControlMeasurePnt.ReadFromDB(dbConnection, id);
			if (tblFormControlMeasurePnt != null)
				dbFormControlMeasurePnt = new DbFormControlMeasurePnt(tblFormControlMeasurePnt);
			return dbFormControlMeasurePnt;
		}

		/// <summary>
		/// 計画機管理の測定点情報をDBに追加する。
		/// </summary>
		/// <param name="dbConnection">See also <see cref="DBConnection"/></param>
		/// <seealso cref="DBManager.DBConnection.Transaction"/>
		/// <remarks>DBConnection.Transaction 中の場合はトランザクション処理します。<br/>
		/// DBにある計画機管理の測定点情報の情報は、最新のデータで更新されます。</remarks>
		public void AddToDB(DBConnection dbConnection)
		{
			// Adds the wrapped row through the table object. The same instance can then be passed
			// to UpdateToDB or DeleteFromDB.
			this.tblFormControlMeasurePntField.AddToDB(dbConnection);
		}

		/// <summary>
		/// 計画機管理の測定点情報のリストをDBに追加する。
		/// </summary>
		/// <param name="dbConnection">See also <see cref="DBConnection"/></param>
		/// <param name="list">See also <c><see cref="List">List"/>&lt;<see cref="DbFormControlMeasurePnt"/>&gt;</c></param>
		/// <seealso cref="DBManager.DBConnection.Transaction"/>
		/// <remarks>DBConnection.Transaction 中の場合はトランザクション処理します。<br/>
		/// DBにある計画機管理の測定点情報の情報は、最新のデータで更新されます。</remarks>
		public static void AddToDB(DBConnection dbConnection, List<DbFormControlMeasurePnt> list)
		{
			// The capacity is set to the input count because exactly one table object is collected
			// for each wrapper.
			List<DBManager.Tables.TblFormControlMeasurePnt> tbllist = new List<DBManager.Tables.TblFormControlMeasurePnt>(list.Count);
			// Passes the wrapped table objects themselves, not new ones, so anything the table
			// layer writes into them is visible through these wrappers. An empty list gives an
			// empty batch.
			foreach (DbFormControlMeasurePnt dbFormControlMeasurePnt in list)
				tbllist.Add(dbFormControlMeasurePnt.tblFormControlMeasurePntField);
			Tables.TblFormControlMeasurePnt.AddToDB(dbConnection, tbllist);
		}

		/// <summary>
		/// DBの計画機管理の測定点情報の情報を更新する。
		/// </summary>
		/// <param name="dbConnection">See also <see cref="DBConnection"/></param>
		/// <seealso cref="DBManager.DBConnection.Transaction"/>
		/// <remarks>DBConnection.Transaction 中の場合はトランザクション処理します。<br/>
		/// DBにある計画機管理の測定点情報の情報は、最新のデータで更新されます。</remarks>
		public void UpdateToDB(DBConnection dbConnection)
		{
			this.tblFormControlMeasurePntField.UpdateToDB(dbConnection);
		}

		/// <summary>
		/// DBから計画機管理の測定点情報情報を削除する。
		/// </summary>
		/// <param name="dbConnection">See also <see cref="DBConnection"/></param>
		/// <seealso cref="DBManager.DBConnection.Transaction"/>
		/// <remarks>DBConnection.Transaction 中の場合はトランザクション処理します。</remarks>
		public void DeleteFromDB(DBConnection dbConnection)
		{
			// Deletes by the wrapped object. The static overload below deletes by ID without
			// loading the row.
			this.tblFormControlMeasurePntField.DeleteFromDB(dbConnection);
		}

		/// <summary>
		/// DBから計画機管理の測定点情報情報を削除する。
		/// </summary>
		/// <param name="dbConnection">See also <see cref="DBConnection"/></param>
		/// <param name="id">計画機管理の測定点情報IDを指定します。</param>
		/// <seealso cref="DBManager.DBConnection.Transaction"/>
		/// <remarks>DBConnection.Transaction 中の場合はトランザクション処理します。</remarks>
		public static void DeleteFromDB(DBConnection dbConnection, int id)
		{
			Tables.TblFormControlMeasurePnt.DeleteFromDB(dbConnection, id);
		}

		/// <summary>
		/// 関連する実測データとともに、DBから計画機管理の測定点情報情報を削除する。
		/// </summary>
		/// <param name="dbConnection">See also <see cref="DBConnection"/></param>
		/// <param name="id">計画機管理の測定点情報IDを指定します。</param>
		/// <param name="deleteRaw">Trueならば関連する実測データも削除する。</param>
        /// <seealso cref="DBConnection.Transaction"/>
        /// <remarks>DBConnection.Transaction 中の場合はトランザクション処理します。</remarks>
		public static void DeleteRelatedDataFromDB(DBConnection dbConnection, int id, bool deleteRaw)
		{
			int? tsRawID = null;
			int? gpsRawID = null;
			int? impRawID = null;
			// The raw-data IDs must be read before the row is deleted, because they are stored
			// only in this row.
			if (deleteRaw)
			{
				Tables.TblFormControlMeasurePnt tblFormControlMeasurePnt = Tables.TblFormControlMeasurePnt.ReadFromDB(dbConnection, id);
				tsRawID = tblFormControlMeasurePnt.TSRawID;
				gpsRawID = tblFormControlMeasurePnt.GPSRawID;
				impRawID = tblFormControlMeasurePnt.ImpRawID;
			}

			// The measurement point row is deleted before its raw data, in the same order each
			// time, so within a transaction every delete is rolled back together.
			Tables.TblFormControlMeasurePnt.DeleteFromDB(dbConnection, id);

			// 削除対象測定点が参照していたTS・GPS・Importの実測データを削除
			if (deleteRaw)
			{
				// Each raw-data kind is deleted only when the row referenced it. For example, a
				// row with TSRawID 7 and the other two IDs null deletes only TS raw row 7.
				if (tsRawID != null)
				{
					// TSを削除
					DbTSRawData.DeleteFromDB(dbConnection, tsRawID.Value);
				}

				if (gpsRawID != null)
				{
					// GPSを削除
					DbGPSRawData.DeleteFromDB(dbConnection, gpsRawID.Value);
				}

                if (impRawID != null)
                {
                    // Impを削除
                    DbImpRawData.DeleteFromDB(dbConnection, impRawID.Value);
                }
			}
		}

		/// <summary>
		/// 指定した検索条件により、計画機管理の測定点情報の情報を検索する。
		/// </summary>
		/// <param name="dbConnection">See also <see cref="DBConnection"/></param>
		/// <param name="searchCondition">検索条件</param>
		/// <returns>See also <c><see cref="List">List"/>&lt;<see cref="DbFormControlMeasurePnt"/>&gt;</c></returns>
		/// <remarks>FCMsrPntID の順に並んでいます。</remarks>
		internal static List<DbFormControlMeasurePnt> SearchDB(DBConnection dbConnection, string searchCondition)
		{
			// searchCondition is used as the filter text and "FCMsrPntID" as the sort column, so
			// every list from the wrapper searches comes back in ID order.
			List<DBManager.Tables.TblFormControlMeasurePnt> tbllist = DBManager.Tables.TblFormControlMeasurePnt.SearchDB(dbConnection, searchCondition, "FCMsrPntID");
			// Each table object is wrapped without copying. An empty result gives an empty list,
			// not null.
			List<DbFormControlMeasurePnt> list = new List<DbFormControlMeasurePnt>(tbllist.Count);
			foreach (DBManager.Tables.TblFormControlMeasurePnt tbl in tbllist)
				list.Add(new DbFormControlMeasurePnt(tbl));
			return list;
		}

		/// <summary>
		/// 指定した測定点情報趣旨IDにより、計画機管理の測定点情報を取得する。
		/// </summary>
		/// <param name="dbConnection">See also <see cref="DBConnection"/></param>
		/// <param name="measurePntsID">測定点情報趣旨ID</param>
		/// <returns>See also <c><see cref="List">List"/>&lt;<see cref="DbFormControlMeasurePnt"/>&gt;</c></returns>
		/// <remarks>FCMsrPntID の順に並んでいます。</remarks>
		public static List<DbFormControlMeasurePnt> GetMeasurePntListFromDB(DBConnection dbConnection, int measurePntsID)
		{
			// The ID is formatted as an integer, so the condition contains only the column name,
			// an equals sign and digits. For example, 5 gives "FCMsrPntsID = 5".
			string condition = string.Format("{0} = {1}", "FCMsrPntsID", measurePntsID);
			return DbFormControlMeasurePnt.SearchDB(dbConnection, condition);
		}


        /// <summary>
        /// 指定した趣旨IDと横断IDにより、指定した計画機管理の測定点情報の情報を検索する。
        /// </summary>
        /// <param name="dbConnection">See also <see cref="DBConnection"/></param>
        /// <param name="measurePntsID">趣旨ID</param>
        /// <param name="xSectionID">横断ID</param>
        /// <returns>See also <c><see cref="List">List"/>&lt;<see cref="DbFormControlMeasurePnt"/>&gt;</c></returns>
        public static List<DbFormControlMeasurePnt> SearchDbByXSectionID(DBConnection dbConnection, int measurePntsID, int xSectionID)
        {
            // Both columns must match. For example, 5 and 12 give "FCMsrPntsID = 5 AND XSectionID
            // = 12".
            string condition = string.Format("{0} = {1} AND {2} = {3}", "FCMsrPntsID", measurePntsID, "XSectionID", xSectionID);
            return DbFormControlMeasurePnt.SearchDB(dbConnection, condition);
        }

        /// <summary>
        /// 横断IDにより、計画機管理の測定点情報の情報を検索する。
        /// </summary>
        /// <param name="dbConnection">See also <see cref="DBConnection"/></param>
        /// <param name="xSectionID">横断ID</param> 
        /// <returns>See also <c><see cref="List">List"/>&lt;<see cref="DbFormControlMeasurePnt"/>&gt;</c></returns>
        public static List<DbFormControlMeasurePnt> SearchDbByXSectionID(DBConnection dbConnection, int xSectionID)
        {
            // Filters on the cross section alone, so rows from every measure-points group are
            // returned.
            string condition = string.Format("{0} = {1}", "XSectionID", xSectionID);
            return DbFormControlMeasurePnt.SearchDB(dbConnection, condition);
        }

        /// <summary>
        /// 趣旨IDと路線計画IDにより、計画機管理の測定点情報の情報を検索する。
        /// </summary>
        /// <param name="dbConnection">See also <see cref="DBConnection"/></param>
        /// <param name="measurePntsID">趣旨ID</param>
        /// <param name="targetPointID">路線計画ID</param>
        /// <returns>See also <c><see cref="List">List"/>&lt;<see cref="DbFormControlMeasurePnt"/>&gt;</c></returns>
        public static List<DbFormControlMeasurePnt> SearchDbByTargetPointID(DBConnection dbConnection, int measurePntsID, int targetPointID)
        {
            // For example, 5 and 30 give "FCMsrPntsID = 5 AND TargetPointID = 30".
            string condition = string.Format("{0} = {1} AND {2} = {3}", "FCMsrPntsID", measurePntsID, "TargetPointID", targetPointID);
            return DbFormControlMeasurePnt.SearchDB(dbConnection, condition);
        }

        /// <summary>
        /// 路線計画IDにより、計画機管理の測定点情報の情報を検索する。
        /// </summary>
        /// <param name="dbConnection">See also <see cref="DBConnection"/></param>
        /// <param name="targetPointID">路線計画ID</param>
        /// <returns>See also <c><see cref="List">List"/>&lt;<see cref="DbFormControlMeasurePnt"/>&gt;</c></returns>
        public static List<DbFormControlMeasurePnt> SearchDbByTargetPointID(DBConnection dbConnection, int targetPointID)
        {
            // Filters on the target point alone, across every measure-points group.
            string condition = string.Format("{0} = {1}", "TargetPointID", targetPointID);
            return DbFormControlMeasurePnt.SearchDB(dbConnection, condition);
        }

		/// <summary> 
		/// TS実測IDにより、計画機管理の測定点情報の情報を検索する。 
		/// </summary> 
		/// <param name="dbConnection">See also <see cref="DBConnection"/></param> 
		/// <param name="tsRawID">TS実測ID</param> 
		/// <returns>See also <c><see cref="DbFormControlMeasurePnt"/></c></returns> 
		public static DbFormControlMeasurePnt SearchDbByTSRawID(DBConnection dbConnection, int tsRawID) 
		{
			// Reuses the ordered list search, so if several rows share the TS raw ID, the one with
			// the lowest FCMsrPntID is returned.
			string condition = string.Format("{0} = {1}", "TSRawID", tsRawID);
			List<DbFormControlMeasurePnt> list = DbFormControlMeasurePnt.SearchDB(dbConnection, condition);
			// Returns null when no row matches, rather than an empty wrapper.
			if (list.Count == 0)
				return null;
			return list[0];
		}

		/// <summary> 
		/// GPS実測IDにより、計画機管理の測定点情報の情報を検索する。 
		/// </summary> 
		/// <param name="dbConnection">See also <see cref="DBConnection"/></param> 
		/// <param name="gpsRawID">GPS実測ID</param> 
		/// <returns>See also <c><see cref="DbFormControlMeasurePnt"/></c></returns> 
		public static DbFormControlMeasurePnt SearchDbByGPSRawID(DBConnection dbConnection, int gpsRawID) 
		{
			// Same first-match rule as the TS lookup, applied to the GPS raw ID.
			string condition = string.Format("{0} = {1}", "GPSRawID", gpsRawID);
			List<DbFormControlMeasurePnt> list = DbFormControlMeasurePnt.SearchDB(dbConnection, condition);
			if (list.Count == 0)
				return null;
			return list[0];
		}

		/// <summary> 
		/// インポート実測IDにより、計画機管理の測定点情報の情報を検索する。 
		/// </summary> 
		/// <param name="dbConnection">See also <see cref="DBConnection"/></param> 
		/// <param name="impRawID">インポート実測ID</param> 
		/// <returns>See also <c><see cref="DbFormControlMeasurePnt"/></c></returns> 
        public static DbFormControlMeasurePnt SearchDbByImpRawID(DBConnection dbConnection, int impRawID)
        {
            // Same first-match rule, applied to the import raw ID.
            string condition = string.Format("{0} = {1}", "ImpRawID", impRawID);
            List<DbFormControlMeasurePnt> list = DbFormControlMeasurePnt.SearchDB(dbConnection, condition);
            if (list.Count == 0)
                return null;
            return list[0];
        }

		/// <summary>
		/// 出来形帳票CtrlIDにより、計画機管理の測定点情報の情報を検索する。
		/// </summary>
		/// <param name="dbConnection">See also <see cref="DBConnection"/></param>
		/// <param name="buildFormID">出来形帳票CtrlID</param>
		/// <returns>See also <c><see cref="DbFormControlMeasurePnt"/></c></returns>
		public static DbFormControlMeasurePnt SearchDbByBuildFormID(DBConnection dbConnection, int buildFormID)
		{
			// Same pattern: null when there is no match, otherwise the match with the lowest
			// FCMsrPntID.
			string condition = string.Format("{0} = {1}", "BuildFormID", buildFormID);
			List<DbFormControlMeasurePnt> list = DbFormControlMeasurePnt.SearchDB(dbConnection, condition);
            if (list.Count == 0)
				return null;
            return list[0];
		}

		/// <summary> 
		/// CoordIDにより、計画機管理の測定点情報の情報を検索する。 
		/// </summary> 
		/// <param name="dbConnection">See also <see cref="DBConnection"/></param> 
		/// <param name="coordID">CoordID</param> 
		/// <returns>See also <c><see cref="DbFormControlMeasurePnt"/></c></returns> 
		public static DbFormControlMeasurePnt SearchDbByCoordID(DBConnection dbConnection, int coordID)
		{
			DbFormControlMeasurePnt dbFormControlMeasurePnt = null;
			// The command comes from the shared connection and is disposed when the block ends, so
			// no command object outlives this call.
			using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
			{
				// Assigning the open transaction lets the query run inside the caller's
				// transaction and see its uncommitted changes.
				if (dbConnection.Transaction != null)
					cmd.Transaction = dbConnection.Transaction;

				// Each of the three SELECTs finds rows whose raw-data row has the given CoordID.
				// UNION merges them and removes duplicate rows. There is no ORDER BY, so the query
				// does not fix which row comes first.
				cmd.CommandText = string.Format(
					// TSの場合
					"SELECT FormControlMeasurePnt.* FROM FormControlMeasurePnt INNER JOIN TSRawData ON FormControlMeasurePnt.TSRawID = TSRawData.TSRawID AND TSRawData.CoordID = {0} " +
					// GPSの場合
					"UNION SELECT FormControlMeasurePnt.* FROM FormControlMeasurePnt INNER JOIN GPSRawData ON FormControlMeasurePnt.GPSRawID = GPSRawData.GPSRawID AND GPSRawData.CoordID = {0} " +
                    // ImpRawDataの場合
                    "UNION SELECT FormControlMeasurePnt.* FROM FormControlMeasurePnt INNER JOIN ImpRawData ON FormControlMeasurePnt.ImpRawID = ImpRawData.ImpRawID AND ImpRawData.CoordID = {0}",
					coordID);
				using (SqlCeDataReader rd = SqlCeCommandTool.ExecuteReader(cmd))
				{
					// Only the first row is read. Any other rows that match the coordinate are
					// ignored.
					if (rd.Read())
					{
						Tables.TblFormControlMeasurePnt tblFormControlMeasurePnt = new Tables.TblFormControlMeasurePnt();
						tblFormControlMeasurePnt.ReadFromDB(rd);
						dbFormControlMeasurePnt = new DbFormControlMeasurePnt(tblFormControlMeasurePnt);
					}
				}
			}
			// Stays null when none of the three raw-data tables has a row with this CoordID joined
			// to a measurement point.
			return dbFormControlMeasurePnt;
		}


		/// <summary>
		/// 指定した計画機管理の測定点情報と名称を制限条件して、計画機管理の測定点情報の情報を検索する。
		/// </summary>
		/// <param name="dbConnection">See also <see cref="DBConnection"/></param>
		/// <param name="measurePntsID">趣旨ID</param>
		/// <param name="name">点名</param>
		/// <returns>See also <c><see cref="List">List"/>&lt;<see cref="DbFormControlMeasurePnt"/>&gt;</c></returns>
		/// <remarks>FCMsrPntID の順に並んでいます。</remarks>
		public static List<DbFormControlMeasurePnt> SearchDbByName(DBConnection dbConnection, int measurePntsID, string name)
		{
			// The list starts empty, so the method returns an empty list, not null, when nothing
			// matches.
			List<DbFormControlMeasurePnt> retList = new List<DbFormControlMeasurePnt>();
			using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					cmd.Transaction = dbConnection.Transaction;

				// ConvertWildCard's result is placed directly after "PointName", so it must supply
				// both the comparison operator and the value. The measure-points ID and the name
				// filter are applied the same way in each of the three branches.
				cmd.CommandText = string.Format(
					// TS実測
					"SELECT FormControlMeasurePnt.* FROM FormControlMeasurePnt INNER JOIN (TSRawData INNER JOIN PointNameControl ON TSRawData.PointID = PointNameControl.PointID) ON FormControlMeasurePnt.TSRawID = TSRawData.TSRawID WHERE FormControlMeasurePnt.FCMsrPntsID = {0} AND PointNameControl.PointName{1} " + 
					// GPS実測
					"UNION SELECT FormControlMeasurePnt.* FROM FormControlMeasurePnt INNER JOIN (GPSRawData INNER JOIN PointNameControl ON GPSRawData.PointID = PointNameControl.PointID) ON FormControlMeasurePnt.GPSRawID = GPSRawData.GPSRawID WHERE FormControlMeasurePnt.FCMsrPntsID = {0} AND PointNameControl.PointName{1} " +
                    // ImpRawData
                    "UNION SELECT FormControlMeasurePnt.* FROM FormControlMeasurePnt INNER JOIN (ImpRawData INNER JOIN PointNameControl ON ImpRawData.PointID = PointNameControl.PointID) ON FormControlMeasurePnt.ImpRawID = ImpRawData.ImpRawID WHERE FormControlMeasurePnt.FCMsrPntsID = {0} AND PointNameControl.PointName{1} " +
                    "ORDER BY FCMsrPntID",
					measurePntsID, DBEngine.ConvertWildCard(name)); 
                using (SqlCeDataReader rd = SqlCeCommandTool.ExecuteReader(cmd))
				{
					// Reads every row, unlike SearchDbByCoordID, and keeps the ORDER BY FCMsrPntID
					// order of the UNION result.
					while (rd.Read())
					{
						Tables.TblFormControlMeasurePnt tblFormControlMeasurePnt = new Tables.TblFormControlMeasurePnt();
						tblFormControlMeasurePnt.ReadFromDB(rd);
						retList.Add(new DbFormControlMeasurePnt(tblFormControlMeasurePnt));
					}
				}
			}
			return retList;
		}

		/// <summary>
		/// 名称を制限条件して、計画機管理の測定点情報の情報を検索する。
		/// </summary>
		/// <param name="dbConnection">See also <see cref="DBConnection"/></param>
		/// <param name="name">点名</param>
		/// <returns>See also <c><see cref="List">List"/>&lt;<see cref="DbFormControlMeasurePnt"/>&gt;</c></returns>
		/// <remarks>FCMsrPntID の順に並んでいます。</remarks>
		public static List<DbFormControlMeasurePnt> SearchDbByName(DBConnection dbConnection, string name)
		{
			// Same query as the overload above without the measure-points filter, so matches come
			// from every group.
			List<DbFormControlMeasurePnt> retList = new List<DbFormControlMeasurePnt>();
			using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					cmd.Transaction = dbConnection.Transaction;

				// The single placeholder is reused in all three branches, so one converted name
				// filter applies to TS, GPS and import points alike.
				cmd.CommandText = string.Format(
					// TS実測
					"SELECT FormControlMeasurePnt.* FROM FormControlMeasurePnt INNER JOIN (TSRawData INNER JOIN PointNameControl ON TSRawData.PointID = PointNameControl.PointID) ON FormControlMeasurePnt.TSRawID = TSRawData.TSRawID WHERE PointNameControl.PointName{0} " +
					// GPS実測
					"UNION SELECT FormControlMeasurePnt.* FROM FormControlMeasurePnt INNER JOIN (GPSRawData INNER JOIN PointNameControl ON GPSRawData.PointID = PointNameControl.PointID) ON FormControlMeasurePnt.GPSRawID = GPSRawData.GPSRawID WHERE PointNameControl.PointName{0} " +
                    // ImpRawData
                    "UNION SELECT FormControlMeasurePnt.* FROM FormControlMeasurePnt INNER JOIN (ImpRawData INNER JOIN PointNameControl ON ImpRawData.PointID = PointNameControl.PointID) ON FormControlMeasurePnt.ImpRawID = ImpRawData.ImpRawID WHERE PointNameControl.PointName{0} " +
                    "ORDER BY FCMsrPntID",
					DBEngine.ConvertWildCard(name));
                using (SqlCeDataReader rd = SqlCeCommandTool.ExecuteReader(cmd))
				{
					while (rd.Read())
					{
						Tables.TblFormControlMeasurePnt tblFormControlMeasurePnt = new Tables.TblFormControlMeasurePnt();
						tblFormControlMeasurePnt.ReadFromDB(rd);
						retList.Add(new DbFormControlMeasurePnt(tblFormControlMeasurePnt));
					}
				}
			}
			return retList;
		} 

		/// <summary>
		/// 測定点の件数を取得します。
		/// </summary>
		/// <param name="dbConnection">DBConnectionクラス　はトランザクションをサポート</param>
		/// <param name="alignmentID">線形ID</param>
		/// <param name="classification">区分</param>
		/// <returns>件数</returns>
		/// <remarks>
		/// 最新の施工管理に限定していないので、古いデータでは最新の該当結果数を取得できません。
		/// </remarks>
		public static int Count(DBConnection dbConnection, int alignmentID, string classification)
		{
			// Starts at zero and is replaced by the scalar result. COUNT(*) returns 0, not null,
			// when no rows match.
			int result = 0;
			using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					cmd.Transaction = dbConnection.Transaction;

				// Counts measurement points by joining to their parent FormControlMeasurePnts row
				// and filtering on its AlignmentID and Classification. As with the name search,
				// the converted classification text must begin with its own comparison operator.
				cmd.CommandText = string.Format("SELECT COUNT(*) FROM FormControlMeasurePnt " +
				  "INNER JOIN FormControlMeasurePnts ON FormControlMeasurePnt.FCMsrPntsID = FormControlMeasurePnts.FCMsrPntsID AND FormControlMeasurePnts.AlignmentID = {0} AND FormControlMeasurePnts.Classification{1}",
				  alignmentID, DBEngine.ConvertWildCard(classification));
				// COUNT(*) gives an integer here, so the result is unboxed straight to int.
				result = (int)cmd.ExecuteScalar();
			}
			return result;
		}
	}
}
