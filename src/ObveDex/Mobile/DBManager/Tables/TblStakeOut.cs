/*
 * Maps one row of the StakeOut table, keyed by SO_ID, onto an object and loads, searches, counts,
 * saves and deletes such rows in a SQL Server Compact database. Every command goes through a
 * DBConnection and joins its open Transaction when one exists. Inserts never write the key: after
 * each insert, AddToDB stores the value returned by DBEngine.GetLastIndentity into SO_ID, so an
 * object gets its key only once added. Saving requires exactly one of TSRawID and GPSRawID to have
 * a value and throws ArgumentOutOfRangeException otherwise. A Modified flag decides whether
 * UpdateToDB writes: construction, a changing setter and deletion set it, while loading, inserting
 * and a row-affecting update clear it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;

namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// 佈樣記錄檔(佈樣清單為「里程」和「設計值」的組合)
    /// </summary>
    internal class TblStakeOut
    {
        /// <summary>
        /// Dirty flag read by UpdateToDB. AddToDB and ReadFromDB assign fields directly, so their
        /// own changes never set it.
        /// </summary>
        private bool modifiedField;
		/// <summary>
		/// The key is held as a plain int. It stays 0 until AddToDB assigns the generated value or
		/// ReadFromDB loads it.
		/// </summary>
		private int sO_IDField;
		/// <summary>
		/// Paired with gPSRawIDField: AddToDB and UpdateToDB reject an object where both or neither
		/// have a value.
		/// </summary>
		private int? tSRawIDField;
		private int? gPSRawIDField;
		/// <summary>
		/// null is written as DBNull and read back as null. The value travels through an NVarChar
		/// parameter of size 255.
		/// </summary>
		private string noteField;

		/// <summary>
        /// 取得或設定資料列是否已被修改【指示有在執行 UpdateToDB 之前對本資料做過修改的旗標】
        /// </summary>
        public bool Modified
        {
            // The public setter lets a caller force or suppress the next UpdateToDB.
            get { return this.modifiedField; }
            set { this.modifiedField = value; }
        }

		/// <summary>
        /// 取得 佈樣記錄流水號
        /// </summary>
        public int SO_ID
        {
            get { return this.sO_IDField; }
			// The internal setter means code outside the assembly can read the key but not assign
			// it.
			internal set
            {
                if (this.sO_IDField != value)
                {
                    this.sO_IDField = value; this.modifiedField = true;
                }
            }
        }

		/// <summary>
        /// 取得或設定 總站單點紀錄流水號(和RTK單點紀錄流水號二擇一)
        /// </summary>
        public int? TSRawID
        {
            get { return this.tSRawIDField; }
			set
            {
                // The rule that exactly one raw ID must be set is checked only on save, so both
                // may be set or null for a while. For example, to switch from TSRawID 3 to
                // GPSRawID 8, set GPSRawID to 8 and TSRawID to null before saving.
                if (this.tSRawIDField != value)
                {
                    this.tSRawIDField = value; this.modifiedField = true;
                }
            }
        }

		/// <summary>
        /// 取得或設定 RTK單點紀錄流水號(和總站單點紀錄流水號二擇一)
        /// </summary>
        public int? GPSRawID
        {
            get { return this.gPSRawIDField; }
			set
            {
                if (this.gPSRawIDField != value)
                {
                    this.gPSRawIDField = value; this.modifiedField = true;
                }
            }
        }

		/// <summary>
        /// 取得或設定 佈樣說明
        /// </summary>
        public string Note
        {
            get { return this.noteField; }
			set
            {
                // String != compares contents, so assigning an equal string leaves Modified
                // unchanged, while null against "" counts as a change.
                if (this.noteField != value)
                {
                    this.noteField = value; this.modifiedField = true;
                }
            }
        }

		/// <summary>
        /// 建構函式
        /// </summary>
        public TblStakeOut()
        {
            this.sO_IDField = 0;
			this.tSRawIDField = null;
			this.gPSRawIDField = null;
			this.noteField = null;
			// A new object starts dirty with key 0. Because DeleteFromDB ignores keys of 0 or
			// below, deleting it before insertion does nothing.
			this.modifiedField = true;
        }

        /// <summary>
        /// 從資料庫將資料讀出至本物件
        /// </summary>
        /// <param name="reader">資料庫讀取工具物件</param>
        internal void ReadFromDB(SqlCeDataReader reader)
        {
			// SO_ID is unboxed without a DBNull test, while the three nullable columns map DBNull
			// to null. Clearing the flag last marks the object as matching the row just read.
			this.sO_IDField = (int)reader["SO_ID"];
			this.tSRawIDField = (reader["TSRawID"] == System.DBNull.Value) ? null : (int?)reader["TSRawID"];
			this.gPSRawIDField = (reader["GPSRawID"] == System.DBNull.Value) ? null : (int?)reader["GPSRawID"];
			this.noteField = (reader["Note"] == System.DBNull.Value) ? null : (string)reader["Note"];
            
            this.modifiedField = false;
        }

        /// <summary>
        /// 依主鍵從資料庫讀取某筆資料
        /// </summary>
        /// <param name="dbConnection">資料庫連線</param>
        /// <returns>本型別的物件</returns>
        public static TblStakeOut ReadFromDB(ObveDex.Mobile.DBManager.DBConnection dbConnection, int sO_ID)
        {
            // Returns null when no row has this key. Only the first row is read.
            TblStakeOut tblStakeOut = null;

            using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    dbCommand.Transaction = dbConnection.Transaction;
                }

                // The int key is spliced into the SQL as text, e.g. 5 gives "SELECT * FROM
                // StakeOut WHERE SO_ID = 5".
                dbCommand.CommandText = "SELECT * FROM StakeOut WHERE SO_ID = " + sO_ID.ToString();
                using (SqlCeDataReader dbReader = SqlCeCommandTool.ExecuteReader(dbCommand))
                {
                    if (dbReader.Read())
                    {
                        tblStakeOut = new TblStakeOut(); tblStakeOut.ReadFromDB(dbReader);
                    }
                }
            }

            return tblStakeOut;
        }

        /// <summary>
        /// 依搜尋條件從資料庫讀取資料【搜尋到多筆時，以串列物件回傳，若沒有搜尋到資料時，回傳空串列】
        /// </summary>
        /// <param name="dbConnection">資料庫連線</param>
        /// <param name="searchCondition">搜尋條件字串(未包含WHERE)【如果要抓所有資料請設為 null】</param>
        /// <param name="orderCondition">排序條件字串(未包含ORDER BY) 【如果不需排序請設為 null】</param>
        /// <returns>回傳搜尋結果的串列</returns>
        public static List<TblStakeOut> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
        {
            // Returns an empty list when nothing matches. Every returned object is loaded through
            // the instance ReadFromDB and has Modified false.
            List<TblStakeOut> list = new List<TblStakeOut>();

            using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    dbCommand.Transaction = dbConnection.Transaction;
                }

                // A null condition reads the whole table. Condition and order text are used
                // verbatim after WHERE and ORDER BY.
                if (searchCondition == null)
                {
                    dbCommand.CommandText = "SELECT * FROM StakeOut";
                }
                else
                {
                    dbCommand.CommandText = "SELECT * FROM StakeOut WHERE " + searchCondition;
                }
                if (orderCondition != null)
                {
                    dbCommand.CommandText = dbCommand.CommandText + " ORDER BY " + orderCondition;
                }
                using (SqlCeDataReader dbReader = SqlCeCommandTool.ExecuteReader(dbCommand))
                {
                    while (dbReader.Read())
                    {
                        TblStakeOut tblStakeOut = new TblStakeOut(); tblStakeOut.ReadFromDB(dbReader); list.Add(tblStakeOut);
                    }
                }
            }

            return list;
        }

		/// <summary>
        /// 依搜尋條件從資料庫讀取主鍵串列(搜尋條件為 null 則回傳全部【只含主鍵欄位的串列】)
        /// </summary>
        /// <param name="dbConnection">資料庫連線</param>
        /// <param name="searchCondition">搜尋條件字串(未包含WHERE)【如果要抓所有資料請設為 null】</param>
        /// <param name="desc">查詢是否反向排序 true:遞減 false:遞增</param>
        /// <returns>回傳搜尋結果的串列</returns>
        public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
        {
            // Reads only the key column, without building objects.
            List<int> list = new List<int>();

            using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    dbCommand.Transaction = dbConnection.Transaction;
                }

                if (searchCondition == null)
                {
                    dbCommand.CommandText = "SELECT SO_ID FROM StakeOut ORDER BY SO_ID";
                }
                else
                {
                    dbCommand.CommandText = "SELECT SO_ID FROM StakeOut WHERE " + searchCondition + " ORDER BY SO_ID";
                }
                // Appending DESC works because ORDER BY SO_ID ends both command texts above,
                // giving "... ORDER BY SO_ID DESC".
                if (desc) { dbCommand.CommandText += " DESC"; }
                using (SqlCeDataReader dbReader = SqlCeCommandTool.ExecuteReader(dbCommand))
                {
                    while (dbReader.Read())
                    {
                        list.Add((int)dbReader[0]);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// 依搜尋條件取得從特定的搜尋條件所測得的資料筆數(搜尋條件為 null 表示該資料表的全部資料筆數)
        /// </summary>
        /// <param name="dbConnection">資料庫連線</param>
        /// <param name="searchCondition">搜尋條件字串(未包含WHERE)【如果要計數所有資料請設為 null】</param>
        /// <returns>測得的資料筆數</returns>
        public static int Count(DBConnection dbConnection, string searchCondition)
        {
            // A null condition counts every row. ExecuteScalar is called on the command directly,
            // and its result is unboxed to int.
            int count = 0;

            using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    dbCommand.Transaction = dbConnection.Transaction;
                }

                if (searchCondition == null)
                {
                    dbCommand.CommandText = "SELECT COUNT(*) FROM StakeOut";
                }
                else
                {
                    dbCommand.CommandText = "SELECT COUNT(*) FROM StakeOut WHERE " + searchCondition;
                }
                count = (int)dbCommand.ExecuteScalar();
            }

            return count;
        }

        /// <summary>
        /// 將資料加入資料庫【注意：執行後成功，該資料的主鍵欄位將會被更新】
        /// </summary>
        /// <param name="dbConnection">資料庫連線</param>
        public void AddToDB(DBConnection dbConnection)
        {
            // Uses the bulk path, so this object's SO_ID is filled in after a successful insert.
            System.Collections.Generic.List<TblStakeOut> list = new System.Collections.Generic.List<TblStakeOut>(1);
            list.Add(this);
            AddToDB(dbConnection, list);
        }

        /// <summary>
        /// 將大量資料加入資料庫(總站與RTK單點紀錄流水號須恰有一個有值，否則拋出 ArgumentOutOfRangeException)
        /// </summary>
        /// <param name="dbConnection">資料庫連線</param>
        /// <param name="list">欲儲存的資料串列</param>
        public static void AddToDB(DBConnection dbConnection, List<TblStakeOut> list)
        {
            // One prepared command is reused for every item. The INSERT omits SO_ID, so the
            // database supplies the key. Items are processed in list order, and an empty list
            // inserts nothing.
            using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    dbCommand.Transaction = dbConnection.Transaction;
                }

                dbCommand.CommandText = "INSERT INTO StakeOut (TSRawID, GPSRawID, Note) VALUES (@TSRawID, @GPSRawID, @Note)";

                dbCommand.Parameters.Clear();

                dbCommand.Parameters.Add(new SqlCeParameter("@TSRawID", System.Data.SqlDbType.Int)); dbCommand.Parameters["@TSRawID"].IsNullable = true;
                dbCommand.Parameters.Add(new SqlCeParameter("@GPSRawID", System.Data.SqlDbType.Int)); dbCommand.Parameters["@GPSRawID"].IsNullable = true;
                // All three parameters accept DBNull, which is how the raw ID that is not used is
                // stored.
                dbCommand.Parameters.Add(new SqlCeParameter("@Note", System.Data.SqlDbType.NVarChar, 255)); dbCommand.Parameters["@Note"].IsNullable = true;

                dbCommand.Prepare();
                

                foreach (TblStakeOut obj in list)
                {
                    // The check runs inside the loop, so a failing item throws after earlier items
                    // were already inserted. For example, TSRawID 4 with GPSRawID null passes,
                    // while both null, or 4 and 9, throws before that item is written.
                    if (obj.tSRawIDField.HasValue == obj.gPSRawIDField.HasValue) { throw new ArgumentOutOfRangeException(); }
					if (obj.tSRawIDField.HasValue)
					{
						dbCommand.Parameters["@TSRawID"].Value = obj.tSRawIDField;
					}
					else
					{
						dbCommand.Parameters["@TSRawID"].Value = System.DBNull.Value;
					}
					if (obj.gPSRawIDField.HasValue)
					{
						dbCommand.Parameters["@GPSRawID"].Value = obj.gPSRawIDField;
					}
					else
					{
						dbCommand.Parameters["@GPSRawID"].Value = System.DBNull.Value;
					}
					if (obj.noteField != null)
					{
						dbCommand.Parameters["@Note"].Value = obj.noteField;
					}
					else
					{
						dbCommand.Parameters["@Note"].Value = System.DBNull.Value;
					}

                    SqlCeCommandTool.ExecuteNonQuery(dbCommand);

                    // The key is fetched right after this item's insert and before the next one
                    // runs. It is assigned to the field directly, so the new key does not set
                    // Modified.
                    obj.sO_IDField = DBEngine.GetLastIndentity(dbConnection);
                    obj.modifiedField = false;
                }
            }
        }

        /// <summary>
        /// 更新資料庫中相同資料(主鍵相同)
        /// </summary>
        /// <param name="dbConnection">資料庫連線</param>
        public void UpdateToDB(DBConnection dbConnection)
        {
            // An unmodified object skips both the exclusivity check and the write.
            if (modifiedField)
            {
                // The check comes before any command is built, so an invalid object throws without
                // touching the database and keeps Modified true.
                if (tSRawIDField.HasValue == gPSRawIDField.HasValue)
                {
                    throw new ArgumentOutOfRangeException();
                }
                using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        dbCommand.Transaction = dbConnection.Transaction;
                    }

                    // SO_ID appears only in the WHERE clause, so the key itself is never
                    // rewritten.
                    dbCommand.CommandText = "UPDATE StakeOut SET TSRawID = @TSRawID, GPSRawID = @GPSRawID, Note = @Note WHERE SO_ID = @SO_ID";

                    dbCommand.Parameters.Clear();

                    dbCommand.Parameters.Add(new SqlCeParameter("@SO_ID", System.Data.SqlDbType.Int));
                    dbCommand.Parameters.Add(new SqlCeParameter("@TSRawID", System.Data.SqlDbType.Int)); dbCommand.Parameters["@TSRawID"].IsNullable = true;
                    dbCommand.Parameters.Add(new SqlCeParameter("@GPSRawID", System.Data.SqlDbType.Int)); dbCommand.Parameters["@GPSRawID"].IsNullable = true;
                    dbCommand.Parameters.Add(new SqlCeParameter("@Note", System.Data.SqlDbType.NVarChar, 255)); dbCommand.Parameters["@Note"].IsNullable = true;

                    dbCommand.Prepare();


                    dbCommand.Parameters["@SO_ID"].Value = sO_IDField;
                    if (tSRawIDField.HasValue)
                    {
                        dbCommand.Parameters["@TSRawID"].Value = tSRawIDField;
                    }
                    else
                    {
                        dbCommand.Parameters["@TSRawID"].Value = System.DBNull.Value;
                    }
                    if (gPSRawIDField.HasValue)
                    {
                        dbCommand.Parameters["@GPSRawID"].Value = gPSRawIDField;
                    }
                    else
                    {
                        dbCommand.Parameters["@GPSRawID"].Value = System.DBNull.Value;
                    }
                    if (noteField != null)
                    {
                        dbCommand.Parameters["@Note"].Value = noteField;
                    }
                    else
                    {
                        dbCommand.Parameters["@Note"].Value = System.DBNull.Value;
                    }

                    // If no row has this SO_ID, for instance an object never added (key 0), zero
                    // rows are affected and Modified stays true.
                    if (SqlCeCommandTool.ExecuteNonQuery(dbCommand) > 0)
                    {
                        modifiedField = false;
                    }
                }
            }
        }

        /// <summary>
        /// 刪除資料庫中指定主鍵的資料
        /// </summary>
        /// <param name="dbConnection">資料庫連線</param>
        /// <returns>是否有刪除資料(若失敗會拋出錯誤)</returns>
        public bool DeleteFromDB(DBConnection dbConnection)
        {
            // Marks the object dirty whether or not a row was removed. A later UpdateToDB then
            // finds no row and leaves the flag set.
            var count = DeleteFromDB(dbConnection, sO_IDField);

            modifiedField = true;

            return count;
        }

        /// <summary>
        /// 刪除資料庫中指定主鍵的資料
        /// </summary>
        /// <param name="dbConnection">資料庫連線</param>
		/// <param name="sO_ID">primary key</param>
        /// <returns>是否有刪除資料(若失敗會拋出錯誤)</returns>
        public static bool DeleteFromDB(DBConnection dbConnection, int sO_ID)
        {
            int count = 0;

            // Keys of 0 or below report false without querying.
            if (sO_ID > 0)
            {
                using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        dbCommand.Transaction = dbConnection.Transaction;
                    }

                    dbCommand.CommandText = "DELETE FROM StakeOut WHERE SO_ID = " + sO_ID.ToString();
                    count = SqlCeCommandTool.ExecuteNonQuery(dbCommand);
                }
            }

            // True when at least one row was removed.
            return count > 0;
        }

		/// <summary>
        /// 依搜尋條件刪除資料庫中的資料
        /// </summary>
        /// <param name="dbConnection">資料庫連線</param>
        /// <param name="searchCondition">搜尋條件字串(未包含WHERE)【如果要刪除所有請設為 null】</param>
        /// <returns>回傳刪除的資料筆數(若失敗會拋出錯誤)</returns>
        public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
        {
            // Returns the affected-row count from SqlCeCommandTool.ExecuteNonQuery.
            int count = 0;

            using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    dbCommand.Transaction = dbConnection.Transaction;
                }

                // A null condition deletes every StakeOut row. Otherwise the text is used verbatim
                // after WHERE.
                if (searchCondition == null)
                {
                    dbCommand.CommandText = "DELETE FROM StakeOut";
                }
                else
                {
                    dbCommand.CommandText = "DELETE FROM StakeOut WHERE " + searchCondition;
                }
                count = SqlCeCommandTool.ExecuteNonQuery(dbCommand);
            }

            return count;
        }

    }
}
