using System.Collections.Generic;
using System.Linq;
using System.Data.SqlServerCe;

namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Record for one XMeasureTapeOffset row; the Modified flag tells UpdateToDB whether a write is
    /// needed, and it is cleared only by ReadFromDB, a successful insert or an update that touched
    /// a row.
    /// </summary>
    internal class TblXMeasureTapeOffset
    {
        // Fields having public accessors
        private bool modifiedField;                               // フィールド変更有無 (true - 変更あり、false - 変更なし)
        private int xSTapeOffsetIDField;                          // Primary Key     
        private int xMeasurePntIDField;                           // フィールド
        private int connectionOrderField;                             // フィールド
        private double offsetWField;                                // フィールド
        private double offsetHField;                                // フィールド

        // Public accessors
        public bool Modified
        {
            get { return modifiedField; }
            set { modifiedField = value; }
        }

        public int XSTapeOffsetID
        {
            get { return xSTapeOffsetIDField; }                   // Primary Key
            // Internal setter: outside code cannot repoint a record to another row, because the
            // key is set by the database on insert or by ReadFromDB.
            internal set
            {
                // Each setter raises the flag only when the value really changes, so assigning the
                // same value leaves a clean record clean.
                if (this.xSTapeOffsetIDField != value)
                {
                    this.xSTapeOffsetIDField = value;
                    modifiedField = true;
                }
            }
        }

        public int XMeasurePntID
        {
            get { return xMeasurePntIDField; }                      // フィールド
            set
            {
                if (this.xMeasurePntIDField != value)
                {
                    this.xMeasurePntIDField = value;
                    modifiedField = true;
                }
            }
        }

        public int ConnectionOrder
        {
            get { return connectionOrderField; }                        // フィールド
            set
            {
                if (this.connectionOrderField != value)
                {
                    this.connectionOrderField = value;
                    modifiedField = true;
                }
            }
        }

        public double OffsetW
        {
            get { return offsetWField; }                    // フィールド
            set
            {
                // Doubles compare exactly here, so any change in the last bit marks the record
                // modified, while assigning NaN over NaN always sets the flag because NaN never
                // equals itself.
                if (this.offsetWField != value)
                {
                    this.offsetWField = value;
                    modifiedField = true;
                }
            }
        }

        public double OffsetH
        {
            get { return offsetHField; }                    // フィールド
            set
            {
                if (this.offsetHField != value)
                {
                    this.offsetHField = value;
                    modifiedField = true;
                }
            }
        }

        // Constructor
        public TblXMeasureTapeOffset()
        {
            xSTapeOffsetIDField = 0;                                  // Primary Key     
            xMeasurePntIDField = 0;                               // フィールド
            connectionOrderField = 0;                                 // フィールド
            offsetWField = 0.0;                                 // フィールド
            offsetHField = 0.0;                                 // フィールド
            // A new record starts as modified so that it counts as unsaved until AddToDB or
            // ReadFromDB clears the flag.
            modifiedField = true;                                 // Change Flag
        }

        // Public methods

        /// <summary>
        /// Read a row from the XMeasureTapeOffset table and copy it to the new record
        /// </summary>
        /// <param name="reader">SqlCeDataReader object of the XMeasureTapeOffset table</param>

        internal void ReadFromDB(SqlCeDataReader reader)
        {
            // The casts need the reader columns to be exactly int and float; a NULL column would
            // throw here instead of yielding a default.
            this.xSTapeOffsetIDField = (int)reader["XSTapeOffsetID"];                       // Primary Key     
            this.xMeasurePntIDField = (int)reader["XMeasurePntID"];                     // フィールド
            this.connectionOrderField = (int)reader["ConnectionOrder"];                         // フィールド
            this.offsetWField = (double)reader["OffsetW"];                        // フィールド
            this.offsetHField = (double)reader["OffsetH"];                        // フィールド
            // Values just loaded match the database, so the record starts clean and UpdateToDB
            // skips it until a setter changes something.
            this.modifiedField = false;
        }

        /// <summary>
        /// Read a row from the XMeasureTapeOffset table and return a new record of the row 
        /// </summary>
        /// <param name="dbConnection">DBConnection object</param>
        /// <param name="xSTapeOffsetID">Primary Key of the XMeasureTapeOffset table</param> 	  
        /// <returns>New record of a row read from the XMeasureTapeOffset table</returns>

        public static TblXMeasureTapeOffset ReadFromDB(DBConnection dbConnection, int xSTapeOffsetID)
        {
            // Stays null when no row has the key, so callers must check for null rather than
            // expect an exception.
            TblXMeasureTapeOffset newRecord = null;

            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                // The command joins the open transaction when there is one, so the read sees
                // uncommitted changes made through the same connection.
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                cmd.CommandText = "SELECT * FROM XMeasureTapeOffset WHERE XSTapeOffsetID = " + xSTapeOffsetID.ToString();

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    if (reader.Read())
                    {
                        newRecord = new TblXMeasureTapeOffset();
                        newRecord.ReadFromDB(reader);
                    }
                }
            }
            return newRecord;
        }

        /// <summary>
        /// List records of the XMeasureTapeOffset table with a search condition and an order condition
        /// </summary>
        /// <param name="dbConnection">DBConnection object</param>
        /// <param name="searchCondition">Search condition</param> 
        /// <param name="orderCondition">Order condition</param> 
        /// <returns>List of records of the XMeasureTapeOffset table</returns>

        public static List<TblXMeasureTapeOffset> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
        {
            List<TblXMeasureTapeOffset> recordList = new List<TblXMeasureTapeOffset>();

            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                // searchCondition and orderCondition are pasted into the SQL as raw text, so they
                // must already be valid SQL Server Compact fragments, and null means no WHERE or
                // ORDER BY clause.
                if (searchCondition == null)
                    cmd.CommandText = "SELECT * FROM XMeasureTapeOffset";
                else
                    cmd.CommandText = "SELECT * FROM XMeasureTapeOffset WHERE " + searchCondition;

                // Without an order condition the row order is whatever the engine returns, so
                // callers that need the chain order must pass one, e.g. "ConnectionOrder".
                if (orderCondition != null)
                    cmd.CommandText += " ORDER BY " + orderCondition;

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        TblXMeasureTapeOffset record = new TblXMeasureTapeOffset();
                        record.ReadFromDB(reader);
                        recordList.Add(record);
                    }
                }
            }
            return recordList;
        }

        /// <summary>
        /// Get a list of Primary Keys of the XMeasureTapeOffset table
        /// </summary>
        /// <param name="dbConnection">DBConnection object</param>
        /// <param name="searchCondition">Search condition</param>
        /// <param name="desc">true - Descending, false - Ascending</param>   
        /// <returns>List of Primary Keys</returns>

        public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
        {
            List<int> primaryKeyList = new List<int>();

            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                if (searchCondition == null)
                    cmd.CommandText = "SELECT XSTapeOffsetID FROM XMeasureTapeOffset ORDER BY XSTapeOffsetID";
                else
                    cmd.CommandText = "SELECT XSTapeOffsetID FROM XMeasureTapeOffset WHERE " + searchCondition + " ORDER BY XSTapeOffsetID";

                // DESC is appended after "ORDER BY XSTapeOffsetID", so it applies to the key sort
                // in both branches above.
                if (desc == true)
                    cmd.CommandText += " DESC";

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    while (reader.Read())
                        primaryKeyList.Add((int)reader[0]);
                }
            }
            return primaryKeyList;
        }

        /// <summary>
        /// Count the XMeasureTapeOffset table with a search condition
        /// </summary>
        /// <param name="dbConnection">DBConnection object</param>
        /// <param name="searchCondition">Search condition</param> 
        /// <returns>Number of records of the XMeasureTapeOffset table</returns>

        public static int Count(DBConnection dbConnection, string searchCondition)
        {
            int count = 0;

            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                if (searchCondition == null)
                    cmd.CommandText = "SELECT COUNT(*) FROM XMeasureTapeOffset";
                else
                    cmd.CommandText = "SELECT COUNT(*) FROM XMeasureTapeOffset WHERE " + searchCondition;

                // COUNT(*) returns an int in SQL Server Compact, so the cast is direct; with no
                // matching rows it is 0, not null.
                count = (int)cmd.ExecuteScalar();
            }
            return count;
        }
       
        /// <summary>
        /// Add this new record to the XMeasureTapeOffset table
        /// </summary>
        /// <param name="dbConnection">DBConnection object</param>

        public void AddToDB(DBConnection dbConnection)
        {
            // The single-record insert goes through the list overload so both paths share the same
            // prepared command and key retrieval.
            List<TblXMeasureTapeOffset> list = new List<TblXMeasureTapeOffset>(1);
            list.Add(this);
            TblXMeasureTapeOffset.AddToDB(dbConnection, list);
        }

        /// <summary>
        /// Add a list of new records to the XMeasureTapeOffset table
        /// </summary>
        /// <param name="dbConnection">DBConnection object</param>
        /// <param name="list">List of XMeasureTapeOffset records</param>

        public static void AddToDB(DBConnection dbConnection, List<TblXMeasureTapeOffset> list)
        {
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                // XSTapeOffsetID is left out of the INSERT because the database assigns it;
                // whatever the record holds there before the insert is ignored.
                cmd.CommandText = "INSERT INTO XMeasureTapeOffset (XMeasurePntID, ConnectionOrder, OffsetW, OffsetH) "
                    + "VALUES (@XMeasurePntID, @ConnectionOrder, @OffsetW, @OffsetH)";
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SqlCeParameter("@XMeasurePntID", System.Data.SqlDbType.Int));
                cmd.Parameters.Add(new SqlCeParameter("@ConnectionOrder", System.Data.SqlDbType.Int));
                cmd.Parameters.Add(new SqlCeParameter("@OffsetW", System.Data.SqlDbType.Float));
                cmd.Parameters.Add(new SqlCeParameter("@OffsetH", System.Data.SqlDbType.Float));
                // The command is prepared once and only the parameter values change per record, so
                // a batch reuses one plan.
                cmd.Prepare();
                // If an insert throws partway through, earlier records already have keys and clean
                // flags while the rest keep their old state; rolling back depends on the caller's
                // transaction.
                foreach (TblXMeasureTapeOffset record in list)
                {
                    cmd.Parameters["@XMeasurePntID"].Value = record.xMeasurePntIDField;
                    cmd.Parameters["@ConnectionOrder"].Value = record.connectionOrderField;
                    cmd.Parameters["@OffsetW"].Value = record.offsetWField;
                    cmd.Parameters["@OffsetH"].Value = record.offsetHField;
                    // The identity must be read right after each insert and on the same
                    // connection, before the next ExecuteNonQuery, or the record would get a later
                    // row's key.
                    SqlCeCommandTool.ExecuteNonQuery(cmd);

                    // Get the assigned primary key
                    record.xSTapeOffsetIDField = DBEngine.GetLastIndentity(dbConnection);
                    // Modification ends
                    record.modifiedField = false;
                }
            }
        }

        /// <summary>
        /// Update the record in the XMeasureTapeOffset table
        /// </summary>
        /// <param name="dbConnection">DBConnection object</param>

        public void UpdateToDB(DBConnection dbConnection)
        {
            // Clean records are skipped without touching the database, so saving unchanged records
            // costs nothing.
            if (modifiedField == false)
                return;                                             // No modification 

            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                cmd.CommandText = "UPDATE XMeasureTapeOffset SET "
                    + "XMeasurePntID = @XMeasurePntID, ConnectionOrder = @ConnectionOrder, "
                    + "OffsetW = @OffsetW, OffsetH = @OffsetH WHERE XSTapeOffsetID = @XSTapeOffsetID";
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SqlCeParameter("@XSTapeOffsetID", System.Data.SqlDbType.Int));
                cmd.Parameters.Add(new SqlCeParameter("@XMeasurePntID", System.Data.SqlDbType.Int));
                cmd.Parameters.Add(new SqlCeParameter("@ConnectionOrder", System.Data.SqlDbType.Int));
                cmd.Parameters.Add(new SqlCeParameter("@OffsetW", System.Data.SqlDbType.Float));
                cmd.Parameters.Add(new SqlCeParameter("@OffsetH", System.Data.SqlDbType.Float));
                cmd.Prepare();

                cmd.Parameters["@XSTapeOffsetID"].Value = xSTapeOffsetIDField;
                cmd.Parameters["@XMeasurePntID"].Value = xMeasurePntIDField;
                cmd.Parameters["@ConnectionOrder"].Value = connectionOrderField;
                cmd.Parameters["@OffsetW"].Value = offsetWField;
                cmd.Parameters["@OffsetH"].Value = offsetHField;

                // The flag is cleared only when a row matched the key; if no row matched, for
                // example because it was deleted, the record stays modified.
                if (SqlCeCommandTool.ExecuteNonQuery(cmd) > 0)
                    modifiedField = false;
            }
        }

        /// <summary>
        /// Delete this record from the XMeasureTapeOffset table
        /// </summary>
        /// <param name="dbConnection">DBConnection object</param>
        /// <returns>true - The record found is successfully deleted, false - Error</returns> 

        public bool DeleteFromDB(DBConnection dbConnection)
        {
            // The key is kept after the delete, so a later UpdateToDB would match no row and leave
            // the flag set.
            bool result = DeleteFromDB(dbConnection, this.xSTapeOffsetIDField);
            // After a delete the record no longer matches any row, so it is marked modified even
            // if the delete found nothing.
            modifiedField = true;
            return result;
        }

        /// <summary>
        /// Delete a record of the specified primary key from the XMeasureTapeOffset table
        /// </summary>
        /// <param name="dbConnection">DBConnection object</param>        
        /// <param name="xSTapeOffsetID">Primary Key of the XMeasureTapeOffset table</param>
        /// <returns>true - The record found is successfully deleted, false - Error</returns> 

        public static bool DeleteFromDB(DBConnection dbConnection, int xSTapeOffsetID)
        {
            int nRecord = 0;
            // Keys of 0 or less are never sent, so a record that was never inserted (key 0)
            // returns false without a query.
            if (xSTapeOffsetID > 0)
            {
                using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                        cmd.Transaction = dbConnection.Transaction;

                    cmd.CommandText = "DELETE FROM XMeasureTapeOffset WHERE XSTapeOffsetID = " + xSTapeOffsetID.ToString();
                    nRecord = SqlCeCommandTool.ExecuteNonQuery(cmd);
                }
            }
            return nRecord > 0;
        }

        /// <summary>
        /// Delete records of the XMeasureTapeOffset table with a search condition
        /// </summary>
        /// <param name="dbConnection">DBConnection object</param>        
        /// <param name="searchCondition">Search condition</param>
        /// <returns>Number of records deleted</returns>

        public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
        {
            int nRecord = 0;
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                // A null condition deletes every row in the table; the return value is the count
                // of rows removed, 0 when none matched.
                if (searchCondition == null)
                    cmd.CommandText = "DELETE FROM XMeasureTapeOffset";
                else
                    cmd.CommandText = "DELETE FROM XMeasureTapeOffset WHERE " + searchCondition;

                nRecord = SqlCeCommandTool.ExecuteNonQuery(cmd);
            }
            return nRecord;
        }
    }
}
