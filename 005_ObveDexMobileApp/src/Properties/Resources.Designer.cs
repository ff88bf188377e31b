namespace ObveDex.Mobile.App.Properties
{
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
        
        internal static string BuildFormType {
            get {
                return ResourceManager.GetString("BuildFormType", resourceCulture);
            }
        }
        
        internal static string Button_Add {
            get {
                return ResourceManager.GetString("Button_Add", resourceCulture);
            }
        }
        
        internal static string CLLength {
            get {
                return ResourceManager.GetString("CLLength", resourceCulture);
            }
        }
        
        internal static string Cumulative {
            get {
                return ResourceManager.GetString("Cumulative", resourceCulture);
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
        
        internal static string DekigataTitle {
            get {
                return ResourceManager.GetString("DekigataTitle", resourceCulture);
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
        
        internal static string Elevation {
            get {
                return ResourceManager.GetString("Elevation", resourceCulture);
            }
        }
        
        internal static string Help_XSectionName {
            get {
                return ResourceManager.GetString("Help_XSectionName", resourceCulture);
            }
        }
        
        internal static string ListView_Left {
            get {
                return ResourceManager.GetString("ListView_Left", resourceCulture);
            }
        }
        
        internal static string ListView_Right {
            get {
                return ResourceManager.GetString("ListView_Right", resourceCulture);
            }
        }
        
        internal static string MessageCannotDraw {
            get {
                return ResourceManager.GetString("MessageCannotDraw", resourceCulture);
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
        
        internal static string MessageCheckInputOnCenterLine {
            get {
                return ResourceManager.GetString("MessageCheckInputOnCenterLine", resourceCulture);
            }
        }
        
        internal static string MessageConfirmAddCpmposedPnt {
            get {
                return ResourceManager.GetString("MessageConfirmAddCpmposedPnt", resourceCulture);
            }
        }
        
        internal static string MessageConfirmAddTemplate {
            get {
                return ResourceManager.GetString("MessageConfirmAddTemplate", resourceCulture);
            }
        }
        
        internal static string MessageConfirmUpdateCpmposedPnt {
            get {
                return ResourceManager.GetString("MessageConfirmUpdateCpmposedPnt", resourceCulture);
            }
        }
        
        internal static string MessageExsitVertical {
            get {
                return ResourceManager.GetString("MessageExsitVertical", resourceCulture);
            }
        }
        
        internal static string MessageExsitXSectionData {
            get {
                return ResourceManager.GetString("MessageExsitXSectionData", resourceCulture);
            }
        }
        
        internal static string MessageFailDelete {
            get {
                return ResourceManager.GetString("MessageFailDelete", resourceCulture);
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
        
        internal static string MessageNoData {
            get {
                return ResourceManager.GetString("MessageNoData", resourceCulture);
            }
        }
        
        internal static string MessageNotCenterLine {
            get {
                return ResourceManager.GetString("MessageNotCenterLine", resourceCulture);
            }
        }
        
        internal static string MessageNotPermitVerticalStartEndCurve {
            get {
                return ResourceManager.GetString("MessageNotPermitVerticalStartEndCurve", resourceCulture);
            }
        }
        
        internal static string MessageOneOrMoreComposedPntsNecessary {
            get {
                return ResourceManager.GetString("MessageOneOrMoreComposedPntsNecessary", resourceCulture);
            }
        }
        
        internal static string MessageQue_Delete {
            get {
                return ResourceManager.GetString("MessageQue_Delete", resourceCulture);
            }
        }
        
        internal static string MessageSameCumulativeDistExistsHere {
            get {
                return ResourceManager.GetString("MessageSameCumulativeDistExistsHere", resourceCulture);
            }
        }
        
        internal static string MessageUninputItemExists {
            get {
                return ResourceManager.GetString("MessageUninputItemExists", resourceCulture);
            }
        }
        
        internal static string MessageVerticalCrossNext {
            get {
                return ResourceManager.GetString("MessageVerticalCrossNext", resourceCulture);
            }
        }
        
        internal static string MessageVerticalCrossPrev {
            get {
                return ResourceManager.GetString("MessageVerticalCrossPrev", resourceCulture);
            }
        }
        
        internal static string MessageVerticalCrossPrevCurve {
            get {
                return ResourceManager.GetString("MessageVerticalCrossPrevCurve", resourceCulture);
            }
        }
        
        internal static string MessageVerticalExistCrossNext {
            get {
                return ResourceManager.GetString("MessageVerticalExistCrossNext", resourceCulture);
            }
        }
        
        internal static string MessageVerticalExistCrossPrev {
            get {
                return ResourceManager.GetString("MessageVerticalExistCrossPrev", resourceCulture);
            }
        }
        
        internal static string PointName {
            get {
                return ResourceManager.GetString("PointName", resourceCulture);
            }
        }
        
        internal static string PointTypeMeasurePoint {
            get {
                return ResourceManager.GetString("PointTypeMeasurePoint", resourceCulture);
            }
        }
        
        internal static string QueMes_DeleteInputData {
            get {
                return ResourceManager.GetString("QueMes_DeleteInputData", resourceCulture);
            }
        }
        
        internal static string TitleAddNewXSection {
            get {
                return ResourceManager.GetString("TitleAddNewXSection", resourceCulture);
            }
        }
        
        internal static string TitleEditExistingXSection {
            get {
                return ResourceManager.GetString("TitleEditExistingXSection", resourceCulture);
            }
        }
        
        internal static string VerticalAddDist {
            get {
                return ResourceManager.GetString("VerticalAddDist", resourceCulture);
            }
        }
        
        internal static string VerticalChgPnt {
            get {
                return ResourceManager.GetString("VerticalChgPnt", resourceCulture);
            }
        }
        
        internal static string VerticalCumulative {
            get {
                return ResourceManager.GetString("VerticalCumulative", resourceCulture);
            }
        }
        
        internal static string VerticalCurveLength {
            get {
                return ResourceManager.GetString("VerticalCurveLength", resourceCulture);
            }
        }
        
        internal static string VerticalElevation {
            get {
                return ResourceManager.GetString("VerticalElevation", resourceCulture);
            }
        }
        
        internal static string VerticalFrontSlope {
            get {
                return ResourceManager.GetString("VerticalFrontSlope", resourceCulture);
            }
        }
        
        internal static string VerticalRadius {
            get {
                return ResourceManager.GetString("VerticalRadius", resourceCulture);
            }
        }
        
        internal static string VerticalRearSlope {
            get {
                return ResourceManager.GetString("VerticalRearSlope", resourceCulture);
            }
        }
        
        internal static string VerticalStationNo {
            get {
                return ResourceManager.GetString("VerticalStationNo", resourceCulture);
            }
        }
        
        internal static string WarMes_InputRefXSection {
            get {
                return ResourceManager.GetString("WarMes_InputRefXSection", resourceCulture);
            }
        }
        
        internal static string WarMes_NoDataOnDB {
            get {
                return ResourceManager.GetString("WarMes_NoDataOnDB", resourceCulture);
            }
        }
        
        internal static string WarMes_NotCalc {
            get {
                return ResourceManager.GetString("WarMes_NotCalc", resourceCulture);
            }
        }
        
        internal static string WarMes_NotDeleteCenterPoint {
            get {
                return ResourceManager.GetString("WarMes_NotDeleteCenterPoint", resourceCulture);
            }
        }
        
        internal static string WarMes_NotEditCenterPoint {
            get {
                return ResourceManager.GetString("WarMes_NotEditCenterPoint", resourceCulture);
            }
        }
        
        internal static string WarningNoCalc {
            get {
                return ResourceManager.GetString("WarningNoCalc", resourceCulture);
            }
        }
        
        internal static string WarningNoNumber {
            get {
                return ResourceManager.GetString("WarningNoNumber", resourceCulture);
            }
        }
        
        internal static string XEditButtonOK_ChangeAdd {
            get {
                return ResourceManager.GetString("XEditButtonOK_ChangeAdd", resourceCulture);
            }
        }
        
        internal static string XEditButtonOK_EditComplete {
            get {
                return ResourceManager.GetString("XEditButtonOK_EditComplete", resourceCulture);
            }
        }
        
        internal static string XEditFormName {
            get {
                return ResourceManager.GetString("XEditFormName", resourceCulture);
            }
        }
        
        internal static string XEditGroupBoxAdd {
            get {
                return ResourceManager.GetString("XEditGroupBoxAdd", resourceCulture);
            }
        }
        
        internal static string XEditGroupBoxEdit {
            get {
                return ResourceManager.GetString("XEditGroupBoxEdit", resourceCulture);
            }
        }
        
        internal static string XEditGroupBoxInsert {
            get {
                return ResourceManager.GetString("XEditGroupBoxInsert", resourceCulture);
            }
        }
        
        internal static string XEditLabelElementH {
            get {
                return ResourceManager.GetString("XEditLabelElementH", resourceCulture);
            }
        }
        
        internal static string XEditLabelElementW {
            get {
                return ResourceManager.GetString("XEditLabelElementW", resourceCulture);
            }
        }
        
        internal static string XEditLabelGD {
            get {
                return ResourceManager.GetString("XEditLabelGD", resourceCulture);
            }
        }
        
        internal static string XeditLabelHeightFromCL {
            get {
                return ResourceManager.GetString("XeditLabelHeightFromCL", resourceCulture);
            }
        }
        
        internal static string XEditLabelVP {
            get {
                return ResourceManager.GetString("XEditLabelVP", resourceCulture);
            }
        }
        
        internal static string XEditLabelWidthFromCL {
            get {
                return ResourceManager.GetString("XEditLabelWidthFromCL", resourceCulture);
            }
        }
        
        internal static string XEditLabelXSection {
            get {
                return ResourceManager.GetString("XEditLabelXSection", resourceCulture);
            }
        }
        
        internal static string XEditPleaseSelectIt {
            get {
                return ResourceManager.GetString("XEditPleaseSelectIt", resourceCulture);
            }
        }
        
        internal static string XSectionCL {
            get {
                return ResourceManager.GetString("XSectionCL", resourceCulture);
            }
        }
        
        internal static string XSectionDirectionAngle {
            get {
                return ResourceManager.GetString("XSectionDirectionAngle", resourceCulture);
            }
        }
        
        internal static string XSectionDirectionAngleRefPtTitle {
            get {
                return ResourceManager.GetString("XSectionDirectionAngleRefPtTitle", resourceCulture);
            }
        }
        
        internal static string XSectionFH {
            get {
                return ResourceManager.GetString("XSectionFH", resourceCulture);
            }
        }
        
        internal static string XSectionHeight {
            get {
                return ResourceManager.GetString("XSectionHeight", resourceCulture);
            }
        }
        
        internal static string XSectionLabelHeight {
            get {
                return ResourceManager.GetString("XSectionLabelHeight", resourceCulture);
            }
        }
        
        internal static string XSectionLabelLength {
            get {
                return ResourceManager.GetString("XSectionLabelLength", resourceCulture);
            }
        }
        
        internal static string XSectionLabelSlope {
            get {
                return ResourceManager.GetString("XSectionLabelSlope", resourceCulture);
            }
        }
        
        internal static string XSectionLabelSlopeRatio {
            get {
                return ResourceManager.GetString("XSectionLabelSlopeRatio", resourceCulture);
            }
        }
        
        internal static string XSectionLength {
            get {
                return ResourceManager.GetString("XSectionLength", resourceCulture);
            }
        }
        
        internal static string XSectionLine {
            get {
                return ResourceManager.GetString("XSectionLine", resourceCulture);
            }
        }
        
        internal static string XSectionName {
            get {
                return ResourceManager.GetString("XSectionName", resourceCulture);
            }
        }
        
        internal static string XSectionSlope {
            get {
                return ResourceManager.GetString("XSectionSlope", resourceCulture);
            }
        }
        
        internal static string XSectionSlopeHD {
            get {
                return ResourceManager.GetString("XSectionSlopeHD", resourceCulture);
            }
        }
        
        internal static string XSectionSlopeRatio {
            get {
                return ResourceManager.GetString("XSectionSlopeRatio", resourceCulture);
            }
        }
    }
}
