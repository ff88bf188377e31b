namespace ObveDex.Mobile.DataExchange.Properties
{
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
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
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ObveDex.Mobile.DataExchange.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースに対
        ///   する現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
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
        ///   (*00*)(*01*)の文字列をローカライズします。
        /// </summary>
        internal static string Blank {
            get {
                return ResourceManager.GetString("Blank", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*07*)の文字列をローカライズします。
        /// </summary>
        internal static string Caption_Confirmation {
            get {
                return ResourceManager.GetString("Caption_Confirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*00*)の文字列をローカライズします。
        /// </summary>
        internal static string CENTER_LINE {
            get {
                return ResourceManager.GetString("CENTER_LINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*00*)(*01*)の文字列をローカライズします。
        /// </summary>
        internal static string CLOTHOID {
            get {
                return ResourceManager.GetString("CLOTHOID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*41*)(*42*)の文字列をローカライズします。
        /// </summary>
        internal static string CoordinateELabel {
            get {
                return ResourceManager.GetString("CoordinateELabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*45*)(*46*)の文字列をローカライズします。
        /// </summary>
        internal static string CoordinateNLanel {
            get {
                return ResourceManager.GetString("CoordinateNLanel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*35*)(*36*)の文字列をローカライズします。
        /// </summary>
        internal static string CoordinateXLabel {
            get {
                return ResourceManager.GetString("CoordinateXLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*37*)(*38*)の文字列をローカライズします。
        /// </summary>
        internal static string CoordinateYLabel {
            get {
                return ResourceManager.GetString("CoordinateYLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*39*)(*40*)の文字列をローカライズします。
        /// </summary>
        internal static string CoordinateZLabel {
            get {
                return ResourceManager.GetString("CoordinateZLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*00*)(*01*)の文字列をローカライズします。
        /// </summary>
        internal static string CURVE {
            get {
                return ResourceManager.GetString("CURVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*A0*)の文字列をローカライズします。
        /// </summary>
        internal static string ElementNameClothoid {
            get {
                return ResourceManager.GetString("ElementNameClothoid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*A1*)の文字列をローカライズします。
        /// </summary>
        internal static string ElementNameCurve {
            get {
                return ResourceManager.GetString("ElementNameCurve", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*A2*)の文字列をローカライズします。
        /// </summary>
        internal static string ElementNameLine {
            get {
                return ResourceManager.GetString("ElementNameLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*05*)の文字列をローカライズします。
        /// </summary>
        internal static string ErrMsg_CodeLengthOver {
            get {
                return ResourceManager.GetString("ErrMsg_CodeLengthOver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*00*)の文字列をローカライズします。
        /// </summary>
        internal static string ErrMsg_ExportFaild {
            get {
                return ResourceManager.GetString("ErrMsg_ExportFaild", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*02*)の文字列をローカライズします。
        /// </summary>
        internal static string ErrMsg_ExportNoData {
            get {
                return ResourceManager.GetString("ErrMsg_ExportNoData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*00*)の文字列をローカライズします。
        /// </summary>
        internal static string ErrMsg_Format {
            get {
                return ResourceManager.GetString("ErrMsg_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*01*)の文字列をローカライズします。
        /// </summary>
        internal static string ErrMsg_ImportFaild {
            get {
                return ResourceManager.GetString("ErrMsg_ImportFaild", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*03*)の文字列をローカライズします。
        /// </summary>
        internal static string ErrMsg_ImportNoData {
            get {
                return ResourceManager.GetString("ErrMsg_ImportNoData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*04*)の文字列をローカライズします。
        /// </summary>
        internal static string ErrMsg_IPNotFound {
            get {
                return ResourceManager.GetString("ErrMsg_IPNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*06*)の文字列をローカライズします。
        /// </summary>
        internal static string ErrMsg_PTNameLengthOver {
            get {
                return ResourceManager.GetString("ErrMsg_PTNameLengthOver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*08*)の文字列をローカライズします。
        /// </summary>
        internal static string ErrMsg_RoadDataExist {
            get {
                return ResourceManager.GetString("ErrMsg_RoadDataExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*09*)の文字列をローカライズします。
        /// </summary>
        internal static string ErrMsg_SerialExportCommection {
            get {
                return ResourceManager.GetString("ErrMsg_SerialExportCommection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*0A*)の文字列をローカライズします。
        /// </summary>
        internal static string ErrMsg_SerialExportTimeout {
            get {
                return ResourceManager.GetString("ErrMsg_SerialExportTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*0B*)の文字列をローカライズします。
        /// </summary>
        internal static string ErrMsg_SerialImportCommection {
            get {
                return ResourceManager.GetString("ErrMsg_SerialImportCommection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*0C*)の文字列をローカライズします。
        /// </summary>
        internal static string ErrMsg_SerialImportTimeout {
            get {
                return ResourceManager.GetString("ErrMsg_SerialImportTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*11*)の文字列をローカライズします。
        /// </summary>
        internal static string ErrMsgFmt_Format {
            get {
                return ResourceManager.GetString("ErrMsgFmt_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*10*)の文字列をローカライズします。
        /// </summary>
        internal static string ErrMsgFmt_RangeOver {
            get {
                return ResourceManager.GetString("ErrMsgFmt_RangeOver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*00*)の文字列をローカライズします。
        /// </summary>
        internal static string ErrMsgRxl_crosssectionInterpolationMethod {
            get {
                return ResourceManager.GetString("ErrMsgRxl_crosssectionInterpolationMethod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*01*)の文字列をローカライズします。
        /// </summary>
        internal static string ErrMsgRxl_Spiraltype {
            get {
                return ResourceManager.GetString("ErrMsgRxl_Spiraltype", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*02*)の文字列をローカライズします。
        /// </summary>
        internal static string ErrMsgRxl_VerticalType {
            get {
                return ResourceManager.GetString("ErrMsgRxl_VerticalType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*00*)(*01*)の文字列をローカライズします。
        /// </summary>
        internal static string FCode {
            get {
                return ResourceManager.GetString("FCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*00*)の文字列をローカライズします。
        /// </summary>
        internal static string IP_LINE {
            get {
                return ResourceManager.GetString("IP_LINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*00*)(*01*)の文字列をローカライズします。
        /// </summary>
        internal static string LINE {
            get {
                return ResourceManager.GetString("LINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*00*)の文字列をローカライズします。
        /// </summary>
        internal static string MAIN_LINE {
            get {
                return ResourceManager.GetString("MAIN_LINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*12*)の文字列をローカライズします。
        /// </summary>
        internal static string MessageCheckEggShaped {
            get {
                return ResourceManager.GetString("MessageCheckEggShaped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*11*)の文字列をローカライズします。
        /// </summary>
        internal static string Msg_CoordinateExist {
            get {
                return ResourceManager.GetString("Msg_CoordinateExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*09*)の文字列をローカライズします。
        /// </summary>
        internal static string Msg_Export {
            get {
                return ResourceManager.GetString("Msg_Export", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*10*)の文字列をローカライズします。
        /// </summary>
        internal static string Msg_ExportCreateData {
            get {
                return ResourceManager.GetString("Msg_ExportCreateData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*0A*)の文字列をローカライズします。
        /// </summary>
        internal static string Msg_Import {
            get {
                return ResourceManager.GetString("Msg_Import", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*0B*)の文字列をローカライズします。
        /// </summary>
        internal static string Msg_ImportToDB {
            get {
                return ResourceManager.GetString("Msg_ImportToDB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*0E*)の文字列をローカライズします。
        /// </summary>
        internal static string MsgConfirm {
            get {
                return ResourceManager.GetString("MsgConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*0C*)(*0D*)の文字列をローカライズします。
        /// </summary>
        internal static string MsgConfirmOverWriteCheckAll {
            get {
                return ResourceManager.GetString("MsgConfirmOverWriteCheckAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*01*)の文字列をローカライズします。
        /// </summary>
        internal static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*0F*)の文字列をローカライズします。
        /// </summary>
        internal static string Note {
            get {
                return ResourceManager.GetString("Note", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*00*)の文字列をローカライズします。
        /// </summary>
        internal static string PointName {
            get {
                return ResourceManager.GetString("PointName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*50*)の文字列をローカライズします。
        /// </summary>
        internal static string WIDTH_PALING_LINE_LEFT {
            get {
                return ResourceManager.GetString("WIDTH_PALING_LINE_LEFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (*51*)の文字列をローカライズします。
        /// </summary>
        internal static string WIDTH_PALING_LINE_RIGHT {
            get {
                return ResourceManager.GetString("WIDTH_PALING_LINE_RIGHT", resourceCulture);
            }
        }
    }
}
