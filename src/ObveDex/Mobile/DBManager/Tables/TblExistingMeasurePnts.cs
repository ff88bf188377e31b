/*
 * Maps rows of the ExistingMeasurePnts table to objects and back over SQL Server Compact. Each
 * instance holds one row's columns plus a dirty flag. Property setters raise the flag on a real
 * change, and reading, inserting and a successful update clear it. The static methods build the
 * SQL text and attach the connection's open transaction when there is one. They then fill objects
 * through the instance ReadFromDB(reader), return keys or counts, or delete rows. An object gets
 * its key from the database when AddToDB inserts it, so it must be added before UpdateToDB or
 * DeleteFromDB can address its row.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// 既知点計測値テーブル
    /// </summary>
    internal class TblExistingMeasurePnts
    {
        /// <summary>
        /// Dirty flag. True when the in-memory values may differ from the stored row, and
        /// UpdateToDB writes only while it is set.
        /// </summary>
        private bool modifiedField;
        /// <summary>
        /// Row key. It is 0 until the object is read or inserted, and the ID-based DeleteFromDB
        /// ignores values of 0 or less.
        /// </summary>
        private Int32 existingMeasurePntsIDField;
        private String nameField;
        /// <summary>
        /// Pitch and the cumulative distance are stored in SQL float columns and pass through
        /// double when read in ReadFromDB.
        /// </summary>
        private Distance pitchField;
        private Distance CumulativeDistField;
        /// <summary>
        /// IDs of the start and end measure points. The constructor leaves both at their default of
        /// 0.
        /// </summary>
        private Int32 startMeasurePntIDField;
        private Int32 endMeasurePntIDField;

        /// <summary>
        /// The public setter lets callers force or suppress a write by UpdateToDB without changing
        /// any value.
        /// </summary>
        public bool Modified
        {
            get { return modifiedField; }
            set { modifiedField = value; }
        }
        public Int32 ExistingMeasurePntsID
        {
            get { return existingMeasurePntsIDField; }
            // The setter is internal, so only this assembly can change the key. ReadFromDB and
            // AddToDB assign the field directly and do not mark the object dirty this way.
            internal set
            {
                // Comparing first means that assigning an equal value leaves the object clean, so
                // an unchanged object is not rewritten.
                if (existingMeasurePntsIDField != value)
                {
                    existingMeasurePntsIDField = value;
                    modifiedField = true;
                }
            }
        }
        public String Name
        {
            get { return nameField; }
            set
            {
                if (nameField != value)
                {
                    nameField = value;
                    modifiedField = true;
                }
            }
        }
        public Distance Pitch
        {
            get { return pitchField; }
            internal set
            {
                if (pitchField != value)
                {
                    pitchField = value;
                    modifiedField = true;
                }
            }
        }
        public Distance CumulativeDist
        {
            get { return CumulativeDistField; }
            internal set
            {
                if (CumulativeDistField != value)
                {
                    CumulativeDistField = value;
                    modifiedField = true;
                }
            }
        }
        public Int32 StartMeasurePntID
        {
            get { return startMeasurePntIDField; }
            internal set
            {
                if (startMeasurePntIDField != value)
                {
                    startMeasurePntIDField = value;
                    modifiedField = true;
                }
            }
        }
        public Int32 EndMeasurePntID
        {
            get { return endMeasurePntIDField; }
            internal set
            {
                if (endMeasurePntIDField != value)
                {
                    endMeasurePntIDField = value;
                    modifiedField = true;
                }
            }
        }

        /// <summary>
        /// 既知点計測値を新規作成します。
        /// </summary>
        public TblExistingMeasurePnts()
        {
            // A new object starts with key 0, a null name and zero distances, and stays tied to no
            // row until AddToDB assigns its key.
            this.existingMeasurePntsIDField = 0;
            this.nameField = null;
            // This goes through the Pitch setter rather than the field. The flag is forced to true
            // a few lines below either way.
            this.Pitch = (Distance)0d;
            this.CumulativeDistField = (Distance)0d;
            this.modifiedField = true;
        }
        /// <summary>
        /// SQLServerCEから既知点計測値を読み込みます
        /// </summary>
        /// <param name="reader">データリーダ</param>
        internal void ReadFromDB(SqlCeDataReader reader)
        {
            // Each column is unboxed to its exact CLR type, so a DBNull or a differently typed
            // value in any column but Name throws InvalidCastException.
            this.existingMeasurePntsIDField = (Int32)reader["ExistingMeasurePntsID"];
            this.nameField = (reader["Name"] == DBNull.Value) ? null : (String)reader["Name"];
            // The value must be boxed as double (an SQL float) for the unbox to succeed. Only then
            // is it converted to Distance.
            this.pitchField = (Distance)((double)reader["Pitch"]);
            this.CumulativeDistField = (Distance)((double)reader["CumulativeDist"]);
            this.startMeasurePntIDField = (Int32)reader["StartMeasurePntID"];
            this.endMeasurePntIDField = (Int32)reader["EndMeasurePntID"];
            // The object now mirrors the stored row, so it is marked clean.
            this.modifiedField = false;
        }

        /// <summary>
        /// SQlServerCEから指定された既知点計測値を読み込みます
        /// </summary>
        /// <param name="dbConnection">接続クラス</param>
        /// <param name="existingMeasurePntsID">既知点計測値ID</param>
        /// <returns>既知点計測値クラス</returns>
        public static TblExistingMeasurePnts ReadFromDB(DBConnection dbConnection, Int32 existingMeasurePntsID)
        {
            // Stays null when no row has the given ID, so callers must check the result.
            TblExistingMeasurePnts data = null;
            using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
            {
                // Attaching the open transaction keeps this read inside the same transaction as
                // the caller's other commands.
                if (dbConnection.Transaction != null)
                {
                    dbCommand.Transaction = dbConnection.Transaction;
                }
                dbCommand.CommandText = "SELECT * FROM ExistingMeasurePnts" +
                                        " WHERE ExistingMeasurePntsID = " + existingMeasurePntsID.ToString();
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(dbCommand))
                {
                    // Reads at most one row.
                    if (reader.Read())
                    {
                        data = new TblExistingMeasurePnts();
                        data.ReadFromDB(reader);
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// SQlServerCEから既知点計測値を検索します
        /// </summary>
        /// <param name="dbConnection">接続クラス</param>
        /// <param name="searchCondition">取得条件</param>
        /// <param name="orderCondition">取得順序</param>
        /// <returns>既知点計測値クラスリスト</returns>
        public static List<TblExistingMeasurePnts> SearchDB(DBConnection dbConnection,
                                                        String searchCondition,
                                                        String orderCondition)
        {
            // Returned empty, never null, when nothing matches.
            List<TblExistingMeasurePnts> list = new List<TblExistingMeasurePnts>();
            using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    dbCommand.Transaction = dbConnection.Transaction;
                }
                // searchCondition and orderCondition are raw SQL fragments placed after WHERE and
                // ORDER BY, and null omits the clause. For example, "StartMeasurePntID = 3" and
                // "Name" give SELECT * FROM ExistingMeasurePnts WHERE StartMeasurePntID = 3 ORDER
                // BY Name.
                if (searchCondition == null)
                {
                    dbCommand.CommandText = "SELECT * FROM ExistingMeasurePnts";
                }
                else
                {
                    dbCommand.CommandText = "SELECT * FROM ExistingMeasurePnts" +
                                        " WHERE " + searchCondition;
                }
                if (orderCondition != null)
                {
                    dbCommand.CommandText += " ORDER BY " + orderCondition;
                }
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(dbCommand))
                {
                    while (reader.Read())
                    {
                        // A fresh object is made for each row and filled by ReadFromDB(reader), so
                        // every list entry starts clean.
                        TblExistingMeasurePnts data = new TblExistingMeasurePnts();
                        data.ReadFromDB(reader);
                        list.Add(data);
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// SQlServerCEから既知点計測値を検索し、主キーのリストを返します
        /// </summary>
        /// <param name="dbConnection">接続クラス</param>
        /// <param name="searchCondition">取得条件</param>
        /// <param name="desc">降順の指示</param>
        /// <returns>主キーのリスト</returns>
        public static List<Int32> GetPrimarykeyList(DBConnection dbConnection,
                                                    String searchCondition,
                                                    bool desc)
        {
            List<Int32> list = new List<Int32>();
            using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    dbCommand.Transaction = dbConnection.Transaction;
                }
                // Keys are always ordered by ExistingMeasurePntsID, and desc only flips the
                // direction. For example, the condition "Name IS NULL" with desc true ends in
                // WHERE Name IS NULL ORDER BY ExistingMeasurePntsID DESC.
                if (searchCondition == null)
                {
                    dbCommand.CommandText = "SELECT " +
                                            "ExistingMeasurePntsID " +
                                            "FROM ExistingMeasurePnts" +
                                            " ORDER BY ExistingMeasurePntsID" ;
                }
                else
                {
                    dbCommand.CommandText = "SELECT " +
                                            "ExistingMeasurePntsID " +
                                            "FROM ExistingMeasurePnts" +
                                            " WHERE " + searchCondition +
                                            " ORDER BY ExistingMeasurePntsID";
                }
                if (desc == true)
                {
                    dbCommand.CommandText += " DESC";
                }
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(dbCommand))
                {
                    while (reader.Read())
                    {
                        // Column 0 is the only column selected: the key.
                        list.Add((Int32)reader[0]);
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// SQlServerCEから既知点計測値を検索し、登録件数を返します
        /// </summary>
        /// <param name="dbConnection">接続クラス</param>
        /// <param name="searchCondition">取得条件</param>
        /// <returns>既知点計測値件数</returns>
        public static Int32 Count(DBConnection dbConnection, String searchCondition)
        {
            Int32 count = 0;

            using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    dbCommand.Transaction = dbConnection.Transaction;
                }
                // A null condition counts the whole table.
                if (searchCondition == null)
                {
                    dbCommand.CommandText = "SELECT COUNT(*) FROM ExistingMeasurePnts";
                }
                else
                {
                    dbCommand.CommandText = "SELECT COUNT(*) FROM ExistingMeasurePnts"
                                             + " WHERE " + searchCondition;
                }
                // Unlike the other queries, this runs ExecuteScalar on the command itself, and the
                // COUNT(*) result is unboxed as Int32.
                count = (Int32)dbCommand.ExecuteScalar();
            }
            return count;
        }

        /// <summary>
        /// SQLServerCEに既知点計測値データを登録します
        /// </summary>
        /// <param name="dbConnection">接続クラス</param>
        public void AddToDB(DBConnection dbConnection)
        {
            // Wrapping this object in a one-item list reuses the batch insert, which also assigns
            // its new key and clears its dirty flag.
            List<TblExistingMeasurePnts> list = new List<TblExistingMeasurePnts>(1);
            list.Add(this);
            AddToDB(dbConnection, list);
        }
        /// <summary>
        ///  SQLServerCEに既知点計測値リストを登録します。
        /// </summary>
        /// <param name="dbConnection">接続クラス</param>
        /// <param name="list">既知点計測値リスト</param>
        public static void AddToDB(DBConnection dbConnection, List<TblExistingMeasurePnts> list)
        {
            using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    dbCommand.Transaction = dbConnection.Transaction;
                }
                // The key column is left out: the database supplies it, and it is read back after
                // each insert.
                dbCommand.CommandText = "INSERT INTO ExistingMeasurePnts (" +
                                        "StartMeasurePntID, EndMeasurePntID, Pitch, CumulativeDist, Name) VALUES (" +
                                        "@StartMeasurePntID, @EndMeasurePntID, @Pitch, @CumulativeDist, @Name)";
                // The parameters are declared and the command prepared once. The loop below only
                // rebinds the values for each object.
                dbCommand.Parameters.Clear();
                dbCommand.Parameters.Add(new SqlCeParameter("@StartMeasurePntID", System.Data.SqlDbType.Int));
                dbCommand.Parameters.Add(new SqlCeParameter("@EndMeasurePntID", System.Data.SqlDbType.Int));
                dbCommand.Parameters.Add(new SqlCeParameter("@Pitch", System.Data.SqlDbType.Float));
                dbCommand.Parameters.Add(new SqlCeParameter("@CumulativeDist", System.Data.SqlDbType.Float));
                dbCommand.Parameters.Add(new SqlCeParameter("@Name", System.Data.SqlDbType.NVarChar, 255));
                // Only Name accepts null, and a null nameField is sent as DBNull in the loop.
                dbCommand.Parameters["@Name"].IsNullable = true;
                dbCommand.Prepare();

                foreach (TblExistingMeasurePnts data in list)
                {
                    dbCommand.Parameters["@StartMeasurePntID"].Value = data.startMeasurePntIDField;
                    dbCommand.Parameters["@EndMeasurePntID"].Value = data.endMeasurePntIDField;
                    dbCommand.Parameters["@Pitch"].Value = data.pitchField;
                    dbCommand.Parameters["@CumulativeDist"].Value = data.CumulativeDistField;
                    if (data.nameField != null)
                    {
                        dbCommand.Parameters["@Name"].Value = data.nameField;
                    }
                    else
                    {
                        dbCommand.Parameters["@Name"].Value = System.DBNull.Value;
                    }
                    // If an insert throws, earlier objects in the list are already stored and hold
                    // their new keys, while later ones are left untouched.
                    SqlCeCommandTool.ExecuteNonQuery(dbCommand);

                    // Read right after each insert, before the next row is written, so each object
                    // receives the value DBEngine.GetLastIndentity gives for its own insert.
                    data.existingMeasurePntsIDField = DBEngine.GetLastIndentity(dbConnection);
                    data.modifiedField = false;
                }
            }
        }
        /// <summary>
        /// SQLServerCEの既知点計測値データを更新します。
        /// </summary>
        /// <param name="dbConnection">接続クラス</param>
        public void UpdateToDB(DBConnection dbConnection)
        {
            // A clean object skips the database entirely. A dirty one rewrites every column, not
            // only the changed ones.
            if (modifiedField == true)
            {
                using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        dbCommand.Transaction = dbConnection.Transaction;
                    }
                    dbCommand.CommandText = "UPDATE ExistingMeasurePnts" +
                        " SET StartMeasurePntID = @StartMeasurePntID, EndMeasurePntID = @EndMeasurePntID" +
                        ", Pitch = @Pitch, CumulativeDist = @CumulativeDist, Name = @Name" +
                        " WHERE ExistingMeasurePntsID = @ExistingMeasurePntsID";
                    dbCommand.Parameters.Clear();
                    dbCommand.Parameters.Add(new SqlCeParameter("@ExistingMeasurePntsID", System.Data.SqlDbType.Int));
                    dbCommand.Parameters.Add(new SqlCeParameter("@StartMeasurePntID", System.Data.SqlDbType.Int));
                    dbCommand.Parameters.Add(new SqlCeParameter("@EndMeasurePntID", System.Data.SqlDbType.Int));
                    dbCommand.Parameters.Add(new SqlCeParameter("@Pitch", System.Data.SqlDbType.Float));
                    dbCommand.Parameters.Add(new SqlCeParameter("@CumulativeDist", System.Data.SqlDbType.Float));
                    dbCommand.Parameters.Add(new SqlCeParameter("@Name", System.Data.SqlDbType.NVarChar, 255));
                    dbCommand.Parameters["@Name"].IsNullable = true;
                    dbCommand.Prepare();


                    // The key selects the row. With 0, as on a never-inserted object, no row
                    // matches.
                    dbCommand.Parameters["@ExistingMeasurePntsID"].Value = this.existingMeasurePntsIDField;
                    dbCommand.Parameters["@StartMeasurePntID"].Value = this.startMeasurePntIDField;
                    dbCommand.Parameters["@EndMeasurePntID"].Value = this.endMeasurePntIDField ;
                    dbCommand.Parameters["@Pitch"].Value = this.pitchField;
                    dbCommand.Parameters["@CumulativeDist"].Value = this.CumulativeDistField;
                    if (this.nameField != null)
                    {
                        dbCommand.Parameters["@Name"].Value = this.nameField;
                    }
                    else
                    {
                        dbCommand.Parameters["@Name"].Value = System.DBNull.Value;
                    }
                    // The flag clears only when a row was actually updated. An update that matched
                    // nothing leaves the object dirty.
                    if (SqlCeCommandTool.ExecuteNonQuery(dbCommand) > 0)
                    {
                        modifiedField = false;
                    }
                }
            }
        }
        /// <summary>
        /// SQLServerCEから既知点計測値テーブルを削除します。
        /// </summary>
        /// <param name="dbConnection">接続クラス</param>
        /// <returns>true:成功, false:失敗</returns>
        public bool DeleteFromDB(DBConnection dbConnection)
        {
            // After deletion the object no longer matches a stored row, so it is marked dirty. A
            // later UpdateToDB would run, match no row and keep the flag set.
            bool ret = DeleteFromDB(dbConnection, this.existingMeasurePntsIDField);
            modifiedField = true;
            return ret;
        }

        /// <summary>
        /// SQlServerCEから既知点計測値を検索し、既知点計測値テーブルを削除します。
        /// </summary>
        /// <param name="dbConnection">接続クラス</param>
        /// <param name="existingMeasurePntsID">既知点計測値ID</param>
        /// <returns>true:成功, false:失敗</returns>
        public static bool DeleteFromDB(DBConnection dbConnection, Int32 existingMeasurePntsID)
        {
            Int32 ret = 0;

            // IDs of 0 or less skip the database and return false, so a new, never-inserted object
            // deletes nothing.
            if (existingMeasurePntsID > 0)
            {
                using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        dbCommand.Transaction = dbConnection.Transaction;
                    }
                    dbCommand.CommandText = "DELETE FROM ExistingMeasurePnts WHERE ExistingMeasurePntsID = " + existingMeasurePntsID.ToString();
                    ret = SqlCeCommandTool.ExecuteNonQuery(dbCommand);
                }
            }
            // True when at least one row was removed. False also when no row had this ID.
            return (ret > 0);
        }

        /// <summary>
        /// SQlServerCEから既知点計測値を検索し、既知点計測値テーブルを削除します。
        /// </summary>
        /// <param name="dbConnection">接続クラス</param>
        /// <param name="searchCondition">取得条件</param>
        /// <returns>削除件数</returns>
        public static Int32 DeleteFromDB(DBConnection dbConnection, String searchCondition)
        {
            Int32 count = 0;

            using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    dbCommand.Transaction = dbConnection.Transaction;
                }
                // A null condition removes every row of the table. Otherwise the fragment follows
                // WHERE exactly as given.
                if (searchCondition == null)
                {
                    dbCommand.CommandText = "DELETE FROM ExistingMeasurePnts";
                }
                else
                {
                    dbCommand.CommandText = "DELETE FROM ExistingMeasurePnts WHERE " + searchCondition;
                }
                // The number of rows removed, or 0 when nothing matched.
                count = SqlCeCommandTool.ExecuteNonQuery(dbCommand);
            }
            return count;
        }
    }
}
