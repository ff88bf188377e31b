/*
 * Wraps one row of the tape-offset table in an object whose properties read and write a private
 * table record, and passes each database operation on to that record's class. Instances come from
 * three places: the public constructor, which starts from a fresh empty record; SearchDB by ID;
 * and the list search, which wraps each record it returns without copying it. The record is the
 * only state. Properties, ReadFromDB and the add, update and delete calls all act on whichever
 * record the field holds at that moment.
 */
using System;
using System.Collections.Generic;

namespace ObveDex.Mobile.DBManager {
    /// <summary>
    /// テープオフセットデータ管理クラス
    /// </summary>
    public class DbXMeasureTapeOffset {
        /// <summary>
        /// The single backing record. Every getter and setter goes straight to it, so a value set
        /// through a property reaches the database only when AddToDB or UpdateToDB is later called
        /// on this object.
        /// </summary>
        private Tables.TblXMeasureTapeOffset tblXMeasureTapeOffsetField;

        /// <summary>
        /// テープオフセットID
        /// </summary>
        public int XSTapeOffsetID {
            get { return tblXMeasureTapeOffsetField.XSTapeOffsetID; }
            // The setter is internal, so code outside this assembly can read the ID but cannot
            // assign it.
            internal set { tblXMeasureTapeOffsetField.XSTapeOffsetID = value; }
        }
        /// <summary>
        /// 任意横断測量点ID
        /// </summary>
        public int XMeasurePntID {
            get { return tblXMeasureTapeOffsetField.XMeasurePntID; }
            set { tblXMeasureTapeOffsetField.XMeasurePntID = value; }
        }
        /// <summary>
        /// テープ接続順
        /// </summary>
        public int ConnectionOrder {
            get { return tblXMeasureTapeOffsetField.ConnectionOrder; }
            set { tblXMeasureTapeOffsetField.ConnectionOrder = value; }
        }
        /// <summary>
        /// オフセット（水平）
        /// </summary>
        public double OffsetW {
            get { return tblXMeasureTapeOffsetField.OffsetW; }
            set { tblXMeasureTapeOffsetField.OffsetW = value; }
        }
        /// <summary>
        /// オフセット（高さ）
        /// </summary>
        public double OffsetH {
            get { return tblXMeasureTapeOffsetField.OffsetH; }
            set { tblXMeasureTapeOffsetField.OffsetH = value; }
        }

        /// <summary>
        /// テープオフセットデータコンストラクタ
        /// </summary>
        public DbXMeasureTapeOffset() {
            tblXMeasureTapeOffsetField = new Tables.TblXMeasureTapeOffset();
        }
        /// <summary>
        /// Keeps the given record itself rather than a copy, so this wrapper and the caller share
        /// one object. SearchDB and the list search use this to wrap rows returned by the table
        /// layer.
        /// </summary>
        internal DbXMeasureTapeOffset(Tables.TblXMeasureTapeOffset tblXMeasureTapeOffset) {
            tblXMeasureTapeOffsetField = tblXMeasureTapeOffset;
        }
        
        /// <summary>
        /// テープオフセットデータを取得します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="id">テープオフセットID</param>
        public bool ReadFromDB( DBConnection dbConnection, int id ) {
            // A null result means no row has that ID. In that case the current record is left as
            // it was and false is returned, so a failed read never clears data already loaded.
            Tables.TblXMeasureTapeOffset tblXMeasureTapeOffset = Tables.TblXMeasureTapeOffset.ReadFromDB( dbConnection, id );
            if (tblXMeasureTapeOffset != null) {
            	tblXMeasureTapeOffsetField = tblXMeasureTapeOffset;
                return true;
            }
            return false;
        }

        /// <summary>
        /// テープオフセットデータを検索し、データが一致したら、DbXMeasureTapeOffsetを作成します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="id">テープオフセットID</param>
        public static DbXMeasureTapeOffset SearchDB( DBConnection dbConnection, int id ) {
            // Unlike ReadFromDB, this builds a new wrapper. It returns null when the table layer
            // finds no row, so callers must check for null before using the result.
            DbXMeasureTapeOffset dbXMeasureTapeOffset = null;
            Tables.TblXMeasureTapeOffset tblXMeasureTapeOffset = Tables.TblXMeasureTapeOffset.ReadFromDB( dbConnection, id );
            if (tblXMeasureTapeOffset != null) {
				dbXMeasureTapeOffset = new DbXMeasureTapeOffset( tblXMeasureTapeOffset );
            }
            return dbXMeasureTapeOffset;
        }
		
        /// <summary>
        /// テープオフセットデータを基に、データベースを更新します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
		public void AddToDB( DBConnection dbConnection ) {
        	tblXMeasureTapeOffsetField.AddToDB( dbConnection );
        }
        /// <summary>
        /// テープオフセットデータを基に、データベースを書き込みます
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="list">テープオフセットデータリスト</param>
        public static void AddToDB( DBConnection dbConnection, List<DbXMeasureTapeOffset> list ) {
            // Collects the wrappers' own backing records, not copies, so the batch insert works on
            // the same objects the wrappers hold. The list is sized to the input count, and an
            // empty input gives an empty batch.
            List<Tables.TblXMeasureTapeOffset> tblList = new List<Tables.TblXMeasureTapeOffset>( list.Count );
            foreach (DbXMeasureTapeOffset dbXMeasureTapeOffset in list) {
                tblList.Add( dbXMeasureTapeOffset.tblXMeasureTapeOffsetField );
            }
            Tables.TblXMeasureTapeOffset.AddToDB( dbConnection, tblList );
        }
		
        /// <summary>
        /// テープオフセットデータを基に、データベースを更新します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
		public void UpdateToDB( DBConnection dbConnection ) {
        	tblXMeasureTapeOffsetField.UpdateToDB( dbConnection );
        }

        /// <summary>
        /// テープオフセットデータを基に、データベースを削除します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        public void DeleteFromDB( DBConnection dbConnection ) {
            tblXMeasureTapeOffsetField.DeleteFromDB( dbConnection );
        }
        
        /// <summary>
        /// テープオフセットデータを削除します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="id">テープオフセットID</param>
        public static void DeleteFromDB( DBConnection dbConnection, int id ) {
            Tables.TblXMeasureTapeOffset.DeleteFromDB( dbConnection, id );
        }

        /// <summary>
        /// テープオフセットデータを検索し、データが一致したものをリストにして返します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="searchCondition">検索条件</param>
        static internal List<DbXMeasureTapeOffset> SearchDB(DBConnection dbConnection, String searchCondition) {
            // ConnectionOrder is passed to the table search as the ordering column, so the
            // segments of one point come back in their connection sequence. For example, rows
            // stored with orders 3, 1, 2 return as 1, 2, 3.
            List<Tables.TblXMeasureTapeOffset> tblList = Tables.TblXMeasureTapeOffset.SearchDB( dbConnection, searchCondition, "ConnectionOrder" );
            List<DbXMeasureTapeOffset> list = new List<DbXMeasureTapeOffset>( tblList.Count );
            foreach (Tables.TblXMeasureTapeOffset tblXMeasureTapeOffset in tblList) {
                list.Add( new DbXMeasureTapeOffset( tblXMeasureTapeOffset ) );
            }
            return list;
        }
        /// <summary>
        /// テープオフセットデータを取得し、DbXMeasureTapeOffsetListを作成します
        /// </summary>
        /// <param name="dbConnection">データベース</param>
        /// <param name="xMeasurePntID">任意横断測量点ID</param>
        public static List<DbXMeasureTapeOffset> GetXMeasureTapeOffsetListFromDB( DBConnection dbConnection, int xMeasurePntID ) {
            // The condition is built by concatenating the integer, so ID 42 gives "XMeasurePntID =
            // 42". The result list is always newly built, so no match gives an empty list, not
            // null.
            return SearchDB( dbConnection, "XMeasurePntID = " + xMeasurePntID.ToString() );
        }

    }
}
