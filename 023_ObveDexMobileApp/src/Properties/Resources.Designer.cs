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
                if (object.ReferenceEquals(resourceMan, null)) {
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
        
        internal static string CtlItems_Other {
            get {
                return ResourceManager.GetString("CtlItems_Other", resourceCulture);
            }
        }
        
        internal static string Help_XSection_Check {
            get {
                return ResourceManager.GetString("Help_XSection_Check", resourceCulture);
            }
        }
        
        internal static string Help_XSection_Control {
            get {
                return ResourceManager.GetString("Help_XSection_Control", resourceCulture);
            }
        }
        
        internal static string Help_XSection_User {
            get {
                return ResourceManager.GetString("Help_XSection_User", resourceCulture);
            }
        }
        
        internal static string Label_Cnf {
            get {
                return ResourceManager.GetString("Label_Cnf", resourceCulture);
            }
        }
        
        internal static string Label_Ref {
            get {
                return ResourceManager.GetString("Label_Ref", resourceCulture);
            }
        }
        
        internal static string Label_Svy {
            get {
                return ResourceManager.GetString("Label_Svy", resourceCulture);
            }
        }
        
        internal static string LabelShowThickness {
            get {
                return ResourceManager.GetString("LabelShowThickness", resourceCulture);
            }
        }
        
        internal static string LabelShowXSection {
            get {
                return ResourceManager.GetString("LabelShowXSection", resourceCulture);
            }
        }
        
        internal static string List_AllPoints {
            get {
                return ResourceManager.GetString("List_AllPoints", resourceCulture);
            }
        }
        
        internal static string List_Area {
            get {
                return ResourceManager.GetString("List_Area", resourceCulture);
            }
        }
        
        internal static string List_CLLength {
            get {
                return ResourceManager.GetString("List_CLLength", resourceCulture);
            }
        }
        
        internal static string List_Column {
            get {
                return ResourceManager.GetString("List_Column", resourceCulture);
            }
        }
        
        internal static string List_ConfpntHeight {
            get {
                return ResourceManager.GetString("List_ConfpntHeight", resourceCulture);
            }
        }
        
        internal static string List_Data {
            get {
                return ResourceManager.GetString("List_Data", resourceCulture);
            }
        }
        
        internal static string List_Depth {
            get {
                return ResourceManager.GetString("List_Depth", resourceCulture);
            }
        }
        
        internal static string List_Height {
            get {
                return ResourceManager.GetString("List_Height", resourceCulture);
            }
        }
        
        internal static string List_Length {
            get {
                return ResourceManager.GetString("List_Length", resourceCulture);
            }
        }
        
        internal static string List_Slope {
            get {
                return ResourceManager.GetString("List_Slope", resourceCulture);
            }
        }
        
        internal static string List_Thickness {
            get {
                return ResourceManager.GetString("List_Thickness", resourceCulture);
            }
        }
        
        internal static string List_UserpntHeight {
            get {
                return ResourceManager.GetString("List_UserpntHeight", resourceCulture);
            }
        }
        
        internal static string List_Width {
            get {
                return ResourceManager.GetString("List_Width", resourceCulture);
            }
        }
        
        internal static string List_XSectArea {
            get {
                return ResourceManager.GetString("List_XSectArea", resourceCulture);
            }
        }
        
        internal static string ListView_Column_Column {
            get {
                return ResourceManager.GetString("ListView_Column_Column", resourceCulture);
            }
        }
        
        internal static string ListView_Column_Data {
            get {
                return ResourceManager.GetString("ListView_Column_Data", resourceCulture);
            }
        }
        
        internal static string Listview_CtlPointMeasureCompleted {
            get {
                return ResourceManager.GetString("Listview_CtlPointMeasureCompleted", resourceCulture);
            }
        }
        
        internal static string Listview_CtlPointMeasureNotCompleted {            
              get {
                return ResourceManager.GetString("Listview_CtlPointMeasureNotCompleted", resourceCulture);
            }
        }
        
        internal static string Listview_MeasureCompleted {
            get {
                return ResourceManager.GetString("Listview_MeasureCompleted", resourceCulture);
            }
        }
        
        internal static string Listview_MeasureNotCompleted {
            get {
                return ResourceManager.GetString("Listview_MeasureNotCompleted", resourceCulture);
            }
        }
        
        internal static string Listview_ObsPointMeasureCompleted {
            get {
                return ResourceManager.GetString("Listview_ObsPointMeasureCompleted", resourceCulture);
            }
        }
        
        internal static string Listview_ObsPointMeasureNotCompleted {
            get {
                return ResourceManager.GetString("Listview_ObsPointMeasureNotCompleted", resourceCulture);
            }
        }
        
        internal static string Measure {
            get {
                return ResourceManager.GetString("Measure", resourceCulture);
            }
        }
        
        internal static string Menu_EndFormCtrlCheck {
            get {
                return ResourceManager.GetString("Menu_EndFormCtrlCheck", resourceCulture);
            }
        }
        
        internal static string Menu_EndFormCtrlMeasure {
            get {
                return ResourceManager.GetString("Menu_EndFormCtrlMeasure", resourceCulture);
            }
        }
        
        internal static string Mes_OverWriteCoord {
            get {
                return ResourceManager.GetString("Mes_OverWriteCoord", resourceCulture);
            }
        }
        
        internal static string MessageFailCalc {
            get {
                return ResourceManager.GetString("MessageFailCalc", resourceCulture);
            }
        }
        
        internal static string MsgDepth {
            get {
                return ResourceManager.GetString("MsgDepth", resourceCulture);
            }
        }
        
        internal static string MsgHeight {
            get {
                return ResourceManager.GetString("MsgHeight", resourceCulture);
            }
        }
        
        internal static string MsgSlope {
            get {
                return ResourceManager.GetString("MsgSlope", resourceCulture);
            }
        }
        
        internal static string MsgUserHeight {
            get {
                return ResourceManager.GetString("MsgUserHeight", resourceCulture);
            }
        }
        
        internal static string MsgWidth {
            get {
                return ResourceManager.GetString("MsgWidth", resourceCulture);
            }
        }
        
        internal static string MsrControlFormTitle {
            get {
                return ResourceManager.GetString("MsrControlFormTitle", resourceCulture);
            }
        }
        
        internal static string MsrControlFormTitle_CheckItem {
            get {
                return ResourceManager.GetString("MsrControlFormTitle_CheckItem", resourceCulture);
            }
        }
        
        internal static string MsrUserFormFirstTitle {
            get {
                return ResourceManager.GetString("MsrUserFormFirstTitle", resourceCulture);
            }
        }
        
        internal static string MsrUserFormSecondTitle {
            get {
                return ResourceManager.GetString("MsrUserFormSecondTitle", resourceCulture);
            }
        }
        
        internal static string MsrUserFormTitle {
            get {
                return ResourceManager.GetString("MsrUserFormTitle", resourceCulture);
            }
        }
        
        internal static string Next {
            get {
                return ResourceManager.GetString("Next", resourceCulture);
            }
        }
        
        internal static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        internal static string QueMes_DeleteTSRawData {
            get {
                return ResourceManager.GetString("QueMes_DeleteTSRawData", resourceCulture);
            }
        }
        
        internal static string QueMes_EndCheck {
            get {
                return ResourceManager.GetString("QueMes_EndCheck", resourceCulture);
            }
        }
        
        internal static string QueMes_ReMeasureFirst {
            get {
                return ResourceManager.GetString("QueMes_ReMeasureFirst", resourceCulture);
            }
        }
        
        internal static string QueMes_ReSurvey {
            get {
                return ResourceManager.GetString("QueMes_ReSurvey", resourceCulture);
            }
        }
        
        internal static string QueMes_SaveData {
            get {
                return ResourceManager.GetString("QueMes_SaveData", resourceCulture);
            }
        }
        
        internal static string QueMes_SelectControledData {
            get {
                return ResourceManager.GetString("QueMes_SelectControledData", resourceCulture);
            }
        }
        
        internal static string QueMes_StartNormalJob {
            get {
                return ResourceManager.GetString("QueMes_StartNormalJob", resourceCulture);
            }
        }
        
        internal static string StakeoutFormTitle {
            get {
                return ResourceManager.GetString("StakeoutFormTitle", resourceCulture);
            }
        }
        
        internal static string Title_Height {
            get {
                return ResourceManager.GetString("Title_Height", resourceCulture);
            }
        }
        
        internal static string Title_HeightInspect {
            get {
                return ResourceManager.GetString("Title_HeightInspect", resourceCulture);
            }
        }
        
        internal static string Title_Length {
            get {
                return ResourceManager.GetString("Title_Length", resourceCulture);
            }
        }
        
        internal static string Title_LengthInspect {
            get {
                return ResourceManager.GetString("Title_LengthInspect", resourceCulture);
            }
        }
        
        internal static string Title_User {
            get {
                return ResourceManager.GetString("Title_User", resourceCulture);
            }
        }
        
        internal static string Title_Width {
            get {
                return ResourceManager.GetString("Title_Width", resourceCulture);
            }
        }
        
        internal static string Title_WidthInspect {
            get {
                return ResourceManager.GetString("Title_WidthInspect", resourceCulture);
            }
        }
        
        internal static string TitleSurveyFormCtrl {
            get {
                return ResourceManager.GetString("TitleSurveyFormCtrl", resourceCulture);
            }
        }
        
        internal static string TitleSurveyInspectorCheck {
            get {
                return ResourceManager.GetString("TitleSurveyInspectorCheck", resourceCulture);
            }
        }
        
        internal static string Type_ByInspector {
            get {
                return ResourceManager.GetString("Type_ByInspector", resourceCulture);
            }
        }
        
        internal static string Type_BySuperviser {
            get {
                return ResourceManager.GetString("Type_BySuperviser", resourceCulture);
            }
        }
        
        internal static string Type_ExtraFormControl {
            get {
                return ResourceManager.GetString("Type_ExtraFormControl", resourceCulture);
            }
        }
        
        internal static string Type_FormControl {
            get {
                return ResourceManager.GetString("Type_FormControl", resourceCulture);
            }
        }
        
        internal static string Type_QualityInspection {
            get {
                return ResourceManager.GetString("Type_QualityInspection", resourceCulture);
            }
        }
        
        internal static string View_Check {
            get {
                return ResourceManager.GetString("View_Check", resourceCulture);
            }
        }
        
        internal static string View_CLDiffHeight {
            get {
                return ResourceManager.GetString("View_CLDiffHeight", resourceCulture);
            }
        }
        
        internal static string View_CLLength {
            get {
                return ResourceManager.GetString("View_CLLength", resourceCulture);
            }
        }
        
        internal static string View_CumulativDist {
            get {
                return ResourceManager.GetString("View_CumulativDist", resourceCulture);
            }
        }
        
        internal static string View_DiffCLLength {
            get {
                return ResourceManager.GetString("View_DiffCLLength", resourceCulture);
            }
        }
        
        internal static string View_DiffHeight {
            get {
                return ResourceManager.GetString("View_DiffHeight", resourceCulture);
            }
        }
        
        internal static string View_DiffLength {
            get {
                return ResourceManager.GetString("View_DiffLength", resourceCulture);
            }
        }
        
        internal static string View_DiffWidth {
            get {
                return ResourceManager.GetString("View_DiffWidth", resourceCulture);
            }
        }
        
        internal static string View_DiffXSection {
            get {
                return ResourceManager.GetString("View_DiffXSection", resourceCulture);
            }
        }
        
        internal static string View_DistanceDiff {
            get {
                return ResourceManager.GetString("View_DistanceDiff", resourceCulture);
            }
        }
        
        internal static string View_Height {
            get {
                return ResourceManager.GetString("View_Height", resourceCulture);
            }
        }
        
        internal static string View_Measure {
            get {
                return ResourceManager.GetString("View_Measure", resourceCulture);
            }
        }
        
        internal static string View_Plan {
            get {
                return ResourceManager.GetString("View_Plan", resourceCulture);
            }
        }
        
        internal static string View_Record {
            get {
                return ResourceManager.GetString("View_Record", resourceCulture);
            }
        }
        
        internal static string View_XSection {
            get {
                return ResourceManager.GetString("View_XSection", resourceCulture);
            }
        }
        
        internal static string View_XSectionName {
            get {
                return ResourceManager.GetString("View_XSectionName", resourceCulture);
            }
        }
        
        internal static string WarMes_CannotCalcXSection {
            get {
                return ResourceManager.GetString("WarMes_CannotCalcXSection", resourceCulture);
            }
        }
        
        internal static string WarMes_CannotCalcXSectionBecauseOfBend {
            get {
                return ResourceManager.GetString("WarMes_CannotCalcXSectionBecauseOfBend", resourceCulture);
            }
        }
        
        internal static string WarMes_DelataAngle {
            get {
                return ResourceManager.GetString("WarMes_DelataAngle", resourceCulture);
            }
        }
        
        internal static string WarMes_DiffCLLength {
            get {
                return ResourceManager.GetString("WarMes_DiffCLLength", resourceCulture);
            }
        }
        
        internal static string WarMes_DifferentXSectType {
            get {
                return ResourceManager.GetString("WarMes_DifferentXSectType", resourceCulture);
            }
        }
        
        internal static string WarMes_DiffHeight {
            get {
                return ResourceManager.GetString("WarMes_DiffHeight", resourceCulture);
            }
        }
        
        internal static string WarMes_DiffXSection {
            get {
                return ResourceManager.GetString("WarMes_DiffXSection", resourceCulture);
            }
        }
        
        internal static string WarMes_DistanceOver {
            get {
                return ResourceManager.GetString("WarMes_DistanceOver", resourceCulture);
            }
        }
        
        internal static string WarMes_DistanceOverExt {
            get {
                return ResourceManager.GetString("WarMes_DistanceOverExt", resourceCulture);
            }
        }
        
        internal static string WarMes_HaveADesignProblem {
            get {
                return ResourceManager.GetString("WarMes_HaveADesignProblem", resourceCulture);
            }
        }
        
        internal static string WarMes_IncrementMinus {
            get {
                return ResourceManager.GetString("WarMes_IncrementMinus", resourceCulture);
            }
        }
        
        internal static string WarMes_IsUseExceptCPorBMPoint {
            get {
                return ResourceManager.GetString("WarMes_IsUseExceptCPorBMPoint", resourceCulture);
            }
        }
        
        internal static string WarMes_NoMeasureData {
            get {
                return ResourceManager.GetString("WarMes_NoMeasureData", resourceCulture);
            }
        }
        
        internal static string WarMes_NotHgtDataStation {
            get {
                return ResourceManager.GetString("WarMes_NotHgtDataStation", resourceCulture);
            }
        }
        
        internal static string WarMes_NotRefPoint {
            get {
                return ResourceManager.GetString("WarMes_NotRefPoint", resourceCulture);
            }
        }
        
        internal static string WarMes_OldDBVersionCannotGotoNext {
            get {
                return ResourceManager.GetString("WarMes_OldDBVersionCannotGotoNext", resourceCulture);
            }
        }
        
        internal static string WarMes_OldDBVersionCannotRecord {
            get {
                return ResourceManager.GetString("WarMes_OldDBVersionCannotRecord", resourceCulture);
            }
        }

        internal static string WarMes_OverLength {
            get {
                return ResourceManager.GetString("WarMes_OverLength", resourceCulture);
            }
        }
        
        internal static string WarMes_QualityInspection {
            get {
                return ResourceManager.GetString("WarMes_QualityInspection", resourceCulture);
            }
        }
        
        internal static string WarMes_SelectCheckXSection {
            get {
                return ResourceManager.GetString("WarMes_SelectCheckXSection", resourceCulture);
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
        
        internal static string WarMes_SelectStakeoutPoint {
            get {
                return ResourceManager.GetString("WarMes_SelectStakeoutPoint", resourceCulture);
            }
        }
        
        internal static string WarMes_SelectSurveyXSection {
            get {
                return ResourceManager.GetString("WarMes_SelectSurveyXSection", resourceCulture);
            }
        }
        
        internal static string WarMes_StationSetup {
            get {
                return ResourceManager.GetString("WarMes_StationSetup", resourceCulture);
            }
        }
        
        internal static string WarMes_TargetChange {
            get {
                return ResourceManager.GetString("WarMes_TargetChange", resourceCulture);
            }
        }
        
        internal static string WarMes_Va0isAvairable {
            get {
                return ResourceManager.GetString("WarMes_Va0isAvairable", resourceCulture);
            }
        }

    }
}
