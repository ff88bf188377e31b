using System;

namespace ObveDex.Mobile.App {
	/// <summary>
	/// 自動ONで測定する、測定点数を設定する
	/// </summary>
	enum AutoMode {
		/// <summary>
		/// OFF
		/// </summary>
		OFF,
		/// <summary>
		/// 半回の測定データ数
		/// </summary>
		Half,
		/// <summary>
		/// 全回の測定データ数
		/// </summary>
		All
	}
}
