/*
 * Wraps one DbFormCtrlTargetPnt record, exposing its IDs as properties and forwarding add, update
 * and delete to it. Static searches turn each record returned by a DbFormCtrlTargetPnt query into
 * one wrapper, in the order returned, and the list AddToDB collects the wrapped records into a
 * single batch call. A wrapper made with new starts from a fresh record. The internal constructor
 * and the searches keep the record they are given, so property setters change that record, and
 * UpdateToDB writes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DBManager;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
    public class FormCtrlTargetPnt
    {
        #region private 変数
        /// <summary>
        /// Every property and every DB call goes through this record, and ReadFromDB replaces it
        /// only when a lookup succeeds.
        /// </summary>
        private DbFormCtrlTargetPnt formCtrlTargetPntField;
        #endregion

        #region public メソッド
        /// <summary>
        /// Read-only here, because the ID comes from the wrapped record.
        /// </summary>
        public int FormCtrlTargetPntID
        {
            //許容幅設定・観測点既定値設定対応 add st
            get { return formCtrlTargetPntField.FormCtrlTargetPntID; }
            //許容幅設定・観測点既定値設定対応 add ed
        }

        public int FormCtrlTargetID
        {
            get { return formCtrlTargetPntField.FormCtrlTargetID; }
            set { formCtrlTargetPntField.FormCtrlTargetID = value; } //許容幅設定・観測点既定値設定対応
        }

        //許容幅設定・観測点既定値設定対応
        public int BuildFormID
        {
            get { return formCtrlTargetPntField.BuildFormID; }
            set { formCtrlTargetPntField.BuildFormID = value; }
        }

        public int ComposedPntID
        {
            get { return formCtrlTargetPntField.ComposedPntID; }
            set { formCtrlTargetPntField.ComposedPntID = value; }
        }
        #endregion

        #region public　コンストラクタ
        public FormCtrlTargetPnt()
        {
            formCtrlTargetPntField = new DbFormCtrlTargetPnt();
        }
        #endregion

        #region internal メソッド
        //許容幅設定・観測点既定値設定対応
        internal FormCtrlTargetPnt(DbFormCtrlTargetPnt formCtrlTargetPnt)
        {
            // Keeps the given object itself rather than a copy, so later property sets through
            // this wrapper change the caller's record as well.
            formCtrlTargetPntField = formCtrlTargetPnt;
        }

        internal bool ReadFromDB(DBConnection dbConnection, int id)
        {
            // On a miss the current record is kept and false is returned, so a failed read leaves
            // the earlier values in place.
            DbFormCtrlTargetPnt dbFormCtrlTargetPnt = DbFormCtrlTargetPnt.SearchDB(dbConnection, id);
            if (dbFormCtrlTargetPnt != null)
            {
                formCtrlTargetPntField = dbFormCtrlTargetPnt;
                return true;
            }
            return false;
        }
        #endregion

        #region public static メソッド

        /// <summary>座標の検索</summary>
        /// <param name = "dbConnection">DBコネクション</param> 
        /// <param name = "id">観測点ID</param> 
        /// <returns>観測点クラス引数の観測点情報を持つFormCtrlTargetPntオブジェクト</returns>
        //許容幅設定・観測点既定値設定対応
        public static FormCtrlTargetPnt SearchDB(DBConnection dbConnection,
                                               int id)
        {
            // Returns null when no record has this id, and otherwise a new wrapper around the
            // found record.
            FormCtrlTargetPnt formCtrlTargetPnt = null;
            DbFormCtrlTargetPnt dbFormCtrlTargetPnt = DbFormCtrlTargetPnt.SearchDB(dbConnection, id);
            if (dbFormCtrlTargetPnt != null)
            {
                formCtrlTargetPnt = new FormCtrlTargetPnt(dbFormCtrlTargetPnt);
            }
            return formCtrlTargetPnt;
        }

        /// <summary>DBに座標を登録</summary>
        /// <param name = "dbConnection">DBコネクション</param> 
        public void AddToDB(DBConnection dbConnection)
        {
            formCtrlTargetPntField.AddToDB(dbConnection);
        }

        /// <summary>DBに座標を登録</summary>
        /// <param name = "dbConnection">DBコネクション</param> 
        /// <param name = "list">公共座標座標リスト</param> 
        public static void AddToDB(DBConnection dbConnection, List<FormCtrlTargetPnt> list)
        {
            // Each wrapper's own record object, not a copy, goes into the batch in list order, and
            // the whole list is passed in one call.
            List<DbFormCtrlTargetPnt> dbList = new List<DbFormCtrlTargetPnt>(list.Count);
            foreach (FormCtrlTargetPnt Pnt in list)
            {
                dbList.Add(Pnt.formCtrlTargetPntField);
            }
            DbFormCtrlTargetPnt.AddToDB(dbConnection, dbList);
        }


        /// <summary>DBの座標を更新</summary>
        /// <param name = "dbConnection">DBコネクション</param> 
        public void UpdateToDB(DBConnection dbConnection)
        {
            //許容幅設定・観測点既定値設定対応 mod st
            formCtrlTargetPntField.UpdateToDB(dbConnection);
            //許容幅設定・観測点既定値設定対応 mod ed
        }

        /// <summary>DBから座標を削除</summary>
        /// <param name = "dbConnection">DBコネクション</param> 
        public void DeleteFromDB(DBConnection dbConnection)
        {
            //許容幅設定・観測点既定値設定対応 mod st
            formCtrlTargetPntField.DeleteFromDB(dbConnection);
            //許容幅設定・観測点既定値設定対応 mod ed

        }

        /// <summary>DBから座標を削除</summary>
        /// <param name = "dbConnection">DBコネクション</param> 
        //許容幅設定・観測点既定値設定対応
        public static void DeleteFromDB(DBConnection dbConnection, int Id)
        {
            // Deletes by id alone, without loading or wrapping the record first.
            DbFormCtrlTargetPnt.DeleteFromDB(dbConnection, Id);
        }

        /// <summary>座標リストの検索</summary>
        /// <param name = "dbConnection">DBコネクション</param> 
        /// <returns>観測点クラス引数の座標情報を持つFormCtrlTargetPntオブジェクトのリスト</returns>
        internal static List<FormCtrlTargetPnt> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            // searchCondition is handed unchanged to the record search. dbList is used without a
            // null check, so that query must return a list even when nothing matches.
            List<DbFormCtrlTargetPnt> dbList = DbFormCtrlTargetPnt.SearchDB(dbConnection, searchCondition);
            List<FormCtrlTargetPnt> list = new List<FormCtrlTargetPnt>(dbList.Count);
            foreach (DbFormCtrlTargetPnt dbFormCtrlTargetPnt in dbList)
            {
                list.Add(new FormCtrlTargetPnt(dbFormCtrlTargetPnt));
            }
            return list;
        }

        /// <summary>
        /// 取込対象リストの観測点を取得する
        /// </summary>
        public static List<FormCtrlTargetPnt> GetFormCtrlTargetPntListFromDB(DBConnection dbConnection, int formCntrlTargetID)
        {
            // Same one-to-one wrapping as the condition search, here over the records that belong
            // to one FormCtrlTarget ID.
            List<DbFormCtrlTargetPnt> dbList = DbFormCtrlTargetPnt.GetFormCtrlTargetPntListFromDB(dbConnection, formCntrlTargetID);
            List<FormCtrlTargetPnt> list = new List<FormCtrlTargetPnt>(dbList.Count);
            foreach (DbFormCtrlTargetPnt dbFormCtrlTargetPnt in dbList)
            {
                list.Add(new FormCtrlTargetPnt(dbFormCtrlTargetPnt));
            }
            return list;
        }

        //許容幅設定・観測点既定値設定対応
        public static List<FormCtrlTargetPnt> GetFormCtrlTargetPntListBuildFormIDFromDB(DBConnection dbConnection, int buildFormID)
        {
            // Same wrapping again, over the records selected by BuildFormID.
            List<DbFormCtrlTargetPnt> dbList = DbFormCtrlTargetPnt.GetFormCtrlTargetPntListBuildFormIDFromDB(dbConnection, buildFormID);
            List<FormCtrlTargetPnt> list = new List<FormCtrlTargetPnt>(dbList.Count);
            foreach (DbFormCtrlTargetPnt dbFormCtrlTargetPnt in dbList)
            {
                list.Add(new FormCtrlTargetPnt(dbFormCtrlTargetPnt));
            }
            return list;
        }
        #endregion
    }
}
