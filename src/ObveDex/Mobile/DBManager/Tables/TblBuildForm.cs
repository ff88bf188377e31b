/*
 * Maps one row of the BuildForm table to an object with six integer columns and a modified flag,
 * and provides static helpers that read, search, count, insert, update and delete such rows over a
 * SQL Server Compact connection. Every query method attaches the DBConnection's current
 * transaction when one exists, so a caller can group several calls inside one transaction.
 * Property setters raise the modified flag only on a real change. Reads and successful inserts or
 * updates clear it, UpdateToDB skips the database while it is clear, and deleting raises it again.
 * Search, count and delete-by-condition take SQL fragments that are appended to the statement text
 * exactly as given.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Collections.Generic;

namespace ObveDex.Mobile.DBManager.Tables
{
    ///<summary>
    ///Table TblBuildForm
    ///</summary>
    internal class TblBuildForm
    {
        //Private Table Fields
        private bool modifiedField;
        /// <summary>
        /// Identity key assigned by the database; it stays 0 until the object is read from or
        /// inserted into the table, and DeleteFromDB(int) treats any value of 0 or below as no row.
        /// </summary>
        private int buildFormIDField;
        private int xSectionIDField;
        private int templateIDField;
        private int attributesField;
        private int statusField;
        private int xsectTypeIDField;

        ///<summary>Record was modified</summary>
        public bool Modified
        {
            get { return modifiedField; }
            // Writing the flag directly lets a caller force or suppress the next UpdateToDB, since
            // that method checks only this flag and never compares values with the stored row.
            set { modifiedField = value; }
        }

        //Table Fields
        ///<summary>ID of build form</summary>
        public int BuildFormID
        {
            get { return buildFormIDField; }
            // Internal, so only this assembly can change the key; like the other setters it marks
            // the record modified only when the value actually differs, so assigning 5 over 5
            // leaves Modified unchanged.
            internal set { if (buildFormIDField != value) { buildFormIDField = value; modifiedField = true; } }
        }
        ///<summary>ID of xsection on field code</summary>
        public int XSectionID
        {
            get { return xSectionIDField; }
            set { if (xSectionIDField != value) { xSectionIDField = value; modifiedField = true; } }
        }
        ///<summary>ID of template of build form</summary>
        public int TemplateID
        {
            get { return templateIDField; }
            set { if (templateIDField != value) { templateIDField = value; modifiedField = true; } }
        }
        ///<summary>Attributes</summary>
        public int Attributes
        {
            get { return attributesField; }
            set { if (attributesField != value) { attributesField = value; modifiedField = true; } }
        }
        ///<summary>Status of build form </summary>
        public int Status
        {
            get { return statusField; }
            set { if (statusField != value) { statusField = value; modifiedField = true; } }
        }
        ///<summary>Build form type </summary>
        public int XSectTypeID
        {
            get { return xsectTypeIDField; }
            set { if (xsectTypeIDField != value) { xsectTypeIDField = value; modifiedField = true; } }
        }


        //Constructor
        ///<summary>
        ///Default Constructor
        ///</summary>
        public TblBuildForm()
        {
            buildFormIDField = 0;
            xSectionIDField = 0;
            templateIDField = 0;
            attributesField = 0;
            statusField = 0;
            xsectTypeIDField = 0;
            // A new object counts as unsaved, so UpdateToDB on it attempts an UPDATE; with
            // BuildFormID still 0 that matches no row and the flag stays true.
            modifiedField = true;
        }

        //Functions
        internal void ReadFromDB(SqlCeDataReader reader)
        {
            // Fills the fields from the reader's current row by column name; each of these four
            // columns must hold a non-null int or the cast throws, and no later field is set.
            buildFormIDField = (int)reader["BuildFormID"];
            xSectionIDField = (int)reader["XSectionID"];
            templateIDField = (int)reader["TemplateID"];
            attributesField = (int)reader["Attributes"];

            // Status and XSectTypeID are read together: if either lookup or cast throws, for
            // example when the result set lacks one of these columns or holds NULL, both fall back
            // to 0, so a readable Status is replaced by 0 when only XSectTypeID throws.
            try
            { 
                statusField = (int)reader["Status"];
                xsectTypeIDField = (int)reader["XSectTypeID"];
            }
            catch
            {
                statusField = 0;
                xsectTypeIDField = 0;
            }
            // The values now match the row just read, so the record starts unmodified.
            modifiedField = false;
        }

        ///<summary>
        ///Read a TblBuildForm record from the database
        ///</summary>
        ///<returns>
        ///<b>null</b> when there is no record with the specified key in the database.
        ///</returns> 
        public static TblBuildForm ReadFromDB(DBConnection dbConnection, int buildFormID)
        {
            // Stays null when the key matches no row, which is the documented not-found result.
            TblBuildForm buildForm = null;
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                // Enlists the command in the connection's open transaction, if there is one, so
                // the statement runs as part of it.
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }
                // The key is an int, so its text form is only digits and an optional minus sign;
                // only the first returned row is used.
                command.CommandText = "SELECT * FROM BuildForm WHERE BuildFormID = " + buildFormID.ToString();
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    if (reader.Read())
                    {
                        buildForm = new TblBuildForm();
                        buildForm.ReadFromDB(reader);
                    }
                }
            }
            return buildForm;
        }

        ///<summary>
        ///Read records from the database table TblBuildForm.
        ///</summary>
        ///<returns>
        ///<b>List</b> of <b>TblBuildForm</b> objects representing a table rows.
        ///</returns> 
        public static List<TblBuildForm> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
        {
            List<TblBuildForm> buildFormList = new List<TblBuildForm>();
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }
                // A null searchCondition selects every row; otherwise the string is placed after
                // WHERE exactly as given, so it must be a valid SQL condition on BuildForm
                // columns.
                if (searchCondition == null)
                {
                    command.CommandText = "SELECT * FROM BuildForm";
                }
                else
                {
                    command.CommandText = "SELECT * FROM BuildForm WHERE " + searchCondition;
                }
                // Without an orderCondition the rows come back in whatever order the database
                // returns them.
                if (orderCondition != null)
                {
                    command.CommandText += " ORDER BY " + orderCondition;
                }
                using (System.Data.SqlServerCe.SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    // Each row becomes a fresh object whose Modified flag is false; an empty
                    // result yields an empty list, never null.
                    while (reader.Read())
                    {
                        TblBuildForm buildForm = new TblBuildForm();
                        buildForm.ReadFromDB(reader);
                        buildFormList.Add(buildForm);
                    }
                }
            }
            return buildFormList;
        }

        ///<summary>
        ///Read primary key from records in the database table TblBuildForm.
        ///</summary>
        ///<returns>
        ///<b>List</b> of <b>int</b> representing a primary keys list.
        ///</returns> 
        public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
        {
            List<int> primarykeyList = new List<int>();
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }
                if (searchCondition == null)
                {
                    // Results are always sorted by key: for keys 3, 7 and 9 the list is 3, 7, 9,
                    // or 9, 7, 3 when desc appends DESC to this ORDER BY.
                    command.CommandText = "SELECT BuildFormID FROM BuildForm ORDER BY BuildFormID";
                }
                else
                {
                    command.CommandText = "SELECT BuildFormID FROM BuildForm WHERE " + searchCondition + " ORDER BY BuildFormID";
                }
                if (desc)
                {
                    command.CommandText += " DESC";
                }

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    while (reader.Read())
                    {
                        // Reads column 0, the only selected column, which must be an int.
                        primarykeyList.Add((int)reader[0]);
                    }
                }
            }
            return primarykeyList;
        }

        ///<summary>
        ///Read number of records from the database table TblBuildForm.
        ///</summary>
        ///<returns>
        ///<b>int</b> representing a count.
        ///</returns> 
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
                    command.CommandText = "SELECT COUNT(*) FROM BuildForm";
                }
                else
                {
                    command.CommandText = "SELECT COUNT(*) FROM BuildForm WHERE " + searchCondition;
                }
                // Calls ExecuteScalar directly rather than going through SqlCeCommandTool; the
                // single COUNT(*) value is cast to int, and a filter that matches no rows gives 0.
                count = (int)command.ExecuteScalar();
            }

            return count;
        }

        ///<summary>
        ///Insert single record into table TblBuildForm.
        /// Primary key field is ignored. Value is set by Database management system.
        ///</summary>
        public void AddToDB(DBConnection dbConnection)
        {
            // Wraps this object in a one-item list so single and batch inserts share the same
            // code, including writing the new key back to this instance.
            List<TblBuildForm> list = new List<TblBuildForm>(1);
            list.Add(this);
            AddToDB(dbConnection, list);
        }

        ///<summary>
        ///Inserts list of records into table TblBuildForm.
        /// Primary key field is ignored. Value is set by Database management system.
        ///</summary>
        public static void AddToDB(DBConnection dbConnection, List<TblBuildForm> list)
        {
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }
                // BuildFormID is left out of the column list because the database assigns it.
                command.CommandText = "INSERT INTO BuildForm (XSectionID, TemplateID, Attributes, Status, XSectTypeID) VALUES (@XSectionID, @TemplateID, @Attributes, @Status, @XSectTypeID)";
                command.Parameters.Clear();
                command.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@XSectionID", System.Data.SqlDbType.Int));
                command.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@TemplateID", System.Data.SqlDbType.Int));
                command.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Attributes", System.Data.SqlDbType.Int));
                command.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Status", System.Data.SqlDbType.Int));
                command.Parameters["@Status"].IsNullable = true;
                command.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@XSectTypeID", System.Data.SqlDbType.Int));
                // The command is prepared once and reused for every item, with only the parameter
                // values changing per row; an empty list prepares the command and inserts nothing.
                command.Prepare();

                foreach (TblBuildForm item in list)
                {
                    command.Parameters["@XSectionID"].Value = item.xSectionIDField;
                    command.Parameters["@TemplateID"].Value = item.templateIDField;
                    command.Parameters["@Attributes"].Value = item.attributesField;
                    command.Parameters["@Status"].Value = item.statusField;
                    command.Parameters["@XSectTypeID"].Value = item.xsectTypeIDField;

                    SqlCeCommandTool.ExecuteNonQuery(command);
                    // Right after each insert, the value from DBEngine.GetLastIndentity on the
                    // same connection is stored as the item's key, and the flag is cleared because
                    // the object now matches its row; if an insert throws, earlier items keep
                    // their keys and later items are left untouched.
                    item.buildFormIDField = DBEngine.GetLastIndentity(dbConnection);
                    item.modifiedField = false;
                }
            }
        }

       ///<summary>
        ///Update record in a table TblBuildForm
        ///</summary>
        public void UpdateToDB(DBConnection dbConnection)
        {
            // An unmodified record causes no database call at all.
            if (modifiedField)
            {
                using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        command.Transaction = dbConnection.Transaction;
                    }
                    command.CommandText = "UPDATE BuildForm SET XSectionID = @XSectionID, TemplateID = @TemplateID, Attributes = @Attributes, Status = @Status, XSectTypeID = @XSectTypeID WHERE BuildFormID = @BuildFormID";
                    command.Parameters.Clear();
                    command.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@BuildFormID", System.Data.SqlDbType.Int));
                    command.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@XSectionID", System.Data.SqlDbType.Int));
                    command.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@TemplateID", System.Data.SqlDbType.Int));
                    command.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Attributes", System.Data.SqlDbType.Int));
                    command.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Status", System.Data.SqlDbType.Int));
                    command.Parameters["@Status"].IsNullable = true;
                    command.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@XSectTypeID", System.Data.SqlDbType.Int));
                    command.Prepare();

                    // All five data columns are written, not just the changed ones, and the row is
                    // chosen by the current BuildFormID.
                    command.Parameters["@BuildFormID"].Value = buildFormIDField;
                    command.Parameters["@XSectionID"].Value = xSectionIDField;
                    command.Parameters["@TemplateID"].Value = templateIDField;
                    command.Parameters["@Attributes"].Value = attributesField;
                    command.Parameters["@Status"].Value = statusField;
                    command.Parameters["@XSectTypeID"].Value = xsectTypeIDField;

                    // The flag is cleared only if a row was updated; when BuildFormID matches no
                    // row, for instance 0 on a never-inserted object, nothing changes and Modified
                    // stays true.
                    if (SqlCeCommandTool.ExecuteNonQuery(command) > 0)
                    {
                        modifiedField = false;
                    }
                }
            }
        }

       ///<summary>
        ///Delete records from database table TblBuildForm 
        ///</summary>
        public bool DeleteFromDB(DBConnection dbConnection)
        {
            // Delegates to the key-based overload with this object's BuildFormID.
            bool result = DeleteFromDB(dbConnection, buildFormIDField);
            // Raised whether or not a row was deleted, and BuildFormID is kept; after a successful
            // delete, a later UpdateToDB runs an UPDATE that finds no row and leaves the flag set,
            // while AddToDB would insert the values again under a new key.
            modifiedField = true;
            return result;
        }

        ///<summary>
        ///Delete records from database table TblBuildForm based on table primary key value.
        ///</summary>
        ///<param name="buildFormID">
        ///Type int. ID of build form
        ///</param>
        ///<returns>
        ///<b>true</b> when at least one record was deleted, <b>false</b> when no record was deleted
        ///</returns>
        public static bool DeleteFromDB(DBConnection dbConnection, int buildFormID)
        {
            int delCount = 0;
            // Keys of 0 or below skip the database and return false, so an object that was never
            // saved deletes nothing.
            if (buildFormID > 0)
            {
                using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        command.Transaction = dbConnection.Transaction;
                    }
                    command.CommandText = "DELETE FROM BuildForm WHERE BuildFormID = " + buildFormID.ToString();
                    delCount = SqlCeCommandTool.ExecuteNonQuery(command);
                }
            }
            return delCount > 0;
        }

        ///<summary>
        ///Delete records from database table TblBuildForm
        ///</summary>
        ///<param name="searchCondition">
        ///A string representing an SQL search condition. If the parameter is null, all records will be deleted.
        ///</param>
        ///<returns>
        ///A number of deleted rows is returned.
        ///</returns>
        public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
        {
            int delCount = 0;
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }
                // A null searchCondition removes every row in BuildForm; the returned count is the
                // number of rows the statement affected.
                if (searchCondition == null)
                {
                    command.CommandText = "DELETE FROM BuildForm";
                }
                else
                {
                    command.CommandText = "DELETE FROM BuildForm WHERE " + searchCondition;
                }
                delCount = SqlCeCommandTool.ExecuteNonQuery(command);
            }
            return delCount;
        }

    }
}
