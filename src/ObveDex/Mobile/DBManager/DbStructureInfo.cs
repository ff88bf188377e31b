/*
 * Wraps one row object of the structure information table; its properties read and write straight
 * through to that object, and reads, inserts, updates and deletes are forwarded to the table
 * layer. Lookup comes in two forms: by primary key, or with no key at all, where the table layer
 * chooses the record. In both forms a null result from the table layer gives null instead of a
 * wrapper.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using System.Data.Common;

namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// [VO]構造物情報
	/// </summary>
	public class DbStructureInfo
	{
		#region Field

		/// <summary>
		/// Row object behind every property; ReadFromDB replaces it on success, and the internal
		/// constructor stores the passed row by reference.
		/// </summary>
		private Tables.TblStructureInfo tblStructureInfoField;

		#endregion

		#region Property
	
		/// <summary>
		/// ReadOnly 構造物情報ID
		/// </summary>
		public int StructureInfoID
		{
		   get { return tblStructureInfoField.StructureInfoID; }
		   internal set { tblStructureInfoField.StructureInfoID = value; }
		}

		/// <summary>
		/// 構造物種別
		/// </summary>
		public string StructureType
		{
		  // Setting a property changes only the held row; the database sees the change only after
		  // AddToDB or UpdateToDB.
		  get { return tblStructureInfoField.StructureType; }
		  set { tblStructureInfoField.StructureType = value; }
		}

		/// <summary>
		/// 工事名称
		/// </summary>
		public string WorkName
		{
		  get { return tblStructureInfoField.WorkName; }
		  set { tblStructureInfoField.WorkName = value; }
		}

		/// <summary>
		/// 工事会社
		/// </summary>
		public string CompanyName
		{
		  get { return tblStructureInfoField.CompanyName; }
		  set { tblStructureInfoField.CompanyName = value; }
		}

		/// <summary>
		/// 駅種別
		/// </summary>
		public StationType StationType
		{
		  get { return tblStructureInfoField.StationType; }
		  set { tblStructureInfoField.StationType = value; }
		}

		#endregion

		#region Constructor

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DbStructureInfo()
		{
			tblStructureInfoField = new Tables.TblStructureInfo();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="tblStructureInfo">DB格納クラス</param>
		internal DbStructureInfo(Tables.TblStructureInfo tblStructureInfo)
		{
			// クラスの初期化
			tblStructureInfoField = tblStructureInfo;
		}

		#endregion

		#region Public method

		/// <summary>
		/// データベースから構造物情報をプライマリキーで照合して読み込み
		/// </summary>
		/// <returns>存在すればtrue</returns>
		public bool ReadFromDB(DBConnection dbConnection, int id)
		{
			// 構造物情報テーブルの読み込み
			Tables.TblStructureInfo tblStructureInfo = Tables.TblStructureInfo.ReadFromDB(dbConnection, 
				id);
			// A miss leaves the held row as it was and returns false.
			if (tblStructureInfo != null)
			{
				tblStructureInfoField = tblStructureInfo;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// データベースから構造物情報をプライマリキーで照合して読み込んで本クラスをインスタンス化して返す
		/// </summary>
		/// <returns>存在しなければnull</returns>
		public static DbStructureInfo SearchDB(DBConnection dbConnection, int id)
		{
			DbStructureInfo dbStructureInfo = null;
			// 構造物情報テーブルの読み込み
			Tables.TblStructureInfo tblStructureInfo = Tables.TblStructureInfo.ReadFromDB(dbConnection, 
				id);
			if (tblStructureInfo != null)
			{
				dbStructureInfo = new DbStructureInfo(tblStructureInfo);
			}

			return dbStructureInfo;
		}

		/// <summary>
		/// データベースから構造物情報を読み込んで本クラスをインスタンス化して返す
		/// </summary>
		/// <returns>テーブルが存在しなければ実体は存在しない</returns>
		public static DbStructureInfo SearchDB(DBConnection dbConnection)
		{
			// Unlike the keyed overload, this asks the table layer for a record without any key.
			DbStructureInfo dbStructureInfo = null;
			// 構造物情報テーブルの読み込み
			Tables.TblStructureInfo tblStructureInfo = Tables.TblStructureInfo.ReadFromDB(dbConnection);
			if (tblStructureInfo != null)
			{
				dbStructureInfo = new DbStructureInfo(tblStructureInfo);
			}

			// Null when the keyless read returned nothing.
			return dbStructureInfo;
		}

		/// <summary>
		/// データベースに追加する構造物情報
		/// </summary>
		public void AddToDB(DBConnection dbConnection)
		{
			tblStructureInfoField.AddToDB(dbConnection);
		}

		/// <summary>
		/// データベースに追加する構造物情報
		/// </summary>
		/// <param name="list">構造物情報のリスト</param>
		public static void AddToDB(DBConnection dbConnection, List<DbStructureInfo> list)
		{
			// Builds the batch from the wrapped rows themselves, preset to the input count, and
			// inserts them through one table-layer call.
			List<Tables.TblStructureInfo> tblList = new List<Tables.TblStructureInfo>(list.Count);
			foreach (DbStructureInfo item in list)
			{
				tblList.Add(item.tblStructureInfoField);
			}
			Tables.TblStructureInfo.AddToDB(dbConnection, tblList);
		}

		/// <summary>
		/// データベースに構造物情報を更新
		/// </summary>
		public void UpdateToDB(DBConnection dbConnection)
		{
			tblStructureInfoField.UpdateToDB(dbConnection);
		}

		/// <summary>
		/// データベースから構造物情報を削除
		/// </summary>
		public void DeleteFromDB(DBConnection dbConnection)
		{
			tblStructureInfoField.DeleteFromDB(dbConnection);
		}

		/// <summary>
		/// データベースから構造物情報を削除(プライマリキーで照合)
		/// </summary>
		public static void DeleteFromDB(DBConnection dbConnection, int id)
		{
			// Deletes by key without loading the row, so no wrapper instance is needed.
			Tables.TblStructureInfo.DeleteFromDB(dbConnection, id);
		}

		#endregion
	}
}
