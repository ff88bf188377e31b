/*
 * Wraps one row of the radial cross-section point table. Its properties read and write a private
 * table record, and its read, add, update and delete calls are passed on to that record's class.
 * Besides lookups by ID and by group, it finds a point by its linked TS or GPS raw-measurement ID.
 * DeleteRelatedDataFromDB is the cascade step for one point. When asked, it first removes the
 * point's poles through DbXRadialMeasurePole, then deletes the point row, then deletes the
 * raw-measurement rows the point referenced and their coordinate rows, in that order.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DBManager {
    /// <summary>
    /// 放射側線-横断点データ管理クラス
    /// </summary>
    public class DbXRadialMeasurePnt {
        /// <summary>
        /// The single backing record that every property reads and writes. The internal constructor
        /// shares it with the caller instead of copying it.
        /// </summary>
        private Tables.TblXRadialMeasurePnt tblXRadialMeasurePntField;

        /// <summary>
        /// 放射側線-横断点ID
        /// </summary>
        public int XRadialMeasurePntID {
            get { return tblXRadialMeasurePntField.XRadialMeasurePntID; }
            internal set { tblXRadialMeasurePntField.XRadialMeasurePntID = value; }
        }
        /// <summary>
        /// 放射側線-横断点群ID
        /// </summary>
        public int XRadialMeasurePntsID {
            get { return tblXRadialMeasurePntField.XRadialMeasurePntsID; }
            set { tblXRadialMeasurePntField.XRadialMeasurePntsID = value; }
        }
        /// <summary>
        /// 測量点ID
        /// </summary>
        public int? TSRawID {
            get { return tblXRadialMeasurePntField.TSRawID; }
            set { tblXRadialMeasurePntField.TSRawID = value; }
        }
        /// <summary>
        /// GPS固定ID
        /// </summary>
        public int? GPSRawID {
            get { return tblXRadialMeasurePntField.GPSRawID; }
            set { tblXRadialMeasurePntField.GPSRawID = value; }
        }
        /// <summary>
        /// センターからのオフセット値
        /// </summary>
        public double CLOffset {
            // The record stores this value as a Distance. The getter and setter convert with
            // explicit casts, so callers work in plain doubles while the record keeps its own
            // type.
            get { return (double) tblXRadialMeasurePntField.CLOffset; }
            set { tblXRadialMeasurePntField.CLOffset = (Distance) value; }
        }
        /// <summary>
        /// 指示高+器械高
        /// </summary>
        public double Height {
            // Uses the same Distance-to-double conversion as CLOffset.
            get { return (double) tblXRadialMeasurePntField.Height; }
            set { tblXRadialMeasurePntField.Height = (Distance) value; }
        }
        /// <summary>
        /// ソート無しフラグ
        /// </summary>
        public bool NoSortFlag {
            get { return tblXRadialMeasurePntField.NoSortFlag; }
            set { tblXRadialMeasurePntField.NoSortFlag = value; }
        }
        /// <summary>
        /// ポール存在フラグ
        /// </summary>
        public bool PoleExist {
            get { return tblXRadialMeasurePntField.PoleExist; }
            set { tblXRadialMeasurePntField.PoleExist = value; }
        }
        /// <summary>
        /// 任意横断測量点属性（ビットマスク）
        /// </summary>
        public int Attributes {
            // Stored and returned unchanged; no bit is interpreted in this class.
            get { return tblXRadialMeasurePntField.Attributes; }
            set { tblXRadialMeasurePntField.Attributes = value; }
        }
        /// <summary>
        /// 備考
        /// </summary>
        public string Note {
            get { return tblXRadialMeasurePntField.Note; }
            set { tblXRadialMeasurePntField.Note = value; }
        }

        /// <summary>
        /// 放射側線-横断点データコンストラクタ
        /// </summary>
        public DbXRadialMeasurePnt() {
            tblXRadialMeasurePntField = new Tables.TblXRadialMeasurePnt();
        }
        /// <summary>
        /// Adopts the given record as it is. The search methods use this to wrap table rows without
        /// copying them.
        /// </summary>
        internal DbXRadialMeasurePnt(Tables.TblXRadialMeasurePnt tblXRadialMeasurePnt) {
            tblXRadialMeasurePntField = tblXRadialMeasurePnt;
        }
        
        /// <summary>
        /// 放射側線-横断点データを取得します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="id">放射側線-横断点ID</param>
        public bool ReadFromDB( DBConnection dbConnection, int id ) {
            // A null result from the table layer means no such row. The existing record is kept
            // and false is returned.
            Tables.TblXRadialMeasurePnt tblXRadialMeasurePnt = Tables.TblXRadialMeasurePnt.ReadFromDB( dbConnection, id );
            if (tblXRadialMeasurePnt != null) {
            	tblXRadialMeasurePntField = tblXRadialMeasurePnt;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 放射側線-横断点データを検索し、データが一致したら、DbXRadialMeasurePntを作成します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="id">放射側線-横断点ID</param>
        public static DbXRadialMeasurePnt SearchDB( DBConnection dbConnection, int id ) {
            // Returns a new wrapper, or null when no row has this ID.
            DbXRadialMeasurePnt dbXRadialMeasurePnt = null;
            Tables.TblXRadialMeasurePnt tblXRadialMeasurePnt = Tables.TblXRadialMeasurePnt.ReadFromDB( dbConnection, id );
            if (tblXRadialMeasurePnt != null) {
				dbXRadialMeasurePnt = new DbXRadialMeasurePnt( tblXRadialMeasurePnt );
            }
            return dbXRadialMeasurePnt;
        }
		
        /// <summary>
        /// 放射側線-横断点データを基に、データベースを更新します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
		public void AddToDB( DBConnection dbConnection ) {
        	tblXRadialMeasurePntField.AddToDB( dbConnection );
        }
        /// <summary>
        /// 放射側線-横断点データを基に、データベースを書き込みます
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="list">放射側線-横断点データリスト</param>
        public static void AddToDB( DBConnection dbConnection, List<DbXRadialMeasurePnt> list ) {
            // Hands the wrappers' own records to a single batch insert on the table class. An
            // empty list produces an empty batch.
            List<Tables.TblXRadialMeasurePnt> tblList = new List<Tables.TblXRadialMeasurePnt>( list.Count );
            foreach (DbXRadialMeasurePnt dbXRadialMeasurePnt in list) {
                tblList.Add( dbXRadialMeasurePnt.tblXRadialMeasurePntField );
            }
            Tables.TblXRadialMeasurePnt.AddToDB( dbConnection, tblList );
        }
		
        /// <summary>
        /// 放射側線-横断点データを基に、データベースを更新します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
		public void UpdateToDB( DBConnection dbConnection ) {
        	tblXRadialMeasurePntField.UpdateToDB( dbConnection );
        }

        /// <summary>
        /// 放射側線-横断点データを基に、データベースを削除します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        public void DeleteFromDB( DBConnection dbConnection ) {
            tblXRadialMeasurePntField.DeleteFromDB( dbConnection );
        }
        
        /// <summary>
        /// 放射側線-横断点データを削除します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="id">放射側線-横断点ID</param>
        public static void DeleteFromDB( DBConnection dbConnection, int id ) {
            Tables.TblXRadialMeasurePnt.DeleteFromDB( dbConnection, id );
        }

        /// <summary>
        /// 放射側線-横断点データを削除します。
        /// さらに、関連するデータ、測量データの削除を行います。
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="id">放射側線-横断点ID</param>
        /// <param name="deleteRelation">測量データの削除を行うか</param>
        public static void DeleteRelatedDataFromDB( DBConnection dbConnection, int id, bool deleteRelation ) {
            // Poles are linked to this point by XRadialMeasurePntID, so each pole is deleted
            // first, together with its raw data, by passing true to the pole cascade. When
            // deleteRelation is false, poles and raw data are left alone and only the point row is
            // removed.
            if (deleteRelation) {
                List<int> prmkeys = Tables.TblXRadialMeasurePole.GetPrimarykeyList( dbConnection, "XRadialMeasurePntID = " +
                    id.ToString(), true );
                foreach (int prmkey in prmkeys) {
                    DbXRadialMeasurePole.DeleteRelatedDataFromDB( dbConnection, prmkey, true );
                }
            }
            // The raw IDs are kept in locals and read before the point row is deleted, because
            // once the row is gone it can no longer be read to find them.
            int? tsRawID = null;
            int? gpsRawID = null;
            if (deleteRelation) {
                Tables.TblXRadialMeasurePnt row = Tables.TblXRadialMeasurePnt.ReadFromDB( dbConnection, id );
                tsRawID = row.TSRawID;
                gpsRawID = row.GPSRawID;
            }
            // The point row is removed before the raw rows it referenced. From here on, only the
            // IDs saved above drive the remaining deletions.
            DeleteFromDB( dbConnection, id );
            if (deleteRelation) {
                if (tsRawID != null) {
                    // The coordinate ID is taken from the raw row before that row is deleted, for
                    // the same reason as above. Then the raw row is removed, followed by its
                    // coordinate row if it had one. For example, a TSRawID of 7 whose raw row has
                    // CoordID 15 deletes TS raw row 7 and then coordinate 15.
                    int? coordID = DbTSRawData.SearchDB( dbConnection, (int)tsRawID ).CoordID;
                    DbTSRawData.DeleteFromDB( dbConnection, (int)tsRawID );
                    if (coordID != null) {
                        DbCoordinate.DeleteFromDB( dbConnection, (int)coordID );
                    }
                }
                // The GPS link goes through the same sequence on its own: read the coordinate ID,
                // delete the raw row, delete the coordinate. A point linked to both a TS and a GPS
                // measurement therefore loses both raw rows and both coordinates.
                if (gpsRawID != null) {
                    int? coordID = DbGPSRawData.SearchDB( dbConnection, (int)gpsRawID ).CoordID;
                    DbGPSRawData.DeleteFromDB( dbConnection, (int)gpsRawID );
                    if (coordID != null) {
                        DbCoordinate.DeleteFromDB( dbConnection, (int)coordID );
                    }
                }
            }
        }

        /// <summary>
        /// 放射側線-横断点データを検索し、データが一致したものをリストにして返します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="searchCondition">検索条件</param>
        static internal List<DbXRadialMeasurePnt> SearchDB(DBConnection dbConnection, String searchCondition) {
            // The table search is given XRadialMeasurePntID as its ordering column, so results
            // come back in point-ID order. The result list is always newly built, so no match
            // gives an empty list.
            List<Tables.TblXRadialMeasurePnt> tblList = Tables.TblXRadialMeasurePnt.SearchDB( dbConnection, searchCondition, "XRadialMeasurePntID" );
            List<DbXRadialMeasurePnt> list = new List<DbXRadialMeasurePnt>( tblList.Count );
            foreach (Tables.TblXRadialMeasurePnt tblXRadialMeasurePnt in tblList) {
                list.Add( new DbXRadialMeasurePnt( tblXRadialMeasurePnt ) );
            }
            return list;
        }
        /// <summary>
        /// 放射側線-横断点群IDに該当する放射側線-横断点データを取得し、
        /// DbXRadialMeasurePntListを作成します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="xRadialMeasurePntsID">放射側線-横断点群ID</param>
        public static List<DbXRadialMeasurePnt> GetXRadialMeasurePntListFromDB( DBConnection dbConnection, int xRadialMeasurePntsID ) {
            // With a group ID of 5, the condition is "XRadialMeasurePntsID = 5", which returns
            // every point belonging to that group.
            return SearchDB( dbConnection, "XRadialMeasurePntsID = " + xRadialMeasurePntsID.ToString() );
        }

        /// <summary>
        /// 測量点ID（tsRawID）をキーに検索します・・・なければ存在なしはnull
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="tsRawID">測量点ID</param>
        public static DbXRadialMeasurePnt SearchDbByTSRawID(DBConnection dbConnection, int tsRawID ) {
            // Only the first match is returned. If several points share one TS raw ID, the extra
            // ones are ignored, and the one returned is whichever the ID-ordered search lists
            // first.
            List<DbXRadialMeasurePnt> ret = SearchDB( dbConnection, "TSRawID = " + tsRawID.ToString() );
            if (ret.Count != 0) {
                return ret[0];
            }
            return null;            
        }

        /// <summary>
        /// GPS受信点ID（gpsRawID）をキーに検索します・・・なければ存在なしはnull
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="gpsRawID">GPS受信点ID</param>
        public static DbXRadialMeasurePnt SearchDbByGPSRawID(DBConnection dbConnection, int gpsRawID) {
            // Follows the same first-match-or-null rule as the TS lookup, applied to the GPSRawID
            // column.
            List<DbXRadialMeasurePnt> ret = SearchDB(dbConnection, "GPSRawID = " + gpsRawID.ToString());
            if (ret.Count != 0) {
                return ret[0];
            }
            return null;
        }
    }
}
