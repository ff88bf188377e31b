/*
 * Wraps one row of the radial pole table. Each row refers to a cross-section point through
 * XRadialMeasurePntID and may refer to a TS or GPS raw-measurement row. Properties read and write
 * a private table record, and read, add, update and delete calls are passed on to that record's
 * class. DeleteRelatedDataFromDB is what DbXRadialMeasurePnt's cascade calls for each pole. It
 * removes the pole row and then, when asked, the raw rows the pole referenced and their coordinate
 * rows.
 */
using System;
using System.Collections.Generic;

namespace ObveDex.Mobile.DBManager {
    /// <summary>
    /// 放射側線-ポールデータ管理クラス
    /// </summary>
    public class DbXRadialMeasurePole {
        /// <summary>
        /// The single backing record that all properties read and write. The search methods share
        /// it with the table layer without copying.
        /// </summary>
        private Tables.TblXRadialMeasurePole tblXRadialMeasurePoleField;

        /// <summary>
        /// 放射側線-ポールID
        /// </summary>
        public int XRadialMeasurePoleID {
            get { return tblXRadialMeasurePoleField.XRadialMeasurePoleID; }
            // The setter is internal, so the ID is read-only outside this assembly.
            internal set { tblXRadialMeasurePoleField.XRadialMeasurePoleID = value; }
        }
        /// <summary>
        /// 放射側線-横断点ID
        /// </summary>
        public int XRadialMeasurePntID {
            get { return tblXRadialMeasurePoleField.XRadialMeasurePntID; }
            set { tblXRadialMeasurePoleField.XRadialMeasurePntID = value; }
        }
        /// <summary>
        /// 測量点ID
        /// </summary>
        public int? TSRawID {
            get { return tblXRadialMeasurePoleField.TSRawID; }
            set { tblXRadialMeasurePoleField.TSRawID = value; }
        }
        /// <summary>
        /// GPS固定ID
        /// </summary>
        public int? GPSRawID {
            get { return tblXRadialMeasurePoleField.GPSRawID; }
            set { tblXRadialMeasurePoleField.GPSRawID = value; }
        }
        /// <summary>
        /// オフセット（水平）
        /// </summary>
        public double OffsetW {
            get { return tblXRadialMeasurePoleField.OffsetW; }
            set { tblXRadialMeasurePoleField.OffsetW = value; }
        }
        /// <summary>
        /// オフセット（高さ）
        /// </summary>
        public double OffsetH {
            get { return tblXRadialMeasurePoleField.OffsetH; }
            set { tblXRadialMeasurePoleField.OffsetH = value; }
        }
        /// <summary>
        /// センターからのオフセット値
        /// </summary>
        public double CLOffset {
            // Unlike the point wrapper, CLOffset and Height are passed through as doubles, with no
            // Distance conversion.
            get { return tblXRadialMeasurePoleField.CLOffset; }
            set { tblXRadialMeasurePoleField.CLOffset = value; }
        }
        /// <summary>
        /// 指示高+器械高
        /// </summary>
        public double Height {
            get { return tblXRadialMeasurePoleField.Height; }
            set { tblXRadialMeasurePoleField.Height = value; }
        }
        /// <summary>
        /// 任意横断測量点属性（ビットマスク）
        /// </summary>
        public int Attributes {
            get { return tblXRadialMeasurePoleField.Attributes; }
            set { tblXRadialMeasurePoleField.Attributes = value; }
        }

        /// <summary>
        /// 放射側線-ポールデータコンストラクタ
        /// </summary>
        public DbXRadialMeasurePole() {
            tblXRadialMeasurePoleField = new Tables.TblXRadialMeasurePole();
        }
        /// <summary>
        /// Adopts the given record as it is. The list and ID searches use this to wrap table rows.
        /// </summary>
        internal DbXRadialMeasurePole(Tables.TblXRadialMeasurePole tblXRadialMeasurePole) {
            tblXRadialMeasurePoleField = tblXRadialMeasurePole;
        }
        
        /// <summary>
        /// 放射側線-ポールデータを取得します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="id">放射側線-ポールID</param>
        public bool ReadFromDB( DBConnection dbConnection, int id ) {
            // A null result means no row has this ID. The record already held is kept and false is
            // returned.
            Tables.TblXRadialMeasurePole tblXRadialMeasurePole = Tables.TblXRadialMeasurePole.ReadFromDB( dbConnection, id );
            if (tblXRadialMeasurePole != null) {
            	tblXRadialMeasurePoleField = tblXRadialMeasurePole;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 放射側線-ポールデータを検索し、データが一致したら、DbXRadialMeasurePoleを作成します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="id">放射側線-ポールID</param>
        public static DbXRadialMeasurePole SearchDB( DBConnection dbConnection, int id ) {
            // Returns null when the table layer finds no pole with this ID.
            DbXRadialMeasurePole dbXRadialMeasurePole = null;
            Tables.TblXRadialMeasurePole tblXRadialMeasurePole = Tables.TblXRadialMeasurePole.ReadFromDB( dbConnection, id );
            if (tblXRadialMeasurePole != null) {
				dbXRadialMeasurePole = new DbXRadialMeasurePole( tblXRadialMeasurePole );
            }
            return dbXRadialMeasurePole;
        }
		
        /// <summary>
        /// 放射側線-ポールデータを基に、データベースを更新します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
		public void AddToDB( DBConnection dbConnection ) {
        	tblXRadialMeasurePoleField.AddToDB( dbConnection );
        }
        /// <summary>
        /// 放射側線-ポールデータを基に、データベースを書き込みます
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="list">放射側線-ポールデータリスト</param>
        public static void AddToDB( DBConnection dbConnection, List<DbXRadialMeasurePole> list ) {
            // Collects the wrappers' own records, not copies, for one batch insert. An empty list
            // yields an empty batch.
            List<Tables.TblXRadialMeasurePole> tblList = new List<Tables.TblXRadialMeasurePole>( list.Count );
            foreach (DbXRadialMeasurePole dbXRadialMeasurePole in list) {
                tblList.Add( dbXRadialMeasurePole.tblXRadialMeasurePoleField );
            }
            Tables.TblXRadialMeasurePole.AddToDB( dbConnection, tblList );
        }
		
        /// <summary>
        /// 放射側線-ポールデータを基に、データベースを更新します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
		public void UpdateToDB( DBConnection dbConnection ) {
        	tblXRadialMeasurePoleField.UpdateToDB( dbConnection );
        }

        /// <summary>
        /// 放射側線-ポールデータを基に、データベースを削除します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        public void DeleteFromDB( DBConnection dbConnection ) {
            tblXRadialMeasurePoleField.DeleteFromDB( dbConnection );
        }
        
        /// <summary>
        /// 放射側線-ポールデータを削除します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="id">放射側線-ポールID</param>
        public static void DeleteFromDB( DBConnection dbConnection, int id ) {
            Tables.TblXRadialMeasurePole.DeleteFromDB( dbConnection, id );
        }

        /// <summary>
        /// 放射側線-ポールデータを削除します。
        /// さらに、関連するデータ、測量データの削除を行います。
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="id">放射側線-ポールID</param>
        /// <param name="deleteRelation">測量データの削除を行うか</param>
        public static void DeleteRelatedDataFromDB( DBConnection dbConnection, int id, bool deleteRelation ) {
            // The raw IDs are read before the pole row is deleted, because once the row is gone
            // they can no longer be looked up. When deleteRelation is false they stay null and
            // only the pole row is removed.
            int? tsRawID = null;
            int? gpsRawID = null;
            if (deleteRelation) {
                Tables.TblXRadialMeasurePole row = Tables.TblXRadialMeasurePole.ReadFromDB( dbConnection, id );
                tsRawID = row.TSRawID;
                gpsRawID = row.GPSRawID;
            }
            // The pole row is deleted before the raw rows it pointed to, using the IDs saved
            // above.
            DeleteFromDB( dbConnection, id );
            if (deleteRelation) {
                if (tsRawID != null) {
                    // The coordinate ID is read from the TS raw row before that row is deleted.
                    // Then the raw row is removed, followed by its coordinate if one was set. For
                    // example, a TSRawID of 9 with CoordID 21 deletes raw row 9 and then
                    // coordinate 21.
                    int? coordID = DbTSRawData.SearchDB( dbConnection, (int)tsRawID ).CoordID;
                    DbTSRawData.DeleteFromDB( dbConnection, (int)tsRawID );
                    if (coordID != null) {
                        DbCoordinate.DeleteFromDB( dbConnection, (int)coordID );
                    }
                }
                if (gpsRawID != null) {
                    // The GPS link is handled the same way, independently of the TS link, so a
                    // pole with both links loses both raw rows and both coordinates.
                    int? coordID = DbGPSRawData.SearchDB( dbConnection, (int)gpsRawID ).CoordID;
                    DbGPSRawData.DeleteFromDB( dbConnection, (int)gpsRawID );
                    if (coordID != null) {
                        DbCoordinate.DeleteFromDB( dbConnection, (int)coordID );
                    }
                }
            }
        }

        /// <summary>
        /// 放射側線-ポールデータを検索し、データが一致したものをリストにして返します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="searchCondition">検索条件</param>
        static internal List<DbXRadialMeasurePole> SearchDB(DBConnection dbConnection, String searchCondition) {
            // XRadialMeasurePoleID is passed as the ordering column, so poles come back in ID
            // order. A search with no matches returns an empty, newly built list.
            List<Tables.TblXRadialMeasurePole> tblList = Tables.TblXRadialMeasurePole.SearchDB( dbConnection, searchCondition, "XRadialMeasurePoleID" );
            List<DbXRadialMeasurePole> list = new List<DbXRadialMeasurePole>( tblList.Count );
            foreach (Tables.TblXRadialMeasurePole tblXRadialMeasurePole in tblList) {
                list.Add( new DbXRadialMeasurePole( tblXRadialMeasurePole ) );
            }
            return list;
        }
        /// <summary>
        /// 放射側線-横断点IDに該当する放射側線-ポールデータを取得し、
        /// DbXRadialMeasurePoleListを作成します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="xRadialMeasurePntID">放射側線-横断点ID</param>
        public static List<DbXRadialMeasurePole> GetXRadialMeasurePoleListFromDB( DBConnection dbConnection, int xRadialMeasurePntID ) {
            // With point ID 12, the condition is "XRadialMeasurePntID = 12", the same link
            // DbXRadialMeasurePnt's cascade uses to find this point's poles.
            return SearchDB( dbConnection, "XRadialMeasurePntID = " + xRadialMeasurePntID.ToString() );
        }

    }
}
