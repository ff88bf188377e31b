/*
 * Maps rows of the ControlPoint table to and from TblControlPoint objects using SQL Server Compact
 * commands, with a Modified flag tracking whether an object's fields differ from what was last
 * read or written. Instances come from the static ReadFromDB and SearchDB, which fill them through
 * the reader-based ReadFromDB. Changes go back through AddToDB, UpdateToDB and the DeleteFromDB
 * overloads. Every method builds its own command on the given DBConnection and joins the
 * connection's open transaction when there is one, so several calls can be committed or rolled
 * back together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ObveDex.Mobile.Common;
using System.Data.SqlServerCe;

namespace ObveDex.Mobile.DBManager.Tables
{
    ///<summary>Table Access Class</summary>
    internal class TblControlPoint
    {
        #region Private fields


        /// <summary>
        /// Dirty flag. The constructor and any setter that changes a value set it to true. Reading
        /// a row, inserting a record or an update that affects a row clears it. UpdateToDB does
        /// nothing while it is false.
        /// </summary>
        private bool modifiedField;

        /// <summary>
        /// Primary key. AddToDB inserts it as given, so the caller chooses its value.
        /// </summary>
        private int controlPointIDField;

        /// <summary>
        /// Null here stands for SQL NULL in the ClassName column, in both directions.
        /// </summary>
        private string classNameField;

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

        #region ControlPointID field Accessor

        public int ControlPointID
        {
            get{ return controlPointIDField; }
            set
            {
                // Only a real change marks the object modified; assigning the current ID again
                // leaves the flag alone.
                if (controlPointIDField != value)
                {
                    controlPointIDField = value;
                    modifiedField = true;
                }
            }
        }

        #endregion



        #region ClassName field Accessor

        public string ClassName
        {
            get{ return classNameField; }
            set
            {
                // String != compares contents, so assigning an equal string does not set the flag.
                if (classNameField != value)
                {
                    classNameField = value;
                    modifiedField = true;
                }
            }
        }

        #endregion

        #endregion  


        #region Constructor
        /// <summary>
        /// A new object starts with ID 0 and is marked modified because nothing in it has been
        /// written yet.
        /// </summary>
        public TblControlPoint()
        {
            controlPointIDField = 0;
            classNameField = null;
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
            // The ID is cast directly, while ClassName is checked for DBNull first so that a NULL
            // column becomes a null string.
            controlPointIDField = (int)reader["ControlPointID"];
            classNameField = reader["ClassName"] == DBNull.Value ? null : (string)reader["ClassName"];
            // The fields now match the row just read, so the object starts out unmodified.
            modifiedField = false;  
        }

        /// <summary>
        /// Read data stored in database
        /// </summary>
        public static TblControlPoint ReadFromDB(DBConnection dbConnection, int controlPointID)
        {
            // Stays null when no row has the requested ID, so callers must check the result for
            // null.
            TblControlPoint ret = null;
            using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
            {
                // Enlists the command in the connection's current transaction, if any, so the read
                // sees that transaction's uncommitted changes.
                if (dbConnection.Transaction != null)
                {
                    sqlCommand.Transaction = dbConnection.Transaction;
                }
                sqlCommand.CommandText =
                    "SELECT * FROM ControlPoint WHERE ControlPointID = " + controlPointID.ToString();
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand))
                {
                    // Only the first row is read; ControlPointID is the key, so at most one row
                    // can match.
                    if (reader.Read())
                    {
                        ret = new TblControlPoint();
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
        public static List<TblControlPoint> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
        {
            List<TblControlPoint> ret = new List<TblControlPoint>();
            using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    sqlCommand.Transaction = dbConnection.Transaction;
                }
                // Both conditions are raw SQL fragments appended as written. For example,
                // searchCondition "A = 1" and orderCondition "B DESC" give "SELECT * FROM
                // ControlPoint WHERE A = 1 ORDER BY B DESC". A null condition omits its clause,
                // and a search with no matches returns an empty list.
                if (searchCondition == null)
                {
                    sqlCommand.CommandText =
                        "SELECT * FROM ControlPoint";
                }
                else
                {
                    sqlCommand.CommandText =
                        "SELECT * FROM ControlPoint" +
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
                        // Each row gets a fresh object, so the returned records are independent
                        // and all start unmodified.
                        TblControlPoint record =
                            new TblControlPoint();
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
                    sqlCommand.CommandText = "SELECT ControlPointID FROM ControlPoint ORDER BY ControlPointID";
                }
                else
                {
                    sqlCommand.CommandText =
                        "SELECT ControlPointID FROM ControlPoint" +
                        " WHERE " + searchCondition + " ORDER BY ControlPointID";
                }
                // DESC can simply be appended because both branches end with "ORDER BY
                // ControlPointID". With desc true, the keys come back from highest to lowest.
                if (desc)
                {
                    sqlCommand.CommandText += " DESC";
                }
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand))
                {
                    while (reader.Read())
                    {
                        // Column 0 is the only column selected, which is ControlPointID.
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
                        "SELECT COUNT(*) FROM ControlPoint";
                }
                else
                {
                    sqlCommand.CommandText =
                        "SELECT COUNT(*) FROM ControlPoint" +
                        " WHERE " + searchCondition;
                }
                // COUNT(*) comes back as a boxed int, hence the direct cast. This query calls
                // ExecuteScalar on the command itself rather than through SqlCeCommandTool.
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
            // Wraps this object in a one-element list so that single and bulk inserts share the
            // same code.
            List<TblControlPoint> list = new List<TblControlPoint>(1);
            list.Add(this);
            AddToDB(dbConnection, list);
        }

        /// <summary>
        /// Add to the database (static method, bulk data addition)
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<TblControlPoint> list)
        {
            using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    sqlCommand.Transaction = dbConnection.Transaction;
                }
                // ControlPointID is part of the INSERT, so each record must already carry a key
                // that is not in the table.
                sqlCommand.CommandText =
                    "INSERT INTO ControlPoint (ControlPointID, ClassName)" +
                    " VALUES (@ControlPointID, @ClassName)";
                // The parameters are declared and the command is prepared once. The loop then only
                // swaps values, so N records cost one prepare and N executions.
                sqlCommand.Parameters.Clear();
                                    sqlCommand.Parameters.Add(
                        new SqlCeParameter("@ControlPointID", SqlDbType.Int));
                    sqlCommand.Parameters.Add(
                        new SqlCeParameter("@ClassName", SqlDbType.NVarChar, 255));
                    sqlCommand.Parameters["@ClassName"].IsNullable = true;
                sqlCommand.Prepare();
                foreach (TblControlPoint record in list)
                {
                                        sqlCommand.Parameters["@ControlPointID"].Value = record.controlPointIDField;
                    // ADO.NET sends SQL NULL only for DBNull.Value, so a null ClassName is
                    // translated before being bound.
                    if (record.classNameField != null)
                    {
                        sqlCommand.Parameters["@ClassName"].Value = record.classNameField;
                    }
                    else
                    {
                        sqlCommand.Parameters["@ClassName"].Value = DBNull.Value;
                    }
                    SqlCeCommandTool.ExecuteNonQuery(sqlCommand);
                                        // The flag is cleared record by record after each insert.
                                        // If an insert throws partway through the list, the
                                        // earlier records are cleared and the rest keep their
                                        // flag.
                                        record.modifiedField = false;
                }
            }
        }

        #endregion


        #region UpdateToDB

        /// <summary>
        /// Writes ClassName back to the row with this object's ID, but only when the object is
        /// modified. The flag is cleared only if a row was affected. A freshly constructed object
        /// with ID 0, or any ID not in the table, matches nothing, inserts nothing and stays
        /// modified.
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
                        "UPDATE ControlPoint SET " +
                        "ClassName = @ClassName" +
                        " WHERE ControlPointID = @ControlPointID";
                    sqlCommand.Parameters.Clear();
                                        sqlCommand.Parameters.Add(
                        new SqlCeParameter("@ControlPointID", SqlDbType.Int));
                    sqlCommand.Parameters.Add(
                        new SqlCeParameter("@ClassName", SqlDbType.NVarChar, 255));
                    sqlCommand.Parameters["@ClassName"].IsNullable = true;
                    sqlCommand.Prepare();
                    sqlCommand.Parameters["@ControlPointID"].Value = controlPointIDField;
                    if (classNameField != null)
                    {
                        sqlCommand.Parameters["@ClassName"].Value = classNameField;
                    }
                    else
                    {
                        sqlCommand.Parameters["@ClassName"].Value = DBNull.Value;
                    }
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
            // The flag is set whether or not a row was deleted, so the object no longer claims to
            // match the database.
            bool ret = DeleteFromDB(dbConnection, controlPointIDField);
            modifiedField = true;
            return ret;
        }

        /// <summary>
        /// Delete data from the database.
        /// </summary>
        /// <param name="dbConnection">DB Connection Object</param>
        public static bool DeleteFromDB(DBConnection dbConnection, int controlPointID)
        {
            int ret = 0;
            // IDs of 0 or below skip the query and report false. A default-constructed object,
            // with ID 0, never reaches the database here.
            if (controlPointID > 0)
            {
                using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        sqlCommand.Transaction = dbConnection.Transaction;
                    }
                    sqlCommand.CommandText =
                        "DELETE FROM ControlPoint WHERE ControlPointID = " + controlPointID.ToString();
                    ret = SqlCeCommandTool.ExecuteNonQuery(sqlCommand);
                }
            }
            // True when at least one row was removed; false when the ID was not found or was not
            // positive.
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
                // A null condition removes every row in the table. The return value is the number
                // of rows deleted.
                if (searchCondition == null)
                {
                    sqlCommand.CommandText =
                        "DELETE FROM ControlPoint";
                }
                else
                {
                    sqlCommand.CommandText =
                        "DELETE FROM ControlPoint WHERE " + searchCondition;
                }
                ret = SqlCeCommandTool.ExecuteNonQuery(sqlCommand);
            }
            return ret;
        }


        #endregion


        #endregion
    }
}
