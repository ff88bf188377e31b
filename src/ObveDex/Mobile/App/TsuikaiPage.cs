using Microsoft.Win32;

namespace ObveDex.Mobile.App {	
	#region - ページ列挙型 -
	/// <summary>
	/// ページ書式定義
	/// </summary>
	enum TsuikaiPage {
		/// <summary>
		/// 区分認証画面
		/// </summary>
		Kubun,
		/// <summary>
		/// 基準点認証画面
		/// </summary>
		Station,
		/// <summary>
		/// 器械高設定
		/// </summary>
		HaSetting,
		/// <summary>
		/// 測定画面
		/// </summary>
		Measure,
		/// <summary>
		/// 取得(確認・訂正）画面
		/// </summary>
		Record,
		/// <summary>
		/// 手入力画面
		/// </summary>
		Manual,
		/// <summary>
		/// 結果画面
		/// </summary>
		Result,
		/// <summary>
		/// RM器高設定画面
		/// </summary>
		RmSetting,
		/// <summary>
		/// 相互点BS選択画面
		/// </summary>
		SelectFace2Point,
	}
	#endregion
}
