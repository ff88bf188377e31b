/*
 * Wraps one TblPVIPnt row object and exposes its columns as properties that read and write that
 * object directly, so DbPVIPnt holds no data of its own. Instances are created empty, built around
 * a row that was already loaded, or refilled by ReadFromDB. Inserts, updates and deletes are
 * passed on to TblPVIPnt. The list search wraps every returned row and sorts the result with
 * CompareByCumulativeDist, so the points fetched for one VerticalID through GetPVIPntListFromDB
 * come back in ascending cumulative distance, with PVIPntID breaking ties.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager.Tables;
using System;
using System.Collections.Generic;

namespace ObveDex.Mobile.DBManager
{
    /// <summary>
    /// DbPVIPnt : TblPVIPnt
    /// </summary>
    public class DbPVIPnt
    {
        /// <summary>
        /// Every property getter and setter goes through this one row object, and ReadFromDB swaps
        /// it out as a whole. It is never null after either constructor, unless null is passed to
        /// the internal one.
        /// </summary>
        private TblPVIPnt tblPVIPntField;

        /// <summary>
        /// 抓取或設定垂直曲線中交點編號（流水號 Primary Key）
        /// </summary>
        public Int32 PVIPntID
        {
            get { return tblPVIPntField.PVIPntID; }
            // The key can be assigned only inside this assembly; public callers can only read it.
            internal set { tblPVIPntField.PVIPntID = value; }
        }

        /// <summary>
        /// 抓取或設定垂直曲線編號
        /// </summary>
        public Int32 VerticalID
        {
            get { return tblPVIPntField.VerticalID; }
            set { tblPVIPntField.VerticalID = value; }
        }

        /// <summary>
        /// 抓取或設定該點類型,PVI PVT BOVC EOVC CURV INVT
        /// </summary>
        public VerticalPviType PVItype
        {
            get { return tblPVIPntField.PVItype; }
            set { tblPVIPntField.PVItype = value; }
        }

        /// <summary>
        /// 累積距離(NULLABLE)
        /// </summary>
        public Distance CumulativeDist
        {
            get { return tblPVIPntField.CumulativeDist; }
            set { tblPVIPntField.CumulativeDist = value; }
        }

        /// <summary>
        /// 設定交點高程
        /// </summary>
        public Distance PH
        {
            get { return tblPVIPntField.PH; }
            set { tblPVIPntField.PH = value; }
        }

        /// <summary>
        /// 設定前彎長度
        /// </summary>
        public Distance VCL
        {
            get { return tblPVIPntField.VCL; }
            set { tblPVIPntField.VCL = value; }
        }

        /// <summary>
        /// 設定前彎長度(允許匯出)
        /// </summary>
        public Boolean VCLExport
        {
            get { return tblPVIPntField.VCLExport; }
            set { tblPVIPntField.VCLExport = value; }
        }

        /// <summary>
        /// 設定前彎長度
        /// </summary>
        public Distance VCR
        {
            get { return tblPVIPntField.VCR; }
            set { tblPVIPntField.VCR = value; }
        }


        /// <summary>
        /// 預設建構函式。
        /// </summary>
        public DbPVIPnt()
        {
            tblPVIPntField = new TblPVIPnt();
        }

        /// <summary>
        /// 彌補無法傳入型別不一致的參數之缺陷。
        /// </summary>
        /// <param name="tblPVIPnt"></param>
        internal DbPVIPnt(TblPVIPnt tblPVIPnt)
        {
            // Adopts the given row object without copying it, so later property writes change that
            // same instance.
            this.tblPVIPntField = tblPVIPnt;
        }

        /// <summary>
        /// 由 DB 中讀取指定之 ID。
        /// </summary>
        /// <param name="dbConnection">指定資料庫。</param>
        /// <param name="id">指定 ID。</param>
        /// <returns>成功或失敗。</returns>
        public Boolean ReadFromDB(DBConnection dbConnection, Int32 id)
        {
            TblPVIPnt tblPVIPnt = TblPVIPnt.ReadFromDB(dbConnection, id);
            if (tblPVIPnt != null)
            {
                // The held row is replaced only on success. When the method returns false, the
                // object keeps its previous values.
                tblPVIPntField = tblPVIPnt;
                return (true);
            }

            return (false);
        }

        /// <summary>
        /// 由 DB 中讀取指定之 ID。
        /// </summary>
        /// <param name="dbConnection">指定資料庫。</param>
        /// <param name="id">指定 ID。</param>
        /// <returns>成功 return 物件;反之 return null。</returns>
        public static DbPVIPnt SearchDB(DBConnection dbConnection, Int32 id)
        {
            DbPVIPnt dbPVIPnt = null;

            TblPVIPnt tblPVIPnt = TblPVIPnt.ReadFromDB(dbConnection, id);
            if (tblPVIPnt != null)
            {
                dbPVIPnt = new DbPVIPnt(tblPVIPnt);
            }

            return (dbPVIPnt);
        }

        /// <summary>
        /// 將本物件新增到 DB 中。
        /// </summary>
        /// <param name="dbConnection">指定的 DB(由現有的連線中取得更佳)。</param>
        public void AddToDB(DBConnection dbConnection)
        {
            tblPVIPntField.AddToDB(dbConnection);
        }

        /// <summary>
        /// 批次寫入物件列表至 DB 中。
        /// </summary>
        /// <param name="dbConnection">指定的資料庫(由現有的連線中取得更佳)。</param>
        /// <param name="list">指定的物件列表。</param>
        public static void AddToDB(DBConnection dbConnection, List<DbPVIPnt> list)
        {
            List<TblPVIPnt> tblPVIPntList = new List<TblPVIPnt>(list.Count);
            foreach (DbPVIPnt dbPVIPnt in list)
            {
                // Collects the wrapped row objects themselves, in list order, so one call to
                // TblPVIPnt.AddToDB writes the whole batch.
                tblPVIPntList.Add(dbPVIPnt.tblPVIPntField);
            }

            TblPVIPnt.AddToDB(dbConnection, tblPVIPntList);
        }

        /// <summary>
        /// 更新本物件之資料。
        /// </summary>
        /// <param name="dbConnection">指定的 DB。</param>
        public void UpdateToDB(DBConnection dbConnection)
        {
            tblPVIPntField.UpdateToDB(dbConnection);
        }

        public void DeleteFromDB(DBConnection dbConnection)
        {
            tblPVIPntField.DeleteFromDB(dbConnection);
        }

        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            TblPVIPnt.DeleteFromDB(dbConnection, id);
        }

        internal static List<DbPVIPnt> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            // The condition string is passed through unchanged, and null goes as the third
            // argument.
            List<TblPVIPnt> tblPVIPntList = TblPVIPnt.SearchDB(dbConnection, searchCondition, null);
            List<DbPVIPnt> dbPVIPntList = new List<DbPVIPnt>(tblPVIPntList.Count);
            foreach (TblPVIPnt tblPVIPnt in tblPVIPntList)
            {
                dbPVIPntList.Add(new DbPVIPnt(tblPVIPnt));
            }
            // Sorting happens after loading, so the order of the result does not depend on the
            // order in which rows come back.
            dbPVIPntList.Sort(CompareByCumulativeDist);

            return (dbPVIPntList);
        }

        /// <summary>
        /// 依垂直曲線編號由 DB 中讀取資料。
        /// </summary>
        /// <param name="dbConnection">指定的資料庫。</param>
        /// <param name="verticalID">垂直曲線編號。</param>
        /// <returns>讀取的資料。</returns>
        public static List<DbPVIPnt> GetPVIPntListFromDB(DBConnection dbConnection, Int32 verticalID)
        {
            // For verticalID 12 the condition is "VerticalID = 12".
            return (SearchDB(dbConnection, "VerticalID = " + verticalID.ToString()));
        }

        /// <summary>
        /// A null entry sorts before any non-null entry, and two nulls compare equal.
        /// </summary>
        public static int CompareByCumulativeDist(DbPVIPnt lhs, DbPVIPnt rhs)
        {
            if (lhs == null)
                return (rhs == null) ? 0 : -1;
            if (rhs == null)
                return 1;

            // CumulativeDist values are compared after casting them to double.
            if ((double)lhs.CumulativeDist < (double)rhs.CumulativeDist)
                return -1;
            if ((double)lhs.CumulativeDist > (double)rhs.CumulativeDist)
                return 1;
            // Equal distances fall back to the ID difference. For example, two points at 150.0
            // with IDs 8 and 5 give 8 - 5 = 3, so the point with ID 5 sorts first.
            return (lhs.PVIPntID - rhs.PVIPntID);
        }
    }
}
