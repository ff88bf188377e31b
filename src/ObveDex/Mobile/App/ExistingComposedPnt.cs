/*
 * Wraps one DbExistingComposedPnt record, a point on an existing build form with a CL offset and a
 * height, and forwards lookups, inserts, updates and deletes to the DB class. Lookup by ID, by
 * search condition, by form ID or by name wraps whatever the DB class returns and gives null for a
 * missing single point. The CLOffset and H setters write into the wrapped record, and the
 * UpdateToDB or AddToDB overloads store it. CompareByPosition orders points across the section for
 * use with List.Sort.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    public class ExistingComposedPnt
    {
        /// <summary>
        /// 既存横断構造物構成側点インスタンスを格納する
        /// </summary>
        private DbExistingComposedPnt existingComposedPntField;

        /// <summary>
        /// 既存横断構造物構成側点IDを取得
        /// </summary>
        public int ExistingComposedPntID
        {
            get
            {
                // Read-only here; the ID comes from the wrapped record.
                return existingComposedPntField.ExistingComposedPntID;
            }
        }

        /// <summary>
        /// 既存横断構造物構成用紙IDを取得
        /// </summary>
        public int ExistingBuildFormID
        {
            get
            {
                // Read-only; there is no setter, so the parent form is whatever the wrapped record
                // already holds.
                return existingComposedPntField.ExistingBuildFormID;
            }
        }

        /// <summary>
        /// 集合名を取得
        /// </summary>
        public string Name
        {
            get
            {
                return existingComposedPntField.Name;
            }
        }
        /// <summary>
        /// CL距離を取得、設定
        /// </summary>
        public Common.Distance CLOffset
        {
            get { return existingComposedPntField.CLOffset; }
            // Writes into the wrapped record; nothing is stored until UpdateToDB or AddToDB runs.
            set { existingComposedPntField.CLOffset = value; }
        }

        /// <summary>
        /// 高さを取得、設定
        /// </summary>
        public Common.Distance H
        {
            get { return existingComposedPntField.H; }
            set { existingComposedPntField.H = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExistingComposedPnt()
        {
            this.existingComposedPntField = new DbExistingComposedPnt();
        }

        /// <summary>
        /// DBのデータを使ってコンストラクタ
        /// </summary>
        internal ExistingComposedPnt(DbExistingComposedPnt existingComposedPnt)
        {
            // Keeps the caller's record by reference, not a copy.
            this.existingComposedPntField = existingComposedPnt;
        }

        /// <summary>
        /// DBから対象IDのデータを検索する
        /// </summary>
        public static ExistingComposedPnt SearchDB(DBConnection dbConnection, int id)
        {
            // The DB class returns null when no point has this ID, and this method then returns
            // null too.
            DbExistingComposedPnt dbPoint = DbExistingComposedPnt.SearchDB(dbConnection, id);
            ExistingComposedPnt point = null;
            if (dbPoint != null)
            {
                point = new ExistingComposedPnt(dbPoint);
            }

            return point;
        }

        /// <summary>
        /// 既存横断構造物構成側点を新規作成する
        /// </summary>
        internal void AddToDB(DBConnection dbConnection)
        {
            this.existingComposedPntField.AddToDB(dbConnection);
        }

        /// <summary>
        /// 既存横断構造物構成側点を新規作成する
        /// </summary>
        internal static void AddToDB(DBConnection dbConnection, ExistingComposedPnt existingComposedPnt)
        {
            // Forwards to the instance overload, so both paths insert the same wrapped record.
            existingComposedPnt.AddToDB(dbConnection);
        }

        /// <summary>
        /// 既存横断構造物構成側点を新規作成する
        /// </summary>
        internal static void AddToDB(DBConnection dbConnection, List<ExistingComposedPnt> list)
        { 

            // The list capacity is set to the input count, and the wrapped records keep the input
            // order for the single bulk insert.
            List<DbExistingComposedPnt> dbList = new List<DbExistingComposedPnt>( list.Count );
            foreach( ExistingComposedPnt target in list )
            {
                dbList.Add(target.existingComposedPntField);
            }
            DbExistingComposedPnt.AddToDB(dbConnection, dbList);
        }

        /// <summary>
        /// 既存横断構造物構成側点を更新する
        /// </summary>
        internal void UpdateToDB(DBConnection dbConnection)
        {
            this.existingComposedPntField.UpdateToDB(dbConnection);
        }

        /// <summary>
        /// 既存横断構造物構成側点を削除する
        /// </summary>
        internal void DeleteFromDB(DBConnection dbConnection)
        {
            this.existingComposedPntField.DeleteFromDB(dbConnection);
        }

        /// <summary>
        /// 既存横断構造物構成側点を削除する
        /// </summary>
        internal static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            // Looks the record up first and deletes it only when found, so an unknown ID does
            // nothing.
            DbExistingComposedPnt existingComposedPnt = DbExistingComposedPnt.SearchDB( dbConnection, id );
            if (existingComposedPnt != null)
            {
                existingComposedPnt.DeleteFromDB(dbConnection);
            }
        }

        /// <summary>
        /// DBから該当データを検索する
        /// </summary>
        public static List<ExistingComposedPnt> SearchDB(DBConnection dbConnection, String searchCondition)
        {
            List<DbExistingComposedPnt> dbPointList = null;

            // The condition text is handed to the DB class unchanged.
            dbPointList = DbExistingComposedPnt.SearchDB(dbConnection, searchCondition);

            List<ExistingComposedPnt> pointList = new List<ExistingComposedPnt>();
            // One wrapper per returned record, in the order the DB class gave them.
            foreach (DbExistingComposedPnt dbPoint in dbPointList)
            {
                pointList.Add(new ExistingComposedPnt(dbPoint));
            }

            return pointList;
        }
      
        /// <summary>
        /// 位置による比較
        /// </summary>
        public static int CompareByPosition(ExistingComposedPnt lhs, ExistingComposedPnt rhs)
        {
            // Orders first by CL offset. For example, offsets -2.0 and 1.5 put the -2.0 point
            // first.
            if( lhs.CLOffset != rhs.CLOffset )
            {
                return (lhs.CLOffset < rhs.CLOffset) ? -1 : 1;
            }
            // On equal offsets the ID difference decides. IDs 7 and 3 give 4, so the point with ID
            // 3 sorts first, and the order stays the same from run to run.
            return lhs.ExistingComposedPntID - rhs.ExistingComposedPntID;
        }

        /// <summary>
        /// DBから出力するためのメソッド
        /// </summary>
        public static List<ExistingComposedPnt> GetExistingComposedPntListFromDB(DBConnection dbConnection, int existingBuildFormID) 
        {
            // Builds the condition text from the form ID, for example "ExistingBuildFormID = 12",
            // and reuses the condition search.
            return SearchDB(dbConnection, "ExistingBuildFormID = " + existingBuildFormID.ToString());

        }

        public static ExistingComposedPnt SearchDbByName(DBConnection dbConnection, int existingBuildFormID,string name) 
        {
            // Search by form ID and name; a missing match gives null instead of a wrapper.
            DbExistingComposedPnt dbExistingComposedPnts = DbExistingComposedPnt.SearchDbByName(dbConnection, existingBuildFormID, name);
            if (dbExistingComposedPnts != null)
            {
                return new ExistingComposedPnt(dbExistingComposedPnts);
            }
 
            return null;
        }
    }
}
