/*
 * Runs offset calculations on total-station readings and keeps the outcome of the latest
 * successful one. Each public Calc method turns the raw readings into angle and distance records,
 * with the horizontal angle passed through TurnHAngle. It then calls a MeasureOffset routine and
 * applies TurnHAngle again to any returned horizontal angle that is not empty. On a Complete
 * status, CreateNewTSRawData rebuilds m_TSRawData and m_Coord, which callers read through the
 * properties once a method has returned true. Exceptions are shown through ExceptionMessage.Show
 * and are not rethrown.
 */
using System;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	internal class CalcOffsetTS
	{
		/// <summary>
		/// TPS座標
		/// </summary>
		private Coordinate m_Coord = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);

		/// <summary>
		/// ポールの半径
		/// </summary>
		private Distance m_Radian  = Distance.DataEmpty;

		/// <summary>
		/// 基線点から測定点迄の距離
		/// </summary>
		private Distance m_LengthP2Pt = Distance.DataEmpty;

		/// <summary>
		/// 測距データ
		/// </summary>
		private TSRawData m_TSRawData = new TSRawData();

		/// <summary>
		/// dN, dE and dZ become the back/forward, left/right and up/down tape offsets. The same
		/// rawDataInfo record is passed as input and as the ref output, so the calculation
		/// overwrites the reading it started from.
		/// </summary>
		public bool CalcTape(Station station, TSRawData tsRawData, Distance dN, Distance dE, Distance dZ)
		{
			bool result = false;

			try
			{
				// 測距データ情報取得
				RawDataInfoHaVaSdHt rawDataInfo = SetRawDataInfoHaVaSdHt(tsRawData);

				// テープオフセットデータ
				TapeOffsetElements tapeOffsetElements = new TapeOffsetElements();
				tapeOffsetElements.BackFoward = dN;
				tapeOffsetElements.LeftRight = dE;
				tapeOffsetElements.UpDown = dZ;

				// 計算実行
				MeasureOffsetStatus status = 0;
				status = MeasureOffset.CalcOffsetTape(rawDataInfo, tsRawData.TargetHeight, station.InstrumentCoordinate.Z, tapeOffsetElements, ref rawDataInfo);

				// HAを180°回転して出力する。
				if (rawDataInfo.Ha != Angle.DataEmpty)
				{
					// Only a non-empty angle is converted back, so a DataEmpty result keeps its
					// empty marker instead of being treated as a real angle.
					rawDataInfo.Ha = BasicCalc2D.TurnHAngle(rawDataInfo.Ha);
				}

				// 計算結果が正常の場合、TSRawDataを作る。
				if (status == MeasureOffsetStatus.Complete)
				{
					result = true;
					// The rebuilt data starts as a copy of tsRawData, so any field the calculation
					// does not set keeps the value from the original reading.
					CreateNewTSRawData(station, tsRawData, rawDataInfo);
				}
			}
			catch (System.Exception e)
			{
				// When an exception is thrown before result is set to true, the method returns
				// false and the stored results keep their earlier values.
				ExceptionMessage.Show(e);
			}
			return result;
		}

		/// <summary>
		/// tsRawData0 supplies the slope distance and target height, while tsRawData1 supplies only
		/// its angles. The result is written into a fresh record, and the new raw data is based on
		/// tsRawData0.
		/// </summary>
		public bool CalcAngle(Station station, TSRawData tsRawData0, TSRawData tsRawData1)
		{
			bool result = false;

			try
			{
				// 測距データ0m方向情報取得
				RawDataInfoHaVaSdHt rawDataInfo0 = SetRawDataInfoHaVaSdHt(tsRawData0);

				// 測距データ180°回転方向情報取得
				RawDataInfoHaVa rawDataInfo1 = SetRawDataInfoHaVa(tsRawData1);

				// 戻り値用
				RawDataInfoHaVaSdHt rawDataInfo2 = new RawDataInfoHaVaSdHt();

				// 計算実行
				MeasureOffsetStatus status = 0;
				status = MeasureOffset.CalcOffsetAngle(rawDataInfo0, rawDataInfo1, ref rawDataInfo2);

				// HAを180°回転して出力する。
				if (rawDataInfo2.Ha != Angle.DataEmpty)
				{
					rawDataInfo2.Ha = BasicCalc2D.TurnHAngle(rawDataInfo2.Ha);
				}

				// 計算結果が正常の場合、TSRawDataを作る。
				if (status == MeasureOffsetStatus.Complete)
				{
					result = true;
					CreateNewTSRawData(station, tsRawData0, rawDataInfo2);
				}
			}
			catch (System.Exception e)
			{
				ExceptionMessage.Show(e);
			}
			return result;
		}

		/// <summary>
		/// The slope-distance offset is applied to the record in place, because the same record is
		/// both the input and the ref output.
		/// </summary>
		public bool CalcSD(Station station, TSRawData tsRawData, Distance offsetSD)
		{
			bool result = false;

			try
			{
				RawDataInfoHaVaSdHt rawDataInfo = SetRawDataInfoHaVaSdHt(tsRawData);

				// 計算実行
				MeasureOffsetStatus status = MeasureOffsetStatus.Complete;
				status = MeasureOffset.CalcOffsetSD(rawDataInfo, offsetSD, ref rawDataInfo);

				// HAを180°回転して出力する。
				if (rawDataInfo.Ha != Angle.DataEmpty)
				{
					rawDataInfo.Ha = BasicCalc2D.TurnHAngle(rawDataInfo.Ha);
				}

				// 計算結果が正常の場合、TSRawDataを作る。
				if (status == MeasureOffsetStatus.Complete)
				{
					result = true;
					CreateNewTSRawData(station, tsRawData, rawDataInfo);
				}
			}
			catch (System.Exception e)
			{
				ExceptionMessage.Show(e);
			}
			return result;
		}

		/// <summary>
		/// The slope distance of tsRawData is never read, since only HA, VA and target height go
		/// in. The Sd of the returned record is what CreateNewTSRawData later uses to derive the
		/// horizontal distance.
		/// </summary>
		public bool CalcHD(Station station, TSRawData tsRawData, Distance offsetHD)
		{
			bool result = false;

			try
			{
				// 測距データ情報取得
				RawDataInfoHaVaHt rawDataInfo0 = SetRawDataInfoHaVaHt(tsRawData);

				// 戻り値用
				RawDataInfoHaVaSdHt rawDataInfo = new RawDataInfoHaVaSdHt();

				// 計算実行
				MeasureOffsetStatus status = MeasureOffsetStatus.Complete;
				status = MeasureOffset.CalcOffsetHD(rawDataInfo0, offsetHD, ref rawDataInfo);

				// HAを180°回転して出力する。
				if (rawDataInfo.Ha != Angle.DataEmpty)
				{
					rawDataInfo.Ha = BasicCalc2D.TurnHAngle(rawDataInfo.Ha);
				}

				// 計算結果が正常の場合、TSRawDataを作る。
				if (status == MeasureOffsetStatus.Complete)
				{
					result = true;
					CreateNewTSRawData(station, tsRawData, rawDataInfo);
				}
			}
			catch (System.Exception e)
			{
				ExceptionMessage.Show(e);
			}
			return result;
		}

		/// <summary>
		/// ターゲットオフセット
		/// </summary>
		/// <param name="station">観測局情報</param>
		/// <param name="tsRawData1">測位データ（Ｐ１点）</param>
		/// <param name="tsRawData2">測位データ（Ｐ２点）</param>
		/// <param name="lengthP1P2_input">入力値（Ｐ１～Ｐ２点距離）</param>
		/// <param name="lengthP2Pt">オフセット（Ｐ２点から目標点距離）</param>
		/// <returns></returns>
		public bool CalcTarget(Station station, TSRawData tsRawData1, TSRawData tsRawData2, Distance lengthP1P2_input, Distance lengthP2Pt)
		{
			bool result = false;

			try
			{
				Distance lengthP1P2 = Distance.DataEmpty;
				// 座標（Ｐ１・Ｐ２）
				Coordinate coordP1 = station.GetTargetCoordinate(tsRawData1);
				Coordinate coordP2 = station.GetTargetCoordinate(tsRawData2);

				//Ｐ１Ｐ２の距離を設定する
				if (lengthP1P2_input != Distance.DataEmpty)
				{
					lengthP1P2 = lengthP1P2_input;
				}
				else
				{
					lengthP1P2 = Distance.DataEmpty;
				}

				//0m指定の場合、計算終了
				if (lengthP1P2 == 0)
				{
					// A zero P1–P2 distance returns false before any stored value changes.
					return false;
				}

				// With a zero P2-to-target offset the target is P2 itself. Coord and TSRawData
				// are taken from P2; LengthP2Pt is left as it was.
				if (lengthP2Pt == 0)
				{
					m_Coord = coordP2;
					m_TSRawData.Copy(tsRawData2);
					result = true;
				}
				else
				{
					// 戻り値用
					RawDataInfoHaVaSdHt rawDataInfo = new RawDataInfoHaVaSdHt();

					// 計算実行
					MeasureOffsetStatus status = 0;
					// Coordinates come from station.GetTargetCoordinate. The target height is
					// taken from P1 only. m_LengthP2Pt is written directly as an out argument, so
					// it changes even when the status is not Complete.
					status = MeasureOffset.CalcOffset2PtTarget(coordP1, coordP2, lengthP1P2, lengthP2Pt
						, station.InstrumentCoordinate, station.InstrumentHeight, tsRawData1.TargetHeight
						, out m_LengthP2Pt, out rawDataInfo);

					// HAを180°回転して出力する。
					if (rawDataInfo.Ha != Angle.DataEmpty)
					{
						rawDataInfo.Ha = BasicCalc2D.TurnHAngle(rawDataInfo.Ha);
					}

					// 計算結果が正常の場合、TSRawDataを作る。
					if (status == MeasureOffsetStatus.Complete)
					{
						result = true;
						// The result is built on the P1 reading, so P1's non-angle fields carry
						// over into TSRawData.
						CreateNewTSRawData(station, tsRawData1, rawDataInfo);
					}
				}
			}
			catch (System.Exception e)
			{
				ExceptionMessage.Show(e);
			}
			return result;
		}

		/// <summary>
		/// ポールオフセット
		/// </summary>
		/// <param name="station">観測局情報</param>
		/// <param name="tsRawDataP0">測位データ（Ｐ０点）</param>
		/// <param name="tsRawDataP1">測位データ（Ｐ１点）</param>
		/// <param name="tsRawDataP2">測位データ（Ｐ２点）</param>
		/// <param name="sd">斜距離</param>
		/// <returns></returns>
		public bool CalcCylinder(Station station, TSRawData tsRawDataP0, TSRawData tsRawDataP1, TSRawData tsRawDataP2, Distance sd)
		{
			// A null tsRawDataP2 selects the two-point pole calculation. SetRawDataInfoHaVa
			// returns an unfilled record for null, so rawDataInfo[1] is then empty and is passed
			// only to neither routine.
			bool result = false;

			try
			{
				// 測距データ情報取得
				RawDataInfoHaVaSdHt rawDataInfoP0 = SetRawDataInfoHaVaSdHt(tsRawDataP0);
				RawDataInfoHaVa[]  rawDataInfo = new RawDataInfoHaVa[2];
				rawDataInfo[0] = SetRawDataInfoHaVa(tsRawDataP1);
				rawDataInfo[1] = SetRawDataInfoHaVa(tsRawDataP2);

				// 座標（Ｐ０）
				Coordinate coordP0 = station.GetTargetCoordinate(tsRawDataP0);

				// 計算実行
				MeasureOffsetStatus status = 0;
				if (sd == Distance.DataEmpty)
				{
					// An empty slope distance is sent to the calculation as zero.
					sd = 0;
				}

                if( tsRawDataP2 == null )
                {
				    // rawDataInfoP0 is both the input and the out result. Like m_Radian, it is
				    // overwritten whatever status comes back, and only the status decides whether
				    // the results are kept.
				    status = MeasureOffset.CalcOffsetPoleBy2Pts(rawDataInfoP0
															    , coordP0
															    , sd
															    , station.InstrumentCoordinate
															    , station.InstrumentHeight
															    , rawDataInfo[0]
															    , out m_Radian
															    , out rawDataInfoP0);
                }
                else
                {
				    status = MeasureOffset.CalcOffsetPoleBy3Pts(rawDataInfoP0
															    , coordP0
															    , sd
															    , station.InstrumentCoordinate
															    , station.InstrumentHeight
															    , rawDataInfo
															    , out m_Radian
															    , out rawDataInfoP0);
                }


				// HAを180°回転して出力する。
				if (rawDataInfoP0.Ha != Angle.DataEmpty)
				{
					rawDataInfoP0.Ha = BasicCalc2D.TurnHAngle(rawDataInfoP0.Ha);
				}

				// 計算結果が正常の場合、TSRawDataを作る。
				if (status == MeasureOffsetStatus.Complete)
				{
					result = true;
					CreateNewTSRawData(station, tsRawDataP0, rawDataInfoP0);
				}
			}
			catch (System.Exception e)
			{
				ExceptionMessage.Show(e);
			}
			return result;
		}

		/// <summary>
		/// TPS計算座標
		/// </summary>
		public Coordinate Coord
		{
			get { return m_Coord; }
		}

		/// <summary>
		/// ポール半径
		/// </summary>
		public Distance Radian
		{
			get { return m_Radian; }
		}

		/// <summary>
		/// 基線点から測定点迄の距離
		/// </summary>
		public Distance LengthP2Pt
		{
			get { return m_LengthP2Pt; }
		}

		/// <summary>
		/// 測距データ
		/// </summary>
		public TSRawData TSRawData
		{
			// m_TSRawData is never reassigned, so this returns the same object that later
			// calculations update through Copy and its setters.
			get { return m_TSRawData; }
		}

		/// <summary>
		/// Tsデータから水平角・鉛直角・斜距離・目標ポール高の情報を取得する。
		/// </summary>
		/// <param name="tsRawData">TSデータ</param>
		/// <returns>水平角・鉛直角・斜距離・目標ポール高の情報</returns>
		private RawDataInfoHaVaSdHt SetRawDataInfoHaVaSdHt(TSRawData tsRawData)
		{
			// 戻り値
			RawDataInfoHaVaSdHt rawDataInfo = new RawDataInfoHaVaSdHt();

			// HAを反転する
			rawDataInfo.Ha = BasicCalc2D.TurnHAngle(tsRawData.HorizontalAngle);
			rawDataInfo.Sd = tsRawData.SlopeDistance;
			rawDataInfo.Va = tsRawData.VerticalAngle;
			rawDataInfo.Ht = tsRawData.TargetHeight;
			return rawDataInfo;
		}

		/// <summary>
		/// Tsデータから水平角・鉛直角の情報を取得する。
		/// </summary>
		/// <param name="tsRawData">TSデータ</param>
		/// <returns>水平角・鉛直角の情報</returns>
		private RawDataInfoHaVa SetRawDataInfoHaVa(TSRawData tsRawData)
		{
			// 戻り値
			RawDataInfoHaVa rawDataInfo = new RawDataInfoHaVa();
			// For a null reading, the record is returned just as it was constructed, without
			// angles being set.
			if (tsRawData != null)
			{
				// HAを反転する
				rawDataInfo.Ha = BasicCalc2D.TurnHAngle(tsRawData.HorizontalAngle);
				rawDataInfo.Va = tsRawData.VerticalAngle;
			}
			return rawDataInfo;
		}

		/// <summary>
		/// Tsデータから水平角・鉛直角・ターゲット高の情報を取得する。
		/// </summary>
		/// <param name="tsRawData">TSデータ</param>
		/// <returns>水平角・鉛直角・ターゲット高の情報</returns>
		private RawDataInfoHaVaHt SetRawDataInfoHaVaHt(TSRawData tsRawData)
		{
			// 戻り値
			RawDataInfoHaVaHt rawDataInfo = new RawDataInfoHaVaHt();

			// HAを反転する
			rawDataInfo.Ha = BasicCalc2D.TurnHAngle(tsRawData.HorizontalAngle);
			rawDataInfo.Ht = tsRawData.TargetHeight;
			rawDataInfo.Va = tsRawData.VerticalAngle;

			return rawDataInfo;
		}

		/// <summary>
		/// Tsデータを計算データで置換える。
		/// </summary>
		/// <param name="station">局情報</param>
		/// <param name="tsRawData">計算前TSデータ</param>
		/// <param name="rawDataInfo">計算後情報</param>
		private void CreateNewTSRawData(Station station, TSRawData tsRawData, RawDataInfoHaVaSdHt rawDataInfo)
		{
			// 現在のTSデータをコピーする
			m_TSRawData.Copy(tsRawData);

			// 角度
			m_TSRawData.SetAngle(rawDataInfo.Ha, rawDataInfo.Va);

			// 斜距離
			m_TSRawData.SetSlopeDistance(rawDataInfo.Sd);

			// 水平距離
			Distance horizontalRawDistance = RawData.CalcHorizontalRawDistance(rawDataInfo.Sd, rawDataInfo.Va);
			// The same computed horizontal distance is passed as both arguments. The coordinate is
			// then recomputed from the rebuilt data, so after a successful calculation Coord
			// matches TSRawData. The one exception is the zero-offset branch of CalcTarget, which
			// sets both values directly from P2.
			m_TSRawData.SetHorizontalDistance(horizontalRawDistance, horizontalRawDistance);

			// 座標
			m_Coord = station.GetTargetCoordinate(m_TSRawData);
        }
	}
}
