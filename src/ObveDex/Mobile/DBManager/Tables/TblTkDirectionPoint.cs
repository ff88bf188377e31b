/*
 * Maps rows of the TkDirectionPoint table in a SQL Server Compact database to objects holding a
 * station ID, measurement-condition ID, point type, point name and an optional FCode, and offers
 * reads, key lists, counts, inserts, updates and deletes for that table. Each public setter raises
 * one shared modified flag only when the value really changes. ReadFromDB(reader) and AddToDB
 * clear that flag, and UpdateToDB writes only while it is set. Every command joins the
 * connection's current transaction when one exists. The search, key-list, count and bulk-delete
 * methods splice a caller-supplied WHERE fragment into the SQL text as given, with null meaning no
 * filter.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;


//-----------------------------------------------------------------------------
namespace ObveDex.Mobile.DBManager.Tables
{
    //-------------------------------------------------------------------------
    //	[TblTkDirectionPoint]
    //-------------------------------------------------------------------------
    internal class TblTkDirectionPoint
    {
        //---------------------------------------------------------------------
        //	プロパティ
        //---------------------------------------------------------------------
        //	変更フラグ
        private bool modifiedField = false;
        /// <summary>
        /// Modified can also be set directly, so a caller can force or suppress the next UpdateToDB
        /// write. It is true for a newly constructed object and false after loading or inserting.
        /// </summary>
        public bool Modified { get { return modifiedField; }set { modifiedField=value; } }
        //	ディレクションID
        private int dirPntIDField = 0;
        /// <summary>
        /// DirPntID is the row key and its setter is internal. AddToDB fills it from
        /// DBEngine.GetLastIndentity after each insert, and UpdateToDB and DeleteFromDB use it to
        /// find the row.
        /// </summary>
        public int DirPntID
        {
            get
            {
                return this.dirPntIDField;
            }
            internal set
            {
                // Comparing before assigning keeps a loaded record clean when a value is re-set
                // unchanged. For example, setting DirPntID to 7 when it is already 7 leaves
                // Modified false.
                if (this.dirPntIDField != value)
                {
                    this.dirPntIDField = value;
                    this.modifiedField = true;
                }
            }
        }
        //  局ID
        private int stationIDField = 0;
        public int StationID
        {
            get
            {
                return this.stationIDField;
            }
            set
            {
                // Same change check as DirPntID; StationID is written as an Int parameter by both
                // AddToDB and UpdateToDB.
                if (this.stationIDField != value)
                {
                    this.stationIDField = value;
                    this.modifiedField = true;
                }
            }
        }
        // 計測条件ID
        private int msrCndIDField = 0;
        public int MsrCndID
        {
            get
            {
                return this.msrCndIDField;
            }
            set
            {
                if (this.msrCndIDField != value)
                {
                    this.msrCndIDField = value;
                    this.modifiedField = true;
                }
            }
        }
        //  Point種類
        private TkPointType pointTypeField = TkPointType.Normal;
        /// <summary>
        /// PointType is stored as an integer column. ReadFromDB unboxes it straight to TkPointType,
        /// and the write methods pass the enum value to an Int parameter.
        /// </summary>
        public TkPointType PointType
        {
            get
            {
                return this.pointTypeField;
            }
            set
            {
                if (this.pointTypeField != value)
                {
                    this.pointTypeField = value;
                    this.modifiedField = true;
                }
            }
        }
        // Point名

        private string pointNameField = "";
        public string PointName
        {
            get
            {
                return this.pointNameField;
            }
            set
            {
                // String != compares by value, so assigning equal text from a different string
                // instance does not set Modified.
                if (this.pointNameField != value)
                {
                    this.pointNameField = value;
                    this.modifiedField = true;
                }
            }
        }
        //  FC名 
        private string fCodeField = null;
        /// <summary>
        /// FCode is the only column treated as nullable. A null here is written as DBNull.Value,
        /// and a DBNull read back becomes null again, so null survives a round trip.
        /// </summary>
        public string FCode
        {
            get
            {
                return this.fCodeField;
            }
            set
            {
                if (this.fCodeField != value)
                {
                    this.fCodeField = value;
                    this.modifiedField = true;
                }
            }
        }

        //---------------------------------------------------------------------
        //	コンストラクタ
        //---------------------------------------------------------------------
        public TblTkDirectionPoint()
        {
            // The fields are assigned directly, bypassing the setters, so the flag is set once
            // explicitly below.
            this.dirPntIDField = 0;
            this.stationIDField = 0;
            this.msrCndIDField = 0;
            this.pointTypeField = TkPointType.Normal;
            this.pointNameField = "";
            this.fCodeField = null;
            // A new object starts as modified, so UpdateToDB would not skip it even if no setter
            // has run.
            this.modifiedField = true;
        }

        //---------------------------------------------------------------------
        //	SqlCeDataReader → クラスインスタンス
        //---------------------------------------------------------------------
        internal void ReadFromDB(SqlCeDataReader reader)
        {
            // The columns are looked up by name, so the query must return them, as the SELECT *
            // queries in this class do. A NULL in any column other than FCode would make its cast
            // throw.
            this.dirPntIDField = (int)reader["DirPntID"];
            this.stationIDField = (int)reader["StationID"];
            this.msrCndIDField = (int)reader["MsrCndID"];
            this.pointTypeField = (TkPointType)reader["PointType"];
            this.pointNameField = (string)reader["PointName"];
            this.fCodeField = (reader["FCode"] == DBNull.Value) ? null : (string)reader["FCode"];
            // The flag is cleared last because the object now matches its row exactly.
            this.modifiedField = false;
        }

        //---------------------------------------------------------------------
        //	クラスインスタンスを取得
        //---------------------------------------------------------------------
        public static TblTkDirectionPoint ReadFromDB(DBConnection dbConnection, int dirPntID)
        {
            // Stays null when no row has the given ID, so callers must check the result; only the
            // first row read is used.
            TblTkDirectionPoint instance = null;
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                // When the connection has a transaction, the command joins it so the statement
                // runs inside that unit of work; every method here does the same.
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;
                // The integer is formatted into the SQL text; for example, ID 42 gives "SELECT *
                // FROM TkDirectionPoint WHERE DirPntID = 42".
                cmd.CommandText = "SELECT * FROM TkDirectionPoint WHERE DirPntID = " + dirPntID.ToString();
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    if (reader.Read())
                    {
                        instance = new TblTkDirectionPoint();
                        instance.ReadFromDB(reader);
                    }
                }
            }
            return instance;
        }

        //---------------------------------------------------------------------
        //	クラスインスタンスのリストを取得
        //---------------------------------------------------------------------
        public static List<TblTkDirectionPoint> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
        {
            List<TblTkDirectionPoint> listInstance = new List<TblTkDirectionPoint>();
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;
                // searchCondition is the text that follows WHERE, such as "StationID = 3", and
                // orderCondition is the text that follows ORDER BY, such as "PointName". Null for
                // either omits that clause, and with both null every row is returned in no set
                // order.
                if (searchCondition == null)
                    cmd.CommandText = "SELECT * FROM TkDirectionPoint";
                else
                    cmd.CommandText = "SELECT * FROM TkDirectionPoint WHERE " + searchCondition;
                if (orderCondition != null)
                    cmd.CommandText = cmd.CommandText + " ORDER BY " + orderCondition;
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    // Each row becomes a new object through ReadFromDB, so every element starts
                    // unmodified. No matching rows gives an empty list, not null.
                    while (reader.Read())
                    {
                        TblTkDirectionPoint instance = new TblTkDirectionPoint();
                        instance.ReadFromDB(reader);
                        listInstance.Add(instance);
                    }
                }
            }
            return listInstance;
        }

        //---------------------------------------------------------------------
        //  主キーリストを取得
        //---------------------------------------------------------------------
        public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
        {
            List<int> listInstance = new List<int>();
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;
                // Keys always come sorted by DirPntID, ascending unless desc appends DESC. For
                // example, "MsrCndID = 2" with desc true gives "... WHERE MsrCndID = 2 ORDER BY
                // DirPntID DESC".
                if (searchCondition == null)
                    cmd.CommandText = "SELECT DirPntID FROM TkDirectionPoint ORDER BY DirPntID";
                else
                    cmd.CommandText = "SELECT DirPntID FROM TkDirectionPoint WHERE " + searchCondition + " ORDER BY DirPntID";
                if (desc)
                    cmd.CommandText += " DESC";
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        // Column 0 is DirPntID because it is the only column selected.
                        listInstance.Add((int)reader[0]);
                    }
                }
            }
            return listInstance;
        }

        //---------------------------------------------------------------------
        //  件数取得
        //---------------------------------------------------------------------
        public static int Count(DBConnection dbConnection, string searchCondition)
        {
            int count = 0;
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                // A null condition counts the whole table, and a condition that matches nothing
                // still yields one row with 0.
                if (searchCondition == null)
                    cmd.CommandText = "SELECT COUNT(*) FROM TkDirectionPoint";
                else
                    cmd.CommandText = "SELECT COUNT(*) FROM TkDirectionPoint WHERE " + searchCondition;
                // The cast assumes COUNT(*) comes back boxed as an int. This method calls
                // ExecuteScalar directly rather than going through SqlCeCommandTool.
                count = (int)cmd.ExecuteScalar();
            }
            return count;
        }

        //---------------------------------------------------------------------
        //	テーブルインスタンスをDBに書き込む
        //---------------------------------------------------------------------
        public void AddToDB(DBConnection dbConnection)
        {
            // Wraps this object in a one-element list so single and bulk inserts share one code
            // path; afterwards DirPntID holds the new key.
            List<TblTkDirectionPoint> list = new List<TblTkDirectionPoint>(1);
            list.Add(this);
            AddToDB(dbConnection, list);
        }

        public static void AddToDB(DBConnection dbConnection, List<TblTkDirectionPoint> list)
        {
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                // DirPntID is left out of the column list, so the database assigns it, and it is
                // read back after each row below.
                cmd.CommandText =
                    "INSERT INTO TkDirectionPoint " +
                    "(" +
                    "StationID, MsrCndID, PointType, PointName, FCode" +
                    ") VALUES (" +
                    "@StationID, @MsrCndID, @PointType, @PointName, @FCode" +
                    ")";
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SqlCeParameter("@StationID", System.Data.SqlDbType.Int));
                cmd.Parameters.Add(new SqlCeParameter("@MsrCndID", System.Data.SqlDbType.Int));
                cmd.Parameters.Add(new SqlCeParameter("@PointType", System.Data.SqlDbType.Int));
                cmd.Parameters.Add(new SqlCeParameter("@PointName", System.Data.SqlDbType.NVarChar, 255));
                cmd.Parameters.Add(new SqlCeParameter("@FCode", System.Data.SqlDbType.NVarChar, 255));
                cmd.Parameters["@FCode"].IsNullable = true;
                // The command is prepared once with typed parameters and reused for every list
                // item, with only the parameter values changing per row.
                cmd.Prepare();
                foreach (TblTkDirectionPoint instance in list)
                {
                    cmd.Parameters["@StationID"].Value = instance.stationIDField;
                    cmd.Parameters["@MsrCndID"].Value = instance.msrCndIDField;
                    cmd.Parameters["@PointType"].Value = instance.pointTypeField;
                    cmd.Parameters["@PointName"].Value = instance.pointNameField;
                    // Null is sent as DBNull.Value, which the IsNullable setting above allows for
                    // this parameter only.
                    if (instance.fCodeField != null)
                        cmd.Parameters["@FCode"].Value = instance.fCodeField;
                    else
                        cmd.Parameters["@FCode"].Value = System.DBNull.Value;
                    SqlCeCommandTool.ExecuteNonQuery(cmd);
                    // The key is fetched right after each row's insert, before the next one, so
                    // each object receives the value returned for its own row. If an insert throws
                    // partway, earlier objects already hold their keys and clean flags, and later
                    // ones are unchanged.
                    instance.dirPntIDField = DBEngine.GetLastIndentity(dbConnection);
                    instance.modifiedField = false;
                }
            }
        }

        //---------------------------------------------------------------------
        //	テーブルインスタンスをDBに書き込む
        //---------------------------------------------------------------------
        public void UpdateToDB(DBConnection dbConnection)
        {
            // An unmodified object issues no SQL at all, so calling this after a load with no real
            // changes costs nothing.
            if (this.modifiedField)
            {
                using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                        cmd.Transaction = dbConnection.Transaction;
                    cmd.CommandText =
                        "UPDATE TkDirectionPoint SET " +
                        "StationID = @StationID, MsrCndID = @MsrCndID, PointType = @PointType, PointName = @PointName, FCode = @FCode " +
                        "WHERE DirPntID = @DirPntID";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlCeParameter("@DirPntID", System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(new SqlCeParameter("@StationID", System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(new SqlCeParameter("@MsrCndID", System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(new SqlCeParameter("@PointType", System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(new SqlCeParameter("@PointName", System.Data.SqlDbType.NVarChar, 255));
                    cmd.Parameters.Add(new SqlCeParameter("@FCode", System.Data.SqlDbType.NVarChar, 255));
                    cmd.Parameters["@FCode"].IsNullable = true;
                    cmd.Prepare();
                    // Every column is written, not only the changed ones, and the row is matched
                    // by DirPntID.
                    cmd.Parameters["@DirPntID"].Value = this.dirPntIDField;
                    cmd.Parameters["@StationID"].Value = this.stationIDField;
                    cmd.Parameters["@MsrCndID"].Value = this.msrCndIDField;
                    cmd.Parameters["@PointType"].Value = this.pointTypeField;
                    cmd.Parameters["@PointName"].Value = this.pointNameField;
                    if (this.fCodeField != null)
                        cmd.Parameters["@FCode"].Value = this.fCodeField;
                    else
                        cmd.Parameters["@FCode"].Value = System.DBNull.Value;
                    // The flag clears only if a row matched. An object whose DirPntID is in no
                    // row, such as 0 for one never inserted, writes nothing and stays modified.
                    if (SqlCeCommandTool.ExecuteNonQuery(cmd) > 0)
                    {
                        this.modifiedField = false;
                    }
                }
            }
        }

        //---------------------------------------------------------------------
        //	テーブルインスタンスを削除
        //---------------------------------------------------------------------
        public bool DeleteFromDB(DBConnection dbConnection)
        {
            // The object is marked modified whatever the result, and it keeps its old DirPntID.
            bool result = DeleteFromDB(dbConnection, this.dirPntIDField);
            this.modifiedField = true;
            return result;
        }

        public static bool DeleteFromDB(DBConnection dbConnection, int dirPntID)
        {
            int nRow = 0;
            // IDs of zero or less are not sent to the database and report false; a never-inserted
            // object with DirPntID 0 takes this path.
            if (dirPntID > 0)
            {
                using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                        cmd.Transaction = dbConnection.Transaction;
                    cmd.CommandText = "DELETE FROM TkDirectionPoint WHERE DirPntID = " + dirPntID.ToString();
                    nRow = SqlCeCommandTool.ExecuteNonQuery(cmd);
                }
            }
            // True when at least one row was removed; false for an ID with no row as well as for a
            // non-positive ID.
            return (nRow > 0);
        }

        //---------------------------------------------------------------------
        //	テーブルインスタンスを削除
        //---------------------------------------------------------------------
        public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
        {
            int result = 0;
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;
                // A null condition deletes every row in the table. The result is the affected row
                // count, and no in-memory objects are changed.
                if (searchCondition == null)
                    cmd.CommandText = "DELETE FROM TkDirectionPoint";
                else
                    cmd.CommandText = "DELETE FROM TkDirectionPoint WHERE " + searchCondition;
                result = SqlCeCommandTool.ExecuteNonQuery(cmd);
            }
            return result;
        }
    }
}
