namespace ObveDex.Mobile.App.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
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
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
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
        
        internal static string BrakeAfter {
            get {
                return ResourceManager.GetString("BrakeAfter", resourceCulture);
            }
        }
        
        internal static string BrakeBefore {
            get {
                return ResourceManager.GetString("BrakeBefore", resourceCulture);
            }
        }
        
        internal static string BrakeOffset {
            get {
                return ResourceManager.GetString("BrakeOffset", resourceCulture);
            }
        }
        
        internal static string BrakePoint {
            get {
                return ResourceManager.GetString("BrakePoint", resourceCulture);
            }
        }
        
        internal static string BuildFormType {
            get {
                return ResourceManager.GetString("BuildFormType", resourceCulture);
            }
        }
        
        internal static string Colon {
            get {
                return ResourceManager.GetString("Colon", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderParameterRR1 {
            get {
                return ResourceManager.GetString("ColumnHeaderParameterRR1", resourceCulture);
            }
        }
        
        internal static string ComboBox_EditPoint {
            get {
                return ResourceManager.GetString("ComboBox_EditPoint", resourceCulture);
            }
        }
        
        internal static string Cumulative {
            get {
                return ResourceManager.GetString("Cumulative", resourceCulture);
            }
        }
        
        internal static string DekigataTitle {
            get {
                return ResourceManager.GetString("DekigataTitle", resourceCulture);
            }
        }
        
        internal static string DirectionLeft {
            get {
                return ResourceManager.GetString("DirectionLeft", resourceCulture);
            }
        }
        
        internal static string DirectionRight {
            get {
                return ResourceManager.GetString("DirectionRight", resourceCulture);
            }
        }
        
        internal static string Draw_BP {
            get {
                return ResourceManager.GetString("Draw_BP", resourceCulture);
            }
        }
        
        internal static string Draw_HA {
            get {
                return ResourceManager.GetString("Draw_HA", resourceCulture);
            }
        }
        
        internal static string Draw_IP {
            get {
                return ResourceManager.GetString("Draw_IP", resourceCulture);
            }
        }
        
        internal static string Draw_L {
            get {
                return ResourceManager.GetString("Draw_L", resourceCulture);
            }
        }
        
        internal static string ElementNameClothoid {
            get {
                return ResourceManager.GetString("ElementNameClothoid", resourceCulture);
            }
        }
        
        internal static string ElementNameCurve {
            get {
                return ResourceManager.GetString("ElementNameCurve", resourceCulture);
            }
        }
        
        internal static string ElementNameLine {
            get {
                return ResourceManager.GetString("ElementNameLine", resourceCulture);
            }
        }
        
        internal static string ExplainRoadCreateBrake {
            get {
                return ResourceManager.GetString("ExplainRoadCreateBrake", resourceCulture);
            }
        }
        
        internal static string ExplainRoadCreateEditInfomation {
            get {
                return ResourceManager.GetString("ExplainRoadCreateEditInfomation", resourceCulture);
            }
        }
        
        internal static string ExplainRoadCreateInfomation {
            get {
                return ResourceManager.GetString("ExplainRoadCreateInfomation", resourceCulture);
            }
        }
        
        internal static string Fix {
            get {
                return ResourceManager.GetString("Fix", resourceCulture);
            }
        }
        
        internal static string Help_PulusStake {
            get {
                return ResourceManager.GetString("Help_PulusStake", resourceCulture);
            }
        }
        
        internal static string Help_PulusStake_Divide {
            get {
                return ResourceManager.GetString("Help_PulusStake_Divide", resourceCulture);
            }
        }
        
        internal static string HorizontalCumulativeDist {
            get {
                return ResourceManager.GetString("HorizontalCumulativeDist", resourceCulture);
            }
        }
        
        internal static string HorizontalEndAddDist {
            get {
                return ResourceManager.GetString("HorizontalEndAddDist", resourceCulture);
            }
        }
        
        internal static string HorizontalEndStationNO {
            get {
                return ResourceManager.GetString("HorizontalEndStationNO", resourceCulture);
            }
        }
        
        internal static string HorizontalLength {
            get {
                return ResourceManager.GetString("HorizontalLength", resourceCulture);
            }
        }
        
        internal static string HorizontalMethod {
            get {
                return ResourceManager.GetString("HorizontalMethod", resourceCulture);
            }
        }
        
        internal static string HorizontalName {
            get {
                return ResourceManager.GetString("HorizontalName", resourceCulture);
            }
        }
        
        internal static string HorizontalNote {
            get {
                return ResourceManager.GetString("HorizontalNote", resourceCulture);
            }
        }
        
        internal static string HorizontalPitch {
            get {
                return ResourceManager.GetString("HorizontalPitch", resourceCulture);
            }
        }
        
        internal static string HorizontalPitchIntervalSub {
            get {
                return ResourceManager.GetString("HorizontalPitchIntervalSub", resourceCulture);
            }
        }
        
        internal static string HorizontalStartAddDist {
            get {
                return ResourceManager.GetString("HorizontalStartAddDist", resourceCulture);
            }
        }
        
        internal static string HorizontalStartStationNO {
            get {
                return ResourceManager.GetString("HorizontalStartStationNO", resourceCulture);
            }
        }
        
        internal static string InputCenterLineLabelAngle {
            get {
                return ResourceManager.GetString("InputCenterLineLabelAngle", resourceCulture);
            }
        }
        
        internal static string InputCenterLineLabelType {
            get {
                return ResourceManager.GetString("InputCenterLineLabelType", resourceCulture);
            }
        }
        
        internal static string InputCenterLineLimitIA {
            get {
                return ResourceManager.GetString("InputCenterLineLimitIA", resourceCulture);
            }
        }
        
        internal static string InputCenterLineMethodAngleDistance {
            get {
                return ResourceManager.GetString("InputCenterLineMethodAngleDistance", resourceCulture);
            }
        }
        
        internal static string InputCenterLineMethodElement {
            get {
                return ResourceManager.GetString("InputCenterLineMethodElement", resourceCulture);
            }
        }
        
        internal static string InputCenterLineMethodIPAD {
            get {
                return ResourceManager.GetString("InputCenterLineMethodIPAD", resourceCulture);
            }
        }
        
        internal static string InputCenterLineMethodIPCD {
            get {
                return ResourceManager.GetString("InputCenterLineMethodIPCD", resourceCulture);
            }
        }
        
        internal static string InputElement {
            get {
                return ResourceManager.GetString("InputElement", resourceCulture);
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
        
        internal static string MenuItemFinishForEdit {
            get {
                return ResourceManager.GetString("MenuItemFinishForEdit", resourceCulture);
            }
        }
        
        internal static string MessageAlreadyExistBrakePoint {
            get {
                return ResourceManager.GetString("MessageAlreadyExistBrakePoint", resourceCulture);
            }
        }
        
        internal static string MessageAlreadyExistPlusSameCumulative {
            get {
                return ResourceManager.GetString("MessageAlreadyExistPlusSameCumulative", resourceCulture);
            }
        }
        
        internal static string MessageAlreadyExistPlusStake {
            get {
                return ResourceManager.GetString("MessageAlreadyExistPlusStake", resourceCulture);
            }
        }
        
        internal static string MessageAlreadyExistSameCoordValue {
            get {
                return ResourceManager.GetString("MessageAlreadyExistSameCoordValue", resourceCulture);
            }
        }
        
        internal static string MessageAlreadyExistSameName {
            get {
                return ResourceManager.GetString("MessageAlreadyExistSameName", resourceCulture);
            }
        }
        
        internal static string MessageAlreadyExistVertical {
            get {
                return ResourceManager.GetString("MessageAlreadyExistVertical", resourceCulture);
            }
        }
        
        internal static string MessageAlreadyExistXSectionEdit {
            get {
                return ResourceManager.GetString("MessageAlreadyExistXSectionEdit", resourceCulture);
            }
        }
        
        internal static string MessageAskSelectJob {
            get {
                return ResourceManager.GetString("MessageAskSelectJob", resourceCulture);
            }
        }
        
        internal static string MessageAskSelectRoad {
            get {
                return ResourceManager.GetString("MessageAskSelectRoad", resourceCulture);
            }
        }
        
        internal static string MessageCannotCreateBrakePoint {
            get {
                return ResourceManager.GetString("MessageCannotCreateBrakePoint", resourceCulture);
            }
        }
        
        internal static string MessageCannotCreatePlus {
            get {
                return ResourceManager.GetString("MessageCannotCreatePlus", resourceCulture);
            }
        }
        
        internal static string MessageCannotCreatePlusNoCreateCenterLine {
            get {
                return ResourceManager.GetString("MessageCannotCreatePlusNoCreateCenterLine", resourceCulture);
            }
        }
        
        internal static string MessageCannotSetPlusEnd {
            get {
                return ResourceManager.GetString("MessageCannotSetPlusEnd", resourceCulture);
            }
        }
        
        internal static string MessageCannotSetPlusReverseStartEnd {
            get {
                return ResourceManager.GetString("MessageCannotSetPlusReverseStartEnd", resourceCulture);
            }
        }
        
        internal static string MessageCannotSetPlusStart {
            get {
                return ResourceManager.GetString("MessageCannotSetPlusStart", resourceCulture);
            }
        }
        
        internal static string MessageCannotSetSameStartEnd {
            get {
                return ResourceManager.GetString("MessageCannotSetSameStartEnd", resourceCulture);
            }
        }
        
        internal static string MessageChangedRoadName {
            get {
                return ResourceManager.GetString("MessageChangedRoadName", resourceCulture);
            }
        }
        
        internal static string MessageCheckEggShaped {
            get {
                return ResourceManager.GetString("MessageCheckEggShaped", resourceCulture);
            }
        }
        
        internal static string MessageCheckInputData {
            get {
                return ResourceManager.GetString("MessageCheckInputData", resourceCulture);
            }
        }
        
        internal static string MessageCheckInputDataBeforeBP {
            get {
                return ResourceManager.GetString("MessageCheckInputDataBeforeBP", resourceCulture);
            }
        }
        
        internal static string MessageCheckInputDataOverEP {
            get {
                return ResourceManager.GetString("MessageCheckInputDataOverEP", resourceCulture);
            }
        }
        
        internal static string MessageCheckInputDataSameCumulative {
            get {
                return ResourceManager.GetString("MessageCheckInputDataSameCumulative", resourceCulture);
            }
        }
        
        internal static string MessageConfirmCenterLineCalc {
            get {
                return ResourceManager.GetString("MessageConfirmCenterLineCalc", resourceCulture);
            }
        }
        
        internal static string MessageConfirmEditCenterLine {
            get {
                return ResourceManager.GetString("MessageConfirmEditCenterLine", resourceCulture);
            }
        }
        
        internal static string MessageConfirmEditCenterLineOtherDelete {
            get {
                return ResourceManager.GetString("MessageConfirmEditCenterLineOtherDelete", resourceCulture);
            }
        }
        
        internal static string MessageConfirmFinishCenterLine {
            get {
                return ResourceManager.GetString("MessageConfirmFinishCenterLine", resourceCulture);
            }
        }
        
        internal static string MessageConfirmFinishCenterLineCheckBox {
            get {
                return ResourceManager.GetString("MessageConfirmFinishCenterLineCheckBox", resourceCulture);
            }
        }
        
        internal static string MessageConfirmFinishEditCenterLine {
            get {
                return ResourceManager.GetString("MessageConfirmFinishEditCenterLine", resourceCulture);
            }
        }
        
        internal static string MessageConfirmNotCreateCenterLine {
            get {
                return ResourceManager.GetString("MessageConfirmNotCreateCenterLine", resourceCulture);
            }
        }
        
        internal static string MessageDeleteBrakePoint {
            get {
                return ResourceManager.GetString("MessageDeleteBrakePoint", resourceCulture);
            }
        }
        
        internal static string MessageDeleteConfirmFormat {
            get {
                return ResourceManager.GetString("MessageDeleteConfirmFormat", resourceCulture);
            }
        }
        
        internal static string MessageEditXSectionFitToCenterLine {
            get {
                return ResourceManager.GetString("MessageEditXSectionFitToCenterLine", resourceCulture);
            }
        }
        
        internal static string MessageErrorRoadLength {
            get {
                return ResourceManager.GetString("MessageErrorRoadLength", resourceCulture);
            }
        }
        
        internal static string MessageFailCreateRoadBySameName {
            get {
                return ResourceManager.GetString("MessageFailCreateRoadBySameName", resourceCulture);
            }
        }
        
        internal static string MessageFailDrawCenterLine {
            get {
                return ResourceManager.GetString("MessageFailDrawCenterLine", resourceCulture);
            }
        }
        
        internal static string MessageFailRecord {
            get {
                return ResourceManager.GetString("MessageFailRecord", resourceCulture);
            }
        }
        
        internal static string MessageFailRecordSameName {
            get {
                return ResourceManager.GetString("MessageFailRecordSameName", resourceCulture);
            }
        }
        
        internal static string MessageIPCalcCurveOverlapError {
            get {
                return ResourceManager.GetString("MessageIPCalcCurveOverlapError", resourceCulture);
            }
        }
        
        internal static string MessageIPCalcCurveOverlapErrorExit {
            get {
                return ResourceManager.GetString("MessageIPCalcCurveOverlapErrorExit", resourceCulture);
            }
        }
        
        internal static string MessageIPCalcHairpinConvexClothoidError {
            get {
                return ResourceManager.GetString("MessageIPCalcHairpinConvexClothoidError", resourceCulture);
            }
        }
        
        internal static string MessageIPCalcOverlapError {
            get {
                return ResourceManager.GetString("MessageIPCalcOverlapError", resourceCulture);
            }
        }
        
        internal static string MessageIPCalcOverlapErrorExit {
            get {
                return ResourceManager.GetString("MessageIPCalcOverlapErrorExit", resourceCulture);
            }
        }
        
        internal static string MessageNoData {
            get {
                return ResourceManager.GetString("MessageNoData", resourceCulture);
            }
        }
        
        internal static string MessageNoSelectXSectType {
            get {
                return ResourceManager.GetString("MessageNoSelectXSectType", resourceCulture);
            }
        }
        
        internal static string MessageNotPermitChangeOrderEndPoint {
            get {
                return ResourceManager.GetString("MessageNotPermitChangeOrderEndPoint", resourceCulture);
            }
        }
        
        internal static string MessageNotPermitChangeOrderStartPoint {
            get {
                return ResourceManager.GetString("MessageNotPermitChangeOrderStartPoint", resourceCulture);
            }
        }
        
        internal static string MessageNotPermitEditBrakePoint {
            get {
                return ResourceManager.GetString("MessageNotPermitEditBrakePoint", resourceCulture);
            }
        }
        
        internal static string MessageNotPermitEditData {
            get {
                return ResourceManager.GetString("MessageNotPermitEditData", resourceCulture);
            }
        }
        
        internal static string MessageNotPermitEditSelectedRoad {
            get {
                return ResourceManager.GetString("MessageNotPermitEditSelectedRoad", resourceCulture);
            }
        }
        
        internal static string MessageNotPermitMove {
            get {
                return ResourceManager.GetString("MessageNotPermitMove", resourceCulture);
            }
        }
        
        internal static string MessageNotSelectedData {
            get {
                return ResourceManager.GetString("MessageNotSelectedData", resourceCulture);
            }
        }
        
        internal static string MessageQue_Delete {
            get {
                return ResourceManager.GetString("MessageQue_Delete", resourceCulture);
            }
        }
        
        internal static string MessageRecorded {
            get {
                return ResourceManager.GetString("MessageRecorded", resourceCulture);
            }
        }
        
        internal static string MessageRoadDataError {
            get {
                return ResourceManager.GetString("MessageRoadDataError", resourceCulture);
            }
        }
        
        internal static string MessageRoadIncludeSameCoordinateValue {
            get {
                return ResourceManager.GetString("MessageRoadIncludeSameCoordinateValue", resourceCulture);
            }
        }
        
        internal static string MessageRoadIncludeSameName {
            get {
                return ResourceManager.GetString("MessageRoadIncludeSameName", resourceCulture);
            }
        }
        
        internal static string MessageSelectedRoad {
            get {
                return ResourceManager.GetString("MessageSelectedRoad", resourceCulture);
            }
        }
        
        internal static string Note {
            get {
                return ResourceManager.GetString("Note", resourceCulture);
            }
        }
        
        internal static string ParameterA {
            get {
                return ResourceManager.GetString("ParameterA", resourceCulture);
            }
        }
        
        internal static string ParameterA1 {
            get {
                return ResourceManager.GetString("ParameterA1", resourceCulture);
            }
        }
        
        internal static string ParameterA2 {
            get {
                return ResourceManager.GetString("ParameterA2", resourceCulture);
            }
        }
        
        internal static string ParameterR {
            get {
                return ResourceManager.GetString("ParameterR", resourceCulture);
            }
        }
        
        internal static string ParameterR2 {
            get {
                return ResourceManager.GetString("ParameterR2", resourceCulture);
            }
        }
        
        internal static string PointName {
            get {
                return ResourceManager.GetString("PointName", resourceCulture);
            }
        }
        
        internal static string PointTypeIP {
            get {
                return ResourceManager.GetString("PointTypeIP", resourceCulture);
            }
        }
        
        internal static string QueMes_DeleteEditData {
            get {
                return ResourceManager.GetString("QueMes_DeleteEditData", resourceCulture);
            }
        }
        
        internal static string QueMes_DeleteInputData {
            get {
                return ResourceManager.GetString("QueMes_DeleteInputData", resourceCulture);
            }
        }
        
        internal static string QueMes_EndViewRoad {
            get {
                return ResourceManager.GetString("QueMes_EndViewRoad", resourceCulture);
            }
        }
        
        internal static string Register {
            get {
                return ResourceManager.GetString("Register", resourceCulture);
            }
        }
        
        internal static string Road {
            get {
                return ResourceManager.GetString("Road", resourceCulture);
            }
        }
        
        internal static string RoadA1 {
            get {
                return ResourceManager.GetString("RoadA1", resourceCulture);
            }
        }
        
        internal static string RoadA2 {
            get {
                return ResourceManager.GetString("RoadA2", resourceCulture);
            }
        }
        
        internal static string RoadBPtoIPAngle {
            get {
                return ResourceManager.GetString("RoadBPtoIPAngle", resourceCulture);
            }
        }
        
        internal static string RoadBPtoIPLength {
            get {
                return ResourceManager.GetString("RoadBPtoIPLength", resourceCulture);
            }
        }
        
        internal static string RoadClockwise {
            get {
                return ResourceManager.GetString("RoadClockwise", resourceCulture);
            }
        }
        
        internal static string RoadClothoid {
            get {
                return ResourceManager.GetString("RoadClothoid", resourceCulture);
            }
        }
        
        internal static string RoadClothoidLength {
            get {
                return ResourceManager.GetString("RoadClothoidLength", resourceCulture);
            }
        }
        
        internal static string RoadClothoidParameter {
            get {
                return ResourceManager.GetString("RoadClothoidParameter", resourceCulture);
            }
        }
        
        internal static string RoadClothoidParameterColon {
            get {
                return ResourceManager.GetString("RoadClothoidParameterColon", resourceCulture);
            }
        }
        
        internal static string RoadCounterclockwise {
            get {
                return ResourceManager.GetString("RoadCounterclockwise", resourceCulture);
            }
        }
        
        internal static string RoadCurve {
            get {
                return ResourceManager.GetString("RoadCurve", resourceCulture);
            }
        }
        
        internal static string RoadCurveLength {
            get {
                return ResourceManager.GetString("RoadCurveLength", resourceCulture);
            }
        }
        
        internal static string RoadCurveType {
            get {
                return ResourceManager.GetString("RoadCurveType", resourceCulture);
            }
        }
        
        internal static string RoadDirect {
            get {
                return ResourceManager.GetString("RoadDirect", resourceCulture);
            }
        }
        
        internal static string RoadElement {
            get {
                return ResourceManager.GetString("RoadElement", resourceCulture);
            }
        }
        
        internal static string RoadElemMap {
            get {
                return ResourceManager.GetString("RoadElemMap", resourceCulture);
            }
        }
        
        internal static string RoadEndPointName {
            get {
                return ResourceManager.GetString("RoadEndPointName", resourceCulture);
            }
        }
        
        internal static string RoadEndPrimePoint {
            get {
                return ResourceManager.GetString("RoadEndPrimePoint", resourceCulture);
            }
        }
        
        internal static string RoadEndRadius {
            get {
                return ResourceManager.GetString("RoadEndRadius", resourceCulture);
            }
        }
        
        internal static string RoadHairpin {
            get {
                return ResourceManager.GetString("RoadHairpin", resourceCulture);
            }
        }
        
        internal static string RoadIA {
            get {
                return ResourceManager.GetString("RoadIA", resourceCulture);
            }
        }
        
        internal static string RoadInputAdd {
            get {
                return ResourceManager.GetString("RoadInputAdd", resourceCulture);
            }
        }
        
        internal static string RoadInputNew {
            get {
                return ResourceManager.GetString("RoadInputNew", resourceCulture);
            }
        }
        
        internal static string RoadIPLength {
            get {
                return ResourceManager.GetString("RoadIPLength", resourceCulture);
            }
        }
        
        internal static string RoadIPName {
            get {
                return ResourceManager.GetString("RoadIPName", resourceCulture);
            }
        }
        
        internal static string RoadLine {
            get {
                return ResourceManager.GetString("RoadLine", resourceCulture);
            }
        }
        
        internal static string RoadLineLength {
            get {
                return ResourceManager.GetString("RoadLineLength", resourceCulture);
            }
        }
        
        internal static string RoadName {
            get {
                return ResourceManager.GetString("RoadName", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap RoadPlus {
            get {
                object obj = ResourceManager.GetObject("RoadPlus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap RoadPlus_div {
            get {
                object obj = ResourceManager.GetObject("RoadPlus_div", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string RoadRadius {
            get {
                return ResourceManager.GetString("RoadRadius", resourceCulture);
            }
        }
        
        internal static string RoadRefIP {
            get {
                return ResourceManager.GetString("RoadRefIP", resourceCulture);
            }
        }
        
        internal static string RoadSegmentLength {
            get {
                return ResourceManager.GetString("RoadSegmentLength", resourceCulture);
            }
        }
        
        internal static string RoadStartPointName {
            get {
                return ResourceManager.GetString("RoadStartPointName", resourceCulture);
            }
        }
        
        internal static string RoadStartPrimePoint {
            get {
                return ResourceManager.GetString("RoadStartPrimePoint", resourceCulture);
            }
        }
        
        internal static string RoadStartRadius {
            get {
                return ResourceManager.GetString("RoadStartRadius", resourceCulture);
            }
        }
        
        internal static string RoadStartRadiusR1 {
            get {
                return ResourceManager.GetString("RoadStartRadiusR1", resourceCulture);
            }
        }
        
        internal static string RoadTangentAngle {
            get {
                return ResourceManager.GetString("RoadTangentAngle", resourceCulture);
            }
        }
        
        internal static string RoadType {
            get {
                return ResourceManager.GetString("RoadType", resourceCulture);
            }
        }
        
        internal static string TitleCoordinateEdit {
            get {
                return ResourceManager.GetString("TitleCoordinateEdit", resourceCulture);
            }
        }
        
        internal static string TitleInputCenterLineSubMenu {
            get {
                return ResourceManager.GetString("TitleInputCenterLineSubMenu", resourceCulture);
            }
        }
        
        internal static string TitleXSectionPlaneMap {
            get {
                return ResourceManager.GetString("TitleXSectionPlaneMap", resourceCulture);
            }
        }
        
        internal static string XSectionName {
            get {
                return ResourceManager.GetString("XSectionName", resourceCulture);
            }
        }
        
        internal static string XSectTypeName {
            get {
                return ResourceManager.GetString("XSectTypeName", resourceCulture);
            }
        }
    }
}
