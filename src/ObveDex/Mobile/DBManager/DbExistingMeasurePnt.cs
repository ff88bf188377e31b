/*
 * Wraps one row object of the existing measure point table and exposes its columns as properties
 * that read and write straight through to that object, so a wrapper and the row it was built from
 * are one record. Static methods turn table-level reads into wrappers: by primary key, by group
 * and type, by the TS or GPS raw record a point uses, and by point name or coordinate ID through
 * SQL joins over the raw data tables. Instance methods hand the wrapped row to the table layer to
 * insert, update or delete it. DeleteRelatedDataFromDB removes a point together with the raw
 * survey records it links to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data.SqlServerCe;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// [VO]既存計測点
	/// </summary>
	public class DbExistingMeasurePnt
	{
		#region Field

		/// <summary>
		/// Row object that every property and instance method works on; ReadFromDB replaces it as a
		/// whole, and the internal constructor stores the passed row by reference, so changes made
		/// through this wrapper and through that row object are the same changes.
		/// </summary>
		private Tables.TblExistingMeasurePnt tblExistingMeasurePntField;

		#endregion

		#region Property
	
		/// <summary>
		/// ReadOnly 計測点管理ID
		/// </summary>
		public int ExistingMeasurePntID
		{
		   // Public code can read the primary key, but only this assembly can set it.
		   get { return tblExistingMeasurePntField.ExistingMeasurePntID; }
		   internal set { tblExistingMeasurePntField.ExistingMeasurePntID = value; }
		}

		/// <summary>
		/// 調査測量グループID
		/// </summary>
		public int ExistingMeasurePntsID
		{
		  // Key of the group this point belongs to; GetMeasurePntListFromDB and the first
		  // SearchDbByType overload filter on this column.
		  get { return tblExistingMeasurePntField.ExistingMeasurePntsID; }
		  set { tblExistingMeasurePntField.ExistingMeasurePntsID = value; }
		}

		/// <summary>
		/// 種別
		/// </summary>
		public int Type
		{
		  // Both SearchDbByType overloads match this value as a plain integer.
		  get { return tblExistingMeasurePntField.Type; }
		  set { tblExistingMeasurePntField.Type = value; }
		}

		/// <summary>
		/// 番号
		/// </summary>
		public int Number
		{
		  get { return tblExistingMeasurePntField.Number; }
		  set { tblExistingMeasurePntField.Number = value; }
		}

		/// <summary>
		/// 長さ(m)
		/// </summary>
		public Distance Length
		{
		  get { return tblExistingMeasurePntField.Length; }
		  set { tblExistingMeasurePntField.Length = value; }
		}

		/// <summary>
		/// TS測量ID
		/// </summary>
		public int? TSRawID
		{
		  // TSRawID and GPSRawID are nullable links to raw survey records. The name and coordinate
		  // searches inner-join on them, so a point with neither set is never found by those
		  // searches.
		  get { return tblExistingMeasurePntField.TSRawID; }
		  set { tblExistingMeasurePntField.TSRawID = value; }
		}

		/// <summary>
		/// GPS測量ID
		/// </summary>
		public int? GPSRawID
		{
		  get { return tblExistingMeasurePntField.GPSRawID; }
		  set { tblExistingMeasurePntField.GPSRawID = value; }
		}

		/// <summary>
		/// 備考
		/// </summary>
		public string Note
		{
		  get { return tblExistingMeasurePntField.Note; }
		  set { tblExistingMeasurePntField.Note = value; }
		}
		#endregion

		#region Constructor

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DbExistingMeasurePnt()
		{
			// Starts from an empty row, so a new point can be filled in through the properties and
			// then passed to AddToDB.
			tblExistingMeasurePntField = new Tables.TblExistingMeasurePnt();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="tblExistingMeasurePnt">DB格納クラス</param>
		internal DbExistingMeasurePnt(Tables.TblExistingMeasurePnt tblExistingMeasurePnt)
		{
			// クラスの初期化
			tblExistingMeasurePntField = tblExistingMeasurePnt;
		}

		#endregion

		#region Public method

		/// <summary>
		/// データベースから既存計測点をプライマリキーで照合して読み込み
		/// </summary>
		/// <returns>存在すればtrue</returns>
		public bool ReadFromDB(DBConnection dbConnection, int id)
		{
			// 既存計測点テーブルの読み込み
			Tables.TblExistingMeasurePnt tblExistingMeasurePnt = Tables.TblExistingMeasurePnt.
				ReadFromDB(dbConnection, id);
			// On a miss the held row is kept unchanged and false is returned, so a failed read
			// does not clear data already in this wrapper.
			if (tblExistingMeasurePnt != null)
			{
				tblExistingMeasurePntField = tblExistingMeasurePnt;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// データベースから既存計測点をプライマリキーで照合して読み込んで本クラスをインスタンス化して返す
		/// </summary>
		/// <returns>存在しなければnull</returns>
		public static DbExistingMeasurePnt SearchDB(DBConnection dbConnection, int id)
		{
			// Starts as null so that a missing key returns null rather than an empty wrapper.
			DbExistingMeasurePnt dbExistingMeasurePnt = null;
			// 既存計測点テーブルの読み込み
			Tables.TblExistingMeasurePnt tblExistingMeasurePnt = Tables.TblExistingMeasurePnt.
				ReadFromDB(dbConnection, id);
			if (tblExistingMeasurePnt != null)
			{
				dbExistingMeasurePnt = new DbExistingMeasurePnt(tblExistingMeasurePnt);
			}

			return dbExistingMeasurePnt;
		}

		/// <summary>
		/// データベースに追加する既存計測点
		/// </summary>
		public void AddToDB(DBConnection dbConnection)
		{
			tblExistingMeasurePntField.AddToDB(dbConnection);
		}

		/// <summary>
		/// データベースに追加する既存計測点
		/// </summary>
		/// <param name="list">既存計測点のリスト</param>
		public static void AddToDB(DBConnection dbConnection, List<DbExistingMeasurePnt> list)
		{
			// Collects the wrapped row objects themselves, not copies, with capacity preset to the
			// input count, and inserts them through one table-layer call.
			List<Tables.TblExistingMeasurePnt> tblList = 
				new List<Tables.TblExistingMeasurePnt>(list.Count);
			foreach (DbExistingMeasurePnt item in list)
			{
				tblList.Add(item.tblExistingMeasurePntField);
			}
			Tables.TblExistingMeasurePnt.AddToDB(dbConnection, tblList);
		}

		/// <summary>
		/// データベースに既存計測点を更新
		/// </summary>
		public void UpdateToDB(DBConnection dbConnection)
		{
			tblExistingMeasurePntField.UpdateToDB(dbConnection);
		}

		/// <summary>
		/// データベースから既存計測点を削除
		/// </summary>
		public void DeleteFromDB(DBConnection dbConnection)
		{
			tblExistingMeasurePntField.DeleteFromDB(dbConnection);
		}

		/// <summary>
		/// データベースから既存計測点を削除(プライマリキーで照合)
		/// </summary>
		public static void DeleteFromDB(DBConnection dbConnection, int id)
		{
			Tables.TblExistingMeasurePnt.DeleteFromDB(dbConnection, id);
		}

		/// <summary>
		/// データベースから既存計測点及び関連する測量生データを削除
		/// </summary>
		public static void DeleteRelatedDataFromDB(DBConnection dbConnection, int id, bool deleteRaw)
		{
			int? tsRawID = null;
			int? gpsRawID = null;
			int? impRawID = null;

			// 削除する既存計測点を読み込んでおく
			if (deleteRaw)
			{
				// The row is read before it is deleted, because the raw data keys it holds cannot
				// be read once the delete has run. When deleteRaw is false, no read is done.
				Tables.TblExistingMeasurePnt measurePnt = Tables.TblExistingMeasurePnt.ReadFromDB(dbConnection, id);
				tsRawID = measurePnt.TSRawID;
				gpsRawID = measurePnt.GPSRawID;
			}

			// 既存計測点を削除
			Tables.TblExistingMeasurePnt.DeleteFromDB(dbConnection, id);

			// 測量生データも削除するとき
			if (deleteRaw)
			{
				// 測量生データ(TS)を削除
				if (tsRawID != null)
				{
					// Raw records are deleted after the point, each only when the point held a key
					// for it, so a point linked to both TS and GPS data loses both records.
					DbTSRawData.DeleteFromDB(dbConnection, tsRawID.Value);
				}

				// 測量生データ(GPS)を削除
				if (gpsRawID != null)
				{
					DbGPSRawData.DeleteFromDB(dbConnection, gpsRawID.Value);
				}

				// 測量生データ(Imp)を削除
				if (impRawID != null)
				{
					DbImpRawData.DeleteFromDB(dbConnection, impRawID.Value);
				}
			}
		}
		/// <summary>
		/// データベースから既存計測点を読み込んで本クラスをインスタンス化して返す
		/// </summary>
		/// <returns>バリュークラスのリストとして実体が返される</returns>
		internal static List<DbExistingMeasurePnt> SearchDB(DBConnection dbConnection, 
			string searchCondition)
		{
			// 既存計測点テーブルの読み込み
			List<Tables.TblExistingMeasurePnt> tblList = Tables.TblExistingMeasurePnt.SearchDB(dbConnection, 
				searchCondition, "ExistingMeasurePntID");

			// VOクラスに変換してLIST化する
			List<DbExistingMeasurePnt> dbList = new List<DbExistingMeasurePnt>(tblList.Count);
			// Each table row becomes one wrapper, in the order the table layer returned them.
			foreach (Tables.TblExistingMeasurePnt tbl in tblList)
			{
				dbList.Add(new DbExistingMeasurePnt(tbl));
			}

			return dbList;
		}


		/// <summary>
		/// 指定した調査測量グループに属する既存計測点をデータベースから読み込んでリスト化して返す
		/// </summary>
		/// <returns>存在しなければ空のリスト(例外ではない)</returns>
		public static List<DbExistingMeasurePnt> GetMeasurePntListFromDB(DBConnection dbConnection, 
			int measurePntsID)
		{
			// Builds an equality filter on the group key; for measurePntsID 5 the condition is
			// "ExistingMeasurePntsID = 5".
			return SearchDB(dbConnection, "ExistingMeasurePntsID = " + measurePntsID.ToString());
		}


		/// <summary>
		/// データベースから指定した既存計測点のリストを検索して返す
		/// </summary>
		/// <param name="measurePntsID">調査測量グループID</param>
		/// <param name="type">種別</param>
		public static List<DbExistingMeasurePnt> SearchDbByType(DBConnection dbConnection, 
			int measurePntsID, int type)
		{
			// For measurePntsID 5 and type 2 the condition is "ExistingMeasurePntsID = 5 AND Type
			// = 2". The overload below drops the group filter and matches the type across all
			// groups.
			return SearchDB(dbConnection, string.Format("ExistingMeasurePntsID = {0} AND " +
				"Type = {1}", measurePntsID, type));
		}

		/// <summary>
		/// データベースから指定した既存計測点のリストを検索して返す
		/// </summary>
		/// <param name="type">種別</param>
		public static List<DbExistingMeasurePnt> SearchDbByType(DBConnection dbConnection, int type)
		{
			return SearchDB(dbConnection, string.Format("Type = {0}", type));
		}

		/// <summary>
		/// データベースから指定した測量生データ(TS)を使用している
		/// 既存計測点を検索して返す
		/// </summary>
		/// <param name="tsRawID">TSRawTableのプライマリキー</param>
		/// <returns>存在しなければnull(例外ではない)</returns>
		public static DbExistingMeasurePnt SearchDbByTSRawID(DBConnection dbConnection, int tsRawID)
		{
			// Only the first returned match is used. If several points share the same TS record
			// the rest are ignored, and an empty result gives null.
			List<DbExistingMeasurePnt> list = SearchDB(dbConnection, "TSRawID = " + tsRawID.ToString());
			if (list.Count != 0)
			{
				return list[0];
			}
			return null;
		}

		/// <summary>
		/// データベースから指定した測量生データ(GPS)を使用している
		/// 既存計測点を検索して返す
		/// </summary>
		/// <param name="gpsRawID">GPSRawTableのプライマリキー</param>
		/// <returns>存在しなければnull(例外ではない)</returns>
		public static DbExistingMeasurePnt SearchDbByGPSRawID(DBConnection dbConnection, int gpsRawID)
		{
			// Same as the TS search, but matched on GPSRawID.
			List<DbExistingMeasurePnt> list = SearchDB(dbConnection, "GPSRawID = " 
				+ gpsRawID.ToString());
			if (list.Count != 0)
			{
				return list[0];
			}
			return null;
		}

		/// <summary>
		/// データベースから指定した測量座標計算IDを使用している
		/// 既存計測点を検索して返す
		/// </summary>
		/// <param name="coordID">PointCoordinateTableのプライマリキー</param>
		/// <returns>存在しなければnull(例外ではない)</returns>
		public static DbExistingMeasurePnt SearchDbByCoordID(DBConnection dbConnection, int coordID)
		{
			// 既存計測点を格納するためのnull
			DbExistingMeasurePnt dbExistingMeasurePnt = null;

			// コマンド作成
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				// トランザクションがあるならトランザクション付加
				if (dbConnection.Transaction != null)
				{
					// When the connection has an open transaction, the command is attached to it
					// so the read runs within that transaction; otherwise it runs without one.
					command.Transaction = dbConnection.Transaction;
				}

				// コマンド文
				command.CommandText = string.Format("SELECT ExistingMeasurePnt.* " +
					"FROM ExistingMeasurePnt INNER JOIN TSRawData" +
					" ON ExistingMeasurePnt.TSRawID = TSRawData.TSRawID" +
					" AND TSRawData.CoordID = {0} " +
					"UNION " +
					"SELECT ExistingMeasurePnt.* FROM ExistingMeasurePnt " +
					"INNER JOIN GPSRawData " +
					"ON ExistingMeasurePnt.GPSRawID = GPSRawData.GPSRawID" +
					" AND GPSRawData.CoordID = {0}",
					coordID);

				// 読み込み
				using (SqlCeDataReader dataReader = SqlCeCommandTool.ExecuteReader(command))
				{
					// データを1つ読めたとき
					if (dataReader.Read())
					{
						// 格納用クラスを作りデータ読み込み
						Tables.TblExistingMeasurePnt tblExistingMeasurePnt = new Tables.TblExistingMeasurePnt();
						// The query unions points whose TS raw record has this CoordID with points
						// whose GPS raw record has it, and UNION drops duplicate rows. The query
						// has no ORDER BY and only the first row read is kept, so if several
						// points share the coordinate one of them is returned and the others are
						// ignored. The columns are loaded by the row object's own reader method.
						tblExistingMeasurePnt.ReadFromDB(dataReader);

						// 既存計測点クラスを生成
						dbExistingMeasurePnt = new DbExistingMeasurePnt(tblExistingMeasurePnt);
					}
				}
			}

			// Null when neither join found a point.
			return dbExistingMeasurePnt;
		}

		/// <summary>
		/// 引数と一致する点名を持った計測点をデータベースから検索してリスト化して返す
		/// </summary>
		/// <param name="measurePntsID">既存計測点グループID</param>
		/// <param name="name">点名(ワイルドカード使用可)</param>
		/// <returns>リスト、なければ空のリスト(例外ではない)</returns>
		public static List<DbExistingMeasurePnt> SearchDbByName(DBConnection dbConnection, 
			int measurePntsID, string name)
		{
			// Starts empty, and is returned empty when no name matches.
			List<DbExistingMeasurePnt> dbExistMeasurePntList = new List<DbExistingMeasurePnt>();

			// コマンド作成
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				// トランザクションがあるならトランザクション付加
				if (dbConnection.Transaction != null)
				{
					// Same transaction rule as SearchDbByCoordID.
					command.Transaction = dbConnection.Transaction;
				}

				// コマンド文
				command.CommandText = string.Format("SELECT ExistingMeasurePnt.* " +
					"FROM ExistingMeasurePnt INNER JOIN (TSRawData " +
					"INNER JOIN PointNameControl ON TSRawData.PointID = PointNameControl.PointID) " +
					"ON ExistingMeasurePnt.TSRawID = TSRawData.TSRawID " +
					"WHERE ExistingMeasurePnt.ExistingMeasurePntsID = {0} AND " +
					"PointNameControl.PointName{1} " +
					"UNION " +
					"SELECT ExistingMeasurePnt.* FROM ExistingMeasurePnt " +
					"INNER JOIN (GPSRawData " +
					"INNER JOIN PointNameControl " +
					"ON GPSRawData.PointID = PointNameControl.PointID) " +
					"ON ExistingMeasurePnt.GPSRawID = GPSRawData.GPSRawID " +
					"WHERE ExistingMeasurePnt.ExistingMeasurePntsID = {0} AND " +
					"PointNameControl.PointName{1} ORDER BY ExistingMeasurePntID",
					measurePntsID, DBEngine.ConvertWildCard(name));

				// 読み込み
				using (SqlCeDataReader dataReader = 
					SqlCeCommandTool.ExecuteReader(command))
				{
					// データが存在する限り繰り返し
					while (dataReader.Read())
					{
						// 格納用クラスを作りデータ読み込み
						Tables.TblExistingMeasurePnt tblExistingMeasurePnt = 
							new Tables.TblExistingMeasurePnt();
						// Each point is joined to its TS or GPS raw record and then, by PointID,
						// to PointNameControl. Only points in group measurePntsID whose point name
						// matches are kept. The converted name text is placed directly after
						// "PointNameControl.PointName", so it supplies the comparison as well as
						// the value. The final ORDER BY sorts the whole union by
						// ExistingMeasurePntID, and UNION leaves one row for a point reached
						// through both raw data paths.
						tblExistingMeasurePnt.ReadFromDB(dataReader);

						// 既存計測点クラスを作られたリストに加える
						dbExistMeasurePntList.Add(new DbExistingMeasurePnt(tblExistingMeasurePnt));
					}
				}
			}

			// Every matching row is loaded, unlike the single-row coordinate search.
			return dbExistMeasurePntList;
		}

		/// <summary>
		/// 引数と一致する点名を持った計測点をデータベースから検索してリスト化して返す
		/// </summary>
		/// <param name="name">点名(ワイルドカード使用可)</param>
		/// <returns>リスト、なければ空のリスト(例外ではない)</returns>
		public static List<DbExistingMeasurePnt> SearchDbByName(DBConnection dbConnection, string name)
		{
			// 計測点1つ1つが測量生データ(TS)か測量生データ(GPS)をもっている。
			// 結果をリストに加える。

			List<DbExistingMeasurePnt> dbExistMeasurePntList = new List<DbExistingMeasurePnt>();

			// コマンド作成
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				// トランザクションがあるならトランザクション付加
				if (dbConnection.Transaction != null)
				{
					command.Transaction = dbConnection.Transaction;
				}

				// コマンド文
				command.CommandText = string.Format("SELECT ExistingMeasurePnt.* " +
					"FROM ExistingMeasurePnt INNER JOIN (TSRawData " +
					"INNER JOIN PointNameControl ON TSRawData.PointID = PointNameControl.PointID) " +
					"ON ExistingMeasurePnt.TSRawID = TSRawData.TSRawID " +
					"WHERE PointNameControl.PointName{0} " +
					"UNION " +
					"SELECT ExistingMeasurePnt.* FROM ExistingMeasurePnt " +
					"INNER JOIN (GPSRawData " +
					"INNER JOIN PointNameControl " +
					"ON GPSRawData.PointID = PointNameControl.PointID) " +
					"ON ExistingMeasurePnt.GPSRawID = GPSRawData.GPSRawID " +
					"WHERE PointNameControl.PointName{0} ORDER BY ExistingMeasurePntID",
					DBEngine.ConvertWildCard(name));

				// 読み込み
				using (SqlCeDataReader dataReader = SqlCeCommandTool.ExecuteReader(command))
				{
					// データが存在する限り繰り返し
					while (dataReader.Read())
					{
						// 格納用クラスを作りデータ読み込み
						Tables.TblExistingMeasurePnt tblExistingMeasurePnt = 
							new Tables.TblExistingMeasurePnt();
						// Same query as the group-bound overload but without the
						// ExistingMeasurePntsID filter, so matches can come from any group. {0} is
						// used in both halves, so the one converted name applies to TS and GPS
						// points alike.
						tblExistingMeasurePnt.ReadFromDB(dataReader);

						// 既存計測点クラスを作られたリストに加える
						dbExistMeasurePntList.Add(new DbExistingMeasurePnt(tblExistingMeasurePnt));
					}
				}
			}

			// Empty when no point name matches.
			return dbExistMeasurePntList;
		}
		#endregion
	}
}
