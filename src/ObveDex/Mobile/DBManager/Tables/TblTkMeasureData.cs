/*
 * Maps one row of the TkMeasureData table to an object, and provides static and instance methods
 * that read, insert, update, count and delete those rows through SQL Server Compact. Each property
 * setter sets a shared modified flag, but only when the new value differs. The constructor starts
 * with the flag set; loading from a reader or inserting clears it, and UpdateToDB writes only
 * while it is set. Inserts leave out MsrPntID and read it back from the last identity, so a new
 * object has key 0 until AddToDB runs. Every command joins the connection's current transaction
 * when one exists.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using ObveDex.Mobile.Common;
using System.Data;

namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// In-memory copy of one TkMeasureData row. The database methods read and write the fields
    /// directly, bypassing the setters, so those paths manage the modified flag themselves.
    /// </summary>
    internal class TblTkMeasureData
    {
        /// <summary>
        /// Dirty flag shared by all setters. True means the object holds values not yet confirmed
        /// written. No setter ever clears it; only ReadFromDB, AddToDB and an UpdateToDB that
        /// affects a row do, apart from the public Modified setter.
        /// </summary>
        private bool modifiedField;

        /// <summary>
        /// Primary key assigned by the database on insert. It stays 0 until then, and DeleteFromDB
        /// treats 0 as no row.
        /// </summary>
        private int msrPntIDField;
        private int dirPntIDField;
        private int tsuikaiNumberField;
        private bool face2Field;
        private bool validDataField;
        private bool retryDataField;
        private TkInputCode inputCodeField;
        /// <summary>
        /// Measurements that may be missing hold Angle.DataEmpty or Distance.DataEmpty rather than
        /// null, and map to NULL columns in the database.
        /// </summary>
        private Angle hAField;
        private Angle vAField;
        private Distance sD1Field;
        private Distance sD2Field;
        private Distance htField;
        private Distance prismConstField;
        private DateTime msrDateField;
        private int accuracyField;
        private int targetTypeField;
        private TkSurveyType surveyTypeField;
        /// <summary>
        /// Nullable so a row can carry no RetryAll value at all; null is stored as a NULL column.
        /// </summary>
        private bool? retryAllField;

        /// <summary>
        /// Setting this directly overrides change tracking: clearing it makes UpdateToDB skip the
        /// write, and setting it forces one.
        /// </summary>
        public bool Modified
        {
            get { return modifiedField; }
            set { modifiedField = value; }
        }

        public int MsrPntID
        {
            get { return msrPntIDField; }
            // Internal setter, so outside the assembly the key can come only from the database
            // through ReadFromDB or AddToDB.
            internal set
            {
                // As in every setter below, assigning the current value leaves the modified flag
                // untouched. For example, setting 5 over 5 does not make UpdateToDB write.
                if (msrPntIDField != value)
                {
                    msrPntIDField = value;
                    modifiedField = true;
                }
            }
        }
        public int DirPntID
        {
            get { return dirPntIDField; }
            set
            {
                if (dirPntIDField != value)
                {
                    dirPntIDField = value;
                    modifiedField = true;
                }
            }
        }
        public int TsuikaiNumber
        {
            get { return tsuikaiNumberField; }
            set
            {
                if (tsuikaiNumberField != value)
                {
                    tsuikaiNumberField = value;
                    modifiedField = true;
                }
            }
        }
        public bool Face2
        {
            get { return face2Field; }
            set
            {
                if (face2Field != value)
                {
                    face2Field = value;
                    modifiedField = true;
                }
            }
        }
        public bool ValidData
        {
            get { return validDataField; }
            set
            {
                if (validDataField != value)
                {
                    validDataField = value;
                    modifiedField = true;
                }
            }
        }
        public bool RetryData
        {
            get { return retryDataField; }
            set
            {
                if (retryDataField != value)
                {
                    retryDataField = value;
                    modifiedField = true;
                }
            }
        }
        public TkInputCode InputCode
        {
            get { return inputCodeField; }
            set
            {
                if (inputCodeField != value)
                {
                    inputCodeField = value;
                    modifiedField = true;
                }
            }
        }
        public Angle HA
        {
            get { return hAField; }
            set
            {
                // The comparison uses the Angle type's own inequality operator, so what counts as
                // a change is decided there; the same holds for the Distance properties.
                if (hAField != value)
                {
                    hAField = value;
                    modifiedField = true;
                }
            }
        }
        public Angle VA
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
        public Distance SD1
        {
            get { return sD1Field; }
            set
            {
                if (sD1Field != value)
                {
                    sD1Field = value;
                    modifiedField = true;
                }
            }
        }
        public Distance SD2
        {
            get { return sD2Field; }
            set
            {
                if (sD2Field != value)
                {
                    sD2Field = value;
                    modifiedField = true;
                }
            }
        }
        public Distance Ht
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
        public Distance PrismConst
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
        public DateTime MsrDate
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
        public TkSurveyType SurveyType
        {
            get { return surveyTypeField; }
            set
            {
                if (surveyTypeField != value)
                {
                    surveyTypeField = value;
                    modifiedField = true;
                }
            }
        }
        public bool? RetryAll
        {
            get { return retryAllField; }
            set
            {
                // Lifted comparison on bool?: null against null counts as equal, while null
                // against false counts as a change and sets the flag.
                if (retryAllField != value)
                {
                    retryAllField = value;
                    modifiedField = true;
                }
            }
        }

        /// <summary>
        /// Builds an unsaved row: the key and integer codes are 0, measurements are empty, the date
        /// is DateTime.MinValue, the survey type is Traverse and RetryAll is null.
        /// </summary>
        public TblTkMeasureData()
        {
            this.msrPntIDField = 0;
            this.dirPntIDField = 0;
            this.tsuikaiNumberField = 0;
            this.face2Field = false;
            this.validDataField = false;
            this.retryDataField = false;
            // The literal 0 converts implicitly to the enum, so InputCode starts at whatever
            // member, if any, has value 0.
            this.inputCodeField = 0;
            this.hAField = Angle.DataEmpty;
            this.vAField = Angle.DataEmpty;
            this.sD1Field = Distance.DataEmpty;
            this.sD2Field = Distance.DataEmpty;
            this.htField = Distance.DataEmpty;
            this.prismConstField = Distance.DataEmpty;
            this.msrDateField = new DateTime();
            this.accuracyField = 0;
            this.targetTypeField = 0;
            this.surveyTypeField = TkSurveyType.Traverse;
            this.retryAllField = null;

            // Set to true so a fresh object reports unsaved changes even though no setter has run.
            this.modifiedField = true;
        }

        /// <summary>
        /// Copies the current row of a reader that is already positioned on a row into the fields,
        /// bypassing the setters. Non-nullable columns are cast directly, so a NULL in any of them
        /// throws InvalidCastException. Only the six measurement columns and RetryAll accept NULL.
        /// </summary>
        internal void ReadFromDB(SqlCeDataReader reader)
        {
            this.msrPntIDField = (int)reader["MsrPntID"];
            this.dirPntIDField = (int)reader["DirPntID"];
            this.tsuikaiNumberField = (int)reader["TsuikaiNumber"];
            this.face2Field = (bool)reader["Face2"];
            this.validDataField = (bool)reader["ValidData"];
            this.retryDataField = (bool)reader["RetryData"];
            this.inputCodeField = (TkInputCode)reader["InputCode"];
            // A NULL column becomes DataEmpty by way of its double form. Otherwise the stored
            // double is turned back into an Angle by the explicit cast; the next five lines do the
            // same for Angle and Distance.
            this.hAField = (Angle)((reader["HA"] == System.DBNull.Value) ? (double)Angle.DataEmpty : (double)reader["HA"]);
            this.vAField = (Angle)((reader["VA"] == System.DBNull.Value) ? (double)Angle.DataEmpty : (double)reader["VA"]);
            this.sD1Field = (Distance)((reader["SD1"] == System.DBNull.Value) ? (double)Distance.DataEmpty : (double)reader["SD1"]);
            this.sD2Field = (Distance)((reader["SD2"] == System.DBNull.Value) ? (double)Distance.DataEmpty : (double)reader["SD2"]);
            this.htField = (Distance)((reader["Ht"] == System.DBNull.Value) ? (double)Distance.DataEmpty : (double)reader["Ht"]);
            this.prismConstField = (Distance)((reader["PrismConst"] == System.DBNull.Value) ? (double)Distance.DataEmpty : (double)reader["PrismConst"]);
            this.msrDateField = (DateTime)reader["MsrDate"];
            this.accuracyField = (int)reader["Accuracy"];
            this.targetTypeField = (int)reader["TargetType"];
            this.surveyTypeField = (TkSurveyType)reader["SurveyType"];
            // Any exception while reading RetryAll, such as the result set having no such column,
            // falls back to null instead of failing the whole load.
            try
            {
                this.retryAllField = (reader["RetryAll"] != System.DBNull.Value) ? (bool?)reader["RetryAll"] : null;
            }
            catch
            {
                this.retryAllField = null;
            }

            // Cleared after every field is assigned, because the object now matches the stored
            // row.
            this.modifiedField = false;
        }
        /// <summary>
        /// Looks up one row by key and returns null when none matches. Only the first row read is
        /// used.
        /// </summary>
        public static TblTkMeasureData ReadFromDB(DBConnection dbConnection, int msrPntID)
        {
            TblTkMeasureData result = null;

            // Each method creates its own command on the shared connection and disposes it at the
            // end; the connection itself is not closed here.
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                // Enlists the command in the connection's open transaction, so it sees and joins
                // that transaction's uncommitted work. Without a transaction, the command runs on
                // its own.
                if (dbConnection.Transaction != null)
                    command.Transaction = dbConnection.Transaction;

                // The integer key is formatted into the SQL text, e.g. 42 gives WHERE MsrPntID =
                // 42.
                command.CommandText = "SELECT * FROM TkMeasureData WHERE MsrPntID = " + msrPntID.ToString();

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    if (reader.Read())
                    {
                        result = new TblTkMeasureData();
                        result.ReadFromDB(reader);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns every row matching searchCondition, sorted by orderCondition. searchCondition is
        /// a raw SQL predicate without the WHERE keyword, and orderCondition is a raw ORDER BY
        /// list. Null for either omits that clause, and an empty list means nothing matched.
        /// </summary>
        public static List<TblTkMeasureData> SearchDB(DBConnection dbConnection, String searchCondition, String orderCondition)
        {
            List<TblTkMeasureData> result = new List<TblTkMeasureData>();

            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    command.Transaction = dbConnection.Transaction;

                if (searchCondition == null)
                {
                    command.CommandText = "SELECT * FROM TkMeasureData";
                }
                else
                {
                    // Both strings are pasted into the SQL as given. For example, "DirPntID = 3"
                    // and "MsrDate DESC" produce SELECT * FROM TkMeasureData WHERE DirPntID = 3
                    // ORDER BY MsrDate DESC.
                    command.CommandText = "SELECT * FROM TkMeasureData WHERE " + searchCondition;
                }

                if (orderCondition != null)
                {
                    command.CommandText += " ORDER BY " + orderCondition;
                }

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    while (reader.Read())
                    {
                        // A new object per row, each leaving ReadFromDB with its modified flag
                        // cleared, so none will be written by UpdateToDB until changed.
                        TblTkMeasureData row = new TblTkMeasureData();
                        row.ReadFromDB(reader);
                        result.Add(row);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns only the keys of matching rows, always sorted by MsrPntID: ascending, or
        /// descending when desc is true. The predicate follows the same raw rules as SearchDB.
        /// </summary>
        public static List<Int32> GetPrimarykeyList(DBConnection dbConnection, String searchCondition, Boolean desc)
        {
            List<Int32> result = new List<Int32>();

            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    command.Transaction = dbConnection.Transaction;

                if (searchCondition == null)
                {
                    command.CommandText = "SELECT MsrPntID FROM TkMeasureData ORDER BY MsrPntID";
                }
                else
                {
                    command.CommandText = "SELECT MsrPntID FROM TkMeasureData WHERE " + searchCondition + " ORDER BY MsrPntID";
                }

                // DESC is appended after ORDER BY MsrPntID in both branches, giving for example
                // SELECT MsrPntID FROM TkMeasureData ORDER BY MsrPntID DESC.
                if (desc)
                    command.CommandText += " DESC";

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    while (reader.Read())
                    {
                        // Column 0 is MsrPntID, the only selected column.
                        result.Add((int)reader[0]);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Counts matching rows using the same raw predicate rules as SearchDB. Null counts the
        /// whole table, and no match gives 0.
        /// </summary>
        public static int Count(DBConnection dbConnection, String searchCondition)
        {
            int result = 0;

            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    command.Transaction = dbConnection.Transaction;

                if (searchCondition == null)
                {
                    command.CommandText = "SELECT COUNT(*) FROM TkMeasureData";
                }
                else
                {
                    command.CommandText = "SELECT COUNT(*) FROM TkMeasureData WHERE " + searchCondition;
                }

                // The scalar is unboxed straight to int, so this relies on COUNT(*) coming back as
                // an Int32.
                result = (int)command.ExecuteScalar();
            }

            return result;
        }

        /// <summary>
        /// Inserts this object alone by wrapping it in a one-item list, so it shares the batch
        /// path, including receiving its new key.
        /// </summary>
        public void AddToDB(DBConnection dbConnection)
        {
            List<TblTkMeasureData> list = new List<TblTkMeasureData>(1);
            list.Add(this);

            AddToDB(dbConnection, list);
        }
        /// <summary>
        /// Inserts rows in list order with one prepared command, replacing only its parameter
        /// values per row. After each insert, the row gets its new MsrPntID and a cleared modified
        /// flag, whatever the flag was before. An empty list inserts nothing. If one insert throws,
        /// rows already inserted keep their new keys and the rest stay unchanged.
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<TblTkMeasureData> list)
        {
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    command.Transaction = dbConnection.Transaction;

                // MsrPntID is left out of the column list because the database assigns it, so any
                // key already on a row is ignored and overwritten.
                command.CommandText = "INSERT INTO TkMeasureData (DirPntID, TsuikaiNumber, Face2, ValidData, RetryData, InputCode, HA, VA, SD1, SD2, Ht, PrismConst, MsrDate, Accuracy, TargetType, SurveyType, RetryAll) VALUES (@DirPntID, @TsuikaiNumber, @Face2, @ValidData, @RetryData, @InputCode, @HA, @VA, @SD1, @SD2, @Ht, @PrismConst, @MsrDate, @Accuracy, @TargetType, @SurveyType, @RetryAll)";
                command.Parameters.Clear();
                command.Parameters.Add(new SqlCeParameter("@DirPntID", SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@TsuikaiNumber", SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@Face2", SqlDbType.Bit));
                command.Parameters.Add(new SqlCeParameter("@ValidData", SqlDbType.Bit));
                command.Parameters.Add(new SqlCeParameter("@RetryData", SqlDbType.Bit));
                command.Parameters.Add(new SqlCeParameter("@InputCode", SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@HA", SqlDbType.Float));
                // Only the measurement columns and RetryAll are marked nullable, matching the
                // fields that can be sent as DBNull below.
                command.Parameters["@HA"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@VA", SqlDbType.Float));
                command.Parameters["@VA"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@SD1", SqlDbType.Float));
                command.Parameters["@SD1"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@SD2", SqlDbType.Float));
                command.Parameters["@SD2"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@Ht", SqlDbType.Float));
                command.Parameters["@Ht"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@PrismConst", SqlDbType.Float));
                command.Parameters["@PrismConst"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@MsrDate", SqlDbType.DateTime));
                command.Parameters.Add(new SqlCeParameter("@Accuracy", SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@TargetType", SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@SurveyType", SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@RetryAll", SqlDbType.Bit));
                command.Parameters["@RetryAll"].IsNullable = true;
                // Prepared once, before the loop, so each row only changes parameter values.
                command.Prepare();

                foreach (TblTkMeasureData row in list)
                {
                    command.Parameters["@DirPntID"].Value = row.dirPntIDField;
                    command.Parameters["@TsuikaiNumber"].Value = row.tsuikaiNumberField;
                    command.Parameters["@Face2"].Value = row.face2Field;
                    command.Parameters["@ValidData"].Value = row.validDataField;
                    command.Parameters["@RetryData"].Value = row.retryDataField;
                    command.Parameters["@InputCode"].Value = row.inputCodeField;
                    // An Angle or Distance without a value is written as DBNull, the counterpart
                    // of ReadFromDB turning NULL into DataEmpty.
                    if (row.hAField.HasValue)
                    {
                        command.Parameters["@HA"].Value = row.hAField;
                    }
                    else
                    {
                        command.Parameters["@HA"].Value = DBNull.Value;
                    }
                    if (row.vAField.HasValue)
                    {
                        command.Parameters["@VA"].Value = row.vAField;
                    }
                    else
                    {
                        command.Parameters["@VA"].Value = DBNull.Value;
                    }
                    if (row.sD1Field.HasValue)
                    {
                        command.Parameters["@SD1"].Value = row.sD1Field;
                    }
                    else
                    {
                        command.Parameters["@SD1"].Value = DBNull.Value;
                    }
                    if (row.sD2Field.HasValue)
                    {
                        command.Parameters["@SD2"].Value = row.sD2Field;
                    }
                    else
                    {
                        command.Parameters["@SD2"].Value = DBNull.Value;
                    }
                    if (row.htField.HasValue)
                    {
                        command.Parameters["@Ht"].Value = row.htField;
                    }
                    else
                    {
                        command.Parameters["@Ht"].Value = DBNull.Value;
                    }
                    if (row.prismConstField.HasValue)
                    {
                        command.Parameters["@PrismConst"].Value = row.prismConstField;
                    }
                    else
                    {
                        command.Parameters["@PrismConst"].Value = DBNull.Value;
                    }
                    command.Parameters["@MsrDate"].Value = row.msrDateField;
                    command.Parameters["@Accuracy"].Value = row.accuracyField;
                    command.Parameters["@TargetType"].Value = row.targetTypeField;
                    command.Parameters["@SurveyType"].Value = row.surveyTypeField;
                    if (row.retryAllField.HasValue)
                    {
                        command.Parameters["@RetryAll"].Value = row.retryAllField;
                    }
                    else
                    {
                        command.Parameters["@RetryAll"].Value = DBNull.Value;
                    }
                    SqlCeCommandTool.ExecuteNonQuery(command);
                    // Must follow the insert directly, before anything else inserts on this
                    // connection, so the identity read back belongs to this row.
                    row.msrPntIDField = DBEngine.GetLastIndentity(dbConnection);
                    row.modifiedField = false;
                }
            }
        }

        /// <summary>
        /// Writes every column of this object to the row with its MsrPntID, but only while modified
        /// is set; otherwise nothing is sent. The flag is cleared only when at least one row was
        /// affected. Updating key 0 or a deleted row changes nothing and leaves the object marked
        /// as modified.
        /// </summary>
        public void UpdateToDB(DBConnection dbConnection)
        {
            if (modifiedField)
            {
                using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                        command.Transaction = dbConnection.Transaction;

                    command.CommandText = "UPDATE TkMeasureData SET DirPntID = @DirPntID, TsuikaiNumber = @TsuikaiNumber, Face2 = @Face2, ValidData = @ValidData, RetryData = @RetryData, InputCode = @InputCode, HA = @HA, VA = @VA, SD1 = @SD1, SD2 = @SD2, Ht = @Ht, PrismConst = @PrismConst, MsrDate = @MsrDate, Accuracy = @Accuracy, TargetType = @TargetType, SurveyType = @SurveyType, RetryAll = @RetryAll WHERE MsrPntID = @MsrPntID";
                    // Parameters are rebuilt and the command is prepared on every call, because
                    // the command is created per call.
                    command.Parameters.Clear();
                    command.Parameters.Add(new SqlCeParameter("@MsrPntID", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@DirPntID", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@TsuikaiNumber", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@Face2", SqlDbType.Bit));
                    command.Parameters.Add(new SqlCeParameter("@ValidData", SqlDbType.Bit));
                    command.Parameters.Add(new SqlCeParameter("@RetryData", SqlDbType.Bit));
                    command.Parameters.Add(new SqlCeParameter("@InputCode", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@HA", SqlDbType.Float));
                    command.Parameters["@HA"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@VA", SqlDbType.Float));
                    command.Parameters["@VA"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@SD1", SqlDbType.Float));
                    command.Parameters["@SD1"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@SD2", SqlDbType.Float));
                    command.Parameters["@SD2"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@Ht", SqlDbType.Float));
                    command.Parameters["@Ht"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@PrismConst", SqlDbType.Float));
                    command.Parameters["@PrismConst"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@MsrDate", SqlDbType.DateTime));
                    command.Parameters.Add(new SqlCeParameter("@Accuracy", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@TargetType", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@SurveyType", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@RetryAll", SqlDbType.Bit));
                    command.Parameters["@RetryAll"].IsNullable = true;
                    command.Prepare();

                    // The key is used only in the WHERE clause, so an update never changes which
                    // row the object refers to.
                    command.Parameters["@MsrPntID"].Value = msrPntIDField;
                    command.Parameters["@DirPntID"].Value = dirPntIDField;
                    command.Parameters["@TsuikaiNumber"].Value = tsuikaiNumberField;
                    command.Parameters["@Face2"].Value = face2Field;
                    command.Parameters["@ValidData"].Value = validDataField;
                    command.Parameters["@RetryData"].Value = retryDataField;
                    command.Parameters["@InputCode"].Value = inputCodeField;
                    if (hAField.HasValue)
                    {
                        command.Parameters["@HA"].Value = hAField;
                    }
                    else
                    {
                        command.Parameters["@HA"].Value = DBNull.Value;
                    }
                    if (vAField.HasValue)
                    {
                        command.Parameters["@VA"].Value = vAField;
                    }
                    else
                    {
                        command.Parameters["@VA"].Value = DBNull.Value;
                    }
                    if (sD1Field.HasValue)
                    {
                        command.Parameters["@SD1"].Value = sD1Field;
                    }
                    else
                    {
                        command.Parameters["@SD1"].Value = DBNull.Value;
                    }
                    if (sD2Field.HasValue)
                    {
                        command.Parameters["@SD2"].Value = sD2Field;
                    }
                    else
                    {
                        command.Parameters["@SD2"].Value = DBNull.Value;
                    }
                    if (htField.HasValue)
                    {
                        command.Parameters["@Ht"].Value = htField;
                    }
                    else
                    {
                        command.Parameters["@Ht"].Value = DBNull.Value;
                    }
                    if (prismConstField.HasValue)
                    {
                        command.Parameters["@PrismConst"].Value = prismConstField;
                    }
                    else
                    {
                        command.Parameters["@PrismConst"].Value = DBNull.Value;
                    }
                    command.Parameters["@MsrDate"].Value = msrDateField;
                    command.Parameters["@Accuracy"].Value = accuracyField;
                    command.Parameters["@TargetType"].Value = targetTypeField;
                    command.Parameters["@SurveyType"].Value = surveyTypeField;
                    if (retryAllField.HasValue)
                    {
                        command.Parameters["@RetryAll"].Value = retryAllField;
                    }
                    else
                    {
                        command.Parameters["@RetryAll"].Value = DBNull.Value;
                    }

                    // A zero count keeps the flag set, so a later call will try the write again.
                    if (SqlCeCommandTool.ExecuteNonQuery(command) > 0)
                        modifiedField = false;
                }
            }
        }

        /// <summary>
        /// Deletes this object's row by its key, then marks the object modified because its values
        /// no longer match any stored row. The key field is kept, so a later UpdateToDB finds no
        /// row and leaves the flag set.
        /// </summary>
        public bool DeleteFromDB(DBConnection dbConnection)
        {
            bool result = DeleteFromDB(dbConnection, this.msrPntIDField);
            modifiedField = true;

            return result;
        }
        /// <summary>
        /// Returns true only if at least one row was removed. Keys of 0 or below skip the query and
        /// return false; for example, an object never inserted still has key 0.
        /// </summary>
        public static bool DeleteFromDB(DBConnection dbConnection, int msrPntID)
        {
            int count = 0;

            if (0 < msrPntID)
            {
                using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                        command.Transaction = dbConnection.Transaction;

                    command.CommandText = "DELETE FROM TkMeasureData WHERE MsrPntID = " + msrPntID.ToString();
                    count = SqlCeCommandTool.ExecuteNonQuery(command);
                }
            }

            return count > 0;
        }

        /// <summary>
        /// Deletes the rows matching the raw predicate and returns how many were removed. A null
        /// condition deletes every row in the table, and no match returns 0.
        /// </summary>
        public static int DeleteFromDB(DBConnection dbConnection, String searchCondition)
        {
            int count = 0;

            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    command.Transaction = dbConnection.Transaction;

                if (searchCondition == null)
                {
                    command.CommandText = "DELETE FROM TkMeasureData";
                }
                else
                {
                    command.CommandText = "DELETE FROM TkMeasureData WHERE " + searchCondition;
                }

                count = SqlCeCommandTool.ExecuteNonQuery(command);
            }

            return count;
        }
    }
}
