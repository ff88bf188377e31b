using System.Collections.Generic;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager
{
    /// <summary>
    /// Class of selected templatepnt data.
    /// </summary>
    public class DbTemplatePnt
    {
        /// <summary>
        /// A DbTemplatePnt holds no state of its own and reads and writes everything through the
        /// wrapped row.
        /// </summary>
        private TblTemplatePnt tblTemplatePntField;

        /// <summary>
        /// Primary key of TemplatePnt.
        /// </summary>
        public int TemplatePntID
        {
            get { return this.tblTemplatePntField.TemplatePntID; }
            internal set { this.tblTemplatePntField.TemplatePntID = value; }
        }

        /// <summary>
        /// Foreign key of BuildFormTemplate.
        /// </summary>
        public int TemplateID
        {
            get { return this.tblTemplatePntField.TemplateID; }
            set { this.tblTemplatePntField.TemplateID = value; }
        }

        /// <summary>
        /// Center, Left or Right part of a road.
        /// </summary>
        public LocationType LocationType
        {
            get { return this.tblTemplatePntField.LocationType; }
            set { this.tblTemplatePntField.LocationType = value; }
        }

        /// <summary>
        /// Number of a portion
        /// </summary>
        public int LocationNumber
        {
            get { return this.tblTemplatePntField.LocationNumber; }
            set { this.tblTemplatePntField.LocationNumber = value; }
        }

        /// <summary>
        /// Type of this build form component.
        /// </summary>
        public ComponentType? ComponentType
        {
            get { return this.tblTemplatePntField.ComponentType; }
            set { this.tblTemplatePntField.ComponentType = value; }
        }

        /// <summary>
        /// Code of this portion.
        /// </summary>
        public string CPCode
        {
            get { return this.tblTemplatePntField.CPCode; }
            set { this.tblTemplatePntField.CPCode = value; }
        }

        /// <summary>
        /// Initialize instance.
        /// </summary>
        public DbTemplatePnt()
        {
            this.tblTemplatePntField = new ObveDex.Mobile.DBManager.Tables.TblTemplatePnt();
        }

        /// <summary>
        /// Initialize instance.
        /// </summary>
        /// <param name="tblTemplatePnt">Table class of TemplatePnt</param>
        internal DbTemplatePnt(TblTemplatePnt tblTemplatePnt)
        {
            this.tblTemplatePntField = tblTemplatePnt;
        }

        /// <summary>
        /// TD TEMPLATE POINTƒe[ƒuƒ‹‚Ìî•ñ‚ğŒŸõ‚·‚é
        /// </summary>
        /// <param name="dbConnection">DBÚ‘±î•ñ</param>
        /// <param name="id">‘ÎÛID</param>
        /// <returns>true:Š®—¹^false:¸”s</returns>
        public bool ReadFromDB(DBConnection dbConnection, int id)
        {
            TblTemplatePnt tblTemplatePnt = TblTemplatePnt.ReadFromDB(dbConnection, id);
            if (tblTemplatePnt != null)
            {
                // When no row is found, the current row is kept and the method returns false.
                this.tblTemplatePntField = tblTemplatePnt;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns null when no template point has the given ID.
        /// </summary>
        public static DbTemplatePnt SearchDB(DBConnection dbConnection, int id)
        {
            DbTemplatePnt result = null;
            TblTemplatePnt tblTemplatePnt = TblTemplatePnt.ReadFromDB(dbConnection, id);
            if (tblTemplatePnt != null)
            {
                result = new DbTemplatePnt(tblTemplatePnt);
            }
            return result;
        }

        /// <summary>
        /// Add to DB
        /// </summary>
        /// <param name="dbConnection">DBÚ‘±ƒCƒ“ƒXƒ^ƒ“ƒX</param>
        public void AddToDB(DBConnection dbConnection)
        {
            this.tblTemplatePntField.AddToDB(dbConnection);
        }

        /// <summary>
        /// TD TEMPLATE POINTƒe[ƒuƒ‹‚Ì“o˜^Às
        /// </summary>
        /// <param name="dbConnection">DBÚ‘±ƒCƒ“ƒXƒ^ƒ“ƒX</param>
        /// <param name="list">“o˜^‚·‚éƒŠƒXƒg</param>
        public static void AddToDB(DBConnection dbConnection, List<DbTemplatePnt> list)
        {
            List<TblTemplatePnt> tblList = new List<TblTemplatePnt>(list.Count);
            foreach (DbTemplatePnt templatePoint in list)
            {
                tblList.Add(templatePoint.tblTemplatePntField);
            }
            TblTemplatePnt.AddToDB(dbConnection, tblList);
        }
        /// <summary>
        /// Make a code of the road portion.
        /// </summary>
        /// <param name="template">Build form template</param>
        /// <param name="locationType">Location type to make</param>
        /// <param name="locationNumber">Serial numebr of location type</param>
        /// <returns>Road portion code.</returns>
        public static string MakeCPCode(DbBuildFormTemplate template, LocationType locationType, int locationNumber)
        {
            // A location type not handled below keeps the "?" prefix, so the code is still built
            // and not rejected.
            string typeString = "?";
            switch (locationType)
            {
                case ObveDex.Mobile.DBManager.LocationType.Center:
                    typeString = "F";
                    break;
                case ObveDex.Mobile.DBManager.LocationType.Left:
                    typeString = "L";
                    break;
                case ObveDex.Mobile.DBManager.LocationType.Right:
                    typeString = "R";
                    break;
            }
            // The format is the type letter, the template number, "n", then the location number;
            // for example, Left on template 3 with number 2 gives "L3n2".
            return string.Format("{0}{1}n{2}", typeString, template.Number, locationNumber);
        }

        /// <summary>
        /// Make a code of the road portion.
        /// </summary>
        /// <param name="locationType">Location type to make</param>
        /// <param name="locationNumber">Serial numebr of location type</param>
        /// <returns>Road portion code.</returns>
        public static string MakeCPCode(LocationType locationType, int locationNumber)
        {
            // This uses the same letter mapping as the overload above, so both must be changed
            // together.
            string typeString = "?";
            switch (locationType)
            {
                case ObveDex.Mobile.DBManager.LocationType.Center:
                    typeString = "F";
                    break;
                case ObveDex.Mobile.DBManager.LocationType.Left:
                    typeString = "L";
                    break;
                case ObveDex.Mobile.DBManager.LocationType.Right:
                    typeString = "R";
                    break;
            }
            // The template number is always "1" here; for example, Right with number 4 gives
            // "R1n4".
            return string.Format("{0}{1}n{2}", typeString, "1", locationNumber);
        }

        /// <summary>
        /// TD TEMPLATE POINTƒe[ƒuƒ‹‚ÌXV
        /// </summary>
        /// <param name="dbConnection">DBÚ‘±ƒCƒ“ƒXƒ^ƒ“ƒX</param>
        public void UpdateToDB(DBConnection dbConnection)
        {
            this.tblTemplatePntField.UpdateToDB(dbConnection);
        }

        /// <summary>
        /// TD TEMPLATE POINTƒe[ƒuƒ‹‚Ìˆê•”ƒf[ƒ^‚Ìíœ
        /// </summary>
        /// <param name="dbConnection">DBÚ‘±ƒCƒ“ƒXƒ^ƒ“ƒX</param>
        public void DeleteFromDB(DBConnection dbConnection)
        {
            this.tblTemplatePntField.DeleteFromDB(dbConnection);
        }

        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            TblTemplatePnt.DeleteFromDB(dbConnection, id);
        }

        /// <summary>
        /// ŠÜ‚Ü‚ê‚éƒf[ƒ^‚Í‚·‚ÉíœÏ‚İ‚Å‚ ‚é‚Æ‚µ‚ÄA‚±‚Ìƒe[ƒuƒ‹‚Ì“o˜^ƒf[ƒ^‚ğíœ‚·‚é‚±‚Æ‚ªo—ˆ‚é‚Ü‚Å
        /// </summary>
        /// <param name="dbConnection">Database connection.</param>
        /// <param name="id">TemplatePnt ID.</param>
        /// <param name="deleteRaw">true:¶’l‚àíœ‚·‚é^false:¶’l‚ÍíœB</param>
        public static void DeleteRelatedDataFromDB(DBConnection dbConnection, int id, bool deleteRaw)
        {
            // Each composed point under this template point is removed with its own related data
            // first, so the template point row is deleted only after the rows that refer to it.
            foreach (int composedPntID in TblComposedPnt.GetPrimarykeyList(dbConnection, "TemplatePntID = " + id, true))
            {
                // deleteRaw is passed on unchanged, so the caller decides whether raw data goes
                // too.
                DbComposedPnt.DeleteRelatedDataFromDB(dbConnection, composedPntID, deleteRaw);
            }
            // This method opens no transaction, so if a later step throws, the deletes already
            // done are not undone here.
            DeleteFromDB(dbConnection, id);
        }

        /// <summary>
        /// Read TemplatePnt data from DataBase.
        /// </summary>
        /// <param name="dbConnection">Database connection.</param>
        /// <param name="searchCondition">SQL search condition.</param>
        /// <returns>List of TemplatePnt.</returns>
        internal static List<DbTemplatePnt> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            // Results are sorted by template, then location type, then location number, which sets
            // the order of the Left and Right lists.
            List<TblTemplatePnt> tblList = TblTemplatePnt.SearchDB(dbConnection, searchCondition,
                "TemplateID, LocationType, LocationNumber");
            List<DbTemplatePnt> list = new List<DbTemplatePnt>(tblList.Count);
            foreach (TblTemplatePnt tbl in tblList)
            {
                list.Add(new DbTemplatePnt(tbl));
            }
            return list;
        }

        /// <summary>
        /// Read TemplatePnt list from DB.
        /// </summary>
        /// <param name="dbConnection">Database connection.</param>
        /// <param name="templateID">Search condition.</param>
        /// <returns>List of DbTemplatePnt.</returns>
        public static List<DbTemplatePnt> GetTemplatePntListFromDB(DBConnection dbConnection, int templateID)
        {
            return SearchDB(dbConnection, "TemplateID = " + templateID.ToString());
        }

        /// <summary>
        /// Read TemplatePnt list from DB.
        /// </summary>
        /// <param name="dbConnection">Database connection.</param>
        /// <param name="templateID">Search condition.</param>
        /// <returns>List of DbTemplatePnt.</returns>
        public static List<DbTemplatePnt> GetLeftTemplatePntListFromDB(DBConnection dbConnection, int templateID)
        {
            // LocationType is compared by its integer value.
            return SearchDB(dbConnection, "TemplateID = " + templateID.ToString()
                + " AND LocationType = " + (int)LocationType.Left);
        }

        /// <summary>
        /// Read TemplatePnt list from DB.
        /// </summary>
        /// <param name="dbConnection">Database connection.</param>
        /// <param name="templateID">Search condition.</param>
        /// <returns>List of DbTemplatePnt.</returns>
        public static List<DbTemplatePnt> GetRightTemplatePntListFromDB(DBConnection dbConnection, int templateID)
        {
            return SearchDB(dbConnection, "TemplateID = " + templateID.ToString()
                + " AND LocationType = " + (int)LocationType.Right);
        }

        /// <summary>
        /// Read TemplatePnt list from DB.
        /// </summary>
        /// <param name="dbConnection">Database connection.</param>
        /// <param name="templateID">Search condition.</param>
        /// <returns>List of DbTemplatePnt.</returns>
        public static DbTemplatePnt GetCenterTemplatePntFromDB(DBConnection dbConnection, int templateID)
        {
            List<DbTemplatePnt> list = SearchDB(dbConnection, "TemplateID = " + templateID.ToString()
                + " AND LocationType = " + (int)LocationType.Center);
            // When several center rows match, only the first in sort order is returned; null means
            // none exists.
            if (list.Count <= 0)
            {
                return null;
            }
            return list[0];
        }

        /// <summary>
        /// Read TemplatePnt list from DB.
        /// </summary>
        /// <param name="dbConnection">Database connection.</param>
        /// <param name="templateID">Search condition.</param>
        /// <returns>List of DbTemplatePnt.</returns>
        public static DbTemplatePnt SearchDbByLocation(DBConnection dbConnection,
            int templateID, LocationType locationType, int locationNumber)
        {
            // Returns the first match, or null if there is none.
            List<DbTemplatePnt> list = SearchDB(dbConnection, "TemplateID = " + templateID.ToString()
                + " AND LocationType = " + ((int)locationType).ToString()
                + " AND LocationNumber = " + locationNumber.ToString());
            if (list.Count <= 0)
            {
                return null;
            }
            return list[0];
        }

        /// <summary>
        /// Read TemplatePnt list from DB.
        /// </summary>
        /// <param name="dbConnection">Database connection.</param>
        /// <param name="templateID">Search condition.</param>
        /// <returns>List of DbTemplatePnt.</returns>
        public static DbTemplatePnt SearchDbByCPCode(DBConnection dbConnection, int templateID, string cpCode)
        {
            List<DbTemplatePnt> list = SearchDB(dbConnection, "TemplateID = " + templateID.ToString()
                + " AND CPCode = '" + DBEngine.ConvertSpecialChar(cpCode) + "'");
            if (list.Count <= 0)
            {
                return null;
            }
            return list[0];
        }
    }
}
