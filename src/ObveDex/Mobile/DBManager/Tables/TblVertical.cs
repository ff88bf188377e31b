/*
 * Maps rows of the Vertical table to objects and back, using SQL Server Compact commands on a
 * shared DBConnection. Every method runs its command on that connection and joins its current
 * transaction when one is set, so the caller decides when to commit or roll back. Objects loaded
 * by ReadFromDB or SearchDB start with the change flag cleared. Property setters raise the flag
 * only when a value really changes, and AddToDB, UpdateToDB and the instance DeleteFromDB then set
 * or clear it again. The nullable Length and Note columns are held in memory as Distance.DataEmpty
 * and null, and are written back as database NULL.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;

using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Vertical テーブルクラス
    /// 
    /// オブジェクトに格納されたデータで、Vertical テーブルのデータを更新する場合は、SQLエンジンによる DB への
    /// Immediate Update が可能である。
    ///
    /// </summary>
    class TblVertical
    {
        // 変更フラグ
        bool modifiedField;

        // 垂直線識別ID
        int verticalIDField;

        // 平面線ID
        int alignmentIDField;

        // identifier
        string nameField;

        // chainage
        Distance cumulativeDistField;

        // length
        Distance lengthField;

        // note
        string noteField;



        // 変更フラグ
        public bool Modified
        {
            // The setter writes the flag directly, bypassing the change checks the other
            // properties use; setting it true makes the next UpdateToDB write the row even if no
            // value changed.
            get { return modifiedField; }
            set { modifiedField = value; }
        }

        // 垂直線識別ID
        public int VerticalID
        {
            get { return verticalIDField; }
            // Internal, so only this assembly can change the key. UpdateToDB uses this value only
            // in its WHERE clause, so changing it picks which row gets overwritten rather than
            // renaming the row.
            internal set
            {
                if (verticalIDField != value)
                {
                    verticalIDField = value;
                    modifiedField = true;
                }
            }
        }

        // 平面線ID
        public int AlignmentID
        {
            get { return alignmentIDField; }
            set
            {
                // Assigning an equal value leaves the flag alone, so copying the same data onto a
                // freshly read object keeps UpdateToDB from sending anything; the same rule holds
                // in every setter below.
                if (alignmentIDField != value)
                {
                    alignmentIDField = value;
                    modifiedField = true;
                }
            }
        }

        // identifier
        public string Name
        {
            get { return nameField; }
            set
            {
                // String inequality compares contents, so reassigning a string with the same
                // characters does not mark the object modified.
                if (nameField != value)
                {
                    nameField = value;
                    modifiedField = true;
                }
            }
        }

        // chainage
        public Distance CumulativeDist
        {
            get { return cumulativeDistField; }
            set
            {
                // Distance.DataEmpty marks a missing chainage or length in memory; the comparison
                // relies on the inequality operator of Distance.
                if (cumulativeDistField != value)
                {
                    cumulativeDistField = value;
                    modifiedField = true;
                }
            }
        }

        // length
        public Distance Length
        {
            get { return lengthField; }
            set
            {
                if (lengthField != value)
                {
                    lengthField = value;
                    modifiedField = true;
                }
            }
        }

        // note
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


        // コンストラクタ
        public TblVertical()
        {
            // ID 0 means no identity has been assigned yet; the ID-based delete treats any
            // non-positive ID as nothing to delete.
            verticalIDField = 0;
            alignmentIDField = 0;
            nameField = "";
            cumulativeDistField = Distance.DataEmpty;
            lengthField = Distance.DataEmpty;
            // A null note is written as database NULL by AddToDB and UpdateToDB.
            noteField = null;

            // A new object counts as modified because none of its values exist in the database
            // yet.
            modifiedField = true;
        }


        // オブジェクト初期化
        internal void ReadFromDB(SqlCeDataReader reader)
        {
            // The direct casts expect non-null values in VerticalID, AlignmentID, Name and
            // CumulativeDist; a NULL in any of them fails the cast with an exception.
            verticalIDField = (int)reader["VerticalID"];
            alignmentIDField = (int)reader["AlignmentID"];
            nameField = (string)reader["Name"];
            cumulativeDistField = (double)reader["CumulativeDist"];
            // A NULL Length becomes Distance.DataEmpty, and the write methods choose between a
            // value and NULL through HasValue, so the column's state is carried through a read and
            // a later update.
            lengthField = reader["Length"] == DBNull.Value ? (double)Distance.DataEmpty : (double)reader["Length"];
            noteField = reader["Note"] == DBNull.Value ? null : (string)reader["Note"];

            // Fields are set directly instead of through the properties, and the flag is cleared
            // last, so a freshly loaded object counts as matching its row.
            modifiedField = false;
        }

        // DB からデータを読み込む
        public static TblVertical ReadFromDB(DBConnection dbConnection, int verticalID)
        {
            // Stays null when no row has the given ID, so callers must check the result before
            // using it.
            TblVertical result = null;

            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }
                command.CommandText = "SELECT * FROM Vertical WHERE VerticalID = " + verticalID.ToString();

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    // Only the first row is read; VerticalID is the lookup key, so one match at
                    // most is expected.
                    if (reader.Read())
                    {
                        result = new TblVertical();
                        result.ReadFromDB(reader);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// searchCondition and orderCondition are SQL fragments appended verbatim after WHERE and
        /// ORDER BY, and null omits that clause. For example, (null, "Name") builds SELECT * FROM
        /// Vertical ORDER BY Name.
        /// </summary>
        public static List<TblVertical> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
        {
            List<TblVertical> list = new List<TblVertical>();

            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }
                if (searchCondition == null)
                {
                    command.CommandText = "SELECT * FROM Vertical";
                }
                else
                {
                    command.CommandText = "SELECT * FROM Vertical WHERE " + searchCondition;
                }
                if (orderCondition != null)
                {
                    command.CommandText = command.CommandText + " ORDER BY " + orderCondition;
                }

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    // Each row becomes a new object with a cleared flag; no matching rows gives an
                    // empty list, never null.
                    while (reader.Read())
                    {
                        TblVertical obj = new TblVertical();
                        obj.ReadFromDB(reader);
                        list.Add(obj);
                    }
                }
            }

            return list;
        }


        /// <summary>
        /// 主キーリスト取得
        /// </summary>
        /// <param name="searchCondition">検索条件</param>
        /// <param name="desc">マイナス昇順</param>
        /// <returns></returns>
        public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
        {

            // Keys always come back sorted by VerticalID, and desc appends DESC after that ORDER
            // BY. For example, stored IDs 3, 7 and 9 come back as 9, 7, 3.
            List<int> list = new List<int>();

            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }
                if (searchCondition == null)
                {
                    command.CommandText = "SELECT VerticalID FROM Vertical ORDER BY VerticalID";
                }
                else
                {
                    command.CommandText = "SELECT VerticalID FROM Vertical WHERE " + searchCondition + " ORDER BY VerticalID";
                }
                if (desc)
                {
                    command.CommandText += " DESC";
                }

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    while (reader.Read())
                    {
                        // Column 0 is the only selected column, VerticalID.
                        list.Add((int)reader[0]);
                    }
                }
            }

            return list;
        }


        /// <summary>
        /// レコード総数取得
        /// </summary>
        /// <param name="searchCondition">検索条件</param>
        /// <returns></returns>
        public static int Count(DBConnection dbConnection, string searchCondition)
        {
            int ret = 0;

            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }
                if (searchCondition == null)
                {
                    command.CommandText = "SELECT COUNT(*) FROM Vertical";
                }
                else
                {
                    command.CommandText = "SELECT COUNT(*) FROM Vertical WHERE " + searchCondition;
                }

                // COUNT(*) yields a single scalar, cast to int; a null condition counts every row
                // in the table.
                ret = (int)command.ExecuteScalar();
            }

            return ret;
        }


        //DB へデータを追加する
        public void AddToDB(DBConnection dbConnection)
        {
            // Wrapping the object in a one-item list lets a single insert reuse the batch path,
            // including its identity read-back.
            List<TblVertical> verticalList = new List<TblVertical>(1);
            verticalList.Add(this);

            AddToDB(dbConnection, verticalList);
        }

        public static void AddToDB(DBConnection dbConnection, List<TblVertical> list)
        {
            // One INSERT is prepared once and rerun for each item with new parameter values.
            // VerticalID is left out of the column list, so the database assigns it. If an insert
            // throws partway through, earlier items already hold their new IDs and cleared flags,
            // while later ones are left unchanged.
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }
                command.CommandText = "INSERT INTO Vertical (AlignmentID, Name, CumulativeDist, Length, Note) VALUES (@AlignmentID, @Name, @CumulativeDist, @Length, @Note)";
                command.Parameters.Clear();
                command.Parameters.Add(new SqlCeParameter("@AlignmentID", System.Data.SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@Name", System.Data.SqlDbType.NVarChar, 255));
                command.Parameters.Add(new SqlCeParameter("@CumulativeDist", System.Data.SqlDbType.Float));
                command.Parameters.Add(new SqlCeParameter("@Length", System.Data.SqlDbType.Float));
                // Length and Note are marked nullable because the loop may assign DBNull.Value to
                // them.
                command.Parameters["@Length"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@Note", System.Data.SqlDbType.NVarChar, 255));
                command.Parameters["@Note"].IsNullable = true;
                command.Prepare();

                foreach (TblVertical vertical in list)
                {
                    command.Parameters["@AlignmentID"].Value = vertical.alignmentIDField;
                    command.Parameters["@Name"].Value = vertical.nameField;
                    command.Parameters["@CumulativeDist"].Value = vertical.cumulativeDistField;
                    if (vertical.lengthField.HasValue)
                    {
                        command.Parameters["@Length"].Value = vertical.lengthField;
                    }
                    else
                    {
                        command.Parameters["@Length"].Value = DBNull.Value;
                    }
                    if (vertical.noteField != null)
                    {
                        command.Parameters["@Note"].Value = vertical.noteField;
                    }
                    else
                    {
                        command.Parameters["@Note"].Value = DBNull.Value;
                    }

                    SqlCeCommandTool.ExecuteNonQuery(command);

                    // The identity is read right after its own insert and before the next one
                    // runs, so each object receives the ID of the row it created.
                    vertical.verticalIDField = DBEngine.GetLastIndentity(dbConnection);
                    vertical.modifiedField = false;
                }
            }
        }



        // DB へデータを反映（Update）する（ssceによるImmediateUpdateのため、通常は不要）
        public void UpdateToDB(DBConnection dbConnection)
        {
            // Nothing is sent while the flag is clear, so calling this on an unchanged object does
            // no database work.
            if (modifiedField)
            {
                using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        command.Transaction = dbConnection.Transaction;
                    }
                    command.CommandText = "UPDATE Vertical SET AlignmentID = @AlignmentID, Name = @Name, CumulativeDist = @CumulativeDist, Length = @Length, Note = @Note WHERE VerticalID = @VerticalID";
                    command.Parameters.Clear();
                    command.Parameters.Add(new SqlCeParameter("@VerticalID", System.Data.SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@AlignmentID", System.Data.SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@Name", System.Data.SqlDbType.NVarChar, 255));
                    command.Parameters.Add(new SqlCeParameter("@CumulativeDist", System.Data.SqlDbType.Float));
                    command.Parameters.Add(new SqlCeParameter("@Length", System.Data.SqlDbType.Float));
                    command.Parameters["@Length"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@Note", System.Data.SqlDbType.NVarChar, 255));
                    command.Parameters["@Note"].IsNullable = true;
                    command.Prepare();

                    // VerticalID only selects the row; the other five columns are all overwritten
                    // with this object's current values.
                    command.Parameters["@VerticalID"].Value = this.verticalIDField;
                    command.Parameters["@AlignmentID"].Value = this.alignmentIDField;
                    command.Parameters["@Name"].Value = this.nameField;
                    command.Parameters["@CumulativeDist"].Value = this.cumulativeDistField;
                    if (lengthField.HasValue)
                    {
                        command.Parameters["@Length"].Value = lengthField;
                    }
                    else
                    {
                        command.Parameters["@Length"].Value = DBNull.Value;
                    }
                    if (this.noteField != null)
                    {
                        command.Parameters["@Note"].Value = this.noteField;
                    }
                    else
                    {
                        command.Parameters["@Note"].Value = DBNull.Value;
                    }

                    // The flag is cleared only when a row was actually updated; if no row has this
                    // ID, the object stays modified.
                    if (SqlCeCommandTool.ExecuteNonQuery(command) > 0)
                    {
                        modifiedField = false;
                    }
                }
            }
        }

        // DB からデータを削除（Delete）する
        public bool DeleteFromDB(DBConnection dbConnection)
        {
            // The flag is set whether or not a row was removed, so the object is treated as no
            // longer matching stored data; a later UpdateToDB on a deleted row matches nothing and
            // leaves the flag set.
            bool ret = DeleteFromDB(dbConnection, this.verticalIDField);
            this.modifiedField = true;
            return ret;
        }

        public static bool DeleteFromDB(DBConnection dbConnection, int verticalID)
        {
            int rec = 0;
            // IDs of zero or less, such as the 0 of an object that was never added, skip the
            // database and return false.
            if (verticalID > 0)
            {
                using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        command.Transaction = dbConnection.Transaction;
                    }
                    command.CommandText = "DELETE FROM Vertical WHERE VerticalID = " + verticalID.ToString();
                    rec = SqlCeCommandTool.ExecuteNonQuery(command);
                }
            }
            // True when at least one row was removed.
            return rec > 0;
        }

        public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
        {
            int ret = 0;

            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }
                // A null condition deletes every row in the table. Either way, the return value is
                // the number of rows removed.
                if (searchCondition == null)
                {
                    command.CommandText = "DELETE FROM Vertical";
                }
                else
                {
                    command.CommandText = "DELETE FROM Vertical WHERE " + searchCondition;
                }

                ret = SqlCeCommandTool.ExecuteNonQuery(command);
            }

            return ret;
        }
    }
}
