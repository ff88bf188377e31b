/*
 * Wraps one stored record for a set of cross-sections (TblXSections), linked to an alignment and
 * optionally a vertical, using the same load, insert, update and delete pattern as DbXSection.
 * Property values live in the wrapped record and reach the database only through AddToDB or
 * UpdateToDB. DeleteRelatedDataFromDB is the cascading delete for a whole set, and the list
 * searches return wrappers for all sets or for those of one alignment.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager
{
    public class DbXSections
    {
        /// <summary>
        /// The wrapper's only state; ReadFromDB replaces it on success and leaves it unchanged when
        /// the id is not found.
        /// </summary>
        private TblXSections tblXSectionsField;

        public int XSectionsID
        {
            get { return tblXSectionsField.XSectionsID; }
            internal set { tblXSectionsField.XSectionsID = value; }
        }

        public int AlignmentID
        {
            get { return tblXSectionsField.AlignmentID; }
            set { tblXSectionsField.AlignmentID = value; }
        }

        public int? VerticalID
        {
            get { return tblXSectionsField.VerticalID; }
            set { tblXSectionsField.VerticalID = value; }
        }

        public string ProjectPhase
        {
            get { return tblXSectionsField.ProjectPhase; }
            set { tblXSectionsField.ProjectPhase = value; }
        }

        public bool? AlignmentValid
        {
            get { return tblXSectionsField.AlignmentValid; }
            set { tblXSectionsField.AlignmentValid = value; }
        }

        public DbXSections()
        {
            tblXSectionsField = new TblXSections();
        }

        internal DbXSections(TblXSections tblXSections)
        {
            tblXSectionsField = tblXSections;
        }

        public bool ReadFromDB(DBConnection dbConnection, int id)
        {
            TblXSections tblXSections = TblXSections.ReadFromDB(dbConnection, id);
            if (tblXSections != null)
            {
                tblXSectionsField = tblXSections;

                return true;
            }
            else
            {
                return false;
            }
        }

        public static DbXSections SearchDB(DBConnection dbConnection, int id)
        {
            DbXSections dbXSections = null;

            TblXSections tblXSections = TblXSections.ReadFromDB(dbConnection, id);
            if (tblXSections != null)
            {
                dbXSections = new DbXSections(tblXSections);
            }
 
            return dbXSections;
        }

        public void AddToDB(DBConnection dbConnection)
        {
            tblXSectionsField.AddToDB(dbConnection);
        }

        /// <summary>
        /// Passes the record behind each wrapper, in list order, to the table's batch insert in one
        /// call.
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<DbXSections> list)
        {
            List<TblXSections> dbXSectionsList = new List<TblXSections>(list.Count);
            foreach (DbXSections dbXSections in list)
            {
                dbXSectionsList.Add(dbXSections.tblXSectionsField);
            }

            TblXSections.AddToDB(dbConnection, dbXSectionsList);
        }

        public void UpdateToDB(DBConnection dbConnection)
        {
            tblXSectionsField.UpdateToDB(dbConnection);
        }

        public void DeleteFromDB(DBConnection dbConnection)
        {
            tblXSectionsField.DeleteFromDB(dbConnection);
        }

        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            TblXSections.DeleteFromDB(dbConnection, id);
        }

        /// <summary>
        /// Deletes children first: each XSection of the set (with its measure points and build
        /// forms), then the set's build form templates, form control targets and section types, and
        /// last the set row. Sections go before templates and types because build forms carry
        /// TemplateID and XSectTypeID, as the joins in DbXSectionFormData show. deleteRaw reaches
        /// only the section and template cascades, and section types are deleted directly without a
        /// cascade.
        /// </summary>
        public static void DeleteRelatedDataFromDB(DBConnection dbConnection, int id, bool deleteRaw)
        {
            List<int> xSectionIDList = TblXSection.GetPrimarykeyList(dbConnection,
                "XSectionsID = " + id.ToString(), true);
            foreach (int xSectionID in xSectionIDList)
            {
                DbXSection.DeleteRelatedDataFromDB(dbConnection, xSectionID, deleteRaw);
            }

            List<int> buildFormTemplateIDList = TblBuildFormTemplate.GetPrimarykeyList(dbConnection,
                "XSectionsID = " + id.ToString(), true);
            foreach (int buildFormTemplateID in buildFormTemplateIDList)
            {
                DbBuildFormTemplate.DeleteRelatedDataFromDB(dbConnection, buildFormTemplateID, deleteRaw);
            }

            List<int> formCtrlTargetIDList = TblFormCtrlTarget.GetPrimarykeyList(dbConnection,
                "XSectionsID = " + id.ToString(), true);
            foreach (int formCtrlTargetID in formCtrlTargetIDList)
            {
                DbFormCtrlTarget.DeleteRelatedDataFromDB(dbConnection, formCtrlTargetID);
            }

            List<int> xSectTypeIDList = TblXSectType.GetPrimarykeyList(dbConnection,
                "XSectionsID = " + id.ToString(), true);
            foreach (int xSectTypeID in xSectTypeIDList)
            {
                DbXSectType.DeleteFromDB(dbConnection, xSectTypeID);
            }

            DeleteFromDB(dbConnection, id);
        }

        /// <summary>
        /// Wraps every matching record; no sort order is requested, so rows come back in whatever
        /// order the table search returns.
        /// </summary>
        internal static List<DbXSections> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            List<TblXSections> tblXSectionsList = TblXSections.SearchDB(dbConnection, searchCondition, null);

            List<DbXSections> dbXSectionsList = new List<DbXSections>(tblXSectionsList.Count);
            foreach (TblXSections tblXSections in tblXSectionsList)
            {
                dbXSectionsList.Add(new DbXSections(tblXSections));
            }

            return dbXSectionsList;
        }

        public static List<DbXSections> GetXSectionsListFromDB(DBConnection dbConnection, int alignmentID)
        {
            return SearchDB(dbConnection, "AlignmentID = " + alignmentID.ToString());
        }

        /// <summary>
        /// Passes a null condition instead of a filter, unlike the overload that limits the result
        /// to one AlignmentID.
        /// </summary>
        public static List<DbXSections> GetXSectionsListFromDB(DBConnection dbConnection)
        {
            return SearchDB(dbConnection, null);
        }
    }
}
