/*
 * Maps one row of the PI table in a SQL Server Compact database to an object and back. Every
 * property setter sets a shared modified flag when the value changes, ReadFromDB and AddToDB clear
 * it, and UpdateToDB writes only while it is set. Static methods read, search, count, list keys
 * and delete rows. The instance methods wrap the static ones. Every command joins the connection's
 * open transaction when there is one, so a caller can group several calls and commit or roll back
 * together.
 */
#pragma warning disable 1591

namespace ObveDex.Mobile.DBManager.Tables
{
	using System;
	using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlServerCe;
    using ObveDex.Mobile.Common;
    internal class TblPI
	{
		/// <summary>
		/// Dirty flag shared by all setters and the database methods: true means the object holds
		/// values not yet written, and UpdateToDB does nothing while it is false.
		/// </summary>
		private bool modifiedField;
		
		/// <summary>
		/// Primary key of the row. AddToDB inserts it as given, so the caller must assign it before
		/// inserting.
		/// </summary>
		private int pI_IDField;
		
		private int horizontalIDField;
		
		private IPType iPTypeField;
		
		/// <summary>
		/// The nullable fields hold a database NULL as no value, and the write methods send DBNull
		/// for them.
		/// </summary>
		private Nullable<DirectionType> directionField;
		
		private Nullable<double> a1Field;
		
		/// <summary>
		/// Distance and Angle fields use DataEmpty when there is no value; the write methods send
		/// DBNull whenever HasValue is false.
		/// </summary>
		private Distance rField;
		
	    private Nullable<double> a2Field;

	    private Angle iAField;
			
		private Distance distanceField;

        /// <summary>
        /// Integer read from the Attributes column. It becomes 0 when that column is NULL or cannot
        /// be read.
        /// </summary>
        private int attributesField;
        #region properties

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
				
		public int PI_ID
		{
			get
			{
				return this.pI_IDField;
			}
			set
			{
				// Each setter compares before assigning, so writing back the current value leaves
				// the flag as it was: setting PI_ID from 5 to 5 does not mark the object dirty.
				if ((this.pI_IDField != value))
				{
					this.pI_IDField = value;
					this.modifiedField = true;
				}
			}
		}
				
		public int HorizontalID
		{
			get
			{
				return this.horizontalIDField;
			}
			set
			{
				if ((this.horizontalIDField != value))
				{
					this.horizontalIDField = value;
					this.modifiedField = true;
				}
			}
		}
				
		public IPType IPType
		{
			get
			{
				return this.iPTypeField;
			}
			set
			{
				if ((this.iPTypeField != value))
				{
					this.iPTypeField = value;
					this.modifiedField = true;
				}
			}
		}
				
		public Nullable<DirectionType> Direction
		{
			get
			{
				return this.directionField;
			}
			set
			{
				if ((this.directionField != value))
				{
					this.directionField = value;
					this.modifiedField = true;
				}
			}
		}
				
		public Nullable<double> A1
		{
			get
			{
				return this.a1Field;
			}
			set
			{
				if ((this.a1Field != value))
				{
					this.a1Field = value;
					this.modifiedField = true;
				}
			}
		}
				
		public Distance R
		{
			get
			{
				return this.rField;
			}
			set
			{
				if ((this.rField != value))
				{
					this.rField = value;
					this.modifiedField = true;
				}
			}
		}
				
		public Nullable<double> A2
		{
			get
			{
				return this.a2Field;
			}
			set
			{
				if ((this.a2Field != value))
				{
					this.a2Field = value;
					this.modifiedField = true;
				}
			}
		}
				
		public Angle IA
		{
			get
			{
				return this.iAField;
			}
			set
			{
				if ((this.iAField != value))
				{
					this.iAField = value;
					this.modifiedField = true;
				}
			}
		}
				
		public Distance Distance
		{
			get
			{
				return this.distanceField;
			}
			set
			{
				if ((this.distanceField != value))
				{
					this.distanceField = value;
					this.modifiedField = true;
				}
			}
		}

        public int Attributes
        {
            get
            {
                return this.attributesField;
            }
            set
            {
                if ((this.attributesField != value))
                {
                    this.attributesField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// Starts a new object as modified, so UpdateToDB on it would try to write even though no
        /// field has been set. IPType defaults to Normal, and every optional value starts empty.
        /// </summary>
        public TblPI()
		{
			this.pI_IDField = 0;
			this.horizontalIDField = 0;
			this.iPTypeField = IPType.Normal;
			this.directionField = new Nullable<DirectionType>();
			this.a1Field = new Nullable<double>();
			this.rField = Distance.DataEmpty;
			this.a2Field = new Nullable<double>();
			this.iAField = Angle.DataEmpty;
			this.distanceField = Distance.DataEmpty;
            this.attributesField = 0;
            this.modifiedField = true;
        }
		#endregion properties

		/// <summary>
		/// Fills the fields from the reader's current row by column name, so the query must return
		/// these columns. Reading rows from the database leaves the object unmodified afterward.
		/// </summary>
		internal void ReadFromDB(SqlCeDataReader reader)
		{
			this.pI_IDField = (int)reader["PI_ID"];
			this.horizontalIDField = (int)reader["HorizontalID"];
			this.iPTypeField = (IPType)reader["IPType"];
			// A NULL column becomes an empty nullable; otherwise the stored value is cast to the
			// field's type.
			this.directionField = (reader["Direction"] != DBNull.Value ? (DirectionType)reader["Direction"] : null);
			this.a1Field = (reader["A1"] != DBNull.Value ? (double)reader["A1"] : null);
			// A NULL R becomes Distance.DataEmpty; otherwise the double is converted, so 12.5 in
			// the row becomes (Distance)12.5.
			this.rField = (Distance)(reader["R"] == DBNull.Value ? (double)Distance.DataEmpty : (double)reader["R"]);
			this.a2Field = (reader["A2"] != DBNull.Value ? (double)reader["A2"] : null);
			this.iAField = (Angle)(reader["IA"] == DBNull.Value ? (double)Angle.DataEmpty : (double)reader["IA"]);
			this.distanceField = (Distance)(reader["Distance"] == DBNull.Value ? (double)Distance.DataEmpty : (double)reader["Distance"]);

            // Any failure reading Attributes, such as the column not being in the result or
            // holding a non-int, gives 0 instead of an exception.
            try
            {
                this.attributesField = (reader["Attributes"] == DBNull.Value ? 0 : (int)reader["Attributes"]);
            }
            catch
            {
                this.attributesField = 0;
            }

            // Cleared last, because ReadFromDB fills the fields directly and never goes through
            // the setters.
            this.modifiedField = false;
		}

		/// <summary>
		/// Returns null when no row has this key. If several rows match, only the first one read is
		/// used.
		/// </summary>
		public static TblPI ReadFromDB(DBConnection dbConnection, int pI_ID)
		{
			TblPI result = null;

	        using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
	        {
		        // Joins the connection's current transaction so the read sees rows written earlier
		        // in it and not yet committed.
		        if (dbConnection.Transaction != null)
		        {
			        command.Transaction = dbConnection.Transaction;
		        }
					
		        command.CommandText = "SELECT * FROM PI WHERE PI_ID = " + pI_ID.ToString();
		        using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
		        {
			        if (reader.Read())
			        {
				        result = new TblPI();
				        result.ReadFromDB(reader);
			        }
		        }
	        }

	        return result;
		}

		/// <summary>
		/// Returns one object per matching row, in database order unless orderCondition is given.
		/// searchCondition and orderCondition are SQL text placed verbatim after WHERE and ORDER
		/// BY, and null omits either clause. An empty result gives an empty list, not null.
		/// </summary>
		public static List<TblPI> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
        {
            List<TblPI> result = new List<TblPI>();

	        using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
	        {
		        if (dbConnection.Transaction != null)
		        {
			        command.Transaction = dbConnection.Transaction;
		        }
					
		        if (searchCondition == null)
		        {
			        command.CommandText = "SELECT * FROM PI";
		        }
		        else
		        {
			        command.CommandText = "SELECT * FROM PI WHERE " + searchCondition;
		        }

		        if (orderCondition != null)
		        {
			        command.CommandText += " ORDER BY " + orderCondition;
		        }

		        using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
		        {
			        while (reader.Read())
			        {
				        TblPI item = new TblPI();
				        item.ReadFromDB(reader);
				        result.Add(item);
			        }
		        }
	        }

	        return result;
		}

		/// <summary>
		/// Returns only keys, always sorted by PI_ID. With searchCondition "HorizontalID = 3" and
		/// desc true the query becomes "SELECT PI_ID FROM PI WHERE HorizontalID = 3 ORDER BY PI_ID
		/// DESC".
		/// </summary>
		public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
        {
            List<int> result = new List<int>();

	        using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
	        {
		        if (dbConnection.Transaction != null)
		        {
			        command.Transaction = dbConnection.Transaction;
		        }
					
		        if (searchCondition == null)
		        {
			        command.CommandText = "SELECT PI_ID FROM PI ORDER BY PI_ID";
		        }
		        else
		        {
			        command.CommandText = "SELECT PI_ID FROM PI WHERE " + searchCondition + " ORDER BY PI_ID";
		        }
	
		        // DESC is appended after the ORDER BY clause built above. It would not work if
		        // that clause were removed.
		        if (desc)
		        {
			        command.CommandText += " DESC";
		        }

		        using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
		        {
			        while (reader.Read())
			        {
				        result.Add((int)reader[0]);
			        }
		        }
	        }

	        return result;
		}

		/// <summary>
		/// A null searchCondition counts all rows in PI. The scalar result is cast straight to int.
		/// </summary>
		public static int Count(DBConnection dbConnection, string searchCondition)
		{
			int result = 0;

	        using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
	        {
				if (dbConnection.Transaction != null)
				{
					command.Transaction = dbConnection.Transaction;
				}
					
		        if (searchCondition == null)
		        {
			        command.CommandText = "SELECT COUNT(*) FROM PI";
		        }
		        else
		        {
			        command.CommandText = "SELECT COUNT(*) FROM PI WHERE " + searchCondition;
		        }

		        result = (int)command.ExecuteScalar();
	        }

	        return result;
		}

		#region AddToDB
		/// <summary>
		/// Wraps this object in a one-item list so single inserts and batch inserts share one code
		/// path.
		/// </summary>
		public void AddToDB(DBConnection dbConnection)
		{
			List<TblPI> list = new List<TblPI>(1);
			list.Add(this);
			AddToDB(dbConnection, list);
		}

		/// <summary>
		/// Builds and prepares one parameterized INSERT, then reuses it for each item by changing
		/// only the parameter values. The items are not checked against the modified flag. If one
		/// insert throws, the items before it are already inserted and unflagged, unless the
		/// caller's transaction is rolled back.
		/// </summary>
		public static void AddToDB(DBConnection dbConnection, List<TblPI> list)
		{
	        using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
	        {
				if (dbConnection.Transaction != null)
				{
					command.Transaction = dbConnection.Transaction;
				}
					
				command.CommandText = "INSERT INTO PI (PI_ID, HorizontalID, IPType, Direction, A1, R, A2, IA, Distance, Attributes) "
					+ "VALUES (@PI_ID, @HorizontalID, @IPType, @Direction, @A1, @R, @A2, @IA, @Distance, @Attributes)";
				// The parameter names and types must match the placeholders in CommandText before
				// Prepare is called.
				command.Parameters.Clear();
				command.Parameters.Add(new SqlCeParameter("@PI_ID", SqlDbType.Int));
				command.Parameters.Add(new SqlCeParameter("@HorizontalID", SqlDbType.Int));
				command.Parameters.Add(new SqlCeParameter("@IPType", SqlDbType.Int));
				command.Parameters.Add(new SqlCeParameter("@Direction", SqlDbType.Int));
				command.Parameters["@Direction"].IsNullable = true;
				command.Parameters.Add(new SqlCeParameter("@A1", SqlDbType.Float));
				command.Parameters["@A1"].IsNullable = true;
				command.Parameters.Add(new SqlCeParameter("@R", SqlDbType.Float));
				command.Parameters["@R"].IsNullable = true;
				command.Parameters.Add(new SqlCeParameter("@A2", SqlDbType.Float));
				command.Parameters["@A2"].IsNullable = true;
			    command.Parameters.Add(new SqlCeParameter("@IA", SqlDbType.Float));
			    command.Parameters["@IA"].IsNullable = true;
				command.Parameters.Add(new SqlCeParameter("@Distance", SqlDbType.Float));
				command.Parameters["@Distance"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@Attributes", SqlDbType.Int));
                command.Parameters["@Attributes"].IsNullable = true;
                command.Prepare();
					
				foreach (TblPI item in list)
				{
					command.Parameters["@PI_ID"].Value = item.pI_IDField;
					command.Parameters["@HorizontalID"].Value = item.horizontalIDField;
					command.Parameters["@IPType"].Value = item.iPTypeField;
					// Empty values go out as DBNull; a nullable with a value is boxed as its
					// underlying value.
					if (item.directionField.HasValue)
						command.Parameters["@Direction"].Value = item.directionField;
					else
						command.Parameters["@Direction"].Value = DBNull.Value;
					if (item.a1Field.HasValue)
						command.Parameters["@A1"].Value = item.a1Field;
					else
						command.Parameters["@A1"].Value = DBNull.Value;
					if (item.rField.HasValue)
						command.Parameters["@R"].Value = item.rField;
					else
						command.Parameters["@R"].Value = DBNull.Value;
					if (item.a2Field.HasValue)
						command.Parameters["@A2"].Value = item.a2Field;
					else
						command.Parameters["@A2"].Value = DBNull.Value;
					if (item.iAField.HasValue)
						command.Parameters["@IA"].Value = item.iAField;
					else
						command.Parameters["@IA"].Value = DBNull.Value;
					if (item.distanceField.HasValue)
						command.Parameters["@Distance"].Value = item.distanceField;
					else
						command.Parameters["@Distance"].Value = DBNull.Value;
                    command.Parameters["@Attributes"].Value = item.attributesField;
                    SqlCeCommandTool.ExecuteNonQuery(command);

					// Cleared only after that item's insert has returned, so an item whose insert
					// threw stays marked modified.
					item.modifiedField = false;
				}
	        }
		}
		#endregion

		#region UpdateToDB
		/// <summary>
		/// Writes every column except the key to the row with this PI_ID, but only while the object
		/// is marked modified.
		/// </summary>
		public void UpdateToDB(DBConnection dbConnection)
        {
            if (this.modifiedField)
            {
                using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        command.Transaction = dbConnection.Transaction;
                    }

                    command.CommandText =
                        "UPDATE PI SET HorizontalID = @HorizontalID, IPType = @IPType, Direction = @Direction, "
                            + "A1 = @A1, R = @R, A2 = @A2, IA = @IA, Distance = @Distance, Attributes = @Attributes "
                            + "WHERE PI_ID = @PI_ID";
                    command.Parameters.Clear();
                    command.Parameters.Add(new SqlCeParameter("@PI_ID", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@HorizontalID", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@IPType", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@Direction", SqlDbType.Int));
                    command.Parameters["@Direction"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@A1", SqlDbType.Float));
                    command.Parameters["@A1"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@R", SqlDbType.Float));
                    command.Parameters["@R"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@A2", SqlDbType.Float));
                    command.Parameters["@A2"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@IA", SqlDbType.Float));
                    command.Parameters["@IA"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@Distance", SqlDbType.Float));
                    command.Parameters["@Distance"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@Attributes", SqlDbType.Int));
                    command.Parameters["@Attributes"].IsNullable = true;
                    command.Prepare();

                    command.Parameters["@PI_ID"].Value = this.pI_IDField;
                    command.Parameters["@HorizontalID"].Value = this.horizontalIDField;
                    command.Parameters["@IPType"].Value = this.iPTypeField;
                    if (this.directionField.HasValue)
                        command.Parameters["@Direction"].Value = this.directionField;
                    else
                        command.Parameters["@Direction"].Value = DBNull.Value;
                    if (this.a1Field.HasValue)
                        command.Parameters["@A1"].Value = this.a1Field;
                    else
                        command.Parameters["@A1"].Value = DBNull.Value;
                    if (this.rField.HasValue)
                        command.Parameters["@R"].Value = this.rField;
                    else
                        command.Parameters["@R"].Value = DBNull.Value;
                    if (this.a2Field.HasValue)
                        command.Parameters["@A2"].Value = this.a2Field;
                    else
                        command.Parameters["@A2"].Value = DBNull.Value;
                    if (this.iAField.HasValue)
                        command.Parameters["@IA"].Value = this.iAField;
                    else
                        command.Parameters["@IA"].Value = DBNull.Value;
                    if (this.distanceField.HasValue)
                        command.Parameters["@Distance"].Value = this.distanceField;
                    else
                        command.Parameters["@Distance"].Value = DBNull.Value;
                    command.Parameters["@Attributes"].Value = this.attributesField;

                    // The flag is cleared only if at least one row changed. When no row has this
                    // PI_ID the update affects nothing, and the object stays modified.
                    if (SqlCeCommandTool.ExecuteNonQuery(command) > 0)
                    {
                        this.modifiedField = false;
                    }
                }
            }
		}
		#endregion

		#region DeleteFromDB
		/// <summary>
		/// Marks the object modified whether or not a row was removed, so its in-memory values
		/// count as unsaved again.
		/// </summary>
		public bool DeleteFromDB(DBConnection dbConnection)
		{
			bool result = DeleteFromDB(dbConnection, this.pI_IDField);
			this.modifiedField = true;
			return result;
		}

		/// <summary>
		/// Keys of zero or less run no command and return false. Otherwise the result is true when
		/// at least one row was deleted.
		/// </summary>
		public static bool DeleteFromDB(DBConnection dbConnection, int pI_ID)
        {
			int ret = 0;

			if (pI_ID > 0)
			{
				using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
				{
					if (dbConnection.Transaction != null)
					{
						command.Transaction = dbConnection.Transaction;
					}

				    command.CommandText = "DELETE FROM PI WHERE PI_ID = " + pI_ID.ToString();
					ret = SqlCeCommandTool.ExecuteNonQuery(command);
				}
			}
			
			return (ret > 0);
        }

        /// <summary>
        /// searchCondition is SQL text placed after WHERE. A null condition deletes every row in
        /// PI. Returns the number of rows removed.
        /// </summary>
        public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
        {
            int result = 0;

            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }

                if (searchCondition == null)
                {
                    command.CommandText = "DELETE FROM PI";
                }
                else
                {
                    command.CommandText = "DELETE FROM PI WHERE " + searchCondition;
                }

                result = SqlCeCommandTool.ExecuteNonQuery(command);
            }

            return result;
        }
        #endregion
    }
}
#pragma warning restore 1591
