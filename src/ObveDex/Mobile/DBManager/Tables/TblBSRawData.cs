/*
 * Maps rows of the BSRawData table to TblBSRawData objects and runs the SQL Server Compact
 * commands that read, count, insert, update and delete those rows. Each instance keeps one row in
 * private fields and a Modified flag. The property setters raise the flag on any change, and the
 * flag is cleared when a row has been loaded or written. Every command is created on the
 * SqlConnection of the DBConnection passed in and joins that connection's open transaction, if it
 * has one. Static search and delete methods take raw SQL fragments for the WHERE and ORDER BY
 * clauses.
 */
namespace ObveDex.Mobile.DBManager.Tables
{
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Collections.Generic;
    using ObveDex.Mobile.Common;

    /// <summary>
    /// Holds one BSRawData row. BSRawID is the key, and it is 0 until the row is loaded or
    /// inserted; the other members mirror the table's columns.
    /// </summary>
    internal class TblBSRawData
	{
		#region Property(Field)

        /// <summary>
        /// Tells whether the in-memory values differ from what was last loaded or written.
        /// UpdateToDB only touches the database while this is true. The setter assigns the flag
        /// directly with no check, so callers can force or skip the next update.
        /// </summary>
        public bool Modified
        {
            get { return modifiedField; }
            set { modifiedField = value; }
        }
        private bool modifiedField;

		/// <summary>
		/// Only code in this assembly can set the key. AddToDB and ReadFromDB write the backing
		/// field directly, so the flag logic here does not run for them.
		/// </summary>
		public int BSRawID
		{
			get { return bSRawIDField; }
			internal set
			{
				// Assigning the value already held leaves Modified unchanged, so a caller that
				// writes back identical values does not trigger an UPDATE. Every setter below
				// follows the same rule.
				if (bSRawIDField != value)
				{
					bSRawIDField = value;
					modifiedField = true;
				}
			}
		}
		private int bSRawIDField;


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
		private int pointIDField;


		/// <summary>
		/// Distance, Angle, Temperature and Pressure values can be empty. A value whose HasValue is
		/// false is stored as a database NULL, and a NULL column is read back as the type's
		/// DataEmpty.
		/// </summary>
		public ObveDex.Mobile.Common.Distance SD
		{
			get { return sDField; }
			set
			{
				if (sDField != value)
				{
					sDField = value;
					modifiedField = true;
				}
			}
		}
		private ObveDex.Mobile.Common.Distance sDField;


		public ObveDex.Mobile.Common.Angle HA
		{
			get { return hAField; }
			set
			{
				if (hAField != value)
				{
					hAField = value;
					modifiedField = true;
				}
			}
		}
		private ObveDex.Mobile.Common.Angle hAField;


		public ObveDex.Mobile.Common.Angle VA
		{
			get { return vAField; }
			set
			{
				if (vAField != value)
				{
					vAField = value;
					modifiedField = true;
				}
			}
		}
		private ObveDex.Mobile.Common.Angle vAField;


		public ObveDex.Mobile.Common.Distance Ht
		{
			get { return htField; }
			set
			{
				if (htField != value)
				{
					htField = value;
					modifiedField = true;
				}
			}
		}
		private ObveDex.Mobile.Common.Distance htField;


		public ObveDex.Mobile.Common.Distance PrismConst
		{
			get { return prismConstField; }
			set
			{
				if (prismConstField != value)
				{
					prismConstField = value;
					modifiedField = true;
				}
			}
		}
		private ObveDex.Mobile.Common.Distance prismConstField;


		public ObveDex.Mobile.Common.Temperature Temperature
		{
			get { return temperatureField; }
			set
			{
				if (temperatureField != value)
				{
					temperatureField = value;
					modifiedField = true;
				}
			}
		}
		private ObveDex.Mobile.Common.Temperature temperatureField;


		public ObveDex.Mobile.Common.Pressure Pressure
		{
			get { return pressureField; }
			set
			{
				if (pressureField != value)
				{
					pressureField = value;
					modifiedField = true;
				}
			}
		}
		private ObveDex.Mobile.Common.Pressure pressureField;


        /// <summary>
        /// PPM is a plain nullable double rather than one of the measurement types, so null here
        /// plays the role DataEmpty plays for the other fields.
        /// </summary>
        public double? PPM
        {
            get { return ppmField; }
            set
            {
                if (ppmField != value)
                {
                    ppmField = value;
                    modifiedField = true;
                }
            }
        }
        private double? ppmField;


		/// <summary>
		/// No check is made when this is set. The constructor's default is what gets inserted if a
		/// caller never sets it.
		/// </summary>
		public System.DateTime MsrDate
		{
			get { return msrDateField; }
			set
			{
				if (msrDateField != value)
				{
					msrDateField = value;
					modifiedField = true;
				}
			}
		}
		private System.DateTime msrDateField;


		public int StationID
		{
			get { return stationIDField; }
			set
			{
				if (stationIDField != value)
				{
					stationIDField = value;
					modifiedField = true;
				}
			}
		}
		private int stationIDField;


		public int Accuracy
		{
			get { return accuracyField; }
			set
			{
				if (accuracyField != value)
				{
					accuracyField = value;
					modifiedField = true;
				}
			}
		}
		private int accuracyField;

        public int TargetType
        {
            get { return targetTypeField; }
            set
            {
                if (targetTypeField != value)
                {
                    targetTypeField = value;
                    modifiedField = true;
                }
            }
        }
        private int targetTypeField;
        #endregion


		#region Constructor

		/// <summary>
		/// Marks the new object as modified because nothing has been saved yet. With key 0,
		/// DeleteFromDB does not touch the database until AddToDB has assigned a real key.
		/// </summary>
		public TblBSRawData()
		{
			bSRawIDField = 0;	// Default value setting for primary key.
			pointIDField = 0;
			sDField = Distance.DataEmpty;
			hAField = Angle.DataEmpty;
			vAField = Angle.DataEmpty;
			htField = Distance.DataEmpty;
            prismConstField = Distance.DataEmpty;
            temperatureField = Temperature.DataEmpty;
            pressureField = Pressure.DataEmpty;
            ppmField = null;
            msrDateField = new System.DateTime();	// Default value setting.
			stationIDField = 0;
			accuracyField = 0;
            targetTypeField = 0;
			modifiedField = true;
		}
		#endregion


		#region Read/Search functions

		/* Set a data from the 'reader' that is read the result of a query to the DB
		 */
		internal void ReadFromDB(SqlCeDataReader reader)
		{
			// Key, date and integer columns are cast without a DBNull check, so a NULL in any of
			// them makes the cast throw. Only the measurement columns and PPM may be NULL.
			bSRawIDField = (int)reader["BSRawID"];
			pointIDField = (int)reader["PointID"];
			// The column is unboxed as a double and converted to Distance implicitly. The column
			// must therefore hold a float; another numeric type would fail the unboxing cast.
			sDField = (reader["SD"] != System.DBNull.Value) ? (double)reader["SD"] : Distance.DataEmpty;
			hAField = (reader["HA"] != System.DBNull.Value) ? (double)reader["HA"] : Angle.DataEmpty;
			vAField = (reader["VA"] != System.DBNull.Value) ? (double)reader["VA"] : Angle.DataEmpty;
			htField = (reader["Ht"] != System.DBNull.Value) ? (double)reader["Ht"] : Distance.DataEmpty;
            prismConstField = (reader["PrismConst"] != System.DBNull.Value) ? (double)reader["PrismConst"] : Distance.DataEmpty;
            temperatureField = (reader["Temperature"] != System.DBNull.Value) ? (double)reader["Temperature"] : Temperature.DataEmpty;
            pressureField = (reader["Pressure"] != System.DBNull.Value) ? (double)reader["Pressure"] : Pressure.DataEmpty;
            // Any exception while reading PPM, not only a missing column, is swallowed and leaves
            // PPM null. Reading then goes on with the remaining columns.
            try 
            {
                ppmField = (reader["PPM"] != System.DBNull.Value) ? (double)reader["PPM"] : new double?();
            }
            catch(System.Exception)
            {
                //TPG에서 BSResuls를 이용하다가 PPM 항목이 없는 예전 버전 TPG(BSResults 포맷이 달라름)에서
                //TPG_Pn.sdf를 읽을 경우 BSResults 테이블에 PPM 항목이 없어서 오류가 발생하는 경우가 있음.
                ppmField = null;
            }
            msrDateField = (System.DateTime)reader["MsrDate"];
			stationIDField = (int)reader["StationID"];
			accuracyField = (int)reader["Accuracy"];
            targetTypeField = (int)reader["TargetType"];
			// Runs last, so the object counts as clean only after every column has been copied. If
			// a cast above throws, the flag keeps its earlier value.
			modifiedField = false;
		}

		
		/* Read a data corresponding to BSRawID from the DB
		 */
		public static TblBSRawData ReadFromDB(DBConnection dbConnection, int bSRawID)
		{
			// Stays null when no row has the given key, so callers must check for null.
			TblBSRawData data = null;

			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				// Joins the connection's open transaction so the query sees rows written earlier
				// in that same transaction. Every other method here repeats this step.
				if(dbConnection.Transaction != null)
				{
					command.Transaction = dbConnection.Transaction;
				}
				// The key is an int and is formatted into the SQL text, not passed as a parameter.
				command.CommandText = "SELECT * FROM BSRawData WHERE BSRawID = " + bSRawID.ToString();

				using(SqlCeDataReader reader = ObveDex.Mobile.DBManager.SqlCeCommandTool.ExecuteReader(command))
				{
					// Only the first row is read. Because BSRawID is the key, at most one row is
					// expected.
					if(reader.Read())
					{
						data = new TblBSRawData();
						data.ReadFromDB(reader);
					}
				}
			}

			return data;
		}



		/* Search data matching to 'searchCondition' and than set each data to a List.
		 */
		public static List<TblBSRawData> SearchDB(
			DBConnection dbConnection, string searchCondition, string orderCondition)
		{
			// Returns an empty list, never null, when nothing matches.
			List<TblBSRawData> dataList = new List<TblBSRawData>();
			
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if(dbConnection.Transaction != null)
				{
					command.Transaction = dbConnection.Transaction;
				}
				// searchCondition and orderCondition are inserted as raw SQL. For example,
				// "PointID = 3" and "MsrDate DESC" give SELECT * FROM BSRawData WHERE PointID = 3
				// ORDER BY MsrDate DESC. A null condition selects every row.
				if(searchCondition != null)
				{
					command.CommandText = "SELECT * FROM BSRawData WHERE " + searchCondition;
				}
				else
				{
					command.CommandText = "SELECT * FROM BSRawData";
				}
				if(orderCondition != null)
				{
					command.CommandText += " ORDER BY " + orderCondition;
				}

				using(SqlCeDataReader reader = ObveDex.Mobile.DBManager.SqlCeCommandTool.ExecuteReader(command))
				{
					while(reader.Read())
					{
						TblBSRawData data = new TblBSRawData();
						data.ReadFromDB(reader);
						dataList.Add(data);
					}
				}
			}

			return dataList;
		}



		/* Search primarykey matching to 'searchCondition' and than set each primarykey to a List.
		 */
		public static List<int> GetPrimarykeyList(
			DBConnection dbConnection, string searchCondition, bool desc)
		{
			// Reads only the key column, which is cheaper than SearchDB when a caller needs the
			// ids and will load rows later with ReadFromDB.
			List<int> primarykeyList = new List<int>();

			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if(dbConnection.Transaction != null)
				{
					command.Transaction = dbConnection.Transaction;
				}
				if(searchCondition != null)
				{
					// Keys always come back sorted by BSRawID. The caller cannot choose another
					// order, only the direction.
					command.CommandText = "SELECT BSRawID FROM BSRawData WHERE " + searchCondition + " ORDER BY BSRawID";
				}
				else
				{
					command.CommandText = "SELECT BSRawID FROM BSRawData ORDER BY BSRawID";
				}
				// " DESC" is added after ORDER BY BSRawID. With "StationID = 2" and desc true, the
				// text ends in WHERE StationID = 2 ORDER BY BSRawID DESC.
				if(desc == true)
				{
					command.CommandText += " DESC";
				}

				using(SqlCeDataReader reader = ObveDex.Mobile.DBManager.SqlCeCommandTool.ExecuteReader(command))
				{
					while(reader.Read())
					{
						// The key is read by position, because it is the only selected column.
						primarykeyList.Add((int)reader[0]);
					}
				}
			}
			
			return primarykeyList;
		}



		/* Return the count of the searching result.
		 */
		public static int Count(DBConnection dbConnection, string searchCondition)
		{
			// A null searchCondition counts every row in the table.
			int count = 0;

			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if(dbConnection.Transaction != null)
				{
					command.Transaction = dbConnection.Transaction;
				}
				if(searchCondition != null)
				{
					command.CommandText = "SELECT COUNT(*) FROM BSRawData WHERE " + searchCondition;
				}
				else
				{
					command.CommandText = "SELECT COUNT(*) FROM BSRawData";
				}
				
				// The scalar result is unboxed straight to int, so it relies on the provider
				// returning COUNT(*) as an Int32.
				count = (int)command.ExecuteScalar();
			}

			return count;
		}
		#endregion


		#region Add/Modify/Delete functions

		/* Add a data to the DB.
		 */
		public void AddToDB(DBConnection dbConnection)
		{
			// Wraps this object in a one-item list so single and batch inserts share one path.
			// This object's key and Modified flag are updated by that path.
			List<TblBSRawData> list = new List<TblBSRawData>(1);
			list.Add(this);

			AddToDB(dbConnection, list);
		}


        /* Add a data to the DB.
         */
        public static void AddToDB(DBConnection dbConnection, List<TblBSRawData> list)
        {
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }
                // BSRawID is left out of the column list. The key is read back after each insert
                // instead of coming from the object.
                command.CommandText = "INSERT INTO BSRawData (PointID, SD, HA, VA, Ht, PrismConst, Temperature, Pressure, PPM, MsrDate, StationID, Accuracy, TargetType) "
                                    + "VALUES (@PointID, @SD, @HA, @VA, @Ht, @PrismConst, @Temperature, @Pressure, @PPM, @MsrDate, @StationID, @Accuracy, @TargetType)";

                // Parameters are declared once with fixed types, and the command is prepared
                // before the loop. Each list item then only changes parameter values and reuses
                // the same prepared statement.
                command.Parameters.Clear();
                command.Parameters.Add(new SqlCeParameter("@PointID", SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@SD", SqlDbType.Float));
                command.Parameters["@SD"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@HA", SqlDbType.Float));
                command.Parameters["@HA"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@VA", SqlDbType.Float));
                command.Parameters["@VA"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@Ht", SqlDbType.Float));
                command.Parameters["@Ht"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@PrismConst", SqlDbType.Float));
                command.Parameters["@PrismConst"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@Temperature", SqlDbType.Float));
                command.Parameters["@Temperature"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@Pressure", SqlDbType.Float));
                command.Parameters["@Pressure"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@PPM", SqlDbType.Float));
                command.Parameters["@PPM"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@MsrDate", SqlDbType.DateTime));
                command.Parameters.Add(new SqlCeParameter("@StationID", SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@Accuracy", SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@TargetType", SqlDbType.Int));
                command.Prepare();

                // Each item is inserted by its own ExecuteNonQuery call. If one fails, the items
                // before it have already been inserted and updated in memory. Whether those
                // inserts are undone depends on the caller's transaction. An empty list runs no
                // insert.
                foreach (TblBSRawData data in list)
                {
                    command.Parameters["@PointID"].Value = data.pointIDField;
                    // Empty measurement values are sent as DBNull so the column is stored as NULL.
                    // ReadFromDB turns NULL back into DataEmpty.
                    if (data.sDField.HasValue)
                    {
                        command.Parameters["@SD"].Value = data.sDField;
                    }
                    else
                    {
                        command.Parameters["@SD"].Value = System.DBNull.Value;
                    }
                    if (data.hAField.HasValue)
                    {
                        command.Parameters["@HA"].Value = data.hAField;
                    }
                    else
                    {
                        command.Parameters["@HA"].Value = System.DBNull.Value;
                    }
                    if (data.vAField.HasValue)
                    {
                        command.Parameters["@VA"].Value = data.vAField;
                    }
                    else
                    {
                        command.Parameters["@VA"].Value = System.DBNull.Value;
                    }
                    if (data.htField.HasValue)
                    {
                        command.Parameters["@Ht"].Value = data.htField;
                    }
                    else
                    {
                        command.Parameters["@Ht"].Value = System.DBNull.Value;
                    }
                    if (data.prismConstField.HasValue)
                    {
                        command.Parameters["@PrismConst"].Value = data.prismConstField;
                    }
                    else
                    {
                        command.Parameters["@PrismConst"].Value = System.DBNull.Value;
                    }
                    if (data.temperatureField.HasValue)
                    {
                        command.Parameters["@Temperature"].Value = data.temperatureField;
                    }
                    else
                    {
                        command.Parameters["@Temperature"].Value = System.DBNull.Value;
                    }
                    if (data.pressureField.HasValue)
                    {
                        command.Parameters["@Pressure"].Value = data.pressureField;
                    }
                    else
                    {
                        command.Parameters["@Pressure"].Value = System.DBNull.Value;
                    }
                    if (data.ppmField.HasValue)
                    {
                        command.Parameters["@PPM"].Value = data.ppmField;
                    }
                    else
                    {
                        command.Parameters["@PPM"].Value = System.DBNull.Value;
                    }
                    command.Parameters["@MsrDate"].Value = data.msrDateField;
                    command.Parameters["@StationID"].Value = data.stationIDField;
                    command.Parameters["@Accuracy"].Value = data.accuracyField;
                    command.Parameters["@TargetType"].Value = data.targetTypeField;

                    ObveDex.Mobile.DBManager.SqlCeCommandTool.ExecuteNonQuery(command);

                    // Must run right after this item's insert and before the next one, so each
                    // object gets the key read back from that insert on the same connection.
                    data.bSRawIDField = DBEngine.GetLastIndentity(dbConnection);

                    // The new row now matches memory, so a following UpdateToDB does nothing until
                    // a property changes.
                    data.modifiedField = false;
                }
            }
        }




		/* Modify a data in the DB.(Treat the value of primary key as key)
		 */
		public void UpdateToDB(DBConnection dbConnection)
		{
			// A clean object issues no command at all.
			if(modifiedField == true)	// Update DB when the data modified
			{
				using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
				{
					if(dbConnection.Transaction != null)
					{
						command.Transaction = dbConnection.Transaction;
					}
					command.CommandText = "UPDATE BSRawData "
                                        + "SET PointID = @PointID, SD = @SD, HA = @HA, VA = @VA, Ht = @Ht, "
                                        + "PrismConst = @PrismConst, Temperature = @Temperature, Pressure = @Pressure, PPM = @PPM, MsrDate = @MsrDate, StationID = @StationID, Accuracy = @Accuracy, TargetType = @TargetType "
                                        + "WHERE BSRawID = @BSRawID";

					command.Parameters.Clear();
					// The key goes in as a parameter because the WHERE clause uses it. Every other
					// column is rewritten in full, not just the changed ones.
					command.Parameters.Add(new SqlCeParameter("@BSRawID", SqlDbType.Int));
					command.Parameters.Add(new SqlCeParameter("@PointID", SqlDbType.Int));
					command.Parameters.Add(new SqlCeParameter("@SD", SqlDbType.Float));
					command.Parameters["@SD"].IsNullable = true;
					command.Parameters.Add(new SqlCeParameter("@HA", SqlDbType.Float));
					command.Parameters["@HA"].IsNullable = true;
					command.Parameters.Add(new SqlCeParameter("@VA", SqlDbType.Float));
					command.Parameters["@VA"].IsNullable = true;
					command.Parameters.Add(new SqlCeParameter("@Ht", SqlDbType.Float));
					command.Parameters["@Ht"].IsNullable = true;
					command.Parameters.Add(new SqlCeParameter("@PrismConst", SqlDbType.Float));
					command.Parameters["@PrismConst"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@Temperature", SqlDbType.Float));
                    command.Parameters["@Temperature"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@Pressure", SqlDbType.Float));
                    command.Parameters["@Pressure"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@PPM", SqlDbType.Float));
                    command.Parameters["@PPM"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@MsrDate", SqlDbType.DateTime));
					command.Parameters.Add(new SqlCeParameter("@StationID", SqlDbType.Int));
					command.Parameters.Add(new SqlCeParameter("@Accuracy", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@TargetType", SqlDbType.Int));
					command.Prepare();

					command.Parameters["@BSRawID"].Value = bSRawIDField;
					command.Parameters["@PointID"].Value = pointIDField;
					if(sDField.HasValue)
					{
						command.Parameters["@SD"].Value = sDField;
					}
					else
					{
						command.Parameters["@SD"].Value = System.DBNull.Value;
					}
					if(hAField.HasValue)
					{
						command.Parameters["@HA"].Value = hAField;
					}
					else
					{
						command.Parameters["@HA"].Value = System.DBNull.Value;
					}
					if(vAField.HasValue)
					{
						command.Parameters["@VA"].Value = vAField;
					}
					else
					{
						command.Parameters["@VA"].Value = System.DBNull.Value;
					}
					if(htField.HasValue)
					{
						command.Parameters["@Ht"].Value = htField;
					}
					else
					{
						command.Parameters["@Ht"].Value = System.DBNull.Value;
					}
					if(prismConstField.HasValue)
					{
						command.Parameters["@PrismConst"].Value = prismConstField;
					}
					else
					{
						command.Parameters["@PrismConst"].Value = System.DBNull.Value;
					}
                    if (temperatureField.HasValue)
                    {
                        command.Parameters["@Temperature"].Value = temperatureField;
                    }
                    else
                    {
                        command.Parameters["@Temperature"].Value = System.DBNull.Value;
                    }
                    if (pressureField.HasValue)
                    {
                        command.Parameters["@Pressure"].Value = pressureField;
                    }
                    else
                    {
                        command.Parameters["@Pressure"].Value = System.DBNull.Value;
                    }
                    if (ppmField.HasValue)
                    {
                        command.Parameters["@PPM"].Value = ppmField;
                    }
                    else
                    {
                        command.Parameters["@PPM"].Value = System.DBNull.Value;
                    }
                    command.Parameters["@MsrDate"].Value = msrDateField;
					command.Parameters["@StationID"].Value = stationIDField;
					command.Parameters["@Accuracy"].Value = accuracyField;
					command.Parameters["@TargetType"].Value = targetTypeField;

					// The flag is cleared only if a row was affected. If no row has this BSRawID,
					// for example an object never inserted with key 0, it stays modified and
					// nothing is written.
					if (ObveDex.Mobile.DBManager.SqlCeCommandTool.ExecuteNonQuery(command) > 0)
					{
						modifiedField = false;
					}
				}
			}
		}



		/* Delete the data of BSRawID in the DB.
		 */
		public bool DeleteFromDB(DBConnection dbConnection)
		{
			// Delegates to the key-based overload, so an object with key 0 returns false without
			// running any SQL.
			bool result = DeleteFromDB(dbConnection, this.bSRawIDField);
			// The object is marked modified whether or not the delete succeeded. Its in-memory key
			// is kept, so it no longer counts as matching a stored row.
			modifiedField = true;

			return result;	// Success or failure
		}

		public static bool DeleteFromDB(DBConnection dbConnection, int bSRawID)
		{
			int count = 0;
			// Keys of zero or below are taken to mean no stored row. The method skips the database
			// and reports failure.
			if(bSRawID > 0)
			{
				using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
				{
					if(dbConnection.Transaction != null)
					{
						command.Transaction = dbConnection.Transaction;
					}
					command.CommandText = "DELETE FROM BSRawData WHERE BSRawID = " + bSRawID.ToString();
					count = ObveDex.Mobile.DBManager.SqlCeCommandTool.ExecuteNonQuery(command);
				}
			}

			// True when at least one row was deleted.
			return (count > 0)? true : false;	// Success or failure
		}


		/* Delete the data in the DB that mathches to searchCondition.
		 */
		public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
		{
			int count = 0;

			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if(dbConnection.Transaction != null)
				{
					command.Transaction = dbConnection.Transaction;
				}
				// With a null searchCondition the DELETE has no WHERE clause and removes every row
				// in BSRawData.
				if(searchCondition != null)
				{
					command.CommandText = "DELETE FROM BSRawData WHERE " + searchCondition;
				}
				else
				{
					command.CommandText = "DELETE FROM BSRawData";
				}
				
				// Returns the number of rows deleted. Zero means nothing matched, not an error.
				count = ObveDex.Mobile.DBManager.SqlCeCommandTool.ExecuteNonQuery(command);
			}

			return count;
		}
		#endregion
	}
}
