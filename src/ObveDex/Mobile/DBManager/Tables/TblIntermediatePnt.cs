/*
 * Maps rows of the IntermediatePnt table in a SQL Server Compact database to objects and writes
 * them back. Each instance carries a Modified flag: property setters raise it only when a value
 * really changes, the constructor raises it, and loading a row, inserting it or a successful
 * update clears it. The static methods build one command on the given DBConnection, join its open
 * Transaction when there is one, and pass each fetched row through the instance ReadFromDB(reader)
 * so every load uses the same column mapping. Search, key-list, count and delete methods put the
 * caller's condition text straight after WHERE, and a null condition means the whole table.
 * UpdateToDB writes only when Modified is set.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using System.Data.SqlServerCe;
using System.Data.Common;

namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// テーブルの作成データ構造体　構造体名：IntermediatePnt
    /// 交点間補助点 created 2011/10/12
    /// </summary>
    class TblIntermediatePnt
    {
        #region class

        #region Private Field declaration ...

        /// <summary>
        /// 交点間補助点 変更判定用フィールド
        /// </summary>
        private bool modifiedField;

        /// <summary>
        /// 交点間補助点 IntermediatePntIDフィールド
        /// </summary>
        private int intermediatePntIDField;

        /// <summary>
        /// 交点間補助点 HorizontalIDフィールド
        /// </summary>
        private int horizontalIDField;

        /// <summary>
        /// 交点間補助点 CumulativeDistフィールド
        /// </summary>
        private Distance cumulativeDistField;

        /// <summary>
        /// 交点間補助点 TangentAngleフィールド
        /// </summary>
        private Angle tangentAngleField;

        /// <summary>
        /// 交点間補助点 Attributesフィールド
        /// </summary>
        private int attributesField;

        #endregion

        #region Property declaration ...

        /// <summary>
        /// 交点間補助点 変更判定用プロパティ
        /// </summary>
        public bool Modified
        {
            get
            {
                return modifiedField;
            }
            // Assigning directly bypasses change detection, so callers can force a write with true
            // or skip the next UpdateToDB with false.
            set
            {
                modifiedField = value;
            }
        }

        /// <summary>
        /// 交点間補助点 IntermediatePntIDプロパティ
        /// </summary>
        public int IntermediatePntID
        {
            get
            {
                return intermediatePntIDField;
            }
            set
            {
                // Only a different value marks the record dirty, so assigning a loaded ID again
                // leaves Modified false.
                if (intermediatePntIDField != value)
                {
                    intermediatePntIDField = value;
                    modifiedField = true;
                }
            }
        }

        /// <summary>
        /// 交点間補助点 HorizontalIDプロパティ
        /// </summary>
        public int HorizontalID
        {
            get
            {
                return horizontalIDField;
            }
            set
            {
                if (horizontalIDField != value)
                {
                    horizontalIDField = value;
                    modifiedField = true;
                }
            }
        }

        /// <summary>
        /// 交点間補助点 CumulativeDistプロパティ
        /// </summary>
        public Distance CumulativeDist
        {
            get
            {
                return cumulativeDistField;
            }
            set
            {
                // Uses Distance's own != operator, so whatever equality that type defines decides
                // whether the record becomes dirty.
                if (cumulativeDistField != value)
                {
                    cumulativeDistField = value;
                    modifiedField = true;
                }
            }
        }

        /// <summary>
        /// 交点間補助点 TangentAngleプロパティ
        /// </summary>
        public Angle TangentAngle
        {
            get
            {
                return tangentAngleField;
            }
            set
            {
                if (tangentAngleField != value)
                {
                    tangentAngleField = value;
                    modifiedField = true;
                }
            }
        }

        /// <summary>
        /// 交点間補助点 Attributesプロパティ
        /// </summary>
        public int Attributes
        {
            get
            {
                return attributesField;
            }
            set
            {
                if (attributesField != value)
                {
                    attributesField = value;
                    modifiedField = true;
                }
            }
        }

        #endregion

        #region Constractor ...

        /// <summary>
        /// 交点間補助点 コンストラクタ
        /// </summary>
        public TblIntermediatePnt()
        {
            this.intermediatePntIDField = 0;
            this.horizontalIDField = 0;
            // Starts at Distance.DataEmpty, the same value ReadFromDB stores when the column is
            // NULL.
            this.cumulativeDistField = Distance.DataEmpty;
            this.tangentAngleField = Angle.DataEmpty;
            this.attributesField = 0;

            // A new record starts as modified, so UpdateToDB would write it even before any
            // property is set. AddToDB clears the flag once it is inserted.
            this.modifiedField = true;
        }

        #endregion

        #region Read/Write ...

        /// <summary>
        /// The reader must already be on a row, after Read returned true. ID columns are cast
        /// straight to int, so they must be non-NULL integers.
        /// </summary>
        internal void ReadFromDB(SqlCeDataReader reader)
        {
            this.intermediatePntIDField = (int)reader["IntermediatePntID"];
            this.horizontalIDField = (int)reader["HorizontalID"];
            // NULL becomes DataEmpty by way of a double and the explicit Distance cast. A non-NULL
            // value is unboxed as double, so the column must hold a float.
            this.cumulativeDistField = (Distance)(reader["CumulativeDist"] == DBNull.Value ? (double)Distance.DataEmpty : (double)reader["CumulativeDist"]);
            this.tangentAngleField = (Angle)(reader["TangentAngle"] == DBNull.Value ? (double)Angle.DataEmpty : (double)reader["TangentAngle"]);
            // Any exception while reading Attributes leaves it at 0, for example a missing column
            // or a NULL value that fails the int cast.
            try
            {
                this.attributesField = (int)reader["Attributes"];
            }
            catch (Exception)
            {
                this.attributesField = 0;
            }

            // Cleared last because the loaded object now matches its row, so UpdateToDB does
            // nothing until a property changes.
            this.modifiedField = false;
        }

        #endregion

        #region Database Access Method ...

        /// <summary>
        /// 交点間補助点 IntermediatePntIDでの読込み
        /// </summary>
        public static TblIntermediatePnt ReadFromDB(DBConnection dbConnection, int intermediatePntID)
        {
            // Stays null when no row matches, so callers must check the result for null.
            TblIntermediatePnt intermediatePnt = null;

            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                // Binds the command to the connection's open transaction, if any, so this
                // statement runs as part of that transaction's work.
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }

                // The int ID is formatted into the SQL text. There are no parameters here, unlike
                // AddToDB and UpdateToDB.
                command.CommandText = "SELECT * FROM IntermediatePnt WHERE IntermediatePntID = " + intermediatePntID.ToString();

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    // Only the first matching row is read. Any further rows with the same ID are
                    // ignored.
                    if (reader.Read())
                    {
                        intermediatePnt = new TblIntermediatePnt();
                        intermediatePnt.ReadFromDB(reader);
                    }
                }
            }

            return intermediatePnt;
        }

        /// <summary>
        /// 交点間補助点 検索情報でのデータ取得
        /// </summary>
        public static List<TblIntermediatePnt> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
        {
            List<TblIntermediatePnt> list = new List<TblIntermediatePnt>();

            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }

                // searchCondition is raw SQL placed after WHERE, for example "HorizontalID = 3".
                // Only null selects every row. An empty string is not treated as null and still
                // produces a WHERE clause.
                if (searchCondition == null)
                {
                    command.CommandText = "SELECT * FROM IntermediatePnt";
                }
                else
                {
                    command.CommandText = "SELECT * FROM IntermediatePnt WHERE " + searchCondition;
                }

                // orderCondition is raw SQL placed after ORDER BY, for example "CumulativeDist".
                // When it is null the row order is left to the database.
                if (orderCondition != null)
                {
                    command.CommandText += " ORDER BY " + orderCondition;
                }

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    while (reader.Read())
                    {
                        TblIntermediatePnt rec = new TblIntermediatePnt();
                        rec.ReadFromDB(reader);
                        list.Add(rec);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Returns only the IntermediatePntID values of matching rows, always ordered by that ID.
        /// The search condition works as in SearchDB.
        /// </summary>
        public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
        {
            List<int> list = new List<int>();

            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }

                if (searchCondition == null)
                {
                    command.CommandText = "SELECT IntermediatePntID FROM IntermediatePnt ORDER BY IntermediatePntID";
                }
                else
                {
                    command.CommandText = "SELECT IntermediatePntID FROM IntermediatePnt WHERE " + searchCondition + " ORDER BY IntermediatePntID";
                }

                // DESC is appended after ORDER BY IntermediatePntID. For example, IDs 1, 2, 5 come
                // back as 5, 2, 1.
                if (desc)
                {
                    command.CommandText += " DESC";
                }

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    while (reader.Read())
                    {
                        // Column 0 is IntermediatePntID, the only selected column.
                        list.Add((int)reader[0]);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// 交点間補助点 件数取得
        /// </summary>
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
                    command.CommandText = "SELECT COUNT(*) FROM IntermediatePnt";
                }
                else
                {
                    command.CommandText = "SELECT COUNT(*) FROM IntermediatePnt WHERE " + searchCondition;
                }
                // The scalar is unboxed directly as int, so COUNT(*) must come back as Int32. This
                // call runs ExecuteScalar on the command itself rather than through
                // SqlCeCommandTool.
                count = (int)command.ExecuteScalar();
            }
            return count;
        }

        /// <summary>
        /// 交点間補助点 追加
        /// </summary>
        public void AddToDB(DBConnection dbConnection)
        {
            // Wraps this record in a one-element list so single and batch inserts share one path,
            // and that path clears Modified.
            List<TblIntermediatePnt> list = new List<TblIntermediatePnt>(1);
            list.Add(this);

            AddToDB(dbConnection, list);
        }

        /// <summary>
        /// 交点間補助点 追加
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<TblIntermediatePnt> list)
        {
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }

                // The caller supplies IntermediatePntID in the insert, so IDs must already be
                // assigned before AddToDB.
                command.CommandText = "INSERT INTO IntermediatePnt "
                                    + "(IntermediatePntID, HorizontalID, CumulativeDist, TangentAngle, Attributes) "
                                    + "VALUES (@IntermediatePntID, @HorizontalID, @CumulativeDist, @TangentAngle, @Attributes)";

                command.Parameters.Clear();
                command.Parameters.Add(new SqlCeParameter("@IntermediatePntID", System.Data.SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@HorizontalID", System.Data.SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@CumulativeDist", System.Data.SqlDbType.Float));
                // Nullable so DBNull can be sent when the distance has no value. The angle
                // parameter below is set up the same way.
                command.Parameters["@CumulativeDist"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@TangentAngle", System.Data.SqlDbType.Float));
                command.Parameters["@TangentAngle"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@Attributes", System.Data.SqlDbType.Int));

                // Parameters are defined and the command prepared once. Then only the values
                // change for each record in the loop.
                command.Prepare();

                foreach (TblIntermediatePnt rec in list)
                {
                    command.Parameters["@IntermediatePntID"].Value = rec.intermediatePntIDField;
                    command.Parameters["@HorizontalID"].Value = rec.horizontalIDField;
                    // When HasValue is false the column is written as NULL, which ReadFromDB turns
                    // back into DataEmpty.
                    if (rec.cumulativeDistField.HasValue)
                    {
                        command.Parameters["@CumulativeDist"].Value = rec.cumulativeDistField;
                    }
                    else
                    {
                        command.Parameters["@CumulativeDist"].Value = DBNull.Value;
                    }
                    if (rec.tangentAngleField.HasValue)
                    {
                        command.Parameters["@TangentAngle"].Value = rec.tangentAngleField;
                    }
                    else
                    {
                        command.Parameters["@TangentAngle"].Value = DBNull.Value;
                    }
                    command.Parameters["@Attributes"].Value = rec.attributesField;

                    // Each record's flag is cleared only after its own insert returns. If one
                    // insert throws, earlier records in the list stay inserted and cleared, and
                    // later ones keep their flag.
                    SqlCeCommandTool.ExecuteNonQuery(command);
                    rec.modifiedField = false;
                }
            }
        }

        /// <summary>
        /// 交点間補助点 更新
        /// </summary>
        public void UpdateToDB(DBConnection dbConnection)
        {
            // Unchanged records never reach the database, so calling this after a load with no
            // edits does nothing.
            if (modifiedField)
            {
                using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        command.Transaction = dbConnection.Transaction;
                    }

                    // The row is found by IntermediatePntID, which is not itself updated. After
                    // changing IntermediatePntID, this targets the row with the new ID.
                    command.CommandText = "UPDATE IntermediatePnt SET "
                                        + "HorizontalID = @HorizontalID, CumulativeDist = @CumulativeDist, TangentAngle = @TangentAngle, Attributes = @Attributes "
                                        + "WHERE IntermediatePntID = @IntermediatePntID";

                    command.Parameters.Clear();
                    command.Parameters.Add(new SqlCeParameter("@IntermediatePntID", System.Data.SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@HorizontalID", System.Data.SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@CumulativeDist", System.Data.SqlDbType.Float));
                    command.Parameters["@CumulativeDist"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@TangentAngle", System.Data.SqlDbType.Float));
                    command.Parameters["@TangentAngle"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@Attributes", System.Data.SqlDbType.Int));

                    command.Prepare();

                    command.Parameters["@IntermediatePntID"].Value = this.intermediatePntIDField;
                    command.Parameters["@HorizontalID"].Value = this.horizontalIDField;
                    if (this.cumulativeDistField.HasValue)
                    {
                        command.Parameters["@CumulativeDist"].Value = this.cumulativeDistField;
                    }
                    else
                    {
                        command.Parameters["@CumulativeDist"].Value = DBNull.Value;
                    }
                    if (this.tangentAngleField.HasValue)
                    {
                        command.Parameters["@TangentAngle"].Value = this.tangentAngleField;
                    }
                    else
                    {
                        command.Parameters["@TangentAngle"].Value = DBNull.Value;
                    }
                    command.Parameters["@Attributes"].Value = this.attributesField;

                    // Modified is cleared only if a row was affected. When no row has this ID,
                    // nothing is written and the flag stays true.
                    if (SqlCeCommandTool.ExecuteNonQuery(command) > 0)
                    {
                        modifiedField = false;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes by this object's ID and then sets Modified whatever the outcome, so a later
        /// UpdateToDB will try to write it again.
        /// </summary>
        public bool DeleteFromDB(DBConnection dbConnection)
        {
            bool ret = DeleteFromDB(dbConnection, this.intermediatePntIDField);
            modifiedField = true;

            return ret;
        }

        /// <summary>
        /// 交点間補助点 削除
        /// </summary>
        public static bool DeleteFromDB(DBConnection dbConnection, int intermediatePntID)
        {
            int ret = 0;

            // IDs of zero or less skip the database and return false. So a fresh record with the
            // default ID 0 never deletes anything.
            if (intermediatePntID > 0)
            {
                using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        command.Transaction = dbConnection.Transaction;
                    }

                    command.CommandText = "DELETE FROM IntermediatePnt WHERE IntermediatePntID = " + intermediatePntID.ToString();
                    ret = SqlCeCommandTool.ExecuteNonQuery(command);
                }
            }

            // True when at least one row was removed.
            return ret > 0;
        }

        /// <summary>
        /// Returns the number of rows deleted. A null condition deletes every row in the table, and
        /// the condition text works as in SearchDB.
        /// </summary>
        public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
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
                    command.CommandText = "DELETE FROM IntermediatePnt";
                }
                else
                {
                    command.CommandText = "DELETE FROM IntermediatePnt WHERE " + searchCondition;
                }
                // The count of affected rows from SqlCeCommandTool.ExecuteNonQuery becomes the
                // return value.
                ret = SqlCeCommandTool.ExecuteNonQuery(command);
            }
            return ret;
        }
        #endregion

        #endregion
    }
}
