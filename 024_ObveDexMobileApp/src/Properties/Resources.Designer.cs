namespace ObveDex.Mobile.App.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder により StronglyTypedResourceBuilder
    // クラスを使用して自動生成されました。
    // メンバを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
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
        ///   このクラスにより、すべてのリソース検索に対し、現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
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

        internal static string Draw_CrossPoint {
            get {
                return ResourceManager.GetString("Draw_CrossPoint", resourceCulture);
            }
        }
        
        internal static string Draw_HA1 {
            get {
                return ResourceManager.GetString("Draw_HA1", resourceCulture);
            }
        }
        
        internal static string Draw_HA2 {
            get {
                return ResourceManager.GetString("Draw_HA2", resourceCulture);
            }
        }
        
        internal static string Draw_SvPoint {
            get {
                return ResourceManager.GetString("Draw_SvPoint", resourceCulture);
            }
        }
        
        internal static string Help_Curve_P1P2Way {
            get {
                return ResourceManager.GetString("Help_Curve_P1P2Way", resourceCulture);
            }
        }
        
        internal static string Help_Curve_SetPrm {
            get {
                return ResourceManager.GetString("Help_Curve_SetPrm", resourceCulture);
            }
        }
        
        internal static string Help_CurveOffsetDB {
            get {
                return ResourceManager.GetString("Help_CurveOffsetDB", resourceCulture);
            }
        }
        
        internal static string Help_CurveOffsetDBP1 {
            get {
                return ResourceManager.GetString("Help_CurveOffsetDBP1", resourceCulture);
            }
        }
        
        internal static string Help_CurveOffsetSv {
            get {
                return ResourceManager.GetString("Help_CurveOffsetSv", resourceCulture);
            }
        }
        
        internal static string Help_CurveOffsetSvP1 {
            get {
                return ResourceManager.GetString("Help_CurveOffsetSvP1", resourceCulture);
            }
        }
        
        internal static string Help_Line_P1P2Way {
            get {
                return ResourceManager.GetString("Help_Line_P1P2Way", resourceCulture);
            }
        }
        
        internal static string Help_LineOffsetDB {
            get {
                return ResourceManager.GetString("Help_LineOffsetDB", resourceCulture);
            }
        }
        
        internal static string Help_LineOffsetSv {
            get {
                return ResourceManager.GetString("Help_LineOffsetSv", resourceCulture);
            }
        }
        
        internal static string ListView_Column_Column {
            get {
                return ResourceManager.GetString("ListView_Column_Column", resourceCulture);
            }
        }
        
        internal static string ListView_Column_Results {
            get {
                return ResourceManager.GetString("ListView_Column_Results", resourceCulture);
            }
        }
        
        internal static string ListView_OffsetCircleLength {
            get {
                return ResourceManager.GetString("ListView_OffsetCircleLength", resourceCulture);
            }
        }
        
        internal static string ListView_OffsetCircleRadius {
            get {
                return ResourceManager.GetString("ListView_OffsetCircleRadius", resourceCulture);
            }
        }
        
        internal static string ListView_OffsetHeight {
            get {
                return ResourceManager.GetString("ListView_OffsetHeight", resourceCulture);
            }
        }
        
        internal static string ListView_OffsetLength {
            get {
                return ResourceManager.GetString("ListView_OffsetLength", resourceCulture);
            }
        }
        
        internal static string ListView_OffsetWidth {
            get {
                return ResourceManager.GetString("ListView_OffsetWidth", resourceCulture);
            }
        }
        
        internal static string Measure_Message {
            get {
                return ResourceManager.GetString("Measure_Message", resourceCulture);
            }
        }
        
        internal static string MsgErrorSameCoord {
            get {
                return ResourceManager.GetString("MsgErrorSameCoord", resourceCulture);
            }
        }
        
        internal static string MSR_BPEP {
            get {
                return ResourceManager.GetString("MSR_BPEP", resourceCulture);
            }
        }
        
        internal static string QueMes_ClearStationSetup {
            get {
                return ResourceManager.GetString("QueMes_ClearStationSetup", resourceCulture);
            }
        }
        
        internal static string QueMes_ClearSurvey {
            get {
                return ResourceManager.GetString("QueMes_ClearSurvey", resourceCulture);
            }
        }
        
        internal static string QueMes_CurveResultsIHOver120 {
            get {
                return ResourceManager.GetString("QueMes_CurveResultsIHOver120", resourceCulture);
            }
        }
        
        internal static string QueMes_EndSurvey {
            get {
                return ResourceManager.GetString("QueMes_EndSurvey", resourceCulture);
            }
        }
        
        internal static string Title_CurveBP {
            get {
                return ResourceManager.GetString("Title_CurveBP", resourceCulture);
            }
        }
        
        internal static string Title_CurveBPEP {
            get {
                return ResourceManager.GetString("Title_CurveBPEP", resourceCulture);
            }
        }
        
        internal static string Title_LineBPEP {
            get {
                return ResourceManager.GetString("Title_LineBPEP", resourceCulture);
            }
        }
        
        internal static string TitleSurveyOffset {
            get {
                return ResourceManager.GetString("TitleSurveyOffset", resourceCulture);
            }
        }

        internal static string TitleSurveyOffsetCurve {
            get {
                return ResourceManager.GetString("TitleSurveyOffsetCurve", resourceCulture);
            }
        }
        
        internal static string TitleSurveyOffsetLine {
            get {
                return ResourceManager.GetString("TitleSurveyOffsetLine", resourceCulture);
            }
        }
        
        internal static string View_CurveP1 {
            get {
                return ResourceManager.GetString("View_CurveP1", resourceCulture);
            }
        }
        
        internal static string View_CurveP2 {
            get {
                return ResourceManager.GetString("View_CurveP2", resourceCulture);
            }
        }
        
        internal static string View_LineP1 {
            get {
                return ResourceManager.GetString("View_LineP1", resourceCulture);
            }
        }
        
        internal static string View_LineP2 {
            get {
                return ResourceManager.GetString("View_LineP2", resourceCulture);
            }
        }
        
        internal static string View_MSRComplete {
            get {
                return ResourceManager.GetString("View_MSRComplete", resourceCulture);
            }
        }
        
        internal static string View_MSRNotFinished {
            get {
                return ResourceManager.GetString("View_MSRNotFinished", resourceCulture);
            }
        }
        
        internal static string WarMes_MeasurePoint {
            get {
                return ResourceManager.GetString("WarMes_MeasurePoint", resourceCulture);
            }
        }
        
        internal static string WarMes_NotCoordData {
            get {
                return ResourceManager.GetString("WarMes_NotCoordData", resourceCulture);
            }
        }
        
        internal static string WarMes_SamePoint {
            get {
                return ResourceManager.GetString("WarMes_SamePoint", resourceCulture);
            }
        }
        
        internal static string WarMes_SelectPoint {
            get {
                return ResourceManager.GetString("WarMes_SelectPoint", resourceCulture);
            }
        }
    }
}
