/*
 * Maps rows of the XMeasurePnt table in a SQL Server Compact database to objects that each hold
 * one row, and reads, counts, inserts, updates and deletes those rows. Every command is created on
 * the given DBConnection's SqlConnection and joins its current Transaction when one is set, so
 * callers can group several calls into one unit of work. Rows are loaded through the instance
 * ReadFromDB, which clears the Modified flag. The property setters raise that flag again only when
 * a value really changes, and UpdateToDB writes only while it is raised. New rows get their
 * XMeasurePntID from the database identity after insert, so an instance must go through AddToDB
 * before UpdateToDB or the instance DeleteFromDB can find its row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;

namespace ObveDex.Mobile.DBManager.Tables
{
	/// <summary>
	/// One instance holds one row, and its private fields mirror the table's columns one to one.
	/// </summary>
	class TblXMeasurePnt
	{
		/// <summary>
		/// Dirty flag shared by all setters and write methods: true means the in-memory values may
		/// differ from the stored row. New instances start true, and loads, inserts and successful
		/// updates set it false.
		/// </summary>
		private Boolean modifiedField;

		private int xMeasurePntIDField;

		private int xMeasurePntsIDField;

		private int? parentIDField;

		private int? tSRawIDField;

		private int? gPSRawIDField;

		private double stakeLenField;

		private int msrStateField;

		private bool backSightField;

		private int pointTypeField;

		private int tPNumberField;

		private bool noSortFlagField;

		private int leftSideField;

		public Boolean Modified
		{
			get
			{
				return this.modifiedField;
			}
			set
			{
				this.modifiedField = value;
			}
		}

		public int XMeasurePntID
		{
			get
			{
				return this.xMeasurePntIDField;
			}
			// The setter is internal because the key comes from the database identity; AddToDB
			// writes the backing field directly after each insert.
			internal set
			{
				if(this.xMeasurePntIDField != value)
				{
					this.xMeasurePntIDField = value;
					this.modifiedField = true;
				}
			}
		}

		public int XMeasurePntsID
		{
			get
			{
				return this.xMeasurePntsIDField;
			}
			set
			{
				// Comparing before assigning keeps Modified false when a property is set to the
				// value it already holds, e.g. setting 7 over 7 leaves a freshly loaded row clean.
				if(this.xMeasurePntsIDField != value)
				{
					this.xMeasurePntsIDField = value;
					this.modifiedField = true;
				}
			}
		}

		public int? ParentID
		{
			get
			{
				return this.parentIDField;
			}
			set
			{
				// This is a lifted comparison on int?: null against 5 is unequal and marks the row
				// modified, while null against null is equal and does not.
				if(this.parentIDField != value)
				{
					this.parentIDField = value;
					this.modifiedField = true;
				}
			}
		}

		public int? TSRawID
		{
			get
			{
				return this.tSRawIDField;
			}
			set
			{
				if(this.tSRawIDField != value)
				{
					this.tSRawIDField = value;
					this.modifiedField = true;
				}
			}
		}

		public int? GPSRawID
		{
			get
			{
				return this.gPSRawIDField;
			}
			set
			{
				if(this.gPSRawIDField != value)
				{
					this.gPSRawIDField = value;
					this.modifiedField = true;
				}
			}
		}

		public double StakeLen
		{
			get
			{
				return this.stakeLenField;
			}
			set
			{
				// The double comparison is exact, so 1.0 replaced by 1.0000001 counts as a change,
				// and because NaN never equals itself, assigning NaN always marks the row
				// modified.
				if(this.stakeLenField != value)
				{
					this.stakeLenField = value;
					this.modifiedField = true;
				}
			}
		}

		public int MsrState
		{
			get
			{
				return this.msrStateField;
			}
			set
			{
				if(this.msrStateField != value)
				{
					this.msrStateField = value;
					this.modifiedField = true;
				}
			}
		}

		public bool BackSight
		{
			get
			{
				return this.backSightField;
			}
			set
			{
				if(this.backSightField != value)
				{
					this.backSightField = value;
					this.modifiedField = true;
				}
			}
		}

		public int PointType
		{
			get
			{
				return this.pointTypeField;
			}
			set
			{
				if(this.pointTypeField != value)
				{
					this.pointTypeField = value;
					this.modifiedField = true;
				}
			}
		}

		public int TPNumber
		{
			get
			{
				return this.tPNumberField;
			}
			set
			{
				if(this.tPNumberField != value)
				{
					this.tPNumberField = value;
					this.modifiedField = true;
				}
			}
		}

		public bool NoSortFlag
		{
			get
			{
				return this.noSortFlagField;
			}
			set
			{
				if(this.noSortFlagField != value)
				{
					this.noSortFlagField = value;
					this.modifiedField = true;
				}
			}
		}

		public int LeftSide
		{
			get
			{
				return this.leftSideField;
			}
			set
			{
				if(this.leftSideField != value)
				{
					this.leftSideField = value;
					this.modifiedField = true;
				}
			}
		}

		/// <summary>
		/// Starts with Modified true, so a fresh instance counts as unsaved; its XMeasurePntID of 0
		/// matches no row until AddToDB sets it.
		/// </summary>
		public TblXMeasurePnt()
		{
			this.xMeasurePntIDField = 0;
			this.xMeasurePntsIDField = 0;
			this.parentIDField = null;	// 主キーの順序からインスタンス作成直後の初期値はnullに設定しておく			
			this.tSRawIDField = null;		// TSBNRaw.TSRawIDはnullになることがある			
			this.gPSRawIDField = null;		// TSBNRaw.GPSRawIDはnullになることがある			
			this.stakeLenField = 0;
			this.msrStateField = 0;
			this.backSightField = false;
			this.pointTypeField = 0;
			this.tPNumberField = 0;
			this.noSortFlagField = false;
			this.leftSideField = 0;
			this.modifiedField = true;
		}

		/// <summary>
		/// Copies the reader's current row by column name and marks the instance clean; the caller
		/// must already have advanced the reader with Read. The three nullable columns map DBNull
		/// to null, and the others are unboxed directly, so a DBNull or a differently typed value
		/// there throws InvalidCastException.
		/// </summary>
		internal void ReadFromDB(SqlCeDataReader reader)
		{
			this.xMeasurePntIDField = (int)reader["XMeasurePntID"];
			this.xMeasurePntsIDField = (int)reader["XMeasurePntsID"];
			this.parentIDField = reader["ParentID"] != DBNull.Value ? (int)reader["ParentID"] : null;
			this.tSRawIDField = reader["TSRawID"] != DBNull.Value ? (int)reader["TSRawID"] : null;
			this.gPSRawIDField = reader["GPSRawID"] != DBNull.Value ? (int)reader["GPSRawID"] : null;
			this.stakeLenField = (double)reader["StakeLen"];
			this.msrStateField = (int)reader["MsrState"];
			this.backSightField = (bool)reader["BackSight"];
			this.pointTypeField = (int)reader["PointType"];
			this.tPNumberField = (int)reader["TPNumber"];
			this.noSortFlagField = (bool)reader["NoSortFlag"];
			this.leftSideField = (int)reader["LeftSide"];
			this.modifiedField = false;
		}

		/// <summary>
		/// Returns the row with the given key, or null when none matches; only the first row read
		/// is used.
		/// </summary>
		public static TblXMeasurePnt ReadFromDB(DBConnection dbConnection, int xMeasurePntID)
		{
			TblXMeasurePnt tblXMeasurePnt = null;
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				// Assigning the connection's transaction makes the command run inside the caller's
				// open transaction; without one the command runs on its own.
				if (dbConnection.Transaction != null)
				{
					command.Transaction = dbConnection.Transaction;
				}

				command.CommandText = "SELECT * FROM XMeasurePnt WHERE XMeasurePntID = " + xMeasurePntID.ToString();

				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
				{
					if (reader.Read())
					{
						tblXMeasurePnt = new TblXMeasurePnt();
						tblXMeasurePnt.ReadFromDB(reader);
					}
				}
			}
			return tblXMeasurePnt;
		}

		/// <summary>
		/// searchCondition and orderCondition are raw SQL fragments without the WHERE and ORDER BY
		/// keywords, and null leaves that clause out. For example "XMeasurePntsID = 3" and
		/// "TPNumber" give SELECT * FROM XMeasurePnt WHERE XMeasurePntsID = 3 ORDER BY TPNumber. No
		/// match yields an empty list.
		/// </summary>
		public static List<TblXMeasurePnt> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
		{
			List<TblXMeasurePnt> list = new List<TblXMeasurePnt>();
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					command.Transaction = dbConnection.Transaction;
				}

				if (searchCondition == null)
				{
					command.CommandText = "SELECT * FROM XMeasurePnt";
				}
				else
				{
					command.CommandText = "SELECT * FROM XMeasurePnt WHERE " + searchCondition;
				}
				if (orderCondition != null)
				{
					command.CommandText += " ORDER BY " + orderCondition;
				}


				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
				{
					while (reader.Read())
					{
						TblXMeasurePnt tblXMeasurePnt = new TblXMeasurePnt();
						tblXMeasurePnt.ReadFromDB(reader);
						list.Add(tblXMeasurePnt);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Returns only keys, always sorted by XMeasurePntID, and searchCondition follows the same
		/// raw-fragment rule as SearchDB.
		/// </summary>
		public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
		{
			List<int> list = new List<int>();
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					command.Transaction = dbConnection.Transaction;
				}

				if (searchCondition == null)
				{
					command.CommandText = "SELECT XMeasurePntID FROM XMeasurePnt ORDER BY XMeasurePntID";
				}
				else
				{
					command.CommandText = "SELECT XMeasurePntID FROM XMeasurePnt WHERE " + searchCondition + " ORDER BY XMeasurePntID";
				}
				// DESC is appended after the fixed ORDER BY, so with desc true the text ends ORDER
				// BY XMeasurePntID DESC.
				if (desc) command.CommandText += " DESC";

				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
				{
					while (reader.Read())
					{
						// Column 0 is XMeasurePntID, the only column selected.
						list.Add((int)reader[0]);
					}
				}
			}

			return list;
		}

		/// <summary>
		/// Counts rows matching the raw condition, or all rows when searchCondition is null.
		/// </summary>
		public static int Count(DBConnection dbConnection, string searchCondition)
		{
			int result = 0;
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					command.Transaction = dbConnection.Transaction;
				}

				if (searchCondition == null)
				{
					command.CommandText = "SELECT COUNT(*) FROM XMeasurePnt";
				}
				else
				{
					command.CommandText = "SELECT COUNT(*) FROM XMeasurePnt WHERE " + searchCondition;
				}

				// ExecuteScalar runs directly on the command rather than through SqlCeCommandTool
				// as the other queries do, and its scalar is cast to int.
				result = (int)command.ExecuteScalar();
			}

			return result;
		}

		/// <summary>
		/// Wraps this instance in a one-element list so single and batch inserts share one code
		/// path.
		/// </summary>
		public void AddToDB(DBConnection dbConnection)
		{
			List<TblXMeasurePnt> singleItemList = new List<TblXMeasurePnt>(1);
			singleItemList.Add(this);

			AddToDB(dbConnection, singleItemList);
		}

		/// <summary>
		/// Inserts each item in list order with one prepared command whose parameter values are
		/// reset per item. XMeasurePntID is absent from the column list, so the database assigns
		/// it. An empty list runs nothing.
		/// </summary>
		public static void AddToDB(DBConnection dbConnection, List<TblXMeasurePnt> list)
		{
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					command.Transaction = dbConnection.Transaction;
				}

				command.CommandText = "INSERT INTO XMeasurePnt (XMeasurePntsID, ParentID, TSRawID, GPSRawID, StakeLen, MsrState, BackSight, PointType, TPNumber, NoSortFlag, LeftSide) VALUES (@XMeasurePntsID, @ParentID, @TSRawID, @GPSRawID, @StakeLen, @MsrState, @BackSight, @PointType, @TPNumber, @NoSortFlag, @LeftSide)";

				command.Parameters.Clear();
				command.Parameters.Add(new SqlCeParameter("@XMeasurePntsID", SqlDbType.Int));
				command.Parameters.Add(new SqlCeParameter("@ParentID", SqlDbType.Int)); command.Parameters["@ParentID"].IsNullable = true;
				command.Parameters.Add(new SqlCeParameter("@TSRawID", SqlDbType.Int)); command.Parameters["@TSRawID"].IsNullable = true;
				command.Parameters.Add(new SqlCeParameter("@GPSRawID", SqlDbType.Int)); command.Parameters["@GPSRawID"].IsNullable = true;
				command.Parameters.Add(new SqlCeParameter("@StakeLen", SqlDbType.Float));
				command.Parameters.Add(new SqlCeParameter("@MsrState", SqlDbType.Int));
				command.Parameters.Add(new SqlCeParameter("@BackSight", SqlDbType.Bit));
				command.Parameters.Add(new SqlCeParameter("@PointType", SqlDbType.Int));
				command.Parameters.Add(new SqlCeParameter("@TPNumber", SqlDbType.Int));
				command.Parameters.Add(new SqlCeParameter("@NoSortFlag", SqlDbType.Bit));
				command.Parameters.Add(new SqlCeParameter("@LeftSide", SqlDbType.Int));

				command.Prepare();

				foreach (TblXMeasurePnt item in list)
				{
					// Validity is checked per item inside the loop, so when the third item fails,
					// the first two are already inserted and stay unless the caller rolls back a
					// surrounding transaction.
					if (item.tSRawIDField.HasValue == item.gPSRawIDField.HasValue)
					{
						throw new ArgumentOutOfRangeException();	// TSRawIDとGPSRawIDは、片方のみにするしか無いのでエラー発生
					}

					command.Parameters["@XMeasurePntsID"].Value = item.xMeasurePntsIDField;
					// An empty nullable field is sent as DBNull.Value, which stores SQL NULL in
					// that column.
					if (item.parentIDField != null)
					{
						command.Parameters["@ParentID"].Value = item.parentIDField;
					}
					else
					{
						command.Parameters["@ParentID"].Value = DBNull.Value;
					}
					if (item.tSRawIDField != null)
					{
						command.Parameters["@TSRawID"].Value = item.tSRawIDField;
					}
					else
					{
						command.Parameters["@TSRawID"].Value = DBNull.Value;
					}
					if (item.gPSRawIDField != null)
					{
						command.Parameters["@GPSRawID"].Value = item.gPSRawIDField;
					}
					else
					{
						command.Parameters["@GPSRawID"].Value = DBNull.Value;
					}
					command.Parameters["@StakeLen"].Value = item.stakeLenField;
					command.Parameters["@MsrState"].Value = item.msrStateField;
					command.Parameters["@BackSight"].Value = item.backSightField;
					command.Parameters["@PointType"].Value = item.pointTypeField;
					command.Parameters["@TPNumber"].Value = item.tPNumberField;
					command.Parameters["@NoSortFlag"].Value = item.noSortFlagField;
					command.Parameters["@LeftSide"].Value = item.leftSideField;

					SqlCeCommandTool.ExecuteNonQuery(command);
					// Reads the identity right after this item's insert on the same connection,
					// before the next item's insert, so the key read back belongs to this row; the
					// item is then marked clean.
					item.xMeasurePntIDField = DBEngine.GetLastIndentity(dbConnection);
					item.modifiedField = false;
				}
			}
		}

		/// <summary>
		/// Does nothing while Modified is false, so an unchanged loaded row makes no database call
		/// and also skips the TSRawID/GPSRawID check below.
		/// </summary>
		public void UpdateToDB(DBConnection dbConnection)
		{
			if (this.modifiedField)
			{
				if (this.tSRawIDField.HasValue == this.gPSRawIDField.HasValue)
				{
					throw new ArgumentOutOfRangeException();	// TSRawIDとGPSRawIDは、片方のみにするしか無いのでエラー発生
				}

				using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
				{
					if (dbConnection.Transaction != null)
					{
						command.Transaction = dbConnection.Transaction;
					}

					// The row is located by XMeasurePntID, and every other column is overwritten,
					// not only the ones whose setters ran.
					command.CommandText = "UPDATE XMeasurePnt SET XMeasurePntsID = @XMeasurePntsID, ParentID = @ParentID, TSRawID = @TSRawID, GPSRawID = @GPSRawID, StakeLen = @StakeLen, MsrState = @MsrState, BackSight = @BackSight, PointType = @PointType, TPNumber = @TPNumber, NoSortFlag = @NoSortFlag, LeftSide = @LeftSide WHERE XMeasurePntID = @XMeasurePntID";

					command.Parameters.Clear();
					command.Parameters.Add(new SqlCeParameter("@XMeasurePntID", SqlDbType.Int));
					command.Parameters.Add(new SqlCeParameter("@XMeasurePntsID", SqlDbType.Int));
					command.Parameters.Add(new SqlCeParameter("@ParentID", SqlDbType.Int)); command.Parameters["@ParentID"].IsNullable = true;
					command.Parameters.Add(new SqlCeParameter("@TSRawID", SqlDbType.Int)); command.Parameters["@TSRawID"].IsNullable = true;
					command.Parameters.Add(new SqlCeParameter("@GPSRawID", SqlDbType.Int)); command.Parameters["@GPSRawID"].IsNullable = true;
					command.Parameters.Add(new SqlCeParameter("@StakeLen", SqlDbType.Float));
					command.Parameters.Add(new SqlCeParameter("@MsrState", SqlDbType.Int));
					command.Parameters.Add(new SqlCeParameter("@BackSight", SqlDbType.Bit));
					command.Parameters.Add(new SqlCeParameter("@PointType", SqlDbType.Int));
					command.Parameters.Add(new SqlCeParameter("@TPNumber", SqlDbType.Int));
					command.Parameters.Add(new SqlCeParameter("@NoSortFlag", SqlDbType.Bit));
					command.Parameters.Add(new SqlCeParameter("@LeftSide", SqlDbType.Int));

					command.Prepare();

					command.Parameters["@XMeasurePntID"].Value = this.xMeasurePntIDField;
					command.Parameters["@XMeasurePntsID"].Value = this.xMeasurePntsIDField;
					if (this.parentIDField != null)
					{
						command.Parameters["@ParentID"].Value = this.parentIDField;
					}
					else
					{
						command.Parameters["@ParentID"].Value = DBNull.Value;
					}
					if (this.tSRawIDField != null)
					{
						command.Parameters["@TSRawID"].Value = this.tSRawIDField;
					}
					else
					{
						command.Parameters["@TSRawID"].Value = DBNull.Value;
					}
					if (this.gPSRawIDField != null)
					{
						command.Parameters["@GPSRawID"].Value = this.gPSRawIDField;
					}
					else
					{
						command.Parameters["@GPSRawID"].Value = DBNull.Value;
					}
					command.Parameters["@StakeLen"].Value = this.stakeLenField;
					command.Parameters["@MsrState"].Value = this.msrStateField;
					command.Parameters["@BackSight"].Value = this.backSightField;
					command.Parameters["@PointType"].Value = this.pointTypeField;
					command.Parameters["@TPNumber"].Value = this.tPNumberField;
					command.Parameters["@NoSortFlag"].Value = this.noSortFlagField;
					command.Parameters["@LeftSide"].Value = this.leftSideField;

					// Modified is cleared only when a row was hit; an instance whose XMeasurePntID
					// is 0 or whose row no longer exists stays modified and no error is raised.
					if (SqlCeCommandTool.ExecuteNonQuery(command) > 0)
					{
						this.modifiedField = false;
					}
				}
			}
		}

		/// <summary>
		/// Deletes this instance's row and then sets Modified true whatever the outcome, so the
		/// instance reads as unsaved again. Its XMeasurePntID field keeps the old key.
		/// </summary>
		public Boolean DeleteFromDB(DBConnection dbConnection)
		{
			Boolean result = DeleteFromDB(dbConnection, this.xMeasurePntIDField);
			this.modifiedField = true;
			return result;
		}

		public static Boolean DeleteFromDB(DBConnection dbConnection, int xMeasurePntID)
		{
			int res = 0;
			// Keys of 0 or below, such as that of a never-inserted instance, skip the command and
			// return false.
			if (xMeasurePntID > 0)
			{
				using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
				{
					if (dbConnection.Transaction != null)
					{
						command.Transaction = dbConnection.Transaction;
					}

					command.CommandText = "DELETE FROM XMeasurePnt WHERE XMeasurePntID = " + xMeasurePntID.ToString();

					res = SqlCeCommandTool.ExecuteNonQuery(command);
				}
			}

			// True when at least one row was deleted.
			return (res > 0);
		}

		/// <summary>
		/// Deletes rows matching the raw condition and returns how many were removed; a null
		/// condition deletes every row of the table.
		/// </summary>
		public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
		{
			int result = 0;
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					command.Transaction = dbConnection.Transaction;
				}

				if (searchCondition == null)
				{
					command.CommandText = "DELETE FROM XMeasurePnt";
				}
				else
				{
					command.CommandText = "DELETE FROM XMeasurePnt WHERE " + searchCondition;
				}

				result = SqlCeCommandTool.ExecuteNonQuery(command);
			}
			return result;
		}
	}
}
