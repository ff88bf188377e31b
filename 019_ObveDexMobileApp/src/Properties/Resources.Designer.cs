namespace ObveDex.Mobile.App.Properties {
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
        ///   現在のスレッドの CurrentUICulture プロパティをすべての
        ///   リソース参照に対してオーバーライドします。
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
        ///   クリア と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ButtonTextClear {
            get {
                return ResourceManager.GetString("ButtonTextClear", resourceCulture);
            }
        }
        
        internal static string MsgConfirmBack {
            get {
                return ResourceManager.GetString("MsgConfirmBack", resourceCulture);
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
        
        /// <summary>
        ///   水平距離+高低差 と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSR_BPEP {
            get {
                return ResourceManager.GetString("MSR_BPEP", resourceCulture);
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
        ///   計算点 と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StakeOutPoint {
            get {
                return ResourceManager.GetString("StakeOutPoint", resourceCulture);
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
    }
}
