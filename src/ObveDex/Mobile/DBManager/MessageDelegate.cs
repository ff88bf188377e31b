/*
 * Message kinds are passed with an arbitrary value to a callback, and the caller reads the
 * callback's bool reply according to the kind.
 */
namespace ObveDex.Mobile.DBManager
{
	public enum MessageType
	{
		ConfirmImportMsrPnts = 0,		// 実測点取り込み確認メッセージ
		CanNOTUseSchemaVersion4,		// エクスポートの場合Version4は使えない
		ConfirmScaleFactor,				// 縮尺係数の相違を確認　MessageDelegateの戻り値は「そのまま継続」
		Exception_DesignData,			// 設計データ登録で発生した例外
		JobManagerMessage_MissingXmlItem,		// 値が設定されてない
	}

	public delegate bool MessageDelegate(MessageType type, object value);
}
