using System;
using System.Collections.Generic;
using System.Linq;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// 座標参照系データベースクラス
	/// </summary>
	public class DbCRS
	{
		private Tables.TblCRS tblCRSField;

		/// <summary>
		/// 座標参照系ID
		/// </summary>
		public int CrsID
		{
			get { return this.tblCRSField.CrsID; }
			// The ID can only be set inside this assembly, so outside code cannot reassign a
			// record's key.
			internal set { this.tblCRSField.CrsID = value; }
		}

		/// <summary>
		/// 座標参照系名
		/// </summary>
		public string CrsName
		{
			get { return this.tblCRSField.CrsName; }
			set { this.tblCRSField.CrsName = value; }
		}

		/// <summary>
		/// 測地系
		/// </summary>
		public string GeodeticDatum
		{
			get { return this.tblCRSField.GeodeticDatum; }
			set { this.tblCRSField.GeodeticDatum = value; }
		}

		/// <summary>
		/// 平面直角座標系
		/// </summary>
		public string HorizontalCoordSys
		{
			get { return this.tblCRSField.HorizontalCoordSys; }
			set { this.tblCRSField.HorizontalCoordSys = value; }
		}

		/// <summary>
		/// 高さ参照系
		/// </summary>
		public string VerticalDatumStdName
		{
			get { return this.tblCRSField.VerticalDatumStdName; }
			set { this.tblCRSField.VerticalDatumStdName = value; }
		}

		/// <summary>
		/// 高さ参照高
		/// </summary>
		public Distance VerticalDatumDiffer
		{
			get { return this.tblCRSField.VerticalDatumDiffer; }
			set { this.tblCRSField.VerticalDatumDiffer = value; }
		}

		/// <summary>
		/// 高さ参照系
		/// </summary>
		public string VerticalCoordSys
		{
			get { return this.tblCRSField.VerticalCoordSys; }
			set { this.tblCRSField.VerticalCoordSys = value; }
		}

		/// <summary>
		/// 備考
		/// </summary>
		public string Remark
		{
			get { return this.tblCRSField.Remark; }
			set { this.tblCRSField.Remark = value; }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DbCRS()
		{
			this.tblCRSField = new ObveDex.Mobile.DBManager.Tables.TblCRS();
		}

		/// <summary>
		/// Wraps an existing table record as it is, for building results from database reads.
		/// </summary>
		internal DbCRS(Tables.TblCRS tblCRS)
		{
			this.tblCRSField = tblCRS;
		}

		/// <summary>
		/// DBからのデータ読込
		/// </summary>
		/// <param name="dbConnection">DB接続</param>
		/// <param name="id">座標参照系ID</param>
		/// <returns>true:成功/false:失敗</returns>
		public bool ReadFromDB(DBConnection dbConnection, int id)
		{
			// On a miss the object keeps its current record, so check the return value before
			// using the properties.
			Tables.TblCRS work = Tables.TblCRS.ReadFromDB(dbConnection, id);
			if (work != null)
			{
				this.tblCRSField = work;
				return true;
			}
			return false;
		}


		/// <summary>
		/// ID指定での検索
		/// </summary>
		/// <param name="dbConnection">DB接続</param>
		/// <param name="id">座標参照系ID</param>
		/// <returns>検索結果</returns>
		public static DbCRS SearchDB(DBConnection dbConnection, int id)
		{
			DbCRS result = null;
			// Returns null when no record has the given ID, so callers must check for null.
			Tables.TblCRS work = Tables.TblCRS.ReadFromDB(dbConnection, id);
			if (work != null)
			{
				result = new DbCRS(work);
			}
			return result;
		}


		/// <summary>
		/// データベースへの追加
		/// </summary>
		/// <param name="dbConnection">DB接続</param>
		public void AddToDB(DBConnection dbConnection)
		{
			this.tblCRSField.AddToDB(dbConnection);
		}


		/// <summary>
		/// リストのデータベースへの追加
		/// </summary>
		/// <param name="dbConnection">DB接続</param>
		/// <param name="list">リスト</param>
		public static void AddToDB(DBConnection dbConnection, List<DbCRS> list)
		{
			List<Tables.TblCRS> workList = new List<Tables.TblCRS>(list.Count);
			foreach (DbCRS target in list)
			{
				workList.Add(target.tblCRSField);
			}
			Tables.TblCRS.AddToDB(dbConnection, workList);
		}


		/// <summary>
		/// データベースの更新
		/// </summary>
		/// <param name="dbConnection">DB接続</param>
		public void UpdateToDB(DBConnection dbConnection)
		{
			this.tblCRSField.UpdateToDB(dbConnection);
		}


		/// <summary>
		/// データベースから削除
		/// </summary>
		/// <param name="dbConnection">DB接続</param>
		public void DeleteFromDB(DBConnection dbConnection)
		{
			this.tblCRSField.DeleteFromDB(dbConnection);
		}


		/// <summary>
		/// 座標参照系IDを指定して削除を行う
		/// </summary>
		/// <param name="dbConnection">DB接続</param>
		/// <param name="id">座標参照系ID</param>
		public static void DeleteFromDB(DBConnection dbConnection, int id)
		{
			Tables.TblCRS.DeleteFromDB(dbConnection, id);
		}


		/// <summary>
		/// 検索条件を指定して検索を行う
		/// </summary>
		/// <param name="dbConnection">DB接続</param>
		/// <param name="searchCondition">検索条件</param>
		/// <returns>検索結果</returns>
		internal static List<DbCRS> SearchDB(DBConnection dbConnection, string searchCondition)
		{
			// The searchCondition string is passed to the table layer unchanged. The third
			// argument is always null here. Every row returned is wrapped in a new DbCRS, in the
			// same order.
			List<Tables.TblCRS> workList = Tables.TblCRS.SearchDB(dbConnection, searchCondition, null);
			List<DbCRS> result = new List<DbCRS>(workList.Count);
			foreach (Tables.TblCRS work in workList)
			{
				result.Add(new DbCRS(work));
			}
			return result;
		}


		/// <summary>
		/// 座標参照系データ一覧を取得する
		/// </summary>
		/// <param name="dbConnection">DB接続</param>
		/// <returns>検索結果</returns>
		public static List<DbCRS> GetCRSListFromDB(DBConnection dbConnection)
		{
			// A null literal binds to the string overload, not the int one, so this selects every
			// CRS with no condition.
			return SearchDB(dbConnection, null);
		}

		/// <summary>
		/// 座標参照系名称を指定して検索を行う
		/// </summary>
		/// <param name="dbConnection">DB接続</param>
		/// <param name="name">座標参照系名称</param>
		/// <returns>検索結果</returns>
		public static List<DbCRS> SearchDbByName(DBConnection dbConnection, string name)
		{
			// The condition is "CrsName" followed directly by whatever DBEngine.ConvertWildCard
			// returns for name, so that result must supply the operator and the quoted value.
			return SearchDB(dbConnection, "CrsName" + DBEngine.ConvertWildCard(name));
		}
	}
}
