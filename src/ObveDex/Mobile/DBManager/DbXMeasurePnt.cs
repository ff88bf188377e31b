/*
 * Wraps one TblXMeasurePnt row, a measured point in a cross-section survey. Each point belongs to
 * a group record through XMeasurePntsID and may sit under a parent point through ParentID; the
 * properties read and write through the row. A point can link to a TS raw row and a GPS raw row
 * through nullable IDs. DeleteRelatedDataFromDB deletes depth-first: child points recursively,
 * then tape offsets, then the point, then optionally the linked raw rows, whose IDs are read
 * before the point row is removed. Queries go through the internal SearchDB, and type filters are
 * built by MakeTypeCondition as a bitwise test on PointType.
 */
using System.Collections.Generic;
using System.Linq;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager
{
    /// <summary>
    /// 横断面測量計測点情報クラス
    /// </summary>
    public class DbXMeasurePnt
    {
        #region constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DbXMeasurePnt()
        {
            // An empty row is created so the properties have a target; such an instance is filled
            // through the setters and then passed to AddToDB.
            tblXMeasurePntField = new TblXMeasurePnt();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="tblXMeasurePnt">横断面測量計測点情報テーブル</param>
        internal DbXMeasurePnt(TblXMeasurePnt tblXMeasurePnt)
        {
            tblXMeasurePntField = tblXMeasurePnt;
        }
        #endregion

        #region property

        /// <summary>
        /// All properties delegate to this row; ReadFromDB replaces it, and the static list AddToDB
        /// reads it on each instance.
        /// </summary>
        private TblXMeasurePnt tblXMeasurePntField;

        /// <summary>
        /// 横断面測量計測点情報ID
        /// </summary>
        public int XMeasurePntID
        {
            get { return tblXMeasurePntField.XMeasurePntID; }
            // The ID setter is internal, so outside this assembly the key is read-only.
            internal set { tblXMeasurePntField.XMeasurePntID = value; }
        }

        /// <summary>
        /// 横断面測量計測点情報取りまとめテーブルID
        /// </summary>
        public int XMeasurePntsID
        {
            get { return tblXMeasurePntField.XMeasurePntsID; }
            set { tblXMeasurePntField.XMeasurePntsID = value; }
        }

        /// <summary>
        /// 親点ID
        /// </summary>
        public int? ParentID
        {
            // A null ParentID marks a top-level point; SearchDbByParentID matches such rows with
            // IS NULL.
            get { return tblXMeasurePntField.ParentID; }
            set { tblXMeasurePntField.ParentID = value; }
        }

        /// <summary>
        /// TS観測生測量データID
        /// </summary>
        public int? TSRawID
        {
            // The TS and GPS raw links are nullable; DeleteRelatedDataFromDB deletes only the
            // links that are set.
            get { return tblXMeasurePntField.TSRawID; }
            set { tblXMeasurePntField.TSRawID = value; }
        }

        /// <summary>
        /// GPS観測生測量データID
        /// </summary>
        public int? GPSRawID
        {
            get { return tblXMeasurePntField.GPSRawID; }
            set { tblXMeasurePntField.GPSRawID = value; }
        }

        /// <summary>
        /// 追加測点名用の単体距離
        /// </summary>
        public double StakeLen
        {
            get { return tblXMeasurePntField.StakeLen; }
            set { tblXMeasurePntField.StakeLen = value; }
        }

        /// <summary>
        /// 計測済み状態
        /// </summary>
        public int MsrState
        {
            get { return tblXMeasurePntField.MsrState; }
            set { tblXMeasurePntField.MsrState = value; }
        }

        /// <summary>
        /// 後視点フラグ
        /// </summary>
        public bool BackSight
        {
            get { return tblXMeasurePntField.BackSight; }
            set { tblXMeasurePntField.BackSight = value; }
        }

        /// <summary>
        /// 種別
        /// </summary>
        public int PointType
        {
            // PointType is tested bit by bit through MakeTypeCondition, so one value can satisfy
            // several type masks.
            get { return tblXMeasurePntField.PointType; }
            set { tblXMeasurePntField.PointType = value; }
        }

        /// <summary>
        /// TP点番号
        /// </summary>
        public int TPNumber
        {
            // TPNumber is the field filtered by the range overload of SearchDbByNameAndType, where
            // the start is inclusive and the end is exclusive.
            get { return tblXMeasurePntField.TPNumber; }
            set { tblXMeasurePntField.TPNumber = value; }
        }

        /// <summary>
        /// 点名称のソートフラグ
        /// </summary>
        public bool NoSortFlag
        {
            get { return tblXMeasurePntField.NoSortFlag; }
            set { tblXMeasurePntField.NoSortFlag = value; }
        }

        /// <summary>
        /// 中心杭との位置関係
        /// </summary>
        public int LeftSide
        {
            get { return tblXMeasurePntField.LeftSide; }
            set { tblXMeasurePntField.LeftSide = value; }
        }

        #endregion

        #region method

        /// <summary>
        /// IDで読み込む
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="id">目的の横断面測量計測点情報テーブルのID</param>
        /// <returns>成功：true、失敗：false</returns>
        public bool ReadFromDB(DBConnection dbConnection, int id)
        {
            // On a miss the current row is kept and false is returned.
            TblXMeasurePnt tblXMeasurePnt = TblXMeasurePnt.ReadFromDB(dbConnection, id);
            if (tblXMeasurePnt != null)
            {
                tblXMeasurePntField = tblXMeasurePnt;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 検索で読み込む
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="id">対象データのプライマリキー</param>
        /// <returns>成功：DbXMeasurePnt、失敗：null</returns>
        public static DbXMeasurePnt SearchDB(DBConnection dbConnection, int id)
        {
            // Returns a new wrapper, or null when the id is not found.
            DbXMeasurePnt result = null;
            TblXMeasurePnt tblXMeasurePnt = TblXMeasurePnt.ReadFromDB(dbConnection, id);
            if (tblXMeasurePnt != null)
            {
                result = new DbXMeasurePnt(tblXMeasurePnt);
            }
            return result;
        }

        /// <summary>
        /// 横断面測量計測点情報テーブルをデータベースに保存する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        public void AddToDB(DBConnection dbConnection)
        {
            tblXMeasurePntField.AddToDB(dbConnection);
        }

        /// <summary>
        /// 横断面測量計測点情報テーブルを複数レコードデータベースに保存する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="list">横断面測量計測点情報テーブルリスト</param>
        public static void AddToDB(DBConnection dbConnection, List<DbXMeasurePnt> list)
        {
            // Rows are gathered in input order and inserted in one table-layer call; a null list
            // throws at list.Count.
            List<TblXMeasurePnt> tblList = new List<TblXMeasurePnt>(list.Count);
            foreach (DbXMeasurePnt dbXMeasurePnt in list)
            {
                tblList.Add(dbXMeasurePnt.tblXMeasurePntField);
            }
            TblXMeasurePnt.AddToDB(dbConnection, tblList);
        }

        /// <summary>
        /// 横断面測量計測点情報テーブルを更新する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        public void UpdateToDB(DBConnection dbConnection)
        {
            tblXMeasurePntField.UpdateToDB(dbConnection);
        }

        /// <summary>
        /// 横断面測量計測点情報テーブルを削除する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        public void DeleteFromDB(DBConnection dbConnection)
        {
            // Removes only this row; child points, tape offsets and raw data are left in place.
            tblXMeasurePntField.DeleteFromDB(dbConnection);
        }

        /// <summary>
        /// 横断面測量計測点情報テーブルを削除する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="id">横断面測量計測点情報テーブルのプライマリーID</param>
        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            // Deletes by key without loading the row or touching its children.
            TblXMeasurePnt.DeleteFromDB(dbConnection, id);
        }

        /// <summary>
        /// 横断面測量計測点情報テーブルと関連する情報を削除する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="id">横断面測量計測点情報テーブルのプライマリーID</param>
        /// <param name="deleteRaw">TS観測/GPS観測生測量データ削除フラグ</param>
        /// <remarks>TS観測/GPS観測生測量データ削除フラグがtrueの時、生測量情報も削除される</remarks>
        public static void DeleteRelatedDataFromDB(DBConnection dbConnection, int id, bool deleteRaw)
        {
            // Children are removed first, each through this same method, so deletion proceeds from
            // the leaves upward; every child point gets its own tape offsets and raw data handled
            // before its parent.
            List<int> childList = TblXMeasurePnt.GetPrimarykeyList(dbConnection, "ParentID = " + id, true);
            foreach (int childID in childList)
            {
                DeleteRelatedDataFromDB(dbConnection, childID, deleteRaw);
            }

            // Tape offset rows tied to this point are deleted before the point itself.
            List<int> tapesList = TblXMeasureTapeOffset.GetPrimarykeyList(dbConnection, "XMeasurePntID = " + id, true);
            foreach (int tapesID in tapesList)
            {
                DbXMeasureTapeOffset.DeleteFromDB(dbConnection, tapesID);
            }

            // The raw IDs start as null, so no raw data is deleted when deleteRaw is false or when
            // the point row cannot be read.
            int? tsRawID = null;
            int? gpsRawID = null;
            if (deleteRaw)
            {
                // The row is read here because this method is static and has only the id. The read
                // must come before DeleteFromDB below, because the raw IDs cannot be read once the
                // row is deleted.
                TblXMeasurePnt currentXMsrPnt = TblXMeasurePnt.ReadFromDB(dbConnection, id);
                if (currentXMsrPnt != null)
                {
                    tsRawID = currentXMsrPnt.TSRawID;
                    gpsRawID = currentXMsrPnt.GPSRawID;
                }
            }
            DeleteFromDB(dbConnection, id);

            // Raw rows are deleted after the point that refers to them. The TS path goes through
            // DbTSRawData.DeleteFromDB, which loads the TS row and deletes it in its own
            // transaction with point-name cleanup, and keeps the station.
            if (deleteRaw)
            {
                if (tsRawID != null)
                {
                    DbTSRawData.DeleteFromDB(dbConnection, (int)tsRawID);
                }
                if (gpsRawID != null)
                {
                    DbGPSRawData.DeleteFromDB(dbConnection, (int)gpsRawID);
                }
            }
        }
        #endregion

        internal static List<DbXMeasurePnt> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            // The table search receives "XMeasurePntID" as its third argument, whereas the other
            // wrappers in this namespace pass null there.
            List<TblXMeasurePnt> tblList = TblXMeasurePnt.SearchDB(dbConnection, searchCondition, "XMeasurePntID");
            List<DbXMeasurePnt> result = new List<DbXMeasurePnt>(tblList.Count);
            foreach (var tbl in tblList)
            {
                result.Add(new DbXMeasurePnt(tbl));
            }
            return result;
        }

        /// <summary>
        /// 横断面測量計測点情報取りまとめテーブルIDからデータベース情報取得 
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="xMeasurePntsID">横断面測量計測点情報取りまとめテーブルID</param>
        /// <returns>取得した横断面測量計測点情報取りまとめテーブルIDからデータベース情報リスト</returns>
        public static List<DbXMeasurePnt> GetXMeasurePntListFromDB(DBConnection dbConnection, int xMeasurePntsID)
        {
            // For group 7 the condition is "XMeasurePntsID = 7".
            return SearchDB(dbConnection, "XMeasurePntsID = " + xMeasurePntsID);
        }

        /// <summary>
        /// 親点IDでデータベース情報取得 
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="xMeasurePntsID">横断面測量計測点情報取りまとめテーブルID</param>
        /// <param name="parentID">親点ID</param>
        /// <returns>取得した親点IDからデータベース情報</returns>
        public static List<DbXMeasurePnt> SearchDbByParentID(DBConnection dbConnection, int xMeasurePntsID, int? parentID)
        {
            // A null parent needs its own branch, because concatenating null would leave "ParentID
            // = " with nothing after it.
            if (parentID != null)
            {
                return SearchDB(dbConnection, "XMeasurePntsID = " + xMeasurePntsID + " AND ParentID = " + parentID);
            }
            else
            {
                return SearchDB(dbConnection, "XMeasurePntsID = " + xMeasurePntsID + " AND ParentID IS NULL");
            }
        }

        /// <summary>
        /// 横断面測量計測点情報の親IDを指定して子供を取り出す
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <returns>横断面測量計測点情報リスト</returns>
        public List<DbXMeasurePnt> GetChildrenFromDB(DBConnection dbConnection)
        {
            // The group ID and this point's own ID are used as the filter. Because XMeasurePntID
            // is a non-null int, this never takes the IS NULL branch and never returns top-level
            // points.
            return SearchDbByParentID(dbConnection, XMeasurePntsID, XMeasurePntID);
        }

        /// <summary>
        /// 名称種別からデータベース情報取得
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="xMeasurePntsID">横断面測量計測点情報取りまとめテーブルID</param>
        /// <param name="pointType">点種別</param>
        /// <returns>横断面測量計測点情報リスト</returns>
        public static List<DbXMeasurePnt> SearchDbByNameAndType(DBConnection dbConnection, int xMeasurePntsID, int pointType)
        {
            // With group 2 and pointType 5 the condition is "XMeasurePntsID = 2 AND (PointType &
            // 5) != 0", which matches rows that have either of those bits set.
            return SearchDB(dbConnection, "XMeasurePntsID = " + xMeasurePntsID + " AND " + MakeTypeCondition(pointType));
        }

        /// <summary>
        /// 名称種別からデータベース情報取得
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="xMeasurePntsID">横断面測量計測点情報取りまとめテーブルID</param>
        /// <param name="startNo">取得開始点番号</param>
        /// <param name="endNo">取得終了点番号</param>
        /// <returns>横断面測量計測点情報リスト</returns>
        public static List<DbXMeasurePnt> SearchDbByNameAndType(DBConnection dbConnection, int xMeasurePntsID, int startNo, int endNo)
        {
            // The mask is fixed at 16, and the TPNumber range is half-open: startNo 1 and endNo 4
            // select TPNumber 1, 2 and 3, while endNo at or below startNo matches no row.
            return SearchDB(dbConnection, "XMeasurePntsID = " + xMeasurePntsID + " AND " + MakeTypeCondition(16) + " AND TPNumber >= " + startNo + " AND TPNumber < " + endNo);
        }

        /// <summary>
        /// TS生測定データIDからデータベース情報取得
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="tsRawID">TS観測生測量データID</param>
        /// <returns>横断面測量計測点情報</returns>
        public static DbXMeasurePnt SearchDbByTSRawID(DBConnection dbConnection, int tsRawID)
        {
            // Only the first match is returned, in the order SearchDB yields; with no match the
            // result is null.
            List<DbXMeasurePnt> list = SearchDB(dbConnection, "TSRawID = " + tsRawID);
            return (list.Count != 0) ? list[0] : null;
        }

        /// <summary>
        /// GPS生測定データIDからデータベース情報取得
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="gpsRawID">GPS観測生測定データID</param>
        /// <returns>横断面測量計測点情報</returns>
        public static DbXMeasurePnt SearchDbByGPSRawID(DBConnection dbConnection, int gpsRawID)
        {
            // Returns the first match for this GPS raw ID, or null if there is none.
            List<DbXMeasurePnt> list = SearchDB(dbConnection, "GPSRawID = " + gpsRawID);
            return (list.Count != 0) ? list[0] : null;
        }

        /// <summary>
        /// The zero is supplied as a format argument, so mask 8 gives "(PointType &amp; 8) != 0". A
        /// row matches when it shares at least one set bit with the mask, which means a mask of 0
        /// matches no row.
        /// </summary>
        internal static string MakeTypeCondition(int pointType)
        {
            return string.Format("(PointType & {0}) != {1}", pointType, 0);
        }
    }
}
