/*
 * Represents a bench mark point stored across three tables: a point name row (DbPointNameControl),
 * a coordinate row (TblCoordinate), and a bench mark row whose BenchMarkID equals the coordinate's
 * CoordID. The base class DbCoordBase holds the first two. Reads and searches join all three
 * tables and build each object from one reader row, choosing the coordinate columns by database
 * version. Inserts and updates write the point name first, then the coordinate with that PointID,
 * then the bench mark row, all in one transaction; an insert also sets PointTypeT.BenchMarkPoint
 * in the coordinate's PointType. Deletes collect the matching ids first, then remove each bench
 * mark and either clear that flag on the coordinate or delete the coordinate and, if possible, its
 * point name.
 */
using System.Collections.Generic;
using ObveDex.Mobile.DBManager.Tables;
using System.Data.SqlServerCe;

namespace ObveDex.Mobile.DBManager
{
    /// <summary>
    /// 水準点テーブルのデータをデータベースへアクセスして操作するクラスです。
    /// </summary>
    public class DbBenchMark : DbCoordBase
    {
        #region --- Fields ---
        /// <summary>
        /// The bench mark row for this point; its BenchMarkID is the key it shares with the base
        /// class's coordinate row.
        /// </summary>
        private TblBenchMark tblBenchMarkField;
        #endregion

        #region --- Properties ---
        /// <summary>
        /// 水準点IDを取得または設定します。
        /// </summary>
        public int BenchMarkID { get { return tblBenchMarkField.BenchMarkID; } internal set { tblBenchMarkField.BenchMarkID = value; } }

        /// <summary>
        /// クラスを取得または設定します。
        ///
        ///
        /// この値は、BenchMarkテーブルの「ClassName」というフィールドに保存されます。
        /// </summary>
        public string ClassName { get { return tblBenchMarkField.ClassName; } set { tblBenchMarkField.ClassName = value; } }
        #endregion

        #region --- Ctor ---
        /// <summary>
        /// 初期化を行います。
        /// </summary>
        public DbBenchMark()
        {
            // Only the bench mark part is created here; the point name and coordinate parts are
            // whatever the base constructor provides.
            this.tblBenchMarkField = new TblBenchMark();
        }

        /// <summary>
        /// 点名テーブルのデータを保持するDbPointNameControlオブジェクトを指定して、初期化を行います。
        /// </summary>
        /// <param name="pointCtrl">
        /// 点名テーブルのデータを保持するDbPointNameControlオブジェクトを指定します。
        /// </param>
        public DbBenchMark(DbPointNameControl pointCtrl) : base(pointCtrl)
        {
            // Reuses the given point name object; AddToDB later inserts it when its PointID is 0
            // and updates it otherwise.
            this.tblBenchMarkField = new TblBenchMark();
        }

        /// <summary>
        /// 座標テーブルのデータを保持するDbCoordBaseオブジェクトを指定して、初期化を行います。
        /// </summary>
        /// <param name="coord">
        /// 座標テーブルのデータを保持するDbCoordBaseオブジェクトを指定します。
        /// </param>
        public DbBenchMark(DbCoordBase coord)
            : base(coord.dbPointCtrlField, coord.tblCoordinateField)
        {
            // Takes over the point name and coordinate objects of an existing coordinate, so
            // saving this bench mark writes to that coordinate, and pairs them with a new, empty
            // bench mark row.
            this.tblBenchMarkField = new TblBenchMark();
        }

        /// <summary>
        /// 初期化を行います。
        /// </summary>
        /// <param name="dbPointCtrl">
        /// 点名テーブルのデータを保持するDbPointNameControlオブジェクトを指定します。
        /// </param>
        /// <param name="tblCoordinate">
        /// テーブルのデータを保持するTblCoordinateオブジェクトを指定します。
        /// </param>
        /// <param name="tblBenchMark">
        /// 水準点テーブルのデータを保持するTblBenchMarkオブジェクトを指定します。
        /// </param>
        internal DbBenchMark(DbPointNameControl dbPointCtrl, TblCoordinate tblCoordinate, TblBenchMark tblBenchMark)
            : base(dbPointCtrl, tblCoordinate)
        {
            // Used by the searches to combine the three objects read from one joined row.
            this.tblBenchMarkField = tblBenchMark;
        }
        #endregion

        #region --- Instance methods --------------------------------

        /// <summary>
        /// データベースから読み込みます。
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="id"></param>
        /// <returns>
        /// 成否
        /// </returns>
        public override bool ReadFromDB(DBConnection dbConnection, int id)
        {
            // Reads in dependency order: the bench mark row, then the coordinate with the same id,
            // then the point name by the coordinate's PointID. Fields are assigned only when all
            // three exist, so any miss returns false and leaves this object as it was.
            TblBenchMark tblBenchMark = TblBenchMark.ReadFromDB(dbConnection, id);
            if (tblBenchMark != null)
            {
                TblCoordinate tblCoordinate = TblCoordinate.ReadFromDB(dbConnection, tblBenchMark.BenchMarkID);
                if (tblCoordinate != null)
                {
                    DbPointNameControl dbPointNameCtrl = DbPointNameControl.SearchDB(dbConnection, tblCoordinate.PointID);
                    if (dbPointNameCtrl != null)
                    {
                        this.dbPointCtrlField = dbPointNameCtrl;
                        this.tblCoordinateField = tblCoordinate;
                        this.tblBenchMarkField = tblBenchMark;
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region --- Static methods --------------------------------

        /// <summary>
        /// データベースから、IDを指定して単一のデータを検索し、見つかったデータを保持するDbBenchMarkオブジェクトを取得します。
        /// </summary>
        /// <param name="dbConnection">
        /// データベースとの接続情報を保持するDBConnectionオブジェクトを指定します。
        /// </param>
        /// <param name="id">
        /// IDを指定します。
        /// </param>
        /// <returns>
        /// 見つかったデータが格納されているDbBenchMarkオブジェクトを返します。
        /// 指定されたIDが見つからなかった場合は、nullを返します。
        /// </returns>
        public static DbBenchMark SearchDB(DBConnection dbConnection, int id)
        {
            // Same three-step chain as ReadFromDB; a missing link at any step gives null.
            DbBenchMark dbBenchMark = null;
            TblBenchMark tblBenchMark = TblBenchMark.ReadFromDB(dbConnection, id);
            if (tblBenchMark != null)
            {
                TblCoordinate tblCoordinate = TblCoordinate.ReadFromDB(dbConnection, tblBenchMark.BenchMarkID);
                if (tblCoordinate != null)
                {
                    DbPointNameControl dbPointNameCtrl = DbPointNameControl.SearchDB(dbConnection, tblCoordinate.PointID);
                    if (dbPointNameCtrl != null)
                    {
                        dbBenchMark = new DbBenchMark(dbPointNameCtrl, tblCoordinate, tblBenchMark);
                    }
                }
            }
            return dbBenchMark;
        }
        #endregion

        #region --- Internal static methods --------------------------

        internal static List<DbBenchMark> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            // Starts empty, so no match gives an empty list.
            List<DbBenchMark> dbBenchMarkList = new List<DbBenchMark>();

            using (SqlCeCommand sc = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    sc.Transaction = dbConnection.Transaction;
                }

                // Chooses one of four command texts: with or without a WHERE clause, and each in
                // two column sets depending on the database version.
                if (searchCondition == null)
                {
                    // version # 205 and before
                    if (dbConnection.GetDatabaseVersion() <= 205)
                    {
                    sc.CommandText =
                        "SELECT BenchMark.BenchMarkID, BenchMark.ClassName, Coordinate.CoordID, Coordinate.PointID, Coordinate.N, Coordinate.E, Coordinate.Z, Coordinate.PointType, Coordinate.DataSource, Coordinate.Note, PointNameControl.PointName, PointNameControl.FCode " +
                        "FROM BenchMark INNER JOIN (Coordinate INNER JOIN PointNameControl ON PointNameControl.PointID = Coordinate.PointID) ON " +
                        "Coordinate.CoordID = BenchMark.BenchMarkID";
                    }
                    // version # 206 and latter
                    else
                    {
                        sc.CommandText =
                        "SELECT BenchMark.BenchMarkID, BenchMark.ClassName, Coordinate.CoordID, Coordinate.PointID, Coordinate.N, Coordinate.E, Coordinate.Z, Coordinate.PointType, Coordinate.DataSource, Coordinate.RecordedFunction, Coordinate.Note, Coordinate.RecDate, PointNameControl.PointName, PointNameControl.FCode " +
                        "FROM BenchMark INNER JOIN (Coordinate INNER JOIN PointNameControl ON PointNameControl.PointID = Coordinate.PointID) ON " +
                        "Coordinate.CoordID = BenchMark.BenchMarkID";
                    }

                }
                else
                {
                    // version # 205 and before
                    if (dbConnection.GetDatabaseVersion() <= 205)
                    {
                        // Same split as above; the caller's condition is appended after WHERE
                        // unchanged.
                        sc.CommandText =
                        "SELECT BenchMark.BenchMarkID, BenchMark.ClassName, Coordinate.CoordID, Coordinate.PointID, Coordinate.N, Coordinate.E, Coordinate.Z, Coordinate.PointType, Coordinate.DataSource, Coordinate.Note, PointNameControl.PointName, PointNameControl.FCode " +
                        "FROM BenchMark INNER JOIN (Coordinate INNER JOIN PointNameControl ON PointNameControl.PointID = Coordinate.PointID) ON " +
                        "Coordinate.CoordID = BenchMark.BenchMarkID WHERE " + searchCondition;
                    }
                    // version # 206 and latter
                    else
                    {
                        sc.CommandText =
                        "SELECT BenchMark.BenchMarkID, BenchMark.ClassName, Coordinate.CoordID, Coordinate.PointID, Coordinate.N, Coordinate.E, Coordinate.Z, Coordinate.PointType, Coordinate.DataSource, Coordinate.RecordedFunction, Coordinate.Note, Coordinate.RecDate, PointNameControl.PointName, PointNameControl.FCode " +
                        "FROM BenchMark INNER JOIN (Coordinate INNER JOIN PointNameControl ON PointNameControl.PointID = Coordinate.PointID) ON " +
                        "Coordinate.CoordID = BenchMark.BenchMarkID WHERE " + searchCondition;
                    }

                }
                // Each reader row fills three objects from its own columns, so the column lists
                // above supply what the three ReadFromDB calls read.
                using (SqlCeDataReader sr = SqlCeCommandTool.ExecuteReader(sc))
                {
                    while (sr.Read())
                    {
                        TblPointNameControl tblPointNameControl = new TblPointNameControl();
                        tblPointNameControl.ReadFromDB(sr);

                        TblCoordinate tblCoordinate = new TblCoordinate();
                        tblCoordinate.ReadFromDB(sr);

                        TblBenchMark tblBenchMark = new TblBenchMark();
                        tblBenchMark.ReadFromDB(sr);

                        // The point name row is wrapped in a new DbPointNameControl, so each
                        // result gets its own point name object even when several bench marks
                        // share a PointID.
                        dbBenchMarkList.Add(new DbBenchMark(new DbPointNameControl(tblPointNameControl), tblCoordinate, tblBenchMark));
                    }
                }
            }

            return dbBenchMarkList;
        }
        #endregion

        #region --- More public statis methods ----------------------
        /// <summary>
        /// データベースに保存されているデータの一覧を取得します。
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <returns>
        /// データベースに保存されているデータの一覧を示すDbBenchMarkオブジェクトのリストを返します。
        /// </returns>
        public static List<DbBenchMark> GetBenchMarkListFromDB(DBConnection dbConnection)
        {
            // A null condition selects every bench mark through the query without a WHERE clause.
            return SearchDB(dbConnection, null);
        }

        /// <summary>
        /// 名称を指定してデータベースからデータを検索し、見つかったデータの一覧を取得します。
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="name">
        /// 名称を指定して下さい。
        /// 複数の候補を検索して、その一覧を取得したい場合は、ワイルド文字 (* または ?) を名称に含め指定して下さい。
        /// 例
        /// 「AB22」で検索して、登録されている「PPAB22」は取得できません。 
        /// 検索したい名称に対して前方一致の候補は「*AB22」、後方一致の候補は「AB22*」と指定すれば一覧が取得できます。
        /// 
        /// ワイルド文字は以下のようになります。
        /// 
        /// すべての文字      *
        /// 1 文字            ?
        /// </param>
        /// <returns>
        /// 検索条件を満たしたDbBenchMarkオブジェクトのリストを返します。
        /// 条件を満たすデータが見つからなかった場合は要素数0のリストが返ります。
        /// </returns>
        public static List<DbBenchMark> SearchDbByName(DBConnection dbConnection, string name)
        {
            // The bare PointName and FCode columns in these conditions come from the joined
            // PointNameControl table.
            return SearchDB(dbConnection, "PointName" + DBEngine.ConvertWildCard(name));
        }

        /// <summary>
        /// 分類コードを指定してデータベースからデータを検索し、見つかったデータの一覧を取得します。
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="code">
        /// 分類コードを指定して下さい。
        /// 複数の候補を検索して、その一覧を取得したい場合は、ワイルド文字 (* または ?) を分類コードに含め指定して下さい。
        /// 例
        /// 「SMA」で検索して、登録されている「SMAR」は取得できません。 
        /// 検索したい分類コードに対して前方一致の候補は「*SMA」、後方一致の候補は「SMA*」と指定すれば一覧が取得できます。
        /// 
        /// ワイルド文字は以下のようになります。
        /// 
        /// すべての文字      *
        /// 1 文字            ?
        /// </param>
        /// <returns>
        /// 検索条件を満たしたDbBenchMarkオブジェクトのリストを返します。
        /// 条件を満たすデータが見つからなかった場合は要素数0のリストが返ります。
        /// </returns>
        public static List<DbBenchMark> SearchDbByCode(DBConnection dbConnection, string code)
        {
            return SearchDB(dbConnection, "FCode" + DBEngine.ConvertWildCard(code));
        }

        /// <summary>
        /// 名称と分類コードを指定して、データベースからデータを検索し、見つかったデータの一覧を取得します。
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="name"></param>
        /// <param name="code"></param>
        /// <returns>
        /// 検索条件を満たしたDbBenchMarkオブジェクトのリストを返します。
        /// 条件を満たすデータが見つからなかった場合は要素数0のリストが返ります。
        /// </returns>
        public static List<DbBenchMark> SearchDbByNameAndCode(DBConnection dbConnection, string name, string code)
        {
            // Both fragments go through ConvertWildCard and are joined with AND; the OR variant
            // below differs only in the operator, so there a row matches if either test holds.
            return SearchDB(dbConnection, "PointName" + DBEngine.ConvertWildCard(name) + " AND FCode" + DBEngine.ConvertWildCard(code));
        }

        /// <summary>
        /// 名称または分類コードを指定して、データベースからデータを検索し、見つかったデータの一覧を取得します。
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="name"></param>
        /// <param name="code"></param>
        /// <returns>
        /// 検索条件を満たしたDbBenchMarkオブジェクトのリストを返します。
        /// 条件を満たすデータが見つからなかった場合は要素数0のリストが返ります。
        /// </returns>
        public static List<DbBenchMark> SearchDbByNameOrCode(DBConnection dbConnection, string name, string code)
        {
            return SearchDB(dbConnection, "PointName" + DBEngine.ConvertWildCard(name) + " OR FCode" + DBEngine.ConvertWildCard(code));
        }

        /// <summary>
        /// 点名IDを指定して、データベースからデータを検索し、見つかったデータの一覧を取得します。
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="pointID">
        /// 点名IDを指定して下さい。
        /// </param>
        /// <returns>
        /// 検索条件を満たしたDbBenchMarkオブジェクトのリストを返します。
        /// 条件を満たすデータが見つからなかった場合は要素数0のリストが返ります。
        /// </returns>
        public static List<DbBenchMark> SearchDbByPointID(DBConnection dbConnection, int pointID)
        {
            // PointID is qualified with Coordinate because the joined PointNameControl table has a
            // PointID column as well.
            return SearchDB(dbConnection, "Coordinate.PointID = " + pointID);
        }

        /// <summary>
        /// 点名IDと分類コードを指定して、データベースからデータを検索し、見つかったデータの一覧を取得します。
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="pointID"></param>
        /// <param name="code"></param>
        /// <returns>
        /// 検索条件を満たしたDbBenchMarkオブジェクトのリストを返します。
        /// 条件を満たすデータが見つからなかった場合は要素数0のリストが返ります。
        /// </returns>
        public static List<DbBenchMark> SearchDbByPointIDAndCode(DBConnection dbConnection, int pointID, string code)
        {
            // The point id is matched exactly, while the code part can carry wildcards.
            return SearchDB(dbConnection, "Coordinate.PointID = " + pointID + " AND FCode" + DBEngine.ConvertWildCard(code));
        }

        /// <summary>
        /// 点名IDまたは分類コードを指定して、データベースからデータを検索し、見つかったデータの一覧を取得します。
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="pointID"></param>
        /// <param name="code"></param>
        /// <returns>
        /// 検索条件を満たしたDbBenchMarkオブジェクトのリストを返します。
        /// 条件を満たすデータが見つからなかった場合は要素数0のリストが返ります。
        /// </returns>
        public static List<DbBenchMark> SearchDbByPointIDOrCode(DBConnection dbConnection, int pointID, string code)
        {
            return SearchDB(dbConnection, "Coordinate.PointID = " + pointID + " OR FCode" + DBEngine.ConvertWildCard(code));
        }

        /// <summary>
        /// データベースからデータを検索し、見つかったデータの一覧を取得します。
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="dataSource">
        /// データソースを指定して下さい。
        /// </param>
        /// <returns></returns>
        public static List<DbBenchMark> SearchDbByDataSource(DBConnection dbConnection, DataSource dataSource)
        {
            // The enum's integer value is compared with the DataSource column.
            return SearchDB(dbConnection, "DataSource = " + (int)dataSource);
        }
        #endregion

        #region --- More public methods ------------------------------

        /// <summary>
        /// データベースにデータを追加します。
        /// </summary>
        /// <param name="dbConnection"></param>
        public override void AddToDB(DBConnection dbConnection)
        {
            // The old PointType is saved so a failed insert can restore it; the bench mark flag is
            // ORed in, which keeps any other flags already set.
            int oldValue = tblCoordinateField.PointType;
            tblCoordinateField.PointType = tblCoordinateField.PointType | PointTypeT.BenchMarkPoint;

            // The point name, coordinate and bench mark rows are written in one transaction; any
            // exception restores PointType, rolls back and rethrows.
            dbConnection.BeginTransaction();
            try
            {
                // A PointID of 0 marks a point name not yet stored, which is inserted; otherwise
                // the stored row is updated.
                if (dbPointCtrlField.PointID == 0)
                {
                    dbPointCtrlField.AddToDB(dbConnection);
                }
                else
                {
                    dbPointCtrlField.UpdateToDB(dbConnection);
                }
                // Copied after the point name write, so the coordinate carries whatever PointID
                // that write left.
                tblCoordinateField.PointID = dbPointCtrlField.PointID;
                // A coordinate that already exists (CoordID not 0) but has no bench mark yet is
                // updated in place so it carries the new flag; in every other case a coordinate
                // row is added.
                if (tblBenchMarkField.BenchMarkID == 0 && tblCoordinateField.CoordID != 0)
                {
                    tblCoordinateField.UpdateToDB(dbConnection);
                }
                else
                {
                    tblCoordinateField.AddToDB(dbConnection);
                }
                // The bench mark row is keyed by the coordinate's CoordID, which is the column the
                // searches join on.
                tblBenchMarkField.BenchMarkID = tblCoordinateField.CoordID;
                tblBenchMarkField.AddToDB(dbConnection);
                dbConnection.CommitTransaction();
            }
            catch
            {
                // Restores the PointType from before the insert, so this object no longer shows
                // the flag that was rolled back.
                tblCoordinateField.PointType = oldValue;
                dbConnection.RollBackTransaction();
                throw;
            }
        }

        /// <summary>
        /// Each item runs its own AddToDB with its own transaction calls; an exception stops the
        /// loop at the failing item and propagates.
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<DbBenchMark> list)
        {
            foreach (DbBenchMark item in list)
            {
                item.AddToDB(dbConnection);
            }
        }

        /// <summary>
        /// データベースに保存されたデータを編集します。
        /// </summary>
        /// <param name="dbConnection"></param>
        public override void UpdateToDB(DBConnection dbConnection)
        {
            // Updates all three rows in one transaction, rolling back and rethrowing on failure.
            dbConnection.BeginTransaction();
            try
            {
                // The point name is written first. Its PointID is then copied to the coordinate if
                // the two differ, before the coordinate and bench mark rows are updated.
                dbPointCtrlField.UpdateToDB(dbConnection);
                if (tblCoordinateField.PointID != dbPointCtrlField.PointID)
                {
                    tblCoordinateField.PointID = dbPointCtrlField.PointID;
                }
                tblCoordinateField.UpdateToDB(dbConnection);
                tblBenchMarkField.UpdateToDB(dbConnection);
                dbConnection.CommitTransaction();
            }
            catch
            {
                dbConnection.RollBackTransaction();
                throw;
            }
        }

        /// <summary>
        /// データベースからデータを削除します。
        /// </summary>
        /// <param name="dbConnection"></param>
        public override void DeleteFromDB(DBConnection dbConnection)
        {
            // The static delete handles the database rows; afterwards one bit is cleared in this
            // object's in-memory PointType only.
            DeleteFromDB(dbConnection, BenchMarkID);
            tblCoordinateField.PointType &= ~2;
        }

        /// <summary>
        /// IDを指定してデータベースからデータを削除します。
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="id"></param>
        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            // The single-id overload always asks for the coordinate to be removed too when it has
            // no other point type.
            DeleteFromDB(dbConnection, "BenchMarkID = " + id, true);
        }

        /// <summary>
        /// IDを指定してデータベースからデータを削除します。
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="id"></param>
        /// <param name="autoCoordDelete">坐標テーブルの自動削除有無</param>
        public static void DeleteFromDB(DBConnection dbConnection, int id, bool autoCoordDelete)
        {
            // Passing false keeps the coordinate row and only clears its bench mark flag.
            DeleteFromDB(dbConnection, "BenchMarkID = " + id, autoCoordDelete);
        }

        internal static void DeleteFromDB(DBConnection dbConnection, string searchCondition, bool autoCoordDelete)
        {
            // Matching ids are collected first, and the reader is closed, before any row is
            // deleted.
            List<DeleteParams> list = new List<DeleteParams>();

            using (SqlCeCommand sc = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    sc.Transaction = dbConnection.Transaction;
                }

                // The query without a condition skips the PointNameControl join; any condition
                // gets the join because it may name PointName or FCode.
                if (searchCondition == null)
                {
                    sc.CommandText =
                        "SELECT BenchMark.BenchMarkID, Coordinate.PointID, Coordinate.PointType " +
                        "FROM BenchMark INNER JOIN Coordinate ON " +
                        "Coordinate.CoordID = BenchMark.BenchMarkID";
                }
                else
                {
                    sc.CommandText =
                        "SELECT BenchMark.BenchMarkID, Coordinate.PointID, Coordinate.PointType " +
                        "FROM BenchMark INNER JOIN (Coordinate INNER JOIN PointNameControl ON PointNameControl.PointID = Coordinate.PointID) ON " +
                        "Coordinate.CoordID = BenchMark.BenchMarkID WHERE " + searchCondition;
                }
                using (SqlCeDataReader sr = SqlCeCommandTool.ExecuteReader(sc))
                {
                    while (sr.Read())
                    {
                        // BenchMarkID is stored as the coordinate id, since the two are equal;
                        // PointType is captured as read, before any change.
                        list.Add(
                            new DeleteParams((int)sr["BenchMarkID"], (int)sr["PointID"], (int)sr["PointType"]));
                    }
                }
            }

            foreach (DeleteParams d in list)
            {
                // Each bench mark is deleted in its own transaction; an exception rolls back the
                // current one and rethrows, which ends the loop.
                dbConnection.BeginTransaction();
                try
                {
                    // If the bench mark delete reports false, nothing else is done for this id.
                    if (TblBenchMark.DeleteFromDB(dbConnection, d.coordID))
                    {
                        // The coordinate is kept, with only the bench mark flag cleared, when auto
                        // delete is off or the point has other PointType flags. For example, the
                        // bench mark flag plus one other flag leaves a nonzero remainder, so the
                        // coordinate stays; the bench mark flag alone, with auto delete on,
                        // removes the coordinate.
                        if (!autoCoordDelete || ((d.pointType & ~PointTypeT.BenchMarkPoint) != 0))
                        {
                            // The coordinate is read fresh, so only the flag bit changes and its
                            // other stored values are written back unchanged.
                            TblCoordinate tblCoordinate = TblCoordinate.ReadFromDB(dbConnection, d.coordID);
                            tblCoordinate.PointType = tblCoordinate.PointType & ~PointTypeT.BenchMarkPoint;
                            tblCoordinate.UpdateToDB(dbConnection);
                        }
                        else if (TblCoordinate.DeleteFromDB(dbConnection, d.coordID))
                        {
                            try
                            {
                                // Once the coordinate is gone, the point name is deleted as well.
                                // An integrity violation, reported as exactly one error with that
                                // native code, is swallowed so the point name stays and the delete
                                // carries on; any other database error is rethrown.
                                TblPointNameControl.DeleteFromDB(dbConnection, d.pointID);
                            }
                            catch (SqlCeException e)
                            {
                                if (e.Errors.Count != 1 || e.NativeError != DBEngine.SSCE_M_INTEGRITYVIOLATION_MSTR)
                                {
                                    throw;
                                }
                            }
                        }
                    }
                    // Commits this id's deletions before the loop moves on to the next one.
                    dbConnection.CommitTransaction();
                }
                catch
                {
                    dbConnection.RollBackTransaction();
                    throw;
                }
            }
        }

        /// <summary>
        /// 名称を指定してデータベースからデータを削除します。
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="name">
        /// 名称を指定して下さい。
        /// 複数の候補を削除する場合は、ワイルド文字 (* または ?) を名称に含め指定して下さい。
        /// 例
        /// 「AB22」で削除して、「PPAB22」は削除されません。 
        /// 削除したい名称に対して前方一致の候補は「*AB22」、後方一致の候補は「AB22*」と指定すれば複数のデータの削除が行えます。
        /// 
        /// ワイルド文字は以下のようになります。
        /// 
        /// すべての文字      *
        /// 1 文字            ?
        /// </param>
        public static void DeleteFromDbByName(DBConnection dbConnection, string name)
        {
            // Deletes by name always allow the coordinate and point name to go as well.
            DeleteFromDB(dbConnection, "PointName" + DBEngine.ConvertWildCard(name), true);
        }

        /// <summary>
        /// 分類コードを指定してデータベースからデータを削除します。
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="code">
        /// 分類コードを指定して下さい。
        /// 複数の候補を削除する場合は、ワイルド文字 (* または ?) を分類コードに含めて指定して下さい。
        /// 例
        /// 「SMA」で削除して、「SMAR」は削除されません。 
        /// 削除したい分類コードに対して前方一致の候補は「*SMA」、後方一致の候補は「SMA*」と指定すれば複数のデータの削除が行えます。
        /// 
        /// ワイルド文字は以下のようになります。
        /// 
        /// すべての文字      *
        /// 1 文字            ?
        /// </param>
        public static void DeleteFromDbByCode(DBConnection dbConnection, string code)
        {
            // Same as the name delete, but the condition uses the FCode column from
            // PointNameControl.
            DeleteFromDB(dbConnection, "FCode" + DBEngine.ConvertWildCard(code), true);
        }

        /// <summary>
        /// 名称と分類コードを指定して、データベースからデータを削除します。
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="name">
        /// 名称を指定して下さい。
        /// 複数の候補を削除する場合は、ワイルド文字 (* または ?) を名称に含め指定して下さい。
        /// 例
        /// 「AB22」で削除して、「PPAB22」は削除されません。 
        /// 削除したい名称に対して前方一致の候補は「*AB22」、後方一致の候補は「AB22*」と指定すれば複数のデータの削除が行えます。
        /// 
        /// ワイルド文字は以下のようになります。
        /// 
        /// すべての文字      *
        /// 1 文字            ?
        /// </param>
        /// <param name="code">
        /// 分類コードを指定して下さい。
        /// 複数の候補を削除する場合は、ワイルド文字 (* または ?) を分類コードに含めて指定して下さい。
        /// 例
        /// 「SMA」で削除して、「SMAR」は削除されません。 
        /// 削除したい分類コードに対して前方一致の候補は「*SMA」、後方一致の候補は「SMA*」と指定すれば複数のデータの削除が行えます。
        /// 
        /// ワイルド文字は以下のようになります。
        /// 
        /// すべての文字      *
        /// 1 文字            ?
        /// </param>
        public static void DeleteFromDbByNameAndCode(DBConnection dbConnection, string name, string code)
        {
            // Both wildcard fragments must match here; the OR variant below deletes rows that
            // match either.
            DeleteFromDB(dbConnection, "PointName" + DBEngine.ConvertWildCard(name) + " AND FCode" + DBEngine.ConvertWildCard(code), true);
        }

        /// <summary>
        /// 名称または分類コードを指定して、データベースからデータを削除します。
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="name">
        /// 名称を指定して下さい。
        /// 複数の候補を削除する場合は、ワイルド文字 (* または ?) を名称に含め指定して下さい。
        /// 例
        /// 「AB22」で削除して、「PPAB22」は削除されません。 
        /// 削除したい名称に対して前方一致の候補は「*AB22」、後方一致の候補は「AB22*」と指定すれば複数のデータの削除が行えます。
        /// 
        /// ワイルド文字は以下のようになります。
        /// 
        /// すべての文字      *
        /// 1 文字            ?
        /// </param>
        /// <param name="code">
        /// 分類コードを指定して下さい。
        /// 複数の候補を削除する場合は、ワイルド文字 (* または ?) を分類コードに含めて指定して下さい。
        /// 例
        /// 「SMA」で削除して、「SMAR」は削除されません。 
        /// 削除したい分類コードに対して前方一致の候補は「*SMA」、後方一致の候補は「SMA*」と指定すれば複数のデータの削除が行えます。
        /// 
        /// ワイルド文字は以下のようになります。
        /// 
        /// すべての文字      *
        /// 1 文字            ?
        /// </param>
        public static void DeleteFromDbByNameOrCode(DBConnection dbConnection, string name, string code)
        {
            DeleteFromDB(dbConnection, "PointName" + DBEngine.ConvertWildCard(name) + " OR FCode" + DBEngine.ConvertWildCard(code), true);
        }

        /// <summary>
        /// 点名IDを指定して、データベースからデータを削除します。
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="pointID">
        /// 点名IDを指定して下さい。
        /// </param>
        public static void DeleteFromDbByPointID(DBConnection dbConnection, int pointID)
        {
            // The qualified PointID avoids ambiguity with PointNameControl.PointID in the joined
            // delete query.
            DeleteFromDB(dbConnection, "Coordinate.PointID = " + pointID, true);
        }

        /// <summary>
        /// 点名IDと分類コードを指定して、データベースからデータを削除します。
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="pointID">
        /// 点名IDを指定して下さい。
        /// </param>
        /// <param name="code">
        /// 分類コードを指定して下さい。
        /// 複数の候補を削除する場合は、ワイルド文字 (* または ?) を分類コードに含めて指定して下さい。
        /// 例
        /// 「SMA」で削除して、「SMAR」は削除されません。 
        /// 削除したい分類コードに対して前方一致の候補は「*SMA」、後方一致の候補は「SMA*」と指定すれば複数のデータの削除が行えます。
        /// 
        /// ワイルド文字は以下のようになります。
        /// 
        /// すべての文字      *
        /// 1 文字            ?
        /// </param>
        public static void DeleteFromDbByPointIDAndCode(DBConnection dbConnection, int pointID, string code)
        {
            DeleteFromDB(dbConnection, "Coordinate.PointID = " + pointID + " AND FCode" + DBEngine.ConvertWildCard(code), true);
        }

        /// <summary>
        /// 点名IDまたは分類コードを指定して、データベースからデータを削除します。
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="pointID">
        /// 点名IDを指定して下さい。
        /// </param>
        /// <param name="code">
        /// 分類コードを指定して下さい。
        /// 複数の候補を削除する場合は、ワイルド文字 (* または ?) を分類コードに含めて指定して下さい。
        /// 例
        /// 「SMA」で削除して、「SMAR」は削除されません。 
        /// 削除したい分類コードに対して前方一致の候補は「*SMA」、後方一致の候補は「SMA*」と指定すれば複数のデータの削除が行えます。
        /// 
        /// ワイルド文字は以下のようになります。
        /// 
        /// すべての文字      *
        /// 1 文字            ?
        /// </param>
        public static void DeleteFromDbByPointIDOrCode(DBConnection dbConnection, int pointID, string code)
        {
            DeleteFromDB(dbConnection, "Coordinate.PointID = " + pointID + " OR FCode" + DBEngine.ConvertWildCard(code), true);
        }
        #endregion
    }
}
