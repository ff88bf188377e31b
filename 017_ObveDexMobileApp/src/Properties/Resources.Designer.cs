namespace ObveDex.Mobile.App.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直してください。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "12.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager のインスタンスを返します。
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
        ///   厳密に型指定されたこのリソース クラスを使用して、現在のスレッドの CurrentUICulture
        ///   プロパティをすべての資源検索でオーバーライドします。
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

        internal static string Face1_Operate {
            get {
                return ResourceManager.GetString("Face1_Operate", resourceCulture);
            }
        }
        
        internal static string Face2Button_MSR {
            get {
                return ResourceManager.GetString("Face2Button_MSR", resourceCulture);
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
        
        internal static System.Drawing.Bitmap MsrENT {
            get {
                object obj = ResourceManager.GetObject("MsrENT", resourceCulture);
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
        
        internal static System.Drawing.Bitmap Save {
            get {
                object obj = ResourceManager.GetObject("Save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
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
    }
}
