/*
 * Holds the filter settings for turning a log into HTML and the tables that classify log tags and
 * turn numeric log codes into display text. LogSettings carries the selected date range kind, the
 * start and end dates, a class bit mask and a family number. HtmlTransform reads these while it
 * walks the log. Its static ContainsTag looks a tag name up in a dictionary of 32-bit category
 * codes and tests the selection against it: the class flags are kept in the upper 16 bits and the
 * family number in the lower 16. LogAttribute is a separate set of static string arrays, with one
 * method per array that returns an entry by index.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
  /// <summary>
  /// ログ変換設定
  /// </summary>
  internal class LogSettings
  {
    /// <summary>
    /// The defaults select today's entries of every class and family. StartDate and EndDate are
    /// also set to today, but HtmlTransform.SetSearchDateTime only reads them when ShowRange is
    /// Span.
    /// </summary>
    public LogSettings()
    {
      startDateField = endDateField = DateTime.Today;
      rangeField = RangeType.Today;
      classField = LogClassCode.All;
      familyField = LogFamilyCode.All;
    }

    /// <summary>
    /// タグからカテゴリーコードを取得する。
    /// </summary>
    /// <param name="tagName">タグ名を指定する</param>
    /// <param name="categoryCode">カテゴリーコードを返す</param>
    /// <returns>true で成功、false で失敗</returns>
    public static bool GetCategoryCode(string tagName, out uint categoryCode)
    {
      // Dictionary.TryGetValue leaves categoryCode at 0 and returns false for a tag that is not in
      // the table. A null tagName throws ArgumentNullException instead of returning false.
      return categoryCodeMapField.TryGetValue(tagName, out categoryCode);
    }

    /// <summary>
    /// 指定タグが端末クラスに該当するかを判定する。
    /// </summary>
    /// <param name="tag">確認するタグ</param>
    /// <param name="classCode">端末クラス</param>
    /// <param name="familyCode">ファミリ（機能名）</param>
    public static bool ContainsTag(string tag, LogSettings.LogClassCode classCode, LogSettings.LogFamilyCode familyCode)
    {
      // Called by HtmlTransform.ContainsTag only when SelectedClass is not All. With a class
      // filter active, an element whose name is not in the table is therefore dropped.
      uint category;
      if (!GetCategoryCode(tag, out category))
        return false;

      // The class test is a bitwise AND, so a tag passes when it shares any bit with the
      // selection. Example: StnSetKpt has class Measurement|StakeOut = 3, so selecting StakeOut
      // (2) gives 3 & 2 = 2 and passes, while selecting COGO (4) gives 3 & 4 = 0 and fails. A
      // classCode of 0 rejects every tag.
      if ((classCode & GetClassCode(category)) == 0)
        return false;
      // Families are compared for exact equality, and LogFamilyCode.All (0) acts as a wildcard.
      // Example: StnSetKpt has code 0x00030010, so only StnSetup (0x10) or All lets it through.
      if (familyCode != LogFamilyCode.All && familyCode != GetFamilyCode(category))
        return false;

      return true;
    }

    /// <summary>
    /// ログタグの持つ端末クラスを確認する
    /// </summary>
    private static LogClassCode GetClassCode(uint categoryCode)
    {
      // Reverses the shift in MakeCategoryCode. Example: 0x00030010 >> 16 = 3, which is
      // Measurement | StakeOut.
      return (LogClassCode)(categoryCode >> 16);
    }

    /// <summary>
    /// ログタグの持つファミリ（機能名）を確認する。
    /// </summary>
    private static LogFamilyCode GetFamilyCode(uint categoryCode)
    {
      // Masks off the class half and leaves the family number. Example: 0x00040013 & 0xffff =
      // 0x13, which is CogoArea.
      return (LogFamilyCode)(categoryCode & 0xffff);
    }


    //---------------------------------------------------------------------
    #region Property

    /// <summary>
    /// ログ取得開始日。
    /// </summary>
    public DateTime StartDate
    {
      // Lower bound of the date range, used when ShowRange is Span. HtmlTransform compares only
      // its Date part, so the time of day has no effect.
      get { return startDateField; }
      set { startDateField = value; }
    }

    /// <summary>
    /// ログ取得終了日。
    /// </summary>
    public DateTime EndDate
    {
      // Upper bound for Span, also compared by date only. HtmlTransform stops reading at the first
      // entry dated after this day, so it depends on the log being in time order.
      get { return endDateField; }
      set { endDateField = value; }
    }

    /// <summary>
    /// ログ取得区間。
    /// </summary>
    internal RangeType ShowRange
    {
      // All turns off date filtering in HtmlTransform. Today and Week derive the dates from
      // DateTime.Today, and Span uses StartDate and EndDate.
      get { return rangeField; }
      set { rangeField = value; }
    }

    /// <summary>
    /// 収集するログの端末区分。
    /// </summary>
    internal LogClassCode SelectedClass
    {
      // Can hold a combination of flags. The value All makes HtmlTransform skip the tag lookup
      // entirely, so unknown tags are kept too.
      get { return classField; }
      set { classField = value; }
    }

    /// <summary>
    /// 収集するログの機能（ファミリ）。
    /// </summary>
    internal LogFamilyCode SelectedFamily
    {
      // Only takes effect when SelectedClass is not All, because otherwise the tag check is
      // skipped before the family is compared.
      get { return familyField; }
      set { familyField = value; }
    }
    #endregion


    /// <summary>
    /// Builds the key values of categoryCodeMapField. This method must remain static, because it is
    /// called from that static field's initializer.
    /// </summary>
    private static uint MakeCategoryCode(LogClassCode classCode, LogFamilyCode familyCode)
    {
      // Places the class flags in bits 16 to 31 and the family in bits 0 to 15. Example: COGO (4)
      // and CogoArea (0x13) give (4 << 16) | 0x13 = 0x00040013.
      return ((uint)classCode << 16) | (uint)familyCode;
    }

    /// <summary>
    /// ログタグのカテゴリーコード辞書。
    /// </summary>
    static readonly Dictionary<string, uint> categoryCodeMapField = new Dictionary<string, uint>
    {
      { "SvyFormObsCalc",          MakeCategoryCode( LogClassCode.Measurement, LogFamilyCode.SvyForm ) },
      { "SvyFormObsData",          MakeCategoryCode( LogClassCode.Measurement, LogFamilyCode.SvyForm ) },
      { "SvyFormUserObsData",      MakeCategoryCode( LogClassCode.Measurement, LogFamilyCode.SvyForm ) },

      { "SvyFormChkCalc",          MakeCategoryCode( LogClassCode.Measurement, LogFamilyCode.SvyCheckForm ) },
      { "SvyFormChkData",          MakeCategoryCode( LogClassCode.Measurement, LogFamilyCode.SvyCheckForm ) },

      { "SvyCollectionCalc",       MakeCategoryCode( LogClassCode.Measurement, LogFamilyCode.SvyCollection ) },
      { "SvyCollectionData",       MakeCategoryCode( LogClassCode.Measurement, LogFamilyCode.SvyCollection ) },

      { "SvySlope",                MakeCategoryCode( LogClassCode.Measurement, LogFamilyCode.SvySlope ) },

      { "SvyRDMCalc",              MakeCategoryCode( LogClassCode.Measurement, LogFamilyCode.SvyRemote ) },
      { "SvyRDMData",              MakeCategoryCode( LogClassCode.Measurement, LogFamilyCode.SvyRemote ) },
      { "SvyREMCalc",              MakeCategoryCode( LogClassCode.Measurement, LogFamilyCode.SvyRemote ) },
      { "SvyREMData",              MakeCategoryCode( LogClassCode.Measurement, LogFamilyCode.SvyRemote ) },

      { "SvyOfsLineCalc",          MakeCategoryCode( LogClassCode.Measurement, LogFamilyCode.SvyOffset ) },
      { "SvyOfsLineData",          MakeCategoryCode( LogClassCode.Measurement, LogFamilyCode.SvyOffset ) },
      { "SvyOfsCurvCalc",          MakeCategoryCode( LogClassCode.Measurement, LogFamilyCode.SvyOffset ) },
      { "SvyOfsCurvData",          MakeCategoryCode( LogClassCode.Measurement, LogFamilyCode.SvyOffset ) },

      { "SvyAsBuiltCalc",          MakeCategoryCode( LogClassCode.Measurement, LogFamilyCode.SvyAsBuil ) },
      { "SvyAsBuiltData",          MakeCategoryCode( LogClassCode.Measurement, LogFamilyCode.SvyAsBuil ) },

      { "FobsBase",                MakeCategoryCode( LogClassCode.Measurement, LogFamilyCode.SvyBasic ) },
      { "TargetSet",               MakeCategoryCode( LogClassCode.Measurement, LogFamilyCode.SvyBasic ) },
      { "OfsTape",                 MakeCategoryCode( LogClassCode.Measurement, LogFamilyCode.SvyBasic ) },
      { "OfsAngle",                MakeCategoryCode( LogClassCode.Measurement, LogFamilyCode.SvyBasic ) },
      { "OfsTarget",               MakeCategoryCode( LogClassCode.Measurement, LogFamilyCode.SvyBasic ) },
      { "OfsHD",                   MakeCategoryCode( LogClassCode.Measurement, LogFamilyCode.SvyBasic ) },
      { "OfsSD",                   MakeCategoryCode( LogClassCode.Measurement, LogFamilyCode.SvyBasic ) },
      { "OfsCylinder",             MakeCategoryCode( LogClassCode.Measurement, LogFamilyCode.SvyBasic ) },

      { "BatterRailCalc",          MakeCategoryCode( LogClassCode.StakeOut, LogFamilyCode.BatterRail ) },
      { "BatterRailData",          MakeCategoryCode( LogClassCode.StakeOut, LogFamilyCode.BatterRail ) },

      { "StkRoadCalc",             MakeCategoryCode( LogClassCode.StakeOut, LogFamilyCode.StkRoad ) },
      { "StkRoadData",             MakeCategoryCode( LogClassCode.StakeOut, LogFamilyCode.StkRoad ) },

      { "StkCoord",                MakeCategoryCode( LogClassCode.StakeOut, LogFamilyCode.StkCoord ) },
      { "StkCd2RwData",            MakeCategoryCode( LogClassCode.StakeOut, LogFamilyCode.StkAngDist ) },

      { "StkDivisionCalc",         MakeCategoryCode( LogClassCode.StakeOut, LogFamilyCode.StkDivision ) },
      { "StkDivisionData",         MakeCategoryCode( LogClassCode.StakeOut, LogFamilyCode.StkDivision ) },

      { "StkOfsLineCalc",          MakeCategoryCode( LogClassCode.StakeOut, LogFamilyCode.StkOffset ) },
      { "StkOfsLineData",          MakeCategoryCode( LogClassCode.StakeOut, LogFamilyCode.StkOffset ) },

      { "StkCnrLineCalc",          MakeCategoryCode( LogClassCode.StakeOut, LogFamilyCode.StkCorner ) },
      { "StkCnrLineData",          MakeCategoryCode( LogClassCode.StakeOut, LogFamilyCode.StkCorner ) },
      { "StkCnrCurvCalc",          MakeCategoryCode( LogClassCode.StakeOut, LogFamilyCode.StkCorner ) },
      { "StkCnrCurvData",          MakeCategoryCode( LogClassCode.StakeOut, LogFamilyCode.StkCorner ) },

      { "StnSetKpt",               MakeCategoryCode( LogClassCode.Measurement | LogClassCode.StakeOut, LogFamilyCode.StnSetup ) },
      { "StnSetRsct",              MakeCategoryCode( LogClassCode.Measurement | LogClassCode.StakeOut, LogFamilyCode.StnSetup ) },
      { "StnSetBM",                MakeCategoryCode( LogClassCode.Measurement | LogClassCode.StakeOut, LogFamilyCode.StnSetup ) },
      { "StnSetBS",                MakeCategoryCode( LogClassCode.Measurement | LogClassCode.StakeOut, LogFamilyCode.StnSetup ) },
      { "StnSetKln",               MakeCategoryCode( LogClassCode.Measurement | LogClassCode.StakeOut, LogFamilyCode.StnSetup ) },

      { "CogoInt4P",               MakeCategoryCode( LogClassCode.COGO, LogFamilyCode.CogoIntersection ) },
      { "CogoInt2L",               MakeCategoryCode( LogClassCode.COGO, LogFamilyCode.CogoIntersection ) },
      { "CogoIntCL",               MakeCategoryCode( LogClassCode.COGO, LogFamilyCode.CogoIntersection ) },
      { "CogoInt2C",               MakeCategoryCode( LogClassCode.COGO, LogFamilyCode.CogoIntersection ) },
      { "CogoIntPT",               MakeCategoryCode( LogClassCode.COGO, LogFamilyCode.CogoIntersection ) },

      { "CogoOfsLen",              MakeCategoryCode( LogClassCode.COGO, LogFamilyCode.CogoOffset ) },

      { "CogoArea",                MakeCategoryCode( LogClassCode.COGO, LogFamilyCode.CogoArea ) },

      { "CogoCd2Rw",               MakeCategoryCode( LogClassCode.COGO, LogFamilyCode.CogoCoord2Raw ) },
      { "CogoRw2Cd",               MakeCategoryCode( LogClassCode.COGO, LogFamilyCode.CogoCoord2Raw ) },

      { "CogoRefPt",               MakeCategoryCode( LogClassCode.COGO, LogFamilyCode.CogoRefPt ) },

      { "CogoRoadPt",              MakeCategoryCode( LogClassCode.COGO, LogFamilyCode.CogoRoadPt ) },

      { "SvyTsuikaiSetting",       MakeCategoryCode( LogClassCode.Tsuikai, LogFamilyCode.SvyTk ) },
      { "SvyTsuikaiData",          MakeCategoryCode( LogClassCode.Tsuikai, LogFamilyCode.SvyTk ) },

      { "SvyXSectionCrt",          MakeCategoryCode( LogClassCode.XSection, LogFamilyCode.SvyXSect ) },
      { "SvyXSectionEdit",         MakeCategoryCode( LogClassCode.XSection, LogFamilyCode.SvyXSect ) },
      { "SvyXSectionDel",          MakeCategoryCode( LogClassCode.XSection, LogFamilyCode.SvyXSect ) },
      { "SvyXSectionSel",          MakeCategoryCode( LogClassCode.XSection, LogFamilyCode.SvyXSect ) },
      { "SvyXSectionStn",          MakeCategoryCode( LogClassCode.XSection, LogFamilyCode.SvyXSect ) },
      { "SvyXSectionFprm",         MakeCategoryCode( LogClassCode.XSection, LogFamilyCode.SvyXSect ) },
      { "SvyXSectionPram",         MakeCategoryCode( LogClassCode.XSection, LogFamilyCode.SvyXSect ) },
      { "SvyXSectionPole",         MakeCategoryCode( LogClassCode.XSection, LogFamilyCode.SvyXSect ) },
      { "SvyXSectionRoad",         MakeCategoryCode( LogClassCode.Measurement, LogFamilyCode.SvyXSect ) },
      { "SvyXSectionRoadCoord",    MakeCategoryCode( LogClassCode.Measurement, LogFamilyCode.SvyXSect ) },
    };

    /// <summary>
    /// Instance state exposed through the properties above. The constructor sets all five fields,
    /// and nothing else checks them, so StartDate may be later than EndDate.
    /// </summary>
    private DateTime startDateField;
    private DateTime endDateField;
    private RangeType rangeField;
    private LogClassCode classField;
    private LogFamilyCode familyField;

    #region Category Code

    /// <summary>
    /// ログタグのカテゴリーコード　ログ端末
    /// </summary>
    [Flags]
    public enum LogClassCode
    {
      /// <summary>
      /// All sets all 16 bits that GetClassCode can return, so ANDing it with any defined class bit
      /// gives a non-zero result. It also covers bits that no class uses yet.
      /// </summary>
      All = 0xffff,
      /// <summary>
      /// Each class takes one bit, so a tag can belong to several classes at once. The station
      /// setup tags are registered under Measurement | StakeOut.
      /// </summary>
      Measurement = 1 << 0,
      StakeOut = 1 << 1,
      COGO = 1 << 2,
      Tsuikai = 1 << 3,
      XSection = 1 << 4,
    }

    /// <summary>
    /// ログタグのカテゴリーコード　機能分類名
    /// </summary>
    public enum LogFamilyCode
    {
      /// <summary>
      /// Zero serves as the wildcard in ContainsTag, and no entry in the table uses it as its
      /// family.
      /// </summary>
      All = 0x0000,

      /// <summary>
      /// Family values are plain sequential numbers rather than flags, so they are compared for
      /// equality. They must stay within 16 bits to fit the low half of a category code.
      /// </summary>
      SvyForm = 0x0001,
      SvyCheckForm = 0x0002,
      SvyCollection = 0x0003,
      SvySlope = 0x0004,
      SvyRemote = 0x0005,
      SvyOffset = 0x0006,
      SvyAsBuil = 0x0007,
      SvyBasic = 0x0008,

      BatterRail = 0x0009,

      StkRoad = 0x000A,

      StkCoord = 0x000B,
      StkAngDist = 0x000C,

      StkDivision = 0x000D,

      StkOffset = 0x000E,

      StkCorner = 0x000F,

      /// <summary>
      /// The one family shared by two classes; the StnSet tags carry both the Measurement and the
      /// StakeOut bit.
      /// </summary>
      StnSetup = 0x0010,

      CogoIntersection = 0x0011,

      CogoOffset = 0x0012,

      CogoArea = 0x0013,

      CogoCoord2Raw = 0x0014,

      CogoRefPt = 0x0015,

      CogoRoadPt = 0x0016,

      SvyTk = 0x0017,

      /// <summary>
      /// Besides the XSection tags, SvyXSectionRoad and SvyXSectionRoadCoord also use this family,
      /// but under the Measurement class. A filter of XSection plus SvyXSect therefore leaves them
      /// out.
      /// </summary>
      SvyXSect = 0x0018,
    }

    /// <summary>
    /// ログ取得区間の種別
    /// </summary>
    public enum RangeType
    {
      /// <summary>
      /// In HtmlTransform this value sets timeSearch to false, leaving from and to at
      /// DateTime.MinValue, so every entry passes the date check.
      /// </summary>
      All = 0,
      /// <summary>
      /// Both from and to are today, so only entries dated today are kept.
      /// </summary>
      Today = 1,
      /// <summary>
      /// Sets to to today and from to six days earlier, which is seven calendar days inclusive. For
      /// example, if today is the 10th, entries from the 4th through the 10th are kept.
      /// </summary>
      Week = 2,
      /// <summary>
      /// Takes its bounds from StartDate and EndDate without checking their order.
      /// </summary>
      Span = 3,
    }


    #endregion
  }

  /// <summary>
  /// LOGの属性を取得するクラス
  /// </summary>
  class LogAttribute
  {
    //ジョブ種別
    static internal string[] m_jobTypeText = {"TSFormControl", "General"};

    //点種別
    static internal string[] _m_pointTypeText =
    {
      "未定義", "基準点", "水準点", "主要点", "IP点", "中間点", "観測点", "測設点(観測)", "計算点",
    };

    //取込みフォーマット種別
    static internal string[] m_importFormatText = {"ACD", "SCD", "CCD", "SRD",};

    //書出しフォーマット種別
    static internal string[] m_exportFormatText =
    {
      "APA座標", "APA距離角度", "CSV座標", "SIMA座標",
      "SIMA横断(観測)", "SIMA横断(成果)", "SIMA路線",
    };

    //天候種別
    static internal string[] m_weatherText = "Undefined_Fine_Cloudy_Rain_Snow".Split('_');

    //風力種別
    static internal string[] m_windForceText = "Undefined_Windless_Soft_Gentle_Gale_Strong".Split('_');


    //補間点取得方法種別
    static internal string[] m_iPModeText = {"XSEC", "OTH"};

    //基準面標高測設種別
    static internal string[] m_MPTTypeText = "REG_CNT_TP_CTR".Split('_');

    //任意標高横断方向 種別
    static internal string[] m_directionTypeText = {"RGT", "LFT"};

    //観測方式種別
    static internal string[] m_observeTypeText = {"SGL", "CNT"};

    //対辺観測の観測方法種別
    static internal string[] m_remoteTypeText = "RAD_CNT".Split('_');

    //座標設定方式
    static internal string[] m_coordSettingTypeText = "COD_MSR".Split('_');

    //曲線パラメータ設定方式
    static internal string[] m_curvePrmTypeText = "SEP-RD_EP-DIR_RD-DIR_RD-ACL".Split('_');

    //追加横断座標計算法
    static internal string[] m_xSectionTypeText = {"MNG", "USR"};

    //出来形—監督値文字列
    static internal string[] m_formCtrlWorkerType =
    {
      "出来形観測-現場代理人", "出来形観測-品質保証人", "出来形点検-監督職員",
      "出来形点検-検査職員", "出来形観測-任意断面"
    };

    //出来形—監督値　出来形管理図の種別
    static internal string[] m_formCtrlTypeText = "HI_WD_SL".Split('_');

    //多角観測 観測方法 種別
    static internal string[] m_stakeoutTypeText = "PNT_LST".Split('_');

    //隅切り 直線 種別
    static internal string[] m_cornerCutOffLineTypeText = {"CNL", "VTL", "TPL"};

    //隅切り 曲線前後接線上に設置 種別
    static internal string[] m_cornerCutOffCurveTypeText = {"CNL", "ACR"};

    //延長線計算方法 種別
    static internal string[] m_defLineTypeText = {"PTPT", "PTA"};

    //方向角入力区分 種別
    static internal string[] m_offsetCalcTypeText = {"ATH", "CTA"};

    //線形方向角 計算 種別
    static internal string[] m_angleCalcTypeText = {"HA", "dHA"};

    //方位角の取得方法種別
    static internal string[] m_stationSetupTypeText = {"COD", "ANG"};

    //標高入力の種別
    static internal string[] m_BenchMarkTypeText = {"HEIGHT", "INSTHEIGHT"};

    //追加横断の多角種別
    static internal string[] m_TsuikaiTkTypeText = {"多角", "境界", "放射"};

    //追加横断の入力方法種別
    static internal string[] m_TsuikaiInputText = {"観測データ", "手入力データ"};

    //追加横断の観測面種別
    static internal string[] m_TsuikaiFaceText = {"反側", "正側"};

    //追加横断の観測点種別
    static internal string[] m_TsuikaiPointType = {"一般", "偏心", "検測"};

    //追加横断の再測、改測種別
    static internal string[] m_TsuikaiRetrytype = {"通常観測", "再測"};

    //追加横断の後視点情報種別
    static internal string[] m_TsuikaiBackSightType = {"後視点以外", "後視点"};

    //距離単位
    static internal string[] m_DistanceUnitType = {"Metres", "Feet INTL", "Feet US"};

    //角度単位
    static internal string[] m_AngleUnitType = {"DDDMMSS", "DDDMMSS", "Gons", "Mils 6400", "DDDMMSS"};

    //角度測定方向
    static internal string[] m_Azimuth0Type = "North_South".Split('_');

    //鉛直角測定種別
    static internal string[] m_VA0Type = "Zenith_Horizontal_Compass".Split('_');

    //座標の順序
    static internal string[] m_CoorOrderType = "NEZ_ENZ".Split('_');

    //水平角基準
    static internal string[] m_HA0Type = "Azimuth_HA zero to BS".Split('_');

    //次元(二次元、三次元)
    static internal string[] m_Dimention = "2D 3D".Split(' ');


    /// <summary>
    /// ジョブ種別
    /// </summary>
    internal string GetJobType(int jobNo)
    {
      // Every getter in this class indexes an array with no bounds check. An index outside the
      // array throws IndexOutOfRangeException; for this array the valid range is 0..1.
      return m_jobTypeText[jobNo];
    }

    /// <summary>
    /// 点種別
    /// </summary>
    internal string GetPointType(int pointType)
    {
      // Starts at 0, so a pointType that matches no case label returns the first entry. The labels
      // are compared against the int argument without a cast, which means they must be integer
      // constants.
      int index = 0;
      switch (pointType)
      {
        case SurveyCoordinate.PointType.Undefined:
          {
            index = 0;
            break;
          }
        case SurveyCoordinate.PointType.ControlPoint:
          {
            index = 1;
            break;
          }
        case SurveyCoordinate.PointType.BenchMarkPoint:
          {
            index = 2;
            break;
          }
        case SurveyCoordinate.PointType.ElementPoint:
          {
            index = 3;
            break;
          }
        case SurveyCoordinate.PointType.IntersectionPoint:
          {
            index = 4;
            break;
          }
        case SurveyCoordinate.PointType.IntermediatePoint:
          {
            index = 5;
            break;
          }
        case SurveyCoordinate.PointType.MeasurePoint:
          {
            index = 6;
            break;
          }
        case SurveyCoordinate.PointType.StakeoutPoint:
          {
            index = 7;
            break;
          }
        // CalculatedPoint and TemporaryPoint both map to the same last entry, index 8.
        case SurveyCoordinate.PointType.CalculatedPoint:
        case SurveyCoordinate.PointType.TemporaryPoint:
          {
            index = 8;
            break;
          }
      }
      // The switch only ever produces index values from 0 to 8, and the table has nine entries, so
      // this lookup cannot go out of range.
      return _m_pointTypeText[index];
    }

    /// <summary>
    /// 取込みフォーマット種別
    /// </summary>
    internal string GetImportFormat(int importFormatNo)
    {
      // Four entries, valid indexes 0..3.
      return m_importFormatText[importFormatNo];
    }

    /// <summary>
    /// 書出しフォーマット種別
    /// </summary>
    internal string GetExportFormat(int exportFormatNo)
    {
      // Seven entries, valid indexes 0..6.
      return m_exportFormatText[exportFormatNo];
    }

    /// <summary>
    /// 天候種別
    /// </summary>
    internal string GetWeatherType(int weatherNo)
    {
      // The underscore split gives five entries, so weatherNo 0..4 is valid and 0 yields
      // "Undefined".
      return m_weatherText[weatherNo];
    }

    /// <summary>
    /// 風力種別
    /// </summary>
    internal string GetWindForceType(int windForceNo)
    {
      // The split gives six entries, indexes 0..5, with 0 mapping to "Undefined".
      return m_windForceText[windForceNo];
    }

    /// <summary>
    /// 補間点取得方法種別
    /// </summary>
    internal string GetIPModeType(int iPModeNo)
    {
      return m_iPModeText[iPModeNo];
    }

    /// <summary>
    /// 基準面標高測設種別
    /// </summary>
    internal string GetMPTType(int PointTypeNo)
    {
      // The split gives four entries, indexes 0..3.
      return m_MPTTypeText[PointTypeNo];
    }

    /// <summary>
    /// 任意標高横断方向 種別
    /// </summary>
    internal string GetDirectionType(int DirectionTypeNo)
    {
      return m_directionTypeText[DirectionTypeNo];
    }

    /// <summary>
    /// 観測方式種別
    /// </summary>
    internal string GetObserveType(int observeTypeNo)
    {
      return m_observeTypeText[observeTypeNo];
    }

    /// <summary>
    /// 対辺観測の観測方法種別
    /// </summary>
    internal string GetRemoteType(int remoteTypeNo)
    {
      return m_remoteTypeText[remoteTypeNo];
    }

    /// <summary>
    /// 座標設定方式
    /// </summary>
    internal string GetCoordSettingType(int coordSettingTypeNo)
    {
      return m_coordSettingTypeText[coordSettingTypeNo];
    }

    /// <summary>
    /// 曲線パラメータ設定方式
    /// </summary>
    internal string GetCurvePrmType(int curvePrmTypeNo)
    {
      // Splitting on '_' leaves the hyphens in place, giving four entries such as "SEP-RD". The
      // valid indexes are 0..3.
      return m_curvePrmTypeText[curvePrmTypeNo];
    }

    /// <summary>
    /// 追加横断座標計算法
    /// </summary>
    internal string GetXSectionType(int xSectionTypeNo)
    {
      return m_xSectionTypeText[xSectionTypeNo];
    }

    /// <summary>
    /// 出来形—監督値文字列
    /// </summary>
    internal string GetWorkerType(int workerType)
    {
      // Five entries, indexes 0..4.
      return m_formCtrlWorkerType[workerType];
    }

    /// <summary>
    /// 出来形—監督値　出来形管理図の種別
    /// </summary>
    internal string GetFormCtrlType(int formCtrlTypeNo)
    {
      // The split gives three entries, indexes 0..2.
      return m_formCtrlTypeText[formCtrlTypeNo];
    }

    /// <summary>
    /// 多角観測 観測方法種別
    /// </summary>
    internal string GetStakeoutType(int stakeoutTypeNo)
    {
      return m_stakeoutTypeText[stakeoutTypeNo];
    }

    /// <summary>
    /// 隅切り 直線 種別文字列
    /// </summary>
    internal string GetCornerCutOffLineType(int cornerCutOffLineTypeNo)
    {
      return m_cornerCutOffLineTypeText[cornerCutOffLineTypeNo];
    }

    /// <summary>
    /// 隅切り 曲線 種別文字列
    /// </summary>
    internal string GetCornerCutOffCurveType(int cornerCutOffCurveTypeNo)
    {
      return m_cornerCutOffCurveTypeText[cornerCutOffCurveTypeNo];
    }

    /// <summary>
    /// 延長線計算法種別
    /// </summary>
    internal string GetDefLineType(int defLineTypeNo)
    {
      return m_defLineTypeText[defLineTypeNo];
    }

    /// <summary>
    /// 方向角入力区分 種別文字列
    /// </summary>
    internal string GetOffsetCalcType(int offsetCalcTypeNo)
    {
      return m_offsetCalcTypeText[offsetCalcTypeNo];
    }

    /// <summary>
    /// 線形方向角 計算 種別
    /// </summary>
    internal string GetAngleCalcType(int angleCalcTypeNo)
    {
      return m_angleCalcTypeText[angleCalcTypeNo];
    }

    /// <summary>
    /// 方位角の取得方法種別
    /// </summary>
    internal string GetStationSetupType(int stationSetupTypeNo)
    {
      return m_stationSetupTypeText[stationSetupTypeNo];
    }

    /// <summary>
    /// 標高入力の種別
    /// </summary>
    internal string GetBenchMarkType(int BenchMarkTypeNo)
    {
      return m_BenchMarkTypeText[BenchMarkTypeNo];
    }

    /// <summary>
    /// 追加横断の多角種別
    /// </summary>
    internal string GetTsuikaiTkType(int TkType)
    {
      // Casts each enum member to int so it can be compared with the int argument.
      int index;
      switch (TkType)
      {
        case (int)TkSurveyType.Traverse:
          {
            index = 0;
            break;
          }
        case (int)TkSurveyType.Brder:
          {
            index = 1;
            break;
          }
        // Radial and any value that matches no label share index 2. This method therefore never
        // indexes outside its three-entry table.
        case (int)TkSurveyType.Radial:
        default:
          {
            index = 2;
            break;
          }
      }
      return m_TsuikaiTkTypeText[index];
    }

    /// <summary>
    /// 追加横断の入力方法種別
    /// </summary>
    internal string GetTsuikaiInputtype(int InputType)
    {
      // Two entries; 0 and 1 are valid.
      return m_TsuikaiInputText[InputType];
    }

    /// <summary>
    /// 追加横断の観測面種別
    /// </summary>
    internal string GetTsuikaiFaceType(int FaceType)
    {
      return m_TsuikaiFaceText[FaceType];
    }

    /// <summary>
    /// 追加横断の観測点種別
    /// </summary>
    internal string GetTsuikaiPointType(int PointType)
    {
      return m_TsuikaiPointType[PointType];
    }

    /// <summary>
    /// 追加横断の再測、改測種別
    /// </summary>
    internal string GetRetrytype(int RetryType)
    {
      return m_TsuikaiRetrytype[RetryType];
    }

    /// <summary>
    /// 追加横断の後視点情報種別
    /// </summary>
    internal string GetBackSightInfo(int BackSightType)
    {
      return m_TsuikaiBackSightType[BackSightType];
    }

    /// <summary>
    /// 距離単位
    /// </summary>
    internal string DistanceUnitType(int DistanceUnit)
    {
      // Three entries, indexes 0..2.
      return m_DistanceUnitType[DistanceUnit];
    }

    /// <summary>
    /// 角度単位
    /// </summary>
    internal string AngleUnitType(int AngleUnit)
    {
      // Five entries, three of which hold the same text, so several indexes return identical
      // strings.
      return m_AngleUnitType[AngleUnit];
    }

    /// <summary>
    /// 角度測定方向
    /// </summary>
    internal string Azimuth0Type(int Azimuth0)
    {
      return m_Azimuth0Type[Azimuth0];
    }

    /// <summary>
    /// 鉛直角測定種別
    /// </summary>
    internal string VA0Type(int VA0)
    {
      return m_VA0Type[VA0];
    }

    /// <summary>
    /// 座標の順序
    /// </summary>
    internal string CoorOrderType(int CoorOrder)
    {
      return m_CoorOrderType[CoorOrder];
    }

    /// <summary>
    /// 水平角基準
    /// </summary>
    internal string HA0Type(int HA0)
    {
      // The split is on '_' only, so the second entry keeps its spaces as "HA zero to BS".
      return m_HA0Type[HA0];
    }

    /// <summary>
    /// 次元(二次元、三次元)
    /// </summary>
    internal string Dimention(int dimention)
    {
      // Splits on a space rather than '_', giving "2D" at index 0 and "3D" at index 1.
      return m_Dimention[dimention];
    }
  }
}
