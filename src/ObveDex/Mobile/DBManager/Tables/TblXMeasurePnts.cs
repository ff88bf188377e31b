/*
 * Maps rows of the XMeasurePnts table to objects and runs the SQL that reads, searches, counts,
 * inserts, updates and deletes those rows through a DBConnection. Every command is created on the
 * connection's SqlConnection and joins its Transaction when one is open, so a caller that opens a
 * transaction first gets all of these calls committed or rolled back together. Rows fetched by the
 * static readers are turned into objects by the instance ReadFromDB(reader), one new object per
 * row. A Modified flag links each object to its stored row: the constructor raises it, property
 * setters raise it when a value really changes, and loading, inserting or a successful update
 * clears it. UpdateToDB writes only while the flag is raised, so an object with no changes since
 * its last load or save costs no SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Holds one record in memory. The key field is what update and delete target, and it is never
    /// written by an insert.
    /// </summary>
    internal class TblXMeasurePnts
    {
        #region flag whether data is modified
        /// <summary>
        /// True when the in-memory values may differ from the stored row. UpdateToDB does nothing
        /// while this is false, so code that assigns a private field directly instead of going
        /// through a property setter must raise the flag itself, or the change is never written.
        /// </summary>
        private bool modifiedField;
        /// <summary>
        /// The public setter lets a caller force a full rewrite on the next UpdateToDB, or mark an
        /// object as saved without writing it.
        /// </summary>
        public bool Modified
        {
            get { return modifiedField; }
            set { modifiedField = value; }
        }
        #endregion

        #region field
        /// <summary>
        /// Each field matches the column of the same name in ReadFromDB, AddToDB and UpdateToDB.
        /// Adding a column means extending all three, including both parameter lists, with the
        /// names kept in step.
        /// </summary>
        private int xMeasurePntsIDField;
        private int alignmentIDField;
        private string nameField;
        /// <summary>
        /// Distance fields are stored in Float columns: ReadFromDB reads them as double and
        /// converts, and the writers assign the Distance value to a Float parameter.
        /// </summary>
        private Distance heightCenterField;
        private int heightTypeField;
        private Distance heightInputField;
        private Distance heightRefField;
        private Distance heightBuffField;
        private bool surveyDoneField;
        /// <summary>
        /// These three strings may be null and map to nullable NVarChar(32) columns; null becomes
        /// DBNull.Value on write, and DBNull becomes null on read.
        /// </summary>
        private string machineNameField;
        private string serialNoField;
        private string observerField;
        private Distance cumulativeDistField;
        private Distance eccentricDistField;
        private Distance widthField;
        private int widthTypeField;
        private Distance widthInputField;
        private Distance widthBuffField;
        /// <summary>
        /// Both nullable values map to nullable Int columns, with null and DBNull converted the
        /// same way as the nullable strings.
        /// </summary>
        private WeatherCode? weatherCodeField;
        private int? windScaleField;
        private DateTime createDateField;
        #endregion

        #region constructor
        /// <summary>
        /// A new object has key 0, for which DeleteFromDB runs no query. It has empty names,
        /// Distance.DataEmpty measurements, null optional values and DateTime's default as
        /// CreateDate until the caller assigns real values.
        /// </summary>
        public TblXMeasurePnts()
        {
            xMeasurePntsIDField = 0;
            alignmentIDField = 0;
            nameField = "";
            heightCenterField = Distance.DataEmpty;
            heightTypeField = 0;
            heightInputField = Distance.DataEmpty;
            heightRefField = Distance.DataEmpty;
            heightBuffField = Distance.DataEmpty;
            surveyDoneField = false;
            machineNameField = null;
            serialNoField = null;
            observerField = null;
            cumulativeDistField = Distance.DataEmpty;
            eccentricDistField = Distance.DataEmpty;
            widthField = Distance.DataEmpty;
            widthTypeField = 0;
            widthInputField = Distance.DataEmpty;
            widthBuffField = Distance.DataEmpty;
            weatherCodeField = null;
            windScaleField = null;
            createDateField = new DateTime();
            // Raised so that a freshly built object counts as unsaved; only a load, an insert or
            // an assignment to Modified clears it.
            modifiedField = true;
        }
        #endregion

        #region read/write database
        /// <summary>
        /// Fills this object from the reader's current row, so the caller must already have called
        /// Read and got true. Columns are looked up by name, so their order in SELECT * does not
        /// matter. Every non-nullable column must hold a non-null value of exactly the cast type,
        /// because unboxing a DBNull or a value of a different type throws InvalidCastException.
        /// </summary>
        internal void ReadFromDB(SqlCeDataReader reader)
        {
            this.xMeasurePntsIDField = (int)reader["XMeasurePntsID"];
            this.alignmentIDField = (int)reader["AlignmentID"];
            this.nameField = (string)reader["Name"];
            // The inner (double) unboxes the column value, which must be a double, and the outer
            // cast converts that double to Distance. Casting the boxed object straight to Distance
            // would be an unboxing to Distance and would fail.
            this.heightCenterField = (Distance)(double)reader["HeightCenter"];
            this.heightTypeField = (int)reader["HeightType"];
            this.heightInputField = (Distance)(double)reader["HeightInput"];
            this.heightRefField = (Distance)(double)reader["HeightRef"];
            this.heightBuffField = (Distance)(double)reader["HeightBuff"];
            this.surveyDoneField = (bool)reader["SurveyDone"];
            // Each nullable column is compared with DBNull.Value before the cast, so a SQL NULL
            // becomes C# null instead of failing the string cast.
            this.machineNameField = (reader["MachineName"] == DBNull.Value) ? null
                : (string)reader["MachineName"];
            this.serialNoField = (reader["SerialNo"] == DBNull.Value) ? null
                : (string)reader["SerialNo"];
            this.observerField = (reader["Observer"] == DBNull.Value) ? null
                : (string)reader["Observer"];
            this.cumulativeDistField = (Distance)(double)reader["CumulativeDist"];
            this.eccentricDistField = (Distance)(double)reader["EccentricDist"];
            this.widthField = (Distance)(double)reader["Width"];
            this.widthTypeField = (int)reader["WidthType"];
            this.widthInputField = (Distance)(double)reader["WidthInput"];
            this.widthBuffField = (Distance)(double)reader["WidthBuff"];
            // Same handling for the two nullable Int columns, giving a null WeatherCode or
            // WindScale when the column is NULL.
            this.weatherCodeField = (reader["WeatherCode"] == DBNull.Value) ? null
                : (WeatherCode?)reader["WeatherCode"];
            this.windScaleField = (reader["WindScale"] == DBNull.Value) ? null
                : (int?)reader["WindScale"];
            this.createDateField = (DateTime)reader["CreateDate"];
            // Cleared last because the fields now match the row. Private fields are assigned
            // directly here, so no setter raises the flag again partway through.
            modifiedField = false;
        }
        /// <summary>
        /// Loads the row whose key equals xMeasurePntsID, or returns null when no row matches, so
        /// callers must check the result before use.
        /// </summary>
        public static TblXMeasurePnts ReadFromDB(DBConnection dbConnection, int xMeasurePntsID)
        {
            TblXMeasurePnts tblXMeasurePnts = null;

            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                // Joins the open transaction, if any, so this read sees rows written earlier in
                // that same transaction.
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }

                command.CommandText = "SELECT * FROM XMeasurePnts WHERE XMeasurePntsID = " +
                    xMeasurePntsID.ToString();
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    // Only the first row returned is used; the object is created only after a row
                    // is known to exist, which is what leaves the result null otherwise.
                    if (reader.Read() == true)
                    {
                        tblXMeasurePnts = new TblXMeasurePnts();
                        tblXMeasurePnts.ReadFromDB(reader);
                    }
                }
            }
            return tblXMeasurePnts;
        }
        /// <summary>
        /// searchCondition and orderCondition are raw SQL fragments placed after WHERE and ORDER
        /// BY, and null omits that clause. For example "AlignmentID = 3" and "CumulativeDist"
        /// produce SELECT * FROM XMeasurePnts WHERE AlignmentID = 3 ORDER BY CumulativeDist. The
        /// result is an empty list, never null, when nothing matches.
        /// </summary>
        public static List<TblXMeasurePnts> SearchDB(DBConnection dbConnection,
            string searchCondition, string orderCondition)
        {
            List<TblXMeasurePnts> tblXMeasurePntsList = new List<TblXMeasurePnts>();

            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }

                // Only null omits the WHERE clause; any other string, the empty one included, is
                // appended after WHERE as it is.
                if (searchCondition == null)
                {
                    command.CommandText = "SELECT * FROM XMeasurePnts";
                }
                else
                {
                    command.CommandText = "SELECT * FROM XMeasurePnts WHERE " + searchCondition;
                }
                // Applied after the WHERE branch, so ORDER BY always comes last in the text.
                if (orderCondition != null)
                {
                    command.CommandText = command.CommandText + " ORDER BY " + orderCondition;
                }

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    // Each row becomes a separate new object filled by ReadFromDB(reader), so
                    // every returned object starts with Modified false, and the list keeps the
                    // order in which the reader yields the rows.
                    while (reader.Read() == true)
                    {
                        TblXMeasurePnts tblXMeasurePnts = new TblXMeasurePnts();
                        tblXMeasurePnts.ReadFromDB(reader);
                        tblXMeasurePntsList.Add(tblXMeasurePnts);
                    }
                }
            }
            return tblXMeasurePntsList;
        }

        /// <summary>
        /// Returns only the keys, sorted by key ascending, or descending when desc is true. With
        /// keys 4, 7 and 9 and desc true, the query ends in ORDER BY XMeasurePntsID DESC and the
        /// list is 9, 7, 4. A null searchCondition lists every key.
        /// </summary>
        public static List<Int32> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
        {
            List<Int32> list = new List<Int32>();
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }

                if (searchCondition == null)
                {
                    command.CommandText = "SELECT XMeasurePntsID FROM XMeasurePnts ORDER BY XMeasurePntsID";
                }
                else
                {
                    command.CommandText = "SELECT XMeasurePntsID FROM XMeasurePnts WHERE " + searchCondition + " ORDER BY XMeasurePntsID";
                }

                if (desc)
                {
                    // Both branches above end with ORDER BY XMeasurePntsID, so appending DESC here
                    // reverses the sort in either case.
                    command.CommandText += " DESC";
                }

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    while (reader.Read() == true)
                    {
                        // Column 0 is the only selected column; the Int32 cast requires the key to
                        // come back as an int.
                        list.Add((Int32)reader[0]);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Counts rows matching the raw searchCondition, or all rows when it is null, without
        /// loading them. It uses the same WHERE rule as SearchDB.
        /// </summary>
        public static int Count(DBConnection dbConnection, string searchCondition)
        {
            int count = 0;

            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }

                if (searchCondition == null)
                {
                    command.CommandText = "SELECT COUNT(*) FROM XMeasurePnts";
                }
                else
                {
                    command.CommandText = "SELECT COUNT(*) FROM XMeasurePnts WHERE " + searchCondition;
                }

                // Runs through command.ExecuteScalar directly rather than SqlCeCommandTool, and
                // the cast expects the scalar boxed as an int.
                count = (int)command.ExecuteScalar();
            }
            return count;
        }

        /// <summary>
        /// Wraps this object in a one-element list to reuse the batch insert, so after return its
        /// XMeasurePntsID holds the new key and Modified is false.
        /// </summary>
        public void AddToDB(DBConnection dbConnection)
        {
            List<TblXMeasurePnts> tblXMeasurePntsList = new List<TblXMeasurePnts>(1);
            tblXMeasurePntsList.Add(this);

            AddToDB(dbConnection, tblXMeasurePntsList);
        }
        /// <summary>
        /// Builds and prepares one INSERT, then for each item binds its values, executes, and
        /// stores the key returned by DBEngine.GetLastIndentity into it. The item's own
        /// XMeasurePntsID is not in the column list, so any value it held before is replaced. An
        /// empty list prepares the command but inserts nothing. If an insert throws, the items
        /// before it already carry keys and have Modified false, while that item and the ones after
        /// it are left unchanged.
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<TblXMeasurePnts> list)
        {
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }

                command.CommandText = "INSERT INTO XMeasurePnts ("
                    + "AlignmentID"
                    + ", Name"
                    + ", HeightCenter"
                    + ", HeightType"
                    + ", HeightInput"
                    + ", HeightRef"
                    + ", HeightBuff"
                    + ", SurveyDone"
                    + ", MachineName"
                    + ", SerialNo"
                    + ", Observer"
                    + ", CumulativeDist"
                    + ", EccentricDist"
                    + ", Width"
                    + ", WidthType"
                    + ", WidthInput"
                    + ", WidthBuff"
                    + ", WeatherCode"
                    + ", WindScale"
                    + ", CreateDate"
                    + ") VALUES ("

                    + "@AlignmentID"
                    + ", @Name"
                    + ", @HeightCenter"
                    + ", @HeightType"
                    + ", @HeightInput"
                    + ", @HeightRef"
                    + ", @HeightBuff"
                    + ", @SurveyDone"
                    + ", @MachineName"
                    + ", @SerialNo"
                    + ", @Observer"
                    + ", @CumulativeDist"
                    + ", @EccentricDist"
                    + ", @Width"
                    + ", @WidthType"
                    + ", @WidthInput"
                    + ", @WidthBuff"
                    + ", @WeatherCode"
                    + ", @WindScale"
                    + ", @CreateDate"
                    + ")";

                // Types and sizes are declared once here; each name must match a placeholder in
                // the CommandText above, and Name allows 255 characters while the three optional
                // strings allow 32.
                command.Parameters.Clear();
                command.Parameters.Add(new SqlCeParameter("@AlignmentID", SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@Name", SqlDbType.NVarChar, 255));
                command.Parameters.Add(new SqlCeParameter("@HeightCenter", SqlDbType.Float));
                command.Parameters.Add(new SqlCeParameter("@HeightType", SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@HeightInput", SqlDbType.Float));
                command.Parameters.Add(new SqlCeParameter("@HeightRef", SqlDbType.Float));
                command.Parameters.Add(new SqlCeParameter("@HeightBuff", SqlDbType.Float));
                command.Parameters.Add(new SqlCeParameter("@SurveyDone", SqlDbType.Bit));
                command.Parameters.Add(new SqlCeParameter("@MachineName", SqlDbType.NVarChar, 32));
                // IsNullable is set on exactly the parameters that can receive DBNull.Value in the
                // loop below: the three strings and the two nullable ints.
                command.Parameters["@MachineName"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@SerialNo", SqlDbType.NVarChar, 32));
                command.Parameters["@SerialNo"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@Observer", SqlDbType.NVarChar, 32));
                command.Parameters["@Observer"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@CumulativeDist", SqlDbType.Float));
                command.Parameters.Add(new SqlCeParameter("@EccentricDist", SqlDbType.Float));
                command.Parameters.Add(new SqlCeParameter("@Width", SqlDbType.Float));
                command.Parameters.Add(new SqlCeParameter("@WidthType", SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@WidthInput", SqlDbType.Float));
                command.Parameters.Add(new SqlCeParameter("@WidthBuff", SqlDbType.Float));
                command.Parameters.Add(new SqlCeParameter("@WeatherCode", SqlDbType.Int));
                command.Parameters["@WeatherCode"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@WindScale", SqlDbType.Int));
                command.Parameters["@WindScale"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@CreateDate", SqlDbType.DateTime));

                // Prepared once before the loop, so each iteration only swaps parameter values on
                // the same statement.
                command.Prepare();

                foreach (TblXMeasurePnts tblXMeasurePnts in list)
                {
                    command.Parameters["@AlignmentID"].Value = tblXMeasurePnts.alignmentIDField;
                    command.Parameters["@Name"].Value = tblXMeasurePnts.nameField;
                    command.Parameters["@HeightCenter"].Value = tblXMeasurePnts.heightCenterField;
                    command.Parameters["@HeightType"].Value = tblXMeasurePnts.heightTypeField;
                    command.Parameters["@HeightInput"].Value = tblXMeasurePnts.heightInputField;
                    command.Parameters["@HeightRef"].Value = tblXMeasurePnts.heightRefField;
                    command.Parameters["@HeightBuff"].Value = tblXMeasurePnts.heightBuffField;
                    command.Parameters["@SurveyDone"].Value = tblXMeasurePnts.surveyDoneField;
                    // A parameter whose Value is C# null is not sent as SQL NULL, so each null
                    // string is replaced by DBNull.Value explicitly.
                    if (tblXMeasurePnts.machineNameField != null)
                    {
                        command.Parameters["@MachineName"].Value = tblXMeasurePnts.machineNameField;
                    }
                    else
                    {
                        command.Parameters["@MachineName"].Value = DBNull.Value;
                    }
                    if (tblXMeasurePnts.serialNoField != null)
                    {
                        command.Parameters["@SerialNo"].Value = tblXMeasurePnts.serialNoField;
                    }
                    else
                    {
                        command.Parameters["@SerialNo"].Value = DBNull.Value;
                    }
                    if (tblXMeasurePnts.observerField != null)
                    {
                        command.Parameters["@Observer"].Value = tblXMeasurePnts.observerField;
                    }
                    else
                    {
                        command.Parameters["@Observer"].Value = DBNull.Value;
                    }
                    command.Parameters["@CumulativeDist"].Value = tblXMeasurePnts.cumulativeDistField;
                    command.Parameters["@EccentricDist"].Value = tblXMeasurePnts.eccentricDistField;
                    command.Parameters["@Width"].Value = tblXMeasurePnts.widthField;
                    command.Parameters["@WidthType"].Value = tblXMeasurePnts.widthTypeField;
                    command.Parameters["@WidthInput"].Value = tblXMeasurePnts.widthInputField;
                    command.Parameters["@WidthBuff"].Value = tblXMeasurePnts.widthBuffField;
                    // A nullable with a value boxes to its underlying value when assigned; one
                    // without a value is sent as DBNull.Value instead.
                    if (tblXMeasurePnts.weatherCodeField.HasValue)
                    {
                        command.Parameters["@WeatherCode"].Value = tblXMeasurePnts.weatherCodeField;
                    }
                    else
                    {
                        command.Parameters["@WeatherCode"].Value = DBNull.Value;
                    }
                    if (tblXMeasurePnts.windScaleField.HasValue)
                    {
                        command.Parameters["@WindScale"].Value = tblXMeasurePnts.windScaleField;
                    }
                    else
                    {
                        command.Parameters["@WindScale"].Value = DBNull.Value;
                    }
                    command.Parameters["@CreateDate"].Value = tblXMeasurePnts.createDateField;

                    // The key is fetched right after this item's insert and before the next one
                    // runs, and it is written to the private field so no setter raises Modified
                    // again.
                    SqlCeCommandTool.ExecuteNonQuery(command);
                    tblXMeasurePnts.xMeasurePntsIDField = DBEngine.GetLastIndentity(dbConnection);
                    // Cleared because the object now matches the row just inserted.
                    tblXMeasurePnts.modifiedField = false;
                }
            }
        }
        /// <summary>
        /// Returns without any SQL while Modified is false. Otherwise it writes every column, not
        /// only the changed ones, to the row whose key is this object's XMeasurePntsID. The flag is
        /// cleared only when the command reports at least one row, so when no row has that key the
        /// flag stays raised and a later call tries again.
        /// </summary>
        public void UpdateToDB(DBConnection dbConnection)
        {
            if (modifiedField == true)
            {
                using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        command.Transaction = dbConnection.Transaction;
                    }

                    command.CommandText = "UPDATE XMeasurePnts SET "
                        + "AlignmentID = @AlignmentID"
                        + ", Name = @Name"
                        + ", HeightCenter = @HeightCenter"
                        + ", HeightType = @HeightType"
                        + ", HeightInput = @HeightInput"
                        + ", HeightRef = @HeightRef"
                        + ", HeightBuff = @HeightBuff"
                        + ", SurveyDone = @SurveyDone"
                        + ", MachineName = @MachineName"
                        + ", SerialNo = @SerialNo"
                        + ", Observer = @Observer"
                        + ", CumulativeDist = @CumulativeDist"
                        + ", EccentricDist = @EccentricDist"
                        + ", Width = @Width"
                        + ", WidthType = @WidthType"
                        + ", WidthInput = @WidthInput"
                        + ", WidthBuff = @WidthBuff"
                        + ", WeatherCode = @WeatherCode"
                        + ", WindScale = @WindScale"
                        + ", CreateDate = @CreateDate"
                        + " WHERE XMeasurePntsID = @XMeasurePntsID";

                    command.Parameters.Clear();
                    // The update needs an extra @XMeasurePntsID for its WHERE clause; the other
                    // parameters match AddToDB in type, size and nullability.
                    command.Parameters.Add(new SqlCeParameter("@XMeasurePntsID", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@AlignmentID", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@Name", SqlDbType.NVarChar, 255));
                    command.Parameters.Add(new SqlCeParameter("@HeightCenter", SqlDbType.Float));
                    command.Parameters.Add(new SqlCeParameter("@HeightType", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@HeightInput", SqlDbType.Float));
                    command.Parameters.Add(new SqlCeParameter("@HeightRef", SqlDbType.Float));
                    command.Parameters.Add(new SqlCeParameter("@HeightBuff", SqlDbType.Float));
                    command.Parameters.Add(new SqlCeParameter("@SurveyDone", SqlDbType.Bit));
                    command.Parameters.Add(new SqlCeParameter("@MachineName", SqlDbType.NVarChar, 32));
                    command.Parameters["@MachineName"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@SerialNo", SqlDbType.NVarChar, 32));
                    command.Parameters["@SerialNo"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@Observer", SqlDbType.NVarChar, 32));
                    command.Parameters["@Observer"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@CumulativeDist", SqlDbType.Float));
                    command.Parameters.Add(new SqlCeParameter("@EccentricDist", SqlDbType.Float));
                    command.Parameters.Add(new SqlCeParameter("@Width", SqlDbType.Float));
                    command.Parameters.Add(new SqlCeParameter("@WidthType", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@WidthInput", SqlDbType.Float));
                    command.Parameters.Add(new SqlCeParameter("@WidthBuff", SqlDbType.Float));
                    command.Parameters.Add(new SqlCeParameter("@WeatherCode", SqlDbType.Int));
                    command.Parameters["@WeatherCode"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@WindScale", SqlDbType.Int));
                    command.Parameters["@WindScale"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@CreateDate", SqlDbType.DateTime));

                    command.Prepare();

                    // The key is bound from the private field, so the row updated is the one this
                    // object was loaded from or inserted as.
                    command.Parameters["@XMeasurePntsID"].Value = xMeasurePntsIDField;
                    command.Parameters["@AlignmentID"].Value = alignmentIDField;
                    command.Parameters["@Name"].Value = nameField;
                    command.Parameters["@HeightCenter"].Value = heightCenterField;
                    command.Parameters["@HeightType"].Value = heightTypeField;
                    command.Parameters["@HeightInput"].Value = heightInputField;
                    command.Parameters["@HeightRef"].Value = heightRefField;
                    command.Parameters["@HeightBuff"].Value = heightBuffField;
                    command.Parameters["@SurveyDone"].Value = surveyDoneField;
                    // Null strings and empty nullables go out as DBNull.Value here for the same
                    // reason as in AddToDB.
                    if (machineNameField != null)
                    {
                        command.Parameters["@MachineName"].Value = machineNameField;
                    }
                    else
                    {
                        command.Parameters["@MachineName"].Value = DBNull.Value;
                    }
                    if (serialNoField != null)
                    {
                        command.Parameters["@SerialNo"].Value = serialNoField;
                    }
                    else
                    {
                        command.Parameters["@SerialNo"].Value = DBNull.Value;
                    }
                    if (observerField != null)
                    {
                        command.Parameters["@Observer"].Value = observerField;
                    }
                    else
                    {
                        command.Parameters["@Observer"].Value = DBNull.Value;
                    }
                    command.Parameters["@CumulativeDist"].Value = cumulativeDistField;
                    command.Parameters["@EccentricDist"].Value = eccentricDistField;
                    command.Parameters["@Width"].Value = widthField;
                    command.Parameters["@WidthType"].Value = widthTypeField;
                    command.Parameters["@WidthInput"].Value = widthInputField;
                    command.Parameters["@WidthBuff"].Value = widthBuffField;
                    if (weatherCodeField.HasValue)
                    {
                        command.Parameters["@WeatherCode"].Value = weatherCodeField;
                    }
                    else
                    {
                        command.Parameters["@WeatherCode"].Value = DBNull.Value;
                    }
                    if (windScaleField.HasValue)
                    {
                        command.Parameters["@WindScale"].Value = windScaleField;
                    }
                    else
                    {
                        command.Parameters["@WindScale"].Value = DBNull.Value;
                    }
                    command.Parameters["@CreateDate"].Value = createDateField;

                    // Zero affected rows leaves Modified raised, so the object still reports
                    // unsaved changes.
                    if (SqlCeCommandTool.ExecuteNonQuery(command) > 0)
                    {
                        modifiedField = false;
                    }
                }
            }
        }
        /// <summary>
        /// Deletes the row with this object's key and returns true only when a row was removed.
        /// Modified is raised whether or not anything was deleted, and the key field keeps its old
        /// value, so a later UpdateToDB would target that key again.
        /// </summary>
        public bool DeleteFromDB(DBConnection dbConnection)
        {
            bool isDelete = DeleteFromDB(dbConnection, xMeasurePntsIDField);
            modifiedField = true;
            return isDelete;
        }
        /// <summary>
        /// Keys of 0 or below return false without running any query. Key 0 leaves rows at 0 and
        /// returns false; key 12 with a matching row sets rows to 1 and returns true.
        /// </summary>
        public static bool DeleteFromDB(DBConnection dbConnection, int xMeasurePntsID)
        {
            int rows = 0;

            if (xMeasurePntsID > 0)
            {
                using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        command.Transaction = dbConnection.Transaction;
                    }

                    command.CommandText = "DELETE FROM XMeasurePnts WHERE XMeasurePntsID = " + xMeasurePntsID.ToString();
                    rows = SqlCeCommandTool.ExecuteNonQuery(command);
                }
            }
            return (rows > 0) ? true : false;
        }
        /// <summary>
        /// Deletes the rows matching the raw searchCondition and returns how many were removed. A
        /// null condition deletes every row in the table.
        /// </summary>
        public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
        {
            int rows = 0;

            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }

                if (searchCondition == null)
                {
                    command.CommandText = "DELETE FROM XMeasurePnts";
                }
                else
                {
                    command.CommandText = "DELETE FROM XMeasurePnts WHERE " + searchCondition;
                }

                rows = SqlCeCommandTool.ExecuteNonQuery(command);
            }
            return rows;
        }
        #endregion

        #region property
        /// <summary>
        /// The setter is internal, so only code in this assembly can change the key, and a change
        /// raises Modified like any other field.
        /// </summary>
        public int XMeasurePntsID
        {
            get { return xMeasurePntsIDField; }
            internal set
            {
                if (xMeasurePntsIDField != value)
                {
                    xMeasurePntsIDField = value;
                    modifiedField = true;
                }
            }
        }
        /// <summary>
        /// Each setter compares before assigning, so assigning the value already held leaves
        /// Modified as it was, and UpdateToDB stays a no-op for that object.
        /// </summary>
        public int AlignmentID
        {
            get { return alignmentIDField; }
            set
            {
                if (alignmentIDField != value)
                {
                    alignmentIDField = value;
                    modifiedField = true;
                }
            }
        }
        /// <summary>
        /// String != compares content, so setting Name from "A" to another "A" instance does not
        /// raise Modified; setting it from "A" to null does.
        /// </summary>
        public string Name
        {
            get { return nameField; }
            set
            {
                if (nameField != value)
                {
                    nameField = value;
                    modifiedField = true;
                }
            }
        }
        /// <summary>
        /// Whether a Distance assignment raises Modified depends on the != defined for Distance.
        /// </summary>
        public Distance HeightCenter
        {
            get { return heightCenterField; }
            set
            {
                if (heightCenterField != value)
                {
                    heightCenterField = value;
                    modifiedField = true;
                }
            }
        }
        public int HeightType
        {
            get { return heightTypeField; }
            set
            {
                if (heightTypeField != value)
                {
                    heightTypeField = value;
                    modifiedField = true;
                }
            }
        }
        public Distance HeightInput
        {
            get { return heightInputField; }
            set
            {
                if (heightInputField != value)
                {
                    heightInputField = value;
                    modifiedField = true;
                }
            }
        }
        public Distance HeightRef
        {
            get { return heightRefField; }
            set
            {
                if (heightRefField != value)
                {
                    heightRefField = value;
                    modifiedField = true;
                }
            }
        }
        public Distance HeightBuff
        {
            get { return heightBuffField; }
            set
            {
                if (heightBuffField != value)
                {
                    heightBuffField = value;
                    modifiedField = true;
                }
            }
        }
        public bool SurveyDone
        {
            get { return surveyDoneField; }
            set
            {
                if (surveyDoneField != value)
                {
                    surveyDoneField = value;
                    modifiedField = true;
                }
            }
        }
        /// <summary>
        /// Null is a valid value here and is stored as a NULL column; as with Name, a change
        /// between null and a string raises Modified.
        /// </summary>
        public string MachineName
        {
            get { return machineNameField; }
            set
            {
                if (machineNameField != value)
                {
                    machineNameField = value;
                    modifiedField = true;
                }
            }
        }
        public string SerialNo
        {
            get { return serialNoField; }
            set
            {
                if (serialNoField != value)
                {
                    serialNoField = value;
                    modifiedField = true;
                }
            }
        }
        public string Observer
        {
            get { return observerField; }
            set
            {
                if (observerField != value)
                {
                    observerField = value;
                    modifiedField = true;
                }
            }
        }
        public Distance CumulativeDist
        {
            get { return cumulativeDistField; }
            set
            {
                if (cumulativeDistField != value)
                {
                    cumulativeDistField = value;
                    modifiedField = true;
                }
            }
        }
        public Distance EccentricDist
        {
            get { return eccentricDistField; }
            set
            {
                if (eccentricDistField != value)
                {
                    eccentricDistField = value;
                    modifiedField = true;
                }
            }
        }
        public Distance Width
        {
            get { return widthField; }
            set
            {
                if (widthField != value)
                {
                    widthField = value;
                    modifiedField = true;
                }
            }
        }
        public int WidthType
        {
            get { return widthTypeField; }
            set
            {
                if (widthTypeField != value)
                {
                    widthTypeField = value;
                    modifiedField = true;
                }
            }
        }
        public Distance WidthInput
        {
            get { return widthInputField; }
            set
            {
                if (widthInputField != value)
                {
                    widthInputField = value;
                    modifiedField = true;
                }
            }
        }
        public Distance WidthBuff
        {
            get { return widthBuffField; }
            set
            {
                if (widthBuffField != value)
                {
                    widthBuffField = value;
                    modifiedField = true;
                }
            }
        }
        /// <summary>
        /// The lifted != treats two nulls as equal and null against a value as different, so
        /// clearing a WeatherCode that held a value raises Modified.
        /// </summary>
        public WeatherCode? WeatherCode
        {
            get { return weatherCodeField; }
            set
            {
                if (weatherCodeField != value)
                {
                    weatherCodeField = value;
                    modifiedField = true;
                }
            }
        }
        public int? WindScale
        {
            get { return windScaleField; }
            set
            {
                if (windScaleField != value)
                {
                    windScaleField = value;
                    modifiedField = true;
                }
            }
        }
        /// <summary>
        /// AddToDB inserts whatever this holds; it does not stamp a time itself, so an object never
        /// assigned one stores DateTime's default value.
        /// </summary>
        public DateTime CreateDate
        {
            get { return createDateField; }
            set
            {
                if (createDateField != value)
                {
                    createDateField = value;
                    modifiedField = true;
                }
            }
        }

        #endregion

    }
}
