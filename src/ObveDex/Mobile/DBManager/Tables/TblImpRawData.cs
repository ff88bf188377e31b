/*
 * Maps one row of the ImpRawData table in a SQL Server CE database to an object with change
 * tracking, and provides methods to read, search, count, insert, update and delete rows. Each data
 * property setter sets the modified flag only when the value actually changes. Reading a row
 * clears the flag, and so does a successful insert or update; the constructor and the instance
 * delete set it. Each database method creates its own command on the DBConnection's SqlConnection
 * and enlists it in the connection's transaction when one is open. Inserts and updates bind typed
 * parameters, while lookups, searches and deletes build SQL text by concatenation.
 */
namespace ObveDex.Mobile.DBManager.Tables
{
  //-----------------------------------------------------------------------

  using System;
  using System.Data;
  using System.Collections.Generic;
  using System.Data.SqlServerCe;

  //-----------------------------------------------------------------------

  /// <summary>
  /// TblImpRawData structure
  /// </summary>
  internal class TblImpRawData
  {
    /// <summary>
    /// Dirty flag: true when the in-memory values may differ from the stored row. UpdateToDB writes
    /// only while it is true.
    /// </summary>
    bool modifiedField;
    int impRawIDField;
    int pointIDField;
    DateTime msrDateField;
    /// <summary>
    /// The nullable fields correspond to columns that may hold NULL. A null value is written as
    /// DBNull and read back as null.
    /// </summary>
    int? coordIDField;
    int? targetTypeField;
    int? numSatelliteField;
    double? rmsField;
    int? epocNumField;
    int? stationIDField;

    /// <summary>
    /// Sets the flag directly and bypasses the change checks. Setting true forces the next
    /// UpdateToDB to write; setting false makes it skip.
    /// </summary>
    public bool Modified
    {
      get { return modifiedField; }
      set { modifiedField = value; }
    }

    /// <summary>工程点IDを取得</summary>
    public int ImpRawID
    {
      get { return impRawIDField; }
      // Assigned from a reader or after an insert. Changing it makes UpdateToDB and the instance
      // DeleteFromDB target a different row.
      internal set
      {
        // Assigning the value already held leaves the flag untouched. For example, setting 5 when
        // the field is already 5 keeps Modified as it was.
        if (impRawIDField != value)
        {
          impRawIDField = value;
          modifiedField = true;
        }
      }
    }
    /// <summary>データIDを設定・取得</summary>
    public int PointID
    {
      get { return pointIDField; }
      set
      {
        if (pointIDField != value)
        {
          pointIDField = value;
          modifiedField = true;
        }
      }
    }
    /// <summary>測定日時を設定・取得</summary>
    public DateTime MsrDate
    {
      get { return msrDateField; }
      set
      {
        if (msrDateField != value)
        {
          msrDateField = value;
          modifiedField = true;
        }
      }
    }
    /// <summary>座標系情報IDを設定・取得</summary>
    public int? CoordID
    {
      get { return coordIDField; }
      set
      {
        // The lifted != on int? treats null and null as equal, while null and 3 differ. So
        // clearing a set value to null marks the object modified.
        if (coordIDField != value)
        {
          coordIDField = value;
          modifiedField = true;
        }
      }
    }
    /// <summary>TargetTypeを設定・取得</summary>
    public int? TargetType
    {
      get { return targetTypeField; }
      set
      {
        if (targetTypeField != value)
        {
          targetTypeField = value;
          modifiedField = true;
        }
      }
    }
    /// <summary>NumSatelliteを設定・取得</summary>
    public int? NumSatellite
    {
      get { return numSatelliteField; }
      set
      {
        if (numSatelliteField != value)
        {
          numSatelliteField = value;
          modifiedField = true;
        }
      }
    }
    /// <summary>RMSを設定・取得</summary>
    public double? RMS
    {
      get { return rmsField; }
      set
      {
        // With double?, NaN != NaN is true, so assigning NaN always marks the object modified,
        // even when it already holds NaN.
        if (rmsField != value)
        {
          rmsField = value;
          modifiedField = true;
        }
      }
    }
    /// <summary>EpocNumを設定・取得</summary>
    public int? EpocNum
    {
      get { return epocNumField; }
      set
      {
        if (epocNumField != value)
        {
          epocNumField = value;
          modifiedField = true;
        }
      }
    }
    /// <summary>測定局IDを設定・取得</summary>
    public int? StationID
    {
      get { return stationIDField; }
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
    /// A new object has ImpRawID 0 (no stored row yet), MsrDate at the default DateTime and all
    /// optional fields null.
    /// </summary>
    public TblImpRawData()
    {
      impRawIDField = 0;
      pointIDField = 0;
      msrDateField = new DateTime();
      coordIDField = null;
      targetTypeField = null;
      numSatelliteField = null;
      rmsField = null;
      epocNumField = null;
      stationIDField = null;

      // A fresh object starts modified because none of its values have been saved.
      modifiedField = true;
    }

    /// <summary>
    /// Read record from reader
    /// </summary>
    internal void ReadFromDB(SqlCeDataReader reader)
    {
      // The three required columns are cast directly. A DBNull or an unexpected type in any of
      // them throws an InvalidCastException.
      impRawIDField = (int)reader["ImpRawID"];
      pointIDField = (int)reader["PointID"];
      msrDateField = (DateTime)reader["MsrDate"];
      coordIDField = (reader["CoordID"] != DBNull.Value)? (int?)reader["CoordID"] : null;
      // Any exception while reading the five optional columns resets all five to null instead of
      // failing. Examples are a result set lacking one of the columns or a type mismatch. CoordID
      // sits outside this block, so problems with it still throw.
      try
      {
          targetTypeField = (reader["TargetType"] != DBNull.Value) ? (int?)reader["TargetType"] : null;
          numSatelliteField = (reader["NumSatellite"] != DBNull.Value) ? (int?)reader["NumSatellite"] : null;
          // RMS is unboxed as double, which matches a float column. The double result converts
          // implicitly to double?.
          rmsField = (reader["RMS"] != DBNull.Value) ? (double)reader["RMS"] : null;
          epocNumField = (reader["EpocNum"] != DBNull.Value) ? (int?)reader["EpocNum"] : null;
          stationIDField = (reader["StationID"] != DBNull.Value) ? (int?)reader["StationID"] : null;
      }
      catch
      {
          targetTypeField = null;
          numSatelliteField = null;
          rmsField = null;
          epocNumField = null;
          stationIDField = null;
      }

      // The fields were written directly, bypassing the setters, and now match the row, so the
      // flag is cleared.
      modifiedField = false;
    }
    /// <summary>
    /// Read record from database
    /// </summary>
    public static TblImpRawData ReadFromDB(DBConnection dbConnection, int impRawID)
    {
      // Stays null when no row has this ID. Callers must handle a null return.
      TblImpRawData tblImpRawData = null;

      using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
      {
        if (dbConnection.Transaction != null) { command.Transaction = dbConnection.Transaction; }

        // The ID is an int, so only its digits enter the SQL text.
        command.CommandText = "SELECT * FROM ImpRawData WHERE ImpRawID = " + impRawID.ToString();
        using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
        {
          if (reader.Read())
          {
            tblImpRawData = new TblImpRawData();

            tblImpRawData.ReadFromDB(reader);
          }
        }
      }
      return tblImpRawData;
    }
    /// <summary>
    /// Search record from database
    /// </summary>
    public static List<TblImpRawData> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
    {
      List<TblImpRawData> list = new List<TblImpRawData>();

      using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
      {
        if (dbConnection.Transaction != null) { command.Transaction = dbConnection.Transaction; }

        // searchCondition and orderCondition are pasted verbatim as SQL fragments, and null omits
        // the clause. For example, "PointID = 3" and "MsrDate" give SELECT * FROM ImpRawData WHERE
        // PointID = 3 ORDER BY MsrDate.
        if (searchCondition == null) { command.CommandText = "SELECT * FROM ImpRawData"; }
        else { command.CommandText = "SELECT * FROM ImpRawData WHERE " + searchCondition; }

        if (orderCondition != null) { command.CommandText += " ORDER BY " + orderCondition; }

        using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
        {
          // Each row becomes a new object filled by the reader overload, so every result comes
          // back unmodified. No match yields an empty list, not null.
          while (reader.Read())
          {
            TblImpRawData tblImpRawData = new TblImpRawData();

            tblImpRawData.ReadFromDB(reader);

            list.Add(tblImpRawData);
          }
        }
      }
      return list;
    }
    /// <summary>
    /// Get primary key
    /// </summary>
    public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
    {
      List<int> list = new List<int>();

      using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
      {
        if (dbConnection.Transaction != null) { command.Transaction = dbConnection.Transaction; }

        // The result is always sorted by ImpRawID. When desc is true, " DESC" is appended, giving
        // ... ORDER BY ImpRawID DESC.
        if (searchCondition == null) { command.CommandText = "SELECT ImpRawID FROM ImpRawData ORDER BY ImpRawID"; }
        else { command.CommandText = "SELECT ImpRawID FROM ImpRawData WHERE " + searchCondition + " ORDER BY ImpRawID"; }

        if (desc) { command.CommandText += " DESC"; }

        using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
        {
          while(reader.Read())
          {
            // Column 0 is ImpRawID, the only column selected.
            list.Add((int)reader[0]);
          }
        }
      }

      return list;
    }
    /// <summary>
    /// Count record from database
    /// </summary>
    public static int Count(DBConnection dbConnection, string searchCondition)
    {
      int num = 0;

      using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
      {
        if (dbConnection.Transaction != null) { command.Transaction = dbConnection.Transaction; }

        if (searchCondition == null) { command.CommandText = "SELECT COUNT(*) FROM ImpRawData"; }
        else { command.CommandText = "SELECT COUNT(*) FROM ImpRawData WHERE " + searchCondition; }

        // Runs through ExecuteScalar directly rather than through SqlCeCommandTool. The scalar is
        // unboxed as int.
        num = (int)command.ExecuteScalar();
      }

      return num;
    }

    /// <summary>
    /// Add record to database
    /// </summary>
    public void AddToDB(DBConnection dbConnection)
    {
      // Wraps this object in a one-element list so single and batch inserts share one path.
      List<TblImpRawData> list = new List<TblImpRawData>(1);
      list.Add(this);

      AddToDB(dbConnection, list);
    }
    /// <summary>
    /// Add records to database
    /// </summary>
    public static void AddToDB(DBConnection dbConnection, List<TblImpRawData> list)
    {
      using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
      {
        if (dbConnection.Transaction != null) { command.Transaction = dbConnection.Transaction; }

        // ImpRawID is left out of the column list. Its value comes back from
        // DBEngine.GetLastIndentity after each insert.
        command.CommandText = "INSERT INTO ImpRawData (PointID, MsrDate, CoordID, TargetType, NumSatellite, RMS, EpocNum, StationID) VALUES (@PointID, @MsrDate, @CoordID, @TargetType, @NumSatellite, @RMS, @EpocNum, @StationID)";
        command.Parameters.Clear();
        command.Parameters.Add(new SqlCeParameter("@PointID", SqlDbType.Int));
        command.Parameters.Add(new SqlCeParameter("@MsrDate", SqlDbType.DateTime));
        command.Parameters.Add(new SqlCeParameter("@CoordID", SqlDbType.Int)); command.Parameters["@CoordID"].IsNullable = true;
        command.Parameters.Add(new SqlCeParameter("@TargetType", SqlDbType.Int)); command.Parameters["@TargetType"].IsNullable = true;
        command.Parameters.Add(new SqlCeParameter("@NumSatellite", SqlDbType.Int)); command.Parameters["@NumSatellite"].IsNullable = true;
        command.Parameters.Add(new SqlCeParameter("@RMS", SqlDbType.Float)); command.Parameters["@RMS"].IsNullable = true;
        command.Parameters.Add(new SqlCeParameter("@EpocNum", SqlDbType.Int)); command.Parameters["@EpocNum"].IsNullable = true;
        command.Parameters.Add(new SqlCeParameter("@StationID", SqlDbType.Int)); command.Parameters["@StationID"].IsNullable = true;
        // The command is prepared once and reused for every item. Only the parameter values change
        // on each pass.
        command.Prepare();

        foreach (TblImpRawData tblImpRawData in list)
        {
          command.Parameters["@PointID"].Value = tblImpRawData.pointIDField;
          command.Parameters["@MsrDate"].Value = tblImpRawData.msrDateField;
          // A null field is sent as DBNull.Value. The parameters were declared nullable for this.
          if (tblImpRawData.coordIDField != null) { command.Parameters["@CoordID"].Value = tblImpRawData.coordIDField; }
          else { command.Parameters["@CoordID"].Value = DBNull.Value; }
          if (tblImpRawData.targetTypeField != null) { command.Parameters["@TargetType"].Value = tblImpRawData.targetTypeField; }
          else { command.Parameters["@TargetType"].Value = DBNull.Value; }
          if (tblImpRawData.numSatelliteField != null) { command.Parameters["@NumSatellite"].Value = tblImpRawData.numSatelliteField; }
          else { command.Parameters["@NumSatellite"].Value = DBNull.Value; }
          if (tblImpRawData.rmsField != null) { command.Parameters["@RMS"].Value = tblImpRawData.rmsField; }
          else { command.Parameters["@RMS"].Value = DBNull.Value; }
          if (tblImpRawData.epocNumField != null) { command.Parameters["@EpocNum"].Value = tblImpRawData.epocNumField; }
          else { command.Parameters["@EpocNum"].Value = DBNull.Value; }
          if (tblImpRawData.stationIDField != null) { command.Parameters["@StationID"].Value = tblImpRawData.stationIDField; }
          else { command.Parameters["@StationID"].Value = DBNull.Value; }

          // Items are inserted one at a time. An exception stops the loop: earlier items stay
          // inserted with their IDs set, and later items are untouched, subject to any enclosing
          // transaction.
          SqlCeCommandTool.ExecuteNonQuery(command);

          // Read straight after this item's insert on the same connection, before the next item
          // runs. The result becomes the object's ImpRawID.
          tblImpRawData.impRawIDField = DBEngine.GetLastIndentity(dbConnection);

          // The object now matches its stored row.
          tblImpRawData.modifiedField = false;
        }
      }

    }
    /// <summary>
    /// Update record in database
    /// </summary>
    public void UpdateToDB(DBConnection dbConnection)
    {
      // An unmodified object skips the database entirely.
      if (modifiedField)
      {
        using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
        {
          if (dbConnection.Transaction != null) { command.Transaction = dbConnection.Transaction; }
          
          // Every column is rewritten, not only the ones that changed. The row is located by the
          // current ImpRawID.
          command.CommandText = "UPDATE ImpRawData SET PointID = @PointID, MsrDate = @MsrDate, CoordID = @CoordID, TargetType = @TargetType, NumSatellite = @NumSatellite, RMS = @RMS, EpocNum = @EpocNum, StationID = @StationID WHERE ImpRawID = @ImpRawID";
          command.Parameters.Clear();
          command.Parameters.Add(new SqlCeParameter("@ImpRawID", SqlDbType.Int));
          command.Parameters.Add(new SqlCeParameter("@PointID", SqlDbType.Int));
          command.Parameters.Add(new SqlCeParameter("@MsrDate", SqlDbType.DateTime));
          command.Parameters.Add(new SqlCeParameter("@CoordID", SqlDbType.Int)); command.Parameters["@CoordID"].IsNullable = true;
          command.Parameters.Add(new SqlCeParameter("@TargetType", SqlDbType.Int)); command.Parameters["@TargetType"].IsNullable = true;
          command.Parameters.Add(new SqlCeParameter("@NumSatellite", SqlDbType.Int)); command.Parameters["@NumSatellite"].IsNullable = true;
          command.Parameters.Add(new SqlCeParameter("@RMS", SqlDbType.Float)); command.Parameters["@RMS"].IsNullable = true;
          command.Parameters.Add(new SqlCeParameter("@EpocNum", SqlDbType.Int)); command.Parameters["@EpocNum"].IsNullable = true;
          command.Parameters.Add(new SqlCeParameter("@StationID", SqlDbType.Int)); command.Parameters["@StationID"].IsNullable = true;
          command.Prepare();

          command.Parameters["@ImpRawID"].Value = impRawIDField;
          command.Parameters["@PointID"].Value = pointIDField;
          command.Parameters["@MsrDate"].Value = msrDateField;
          if (coordIDField != null) { command.Parameters["@CoordID"].Value = coordIDField; }
          else { command.Parameters["@CoordID"].Value = DBNull.Value; }
          if (targetTypeField != null) { command.Parameters["@TargetType"].Value = targetTypeField; }
          else { command.Parameters["@TargetType"].Value = DBNull.Value; }
          if (numSatelliteField != null) { command.Parameters["@NumSatellite"].Value = numSatelliteField; }
          else { command.Parameters["@NumSatellite"].Value = DBNull.Value; }
          if (rmsField != null) { command.Parameters["@RMS"].Value = rmsField; }
          else { command.Parameters["@RMS"].Value = DBNull.Value; }
          if (epocNumField != null) { command.Parameters["@EpocNum"].Value = epocNumField; }
          else { command.Parameters["@EpocNum"].Value = DBNull.Value; }
          if (stationIDField != null) { command.Parameters["@StationID"].Value = stationIDField; }
          else { command.Parameters["@StationID"].Value = DBNull.Value; }

          // The flag is cleared only when a row matched. With ImpRawID 0, or a row already
          // deleted, zero rows are affected and the object stays modified.
          if (SqlCeCommandTool.ExecuteNonQuery(command) > 0)
          {
            modifiedField = false;
          }
        }
      }
    }

    /// <summary>
    /// Delete record from database
    /// </summary>
    public bool DeleteFromDB(DBConnection dbConnection)
    {
      // The ImpRawID is kept. The object is marked modified whatever the result, since it no
      // longer matches a stored row.
      bool result = DeleteFromDB(dbConnection, impRawIDField);

      modifiedField = true;

      return result;
    }
    /// <summary>
    /// Delete record from database
    /// </summary>
    public static bool DeleteFromDB(DBConnection dbConnection, int impRawID)
    {
      int num = 0;

      // IDs of 0 or below skip the database and return false, as with a never-inserted object
      // whose ImpRawID is 0.
      if (impRawID > 0)
      {
        using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
        {
          if (dbConnection.Transaction != null) { command.Transaction = dbConnection.Transaction; }

          command.CommandText = "DELETE FROM ImpRawData WHERE ImpRawID = " + impRawID.ToString();

          num = SqlCeCommandTool.ExecuteNonQuery(command);
        }
      }

      // True only when at least one row was deleted.
      return num > 0;
    }
    /// <summary>
    /// Delete record from database
    /// </summary>
    public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
    {
      int num = 0;

      using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
      {
        if (dbConnection.Transaction != null) { command.Transaction = dbConnection.Transaction; }

        // A null condition deletes every row in the table. The return value is the number of rows
        // removed.
        if (searchCondition == null) { command.CommandText = "DELETE FROM ImpRawData"; }
        else { command.CommandText = "DELETE FROM ImpRawData WHERE " + searchCondition; }

        num = SqlCeCommandTool.ExecuteNonQuery(command);
      }

      return num;
    }
  }
}
