/*
 * Wraps a single control-target row (TblFormCtrlTarget) so it can be read, added, updated and
 * deleted through typed properties that forward to the row. Lists are built by the public
 * text-condition SearchDB, which the two helpers call with a BuildFormID or an XSectionsID
 * equality. DeleteRelatedDataFromDB first removes the target-point rows that point at this target,
 * working through the table layer one key at a time, and then deletes the target row.
 */
using System.Collections.Generic;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager {

    public class DbFormCtrlTarget {
        /// <summary>
        /// The single store for all property values; each getter and setter reads or writes this
        /// object directly.
        /// </summary>
        private TblFormCtrlTarget tblFormCtrlTargetField;

        public int FormCtrlTargetID {
            get { return tblFormCtrlTargetField.FormCtrlTargetID; }
            // The key setter is internal, so only code in the same assembly can assign it.
            internal set { tblFormCtrlTargetField.FormCtrlTargetID = value; }
        }
        public int BuildFormID {
            get { return tblFormCtrlTargetField.BuildFormID; }
            set { tblFormCtrlTargetField.BuildFormID = value; }
        }
        public FormCtrlWorkType WorkType {
            get { return tblFormCtrlTargetField.WorkType; }
            set { tblFormCtrlTargetField.WorkType = value; }
        }
        public FormCtrlItemType ControlItem {
            get { return tblFormCtrlTargetField.ControlItem; }
            set { tblFormCtrlTargetField.ControlItem = value; }
        }
        public FormCtrlPntType TargetPntType {
            get { return tblFormCtrlTargetField.TargetPntType; }
            set { tblFormCtrlTargetField.TargetPntType = value; }
        }
        public int ComposedPntID1 {
            get { return tblFormCtrlTargetField.ComposedPntID1; }
            set { tblFormCtrlTargetField.ComposedPntID1 = value; }
        }
        public int ComposedPntID2 {
            get { return tblFormCtrlTargetField.ComposedPntID2; }
            set { tblFormCtrlTargetField.ComposedPntID2 = value; }
        }
        public string TargetScope {
            get { return tblFormCtrlTargetField.TargetScope; }
            set { tblFormCtrlTargetField.TargetScope = value; }
        }
        public string TargetRegio {
            get { return tblFormCtrlTargetField.TargetRegio; }
            set { tblFormCtrlTargetField.TargetRegio = value; }
        }
        public int? XSectionsID {
            get { return tblFormCtrlTargetField.XSectionsID; }
            set { tblFormCtrlTargetField.XSectionsID = value; }
        }

        public DbFormCtrlTarget() {
            tblFormCtrlTargetField = new TblFormCtrlTarget();
        }

        /// <summary>
        /// Keeps the passed row by reference, so the wrapper and whoever built it share one object.
        /// </summary>
        internal DbFormCtrlTarget(TblFormCtrlTarget tblFormCtrlTarget) {
            tblFormCtrlTargetField = tblFormCtrlTarget;
        }

        /// <summary>
        /// On a miss the previously wrapped row is kept and false is returned.
        /// </summary>
        public bool ReadFromDB(DBConnection dbConnection, int id) {
            TblFormCtrlTarget tblFormCtrlTarget = TblFormCtrlTarget.ReadFromDB(dbConnection, id);
            if (tblFormCtrlTarget != null) {
                tblFormCtrlTargetField = tblFormCtrlTarget;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gives null for an unknown id, so callers have to test the result before using it.
        /// </summary>
        public static DbFormCtrlTarget SearchDB(DBConnection dbConnection, int id) {
            DbFormCtrlTarget result = null;
            TblFormCtrlTarget tblFormCtrlTarget = TblFormCtrlTarget.ReadFromDB(dbConnection, id);
            if (tblFormCtrlTarget != null) {
                result = new DbFormCtrlTarget(tblFormCtrlTarget);
            }
            return result;
        }

        public void AddToDB(DBConnection dbConnection) {
            tblFormCtrlTargetField.AddToDB(dbConnection);
        }

        /// <summary>
        /// Gathers the wrapped rows in list order for a single table-level insert call; a null list
        /// or element throws NullReferenceException before that call.
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<DbFormCtrlTarget> list) {
            List<TblFormCtrlTarget> tblList = new List<TblFormCtrlTarget>(list.Count);
            foreach (DbFormCtrlTarget item in list) {
                tblList.Add(item.tblFormCtrlTargetField);
            }
            TblFormCtrlTarget.AddToDB(dbConnection, tblList);
        }

        public void UpdateToDB(DBConnection dbConnection) {
            tblFormCtrlTargetField.UpdateToDB(dbConnection);
        }

        public void DeleteFromDB(DBConnection dbConnection) {
            tblFormCtrlTargetField.DeleteFromDB(dbConnection);
        }

        public static void DeleteFromDB(DBConnection dbConnection, int id) {
            TblFormCtrlTarget.DeleteFromDB(dbConnection, id);
        }

        /// <summary>
        /// Each TblFormCtrlTargetPnt key whose FormCtrlTargetID matches is deleted individually at
        /// table level, without a wrapper. The target row is removed only after all of them.
        /// </summary>
        public static void DeleteRelatedDataFromDB(DBConnection dbConnection, int id) {
            List<int> list = TblFormCtrlTargetPnt.GetPrimarykeyList(dbConnection, "FormCtrlTargetID = " + id, true);
            foreach (int item in list) {
                TblFormCtrlTargetPnt.DeleteFromDB(dbConnection, item);
            }
            DeleteFromDB(dbConnection, id);
        }

        /// <summary>
        /// This text-condition search is public here and passes null as the column argument to the
        /// table search.
        /// </summary>
        public static List<DbFormCtrlTarget> SearchDB(DBConnection dbConnection, string searchCondition) {
            List<TblFormCtrlTarget> tblList = TblFormCtrlTarget.SearchDB(dbConnection, searchCondition, null);
            List<DbFormCtrlTarget> list = new List<DbFormCtrlTarget>(tblList.Count);
            foreach (TblFormCtrlTarget item in tblList) {
                list.Add(new DbFormCtrlTarget(item));
            }
            return list;
        }

        public static List<DbFormCtrlTarget> GetFormCtrlTargetListFromDB(DBConnection dbConnection, int buildFormID) {
            return SearchDB(dbConnection, "BuildFormID = " + buildFormID);
        }

        /// <summary>
        /// Filters on XSectionsID alone, with no BuildFormID clause; xsectionsID 5 gives the
        /// condition "XSectionsID = 5".
        /// </summary>
        public static List<DbFormCtrlTarget> GetFormCtrlTargetListAllFromDB(DBConnection dbConnection, int xsectionsID) {
            return SearchDB(dbConnection, "XSectionsID = " + xsectionsID);
        }

    }

}
