/*
 * Links the app's cross-section measurement objects to their database records. These are point
 * groups (XMeasurePnts), single points (XMeasurePnt) and tape offsets (XMeasureTapeOffset). Each
 * call takes the connection from a BaseDataCenter: instance methods use the one given to the
 * constructor, and the static overloads take one as a parameter. Most instance methods simply call
 * the static version. The converters wrap a record in a new wrapper, or pull the record back out
 * of one, without copying any fields, so the wrapper and the record stay linked. Group lookups and
 * single-group writes are scoped to the data center's current horizontal alignment ID.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// XMeasureControl
	/// </summary>
    public class XMeasureControl
    {
        /// <summary>
        /// Source of DBConnection and of Horizontal.HorizontalID; every instance method reads it at
        /// the moment it is called.
        /// </summary>
        protected BaseDataCenter m_Instance;

        public XMeasureControl(BaseDataCenter instance)
        {
            m_Instance = instance;
        }

        public void AddToDB(XMeasurePnts xmeasurePnts)
        {
            // Ties the group to the current alignment just before insert, so the group lists
            // filtered by HorizontalID will find it.
            xmeasurePnts.DbXMeasurePnts.AlignmentID = m_Instance.Horizontal.HorizontalID;
            xmeasurePnts.DbXMeasurePnts.AddToDB(m_Instance.DBConnection);
        }

        public void AddToDB(List<XMeasurePnts> list)
        {
            // Unlike the single-group overload, the list path sets no AlignmentID, so each group
            // is saved with whatever ID its record already holds.
            AddToDB(m_Instance, list);
        }

        public static void AddToDB(BaseDataCenter instance, List<XMeasurePnts> list)
        {
            List<DBManager.DbXMeasurePnts> dbList = new List<DBManager.DbXMeasurePnts>();
            foreach (XMeasurePnts xm in list) {
                // A null entry in the list becomes a null record in dbList, because ConvertToDb
                // maps null to null.
                dbList.Add(ConvertToDb(xm));
            }
            ObveDex.Mobile.DBManager.DbXMeasurePnts.AddToDB(instance.DBConnection, dbList);
        }

        public void UpdateToDB(XMeasurePnts xmeasurePnts)
        {
            xmeasurePnts.DbXMeasurePnts.AlignmentID = m_Instance.Horizontal.HorizontalID;
            xmeasurePnts.DbXMeasurePnts.UpdateToDB(m_Instance.DBConnection);
        }

        public void DeleteFromDB(XMeasurePnts xmeasurePnts)
        {
            ObveDex.Mobile.DBManager.DbXMeasurePnts.DeleteRelatedDataFromDB(m_Instance.DBConnection, xmeasurePnts.XMeasurePntsID, true);
        }

        public void DeleteFromDBXMeasurePnts(int id)
        {
            DeleteFromDBXMeasurePnts(m_Instance, id);
        }

        public static void DeleteFromDBXMeasurePnts(BaseDataCenter instance, int id)
        {
            ObveDex.Mobile.DBManager.DbXMeasurePnts.DeleteRelatedDataFromDB(instance.DBConnection, id, true);
        }

        public XMeasurePnts SearchDBXMeasurePnts(int id)
        {
            return SearchDBXMeasurePnts(m_Instance, id);
        }

        public static XMeasurePnts SearchDBXMeasurePnts(BaseDataCenter instance, int id)
        {
            // A null search result gives null back to the caller, not an empty wrapper.
            return ConvertToDc(DBManager.DbXMeasurePnts.SearchDB(instance.DBConnection, id));
        }

        public List<XMeasurePnts> SearchDbByName(string name)
        {
            // Uses the current alignment, so the same name can return different groups once
            // Horizontal.HorizontalID changes.
            return SearchDbByName(m_Instance, m_Instance.Horizontal.HorizontalID, name);
        }

        public static List<XMeasurePnts> SearchDbByName(BaseDataCenter instance, int horizontalID, string name)
        {
            List<DBManager.DbXMeasurePnts> dbList = DBManager.DbXMeasurePnts.SearchDbByName(instance.DBConnection, horizontalID, name);
            List<XMeasurePnts> ret = new List<XMeasurePnts>();
            foreach (DBManager.DbXMeasurePnts db in dbList) {
                ret.Add(ConvertToDc(db));
            }
            return ret;
        }

        public List<XMeasurePnts> GetXMeasurePntsListFromDB()
        {
            return GetXMeasurePntsListFromDB(m_Instance);
        }

        public List<XMeasurePnts> GetXMeasurePntsListFromDB(Distance startCumulativeDist, Distance endCumulativeDist)
        {
            return GetXMeasurePntsListFromDB(m_Instance, startCumulativeDist, endCumulativeDist);
        }

        public static List<XMeasurePnts> GetXMeasurePntsListFromDB(BaseDataCenter instance)
        {
            List<DBManager.DbXMeasurePnts> dbList = DBManager.DbXMeasurePnts.GetXMeasurePntsListFromDB(instance.DBConnection, instance.Horizontal.HorizontalID);
            List<XMeasurePnts> ret = new List<XMeasurePnts>();
            foreach (DBManager.DbXMeasurePnts db in dbList) {
                ret.Add(ConvertToDc(db));
            }
            return ret;
        }

        public static List<XMeasurePnts> GetXMeasurePntsListFromDB(BaseDataCenter instance, Distance startCumulativeDist, Distance endCumulativeDist)
        {
            // Same as the unbounded overload, but the record layer is also given the start and end
            // cumulative distances.
            List<DBManager.DbXMeasurePnts> dbList = DBManager.DbXMeasurePnts.GetXMeasurePntsListFromDB(instance.DBConnection, instance.Horizontal.HorizontalID, startCumulativeDist, endCumulativeDist);
            List<XMeasurePnts> ret = new List<XMeasurePnts>();
            foreach (DBManager.DbXMeasurePnts db in dbList) {
                ret.Add(ConvertToDc(db));
            }
            return ret;
        }

        internal static DBManager.DbXMeasurePnts ConvertToDb(XMeasurePnts xm)
        {
            if (xm == null) return null;
            // Returns the wrapper's own record, so later changes to the wrapper show up in that
            // record.
            return xm.DbXMeasurePnts;
        }

        internal static XMeasurePnts ConvertToDc(DBManager.DbXMeasurePnts db)
        {
            if (db == null) return null;
            // The wrapper takes the record instance itself, with no field copy.
            XMeasurePnts xm = new XMeasurePnts();
            xm.DbXMeasurePnts = db;
            return xm;
        }

        /// <summary>
        /// 単点測定データ登録（1点）
        /// </summary>
        public void AddToDB(XMeasurePnt xmeasurePnt)
        {
            xmeasurePnt.DbXMeasurePnt.AddToDB(m_Instance.DBConnection);
        }

        public void AddToDB(Station station, XMeasurePnt xmeasurePnt, TSRawData rawData)
        {
            // A CoordID of zero means there is no linked coordinate. Any other value pulls the
            // point's ID and name from the stored coordinate into rawData before saving.
            if (rawData.CoordID != 0) {
                DbCoordinate pt = DbCoordinate.SearchDB(m_Instance.DBConnection, rawData.CoordID);
				rawData.PointID = pt.PointCtrl.PointID;
				rawData.PointName = pt.PointCtrl.PointName;
			}
			// The point name is saved, then the raw observation. TSRawID is read only after that
			// second insert, so the link uses whatever ID that call leaves on rawData.
			RawDataControl.AddToDB_PointName(m_Instance, rawData);
			RawDataControl.AddToDB_TSRawData(m_Instance, station, rawData);
			xmeasurePnt.DbXMeasurePnt.TSRawID = rawData.TSRawID;
			// A point saved this way is tied to total-station raw data only, so any GPS link is
			// cleared.
			xmeasurePnt.DbXMeasurePnt.GPSRawID = null;

			// The point record is inserted last, after its raw-data ID is set.
			xmeasurePnt.DbXMeasurePnt.AddToDB(m_Instance.DBConnection);
		}

        public void UpdateToDB(XMeasurePnt xmeasurePnt)
        {
            xmeasurePnt.DbXMeasurePnt.UpdateToDB(m_Instance.DBConnection);
		}

        public void UpdateToDB(XMeasurePnt xmeasurePnt, TSRawData rawData)
        {
            // The point record is always saved first. The raw data is changed only when a non-zero
            // TSRawID exists and its row is found; otherwise rawData is ignored and nothing is
            // reported.
            xmeasurePnt.DbXMeasurePnt.UpdateToDB(m_Instance.DBConnection);
			if (xmeasurePnt.TSRawID.HasValue && xmeasurePnt.TSRawID != 0) {
				DbTSRawData tsrawData = DbTSRawData.SearchDB(m_Instance.DBConnection, (int)xmeasurePnt.TSRawID);
				if (tsrawData != null) {
					RawDataControl.ConvertDcToDb(rawData, tsrawData);
					tsrawData.UpdateToDB(m_Instance.DBConnection);
				}
			}
		}

		public void UpdateToDBTargeetHeight(XMeasurePnt xmeasurePnt, Distance targetHeight)
		{
			// TSRawID.Value throws InvalidOperationException when the point has no raw-data ID. If
			// no row is found, the height is left unchanged.
			DbTSRawData tsrawData = DbTSRawData.SearchDB(m_Instance.DBConnection, xmeasurePnt.TSRawID.Value);
			if (tsrawData != null) {
				tsrawData.Ht = targetHeight;
				tsrawData.UpdateToDB(m_Instance.DBConnection);
			}
		}

		public void DeleteFromDB(XMeasurePnt xmeasurePnt)
        {
            ObveDex.Mobile.DBManager.DbXMeasurePnt.DeleteRelatedDataFromDB(m_Instance.DBConnection, xmeasurePnt.XMeasurePntID, true);
        }

        public List<XMeasurePnt> GetChildrenFromDB(XMeasurePnt xmeasurePnt)
        {
            return ConvertToListDc(xmeasurePnt.DbXMeasurePnt.GetChildrenFromDB(m_Instance.DBConnection));
        }

        public XMeasurePnt SearchDBXMeasurePnt(int id)
        {
            return ConvertToDc(DBManager.DbXMeasurePnt.SearchDB(m_Instance.DBConnection, id));
        }

        public static XMeasurePnt SearchDBXMeasurePnt(BaseDataCenter instance, int id)
        {
            return ConvertToDc(DBManager.DbXMeasurePnt.SearchDB(instance.DBConnection, id));
        }

        public void DeleteFromDBXMeasurePnt(int id)
        {
            ObveDex.Mobile.DBManager.DbXMeasurePnt.DeleteRelatedDataFromDB(m_Instance.DBConnection, id, true);
        }

        public static void DeleteFromDBXMeasurePnt(BaseDataCenter instance, int id)
        {
            ObveDex.Mobile.DBManager.DbXMeasurePnt.DeleteRelatedDataFromDB(instance.DBConnection, id, true);
        }

        public List<XMeasurePnt> SearchDbByParentID(int xMeasurePntsID, int? parentID)
        {
            // A null parentID is passed through as it is to the record-layer search.
            return ConvertToListDc(ObveDex.Mobile.DBManager.DbXMeasurePnt.SearchDbByParentID(m_Instance.DBConnection, xMeasurePntsID, parentID));
        }

        public static List<XMeasurePnt> SearchDbByParentID(BaseDataCenter instance, int xMeasurePntsID, int? parentID)
        {
            return ConvertToListDc(ObveDex.Mobile.DBManager.DbXMeasurePnt.SearchDbByParentID(instance.DBConnection, xMeasurePntsID, parentID));
        }

        public List<XMeasurePnt> SearchDbByNameAndType(int xMeasurePntsID, int pointType)
        {
            return ConvertToListDc(ObveDex.Mobile.DBManager.DbXMeasurePnt.SearchDbByNameAndType(m_Instance.DBConnection, xMeasurePntsID, pointType));
        }

        public List<XMeasurePnt> SearchDbByNameAndType(int xMeasurePntsID, int startNo, int endNo)
        {
            return ConvertToListDc(ObveDex.Mobile.DBManager.DbXMeasurePnt.SearchDbByNameAndType(m_Instance.DBConnection, xMeasurePntsID, startNo, endNo));
        }

        public static List<XMeasurePnt> SearchDbByNameAndType(BaseDataCenter instance, int xMeasurePntsID, int pointType)
        {
            return ConvertToListDc(ObveDex.Mobile.DBManager.DbXMeasurePnt.SearchDbByNameAndType(instance.DBConnection, xMeasurePntsID, pointType));
        }

        public static List<XMeasurePnt> SearchDbByNameAndType(BaseDataCenter instance, int xMeasurePntsID, int startNo, int endNo)
        {
            return ConvertToListDc(ObveDex.Mobile.DBManager.DbXMeasurePnt.SearchDbByNameAndType(instance.DBConnection, xMeasurePntsID, startNo, endNo));
        }

        private static XMeasurePnt ConvertToDc(ObveDex.Mobile.DBManager.DbXMeasurePnt db)
        {
            if (db == null) return null;
            XMeasurePnt xm = new XMeasurePnt();
            // Shares the record instance, as the group converter does.
            xm.DbXMeasurePnt = db;
            return xm;
        }

        private static DBManager.DbXMeasurePnt ConvertToDb(XMeasurePnt xm)
        {
            if (xm == null) return null;
            ObveDex.Mobile.DBManager.DbXMeasurePnt db = new DBManager.DbXMeasurePnt();
            // The result is the wrapper's own record instance, not a separate copy.
            db = xm.DbXMeasurePnt;
            return db;
        }

        private static List<DBManager.DbXMeasurePnt> ConvertToListDb(List<XMeasurePnt> xmList)
        {
            // A null list gives null rather than an empty list.
            List<DBManager.DbXMeasurePnt> ret = null;

            if (xmList != null) {
                ret = new List<ObveDex.Mobile.DBManager.DbXMeasurePnt>();
                foreach (XMeasurePnt xm in xmList) {
                    ret.Add(ConvertToDb(xm));
                }
            }
            return ret;
        }

        private static List<XMeasurePnt> ConvertToListDc(List<DBManager.DbXMeasurePnt> dbList)
        {
            // A null list from the record layer is passed on as null, so callers of the list
            // searches must handle null as well as empty.
            List<XMeasurePnt> ret = null;

            if (dbList != null) {
                ret = new List<XMeasurePnt>();
                foreach (DBManager.DbXMeasurePnt bd in dbList) {
                    ret.Add(ConvertToDc(bd));
                }
            }
            return ret;
        }
        public void AddToDB(XMeasureTapeOffset xmeasureTapeOffset)
        {
            xmeasureTapeOffset.DbXMeasureTapeOffset.AddToDB(m_Instance.DBConnection);
		}

		public void AddToDB(List<XMeasureTapeOffset> list)
		{
			AddToDB(m_Instance, list);
		}

		public static void AddToDB(BaseDataCenter instance, List<XMeasureTapeOffset> list)
		{
			// A null input list reaches DbXMeasureTapeOffset.AddToDB as null, through
			// ConvertToListDb.
			List<DbXMeasureTapeOffset> dbList = ConvertToListDb(list);
			ObveDex.Mobile.DBManager.DbXMeasureTapeOffset.AddToDB(instance.DBConnection, dbList);
		}

		public void UpdateToDB(XMeasureTapeOffset xmeasureTapeOffset)
        {
            xmeasureTapeOffset.DbXMeasureTapeOffset.UpdateToDB(m_Instance.DBConnection);
		}

        public void DeleteFromDB(XMeasureTapeOffset xmeasureTapeOffset)
        {
            // Deletes only this tape-offset record through its own method, not through the
            // related-data delete that groups and points use.
            xmeasureTapeOffset.DbXMeasureTapeOffset.DeleteFromDB(m_Instance.DBConnection);
		}

		public void DeleteFromDBXMeasureTapeOffset(int id)
		{
			DeleteFromDBXMeasureTapeOffset(m_Instance, id);
		}

		public static void DeleteFromDBXMeasureTapeOffset(BaseDataCenter instance, int id)
		{
			DbXMeasureTapeOffset.DeleteFromDB(instance.DBConnection, id);
		}

		public XMeasureTapeOffset SearchDBXMeasureTapeOffset(int id)
		{
			return SearchDBXMeasureTapeOffset(m_Instance, id);
		}

		public static XMeasureTapeOffset SearchDBXMeasureTapeOffset(BaseDataCenter instance, int id)
		{
			return ConvertToDc(DbXMeasureTapeOffset.SearchDB(instance.DBConnection, id));
		}

		public List<XMeasureTapeOffset> GetXMeasureTapeOffsetListFromDB(int xMeasurePntID)
		{
			return GetXMeasureTapeOffsetListFromDB(m_Instance, xMeasurePntID);
		}

		public static List<XMeasureTapeOffset> GetXMeasureTapeOffsetListFromDB(BaseDataCenter instance, int xMeasurePntID)
		{
			return ConvertToListDc(DbXMeasureTapeOffset.GetXMeasureTapeOffsetListFromDB(instance.DBConnection, xMeasurePntID));
		}

		private static XMeasureTapeOffset ConvertToDc(DBManager.DbXMeasureTapeOffset db)
		{
			if (db == null) return null;
			XMeasureTapeOffset xm = new XMeasureTapeOffset();
			xm.DbXMeasureTapeOffset = db;
			return xm;
		}

		internal static DBManager.DbXMeasureTapeOffset ConvertToDb(XMeasureTapeOffset xm)
		{
			if (xm == null) return null;
			DBManager.DbXMeasureTapeOffset db = new DBManager.DbXMeasureTapeOffset();
			db = xm.DbXMeasureTapeOffset;
			return db;
		}

		internal static List<DBManager.DbXMeasureTapeOffset> ConvertToListDb(List<XMeasureTapeOffset> xmList)
		{
			List<DBManager.DbXMeasureTapeOffset> ret = null;

			if (xmList != null) {
				ret = new List<DBManager.DbXMeasureTapeOffset>();
				foreach (XMeasureTapeOffset xm in xmList) {
					ret.Add(ConvertToDb(xm));
				}
			}
			return ret;
		}

		internal static List<XMeasureTapeOffset> ConvertToListDc(List<DBManager.DbXMeasureTapeOffset> dbList)
		{
			List<XMeasureTapeOffset> ret = null;

			if (dbList != null) {
				ret = new List<XMeasureTapeOffset>();
				foreach (DBManager.DbXMeasureTapeOffset bd in dbList) {
					ret.Add(ConvertToDc(bd));
				}
			}
			return ret;
		}

		public void PrepareRoadForDebug()
		{
			// Does nothing when an alignment is already selected, so it can be called again
			// safely.
			if (m_Instance.Horizontal.HorizontalID != 0)
				return;
			List<ObveDex.Mobile.DBManager.DbAlignment> list = DbAlignment.GetAlignmentListFromDB(m_Instance.DBConnection);
			// When alignments exist, the first one returned by the record layer becomes the
			// current one.
			if (list.Count > 0)
			{
				if (m_Instance.Horizontal.HorizontalID == 0)
				{
					m_Instance.Horizontal.HorizontalID = list[0].AlignmentID;
				}
				return;
			}
			else // Error 対応
			{
				DbAlignment road = new DbAlignment();
				road.Name = "Dummy1";
				road.AddToDB(m_Instance.DBConnection);
				// Uses road.AlignmentID read after the insert, so the current alignment becomes
				// whatever ID AddToDB leaves on the new record.
				m_Instance.Horizontal.HorizontalID = road.AlignmentID;
				// The placeholder horizontal record reuses the new alignment's ID as its own
				// HorizontalID, and its main interval is 20.0.
				DbHorizontal dh = new DbHorizontal
				{
					IntervalMain = (Distance)20.0,
					HorizontalID = road.AlignmentID,
					Name = "Dummy平面線形1",
				};
				dh.AddToDB(m_Instance.DBConnection);
			}
		}
    }
}
