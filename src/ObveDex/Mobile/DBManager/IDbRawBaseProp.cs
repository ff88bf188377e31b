/*
 * Shared raw-record properties: point, measurement date, an optional coordinate ID and a station
 * ID.
 */
using System;

namespace ObveDex.Mobile.DBManager
{
	public interface IDbRawBaseProp
	{
		int PointID { get; set; }
		DateTime MsrDate { get; set; }
		int? CoordID { get; set; }
		int StationID { get; set; }
	}
}
