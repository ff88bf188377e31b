/*
 * Maps one row of the BuildFormTemplate table, made of three integers and a nullable name, to an
 * object with a modified flag. Static helpers read, search, count, insert, update and delete these
 * rows over a SQL Server Compact connection. Each helper builds its own command and enlists it in
 * the DBConnection's current transaction when there is one. Setters raise the modified flag only
 * when a value changes, reads and successful writes clear it, UpdateToDB does nothing while it is
 * clear, and deleting sets it again. A null Name maps to a database NULL in both directions.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Collections.Generic;

namespace ObveDex.Mobile.DBManager.Tables
{
    ///<summary>
    ///Table TblBuildFormTemplate
    ///</summary>
    internal class TblBuildFormTemplate
    {
        //Private Table Fields
        private bool modifiedField;
        /// <summary>
        /// Identity key from the database; it is 0 until the object is read or inserted, and the
        /// key-based delete ignores values of 0 or below.
        /// </summary>
        private int templateIDField;
        private int xSectionsIDField;
        private int numberField;
        /// <summary>
        /// May be null, which is stored as a database NULL; inserts and updates send it as an
        /// NVarChar parameter of size 255.
        /// </summary>
        private string nameField;

        ///<summary>Record was modified</summary>
        public bool Modified
        {
            get { return modifiedField; }
            // Setting the flag directly lets a caller force or skip the next UpdateToDB, which
            // checks only this flag.
            set { modifiedField = value; }
        }

        //Table Fields
        ///<summary>ID of template</summary>
        public int TemplateID
        {
            get { return templateIDField; }
            // Only code in this assembly can change the key, and the record is marked modified
            // only when the new value differs.
            internal set { if (templateIDField != value) { templateIDField = value; modifiedField = true; } }
        }
        ///<summary>ID of xsections</summary>
        public int XSectionsID
        {
            get { return xSectionsIDField; }
            set { if (xSectionsIDField != value) { xSectionsIDField = value; modifiedField = true; } }
        }
        ///<summary>Number of template</summary>
        public int Number
        {
            get { return numberField; }
            set { if (numberField != value) { numberField = value; modifiedField = true; } }
        }
        ///<summary>Name of template</summary>
        public string Name
        {
            get { return nameField; }
            // String != compares contents, so assigning an equal string from another instance, or
            // null over null, leaves Modified unchanged.
            set { if (nameField != value) { nameField = value; modifiedField = true; } }
        }


        //Constructor
        ///<summary>
        ///Default Constructor
        ///</summary>
        public TblBuildFormTemplate()
        {
            templateIDField = 0;
            xSectionsIDField = 0;
            numberField = 0;
            nameField = null;
            // A new object counts as unsaved until AddToDB or a read clears the flag.
            modifiedField = true;
        }

        //Functions
        internal void ReadFromDB(SqlCeDataReader reader)
        {
            // TemplateID, XSectionsID and Number must be non-null ints in the current row, or the
            // cast throws before the remaining fields are set.
            templateIDField = (int)reader["TemplateID"];
            xSectionsIDField = (int)reader["XSectionsID"];
            numberField = (int)reader["Number"];
            // A NULL Name becomes null; any other value is read from the reader a second time and
            // cast to string.
            nameField =         reader["Name"] == DBNull.Value ? null : (string)reader["Name"];
            modifiedField = false;
        }

        ///<summary>
        ///Read a TblBuildFormTemplate record from the database
        ///</summary>
        ///<returns>
        ///<b>null</b> when there is no record with the specified key in the database.
        ///</returns> 
        public static TblBuildFormTemplate ReadFromDB(DBConnection dbConnection, int templateID)
        {
            TblBuildFormTemplate buildFormTemplate = null;
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }
                // Only the first row is used; a key with no match leaves the result null.
                command.CommandText = "SELECT * FROM BuildFormTemplate WHERE TemplateID = " + templateID.ToString();
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    if (reader.Read())
                    {
                        buildFormTemplate = new TblBuildFormTemplate();
                        buildFormTemplate.ReadFromDB(reader);
                    }
                }
            }
            return buildFormTemplate;
        }

        ///<summary>
        ///Read records from the database table TblBuildFormTemplate.
        ///</summary>
        ///<returns>
        ///<b>List</b> of <b>TblBuildFormTemplate</b> objects representing a table rows.
        ///</returns> 
        public static List<TblBuildFormTemplate> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
        {
            List<TblBuildFormTemplate> buildFormTemplateList = new List<TblBuildFormTemplate>();
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }
                // A null searchCondition returns all templates; otherwise the text follows WHERE
                // unchanged, and orderCondition likewise follows ORDER BY when it is not null.
                if (searchCondition == null)
                {
                    command.CommandText = "SELECT * FROM BuildFormTemplate";
                }
                else
                {
                    command.CommandText = "SELECT * FROM BuildFormTemplate WHERE " + searchCondition;
                }
                if (orderCondition != null)
                {
                    command.CommandText += " ORDER BY " + orderCondition;
                }
                using (System.Data.SqlServerCe.SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    // Every row becomes a new unmodified object; no match gives an empty list, not
                    // null.
                    while (reader.Read())
                    {
                        TblBuildFormTemplate buildFormTemplate = new TblBuildFormTemplate();
                        buildFormTemplate.ReadFromDB(reader);
                        buildFormTemplateList.Add(buildFormTemplate);
                    }
                }
            }
            return buildFormTemplateList;
        }

        ///<summary>
        ///Read primary key from records in the database table TblBuildFormTemplate.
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
                    // Keys are always sorted by TemplateID, ascending unless desc appends DESC;
                    // for keys 2, 4 and 8 with desc set, the list is 8, 4, 2.
                    command.CommandText = "SELECT TemplateID FROM BuildFormTemplate ORDER BY TemplateID";
                }
                else
                {
                    command.CommandText = "SELECT TemplateID FROM BuildFormTemplate WHERE " + searchCondition + " ORDER BY TemplateID";
                }
                if (desc)
                {
                    command.CommandText += " DESC";
                }

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    while (reader.Read())
                    {
                        primarykeyList.Add((int)reader[0]);
                    }
                }
            }
            return primarykeyList;
        }

        ///<summary>
        ///Read number of records from the database table TblBuildFormTemplate.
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
                    command.CommandText = "SELECT COUNT(*) FROM BuildFormTemplate";
                }
                else
                {
                    command.CommandText = "SELECT COUNT(*) FROM BuildFormTemplate WHERE " + searchCondition;
                }
                // The COUNT(*) result is cast to int; a filter that matches nothing yields 0.
                count = (int)command.ExecuteScalar();
            }

            return count;
        }

        ///<summary>
        ///Insert single record into table TblBuildFormTemplate.
        /// Primary key field is ignored. Value is set by Database management system.
        ///</summary>
        public void AddToDB(DBConnection dbConnection)
        {
            // Routes a single insert through the batch overload so this instance also receives its
            // new TemplateID.
            List<TblBuildFormTemplate> list = new List<TblBuildFormTemplate>(1);
            list.Add(this);
            AddToDB(dbConnection, list);
        }

        ///<summary>
        ///Inserts list of records into table TblBuildFormTemplate.
        /// Primary key field is ignored. Value is set by Database management system.
        ///</summary>
        public static void AddToDB(DBConnection dbConnection, List<TblBuildFormTemplate> list)
        {
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }
                // TemplateID is omitted because the database assigns it.
                command.CommandText = "INSERT INTO BuildFormTemplate (XSectionsID, Number, Name) VALUES (@XSectionsID, @Number, @Name)";
                command.Parameters.Clear();
                command.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@XSectionsID", System.Data.SqlDbType.Int));
                command.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Number", System.Data.SqlDbType.Int));
                command.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Name", System.Data.SqlDbType.NVarChar, 255));
                // Lets Name accept NULL, matching the DBNull value bound below for a null name.
                command.Parameters["@Name"].IsNullable = true;
                // Prepared once and reused for every item with new parameter values; an empty list
                // inserts nothing.
                command.Prepare();

                foreach (TblBuildFormTemplate item in list)
                {
                    command.Parameters["@XSectionsID"].Value = item.xSectionsIDField;
                    command.Parameters["@Number"].Value = item.numberField;
                    // A null name is bound as DBNull.Value so the column receives NULL rather than
                    // a string.
                    if (item.nameField != null)
                    {
                        command.Parameters["@Name"].Value = item.nameField;
                    }
                    else
                    {
                        command.Parameters["@Name"].Value = DBNull.Value;
                    }

                    SqlCeCommandTool.ExecuteNonQuery(command);
                    // After each insert, the value from DBEngine.GetLastIndentity on the same
                    // connection becomes the item's TemplateID and the flag is cleared; if one
                    // insert throws, earlier items keep their keys and later ones remain unsaved.
                    item.templateIDField = DBEngine.GetLastIndentity(dbConnection);
                    item.modifiedField = false;
                }
            }
        }

       ///<summary>
        ///Update record in a table TblBuildFormTemplate
        ///</summary>
        public void UpdateToDB(DBConnection dbConnection)
        {
            // Skips the database entirely while the record is unmodified.
            if (modifiedField)
            {
                using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        command.Transaction = dbConnection.Transaction;
                    }
                    command.CommandText = "UPDATE BuildFormTemplate SET XSectionsID = @XSectionsID, Number = @Number, Name = @Name WHERE TemplateID = @TemplateID";
                    command.Parameters.Clear();
                    command.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@TemplateID", System.Data.SqlDbType.Int));
                    command.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@XSectionsID", System.Data.SqlDbType.Int));
                    command.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Number", System.Data.SqlDbType.Int));
                    command.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Name", System.Data.SqlDbType.NVarChar, 255));
                    command.Parameters["@Name"].IsNullable = true;
                    command.Prepare();

                    // All three data columns are rewritten for the row with the current
                    // TemplateID, regardless of which property changed.
                    command.Parameters["@TemplateID"].Value = templateIDField;
                    command.Parameters["@XSectionsID"].Value = xSectionsIDField;
                    command.Parameters["@Number"].Value = numberField;
                    if (nameField != null)
                    {
                        command.Parameters["@Name"].Value = nameField;
                    }
                    else
                    {
                        command.Parameters["@Name"].Value = DBNull.Value;
                    }

                    // Only a matched row clears the flag; an object with TemplateID 0 updates
                    // nothing and stays modified.
                    if (SqlCeCommandTool.ExecuteNonQuery(command) > 0)
                    {
                        modifiedField = false;
                    }
                }
            }
        }

       ///<summary>
        ///Delete records from database table TblBuildFormTemplate 
        ///</summary>
        public bool DeleteFromDB(DBConnection dbConnection)
        {
            // Uses this object's TemplateID for the key-based delete.
            bool result = DeleteFromDB(dbConnection, templateIDField);
            // Set even when nothing was deleted, and TemplateID is kept; a later AddToDB inserts
            // the values again under a new key, while UpdateToDB finds no row after a delete and
            // leaves the flag set.
            modifiedField = true;
            return result;
        }

        ///<summary>
        ///Delete records from database table TblBuildFormTemplate based on table primary key value.
        ///</summary>
        ///<param name="templateID">
        ///Type int. unique key of template
        ///</param>
        ///<returns>
        ///<b>true</b> when at least one record was deleted, <b>false</b> when no record was deleted
        ///</returns>
        public static bool DeleteFromDB(DBConnection dbConnection, int templateID)
        {
            int delCount = 0;
            // Keys of 0 or below return false without querying, so a never-saved template deletes
            // nothing.
            if (templateID > 0)
            {
                using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        command.Transaction = dbConnection.Transaction;
                    }
                    command.CommandText = "DELETE FROM BuildFormTemplate WHERE TemplateID = " + templateID.ToString();
                    delCount = SqlCeCommandTool.ExecuteNonQuery(command);
                }
            }
            return delCount > 0;
        }

        ///<summary>
        ///Delete records from database table TblBuildFormTemplate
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
                // A null searchCondition deletes every template; the method returns the number of
                // rows the statement removed.
                if (searchCondition == null)
                {
                    command.CommandText = "DELETE FROM BuildFormTemplate";
                }
                else
                {
                    command.CommandText = "DELETE FROM BuildFormTemplate WHERE " + searchCondition;
                }
                delCount = SqlCeCommandTool.ExecuteNonQuery(command);
            }
            return delCount;
        }

    }
}
