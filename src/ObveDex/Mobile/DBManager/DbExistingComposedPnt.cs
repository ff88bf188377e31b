/*
 * Wraps one TblExistingComposedPnt row so callers read and write its columns through properties,
 * and turns row-level lookups and writes into objects of this class. Lookups go through
 * TblExistingComposedPnt by ID or by a condition string, or run their own SQL for a name within
 * one form. Each row found is wrapped by the internal constructor, which keeps that row object
 * rather than a copy. Writes hand the wrapped row to its own AddToDB, UpdateToDB or DeleteFromDB,
 * so whatever was set through the properties before the call is what gets stored.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager
{
    /// <summary>
    /// [VO]既存横断構造物構成側点 (ExistingComposedPnt)
    /// </summary>
    public class DbExistingComposedPnt
    {
        /// <summary>
        /// Everything is read and written through the wrapped row.
        /// </summary>
        private TblExistingComposedPnt tblExistingComposedPntField;

        /// <summary>
        /// ReadOnly 既存横断構造物構成側点ID
        /// </summary>
        public int ExistingComposedPntID
        {
            get { return this.tblExistingComposedPntField.ExistingComposedPntID; }
            // The setter is internal, so only code in this assembly can change the ID of a point.
            internal set { this.tblExistingComposedPntField.ExistingComposedPntID = value; }
        }

        /// <summary>
        /// 既存横断構造物構成用紙ID
        /// </summary>
        public int ExistingBuildFormID
        {
            get { return this.tblExistingComposedPntField.ExistingBuildFormID; }
            set { this.tblExistingComposedPntField.ExistingBuildFormID = value; }
        }

        /// <summary>
        /// CL距離
        /// </summary>
        public Distance CLOffset
        {
            get { return this.tblExistingComposedPntField.CLOffset; }
            set { this.tblExistingComposedPntField.CLOffset = value; }
        }

        /// <summary>
        /// 高さ
        /// </summary>
        public Distance H
        {
            get { return this.tblExistingComposedPntField.H; }
            set { this.tblExistingComposedPntField.H = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return this.tblExistingComposedPntField.Name; }
            set { this.tblExistingComposedPntField.Name = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DbExistingComposedPnt()
        {
            // A point made this way starts from an empty row and exists only in memory until
            // AddToDB is called.
            this.tblExistingComposedPntField = new TblExistingComposedPnt();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal DbExistingComposedPnt(TblExistingComposedPnt tblExistingComposedPnt)
        {
            // The given row object itself is kept, so property changes made through this wrapper
            // change that same row instance.
            this.tblExistingComposedPntField = tblExistingComposedPnt;
        }

        /// <summary>
        /// IDで検索する。無い場合 null
        /// </summary>
        public static DbExistingComposedPnt SearchDB(DBConnection dbConnection, int id)
        {
            TblExistingComposedPnt tblExistingComposedPnt = TblExistingComposedPnt.ReadFromDB(dbConnection, id);
            // A missing ID gives null rather than a wrapper around no row.
            return (tblExistingComposedPnt != null) ? new DbExistingComposedPnt(tblExistingComposedPnt) : null;
        }

        /// <summary>
        /// 条件で検索する
        /// </summary>
        public static List<DbExistingComposedPnt> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            List<TblExistingComposedPnt> tblList = TblExistingComposedPnt.SearchDB(dbConnection, searchCondition, null);
            // The list is sized to the row count; a search that matches nothing yields an empty
            // list.
            List<DbExistingComposedPnt> list = new List<DbExistingComposedPnt>(tblList.Count);
            foreach (TblExistingComposedPnt tbl in tblList)
            {
                list.Add(new DbExistingComposedPnt(tbl));
            }
            return list;
        }

        /// <summary>
        /// 既存横断構造物構成用紙の中の名前で検索する。無い場合 null
        /// </summary>
        public static DbExistingComposedPnt SearchDbByName(DBConnection dbConnection, int existingBuildFormID, string name)
        {
            using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
            {
                // The command joins the connection's open transaction when there is one, so the
                // lookup sees rows written earlier in that transaction.
                if (dbConnection.Transaction != null)
                {
                    sqlCommand.Transaction = dbConnection.Transaction;
                }
                // Form ID and name go in as parameters, so a name containing quotes is matched
                // literally against the Name column.
                sqlCommand.CommandText = "SELECT * FROM ExistingComposedPnt WHERE ExistingBuildFormID = @ExistingBuildFormID AND Name = @Name";
                sqlCommand.Parameters.Add(new SqlCeParameter("@ExistingBuildFormID", SqlDbType.Int));
                sqlCommand.Parameters.Add(new SqlCeParameter("@Name", SqlDbType.NVarChar, 255));
                sqlCommand.Parameters["@ExistingBuildFormID"].Value = existingBuildFormID;
                sqlCommand.Parameters["@Name"].Value = name;
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand))
                {
                    // Only the first row the reader yields is used; if several points on the form
                    // share the name, the others are ignored.
                    if (reader.Read())
                    {
                        TblExistingComposedPnt tbl = new TblExistingComposedPnt();
                        tbl.ReadFromDB(reader);
                        return new DbExistingComposedPnt(tbl);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 登録
        /// </summary>
        public void AddToDB(DBConnection dbConnection)
        {
            this.tblExistingComposedPntField.AddToDB(dbConnection);
        }

        /// <summary>
        /// 一括登録
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<DbExistingComposedPnt> list)
        {
            // Each point's own row object is passed on, not a copy, so the batch call works on the
            // same rows the points wrap.
            List<TblExistingComposedPnt> tblList = new List<TblExistingComposedPnt>(list.Count);
            foreach (DbExistingComposedPnt point in list)
            {
                tblList.Add(point.tblExistingComposedPntField);
            }
            TblExistingComposedPnt.AddToDB(dbConnection, tblList);
        }

        /// <summary>
        /// 更新
        /// </summary>
        public void UpdateToDB(DBConnection dbConnection)
        {
            this.tblExistingComposedPntField.UpdateToDB(dbConnection);
        }

        /// <summary>
        /// 削除
        /// </summary>
        public void DeleteFromDB(DBConnection dbConnection)
        {
            this.tblExistingComposedPntField.DeleteFromDB(dbConnection);
        }

        /// <summary>
        /// 既存横断構造物構成用紙の構成側点を取得する
        /// </summary>
        public static List<DbExistingComposedPnt> GetExistingComposedPntListFromDB(DBConnection dbConnection, int existingBuildFormID)
        {
            // For form 12 the condition becomes "ExistingBuildFormID = 12", returning every point
            // of that form.
            return SearchDB(dbConnection, "ExistingBuildFormID = " + existingBuildFormID.ToString());
        }
    }
}
