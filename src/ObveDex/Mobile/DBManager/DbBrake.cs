/*
 * Wraps one TblBrake row, keyed to a HorizontalID and carrying before and after station numbers,
 * added distances and a cumulative distance, and forwards every property and persistence call to
 * it. Searches by HorizontalID return wrappers built from TblBrake.SearchDB called with
 * "CumulativeDist" as its third argument. CompareByCumulativeDist orders wrappers by cumulative
 * distance for sorting in memory, with nulls first and BrakeID breaking ties.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager
{
	#region 勾配曲線クラス
	/// <summary>
	/// 勾配曲線情報クラス
	/// </summary>
	public class DbBrake
	{
		#region フィールド定義
		/// <summary>
		/// テーブルの情報クラス
		/// </summary>
		private TblBrake tblBrakeField;
		#endregion

		#region プロパティ定義
		/// <summary>
		/// 勾配曲線のIDを読み書きする
		/// </summary>
		public int BrakeID
		{
			get { return this.tblBrakeField.BrakeID; }
			// The setter is internal, so code outside the assembly can only read the ID held by
			// the wrapped row.
			internal set { this.tblBrakeField.BrakeID = value; }
		}

		/// <summary>
		/// 横断曲線のIDを取得／設定する
		/// </summary>
		public int HorizontalID
		{
			get { return this.tblBrakeField.HorizontalID; }
			set { this.tblBrakeField.HorizontalID = value; }
		}

		/// <summary>
		/// 計画側点の終点側点No
		/// </summary>
		public int? BeforStationNO
		{
			get { return this.tblBrakeField.BeforStationNO; }
			set { this.tblBrakeField.BeforStationNO = value; }
		}

		/// <summary>
		/// 開始側点からの終点側点追加距離
		/// </summary>
		public Distance BeforAddDist
		{
			get { return this.tblBrakeField.BeforAddDist; }
			set { this.tblBrakeField.BeforAddDist = value; }
		}

		/// <summary>
		/// 累加距離
		/// </summary>
		public Distance CumulativeDist
		{
			get { return this.tblBrakeField.CumulativeDist; }
			set { this.tblBrakeField.CumulativeDist = value; }
		}

		/// <summary>
		/// 始点側点番号
		/// </summary>
		public int AfterStationNO
		{
			get { return this.tblBrakeField.AfterStationNO; }
			set { this.tblBrakeField.AfterStationNO = value; }
		}

		/// <summary>
		/// 始点側距離
		/// </summary>
		public Distance AfterAddDist
		{
			get { return this.tblBrakeField.AfterAddDist; }
			set { this.tblBrakeField.AfterAddDist = value; }
		}
		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DbBrake()
		{
			// Gives every property a backing row to forward to; without it the first property
			// access on a new instance would dereference a null field.
			this.tblBrakeField = new TblBrake();
		}

		/// <summary>
		/// データベースから取得したテーブル情報を指定して初期化する。
		/// </summary>
		/// <param name="tblBrake">テーブル情報</param>
		internal DbBrake(TblBrake tblBrake)
		{
			this.tblBrakeField = tblBrake;
		}

		/// <summary>
		/// データベースから勾配曲線情報を取得する。
		/// </summary>
		/// <param name="dbConnection">データベース接続管理クラス</param>
		/// <param name="id">ID</param>
		/// <returns>勾配曲線情報</returns>
		public bool ReadFromDB(DBConnection dbConnection, int id)
		{
			// On a miss the current row is kept and false is returned, so a failed reload leaves
			// the earlier values intact.
			TblBrake tblBrake = TblBrake.ReadFromDB(dbConnection, id);
			if (tblBrake != null)
			{
				this.tblBrakeField = tblBrake;
				return true;
			}
			return false;
		}

		/// <summary>
		/// データベースから勾配曲線情報を取得する。
		/// </summary>
		/// <param name="dbConnection">データベース接続管理クラス</param>
		/// <param name="id">ID</param>
		/// <returns>勾配曲線情報</returns>
		public static DbBrake SearchDB(DBConnection dbConnection, int id)
		{
			DbBrake result = null;
			// Returns null when no row has this ID, building a new wrapper only on a hit.
			TblBrake tblBrake = TblBrake.ReadFromDB(dbConnection, id);
			if (tblBrake != null)
			{
				result = new DbBrake(tblBrake);
			}

			return result;
		}
		#endregion

		#region データベースアクセス
		/// <summary>
		/// 勾配曲線情報を追加する。
		/// </summary>
		/// <param name="dbConnection">データベース接続管理クラス</param>
		public void AddToDB(DBConnection dbConnection)
		{
			tblBrakeField.AddToDB(dbConnection);
		}

		/// <summary>
		/// 勾配曲線情報リストを追加する。
		/// </summary>
		/// <param name="dbConnection">データベース接続管理クラス</param>
		/// <param name="list">勾配曲線情報リスト</param>
		public static void AddToDB(DBConnection dbConnection, List<DbBrake> list)
		{
			// Collects the wrapped row objects into one list so TblBrake.AddToDB inserts the batch
			// in a single call.
			List<TblBrake> tblList = new List<TblBrake>(list.Count);
			foreach (DbBrake item in list)
			{
				tblList.Add(item.tblBrakeField);
			}

			TblBrake.AddToDB(dbConnection, tblList);
		}

		/// <summary>
		/// 勾配曲線情報を更新する。
		/// </summary>
		/// <param name="dbConnection">データベース接続管理クラス</param>
		public void UpdateToDB(DBConnection dbConnection)
		{
			tblBrakeField.UpdateToDB(dbConnection);
		}

		/// <summary>
		/// 勾配曲線情報を削除する。
		/// </summary>
		/// <param name="dbConnection">データベース接続管理クラス</param>
		public void DeleteFromDB(DBConnection dbConnection)
		{
			// Unlike DbBSRawData, deletion here is a single table call with no transaction and no
			// dependent cleanup.
			tblBrakeField.DeleteFromDB(dbConnection);
		}

		/// <summary>
		/// 勾配曲線情報を削除する。
		/// </summary>
		/// <param name="dbConnection">データベース接続管理クラス</param>
		/// <param name="id">ID</param>
		public static void DeleteFromDB(DBConnection dbConnection, int id)
		{
			// Deletes by ID directly, without loading the row first.
			TblBrake.DeleteFromDB(dbConnection, id);
		}

		/// <summary>
		/// 検索条件を指定して、データベースから勾配曲線情報を取得する。
		/// </summary>
		/// <param name="dbConnection">データベース接続管理クラス</param>
		/// <param name="searchCondition">検索条件文</param>
		/// <returns>勾配曲線情報配列</returns>
		internal static List<DbBrake> SearchDB(DBConnection dbConnection, string searchCondition)
		{
			// Passes "CumulativeDist" as the third argument, where the other wrappers' searches in
			// this document pass null.
			List<TblBrake> tblList = TblBrake.SearchDB(dbConnection, searchCondition, "CumulativeDist");
			List<DbBrake> result = new List<DbBrake>(tblList.Count);
			foreach (TblBrake tblBrake in tblList)
			{
				result.Add(new DbBrake(tblBrake));
			}

			return result;
		}

		/// <summary>
		/// データベースから指定した横断曲線情報に該当する勾配曲線情報を取得する。
		/// </summary>
		/// <param name="dbConnection">データベース接続管理クラス</param>
		/// <param name="horizontalID">横断曲線ID</param>
		/// <returns>勾配曲線情報リスト</returns>
		public static List<DbBrake> GetBrakeListFromDB(DBConnection dbConnection, int horizontalID)
		{
			// Builds the condition from the integer, so curve 4 gives "HorizontalID = 4".
			return DbBrake.SearchDB(dbConnection, "HorizontalID = " + horizontalID.ToString());
		}
		#endregion

		#region リスト比較
		/// <summary>
		/// 起点からの距離で、勾配曲線情報を比較する。
		/// </summary>
		/// <param name="lhs">比較する勾配曲線情報１</param>
		/// <param name="rhs">比較する勾配曲線情報２</param>
		/// <returns>比較結果を示す整数値
		///		0以下：勾配曲線情報１＜勾配曲線情報２
		///		0　　：勾配曲線情報１＝勾配曲線情報２
		///		0以上：勾配曲線情報１＞勾配曲線情報２
		///	</returns>
		public static int CompareByCumulativeDist(DbBrake lhs, DbBrake rhs)
		{
			// Null entries sort before every non-null entry: both null gives 0, only lhs null
			// gives -1, only rhs null gives 1.
			if (lhs == null)
			{
				if (rhs == null)
				{
					return 0;
				}
				else
				{
					return -1;
				}
			}

			if (rhs == null)
			{
				return 1;
			}

			// Relies on Distance's < and > operators; only when neither holds does the comparison
			// fall through to the ID.
			if (lhs.CumulativeDist < rhs.CumulativeDist)
			{
				return -1;
			}
			else if (lhs.CumulativeDist > rhs.CumulativeDist)
			{
				return 1;
			}

			// Equal distances fall back to the ID difference: BrakeID 7 against 3 returns 4,
			// placing lhs after rhs, and only the same BrakeID gives 0.
			return lhs.BrakeID - rhs.BrakeID;
		}

		#endregion
	}
	#endregion
}
