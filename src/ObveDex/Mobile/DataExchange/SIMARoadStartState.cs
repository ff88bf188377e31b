/*
 * Entry state of SIMA road import and export. On import, an A00 line goes to the coordinate start
 * state together with that same line. An F00 line creates a SIMARoadData of one of five road
 * types, adds it to the context and moves to SIMARoadRoadStartState, and any other line keeps this
 * state. Road numbers come from a static counter, not from the number in the line. Export writes
 * the G00 and Z00 header lines and returns the coordinate start state.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using System.Text.RegularExpressions;

namespace ObveDex.Mobile.DataExchange
{
	class SIMARoadStartState : SIMARoadBaseState
	{
		/// <summary>
		/// Static, so the counter carries across every instance within one import; it restarts
		/// when a new import context is seen.
		/// </summary>
		private static int roadNo;
		/// <summary>
		/// Holds the context that the counter belongs to without keeping that context alive.
		/// </summary>
		private static WeakReference roadNoContext;

		public SIMARoadStartState()
		{
			Type = State.StateType.SIMA_ROAD_START;
		}

		public override SIMARoadBaseState ImportExecute(SIMARoadContext context, DataExchangeParam param, string strLine)
		{
			// The A00 alternative has no ^ anchor, so A00 anywhere in a line matches; the F00
			// alternative is anchored and requires a road type of 1–5.
			Regex regex = new Regex(@"(?:\s*(?<kind>A00)\s*)" + "|" +
									@"^(:?\s*(?<kind>F00)\s*,\s*(?<roadNo>[0-9]{1,5})\s*,\s*(?<groupNo>[0-9]{1,5})\s*,(?<roadName>[^,]*),\s*(?<roadType>[1-5])\s*)"
									);
			Match m = regex.Match(strLine);
			if (m.Success)
			{
				string kind = m.Groups["kind"].Value;
				if (kind == "A00")
				{
					return new SIMARoadCoordStartState().ImportExecute(context, param, strLine);
				}
				else if (kind == "F00")
				{
					// A different or collected context resets the count, so the first F00 of each
					// import gets 1, the second gets 2, and so on.
					if (roadNoContext == null || roadNoContext.Target != context)
					{
						roadNoContext = new WeakReference(context);
						roadNo = 0;
					}
					roadNo++;

					// The captured roadNo group is not read; the number comes from the counter
					// instead.
					int groupNo = int.Parse(m.Groups["groupNo"].Value);
					string roadName = m.Groups["roadName"].Value;
					int roadType = int.Parse(m.Groups["roadType"].Value);
					roadName = roadName.Trim();

					SIMARoadData road;
					switch (roadType)
					{
					case 1:
						// IPライン
						road = new SIMARoadData(groupNo, roadNo, roadName, SIMARoadData.RoadType.IP_LINE);
						context.AddToRoadData(road);
						break;
					case 2:
						// 本路線
						road = new SIMARoadData(groupNo, roadNo, roadName, SIMARoadData.RoadType.MAIN_LINE);
						context.AddToRoadData(road);
						break;
					case 3:
						// 中心線
						road = new SIMARoadData(groupNo, roadNo, roadName, SIMARoadData.RoadType.CENTER_LINE);
						context.AddToRoadData(road);
						break;
					case 4:
						// 幅杭左
						road = new SIMARoadData(groupNo, roadNo, roadName, SIMARoadData.RoadType.WIDTH_PALING_LINE_LEFT);
						context.AddToRoadData(road);
						break;
					case 5:
						// 幅杭右
						road = new SIMARoadData(groupNo, roadNo, roadName, SIMARoadData.RoadType.WIDTH_PALING_LINE_RIGHT);
						context.AddToRoadData(road);
						break;
					default:
						throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
					}
					return new SIMARoadRoadStartState();
				}
			}
			return this;
		}

		public override SIMARoadBaseState ExportExecute(SIMARoadContext context, DataExchangeParam param, out List<string> stringList)
		{

			stringList = new List<string> ();
			// Same G00 header layout as the cross-section export: the fixed code "04" followed by
			// the job name.
			string s = string.Format("G00,{0:s},{1:s},\r\n",	"04",
																param.JobName);

			stringList.Add(s);
			stringList.Add("Z00,/ SIMA路線データ /,\r\n");

			return new SIMARoadCoordStartState();
		}

	}
}
