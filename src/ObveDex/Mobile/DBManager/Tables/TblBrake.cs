/*
 * Maps rows of the Brake table in a SQL Server Compact database to TblBrake objects and back.
 * Every query builds a command on the connection held by DBConnection and joins its transaction
 * when one is set. The static readers fill new instances through the instance ReadFromDB(reader).
 * Instances keep a modified flag: setters raise it only on a real change, loading or inserting
 * clears it, and UpdateToDB sends an UPDATE only while it is raised. BrakeID comes from the
 * database identity after AddToDB, so a new object must be inserted before UpdateToDB or
 * DeleteFromDB can reach its row by key.
 */
using ObveDex.Mobile.DBManager;

using ObveDex.Mobile.Common;

using System;

using System.Collections.Generic;

using System.Data;

using System.Data.SqlServerCe;

namespace ObveDex.Mobile.DBManager.Tables

{
    internal class TblBrake
    {
        /// <summary>
        /// Raised by the constructor, by any setter that changes a value and by the instance
        /// DeleteFromDB. Cleared by ReadFromDB, by AddToDB and by an UpdateToDB that matched a row.
        /// </summary>
        private bool modifiedField;
        private int brakeIDField;
        private int horizontalIDField;
        /// <summary>
        /// Null here is written as a database NULL, and a NULL column is read back as null.
        /// </summary>
        private int? beforStationNOField;
        /// <summary>
        /// A NULL column is loaded as Distance.DataEmpty. On write, a value whose HasValue is false
        /// is stored as NULL, so this field round-trips an absent distance.
        /// </summary>
        private Distance beforAddDistField;
        private Distance cumulativeDistField;
        private int afterStationNOField;
        private Distance afterAddDistField;

        public bool Modified { get => modifiedField; set => modifiedField = value; }
        /// <summary>
        /// The setter is internal because the key normally comes from the identity value that
        /// AddToDB reads after inserting.
        /// </summary>
        public int BrakeID
        {
            get { return brakeIDField; }
            // Each setter compares before assigning, so writing the value the field already holds
            // leaves an unmodified object unmodified.
            internal set { if (brakeIDField != value) { brakeIDField = value; modifiedField = true; } }
        }
        public int HorizontalID
        {
            get { return horizontalIDField; }
            set { if (horizontalIDField != value) { horizontalIDField = value; modifiedField = true; } }
        }
        public int? BeforStationNO
        {
            get { return beforStationNOField; }
            set { if (beforStationNOField != value) { beforStationNOField = value; modifiedField = true; } }
        }
        public Distance BeforAddDist
        {
            get { return beforAddDistField; }
            set { if (beforAddDistField != value) { beforAddDistField = value; modifiedField = true; } }
        }
        public Distance CumulativeDist
        {
            get { return cumulativeDistField; }
            set { if (cumulativeDistField != value) { cumulativeDistField = value; modifiedField = true; } }
        }
        public int AfterStationNO
        {
            get { return afterStationNOField; }
            set { if (afterStationNOField != value) { afterStationNOField = value; modifiedField = true; } }
        }
        public Distance AfterAddDist
        {
            get { return afterAddDistField; }
            set { if (afterAddDistField != value) { afterAddDistField = value; modifiedField = true; } }
        }


        #region 初期化

        /// <summary>
        /// A fresh object has no row yet, so it starts flagged as modified. A BrakeID of 0 means it
        /// was never stored, and the static DeleteFromDB(brakeID) skips keys of 0 or less.
        /// </summary>
        public TblBrake()
        {
            brakeIDField = 0;
            horizontalIDField = 0;
            beforStationNOField = null;
            beforAddDistField = Distance.DataEmpty;
            cumulativeDistField = Distance.DataEmpty;
            afterStationNOField = 0;
            afterAddDistField = Distance.DataEmpty;

            modifiedField = true;
        }

        #endregion


        #region Read

        /// <summary>
        /// Reads the reader's current row by column name, assigning fields directly so the setters
        /// do not raise the flag. Only BeforStationNO and BeforAddDist accept NULL; a NULL in any
        /// other column fails on the direct cast.
        /// </summary>
        internal void ReadFromDB(SqlCeDataReader reader)
        {
            brakeIDField = (int)reader["BrakeID"];
            horizontalIDField = (int)reader["HorizontalID"];
            // The DBNull check must come before the int cast, because casting DBNull.Value to int
            // throws InvalidCastException.
            beforStationNOField = (reader["BeforStationNO"] == DBNull.Value ? null : (int)reader["BeforStationNO"]);
            // A missing distance is turned into DataEmpty through its double form, so the ternary
            // yields one double that is then converted to Distance.
            beforAddDistField = (Distance)(reader["BeforAddDist"] == DBNull.Value ? (double)Distance.DataEmpty : (double)reader["BeforAddDist"]);
            cumulativeDistField = (Distance)(double)reader["CumulativeDist"];
            afterStationNOField = (int)reader["AfterStationNO"];
            afterAddDistField = (Distance)(double)reader["AfterAddDist"];


            // The flag is cleared last, marking the object as equal to its stored row.
            modifiedField = false;
        }


        /// <summary>
        /// Returns null when no row has the key, otherwise a fully loaded, unmodified object.
        /// </summary>
        public static TblBrake ReadFromDB(DBConnection dbConnection, int brakeID)
        {
            TblBrake obj = null;
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null) { cmd.Transaction = dbConnection.Transaction; }
                // brakeID is an int, so the concatenated text holds only its digits.
                cmd.CommandText = "SELECT * FROM Brake WHERE BrakeID = " + brakeID;
                using (SqlCeDataReader rs = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    if (rs.Read()) { (obj = new TblBrake()).ReadFromDB(rs); }
                }
            }
            return obj;
        }

        /// <summary>
        /// searchCondition and orderCondition are SQL text placed after WHERE and ORDER BY as
        /// given; null leaves out that clause. Returns an empty list when nothing matches.
        /// </summary>
        public static List<TblBrake> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
        {
            List<TblBrake> arrayList = new List<TblBrake>();
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null) { cmd.Transaction = dbConnection.Transaction; }
                if (searchCondition == null) { cmd.CommandText = "SELECT * FROM Brake"; }
                else { cmd.CommandText = "SELECT * FROM Brake WHERE " + searchCondition; }
                if (orderCondition != null) { cmd.CommandText += " ORDER BY " + orderCondition; }
                using (SqlCeDataReader rs = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    while (rs.Read())
                    {
                        TblBrake obj = new TblBrake();
                        obj.ReadFromDB(rs);
                        arrayList.Add(obj);
                    }
                }
            }
            return arrayList;
        }


        /// <summary>
        /// Keys are always ordered by BrakeID. For example, condition "HorizontalID = 3" with desc
        /// true builds "SELECT BrakeID FROM Brake WHERE HorizontalID = 3 ORDER BY BrakeID DESC".
        /// </summary>
        public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
        {
            List<int> arrayList = new List<int>();
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null) { cmd.Transaction = dbConnection.Transaction; }
                if (searchCondition == null) { cmd.CommandText = "SELECT BrakeID FROM Brake ORDER BY BrakeID"; }
                else { cmd.CommandText = "SELECT BrakeID FROM Brake WHERE " + searchCondition + " ORDER BY BrakeID"; }
                if (desc) { cmd.CommandText += " DESC"; }
                using (SqlCeDataReader rs = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    while (rs.Read()) { arrayList.Add((int)rs[0]); }
                }
            }
            return arrayList;
        }


        /// <summary>
        /// Unlike the other queries, this one calls ExecuteScalar on the command itself and casts
        /// the single COUNT(*) value to int. A null condition counts every row.
        /// </summary>
        public static int Count(DBConnection dbConnection, string searchCondition)
        {
            int arrayList = 0;
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null) { cmd.Transaction = dbConnection.Transaction; }
                if (searchCondition == null) { cmd.CommandText = "SELECT COUNT(*) FROM Brake"; }
                else { cmd.CommandText = "SELECT COUNT(*) FROM Brake WHERE " + searchCondition; }
                arrayList = (int)cmd.ExecuteScalar();
            }
            return arrayList;
        }

        #endregion


        #region Add

        /// <summary>
        /// Wraps this object in a one-item list so single and bulk inserts share one code path.
        /// </summary>
        public void AddToDB(DBConnection dbConnection)
        {
            List<TblBrake> list = new List<TblBrake>(1);
            list.Add(this);
            AddToDB(dbConnection, list);
        }

        /// <summary>
        /// Builds one parameterised INSERT, leaving out BrakeID so the database assigns it, then
        /// reruns it for each item with new values. If an insert throws, earlier items already hold
        /// their new keys and later items are untouched.
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<TblBrake> list)
        {
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null) { cmd.Transaction = dbConnection.Transaction; }
                cmd.CommandText = "INSERT INTO Brake (HorizontalID, BeforStationNO, BeforAddDist, CumulativeDist, AfterStationNO, AfterAddDist) VALUES (@HorizontalID, @BeforStationNO, @BeforAddDist, @CumulativeDist, @AfterStationNO, @AfterAddDist)";
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SqlCeParameter("@HorizontalID", SqlDbType.Int));
                cmd.Parameters.Add(new SqlCeParameter("@BeforStationNO", SqlDbType.Int)); cmd.Parameters["@BeforStationNO"].IsNullable = true;
                cmd.Parameters.Add(new SqlCeParameter("@BeforAddDist", SqlDbType.Float)); cmd.Parameters["@BeforAddDist"].IsNullable = true;
                cmd.Parameters.Add(new SqlCeParameter("@CumulativeDist", SqlDbType.Float));
                cmd.Parameters.Add(new SqlCeParameter("@AfterStationNO", SqlDbType.Int));
                cmd.Parameters.Add(new SqlCeParameter("@AfterAddDist", SqlDbType.Float));
                // The command is prepared once before the loop; only the parameter values change
                // for each row.
                cmd.Prepare();

                foreach (TblBrake item in list)
                {
                    cmd.Parameters["@HorizontalID"].Value = item.horizontalIDField;
                    if (item.beforStationNOField != null) { cmd.Parameters["@BeforStationNO"].Value = item.beforStationNOField; } else { cmd.Parameters["@BeforStationNO"].Value = DBNull.Value; }
                    if (item.beforAddDistField.HasValue) { cmd.Parameters["@BeforAddDist"].Value = item.beforAddDistField; } else { cmd.Parameters["@BeforAddDist"].Value = DBNull.Value; }
                    cmd.Parameters["@CumulativeDist"].Value = item.cumulativeDistField;
                    cmd.Parameters["@AfterStationNO"].Value = item.afterStationNOField;
                    cmd.Parameters["@AfterAddDist"].Value = item.afterAddDistField;
                    SqlCeCommandTool.ExecuteNonQuery(cmd);
                    // The identity is read right after each insert and before the next one, so
                    // every item receives the key of its own row.
                    item.brakeIDField = DBEngine.GetLastIndentity(dbConnection);
                    item.modifiedField = false;
                }
            }
        }

        #endregion


        #region Update

        /// <summary>
        /// Does nothing while the object is unmodified. If no row has this BrakeID, for example 0
        /// on an object that was never inserted, no row changes and the flag stays raised.
        /// </summary>
        public void UpdateToDB(DBConnection dbConnection)
        {
            if (modifiedField)
            {
                using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null) { cmd.Transaction = dbConnection.Transaction; }
                    cmd.CommandText = "UPDATE Brake SET HorizontalID = @HorizontalID, BeforStationNO = @BeforStationNO, BeforAddDist = @BeforAddDist, CumulativeDist = @CumulativeDist, AfterStationNO = @AfterStationNO, AfterAddDist = @AfterAddDist WHERE BrakeID = @BrakeID";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlCeParameter("@BrakeID", SqlDbType.Int));
                    cmd.Parameters.Add(new SqlCeParameter("@HorizontalID", SqlDbType.Int));
                    cmd.Parameters.Add(new SqlCeParameter("@BeforStationNO", SqlDbType.Int)); cmd.Parameters["@BeforStationNO"].IsNullable = true;
                    cmd.Parameters.Add(new SqlCeParameter("@BeforAddDist", SqlDbType.Float)); cmd.Parameters["@BeforAddDist"].IsNullable = true;
                    cmd.Parameters.Add(new SqlCeParameter("@CumulativeDist", SqlDbType.Float));
                    cmd.Parameters.Add(new SqlCeParameter("@AfterStationNO", SqlDbType.Int));
                    cmd.Parameters.Add(new SqlCeParameter("@AfterAddDist", SqlDbType.Float));
                    cmd.Prepare();
                    // The key parameter is set first but is only used in the WHERE clause; BrakeID
                    // itself is never rewritten.
                    cmd.Parameters["@BrakeID"].Value = brakeIDField;
                    cmd.Parameters["@HorizontalID"].Value = horizontalIDField;
                    if (beforStationNOField != null) { cmd.Parameters["@BeforStationNO"].Value = beforStationNOField; } else { cmd.Parameters["@BeforStationNO"].Value = DBNull.Value; }
                    if (beforAddDistField.HasValue) { cmd.Parameters["@BeforAddDist"].Value = beforAddDistField; } else { cmd.Parameters["@BeforAddDist"].Value = DBNull.Value; }
                    cmd.Parameters["@CumulativeDist"].Value = cumulativeDistField;
                    cmd.Parameters["@AfterStationNO"].Value = afterStationNOField;
                    cmd.Parameters["@AfterAddDist"].Value = afterAddDistField;
                    // The flag is cleared only when at least one row was affected.
                    if (SqlCeCommandTool.ExecuteNonQuery(cmd) > 0) { modifiedField = false; }
                }
            }
        }

        #endregion


        #region Delete

        /// <summary>
        /// Raises the flag whatever the result, so the object counts as unsaved again, while its
        /// BrakeID is left unchanged.
        /// </summary>
        public bool DeleteFromDB(DBConnection dbConnection)
        {
            bool ret = DeleteFromDB(dbConnection, brakeIDField);
            modifiedField = true;
            return ret;
        }

        /// <summary>
        /// Keys of 0 or less skip the query and return false. Otherwise returns true only when a
        /// row was removed.
        /// </summary>
        public static bool DeleteFromDB(DBConnection dbConnection, int brakeID)
        {
            int ret = 0;
            if (brakeID > 0)
            {
                using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null) { cmd.Transaction = dbConnection.Transaction; }
                    cmd.CommandText = "DELETE FROM Brake WHERE BrakeID = " + brakeID.ToString();
                    ret = SqlCeCommandTool.ExecuteNonQuery(cmd);
                }
            }
            return (ret > 0);
        }

        /// <summary>
        /// A null condition deletes every row in Brake. Returns the number of rows removed, which
        /// is 0 when nothing matched.
        /// </summary>
        public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
        {
            int ret = 0;
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null) { cmd.Transaction = dbConnection.Transaction; }
                if (searchCondition == null) { cmd.CommandText = "DELETE FROM Brake"; }
                else { cmd.CommandText = "DELETE FROM Brake WHERE " + searchCondition; }
                ret = SqlCeCommandTool.ExecuteNonQuery(cmd);
            }
            return ret;
        }

        #endregion
    }
}
