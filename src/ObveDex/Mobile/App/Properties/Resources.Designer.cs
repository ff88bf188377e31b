namespace ObveDex.Mobile.App.Properties {
    /// <summary>
    ///   厳密に型指定されたリソース クラスです。文字列を検索したりするなどのために使用します。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されるキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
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
        ///   Looks up a localized string similar to Registration number was requested for activation.
        /// </summary>
        internal static string AuthorizationSuccessMessage1 {
            get {
                return ResourceManager.GetString("AuthorizationSuccessMessage1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please Discription Support Serial Number when Supported.
        /// </summary>
        internal static string AuthorizationSuccessMessage2 {
            get {
                return ResourceManager.GetString("AuthorizationSuccessMessage2", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「1.終了ボタンをタップして終了してください」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string AutoModeStart {
            get {
                return ResourceManager.GetString("AutoModeStart", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「2.半自動：全機能動作、全て出力」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string AutoModeTextbox_explainAll {
            get {
                return ResourceManager.GetString("AutoModeTextbox_explainAll", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「1.半自動：全機能動作、観測値のみ出力」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string AutoModeTextbox_explainHalf {
            get {
                return ResourceManager.GetString("AutoModeTextbox_explainHalf", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「0.自動機能OFF」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string AutoModeTextbox_explainOFF {
            get {
                return ResourceManager.GetString("AutoModeTextbox_explainOFF", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「戻る」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Back {
            get {
                return ResourceManager.GetString("Back", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「後視」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string BackSight {
            get {
                return ResourceManager.GetString("BackSight", resourceCulture);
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
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon BattAC {
            get {
                object obj = ResourceManager.GetObject("BattAC", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap BellerioLogo {
            get {
                object obj = ResourceManager.GetObject("BellerioLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap BellerioLogoVGA {
            get {
                object obj = ResourceManager.GetObject("BellerioLogoVGA", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string BP {
            get {
                return ResourceManager.GetString("BP", resourceCulture);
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
        
        internal static string BtnCaptionAngle {
            get {
                return ResourceManager.GetString("BtnCaptionAngle", resourceCulture);
            }
        }
        
        internal static string BuildFormType {
            get {
                return ResourceManager.GetString("BuildFormType", resourceCulture);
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
        
        /// <summary>
        ///   クリア と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ButtonTextClear {
            get {
                return ResourceManager.GetString("ButtonTextClear", resourceCulture);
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
        
        internal static string Button_Add {
            get {
                return ResourceManager.GetString("Button_Add", resourceCulture);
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
        
        internal static string Button_Cancel {
            get {
                return ResourceManager.GetString("Button_Cancel", resourceCulture);
            }
        }
        
        internal static string Button_Continue {
            get {
                return ResourceManager.GetString("Button_Continue", resourceCulture);
            }
        }
        
        internal static string Button_Edit {
            get {
                return ResourceManager.GetString("Button_Edit", resourceCulture);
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
        
        internal static string Button_InputStation {
            get {
                return ResourceManager.GetString("Button_InputStation", resourceCulture);
            }
        }
        
        internal static string Button_RawDataRecord {
            get {
                return ResourceManager.GetString("Button_RawDataRecord", resourceCulture);
            }
        }
        
        internal static string Button_SelectDelete {
            get {
                return ResourceManager.GetString("Button_SelectDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start.
        /// </summary>
        internal static string Button_Start {
            get {
                return ResourceManager.GetString("Button_Start", resourceCulture);
            }
        }
        
        internal static string Button_StationSetup {
            get {
                return ResourceManager.GetString("Button_StationSetup", resourceCulture);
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
        
        internal static string Button_UseLastStation {
            get {
                return ResourceManager.GetString("Button_UseLastStation", resourceCulture);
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
        
        internal static string CaptionAuto {
            get {
                return ResourceManager.GetString("CaptionAuto", resourceCulture);
            }
        }
        
        internal static string CaptionCancel {
            get {
                return ResourceManager.GetString("CaptionCancel", resourceCulture);
            }
        }
        
        internal static string CaptionDateTime {
            get {
                return ResourceManager.GetString("CaptionDateTime", resourceCulture);
            }
        }
        
        internal static string CaptionFilename {
            get {
                return ResourceManager.GetString("CaptionFilename", resourceCulture);
            }
        }
        
        internal static string CaptionImage {
            get {
                return ResourceManager.GetString("CaptionImage", resourceCulture);
            }
        }
        
        internal static string CaptionMsr {
            get {
                return ResourceManager.GetString("CaptionMsr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to COGO.
        /// </summary>
        internal static string Category_Cogo {
            get {
                return ResourceManager.GetString("Category_Cogo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Job Processing.
        /// </summary>
        internal static string Category_Job {
            get {
                return ResourceManager.GetString("Category_Job", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Observation.
        /// </summary>
        internal static string Category_Observation {
            get {
                return ResourceManager.GetString("Category_Observation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Setout.
        /// </summary>
        internal static string Category_StakeOut {
            get {
                return ResourceManager.GetString("Category_StakeOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Station Setup.
        /// </summary>
        internal static string Category_StationSetup {
            get {
                return ResourceManager.GetString("Category_StationSetup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Utility.
        /// </summary>
        internal static string Category_Utility {
            get {
                return ResourceManager.GetString("Category_Utility", resourceCulture);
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
        /// 「検査」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CheckPoint {
            get {
                return ResourceManager.GetString("CheckPoint", resourceCulture);
            }
        }
        
        internal static string ChkMsg_Distance {
            get {
                return ResourceManager.GetString("ChkMsg_Distance", resourceCulture);
            }
        }
        
        internal static string Class1 {
            get {
                return ResourceManager.GetString("Class1", resourceCulture);
            }
        }
        
        internal static string Class2 {
            get {
                return ResourceManager.GetString("Class2", resourceCulture);
            }
        }
        
        internal static string Class3 {
            get {
                return ResourceManager.GetString("Class3", resourceCulture);
            }
        }
        
        internal static string Class4 {
            get {
                return ResourceManager.GetString("Class4", resourceCulture);
            }
        }
        
        internal static string CLLength {
            get {
                return ResourceManager.GetString("CLLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized icon similar to  (Icon).
        /// </summary>
        internal static System.Drawing.Icon Close {
            get {
                object obj = ResourceManager.GetObject("Close", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static string CodeListFilter {
            get {
                return ResourceManager.GetString("CodeListFilter", resourceCulture);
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
        
        internal static string ComboBox_Axis_Math {
            get {
                return ResourceManager.GetString("ComboBox_Axis_Math", resourceCulture);
            }
        }
        
        internal static string ComboBox_Axis_Survey {
            get {
                return ResourceManager.GetString("ComboBox_Axis_Survey", resourceCulture);
            }
        }
        
        internal static string ComboBox_BackLightTimeOut_15Sec {
            get {
                return ResourceManager.GetString("ComboBox_BackLightTimeOut_15Sec", resourceCulture);
            }
        }
        
        internal static string ComboBox_BackLightTimeOut_1Min {
            get {
                return ResourceManager.GetString("ComboBox_BackLightTimeOut_1Min", resourceCulture);
            }
        }
        
        internal static string ComboBox_BackLightTimeOut_2Min {
            get {
                return ResourceManager.GetString("ComboBox_BackLightTimeOut_2Min", resourceCulture);
            }
        }
        
        internal static string ComboBox_BackLightTimeOut_30Sec {
            get {
                return ResourceManager.GetString("ComboBox_BackLightTimeOut_30Sec", resourceCulture);
            }
        }
        
        internal static string ComboBox_BackLightTimeOut_3Min {
            get {
                return ResourceManager.GetString("ComboBox_BackLightTimeOut_3Min", resourceCulture);
            }
        }
        
        internal static string ComboBox_BackLightTimeOut_4Min {
            get {
                return ResourceManager.GetString("ComboBox_BackLightTimeOut_4Min", resourceCulture);
            }
        }
        
        internal static string ComboBox_BackLightTimeOut_5Min {
            get {
                return ResourceManager.GetString("ComboBox_BackLightTimeOut_5Min", resourceCulture);
            }
        }
        
        internal static string ComboBox_BackLightTimeout_OFF {
            get {
                return ResourceManager.GetString("ComboBox_BackLightTimeout_OFF", resourceCulture);
            }
        }
        
        internal static string ComboBox_Contrust_Level1 {
            get {
                return ResourceManager.GetString("ComboBox_Contrust_Level1", resourceCulture);
            }
        }
        
        internal static string ComboBox_Contrust_Level2 {
            get {
                return ResourceManager.GetString("ComboBox_Contrust_Level2", resourceCulture);
            }
        }
        
        internal static string ComboBox_Contrust_Level3 {
            get {
                return ResourceManager.GetString("ComboBox_Contrust_Level3", resourceCulture);
            }
        }
        
        internal static string ComboBox_Contrust_Level4 {
            get {
                return ResourceManager.GetString("ComboBox_Contrust_Level4", resourceCulture);
            }
        }
        
        internal static string ComboBox_Contrust_Level5 {
            get {
                return ResourceManager.GetString("ComboBox_Contrust_Level5", resourceCulture);
            }
        }
        
        internal static string ComboBox_Contrust_Level6 {
            get {
                return ResourceManager.GetString("ComboBox_Contrust_Level6", resourceCulture);
            }
        }
        
        internal static string ComboBox_Contrust_Level7 {
            get {
                return ResourceManager.GetString("ComboBox_Contrust_Level7", resourceCulture);
            }
        }
        
        internal static string ComboBox_Contrust_Level8 {
            get {
                return ResourceManager.GetString("ComboBox_Contrust_Level8", resourceCulture);
            }
        }
        
        internal static string ComboBox_Contrust_Normal {
            get {
                return ResourceManager.GetString("ComboBox_Contrust_Normal", resourceCulture);
            }
        }
        
        internal static string ComboBox_EditPoint {
            get {
                return ResourceManager.GetString("ComboBox_EditPoint", resourceCulture);
            }
        }
        
        internal static string ComboBox_Framerate_Normal {
            get {
                return ResourceManager.GetString("ComboBox_Framerate_Normal", resourceCulture);
            }
        }
        
        internal static string ComboBox_Framerate_Slow {
            get {
                return ResourceManager.GetString("ComboBox_Framerate_Slow", resourceCulture);
            }
        }
        
        internal static string ComboBox_Label_NEZ {
            get {
                return ResourceManager.GetString("ComboBox_Label_NEZ", resourceCulture);
            }
        }
        
        internal static string ComboBox_Label_xyz {
            get {
                return ResourceManager.GetString("ComboBox_Label_xyz", resourceCulture);
            }
        }
        
        internal static string ComboBox_ListOrder_NEZ {
            get {
                return ResourceManager.GetString("ComboBox_ListOrder_NEZ", resourceCulture);
            }
        }
        
        internal static string ComboBox_ListOrder_XYZ {
            get {
                return ResourceManager.GetString("ComboBox_ListOrder_XYZ", resourceCulture);
            }
        }
        
        internal static string ComboBox_ListOrder_ZNE {
            get {
                return ResourceManager.GetString("ComboBox_ListOrder_ZNE", resourceCulture);
            }
        }
        
        internal static string ComboBox_ListOrder_ZXY {
            get {
                return ResourceManager.GetString("ComboBox_ListOrder_ZXY", resourceCulture);
            }
        }

        internal static string ComboBox_NotUseCommPort {
            get {
                return ResourceManager.GetString("ComboBox_NotUseCommPort", resourceCulture);
            }
        }
        
        internal static string ComboBox_Order_EN {
            get {
                return ResourceManager.GetString("ComboBox_Order_EN", resourceCulture);
            }
        }
        
        internal static string ComboBox_Order_NE {
            get {
                return ResourceManager.GetString("ComboBox_Order_NE", resourceCulture);
            }
        }
        
        internal static string ComboBox_Order_XY {
            get {
                return ResourceManager.GetString("ComboBox_Order_XY", resourceCulture);
            }
        }
        
        internal static string ComboBox_Order_YX {
            get {
                return ResourceManager.GetString("ComboBox_Order_YX", resourceCulture);
            }
        }
        
        internal static string ComboBox_RectangleZoom_AF {
            get {
                return ResourceManager.GetString("ComboBox_RectangleZoom_AF", resourceCulture);
            }
        }
        
        internal static string ComboBox_RectangleZoom_AFSearch {
            get {
                return ResourceManager.GetString("ComboBox_RectangleZoom_AFSearch", resourceCulture);
            }
        }
        
        internal static string ComboBox_RectangleZoom_None {
            get {
                return ResourceManager.GetString("ComboBox_RectangleZoom_None", resourceCulture);
            }
        }
        
        internal static string ComboBox_RectangleZoom_Normal {
            get {
                return ResourceManager.GetString("ComboBox_RectangleZoom_Normal", resourceCulture);
            }
        }
        
        internal static string Command {
            get {
                return ResourceManager.GetString("Command", resourceCulture);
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
        ///   「競合」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Conflict {
            get {
                return ResourceManager.GetString("Conflict", resourceCulture);
            }
        }
        
        internal static string Content {
            get {
                return ResourceManager.GetString("Content", resourceCulture);
            }
        }
        
        internal static string CoordinateClass1BenchMark {
            get {
                return ResourceManager.GetString("CoordinateClass1BenchMark", resourceCulture);
            }
        }
        
        internal static string CoordinateClass1ControlPoint {
            get {
                return ResourceManager.GetString("CoordinateClass1ControlPoint", resourceCulture);
            }
        }
        
        internal static string CoordinateClass2BenchMark {
            get {
                return ResourceManager.GetString("CoordinateClass2BenchMark", resourceCulture);
            }
        }
        
        internal static string CoordinateClass2ControlPoint {
            get {
                return ResourceManager.GetString("CoordinateClass2ControlPoint", resourceCulture);
            }
        }
        
        internal static string CoordinateClass3BenchMark {
            get {
                return ResourceManager.GetString("CoordinateClass3BenchMark", resourceCulture);
            }
        }
        
        internal static string CoordinateClass3ControlPoint {
            get {
                return ResourceManager.GetString("CoordinateClass3ControlPoint", resourceCulture);
            }
        }
        
        internal static string CoordinateClass4BenchMark {
            get {
                return ResourceManager.GetString("CoordinateClass4BenchMark", resourceCulture);
            }
        }
        
        internal static string CoordinateClass4ControlPoint {
            get {
                return ResourceManager.GetString("CoordinateClass4ControlPoint", resourceCulture);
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
        
        internal static string CoordinateClassificationNone {
            get {
                return ResourceManager.GetString("CoordinateClassificationNone", resourceCulture);
            }
        }
        
        internal static string CoordinateClassSimplifiedBenchmark {
            get {
                return ResourceManager.GetString("CoordinateClassSimplifiedBenchmark", resourceCulture);
            }
        }
        
        internal static string CoordinateGpsControlPoint {
            get {
                return ResourceManager.GetString("CoordinateGpsControlPoint", resourceCulture);
            }
        }
        
        internal static string CoordinateGrade1BenchMark {
            get {
                return ResourceManager.GetString("CoordinateGrade1BenchMark", resourceCulture);
            }
        }
        
        internal static string CoordinateGrade1Trypod {
            get {
                return ResourceManager.GetString("CoordinateGrade1Trypod", resourceCulture);
            }
        }
        
        internal static string CoordinateGrade2BenchMark {
            get {
                return ResourceManager.GetString("CoordinateGrade2BenchMark", resourceCulture);
            }
        }
        
        internal static string CoordinateGrade2Trypod {
            get {
                return ResourceManager.GetString("CoordinateGrade2Trypod", resourceCulture);
            }
        }
        
        internal static string CoordinateGrade3BenchMark {
            get {
                return ResourceManager.GetString("CoordinateGrade3BenchMark", resourceCulture);
            }
        }
        
        internal static string CoordinateGrade3Trypod {
            get {
                return ResourceManager.GetString("CoordinateGrade3Trypod", resourceCulture);
            }
        }
        
        internal static string CoordinateGrade4Trypod {
            get {
                return ResourceManager.GetString("CoordinateGrade4Trypod", resourceCulture);
            }
        }
        
        internal static string CoordinateValue {
            get {
                return ResourceManager.GetString("CoordinateValue", resourceCulture);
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
        
        internal static string CtlItems_Other {
            get {
                return ResourceManager.GetString("CtlItems_Other", resourceCulture);
            }
        }
        
        internal static string Cumulative {
            get {
                return ResourceManager.GetString("Cumulative", resourceCulture);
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
        
        internal static string DCExceptionMes_ErrorAddToDB {
            get {
                return ResourceManager.GetString("DCExceptionMes_ErrorAddToDB", resourceCulture);
            }
        }
        
        internal static string DCExceptionMes_ErrorCalcRoad {
            get {
                return ResourceManager.GetString("DCExceptionMes_ErrorCalcRoad", resourceCulture);
            }
        }
        
        internal static string DCExceptionMes_ErrorDeleteToDB {
            get {
                return ResourceManager.GetString("DCExceptionMes_ErrorDeleteToDB", resourceCulture);
            }
        }
        
        internal static string DCExceptionMes_ErrorInput {
            get {
                return ResourceManager.GetString("DCExceptionMes_ErrorInput", resourceCulture);
            }
        }
        
        internal static string DCExceptionMes_ErrorSameCoordValue {
            get {
                return ResourceManager.GetString("DCExceptionMes_ErrorSameCoordValue", resourceCulture);
            }
        }
        
        internal static string DCExceptionMes_ErrorSameName {
            get {
                return ResourceManager.GetString("DCExceptionMes_ErrorSameName", resourceCulture);
            }
        }
        
        internal static string DCExceptionMes_ErrorUndefined {
            get {
                return ResourceManager.GetString("DCExceptionMes_ErrorUndefined", resourceCulture);
            }
        }
        
        internal static string DCExceptionMes_ErrorUpdateToDB {
            get {
                return ResourceManager.GetString("DCExceptionMes_ErrorUpdateToDB", resourceCulture);
            }
        }
        
        internal static string DCExceptionMes_UserAbort {
            get {
                return ResourceManager.GetString("DCExceptionMes_UserAbort", resourceCulture);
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
        
        /// <summary>
        ///   Looks up a localized string similar to Erase.
        /// </summary>
        internal static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        internal static string Demo_File {
            get {
                return ResourceManager.GetString("Demo_File", resourceCulture);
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
        
        /// <summary>
        ///   Distance_SD に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Distance_SD {
            get {
                return ResourceManager.GetString("Distance_SD", resourceCulture);
            }
        }
        
        internal static string Do {
            get {
                return ResourceManager.GetString("Do", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「読定回数」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string DokuteiNum {
            get {
                return ResourceManager.GetString("DokuteiNum", resourceCulture);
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
        
        internal static string Draw_BP {
            get {
                return ResourceManager.GetString("Draw_BP", resourceCulture);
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
        
        internal static string Draw_Center {
            get {
                return ResourceManager.GetString("Draw_Center", resourceCulture);
            }
        }
        
        internal static string Draw_CrossPoint {
            get {
                return ResourceManager.GetString("Draw_CrossPoint", resourceCulture);
            }
        }
        
        internal static string Draw_EP {
            get {
                return ResourceManager.GetString("Draw_EP", resourceCulture);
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
        
        internal static string Draw_OffsetHD {
            get {
                return ResourceManager.GetString("Draw_OffsetHD", resourceCulture);
            }
        }
        
        internal static string Draw_OffsetSD {
            get {
                return ResourceManager.GetString("Draw_OffsetSD", resourceCulture);
            }
        }
        
        internal static string Draw_OffsetTape_Down {
            get {
                return ResourceManager.GetString("Draw_OffsetTape_Down", resourceCulture);
            }
        }
        
        internal static string Draw_OffsetTape_In {
            get {
                return ResourceManager.GetString("Draw_OffsetTape_In", resourceCulture);
            }
        }
        
        internal static string Draw_OffsetTape_Left {
            get {
                return ResourceManager.GetString("Draw_OffsetTape_Left", resourceCulture);
            }
        }
        
        internal static string Draw_OffsetTape_Out {
            get {
                return ResourceManager.GetString("Draw_OffsetTape_Out", resourceCulture);
            }
        }
        
        internal static string Draw_OffsetTape_Right {
            get {
                return ResourceManager.GetString("Draw_OffsetTape_Right", resourceCulture);
            }
        }
        
        internal static string Draw_OffsetTape_Up {
            get {
                return ResourceManager.GetString("Draw_OffsetTape_Up", resourceCulture);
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
        
        internal static string Draw_Slant {
            get {
                return ResourceManager.GetString("Draw_Slant", resourceCulture);
            }
        }
        
        internal static string Draw_SvPoint {
            get {
                return ResourceManager.GetString("Draw_SvPoint", resourceCulture);
            }
        }
        
        internal static string Draw_TargetPoint {
            get {
                return ResourceManager.GetString("Draw_TargetPoint", resourceCulture);
            }
        }
        
        internal static string EccentricPoint {
            get {
                return ResourceManager.GetString("EccentricPoint", resourceCulture);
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
        
        internal static string Element {
            get {
                return ResourceManager.GetString("Element", resourceCulture);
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
        
        internal static string Elevation {
            get {
                return ResourceManager.GetString("Elevation", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「終了」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string End {
            get {
                return ResourceManager.GetString("End", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close Application?.
        /// </summary>
        internal static string EndMessage {
            get {
                return ResourceManager.GetString("EndMessage", resourceCulture);
            }
        }
        
        internal static string EP {
            get {
                return ResourceManager.GetString("EP", resourceCulture);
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
        
        internal static string ErrMes_CheckSerialConnect {
            get {
                return ResourceManager.GetString("ErrMes_CheckSerialConnect", resourceCulture);
            }
        }
        
        internal static string ErrMes_CheckSerialOpen {
            get {
                return ResourceManager.GetString("ErrMes_CheckSerialOpen", resourceCulture);
            }
        }
        
        internal static string ErrMes_CommOpen {
            get {
                return ResourceManager.GetString("ErrMes_CommOpen", resourceCulture);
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
        
        internal static string ErrMes_Dfault {
            get {
                return ResourceManager.GetString("ErrMes_Dfault", resourceCulture);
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
        
        internal static string ErrMes_ErrorBadGeometry {
            get {
                return ResourceManager.GetString("ErrMes_ErrorBadGeometry", resourceCulture);
            }
        }
        
        internal static string ErrMes_ErrorInvalidCoord {
            get {
                return ResourceManager.GetString("ErrMes_ErrorInvalidCoord", resourceCulture);
            }
        }
        
        internal static string ErrMes_ErrorInvalidCoordNum {
            get {
                return ResourceManager.GetString("ErrMes_ErrorInvalidCoordNum", resourceCulture);
            }
        }
        
        internal static string ErrMes_ErrorInvalidCrossLine {
            get {
                return ResourceManager.GetString("ErrMes_ErrorInvalidCrossLine", resourceCulture);
            }
        }
        
        internal static string ErrMes_ErrorInvalidObservedPt {
            get {
                return ResourceManager.GetString("ErrMes_ErrorInvalidObservedPt", resourceCulture);
            }
        }
        
        internal static string ErrMes_ErrorLineIsOverBorder {
            get {
                return ResourceManager.GetString("ErrMes_ErrorLineIsOverBorder", resourceCulture);
            }
        }
        
        internal static string ErrMes_ErrorOverMaximamCrossLine {
            get {
                return ResourceManager.GetString("ErrMes_ErrorOverMaximamCrossLine", resourceCulture);
            }
        }
        
        internal static string ErrMes_ErrorParaLine {
            get {
                return ResourceManager.GetString("ErrMes_ErrorParaLine", resourceCulture);
            }
        }
        
        internal static string ErrMes_ErrorParameter {
            get {
                return ResourceManager.GetString("ErrMes_ErrorParameter", resourceCulture);
            }
        }
        
        internal static string ErrMes_ErrorPtIsOverBorder {
            get {
                return ResourceManager.GetString("ErrMes_ErrorPtIsOverBorder", resourceCulture);
            }
        }
        
        internal static string ErrMes_ErrorRegStringTooLong {
            get {
                return ResourceManager.GetString("ErrMes_ErrorRegStringTooLong", resourceCulture);
            }
        }
        
        internal static string ErrMes_ErrorSameCoord {
            get {
                return ResourceManager.GetString("ErrMes_ErrorSameCoord", resourceCulture);
            }
        }
        
        internal static string ErrMes_ErrorZHasNotValue {
            get {
                return ResourceManager.GetString("ErrMes_ErrorZHasNotValue", resourceCulture);
            }
        }
        
        internal static string ErrMes_HAData {
            get {
                return ResourceManager.GetString("ErrMes_HAData", resourceCulture);
            }
        }
        
        internal static string ErrMes_NotCrossPt {
            get {
                return ResourceManager.GetString("ErrMes_NotCrossPt", resourceCulture);
            }
        }
        
        internal static string ErrMes_NotStart {
            get {
                return ResourceManager.GetString("ErrMes_NotStart", resourceCulture);
            }
        }
        
        internal static string ErrMes_OffsetCalc {
            get {
                return ResourceManager.GetString("ErrMes_OffsetCalc", resourceCulture);
            }
        }
        
        internal static string ErrMes_OffsetCalcCircle {
            get {
                return ResourceManager.GetString("ErrMes_OffsetCalcCircle", resourceCulture);
            }
        }
        
        internal static string ErrMes_SelectModel {
            get {
                return ResourceManager.GetString("ErrMes_SelectModel", resourceCulture);
            }
        }
        
        internal static string ErrMes_ZeroSet {
            get {
                return ResourceManager.GetString("ErrMes_ZeroSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Authorization faliure.Please ask retail sales person.
        /// </summary>
        internal static string ErrorAuthorizationFailure {
            get {
                return ResourceManager.GetString("ErrorAuthorizationFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No pass code for authorization. Please set station file at same application name directory.
        /// </summary>
        internal static string ErrorAuthorizationNoPassCode {
            get {
                return ResourceManager.GetString("ErrorAuthorizationNoPassCode", resourceCulture);
            }
        }
        
        internal static string ErrorCodeNotInput {
            get {
                return ResourceManager.GetString("ErrorCodeNotInput", resourceCulture);
            }
        }
        
        internal static string ErrorCodeNotSelected {
            get {
                return ResourceManager.GetString("ErrorCodeNotSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Communication port cannot open..
        /// </summary>
        internal static string ErrorCommOpen {
            get {
                return ResourceManager.GetString("ErrorCommOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This program is already booted up..
        /// </summary>
        internal static string ErrorDoubleBooting {
            get {
                return ResourceManager.GetString("ErrorDoubleBooting", resourceCulture);
            }
        }
        
        internal static string ErrorGroupNotInput {
            get {
                return ResourceManager.GetString("ErrorGroupNotInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The MyProg &quot;{0}&quot; specified to selected has been already included..
        /// </summary>
        internal static string ErrorMyMenuAlreadyExist {
            get {
                return ResourceManager.GetString("ErrorMyMenuAlreadyExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No registration to MyMenu..
        /// </summary>
        internal static string ErrorMyMenuNoItem {
            get {
                return ResourceManager.GetString("ErrorMyMenuNoItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum 20 program can be registered..
        /// </summary>
        internal static string ErrorMyMenuOverItem {
            get {
                return ResourceManager.GetString("ErrorMyMenuOverItem", resourceCulture);
            }
        }
        
        internal static string ErrorNoGroupData {
            get {
                return ResourceManager.GetString("ErrorNoGroupData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Supported.
        /// </summary>
        internal static string ErrorNoSurpport {
            get {
                return ResourceManager.GetString("ErrorNoSurpport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is the same distance with Center. Cannot calculate Cross section..
        /// </summary>
        internal static string ErrorSameAsCenter {
            get {
                return ResourceManager.GetString("ErrorSameAsCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stationsetup is 2D..
        /// </summary>
        internal static string ErrorStationSetup2D {
            get {
                return ResourceManager.GetString("ErrorStationSetup2D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System error.
        /// </summary>
        internal static string ErrorSystem {
            get {
                return ResourceManager.GetString("ErrorSystem", resourceCulture);
            }
        }
        
        internal static string ErrorTooLongCode {
            get {
                return ResourceManager.GetString("ErrorTooLongCode", resourceCulture);
            }
        }
        
        internal static string ErrorTooLongGroup {
            get {
                return ResourceManager.GetString("ErrorTooLongGroup", resourceCulture);
            }
        }
        
        internal static string ErrorTooLongRemark {
            get {
                return ResourceManager.GetString("ErrorTooLongRemark", resourceCulture);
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
        
        internal static string ExifE {
            get {
                return ResourceManager.GetString("ExifE", resourceCulture);
            }
        }
        
        internal static string ExifEI {
            get {
                return ResourceManager.GetString("ExifEI", resourceCulture);
            }
        }
        
        internal static string ExifHA {
            get {
                return ResourceManager.GetString("ExifHA", resourceCulture);
            }
        }
        
        internal static string ExifHI {
            get {
                return ResourceManager.GetString("ExifHI", resourceCulture);
            }
        }
        
        internal static string ExifHT {
            get {
                return ResourceManager.GetString("ExifHT", resourceCulture);
            }
        }
        
        internal static string ExifImageHeight {
            get {
                return ResourceManager.GetString("ExifImageHeight", resourceCulture);
            }
        }
        
        internal static string ExifImageWIdth {
            get {
                return ResourceManager.GetString("ExifImageWIdth", resourceCulture);
            }
        }
        
        internal static string ExifJobname {
            get {
                return ResourceManager.GetString("ExifJobname", resourceCulture);
            }
        }
        
        internal static string ExifMaker {
            get {
                return ResourceManager.GetString("ExifMaker", resourceCulture);
            }
        }
        
        internal static string ExifModel {
            get {
                return ResourceManager.GetString("ExifModel", resourceCulture);
            }
        }
        
        internal static string ExifModifyDate {
            get {
                return ResourceManager.GetString("ExifModifyDate", resourceCulture);
            }
        }
        
        internal static string ExifN {
            get {
                return ResourceManager.GetString("ExifN", resourceCulture);
            }
        }
        
        internal static string ExifNI {
            get {
                return ResourceManager.GetString("ExifNI", resourceCulture);
            }
        }
        
        internal static string ExifPointName {
            get {
                return ResourceManager.GetString("ExifPointName", resourceCulture);
            }
        }
        
        internal static string ExifSD {
            get {
                return ResourceManager.GetString("ExifSD", resourceCulture);
            }
        }
        
        internal static string ExifSoftoware {
            get {
                return ResourceManager.GetString("ExifSoftoware", resourceCulture);
            }
        }
        
        internal static string ExifVA {
            get {
                return ResourceManager.GetString("ExifVA", resourceCulture);
            }
        }
        
        internal static string ExifVersion {
            get {
                return ResourceManager.GetString("ExifVersion", resourceCulture);
            }
        }
        
        internal static string ExifWhiteBalance {
            get {
                return ResourceManager.GetString("ExifWhiteBalance", resourceCulture);
            }
        }
        
        internal static string ExifZ {
            get {
                return ResourceManager.GetString("ExifZ", resourceCulture);
            }
        }
        
        internal static string ExifZI {
            get {
                return ResourceManager.GetString("ExifZI", resourceCulture);
            }
        }
        
        internal static string ExplainJobCreateFormControl {
            get {
                return ResourceManager.GetString("ExplainJobCreateFormControl", resourceCulture);
            }
        }
        
        internal static string ExplainJobCreateNormal {
            get {
                return ResourceManager.GetString("ExplainJobCreateNormal", resourceCulture);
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
        
        /// <summary>
        ///   「成果データ出力」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ExportProgressTitle {
            get {
                return ResourceManager.GetString("ExportProgressTitle", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap F2Title_COM {
            get {
                object obj = ResourceManager.GetObject("F2Title_COM", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap F2Title_COM_VGA {
            get {
                object obj = ResourceManager.GetObject("F2Title_COM_VGA", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// 「正」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face1 {
            get {
                return ResourceManager.GetString("Face1", resourceCulture);
            }
        }
        
        internal static string Face1_Operate {
            get {
                return ResourceManager.GetString("Face1_Operate", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「反」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2 {
            get {
                return ResourceManager.GetString("Face2", resourceCulture);
            }
        }
        
        internal static string Face2Button_MSR {
            get {
                return ResourceManager.GetString("Face2Button_MSR", resourceCulture);
            }
        }
        
        internal static string Face2Caption_F1F2 {
            get {
                return ResourceManager.GetString("Face2Caption_F1F2", resourceCulture);
            }
        }
        
        internal static string Face2Caption_Traverse {
            get {
                return ResourceManager.GetString("Face2Caption_Traverse", resourceCulture);
            }
        }
        
        internal static string Face2Caption_TsuikaiCount {
            get {
                return ResourceManager.GetString("Face2Caption_TsuikaiCount", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Face2Mes_Cancel {
            get {
                object obj = ResourceManager.GetObject("Face2Mes_Cancel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// 「F1ボタン（記録）で確認してください。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2MsgCheckF1 {
            get {
                return ResourceManager.GetString("Face2MsgCheckF1", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「登録できる点数の上限を超えました。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2MsgF2MsrFormMaxPnt1 {
            get {
                return ResourceManager.GetString("Face2MsgF2MsrFormMaxPnt1", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「不要な点を削除してください。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2MsgF2MsrFormMaxPnt2 {
            get {
                return ResourceManager.GetString("Face2MsgF2MsrFormMaxPnt2", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「【厳重注意】」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2MsgF2SelectPoint1 {
            get {
                return ResourceManager.GetString("Face2MsgF2SelectPoint1", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「F2選択機能は誤った点を選択すると、
        ///　再測機能に支障をきたします。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2MsgF2SelectPoint2 {
            get {
                return ResourceManager.GetString("Face2MsgF2SelectPoint2", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「macScrの警告に従って誤り原因と対策箇所を特定することができます。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2MsgF2SelectPoint3 {
            get {
                return ResourceManager.GetString("Face2MsgF2SelectPoint3", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「実行位置を選択」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2MsgF2SelectPoint_Title {
            get {
                return ResourceManager.GetString("Face2MsgF2SelectPoint_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「対回観測正反２回実施時は」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2MsgHaSetting1 {
            get {
                return ResourceManager.GetString("Face2MsgHaSetting1", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「各々のＨＡを180°±１分以内に」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2MsgHaSetting2 {
            get {
                return ResourceManager.GetString("Face2MsgHaSetting2", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「ＨＡのセット」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2MsgHaSetting_Title {
            get {
                return ResourceManager.GetString("Face2MsgHaSetting_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「許容範囲内です。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2MsgInRange {
            get {
                return ResourceManager.GetString("Face2MsgInRange", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「座標移動計算中」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2MsgOperating {
            get {
                return ResourceManager.GetString("Face2MsgOperating", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「許容範囲を超えています。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2MsgOverRange {
            get {
                return ResourceManager.GetString("Face2MsgOverRange", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「編集中の測定点ｘが入力されていません。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2MsgRecording1 {
            get {
                return ResourceManager.GetString("Face2MsgRecording1", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「エラー」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2MsgRecording1_ErrorTitle {
            get {
                return ResourceManager.GetString("Face2MsgRecording1_ErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「エラー」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2MsgRecording1_ErrorTitle2 {
            get {
                return ResourceManager.GetString("Face2MsgRecording1_ErrorTitle2", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「ＩＮＳ設定／計測／Setupスキャニング／ＭＥＭＯ機能／計測記録のIN-S設定を通信完了状態にした後、本ソフトを再実行してください。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2MsgRecording1_Title_RecordBefore {
            get {
                return ResourceManager.GetString("Face2MsgRecording1_Title_RecordBefore", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「編集中の測定点ｙが入力されていません。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2MsgRecording2 {
            get {
                return ResourceManager.GetString("Face2MsgRecording2", resourceCulture);
            }
        }
        
        internal static string Face2Rept_MessageBS {
            get {
                return ResourceManager.GetString("Face2Rept_MessageBS", resourceCulture);
            }
        }
        
        internal static string Face2Rept_MessageFS {
            get {
                return ResourceManager.GetString("Face2Rept_MessageFS", resourceCulture);
            }
        }
        
        internal static string Face2Title_Backsight {
            get {
                return ResourceManager.GetString("Face2Title_Backsight", resourceCulture);
            }
        }
        
        internal static string Face2Title_Brder {
            get {
                return ResourceManager.GetString("Face2Title_Brder", resourceCulture);
            }
        }
        
        internal static string Face2Title_Face1 {
            get {
                return ResourceManager.GetString("Face2Title_Face1", resourceCulture);
            }
        }
        
        internal static string Face2Title_Face2 {
            get {
                return ResourceManager.GetString("Face2Title_Face2", resourceCulture);
            }
        }
        
        internal static string Face2Title_Radial {
            get {
                return ResourceManager.GetString("Face2Title_Radial", resourceCulture);
            }
        }
        
        internal static string Face2Title_ReMeasure {
            get {
                return ResourceManager.GetString("Face2Title_ReMeasure", resourceCulture);
            }
        }
        
        internal static string Face2_BS {
            get {
                return ResourceManager.GetString("Face2_BS", resourceCulture);
            }
        }
        
        internal static string Face2_Code {
            get {
                return ResourceManager.GetString("Face2_Code", resourceCulture);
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
        
        internal static string Face2_HI {
            get {
                return ResourceManager.GetString("Face2_HI", resourceCulture);
            }
        }
        
        internal static string Face2_HT {
            get {
                return ResourceManager.GetString("Face2_HT", resourceCulture);
            }
        }
        
        internal static string Face2_PT {
            get {
                return ResourceManager.GetString("Face2_PT", resourceCulture);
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
        ///   System.Byte[] 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] Fail {
            get {
                object obj = ResourceManager.GetObject("Fail", resourceCulture);
                return ((byte[])(obj));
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
        
        internal static string FileDialog_Filter {
            get {
                return ResourceManager.GetString("FileDialog_Filter", resourceCulture);
            }
        }
        
        internal static string FileDialog_Filter_Job {
            get {
                return ResourceManager.GetString("FileDialog_Filter_Job", resourceCulture);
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
        
        internal static string Filer_List_Date {
            get {
                return ResourceManager.GetString("Filer_List_Date", resourceCulture);
            }
        }
        
        internal static string Filer_List_FileName {
            get {
                return ResourceManager.GetString("Filer_List_FileName", resourceCulture);
            }
        }
        
        internal static string Filer_List_Kinds {
            get {
                return ResourceManager.GetString("Filer_List_Kinds", resourceCulture);
            }
        }
        
        internal static string Filer_List_Size {
            get {
                return ResourceManager.GetString("Filer_List_Size", resourceCulture);
            }
        }
        
        internal static string Filer_MyComputer {
            get {
                return ResourceManager.GetString("Filer_MyComputer", resourceCulture);
            }
        }
        
        internal static string Filter_AllFiles {
            get {
                return ResourceManager.GetString("Filter_AllFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Finish the regist rail?.
        /// </summary>
        internal static string FinishMessage {
            get {
                return ResourceManager.GetString("FinishMessage", resourceCulture);
            }
        }
        
        internal static string Fix {
            get {
                return ResourceManager.GetString("Fix", resourceCulture);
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
        ///   「ニコン形式測定データ(*.raw)」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormatBellerioRaw {
            get {
                return ResourceManager.GetString("FormatBellerioRaw", resourceCulture);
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
        ///   %0 %1 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Format_ObservedPoint {
            get {
                return ResourceManager.GetString("Format_ObservedPoint", resourceCulture);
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
        
        /// <summary>
        /// 「対回追加観測終了」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormTitle_TsuikaiFinish {
            get {
                return ResourceManager.GetString("FormTitle_TsuikaiFinish", resourceCulture);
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
        
        /// <summary>
        /// 「次へ>>」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string GoNext {
            get {
                return ResourceManager.GetString("GoNext", resourceCulture);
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
        
        internal static System.Drawing.Bitmap HAHold {
            get {
                object obj = ResourceManager.GetObject("HAHold", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string HardSubMenu_ButtonLaserOFF {
            get {
                return ResourceManager.GetString("HardSubMenu_ButtonLaserOFF", resourceCulture);
            }
        }
        
        internal static string HardSubMenu_ButtonLaserON {
            get {
                return ResourceManager.GetString("HardSubMenu_ButtonLaserON", resourceCulture);
            }
        }
        
        internal static string HardSubMenu_ButtonLumiGuideOFF {
            get {
                return ResourceManager.GetString("HardSubMenu_ButtonLumiGuideOFF", resourceCulture);
            }
        }
        
        internal static string HardSubMenu_ButtonLumiGuideON {
            get {
                return ResourceManager.GetString("HardSubMenu_ButtonLumiGuideON", resourceCulture);
            }
        }
        
        internal static string HardSubMenu_OFF {
            get {
                return ResourceManager.GetString("HardSubMenu_OFF", resourceCulture);
            }
        }
        
        internal static string HardSubMenu_ON {
            get {
                return ResourceManager.GetString("HardSubMenu_ON", resourceCulture);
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
        ///   Looks up a localized string similar to LANDWin.chm.
        /// </summary>
        internal static string HelpFileName {
            get {
                return ResourceManager.GetString("HelpFileName", resourceCulture);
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
        ///   「タイプ＝ニコン測定データ,5文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_BellerioRaw {
            get {
                return ResourceManager.GetString("HelpMessage_BellerioRaw", resourceCulture);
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
        ///   「タイプ＝CSV形式グリッド,4文字入力できます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpMessage_CSV_Grid {
            get {
                return ResourceManager.GetString("HelpMessage_CSV_Grid", resourceCulture);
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
        
        internal static string Help_Hold {
            get {
                return ResourceManager.GetString("Help_Hold", resourceCulture);
            }
        }
        
        internal static string Help_HorizontalAngle {
            get {
                return ResourceManager.GetString("Help_HorizontalAngle", resourceCulture);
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
        
        internal static string Help_Line_P1P2Way {
            get {
                return ResourceManager.GetString("Help_Line_P1P2Way", resourceCulture);
            }
        }
        
        internal static string Help_ListInitialize {
            get {
                return ResourceManager.GetString("Help_ListInitialize", resourceCulture);
            }
        }
        
        internal static string Help_OffsetTape {
            get {
                return ResourceManager.GetString("Help_OffsetTape", resourceCulture);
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
        
        internal static string Help_SelectCoord {
            get {
                return ResourceManager.GetString("Help_SelectCoord", resourceCulture);
            }
        }
        
        internal static string Help_StationCheck {
            get {
                return ResourceManager.GetString("Help_StationCheck", resourceCulture);
            }
        }
        
        internal static string Help_XSectionName {
            get {
                return ResourceManager.GetString("Help_XSectionName", resourceCulture);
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
        
        internal static string Help_XSecUnSelect {
            get {
                return ResourceManager.GetString("Help_XSecUnSelect", resourceCulture);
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
        
        internal static string HolizontalDistance {
            get {
                return ResourceManager.GetString("HolizontalDistance", resourceCulture);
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
        
        internal static string Hosha {
            get {
                return ResourceManager.GetString("Hosha", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「器高」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Housya {
            get {
                return ResourceManager.GetString("Housya", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「追加前観測回数」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HTsuikaiNum {
            get {
                return ResourceManager.GetString("HTsuikaiNum", resourceCulture);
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
        ///   Looks up a localized icon similar to  (Icon).
        /// </summary>
        internal static System.Drawing.Icon info {
            get {
                object obj = ResourceManager.GetObject("info", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static string InfoMes_FileOutputComplete {
            get {
                return ResourceManager.GetString("InfoMes_FileOutputComplete", resourceCulture);
            }
        }
        
        internal static string InfoMes_MsrItems {
            get {
                return ResourceManager.GetString("InfoMes_MsrItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to When you execute the work after re-starting, Function manager will be shut-downed. Do you want to restart?.
        /// </summary>
        internal static string InfoWorkAfterReboot {
            get {
                return ResourceManager.GetString("InfoWorkAfterReboot", resourceCulture);
            }
        }
        
        internal static string InputByManual {
            get {
                return ResourceManager.GetString("InputByManual", resourceCulture);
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
        
        internal static string InspectPoint {
            get {
                return ResourceManager.GetString("InspectPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon InstBroke {
            get {
                object obj = ResourceManager.GetObject("InstBroke", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon InstNotConnected {
            get {
                object obj = ResourceManager.GetObject("InstNotConnected", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static string InstrumentHeight {
            get {
                return ResourceManager.GetString("InstrumentHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized icon similar to  (Icon).
        /// </summary>
        internal static System.Drawing.Icon InstSync {
            get {
                object obj = ResourceManager.GetObject("InstSync", resourceCulture);
                return ((System.Drawing.Icon)(obj));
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
        
        internal static string Item {
            get {
                return ResourceManager.GetString("Item", resourceCulture);
            }
        }
        
        internal static string Items_Ave {
            get {
                return ResourceManager.GetString("Items_Ave", resourceCulture);
            }
        }
        
        internal static string Items_AZ {
            get {
                return ResourceManager.GetString("Items_AZ", resourceCulture);
            }
        }
        
        internal static string Items_Continuance {
            get {
                return ResourceManager.GetString("Items_Continuance", resourceCulture);
            }
        }
        
        internal static string Items_dHA {
            get {
                return ResourceManager.GetString("Items_dHA", resourceCulture);
            }
        }
        
        internal static string Items_HA {
            get {
                return ResourceManager.GetString("Items_HA", resourceCulture);
            }
        }
        
        internal static string Items_HD {
            get {
                return ResourceManager.GetString("Items_HD", resourceCulture);
            }
        }
        
        internal static string Items_HL {
            get {
                return ResourceManager.GetString("Items_HL", resourceCulture);
            }
        }
        
        internal static string Items_Radiation {
            get {
                return ResourceManager.GetString("Items_Radiation", resourceCulture);
            }
        }
        
        internal static string Items_rGD {
            get {
                return ResourceManager.GetString("Items_rGD", resourceCulture);
            }
        }
        
        internal static string Items_rHA {
            get {
                return ResourceManager.GetString("Items_rHA", resourceCulture);
            }
        }
        
        internal static string Items_rHD {
            get {
                return ResourceManager.GetString("Items_rHD", resourceCulture);
            }
        }
        
        internal static string Items_rSD {
            get {
                return ResourceManager.GetString("Items_rSD", resourceCulture);
            }
        }
        
        internal static string Items_rVD {
            get {
                return ResourceManager.GetString("Items_rVD", resourceCulture);
            }
        }
        
        internal static string Items_rVP {
            get {
                return ResourceManager.GetString("Items_rVP", resourceCulture);
            }
        }
        
        internal static string Items_SD {
            get {
                return ResourceManager.GetString("Items_SD", resourceCulture);
            }
        }
        
        internal static string Items_SD1 {
            get {
                return ResourceManager.GetString("Items_SD1", resourceCulture);
            }
        }
        
        internal static string Items_SD2 {
            get {
                return ResourceManager.GetString("Items_SD2", resourceCulture);
            }
        }
        
        internal static string Items_StakeoutFrontBack {
            get {
                return ResourceManager.GetString("Items_StakeoutFrontBack", resourceCulture);
            }
        }
        
        internal static string Items_StakeoutRightLeft {
            get {
                return ResourceManager.GetString("Items_StakeoutRightLeft", resourceCulture);
            }
        }
        
        internal static string Items_StakeoutUpDown {
            get {
                return ResourceManager.GetString("Items_StakeoutUpDown", resourceCulture);
            }
        }
        
        internal static string Items_VA {
            get {
                return ResourceManager.GetString("Items_VA", resourceCulture);
            }
        }
        
        internal static string Items_VD {
            get {
                return ResourceManager.GetString("Items_VD", resourceCulture);
            }
        }
        
        internal static string Items_VP {
            get {
                return ResourceManager.GetString("Items_VP", resourceCulture);
            }
        }
        
        internal static string Job {
            get {
                return ResourceManager.GetString("Job", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap JobBellerioLogo {
            get {
                object obj = ResourceManager.GetObject("JobBellerioLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string JobCopyToHeaderFormat {
            get {
                return ResourceManager.GetString("JobCopyToHeaderFormat", resourceCulture);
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
        ///   Looks up a localized string similar to Station Information.
        /// </summary>
        internal static string JobInfo {
            get {
                return ResourceManager.GetString("JobInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Capacity:.
        /// </summary>
        internal static string JobInfo_DataNum {
            get {
                return ResourceManager.GetString("JobInfo_DataNum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Item:.
        /// </summary>
        internal static string JobInfo_Item {
            get {
                return ResourceManager.GetString("JobInfo_Item", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Station Name:.
        /// </summary>
        internal static string JobInfo_JobName {
            get {
                return ResourceManager.GetString("JobInfo_JobName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Station Type:.
        /// </summary>
        internal static string JobInfo_JobType {
            get {
                return ResourceManager.GetString("JobInfo_JobType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Field Survey.
        /// </summary>
        internal static string JobInfo_JobTypeFormCtrl {
            get {
                return ResourceManager.GetString("JobInfo_JobTypeFormCtrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Normal Survey.
        /// </summary>
        internal static string JobInfo_JobTypeNormal {
            get {
                return ResourceManager.GetString("JobInfo_JobTypeNormal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Traverse Information.
        /// </summary>
        internal static string JobInfo_RoadInfo {
            get {
                return ResourceManager.GetString("JobInfo_RoadInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Traverse Name:.
        /// </summary>
        internal static string JobInfo_RoadName {
            get {
                return ResourceManager.GetString("JobInfo_RoadName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Structure Type:.
        /// </summary>
        internal static string JobInfo_StructureType {
            get {
                return ResourceManager.GetString("JobInfo_StructureType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Section Type:.
        /// </summary>
        internal static string JobInfo_XSectType {
            get {
                return ResourceManager.GetString("JobInfo_XSectType", resourceCulture);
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
        
        internal static System.Drawing.Bitmap JobOemLogo {
            get {
                object obj = ResourceManager.GetObject("JobOemLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap JobOemLogoPC {
            get {
                object obj = ResourceManager.GetObject("JobOemLogoPC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string JobPackageBasic {
            get {
                return ResourceManager.GetString("JobPackageBasic", resourceCulture);
            }
        }
        
        internal static string JobPackageBasicFormctrl {
            get {
                return ResourceManager.GetString("JobPackageBasicFormctrl", resourceCulture);
            }
        }
        
        internal static string JobPackageBasicFormctrlTsuikai {
            get {
                return ResourceManager.GetString("JobPackageBasicFormctrlTsuikai", resourceCulture);
            }
        }
        
        internal static string JobPackageBasicFormctrlV4 {
            get {
                return ResourceManager.GetString("JobPackageBasicFormctrlV4", resourceCulture);
            }
        }
        
        internal static string JobPackageBasicFormctrlV4Tsuikai {
            get {
                return ResourceManager.GetString("JobPackageBasicFormctrlV4Tsuikai", resourceCulture);
            }
        }
        
        internal static string JobPackageFormctrl {
            get {
                return ResourceManager.GetString("JobPackageFormctrl", resourceCulture);
            }
        }
        
        internal static string JobPackageTsuikai {
            get {
                return ResourceManager.GetString("JobPackageTsuikai", resourceCulture);
            }
        }
        
        internal static string JobTypeDekigata {
            get {
                return ResourceManager.GetString("JobTypeDekigata", resourceCulture);
            }
        }
        
        internal static string JobTypeNormal {
            get {
                return ResourceManager.GetString("JobTypeNormal", resourceCulture);
            }
        }
        
        internal static string JobTypeTitle {
            get {
                return ResourceManager.GetString("JobTypeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap JoyStick {
            get {
                object obj = ResourceManager.GetObject("JoyStick", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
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
        
        /// <summary>
        ///   Looks up a localized string similar to Behind.
        /// </summary>
        internal static string LabelBehind {
            get {
                return ResourceManager.GetString("LabelBehind", resourceCulture);
            }
        }
        
        internal static string LabelCener {
            get {
                return ResourceManager.GetString("LabelCener", resourceCulture);
            }
        }
        
        internal static string LabelCumulativeDist {
            get {
                return ResourceManager.GetString("LabelCumulativeDist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to From Center Line.
        /// </summary>
        internal static string LabelFromCenterLine {
            get {
                return ResourceManager.GetString("LabelFromCenterLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to From Center Point.
        /// </summary>
        internal static string LabelFromCenterPoint {
            get {
                return ResourceManager.GetString("LabelFromCenterPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to From XSection.
        /// </summary>
        internal static string LabelFromXSection {
            get {
                return ResourceManager.GetString("LabelFromXSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Front.
        /// </summary>
        internal static string LabelFront {
            get {
                return ResourceManager.GetString("LabelFront", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Acc Height Difference.
        /// </summary>
        internal static string LabelHeightDifference {
            get {
                return ResourceManager.GetString("LabelHeightDifference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Height Start Point.
        /// </summary>
        internal static string LabelHeightStartPoint {
            get {
                return ResourceManager.GetString("LabelHeightStartPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Horizontal Difference.
        /// </summary>
        internal static string LabelHorizontalDiffernece {
            get {
                return ResourceManager.GetString("LabelHorizontalDiffernece", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Horizontal Start Point.
        /// </summary>
        internal static string LabelHorizontalStartPoint {
            get {
                return ResourceManager.GetString("LabelHorizontalStartPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Horizontal Distance.
        /// </summary>
        internal static string LabelHorizontalWidth {
            get {
                return ResourceManager.GetString("LabelHorizontalWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In.
        /// </summary>
        internal static string LabelIn {
            get {
                return ResourceManager.GetString("LabelIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Left.
        /// </summary>
        internal static string LabelLeft {
            get {
                return ResourceManager.GetString("LabelLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Below.
        /// </summary>
        internal static string LabelLower {
            get {
                return ResourceManager.GetString("LabelLower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Acc Slle.
        /// </summary>
        internal static string LabelMeasurePointSlopeLength {
            get {
                return ResourceManager.GetString("LabelMeasurePointSlopeLength", resourceCulture);
            }
        }
        
        internal static string LabelNO_AddDist {
            get {
                return ResourceManager.GetString("LabelNO_AddDist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Out.
        /// </summary>
        internal static string LabelOut {
            get {
                return ResourceManager.GetString("LabelOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Perpendicular Difference.
        /// </summary>
        internal static string LabelPerpendicularDiffernece {
            get {
                return ResourceManager.GetString("LabelPerpendicularDiffernece", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right.
        /// </summary>
        internal static string LabelRight {
            get {
                return ResourceManager.GetString("LabelRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Elevation Level.
        /// </summary>
        internal static string LabelSeaLevel {
            get {
                return ResourceManager.GetString("LabelSeaLevel", resourceCulture);
            }
        }
        
        internal static string LabelShowThickness {
            get {
                return ResourceManager.GetString("LabelShowThickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Xsection.
        /// </summary>
        internal static string LabelShowXSection {
            get {
                return ResourceManager.GetString("LabelShowXSection", resourceCulture);
            }
        }
        
        internal static string LabelSK_2digit {
            get {
                return ResourceManager.GetString("LabelSK_2digit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slope Gradient.
        /// </summary>
        internal static string LabelSlopeGradient {
            get {
                return ResourceManager.GetString("LabelSlopeGradient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slope Gradient Ratio.
        /// </summary>
        internal static string LabelSlopeGradientRatio {
            get {
                return ResourceManager.GetString("LabelSlopeGradientRatio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Acc Slle.
        /// </summary>
        internal static string LabelSlopeLength {
            get {
                return ResourceManager.GetString("LabelSlopeLength", resourceCulture);
            }
        }
        
        internal static string LabelSP {
            get {
                return ResourceManager.GetString("LabelSP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Above.
        /// </summary>
        internal static string LabelUpper {
            get {
                return ResourceManager.GetString("LabelUpper", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vertical Distance.
        /// </summary>
        internal static string LabelVerticalHeight {
            get {
                return ResourceManager.GetString("LabelVerticalHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Design Xsction No.
        /// </summary>
        internal static string LabelXSection {
            get {
                return ResourceManager.GetString("LabelXSection", resourceCulture);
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
        
        internal static string Laser {
            get {
                return ResourceManager.GetString("Laser", resourceCulture);
            }
        }
        
        internal static string Level {
            get {
                return ResourceManager.GetString("Level", resourceCulture);
            }
        }
        
        internal static string Line {
            get {
                return ResourceManager.GetString("Line", resourceCulture);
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
        
        internal static string ListView_Code {
            get {
                return ResourceManager.GetString("ListView_Code", resourceCulture);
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
        
        internal static string ListView_Column_Results {
            get {
                return ResourceManager.GetString("ListView_Column_Results", resourceCulture);
            }
        }
        
        internal static string ListView_CoordCenter {
            get {
                return ResourceManager.GetString("ListView_CoordCenter", resourceCulture);
            }
        }
        
        internal static string ListView_CoordinateValue {
            get {
                return ResourceManager.GetString("ListView_CoordinateValue", resourceCulture);
            }
        }
        
        internal static string ListView_CoordOffset {
            get {
                return ResourceManager.GetString("ListView_CoordOffset", resourceCulture);
            }
        }
        
        internal static string ListView_CoordSurvey {
            get {
                return ResourceManager.GetString("ListView_CoordSurvey", resourceCulture);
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
        
        internal static string ListView_Cumulative {
            get {
                return ResourceManager.GetString("ListView_Cumulative", resourceCulture);
            }
        }
        
        internal static string ListView_CumulativeDist {
            get {
                return ResourceManager.GetString("ListView_CumulativeDist", resourceCulture);
            }
        }
        
        internal static string ListView_Data {
            get {
                return ResourceManager.GetString("ListView_Data", resourceCulture);
            }
        }
        
        internal static string ListView_DiffCLLength {
            get {
                return ResourceManager.GetString("ListView_DiffCLLength", resourceCulture);
            }
        }
        
        internal static string ListView_DiffHeight {
            get {
                return ResourceManager.GetString("ListView_DiffHeight", resourceCulture);
            }
        }
        
        internal static string ListView_DiffXSection {
            get {
                return ResourceManager.GetString("ListView_DiffXSection", resourceCulture);
            }
        }
        
        internal static string ListView_Element {
            get {
                return ResourceManager.GetString("ListView_Element", resourceCulture);
            }
        }
        
        internal static string ListView_EmptyValue {
            get {
                return ResourceManager.GetString("ListView_EmptyValue", resourceCulture);
            }
        }
        
        internal static string ListView_ErrorValue {
            get {
                return ResourceManager.GetString("ListView_ErrorValue", resourceCulture);
            }
        }
        
        internal static string ListView_FrontBack {
            get {
                return ResourceManager.GetString("ListView_FrontBack", resourceCulture);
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
        
        internal static string ListView_HA {
            get {
                return ResourceManager.GetString("ListView_HA", resourceCulture);
            }
        }
        
        internal static string ListView_HD {
            get {
                return ResourceManager.GetString("ListView_HD", resourceCulture);
            }
        }
        
        internal static string ListView_Height {
            get {
                return ResourceManager.GetString("ListView_Height", resourceCulture);
            }
        }
        
        internal static string ListView_HT {
            get {
                return ResourceManager.GetString("ListView_HT", resourceCulture);
            }
        }
        
        internal static string ListView_Item {
            get {
                return ResourceManager.GetString("ListView_Item", resourceCulture);
            }
        }
        
        internal static string ListView_Left {
            get {
                return ResourceManager.GetString("ListView_Left", resourceCulture);
            }
        }
        
        internal static string ListView_LeftRight {
            get {
                return ResourceManager.GetString("ListView_LeftRight", resourceCulture);
            }
        }
        
        internal static string ListView_Measure {
            get {
                return ResourceManager.GetString("ListView_Measure", resourceCulture);
            }
        }
        
        internal static string Listview_MeasureCompleted {
            get {
                return ResourceManager.GetString("Listview_MeasureCompleted", resourceCulture);
            }
        }
        
        internal static string ListView_MeasureDate {
            get {
                return ResourceManager.GetString("ListView_MeasureDate", resourceCulture);
            }
        }
        
        internal static string Listview_MeasureNotCompleted {
            get {
                return ResourceManager.GetString("Listview_MeasureNotCompleted", resourceCulture);
            }
        }
        
        internal static string ListView_MeasureTime {
            get {
                return ResourceManager.GetString("ListView_MeasureTime", resourceCulture);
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
        
        internal static string ListView_OffsetName {
            get {
                return ResourceManager.GetString("ListView_OffsetName", resourceCulture);
            }
        }
        
        internal static string ListView_OffsetWidth {
            get {
                return ResourceManager.GetString("ListView_OffsetWidth", resourceCulture);
            }
        }
        
        internal static string ListView_PrismConst {
            get {
                return ResourceManager.GetString("ListView_PrismConst", resourceCulture);
            }
        }
        
        internal static string ListView_Right {
            get {
                return ResourceManager.GetString("ListView_Right", resourceCulture);
            }
        }
        
        internal static string ListView_SD {
            get {
                return ResourceManager.GetString("ListView_SD", resourceCulture);
            }
        }
        
        internal static string ListView_StakeoutPt {
            get {
                return ResourceManager.GetString("ListView_StakeoutPt", resourceCulture);
            }
        }
        
        internal static string ListView_TangentLineAngle {
            get {
                return ResourceManager.GetString("ListView_TangentLineAngle", resourceCulture);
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
        
        internal static string ListView_TitleAsBuild {
            get {
                return ResourceManager.GetString("ListView_TitleAsBuild", resourceCulture);
            }
        }
        
        internal static string ListView_TitleCoordDiff {
            get {
                return ResourceManager.GetString("ListView_TitleCoordDiff", resourceCulture);
            }
        }
        
        internal static string ListView_TitleDiff {
            get {
                return ResourceManager.GetString("ListView_TitleDiff", resourceCulture);
            }
        }
        
        internal static string ListView_TitleOffset {
            get {
                return ResourceManager.GetString("ListView_TitleOffset", resourceCulture);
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
        
        internal static string ListView_UpDown {
            get {
                return ResourceManager.GetString("ListView_UpDown", resourceCulture);
            }
        }
        
        internal static string ListView_VA {
            get {
                return ResourceManager.GetString("ListView_VA", resourceCulture);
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
        
        internal static string ListView_XSecName {
            get {
                return ResourceManager.GetString("ListView_XSecName", resourceCulture);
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
        
        internal static string ListViw_PointName {
            get {
                return ResourceManager.GetString("ListViw_PointName", resourceCulture);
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
        
        internal static string List_Item {
            get {
                return ResourceManager.GetString("List_Item", resourceCulture);
            }
        }
        
        internal static string List_Length {
            get {
                return ResourceManager.GetString("List_Length", resourceCulture);
            }
        }
        
        internal static string List_Plan {
            get {
                return ResourceManager.GetString("List_Plan", resourceCulture);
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
        
        /// <summary>
        ///   「ローカル」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Local {
            get {
                return ResourceManager.GetString("Local", resourceCulture);
            }
        }
        
        internal static string LogClassAll {
            get {
                return ResourceManager.GetString("LogClassAll", resourceCulture);
            }
        }
        
        internal static string LogClassCOGO {
            get {
                return ResourceManager.GetString("LogClassCOGO", resourceCulture);
            }
        }
        
        internal static string LogClassMeasure {
            get {
                return ResourceManager.GetString("LogClassMeasure", resourceCulture);
            }
        }
        
        internal static string LogClassStakeOut {
            get {
                return ResourceManager.GetString("LogClassStakeOut", resourceCulture);
            }
        }
        
        internal static string LogClassTsuikai {
            get {
                return ResourceManager.GetString("LogClassTsuikai", resourceCulture);
            }
        }
        
        internal static string LogClassXSect {
            get {
                return ResourceManager.GetString("LogClassXSect", resourceCulture);
            }
        }
        
        internal static string LogFamilyAll {
            get {
                return ResourceManager.GetString("LogFamilyAll", resourceCulture);
            }
        }
        
        internal static string LogFamilyBatterRail {
            get {
                return ResourceManager.GetString("LogFamilyBatterRail", resourceCulture);
            }
        }
        
        internal static string LogFamilyCogoArea {
            get {
                return ResourceManager.GetString("LogFamilyCogoArea", resourceCulture);
            }
        }
        
        internal static string LogFamilyCogoCoord2Raw {
            get {
                return ResourceManager.GetString("LogFamilyCogoCoord2Raw", resourceCulture);
            }
        }
        
        internal static string LogFamilyCogoIntersection {
            get {
                return ResourceManager.GetString("LogFamilyCogoIntersection", resourceCulture);
            }
        }
        
        internal static string LogFamilyCogoOffset {
            get {
                return ResourceManager.GetString("LogFamilyCogoOffset", resourceCulture);
            }
        }
        
        internal static string LogFamilyCogoRefPt {
            get {
                return ResourceManager.GetString("LogFamilyCogoRefPt", resourceCulture);
            }
        }
        
        internal static string LogFamilyCogoRoadToPt {
            get {
                return ResourceManager.GetString("LogFamilyCogoRoadToPt", resourceCulture);
            }
        }
        
        internal static string LogFamilyStkAngDist {
            get {
                return ResourceManager.GetString("LogFamilyStkAngDist", resourceCulture);
            }
        }
        
        internal static string LogFamilyStkCoord {
            get {
                return ResourceManager.GetString("LogFamilyStkCoord", resourceCulture);
            }
        }
        
        internal static string LogFamilyStkCorner {
            get {
                return ResourceManager.GetString("LogFamilyStkCorner", resourceCulture);
            }
        }
        
        internal static string LogFamilyStkDivision {
            get {
                return ResourceManager.GetString("LogFamilyStkDivision", resourceCulture);
            }
        }
        
        internal static string LogFamilyStkOffset {
            get {
                return ResourceManager.GetString("LogFamilyStkOffset", resourceCulture);
            }
        }
        
        internal static string LogFamilyStkRoad {
            get {
                return ResourceManager.GetString("LogFamilyStkRoad", resourceCulture);
            }
        }
        
        internal static string LogFamilyStnSetup {
            get {
                return ResourceManager.GetString("LogFamilyStnSetup", resourceCulture);
            }
        }
        
        internal static string LogFamilySvyAsBuil {
            get {
                return ResourceManager.GetString("LogFamilySvyAsBuil", resourceCulture);
            }
        }
        
        internal static string LogFamilySvyBasic {
            get {
                return ResourceManager.GetString("LogFamilySvyBasic", resourceCulture);
            }
        }
        
        internal static string LogFamilySvyCheckForm {
            get {
                return ResourceManager.GetString("LogFamilySvyCheckForm", resourceCulture);
            }
        }
        
        internal static string LogFamilySvyCollection {
            get {
                return ResourceManager.GetString("LogFamilySvyCollection", resourceCulture);
            }
        }
        
        internal static string LogFamilySvyForm {
            get {
                return ResourceManager.GetString("LogFamilySvyForm", resourceCulture);
            }
        }
        
        internal static string LogFamilySvyOffset {
            get {
                return ResourceManager.GetString("LogFamilySvyOffset", resourceCulture);
            }
        }
        
        internal static string LogFamilySvyRemote {
            get {
                return ResourceManager.GetString("LogFamilySvyRemote", resourceCulture);
            }
        }
        
        internal static string LogFamilySvySlope {
            get {
                return ResourceManager.GetString("LogFamilySvySlope", resourceCulture);
            }
        }
        
        internal static string LogFamilySvyTk {
            get {
                return ResourceManager.GetString("LogFamilySvyTk", resourceCulture);
            }
        }
        
        internal static string LogFamilySvyXSect {
            get {
                return ResourceManager.GetString("LogFamilySvyXSect", resourceCulture);
            }
        }
        
        internal static string LogNothig {
            get {
                return ResourceManager.GetString("LogNothig", resourceCulture);
            }
        }
        
        internal static string Lumiguide {
            get {
                return ResourceManager.GetString("Lumiguide", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「地図」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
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
        
        /// <summary>
        ///   Looks up a localized string similar to Measure Point on Xsection..
        /// </summary>
        internal static string MeasurePointOfXSectionMessage {
            get {
                return ResourceManager.GetString("MeasurePointOfXSectionMessage", resourceCulture);
            }
        }
        
        internal static string MeasureTime {
            get {
                return ResourceManager.GetString("MeasureTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Measure Xsection center..
        /// </summary>
        internal static string MeasureXSectionMessage {
            get {
                return ResourceManager.GetString("MeasureXSectionMessage", resourceCulture);
            }
        }
        
        internal static string Measure_Message {
            get {
                return ResourceManager.GetString("Measure_Message", resourceCulture);
            }
        }
        
        internal static string Meg_NoDiskFreeSpace {
            get {
                return ResourceManager.GetString("Meg_NoDiskFreeSpace", resourceCulture);
            }
        }
        
        internal static string MenuItemEndString {
            get {
                return ResourceManager.GetString("MenuItemEndString", resourceCulture);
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
        
        internal static string MenuItemFinishForEdit {
            get {
                return ResourceManager.GetString("MenuItemFinishForEdit", resourceCulture);
            }
        }
        
        internal static string MenuItem_Azimuth {
            get {
                return ResourceManager.GetString("MenuItem_Azimuth", resourceCulture);
            }
        }
        
        internal static string menuItem_CenterLine {
            get {
                return ResourceManager.GetString("menuItem_CenterLine", resourceCulture);
            }
        }
        
        internal static string MenuItem_Coord {
            get {
                return ResourceManager.GetString("MenuItem_Coord", resourceCulture);
            }
        }
        
        internal static string MenuItem_MaxCircl {
            get {
                return ResourceManager.GetString("MenuItem_MaxCircl", resourceCulture);
            }
        }
        
        internal static string MenuItem_PointCode {
            get {
                return ResourceManager.GetString("MenuItem_PointCode", resourceCulture);
            }
        }
        
        internal static string MenuItem_PointName {
            get {
                return ResourceManager.GetString("MenuItem_PointName", resourceCulture);
            }
        }
        
        internal static string MenuItem_Scale {
            get {
                return ResourceManager.GetString("MenuItem_Scale", resourceCulture);
            }
        }
        
        internal static string MenuItem_XSection {
            get {
                return ResourceManager.GetString("MenuItem_XSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Menu_AutoFocus {
            get {
                object obj = ResourceManager.GetObject("Menu_AutoFocus", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Menu_AutoLock {
            get {
                object obj = ResourceManager.GetObject("Menu_AutoLock", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Menu_Bubble {
            get {
                object obj = ResourceManager.GetObject("Menu_Bubble", resourceCulture);
                return ((System.Drawing.Icon)(obj));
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
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Menu_F2Backlight {
            get {
                object obj = ResourceManager.GetObject("Menu_F2Backlight", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Menu_JoyStick {
            get {
                object obj = ResourceManager.GetObject("Menu_JoyStick", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Menu_LaserPointer {
            get {
                object obj = ResourceManager.GetObject("Menu_LaserPointer", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Menu_ReticleLight {
            get {
                object obj = ResourceManager.GetObject("Menu_ReticleLight", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Menu_Search {
            get {
                object obj = ResourceManager.GetObject("Menu_Search", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Menu_TrackLight {
            get {
                object obj = ResourceManager.GetObject("Menu_TrackLight", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Menu_TrackLight_Nivo {
            get {
                object obj = ResourceManager.GetObject("Menu_TrackLight_Nivo", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Menu_Turn {
            get {
                object obj = ResourceManager.GetObject("Menu_Turn", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static string MesAiming {
            get {
                return ResourceManager.GetString("MesAiming", resourceCulture);
            }
        }
        
        internal static string MesAutoFocus {
            get {
                return ResourceManager.GetString("MesAutoFocus", resourceCulture);
            }
        }
        
        internal static string MesAutoFocusStart {
            get {
                return ResourceManager.GetString("MesAutoFocusStart", resourceCulture);
            }
        }
        
        internal static string MesAutoLockDistanceError {
            get {
                return ResourceManager.GetString("MesAutoLockDistanceError", resourceCulture);
            }
        }
        
        internal static string MesBabbleEnd {
            get {
                return ResourceManager.GetString("MesBabbleEnd", resourceCulture);
            }
        }
        
        internal static string MesCalibrationCriticalTilteError {
            get {
                return ResourceManager.GetString("MesCalibrationCriticalTilteError", resourceCulture);
            }
        }
        
        internal static string MesCalibrationDo {
            get {
                return ResourceManager.GetString("MesCalibrationDo", resourceCulture);
            }
        }
        
        internal static string MesCalibrationEnd {
            get {
                return ResourceManager.GetString("MesCalibrationEnd", resourceCulture);
            }
        }
        
        internal static string MesCalibrationError {
            get {
                return ResourceManager.GetString("MesCalibrationError", resourceCulture);
            }
        }
        
        internal static string MesCalibrationErrorDo {
            get {
                return ResourceManager.GetString("MesCalibrationErrorDo", resourceCulture);
            }
        }
        
        internal static string MesCalibrationErrorEnd {
            get {
                return ResourceManager.GetString("MesCalibrationErrorEnd", resourceCulture);
            }
        }
        
        internal static string MesCalibrationSuccess {
            get {
                return ResourceManager.GetString("MesCalibrationSuccess", resourceCulture);
            }
        }
        
        internal static string MesCollimationError {
            get {
                return ResourceManager.GetString("MesCollimationError", resourceCulture);
            }
        }
        
        internal static string MesCollimationErrorStart {
            get {
                return ResourceManager.GetString("MesCollimationErrorStart", resourceCulture);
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
        
        internal static string MessageAlreadyJobChange {
            get {
                return ResourceManager.GetString("MessageAlreadyJobChange", resourceCulture);
            }
        }
        
        internal static string MessageAlreadyJobCopy {
            get {
                return ResourceManager.GetString("MessageAlreadyJobCopy", resourceCulture);
            }
        }
        
        internal static string MessageAlreadyJobExist {
            get {
                return ResourceManager.GetString("MessageAlreadyJobExist", resourceCulture);
            }
        }
        
        internal static string MessageAlreadyJobFile {
            get {
                return ResourceManager.GetString("MessageAlreadyJobFile", resourceCulture);
            }
        }
        
        internal static string MessageAlreadyJobNameExist {
            get {
                return ResourceManager.GetString("MessageAlreadyJobNameExist", resourceCulture);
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
        
        internal static string MessageCannotDraw {
            get {
                return ResourceManager.GetString("MessageCannotDraw", resourceCulture);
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
        
        /// <summary>
        ///   「測点順序の編集を確定してください」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageCheckEditOrder {
            get {
                return ResourceManager.GetString("MessageCheckEditOrder", resourceCulture);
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
        
        internal static string MessageCheckInputOnCenterLine {
            get {
                return ResourceManager.GetString("MessageCheckInputOnCenterLine", resourceCulture);
            }
        }
        
        internal static string MessageCodeAdd {
            get {
                return ResourceManager.GetString("MessageCodeAdd", resourceCulture);
            }
        }
        
        internal static string MessageCodeEdit {
            get {
                return ResourceManager.GetString("MessageCodeEdit", resourceCulture);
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
        
        internal static string MessageConfirmCenterLineCalc {
            get {
                return ResourceManager.GetString("MessageConfirmCenterLineCalc", resourceCulture);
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
        
        internal static string MessageConfirmDeleteSelectedJob {
            get {
                return ResourceManager.GetString("MessageConfirmDeleteSelectedJob", resourceCulture);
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
        
        /// <summary>
        /// 「このアプリケーションを終了しますか？」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageConfirmEndApp {
            get {
                return ResourceManager.GetString("MessageConfirmEndApp", resourceCulture);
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
        
        internal static string MessageConfirmImportMsrPntCoord {
            get {
                return ResourceManager.GetString("MessageConfirmImportMsrPntCoord", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「作業を終了して地図モードに移行しますか？」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageConfirmMap {
            get {
                return ResourceManager.GetString("MessageConfirmMap", resourceCulture);
            }
        }
        
        internal static string MessageConfirmNotCreateCenterLine {
            get {
                return ResourceManager.GetString("MessageConfirmNotCreateCenterLine", resourceCulture);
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
        
        internal static string MessageConfirmOverWriteSameCoordinate {
            get {
                return ResourceManager.GetString("MessageConfirmOverWriteSameCoordinate", resourceCulture);
            }
        }
        
        internal static string MessageConfirmOverWriteSameCoordinate_Face2 {
            get {
                return ResourceManager.GetString("MessageConfirmOverWriteSameCoordinate_Face2", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「この測定点「{0}」を削除しますか？」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageConfirmPointDeleteF1 {
            get {
                return ResourceManager.GetString("MessageConfirmPointDeleteF1", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「この測定点「{0}」の反データを削除しますか？」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageConfirmPointDeleteF2 {
            get {
                return ResourceManager.GetString("MessageConfirmPointDeleteF2", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「この測定点「{0}」の反データを削除します。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageConfirmPointDeleteF2NoQestion {
            get {
                return ResourceManager.GetString("MessageConfirmPointDeleteF2NoQestion", resourceCulture);
            }
        }
        
        internal static string MessageConfirmSameCoordinate {
            get {
                return ResourceManager.GetString("MessageConfirmSameCoordinate", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「macScr」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageConfirmStnClear {
            get {
                return ResourceManager.GetString("MessageConfirmStnClear", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「この測量を終了しますか？」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageConfirmThisMsrEnd {
            get {
                return ResourceManager.GetString("MessageConfirmThisMsrEnd", resourceCulture);
            }
        }
        
        internal static string MessageConfirmUpdateCpmposedPnt {
            get {
                return ResourceManager.GetString("MessageConfirmUpdateCpmposedPnt", resourceCulture);
            }
        }
        
        internal static string MessageConfirmUpdateHiCoordinateZ {
            get {
                return ResourceManager.GetString("MessageConfirmUpdateHiCoordinateZ", resourceCulture);
            }
        }
        
        internal static string MessageConvJobFile {
            get {
                return ResourceManager.GetString("MessageConvJobFile", resourceCulture);
            }
        }
        
        internal static string MessageCopyFinish {
            get {
                return ResourceManager.GetString("MessageCopyFinish", resourceCulture);
            }
        }
        
        internal static string MessageCreateNewJob {
            get {
                return ResourceManager.GetString("MessageCreateNewJob", resourceCulture);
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
        
        internal static string MessageDesignDataAlignmentMismatch {
            get {
                return ResourceManager.GetString("MessageDesignDataAlignmentMismatch", resourceCulture);
            }
        }
        
        internal static string MessageDesignDataDifferentRoad {
            get {
                return ResourceManager.GetString("MessageDesignDataDifferentRoad", resourceCulture);
            }
        }
        
        internal static string MessageDesignDataHorizontalEndTooShort {
            get {
                return ResourceManager.GetString("MessageDesignDataHorizontalEndTooShort", resourceCulture);
            }
        }
        
        internal static string MessageDesignDataHorizontalMismatch {
            get {
                return ResourceManager.GetString("MessageDesignDataHorizontalMismatch", resourceCulture);
            }
        }
        
        internal static string MessageDesignDataHorizontalStartTooShort {
            get {
                return ResourceManager.GetString("MessageDesignDataHorizontalStartTooShort", resourceCulture);
            }
        }
        
        internal static string MessageDesignDataTypeMissmatch {
            get {
                return ResourceManager.GetString("MessageDesignDataTypeMissmatch", resourceCulture);
            }
        }
        
        internal static string MessageDesignDataVerticalMismatch {
            get {
                return ResourceManager.GetString("MessageDesignDataVerticalMismatch", resourceCulture);
            }
        }
        
        internal static string MessageDesignDataXSectionMisMatch {
            get {
                return ResourceManager.GetString("MessageDesignDataXSectionMisMatch", resourceCulture);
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
        
        internal static string MessageFailCalc {
            get {
                return ResourceManager.GetString("MessageFailCalc", resourceCulture);
            }
        }
        
        internal static string MessageFailChangeJobName {
            get {
                return ResourceManager.GetString("MessageFailChangeJobName", resourceCulture);
            }
        }
        
        internal static string MessageFailCopyJob {
            get {
                return ResourceManager.GetString("MessageFailCopyJob", resourceCulture);
            }
        }
        
        internal static string MessageFailCreateJob {
            get {
                return ResourceManager.GetString("MessageFailCreateJob", resourceCulture);
            }
        }
        
        internal static string MessageFailCreateRoadBySameName {
            get {
                return ResourceManager.GetString("MessageFailCreateRoadBySameName", resourceCulture);
            }
        }
        
        internal static string MessageFailDelete {
            get {
                return ResourceManager.GetString("MessageFailDelete", resourceCulture);
            }
        }
        
        internal static string MessageFailDeleteUseOthers {
            get {
                return ResourceManager.GetString("MessageFailDeleteUseOthers", resourceCulture);
            }
        }
        
        internal static string MessageFailDrawCenterLine {
            get {
                return ResourceManager.GetString("MessageFailDrawCenterLine", resourceCulture);
            }
        }
        
        internal static string MessageFailEdit {
            get {
                return ResourceManager.GetString("MessageFailEdit", resourceCulture);
            }
        }
        
        internal static string MessageFailOldJobData {
            get {
                return ResourceManager.GetString("MessageFailOldJobData", resourceCulture);
            }
        }
        
        internal static string MessageFailReadFile {
            get {
                return ResourceManager.GetString("MessageFailReadFile", resourceCulture);
            }
        }
        
        internal static string MessageFailReadJobFiles {
            get {
                return ResourceManager.GetString("MessageFailReadJobFiles", resourceCulture);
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
        
        internal static string MessageFailSaveFile {
            get {
                return ResourceManager.GetString("MessageFailSaveFile", resourceCulture);
            }
        }
        
        internal static string MessageFileRecord {
            get {
                return ResourceManager.GetString("MessageFileRecord", resourceCulture);
            }
        }
        
        internal static string MessageGroupAdd {
            get {
                return ResourceManager.GetString("MessageGroupAdd", resourceCulture);
            }
        }
        
        internal static string MessageGroupEdit {
            get {
                return ResourceManager.GetString("MessageGroupEdit", resourceCulture);
            }
        }
        
        internal static string MessageInputJobName {
            get {
                return ResourceManager.GetString("MessageInputJobName", resourceCulture);
            }
        }
        
        internal static string MessageInputPointName {
            get {
                return ResourceManager.GetString("MessageInputPointName", resourceCulture);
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
        
        internal static string MessageLogRepair {
            get {
                return ResourceManager.GetString("MessageLogRepair", resourceCulture);
            }
        }
        
        internal static string MessageLowDiskFreeSpace {
            get {
                return ResourceManager.GetString("MessageLowDiskFreeSpace", resourceCulture);
            }
        }
        
        internal static string MessageNoData {
            get {
                return ResourceManager.GetString("MessageNoData", resourceCulture);
            }
        }
        
        internal static string MessageNoDiskFreeSpace {
            get {
                return ResourceManager.GetString("MessageNoDiskFreeSpace", resourceCulture);
            }
        }
        
        internal static string MessageNoInputCopyJob {
            get {
                return ResourceManager.GetString("MessageNoInputCopyJob", resourceCulture);
            }
        }
        
        internal static string MessageNoInputRestoreJob {
            get {
                return ResourceManager.GetString("MessageNoInputRestoreJob", resourceCulture);
            }
        }
        
        internal static string MessageNoJobDirectory {
            get {
                return ResourceManager.GetString("MessageNoJobDirectory", resourceCulture);
            }
        }
        
        internal static string MessageNoJobFile {
            get {
                return ResourceManager.GetString("MessageNoJobFile", resourceCulture);
            }
        }
        
        internal static string MessageNoJobFileName {
            get {
                return ResourceManager.GetString("MessageNoJobFileName", resourceCulture);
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
        
        internal static string MessageNoSelectJob {
            get {
                return ResourceManager.GetString("MessageNoSelectJob", resourceCulture);
            }
        }
        
        internal static string MessageNoSelectJobFile {
            get {
                return ResourceManager.GetString("MessageNoSelectJobFile", resourceCulture);
            }
        }
        
        internal static string MessageNoSelectXSectType {
            get {
                return ResourceManager.GetString("MessageNoSelectXSectType", resourceCulture);
            }
        }
        
        internal static string MessageNotCenterLine {
            get {
                return ResourceManager.GetString("MessageNotCenterLine", resourceCulture);
            }
        }
        
        internal static string MessageNotConnectUSB {
            get {
                return ResourceManager.GetString("MessageNotConnectUSB", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「対回観測は終了できません。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageNotMsrCompleted1 {
            get {
                return ResourceManager.GetString("MessageNotMsrCompleted1", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「対回観測を終了してから次の測定点へ進んでください。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageNotMsrCompleted2 {
            get {
                return ResourceManager.GetString("MessageNotMsrCompleted2", resourceCulture);
            }
        }
        
        internal static string MessageNotPermitChangeNameOfSelectJob {
            get {
                return ResourceManager.GetString("MessageNotPermitChangeNameOfSelectJob", resourceCulture);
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
        
        internal static string MessageNotPermitRestoreOfSelectJob {
            get {
                return ResourceManager.GetString("MessageNotPermitRestoreOfSelectJob", resourceCulture);
            }
        }
        
        internal static string MessageNotPermitRoadData {
            get {
                return ResourceManager.GetString("MessageNotPermitRoadData", resourceCulture);
            }
        }
        
        internal static string MessageNotPermitSameFile {
            get {
                return ResourceManager.GetString("MessageNotPermitSameFile", resourceCulture);
            }
        }
        
        internal static string MessageNotPermitSameName {
            get {
                return ResourceManager.GetString("MessageNotPermitSameName", resourceCulture);
            }
        }
        
        internal static string MessageNotPermitSelectJob {
            get {
                return ResourceManager.GetString("MessageNotPermitSelectJob", resourceCulture);
            }
        }
        
        internal static string MessageNotPermitVerticalStartEndCurve {
            get {
                return ResourceManager.GetString("MessageNotPermitVerticalStartEndCurve", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「編集中の測定点データが未記録です。記録しますか？」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageNotRecorded {
            get {
                return ResourceManager.GetString("MessageNotRecorded", resourceCulture);
            }
        }
        
        internal static string MessageNotSelectedData {
            get {
                return ResourceManager.GetString("MessageNotSelectedData", resourceCulture);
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
        
        internal static string MessageNotTsFormControlJOB {
            get {
                return ResourceManager.GetString("MessageNotTsFormControlJOB", resourceCulture);
            }
        }
        
        internal static string MessageNotWriteAccessPermission {
            get {
                return ResourceManager.GetString("MessageNotWriteAccessPermission", resourceCulture);
            }
        }
        
        internal static string MessageNoXmlFile {
            get {
                return ResourceManager.GetString("MessageNoXmlFile", resourceCulture);
            }
        }
        
        internal static string MessageOneOrMoreComposedPntsNecessary {
            get {
                return ResourceManager.GetString("MessageOneOrMoreComposedPntsNecessary", resourceCulture);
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
        
        /// <summary>
        /// 「記録しました。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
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
        
        internal static string MessageSameCumulativeDistExistsHere {
            get {
                return ResourceManager.GetString("MessageSameCumulativeDistExistsHere", resourceCulture);
            }
        }
        
        internal static string MessageSelectDeleteJob {
            get {
                return ResourceManager.GetString("MessageSelectDeleteJob", resourceCulture);
            }
        }
        
        internal static string MessageSelectedRoad {
            get {
                return ResourceManager.GetString("MessageSelectedRoad", resourceCulture);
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
        
        internal static string MessageSelectJob {
            get {
                return ResourceManager.GetString("MessageSelectJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select the object which you want to road registered and slope cutting out..
        /// </summary>
        internal static string MessageSightTarget {
            get {
                return ResourceManager.GetString("MessageSightTarget", resourceCulture);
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
        
        internal static string MesTrunnionAxisError {
            get {
                return ResourceManager.GetString("MesTrunnionAxisError", resourceCulture);
            }
        }
        
        internal static string MesTrunnionAxisErrorStart {
            get {
                return ResourceManager.GetString("MesTrunnionAxisErrorStart", resourceCulture);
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
        
        internal static string Mes_CheckMeasureOK {
            get {
                return ResourceManager.GetString("Mes_CheckMeasureOK", resourceCulture);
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
        
        internal static string Mes_ConnectCable {
            get {
                return ResourceManager.GetString("Mes_ConnectCable", resourceCulture);
            }
        }
        
        internal static string Mes_ConnectNG {
            get {
                return ResourceManager.GetString("Mes_ConnectNG", resourceCulture);
            }
        }
        
        internal static string Mes_ConnectOK {
            get {
                return ResourceManager.GetString("Mes_ConnectOK", resourceCulture);
            }
        }
        
        internal static string Mes_ConnectStop {
            get {
                return ResourceManager.GetString("Mes_ConnectStop", resourceCulture);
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
        ///   Looks up a localized string similar to Failed transferring log file to FTP server..
        /// </summary>
        internal static string Mes_FTPLogFaile {
            get {
                return ResourceManager.GetString("Mes_FTPLogFaile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Succeeded transferring log file to FTP server..
        /// </summary>
        internal static string Mes_FTPLogSuccess {
            get {
                return ResourceManager.GetString("Mes_FTPLogSuccess", resourceCulture);
            }
        }
        
        internal static string Mes_InstHeightMeasureStart {
            get {
                return ResourceManager.GetString("Mes_InstHeightMeasureStart", resourceCulture);
            }
        }
        
        internal static string Mes_LastStation {
            get {
                return ResourceManager.GetString("Mes_LastStation", resourceCulture);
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
        
        internal static string Mes_NowMeasuring {
            get {
                return ResourceManager.GetString("Mes_NowMeasuring", resourceCulture);
            }
        }
        
        internal static string Mes_OffsetAngle {
            get {
                return ResourceManager.GetString("Mes_OffsetAngle", resourceCulture);
            }
        }
        
        internal static string Mes_OffsetCylinderCenterSurface {
            get {
                return ResourceManager.GetString("Mes_OffsetCylinderCenterSurface", resourceCulture);
            }
        }
        
        internal static string Mes_OffsetCylinderP1 {
            get {
                return ResourceManager.GetString("Mes_OffsetCylinderP1", resourceCulture);
            }
        }
        
        internal static string Mes_OffsetCylinderP2 {
            get {
                return ResourceManager.GetString("Mes_OffsetCylinderP2", resourceCulture);
            }
        }
        
        internal static string Mes_OffsetCylinderSurface {
            get {
                return ResourceManager.GetString("Mes_OffsetCylinderSurface", resourceCulture);
            }
        }
        
        internal static string Mes_OffsetTargetP1 {
            get {
                return ResourceManager.GetString("Mes_OffsetTargetP1", resourceCulture);
            }
        }
        
        internal static string Mes_OffsetTargetP2 {
            get {
                return ResourceManager.GetString("Mes_OffsetTargetP2", resourceCulture);
            }
        }
        
        internal static string Mes_OverWrite {
            get {
                return ResourceManager.GetString("Mes_OverWrite", resourceCulture);
            }
        }
        
        internal static string Mes_OverWriteCoord {
            get {
                return ResourceManager.GetString("Mes_OverWriteCoord", resourceCulture);
            }
        }
        
        internal static string Mes_OverWriteEdit {
            get {
                return ResourceManager.GetString("Mes_OverWriteEdit", resourceCulture);
            }
        }
        
        internal static string Mes_RecordCom {
            get {
                return ResourceManager.GetString("Mes_RecordCom", resourceCulture);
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
        
        internal static string Mes_SearchBluetooth {
            get {
                return ResourceManager.GetString("Mes_SearchBluetooth", resourceCulture);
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
        
        internal static System.Drawing.Bitmap MrsBS {
            get {
                object obj = ResourceManager.GetObject("MrsBS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MrsBS_JP {
            get {
                object obj = ResourceManager.GetObject("MrsBS_JP", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// 「観測種別を[{0}]から[{1}]に変更します。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgChangeKubun {
            get {
                return ResourceManager.GetString("MsgChangeKubun", resourceCulture);
            }
        }
        
        internal static string MsgConfirmBack {
            get {
                return ResourceManager.GetString("MsgConfirmBack", resourceCulture);
            }
        }
        
        internal static string MsgConfirm_FormCtrlRecordEdit {
            get {
                return ResourceManager.GetString("MsgConfirm_FormCtrlRecordEdit", resourceCulture);
            }
        }
        
        internal static string MsgDepth {
            get {
                return ResourceManager.GetString("MsgDepth", resourceCulture);
            }
        }
        
        internal static string MsgEndOfTsuikiaEdit {
            get {
                return ResourceManager.GetString("MsgEndOfTsuikiaEdit", resourceCulture);
            }
        }
        
        internal static string MsgErrorInvalidCoord {
            get {
                return ResourceManager.GetString("MsgErrorInvalidCoord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   数値は正しくありません。\n
        ///再入力を行ってください。 と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgErrorParameter {
            get {
                return ResourceManager.GetString("MsgErrorParameter", resourceCulture);
            }
        }
        
        internal static string MsgErrorPointNameIsEmpty {
            get {
                return ResourceManager.GetString("MsgErrorPointNameIsEmpty", resourceCulture);
            }
        }
        
        internal static string MsgErrorSameCoord {
            get {
                return ResourceManager.GetString("MsgErrorSameCoord", resourceCulture);
            }
        }
        
        internal static string MsgHeight {
            get {
                return ResourceManager.GetString("MsgHeight", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「後視点の水平角が一致しません。
        ///　変更」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgHolizontalAngle {
            get {
                return ResourceManager.GetString("MsgHolizontalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「正位で測定を行ってください。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgInfo_FlipFace1 {
            get {
                return ResourceManager.GetString("MsgInfo_FlipFace1", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「反位で測定を行ってください。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgInfo_FlipFace2 {
            get {
                return ResourceManager.GetString("MsgInfo_FlipFace2", resourceCulture);
            }
        }
        
        internal static string MsgInitStakeout {
            get {
                return ResourceManager.GetString("MsgInitStakeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   観測データをクリアし、 \n分割する区間の2点を\n計算点DBより選択してください。 と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgInput2PointFromDB {
            get {
                return ResourceManager.GetString("MsgInput2PointFromDB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   観測データをクリアし、\n分割する区間の2点を\n観測により入力してください。 と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgInput2PointFromSV {
            get {
                return ResourceManager.GetString("MsgInput2PointFromSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   分割する区間の2点を計算点DBより\n選択してください。 と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgInputFromDV {
            get {
                return ResourceManager.GetString("MsgInputFromDV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   分割する区間の2点を観測により\n入力してください。 と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgInputFromSV {
            get {
                return ResourceManager.GetString("MsgInputFromSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   観測により最初の点\nP1の座標値（区間始点）を\n入力してください。 と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgObserveP1 {
            get {
                return ResourceManager.GetString("MsgObserveP1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   観測により最後の点\nP2の座標値（区間終点）を\n入力してください。 と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgObserveP2 {
            get {
                return ResourceManager.GetString("MsgObserveP2", resourceCulture);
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
        
        /// <summary>
        /// 「観測種別を選択して下さい。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgSelectKubun {
            get {
                return ResourceManager.GetString("MsgSelectKubun", resourceCulture);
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
        
        internal static string MsgWarningNoStationSetup {
            get {
                return ResourceManager.GetString("MsgWarningNoStationSetup", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「正反較差が大きいため、観測データを記録できません。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_AutoF1F2Kakusa {
            get {
                return ResourceManager.GetString("MsgWarning_AutoF1F2Kakusa", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「プリズムで照準してください。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_AutoNotPrismt {
            get {
                return ResourceManager.GetString("MsgWarning_AutoNotPrismt", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「測定点が入力されていません。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_AutoRecord {
            get {
                return ResourceManager.GetString("MsgWarning_AutoRecord", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「シグナルが弱いため観測データを記録できません。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_AutoSignal {
            get {
                return ResourceManager.GetString("MsgWarning_AutoSignal", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「高低値が大きいため、観測データを記録できません。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_AutoTiltOver {
            get {
                return ResourceManager.GetString("MsgWarning_AutoTiltOver", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「対回較差が大きいため、観測データを記録できません。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_AutoTsuikaiKakusa {
            get {
                return ResourceManager.GetString("MsgWarning_AutoTsuikaiKakusa", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「自動観測機能が観測機を回転しましたので、文字表示を180°回転します。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_AutoTurn {
            get {
                return ResourceManager.GetString("MsgWarning_AutoTurn", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「[後視点名]が入力されていません。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_BSnameIsEmpty {
            get {
                return ResourceManager.GetString("MsgWarning_BSnameIsEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「再測中は移動できません。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_CannotAutoOnReMsr {
            get {
                return ResourceManager.GetString("MsgWarning_CannotAutoOnReMsr", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「対回観測途中の場合は、測定点で移動できません。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_CannotAutoOnReMsrPnt {
            get {
                return ResourceManager.GetString("MsgWarning_CannotAutoOnReMsrPnt", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「編集中のため、移動できません。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_CannotEdit {
            get {
                return ResourceManager.GetString("MsgWarning_CannotEdit", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「±１０分を超えている点数が多い場合は、
        ///見直しを行うことが望ましい。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_CompasCheck {
            get {
                return ResourceManager.GetString("MsgWarning_CompasCheck", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「反位で測定を行ってください。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_FlipFace1 {
            get {
                return ResourceManager.GetString("MsgWarning_FlipFace1", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「正位で測定を行ってください。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_FlipFace2 {
            get {
                return ResourceManager.GetString("MsgWarning_FlipFace2", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「[後視点名]が記録されていません。記録して下さい。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_HalfConnect {
            get {
                return ResourceManager.GetString("MsgWarning_HalfConnect", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「T-01A機能が観測機を回転しましたので、文字表示を180°回転します。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_HalfTurn {
            get {
                return ResourceManager.GetString("MsgWarning_HalfTurn", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「インクリメントがマイナスになります。ゼロとして処理します。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_IncrementMinus {
            get {
                return ResourceManager.GetString("MsgWarning_IncrementMinus", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「入力されたデータに不適切な点がありました。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_InvalidInputData {
            get {
                return ResourceManager.GetString("MsgWarning_InvalidInputData", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「点名が不適切であるため、記録できません。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_InvalidPointName {
            get {
                return ResourceManager.GetString("MsgWarning_InvalidPointName", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「斜距離が{0}ｍｍ変化しました。
        ///変化量が ３ｍｍを超える場合は「観測中止」して下さい。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_IrregalVADir {
            get {
                return ResourceManager.GetString("MsgWarning_IrregalVADir", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「整準が必要です。再度整準を行ってください。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_NoObservationData {
            get {
                return ResourceManager.GetString("MsgWarning_NoObservationData", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「[{0}]が入力されていません。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_NoPoint {
            get {
                return ResourceManager.GetString("MsgWarning_NoPoint", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「測定がされていません。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_NotMeasured {
            get {
                return ResourceManager.GetString("MsgWarning_NotMeasured", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「{0}制限により、{1}point以上記録できません。
        ///測定点を削除してください。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_OverMaximumMsrPt {
            get {
                return ResourceManager.GetString("MsgWarning_OverMaximumMsrPt", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「現在入力中の測定点データはすでに保存されています。
        ///保存データを参照修正しますか？」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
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
        
        /// <summary>
        /// 「器械点と同じ名前のため記録できません。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_SameWithStationName {
            get {
                return ResourceManager.GetString("MsgWarning_SameWithStationName", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「正位が記録されていません。
        ///　先に正位の観測を行ってください。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_ScopeFace1 {
            get {
                return ResourceManager.GetString("MsgWarning_ScopeFace1", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「斜距離が記録されていません。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_SlopeDistance1Empty {
            get {
                return ResourceManager.GetString("MsgWarning_SlopeDistance1Empty", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「反位の斜距離が記録されていません。
        ///　正位測距が終了し次第測定ボタンを押して下さい。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_SlopeDistance2Empty {
            get {
                return ResourceManager.GetString("MsgWarning_SlopeDistance2Empty", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「斜距離の入力値がありません。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_SlopeDistanceEmpty {
            get {
                return ResourceManager.GetString("MsgWarning_SlopeDistanceEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「[器械点名]が入力されていません。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_StationNameIsEmpty {
            get {
                return ResourceManager.GetString("MsgWarning_StationNameIsEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「BSを測定してください。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_TurnToBS {
            get {
                return ResourceManager.GetString("MsgWarning_TurnToBS", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「高低角が記録されていません。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgWarning_VerticalAngleEmpty {
            get {
                return ResourceManager.GetString("MsgWarning_VerticalAngleEmpty", resourceCulture);
            }
        }
        
        internal static string MsgWidth {
            get {
                return ResourceManager.GetString("MsgWidth", resourceCulture);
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
        
        internal static string Msg_ComfirmInitSetting {
            get {
                return ResourceManager.GetString("Msg_ComfirmInitSetting", resourceCulture);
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
        
        internal static string Msg_ConfirmChangeLanguage {
            get {
                return ResourceManager.GetString("Msg_ConfirmChangeLanguage", resourceCulture);
            }
        }
        
        internal static string Msg_ConfirmReSearch {
            get {
                return ResourceManager.GetString("Msg_ConfirmReSearch", resourceCulture);
            }
        }
        
        internal static string Msg_ConfirmTsuikaiSetting {
            get {
                return ResourceManager.GetString("Msg_ConfirmTsuikaiSetting", resourceCulture);
            }
        }
        
        internal static string Msg_EndOfApp_FormCtrl {
            get {
                return ResourceManager.GetString("Msg_EndOfApp_FormCtrl", resourceCulture);
            }
        }
        
        internal static string Msg_EndOfApp_Slope {
            get {
                return ResourceManager.GetString("Msg_EndOfApp_Slope", resourceCulture);
            }
        }
        
        internal static string Msg_EndOfApp_Stakeout {
            get {
                return ResourceManager.GetString("Msg_EndOfApp_Stakeout", resourceCulture);
            }
        }
        
        internal static string Msg_EndOfApp_Tsuikai {
            get {
                return ResourceManager.GetString("Msg_EndOfApp_Tsuikai", resourceCulture);
            }
        }
        
        internal static string Msg_EndOfApp_TsuikaiOne {
            get {
                return ResourceManager.GetString("Msg_EndOfApp_TsuikaiOne", resourceCulture);
            }
        }
        
        internal static string Msg_EndOfApp_XSecCoord {
            get {
                return ResourceManager.GetString("Msg_EndOfApp_XSecCoord", resourceCulture);
            }
        }
        
        internal static string Msg_WarNotConnection {
            get {
                return ResourceManager.GetString("Msg_WarNotConnection", resourceCulture);
            }
        }
        
        internal static string MsgConfirm {
            get {
                return ResourceManager.GetString("MsgConfirm", resourceCulture);
            }
        }
        
        internal static string MsgConfirmAbandonEdit {
            get {
                return ResourceManager.GetString("MsgConfirmAbandonEdit", resourceCulture);
            }
        }
        
        internal static string MsgConfirmFileDelete {
            get {
                return ResourceManager.GetString("MsgConfirmFileDelete", resourceCulture);
            }
        }
        
        internal static string MsgConfirmOverwriteMemo {
            get {
                return ResourceManager.GetString("MsgConfirmOverwriteMemo", resourceCulture);
            }
        }
        
        internal static string MsgErrorAlreadyFileExists {
            get {
                return ResourceManager.GetString("MsgErrorAlreadyFileExists", resourceCulture);
            }
        }
        
        internal static string MsgErrorDelete {
            get {
                return ResourceManager.GetString("MsgErrorDelete", resourceCulture);
            }
        }
        
        internal static string MsgErrorFolderNotExist {
            get {
                return ResourceManager.GetString("MsgErrorFolderNotExist", resourceCulture);
            }
        }
        
        internal static string MsgErrorImageDeleted {
            get {
                return ResourceManager.GetString("MsgErrorImageDeleted", resourceCulture);
            }
        }
        
        internal static string MsgErrorImageLoad {
            get {
                return ResourceManager.GetString("MsgErrorImageLoad", resourceCulture);
            }
        }
        
        internal static string MsgErrorInstHeightMsr {
            get {
                return ResourceManager.GetString("MsgErrorInstHeightMsr", resourceCulture);
            }
        }
        
        internal static string MsgErrorInvalidFilename {
            get {
                return ResourceManager.GetString("MsgErrorInvalidFilename", resourceCulture);
            }
        }
        
        internal static string MsgErrorPhotoDataFull {
            get {
                return ResourceManager.GetString("MsgErrorPhotoDataFull", resourceCulture);
            }
        }
        
        internal static string MsgErrorRename {
            get {
                return ResourceManager.GetString("MsgErrorRename", resourceCulture);
            }
        }
        
        internal static string MsgErrorSave {
            get {
                return ResourceManager.GetString("MsgErrorSave", resourceCulture);
            }
        }
        
        internal static string MsgErrorTakePhoto {
            get {
                return ResourceManager.GetString("MsgErrorTakePhoto", resourceCulture);
            }
        }
        
        internal static string MsgErrorTakePhotoMemShort {
            get {
                return ResourceManager.GetString("MsgErrorTakePhotoMemShort", resourceCulture);
            }
        }
        
        internal static string MsgErrorWriteExifInfo {
            get {
                return ResourceManager.GetString("MsgErrorWriteExifInfo", resourceCulture);
            }
        }
        
        internal static string MsrCaption_ContinuanceF1 {
            get {
                return ResourceManager.GetString("MsrCaption_ContinuanceF1", resourceCulture);
            }
        }
        
        internal static string MsrCaption_RadiationF1 {
            get {
                return ResourceManager.GetString("MsrCaption_RadiationF1", resourceCulture);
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
        
        internal static System.Drawing.Bitmap MsrENT {
            get {
                object obj = ResourceManager.GetObject("MsrENT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MsrFS {
            get {
                object obj = ResourceManager.GetObject("MsrFS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MsrFS_JP {
            get {
                object obj = ResourceManager.GetObject("MsrFS_JP", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MsrP1 {
            get {
                object obj = ResourceManager.GetObject("MsrP1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MsrP2 {
            get {
                object obj = ResourceManager.GetObject("MsrP2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string MsrPointList {
            get {
                return ResourceManager.GetString("MsrPointList", resourceCulture);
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
        
        /// <summary>
        ///   水平距離+高低差 と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSR_BPEP {
            get {
                return ResourceManager.GetString("MSR_BPEP", resourceCulture);
            }
        }
        
        internal static string MultiAngle_CompletedMeasure {
            get {
                return ResourceManager.GetString("MultiAngle_CompletedMeasure", resourceCulture);
            }
        }
        
        internal static string MultiAngle_NotCompletedMeasure {
            get {
                return ResourceManager.GetString("MultiAngle_NotCompletedMeasure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MyMenu File (*.xml)|*.xml|All Files (*.*)|*.*.
        /// </summary>
        internal static string MyMenuFileFilter {
            get {
                return ResourceManager.GetString("MyMenuFileFilter", resourceCulture);
            }
        }
        
        internal static string Next {
            get {
                return ResourceManager.GetString("Next", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap NoImage {
            get {
                object obj = ResourceManager.GetObject("NoImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string NotDo {
            get {
                return ResourceManager.GetString("NotDo", resourceCulture);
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
        ///   Looks up a localized string similar to End Point.
        /// </summary>
        internal static string NotifyRecMessage {
            get {
                return ResourceManager.GetString("NotifyRecMessage", resourceCulture);
            }
        }
        
        internal static string ObsrvAndLimit {
            get {
                return ResourceManager.GetString("ObsrvAndLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap OemLogo {
            get {
                object obj = ResourceManager.GetObject("OemLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap OemLogoPC {
            get {
                object obj = ResourceManager.GetObject("OemLogoPC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string OFF {
            get {
                return ResourceManager.GetString("OFF", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「ＯＫ」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        internal static string ON {
            get {
                return ResourceManager.GetString("ON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overrange.
        /// </summary>
        internal static string OverrangeString {
            get {
                return ResourceManager.GetString("OverrangeString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Construction Layout Application.
        /// </summary>
        internal static string PackageBasic {
            get {
                return ResourceManager.GetString("PackageBasic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Construction Layout Application {0}V5  Version {1}.
        /// </summary>
        internal static string PackageBasicFormctrl {
            get {
                return ResourceManager.GetString("PackageBasicFormctrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Construction Layout Application {0}V5 for Level Run Version {1}.
        /// </summary>
        internal static string PackageBasicFormctrlTsuikai {
            get {
                return ResourceManager.GetString("PackageBasicFormctrlTsuikai", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Construction Layout Application {0}V4  Version {1}.
        /// </summary>
        internal static string PackageBasicFormctrlV4 {
            get {
                return ResourceManager.GetString("PackageBasicFormctrlV4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Construction Layout Application {0}V4 for Level Run Version {1}.
        /// </summary>
        internal static string PackageBasicFormctrlV4Tsuikai {
            get {
                return ResourceManager.GetString("PackageBasicFormctrlV4Tsuikai", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Construction Layout Application {0}V5 for Field Survey.
        /// </summary>
        internal static string PackageFormctrl {
            get {
                return ResourceManager.GetString("PackageFormctrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Construction Layout Application {0}V5 for Level Run.
        /// </summary>
        internal static string PackageTsuikai {
            get {
                return ResourceManager.GetString("PackageTsuikai", resourceCulture);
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
        
        /// <summary>
        ///   System.Byte[] 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] pi {
            get {
                object obj = ResourceManager.GetObject("pi", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   System.Byte[] 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] Pic {
            get {
                object obj = ResourceManager.GetObject("Pic", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static string Plus {
            get {
                return ResourceManager.GetString("Plus", resourceCulture);
            }
        }
        
        internal static string PointInfo {
            get {
                return ResourceManager.GetString("PointInfo", resourceCulture);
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
        ///   「通信準備中です。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PreparingForTransfer {
            get {
                return ResourceManager.GetString("PreparingForTransfer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized icon similar to  (Icon).
        /// </summary>
        internal static System.Drawing.Icon Print {
            get {
                object obj = ResourceManager.GetObject("Print", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static string PrismConst {
            get {
                return ResourceManager.GetString("PrismConst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized icon similar to  (Icon).
        /// </summary>
        internal static System.Drawing.Icon Prop {
            get {
                object obj = ResourceManager.GetObject("Prop", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static string QesAutoFocusIgnore {
            get {
                return ResourceManager.GetString("QesAutoFocusIgnore", resourceCulture);
            }
        }
        
        internal static string QesTrunnionAxisError {
            get {
                return ResourceManager.GetString("QesTrunnionAxisError", resourceCulture);
            }
        }
        
        internal static string QueMes_AddSameNameRecordedPoint {
            get {
                return ResourceManager.GetString("QueMes_AddSameNameRecordedPoint", resourceCulture);
            }
        }
        
        internal static string QueMes_AddSameNameRecordedPoint_Face2 {
            get {
                return ResourceManager.GetString("QueMes_AddSameNameRecordedPoint_Face2", resourceCulture);
            }
        }
        
        internal static string QueMes_AutoSetting {
            get {
                return ResourceManager.GetString("QueMes_AutoSetting", resourceCulture);
            }
        }
        
        internal static string QueMes_CheckMeasure {
            get {
                return ResourceManager.GetString("QueMes_CheckMeasure", resourceCulture);
            }
        }
        
        internal static string QueMes_CheckSerial {
            get {
                return ResourceManager.GetString("QueMes_CheckSerial", resourceCulture);
            }
        }
        
        internal static string QueMes_ClearListData {
            get {
                return ResourceManager.GetString("QueMes_ClearListData", resourceCulture);
            }
        }
        
        internal static string QueMes_ClearRecentJob {
            get {
                return ResourceManager.GetString("QueMes_ClearRecentJob", resourceCulture);
            }
        }
        
        internal static string QueMes_ClearStationSetup {
            get {
                return ResourceManager.GetString("QueMes_ClearStationSetup", resourceCulture);
            }
        }
        
        internal static string QueMes_ClearStnMsrCoordinate {
            get {
                return ResourceManager.GetString("QueMes_ClearStnMsrCoordinate", resourceCulture);
            }
        }
        
        internal static string QueMes_ClearSubPitch {
            get {
                return ResourceManager.GetString("QueMes_ClearSubPitch", resourceCulture);
            }
        }
        
        internal static string QueMes_ClearSurvey {
            get {
                return ResourceManager.GetString("QueMes_ClearSurvey", resourceCulture);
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
        ///   QueMes_ContinueStation に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string QueMes_ContinueStation {
            get {
                return ResourceManager.GetString("QueMes_ContinueStation", resourceCulture);
            }
        }
        
        internal static string QueMes_CoordDataEndMes {
            get {
                return ResourceManager.GetString("QueMes_CoordDataEndMes", resourceCulture);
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
        
        internal static string QueMes_CurveResultsIHOver120 {
            get {
                return ResourceManager.GetString("QueMes_CurveResultsIHOver120", resourceCulture);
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
        
        internal static string QueMes_DeleteList {
            get {
                return ResourceManager.GetString("QueMes_DeleteList", resourceCulture);
            }
        }
        
        internal static string QueMes_DeleteSelectedData {
            get {
                return ResourceManager.GetString("QueMes_DeleteSelectedData", resourceCulture);
            }
        }
        
        internal static string QueMes_DeleteTSRawData {
            get {
                return ResourceManager.GetString("QueMes_DeleteTSRawData", resourceCulture);
            }
        }
        
        internal static string QueMes_EndAngle {
            get {
                return ResourceManager.GetString("QueMes_EndAngle", resourceCulture);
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
        
        internal static string QueMes_EndBasicMsrDataEdit {
            get {
                return ResourceManager.GetString("QueMes_EndBasicMsrDataEdit", resourceCulture);
            }
        }
        
        internal static string QueMes_EndBasicSurvey {
            get {
                return ResourceManager.GetString("QueMes_EndBasicSurvey", resourceCulture);
            }
        }
        
        internal static string QueMes_EndCheck {
            get {
                return ResourceManager.GetString("QueMes_EndCheck", resourceCulture);
            }
        }
        
        internal static string QueMes_EndF1F2 {
            get {
                return ResourceManager.GetString("QueMes_EndF1F2", resourceCulture);
            }
        }
        
        internal static string QueMes_EndF1F2_Face2 {
            get {
                return ResourceManager.GetString("QueMes_EndF1F2_Face2", resourceCulture);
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
        
        internal static string QueMes_EndJob {
            get {
                return ResourceManager.GetString("QueMes_EndJob", resourceCulture);
            }
        }
        
        internal static string QueMes_EndModule {
            get {
                return ResourceManager.GetString("QueMes_EndModule", resourceCulture);
            }
        }
        
        internal static string QueMes_EndOffset {
            get {
                return ResourceManager.GetString("QueMes_EndOffset", resourceCulture);
            }
        }
        
        internal static string QueMes_EndQuick {
            get {
                return ResourceManager.GetString("QueMes_EndQuick", resourceCulture);
            }
        }
        
        internal static string QueMes_EndQuick_Face2 {
            get {
                return ResourceManager.GetString("QueMes_EndQuick_Face2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   続行してもよろしいですか ? と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string QueMes_EndStakeout {
            get {
                return ResourceManager.GetString("QueMes_EndStakeout", resourceCulture);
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
        
        internal static string QueMes_EndSurveyCheck {
            get {
                return ResourceManager.GetString("QueMes_EndSurveyCheck", resourceCulture);
            }
        }
        
        internal static string QueMes_EndViewRoad {
            get {
                return ResourceManager.GetString("QueMes_EndViewRoad", resourceCulture);
            }
        }
        
        internal static string QueMes_EndXSecCoordEdit {
            get {
                return ResourceManager.GetString("QueMes_EndXSecCoordEdit", resourceCulture);
            }
        }
        
        internal static string QueMes_InitStakeout {
            get {
                return ResourceManager.GetString("QueMes_InitStakeout", resourceCulture);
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
        
        internal static string QueMes_Overwrite {
            get {
                return ResourceManager.GetString("QueMes_Overwrite", resourceCulture);
            }
        }
        
        internal static string QueMes_OverWrite {
            get {
                return ResourceManager.GetString("QueMes_Overwrite", resourceCulture);
            }
        }
        
        internal static string QueMes_RecordData {
            get {
                return ResourceManager.GetString("QueMes_RecordData", resourceCulture);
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
        
        internal static string QueMes_SaveOnlyRawData {
            get {
                return ResourceManager.GetString("QueMes_SaveOnlyRawData", resourceCulture);
            }
        }
        
        internal static string QueMes_ScaleCorrOtherOne {
            get {
                return ResourceManager.GetString("QueMes_ScaleCorrOtherOne", resourceCulture);
            }
        }
        
        internal static string QueMes_SelectControledData {
            get {
                return ResourceManager.GetString("QueMes_SelectControledData", resourceCulture);
            }
        }
        
        internal static string QueMes_SetControlJob {
            get {
                return ResourceManager.GetString("QueMes_SetControlJob", resourceCulture);
            }
        }
        
        internal static string QueMes_StartNormalJob {
            get {
                return ResourceManager.GetString("QueMes_StartNormalJob", resourceCulture);
            }
        }
        
        internal static string QueMes_StationSetup {
            get {
                return ResourceManager.GetString("QueMes_StationSetup", resourceCulture);
            }
        }
        
        internal static string QueMes_StationSetup_BasicMsr {
            get {
                return ResourceManager.GetString("QueMes_StationSetup_BasicMsr", resourceCulture);
            }
        }
        
        internal static string QueMes_StopControlJob {
            get {
                return ResourceManager.GetString("QueMes_StopControlJob", resourceCulture);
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
        ///   Looks up a localized string similar to The Station Data is deleted. Do You want to continue?.
        /// </summary>
        internal static string QueMes_TSC2ClearSurvey {
            get {
                return ResourceManager.GetString("QueMes_TSC2ClearSurvey", resourceCulture);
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
        
        internal static string QueMes_XYOver {
            get {
                return ResourceManager.GetString("QueMes_XYOver", resourceCulture);
            }
        }
        
        internal static string QueMes_XYZOver {
            get {
                return ResourceManager.GetString("QueMes_XYZOver", resourceCulture);
            }
        }
        
        internal static string QueMes_ZOver {
            get {
                return ResourceManager.GetString("QueMes_ZOver", resourceCulture);
            }
        }
        
        internal static string QueMsg_ChangeEdmToOff {
            get {
                return ResourceManager.GetString("QueMsg_ChangeEdmToOff", resourceCulture);
            }
        }
        
        internal static string QuestionDelete {
            get {
                return ResourceManager.GetString("QuestionDelete", resourceCulture);
            }
        }
        
        internal static string QuestionDeleteGroupConfirm {
            get {
                return ResourceManager.GetString("QuestionDeleteGroupConfirm", resourceCulture);
            }
        }
        
        internal static string QuestionRegisterCode {
            get {
                return ResourceManager.GetString("QuestionRegisterCode", resourceCulture);
            }
        }
        
        internal static string QuestionRegisterGroup {
            get {
                return ResourceManager.GetString("QuestionRegisterGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Radio {
            get {
                object obj = ResourceManager.GetObject("Radio", resourceCulture);
                return ((System.Drawing.Icon)(obj));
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
        
        internal static string RealTimeMsgTitle {
            get {
                return ResourceManager.GetString("RealTimeMsgTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「観測値：高低角」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string RectypeHaVa {
            get {
                return ResourceManager.GetString("RectypeHaVa", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「観測値：高低角・斜距離」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string RectypeHaVaSd {
            get {
                return ResourceManager.GetString("RectypeHaVaSd", resourceCulture);
            }
        }
        
        internal static string Register {
            get {
                return ResourceManager.GetString("Register", resourceCulture);
            }
        }
        
        internal static string ReMeasure {
            get {
                return ResourceManager.GetString("ReMeasure", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「再測対回数」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ReMeasureNum {
            get {
                return ResourceManager.GetString("ReMeasureNum", resourceCulture);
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
        /// 「後視点の水平角が一致しません。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ReMsgHolizontalAngle {
            get {
                return ResourceManager.GetString("ReMsgHolizontalAngle", resourceCulture);
            }
        }
        
        internal static string ResultSurveyTsuikai {
            get {
                return ResourceManager.GetString("ResultSurveyTsuikai", resourceCulture);
            }
        }
        
        internal static string Reticle {
            get {
                return ResourceManager.GetString("Reticle", resourceCulture);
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
        
        internal static System.Drawing.Bitmap Save {
            get {
                object obj = ResourceManager.GetObject("Save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SearchLock_Lock {
            get {
                object obj = ResourceManager.GetObject("SearchLock_Lock", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SearchLock_Off {
            get {
                object obj = ResourceManager.GetObject("SearchLock_Off", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SearchLock_Search1 {
            get {
                object obj = ResourceManager.GetObject("SearchLock_Search1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SearchLock_Search2 {
            get {
                object obj = ResourceManager.GetObject("SearchLock_Search2", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SearchLock_Search3 {
            get {
                object obj = ResourceManager.GetObject("SearchLock_Search3", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SearchLock_Search4 {
            get {
                object obj = ResourceManager.GetObject("SearchLock_Search4", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SearchLock_Search5 {
            get {
                object obj = ResourceManager.GetObject("SearchLock_Search5", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SearchLock_Search6 {
            get {
                object obj = ResourceManager.GetObject("SearchLock_Search6", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SearchLock_Search7 {
            get {
                object obj = ResourceManager.GetObject("SearchLock_Search7", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SearchLock_Search8 {
            get {
                object obj = ResourceManager.GetObject("SearchLock_Search8", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SearchLock_Unlock1 {
            get {
                object obj = ResourceManager.GetObject("SearchLock_Unlock1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SearchLock_Unlock2 {
            get {
                object obj = ResourceManager.GetObject("SearchLock_Unlock2", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        /// 「秒ー」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SecondMinus {
            get {
                return ResourceManager.GetString("SecondMinus", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「秒＋」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SecondPlus {
            get {
                return ResourceManager.GetString("SecondPlus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select current Xsection.
        /// </summary>
        internal static string SelectCurrentXSectionMessage {
            get {
                return ResourceManager.GetString("SelectCurrentXSectionMessage", resourceCulture);
            }
        }
        
        internal static string SelectJobAzimuthNorth {
            get {
                return ResourceManager.GetString("SelectJobAzimuthNorth", resourceCulture);
            }
        }
        
        internal static string SelectJobAzimuthSouth {
            get {
                return ResourceManager.GetString("SelectJobAzimuthSouth", resourceCulture);
            }
        }
        
        internal static string SelectJobAzimuthZero {
            get {
                return ResourceManager.GetString("SelectJobAzimuthZero", resourceCulture);
            }
        }
        
        internal static string SelectJobCorrection {
            get {
                return ResourceManager.GetString("SelectJobCorrection", resourceCulture);
            }
        }
        
        internal static string SelectJobCRCorrection {
            get {
                return ResourceManager.GetString("SelectJobCRCorrection", resourceCulture);
            }
        }
        
        internal static string SelectJobCreationTime {
            get {
                return ResourceManager.GetString("SelectJobCreationTime", resourceCulture);
            }
        }
        
        internal static string SelectJobLastWriteTime {
            get {
                return ResourceManager.GetString("SelectJobLastWriteTime", resourceCulture);
            }
        }
        
        internal static string SelectJobMapScale {
            get {
                return ResourceManager.GetString("SelectJobMapScale", resourceCulture);
            }
        }
        
        internal static string SelectJobPtNameMethod {
            get {
                return ResourceManager.GetString("SelectJobPtNameMethod", resourceCulture);
            }
        }
        
        internal static string SelectJob_BC {
            get {
                return ResourceManager.GetString("SelectJob_BC", resourceCulture);
            }
        }
        
        internal static string SelectJob_DBVer {
            get {
                return ResourceManager.GetString("SelectJob_DBVer", resourceCulture);
            }
        }
        
        internal static string SelectJob_EC {
            get {
                return ResourceManager.GetString("SelectJob_EC", resourceCulture);
            }
        }
        
        internal static string SelectJob_IP {
            get {
                return ResourceManager.GetString("SelectJob_IP", resourceCulture);
            }
        }
        
        internal static string SelectJob_KA {
            get {
                return ResourceManager.GetString("SelectJob_KA", resourceCulture);
            }
        }
        
        internal static string SelectJob_KE {
            get {
                return ResourceManager.GetString("SelectJob_KE", resourceCulture);
            }
        }
        
        internal static string SelectJob_NO {
            get {
                return ResourceManager.GetString("SelectJob_NO", resourceCulture);
            }
        }
        
        internal static string SelectJob_SchemaVersion {
            get {
                return ResourceManager.GetString("SelectJob_SchemaVersion", resourceCulture);
            }
        }
        
        internal static string SelectJob_SP {
            get {
                return ResourceManager.GetString("SelectJob_SP", resourceCulture);
            }
        }
        
        internal static string SelectJob_Title {
            get {
                return ResourceManager.GetString("SelectJob_Title", resourceCulture);
            }
        }
        
        internal static string Set2 {
            get {
                return ResourceManager.GetString("Set2", resourceCulture);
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
        
        /// <summary>
        /// 「読定回数」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SetNum {
            get {
                return ResourceManager.GetString("SetNum", resourceCulture);
            }
        }
        
        internal static string SettingItems {
            get {
                return ResourceManager.GetString("SettingItems", resourceCulture);
            }
        }
        
        internal static string SettingTsuikai {
            get {
                return ResourceManager.GetString("SettingTsuikai", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap SightCollimation {
            get {
                object obj = ResourceManager.GetObject("SightCollimation", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SightP1 {
            get {
                object obj = ResourceManager.GetObject("SightP1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SightP2 {
            get {
                object obj = ResourceManager.GetObject("SightP2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SightTrunnioxAxis {
            get {
                object obj = ResourceManager.GetObject("SightTrunnioxAxis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// 「傾斜距離」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SlopedDistance {
            get {
                return ResourceManager.GetString("SlopedDistance", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「斜距離①」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SlopedDistance1 {
            get {
                return ResourceManager.GetString("SlopedDistance1", resourceCulture);
            }
        }
        
        internal static string StakeoutFormTitle {
            get {
                return ResourceManager.GetString("StakeoutFormTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   計算点 と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StakeOutPoint {
            get {
                return ResourceManager.GetString("StakeOutPoint", resourceCulture);
            }
        }
        
        internal static string Stakeout_Back {
            get {
                return ResourceManager.GetString("Stakeout_Back", resourceCulture);
            }
        }
        
        internal static string Stakeout_Down {
            get {
                return ResourceManager.GetString("Stakeout_Down", resourceCulture);
            }
        }
        
        internal static string Stakeout_Front {
            get {
                return ResourceManager.GetString("Stakeout_Front", resourceCulture);
            }
        }
        
        internal static string Stakeout_Left {
            get {
                return ResourceManager.GetString("Stakeout_Left", resourceCulture);
            }
        }
        
        internal static string Stakeout_Right {
            get {
                return ResourceManager.GetString("Stakeout_Right", resourceCulture);
            }
        }
        
        internal static string Stakeout_Up {
            get {
                return ResourceManager.GetString("Stakeout_Up", resourceCulture);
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
        
        internal static string SurveyTsukia {
            get {
                return ResourceManager.GetString("SurveyTsukia", resourceCulture);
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
        
        internal static string Syubetsu {
            get {
                return ResourceManager.GetString("Syubetsu", resourceCulture);
            }
        }
        
        internal static string TabButton_List {
            get {
                return ResourceManager.GetString("TabButton_List", resourceCulture);
            }
        }
        
        internal static string TabButton_Map {
            get {
                return ResourceManager.GetString("TabButton_Map", resourceCulture);
            }
        }
        
        internal static string Takaku {
            get {
                return ResourceManager.GetString("Takaku", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Byte[] 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] Tap {
            get {
                object obj = ResourceManager.GetObject("Tap", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static string TargetSet_Accuracy {
            get {
                return ResourceManager.GetString("TargetSet_Accuracy", resourceCulture);
            }
        }
        
        internal static string TargetSet_AccuracyAccurate {
            get {
                return ResourceManager.GetString("TargetSet_AccuracyAccurate", resourceCulture);
            }
        }
        
        internal static string TargetSet_AccuracyCoarse {
            get {
                return ResourceManager.GetString("TargetSet_AccuracyCoarse", resourceCulture);
            }
        }
        
        internal static string TargetSet_AccuracyNormal {
            get {
                return ResourceManager.GetString("TargetSet_AccuracyNormal", resourceCulture);
            }
        }
        
        internal static string TargetSet_AverageCount {
            get {
                return ResourceManager.GetString("TargetSet_AverageCount", resourceCulture);
            }
        }
        
        internal static string TargetSet_Contious {
            get {
                return ResourceManager.GetString("TargetSet_Contious", resourceCulture);
            }
        }
        
        internal static string TargetSet_HT {
            get {
                return ResourceManager.GetString("TargetSet_HT", resourceCulture);
            }
        }
        
        internal static string TargetSet_No {
            get {
                return ResourceManager.GetString("TargetSet_No", resourceCulture);
            }
        }
        
        internal static string TargetSet_NonePrism {
            get {
                return ResourceManager.GetString("TargetSet_NonePrism", resourceCulture);
            }
        }
        
        internal static string TargetSet_Prism {
            get {
                return ResourceManager.GetString("TargetSet_Prism", resourceCulture);
            }
        }
        
        internal static string TargetSet_Prism360 {
            get {
                return ResourceManager.GetString("TargetSet_Prism360", resourceCulture);
            }
        }
        
        internal static string TargetSet_PrismConst {
            get {
                return ResourceManager.GetString("TargetSet_PrismConst", resourceCulture);
            }
        }
        
        internal static string TargetSet_RecordTypeCheck {
            get {
                return ResourceManager.GetString("TargetSet_RecordTypeCheck", resourceCulture);
            }
        }
        
        internal static string TargetSet_RecordTypeManual {
            get {
                return ResourceManager.GetString("TargetSet_RecordTypeManual", resourceCulture);
            }
        }
        
        internal static string TargetSet_RecordTypeRecord {
            get {
                return ResourceManager.GetString("TargetSet_RecordTypeRecord", resourceCulture);
            }
        }
        
        internal static string TargetSet_RefSheet {
            get {
                return ResourceManager.GetString("TargetSet_RefSheet", resourceCulture);
            }
        }
        
        internal static string TargetSet_Target {
            get {
                return ResourceManager.GetString("TargetSet_Target", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon TCU_Onboard {
            get {
                object obj = ResourceManager.GetObject("TCU_Onboard", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon TCU_Robotic {
            get {
                object obj = ResourceManager.GetObject("TCU_Robotic", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static string Terminal_CR {
            get {
                return ResourceManager.GetString("Terminal_CR", resourceCulture);
            }
        }
        
        internal static string Terminal_CRLF {
            get {
                return ResourceManager.GetString("Terminal_CRLF", resourceCulture);
            }
        }
        
        internal static string Terminal_None {
            get {
                return ResourceManager.GetString("Terminal_None", resourceCulture);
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
        
        internal static string Text_Abort {
            get {
                return ResourceManager.GetString("Text_Abort", resourceCulture);
            }
        }
        
        internal static string Text_Measure {
            get {
                return ResourceManager.GetString("Text_Measure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Byte[] 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] tilt {
            get {
                object obj = ResourceManager.GetObject("tilt", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static string TiltCorrOff {
            get {
                return ResourceManager.GetString("TiltCorrOff", resourceCulture);
            }
        }
        
        internal static string TiltCorrOver {
            get {
                return ResourceManager.GetString("TiltCorrOver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add New X-Section.
        /// </summary>
        internal static string TitleAddNewXSection {
            get {
                return ResourceManager.GetString("TitleAddNewXSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Application Settings.
        /// </summary>
        internal static string TitleAppSettings {
            get {
                return ResourceManager.GetString("TitleAppSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slope.
        /// </summary>
        internal static string TitleBatterRail {
            get {
                return ResourceManager.GetString("TitleBatterRail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calibration.
        /// </summary>
        internal static string TitleCalibration {
            get {
                return ResourceManager.GetString("TitleCalibration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AF Calibration.
        /// </summary>
        internal static string TitleCalibrationAutoFocus {
            get {
                return ResourceManager.GetString("TitleCalibrationAutoFocus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AL Calibration.
        /// </summary>
        internal static string TitleCalibrationAutoLock {
            get {
                return ResourceManager.GetString("TitleCalibrationAutoLock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tilt sensor Correction.
        /// </summary>
        internal static string TitleCalibrationBubble {
            get {
                return ResourceManager.GetString("TitleCalibrationBubble", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Horizontal Collimation.
        /// </summary>
        internal static string TitleCalibrationZero {
            get {
                return ResourceManager.GetString("TitleCalibrationZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Input/Output Settings.
        /// </summary>
        internal static string TitleCommSettings {
            get {
                return ResourceManager.GetString("TitleCommSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Coordinate Data.
        /// </summary>
        internal static string TitleCoordinateData {
            get {
                return ResourceManager.GetString("TitleCoordinateData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Coordinate Data.
        /// </summary>
        internal static string TitleCoordinateEdit {
            get {
                return ResourceManager.GetString("TitleCoordinateEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Correspondence Background Image.
        /// </summary>
        internal static string TitleDataBackGroundImage {
            get {
                return ResourceManager.GetString("TitleDataBackGroundImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XML file import.
        /// </summary>
        internal static string TitleDataIn {
            get {
                return ResourceManager.GetString("TitleDataIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Input/Output.
        /// </summary>
        internal static string TitleDataIO {
            get {
                return ResourceManager.GetString("TitleDataIO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XML file export.
        /// </summary>
        internal static string TitleDataOut {
            get {
                return ResourceManager.GetString("TitleDataOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Debug Mode.
        /// </summary>
        internal static string TitleDebug {
            get {
                return ResourceManager.GetString("TitleDebug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Design Center Data.
        /// </summary>
        internal static string TitleDesignCenterData {
            get {
                return ResourceManager.GetString("TitleDesignCenterData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Design Data.
        /// </summary>
        internal static string TitleDesignData {
            get {
                return ResourceManager.GetString("TitleDesignData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Design Vertical Data.
        /// </summary>
        internal static string TitleDesignVerticalData {
            get {
                return ResourceManager.GetString("TitleDesignVerticalData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Design X-Section Data.
        /// </summary>
        internal static string TitleDesignXSectionData {
            get {
                return ResourceManager.GetString("TitleDesignXSectionData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Existing X-Section.
        /// </summary>
        internal static string TitleEditExistingXSection {
            get {
                return ResourceManager.GetString("TitleEditExistingXSection", resourceCulture);
            }
        }
        
        internal static string TitleF1_Ave {
            get {
                return ResourceManager.GetString("TitleF1_Ave", resourceCulture);
            }
        }
        
        internal static string TitleF1_HA {
            get {
                return ResourceManager.GetString("TitleF1_HA", resourceCulture);
            }
        }
        
        internal static string TitleF1_HD {
            get {
                return ResourceManager.GetString("TitleF1_HD", resourceCulture);
            }
        }
        
        internal static string TitleF1_HR {
            get {
                return ResourceManager.GetString("TitleF1_HR", resourceCulture);
            }
        }
        
        internal static string TitleF1_VA {
            get {
                return ResourceManager.GetString("TitleF1_VA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form Control Settings.
        /// </summary>
        internal static string TitleFormCtrlSettings {
            get {
                return ResourceManager.GetString("TitleFormCtrlSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device Settings.
        /// </summary>
        internal static string TitleHardSettings {
            get {
                return ResourceManager.GetString("TitleHardSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initialize Calibration.
        /// </summary>
        internal static string TitleInitialCalibration {
            get {
                return ResourceManager.GetString("TitleInitialCalibration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initialize Settings.
        /// </summary>
        internal static string TitleInitialSettings {
            get {
                return ResourceManager.GetString("TitleInitialSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input Centerline.
        /// </summary>
        internal static string TitleInputCenterLineSubMenu {
            get {
                return ResourceManager.GetString("TitleInputCenterLineSubMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Station Manager.
        /// </summary>
        internal static string TitleJobManager {
            get {
                return ResourceManager.GetString("TitleJobManager", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log Data.
        /// </summary>
        internal static string TitleLog {
            get {
                return ResourceManager.GetString("TitleLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Main Menu.
        /// </summary>
        internal static string TitleMainMenue {
            get {
                return ResourceManager.GetString("TitleMainMenue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Observation Collection Data.
        /// </summary>
        internal static string TitleObservationCollectionData {
            get {
                return ResourceManager.GetString("TitleObservationCollectionData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Observation Data.
        /// </summary>
        internal static string TitleObservationData {
            get {
                return ResourceManager.GetString("TitleObservationData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Coded Data.
        /// </summary>
        internal static string TitleObservationFormControlData {
            get {
                return ResourceManager.GetString("TitleObservationFormControlData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Observation Data.
        /// </summary>
        internal static string TitleObservationFormCtrl_ControlData {
            get {
                return ResourceManager.GetString("TitleObservationFormCtrl_ControlData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Region Observation Data.
        /// </summary>
        internal static string TitleObservationFormCtrl_RegioData {
            get {
                return ResourceManager.GetString("TitleObservationFormCtrl_RegioData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Free Style Data.
        /// </summary>
        internal static string TitleObservationFormCtrl_UserData {
            get {
                return ResourceManager.GetString("TitleObservationFormCtrl_UserData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grid Survey Data.
        /// </summary>
        internal static string TitleObservationGridMeasureData {
            get {
                return ResourceManager.GetString("TitleObservationGridMeasureData", resourceCulture);
            }
        }
        
        internal static string TitleObservationQuickCode {
            get {
                return ResourceManager.GetString("TitleObservationQuickCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Observation Data.
        /// </summary>
        internal static string TitleObservationTsuikaiData {
            get {
                return ResourceManager.GetString("TitleObservationTsuikaiData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transverse Slope Observation Data.
        /// </summary>
        internal static string TitleObservationXSecCoordData {
            get {
                return ResourceManager.GetString("TitleObservationXSecCoordData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Road Width Observation Data.
        /// </summary>
        internal static string TitleObservationXSecRoadData {
            get {
                return ResourceManager.GetString("TitleObservationXSecRoadData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XS Observation Data.
        /// </summary>
        internal static string TitleObservationXSectionData {
            get {
                return ResourceManager.GetString("TitleObservationXSectionData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top Level Observation Data.
        /// </summary>
        internal static string TitleObservationXSecWLData {
            get {
                return ResourceManager.GetString("TitleObservationXSecWLData", resourceCulture);
            }
        }
        
        internal static string TitleOffset {
            get {
                return ResourceManager.GetString("TitleOffset", resourceCulture);
            }
        }
        
        internal static string TitleOffsetAngle {
            get {
                return ResourceManager.GetString("TitleOffsetAngle", resourceCulture);
            }
        }
        
        internal static string TitleOffsetCylinder {
            get {
                return ResourceManager.GetString("TitleOffsetCylinder", resourceCulture);
            }
        }
        
        internal static string TitleOffsetHD {
            get {
                return ResourceManager.GetString("TitleOffsetHD", resourceCulture);
            }
        }
        
        internal static string TitleOffsetSD {
            get {
                return ResourceManager.GetString("TitleOffsetSD", resourceCulture);
            }
        }
        
        internal static string TitleOffsetTape {
            get {
                return ResourceManager.GetString("TitleOffsetTape", resourceCulture);
            }
        }
        
        internal static string TitleOffsetTarget {
            get {
                return ResourceManager.GetString("TitleOffsetTarget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Photo.
        /// </summary>
        internal static string TitlePhoto {
            get {
                return ResourceManager.GetString("TitlePhoto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Registration Info.
        /// </summary>
        internal static string TitleRegCode {
            get {
                return ResourceManager.GetString("TitleRegCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reg. Key.
        /// </summary>
        internal static string TitleRegString {
            get {
                return ResourceManager.GetString("TitleRegString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Traverse Manager.
        /// </summary>
        internal static string TitleRoadManager {
            get {
                return ResourceManager.GetString("TitleRoadManager", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Station Settings.
        /// </summary>
        internal static string TitleSlopeSettings {
            get {
                return ResourceManager.GetString("TitleSlopeSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   分割 と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleStakeoutDivision {
            get {
                return ResourceManager.GetString("TitleStakeoutDivision", resourceCulture);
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
        
        /// <summary>
        ///   Looks up a localized string similar to Set Out Settings.
        /// </summary>
        internal static string TitleStakeoutSettings {
            get {
                return ResourceManager.GetString("TitleStakeoutSettings", resourceCulture);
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
        
        internal static string TitleSurveyAsBuilt {
            get {
                return ResourceManager.GetString("TitleSurveyAsBuilt", resourceCulture);
            }
        }
        
        internal static string TitleSurveyBasicMeasure {
            get {
                return ResourceManager.GetString("TitleSurveyBasicMeasure", resourceCulture);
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
        
        /// <summary>
        /// 「対回観測」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleSurveyTsuikai {
            get {
                return ResourceManager.GetString("TitleSurveyTsuikai", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Synchroization.
        /// </summary>
        internal static string TitleSynch {
            get {
                return ResourceManager.GetString("TitleSynch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Synchronization Settings.
        /// </summary>
        internal static string TitleSynchSettings {
            get {
                return ResourceManager.GetString("TitleSynchSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Branch Settings.
        /// </summary>
        internal static string TitleTsuikaiSettings {
            get {
                return ResourceManager.GetString("TitleTsuikaiSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XS Coordinate Settings.
        /// </summary>
        internal static string TitleXSecCoordSettings {
            get {
                return ResourceManager.GetString("TitleXSecCoordSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 2D XS.
        /// </summary>
        internal static string TitleXSectionPlaneMap {
            get {
                return ResourceManager.GetString("TitleXSectionPlaneMap", resourceCulture);
            }
        }
        
        internal static string Title_Cumulative {
            get {
                return ResourceManager.GetString("Title_Cumulative", resourceCulture);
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
        
        internal static string Title_Edit {
            get {
                return ResourceManager.GetString("Title_Edit", resourceCulture);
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
        
        internal static string Title_LineBPEP {
            get {
                return ResourceManager.GetString("Title_LineBPEP", resourceCulture);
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
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon TrackLight1 {
            get {
                object obj = ResourceManager.GetObject("TrackLight1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon TrackLight2 {
            get {
                object obj = ResourceManager.GetObject("TrackLight2", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static string Tsuikai {
            get {
                return ResourceManager.GetString("Tsuikai", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「追加観測」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TsuikaiNum {
            get {
                return ResourceManager.GetString("TsuikaiNum", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「1対回のみ追加」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TsuikaiNum1 {
            get {
                return ResourceManager.GetString("TsuikaiNum1", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「２対回のみ追加」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TsuikaiNum2 {
            get {
                return ResourceManager.GetString("TsuikaiNum2", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「３対回のみ追加」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TsuikaiNum3 {
            get {
                return ResourceManager.GetString("TsuikaiNum3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon TS_body {
            get {
                object obj = ResourceManager.GetObject("TS_body", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static string Tsuikai1 {
            get {
                return ResourceManager.GetString("Tsuikai1", resourceCulture);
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
        
        /// <summary>
        ///   Looks up a localized string similar to ---.
        /// </summary>
        internal static string Uncalculation {
            get {
                return ResourceManager.GetString("Uncalculation", resourceCulture);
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
        
        internal static string User1 {
            get {
                return ResourceManager.GetString("User1", resourceCulture);
            }
        }
        
        internal static string User2 {
            get {
                return ResourceManager.GetString("User2", resourceCulture);
            }
        }
        
        internal static string Veiew_CylinderMesTSC2 {
            get {
                return ResourceManager.GetString("Veiew_CylinderMesTSC2", resourceCulture);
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
        
        /// <summary>
        ///   System.Byte[] 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] VeryNear {
            get {
                object obj = ResourceManager.GetObject("VeryNear", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static string View_Abort {
            get {
                return ResourceManager.GetString("View_Abort", resourceCulture);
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
        
        internal static string View_ComboBox_NoPoint {
            get {
                return ResourceManager.GetString("View_ComboBox_NoPoint", resourceCulture);
            }
        }
        
        internal static string View_CumulativDist {
            get {
                return ResourceManager.GetString("View_CumulativDist", resourceCulture);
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
        
        internal static string View_DiffCLLength {
            get {
                return ResourceManager.GetString("View_DiffCLLength", resourceCulture);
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
        
        /// <summary>
        ///   View_DiffVD に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_DiffVD {
            get {
                return ResourceManager.GetString("View_DiffVD", resourceCulture);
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
        ///   View_Error_HA に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Error_HA {
            get {
                return ResourceManager.GetString("View_Error_HA", resourceCulture);
            }
        }
        
        internal static string View_Face2PointSelectF1Message {
            get {
                return ResourceManager.GetString("View_Face2PointSelectF1Message", resourceCulture);
            }
        }
        
        internal static string View_Face2PointSelectF2Title {
            get {
                return ResourceManager.GetString("View_Face2PointSelectF2Title", resourceCulture);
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
        
        internal static string View_Height {
            get {
                return ResourceManager.GetString("View_Height", resourceCulture);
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
        
        internal static string View_Measure {
            get {
                return ResourceManager.GetString("View_Measure", resourceCulture);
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
        
        internal static string View_OverRange {
            get {
                return ResourceManager.GetString("View_OverRange", resourceCulture);
            }
        }
        
        internal static string View_Plan {
            get {
                return ResourceManager.GetString("View_Plan", resourceCulture);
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
        
        internal static string View_PointPlan {
            get {
                return ResourceManager.GetString("View_PointPlan", resourceCulture);
            }
        }
        
        internal static string View_Record {
            get {
                return ResourceManager.GetString("View_Record", resourceCulture);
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
        
        internal static string View_Stop {
            get {
                return ResourceManager.GetString("View_Stop", resourceCulture);
            }
        }
        
        internal static string View_TitleHA {
            get {
                return ResourceManager.GetString("View_TitleHA", resourceCulture);
            }
        }
        
        internal static string View_TitleN {
            get {
                return ResourceManager.GetString("View_TitleN", resourceCulture);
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
        
        /// <summary>
        /// 「追加対回数」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string VTsuikaiNum {
            get {
                return ResourceManager.GetString("VTsuikaiNum", resourceCulture);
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
        
        internal static string WarMesNotPermitSelectControlJob {
            get {
                return ResourceManager.GetString("WarMesNotPermitSelectControlJob", resourceCulture);
            }
        }
        
        internal static string WarMesNotPermitSetControlOfSelectJob {
            get {
                return ResourceManager.GetString("WarMesNotPermitSetControlOfSelectJob", resourceCulture);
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
        
        internal static string WarMes_BPEP {
            get {
                return ResourceManager.GetString("WarMes_BPEP", resourceCulture);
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
        ///   Looks up a localized string similar to Please push the bluetooth button on TS.
        /// </summary>
        internal static string WarMes_BTSync {
            get {
                return ResourceManager.GetString("WarMes_BTSync", resourceCulture);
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
        
        internal static string WarMes_CannotCalcXSection {
            get {
                return ResourceManager.GetString("WarMes_CannotCalcXSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot calculate Cross section because banded road extension line..
        /// </summary>
        internal static string WarMes_CannotCalcXSectionBecauseOfBend {
            get {
                return ResourceManager.GetString("WarMes_CannotCalcXSectionBecauseOfBend", resourceCulture);
            }
        }
        
        internal static string WarMes_CanNOTImportSchemaVer4 {
            get {
                return ResourceManager.GetString("WarMes_CanNOTImportSchemaVer4", resourceCulture);
            }
        }
        
        internal static string WarMes_CannotUseHwOperation {
            get {
                return ResourceManager.GetString("WarMes_CannotUseHwOperation", resourceCulture);
            }
        }
        
        internal static string WarMes_CantCalcSlopeDistance {
            get {
                return ResourceManager.GetString("WarMes_CantCalcSlopeDistance", resourceCulture);
            }
        }
        
        internal static string WarMes_ChangeCurrentKubun {
            get {
                return ResourceManager.GetString("WarMes_ChangeCurrentKubun", resourceCulture);
            }
        }
        
        internal static string WarMes_CheckHACommand {
            get {
                return ResourceManager.GetString("WarMes_CheckHACommand", resourceCulture);
            }
        }
        
        internal static string WarMes_CodeSeletData {
            get {
                return ResourceManager.GetString("WarMes_CodeSeletData", resourceCulture);
            }
        }
        
        internal static string WarMes_CodeStringTooLong {
            get {
                return ResourceManager.GetString("WarMes_CodeStringTooLong", resourceCulture);
            }
        }
        
        internal static string WarMes_CommandInvlid {
            get {
                return ResourceManager.GetString("WarMes_CommandInvlid", resourceCulture);
            }
        }
        
        internal static string WarMes_ConfirmWriteDelayLong {
            get {
                return ResourceManager.GetString("WarMes_ConfirmWriteDelayLong", resourceCulture);
            }
        }
        
        internal static string WarMes_ConfirmWriteDelayShort {
            get {
                return ResourceManager.GetString("WarMes_ConfirmWriteDelayShort", resourceCulture);
            }
        }
        
        internal static string WarMes_CommProtcol {
            get {
                return ResourceManager.GetString("WarMes_CommProtcol", resourceCulture);
            }
        }
        
        internal static string WarMes_CoordOverRange {
            get {
                return ResourceManager.GetString("WarMes_CoordOverRange", resourceCulture);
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
        
        internal static string WarMes_DateImput {
            get {
                return ResourceManager.GetString("WarMes_DateImput", resourceCulture);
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
        
        internal static string WarMes_DeleteNextPoleData {
            get {
                return ResourceManager.GetString("WarMes_DeleteNextPoleData", resourceCulture);
            }
        }
        
        internal static string WarMes_DiffCLLength {
            get {
                return ResourceManager.GetString("WarMes_DiffCLLength", resourceCulture);
            }
        }
        
        internal static string WarMes_DifferCurrentAndControl {
            get {
                return ResourceManager.GetString("WarMes_DifferCurrentAndControl", resourceCulture);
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
        
        /// <summary>
        ///   WarMes_Dimention に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_Dimention {
            get {
                return ResourceManager.GetString("WarMes_Dimention", resourceCulture);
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
        
        internal static string WarMes_Error_DBUnexpected {
            get {
                return ResourceManager.GetString("WarMes_Error_DBUnexpected", resourceCulture);
            }
        }
        
        internal static string WarMes_ExceptionDesignData {
            get {
                return ResourceManager.GetString("WarMes_ExceptionDesignData", resourceCulture);
            }
        }
        
        internal static string WarMes_F2NoData {
            get {
                return ResourceManager.GetString("WarMes_F2NoData", resourceCulture);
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
        
        internal static string WarMes_FileSystem {
            get {
                return ResourceManager.GetString("WarMes_FileSystem", resourceCulture);
            }
        }
        
        internal static string WarMes_FileWriteFailed {
            get {
                return ResourceManager.GetString("WarMes_FileWriteFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is no transferring file in FTP server.
        /// </summary>
        internal static string WarMes_FTPNotExistFile {
            get {
                return ResourceManager.GetString("WarMes_FTPNotExistFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alignment data has a problem..
        /// </summary>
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
        
        internal static string WarMes_InputCenterHeight {
            get {
                return ResourceManager.GetString("WarMes_InputCenterHeight", resourceCulture);
            }
        }
        
        internal static string WarMes_InputCoordWhenControlPt {
            get {
                return ResourceManager.GetString("WarMes_InputCoordWhenControlPt", resourceCulture);
            }
        }
        
        internal static string WarMes_InputData {
            get {
                return ResourceManager.GetString("WarMes_InputData", resourceCulture);
            }
        }
        
        internal static string WarMes_InputFileName {
            get {
                return ResourceManager.GetString("WarMes_InputFileName", resourceCulture);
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
        
        internal static string WarMes_InputPointName {
            get {
                return ResourceManager.GetString("WarMes_InputPointName", resourceCulture);
            }
        }
        
        internal static string WarMes_InputRefXSection {
            get {
                return ResourceManager.GetString("WarMes_InputRefXSection", resourceCulture);
            }
        }
        
        internal static string WarMes_InstHeightMeasureFailed {
            get {
                return ResourceManager.GetString("WarMes_InstHeightMeasureFailed", resourceCulture);
            }
        }
        
        internal static string WarMes_InstSameName {
            get {
                return ResourceManager.GetString("WarMes_InstSameName", resourceCulture);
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
        
        internal static string WarMes_InvalidParam {
            get {
                return ResourceManager.GetString("WarMes_InvalidParam", resourceCulture);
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
        
        internal static string WarMes_InvalidTextCode {
            get {
                return ResourceManager.GetString("WarMes_InvalidTextCode", resourceCulture);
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
        ///   「通信に失敗しました。通信パートナーにログイン許可がありません。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_LoginFaile {
            get {
                return ResourceManager.GetString("WarMes_LoginFaile", resourceCulture);
            }
        }
        
        internal static string WarMes_LOOPInvlid {
            get {
                return ResourceManager.GetString("WarMes_LOOPInvlid", resourceCulture);
            }
        }
        
        internal static string WarMes_MeasurePoint {
            get {
                return ResourceManager.GetString("WarMes_MeasurePoint", resourceCulture);
            }
        }
        
        internal static string WarMes_MissingXmlItem {
            get {
                return ResourceManager.GetString("WarMes_MissingXmlItem", resourceCulture);
            }
        }
        
        internal static string WarMes_MsrItemVisible {
            get {
                return ResourceManager.GetString("WarMes_MsrItemVisible", resourceCulture);
            }
        }
        
        internal static string WarMes_NoCenterHeight {
            get {
                return ResourceManager.GetString("WarMes_NoCenterHeight", resourceCulture);
            }
        }
        
        internal static string WarMes_NoChangeBM {
            get {
                return ResourceManager.GetString("WarMes_NoChangeBM", resourceCulture);
            }
        }
        
        internal static string WarMes_NoChangeControl {
            get {
                return ResourceManager.GetString("WarMes_NoChangeControl", resourceCulture);
            }
        }
        
        internal static string WarMes_NoData {
            get {
                return ResourceManager.GetString("WarMes_NoData", resourceCulture);
            }
        }
        
        internal static string WarMes_NoDataOnDB {
            get {
                return ResourceManager.GetString("WarMes_NoDataOnDB", resourceCulture);
            }
        }
        
        internal static string WarMes_NoDeleteTarget12 {
            get {
                return ResourceManager.GetString("WarMes_NoDeleteTarget12", resourceCulture);
            }
        }
        
        internal static string WarMes_NoMeasureData {
            get {
                return ResourceManager.GetString("WarMes_NoMeasureData", resourceCulture);
            }
        }
        
        internal static string WarMes_NoMoreCreateData {
            get {
                return ResourceManager.GetString("WarMes_NoMoreCreateData", resourceCulture);
            }
        }
        
        internal static string WarMes_NoMoreData {
            get {
                return ResourceManager.GetString("WarMes_NoMoreData", resourceCulture);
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
        
        internal static string WarMes_NoRecordCoord {
            get {
                return ResourceManager.GetString("WarMes_NoRecordCoord", resourceCulture);
            }
        }
        
        internal static string WarMes_NoRecordNoHeight {
            get {
                return ResourceManager.GetString("WarMes_NoRecordNoHeight", resourceCulture);
            }
        }
        
        internal static string WarMes_NoRecordOnleyHeight {
            get {
                return ResourceManager.GetString("WarMes_NoRecordOnleyHeight", resourceCulture);
            }
        }
        
        internal static string WarMes_NoSelectPoint {
            get {
                return ResourceManager.GetString("WarMes_NoSelectPoint", resourceCulture);
            }
        }
        
        internal static string WarMes_NoSelectUsingTarget {
            get {
                return ResourceManager.GetString("WarMes_NoSelectUsingTarget", resourceCulture);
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
        ///   WarMes_NotCalc に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NotCalc {
            get {
                return ResourceManager.GetString("WarMes_NotCalc", resourceCulture);
            }
        }
        
        internal static string WarMes_NotCodeListFormat {
            get {
                return ResourceManager.GetString("WarMes_NotCodeListFormat", resourceCulture);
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
        
        /// <summary>
        ///   WarNotHgtDataStation に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NotHgtDataStation {
            get {
                return ResourceManager.GetString("WarMes_NotHgtDataStation", resourceCulture);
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
        ///   WarMes_NotJPGrade に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NotJPGrade {
            get {
                return ResourceManager.GetString("WarMes_NotJPGrade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Format of MyMenu File is invalid..
        /// </summary>
        internal static string WarMes_NotMyMenuFormat {
            get {
                return ResourceManager.GetString("WarMes_NotMyMenuFormat", resourceCulture);
            }
        }
        
        internal static string WarMes_NotRefPoint {
            get {
                return ResourceManager.GetString("WarMes_NotRefPoint", resourceCulture);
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
        ///   「通信パートナーは同盟機能をサポートしていないので競合は発生しません。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NotUseNetwork {
            get {
                return ResourceManager.GetString("WarMes_NotUseNetwork", resourceCulture);
            }
        }
        
        internal static string WarMes_NoUseCommPort {
            get {
                return ResourceManager.GetString("WarMes_NoUseCommPort", resourceCulture);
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
        
        internal static string WarMes_OrverRap {
            get {
                return ResourceManager.GetString("WarMes_OrverRap", resourceCulture);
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
        
        internal static string WarMes_OverSubPitch {
            get {
                return ResourceManager.GetString("WarMes_OverSubPitch", resourceCulture);
            }
        }
        
        internal static string WarMes_ParameterInvlid {
            get {
                return ResourceManager.GetString("WarMes_ParameterInvlid", resourceCulture);
            }
        }
        
        internal static string WarMes_Penta2_ChangeAngle0 {
            get {
                return ResourceManager.GetString("WarMes_Penta2_ChangeAngle0", resourceCulture);
            }
        }
        
        internal static string WarMes_Penta2_ChangeResectionPrm {
            get {
                return ResourceManager.GetString("WarMes_Penta2_ChangeResectionPrm", resourceCulture);
            }
        }
        
        internal static string WarMes_Penta2_NouseSendHA {
            get {
                return ResourceManager.GetString("WarMes_Penta2_NouseSendHA", resourceCulture);
            }
        }
        
        internal static string WarMes_Penta2_SendHAOFF {
            get {
                return ResourceManager.GetString("WarMes_Penta2_SendHAOFF", resourceCulture);
            }
        }
        
        internal static string WarMes_Penta2ChangeBoth {
            get {
                return ResourceManager.GetString("WarMes_Penta2ChangeBoth", resourceCulture);
            }
        }
        
        internal static string WarMes_Penta2SetHA0 {
            get {
                return ResourceManager.GetString("WarMes_Penta2SetHA0", resourceCulture);
            }
        }
        
        internal static string WarMes_QualityInspection {
            get {
                return ResourceManager.GetString("WarMes_QualityInspection", resourceCulture);
            }
        }
        
        internal static string WarMes_RealTimeF1Face1 {
            get {
                return ResourceManager.GetString("WarMes_RealTimeF1Face1", resourceCulture);
            }
        }
        
        internal static string WarMes_RealTimeF1Face2 {
            get {
                return ResourceManager.GetString("WarMes_RealTimeF1Face2", resourceCulture);
            }
        }
        
        internal static string WarMes_RealTimeF2Face1 {
            get {
                return ResourceManager.GetString("WarMes_RealTimeF2Face1", resourceCulture);
            }
        }
        
        internal static string WarMes_RealTimeF2Face2 {
            get {
                return ResourceManager.GetString("WarMes_RealTimeF2Face2", resourceCulture);
            }
        }
        
        internal static string WarMes_RealTimeTsuikaiF1 {
            get {
                return ResourceManager.GetString("WarMes_RealTimeTsuikaiF1", resourceCulture);
            }
        }
        
        internal static string WarMes_RecordSameName {
            get {
                return ResourceManager.GetString("WarMes_RecordSameName", resourceCulture);
            }
        }
        
        internal static string WarMes_RecordSameName_Face2 {
            get {
                return ResourceManager.GetString("WarMes_RecordSameName_Face2", resourceCulture);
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
        
        internal static string WarMes_SameInstCoord {
            get {
                return ResourceManager.GetString("WarMes_SameInstCoord", resourceCulture);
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
        
        internal static string WarMes_SamePointsNameExit {
            get {
                return ResourceManager.GetString("WarMes_SamePointsNameExit", resourceCulture);
            }
        }
        
        internal static string WarMes_ScaleCorrFailCalc {
            get {
                return ResourceManager.GetString("WarMes_ScaleCorrFailCalc", resourceCulture);
            }
        }
        
        internal static string WarMes_ScaleCorrOverRange {
            get {
                return ResourceManager.GetString("WarMes_ScaleCorrOverRange", resourceCulture);
            }
        }
        
        internal static string WarMes_ScriptFileReadFail {
            get {
                return ResourceManager.GetString("WarMes_ScriptFileReadFail", resourceCulture);
            }
        }
        
        internal static string WarMes_SDCardMemoryNotInsert {
            get {
                return ResourceManager.GetString("WarMes_SDCardMemoryNotInsert", resourceCulture);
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
        
        internal static string WarMes_SelectCheckXSection {
            get {
                return ResourceManager.GetString("WarMes_SelectCheckXSection", resourceCulture);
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
        
        internal static string WarMes_SelectListData {
            get {
                return ResourceManager.GetString("WarMes_SelectListData", resourceCulture);
            }
        }
        
        internal static string WarMes_SelectMeasurePoint {
            get {
                return ResourceManager.GetString("WarMes_SelectMeasurePoint", resourceCulture);
            }
        }
        
        internal static string WarMes_SelectPoint {
            get {
                return ResourceManager.GetString("WarMes_SelectPoint", resourceCulture);
            }
        }
        
        internal static string WarMes_SelectReferencePoint {
            get {
                return ResourceManager.GetString("WarMes_SelectReferencePoint", resourceCulture);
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
        
        internal static string WarMes_SerialExport {
            get {
                return ResourceManager.GetString("WarMes_SerialExport", resourceCulture);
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
        
        internal static string WarMes_StationInvalid {
            get {
                return ResourceManager.GetString("WarMes_StationInvalid", resourceCulture);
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
        
        internal static string WarMes_StationSetupF1F2 {
            get {
                return ResourceManager.GetString("WarMes_StationSetupF1F2", resourceCulture);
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
        
        internal static string WarMes_TargetChange {
            get {
                return ResourceManager.GetString("WarMes_TargetChange", resourceCulture);
            }
        }
        
        internal static string WarMes_TiltOver {
            get {
                return ResourceManager.GetString("WarMes_TiltOver", resourceCulture);
            }
        }
        
        internal static string WarMes_TimeWrong {
            get {
                return ResourceManager.GetString("WarMes_TimeWrong", resourceCulture);
            }
        }
        
        internal static string WarMes_TriangleIsNotFull {
            get {
                return ResourceManager.GetString("WarMes_TriangleIsNotFull", resourceCulture);
            }
        }
        
        internal static string WarMes_TSC2BatteryEmpty {
            get {
                return ResourceManager.GetString("WarMes_TSC2BatteryEmpty", resourceCulture);
            }
        }
        
        internal static string WarMes_TSC2BatteryLow {
            get {
                return ResourceManager.GetString("WarMes_TSC2BatteryLow", resourceCulture);
            }
        }
        
        internal static string WarMes_TSC2ConnectionErrorCable {
            get {
                return ResourceManager.GetString("WarMes_TSC2ConnectionErrorCable", resourceCulture);
            }
        }
        
        internal static string WarMes_TSC2ConnectionErrorMount {
            get {
                return ResourceManager.GetString("WarMes_TSC2ConnectionErrorMount", resourceCulture);
            }
        }
        
        internal static string WarMes_TSC2ConnectionErrorRadio {
            get {
                return ResourceManager.GetString("WarMes_TSC2ConnectionErrorRadio", resourceCulture);
            }
        }
        
        internal static string WarMes_TSC2ConnectLost {
            get {
                return ResourceManager.GetString("WarMes_TSC2ConnectLost", resourceCulture);
            }
        }
        
        internal static string WarMes_TSC2DisconnectCable {
            get {
                return ResourceManager.GetString("WarMes_TSC2DisconnectCable", resourceCulture);
            }
        }
        
        internal static string WarMes_TSC2NoSupportType {
            get {
                return ResourceManager.GetString("WarMes_TSC2NoSupportType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0}.
        ///
        /// Not Changed.
        ///.
        /// </summary>
        internal static string WarMes_TSC2RotateFailed {
            get {
                return ResourceManager.GetString("WarMes_TSC2RotateFailed", resourceCulture);
            }
        }
        
        internal static string WarMes_TSC2SearchFailed {
            get {
                return ResourceManager.GetString("WarMes_TSC2SearchFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select the center position from the total station..
        /// </summary>
        internal static string WarMes_TSC2SelectCoord {
            get {
                return ResourceManager.GetString("WarMes_TSC2SelectCoord", resourceCulture);
            }
        }
        
        internal static string WarMes_TSC2Type_AutoLock {
            get {
                return ResourceManager.GetString("WarMes_TSC2Type_AutoLock", resourceCulture);
            }
        }
        
        internal static string WarMes_TSC2Type_LaserPointer {
            get {
                return ResourceManager.GetString("WarMes_TSC2Type_LaserPointer", resourceCulture);
            }
        }
        
        internal static string WarMes_TSC2Type_Search {
            get {
                return ResourceManager.GetString("WarMes_TSC2Type_Search", resourceCulture);
            }
        }
        
        internal static string WarMes_TSC2Type_TrackLight {
            get {
                return ResourceManager.GetString("WarMes_TSC2Type_TrackLight", resourceCulture);
            }
        }
        
        internal static string WarMes_USBMemoryNotInsert {
            get {
                return ResourceManager.GetString("WarMes_USBMemoryNotInsert", resourceCulture);
            }
        }
        
        internal static string WarMes_UseHA0Command {
            get {
                return ResourceManager.GetString("WarMes_UseHA0Command", resourceCulture);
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
        
        internal static string WarMes_Va0isAvairable {
            get {
                return ResourceManager.GetString("WarMes_Va0isAvairable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot calculate Cross section.
        ///You do that measure again, there is a possibility it will become normal..
        /// </summary>
        internal static string WarningCannotCalcXSection {
            get {
                return ResourceManager.GetString("WarningCannotCalcXSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No value in the add dist..
        /// </summary>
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
        
        /// <summary>
        ///   Looks up a localized string similar to No value in the detailed stakeout..
        /// </summary>
        internal static string WarningNoDistance {
            get {
                return ResourceManager.GetString("WarningNoDistance", resourceCulture);
            }
        }
        
        internal static string WarningNoEndXSection {
            get {
                return ResourceManager.GetString("WarningNoEndXSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No value in the target no..
        /// </summary>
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
        
        /// <summary>
        ///   Looks up a localized string similar to No setteing value at this time. Perform Set up, and it is registered..
        /// </summary>
        internal static string WarningNoStationSetup {
            get {
                return ResourceManager.GetString("WarningNoStationSetup", resourceCulture);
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
        
        /// <summary>
        ///   Looks up a localized string similar to Please select the center line of road.
        ///  is covered to that with &quot;Specification&quot; - &quot;Design Data Management&quot; - &quot;Enter Add Distance&quot;..
        /// </summary>
        internal static string WarningNotSelect {
            get {
                return ResourceManager.GetString("WarningNotSelect", resourceCulture);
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
        
        /// <summary>
        ///   Looks up a localized string similar to Alignment data and Cross section data don&apos;t match..
        /// </summary>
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
        
        internal static string WrnMsg_CannotChangeEdmFromOff {
            get {
                return ResourceManager.GetString("WrnMsg_CannotChangeEdmFromOff", resourceCulture);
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
        
        internal static string XSectionLabelCLHeight {
            get {
                return ResourceManager.GetString("XSectionLabelCLHeight", resourceCulture);
            }
        }
        
        internal static string XSectionLabelCLLength {
            get {
                return ResourceManager.GetString("XSectionLabelCLLength", resourceCulture);
            }
        }
        
        internal static string XSectionLabelElevation {
            get {
                return ResourceManager.GetString("XSectionLabelElevation", resourceCulture);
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
        
        internal static string XSectionLabelWidth {
            get {
                return ResourceManager.GetString("XSectionLabelWidth", resourceCulture);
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
        
        internal static string XSectionTitle {
            get {
                return ResourceManager.GetString("XSectionTitle", resourceCulture);
            }
        }
        
        internal static string XSectTypeName {
            get {
                return ResourceManager.GetString("XSectTypeName", resourceCulture);
            }
        }
    }
}
