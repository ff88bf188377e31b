using System.Collections.Generic;
using ObveDex.Mobile.DBManager.Tables;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DBManager
{
    /// <summary>
    /// Class of SubPitch data.
    /// </summary>
    public class DbSubPitch
    {
        /// <summary>
        /// A DbSubPitch holds no state of its own and reads and writes everything through the
        /// wrapped row.
        /// </summary>
        private TblSubPitch tblSubPitchField;

        /// <summary>
        /// Primary key of SubPitch
        /// </summary>
        public int SubPitchID
        {
            get { return this.tblSubPitchField.SubPitchID; }
            internal set { this.tblSubPitchField.SubPitchID = value; }
        }

        /// <summary>
        /// ID of Horizontal Alignment.
        /// </summary>
        public int HorizontalID
        {
            get { return this.tblSubPitchField.HorizontalID; }
            set { this.tblSubPitchField.HorizontalID = value; }
        }

        /// <summary>
        /// Start cumulative distance of this sub pitch.
        /// </summary>
        public Distance StartCumulativeDist
        {
            get { return this.tblSubPitchField.StartCumulativeDist; }
            set { this.tblSubPitchField.StartCumulativeDist = value; }
        }

        /// <summary>
        /// End cumulative distance of this sub pitch.
        /// </summary>
        public Distance EndCumulativeDist
        {
            get { return this.tblSubPitchField.EndCumulativeDist; }
            set { this.tblSubPitchField.EndCumulativeDist = value; }
        }

        /// <summary>
        /// Pitch of this horizontal alignment at this sub pitch range.
        /// </summary>
        public Distance Pitch
        {
            get { return this.tblSubPitchField.Pitch; }
            set { this.tblSubPitchField.Pitch = value; }
        }

        /// <summary>
        /// Initialize instance.
        /// </summary>
        public DbSubPitch()
        {
            this.tblSubPitchField = new ObveDex.Mobile.DBManager.Tables.TblSubPitch();
        }

        /// <summary>
        /// Initialize instance.
        /// </summary>
        /// <param name="tblSubPitch">Table class of SubPitch</param>
        internal DbSubPitch(ObveDex.Mobile.DBManager.Tables.TblSubPitch tblSubPitch)
        {
            this.tblSubPitchField = tblSubPitch;
        }

        /// <summary>
        /// SUB PITCHƒe[ƒuƒ‹‚Ìî•ñ‚ğŒŸõ‚·‚é
        /// </summary>
        /// <param name="dbConnection">DBÚ‘±î•ñ</param>
        /// <param name="id">‘ÎÛID</param>
        /// <returns>true:Š®—¹^false:¸”s</returns>
        public bool ReadFromDB(DBConnection dbConnection, int id)
        {
            ObveDex.Mobile.DBManager.Tables.TblSubPitch tblSubPitch = TblSubPitch.ReadFromDB(dbConnection, id);
            if (tblSubPitch != null)
            {
                // When no row is found, the current row is kept and the method returns false.
                this.tblSubPitchField = tblSubPitch;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns null rather than an empty wrapper when no sub pitch has the given ID.
        /// </summary>
        public static DbSubPitch SearchDB(DBConnection dbConnection, int id)
        {
            DbSubPitch result = null;
            TblSubPitch tblSubPitch = TblSubPitch.ReadFromDB(dbConnection, id);
            if (tblSubPitch != null)
            {
                result = new DbSubPitch(tblSubPitch);
            }
            return result;
        }

        /// <summary>
        /// Add to DB
        /// </summary>
        /// <param name="dbConnection">DBÚ‘±ƒCƒ“ƒXƒ^ƒ“ƒX</param>
        public void AddToDB(DBConnection dbConnection)
        {
            this.tblSubPitchField.AddToDB(dbConnection);
        }

        /// <summary>
        /// SUB PITCHƒe[ƒuƒ‹‚Ì“o˜^Às
        /// </summary>
        /// <param name="dbConnection">DBÚ‘±ƒCƒ“ƒXƒ^ƒ“ƒX</param>
        /// <param name="list">“o˜^‚·‚éƒŠƒXƒg</param>
        public static void AddToDB(DBConnection dbConnection, List<DbSubPitch> list)
        {
            List<ObveDex.Mobile.DBManager.Tables.TblSubPitch> tblList = new List<ObveDex.Mobile.DBManager.Tables.TblSubPitch>(list.Count);
            foreach (DbSubPitch pitch in list)
            {
                // The same row objects the wrappers hold are passed to the batch insert, so later
                // edits through a wrapper change those rows.
                tblList.Add(pitch.tblSubPitchField);
            }
            TblSubPitch.AddToDB(dbConnection, tblList);
        }

        /// <summary>
        /// SUB PITCHƒeÌˆ[ƒuƒ‹‚ÌXV
        /// </summary>
        /// <param name="dbConnection">DBÚ‘±ƒCƒ“ƒXƒ^ƒ“ƒX</param>
        public void UpdateToDB(DBConnection dbConnection)
        {
            this.tblSubPitchField.UpdateToDB(dbConnection);
        }

        /// <summary>
        /// SUB PITCHƒe[ƒuƒ‹ƒf[ƒ^‚Ìíœ
        /// </summary>
        /// <param name="dbConnection">DBÚ‘±ƒCƒ“ƒXƒ^ƒ“ƒX</param>
        public void DeleteFromDB(DBConnection dbConnection)
        {
            this.tblSubPitchField.DeleteFromDB(dbConnection);
        }

        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            // This deletes by key directly, without reading the row first.
            TblSubPitch.DeleteFromDB(dbConnection, id);
        }

        /// <summary>
        /// SUB PITCH ƒƒXƒg‚Ìî•ñ‚ğDB‚©‚çæ“¾‚·‚é
        /// </summary>
        /// <param name="dbConnection">DB Connection</param>
        /// <param name="searchCondition">ŒŸõğŒ</param>
        /// <returns>List of SUB PITCH</returns>
        internal static List<DbSubPitch> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            List<ObveDex.Mobile.DBManager.Tables.TblSubPitch> tblList = 
                ObveDex.Mobile.DBManager.Tables.TblSubPitch.SearchDB(dbConnection, searchCondition, null);
            List<DbSubPitch> list = new List<DbSubPitch>(tblList.Count);
            foreach (ObveDex.Mobile.DBManager.Tables.TblSubPitch tbl in tblList)
            {
                list.Add(new DbSubPitch(tbl));
            }
            return list;
        }

        /// <summary>
        /// Read SUB PITCH list from DB.
        /// </summary>
        /// <param name="dbConnection">Database connection.</param>
        /// <param name="horizontalID">Search condition.</param>
        /// <returns>List of SUB PITCH.</returns>
        public static List<DbSubPitch> GetSubPitchListFromDB(DBConnection dbConnection, int horizontalID)
        {
            // This returns every sub pitch range of one horizontal alignment; an alignment with no
            // ranges gives an empty list, not null.
            return SearchDB(dbConnection, "HorizontalID = " + horizontalID.ToString());
        }
    }
}
