/*
 * Wraps one TblXMeasurePnts row, the group record for a cross-section's measured points. It holds
 * the alignment link, a name, height and width settings, instrument and observer text, weather and
 * a creation time. Its properties read and write through that row, except HeightCenter, which
 * converts between double and Distance. Reading, inserting, updating and deleting forward to
 * TblXMeasurePnts. DeleteRelatedDataFromDB deletes every point in the group through
 * DbXMeasurePnt.DeleteRelatedDataFromDB and then the group row. Lookups list every group or filter
 * by alignment, by a cumulative-distance range, or by name.
 */
using System.Collections.Generic;
using System.Linq;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager
{
    /// <summary>
    /// 横断面測量計測点情報取りまとめデータベースクラス
    /// </summary>
    public class DbXMeasurePnts
    {
        #region constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DbXMeasurePnts()
        {
            // An empty row is created so the properties have a target; such an instance is filled
            // through the setters and then passed to AddToDB.
            tblXMeasurePntsField = new TblXMeasurePnts();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="tblXMeasurePnts">横断面測量計測点情報取りまとめテーブル</param>
        internal DbXMeasurePnts(TblXMeasurePnts tblXMeasurePnts)
        {
            tblXMeasurePntsField = tblXMeasurePnts;
        }
        #endregion

        #region property

        /// <summary>
        /// All properties delegate to this row; ReadFromDB replaces it, and the static list AddToDB
        /// reads it on each instance.
        /// </summary>
        private TblXMeasurePnts tblXMeasurePntsField;

        /// <summary>
        /// 横断面測量IDテーブル
        /// </summary>
        public int XMeasurePntsID
        {
            get { return tblXMeasurePntsField.XMeasurePntsID; }
            // The ID setter is internal, so outside this assembly the key is read-only.
            internal set { tblXMeasurePntsField.XMeasurePntsID = value; }
        }

        /// <summary>
        /// 線形IDテーブル
        /// </summary>
        public int AlignmentID
        {
            get { return tblXMeasurePntsField.AlignmentID; }
            set { tblXMeasurePntsField.AlignmentID = value; }
        }

        /// <summary>
        /// 名前
        /// </summary>
        public string Name
        {
            get { return tblXMeasurePntsField.Name; }
            set { tblXMeasurePntsField.Name = value; }
        }

        /// <summary>
        /// 高さ中心
        /// </summary>
        public double HeightCenter
        {
            // The stored value is a Distance but is exposed as a double, with an explicit cast in
            // each direction, so Distance's own conversions apply both when reading and when
            // writing.
            get { return (double)tblXMeasurePntsField.HeightCenter; }
            set { tblXMeasurePntsField.HeightCenter = (Distance)value; }
        }

        /// <summary>
        /// 高さ-タイプ
        /// </summary>
        public int HeightType
        {
            get { return tblXMeasurePntsField.HeightType; }
            set { tblXMeasurePntsField.HeightType = value; }
        }

        /// <summary>
        /// 入力された高さ
        /// </summary>
        public Distance HeightInput
        {
            // HeightInput, HeightRef and HeightBuff are stored independently; this wrapper never
            // derives one of them from another.
            get { return tblXMeasurePntsField.HeightInput; }
            set { tblXMeasurePntsField.HeightInput = value; }
        }

        /// <summary>
        /// 内部値の規定値
        /// </summary>
        public Distance HeightRef
        {
            get { return tblXMeasurePntsField.HeightRef; }
            set { tblXMeasurePntsField.HeightRef = value; }
        }

        /// <summary>
        /// 偏位値かオフセットの高さ
        /// </summary>
        public Distance HeightBuff
        {
            get { return tblXMeasurePntsField.HeightBuff; }
            set { tblXMeasurePntsField.HeightBuff = value; }
        }

        /// <summary>
        /// 計測済み状態
        /// </summary>
        public bool SurveyDone
        {
            get { return tblXMeasurePntsField.SurveyDone; }
            set { tblXMeasurePntsField.SurveyDone = value; }
        }

        /// <summary>
        /// マシン名
        /// </summary>
        public string MachineName
        {
            get { return tblXMeasurePntsField.MachineName; }
            set { tblXMeasurePntsField.MachineName = value; }
        }

        /// <summary>
        /// シリアルナンバー
        /// </summary>
        public string SerialNO
        {
            // The public name SerialNO maps to the row's SerialNo, which differs only in letter
            // case.
            get { return tblXMeasurePntsField.SerialNo; }
            set { tblXMeasurePntsField.SerialNo = value; }
        }

        /// <summary>
        /// オブザーバのイニシャル等
        /// </summary>
        public string Observer
        {
            get { return tblXMeasurePntsField.Observer; }
            set { tblXMeasurePntsField.Observer = value; }
        }

        /// <summary>
        /// 累加始点からの距離
        /// </summary>
        public Distance CumulativeDist
        {
            get { return tblXMeasurePntsField.CumulativeDist; }
            set { tblXMeasurePntsField.CumulativeDist = value; }
        }

        /// <summary>
        /// 偏距
        /// </summary>
        public Distance EccentricDist
        {
            get { return tblXMeasurePntsField.EccentricDist; }
            set { tblXMeasurePntsField.EccentricDist = value; }
        }

        /// <summary>
        /// 横巾
        /// </summary>
        public Distance Width
        {
            get { return tblXMeasurePntsField.Width; }
            set { tblXMeasurePntsField.Width = value; }
        }

        /// <summary>
        /// 横巾-タイプ
        /// </summary>
        public int WidthType
        {
            get { return tblXMeasurePntsField.WidthType; }
            set { tblXMeasurePntsField.WidthType = value; }
        }

        /// <summary>
        /// 入力された横巾
        /// </summary>
        public Distance WidthInput
        {
            get { return tblXMeasurePntsField.WidthInput; }
            set { tblXMeasurePntsField.WidthInput = value; }
        }

        /// <summary>
        /// 横巾-内部値バッファー
        /// </summary>
        public Distance WidthBuff
        {
            get { return tblXMeasurePntsField.WidthBuff; }
            set { tblXMeasurePntsField.WidthBuff = value; }
        }
        /// <summary>
        /// 天気コード
        /// </summary>
        public WeatherCode? WeatherCode
        {
            // WeatherCode and WindScale are nullable, so a group may have no weather recorded.
            get { return tblXMeasurePntsField.WeatherCode; }
            set { tblXMeasurePntsField.WeatherCode = value; }
        }

        /// <summary>
        /// 風力
        /// </summary>
        public int? WindScale
        {
            get { return tblXMeasurePntsField.WindScale; }
            set { tblXMeasurePntsField.WindScale = value; }
        }

        /// <summary>
        /// 作成時間
        /// </summary>
        public System.DateTime CreateDate
        {
            // The constructors do not fill CreateDate, so a new group carries whatever value its
            // fresh row holds until this setter is used.
            get { return tblXMeasurePntsField.CreateDate; }
            set { tblXMeasurePntsField.CreateDate = value; }
        }

        #endregion //property

        #region method

        /// <summary>
        /// IDで読み込む
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="id">目的の横断面測量計測点情報取りまとめテーブルのID</param>
        /// <returns>成功：true、失敗：false</returns>
        public bool ReadFromDB(DBConnection dbConnection, int id)
        {
            // On a miss the current row is kept and false is returned.
            TblXMeasurePnts tblXMeasurePnts = TblXMeasurePnts.ReadFromDB(dbConnection, id);
            if (tblXMeasurePnts != null)
            {
                tblXMeasurePntsField = tblXMeasurePnts;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 検索で読み込む
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="id">対象データのプライマリキー</param>
        /// <returns>成功：DbXMeasurePnts、失敗：null</returns>
        public static DbXMeasurePnts SearchDB(DBConnection dbConnection, int id)
        {
            // Returns a new wrapper, or null when the id is not found.
            DbXMeasurePnts result = null;
            TblXMeasurePnts tblXMeasurePnts = TblXMeasurePnts.ReadFromDB(dbConnection, id);
            if (tblXMeasurePnts != null)
            {
                result = new DbXMeasurePnts(tblXMeasurePnts);
            }
            return result;
        }

        /// <summary>
        /// 横断面測量計測情報テーブルをデータベースに保存する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        public void AddToDB(DBConnection dbConnection)
        {
            tblXMeasurePntsField.AddToDB(dbConnection);
        }

        /// <summary>
        /// 横断面測量計測点情報テーブルを複数レコードデータベースに保存する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="list">横断面測量計測点情報テーブルリスト</param>
        public static void AddToDB(DBConnection dbConnection, List<DbXMeasurePnts> list)
        {
            // Rows are gathered in input order and inserted in one table-layer call; a null list
            // throws at list.Count.
            List<TblXMeasurePnts> tblList = new List<TblXMeasurePnts>(list.Count);
            foreach (DbXMeasurePnts dbXMeasurePnts in list)
            {
                tblList.Add(dbXMeasurePnts.tblXMeasurePntsField);
            }
            TblXMeasurePnts.AddToDB(dbConnection, tblList);
        }

        /// <summary>
        /// 横断面測量計測点情報テーブルを更新する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        public void UpdateToDB(DBConnection dbConnection)
        {
            tblXMeasurePntsField.UpdateToDB(dbConnection);
        }

        /// <summary>
        /// 横断面測量計測点情報テーブルを削除する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        public void DeleteFromDB(DBConnection dbConnection)
        {
            // Removes only the group row; its measured points are left in place.
            tblXMeasurePntsField.DeleteFromDB(dbConnection);
        }

        /// <summary>
        /// 横断面測量計測点情報テーブルを削除する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="id">横断面測量計測点情報取りまとめテーブルのプライマリーID</param>
        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            // Deletes by key without loading the row or touching its points.
            TblXMeasurePnts.DeleteFromDB(dbConnection, id);
        }

        /// <summary>
        /// 横断面測量計測点情報テーブルと関連する情報を削除する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="id">横断面測量計測点情報取りまとめテーブルのプライマリーID</param>
        /// <param name="deleteRaw">TS観測/GPS観測生測量データ削除フラグ</param>
        public static void DeleteRelatedDataFromDB(DBConnection dbConnection, int id, bool deleteRaw)
        {
            // The key list is fetched once and includes child points, because children share their
            // parent's group ID. A child already removed through its parent's recursion is
            // therefore visited again. On that visit the child and tape queries find nothing and
            // the read returns null, so no raw data is deleted twice; only the final delete by id
            // runs again.
            List<int> measurePtIDList = TblXMeasurePnt.GetPrimarykeyList(dbConnection, "XMeasurePntsID = " + id, true);
            foreach (int measurePtID in measurePtIDList)
            {
                DbXMeasurePnt.DeleteRelatedDataFromDB(dbConnection, measurePtID, deleteRaw);
            }
            // The group row is deleted after all of its points.
            DeleteFromDB(dbConnection, id);
        }
        #endregion

        internal static List<DbXMeasurePnts> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            // Each returned row is wrapped one-for-one in the order the table layer returns them.
            List<TblXMeasurePnts> tblList = TblXMeasurePnts.SearchDB(dbConnection, searchCondition, null);
            List<DbXMeasurePnts> result = new List<DbXMeasurePnts>(tblList.Count);
            foreach (var tbl in tblList)
            {
                result.Add(new DbXMeasurePnts(tbl));
            }
            return result;
        }

        /// <summary>
        /// 横断面測量計測点情報テーブルリストを取得する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <returns>横断面測量計測点情報テーブルリスト</returns>
        public static List<DbXMeasurePnts> GetXMeasurePntsListFromDB(DBConnection dbConnection)
        {
            // Passes null as the condition instead of a filter string.
            return SearchDB(dbConnection, null);
        }

        /// <summary>
        /// 線形IDからデータベース情報取得 
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="alignmentID">線形ID</param>
        /// <returns>取得した線形IDからデータベース情報リスト</returns>
        public static List<DbXMeasurePnts> GetXMeasurePntsListFromDB(DBConnection dbConnection, int alignmentID)
        {
            // For alignmentID 3 the condition is "AlignmentID = 3".
            return SearchDB(dbConnection, "AlignmentID = " + alignmentID);
        }

        /// <summary>
        /// 線形ID、開始・終了の累加距離から横断面測量計測点情報取りまとめテーブルリスト情報取得 
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="alignmentID">線形ID</param>
        /// <param name="startCumulativeDist">横断面測量計測点情報取りまとめの累加始点からの距離（開始）</param>
        /// <param name="endCumulativeDist">横断面測量計測点情報取りまとめの累加始点からの距離（終了）</param>
        /// <returns>横断面測量計測点情報取りまとめテーブルリスト</returns>
        public static List<DbXMeasurePnts> GetXMeasurePntsListFromDB(DBConnection dbConnection, int alignmentID,
                                                  Distance startCumulativeDist, Distance endCumulativeDist)
        {
            // The range is half-open, so adjacent ranges such as 0 to 100 and 100 to 200 never
            // both return the group at 100. The Distance values are written into the text through
            // their string conversion.
            return SearchDB(dbConnection,
                            "AlignmentID = " + alignmentID
                            + " AND CumulativeDist >= " + startCumulativeDist + " AND CumulativeDist < " + endCumulativeDist);
        }

        /// <summary>
        /// 線形IDと名前からデータベース情報取得 
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="alignmentID">線形ID</param>
        /// <param name="name">名前</param>
        /// <returns>取得した情報リスト</returns>
        public static List<DbXMeasurePnts> SearchDbByName(DBConnection dbConnection, int alignmentID, string name)
        {
            // No operator follows "Name": the comparison text and any quoting of the name come
            // entirely from DBEngine.ConvertWildCard.
            return SearchDB(dbConnection, "AlignmentID = " + alignmentID + " AND Name" + DBEngine.ConvertWildCard(name));
        }
    }
}
