/*
 * Wraps one stored cross-section record (TblXSection) and exposes its columns as properties, while
 * the static members read, insert and delete XSection rows through that record type. New rows
 * start from the default constructor, and stored ones come from ReadFromDB, SearchDB or the
 * distance searches. Edits stay in memory until AddToDB or UpdateToDB is called.
 * DeleteRelatedDataFromDB removes dependent control measure points and build forms before the
 * section row itself.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager
{
    public class DbXSection
    {
        /// <summary>
        /// Half-width of the match window used by the single-result SearchDbByCumulativeDist: a
        /// stored distance matches d when it lies in [d - 0.00001, d + 0.00001), so 12.5 finds rows
        /// from 12.49999 up to but not including 12.50001.
        /// </summary>
        protected const double EquivalenceRangeOfCumulativeDist = 0.00001;

        /// <summary>
        /// The wrapper's only state; every property reads or writes this record directly, and
        /// AddToDB, UpdateToDB and the instance DeleteFromDB act on it, so replacing it in
        /// ReadFromDB changes all property values at once.
        /// </summary>
        private TblXSection tblXSectionField;

        public int XSectionID
        {
            get { return tblXSectionField.XSectionID; }
            // Settable only within this assembly; IsChangingSection builds its query from this
            // value, so it must hold the stored row's key.
            internal set { tblXSectionField.XSectionID = value; }
        }

        public int XSectionsID
        {
            get { return tblXSectionField.XSectionsID; }
            set { tblXSectionField.XSectionsID = value; }
        }

        public Distance CumulativeDist
        {
            get { return tblXSectionField.CumulativeDist; }
            set { tblXSectionField.CumulativeDist = value; }
        }

        public bool XSectChg
        {
            get { return tblXSectionField.XSectChg; }
            set { tblXSectionField.XSectChg = value; }
        }

        public bool ControlSect
        {
            get { return tblXSectionField.ControlSect; }
            set { tblXSectionField.ControlSect = value; }
        }

        public int Attributes
        {
            get { return tblXSectionField.Attributes; }
            set { tblXSectionField.Attributes = value; }
        }

        public Angle? DirectionAngle
        {
            get { return tblXSectionField.DirectionAngle; }
            set { tblXSectionField.DirectionAngle = value; }
        }

        public int? TargetPntID
        {
            get { return tblXSectionField.TargetPntID; }
            set { tblXSectionField.TargetPntID = value; }
        }

        public string XSectionName
        {
            get { return tblXSectionField.XSectionName; }
            set { tblXSectionField.XSectionName = value; }
        }

        internal int? XSectChg2
        {
            get { return tblXSectionField.XSectChg2; }
            set { tblXSectionField.XSectChg2 = value; }
        }

        public int? ControlSect2
        {
            get { return tblXSectionField.ControlSect2; }
            set { tblXSectionField.ControlSect2 = value; }
        }

        public Angle? DirectionAngle2
        {
            get { return tblXSectionField.DirectionAngle2; }
            set { tblXSectionField.DirectionAngle2 = value; }
        }

        public int? TargetPntID2
        {
            get { return tblXSectionField.TargetPntID2; }
            set { tblXSectionField.TargetPntID2 = value; }
        }

        public string XSectionName2
        {
            get { return tblXSectionField.XSectionName2; }
            set { tblXSectionField.XSectionName2 = value; }
        }

        /// <summary>
        /// Returns true when at least one BuildForm row for this section has any of the three low
        /// bits of Attributes set; for example Attributes 5 matches (5 &amp; 7 = 5) while 8 does
        /// not (8 &amp; 7 = 0).
        /// </summary>
        public bool IsChangingSection(DBConnection dbConnection)
        {
            bool isExiste = false;
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                // Enlists the command in the caller's open transaction, so the check sees rows
                // written earlier in that transaction.
                if (dbConnection.Transaction != null)
                    command.Transaction = dbConnection.Transaction;

                command.CommandText = string.Format("SELECT 1 WHERE EXISTS(SELECT * FROM BuildForm WHERE XSectionID = {0} AND (Attributes & {1}) != 0)",
                    XSectionID, 7);
                // The EXISTS form yields one row holding 1 or no row at all, and ExecuteScalar
                // returns null for no row, so a non-null result means a match.
                isExiste = command.ExecuteScalar() != null;
            }
            return isExiste;
        }

        public DbXSection()
        {
            tblXSectionField = new TblXSection();
        }

        internal DbXSection(TblXSection tblXSection)
        {
            tblXSectionField = tblXSection;
        }

        /// <summary>
        /// On success the loaded record replaces the current one and true is returned; when no row
        /// has that id, false is returned and the existing property values are left untouched.
        /// </summary>
        public bool ReadFromDB(DBConnection dbConnection, int id)
        {
            TblXSection tblXSection = TblXSection.ReadFromDB(dbConnection, id);
            if (tblXSection != null)
            {
                tblXSectionField = tblXSection;

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Static lookup by key that returns a new wrapper, or null when no row has that id.
        /// </summary>
        public static DbXSection SearchDB(DBConnection dbConnection, int id)
        {
            DbXSection dbXSection = null;

            TblXSection tblXSection = TblXSection.ReadFromDB(dbConnection, id);
            if (tblXSection != null)
            {
                dbXSection = new DbXSection(tblXSection);
            }
 
            return dbXSection;
        }

        /// <summary>
        /// add XSection to the DB
        /// </summary>
        public void AddToDB(DBConnection dbConnection)
        {
            tblXSectionField.AddToDB(dbConnection);
        }

        /// <summary>
        /// Collects the record behind each wrapper, in list order, and hands them all to the
        /// table's batch insert in one call.
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<DbXSection> list)
        {
            List<TblXSection> dbTargetList = new List<TblXSection>(list.Count);
            foreach (DbXSection dbTarget in list)
            {
                dbTargetList.Add(dbTarget.tblXSectionField);
            }

            TblXSection.AddToDB(dbConnection, dbTargetList);
        }

        public void UpdateToDB(DBConnection dbConnection)
        {
            tblXSectionField.UpdateToDB(dbConnection);
        }

        public void DeleteFromDB(DBConnection dbConnection)
        {
            tblXSectionField.DeleteFromDB(dbConnection);
        }

        /// <summary>
        /// Deletes the row but tolerates one failure: a SqlCeException with exactly one error whose
        /// NativeError equals DBEngine.SSCE_M_INTEGRITYVIOLATION_MSTR is swallowed and the method
        /// returns normally; any other exception, including one with several errors, is rethrown.
        /// </summary>
        public void DeleteFromDbIfNoRef(DBConnection dbConnection)
        {
            try
            {
                tblXSectionField.DeleteFromDB(dbConnection);
            }
            catch (SqlCeException exception)
            {
                if (exception.Errors.Count != 1 || exception.NativeError != DBEngine.SSCE_M_INTEGRITYVIOLATION_MSTR)
                    throw exception;
            }
        }

        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            TblXSection.DeleteFromDB(dbConnection, id);
        }

        public static void DeleteFromDbIfNoRef(DBConnection dbConnection, int id)
        {
            try
            {
                TblXSection.DeleteFromDB(dbConnection, id);
            }
            catch (SqlCeException exception)
            {
                if (exception.Errors.Count != 1 || exception.NativeError != DBEngine.SSCE_M_INTEGRITYVIOLATION_MSTR)
                    throw exception;
            }
        }

        /// <summary>
        /// Each control measure point and each build form whose XSectionID equals id goes through
        /// its own DeleteRelatedDataFromDB, with deleteRaw forwarded unchanged, and only after both
        /// loops is the XSection row itself deleted.
        /// </summary>
        public static void DeleteRelatedDataFromDB(DBConnection dbConnection, int id, bool deleteRaw)
        {
            List<int> controlMeasurePntIDList = TblFormControlMeasurePnt.GetPrimarykeyList(dbConnection,
                "XSectionID = " + id.ToString(), true);
            foreach (int controlMeasurePntID in controlMeasurePntIDList)
            {
                DbFormControlMeasurePnt.DeleteRelatedDataFromDB(dbConnection, controlMeasurePntID, deleteRaw);
            }

            List<int> buildFormIDList = TblBuildForm.GetPrimarykeyList(dbConnection,
                "XSectionID = " + id.ToString(), true);
            foreach (int buildFormID in buildFormIDList)
            {
                DbBuildForm.DeleteRelatedDataFromDB(dbConnection, buildFormID, deleteRaw);
            }

            DeleteFromDB(dbConnection, id);
        }

        /// <summary>
        /// Wraps every matching record; sort requests ordering by the CumulativeDist column, and
        /// false passes no order, leaving the row order to the table search.
        /// </summary>
        internal static List<DbXSection> SearchDB(DBConnection dbConnection, string searchCondition, bool sort)
        {
            List<TblXSection> tblXSectionList = TblXSection.SearchDB(dbConnection, searchCondition,
                sort ? "CumulativeDist" : null);

            List<DbXSection> dbXSectionList = new List<DbXSection>(tblXSectionList.Count);
            foreach (TblXSection tblXSection in tblXSectionList)
            {
                dbXSectionList.Add(new DbXSection(tblXSection));
            }

            return dbXSectionList;
        }

        public static List<DbXSection> GetXSectionListFromDB(DBConnection dbConnection, int xSectionsID)
        {
            return SearchDB(dbConnection, "XSectionsID = " + xSectionsID.ToString(), true);
        }

        /// <summary>
        /// Returns null when nothing lies inside the tolerance window; when several rows do, the
        /// unsorted search decides which one comes first and is returned.
        /// </summary>
        public static DbXSection SearchDbByCumulativeDist(DBConnection dbConnection,
            int xSectionsID, Distance cumulativeDist)
        {
            string searchCondition = string.Format(
                "XSectionsID = {0} AND CumulativeDist >= {1} AND CumulativeDist < {2}",
                xSectionsID,
                (cumulativeDist - (Distance)EquivalenceRangeOfCumulativeDist),
                (cumulativeDist + (Distance)EquivalenceRangeOfCumulativeDist));

            List<DbXSection> dbXSectionList = SearchDB(dbConnection, searchCondition, false);
            if (dbXSectionList.Count <= 0)
                return null;

            return dbXSectionList[0];
        }

        /// <summary>
        /// Matches start &lt;= CumulativeDist &lt; end, so a section exactly at end is excluded;
        /// when nothing matches the result is null, not an empty list, so callers must check for
        /// null.
        /// </summary>
        public static List<DbXSection> SearchDbByCumulativeDist(DBConnection dbConnection,
            int xSectionsID, Distance startCumulativeDist, Distance endCumulativeDist)
        {
            string searchCondition = string.Format(
                "XSectionsID = {0} AND CumulativeDist >= {1} AND CumulativeDist < {2}",
                xSectionsID, startCumulativeDist, endCumulativeDist);

            List<DbXSection> dbXSectionList = SearchDB(dbConnection, searchCondition, false);
            if (dbXSectionList.Count <= 0)
                return null;

            return dbXSectionList;
        }

        public static int CountXSection(DBConnection dbConnection, int xSectionsID)
        {
            // Uses the same filter as GetXSectionListFromDB, so the count equals that list's
            // length.
            return TblXSection.Count(dbConnection, "XSectionsID = " + xSectionsID.ToString());
        }
    }
}
