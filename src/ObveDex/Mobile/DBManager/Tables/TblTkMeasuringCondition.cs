/*
 * Holds one row of the TkMeasuringCondition table of a SQL Server Compact database and moves it
 * between memory and that table. Static readers build instances and fill them through the reader
 * overload of ReadFromDB, which clears the modified flag. Each property setter raises that flag
 * only when the value changes, and UpdateToDB writes the row back only while the flag is raised.
 * AddToDB inserts one or many instances through a single prepared command and copies the key the
 * database assigns back into each instance. Every command joins the connection's open transaction
 * when there is one, and the six Angle and Distance limits are written as NULL when they report no
 * value and read back as their DataEmpty value.
 */
namespace ObveDex.Mobile.DBManager.Tables
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlServerCe;

    using ObveDex.Mobile.Common;

    /// <summary>
    /// The database methods assign the backing fields directly rather than through the properties,
    /// so loading or inserting a row does not raise the modified flag. Only the property setters,
    /// the constructor and the instance DeleteFromDB raise it.
    /// </summary>
    internal class TblTkMeasuringCondition
    {
        #region メンバー変数

        /// <summary>
        /// Dirty flag read by UpdateToDB: true means the in-memory values may differ from the
        /// stored row. It starts true for a new instance and becomes false after a successful read,
        /// insert or update. It becomes true again when a setter changes a value or the row is
        /// deleted.
        /// </summary>
        private bool modifiedField; // 更新されたらTrue.　

        // メンバー名には必ず[Field]を付けてください
        // 管理しやすさのため、以下の順番に設定してください。
        // 列名、型、PK/FK、Nullable、規定値
        // Key: MsrCndID, int, PK , UNIQUE, NOT NULL, 規定値なし
        int msrCndIDField; // *

        // Key: StationID, int, , UNIQUE, NOT NULL, 規定値なし
        int stationIDField; // *

        // Key: SurveyType, tinyint, Value Constraint, UNIQUE, NOT NULL, Value Constraint : Value = 0 , Comment= 0:開放トラバース   1:単辺 ,2:結合トラバース
        TkSurveyType surveyTypeField; // *

        // Key: HTsuikai, int, , UNIQUE, NOT NULL
        int hTsuikaiField; // *

        // Key: VTsuikai, int, , UNIQUE, NOT NULL
        int vTsuikaiField; // *

        // Key: MsrSet, int, , UNIQUE, NOT NULL, 規定値なし
        int msrSetField; // *

        // Key: Dokutei, int, , UNIQUE, NOT NULL, 規定値なし
        int dokuteiField; // *

        // Key: StatusFlags, int, , UNIQUE, NOT NULL, 規定値なし
        int statusFlagsField; // *

        // Key: MaxBaikakusa, float(s), , UNIQUE, None Nullable, 規定値なし
        Angle maxBaikakusaField; // *

        // Key: MaxKansokusa, float(m), , UNIQUE, None Nullable, 規定値なし
        Angle maxKansokusaField; // *

        // Key: MaxJousuusa, float(m), , UNIQUE, None Nullable, 規定値なし
        Angle maxJousuusaField; // *

        // Key: MaxHKakusa, float(m), , UNIQUE, None Nullable, 規定値なし
        Angle maxHKakusaField; // *

        // Key: MaxSetnaiKakusa, float(m), , UNIQUE, None Nullable, 規定値なし
        Distance maxSetnaiKakusaField; // *

        // Key: MaxSetkanKakusa, float(m), , UNIQUE, None Nullable, 規定値なし
        Distance maxSetkanKakusaField; // *

        // Key: ExSettingsFlags, tinyint, , UNIQUE, NOT NULL, 規定値なし
        int exSettingsFlagsField; // *

        #endregion 

        #region アクセッサメソッド

        /// <summary>
        /// The setter is public, so callers can force the next UpdateToDB to write by setting it to
        /// true, or suppress the write by setting it to false.
        /// </summary>
        public bool Modified
        {
            get { return this.modifiedField; }
            set { this.modifiedField = value; }
        }

        /// <summary>
        /// プライマリーキー
        /// </summary>
        public int MsrCndID
        {
            get { return this.msrCndIDField; }
            // The setter is internal, so code outside this assembly can only read the key. AddToDB
            // overwrites it with the database-assigned identity whatever it held before.
            internal set
            {
                // Assigning the value already held leaves the flag untouched, so setting identical
                // data again does not cause a write. The same guard appears in every setter below.
                if (this.msrCndIDField != value)
                {
                    this.msrCndIDField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// 局ID
        /// </summary>
        public int StationID
        {
            get { return this.stationIDField; }
            set
            {
                if (this.stationIDField != value)
                {
                    this.stationIDField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// 測量方法
        /// </summary>
        public TkSurveyType SurveyType
        {
            get { return this.surveyTypeField; }
            set
            {
                if (this.surveyTypeField != value)
                {
                    this.surveyTypeField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// 水平追加回数
        /// </summary>
        public int HTsuikai
        {
            get { return this.hTsuikaiField; }
            set
            {
                if (this.hTsuikaiField != value)
                {
                    this.hTsuikaiField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// 鉛直追加回数
        /// </summary>
        public int VTsuikai
        {
            get { return this.vTsuikaiField; }
            set
            {
                if (this.vTsuikaiField != value)
                {
                    this.vTsuikaiField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// 測定セット数回
        /// </summary>
        public int MsrSet
        {
            get { return this.msrSetField; }
            set
            {
                if (this.msrSetField != value)
                {
                    this.msrSetField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// 高低角補正機能
        /// </summary>
        public int Dokutei
        {
            get { return this.dokuteiField; }
            set
            {
                if (this.dokuteiField != value)
                {
                    this.dokuteiField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// ステータスフラグ
        /// </summary>
        public int StatusFlags
        {
            get { return this.statusFlagsField; }
            set
            {
                if (this.statusFlagsField != value)
                {
                    this.statusFlagsField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// 最大倍角差
        /// </summary>
        public Angle MaxBaikakusa
        {
            get { return this.maxBaikakusaField; }
            set
            {
                // For the Angle and Distance properties the test uses the != operator of those
                // types. Whether two values count as different, including two empty values, is
                // decided by that operator.
                if (this.maxBaikakusaField != value)
                {
                    this.maxBaikakusaField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// 最大観測差
        /// </summary>
        public Angle MaxKansokusa
        {
            get { return this.maxKansokusaField; }
            set
            {
                if (this.maxKansokusaField != value)
                {
                    this.maxKansokusaField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// 最大定数差
        /// </summary>
        public Angle MaxJousuusa
        {
            get { return this.maxJousuusaField; }
            set
            {
                if (this.maxJousuusaField != value)
                {
                    this.maxJousuusaField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// 最大比高較差
        /// </summary>
        public Angle MaxHKakusa
        {
            get { return this.maxHKakusaField; }
            set
            {
                if (this.maxHKakusaField != value)
                {
                    this.maxHKakusaField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// 最大セット内較差
        /// </summary>
        public Distance MaxSetnaiKakusa
        {
            get { return this.maxSetnaiKakusaField; }
            set
            {
                if (this.maxSetnaiKakusaField != value)
                {
                    this.maxSetnaiKakusaField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// 最大セット間較差
        /// </summary>
        public Distance MaxSetkanKakusa
        {
            get { return this.maxSetkanKakusaField; }
            set
            {
                if (this.maxSetkanKakusaField != value)
                {
                    this.maxSetkanKakusaField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// 拡張設定フラグ
        /// </summary>
        public int ExSettingsFlags
        {
            get { return this.exSettingsFlagsField; }
            set
            {
                if (this.exSettingsFlagsField != value)
                {
                    this.exSettingsFlagsField = value;
                    this.modifiedField = true;
                }
            }
        }

        #endregion

        #region 自動生成関数
        /// <summary>
        /// Builds a row that does not yet exist in the database. MsrCndID stays 0 until AddToDB
        /// assigns the identity, SurveyType is Traverse, the integer columns are 0 and the six
        /// limits are empty, which the insert writes as NULL.
        /// </summary>
        public TblTkMeasuringCondition()
        {
            this.msrCndIDField = 0;
            this.stationIDField = 0;
            this.surveyTypeField = TkSurveyType.Traverse;
            this.hTsuikaiField = 0;
            this.vTsuikaiField = 0;
            this.msrSetField = 0;
            this.dokuteiField = 0;
            this.statusFlagsField = 0;
            this.maxBaikakusaField = Angle.DataEmpty;
            this.maxKansokusaField = Angle.DataEmpty;
            this.maxJousuusaField = Angle.DataEmpty;
            this.maxHKakusaField = Angle.DataEmpty;
            this.maxSetnaiKakusaField = Distance.DataEmpty;
            this.maxSetkanKakusaField = Distance.DataEmpty;
            this.exSettingsFlagsField = 0;
            // A new instance counts as unsaved. If UpdateToDB is called before AddToDB, it sends
            // an UPDATE for MsrCndID 0; when no row has that key the affected count is 0 and the
            // flag stays set.
            this.modifiedField = true;
        }

        /// <summary>
        /// Copies the current row of a reader that is already positioned, matching columns by name,
        /// so the SELECT must return every column listed here. The reader is neither advanced nor
        /// closed; that is left to the caller.
        /// </summary>
        internal void ReadFromDB(SqlCeDataReader reader)
        {
            // The integer columns are unboxed directly, so a NULL in any of them throws
            // InvalidCastException instead of becoming 0. Only the six limit columns below are
            // checked for DBNull.
            this.msrCndIDField = (int)reader["MsrCndID"];
            this.stationIDField = (int)reader["StationID"];
            this.surveyTypeField = (TkSurveyType)reader["SurveyType"];
            this.hTsuikaiField = (int)reader["HTsuikai"];
            this.vTsuikaiField = (int)reader["VTsuikai"];
            this.msrSetField = (int)reader["MsrSet"];
            this.dokuteiField = (int)reader["Dokutei"];
            this.statusFlagsField = (int)reader["StatusFlags"];
            // A NULL column becomes the double value of Angle.DataEmpty, while a stored number is
            // unboxed as double. Either result goes through the explicit conversion from double to
            // Angle. The next five lines follow the same pattern, using Distance for the last two.
            this.maxBaikakusaField = (Angle)(reader["MaxBaikakusa"] == DBNull.Value ? (double)Angle.DataEmpty : (double)reader["MaxBaikakusa"]);
            this.maxKansokusaField = (Angle)(reader["MaxKansokusa"] == DBNull.Value ? (double)Angle.DataEmpty : (double)reader["MaxKansokusa"]);
            this.maxJousuusaField = (Angle)(reader["MaxJousuusa"] == DBNull.Value ? (double)Angle.DataEmpty : (double)reader["MaxJousuusa"]);
            this.maxHKakusaField = (Angle)(reader["MaxHKakusa"] == DBNull.Value ? (double)Angle.DataEmpty : (double)reader["MaxHKakusa"]);
            this.maxSetnaiKakusaField = (Distance)(reader["MaxSetnaiKakusa"] == DBNull.Value ? (double)Distance.DataEmpty : (double)reader["MaxSetnaiKakusa"]);
            this.maxSetkanKakusaField = (Distance)(reader["MaxSetkanKakusa"] == DBNull.Value ? (double)Distance.DataEmpty : (double)reader["MaxSetkanKakusa"]);
            this.exSettingsFlagsField = (int)reader["ExSettingsFlags"];

            // Cleared last, once every field is loaded, because the instance now matches the
            // stored row.
            this.modifiedField = false;
        }

        /// <summary>
        /// Looks up one row by primary key and returns null when none exists. The key is an int, so
        /// only its digits reach the SQL: 42 gives "SELECT * FROM TkMeasuringCondition WHERE
        /// MsrCndID = 42".
        /// </summary>
        public static TblTkMeasuringCondition ReadFromDB(DBConnection dbConnection, int msrCndID)
        {
            TblTkMeasuringCondition item = null;
            // The using block disposes the command, and the nested one disposes the reader, even
            // if reading throws.
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                // Attaching the open transaction runs the query inside it, so it sees rows
                // inserted or changed earlier in that transaction. Without a transaction the
                // command runs on the bare connection. Every method below repeats this step.
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }

                command.CommandText = "SELECT * FROM TkMeasuringCondition WHERE MsrCndID = " + msrCndID;
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    // Only the first row is read, because MsrCndID is the key and at most one row
                    // can match.
                    if (reader.Read())
                    {
                        item = new TblTkMeasuringCondition();
                        item.ReadFromDB(reader);
                    }
                }
            }

            return item;
        }

        /// <summary>
        /// Returns every row that matches searchCondition, sorted by orderCondition. Both arguments
        /// are SQL fragments pasted after WHERE and ORDER BY, so they must use the table's column
        /// names. A null condition selects all rows, a null order leaves the order to the database,
        /// and no match gives an empty list.
        /// </summary>
        public static List<TblTkMeasuringCondition> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
        {
            List<TblTkMeasuringCondition> list = new List<TblTkMeasuringCondition>();
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }

                if (searchCondition == null)
                {
                    command.CommandText = "SELECT * FROM TkMeasuringCondition";
                }
                else
                {
                    // The WHERE clause is built first so that the ORDER BY clause below can be
                    // appended after it in either branch.
                    command.CommandText = "SELECT * FROM TkMeasuringCondition WHERE " + searchCondition;
                }

                if (orderCondition != null)
                {
                    // For example, "StationID = 3" and "MsrCndID DESC" produce "SELECT * FROM
                    // TkMeasuringCondition WHERE StationID = 3 ORDER BY MsrCndID DESC".
                    command.CommandText = command.CommandText + " ORDER BY " + orderCondition;
                }

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    while (reader.Read())
                    {
                        // Each row gets its own new instance, filled by the reader overload, so
                        // every returned item starts unmodified.
                        TblTkMeasuringCondition item = new TblTkMeasuringCondition();
                        item.ReadFromDB(reader);
                        list.Add(item);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// プライマリキーのリストを取得する。ソート順はMsrCndID 昇順
        /// </summary>
        /// <param name="dbConnection">データベース。</param>
        /// <param name="searchCondition">SQL文の条件部。</param>
        /// <param name="desc">降順ならばTrue。</param>
        public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
        {
            // Reads only the key column, which is cheaper than SearchDB when the caller needs just
            // the keys.
            List<int> list = new List<int>();
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }

                if (searchCondition == null)
                {
                    command.CommandText = "SELECT MsrCndID FROM TkMeasuringCondition ORDER BY MsrCndID";
                }
                else
                {
                    // For example, "StationID = 3" gives "SELECT MsrCndID FROM
                    // TkMeasuringCondition WHERE StationID = 3 ORDER BY MsrCndID".
                    command.CommandText = "SELECT MsrCndID FROM TkMeasuringCondition WHERE " + searchCondition + " ORDER BY MsrCndID";
                }

                if (desc)
                {
                    // DESC is appended as text. It lands right after the ORDER BY clause because
                    // both branches above end with that clause, turning ascending order into
                    // "ORDER BY MsrCndID DESC".
                    command.CommandText += " DESC";
                }

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    while (reader.Read())
                    {
                        // reader[0] is the only selected column, MsrCndID, unboxed as int.
                        list.Add((int)reader[0]);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Counts the rows matching searchCondition, or all rows when it is null, without loading
        /// them into instances.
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
                    command.CommandText = "SELECT COUNT(*) FROM TkMeasuringCondition";
                }
                else
                {
                    command.CommandText = "SELECT COUNT(*) FROM TkMeasuringCondition WHERE " + searchCondition;
                }

                // ExecuteScalar returns the single COUNT(*) value as an object, which is unboxed
                // as int here.
                count = (int)command.ExecuteScalar();
            }
            return count;
        }

        /// <summary>
        /// データベースに登録する。
        /// </summary>
        /// <param name="dbConnection">データベース。</param>
        public void AddToDB(DBConnection dbConnection)
        {
            // Wraps this instance in a one-element list so that single and batch inserts share one
            // code path. On return this instance holds its new MsrCndID and is unmodified.
            List<TblTkMeasuringCondition> list = new List<TblTkMeasuringCondition>(1);
            list.Add(this);
            AddToDB(dbConnection, list);
        }

        /// <summary>
        /// データベースにリストをまとめて登録する。
        /// </summary>
        /// <param name="dbConnection">データベース。</param>
        /// <param name="list">追加するリスト。</param>
        public static void AddToDB(DBConnection dbConnection, List<TblTkMeasuringCondition> list)
        {
            // Inserts the items in list order through one command. Its text and parameters are
            // built and prepared once, and only the values change for each item. An empty list
            // prepares the command but inserts nothing.
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }

                // MsrCndID is left out of the column list because the database generates it; it is
                // read back after each insert.
                command.CommandText = "INSERT INTO TkMeasuringCondition" +
                                    " (StationID," +
                                    " SurveyType," +
                                    " HTsuikai," +
                                    " VTsuikai," +
                                    " MsrSet," +
                                    " Dokutei," +
                                    " StatusFlags," +
                                    " MaxBaikakusa," +
                                    " MaxKansokusa," +
                                    " MaxJousuusa," +
                                    " MaxHKakusa," +
                                    " MaxSetnaiKakusa," +
                                    " MaxSetkanKakusa," +
                                    " ExSettingsFlags)" +
                                    " VALUES" +
                                    " (@StationID," +
                                    " @SurveyType," +
                                    " @HTsuikai," +
                                    " @VTsuikai," +
                                    " @MsrSet," +
                                    " @Dokutei," +
                                    " @StatusFlags," +
                                    " @MaxBaikakusa," +
                                    " @MaxKansokusa," +
                                    " @MaxJousuusa," +
                                    " @MaxHKakusa," +
                                    " @MaxSetnaiKakusa," +
                                    " @MaxSetkanKakusa," +
                                    " @ExSettingsFlags)";
                // The parameter objects are created once, before Prepare, and every item reuses
                // them. Each pass of the loop must therefore set all fourteen values, or the
                // previous item's value would stay in place.
                command.Parameters.Clear();
                command.Parameters.Add(new SqlCeParameter("@StationID", SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@SurveyType", SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@HTsuikai", SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@VTsuikai", SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@MsrSet", SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@Dokutei", SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@StatusFlags", SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@MaxBaikakusa", SqlDbType.Float));
                // IsNullable lets each limit parameter carry DBNull when that limit is empty.
                command.Parameters["@MaxBaikakusa"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@MaxKansokusa", SqlDbType.Float));
                command.Parameters["@MaxKansokusa"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@MaxJousuusa", SqlDbType.Float));
                command.Parameters["@MaxJousuusa"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@MaxHKakusa", SqlDbType.Float));
                command.Parameters["@MaxHKakusa"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@MaxSetnaiKakusa", SqlDbType.Float));
                command.Parameters["@MaxSetnaiKakusa"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@MaxSetkanKakusa", SqlDbType.Float));
                command.Parameters["@MaxSetkanKakusa"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@ExSettingsFlags", SqlDbType.Int));
                // The command is prepared once, before the loop, and then executed once for each
                // item.
                command.Prepare();

                foreach (TblTkMeasuringCondition item in list)
                {
                    command.Parameters["@StationID"].Value = item.stationIDField;
                    // The enum value goes into a parameter declared as Int.
                    command.Parameters["@SurveyType"].Value = item.surveyTypeField;
                    command.Parameters["@HTsuikai"].Value = item.hTsuikaiField;
                    command.Parameters["@VTsuikai"].Value = item.vTsuikaiField;
                    command.Parameters["@MsrSet"].Value = item.msrSetField;
                    command.Parameters["@Dokutei"].Value = item.dokuteiField;
                    command.Parameters["@StatusFlags"].Value = item.statusFlagsField;
                    // A limit with no value is stored as NULL instead of its in-memory empty
                    // value, and ReadFromDB turns that NULL back into DataEmpty. The same choice
                    // is made for each of the six limits.
                    if (item.maxBaikakusaField.HasValue)
                    {
                        command.Parameters["@MaxBaikakusa"].Value = item.maxBaikakusaField;
                    }
                    else
                    {
                        command.Parameters["@MaxBaikakusa"].Value = DBNull.Value;
                    }

                    if (item.maxKansokusaField.HasValue)
                    {
                        command.Parameters["@MaxKansokusa"].Value = item.maxKansokusaField;
                    }
                    else
                    {
                        command.Parameters["@MaxKansokusa"].Value = DBNull.Value;
                    }

                    if (item.maxJousuusaField.HasValue)
                    {
                        command.Parameters["@MaxJousuusa"].Value = item.maxJousuusaField;
                    }
                    else
                    {
                        command.Parameters["@MaxJousuusa"].Value = DBNull.Value;
                    }

                    if (item.maxHKakusaField.HasValue)
                    {
                        command.Parameters["@MaxHKakusa"].Value = item.maxHKakusaField;
                    }
                    else
                    {
                        command.Parameters["@MaxHKakusa"].Value = DBNull.Value;
                    }

                    if (item.maxSetnaiKakusaField.HasValue)
                    {
                        command.Parameters["@MaxSetnaiKakusa"].Value = item.maxSetnaiKakusaField;
                    }
                    else
                    {
                        command.Parameters["@MaxSetnaiKakusa"].Value = DBNull.Value;
                    }

                    if (item.maxSetkanKakusaField.HasValue)
                    {
                        command.Parameters["@MaxSetkanKakusa"].Value = item.maxSetkanKakusaField;
                    }
                    else
                    {
                        command.Parameters["@MaxSetkanKakusa"].Value = DBNull.Value;
                    }

                    command.Parameters["@ExSettingsFlags"].Value = item.exSettingsFlagsField;
                    // Rows are inserted one at a time. If an insert throws, the earlier items are
                    // already inserted and carry their new keys; undoing them is left to the
                    // caller's transaction.
                    SqlCeCommandTool.ExecuteNonQuery(command);
                    // The identity is fetched right after this item's own insert and before the
                    // next one, so each item receives the key of its own row.
                    item.msrCndIDField = DBEngine.GetLastIndentity(dbConnection);
                    // The item now matches its stored row, so a following UpdateToDB does nothing
                    // until a property changes.
                    item.modifiedField = false;
                }
            }
        }

        /// <summary>
        /// データベースを更新する。
        /// </summary>
        /// <param name="dbConnection">データベース。</param>
        public void UpdateToDB(DBConnection dbConnection)
        {
            // Skips all database work when nothing has changed since the last read, insert or
            // update.
            if (this.modifiedField)
            {
                using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        command.Transaction = dbConnection.Transaction;
                    }

                    // Every column except the key is written, not only the ones that changed. The
                    // row is found by the MsrCndID this instance holds.
                    command.CommandText = "UPDATE TkMeasuringCondition SET" +
                                        " StationID = @StationID," +
                                        " SurveyType = @SurveyType," +
                                        " HTsuikai = @HTsuikai," +
                                        " VTsuikai = @VTsuikai," +
                                        " MsrSet = @MsrSet," +
                                        " Dokutei = @Dokutei," +
                                        " StatusFlags = @StatusFlags," +
                                        " MaxBaikakusa = @MaxBaikakusa," +
                                        " MaxKansokusa = @MaxKansokusa," +
                                        " MaxJousuusa = @MaxJousuusa," +
                                        " MaxHKakusa = @MaxHKakusa," +
                                        " MaxSetnaiKakusa = @MaxSetnaiKakusa," +
                                        " MaxSetkanKakusa = @MaxSetkanKakusa," +
                                        " ExSettingsFlags = @ExSettingsFlags" +
                                        " WHERE MsrCndID = @MsrCndID";
                    command.Parameters.Clear();
                    command.Parameters.Add(new SqlCeParameter("@MsrCndID", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@StationID", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@SurveyType", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@HTsuikai", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@VTsuikai", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@MsrSet", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@Dokutei", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@StatusFlags", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@MaxBaikakusa", SqlDbType.Float));
                    command.Parameters["@MaxBaikakusa"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@MaxKansokusa", SqlDbType.Float));
                    command.Parameters["@MaxKansokusa"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@MaxJousuusa", SqlDbType.Float));
                    command.Parameters["@MaxJousuusa"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@MaxHKakusa", SqlDbType.Float));
                    command.Parameters["@MaxHKakusa"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@MaxSetnaiKakusa", SqlDbType.Float));
                    command.Parameters["@MaxSetnaiKakusa"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@MaxSetkanKakusa", SqlDbType.Float));
                    command.Parameters["@MaxSetkanKakusa"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@ExSettingsFlags", SqlDbType.Int));
                    command.Prepare();
                    // Values are assigned after Prepare. The six limits below get the same DBNull
                    // handling as in the insert.
                    command.Parameters["@MsrCndID"].Value = this.msrCndIDField;
                    command.Parameters["@StationID"].Value = this.stationIDField;
                    command.Parameters["@SurveyType"].Value = this.surveyTypeField;
                    command.Parameters["@HTsuikai"].Value = this.hTsuikaiField;
                    command.Parameters["@VTsuikai"].Value = this.vTsuikaiField;
                    command.Parameters["@MsrSet"].Value = this.msrSetField;
                    command.Parameters["@Dokutei"].Value = this.dokuteiField;
                    command.Parameters["@StatusFlags"].Value = this.statusFlagsField;
                    if (this.maxBaikakusaField.HasValue)
                    {
                        command.Parameters["@MaxBaikakusa"].Value = this.maxBaikakusaField;
                    }
                    else
                    {
                        command.Parameters["@MaxBaikakusa"].Value = DBNull.Value;
                    }

                    if (this.maxKansokusaField.HasValue)
                    {
                        command.Parameters["@MaxKansokusa"].Value = this.maxKansokusaField;
                    }
                    else
                    {
                        command.Parameters["@MaxKansokusa"].Value = DBNull.Value;
                    }

                    if (this.maxJousuusaField.HasValue)
                    {
                        command.Parameters["@MaxJousuusa"].Value = this.maxJousuusaField;
                    }
                    else
                    {
                        command.Parameters["@MaxJousuusa"].Value = DBNull.Value;
                    }

                    if (this.maxHKakusaField.HasValue)
                    {
                        command.Parameters["@MaxHKakusa"].Value = this.maxHKakusaField;
                    }
                    else
                    {
                        command.Parameters["@MaxHKakusa"].Value = DBNull.Value;
                    }

                    if (this.maxSetnaiKakusaField.HasValue)
                    {
                        command.Parameters["@MaxSetnaiKakusa"].Value = this.maxSetnaiKakusaField;
                    }
                    else
                    {
                        command.Parameters["@MaxSetnaiKakusa"].Value = DBNull.Value;
                    }

                    if (this.maxSetkanKakusaField.HasValue)
                    {
                        command.Parameters["@MaxSetkanKakusa"].Value = this.maxSetkanKakusaField;
                    }
                    else
                    {
                        command.Parameters["@MaxSetkanKakusa"].Value = DBNull.Value;
                    }

                    command.Parameters["@ExSettingsFlags"].Value = this.exSettingsFlagsField;

                    // The flag is cleared only when at least one row was updated. If no row has
                    // this MsrCndID, for example because it was deleted or never inserted, nothing
                    // is written and the instance stays modified.
                    if (SqlCeCommandTool.ExecuteNonQuery(command) > 0)
                    {
                        this.modifiedField = false;
                    }
                }
            }
        }

        /// <summary>
        /// コードをデータベースから削除する。
        /// </summary>
        /// <param name="dbConnection">データベース。</param>
        public bool DeleteFromDB(DBConnection dbConnection)
        {
            // The instance keeps all its fields, including the old MsrCndID, after its row is
            // removed.
            bool result = DeleteFromDB(dbConnection, this.msrCndIDField);
            // Set to true whether or not a row was deleted, because the instance no longer matches
            // a stored row. A later UpdateToDB would target the old key.
            this.modifiedField = true;

            return result;
        }

        /// <summary>
        /// Deletes by key and reports whether any row was removed. A key of 0 or below returns
        /// false without touching the database, which covers a new instance that was never
        /// inserted.
        /// </summary>
        public static bool DeleteFromDB(DBConnection dbConnection, int msrCndID)
        {
            int result = 0;
            if (msrCndID > 0)
            {
                using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        command.Transaction = dbConnection.Transaction;
                    }

                    command.CommandText = "DELETE FROM TkMeasuringCondition WHERE MsrCndID = " + msrCndID;
                    result = SqlCeCommandTool.ExecuteNonQuery(command);
                }
            }

            // True when at least one row was deleted; false when no row had that key or the key
            // was not positive.
            return result > 0;
        }

        /// <summary>
        /// Deletes all rows matching searchCondition and returns how many were removed. A null
        /// condition deletes every row of the table.
        /// </summary>
        public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
        {
            int result = 0;
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }

                if (searchCondition == null)
                {
                    command.CommandText = "DELETE FROM TkMeasuringCondition";
                }
                else
                {
                    command.CommandText = "DELETE FROM TkMeasuringCondition WHERE " + searchCondition;
                }

                // The returned number is the affected-row count from the helper, and it is 0 when
                // nothing matched.
                result = SqlCeCommandTool.ExecuteNonQuery(command);
            }

            return result;
        }
        #endregion

    }
}
