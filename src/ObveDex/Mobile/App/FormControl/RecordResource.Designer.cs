namespace ObveDex.Mobile.App.FormControl {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder のクラスが ResGen
    // または Visual Studio のようなツールを使用して生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class RecordResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RecordResource() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ObveDex.Mobile.App.FormControl.RecordResource", typeof(RecordResource).Assembly);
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
        ///   Braket_AngleLeft に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string Braket_AngleLeft {
            get {
                return ResourceManager.GetString("Braket_AngleLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Braket_AngleRight に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string Braket_AngleRight {
            get {
                return ResourceManager.GetString("Braket_AngleRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Braket_CurveLeft に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string Braket_CurveLeft {
            get {
                return ResourceManager.GetString("Braket_CurveLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Braket_CurveRight に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string Braket_CurveRight {
            get {
                return ResourceManager.GetString("Braket_CurveRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Braket_Left に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string Braket_Left {
            get {
                return ResourceManager.GetString("Braket_Left", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Braket_Right に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string Braket_Right {
            get {
                return ResourceManager.GetString("Braket_Right", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CtlItems_Other に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string CtlItems_Other {
            get {
                return ResourceManager.GetString("CtlItems_Other", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cumulative に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string Cumulative {
            get {
                return ResourceManager.GetString("Cumulative", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DekigataValue_DateFormat に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string DekigataValue_DateFormat {
            get {
                return ResourceManager.GetString("DekigataValue_DateFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DekigataValue_DiffCLLength に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string DekigataValue_DiffCLLength {
            get {
                return ResourceManager.GetString("DekigataValue_DiffCLLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DekigataValue_DiffHeight に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string DekigataValue_DiffHeight {
            get {
                return ResourceManager.GetString("DekigataValue_DiffHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DekigataValue_DiffXSection に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string DekigataValue_DiffXSection {
            get {
                return ResourceManager.GetString("DekigataValue_DiffXSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DekigataValue_Note に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string DekigataValue_Note {
            get {
                return ResourceManager.GetString("DekigataValue_Note", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DekigataValue_Time に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string DekigataValue_Time {
            get {
                return ResourceManager.GetString("DekigataValue_Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DekigataValue_TimeFormat に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string DekigataValue_TimeFormat {
            get {
                return ResourceManager.GetString("DekigataValue_TimeFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DekigataValue_TimeStamp に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string DekigataValue_TimeStamp {
            get {
                return ResourceManager.GetString("DekigataValue_TimeStamp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DekigataValue_While に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string DekigataValue_While {
            get {
                return ResourceManager.GetString("DekigataValue_While", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DekigataView_Back に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string DekigataView_Back {
            get {
                return ResourceManager.GetString("DekigataView_Back", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DekigataView_Deep に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string DekigataView_Deep {
            get {
                return ResourceManager.GetString("DekigataView_Deep", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DekigataView_Front に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string DekigataView_Front {
            get {
                return ResourceManager.GetString("DekigataView_Front", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DekigataView_Height に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string DekigataView_Height {
            get {
                return ResourceManager.GetString("DekigataView_Height", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DekigataView_Left に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string DekigataView_Left {
            get {
                return ResourceManager.GetString("DekigataView_Left", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DekigataView_Long に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string DekigataView_Long {
            get {
                return ResourceManager.GetString("DekigataView_Long", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DekigataView_Low に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string DekigataView_Low {
            get {
                return ResourceManager.GetString("DekigataView_Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DekigataView_Narrow に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string DekigataView_Narrow {
            get {
                return ResourceManager.GetString("DekigataView_Narrow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DekigataView_Right に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string DekigataView_Right {
            get {
                return ResourceManager.GetString("DekigataView_Right", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DekigataView_Shallow に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string DekigataView_Shallow {
            get {
                return ResourceManager.GetString("DekigataView_Shallow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DekigataView_Short に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string DekigataView_Short {
            get {
                return ResourceManager.GetString("DekigataView_Short", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DekigataView_Thick に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string DekigataView_Thick {
            get {
                return ResourceManager.GetString("DekigataView_Thick", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DekigataView_Thin に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string DekigataView_Thin {
            get {
                return ResourceManager.GetString("DekigataView_Thin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DekigataView_Wide に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string DekigataView_Wide {
            get {
                return ResourceManager.GetString("DekigataView_Wide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ErrMes_NotStart に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMes_NotStart {
            get {
                return ResourceManager.GetString("ErrMes_NotStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Height_HS に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string Height_HS {
            get {
                return ResourceManager.GetString("Height_HS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Height_HT に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string Height_HT {
            get {
                return ResourceManager.GetString("Height_HT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label_Cnf に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string Label_Cnf {
            get {
                return ResourceManager.GetString("Label_Cnf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label_Ref に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string Label_Ref {
            get {
                return ResourceManager.GetString("Label_Ref", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label_XSectionHeight に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string Label_XSectionHeight {
            get {
                return ResourceManager.GetString("Label_XSectionHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label_XSectionLength に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string Label_XSectionLength {
            get {
                return ResourceManager.GetString("Label_XSectionLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label_XSectionSlope に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string Label_XSectionSlope {
            get {
                return ResourceManager.GetString("Label_XSectionSlope", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label_XSectionSlopeRatio に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string Label_XSectionSlopeRatio {
            get {
                return ResourceManager.GetString("Label_XSectionSlopeRatio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label_XSectionWidth に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string Label_XSectionWidth {
            get {
                return ResourceManager.GetString("Label_XSectionWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LabelShowThickness に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string LabelShowThickness {
            get {
                return ResourceManager.GetString("LabelShowThickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LabelShowXSection に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string LabelShowXSection {
            get {
                return ResourceManager.GetString("LabelShowXSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_Area に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_Area {
            get {
                return ResourceManager.GetString("List_Area", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_CLDiffHeight に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_CLDiffHeight {
            get {
                return ResourceManager.GetString("List_CLDiffHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_CLLength に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_CLLength {
            get {
                return ResourceManager.GetString("List_CLLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_CLLengthValue に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_CLLengthValue {
            get {
                return ResourceManager.GetString("List_CLLengthValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_Code に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_Code {
            get {
                return ResourceManager.GetString("List_Code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_Column に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_Column {
            get {
                return ResourceManager.GetString("List_Column", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_ConfpntHeight に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_ConfpntHeight {
            get {
                return ResourceManager.GetString("List_ConfpntHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_CoordMeasure に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_CoordMeasure {
            get {
                return ResourceManager.GetString("List_CoordMeasure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_CoordPlan に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_CoordPlan {
            get {
                return ResourceManager.GetString("List_CoordPlan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_CoordRecord に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_CoordRecord {
            get {
                return ResourceManager.GetString("List_CoordRecord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_CumulativeDist に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_CumulativeDist {
            get {
                return ResourceManager.GetString("List_CumulativeDist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_Data に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_Data {
            get {
                return ResourceManager.GetString("List_Data", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_Date に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_Date {
            get {
                return ResourceManager.GetString("List_Date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_Depth に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_Depth {
            get {
                return ResourceManager.GetString("List_Depth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_DiffCLLength に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_DiffCLLength {
            get {
                return ResourceManager.GetString("List_DiffCLLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_DiffCumulativeDist に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_DiffCumulativeDist {
            get {
                return ResourceManager.GetString("List_DiffCumulativeDist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_DiffDepth に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_DiffDepth {
            get {
                return ResourceManager.GetString("List_DiffDepth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_DiffHD に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_DiffHD {
            get {
                return ResourceManager.GetString("List_DiffHD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_DiffHeight に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_DiffHeight {
            get {
                return ResourceManager.GetString("List_DiffHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_DiffLength に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_DiffLength {
            get {
                return ResourceManager.GetString("List_DiffLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_DiffThickness に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_DiffThickness {
            get {
                return ResourceManager.GetString("List_DiffThickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_DiffWidth に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_DiffWidth {
            get {
                return ResourceManager.GetString("List_DiffWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_Height に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_Height {
            get {
                return ResourceManager.GetString("List_Height", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_Length に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_Length {
            get {
                return ResourceManager.GetString("List_Length", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_Measure に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_Measure {
            get {
                return ResourceManager.GetString("List_Measure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_MeasureData に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_MeasureData {
            get {
                return ResourceManager.GetString("List_MeasureData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_MeasureDepth に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_MeasureDepth {
            get {
                return ResourceManager.GetString("List_MeasureDepth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_MeasureInspect に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_MeasureInspect {
            get {
                return ResourceManager.GetString("List_MeasureInspect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_MeasureSlope に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_MeasureSlope {
            get {
                return ResourceManager.GetString("List_MeasureSlope", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_MeasureWidth に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_MeasureWidth {
            get {
                return ResourceManager.GetString("List_MeasureWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_Plan に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_Plan {
            get {
                return ResourceManager.GetString("List_Plan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_Record に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_Record {
            get {
                return ResourceManager.GetString("List_Record", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_Results に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_Results {
            get {
                return ResourceManager.GetString("List_Results", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_Slope に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_Slope {
            get {
                return ResourceManager.GetString("List_Slope", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_Thickness に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_Thickness {
            get {
                return ResourceManager.GetString("List_Thickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_UserpntHeight に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_UserpntHeight {
            get {
                return ResourceManager.GetString("List_UserpntHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_Width に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_Width {
            get {
                return ResourceManager.GetString("List_Width", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_XSectArea に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_XSectArea {
            get {
                return ResourceManager.GetString("List_XSectArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List_XSection に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string List_XSection {
            get {
                return ResourceManager.GetString("List_XSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Listview_CtlPointMeasureCompleted に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string Listview_CtlPointMeasureCompleted {
            get {
                return ResourceManager.GetString("Listview_CtlPointMeasureCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Listview_CtlPointMeasureNotCompleted に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string Listview_CtlPointMeasureNotCompleted {
            get {
                return ResourceManager.GetString("Listview_CtlPointMeasureNotCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Listview_MeasureCompleted に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string Listview_MeasureCompleted {
            get {
                return ResourceManager.GetString("Listview_MeasureCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Listview_MeasureNotCompleted に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string Listview_MeasureNotCompleted {
            get {
                return ResourceManager.GetString("Listview_MeasureNotCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Listview_ObsPointMeasureCompleted に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string Listview_ObsPointMeasureCompleted {
            get {
                return ResourceManager.GetString("Listview_ObsPointMeasureCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Listview_ObsPointMeasureNotCompleted に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string Listview_ObsPointMeasureNotCompleted {
            get {
                return ResourceManager.GetString("Listview_ObsPointMeasureNotCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Point_Name に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string Point_Name {
            get {
                return ResourceManager.GetString("Point_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Title_Control に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string Title_Control {
            get {
                return ResourceManager.GetString("Title_Control", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Title_Detail に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string Title_Detail {
            get {
                return ResourceManager.GetString("Title_Detail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Title_RecordCheck に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string Title_RecordCheck {
            get {
                return ResourceManager.GetString("Title_RecordCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Title_UserXSection に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string Title_UserXSection {
            get {
                return ResourceManager.GetString("Title_UserXSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_Areas2D に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Areas2D {
            get {
                return ResourceManager.GetString("View_Areas2D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_Areas3D に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Areas3D {
            get {
                return ResourceManager.GetString("View_Areas3D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_DiffLength に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_DiffLength {
            get {
                return ResourceManager.GetString("View_DiffLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_DiffPlan に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_DiffPlan {
            get {
                return ResourceManager.GetString("View_DiffPlan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_DiffRecord に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_DiffRecord {
            get {
                return ResourceManager.GetString("View_DiffRecord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   View_Square に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Square {
            get {
                return ResourceManager.GetString("View_Square", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarMes_InputCode に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_InputCode {
            get {
                return ResourceManager.GetString("WarMes_InputCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarMes_InputName に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_InputName {
            get {
                return ResourceManager.GetString("WarMes_InputName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarMes_NoCalcIntersect に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NoCalcIntersect {
            get {
                return ResourceManager.GetString("WarMes_NoCalcIntersect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarMes_NonTaikakuCalc に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NonTaikakuCalc {
            get {
                return ResourceManager.GetString("WarMes_NonTaikakuCalc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarMes_NotCoordData に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NotCoordData {
            get {
                return ResourceManager.GetString("WarMes_NotCoordData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarMes_SameName に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SameName {
            get {
                return ResourceManager.GetString("WarMes_SameName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WarMes_SelectPoint に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SelectPoint {
            get {
                return ResourceManager.GetString("WarMes_SelectPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   XSectionName に類似して型指定されたローカライズされた文字列を検索します。
        /// </summary>
        internal static string XSectionName {
            get {
                return ResourceManager.GetString("XSectionName", resourceCulture);
            }
        }
    }
}
