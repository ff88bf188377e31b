/*
 * Wraps one grid-measurement-point row object so callers can read, add, update and delete it, and
 * provides static helpers that turn table-layer results into wrappers. Every property reads and
 * writes straight through to the wrapped row, so a wrapper built by SearchDB or refreshed by
 * ReadFromDB shows exactly what that call loaded. DeleteRelatedDataFromDB removes a point together
 * with the TS or GPS raw data it references and that raw data's coordinate. It reads each foreign
 * key before deleting the row that holds it. The group-level helpers filter on the group key with
 * a condition string of the form "GridMeasurePntsID = n".
 */
namespace ObveDex.Mobile.DBManager
{
  using System.Collections.Generic;
  using ObveDex.Mobile.DBManager.Tables;

  /// <summary>
  /// グリッド測定点データクラス
  /// </summary>
  public class DbGridMeasurePnt
  {
    /// <summary>
    /// データベース接続クラスのインスタンス
    /// </summary>
    private TblGridMeasurePnt tblGridMeasurePntField;

    /// <summary>
    /// Initializes a new instance of the <see cref="DbGridMeasurePnt"/> class.
    /// テーブルデータクラスを初期化する:コンストラクタ
    /// </summary>
    public DbGridMeasurePnt()
    {
      // Starts from an empty row object, so properties can be set before AddToDB without any null
      // check.
      this.tblGridMeasurePntField = new TblGridMeasurePnt();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DbGridMeasurePnt"/> class.
    /// テーブルデータクラスを初期化する:内部用コンストラクタ
    /// </summary>
    /// <param name="tblGridMeasurePnt">グリッド測定点テーブルオブジェクト</param>
    internal DbGridMeasurePnt(TblGridMeasurePnt tblGridMeasurePnt)
    {
      // Used by the search helpers to wrap each row the table layer returns, so the wrapper acts
      // on that row object itself.
      this.tblGridMeasurePntField = tblGridMeasurePnt;
    }

    #region プロパティ

    /// <summary>
    /// 主キー：グリッド測定点
    /// </summary>
    /// <remarks>データベースには、一度登録されたらプロパティ変更はできない。</remarks>
    public int GridMeasurePntID
    {
      get
      {
        return this.tblGridMeasurePntField.GridMeasurePntID;
      }

      // The key setter is internal, so code outside this assembly can read the ID but not assign
      // it.
      internal set
      {
        this.tblGridMeasurePntField.GridMeasurePntID = value;
      }
    }

    /// <summary>
    /// 外部キー：グリッド測定点群
    /// </summary>
    public int GridMeasurePntsID
    {
      get
      {
        return this.tblGridMeasurePntField.GridMeasurePntsID;
      }
      set
      {
        this.tblGridMeasurePntField.GridMeasurePntsID = value;
      }
    }

    /// <summary>
    /// 外部キー：TS生データ
    /// </summary>
    public int? TSRawID
    {
      // A null TSRawID means no TS raw data is linked, and DeleteRelatedDataFromDB then skips its
      // TS branch.
      get
      {
        return this.tblGridMeasurePntField.TSRawID;
      }

      set
      {
        this.tblGridMeasurePntField.TSRawID = value;
      }
    }

    /// <summary>
    /// 外部キー：GPS生データ
    /// </summary>
    public int? GPSRawID
    {
      // A null GPSRawID means no GPS raw data is linked, and DeleteRelatedDataFromDB then skips
      // its GPS branch.
      get
      {
        return this.tblGridMeasurePntField.GPSRawID;
      }

      set
      {
        this.tblGridMeasurePntField.GPSRawID = value;
      }
    }

    /// <summary>
    /// メモ
    /// </summary>
    public string Note
    {
      get
      {
        return this.tblGridMeasurePntField.Note;
      }

      set
      {
        this.tblGridMeasurePntField.Note = value;
      }
    }
    #endregion

    #region メソッド

    /// <summary>
    /// グリッド測定点リストデータベース登録用クラスメソッド
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    /// <param name="list">登録するグリッド測定点リスト</param>
    /// <returns>true:登録成功 false:登録失敗</returns>
    public static bool AddToDB(DBConnection dbConnection, List<DbGridMeasurePnt> list)
    {
      // Returns false without touching the database when the connection or the list is null.
      // Otherwise the result is whatever the table layer's batch insert reports.
      if (dbConnection != null && list != null)
      {
        // Collects the wrapped row objects in list order, so the whole batch reaches the table
        // layer in one call.
        List<TblGridMeasurePnt> tblList = new List<TblGridMeasurePnt>(list.Count);
        foreach (DbGridMeasurePnt item in list)
        {
          tblList.Add(item.tblGridMeasurePntField);
        }

        return TblGridMeasurePnt.AddToDB(dbConnection, tblList);
      }

      return false;
    }

    /// <summary>
    /// グリッド測定点データベース検索用クラスメソッド
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    /// <param name="id">主キー：グリッド測定点</param>
    /// <returns>DbGridMeasurePntのインスタンス</returns>
    public static DbGridMeasurePnt SearchDB(DBConnection dbConnection, int id)
    {
      // A null connection or an id of zero or below is rejected before any query and gives null,
      // the same value as a missing row.
      if (dbConnection != null && id > 0)
      {
        DbGridMeasurePnt retValue = null;

        TblGridMeasurePnt table = TblGridMeasurePnt.ReadFromDB(dbConnection, id);
        if (table != null)
        {
          retValue = new DbGridMeasurePnt(table);
        }

        return retValue;
      }

      return null;
    }

    /// <summary>
    /// グリッド測定点データベース検索用クラスメソッド
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    /// <param name="searchCondition">検索条件</param>
    /// <returns>DbGridMeasurePntのインスタンスのリスト</returns>
    internal static List<DbGridMeasurePnt> SearchDB(DBConnection dbConnection, string searchCondition)
    {
      if (dbConnection != null)
      {
        // The condition string goes to the table layer unchanged, with null as the third argument.
        List<TblGridMeasurePnt> tableList = TblGridMeasurePnt.SearchDB(dbConnection, searchCondition, null);
        // A null table list yields null, while an empty one yields an empty list, so callers can
        // tell a failed search from a search with no matches.
        if (tableList != null)
        {
          List<DbGridMeasurePnt> retValue = new List<DbGridMeasurePnt>(tableList.Count);
          foreach (TblGridMeasurePnt table in tableList)
          {
            retValue.Add(new DbGridMeasurePnt(table));
          }

          return retValue;
        }
      }

      return null;
    }

    /// <summary>
    /// グリッド測定点データベース削除用メソッド
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    /// <param name="id">主キー：グリッド測定点</param>
    public static void DeleteFromDB(DBConnection dbConnection, int id)
    {
      // Nothing is returned, so invalid arguments are ignored silently and the caller cannot see
      // whether the delete took place.
      if (dbConnection != null && id > 0)
      {
        TblGridMeasurePnt.DeleteFromDB(dbConnection, id);
      }
    }

    /// <summary>
    /// グリッド測定点に関連するデータの削除メソッド
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    /// <param name="gridMeasurePntID">主キー：グリッド測定点</param>
    /// <returns>true:削除成功 false:失敗</returns>
    public static bool DeleteRelatedDataFromDB(DBConnection dbConnection, int gridMeasurePntID)
    {
      if (dbConnection != null && gridMeasurePntID > 0)
      {
        // グリッド測定点の検索
        TblGridMeasurePnt table = TblGridMeasurePnt.ReadFromDB(dbConnection, gridMeasurePntID);
        // The row is read first because its TS and GPS raw keys are still needed after the point
        // itself is deleted. A missing point returns false with nothing deleted.
        if (table != null)
        {
          int? tsRawID = table.TSRawID; // TS生データの確保
          int? gpsRawID = table.GPSRawID; // GPS生データの確保

          // The point row is deleted before its raw data. Only the keys saved in the locals above
          // let the later deletes find that raw data.
          DbGridMeasurePnt.DeleteFromDB(dbConnection, gridMeasurePntID);

          // TS生データの削除
          if (tsRawID != null)
          {
            // The raw row is loaded to get its CoordID before it is deleted. If the lookup finds
            // nothing, neither the raw row nor a coordinate is deleted, and control falls through
            // to the GPS branch.
            DbTSRawData tsData = DbTSRawData.SearchDB(dbConnection, (int)tsRawID);
            if (tsData != null)
            {
              int? coordID = tsData.CoordID; // 外部キー座標を取得

              DbTSRawData.DeleteFromDB(dbConnection, (int)tsRawID);

              // 座標の削除
              if (coordID != null)
              {
                DbCoordinate.DeleteFromDB(dbConnection, (int)coordID);
                // Returning here ends the method once the TS coordinate is deleted, so the GPS
                // branch runs only when the TS branch did not reach a coordinate delete. For
                // example, TSRawID 5 with CoordID 9 and GPSRawID 3 deletes the point, TS row 5 and
                // coordinate 9, then returns true with GPS row 3 untouched.
                return true;
              }
            }
          }

          // GPS生データの削除
          if (gpsRawID != null)
          {
            DbGPSRawData gpsData = DbGPSRawData.SearchDB(dbConnection, (int)gpsRawID);
            if (gpsData != null)
            {
              int? coordID = gpsData.CoordID; // 外部キー座標を取得

              DbGPSRawData.DeleteFromDB(dbConnection, (int)gpsRawID);

              // 座標の削除
              if (coordID != null)
              {
                DbCoordinate.DeleteFromDB(dbConnection, (int)coordID);
                // Reached only when the TS branch deleted no coordinate. Here a deleted GPS
                // coordinate is what makes the method report true.
                return true;
              }
            }
          }
        }
      }

      // False is also returned when the point row, and possibly raw rows, were deleted but no
      // coordinate was. For example, a point whose TSRawID and GPSRawID are both null gives false
      // after its own row is gone.
      return false;
    }

    /// <summary>
    /// グリッド測定点群に対応する、測定点リストをデータベースから取得
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    /// <param name="gridMeasurePntsID">グリッド測定点群</param>
    /// <returns>指定したグリッド測定点群に対するグリッド測定点のリスト</returns>
    public static List<DbGridMeasurePnt> GetGridMeasurePntListFromDB(DBConnection dbConnection, int gridMeasurePntsID)
    {
      if (dbConnection != null && gridMeasurePntsID > 0)
      {
        // For gridMeasurePntsID 7 the condition is "GridMeasurePntsID = 7". The id is an int, so
        // the appended text holds only digits and an optional sign.
        string whereReadFromDB = "GridMeasurePntsID = " + gridMeasurePntsID.ToString();
        return DbGridMeasurePnt.SearchDB(dbConnection, whereReadFromDB);
      }

      // Returns null for a null connection or a non-positive id, which is distinct from an empty
      // search result.
      return null;
    }

    /// <summary>
    /// グリッド測定点群に対応する、測定点数をデータベースから取得
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    /// <param name="gridMeasurePntsID">グリッド測定点群</param>
    /// <returns>指定したグリッド測定点群に対するグリッド測定点数</returns>
    public static int GetGridMeasurePntCountFromDB(DBConnection dbConnection, int gridMeasurePntsID)
    {
      if (dbConnection != null && gridMeasurePntsID > 0)
      {
        string whereReadFromDB = "GridMeasurePntsID = " + gridMeasurePntsID.ToString();
        return TblGridMeasurePnt.Count(dbConnection, whereReadFromDB);
      }

      // Zero covers both invalid arguments and a group with no points, so the count alone cannot
      // tell these cases apart.
      return 0;
    }

    /// <summary>
    /// データベースからデータを読み込む
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    /// <param name="id">プロパティGridMeasurePntID</param>
    /// <returns>true:読み込み成功 false:読み込み失敗</returns>
    public bool ReadFromDB(DBConnection dbConnection, int id)
    {
      // On any failure the current row object is kept, so the properties still show what they held
      // before the call.
      if (dbConnection != null && id > 0)
      {
        TblGridMeasurePnt table = TblGridMeasurePnt.ReadFromDB(dbConnection, id);
        if (table != null)
        {
          this.tblGridMeasurePntField = table;
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// データベースへデータを登録する
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    /// <returns>true:登録成功 false:登録失敗</returns>
    public bool AddToDB(DBConnection dbConnection)
    {
      // Because of short-circuit evaluation, the row's AddToDB runs only when both the connection
      // and the row object are non-null.
      return dbConnection != null && this.tblGridMeasurePntField != null &&
          this.tblGridMeasurePntField.AddToDB(dbConnection);
    }

    /// <summary>
    /// データベースのデータを更新する
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    /// <returns>true:更新成功 false:更新失敗</returns>
    public bool UpdateToDB(DBConnection dbConnection)
    {
      // Uses the same guard as AddToDB and returns the row's update result unchanged.
      return dbConnection != null && this.tblGridMeasurePntField != null &&
          this.tblGridMeasurePntField.UpdateToDB(dbConnection);
    }

    /// <summary>
    /// データベースからデータを削除する
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    public void DeleteFromDB(DBConnection dbConnection)
    {
      // Returns nothing; when the guard fails, the call does nothing.
      if (dbConnection != null && this.tblGridMeasurePntField != null)
      {
        this.tblGridMeasurePntField.DeleteFromDB(dbConnection);
      }
    }
    #endregion
  }
}
