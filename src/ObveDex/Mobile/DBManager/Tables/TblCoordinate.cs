/*
 * Maps rows of the Coordinate table in a SQL Server Compact database onto objects whose setters
 * raise a modified flag only when a value actually changes. The static methods build SELECT, COUNT
 * and DELETE commands from caller-supplied condition text, and each one enlists the connection's
 * current transaction when there is one. Rows are loaded through the internal ReadFromDB(reader),
 * which fills the fields directly and clears the flag. Inserts reuse one prepared command per
 * batch and then read back each new key. UpdateToDB writes only while the flag is set. Database
 * nulls become DataEmpty distances or a null note and date, and writes turn distances without a
 * value, and null strings and dates, back into DBNull.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using Common=ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DBManager.Tables
{
	internal class TblCoordinate
	{
		/// <summary>
		/// Set to true by the constructor, by any setter that changes a value, and by the instance
		/// DeleteFromDB. Cleared after a read, an insert or an update that affects a row.
		/// UpdateToDB does nothing while it is false.
		/// </summary>
		private bool modifiedField;
		private int coordIDField;
		private int pointIDField;
		private Common.Distance nField;
		private Common.Distance eField;
		private Common.Distance zField;
		private int pointTypeField;
		private DataSource dataSourceField;
		private string noteField;
		private RecordedFunction functionField;
		private DateTime? recDateField;

		#region "Properties"

		// indicators

		public bool Modified
		{
			get { return modifiedField; }
			set { modifiedField = value; }
		}


		// Database columns

		public int CoordID
		{
			get { return coordIDField; }
			// Only this assembly can set the key. AddToDB writes the new identity straight into
			// the field, bypassing this setter, so an insert does not mark the object modified.
			internal set
			{
				if (coordIDField != value)
				{
					coordIDField = value;
					modifiedField = true;
				}
			}
		}

		public int PointID
		{
			get { return pointIDField; }
			set
			{
				if (pointIDField != value)
				{
					pointIDField = value;
					modifiedField = true;
				}
			}
		}

		public Common.Distance N
		{
			get { return nField; }
			// Change is detected with Distance's own != operator, so assigning an equal value
			// leaves the Modified flag as it was.
			set
			{
				if (nField != value)
				{
					nField = value;
					modifiedField = true;
				}
			}
		}

		public Common.Distance E
		{
			get { return eField; }
			set
			{
				if (eField != value)
				{
					eField = value;
					modifiedField = true;
				}
			}
		}

		public Common.Distance Z
		{
			get { return zField; }
			set
			{
				if (zField != value)
				{
					zField = value;
					modifiedField = true;
				}
			}
		}

		//ver5.4  point type definition
		public int PointType
		{
			get { return pointTypeField; }
			set
			{
				if (pointTypeField != value)
				{
					pointTypeField = value;
					modifiedField = true;
				}
			}
		}

		public DataSource DataSource
		{
			get { return dataSourceField; }
			set
			{
				if (dataSourceField != value)
				{
					dataSourceField = value;
					modifiedField = true;
				}
			}
		}


		public string Note
		{
			get { return noteField; }
			// Strings compare by content, so assigning an equal string keeps the flag unchanged.
			// Going from null to an empty string still counts as a change.
			set
			{
				if (noteField != value)
				{
					noteField = value;
					modifiedField = true;
				}
			}
		}

		public RecordedFunction RecordedFunction
		{
			get { return functionField; }
			set
			{
				if (functionField != value)
				{
					functionField = value;
					modifiedField = true;
				}
			}
		}

		public DateTime? RecDate
		{
			get { return recDateField; }
			// A nullable comparison treats null and any date as different, so clearing or setting
			// the date from null raises the flag.
			set
			{
				if (recDateField != value)
				{
					recDateField = value;
					modifiedField = true;
				}
			}
		}

		#endregion


		/// <summary>
		/// CoordID starts at 0, meaning not yet stored. DeleteFromDB(int) skips keys that are not
		/// positive, so deleting an unsaved object issues no command.
		/// </summary>
		public TblCoordinate()
		{
			// set default value

			this.coordIDField = 0;
			this.pointIDField = 0;
			this.nField = ObveDex.Mobile.Common.Distance.DataEmpty;
			this.eField = ObveDex.Mobile.Common.Distance.DataEmpty;
			this.zField = ObveDex.Mobile.Common.Distance.DataEmpty;
			this.pointTypeField = 0;        //ver5.4
			this.dataSourceField = DataSource.Undefined;

			this.noteField = null;
			this.functionField = RecordedFunction.Undefined;
			this.recDateField = null;

			// set modified flag

			this.modifiedField = true;
		}

		// // // // // // // // // // // // //
		//  Read object from DB
		// // // // // // // // // // // // //

		internal void ReadFromDB(SqlCeDataReader reader)
		{
			// read the record from database

			this.coordIDField = (int)reader["CoordID"];
			this.pointIDField = (int)reader["PointID"];

			// A null column becomes DataEmpty. Both branches go through double so the conditional
			// has a single type before the explicit conversion to Distance.
			this.nField = (Common.Distance)(reader["N"] == System.DBNull.Value ? (double)ObveDex.Mobile.Common.Distance.DataEmpty : (double)reader["N"]);
			this.eField = (Common.Distance)(reader["E"] == System.DBNull.Value ? (double)ObveDex.Mobile.Common.Distance.DataEmpty : (double)reader["E"]);
			this.zField = (Common.Distance)(reader["Z"] == System.DBNull.Value ? (double)ObveDex.Mobile.Common.Distance.DataEmpty : (double)reader["Z"]);

			// PointType and DataSource are cast without a DBNull check, so a null in either column
			// throws here and stops the load.
			this.pointTypeField = (int)reader["PointType"];         //ver5.4
			this.dataSourceField = (DataSource)reader["DataSource"];

			// If the column is absent or its value cannot be cast, RecordedFunction falls back to
			// Undefined and RecDate to null, so such rows still load.
			try { this.functionField = (RecordedFunction)reader["RecordedFunction"]; }
			catch { this.functionField = RecordedFunction.Undefined; }

			try { this.recDateField = reader["RecDate"] != System.DBNull.Value ? (System.DateTime?)reader["RecDate"] : null; }
			catch { this.recDateField = null; }

			this.noteField = reader["Note"] == System.DBNull.Value ? null : (string)reader["Note"];

			// set modified flag

			this.modifiedField = false;
		}

		/// <summary>
		/// Returns null when no row has this key; otherwise it reads only the first row returned.
		/// </summary>
		public static TblCoordinate ReadFromDB(DBConnection dbConnection, int coordID)
		{
			TblCoordinate coordinate = null;

			using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCommand.Transaction = dbConnection.Transaction;
				}

				sqlCommand.CommandText = "SELECT * FROM Coordinate WHERE CoordID = " + coordID.ToString();

				using (SqlCeDataReader sqlReader = SqlCeCommandTool.ExecuteReader(sqlCommand))
				{
					if (sqlReader.Read())
					{
						coordinate = new TblCoordinate();

						coordinate.ReadFromDB(sqlReader);
					}
				}
			}

			return coordinate;
		}

		/// <summary>
		/// searchCondition is raw SQL placed after WHERE, and null selects every row. For example,
		/// "PointID = 5" with orderCondition "CoordID" gives SELECT * FROM Coordinate WHERE PointID
		/// = 5 ORDER BY CoordID. Without orderCondition, row order is left to the engine.
		/// </summary>
		public static List<TblCoordinate> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
		{
			List<TblCoordinate> coordinates = new List<TblCoordinate>();

			using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCommand.Transaction = dbConnection.Transaction;
				}

				if (searchCondition == null)
				{
					sqlCommand.CommandText = "SELECT * FROM Coordinate";
				}
				else
				{
					sqlCommand.CommandText = "SELECT * FROM Coordinate WHERE " + searchCondition;
				}

				if (orderCondition != null)
				{
					sqlCommand.CommandText += " ORDER BY " + orderCondition;
				}
				
				using (SqlCeDataReader sqlReader = SqlCeCommandTool.ExecuteReader(sqlCommand))
				{
					while (sqlReader.Read())
					{
						TblCoordinate coordinate = new TblCoordinate();

						coordinate.ReadFromDB(sqlReader);

						coordinates.Add(coordinate);
					}
				}
			}

			return coordinates;
		}

		/// <summary>
		/// Keys always come back sorted by CoordID. With desc true, the text ends in ORDER BY
		/// CoordID DESC, so the largest key comes first.
		/// </summary>
		public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
		{
			List<int> coordIDs = new List<int>();

			using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCommand.Transaction = dbConnection.Transaction;
				}

				if (searchCondition == null)
				{
					sqlCommand.CommandText = "SELECT CoordID FROM Coordinate ORDER BY CoordID";
				}
				else
				{
					sqlCommand.CommandText = "SELECT CoordID FROM Coordinate WHERE " + searchCondition + " ORDER BY CoordID";
				}
								
				if (desc)
				{
					sqlCommand.CommandText += " DESC";                
				}

				using (SqlCeDataReader sqlReader = SqlCeCommandTool.ExecuteReader(sqlCommand))
				{
					while (sqlReader.Read())
					{
						coordIDs.Add((int)sqlReader[0]);
					}
				}
			}

			return coordIDs;
		}

		/// <summary>
		/// Unlike the other queries, this calls ExecuteScalar on the command itself rather than
		/// through SqlCeCommandTool. The result is cast directly to int.
		/// </summary>
		public static int Count(DBConnection dbConnection, string searchCondition)
		{
			int count = 0;

			using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCommand.Transaction = dbConnection.Transaction;
				}

				if (searchCondition == null)
				{
					sqlCommand.CommandText = "SELECT COUNT(*) FROM Coordinate";
				}
				else
				{
					sqlCommand.CommandText = "SELECT COUNT(*) FROM Coordinate WHERE " + searchCondition;
				}

				count = (int)sqlCommand.ExecuteScalar();
			}

			return count;
		}

		// // // // // // // // // // // // //
		//  Wrtie object into DB
		// // // // // // // // // // // // //

		public void AddToDB(DBConnection dbConnection)
		{
			List<TblCoordinate> objList = new List<TblCoordinate>(1);

			// Stamps a missing or MinValue RecDate with the current UTC time before taking the
			// shared batch path. The static overload does no such stamping, so batch items with a
			// null RecDate are stored as DBNull.
			if (this.recDateField == null || this.recDateField == DateTime.MinValue)
			{
				this.recDateField = DateTime.UtcNow;
			}

			objList.Add(this);
			AddToDB(dbConnection, objList);
		}

		/// <summary>
		/// Prepares one INSERT and only swaps parameter values for each item. An empty list
		/// executes nothing. If an item fails partway through, the earlier rows stay inserted
		/// unless the caller's transaction is rolled back, and later items keep CoordID unchanged
		/// and remain modified.
		/// </summary>
		public static void AddToDB(DBConnection dbConnection, List<TblCoordinate> list)
		{
			using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCommand.Transaction = dbConnection.Transaction;
				}

				sqlCommand.CommandText =
					"INSERT INTO Coordinate " +
					"(PointID, N, E, Z, PointType, DataSource, RecordedFunction, Note, RecDate) " +
					"VALUES " +
					"(@PointID, @N, @E, @Z, @PointType, @DataSource, @RecordedFunction, @Note, @RecDate)";

				sqlCommand.Parameters.Clear();
				sqlCommand.Parameters.Add(new SqlCeParameter("@PointID", SqlDbType.Int));
				sqlCommand.Parameters.Add(new SqlCeParameter("@N", SqlDbType.Float));
				sqlCommand.Parameters["@N"].IsNullable = true;
				sqlCommand.Parameters.Add(new SqlCeParameter("@E", SqlDbType.Float));
				sqlCommand.Parameters["@E"].IsNullable = true;
				sqlCommand.Parameters.Add(new SqlCeParameter("@Z", SqlDbType.Float));
				sqlCommand.Parameters["@Z"].IsNullable = true;
				sqlCommand.Parameters.Add(new SqlCeParameter("@PointType", SqlDbType.Int));
				sqlCommand.Parameters.Add(new SqlCeParameter("@DataSource", SqlDbType.Int));
				sqlCommand.Parameters.Add(new SqlCeParameter("@RecordedFunction", SqlDbType.Int));
				// Note is declared as NVarChar of at most 255 characters.
				sqlCommand.Parameters.Add(new SqlCeParameter("@Note", SqlDbType.NVarChar, 255));
				sqlCommand.Parameters["@Note"].IsNullable = true;
				sqlCommand.Parameters.Add(new SqlCeParameter("@RecDate", SqlDbType.DateTime));
				sqlCommand.Parameters["@RecDate"].IsNullable = true;

				sqlCommand.Prepare();

				foreach (TblCoordinate coordinate in list)
				{
					sqlCommand.Parameters["@PointID"].Value = coordinate.pointIDField;
					
					// A distance without a value is stored as DBNull, and ReadFromDB turns that
					// back into DataEmpty.
					if (coordinate.nField.HasValue)
					{
						sqlCommand.Parameters["@N"].Value = coordinate.nField;
					}
					else
					{
						sqlCommand.Parameters["@N"].Value = System.DBNull.Value;
					}
					
					if (coordinate.eField.HasValue)
					{
						sqlCommand.Parameters["@E"].Value = coordinate.eField;
					}
					else
					{
						sqlCommand.Parameters["@E"].Value = System.DBNull.Value;
					}
					
					if (coordinate.zField.HasValue)
					{
						sqlCommand.Parameters["@Z"].Value = coordinate.zField;
					}
					else
					{
						sqlCommand.Parameters["@Z"].Value = System.DBNull.Value;
					}

					sqlCommand.Parameters["@PointType"].Value = coordinate.pointTypeField;         //ver5.4
					
					sqlCommand.Parameters["@DataSource"].Value = coordinate.dataSourceField;
					
					//ver6.0
					sqlCommand.Parameters["@RecordedFunction"].Value = coordinate.functionField;
				
					if (coordinate.noteField != null)
					{
						sqlCommand.Parameters["@Note"].Value = coordinate.noteField;
					}
					else
					{
						sqlCommand.Parameters["@Note"].Value = System.DBNull.Value;
					}

					//ver6.0
					if (coordinate.recDateField != null)
					{
						sqlCommand.Parameters["@RecDate"].Value = coordinate.recDateField;
					}
					else
					{
						sqlCommand.Parameters["@RecDate"].Value = System.DBNull.Value;
					}

					// The key is fetched inside the loop, right after each execution, so each
					// object receives what DBEngine.GetLastIndentity returns for its own insert.
					SqlCeCommandTool.ExecuteNonQuery(sqlCommand);

					// read identity property

					coordinate.coordIDField = DBEngine.GetLastIndentity(dbConnection);

					coordinate.modifiedField = false;
				}
			}
		}

		public void UpdateToDB(DBConnection dbConnection)
		{
			// Writes every column, not only the ones that changed, keyed on coordIDField. A clean
			// object costs no database round trip.
			if (this.modifiedField)
			{
				using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
				{
					if (dbConnection.Transaction != null)
					{
						sqlCommand.Transaction = dbConnection.Transaction;
					}

					sqlCommand.CommandText =
						"UPDATE Coordinate SET " +
						"PointID = @PointID, N = @N, E = @E, Z = @Z, PointType = @PointType, " +
						"DataSource = @DataSource, RecordedFunction = @RecordedFunction, Note = @Note, RecDate = @RecDate " +
						"WHERE CoordID = @CoordID";

					sqlCommand.Parameters.Clear();
					sqlCommand.Parameters.Add(new SqlCeParameter("@CoordID", SqlDbType.Int));
					sqlCommand.Parameters.Add(new SqlCeParameter("@PointID", SqlDbType.Int));
					sqlCommand.Parameters.Add(new SqlCeParameter("@N", SqlDbType.Float));
					sqlCommand.Parameters["@N"].IsNullable = true;
					sqlCommand.Parameters.Add(new SqlCeParameter("@E", SqlDbType.Float));
					sqlCommand.Parameters["@E"].IsNullable = true;
					sqlCommand.Parameters.Add(new SqlCeParameter("@Z", SqlDbType.Float));
					sqlCommand.Parameters["@Z"].IsNullable = true;
					sqlCommand.Parameters.Add(new SqlCeParameter("@PointType", SqlDbType.Int));
					sqlCommand.Parameters.Add(new SqlCeParameter("@DataSource", SqlDbType.Int));
					sqlCommand.Parameters.Add(new SqlCeParameter("@RecordedFunction", SqlDbType.Int));
					sqlCommand.Parameters.Add(new SqlCeParameter("@Note", SqlDbType.NVarChar, 255));
					sqlCommand.Parameters["@Note"].IsNullable = true;
					sqlCommand.Parameters.Add(new SqlCeParameter("@RecDate", SqlDbType.DateTime));
					sqlCommand.Parameters["@RecDate"].IsNullable = true;

					// Parameters are declared and the command is prepared before any value is
					// assigned, in the same order the insert path uses.
					sqlCommand.Prepare();

					sqlCommand.Parameters["@CoordID"].Value = this.coordIDField;
					sqlCommand.Parameters["@PointID"].Value = this.pointIDField;
					
					if (this.nField.HasValue)
					{
						sqlCommand.Parameters["@N"].Value = this.nField;
					}
					else
					{
						sqlCommand.Parameters["@N"].Value = System.DBNull.Value;
					}
					
					if (this.eField.HasValue)
					{
						sqlCommand.Parameters["@E"].Value = this.eField;
					}
					else
					{
						sqlCommand.Parameters["@E"].Value = System.DBNull.Value;
					}
					
					if (this.zField.HasValue)
					{
						sqlCommand.Parameters["@Z"].Value = this.zField;
					}
					else
					{
						sqlCommand.Parameters["@Z"].Value = System.DBNull.Value;
					}

					sqlCommand.Parameters["@PointType"].Value = this.pointTypeField;         //ver5.4
				
					sqlCommand.Parameters["@DataSource"].Value = this.dataSourceField;
					
					//ver6.0
					sqlCommand.Parameters["@RecordedFunction"].Value = this.functionField;
				
					if (this.noteField != null)
					{
						sqlCommand.Parameters["@Note"].Value = this.noteField;
					}
					else
					{
						sqlCommand.Parameters["@Note"].Value = System.DBNull.Value;
					}

					//ver6.0
					if (this.recDateField != null)
					{
						sqlCommand.Parameters["@RecDate"].Value = this.recDateField;
					}
					else
					{
						sqlCommand.Parameters["@RecDate"].Value = System.DBNull.Value;
					}

					// The flag is cleared only when a row was affected. Updating an object whose
					// CoordID matches no row leaves it modified, so the caller can tell nothing
					// was written.
					if (SqlCeCommandTool.ExecuteNonQuery(sqlCommand) > 0)
					{
						this.modifiedField = false;
					}
				}
			}
		}

		// // // // // // // // // // // // //
		//  Delete object from DB
		// // // // // // // // // // // // //

		public bool DeleteFromDB(DBConnection dbConnection)
		{
			// The object is marked modified whether or not a row was removed, and it keeps its
			// CoordID. A later UpdateToDB would then target a key that no longer exists, affect no
			// rows, and leave the flag set.
			bool result = TblCoordinate.DeleteFromDB(dbConnection, this.coordIDField);

			this.modifiedField = true;

			return result;
		}

		public static bool DeleteFromDB(DBConnection dbConnection, int coordID)
		{
			int retInt = 0;

			// Keys of 0 or below skip the command and return false. This covers unsaved objects
			// still holding the constructor's 0.
			if (coordID > 0)
			{
				using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
				{
					if (dbConnection.Transaction != null)
					{
						sqlCommand.Transaction = dbConnection.Transaction;
					}

					sqlCommand.CommandText = "DELETE FROM Coordinate WHERE CoordID = " + coordID.ToString();

					retInt = SqlCeCommandTool.ExecuteNonQuery(sqlCommand);
				}
			}

			return (retInt > 0);
		}

		/// <summary>
		/// A null condition deletes every row in the table. The return value is the affected-row
		/// count reported by SqlCeCommandTool.ExecuteNonQuery, not a success flag.
		/// </summary>
		public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
		{
			int retInt = 0;

			using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCommand.Transaction = dbConnection.Transaction;
				}

				if (searchCondition == null)
				{
					sqlCommand.CommandText = "DELETE FROM Coordinate";
				}
				else
				{
					sqlCommand.CommandText = "DELETE FROM Coordinate WHERE " + searchCondition;
				}

				retInt = SqlCeCommandTool.ExecuteNonQuery(sqlCommand);
			}

			return retInt;
		}
	}
}
