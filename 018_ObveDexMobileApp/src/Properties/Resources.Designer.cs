namespace ObveDex.Mobile.App.Properties {
    /// <summary>
    ///   厳密に型指定されたリソース クラス。文字列ローカライズなどを検索する
    ///   リソースなどです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが
    // ResGen または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "10.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
        ///   「すべて選択」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Button_AllSelect {
            get {
                return ResourceManager.GetString("Button_AllSelect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「全て非選択」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Button_UnSelect {
            get {
                return ResourceManager.GetString("Button_UnSelect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「原因」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Cause {
            get {
                return ResourceManager.GetString("Cause", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「競合」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Conflict {
            get {
                return ResourceManager.GetString("Conflict", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「測点名と距離の2つ入力してください。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string EditOrderItemBlank {
            get {
                return ResourceManager.GetString("EditOrderItemBlank", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「コード長オーバー」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Err_CodeLength_Over {
            get {
                return ResourceManager.GetString("Err_CodeLength_Over", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「データ通信に失敗しました。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Err_ExportCommFailure {
            get {
                return ResourceManager.GetString("Err_ExportCommFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「範囲オーバー」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Err_OverRange {
            get {
                return ResourceManager.GetString("Err_OverRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「使用できない文字が入力されました。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Err_PointName {
            get {
                return ResourceManager.GetString("Err_PointName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「点名長オーバー」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Err_PtNameLength_Over {
            get {
                return ResourceManager.GetString("Err_PtNameLength_Over", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「入力値に誤りがあります。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Err_TCCInput {
            get {
                return ResourceManager.GetString("Err_TCCInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「成果データ出力」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ExportProgressTitle {
            get {
                return ResourceManager.GetString("ExportProgressTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「図形コード」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FCode {
            get {
                return ResourceManager.GetString("FCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「すべてのファイル (*.*)|*.*」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FileDlgFilter_ALL {
            get {
                return ResourceManager.GetString("FileDlgFilter_ALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「CSV形式 (*.csv)|*.csv」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FileDlgFilter_CSV {
            get {
                return ResourceManager.GetString("FileDlgFilter_CSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「DXF形式 (*.dxf)|*.dxf」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FileDlgFilter_DXF {
            get {
                return ResourceManager.GetString("FileDlgFilter_DXF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「GTR形式 (*.gtr)|*.gtr」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FileDlgFilter_GTR {
            get {
                return ResourceManager.GetString("FileDlgFilter_GTR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「RXL形式 (*.rxl)|*.rxl」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FileDlgFilter_RXL {
            get {
                return ResourceManager.GetString("FileDlgFilter_RXL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「SIMA形式 (*.sim)|*.sim」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FileDlgFilter_SIMA {
            get {
                return ResourceManager.GetString("FileDlgFilter_SIMA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「XYZ形式 (*.xyz)|*.xyz」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FileDlgFilter_XYZ {
            get {
                return ResourceManager.GetString("FileDlgFilter_XYZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「APA座標形式(*.apa)」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatAPACoordinate {
            get {
                return ResourceManager.GetString("FormatAPACoordinate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「APA測定データ形式(*.apa)」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatAPARaw {
            get {
                return ResourceManager.GetString("FormatAPARaw", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「APA中心杭追加(*.apa)」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatAPATsuikai {
            get {
                return ResourceManager.GetString("FormatAPATsuikai", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「CSV形式中心杭座標(*.csv)」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatCSVCrossRoadCoordinate {
            get {
                return ResourceManager.GetString("FormatCSVCrossRoadCoordinate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「CSV形式座標(*.csv)」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatCVSCoordinate {
            get {
                return ResourceManager.GetString("FormatCVSCoordinate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「CSV形式グリッド座標(*.csv)」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatCVSCoordinateGrid {
            get {
                return ResourceManager.GetString("FormatCVSCoordinateGrid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「DXF形式(*.dxf)」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatDXF {
            get {
                return ResourceManager.GetString("FormatDXF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「NEDO中間点計算(H2Lを除く)用データ（*.nedo）」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatFormIntermediate {
            get {
                return ResourceManager.GetString("FormatFormIntermediate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「NEDO測定データ(*.nedo)」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatFormMeasure {
            get {
                return ResourceManager.GetString("FormatFormMeasure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「GTF形式管理杭測量(*.gtf)」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatGTFormControl {
            get {
                return ResourceManager.GetString("FormatGTFormControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「GTR形式管理杭測量(*.gtr)」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatGTRFormControl {
            get {
                return ResourceManager.GetString("FormatGTRFormControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「HTML形式ログ(*.htm)」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatLogHTML {
            get {
                return ResourceManager.GetString("FormatLogHTML", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ニコン形式測定データ(*.raw)」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatBellerioRaw {
            get {
                return ResourceManager.GetString("FormatBellerioRaw", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「RXL形式道路(*.rxl)」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatRXLRoad {
            get {
                return ResourceManager.GetString("FormatRXLRoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「SDR2x座標形式(*.sdr)」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatSDR2xCoordinate {
            get {
                return ResourceManager.GetString("FormatSDR2xCoordinate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「SDR2x測定データ形式(*.sdr)」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatSDR2xRaw {
            get {
                return ResourceManager.GetString("FormatSDR2xRaw", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「SDR33座標形式(*.sdr)」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatSDR33Coordinate {
            get {
                return ResourceManager.GetString("FormatSDR33Coordinate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「SDR33測定データ形式(*.sdr)」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatSDR33Raw {
            get {
                return ResourceManager.GetString("FormatSDR33Raw", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「SIMA形式座標(*.sim)」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatSIMACoordinate {
            get {
                return ResourceManager.GetString("FormatSIMACoordinate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「SIMA形式グリッド座標(*.sim)」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatSIMACoordinateGrid {
            get {
                return ResourceManager.GetString("FormatSIMACoordinateGrid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「SIMA形式TSX測定(*.sim)」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatSIMACoordinateTSXMeasure {
            get {
                return ResourceManager.GetString("FormatSIMACoordinateTSXMeasure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「SIMA形式道路(*.sim)」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatSIMARoad {
            get {
                return ResourceManager.GetString("FormatSIMARoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「SIMA形式道路座標(*.sim)」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatSIMARoadCoordinate {
            get {
                return ResourceManager.GetString("FormatSIMARoadCoordinate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「SIMA形式道路測定(*.sim)」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatSIMARoadResult {
            get {
                return ResourceManager.GetString("FormatSIMARoadResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「SIMA形式横断測定(*.sim)」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatSIMAXMeasureRaw {
            get {
                return ResourceManager.GetString("FormatSIMAXMeasureRaw", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「SIMA形式横断(*.sim)」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatSIMAXMeasureResult {
            get {
                return ResourceManager.GetString("FormatSIMAXMeasureResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「座標データ」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatTypeCoordinate {
            get {
                return ResourceManager.GetString("FormatTypeCoordinate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ログデータ」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatTypeLog {
            get {
                return ResourceManager.GetString("FormatTypeLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「道路データ」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatTypeRoadData {
            get {
                return ResourceManager.GetString("FormatTypeRoadData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「成果データ」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatTypeSurveyData {
            get {
                return ResourceManager.GetString("FormatTypeSurveyData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「タイプ＝APA座標,4文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_APACoord {
            get {
                return ResourceManager.GetString("HelpMessage_APACoord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「タイプ＝APA測定,4文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_APARaw {
            get {
                return ResourceManager.GetString("HelpMessage_APARaw", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「タイプ＝APA中心杭,4文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_APATsuikai {
            get {
                return ResourceManager.GetString("HelpMessage_APATsuikai", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「タイプ＝CSV形式グリッド,4文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_CSV_Grid {
            get {
                return ResourceManager.GetString("HelpMessage_CSV_Grid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「タイプ＝CSV形式座標,4文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_CSVCoord {
            get {
                return ResourceManager.GetString("HelpMessage_CSVCoord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「タイプ＝CSV形式中心杭座標,4文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_CSVCrossRoadCoord {
            get {
                return ResourceManager.GetString("HelpMessage_CSVCrossRoadCoord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「タイプ＝SIMA APA座標,4文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_Import_APACoord {
            get {
                return ResourceManager.GetString("HelpMessage_Import_APACoord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「タイプ＝CSV形式座標,4文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_Import_CSVCoord {
            get {
                return ResourceManager.GetString("HelpMessage_Import_CSVCoord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「タイプ＝SIMA DXF座標,4文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_Import_DXF {
            get {
                return ResourceManager.GetString("HelpMessage_Import_DXF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「タイプ＝SIMA GTR道路,4文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_Import_GTRRoad {
            get {
                return ResourceManager.GetString("HelpMessage_Import_GTRRoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「タイプ＝SIMA RXL道路,4文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_Import_RXLRoad {
            get {
                return ResourceManager.GetString("HelpMessage_Import_RXLRoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「タイプ＝SIMA形式座標,4文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_Import_SIMACoord {
            get {
                return ResourceManager.GetString("HelpMessage_Import_SIMACoord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「タイプ＝SIMA SIM道路,4文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_Import_SIMARoad {
            get {
                return ResourceManager.GetString("HelpMessage_Import_SIMARoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「タイプ＝HTML形式ログ,4文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_LogHTML {
            get {
                return ResourceManager.GetString("HelpMessage_LogHTML", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「タイプ＝ニコン測定データ,5文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_BellerioRaw {
            get {
                return ResourceManager.GetString("HelpMessage_BellerioRaw", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「タイプ＝RXL道路,4文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_RXL {
            get {
                return ResourceManager.GetString("HelpMessage_RXL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「タイプ＝SDR2x座標,4文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_SDR2xCoord {
            get {
                return ResourceManager.GetString("HelpMessage_SDR2xCoord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「タイプ＝SDR2x測定データ,4文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_SDR2xRaw {
            get {
                return ResourceManager.GetString("HelpMessage_SDR2xRaw", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「タイプ＝SDR33座標,4文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_SDR33Coord {
            get {
                return ResourceManager.GetString("HelpMessage_SDR33Coord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「タイプ＝SDR33測定データ,4文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_SDR33Raw {
            get {
                return ResourceManager.GetString("HelpMessage_SDR33Raw", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「タイプ＝SIMA座標,4文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_SIMACoord {
            get {
                return ResourceManager.GetString("HelpMessage_SIMACoord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「タイプ＝SIMAグリッド座標,4文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_SIMACoordGrid {
            get {
                return ResourceManager.GetString("HelpMessage_SIMACoordGrid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「タイプ＝SIMAXSec測定,4文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_SIMACoordXSecMeasure {
            get {
                return ResourceManager.GetString("HelpMessage_SIMACoordXSecMeasure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「タイプ＝SIMA横断面測定,4文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_SIMACrossRaw {
            get {
                return ResourceManager.GetString("HelpMessage_SIMACrossRaw", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「タイプ＝SIMA横断面,4文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_SIMACrossResult {
            get {
                return ResourceManager.GetString("HelpMessage_SIMACrossResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「タイプ＝SIMA中心杭座標,4文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_SIMACrossRoadCoord {
            get {
                return ResourceManager.GetString("HelpMessage_SIMACrossRoadCoord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「タイプ＝SIMA中心杭,4文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_SIMACrossRoadResult {
            get {
                return ResourceManager.GetString("HelpMessage_SIMACrossRoadResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「タイプ＝SIMA道路,4文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_SIMARoad {
            get {
                return ResourceManager.GetString("HelpMessage_SIMARoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「タイプ＝座標+TCC+ALL,20文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_XSections {
            get {
                return ResourceManager.GetString("HelpMessage_XSections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「成果データ取込」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ImportProgressTitle {
            get {
                return ResourceManager.GetString("ImportProgressTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「中間点」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IntermediatePoint {
            get {
                return ResourceManager.GetString("IntermediatePoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ファイル名」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string JobFileNameTitle {
            get {
                return ResourceManager.GetString("JobFileNameTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「最終保存日」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string JobLastWriteTime {
            get {
                return ResourceManager.GetString("JobLastWriteTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「yyyy/M/d H:mm」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string JobLastWriteTime_DateFormat {
            get {
                return ResourceManager.GetString("JobLastWriteTime_DateFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ジョブ名」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string JobNameTitle {
            get {
                return ResourceManager.GetString("JobNameTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「行番号」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LineNumber {
            get {
                return ResourceManager.GetString("LineNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「画像要素数」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ListView_BgiLayerCount {
            get {
                return ResourceManager.GetString("ListView_BgiLayerCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「レイヤー名」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ListView_BgiLayerName {
            get {
                return ResourceManager.GetString("ListView_BgiLayerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ファイル名」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ListView_BgiName {
            get {
                return ResourceManager.GetString("ListView_BgiName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ローカル」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Local {
            get {
                return ResourceManager.GetString("Local", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「測点順序の編集を確定してください」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageCheckEditOrder {
            get {
                return ResourceManager.GetString("MessageCheckEditOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「同盟名が欠なオブジェクトはすべて上書きします。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageConfirmOverWrite {
            get {
                return ResourceManager.GetString("MessageConfirmOverWrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「既存の座標値と比較して異なる座標値は上書きします。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageConfirmOverWriteCheckAll {
            get {
                return ResourceManager.GetString("MessageConfirmOverWriteCheckAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「道路を選択してください。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageNotSelectRoad {
            get {
                return ResourceManager.GetString("MessageNotSelectRoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「既存の座標値を上書きしてもよろしいですか？」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageOverWrite {
            get {
                return ResourceManager.GetString("MessageOverWrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「インポートするファイルを選択してください。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageSelectImportFile {
            get {
                return ResourceManager.GetString("MessageSelectImportFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「備考」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Note {
            get {
                return ResourceManager.GetString("Note", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「点名」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PointName {
            get {
                return ResourceManager.GetString("PointName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「通信準備中です。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PreparingForTransfer {
            get {
                return ResourceManager.GetString("PreparingForTransfer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「すでにデータベースにあるデータと重複しましたが、データの取込みを続けますか？」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string QueMes_ConflictProcess {
            get {
                return ResourceManager.GetString("QueMes_ConflictProcess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「背景画像を削除してもよろしいですか。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string QueMes_DeleteBackGroundImage {
            get {
                return ResourceManager.GetString("QueMes_DeleteBackGroundImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「背景画像登録画面を閉じますか？ */&#013;// /* 
        ///閉じても設定は保存されます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string QueMes_EndBackGroundImage {
            get {
                return ResourceManager.GetString("QueMes_EndBackGroundImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「測量を終了しますか？」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string QueMes_EndSurvey {
            get {
                return ResourceManager.GetString("QueMes_EndSurvey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「重複に対してはすでに入力されている名称が優先されますがデータの取込みを続けますか？」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string QueMes_SyncProcess {
            get {
                return ResourceManager.GetString("QueMes_SyncProcess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「TCC機器IDが「{0}」になっています。&#013;TFL機器IDに書き換えてよろしいですか?」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string QueMes_WriteTCCDeviceID {
            get {
                return ResourceManager.GetString("QueMes_WriteTCCDeviceID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「リモート」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Remote {
            get {
                return ResourceManager.GetString("Remote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「同盟名」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Sync {
            get {
                return ResourceManager.GetString("Sync", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「取込ファイルと電卓データベースを比較して一致しないデータはビデオ画像の上書きがされません。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SyncInfo {
            get {
                return ResourceManager.GetString("SyncInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Bluetooth通信より入力中です。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TextInputFromBluetooth {
            get {
                return ResourceManager.GetString("TextInputFromBluetooth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「シリアル通信より入力中です。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TextInputFromSerial {
            get {
                return ResourceManager.GetString("TextInputFromSerial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Bluetooth通信へ出力中です。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TextOutputToBluetooth {
            get {
                return ResourceManager.GetString("TextOutputToBluetooth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「シリアル通信へ出力中です。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TextOutputToSerial {
            get {
                return ResourceManager.GetString("TextOutputToSerial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「不明」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「パートナーからのレスポンスを待っています。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WaitingForCommPartner {
            get {
                return ResourceManager.GetString("WaitingForCommPartner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「子器にすでに個別設定値を入力している場合は別名前に変更して保存してください。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_AlreadySynced {
            get {
                return ResourceManager.GetString("WarMes_AlreadySynced", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「下記2つのCOMの中からどちらか一方で、通信が行われます。
        ///
        ///<ポート１＞
        ///　 パソコン、プリンタ、ハイブリッドと
        ///　 データの送受信をする際に使用する
        ///　 ポートです。
        ///
        ///<ポート２＞
        ///　 TCと
        ///　 データの送受信をする際に使用するポートです。
        ///　　（ケーブルは、RS-232Cケーブル　X30のみを
        ///　　DAモバイル側のポート２に接続してください。)
        ///
        ///※ポート１よりポート２の方が通信速度が早いので
        ///　 TCと通信する場合は、ポート２を使って通信することを
        ///　 お薦めします。
        ///　 」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_BTSyncRS232C {
            get {
                return ResourceManager.GetString("WarMes_BTSyncRS232C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「通信に失敗しました。再度通信してください。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_FaileSynchroFile {
            get {
                return ResourceManager.GetString("WarMes_FaileSynchroFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「接続が確立していません。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_InvalidConnect {
            get {
                return ResourceManager.GetString("WarMes_InvalidConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ファイルが見つかりません。既定のフォルダが変更されませんでした。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_InvalidFolderPath {
            get {
                return ResourceManager.GetString("WarMes_InvalidFolderPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「入力値に誤りがあります。入力する文字は{0}を入力してください。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_InvalidStringInput {
            get {
                return ResourceManager.GetString("WarMes_InvalidStringInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「通信に失敗しました。通信パートナーにログイン許可がありません。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_LoginFaile {
            get {
                return ResourceManager.GetString("WarMes_LoginFaile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「通信相手の送信データはありませんでした。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NoSynchroFile {
            get {
                return ResourceManager.GetString("WarMes_NoSynchroFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「通信パートナーは同盟機能をサポートしていないので競合は発生しません。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NotUseNetwork {
            get {
                return ResourceManager.GetString("WarMes_NotUseNetwork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「通信相手の電卓了は複数ファイル出力可能です。同盟するファイルを1つ選択してください。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SelectSynchroFile {
            get {
                return ResourceManager.GetString("WarMes_SelectSynchroFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「通信相手の同盟ジョブを選択してください。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SelectSynchroJob {
            get {
                return ResourceManager.GetString("WarMes_SelectSynchroJob", resourceCulture);
            }
        }
    }
}
