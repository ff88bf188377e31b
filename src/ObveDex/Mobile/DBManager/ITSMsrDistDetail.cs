/*
 * Distance-measurement settings: accuracy and target type as integers, height and prism constant
 * as distances.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DBManager
{
	public interface ITSMsrDistDetail
	{
		int Accuracy { get; set; }
		int TargetType { get; set; }
		Common.Distance Ht { get; set; }
		Common.Distance PrismConst { get; set; }
	}
}
