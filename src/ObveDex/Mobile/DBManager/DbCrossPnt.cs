using System;
using System.Collections.Generic;
using System.Linq;

namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// 交点DBクラス
	/// </summary>
	public class DbCrossPnt
	{
		private Tables.TblCrossPnt tblCrossPntField;

		/// <summary>
		/// 交点ID
		/// </summary>
		public int CrossPntID
		{
			get { return this.tblCrossPntField.CrossPntID; }
			// The ID can only be set inside this assembly, so outside code cannot reassign a
			// record's key.
			internal set { this.tblCrossPntField.CrossPntID = value; }
		}

		/// <summary>
		/// 交点位置区分
		/// </summary>
		public LocationType LocationType
		{
			get { return this.tblCrossPntField.LocationType; }
			set { this.tblCrossPntField.LocationType = value; }
		}

		/// <summary>
		/// 作図点番号
		/// </summary>
		public int InnerPntNumber
		{
			get { return this.tblCrossPntField.InnerPntNumber; }
			set { this.tblCrossPntField.InnerPntNumber = value; }
		}

		/// <summary>
		/// 属性区分
		/// </summary>
		public ComponentType? ComponentType
		{
			get { return this.tblCrossPntField.ComponentType; }
			set { this.tblCrossPntField.ComponentType = value; }
		}

		/// <summary>
		/// 属性コード
		/// </summary>
		public string CPCode
		{
			get { return this.tblCrossPntField.CPCode; }
			set { this.tblCrossPntField.CPCode = value; }
		}



		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DbCrossPnt()
		{
			this.tblCrossPntField = new ObveDex.Mobile.DBManager.Tables.TblCrossPnt();
		}


		/// <summary>
		/// Wraps an existing table record as it is, for building results from database reads.
		/// </summary>
		internal DbCrossPnt(Tables.TblCrossPnt tblCrossPnt)
		{
			this.tblCrossPntField = tblCrossPnt;
		}


		/// <summary>
		/// DBからのデータ読込
		/// </summary>
		/// <param name="dbConnection">DB接続</param>
		/// <param name="id">交点ID</param>
		/// <returns>true:成功/false:失敗</returns>
		public bool ReadFromDB(DBConnection dbConnection, int id)
		{
			// On a miss the object keeps its current record, so check the return value before
			// using the properties.
			Tables.TblCrossPnt work = Tables.TblCrossPnt.ReadFromDB(dbConnection, id);
			if (work != null)
			{
				this.tblCrossPntField = work;
				return true;
			}
			return false;
		}


		/// <summary>
		/// ID指定での検索
		/// </summary>
		/// <param name="dbConnection">DB接続</param>
		/// <param name="id">交点ID</param>
		/// <returns>検索結果</returns>
		public static DbCrossPnt SearchDB(DBConnection dbConnection, int id)
		{
			DbCrossPnt result = null;
			// Returns null when no record has the given ID, so callers must check for null.
			Tables.TblCrossPnt work = Tables.TblCrossPnt.ReadFromDB(dbConnection, id);
			if (work != null)
			{
				result = new DbCrossPnt(work);
			}
			return result;
		}


		/// <summary>
		/// データベースへの追加
		/// </summary>
		/// <param name="dbConnection">DB接続</param>
		public void AddToDB(DBConnection dbConnection)
		{
			this.tblCrossPntField.AddToDB(dbConnection);
		}


		/// <summary>
		/// リストのデータベースへの追加
		/// </summary>
		/// <param name="dbConnection">DB接続</param>
		/// <param name="list">リスト</param>
		public static void AddToDB(DBConnection dbConnection, List<DbCrossPnt> list)
		{
			// Collects the wrapped records so the whole list goes to the table layer in one call;
			// an empty list is passed through as it is.
			List<Tables.TblCrossPnt> workList = new List<Tables.TblCrossPnt>(list.Count);
			foreach (DbCrossPnt target in list)
			{
				workList.Add(target.tblCrossPntField);
			}
			Tables.TblCrossPnt.AddToDB(dbConnection, workList);
		}


		/// <summary>
		/// データベースの更新
		/// </summary>
		/// <param name="dbConnection">DB接続</param>
		public void UpdateToDB(DBConnection dbConnection)
		{
			this.tblCrossPntField.UpdateToDB(dbConnection);
		}


		/// <summary>
		/// データベースから削除
		/// </summary>
		/// <param name="dbConnection">DB接続</param>
		public void DeleteFromDB(DBConnection dbConnection)
		{
			this.tblCrossPntField.DeleteFromDB(dbConnection);
		}


		/// <summary>
		/// 交点IDを指定して削除を行う
		/// </summary>
		/// <param name="dbConnection">DB接続</param>
		/// <param name="id">交点ID</param>
		public static void DeleteFromDB(DBConnection dbConnection, int id)
		{
			Tables.TblCrossPnt.DeleteFromDB(dbConnection, id);
		}
	}

}
