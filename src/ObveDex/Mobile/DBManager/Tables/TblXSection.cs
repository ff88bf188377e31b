/*
 * Maps one row of the XSection table of a SQL Server Compact database to an object with change
 * tracking, and holds the static and instance methods that read, search, count, insert, update and
 * delete those rows. Each property setter sets a shared modified flag only when the stored value
 * changes. ReadFromDB clears the flag, and so do AddToDB and a successful UpdateToDB. UpdateToDB
 * does nothing while the flag is clear. Every database method joins the connection's current
 * transaction when one is open, so a caller can group several of these calls and commit or roll
 * them back together.
 */
namespace ObveDex.Mobile.DBManager.Tables
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlServerCe;
    using ObveDex.Mobile.Common;

    // ===========================================================================
    //  Table structure definition

    internal class TblXSection
    {
        /// <summary>
        /// Dirty flag shared by every setter and the DB methods: the constructor sets it to true,
        /// and loading, inserting or a successful update clear it. UpdateToDB reads it to decide
        /// whether to write at all.
        /// </summary>
        private bool modifiedField;
        /// <summary>
        /// Primary key. AddToDB does not send it. It is filled from the database's last identity
        /// value after each insert, so a new, unsaved instance keeps 0 here.
        /// </summary>
        private int xSectionIDField;                          	// XSectionID
        private int xSectionsIDField;                          	// XSectionsID
        /// <summary>
        /// Starts as Distance.DataEmpty, not a zero distance, until a row is loaded or the property
        /// is set.
        /// </summary>
        private Distance cumulativeDistField;                  	// CumulativeDist
        private bool xSectChgField;                            	// XSectChg
        /// <summary>
        /// The second set of fields (XSectChg2 through XSectionName2) are all optional. ReadFromDB
        /// loads them as one group and falls back to null or an empty string when they can't be
        /// read.
        /// </summary>
        private int? xSectChg2Field;
        private bool controlSectField;                         	// ControlSect
        private int? controlSect2Field;
        private int attributesField;                           	// Attributes
        private Angle? directionAngleField;                    	// DirectionAngle
        private Angle? directionAngle2Field;
        private int? targetPntIDField;                         	// TargetPntID
        private int? targetPntID2Field;
        /// <summary>
        /// Both names start as an empty string rather than null. They only reach the database as
        /// NULL if a caller sets them to null explicitly.
        /// </summary>
        private string xSectionNameField;                      	// XSectionName
        private string xSectionName2Field;

        // ===========================================================================
        //  Property definition

        [Browsable(false)]
        public bool Modified
        {
            get { return modifiedField; }
            // Unlike the data setters, this one assigns without comparing. Setting it to true
            // forces the next UpdateToDB to write. Setting it to false makes UpdateToDB skip the
            // row even if values changed.
            set { modifiedField = value; }
        }

        /// <summary>
        ///  XSectionID
        /// </summary>
        public int XSectionID
        {
            get { return xSectionIDField; }
            // The setter is internal, so code outside this assembly can't re-key a row. Normally
            // the key comes from ReadFromDB or AddToDB, which write the field directly and bypass
            // this setter.
            internal set
            {
                // Only a real change marks the object dirty. For example, if the field is already
                // 5 and 5 is assigned, the flag stays as it was. Assigning 6 sets it to true.
                if (xSectionIDField != value)
                {
                    xSectionIDField = value;
                    modifiedField = true;
                }
            }
        }

        /// <summary>
        ///  XSectionsID
        /// </summary>
        public int XSectionsID
        {
            get { return xSectionsIDField; }
            set
            {
                if (xSectionsIDField != value)
                {
                    xSectionsIDField = value;
                    modifiedField = true;
                }
            }
        }

        /// <summary>
        ///  CumulativeDist
        /// </summary>
        public Distance CumulativeDist
        {
            get { return cumulativeDistField; }
            set
            {
                // The comparison uses Distance's own != operator, so what counts as a change
                // depends on how that type compares its values.
                if (cumulativeDistField != value)
                {
                    cumulativeDistField = value;
                    modifiedField = true;
                }
            }
        }

        /// <summary>
        ///  XSectChg
        /// </summary>
        public bool XSectChg
        {
            get { return xSectChgField; }
            set
            {
                if (xSectChgField != value)
                {
                    xSectChgField = value;
                    modifiedField = true;
                }
            }
        }

        public int? XSectChg2
        {
            get { return xSectChg2Field; }
            set
            {
                // Comparison of int? values: null against null counts as no change, while null
                // against 3, or 3 against 4, marks the object modified.
                if (xSectChg2Field != value)
                {
                    xSectChg2Field = value;
                    modifiedField = true;
                }
            }
        }

        /// <summary>
        ///  ControlSect
        /// </summary>
        public bool ControlSect
        {
            get { return controlSectField; }
            set
            {
                if (controlSectField != value)
                {
                    controlSectField = value;
                    modifiedField = true;
                }
            }
        }

        public int? ControlSect2
        {
            get { return controlSect2Field; }
            set
            {
                if (controlSect2Field != value)
                {
                    controlSect2Field = value;
                    modifiedField = true;
                }
            }
        }

        /// <summary>
        ///  Attributes
        /// </summary>
        public int Attributes
        {
            get { return attributesField; }
            set
            {
                if (attributesField != value)
                {
                    attributesField = value;
                    modifiedField = true;
                }
            }
        }

        /// <summary>
        ///  DirectionAngle
        /// </summary>
        public Angle? DirectionAngle
        {
            get { return directionAngleField; }
            set
            {
                // Same nullable rule as the int? properties: going from null to a value, or back
                // to null, counts as a change.
                if (directionAngleField != value)
                {
                    directionAngleField = value;
                    modifiedField = true;
                }
            }
        }

        public Angle? DirectionAngle2
        {
            get { return directionAngle2Field; }
            set
            {
                if (directionAngle2Field != value)
                {
                    directionAngle2Field = value;
                    modifiedField = true;
                }
            }
        }

        /// <summary>
        ///  TargetPntID
        /// </summary>
        public int? TargetPntID
        {
            get { return targetPntIDField; }
            set
            {
                if (targetPntIDField != value)
                {
                    targetPntIDField = value;
                    modifiedField = true;
                }
            }
        }

        public int? TargetPntID2
        {
            get { return targetPntID2Field; }
            set
            {
                if (targetPntID2Field != value)
                {
                    targetPntID2Field = value;
                    modifiedField = true;
                }
            }
        }

        /// <summary>
        ///  XSectionName
        /// </summary>
        public string XSectionName
        {
            get { return xSectionNameField; }
            set
            {
                // String != compares text, not references. Assigning equal text from a different
                // string leaves the flag alone, but null and an empty string count as different,
                // so switching between them marks the object modified.
                if (xSectionNameField != value)
                {
                    xSectionNameField = value;
                    modifiedField = true;
                }
            }
        }

        public string XSectionName2
        {
            get { return xSectionName2Field; }
            set
            {
                if (xSectionName2Field != value)
                {
                    xSectionName2Field = value;
                    modifiedField = true;
                }
            }
        }

        // ===========================================================================
        // Constructor definition

        public TblXSection()
        {
            // Defaults for a new row: zero IDs, false bits, DataEmpty distance, null optional
            // values and empty names.
            xSectionIDField = 0;
            xSectionsIDField = 0;
            cumulativeDistField = Distance.DataEmpty;
            xSectChgField = false;
            controlSectField = false;
            attributesField = 0;
            directionAngleField = null;
            targetPntIDField = null;
            xSectionNameField = string.Empty;
            xSectChg2Field = null;
            controlSect2Field = null;
            directionAngle2Field = null;
            targetPntID2Field = null;
            xSectionName2Field = string.Empty;
            // A freshly built instance is dirty because it matches no stored row yet.
            modifiedField = true;
        }

        // ===========================================================================
        // Method definition (Class TblXSection)

        internal void ReadFromDB(SqlCeDataReader reader)
        {
            // The required columns are cast directly. A missing column or a DBNull in any of them
            // throws out of this method, and the instance is left partly filled.
            xSectionIDField = (int)reader["XSectionID"];
            xSectionsIDField = (int)reader["XSectionsID"];
            // The column arrives as a boxed double, so it is unboxed to double first and then
            // converted to Distance. Casting straight to Distance would fail at run time.
            cumulativeDistField = (Distance)(double)reader["CumulativeDist"];
            xSectChgField = (bool)reader["XSectChg"];
            controlSectField = (bool)reader["ControlSect"];
            attributesField = (int)reader["Attributes"];
            // Each of the first three optional columns has its own try/catch. A missing column or
            // a failed cast resets just that field, and the others still load.
            try { directionAngleField = (Angle?)(reader["DirectionAngle"] != DBNull.Value ? (double?)reader["DirectionAngle"] : null); }
            catch { directionAngleField = null; }
            try { targetPntIDField = (reader["TargetPntID"] != DBNull.Value ? (int?)reader["TargetPntID"] : null); }
            catch { targetPntIDField = null; }
            // No DBNull check here. A NULL name makes the string cast throw, and the catch turns
            // it into an empty string.
            try { xSectionNameField = (string)reader["XSectionName"]; }
            catch { xSectionNameField = string.Empty; }
            // The five second-set columns share one try. If any one of them is missing or fails to
            // cast, the catch resets all five, including any that had already been read
            // successfully.
            try
            {
                xSectChg2Field = (reader["XSectChg2"] != DBNull.Value ? (int?)reader["XSectChg2"] : null);
                controlSect2Field = (reader["ControlSect2"] != DBNull.Value ? (int?)reader["ControlSect2"] : null);
                directionAngle2Field = (Angle?)(reader["DirectionAngle2"] != DBNull.Value ? (double?)reader["DirectionAngle2"] : null);
                targetPntID2Field = (reader["TargetPntID2"] != DBNull.Value ? (int?)reader["TargetPntID2"] : null);
                // A NULL second name is read as an empty string without leaving the group.
                xSectionName2Field = (reader["XSectionName2"] != DBNull.Value ? (string)reader["XSectionName2"] : string.Empty);
            }
            catch
            {
                xSectChg2Field = null;
                controlSect2Field = null;
                directionAngle2Field = null;
                targetPntID2Field = null;
                xSectionName2Field = string.Empty;
            }
            // The object now mirrors the stored row, so it starts out clean even though fields
            // were assigned above.
            modifiedField = false;
        }

        /// <summary>
        /// Loads a single row by primary key. It returns null when no row has that ID, so callers
        /// must check the result before using it.
        /// </summary>
        public static TblXSection ReadFromDB(DBConnection dbConnection, int xSectionID)
        {
            TblXSection targetInstance = null;
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null) command.Transaction = dbConnection.Transaction;
                // The int key is formatted into the SQL text. An int can only yield digits and a
                // sign, so the statement is always well formed.
                command.CommandText = "SELECT * FROM XSection WHERE XSectionID = " + xSectionID.ToString();
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    // Only the first row is read. The key is the primary key, so at most one row
                    // should match.
                    if (reader.Read())
                    {
                        targetInstance = new TblXSection();
                        targetInstance.ReadFromDB(reader);
                    }
                }
            }
            return targetInstance;
        }

        /// <summary>
        /// Returns every row matching an optional WHERE fragment, in the order given by an optional
        /// ORDER BY fragment. The result is an empty list, never null, when nothing matches.
        /// </summary>
        public static List<TblXSection> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
        {
            List<TblXSection> targetList = new List<TblXSection>();
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null) command.Transaction = dbConnection.Transaction;
                // Both conditions are raw SQL text pasted in unchanged. A null condition selects
                // the whole table. An empty string is not treated like null and would produce an
                // invalid WHERE clause.
                if (searchCondition == null)
                {
                    command.CommandText = "SELECT * FROM XSection";
                }
                else
                {
                    command.CommandText = "SELECT * FROM XSection WHERE " + searchCondition;
                }
                // Without an order condition the row order is whatever the database returns.
                if (orderCondition != null) command.CommandText += " ORDER BY " + orderCondition;
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    while (reader.Read())
                    {
                        TblXSection instance = new TblXSection();
                        instance.ReadFromDB(reader);
                        targetList.Add(instance);
                    }
                }
            }
            return targetList;
        }

        /// <summary>
        /// Returns only the XSectionID values of the matching rows, sorted by key, so callers can
        /// page through records without loading them.
        /// </summary>
        public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
        {
            List<int> targetList = new List<int>();
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null) command.Transaction = dbConnection.Transaction;
                if (searchCondition == null)
                {
                    // Sorting by XSectionID is always applied. The desc flag only reverses it, for
                    // example giving 9, 7, 3 instead of 3, 7, 9.
                    command.CommandText = "SELECT XSectionID FROM XSection ORDER BY XSectionID";
                }
                else
                {
                    command.CommandText = "SELECT XSectionID FROM XSection WHERE " + searchCondition + " ORDER BY XSectionID";
                }
                if (desc) command.CommandText += " DESC";
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    while (reader.Read()) targetList.Add((int)reader[0]);
                }
            }
            return targetList;
        }

        /// <summary>
        /// Returns the number of rows matching an optional raw WHERE fragment. A null condition
        /// counts the whole table, and 0 means no rows matched.
        /// </summary>
        public static int Count(DBConnection dbConnection, string searchCondition)
        {
            int recordSize = 0;
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null) command.Transaction = dbConnection.Transaction;
                if (searchCondition == null)
                {
                    command.CommandText = "SELECT COUNT(*) FROM XSection";
                }
                else
                {
                    command.CommandText = "SELECT COUNT(*) FROM XSection WHERE " + searchCondition;
                }
                // COUNT(*) comes back boxed as an int here, so a direct unboxing cast is used.
                // This runs through command.ExecuteScalar directly rather than through
                // SqlCeCommandTool.
                recordSize = (int)command.ExecuteScalar();
            }
            return recordSize;
        }

        public void AddToDB(DBConnection dbConnection)
        {
            // Wraps this instance in a one-element list so that single and batch inserts share the
            // same code.
            List<TblXSection> instanceList = new List<TblXSection>(1);
            instanceList.Add(this);
            AddToDB(dbConnection, instanceList);
        }

        /// <summary>
        /// Inserts every instance in the list, whatever its modified flag, and writes back each new
        /// primary key. An empty list prepares the command but executes nothing.
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<TblXSection> list)
        {
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null) command.Transaction = dbConnection.Transaction;
                // XSectionID is left out of the column list because the database assigns it. Any
                // value already in the instance's key field is ignored and overwritten.
                command.CommandText = "INSERT INTO XSection (XSectionsID, CumulativeDist, XSectChg, ControlSect, Attributes, DirectionAngle, TargetPntID, XSectionName, XSectChg2, ControlSect2, DirectionAngle2, TargetPntID2, XSectionName2) VALUES (@XSectionsID, @CumulativeDist, @XSectChg, @ControlSect, @Attributes, @DirectionAngle, @TargetPntID, @XSectionName, @XSectChg2, @ControlSect2, @DirectionAngle2, @TargetPntID2, @XSectionName2)";
                command.Parameters.Clear();
                command.Parameters.Add(new SqlCeParameter("@XSectionsID", SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@CumulativeDist", SqlDbType.Float));
                command.Parameters.Add(new SqlCeParameter("@XSectChg", SqlDbType.Bit));
                command.Parameters.Add(new SqlCeParameter("@ControlSect", SqlDbType.Bit));
                command.Parameters.Add(new SqlCeParameter("@Attributes", SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@DirectionAngle", SqlDbType.Float)); command.Parameters["@DirectionAngle"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@TargetPntID", SqlDbType.Int)); command.Parameters["@TargetPntID"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@XSectionName", SqlDbType.NVarChar, 255)); command.Parameters["@XSectionName"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@XSectChg2", SqlDbType.Int)); command.Parameters["@XSectChg2"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@ControlSect2", SqlDbType.Int)); command.Parameters["@ControlSect2"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@DirectionAngle2", SqlDbType.Float)); command.Parameters["@DirectionAngle2"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@TargetPntID2", SqlDbType.Int)); command.Parameters["@TargetPntID2"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@XSectionName2", SqlDbType.NVarChar, 255)); command.Parameters["@XSectionName2"].IsNullable = true;
                // The command is prepared once and reused for every row. Only the parameter values
                // change inside the loop.
                command.Prepare();
                foreach (TblXSection instance in list)
                {
                    // Fields are read directly rather than through the properties, so nothing here
                    // changes the modified flag until it is cleared after the insert.
                    command.Parameters["@XSectionsID"].Value = instance.xSectionsIDField;
                    command.Parameters["@CumulativeDist"].Value = instance.cumulativeDistField;
                    command.Parameters["@XSectChg"].Value = instance.xSectChgField;
                    command.Parameters["@ControlSect"].Value = instance.controlSectField;
                    command.Parameters["@Attributes"].Value = instance.attributesField;
                    // Each nullable field is sent as DBNull.Value when it is null, so the column
                    // is stored as SQL NULL rather than causing an error for a missing parameter
                    // value.
                    if (instance.directionAngleField != null)
                    {
                        command.Parameters["@DirectionAngle"].Value = instance.directionAngleField;
                    }
                    else
                    {
                        command.Parameters["@DirectionAngle"].Value = DBNull.Value;
                    }
                    if (instance.targetPntIDField != null)
                    {
                        command.Parameters["@TargetPntID"].Value = instance.targetPntIDField;
                    }
                    else
                    {
                        command.Parameters["@TargetPntID"].Value = DBNull.Value;
                    }
                    // Only a null string becomes NULL. An empty string, which is the default from
                    // the constructor and ReadFromDB, is stored as an empty string.
                    if (instance.xSectionNameField != null)
                    {
                        command.Parameters["@XSectionName"].Value = instance.xSectionNameField;
                    }
                    else
                    {
                        command.Parameters["@XSectionName"].Value = DBNull.Value;
                    }
                    if (instance.xSectChg2Field != null)
                    {
                        command.Parameters["@XSectChg2"].Value = instance.xSectChg2Field;
                    }
                    else
                    {
                        command.Parameters["@XSectChg2"].Value = DBNull.Value;
                    }
                    if (instance.controlSect2Field != null)
                    {
                        command.Parameters["@ControlSect2"].Value = instance.controlSect2Field;
                    }
                    else
                    {
                        command.Parameters["@ControlSect2"].Value = DBNull.Value;
                    }
                    if (instance.directionAngle2Field != null)
                    {
                        command.Parameters["@DirectionAngle2"].Value = instance.directionAngle2Field;
                    }
                    else
                    {
                        command.Parameters["@DirectionAngle2"].Value = DBNull.Value;
                    }
                    if (instance.targetPntID2Field != null)
                    {
                        command.Parameters["@TargetPntID2"].Value = instance.targetPntID2Field;
                    }
                    else
                    {
                        command.Parameters["@TargetPntID2"].Value = DBNull.Value;
                    }
                    if (instance.xSectionName2Field != null)
                    {
                        command.Parameters["@XSectionName2"].Value = instance.xSectionName2Field;
                    }
                    else
                    {
                        command.Parameters["@XSectionName2"].Value = DBNull.Value;
                    }
                    // The identity has to be read right after each execute, before the next row is
                    // inserted. Otherwise every instance would get the key of the last row.
                    SqlCeCommandTool.ExecuteNonQuery(command);
                    instance.xSectionIDField = DBEngine.GetLastIndentity(dbConnection);
                    // The instance now matches its stored row. If an insert throws partway through
                    // the list, the earlier instances keep their new keys and the later ones stay
                    // dirty.
                    instance.modifiedField = false;
                }
            }
        }

        /// <summary>
        /// Writes all data columns of this row back, matching on XSectionID. It does nothing when
        /// the object is not marked modified.
        /// </summary>
        public void UpdateToDB(DBConnection dbConnection)
        {
            // A clean object sends no command. Loading a row and calling this without changes
            // therefore costs nothing.
            if (modifiedField)
            {
                using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null) command.Transaction = dbConnection.Transaction;
                    command.CommandText = "UPDATE XSection SET XSectionsID = @XSectionsID, CumulativeDist = @CumulativeDist, XSectChg = @XSectChg, ControlSect = @ControlSect, Attributes = @Attributes, DirectionAngle = @DirectionAngle, TargetPntID = @TargetPntID, XSectionName = @XSectionName, XSectChg2 = @XSectChg2, ControlSect2 = @ControlSect2, DirectionAngle2 = @DirectionAngle2, TargetPntID2 = @TargetPntID2, XSectionName2 = @XSectionName2 WHERE XSectionID = @XSectionID";
                    command.Parameters.Clear();
                    command.Parameters.Add(new SqlCeParameter("@XSectionID", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@XSectionsID", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@CumulativeDist", SqlDbType.Float));
                    command.Parameters.Add(new SqlCeParameter("@XSectChg", SqlDbType.Bit));
                    command.Parameters.Add(new SqlCeParameter("@ControlSect", SqlDbType.Bit));
                    command.Parameters.Add(new SqlCeParameter("@Attributes", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@DirectionAngle", SqlDbType.Float)); command.Parameters["@DirectionAngle"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@TargetPntID", SqlDbType.Int)); command.Parameters["@TargetPntID"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@XSectionName", SqlDbType.NVarChar, 255)); command.Parameters["@XSectionName"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@XSectChg2", SqlDbType.Int)); command.Parameters["@XSectChg2"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@ControlSect2", SqlDbType.Int)); command.Parameters["@ControlSect2"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@DirectionAngle2", SqlDbType.Float)); command.Parameters["@DirectionAngle2"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@TargetPntID2", SqlDbType.Int)); command.Parameters["@TargetPntID2"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@XSectionName2", SqlDbType.NVarChar, 255)); command.Parameters["@XSectionName2"].IsNullable = true;
                    command.Prepare();
                    // The key is bound only in the WHERE clause, so an update can't change which
                    // row the object refers to.
                    command.Parameters["@XSectionID"].Value = xSectionIDField;
                    command.Parameters["@XSectionsID"].Value = xSectionsIDField;
                    command.Parameters["@CumulativeDist"].Value = cumulativeDistField;
                    command.Parameters["@XSectChg"].Value = xSectChgField;
                    command.Parameters["@ControlSect"].Value = controlSectField;
                    command.Parameters["@Attributes"].Value = attributesField;
                    if (directionAngleField != null)
                    {
                        command.Parameters["@DirectionAngle"].Value = directionAngleField;
                    }
                    else
                    {
                        command.Parameters["@DirectionAngle"].Value = DBNull.Value;
                    }
                    if (targetPntIDField != null)
                    {
                        command.Parameters["@TargetPntID"].Value = targetPntIDField;
                    }
                    else
                    {
                        command.Parameters["@TargetPntID"].Value = DBNull.Value;
                    }
                    if (xSectionNameField != null)
                    {
                        command.Parameters["@XSectionName"].Value = xSectionNameField;
                    }
                    else
                    {
                        command.Parameters["@XSectionName"].Value = DBNull.Value;
                    }
                    if (xSectChg2Field != null)
                    {
                        command.Parameters["@XSectChg2"].Value = xSectChg2Field;
                    }
                    else
                    {
                        command.Parameters["@XSectChg2"].Value = DBNull.Value;
                    }
                    if (controlSect2Field != null)
                    {
                        command.Parameters["@ControlSect2"].Value = controlSect2Field;
                    }
                    else
                    {
                        command.Parameters["@ControlSect2"].Value = DBNull.Value;
                    }
                    if (directionAngle2Field != null)
                    {
                        command.Parameters["@DirectionAngle2"].Value = directionAngle2Field;
                    }
                    else
                    {
                        command.Parameters["@DirectionAngle2"].Value = DBNull.Value;
                    }
                    if (targetPntID2Field != null)
                    {
                        command.Parameters["@TargetPntID2"].Value = targetPntID2Field;
                    }
                    else
                    {
                        command.Parameters["@TargetPntID2"].Value = DBNull.Value;
                    }
                    if (xSectionName2Field != null)
                    {
                        command.Parameters["@XSectionName2"].Value = xSectionName2Field;
                    }
                    else
                    {
                        command.Parameters["@XSectionName2"].Value = DBNull.Value;
                    }
                    // The flag is cleared only if a row was actually updated. If no row has this
                    // key, for example after a delete, the object stays dirty.
                    if (SqlCeCommandTool.ExecuteNonQuery(command) > 0) modifiedField = false;
                }
            }
        }

        /// <summary>
        /// Deletes the stored row for this instance's key and returns whether a row was removed.
        /// </summary>
        public bool DeleteFromDB(DBConnection dbConnection)
        {
            bool result = TblXSection.DeleteFromDB(dbConnection, xSectionIDField);
            // Marks the object dirty whatever the result, because it no longer matches a stored
            // row. A later UpdateToDB will then run its UPDATE instead of skipping it.
            modifiedField = true;
            return result;
        }

        /// <summary>
        /// Deletes one row by key and returns true only if a row was removed.
        /// </summary>
        public static bool DeleteFromDB(DBConnection dbConnection, int xSectionID)
        {
            int recordSize = 0;
            // Keys of 0 or less are not sent to the database. This includes a never-saved
            // instance, whose key is 0, so the call returns false without running a command.
            if (xSectionID > 0)
            {
                using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null) command.Transaction = dbConnection.Transaction;
                    command.CommandText = "DELETE FROM XSection WHERE XSectionID = " + xSectionID.ToString();
                    recordSize = SqlCeCommandTool.ExecuteNonQuery(command);
                }
            }
            return (recordSize > 0);
        }

        /// <summary>
        /// Deletes every row matching a raw WHERE fragment and returns how many were removed. A
        /// result of 0 means nothing matched.
        /// </summary>
        public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
        {
            int recordSize = 0;
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null) command.Transaction = dbConnection.Transaction;
                // A null condition deletes every row in the table, so callers must pass a
                // condition unless that is what they want.
                if (searchCondition == null)
                {
                    command.CommandText = "DELETE FROM XSection";
                }
                else
                {
                    command.CommandText = "DELETE FROM XSection WHERE " + searchCondition;
                }
                recordSize = SqlCeCommandTool.ExecuteNonQuery(command);
            }
            return recordSize;
        }
    }
}
