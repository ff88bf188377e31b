/*
 * Maps one row of the SoItemInfo table, keyed by ComposedPntID, onto an object and moves it
 * between memory and a SQL Server Compact database. Static methods read by key, search, count,
 * list keys, bulk insert and delete by key or by raw WHERE text, and the instance methods insert,
 * update or delete the current object. Every command is created on the DBConnection's
 * SqlConnection and joins its Transaction when one is open, so a caller can group several calls
 * into one unit. The Modified flag is the shared state that ties them together: construction, a
 * changing setter and deletion set it, while loading, inserting and a row-affecting update clear
 * it, and UpdateToDB writes nothing while it is false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;

namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// 佈樣項目資訊
    /// </summary>
    internal class TblSoItemInfo
    {
        /// <summary>
        /// Dirty flag read by UpdateToDB, set by the constructor, by any setter that changes its
        /// value and by the instance DeleteFromDB, and cleared by the instance ReadFromDB, by
        /// AddToDB and by an UpdateToDB that affects a row.
        /// </summary>
        private bool modifiedField;
		private int composedPntIDField;
		private bool checkedField;
		private bool measuredField;
		/// <summary>
		/// Nullable because the SO_ID column may hold NULL: null is written as DBNull and DBNull is
		/// read back as null, so the two round-trip exactly.
		/// </summary>
		private int? sO_IDField;
		/// <summary>
		/// Never null in memory: a NULL Attributes column is loaded as 0, and both AddToDB and
		/// UpdateToDB always write this int, so a stored NULL becomes 0 after the next save.
		/// </summary>
		private int attributesField;

		/// <summary>
        /// 取得或設定資料列是否已被修改【指示有在執行 UpdateToDB 之前對本資料做過修改的旗標】
        /// </summary>
        public bool Modified
        {
            get { return this.modifiedField; }
            set { this.modifiedField = value; }
        }

		/// <summary>
        /// 取得或設定 測設項目流水號
        /// </summary>
        public int ComposedPntID
        {
            get { return this.composedPntIDField; }
			set
            {
                // Assigning the value already held leaves Modified alone, e.g. setting 7 when the
                // key is already 7 does not mark the row dirty. This is also the WHERE key used by
                // UpdateToDB, so changing it makes the next update target a different row.
                if (this.composedPntIDField != value)
                {
                    this.composedPntIDField = value; this.modifiedField = true;
                }
            }
        }

		/// <summary>
        /// 取得或設定 Checked
        /// </summary>
        public bool Checked
        {
            get { return this.checkedField; }
			set
            {
                if (this.checkedField != value)
                {
                    this.checkedField = value; this.modifiedField = true;
                }
            }
        }

		/// <summary>
        /// 取得或設定 Measured
        /// </summary>
        public bool Measured
        {
            get { return this.measuredField; }
			set
            {
                if (this.measuredField != value)
                {
                    this.measuredField = value; this.modifiedField = true;
                }
            }
        }

		/// <summary>
        /// 取得或設定 施測標記記錄流水號
        /// </summary>
        public int? SO_ID
        {
            get { return this.sO_IDField; }
			set
            {
                // The int? comparison is lifted: null against null counts as equal, while null
                // against 5 counts as unequal, so switching between null and a value marks the row
                // dirty.
                if (this.sO_IDField != value)
                {
                    this.sO_IDField = value; this.modifiedField = true;
                }
            }
        }

		/// <summary>
        /// 取得或設定 DesignPointAttribute表內設計點屬性列舉值
        /// </summary>
        public int Attributes
        {
            get { return this.attributesField; }
			set
            {
                if (this.attributesField != value)
                {
                    this.attributesField = value; this.modifiedField = true;
                }
            }
        }

		/// <summary>
        /// 建構函式
        /// </summary>
        public TblSoItemInfo()
        {
            this.composedPntIDField = 0;
			this.checkedField = false;
			this.measuredField = false;
			this.sO_IDField = null;
			this.attributesField = 0;
			// A new object starts dirty, so it counts as not yet matching the database until
			// AddToDB clears the flag after inserting it.
			this.modifiedField = true;
        }

        /// <summary>
        /// 從資料庫將資料讀出至本物件
        /// </summary>
        /// <param name="reader">資料庫讀取工具物件</param>
        internal void ReadFromDB(SqlCeDataReader reader)
        {
			// Fields are filled directly rather than through the setters, so loading never sets
			// Modified, and the flag is cleared at the end. ComposedPntID, Checked and Measured
			// are unboxed without a DBNull test, so those columns must hold non-null int and bool
			// values.
			this.composedPntIDField = (int)reader["ComposedPntID"];
			this.checkedField = (bool)reader["Checked"];
			this.measuredField = (bool)reader["Measured"];
			this.sO_IDField = (reader["SO_ID"] == System.DBNull.Value) ? null : (int?)reader["SO_ID"];
			this.attributesField = (reader["Attributes"] == System.DBNull.Value) ? 0 : (int)reader["Attributes"];
            
            this.modifiedField = false;
        }

        /// <summary>
        /// 依主鍵從資料庫讀取某筆資料
        /// </summary>
        /// <param name="dbConnection">資料庫連線</param>
        /// <returns>本型別的物件</returns>
        public static TblSoItemInfo ReadFromDB(ObveDex.Mobile.DBManager.DBConnection dbConnection, int composedPntID)
        {
            // Returns null when no row has this key. Only the first row is read, and the returned
            // object has Modified false.
            TblSoItemInfo tblSoItemInfo = null;

            using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
            {
                // Attaching the connection's open transaction lets this command run inside the
                // caller's unit of work; each method below repeats the same step.
                if (dbConnection.Transaction != null)
                {
                    dbCommand.Transaction = dbConnection.Transaction;
                }

                // The int key is spliced into the SQL as text, e.g. 12 gives "SELECT * FROM
                // SoItemInfo WHERE ComposedPntID = 12".
                dbCommand.CommandText = "SELECT * FROM SoItemInfo WHERE ComposedPntID = " + composedPntID.ToString();
                using (SqlCeDataReader dbReader = SqlCeCommandTool.ExecuteReader(dbCommand))
                {
                    if (dbReader.Read())
                    {
                        tblSoItemInfo = new TblSoItemInfo(); tblSoItemInfo.ReadFromDB(dbReader);
                    }
                }
            }

            return tblSoItemInfo;
        }

        /// <summary>
        /// 依搜尋條件從資料庫讀取資料【搜尋到多筆時，以串列物件回傳，若沒有搜尋到資料時，回傳空串列】
        /// </summary>
        /// <param name="dbConnection">資料庫連線</param>
        /// <param name="searchCondition">搜尋條件字串(未包含WHERE)【如果要抓所有資料請設為 null】</param>
        /// <param name="orderCondition">排序條件字串(未包含ORDER BY) 【如果不需排序請設為 null】</param>
        /// <returns>回傳搜尋結果的串列</returns>
        public static List<TblSoItemInfo> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
        {
            // Each row becomes a new object through the instance ReadFromDB, so every returned
            // object has Modified false. When nothing matches, the result is an empty list, never
            // null.
            List<TblSoItemInfo> list = new List<TblSoItemInfo>();

            using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    dbCommand.Transaction = dbConnection.Transaction;
                }

                // searchCondition and orderCondition are inserted verbatim, so they must be valid
                // SQL fragments for this table. A null condition selects the whole table. For
                // example, "Checked = 1" and "ComposedPntID" give "SELECT * FROM SoItemInfo WHERE
                // Checked = 1 ORDER BY ComposedPntID".
                if (searchCondition == null)
                {
                    dbCommand.CommandText = "SELECT * FROM SoItemInfo";
                }
                else
                {
                    dbCommand.CommandText = "SELECT * FROM SoItemInfo WHERE " + searchCondition;
                }
                if (orderCondition != null)
                {
                    dbCommand.CommandText = dbCommand.CommandText + " ORDER BY " + orderCondition;
                }
                using (SqlCeDataReader dbReader = SqlCeCommandTool.ExecuteReader(dbCommand))
                {
                    while (dbReader.Read())
                    {
                        TblSoItemInfo tblSoItemInfo = new TblSoItemInfo(); tblSoItemInfo.ReadFromDB(dbReader); list.Add(tblSoItemInfo);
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
            // Only the key column is read, and no objects are built. With desc false the keys come
            // back in ascending order.
            List<int> list = new List<int>();

            using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    dbCommand.Transaction = dbConnection.Transaction;
                }

                if (searchCondition == null)
                {
                    dbCommand.CommandText = "SELECT ComposedPntID FROM SoItemInfo ORDER BY ComposedPntID";
                }
                else
                {
                    dbCommand.CommandText = "SELECT ComposedPntID FROM SoItemInfo WHERE " + searchCondition + " ORDER BY ComposedPntID";
                }
                // DESC is appended to the already written ORDER BY column, giving "... ORDER BY
                // ComposedPntID DESC". This relies on ORDER BY being the last clause in both
                // branches above.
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
            // Unlike the other methods, this calls ExecuteScalar on the command directly rather
            // than going through SqlCeCommandTool. A null condition counts every row.
            int count = 0;

            using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    dbCommand.Transaction = dbConnection.Transaction;
                }

                if (searchCondition == null)
                {
                    dbCommand.CommandText = "SELECT COUNT(*) FROM SoItemInfo";
                }
                else
                {
                    dbCommand.CommandText = "SELECT COUNT(*) FROM SoItemInfo WHERE " + searchCondition;
                }
                // The scalar result is unboxed straight to int.
                count = (int)dbCommand.ExecuteScalar();
            }

            return count;
        }

        /// <summary>
        /// 將資料加入資料庫
        /// </summary>
        /// <param name="dbConnection">資料庫連線</param>
        public void AddToDB(DBConnection dbConnection)
        {
            // Wraps this object in a one-item list so single and bulk inserts share one code path
            // and the same flag handling.
            System.Collections.Generic.List<TblSoItemInfo> list = new System.Collections.Generic.List<TblSoItemInfo>(1);
            list.Add(this);
            AddToDB(dbConnection, list);
        }

        /// <summary>
        /// 將大量資料加入資料庫
        /// </summary>
        /// <param name="dbConnection">資料庫連線</param>
        /// <param name="list">欲儲存的資料串列</param>
        public static void AddToDB(DBConnection dbConnection, List<TblSoItemInfo> list)
        {
            // One command is built and prepared once, then re-executed for each item with new
            // parameter values. ComposedPntID is part of the insert, so the caller must supply the
            // key. Items are inserted in list order; an exception stops the loop, leaving earlier
            // items already inserted with Modified false and later items untouched. An empty list
            // prepares the command but inserts nothing.
            using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    dbCommand.Transaction = dbConnection.Transaction;
                }

                dbCommand.CommandText = "INSERT INTO SoItemInfo (ComposedPntID, Checked, Measured, SO_ID, Attributes) VALUES (@ComposedPntID, @Checked, @Measured, @SO_ID, @Attributes)";

                dbCommand.Parameters.Clear();

                dbCommand.Parameters.Add(new SqlCeParameter("@ComposedPntID", System.Data.SqlDbType.Int));
                dbCommand.Parameters.Add(new SqlCeParameter("@Checked", System.Data.SqlDbType.Bit));
                dbCommand.Parameters.Add(new SqlCeParameter("@Measured", System.Data.SqlDbType.Bit));
                // IsNullable allows DBNull to be passed for SO_ID. Attributes is marked the same
                // way but always receives an int below.
                dbCommand.Parameters.Add(new SqlCeParameter("@SO_ID", System.Data.SqlDbType.Int)); dbCommand.Parameters["@SO_ID"].IsNullable = true;
                dbCommand.Parameters.Add(new SqlCeParameter("@Attributes", System.Data.SqlDbType.Int)); dbCommand.Parameters["@Attributes"].IsNullable = true;

                dbCommand.Prepare();
                

                foreach (TblSoItemInfo obj in list)
                {

                    dbCommand.Parameters["@ComposedPntID"].Value = obj.composedPntIDField;
					dbCommand.Parameters["@Checked"].Value = obj.checkedField;
					dbCommand.Parameters["@Measured"].Value = obj.measuredField;
					// A null int? boxes to a plain null reference, so DBNull.Value is assigned
					// instead to store SQL NULL.
					if (obj.sO_IDField.HasValue)
					{
						dbCommand.Parameters["@SO_ID"].Value = obj.sO_IDField;
					}
					else
					{
						dbCommand.Parameters["@SO_ID"].Value = System.DBNull.Value;
					}
					dbCommand.Parameters["@Attributes"].Value = obj.attributesField;

                    SqlCeCommandTool.ExecuteNonQuery(dbCommand);

                    // The flag is cleared only after this item's insert has returned, so an item
                    // whose insert throws keeps its flag.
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
            // When Modified is false, no command is created and nothing is written, even if the
            // stored row differs.
            if (modifiedField)
            {
                using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        dbCommand.Transaction = dbConnection.Transaction;
                    }

                    // ComposedPntID appears only in the WHERE clause, so this never changes a
                    // row's key.
                    dbCommand.CommandText = "UPDATE SoItemInfo SET Checked = @Checked, Measured = @Measured, SO_ID = @SO_ID, Attributes = @Attributes WHERE ComposedPntID = @ComposedPntID";

                    dbCommand.Parameters.Clear();

                    dbCommand.Parameters.Add(new SqlCeParameter("@ComposedPntID", System.Data.SqlDbType.Int));
                    dbCommand.Parameters.Add(new SqlCeParameter("@Checked", System.Data.SqlDbType.Bit));
                    dbCommand.Parameters.Add(new SqlCeParameter("@Measured", System.Data.SqlDbType.Bit));
                    dbCommand.Parameters.Add(new SqlCeParameter("@SO_ID", System.Data.SqlDbType.Int)); dbCommand.Parameters["@SO_ID"].IsNullable = true;
                    dbCommand.Parameters.Add(new SqlCeParameter("@Attributes", System.Data.SqlDbType.Int)); dbCommand.Parameters["@Attributes"].IsNullable = true;

                    dbCommand.Prepare();


                    dbCommand.Parameters["@ComposedPntID"].Value = composedPntIDField;
                    dbCommand.Parameters["@Checked"].Value = checkedField;
                    dbCommand.Parameters["@Measured"].Value = measuredField;
                    if (sO_IDField.HasValue)
                    {
                        dbCommand.Parameters["@SO_ID"].Value = sO_IDField;
                    }
                    else
                    {
                        dbCommand.Parameters["@SO_ID"].Value = System.DBNull.Value;
                    }
                    dbCommand.Parameters["@Attributes"].Value = attributesField;

                    // If no row has this key, zero rows are affected and Modified stays true.
                    // UpdateToDB never inserts a missing row.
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
            // Delegates to the key-based overload, then marks the object dirty whether or not a
            // row was removed. After that, UpdateToDB finds no row and leaves the flag set, while
            // AddToDB can insert the object again.
            var count = DeleteFromDB(dbConnection, composedPntIDField);

            modifiedField = true;

            return count;
        }

        /// <summary>
        /// 刪除資料庫中指定主鍵的資料
        /// </summary>
        /// <param name="dbConnection">資料庫連線</param>
		/// <param name="composedPntID">primary key</param>
        /// <returns>是否有刪除資料(若失敗會拋出錯誤)</returns>
        public static bool DeleteFromDB(DBConnection dbConnection, int composedPntID)
        {
            int count = 0;

            // Keys of 0 or below skip the database and report false, e.g. a fresh object whose key
            // was never set (0) deletes nothing.
            if (composedPntID > 0)
            {
                using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        dbCommand.Transaction = dbConnection.Transaction;
                    }

                    dbCommand.CommandText = "DELETE FROM SoItemInfo WHERE ComposedPntID = " + composedPntID.ToString();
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

                // A null condition deletes every row in SoItemInfo. Otherwise the text is used
                // verbatim after WHERE.
                if (searchCondition == null)
                {
                    dbCommand.CommandText = "DELETE FROM SoItemInfo";
                }
                else
                {
                    dbCommand.CommandText = "DELETE FROM SoItemInfo WHERE " + searchCondition;
                }
                count = SqlCeCommandTool.ExecuteNonQuery(dbCommand);
            }

            return count;
        }

    }
}
