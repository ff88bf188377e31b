/*
 * Loads, saves and deletes intermediate points, each stored as three linked rows: a
 * point-name-control row, a Coordinate row, and an IntermediatePnt row whose IntermediatePntID
 * equals the coordinate's CoordID. Single reads follow that chain through three separate lookups,
 * while list reads use one joined query whose column list depends on the database version and
 * whose WHERE text comes from the filter helpers. Writes run inside a transaction and go in a
 * fixed order: point name control first so its PointID can be copied into the coordinate, then the
 * coordinate so its CoordID can become the intermediate point's ID, then the intermediate row.
 * Deletion first reads all matching rows, then removes each in its own transaction, either
 * clearing a point-type bit on the coordinate or deleting the coordinate and its point name.
 */
using System.Data.SqlServerCe;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager
{
    public class DbIntermediatePnt : DbCoordBase
    {
        /// <summary>
        /// The IntermediatePnt table row behind the properties below. Every constructor sets it,
        /// and ReadFromDB replaces it only when the whole chain of reads succeeds. AddToDB fills
        /// its IntermediatePntID from the coordinate's CoordID.
        /// </summary>
        private TblIntermediatePnt tblIntermediatePntField;

        #region ATTIRIBUTE

        /// <summary>
        /// 経過点ID
        /// </summary>
        public int IntermediatePntID
        {
            get { return this.tblIntermediatePntField.IntermediatePntID;}
            internal set { this.tblIntermediatePntField.IntermediatePntID = value;}

        }
        
        /// <summary>
        /// 水平ID
        /// </summary>
        public int HorizontalID
        {
            get { return this.tblIntermediatePntField.HorizontalID;}
            set { this.tblIntermediatePntField.HorizontalID = value;}
        }
        /// <summary>
        /// 累積距離
        /// </summary>
        public Distance CumulativeDist
        {
            get { return this.tblIntermediatePntField.CumulativeDist;}
            set { this.tblIntermediatePntField.CumulativeDist = value; }
        }
        /// <summary>
        /// 接線角
        /// </summary>
        public Angle TangentAngle
        {
            get { return this.tblIntermediatePntField.TangentAngle;}
            set { this.tblIntermediatePntField.TangentAngle = value; }
        }

        /// <summary>
        /// 計算で作成した情報を判断するための属性。
        /// </summary>
        public int Attributes
        {
            // Bit mask, as SearchDbByAttributes shows: it matches rows that have any of the
            // requested bits set. The bulk query selects this column only when the database
            // version is above 205.
            get { return tblIntermediatePntField.Attributes; }
            set { tblIntermediatePntField.Attributes = value; }
        }
        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public DbIntermediatePnt():base()
        {
            // Each public constructor starts with a new, empty intermediate row, so HorizontalID,
            // CumulativeDist and TangentAngle must be set before AddToDB.
            tblIntermediatePntField = new TblIntermediatePnt();
        }

        /// <summary>
        /// メンバ初期化コンストラクタ
        /// </summary>
        /// <param name="pointCtrl">点名制御情報ベース（基点のためのID）</param>
        public DbIntermediatePnt(DbPointNameControl pointCtrl):base(pointCtrl)
        {
            tblIntermediatePntField = new TblIntermediatePnt();
        }

        /// <summary>
        /// 変換コンストラクタ
        /// </summary>
        public DbIntermediatePnt(DbCoordBase coord):base(coord.dbPointCtrlField, coord.tblCoordinateField)
        {
            // Hands coord's point control and coordinate row to the base constructor, so an
            // existing coordinate can become an intermediate point. If that coordinate already has
            // a CoordID, AddToDB updates it instead of inserting a new row.
            tblIntermediatePntField = new TblIntermediatePnt();
        }
        #endregion

        #region INTERNAL CONSTRUCTOR

        /// <summary>
        /// メンバ初期化コンストラクタ
        /// </summary>
        internal DbIntermediatePnt(DbPointNameControl dbPointCtrl, TblCoordinate tblCoordinate,
                                   TblIntermediatePnt tblIntermediatePnt)
            : base(dbPointCtrl,tblCoordinate)
        {
            // Used by the search methods to wrap rows that have already been read, with no further
            // database access.
            this.tblIntermediatePntField = tblIntermediatePnt;
        }

        #endregion

        #region PUBLIC MENBER FUNCTION

        /// <summary>
        /// DBから読み込む
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="id">経過点ID</param>
        /// <returns>成功したらtrue</returns>
        public override bool ReadFromDB(DBConnection dbConnection, int id)
        {
            // Follows the link chain: the intermediate row by id, then the coordinate by the
            // intermediate ID (which equals CoordID), then the point control by the coordinate's
            // PointID. The three fields are assigned only after all three reads succeed, so on
            // false this object keeps its previous state.
            TblIntermediatePnt tblIntermediatePnt = TblIntermediatePnt.ReadFromDB(dbConnection, id);
            if (tblIntermediatePnt != null)
            {
                TblCoordinate tblCoordinate = TblCoordinate.ReadFromDB(dbConnection, tblIntermediatePnt.IntermediatePntID);
                if (tblCoordinate != null)
                {
                    DbPointNameControl dbPointCtrl = DbPointNameControl.SearchDB(dbConnection, tblCoordinate.PointID);
                    if (dbPointCtrl != null)
                    {
                        this.dbPointCtrlField = dbPointCtrl;
                        this.tblCoordinateField = tblCoordinate;
                        this.tblIntermediatePntField = tblIntermediatePnt;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// DBから読み込む
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="id">経過点ID</param>
        /// <returns>DB情報。読めなければ、null。</returns>
        public static DbIntermediatePnt SearchDB(DBConnection dbConnection, int id)
        {
            // Same three-step chain as ReadFromDB, but it builds a new object and returns null if
            // any step finds nothing.
            DbIntermediatePnt dbIntermediatePnt = null;
            TblIntermediatePnt tblIntermediatePnt = TblIntermediatePnt.ReadFromDB(dbConnection, id);
            if (tblIntermediatePnt != null)
            {
                TblCoordinate tblCoordinate = TblCoordinate.ReadFromDB(dbConnection, tblIntermediatePnt.IntermediatePntID);
                if (tblCoordinate != null)
                {
                    DbPointNameControl dbPointCtrl = DbPointNameControl.SearchDB(dbConnection, tblCoordinate.PointID);
                    if (dbPointCtrl != null)
                    {
                        dbIntermediatePnt = new DbIntermediatePnt(dbPointCtrl, tblCoordinate, tblIntermediatePnt);
                    }
                }
            }
            return dbIntermediatePnt;
        }
        #endregion

        #region INTERNAL STATIC MENBER FUNCTION

        /// <summary>
        /// 検索条件に該当する情報を読み込む
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="searchCondition">検索条件</param>
        /// <returns>DB情報リスト</returns>
        internal static List<DbIntermediatePnt> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            // Returns an empty list, not null, when nothing matches. The same method name with an
            // int argument is the single-row lookup above.
            List<DbIntermediatePnt> list = new List<DbIntermediatePnt>();

            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                // Puts the command in the transaction already open on the connection, so the
                // search works inside AddToDB or delete sequences.
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                if (searchCondition == null)
                {
                    // Databases at version 205 or lower get a column list without
                    // IntermediatePnt.Attributes, Coordinate.RecordedFunction and
                    // Coordinate.RecDate; newer ones select them too.
                    if (dbConnection.GetDatabaseVersion() <= 205)
                    {
                        cmd.CommandText = "SELECT IntermediatePnt.IntermediatePntID, IntermediatePnt.HorizontalID, IntermediatePnt.CumulativeDist, IntermediatePnt.TangentAngle, "
                            + "Coordinate.CoordID, Coordinate.PointID, Coordinate.N, Coordinate.E, Coordinate.Z, Coordinate.PointType, "
                            + "Coordinate.DataSource, Coordinate.Note, PointNameControl.PointName, PointNameControl.FCode "
                            + "FROM IntermediatePnt INNER JOIN (Coordinate INNER JOIN PointNameControl "
                            + "ON PointNameControl.PointID = Coordinate.PointID) ON Coordinate.CoordID = IntermediatePnt.IntermediatePntID";
                    }
                    else
                    {
                        cmd.CommandText = "SELECT IntermediatePnt.IntermediatePntID, IntermediatePnt.HorizontalID, IntermediatePnt.CumulativeDist, IntermediatePnt.TangentAngle, IntermediatePnt.Attributes, "
                            + "Coordinate.CoordID, Coordinate.PointID, Coordinate.N, Coordinate.E, Coordinate.Z, Coordinate.PointType, "
                            + "Coordinate.DataSource, Coordinate.RecordedFunction, Coordinate.Note, Coordinate.RecDate, PointNameControl.PointName, PointNameControl.FCode "
                            + "FROM IntermediatePnt INNER JOIN (Coordinate INNER JOIN PointNameControl "
                            + "ON PointNameControl.PointID = Coordinate.PointID) ON Coordinate.CoordID = IntermediatePnt.IntermediatePntID";
                    }
                }
                else
                {
                    // searchCondition is appended verbatim after WHERE. It can name any column of
                    // the three joined tables, but PointID must be qualified because both
                    // Coordinate and PointNameControl have it.
                    if (dbConnection.GetDatabaseVersion() <= 205)
                    {
                        cmd.CommandText = "SELECT IntermediatePnt.IntermediatePntID, IntermediatePnt.HorizontalID, IntermediatePnt.CumulativeDist, IntermediatePnt.TangentAngle, "
                            + "Coordinate.CoordID, Coordinate.PointID, Coordinate.N, Coordinate.E, Coordinate.Z, Coordinate.PointType, "
                            + "Coordinate.DataSource, Coordinate.Note, PointNameControl.PointName, PointNameControl.FCode "
                            + "FROM IntermediatePnt INNER JOIN (Coordinate INNER JOIN PointNameControl "
                            + "ON PointNameControl.PointID = Coordinate.PointID) ON Coordinate.CoordID = IntermediatePnt.IntermediatePntID "
                            + "WHERE " + searchCondition;
                    }
                    else
                    {
                        cmd.CommandText = "SELECT IntermediatePnt.IntermediatePntID, IntermediatePnt.HorizontalID, IntermediatePnt.CumulativeDist, IntermediatePnt.TangentAngle, IntermediatePnt.Attributes, "
                            + "Coordinate.CoordID, Coordinate.PointID, Coordinate.N, Coordinate.E, Coordinate.Z, Coordinate.PointType, "
                            + "Coordinate.DataSource, Coordinate.RecordedFunction, Coordinate.Note, Coordinate.RecDate, PointNameControl.PointName, PointNameControl.FCode "
                            + "FROM IntermediatePnt INNER JOIN (Coordinate INNER JOIN PointNameControl "
                            + "ON PointNameControl.PointID = Coordinate.PointID) ON Coordinate.CoordID = IntermediatePnt.IntermediatePntID "
                            + "WHERE " + searchCondition;
                    }
                }

                // Goes through SqlCeCommandTool, which retries a failed execution before it lets
                // the exception reach the caller.
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        // Each reader row fills all three table objects from the same joined
                        // record. The point-name row is wrapped in a new DbPointNameControl rather
                        // than looked up again.
                        TblPointNameControl tblPointNameControl = new TblPointNameControl();
                        tblPointNameControl.ReadFromDB(reader);
                        TblCoordinate tblCoordinate = new TblCoordinate();
                        tblCoordinate.ReadFromDB(reader);
                        TblIntermediatePnt tblIntermediatePnt = new TblIntermediatePnt();
                        tblIntermediatePnt.ReadFromDB(reader);
                        list.Add(new DbIntermediatePnt(new DbPointNameControl(tblPointNameControl), tblCoordinate, tblIntermediatePnt));
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 経過点リストを取得
        /// 水平IDに紐ずく情報を全て取得する。
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="horizontalID">水平線形</param>
        /// <returns>DB経過点情報リスト</returns>
        public static List<DbIntermediatePnt> GetIntermediatePntListFromDB(DBConnection dbConnection, int horizontalID)
        {
            // For example, horizontalID 3 gives the condition "HorizontalID = 3", which returns
            // every intermediate point of that alignment.
            return DbIntermediatePnt.SearchDB(dbConnection, "HorizontalID = " + horizontalID.ToString());
        }

        /// <summary>
        /// 対象名を含む情報を検索する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="horizontalID">水平線形ID</param>
        /// <param name="name">対象名</param>
        /// <returns>DB情報リスト</returns>
        public static List<DbIntermediatePnt> SearchDbByName(DBConnection dbConnection, int horizontalID, string name)
        {
            // The text from ConvertWildCard is placed directly after "PointName", so it must
            // supply the comparison operator as well as the value.
            return DbIntermediatePnt.SearchDB(dbConnection, "HorizontalID = " + horizontalID.ToString()
                    + " AND PointName" + DBEngine.ConvertWildCard(name));
        }

        /// <summary>
        /// 属性を含む情報を検索する。
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="horizontalID">水平線形ID</param>
        /// <param name="attribute">検索条件の属性値</param>
        public static List<DbIntermediatePnt> SearchDbByAttributes(DBConnection dbConnection, int horizontalID, int attribute)
        {
            // Example: horizontalID 3 and attribute 6 give "HorizontalID = 3 AND Attributes & 6 !=
            // 0". This matches rows with bit 2 or bit 4 set, and attribute 0 matches nothing.
            return DbIntermediatePnt.SearchDB(dbConnection, "HorizontalID = " + horizontalID.ToString()
                       + string.Format(" AND Attributes & {0} != 0", attribute));
        }

        /// <summary>
        /// 点IDを指定して情報を取得する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="horizontalID">水平線形ID</param>
        /// <param name="pointID">点ID</param>
        /// <returns>DB情報リスト</returns>
        public static List<DbIntermediatePnt> SearchDbByPointID(DBConnection dbConnection, int horizontalID, int pointID)
        {
            // Coordinate.PointID is qualified because PointNameControl in the same join also has a
            // PointID column.
            return DbIntermediatePnt.SearchDB(dbConnection, "HorizontalID = " + horizontalID.ToString()
                    + " AND Coordinate.PointID = " + pointID.ToString());
        }

        /// <summary>
        /// 測得方法を指定して情報を取得する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="dataSource">測得方法</param>
        /// <returns>DB情報リスト</returns>
        public static List<DbIntermediatePnt> SearchDbByDataSource(DBConnection dbConnection, DataSource dataSource)
        {
            // Has no HorizontalID filter, so it returns matching points from every alignment; the
            // enum is compared by its integer value.
            return DbIntermediatePnt.SearchDB(dbConnection, "DataSource = " + ((int)dataSource).ToString());
        }
        #endregion

        #region UPDATE FUNCTION

        /// <summary>
        /// DBに情報を書き込む
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        public override void AddToDB(DBConnection dbConnection)
        {
            // Adds the intermediate-point flag to the coordinate's existing type bits. The old
            // value is kept so the catch block can restore it if the write fails.
            int oldPntType = this.tblCoordinateField.PointType;
            this.tblCoordinateField.PointType = oldPntType | PointTypeT.IntermediatePoint;

            // トランザクションを開始
            dbConnection.BeginTransaction();

            //URE対策
            try
            {
                //点名制御情報をDBに書き込む
                if (dbPointCtrlField.PointID == 0)
                    dbPointCtrlField.AddToDB(dbConnection);
                else
                    dbPointCtrlField.UpdateToDB(dbConnection);

                // The point control was just added (when its PointID was 0) or updated, so its
                // PointID is now the one the coordinate row must reference.
                tblCoordinateField.PointID = dbPointCtrlField.PointID;

                // A coordinate that already has a CoordID while this object has no intermediate ID
                // yet, for example one from the conversion constructor, is updated in place. Every
                // other case inserts a new coordinate row.
                if (tblIntermediatePntField.IntermediatePntID == 0 && tblCoordinateField.CoordID != 0)
                {
                    tblCoordinateField.UpdateToDB(dbConnection);
                }
                else
                {
                    tblCoordinateField.AddToDB(dbConnection);
                }
                // Runs after the coordinate is written so its CoordID is set. This shared ID is
                // the link that ReadFromDB and the join queries use.
                tblIntermediatePntField.IntermediatePntID = tblCoordinateField.CoordID;

                //経過点情報をDBに書き込む
                tblIntermediatePntField.AddToDB(dbConnection);

                //トランザクションをコミット
                dbConnection.CommitTransaction();
            }
            catch
            {
                // Restores the coordinate's type bits, rolls back every write made in this
                // transaction, and rethrows to the caller.
                tblCoordinateField.PointType = oldPntType;
                dbConnection.RollBackTransaction();
                throw;
            }
        }

        /// <summary>
        /// DBに情報を書き込む
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="list">DB情報リスト</param>
        public static void AddToDB(DBConnection dbConnection, List<DbIntermediatePnt> list)
        {
            // Each point runs its own AddToDB with its own transaction. An exception stops the
            // loop, so the points after the failing one are not written.
            foreach (DbIntermediatePnt dbIntermediatePnt in list)
            {
                dbIntermediatePnt.AddToDB(dbConnection);
            }
        }

        /// <summary>
        /// DBの経過点情報を更新する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        public override void UpdateToDB(DBConnection dbConnection)
        {
            // トランザクションを開始
            dbConnection.BeginTransaction();

            //URE対策
            try
            {
                //点名制御情報をDBに書き込む
                dbPointCtrlField.UpdateToDB(dbConnection);

                //座標情報のポイントIDを更新
                if (tblCoordinateField.PointID != dbPointCtrlField.PointID)
                    tblCoordinateField.PointID = dbPointCtrlField.PointID;

                //座標情報をDBに書き込む
                tblCoordinateField.UpdateToDB(dbConnection);
                //経過点情報をDBに書き込む
                tblIntermediatePntField.UpdateToDB(dbConnection);

                //トランザクションをコミット
                dbConnection.CommitTransaction();
            }
            catch
            {
                // The rollback covers the point control, coordinate and intermediate writes
                // together. No in-memory field is restored here, including any reassigned
                // coordinate PointID.
                dbConnection.RollBackTransaction();
                throw;
            }
        }

        #endregion

        #region DEL FUNCTION
        /// <summary>
        /// DBから情報を削除する
        /// 点タイプの混在属性クリア。
        /// 混在属性がない場合は、Coordinate情報削除（中でPointNameControlも削除）。
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        public override void DeleteFromDB(DBConnection dbConnection)
        {
            // Deletes by this object's ID with coordinate auto-deletion on, then clears the same
            // bit in the in-memory coordinate type that the static delete clears in the database.
            DeleteFromDB(dbConnection, this.IntermediatePntID);
            this.tblCoordinateField.PointType &= ~16;
        }

        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            // Defaults to autoCoordDelete true, so a coordinate used only as an intermediate point
            // is removed along with its point name.
            DeleteFromDB(dbConnection, "IntermediatePntID = " + id.ToString(), true);    
        }

        public static void DeleteFromDB(DBConnection dbConnection, int id, bool autoCoordDelete)
        {
            DeleteFromDB(dbConnection, "IntermediatePntID = " + id.ToString(), autoCoordDelete);    
        }

        /// <summary>
        /// 検索条件に該当する座標情報を削除する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="searchCondition">検索条件</param>
        internal static void DeleteFromDB(DBConnection dbConnection, string searchCondition, bool autoCoordDelete)
        {
            // All matches are read and the reader is closed before any row is deleted, so the
            // delete loop never runs while the reader is open.
            List<DeleteParams> delList = new List<DeleteParams>();
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                // With no condition, the query joins only Coordinate. With a condition, it also
                // joins PointNameControl so conditions on PointName work.
                if (searchCondition == null)
                {
                    cmd.CommandText = "SELECT IntermediatePnt.IntermediatePntID, Coordinate.PointID, Coordinate.PointType "
                        + "FROM IntermediatePnt INNER JOIN Coordinate ON Coordinate.CoordID = IntermediatePnt.IntermediatePntID";
                }
                else
                {
                    cmd.CommandText = "SELECT IntermediatePnt.IntermediatePntID, Coordinate.PointID, Coordinate.PointType "
                        + "FROM IntermediatePnt INNER JOIN (Coordinate INNER JOIN PointNameControl "
                        + "ON PointNameControl.PointID = Coordinate.PointID) ON Coordinate.CoordID = IntermediatePnt.IntermediatePntID "
                        + "WHERE " + searchCondition;
                }

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        // Keeps the intermediate ID, which is also the CoordID, plus the
                        // coordinate's PointID and PointType as they were before deletion.
                        delList.Add(
                            new DeleteParams((int)reader["IntermediatePntID"], (int)reader["PointID"], (int)reader["PointType"]));
                    }
                }
            }

            foreach (DeleteParams delParams in delList)
            {
                // トランザクションを開始
                dbConnection.BeginTransaction();

                try
                {
                    // The coordinate and point-name steps run only when the intermediate row was
                    // actually deleted.
                    if (TblIntermediatePnt.DeleteFromDB(dbConnection, delParams.coordID))
                    {
                        // The coordinate is kept when auto-deletion is off or when it carries type
                        // bits other than the intermediate flag. Example: a point that is both an
                        // intermediate point and another type only has one bit cleared and is
                        // rewritten.
                        if (autoCoordDelete == false || (delParams.pointType & ~PointTypeT.IntermediatePoint) != 0)//格納種別を削除
                        {
                            TblCoordinate tblCoordinate = TblCoordinate.ReadFromDB(dbConnection, delParams.coordID);
                            tblCoordinate.PointType &= ~16;
                            tblCoordinate.UpdateToDB(dbConnection);                                
                        }
                        else if (TblCoordinate.DeleteFromDB(dbConnection, delParams.coordID))//Coord削除
                        {
                            // After the coordinate row is removed, the point-name row is deleted
                            // too, unless other rows still reference it.
                            try
                            {
                                TblPointNameControl.DeleteFromDB(dbConnection, delParams.pointID);
                            }
                            catch (SqlCeException exception)
                            {
                                // A single integrity-violation error means another row still uses
                                // this PointID. The row is kept and the transaction still commits;
                                // any other error is rethrown and rolled back.
                                if (exception.Errors.Count != 1 ||
                                    exception.NativeError != DBEngine.SSCE_M_INTEGRITYVIOLATION_MSTR)//異常終了
                                {
                                    throw exception;
                                }
                                //PointIDは複数にリンクされているので残す          
                            }
                        }
                    }

                    // トランザクションをコミット
                    dbConnection.CommitTransaction();
                }
                catch
                {
                    // Only the current row's work is rolled back. Rows handled in earlier
                    // iterations have already passed CommitTransaction.
                    dbConnection.RollBackTransaction();
                    throw;
                }
            }
        }

        /// <summary>
        /// 検索条件に該当する座標情報を削除する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="name">対象名</param>
        public static void DeleteFromDbByName(DBConnection dbConnection, int horizontalID, string name)
        {
            // Same condition shape as SearchDbByName, with auto-deletion of coordinates used only
            // by this point.
            DbIntermediatePnt.DeleteFromDB(dbConnection, "HorizontalID = " + horizontalID.ToString()
                        + " AND PointName" + DBEngine.ConvertWildCard(name), true);
        }

        /// <summary>
        /// 検索条件に該当する座標情報を削除する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="horizontalID">水平線形ID</param>
        /// <param name="pointID">点ID</param>
        public static void DeleteFromDbByPointID(DBConnection dbConnection, int horizontalID, int pointID)
        {
            // Coordinate.PointID is qualified because the delete query also joins
            // PointNameControl.
            DbIntermediatePnt.DeleteFromDB(dbConnection, "HorizontalID = " + horizontalID.ToString()
                      + " AND Coordinate.PointID = " + pointID.ToString(), true);
        }
        #endregion

        #region COMPARE FUNCTION
        /// <summary>
        /// 累積距離でリストを並び替えるためのコンペア関数
        /// </summary>
        public static int CompareByCumulativeDist(DbIntermediatePnt lhs, DbIntermediatePnt rhs)
        {
            // Null entries sort before all others, and two nulls compare equal.
            if (lhs == null)
            {
                if (rhs == null)
                    return 0;
                else
                    return -1;
            }
            else if (rhs == null)
            {
                return 1;
            }
            // The primary key is the cumulative distance, compared as doubles.
            if ((double)lhs.CumulativeDist < (double)rhs.CumulativeDist)
                return -1;
            else if ((double)lhs.CumulativeDist > (double)rhs.CumulativeDist)
                return 1;
            // On equal distance, two unsaved points (ID 0) are ordered by PointID. Otherwise the
            // intermediate IDs decide; for example, IDs 7 and 4 return 3, so 4 comes first, and an
            // unsaved point sorts before a saved one.
            if (lhs.IntermediatePntID == 0 && rhs.IntermediatePntID == 0)
                return lhs.PointCtrl.PointID - rhs.PointCtrl.PointID;
            return lhs.IntermediatePntID - rhs.IntermediatePntID;
        }
        #endregion
    }
}
