/*
 * Loads, searches, counts, inserts, updates and deletes rows of the CrossPnt table. Each row is
 * held as a TblCrossPnt carrying a location type, an inner point number, an optional component
 * type and an optional CP code. Static methods take a CrossPntID or a raw WHERE or ORDER BY
 * fragment and build a command on the given DBConnection, enlisting it in the connection's open
 * transaction if there is one. The modified flag links the methods: construction sets it, loading
 * and successful writes clear it, changed property values set it again, and UpdateToDB writes only
 * while it is set.
 */
namespace ObveDex.Mobile.DBManager.Tables
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlServerCe;

    /// <summary>
    /// クロス地図ポイントテーブル
    /// </summary>
    internal class TblCrossPnt
    {
        /// <summary>
        /// モデルが変更されたか
        /// </summary>
        private bool modifiedField;

        /// <summary>クロス地図ポイントID</summary>
        private int crossPntIDField;

        /// <summary>位置タイプ</summary>
        private LocationType locationTypeField;

        /// <summary>内部点番号</summary>
        private int innerPntNumberField;

        /// <summary>管種別</summary>
        private Nullable<ComponentType> componentTypeField;

        /// <summary>CP番号</summary>
        private string cPCodeField;

        /// <summary>
        /// モデルが変更されたか
        /// </summary>
        public bool Modified
        {
            // Callers can set or clear the flag directly to force or skip the next UPDATE.
            get { return this.modifiedField; }
            set { this.modifiedField = value; }
        }

        /// <summary>
        /// クロス地図ポイントID
        /// </summary>
        public int CrossPntID
        {
            get { return this.crossPntIDField; }
            internal set
            {
                // Flags the model only when the value differs. For example, setting CrossPntID 3
                // on a model holding 3 leaves Modified as it was; every setter here works the same
                // way.
                if (this.crossPntIDField != value)
                {
                    this.crossPntIDField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// 位置タイプ
        /// </summary>
        public LocationType LocationType
        {
            get { return this.locationTypeField; }
            set
            {
                if (this.locationTypeField != value)
                {
                    this.locationTypeField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// 内部点番号
        /// </summary>
        public int InnerPntNumber
        {
            get { return this.innerPntNumberField; }
            set
            {
                if (this.innerPntNumberField != value)
                {
                    this.innerPntNumberField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// 管種別
        /// </summary>
        public Nullable<ComponentType> ComponentType
        {
            get { return this.componentTypeField; }
            set
            {
                // The lifted != on Nullable treats two nulls as equal and null versus any value as
                // different, so clearing a set component type to null marks the model modified.
                if (this.componentTypeField != value)
                {
                    this.componentTypeField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// CP番号
        /// </summary>
        public string CPCode
        {
            get { return this.cPCodeField; }
            set
            {
                if (this.cPCodeField != value)
                {
                    this.cPCodeField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TblCrossPnt()
        {
            // ID 0 stands for a model not yet inserted. AddToDB replaces it, and the static
            // DeleteFromDB ignores it.
            this.crossPntIDField = 0;
            // A new point defaults to LocationType.Center with inner point number 0 until the
            // caller sets them.
            this.locationTypeField = LocationType.Center;
            this.innerPntNumberField = 0;
            // Both optional fields start as null and are written as NULL unless set. The two
            // required columns always carry a value.
            this.componentTypeField = null;
            this.cPCodeField = null;
            // True here marks an in-memory model as unsaved until AddToDB or ReadFromDB clears it.
            this.modifiedField = true;
        }

        /// <summary>
        /// DBから読み込み
        /// </summary>
        /// <param name="reader">DataReader</param>
        internal void ReadFromDB(SqlCeDataReader reader)
        {
            // Fills the model from the reader's current row, so Read must already have returned
            // true. LocationType and InnerPntNumber are cast directly and must not be NULL.
            this.crossPntIDField = (int)reader["CrossPntID"];
            // The stored value is cast to LocationType without checking that it matches a defined
            // member.
            this.locationTypeField = (LocationType)reader["LocationType"];
            this.innerPntNumberField = (int)reader["InnerPntNumber"];
            // DBNull in either optional column becomes null, so a NULL written by AddToDB or
            // UpdateToDB reads back as null rather than a default value.
            this.componentTypeField = reader["ComponentType"] == DBNull.Value ? null : (ObveDex.Mobile.DBManager.ComponentType)reader["ComponentType"];
            this.cPCodeField = reader["CPCode"] == DBNull.Value ? null : (string)reader["CPCode"];
            // Cleared after the fields are set directly, bypassing the setters, so a just-loaded
            // model counts as unchanged.
            this.modifiedField = false;
        }

        /// <summary>
        /// CrossPntIDをキーにしてDBから1件読み込む
        /// </summary>
        /// <param name="dbConnection">DBConnection</param>
        /// <param name="crossPntID">クロス地図ポイントID</param>
        /// <returns>TblCrossPntモデル</returns>
        public static TblCrossPnt ReadFromDB(DBConnection dbConnection, int crossPntID)
        {
            // Remains null when no row carries this ID, so callers need to check for it.
            TblCrossPnt model = null;
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                // Joining the connection's current transaction keeps this read inside any unit of
                // work the caller has begun. With no transaction, the command stands alone.
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }
                // For example, crossPntID 42 gives SELECT * FROM CrossPnt WHERE CrossPntID = 42.
                // Only the first row read is turned into a model.
                command.CommandText = "SELECT * FROM CrossPnt WHERE CrossPntID = " + crossPntID.ToString();

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    if (reader.Read())
                    {
                        model = new TblCrossPnt();
                        model.ReadFromDB(reader);
                    }
                }
            }
            return model;
        }

        /// <summary>
        /// 検索条件と並び順指定でクロス地図ポイントレコードを取得
        /// </summary>
        /// <param name="dbConnection">データベース接続情報</param>
        /// <param name="searchCondition">検索条件</param>
        /// <param name="orderCondition">並び順</param>
        /// <returns>条件に一致したクロス地図ポイントレコードリスト</returns>
        public static List<TblCrossPnt> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
        {
            List<TblCrossPnt> list = new List<TblCrossPnt>();
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }

                // With a null condition every CrossPnt row is returned. Otherwise the text follows
                // WHERE verbatim; for example, "InnerPntNumber > 0" gives SELECT * FROM CrossPnt
                // WHERE InnerPntNumber > 0.
                if (searchCondition == null)
                {
                    command.CommandText = "SELECT * FROM CrossPnt";
                }
                else
                {
                    command.CommandText = "SELECT * FROM CrossPnt WHERE " + searchCondition;
                }

                // An order is imposed only when a non-null orderCondition is given, and it is
                // appended after ORDER BY exactly as passed.
                if (orderCondition != null)
                {
                    command.CommandText += " ORDER BY " + orderCondition;
                }

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    // Creates one new model per row, each loaded with Modified false. No matching
                    // rows leaves the list empty but non-null.
                    while (reader.Read())
                    {
                        TblCrossPnt model = new TblCrossPnt();
                        model.ReadFromDB(reader);
                        list.Add(model);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// 検索条件と並び順指定でCrossPntIDリストを取得
        /// </summary>
        /// <param name="dbConnection">データベース接続情報</param>
        /// <param name="searchCondition">検索条件</param>
        /// <param name="desc">オーダを降順にするか</param>
        /// <returns>CrossPntIDリスト</returns>
        public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
        {
            List<int> CrossPntIDList = new List<int>();
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }

                // The key list is always ordered by CrossPntID, ascending unless desc adds DESC to
                // the end.
                if (searchCondition == null)
                {
                    command.CommandText = "SELECT CrossPntID FROM CrossPnt ORDER BY CrossPntID";
                }
                else
                {
                    command.CommandText = "SELECT CrossPntID FROM CrossPnt WHERE " + searchCondition + " ORDER BY CrossPntID";
                }

                // Appending works because ORDER BY CrossPntID is always the last clause. With desc
                // true, IDs 2, 5 and 8 are returned as 8, 5, 2.
                if (desc)
                {
                    command.CommandText += " DESC";
                }

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    while (reader.Read())
                    {
                        // Reads column 0, the only column selected.
                        CrossPntIDList.Add((int)reader[0]);
                    }
                }
            }

            return CrossPntIDList;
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
                    command.CommandText = "SELECT COUNT(*) FROM CrossPnt";
                }
                else
                {
                    command.CommandText = "SELECT COUNT(*) FROM CrossPnt WHERE " + searchCondition;
                }

                // COUNT(*) returns a single value even for an empty match, so the cast sees 0
                // rather than null.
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
            // Reuses the list overload with a single entry, so this model's new ID and cleared
            // flag come from the same loop.
            List<TblCrossPnt> list = new List<TblCrossPnt>(1);
            list.Add(this);
            TblCrossPnt.AddToDB(dbConnection, list);
        }

        /// <summary>
        /// DBに複数レコードを追加
        /// </summary>
        /// <param name="dbConnection">DBConnection</param>
        /// <param name="list">TblCrossPntモデルリスト</param>
        public static void AddToDB(DBConnection dbConnection, List<TblCrossPnt> list)
        {
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }

                // CrossPntID is left out of the insert; the loop reads the new key back after each
                // row.
                command.CommandText = "INSERT INTO CrossPnt (LocationType, InnerPntNumber, ComponentType, CPCode) VALUES (@LocationType, @InnerPntNumber, @ComponentType, @CPCode)";

                // The four parameters are typed and prepared once, then reused for every model in
                // the list with only their values replaced.
                command.Parameters.Clear();
                command.Parameters.Add(new SqlCeParameter("@LocationType", SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@InnerPntNumber", SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@ComponentType", SqlDbType.Int));
                // Only ComponentType and CPCode are marked nullable; LocationType and
                // InnerPntNumber always receive a value.
                command.Parameters["@ComponentType"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@CPCode", SqlDbType.NVarChar, 255));
                command.Parameters["@CPCode"].IsNullable = true;

                command.Prepare();

                foreach (TblCrossPnt model in list)
                {
                    command.Parameters["@LocationType"].Value = model.locationTypeField;
                    command.Parameters["@InnerPntNumber"].Value = model.innerPntNumberField;
                    // An empty Nullable is sent as DBNull.Value, so the column stores NULL.
                    // Otherwise the held component type is bound.
                    if (model.componentTypeField.HasValue)
                    {
                        command.Parameters["@ComponentType"].Value = model.componentTypeField;
                    }
                    else
                    {
                        command.Parameters["@ComponentType"].Value = DBNull.Value;
                    }
                    // A null CP code likewise becomes DBNull.Value, while an empty string is
                    // stored as an empty string, not NULL.
                    if (model.cPCodeField != null)
                    {
                        command.Parameters["@CPCode"].Value = model.cPCodeField;
                    }
                    else
                    {
                        command.Parameters["@CPCode"].Value = DBNull.Value;
                    }

                    // The row must be inserted before its identity is read, so each model picks up
                    // the key of its own row.
                    SqlCeCommandTool.ExecuteNonQuery(command);
                    // The value from DBEngine.GetLastIndentity becomes this model's CrossPntID and
                    // the model is marked saved. If an insert throws, earlier models keep their
                    // new IDs and later ones are left untouched.
                    model.crossPntIDField = DBEngine.GetLastIndentity(dbConnection);
                    model.modifiedField = false;
                }
            }
        }

        /// <summary>
        /// DBを更新、modifiedがtrueのものだけ更新する
        /// CrossPntIDをキーにして更新をかける
        /// </summary>
        /// <param name="dbConnection">DBConnection</param>
        public void UpdateToDB(DBConnection dbConnection)
        {
            // An unmodified model sends no command at all.
            if (this.modifiedField)
            {
                using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        command.Transaction = dbConnection.Transaction;
                    }

                    // All four data columns are overwritten with the model's current values, keyed
                    // by CrossPntID.
                    command.CommandText = "UPDATE CrossPnt SET LocationType = @LocationType, InnerPntNumber = @InnerPntNumber, ComponentType = @ComponentType, CPCode = @CPCode WHERE CrossPntID = @CrossPntID";

                    command.Parameters.Clear();
                    command.Parameters.Add(new SqlCeParameter("@CrossPntID", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@LocationType", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@InnerPntNumber", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@ComponentType", SqlDbType.Int));
                    command.Parameters["@ComponentType"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@CPCode", SqlDbType.NVarChar, 255));
                    command.Parameters["@CPCode"].IsNullable = true;

                    command.Prepare();

                    // A key of 0, or one whose row was already deleted, matches nothing and leaves
                    // the table unchanged.
                    command.Parameters["@CrossPntID"].Value = this.crossPntIDField;
                    command.Parameters["@LocationType"].Value = this.locationTypeField;
                    command.Parameters["@InnerPntNumber"].Value = this.innerPntNumberField;
                    if (this.componentTypeField.HasValue)
                    {
                        command.Parameters["@ComponentType"].Value = this.componentTypeField;
                    }
                    else
                    {
                        command.Parameters["@ComponentType"].Value = DBNull.Value;
                    }
                    if (this.cPCodeField != null)
                    {
                        command.Parameters["@CPCode"].Value = this.cPCodeField;
                    }
                    else
                    {
                        command.Parameters["@CPCode"].Value = DBNull.Value;
                    }

                    // Only an affected row clears Modified. With zero rows the flag stays set and
                    // the method returns normally.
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
            // A model whose ID is 0 or negative is not looked up at all; the overload returns
            // false.
            bool result = TblCrossPnt.DeleteFromDB(dbConnection, this.crossPntIDField);
            // Sets Modified even on success and keeps the old CrossPntID, so a following
            // UpdateToDB would run its UPDATE against that ID.
            this.modifiedField = true;
            return result;
        }

        /// <summary>
        /// CrossPntIDで指定したレコードをDBから削除
        /// </summary>
        /// <param name="dbConnection">DBConnection</param>
        /// <param name="crossPntID">クロス地図ポイントID</param>
        /// <returns>成功:true, 失敗:false</returns>
        public static bool DeleteFromDB(DBConnection dbConnection, int crossPntID)
        {
            int count = 0;

            // Guards the query: crossPntID 0 returns false immediately without creating a command.
            if (crossPntID > 0)
            {
                using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        command.Transaction = dbConnection.Transaction;
                    }
                    command.CommandText = "DELETE FROM CrossPnt WHERE CrossPntID = " + crossPntID.ToString();
                    count = SqlCeCommandTool.ExecuteNonQuery(command);
                }
            }
            // Reports whether any row was removed; a positive ID with no row also yields false.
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

                // Passing null removes all CrossPnt rows. Any other string is appended after WHERE
                // as given.
                if (searchCondition == null)
                {
                    command.CommandText = "DELETE FROM CrossPnt";
                }
                else
                {
                    command.CommandText = "DELETE FROM CrossPnt WHERE " + searchCondition;
                }

                // The rows-affected value from ExecuteNonQuery is returned as the deleted count,
                // which is 0 if nothing matched.
                count = SqlCeCommandTool.ExecuteNonQuery(command);
            }
            return count;
        }
    }
}
