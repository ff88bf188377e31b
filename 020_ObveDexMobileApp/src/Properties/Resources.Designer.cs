namespace ObveDex.Mobile.App.Properties {
    /// <summary>
    ///   厳密に型指定されたリソース クラスなどを検索するためのメソッドが用意されています。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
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
        ///   このリソース クラスを使用して、すべての資源検索に対して現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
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
        
        internal static string Braket_Left {
            get {
                return ResourceManager.GetString("Braket_Left", resourceCulture);
            }
        }
        
        internal static string Braket_Right {
            get {
                return ResourceManager.GetString("Braket_Right", resourceCulture);
            }
        }
        
        internal static string BuildFormType {
            get {
                return ResourceManager.GetString("BuildFormType", resourceCulture);
            }
        }
        
        internal static string Button_AllSelect {
            get {
                return ResourceManager.GetString("Button_AllSelect", resourceCulture);
            }
        }
        
        internal static string Button_UnSelect {
            get {
                return ResourceManager.GetString("Button_UnSelect", resourceCulture);
            }
        }
        
        internal static string ButtonRelease {
            get {
                return ResourceManager.GetString("ButtonRelease", resourceCulture);
            }
        }
        
        internal static string ButtonSelect {
            get {
                return ResourceManager.GetString("ButtonSelect", resourceCulture);
            }
        }
        
        internal static string ButtonTextClear {
            get {
                return ResourceManager.GetString("ButtonTextClear", resourceCulture);
            }
        }
        
        internal static string CoordinateValue {
            get {
                return ResourceManager.GetString("CoordinateValue", resourceCulture);
            }
        }
        
        internal static string Cumulative {
            get {
                return ResourceManager.GetString("Cumulative", resourceCulture);
            }
        }
        
        internal static string Element {
            get {
                return ResourceManager.GetString("Element", resourceCulture);
            }
        }
        
        internal static string Height_HS {
            get {
                return ResourceManager.GetString("Height_HS", resourceCulture);
            }
        }
        
        internal static string Help_ListInitialize {
            get {
                return ResourceManager.GetString("Help_ListInitialize", resourceCulture);
            }
        }
        
        internal static string HolizontalDistance {
            get {
                return ResourceManager.GetString("HolizontalDistance", resourceCulture);
            }
        }
        
        internal static string LabelCener {
            get {
                return ResourceManager.GetString("LabelCener", resourceCulture);
            }
        }
        
        internal static string LabelLeft {
            get {
                return ResourceManager.GetString("LabelLeft", resourceCulture);
            }
        }
        
        internal static string LabelRight {
            get {
                return ResourceManager.GetString("LabelRight", resourceCulture);
            }
        }
        
        internal static string List_CLDiffHeight {
            get {
                return ResourceManager.GetString("List_CLDiffHeight", resourceCulture);
            }
        }
        
        internal static string List_CLLength {
            get {
                return ResourceManager.GetString("List_CLLength", resourceCulture);
            }
        }
        
        internal static string List_CoordPlan {
            get {
                return ResourceManager.GetString("List_CoordPlan", resourceCulture);
            }
        }
        
        internal static string List_CumulativeDist {
            get {
                return ResourceManager.GetString("List_CumulativeDist", resourceCulture);
            }
        }
        
        internal static string List_Data {
            get {
                return ResourceManager.GetString("List_Data", resourceCulture);
            }
        }
        
        internal static string List_Item {
            get {
                return ResourceManager.GetString("List_Item", resourceCulture);
            }
        }
        
        internal static string List_Plan {
            get {
                return ResourceManager.GetString("List_Plan", resourceCulture);
            }
        }
        
        internal static string ListCenter {
            get {
                return ResourceManager.GetString("ListCenter", resourceCulture);
            }
        }
        
        internal static string ListElement {
            get {
                return ResourceManager.GetString("ListElement", resourceCulture);
            }
        }
        
        internal static string ListItem_ComposedPnt {
            get {
                return ResourceManager.GetString("ListItem_ComposedPnt", resourceCulture);
            }
        }
        
        internal static string ListItem_WidthGradient {
            get {
                return ResourceManager.GetString("ListItem_WidthGradient", resourceCulture);
            }
        }
        
        internal static string ListItem_WidthHeight {
            get {
                return ResourceManager.GetString("ListItem_WidthHeight", resourceCulture);
            }
        }
        
        internal static string ListOffset {
            get {
                return ResourceManager.GetString("ListOffset", resourceCulture);
            }
        }
        
        internal static string ListViewTitle_Code {
            get {
                return ResourceManager.GetString("ListViewTitle_Code", resourceCulture);
            }
        }
        
        internal static string ListViewTitle_Element {
            get {
                return ResourceManager.GetString("ListViewTitle_Element", resourceCulture);
            }
        }
        
        internal static string ListViewTitle_Width {
            get {
                return ResourceManager.GetString("ListViewTitle_Width", resourceCulture);
            }
        }
        
        internal static string ListViw_PointName {
            get {
                return ResourceManager.GetString("ListViw_PointName", resourceCulture);
            }
        }
        
        internal static string MeasurePointOfXSectionMessage {
            get {
                return ResourceManager.GetString("MeasurePointOfXSectionMessage", resourceCulture);
            }
        }
        
        internal static string Mes_AllMeasureFinish {
            get {
                return ResourceManager.GetString("Mes_AllMeasureFinish", resourceCulture);
            }
        }
        
        internal static string Mes_AllRecordFinish {
            get {
                return ResourceManager.GetString("Mes_AllRecordFinish", resourceCulture);
            }
        }
        
        internal static string MessageSightTarget {
            get {
                return ResourceManager.GetString("MessageSightTarget", resourceCulture);
            }
        }
        
        internal static string MsgConfirmBack {
            get {
                return ResourceManager.GetString("MsgConfirmBack", resourceCulture);
            }
        }
        
        internal static string MsgInitStakeout {
            get {
                return ResourceManager.GetString("MsgInitStakeout", resourceCulture);
            }
        }
        
        internal static string MsgRoadListEdit {
            get {
                return ResourceManager.GetString("MsgRoadListEdit", resourceCulture);
            }
        }
        
        internal static string MsgRoadListEditBack {
            get {
                return ResourceManager.GetString("MsgRoadListEditBack", resourceCulture);
            }
        }
        
        internal static string MsgRoadListEditFront {
            get {
                return ResourceManager.GetString("MsgRoadListEditFront", resourceCulture);
            }
        }
        
        internal static string MsgRoadListEditLeft {
            get {
                return ResourceManager.GetString("MsgRoadListEditLeft", resourceCulture);
            }
        }
        
        internal static string MsgRoadListEditMeanderLB {
            get {
                return ResourceManager.GetString("MsgRoadListEditMeanderLB", resourceCulture);
            }
        }
        
        internal static string MsgRoadListEditMeanderLF {
            get {
                return ResourceManager.GetString("MsgRoadListEditMeanderLF", resourceCulture);
            }
        }
        
        internal static string MsgRoadListEditMeanderSB {
            get {
                return ResourceManager.GetString("MsgRoadListEditMeanderSB", resourceCulture);
            }
        }
        
        internal static string MsgRoadListEditMeanderSF {
            get {
                return ResourceManager.GetString("MsgRoadListEditMeanderSF", resourceCulture);
            }
        }
        
        internal static string MsgRoadListEditOrder {
            get {
                return ResourceManager.GetString("MsgRoadListEditOrder", resourceCulture);
            }
        }
        
        internal static string MsgRoadListEditRight {
            get {
                return ResourceManager.GetString("MsgRoadListEditRight", resourceCulture);
            }
        }
        
        internal static string MsgRoadListElement {
            get {
                return ResourceManager.GetString("MsgRoadListElement", resourceCulture);
            }
        }
        
        internal static string MsgRoadListElementSetting {
            get {
                return ResourceManager.GetString("MsgRoadListElementSetting", resourceCulture);
            }
        }
        
        internal static string MsgRoadListInfoBack {
            get {
                return ResourceManager.GetString("MsgRoadListInfoBack", resourceCulture);
            }
        }
        
        internal static string MsgRoadListInfoFront {
            get {
                return ResourceManager.GetString("MsgRoadListInfoFront", resourceCulture);
            }
        }
        
        internal static string MsgRoadListInfoLeft {
            get {
                return ResourceManager.GetString("MsgRoadListInfoLeft", resourceCulture);
            }
        }
        
        internal static string MsgRoadListInfoMeanderLB {
            get {
                return ResourceManager.GetString("MsgRoadListInfoMeanderLB", resourceCulture);
            }
        }
        
        internal static string MsgRoadListInfoMeanderLF {
            get {
                return ResourceManager.GetString("MsgRoadListInfoMeanderLF", resourceCulture);
            }
        }
        
        internal static string MsgRoadListInfoMeanderSB {
            get {
                return ResourceManager.GetString("MsgRoadListInfoMeanderSB", resourceCulture);
            }
        }
        
        internal static string MsgRoadListInfoMeanderSF {
            get {
                return ResourceManager.GetString("MsgRoadListInfoMeanderSF", resourceCulture);
            }
        }
        
        internal static string MsgRoadListInfoRight {
            get {
                return ResourceManager.GetString("MsgRoadListInfoRight", resourceCulture);
            }
        }
        
        internal static string MsgRoadListOrder {
            get {
                return ResourceManager.GetString("MsgRoadListOrder", resourceCulture);
            }
        }
        
        internal static string MsgRoadListOrderBack {
            get {
                return ResourceManager.GetString("MsgRoadListOrderBack", resourceCulture);
            }
        }
        
        internal static string MsgRoadListOrderFront {
            get {
                return ResourceManager.GetString("MsgRoadListOrderFront", resourceCulture);
            }
        }
        
        internal static string MsgRoadListOrderLeft {
            get {
                return ResourceManager.GetString("MsgRoadListOrderLeft", resourceCulture);
            }
        }
        
        internal static string MsgRoadListOrderMeanderLB {
            get {
                return ResourceManager.GetString("MsgRoadListOrderMeanderLB", resourceCulture);
            }
        }
        
        internal static string MsgRoadListOrderMeanderLF {
            get {
                return ResourceManager.GetString("MsgRoadListOrderMeanderLF", resourceCulture);
            }
        }
        
        internal static string MsgRoadListOrderMeanderSB {
            get {
                return ResourceManager.GetString("MsgRoadListOrderMeanderSB", resourceCulture);
            }
        }
        
        internal static string MsgRoadListOrderMeanderSF {
            get {
                return ResourceManager.GetString("MsgRoadListOrderMeanderSF", resourceCulture);
            }
        }
        
        internal static string MsgRoadListOrderRight {
            get {
                return ResourceManager.GetString("MsgRoadListOrderRight", resourceCulture);
            }
        }
        
        internal static string MsgRoadListSelectBack {
            get {
                return ResourceManager.GetString("MsgRoadListSelectBack", resourceCulture);
            }
        }
        
        internal static string MsgRoadListSelectFront {
            get {
                return ResourceManager.GetString("MsgRoadListSelectFront", resourceCulture);
            }
        }
        
        internal static string MsgRoadListSelectLeft {
            get {
                return ResourceManager.GetString("MsgRoadListSelectLeft", resourceCulture);
            }
        }
        
        internal static string MsgRoadListSelectMeanderLB {
            get {
                return ResourceManager.GetString("MsgRoadListSelectMeanderLB", resourceCulture);
            }
        }
        
        internal static string MsgRoadListSelectMeanderLF {
            get {
                return ResourceManager.GetString("MsgRoadListSelectMeanderLF", resourceCulture);
            }
        }
        
        internal static string MsgRoadListSelectMeanderSB {
            get {
                return ResourceManager.GetString("MsgRoadListSelectMeanderSB", resourceCulture);
            }
        }
        
        internal static string MsgRoadListSelectMeanderSF {
            get {
                return ResourceManager.GetString("MsgRoadListSelectMeanderSF", resourceCulture);
            }
        }
        
        internal static string MsgRoadListSelectRight {
            get {
                return ResourceManager.GetString("MsgRoadListSelectRight", resourceCulture);
            }
        }
        
        internal static string MsgRoadListSubPitch {
            get {
                return ResourceManager.GetString("MsgRoadListSubPitch", resourceCulture);
            }
        }
        
        internal static string MsgRoadListSubPitchSetting {
            get {
                return ResourceManager.GetString("MsgRoadListSubPitchSetting", resourceCulture);
            }
        }
        
        internal static string MsgRoadPointListManual {
            get {
                return ResourceManager.GetString("MsgRoadPointListManual", resourceCulture);
            }
        }
        
        internal static string MsgRoadPointListManualSetting {
            get {
                return ResourceManager.GetString("MsgRoadPointListManualSetting", resourceCulture);
            }
        }
        
        internal static string MsgRoadPointMapList {
            get {
                return ResourceManager.GetString("MsgRoadPointMapList", resourceCulture);
            }
        }
        
        internal static string MsgRoadPointMapListSettings {
            get {
                return ResourceManager.GetString("MsgRoadPointMapListSettings", resourceCulture);
            }
        }
        
        internal static string MsgWarningNoStationSetup {
            get {
                return ResourceManager.GetString("MsgWarningNoStationSetup", resourceCulture);
            }
        }
        
        internal static string QueMes_ClearListData {
            get {
                return ResourceManager.GetString("QueMes_ClearListData", resourceCulture);
            }
        }
        
        internal static string QueMes_ClearSubPitch {
            get {
                return ResourceManager.GetString("QueMes_ClearSubPitch", resourceCulture);
            }
        }
        
        internal static string QueMes_CreateNewRoadList {
            get {
                return ResourceManager.GetString("QueMes_CreateNewRoadList", resourceCulture);
            }
        }
        
        internal static string QueMes_CreateSubPitch {
            get {
                return ResourceManager.GetString("QueMes_CreateSubPitch", resourceCulture);
            }
        }
        
        internal static string QueMes_DeleteList {
            get {
                return ResourceManager.GetString("QueMes_DeleteList", resourceCulture);
            }
        }
        
        internal static string QueMes_EndStakeout {
            get {
                return ResourceManager.GetString("QueMes_EndStakeout", resourceCulture);
            }
        }
        
        internal static string QueMes_InitStakeout {
            get {
                return ResourceManager.GetString("QueMes_InitStakeout", resourceCulture);
            }
        }
        
        internal static string SelectCurrentXSectionMessage {
            get {
                return ResourceManager.GetString("SelectCurrentXSectionMessage", resourceCulture);
            }
        }
        
        internal static string TitleStakeoutRoad {
            get {
                return ResourceManager.GetString("TitleStakeoutRoad", resourceCulture);
            }
        }
        
        internal static string TitleStakeoutRoadList {
            get {
                return ResourceManager.GetString("TitleStakeoutRoadList", resourceCulture);
            }
        }
        
        internal static string TitleStakeoutRoadPoint {
            get {
                return ResourceManager.GetString("TitleStakeoutRoadPoint", resourceCulture);
            }
        }
        
        internal static string View_ComboBox_NoPoint {
            get {
                return ResourceManager.GetString("View_ComboBox_NoPoint", resourceCulture);
            }
        }
        
        internal static string View_XSection {
            get {
                return ResourceManager.GetString("View_XSection", resourceCulture);
            }
        }
        
        internal static string WarMes_CannotCalcXSectionBecauseOfBend {
            get {
                return ResourceManager.GetString("WarMes_CannotCalcXSectionBecauseOfBend", resourceCulture);
            }
        }
        
        internal static string WarMes_HaveADesignProblem {
            get {
                return ResourceManager.GetString("WarMes_HaveADesignProblem", resourceCulture);
            }
        }
        
        internal static string WarMes_NoCenterHeight {
            get {
                return ResourceManager.GetString("WarMes_NoCenterHeight", resourceCulture);
            }
        }
        
        internal static string WarMes_OverSubPitch {
            get {
                return ResourceManager.GetString("WarMes_OverSubPitch", resourceCulture);
            }
        }
        
        internal static string WarMes_SelectListData {
            get {
                return ResourceManager.GetString("WarMes_SelectListData", resourceCulture);
            }
        }
        
        internal static string WarningCannotCalcXSection {
            get {
                return ResourceManager.GetString("WarningCannotCalcXSection", resourceCulture);
            }
        }
        
        internal static string WarningNoAddDist {
            get {
                return ResourceManager.GetString("WarningNoAddDist", resourceCulture);
            }
        }
        
        internal static string WarningNoCalc {
            get {
                return ResourceManager.GetString("WarningNoCalc", resourceCulture);
            }
        }
        
        internal static string WarningNoEndXSection {
            get {
                return ResourceManager.GetString("WarningNoEndXSection", resourceCulture);
            }
        }
        
        internal static string WarningNoNumber {
            get {
                return ResourceManager.GetString("WarningNoNumber", resourceCulture);
            }
        }
        
        internal static string WarningNoSelectData {
            get {
                return ResourceManager.GetString("WarningNoSelectData", resourceCulture);
            }
        }
        
        internal static string WarningNoStartXSection {
            get {
                return ResourceManager.GetString("WarningNoStartXSection", resourceCulture);
            }
        }
        
        internal static string WarningNotOrder {
            get {
                return ResourceManager.GetString("WarningNotOrder", resourceCulture);
            }
        }
        
        internal static string WarningNotPitchEnd {
            get {
                return ResourceManager.GetString("WarningNotPitchEnd", resourceCulture);
            }
        }
        
        internal static string WarningNotPitchStart {
            get {
                return ResourceManager.GetString("WarningNotPitchStart", resourceCulture);
            }
        }
        
        internal static string WarningNoWidth {
            get {
                return ResourceManager.GetString("WarningNoWidth", resourceCulture);
            }
        }
        
        internal static string WarningNoXSection {
            get {
                return ResourceManager.GetString("WarningNoXSection", resourceCulture);
            }
        }
        
        internal static string WarningNoXSectionData {
            get {
                return ResourceManager.GetString("WarningNoXSectionData", resourceCulture);
            }
        }
        
        internal static string WarningNoXSectionSelect {
            get {
                return ResourceManager.GetString("WarningNoXSectionSelect", resourceCulture);
            }
        }
        
        internal static string WarningPitchLength {
            get {
                return ResourceManager.GetString("WarningPitchLength", resourceCulture);
            }
        }
        
        internal static string XSectionName {
            get {
                return ResourceManager.GetString("XSectionName", resourceCulture);
            }
        }
    }
}
