#pragma warning disable 1591

namespace ObveDex.Mobile.App.Properties {
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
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
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースに対する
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
        
        /// <summary>
        /// 「検査」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CheckPoint {
            get {
                return ResourceManager.GetString("CheckPoint", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「２級」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Class1 {
            get {
                return ResourceManager.GetString("Class1", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「３級」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Class2 {
            get {
                return ResourceManager.GetString("Class2", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「４級」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Class3 {
            get {
                return ResourceManager.GetString("Class3", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「公共・道路」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Class4 {
            get {
                return ResourceManager.GetString("Class4", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「削除」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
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
        /// 「終了」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string End {
            get {
                return ResourceManager.GetString("End", resourceCulture);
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
        
        /// <summary>
        /// 「反」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2 {
            get {
                return ResourceManager.GetString("Face2", resourceCulture);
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
        /// 「実行位置を選択」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2MsgF2SelectPoint_Title {
            get {
                return ResourceManager.GetString("Face2MsgF2SelectPoint_Title", resourceCulture);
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
        /// 「ＨＡのセット」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Face2MsgHaSetting_Title {
            get {
                return ResourceManager.GetString("Face2MsgHaSetting_Title", resourceCulture);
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
        
        /// <summary>
        /// 「対回追加観測終了」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string FormTitle_TsuikaiFinish {
            get {
                return ResourceManager.GetString("FormTitle_TsuikaiFinish", resourceCulture);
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
        /// 「杭・鋲」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Kyokai {
            get {
                return ResourceManager.GetString("Kyokai", resourceCulture);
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
        
        /// <summary>
        /// 「このアプリケーションを終了しますか？」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageConfirmEndApp {
            get {
                return ResourceManager.GetString("MessageConfirmEndApp", resourceCulture);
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
        
        /// <summary>
        /// 「編集中の測定点データが未記録です。記録しますか？」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageNotRecorded {
            get {
                return ResourceManager.GetString("MessageNotRecorded", resourceCulture);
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
        
        /// <summary>
        /// 「観測種別を[{0}]から[{1}]に変更します。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgChangeKubun {
            get {
                return ResourceManager.GetString("MsgChangeKubun", resourceCulture);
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
        
        /// <summary>
        /// 「観測種別を選択して下さい。」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgSelectKubun {
            get {
                return ResourceManager.GetString("MsgSelectKubun", resourceCulture);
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
        
        /// <summary>
        /// 「ＯＫ」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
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
        
        /// <summary>
        /// 「再測対回数」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ReMeasureNum {
            get {
                return ResourceManager.GetString("ReMeasureNum", resourceCulture);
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
        /// 「読定回数」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SetNum {
            get {
                return ResourceManager.GetString("SetNum", resourceCulture);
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
        
        /// <summary>
        /// 「高低角」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Takaku {
            get {
                return ResourceManager.GetString("Takaku", resourceCulture);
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
        /// 「１」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string User1 {
            get {
                return ResourceManager.GetString("User1", resourceCulture);
            }
        }
        
        /// <summary>
        /// 「２」に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string User2 {
            get {
                return ResourceManager.GetString("User2", resourceCulture);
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
    }
}
