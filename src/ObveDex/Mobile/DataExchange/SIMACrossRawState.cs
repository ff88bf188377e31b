/*
 * Turns the cross-section measurement sets chosen in the exchange parameters into comma-separated
 * record lines, each ending in CRLF. ExportExecute first writes a G00 header, a Z00 line and one
 * L00 line naming the horizontal alignment. For each set that has stored points it then writes an
 * L01–L03 header block, one record per point and an L19 terminator, and the output ends with L99
 * and G99. A set's points are the top-level query result plus every descendant found by
 * GetChildPntList, sorted by point ID. SIMACrossTool supplies the center height, width, reference
 * height and start-point naming used in these records.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DataExchange
{
	class SIMACrossRawState : State
	{

		public override State ImportExecute(Context context, DataExchangeParam param, string strLine)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Fills stringList with every record line in output order and returns null as the next
		/// state.
		/// </summary>
		public override State ExportExecute(Context context, DataExchangeParam param, out List<string> stringList)
		{
			stringList = new List<string>();

			// For a string argument the ":s" spec has no effect and the value is inserted as is; a
			// null argument becomes an empty field.
			string tmp = string.Format("G00,{0:s},{1:s},\r\n", "04", param.JobName);
			stringList.Add(tmp);

			DBConnection connection = param.Connection;
			List<DbXMeasurePnts> xmeasureList = new List<DbXMeasurePnts>();
			// All selected sets are loaded before any record is written, and their blocks follow
			// the order of param.XmeasureParamList.
			foreach (DeSIMACrossParam dsparam in param.XmeasureParamList)
			{
				DbXMeasurePnts xmeasurePnt = DbXMeasurePnts.SearchDB(connection, dsparam.XmeasurePntsID);
				xmeasureList.Add(xmeasurePnt);
			}

			// Zレコード
			tmp = "Z00,/ 横断面/ \r\n";
			stringList.Add(tmp);

			// Exactly one L00 line is written, numbered 1, for the alignment identified by
			// HolizontalID.
			string hLineName = DbAlignment.SearchDB(connection, param.HolizontalID).Name;
			tmp = string.Format("L00,{0:d},{1:s},\r\n", 1, hLineName);
			stringList.Add(tmp);

			foreach (DbXMeasurePnts xmeasurePnts in xmeasureList)
			{

				List<DbXMeasurePnt> xmeasurePointList = DbXMeasurePnt.SearchDbByParentID(connection, xmeasurePnts.XMeasurePntsID, null);
				// A set with no stored points gets no L01–L19 block at all.
				if (xmeasurePointList == null || xmeasurePointList.Count < 1)
				{
					continue;
				}

				// L01 Xメジャー合成点ごと
				string xmeasurePointName = xmeasurePnts.Name;
				Distance cd = xmeasurePnts.CumulativeDist;
				// ch and centerHeight differ only in mode: with true GetCenterHeight leaves out
				// the center stake length, and with false it adds the stake length when one is
				// stored.
				Distance ch = SIMACrossTool.GetCenterHeight(connection, xmeasurePnts, true);
				Distance eccentricDist = xmeasurePnts.EccentricDist;
				Distance centerHeight = SIMACrossTool.GetCenterHeight(connection, xmeasurePnts, false);

				// The returned format spec replaces every "dist" placeholder, so {1:dist} becomes
				// {1:<spec>} and all distances on the line share one rounding.
				string distanceFormat = GetDistanceFormat(param.MeasureDistanceRoundMeter);
				string l01 = "L01,{0:s},{1:dist},{2:dist},{3:dist},{4:dist},{5:s},\r\n";
				l01 = l01.Replace("dist", distanceFormat);
				DistanceUnit distanceUnit = param.UnitDistance;
				// Only ch goes through GetDistanceByUnit; cd, centerHeight and eccentricDist are
				// formatted as stored.
				tmp = string.Format(l01, xmeasurePointName, cd, GetDistanceByUnit(ch, distanceUnit), centerHeight, eccentricDist, "1");
				stringList.Add(tmp);

				// L02

				string machineName = xmeasurePnts.MachineName;
				string serialNo = xmeasurePnts.SerialNO;
				string observer = xmeasurePnts.Observer;
				// The date comes from the raw data of the first queried point, before child points
				// are added, and is written with a two-digit year.
				DateTime measureDate = DbTSRawData.SearchDB(connection, xmeasurePointList[0].TSRawID.Value).MsrDate;
				// The first four arguments are null and come out as empty fields, so the line
				// begins "L02,,,,," followed by the machine name.
				string l02 = string.Format("L02,{0:s},{1:s},{2:s},{3:s},{4:s},{5:s},{6:s}," + "{7:s}" + "," + "{8:s}" + ",\r\n",
												null,
												null,
												null,
												null,
												machineName,
												serialNo,
												"1",
												observer,
												measureDate.ToString("yy/MM/dd")
											);
				stringList.Add(l02);

				// L03
				WeatherCode weatherCode = WeatherCode.Fine;
				int windType = 0;
				if (xmeasurePnts.WeatherCode != null)
				{
					weatherCode = (WeatherCode)xmeasurePnts.WeatherCode;
				}
				if (xmeasurePnts.WindScale != null)
				{
					windType = (int)xmeasurePnts.WindScale;
				}
				// This reads the same first-point raw record as the L02 date; temperature and
				// pressure are written through their ToString.
				DbTSRawData rawdata = DbTSRawData.SearchDB(connection, xmeasurePointList[0].TSRawID.Value);
				Temperature temperatureRef = rawdata.Temperature;
				Pressure pressureRef = rawdata.Pressure;

				string weather = null;
				string wind = null;

				// Fine maps to an empty field and Cloudy through Foggy map to codes 1–4; any other
				// WeatherCode value also leaves the field empty.
				switch (weatherCode)
				{
					case WeatherCode.Fine:
						weather = null;
						break;
					case WeatherCode.Cloudy:
						weather = "1";
						break;
					case WeatherCode.Rain:
						weather = "2";
						break;
					case WeatherCode.Snow:
						weather = "3";
						break;
					case WeatherCode.Foggy:
						weather = "4";
						break;
				}
				if (windType == 0)
				{
					wind = null;
				}
				else
				{
					wind = windType.ToString();
				}
				string l03 = string.Format("L03,{0:s},{1:s},{2:s},{3:s},{4:s},\r\n",
											weather,
											wind,
											temperatureRef.ToString(),
											pressureRef.ToString(),
											"2");
				stringList.Add(l03);

				// startPntF marks the first base-point record of the set, which carries the header
				// fields. lrF stays true until an L11 line is written. lrTemp holds the last
				// left/right code, starting at 1, for offset points with LeftSide -1.
				bool startPntF = true;
				bool lrF = true;
				int lrTemp = 1;

				// Descendants are appended and the whole list is then sorted by ID, so a child
				// point lands where its ID falls rather than right after its parent.
				List<DbXMeasurePnt> addList = GetChildPntList(connection, xmeasurePointList);
				foreach (DbXMeasurePnt pnt in addList)
				{
					xmeasurePointList.Add(pnt);
				}

				xmeasurePointList.Sort(CompareByXMeasurePntID);
			
				foreach (DbXMeasurePnt pnt in xmeasurePointList)
				{
					// PointType 32 writes an L11 line from the point's raw observation and its
					// coordinate's Z, and it clears lrF for the base points that follow.
					if (pnt.PointType == 32)
					{
					// L11

						DbTSRawData rawData = DbTSRawData.SearchDB(connection, pnt.TSRawID.Value);
						DbCoordinate coord = DbCoordinate.SearchDB(connection, rawData.CoordID.Value);
						DbStation station = DbStation.SearchDB(connection, rawData.StationID);
						string pointName = coord.PointCtrl.PointName;
						Distance zi = station.Zi;
						Distance sd = rawData.SD;
						Angle va  = rawData.VA;
						Distance ht = rawData.Ht;
						string distFormat = GetDistanceFormat(param.MeasureDistanceRoundMeter);
						string l11 = "L11,{0:s},{1:dist},{2:dist},{3:s},{4:dist},\r\n";
						l11 = l11.Replace("dist", distFormat);
						// AngleRoundDms must parse as an integer digit count; a non-numeric value
						// throws FormatException.
						int digits =  Int32.Parse(param.AngleRoundDms);
						string vaStr = RoundEx.ToString(va, AngleUnit.Radian, digits, false);
						DistanceUnit distUnit = param.UnitDistance;
						if (coord != null)
						{
							// When the set's HeightType equals SIMACrossTool.WidthCenter (2), the
							// fixed label replaces the coordinate's point name.
							pointName = SIMACrossTool.GetStartPointName(coord.PointCtrl.PointName, xmeasurePnts.HeightType);
						}
						tmp = string.Format(l11, pointName, coord.CoordValue.Z, sd, vaStr, ht);
						stringList.Add(tmp);

						lrF = false;
					}
					else
					{
						// BackSight points are base points, written as L13 when MsrState is 0 and
						// L14 when it is 1, and any other MsrState writes nothing. Other points
						// are offset stakes, written as L15 plus their L16 lines.
						if (pnt.BackSight)
						{
							// 基本点
							if (pnt.MsrState == 0)
							{
								// 杭のみ
								int type = 0;
								string pointName = null;

								string distFormat = GetDistanceFormat(param.MeasureDistanceRoundMeter);
								string l13 = "L13,{0:d},{1:s},{2:dist},{3:dist},{4:dist},{5:dist},{6:s}," + "\r\n";
								l13 = l13.Replace("dist", distFormat);
								string resultStr;
								if (startPntF)
								{
									DbTSRawData rawData = null;
									DbCoordinate coord = null;
									DbStation station = null;

									rawData = DbTSRawData.SearchDB(connection, pnt.TSRawID.Value);
									if (rawData.CoordID != null)
									{
										coord = DbCoordinate.SearchDB(connection, rawData.CoordID.Value);
									}
									station = DbStation.SearchDB(connection, rawData.StationID);
									// For the first base point only PointType 1 and 4 map to
									// codes, 1 and 3; any other type keeps 0.
									switch (pnt.PointType)
									{
									case 1:
										type = 1;
										break;
									case 4:
										type = 3;
										break;
									}
									if (coord != null)
									{
										pointName = coord.PointCtrl.PointName;
									}
									Distance zi = station.Zi;
									Distance hi = station.Hi;
									Distance stakeLen = pnt.StakeLen;
									Distance width = xmeasurePnts.Width;

									// After an L11 line (lrF false), the name and height fields of
									// the first base point are left empty.
									if (!lrF)
									{
										resultStr = string.Format(l13, type, null, null, hi, stakeLen, width, "1");
									}
									else
									{
										resultStr = string.Format(l13, type, pointName, zi, hi, stakeLen, width, "1");
									}
									startPntF = false;
								}
								else
								{
									DbTSRawData rawData = null;
									DbCoordinate coord = null;
									DbStation station = null;
									rawData = DbTSRawData.SearchDB(connection, pnt.TSRawID.Value);
									if (rawData.CoordID != null)
									{
										coord = DbCoordinate.SearchDB(connection, rawData.CoordID.Value);
									}

									station = DbStation.SearchDB(connection, rawData.StationID);
									switch (pnt.PointType)
									{
										case 1:
											type = 1;
											break;
										case 2:
											type = 2;
											break;
										case 4:
											type = 3;
											break;
										case 16:
											// This adds 21 directly, so TPNumber 3 gives 24, and
											// unlike GetTPNumber the value 30 gives 51.
											type = pnt.TPNumber + 21;
											break;
										// PointType 3, like any unlisted type, keeps type 0.
										case 3:
											break;
									}
									if (coord != null)
									{
										pointName = coord.PointCtrl.PointName;
									}
									Distance hi = station.Hi;
									Distance stakeLen = pnt.StakeLen;
									DistanceUnit distUnit = param.UnitDistance;
									// Later L13 records convert hi and stake length to the chosen
									// unit and leave the height and width fields empty.
									resultStr = string.Format(l13, type, pointName, null, GetDistanceByUnit(hi, distUnit), GetDistanceByUnit(stakeLen, distUnit), null, "1");
								}
								stringList.Add(resultStr);
							}
							else if (pnt.MsrState == 1)
							{
								// 完全
								int type = 0;
								string pointName = null;

								string distFormat = GetDistanceFormat(param.MeasureDistanceRoundMeter);
								string l14 = "L14,{0:d},{1:s},{2:dist},{3:dist},{4:s},{5:s},{6:dist},{7:dist},{8:dist}," + "{9:d}" + ",\r\n";
								l14 = l14.Replace("dist", distFormat);

								string resultStr;
								DbTSRawData rawData = null;
								DbCoordinate coord = null;
								DbStation station = null;

								rawData = DbTSRawData.SearchDB(connection, pnt.TSRawID.Value);
								if (rawData.CoordID != null)
								{
									coord = DbCoordinate.SearchDB(connection, rawData.CoordID.Value);
								}
								station = DbStation.SearchDB(connection, rawData.StationID);

								// Only the first base point of the set uses the start-point name,
								// the reference height and the width.
								if (startPntF)
								{
									switch (pnt.PointType)
									{
									case 1:
										type = 1;
										break;
									case 4:
										type = 3;
										break;
									}
									if (coord != null)
									{
										pointName = SIMACrossTool.GetStartPointName(coord.PointCtrl.PointName, xmeasurePnts.HeightType);
									}
									// A stored HeightRef on the set overrides the station's Zi.
									Distance zi = SIMACrossTool.GetHeightRef(xmeasurePnts, station.Zi);
									Distance sd = rawData.SD;
									Angle ha = rawData.HA;
									Angle va = rawData.VA;
									Distance ht = rawData.Ht;
									Distance stakeLen = pnt.StakeLen;
									// The width comes from Width, then from WidthInput, else
									// DataEmpty.
									Distance width = SIMACrossTool.GetWidth(xmeasurePnts);
									int digits = Int32.Parse(param.AngleRoundDms);
									string haStr = RoundEx.ToString(ha, AngleUnit.Radian, digits, false);
									string vaStr = RoundEx.ToString(va, AngleUnit.Radian, digits, false);
									if (!lrF)
									{
										resultStr = string.Format(l14, type, null, null, sd, haStr, vaStr, ht, stakeLen, width, 1);
									}
									else
									{
										resultStr = string.Format(l14, type, pointName, zi, sd, haStr, vaStr, ht, stakeLen, width, 1);
									}
									startPntF = false;
								}
								else
								{
									switch (pnt.PointType)
									{
									case 1:
										// A center stake (TPNumber 30) is written as type 30, and
										// any other PointType 1 point as type 1.
										type = SIMACrossTool.GetCenterPointType(pnt.TPNumber);
										break;
									case 2:
										type = 2;
										break;
									case 4:
										type = 3;
										break;
									case 16:
										type = SIMACrossTool.GetTPNumber(pnt.TPNumber);
										break;
									case 3:
										break;
									}
									if (coord != null)
									{
										pointName = coord.PointCtrl.PointName;
									}
									Distance sd = rawData.SD;
									Angle ha = rawData.HA;
									Angle va = rawData.VA;
									Distance ht = rawData.Ht;
									Distance stakeLen = pnt.StakeLen;
									int digits = Int32.Parse(param.AngleRoundDms);
									string haStr = RoundEx.ToString(ha, AngleUnit.Radian, digits, false);
									string vaStr = RoundEx.ToString(va, AngleUnit.Radian, digits, false);
									DistanceUnit distUnit = param.UnitDistance;
									// Follow-on L14 records convert sd, ht and stake length to the
									// chosen unit and leave the height and width fields empty.
									resultStr = string.Format(l14, type, pointName, null, GetDistanceByUnit(sd, distUnit), haStr, vaStr, GetDistanceByUnit(ht, distUnit), GetDistanceByUnit(stakeLen, distUnit), null, 1);
								}									
								stringList.Add(resultStr);
							}
						}
						else
						{
							// OFF杭
							int type = 0;
							int lr = 0;

							DbTSRawData rawData = DbTSRawData.SearchDB(connection, pnt.TSRawID.Value);
							// PointType 8 becomes type 4 and 16 goes through GetTPNumber; other
							// types stay 0.
							switch (pnt.PointType)
							{
							case 8:
								type = 4;
								break;
							case 16:
								type = SIMACrossTool.GetTPNumber(pnt.TPNumber);
								break;
							}
							// LeftSide 0 and 2 map to 1, 1 and 3 map to 2, and -1 repeats the
							// previous offset point's code. Any other value gives 0, which then
							// becomes the fallback for the next -1.
							switch (pnt.LeftSide)
							{
							case 0:
								lr = 1;
								break;
							case 1:
								lr = 2;
								break;
							case 2:
								lr = 1;
								break;
							case 3:
								lr = 2;
								break;
							case -1:
								lr = lrTemp;
								break;
							}
							lrTemp = lr;

							Distance sd = rawData.SD;
							Angle ha = rawData.HA;
							Angle va = rawData.VA;
							Distance ht = rawData.Ht;
							Distance stakeLen = pnt.StakeLen;
							// wwMode is 1 for points with NoSortFlag set, otherwise 0.
							int wwMode = 0;
							if (pnt.NoSortFlag)
							{
								wwMode = 1;
							}
							string distFormat = GetDistanceFormat(param.MeasureDistanceRoundMeter);
							GetAngleFormat(param.AngleRoundDms);
							string l15 = "L15,{0:d},{1:d},{2:dist},{3:s},{4:s},{5:dist},{6:dist},{7:s},{8:s},{9:d},{10:d}," + "\r\n";
							l15 = l15.Replace("dist", distFormat);
							int digits =  Int32.Parse(param.AngleRoundDms);
							string haStr = RoundEx.ToString(ha, AngleUnit.Radian, digits, false);
							string vaStr = RoundEx.ToString(va, AngleUnit.Radian, digits, false);
							DistanceUnit distUnit = param.UnitDistance;
							tmp = string.Format(l15, type, lr, GetDistanceByUnit(sd, distUnit), haStr, vaStr, GetDistanceByUnit(ht, distUnit), GetDistanceByUnit(stakeLen, distUnit), null, null, wwMode, 1);
							stringList.Add(tmp);

							// Lテープオフセット
							List<DbXMeasureTapeOffset> offsetList = DbXMeasureTapeOffset.GetXMeasureTapeOffsetListFromDB(connection, pnt.XMeasurePntID);
							// Each stored tape offset of this point adds an L16 line right after
							// its L15 line, with fixed leading codes 4 and 1 and unit-converted
							// width and height offsets.
							foreach (DbXMeasureTapeOffset dbo in offsetList)
							{
								Distance offW = dbo.OffsetW;
								Distance offH = dbo.OffsetH;

								string distFormat2 = GetDistanceFormat(param.MeasureDistanceRoundMeter);
								string l16 = "L16,{0:d},{1:d},{2:dist},{3:dist},{4:s},{5:s},{6:d},{7:d}," + "\r\n";
								l16 = l16.Replace("dist", distFormat2);
								DistanceUnit distUnit2 = param.UnitDistance;
								string l16Str = string.Format(l16, 4, 1, GetDistanceByUnit(offW, distUnit2), GetDistanceByUnit(offH, distUnit2), null, null, 1, 1);
								stringList.Add(l16Str);
							}

						}
					}

				}

				// L19 closes each set's block.
				tmp = "L19,\r\n";
				stringList.Add(tmp);
			}

			// L99 and G99 end the output after the last set, and they are written even when every
			// set was skipped.
			tmp = "L99,\r\n";
			stringList.Add(tmp);

			tmp = "G99,\r\n";
			stringList.Add(tmp);

			return null;
		}

		/// <summary>
		/// Collects the descendants of the given points depth-first. For each point it adds that
		/// point's direct children, queried by set ID and parent point ID, then all of their
		/// descendants. The input points themselves are not part of the result, and recursion stops
		/// at points that have no children.
		/// </summary>
		public List<DbXMeasurePnt> GetChildPntList(DBConnection connection, List<DbXMeasurePnt> xmeasurePntList)
		{
			List<DbXMeasurePnt> retrunList = new List<DbXMeasurePnt>();

			List<DbXMeasurePnt> localList = new List<DbXMeasurePnt>();
			List<DbXMeasurePnt> tmp = new List<DbXMeasurePnt>();

			foreach (DbXMeasurePnt pnt in xmeasurePntList)
			{
				localList = DbXMeasurePnt.SearchDbByParentID(connection, pnt.XMeasurePntsID, pnt.XMeasurePntID);

				if (localList.Count > 0)
				{
					tmp = GetChildPntList(connection, localList);
				}
				else
				{
					tmp.Clear();
				}
				foreach (DbXMeasurePnt p in localList)
				{
					retrunList.Add(p);
				}
				foreach (DbXMeasurePnt p in tmp)
				{
					retrunList.Add(p);
				}
			}
			return retrunList;
		}

		/// <summary>
		/// Orders points by ascending XMeasurePntID; for example, IDs 5 and 9 give -4, so 5 sorts
		/// first.
		/// </summary>
		private int CompareByXMeasurePntID(DbXMeasurePnt lhs, DbXMeasurePnt rhs)
		{
			return lhs.XMeasurePntID - rhs.XMeasurePntID;
		}
	}
}
