namespace ObveDex.Mobile.App.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "8.0.0.0")]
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
        ///   厳密な型指定を使用して、このリソース クラスを使用し、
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
        
        internal static string Draw_BP {
            get {
                return ResourceManager.GetString("Draw_BP", resourceCulture);
            }
        }
        
        internal static string Draw_Center {
            get {
                return ResourceManager.GetString("Draw_Center", resourceCulture);
            }
        }
        
        internal static string Draw_EP {
            get {
                return ResourceManager.GetString("Draw_EP", resourceCulture);
            }
        }
        
        internal static string Draw_Height {
            get {
                return ResourceManager.GetString("Draw_Height", resourceCulture);
            }
        }
        
        internal static string Draw_Slant {
            get {
                return ResourceManager.GetString("Draw_Slant", resourceCulture);
            }
        }
        
        internal static string Draw_TargetPoint {
            get {
                return ResourceManager.GetString("Draw_TargetPoint", resourceCulture);
            }
        }
        
        internal static string Help_SelectCoord {
            get {
                return ResourceManager.GetString("Help_SelectCoord", resourceCulture);
            }
        }
        
        internal static string ListView_Column_Column {
            get {
                return ResourceManager.GetString("ListView_Column_Column", resourceCulture);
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
        
        internal static string ListView_CumulativeDist {
            get {
                return ResourceManager.GetString("ListView_CumulativeDist", resourceCulture);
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
        
        internal static string ListView_OffsetHeight {
            get {
                return ResourceManager.GetString("ListView_OffsetHeight", resourceCulture);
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
        
        internal static string ListView_TangentLineAngle {
            get {
                return ResourceManager.GetString("ListView_TangentLineAngle", resourceCulture);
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
        
        internal static string Measure_Message {
            get {
                return ResourceManager.GetString("Measure_Message", resourceCulture);
            }
        }
        
        internal static string QueMes_EndSurvey {
            get {
                return ResourceManager.GetString("Mes_EndSurvey", resourceCulture);
            }
        }
        
        internal static string TitleSurveyAsBuilt {
            get {
                return ResourceManager.GetString("TitleSurveyAsBuilt", resourceCulture);
            }
        }
        
        internal static string View_PointPlan {
            get {
                return ResourceManager.GetString("View_PointPlan", resourceCulture);
            }
        }
        
        internal static string WarMes_BPEP {
            get {
                return ResourceManager.GetString("WarMes_BPEP", resourceCulture);
            }
        }
        
        internal static string WarMes_InputCenterHeight {
            get {
                return ResourceManager.GetString("WarMes_InputCenterHeight", resourceCulture);
            }
        }
        
        internal static string WarMes_NoDataOnDB {
            get {
                return ResourceManager.GetString("WarMes_NoDataOnDB", resourceCulture);
            }
        }
        
        internal static string WarMes_SamePoint {
            get {
                return ResourceManager.GetString("WarMes_SamePoint", resourceCulture);
            }
        }
        
        internal static string WarMes_SelectPoint {
            get {
                return ResourceManager.GetString("WarMes_SelectPoint", resourceCulture);
            }
        }
    }
}
