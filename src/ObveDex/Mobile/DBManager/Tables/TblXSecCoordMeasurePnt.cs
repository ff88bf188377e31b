/*
 * Maps a record of the XSecCoordMeasurePnt table in a SQL Server Compact database to an object,
 * and reads, inserts, updates and deletes such records. Each command is created on the
 * DBConnection's SqlConnection and joins its Transaction when one is open. A Modified flag tracks
 * unsaved changes. Setters raise it only on a real change, loading or inserting clears it, and
 * UpdateToDB writes only while it is raised. Writes require exactly one of TSRawID and GPSRawID to
 * have a value, and inserts copy the database-assigned key back into the object.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// A new instance starts with key 0 and counts as modified. The key-based DeleteFromDB treats a
    /// key of 0 as never stored.
    /// </summary>
    internal class TblXSecCoordMeasurePnt
    {
        /// <summary>
        /// True while the in-memory values may differ from the stored record.
        /// </summary>
        private bool modifiedField;
        /// <summary>
        /// Primary key. It is 0 until the object is read from the database or inserted.
        /// </summary>
        private int xsecCdMsrPntIDField;
        /// <summary>
        /// TSRawID and GPSRawID are exclusive: at write time exactly one of them must have a value.
        /// </summary>
        private int? tSRawIDField;
        private int? gPSRawIDField;
        private string noteField;
        public bool Modified
        {
            get { return modifiedField; }
            set { modifiedField = value; }
        }
        public int XSecCoordMsrPntID
        {
            get { return xsecCdMsrPntIDField; }
            // Only code in this assembly can change the key. A change raises Modified, but
            // UpdateToDB uses the key only to find the record and never writes it.
            internal set
            {
                if (xsecCdMsrPntIDField != value) { xsecCdMsrPntIDField = value; modifiedField = true; }
            }
        }
        public int? TSRawID
        {
            get { return tSRawIDField; }
            // The nullable comparison covers both presence and value: null to null is no change,
            // while null to 5 or 5 to 6 raises Modified.
            set { if (this.tSRawIDField != value) { this.tSRawIDField = value; this.modifiedField = true; } }
        }
        public int? GPSRawID
        {
            get { return gPSRawIDField; }
            set { if (this.gPSRawIDField != value) { this.gPSRawIDField = value; this.modifiedField = true; } }
        }
        public string Note
        {
            get { return noteField; }
            // String != compares content, so assigning an equal string leaves Modified unchanged.
            set { if (noteField != value) { noteField = value; modifiedField = true; } }
        }

        public TblXSecCoordMeasurePnt()
        {
            xsecCdMsrPntIDField = 0;
            tSRawIDField = null;
            gPSRawIDField = null;
            noteField = null;
            // A fresh object has no matching record yet, so it starts as modified.
            modifiedField = true;
        }
        internal void ReadFromDB(SqlCeDataReader reader)
        {
            // The key is cast without a DBNull check, while the three other columns turn DBNull
            // into null.
            xsecCdMsrPntIDField = (int)reader["XSecCoordMsrPntID"];
            tSRawIDField = reader["TSRawID"] == DBNull.Value ? null : new int?((int)reader["TSRawID"]);
            gPSRawIDField = reader["GPSRawID"] == DBNull.Value ? null : new int?((int)reader["GPSRawID"]);
            noteField = reader["Note"] == DBNull.Value ? null : (string)reader["Note"];
            // The fields now match the record. They are assigned directly rather than through the
            // setters, so nothing raises the flag again.
            modifiedField = false;
        }
        /// <summary>
        /// Returns null when no record has the given key.
        /// </summary>
        public static TblXSecCoordMeasurePnt ReadFromDB(DBConnection dbConnection, int xsecCdMsrPntID)
        {
            //--- データベースから指定の主キーを持つレコードを(1件)を読み込む
            TblXSecCoordMeasurePnt rval = null;
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null) { cmd.Transaction = dbConnection.Transaction; }
                // The integer key is appended into the SQL text.
                cmd.CommandText = "SELECT * FROM XSecCoordMeasurePnt WHERE XSecCoordMsrPntID = " + xsecCdMsrPntID;      // 1件を読み込む
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    // Only the first row is read; because the filter is on the primary key, there
                    // is at most one.
                    if (reader.Read())
                    {
                        rval = new TblXSecCoordMeasurePnt();
                        rval.ReadFromDB(reader);
                    }
                }
            }
            return rval;
        }
        /// <summary>
        /// searchCondition and orderCondition are SQL fragments appended as-is after WHERE and
        /// ORDER BY, and a null skips its clause. The method returns an empty list when nothing
        /// matches.
        /// </summary>
        public static List<TblXSecCoordMeasurePnt> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
        {
            //--- データベースから条件に一致する複数のレコードを全て読み込む
            List<TblXSecCoordMeasurePnt> rval = new List<TblXSecCoordMeasurePnt>();
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null) { cmd.Transaction = dbConnection.Transaction; }
                cmd.CommandText = "SELECT * FROM XSecCoordMeasurePnt";
                if (searchCondition == null) { }
                else { cmd.CommandText += " WHERE " + searchCondition; }
                if (orderCondition != null) { cmd.CommandText += " ORDER BY " + orderCondition; }
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        TblXSecCoordMeasurePnt item = new TblXSecCoordMeasurePnt();
                        item.ReadFromDB(reader);
                        rval.Add(item);
                    }
                }
            }
            return rval;
        }
        /// <summary>
        /// Keys come back in ascending order, or descending when desc is true, because DESC is
        /// appended to the fixed ORDER BY.
        /// </summary>
        public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
        {
            //--- データベースから条件に一致する複数のレコードの主キーの値を全て読み込む
            List<int> rval = new List<int>();
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null) { cmd.Transaction = dbConnection.Transaction; }
                if (searchCondition == null) { cmd.CommandText = "SELECT XSecCoordMsrPntID FROM XSecCoordMeasurePnt ORDER BY XSecCoordMsrPntID"; }
                else { cmd.CommandText = "SELECT XSecCoordMsrPntID FROM XSecCoordMeasurePnt WHERE " + searchCondition + " ORDER BY XSecCoordMsrPntID"; }
                if (desc) { cmd.CommandText += " DESC"; }
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    // reader[0] is the only selected column, the key.
                    while (reader.Read()) { rval.Add((int)reader[0]); }
                }
            }
            return rval;
        }
        public static int Count(DBConnection dbConnection, string searchCondition)
        {
            int rval = 0;
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null) { cmd.Transaction = dbConnection.Transaction; }
                if (searchCondition == null) { cmd.CommandText = "SELECT COUNT(*) FROM XSecCoordMeasurePnt"; }
                else { cmd.CommandText = "SELECT COUNT(*) FROM XSecCoordMeasurePnt WHERE " + searchCondition; }
                // With a null condition this counts every record.
                rval = (int)cmd.ExecuteScalar();
            }
            return rval;
        }
        /// <summary>
        /// Wraps this object in a one-item list so the single and batch inserts share one code
        /// path.
        /// </summary>
        public void AddToDB(DBConnection dbConnection)
        {
            //--- データベースのテーブルにこのオブジェクトの値のレコードを1件追加する。自動採番された主キーフィールドを持つ場合、追加したレコードに対応するオブジェクトには、そのオブジェクトのプロパティの値から新たに自動採番された主キーフィールドの値が設定される。同時に、このオブジェクトのModifiedプロパティはfalseに設定される。
            List<TblXSecCoordMeasurePnt> list = new List<TblXSecCoordMeasurePnt>(1);
            list.Add(this);
            AddToDB(dbConnection, list);
        }
        /// <summary>
        /// One prepared command is reused for every item; only the parameter values change per
        /// record.
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<TblXSecCoordMeasurePnt> list)
        {
            //--- データベースのテーブルにこのオブジェクトリストにある各オブジェクトの値の複数レコードを追加する。自動採番された主キーフィールドを持つ場合、追加した各レコードに対応するオブジェクトには、そのオブジェクトのプロパティの値から新たに自動採番された主キーフィールドの値が設定される。同時に、このオブジェクトリストの各オブジェクトのModifiedプロパティはfalseに設定される。
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())    // SqlCeCommandオブジェクトの作成
            {
                if (dbConnection.Transaction != null) { cmd.Transaction = dbConnection.Transaction; }
                cmd.CommandText = "INSERT INTO XSecCoordMeasurePnt (TSRawID, GPSRawID, Note) VALUES (@TSRawID, @GPSRawID, @Note)";       // INSERTのSQL文

                cmd.Parameters.Clear();                                                             // パラメータをクリアする
                cmd.Parameters.Add(new SqlCeParameter("@TSRawID", System.Data.SqlDbType.Int));
                cmd.Parameters["@TSRawID"].IsNullable = true;
                cmd.Parameters.Add(new SqlCeParameter("@GPSRawID", System.Data.SqlDbType.Int));
                cmd.Parameters["@GPSRawID"].IsNullable = true;
                cmd.Parameters.Add(new SqlCeParameter("@Note", System.Data.SqlDbType.NVarChar, 255));
                cmd.Parameters["@Note"].IsNullable = true;
                // Parameters are declared and prepared before the loop, and their values are set
                // per item afterwards.
                cmd.Prepare();                                                                        // パラメータのデータ型、長さを固定する
                foreach (TblXSecCoordMeasurePnt item in list)
                {
                    // Throws when both or neither ID is set. Items earlier in the list have
                    // already been inserted by then, and they remain unless the surrounding
                    // transaction is rolled back.
                    if (item.tSRawIDField.HasValue == item.gPSRawIDField.HasValue) { throw new ArgumentOutOfRangeException(); }
                    // DBNull.Value is assigned instead of null so the parameter writes SQL NULL
                    // rather than counting as unset.
                    if (item.tSRawIDField.HasValue) { cmd.Parameters["@TSRawID"].Value = item.tSRawIDField; } else { cmd.Parameters["@TSRawID"].Value = DBNull.Value; }
                    if (item.gPSRawIDField.HasValue) { cmd.Parameters["@GPSRawID"].Value = item.gPSRawIDField; } else { cmd.Parameters["@GPSRawID"].Value = DBNull.Value; }
                    if (item.noteField != null) { cmd.Parameters["@Note"].Value = item.noteField; } else { cmd.Parameters["@Note"].Value = DBNull.Value; }

                    SqlCeCommandTool.ExecuteNonQuery(cmd);	                                                       // SQL文を実行してデータベースに書き込む

                    // The identity is read right after each insert, so each object gets the key of
                    // its own record.
                    item.xsecCdMsrPntIDField = DBEngine.GetLastIndentity(dbConnection);                               // 最後に生成された自動採番値の取得
                    item.modifiedField = false;                                                                  // Modifiedプロパティをfalseに設定
                }
            }
        }
        /// <summary>
        /// Does nothing when Modified is false, so unchanged objects cause no database access.
        /// </summary>
        public void UpdateToDB(DBConnection dbConnection)
        {
            //--- データベース内の対応する主キー値を持つレコードを上書きする。
            if (modifiedField)
            {
                // The same exclusivity rule as insert, checked before any command is built.
                if (tSRawIDField.HasValue == gPSRawIDField.HasValue) { throw new ArgumentOutOfRangeException(); }
                using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())    		// SqlCeCommandオブジェクトの作成
                {
                    if (dbConnection.Transaction != null) { cmd.Transaction = dbConnection.Transaction; }
                    cmd.CommandText = "UPDATE XSecCoordMeasurePnt SET TSRawID = @TSRawID, GPSRawID = @GPSRawID, Note = @Note WHERE XSecCoordMsrPntID = @XSecCoordMsrPntID";  // UPDATEのSQL文

                    cmd.Parameters.Clear();                               // パラメータをクリアする
                    cmd.Parameters.Add(new SqlCeParameter("@XSecCoordMsrPntID", System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(new SqlCeParameter("@TSRawID", System.Data.SqlDbType.Int));
                    cmd.Parameters["@TSRawID"].IsNullable = true;
                    cmd.Parameters.Add(new SqlCeParameter("@GPSRawID", System.Data.SqlDbType.Int));
                    cmd.Parameters["@GPSRawID"].IsNullable = true;
                    cmd.Parameters.Add(new SqlCeParameter("@Note", System.Data.SqlDbType.NVarChar, 255));
                    cmd.Parameters["@Note"].IsNullable = true;
                    cmd.Prepare();                                               // パラメータのデータ型、長さを固定する
                    // The key is used only in WHERE, which selects the record to overwrite.
                    cmd.Parameters["@XSecCoordMsrPntID"].Value = xsecCdMsrPntIDField;
                    if (tSRawIDField.HasValue) { cmd.Parameters["@TSRawID"].Value = tSRawIDField; } else { cmd.Parameters["@TSRawID"].Value = DBNull.Value; }
                    if (gPSRawIDField.HasValue) { cmd.Parameters["@GPSRawID"].Value = gPSRawIDField; } else { cmd.Parameters["@GPSRawID"].Value = DBNull.Value; }
                    if (noteField != null) { cmd.Parameters["@Note"].Value = noteField; } else { cmd.Parameters["@Note"].Value = DBNull.Value; }

                    int modifiedCount = SqlCeCommandTool.ExecuteNonQuery(cmd);	                                              // SQL文を実行してデータベースに書き込む
                    // When no record matched, for example with key 0 or a record already deleted,
                    // Modified stays true.
                    if (modifiedCount > 0)
                    {
                        modifiedField = false;                                                                  // Modifiedプロパティをfalseに設定
                    }
                }
            }
        }
        public bool DeleteFromDB(DBConnection dbConnection)
        {
            //--- データベースからこのオブジェクトの値を持つレコードを削除する。
            bool rval = DeleteFromDB(dbConnection, xsecCdMsrPntIDField);
            // Modified is raised whatever the result, since the object no longer matches a stored
            // record; the key field is left unchanged.
            modifiedField = true;
            return rval;
        }
        public static bool DeleteFromDB(DBConnection dbConnection, int xsecCdMsrPntID)
        {
            //--- データベースから指定された主キー値を持つレコードを削除する。
            int count = 0;
            // Keys of 0 or below are never stored, so no command runs and the method returns
            // false.
            if (xsecCdMsrPntID > 0)
            {
                using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())   // SqlCeCommandオブジェクトの作成
                {
                    if (dbConnection.Transaction != null) { cmd.Transaction = dbConnection.Transaction; }
                    cmd.CommandText = "DELETE FROM XSecCoordMeasurePnt WHERE XSecCoordMsrPntID = " + xsecCdMsrPntID;  // DELETEのSQL文

                    count = SqlCeCommandTool.ExecuteNonQuery(cmd);	                                       // SQL文を実行してデータベースから削除
                }
            }
            return (count > 0);
        }
        /// <summary>
        /// A null condition deletes every record in the table. The method returns the number of
        /// deleted records.
        /// </summary>
        public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
        {
            //--- データベースから条件に一致する複数のレコードを全て削除する。
            int count = 0;
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())   // SqlCeCommandオブジェクトの作成
            {
                if (dbConnection.Transaction != null) { cmd.Transaction = dbConnection.Transaction; }
                cmd.CommandText = "DELETE FROM XSecCoordMeasurePnt";
                if (searchCondition == null) { }
                else { cmd.CommandText += " WHERE " + searchCondition; }

                count = SqlCeCommandTool.ExecuteNonQuery(cmd);	                                       // SQL文を実行してデータベースから削除
            }
            return count;
        }
    }
}
