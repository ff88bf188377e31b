/*
 * Maps rows of the XRadialMeasurePnt table in a SQL Server Compact database to objects and back.
 * The reader-based ReadFromDB fills one instance from the current row, and the static search
 * methods build SELECT text, run it through SqlCeCommandTool and turn each row into an instance or
 * a key. AddToDB, UpdateToDB and DeleteFromDB write changes back, and every command joins the
 * connection's current transaction when one is set. A Modified flag is shared by the setters and
 * the DB methods: it records whether the object differs from what was last read or written, and
 * UpdateToDB does nothing unless it is set. Inserts and updates both require exactly one of
 * TSRawID and GPSRawID to hold a value.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Collections.Generic;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DBManager.Tables
{
    internal class TblXRadialMeasurePnt
    {
        /// <summary>
        /// True for a new object and after any real change through a setter. False after a read, an
        /// insert or an update that touched a row. Set to true again after a delete.
        /// </summary>
        private bool modifiedField;

        /// <summary>
        /// Primary key generated by the database; stays 0 on a new object until AddToDB stores the
        /// generated value.
        /// </summary>
        private int xRadialMeasurePntIDField;
        private int xRadialMeasurePntsIDField;
        /// <summary>
        /// Exactly one of this and gPSRawIDField must be non-null when the record is inserted or
        /// updated, otherwise ArgumentOutOfRangeException is thrown.
        /// </summary>
        private int? tSRawIDField;
        private int? gPSRawIDField;
        private Distance heightField;
        private Distance cLOffsetField;
        private bool noSortFlagField;
        private bool poleExistFlagField;
        private int attributesField;
        private string noteField;

        public bool Modified
        {
            get { return this.modifiedField; }
            set { this.modifiedField = value; }
        }

        public int XRadialMeasurePntID
        {
            get { return this.xRadialMeasurePntIDField; }
            // Only code in this assembly can change the key; AddToDB writes the field directly
            // after each insert.
            internal set
            {
                // Assigning the value already held leaves Modified untouched, so only real changes
                // make UpdateToDB write; every setter below follows this pattern.
                if (this.xRadialMeasurePntIDField != value)
                {
                    this.xRadialMeasurePntIDField = value;
                    this.modifiedField = true;
                }
            }
        }

        public int XRadialMeasurePntsID
        {
            get { return this.xRadialMeasurePntsIDField; }
            set
            {
                if (this.xRadialMeasurePntsIDField != value)
                {
                    this.xRadialMeasurePntsIDField = value;
                    this.modifiedField = true;
                }
            }
        }

        public int? TSRawID
        {
            get { return this.tSRawIDField; }
            set
            {
                // Lifted nullable comparison: null to null counts as equal, while null to 5 or 5
                // to null counts as a change and sets Modified.
                if (this.tSRawIDField != value)
                {
                    this.tSRawIDField = value;
                    this.modifiedField = true;
                }
            }
        }

        public int? GPSRawID
        {
            get { return this.gPSRawIDField; }
            set
            {
                if (this.gPSRawIDField != value)
                {
                    this.gPSRawIDField = value;
                    this.modifiedField = true;
                }
            }
        }

        public Distance Height
        {
            get { return this.heightField; }
            set
            {
                if (this.heightField != value)
                {
                    this.heightField = value;
                    this.modifiedField = true;
                }
            }
        }

        public Distance CLOffset
        {
            get { return this.cLOffsetField; }
            set
            {
                if (this.cLOffsetField != value)
                {
                    this.cLOffsetField = value;
                    this.modifiedField = true;
                }
            }
        }

        public bool NoSortFlag
        {
            get { return this.noSortFlagField; }
            set
            {
                if (this.noSortFlagField != value)
                {
                    this.noSortFlagField = value;
                    this.modifiedField = true;
                }
            }
        }

        public bool PoleExist
        {
            get { return this.poleExistFlagField; }
            set
            {
                if (this.poleExistFlagField != value)
                {
                    this.poleExistFlagField = value;
                    this.modifiedField = true;
                }
            }
        }

        public int Attributes
        {
            get { return this.attributesField; }
            set
            {
                if (this.attributesField != value)
                {
                    this.attributesField = value;
                    this.modifiedField = true;
                }
            }
        }

        public string Note
        {
            get { return this.noteField; }
            set
            {
                // String comparison is by value, so "abc" to "abc" is no change, but "" to null is
                // a change.
                if (this.noteField != value)
                {
                    this.noteField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// A fresh object counts as modified and has both raw IDs null, so one of TSRawID or
        /// GPSRawID must be set before AddToDB or UpdateToDB, or they throw.
        /// </summary>
        public TblXRadialMeasurePnt()
        {
            this.xRadialMeasurePntIDField = 0;
            this.xRadialMeasurePntsIDField = 0;
            this.tSRawIDField = null;
            this.gPSRawIDField = null;
            this.cLOffsetField = (Distance)0d;
            this.heightField = (Distance)0d;
            this.poleExistFlagField = false;
            this.attributesField = 0;
            this.noSortFlagField = false;
            this.noteField = "";
            this.modifiedField = true;
        }

        /// <summary>
        /// Reads columns by name from the reader's current row, so the caller must have called Read
        /// first. A DBNull in any column other than TSRawID, GPSRawID and Note makes its cast throw
        /// InvalidCastException.
        /// </summary>
        internal void ReadFromDB(SqlCeDataReader reader)
        {
            this.xRadialMeasurePntIDField = (int)reader["XRadialMeasurePntID"];

            this.xRadialMeasurePntsIDField = (int)reader["XRadialMeasurePntsID"];

            this.tSRawIDField = reader["TSRawID"] == DBNull.Value ? null : (int)reader["TSRawID"];

            this.gPSRawIDField = reader["GPSRawID"] == DBNull.Value ? null : (int)reader["GPSRawID"];

            // Distance values are stored as floating-point columns and converted through double.
            this.cLOffsetField = (Distance)(double)reader["CLOffset"];

            this.heightField = (Distance)(double)reader["Height"];

            this.noSortFlagField = (bool)reader["NoSortFlag"];

            this.poleExistFlagField = (bool)reader["PoleExist"];

            this.attributesField = (int)reader["Attributes"];

            // A NULL Note comes back as null, not as the empty string the constructor uses.
            this.noteField = reader["Note"] == DBNull.Value ? null : (string)reader["Note"];

            // Cleared last so the object counts as matching its stored row.
            this.modifiedField = false;
        }
        #region DB Search Functions
        /// <summary>
        /// Returns null when no row has the given key; otherwise only the first row read is used.
        /// </summary>
        public static TblXRadialMeasurePnt ReadFromDB(DBConnection dbConnection, int xRadialMeasurePntID)
        {
            TblXRadialMeasurePnt ret = null;

            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    cmd.Transaction = dbConnection.Transaction;
                }

                cmd.CommandText = "SELECT * FROM XRadialMeasurePnt WHERE XRadialMeasurePntID = " + xRadialMeasurePntID.ToString();

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    if (reader.Read())
                    {
                        ret = new TblXRadialMeasurePnt();
                        ret.ReadFromDB(reader);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// searchCondition is placed verbatim after WHERE and orderCondition after ORDER BY, and
        /// null omits either clause. For example, "XRadialMeasurePntsID = 3" and "Height" give
        /// SELECT * FROM XRadialMeasurePnt WHERE XRadialMeasurePntsID = 3 ORDER BY Height. The list
        /// is empty when nothing matches.
        /// </summary>
        public static List<TblXRadialMeasurePnt> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
        {
            List<TblXRadialMeasurePnt> retList = new List<TblXRadialMeasurePnt>();

            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    cmd.Transaction = dbConnection.Transaction;
                }

                if (searchCondition == null)
                {
                    cmd.CommandText = "SELECT * FROM XRadialMeasurePnt";
                }
                else
                {
                    cmd.CommandText = "SELECT * FROM XRadialMeasurePnt WHERE " + searchCondition;
                }

                if (orderCondition != null)
                {
                    cmd.CommandText += " ORDER BY " + orderCondition;
                }

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        TblXRadialMeasurePnt rec = new TblXRadialMeasurePnt();
                        rec.ReadFromDB(reader);
                        retList.Add(rec);
                    }
                }
            }

            return retList;
        }

        /// <summary>
        /// Returns only the keys, always sorted by key. With searchCondition null and desc true the
        /// text becomes SELECT XRadialMeasurePntID FROM XRadialMeasurePnt ORDER BY
        /// XRadialMeasurePntID DESC.
        /// </summary>
        public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
        {
            List<int> retList = new List<int>();

            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    cmd.Transaction = dbConnection.Transaction;
                }

                if (searchCondition == null)
                {
                    cmd.CommandText = "SELECT XRadialMeasurePntID FROM XRadialMeasurePnt ORDER BY XRadialMeasurePntID";
                }
                else
                {
                    cmd.CommandText = "SELECT XRadialMeasurePntID FROM XRadialMeasurePnt WHERE " + searchCondition + " ORDER BY XRadialMeasurePntID";
                }

                // DESC only works here because ORDER BY XRadialMeasurePntID is always the last
                // clause of the text.
                if (desc) cmd.CommandText += " DESC";

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        retList.Add((int)reader[0]);
                    }
                }
            }

            return retList;
        }

        /// <summary>
        /// Counts the rows matching searchCondition, placed verbatim after WHERE, or all rows when
        /// it is null.
        /// </summary>
        public static int Count(DBConnection dbConnection, string searchCondition)
        {
            int count = 0;

            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    cmd.Transaction = dbConnection.Transaction;
                }

                if (searchCondition == null)
                {
                    cmd.CommandText = "SELECT COUNT(*) FROM XRadialMeasurePnt";
                }
                else
                {
                    cmd.CommandText = "SELECT COUNT(*) FROM XRadialMeasurePnt WHERE " + searchCondition;
                }

                // The cast assumes ExecuteScalar returns the COUNT(*) result as an int.
                count = (int)cmd.ExecuteScalar();
            }
            return count;
        }
        #endregion
        #region DB Add Delete Change Functions
        /// <summary>
        /// Wraps this object in a one-item list so single and batch inserts share one code path.
        /// </summary>
        public void AddToDB(DBConnection dbConnection)
        {
            List<TblXRadialMeasurePnt> list = new List<TblXRadialMeasurePnt>(1);
            list.Add(this);
            AddToDB(dbConnection, list);
        }

        /// <summary>
        /// One command is built and prepared once, and only its parameter values change for each
        /// record. Records are inserted in list order. If one record breaks the TSRawID/GPSRawID
        /// rule, the records before it are already inserted, with keys assigned and Modified
        /// cleared. That record and the ones after it are left untouched.
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<TblXRadialMeasurePnt> list)
        {
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    cmd.Transaction = dbConnection.Transaction;
                }

                // The key column is left out so the database generates it.
                cmd.CommandText = "INSERT INTO XRadialMeasurePnt (XRadialMeasurePntsID, TSRawID, GPSRawID, CLOffset, Height, NoSortFlag, PoleExist, Attributes, Note) VALUES (@XRadialMeasurePntsID, @TSRawID, @GPSRawID, @CLOffset, @Height, @NoSortFlag, @PoleExist, @Attributes, @Note)";

                cmd.Parameters.Clear();

                cmd.Parameters.Add(new SqlCeParameter("@XRadialMeasurePntsID", SqlDbType.Int));

                cmd.Parameters.Add(new SqlCeParameter("@TSRawID", SqlDbType.Int));
                // Marked nullable because either raw ID is written as DBNull when it has no value.
                cmd.Parameters["@TSRawID"].IsNullable = true;

                cmd.Parameters.Add(new SqlCeParameter("@GPSRawID", SqlDbType.Int));
                cmd.Parameters["@GPSRawID"].IsNullable = true;

                cmd.Parameters.Add(new SqlCeParameter("@CLOffset", SqlDbType.Float));

                cmd.Parameters.Add(new SqlCeParameter("@Height", SqlDbType.Float));

                cmd.Parameters.Add(new SqlCeParameter("@NoSortFlag", SqlDbType.Bit));

                cmd.Parameters.Add(new SqlCeParameter("@PoleExist", SqlDbType.Bit));

                cmd.Parameters.Add(new SqlCeParameter("@Attributes", SqlDbType.Int));

                cmd.Parameters.Add(new SqlCeParameter("@Note", SqlDbType.NVarChar, 255));

                cmd.Prepare();

                foreach (TblXRadialMeasurePnt rec in list)
                {
                    // Rejects a record when both raw IDs are set or both are null; only one of
                    // them may hold a value.
                    if (rec.tSRawIDField.HasValue == rec.gPSRawIDField.HasValue)
                    {
                        throw new ArgumentOutOfRangeException();
                    }

                    cmd.Parameters["@XRadialMeasurePntsID"].Value = rec.xRadialMeasurePntsIDField;

                    if (rec.tSRawIDField.HasValue) cmd.Parameters["@TSRawID"].Value = rec.tSRawIDField; else cmd.Parameters["@TSRawID"].Value = DBNull.Value;

                    if (rec.gPSRawIDField.HasValue) cmd.Parameters["@GPSRawID"].Value = rec.gPSRawIDField; else cmd.Parameters["@GPSRawID"].Value = DBNull.Value;

                    cmd.Parameters["@CLOffset"].Value = rec.CLOffset;

                    cmd.Parameters["@Height"].Value = rec.heightField;

                    cmd.Parameters["@NoSortFlag"].Value = rec.noSortFlagField;

                    cmd.Parameters["@PoleExist"].Value = rec.poleExistFlagField;

                    cmd.Parameters["@Attributes"].Value = rec.attributesField;

                    // A null Note is stored as database NULL.
                    cmd.Parameters["@Note"].Value = (object)rec.noteField ?? DBNull.Value;

                    SqlCeCommandTool.ExecuteNonQuery(cmd);

                    // Read right after this record's insert and before the next one runs, then
                    // stored as this record's key.
                    rec.xRadialMeasurePntIDField = DBEngine.GetLastIndentity(dbConnection);

                    // The record now matches its stored row.
                    rec.modifiedField = false;
                }
            }
        }

        /// <summary>
        /// Does nothing when Modified is false, so an unchanged object sends no command. The raw-ID
        /// rule is checked before any command is created.
        /// </summary>
        public void UpdateToDB(DBConnection dbConnection)
        {
            if (this.modifiedField)
            {
                // Same exactly-one rule as in AddToDB, so an update cannot leave both raw IDs null
                // or both set.
                if (this.tSRawIDField.HasValue == this.gPSRawIDField.HasValue)
                {
                    throw new ArgumentOutOfRangeException();
                }

                using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        cmd.Transaction = dbConnection.Transaction;
                    }

                    cmd.CommandText = "UPDATE XRadialMeasurePnt SET XRadialMeasurePntsID = @XRadialMeasurePntsID, TSRawID = @TSRawID, GPSRawID = @GPSRawID, CLOffset = @CLOffset, Height = @Height, NoSortFlag = @NoSortFlag, PoleExist = @PoleExist, Attributes = @Attributes, Note = @Note WHERE XRadialMeasurePntID = @XRadialMeasurePntID";

                    cmd.Parameters.Clear();

                    cmd.Parameters.Add(new SqlCeParameter("@XRadialMeasurePntID", SqlDbType.Int));

                    cmd.Parameters.Add(new SqlCeParameter("@XRadialMeasurePntsID", SqlDbType.Int));

                    cmd.Parameters.Add(new SqlCeParameter("@TSRawID", SqlDbType.Int));
                    cmd.Parameters["@TSRawID"].IsNullable = true;

                    cmd.Parameters.Add(new SqlCeParameter("@GPSRawID", SqlDbType.Int));
                    cmd.Parameters["@GPSRawID"].IsNullable = true;

                    cmd.Parameters.Add(new SqlCeParameter("@CLOffset", SqlDbType.Float));

                    cmd.Parameters.Add(new SqlCeParameter("@Height", SqlDbType.Float));

                    cmd.Parameters.Add(new SqlCeParameter("@NoSortFlag", SqlDbType.Bit));

                    cmd.Parameters.Add(new SqlCeParameter("@PoleExist", SqlDbType.Bit));

                    cmd.Parameters.Add(new SqlCeParameter("@Attributes", SqlDbType.Int));

                    cmd.Parameters.Add(new SqlCeParameter("@Note", SqlDbType.NVarChar, 255));

                    cmd.Prepare();

                    // The row is picked by the stored key, so an object whose key is still 0
                    // updates no row.
                    cmd.Parameters["@XRadialMeasurePntID"].Value = this.xRadialMeasurePntIDField;

                    cmd.Parameters["@XRadialMeasurePntsID"].Value = this.xRadialMeasurePntsIDField;

                    if (this.tSRawIDField.HasValue) cmd.Parameters["@TSRawID"].Value = this.tSRawIDField; else cmd.Parameters["@TSRawID"].Value = DBNull.Value;

                    if (this.gPSRawIDField.HasValue) cmd.Parameters["@GPSRawID"].Value = this.gPSRawIDField; else cmd.Parameters["@GPSRawID"].Value = DBNull.Value;

                    cmd.Parameters["@CLOffset"].Value = this.cLOffsetField;

                    cmd.Parameters["@Height"].Value = this.heightField;

                    cmd.Parameters["@NoSortFlag"].Value = this.noSortFlagField;

                    cmd.Parameters["@PoleExist"].Value = this.poleExistFlagField;

                    cmd.Parameters["@Attributes"].Value = this.attributesField;

                    cmd.Parameters["@Note"].Value = (object)this.noteField ?? DBNull.Value;

                    // Modified is cleared only when a row was actually changed; if no row has this
                    // key, the object stays modified.
                    if (SqlCeCommandTool.ExecuteNonQuery(cmd) > 0)
                    {
                        this.modifiedField = false;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the row with this object's key. Modified is set to true whatever the result, so
        /// the object no longer counts as matching a stored row, while its key field keeps its old
        /// value.
        /// </summary>
        public bool DeleteFromDB(DBConnection dbConnection)
        {
            bool ret = DeleteFromDB(dbConnection, this.xRadialMeasurePntIDField);
            this.modifiedField = true;
            return ret;
        }

        public static bool DeleteFromDB(DBConnection dbConnection, int xRadialMeasurePntID)
        {
            int affectedRecordCount = 0;

            // Keys of 0 or below send no command and return false, as with a new object whose key
            // is still 0.
            if (xRadialMeasurePntID > 0)
            {
                using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        cmd.Transaction = dbConnection.Transaction;
                    }

                    cmd.CommandText = "DELETE FROM XRadialMeasurePnt WHERE XRadialMeasurePntID = " + xRadialMeasurePntID.ToString();

                    affectedRecordCount = SqlCeCommandTool.ExecuteNonQuery(cmd);
                }
            }

            // True only when at least one row was removed.
            return (affectedRecordCount > 0);
        }

        /// <summary>
        /// Returns how many rows were deleted; a null searchCondition deletes every row in the
        /// table.
        /// </summary>
        public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
        {
            int affectedRecordCount = 0;

            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    cmd.Transaction = dbConnection.Transaction;
                }

                if (searchCondition == null)
                {
                    cmd.CommandText = "DELETE FROM XRadialMeasurePnt";
                }
                else
                {
                    cmd.CommandText = "DELETE FROM XRadialMeasurePnt WHERE " + searchCondition;
                }

                affectedRecordCount = SqlCeCommandTool.ExecuteNonQuery(cmd);
            }

            return affectedRecordCount;
        }
        #endregion
    }
}
