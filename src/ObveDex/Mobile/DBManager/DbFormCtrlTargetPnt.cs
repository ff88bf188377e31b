/*
 * Wraps one FormCtrlTargetPnt table row in an object whose properties read and write straight
 * through to the held TblFormCtrlTargetPnt, and passes each add, update, delete and search on to
 * that table class. Searches by id or by a SQL condition build a new wrapper around each row the
 * table class returns. The Count overloads that take a cross-section id run their own SQL, joining
 * to FormCtrlTarget. They enlist in the connection's open transaction when one exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObveDex.Mobile.DBManager.Tables;
using System.Data.SqlServerCe;

namespace ObveDex.Mobile.DBManager
{
    public class DbFormCtrlTargetPnt
    {
        /// <summary>
        /// Backing row for every property. ReadFromDB replaces it on success, and the internal
        /// constructor stores the row it is given instead of creating one.
        /// </summary>
        private TblFormCtrlTargetPnt tblFormCtrlTargetPntField;

        public int FormCtrlTargetPntID
        {
            get { return tblFormCtrlTargetPntField.FormCtrlTargetPntID; }
            // The setter is internal, so only code in this assembly can reassign the row's key.
            internal set { tblFormCtrlTargetPntField.FormCtrlTargetPntID = value; }
        }

        public int FormCtrlTargetID
        {
            get { return tblFormCtrlTargetPntField.FormCtrlTargetID; }
            set { tblFormCtrlTargetPntField.FormCtrlTargetID = value; }
        }

        public int BuildFormID
        {
            get { return tblFormCtrlTargetPntField.BuildFormID; }
            set { tblFormCtrlTargetPntField.BuildFormID = value; }
        }

        public int ComposedPntID
        {
            get { return tblFormCtrlTargetPntField.ComposedPntID; }
            set { tblFormCtrlTargetPntField.ComposedPntID = value; }
        }

        public DbFormCtrlTargetPnt()
        {
            tblFormCtrlTargetPntField = new TblFormCtrlTargetPnt();
        }

        internal DbFormCtrlTargetPnt(TblFormCtrlTargetPnt tblFormCtrlTargetPnt)
        {
            tblFormCtrlTargetPntField = tblFormCtrlTargetPnt;
        }

        /// <summary>
        /// Loads the row with the given id into this instance. On a miss it returns false and keeps
        /// the current row, so earlier property values stay in place.
        /// </summary>
        public bool ReadFromDB(DBConnection dbConnection, int id)
        {
            TblFormCtrlTargetPnt tblFormCtrlTargetPnt = TblFormCtrlTargetPnt.ReadFromDB(dbConnection, id);
            if (tblFormCtrlTargetPnt != null)
            {
                tblFormCtrlTargetPntField = tblFormCtrlTargetPnt;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike ReadFromDB, this returns a new wrapper, or null when no row has the id.
        /// </summary>
        public static DbFormCtrlTargetPnt SearchDB(DBConnection dbConnection, int id)
        {
            DbFormCtrlTargetPnt ret = null;
            TblFormCtrlTargetPnt tblFormCtrlTargetPnt = TblFormCtrlTargetPnt.ReadFromDB(dbConnection, id);
            if (tblFormCtrlTargetPnt != null)
            {
                ret = new DbFormCtrlTargetPnt(tblFormCtrlTargetPnt);
            }
            return ret;
        }

        public void AddToDB(DBConnection dbConnection)
        {
            tblFormCtrlTargetPntField.AddToDB(dbConnection);
        }

        /// <summary>
        /// Gathers the row behind every wrapper, in list order, and hands them to the table class
        /// in one call. An empty list gives an empty row list.
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<DbFormCtrlTargetPnt> list)
        {
            List<TblFormCtrlTargetPnt> tbltList = new List<TblFormCtrlTargetPnt>(list.Count);
            foreach (DbFormCtrlTargetPnt dbFormCtrlTargetPnt in list)
            {
                tbltList.Add(dbFormCtrlTargetPnt.tblFormCtrlTargetPntField);
            }
            TblFormCtrlTargetPnt.AddToDB(dbConnection, tbltList);
        }

        public void UpdateToDB(DBConnection dbConnection)
        {
            tblFormCtrlTargetPntField.UpdateToDB(dbConnection);
        }

        public void DeleteFromDB(DBConnection dbConnection)
        {
            tblFormCtrlTargetPntField.DeleteFromDB(dbConnection);
        }

        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            TblFormCtrlTargetPnt.DeleteFromDB(dbConnection, id);
        }

        /// <summary>
        /// Passes the condition on with null as the third argument and wraps each returned row,
        /// keeping the table's order.
        /// </summary>
        public static List<DbFormCtrlTargetPnt> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            List<TblFormCtrlTargetPnt> tbltList =
                TblFormCtrlTargetPnt.SearchDB(dbConnection, searchCondition, null);
            List<DbFormCtrlTargetPnt> list = new List<DbFormCtrlTargetPnt>(tbltList.Count);
            foreach (TblFormCtrlTargetPnt tbl in tbltList)
            {
                list.Add(new DbFormCtrlTargetPnt(tbl));
            }
            return list;
        }

        /// <summary>
        /// Builds the condition from the integer's text; for example, 7 gives "FormCtrlTargetID =
        /// 7".
        /// </summary>
        public static List<DbFormCtrlTargetPnt> GetFormCtrlTargetPntListFromDB(DBConnection dbConnection, int formCntrlTargetID)
        {
            return SearchDB(dbConnection, "FormCtrlTargetID = " + formCntrlTargetID.ToString());
        }

        public static List<DbFormCtrlTargetPnt> GetFormCtrlTargetPntListBuildFormIDFromDB(DBConnection dbConnection, int buildFormID)
        {
            return SearchDB(dbConnection, "BuildFormID = " + buildFormID.ToString());
        }

        public static int Count(DBConnection dbConnection, string searchCondition)
        {
            return TblFormCtrlTargetPnt.Count(dbConnection, searchCondition);
        }

        public static int Count(DBConnection dbConnection, int xsectionsID)
        {
            int count = 0;
            // The command joins the connection's transaction when there is one, so the count sees
            // rows written earlier in that transaction.
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    cmd.Transaction = dbConnection.Transaction;
                }
                // The inner join counts only points whose FormCtrlTarget has the given
                // XSectionsID; points without such a target are not counted.
                cmd.CommandText = string.Format("SELECT COUNT(*) FROM FormCtrlTargetPnt "
                    + "INNER JOIN FormCtrlTarget ON FormCtrlTargetPnt.FormCtrlTargetID = FormCtrlTarget.FormCtrlTargetID "
                    + "AND FormCtrlTarget.XSectionsID = {0}", xsectionsID);
                // COUNT(*) comes back as an int and is unboxed directly; no matching rows gives 0.
                count = (int)cmd.ExecuteScalar();
            }
            return count;
        }

        public static int Count(DBConnection dbConnection, int xsectionsID, List<DbXSectType> xSectTypeList)
        {
            int count = 0;
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    cmd.Transaction = dbConnection.Transaction;
                }
                cmd.CommandText = string.Format("SELECT COUNT(*) FROM FormCtrlTargetPnt "
                    + "INNER JOIN FormCtrlTarget ON FormCtrlTargetPnt.FormCtrlTargetID = FormCtrlTarget.FormCtrlTargetID "
                    + "AND FormCtrlTarget.XSectionsID = {0}", xsectionsID);
                count = (int)cmd.ExecuteScalar();
            }
            return count;
        }
    }
}
