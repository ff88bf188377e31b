/*
 * Maps rows of the TkStation table in a SQL Server Compact database to in-memory objects and back.
 * Each instance holds one row's columns in private fields, and its property setters mark it
 * modified only when a value actually changes. The constructor starts an object modified, while
 * loading from a data reader or saving it clears the flag. The static methods build commands on
 * the caller's DBConnection, join its open transaction when there is one, and fill objects through
 * the instance-level ReadFromDB. Inserts let the database assign StationID and copy the generated
 * identity back, and updates are skipped unless the object is marked modified.
 */
using ObveDex.Mobile.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;

namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// One object per TkStation row; the fields mirror the table's columns one to one, and
    /// StationID is the key used by lookup, update and delete.
    /// </summary>
    internal class TblTkStation
    {
        /// <summary>
        /// Dirty flag read by UpdateToDB: when false, UpdateToDB returns without touching the
        /// database; it is cleared after a load, after an insert and after an update that affected
        /// at least one row.
        /// </summary>
        private bool modifiedField;
        private int stationIDField;
        private string stationNameField;
        private Distance hiField;
        private string modelNameField;
        private string serialNoField;
        private string observerField;
        private bool eccentricPntField;
        private WeatherCode weatherCodeField;
        private int windScaleField;
        private Temperature temperatureField;
        private Pressure pressureField;
        /// <summary>
        /// Nullable because the PPM column may hold NULL; null here is written back as DBNull.Value
        /// rather than as a number.
        /// </summary>
        private double? ppmField;
        private bool atmosphericCorrectionField;

        /// <summary>
        /// Unlike the other properties, setting Modified writes the flag directly, so callers can
        /// force or suppress a later UpdateToDB.
        /// </summary>
        public bool Modified { get { return this.modifiedField; } set { this.modifiedField = value; } }

        /// <summary>
        /// Each setter compares with the current value first, so assigning the same value again
        /// leaves Modified as it was; the StationID setter is internal because the key normally
        /// comes from the database.
        /// </summary>
        public int StationID { get { return this.stationIDField; } internal set { if (this.stationIDField != value) { this.stationIDField = value; this.modifiedField = true; } } }

        public string StationName { get { return this.stationNameField; } set { if (this.stationNameField != value) { this.stationNameField = value; this.modifiedField = true; } } }

        public Distance Hi { get { return this.hiField; } set { if (this.hiField != value) { this.hiField = value; this.modifiedField = true; } } }

        public string ModelName { get { return this.modelNameField; } set { if (this.modelNameField != value) { this.modelNameField = value; this.modifiedField = true; } } }

        public string SerialNo { get { return this.serialNoField; } set { if (this.serialNoField != value) { this.serialNoField = value; this.modifiedField = true; } } }

        public string Observer { get { return this.observerField; } set { if (this.observerField != value) { this.observerField = value; this.modifiedField = true; } } }

        public bool EccentricPnt { get { return this.eccentricPntField; } set { if (this.eccentricPntField != value) { this.eccentricPntField = value; this.modifiedField = true; } } }

        public WeatherCode WeatherCode { get { return this.weatherCodeField; } set { if (this.weatherCodeField != value) { this.weatherCodeField = value; this.modifiedField = true; } } }

        public int WindScale { get { return this.windScaleField; } set { if (this.windScaleField != value) { this.windScaleField = value; this.modifiedField = true; } } }

        public Temperature Temperature { get { return this.temperatureField; } set { if (this.temperatureField != value) { this.temperatureField = value; this.modifiedField = true; } } }

        public Pressure Pressure { get { return this.pressureField; } set { if (this.pressureField != value) { this.pressureField = value; this.modifiedField = true; } } }

        public double? PPM { get { return this.ppmField; } set { if (this.ppmField != value) { this.ppmField = value; this.modifiedField = true; } } }

        public bool AtmosphericCorrection { get { return this.atmosphericCorrectionField; } set { if (this.atmosphericCorrectionField != value) { this.atmosphericCorrectionField = value; this.modifiedField = true; } } }

        /// <summary>
        /// A new object has StationID 0 and Modified true, meaning it has not been saved;
        /// DeleteFromDB by ID ignores IDs of 0 or less, so deleting an unsaved object is a no-op
        /// returning false.
        /// </summary>
        public TblTkStation()
        {
            this.stationIDField = 0;
            this.stationNameField = "";
            this.hiField = Distance.DataEmpty;
            this.modelNameField = null;
            this.serialNoField = null;
            this.observerField = null;
            this.eccentricPntField = false;
            this.weatherCodeField = WeatherCode.Undefined;
            this.windScaleField = 0;
            this.temperatureField = Temperature.DataEmpty;
            this.pressureField = Pressure.DataEmpty;
            this.ppmField = null;
            this.atmosphericCorrectionField = false;
            this.modifiedField = true;
        }
        /// <summary>
        /// Fills the fields straight from the reader's current row, bypassing the setters so that
        /// no change tracking fires, and ends by clearing Modified because the object now matches
        /// the stored row. The caller must already have called Read on the reader and must have
        /// selected all these columns.
        /// </summary>
        internal void ReadFromDB(SqlCeDataReader reader)
        {
            // The non-nullable columns are cast directly, so a DBNull in any of them throws
            // InvalidCastException instead of yielding a default.
            this.stationIDField = (int)reader["StationID"];
            this.stationNameField = (string)reader["StationName"];
            this.hiField = (Distance)(double)reader["Hi"];
            // The three text columns may hold NULL, which becomes a null string here; StationName
            // does not get this check and must be non-null in the table.
            this.modelNameField = reader["ModelName"] == DBNull.Value ? null : (string)reader["ModelName"];
            this.serialNoField = reader["SerialNo"] == DBNull.Value ? null : (string)reader["SerialNo"];
            this.observerField = reader["Observer"] == DBNull.Value ? null : (string)reader["Observer"];
            this.eccentricPntField = (bool)reader["EccentricPnt"];
            this.weatherCodeField = (WeatherCode)reader["WeatherCode"];
            this.windScaleField = (int)reader["WindScale"];
            this.temperatureField = (Temperature)(double)reader["Temperature"];
            this.pressureField = (Pressure)(double)reader["Pressure"];
            // Any exception while reading PPM, such as a missing column or a cast failure, is
            // swallowed and leaves PPM null, so the rest of the row still loads.
            try
            {
                this.ppmField = reader["PPM"] != DBNull.Value ? (double)reader["PPM"] : null;
            }
            catch                { this.ppmField = null; }
            this.atmosphericCorrectionField = (bool)reader["AtmosphericCorrection"];
            this.modifiedField = false;
        }
        /// <summary>
        /// Loads a single station by key and returns null when no row matches; only the first row
        /// of the result is read.
        /// </summary>
        public static TblTkStation ReadFromDB(DBConnection dbConnection, int stationID)
        {
            TblTkStation tblTkStation = null;
            using (SqlCeCommand sqlCeCommand = dbConnection.SqlConnection.CreateCommand())
            {
                // Attaching the connection's open transaction lets this read see rows the caller
                // has written but not yet committed; every method below repeats this step.
                if (dbConnection.Transaction != null)
                    sqlCeCommand.Transaction = dbConnection.Transaction;
                sqlCeCommand.CommandText = "SELECT * FROM TkStation WHERE StationID = " + stationID.ToString();
                using (SqlCeDataReader sqlCeDataReader = SqlCeCommandTool.ExecuteReader(sqlCeCommand))
                {
                    if (sqlCeDataReader.Read())
                    {
                        tblTkStation = new TblTkStation();
                        tblTkStation.ReadFromDB(sqlCeDataReader);
                    }
                }
            }
            return tblTkStation;
        }
        /// <summary>
        /// Returns every row matching the condition, in the given order, as fresh objects with
        /// Modified false; with no matches the list is empty, never null.
        /// </summary>
        public static List<TblTkStation> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
        {
            List<TblTkStation> list = new List<TblTkStation>();
            using (SqlCeCommand sqlCeCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    sqlCeCommand.Transaction = dbConnection.Transaction;
                // Both conditions are raw SQL fragments without their keywords: for example
                // searchCondition "WindScale > 2" and orderCondition "StationName" give "SELECT *
                // FROM TkStation WHERE WindScale > 2 ORDER BY StationName"; null omits the
                // matching clause.
                if (searchCondition == null)
                    sqlCeCommand.CommandText = "SELECT * FROM TkStation";
                else
                    sqlCeCommand.CommandText = "SELECT * FROM TkStation WHERE " + searchCondition;
                if (orderCondition != null)
                    sqlCeCommand.CommandText = sqlCeCommand.CommandText + " ORDER BY " + orderCondition;
                using (SqlCeDataReader sqlCeDataReader = SqlCeCommandTool.ExecuteReader(sqlCeCommand))
                {
                    while (sqlCeDataReader.Read())
                    {
                        TblTkStation tblTkStation = new TblTkStation();
                        tblTkStation.ReadFromDB(sqlCeDataReader);
                        list.Add(tblTkStation);
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Returns only the keys of matching rows, always sorted by StationID, without building
        /// full objects.
        /// </summary>
        public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
        {
            List<int> list = new List<int>();
            using (SqlCeCommand sqlCeCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    sqlCeCommand.Transaction = dbConnection.Transaction;
                if (searchCondition == null)
                    sqlCeCommand.CommandText = "SELECT StationID FROM TkStation ORDER BY StationID";
                else
                    sqlCeCommand.CommandText = "SELECT StationID FROM TkStation WHERE " + searchCondition + " ORDER BY StationID";
                // DESC is appended after the ORDER BY that both branches above always produce; for
                // example searchCondition null and desc true give "SELECT StationID FROM TkStation
                // ORDER BY StationID DESC".
                if (desc)
                    sqlCeCommand.CommandText += " DESC";
                using (SqlCeDataReader sqlCeDataReader = SqlCeCommandTool.ExecuteReader(sqlCeCommand))
                {
                    // Column 0 is StationID, the only column selected.
                    while (sqlCeDataReader.Read())
                        list.Add((int)sqlCeDataReader[0]);
                }
            }
            return list;
        }
        /// <summary>
        /// Returns the number of rows matching the raw condition, or of the whole table when
        /// searchCondition is null.
        /// </summary>
        public static int Count(DBConnection dbConnection, string searchCondition)
        {
            int num = 0;
            using (SqlCeCommand sqlCeCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    sqlCeCommand.Transaction = dbConnection.Transaction;
                if (searchCondition == null)
                    sqlCeCommand.CommandText = "SELECT COUNT(*) FROM TkStation";
                else
                    sqlCeCommand.CommandText = "SELECT COUNT(*) FROM TkStation WHERE " + searchCondition;
                num = (int)sqlCeCommand.ExecuteScalar();
            }
            return num;
        }
        /// <summary>
        /// Wraps this object in a one-item list so that single and batch inserts share the same
        /// code path.
        /// </summary>
        public void AddToDB(DBConnection dbConnection)
        {
            List<TblTkStation> list = new List<TblTkStation>(1);
            list.Add(this);
            TblTkStation.AddToDB(dbConnection, list);
        }
        /// <summary>
        /// Inserts every object in the list using one prepared command whose parameter values are
        /// replaced for each item. StationID is left out of the INSERT so the database assigns it,
        /// and each object receives its new ID right after its own insert. If an insert throws,
        /// earlier items are already stored with their IDs set while later items are untouched.
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<TblTkStation> list)
        {
            using (SqlCeCommand sqlCeCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    sqlCeCommand.Transaction = dbConnection.Transaction;
                sqlCeCommand.CommandText = "INSERT INTO TkStation (StationName, Hi, ModelName, SerialNo, Observer, EccentricPnt, WeatherCode, WindScale, Temperature, Pressure, PPM, AtmosphericCorrection) VALUES (@StationName, @Hi, @ModelName, @SerialNo, @Observer, @EccentricPnt, @WeatherCode, @WindScale, @Temperature, @Pressure, @PPM, @AtmosphericCorrection)";
                // The parameters are declared with types and sizes before Prepare so that the
                // command is compiled once and then only the values change inside the loop.
                sqlCeCommand.Parameters.Clear();
                sqlCeCommand.Parameters.Add(new SqlCeParameter("@StationName", SqlDbType.NVarChar, 255));
                sqlCeCommand.Parameters.Add(new SqlCeParameter("@Hi", SqlDbType.Float));
                sqlCeCommand.Parameters.Add(new SqlCeParameter("@ModelName", SqlDbType.NVarChar, 32));
                // Only ModelName, SerialNo, Observer and PPM are declared nullable, matching the
                // columns that ReadFromDB checks for DBNull.
                sqlCeCommand.Parameters["@ModelName"].IsNullable = true;
                sqlCeCommand.Parameters.Add(new SqlCeParameter("@SerialNo", SqlDbType.NVarChar, 32));
                sqlCeCommand.Parameters["@SerialNo"].IsNullable = true;
                sqlCeCommand.Parameters.Add(new SqlCeParameter("@Observer", SqlDbType.NVarChar, 255));
                sqlCeCommand.Parameters["@Observer"].IsNullable = true;
                sqlCeCommand.Parameters.Add(new SqlCeParameter("@EccentricPnt", SqlDbType.Bit));
                sqlCeCommand.Parameters.Add(new SqlCeParameter("@WeatherCode", SqlDbType.Int));
                sqlCeCommand.Parameters.Add(new SqlCeParameter("@WindScale", SqlDbType.Int));
                sqlCeCommand.Parameters.Add(new SqlCeParameter("@Temperature", SqlDbType.Float));
                sqlCeCommand.Parameters.Add(new SqlCeParameter("@Pressure", SqlDbType.Float));
                sqlCeCommand.Parameters.Add(new SqlCeParameter("@PPM", SqlDbType.Float));
                sqlCeCommand.Parameters["@PPM"].IsNullable = true;
                sqlCeCommand.Parameters.Add(new SqlCeParameter("@AtmosphericCorrection", SqlDbType.Bit));
                sqlCeCommand.Prepare();
                foreach (TblTkStation tblTkStation in list)
                {
                    sqlCeCommand.Parameters["@StationName"].Value = tblTkStation.stationNameField;
                    sqlCeCommand.Parameters["@Hi"].Value = tblTkStation.hiField;
                    // A null string is converted to DBNull.Value, since the provider needs that
                    // value to store SQL NULL.
                    if (tblTkStation.modelNameField != null)
                        sqlCeCommand.Parameters["@ModelName"].Value = tblTkStation.modelNameField;
                    else
                        sqlCeCommand.Parameters["@ModelName"].Value = DBNull.Value;
                    if (tblTkStation.serialNoField != null)
                        sqlCeCommand.Parameters["@SerialNo"].Value = tblTkStation.serialNoField;
                    else
                        sqlCeCommand.Parameters["@SerialNo"].Value = DBNull.Value;
                    if (tblTkStation.observerField != null)
                        sqlCeCommand.Parameters["@Observer"].Value = tblTkStation.observerField;
                    else
                        sqlCeCommand.Parameters["@Observer"].Value = DBNull.Value;
                    sqlCeCommand.Parameters["@EccentricPnt"].Value = tblTkStation.eccentricPntField;
                    sqlCeCommand.Parameters["@WeatherCode"].Value = tblTkStation.weatherCodeField;
                    sqlCeCommand.Parameters["@WindScale"].Value = tblTkStation.windScaleField;
                    sqlCeCommand.Parameters["@Temperature"].Value = tblTkStation.temperatureField;
                    sqlCeCommand.Parameters["@Pressure"].Value = tblTkStation.pressureField;
                    if (tblTkStation.ppmField.HasValue)
                        sqlCeCommand.Parameters["@PPM"].Value = tblTkStation.ppmField;
                    else
                        sqlCeCommand.Parameters["@PPM"].Value = DBNull.Value;
                    sqlCeCommand.Parameters["@AtmosphericCorrection"].Value = tblTkStation.atmosphericCorrectionField;
                    SqlCeCommandTool.ExecuteNonQuery(sqlCeCommand);
                    // The identity must be fetched immediately after this insert and before the
                    // next one, otherwise the object would get another row's ID.
                    tblTkStation.stationIDField = DBEngine.GetLastIndentity(dbConnection);
                    // Clearing the flag here means a following UpdateToDB on the same object does
                    // nothing until a property changes.
                    tblTkStation.modifiedField = false;
                }
            }
        }
        /// <summary>
        /// Writes every column of this object to the row with its StationID, but only when Modified
        /// is true, so calling it on an unchanged object costs no database work.
        /// </summary>
        public void UpdateToDB(DBConnection dbConnection)
        {
            if (!this.modifiedField)
                return;
            using (SqlCeCommand sqlCeCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    sqlCeCommand.Transaction = dbConnection.Transaction;
                // Every column is rewritten rather than only the changed ones, because the object
                // keeps a single flag and does not track which fields changed.
                sqlCeCommand.CommandText = "UPDATE TkStation SET StationName = @StationName, Hi = @Hi, ModelName = @ModelName, SerialNo = @SerialNo, Observer = @Observer, EccentricPnt = @EccentricPnt, WeatherCode = @WeatherCode, WindScale = @WindScale, Temperature = @Temperature, Pressure = @Pressure, PPM = @PPM, AtmosphericCorrection = @AtmosphericCorrection WHERE StationID = @StationID";
                sqlCeCommand.Parameters.Clear();
                sqlCeCommand.Parameters.Add(new SqlCeParameter("@StationID", SqlDbType.Int));
                sqlCeCommand.Parameters.Add(new SqlCeParameter("@StationName", SqlDbType.NVarChar, 255));
                sqlCeCommand.Parameters.Add(new SqlCeParameter("@Hi", SqlDbType.Float));
                sqlCeCommand.Parameters.Add(new SqlCeParameter("@ModelName", SqlDbType.NVarChar, 32));
                sqlCeCommand.Parameters["@ModelName"].IsNullable = true;
                sqlCeCommand.Parameters.Add(new SqlCeParameter("@SerialNo", SqlDbType.NVarChar, 32));
                sqlCeCommand.Parameters["@SerialNo"].IsNullable = true;
                sqlCeCommand.Parameters.Add(new SqlCeParameter("@Observer", SqlDbType.NVarChar, 255));
                sqlCeCommand.Parameters["@Observer"].IsNullable = true;
                sqlCeCommand.Parameters.Add(new SqlCeParameter("@EccentricPnt", SqlDbType.Bit));
                sqlCeCommand.Parameters.Add(new SqlCeParameter("@WeatherCode", SqlDbType.Int));
                sqlCeCommand.Parameters.Add(new SqlCeParameter("@WindScale", SqlDbType.Int));
                sqlCeCommand.Parameters.Add(new SqlCeParameter("@Temperature", SqlDbType.Float));
                sqlCeCommand.Parameters.Add(new SqlCeParameter("@Pressure", SqlDbType.Float));
                sqlCeCommand.Parameters.Add(new SqlCeParameter("@PPM", SqlDbType.Float));
                sqlCeCommand.Parameters["@PPM"].IsNullable = true;
                sqlCeCommand.Parameters.Add(new SqlCeParameter("@AtmosphericCorrection", SqlDbType.Bit));
                sqlCeCommand.Prepare();
                sqlCeCommand.Parameters["@StationID"].Value = stationIDField;
                sqlCeCommand.Parameters["@StationName"].Value = stationNameField;
                sqlCeCommand.Parameters["@Hi"].Value = hiField;
                if (this.modelNameField != null)
                    sqlCeCommand.Parameters["@ModelName"].Value = modelNameField;
                else
                    sqlCeCommand.Parameters["@ModelName"].Value = DBNull.Value;
                if (this.serialNoField != null)
                    sqlCeCommand.Parameters["@SerialNo"].Value = serialNoField;
                else
                    sqlCeCommand.Parameters["@SerialNo"].Value = DBNull.Value;
                if (this.observerField != null)
                    sqlCeCommand.Parameters["@Observer"].Value = observerField;
                else
                    sqlCeCommand.Parameters["@Observer"].Value = DBNull.Value;
                sqlCeCommand.Parameters["@EccentricPnt"].Value = eccentricPntField;
                sqlCeCommand.Parameters["@WeatherCode"].Value = weatherCodeField;
                sqlCeCommand.Parameters["@WindScale"].Value = windScaleField;
                sqlCeCommand.Parameters["@Temperature"].Value = temperatureField;
                sqlCeCommand.Parameters["@Pressure"].Value = pressureField;
                if (this.ppmField.HasValue)
                    sqlCeCommand.Parameters["@PPM"].Value = ppmField;
                else
                    sqlCeCommand.Parameters["@PPM"].Value = DBNull.Value;
                sqlCeCommand.Parameters["@AtmosphericCorrection"].Value = atmosphericCorrectionField;
                // When no row matched the ID (for example an unsaved object with StationID 0, or a
                // row already deleted), the method returns with Modified still true, so a later
                // call will try again.
                if (SqlCeCommandTool.ExecuteNonQuery(sqlCeCommand) <= 0)
                    return;
                this.modifiedField = false;
            }
        }
        /// <summary>
        /// Deletes this object's row by its ID and then sets Modified to true whether or not a row
        /// was removed, so a following UpdateToDB will not skip on the flag; returns true only when
        /// a row was deleted.
        /// </summary>
        public bool DeleteFromDB(DBConnection dbConnection)
        {
            bool flag = TblTkStation.DeleteFromDB(dbConnection, this.stationIDField);
            this.modifiedField = true;
            return flag;
        }
        /// <summary>
        /// IDs of 0 or less are rejected without running a command and give false; otherwise the
        /// result is true when at least one row was deleted.
        /// </summary>
        public static bool DeleteFromDB(DBConnection dbConnection, int stationID)
        {
            int num = 0;
            if (stationID > 0)
            {
                using (SqlCeCommand sqlCeCommand = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                        sqlCeCommand.Transaction = dbConnection.Transaction;
                    sqlCeCommand.CommandText = "DELETE FROM TkStation WHERE StationID = " + stationID.ToString();
                    num = SqlCeCommandTool.ExecuteNonQuery(sqlCeCommand);
                }
            }
            return num > 0;
        }
        /// <summary>
        /// Deletes all rows matching the raw condition and returns how many were removed; a null
        /// condition deletes every row in the table.
        /// </summary>
        public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
        {
            int num = 0;
            using (SqlCeCommand sqlCeCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    sqlCeCommand.Transaction = dbConnection.Transaction;
                if (searchCondition == null)
                    sqlCeCommand.CommandText = "DELETE FROM TkStation";
                else
                    sqlCeCommand.CommandText = "DELETE FROM TkStation WHERE " + searchCondition;
                num = SqlCeCommandTool.ExecuteNonQuery(sqlCeCommand);
            }
            return num;
        }
    }
}
