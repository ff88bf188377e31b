namespace ObveDex.Mobile.App.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ObveDex.Mobile.App.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string Baikakusa {
            get {
                return ResourceManager.GetString("Baikakusa", resourceCulture);
            }
        }

        internal static string BasicMeasureRawDataEditTitle {
            get {
                return ResourceManager.GetString("BasicMeasureRawDataEditTitle", resourceCulture);
            }
        }

        internal static string BasicMeasureRawDataNewTitle {
            get {
                return ResourceManager.GetString("BasicMeasureRawDataNewTitle", resourceCulture);
            }
        }

        internal static string BasicMeasureStationEditTitle {
            get {
                return ResourceManager.GetString("BasicMeasureStationEditTitle", resourceCulture);
            }
        }

        internal static string BsHA {
            get {
                return ResourceManager.GetString("BsHA", resourceCulture);
            }
        }

        internal static string BsPointName {
            get {
                return ResourceManager.GetString("BsPointName", resourceCulture);
            }
        }

        internal static string ButtonXSecRoad_ToMap {
            get {
                return ResourceManager.GetString("ButtonXSecRoad_ToMap", resourceCulture);
            }
        }

        internal static string ButtonXSecRoad_ToXSec {
            get {
                return ResourceManager.GetString("ButtonXSecRoad_ToXSec", resourceCulture);
            }
        }

        internal static string Colon {
            get {
                return ResourceManager.GetString("Colon", resourceCulture);
            }
        }

        internal static string Content {
            get {
                return ResourceManager.GetString("Content", resourceCulture);
            }
        }

        internal static string CoordinateClassBM {
            get {
                return ResourceManager.GetString("CoordinateClassBM", resourceCulture);
            }
        }

        internal static string CoordinateClassCP {
            get {
                return ResourceManager.GetString("CoordinateClassCP", resourceCulture);
            }
        }

        internal static string Data {
            get {
                return ResourceManager.GetString("Data", resourceCulture);
            }
        }

        internal static string DataTsuikai {
            get {
                return ResourceManager.GetString("DataTsuikai", resourceCulture);
            }
        }

        internal static string DekigataCode {
            get {
                return ResourceManager.GetString("DekigataCode", resourceCulture);
            }
        }

        internal static string DekigataDeletaElevation {
            get {
                return ResourceManager.GetString("DekigataDeletaElevation", resourceCulture);
            }
        }

        internal static string DekigataMeasurePointName {
            get {
                return ResourceManager.GetString("DekigataMeasurePointName", resourceCulture);
            }
        }

        internal static string DekigataUnMeasuredExist {
            get {
                return ResourceManager.GetString("DekigataUnMeasuredExist", resourceCulture);
            }
        }

        internal static string DekigataUnMeasuredNotExist {
            get {
                return ResourceManager.GetString("DekigataUnMeasuredNotExist", resourceCulture);
            }
        }

        internal static string Do {
            get {
                return ResourceManager.GetString("Do", resourceCulture);
            }
        }

        internal static string EccentricPoint {
            get {
                return ResourceManager.GetString("EccentricPoint", resourceCulture);
            }
        }

        internal static string ErrMes_DelDir {
            get {
                return ResourceManager.GetString("ErrMes_DelDir", resourceCulture);
            }
        }

        internal static string ErrMes_DelOne {
            get {
                return ResourceManager.GetString("ErrMes_DelOne", resourceCulture);
            }
        }

        internal static string ErrMes_DiffThicknessHD {
            get {
                return ResourceManager.GetString("ErrMes_DiffThicknessHD", resourceCulture);
            }
        }

        internal static string ErrMes_DiffXSection {
            get {
                return ResourceManager.GetString("ErrMes_DiffXSection", resourceCulture);
            }
        }

        internal static string Face1 {
            get {
                return ResourceManager.GetString("Face1", resourceCulture);
            }
        }

        internal static string Face2 {
            get {
                return ResourceManager.GetString("Face2", resourceCulture);
            }
        }

        internal static string FCode {
            get {
                return ResourceManager.GetString("FCode", resourceCulture);
            }
        }

        internal static string FormCtrl_ByInspector {
            get {
                return ResourceManager.GetString("FormCtrl_ByInspector", resourceCulture);
            }
        }

        internal static string FormCtrl_BySupervisor {
            get {
                return ResourceManager.GetString("FormCtrl_BySupervisor", resourceCulture);
            }
        }

        internal static string FormCtrl_Controled {
            get {
                return ResourceManager.GetString("FormCtrl_Controled", resourceCulture);
            }
        }

        internal static string FormCtrl_ExtraFormControl {
            get {
                return ResourceManager.GetString("FormCtrl_ExtraFormControl", resourceCulture);
            }
        }

        internal static string FormCtrl_QualityInspection {
            get {
                return ResourceManager.GetString("FormCtrl_QualityInspection", resourceCulture);
            }
        }

        internal static string FormTitle_1TsuikaiWarnigNormal {
            get {
                return ResourceManager.GetString("FormTitle_1TsuikaiWarnigNormal", resourceCulture);
            }
        }

        internal static string FormTitle_TsuikaiNormal {
            get {
                return ResourceManager.GetString("FormTitle_TsuikaiNormal", resourceCulture);
            }
        }

        internal static string General {
            get {
                return ResourceManager.GetString("General", resourceCulture);
            }
        }

        internal static string GoToAppEnd {
            get {
                return ResourceManager.GetString("GoToAppEnd", resourceCulture);
            }
        }

        internal static string GoToNextStep {
            get {
                return ResourceManager.GetString("GoToNextStep", resourceCulture);
            }
        }

        internal static string Help_XSecUnSelect {
            get {
                return ResourceManager.GetString("Help_XSecUnSelect", resourceCulture);
            }
        }

        internal static string HelpMes_GridSelect {
            get {
                return ResourceManager.GetString("HelpMes_GridSelect", resourceCulture);
            }
        }

        internal static string HelpMes_GridSelect_SelectAll {
            get {
                return ResourceManager.GetString("HelpMes_GridSelect_SelectAll", resourceCulture);
            }
        }

        internal static string HI {
            get {
                return ResourceManager.GetString("HI", resourceCulture);
            }
        }

        internal static string HKakusa {
            get {
                return ResourceManager.GetString("HKakusa", resourceCulture);
            }
        }

        internal static string Hosha {
            get {
                return ResourceManager.GetString("Hosha", resourceCulture);
            }
        }

        internal static string InputByManual {
            get {
                return ResourceManager.GetString("InputByManual", resourceCulture);
            }
        }

        internal static string InspectPoint {
            get {
                return ResourceManager.GetString("InspectPoint", resourceCulture);
            }
        }

        internal static string InstrumentHeight {
            get {
                return ResourceManager.GetString("InstrumentHeight", resourceCulture);
            }
        }

        internal static string Item {
            get {
                return ResourceManager.GetString("Item", resourceCulture);
            }
        }

        internal static string KansokuKubun {
            get {
                return ResourceManager.GetString("KansokuKubun", resourceCulture);
            }
        }

        internal static string Kansokusa {
            get {
                return ResourceManager.GetString("Kansokusa", resourceCulture);
            }
        }

        internal static string KodoJosuu {
            get {
                return ResourceManager.GetString("KodoJosuu", resourceCulture);
            }
        }

        internal static string KodoJosuusa {
            get {
                return ResourceManager.GetString("KodoJosuusa", resourceCulture);
            }
        }

        internal static string Kubun {
            get {
                return ResourceManager.GetString("Kubun", resourceCulture);
            }
        }

        internal static string Kyokai {
            get {
                return ResourceManager.GetString("Kyokai", resourceCulture);
            }
        }

        internal static string ListView_GridDateTimeStart {
            get {
                return ResourceManager.GetString("ListView_GridDateTimeStart", resourceCulture);
            }
        }

        internal static string ListView_GridInterval {
            get {
                return ResourceManager.GetString("ListView_GridInterval", resourceCulture);
            }
        }

        internal static string ListView_GridIntervalFormat {
            get {
                return ResourceManager.GetString("ListView_GridIntervalFormat", resourceCulture);
            }
        }

        internal static string ListView_GridName {
            get {
                return ResourceManager.GetString("ListView_GridName", resourceCulture);
            }
        }

        internal static string ListView_GridPhotoNum {
            get {
                return ResourceManager.GetString("ListView_GridPhotoNum", resourceCulture);
            }
        }

        internal static string ListView_GridPointNum {
            get {
                return ResourceManager.GetString("ListView_GridPointNum", resourceCulture);
            }
        }

        internal static string ListView_GridSurveyWay {
            get {
                return ResourceManager.GetString("ListView_GridSurveyWay", resourceCulture);
            }
        }

        internal static string ListView_GridTimeSpan {
            get {
                return ResourceManager.GetString("ListView_GridTimeSpan", resourceCulture);
            }
        }

        internal static string ListView_Height {
            get {
                return ResourceManager.GetString("ListView_Height", resourceCulture);
            }
        }

        internal static string ListView_Measure {
            get {
                return ResourceManager.GetString("ListView_Measure", resourceCulture);
            }
        }

        internal static string ListView_ThreePoints {
            get {
                return ResourceManager.GetString("ListView_ThreePoints", resourceCulture);
            }
        }

        internal static string ListView_Timeout {
            get {
                return ResourceManager.GetString("ListView_Timeout", resourceCulture);
            }
        }

        internal static string ListView_TwoPoints {
            get {
                return ResourceManager.GetString("ListView_TwoPoints", resourceCulture);
            }
        }

        internal static string ListView_UnitSecond {
            get {
                return ResourceManager.GetString("ListView_UnitSecond", resourceCulture);
            }
        }

        internal static string ListView_Video {
            get {
                return ResourceManager.GetString("ListView_Video", resourceCulture);
            }
        }

        internal static string ListView_Width {
            get {
                return ResourceManager.GetString("ListView_Width", resourceCulture);
            }
        }

        internal static string ListView_XSecDiffElev {
            get {
                return ResourceManager.GetString("ListView_XSecDiffElev", resourceCulture);
            }
        }

        internal static string ListView_XSecRoadCLWidth {
            get {
                return ResourceManager.GetString("ListView_XSecRoadCLWidth", resourceCulture);
            }
        }

        internal static string ListView_XSecRoadCulumDist {
            get {
                return ResourceManager.GetString("ListView_XSecRoadCulumDist", resourceCulture);
            }
        }

        internal static string ListView_XSecRoadDiffXSec {
            get {
                return ResourceManager.GetString("ListView_XSecRoadDiffXSec", resourceCulture);
            }
        }

        internal static string ListView_XSectRoadCLVerDiff {
            get {
                return ResourceManager.GetString("ListView_XSectRoadCLVerDiff", resourceCulture);
            }
        }

        internal static string Map {
            get {
                return ResourceManager.GetString("Map", resourceCulture);
            }
        }

        internal static string Measure {
            get {
                return ResourceManager.GetString("Measure", resourceCulture);
            }
        }

        internal static string MeasureDate {
            get {
                return ResourceManager.GetString("MeasureDate", resourceCulture);
            }
        }

        internal static string MeasurePoint {
            get {
                return ResourceManager.GetString("MeasurePoint", resourceCulture);
            }
        }

        internal static string MeasureTime {
            get {
                return ResourceManager.GetString("MeasureTime", resourceCulture);
            }
        }

        internal static string Menu_EndFormCtrlCheck {
            get {
                return ResourceManager.GetString("Menu_EndFormCtrlCheck", resourceCulture);
            }
        }

        internal static string Menu_EndFormCtrlEdit {
            get {
                return ResourceManager.GetString("Menu_EndFormCtrlEdit", resourceCulture);
            }
        }

        internal static string Menu_EndFormCtrlMeasure {
            get {
                return ResourceManager.GetString("Menu_EndFormCtrlMeasure", resourceCulture);
            }
        }

        internal static string MenuItemEnd_TsuikaiEdit {
            get {
                return ResourceManager.GetString("MenuItemEnd_TsuikaiEdit", resourceCulture);
            }
        }

        internal static string MenuItemEnd_TsuikaiMsr {
            get {
                return ResourceManager.GetString("MenuItemEnd_TsuikaiMsr", resourceCulture);
            }
        }

        internal static string Mes_OverWrite {
            get {
                return ResourceManager.GetString("Mes_OverWrite", resourceCulture);
            }
        }

        internal static string Mes_OverWriteEdit {
            get {
                return ResourceManager.GetString("Mes_OverWriteEdit", resourceCulture);
            }
        }

        internal static string MessageCheckInputData {
            get {
                return ResourceManager.GetString("MessageCheckInputData", resourceCulture);
            }
        }

        internal static string MessageConfirmDeletePoint {
            get {
                return ResourceManager.GetString("MessageConfirmDeletePoint", resourceCulture);
            }
        }

        internal static string MessageConfirmDeletePointDir {
            get {
                return ResourceManager.GetString("MessageConfirmDeletePointDir", resourceCulture);
            }
        }

        internal static string MessageConfirmDeletePointOne {
            get {
                return ResourceManager.GetString("MessageConfirmDeletePointOne", resourceCulture);
            }
        }

        internal static string MessageConfirmDeleteStation {
            get {
                return ResourceManager.GetString("MessageConfirmDeleteStation", resourceCulture);
            }
        }

        internal static string MessageConfirmDeleteStationOne {
            get {
                return ResourceManager.GetString("MessageConfirmDeleteStationOne", resourceCulture);
            }
        }

        internal static string MessageConfirmEditPoint {
            get {
                return ResourceManager.GetString("MessageConfirmEditPoint", resourceCulture);
            }
        }

        internal static string MessageConfirmEditStation {
            get {
                return ResourceManager.GetString("MessageConfirmEditStation", resourceCulture);
            }
        }

        internal static string MessageConfirmMap {
            get {
                return ResourceManager.GetString("MessageConfirmMap", resourceCulture);
            }
        }

        internal static string MessageConfirmThisMsrEnd {
            get {
                return ResourceManager.GetString("MessageConfirmThisMsrEnd", resourceCulture);
            }
        }

        internal static string MessageConfirmUpdateHiCoordinateZ {
            get {
                return ResourceManager.GetString("MessageConfirmUpdateHiCoordinateZ", resourceCulture);
            }
        }

        internal static string MessageDeleteConfirmFormat {
            get {
                return ResourceManager.GetString("MessageDeleteConfirmFormat", resourceCulture);
            }
        }

        internal static string MessageFailDeleteUseOthers {
            get {
                return ResourceManager.GetString("MessageFailDeleteUseOthers", resourceCulture);
            }
        }

        internal static string MessageFailEdit {
            get {
                return ResourceManager.GetString("MessageFailEdit", resourceCulture);
            }
        }

        internal static string MessageFileRecord {
            get {
                return ResourceManager.GetString("MessageFileRecord", resourceCulture);
            }
        }

        internal static string MessageNoRecorded {
            get {
                return ResourceManager.GetString("MessageNoRecorded", resourceCulture);
            }
        }

        internal static string MessageNoRecordPoint {
            get {
                return ResourceManager.GetString("MessageNoRecordPoint", resourceCulture);
            }
        }

        internal static string MessageNoRecordPoint_Office {
            get {
                return ResourceManager.GetString("MessageNoRecordPoint_Office", resourceCulture);
            }
        }

        internal static string MessageNotPermitDeleteCurrentStation {
            get {
                return ResourceManager.GetString("MessageNotPermitDeleteCurrentStation", resourceCulture);
            }
        }

        internal static string MessageNotPermitDeleteData {
            get {
                return ResourceManager.GetString("MessageNotPermitDeleteData", resourceCulture);
            }
        }

        internal static string MessageNotPermitDesignData {
            get {
                return ResourceManager.GetString("MessageNotPermitDesignData", resourceCulture);
            }
        }

        internal static string MessageNotPermitEditDesignData {
            get {
                return ResourceManager.GetString("MessageNotPermitEditDesignData", resourceCulture);
            }
        }

        internal static string MessageNotPermitEditRoadData {
            get {
                return ResourceManager.GetString("MessageNotPermitEditRoadData", resourceCulture);
            }
        }

        internal static string MessageNotPermitRoadData {
            get {
                return ResourceManager.GetString("MessageNotPermitRoadData", resourceCulture);
            }
        }

        internal static string MessageQue_Delete {
            get {
                return ResourceManager.GetString("MessageQue_Delete", resourceCulture);
            }
        }

        internal static string MessageQue_DeleteFormCtrl {
            get {
                return ResourceManager.GetString("MessageQue_DeleteFormCtrl", resourceCulture);
            }
        }

        internal static string MessageRecorded {
            get {
                return ResourceManager.GetString("MessageRecorded", resourceCulture);
            }
        }

        internal static string MessageWar_NotExsitOnDB {
            get {
                return ResourceManager.GetString("MessageWar_NotExsitOnDB", resourceCulture);
            }
        }

        internal static string MessageWar_SelectData {
            get {
                return ResourceManager.GetString("MessageWar_SelectData", resourceCulture);
            }
        }

        internal static string MessageWar_SelectRoad {
            get {
                return ResourceManager.GetString("MessageWar_SelectRoad", resourceCulture);
            }
        }

        internal static string MsgConfirm_FormCtrlRecordEdit {
            get {
                return ResourceManager.GetString("MsgConfirm_FormCtrlRecordEdit", resourceCulture);
            }
        }

        internal static string MsgEndOfTsuikiaEdit {
            get {
                return ResourceManager.GetString("MsgEndOfTsuikiaEdit", resourceCulture);
            }
        }

        internal static string MsgWarning_CannotEdit {
            get {
                return ResourceManager.GetString("MsgWarning_CannotEdit", resourceCulture);
            }
        }

        internal static string MsgWarning_SamePointName {
            get {
                return ResourceManager.GetString("MsgWarning_SamePointName", resourceCulture);
            }
        }

        internal static string MsgWarning_SamePointWithBs {
            get {
                return ResourceManager.GetString("MsgWarning_SamePointWithBs", resourceCulture);
            }
        }

        internal static string MsgWarning_SamePointWithStation {
            get {
                return ResourceManager.GetString("MsgWarning_SamePointWithStation", resourceCulture);
            }
        }

        internal static string MsgWarning_SamePointWithStnBs {
            get {
                return ResourceManager.GetString("MsgWarning_SamePointWithStnBs", resourceCulture);
            }
        }

        internal static string MsgWarning_SameWithStationName {
            get {
                return ResourceManager.GetString("MsgWarning_SameWithStationName", resourceCulture);
            }
        }

        internal static string MsrPointList {
            get {
                return ResourceManager.GetString("MsrPointList", resourceCulture);
            }
        }

        internal static string Next {
            get {
                return ResourceManager.GetString("Next", resourceCulture);
            }
        }

        internal static string NotDo {
            get {
                return ResourceManager.GetString("NotDo", resourceCulture);
            }
        }

        internal static string Note {
            get {
                return ResourceManager.GetString("Note", resourceCulture);
            }
        }

        internal static string ObsrvAndLimit {
            get {
                return ResourceManager.GetString("ObsrvAndLimit", resourceCulture);
            }
        }

        internal static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }

        internal static string PointName {
            get {
                return ResourceManager.GetString("PointName", resourceCulture);
            }
        }

        internal static string PointTypeBenchmark {
            get {
                return ResourceManager.GetString("PointTypeBenchmark", resourceCulture);
            }
        }

        internal static string PointTypeCalculatePoint {
            get {
                return ResourceManager.GetString("PointTypeCalculatePoint", resourceCulture);
            }
        }

        internal static string PointTypeControlPoint {
            get {
                return ResourceManager.GetString("PointTypeControlPoint", resourceCulture);
            }
        }

        internal static string PointTypeElementPoint {
            get {
                return ResourceManager.GetString("PointTypeElementPoint", resourceCulture);
            }
        }

        internal static string PointTypeFormMeasurePoint_Check {
            get {
                return ResourceManager.GetString("PointTypeFormMeasurePoint_Check", resourceCulture);
            }
        }

        internal static string PointTypeFormMeasurePoint_Control {
            get {
                return ResourceManager.GetString("PointTypeFormMeasurePoint_Control", resourceCulture);
            }
        }

        internal static string PointTypeIP {
            get {
                return ResourceManager.GetString("PointTypeIP", resourceCulture);
            }
        }

        internal static string PointTypeMeasurePoint {
            get {
                return ResourceManager.GetString("PointTypeMeasurePoint", resourceCulture);
            }
        }

        internal static string PointTypeStakeOut {
            get {
                return ResourceManager.GetString("PointTypeStakeOut", resourceCulture);
            }
        }

        internal static string PointTypeUndefined {
            get {
                return ResourceManager.GetString("PointTypeUndefined", resourceCulture);
            }
        }

        internal static string PrismConst {
            get {
                return ResourceManager.GetString("PrismConst", resourceCulture);
            }
        }

        internal static string QueMes_CoordDataEndMes {
            get {
                return ResourceManager.GetString("QueMes_CoordDataEndMes", resourceCulture);
            }
        }

        internal static string QueMes_EndBasicMsrDataEdit {
            get {
                return ResourceManager.GetString("QueMes_EndBasicMsrDataEdit", resourceCulture);
            }
        }

        internal static string QueMes_EndFormCtrlEdit {
            get {
                return ResourceManager.GetString("QueMes_EndFormCtrlEdit", resourceCulture);
            }
        }

        internal static string QueMes_EndGridSurveyEdit {
            get {
                return ResourceManager.GetString("QueMes_EndGridSurveyEdit", resourceCulture);
            }
        }

        internal static string QueMes_EndSurvey {
            get {
                return ResourceManager.GetString("QueMes_EndSurvey", resourceCulture);
            }
        }

        internal static string QueMes_EndSurveyCheck {
            get {
                return ResourceManager.GetString("QueMes_EndSurveyCheck", resourceCulture);
            }
        }

        internal static string QueMes_EndXSecCoordEdit {
            get {
                return ResourceManager.GetString("QueMes_EndXSecCoordEdit", resourceCulture);
            }
        }

        internal static string QueMes_SelectControledData {
            get {
                return ResourceManager.GetString("QueMes_SelectControledData", resourceCulture);
            }
        }

        internal static string RawHA {
            get {
                return ResourceManager.GetString("RawHA", resourceCulture);
            }
        }

        internal static string RawHD {
            get {
                return ResourceManager.GetString("RawHD", resourceCulture);
            }
        }

        internal static string RawHT {
            get {
                return ResourceManager.GetString("RawHT", resourceCulture);
            }
        }

        internal static string RawSD {
            get {
                return ResourceManager.GetString("RawSD", resourceCulture);
            }
        }

        internal static string RawSD1 {
            get {
                return ResourceManager.GetString("RawSD1", resourceCulture);
            }
        }

        internal static string RawSD2 {
            get {
                return ResourceManager.GetString("RawSD2", resourceCulture);
            }
        }

        internal static string RawVA {
            get {
                return ResourceManager.GetString("RawVA", resourceCulture);
            }
        }

        internal static string ReMeasure {
            get {
                return ResourceManager.GetString("ReMeasure", resourceCulture);
            }
        }

        internal static string ResultSurveyTsuikai {
            get {
                return ResourceManager.GetString("ResultSurveyTsuikai", resourceCulture);
            }
        }

        internal static string SetkanKakusa {
            get {
                return ResourceManager.GetString("SetkanKakusa", resourceCulture);
            }
        }

        internal static string SetnaiKakusa {
            get {
                return ResourceManager.GetString("SetnaiKakusa", resourceCulture);
            }
        }

        internal static string SettingItems {
            get {
                return ResourceManager.GetString("SettingItems", resourceCulture);
            }
        }

        internal static string Station {
            get {
                return ResourceManager.GetString("Station", resourceCulture);
            }
        }

        internal static string StationPointName {
            get {
                return ResourceManager.GetString("StationPointName", resourceCulture);
            }
        }

        internal static string SurveyTsuikai {
            get {
                return ResourceManager.GetString("SurveyTsuikai", resourceCulture);
            }
        }

        internal static string Syubetsu {
            get {
                return ResourceManager.GetString("Syubetsu", resourceCulture);
            }
        }

        internal static string Takaku {
            get {
                return ResourceManager.GetString("Takaku", resourceCulture);
            }
        }

        internal static string TitleSurveyFormCtrl {
            get {
                return ResourceManager.GetString("TitleSurveyFormCtrl", resourceCulture);
            }
        }

        internal static string TitleSurveyFormCtrlEdit {
            get {
                return ResourceManager.GetString("TitleSurveyFormCtrlEdit", resourceCulture);
            }
        }

        internal static string TitleSurveyInspectorCheck {
            get {
                return ResourceManager.GetString("TitleSurveyInspectorCheck", resourceCulture);
            }
        }

        internal static string Tsuikai {
            get {
                return ResourceManager.GetString("Tsuikai", resourceCulture);
            }
        }

        internal static string View_Button_AllSelect {
            get {
                return ResourceManager.GetString("View_Button_AllSelect", resourceCulture);
            }
        }

        internal static string View_Button_UnAllSelect {
            get {
                return ResourceManager.GetString("View_Button_UnAllSelect", resourceCulture);
            }
        }

        internal static string View_XSection {
            get {
                return ResourceManager.GetString("View_XSection", resourceCulture);
            }
        }

        internal static string WarMes_DeleteNextPoleData {
            get {
                return ResourceManager.GetString("WarMes_DeleteNextPoleData", resourceCulture);
            }
        }

        internal static string WarMes_Error_DBUnexpected {
            get {
                return ResourceManager.GetString("WarMes_Error_DBUnexpected", resourceCulture);
            }
        }

        internal static string WarMes_InputData {
            get {
                return ResourceManager.GetString("WarMes_InputData", resourceCulture);
            }
        }

        internal static string WarMes_InvalidParam {
            get {
                return ResourceManager.GetString("WarMes_InvalidParam", resourceCulture);
            }
        }

        internal static string WarMes_InvalidTextCode {
            get {
                return ResourceManager.GetString("WarMes_InvalidTextCode", resourceCulture);
            }
        }

        internal static string WarMes_NoData {
            get {
                return ResourceManager.GetString("WarMes_NoData", resourceCulture);
            }
        }

        internal static string WarMes_OverRange1 {
            get {
                return ResourceManager.GetString("WarMes_OverRange1", resourceCulture);
            }
        }

        internal static string WarMes_OverRange2 {
            get {
                return ResourceManager.GetString("WarMes_OverRange2", resourceCulture);
            }
        }

        internal static string WarMes_SameMsrPntAndRePnt {
            get {
                return ResourceManager.GetString("WarMes_SameMsrPntAndRePnt", resourceCulture);
            }
        }

        internal static string WarMes_SameNameExit {
            get {
                return ResourceManager.GetString("WarMes_SameNameExit", resourceCulture);
            }
        }

        internal static string WarMes_SamePointsNameExit {
            get {
                return ResourceManager.GetString("WarMes_SamePointsNameExit", resourceCulture);
            }
        }

        internal static string WarMes_SelectData {
            get {
                return ResourceManager.GetString("WarMes_SelectData", resourceCulture);
            }
        }

        internal static string WarMes_SelectDataAgain {
            get {
                return ResourceManager.GetString("WarMes_SelectDataAgain", resourceCulture);
            }
        }

        internal static string WarMes_SelectMeasurePoint {
            get {
                return ResourceManager.GetString("WarMes_SelectMeasurePoint", resourceCulture);
            }
        }

        internal static string WarMes_SelectReferencePoint {
            get {
                return ResourceManager.GetString("WarMes_SelectReferencePoint", resourceCulture);
            }
        }

        internal static string WarMes_UseInOtherFunc {
            get {
                return ResourceManager.GetString("WarMes_UseInOtherFunc", resourceCulture);
            }
        }

        internal static string WarMes_UseInOtherMeasure {
            get {
                return ResourceManager.GetString("WarMes_UseInOtherMeasure", resourceCulture);
            }
        }
    }
}
