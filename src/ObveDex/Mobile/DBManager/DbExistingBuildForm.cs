/*
 * Wraps one TblExistingBuildForm row and forwards every property read and write, and every add,
 * update and delete, to it, so the wrapper keeps no state of its own beyond that row. Static
 * helpers convert between lists of wrappers and lists of rows. Bulk insert unwraps each item. The
 * per-section query wraps each returned row in the order the table layer yields it.
 */
using System.Collections.Generic;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager
{
    /// <summary>
    /// [VO]既存横断構造物構成用紙 (ExistingBuildForm)
    /// </summary>
    public class DbExistingBuildForm
    {
        /// <summary>
        /// Everything is read and written through the wrapped row.
        /// </summary>
        private TblExistingBuildForm tblExistingBuildFormField;

        /// <summary>
        /// ReadOnly 既存横断構造物構成用紙ID
        /// </summary>
        public int ExistingBuildFormID
        {
            get { return this.tblExistingBuildFormField.ExistingBuildFormID; }
            // The ID setter is internal, so code outside the assembly can read the ID but not
            // assign it.
            internal set { this.tblExistingBuildFormField.ExistingBuildFormID = value; }
        }

        /// <summary>
        /// 横断ID
        /// </summary>
        public int XSectionID
        {
            get { return this.tblExistingBuildFormField.XSectionID; }
            set { this.tblExistingBuildFormField.XSectionID = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return this.tblExistingBuildFormField.Name; }
            set { this.tblExistingBuildFormField.Name = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DbExistingBuildForm()
        {
            // A wrapper made with new gets its own fresh row, starting with whatever values a new
            // TblExistingBuildForm holds.
            this.tblExistingBuildFormField = new TblExistingBuildForm();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal DbExistingBuildForm(TblExistingBuildForm tblExistingBuildForm)
        {
            // The given row is kept by reference, not copied, so edits through this wrapper change
            // that same row object.
            this.tblExistingBuildFormField = tblExistingBuildForm;
        }

        /// <summary>
        /// IDで検索する。無い場合 null
        /// </summary>
        public static DbExistingBuildForm SearchDB(DBConnection dbConnection, int id)
        {
            TblExistingBuildForm tblExistingBuildForm = TblExistingBuildForm.ReadFromDB(dbConnection, id);
            // A null from the table read means no row has that ID, and it is returned as null
            // instead of being wrapped.
            return (tblExistingBuildForm != null) ? new DbExistingBuildForm(tblExistingBuildForm) : null;
        }

        /// <summary>
        /// 登録
        /// </summary>
        public void AddToDB(DBConnection dbConnection)
        {
            this.tblExistingBuildFormField.AddToDB(dbConnection);
        }

        /// <summary>
        /// 一括登録
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<DbExistingBuildForm> list)
        {
            // Capacity matches the input count; an empty input still produces an empty row list
            // that is handed to the table layer.
            List<TblExistingBuildForm> tblList = new List<TblExistingBuildForm>(list.Count);
            foreach (DbExistingBuildForm form in list)
            {
                // Each wrapper's own row object is collected, not a copy of it.
                tblList.Add(form.tblExistingBuildFormField);
            }
            TblExistingBuildForm.AddToDB(dbConnection, tblList);
        }

        /// <summary>
        /// 更新
        /// </summary>
        public void UpdateToDB(DBConnection dbConnection)
        {
            this.tblExistingBuildFormField.UpdateToDB(dbConnection);
        }

        /// <summary>
        /// 削除
        /// </summary>
        public void DeleteFromDB(DBConnection dbConnection)
        {
            this.tblExistingBuildFormField.DeleteFromDB(dbConnection);
        }

        /// <summary>
        /// IDで削除
        /// </summary>
        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            TblExistingBuildForm.DeleteFromDB(dbConnection, id);
        }

        /// <summary>
        /// 横断の既存横断構造物構成用紙を ID 順に取得する
        /// </summary>
        public static List<DbExistingBuildForm> GetExistingBuildFormListFromDB(DBConnection dbConnection, int xSectionID)
        {
            // For xSectionID 12 the filter text becomes "XSectionID = 12", and the third argument
            // names the ID column to sort by.
            List<TblExistingBuildForm> tblList = TblExistingBuildForm.SearchDB(dbConnection, "XSectionID = " + xSectionID.ToString(), "ExistingBuildFormID");
            List<DbExistingBuildForm> list = new List<DbExistingBuildForm>(tblList.Count);
            foreach (TblExistingBuildForm tbl in tblList)
            {
                // Rows are wrapped one by one, so the list keeps the order the table layer
                // returned.
                list.Add(new DbExistingBuildForm(tbl));
            }
            return list;
        }
    }
}
