/*
 * Wraps one TblHorizontal row and exposes its columns as pass-through properties, so every get and
 * set reads or writes that row directly. Loading either replaces the wrapped row (ReadFromDB) or
 * builds a new wrapper around a loaded row (SearchDB). The add, update and delete calls forward to
 * the row's own table methods. DeleteRelatedDataFromDB removes every dependent record keyed by the
 * HorizontalID before the horizontal row itself. The two range tests compare a cumulative distance
 * against the span from CumulativeDist to CumulativeDist plus Length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// 中心線計算要素の管理を行うDB関連クラスです。
	/// </summary>
	public class DbHorizontal
	{
		/// <summary>
		/// 対象となるテーブル参照用フィールド
		/// </summary>
		private TblHorizontal tblHorizontalField;

		/// <summary>
		/// 中心線計算要素IDを取得、設定します。
		/// </summary>
		public int HorizontalID
		{
			// No property keeps its own copy; a change lives only in the wrapped row and reaches
			// the database only through a later AddToDB or UpdateToDB.
			get { return this.tblHorizontalField.HorizontalID; }
			set { this.tblHorizontalField.HorizontalID = value; }
		}

		/// <summary>
		/// 中心線名称を取得、設定します。
		/// </summary>
		public string Name
		{
			get { return this.tblHorizontalField.Name; }
			set { this.tblHorizontalField.Name = value; }
		}

		/// <summary>
		/// 始点の測点番号を取得、設定します。
		/// </summary>
		public int StartStationNO
		{
			get { return this.tblHorizontalField.StartStationNO; }
			set { this.tblHorizontalField.StartStationNO = value; }
		}

		/// <summary>
		/// 始点の追加距離を取得、設定します。
		/// </summary>
		public Distance StartAddDist
		{
			get { return this.tblHorizontalField.StartAddDist; }
			set { this.tblHorizontalField.StartAddDist = value; }
		}

		/// <summary>
		/// 始点の累加距離を取得、設定します。
		/// </summary>
		public Distance CumulativeDist
		{
			get { return this.tblHorizontalField.CumulativeDist; }
			set { this.tblHorizontalField.CumulativeDist = value; }
		}

		/// <summary>
		/// 接線方向を取得、設定します。
		/// </summary>
		public Angle TangentAngle
		{
			get { return this.tblHorizontalField.TangentAngle; }
			set { this.tblHorizontalField.TangentAngle = value; }
		}

		/// <summary>
		/// 終点の測点番号を取得、設定します。
		/// </summary>
		public int EndStationNO
		{
			get { return this.tblHorizontalField.EndStationNO; }
			set { this.tblHorizontalField.EndStationNO = value; }
		}

		/// <summary>
		/// 終点の追加距離を取得、設定します。
		/// </summary>
		public Distance EndAddDist
		{
			get { return this.tblHorizontalField.EndAddDist; }
			set { this.tblHorizontalField.EndAddDist = value; }
		}

		/// <summary>
		/// 距離（開始点と終点間）を取得、設定します。
		/// </summary>
		public Distance Length
		{
			get { return this.tblHorizontalField.Length; }
			set { this.tblHorizontalField.Length = value; }
		}

		/// <summary>
		/// 開始点とIP間の距離を取得、設定します。
		/// </summary>
		public Distance LengthToIP
		{
			get { return this.tblHorizontalField.LengthToIP; }
			set { this.tblHorizontalField.LengthToIP = value; }
		}

		/// <summary>
		/// 中心線計算方法を取得、設定します。
		/// </summary>
		public HorizontalMethod Method
		{
			get { return this.tblHorizontalField.Method; }
			set { this.tblHorizontalField.Method = value; }
		}

		/// <summary>
		/// 注記を取得、設定します。
		/// </summary>
		public string Note
		{
			get { return this.tblHorizontalField.Note; }
			set { this.tblHorizontalField.Note = value; }
		}

		/// <summary>
		/// 主局点の分割の間隔を取得、設定します。
		/// </summary>
		public Distance IntervalMain
		{
			get { return this.tblHorizontalField.IntervalMain; }
			set { this.tblHorizontalField.IntervalMain = value; }
		}

		/// <summary>
		/// 副局点の分割の間隔を取得、設定します。
		/// </summary>
		public Distance IntervalSub
		{
			get { return this.tblHorizontalField.IntervalSub; }
			set { this.tblHorizontalField.IntervalSub = value; }
		}

		/// <summary>
		/// 入力方法を取得、設定します。
		/// </summary>
		public InputStat InputStat
		{
			get { return this.tblHorizontalField.InputStat; }
			set { this.tblHorizontalField.InputStat = value; }
		}

		/// <summary>
		/// コンストラクター
		/// </summary>
		public DbHorizontal()
		{
			// Starts from a new, empty row; the values it holds until set are those
			// TblHorizontal's constructor gives.
			this.tblHorizontalField = new TblHorizontal();
		}

		/// <summary>
		/// コンストラクター
		/// </summary>
		/// <param name="tblHorizontal">DB中心線ファイル</param>
		internal DbHorizontal(TblHorizontal tblHorizontal)
		{
			// Keeps the given row instance itself, so property changes made through this object
			// also change that row object.
			this.tblHorizontalField = tblHorizontal;
		}

		/// <summary>
		/// DBから読み込みます。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		/// <param name="id">中心線計算要素ID</param>
		/// <returns>（成功:true、失敗:false）</returns>
		public bool ReadFromDB(DBConnection dbConnection, int id)
		{
			// On a failed read the current row stays in place, so the object keeps its previous
			// values and only the false result reports the miss.
			TblHorizontal tblHorizontal = TblHorizontal.ReadFromDB(dbConnection, id);
			if (tblHorizontal != null)
			{
				this.tblHorizontalField = tblHorizontal;
				return true;
			}
			return false;
		}

		/// <summary>
		/// 中心線計算要素IDをキーにDBから検索して読み込みます。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		/// <param name="id">中心線計算要素ID</param>
		/// <returns>中心線計算要素クラスのインスタンス（読み込めなかった場合は null）</returns>
		public static DbHorizontal SearchDB(DBConnection dbConnection, int id)
		{
			// Unlike ReadFromDB this never alters an existing object: it returns a new wrapper, or
			// null when no row has the given ID.
			DbHorizontal record = null;
			TblHorizontal tbl = TblHorizontal.ReadFromDB(dbConnection, id);
			if (tbl != null)
			{
				record = new DbHorizontal(tbl);
			}
			return record;
		}

		/// <summary>
		/// DBへ書き込みます。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		public void AddToDB(DBConnection dbConnection)
		{
			this.tblHorizontalField.AddToDB(dbConnection);
		}

		/// <summary>
		/// DBへ書き込みます（リスト×）。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		/// <param name="list">中心線計算要素クラス(リスト)</param>
		public static void AddToDB(DBConnection dbConnection, List<DbHorizontal> list)
		{
			// Unwraps each record into its row and passes the rows, in list order, to the table's
			// batch insert; a null list or a null item throws here before anything is written.
			List<TblHorizontal> targetList = new List<TblHorizontal>(list.Count);
			foreach (DbHorizontal item in list)
			{
				targetList.Add(item.tblHorizontalField);
			}
			TblHorizontal.AddToDB(dbConnection, targetList);
		}

		/// <summary>
		/// DBの情報を更新します。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		public void UpdateToDB(DBConnection dbConnection)
		{
			this.tblHorizontalField.UpdateToDB(dbConnection);
		}

		/// <summary>
		/// DBから削除します。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		public void DeleteFromDB(DBConnection dbConnection)
		{
			this.tblHorizontalField.DeleteFromDB(dbConnection);
		}

		/// <summary>
		/// 中心線計算要素IDをキーにDBから削除します。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		/// <param name="id">中心線計算要素ID</param>
		public static void DeleteFromDB(DBConnection dbConnection, int id)
		{
			TblHorizontal.DeleteFromDB(dbConnection, id);
		}

		/// <summary>
		/// 中心線計算要素IDをキーにDBから関連データを削除します。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		/// <param name="id">中心線計算要素ID</param>
		public static void DeleteRelatedDataFromDB(DBConnection dbConnection, int id)
		{
			// The same HorizontalID filter is reused for every dependent table. This method opens
			// no transaction of its own, so an exception stops the sequence after the earlier
			// deletions have already been issued.
			string searchCondition = "HorizontalID = " + id;

			// 中心線計算要素ID(HorizontalID)に対応する TblSubPitch を削除
			List<int> subPitchIDList = TblSubPitch.GetPrimarykeyList(dbConnection, searchCondition, true);
			foreach (int subPitchID in subPitchIDList)
			{
				DbSubPitch.DeleteFromDB(dbConnection, subPitchID);
			}

			// 中心線計算要素ID(HorizontalID)に対応する TblBrake を削除
			List<int> brakeIDList = TblBrake.GetPrimarykeyList(dbConnection, searchCondition, true);
			foreach (int brakeID in brakeIDList)
			{
				DbBrake.DeleteFromDB(dbConnection, brakeID);
			}

			// 中心線計算要素ID(HorizontalID)に対応する TblIntermediatePnt を削除
			List<int> intermediatePntIDList = TblIntermediatePnt.GetPrimarykeyList(dbConnection, searchCondition, true);
			foreach (int intermediatePntID in intermediatePntIDList)
			{
				DbIntermediatePnt.DeleteFromDB(dbConnection, intermediatePntID);
			}

			// 中心線計算要素ID(HorizontalID)に対応する TblGmElement を削除
			List<int> gmElementIDList = TblGmElement.GetPrimarykeyList(dbConnection, searchCondition, true);
			foreach (int gmElementID in gmElementIDList)
			{
				DbGmElement.DeleteFromDB(dbConnection, gmElementID);
			}

			// 中心線計算要素ID(HorizontalID)に対応する TblElementPnt を関連データごと削除
			List<int> elementPntIDList = TblElementPnt.GetPrimarykeyList(dbConnection, searchCondition, true);
			// Element points and IP coordinates go through their DeleteRelatedDataFromDB instead
			// of a plain delete, so records hanging off them go too; for an IP that means its
			// TblGmElement rows keyed by PI_ID.
			foreach (int elementPntID in elementPntIDList)
			{
				DbElementPnt.DeleteRelatedDataFromDB(dbConnection, elementPntID);
			}

			// 中心線計算要素ID(HorizontalID)に対応するIP座標(TblPI)を関連データごと削除
			List<int> PIIDList = TblPI.GetPrimarykeyList(dbConnection, searchCondition, true);
			foreach (int PIID in PIIDList)
			{
				DbPI.DeleteRelatedDataFromDB(dbConnection, PIID);
			}

			// The horizontal row is deleted last, after every dependent record found by its ID.
			DbHorizontal.DeleteFromDB(dbConnection, id);
		}

		/// <summary>
		/// 累加距離が中心線上（両端を含む）にあるかどうかを判別する
		/// </summary>
		/// <param name="cumulativeDist">累加距離</param>
		/// <returns>（中心線上:true、それ以外:false）</returns>
		public bool IsOnCenterLine(Distance cumulativeDist)
		{
			// The query, the start and the length are each rounded with a 0.0001 step in meters
			// before comparing, so tiny floating-point differences do not decide the result.
			cumulativeDist = Distance.Round(cumulativeDist, DistanceUnit.Meter, 0.0001);

			Distance startDist = Distance.Round(this.CumulativeDist, DistanceUnit.Meter, 0.0001);
			Distance endDist = startDist + Distance.Round(this.Length, DistanceUnit.Meter, 0.0001);

			// An empty query distance or an empty start distance yields false.
			if (cumulativeDist.HasValue == true)
			{
				if (this.CumulativeDist.HasValue == true)
				{
					// A line with no length matches only a query equal to its rounded start;
					// otherwise the range is widened by 0.001 at each end. Example: start 100 and
					// length 50 accept 99.999 through 150.001, so 150.0008 is on the line and
					// 150.002 is not.
					if (this.Length == Distance.DataEmpty)
					{
						if (cumulativeDist == startDist)
						{
							return true;
						}
					}
					else if ((double)(startDist - (Distance)0.001) <= (double)cumulativeDist && (double)cumulativeDist <= (double)(endDist + (Distance)0.001))
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// 累加距離が中心線の内側（両端を除く）にあるかどうかを判別する
		/// </summary>
		/// <param name="cumulativeDist">累加距離</param>
		/// <returns>（内側:true、それ以外:false）</returns>
		public bool IsInsideCenterLine(Distance cumulativeDist)
		{
			// Unlike IsOnCenterLine, no rounding or margin is applied and both ends are excluded:
			// with start 100 and length 50, both 100 and 150 give false while 100.0001 gives true.
			// An empty query, start or length yields false.
			if (cumulativeDist.HasValue == true)
			{
				if (this.CumulativeDist.HasValue == true)
				{
					if (this.Length.HasValue == true)
					{
						if ((double)cumulativeDist > (double)this.CumulativeDist && (double)cumulativeDist < (double)(this.CumulativeDist + this.Length))
						{
							return true;
						}
					}
				}
			}
			return false;
		}
	}
}
