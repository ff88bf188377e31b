/*
 * Wraps one TblVertical row of vertical alignment data, exposing its columns as properties that
 * read and write through that row. Reading, inserting, batch inserting, updating and deleting
 * forward to TblVertical. DeleteRelatedDataFromDB removes a vertical together with what hangs off
 * it: first every cross section with that VerticalID through DbXSection.DeleteRelatedDataFromDB,
 * then every PVI point with that VerticalID, and only then the vertical row. Lookups by alignment
 * ID and by name build condition strings and go through the internal SearchDB.
 */
using System.Collections.Generic;
using System.Linq;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager
{
    /// <summary>
    /// 縦断線形登録データクラス
    /// </summary>
	public class DbVertical
	{
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DbVertical()
        {
            // An empty row is created so the properties have a target; such an instance is filled
            // through the setters and then passed to AddToDB.
            tblVerticalField = new TblVertical();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="tblVertical">縦断線形登録テーブル</param>
        internal DbVertical(TblVertical tblVertical)
        {
            tblVerticalField = tblVertical;
        }

        /// <summary>
        /// All properties delegate to this row; ReadFromDB replaces it and the static list AddToDB
        /// reads it on each instance to batch the rows.
        /// </summary>
        private TblVertical tblVerticalField;

        #region properties

        /// <summary>
        /// 縦断線形登録ID
        /// </summary>
        public int VerticalID
        {
            get { return tblVerticalField.VerticalID; }
            set { tblVerticalField.VerticalID = value; }
        }

        /// <summary>
        /// 線形IDテーブル
        /// </summary>
        public int AlignmentID
        {
            get { return tblVerticalField.AlignmentID; }
            set { tblVerticalField.AlignmentID = value; }
        }

        /// <summary>
        /// 名前
        /// </summary>
        public string Name
        {
            get { return tblVerticalField.Name; }
            set { tblVerticalField.Name = value; }
        }

        /// <summary>
        /// 累加始点からの距離
        /// </summary>
        public Distance CumulativeDist
        {
            get { return tblVerticalField.CumulativeDist; }
            set { tblVerticalField.CumulativeDist = value; }
        }

        /// <summary>
        /// この縦断線形の距離
        /// </summary>
        public Distance Length
        {
            get { return tblVerticalField.Length; }
            set { tblVerticalField.Length = value; }
        }

        /// <summary>
        /// 備考
        /// </summary>
        public string Note
        {
            get { return tblVerticalField.Note; }
            set { tblVerticalField.Note = value; }
        }
        #endregion

        #region method

        /// <summary>
        /// IDで読み込む
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="id">目的の縦断線形登録テーブルのID</param>
        /// <returns>成功：true、失敗：false</returns>
        public bool ReadFromDB(DBConnection dbConnection, int id)
        {
            // On a miss the current row is kept and false is returned, so earlier values survive a
            // failed read.
            TblVertical tblVertical = TblVertical.ReadFromDB(dbConnection, id);
            if (tblVertical != null)
            {
                tblVerticalField = tblVertical;
                return true;
            }
            return false;
        }

        /// <summary>
        /// DB情報を取得する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="id">対象データのプライマリキー</param>
        /// <returns>成功：DbVertical、失敗：null</returns>
        public static DbVertical SearchDB(DBConnection dbConnection, int id)
        {
            // Returns a new wrapper, or null when the id is not found.
            DbVertical result = null;
            TblVertical data = TblVertical.ReadFromDB(dbConnection, id);
            if (data != null)
            {
                result = new DbVertical(data);
            }
            return result;
        }

        /// <summary>
        /// 縦断線形登録データベースに保存する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        public void AddToDB(DBConnection dbConnection)
        {
            tblVerticalField.AddToDB(dbConnection);
        }

        /// <summary>
        /// 縦断線形登録情報テーブルを複数レコードデータベースに保存する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="list">縦断線形登録情報テーブルリスト</param>
        public static void AddToDB(DBConnection dbConnection, List<DbVertical> list)
        {
            // Rows are gathered in input order and inserted in one table-layer call; a null list
            // throws at list.Count.
            List<TblVertical> tblList = new List<TblVertical>(list.Count);
            foreach (DbVertical dbVertical in list)
            {
                tblList.Add(dbVertical.tblVerticalField);
            }
            TblVertical.AddToDB(dbConnection, tblList);
        }

        /// <summary>
        /// 縦断線形登録情報テーブルを更新する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        public void UpdateToDB(DBConnection dbConnection)
        {
            tblVerticalField.UpdateToDB(dbConnection);
        }

        /// <summary>
        /// 縦断線形登録情報テーブルを削除する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        public void DeleteFromDB(DBConnection dbConnection)
        {
            // Removes only this row; cross sections and PVI points that refer to it are left in
            // place. Use DeleteRelatedDataFromDB to remove them as well.
            tblVerticalField.DeleteFromDB(dbConnection);
        }

        /// <summary>
        /// 縦断線形登録情報テーブルを削除する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="id">縦断線形登録情報テーブルのプライマリーID</param>
        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            // Deletes by key without loading the row first.
            TblVertical.DeleteFromDB(dbConnection, id);
        }

        /// <summary>
        /// 縦断線形登録情報テーブルと関連する情報を削除する
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="id">縦断線形登録情報テーブルのプライマリーID</param>
        /// <param name="deleteRaw">TS観測/GPS観測生測量データ削除フラグ</param>
        public static void DeleteRelatedDataFromDB(DBConnection dbConnection, int id, bool deleteRaw)
        {
            // Each cross section with this VerticalID is deleted with its own related data, and
            // deleteRaw is passed down so raw measurement rows go too when it is true.
            List<int> xsecIDList = TblXSections.GetPrimarykeyList(dbConnection, "VerticalID = " + id, true);
            foreach (int xsecID in xsecIDList)
            {
                DbXSection.DeleteRelatedDataFromDB(dbConnection, xsecID, deleteRaw);
            }
            // The PVI points are deleted after the cross sections and before the vertical row.
            List<int> pviIDList = TblPVIPnt.GetPrimarykeyList(dbConnection, "VerticalID = " + id, true);
            foreach (int pviID in pviIDList)
            {
                DbPVIPnt.DeleteFromDB(dbConnection, pviID);
            }
            // The vertical row goes last, after its dependents. This method begins no transaction
            // of its own, so a caller that wants all-or-nothing deletion has to wrap the call in
            // one.
            DeleteFromDB(dbConnection, id);
        }
        #endregion

        internal static List<DbVertical> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            // Each returned row is wrapped one-for-one in the order the table layer returns them.
            List<TblVertical> tblList = TblVertical.SearchDB(dbConnection, searchCondition, null);
            List<DbVertical> result = new List<DbVertical>(tblList.Count);
            foreach (TblVertical tbl in tblList)
            {
                result.Add(new DbVertical(tbl));
            }
            return result;
        }

        /// <summary>
        /// 縦断線形登録情報からデータベース情報取得 
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="alignmentID">線形ID</param>
        /// <returns>取得した線形IDからデータベース情報リスト</returns>
        public static List<DbVertical> GetVerticalListFromDB(DBConnection dbConnection, int alignmentID)
        {
            // For alignmentID 3 the condition is "AlignmentID = 3".
            return SearchDB(dbConnection, "AlignmentID = " + alignmentID);
        }

        /// <summary>
        /// 線形IDと名前からデータベース情報取得 
        /// </summary>
        /// <param name="dbConnection">DBコネクション</param>
        /// <param name="alignmentID">線形ID</param>
        /// <param name="name">名前</param>
        /// <returns>取得した情報リスト</returns>
        public static List<DbVertical> SearchDbByName(DBConnection dbConnection, int alignmentID, string name)
        {
            // No operator follows "Name": the comparison text and any quoting of the name come
            // entirely from DBEngine.ConvertWildCard.
            return SearchDB(dbConnection, "AlignmentID = " + alignmentID + " AND Name" + DBEngine.ConvertWildCard(name));
        }
    }
}
