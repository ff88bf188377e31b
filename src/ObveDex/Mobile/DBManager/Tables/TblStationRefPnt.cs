/*
 * Maps rows of the StationRefPnt table to objects and back over SQL Server Compact. Static methods
 * read, search, count and delete rows using caller-supplied SQL fragments, while instances are
 * written with AddToDB and UpdateToDB. Each row has a station ID, a RefType value and four
 * optional IDs, which are int? in memory and NULL in the database. The Modified flag tracks
 * unsaved changes, and UpdateToDB reads it to skip needless writes. Each command joins the
 * connection's current transaction when one is set.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;

#endregion

namespace ObveDex.Mobile.DBManager.Tables
{
    internal class TblStationRefPnt
    {
        #region fields

        /// <summary>
        /// The constructor and any setter that changes a value set this flag. ReadFromDB, AddToDB
        /// and an UpdateToDB affecting at least one row clear it.
        /// </summary>
        private bool modifiedField;
        private int stationRefPntIDField;
        private int stationIDField;
        /// <summary>
        /// The four nullable IDs use null for a missing reference. ReadFromDB turns database NULL
        /// into null, and the write methods turn null back into DBNull.Value.
        /// </summary>
        private int? coordIDField;
        private int? bsRawIDField;
        /// <summary>
        /// New objects default to RefType.Ref_2D, and the value is stored through an Int parameter.
        /// </summary>
        private RefType refTypeField;
        private int? tsRawIDField;
        private int? gpsRawIDField;

        #endregion

        #region properties

        public bool Modified
        {
            get => modifiedField;
            set => modifiedField = value;
        }
        /// <summary>
        /// UpdateToDB uses this value in its WHERE clause, so changing it makes the next update
        /// target a different row. Assigning an equal value leaves Modified alone.
        /// </summary>
        public int StationRefPntID
        {
            get => stationRefPntIDField;
            set
            {
                if (stationRefPntIDField != value)
                {
                    stationRefPntIDField = value;
                    modifiedField = true;
                }
            }
        }
        public int StationID
        {
            get => stationIDField;
            set
            {
                if (stationIDField != value)
                {
                    stationIDField = value;
                    modifiedField = true;
                }
            }
        }
        /// <summary>
        /// Comparison of int? values is lifted: null != 5 is true and null != null is false, so
        /// assigning null over null leaves Modified unchanged.
        /// </summary>
        public int? CoordID
        {
            get => coordIDField;
            set
            {
                if (coordIDField != value)
                {
                    coordIDField = value;
                    modifiedField = true;
                }
            }
        }
        public int? BSRawID
        {
            get => bsRawIDField;
            set
            {
                if (bsRawIDField != value)
                {
                    bsRawIDField = value;
                    modifiedField = true;
                }
            }
        }
        public RefType RefType
        {
            get => refTypeField;
            set
            {
                if (refTypeField != value)
                {
                    refTypeField = value;
                    modifiedField = true;
                }
            }
        }
        public int? TSRawID
        {
            get => tsRawIDField;
            set
            {
                if (tsRawIDField != value)
                {
                    tsRawIDField = value;
                    modifiedField = true;
                }
            }
        }
        public int? GPSRawID
        {
            get => gpsRawIDField;
            set
            {
                if (gpsRawIDField != value)
                {
                    gpsRawIDField = value;
                    modifiedField = true;
                }
            }
        }

        #endregion

        #region constructor

        /// <summary>
        /// A new object has key 0, no optional IDs and Modified true, as no stored row exists yet.
        /// </summary>
        public TblStationRefPnt()
        {
            stationRefPntIDField = 0;
            stationIDField = 0;
            bsRawIDField = null;
            coordIDField = null;
            refTypeField = RefType.Ref_2D;
            tsRawIDField = null;
            gpsRawIDField = null;
            modifiedField = true;
        }

        #endregion

        #region method

        /// <summary>
        /// Fills the fields straight from the reader row, skipping the setters, then clears
        /// Modified. The four optional columns are tested against DBNull.Value first, because
        /// unboxing DBNull to int? throws. The key, StationID and RefType columns are unboxed
        /// directly and throw on NULL.
        /// </summary>
        internal void ReadFromDB(SqlCeDataReader reader)
        {
            stationRefPntIDField = (int)reader["StationRefPntID"];
            stationIDField = (int)reader["StationID"];
            coordIDField = (reader["CoordID"] != DBNull.Value) ? (int?)reader["CoordID"] : null;
            bsRawIDField = (reader["BSRawID"] != DBNull.Value) ? (int?)reader["BSRawID"] : null;
            refTypeField = (RefType)reader["RefType"];
            tsRawIDField = (reader["TSRawID"] != DBNull.Value) ? (int?)reader["TSRawID"] : null;
            gpsRawIDField = (reader["GPSRawID"] != DBNull.Value) ? (int?)reader["GPSRawID"] : null;
            modifiedField = false;
        }
        /// <summary>
        /// Returns the row with the given key, or null when none matches. Only the first row is
        /// read.
        /// </summary>
        public static TblStationRefPnt ReadFromDB(DBConnection dbConnection, int refPntID)
        {
            TblStationRefPnt result = null;
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    cmd.Transaction = dbConnection.Transaction;
                }
                cmd.CommandText = "SELECT * FROM StationRefPnt WHERE StationRefPntID = " + refPntID.ToString();
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    if (reader.Read())
                    {
                        result = new TblStationRefPnt();
                        result.ReadFromDB(reader);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Returns one new object per matching row, each with Modified false. searchCondition
        /// follows WHERE and orderCondition follows ORDER BY, unchanged. Only null omits a clause,
        /// so an empty string still appends the keyword.
        /// </summary>
        public static List<TblStationRefPnt> SearchDB(DBConnection dbConnection, string searchCondition,
            string orderCondition)
        {
            var result = new List<TblStationRefPnt>();
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    cmd.Transaction = dbConnection.Transaction;
                }
                if (searchCondition == null)
                {
                    cmd.CommandText = "SELECT * FROM StationRefPnt";
                }
                else
                {
                    cmd.CommandText = "SELECT * FROM StationRefPnt WHERE " + searchCondition;
                }
                if (orderCondition != null)
                {
                    cmd.CommandText += " ORDER BY " + orderCondition;
                }
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        var tblType = new TblStationRefPnt();
                        tblType.ReadFromDB(reader);
                        result.Add(tblType);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Returns only the key column, always sorted by key. DESC is appended after the ORDER BY
        /// column, e.g. keys 2, 4, 8 come back as 8, 4, 2.
        /// </summary>
        public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
        {
            var result = new List<int>();
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    cmd.Transaction = dbConnection.Transaction;
                }
                if (searchCondition == null)
                {
                    cmd.CommandText = "SELECT StationRefPntID FROM StationRefPnt ORDER BY StationRefPntID";
                }
                else
                {
                    cmd.CommandText = "SELECT StationRefPntID FROM StationRefPnt WHERE " + searchCondition
                                                                                                + " ORDER BY StationRefPntID";
                }
                if (desc)
                {
                    cmd.CommandText += " DESC";
                }
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        result.Add((int)reader[0]);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Counts matching rows, or all rows when searchCondition is null. It calls ExecuteScalar
        /// on the command directly and unboxes the result to int.
        /// </summary>
        public static int Count(DBConnection dbConnection, string searchCondition)
        {
            var result = 0;
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    cmd.Transaction = dbConnection.Transaction;
                }
                if (searchCondition == null)
                {
                    cmd.CommandText = "SELECT COUNT(*) FROM StationRefPnt";
                }
                else
                {
                    cmd.CommandText = "SELECT COUNT(*) FROM StationRefPnt WHERE " + searchCondition;
                }
                result = (int)cmd.ExecuteScalar();
            }
            return result;
        }
        /// <summary>
        /// Wraps this object in a one-element list so single and batch inserts share one code path.
        /// </summary>
        public void AddToDB(DBConnection dbConnection)
        {
            var list = new List<TblStationRefPnt>(1);
            list.Add(this);
            AddToDB(dbConnection, list);
        }
        /// <summary>
        /// Inserts the objects in list order with one prepared command, reassigning the parameter
        /// values for each row. The key column is not part of the INSERT. This method does not read
        /// a key back, so each object's StationRefPntID keeps the value it had; only Modified is
        /// cleared.
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<TblStationRefPnt> list)
        {
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    cmd.Transaction = dbConnection.Transaction;
                }
                cmd.CommandText =
                    "INSERT INTO StationRefPnt (StationID, CoordID, BSRawID, RefType, TSRawID, GPSRawID) VALUES (@StationID, @CoordID, @BSRawID, @RefType, @TSRawID, @GPSRawID)";
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SqlCeParameter("@StationID", SqlDbType.Int));
                cmd.Parameters.Add(new SqlCeParameter("@CoordID", SqlDbType.Int));
                // These parameters are marked IsNullable so that DBNull.Value can be bound for a
                // missing ID.
                cmd.Parameters["@CoordID"].IsNullable = true;
                cmd.Parameters.Add(new SqlCeParameter("@BSRawID", SqlDbType.Int));
                cmd.Parameters["@BSRawID"].IsNullable = true;
                cmd.Parameters.Add(new SqlCeParameter("@RefType", SqlDbType.Int));
                cmd.Parameters.Add(new SqlCeParameter("@TSRawID", SqlDbType.Int));
                cmd.Parameters["@TSRawID"].IsNullable = true;
                cmd.Parameters.Add(new SqlCeParameter("@GPSRawID", SqlDbType.Int));
                cmd.Parameters["@GPSRawID"].IsNullable = true;
                cmd.Prepare();
                foreach (TblStationRefPnt tblType in list)
                {
                    cmd.Parameters["@StationID"].Value = tblType.stationIDField;
                    // A null int? is bound as DBNull.Value: coordIDField null writes NULL, and
                    // coordIDField 12 writes 12.
                    if (tblType.coordIDField != null)
                    {
                        cmd.Parameters["@CoordID"].Value = tblType.coordIDField;
                    }
                    else
                    {
                        cmd.Parameters["@CoordID"].Value = DBNull.Value;
                    }
                    if (tblType.bsRawIDField != null)
                    {
                        cmd.Parameters["@BSRawID"].Value = tblType.bsRawIDField;
                    }
                    else
                    {
                        cmd.Parameters["@BSRawID"].Value = DBNull.Value;
                    }
                    // The enum value is bound to a parameter declared as SqlDbType.Int.
                    cmd.Parameters["@RefType"].Value = tblType.refTypeField;
                    if (tblType.tsRawIDField != null)
                    {
                        cmd.Parameters["@TSRawID"].Value = tblType.tsRawIDField;
                    }
                    else
                    {
                        cmd.Parameters["@TSRawID"].Value = DBNull.Value;
                    }
                    if (tblType.gpsRawIDField != null)
                    {
                        cmd.Parameters["@GPSRawID"].Value = tblType.gpsRawIDField;
                    }
                    else
                    {
                        cmd.Parameters["@GPSRawID"].Value = DBNull.Value;
                    }
                    // The affected-row count is not checked, and Modified is cleared as soon as
                    // the call returns. An exception leaves this and the later objects unchanged,
                    // while earlier ones are already inserted.
                    SqlCeCommandTool.ExecuteNonQuery(cmd);
                    tblType.modifiedField = false;
                }
            }
        }
        /// <summary>
        /// Writes all six value columns to the row carrying this object's key, only when Modified
        /// is true. Modified is cleared only if at least one row was affected. Updating a missing
        /// key, such as 0 on a new object, leaves it true.
        /// </summary>
        public void UpdateToDB(DBConnection dbConnection)
        {
            if (modifiedField == true)
            {
                using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        cmd.Transaction = dbConnection.Transaction;
                    }
                    cmd.CommandText =
                        "UPDATE StationRefPnt SET StationID = @StationID, CoordID = @CoordID, BSRawID = @BSRawID, RefType = @RefType, TSRawID = @TSRawID, GPSRawID = @GPSRawID WHERE StationRefPntID = @StationRefPntID";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlCeParameter("@StationRefPntID", SqlDbType.Int));
                    cmd.Parameters.Add(new SqlCeParameter("@StationID", SqlDbType.Int));
                    cmd.Parameters.Add(new SqlCeParameter("@CoordID", SqlDbType.Int));
                    cmd.Parameters["@CoordID"].IsNullable = true;
                    cmd.Parameters.Add(new SqlCeParameter("@BSRawID", SqlDbType.Int));
                    cmd.Parameters["@BSRawID"].IsNullable = true;
                    cmd.Parameters.Add(new SqlCeParameter("@RefType", SqlDbType.Int));
                    cmd.Parameters.Add(new SqlCeParameter("@TSRawID", SqlDbType.Int));
                    cmd.Parameters["@TSRawID"].IsNullable = true;
                    cmd.Parameters.Add(new SqlCeParameter("@GPSRawID", SqlDbType.Int));
                    cmd.Parameters["@GPSRawID"].IsNullable = true;

                    cmd.Prepare();
                    // The key feeds only the WHERE clause. Every other column is overwritten even
                    // if just one property changed.
                    cmd.Parameters["@StationRefPntID"].Value = stationRefPntIDField;
                    cmd.Parameters["@StationID"].Value = stationIDField;
                    if (coordIDField != null)
                    {
                        cmd.Parameters["@CoordID"].Value = coordIDField;
                    }
                    else
                    {
                        cmd.Parameters["@CoordID"].Value = DBNull.Value;
                    }
                    if (bsRawIDField != null)
                    {
                        cmd.Parameters["@BSRawID"].Value = bsRawIDField;
                    }
                    else
                    {
                        cmd.Parameters["@BSRawID"].Value = DBNull.Value;
                    }
                    cmd.Parameters["@RefType"].Value = refTypeField;
                    if (tsRawIDField != null)
                    {
                        cmd.Parameters["@TSRawID"].Value = tsRawIDField;
                    }
                    else
                    {
                        cmd.Parameters["@TSRawID"].Value = DBNull.Value;
                    }
                    if (gpsRawIDField != null)
                    {
                        cmd.Parameters["@GPSRawID"].Value = gpsRawIDField;
                    }
                    else
                    {
                        cmd.Parameters["@GPSRawID"].Value = DBNull.Value;
                    }
                    if (SqlCeCommandTool.ExecuteNonQuery(cmd) > 0)
                    {
                        modifiedField = false;
                    }
                }
            }
        }
        /// <summary>
        /// Deletes the row by this object's key, then sets Modified true whatever the outcome. The
        /// key field keeps its value.
        /// </summary>
        public Boolean DeleteFromDB(DBConnection dbConnection)
        {
            var result = DeleteFromDB(dbConnection, stationRefPntIDField);
            modifiedField = true;
            return result;
        }
        /// <summary>
        /// Returns true when at least one row was deleted. A key of 0 or less skips the database
        /// entirely and returns false.
        /// </summary>
        public static bool DeleteFromDB(DBConnection dbConnection, int refPntID)
        {
            var result = 0;
            if (refPntID > 0)
            {
                using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        cmd.Transaction = dbConnection.Transaction;
                    }
                    cmd.CommandText = "DELETE FROM StationRefPnt WHERE StationRefPntID = " + refPntID.ToString();
                    result = SqlCeCommandTool.ExecuteNonQuery(cmd);
                }
            }
            return result > 0;
        }
        /// <summary>
        /// Deletes the rows matching searchCondition and returns how many were removed. A null
        /// condition deletes every row of StationRefPnt.
        /// </summary>
        public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
        {
            var result = 0;
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    cmd.Transaction = dbConnection.Transaction;
                }
                if (searchCondition == null)
                {
                    cmd.CommandText = "DELETE FROM StationRefPnt";
                }
                else
                {
                    cmd.CommandText = "DELETE FROM StationRefPnt WHERE " + searchCondition;
                }
                result = SqlCeCommandTool.ExecuteNonQuery(cmd);
            }
            return result;
        }
        #endregion
    }
}
