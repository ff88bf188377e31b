namespace ObveDex.Mobile.App.Properties {
    /// <summary>
    ///   厳密に型指定されたリソース クラスです。文字列を検索したりするなどのために使用します。
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
        ///   System.Drawing.Icon に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon BattAC {
            get {
                object obj = ResourceManager.GetObject("BattAC", resourceCulture);
                return ((System.Drawing.Icon)(obj));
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
        
        internal static string Demo_File {
            get {
                return ResourceManager.GetString("Demo_File", resourceCulture);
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
        
        internal static string ErrMes_ErrorRegStringTooLong {
            get {
                return ResourceManager.GetString("ErrMes_ErrorRegStringTooLong", resourceCulture);
            }
        }
        
        internal static string ErrMes_HAData {
            get {
                return ResourceManager.GetString("ErrMes_HAData", resourceCulture);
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
        
        internal static string Hosha {
            get {
                return ResourceManager.GetString("Hosha", resourceCulture);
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
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap JoyStick {
            get {
                object obj = ResourceManager.GetObject("JoyStick", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Kyokai {
            get {
                return ResourceManager.GetString("Kyokai", resourceCulture);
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
        
        internal static string ListView_Column_Column {
            get {
                return ResourceManager.GetString("ListView_Column_Column", resourceCulture);
            }
        }
        
        internal static string Lumiguide {
            get {
                return ResourceManager.GetString("Lumiguide", resourceCulture);
            }
        }
        
        internal static string Meg_NoDiskFreeSpace {
            get {
                return ResourceManager.GetString("Meg_NoDiskFreeSpace", resourceCulture);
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
        
        internal static string Mes_CheckMeasureOK {
            get {
                return ResourceManager.GetString("Mes_CheckMeasureOK", resourceCulture);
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
        
        internal static string Mes_InstHeightMeasureStart {
            get {
                return ResourceManager.GetString("Mes_InstHeightMeasureStart", resourceCulture);
            }
        }
        
        internal static string Mes_NowMeasuring {
            get {
                return ResourceManager.GetString("Mes_NowMeasuring", resourceCulture);
            }
        }
        
        internal static string Mes_SearchBluetooth {
            get {
                return ResourceManager.GetString("Mes_SearchBluetooth", resourceCulture);
            }
        }
        
        internal static string Msg_ComfirmInitSetting {
            get {
                return ResourceManager.GetString("Msg_ComfirmInitSetting", resourceCulture);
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
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap NoImage {
            get {
                object obj = ResourceManager.GetObject("NoImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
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
        
        internal static string QueMes_ClearStationSetup {
            get {
                return ResourceManager.GetString("QueMes_ClearStationSetup", resourceCulture);
            }
        }
        
        internal static string QueMes_EndJob {
            get {
                return ResourceManager.GetString("QueMes_EndJob", resourceCulture);
            }
        }
        
        internal static string QueMsg_ChangeEdmToOff {
            get {
                return ResourceManager.GetString("QueMsg_ChangeEdmToOff", resourceCulture);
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
        
        internal static string Reticle {
            get {
                return ResourceManager.GetString("Reticle", resourceCulture);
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
        
        internal static string Set2 {
            get {
                return ResourceManager.GetString("Set2", resourceCulture);
            }
        }
        
        internal static string SettingTsuikai {
            get {
                return ResourceManager.GetString("SettingTsuikai", resourceCulture);
            }
        }
        
        internal static string SurveyTsukia {
            get {
                return ResourceManager.GetString("SurveyTsukia", resourceCulture);
            }
        }
        
        internal static string Takaku {
            get {
                return ResourceManager.GetString("Takaku", resourceCulture);
            }
        }
        
        internal static string TargetSet_AverageCount {
            get {
                return ResourceManager.GetString("TargetSet_AverageCount", resourceCulture);
            }
        }
        
        internal static string TargetSet_PrismConst {
            get {
                return ResourceManager.GetString("TargetSet_PrismConst", resourceCulture);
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
        
        internal static string View_TitleHA {
            get {
                return ResourceManager.GetString("View_TitleHA", resourceCulture);
            }
        }
        
        internal static string WarMes_CannotUseHwOperation {
            get {
                return ResourceManager.GetString("WarMes_CannotUseHwOperation", resourceCulture);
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
        
        internal static string WarMes_FileSystem {
            get {
                return ResourceManager.GetString("WarMes_FileSystem", resourceCulture);
            }
        }
        
        internal static string WarMes_InstHeightMeasureFailed {
            get {
                return ResourceManager.GetString("WarMes_InstHeightMeasureFailed", resourceCulture);
            }
        }
        
        internal static string WarMes_LOOPInvlid {
            get {
                return ResourceManager.GetString("WarMes_LOOPInvlid", resourceCulture);
            }
        }
        
        internal static string WarMes_NoUseCommPort {
            get {
                return ResourceManager.GetString("WarMes_NoUseCommPort", resourceCulture);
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
        
        internal static string WarMes_ScriptFileReadFail {
            get {
                return ResourceManager.GetString("WarMes_ScriptFileReadFail", resourceCulture);
            }
        }
        
        internal static string WarMes_SerialExport {
            get {
                return ResourceManager.GetString("WarMes_SerialExport", resourceCulture);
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
        
        internal static string WarMes_TSC2SearchFailed {
            get {
                return ResourceManager.GetString("WarMes_TSC2SearchFailed", resourceCulture);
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
        
        internal static string WarMes_UseHA0Command {
            get {
                return ResourceManager.GetString("WarMes_UseHA0Command", resourceCulture);
            }
        }
        
        internal static string WrnMsg_CannotChangeEdmFromOff {
            get {
                return ResourceManager.GetString("WrnMsg_CannotChangeEdmFromOff", resourceCulture);
            }
        }
    }
}
