/*
 * Wraps a single measure-point-set row (TblFormControlMeasurePnts) so callers can read, insert,
 * update and delete it through typed properties. It also builds filtered lists by composing text
 * conditions over AlignmentID, Classification, WorkName, Observer and Note. Each property forwards
 * straight to the wrapped row. A row can come from the public constructor, from ReadFromDB
 * replacing the wrapped row, or from the static searches, which wrap every row the table layer
 * returns. DeleteRelatedDataFromDB hands each child point to DbFormControlMeasurePnt before it
 * removes the set itself.
 */
using System.Collections.Generic;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager {

    public class DbFormControlMeasurePnts {
        /// <summary>
        /// The six Class constants from here down are the only Classification values for which
        /// Deliverable returns true.
        /// </summary>
        public const string ClassControl = "FormControl";
        public const string ClassQualityInspection = "QualityInspection";
        public const string ClassBySupervisor = "bySupervisor";
        public const string ClassByInspector = "byInspector";
        public const string ClassExtraFormControl = "ExtraFormControl";
        public const string ClassAny = "Any";
        public const string CommentMismatched = "CumulativeDist_Mismatched";

        /// <summary>
        /// Every property reads and writes this row object directly, with nothing cached, so a
        /// property change is held only here until AddToDB or UpdateToDB passes the row on.
        /// </summary>
        private TblFormControlMeasurePnts tblFormControlMeasurePntsField;

        public int FCMsrPntsID {
            get { return tblFormControlMeasurePntsField.FCMsrPntsID; }
            // Only code in the same assembly can assign the key; outside callers only read it.
            internal set { tblFormControlMeasurePntsField.FCMsrPntsID = value; }
        }
        public bool Deliverable {
            // The match uses C# string equality, which is exact and case-sensitive, so
            // "formcontrol" or a null Classification gives false.
            get {
                string classification = tblFormControlMeasurePntsField.Classification;
                return
                    classification == ClassControl ||
                    classification == ClassQualityInspection ||
                    classification == ClassBySupervisor ||
                    classification == ClassByInspector ||
                    classification == ClassExtraFormControl ||
                    classification == ClassAny;
            }
        }
        public int AlignmentID {
            get { return tblFormControlMeasurePntsField.AlignmentID; }
            set { tblFormControlMeasurePntsField.AlignmentID = value; }
        }
        public string Classification {
            get { return tblFormControlMeasurePntsField.Classification; }
            set { tblFormControlMeasurePntsField.Classification = value; }
        }
        public string WorkName {
            get { return tblFormControlMeasurePntsField.WorkName; }
            set { tblFormControlMeasurePntsField.WorkName = value; }
        }
        public string Observer {
            get { return tblFormControlMeasurePntsField.Observer; }
            set { tblFormControlMeasurePntsField.Observer = value; }
        }
        public string Note {
            get { return tblFormControlMeasurePntsField.Note; }
            set { tblFormControlMeasurePntsField.Note = value; }
        }

        public DbFormControlMeasurePnts() {
            tblFormControlMeasurePntsField = new TblFormControlMeasurePnts();
        }

        /// <summary>
        /// Stores the given reference without copying it, so the search methods and this wrapper
        /// share one row object.
        /// </summary>
        internal DbFormControlMeasurePnts(TblFormControlMeasurePnts tblFormControlMeasurePnts) {
            tblFormControlMeasurePntsField = tblFormControlMeasurePnts;
        }

        /// <summary>
        /// Swaps in the freshly read row only when one is found; on a miss the current row stays as
        /// it was and false is returned.
        /// </summary>
        public bool ReadFromDB(DBConnection dbConnection, int id) {
            TblFormControlMeasurePnts tblFormControlMeasurePnts = TblFormControlMeasurePnts.ReadFromDB(dbConnection, id);
            if (tblFormControlMeasurePnts != null) {
                tblFormControlMeasurePntsField = tblFormControlMeasurePnts;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns null for an unknown id rather than an empty wrapper, so callers must check the
        /// result.
        /// </summary>
        public static DbFormControlMeasurePnts SearchDB(DBConnection dbConnection, int id) {
            DbFormControlMeasurePnts result = null;
            TblFormControlMeasurePnts tblFormControlMeasurePnts = TblFormControlMeasurePnts.ReadFromDB(dbConnection, id);
            if (tblFormControlMeasurePnts != null) {
                result = new DbFormControlMeasurePnts(tblFormControlMeasurePnts);
            }
            return result;
        }

        public void AddToDB(DBConnection dbConnection) {
            tblFormControlMeasurePntsField.AddToDB(dbConnection);
        }

        /// <summary>
        /// Collects the wrapped rows in list order and hands them to the table layer in one call; a
        /// null list or a null item throws NullReferenceException here before anything is passed
        /// on.
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<DbFormControlMeasurePnts> list) {
            List<TblFormControlMeasurePnts> tblList = new List<TblFormControlMeasurePnts>(list.Count);
            foreach (DbFormControlMeasurePnts item in list) {
                tblList.Add(item.tblFormControlMeasurePntsField);
            }
            TblFormControlMeasurePnts.AddToDB(dbConnection, tblList);
        }

        public void UpdateToDB(DBConnection dbConnection) {
            tblFormControlMeasurePntsField.UpdateToDB(dbConnection);
        }

        public void DeleteFromDB(DBConnection dbConnection) {
            tblFormControlMeasurePntsField.DeleteFromDB(dbConnection);
        }

        public static void DeleteFromDB(DBConnection dbConnection, int id) {
            TblFormControlMeasurePnts.DeleteFromDB(dbConnection, id);
        }

        /// <summary>
        /// Children go first: each child point key whose FCMsrPntsID matches is passed to
        /// DbFormControlMeasurePnt.DeleteRelatedDataFromDB with deleteRaw unchanged. The set row
        /// itself is deleted only after the loop.
        /// </summary>
        public static void DeleteRelatedDataFromDB(DBConnection dbConnection, int id, bool deleteRaw) {
            List<int> list = TblFormControlMeasurePnt.GetPrimarykeyList(dbConnection, "FCMsrPntsID = " + id, true);
            foreach (int item in list) {
                DbFormControlMeasurePnt.DeleteRelatedDataFromDB(dbConnection, item, deleteRaw);
            }
            DeleteFromDB(dbConnection, id);
        }

        /// <summary>
        /// Passes AlignmentID as the column argument to the table search and wraps each returned
        /// row; a null searchCondition is passed through unchanged.
        /// </summary>
        internal static List<DbFormControlMeasurePnts> SearchDB(DBConnection dbConnection, string searchCondition) {
            List<TblFormControlMeasurePnts> tblList = TblFormControlMeasurePnts.SearchDB(dbConnection, searchCondition, "AlignmentID");
            List<DbFormControlMeasurePnts> list = new List<DbFormControlMeasurePnts>(tblList.Count);
            foreach (TblFormControlMeasurePnts item in tblList) {
                list.Add(new DbFormControlMeasurePnts(item));
            }
            return list;
        }

        public static List<DbFormControlMeasurePnts> GetMeasurePntsListFromDB(DBConnection dbConnection) {
            // Uses a null condition; a compound search whose every field is the ignore marker ends
            // up making this same call.
            return SearchDB(dbConnection, null);
        }

        public static List<DbFormControlMeasurePnts> GetMeasurePntsListFromDB(DBConnection dbConnection, int alignmentID) {
            return SearchDB(dbConnection, "AlignmentID = " + alignmentID);
        }

        /// <summary>
        /// Starts from a null condition, so AddCondition puts no " AND " in front of the first
        /// clause.
        /// </summary>
        public static List<DbFormControlMeasurePnts> SearchDbByClassification(DBConnection dbConnection, string classification) {
            string condition = null;
            AddCondition(ref condition, "Classification", classification);
            return SearchDB(dbConnection, condition);
        }

        public static List<DbFormControlMeasurePnts> SearchDbByClassification(DBConnection dbConnection, int alignmentID, string classification) {
            // Starting from "AlignmentID = 3" (for alignmentID 3), a classification of
            // "_ThisConditionIsIgnored" leaves the text unchanged, which matches
            // GetMeasurePntsListFromDB(dbConnection, 3).
            string condition = "AlignmentID = " + alignmentID;
            AddCondition(ref condition, "Classification", classification);
            return SearchDB(dbConnection, condition);
        }

        /// <summary>
        /// Clauses are joined with AND in a fixed order: Classification, WorkName, Observer, Note.
        /// Passing "_ThisConditionIsIgnored" for a field drops its clause, so with only observer
        /// set the condition is "Observer" plus its converted value.
        /// </summary>
        public static List<DbFormControlMeasurePnts> SearchDbByCompoundCondition(
            DBConnection dbConnection, string classification, string workName, string observer, string note) {
            string condition = null;
            AddCondition(ref condition, "Classification", classification);
            AddCondition(ref condition, "WorkName", workName);
            AddCondition(ref condition, "Observer", observer);
            AddCondition(ref condition, "Note", note);
            return SearchDB(dbConnection, condition);
        }

        public static List<DbFormControlMeasurePnts> SearchDbByCompoundCondition(
            DBConnection dbConnection, int alignmentID, string classification, string workName, string observer, string note) {
            string condition = "AlignmentID = " + alignmentID;
            AddCondition(ref condition, "Classification", classification);
            AddCondition(ref condition, "WorkName", workName);
            AddCondition(ref condition, "Observer", observer);
            AddCondition(ref condition, "Note", note);
            return SearchDB(dbConnection, condition);
        }

        /// <summary>
        /// Appends one clause to condition in place; a null condition means no clause exists yet,
        /// so no " AND " is written.
        /// </summary>
        private static void AddCondition(ref string condition, string dbFieldName, string addCondition) {
            // Only this exact marker string skips the field. A null or empty value is not the
            // marker and is still passed to ConvertWildCard.
            if (addCondition != "_ThisConditionIsIgnored") {
                if (condition == null) {
                    // Nothing is placed between the field name and the converted text, so any
                    // comparison operator has to come from what ConvertWildCard returns.
                    condition = dbFieldName + DBEngine.ConvertWildCard(addCondition);
                } else {
                    condition += " AND " + dbFieldName + DBEngine.ConvertWildCard(addCondition);
                }
            }
        }

    }

}
