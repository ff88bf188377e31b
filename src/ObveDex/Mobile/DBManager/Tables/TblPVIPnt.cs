/*
 * Maps rows of the PVIPnt table to objects and back, using SQL Server Compact commands on the
 * DBConnection passed to each method. An object is filled either by the row-reading overload of
 * ReadFromDB or through its property setters. It is then written with AddToDB (insert, which takes
 * the new identity as PVIPntID) or UpdateToDB (update by PVIPntID). The modified flag links these
 * steps: setters raise it on a real change, loads and successful writes clear it, and UpdateToDB
 * does nothing while it is false. Each static method attaches the connection's current transaction
 * to its command when one exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DBManager.Tables
{
	internal class TblPVIPnt
	{
		/// <summary>
		/// Dirty flag. It is true for a new object and after any setter changes a value.
		/// ReadFromDB, AddToDB and a successful UpdateToDB clear it, and UpdateToDB sends nothing
		/// while it is false.
		/// </summary>
		private bool modifiedField;
		private int pVIPntIDField;
		private int verticalIDField;
		private VerticalPviType pVItypeField;
		private Distance cumulativeDistField;
		private Distance pHField;
		private Distance vCLField;
		private bool vCLExportField;
		private Distance vCRField;
		/// <summary>
		/// The setter writes the flag directly without comparing, so a caller can force an update
		/// or suppress one.
		/// </summary>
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

		public int PVIPntID
		{
			get
			{
				return this.pVIPntIDField;
			}
			// The setter is internal because the key normally comes from the database identity
			// that AddToDB assigns after its insert.
			internal set
			{
				if (this.pVIPntIDField != value)
				{
					this.pVIPntIDField = value;
					this.modifiedField = true;
				}
			}
		}

		public int VerticalID
		{
			get
			{
				return this.verticalIDField;
			}
			set
			{
				// Only a real change marks the object dirty; for example, setting VerticalID to 5
				// when it already holds 5 leaves Modified as it was.
				if (this.verticalIDField != value)
				{
					this.verticalIDField = value;
					this.modifiedField = true;
				}
			}
		}

		public VerticalPviType PVItype
		{
			get
			{
				return this.pVItypeField;
			}
			set
			{
				if (this.pVItypeField != value)
				{
					this.pVItypeField = value;
					this.modifiedField = true;
				}
			}
		}

		public Distance CumulativeDist
		{
			get
			{
				return this.cumulativeDistField;
			}
			set
			{
				// The comparison uses Distance's own != operator, so whether a value counts as
				// changed depends on how that type defines equality.
				if (this.cumulativeDistField != value)
				{
					this.cumulativeDistField = value;
					this.modifiedField = true;
				}
			}
		}

		public Distance PH
		{
			get
			{
				return this.pHField;
			}
			set
			{
				if (this.pHField != value)
				{
					this.pHField = value;
					this.modifiedField = true;
				}
			}
		}

		public Distance VCL
		{
			get
			{
				return this.vCLField;
			}
			set
			{
				if (this.vCLField != value)
				{
					this.vCLField = value;
					this.modifiedField = true;
				}
			}
		}

		public bool VCLExport
		{
			get
			{
				return this.vCLExportField;
			}
			set
			{
				if (this.vCLExportField != value)
				{
					this.vCLExportField = value;
					this.modifiedField = true;
				}
			}
		}

		public Distance VCR
		{
			get
			{
				return this.vCRField;
			}
			set
			{
				if (this.vCRField != value)
				{
					this.vCRField = value;
					this.modifiedField = true;
				}
			}
		}

		/// <summary>
		/// A new object counts as unsaved (modified is true) and has PVIPntID 0. The static
		/// DeleteFromDB treats 0 as "no row" and does not run a query for it.
		/// </summary>
		public TblPVIPnt()
		{
			this.pVIPntIDField = 0;
			this.verticalIDField = 0;
			this.pVItypeField = VerticalPviType.IntermediatePoint;
			this.cumulativeDistField = Distance.DataEmpty;
			this.pHField = Distance.DataEmpty;
			this.vCLField = Distance.DataEmpty;
			this.vCLExportField = false;
			this.vCRField = Distance.DataEmpty;
			this.modifiedField = true;
		}

		/// <summary>
		/// This method reads the reader's current row by column name, so the caller must already
		/// have called Read. Each cast unboxes the column value directly; if a column other than
		/// VCR is NULL, the cast throws instead of producing a default value.
		/// </summary>
		internal void ReadFromDB(SqlCeDataReader reader)
		{
			this.pVIPntIDField = (int)reader["PVIPntID"];
			this.verticalIDField = (int)reader["VerticalID"];
			this.pVItypeField = (VerticalPviType)reader["PVItype"];
			this.cumulativeDistField = (Distance)(double)reader["CumulativeDist"];
			this.pHField = (Distance)(double)reader["PH"];
			this.vCLField = (Distance)(double)reader["VCL"];
			this.vCLExportField = (bool)reader["VCLExport"];
			// VCR is the only column here that may be NULL. A NULL value becomes
			// Distance.DataEmpty, and on write the HasValue check decides whether NULL is sent
			// back.
			this.vCRField = (Distance)((reader["VCR"] == DBNull.Value) ? (double)Distance.DataEmpty : ((double)reader["VCR"]));
			// The flag is cleared last because the object now matches the stored row, even though
			// the fields were assigned directly rather than through the setters.
			this.modifiedField = false;
		}

		/// <summary>
		/// Returns null when no row has the given key. Only the first row read is used.
		/// </summary>
		public static TblPVIPnt ReadFromDB(DBConnection dbConnection, int pVIPntID)
		{
			TblPVIPnt result = null;
			using (SqlCeCommand sqlCeCommand = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCeCommand.Transaction = dbConnection.Transaction;
				}
				sqlCeCommand.CommandText = "SELECT * FROM PVIPnt WHERE PVIPntID = " + pVIPntID.ToString();
				using (SqlCeDataReader sqlCeDataReader = SqlCeCommandTool.ExecuteReader(sqlCeCommand))
				{
					if (sqlCeDataReader.Read())
					{
						result = new TblPVIPnt();
						result.ReadFromDB(sqlCeDataReader);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// searchCondition and orderCondition are raw SQL text placed after WHERE and ORDER BY, and
		/// null leaves out that clause. For example, "VerticalID = 3" with "CumulativeDist" gives
		/// SELECT * FROM PVIPnt WHERE VerticalID = 3 ORDER BY CumulativeDist.
		/// </summary>
		public static List<TblPVIPnt> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
		{
			List<TblPVIPnt> list = new List<TblPVIPnt>();
			using (SqlCeCommand sqlCeCommand = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCeCommand.Transaction = dbConnection.Transaction;
				}
				if (searchCondition == null)
				{
					sqlCeCommand.CommandText = "SELECT * FROM PVIPnt";
				}
				else
				{
					sqlCeCommand.CommandText = "SELECT * FROM PVIPnt WHERE " + searchCondition;
				}
				if (orderCondition != null)
				{
					sqlCeCommand.CommandText = sqlCeCommand.CommandText + " ORDER BY " + orderCondition;
				}
				using (SqlCeDataReader sqlCeDataReader = SqlCeCommandTool.ExecuteReader(sqlCeCommand))
				{
					while (sqlCeDataReader.Read())
					{
						TblPVIPnt tblPVIPnt = new TblPVIPnt();
						tblPVIPnt.ReadFromDB(sqlCeDataReader);
						list.Add(tblPVIPnt);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// The keys are always sorted by PVIPntID. DESC is appended after that ORDER BY, so
		/// desc=true only reverses the sort order.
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
					sqlCeCommand.CommandText = "SELECT PVIPntID FROM PVIPnt ORDER BY PVIPntID";
				}
				else
				{
					sqlCeCommand.CommandText = "SELECT PVIPntID FROM PVIPnt WHERE " + searchCondition + " ORDER BY PVIPntID";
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
		/// ExecuteScalar returns the COUNT(*) result boxed, and the code unboxes it to int.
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
					sqlCeCommand.CommandText = "SELECT COUNT(*) FROM PVIPnt";
				}
				else
				{
					sqlCeCommand.CommandText = "SELECT COUNT(*) FROM PVIPnt WHERE " + searchCondition;
				}
				result = (int)sqlCeCommand.ExecuteScalar();
			}
			return result;
		}

		/// <summary>
		/// Wrapping the object in a one-element list means a single insert and a batch insert share
		/// the same path.
		/// </summary>
		public void AddToDB(DBConnection dbConnection)
		{
			List<TblPVIPnt> list = new List<TblPVIPnt>(1);
			list.Add(this);
			TblPVIPnt.AddToDB(dbConnection, list);
		}

		/// <summary>
		/// The command is built and prepared once, then reused for each item; only the parameter
		/// values change between rows. PVIPntID is not inserted because it is taken from the
		/// identity afterward.
		/// </summary>
		public static void AddToDB(DBConnection dbConnection, List<TblPVIPnt> list)
		{
			using (SqlCeCommand sqlCeCommand = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCeCommand.Transaction = dbConnection.Transaction;
				}
				sqlCeCommand.CommandText = "INSERT INTO PVIPnt (VerticalID, PVItype, CumulativeDist, PH, VCL, VCLExport, VCR) VALUES (@VerticalID, @PVItype, @CumulativeDist, @PH, @VCL, @VCLExport, @VCR)";
				sqlCeCommand.Parameters.Clear();
				sqlCeCommand.Parameters.Add(new SqlCeParameter("@VerticalID", SqlDbType.Int));
				sqlCeCommand.Parameters.Add(new SqlCeParameter("@PVItype", SqlDbType.Int));
				sqlCeCommand.Parameters.Add(new SqlCeParameter("@CumulativeDist", SqlDbType.Float));
				sqlCeCommand.Parameters.Add(new SqlCeParameter("@PH", SqlDbType.Float));
				sqlCeCommand.Parameters.Add(new SqlCeParameter("@VCL", SqlDbType.Float));
				sqlCeCommand.Parameters.Add(new SqlCeParameter("@VCLExport", SqlDbType.Bit));
				sqlCeCommand.Parameters.Add(new SqlCeParameter("@VCR", SqlDbType.Float));
				sqlCeCommand.Parameters["@VCR"].IsNullable = true;
				sqlCeCommand.Prepare();
				foreach (TblPVIPnt tblPVIPnt in list)
				{
					sqlCeCommand.Parameters["@VerticalID"].Value = tblPVIPnt.verticalIDField;
					sqlCeCommand.Parameters["@PVItype"].Value = tblPVIPnt.pVItypeField;
					sqlCeCommand.Parameters["@CumulativeDist"].Value = tblPVIPnt.cumulativeDistField;
					sqlCeCommand.Parameters["@PH"].Value = tblPVIPnt.pHField;
					sqlCeCommand.Parameters["@VCL"].Value = tblPVIPnt.vCLField;
					sqlCeCommand.Parameters["@VCLExport"].Value = tblPVIPnt.vCLExportField;
					// A Distance without a value is written as NULL; the read path turns NULL back
					// into DataEmpty.
					if (tblPVIPnt.vCRField.HasValue)
					{
						sqlCeCommand.Parameters["@VCR"].Value = tblPVIPnt.vCRField;
					}
					else
					{
						sqlCeCommand.Parameters["@VCR"].Value = DBNull.Value;
					}
					SqlCeCommandTool.ExecuteNonQuery(sqlCeCommand);
					// The identity is read straight after each insert, before the next row is
					// executed, so each object receives the key of its own row. Afterwards the
					// flag is cleared.
					tblPVIPnt.pVIPntIDField = DBEngine.GetLastIndentity(dbConnection);
					tblPVIPnt.modifiedField = false;
				}
			}
		}

		/// <summary>
		/// This method does nothing unless the object is modified. The flag is cleared only if a
		/// row matched; for example, an object with PVIPntID 0 matches no row and stays modified.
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
					sqlCeCommand.CommandText = "UPDATE PVIPnt SET VerticalID = @VerticalID, PVItype = @PVItype, CumulativeDist = @CumulativeDist, PH = @PH, VCL = @VCL, VCLExport = @VCLExport, VCR = @VCR WHERE PVIPntID = @PVIPntID";
					sqlCeCommand.Parameters.Clear();
					sqlCeCommand.Parameters.Add(new SqlCeParameter("@PVIPntID", SqlDbType.Int));
					sqlCeCommand.Parameters.Add(new SqlCeParameter("@VerticalID", SqlDbType.Int));
					sqlCeCommand.Parameters.Add(new SqlCeParameter("@PVItype", SqlDbType.Int));
					sqlCeCommand.Parameters.Add(new SqlCeParameter("@CumulativeDist", SqlDbType.Float));
					sqlCeCommand.Parameters.Add(new SqlCeParameter("@PH", SqlDbType.Float));
					sqlCeCommand.Parameters.Add(new SqlCeParameter("@VCL", SqlDbType.Float));
					sqlCeCommand.Parameters.Add(new SqlCeParameter("@VCLExport", SqlDbType.Bit));
					sqlCeCommand.Parameters.Add(new SqlCeParameter("@VCR", SqlDbType.Float));
					sqlCeCommand.Parameters["@VCR"].IsNullable = true;
					sqlCeCommand.Prepare();
					sqlCeCommand.Parameters["@PVIPntID"].Value = this.pVIPntIDField;
					sqlCeCommand.Parameters["@VerticalID"].Value = this.verticalIDField;
					sqlCeCommand.Parameters["@PVItype"].Value = this.pVItypeField;
					sqlCeCommand.Parameters["@CumulativeDist"].Value = this.cumulativeDistField;
					sqlCeCommand.Parameters["@PH"].Value = this.pHField;
					sqlCeCommand.Parameters["@VCL"].Value = this.vCLField;
					sqlCeCommand.Parameters["@VCLExport"].Value = this.vCLExportField;
					if (this.vCRField.HasValue)
					{
						sqlCeCommand.Parameters["@VCR"].Value = this.vCRField;
					}
					else
					{
						sqlCeCommand.Parameters["@VCR"].Value = DBNull.Value;
					}
					if (SqlCeCommandTool.ExecuteNonQuery(sqlCeCommand) > 0)
					{
						this.modifiedField = false;
					}
				}
			}
		}

		/// <summary>
		/// The flag is set to true whether or not a row was deleted, so the object counts as
		/// unsaved afterward.
		/// </summary>
		public bool DeleteFromDB(DBConnection dbConnection)
		{
			bool result = TblPVIPnt.DeleteFromDB(dbConnection, this.pVIPntIDField);
			this.modifiedField = true;
			return result;
		}

		/// <summary>
		/// Keys of 0 or less return false without running a query. The method returns true only if
		/// at least one row was removed.
		/// </summary>
		public static bool DeleteFromDB(DBConnection dbConnection, int pVIPntID)
		{
			int num = 0;
			if (pVIPntID > 0)
			{
				using (SqlCeCommand sqlCeCommand = dbConnection.SqlConnection.CreateCommand())
				{
					if (dbConnection.Transaction != null)
					{
						sqlCeCommand.Transaction = dbConnection.Transaction;
					}
					sqlCeCommand.CommandText = "DELETE FROM PVIPnt WHERE PVIPntID = " + pVIPntID.ToString();
					num = SqlCeCommandTool.ExecuteNonQuery(sqlCeCommand);
				}
			}
			return num > 0;
		}

		/// <summary>
		/// A null searchCondition deletes every row in the table. The return value is the number of
		/// rows affected.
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
					sqlCeCommand.CommandText = "DELETE FROM PVIPnt";
				}
				else
				{
					sqlCeCommand.CommandText = "DELETE FROM PVIPnt WHERE " + searchCondition;
				}
				result = SqlCeCommandTool.ExecuteNonQuery(sqlCeCommand);
			}
			return result;
		}
	}
}
