/*
 * Maps one row of the XSectionRefPnt table to an object and reads, inserts, updates and deletes
 * such rows through a SqlCeCommand built on the caller's DBConnection. Each command joins the
 * connection's current transaction when one is set, so a caller can group several calls and commit
 * or roll them back together. The Modified flag ties the pieces together: a new object or a
 * changed property sets it, and a read, a successful insert or an update that hits a row clears
 * it. UpdateToDB only writes while the flag is set. Filters and sort orders are passed in as raw
 * SQL text and appended to the statement.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace ObveDex.Mobile.DBManager.Tables
{
    internal class TblXSectionRefPnt
    {
        /// <summary>
        /// True while the in-memory values may differ from the stored row; UpdateToDB reads it to
        /// decide whether to write at all.
        /// </summary>
        private bool modifiedField;
        private int xSectionRefPntIDField;
        private int xSectionIDField;
        private string groupNametField;
        private DateTime msrDateField;

	    public bool Modified
        {
            get { return modifiedField; }
            set { modifiedField = value; }
        }
        public int XSectionRefPntID
        {
            get { return xSectionRefPntIDField; }
            set
            {
                // Assigning the value already held leaves Modified untouched, so re-setting a
                // loaded value does not cause a needless UPDATE.
                if (xSectionRefPntIDField != value)
                {
                    xSectionRefPntIDField = value;
                    modifiedField = true;
                }
            }
        }
        public int XSectionID
        {
            get { return xSectionIDField; }
            set
            {
                if (xSectionIDField != value)
                {
                    xSectionIDField = value;
                    modifiedField = true;
                }
            }
        }
        public string GroupName
        {
            get { return groupNametField; }
            set
            {
                if (groupNametField != value)
                {
                    groupNametField = value;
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

        #region [Init & Read function]
        /// <summary>
        /// Starts with key 0 and Modified set, so a fresh object counts as unsaved; key 0 also
        /// makes the key-based delete return false without running a query.
        /// </summary>
        public TblXSectionRefPnt()
        {
            xSectionRefPntIDField = 0;
            xSectionIDField = 0;

            groupNametField = string.Empty;
            msrDateField = DateTime.MinValue;

            modifiedField = true;
        }
        /// <summary>
        /// Copies the reader's current row into the fields and clears Modified, since the object
        /// now matches storage. XSectionRefPntID, XSectionID and MsrDate are cast directly, so they
        /// must not be DBNull in the row.
        /// </summary>
        internal void ReadFromDB(SqlCeDataReader reader)
        {
            xSectionRefPntIDField = (int)reader["XSectionRefPntID"];
            xSectionIDField = (int)reader["XSectionID"];
            
            // A database NULL becomes a C# null rather than an empty string, and the insert and
            // update code turn null back into DBNull.
            groupNametField = (reader["GroupName"] == System.DBNull.Value) ? null : (string)reader["GroupName"];
            msrDateField = (DateTime)reader["MsrDate"];

            modifiedField = false;
        }
        /// <summary>
        /// Returns null when no row has the given key; otherwise it returns a new object filled
        /// from the first row read.
        /// </summary>
        static public TblXSectionRefPnt ReadFromDB(DBConnection dbConnection, int xSectionRefPntID)
        {
            TblXSectionRefPnt data = null;
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                cmd.CommandText = "SELECT * FROM XSectionRefPnt WHERE XSectionRefPntID = " + xSectionRefPntID.ToString();

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    if (reader.Read())
                    {
                        data = new TblXSectionRefPnt();
                        data.ReadFromDB(reader);
                    }
                }
            }
            return data;
        }
        /// <summary>
        /// searchCondition is the SQL after WHERE and orderCondition the SQL after ORDER BY; null
        /// leaves out that clause. The result is an empty list, never null, when nothing matches.
        /// </summary>
        static public List<TblXSectionRefPnt> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
        {
            List<TblXSectionRefPnt> list = new List<TblXSectionRefPnt>();
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                if (searchCondition == null)
                {
                    cmd.CommandText = "SELECT * FROM XSectionRefPnt";
                }
                else
                {
                    cmd.CommandText = "SELECT * FROM XSectionRefPnt WHERE " + searchCondition;
                }

                if (orderCondition != null)
                {
                    cmd.CommandText += " ORDER BY " + orderCondition;
                }

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        TblXSectionRefPnt data = new TblXSectionRefPnt();
                        data.ReadFromDB(reader);
                        list.Add(data);
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Keys are always sorted by XSectionRefPntID, and desc appends DESC to that ORDER BY. For
        /// stored keys 3, 7 and 5 this gives [3, 5, 7], or [7, 5, 3] with desc.
        /// </summary>
        static public List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
        {
            List<int> list = new List<int>();
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                if (searchCondition == null)
                {
                    cmd.CommandText = "SELECT XSectionRefPntID FROM XSectionRefPnt ORDER BY XSectionRefPntID";
                }
                else
                {
                    cmd.CommandText = "SELECT XSectionRefPntID FROM XSectionRefPnt WHERE " + searchCondition + " ORDER BY XSectionRefPntID";
                }

                if (desc)
                {
                    cmd.CommandText += " DESC";
                }

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        list.Add((int)reader[0]);
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Returns the COUNT(*) of rows matching searchCondition, or of the whole table when it is
        /// null.
        /// </summary>
        static public int Count(DBConnection dbConnection, string searchCondition)
        {
            int retCount = 0;
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                if (searchCondition == null)
                {
                    cmd.CommandText = "SELECT COUNT(*) FROM XSectionRefPnt";
                }
                else
                {
                    cmd.CommandText = "SELECT COUNT(*) FROM XSectionRefPnt WHERE " + searchCondition;
                }

                // This runs the command directly with ExecuteScalar instead of going through
                // SqlCeCommandTool as the other methods do.
                retCount = (int)cmd.ExecuteScalar();
            }
            return retCount;
        }
        #endregion

        #region [Add function]
        /// <summary>
        /// Wraps this object in a one-item list so single and bulk inserts share one code path,
        /// which also clears Modified.
        /// </summary>
        public void AddToDB(DBConnection dbConnection)
        {
            List<TblXSectionRefPnt> list = new List<TblXSectionRefPnt>(1);
            list.Add(this);
            AddToDB(dbConnection, list);
        }
        /// <summary>
        /// Inserts every item in list order with one prepared command. The key is written
        /// explicitly, so the caller must set a XSectionRefPntID that is not already stored.
        /// </summary>
        static public void AddToDB(DBConnection dbConnection, List<TblXSectionRefPnt> list)
        {
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                cmd.CommandText = "INSERT INTO XSectionRefPnt (XSectionRefPntID, XSectionID, GroupName, MsrDate) VALUES (@XSectionRefPntID, @XSectionID, @GroupName, @MsrDate)";

                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SqlCeParameter("@XSectionRefPntID", System.Data.SqlDbType.Int));
                cmd.Parameters.Add(new SqlCeParameter("@XSectionID", System.Data.SqlDbType.Int));
                cmd.Parameters.Add(new SqlCeParameter("@GroupName", System.Data.SqlDbType.NVarChar, 255));
                cmd.Parameters["@GroupName"].IsNullable = true;
                cmd.Parameters.Add(new SqlCeParameter("@MsrDate", System.Data.SqlDbType.DateTime));
                
                // The parameter set is built and prepared once, and the loop below only changes
                // parameter values for each row.
                cmd.Prepare();

                // Each row runs as its own statement. If one throws, the rows before it stay
                // inserted unless the caller's transaction is rolled back.
                foreach (TblXSectionRefPnt data in list)
                {
                    cmd.Parameters["@XSectionRefPntID"].Value = data.xSectionRefPntIDField;
                    cmd.Parameters["@XSectionID"].Value = data.xSectionIDField;
                    
                    // A null GroupName must be sent as DBNull.Value, which the nullable parameter
                    // accepts.
                    if (data.groupNametField != null)
                    {
                        cmd.Parameters["@GroupName"].Value = data.groupNametField;
                    }
                    else
                    {
                        cmd.Parameters["@GroupName"].Value = System.DBNull.Value;
                    }

                    cmd.Parameters["@MsrDate"].Value = data.msrDateField;
                    
                    SqlCeCommandTool.ExecuteNonQuery(cmd);

                    // Cleared only after that row's insert has run, so objects after a failing row
                    // keep Modified set.
                    data.modifiedField = false;
                }
            }
        }
        #endregion

        #region [Update function]
        /// <summary>
        /// Does nothing when Modified is false, so calling it on an unchanged loaded object costs
        /// no database round trip.
        /// </summary>
        public void UpdateToDB(DBConnection dbConnection)
        {
            if (modifiedField)
            {
                using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                        cmd.Transaction = dbConnection.Transaction;

                    // The key is used only in WHERE and cannot be changed this way; after setting
                    // XSectionRefPntID, the statement targets the row with the new key.
                    cmd.CommandText = "UPDATE XSectionRefPnt SET XSectionID = @XSectionID, GroupName = @GroupName, MsrDate = @MsrDate WHERE XSectionRefPntID = @XSectionRefPntID";

                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlCeParameter("@XSectionRefPntID", System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(new SqlCeParameter("@XSectionID", System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(new SqlCeParameter("@GroupName", System.Data.SqlDbType.NVarChar, 255));
                    cmd.Parameters["@GroupName"].IsNullable = true;
                    cmd.Parameters.Add(new SqlCeParameter("@MsrDate", System.Data.SqlDbType.DateTime));
                    
                    cmd.Prepare();

                    cmd.Parameters["@XSectionRefPntID"].Value = xSectionRefPntIDField;
                    cmd.Parameters["@XSectionID"].Value = xSectionIDField;

                    cmd.Parameters["@GroupName"].Value = groupNametField;
                    // Overwrites the value assigned just above, so a null GroupName is always sent
                    // as DBNull.Value.
                    if (groupNametField != null)
                    {
                        cmd.Parameters["@GroupName"].Value = groupNametField;
                    }
                    else
                    {
                        cmd.Parameters["@GroupName"].Value = System.DBNull.Value;
                    }

                    cmd.Parameters["@MsrDate"].Value = msrDateField;
                    
                    // Modified stays set when no row matched, for example when the key is not
                    // stored, so the caller can tell the write did not land.
                    if (SqlCeCommandTool.ExecuteNonQuery(cmd) > 0)
                    {
                        modifiedField = false;
                    }
                }
            }
        }
        #endregion

        #region [Delete function]
        /// <summary>
        /// Sets Modified again after deleting, marking the object as no longer matching storage
        /// whether or not a row was removed.
        /// </summary>
        public bool DeleteFromDB(DBConnection dbConnection)
        {
            bool retValue = DeleteFromDB(dbConnection, xSectionRefPntIDField);

            modifiedField = true;

            return retValue;
        }
        static public bool DeleteFromDB(DBConnection dbConnection, int xSectionRefPntID)
        {
            int effectRecord = 0;

            // Keys of zero or below skip the query and return false, which covers an object that
            // was never given a key.
            if (xSectionRefPntID > 0)
            {
                using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                        cmd.Transaction = dbConnection.Transaction;

                    cmd.CommandText = "DELETE FROM XSectionRefPnt WHERE XSectionRefPntID = " + xSectionRefPntID.ToString();

                    effectRecord = SqlCeCommandTool.ExecuteNonQuery(cmd);
                }

            }
            return effectRecord > 0;
        }
        /// <summary>
        /// Returns the number of rows removed. A null searchCondition deletes every row in the
        /// table.
        /// </summary>
        static public int DeleteFromDB(DBConnection dbConnection, string searchCondition)
        {
            int effectRecord = 0;
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                if (searchCondition == null)
                {
                    cmd.CommandText = "DELETE FROM XSectionRefPnt";
                }
                else
                {
                    cmd.CommandText = "DELETE FROM XSectionRefPnt WHERE " + searchCondition;
                }

                effectRecord = SqlCeCommandTool.ExecuteNonQuery(cmd);
            }
            return effectRecord;
        }
        #endregion
    }
}
