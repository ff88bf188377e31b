using System.Collections.Generic;
using Tables = ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// 設計データファイル情報
	/// </summary>
	public class DbDesignFileInfo
	{
		#region フィールド

		/// <summary>
		/// 設計データファイル情報テーブルのフィールド
		/// </summary>
		private Tables.TblDesignFileInfo tblDesignFileInfoField;

		#endregion

		#region プロパティ

		/// <summary>
		/// 設計データファイル情報ID
		/// </summary>
		public int DesignFileInfoID
		{
			// 取得
			get { return tblDesignFileInfoField.DesignFileInfoID; }
			// 設定
			internal set { tblDesignFileInfoField.DesignFileInfoID = value; }
		}

		/// <summary>
		/// 作成日時
		/// </summary>
		public System.DateTime CreateDate
		{
			// 取得
			get { return tblDesignFileInfoField.CreateDate; }
			// 設定
			set { tblDesignFileInfoField.CreateDate = value; }
		}

		/// <summary>
		/// 更新日時
		/// </summary>
		public System.DateTime? ChangeDate
		{
			// 取得
			get { return tblDesignFileInfoField.ChangeDate; }
			// 設定
			set { tblDesignFileInfoField.ChangeDate = value; }
		}

		/// <summary>
		///  備考
		/// </summary>
		public string Note
		{
			// 取得
			get { return tblDesignFileInfoField.Note; }
			// 設定
			set { tblDesignFileInfoField.Note = value; }
		}

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DbDesignFileInfo()
		{
			// Every property reads and writes through this record, so it must exist before any
			// getter or setter runs. A fresh instance therefore starts from an empty table record,
			// not null.
			this.tblDesignFileInfoField = new Tables.TblDesignFileInfo();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="tblDesignFileInfo">DB格納クラス</param>
		internal DbDesignFileInfo(Tables.TblDesignFileInfo tblDesignFileInfo)
		{
			// DB格納クラスの取得
			this.tblDesignFileInfoField = tblDesignFileInfo;
		}

		#endregion

		#region パブリック メソッド

		/// <summary>
		/// データベースから設計データファイル情報をプライマリキーで照合して読み込みます
		/// </summary>
		/// <param name="dbConnection">DB接続クラス</param>
		/// <param name="id">プライマリキー</param>
		/// <returns>読み込み成功時は true<br />読み込み失敗時は false</returns>
		public bool ReadFromDB(DBConnection dbConnection, int id)
		{
			// 設計データファイル情報テーブルの読み込み
			Tables.TblDesignFileInfo tblDesignFileInfo = 
				Tables.TblDesignFileInfo.ReadFromDB(dbConnection, id);

			// データの取得成功時
			if (tblDesignFileInfo != null)
			{
				// The backing record is replaced only when the row was found. On a miss the
				// current values stay as they were, so callers must check the return value and not
				// assume the instance now holds row id.
				this.tblDesignFileInfoField = tblDesignFileInfo;
				return true;
			}
			return false;
		}

		/// <summary>
		/// データベースから設計データファイル情報をプライマリキーで照合して読み込んで本クラスをインスタンス化して返します
		/// </summary>
		/// <param name="dbConnection">DB接続クラス</param>
		/// <param name="id">プライマリキー</param>
		/// <returns>データベースから読み込んだ設計データファイル情報の DbDesignFileInfo クラスインスタンス<br />存在しなければ null</returns>
		public static DbDesignFileInfo SearchDB(DBConnection dbConnection, int id)
		{
			// nullで初期化
			DbDesignFileInfo dbDesignFileInfo = null;

			// 設計データファイル情報テーブルの読み込み
			Tables.TblDesignFileInfo tblDesignFileInfo = 
				Tables.TblDesignFileInfo.ReadFromDB(dbConnection, id);

			// データの取得成功時
			if (tblDesignFileInfo != null)
			{
				// The table record is wrapped, not copied, so this instance and the record share
				// the same state.
				dbDesignFileInfo = new DbDesignFileInfo(tblDesignFileInfo);
			}

			return dbDesignFileInfo;
		}

		/// <summary>
		/// データベースから設計データファイル情報を全て取得して本クラスにリスト化して返します
		/// </summary>
		/// <param name="dbConnection">DB接続クラス</param>
		/// <returns>取得した設計データファイル情報の DbDesignFileInfo クラスリスト<br />設計データファイル情報がなければ空のリスト</returns>
		public static List<DbDesignFileInfo> GetDesignFileInfoListFromDB(
			DBConnection dbConnection)
		{
			// Created before the read so callers always get a list, never null, even when the
			// table is empty or the read yields null.
			List<DbDesignFileInfo> dbList = new List<DbDesignFileInfo>();

			// No condition and no sort column are passed, so every row is read and no order is
			// requested.
			List<Tables.TblDesignFileInfo> tblList = 
				Tables.TblDesignFileInfo.SearchDB(dbConnection, null, null);

			// データの取得成功時
			if ((tblList != null) && (tblList.Count > 0))
			{
				// 格納
				foreach (Tables.TblDesignFileInfo tblDesignFileInfo in tblList)
				{
					dbList.Add(new DbDesignFileInfo(tblDesignFileInfo));
				}
			}

			return dbList;
		}

		/// <summary>
		/// データベースに追加する設計データファイル情報
		/// </summary>
		/// <param name="dbConnection">DB接続クラス</param>
		public void AddToDB(DBConnection dbConnection)
		{
			this.tblDesignFileInfoField.AddToDB(dbConnection);
		}

		/// <summary>
		/// データベースに追加する設計データファイル情報
		/// </summary>
		/// <param name="dbConnection">DB接続クラス</param>
		/// <param name="list">設計データファイル情報のリスト</param>
		public static void AddToDB(DBConnection dbConnection, List<DbDesignFileInfo> list)
		{
			// The list must not be null. Capacity is preset to its count, and each item is
			// unwrapped to its own record, so the batch insert works on the same objects the
			// callers hold.
			List<Tables.TblDesignFileInfo> tblList = 
				new List<Tables.TblDesignFileInfo>(list.Count);

			foreach (DbDesignFileInfo item in list)
			{
				tblList.Add(item.tblDesignFileInfoField);
			}

			// All records go to the table layer in one call, not one AddToDB per item.
			Tables.TblDesignFileInfo.AddToDB(dbConnection, tblList);
		}

		/// <summary>
		/// データベースに設計データファイル情報を更新
		/// </summary>
		/// <param name="dbConnection">DB接続クラス</param>
		public void UpdateToDB(DBConnection dbConnection)
		{
			this.tblDesignFileInfoField.UpdateToDB(dbConnection);
		}

		/// <summary>
		/// データベースから設計データファイル情報を削除
		/// </summary>
		/// <param name="dbConnection">DB接続クラス</param>
		public void DeleteFromDB(DBConnection dbConnection)
		{
			this.tblDesignFileInfoField.DeleteFromDB(dbConnection);
		}

		/// <summary>
		/// データベースから設計データファイル情報を削除します(プライマリキーで照合)
		/// </summary>
		/// <param name="dbConnection">DB接続クラス</param>
		/// <param name="id">プライマリキー</param>
		public static void DeleteFromDB(DBConnection dbConnection, int id)
		{
			// Deletes by key without loading the row, so any instance already wrapping that row
			// keeps its old values.
			Tables.TblDesignFileInfo.DeleteFromDB(dbConnection, id);
		}

		#endregion
	}
}
