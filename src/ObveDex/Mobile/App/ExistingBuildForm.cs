/*
 * Wraps one DbExistingBuildForm record so the app layer can read its ID and name, change its
 * cross-section ID, and store it through calls that forward to the DB class. Instances come from
 * SearchDB or GetExistingBuildFormListFromDB, which wrap the records the DB class returns, or from
 * the public constructor, which starts from a new empty record. The wrapper holds the record by
 * reference rather than copying it, so the XSectionID setter writes straight into it, and
 * UpdateToDB or DeleteFromDB then act on that same record.
 */
using System.Collections.Generic;
using ObveDex.Mobile.DBManager;


namespace ObveDex.Mobile.App
{
    public class ExistingBuildForm
    {
        /// <summary>
        /// 既存横断構造物構成用紙インスタンス
        /// </summary>
        private DbExistingBuildForm existingBuildFormField;

        /// <summary>
        /// 既存横断構造物構成用紙IDを取得
        /// </summary>
        public int ExistingBuildFormID
        {
            get
            {
                // Read-only here; the ID comes from the wrapped record, and nothing in this class
                // sets it.
                return existingBuildFormField.ExistingBuildFormID;
            }
        }
        /// <summary>
        /// 横断用紙IDを取得、設定
        /// </summary>
        public int XSectionID
        {
            get
            {
                return existingBuildFormField.XSectionID;
            }
            set
            {
                // Changes only the in-memory record; the change reaches the database only through
                // UpdateToDB, or AddToDB for a new form.
                existingBuildFormField.XSectionID = value;
            }
        }

        /// <summary>
        /// 集合名を取得
        /// </summary>
        public string Name
        {
            get
            {
                return existingBuildFormField.Name;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExistingBuildForm()
        {
            // A new form starts with a fresh DB record, which AddToDB can later insert.
            this.existingBuildFormField = new DbExistingBuildForm();
        }

        /// <summary>
        /// DBのデータを使ってコンストラクタ
        /// </summary>
        internal ExistingBuildForm(DbExistingBuildForm existingBuildForm)
        {
            // The record is stored by reference, so this wrapper and any other holder of the
            // record see the same changes.
            this.existingBuildFormField = existingBuildForm;
        }

        /// <summary>
        /// DBから対象になるデータを探して返す
        /// </summary>
        public static ExistingBuildForm SearchDB(DBConnection dbConnection, int id)
        {
            // Stays null when the DB class finds no record for the ID, so callers must check the
            // result before using it.
            ExistingBuildForm existingBuildForm = null;
            var dbExistingBuildForm = DbExistingBuildForm.SearchDB(dbConnection, id);
            if (dbExistingBuildForm != null)
            {
                // Wraps the found record without copying it.
                existingBuildForm = new ExistingBuildForm(dbExistingBuildForm);
            }

            return existingBuildForm;
        }
        /// <summary>
        /// 新規データをDBに登録する
        /// </summary>
        internal static void AddToDB(DBConnection dbConnection, List<ExistingBuildForm> list )
        {
            // Collects the wrapped records in input order so the DB class can insert the whole
            // list in one call.
            List<DbExistingBuildForm> dbExistingBuildForms = new List<DbExistingBuildForm>();
            foreach (ExistingBuildForm target in list)
            {
                dbExistingBuildForms.Add(target.existingBuildFormField);
            }
            DbExistingBuildForm.AddToDB(dbConnection, dbExistingBuildForms);
        }
        

        /// <summary>
        /// DBのデータを更新する
        /// </summary>
        public void UpdateToDB(DBConnection dbConnection)
        {
            this.existingBuildFormField.UpdateToDB(dbConnection);
        }

        /// <summary>
        /// 対象のデータをDBから削除する
        /// </summary>
        public void DeleteFromDB(DBConnection dbConnection)
        {
            this.existingBuildFormField.DeleteFromDB(dbConnection);
        }

        /// <summary>
        /// Deletes by ID through the DB class without loading a wrapper first.
        /// </summary>
        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            DbExistingBuildForm.DeleteFromDB(dbConnection, id);
        }

        /// <summary>
        /// DBからデータを取得する
        /// </summary>
        public static List<ExistingBuildForm> GetExistingBuildFormListFromDB(DBConnection dbConnection, int xsectionID)
        {
            // Each returned record is wrapped in the same order; an empty record list gives an
            // empty result list.
            List<DbExistingBuildForm> dbExistingBuildForms = DbExistingBuildForm.GetExistingBuildFormListFromDB(dbConnection, xsectionID);
            List<ExistingBuildForm> existingBuildForms = new List<ExistingBuildForm>();

            foreach (DbExistingBuildForm dbExistingBuildForm in dbExistingBuildForms)
            {
                existingBuildForms.Add(new ExistingBuildForm(dbExistingBuildForm));
            }

            return existingBuildForms;


        }

    }
}
