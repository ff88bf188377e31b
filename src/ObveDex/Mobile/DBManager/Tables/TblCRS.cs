/*
 * Maps rows of the CRS table to TblCRS objects and back using SQL Server Compact commands. Static
 * methods read, search, count and delete rows, either by CrsID or by a WHERE fragment the caller
 * supplies. Inserts go through the list-based AddToDB, while updates and single deletes work on
 * the row a model stands for. The modified flag ties these together: a new object starts with it
 * set, reading from or writing to the database clears it, and any setter that receives a different
 * value sets it again. UpdateToDB writes only while the flag is set, and every method enlists its
 * command in the connection's open transaction when there is one.
 */
namespace ObveDex.Mobile.DBManager.Tables
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlServerCe;

    /// <summary>
    /// 座標系テーブル
    /// </summary>
    internal class TblCRS
    {
        /// <summary>
        /// モデルが変更されたか
        /// </summary>
        private bool modifiedField;

        /// <summary>座標系ID</summary>
        private int crsIDField;

        /// <summary>TSRメッセージの座標系名</summary>
        private string crsNameField;

        /// <summary>準拠楕円体</summary>
        private string geodeticDatumField;

        /// <summary>水平座標系</summary>
        private string horizontalCoordSysField;

        /// <summary>高度基準名</summary>
        private string verticalDatumStdNameField;

        /// <summary>標高値と回転楕円体高の差異</summary>
        private ObveDex.Mobile.Common.Distance verticalDatumDifferField;

        /// <summary>高さ系</summary>
        private string verticalCoordSysField;

        /// <summary>摘要</summary>
        private string remarkField;

        /// <summary>
        /// モデルが変更されたか
        /// </summary>
        public bool Modified
        {
            // Exposes the flag directly, so a caller can force or suppress the next UPDATE. The
            // setters below only ever raise it.
            get { return this.modifiedField; }
            set { this.modifiedField = value; }
        }

        /// <summary>
        /// 座標系ID
        /// </summary>
        public int CrsID
        {
            get { return this.crsIDField; }
            internal set
            {
                // Compares before assigning, so writing the current value back leaves Modified
                // unchanged. For example, setting CrsID 5 on a model that already holds 5 does not
                // mark it. Every setter in this class follows the same pattern.
                if (this.crsIDField != value)
                {
                    this.crsIDField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// TSRメッセージの座標系名
        /// </summary>
        public string CrsName
        {
            get { return this.crsNameField; }
            set
            {
                // String != compares contents, so an equal string built elsewhere does not set
                // Modified. Assigning null over "" does set it, because null and empty differ.
                if (this.crsNameField != value)
                {
                    this.crsNameField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// 準拠楕円体
        /// </summary>
        public string GeodeticDatum
        {
            get { return this.geodeticDatumField; }
            set
            {
                if (this.geodeticDatumField != value)
                {
                    this.geodeticDatumField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// 水平座標系
        /// </summary>
        public string HorizontalCoordSys
        {
            get { return this.horizontalCoordSysField; }
            set
            {
                if (this.horizontalCoordSysField != value)
                {
                    this.horizontalCoordSysField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// 高度基準名
        /// </summary>
        public string VerticalDatumStdName
        {
            get { return this.verticalDatumStdNameField; }
            set
            {
                if (this.verticalDatumStdNameField != value)
                {
                    this.verticalDatumStdNameField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// 標高値と回転楕円体高の差異
        /// </summary>
        public ObveDex.Mobile.Common.Distance VerticalDatumDiffer
        {
            get { return this.verticalDatumDifferField; }
            set
            {
                if (this.verticalDatumDifferField != value)
                {
                    this.verticalDatumDifferField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// 高さ系
        /// </summary>
        public string VerticalCoordSys
        {
            get { return this.verticalCoordSysField; }
            set
            {
                if (this.verticalCoordSysField != value)
                {
                    this.verticalCoordSysField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// 摘要
        /// </summary>
        public string Remark
        {
            get { return this.remarkField; }
            set
            {
                if (this.remarkField != value)
                {
                    this.remarkField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TblCRS()
        {
            // ID 0 marks a model that has not been inserted. AddToDB replaces it with the value
            // read back after the insert, and the static DeleteFromDB skips IDs of 0 or less.
            this.crsIDField = 0;
            this.crsNameField = "";
            this.geodeticDatumField = "";
            this.horizontalCoordSysField = "";
            this.verticalDatumStdNameField = "";
            // The height difference starts as Distance.DataEmpty rather than a number. AddToDB and
            // UpdateToDB pass whatever this field holds to the @VerticalDatumDiffer parameter.
            this.verticalDatumDifferField = ObveDex.Mobile.Common.Distance.DataEmpty;
            this.verticalCoordSysField = "";
            // Remark is the only field written as NULL when it is null. The other strings start
            // empty, so they always carry a value.
            this.remarkField = null;
            // Starts true, so a model built in memory counts as unsaved until AddToDB or
            // ReadFromDB clears the flag.
            this.modifiedField = true;
        }

        /// <summary>
        /// DBから読み込み
        /// </summary>
        /// <param name="reader">DataReader</param>
        internal void ReadFromDB(SqlCeDataReader reader)
        {
            // Reads columns by name from the reader's current row, so the caller must already have
            // called Read and got true. The direct casts expect non-NULL values in every column
            // except Remark; a NULL elsewhere fails the cast with InvalidCastException.
            this.crsIDField = (int)reader["CrsID"];
            this.crsNameField = (string)reader["CrsName"];
            this.geodeticDatumField = (string)reader["GeodeticDatum"];
            this.horizontalCoordSysField = (string)reader["HorizontalCoordSys"];
            this.verticalDatumStdNameField = (string)reader["VerticalDatumStdName"];
            // The column is unboxed as a double and then converted to Distance through that type's
            // own conversion, so the column must hold a floating-point value.
            this.verticalDatumDifferField = (ObveDex.Mobile.Common.Distance)(double)reader["VerticalDatumDiffer"];
            this.verticalCoordSysField = (string)reader["VerticalCoordSys"];
            // Turns DBNull back into null, reversing what AddToDB and UpdateToDB do, so a null
            // Remark survives a save and reload.
            this.remarkField = reader["Remark"] == DBNull.Value ? null : (string)reader["Remark"];
            // Cleared last because the fields above are assigned directly rather than through the
            // setters, so a freshly loaded model reports no changes.
            this.modifiedField = false;
        }

        /// <summary>
        /// CrsIDをキーにしてDBから1件読み込む
        /// </summary>
        /// <param name="dbConnection">DBConnection</param>
        /// <param name="crsID">座標系ID</param>
        /// <returns>TblCRSモデル</returns>
        public static TblCRS ReadFromDB(DBConnection dbConnection, int crsID)
        {
            // Stays null when no row has this CrsID, so callers must check the result before using
            // it.
            TblCRS model = null;
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                // Joins the connection's open transaction, if any, so the query runs inside the
                // caller's current unit of work. With no transaction, the command runs on its own.
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }
                // The int is formatted straight into the text. For example, crsID 12 gives SELECT
                // * FROM CRS WHERE CrsID = 12.
                command.CommandText = "SELECT * FROM CRS WHERE CrsID = " + crsID.ToString();

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    // Only the first row returned is turned into a model.
                    if (reader.Read())
                    {
                        model = new TblCRS();
                        model.ReadFromDB(reader);
                    }
                }
            }
            return model;
        }

        /// <summary>
        /// 検索条件と並び順指定で座標系レコードを取得
        /// </summary>
        /// <param name="dbConnection">データベース接続情報</param>
        /// <param name="searchCondition">検索条件</param>
        /// <param name="orderCondition">並び順</param>
        /// <returns>条件に一致した座標系レコードリスト</returns>
        public static List<TblCRS> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
        {
            List<TblCRS> list = new List<TblCRS>();
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }

                // A null condition selects the whole table. Otherwise the string is placed after
                // WHERE unchanged, so it must be a valid expression over CRS columns; for example,
                // "CrsName = 'A'" yields SELECT * FROM CRS WHERE CrsName = 'A'.
                if (searchCondition == null)
                {
                    command.CommandText = "SELECT * FROM CRS";
                }
                else
                {
                    command.CommandText = "SELECT * FROM CRS WHERE " + searchCondition;
                }

                // ORDER BY is appended only when a non-null order is given, and the text goes in
                // verbatim, e.g. "CrsID DESC". With null, rows come back in whatever order the
                // database returns.
                if (orderCondition != null)
                {
                    command.CommandText += " ORDER BY " + orderCondition;
                }

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    // Each row gets its own model, filled by the reader overload, so every item
                    // starts with Modified false. No matching rows gives an empty list, not null.
                    while (reader.Read())
                    {
                        TblCRS model = new TblCRS();
                        model.ReadFromDB(reader);
                        list.Add(model);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// 検索条件と並び順指定でCrsIDリストを取得
        /// </summary>
        /// <param name="dbConnection">データベース接続情報</param>
        /// <param name="searchCondition">検索条件</param>
        /// <param name="desc">オーダを降順にするか</param>
        /// <returns>CrsIDリスト</returns>
        public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
        {
            List<int> CrsIDList = new List<int>();
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }

                // The WHERE part is included only for a non-null condition. Either way, ORDER BY
                // CrsID stays the last clause.
                if (searchCondition == null)
                {
                    command.CommandText = "SELECT CrsID FROM CRS ORDER BY CrsID";
                }
                else
                {
                    command.CommandText = "SELECT CrsID FROM CRS WHERE " + searchCondition + " ORDER BY CrsID";
                }

                // DESC is appended right after ORDER BY CrsID. This gives, for example, SELECT
                // CrsID FROM CRS ORDER BY CrsID DESC, so IDs 3, 7 and 9 come back as 9, 7, 3.
                if (desc)
                {
                    command.CommandText += " DESC";
                }

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    while (reader.Read())
                    {
                        // Column 0 is CrsID, the only column selected.
                        CrsIDList.Add((int)reader[0]);
                    }
                }
            }

            return CrsIDList;
        }

        /// <summary>
        /// 検索条件を指定して、レコード数を取得
        /// </summary>
        /// <param name="dbConnection">データベース接続情報</param>
        /// <param name="searchCondition">検索条件</param>
        /// <returns>レコード数</returns>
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
                    command.CommandText = "SELECT COUNT(*) FROM CRS";
                }
                else
                {
                    command.CommandText = "SELECT COUNT(*) FROM CRS WHERE " + searchCondition;
                }

                // COUNT(*) returns one row even when nothing matches, so ExecuteScalar yields 0
                // for an empty match, which is unboxed here to int.
                count = (int)command.ExecuteScalar();
            }

            return count;
        }

        /// <summary>
        /// DBにレコードを1件追加
        /// </summary>
        /// <param name="dbConnection">DBConnection</param>
        public void AddToDB(DBConnection dbConnection)
        {
            // Wraps this model in a one-item list so the single insert follows the same
            // prepared-command path and also receives its new ID.
            List<TblCRS> list = new List<TblCRS>(1);
            list.Add(this);
            TblCRS.AddToDB(dbConnection, list);
        }

        /// <summary>
        /// DBに複数レコードを追加
        /// </summary>
        /// <param name="dbConnection">DBConnection</param>
        /// <param name="list">TblCRSモデルリスト</param>
        public static void AddToDB(DBConnection dbConnection, List<TblCRS> list)
        {
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }

                // CrsID is not in the column list. Each inserted model's key is read back from the
                // database after its row is added.
                command.CommandText = "INSERT INTO CRS (CrsName, GeodeticDatum, HorizontalCoordSys, VerticalDatumStdName, VerticalDatumDiffer, VerticalCoordSys, Remark) VALUES (@CrsName, @GeodeticDatum, @HorizontalCoordSys, @VerticalDatumStdName, @VerticalDatumDiffer, @VerticalCoordSys, @Remark)";

                // Parameters are declared once with fixed types and sizes, then prepared. Only
                // their values change per model, so one prepared command serves the whole list.
                command.Parameters.Clear();
                command.Parameters.Add(new SqlCeParameter("@CrsName", SqlDbType.NVarChar, 255));
                command.Parameters.Add(new SqlCeParameter("@GeodeticDatum", SqlDbType.NVarChar, 255));
                command.Parameters.Add(new SqlCeParameter("@HorizontalCoordSys", SqlDbType.NVarChar, 255));
                command.Parameters.Add(new SqlCeParameter("@VerticalDatumStdName", SqlDbType.NVarChar, 255));
                command.Parameters.Add(new SqlCeParameter("@VerticalDatumDiffer", SqlDbType.Float));
                command.Parameters.Add(new SqlCeParameter("@VerticalCoordSys", SqlDbType.NVarChar, 255));
                command.Parameters.Add(new SqlCeParameter("@Remark", SqlDbType.NVarChar, 255));
                // Only @Remark is marked nullable, matching the only field this method can bind as
                // DBNull.
                command.Parameters["@Remark"].IsNullable = true;

                command.Prepare();

                foreach (TblCRS model in list)
                {
                    command.Parameters["@CrsName"].Value = model.crsNameField;
                    command.Parameters["@GeodeticDatum"].Value = model.geodeticDatumField;
                    command.Parameters["@HorizontalCoordSys"].Value = model.horizontalCoordSysField;
                    command.Parameters["@VerticalDatumStdName"].Value = model.verticalDatumStdNameField;
                    command.Parameters["@VerticalDatumDiffer"].Value = model.verticalDatumDifferField;
                    command.Parameters["@VerticalCoordSys"].Value = model.verticalCoordSysField;
                    if (model.remarkField != null)
                    {
                        command.Parameters["@Remark"].Value = model.remarkField;
                    }
                    else
                    {
                        command.Parameters["@Remark"].Value = DBNull.Value;
                    }

                    // The insert for this model runs before the identity is read, so each model
                    // picks up the key of its own row.
                    SqlCeCommandTool.ExecuteNonQuery(command);
                    // Stores the value returned by DBEngine.GetLastIndentity as this model's
                    // CrsID, replacing 0 for a new model. If an insert throws, models earlier in
                    // the list keep their new IDs and later ones stay untouched.
                    model.crsIDField = DBEngine.GetLastIndentity(dbConnection);
                    // Cleared because the stored row now matches the object.
                    model.modifiedField = false;
                }
            }
        }

        /// <summary>
        /// DBを更新、modifiedがtrueのものだけ更新する
        /// CrsIDをキーにして更新をかける
        /// </summary>
        /// <param name="dbConnection">DBConnection</param>
        public void UpdateToDB(DBConnection dbConnection)
        {
            // Sends no command when nothing has changed since the last read or write.
            if (this.modifiedField)
            {
                using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        command.Transaction = dbConnection.Transaction;
                    }

                    // Every data column is rewritten, whichever property actually changed.
                    command.CommandText = "UPDATE CRS SET CrsName = @CrsName, GeodeticDatum = @GeodeticDatum, HorizontalCoordSys = @HorizontalCoordSys, VerticalDatumStdName = @VerticalDatumStdName, VerticalDatumDiffer = @VerticalDatumDiffer, VerticalCoordSys = @VerticalCoordSys, Remark = @Remark WHERE CrsID = @CrsID";

                    command.Parameters.Clear();
                    command.Parameters.Add(new SqlCeParameter("@CrsID", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@CrsName", SqlDbType.NVarChar, 255));
                    command.Parameters.Add(new SqlCeParameter("@GeodeticDatum", SqlDbType.NVarChar, 255));
                    command.Parameters.Add(new SqlCeParameter("@HorizontalCoordSys", SqlDbType.NVarChar, 255));
                    command.Parameters.Add(new SqlCeParameter("@VerticalDatumStdName", SqlDbType.NVarChar, 255));
                    command.Parameters.Add(new SqlCeParameter("@VerticalDatumDiffer", SqlDbType.Float));
                    command.Parameters.Add(new SqlCeParameter("@VerticalCoordSys", SqlDbType.NVarChar, 255));
                    command.Parameters.Add(new SqlCeParameter("@Remark", SqlDbType.NVarChar, 255));
                    command.Parameters["@Remark"].IsNullable = true;

                    command.Prepare();

                    // @CrsID picks the row to change. A model with ID 0, or one whose row has been
                    // deleted, matches nothing.
                    command.Parameters["@CrsID"].Value = this.crsIDField;
                    command.Parameters["@CrsName"].Value = this.crsNameField;
                    command.Parameters["@GeodeticDatum"].Value = this.geodeticDatumField;
                    command.Parameters["@HorizontalCoordSys"].Value = this.horizontalCoordSysField;
                    command.Parameters["@VerticalDatumStdName"].Value = this.verticalDatumStdNameField;
                    command.Parameters["@VerticalDatumDiffer"].Value = this.verticalDatumDifferField;
                    command.Parameters["@VerticalCoordSys"].Value = this.verticalCoordSysField;
                    if (this.remarkField != null)
                    {
                        command.Parameters["@Remark"].Value = this.remarkField;
                    }
                    else
                    {
                        command.Parameters["@Remark"].Value = DBNull.Value;
                    }

                    // Clears Modified only when at least one row was affected. If no row had this
                    // CrsID, the flag stays true and the method returns normally without reporting
                    // anything.
                    if (SqlCeCommandTool.ExecuteNonQuery(command) > 0)
                    {
                        this.modifiedField = false;
                    }
                }
            }
        }

        /// <summary>
        /// このモデルに該当するレコードをDBから削除
        /// </summary>
        /// <param name="dbConnection">DBConnection</param>
        /// <returns>成功:true, 失敗:false</returns>
        public bool DeleteFromDB(DBConnection dbConnection)
        {
            // Delegates to the ID overload, which returns false without any query when the ID is 0
            // or less.
            bool result = TblCRS.DeleteFromDB(dbConnection, this.crsIDField);
            // Marks the model modified whatever the outcome and leaves its CrsID unchanged, so a
            // later UpdateToDB would send its UPDATE for that ID again.
            this.modifiedField = true;
            return result;
        }

        /// <summary>
        /// CrsIDで指定したレコードをDBから削除
        /// </summary>
        /// <param name="dbConnection">DBConnection</param>
        /// <param name="crsID">座標系ID</param>
        /// <returns>成功:true, 失敗:false</returns>
        public static bool DeleteFromDB(DBConnection dbConnection, int crsID)
        {
            int count = 0;

            // IDs of 0 or less are never sent to the database. For crsID 0, count stays 0 and the
            // method returns false.
            if (crsID > 0)
            {
                using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        command.Transaction = dbConnection.Transaction;
                    }
                    command.CommandText = "DELETE FROM CRS WHERE CrsID = " + crsID.ToString();
                    count = SqlCeCommandTool.ExecuteNonQuery(command);
                }
            }
            // True only when at least one row was removed; a positive ID with no matching row also
            // gives false.
            return count > 0;
        }

        /// <summary>
        /// 検索条件を指定してレコードを削除する
        /// </summary>
        /// <param name="dbConnection">DBConnection</param>
        /// <param name="searchCondition">検索条件</param>
        /// <returns>削除レコード件数</returns>
        public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
        {
            int count = 0;
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }

                // A null condition deletes every row in CRS. Any other string is appended after
                // WHERE exactly as passed.
                if (searchCondition == null)
                {
                    command.CommandText = "DELETE FROM CRS";
                }
                else
                {
                    command.CommandText = "DELETE FROM CRS WHERE " + searchCondition;
                }

                // Returns the number of rows that ExecuteNonQuery reports as affected, which is 0
                // when the condition matches nothing.
                count = SqlCeCommandTool.ExecuteNonQuery(command);
            }
            return count;
        }
    }
}
