/*
 * Static helpers that save and load existing-point survey plan records through the data center's
 * DBConnection. They handle two kinds of record: ExistingMeasurePnts groups, and single
 * ExistingMeasurePnt plan points paired with a TSRawData observation. Each app-side wrapper only
 * holds its Db row object, so ConvertToDc puts a row into a new wrapper and ConvertToDb hands back
 * the wrapper's row. Registering a single plan point writes the point name and observation through
 * RawDataControl first, so the plan row can store the observation's TSRawID. None of these methods
 * opens a transaction, so callers decide the transaction scope.
 */
using System.Collections.Generic;
using ObveDex.Mobile.DBManager;


namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Every member is static, and the private constructor stops callers from creating instances.
    /// </summary>
    public class ExistingMeasureControl
    {
        private ExistingMeasureControl()
        {
        }


        /// <summary>
        /// 既知点測量の計画点群をDBに保存する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="xmeasurePnts"></param>
        public static void AddToDB(BaseDataCenter instance, ExistingMeasurePnts xmeasurePnts)
        {
            // The group's own Db row writes itself through the shared connection, and the wrapper
            // adds no logic of its own.
            xmeasurePnts.DbExistingMeasurePnts.AddToDB(instance.DBConnection);
        }
        public static void UpdateToDB(BaseDataCenter instance, ExistingMeasurePnts xmeasurePnts)
        {
            xmeasurePnts.DbExistingMeasurePnts.UpdateToDB(instance.DBConnection);
        }

        /// <summary>
        /// 既知点測量の計画点をDBから削除する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="id"></param>
        public static void DeleteFromDBExistingMeasurePnts(BaseDataCenter instance, int id)
        {
            DbExistingMeasurePnts.DeleteRelatedDataFromDB(instance.DBConnection, id, true);
        }


        /// <summary>
        /// 既知点測量の計画点群をを取得
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static ExistingMeasurePnts SearchDBExistingMeasurePnts(BaseDataCenter instance, int id)
        {
            // If SearchDB gives null for this ID, the result is null, because ConvertToDc passes
            // null straight through.
            return ConvertToDc(DbExistingMeasurePnts.SearchDB(instance.DBConnection, id));
        }


        /// <summary>
        /// 既知点測量の計画点群を取得（グループ指定）
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static List<ExistingMeasurePnts> SearchDbByGroupName(BaseDataCenter instance, string name)
        {
            // The group name is placed inside a SQL condition string, so it is quoted first. For
            // example, A'1 becomes 'A''1'. A null name becomes the bare NULL keyword, and in
            // standard SQL "GroupName = NULL" matches no rows.
            List<DbExistingMeasurePnts> dbls = DbExistingMeasurePnts.SearchDB(instance.DBConnection, "GroupName = " + ToSqlStringLiteral(name));
            List<ExistingMeasurePnts> xmls = new List<ExistingMeasurePnts>();
            // Each row becomes its own wrapper, in the order SearchDB returned the rows.
            foreach (DbExistingMeasurePnts dbm in dbls)
            {
                xmls.Add(ConvertToDc(dbm));
            }
            return xmls;
        }


        /// <summary>
        /// Builds a single-quoted SQL literal by doubling each embedded quote, so the value cannot
        /// close the literal early. A null value yields the unquoted keyword NULL rather than an
        /// empty string literal.
        /// </summary>
        private static string ToSqlStringLiteral(string value)
        {
            if (value == null) return "NULL";
            // Example: it's becomes 'it''s'. The outer quotes are added after the replacement, so
            // they are not doubled.
            return "'" + value.Replace("'", "''") + "'";
        }


        /// <summary>
        /// 全ての計画点をDBから取得する
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static List<ExistingMeasurePnts> GetExistingMeasurePntsListFromDB(BaseDataCenter instance)
        {
            // Loads every stored group with no filter and wraps each row the same way
            // SearchDbByGroupName does.
            List<DbExistingMeasurePnts> dbls = DbExistingMeasurePnts.GetMeasurePntsListFromDB(instance.DBConnection);

            List<ExistingMeasurePnts> xmls = new List<ExistingMeasurePnts>();
            foreach (DbExistingMeasurePnts dbm in dbls)
            {
                xmls.Add(ConvertToDc(dbm));
            }
            return xmls;
        }


        /// <summary>
        /// 既知点測量の計画点群をDBデータに変換する
        /// </summary>
        /// <param name="xm"></param>
        /// <returns></returns>
        internal static DbExistingMeasurePnts ConvertToDb(ExistingMeasurePnts xm)
        {
            // Null maps to null. Otherwise the wrapper's own row object is returned, not a new
            // one, so edits to the result also show through the wrapper.
            if (xm == null) return null;
            DbExistingMeasurePnts db = new DbExistingMeasurePnts();
            return xm.DbExistingMeasurePnts;
        }

        /// <summary>
        /// DBデータを既知点測量の計画点群に変換する
        /// </summary>
        /// <param name="db"></param>
        /// <returns></returns>
        internal static ExistingMeasurePnts ConvertToDc(DbExistingMeasurePnts db)
        {
            // Null maps to null. Otherwise a new wrapper is given db as its row, which is the
            // inverse of ConvertToDb.
            if (db == null) return null;
            ExistingMeasurePnts m = new ExistingMeasurePnts();
            m.DbExistingMeasurePnts = db;
            return m;
        }


        ///*** TSRawDataとワンセットの既知点測量用の計画点  ***/



        /// <summary>
        /// TSRawDataとワンセットで既知点計画点を登録
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="xmeasurePnt"></param>
        /// <param name="rawData"></param>
        public static void AddToDB(BaseDataCenter instance, ExistingMeasurePnt xmeasurePnt, TSRawData rawData)
        {
            // もし基準点が設定されていたら基準点の点名を設定する
            if (rawData.CoordID != 0)
            {
                // A CoordID of 0 skips this lookup and leaves the point fields as the caller set
                // them. Otherwise the coordinate row is used without a null check, so it must
                // exist, and the observation takes that coordinate's point ID and name.
                DbCoordinate db = DbCoordinate.SearchDB(instance.DBConnection, rawData.CoordID);
                rawData.PointID = db.PointCtrl.PointID;
                rawData.PointName = db.PointCtrl.PointName;
            }
            // 測点の登録
            RawDataControl.AddToDB_PointName(instance, rawData);
            // The point name is registered before the observation row. TSRawID is then read from
            // rawData, so the plan row links to the observation just written.
            RawDataControl.AddToDB_TSRawData(instance, rawData);
            // GPSRawIDは持っていないので、nullを入れる。
            xmeasurePnt.DbExistingMeasurePnt.TSRawID = rawData.TSRawID;
            xmeasurePnt.DbExistingMeasurePnt.GPSRawID = null;
            // The plan row is inserted last, so it carries the TSRawID link and the null GPSRawID
            // set above.
            xmeasurePnt.DbExistingMeasurePnt.AddToDB(instance.DBConnection);
        }

        /// <summary>
        /// 既知点計画データを更新する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="xmeasurePnt"></param>
        public static void UpdateToDB(BaseDataCenter instance, ExistingMeasurePnt xmeasurePnt)
        {
            // 計画点の更新
            xmeasurePnt.DbExistingMeasurePnt.UpdateToDB(instance.DBConnection);
        }

        /// <summary>
        /// 既知点計画データの観測値を更新する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="xmeasurePnt"></param>
        /// <param name="rawData"></param>
        public static void UpdateToDB(BaseDataCenter instance, ExistingMeasurePnt xmeasurePnt, TSRawData rawData)
        {
            // 計画点の更新
            xmeasurePnt.DbExistingMeasurePnt.UpdateToDB(instance.DBConnection);
            // 測点の更新
            if (xmeasurePnt.TSRawID.HasValue && xmeasurePnt.TSRawID.Value != 0)
            {
                // The observation is updated only when the plan point has a TSRawID other than 0.
                // The stored row is loaded, overwritten from rawData and saved. If no row is found
                // for that ID, nothing further is written.
                DbTSRawData db = DbTSRawData.SearchDB(instance.DBConnection, xmeasurePnt.TSRawID.Value);
                if (db != null)
                {
                    // ConvertDcToDb copies onto the existing row object instead of creating a new
                    // one, so UpdateToDB targets the row that was found.
                    RawDataControl.ConvertDcToDb(rawData, db);
                    db.UpdateToDB(instance.DBConnection);
                }
            }
        }



        /// <summary>
        /// TSRawDataとワンセットの計画点を取得する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static ExistingMeasurePnt SearchDBExistingMeasurePnt(BaseDataCenter instance, int id)
        {
            // Same pattern as the group search: a null row from SearchDB yields null.
            return ConvertToDc(DbExistingMeasurePnt.SearchDB(instance.DBConnection, id));
        }


        /// <summary>
        /// TSRawDataとワンセットの計画点をDBから削除する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="id"></param>
        public static void DeleteFromDBExistingMeasurePnt(BaseDataCenter instance, int id)
        {
            DbExistingMeasurePnt.DeleteRelatedDataFromDB(instance.DBConnection, id, true);
        }


        /// <summary>
        /// TSRawデータとワンセットの既知点測量計画データをDCに変換
        /// </summary>
        /// <param name="db"></param>
        /// <returns></returns>
        private static ExistingMeasurePnt ConvertToDc(DbExistingMeasurePnt db)
        {
            // Null maps to null. Otherwise a fresh ExistingMeasurePnt wrapper receives db as its
            // row.
            if (db == null) return null;
            ExistingMeasurePnt m = new ExistingMeasurePnt();
            m.DbExistingMeasurePnt = db;
            return m;
        }
        /// <summary>
        /// TSRawデータとワンセットの既知点測量計画データをDBに変換
        /// </summary>
        /// <param name="xm"></param>
        /// <returns></returns>
        private static DbExistingMeasurePnt ConvertToDb(ExistingMeasurePnt xm)
        {
            // Null maps to null. Otherwise the wrapper's existing row object is returned
            // unchanged.
            if (xm == null) return null;
            DbExistingMeasurePnt db = new DbExistingMeasurePnt();
            return xm.DbExistingMeasurePnt;
        }

        /// <summary>
        /// TSRawデータとワンセットの既知点測量計画データをDBのコレクションに変換
        /// </summary>
        /// <param name="xmList"></param>
        /// <returns></returns>
        private static List<DbExistingMeasurePnt> ConvertToListDb(List<ExistingMeasurePnt> xmList)
        {
            // A null input list gives null, not an empty list. Each element goes through
            // ConvertToDb, so a null element becomes a null entry at the same position.
            List<DbExistingMeasurePnt> ls = null;
            if (xmList != null)
            {
                ls = new List<DbExistingMeasurePnt>();
                foreach (ExistingMeasurePnt xm in xmList)
                {
                    ls.Add(ConvertToDb(xm));
                }
            }
            return ls;
        }
        /// <summary>
        /// TSRawデータとワンセットの既知点測量計画データをDCのコレクションに変換
        /// </summary>
        /// <param name="dbList"></param>
        /// <returns></returns>
        private static List<ExistingMeasurePnt> ConvertToListDc(List<DbExistingMeasurePnt> dbList)
        {
            // Mirror of ConvertToListDb: a null list gives null, and null rows become null
            // wrappers at the same positions.
            List<ExistingMeasurePnt> ls = null;
            if (dbList != null)
            {
                ls = new List<ExistingMeasurePnt>();
                foreach (DbExistingMeasurePnt db in dbList)
                {
                    ls.Add(ConvertToDc(db));
                }
            }
            return ls;
        }
    }
}
