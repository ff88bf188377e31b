/*
 * Maps rows of the XRadialMeasurePole table in a SQL Server Compact database to objects and writes
 * them back. The reader-based ReadFromDB fills one object from the current row, and both the
 * primary-key lookup and SearchDB call it for each row they return. AddToDB inserts records and
 * stores the identity the database assigns, UpdateToDB rewrites a stored row, and the DeleteFromDB
 * overloads remove rows. A modified flag is shared by the setters and these methods. Setters raise
 * it only when a value really changes, reads and successful inserts or updates clear it, and
 * construction and instance deletion set it. Every command joins the connection's current
 * transaction when one exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;

using ObveDex.Mobile.Common;


namespace ObveDex.Mobile.DBManager.Tables
{
	/// <summary>
	/// XRadialMeasurePole
	/// </summary>
	internal class TblXRadialMeasurePole
	{
		#region Fields
		/// <summary>Modifiedフラグ</summary>
		private bool modifiedField;
		/// <summary>XRadialMeasurePoleID</summary>
		private int xRadialMeasurePoleIDField;
		/// <summary>XRadialMeasurePntID</summary>
		private int xRadialMeasurePntIDField;
		/// <summary>TSRawID</summary>
		private int? tSRawIDField;
		/// <summary>GPSRawID</summary>
		private int? gPSRawIDField;
		/// <summary>OffsetW</summary>
		private double offsetWField;
		/// <summary>OffsetH</summary>
		private double offsetHField;
		/// <summary>CLOffset</summary>
		private double cLOffsetField;
		/// <summary>Height</summary>
		private double heightField;
		/// <summary>Attributes</summary>
		private int attributesField;
		#endregion
		#region Properties
		/// <summary>Getter Modifiedフラグ</summary>
		public bool Modified
		{
			get
			{
				return modifiedField;
			}
			set
			{
				// Unlike the other setters, this writes the flag with no comparison, so callers
				// can force an update or suppress one.
				modifiedField = value;
			}
		}
		/// <summary>Getter XRadialMeasurePoleID</summary>
		public int XRadialMeasurePoleID
		{
			get
			{
				return xRadialMeasurePoleIDField;
			}
			// Only code in this assembly can assign the key; outside code sees it as read-only.
			internal set
			{
				// Comparing first keeps the flag false when a value is reassigned unchanged. For
				// example, setting 5 over a stored 5 leaves the record skipped by UpdateToDB.
				if (xRadialMeasurePoleIDField != value)
				{
					xRadialMeasurePoleIDField = value;
					modifiedField = true;
				}
			}
		}
		/// <summary>Getter/Setter XRadialMeasurePntID</summary>
		public int XRadialMeasurePntID
		{
			get
			{
				return xRadialMeasurePntIDField;
			}
			set
			{
				if (xRadialMeasurePntIDField != value)
				{
					xRadialMeasurePntIDField = value;
					modifiedField = true;
				}
			}
		}
		/// <summary>Getter/Setter TSRawID</summary>
		public int? TSRawID
		{
			get
			{
				return tSRawIDField;
			}
			set
			{
				// Lifted != on int? treats null and null as equal and null and 3 as different, so
				// clearing the ID to null marks the record modified.
				if (tSRawIDField != value)
				{
					tSRawIDField = value;
					modifiedField = true;
				}
			}
		}
		/// <summary>Getter/Setter GPSRawID</summary>
		public int? GPSRawID
		{
			get
			{
				return gPSRawIDField;
			}
			set
			{
				if (gPSRawIDField != value)
				{
					gPSRawIDField = value;
					modifiedField = true;
				}
			}
		}
		/// <summary>Getter/Setter OffsetW</summary>
		public double OffsetW
		{
			get
			{
				return offsetWField;
			}
			set
			{
				// With double, NaN != NaN is true, so assigning NaN marks the record modified even
				// when the field already holds NaN.
				if (offsetWField != value)
				{
					offsetWField = value;
					modifiedField = true;
				}
			}
		}
		/// <summary>Getter/Setter OffsetH</summary>
		public double OffsetH
		{
			get
			{
				return offsetHField;
			}
			set
			{
				if (offsetHField != value)
				{
					offsetHField = value;
					modifiedField = true;
				}
			}
		}
		/// <summary>Getter/Setter CLOffset</summary>
		public double CLOffset
		{
			get
			{
				return cLOffsetField;
			}
			set
			{
				if (cLOffsetField != value)
				{
					cLOffsetField = value;
					modifiedField = true;
				}
			}
		}
		/// <summary>Getter/Setter Height</summary>
		public double Height
		{
			get
			{
				return heightField;
			}
			set
			{
				if (heightField != value)
				{
					heightField = value;
					modifiedField = true;
				}
			}
		}
		/// <summary>Getter/Setter Attributes</summary>
		public int Attributes
		{
			get
			{
				return attributesField;
			}
			set
			{
				if (attributesField != value)
				{
					attributesField = value;
					modifiedField = true;
				}
			}
		}
		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TblXRadialMeasurePole()
		{
			// A key of 0 stands for a record with no stored row yet. DeleteFromDB(int) skips keys
			// of 0 or less, so deleting an unsaved instance issues no command.
			xRadialMeasurePoleIDField = 0;
			xRadialMeasurePntIDField = 0;
			tSRawIDField = null;
			gPSRawIDField = null;
			offsetWField = 0.0;
			offsetHField = 0.0;
			cLOffsetField = 0.0;
			heightField = 0.0;
			attributesField = 0;

			// A new object starts flagged, so UpdateToDB on it would send an UPDATE for key 0.
			modifiedField = true;

		}

		#region メソッド

		/// <summary>
		/// 与えられたSqlCeDataReaderからプロパティを取得する。
		/// </summary>
		/// <param name="reader">SqlCeDataReader</param>
		internal void ReadFromDB(SqlCeDataReader reader)
		{
			// These casts unbox directly, so each column must hold exactly an int or a double. A
			// DBNull in any of these columns throws InvalidCastException.
			xRadialMeasurePoleIDField = (int)reader["XRadialMeasurePoleID"];
			xRadialMeasurePntIDField = (int)reader["XRadialMeasurePntID"];
			// Only the two raw-ID columns accept NULL, and a NULL becomes a null property value.
			tSRawIDField = (reader["TSRawID"] != DBNull.Value) ? (int?)reader["TSRawID"] : null;
			gPSRawIDField = (reader["GPSRawID"] != DBNull.Value) ? (int?)reader["GPSRawID"] : null;
			offsetWField = (double)reader["OffsetW"];
			offsetHField = (double)reader["OffsetH"];
			cLOffsetField = (double)reader["CLOffset"];
			heightField = (double)reader["Height"];
			attributesField = (int)reader["Attributes"];

			// Fields are written directly without going through the setters, and clearing the flag
			// last marks the object as matching its row.
			modifiedField = false;
		}
		#region 検索メソッド
		/// <summary>
		/// テーブルを主キーで検索して、結果を取得する。
		/// </summary>
		/// <param name="dbConnection">DBConnection</param>
		/// <param name="xRadialMeasurePoleID">XRadialMeasurePoleID</param>
		/// <returns>TblXRadialMeasurePole</returns>
		public static TblXRadialMeasurePole ReadFromDB(DBConnection dbConnection, int xRadialMeasurePoleID)
		{
			// Stays null when no row has this key, so callers must check the result for null.
			TblXRadialMeasurePole record = null;

			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					command.Transaction = dbConnection.Transaction;

				// The key is an int, so the concatenated text contains only digits and an optional
				// minus sign.
				command.CommandText = "SELECT * FROM XRadialMeasurePole WHERE XRadialMeasurePoleID = " + xRadialMeasurePoleID.ToString();

				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
				{
					// Only the first row is read; a primary-key match yields at most one row.
					if (reader.Read())
					{
						record = new TblXRadialMeasurePole();
						record.ReadFromDB(reader);
					}
				}
			}

			return record;
		}

		/// <summary>
		/// テーブルを検索して、結果を取得する。
		/// </summary>
		/// <param name="dbConnection">DBConnection</param>
		/// <param name="searchCondition">検索条件(WHERE句)</param>
		/// <param name="orderCondition">検索順序(ORDER BY句)</param>
		/// <returns>TblXRadialMeasurePoleのリスト</returns>
		public static List<TblXRadialMeasurePole> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
		{
			List<TblXRadialMeasurePole> list = new List<TblXRadialMeasurePole>();

			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					command.Transaction = dbConnection.Transaction;

				// A null condition selects the whole table. Otherwise the text is placed after
				// WHERE as given, so "XRadialMeasurePntID = 3" yields "SELECT * FROM
				// XRadialMeasurePole WHERE XRadialMeasurePntID = 3".
				if (searchCondition == null)
					command.CommandText = "SELECT * FROM XRadialMeasurePole";
				else
					command.CommandText = "SELECT * FROM XRadialMeasurePole WHERE " + searchCondition;

				// The ORDER BY clause is appended after any WHERE text. When orderCondition is
				// null, no order is requested.
				if (orderCondition != null)
					command.CommandText = command.CommandText + " ORDER BY " + orderCondition;

				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
				{
					while (reader.Read())
					{
						// Each row gets a fresh object, and each one leaves ReadFromDB unflagged.
						TblXRadialMeasurePole record = new TblXRadialMeasurePole();
						record.ReadFromDB(reader);

						list.Add(record);
					}
				}
			}

			return list;
		}

		/// <summary>
		/// SqlCeDataReaderからプライマリキーのリストを取得
		/// </summary>
		/// <param name="dbConnection">DBConnection</param>
		/// <param name="searchCondition">検索条件(WHERE句)</param>
		/// <param name="desc">デシリング</param>
		/// <returns>プライマリキーのリスト</returns>
		public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
		{
			List<int> list = new List<int>();

			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					command.Transaction = dbConnection.Transaction;

				//プライマリキーのみ
				if (searchCondition == null)
				{
					// The keys always come back sorted by XRadialMeasurePoleID, and desc only
					// appends DESC to that clause. For example, keys 4, 7 and 9 come back as 9, 7,
					// 4 when desc is true.
					command.CommandText = "SELECT XRadialMeasurePoleID FROM XRadialMeasurePole ORDER BY XRadialMeasurePoleID";
				}
				else
				{
					command.CommandText = "SELECT XRadialMeasurePoleID FROM XRadialMeasurePole WHERE " + searchCondition + " ORDER BY XRadialMeasurePoleID";
				}
				if (desc)
				{
					command.CommandText += " DESC";
				}
				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
				{
					while (reader.Read())
					{
						// Column 0 is the only selected column, the key.
						list.Add(((int)reader[0]));
					}
				}
			}
			return list;
		}

		/// <summary>
		/// テーブルを検索して、結果を取得する。
		/// </summary>
		/// <param name="dbConnection">DBConnection</param>
		/// <param name="searchCondition">検索条件(WHERE句)</param>
		/// <returns>レコード数</returns>
		public static int Count(DBConnection dbConnection, string searchCondition)
		{
			int count = 0;

			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					command.Transaction = dbConnection.Transaction;
				}

				if (searchCondition == null)
				{
					command.CommandText = "SELECT COUNT(*) FROM XRadialMeasurePole";
				}
				else
				{
					command.CommandText = "SELECT COUNT(*) FROM XRadialMeasurePole WHERE " + searchCondition;
				}

				// This runs ExecuteScalar directly rather than through SqlCeCommandTool, and the
				// cast requires the scalar to be a boxed int.
				count = (int)command.ExecuteScalar();
			}

			return count;
		}

		#endregion

		#region 更新メソッド

		/// <summary>
		/// テーブルにレコードを追加。(XRadialMeasurePoleIDは再取得されます)
		/// </summary>
		/// <param name="dbConnection">DBConnection</param>
		public void AddToDB(DBConnection dbConnection)
		{
			// A single insert goes through the list overload, so one code path assigns the new key
			// and clears the flag.
			List<TblXRadialMeasurePole> list = new List<TblXRadialMeasurePole>(1);

			list.Add(this);

			AddToDB(dbConnection, list);
		}

		/// <summary>
		/// DBにテーブルのレコードを追加する。(XRadialMeasurePoleIDは再取得されます)
		/// </summary>
		/// <param name="dbConnection">DBConnection</param>
		/// <param name="list">追加するTblXRadialMeasurePoleのList</param>
		public static void AddToDB(DBConnection dbConnection, List<TblXRadialMeasurePole> list)
		{
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					command.Transaction = dbConnection.Transaction;

				// The key column is left out because the database assigns it; it is read back
				// after each insert.
				command.CommandText = "INSERT INTO XRadialMeasurePole (XRadialMeasurePntID, TSRawID, GPSRawID, OffsetW, OffsetH, CLOffset, Height, Attributes) " +
					"VALUES (@XRadialMeasurePntID, @TSRawID, @GPSRawID, @OffsetW, @OffsetH, @CLOffset, @Height, @Attributes)";
				// The parameters are declared once with their types. The two raw-ID parameters are
				// marked nullable because those columns may hold NULL.
				command.Parameters.Clear();
				command.Parameters.Add(new SqlCeParameter("@XRadialMeasurePntID", SqlDbType.Int));
				command.Parameters.Add(new SqlCeParameter("@TSRawID", SqlDbType.Int));
				command.Parameters["@TSRawID"].IsNullable = true;
				command.Parameters.Add(new SqlCeParameter("@GPSRawID", SqlDbType.Int));
				command.Parameters["@GPSRawID"].IsNullable = true;
				command.Parameters.Add(new SqlCeParameter("@OffsetW", SqlDbType.Float));
				command.Parameters.Add(new SqlCeParameter("@OffsetH", SqlDbType.Float));
				command.Parameters.Add(new SqlCeParameter("@CLOffset", SqlDbType.Float));
				command.Parameters.Add(new SqlCeParameter("@Height", SqlDbType.Float));
				command.Parameters.Add(new SqlCeParameter("@Attributes", SqlDbType.Int));

				// The command is prepared once and reused: only the parameter values change for
				// each record in the list.
				command.Prepare();
				foreach (TblXRadialMeasurePole record in list)
				{
					command.Parameters["@XRadialMeasurePntID"].Value = record.xRadialMeasurePntIDField;
					// A null raw ID is sent as DBNull.Value so the column stores NULL.
					if (record.tSRawIDField != null)
					{
						command.Parameters["@TSRawID"].Value = record.tSRawIDField;
					}
					else
					{
						command.Parameters["@TSRawID"].Value = DBNull.Value;
					}
					if (record.gPSRawIDField != null)
					{
						command.Parameters["@GPSRawID"].Value = record.gPSRawIDField;
					}
					else
					{
						command.Parameters["@GPSRawID"].Value = DBNull.Value;
					}
					command.Parameters["@OffsetW"].Value = record.offsetWField;
					command.Parameters["@OffsetH"].Value = record.offsetHField;
					command.Parameters["@CLOffset"].Value = record.cLOffsetField;
					command.Parameters["@Height"].Value = record.heightField;
					command.Parameters["@Attributes"].Value = record.attributesField;
					// An empty list runs no inserts at all.
					SqlCeCommandTool.ExecuteNonQuery(command);

					// The identity is fetched right after this row's insert and before the next
					// one, so each record receives the key of its own row.
					record.xRadialMeasurePoleIDField = DBEngine.GetLastIndentity(dbConnection);
					// Records are finished one by one. If an insert throws partway through,
					// earlier records keep their new keys and cleared flags, and later records
					// keep key 0 and their flags.
					record.modifiedField = false;
				}
			}
		}

		/// <summary>
		/// DBを更新する。
		/// </summary>
		/// <param name="dbConnection">DBConnection</param>
		public void UpdateToDB(DBConnection dbConnection)
		{
			// An unmodified record issues no command at all.
			if (modifiedField)
			{
				using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
				{
					if (dbConnection.Transaction != null)
						command.Transaction = dbConnection.Transaction;

					// Every column except the key is rewritten, whichever properties actually
					// changed.
					command.CommandText = "UPDATE XRadialMeasurePole SET XRadialMeasurePntID = @XRadialMeasurePntID, " +
						"TSRawID = @TSRawID, " +
						"GPSRawID = @GPSRawID, " +
						"OffsetW = @OffsetW, " +
						"OffsetH = @OffsetH, " +
						"CLOffset = @CLOffset, " +
						"Height = @Height, " +
						"Attributes = @Attributes " +
						"WHERE XRadialMeasurePoleID = @XRadialMeasurePoleID";
					command.Parameters.Clear();
					command.Parameters.Add(new SqlCeParameter("@XRadialMeasurePoleID", SqlDbType.Int));
					command.Parameters.Add(new SqlCeParameter("@XRadialMeasurePntID", SqlDbType.Int));
					command.Parameters.Add(new SqlCeParameter("@TSRawID", SqlDbType.Int));
					command.Parameters["@TSRawID"].IsNullable = true;
					command.Parameters.Add(new SqlCeParameter("@GPSRawID", SqlDbType.Int));
					command.Parameters["@GPSRawID"].IsNullable = true;
					command.Parameters.Add(new SqlCeParameter("@OffsetW", SqlDbType.Float));
					command.Parameters.Add(new SqlCeParameter("@OffsetH", SqlDbType.Float));
					command.Parameters.Add(new SqlCeParameter("@CLOffset", SqlDbType.Float));
					command.Parameters.Add(new SqlCeParameter("@Height", SqlDbType.Float));
					command.Parameters.Add(new SqlCeParameter("@Attributes", SqlDbType.Int));

					command.Prepare();
					command.Parameters["@XRadialMeasurePoleID"].Value = xRadialMeasurePoleIDField;
					command.Parameters["@XRadialMeasurePntID"].Value = xRadialMeasurePntIDField;
					if (tSRawIDField != null)
					{
						command.Parameters["@TSRawID"].Value = tSRawIDField;
					}
					else
					{
						command.Parameters["@TSRawID"].Value = DBNull.Value;
					}
					if (gPSRawIDField != null)
					{
						command.Parameters["@GPSRawID"].Value = gPSRawIDField;
					}
					else
					{
						command.Parameters["@GPSRawID"].Value = DBNull.Value;
					}
					command.Parameters["@OffsetW"].Value = offsetWField;
					command.Parameters["@OffsetH"].Value = offsetHField;
					command.Parameters["@CLOffset"].Value = cLOffsetField;
					command.Parameters["@Height"].Value = heightField;
					command.Parameters["@Attributes"].Value = attributesField;
					// The flag clears only when a row was affected. For a key that matches no row,
					// such as 0 on an unsaved record, the flag stays set.
					if (SqlCeCommandTool.ExecuteNonQuery(command) > 0)
						modifiedField = false;
				}
			}
		}

		#endregion

		#region 削除メソッド

		/// <summary>
		/// DBから削除する。
		/// </summary>
		/// <param name="dbConnection">DBConnection</param>
		/// <returns>bool</returns>
		public bool DeleteFromDB(DBConnection dbConnection)
		{
			// The flag is set whatever the result, and the key field keeps its value. A later
			// UpdateToDB on this object would target that key again.
			bool ret = DeleteFromDB(dbConnection, xRadialMeasurePoleIDField);
			modifiedField = true;
			return ret;
		}

		/// <summary>
		/// DBから削除する。
		/// </summary>
		/// <param name="dbConnection">DBConnection</param>
		/// <param name="xRadialMeasurePoleID">XRadialMeasurePoleID</param>
		/// <returns>bool</returns>
		public static bool DeleteFromDB(DBConnection dbConnection, int xRadialMeasurePoleID)
		{
			int executeNum = 0;

			// Keys of 0 or less reach no database call and return false.
			if (xRadialMeasurePoleID > 0)
			{
				using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
				{
					if (dbConnection.Transaction != null)
						command.Transaction = dbConnection.Transaction;

					// As with the lookup, the int key is formatted straight into the statement.
					command.CommandText = "DELETE FROM XRadialMeasurePole WHERE XRadialMeasurePoleID = " + xRadialMeasurePoleID.ToString();
					executeNum = SqlCeCommandTool.ExecuteNonQuery(command);
				}
			}

			return (executeNum > 0);
		}

		/// <summary>
		/// DBから削除する。
		/// </summary>
		/// <param name="dbConnection">DBConnection</param>
		/// <param name="searchCondition">検索条件(WHERE句)</param>
		/// <returns>削除した件数</returns>
		public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
		{
			int count = 0;

			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					command.Transaction = dbConnection.Transaction;

				// A null condition deletes every row in the table. Otherwise the text is placed
				// after WHERE as given.
				if (searchCondition == null)
					command.CommandText = "DELETE FROM XRadialMeasurePole";
				else
					command.CommandText = "DELETE FROM XRadialMeasurePole WHERE " + searchCondition;

				// The return value is the number of rows affected, which is 0 when nothing
				// matched.
				count = SqlCeCommandTool.ExecuteNonQuery(command);
			}

			return count;
		}

		#endregion

		#endregion
	}
}
