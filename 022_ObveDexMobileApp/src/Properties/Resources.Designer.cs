#pragma warning disable 1591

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
        
        internal static string Button_StationSetup {
            get {
                return ResourceManager.GetString("Button_StationSetup", resourceCulture);
            }
        }
        
        internal static string Button_UseLastStation {
            get {
                return ResourceManager.GetString("Button_UseLastStation", resourceCulture);
            }
        }
        
        internal static string ChkMsg_Distance {
            get {
                return ResourceManager.GetString("ChkMsg_Distance", resourceCulture);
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
        
        internal static string Face2Caption_F1F2 {
            get {
                return ResourceManager.GetString("Face2Caption_F1F2", resourceCulture);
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
        
        internal static System.Drawing.Bitmap HAHold {
            get {
                object obj = ResourceManager.GetObject("HAHold", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Help_OffsetTape {
            get {
                return ResourceManager.GetString("Help_OffsetTape", resourceCulture);
            }
        }
        
        internal static string Help_StationCheck {
            get {
                return ResourceManager.GetString("Help_StationCheck", resourceCulture);
            }
        }
        
        internal static string MenuItemEndString {
            get {
                return ResourceManager.GetString("MenuItemEndString", resourceCulture);
            }
        }
        
        internal static string Mes_LastStation {
            get {
                return ResourceManager.GetString("Mes_LastStation", resourceCulture);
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
        
        internal static string Mes_RecordCom {
            get {
                return ResourceManager.GetString("Mes_RecordCom", resourceCulture);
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
        
        internal static string QueMes_ClearStationSetup {
            get {
                return ResourceManager.GetString("QueMes_ClearStationSetup", resourceCulture);
            }
        }
        
        internal static string QueMes_ClearSurvey {
            get {
                return ResourceManager.GetString("QueMes_ClearSurvey", resourceCulture);
            }
        }
        
        internal static string QueMes_EndAngle {
            get {
                return ResourceManager.GetString("QueMes_EndAngle", resourceCulture);
            }
        }
        
        internal static string QueMes_EndBasicSurvey {
            get {
                return ResourceManager.GetString("QueMes_EndBasicSurvey", resourceCulture);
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
        
        internal static string QueMes_EndSurvey {
            get {
                return ResourceManager.GetString("QueMes_EndSurvey", resourceCulture);
            }
        }
        
        internal static string QueMes_SaveOnlyRawData {
            get {
                return ResourceManager.GetString("QueMes_SaveOnlyRawData", resourceCulture);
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
        
        internal static string TitleObservationQuickCode {
            get {
                return ResourceManager.GetString("TitleObservationQuickCode", resourceCulture);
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
        
        internal static string TitleSurveyBasicMeasure {
            get {
                return ResourceManager.GetString("TitleSurveyBasicMeasure", resourceCulture);
            }
        }
        
        internal static string Veiew_CylinderMesTSC2 {
            get {
                return ResourceManager.GetString("Veiew_CylinderMesTSC2", resourceCulture);
            }
        }
        
        internal static string View_TitleN {
            get {
                return ResourceManager.GetString("View_TitleN", resourceCulture);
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
        
        internal static string WarMes_InputData {
            get {
                return ResourceManager.GetString("WarMes_InputData", resourceCulture);
            }
        }
        
        internal static string WarMes_InputPointName {
            get {
                return ResourceManager.GetString("WarMes_InputPointName", resourceCulture);
            }
        }
        
        internal static string WarMes_InstSameName {
            get {
                return ResourceManager.GetString("WarMes_InstSameName", resourceCulture);
            }
        }
        
        internal static string WarMes_NoRecordCoord {
            get {
                return ResourceManager.GetString("WarMes_NoRecordCoord", resourceCulture);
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
        
        internal static string WarMes_StationInvalid {
            get {
                return ResourceManager.GetString("WarMes_StationInvalid", resourceCulture);
            }
        }
        
        internal static string WarMes_StationSetupF1F2 {
            get {
                return ResourceManager.GetString("WarMes_StationSetupF1F2", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
