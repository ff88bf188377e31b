/*
 * Maps rows of the SubPitch table to objects and back over a SQL Server Compact connection. Each
 * instance mirrors one row and keeps a modified flag: setters raise it only when a value actually
 * changes, loading from the database clears it, and inserts or successful updates clear it again.
 * The static readers and deletes accept a raw SQL fragment as the WHERE clause, where null means
 * "every row". Every command joins the connection's current transaction when one is open, so
 * callers can group several of these calls and commit them together.
 */
namespace ObveDex.Mobile.DBManager.Tables
{
	using ObveDex.Mobile.Common;
	using System;
	using System.Data.SqlServerCe;

	internal class TblSubPitch
	{
		#region properties.

		/// <summary>
		/// True when the in-memory values may differ from the stored row. UpdateToDB writes only
		/// while this is set.
		/// </summary>
		private bool modifiedField;
		public bool Modified
		{
			get { return this.modifiedField; }
			set { this.modifiedField = value; }
		}

		private int subPitchIDField;
		public int SubPitchID
		{
			get { return this.subPitchIDField; }
			// The ID comes from the database identity column. Only AddToDB and ReadFromDB set it
			// outside this assembly's callers.
			internal set
			{
				if (this.subPitchIDField != value)
				{
					this.subPitchIDField = value;
					this.modifiedField = true;
				}
			}
		}

		private int horizontalIDField;
		public int HorizontalID
		{
			get { return this.horizontalIDField; }
			set
			{
				if (this.horizontalIDField != value)
				{
					this.horizontalIDField = value;
					this.modifiedField = true;
				}
			}
		}

		private Distance startCumulativeDistField;
		public Distance StartCumulativeDist
		{
			get { return this.startCumulativeDistField; }
			set
			{
				if (this.startCumulativeDistField != value)
				{
					this.startCumulativeDistField = value;
					this.modifiedField = true;
				}
			}
		}

		private Distance endCumulativeDistField;
		public Distance EndCumulativeDist
		{
			get { return this.endCumulativeDistField; }
			set
			{
				if (this.endCumulativeDistField != value)
				{
					this.endCumulativeDistField = value;
					this.modifiedField = true;
				}
			}
		}

		private Distance pitchField;
		public Distance Pitch
		{
			get { return this.pitchField; }
			set
			{
				if (this.pitchField != value)
				{
					this.pitchField = value;
					this.modifiedField = true;
				}
			}
		}
		#endregion

		#region initializer, reader.
		public TblSubPitch()
		{
			this.subPitchIDField = 0;
			this.horizontalIDField = 0;
			// DataEmpty stands for "no value". For Pitch it pairs with the HasValue check that
			// writes DBNull, and with the DBNull-to-DataEmpty mapping on read.
			this.startCumulativeDistField = Distance.DataEmpty;
			this.endCumulativeDistField = Distance.DataEmpty;
			this.pitchField = Distance.DataEmpty;
			// A new object has no stored row yet, so it starts as modified.
			this.modifiedField = true;
		}

		/// <summary>
		/// execute reader.
		/// </summary>
		/// <param name="reader">SqlCeDataReader</param>
		internal void ReadFromDB(SqlCeDataReader reader)
		{
			this.subPitchIDField = (int)reader["SubPitchID"];
			this.horizontalIDField = (int)reader["HorizontalID"];
			// The start and end columns are read as non-null doubles. A NULL in either would make
			// the cast throw.
			this.startCumulativeDistField = (Distance)(double)reader["StartCumulativeDist"];
			this.endCumulativeDistField = (Distance)(double)reader["EndCumulativeDist"];
			// Pitch is the only nullable column here. NULL is loaded as DataEmpty, so a row saved
			// without a pitch reads back the same way.
			this.pitchField = (Distance)(reader["Pitch"] == DBNull.Value ? (double)Distance.DataEmpty : (double)reader["Pitch"]);
			// Cleared last, because the fields are assigned directly rather than through the
			// setters, which would mark the object as changed.
			this.modifiedField = false;
		}

		/// <summary>
		/// execute reader by primary key.
		/// </summary>
		/// <param name="dbConnection">DBConnection.</param>
		/// <param name="subPitchID">The ID of this table.</param>
		public static TblSubPitch ReadFromDB(DBConnection dbConnection, int subPitchID)
		{
			// Stays null when no row has the given ID, so callers must check for null.
			TblSubPitch tblSubPitch = null;
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					command.Transaction = dbConnection.Transaction;
				// The ID is an int formatted into the SQL text. For example, 42 gives "... WHERE
				// SubPitchID = 42".
				command.CommandText = "SELECT * FROM SubPitch WHERE SubPitchID = " + subPitchID.ToString();

				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
				{
					if (reader.Read())
					{
						tblSubPitch = new TblSubPitch();
						tblSubPitch.ReadFromDB(reader);
					}
				}
			}
			return tblSubPitch;
		}

		/// <summary>
		/// execute reader by condition.
		/// </summary>
		public static System.Collections.Generic.List<TblSubPitch> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
		{
			System.Collections.Generic.List<TblSubPitch> retList = new System.Collections.Generic.List<TblSubPitch>();
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					command.Transaction = dbConnection.Transaction;
				// searchCondition is inserted verbatim after WHERE. For example, "HorizontalID =
				// 3" with the order "StartCumulativeDist" gives "SELECT * FROM SubPitch WHERE
				// HorizontalID = 3 ORDER BY StartCumulativeDist".
				if (searchCondition == null)
					command.CommandText = "SELECT * FROM SubPitch";
				else
					command.CommandText = "SELECT * FROM SubPitch WHERE " + searchCondition;
				if (orderCondition != null)
					command.CommandText += " ORDER BY " + orderCondition;

				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
				{
					while (reader.Read())
					{
						TblSubPitch tblSubPitch = new TblSubPitch();
						tblSubPitch.ReadFromDB(reader);
						retList.Add(tblSubPitch);
					}
				}
			}
			return retList;
		}

		public static System.Collections.Generic.List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
		{
			System.Collections.Generic.List<int> retList = new System.Collections.Generic.List<int>();
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					command.Transaction = dbConnection.Transaction;
				// The IDs are always sorted by SubPitchID. ORDER BY is the last clause, so adding
				// " DESC" afterwards reverses the whole result.
				if (searchCondition == null)
					command.CommandText = "SELECT SubPitchID FROM SubPitch ORDER BY SubPitchID";
				else
					command.CommandText = "SELECT SubPitchID FROM SubPitch WHERE " + searchCondition + " ORDER BY SubPitchID";
				if (desc)
					command.CommandText += " DESC";

				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
				{
					while (reader.Read())
					{
						retList.Add((int)reader[0]);
					}
				}
			}
			return retList;
		}

		public static int Count(DBConnection dbConnection, string searchCondition)
		{
			int count = 0;
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					command.Transaction = dbConnection.Transaction;
				if (searchCondition == null)
					command.CommandText = "SELECT COUNT(*) FROM SubPitch";
				else
					command.CommandText = "SELECT COUNT(*) FROM SubPitch WHERE " + searchCondition;
				// COUNT(*) comes back as a boxed int. A null condition counts every row.
				count = (int)command.ExecuteScalar();
			}
			return count;
		}

		#endregion

		#region INSERT, UPDATE, DELETE.
		public void AddToDB(DBConnection dbConnection)
		{
			// Wraps the single object in a one-item list so that both insert paths share the same
			// command setup and ID assignment.
			System.Collections.Generic.List<TblSubPitch> list = new System.Collections.Generic.List<TblSubPitch>(1);
			list.Add(this);
			AddToDB(dbConnection, list);
		}

		public static void AddToDB(DBConnection dbConnection, System.Collections.Generic.List<TblSubPitch> list)
		{
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					command.Transaction = dbConnection.Transaction;
				// SubPitchID is left out of the column list because the database assigns it.
				command.CommandText = "INSERT INTO SubPitch (HorizontalID, StartCumulativeDist, EndCumulativeDist, Pitch) VALUES (@HorizontalID, @StartCumulativeDist, @EndCumulativeDist, @Pitch)";
				command.Parameters.Clear();
				command.Parameters.Add(new SqlCeParameter("@HorizontalID", System.Data.SqlDbType.Int));
				command.Parameters.Add(new SqlCeParameter("@StartCumulativeDist", System.Data.SqlDbType.Float));
				command.Parameters.Add(new SqlCeParameter("@EndCumulativeDist", System.Data.SqlDbType.Float));
				command.Parameters.Add(new SqlCeParameter("@Pitch", System.Data.SqlDbType.Float));
				command.Parameters["@Pitch"].IsNullable = true;
				// The command is prepared once, and only the parameter values change for each item
				// in the loop.
				command.Prepare();
				foreach (TblSubPitch item in list)
				{
					command.Parameters["@HorizontalID"].Value = item.horizontalIDField;
					command.Parameters["@StartCumulativeDist"].Value = item.startCumulativeDistField;
					command.Parameters["@EndCumulativeDist"].Value = item.endCumulativeDistField;
					// A Pitch without a value is stored as SQL NULL rather than as the DataEmpty
					// number.
					if (item.pitchField.HasValue)
						command.Parameters["@Pitch"].Value = item.pitchField;
					else
						command.Parameters["@Pitch"].Value = DBNull.Value;
					SqlCeCommandTool.ExecuteNonQuery(command);
					// The new identity is read right after each insert and before the next item
					// runs. The previous insert's ID would be lost if this read were moved out of
					// the loop.
					item.subPitchIDField = DBEngine.GetLastIndentity(dbConnection);
					item.modifiedField = false;
				}
			}
		}

		public void UpdateToDB(DBConnection dbConnection)
		{
			// Unchanged objects skip the database round trip completely.
			if (this.modifiedField)
			{
				using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
				{
					if (dbConnection.Transaction != null)
						command.Transaction = dbConnection.Transaction;
					command.CommandText = "UPDATE SubPitch SET HorizontalID = @HorizontalID, StartCumulativeDist = @StartCumulativeDist, EndCumulativeDist = @EndCumulativeDist, Pitch = @Pitch WHERE SubPitchID = @SubPitchID";
					command.Parameters.Clear();
					command.Parameters.Add(new SqlCeParameter("@SubPitchID", System.Data.SqlDbType.Int));
					command.Parameters.Add(new SqlCeParameter("@HorizontalID", System.Data.SqlDbType.Int));
					command.Parameters.Add(new SqlCeParameter("@StartCumulativeDist", System.Data.SqlDbType.Float));
					command.Parameters.Add(new SqlCeParameter("@EndCumulativeDist", System.Data.SqlDbType.Float));
					command.Parameters.Add(new SqlCeParameter("@Pitch", System.Data.SqlDbType.Float));
					command.Parameters["@Pitch"].IsNullable = true;
					command.Prepare();
					command.Parameters["@SubPitchID"].Value = this.subPitchIDField;
					command.Parameters["@HorizontalID"].Value = this.horizontalIDField;
					command.Parameters["@StartCumulativeDist"].Value = this.startCumulativeDistField;
					command.Parameters["@EndCumulativeDist"].Value = this.endCumulativeDistField;
					if (this.pitchField.HasValue)
						command.Parameters["@Pitch"].Value = this.pitchField;
					else
						command.Parameters["@Pitch"].Value = DBNull.Value;
					// The flag is cleared only when a row matched. An object whose ID is absent,
					// such as 0 before insertion, stays modified.
					if (SqlCeCommandTool.ExecuteNonQuery(command) > 0)
						this.modifiedField = false;
				}
			}
		}

		public bool DeleteFromDB(DBConnection dbConnection)
		{
			bool ret = DeleteFromDB(dbConnection, this.subPitchIDField);
			// Marks the object as modified whatever the delete returned, so it no longer claims to
			// match a stored row.
			this.modifiedField = true;
			return ret;
		}

		public static bool DeleteFromDB(DBConnection dbConnection, int subPitchID)
		{
			int ret = 0;
			// IDs of 0 or below never reach the database. Deleting an object that was never
			// inserted (ID 0) returns false.
			if (subPitchID > 0)
			{
				using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
				{
					if (dbConnection.Transaction != null)
						command.Transaction = dbConnection.Transaction;
					command.CommandText = "DELETE FROM SubPitch WHERE SubPitchID = " + subPitchID.ToString();
					ret = SqlCeCommandTool.ExecuteNonQuery(command);
				}
			}
			return ret > 0;
		}

		public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
		{
			int ret = 0;
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					command.Transaction = dbConnection.Transaction;
				// A null condition deletes every row in SubPitch. The return value is the number
				// of rows removed.
				if (searchCondition == null)
					command.CommandText = "DELETE FROM SubPitch";
				else
					command.CommandText = "DELETE FROM SubPitch WHERE " + searchCondition;
				ret = SqlCeCommandTool.ExecuteNonQuery(command);
			}
			return ret;
		}
		#endregion

	}
}
