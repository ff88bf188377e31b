/*
 * Wraps one imported raw-measurement row and provides static search, add and delete helpers around
 * its table class. The row holds a point key, measurement time, coordinate key, target type,
 * satellite count, RMS, epoch count and station key. Properties pass straight through to the
 * wrapped row, except that StationID reports a stored null as 0. Unlike the grid classes, these
 * methods make no connection or id checks of their own: arguments reach the table layer as given,
 * and the void methods report no result. SearchDbByCoordID builds its condition so that a null key
 * finds rows that have no coordinate.
 */
namespace ObveDex.Mobile.DBManager
{
  using System;
  using System.Collections.Generic;
  using ObveDex.Mobile.Common;
  using ObveDex.Mobile.DBManager.Tables;

  /// <summary>
  /// インポート生データクラス
  /// </summary>
  public class DbImpRawData : IDbRawBaseProp
  {
    /// <summary>
    /// データベース接続クラスのインスタンス
    /// </summary>
    private TblImpRawData tblImpRawDataField;

    #region プロパティ

    /// <summary>
    /// 主キー：インポート生データ
    /// </summary>
    public int ImpRawID
    {
      get
      {
        return this.tblImpRawDataField.ImpRawID;
      }

      internal set
      {
        this.tblImpRawDataField.ImpRawID = value;
      }
    }

    /// <summary>
    /// PointID を取得、設定する
    /// </summary>
    public int PointID
    {
      get
      {
        return this.tblImpRawDataField.PointID;
      }

      set
      {
        this.tblImpRawDataField.PointID = value;
      }
    }

    /// <summary>
    /// 計測日時
    /// </summary>
    public DateTime MsrDate
    {
      get
      {
        return this.tblImpRawDataField.MsrDate;
      }

      set
      {
        this.tblImpRawDataField.MsrDate = value;
      }
    }

    /// <summary>
    /// 外部キー：CoordinateID
    /// </summary>
    public int? CoordID
    {
      get
      {
        return this.tblImpRawDataField.CoordID;
      }

      set
      {
        this.tblImpRawDataField.CoordID = value;
      }
    }

    /// <summary>
    /// ターゲットタイプ
    /// </summary>
    /// <remarks>0：<see cref="TargetType.Prism"/>、1：<see cref="TargetType.NonPrism"/></remarks>
    public int? TargetType
    {
      get
      {
        return this.tblImpRawDataField.TargetType;
      }

      set
      {
        this.tblImpRawDataField.TargetType = value;
      }
    }

    /// <summary>
    /// 受信衛星数
    /// </summary>
    public int? NumSatellite
    {
      get
      {
        return this.tblImpRawDataField.NumSatellite;
      }

      set
      {
        this.tblImpRawDataField.NumSatellite = value;
      }
    }

    /// <summary>
    /// 単位は[m]
    /// 値はRTKの場合は、残差平方和を返す。
    /// 値は一点計測点の場合は、標準偏差
    /// </summary>
    public double? RMS
    {
      get
      {
        return this.tblImpRawDataField.RMS;
      }

      set
      {
        this.tblImpRawDataField.RMS = value;
      }
    }

    /// <summary>
    /// エポック数－観測時間
    /// </summary>
    public int? EpocNum
    {
      get
      {
        return this.tblImpRawDataField.EpocNum;
      }

      set
      {
        this.tblImpRawDataField.EpocNum = value;
      }
    }

    /// <summary>
    /// インポートの場合のみ格納され、通常の測定は、NULLが入る
    /// ImpStnで使用される移転点で新規点名作成に使用
    /// </summary>
    public int StationID
    {
      // A stored null is reported as 0, and any other stored value is returned as is. For example,
      // null gives 0 and 14 gives 14, so 0 cannot be told apart from a missing station.
      get
      {
        if (this.tblImpRawDataField.StationID != null)
        {
          return (int)this.tblImpRawDataField.StationID;
        }

        return 0;
      }

      set
      {
        // The setter always writes a non-null int. Assigning 0 stores 0, so this property cannot
        // put the column back to null.
        this.tblImpRawDataField.StationID = value;
      }
    }
    #endregion

    /// <summary>
    /// Initializes a new instance of the <see cref="DbImpRawData"/> class.
    /// Constructor
    /// </summary>
    public DbImpRawData()
    {
      // Starts from an empty row object, so properties can be set before AddToDB.
      this.tblImpRawDataField = new TblImpRawData();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DbImpRawData"/> class.
    /// テーブルデータクラスを初期化する:内部用コンストラクタ
    /// </summary>
    /// <param name="tblImpRawData">インポート生データテーブルオブジェクト</param>
    internal DbImpRawData(TblImpRawData tblImpRawData)
    {
      // Used by the search helpers to wrap each row the table layer returns.
      this.tblImpRawDataField = tblImpRawData;
    }

    /// <summary>
    /// データベースからデータを読み込む
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    /// <param name="id">プロパティ<see cref="ImpRawID"/>の値</param>
    /// <returns>読み込みの成否</returns>
    public bool ReadFromDB(DBConnection dbConnection, int id)
    {
      // The row object is replaced only when the table layer returns a row. Otherwise the old
      // values stay and false is returned.
      TblImpRawData table = TblImpRawData.ReadFromDB(dbConnection, id);
      if (table != null)
      {
        this.tblImpRawDataField = table;
        return true;
      }

      return false;
    }

    /// <summary>
    /// 指定された条件に該当するデータを検索する
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    /// <param name="searchCondition">検索条件</param>
    /// <returns>検索処理によって得られたデータのリスト</returns>
    internal static List<DbImpRawData> SearchDB(DBConnection dbConnection, string searchCondition)
    {
      // The condition string goes to the table layer unchanged, and each returned row becomes one
      // wrapper in the same order.
      List<TblImpRawData> tableList = TblImpRawData.SearchDB(dbConnection, searchCondition, null);
      List<DbImpRawData> retValue =
          new List<DbImpRawData>(tableList.Count);
      foreach (TblImpRawData table in tableList)
      {
        retValue.Add(new DbImpRawData(table));
      }

      return retValue;
    }

    /// <summary>
    /// インポート生データ検索用クラスメソッド
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    /// <param name="id">検索条件：主キー</param>
    /// <returns>インポート生データ</returns>
    public static DbImpRawData SearchDB(DBConnection dbConnection, int id)
    {
      // Stays null when the table layer finds no row for id.
      DbImpRawData retValue = null;

      TblImpRawData table = TblImpRawData.ReadFromDB(dbConnection, id);
      if (table != null)
      {
        retValue = new DbImpRawData(table);
      }

      return retValue;
    }

    /// <summary>
    /// インポート生データ検索用クラスメソッド
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    /// <param name="coordID">検索条件：座標</param>
    /// <returns>インポート生データ</returns>
    public static List<DbImpRawData> SearchDbByCoordID(DBConnection dbConnection, int? coordID)
    {
      // For coordID 12 the condition is "CoordID = 12", and for null it is "CoordID IS NULL",
      // because in SQL an equality comparison with NULL matches no rows.
      return DbImpRawData.SearchDB(dbConnection, coordID != null ? "CoordID = " + coordID : "CoordID IS NULL");
    }

    /// <summary>
    /// 生データテーブルにデータを登録する
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    public void AddToDB(DBConnection dbConnection)
    {
      // The insert result is not returned, so callers cannot see whether it succeeded.
      this.tblImpRawDataField.AddToDB(dbConnection);
    }

    /// <summary>
    /// インポート生データテーブルにデータを追加登録する
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    /// <param name="list">保存するデータ</param>
    /// <remarks>登録するデータはリストで複数データの登録も可能</remarks>
    public static void AddToDB(DBConnection dbConnection, List<DbImpRawData> list)
    {
      // Collects the wrapped row objects in list order and passes them to the table layer in one
      // call. Nothing is returned.
      List<TblImpRawData> baseList = new List<TblImpRawData>(list.Count);
      foreach (DbImpRawData data in list)
      {
        baseList.Add(data.tblImpRawDataField);
      }

      TblImpRawData.AddToDB(dbConnection, baseList);
    }

    /// <summary>
    /// インポート生データを更新する
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    public void UpdateToDB(DBConnection dbConnection)
    {
      // Writes the wrapped row's current values through the table layer and reports no result.
      this.tblImpRawDataField.UpdateToDB(dbConnection);
    }

    /// <summary>
    /// インポート生データを削除する
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    public void DeleteFromDB(DBConnection dbConnection)
    {
      // Deletes through the wrapped row object and reports no result.
      this.tblImpRawDataField.DeleteFromDB(dbConnection);
    }

    /// <summary>
    /// メソッド：インポート生データを削除する
    /// </summary>
    /// <param name="dbConnection">データベース接続クラスのインスタンス</param>
    /// <param name="id">主キー：インポート生データ</param>
    public static void DeleteFromDB(DBConnection dbConnection, int id)
    {
      // Deletes by key through the table layer without first loading the row, and reports no
      // result.
      TblImpRawData.DeleteFromDB(dbConnection, id);
    }
  }
}
