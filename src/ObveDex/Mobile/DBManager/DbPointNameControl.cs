/*
 * Wraps one TblPointNameControl row object that holds a point's ID, name and code; every property
 * forwards to it. Loading, inserting, updating and deleting go through TblPointNameControl. The
 * DeleteFromDbIfNoRef pair runs the same delete but swallows one specific SQL Server Compact error
 * and rethrows all others. The name and code searches build a condition by appending the output of
 * DBEngine.ConvertWildCard directly to the column name, then pass it to SearchDB, which wraps each
 * returned row without re-sorting.
 */
using ObveDex.Mobile.DBManager.Tables;
using System;
using System.Collections.Generic;

namespace ObveDex.Mobile.DBManager
{
    /// <summary>
    /// DbPointNameControl : TblPointNameControl
    /// </summary>
    public class DbPointNameControl
    {
        /// <summary>
        /// This is the only storage behind PointID, PointName and FCode. ReadFromDB replaces it
        /// only when a row is found.
        /// </summary>
        private TblPointNameControl tblPointNameControlField;

        /// <summary>
        /// 抓取控制點編號(Primary Key)
        /// </summary>
        public Int32 PointID
        {
            get { return tblPointNameControlField.PointID; }
            // PointID can be assigned only inside this assembly, so outside callers cannot change
            // the key.
            internal set { tblPointNameControlField.PointID = value; }
        }

        /// <summary>
        /// 抓取或設定控制點名稱
        /// </summary>
        public String PointName
        {
            get { return tblPointNameControlField.PointName; }
            set { tblPointNameControlField.PointName = value; }
        }

        /// <summary>
        /// 抓取或設定控制點代碼
        /// </summary>
        public String FCode
        {
            get { return tblPointNameControlField.FCode; }
            set { tblPointNameControlField.FCode = value; }
        }

        /// <summary>
        /// 預設建構函式。
        /// </summary>
        public DbPointNameControl()
        {
            tblPointNameControlField = new TblPointNameControl();
        }

        /// <summary>
        /// 彌補無法傳入型別不一致的參數之缺陷。
        /// </summary>
        /// <param name="tblPointNameControl"></param>
        internal DbPointNameControl(TblPointNameControl tblPointNameControl)
        {
            // Keeps the given row object by reference, so edits made through this wrapper change
            // that instance.
            this.tblPointNameControlField = tblPointNameControl;
        }

        /// <summary>
        /// 由 DB 中讀取指定之 ID。
        /// </summary>
        /// <param name="dbConnection">指定資料庫。</param>
        /// <param name="id">指定 ID。</param>
        /// <returns>成功或失敗。</returns>
        public Boolean ReadFromDB(DBConnection dbConnection, Int32 id)
        {
            TblPointNameControl tblPointNameControl = TblPointNameControl.ReadFromDB(dbConnection, id);
            if (tblPointNameControl != null)
            {
                // On failure the old row object and its values stay in place.
                tblPointNameControlField = tblPointNameControl;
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
        public static DbPointNameControl SearchDB(DBConnection dbConnection, Int32 id)
        {
            DbPointNameControl dbPointNameControl = null;

            TblPointNameControl tblPointNameControl = TblPointNameControl.ReadFromDB(dbConnection, id);
            if (tblPointNameControl != null)
            {
                dbPointNameControl = new DbPointNameControl(tblPointNameControl);
            }

            return (dbPointNameControl);
        }

        /// <summary>
        /// 將本物件新增到 DB 中。
        /// </summary>
        /// <param name="dbConnection">指定的 DB(由現有的連線中取得更佳)。</param>
        public void AddToDB(DBConnection dbConnection)
        {
            tblPointNameControlField.AddToDB(dbConnection);
        }

        /// <summary>
        /// 批次寫入物件列表至 DB 中。
        /// </summary>
        /// <param name="dbConnection">指定的資料庫(由現有的連線中取得更佳)。</param>
        /// <param name="list">指定的物件列表。</param>
        public static void AddToDB(DBConnection dbConnection, List<DbPointNameControl> list)
        {
            List<TblPointNameControl> tblPointNameControlList = new List<TblPointNameControl>(list.Count);
            foreach (DbPointNameControl dbPointNameControl in list)
            {
                // The batch insert hands over the wrapped row objects themselves, in list order,
                // to one TblPointNameControl.AddToDB call.
                tblPointNameControlList.Add(dbPointNameControl.tblPointNameControlField);
            }

            TblPointNameControl.AddToDB(dbConnection, tblPointNameControlList);
        }

        /// <summary>
        /// 更新本物件之資料。
        /// </summary>
        /// <param name="dbConnection">指定的 DB。</param>
        public void UpdateToDB(DBConnection dbConnection)
        {
            tblPointNameControlField.UpdateToDB(dbConnection);
        }

        public void DeleteFromDB(DBConnection dbConnection)
        {
            tblPointNameControlField.DeleteFromDB(dbConnection);
        }

        /// <summary>
        /// 刪除本物件；若仍被其他資料參考則略過。
        /// </summary>
        /// <param name="dbConnection">指定的 DB。</param>
        public void DeleteFromDbIfNoRef(DBConnection dbConnection)
        {
            try
            {
                // The method returns normally both when the row is deleted and when the matching
                // error is swallowed, so the caller cannot tell which of the two happened.
                tblPointNameControlField.DeleteFromDB(dbConnection);
            }
            catch (System.Data.SqlServerCe.SqlCeException ex)
            {
                // The exception is swallowed only when it carries exactly one error and its native
                // error is 25025. More errors, or any other code, rethrow the original exception
                // through throw, which keeps its stack trace.
                if (ex.Errors.Count != 1 || ex.NativeError != 25025)
                    throw;
            }
        }

        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            TblPointNameControl.DeleteFromDB(dbConnection, id);
        }

        /// <summary>
        /// 刪除指定 ID 之物件；若仍被其他資料參考則略過。
        /// </summary>
        /// <param name="dbConnection">指定的 DB。</param>
        /// <param name="id">指定 ID。</param>
        public static void DeleteFromDbIfNoRef(DBConnection dbConnection, int id)
        {
            try
            {
                // This is the same delete as the static DeleteFromDB, wrapped in the same
                // filtering catch as the instance version.
                TblPointNameControl.DeleteFromDB(dbConnection, id);
            }
            catch (System.Data.SqlServerCe.SqlCeException ex)
            {
                // The filter matches the instance method: exactly one error with native error
                // 25025 is ignored, and anything else propagates.
                if (ex.Errors.Count != 1 || ex.NativeError != 25025)
                    throw;
            }
        }

        public static List<DbPointNameControl> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            // The results keep the order returned by TblPointNameControl.SearchDB, because no sort
            // is applied here.
            List<TblPointNameControl> tblPointNameControlList = TblPointNameControl.SearchDB(dbConnection, searchCondition, null);
            List<DbPointNameControl> dbPointNameControlList = new List<DbPointNameControl>(tblPointNameControlList.Count);
            foreach (TblPointNameControl tblPointNameControl in tblPointNameControlList)
            {
                dbPointNameControlList.Add(new DbPointNameControl(tblPointNameControl));
            }

            return (dbPointNameControlList);
        }

        /// <summary>
        /// 依控制點名稱由 DB 中讀取資料。
        /// </summary>
        /// <param name="dbConnection">指定的資料庫。</param>
        /// <param name="name">控制點名稱</param>
        /// <returns>讀取的資料。</returns>
        public static List<DbPointNameControl> SearchDbByName(DBConnection dbConnection, string name)
        {
            // No space or operator is added between the column name and the ConvertWildCard
            // result, so that result alone follows PointName in the condition.
            return (SearchDB(dbConnection, "PointName" + DBEngine.ConvertWildCard(name)));
        }

        /// <summary>
        /// 依控制點代碼由 DB 中讀取資料。
        /// </summary>
        /// <param name="dbConnection">指定的資料庫。</param>
        /// <param name="code">控制點代碼</param>
        /// <returns>讀取的資料。</returns>
        public static List<DbPointNameControl> SearchDbByCode(DBConnection dbConnection, string code)
        {
            // FCode is built the same way as the name search: the column name followed directly by
            // the ConvertWildCard result.
            return (SearchDB(dbConnection, "FCode" + DBEngine.ConvertWildCard(code)));
        }

        /// <summary>
        /// 依控制點名稱及代碼由 DB 中讀取資料。
        /// </summary>
        /// <param name="dbConnection">指定的資料庫。</param>
        /// <param name="name">控制點名稱</param>
        /// <param name="code">控制點代碼</param>
        /// <returns>讀取的資料。</returns>
        public static List<DbPointNameControl> SearchDbByNameAndCode(DBConnection dbConnection, string name, string code)
        {
            // Both column fragments must match because they are joined with " AND ". Each value is
            // run through ConvertWildCard separately.
            return (SearchDB(dbConnection, "PointName" + DBEngine.ConvertWildCard(name) + " AND FCode" + DBEngine.ConvertWildCard(code)));
        }

        /// <summary>
        /// 依控制點名稱或代碼由 DB 中讀取資料。
        /// </summary>
        /// <param name="dbConnection">指定的資料庫。</param>
        /// <param name="name">控制點名稱</param>
        /// <param name="code">控制點代碼</param>
        /// <returns>讀取的資料。</returns>
        public static List<DbPointNameControl> SearchDbByNameOrCode(DBConnection dbConnection, string name, string code)
        {
            // A row matches when either fragment matches, because they are joined with " OR ".
            return (SearchDB(dbConnection, "PointName" + DBEngine.ConvertWildCard(name) + " OR FCode" + DBEngine.ConvertWildCard(code)));
        }
    }
}
