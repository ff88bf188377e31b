/*
 * Maps rows of the GridMeasurePnts table, each a multi-point measurement record with a grid type,
 * start and end times, angle and distance intervals, a name and a note, to objects that track
 * their own changes. It offers static and instance routines to read, search, count, insert, update
 * and delete those rows. Value setters raise the shared modified flag only on a real change.
 * ReadFromDB and a successful insert or update clear that flag, and UpdateToDB skips its work
 * while the flag is clear. Inserts and updates bind their values through SetupParameters, which
 * declares typed parameters and prepares one command for reuse. Angle and Distance columns go
 * through SqlTool helpers, while the remaining columns are read by direct casts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.Common;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DBManager.Tables
{
  // ------------------------------------------------------------------------
  // TblGridMeasurePnts
  // ------------------------------------------------------------------------
  internal class TblGridMeasurePnts
  {
    // フィールド
    private bool modifiedField;
    /// <summary>
    /// Primary key: 0 until the object is loaded or inserted. UpdateToDB and the instance
    /// DeleteFromDB refuse to act while it is 0 or less.
    /// </summary>
    private int gridMeasurePntsIDField;
    /// <summary>
    /// GridType defaults to -1, both here and in the constructor, and that value is inserted as it
    /// is if never set.
    /// </summary>
    private int gridTypeField = -1;
    private DateTime dateTimeStartField;
    private DateTime dateTimeEndField;
    /// <summary>
    /// The interval fields default to Angle.DataEmpty and Distance.DataEmpty rather than zero, and
    /// are written through SqlTool.SetAngle and SetDistance.
    /// </summary>
    private Angle intervalVerticalAngleField = Angle.DataEmpty;
    private Angle intervalHorizontalAngleField = Angle.DataEmpty;
    private Distance intervalVerticalDistanceField = Distance.DataEmpty;
    private Distance intervalHorizontalDistanceField = Distance.DataEmpty;
    private string nameField;
    private string noteField;

    // ------------------
    // コンストラクタ
    public TblGridMeasurePnts()
    {
      // New objects start modified; ReadFromDB and a successful insert clear the flag.
      modifiedField = true;

      gridMeasurePntsIDField = 0;
      gridTypeField = -1;
      nameField = string.Empty;
      noteField = string.Empty;
      // Start and end times default to DateTime.MinValue and are inserted as they are if left
      // unset.
      dateTimeStartField = DateTime.MinValue;
      dateTimeEndField = DateTime.MinValue;
      intervalVerticalAngleField = Angle.DataEmpty;
      intervalHorizontalAngleField = Angle.DataEmpty;
      intervalVerticalDistanceField = Distance.DataEmpty;
      intervalHorizontalDistanceField = Distance.DataEmpty;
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
      // The setter is internal, so the key normally comes from ReadFromDB or from the identity
      // read back in AddToDB.
      internal set
      {
        if (gridMeasurePntsIDField != value)
        {
          gridMeasurePntsIDField = value;
          this.modifiedField = true;
        }
      }
    }

    /// <summary>
    /// GridMeasurePointsの格子のタイプ
    /// </summary>
    public int GridType
    {
      get
      {
        return gridTypeField;
      }
      set
      {
        // An assignment that doesn't change the value leaves the modified flag alone; every value
        // setter in the class follows this rule.
        if(gridTypeField != value)
        {
          gridTypeField = value;
          this.modifiedField = true;
        }
      }
    }

    /// <summary>
    /// 多点観測開始日時
    /// </summary>
    public DateTime DateTimeStart
    {
      get
      {
        return dateTimeStartField;
      }
      set
      {
        if (dateTimeStartField != value)
        {
          dateTimeStartField = value;
          this.modifiedField = true;
        }
      }
    }

    /// <summary>
    /// 多点観測終了日時
    /// </summary>
    public DateTime DateTimeEnd
    {
      get
      {
        return dateTimeEndField;
      }
      set
      {
        if (dateTimeEndField != value)
        {
          dateTimeEndField = value;
          this.modifiedField = true;
        }
      }
    }

    /// <summary>
    /// 鉛直角の間隔
    /// </summary>
    public Angle IntervalVerticalAngle
    {
      get
      {
        return intervalVerticalAngleField;
      }
      set
      {
        // Compares with != on Angle values, so whether an equal but distinct value counts as a
        // change depends on how Angle defines equality; the Distance setters behave the same way.
        if(intervalVerticalAngleField != value)
        {
          intervalVerticalAngleField = value;
          this.modifiedField = true;
        }
      }
    }

    /// <summary>
    /// 水平角の間隔
    /// </summary>
    public Angle IntervalHorizontalAngle
    {
      get
      {
        return intervalHorizontalAngleField;
      }
      set
      {
        if (intervalHorizontalAngleField != value)
        {
          intervalHorizontalAngleField = value;
          this.modifiedField = true;
        }
      }
    }

    /// <summary>
    /// 鉛直方向の距離の間隔
    /// </summary>
    public Distance IntervalVerticalDistance
    {
      get
      {
        return intervalVerticalDistanceField;
      }
      set
      {
        if (intervalVerticalDistanceField != value)
        {
          intervalVerticalDistanceField = value;
          this.modifiedField = true;
        }
      }
    }

    /// <summary>
    /// 水平方向の距離の間隔
    /// </summary>
    public Distance IntervalHorizontalDistance
    {
      get
      {
        return intervalHorizontalDistanceField;
      }
      set
      {
        if (intervalHorizontalDistanceField != value)
        {
          intervalHorizontalDistanceField = value;
          this.modifiedField = true;
        }
      }
    }

    /// <summary>
    /// 名称
    /// </summary>
    public string Name
    {
      get
      {
        return nameField;
      }
      set
      {
        if (nameField != value)
        {
          nameField = value;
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
    /// 指定したIDの多点観測データを読み込む
    /// </summary>
    /// <param name="dbConnection"> DBConnection Class</param>
    /// <param name="gridMeasurePntsID"> 主キー </param>
    /// <returns> 読込に成功 : 多点観測データ; 読込に失敗　or データがない : null </returns>
    public static TblGridMeasurePnts ReadFromDB(DBConnection dbConnection, int gridMeasurePntsID)
    {
      // A key of 0 or less, or a null connection, returns null with no query.
      if (dbConnection != null && gridMeasurePntsID > 0)
      {
        TblGridMeasurePnts tblGridMeasurePnts = null;

        using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
        {
          SqlTool.SetTransaction(dbConnection, sqlCommand);

          // For key 3 the text is "SELECT * FROM GridMeasurePnts WHERE GridMeasurePntsID = 3", and
          // only the first row read is used.
          sqlCommand.CommandText = "SELECT * FROM GridMeasurePnts WHERE GridMeasurePntsID = " + gridMeasurePntsID.ToString();
          using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand))
          {
            if (reader.Read())
            {
              tblGridMeasurePnts = new TblGridMeasurePnts();
              tblGridMeasurePnts.ReadFromDB(reader);
            }
          }
        }

        return tblGridMeasurePnts;
      }

      return null;
    }

    internal void ReadFromDB(SqlCeDataReader reader)
    {
      // Clears the flag and fills the backing fields directly so that loading does not count as a
      // change.
      modifiedField = false;

      // Direct casts require these columns to hold non-null values of the cast type; a DBNull here
      // makes the cast throw.
      gridMeasurePntsIDField = (int)reader["GridMeasurePntsID"];
      gridTypeField = (int)reader["GridType"];
      dateTimeStartField = (System.DateTime)reader["DateTimeStart"];
      dateTimeEndField = (System.DateTime)reader["DateTimeEnd"];
      // The interval columns go through SqlTool.GetAngle and GetDistance instead of casts.
      intervalVerticalAngleField = SqlTool.GetAngle(reader, "IntervalVerticalAngle");
      intervalHorizontalAngleField = SqlTool.GetAngle(reader, "IntervalHorizontalAngle");
      intervalVerticalDistanceField = SqlTool.GetDistance(reader, "IntervalVerticalDistance");
      intervalHorizontalDistanceField = SqlTool.GetDistance(reader, "IntervalHorizontalDistance");
      nameField = (string)reader["Name"];
      noteField = (string)reader["Note"];
    }

    /// <summary>
    /// 指定した検索条件、ソート順の多点観測データを読み込む
    /// </summary>
    /// <param name="dbConnection"> DBConnection Class</param>
    /// <param name="searchCondition"> 検索条件 </param>
    /// <param name="orderCondition"> ソート順 </param>
    /// <returns> 読込に成功 : 多点観測データのリスト; 読込に失敗 or データがない : null </returns>
    public static List<TblGridMeasurePnts> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
    {
      if (dbConnection != null)
      {
        // The list is created only on the first row, so a search with no match returns null
        // instead of an empty list.
        List<TblGridMeasurePnts> tblGridMeasurePnts = null;

        using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
        {
          SqlTool.SetTransaction(dbConnection, sqlCommand);

          sqlCommand.CommandText = "SELECT * FROM GridMeasurePnts";
          // The condition and sort text pass unchanged to SqlTool.AddSearchCondition, which joins
          // them onto the SELECT.
          sqlCommand.CommandText = SqlTool.AddSearchCondition(sqlCommand.CommandText, searchCondition, orderCondition);
          using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand))
          {
            while (reader.Read())
            {
              TblGridMeasurePnts temp = new TblGridMeasurePnts();
              temp.ReadFromDB(reader);

              if (tblGridMeasurePnts == null)
              {
                tblGridMeasurePnts = new List<TblGridMeasurePnts>();
              }

              tblGridMeasurePnts.Add(temp);
            }
          }
        }

        return tblGridMeasurePnts;
      }

      return null;
    }

    /// <summary>
    /// 指定した検索条件で多点観測データの数を数える
    /// </summary>
    /// <param name="dbConnection"> DBConnection Class</param>
    /// <param name="searchCondition"> 検索条件 </param>
    /// <returns> 件数 </returns>
    public static int Count(DBConnection dbConnection, string searchCondition)
    {
      // Stays 0 when the connection is null, so 0 also covers the case where no query ran.
      int count = 0;

      if (dbConnection != null)
      {
        using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
        {
          SqlTool.SetTransaction(dbConnection, sqlCommand);

          sqlCommand.CommandText = "SELECT COUNT(*) FROM GridMeasurePnts";
          sqlCommand.CommandText = SqlTool.AddSearchCondition(sqlCommand.CommandText, searchCondition, null);
          // COUNT(*) is read as a scalar and cast to int.
          count = (int)sqlCommand.ExecuteScalar();
        }
      }

      return count;
    }

    /// <summary>
    /// 指定したリストの多点観測データをDBに追加する
    /// </summary>
    /// <param name="dbConnection"> DBConnection Class</param>
    /// <param name="list"> 多点観測データのリスト </param>
    /// <returns> 成功 : true; 失敗 : false </returns>
    public static bool AddToDB(DBConnection dbConnection, List<TblGridMeasurePnts> list)
    {
      // A null connection or list returns false; an empty list prepares the command, inserts
      // nothing and returns true.
      if (dbConnection != null && list != null)
      {
        using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
        {
          // GridMeasurePntsID is not inserted because the database assigns it; it is read back for
          // each item.
          string commandText = "INSERT INTO GridMeasurePnts (GridType, DateTimeStart, DateTimeEnd, IntervalVerticalAngle, IntervalHorizontalAngle, IntervalVerticalDistance, IntervalHorizontalDistance, Name, Note) VALUES (@GridType, @DateTimeStart, @DateTimeEnd, @IntervalVerticalAngle, @IntervalHorizontalAngle, @IntervalVerticalDistance, @IntervalHorizontalDistance, @Name, @Note)";
          // One prepared command serves the whole list, and only the parameter values change per
          // item.
          if (SetupParameters(dbConnection, sqlCommand, commandText, false))
          {
            foreach (TblGridMeasurePnts item in list)
            {
              // No field is checked before the insert, so defaults such as GridType -1 and
              // DateTime.MinValue are stored if left unset.
              SqlTool.SetObject(sqlCommand, "@GridType", item.gridTypeField);
              SqlTool.SetObject(sqlCommand, "@DateTimeStart", item.dateTimeStartField);
              SqlTool.SetObject(sqlCommand, "@DateTimeEnd", item.dateTimeEndField);
              SqlTool.SetAngle(sqlCommand, "@IntervalVerticalAngle", item.intervalVerticalAngleField);
              SqlTool.SetAngle(sqlCommand, "@IntervalHorizontalAngle", item.intervalHorizontalAngleField);
              SqlTool.SetDistance(sqlCommand, "@IntervalVerticalDistance", item.intervalVerticalDistanceField);
              SqlTool.SetDistance(sqlCommand, "@IntervalHorizontalDistance", item.intervalHorizontalDistanceField);
              SqlTool.SetObject(sqlCommand, "@Name", item.nameField);
              SqlTool.SetObject(sqlCommand, "@Note", item.noteField);

              SqlCeCommandTool.ExecuteNonQuery(sqlCommand);
              // Takes the identity reported by DBEngine.GetLastIndentity, so this has to run right
              // after this item's INSERT on the same connection to get this item's key.
              item.gridMeasurePntsIDField = DBEngine.GetLastIndentity(dbConnection);
              // The item now matches its stored row, so its modified flag is cleared.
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
      // AddToDB then inserts nothing but still returns true.
      if (dbConnection != null && sqlCommand != null && !string.IsNullOrEmpty(commandText))
      {
        SqlTool.SetTransaction(dbConnection, sqlCommand);
        sqlCommand.CommandText = commandText;

        // Clearing first makes a repeated setup on one command start from an empty parameter set.
        sqlCommand.Parameters.Clear();

        // UPDATE needs the key parameter for its WHERE clause; INSERT does not.
        if (isUpdate)
        {
          sqlCommand.Parameters.Add(new SqlCeParameter("@GridMeasurePntsID", SqlDbType.Int));
        }

        sqlCommand.Parameters.Add(new SqlCeParameter("@GridType", SqlDbType.Int));
        sqlCommand.Parameters.Add(new SqlCeParameter("@DateTimeStart", SqlDbType.DateTime));
        sqlCommand.Parameters.Add(new SqlCeParameter("@DateTimeEnd", SqlDbType.DateTime));
        sqlCommand.Parameters.Add(new SqlCeParameter("@IntervalVerticalAngle", SqlDbType.Float));
        // The four interval parameters are Float and marked nullable so a database null can be
        // bound for them.
        sqlCommand.Parameters["@IntervalVerticalAngle"].IsNullable = true;
        sqlCommand.Parameters.Add(new SqlCeParameter("@IntervalHorizontalAngle", SqlDbType.Float));
        sqlCommand.Parameters["@IntervalHorizontalAngle"].IsNullable = true;
        sqlCommand.Parameters.Add(new SqlCeParameter("@IntervalVerticalDistance", SqlDbType.Float));
        sqlCommand.Parameters["@IntervalVerticalDistance"].IsNullable = true;
        sqlCommand.Parameters.Add(new SqlCeParameter("@IntervalHorizontalDistance", SqlDbType.Float));
        sqlCommand.Parameters["@IntervalHorizontalDistance"].IsNullable = true;
        // Name and Note are both declared as NVarChar of length 255.
        sqlCommand.Parameters.Add(new SqlCeParameter("@Name", SqlDbType.NVarChar, 255));
        sqlCommand.Parameters.Add(new SqlCeParameter("@Note", SqlDbType.NVarChar, 255));

        // Prepare comes last, after every parameter has been declared.
        sqlCommand.Prepare();

        return true;
      }

      return false;
    }

    /// <summary>
    /// 指定したオブジェクトの多点観測データをDBに追加する
    /// </summary>
    /// <param name="dbConnection"> DBConnection Class</param>
    /// <param name="input"> 多点観測データオブジェクト </param>
    /// <returns> 成功 : true; 失敗 : false </returns>
    public static bool AddToDB(DBConnection dbConnection, TblGridMeasurePnts input)
    {
      if (dbConnection != null)
      {
        // Wraps the single object in a one-item list so it follows the list insert path and gets
        // its key set.
        List<TblGridMeasurePnts> list = new List<TblGridMeasurePnts>(1);
        list.Add(input);

        return AddToDB(dbConnection, list);
      }

      return false;
    }

    /// <summary>
    /// 指定したIDの多点観測データを削除する
    /// </summary>
    /// <param name="dbConnection"> DBConnection Class</param>
    /// <param name="gridMeasurePntsID"> 主キー </param>
    /// <returns> 成功 : true; 失敗 : false </returns>
    public static bool DeleteFromDB(DBConnection dbConnection, int gridMeasurePntsID)
    {
      int count = 0;

      if (dbConnection != null && gridMeasurePntsID > 0)
      {
        // Builds condition text such as "GridMeasurePntsID = 7" and reuses the condition-based
        // delete; the result is true when at least one row was removed.
        string searchCondition = "GridMeasurePntsID = " + gridMeasurePntsID.ToString();

        count = DeleteFromDB(dbConnection, searchCondition);
      }

      return (count > 0);
    }

    /// <summary>
    /// 指定した検索条件で多点観測データを削除する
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

          sqlCommand.CommandText = "DELETE FROM GridMeasurePnts";
          // The caller's condition is joined onto the DELETE by SqlTool.AddSearchCondition, with
          // no sort text.
          sqlCommand.CommandText = SqlTool.AddSearchCondition(sqlCommand.CommandText, searchCondition, null);
          // Returns the number of rows removed, or 0 when the connection is null.
          count = SqlCeCommandTool.ExecuteNonQuery(sqlCommand);
        }
      }

      return count;
    }

    /// <summary>
    /// 指定した検索条件の多点観測データの主キーのリストを取得する
    /// </summary>
    /// <param name="dbConnection"> DBConnection Class</param>
    /// <param name="searchCondition"> 検索条件 </param>
    /// <param name="desc"> ソート順 : 降順なら true; 昇順なら false </param>
    /// <returns> 主キーのリスト（降順なら降順で返す） </returns>
    public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
    {
      // Stays null when no key matches, so callers must handle null rather than an empty list.
      List<int> primarykeyList = null;

      using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
      {
        SqlTool.SetTransaction(dbConnection, sqlCommand);

        sqlCommand.CommandText = "SELECT GridMeasurePntsID FROM GridMeasurePnts";
        // The key column is passed as the sort text, and " DESC" is appended to the end of the
        // resulting command when a descending list is asked for.
        sqlCommand.CommandText = SqlTool.AddSearchCondition(sqlCommand.CommandText, searchCondition, "GridMeasurePntsID");

        if (desc)
        {
          sqlCommand.CommandText += " DESC";
        }

        using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand))
        {
          while (reader.Read())
          {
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

    /// <summary>
    /// 多点観測データをDBに追加する
    /// </summary>
    /// <param name="dbConnection"> DBConnection Class</param>
    /// <returns> 成功 : true; 失敗 : false </returns>
    public bool AddToDB(DBConnection dbConnection)
    {
      // Returns false on a null connection; otherwise it delegates to the static single-object
      // AddToDB with this instance.
      return (dbConnection != null) && AddToDB(dbConnection, this);
    }

    /// <summary>
    /// 多点観測データをDBに更新する
    /// </summary>
    /// <param name="dbConnection"> DBConnection Class</param>
    /// <returns> 成功 : true; 失敗 : false </returns>
    public bool UpdateToDB(DBConnection dbConnection)
    {
      // An unmodified object returns false without a query.
      if (dbConnection != null && this.modifiedField)
      {
        // An object not yet inserted, with a key of 0 or less, cannot be updated and returns
        // false.
        if(gridMeasurePntsIDField <= 0)
        {
          return false;
        }

        using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
        {
          string commandText = "UPDATE GridMeasurePnts SET GridType = @GridType, DateTimeStart = @DateTimeStart, DateTimeEnd = @DateTimeEnd, IntervalVerticalAngle = @IntervalVerticalAngle, IntervalHorizontalAngle = @IntervalHorizontalAngle, IntervalVerticalDistance = @IntervalVerticalDistance, IntervalHorizontalDistance = @IntervalHorizontalDistance, Name = @Name, Note = @Note WHERE GridMeasurePntsID = @GridMeasurePntsID";
          // The true flag declares @GridMeasurePntsID for the WHERE clause.
          SetupParameters(dbConnection, sqlCommand, commandText, true);

          SqlTool.SetObject(sqlCommand, "@GridMeasurePntsID", this.gridMeasurePntsIDField);
          SqlTool.SetObject(sqlCommand, "@GridType", this.gridTypeField);
          SqlTool.SetObject(sqlCommand, "@DateTimeStart", this.dateTimeStartField);
          SqlTool.SetObject(sqlCommand, "@DateTimeEnd", this.dateTimeEndField);
          SqlTool.SetAngle(sqlCommand, "@IntervalVerticalAngle", this.intervalVerticalAngleField);
          SqlTool.SetAngle(sqlCommand, "@IntervalHorizontalAngle", this.intervalHorizontalAngleField);
          SqlTool.SetDistance(sqlCommand, "@IntervalVerticalDistance", this.intervalVerticalDistanceField);
          SqlTool.SetDistance(sqlCommand, "@IntervalHorizontalDistance", this.IntervalHorizontalDistance);
          SqlTool.SetObject(sqlCommand, "@Name", this.nameField);
          SqlTool.SetObject(sqlCommand, "@Note", this.noteField);

          int updateCount = SqlCeCommandTool.ExecuteNonQuery(sqlCommand);
          // The flag is cleared only if a row matched; otherwise the object stays modified and
          // false is returned.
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
    /// 多点観測データをDBから削除する
    /// </summary>
    /// <param name="dbConnection"> DBConnection Class</param>
    /// <returns> 成功 : true; 失敗 : false </returns>
    public bool DeleteFromDB(DBConnection dbConnection)
    {
      if (dbConnection != null && this.gridMeasurePntsIDField > 0)
      {
        bool result = DeleteFromDB(dbConnection, this.gridMeasurePntsIDField);
        // Marked modified again after the delete because its data no longer matches a stored row;
        // the key field is kept.
        this.modifiedField = true;

        return result;
      }

      return false;
    }
  }
}
