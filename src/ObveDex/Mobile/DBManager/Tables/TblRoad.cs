/*
 * Maps rows of the Road table to in-memory objects and writes them back through SQL Server Compact
 * commands on a shared DBConnection. Every property setter flags the object as modified only when
 * the value really changes, loading clears that flag, and UpdateToDB checks it to skip unchanged
 * objects. Each static operation builds its own command, joins the connection's current
 * transaction when one is set, and disposes the command and reader before returning. RoadID is
 * never sent on insert: it is read back after each INSERT and then keys later updates and deletes.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Data;

namespace ObveDex.Mobile.DBManager.Tables
{
    internal class TblRoad
    {
		#region InnerMembers

		/// <summary>
		/// Dirty flag shared by all setters and the DB methods: true for new objects, after any
		/// change and after a delete; false after a load, an insert, or an update that matched a
		/// row.
		/// </summary>
		private bool modifiedField;
		
		private int roadIDField;
		
		private string routeNameField;
		
		private string classificationField;
		
		private int? designSpeedField;
		
		private int? trafficVolumeField;
		
		private int? crsIDField;
		

		#endregion
		#region Interfaces

		/// <summary>
		/// The public setter lets callers force an update, or suppress one, without changing any
		/// field.
		/// </summary>
		public bool Modified
		{
			get { return this.modifiedField; }
			set { this.modifiedField = value; }
		}
		
		public int RoadID
		{
			get { return this.roadIDField; }
			// Only internal code can set the key; AddToDB assigns it from the database after the
			// insert.
			internal set
			{
				if (roadIDField != value)
				{
					roadIDField = value;
					modifiedField = true;
				}
			}
		}
		
		public string RouteName
		{
			get { return this.routeNameField; }
			set
			{
				if (routeNameField != value)
				{
					routeNameField = value;
					modifiedField = true;
				}
			}
		}
		
		public string Classification
		{
			get { return this.classificationField; }
			set
			{
				if (classificationField != value)
				{
					classificationField = value;
					modifiedField = true;
				}
			}
		}
		
		/// <summary>
		/// The nullable comparison counts null-to-value and value-to-null as changes: 50 to null
		/// flags the object, 50 to 50 does not.
		/// </summary>
		public int? DesignSpeed
		{
			get { return this.designSpeedField; }
			set
			{
				if (designSpeedField != value)
				{
					designSpeedField = value;
					modifiedField = true;
				}
			}
		}
		
		public int? TrafficVolume
		{
			get { return this.trafficVolumeField; }
			set
			{
				if (trafficVolumeField != value)
				{
					trafficVolumeField = value;
					modifiedField = true;
				}
			}
		}
		
		public int? CrsID
		{
			get { return this.crsIDField; }
			set
			{
				if (crsIDField != value)
				{
					crsIDField = value;
					modifiedField = true;
				}
			}
		}
		

		#endregion

		#region GeneratedDBOperations

		/// <summary>
		/// Starts as modified, so a new object is treated as unsaved; RouteName starts as an empty
		/// string while the optional columns start null.
		/// </summary>
		public TblRoad()
		{
			roadIDField = 0;
			routeNameField = "";
			classificationField = null;
			designSpeedField = null;
			trafficVolumeField = null;
			crsIDField = null;
			modifiedField = true;
		}

		/// <summary>
		/// Expects the reader to be positioned on a Road row. RoadID and RouteName are cast
		/// directly, so DBNull in either throws InvalidCastException, while the four optional
		/// columns map DBNull to null. Clears the dirty flag because the object now matches the
		/// stored row.
		/// </summary>
		internal void ReadFromDB(SqlCeDataReader reader)
		{
			roadIDField = (int) reader["RoadID"];
			routeNameField = (string) reader["RouteName"];
			classificationField = reader["Classification"] == DBNull.Value ? null : (string) reader["Classification"];
			designSpeedField = reader["DesignSpeed"] == DBNull.Value ? null : (int?) reader["DesignSpeed"];
			trafficVolumeField = reader["TrafficVolume"] == DBNull.Value ? null : (int?) reader["TrafficVolume"];
			crsIDField = reader["CrsID"] == DBNull.Value ? null : (int?) reader["CrsID"];
			modifiedField = false;
		}
		

		/// <summary>
		/// Returns null when no row has the given key.
		/// </summary>
		public static TblRoad ReadFromDB(DBConnection dbConnection, int roadID)
		{
			TblRoad value = null;
			
			using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					cmd.Transaction = dbConnection.Transaction;
				cmd.CommandText = "SELECT * FROM Road WHERE RoadID = " + roadID.ToString();
				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
				{
					if (reader.Read())
					{
						value = new TblRoad();
						value.ReadFromDB(reader);
					}
				}
			}
			
			return value;
		}
		

		/// <summary>
		/// searchCondition and orderCondition are raw SQL fragments placed after WHERE and ORDER
		/// BY, and null omits the clause. For example, ("CrsID = 3", "RouteName") builds SELECT *
		/// FROM Road WHERE CrsID = 3 ORDER BY RouteName. Returns an empty list when nothing
		/// matches.
		/// </summary>
		public static List<TblRoad> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
		{
			List<TblRoad> list = new List<TblRoad>();
			
			using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					cmd.Transaction = dbConnection.Transaction;
				if (searchCondition == null)
					cmd.CommandText = "SELECT * FROM Road";
				else
					cmd.CommandText = "SELECT * FROM Road WHERE " + searchCondition;
				if (orderCondition != null)
					cmd.CommandText = cmd.CommandText + " ORDER BY " + orderCondition;
				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
				{
					while (reader.Read())
					{
						TblRoad value = new TblRoad();
						value.ReadFromDB(reader);
						list.Add(value);
					}
				}
			}
			
			return list;
		}
		

		/// <summary>
		/// Keys come back sorted by RoadID, and desc appends DESC after it, so (null, true) builds
		/// SELECT RoadID FROM Road ORDER BY RoadID DESC.
		/// </summary>
		public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
		{
			List<int> list = new List<int>();
			
			using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					cmd.Transaction = dbConnection.Transaction;
				if (searchCondition == null)
					cmd.CommandText = "SELECT RoadID FROM Road ORDER BY RoadID";
				else
					cmd.CommandText = "SELECT RoadID FROM Road WHERE " + searchCondition + " ORDER BY RoadID";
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
		/// A null searchCondition counts every row; the COUNT(*) scalar is cast straight to int.
		/// </summary>
		public static int Count(DBConnection dbConnection, string searchCondition)
		{
			int count = 0;
			
			using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					cmd.Transaction = dbConnection.Transaction;
				if (searchCondition == null)
					cmd.CommandText = "SELECT COUNT(*) FROM Road";
				else
					cmd.CommandText = "SELECT COUNT(*) FROM Road WHERE " + searchCondition;
				count = (int)cmd.ExecuteScalar();
			}
			
			return count;
		}
		

		/// <summary>
		/// Wraps the object in a one-item list, so single and batch inserts share one code path.
		/// </summary>
		public void AddToDB(DBConnection dbConnection)
		{
			List<TblRoad> list = new List<TblRoad>(1);
			list.Add(this);
			AddToDB(dbConnection, list);
		}
		
		/// <summary>
		/// The command is prepared once and reused for every item, and only the parameter values
		/// change between executions. Each item is its own INSERT, so a failure part-way leaves the
		/// earlier rows inserted unless the surrounding transaction is rolled back.
		/// </summary>
		public static void AddToDB(DBConnection dbConnection, List<TblRoad> list)
		{
			using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					cmd.Transaction = dbConnection.Transaction;
				// RoadID is left out of the column list because its value comes from the database
				// after each insert.
				cmd.CommandText = "INSERT INTO Road " +
						"(RouteName, Classification, DesignSpeed, TrafficVolume, CrsID) " +
						"VALUES (@RouteName, @Classification, @DesignSpeed, @TrafficVolume, @CrsID)";
				cmd.Parameters.Clear();
				cmd.Parameters.Add(new SqlCeParameter("@RouteName", SqlDbType.NVarChar, 255));
				cmd.Parameters.Add(new SqlCeParameter("@Classification", SqlDbType.NVarChar, 255));
				cmd.Parameters["@Classification"].IsNullable = true;
				cmd.Parameters.Add(new SqlCeParameter("@DesignSpeed", SqlDbType.Int));
				cmd.Parameters["@DesignSpeed"].IsNullable = true;
				cmd.Parameters.Add(new SqlCeParameter("@TrafficVolume", SqlDbType.Int));
				cmd.Parameters["@TrafficVolume"].IsNullable = true;
				cmd.Parameters.Add(new SqlCeParameter("@CrsID", SqlDbType.Int));
				cmd.Parameters["@CrsID"].IsNullable = true;
				cmd.Prepare();
				
				foreach(TblRoad value in list)
				{
					cmd.Parameters["@RouteName"].Value = value.routeNameField;
					// Null optional fields are bound as DBNull.Value, which ADO.NET sends as SQL
					// NULL.
					if(value.classificationField != null)
						cmd.Parameters["@Classification"].Value = value.classificationField;
					else
						cmd.Parameters["@Classification"].Value = DBNull.Value;
					if(value.designSpeedField != null)
						cmd.Parameters["@DesignSpeed"].Value = value.designSpeedField;
					else
						cmd.Parameters["@DesignSpeed"].Value = DBNull.Value;
					if(value.trafficVolumeField != null)
						cmd.Parameters["@TrafficVolume"].Value = value.trafficVolumeField;
					else
						cmd.Parameters["@TrafficVolume"].Value = DBNull.Value;
					if(value.crsIDField != null)
						cmd.Parameters["@CrsID"].Value = value.crsIDField;
					else
						cmd.Parameters["@CrsID"].Value = DBNull.Value;
					SqlCeCommandTool.ExecuteNonQuery(cmd);

					// The key is read right after this row's INSERT and before the next one runs,
					// so each object gets its own key.
					value.roadIDField = DBEngine.GetLastIndentity(dbConnection);
                    value.modifiedField = false;
				}
			}
		}
		

		/// <summary>
		/// Does nothing when the object is unchanged. Otherwise it writes every column, not only
		/// the changed ones, and keys the update on the current roadIDField.
		/// </summary>
		public void UpdateToDB(DBConnection dbConnection)
		{
			if (modifiedField)
			{
				using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
				{
					if (dbConnection.Transaction != null)
						cmd.Transaction = dbConnection.Transaction;
					cmd.CommandText = "UPDATE Road SET " +
						"RouteName = @RouteName, Classification = @Classification, DesignSpeed = @DesignSpeed, TrafficVolume = @TrafficVolume, CrsID = @CrsID "+
						"WHERE RoadID = @RoadID";
					cmd.Parameters.Clear();
					cmd.Parameters.Add(new SqlCeParameter("@RoadID", SqlDbType.Int));
					cmd.Parameters.Add(new SqlCeParameter("@RouteName", SqlDbType.NVarChar, 255));
					cmd.Parameters.Add(new SqlCeParameter("@Classification", SqlDbType.NVarChar, 255));
					cmd.Parameters["@Classification"].IsNullable = true;
					cmd.Parameters.Add(new SqlCeParameter("@DesignSpeed", SqlDbType.Int));
					cmd.Parameters["@DesignSpeed"].IsNullable = true;
					cmd.Parameters.Add(new SqlCeParameter("@TrafficVolume", SqlDbType.Int));
					cmd.Parameters["@TrafficVolume"].IsNullable = true;
					cmd.Parameters.Add(new SqlCeParameter("@CrsID", SqlDbType.Int));
					cmd.Parameters["@CrsID"].IsNullable = true;
					cmd.Prepare();
					
					cmd.Parameters["@RoadID"].Value = roadIDField;
					cmd.Parameters["@RouteName"].Value = routeNameField;
					if(classificationField != null)
						cmd.Parameters["@Classification"].Value = classificationField;
					else
						cmd.Parameters["@Classification"].Value = DBNull.Value;
					if(designSpeedField != null)
						cmd.Parameters["@DesignSpeed"].Value = designSpeedField;
					else
						cmd.Parameters["@DesignSpeed"].Value = DBNull.Value;
					if(trafficVolumeField != null)
						cmd.Parameters["@TrafficVolume"].Value = trafficVolumeField;
					else
						cmd.Parameters["@TrafficVolume"].Value = DBNull.Value;
					if(crsIDField != null)
						cmd.Parameters["@CrsID"].Value = crsIDField;
					else
						cmd.Parameters["@CrsID"].Value = DBNull.Value;
					int rowCount = SqlCeCommandTool.ExecuteNonQuery(cmd);

					// The flag is cleared only when a row matched; if no Road row has this RoadID,
					// the object stays modified.
					if(rowCount > 0)
						modifiedField = false;
                }
			}
		}
		

		/// <summary>
		/// Marks the object modified after the delete whatever the result, so it no longer counts
		/// as matching a stored row.
		/// </summary>
		public bool DeleteFromDB(DBConnection dbConnection)
		{
			bool result = DeleteFromDB(dbConnection, roadIDField);
			modifiedField = true;
			return result;
		}
				
		/// <summary>
		/// A key of zero or less skips the query and returns false, so an unsaved object (RoadID 0)
		/// never issues a DELETE. Returns true when at least one row was removed.
		/// </summary>
		public static bool DeleteFromDB(DBConnection dbConnection, int roadID)
		{
			int rowCount = 0;
			if (roadID > 0)
			{
				using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
				{
					if (dbConnection.Transaction != null)
						cmd.Transaction = dbConnection.Transaction;
					cmd.CommandText = "DELETE FROM Road WHERE RoadID = " + roadID.ToString();
					rowCount = SqlCeCommandTool.ExecuteNonQuery(cmd);
				}
			}
			return rowCount > 0;
		}
		
		/// <summary>
		/// A null searchCondition deletes every row in Road; the return value is the number of rows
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
					cmd.CommandText = "DELETE FROM Road";
				else
					cmd.CommandText = "DELETE FROM Road WHERE " + searchCondition;
				rowCount = SqlCeCommandTool.ExecuteNonQuery(cmd);
			}
			
			return rowCount;
		}
		
		#endregion
    }
}
