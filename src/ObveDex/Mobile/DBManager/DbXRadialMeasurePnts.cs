/*
 * Wraps one row of the radial cross-section point-group table. Its properties read and write a
 * private table record, and its database calls are passed on to that record's class. Each group
 * carries an alignment ID and a cumulative distance. The list queries filter by alignment, by a
 * half-open cumulative-distance range, or by name within one alignment. DeleteRelatedDataFromDB
 * works downward: it deletes every member point through DbXRadialMeasurePnt's cascade, passing its
 * flag along, and deletes the group row last.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DBManager {
    /// <summary>
    /// 放射側線-横断点群データ管理クラス
    /// </summary>
    public class DbXRadialMeasurePnts {
        /// <summary>
        /// The single backing record. Each property reads or writes it directly, and the list
        /// searches wrap records from the table layer without copying them.
        /// </summary>
        private Tables.TblXRadialMeasurePnts tblXRadialMeasurePntsField;

        /// <summary>
        /// 放射側線-横断点群ID
        /// </summary>
        public int XRadialMeasurePntsID {
            get { return tblXRadialMeasurePntsField.XRadialMeasurePntsID; }
            internal set { tblXRadialMeasurePntsField.XRadialMeasurePntsID = value; }
        }
        /// <summary>
        /// 路線ID
        /// </summary>
        public int AlignmentID {
            get { return tblXRadialMeasurePntsField.AlignmentID; }
            set { tblXRadialMeasurePntsField.AlignmentID = value; }
        }
        /// <summary>
        /// 側線名
        /// </summary>
        public string Name {
            get { return tblXRadialMeasurePntsField.Name; }
            set { tblXRadialMeasurePntsField.Name = value; }
        }
        /// <summary>
        /// センター点高
        /// </summary>
        public double HeightCenter {
            // Converted to and from Distance by explicit casts, so callers handle a plain double.
            get { return (double) tblXRadialMeasurePntsField.HeightCenter; }
            set { tblXRadialMeasurePntsField.HeightCenter = (Distance) value; }
        }
        /// <summary>
        /// 累加距離
        /// </summary>
        public Distance CumulativeDist {
            // Unlike HeightCenter, this value is passed through as a Distance with no conversion.
            // The range query below takes its bounds in the same type.
            get { return tblXRadialMeasurePntsField.CumulativeDist; }
            set { tblXRadialMeasurePntsField.CumulativeDist = value; }
        }
        /// <summary>
        /// 任意横断測量点群属性（ビットマスク）
        /// </summary>
        public int Attributes {
            get { return tblXRadialMeasurePntsField.Attributes; }
            set { tblXRadialMeasurePntsField.Attributes = value; }
        }
        /// <summary>
        /// 備考
        /// </summary>
        public string Note {
            get { return tblXRadialMeasurePntsField.Note; }
            set { tblXRadialMeasurePntsField.Note = value; }
        }

        /// <summary>
        /// 放射側線-横断点群データコンストラクタ
        /// </summary>
        public DbXRadialMeasurePnts() {
            tblXRadialMeasurePntsField = new Tables.TblXRadialMeasurePnts();
        }
        /// <summary>
        /// Shares the given record instead of copying it. The list search uses this to wrap each
        /// returned row.
        /// </summary>
        internal DbXRadialMeasurePnts(Tables.TblXRadialMeasurePnts tblXRadialMeasurePnts) {
            tblXRadialMeasurePntsField = tblXRadialMeasurePnts;
        }
        
        /// <summary>
        /// 放射側線-横断点群データを取得します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="id">放射側線-横断点群ID</param>
        public bool ReadFromDB( DBConnection dbConnection, int id ) {
            // A null from the table layer means no row has this ID. The current record is kept and
            // false is returned.
            Tables.TblXRadialMeasurePnts tblXRadialMeasurePnts = Tables.TblXRadialMeasurePnts.ReadFromDB( dbConnection, id );
            if (tblXRadialMeasurePnts != null) {
            	tblXRadialMeasurePntsField = tblXRadialMeasurePnts;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 放射側線-横断点群データを検索し、データが一致したら、DbXRadialMeasurePntsを作成します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="id">放射側線-横断点群ID</param>
        public static DbXRadialMeasurePnts SearchDB( DBConnection dbConnection, int id ) {
            // Returns null, not an empty wrapper, when the ID is not found.
            DbXRadialMeasurePnts dbXRadialMeasurePnts = null;
            Tables.TblXRadialMeasurePnts tblXRadialMeasurePnts = Tables.TblXRadialMeasurePnts.ReadFromDB( dbConnection, id );
            if (tblXRadialMeasurePnts != null) {
				dbXRadialMeasurePnts = new DbXRadialMeasurePnts( tblXRadialMeasurePnts );
            }
            return dbXRadialMeasurePnts;
        }
		
        /// <summary>
        /// 放射側線-横断点群データを基に、データベースを更新します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
		public void AddToDB( DBConnection dbConnection ) {
        	tblXRadialMeasurePntsField.AddToDB( dbConnection );
        }
        /// <summary>
        /// 放射側線-横断点群データを基に、データベースを書き込みます
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="list">放射側線-横断点群データリスト</param>
        public static void AddToDB( DBConnection dbConnection, List<DbXRadialMeasurePnts> list ) {
            // Gathers the wrappers' own records into one list for the table class's batch insert.
            // An empty input list gives an empty batch.
            List<Tables.TblXRadialMeasurePnts> tblList = new List<Tables.TblXRadialMeasurePnts>( list.Count );
            foreach (DbXRadialMeasurePnts dbXRadialMeasurePnts in list) {
                tblList.Add( dbXRadialMeasurePnts.tblXRadialMeasurePntsField );
            }
            Tables.TblXRadialMeasurePnts.AddToDB( dbConnection, tblList );
        }
		
        /// <summary>
        /// 放射側線-横断点群データを基に、データベースを更新します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
		public void UpdateToDB( DBConnection dbConnection ) {
        	tblXRadialMeasurePntsField.UpdateToDB( dbConnection );
        }

        /// <summary>
        /// 放射側線-横断点群データを基に、データベースを削除します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        public void DeleteFromDB( DBConnection dbConnection ) {
            tblXRadialMeasurePntsField.DeleteFromDB( dbConnection );
        }
        
        /// <summary>
        /// 放射側線-横断点群データを削除します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="id">放射側線-横断点群ID</param>
        public static void DeleteFromDB( DBConnection dbConnection, int id ) {
            Tables.TblXRadialMeasurePnts.DeleteFromDB( dbConnection, id );
        }

        /// <summary>
        /// 放射側線-横断点群データを削除します。
        /// さらに、関連するデータの削除を行います。
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="id">放射側線-横断点群ID</param>
        /// <param name="deleteRaw">測量データの削除を行うか</param>
        public static void DeleteRelatedDataFromDB( DBConnection dbConnection, int id, bool deleteRaw ) {
            // Member point IDs are looked up by XRadialMeasurePntsID before anything is deleted.
            // Each point is then removed with its dependents, and the group row is removed last,
            // after every listed point is gone. A group with no points deletes only its own row.
            List<int> prmkeys = Tables.TblXRadialMeasurePnt.GetPrimarykeyList( dbConnection, "XRadialMeasurePntsID = " +
                id.ToString(), true );
            foreach (int prmkey in prmkeys) {
                // deleteRaw is passed on as the point cascade's deleteRelation flag. With true,
                // every point loses its poles, its raw measurements and their coordinates. With
                // false, only the point rows are removed.
                DbXRadialMeasurePnt.DeleteRelatedDataFromDB( dbConnection, prmkey, deleteRaw );
            }
            DeleteFromDB( dbConnection, id );
        }

        /// <summary>
        /// 放射側線-横断点群データを検索し、データが一致したものをリストにして返します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="searchCondition">検索条件</param>
        static internal List<DbXRadialMeasurePnts> SearchDB(DBConnection dbConnection, String searchCondition) {
            // Passes null as the third argument, where the point and pole wrappers pass their ID
            // column. The result list is always newly built, so no match yields an empty list.
            List<Tables.TblXRadialMeasurePnts> tblList = Tables.TblXRadialMeasurePnts.SearchDB( dbConnection, searchCondition, null );
            List<DbXRadialMeasurePnts> list = new List<DbXRadialMeasurePnts>( tblList.Count );
            foreach (Tables.TblXRadialMeasurePnts tblXRadialMeasurePnts in tblList) {
                list.Add( new DbXRadialMeasurePnts( tblXRadialMeasurePnts ) );
            }
            return list;
        }
        /// <summary>
        /// 放射側線-横断点群データを取得し、
        /// DbXRadialMeasurePntsListを作成します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        public static List<DbXRadialMeasurePnts> GetXRadialMeasurePntsListFromDB( DBConnection dbConnection ) {
            // Passes a null search condition, unlike the overloads below, which filter by
            // alignment.
            return SearchDB( dbConnection, null );
        }
        /// <summary>
        /// 路線IDに該当する放射側線-横断点群データを取得し、
        /// DbXRadialMeasurePntsListを作成します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="alignmentID">路線ID</param>
        public static List<DbXRadialMeasurePnts> GetXRadialMeasurePntsListFromDB( DBConnection dbConnection, int alignmentID ) {
            // With alignment 3, the condition is "AlignmentID = 3", which returns every group on
            // that alignment.
            return SearchDB( dbConnection, "AlignmentID = " + alignmentID.ToString() );
        }
        /// <summary>
        /// 路線IDと距離標で示された範囲に該当する放射側線-横断点群データを取得し、
        /// DbXRadialMeasurePntsListを作成します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="alignmentID">路線ID</param>
        /// <param name="startCumulativeDist">開始距離標</param>
        /// <param name="endCumulativeDist">終了距離標</param>
        public static List<DbXRadialMeasurePnts> GetXRadialMeasurePntsListFromDB(
                DBConnection dbConnection, int alignmentID, Distance startCumulativeDist, Distance endCumulativeDist ) {
            // The range is half-open: the start is inclusive and the end exclusive. For example,
            // ranges 0 to 100 and 100 to 200 never both return a group at exactly 100; it appears
            // only in the second. The bounds are written with Distance.ToString, so the condition
            // text follows that type's formatting.
            return SearchDB( dbConnection, "AlignmentID = " + alignmentID.ToString() + " AND " +
                    "CumulativeDist >= " + startCumulativeDist.ToString() + " AND " +
                    "CumulativeDist < " + endCumulativeDist.ToString() );
        }

        /// <summary>
        /// 名称で検索し、該当する放射側線-横断点群データを取得し、
        /// DbXRadialMeasurePntsListを作成します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="alignmentID">路線ID</param>
        /// <param name="name">名称</param>
        public static List<DbXRadialMeasurePnts> SearchDbByName( DBConnection dbConnection, int alignmentID, string name ) {
            // The condition ends at "Name" with no operator written, and the text from
            // DBEngine.ConvertWildCard is appended right after it. With alignment 3, the text
            // therefore starts "AlignmentID = 3 AND Name", followed by the converted name.
            return SearchDB( dbConnection, "AlignmentID = " + alignmentID.ToString() + 
                " AND Name" + DBEngine.ConvertWildCard( name ) );
        }
    }
}
