namespace ObveDex.Mobile.App.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ObveDex.Mobile.App.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースに対し、
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Angle_BS に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Angle_BS {
            get {
                return ResourceManager.GetString("Angle_BS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Angle_HA に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Angle_HA {
            get {
                return ResourceManager.GetString("Angle_HA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Angle_VA に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Angle_VA {
            get {
                return ResourceManager.GetString("Angle_VA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   F2 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Button_F2 {
            get {
                return ResourceManager.GetString("Button_F2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Calc_Target に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CalcTarget {
            get {
                return ResourceManager.GetString("CalcTarget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Comment_StationSetup に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CommentStationSetup {
            get {
                return ResourceManager.GetString("CommentStationSetup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Inst に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Coord_InstrumentPoint {
            get {
                return ResourceManager.GetString("Coord_InstrumentPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Distance_SD に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Distance_SD {
            get {
                return ResourceManager.GetString("Distance_SD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   AZ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_AZ {
            get {
                return ResourceManager.GetString("Draw_AZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   BMPoint に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_BMPoint {
            get {
                return ResourceManager.GetString("Draw_BMPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   BS に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_BS {
            get {
                return ResourceManager.GetString("Draw_BS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HA に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_HA {
            get {
                return ResourceManager.GetString("Draw_HA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   高低角 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_Height {
            get {
                return ResourceManager.GetString("Draw_Height", resourceCulture);
            }
        }
        
        /// <summary>
        ///   InstrumentPoint に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_InstrmentPoint {
            get {
                return ResourceManager.GetString("Draw_InstrmentPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PN に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_Pn {
            get {
                return ResourceManager.GetString("Draw_Pn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ErrMes_BSCheck に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMes_BSCheck {
            get {
                return ResourceManager.GetString("ErrMes_BSCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   高さ(HD) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2_dHD {
            get {
                return ResourceManager.GetString("Face2_dHD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HA差 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2_DiffHA {
            get {
                return ResourceManager.GetString("Face2_DiffHA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HD差 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2_DiffHD {
            get {
                return ResourceManager.GetString("Face2_DiffHD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SD差 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2_DiffSD {
            get {
                return ResourceManager.GetString("Face2_DiffSD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   VA差 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2_DiffVA {
            get {
                return ResourceManager.GetString("Face2_DiffVA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   VD差 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2_DiffVD {
            get {
                return ResourceManager.GetString("Face2_DiffVD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   高さ(Z) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2_dZ {
            get {
                return ResourceManager.GetString("Face2_dZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CP に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2_RecordCP {
            get {
                return ResourceManager.GetString("Face2_RecordCP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SS に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2_RecordSS {
            get {
                return ResourceManager.GetString("Face2_RecordSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Face2記録 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2_RecordTitle {
            get {
                return ResourceManager.GetString("Face2_RecordTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Face2後視選択 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2_SelectBS {
            get {
                return ResourceManager.GetString("Face2_SelectBS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   STN に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2_STN {
            get {
                return ResourceManager.GetString("Face2_STN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   %0 %1 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Format_ObservedPoint {
            get {
                return ResourceManager.GetString("Format_ObservedPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HI に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Height_HI {
            get {
                return ResourceManager.GetString("Height_HI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HS に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Height_HS {
            get {
                return ResourceManager.GetString("Height_HS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HT に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Height_HT {
            get {
                return ResourceManager.GetString("Height_HT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HelpBaseXYZ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_BaseXYZ {
            get {
                return ResourceManager.GetString("Help_BaseXYZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HelpBSCheck に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_BSCheck {
            get {
                return ResourceManager.GetString("Help_BSCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HelpKnownPointBM_HI に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_KnownPoint_BM_HI {
            get {
                return ResourceManager.GetString("Help_KnownPoint_BM_HI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Z(指示方向高さ) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_KnownPoint_BM_Z {
            get {
                return ResourceManager.GetString("Help_KnownPoint_BM_Z", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Helpに器械高を含めます に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_KnownPoint_BS {
            get {
                return ResourceManager.GetString("Help_KnownPoint_BS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Helpに器械高をふくめません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_KnownPoint_HA {
            get {
                return ResourceManager.GetString("Help_KnownPoint_HA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Helpに器械高を含めます に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_KnownPoint_Inst {
            get {
                return ResourceManager.GetString("Help_KnownPoint_Inst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HelpQuickStation に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_QuickStation {
            get {
                return ResourceManager.GetString("Help_QuickStation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   輻輳 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_Resedtion_Coord {
            get {
                return ResourceManager.GetString("Help_Resedtion_Coord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   角 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_X_Angle {
            get {
                return ResourceManager.GetString("Help_X_Angle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Help_X_Angle_Calc に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_X_Angle_Calc {
            get {
                return ResourceManager.GetString("Help_X_Angle_Calc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   P1 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_X_Angle_P1 {
            get {
                return ResourceManager.GetString("Help_X_Angle_P1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   P2 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_X_Angle_P2 {
            get {
                return ResourceManager.GetString("Help_X_Angle_P2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Coord に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_X_Coord {
            get {
                return ResourceManager.GetString("Help_X_Coord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Inst に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_X_Inst {
            get {
                return ResourceManager.GetString("Help_X_Inst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MesBSCheckSetData に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Mes_BSCheck_SetData {
            get {
                return ResourceManager.GetString("Mes_BSCheck_SetData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MesCalculate に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Mes_Calculate {
            get {
                return ResourceManager.GetString("Mes_Calculate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MesCompleted に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Mes_Completed {
            get {
                return ResourceManager.GetString("Mes_Completed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Mes_DeleteData に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Mes_DeleteData {
            get {
                return ResourceManager.GetString("Mes_DeleteData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MesEndBSCheck に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Mes_EndBSCheck {
            get {
                return ResourceManager.GetString("Mes_EndBSCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MesEndStationSetup に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Mes_EndStationSetup {
            get {
                return ResourceManager.GetString("Mes_EndStationSetup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MesMeasureTarget に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Mes_MeasureTarget {
            get {
                return ResourceManager.GetString("Mes_MeasureTarget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MesResectionOver に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Mes_ResectionOver {
            get {
                return ResourceManager.GetString("Mes_ResectionOver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MesResectionOver_Face2 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Mes_ResectionOver_Face2 {
            get {
                return ResourceManager.GetString("Mes_ResectionOver_Face2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Mes_SetInstCoordName に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Mes_SetInstCoordName {
            get {
                return ResourceManager.GetString("Mes_SetInstCoordName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Msg_CalcStationZ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Msg_CalcStationZ {
            get {
                return ResourceManager.GetString("Msg_CalcStationZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   現在の設定に戻してよろしいですか? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Msg_ConfirmBack {
            get {
                return ResourceManager.GetString("Msg_ConfirmBack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   P1 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Point_1 {
            get {
                return ResourceManager.GetString("Point_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   P2 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Point_2 {
            get {
                return ResourceManager.GetString("Point_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   （後） に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Point_BackSight {
            get {
                return ResourceManager.GetString("Point_BackSight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   （指） に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Point_Benchmark {
            get {
                return ResourceManager.GetString("Point_Benchmark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   （路） に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Point_Known {
            get {
                return ResourceManager.GetString("Point_Known", resourceCulture);
            }
        }
        
        /// <summary>
        ///   QueMes_ContinueStation に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string QueMes_ContinueStation {
            get {
                return ResourceManager.GetString("QueMes_ContinueStation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   QueMes_NotSelectF1F2Data に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string QueMes_NotSelectF1F2Data {
            get {
                return ResourceManager.GetString("QueMes_NotSelectF1F2Data", resourceCulture);
            }
        }
        
        /// <summary>
        ///   QueMes_NotSelectF1F2Data_Face2 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string QueMes_NotSelectF1F2Data_Face2 {
            get {
                return ResourceManager.GetString("QueMes_NotSelectF1F2Data_Face2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   QueMes_OverSlopeDistance に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string QueMes_OverSlopeDistance {
            get {
                return ResourceManager.GetString("QueMes_OverSlopeDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   QueMes_OverSlopeDistanceKnown に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string QueMes_OverSlopeDistanceKnown {
            get {
                return ResourceManager.GetString("QueMes_OverSlopeDistanceKnown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   QueMes_OverSlopeDistanceKnown2 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string QueMes_OverSlopeDistanceKnown2 {
            get {
                return ResourceManager.GetString("QueMes_OverSlopeDistanceKnown2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   2次元/3次元セットアップ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleStationBaseXYZ {
            get {
                return ResourceManager.GetString("TitleStationBaseXYZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指示点セットアップ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleStationBenchmark {
            get {
                return ResourceManager.GetString("TitleStationBenchmark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   後視セットアップ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleStationBSCheck {
            get {
                return ResourceManager.GetString("TitleStationBSCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   既知点セットアップ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleStationKnown {
            get {
                return ResourceManager.GetString("TitleStationKnown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   既知距離線設置 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleStationKnownLine {
            get {
                return ResourceManager.GetString("TitleStationKnownLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   簡易ｽﾃｰｼｮﾝｾｯﾄｱｯﾌﾟ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleStationQuick {
            get {
                return ResourceManager.GetString("TitleStationQuick", resourceCulture);
            }
        }
        
        /// <summary>
        ///   輻輳計算 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleStationResectionPoints {
            get {
                return ResourceManager.GetString("TitleStationResectionPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   後視セットアップ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleStationSetup {
            get {
                return ResourceManager.GetString("TitleStationSetup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_BSAngle に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_BSAngle {
            get {
                return ResourceManager.GetString("View_BSAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_BSCoord に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_BSCoord {
            get {
                return ResourceManager.GetString("View_BSCoord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_BSTitle に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_BSTitle {
            get {
                return ResourceManager.GetString("View_BSTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_Colon に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Colon {
            get {
                return ResourceManager.GetString("View_Colon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_Column に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Column {
            get {
                return ResourceManager.GetString("View_Column", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_Data に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Data {
            get {
                return ResourceManager.GetString("View_Data", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_DeltaF1F2 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_DeltaF1F2 {
            get {
                return ResourceManager.GetString("View_DeltaF1F2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_DiffHD に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_DiffHD {
            get {
                return ResourceManager.GetString("View_DiffHD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_DiffVD に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_DiffVD {
            get {
                return ResourceManager.GetString("View_DiffVD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_Error_HA に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Error_HA {
            get {
                return ResourceManager.GetString("View_Error_HA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_ErrorE に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_ErrorE {
            get {
                return ResourceManager.GetString("View_ErrorE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_ErrorHA に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_ErrorHA {
            get {
                return ResourceManager.GetString("View_ErrorHA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_ErrorHD に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_ErrorHD {
            get {
                return ResourceManager.GetString("View_ErrorHD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_ErrorN に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_ErrorN {
            get {
                return ResourceManager.GetString("View_ErrorN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_ErrorVD に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_ErrorVD {
            get {
                return ResourceManager.GetString("View_ErrorVD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_ErrorX に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_ErrorX {
            get {
                return ResourceManager.GetString("View_ErrorX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_ErrorY に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_ErrorY {
            get {
                return ResourceManager.GetString("View_ErrorY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_ErrorZ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_ErrorZ {
            get {
                return ResourceManager.GetString("View_ErrorZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_HA に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_HA {
            get {
                return ResourceManager.GetString("View_HA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_HATitle に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_HATitle {
            get {
                return ResourceManager.GetString("View_HATitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_MeasureTitle_Mes に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_MeasureTitle_Mes {
            get {
                return ResourceManager.GetString("View_MeasureTitle_Mes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_PointName に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_PointName {
            get {
                return ResourceManager.GetString("View_PointName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_Sigma に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Sigma {
            get {
                return ResourceManager.GetString("View_Sigma", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_XCaption に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_XCaption {
            get {
                return ResourceManager.GetString("View_XCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_XCoord に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_XCoord {
            get {
                return ResourceManager.GetString("View_XCoord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarBSCheckOtherBaseXYZ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_BSCheckOtherBaseXYZ {
            get {
                return ResourceManager.GetString("WarMes_BSCheckOtherBaseXYZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarCorrectBMCoord に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_CorrectBMCoord {
            get {
                return ResourceManager.GetString("WarMes_CorrectBMCoord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指示方向の方向角と器械方向の方向角が一致しません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_DelataAngle {
            get {
                return ResourceManager.GetString("WarMes_DelataAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarMes_Dimention に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_Dimention {
            get {
                return ResourceManager.GetString("WarMes_Dimention", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarInputHA に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_InputHA {
            get {
                return ResourceManager.GetString("WarMes_InputHA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarIsUseExceptCPorBMPoint に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_IsUseExceptCPorBMPoint {
            get {
                return ResourceManager.GetString("WarMes_IsUseExceptCPorBMPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarNoMoreSelectCoord に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NoMoreSelectCoord {
            get {
                return ResourceManager.GetString("WarMes_NoMoreSelectCoord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarMes_NotCalc に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NotCalc {
            get {
                return ResourceManager.GetString("WarMes_NotCalc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarMes_NotComplete に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NotComplete {
            get {
                return ResourceManager.GetString("WarMes_NotComplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarNotCoordData に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NotCoordData {
            get {
                return ResourceManager.GetString("WarMes_NotCoordData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   不要な観測データはありません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NotDeletableData {
            get {
                return ResourceManager.GetString("WarMes_NotDeletableData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarNotHgtData_Go に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NotHgtData_Go {
            get {
                return ResourceManager.GetString("WarMes_NotHgtData_Go", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarNotHgtData_NotGo に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NotHgtData_NotGo {
            get {
                return ResourceManager.GetString("WarMes_NotHgtData_NotGo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarNotHgtDataStation に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NotHgtDataStation {
            get {
                return ResourceManager.GetString("WarMes_NotHgtDataStation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarMes_NotJPGrade に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NotJPGrade {
            get {
                return ResourceManager.GetString("WarMes_NotJPGrade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarNotReSurveyableData に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NotReSurveyableData {
            get {
                return ResourceManager.GetString("WarMes_NotReSurveyableData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarNotSurveyData に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NotSurveyData {
            get {
                return ResourceManager.GetString("WarMes_NotSurveyData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarNotUseBMSurveyCoord に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NotUseBMSurveyCoord {
            get {
                return ResourceManager.GetString("WarMes_NotUseBMSurveyCoord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarMes_OverLength に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_OverLength {
            get {
                return ResourceManager.GetString("WarMes_OverLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarMes_OverRangeHi に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_OverRangeHi {
            get {
                return ResourceManager.GetString("WarMes_OverRangeHi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarOverSlopeDistance に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_OverSlopeDistance {
            get {
                return ResourceManager.GetString("WarMes_OverSlopeDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarReMeasureP1 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_ReMeasureP1 {
            get {
                return ResourceManager.GetString("WarMes_ReMeasureP1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarReMeasureP2 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_ReMeasureP2 {
            get {
                return ResourceManager.GetString("WarMes_ReMeasureP2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   同じ座標が選択されています に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SameCoord {
            get {
                return ResourceManager.GetString("WarMes_SameCoord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarSamePoint に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SamePoint {
            get {
                return ResourceManager.GetString("WarMes_SamePoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarSamePointNameBS に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SamePointNameBS {
            get {
                return ResourceManager.GetString("WarMes_SamePointNameBS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarSelectBMCoord に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SelectBMCoord {
            get {
                return ResourceManager.GetString("WarMes_SelectBMCoord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarSelectBSCoord に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SelectBSCoord {
            get {
                return ResourceManager.GetString("WarMes_SelectBSCoord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarSelectDeleteData に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SelectDeleteData {
            get {
                return ResourceManager.GetString("WarMes_SelectDeleteData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarSelectHICoord に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SelectHICoord {
            get {
                return ResourceManager.GetString("WarMes_SelectHICoord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarSelectKnownCoord に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SelectKnownCoord {
            get {
                return ResourceManager.GetString("WarMes_SelectKnownCoord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarSelectReSurveyData に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SelectReSurveyData {
            get {
                return ResourceManager.GetString("WarMes_SelectReSurveyData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarSetupStation に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SetupStation {
            get {
                return ResourceManager.GetString("WarMes_SetupStation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarStationSetup に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_StationSetup {
            get {
                return ResourceManager.GetString("WarMes_StationSetup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarMes_StnIs2Dimention に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_StnIs2Dimention {
            get {
                return ResourceManager.GetString("WarMes_StnIs2Dimention", resourceCulture);
            }
        }
    }
}
