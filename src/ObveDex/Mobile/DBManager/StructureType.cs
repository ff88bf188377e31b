using System.Xml.Serialization;

namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// 構造種別を取り扱う。
	/// XML の属性部分の処理関数 RWTFUNCT が引き継ぐ分
	/// </summary>
	public enum StructureType
	{
		/// <summary>
		/// Road is 0, so default(StructureType) is Road.
		/// </summary>
		Road,							// 道路
		River,							// 河川
		Pavior,							// 舗装
		PaviorRiver,					// 護岸
		LayingUnderground,				// 敷設
		Others,							// その他
		Bridge,							// 橋梁 (JobInfo.StructureType は返さない)
		Mixed,							// 混合 (JobInfo.StructureType は返さない)
		Embankment,						// 盛土 (JobInfo.StructureType は返さない)
		Rail,							// 鉄道
		Thickness_D,					// 鉄筋 (SurveyFormCtrl の測定距離制限で使用)
		Thickness_E,					// 鉄筋 (SurveyFormCtrl の測定距離制限で使用)
	}
}
