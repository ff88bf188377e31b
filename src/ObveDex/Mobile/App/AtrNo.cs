namespace ObveDex.Mobile.App
{
    #region AtrNoの定義

    //■ AtrNoの定義
    public enum AtrNo : int
    {
        /// <summary>
        /// Numeric values are stored and exchanged, so members must never be reordered, removed or
        /// inserted in the middle; any new member belongs at the end, before nothing that already
        /// has a stored value.
        /// </summary>
        None = -1,
        /// <summary>
        /// Values are explicit only up to here; every later member takes the previous value plus
        /// one, so Job_Kind is 2, Job_DesignFile is 3 and so on.
        /// </summary>
        LogTime = 0,          // ポイント時刻（ローカル時刻）
        LogTimeTUO = 1,       // ポイント時刻（状態局地時刻＋UTO）
        /// <summary>
        /// Implicitly numbered from here: inserting a line anywhere below shifts the code of every
        /// member after it and breaks data already written with the old numbers.
        /// </summary>
        Job_Kind,             // 計測データ管理-種類
        Job_DesignFile,       // 計測データ管理-設計データ
        Job_SvFolder,         // 計測データ管理-保存フォルダ
        Job_ScaleFactor,      // 計測データ管理-スケールファクタ
        Job_CR,               // 計測データ管理-器械定数
        Job_Temp,             // 計測データ管理-温度
        Job_Press,            // 計測データ管理-気圧
        Job_PrismConst,       // 計測データ管理-プリズム定数
        Job_SOFT,             // 計測データ管理-機器情報-ソフトウェア
        Job_VER,              // 計測データ管理-機器情報-ソフトウェアバージョン
        Job_INST,             // 計測データ管理-機器情報-機種名
        Job_SN,               // 計測データ管理-機器情報-製造番号
        Job_DUN,              // 計測データ管理-機器情報-距離単位
        Job_AUN,              // 計測データ管理-機器情報-角度単位
        Job_PUN,              // 計測データ管理-機器情報-気圧単位
        Job_TUN,              // 計測データ管理-機器情報-温度単位
        Job_ZA0,              // 計測データ管理-機器情報-天頂角基準
        Job_VA0,              // 計測データ管理-機器情報-高度角基準
        Job_COD,              // 計測データ管理-機器情報-補正データ（COD　60オン、120オフ）
        Job_HA0,              // 計測データ管理-機器情報-水平角基準
        Job_TILT,             // 計測データ管理-機器情報-傾斜補正
        Job_DATE,             // 計測データ管理-機器情報-日付・時刻
        Job_SPN,              // 計測データ管理-ポイント接続ファイル名
        Job_Point,            // 計測データ管理-計測点点数
        /// <summary>
        /// Coord_Point is 27 because it follows Job_Point at 26; the coordinate block runs 27 to 51
        /// with four repeated groups of name, N, E and Z.
        /// </summary>
        Coord_Point,          // 座標計算-計測点番号
        Coord_N,              // 座標計算-北距（Ｎ）
        Coord_E,              // 座標計算-東距（Ｅ）
        Coord_Z,              // 座標計算-標高値（Ｚ）
        Coord_PType,          // 座標計算-ポイントタイプ
		/// <summary>
		/// Indentation differs by tabs here but the value still follows sequentially from
		/// Coord_PType.
		/// </summary>
		Coord_PAtrb,          // 座標計算-ポイントアトリビュート
		Coord_PNote,          // 座標計算-ポイントノート
        Coord_PKind,          // 座標計算-座標種別（設計値、測定値）
		Coord_PSource,		  // 座標計算-観測元（SDorHT）
        /// <summary>
        /// The four groups below each occupy four consecutive codes in the order name, N, E, Z;
        /// code that steps through them by offset depends on that spacing.
        /// </summary>
        Coord_Point1,         // 座標計算-両自由設置点点名１
        Coord_P1N,            // 座標計算-両自由設置点北距１
        Coord_P1E,            // 座標計算-両自由設置点東距１
        Coord_P1Z,            // 座標計算-両自由設置点標高値１
        Coord_Point2,         // 座標計算-両自由設置点点名２
        Coord_P2N,            // 座標計算-両自由設置点北距２
        Coord_P2E,            // 座標計算-両自由設置点東距２
        Coord_P2Z,            // 座標計算-両自由設置点標高値２
        Coord_Point3,         // 座標計算-両自由設置点点名３
        Coord_P3N,            // 座標計算-両自由設置点北距３
        Coord_P3E,            // 座標計算-両自由設置点東距３
        Coord_P3Z,            // 座標計算-両自由設置点標高値３
        Coord_Point4,         // 座標計算-両自由設置点点名４
        Coord_P4N,            // 座標計算-両自由設置点北距４
        Coord_P4E,            // 座標計算-両自由設置点東距４
        Coord_P4Z,            // 座標計算-両自由設置点標高値４
        RoadPrm_RdName,       // 路線パラメータ-路線
        RoadPrm_RdPitch,      // 路線パラメータ-路線距離
        RoadPrm_SelRoad,      // 路線パラメータ-変更元の表示
        RoadPrm_OldRoad,      // 路線パラメータ-変更元の内容
        RoadPrm_NewRoad,      // 路線パラメータ-新規作成時の内容
        RoadPrm_RmvRoad,      // 路線パラメータ-変更時の内容
        SvFrm_SlopeAera,      // 定型設定値-法面積
        SvFrm_PlaneArea,      // 定型設定値-投影面積
        SvFrm_PlnLength,      // 定型設定値-水平長
        SvFrm_MsrLength,      // 定型設定値-斜長
        SvFrm_DiffLength,     // 定型設定値-比高
        ImpFormat,            // インポートデータ-形式
        ImpFile,              // インポートデータ-ファイル名
        ExpFormat,            // エクスポートフォーマット-形式
        /// <summary>
        /// Raw total-station observations; units noted per member are those of the stored value,
        /// for example millimetres for distances and degrees for angles.
        /// </summary>
        TSRaw_SD,             // ＴＳ生観測値-光波観測値（MM）
        TSRaw_HD,             // ＴＳ生観測値-水平距離（MM）
        TSRaw_HA,             // ＴＳ生観測値-水平角（DEGREE）
        TSRaw_AZ,             // ＴＳ生観測値-方位角（DEGREE）
        TSRaw_VA,             // ＴＳ生観測値-高低角（DEGREE）
        TSRaw_HT,             // ＴＳ生観測値-反射プリズム高（MM）
        TSRaw_OT,             // ＴＳ生観測値-観測時刻（HHMMSS）
        TSRaw_OTMS,           // ＴＳ生観測値-観測時刻（NNNNMMMMMM）
        TSRaw_AverageCount,   // ＴＳ生観測値-平均計測回数
        TSRaw_PrismConst,     // ＴＳ生観測値-プリズム定数（MM）
        TSRaw_TargetKind,     // ＴＳ生観測値-ターゲット種類
        TSRaw_MeasureAccuracy,// ＴＳ生観測値-計数精度
        /// <summary>
        /// Target 1 and target 2 members repeat the same seven fields in the same order, so the two
        /// blocks are seven codes apart.
        /// </summary>
        TSRaw_SD1,            // ＴＳ生観測値-光波観測値（MM）-ターゲット１
        TSRaw_HD1,            // ＴＳ生観測値-水平距離（MM）-ターゲット１
        TSRaw_HA1,            // ＴＳ生観測値-水平角（DEGREE）-ターゲット１
        TSRaw_VA1,            // ＴＳ生観測値-高低角（DEGREE）-ターゲット１
        TSRaw_HT1,            // ＴＳ生観測値-反射プリズム高（MM）-ターゲット１
        TSRaw_PrismConst1,    // ＴＳ生観測値-プリズム定数（MM）-ターゲット１
        TSRaw_OT1,            // ＴＳ生観測値-観測時刻（HHMMSS）-ターゲット１
        TSRaw_SD2,            // ＴＳ生観測値-光波観測値（MM）-ターゲット２
        TSRaw_HD2,            // ＴＳ生観測値-水平距離（MM）-ターゲット２
        TSRaw_HA2,            // ＴＳ生観測値-水平角（DEGREE）-ターゲット２
        TSRaw_VA2,            // ＴＳ生観測値-高低角（DEGREE）-ターゲット２
        TSRaw_HT2,            // ＴＳ生観測値-反射プリズム高（MM）-ターゲット２
        TSRaw_PrismConst2,    // ＴＳ生観測値-プリズム定数（MM）-ターゲット２
        TSRaw_OT2,            // ＴＳ生観測値-観測時刻（HHMMSS）-ターゲット２
        /// <summary>
        /// Instrument point 1 and point 2 blocks each hold five fields in the same order, five
        /// codes apart.
        /// </summary>
        TSRaw_P1SD,           // ＴＳ生観測値-器械点１で観測した光波観測値の(SD)（ｍｍ）
        TSRaw_P1HA,           // ＴＳ生観測値-器械点１で観測した水平角の(HA)（DEGREE）
        TSRaw_P1VA,           // ＴＳ生観測値-器械点１で観測した高低角の(VA)（DEGREE）
        TSRaw_P1HT,           // ＴＳ生観測値-器械点１で観測した反射プリズム高の(HT)（ｍｍ）
        TSRaw_P1OT,           // ＴＳ生観測値-器械点１で観測した観測時刻（HHMMSS）
        TSRaw_P2SD,           // ＴＳ生観測値-器械点２で観測した光波観測値の(SD)（ｍｍ）
        TSRaw_P2HA,           // ＴＳ生観測値-器械点２で観測した水平角の(HA)（DEGREE）
        TSRaw_P2VA,           // ＴＳ生観測値-器械点２で観測した高低角の(VA)（DEGREE）
        TSRaw_P2HT,           // ＴＳ生観測値-器械点２で観測した反射プリズム高の(HT)（ｍｍ）
        TSRaw_P2OT,           // ＴＳ生観測値-器械点２で観測した観測時刻（HHMMSS）
        TSRawOfs_LftRgt,      // ＴＳ生観測値-左右オフセット量（MM）
        TSRawOfs_FwdBk,       // ＴＳ生観測値-前後オフセット量（MM）
        TSRawOfs_UpDwn,       // ＴＳ生観測値-上下オフセット量（MM）
        TSRawOfs_COSD,        // ＴＳ生観測値-オフセットの光波観測値（SD）
        TSRawOfs_COHA,        // ＴＳ生観測値-オフセットの水平角（HA）（DEGREE）
        TSRawOfs_COVA,        // ＴＳ生観測値-オフセットの高低角（VA）（DEGREE）
        TSRawOfs_COHT,        // ＴＳ生観測値-オフセットのターゲットの高さ（HT）
        TSRawOfs_P1P2,        // ＴＳ生観測値-オフセットの設置点Ｐ１からＰ２への方位角（P12HAB）（DEGREE）
        TSRawOfs_P2Pt,        // ＴＳ生観測値-オフセットの設置点Ｐ２からＰｔへの方位角（P23HAB）（DEGREE）
        TSRawOfs_P1P2Calc,    // ＴＳ生観測値-オフセットの設置点Ｐ１からＰ２への方位角（P12HAB）計算値（DEGREE）
        TSRawOfs_AHD,         // ＴＳ生観測値-オフセットの傾斜補正後の水平角（AHD）（DEGREE）
        TSRawOfs_ASD,         // ＴＳ生観測値-オフセットの傾斜補正後の光波観測値（ASD）（DEGREE）
        TSRawOfs_HA1,         // ＴＳ生観測値-オフセットのターゲット１の水平角（P1AHD:ターゲット１の傾斜補正あり水平角）（DEGREE）
        TSRawOfs_VA1,         // ＴＳ生観測値-オフセットのターゲット１の高低角（P1VA:ターゲット１の高低角）（DEGREE）
        TSRawOfs_HA2,         // ＴＳ生観測値-オフセットのターゲット２の水平角（P2AHD:ターゲット２の傾斜補正あり水平角）（DEGREE）
        TSRawOfs_VA2,         // ＴＳ生観測値-オフセットのターゲット２の高低角（P2VA:ターゲット２の高低角）（DEGREE）
        TSRawOfs_Radius,      // ＴＳ生観測値-オフセットの半径（Circle用で半径）（MM）
        SvXSec_XSectionName,  // 横断記録-記録名
        SvXSec_Cumulative,    // 横断記録-累加距離
        SvXSec_DateTime,      // 横断記録-日時
        SvXSec_Weather,       // 横断記録-天気
        SvXSec_WindForce,     // 横断記録-風力
        SvXSec_Model,         // 横断記録-機種
        SvXSec_Serial,        // 横断記録-製造番
        SvXSec_Worker,        // 横断記録-係員
        SvXSec_IPMode,        // 横断記録-IP計算モード
        SvXSec_SP,            // 横断記録-計測終端SP
        SvXSec_OFD,           // 横断記録-設置点からのオフセット距離
        SvXSec_CPO,           // 横断記録-中心点とのオフセット距離
        SvXSec_HBMode,        // 横断記録-見通しを考慮モード
        SvXSec_WSD,           // 横断記録-幅算出単位距離
        SvXSec_MPT,           // 横断記録-幅計算基点距離
        SvXSec_DIR,           // 横断記録-計測始端方向
        SvXSec_SL,            // 横断記録-計測終端方向
        SvAsBLT_Direction,    // 路面設置-設置方向
        SvAsBLT_CenterSL,     // 路面設置-センター測線名
        SvAsBLT_SlopeCL,      // 路面設置-センター距離
        SvAsBLT_Width,        // 路面設置-設置幅
        SvAsBLT_Slope,        // 路面設置-横断らい値
        SvAsBLT_CntN,         // 路面設置-センター杭+普通杭Ｎ
        SvAsBLT_CntE,         // 路面設置-センター杭+普通杭Ｅ
        SvAsBLT_CntZ,         // 路面設置-センター杭+普通杭Ｚ
        SvAsBLT_TLAngle,      // 路面設置-ｴｯｼﾞ角
        SvSlp_ObsMethod,      // 法面積-光波観測方法
        SvSlp_SlopeArea,      // 法面積-法面積
        SvSlp_PlaneArea,      // 法面積-投影面積
        SvRmt_RObsMethod,     // リモート観測-光波観測方法
        SvRmt_RSD,            // リモート観測-斜距離
        SvRmt_RVD,            // リモート観測-高低差
        SvRmt_RHD,            // リモート観測-水平距離
        SvRmt_RAZ,            // リモート観測-方位角
        SvRmt_SE,             // リモート観測-観測堤長
        SvRmt_RGD,            // リモート観測-高低参考点距離
        SvRmt_HM,             // リモート観測-高低基準点
        SvOfsL_CPointCoordSetting,  // オフセット両自由設置直線-中心点種別
        SvOfsL_Ha,            // オフセット両自由設置直線-Ha
        SvOfsL_Length,        // オフセット両自由設置直線-計測自由オフセット距離
        SvOfsL_Width,         // オフセット両自由設置直線-幅
        SvOfsL_Height,        // オフセット両自由設置直線-高低差
        SvOfsL_DH,            // オフセット両自由設置直線-平地距離
        SvOfsL_REF,           // オフセット両自由設置直線-REF(中心点からのオフセット位置)
        SvOfsC_DefCurve,      // オフセット両自由設置円－データ定義
        SvOfsC_HA1,           // オフセット両自由設置円－水平角１
        SvOfsC_HA2,           // オフセット両自由設置円－水平角２
        SvOfsC_ArcLeng,       // オフセット両自由設置円－弧長
        SvOfsC_Radius,        // オフセット両自由設置円－半径
        SvOfsC_CPointCoordSetting,  // オフセット両自由設置円－中心点種別
        SvColl_ObsMethod,     // 路面積-光波観測方法
        SvFrm_SecSelection,   // 定形作成-計測データ選択区分
        SvFrm_ConstName,      // 定形作成-計測者名
        SvFrm_WorkerType,     // 定形作成-計測者区分
        SvFrm_WatCher,        // 定形作成-立会者
        SvFrm_Remarks,        // 定形作成-備考
        SvFrm_ObsPoint,       // 定形作成-計測した機械点
        SvFrm_FObsMethod,     // 定型作成-観測方法
        SvFrm_DPoint,         // 定形作成-測点名
        SvFrm_OPCD,           // 定形作成-オフセットコード
        SvFrm_DFSL,           // 定形作成-測線
        SvFrm_DFCL,           // 定形作成-距離
        SvFrm_DFXSEC,         // 定形作成-路線断面図
        SvFrm_SD,             // 定形作成-光波観測値（MM）
        SvFrm_DFSD,           // 定形作成-光波観測値（MM）-定形用
        SvFrm_WD,             // 定形作成-幅（MM）
        SvFrm_DFWD,           // 定形作成-幅（MM）-定形用
        SvFrm_TH,             // 定形作成-高低差
        SvFrm_DFTH,           // 定形作成-高低差（定形用）
        SvFrm_DE,             // 定形作成-偏心量（MM）
        SvFrm_DFDE,           // 定形作成-偏心量（MM）-定形用
        SvFrm_LAYUP,          // 定形作成-層厚
        SvFrm_LAYDWN,         // 定形作成-切土量
        SvFrm_MST,            // 定形作成-測定戻り
        SvTSui_HTSUI,         // ＴＳ水準－器械高
        SvTSui_VTSUI,         // ＴＳ水準－反射プリズム高
        SvTSui_SDSET,         // ＴＳ水準－距離設定
        SvTSui_SDDOK,         // ＴＳ水準－距離表示
        SvTSui_BAI,           // ＴＳ水準－倍数
        SvTSui_KAN,           // ＴＳ水準－加算数
        SvTSui_KODS,           // ＴＳ水準－設計値初期値
        SvTSui_HKAK,          // ＴＳ水準－机上計算
        SvTSui_SETN,          // ＴＳ水準－測定値設定
        SvTSui_SETK,          // ＴＳ水準－補正値設定
        SvTSui_KODJ,           // ＴＳ水準－観測値初期値
        SvTSui_TSN,           // ＴＳ水準－測定戻り
        SvTSui_FAC,           // ＴＳ水準－補間数
        SvTSui_TkS,           // ＴＳ水準－追加/置換フラグ
        SvTSui_TYP,           // ＴＳ水準－基準値/観測値フラグ
        SvTSui_RTY,           // ＴＳ水準－RSTYPE（取り込み時）
        SvTSui_BSF,           // ＴＳ水準－基準点測量フラグ（取り込み時）
        SvTSui_SD1,           // ＴＳ水準－第１視準光波観測値
        SvTSui_SD2,           // ＴＳ水準－第２視準光波観測値
        SvTSui_INSD,          // ＴＳ水準－測定器の光波観測値
        SvTSui_INHA,          // ＴＳ水準－測定器の水平角
        SvTSui_INVA,          // ＴＳ水準－測定器の高低角
        /// <summary>
        /// Members named after the output file obs.dat keep their numbers tied to that file's
        /// content; renumbering changes what is written to it.
        /// </summary>
        ObsData_RPoint,       // 出力ファイル(obs.dat)-Remote Elementの点番号
        ObsData_ObsN,         // 出力ファイル(obs.dat)-Remote Elementの北座標
        ObsData_ObsE,         // 出力ファイル(obs.dat)-Remote Elementの東座標
        ObsData_ObsZ,         // 出力ファイル(obs.dat)-Remote Elementの高さ
        StkBatt_FX,           // 横断幅杭設置-路線
        StkBatt_HTD,          // 横断幅杭設置-HT-DESIGNED
        StkBatt_HOD,          // 横断幅杭設置-HT-OFFSET DESIGNED
        StkBatt_HPD,          // 横断幅杭設置-HT-PALING DESIGNED
        StkBatt_FCP,          // 横断幅杭設置-センター杭本数
        StkBatt_FCL,          // 横断幅杭設置-センター距離
        StkBatt_SL,           // 横断幅杭設置-測線
        StkBatt_OPSL,          // 横断幅杭設置-オフセット測線
        StkBatt_BPV,          // 縦断幅杭設置-BP杭本数
        StkBatt_BPH,          // 縦断幅杭設置-センター距離
        StkRoad_Stkeout,      // 路線中心杭設置-設置方向
        StkRoad_WDistn,       // 路線中心杭設置-道路（全幅）
        StkRoad_WElement,     // 路線中心杭設置-平面線形
        StkData_dN,           // 横断図出力-測線(北方向位置)
        StkData_dE,           // 横断図出力-測線(東方向位置)
        StkData_dZ,           // 横断図出力-測線(標高)
        StkDiv_NumPart,       // 3等分割-分割数
        StkLin_LDesign,       // 距離標間を等分割-分割間距離
        StkCnr_CDesign,       // 測線屈折間の設置-設計値
        CogoCP_CPoint1,       // COGO 境界交点計算-C1
        CogoCP_C1N,           // COGO 境界交点計算-C1N
        CogoCP_C1E,           // COGO 境界交点計算-C1E
        CogoCP_C1Z,           // COGO 境界交点計算-C1Z
        CogoCP_SLineDef1,     // COGO 境界交点計算-L1 Start Line Def
        CogoCP_Angle1,        // COGO 境界交点計算-Angle1
        CogoCP_SLineDef2,     // COGO 境界交点計算-L2 Start Line Def
        CogoCP_Angle2,        // COGO 境界交点計算-Angle2
        /// <summary>
        /// Shares the description of CogoCP_SLineDef1 but is a distinct code with its own value.
        /// </summary>
        CogoCP_SLineDef,      // COGO 境界交点計算-L1 Start Line Def
        CogoCP_CPoint2,       // COGO 境界交点計算-C2
        CogoCP_C2N,           // COGO 境界交点計算-C2N
        CogoCP_C2E,           // COGO 境界交点計算-C2E
        CogoCP_C2Z,           // COGO 境界交点計算-C2Z
        CogoCP_OfAngle1,      // COGO 境界交点計算-OffsetAngle1
        CogoCP_OfAngle2,      // COGO 境界交点計算-OffsetAngle2
        CogoCP_OfLength1,     // COGO 境界交点計算-OffsetLength1
        CogoCP_OfLength2,     // COGO 境界交点計算-OffsetLength2
        CogoCP_CntPoint1,     // COGO 境界交点計算-Center1
        CogoCP_CP1N,          // COGO 境界交点計算-CP1N
        CogoCP_CP1E,          // COGO 境界交点計算-CP1E
        CogoCP_Radius1,       // COGO 境界交点計算-Radius1
        CogoCP_CntPoint2,     // COGO 境界交点計算-Center2
        CogoCP_CP2N,          // COGO 境界交点計算-CP2N
        CogoCP_CP2E,          // COGO 境界交点計算-CP2E
        CogoCP_Radius2,       // COGO 境界交点計算-Radius2
        CogoOfs_CoordCalc,    // COGO オフセット座標計算-計算方法
        CogoAra_AREA,         // COGO 面積計算-面積
        CogoAra_PER,          // COGO 面積計算-延長
        CogoAng_AngCalc,      // COGO 角度計算-計算方法
        CogoAng_CA,           // COGO 角度計算-夾角
        CogoAng_HDP1P2,       // COGO 角度計算-水平距離(P1-P2)
        CogoAng_HDP1P3,       // COGO 角度計算-水平距離(P1-P3)
        CogoRefPt_BP,         // COGO 参照点計算-基点点名
        CogoRefPt_BPN,        // COGO 参照点計算-基点北距
        CogoRefPt_BPE,        // COGO 参照点計算-基点東距
        CogoRefPt_BPZ,        // COGO 参照点計算-基点標高
        CogoRefPt_EP,         // COGO 参照点計算-終点点名
        CogoRefPt_EPN,        // COGO 参照点計算-終点北距
        CogoRefPt_EPE,        // COGO 参照点計算-終点東距
        CogoRefPt_EPZ,        // COGO 参照点計算-終点標高
        CogoRefPt_CP,         // COGO 参照点計算-参照点点名
        CogoRefPt_CPN,        // COGO 参照点計算-参照点北距
        CogoRefPt_CPE,        // COGO 参照点計算-参照点東距
        CogoRefPt_CPZ,        // COGO 参照点計算-参照点標高
        CogoRefPt_AddDist,    // COGO 参照点計算-追加距離
        StnData_BSDesignMethod,    // ステーション計算-後視点設計データ使用方法
        StnData_BP,           // ステーション計算-自局点点名
        StnData_IP,           // ステーション計算-IP点
        StnData_Ni,           // ステーション計算-自局点北距
        StnData_Ei,           // ステーション計算-自局点東距
        StnData_Zi,           // ステーション計算-自局点標高
        StnData_Nb,           // ステーション計算-後視点北距
        StnData_Eb,           // ステーション計算-後視点東距
        StnData_Zb,           // ステーション計算-後視点標高
        StnData_HI,           // ステーション計算-器械高
        StnData_BS,           // ステーション計算-反射プリズム高
        StnData_AZ,           // ステーション計算-自局点から後視点へのベアリング
        StnData_OT,           // ステーション計算-観測点
        StnRsct_dPhi,         // 残差計算-残差
        StnRsct_SIGMA,        // 残差計算-標準偏差
        StnRsct_stdN,         // 残差計算-標準偏差(北)
        StnRsct_stdE,         // 残差計算-標準偏差(東)
        StnRsct_stdZ,         // 残差計算-標準偏差(標高)
        StnRsct_KPoint,       // 残差計算-点名
        StnRsct_dHA,          // 残差計算-水平角誤差(秒)
        StnRsct_dVD,          // 残差計算-高低差誤差(ｍｍ)
        StnRsct_dHD,          // 残差計算-水平距離誤差(ｍｍ)
        StnData_BenDesignMethod, // ベンチマーク計算-基準点設計データ使用方法
        StnBS_OldBSH,         // ベンチマーク計算-基準点編集　既知点の反射プリズム高
        StnBS_NewBSH,         // ベンチマーク計算-基準点編集　設置点の反射プリズム高
        StnKpt_KPoint,        // 既知点補正-既知点選択
        StnKpt_N,             // 既知点補正-北距
        StnKpt_E,             // 既知点補正-東距
        StnKpt_Z,             // 既知点補正-Z
        StnKpt_SD,            // 既知点補正-光波観測値(SD)
        StnKpt_HA,            // 既知点補正-水平角(HA)
        StnKpt_VA,            // 既知点補正-高低角(VA)
        StnKpt_HT,            // 既知点補正-反射プリズム高(HT)
        StnKpt_OT,            // 既知点補正-観測時刻(OT)＊未登録
        StnKln_StdAxInstMethod, // 既知点標準軸-標準軸計測の器械設置方法
        StnKln_StdAxHAngle,   // 既知点標準軸-標準軸と基準野帳データの水平角(HA)
        StnKln_dHD,           // 既知点標準軸-標準軸と基準野帳データの平地距離差
        StnKln_dZ,            // 既知点標準軸-標準軸と基準野帳データの標高値差
        StnKln_HD,            // 既知点標準軸-標準軸と基準野帳データの水平距離
        StnKln_VD,            // 既知点標準軸-標準軸と基準野帳データの高低差
        /// <summary>
        /// Adding members after StoreDB is the only change that leaves all existing codes intact.
        /// </summary>
        MemoData,              // メモデータ
        /// <summary>
        /// Last member; its value is one more than MemoData.
        /// </summary>
        StoreDB,              // データベース操作
        // 以下、ジョブログ(LogRecord)の各画面が書く属性（名前がそのままログの属性名になる）
        Accuracy,
        AddDist,
        AngleCalcType,
        AngleHA,
        AngleHAa,
        AngleHAb,
        AngleSD,
        AngleTH,
        AngleType,
        AngleVA,
        AngleVAa,
        AngleVAb,
        AppName,
        AppVersion,
        Areas2D,
        Areas3D,
        Azimuth0Type,
        BKE,
        BKH,
        BKHA,
        BKN,
        BKOH,
        BKOT,
        BKSD,
        BKVA,
        BKZ,
        BackSight,
        BackSightAngle,
        BackSightName,
        Bai,
        BasePointCode,
        Batsu,
        BatterRailType,
        Bph,
        Bpv,
        CenterColumnName,
        CenterColumnX,
        CenterColumnY,
        CenterColumnZ,
        CenterE,
        CenterE2,
        CenterN,
        CenterN2,
        CenterP,
        CenterP2,
        Chain,
        CircleRadian,
        CoordOrderType,
        Corner,
        Count,
        CreateDate,
        CumulativeDist,
        CurveCalcType,
        DepthDiff,
        DepthValue,
        DesignFile,
        DiffCL,
        DiffCoordX,
        DiffCoordY,
        DiffCoordZ,
        DiffE,
        DiffHA,
        DiffHD,
        DiffHeight,
        DiffLength,
        DiffN,
        DiffVD,
        DiffWidth,
        DiffXSec,
        DiffZ,
        Dimention,
        DistanceType,
        DownMaterial,
        E,
        E12,
        E3,
        E6,
        E9,
        EndDist,
        EndE,
        EndN,
        EndP,
        EndZ,
        ExportForm,
        Fcl,
        Fcp,
        From,
        Fx,
        Gd,
        HA,
        HA0Type,
        HA_DifP1P2,
        HD,
        Ha,
        Hd,
        Height,
        HeightStake,
        Hkak,
        Hod,
        HorizontalDstn,
        Hpd,
        Htd,
        Htsui,
        IkpType,
        IkpType2,
        ImportForm,
        Input,
        InputHA,
        InputSD,
        InputVA,
        InstName,
        InstrHeight,
        IpMode,
        JobStartTime,
        JobType,
        Kan,
        KatayamaType,
        KatayamaType2,
        KatayamaType3,
        KnownPointName,
        Kodj,
        Kods,
        Kyosei,
        Length,
        MachineName,
        MeasureKind,
        MeasuringPoint,
        Memo,
        MilliSecond,
        MsrDirection,
        N,
        N11,
        N2,
        N5,
        N8,
        Name25,
        Name26,
        OPSL,
        ObsOH,
        ObsPC,
        ObsTime,
        Observation,
        OffsetAngle,
        OffsetHeight,
        OfstHvtype,
        OgnHA1,
        OgnHA2,
        OgnHD1,
        OgnHD2,
        OgnObsTime1,
        OgnObsTime2,
        OgnPC1,
        OgnPC2,
        OgnSD,
        OgnSD1,
        OgnSD2,
        OgnVA1,
        OgnVA2,
        OpeNo,
        P1,
        P1HA,
        P1OH,
        P1ObsTime,
        P1SD,
        P1VA,
        P2,
        P2HA,
        P2OH,
        P2ObsTime,
        P2SD,
        P2VA,
        P3,
        P4,
        PickupP,
        Point,
        PointCode,
        PointKind,
        PointName,
        PointNote,
        PointSource,
        PointType,
        Pressure,
        PressureType,
        ProcessNo,
        RG_DIFF,
        RG_MEASURE,
        RG_PLAN,
        RadInt,
        RadInt2,
        RemoteConfig,
        Retry,
        RoadName,
        SD,
        SaveFolder,
        ScaleEnableKind,
        ScaleValue,
        Sd,
        SdDok,
        SdSet,
        SelectProjectName,
        SelectWayRefPoint,
        SerialNo,
        Setk,
        Setn,
        ShopSetOffset,
        Sl,
        Slope,
        Slopemode,
        SlopingDstn,
        StartDist,
        StartE,
        StartN,
        StartP,
        StartZ,
        StkDiffHeight,
        StnSetupDate,
        TKFlag,
        TanLineAngle,
        Tanperpen,
        TapeFowardBack,
        TapeRightLeft,
        TapeUpDown,
        Target,
        TargetP1P2,
        TargetP1P2Calc,
        TargetP2Pt,
        TargetSet,
        Temperature,
        TemperatureType,
        Thick,
        ThingDiff,
        Tilt,
        TsuiSD,
        Tsuikai,
        Type1,
        Type2,
        UpMaterial,
        V1,
        VA,
        VA0Type,
        Vd,
        Vp,
        Vtsui,
        Watcher,
        WeatherType,
        Width,
        Windforce,
        WithMaterial,
        WorkKind,
        WorkName,
        WorkNote,
        WorkType,
        Worker,
        XMMachineName,
        XMSerialNo,
        Z10,
        Z13,
        Z29,
        Z4,
        Z7,
    }

    #endregion

    #region オフセット種別

    //■ オフセット種別定義
    internal enum RawOffsetType
    {
        /// <summary>
        /// Members have no explicit values, so Angle is 0 and Target is 6; None sits at 2, not at 0
        /// or -1, so a zero-initialised OffsetType means Angle, not None.
        /// </summary>
        Angle,              // Angle
        HD,                 // HorizontalDistance
        /// <summary>
        /// Value 2, unlike AtrNo.None which is -1; the two None members are not interchangeable.
        /// </summary>
        None,               // None
        SD,                 // ObliqueDistance
        Circle,             // Circle
        Tape,               // Tape
        /// <summary>
        /// Append new kinds after Target so stored or compared values of existing kinds stay the
        /// same.
        /// </summary>
        Target,             // Target
    }

    #endregion
}
