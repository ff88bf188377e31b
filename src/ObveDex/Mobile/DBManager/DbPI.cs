/*
 * Represents an intersection point (IP) of a horizontal alignment as three linked records: a point
 * name and a coordinate held by the base class, and a PI row whose PI_ID equals the coordinate's
 * CoordID. Reads either follow that key chain for one ID or run a three-table join and build all
 * three objects from each result row; the public search helpers only assemble a WHERE fragment for
 * the internal string-based SearchDB. Writes handle the point name, then the coordinate, then the
 * PI row inside one transaction. Deletes run per PI, clearing the intersection-point flag on a
 * coordinate that still has other uses, or else removing the coordinate and its point name.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// IP座標ID要素の管理を行うDB関連クラスです。
	/// </summary>
	public class DbPI : DbCoordBase
	{
		/// <summary>
		/// 対象となるテーブル参照用フィールド
		/// </summary>
		private TblPI tblPIField;

		/// <summary>
		/// IP座標ID要素を取得、設定します。
		/// </summary>
		public int PI_ID
		{
			// The setter is internal; AddToDB assigns this key from the coordinate's CoordID after
			// the coordinate is written.
			get { return this.tblPIField.PI_ID; }
			internal set { this.tblPIField.PI_ID = value; }
		}

		/// <summary>
		/// 中心線計算要素IDを取得、設定します。
		/// </summary>
		public int HorizontalID
		{
			// These properties read and write the wrapped PI row directly; values reach the
			// database only through AddToDB or UpdateToDB.
			get { return this.tblPIField.HorizontalID; }
			set { this.tblPIField.HorizontalID = value; }
		}

		/// <summary>
		/// IP計算の種類を取得、設定します。
		/// </summary>
		public IPType IPType
		{
			get { return this.tblPIField.IPType; }
			set { this.tblPIField.IPType = value; }
		}

		/// <summary>
		/// 曲線の旋回方向を取得、設定します。
		/// </summary>
		public DirectionType? Direction
		{
			get { return this.tblPIField.Direction; }
			set { this.tblPIField.Direction = value; }
		}

		/// <summary>
		/// A1を取得、設定します。
		/// </summary>
		public double? A1
		{
			get { return this.tblPIField.A1; }
			set { this.tblPIField.A1 = value; }
		}

		/// <summary>
		/// 曲率半径を取得、設定します。
		/// </summary>
		public Distance R
		{
			get { return this.tblPIField.R; }
			set { this.tblPIField.R = value; }
		}

		/// <summary>
		/// A2を取得、設定します。
		/// </summary>
		public double? A2
		{
			get { return this.tblPIField.A2; }
			set { this.tblPIField.A2 = value; }
		}

		/// <summary>
		/// IPにおける交角を取得、設定します。
		/// </summary>
		public Angle IA
		{
			get { return this.tblPIField.IA; }
			set { this.tblPIField.IA = value; }
		}

		/// <summary>
		/// IP計算距離を取得、設定します。
		/// </summary>
		public Distance Distance
		{
			get { return this.tblPIField.Distance; }
			set { this.tblPIField.Distance = value; }
		}

		/// <summary>
		/// IP関連の属性を取得、設定します。
		/// </summary>
		public int Attributes
		{
			get { return this.tblPIField.Attributes; }
			set { this.tblPIField.Attributes = value; }
		}

		/// <summary>
		/// コンストラクター
		/// </summary>
		public DbPI()
		{
			this.tblPIField = new TblPI();
		}

		/// <summary>
		/// コンストラクター
		/// </summary>
		/// <param name="pointCtrl">点名要素クラスのインスタンス</param>
		public DbPI(DbPointNameControl pointCtrl)
			: base(pointCtrl)
		{
			// The point name comes from the base class; the PI row starts empty, so PI_ID stays 0
			// until AddToDB.
			this.tblPIField = new TblPI();
		}

		/// <summary>
		/// コンストラクター
		/// </summary>
		/// <param name="coord">座標要素クラスのインスタンス</param>
		public DbPI(DbCoordBase coord)
			: base(coord.dbPointCtrlField, coord.tblCoordinateField)
		{
			// Shares the given coordinate's point-name and coordinate objects instead of copying
			// them, while the PI row is new. With PI_ID 0 and a nonzero CoordID, AddToDB then
			// updates that existing coordinate rather than inserting a second one.
			this.tblPIField = new TblPI();
		}

		/// <summary>
		/// コンストラクター
		/// </summary>
		/// <param name="dbPointCtrl">DB点名制御ファイル</param>
		/// <param name="tblCoordinate">DB座標ファイル</param>
		/// <param name="tblPI">DB平面線形IP座標ファイル</param>
		internal DbPI(DbPointNameControl dbPointCtrl, TblCoordinate tblCoordinate, TblPI tblPI)
			: base(dbPointCtrl, tblCoordinate)
		{
			// Used by the search methods to wrap objects they have already loaded.
			this.tblPIField = tblPI;
		}

		/// <summary>
		/// 座標IDをキーにDBから読み込みます。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		/// <param name="id">座標ID</param>
		/// <returns>（成功:true、失敗:false）</returns>
		public override bool ReadFromDB(DBConnection dbConnection, int id)
		{
			// Follows PI_ID to the coordinate with the same ID, then the coordinate's PointID to
			// the point name; the three fields are replaced together only when every lookup
			// succeeds, so a miss at any step leaves this object unchanged.
			TblPI tblPI = TblPI.ReadFromDB(dbConnection, id);
			if (tblPI != null)
			{
				// テーブルにデータが正常に読み込まれたかどうか判別
				TblCoordinate tblCoordinate = TblCoordinate.ReadFromDB(dbConnection, tblPI.PI_ID);
				if (tblCoordinate != null)
				{
					DbPointNameControl dbPointCtrl = DbPointNameControl.SearchDB(dbConnection, tblCoordinate.PointID);
					if (dbPointCtrl != null)
					{
						this.dbPointCtrlField = dbPointCtrl;
						this.tblCoordinateField = tblCoordinate;
						this.tblPIField = tblPI;
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// 座標IDをキーにDBから検索して読み込みます。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		/// <param name="id">座標ID</param>
		/// <returns>座標ID要素クラスのインスタンス（読み込めなかった場合は null）</returns>
		public static DbPI SearchDB(DBConnection dbConnection, int id)
		{
			// Same lookup chain as ReadFromDB, but the result is a new object, or null if any of
			// the three records is absent.
			DbPI record = null;
			TblPI tblPI = TblPI.ReadFromDB(dbConnection, id);
			if (tblPI != null)
			{
				// テーブルにデータが正常に読み込まれたかどうか判別
				TblCoordinate tblCoordinate = TblCoordinate.ReadFromDB(dbConnection, tblPI.PI_ID);
				if (tblCoordinate != null)
				{
					DbPointNameControl dbPointCtrl = DbPointNameControl.SearchDB(dbConnection, tblCoordinate.PointID);
					if (dbPointCtrl != null)
					{
						record = new DbPI(dbPointCtrl, tblCoordinate, tblPI);
					}
				}
			}
			return record;
		}

		/// <summary>
		/// 任意の条件（where句の"WHERE"以降を記述）でDBを検索して読み込みます。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		/// <param name="searchCondition">任意の条件（nullの場合は全件を対象に取得する）</param>
		/// <returns>座標ID要素クラスのインスタンス（該当なしの場合、Count=0のList）</returns>
		internal static List<DbPI> SearchDB(DBConnection dbConnection, string searchCondition)
		{
			List<DbPI> recordList = new List<DbPI>();

			using (SqlCeCommand sqlCmd = dbConnection.SqlConnection.CreateCommand())
			{
				// Enlists the command in any transaction already open on the connection, so the
				// query sees rows written earlier in that transaction.
				if (dbConnection.Transaction != null)
				{
					sqlCmd.Transaction = dbConnection.Transaction;
				}

				// A null condition omits the WHERE clause and returns every PI that has both a
				// coordinate and a point name; the inner joins drop PI rows missing either.
				if (searchCondition == null)
				{
                    // For database version 205 or below the column list leaves out PI.Attributes,
                    // Coordinate.RecordedFunction and Coordinate.RecDate; later versions select
                    // them.
                    if (dbConnection.GetDatabaseVersion() <= 205)
                    {
						sqlCmd.CommandText = "SELECT PI.PI_ID, PI.HorizontalID, PI.IPType, PI.Direction, PI.A1, PI.R, PI.A2, PI.IA, PI.Distance, Coordinate.CoordID, Coordinate.PointID, Coordinate.N, Coordinate.E, "
										   + "Coordinate.Z, Coordinate.PointType, Coordinate.DataSource, Coordinate.Note, PointNameControl.PointName, PointNameControl.FCode "
										   + "FROM PI INNER JOIN (Coordinate INNER JOIN PointNameControl ON PointNameControl.PointID = Coordinate.PointID) ON Coordinate.CoordID = PI.PI_ID";
                    }
                    else
                    {
						sqlCmd.CommandText = "SELECT PI.PI_ID, PI.HorizontalID, PI.IPType, PI.Direction, PI.A1, PI.R, PI.A2, PI.IA, PI.Distance, PI.Attributes, Coordinate.CoordID, Coordinate.PointID, Coordinate.N, Coordinate.E, Coordinate.Z, Coordinate.PointType, Coordinate.DataSource, Coordinate.RecordedFunction, Coordinate.Note, Coordinate.RecDate, PointNameControl.PointName, PointNameControl.FCode "
										   + "FROM PI INNER JOIN (Coordinate INNER JOIN PointNameControl ON PointNameControl.PointID = Coordinate.PointID) ON Coordinate.CoordID = PI.PI_ID";
					}
				}
				else
				{
                    // The filtered branch uses the same two column lists, and the condition text
                    // is appended after WHERE exactly as given.
                    if (dbConnection.GetDatabaseVersion() <= 205)
                    {
						sqlCmd.CommandText = "SELECT PI.PI_ID, PI.HorizontalID, PI.IPType, PI.Direction, PI.A1, PI.R, PI.A2, PI.IA, PI.Distance, Coordinate.CoordID, Coordinate.PointID, Coordinate.N, Coordinate.E, "
										   + "Coordinate.Z, Coordinate.PointType, Coordinate.DataSource, Coordinate.Note, PointNameControl.PointName, PointNameControl.FCode "
										   + "FROM PI INNER JOIN (Coordinate INNER JOIN PointNameControl ON PointNameControl.PointID = Coordinate.PointID) ON Coordinate.CoordID = PI.PI_ID "
										   + "WHERE " + searchCondition;
					}
                    else
                    { 
						sqlCmd.CommandText = "SELECT PI.PI_ID, PI.HorizontalID, PI.IPType, PI.Direction, PI.A1, PI.R, PI.A2, PI.IA, PI.Distance, PI.Attributes, Coordinate.CoordID, Coordinate.PointID, Coordinate.N, Coordinate.E, "
									   + "Coordinate.Z, Coordinate.PointType, Coordinate.DataSource, Coordinate.RecordedFunction, Coordinate.Note, Coordinate.RecDate, PointNameControl.PointName, PointNameControl.FCode "
									   + "FROM PI INNER JOIN (Coordinate INNER JOIN PointNameControl ON PointNameControl.PointID = Coordinate.PointID) ON Coordinate.CoordID = PI.PI_ID "
									   + "WHERE " + searchCondition;
					}
				}

				using (SqlCeDataReader sqlReader = SqlCeCommandTool.ExecuteReader(sqlCmd))
				{
					// Each result row fills a point-name, a coordinate and a PI object from the
					// same reader row, and the three are wrapped into one DbPI; no matching row
					// gives an empty list, never null.
					while (sqlReader.Read())
					{
						TblPointNameControl pointNameCtrl = new TblPointNameControl();
						pointNameCtrl.ReadFromDB(sqlReader);
						
						TblCoordinate tblCoordinate = new TblCoordinate();
						tblCoordinate.ReadFromDB(sqlReader);

						TblPI tblPI = new TblPI();
						tblPI.ReadFromDB(sqlReader);

						recordList.Add(new DbPI(new DbPointNameControl(pointNameCtrl), tblCoordinate, tblPI));
					}
				}
			}

			return recordList;
		}

		/// <summary>
		/// 中心線計算要素IDをキーにDBを検索して読み込みます。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		/// <param name="horizontalID">中心線計算要素ID</param>
		/// <returns>座標ID要素クラスのインスタンス（該当なしの場合、Count=0のList）</returns>
		public static List<DbPI> GetPIListFromDB(DBConnection dbConnection, int horizontalID)
		{
			// Every search helper below builds a WHERE fragment from its arguments and passes it
			// to the string-based SearchDB, so they all share its joins and column lists.
			string searchCondition = "HorizontalID = " + horizontalID;
			return DbPI.SearchDB(dbConnection, searchCondition);
		}

		/// <summary>
		/// 中心線計算要素IDと点名をキーにDBを検索して読み込みます。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		/// <param name="horizontalID">中心線計算要素ID</param>
		/// <param name="name">点名</param>
		/// <returns>座標ID要素クラスのインスタンス（該当なしの場合、Count=0のList）</returns>
		public static List<DbPI> SearchDbByName(DBConnection dbConnection, int horizontalID, string name)
		{
			// The text returned by DBEngine.ConvertWildCard is appended directly after the column
			// name, so it has to supply the comparison operator as well as the value.
			string searchCondition = "HorizontalID = " + horizontalID + " AND PointName" + DBEngine.ConvertWildCard(name);
			return DbPI.SearchDB(dbConnection, searchCondition);
		}

		/// <summary>
		/// 中心線計算要素IDとコードをキーにDBを検索して読み込みます。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		/// <param name="horizontalID">中心線計算要素ID</param>
		/// <param name="code">コード</param>
		/// <returns>座標ID要素クラスのインスタンス（該当なしの場合、Count=0のList）</returns>
		public static List<DbPI> SearchDbByCode(DBConnection dbConnection, int horizontalID, string code)
		{
			string searchCondition = "HorizontalID = " + horizontalID + " AND FCode" + DBEngine.ConvertWildCard(code);
			return DbPI.SearchDB(dbConnection, searchCondition);
		}

		/// <summary>
		/// 中心線計算要素IDと点名 and コードをキーにDBを検索して読み込みます。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		/// <param name="horizontalID">中心線計算要素ID</param>
		/// <param name="name">点名</param>
		/// <param name="code">コード</param>
		/// <returns>座標ID要素クラスのインスタンス（該当なしの場合、Count=0のList）</returns>
		public static List<DbPI> SearchDbByNameAndCode(DBConnection dbConnection, int horizontalID, string name, string code)
		{
			string searchCondition = "HorizontalID = " + horizontalID + " AND PointName" + DBEngine.ConvertWildCard(name) + " AND FCode" + DBEngine.ConvertWildCard(code);
			return DbPI.SearchDB(dbConnection, searchCondition);
		}

		/// <summary>
		/// 中心線計算要素IDと点名 or コードをキーにDBを検索して読み込みます。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		/// <param name="horizontalID">中心線計算要素ID</param>
		/// <param name="name">点名</param>
		/// <param name="code">コード</param>
		/// <returns>座標ID要素クラスのインスタンス（該当なしの場合、Count=0のList）</returns>
		public static List<DbPI> SearchDbByNameOrCode(DBConnection dbConnection, int horizontalID, string name, string code)
		{
			// The parentheses keep the OR inside the HorizontalID filter; without them, since AND
			// binds tighter, a code match on any other alignment would also be returned.
			string searchCondition = "HorizontalID = " + horizontalID + " AND (PointName" + DBEngine.ConvertWildCard(name) + " OR FCode" + DBEngine.ConvertWildCard(code) + ")";
			return DbPI.SearchDB(dbConnection, searchCondition);
		}

		/// <summary>
		/// 中心線計算要素IDと点IDをキーにDBを検索して読み込みます。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		/// <param name="horizontalID">中心線計算要素ID</param>
		/// <param name="pointID">点ID</param>
		/// <returns>座標ID要素クラスのインスタンス（該当なしの場合、Count=0のList）</returns>
		public static List<DbPI> SearchDbByPointID(DBConnection dbConnection, int horizontalID, int pointID)
		{
			// PointID is qualified because both Coordinate and PointNameControl in the join have
			// that column.
			string searchCondition = "HorizontalID = " + horizontalID + " AND Coordinate.PointID = " + pointID;
			return DbPI.SearchDB(dbConnection, searchCondition);
		}

		/// <summary>
		/// 中心線計算要素IDと点ID　and コードをキーにDBを検索して読み込みます。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		/// <param name="horizontalID">中心線計算要素ID</param>
		/// <param name="pointID">点ID</param>
		/// <param name="code">コード</param>
		/// <returns>座標ID要素クラスのインスタンス（該当なしの場合、Count=0のList）</returns>
		public static List<DbPI> SearchDbByPointIDAndCode(DBConnection dbConnection, int horizontalID, int pointID, string code)
		{
			string searchCondition = "HorizontalID = " + horizontalID + " AND Coordinate.PointID = " + pointID + " AND FCode" + DBEngine.ConvertWildCard(code);
			return DbPI.SearchDB(dbConnection, searchCondition);
		}

		/// <summary>
		/// 中心線計算要素IDと点ID or コードをキーにDBを検索して読み込みます。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		/// <param name="horizontalID">中心線計算要素ID</param>
		/// <param name="pointID">点ID</param>
		/// <param name="code">コード</param>
		/// <returns>座標ID要素クラスのインスタンス（該当なしの場合、Count=0のList）</returns>
		public static List<DbPI> SearchDbByPointIDOrCode(DBConnection dbConnection, int horizontalID, int pointID, string code)
		{
			string searchCondition = "HorizontalID = " + horizontalID + " AND (Coordinate.PointID = " + pointID + " OR FCode" + DBEngine.ConvertWildCard(code) + ")";
			return DbPI.SearchDB(dbConnection, searchCondition);
		}

		/// <summary>
		/// データソースをキーにDBを検索して読み込みます。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		/// <param name="dataSource">データソース</param>
		/// <returns>座標ID要素クラスのインスタンス（該当なしの場合、Count=0のList）</returns>
		public static List<DbPI> SearchDbByDataSource(DBConnection dbConnection, DataSource dataSource)
		{
			// This search has no HorizontalID filter, so it returns matching IPs of every
			// alignment; the enum is compared by its integer value.
			string searchCondition = "DataSource = " + (int)dataSource;
			return DbPI.SearchDB(dbConnection, searchCondition);
		}

		/// <summary>
		/// DBへ書き込みます。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		public override void AddToDB(DBConnection dbConnection)
		{
			// The intersection-point flag is added to the coordinate's type before writing, and
			// the old value is kept so the catch block can restore it.
			int tmpPoinType = tblCoordinateField.PointType;
			tblCoordinateField.PointType = tmpPoinType | PointTypeT.IntersectionPoint;

			// Point name, coordinate and PI row are written in one transaction, so a failure in
			// any step rolls back all three.
			dbConnection.BeginTransaction();
			try
			{
				// 点名テーブルを参照(新規or更新)
				if (dbPointCtrlField.PointID == 0)
				{
					// A PointID of 0 means the point name has not been stored yet, so it is
					// inserted; any other value updates the existing row.
					dbPointCtrlField.AddToDB(dbConnection);
				}
				else
				{
					dbPointCtrlField.UpdateToDB(dbConnection);
				}

				// 座標テーブルのIDを元に座標値テーブルのIDを代入し参照(新規or更新)
				tblCoordinateField.PointID = dbPointCtrlField.PointID;
				// A DbPI built from an existing coordinate has PI_ID 0 and a nonzero CoordID, so
				// that coordinate is updated with the added flag and reused; in any other case a
				// new coordinate row is inserted.
				if (tblPIField.PI_ID == 0 && tblCoordinateField.CoordID != 0)
				{
					tblCoordinateField.UpdateToDB(dbConnection);
				}
				else
				{
					tblCoordinateField.AddToDB(dbConnection);
				}

				// 座標IDを代入してPIテーブルへ追加
				tblPIField.PI_ID = tblCoordinateField.CoordID;
				// The PI row takes its key from the coordinate's CoordID as it stands after the
				// coordinate write, so both rows share one ID; here the PI row is always inserted,
				// never updated.
				tblPIField.AddToDB(dbConnection);

				dbConnection.CommitTransaction();
			}
			catch
			{
				// Only PointType is restored; the PointID and PI_ID assignments made before the
				// failure stay on the object.
				tblCoordinateField.PointType = tmpPoinType;
				dbConnection.RollBackTransaction();
				throw;
			}
		}

		/// <summary>
		/// DBへ書き込みます（リスト×）。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		/// <param name="list">座標ID要素クラス(リスト)</param>
		public static void AddToDB(DBConnection dbConnection, List<DbPI> list)
		{
			// Each record runs its own AddToDB with its own transaction; an exception stops the
			// loop, and records already written are not undone by this method.
			foreach (DbPI record in list)
			{
				record.AddToDB(dbConnection);
			}
		}
		
		/// <summary>
		/// DBの情報を更新します。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		public override void UpdateToDB(DBConnection dbConnection)
		{
			// All three updates share one transaction and are rolled back together if any of them
			// fails.
			dbConnection.BeginTransaction();

			try
			{
				// 点名テーブルはDiffではないため強制更新
				dbPointCtrlField.UpdateToDB(dbConnection);

				// 座標テーブルの情報をPointIDだけ更新対応
				if (tblCoordinateField.PointID != dbPointCtrlField.PointID)
				{
					// Points the coordinate at the current point-name ID before the coordinate row
					// is written.
					tblCoordinateField.PointID = dbPointCtrlField.PointID;
				}
				tblCoordinateField.UpdateToDB(dbConnection);

				// PIテーブルの情報を更新
				tblPIField.UpdateToDB(dbConnection);

				dbConnection.CommitTransaction();
			}
			catch
			{
				dbConnection.RollBackTransaction();
				throw;
			}
		}

		/// <summary>
		/// DBから削除します。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		public override void DeleteFromDB(DBConnection dbConnection)
		{
			// Goes through the ID-based delete, which clears the flag on or removes the stored
			// coordinate; afterwards bit 8 is also cleared from this object's in-memory PointType,
			// a step that does not touch the stored rows.
			DeleteFromDB(dbConnection, this.PI_ID);

			this.tblCoordinateField.PointType &= ~8;
		}

		/// <summary>
		/// 座標IDをキーにDBから削除します。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		/// <param name="id">座標ID</param>
		public static void DeleteFromDB(DBConnection dbConnection, int id)
		{
			// Uses autoCoordDelete true, so a coordinate left with no point type besides the
			// intersection-point flag is removed together with its point name.
			DeleteFromDB(dbConnection, "PI_ID = " + id, true);
		}

		/// <summary>
		/// 座標IDをキーにDBから削除します。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		/// <param name="id">座標ID</param>
		/// <param name="autoCoordDelete">関連データがなくなった時の自動削除（true:自動削除する、false:ポイントタイプのみ更新する）</param>
		public static void DeleteFromDB(DBConnection dbConnection, int id, bool autoCoordDelete)
		{
            // Passing false keeps the coordinate and only clears its intersection-point flag,
            // whatever other type bits it has.
            DeleteFromDB(dbConnection, "PI_ID = " + id, autoCoordDelete);
        }

		/// <summary>
		/// 座標IDをキーにDBから関連データを削除します。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		/// <param name="id">座標ID</param>
		public static void DeleteRelatedDataFromDB(DBConnection dbConnection, int id)
		{
			// GmElement rows keyed by this PI_ID are deleted before the PI itself, which is then
			// removed through the auto-deleting overload.
			string searchCondition = "PI_ID = " + id;

			// 座標ID(PI_ID)に対応する平面線形要素ID(TblGmElement)を削除
			List<int> gmElementIDList = TblGmElement.GetPrimarykeyList(dbConnection, searchCondition, true);
			foreach (int gmElementID in gmElementIDList)
			{
				DbGmElement.DeleteFromDB(dbConnection, gmElementID);
			}

			DeleteFromDB(dbConnection, id);
		}

		/// <summary>
		/// 任意の条件（where句の"WHERE"以降を記述）でDBから削除します。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		/// <param name="searchCondition">任意の条件（nullの場合は全件を対象に削除する）</param>
		/// <param name="autoCoordDelete">関連データがなくなった時の自動削除（true:自動削除する、false:ポイントタイプのみ更新する）</param>
		internal static void DeleteFromDB(DBConnection dbConnection, string searchCondition, bool autoCoordDelete)
		{
			// Matching rows are collected into a list first and deleted only after the reader is
			// closed, so no row is modified while the result set is still being read.
			List<DeleteParams> deleteParamsList = new List<DeleteParams>();

			using (SqlCeCommand sqlCmd = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCmd.Transaction = dbConnection.Transaction;
				}

				// Without a condition the point-name table is not joined; with one it is, so
				// conditions on PointName or FCode work. The PointType captured here is the value
				// before any deletion.
				if (searchCondition == null)
				{
                    sqlCmd.CommandText = "SELECT PI.PI_ID, Coordinate.PointID, Coordinate.PointType FROM PI INNER JOIN Coordinate ON Coordinate.CoordID = PI.PI_ID";
				}
				else
				{
                    sqlCmd.CommandText = "SELECT PI.PI_ID, Coordinate.PointID, Coordinate.PointType FROM PI INNER JOIN (Coordinate INNER JOIN PointNameControl ON PointNameControl.PointID = Coordinate.PointID) ON Coordinate.CoordID = PI.PI_ID "
									   + "WHERE " + searchCondition;
				}

				using (SqlCeDataReader sqlReader = SqlCeCommandTool.ExecuteReader(sqlCmd))
				{
					while (sqlReader.Read())
					{
						deleteParamsList.Add(new DeleteParams((int)sqlReader["PI_ID"], (int)sqlReader["PointID"], (int)sqlReader["PointType"]));
					}
				}
			}

			// Each PI is deleted in its own transaction; an exception rolls back only the current
			// PI and stops the loop, leaving earlier ones deleted.
			foreach (DeleteParams deleteParams in deleteParamsList)
			{
				dbConnection.BeginTransaction();
				try
				{
					// 本体IPテーブル削除
					if (TblPI.DeleteFromDB(dbConnection, deleteParams.coordID))
					{
						// The coordinate is kept when auto-deletion is off or it carries any type
						// bit besides the intersection-point flag. Example: a type holding only
						// that flag removes the coordinate; that flag plus another bit keeps the
						// coordinate with the flag cleared.
						if (!autoCoordDelete || (deleteParams.pointType & ~PointTypeT.IntersectionPoint) != 0)
						{
							// 座標ID：CoordID のポイントタイプから IP を除いて更新する
							TblCoordinate tblCoordinate = TblCoordinate.ReadFromDB(dbConnection, deleteParams.coordID);
							tblCoordinate.PointType = tblCoordinate.PointType & ~PointTypeT.IntersectionPoint;
							tblCoordinate.UpdateToDB(dbConnection);
						}
						else
						{
							// 座標IDで使用するのがなくなったので、座標値テーブル削除。
							if (TblCoordinate.DeleteFromDB(dbConnection, deleteParams.coordID))
							{
								// 関与する点名テーブルを削除
								try
								{
									// A point-name delete that fails only with native error 25025
									// is skipped while the coordinate deletion still commits; any
									// other error, or more than one error, rolls back this PI's
									// transaction.
									TblPointNameControl.DeleteFromDB(dbConnection, deleteParams.pointID);
								}
								catch (SqlCeException ex)
								{
									// 外部キー整合性違反（Nativeエラー 25025）のみの場合は無視する
									if ((ex.Errors.Count != 1 || ex.NativeError != 25025))
									{
										throw;
									}
								}
							}
						}
					}

					// Also reached when TblPI.DeleteFromDB reports no deletion, in which case the
					// coordinate and point name are left as they are.
					dbConnection.CommitTransaction();
				}
				catch
				{
					dbConnection.RollBackTransaction();
					throw;
				}

			}
		}

		/// <summary>
		/// 中心線計算要素IDと点名をキーにDBから削除します。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		/// <param name="horizontalID">中心線計算要素ID</param>
		/// <param name="name">点名</param>
		public static void DeleteFromDbByName(DBConnection dbConnection, int horizontalID, string name)
		{
			// Every delete helper below passes autoCoordDelete true and builds the same WHERE
			// fragment as the matching search helper, so both select the same IPs.
			string searchCondition = "HorizontalID = " + horizontalID + " AND PointName" + DBEngine.ConvertWildCard(name);
			DeleteFromDB(dbConnection, searchCondition, true);
		}

		/// <summary>
		/// 中心線計算要素IDとコードをキーにDBから削除します。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		/// <param name="horizontalID">中心線計算要素ID</param>
		/// <param name="code">コード</param>
		public static void DeleteFromDbByCode(DBConnection dbConnection, int horizontalID, string code)
		{
			string searchCondition = "HorizontalID = " + horizontalID + " AND FCode" + DBEngine.ConvertWildCard(code);
			DeleteFromDB(dbConnection, searchCondition, true);
		}

		/// <summary>
		/// 中心線計算要素IDと点名 and コードをキーにDBから削除します。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		/// <param name="horizontalID">中心線計算要素ID</param>
		/// <param name="name">点名</param>
		/// <param name="code">コード</param>
		public static void DeleteFromDbByNameAndCode(DBConnection dbConnection, int horizontalID, string name, string code)
		{
			string searchCondition = "HorizontalID = " + horizontalID + " AND PointName" + DBEngine.ConvertWildCard(name) + " AND FCode" + DBEngine.ConvertWildCard(code);
			DeleteFromDB(dbConnection, searchCondition, true);
		}

		/// <summary>
		/// 中心線計算要素IDと点名 or コードをキーにDBから削除します。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		/// <param name="horizontalID">中心線計算要素ID</param>
		/// <param name="name">点名</param>
		/// <param name="code">コード</param>
		public static void DeleteFromDbByNameOrCode(DBConnection dbConnection, int horizontalID, string name, string code)
		{
			string searchCondition = "HorizontalID = " + horizontalID + " AND (PointName" + DBEngine.ConvertWildCard(name) + " OR FCode" + DBEngine.ConvertWildCard(code) + ")";
			DeleteFromDB(dbConnection, searchCondition, true);
		}

		/// <summary>
		/// 中心線計算要素IDと点IDをキーにDBから削除します。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		/// <param name="horizontalID">中心線計算要素ID</param>
		/// <param name="pointID">点ID</param>
		public static void DeleteFromDbByPointID(DBConnection dbConnection, int horizontalID, int pointID)
		{
			// Coordinate.PointID is qualified because the filtered delete query joins
			// PointNameControl, which also has a PointID column.
			string searchCondition = "HorizontalID = " + horizontalID + " AND Coordinate.PointID = " + pointID;
			DeleteFromDB(dbConnection, searchCondition, true);
		}

		/// <summary>
		/// 中心線計算要素IDと点IDとコードをキーにDBから削除します。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		/// <param name="horizontalID">中心線計算要素ID</param>
		/// <param name="pointID">点ID</param>
		/// <param name="code">コード</param>
		public static void DeleteFromDbByPointIDAndCode(DBConnection dbConnection, int horizontalID, int pointID, string code)
		{
			string searchCondition = "HorizontalID = " + horizontalID + " AND Coordinate.PointID = " + pointID + " AND FCode" + DBEngine.ConvertWildCard(code);
			DeleteFromDB(dbConnection, searchCondition, true);
		}

		/// <summary>
		/// 中心線計算要素IDと点ID or コードをキーにDBから削除します。
		/// </summary>
		/// <param name="dbConnection">DB</param>
		/// <param name="horizontalID">中心線計算要素ID</param>
		/// <param name="pointID">点ID</param>
		/// <param name="code">コード</param>
		public static void DeleteFromDbByPointIDOrCode(DBConnection dbConnection, int horizontalID, int pointID, string code)
		{
			// As in the search version, the parentheses keep the OR confined to the given
			// HorizontalID.
			string searchCondition = "HorizontalID = " + horizontalID + " AND (Coordinate.PointID = " + pointID + " OR FCode" + DBEngine.ConvertWildCard(code) + ")";
			DeleteFromDB(dbConnection, searchCondition, true);
		}
	}
}
