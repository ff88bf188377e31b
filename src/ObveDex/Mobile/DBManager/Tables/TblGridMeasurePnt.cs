/*
 * Maps one row of the GridMeasurePnt table to an object that tracks its own changes, and offers
 * static and instance routines to read, search, count, insert, update and delete those rows over a
 * DBConnection's SqlCeConnection. Each value setter raises the shared modified flag only when the
 * value really changes. Loading from a reader or a successful insert or update clears that flag,
 * and UpdateToDB does nothing while it is clear. Inserts and updates go through SetupParameters,
 * which declares typed parameters and prepares the command so AddToDB can reuse one command for a
 * whole list. AddToDB insists that each row carries exactly one of TSRawID and GPSRawID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.Common;

namespace ObveDex.Mobile.DBManager.Tables
{
  // ------------------------------------------------------------------------
  // TblGridMeasurePointのクラス
  // ------------------------------------------------------------------------
  internal class TblGridMeasurePnt
  {
    // フィールド
    private bool modifiedField;
    /// <summary>
    /// Key of the parent GridMeasurePnts row; it is written on both insert and update together with
    /// the other columns.
    /// </summary>
    private int gridMeasurePntsIDField;
    /// <summary>
    /// Primary key of this row: 0 until ReadFromDB or AddToDB fills it, and the instance
    /// DeleteFromDB acts only when it is above 0.
    /// </summary>
    private int gridMeasurePntIDField;
    /// <summary>
    /// TSRawID and GPSRawID are nullable references, and AddToDB requires exactly one of the two to
    /// have a value.
    /// </summary>
    private int? tSRawIDField;
    private int? gPSRawIDField;
    private string noteField;

    // ------------------
    // コンストラクタ
    public TblGridMeasurePnt()
    {
      // A fresh object starts marked modified because nothing of it has been stored yet;
      // ReadFromDB and a successful AddToDB clear the flag.
      modifiedField = true;

      gridMeasurePntsIDField = 0;
      gridMeasurePntIDField = 0;
      tSRawIDField = null;
      gPSRawIDField = null;
      // Note starts as an empty string, not null.
      noteField = string.Empty;
    }

    /// <summary>
    /// 更新済みかどうか
    /// </summary>
    public bool Modified
    {
      get
      {
        return modifiedField;
      }
      set
      {
        modifiedField = value;
      }
    }

    /// <summary>
    /// GridMeasurePntsのID
    /// </summary>
    public int GridMeasurePntsID
    {
      get
      {
        return gridMeasurePntsIDField;
      }
      set
      {
        // Assigning the value already held leaves the modified flag untouched, so setting a loaded
        // value again does not force an UPDATE; the other value setters follow the same rule.
        if (gridMeasurePntsIDField != value)
        {
          gridMeasurePntsIDField = value;
          this.modifiedField = true;
        }
      }
    }

    /// <summary>
    /// GridMeasurePointのID
    /// </summary>
    public int GridMeasurePntID
    {
      get
      {
        return gridMeasurePntIDField;
      }
      // The setter is internal, so the key is normally set only by loading or by AddToDB from the
      // identity value.
      internal set
      {
        if (gridMeasurePntIDField != value)
        {
          gridMeasurePntIDField = value;
          this.modifiedField = true;
        }
      }
    }

    /// <summary>
    /// TSRawののID
    /// </summary>
    public int? TSRawID
    {
      get
      {
        return tSRawIDField;
      }
      set
      {
        if (tSRawIDField != value)
        {
          tSRawIDField = value;
          this.modifiedField = true;
        }
      }
    }

    /// <summary>
    /// GPSRawのID
    /// </summary>
    public int? GPSRawID
    {
      get
      {
        return gPSRawIDField;
      }
      set
      {
        if (gPSRawIDField != value)
        {
          gPSRawIDField = value;
          this.modifiedField = true;
        }
      }
    }

    /// <summary>
    /// メモ
    /// </summary>
    public string Note
    {
      get
      {
        return noteField;
      }
      set
      {
        if (noteField != value)
        {
          noteField = value;
          this.modifiedField = true;
        }
      }
    }

    /// <summary>
    /// 指定したIDの一点観測データを読み込む
    /// </summary>
    /// <param name="dbConnection"> DBConnection Class</param>
    /// <param name="gridMeasurePntID"> 主キー </param>
    /// <returns> 読込に成功 : 一点観測データ; 読込に失敗　or データがない : null </returns>
    public static TblGridMeasurePnt ReadFromDB(DBConnection dbConnection, int gridMeasurePntID)
    {
      // A null connection or a key of 0 or less returns null without a query, the same result as
      // when no row matches.
      if (dbConnection != null && gridMeasurePntID > 0)
      {
        TblGridMeasurePnt tblGridMeasurePnt = null;

        using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
        {
          SqlTool.SetTransaction(dbConnection, sqlCommand);

          // For key 5 the text becomes "SELECT * FROM GridMeasurePnt WHERE GridMeasurePntID = 5".
          sqlCommand.CommandText = "SELECT * FROM GridMeasurePnt WHERE GridMeasurePntID = " + gridMeasurePntID.ToString();
          using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand))
          {
            // Only the first row is read, since the key selects a single row.
            if (reader.Read())
            {
              tblGridMeasurePnt = new TblGridMeasurePnt();
              tblGridMeasurePnt.ReadFromDB(reader);
            }
          }
        }

        return tblGridMeasurePnt;
      }

      return null;
    }

    internal void ReadFromDB(SqlCeDataReader reader)
    {
      // Clears the flag first and writes the backing fields directly, so the load itself never
      // marks the object as changed.
      modifiedField = false;

      gridMeasurePntsIDField = SqlTool.GetInt(reader, "GridMeasurePntsID");
      gridMeasurePntIDField = SqlTool.GetInt(reader, "GridMeasurePntID");
      // TSRawID and GPSRawID are read through GetIntNull because they are held here as nullable
      // int? fields.
      tSRawIDField = SqlTool.GetIntNull(reader, "TSRawID");
      gPSRawIDField = SqlTool.GetIntNull(reader, "GPSRawID");
      noteField = SqlTool.GetString(reader, "Note");
    }

    /// <summary>
    /// 指定した検索条件、ソート順の一点観測データを読み込む
    /// </summary>
    /// <param name="dbConnection"> DBConnection Class</param>
    /// <param name="searchCondition"> 検索条件 </param>
    /// <param name="orderCondition"> ソート順 </param>
    /// <returns> 読込に成功 : 一点観測データのリスト; 読込に失敗 or データがない : null </returns>
    public static List<TblGridMeasurePnt> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
    {
      if (dbConnection != null)
      {
        // The list is created only when the first row arrives, so a search with no match returns
        // null rather than an empty list, and callers must check for null.
        List<TblGridMeasurePnt> tblGridMeasurePnt = null;

        using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
        {
          SqlTool.SetTransaction(dbConnection, sqlCommand);

          sqlCommand.CommandText = "SELECT * FROM GridMeasurePnt";
          // The caller's condition and sort text are handed unchanged to
          // SqlTool.AddSearchCondition to be joined onto the base SELECT.
          sqlCommand.CommandText = SqlTool.AddSearchCondition(sqlCommand.CommandText, searchCondition, orderCondition);
          using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand))
          {
            while (reader.Read())
            {
              TblGridMeasurePnt temp = new TblGridMeasurePnt();
              temp.ReadFromDB(reader);

              if (tblGridMeasurePnt == null)
              {
                tblGridMeasurePnt = new List<TblGridMeasurePnt>();
              }

              tblGridMeasurePnt.Add(temp);
            }
          }
        }


        return tblGridMeasurePnt;
      }

      return null;
    }

    /// <summary>
    /// 指定した検索条件で一点観測データの数を数える
    /// </summary>
    /// <param name="dbConnection"> DBConnection Class</param>
    /// <param name="searchCondition"> 検索条件 </param>
    /// <returns> 件数 </returns>
    public static int Count(DBConnection dbConnection, string searchCondition)
    {
      // Stays 0 when the connection is null, so a result of 0 can mean either no rows or no query.
      int count = 0;

      if (dbConnection != null)
      {
        using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
        {
          SqlTool.SetTransaction(dbConnection, sqlCommand);

          sqlCommand.CommandText = "SELECT COUNT(*) FROM GridMeasurePnt";
          sqlCommand.CommandText = SqlTool.AddSearchCondition(sqlCommand.CommandText, searchCondition, null);
          // COUNT(*) comes back as a single scalar that is cast directly to int.
          count = (int)sqlCommand.ExecuteScalar();
        }
      }

      return count;
    }

    /// <summary>
    /// 指定したリストの一点観測データをDBに追加する
    /// </summary>
    /// <param name="dbConnection"> DBConnection Class</param>
    /// <param name="list"> 一点観測データのリスト </param>
    /// <returns> 成功 : true; 失敗 : false </returns>
    public static bool AddToDB(DBConnection dbConnection, List<TblGridMeasurePnt> list)
    {
      // A null connection or list returns false; an empty list runs no INSERT yet still returns
      // true.
      if (dbConnection != null && list != null)
      {
        using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
        {
          // GridMeasurePntID is left out of the column list because the database assigns it; it is
          // read back after each insert.
          string commandText = "INSERT INTO GridMeasurePnt (GridMeasurePntsID, TSRawID, GPSRawID, Note) VALUES (@GridMeasurePntsID, @TSRawID, @GPSRawID, @Note)";
          // The command is prepared once here and then reused for every item in the list, with
          // only the parameter values rebound.
          if (SetupParameters(dbConnection, sqlCommand, commandText, false))
          {
            foreach (TblGridMeasurePnt item in list)
            {
              bool hasTSRawID = item.tSRawIDField.HasValue;
              bool hasGPSRawID = item.gPSRawIDField.HasValue;
              // Each row must reference exactly one raw source: TSRawID 12 with GPSRawID null
              // passes, while both set or both null throws. The throw leaves earlier items in the
              // list already inserted and keyed.
              if (hasTSRawID == hasGPSRawID)
              {
                throw new ArgumentOutOfRangeException();
              }

              SqlTool.SetObject(sqlCommand, "@GridMeasurePntsID", item.gridMeasurePntsIDField);
              SqlTool.SetIntNull(sqlCommand, "@TSRawID", item.tSRawIDField);
              SqlTool.SetIntNull(sqlCommand, "@GPSRawID", item.gPSRawIDField);
              SqlTool.SetObject(sqlCommand, "@Note", item.noteField);

              SqlCeCommandTool.ExecuteNonQuery(sqlCommand);
              // Takes the identity reported by DBEngine.GetLastIndentity for this connection, so
              // it has to follow this item's ExecuteNonQuery before the next insert runs.
              item.gridMeasurePntIDField = DBEngine.GetLastIndentity(dbConnection);

              // The item now matches its stored row, so its flag is cleared.
              item.modifiedField = false;
            }
          }
        }

        return true;
      }

      return false;
    }

    private static bool SetupParameters(DBConnection dbConnection, SqlCeCommand sqlCommand, string commandText, bool isUpdate)
    {
      // When any input is missing, the method returns false and leaves the command untouched;
      // AddToDB then skips its loop but still returns true.
      if (dbConnection != null && sqlCommand != null && !string.IsNullOrEmpty(commandText))
      {
        SqlTool.SetTransaction(dbConnection, sqlCommand);
        sqlCommand.CommandText = commandText;

        // Clearing first lets the method be called on a command that already holds parameters.
        sqlCommand.Parameters.Clear();

        // Only UPDATE needs the key parameter, for its WHERE clause; INSERT lets the database
        // generate the key.
        if (isUpdate)
        {
          sqlCommand.Parameters.Add(new SqlCeParameter("@GridMeasurePntID", SqlDbType.Int));
        }

        sqlCommand.Parameters.Add(new SqlCeParameter("@GridMeasurePntsID", SqlDbType.Int));
        sqlCommand.Parameters.Add(new SqlCeParameter("@TSRawID", SqlDbType.Int));
        // The two raw-ID parameters are marked nullable so a null can be bound when a row has only
        // one of them.
        sqlCommand.Parameters["@TSRawID"].IsNullable = true;
        sqlCommand.Parameters.Add(new SqlCeParameter("@GPSRawID", SqlDbType.Int));
        sqlCommand.Parameters["@GPSRawID"].IsNullable = true;
        sqlCommand.Parameters.Add(new SqlCeParameter("@Note", SqlDbType.NVarChar, 255));

        // Prepare comes after every parameter is declared, so that later executions change only
        // the values.
        sqlCommand.Prepare();

        return true;
      }

      return false;
    }

    /// <summary>
    /// 指定したIDの一点観測データを削除する
    /// </summary>
    /// <param name="dbConnection"> DBConnection Class</param>
    /// <param name="gridMeasurePntID"> 主キー </param>
    /// <returns> 成功 : true; 失敗 : false </returns>
    public static bool DeleteFromDB(DBConnection dbConnection, int gridMeasurePntID)
    {
      int count = 0;

      if (dbConnection != null && gridMeasurePntID > 0)
      {
        using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
        {
          SqlTool.SetTransaction(dbConnection, sqlCommand);

          // Builds, for example, "DELETE FROM GridMeasurePnt WHERE GridMeasurePntID = 9".
          sqlCommand.CommandText = "DELETE FROM GridMeasurePnt WHERE GridMeasurePntID = " + gridMeasurePntID.ToString();
          count = SqlCeCommandTool.ExecuteNonQuery(sqlCommand);
        }
      }

      // Returns false both for invalid input and for a key that matched no row.
      return (count > 0);
    }

    /// <summary>
    /// 指定した検索条件で一点観測データを削除する
    /// </summary>
    /// <param name="dbConnection"> DBConnection Class</param>
    /// <param name="searchCondition"> 検索条件 </param>
    /// <returns> 削除件数 </returns>
    public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
    {
      int count = 0;

      if (dbConnection != null)
      {
        using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
        {
          SqlTool.SetTransaction(dbConnection, sqlCommand);

          sqlCommand.CommandText = "DELETE FROM GridMeasurePnt";
          sqlCommand.CommandText = SqlTool.AddSearchCondition(sqlCommand.CommandText, searchCondition, null);
          // Returns the number of rows the DELETE removed, or 0 when the connection is null.
          count = SqlCeCommandTool.ExecuteNonQuery(sqlCommand);
        }
      }

      return count;
    }

    /// <summary>
    /// 指定した検索条件の一点観測データの主キーのリストを取得する
    /// </summary>
    /// <param name="dbConnection"> DBConnection Class</param>
    /// <param name="searchCondition"> 検索条件 </param>
    /// <param name="desc"> ソート順 : 降順なら true; 昇順なら false </param>
    /// <returns> 主キーのリスト（降順なら降順で返す） </returns>
    public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
    {
      if (dbConnection != null)
      {
        List<int> primarykeyList = null;

        using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
        {
          SqlTool.SetTransaction(dbConnection, sqlCommand);

          sqlCommand.CommandText = "SELECT GridMeasurePntID FROM GridMeasurePnt";
          // No sort text goes to the helper because ORDER BY is appended here; with desc true the
          // command ends in "ORDER BY GridMeasurePntID DESC".
          sqlCommand.CommandText = SqlTool.AddSearchCondition(sqlCommand.CommandText, searchCondition, null);
          sqlCommand.CommandText += " ORDER BY GridMeasurePntID";

          if (desc)
          {
            sqlCommand.CommandText += " DESC";
          }

          using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand))
          {
            while (reader.Read())
            {
              // As in SearchDB, no matching keys gives null, not an empty list.
              if (primarykeyList == null)
              {
                primarykeyList = new List<int>();
              }

              // Column 0 is the only selected column and is read as an int.
              primarykeyList.Add((int)reader[0]);
            }
          }
        }


        return primarykeyList;
      }

      return null;
    }

    /// <summary>
    /// 一点観測データをDBに追加する
    /// </summary>
    /// <param name="dbConnection"> DBConnection Class</param>
    /// <returns> 成功 : true; 失敗 : false </returns>
    public bool AddToDB(DBConnection dbConnection)
    {
      if (dbConnection != null)
      {
        // Wraps this object in a one-item list so the single insert follows the list path,
        // including the TSRawID/GPSRawID check and the key readback.
        List<TblGridMeasurePnt> list = new List<TblGridMeasurePnt>(1);
        list.Add(this);

        return AddToDB(dbConnection, list);
      }

      return false;
    }

    /// <summary>
    /// 一点観測データをDBに更新する
    /// </summary>
    /// <param name="dbConnection"> DBConnection Class</param>
    /// <returns> 成功 : true; 失敗 : false </returns>
    public bool UpdateToDB(DBConnection dbConnection)
    {
      // An unmodified object returns false without a query, so false can mean either nothing to
      // save or no row updated.
      if (dbConnection != null && this.modifiedField)
      {
        using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
        {
          string commandText = "UPDATE GridMeasurePnt SET GridMeasurePntsID = @GridMeasurePntsID, TSRawID = @TSRawID, GPSRawID = @GPSRawID, Note = @Note WHERE GridMeasurePntID = @GridMeasurePntID";
          // The true flag adds @GridMeasurePntID for the WHERE clause.
          SetupParameters(dbConnection, sqlCommand, commandText, true);

          SqlTool.SetObject(sqlCommand, "@GridMeasurePntID", this.gridMeasurePntIDField);
          SqlTool.SetObject(sqlCommand, "@GridMeasurePntsID", this.gridMeasurePntsIDField);
          SqlTool.SetIntNull(sqlCommand, "@TSRawID", this.tSRawIDField);
          SqlTool.SetIntNull(sqlCommand, "@GPSRawID", this.gPSRawIDField);
          SqlTool.SetObject(sqlCommand, "@Note", this.noteField);

          int updateCount = SqlCeCommandTool.ExecuteNonQuery(sqlCommand);
          // The flag is cleared only when a row was actually updated; if the key matches no row,
          // the object stays modified.
          if (updateCount > 0)
          {
            modifiedField = false;
          }

          return (updateCount > 0);
        }
      }

      return false;
    }

    /// <summary>
    /// 一点観測データをDBから削除する
    /// </summary>
    /// <param name="dbConnection"> DBConnection Class</param>
    /// <returns> 成功 : true; 失敗 : false </returns>
    public bool DeleteFromDB(DBConnection dbConnection)
    {
      if (dbConnection != null && this.gridMeasurePntIDField > 0)
      {
        bool result = DeleteFromDB(dbConnection, this.gridMeasurePntIDField);
        // After the delete, the object is marked modified again because its values no longer match
        // a stored row; its key field is kept.
        this.modifiedField = true;

        return result;
      }

      return false;
    }
  }
}
