/*
 * Maps rows of the Alignment table to in-memory records that hold a key, a name and an optional
 * note, and runs the SQL to read, list, count, insert, update and delete them over a SQL Server
 * Compact connection. Each record carries a modified flag: property setters raise it when a value
 * really changes, and reading from the database or a successful insert or update clears it.
 * UpdateToDB writes only while the flag is set. Inserts read back the new identity value after
 * each row, so a record gets its key only during AddToDB. Every command joins the connection's
 * transaction when one is open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;

namespace ObveDex.Mobile.DBManager.Tables
{
    internal class TblAlignment
    {
        /// <summary>
        /// True when the record differs from the stored row or has not been stored at all;
        /// UpdateToDB skips the write while this is false.
        /// </summary>
        private bool modifiedField;

        /// <summary>
        /// 修改标志
        /// 内存或外存的记录发生了修改，则该字段为true，否则为false
        /// </summary>
        public bool Modified
        {
            get { return modifiedField; }
            set { modifiedField = value; }
        }

        private int alignmentIDField;

        /// <summary>
        /// 路线主键
        /// </summary>
        public int AlignmentID
        {
            get { return alignmentIDField; }
            // Assigning the same key again leaves the flag alone; only a real change marks the
            // record modified.
            internal set
            {
                if (alignmentIDField != value)
                {
                    alignmentIDField = value;
                    modifiedField = true;
                }
            }
        }

        private string nameField;

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return nameField; }
            set
            {
                // String != compares contents, so assigning an equal string does not mark the
                // record modified.
                if (nameField != value)
                {
                    nameField = value;
                    modifiedField = true;
                }
            }
        }

        private string noteField;

        /// <summary>
        /// 备注
        /// </summary>
        public string Note
        {
            get { return noteField; }
            set
            {
                if (noteField != value)
                {
                    noteField = value;
                    modifiedField = true;
                }
            }
        }

        /// <summary>
        /// A new record starts modified, with key 0 and an empty name. Key 0 means the record is
        /// not yet stored, and the delete by key ignores it.
        /// </summary>
        public TblAlignment()
        {
            this.alignmentIDField = 0;
            this.nameField = "";
            this.noteField = null;
            this.modifiedField = true;
        }

        /// <summary>
        /// 从数据库读取记录的内部函数
        /// </summary>
        /// <param name="reader">数据读取器</param>
        internal void ReadFromDB(SqlCeDataReader reader)
        {
            // Name is cast directly, so a NULL Name column throws InvalidCastException; a NULL
            // Note becomes null.
            alignmentIDField = (int)reader["AlignmentID"];
            nameField = (string)reader["Name"];
            noteField = (reader["Note"] == DBNull.Value) ? null : (string)reader["Note"];

            // The fields now match the stored row, so the record is marked unmodified.
            modifiedField = false;
        }

        /// <summary>
        /// 根据主键查询对象
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        /// <param name="alignmentID">路线主键</param>
        /// <returns>TblAlignment对象</returns>
        public static TblAlignment ReadFromDB(
            DBConnection dbConnection,
            int alignmentID
            )
        {
            TblAlignment tblAlignment = null;

            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                // Returns null when no row has this key; only the first row read is used.
                cmd.CommandText = "SELECT * FROM Alignment WHERE AlignmentID = " + alignmentID.ToString();

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    if (reader.Read())
                    {
                        tblAlignment = new TblAlignment();

                        tblAlignment.ReadFromDB(reader);
                    }
                }
            }
            return tblAlignment;
        }

        /// <summary>
        /// 根据查询和排序条件查询表中记录
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        /// <param name="searchCondition">查询条件（不含'WHERE'）</param>
        /// <param name="orderCondition">排序条件（不含'ORDERBY'）</param>
        /// <returns>表记录列表</returns>
        public static List<TblAlignment> SearchDB(
            DBConnection dbConnection,
            string searchCondition,
            string orderCondition
            )
        {
            List<TblAlignment> tblList = new List<TblAlignment>();

            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                // A null condition selects every row. The condition and order texts are inserted
                // as raw SQL after WHERE and ORDER BY.
                if (searchCondition == null)
                {
                    cmd.CommandText = "SELECT * FROM Alignment";
                }
                else
                {
                    cmd.CommandText = "SELECT * FROM Alignment WHERE " + searchCondition;
                }

                if (orderCondition != null)
                {
                    cmd.CommandText += " ORDER BY " + orderCondition;
                }

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        TblAlignment tblAlignment = new TblAlignment();

                        tblAlignment.ReadFromDB(reader);

                        tblList.Add(tblAlignment);
                    }
                }

            }
            return tblList;
        }

        /// <summary>
        /// 从数据库中获取符合条件的路线主键
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        /// <param name="searchCondition">查询条件</param>
        /// <returns>路线主键列表</returns>
        public static List<int> GetPrimarykeyList(
            DBConnection dbConnection,
            string searchCondition, bool desc
            )
        {
            List<int> primarykeyList = new List<int>();

            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                // Keys are always sorted by AlignmentID; with desc set to true the text ends in
                // "ORDER BY AlignmentID DESC", so the highest key comes first.
                if (searchCondition == null)
                    cmd.CommandText = "SELECT AlignmentID FROM Alignment ORDER BY AlignmentID";
                else
                    cmd.CommandText = "SELECT AlignmentID FROM Alignment WHERE " + searchCondition + " ORDER BY AlignmentID";

                if (desc)
                    cmd.CommandText += " DESC";

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        // Column 0 is AlignmentID, the only column selected.
                        primarykeyList.Add((int)reader[0]);
                    }
                }
            }
            return primarykeyList;
        }

        /// <summary>
        /// 从数据库中查询符合条件的记录数
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        /// <param name="searchCondition">查询条件（不含'WHERE'）</param>
        /// <returns>记录总数</returns>
        public static int Count(DBConnection dbConnection, string searchCondition)
        {
            int count = 0;

            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                if (searchCondition == null)
                {
                    cmd.CommandText = "SELECT COUNT(*) FROM Alignment";
                }
                else
                {
                    cmd.CommandText = "SELECT COUNT(*) FROM Alignment WHERE " + searchCondition;
                }

                // The single scalar result is cast to int; a null condition counts every row.
                count = (int)cmd.ExecuteScalar();
            }
            return count;
        }

        /// <summary>
        /// 新增记录到数据库中
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        public void AddToDB(DBConnection dbConnection)
        {
            // Wraps this record in a one-item list so single and batch inserts share one code
            // path, and this record receives its new key the same way.
            List<TblAlignment> list = new List<TblAlignment>(1);

            list.Add(this);

            AddToDB(dbConnection, list);
        }

        /// <summary>
        /// 批量新增记录到数据库中
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        /// <param name="list">路线列表</param>
        public static void AddToDB(DBConnection dbConnection, List<TblAlignment> list)
        {
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                // The key column is left out of the INSERT; its value is read back after each row
                // instead.
                cmd.CommandText = "INSERT INTO Alignment (Name, Note) VALUES (@Name, @Note)";

                cmd.Parameters.Clear();

                cmd.Parameters.Add(new SqlCeParameter("@Name", SqlDbType.NVarChar, 255));
                cmd.Parameters.Add(new SqlCeParameter("@Note", SqlDbType.NVarChar, 255));
                cmd.Parameters["@Note"].IsNullable = true;

                // The command is prepared once and reused for every record in the list, with only
                // the parameter values changing between rows.
                cmd.Prepare();

                foreach (TblAlignment tblAlignment in list)
                {
                    cmd.Parameters["@Name"].Value = tblAlignment.nameField;
                    // A null note is sent as DBNull.Value, because ADO.NET parameters need
                    // DBNull.Value, not null, to store SQL NULL.
                    if (tblAlignment.noteField != null)
                    {
                        cmd.Parameters["@Note"].Value = tblAlignment.noteField;
                    }
                    else
                    {
                        cmd.Parameters["@Note"].Value = DBNull.Value;
                    }

                    SqlCeCommandTool.ExecuteNonQuery(cmd);

                    // Reads back the key of the row just inserted. This must happen before the
                    // next insert runs, or the read could return a later row's key. The flag is
                    // then cleared because the record now matches the stored row.
                    tblAlignment.alignmentIDField = DBEngine.GetLastIndentity(dbConnection);

                    tblAlignment.modifiedField = false;
                }
            }
        }

        /// <summary>
        /// 更新数据库对应记录
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        public void UpdateToDB(DBConnection dbConnection)
        {
            // Nothing is sent while the record is unmodified, so an unchanged record costs no
            // database call.
            if (modifiedField)
            {
                using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                        cmd.Transaction = dbConnection.Transaction;

                    cmd.CommandText = "UPDATE Alignment SET Name = @Name, Note = @Note WHERE AlignmentID = @AlignmentID";

                    cmd.Parameters.Clear();

                    cmd.Parameters.Add(new SqlCeParameter("@AlignmentID", SqlDbType.Int));
                    cmd.Parameters.Add(new SqlCeParameter("@Name", SqlDbType.NVarChar, 255));
                    cmd.Parameters.Add(new SqlCeParameter("@Note", SqlDbType.NVarChar, 255));
                    cmd.Parameters["@Note"].IsNullable = true;

                    cmd.Prepare();

                    cmd.Parameters["@AlignmentID"].Value = alignmentIDField;
                    cmd.Parameters["@Name"].Value = nameField;
                    if (noteField != null)
                    {
                        cmd.Parameters["@Note"].Value = noteField;
                    }
                    else
                    {
                        cmd.Parameters["@Note"].Value = DBNull.Value;
                    }

                    // The flag is cleared only when a row was actually updated. If no row has this
                    // key, for example after a delete, the record stays modified.
                    if (SqlCeCommandTool.ExecuteNonQuery(cmd) > 0)
                    {
                        modifiedField = false;
                    }
                }
            }
        }

        /// <summary>
        /// 从数据库中删除对应记录
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        public bool DeleteFromDB(DBConnection dbConnection)
        {
            bool ret = DeleteFromDB(dbConnection, alignmentIDField);

            // Marks the record modified after the delete, since it no longer matches any stored
            // row; its key field keeps the old value.
            modifiedField = true;

            return ret;
        }

        /// <summary>
        /// 从数据库中删除路线
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        /// <param name="alignmentID">主键值</param>
        public static bool DeleteFromDB(
            DBConnection dbConnection,
            int alignmentID
            )
        {
            int ret = 0;

            // Keys of 0 or less, such as the 0 of a record that was never stored, skip the delete,
            // so the method returns false.
            if (alignmentID > 0)
            {
                using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                        cmd.Transaction = dbConnection.Transaction;

                    cmd.CommandText = "DELETE FROM Alignment WHERE AlignmentID = " + alignmentID.ToString();

                    ret = SqlCeCommandTool.ExecuteNonQuery(cmd);
                }
            }
            // True when at least one row was removed; false when the key was not found or was
            // skipped.
            return ret > 0;
        }

        /// <summary>
        /// 从数据库中删除符合条件的几条记录
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        /// <param name="searchCondition">查询条件（不含'WHERE'）</param>
        public static int DeleteFromDB(
            DBConnection dbConnection,
            string searchCondition
            )
        {
            int ret = 0; 

            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                // A null condition deletes every row in the table. The return value is the number
                // of rows removed.
                if (searchCondition == null)
                {
                    cmd.CommandText = "DELETE FROM Alignment";
                }
                else
                {
                    cmd.CommandText = "DELETE FROM Alignment WHERE " + searchCondition;
                }

                ret = SqlCeCommandTool.ExecuteNonQuery(cmd);
            }
            return ret;
        }
    }
}
