using System.Xml.Serialization;

namespace ObveDex.Mobile.DBManager
{
	public enum LocationType
	{
		/// <summary>
		/// Unknown is 0, so default(LocationType) is Unknown rather than Left.
		/// </summary>
		Unknown,		// 不明
		Left,			// 左
		Center,			// 中央
		Right,			// 右
	}
}
