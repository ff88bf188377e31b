/*
 * Maps rows of the FormCtrlTargetPnt table, four int columns, to objects and back over SQL Server
 * Compact. Static methods read, search, count and delete rows, adding caller-supplied SQL
 * fragments to the command text. Every path that loads objects fills them through the internal
 * ReadFromDB(reader). The Modified flag records whether the in-memory values may differ from the
 * stored row, and UpdateToDB checks it to skip needless writes. Each command joins the
 * connection's current transaction when one is set, and otherwise runs on its own.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;

#endregion

namespace ObveDex.Mobile.DBManager.Tables
{
    internal class TblFormCtrlTargetPnt
    {
        #region field
        /// <summary>
        /// True while the fields may differ from the stored row. The constructor sets it, and so
        /// does any setter that changes a value. ReadFromDB, AddToDB and an UpdateToDB that affects
        /// at least one row clear it.
        /// </summary>
        private bool modifiedField;

        /// <summary>
        /// Primary key. It stays 0 until the row is read from or inserted into the database, and
        /// DeleteFromDB by id treats 0 or less as no row.
        /// </summary>
        private int formCtrlTargetPntIDField;
        private int formCtrlTargetIDField;
        private int buildFormIDField;
        private int composedPntIDField;
        #endregion

        #region properties

        /// <summary>
        /// Setting Modified to false by hand makes the next UpdateToDB do nothing, even if values
        /// were changed.
        /// </summary>
        public bool Modified
        {
            get => modifiedField;
            set => modifiedField = value;
        }
        public int FormCtrlTargetPntID
        {
            get => formCtrlTargetPntIDField;
            // Only code in this assembly can change the key. The equality check keeps Modified
            // unchanged when the same value is assigned again, e.g. 5 set over 5.
            internal set
            {
                if (formCtrlTargetPntIDField != value)
                {
                    formCtrlTargetPntIDField = value;
                    modifiedField = true;
                }
            }
        }
        public int FormCtrlTargetID
        {
            get => formCtrlTargetIDField;
            set
            {
                if (formCtrlTargetIDField != value)
                {
                    formCtrlTargetIDField = value;
                    modifiedField = true;
                }
            }
        }
        public int BuildFormID
        {
            get => buildFormIDField;
            set
            {
                if (buildFormIDField != value)
                {
                    buildFormIDField = value;
                    modifiedField = true;
                }
            }
        }
        public int ComposedPntID
        {
            get => composedPntIDField;
            set
            {
                if (composedPntIDField != value)
                {
                    composedPntIDField = value;
                    modifiedField = true;
                }
            }
        }
        #endregion

        #region constructor

        /// <summary>
        /// A new object holds zeros and Modified true because it has no stored row yet. UpdateToDB
        /// on it would target key 0 and match nothing.
        /// </summary>
        public TblFormCtrlTargetPnt()
        {
            formCtrlTargetPntIDField = 0;
            formCtrlTargetIDField = 0;
            buildFormIDField = 0;
            composedPntIDField = 0;
            modifiedField = true;
        }


        #endregion

        #region method

        /// <summary>
        /// Copies the reader's current row straight into the fields, bypassing the setters, then
        /// clears Modified. Each column is unboxed to int, so a NULL in any of the four columns
        /// throws InvalidCastException. The caller must already have moved the reader onto a row
        /// with Read.
        /// </summary>
        internal void ReadFromDB(SqlCeDataReader reader)
        {
            formCtrlTargetPntIDField = (int)reader["FormCtrlTargetPntID"];
            formCtrlTargetIDField = (int)reader["FormCtrlTargetID"];
            buildFormIDField = (int)reader["BuildFormID"];
            composedPntIDField = (int)reader["ComposedPntID"];
            modifiedField = false;
        }
        /// <summary>
        /// Looks up one row by primary key and reads only the first match. It returns null when
        /// nothing matches, so callers must check for null.
        /// </summary>
        public static TblFormCtrlTargetPnt ReadFromDB(DBConnection dbConnection, int formCtrlTargetPntID)
        {
            TblFormCtrlTargetPnt result = null;
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    cmd.Transaction = dbConnection.Transaction;
                }
                cmd.CommandText = "SELECT * FROM FormCtrlTargetPnt WHERE FormCtrlTargetPntID = " + formCtrlTargetPntID.ToString();
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    if (reader.Read())
                    {
                        result = new TblFormCtrlTargetPnt();
                        result.ReadFromDB(reader);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Returns one new object per matching row, each with Modified false. searchCondition
        /// follows WHERE and orderCondition follows ORDER BY, unchanged. Only null omits a clause;
        /// an empty string still appends the keyword.
        /// </summary>
        public static List<TblFormCtrlTargetPnt> SearchDB(DBConnection dbConnection, string searchCondition,
            string orderCondition)
        {
            var result = new List<TblFormCtrlTargetPnt>();
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    cmd.Transaction = dbConnection.Transaction;
                }
                if (searchCondition == null)
                {
                    cmd.CommandText = "SELECT * FROM FormCtrlTargetPnt";
                }
                else
                {
                    cmd.CommandText = "SELECT * FROM FormCtrlTargetPnt WHERE " + searchCondition;
                }
                if (orderCondition != null)
                {
                    cmd.CommandText += " ORDER BY " + orderCondition;
                }
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        var tblType = new TblFormCtrlTargetPnt();
                        tblType.ReadFromDB(reader);
                        result.Add(tblType);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Returns just the key column, always sorted by key. Because ORDER BY ends the statement,
        /// appending DESC makes the sort descending, e.g. keys 3, 7, 9 come back as 9, 7, 3.
        /// </summary>
        public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
        {
            var result = new List<int>();
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    cmd.Transaction = dbConnection.Transaction;
                }
                if (searchCondition == null)
                {
                    cmd.CommandText = "SELECT FormCtrlTargetPntID FROM FormCtrlTargetPnt ORDER BY FormCtrlTargetPntID";
                }
                else
                {
                    cmd.CommandText = "SELECT FormCtrlTargetPntID FROM FormCtrlTargetPnt WHERE " + searchCondition
                                                                                                 + " ORDER BY FormCtrlTargetPntID";
                }
                if (desc)
                {
                    cmd.CommandText += " DESC";
                }
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        result.Add((int)reader[0]);
                    }

                }
            }
            return result;
        }
        /// <summary>
        /// Counts matching rows, or all rows when searchCondition is null. It calls ExecuteScalar
        /// on the command directly rather than through SqlCeCommandTool, and unboxes the result to
        /// int.
        /// </summary>
        public static int Count(DBConnection dbConnection, string searchCondition)
        {
            var result = 0;
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    cmd.Transaction = dbConnection.Transaction;
                }
                if (searchCondition == null)
                {
                    cmd.CommandText = "SELECT COUNT(*) FROM FormCtrlTargetPnt";
                }
                else
                {
                    cmd.CommandText = "SELECT COUNT(*) FROM FormCtrlTargetPnt WHERE " + searchCondition;
                }
                result = (int)cmd.ExecuteScalar();
            }
            return result;
        }
        /// <summary>
        /// Wraps this object in a one-element list so single and batch inserts share one code path.
        /// </summary>
        public void AddToDB(DBConnection dbConnection)
        {
            List<TblFormCtrlTargetPnt> list = new List<TblFormCtrlTargetPnt>(1);
            list.Add(this);
            AddToDB(dbConnection, list);
        }
        /// <summary>
        /// Inserts the objects in list order with one prepared command, replacing the parameter
        /// values for each row. The key column is left out of the INSERT. After each row, the value
        /// DBEngine.GetLastIndentity returns goes into the object's key and Modified is cleared. If
        /// one insert throws, earlier objects already hold their keys and later ones are untouched.
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<TblFormCtrlTargetPnt> list)
        {
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    cmd.Transaction = dbConnection.Transaction;
                }
                cmd.CommandText =
                    "INSERT INTO FormCtrlTargetPnt (FormCtrlTargetID, BuildFormID, ComposedPntID) VALUES (@FormCtrlTargetID, @BuildFormID, @ComposedPntID)";
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SqlCeParameter("@FormCtrlTargetID", SqlDbType.Int));
                cmd.Parameters.Add(new SqlCeParameter("@BuildFormID", SqlDbType.Int));
                cmd.Parameters.Add(new SqlCeParameter("@ComposedPntID", SqlDbType.Int));
                cmd.Prepare();
                foreach (TblFormCtrlTargetPnt tblType in list)
                {
                    cmd.Parameters["@FormCtrlTargetID"].Value = tblType.formCtrlTargetIDField;
                    cmd.Parameters["@BuildFormID"].Value = tblType.buildFormIDField;
                    cmd.Parameters["@ComposedPntID"].Value = tblType.composedPntIDField;
                    SqlCeCommandTool.ExecuteNonQuery(cmd);
                    tblType.formCtrlTargetPntIDField = DBEngine.GetLastIndentity(dbConnection);
                    tblType.modifiedField = false;
                }
            }
        }
        /// <summary>
        /// Writes all three value columns to the row carrying this object's key, and only when
        /// Modified is true. Modified is cleared only if at least one row was affected. An update
        /// against a key that no longer exists therefore leaves it true.
        /// </summary>
        public void UpdateToDB(DBConnection dbConnection)
        {
            if (modifiedField == true)
            {
                using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        cmd.Transaction = dbConnection.Transaction;
                    }
                    cmd.CommandText =
                        "UPDATE FormCtrlTargetPnt SET FormCtrlTargetID = @FormCtrlTargetID, BuildFormID = @BuildFormID, ComposedPntID = @ComposedPntID WHERE FormCtrlTargetPntID = @FormCtrlTargetPntID";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlCeParameter("@FormCtrlTargetPntID", SqlDbType.Int));
                    cmd.Parameters.Add(new SqlCeParameter("@FormCtrlTargetID", SqlDbType.Int));
                    cmd.Parameters.Add(new SqlCeParameter("@BuildFormID", SqlDbType.Int));
                    cmd.Parameters.Add(new SqlCeParameter("@ComposedPntID", SqlDbType.Int));

                    cmd.Prepare();
                    cmd.Parameters["@FormCtrlTargetPntID"].Value = formCtrlTargetPntIDField;
                    cmd.Parameters["@FormCtrlTargetID"].Value = formCtrlTargetIDField;
                    cmd.Parameters["@BuildFormID"].Value = buildFormIDField;
                    cmd.Parameters["@ComposedPntID"].Value = composedPntIDField;
                    if (SqlCeCommandTool.ExecuteNonQuery(cmd) > 0)
                    {
                        modifiedField = false;
                    }
                }
            }
        }
        /// <summary>
        /// Deletes the row by this object's key, then sets Modified true whatever the outcome. The
        /// key field keeps its value.
        /// </summary>
        public Boolean DeleteFromDB(DBConnection dbConnection)
        {
            var result = DeleteFromDB(dbConnection, formCtrlTargetPntIDField);
            modifiedField = true;
            return result;
        }
        /// <summary>
        /// Returns true when at least one row was deleted. A key of 0 or less skips the database
        /// and returns false, which covers a new object never inserted.
        /// </summary>
        public static bool DeleteFromDB(DBConnection dbConnection, int formCtrlTargetPntID)
        {
            var result = 0;
            if (formCtrlTargetPntID > 0)
            {
                using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        cmd.Transaction = dbConnection.Transaction;
                    }
                    cmd.CommandText = "DELETE FROM FormCtrlTargetPnt WHERE FormCtrlTargetPntID = " + formCtrlTargetPntID.ToString();
                    result = SqlCeCommandTool.ExecuteNonQuery(cmd);
                }
            }
            return result > 0;
        }
        /// <summary>
        /// Deletes the rows matching searchCondition and returns how many were removed. A null
        /// condition deletes every row of the table.
        /// </summary>
        public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
        {
            var result = 0;
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    cmd.Transaction = dbConnection.Transaction;
                }
                if (searchCondition == null)
                {
                    cmd.CommandText = "DELETE FROM FormCtrlTargetPnt";
                }
                else
                {
                    cmd.CommandText = "DELETE FROM FormCtrlTargetPnt WHERE " + searchCondition;
                }
                result = SqlCeCommandTool.ExecuteNonQuery(cmd);
            }
            return result;
        }
        #endregion
    }
}
