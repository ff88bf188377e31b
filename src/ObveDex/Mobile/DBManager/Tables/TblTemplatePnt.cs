/*
 * Keeps rows of the TemplatePnt table in sync with in-memory objects over a SQL Server Compact
 * connection. One instance stands for one row. Its setters mark it modified only when a value
 * changes, and reading or inserting clears that mark. Static methods read, list IDs, count or
 * delete rows by primary key or by a raw SQL WHERE fragment, and each one joins the connection's
 * open transaction if there is one. Two columns are nullable, ComponentType and CPCode, and each
 * is mapped between C# null and DBNull in both directions.
 */
namespace ObveDex.Mobile.DBManager.Tables
{
	using ObveDex.Mobile.Common;
	using System;
	using System.Data.SqlServerCe;

	internal class TblTemplatePnt
	{
		#region properties.

		/// <summary>
		/// Decides whether UpdateToDB sends an UPDATE at all. It is set by the constructor, by any
		/// setter whose value changes, and by the instance delete.
		/// </summary>
		private bool modifiedField;
		public bool Modified
		{
			get { return this.modifiedField; }
			set { this.modifiedField = value; }
		}

		private int templatePntIDField;
		public int TemplatePntID
		{
			get { return this.templatePntIDField; }
			// The identity value is assigned by the database. The setter is internal, so outside
			// code receives the ID through AddToDB or ReadFromDB.
			internal set
			{
				if (this.templatePntIDField != value)
				{
					this.templatePntIDField = value;
					this.modifiedField = true;
				}
			}
		}

		private int templateIDField;
		public int TemplateID
		{
			get { return this.templateIDField; }
			set
			{
				if (this.templateIDField != value)
				{
					this.templateIDField = value;
					this.modifiedField = true;
				}
			}
		}

		private LocationType locationTypeField;
		public LocationType LocationType
		{
			get { return this.locationTypeField; }
			set
			{
				// Enum comparison avoids raising the flag when the same value is assigned again.
				if (this.locationTypeField != value)
				{
					this.locationTypeField = value;
					this.modifiedField = true;
				}
			}
		}

		private int locationNumberField;
		public int LocationNumber
		{
			get { return this.locationNumberField; }
			set
			{
				if (this.locationNumberField != value)
				{
					this.locationNumberField = value;
					this.modifiedField = true;
				}
			}
		}

		private ComponentType? componentTypeField;
		public ComponentType? ComponentType
		{
			get { return this.componentTypeField; }
			set
			{
				// Lifted nullable comparison: null to null counts as equal, while null to a value
				// or a value to null counts as a change.
				if (this.componentTypeField != value)
				{
					this.componentTypeField = value;
					this.modifiedField = true;
				}
			}
		}

		private string cPCodeField;
		public string CPCode
		{
			get { return this.cPCodeField; }
			set
			{
				// This is a string value comparison, so assigning an equal but separate string
				// leaves the flag as it was.
				if (this.cPCodeField != value)
				{
					this.cPCodeField = value;
					this.modifiedField = true;
				}
			}
		}
		#endregion

		#region initializer, reader.
		public TblTemplatePnt()
		{
			this.templatePntIDField = 0;
			this.templateIDField = 0;
			// Center is only the default for a new object. Loaded rows overwrite it.
			this.locationTypeField = LocationType.Center;
			this.locationNumberField = 0;
			this.componentTypeField = null;
			this.cPCodeField = null;
			// A new, unsaved object starts as modified.
			this.modifiedField = true;
		}

		/// <summary>
		/// execute reader.
		/// </summary>
		/// <param name="reader">SqlCeDataReader</param>
		internal void ReadFromDB(SqlCeDataReader reader)
		{
			this.templatePntIDField = (int)reader["TemplatePntID"];
			this.templateIDField = (int)reader["TemplateID"];
			// LocationType is stored as an int column and unboxed straight into the enum.
			this.locationTypeField = (LocationType)reader["LocationType"];
			this.locationNumberField = (int)reader["LocationNumber"];
			// NULL becomes null, and any other stored integer is cast to ComponentType without
			// checking whether the enum defines it.
			this.componentTypeField = (reader["ComponentType"] == DBNull.Value ? null : (ComponentType)reader["ComponentType"]);
			this.cPCodeField = (reader["CPCode"] == DBNull.Value ? null : (string)reader["CPCode"]);
			// Cleared after the direct field loads, so a freshly read object reports no changes.
			this.modifiedField = false;
		}

		/// <summary>
		/// execute reader by primary key.
		/// </summary>
		/// <param name="dbConnection">DBConnection.</param>
		/// <param name="templatePntID">The ID of this table.</param>
		public static TblTemplatePnt ReadFromDB(DBConnection dbConnection, int templatePntID)
		{
			// Returned as null when no row has the requested ID.
			TblTemplatePnt tblTemplatePnt = null;
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					command.Transaction = dbConnection.Transaction;
				// The numeric ID goes into the SQL text. For example, 7 gives "... WHERE
				// TemplatePntID = 7".
				command.CommandText = "SELECT * FROM TemplatePnt WHERE TemplatePntID = " + templatePntID.ToString();

				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
				{
					if (reader.Read())
					{
						tblTemplatePnt = new TblTemplatePnt();
						tblTemplatePnt.ReadFromDB(reader);
					}
				}
			}
			return tblTemplatePnt;
		}

		/// <summary>
		/// execute reader by condition.
		/// </summary>
		public static System.Collections.Generic.List<TblTemplatePnt> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
		{
			System.Collections.Generic.List<TblTemplatePnt> retList = new System.Collections.Generic.List<TblTemplatePnt>();
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					command.Transaction = dbConnection.Transaction;
				// searchCondition and orderCondition are inserted as written. For example,
				// "TemplateID = 5" and "LocationNumber" give "SELECT * FROM TemplatePnt WHERE
				// TemplateID = 5 ORDER BY LocationNumber".
				if (searchCondition == null)
					command.CommandText = "SELECT * FROM TemplatePnt";
				else
					command.CommandText = "SELECT * FROM TemplatePnt WHERE " + searchCondition;
				if (orderCondition != null)
					command.CommandText += " ORDER BY " + orderCondition;

				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
				{
					while (reader.Read())
					{
						TblTemplatePnt tblTemplatePnt = new TblTemplatePnt();
						tblTemplatePnt.ReadFromDB(reader);
						retList.Add(tblTemplatePnt);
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
				// ORDER BY TemplatePntID always closes the query, so the appended " DESC" flips
				// the order. For example, a null condition with desc gives "... ORDER BY
				// TemplatePntID DESC".
				if (searchCondition == null)
					command.CommandText = "SELECT TemplatePntID FROM TemplatePnt ORDER BY TemplatePntID";
				else
					command.CommandText = "SELECT TemplatePntID FROM TemplatePnt WHERE " + searchCondition + " ORDER BY TemplatePntID";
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
					command.CommandText = "SELECT COUNT(*) FROM TemplatePnt";
				else
					command.CommandText = "SELECT COUNT(*) FROM TemplatePnt WHERE " + searchCondition;
				// A null condition counts the whole table.
				count = (int)command.ExecuteScalar();
			}
			return count;
		}

		#endregion

		#region INSERT, UPDATE, DELETE.
		public void AddToDB(DBConnection dbConnection)
		{
			// A one-item list sends the single insert through the same loop that assigns the new
			// ID.
			System.Collections.Generic.List<TblTemplatePnt> list = new System.Collections.Generic.List<TblTemplatePnt>(1);
			list.Add(this);
			AddToDB(dbConnection, list);
		}

		public static void AddToDB(DBConnection dbConnection, System.Collections.Generic.List<TblTemplatePnt> list)
		{
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					command.Transaction = dbConnection.Transaction;
				// TemplatePntID is not inserted because the database generates it.
				command.CommandText = "INSERT INTO TemplatePnt (TemplateID, LocationType, LocationNumber, ComponentType, CPCode) VALUES (@TemplateID, @LocationType, @LocationNumber, @ComponentType, @CPCode)";
				command.Parameters.Clear();
				command.Parameters.Add(new SqlCeParameter("@TemplateID", System.Data.SqlDbType.Int));
				command.Parameters.Add(new SqlCeParameter("@LocationType", System.Data.SqlDbType.Int));
				command.Parameters.Add(new SqlCeParameter("@LocationNumber", System.Data.SqlDbType.Int));
				command.Parameters.Add(new SqlCeParameter("@ComponentType", System.Data.SqlDbType.Int));
				command.Parameters["@ComponentType"].IsNullable = true;
				// CPCode is declared as NVarChar with size 255, with IsNullable allowing DBNull.
				command.Parameters.Add(new SqlCeParameter("@CPCode", System.Data.SqlDbType.NVarChar, 255));
				command.Parameters["@CPCode"].IsNullable = true;
				// Prepared once before the loop, so each item only rebinds its values.
				command.Prepare();
				foreach (TblTemplatePnt item in list)
				{
					command.Parameters["@TemplateID"].Value = item.templateIDField;
					command.Parameters["@LocationType"].Value = item.locationTypeField;
					command.Parameters["@LocationNumber"].Value = item.locationNumberField;
					// A ComponentType without a value is sent as DBNull, so the column stores
					// NULL, which ReadFromDB turns back into null.
					if (item.componentTypeField.HasValue)
						command.Parameters["@ComponentType"].Value = item.componentTypeField;
					else
						command.Parameters["@ComponentType"].Value = DBNull.Value;
					if (item.cPCodeField != null)
						command.Parameters["@CPCode"].Value = item.cPCodeField;
					else
						command.Parameters["@CPCode"].Value = DBNull.Value;
					SqlCeCommandTool.ExecuteNonQuery(command);
					// The identity is fetched right after each insert on the same connection. It
					// has to come before the next ExecuteNonQuery, or this item would receive a
					// wrong ID.
					item.templatePntIDField = DBEngine.GetLastIndentity(dbConnection);
					item.modifiedField = false;
				}
			}
		}

		public void UpdateToDB(DBConnection dbConnection)
		{
			// Does nothing when no value changed since the last read or save.
			if (this.modifiedField)
			{
				using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
				{
					if (dbConnection.Transaction != null)
						command.Transaction = dbConnection.Transaction;
					command.CommandText = "UPDATE TemplatePnt SET TemplateID = @TemplateID, LocationType = @LocationType, LocationNumber = @LocationNumber, ComponentType = @ComponentType, CPCode = @CPCode WHERE TemplatePntID = @TemplatePntID";
					command.Parameters.Clear();
					command.Parameters.Add(new SqlCeParameter("@TemplatePntID", System.Data.SqlDbType.Int));
					command.Parameters.Add(new SqlCeParameter("@TemplateID", System.Data.SqlDbType.Int));
					command.Parameters.Add(new SqlCeParameter("@LocationType", System.Data.SqlDbType.Int));
					command.Parameters.Add(new SqlCeParameter("@LocationNumber", System.Data.SqlDbType.Int));
					command.Parameters.Add(new SqlCeParameter("@ComponentType", System.Data.SqlDbType.Int));
					command.Parameters["@ComponentType"].IsNullable = true;
					command.Parameters.Add(new SqlCeParameter("@CPCode", System.Data.SqlDbType.NVarChar, 255));
					command.Parameters["@CPCode"].IsNullable = true;
					command.Prepare();
					command.Parameters["@TemplatePntID"].Value = this.templatePntIDField;
					command.Parameters["@TemplateID"].Value = this.templateIDField;
					command.Parameters["@LocationType"].Value = this.locationTypeField;
					command.Parameters["@LocationNumber"].Value = this.locationNumberField;
					if (this.componentTypeField.HasValue)
						command.Parameters["@ComponentType"].Value = this.componentTypeField;
					else
						command.Parameters["@ComponentType"].Value = DBNull.Value;
					// A null CPCode is stored as NULL, and any non-null string, including an empty
					// one, is stored as text.
					if (this.cPCodeField != null)
						command.Parameters["@CPCode"].Value = this.cPCodeField;
					else
						command.Parameters["@CPCode"].Value = DBNull.Value;
					// An UPDATE that matches no row, for example because the ID is 0 or was
					// deleted, leaves the object marked as modified.
					if (SqlCeCommandTool.ExecuteNonQuery(command) > 0)
						this.modifiedField = false;
				}
			}
		}

		public bool DeleteFromDB(DBConnection dbConnection)
		{
			bool ret = DeleteFromDB(dbConnection, this.templatePntIDField);
			// Set to true even when no row was deleted.
			this.modifiedField = true;
			return ret;
		}

		public static bool DeleteFromDB(DBConnection dbConnection, int templatePntID)
		{
			int ret = 0;
			// Non-positive IDs skip the command and return false.
			if (templatePntID > 0)
			{
				using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
				{
					if (dbConnection.Transaction != null)
						command.Transaction = dbConnection.Transaction;
					command.CommandText = "DELETE FROM TemplatePnt WHERE TemplatePntID = " + templatePntID.ToString();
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
				// A null condition removes every TemplatePnt row. The count of deleted rows is
				// returned.
				if (searchCondition == null)
					command.CommandText = "DELETE FROM TemplatePnt";
				else
					command.CommandText = "DELETE FROM TemplatePnt WHERE " + searchCondition;
				ret = SqlCeCommandTool.ExecuteNonQuery(command);
			}
			return ret;
		}
		#endregion

	}
}
