/*
 * Maps rows of the ElementPnt table, each an ElementPntID key and a HorizontalID value, to objects
 * and back through SQL Server Compact commands. Every method that reaches the database takes a
 * DBConnection, builds one command on its SqlConnection and enlists it in the connection's
 * Transaction whenever one is open, so calls made inside a transaction share it. A modified flag
 * links the methods: the property setters raise it on a real change, ReadFromDB and a successful
 * insert or update clear it, and UpdateToDB does nothing while it is clear. The query and delete
 * methods take raw SQL fragments for filtering and sorting, which are appended verbatim to the
 * statement text.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Data;
using System.Data.Common;


namespace ObveDex.Mobile.DBManager.Tables
{
    // ElementPnt class definition
    internal class TblElementPnt
    {
        //Used by the Update method
        private Boolean modifiedField;

        //Contains fields declaration
        private int elementPntIDField;   
        private int horizontalIDField;   
       

        //model item represents a ElementPnt record in the database.
        //The ElementPnt table maintains information about the Horizontal.

        // this property indicates if the item was modified
        public Boolean Modified
        {
            // The flag can also be set or cleared by hand, which forces or suppresses the next
            // UpdateToDB.
            get { return modifiedField; }
            set { modifiedField = value; }
        }

        //Contains fields properties
        public int ElementPntID {
            get { return elementPntIDField; }
            set { 
                // Only a real change raises the flag, so assigning the current value back leaves a
                // freshly read record unmodified.
                if (elementPntIDField != value)
                {
                    elementPntIDField = value;
                    modifiedField = true;
                }
            }
        }
        public int HorizontalID {
            get { return horizontalIDField; }
            set {
                if (horizontalIDField != value)
                {
                    horizontalIDField = value;
                    modifiedField = true;
                }
            }
        }
                   
        /// <summary>
        /// A new item starts with both fields at 0 and flagged as modified, so it is not mistaken
        /// for a row loaded unchanged from the database.
        /// </summary>
        public TblElementPnt()
        {
            //Sets the default values
            elementPntIDField = 0;
            horizontalIDField = 0;
                     
            modifiedField = true;
        }

        /// <summary>
        /// Columns are read by name and cast straight to int, so a NULL in either column throws
        /// instead of defaulting. Fields are written directly, bypassing the setters, and the flag
        /// is cleared last so the loaded state counts as saved.
        /// </summary>
        internal void ReadFromDB(SqlCeDataReader reader)
        {
            // Reable a ElementPnt record from the reader and populate the properties and fields.
     
            elementPntIDField = (int)reader["ElementPntID"];
            horizontalIDField = (int)reader["HorizontalID"];
            
            modifiedField = false;
        }

        /// <summary>
        /// Returns null when no row has the key; if several rows matched, only the first would be
        /// read. The integer key is formatted into the SQL text rather than passed as a parameter.
        /// </summary>
        public static TblElementPnt ReadFromDB(DBConnection dbConnection, int elementPntID)
        {
            TblElementPnt item = null;

            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    command.Transaction = dbConnection.Transaction;

                // Build the search condition 
                command.CommandText = "SELECT * FROM ElementPnt WHERE ElementPntID = " + elementPntID.ToString();

                // Execute the command
                using (SqlCeDataReader myReader = SqlCeCommandTool.ExecuteReader(command))
                {
                    // read the first returned row
                    if (myReader.Read())
                    {
                        item = new TblElementPnt();
                        // Read item data
                        item.ReadFromDB(myReader);
                    }
                }
            }

            return item;
        }

        /// <summary>
        /// A null searchCondition returns every row and a null orderCondition leaves the row order
        /// to the engine; no rows gives an empty list, not null. For example, "HorizontalID = 5"
        /// and "ElementPntID" produce SELECT * FROM ElementPnt WHERE HorizontalID = 5 ORDER BY
        /// ElementPntID.
        /// </summary>
        public static List<TblElementPnt> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
        {
            // List to return
            List<TblElementPnt> list = new List<TblElementPnt>();

            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    command.Transaction = dbConnection.Transaction;

                // Build the search condition 
                if (searchCondition == null)
                    command.CommandText = "SELECT * FROM ElementPnt";
                else
                    command.CommandText = "SELECT * FROM ElementPnt WHERE " + searchCondition;

                // Build the order condition 
                if (orderCondition != null)
                    command.CommandText += " ORDER BY " + orderCondition;

                // Execute the command
                using (SqlCeDataReader myReader = SqlCeCommandTool.ExecuteReader(command))
                {
                    // read all returned rows
                    while (myReader.Read())
                    {
                        TblElementPnt item = new TblElementPnt();
                        // Read item data
                        item.ReadFromDB(myReader);
                        // Add the item to the list
                        list.Add(item);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Keys are always sorted by ElementPntID, and desc only appends DESC after that fixed
        /// clause. With a null condition and desc true the text becomes SELECT ElementPntID FROM
        /// ElementPnt ORDER BY ElementPntID DESC.
        /// </summary>
        public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
        {
            // List to return
            List<int> list = new List<int>();

            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    command.Transaction = dbConnection.Transaction;

                // Build the search condition
                if (searchCondition == null)
                    command.CommandText = "SELECT ElementPntID FROM ElementPnt ORDER BY ElementPntID";
                else
                    command.CommandText = "SELECT ElementPntID FROM ElementPnt WHERE " + searchCondition + " ORDER BY ElementPntID";

                // Build the order condition
                if (desc)
                    command.CommandText += " DESC";

                // Execute the command
                using (SqlCeDataReader myReader = SqlCeCommandTool.ExecuteReader(command))
                {
                    // read all returned rows
                    while (myReader.Read())
                    {
                        // Add the item to the list
                        list.Add((int)myReader[0]);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// A null searchCondition counts the whole table.
        /// </summary>
        public static int Count(DBConnection dbConnection, string searchCondition)
        {
            int count = 0;

            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    command.Transaction = dbConnection.Transaction;

                // Build the search condition
                if (searchCondition == null)
                    command.CommandText = "SELECT COUNT(*) FROM ElementPnt";
                else
                    command.CommandText = "SELECT COUNT(*) FROM ElementPnt WHERE " + searchCondition;

                // Execute the command
                count = (int)command.ExecuteScalar();
            }

            return count;
        }

        public void AddToDB(DBConnection dbConnection)
        {
            // The item is wrapped in a one-element list so that single and batch inserts share one
            // code path.
            List<TblElementPnt> list = new List<TblElementPnt>(1);
            list.Add(this);
            AddToDB(dbConnection, list);
        }

        /// <summary>
        /// ElementPntID is inserted explicitly, so the caller must supply a key that does not yet
        /// exist. An empty list runs no statement.
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<TblElementPnt> list)
        {
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    command.Transaction = dbConnection.Transaction;

                // Build the INSERT INTO command
                command.CommandText = @"INSERT INTO ElementPnt             (
                                                    ElementPntID,  
                                                    HorizontalID)
                                    VALUES          (
                                                    @ElementPntID,  
                                                    @HorizontalID)";
                       
                // Set the command parameters
                command.Parameters.Clear();
                // Parameters are declared and the command prepared once, before the loop, so each
                // item only swaps in new values on the same prepared command.
                command.Parameters.Add(new SqlCeParameter("@ElementPntID", SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@HorizontalID", SqlDbType.Int));
              
                // Prepare the SQL command for repeated execution
                command.Prepare();

                foreach (TblElementPnt item in list)
                {
                    // set command parameters
                    command.Parameters["@ElementPntID"].Value = item.elementPntIDField;
                    // Private fields are read, not the properties, which is possible because this
                    // static method is inside the class.
                    command.Parameters["@HorizontalID"].Value = item.horizontalIDField;
                  
                    // Execute the command
                    SqlCeCommandTool.ExecuteNonQuery(command);
                    // Indicates that the item has been saved
                    item.modifiedField = false;
                }
            }
        }

        /// <summary>
        /// Only HorizontalID is written; ElementPntID serves to locate the row and cannot be
        /// changed through this method.
        /// </summary>
        public void UpdateToDB(DBConnection dbConnection)
        {
            // An unmodified item issues no command at all.
            if (modifiedField)
            {
                using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                        command.Transaction = dbConnection.Transaction;

                    // Build the UPDATE command
                    command.CommandText = @"UPDATE ElementPnt
                                    SET             
                                                HorizontalID = @HorizontalID
                                    WHERE       (ElementPntID = @ElementPntID)";
              
                    // Set the command parameters
                    command.Parameters.Clear();
                    command.Parameters.Add(new SqlCeParameter("@ElementPntID", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@HorizontalID", SqlDbType.Int));
                  
                    // Prepare the SQL command
                    command.Prepare();

                    // set command parameters
                    command.Parameters["@ElementPntID"].Value = elementPntIDField;
                    command.Parameters["@HorizontalID"].Value = horizontalIDField;
                  

                    // Execute the command
                    if (SqlCeCommandTool.ExecuteNonQuery(command) > 0)
                    {
                        // Indicates that the item has been saved
                        modifiedField = false;
                    }
                }
            }
        }

        /// <summary>
        /// The item's own key is passed to the static overload, and its true or false result is
        /// returned unchanged.
        /// </summary>
        public bool DeleteFromDB(DBConnection dbConnection)
        {
            // deletes the ElementPnt record.
            // Returns True if the record was successfully deleted, otherwise False.
            bool RetVal = DeleteFromDB(dbConnection, elementPntIDField);
            // The flag is set whatever the outcome, so the object counts as unsaved and a later
            // UpdateToDB would attempt to write it again.
            modifiedField = true;
            return RetVal;
        }

        public static bool DeleteFromDB(DBConnection dbConnection, int elementPntID)
        {
            int rowAffected = 0;

            // Keys of zero or below skip the database entirely and report false, so a
            // default-constructed item is never deleted by key.
            if (elementPntID > 0)
            {
                using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                        command.Transaction = dbConnection.Transaction;

                    // Build the DELETE command
                    command.CommandText = "DELETE FROM ElementPnt WHERE ElementPntID = " + elementPntID.ToString();
               

                    rowAffected = SqlCeCommandTool.ExecuteNonQuery(command);
                }
            }

            // True means at least one row matched the key.
            return (rowAffected > 0);
        }


        /// <summary>
        /// A null searchCondition deletes every row in the table. The return value is the affected
        /// row count as reported by SqlCeCommandTool.ExecuteNonQuery.
        /// </summary>
        public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
        {
            int RetVal = 0;

            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    command.Transaction = dbConnection.Transaction;

                // Build the search condition 
                if (searchCondition == null)
                    command.CommandText = "DELETE FROM ElementPnt";
                else
                    command.CommandText = "DELETE FROM ElementPnt WHERE " + searchCondition;

                // Execute the command
                RetVal = SqlCeCommandTool.ExecuteNonQuery(command);
            }

            // return the number of objects deleted
            return RetVal;
        }
    }
}
