/*
 * Maps rows of the PointNameControl table, which hold a key, a name and a code, to objects and
 * back over a SQL Server Compact connection. Objects come from the row-reading ReadFromDB or from
 * the setters, and are written with AddToDB (insert, then take the identity as PointID) or
 * UpdateToDB (update by PointID). A modified flag, raised by setters on a real change and cleared
 * after loads and successful writes, decides whether UpdateToDB runs. The two text columns treat
 * NULL differently: a missing PointName stays NULL, while a missing FCode is read and written as
 * an empty string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DBManager.Tables
{
	internal class TblPointNameControl
	{
		/// <summary>
		/// Dirty flag. It starts true and is cleared by ReadFromDB, AddToDB and an UpdateToDB that
		/// matches a row.
		/// </summary>
		private bool modifiedField;
		private int pointIDField;
		private string pointNameField;
		private string fCodeField;
		public bool Modified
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

		public int PointID
		{
			get
			{
				return this.pointIDField;
			}
			// The setter is internal because AddToDB normally assigns the key from the identity
			// after inserting.
			internal set
			{
				if (this.pointIDField != value)
				{
					this.pointIDField = value;
					this.modifiedField = true;
				}
			}
		}

		public string PointName
		{
			get
			{
				return this.pointNameField;
			}
			set
			{
				// String != compares contents, so assigning an equal string does not mark the
				// object dirty.
				if (this.pointNameField != value)
				{
					this.pointNameField = value;
					this.modifiedField = true;
				}
			}
		}

		public string FCode
		{
			get
			{
				return this.fCodeField;
			}
			set
			{
				if (this.fCodeField != value)
				{
					this.fCodeField = value;
					this.modifiedField = true;
				}
			}
		}

		/// <summary>
		/// Both strings start as null. If the object is saved unchanged, PointName is written as
		/// NULL and FCode as an empty string.
		/// </summary>
		public TblPointNameControl()
		{
			this.pointIDField = 0;
			this.pointNameField = null;
			this.fCodeField = null;
			this.modifiedField = true;
		}

		/// <summary>
		/// The reader must already be on a row. A NULL PointName becomes null, while a NULL FCode
		/// becomes "", so after a load FCode is never null. PointID is unboxed directly and must
		/// not be NULL.
		/// </summary>
		internal void ReadFromDB(SqlCeDataReader reader)
		{
			this.pointIDField = (int)reader["PointID"];
			this.pointNameField = ((reader["PointName"] == DBNull.Value) ? null : ((string)reader["PointName"]));
			this.fCodeField = ((reader["FCode"] == DBNull.Value) ? "" : ((string)reader["FCode"]));
			this.modifiedField = false;
		}

		/// <summary>
		/// Returns null when no row has this key; otherwise it returns the first row read.
		/// </summary>
		public static TblPointNameControl ReadFromDB(DBConnection dbConnection, int pointID)
		{
			TblPointNameControl result = null;
			using (SqlCeCommand sqlCeCommand = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCeCommand.Transaction = dbConnection.Transaction;
				}
				sqlCeCommand.CommandText = "SELECT * FROM PointNameControl WHERE PointID = " + pointID.ToString();
				using (SqlCeDataReader sqlCeDataReader = SqlCeCommandTool.ExecuteReader(sqlCeCommand))
				{
					if (sqlCeDataReader.Read())
					{
						result = new TblPointNameControl();
						result.ReadFromDB(sqlCeDataReader);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Both arguments are raw SQL fragments placed after WHERE and ORDER BY; null leaves out
		/// that clause.
		/// </summary>
		public static List<TblPointNameControl> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
		{
			List<TblPointNameControl> list = new List<TblPointNameControl>();
			using (SqlCeCommand sqlCeCommand = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCeCommand.Transaction = dbConnection.Transaction;
				}
				if (searchCondition == null)
				{
					sqlCeCommand.CommandText = "SELECT * FROM PointNameControl";
				}
				else
				{
					sqlCeCommand.CommandText = "SELECT * FROM PointNameControl WHERE " + searchCondition;
				}
				if (orderCondition != null)
				{
					sqlCeCommand.CommandText = sqlCeCommand.CommandText + " ORDER BY " + orderCondition;
				}
				using (SqlCeDataReader sqlCeDataReader = SqlCeCommandTool.ExecuteReader(sqlCeCommand))
				{
					while (sqlCeDataReader.Read())
					{
						TblPointNameControl tblPointNameControl = new TblPointNameControl();
						tblPointNameControl.ReadFromDB(sqlCeDataReader);
						list.Add(tblPointNameControl);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// The result is always sorted by PointID. desc appends DESC to reverse the order.
		/// </summary>
		public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
		{
			List<int> list = new List<int>();
			using (SqlCeCommand sqlCeCommand = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCeCommand.Transaction = dbConnection.Transaction;
				}
				if (searchCondition == null)
				{
					sqlCeCommand.CommandText = "SELECT PointID FROM PointNameControl ORDER BY PointID";
				}
				else
				{
					sqlCeCommand.CommandText = "SELECT PointID FROM PointNameControl WHERE " + searchCondition + " ORDER BY PointID";
				}
				if (desc)
				{
					sqlCeCommand.CommandText += " DESC";
				}
				using (SqlCeDataReader sqlCeDataReader = SqlCeCommandTool.ExecuteReader(sqlCeCommand))
				{
					while (sqlCeDataReader.Read())
					{
						list.Add((int)sqlCeDataReader[0]);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Unboxes the boxed COUNT(*) result to int. A null searchCondition counts every row.
		/// </summary>
		public static int Count(DBConnection dbConnection, string searchCondition)
		{
			int result = 0;
			using (SqlCeCommand sqlCeCommand = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCeCommand.Transaction = dbConnection.Transaction;
				}
				if (searchCondition == null)
				{
					sqlCeCommand.CommandText = "SELECT COUNT(*) FROM PointNameControl";
				}
				else
				{
					sqlCeCommand.CommandText = "SELECT COUNT(*) FROM PointNameControl WHERE " + searchCondition;
				}
				result = (int)sqlCeCommand.ExecuteScalar();
			}
			return result;
		}

		public void AddToDB(DBConnection dbConnection)
		{
			List<TblPointNameControl> list = new List<TblPointNameControl>(1);
			list.Add(this);
			TblPointNameControl.AddToDB(dbConnection, list);
		}

		/// <summary>
		/// One prepared command is reused for all items, with only the values reset per row.
		/// PointID is not inserted because it comes from the identity.
		/// </summary>
		public static void AddToDB(DBConnection dbConnection, List<TblPointNameControl> list)
		{
			using (SqlCeCommand sqlCeCommand = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCeCommand.Transaction = dbConnection.Transaction;
				}
				sqlCeCommand.CommandText = "INSERT INTO PointNameControl (PointName, FCode) VALUES (@PointName, @FCode)";
				sqlCeCommand.Parameters.Clear();
				sqlCeCommand.Parameters.Add(new SqlCeParameter("@PointName", SqlDbType.NVarChar, 255));
				sqlCeCommand.Parameters["@PointName"].IsNullable = true;
				sqlCeCommand.Parameters.Add(new SqlCeParameter("@FCode", SqlDbType.NVarChar, 255));
				sqlCeCommand.Parameters["@FCode"].IsNullable = true;
				sqlCeCommand.Prepare();
				foreach (TblPointNameControl tblPointNameControl in list)
				{
					// A null name is sent as DBNull so the column holds NULL.
					if (tblPointNameControl.pointNameField != null)
					{
						sqlCeCommand.Parameters["@PointName"].Value = tblPointNameControl.pointNameField;
					}
					else
					{
						sqlCeCommand.Parameters["@PointName"].Value = DBNull.Value;
					}
					// A null code is written as "", so these writes never store NULL in FCode even
					// though the parameter allows it. The in-memory field stays null after the
					// insert.
					if (tblPointNameControl.fCodeField != null)
					{
						sqlCeCommand.Parameters["@FCode"].Value = tblPointNameControl.fCodeField;
					}
					else
					{
						sqlCeCommand.Parameters["@FCode"].Value = "";
					}
					SqlCeCommandTool.ExecuteNonQuery(sqlCeCommand);
					// The identity is read right after each row's insert so each object gets its
					// own key, and then the object is marked clean.
					tblPointNameControl.pointIDField = DBEngine.GetLastIndentity(dbConnection);
					tblPointNameControl.modifiedField = false;
				}
			}
		}

		/// <summary>
		/// Skipped unless the object is modified. The flag is cleared only when the update affects
		/// a row, so a PointID of 0 leaves it set.
		/// </summary>
		public void UpdateToDB(DBConnection dbConnection)
		{
			if (this.modifiedField)
			{
				using (SqlCeCommand sqlCeCommand = dbConnection.SqlConnection.CreateCommand())
				{
					if (dbConnection.Transaction != null)
					{
						sqlCeCommand.Transaction = dbConnection.Transaction;
					}
					sqlCeCommand.CommandText = "UPDATE PointNameControl SET PointName = @PointName, FCode = @FCode WHERE PointID = @PointID";
					sqlCeCommand.Parameters.Clear();
					sqlCeCommand.Parameters.Add(new SqlCeParameter("@PointID", SqlDbType.Int));
					sqlCeCommand.Parameters.Add(new SqlCeParameter("@PointName", SqlDbType.NVarChar, 255));
					sqlCeCommand.Parameters["@PointName"].IsNullable = true;
					sqlCeCommand.Parameters.Add(new SqlCeParameter("@FCode", SqlDbType.NVarChar, 255));
					sqlCeCommand.Parameters["@FCode"].IsNullable = true;
					sqlCeCommand.Prepare();
					sqlCeCommand.Parameters["@PointID"].Value = this.pointIDField;
					// The nulls are mapped the same way as in AddToDB, so an update and an insert
					// store the same values.
					if (this.pointNameField != null)
					{
						sqlCeCommand.Parameters["@PointName"].Value = this.pointNameField;
					}
					else
					{
						sqlCeCommand.Parameters["@PointName"].Value = DBNull.Value;
					}
					if (this.fCodeField != null)
					{
						sqlCeCommand.Parameters["@FCode"].Value = this.fCodeField;
					}
					else
					{
						sqlCeCommand.Parameters["@FCode"].Value = "";
					}
					if (SqlCeCommandTool.ExecuteNonQuery(sqlCeCommand) > 0)
					{
						this.modifiedField = false;
					}
				}
			}
		}

		/// <summary>
		/// The object is marked modified after the attempt, whether or not a row was removed.
		/// </summary>
		public bool DeleteFromDB(DBConnection dbConnection)
		{
			bool result = TblPointNameControl.DeleteFromDB(dbConnection, this.pointIDField);
			this.modifiedField = true;
			return result;
		}

		/// <summary>
		/// Keys of 0 or less return false without a query. Otherwise the method returns true when
		/// at least one row was deleted.
		/// </summary>
		public static bool DeleteFromDB(DBConnection dbConnection, int pointID)
		{
			int num = 0;
			if (pointID > 0)
			{
				using (SqlCeCommand sqlCeCommand = dbConnection.SqlConnection.CreateCommand())
				{
					if (dbConnection.Transaction != null)
					{
						sqlCeCommand.Transaction = dbConnection.Transaction;
					}
					sqlCeCommand.CommandText = "DELETE FROM PointNameControl WHERE PointID = " + pointID.ToString();
					num = SqlCeCommandTool.ExecuteNonQuery(sqlCeCommand);
				}
			}
			return num > 0;
		}

		/// <summary>
		/// A null searchCondition deletes all rows. The method returns how many rows were affected.
		/// </summary>
		public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
		{
			int result = 0;
			using (SqlCeCommand sqlCeCommand = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCeCommand.Transaction = dbConnection.Transaction;
				}
				if (searchCondition == null)
				{
					sqlCeCommand.CommandText = "DELETE FROM PointNameControl";
				}
				else
				{
					sqlCeCommand.CommandText = "DELETE FROM PointNameControl WHERE " + searchCondition;
				}
				result = SqlCeCommandTool.ExecuteNonQuery(sqlCeCommand);
			}
			return result;
		}
	}
}
