/*
 * Wraps one ComposedPnt table row together with the single point it links to, either a template
 * point or a cross point, and loads, saves, deletes and orders these composed points. The linking
 * setters keep the row's TemplatePntID and CrossPntID in step with the held objects and clear the
 * other link. Location, component and code properties are forwarded to whichever linked point
 * exists, checking the template point first. Single lookups read the row first and then its linked
 * point by ID. List lookups run a template-point join and then a cross-point join on one command,
 * merge the rows and sort them with CompareByPosition. Writes touch only the ComposedPnt row,
 * except that deletion also removes a linked cross point.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager.Tables;
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace ObveDex.Mobile.DBManager
{
    /// <summary>
    /// ComposedPnt テーブルに対応するデータベースクラス
    /// </summary>
    public class DbComposedPnt
    {
        #region ローカル変数
        /// <summary>
        /// ComposedPnt テーブルデータ
        /// </summary> 
        private TblComposedPnt tblComposedPntField;
        /// <summary>
        /// ComposedPntに関連付けられている宣言点データベース
        /// </summary> 
        private DbTemplatePnt dbTemplatePntField;
        /// <summary>
        /// ComposedPntに関連付けられている交点算出点データベース
        /// </summary> 
        private DbCrossPnt dbCrossPntField;
        #endregion

        #region プロパティ
        /// <summary>
        /// ComposedPnt ID
        /// </summary> 
        public int ComposedPntID { 
            // Reads and writes go straight to the wrapped row; the setter is internal, so only
            // code in this assembly, such as Copy, can change the key.
            get {
                return this.tblComposedPntField.ComposedPntID;
            }
            internal set {
                this.tblComposedPntField.ComposedPntID = value;
            }    
        }
        /// <summary>
        /// BuildFormID
        /// </summary>
        public int BuildFormID { 
            // Stored on the row; this is the column that the list lookups below filter on.
            get {
                return this.tblComposedPntField.BuildFormID;
            }set {
                this.tblComposedPntField.BuildFormID = value;
            }
        }
        /// <summary>
        /// テンプレート宣言点データベース。宣言点・交点算出点どちらかのみ存在する．
        /// </summary> 
        public DbTemplatePnt TemplatePnt {
            get {
                return this.dbTemplatePntField;
            }
            // Assigning a template point copies its TemplatePntID into the row and drops any cross
            // point along with its CrossPntID, so at most one link is held. Assigning null clears
            // only the template link and leaves a cross point in place.
            set {
                this.dbTemplatePntField = value;
                if (this.dbTemplatePntField == null) {
                    this.tblComposedPntField.TemplatePntID = null;
                }
                else {
                    this.tblComposedPntField.TemplatePntID = this.dbTemplatePntField.TemplatePntID;
                    this.dbCrossPntField = null;
                    this.tblComposedPntField.CrossPntID = null;
                }
            }
        }
        /// <summary>
        /// テンプレート宣言点ID
        /// </summary> 
        public int? TemplatePntID {
            // Read from the row, not from the linked object, so it stays set after ReadFromDB or
            // SearchDB even if the template point lookup returned null.
            get {
                return this.tblComposedPntField.TemplatePntID;
            }
        }

        /// <summary>
        /// テンプレートID
        /// </summary>
        public int TemplateID {
            // Returns 0 when no template point object is held, including when a cross point is
            // linked instead.
            get {
                if (this.dbTemplatePntField != null) {
                    return this.dbTemplatePntField.TemplateID;
                }
                else {
                    return 0;
                }
            }
        }
        /// <summary>
        /// 交点算出点データベース。宣言点・交点算出点どちらかのみ存在する．
        /// </summary> 
        public DbCrossPnt CrossPnt {
            // Mirror of the TemplatePnt setter: a non-null cross point writes its CrossPntID into
            // the row and clears both the template link and TemplatePntID, while null clears only
            // the cross link.
            set {
                this.dbCrossPntField = value;
                if (this.dbCrossPntField == null) {
                    this.tblComposedPntField.CrossPntID = null;
                }
                else {
                    this.tblComposedPntField.CrossPntID = this.dbCrossPntField.CrossPntID;
                    this.dbTemplatePntField = null;
                    this.tblComposedPntField.TemplatePntID = null;
                }
            }
            get {
                return this.dbCrossPntField;
            }
        }
        /// <summary>
        /// 交点算出点ID
        /// </summary>
        public int? CrossPntID {
            // Taken from the row, so it can be set while CrossPnt is null after a failed lookup of
            // the cross point.
            get {
                return this.tblComposedPntField.CrossPntID;
            }
        }

        /// <summary>
        /// 位置関係
        /// </summary> 
        public LocationType LocationType {
            // The template point wins when both links are set, which only the internal constructor
            // or Copy can produce; with neither link, Unknown is reported.
            get {
                if (this.dbTemplatePntField == null) {
                    if (this.dbCrossPntField == null) {
                        return LocationType.Unknown;
                    }
                    return this.dbCrossPntField.LocationType;
                }
                return this.dbTemplatePntField.LocationType;
            }
            // Writes through to the linked point only, template first; with no link the value is
            // dropped without error.
            set {
                if (this.dbTemplatePntField != null) {
                    this.dbTemplatePntField.LocationType = value;
                }
                else {
                    if (this.dbCrossPntField != null) {
                        this.dbCrossPntField.LocationType = value;
                    }
                }
            }
        }
        /// <summary>
        /// 中心線シーケンス番号
        /// </summary> 
        public int LocationNumber { 
            // -1 marks that no template point is held; CompareByPosition relies on a negative
            // value to move on to InnerPntNumber.
            get {
                if (this.dbTemplatePntField != null) {
                    return this.dbTemplatePntField.LocationNumber;
                }
                else {
                    return -1;
                }
            }
        }
        /// <summary>
        /// 中心線内部点番号
        /// </summary> 
        public int InnerPntNumber {
            // -1 when no cross point is held; CompareByPosition uses this as the fallback position
            // key.
            get {
                if (this.dbCrossPntField != null) {
                    return this.dbCrossPntField.InnerPntNumber;
                }
                else {
                    return -1;
                }
            }
        }
        /// <summary>
        /// 構成
        /// </summary> 
        public ComponentType? ComponentType {
            // Null when no point is linked; otherwise taken from the template point first, then
            // from the cross point.
            get {
                if (this.dbTemplatePntField == null) {
                    if (this.dbCrossPntField == null) {
                        return null;
                    }
                    return this.dbCrossPntField.ComponentType;
                }
                return this.dbTemplatePntField.ComponentType;
            }
            set {
                if (this.dbTemplatePntField != null) {
                    this.dbTemplatePntField.ComponentType = value;
                }
                else {
                    if (this.dbCrossPntField != null) {
                        this.dbCrossPntField.ComponentType = value;
                    }
                }
            }
        }
        /// <summary>
        /// CP コード
        /// </summary> 
        public string CPCode {
            // Same forwarding rule as LocationType: template point first, then cross point, and
            // otherwise ignored.
            set {
                if (this.dbTemplatePntField != null) {
                    this.dbTemplatePntField.CPCode = value;
                }
                else {
                    if (this.dbCrossPntField != null) {
                        this.dbCrossPntField.CPCode = value;
                    }
                }
            }
            // Null when neither point is held; the template point's code takes precedence when
            // both are.
            get {
                if (this.dbTemplatePntField == null) {
                    if (this.dbCrossPntField == null) {
                        return null;
                    }
                    return this.dbCrossPntField.CPCode;
                }
                return this.dbTemplatePntField.CPCode;
            }
        }
        /// <summary>
        /// 取り合い有無
        /// </summary> 
        public bool? Existence {
            // Stored on the row itself, independent of which point is linked.
            get {
                return this.tblComposedPntField.Existence;
            }set {
                this.tblComposedPntField.Existence = value;
            }
        }
        /// <summary>
        /// 計算結果の法面勾配
        /// </summary> 
        public SlopeType SlopeType {
            get {
                return this.tblComposedPntField.SlopeType;
            }set {
                this.tblComposedPntField.SlopeType = value;
            }
        }
        /// <summary>
        /// 中心線からのオフセット
        /// </summary> 
        public Distance CLOffset {
            get {
                return this.tblComposedPntField.CLOffset;
            }set {
                this.tblComposedPntField.CLOffset = value;
            }
        }
        /// <summary>
        /// 中心線からの高さ
        /// </summary> 
        public Distance H {
            get {
                return this.tblComposedPntField.H;
            }set {
                this.tblComposedPntField.H = value;
            }
        }
        /// <summary>
        /// シリーズ展開点か否か
        /// </summary>
        public bool SeriesPnt {
            // True exactly when a template point object is held; a row whose TemplatePntID is set
            // but whose template lookup returned null reports false.
            get {
                return dbTemplatePntField != null;
            }
        }
        /// <summary>
        /// 法長線上判定の可否
        /// </summary>
        public bool? Controled {
            get {
                return this.tblComposedPntField.Controled;
            }
            set {
                this.tblComposedPntField.Controled = value;
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DbComposedPnt()
        {
            // The cross point field keeps its default null, so a new instance has no link until
            // one of the setters is used.
            this.dbTemplatePntField = null;
            this.tblComposedPntField = new TblComposedPnt();
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dbTemplatePnt">DbTemplatePnt</param>
        /// <param name="dbCrossPnt">DbCrossPnt</param>
        /// <param name="tblComposedPnt">TblComposedPnt</param>
        internal DbComposedPnt(DbTemplatePnt dbTemplatePnt, DbCrossPnt dbCrossPnt, TblComposedPnt tblComposedPnt)
        {
            // Stores the arguments as given, without the one-link rule the public setters keep;
            // the search methods here pass at most one non-null point.
            this.dbTemplatePntField = dbTemplatePnt;
            this.dbCrossPntField = dbCrossPnt;
            this.tblComposedPntField = tblComposedPnt;
        }
        /// <summary>
        /// データベースからデータを読み込む
        /// </summary>
        /// <param name="dbConnection">データベースに接続された状態のオブジェクト</param>
        /// <param name="id">COMPOSEDPNTテーブルのプライマリキー</param>
        /// <returns>読み込めたらTRUE/失敗したらFALSE</returns>
        public bool ReadFromDB(DBConnection dbConnection, int id)
        {
            // Returns false and leaves this instance unchanged when no row has this key.
            TblComposedPnt tblComposedPnt = TblComposedPnt.ReadFromDB(dbConnection, id);
            if (tblComposedPnt != null)
            {
                // テーブルデータの参照を置き換える
                this.tblComposedPntField = tblComposedPnt;
                // 重複データを削除しておく
                this.dbTemplatePntField = null;
                this.dbCrossPntField = null;
                // 新しいオブジェクトで初期化
                if (tblComposedPnt.TemplatePntID != null)
                {
                    // When both IDs are set, the template point is loaded and the row's CrossPntID
                    // is cleared in memory, so the template link wins; the cross point is loaded
                    // only when TemplatePntID is null.
                    this.dbTemplatePntField = DbTemplatePnt.SearchDB(dbConnection, (int)tblComposedPnt.TemplatePntID);
                    tblComposedPnt.CrossPntID = null;
                }
                else if (tblComposedPnt.CrossPntID != null)
                {
                    this.dbCrossPntField = DbCrossPnt.SearchDB(dbConnection, (int)tblComposedPnt.CrossPntID);
                }
                // True means the row was found; a linked-point lookup that returns null still
                // gives true and leaves that link null.
                return true;
            }
            return false;
        }
        /// <summary>
        /// データベースを検索する。
        /// </summary>
        public static DbComposedPnt SearchDB(DBConnection dbConnection, int id)
        {
            // Follows the same loading rule as ReadFromDB but builds a new instance; returns null
            // when the key is not found.
            DbComposedPnt result = null;
            TblComposedPnt tblComposedPnt = TblComposedPnt.ReadFromDB(dbConnection, id);
            if (tblComposedPnt != null) 
            {
                DbTemplatePnt dbTemplate = null;
                DbCrossPnt dbCross = null;
                if (tblComposedPnt.TemplatePntID != null)
                {
                    dbTemplate = DbTemplatePnt.SearchDB(dbConnection, (int)tblComposedPnt.TemplatePntID);
                    tblComposedPnt.CrossPntID = null;
                }
                else if (tblComposedPnt.CrossPntID != null)
                {
                    dbCross = DbCrossPnt.SearchDB(dbConnection, (int)tblComposedPnt.CrossPntID);
                }
                result = new DbComposedPnt(dbTemplate, dbCross, tblComposedPnt);
            }
            return result;
        }
        /// <summary>
        /// データベースにデータを追加する。
        /// </summary>
        public void AddToDB(DBConnection dbConnection)
        {
            // Only the ComposedPnt row is inserted; the linked point objects are not written here.
            this.tblComposedPntField.AddToDB(dbConnection);
        }
        /// <summary>
        /// データベースにデータを追加する。
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<DbComposedPnt> list)
        {
            // Collects the rows in list order and passes them to TblComposedPnt.AddToDB in a
            // single call; the linked points are not written.
            List<TblComposedPnt> tblComposedList = new List<TblComposedPnt>(list.Count);
            foreach (DbComposedPnt dbComposedPnt in list)
            {
                tblComposedList.Add(dbComposedPnt.tblComposedPntField);
            }
            TblComposedPnt.AddToDB(dbConnection, tblComposedList);
        }
        /// <summary>
        /// データベースを更新する。
        /// </summary>
        public void UpdateToDB(DBConnection dbConnection)
        {
            // Updates only the ComposedPnt row, including whichever link IDs the setters last
            // wrote into it.
            this.tblComposedPntField.UpdateToDB(dbConnection);
        }
        /// <summary>
        /// データベースから削除する。
        /// </summary>
        public void DeleteFromDB(DBConnection dbConnection)
        {
            // A linked cross point is deleted together with this row, keyed by the ID stored in
            // the row rather than by the held object; a template point row is kept.
            if (this.tblComposedPntField.CrossPntID != null)
            {
                DbCrossPnt.DeleteFromDB(dbConnection, (int) this.tblComposedPntField.CrossPntID);
            }
            this.tblComposedPntField.DeleteFromDB(dbConnection);
        }
        /// <summary>
        /// データベースから削除する。
        /// </summary>
        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            // Loads the point first so that the instance delete can see its CrossPntID; an unknown
            // id does nothing.
            DbComposedPnt dbComposed = SearchDB(dbConnection, id);
            if (dbComposed != null)
            {
                dbComposed.DeleteFromDB(dbConnection);
            }
        }
        /// <summary>
        /// データベースから削除する。
        /// </summary>
        public static void DeleteRelatedDataFromDB(DBConnection dbConnection, int id, bool deleteRaw)
        {
            // Rows that refer to this ID are removed before the composed point itself. The order
            // is: control target rows matching ComposedPntID, then each measure point whose
            // TargetPointID matches (through DbFormControlMeasurePnt, with deleteRaw passed on),
            // then DbSoItemInfo for the same id, and last the point with its cross point.
            foreach (int conrolID in TblFormCtrlTargetPnt.GetPrimarykeyList(
                                        dbConnection, "ComposedPntID = " + id.ToString(), true))
            {
                TblFormCtrlTargetPnt.DeleteFromDB(dbConnection, conrolID);
            }
            foreach (int measureID in TblFormControlMeasurePnt.GetPrimarykeyList(
                                        dbConnection, "TargetPointID = " + id.ToString(), true))
            {
                DbFormControlMeasurePnt.DeleteRelatedDataFromDB(dbConnection, measureID, deleteRaw);
            }
            DbSoItemInfo.DeleteFromDB(dbConnection, id);
            DeleteFromDB(dbConnection, id);
        }

        /// <summary>
        /// データベースを検索する
        /// </summary>
        internal static List<DbComposedPnt> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            List<DbComposedPnt> result = new List<DbComposedPnt>();
            // One command serves both joined queries; SearchWithoutCrossPntNoSort disposes its
            // reader before the CommandText is replaced below.
            using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
            {
                // Attaches the connection's open transaction, if any, so both reads run inside it.
                if (dbConnection.Transaction != null)
                {
                    sqlCommand.Transaction = dbConnection.Transaction;
                }
                SearchWithoutCrossPntNoSort(result, sqlCommand, searchCondition);
                // searchCondition is appended verbatim after WHERE in both queries, so its columns
                // must resolve in both joins, for example "BuildFormID = 5"; null means no filter.
                if (searchCondition == null)
                {
                    sqlCommand.CommandText = @"SELECT * FROM ComposedPnt INNER JOIN CrossPnt ON ComposedPnt.CrossPntID=CrossPnt.CrossPntID";
                }
                else
                {
                    sqlCommand.CommandText = @"SELECT * FROM ComposedPnt INNER JOIN CrossPnt ON ComposedPnt.CrossPntID=CrossPnt.CrossPntID WHERE " + searchCondition;
                }
                using (SqlCeDataReader dataReader = SqlCeCommandTool.ExecuteReader(sqlCommand))
                {
                    while (dataReader.Read()) 
                    {
                        // SELECT * returns ComposedPnt and CrossPnt columns in one row, and both
                        // table objects are filled from that same current row of the reader.
                        TblComposedPnt tblComposedPnt = new TblComposedPnt();
                        tblComposedPnt.ReadFromDB(dataReader);
                        TblCrossPnt tblCrossPnt = new TblCrossPnt();
                        tblCrossPnt.ReadFromDB(dataReader);
                        DbCrossPnt dbCrossPnt = new DbCrossPnt(tblCrossPnt);
                        // A row is returned once for each join it matches: a row with only
                        // TemplatePntID set comes from the first query, one with only CrossPntID
                        // from this one, and one with neither ID from neither query.
                        result.Add(new DbComposedPnt(null, dbCrossPnt, tblComposedPnt));
                    }
                }
            }
            // Template and cross points are merged first, then sorted once over the whole list.
            result.Sort(new Comparison<DbComposedPnt>(CompareByPosition));
            return result;
        }

        /// <summary>
        /// データベースを検索する
        /// </summary>
        internal static List<DbComposedPnt> SearchDbWithoutCrossPnt(DBConnection dbConnection, string searchCondition)
        {
            List<DbComposedPnt> result = new List<DbComposedPnt>();
            using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    sqlCommand.Transaction = dbConnection.Transaction;
                }
                // Runs only the template-point join, so composed points linked to cross points are
                // left out of the result.
                SearchWithoutCrossPntNoSort(result, sqlCommand, searchCondition);
            }
            result.Sort(new Comparison<DbComposedPnt>(CompareByPosition));
            return result;
        }

        /// <summary>
        /// CP,FPのみを、並び替えなしで検索する(private用)
        /// </summary>
        private static void SearchWithoutCrossPntNoSort(List<DbComposedPnt> list, SqlCeCommand sqlCommand, string searchCondition)
        {
            // Sets the text on the caller's command and appends rows without sorting; the caller
            // owns the command, the transaction and the sort.
            if (searchCondition == null)
            {
                sqlCommand.CommandText = @"SELECT * FROM ComposedPnt INNER JOIN TemplatePnt ON ComposedPnt.TemplatePntID=TemplatePnt.TemplatePntID";
            }
            else
            {
                sqlCommand.CommandText = @"SELECT * FROM ComposedPnt INNER JOIN TemplatePnt ON ComposedPnt.TemplatePntID=TemplatePnt.TemplatePntID WHERE " + searchCondition;
            }
            using (SqlCeDataReader dataReader = SqlCeCommandTool.ExecuteReader(sqlCommand))
            {
                while (dataReader.Read()) 
                {
                    TblComposedPnt tblComposedPnt = new TblComposedPnt();
                    tblComposedPnt.ReadFromDB(dataReader);
                    TblTemplatePnt tblTemplatePnt = new TblTemplatePnt();
                    tblTemplatePnt.ReadFromDB(dataReader);
                    DbTemplatePnt dbTemplatePnt = new DbTemplatePnt(tblTemplatePnt);
                    // Each row yields a DbTemplatePnt built from the joined columns, with no
                    // separate lookup per row.
                    list.Add(new DbComposedPnt(dbTemplatePnt, null, tblComposedPnt));
                }
            }
        }

        /// <summary>
        /// CP比較（位置）
        /// </summary>
        public static int CompareByPosition(DbComposedPnt lhs, DbComposedPnt rhs)
        {
            // 左右
            if (lhs.LocationType != rhs.LocationType) {
                // Points on different sides are ordered by the integer value of their
                // LocationType.
                return (int) lhs.LocationType - (int)rhs.LocationType;
            }
            // 基準内外
            int l = lhs.LocationNumber >= 0 ? lhs.LocationNumber*2 : lhs.InnerPntNumber >= 0 ? lhs.InnerPntNumber*2+1 : -1;
            // The key is LocationNumber*2 for a template point and InnerPntNumber*2+1 for a cross
            // point, so cross points fall between template numbers. For example, LocationNumber 2
            // gives 4, InnerPntNumber 2 gives 5 and LocationNumber 3 gives 6; -1 means neither
            // number exists.
            int r = rhs.LocationNumber >= 0 ? rhs.LocationNumber*2 : rhs.InnerPntNumber >= 0 ? rhs.InnerPntNumber*2+1 : -1;
            // Both keys must be non-negative. A key of -1 (no number) falls through to the
            // CLOffset comparison below.
            if (l >= 0 && r >= 0) {
                if (l != r) {
                    // On the Left side larger keys sort first (r-l), and on other sides smaller
                    // keys sort first. With keys 4 and 6, Left orders 6 before 4 and Right orders
                    // 4 before 6.
                    return (lhs.LocationType == LocationType.Left)
                            ? r-l : l-r;
                }
                else {
                    // Equal keys fall back to ComposedPntID, again descending on the Left and
                    // ascending otherwise.
                    return (lhs.LocationType == LocationType.Left)
                             ? rhs.ComposedPntID-lhs.ComposedPntID : lhs.ComposedPntID-rhs.ComposedPntID;
                }
            }
            // 中心点もしくは中心点以外
            if (lhs.CLOffset != rhs.CLOffset) {
                // Compared as double, with the smaller offset first and no side-dependent
                // reversal.
                return ((double)lhs.CLOffset < (double)rhs.CLOffset) ? -1 : 1;
            }
            // Equal offsets are ordered by ComposedPntID ascending.
            return lhs.ComposedPntID - rhs.ComposedPntID;
        }

        /// <summary>
        /// 指定した出来形計測のCP,FPをリスト形式で取得する。
        /// 並び順は中心線側
        /// </summary>
        public static List<DbComposedPnt> GetComposedPntListFromDB(DBConnection dbConnection, int buildFormID)
        {
            // Filters both joins by build form; the result is already sorted by CompareByPosition.
            return SearchDB(dbConnection, "BuildFormID = " + buildFormID.ToString());
        }
        /// <summary>
        /// 指定した出来形計測のCP,FPをリスト形式で取得する。
        /// </summary>
        public static List<DbComposedPnt> GetComposedPntListFromDbWithoutCrossPnt(DBConnection dbConnection, int buildFormID)
        {
            // Template-linked points only, sorted by CompareByPosition.
            return SearchDbWithoutCrossPnt(dbConnection, "BuildFormID = " + buildFormID.ToString());
        }

        /// <summary>
        /// 指定した出来形計測の中心ポイントを取得する
        /// </summary>
        public static DbComposedPnt GetCenterComposedPntFromDB(DBConnection dbConnection, int buildFormID)
        {
            // Returns the first centre point after sorting, or null when the build form has none;
            // any further centre points are ignored.
            List<DbComposedPnt> retList = SearchDB(dbConnection, string.Format("BuildFormID={0} AND LocationType={1}", buildFormID, (int)LocationType.Center));
            if (retList.Count > 0) {
                return retList[0];
            }
            return null;
        }

        /// <summary>
        /// 左CPのリストを取得する
        /// 中心に近い順で取得される
        /// </summary>
        public static List<DbComposedPnt> GetLeftComposedPntListFromDB(DBConnection dbConnection, int buildFormID)
        {
            List<DbComposedPnt> retList = SearchDB(dbConnection, string.Format("BuildFormID={0} AND LocationType={1}", buildFormID, (int)LocationType.Left));
            // Left lists come out of the sort with larger position keys first; reversing puts
            // smaller keys first, the same order the right-side lists already have.
            retList.Reverse();
            return retList;
        }

        /// <summary>
        /// 左CPのリストを取得する
        /// 中心に近い順で取得される
        /// </summary>
        public static List<DbComposedPnt> GetLeftComposedPntListFromDbWithoutCrossPnt(DBConnection dbConnection, int buildFormID)
        {
            List<DbComposedPnt> retList = SearchDbWithoutCrossPnt(dbConnection, string.Format("BuildFormID={0} AND LocationType={1}", buildFormID, (int)LocationType.Left));
            // Same reversal as the full left list, over template-linked points only.
            retList.Reverse();
            return retList;
        }

        /// <summary>
        /// 右CPのリストを取得する
        /// 中心に近い順で取得される
        /// </summary>
        public static List<DbComposedPnt> GetRightComposedPntListFromDB(DBConnection dbConnection, int buildFormID)
        {
            // Right points already sort with smaller keys first, so no reversal is needed.
            return SearchDB(dbConnection, string.Format("BuildFormID={0} AND LocationType={1}", buildFormID, (int)LocationType.Right));
        }

        /// <summary>
        /// 右CPのリストを取得する
        /// 中心に近い順で取得される
        /// </summary>
        public static List<DbComposedPnt> GetRightComposedPntListFromDbWithoutCrossPnt(DBConnection dbConnection, int buildFormID)
        {
            // Template-linked right points only, in ascending key order.
            return SearchDbWithoutCrossPnt(dbConnection, string.Format("BuildFormID={0} AND LocationType={1}", buildFormID, (int)LocationType.Right));
        }

        /// <summary>
        /// 指定されたCPコードのCPを検索して返す。無い場合null
        /// </summary>
        public static DbComposedPnt SearchDbByCPCode(DBConnection dbConnection, int buildFormID, string cpCode)
        {
            // The code goes through DBEngine.ConvertSpecialChar before being quoted into the
            // condition; the search covers both joins.
            List<DbComposedPnt> foundList = SearchDB(dbConnection, string.Format("BuildFormID={0} AND CPCode = '{1}'", buildFormID, DBEngine.ConvertSpecialChar(cpCode)));
            if (foundList.Count > 1) {
                // More than one match is treated as an error rather than resolved: throws
                // ArgumentException naming the code.
                throw new ArgumentException(string.Format("Two or more same codes exist. code = {0} ", cpCode));
            }
            else if (foundList.Count <= 0) {
                // No match across either join gives null, as the summary states.
                return null;
            }
            else {
                return foundList[0];
            }
        }

        /// <summary>
        /// インスタンス複製 (Method for copying data member)。
        /// </summary>
        public static DbComposedPnt Copy(DbComposedPnt fromCP)
        {
            // A null source yields an empty new instance rather than null.
            DbComposedPnt newCP = new DbComposedPnt();
            if (fromCP == null)
                return newCP;

            if (fromCP.dbCrossPntField != null)
            {
                // New linked objects are built and their fields copied one by one, so the copy
                // shares no point object with the source. The fields are assigned directly because
                // the TemplatePnt and CrossPnt setters would clear the other link.
                newCP.dbCrossPntField = new DbCrossPnt();
                newCP.CrossPnt.ComponentType = fromCP.CrossPnt.ComponentType;
                newCP.CrossPnt.CPCode = fromCP.CrossPnt.CPCode;
                newCP.CrossPnt.InnerPntNumber = fromCP.CrossPnt.InnerPntNumber;
                newCP.CrossPnt.LocationType = fromCP.CrossPnt.LocationType;
                newCP.CrossPnt.CrossPntID = fromCP.CrossPnt.CrossPntID;
                // The row's CrossPntID is set by hand because the CrossPnt setter is not used.
                newCP.tblComposedPntField.CrossPntID = fromCP.CrossPnt.CrossPntID;
            }

            // Checked independently of the cross point, so a source holding both links yields a
            // copy holding both.
            if (fromCP.dbTemplatePntField != null)
            {
                newCP.dbTemplatePntField = new DbTemplatePnt();
                newCP.TemplatePnt.ComponentType = fromCP.TemplatePnt.ComponentType;
                newCP.TemplatePnt.CPCode = fromCP.TemplatePnt.CPCode;
                newCP.TemplatePnt.LocationNumber = fromCP.TemplatePnt.LocationNumber;
                newCP.TemplatePnt.LocationType = fromCP.TemplatePnt.LocationType;
                newCP.TemplatePnt.TemplateID = fromCP.TemplatePnt.TemplateID;
                newCP.TemplatePnt.TemplatePntID = fromCP.TemplatePnt.TemplatePntID;
                // The row's TemplatePntID is set by hand for the same reason as CrossPntID above.
                newCP.tblComposedPntField.TemplatePntID = fromCP.TemplatePnt.TemplatePntID;
            }

            // Row fields are copied through the properties, including the key via the internal
            // ComposedPntID setter, so the copy carries the same ComposedPntID and BuildFormID as
            // its source.
            newCP.ComposedPntID = fromCP.ComposedPntID;
            newCP.BuildFormID = fromCP.BuildFormID;
            newCP.Existence = fromCP.Existence;
            newCP.SlopeType = fromCP.SlopeType;
            newCP.CLOffset = fromCP.CLOffset;
            newCP.H = fromCP.H;
            newCP.Controled = fromCP.Controled;
            return newCP;
        }
        #endregion
    }
}
