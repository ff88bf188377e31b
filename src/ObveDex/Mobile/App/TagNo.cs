namespace ObveDex.Mobile.App
{
    #region TagNo　関数コマンド用カスタム列挙子
    /// <summary>
    /// Only JobCreate has an explicit value, so every later member's number is its position in this
    /// list. Inserting or reordering members shifts all values after that point, which breaks any
    /// stored or compared number for them.
    /// </summary>
    public enum TagNo
    {

        //---------------
        //JOB管理
        //---------------     
        JobCreate = 0, //JOBの作成
        /// <summary>
        /// JobCopy is 1, JobChange 2, JobDelete 3, and CrtPrmIO 4, each one more than the member
        /// before.
        /// </summary>
        JobCopy,  ////JOBのコピー     
        JobChange,//JOBの変更      
        JobDelete, //JOBの削除

        //---------------
        //座標情報入出力
        //---------------
        CrtPrmIO, //操作
        CtrPrmHead, //座標情報ヘッダー情報の参照,作成,"編集
        ChgName, //箇所名変更
        ChgFile, //ファイル変更

        //---------------
        //道路情報管理
        //---------------
        RoadMake, //道路データ作成
        RoadSelect, //道路データ選択
        RoadEdit, //道路データ編集
        RoadDelete, //道路データ削除
        CdtCreate, //道路-測点測線対応表の作成
        CdtEdit, //道路-測点測線対応表の編集(一括割付け)
        CdtDelete, //道路-測点測線対応表情報の削除

        //---------------
        //設計横断管理
        //---------------
        SvdBasicMsrStEdit, //基本計測値情報 測線情報の編集
        SvdBasicMsrEdit, //基本計測値情報 点情報の編集1回目
        SvdBasicMsrStDel, //基本計測値情報 測線情報の削除
        SvdBasicMsrDel, //基本計測値情報 点情報の削除
        SvdXSectionXSecEdit, //断面形状情報 横断形状点情報の編集
        SvdXSectionDataEdit, //断面形状情報のデータ入力
        SvdXSectionHeightEdit, //断面形状情報 切土高低計算
        SvdXSectionWidthEdit, //断面形状情報 幅員計算
        SvdXSectionPoleEdit, //杭打情報 杭打情報の編集
        SvdFormCtrlEdit, //P構成点情報の編集
        SvdFormUsrCtrlEdit, //法面構成点情報の編集
        SvdFormCtrlDel, //P構成点情報情報の削除
        SvdFormUsrCtrlDel, //法面構成点情報情報の削除
        SvdFormCtrlAreaEdit, //面積計算
        SvdFormCtrlLengthEdit, //延長計算

        //---------------
        //座標情報入出力
        //---------------
        DataImport, //データ入力
        DataExport, //データ出力

        /// <summary>
        /// These members keep counting on from DataExport without a gap, even though there is no
        /// group header here.
        /// </summary>
        SvyXSectionCrt, //結果表示・編集画面 横断作成
        SvyXSectionEdit, //結果表示・編集画面 編集
        SvyXSectionDel, //結果表示・編集画面 削除
        SvyXSectionSel, //結果表示・編集画面 選択

        SvyXSectionStn, //横断測量 ST・WSの確認
        SvyXSectionFprm, //横断測量 伏図杭
        SvyXSectionPram, //横断測量  平図杭
        SvyXSectionPole, //横断測量 幅杭

        StnBM, //BMの確認
        StnCenter, //センターの確認
        StnWidth, //幅杭TP座標の確認
        StnBefore, //伏図杭TP座標の確認
        StnTP, // TP座標の確認
        SvyXSectionRoad, // 道路情報の確認　
        SvyXSectionRoadCoord, //道路情報取込
        SvyAsBuiltCalc, //アズビルト計算
        SvyAsBuiltData, //アズビルト細部計算
        SvySlope, //アズビルト計算 法長
        SvyRDMCalc, //計画道路計算
        SvyRDMData, //計画道路計算細部
        SvyREMCalc, //残地計算
        SvyREMData, //残地計算細部
        SvyOfsLineCalc, //法線論点計算
        SvyOfsLineData, //法線諭点計算細部
        SvyOfsCurvCalc, //曲線諭点計算
        SvyOfsCurvData, //曲線論点計算細部
        SvyCollectionCalc, //コレクション計算
        SvyCollectionData, //コレクション計算細部


        /// <summary>
        /// SvyTsuikaiSetting and SvyTsuikaiData sit apart from each other in the list. Moving
        /// either one next to the other would renumber every member in between.
        /// </summary>
        SvyTsuikaiSetting, //追開計算設定

        Traverse, //トラバース測量
        Border,  //境界測量
        Radial, //放射測量
        SvyTsuikaiData, //追開計算入力
        TraverseRes, //トラバース追開結果
        BorderRes,  //境界追開結果
        RadialRes, //放射追開結果
        SvyTsuikaiResult, //追開計算結果

        SvyFormObsCalc, //法面計測計算 原データ
        SvyFormObsData, //法面計測計算細部 原データ
        SvyFormUserObsData, //法面計測計算細部 設計データ
        SvyFormChkCalc, //法面計測計算 精度確認        
        SvyFormChkData, //法面計測計算細部 精度確認        
        SvyFormObsPairData, //法測区間情報 原データ
        SvyFormUserObsPairData, //法測区間情報 設計データ
        SvyFormChkPairData, //法測区間情報 精度確認

        FobsBase, //TSモード
        TargetSet, //目標設定
        OfsTape, //測定項目選択 TS光波＋テ－プ+杭芯＋磁杭
        OfsAngle, //測定項目選択 TS光波＋杭芯+磁杭
        OfsTarget, //測定項目選択 TS光波＋杭芯
        OfsHD, //計測項目 TS光波＋テ－プ：水平距離+比高
        OfsSD, //計測項目 TS光波＋杭芯+磁杭：斜距離＋比高
        OfsCylinder, //計測項目 TS光波＋杭芯：角度＋斜距離＋比高

        BatterRailCalc, //レール高計算
        BatterRailData, //レール高計算細部
        StkRoadCalc, //路肩計算
        StkRoadData, //路肩計算細部
        StkCoord, // 座標計算
        StkCd2RwData, //Cd2Rwデータ

        StkDivisionCalc, //点分割計算
        StkDivisionData, //点分割計算細部
        StkOfsLineCalc, //法線計取り計算
        StkOfsLineData, //法線計取り計算細部
        StkCnrLineCalc, //直線コーナー計取り計算
        StkCnrLineData, //直線コーナー計取り
        StkCnrCurvCalc, //カーブコーナー計取り計算
        StkCnrCurvData, //カーブコーナー計取り

        CogoInt4P, //交点計算 偏角
        CogoInt2L, //交点計算 方位角
        CogoIntCL, //交点計算 円
        CogoInt2C, //交点計算　円
        CogoIntPT, //交点計算 円 点
        CogoOfsLen, //座標と法線 法長                                          
        CogoAngDist, //角度距離計算
        CogoCd2Rw, //Cd To Rw 変換
        CogoRw2Cd, //Rw To Cd 変換

        CogoArea, //面積計算
        Apex,   //頂点深さ
        CogoRefPt, //放射計算

        RefPtData, //放射計算 TS光波＋杭芯＋磁杭
        CogoRoadPt, //道路点からの細部点測設

        StnSetKpt, //ステーション setting 既知点
        StnSetRsct, //ステーション setting 交会
        StnSetBM, //ステーション setting BM
        StnSetBS, //ステーション setting BS
        StnSetKln, //ステーション setting 補助点

        // 後方交会法 後視計測
        StnKwnp, //ステーション Kown Point
        StnKwnp1, //ステーション Kown Point
        StnKwnp2, //ステーション Kown Point

        StnSetQuick, //クイックステーションセットアップ 
        StnSetBase, //基準設置法
        StnSetAngDist, //角度距離設置法

        HASet, //器械高設定

        /// <summary>
        /// Memo is the highest value, so a new member added after it takes the next number without
        /// changing any existing one.
        /// </summary>
        Memo, //メモ
        CoordDelete, //座標削除
        InitialPrm, //初期設定
        L85, //座標記録
        StnPoint, //器械点設置
    }
    #endregion

    #region XMeasureType　スクリーンの画面内容の基準
    /// <summary>
    /// This enum has no explicit values, so MeasureStnC is 0 and each following mode is one higher.
    /// </summary>
    public enum XMeasureType
    {
        MeasureStnC, //ステーション設置中心法
        MeasureStnW, //ステーション設置幅杭法
        MeasureStnBM, //ステーション設置BM
        MeasureFprm,//ステーション設置　断面測量　伏図用
        MeasurePram,//ステーション設置　断面測量　平面（道路境界杭）用

    }
    #endregion
}
