/*
 * Wraps one DbFormCtrlTarget record, a target-point row of a form's control table, and forwards
 * its fields and database operations to the DB class. Rows are obtained by ID, by a search
 * condition, or as every row of a cross-section; each result wraps the returned record by
 * reference. ReadDB instead reloads an existing wrapper in place. Property setters change only the
 * wrapped record, so the internal AddToDB or UpdateToDB must run afterwards to store the change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 用紙のコントローラー表の対象点行
    /// </summary>
    public class FormCtrlTarget
    {
        /// <summary>
        /// 用紙のコントローラー表の対象点行
        /// </summary>
        private DbFormCtrlTarget formCtrlTargetField;

        /// <summary>
        /// 用紙のコントローラー表の対象点行ID
        /// </summary>
        public int FormCtrlTargetID
        {
            get
            {
                // Read-only; the ID comes from the wrapped record.
                return formCtrlTargetField.FormCtrlTargetID;
            }
        }

        /// <summary>
        /// 横断用紙ID
        /// </summary>
        public int BuildFormID
        {
            get { return formCtrlTargetField.BuildFormID; }
            set { formCtrlTargetField.BuildFormID = value; }
        }

        /// <summary>
        /// 工種
        /// </summary>
        public FormCtrlWorkType WorkType
        {
            get { return formCtrlTargetField.WorkType; }
            set { formCtrlTargetField.WorkType = value; }
        }

        /// <summary>
        /// 管理項目
        /// </summary>
        public FormCtrlItemType ControlItem
        {
            get { return formCtrlTargetField.ControlItem; }
            set { formCtrlTargetField.ControlItem = value; }
        }

        /// <summary>
        /// 対象点区分
        /// </summary>
        public FormCtrlPntType TargetPntType
        {
            get { return formCtrlTargetField.TargetPntType; }
            set { formCtrlTargetField.TargetPntType = value; }
        }

        /// <summary>
        /// 構成点１
        /// </summary>
        public int ComposedPntID1
        {
            get { return formCtrlTargetField.ComposedPntID1; }
            // A plain int is passed through; this class applies no range check or existence check.
            set { formCtrlTargetField.ComposedPntID1 = value; }
        }

        /// <summary>
        /// 構成点２
        /// </summary>
        public int ComposedPntID2
        {
            get { return formCtrlTargetField.ComposedPntID2; }
            // Set independently of ComposedPntID1; nothing here relates the two values.
            set { formCtrlTargetField.ComposedPntID2 = value; }
        }

        /// <summary>
        /// 対象範囲
        /// </summary>
        public string TargetScope
        {
            get { return formCtrlTargetField.TargetScope; }
            // Stored as free text with no validation in this class.
            set { formCtrlTargetField.TargetScope = value; }
        }

        /// <summary>
        /// 対象地域
        /// </summary>
        public string TargetRegio
        {
            get { return formCtrlTargetField.TargetRegio; }
            set { formCtrlTargetField.TargetRegio = value; }
        }

        /// <summary>
        /// Nullable, so a row need not carry a cross-section ID; the value passes through
        /// unchanged.
        /// </summary>
        public Int32? XSectionsID
        {
            get { return formCtrlTargetField.XSectionsID; }
            set { formCtrlTargetField.XSectionsID = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormCtrlTarget()
        {
            // Starts from a fresh record, ready for AddToDB.
            this.formCtrlTargetField = new DbFormCtrlTarget();
        }

        /// <summary>
        /// DBのデータを使ってコンストラクタ
        /// </summary>
        /// <param name="formCtrlTarget">データ</param>
        internal FormCtrlTarget(DbFormCtrlTarget formCtrlTarget)
        {
            // Keeps the given record by reference.
            this.formCtrlTargetField = formCtrlTarget;
        }

        /// <summary>
        /// プロパティを再作成する
        /// </summary>
        /// <param name="dbConnection">接続</param>
        /// <param name="id">ID</param>
        /// <returns>処理結果</returns>
        public bool ReadDB(DBConnection dbConnection, int id)
        {
            // Reloads by ID and replaces the wrapped record only when one is found; on false the
            // wrapper keeps its previous record and values.
            DbFormCtrlTarget data = DbFormCtrlTarget.SearchDB( dbConnection, id );
            if( data != null )
            {
                this.formCtrlTargetField = data;
                return true;
            }
            return false;
        }

        /// <summary>
        /// DBからデータを取得する
        /// </summary>
        /// <param name="dbConnection">接続</param>
        /// <param name="id">ID</param>
        /// <returns>点</returns>
        public static FormCtrlTarget SearchDB(DBConnection dbConnection, int id)
        {
            // Stays null when the ID is not found, unlike ReadDB, which reports this with false.
            FormCtrlTarget ctrl = null;
            DbFormCtrlTarget dbCtrl = DbFormCtrlTarget.SearchDB( dbConnection, id );
            if( dbCtrl != null )
            {
                ctrl = new FormCtrlTarget( dbCtrl );
            }
            return ctrl;
        }

        /// <summary>
        /// DBへデータを登録する
        /// </summary>
        /// <param name="dbConnection">接続</param>
        internal void AddToDB(DBConnection dbConnection)
        {
            // Inserts the record this wrapper holds.
            this.formCtrlTargetField.AddToDB(dbConnection);
        }

        /// <summary>
        /// DBへデータを登録する
        /// </summary>
        /// <param name="dbConnection">接続</param>
        /// <param name="list">データリスト</param>
        internal static void AddToDB(DBConnection dbConnection, List<FormCtrlTarget> list)
        {
            // Collects the wrapped records in input order, with capacity preset to the list size,
            // for a single bulk insert.
            List<DbFormCtrlTarget> dbList = new List<DbFormCtrlTarget>(list.Count);
            foreach (FormCtrlTarget target in list)
            {
                dbList.Add(target.formCtrlTargetField);
            }
            DbFormCtrlTarget.AddToDB(dbConnection, dbList);
        }

        /// <summary>
        /// DBのデータを更新する
        /// </summary>
        /// <param name="dbConnection">接続</param>
        internal void UpdateToDB(DBConnection dbConnection)
        {
            this.formCtrlTargetField.UpdateToDB(dbConnection);
        }

        /// <summary>
        /// DBからデータを削除する
        /// </summary>
        /// <param name="dbConnection">接続</param>
        internal void DeleteFromDB(DBConnection dbConnection)
        {
            this.formCtrlTargetField.DeleteFromDB(dbConnection);
        }

        /// <summary>
        /// DBからデータを削除する
        /// </summary>
        /// <param name="dbConnection">接続</param>
        /// <param name="id">ID</param>
        internal static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            // Deletes by ID directly, without first checking that the row exists.
            DbFormCtrlTarget.DeleteFromDB(dbConnection, id);
        }

        /// <summary>
        /// DBからデータを検索する
        /// </summary>
        /// <param name="dbConnection">接続</param>
        /// <param name="searchCondition">条件</param>
        /// <returns>データリスト</returns>
        public static List<FormCtrlTarget> SearchDB(DBConnection dbConnection, String searchCondition)
        {
            // The condition string goes to the DB class unchanged; each result is wrapped in
            // order.
            List<DbFormCtrlTarget> dbList = DbFormCtrlTarget.SearchDB(dbConnection, searchCondition);
            List<FormCtrlTarget> list = new List<FormCtrlTarget>(dbList.Count);
            foreach (DbFormCtrlTarget data in dbList)
            {
                list.Add(new FormCtrlTarget(data));
            }
            return list;
        }

        /// <summary>
        /// 横断に属する対象点行を全て取得する
        /// </summary>
        /// <param name="dbConnection">接続</param>
        /// <param name="xsectionsID">横断ID</param>
        /// <returns>データリスト</returns>
        public static List<FormCtrlTarget> GetFormCtrlTargetListAllFromDB(DBConnection dbConnection, int xsectionsID)
        {
            // Rows for the given cross-section ID, wrapped one to one in the DB class's order.
            List<DbFormCtrlTarget> dbList = DbFormCtrlTarget.GetFormCtrlTargetListAllFromDB(dbConnection, xsectionsID);
            List<FormCtrlTarget> list = new List<FormCtrlTarget>(dbList.Count);
            foreach (DbFormCtrlTarget data in dbList)
            {
                list.Add(new FormCtrlTarget(data));
            }
            return list;
        }
    }
}
