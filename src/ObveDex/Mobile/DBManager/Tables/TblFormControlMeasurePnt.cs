/*
 * Maps one row of the FormControlMeasurePnt table in a SQL Server Compact database to an object
 * and back, with static helpers for lookup, search, key listing, counting and deletion. Every
 * query method fills each row's object through the reader-based ReadFromDB, which clears the
 * modified flag. The property setters raise that flag only when a value actually changes, and
 * UpdateToDB writes only while it is raised. Inserts and updates require exactly one of TSRawID,
 * GPSRawID and ImpRawID to be set, and they choose the TemplateID or XSectTypeID column by
 * comparing the database version with 300. Every command joins the connection's current
 * transaction when one exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;

namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Holds a detached copy of a row, and nothing is stored until AddToDB or UpdateToDB is called
    /// with a connection. The key only refers to a real row after a read or an insert.
    /// </summary>
    internal class TblFormControlMeasurePnt
    {
        /// <summary>
        /// The public setter lets callers force a write through UpdateToDB or suppress one.
        /// Otherwise the flag is maintained by the setters, by reads, inserts and successful
        /// updates, and by the instance DeleteFromDB.
        /// </summary>
        public bool Modified
        {
            get { return modifiedField; }
            set { modifiedField = value; }
        }
        #region 主鍵欄位
		/// <summary>
        /// 盤管三維管制點主檔編號(BIGINT)[PrimaryKey], NOT NULL
        /// </summary>
        public int FCMsrPntID
        {
            get { return fCMsrPntIDField; }
            // Only this assembly may change the key, and AddToDB and the reader-based ReadFromDB
            // set the backing field directly. Changing the key marks the object modified, so a
            // later UpdateToDB targets the row that has the new key.
            internal set
            {
                if (fCMsrPntIDField != value)
                {
                    fCMsrPntIDField = value;
                    modifiedField = true;
                }
            }
        }

        #endregion
        #region 一般欄位
		/// <summary>
        /// 盤管三維管制點編號(BIGINT), NOT NULL
        /// </summary>
        public int FCMsrPntsID
        {
            get { return fCMsrPntsIDField; }
            set
            {
                // Assigning an equal value leaves the flag unchanged, so re-applying values that
                // were just loaded does not cause a needless UPDATE.
                if (fCMsrPntsIDField != value)
                {
                    fCMsrPntsIDField = value;
                    modifiedField = true;
                }
            }
        }

		/// <summary>
        /// 橫斷面編號(BIGINT)
        /// </summary>
        public int? XSectionID
        {
            get { return xSectionIDField; }
            set
            {
                // Comparison on int? is lifted: null against null counts as equal and null against
                // a number as different. Clearing an already empty value therefore does not flag
                // the object.
                if (xSectionIDField != value)
                {
                    xSectionIDField = value;
                    modifiedField = true;
                }
            }
        }

		/// <summary>
        /// 目標點編號(BIGINT)
        /// </summary>
        public int? TargetPointID
        {
            get { return targetPointIDField; }
            set
            {
                if (targetPointIDField != value)
                {
                    targetPointIDField = value;
                    modifiedField = true;
                }
            }
        }

		/// <summary>
        /// 現場編號
        /// </summary>
        public String UserCode
        {
            get { return userCodeField; }
            set
            {
                // String != compares contents rather than references, so assigning an equal but
                // separate string does not flag the object.
                if (userCodeField != value)
                {
                    userCodeField = value;
                    modifiedField = true;
                }
            }
        }

		/// <summary>
        /// 累計長度, NOT NULL
        /// </summary>
        public ObveDex.Mobile.Common.Distance CumulativeDist
        {
            get { return cumulativeDistField; }
            set
            {
                // The comparison uses Distance's own inequality operator, so the flag follows
                // whatever that operator reports.
                if (cumulativeDistField != value)
                {
                    cumulativeDistField = value;
                    modifiedField = true;
                }
            }
        }

		/// <summary>
        /// 與CL的偏差值, NOT NULL
        /// </summary>
        public ObveDex.Mobile.Common.Distance CLOffset
        {
            get { return cLOffsetField; }
            set
            {
                if (cLOffsetField != value)
                {
                    cLOffsetField = value;
                    modifiedField = true;
                }
            }
        }

		/// <summary>
        /// 測距編號(BIGINT)
        /// </summary>
        public int? TSRawID
        {
            get { return tSRawIDField; }
            set
            {
                // Setting this does not clear GPSRawID or ImpRawID. The caller must leave exactly
                // one of the three non-null before AddToDB or UpdateToDB, or those methods throw.
                if (tSRawIDField != value)
                {
                    tSRawIDField = value;
                    modifiedField = true;
                }
            }
        }

		/// <summary>
        /// GPS編號(BIGINT)
        /// </summary>
        public int? GPSRawID
        {
            get { return gPSRawIDField; }
            set
            {
                if (gPSRawIDField != value)
                {
                    gPSRawIDField = value;
                    modifiedField = true;
                }
            }
        }

		/// <summary>
        /// 其它放樣編號(BIGINT)
        /// </summary>
        public int? ImpRawID
        {
            get { return impRawIDField; }
            set
            {
                if (impRawIDField != value)
                {
                    impRawIDField = value;
                    modifiedField = true;
                }
            }
        }

		/// <summary>
        /// 註解
        /// </summary>
        public String Note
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
        /// 圖面編號
        /// </summary>
        public int? BuildFormID
        {
            get { return buildFormIDField; }
            set
            {
                if (buildFormIDField != value)
                {
                    buildFormIDField = value;
                    modifiedField = true;
                }
            }
        }

		/// <summary>
        /// 模板
        /// </summary>
        public int TemplateID
        {
            get { return templateIDField; }
            set
            {
                // This is a non-nullable value that is written to TemplateID, or to XSectTypeID at
                // version 300 or below. 0 is the default used by the constructor and by reads that
                // fail.
                if (templateIDField != value)
                {
                    templateIDField = value;
                    modifiedField = true;
                }
            }
        }

		/// <summary>
        /// 測點偏差值, NOT NULL
        /// </summary>
        public ObveDex.Mobile.Common.Distance ControlDist
        {
            get { return controlDistField; }
            set
            {
                if (controlDistField != value)
                {
                    controlDistField = value;
                    modifiedField = true;
                }
            }
        }

		/// <summary>
        /// 屬性
        /// </summary>
        public int Attributes
        {
            get { return attributesField; }
            set
            {
                // Stored and written as a plain int; ReadFromDB substitutes 0 when the column
                // cannot be read.
                if (attributesField != value)
                {
                    attributesField = value;
                    modifiedField = true;
                }
            }
        }

        #endregion
        #region 建構子
		/// <summary>
        /// Initializes a new instance of the TblFormControlMeasurePnt class.
        /// </summary>
        public TblFormControlMeasurePnt()
        {
            // A new object starts with key 0, so DeleteFromDB on it returns false without running
            // a query until AddToDB assigns the stored key.
            fCMsrPntIDField = 0;
            fCMsrPntsIDField = 0;
            xSectionIDField = null;
            targetPointIDField = null;
            userCodeField = null;
            // The two distances start as Distance.DataEmpty, while ControlDist starts as zero, the
            // same value ReadFromDB falls back to for that column.
            cumulativeDistField = ObveDex.Mobile.Common.Distance.DataEmpty;
            cLOffsetField = ObveDex.Mobile.Common.Distance.DataEmpty;
            tSRawIDField = null;
            gPSRawIDField = null;
            impRawIDField = null;
            noteField = null;
            buildFormIDField = null;
            templateIDField = 0;
            controlDistField = (ObveDex.Mobile.Common.Distance)0d;
            attributesField = 0;
            // A fresh object starts flagged, so UpdateToDB would run on it. With key 0, though,
            // its WHERE clause matches no row unless a row has that key, and the flag then stays
            // set.
            modifiedField = true;
        }

		/// <summary>
        /// Initializes a new instance of the TblFormControlMeasurePnt class.
        /// </summary>
        /// <param name="tblFormControlMeasurePnt">
        /// The tblFormControlMeasurePnt.
        /// </param>
        public TblFormControlMeasurePnt(TblFormControlMeasurePnt tblFormControlMeasurePnt)
        {
            // Copies every field, including the key and the modified flag, so the copy targets the
            // same row in the same state. A null argument throws as soon as its first field is
            // read.
            fCMsrPntIDField = tblFormControlMeasurePnt.fCMsrPntIDField;
            fCMsrPntsIDField = tblFormControlMeasurePnt.fCMsrPntsIDField;
            xSectionIDField = tblFormControlMeasurePnt.xSectionIDField;
            targetPointIDField = tblFormControlMeasurePnt.targetPointIDField;
            userCodeField = tblFormControlMeasurePnt.userCodeField;
            cumulativeDistField = tblFormControlMeasurePnt.cumulativeDistField;
            cLOffsetField = tblFormControlMeasurePnt.cLOffsetField;
            tSRawIDField = tblFormControlMeasurePnt.tSRawIDField;
            gPSRawIDField = tblFormControlMeasurePnt.gPSRawIDField;
            impRawIDField = tblFormControlMeasurePnt.impRawIDField;
            noteField = tblFormControlMeasurePnt.noteField;
            buildFormIDField = tblFormControlMeasurePnt.buildFormIDField;
            templateIDField = tblFormControlMeasurePnt.templateIDField;
            controlDistField = tblFormControlMeasurePnt.controlDistField;
            attributesField = tblFormControlMeasurePnt.attributesField;
            modifiedField = tblFormControlMeasurePnt.modifiedField;
        }
        #endregion
        #region 工具函數
		/// <summary>
        /// 讀取一筆資料 (low level function)。
        /// </summary>
        /// <param name="reader">
        /// The reader. 
        /// </param>
        internal void ReadFromDB(SqlCeDataReader reader)
        {
            // Required columns are cast directly, so a NULL or missing value here throws, unlike
            // the guarded columns further down.
            fCMsrPntIDField = (int)reader["FCMsrPntID"];
            fCMsrPntsIDField = (int)reader["FCMsrPntsID"];
            // Optional integer columns map DBNull to null. Any other value must be an int, or the
            // cast throws.
            xSectionIDField = reader["XSectionID"] != DBNull.Value ? (int)reader["XSectionID"] : null;
            targetPointIDField = reader["TargetPointID"] != DBNull.Value ? (int)reader["TargetPointID"] : null;
            userCodeField = reader["UserCode"] == DBNull.Value ? null : (String)reader["UserCode"];
            // Read as Double and then converted to Distance, so the column must hold a float
            // value; NULL is not handled and throws.
            cumulativeDistField = (ObveDex.Mobile.Common.Distance)(Double)reader["CumulativeDist"];
            cLOffsetField = (ObveDex.Mobile.Common.Distance)(Double)reader["CLOffset"];
            tSRawIDField = reader["TSRawID"] != DBNull.Value ? (int)reader["TSRawID"] : null;
            gPSRawIDField = reader["GPSRawID"] != DBNull.Value ? (int)reader["GPSRawID"] : null;
            impRawIDField = reader["ImpRawID"] != DBNull.Value ? (int)reader["ImpRawID"] : null;
            noteField = reader["Note"] == DBNull.Value ? null : (String)reader["Note"];
            // Each column read inside a try block gets a default when the lookup or cast throws
            // for any reason, such as the column being absent from the result set or holding
            // another type.
            try
            {
                // A NULL value and a failed lookup both give null, so the two cases cannot be told
                // apart afterwards.
                buildFormIDField = reader["BuildFormID"] != DBNull.Value ? (int)reader["BuildFormID"] : null;
            }
            catch
            {
                buildFormIDField = null;
            }
            try
            {
                // If TemplateID is present but NULL, the value comes from XSectTypeID, the column
                // that writes use at version 300 or below. If either lookup throws, including when
                // TemplateID is absent, the catch sets 0 without trying XSectTypeID.
                templateIDField = reader["TemplateID"] == DBNull.Value ? (int)reader["XSectTypeID"] : (int)reader["TemplateID"];
            }
            catch
            {
                templateIDField = 0;
            }
            try
            {
                // A failure falls back to zero, the same value the default constructor uses.
                controlDistField = (ObveDex.Mobile.Common.Distance)(Double)reader["ControlDist"];
            }
            catch
            {
                controlDistField = (ObveDex.Mobile.Common.Distance)0d;
            }
            try
            {
                // A failure gives 0, the constructor's default.
                attributesField = (int)reader["Attributes"];
            }
            catch
            {
                attributesField = 0;
            }
            
            // Cleared last because the object now matches the row, so UpdateToDB does nothing
            // until a setter changes a value.
            modifiedField = false;
        }

		/// <summary>
        /// 讀取一筆資料。
        /// </summary>
        /// <param name="dbConnection">
        /// The database connection. 
        /// </param>
        /// <param name="fCMsrPntID">
        /// The primary key 1. 
        /// </param>
        public static TblFormControlMeasurePnt ReadFromDB(DBConnection dbConnection, int fCMsrPntID)
        {
            // Stays null when no row has the key, so callers must check the result.
            TblFormControlMeasurePnt tblFormControlMeasurePnt = null;
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                // Enlisting in the connection's open transaction makes the read run in the same
                // transaction as pending writes made through this connection.
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                // The int key is formatted straight into the SQL text; for example, 42 gives ...
                // WHERE FCMsrPntID = 42.
                cmd.CommandText = "SELECT * FROM FormControlMeasurePnt WHERE FCMsrPntID = " + fCMsrPntID.ToString();
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    // Only the first returned row is used.
                    if (reader.Read())
                    {
                        tblFormControlMeasurePnt = new TblFormControlMeasurePnt();
                        tblFormControlMeasurePnt.ReadFromDB(reader);
                    }
                }
            }
            return tblFormControlMeasurePnt;
        }

		/// <summary>
        /// 搜尋資料。
        /// </summary>
        /// <param name="dbConnection">
        /// The database connection. 
        /// </param>
        /// <param name="searchCondition">
        /// The search condition.
        /// example. string searchCondition = "Age >= 30"; 
        /// </param>
        /// <param name="orderCondition">
        /// The order condition.
        /// example. string orderCondition = "Name asc"; 
        /// example. string orderCondition = "Age asc, Name desc"; 
        /// example. string orderCondition = null; //不排序。
        /// </param>
        public static List<TblFormControlMeasurePnt> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
        {
            // An empty list, never null, comes back when nothing matches.
            List<TblFormControlMeasurePnt> list = new List<TblFormControlMeasurePnt>();
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                // The condition is inserted as raw SQL text. For example, searchCondition
                // "FCMsrPntsID = 7" with orderCondition "CumulativeDist asc" gives SELECT * FROM
                // FormControlMeasurePnt WHERE FCMsrPntsID = 7 ORDER BY CumulativeDist asc. Null
                // for either argument leaves that clause out.
                if (searchCondition == null)
                    cmd.CommandText = "SELECT * FROM FormControlMeasurePnt";
                else
                    cmd.CommandText = "SELECT * FROM FormControlMeasurePnt WHERE " + searchCondition;
                
                if (orderCondition != null)
                    cmd.CommandText = cmd.CommandText + " ORDER BY " + orderCondition;

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        // Each row gets a fresh object filled by the reader-based ReadFromDB, so
                        // every returned item starts unmodified.
                        TblFormControlMeasurePnt tblFormControlMeasurePnt = new TblFormControlMeasurePnt();
                        tblFormControlMeasurePnt.ReadFromDB(reader);
                        list.Add(tblFormControlMeasurePnt);
                    }
                }
            }
            return list;
        }

		/// <summary>
        /// 取得指定資料的key物件
        /// </summary>
        /// <param name="dbConnection">
        /// The database connection. 
        /// </param>
        /// <param name="searchCondition">
        /// The search condition.
        /// example. string searchCondition = "Age >= 30"; 
        /// </param>
        /// <param name="desc">
        /// true 為遞減排序, false 為遞增排序。
        /// </param>
        public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
        {
            // Returns keys only, for callers that need to walk rows without loading all columns.
            List<int> list = new List<int>();
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                // The result is always sorted by key. For example, searchCondition "FCMsrPntsID =
                // 3" with desc true gives SELECT FCMsrPntID FROM FormControlMeasurePnt WHERE
                // FCMsrPntsID = 3 ORDER BY FCMsrPntID DESC.
                if (searchCondition == null)
                    cmd.CommandText = "SELECT FCMsrPntID FROM FormControlMeasurePnt ORDER BY FCMsrPntID";
                else
                    cmd.CommandText = "SELECT FCMsrPntID FROM FormControlMeasurePnt WHERE " + searchCondition + " ORDER BY FCMsrPntID";

                if (desc)
                    cmd.CommandText += " DESC";

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    // Column 0 is the only selected column, and it is read as int.
                    while (reader.Read())
                        list.Add((int)reader[0]);
                }
            }
            return list;
        }

		/// <summary>
        /// 統計資料。
        /// </summary>
        /// <param name="dbConnection">
        /// The database connection. 
        /// </param>
        /// <param name="searchCondition">
        /// The search condition.
        /// </param>
        public static int Count(DBConnection dbConnection, string searchCondition)
        {
            int count = 0;
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                // A null condition counts every row in the table.
                if (searchCondition == null)
                    cmd.CommandText = "SELECT COUNT(*) FROM FormControlMeasurePnt";
                else
                    cmd.CommandText = "SELECT COUNT(*) FROM FormControlMeasurePnt WHERE " + searchCondition;
                
                // COUNT(*) comes back as one scalar, which is cast to int.
                count = (int)cmd.ExecuteScalar();
            }
            return count;
        }

        #endregion

        #region AddToDB function
		/// <summary>
        /// 寫入單筆新增資料。
		/// 自動取得新產生的 AutoIncrement 欄位值。
        /// </summary>
        /// <param name="dbConnection">
        /// The database connection. 
        /// </param>
        public void AddToDB(DBConnection dbConnection)
        {
            // Wraps this object in a one-item list so single and batch inserts share one path,
            // including the exactly-one check and the key read-back.
            List<TblFormControlMeasurePnt> tblFormControlMeasurePntList = new List<TblFormControlMeasurePnt>(1);
            tblFormControlMeasurePntList.Add(this);
            AddToDB(dbConnection, tblFormControlMeasurePntList);
        }

		/// <summary>
        /// 寫入多筆新增資料 (請在 Transacted 上下文中執行，效能較好)。
        /// </summary>
        /// <param name="dbConnection">
        /// The database connection. 
        /// </param>
        /// <param name="list">
        /// The list.
        /// </param>
        public static void AddToDB(DBConnection dbConnection, List<TblFormControlMeasurePnt> list)
        {
            // One command is built and prepared once, then executed again with new parameter
            // values for each item in the list.
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;
                
                // The version picks the column name for the template value: TemplateID above 300,
                // otherwise XSectTypeID. The parameter declarations and value assignments below
                // repeat the same test and must stay in step with it.
                if (dbConnection.GetDatabaseVersion() > 300)
                {
                    // FCMsrPntID is left out of the column list because the database supplies it,
                    // and it is read back after each row.
                    cmd.CommandText = "INSERT INTO FormControlMeasurePnt (FCMsrPntsID, XSectionID, TargetPointID, UserCode, CumulativeDist, CLOffset, TSRawID, GPSRawID, ImpRawID, Note, BuildFormID, TemplateID, ControlDist, Attributes) VALUES (@FCMsrPntsID, @XSectionID, @TargetPointID, @UserCode, @CumulativeDist, @CLOffset, @TSRawID, @GPSRawID, @ImpRawID, @Note, @BuildFormID, @TemplateID, @ControlDist, @Attributes)";
                }
                else
                {
                    cmd.CommandText = "INSERT INTO FormControlMeasurePnt (FCMsrPntsID, XSectionID, TargetPointID, UserCode, CumulativeDist, CLOffset, TSRawID, GPSRawID, ImpRawID, Note, BuildFormID, XSectTypeID, ControlDist, Attributes) VALUES (@FCMsrPntsID, @XSectionID, @TargetPointID, @UserCode, @CumulativeDist, @CLOffset, @TSRawID, @GPSRawID, @ImpRawID, @Note, @BuildFormID, @XSectTypeID, @ControlDist, @Attributes)";
                }
                // Optional columns are declared nullable, and both string parameters are declared
                // with a size of 255.
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SqlCeParameter("@FCMsrPntsID", SqlDbType.Int));
                cmd.Parameters.Add(new SqlCeParameter("@XSectionID", SqlDbType.Int));
                cmd.Parameters["@XSectionID"].IsNullable = true;
                cmd.Parameters.Add(new SqlCeParameter("@TargetPointID", SqlDbType.Int));
                cmd.Parameters["@TargetPointID"].IsNullable = true;
                cmd.Parameters.Add(new SqlCeParameter("@UserCode", SqlDbType.NVarChar, 255));
                cmd.Parameters["@UserCode"].IsNullable = true;
                cmd.Parameters.Add(new SqlCeParameter("@CumulativeDist", SqlDbType.Float));
                cmd.Parameters.Add(new SqlCeParameter("@CLOffset", SqlDbType.Float));
                cmd.Parameters.Add(new SqlCeParameter("@TSRawID", SqlDbType.Int));
                cmd.Parameters["@TSRawID"].IsNullable = true;
                cmd.Parameters.Add(new SqlCeParameter("@GPSRawID", SqlDbType.Int));
                cmd.Parameters["@GPSRawID"].IsNullable = true;
                cmd.Parameters.Add(new SqlCeParameter("@ImpRawID", SqlDbType.Int));
                cmd.Parameters["@ImpRawID"].IsNullable = true;
                cmd.Parameters.Add(new SqlCeParameter("@Note", SqlDbType.NVarChar, 255));
                cmd.Parameters["@Note"].IsNullable = true;
                cmd.Parameters.Add(new SqlCeParameter("@BuildFormID", SqlDbType.Int));
                cmd.Parameters["@BuildFormID"].IsNullable = true;
                if (dbConnection.GetDatabaseVersion() > 300)
                {
                    cmd.Parameters.Add(new SqlCeParameter("@TemplateID", SqlDbType.Int));
                }
                else
                {
                    cmd.Parameters.Add(new SqlCeParameter("@XSectTypeID", SqlDbType.Int));
                }
                cmd.Parameters.Add(new SqlCeParameter("@ControlDist", SqlDbType.Float));
                cmd.Parameters.Add(new SqlCeParameter("@Attributes", SqlDbType.Int));
                cmd.Prepare();

                foreach (TblFormControlMeasurePnt tblFormControlMeasurePnt in list)
                {
                    // Each item must carry exactly one of TSRawID, GPSRawID or ImpRawID. For
                    // example, TSRawID 5 with the other two null passes, while all three null, or
                    // TSRawID 5 with GPSRawID 9, throws ArgumentOutOfRangeException. Items earlier
                    // in the list are already inserted by then and stay inserted unless the
                    // caller's transaction is rolled back.
                    if (tblFormControlMeasurePnt.TSRawID != null && tblFormControlMeasurePnt.GPSRawID == null && tblFormControlMeasurePnt.ImpRawID == null) { }
                    else if (tblFormControlMeasurePnt.TSRawID == null && tblFormControlMeasurePnt.GPSRawID != null && tblFormControlMeasurePnt.ImpRawID == null) { }
                    else if (tblFormControlMeasurePnt.TSRawID == null && tblFormControlMeasurePnt.GPSRawID == null && tblFormControlMeasurePnt.ImpRawID != null) { }
                    else throw new ArgumentOutOfRangeException();
                    cmd.Parameters["@FCMsrPntsID"].Value = tblFormControlMeasurePnt.fCMsrPntsIDField;
                    // A C# null is replaced by DBNull.Value, which ADO.NET sends as SQL NULL.
                    if (tblFormControlMeasurePnt.xSectionIDField != null) cmd.Parameters["@XSectionID"].Value = tblFormControlMeasurePnt.xSectionIDField;
                    else cmd.Parameters["@XSectionID"].Value = DBNull.Value;
                    if (tblFormControlMeasurePnt.targetPointIDField != null) cmd.Parameters["@TargetPointID"].Value = tblFormControlMeasurePnt.targetPointIDField;
                    else cmd.Parameters["@TargetPointID"].Value = DBNull.Value;
                    if (tblFormControlMeasurePnt.userCodeField != null) cmd.Parameters["@UserCode"].Value = tblFormControlMeasurePnt.userCodeField;
                    else cmd.Parameters["@UserCode"].Value = DBNull.Value;
                    cmd.Parameters["@CumulativeDist"].Value = tblFormControlMeasurePnt.cumulativeDistField;
                    cmd.Parameters["@CLOffset"].Value = tblFormControlMeasurePnt.cLOffsetField;
                    if (tblFormControlMeasurePnt.tSRawIDField != null) cmd.Parameters["@TSRawID"].Value = tblFormControlMeasurePnt.tSRawIDField;
                    else cmd.Parameters["@TSRawID"].Value = DBNull.Value;
                    if (tblFormControlMeasurePnt.gPSRawIDField != null) cmd.Parameters["@GPSRawID"].Value = tblFormControlMeasurePnt.gPSRawIDField;
                    else cmd.Parameters["@GPSRawID"].Value = DBNull.Value;
                    if (tblFormControlMeasurePnt.impRawIDField != null) cmd.Parameters["@ImpRawID"].Value = tblFormControlMeasurePnt.impRawIDField;
                    else cmd.Parameters["@ImpRawID"].Value = DBNull.Value;
                    if (tblFormControlMeasurePnt.noteField != null) cmd.Parameters["@Note"].Value = tblFormControlMeasurePnt.noteField;
                    else cmd.Parameters["@Note"].Value = DBNull.Value;
                    if (tblFormControlMeasurePnt.buildFormIDField != null) cmd.Parameters["@BuildFormID"].Value = tblFormControlMeasurePnt.buildFormIDField;
                    else cmd.Parameters["@BuildFormID"].Value = DBNull.Value;
                    // Same version test as the command text and the parameter declarations, so the
                    // value goes to the parameter that was actually added.
                    if (dbConnection.GetDatabaseVersion() > 300)
                    {
                        cmd.Parameters["@TemplateID"].Value = tblFormControlMeasurePnt.templateIDField;
                    }
                    else
                    {
                        cmd.Parameters["@XSectTypeID"].Value = tblFormControlMeasurePnt.templateIDField;
                    }
                    cmd.Parameters["@ControlDist"].Value = tblFormControlMeasurePnt.controlDistField;
                    cmd.Parameters["@Attributes"].Value = tblFormControlMeasurePnt.attributesField;
                    SqlCeCommandTool.ExecuteNonQuery(cmd);
                    // The new key is read back right after each insert and before the next one, so
                    // each item gets its own value.
                    tblFormControlMeasurePnt.fCMsrPntIDField = DBEngine.GetLastIndentity(dbConnection);
                    // The object now matches its stored row.
                    tblFormControlMeasurePnt.modifiedField = false;
                }
            }
        }

        #endregion
        #region UpdateToDB function
		/// <summary>
        /// 更新資料。
        /// </summary>
        /// <param name="dbConnection">
        /// The database connection. 
        /// </param>
        public void UpdateToDB(DBConnection dbConnection)
        {
            // An unmodified object skips everything, including the TSRawID, GPSRawID and ImpRawID
            // check, and writes nothing.
            if (modifiedField == true)
            {
                // Same exactly-one rule as AddToDB, checked before any command is built, so an
                // object that fails it changes no data.
                if (tSRawIDField != null && gPSRawIDField == null && impRawIDField == null) { }
                else if (tSRawIDField == null && gPSRawIDField != null && impRawIDField == null) { }
                else if (tSRawIDField == null && gPSRawIDField == null && impRawIDField != null) { }
                else throw new ArgumentOutOfRangeException();
                using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                        cmd.Transaction = dbConnection.Transaction;
                    
                    // Same version switch as AddToDB: above 300 the template value goes to
                    // TemplateID, otherwise to XSectTypeID.
                    if (dbConnection.GetDatabaseVersion() > 300)
                    {
                        // Every column is rewritten, not only the changed ones, and the row is
                        // found by FCMsrPntID.
                        cmd.CommandText = "UPDATE FormControlMeasurePnt SET FCMsrPntsID = @FCMsrPntsID, XSectionID = @XSectionID, TargetPointID = @TargetPointID, UserCode = @UserCode, CumulativeDist = @CumulativeDist, CLOffset = @CLOffset, TSRawID = @TSRawID, GPSRawID = @GPSRawID, ImpRawID = @ImpRawID, Note = @Note, BuildFormID = @BuildFormID, TemplateID = @TemplateID, ControlDist = @ControlDist, Attributes = @Attributes WHERE FCMsrPntID = @FCMsrPntID";
                    }
                    else
                    {
                        cmd.CommandText = "UPDATE FormControlMeasurePnt SET FCMsrPntsID = @FCMsrPntsID, XSectionID = @XSectionID, TargetPointID = @TargetPointID, UserCode = @UserCode, CumulativeDist = @CumulativeDist, CLOffset = @CLOffset, TSRawID = @TSRawID, GPSRawID = @GPSRawID, ImpRawID = @ImpRawID, Note = @Note, BuildFormID = @BuildFormID, XSectTypeID = @XSectTypeID, ControlDist = @ControlDist, Attributes = @Attributes WHERE FCMsrPntID = @FCMsrPntID";
                    }
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlCeParameter("@FCMsrPntID", SqlDbType.Int));
                    cmd.Parameters.Add(new SqlCeParameter("@FCMsrPntsID", SqlDbType.Int));
                    cmd.Parameters.Add(new SqlCeParameter("@XSectionID", SqlDbType.Int));
                    cmd.Parameters["@XSectionID"].IsNullable = true;
                    cmd.Parameters.Add(new SqlCeParameter("@TargetPointID", SqlDbType.Int));
                    cmd.Parameters["@TargetPointID"].IsNullable = true;
                    cmd.Parameters.Add(new SqlCeParameter("@UserCode", SqlDbType.NVarChar, 255));
                    cmd.Parameters["@UserCode"].IsNullable = true;
                    cmd.Parameters.Add(new SqlCeParameter("@CumulativeDist", SqlDbType.Float));
                    cmd.Parameters.Add(new SqlCeParameter("@CLOffset", SqlDbType.Float));
                    cmd.Parameters.Add(new SqlCeParameter("@TSRawID", SqlDbType.Int));
                    cmd.Parameters["@TSRawID"].IsNullable = true;
                    cmd.Parameters.Add(new SqlCeParameter("@GPSRawID", SqlDbType.Int));
                    cmd.Parameters["@GPSRawID"].IsNullable = true;
                    cmd.Parameters.Add(new SqlCeParameter("@ImpRawID", SqlDbType.Int));
                    cmd.Parameters["@ImpRawID"].IsNullable = true;
                    cmd.Parameters.Add(new SqlCeParameter("@Note", SqlDbType.NVarChar, 255));
                    cmd.Parameters["@Note"].IsNullable = true;
                    cmd.Parameters.Add(new SqlCeParameter("@BuildFormID", SqlDbType.Int));
                    cmd.Parameters["@BuildFormID"].IsNullable = true;
                    if (dbConnection.GetDatabaseVersion() > 300)
                    {
                        cmd.Parameters.Add(new SqlCeParameter("@TemplateID", SqlDbType.Int));
                    }
                    else
                    {
                        cmd.Parameters.Add(new SqlCeParameter("@XSectTypeID", SqlDbType.Int));
                    }
                    cmd.Parameters.Add(new SqlCeParameter("@ControlDist", SqlDbType.Float));
                    cmd.Parameters.Add(new SqlCeParameter("@Attributes", SqlDbType.Int));
                    cmd.Prepare();
                    // Unlike in AddToDB, the key is a parameter here, taken from fCMsrPntIDField.
                    cmd.Parameters["@FCMsrPntID"].Value = fCMsrPntIDField;
                    cmd.Parameters["@FCMsrPntsID"].Value = fCMsrPntsIDField;
                    if (xSectionIDField != null) cmd.Parameters["@XSectionID"].Value = xSectionIDField;
                    else cmd.Parameters["@XSectionID"].Value = DBNull.Value;
                    if (targetPointIDField != null) cmd.Parameters["@TargetPointID"].Value = targetPointIDField;
                    else cmd.Parameters["@TargetPointID"].Value = DBNull.Value;
                    if (userCodeField != null) cmd.Parameters["@UserCode"].Value = userCodeField;
                    else cmd.Parameters["@UserCode"].Value = DBNull.Value;
                    cmd.Parameters["@CumulativeDist"].Value = cumulativeDistField;
                    cmd.Parameters["@CLOffset"].Value = cLOffsetField;
                    if (tSRawIDField != null) cmd.Parameters["@TSRawID"].Value = tSRawIDField;
                    else cmd.Parameters["@TSRawID"].Value = DBNull.Value;
                    if (gPSRawIDField != null) cmd.Parameters["@GPSRawID"].Value = gPSRawIDField;
                    else cmd.Parameters["@GPSRawID"].Value = DBNull.Value;
                    if (impRawIDField != null) cmd.Parameters["@ImpRawID"].Value = impRawIDField;
                    else cmd.Parameters["@ImpRawID"].Value = DBNull.Value;
                    if (noteField != null) cmd.Parameters["@Note"].Value = noteField;
                    else cmd.Parameters["@Note"].Value = DBNull.Value;
                    if (buildFormIDField != null) cmd.Parameters["@BuildFormID"].Value = buildFormIDField;
                    else cmd.Parameters["@BuildFormID"].Value = DBNull.Value;
                    if (dbConnection.GetDatabaseVersion() > 300)
                    {
                        cmd.Parameters["@TemplateID"].Value = templateIDField;
                    }
                    else
                    {
                        cmd.Parameters["@XSectTypeID"].Value = templateIDField;
                    }
                    cmd.Parameters["@ControlDist"].Value = controlDistField;
                    cmd.Parameters["@Attributes"].Value = attributesField;
                    // If no row has this key, zero rows are affected and the flag stays set, so a
                    // later UpdateToDB tries again. An exception from the call also leaves the
                    // flag set.
                    if (SqlCeCommandTool.ExecuteNonQuery(cmd) > 0)
                    {
                        modifiedField = false;
                    }
                }
            }
        }

        #endregion
        #region DeleteFromDB function
		/// <summary>
        /// 刪除資料(本身)。
        /// </summary>
        /// <param name="dbConnection">
        /// The database connection. 
        /// </param>
        public bool DeleteFromDB(DBConnection dbConnection)
        {
            // Reuses the key-based delete, and the object keeps all its field values, including
            // the key.
            bool result = DeleteFromDB(dbConnection, fCMsrPntIDField);
            modifiedField = true; //如果刪除失敗或是刪除0筆，一律視為已被修改過。
            return result;
        }

		/// <summary>
        /// 刪除資料。
        /// </summary>
        /// <param name="dbConnection">
        /// The database connection. 
        /// </param>
        /// <param name="fCMsrPntID">
        /// The primary key 1. 
        /// </param>
        public static bool DeleteFromDB(DBConnection dbConnection, int fCMsrPntID)
        {
            int recordsAffected = 0;
            // Keys of 0 or below skip the query and report false; a new object that has not been
            // inserted has key 0.
            if (fCMsrPntID > 0)
            {
                using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                        cmd.Transaction = dbConnection.Transaction;

                    cmd.CommandText = "DELETE FROM FormControlMeasurePnt WHERE FCMsrPntID = " + fCMsrPntID.ToString();
                    recordsAffected = SqlCeCommandTool.ExecuteNonQuery(cmd);
                }
            }
            // True only when at least one row was deleted.
            return recordsAffected > 0;
        }

		/// <summary>
        /// 刪除符合條件的多筆資料。
        /// </summary>
        /// <param name="dbConnection">
        /// The database connection. 
        /// </param>
        /// <param name="searchCondition">
        /// The search condition.
        /// </param>
        public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
        {
            int recordsAffected = 0;
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                // A null condition deletes every row in the table. The returned value is the
                // number of rows removed.
                if (searchCondition == null)
                    cmd.CommandText = "DELETE FROM FormControlMeasurePnt";
                else
                    cmd.CommandText = "DELETE FROM FormControlMeasurePnt WHERE " + searchCondition;

                recordsAffected = SqlCeCommandTool.ExecuteNonQuery(cmd);
            }
            return recordsAffected;
        }

        #endregion
        #region private member variable
        /// <summary>
        /// Set by the setters on real changes and by the default constructor. Cleared by
        /// ReadFromDB, AddToDB and a successful UpdateToDB, and forced on by the instance
        /// DeleteFromDB.
        /// </summary>
        private bool modifiedField;
        /// <summary>
        /// Key of the stored row; 0 until the object is loaded or inserted.
        /// </summary>
        private int fCMsrPntIDField;
        private int fCMsrPntsIDField;
        private int? xSectionIDField;
        private int? targetPointIDField;
        private String userCodeField;
        private ObveDex.Mobile.Common.Distance cumulativeDistField;
        private ObveDex.Mobile.Common.Distance cLOffsetField;
        /// <summary>
        /// Together with gPSRawIDField and impRawIDField, exactly one may be non-null when writing.
        /// </summary>
        private int? tSRawIDField;
        private int? gPSRawIDField;
        private int? impRawIDField;
        private String noteField;
        private int? buildFormIDField;
        /// <summary>
        /// Written to TemplateID or XSectTypeID depending on the database version, and read from
        /// either.
        /// </summary>
        private int templateIDField;
        /// <summary>
        /// Read with a fallback to zero, unlike the other two distances, which must be readable.
        /// </summary>
        private ObveDex.Mobile.Common.Distance controlDistField;
        private int attributesField;
        #endregion
    }
}
