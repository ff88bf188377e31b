/*
 * Wraps one alignment table row (a TblAlignment) and exposes its ID, name and note, passing reads,
 * inserts, updates and deletes to the table class with the DBConnection given on each call. New
 * records start from the public constructor. Stored records come back from SearchDB, the list
 * searches or ReadFromDB, which wrap rows that TblAlignment has read. DeleteRelatedDataFromDB is a
 * cascading delete: it finds the child rows that carry the alignment's id, hands each one to its
 * own Db class for deletion, and removes the alignment row last. Name searches build a WHERE
 * fragment from the column name and DBEngine.ConvertWildCard.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager
{
    /// <summary>
    /// 線形テーブルのデータをデータベースへアクセスして操作するクラスです。
    /// </summary>
    public class DbAlignment
    {
        /// <summary>
        /// The single row object that every property and instance method reads and writes; a
        /// successful ReadFromDB replaces it, and the batch AddToDB passes it on as the same
        /// instance, not a copy.
        /// </summary>
        private TblAlignment tblAlignmentField;

        /// <summary>
        /// 線形IDを取得または設定します。
        /// </summary>
        public int AlignmentID { get { return tblAlignmentField.AlignmentID; } internal set { tblAlignmentField.AlignmentID = value; } }

        /// <summary>
        /// 線形名称を取得または設定します。
        /// </summary>
        public string Name { get { return tblAlignmentField.Name; } set { tblAlignmentField.Name = value; } }

        /// <summary>
        /// 備考を取得または設定します。
        /// </summary>
        public string Note { get { return tblAlignmentField.Note; } set { tblAlignmentField.Note = value; } }

        /// <summary>
        /// 初期化を行います。
        /// </summary>
        public DbAlignment()
        {
            // A fresh row object for a record not yet stored; AddToDB inserts it.
            this.tblAlignmentField = new TblAlignment();
        }

        /// <summary>
        /// 初期化を行います。
        /// </summary>
        /// <param name="tblAlignment">
        /// 線形テーブルのデータを保持するクラスのオブジェクトを指定します。
        /// </param>
        internal DbAlignment(TblAlignment tblAlignment)
        {
            // Keeps the given row object as it is, so changes made through this wrapper show in
            // that same object.
            this.tblAlignmentField = tblAlignment;
        }

        #region --- Instance methods --------------------------------

        /// <summary>
        /// データベースから読み込みます。
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="id"></param>
        /// <returns>
        /// 成否
        /// </returns>
        public bool ReadFromDB(DBConnection dbConnection, int id)
        {
            // On a miss the current row object stays in place and false is returned, so a failed
            // read leaves earlier property values untouched.
            TblAlignment tblAlignment = TblAlignment.ReadFromDB(dbConnection, id);
            if( tblAlignment != null ) 
            {
                this.tblAlignmentField = tblAlignment;
                return true;
            }
            return false;
        }
        #endregion

        #region --- Static methods --------------------------------

        /// <summary>
        /// データベースから、IDを指定して単一のデータを検索し、見つかったデータを保持するDbAlignmentオブジェクトを取得します。
        /// </summary>
        /// <param name="dbConnection">
        /// データベースとの接続情報を保持するDBConnectionオブジェクトを指定します。
        /// </param>
        /// <param name="id">
        /// IDを指定します。
        /// </param>
        /// <returns>
        /// 見つかったデータが格納されているDbAlignmentオブジェクトを返します。
        /// 指定されたIDが見つからなかった場合は、nullを返します。
        /// </returns>
        public static DbAlignment SearchDB(DBConnection dbConnection, int id)
        {
            DbAlignment dbAlignment = null;
            // Same lookup as ReadFromDB, but a hit builds a new wrapper instead of changing an
            // existing one, and an unknown id gives null rather than an exception.
            TblAlignment tblAlignment = TblAlignment.ReadFromDB(dbConnection, id);
            if( tblAlignment != null ) 
            {
                dbAlignment = new DbAlignment(tblAlignment);
            }
            return dbAlignment;
        }

        /// <summary>
        /// データベースにデータを追加します。
        /// </summary>
        /// <param name="dbConnection"></param>
        public void AddToDB(DBConnection dbConnection)
        {
            tblAlignmentField.AddToDB(dbConnection);
        }

        public static void AddToDB(DBConnection dbConnection, List<DbAlignment> list)
        {
            // Collects the wrapped row objects themselves and hands the whole list to one
            // TblAlignment.AddToDB call; the capacity is preset to the input count, and an empty
            // input list is passed on empty.
            List<TblAlignment> tblAlignmentList = new List<TblAlignment>(list.Count);
            foreach(DbAlignment dbAlignment in list)
            {
                tblAlignmentList.Add(dbAlignment.tblAlignmentField);
            }
            TblAlignment.AddToDB(dbConnection, tblAlignmentList);
        }

        /// <summary>
        /// データベースに保存されたデータを編集します。
        /// </summary>
        /// <param name="dbConnection"></param>
        public void UpdateToDB(DBConnection dbConnection)
        {
            tblAlignmentField.UpdateToDB(dbConnection);
        }

        /// <summary>
        /// データベースからデータを削除します。
        /// </summary>
        /// <param name="dbConnection"></param>
        public void DeleteFromDB(DBConnection dbConnection)
        {
            tblAlignmentField.DeleteFromDB(dbConnection);
        }
        /// <summary>
        /// IDを指定してデータベースからデータを削除します。
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="id"></param>
        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            TblAlignment.DeleteFromDB(dbConnection, id);
        }

        /// <summary>
        /// 線形IDを指定してデータベースから、線形に関連するテーブルからデータを削除します。
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="id"></param>
        /// <param name="deleteFCRaw">
        /// 残す場合は<c>false</c>を、削除する場合は<c>true</c>を指定します。
        /// </param>
        /// <param name="deleteXRaw">
        /// 残す場合は<c>false</c>を、削除する場合は<c>true</c>を指定します。
        /// </param>
        public static void DeleteRelatedDataFromDB(DBConnection dbConnection, int id, bool deleteFCRaw, bool deleteXRaw)
        {
            // Every child table below except the horizontal one is filtered by this one fragment;
            // the id is an int, so the text always has the form AlignmentID = 42.
            string whereClause = "AlignmentID = " + id;

            // X radial measure points go first, each deleted through its own Db class, with
            // deleteXRaw deciding what happens to its raw data.
            List<int> xRadialMsrPntsIDList = TblXRadialMeasurePnts.GetPrimarykeyList(dbConnection, whereClause, true);
            foreach (int id2 in xRadialMsrPntsIDList)
            {
                DbXRadialMeasurePnts.DeleteRelatedDataFromDB(dbConnection, id2, deleteXRaw);
            }

            // Plain X measure points also receive deleteXRaw.
            List<int> xMsrPntsIDList = TblXMeasurePnts.GetPrimarykeyList(dbConnection, whereClause, true);
            foreach (int id2 in xMsrPntsIDList)
            {
                DbXMeasurePnts.DeleteRelatedDataFromDB(dbConnection, id2, deleteXRaw);
            }

            // Form-control measure points, cross sections and vertical rows receive deleteFCRaw
            // instead of deleteXRaw.
            List<int> fcMsrPntsIDList = TblFormControlMeasurePnts.GetPrimarykeyList(dbConnection, whereClause, true);
            foreach (int id2 in fcMsrPntsIDList)
            {
                DbFormControlMeasurePnts.DeleteRelatedDataFromDB(dbConnection, id2, deleteFCRaw);
            }

            List<int> xSectionsIDList = TblXSections.GetPrimarykeyList(dbConnection, whereClause, true);
            foreach (int id2 in xSectionsIDList)
            {
                DbXSections.DeleteRelatedDataFromDB(dbConnection, id2, deleteFCRaw);
            }

            List<int> verticalIDList = TblVertical.GetPrimarykeyList(dbConnection, whereClause, true);
            foreach (int id2 in verticalIDList)
            {
                DbVertical.DeleteRelatedDataFromDB(dbConnection, id2, deleteFCRaw);
            }

            List<int> horizontalIDList = TblHorizontal.GetPrimarykeyList(dbConnection, "HorizontalID = " + id, true);
            foreach (int id2 in horizontalIDList)
            {
                DbHorizontal.DeleteRelatedDataFromDB(dbConnection, id2);
            }

            // The alignment row itself is removed only after every child list above has been
            // processed.
            DeleteFromDB(dbConnection, id);
        }
        #endregion

        #region --- Internal static methods --------------------------

        /// <summary>
        /// Wraps each row that TblAlignment.SearchDB returns. A null condition is what
        /// GetAlignmentListFromDB passes to get all rows, and no match gives an empty list.
        /// </summary>
        internal static List<DbAlignment> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            List<TblAlignment> tblAlignmentList = TblAlignment.SearchDB(dbConnection, searchCondition, null);

            List<DbAlignment> dbAlignmentList = new List<DbAlignment>(tblAlignmentList.Count);
            foreach (TblAlignment tblAlignment in tblAlignmentList)
            {
                dbAlignmentList.Add(new DbAlignment(tblAlignment));
            }
            return dbAlignmentList;
        }
        #endregion

        #region --- More public statis methods ----------------------
        /// <summary>
        /// データベースに保存されているデータの一覧を取得します。
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <returns>
        /// データベースに保存されているデータの一覧を示すDbAlignmentオブジェクトのリストを返します。
        /// </returns>
        public static List<DbAlignment> GetAlignmentListFromDB(DBConnection dbConnection)
        {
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
        /// 検索条件を満たしたDbAlignmentオブジェクトのリストを返します。
        /// 条件を満たすデータが見つからなかった場合は要素数0のリストが返ります。
        /// </returns>
        public static List<DbAlignment> SearchDbByName(DBConnection dbConnection, string name)
        {
            // The column name is followed directly by whatever ConvertWildCard returns, so that
            // helper supplies both the comparison and the value for the WHERE fragment.
            return SearchDB(dbConnection, "Name" + DBEngine.ConvertWildCard(name));
        }
        #endregion
    }
}
