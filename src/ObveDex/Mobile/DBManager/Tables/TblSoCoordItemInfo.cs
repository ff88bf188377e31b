/*
 * Maps rows of the SoCoordItemInfo table to objects and writes them back on a shared DBConnection,
 * each command joining the connection's transaction when one is set. Setters flag real changes,
 * loading and successful writes clear the flag, and UpdateToDB skips objects that are not flagged.
 * CoordID is not generated here: the caller sets it, and AddToDB inserts it with the row and never
 * reads a key back. Attributes is held as a plain int although the load treats its column as
 * nullable.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Data;

namespace ObveDex.Mobile.DBManager.Tables
{
    internal class TblSoCoordItemInfo
    {
		#region InnerMembers

		/// <summary>
		/// Dirty flag: set by the constructor, by any setter that changes a value, and by the
		/// instance delete; cleared by loading, by inserting, and by an update that matched a row.
		/// </summary>
		private bool modifiedField;
		
		private int coordIDField;
		
		private bool checkedField;
		
		private bool measuredField;
		
		private int? sO_IDField;
		
		private int attributesField;
		

		#endregion
		#region Interfaces

		public bool Modified
		{
			get { return this.modifiedField; }
			set { this.modifiedField = value; }
		}
		
		/// <summary>
		/// Publicly settable. UpdateToDB keys its WHERE on the current value, so after CoordID is
		/// changed on a loaded object the next update targets the row with the new key, not the row
		/// the object was read from.
		/// </summary>
		public int CoordID
		{
			get { return this.coordIDField; }
			set
			{
				if (coordIDField != value)
				{
					coordIDField = value;
					modifiedField = true;
				}
			}
		}
		
		public bool Checked
		{
			get { return this.checkedField; }
			set
			{
				if (checkedField != value)
				{
					checkedField = value;
					modifiedField = true;
				}
			}
		}
		
		public bool Measured
		{
			get { return this.measuredField; }
			set
			{
				if (measuredField != value)
				{
					measuredField = value;
					modifiedField = true;
				}
			}
		}
		
		public int? SO_ID
		{
			get { return this.sO_IDField; }
			set
			{
				if (sO_IDField != value)
				{
					sO_IDField = value;
					modifiedField = true;
				}
			}
		}
		
		/// <summary>
		/// Non-nullable, so a NULL in the column cannot be held and is read as 0.
		/// </summary>
		public int Attributes
		{
			get { return this.attributesField; }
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

		#region GeneratedDBOperations

		/// <summary>
		/// A new object starts with CoordID 0, both flags false and no SO_ID, and is marked
		/// modified.
		/// </summary>
		public TblSoCoordItemInfo()
		{
			coordIDField = 0;
			checkedField = false;
			measuredField = false;
			sO_IDField = null;
			attributesField = 0;
			modifiedField = true;
		}

		/// <summary>
		/// CoordID, Checked and Measured are cast directly and must be non-null. SO_ID maps DBNull
		/// to null and Attributes maps it to 0, so a row with NULL Attributes loads as 0 and is
		/// written back as 0.
		/// </summary>
		internal void ReadFromDB(SqlCeDataReader reader)
		{
			coordIDField = (int) reader["CoordID"];
			checkedField = (bool) reader["Checked"];
			measuredField = (bool) reader["Measured"];
			sO_IDField = reader["SO_ID"] == DBNull.Value ? null : (int?) reader["SO_ID"];
			attributesField = reader["Attributes"] == DBNull.Value ? 0 : (int) reader["Attributes"];
			modifiedField = false;
		}
		

		/// <summary>
		/// Returns null when no row has the given key.
		/// </summary>
		public static TblSoCoordItemInfo ReadFromDB(DBConnection dbConnection, int coordID)
		{
			TblSoCoordItemInfo value = null;
			
			using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					cmd.Transaction = dbConnection.Transaction;
				cmd.CommandText = "SELECT * FROM SoCoordItemInfo WHERE CoordID = " + coordID.ToString();
				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
				{
					if (reader.Read())
					{
						value = new TblSoCoordItemInfo();
						value.ReadFromDB(reader);
					}
				}
			}
			
			return value;
		}
		

		/// <summary>
		/// Raw WHERE and ORDER BY fragments are appended, and null omits the clause; ("Checked =
		/// 1", null) builds SELECT * FROM SoCoordItemInfo WHERE Checked = 1.
		/// </summary>
		public static List<TblSoCoordItemInfo> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
		{
			List<TblSoCoordItemInfo> list = new List<TblSoCoordItemInfo>();
			
			using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					cmd.Transaction = dbConnection.Transaction;
				if (searchCondition == null)
					cmd.CommandText = "SELECT * FROM SoCoordItemInfo";
				else
					cmd.CommandText = "SELECT * FROM SoCoordItemInfo WHERE " + searchCondition;
				if (orderCondition != null)
					cmd.CommandText = cmd.CommandText + " ORDER BY " + orderCondition;
				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
				{
					while (reader.Read())
					{
						TblSoCoordItemInfo value = new TblSoCoordItemInfo();
						value.ReadFromDB(reader);
						list.Add(value);
					}
				}
			}
			
			return list;
		}
		

		/// <summary>
		/// Keys are sorted ascending by CoordID, or descending when desc is true.
		/// </summary>
		public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
		{
			List<int> list = new List<int>();
			
			using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					cmd.Transaction = dbConnection.Transaction;
				if (searchCondition == null)
					cmd.CommandText = "SELECT CoordID FROM SoCoordItemInfo ORDER BY CoordID";
				else
					cmd.CommandText = "SELECT CoordID FROM SoCoordItemInfo WHERE " + searchCondition + " ORDER BY CoordID";
				if (desc)
					cmd.CommandText += " DESC";
				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
				{
					while (reader.Read())
					{
						list.Add((int) reader[0]);
					}
				}
			}
			
			return list;
		}
		

		/// <summary>
		/// A null searchCondition counts every row in the table.
		/// </summary>
		public static int Count(DBConnection dbConnection, string searchCondition)
		{
			int count = 0;
			
			using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					cmd.Transaction = dbConnection.Transaction;
				if (searchCondition == null)
					cmd.CommandText = "SELECT COUNT(*) FROM SoCoordItemInfo";
				else
					cmd.CommandText = "SELECT COUNT(*) FROM SoCoordItemInfo WHERE " + searchCondition;
				count = (int)cmd.ExecuteScalar();
			}
			
			return count;
		}
		

		public void AddToDB(DBConnection dbConnection)
		{
			List<TblSoCoordItemInfo> list = new List<TblSoCoordItemInfo>(1);
			list.Add(this);
			AddToDB(dbConnection, list);
		}
		
		/// <summary>
		/// Every column, including CoordID, is inserted from each object as given. The command is
		/// prepared once and reused, with only the values rebound for each item.
		/// </summary>
		public static void AddToDB(DBConnection dbConnection, List<TblSoCoordItemInfo> list)
		{
			using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					cmd.Transaction = dbConnection.Transaction;
				cmd.CommandText = "INSERT INTO SoCoordItemInfo " +
						"(CoordID, Checked, Measured, SO_ID, Attributes) " +
						"VALUES (@CoordID, @Checked, @Measured, @SO_ID, @Attributes)";
				cmd.Parameters.Clear();
				cmd.Parameters.Add(new SqlCeParameter("@CoordID", SqlDbType.Int));
				cmd.Parameters.Add(new SqlCeParameter("@Checked", SqlDbType.Bit));
				cmd.Parameters.Add(new SqlCeParameter("@Measured", SqlDbType.Bit));
				cmd.Parameters.Add(new SqlCeParameter("@SO_ID", SqlDbType.Int));
				// SO_ID is the only parameter that can receive DBNull.Value; Attributes is marked
				// nullable but always receives the int field.
				cmd.Parameters["@SO_ID"].IsNullable = true;
				cmd.Parameters.Add(new SqlCeParameter("@Attributes", SqlDbType.Int));
				cmd.Parameters["@Attributes"].IsNullable = true;
				cmd.Prepare();
				
				foreach(TblSoCoordItemInfo value in list)
				{
					cmd.Parameters["@CoordID"].Value = value.coordIDField;
					cmd.Parameters["@Checked"].Value = value.checkedField;
					cmd.Parameters["@Measured"].Value = value.measuredField;
					if(value.sO_IDField != null)
						cmd.Parameters["@SO_ID"].Value = value.sO_IDField;
					else
						cmd.Parameters["@SO_ID"].Value = DBNull.Value;
					cmd.Parameters["@Attributes"].Value = value.attributesField;
					SqlCeCommandTool.ExecuteNonQuery(cmd);

					// Cleared right after this item's INSERT, so if a later item fails, the
					// earlier ones already report as unmodified.
					value.modifiedField = false;
				}
			}
		}
		

		/// <summary>
		/// Skips unchanged objects. CoordID appears only in the WHERE clause, and every other
		/// column is rewritten.
		/// </summary>
		public void UpdateToDB(DBConnection dbConnection)
		{
			if (modifiedField)
			{
				using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
				{
					if (dbConnection.Transaction != null)
						cmd.Transaction = dbConnection.Transaction;
					cmd.CommandText = "UPDATE SoCoordItemInfo SET " +
						"Checked = @Checked, Measured = @Measured, SO_ID = @SO_ID, Attributes = @Attributes "+
						"WHERE CoordID = @CoordID";
					cmd.Parameters.Clear();
					cmd.Parameters.Add(new SqlCeParameter("@CoordID", SqlDbType.Int));
					cmd.Parameters.Add(new SqlCeParameter("@Checked", SqlDbType.Bit));
					cmd.Parameters.Add(new SqlCeParameter("@Measured", SqlDbType.Bit));
					cmd.Parameters.Add(new SqlCeParameter("@SO_ID", SqlDbType.Int));
					cmd.Parameters["@SO_ID"].IsNullable = true;
					cmd.Parameters.Add(new SqlCeParameter("@Attributes", SqlDbType.Int));
					cmd.Parameters["@Attributes"].IsNullable = true;
					cmd.Prepare();
					
					cmd.Parameters["@CoordID"].Value = coordIDField;
					cmd.Parameters["@Checked"].Value = checkedField;
					cmd.Parameters["@Measured"].Value = measuredField;
					if(sO_IDField != null)
						cmd.Parameters["@SO_ID"].Value = sO_IDField;
					else
						cmd.Parameters["@SO_ID"].Value = DBNull.Value;
					cmd.Parameters["@Attributes"].Value = attributesField;
					int rowCount = SqlCeCommandTool.ExecuteNonQuery(cmd);

					// The flag stays set when no row has this CoordID, for example for an object
					// that was never inserted.
					if(rowCount > 0)
						modifiedField = false;
                }
			}
		}
		

		/// <summary>
		/// Marks the object modified after the delete whatever the result.
		/// </summary>
		public bool DeleteFromDB(DBConnection dbConnection)
		{
			bool result = DeleteFromDB(dbConnection, coordIDField);
			modifiedField = true;
			return result;
		}
				
		/// <summary>
		/// A CoordID of zero or less returns false without querying, so a default-constructed
		/// object never issues a DELETE.
		/// </summary>
		public static bool DeleteFromDB(DBConnection dbConnection, int coordID)
		{
			int rowCount = 0;
			if (coordID > 0)
			{
				using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
				{
					if (dbConnection.Transaction != null)
						cmd.Transaction = dbConnection.Transaction;
					cmd.CommandText = "DELETE FROM SoCoordItemInfo WHERE CoordID = " + coordID.ToString();
					rowCount = SqlCeCommandTool.ExecuteNonQuery(cmd);
				}
			}
			return rowCount > 0;
		}
		
		/// <summary>
		/// A null searchCondition deletes every row; the return value is the number of rows
		/// removed.
		/// </summary>
		public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
		{
			int rowCount = 0;
			
			using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					cmd.Transaction = dbConnection.Transaction;
				if (searchCondition == null)
					cmd.CommandText = "DELETE FROM SoCoordItemInfo";
				else
					cmd.CommandText = "DELETE FROM SoCoordItemInfo WHERE " + searchCondition;
				rowCount = SqlCeCommandTool.ExecuteNonQuery(cmd);
			}
			
			return rowCount;
		}
		
		#endregion
    }
}
