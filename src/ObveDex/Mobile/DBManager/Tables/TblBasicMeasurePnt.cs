/*
 * Maps rows of the BasicMeasurePnt table to instances and back over SQL Server Compact commands.
 * Static methods read, list, count and delete rows, and each reader row becomes an instance
 * through the instance ReadFromDB. AddToDB and UpdateToDB write instances back, and every command
 * joins dbConnection.Transaction when one is open. A shared modified flag tracks whether an
 * instance differs from its stored row: new instances start dirty, reads and successful writes
 * clear it, and each data setter that changes a value raises it. Inserts and updates require
 * exactly one of TSRawID and GPSRawID to hold a value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;


namespace ObveDex.Mobile.DBManager.Tables
{
	internal class TblBasicMeasurePnt
	{
		/// <summary>
		/// Dirty flag read by UpdateToDB; true means the instance holds values not yet written, or
		/// was never loaded from or inserted into the table.
		/// </summary>
		private bool modifiedField;
		private int basicMsrPntIDField;
		private int? tSRawIDField;
		private int? gPSRawIDField;
		private string noteField;

		public bool Modified
		{
			get { return modifiedField; }
			set { modifiedField = value; }
		}

		public int BasicMsrPntID
		{
			get { return basicMsrPntIDField; }
			// Only code in this assembly can change the key; UpdateToDB uses it in its WHERE
			// clause, so changing it redirects the update to a different row.
			internal set
			{
				if (basicMsrPntIDField != value)
				{
					basicMsrPntIDField = value;
					modifiedField = true;
				}
			}
		}

		public int? TSRawID
		{
			get { return tSRawIDField; }
			set
			{
				if (tSRawIDField != value)
				{
					tSRawIDField = value;
					modifiedField = true;
				}
			}
		}

		public int? GPSRawID
		{
			get { return gPSRawIDField; }
			set
			{
				if (gPSRawIDField != value)
				{
					gPSRawIDField = value;
					modifiedField = true;
				}
			}
		}

		public string Note
		{
			get { return noteField; }
			set
			{
				if (noteField != value)
				{
					noteField = value;
					modifiedField = true;
				}
			}
		}

		/// <summary>
		/// Initialize this instance.
		/// </summary>
		public TblBasicMeasurePnt()
		{
			this.basicMsrPntIDField = 0;
			this.tSRawIDField = null;
			this.gPSRawIDField = null;
			this.noteField = null;
			// Starts dirty because nothing is stored yet; BasicMsrPntID stays 0 until AddToDB
			// fills it in.
			this.modifiedField = true;
		}

		/// <summary>
		/// Fills the fields straight from the current reader row, bypassing the setters so the flag
		/// is not raised, then marks the instance clean. A DBNull in a nullable column becomes
		/// null, while a DBNull in BasicMsrPntID would fail the int cast.
		/// </summary>
		internal void ReadFromDB(SqlCeDataReader reader)
		{
			basicMsrPntIDField = (int)reader["BasicMsrPntID"];
			tSRawIDField = reader["TSRawID"] == DBNull.Value ? null : (int?)reader["TSRawID"];
			gPSRawIDField = reader["GPSRawID"] == DBNull.Value ? null : (int?)reader["GPSRawID"];
			noteField = reader["Note"] == DBNull.Value ? null : (string)reader["Note"];
			modifiedField = false;
		}

		public static TblBasicMeasurePnt ReadFromDB(DBConnection dbConnection, int basicMsrPntID)
		{
			TblBasicMeasurePnt resultInstance = null;

			using (SqlCeCommand sqlCe = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCe.Transaction = dbConnection.Transaction;
				}
				
				sqlCe.CommandText = "SELECT * FROM BasicMeasurePnt WHERE BasicMsrPntID = " + basicMsrPntID.ToString();
				
				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCe))
				{
					// Only the first row is read; when no row matches, the method returns null
					// rather than throwing.
					if (reader.Read())
					{
						resultInstance = new TblBasicMeasurePnt();
						resultInstance.ReadFromDB(reader);
					}
				}
			}

			return resultInstance;
		}

		public static List<TblBasicMeasurePnt> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
		{
			List<TblBasicMeasurePnt> arrayList = new List<TblBasicMeasurePnt>();

			using (SqlCeCommand sqlCe = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCe.Transaction = dbConnection.Transaction;
				}
				// A null searchCondition drops the WHERE clause and a null orderCondition drops
				// ORDER BY; both texts are appended as given. With no matching rows the list is
				// empty.
				if (searchCondition == null)
				{
					sqlCe.CommandText = "SELECT * FROM BasicMeasurePnt";
				}
				else 
				{
					sqlCe.CommandText = "SELECT * FROM BasicMeasurePnt WHERE " + searchCondition;
				}
				if (orderCondition != null)
				{
					sqlCe.CommandText = sqlCe.CommandText + " ORDER BY " + orderCondition;
				}
				
				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCe))
				{
					while (reader.Read())
					{
						TblBasicMeasurePnt tblInstance = new TblBasicMeasurePnt();
						tblInstance.ReadFromDB(reader);
						arrayList.Add(tblInstance);
					}
				}
			}
			
			return arrayList;
		}

		public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
		{
			List<int> arrayList = new List<int>();

			using (SqlCeCommand sqlCe = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCe.Transaction = dbConnection.Transaction;
				}
				if (searchCondition == null)
				{
					// The IDs always come back sorted by BasicMsrPntID and desc only appends DESC,
					// so IDs 3, 1, 2 yield [1, 2, 3], or [3, 2, 1] when desc is true.
					sqlCe.CommandText = "SELECT BasicMsrPntID FROM BasicMeasurePnt ORDER BY BasicMsrPntID";
				}
				else
				{
					sqlCe.CommandText = "SELECT BasicMsrPntID FROM BasicMeasurePnt WHERE " + searchCondition + " ORDER BY BasicMsrPntID";
				}
				if (desc)
				{
					sqlCe.CommandText += " DESC";
				}
				
				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCe))
				{
					while (reader.Read())
					{
						arrayList.Add((int)reader[0]);
					}
				}
			}
			
			return arrayList;
		}

		public static int Count(DBConnection dbConnection, string searchCondition)
		{
			int count = 0;

			using (SqlCeCommand sqlCe = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCe.Transaction = dbConnection.Transaction;
				}
				if (searchCondition == null)
				{
					sqlCe.CommandText = "SELECT COUNT(*) FROM BasicMeasurePnt";
				}
				else 
				{
					sqlCe.CommandText = "SELECT COUNT(*) FROM BasicMeasurePnt WHERE " + searchCondition;
				}
				
				count = (int)sqlCe.ExecuteScalar();
			}
			
			return count;
		}

		public void AddToDB(DBConnection dbConnection)
		{
			List<TblBasicMeasurePnt> paramList = new List<TblBasicMeasurePnt>(1);
			paramList.Add(this);
			// Wraps this instance in a one-item list so the single insert and the batch insert
			// share one code path.
			AddToDB(dbConnection, paramList);
		}

		public static void AddToDB(DBConnection dbConnection, List<TblBasicMeasurePnt> list)
		{
			using (SqlCeCommand sqlCe = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCe.Transaction = dbConnection.Transaction;
				}
				// BasicMsrPntID is left out of the insert because the database assigns it; the
				// command is prepared once and reused for every item, with only the parameter
				// values changing.
				sqlCe.CommandText = "INSERT INTO BasicMeasurePnt (TSRawID, GPSRawID, Note) VALUES (@TSRawID, @GPSRawID, @Note)";
				
				sqlCe.Parameters.Clear();
				sqlCe.Parameters.Add(new SqlCeParameter("@TSRawID", System.Data.SqlDbType.Int));
				sqlCe.Parameters["@TSRawID"].IsNullable = true;
				sqlCe.Parameters.Add(new SqlCeParameter("@GPSRawID", System.Data.SqlDbType.Int));
				sqlCe.Parameters["@GPSRawID"].IsNullable = true;
				sqlCe.Parameters.Add(new SqlCeParameter("@Note", System.Data.SqlDbType.NVarChar, 255));
				sqlCe.Parameters["@Note"].IsNullable = true;
				sqlCe.Prepare();

				foreach (TblBasicMeasurePnt tblInstance in list)
				{
					// Exactly one source ID must be set: TSRawID = 5 with GPSRawID null passes,
					// while both null or both set throws. Items earlier in the list stay inserted
					// when a later one throws.
					if (tblInstance.tSRawIDField.HasValue == tblInstance.gPSRawIDField.HasValue)
					{
						throw new ArgumentOutOfRangeException();
					}
					if (tblInstance.tSRawIDField.HasValue)
					{
						sqlCe.Parameters["@TSRawID"].Value = tblInstance.tSRawIDField;
					}
					else
					{
						sqlCe.Parameters["@TSRawID"].Value = DBNull.Value;
					}
					if (tblInstance.gPSRawIDField.HasValue)
					{
						sqlCe.Parameters["@GPSRawID"].Value = tblInstance.gPSRawIDField;
					}
					else
					{
						sqlCe.Parameters["@GPSRawID"].Value = DBNull.Value;
					}
					if (tblInstance.noteField != null)
					{
						sqlCe.Parameters["@Note"].Value = tblInstance.noteField;
					}
					else
					{
						sqlCe.Parameters["@Note"].Value = DBNull.Value;
					}
					
					SqlCeCommandTool.ExecuteNonQuery(sqlCe);
					
					// The new key is fetched right after this row's insert and written to the
					// field directly, so the instance ends clean and carries its database ID.
					tblInstance.basicMsrPntIDField = DBEngine.GetLastIndentity(dbConnection);

					tblInstance.modifiedField = false;
				}
			}
		}

		public void UpdateToDB(DBConnection dbConnection)
		{
			// A clean instance is not validated and issues no command.
			if (modifiedField)
			{
				if (tSRawIDField.HasValue == gPSRawIDField.HasValue)
				{
					throw new ArgumentOutOfRangeException();
				}

				using (SqlCeCommand sqlCe = dbConnection.SqlConnection.CreateCommand())
				{
					if (dbConnection.Transaction != null)
					{
						sqlCe.Transaction = dbConnection.Transaction;
					}
					sqlCe.CommandText = "UPDATE BasicMeasurePnt SET TSRawID = @TSRawID, GPSRawID = @GPSRawID, Note = @Note WHERE BasicMsrPntID = @BasicMsrPntID";
					
					sqlCe.Parameters.Clear();
					sqlCe.Parameters.Add(new SqlCeParameter("@BasicMsrPntID", System.Data.SqlDbType.Int));
					sqlCe.Parameters.Add(new SqlCeParameter("@TSRawID", System.Data.SqlDbType.Int));
					sqlCe.Parameters["@TSRawID"].IsNullable = true;
					sqlCe.Parameters.Add(new SqlCeParameter("@GPSRawID", System.Data.SqlDbType.Int));
					sqlCe.Parameters["@GPSRawID"].IsNullable = true;
					sqlCe.Parameters.Add(new SqlCeParameter("@Note", System.Data.SqlDbType.NVarChar, 255));
					sqlCe.Parameters["@Note"].IsNullable = true;
					sqlCe.Prepare();
					
					sqlCe.Parameters["@BasicMsrPntID"].Value = basicMsrPntIDField;
					if (tSRawIDField.HasValue)
					{
						sqlCe.Parameters["@TSRawID"].Value = tSRawIDField;
					}
					else
					{
						sqlCe.Parameters["@TSRawID"].Value = DBNull.Value;
					}
					if (gPSRawIDField.HasValue)
					{
						sqlCe.Parameters["@GPSRawID"].Value = gPSRawIDField;
					}
					else
					{
						sqlCe.Parameters["@GPSRawID"].Value = DBNull.Value;
					}
					if (noteField != null)
					{
						sqlCe.Parameters["@Note"].Value = noteField;
					}
					else
					{
						sqlCe.Parameters["@Note"].Value = DBNull.Value;
					}
					
					// The flag is cleared only when a row was actually updated; if no row has this
					// ID, the instance stays dirty.
					if (SqlCeCommandTool.ExecuteNonQuery(sqlCe) > 0)
					{
						modifiedField = false;
					}
				}
			}
		}

		public bool DeleteFromDB(DBConnection dbConnection)
		{
			bool result = DeleteFromDB(dbConnection, this.basicMsrPntIDField);
			// The instance is marked dirty whether or not a row was deleted, and its ID keeps its
			// old value.
			modifiedField = true;
			return result;
		}

		public static bool DeleteFromDB(DBConnection dbConnection, int basicMsrPntID)
		{
			int delNum = 0;

			// IDs of 0 or less, such as one on an instance never inserted, skip the query and
			// return false.
			if (basicMsrPntID > 0)
			{
				using (SqlCeCommand sqlCe = dbConnection.SqlConnection.CreateCommand())
				{
					if (dbConnection.Transaction != null)
					{
						sqlCe.Transaction = dbConnection.Transaction;
					}
					
					sqlCe.CommandText = "DELETE FROM BasicMeasurePnt WHERE BasicMsrPntID = " + basicMsrPntID.ToString();

					delNum = SqlCeCommandTool.ExecuteNonQuery(sqlCe);
				}
			}
			return delNum > 0;
		}

		public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
		{
			int delNum = 0;

			using (SqlCeCommand sqlCe = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCe.Transaction = dbConnection.Transaction;
				}

				// A null searchCondition deletes every row in the table; the return value is the
				// number of rows removed.
				if (searchCondition == null)
				{
					sqlCe.CommandText = "DELETE FROM BasicMeasurePnt";
				}
				else
				{
					sqlCe.CommandText = "DELETE FROM BasicMeasurePnt WHERE " + searchCondition;
				}
				
				delNum = SqlCeCommandTool.ExecuteNonQuery(sqlCe);
			}
			
			return delNum;
		}
	}
}
