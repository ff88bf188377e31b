/*
 * Maps rows of the BenchMark table, a key plus an optional ClassName, to instances and back over
 * SQL Server Compact commands. Static methods read, list, count and delete rows, and instance
 * methods insert and update. Every command joins dbConnection.Transaction when one is open.
 * BenchMarkID is supplied by the caller and inserted as is, so a new instance left at its default
 * inserts 0. The modified flag starts true, reads and successful writes clear it, and each data
 * setter that changes a value raises it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;


namespace ObveDex.Mobile.DBManager.Tables
{
	internal class TblBenchMark
	{
		private bool modifiedField;
		private int benchMarkIDField;
		private string classNameField;

		public bool Modified
		{
			get { return modifiedField; }
			set { modifiedField = value; }
		}

		public int BenchMarkID
		{
			get { return benchMarkIDField; }
			// The setter is public and changes the key that UpdateToDB and DeleteFromDB target, so
			// setting it on a loaded instance makes later writes act on the row with the new ID,
			// not the one it was read from.
			set
			{
				if (benchMarkIDField != value)
				{
					benchMarkIDField = value;
					modifiedField = true;
				}
			}
		}

		public string ClassName
		{
			get { return classNameField; }
			set
			{
				if (classNameField != value)
				{
					classNameField = value;
					modifiedField = true;
				}
			}
		}

		/// <summary>
		/// Initialize this instance.
		/// </summary>
		public TblBenchMark()
		{
			this.benchMarkIDField = 0;
			this.classNameField = null;
			// Starts dirty because nothing is stored yet; BenchMarkID stays 0 unless set.
			this.modifiedField = true;
		}

		/// <summary>
		/// Copies the columns into the fields without going through the setters, then marks the
		/// instance clean; a DBNull ClassName becomes null.
		/// </summary>
		internal void ReadFromDB(SqlCeDataReader reader)
		{
			benchMarkIDField = (int)reader["BenchMarkID"];
			classNameField = reader["ClassName"] == DBNull.Value ? null : (string)reader["ClassName"];
			modifiedField = false;
		}

		public static TblBenchMark ReadFromDB(DBConnection dbConnection, int benchMarkID)
		{
			TblBenchMark resultInstance = null;

			using (SqlCeCommand sqlCe = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCe.Transaction = dbConnection.Transaction;
				}
				
				sqlCe.CommandText = "SELECT * FROM BenchMark WHERE BenchMarkID = " + benchMarkID.ToString();
				
				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCe))
				{
					// Returns null when no row has the given ID; otherwise only the first row is
					// read.
					if (reader.Read())
					{
						resultInstance = new TblBenchMark();
						resultInstance.ReadFromDB(reader);
					}
				}
			}

			return resultInstance;
		}

		public static List<TblBenchMark> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
		{
			List<TblBenchMark> arrayList = new List<TblBenchMark>();

			using (SqlCeCommand sqlCe = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCe.Transaction = dbConnection.Transaction;
				}
				// A null searchCondition or orderCondition omits WHERE or ORDER BY; both texts are
				// appended as given.
				if (searchCondition == null)
				{
					sqlCe.CommandText = "SELECT * FROM BenchMark";
				}
				else 
				{
					sqlCe.CommandText = "SELECT * FROM BenchMark WHERE " + searchCondition;
				}
				if (orderCondition != null)
				{
					sqlCe.CommandText = sqlCe.CommandText + " ORDER BY " + orderCondition;
				}
				
				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCe))
				{
					while (reader.Read())
					{
						TblBenchMark tblInstance = new TblBenchMark();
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
					sqlCe.CommandText = "SELECT BenchMarkID FROM BenchMark ORDER BY BenchMarkID";
				}
				else
				{
					sqlCe.CommandText = "SELECT BenchMarkID FROM BenchMark WHERE " + searchCondition + " ORDER BY BenchMarkID";
				}
				// Results are always ordered by BenchMarkID, ascending unless desc appends DESC.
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
					sqlCe.CommandText = "SELECT COUNT(*) FROM BenchMark";
				}
				else 
				{
					sqlCe.CommandText = "SELECT COUNT(*) FROM BenchMark WHERE " + searchCondition;
				}
				
				count = (int)sqlCe.ExecuteScalar();
			}
			
			return count;
		}

		public void AddToDB(DBConnection dbConnection)
		{
			List<TblBenchMark> paramList = new List<TblBenchMark>(1);
			paramList.Add(this);
			AddToDB(dbConnection, paramList);
		}

		public static void AddToDB(DBConnection dbConnection, List<TblBenchMark> list)
		{
			using (SqlCeCommand sqlCe = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCe.Transaction = dbConnection.Transaction;
				}
				// The key is written explicitly along with ClassName, so each instance's
				// BenchMarkID decides its row; the prepared command is reused per item with only
				// the values reset.
				sqlCe.CommandText = "INSERT INTO BenchMark (BenchMarkID, ClassName) VALUES (@BenchMarkID, @ClassName)";
				
				sqlCe.Parameters.Clear();
				sqlCe.Parameters.Add(new SqlCeParameter("@BenchMarkID", System.Data.SqlDbType.Int));
				sqlCe.Parameters.Add(new SqlCeParameter("@ClassName", System.Data.SqlDbType.NVarChar, 255));
				sqlCe.Parameters["@ClassName"].IsNullable = true;
				sqlCe.Prepare();

				foreach (TblBenchMark tblInstance in list)
				{
					sqlCe.Parameters["@BenchMarkID"].Value = tblInstance.benchMarkIDField;
					// A null ClassName is sent as DBNull; the parameter is sized at 255
					// characters.
					if (tblInstance.classNameField != null)
					{
						sqlCe.Parameters["@ClassName"].Value = tblInstance.classNameField;
					}
					else
					{
						sqlCe.Parameters["@ClassName"].Value = DBNull.Value;
					}
					
					SqlCeCommandTool.ExecuteNonQuery(sqlCe);

					// No key is read back, since the caller already chose it; the instance is
					// simply marked clean.
					tblInstance.modifiedField = false;
				}
			}
		}

		public void UpdateToDB(DBConnection dbConnection)
		{
			// A clean instance issues no command; only ClassName is written, matched by
			// BenchMarkID.
			if (modifiedField)
			{
				using (SqlCeCommand sqlCe = dbConnection.SqlConnection.CreateCommand())
				{
					if (dbConnection.Transaction != null)
					{
						sqlCe.Transaction = dbConnection.Transaction;
					}
					sqlCe.CommandText = "UPDATE BenchMark SET ClassName = @ClassName WHERE BenchMarkID = @BenchMarkID";
					
					sqlCe.Parameters.Clear();
					sqlCe.Parameters.Add(new SqlCeParameter("@BenchMarkID", System.Data.SqlDbType.Int));
					sqlCe.Parameters.Add(new SqlCeParameter("@ClassName", System.Data.SqlDbType.NVarChar, 255));
					sqlCe.Parameters["@ClassName"].IsNullable = true;
					sqlCe.Prepare();
					
					sqlCe.Parameters["@BenchMarkID"].Value = benchMarkIDField;
					if (classNameField != null)
					{
						sqlCe.Parameters["@ClassName"].Value = classNameField;
					}
					else
					{
						sqlCe.Parameters["@ClassName"].Value = DBNull.Value;
					}
					
					// If no row matches the ID, the flag stays set so a later call tries again.
					if (SqlCeCommandTool.ExecuteNonQuery(sqlCe) > 0)
					{
						modifiedField = false;
					}
				}
			}
		}

		public bool DeleteFromDB(DBConnection dbConnection)
		{
			bool result = DeleteFromDB(dbConnection, this.benchMarkIDField);
			// The instance is marked dirty whether or not a row was removed.
			modifiedField = true;
			return result;
		}

		public static bool DeleteFromDB(DBConnection dbConnection, int benchMarkID)
		{
			int delNum = 0;

			// IDs of 0 or less return false without querying, so a row stored with key 0 can be
			// reached only through the condition overload.
			if (benchMarkID > 0)
			{
				using (SqlCeCommand sqlCe = dbConnection.SqlConnection.CreateCommand())
				{
					if (dbConnection.Transaction != null)
					{
						sqlCe.Transaction = dbConnection.Transaction;
					}
					
					sqlCe.CommandText = "DELETE FROM BenchMark WHERE BenchMarkID = " + benchMarkID.ToString();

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

				// A null searchCondition removes all rows; the return value is the number deleted.
				if (searchCondition == null)
				{
					sqlCe.CommandText = "DELETE FROM BenchMark";
				}
				else
				{
					sqlCe.CommandText = "DELETE FROM BenchMark WHERE " + searchCondition;
				}
				
				delNum = SqlCeCommandTool.ExecuteNonQuery(sqlCe);
			}
			
			return delNum;
		}
	}
}
