/*
 * Result codes where OK is zero and each error, like Cancel, takes its own distinct negative
 * value.
 */
namespace ObveDex.Mobile.App
{
	/// <summary>
	/// CCのOKCancel時の戻り値
	/// </summary>
	public enum FormCtrlRecordStatus
	{
		ERROR_USEDIN_OTHERFORMCTLR = -6,
		ERROR_INVALID_TEXTCODE = -5,
		ERROR_INVALIDPARAM = -4,
		ERROR_CANOVERWRITE = -3,
		ERROR_DATABASE_UNEXPECTED = -2,
		ERROR_USEDIN_OTHERFUNCTION = -1,
		OK = 0,
		/// <summary>
		/// 記録中断
		/// </summary>
		Cancel = -7
	}
}
