/*
 * Wraps one row object of the existing measure point group table, with properties that read and
 * write straight through to it, and turns table-level reads into wrappers for lookup by key, by a
 * condition string or by group name. Instance methods pass the wrapped row to the table layer to
 * insert, update or delete it. DeleteRelatedDataFromDB removes each member point through
 * DbExistingMeasurePnt before it deletes the group row itself. SearchDbByCompoundCondition builds
 * its condition text with AddCondition, which skips any value equal to the marker
 * "_ThisConditionIsIgnored".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlServerCe;
using System.Data.Common;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// [VO]既存計測点グループ
	/// </summary>
	public class DbExistingMeasurePnts
	{
		#region Field

		/// <summary>
		/// Row object behind every property; ReadFromDB swaps it on success, and the internal
		/// constructor stores the passed row by reference.
		/// </summary>
		private Tables.TblExistingMeasurePnts tblExistingMeasurePntsField;

		#endregion

		#region Property
	
		/// <summary>
		/// ReadOnly 調査測量グループID
		/// </summary>
		public int ExistingMeasurePntsID
		{
		   get { return tblExistingMeasurePntsField.ExistingMeasurePntsID; }
		   internal set { tblExistingMeasurePntsField.ExistingMeasurePntsID = value; }
		}

		/// <summary>
		/// 始測量ID
		/// </summary>
		public int StartMeasurePntID
		{
		  // The start and end point IDs are plain ints held on the row; nothing in this class
		  // checks them against DbExistingMeasurePnt rows.
		  get { return tblExistingMeasurePntsField.StartMeasurePntID; }
		  set { tblExistingMeasurePntsField.StartMeasurePntID = value; }
		}

		/// <summary>
		/// 終測量ID
		/// </summary>
		public int EndMeasurePntID
		{
		  get { return tblExistingMeasurePntsField.EndMeasurePntID; }
		  set { tblExistingMeasurePntsField.EndMeasurePntID = value; }
		}

		/// <summary>
		/// 名称
		/// </summary>
		public string GroupName
		{
		  // GroupName maps to the table's Name column, the field SearchDbByCompoundCondition
		  // filters on.
		  get { return tblExistingMeasurePntsField.Name; }
		  set { tblExistingMeasurePntsField.Name = value; }
		}

		/// <summary>
		/// ピッチ
		/// </summary>
		public Distance Pitch
		{
		  get { return tblExistingMeasurePntsField.Pitch; }
		  set { tblExistingMeasurePntsField.Pitch = value; }
		}

		/// <summary>
		/// 累加
		/// </summary>
		public Distance CumulativeDist
		{
		  get { return tblExistingMeasurePntsField.CumulativeDist; }
		  set { tblExistingMeasurePntsField.CumulativeDist = value; }
		}

		#endregion

		#region Constructor

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DbExistingMeasurePnts()
		{
			tblExistingMeasurePntsField = new Tables.TblExistingMeasurePnts();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="tblExistingMeasurePnts">DB格納クラス</param>
		internal DbExistingMeasurePnts(Tables.TblExistingMeasurePnts tblExistingMeasurePnts)
		{
			// クラスの初期化
			tblExistingMeasurePntsField = tblExistingMeasurePnts;
		}

		#endregion

		#region Public method

		/// <summary>
		/// データベースから既存計測点グループをプライマリキーで照合して読み込み
		/// </summary>
		/// <returns>存在すればtrue</returns>
		public bool ReadFromDB(DBConnection dbConnection, int id)
		{
			// 既存計測点グループテーブルの読み込み
			Tables.TblExistingMeasurePnts tblExistingMeasurePnts = 
				Tables.TblExistingMeasurePnts.ReadFromDB(dbConnection, id);
			// A miss leaves the held row in place and returns false.
			if (tblExistingMeasurePnts != null)
			{
				tblExistingMeasurePntsField = tblExistingMeasurePnts;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// データベースから既存計測点グループをプライマリキーで照合して読み込んで本クラスをインスタンス化して返す
		/// </summary>
		/// <returns>存在しなければnull</returns>
		public static DbExistingMeasurePnts SearchDB(DBConnection dbConnection, int id)
		{
			// Starts as null so that a missing key returns null.
			DbExistingMeasurePnts dbExistingMeasurePnts = null;
			// 既存計測点グループテーブルの読み込み
			Tables.TblExistingMeasurePnts tblExistingMeasurePnts = 
				Tables.TblExistingMeasurePnts.ReadFromDB(dbConnection, id);
			if (tblExistingMeasurePnts != null)
			{
				dbExistingMeasurePnts = new DbExistingMeasurePnts(tblExistingMeasurePnts);
			}

			return dbExistingMeasurePnts;
		}

		/// <summary>
		/// データベースに追加する既存計測点グループ
		/// </summary>
		public void AddToDB(DBConnection dbConnection)
		{
			tblExistingMeasurePntsField.AddToDB(dbConnection);
		}

		/// <summary>
		/// データベースに追加する既存計測点グループ
		/// </summary>
		/// <param name="list">既存計測点グループのリスト</param>
		public static void AddToDB(DBConnection dbConnection, List<DbExistingMeasurePnts> list)
		{
			// Gathers the wrapped rows themselves and inserts them through one table-layer call.
			List<Tables.TblExistingMeasurePnts> tblList = 
				new List<Tables.TblExistingMeasurePnts>(list.Count);
			foreach (DbExistingMeasurePnts item in list)
			{
				tblList.Add(item.tblExistingMeasurePntsField);
			}
			Tables.TblExistingMeasurePnts.AddToDB(dbConnection, tblList);
		}

		/// <summary>
		/// データベースに既存計測点グループを更新
		/// </summary>
		public void UpdateToDB(DBConnection dbConnection)
		{
			tblExistingMeasurePntsField.UpdateToDB(dbConnection);
		}

		/// <summary>
		/// データベースから既存計測点グループを削除
		/// </summary>
		public void DeleteFromDB(DBConnection dbConnection)
		{
			tblExistingMeasurePntsField.DeleteFromDB(dbConnection);
		}

		/// <summary>
		/// データベースから既存計測点グループを削除(プライマリキーで照合)
		/// </summary>
		public static void DeleteFromDB(DBConnection dbConnection, int id)
		{
			Tables.TblExistingMeasurePnts.DeleteFromDB(dbConnection, id);
		}

		/// <summary>
		/// データベースから既存計測点グループ及び関連する測量生データを削除
		/// </summary>
		public static void DeleteRelatedDataFromDB(DBConnection dbConnection, 
			int id, bool deleteRaw)
		{
			// Fetches the keys of the points whose group key equals id, so the member points are
			// known before any delete starts.
			List<int> idList = Tables.TblExistingMeasurePnt.GetPrimarykeyList(dbConnection,
				"ExistingMeasurePntsID = " + id.ToString(), true);

			// Each member point is deleted first, with its raw data when deleteRaw is true, and
			// the group row is deleted only after the loop.
			foreach (int idItem in idList)
			{
				// 既存計測点及び関連する測量生データを削除
				DbExistingMeasurePnt.DeleteRelatedDataFromDB(dbConnection, idItem, deleteRaw);
			}

			// 既存計測点グループを削除
			DeleteFromDB(dbConnection, id);
		}

		/// <summary>
		/// データベースから既存計測点グループを読み込んで本クラスをインスタンス化して返す
		/// </summary>
		/// <returns>バリュークラスのリストとして実体が返される</returns>
		public static List<DbExistingMeasurePnts> SearchDB(DBConnection dbConnection, 
			string searchCondition)
		{
			// 既存計測点グループテーブルの読み込み
			List<Tables.TblExistingMeasurePnts> tblList = Tables.TblExistingMeasurePnts.SearchDB(dbConnection, 
				searchCondition, null);

			// VOクラスに変換してLIST化する
			List<DbExistingMeasurePnts> dbList = new List<DbExistingMeasurePnts>(tblList.Count);
			// One wrapper per returned row.
			foreach (Tables.TblExistingMeasurePnts tbl in tblList)
			{
				dbList.Add(new DbExistingMeasurePnts(tbl));
			}

			return dbList;
		}

		/// <summary>
		/// データベースから既存計測点グループを全て読み込んで本クラスをインスタンス化して返す
		/// </summary>
		/// <returns>バリュークラスのリストとして実体が返される</returns>
		public static List<DbExistingMeasurePnts> GetMeasurePntsListFromDB(DBConnection dbConnection)
		{
			// Passes a null condition, which this class uses to request every group.
			return SearchDB(dbConnection, null);
		}

		/// <summary>
		/// 複合条件で既存計測点グループを検索してDBより読み込んでリスト化する
		/// </summary>
		/// <param name="groupName">グループ名</param>
		/// <returns>見つからなければ空のリスト(例外ではない)</returns>
		public static List<DbExistingMeasurePnts> SearchDbByCompoundCondition(DBConnection dbConnection, 
			string groupName
			)
		{
			// 条件がないとき
			string condition = null;

			// 検索条件が追加されてくるたび
			// condition文字列に対して追加されていく

			AddCondition(ref condition, "Name", groupName);

			// 条件文から読み込んでLIST化する
			return SearchDB(dbConnection, condition);
		}

		#endregion

		#region Private method

		/// <summary>
		/// コマンド文字列作成用メソッド
		/// </summary>
		/// <param name="condition">アドレスによって直接文章が加えられる</param>
		/// <param name="dbFieldName">データベースのフィールド名</param>
		/// <param name="addCondition">追加される文字列</param>
		private static void AddCondition(ref string condition, string dbFieldName,
			string addCondition)
		{
			// 追加条件が無視になっていないならば
			if (addCondition != "_ThisConditionIsIgnored")
			{
				// 初回の場合は
				if (condition == null)
				{
					// ConvertWildCard:ワイルドカードに*が入っていたらSQLceに認識させる
					condition = dbFieldName + DBEngine.ConvertWildCard(addCondition);
				}
				// 2度目以降の場合
				else
				{
					// Later fields are joined with " AND ": a first call on "Name" followed by a
					// call on another field gives the Name clause, then " AND ", then the second
					// field name and its converted text. If groupName equals
					// "_ThisConditionIsIgnored", condition stays null and SearchDB runs with no
					// filter.
					condition = condition + " AND " + dbFieldName +
						DBEngine.ConvertWildCard(addCondition);
				}
			}
		}

		#endregion
	}
}
