/*
 * Wraps one grid-measurement-point group row and provides static add, search and delete helpers
 * around its table class. The row holds the grid type, start and end times, angle and distance
 * intervals, name and note. Properties read and write straight through to the wrapped row, and
 * each row a search returns becomes one wrapper. DeleteRelatedDataFromDB is the cascading delete:
 * it collects the keys of the points in the group and removes each point with its raw data and
 * coordinate through DbGridMeasurePnt. Only after every point reports success does it delete the
 * group row. The name search and the full listing both reuse the string-condition SearchDB.
 */
namespace ObveDex.Mobile.DBManager
{
  using System;
  using System.Collections.Generic;
  using ObveDex.Mobile.Common;
  using ObveDex.Mobile.DBManager.Tables;

  /// <summary>
  /// グリッド測定点群データクラス
  /// </summary>
  public class DbGridMeasurePnts
  {
    /// <summary>
    /// データベース接続クラスのインスタンス
    /// </summary>
    private TblGridMeasurePnts tblGridMeasurePntsField;

    /// <summary>
    /// Initializes a new instance of the <see cref="DbGridMeasurePnts"/> class.
    /// テーブルデータクラスを初期化する:コンストラクタ
    /// </summary>
    public DbGridMeasurePnts()
    {
      // Starts from an empty row object, so properties can be set before AddToDB.
      this.tblGridMeasurePntsField = new TblGridMeasurePnts();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DbGridMeasurePnts"/> class.
    /// テーブルデータクラスを初期化する:内部用コンストラクタ
    /// </summary>
    /// <param name="tblGridMeasurePnts">グリッド測定点群テーブルオブジェクト</param>
    internal DbGridMeasurePnts(TblGridMeasurePnts tblGridMeasurePnts)
    {
      // Used by the search helpers to wrap each row the table layer returns.
      this.tblGridMeasurePntsField = tblGridMeasurePnts;
    }

    #region プロパティ

    /// <summary>
    /// 主キー：グリッド測定点群
    /// </summary>
    public int GridMeasurePntsID
    {
      get
      {
        return this.tblGridMeasurePntsField.GridMeasurePntsID;
      }

      // The key setter is internal, so code outside this assembly can read the group ID but not
      // assign it.
      internal set
      {
        this.tblGridMeasurePntsField.GridMeasurePntsID = value;
      }
    }

    /// <summary>
    /// グリッドタイプ
    /// </summary>
    public int GridType
    {
      get
      {
        return this.tblGridMeasurePntsField.GridType;
      }

      set
      {
        this.tblGridMeasurePntsField.GridType = value;
      }
    }

    /// <summary>
    /// 観測開始日時
    /// </summary>
    public DateTime DateTimeStart
    {
      get
      {
        return this.tblGridMeasurePntsField.DateTimeStart;
      }

      set
      {
        this.tblGridMeasurePntsField.DateTimeStart = value;
      }
    }

    /// <summary>
    /// 観測終了日時
    /// </summary>
    public DateTime DateTimeEnd
    {
      get
      {
        return this.tblGridMeasurePntsField.DateTimeEnd;
      }

      set
      {
        this.tblGridMeasurePntsField.DateTimeEnd = value;
      }
    }

    /// <summary>
    /// 鉛直角間隔
    /// </summary>
    public Angle IntervalVerticalAngle
    {
      // The angle and distance intervals are stored and returned exactly as given. No range check
      // or ordering check is made at this layer.
      get
      {
        return this.tblGridMeasurePntsField.IntervalVerticalAngle;
      }

      set
      {
        this.tblGridMeasurePntsField.IntervalVerticalAngle = value;
      }
    }

    /// <summary>
    /// 水平角間隔
    /// </summary>
    public Angle IntervalHorizontalAngle
    {
      get
      {
        return this.tblGridMeasurePntsField.IntervalHorizontalAngle;
      }

      set
      {
        this.tblGridMeasurePntsField.IntervalHorizontalAngle = value;
      }
    }

    /// <summary>
    /// 距離：鉛直
    /// </summary>
    public Distance IntervalVerticalDistance
    {
      get
      {
        return this.tblGridMeasurePntsField.IntervalVerticalDistance;
      }

      set
      {
        this.tblGridMeasurePntsField.IntervalVerticalDistance = value;
      }
    }

    /// <summary>
    /// 距離：水平
    /// </summary>
    public Distance IntervalHorizontalDistance
    {
      get
      {
        return this.tblGridMeasurePntsField.IntervalHorizontalDistance;
      }

      set
      {
        this.tblGridMeasurePntsField.IntervalHorizontalDistance = value;
      }
    }

    /// <summary>
    /// 名称
    /// </summary>
    public string Name
    {
      get
      {
        return this.tblGridMeasurePntsField.Name;
      }

      set
      {
        this.tblGridMeasurePntsField.Name = value;
      }
    }

    /// <summary>
    /// メモ
    /// </summary>
    public string Note
    {
      get
      {
        return this.tblGridMeasurePntsField.Note;
      }

      set
      {
        this.tblGridMeasurePntsField.Note = value;
      }
    }
    #endregion

    #region メソッド

    /// <summary>
    /// グリッド測定点群リストデータベース登録用クラスメソッド
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    /// <param name="list">登録するグリッド測定点群リスト</param>
    /// <returns>true:登録成功 false:登録失敗</returns>
    public static bool AddToDB(DBConnection dbConnection, List<DbGridMeasurePnts> list)
    {
      // Returns false without a query when the connection or the list is null. Otherwise the
      // result is the table layer's batch insert result.
      if (dbConnection != null && list != null)
      {
        // Collects the wrapped row objects in list order and sends the whole batch to the table
        // layer in one call.
        List<TblGridMeasurePnts> tblList = new List<TblGridMeasurePnts>(list.Count);
        foreach (DbGridMeasurePnts item in list)
        {
          tblList.Add(item.tblGridMeasurePntsField);
        }

        return TblGridMeasurePnts.AddToDB(dbConnection, tblList);
      }

      return false;
    }

    /// <summary>
    /// グリッド測定点群リストデータベース登録用クラスメソッド
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    /// <param name="input">登録するグリッド測定点群</param>
    /// <returns>true:登録成功 false:登録失敗</returns>
    public static bool AddToDB(DBConnection dbConnection, DbGridMeasurePnts input)
    {
      // Delegates to the instance AddToDB, so a null input gives false instead of throwing.
      return dbConnection != null && input != null && input.AddToDB(dbConnection);
    }

    /// <summary>
    /// グリッド測定点群データベース検索用クラスメソッド
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    /// <param name="id">主キー：グリッド測定点群</param>
    /// <returns>DbGridMeasurePntsのインスタンス</returns>
    public static DbGridMeasurePnts SearchDB(DBConnection dbConnection, int id)
    {
      // A null connection or an id of zero or below gives null without a query.
      if (dbConnection != null && id > 0)
      {
        DbGridMeasurePnts retValue = null;

        TblGridMeasurePnts table = TblGridMeasurePnts.ReadFromDB(dbConnection, id);
        if (table != null)
        {
          retValue = new DbGridMeasurePnts(table);
        }

        // Null here means no row was found, the same value as for rejected arguments.
        return retValue;
      }

      return null;
    }

    /// <summary>
    /// グリッド測定点群データベース検索用クラスメソッド
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    /// <param name="searchCondition">検索条件</param>
    /// <returns>DbGridMeasurePntsのインスタンスのリスト</returns>
    internal static List<DbGridMeasurePnts> SearchDB(DBConnection dbConnection, string searchCondition)
    {
      if (dbConnection != null)
      {
        // The condition string, including null, is passed to the table layer as given.
        List<TblGridMeasurePnts> tableList = TblGridMeasurePnts.SearchDB(dbConnection, searchCondition, null);
        // A null table list yields null and an empty one yields an empty list, so a failed search
        // and no matches stay distinguishable.
        if (tableList != null)
        {
          List<DbGridMeasurePnts> retValue = new List<DbGridMeasurePnts>(tableList.Count);
          foreach (TblGridMeasurePnts table in tableList)
          {
            retValue.Add(new DbGridMeasurePnts(table));
          }

          return retValue;
        }
      }

      return null;
    }

    /// <summary>
    /// グリッド測定点群の名前によるデータベース検索用クラスメソッド
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    /// <param name="name">点名</param>
    /// <returns>DbGridMeasurePntsのインスタンスのリスト</returns>
    public static List<DbGridMeasurePnts> SearchDbByName(DBConnection dbConnection, string name)
    {
      // The column name is joined directly to whatever DBEngine.ConvertWildCard returns for name,
      // so everything after "Name" in the condition comes from that method. A null connection
      // gives null through SearchDB.
      return DbGridMeasurePnts.SearchDB(dbConnection, "Name" + DBEngine.ConvertWildCard(name));
    }

    /// <summary>
    /// グリッド測定点群データベース削除用クラスメソッド
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    /// <param name="id">主キー：グリッド測定点群</param>
    /// <returns>true:削除成功 false:削除失敗</returns>
    public static bool DeleteFromDB(DBConnection dbConnection, int id)
    {
      // Unlike the point-level static DeleteFromDB, this returns the table layer's result. It
      // returns false without a query for a null connection or an id of zero or below.
      return dbConnection != null && id > 0 && TblGridMeasurePnts.DeleteFromDB(dbConnection, id);
    }

    /// <summary>
    /// グリッド測定点群データベース関連データ削除用クラスメソッド
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    /// <param name="gridMeasurePntsID">主キー：グリッド測定点群</param>
    /// <returns>true:削除成功 false:削除失敗</returns>
    public static bool DeleteRelatedDataFromDB(DBConnection dbConnection, int gridMeasurePntsID)
    {
      // Child points are deleted before the group, so the group row is removed only after all its
      // points are gone.
      if (dbConnection != null && gridMeasurePntsID > 0)
      {
        // グリッド測定点の取得
        List<int> gridMeasurePntIDList =
            TblGridMeasurePnt.GetPrimarykeyList(dbConnection, "GridMeasurePntsID = " + gridMeasurePntsID.ToString(), true);
        // A null key list skips straight to deleting the group row, and so does an empty list.
        if (gridMeasurePntIDList != null)
        {
          // すべてのグリッド測定点を削除
          foreach (int item in gridMeasurePntIDList)
          {
            // The first point whose related-data delete reports false stops the loop and returns
            // false. Points handled before it stay deleted, and the group row is kept. That method
            // reports false whenever it deletes no coordinate, so a point with no TS or GPS raw
            // key also ends the loop here, after its own row is already gone.
            if (DbGridMeasurePnt.DeleteRelatedDataFromDB(dbConnection, item) == false)
            {
              return false;
            }
          }
        }

        // グリッド測定点群を削除
        return DbGridMeasurePnts.DeleteFromDB(dbConnection, gridMeasurePntsID);
      }

      // Returns false for a null connection or an id of zero or below, with nothing deleted.
      return false;
    }

    /// <summary>
    /// グリッド測定点群をデータベースから取得
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    /// <returns>登録されているグリッド測定点群のリスト</returns>
    public static List<DbGridMeasurePnts> GetGridMeasurePntsListFromDB(DBConnection dbConnection)
    {
      // Passes a null condition to SearchDB. With a null connection the result is null.
      return DbGridMeasurePnts.SearchDB(dbConnection, null);
    }

    /// <summary>
    /// データベースからデータを読み込む
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    /// <param name="id">プロパティGridMeasurePntsID</param>
    /// <returns>true:読み込み成功 false:読み込み失敗</returns>
    public bool ReadFromDB(DBConnection dbConnection, int id)
    {
      // On failure the previous row object stays in place, so the properties keep their earlier
      // values.
      if (dbConnection != null && id > 0)
      {
        TblGridMeasurePnts table = TblGridMeasurePnts.ReadFromDB(dbConnection, id);
        if (table != null)
        {
          this.tblGridMeasurePntsField = table;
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
      // Because of short-circuit evaluation, the row insert runs only when the connection and the
      // row object are both non-null.
      return dbConnection != null && this.tblGridMeasurePntsField != null &&
          this.tblGridMeasurePntsField.AddToDB(dbConnection);
    }

    /// <summary>
    /// データベースのデータを更新する
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    /// <returns>true:更新成功 false:更新失敗</returns>
    public bool UpdateToDB(DBConnection dbConnection)
    {
      // Uses the same guard as AddToDB and returns the row's update result unchanged.
      return dbConnection != null && this.tblGridMeasurePntsField != null &&
          this.tblGridMeasurePntsField.UpdateToDB(dbConnection);
    }

    /// <summary>
    /// データベースからデータを削除する
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    public void DeleteFromDB(DBConnection dbConnection)
    {
      // Returns nothing; a null connection or row object makes the call do nothing.
      if (dbConnection != null && this.tblGridMeasurePntsField != null)
      {
        this.tblGridMeasurePntsField.DeleteFromDB(dbConnection);
      }
    }
    #endregion
  }
}
