namespace ObveDex.Mobile.App.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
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
        
        internal static string QueMes_EndModule {
            get {
                return ResourceManager.GetString("QueMes_EndModule", resourceCulture);
            }
        }
        
        internal static string WarMes_DateImput {
            get {
                return ResourceManager.GetString("WarMes_DateImput", resourceCulture);
            }
        }
    }
}
