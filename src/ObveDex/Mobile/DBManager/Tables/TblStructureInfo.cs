/*
 * Reads and writes the StructureInfo table over SQL Server Compact, with one object per row.
 * Setters raise a dirty flag only on a real change. Reading and inserting clear the flag, and
 * UpdateToDB writes only dirty objects, clearing the flag once a row was updated. The static
 * methods build the SQL, attach the connection's open transaction when present, and either fill
 * objects through the instance ReadFromDB(reader) or delete rows. Inserting does not read back the
 * generated StructureInfoID, so an object's key stays as it was until it is set or the row is read
 * again.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// 構造物基本情報テーブル
    /// </summary>
    internal class TblStructureInfo
    {
        /// <summary>
        /// Dirty flag. UpdateToDB writes only while it is true.
        /// </summary>
        private bool modifiedField;
        /// <summary>
        /// The key used by UpdateToDB and the ID-based DeleteFromDB. Its setter is public and marks
        /// the object dirty on a change.
        /// </summary>
        private Int32 structureInfoIDField;
        private String structureTypeField;
        private String workNameField;
        private String companyNameField;
        /// <summary>
        /// Stored in an Int column and bound as an Int parameter.
        /// </summary>
        private StationType stationTypeField;

        public bool Modified
        {
            get { return modifiedField; }
            set { modifiedField = value; }
        }
        public Int32 StructureInfoID
        {
            get { return structureInfoIDField; }
            set
            {
                // Assigning an equal value keeps the object clean.
                if (structureInfoIDField != value)
                {
                    structureInfoIDField = value;
                    modifiedField = true;
                }
            }
        }
        public String StructureType
        {
            get { return structureTypeField; }
            set
            {
                if (structureTypeField != value)
                {
                    structureTypeField = value;
                    modifiedField = true;
                }
            }
        }
        public String WorkName
        {
            get { return workNameField; }
            set
            {
                if (workNameField != value)
                {
                    workNameField = value;
                    modifiedField = true;
                }
            }
        }
        public String CompanyName
        {
            get { return companyNameField; }
            set
            {
                if (companyNameField != value)
                {
                    companyNameField = value;
                    modifiedField = true;
                }
            }
        }

        public StationType StationType
        {
            get { return stationTypeField; }
            set
            {
                if (stationTypeField != value)
                {
                    stationTypeField = value;
                    modifiedField = true;
                }
            }
        }
        /// <summary>
        /// 構造物設定情報を新規作成します。
        /// </summary>
        public TblStructureInfo()
        {
            // A new object has key 0, empty strings rather than null, and StationType.NO, and it
            // starts dirty.
            this.structureInfoIDField = 0;
            this.structureTypeField = string.Empty;
            this.workNameField = string.Empty;
            this.companyNameField = string.Empty;
            this.stationTypeField = StationType.NO;
            this.modifiedField = true;
        }
        /// <summary>
        /// SQLServerCEから構造物設定情報を読み込みます
        /// </summary>
        /// <param name="reader">データリーダ</param>
        internal void ReadFromDB(SqlCeDataReader reader)
        {
            // Every column is unboxed directly with no DBNull mapping, so a null in any of them
            // throws InvalidCastException.
            this.structureInfoIDField = (Int32)reader["StructureInfoID"];
            this.structureTypeField = (String)reader["StructureType"];
            this.workNameField = (String)reader["WorkName"];
            this.companyNameField = (String)reader["CompanyName"];
            // Unboxed straight into the enum, which works when the stored integer type matches the
            // enum's underlying type.
            this.stationTypeField = (StationType)reader["StationType"];
            this.modifiedField = false;
        }

        /// <summary>
        /// SQlServerCEから指定された構造物設定情報IDを読み込みます
        /// </summary>
        /// <param name="dbConnection">接続クラス</param>
        /// <param name="structureInfotID">構造物設定情報ID</param>
        /// <returns>構造物設定情報テーブルクラス</returns>
        public static TblStructureInfo ReadFromDB(DBConnection dbConnection, Int32 structureInfotID)
        {
            // Null when no row has this ID.
            TblStructureInfo data = null;
            using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    dbCommand.Transaction = dbConnection.Transaction;
                }
                dbCommand.CommandText = "SELECT * FROM StructureInfo" +
                                        " WHERE StructureInfoID = " + structureInfotID.ToString();
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(dbCommand))
                {
                    if (reader.Read())
                    {
                        data = new TblStructureInfo();
                        data.ReadFromDB(reader);
                    }
                }
            }
            return data;
        }
        /// <summary>
        /// SQlServerCEから構造物設定情報を読み込みます
        /// </summary>
        /// <param name="dbConnection">接続クラス</param>
        /// <returns>構造物設定情報テーブルクラス</returns>
        public static TblStructureInfo ReadFromDB(DBConnection dbConnection)
        {
            // Reads the first row of a query with no ORDER BY. With several rows, the database
            // decides which one comes first. Null when the table is empty.
            TblStructureInfo data = null;
            using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    dbCommand.Transaction = dbConnection.Transaction;
                }
                dbCommand.CommandText = "SELECT * FROM StructureInfo";
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(dbCommand))
                {
                    if (reader.Read())
                    {
                        data = new TblStructureInfo();
                        data.ReadFromDB(reader);
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// SQLServerCEに構造物設定情報データを登録します
        /// </summary>
        /// <param name="dbConnection">接続クラス</param>
        public void AddToDB(DBConnection dbConnection)
        {
            // Reuses the batch insert through a one-item list, which clears this object's dirty
            // flag.
            List<TblStructureInfo> list = new List<TblStructureInfo>(1);
            list.Add(this);
            AddToDB(dbConnection, list);
        }
        /// <summary>
        ///  SQLServerCEに構造物設定情報リストを登録します。
        /// </summary>
        /// <param name="dbConnection">接続クラス</param>
        /// <param name="list">構造物設定情報リスト</param>
        public static void AddToDB(DBConnection dbConnection, List<TblStructureInfo> list)
        {
            using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    dbCommand.Transaction = dbConnection.Transaction;
                }
                // StructureInfoID is left out, so the database supplies it.
                dbCommand.CommandText = "INSERT INTO StructureInfo (" +
                                        "StructureType, WorkName, CompanyName, StationType) VALUES (" +
                                        "@StructureType, @WorkName, @CompanyName, @StationType)";
                // Prepared once. The loop only rebinds the values for each object.
                dbCommand.Parameters.Clear();
                dbCommand.Parameters.Add(new SqlCeParameter("@StructureType", System.Data.SqlDbType.NVarChar, 255));
                dbCommand.Parameters.Add(new SqlCeParameter("@WorkName", System.Data.SqlDbType.NVarChar, 255));
                dbCommand.Parameters.Add(new SqlCeParameter("@CompanyName", System.Data.SqlDbType.NVarChar, 255));
                dbCommand.Parameters.Add(new SqlCeParameter("@StationType", System.Data.SqlDbType.Int));

                dbCommand.Prepare();

                foreach (TblStructureInfo data in list)
                {
                    dbCommand.Parameters["@StructureType"].Value = data.structureTypeField;
                    dbCommand.Parameters["@WorkName"].Value = data.workNameField;
                    dbCommand.Parameters["@CompanyName"].Value = data.companyNameField;
                    // The enum value is bound to the Int parameter.
                    dbCommand.Parameters["@StationType"].Value = data.stationTypeField;

                    SqlCeCommandTool.ExecuteNonQuery(dbCommand);
                    // Only the flag changes here. structureInfoIDField is not refreshed, so a new
                    // object still has key 0 after insert, and UpdateToDB or DeleteFromDB on it
                    // match no row.
                    data.modifiedField = false;
                }
            }
        }
        /// <summary>
        /// SQLServerCEの構造物設定情報データを更新します。
        /// </summary>
        /// <param name="dbConnection">接続クラス</param>
        public void UpdateToDB(DBConnection dbConnection)
        {
            // A clean object skips the database. A dirty one rewrites all four data columns.
            if (modifiedField == true)
            {
                using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        dbCommand.Transaction = dbConnection.Transaction;
                    }
                    dbCommand.CommandText = "UPDATE StructureInfo" +
                        " SET StructureType = @StructureType, WorkName = @WorkName" +
                        ", CompanyName = @CompanyName, StationType = @StationType" +
                        " WHERE StructureInfoID = @StructureInfoID";
                    dbCommand.Parameters.Clear();
                    dbCommand.Parameters.Add(new SqlCeParameter("@StructureInfoID", System.Data.SqlDbType.Int));
                    dbCommand.Parameters.Add(new SqlCeParameter("@StructureType", System.Data.SqlDbType.NVarChar, 255));
                    dbCommand.Parameters.Add(new SqlCeParameter("@WorkName", System.Data.SqlDbType.NVarChar, 255));
                    dbCommand.Parameters.Add(new SqlCeParameter("@CompanyName", System.Data.SqlDbType.NVarChar, 255));
                    dbCommand.Parameters.Add(new SqlCeParameter("@StationType", System.Data.SqlDbType.Int));
                    dbCommand.Prepare();

                    // With key 0, no row matches and nothing is updated.
                    dbCommand.Parameters["@StructureInfoID"].Value = this.structureInfoIDField;
                    dbCommand.Parameters["@StructureType"].Value = this.structureTypeField;
                    dbCommand.Parameters["@WorkName"].Value = this.workNameField;
                    dbCommand.Parameters["@CompanyName"].Value = this.companyNameField;
                    dbCommand.Parameters["@StationType"].Value = this.stationTypeField;
                    // The flag clears only when a row was updated, so a miss leaves the object
                    // dirty.
                    if (SqlCeCommandTool.ExecuteNonQuery(dbCommand) > 0)
                    {
                        modifiedField = false;
                    }
                }
            }
        }
        /// <summary>
        /// SQLServerCEから構造物設定情報テーブルを削除します。
        /// </summary>
        /// <param name="dbConnection">接続クラス</param>
        /// <returns>true:成功, false:失敗</returns>
        public bool DeleteFromDB(DBConnection dbConnection)
        {
            // The deleted object no longer matches a stored row, so it is marked dirty again.
            bool ret = DeleteFromDB(dbConnection, this.structureInfoIDField);
            modifiedField = true;
            return ret;
        }

        /// <summary>
        /// SQlServerCEから構造物設定情報を検索し、構造物設定情報テーブルを削除します。
        /// </summary>
        /// <param name="dbConnection">接続クラス</param>
        /// <param name="structureInfoID">構造物設定情報ID</param>
        /// <returns>true:成功, false:失敗</returns>
        public static bool DeleteFromDB(DBConnection dbConnection, Int32 structureInfoID)
        {
            Int32 ret = 0;

            // Keys of 0 or less skip the database and return false.
            if (structureInfoID > 0)
            {
                using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        dbCommand.Transaction = dbConnection.Transaction;
                    }
                    dbCommand.CommandText = "DELETE FROM StructureInfo WHERE StructureInfoID = " + structureInfoID.ToString();
                    ret = SqlCeCommandTool.ExecuteNonQuery(dbCommand);
                }
            }
            // True only when at least one row was removed.
            return (ret > 0);
        }

        /// <summary>
        /// SQlServerCEから構造物設定情報を検索し、構造物設定情報テーブルを削除します。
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
                    dbCommand.CommandText = "DELETE FROM StructureInfo";
                }
                else
                {
                    dbCommand.CommandText = "DELETE FROM StructureInfo WHERE " + searchCondition;
                }
                // The number of rows removed, or 0 when nothing matched.
                count = SqlCeCommandTool.ExecuteNonQuery(dbCommand);
            }
            return count;
        }
    }
}
