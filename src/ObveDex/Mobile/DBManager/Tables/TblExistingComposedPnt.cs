/*
 * Maps rows of the ExistingComposedPnt table to TblExistingComposedPnt objects through SQL Server
 * Compact commands, keeping a Modified flag for unsaved changes. Reads go through the static
 * ReadFromDB and SearchDB, which fill instances with the reader-based ReadFromDB; writes go
 * through AddToDB, UpdateToDB and the DeleteFromDB overloads. The primary key is produced by the
 * database: AddToDB leaves it out of the INSERT and reads it back through
 * DBEngine.GetLastIndentity, storing it on each record. The two length fields are Distance values,
 * stored as double columns and converted on read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ObveDex.Mobile.Common;
using System.Data.SqlServerCe;

namespace ObveDex.Mobile.DBManager.Tables
{
    ///<summary>Table Access Class</summary>
    internal class TblExistingComposedPnt
    {
        #region Private fields


        /// <summary>
        /// Dirty flag. It is set by the constructor and by any setter that changes a value. A read,
        /// an insert or an update that affects a row clears it, and UpdateToDB skips its work while
        /// it is false.
        /// </summary>
        private bool modifiedField;

        /// <summary>
        /// Primary key. It is 0 until AddToDB stores the key read back after inserting the row.
        /// </summary>
        private int existingComposedPntIDField;

        private int existingBuildFormIDField;

        private Distance cLOffsetField;

        private Distance hField;

        private string nameField;

        /// <summary>
        /// Property indicating that the current data includes data that has not been updated to the database.
        /// </summary>
        public bool Modified
        {
            get{ return modifiedField; }
            set{ modifiedField = value; }
        }

        #endregion


        #region Public accessors

        #region ExistingComposedPntID field Accessor

        public int ExistingComposedPntID
        {
            get{ return existingComposedPntIDField; }
            // The setter is internal so that code outside this assembly cannot re-key a record;
            // normally AddToDB assigns the key.
            internal set
            {
                if (existingComposedPntIDField != value)
                {
                    existingComposedPntIDField = value;
                    modifiedField = true;
                }
            }
        }

        #endregion



        #region ExistingBuildFormID field Accessor

        public int ExistingBuildFormID
        {
            get{ return existingBuildFormIDField; }
            // Parent key written to the row. Nothing here checks that the referenced row exists.
            set
            {
                if (existingBuildFormIDField != value)
                {
                    existingBuildFormIDField = value;
                    modifiedField = true;
                }
            }
        }

        #endregion



        #region CLOffset field Accessor

        public Distance CLOffset
        {
            get{ return cLOffsetField; }
            set
            {
                if (cLOffsetField != value)
                {
                    cLOffsetField = value;
                    modifiedField = true;
                }
            }
        }

        #endregion



        #region H field Accessor

        public Distance H
        {
            get{ return hField; }
            set
            {
                if (hField != value)
                {
                    hField = value;
                    modifiedField = true;
                }
            }
        }

        #endregion



        #region Name field Accessor

        public string Name
        {
            get{ return nameField; }
            set
            {
                if (nameField != value)
                {
                    nameField = value;
                    modifiedField = true;
                }
            }
        }

        #endregion

        #endregion  


        #region Constructor
        /// <summary>
        /// Defaults: both keys are 0, both distances are Distance.DataEmpty and Name is an empty
        /// string. Name is bound to its parameter as-is on write and cast straight to string on
        /// read, with no DBNull mapping in either direction.
        /// </summary>
        public TblExistingComposedPnt()
        {
            existingComposedPntIDField = 0;
            existingBuildFormIDField = 0;
            cLOffsetField = Distance.DataEmpty;
            hField = Distance.DataEmpty;
            nameField = string.Empty;
            modifiedField = true;
        }

        #endregion




        #region Common Functional Methods


        #region ReadFromDB

        /// <summary>
        /// Read the data stored in database
        /// </summary>
        internal void ReadFromDB(SqlCeDataReader reader)
        {
            // Every column is cast directly with no DBNull check. CLOffset and H are read as
            // double and then converted with Distance's explicit conversion.
            existingComposedPntIDField = (int)reader["ExistingComposedPntID"];
            existingBuildFormIDField = (int)reader["ExistingBuildFormID"];
            cLOffsetField = (Distance)(double)reader["CLOffset"];
            hField = (Distance)(double)reader["H"];
            nameField = (string)reader["Name"];
            // The fields now mirror the row just read, so the object starts unmodified.
            modifiedField = false;  
        }

        /// <summary>
        /// Read data stored in database
        /// </summary>
        public static TblExistingComposedPnt ReadFromDB(DBConnection dbConnection, int existingComposedPntID)
        {
            // Remains null when no row has this key.
            TblExistingComposedPnt ret = null;
            using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
            {
                // Joins the connection's open transaction, if any, so the read sees changes made
                // earlier in that transaction.
                if (dbConnection.Transaction != null)
                {
                    sqlCommand.Transaction = dbConnection.Transaction;
                }
                sqlCommand.CommandText =
                    "SELECT * FROM ExistingComposedPnt WHERE ExistingComposedPntID = " + existingComposedPntID.ToString();
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand))
                {
                    if (reader.Read())
                    {
                        ret = new TblExistingComposedPnt();
                        ret.ReadFromDB(reader);
                    }
                }
            }
            return ret;
        }


        /// <summary>
        /// Search database for a record that matches a condition
        /// </summary>
        /// <param name="dbConnection">DB Connection Object</param>
        /// <param name="searchCondition">Search Conditions (when omitted null)</param>
        /// <param name="orderCondition">Ascending,Descending Sort Conditions (when omitted null)</param>
        public static List<TblExistingComposedPnt> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
        {
            List<TblExistingComposedPnt> ret = new List<TblExistingComposedPnt>();
            using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    sqlCommand.Transaction = dbConnection.Transaction;
                }
                // searchCondition and orderCondition are appended verbatim after WHERE and ORDER
                // BY. For example, "ExistingBuildFormID = 3" with a null order gives "SELECT *
                // FROM ExistingComposedPnt WHERE ExistingBuildFormID = 3" in whatever order the
                // database returns. No matches gives an empty list.
                if (searchCondition == null)
                {
                    sqlCommand.CommandText =
                        "SELECT * FROM ExistingComposedPnt";
                }
                else
                {
                    sqlCommand.CommandText =
                        "SELECT * FROM ExistingComposedPnt" +
                        " WHERE " + searchCondition;
                }
                if (orderCondition != null)
                {
                    sqlCommand.CommandText += " ORDER BY " + orderCondition;
                }
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand))
                {
                    while (reader.Read())
                    {
                        TblExistingComposedPnt record =
                            new TblExistingComposedPnt();
                        record.ReadFromDB(reader);
                        ret.Add(record);
                    }
                }
            }
            return ret;
        }


        /// <summary>
        /// Get the list of Primary Key from the table based on search conditions
        /// </summary>
        /// <param name="dbConnection">DB Connection Object</param>
        /// <param name="searchCondition">search conditions</param>
        /// <param name="desc">sorting</param>
        public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
        {
            List<int> ret = new List<int>();
            using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    sqlCommand.Transaction = dbConnection.Transaction;
                }
                if (searchCondition == null)
                {
                    sqlCommand.CommandText = "SELECT ExistingComposedPntID FROM ExistingComposedPnt ORDER BY ExistingComposedPntID";
                }
                else
                {
                    sqlCommand.CommandText =
                        "SELECT ExistingComposedPntID FROM ExistingComposedPnt" +
                        " WHERE " + searchCondition + " ORDER BY ExistingComposedPntID";
                }
                // Appending DESC works because both query forms end in "ORDER BY
                // ExistingComposedPntID". With desc false, the keys come back ascending.
                if (desc)
                {
                    sqlCommand.CommandText += " DESC";
                }
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand))
                {
                    while (reader.Read())
                    {
                        // Only the key column is selected, so it is read by position.
                        ret.Add((int)reader[0]);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Get the count of records that matches a search condition
        /// </summary>
        /// <param name="dbConnection">DB Connection Object</param>
        /// <param name="searchCondition">Search Conditions (when omitted null)</param>
        public static int Count(DBConnection dbConnection, string searchCondition)
        {
            int ret = 0;
            using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    sqlCommand.Transaction = dbConnection.Transaction;
                }
                if (searchCondition == null)
                {
                    sqlCommand.CommandText =
                        "SELECT COUNT(*) FROM ExistingComposedPnt";
                }
                else
                {
                    sqlCommand.CommandText =
                        "SELECT COUNT(*) FROM ExistingComposedPnt" +
                        " WHERE " + searchCondition;
                }
                // COUNT(*) arrives as a boxed int; the command is executed directly rather than
                // through SqlCeCommandTool.
                ret = (int)sqlCommand.ExecuteScalar();
            }
            return ret;
        }

        #endregion


        #region AddToDB

        /// <summary>
        /// Add the data to the database (this is an instance method)
        /// </summary>
        /// <param name="dbConnection">DB Connection Object</param>
        public void AddToDB(DBConnection dbConnection)
        {
            // Routes a single insert through the bulk path so that the key read-back happens in
            // one place.
            List<TblExistingComposedPnt> list = new List<TblExistingComposedPnt>(1);
            list.Add(this);
            AddToDB(dbConnection, list);
        }

        /// <summary>
        /// Add to the database (static method, bulk data addition)
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<TblExistingComposedPnt> list)
        {
            using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    sqlCommand.Transaction = dbConnection.Transaction;
                }
                // The key column is left out, so the database assigns it. Any
                // ExistingComposedPntID already set on a record is ignored here and then replaced.
                sqlCommand.CommandText =
                    "INSERT INTO ExistingComposedPnt (ExistingBuildFormID, CLOffset, H, Name)" +
                    " VALUES (@ExistingBuildFormID, @CLOffset, @H, @Name)";
                // Parameters are declared and the command prepared once per call; each record only
                // supplies new values.
                sqlCommand.Parameters.Clear();
                                    sqlCommand.Parameters.Add(
                        new SqlCeParameter("@ExistingBuildFormID", SqlDbType.Int));
                    sqlCommand.Parameters.Add(
                        new SqlCeParameter("@CLOffset", SqlDbType.Float));
                    sqlCommand.Parameters.Add(
                        new SqlCeParameter("@H", SqlDbType.Float));
                    sqlCommand.Parameters.Add(
                        new SqlCeParameter("@Name", SqlDbType.NVarChar, 255));
                sqlCommand.Prepare();
                foreach (TblExistingComposedPnt record in list)
                {
                                        sqlCommand.Parameters["@ExistingBuildFormID"].Value = record.existingBuildFormIDField;
                    sqlCommand.Parameters["@CLOffset"].Value = record.cLOffsetField;
                    sqlCommand.Parameters["@H"].Value = record.hField;
                    sqlCommand.Parameters["@Name"].Value = record.nameField;
                    // The insert must run before the read-back, and the read-back must come before
                    // the next insert overwrites the last generated key. For two records, each
                    // gets the value GetLastIndentity returns right after its own INSERT.
                    SqlCeCommandTool.ExecuteNonQuery(sqlCommand);
                    record.existingComposedPntIDField = DBEngine.GetLastIndentity(dbConnection);
                                        // Cleared per record. If an insert throws midway, the
                                        // records already written have their keys and clear flags,
                                        // while the rest keep key 0 and stay modified.
                                        record.modifiedField = false;
                }
            }
        }

        #endregion


        #region UpdateToDB

        /// <summary>
        /// Rewrites every non-key column of the row whose key equals this object's ID, but only
        /// when modified. The flag clears only if a row was affected, so an object never added (key
        /// 0) stays modified and nothing is inserted.
        /// </summary>
        public void UpdateToDB(DBConnection dbConnection)
        {
            if (modifiedField)
            {
                using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        sqlCommand.Transaction = dbConnection.Transaction;
                    }
                    sqlCommand.CommandText =
                        "UPDATE ExistingComposedPnt SET " +
                        "ExistingBuildFormID = @ExistingBuildFormID, CLOffset = @CLOffset, H = @H, Name = @Name" +
                        " WHERE ExistingComposedPntID = @ExistingComposedPntID";
                    sqlCommand.Parameters.Clear();
                                        sqlCommand.Parameters.Add(
                        new SqlCeParameter("@ExistingComposedPntID", SqlDbType.Int));
                    sqlCommand.Parameters.Add(
                        new SqlCeParameter("@ExistingBuildFormID", SqlDbType.Int));
                    sqlCommand.Parameters.Add(
                        new SqlCeParameter("@CLOffset", SqlDbType.Float));
                    sqlCommand.Parameters.Add(
                        new SqlCeParameter("@H", SqlDbType.Float));
                    sqlCommand.Parameters.Add(
                        new SqlCeParameter("@Name", SqlDbType.NVarChar, 255));
                    sqlCommand.Prepare();
                    sqlCommand.Parameters["@ExistingComposedPntID"].Value = existingComposedPntIDField;
                    sqlCommand.Parameters["@ExistingBuildFormID"].Value = existingBuildFormIDField;
                    sqlCommand.Parameters["@CLOffset"].Value = cLOffsetField;
                    sqlCommand.Parameters["@H"].Value = hField;
                    sqlCommand.Parameters["@Name"].Value = nameField;
                    if (SqlCeCommandTool.ExecuteNonQuery(sqlCommand) > 0)
                    {
                        modifiedField = false;
                    }
                }
            }
        }

        #endregion


        #region DeleteFromDB
                /// <summary>
        /// Delete this data from the database.
        /// </summary>
        /// <param name="dbConnection">DB Connection Object</param>
        public bool DeleteFromDB(DBConnection dbConnection)
        {
            // Marks the object modified regardless of the outcome, since after a delete it no
            // longer matches any row.
            bool ret = DeleteFromDB(dbConnection, existingComposedPntIDField);
            modifiedField = true;
            return ret;
        }

        /// <summary>
        /// Delete data from the database.
        /// </summary>
        /// <param name="dbConnection">DB Connection Object</param>
        public static bool DeleteFromDB(DBConnection dbConnection, int existingComposedPntID)
        {
            int ret = 0;
            // Keys of 0 or below are skipped and reported as false. That covers a record that was
            // never added.
            if (existingComposedPntID > 0)
            {
                using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        sqlCommand.Transaction = dbConnection.Transaction;
                    }
                    sqlCommand.CommandText =
                        "DELETE FROM ExistingComposedPnt WHERE ExistingComposedPntID = " + existingComposedPntID.ToString();
                    ret = SqlCeCommandTool.ExecuteNonQuery(sqlCommand);
                }
            }
            // True only if a row was actually removed.
            return ret > 0;
        }


        /// <summary>
        /// Delete data from the database using search conditions.
        /// </summary>
        /// <param name="dbConnection">DB Connection Object</param>
        /// <param name="searchCondition">Search conditions (if omitted null deletes all)</param>
        public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
        {
            int ret = 0;
            using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    sqlCommand.Transaction = dbConnection.Transaction;
                }
                // A null condition deletes all rows; the count of deleted rows is returned either
                // way.
                if (searchCondition == null)
                {
                    sqlCommand.CommandText =
                        "DELETE FROM ExistingComposedPnt";
                }
                else
                {
                    sqlCommand.CommandText =
                        "DELETE FROM ExistingComposedPnt WHERE " + searchCondition;
                }
                ret = SqlCeCommandTool.ExecuteNonQuery(sqlCommand);
            }
            return ret;
        }


        #endregion


        #endregion
    }
}
