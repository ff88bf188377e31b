namespace ObveDex.Mobile.App.XMeasureModule {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class XSectionResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal XSectionResource() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ObveDex.Mobile.App.XMeasureModule.XSectionResource", typeof(XSectionResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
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
        ///   高を入力 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Detail_Height {
            get {
                return ResourceManager.GetString("Detail_Height", resourceCulture);
            }
        }
        
        /// <summary>
        ///   幅を入力 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Detail_Width {
            get {
                return ResourceManager.GetString("Detail_Width", resourceCulture);
            }
        }
        
        /// <summary>
        ///   B.M に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_BMPoint {
            get {
                return ResourceManager.GetString("Draw_BMPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   中心点 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_CenterPoint {
            get {
                return ResourceManager.GetString("Draw_CenterPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   偏心長 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_EccentricLength {
            get {
                return ResourceManager.GetString("Draw_EccentricLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   高に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_Height {
            get {
                return ResourceManager.GetString("Draw_Height", resourceCulture);
            }
        }
        
        /// <summary>
        ///   幅距離 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_WidthLength {
            get {
                return ResourceManager.GetString("Draw_WidthLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   幅点 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_WidthPoint {
            get {
                return ResourceManager.GetString("Draw_WidthPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   高さの編集を行います に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_EditHeight {
            get {
                return ResourceManager.GetString("Help_EditHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   横断図を全て選択します に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_XSecSelect_SelectAll {
            get {
                return ResourceManager.GetString("Help_XSecSelect_SelectAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択が解除された断面を表示します に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_XSecUnSelect {
            get {
                return ResourceManager.GetString("Help_XSecUnSelect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HelpContents_MsrData に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpContents_MsrData {
            get {
                return ResourceManager.GetString("HelpContents_MsrData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HelpContents_Survey に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpContents_Survey {
            get {
                return ResourceManager.GetString("HelpContents_Survey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   方向T に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_Direction {
            get {
                return ResourceManager.GetString("List_Direction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   左 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_Direction_Left {
            get {
                return ResourceManager.GetString("List_Direction_Left", resourceCulture);
            }
        }
        
        /// <summary>
        ///   右 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_Direction_Right {
            get {
                return ResourceManager.GetString("List_Direction_Right", resourceCulture);
            }
        }
        
        /// <summary>
        ///   水平角 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_HA {
            get {
                return ResourceManager.GetString("List_HA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   器械高 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_HeightInstrument {
            get {
                return ResourceManager.GetString("List_HeightInstrument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   杭の高さ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_HeightStake {
            get {
                return ResourceManager.GetString("List_HeightStake", resourceCulture);
            }
        }
        
        /// <summary>
        ///   高さ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_Hgt {
            get {
                return ResourceManager.GetString("List_Hgt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   杭の高さ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_HgtStake {
            get {
                return ResourceManager.GetString("List_HgtStake", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ポール高 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_HT {
            get {
                return ResourceManager.GetString("List_HT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   BM点 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_PointBM {
            get {
                return ResourceManager.GetString("List_PointBM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   断面点 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_PointBS {
            get {
                return ResourceManager.GetString("List_PointBS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   中心点 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_PointCenter {
            get {
                return ResourceManager.GetString("List_PointCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   連続点 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_PointContinue {
            get {
                return ResourceManager.GetString("List_PointContinue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   点名 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_PointName {
            get {
                return ResourceManager.GetString("List_PointName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   計測点 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_PointNormal {
            get {
                return ResourceManager.GetString("List_PointNormal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   型点 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_PointPole {
            get {
                return ResourceManager.GetString("List_PointPole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   T.P点 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_PointTP {
            get {
                return ResourceManager.GetString("List_PointTP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   点種 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_PointType {
            get {
                return ResourceManager.GetString("List_PointType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   幅点 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_PointWidth {
            get {
                return ResourceManager.GetString("List_PointWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   斜距離 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_SD {
            get {
                return ResourceManager.GetString("List_SD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   日時 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_TimeStamp {
            get {
                return ResourceManager.GetString("List_TimeStamp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   法線外 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_TSPos_Other {
            get {
                return ResourceManager.GetString("List_TSPos_Other", resourceCulture);
            }
        }
        
        /// <summary>
        ///   法線上 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_TSPos_XSection {
            get {
                return ResourceManager.GetString("List_TSPos_XSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TS位置 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_TSPosition {
            get {
                return ResourceManager.GetString("List_TSPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   鉛直角 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_VA {
            get {
                return ResourceManager.GetString("List_VA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   日時 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ListView_Colomn_Date {
            get {
                return ResourceManager.GetString("ListView_Colomn_Date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   横断図名 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ListView_Colomn_XSectionName {
            get {
                return ResourceManager.GetString("ListView_Colomn_XSectionName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   断面図名 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ListView_Colomn_XSectionName1 {
            get {
                return ResourceManager.GetString("ListView_Colomn_XSectionName1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   列 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ListView_Column_Colum {
            get {
                return ResourceManager.GetString("ListView_Column_Colum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ListView_Column_Data {
            get {
                return ResourceManager.GetString("ListView_Column_Data", resourceCulture);
            }
        }
        
        /// <summary>
        ///   名前 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ListView_Column_Name {
            get {
                return ResourceManager.GetString("ListView_Column_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   型点高 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ListView_Pole_Height {
            get {
                return ResourceManager.GetString("ListView_Pole_Height", resourceCulture);
            }
        }
        
        /// <summary>
        ///   型点幅 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ListView_Pole_Width {
            get {
                return ResourceManager.GetString("ListView_Pole_Width", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択した横断図を削除しますか? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string QueMes_DeleteXSection {
            get {
                return ResourceManager.GetString("QueMes_DeleteXSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   作成中のデータは保存されていません
        ///終了しますか? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string QueMes_EndDataEdit {
            get {
                return ResourceManager.GetString("QueMes_EndDataEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ポールの測定を終了しますか? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string QueMes_EndPole {
            get {
                return ResourceManager.GetString("QueMes_EndPole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   横断計測を終了しますか? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string QueMes_EndSurvey {
            get {
                return ResourceManager.GetString("QueMes_EndSurvey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ポールの値がすでに登録されています
        ///変更しますか? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string QueMes_PoleDataUpdate {
            get {
                return ResourceManager.GetString("QueMes_PoleDataUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択したデータを削除しますか? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string QueMes_SelectDataDelete {
            get {
                return ResourceManager.GetString("QueMes_SelectDataDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   中心 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SIMA_PointName_Center {
            get {
                return ResourceManager.GetString("SIMA_PointName_Center", resourceCulture);
            }
        }
        
        /// <summary>
        ///   幅 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SIMA_PointName_Width {
            get {
                return ResourceManager.GetString("SIMA_PointName_Width", resourceCulture);
            }
        }
        
        /// <summary>
        ///   全選択 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Button_AllSelect {
            get {
                return ResourceManager.GetString("View_Button_AllSelect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   概要 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Button_Detail {
            get {
                return ResourceManager.GetString("View_Button_Detail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   道路情報 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Button_Map {
            get {
                return ResourceManager.GetString("View_Button_Map", resourceCulture);
            }
        }
        
        /// <summary>
        ///   全解除 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Button_UnAllSelect {
            get {
                return ResourceManager.GetString("View_Button_UnAllSelect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   累積距離 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_CumulativeDist {
            get {
                return ResourceManager.GetString("View_CumulativeDist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   BMの編集を行います に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_EditHeight_BM {
            get {
                return ResourceManager.GetString("View_EditHeight_BM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   幅点の編集を行います に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_EditHeight_Width {
            get {
                return ResourceManager.GetString("View_EditHeight_Width", resourceCulture);
            }
        }
        
        /// <summary>
        ///   中心点の高さを編集します に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_EditHeigth_CL {
            get {
                return ResourceManager.GetString("View_EditHeigth_CL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   偏心距離の編集を行います に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_EditLengthEccentric {
            get {
                return ResourceManager.GetString("View_EditLengthEccentric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   幅の編集を行います に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_EditLengthWidth {
            get {
                return ResourceManager.GetString("View_EditLengthWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   機種: に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Info_MachineType {
            get {
                return ResourceManager.GetString("View_Info_MachineType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   観測者: に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Info_Observer {
            get {
                return ResourceManager.GetString("View_Info_Observer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   大気圧: に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Info_Pressure {
            get {
                return ResourceManager.GetString("View_Info_Pressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   号機: に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Info_SerealNo {
            get {
                return ResourceManager.GetString("View_Info_SerealNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   気温: に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Info_Temperature {
            get {
                return ResourceManager.GetString("View_Info_Temperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   測定を完了しますか に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_MenuEditDataEndCaption {
            get {
                return ResourceManager.GetString("View_MenuEditDataEndCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   中心 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_StartPos_Center {
            get {
                return ResourceManager.GetString("View_StartPos_Center", resourceCulture);
            }
        }
        
        /// <summary>
        ///   前杭 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_StartPos_Forward {
            get {
                return ResourceManager.GetString("View_StartPos_Forward", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TP に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_TP {
            get {
                return ResourceManager.GetString("View_TP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   天候: に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Weather {
            get {
                return ResourceManager.GetString("View_Weather", resourceCulture);
            }
        }
        
        /// <summary>
        ///   曇り に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Weather_Cloudy {
            get {
                return ResourceManager.GetString("View_Weather_Cloudy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   晴れ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Weather_Fine {
            get {
                return ResourceManager.GetString("View_Weather_Fine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   雨 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Weather_Rain {
            get {
                return ResourceManager.GetString("View_Weather_Rain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   雪 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Weather_Snow {
            get {
                return ResourceManager.GetString("View_Weather_Snow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   未設定 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Weather_Undefined {
            get {
                return ResourceManager.GetString("View_Weather_Undefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   風: に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Wind {
            get {
                return ResourceManager.GetString("View_Wind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   強風 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Wind_Gale {
            get {
                return ResourceManager.GetString("View_Wind_Gale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   和風 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Wind_Gentle {
            get {
                return ResourceManager.GetString("View_Wind_Gentle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   微風 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Wind_Soft {
            get {
                return ResourceManager.GetString("View_Wind_Soft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   豪風 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Wind_Strong {
            get {
                return ResourceManager.GetString("View_Wind_Strong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   未設定 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Wind_Undefined {
            get {
                return ResourceManager.GetString("View_Wind_Undefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   無風 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Wind_Windless {
            get {
                return ResourceManager.GetString("View_Wind_Windless", resourceCulture);
            }
        }
        
        /// <summary>
        ///   横断図: に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_XSectionName {
            get {
                return ResourceManager.GetString("View_XSectionName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   該当する横断図が見つかりません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_CreateXSection {
            get {
                return ResourceManager.GetString("WarMes_CreateXSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ポールの幅及び高さが入力されていません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_EntPoleData {
            get {
                return ResourceManager.GetString("WarMes_EntPoleData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データが入力されていません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_InputData {
            get {
                return ResourceManager.GetString("WarMes_InputData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データがありません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NoMoreDelete {
            get {
                return ResourceManager.GetString("WarMes_NoMoreDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   削除不可能なデータが含まれています に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NotDeletableData {
            get {
                return ResourceManager.GetString("WarMes_NotDeletableData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   BM点は削除できません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NotDeleteBMPoint {
            get {
                return ResourceManager.GetString("WarMes_NotDeleteBMPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   断面点は削除できません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NotDeleteBS {
            get {
                return ResourceManager.GetString("WarMes_NotDeleteBS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   手入力の中心点は削除できません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Warmes_NotDeleteManualCenter {
            get {
                return ResourceManager.GetString("Warmes_NotDeleteManualCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ベースポイントは削除できません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NotDeleteRefPoint {
            get {
                return ResourceManager.GetString("WarMes_NotDeleteRefPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   直接入力されていないため編集できません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NotEditableData {
            get {
                return ResourceManager.GetString("WarMes_NotEditableData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   測点名が重複しています に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SameNameXSection {
            get {
                return ResourceManager.GetString("WarMes_SameNameXSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   削除するデータを選択してください に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SelectDeleteData {
            get {
                return ResourceManager.GetString("WarMes_SelectDeleteData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   削除するデータを選択してください に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SelectDeleteXSection {
            get {
                return ResourceManager.GetString("WarMes_SelectDeleteXSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   編集するボタンが選択されていません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SelectEditData {
            get {
                return ResourceManager.GetString("WarMes_SelectEditData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   編集するデータを選択してください に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SelectEditXSection {
            get {
                return ResourceManager.GetString("WarMes_SelectEditXSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択されていません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SelectXSection {
            get {
                return ResourceManager.GetString("WarMes_SelectXSection", resourceCulture);
            }
        }
    }
}
