/*
 * Turns offset observations into raw data (horizontal angle, vertical angle, slope distance,
 * target height) for the real target point, with the telescope centre as the origin. Each public
 * method checks that its inputs have values and then works out a horizontal distance, local
 * north/east/height components or a target coordinate. It passes these to SetRawDataInfoByHD,
 * SetRawDataInfo or CalcRawDataFromCoord to build the result. General means a needed value is
 * missing, ErrorBadOffset means the geometry cannot be solved, and Complete means success.
 */
using System;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.Common.Calculation;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// オフセット観測の計算。器械点（望遠鏡中心）を原点とした局所座標で、
	/// 視準点の測距データから目標点の測距データを求める。
	/// 水平角は北から右回り、鉛直角は天頂角（望遠鏡反転時は 2π - 天頂角）。
	/// </summary>
	public static class MeasureOffset
	{
		/// <summary>
		/// テープオフセット
		/// </summary>
		/// <param name="rawDataInfo">視準点の測距データ</param>
		/// <param name="targetHeight">ターゲット高</param>
		/// <param name="instrumentZ">器械点の標高（局所座標で計算するため使わない）</param>
		/// <param name="tape">視準点から目標点までの前後・左右・上下</param>
		/// <param name="result">目標点の測距データ</param>
		public static MeasureOffsetStatus CalcOffsetTape(RawDataInfoHaVaSdHt rawDataInfo, Distance targetHeight, Distance instrumentZ, TapeOffsetElements tape, ref RawDataInfoHaVaSdHt result)
		{
			// Ht is not checked, because the result's target height comes from the targetHeight
			// parameter.
			if (!rawDataInfo.Ha.HasValue || !rawDataInfo.Va.HasValue || !rawDataInfo.Sd.HasValue)
			{
				return MeasureOffsetStatus.General;
			}
			// The trig below uses the zenith angle returned by RawData.CalcZenithVA, not Va
			// directly, so Va's face only comes back in through SetRawDataInfo.
			double zenith = RawData.CalcZenithVA(rawDataInfo.Va);
			// The back/forward tape lengthens or shortens the line of sight in plan; Value turns
			// an empty tape entry into 0, so that component adds no shift.
			double hd = rawDataInfo.Sd * Math.Sin(zenith) + Value(tape.BackFoward);
			double right = Value(tape.LeftRight);
			// Rotates (forward, right) by Ha, measured clockwise from north: with Ha 90°, hd 10
			// and right 2, n = -2 and e = 10, because right of a view to the east is south.
			double n = hd * Math.Cos(rawDataInfo.Ha) - right * Math.Sin(rawDataInfo.Ha);
			double e = hd * Math.Sin(rawDataInfo.Ha) + right * Math.Cos(rawDataInfo.Ha);
			// Height of the target above the telescope centre, from the sighted point plus the
			// up/down tape.
			double v = rawDataInfo.Sd * Math.Cos(zenith) + Value(tape.UpDown);
			// The original Va is passed so that the result keeps the same telescope face.
			return SetRawDataInfo(n, e, v, rawDataInfo.Va, targetHeight, ref result);
		}

		/// <summary>
		/// 角度オフセット（距離は rawDataInfo0、方向は rawDataInfo1）
		/// </summary>
		public static MeasureOffsetStatus CalcOffsetAngle(RawDataInfoHaVaSdHt rawDataInfo0, RawDataInfoHaVa rawDataInfo1, ref RawDataInfoHaVaSdHt result)
		{
			// rawDataInfo0's Ha is not needed: only its distance is kept, and the direction comes
			// wholly from rawDataInfo1.
			if (!rawDataInfo0.Va.HasValue || !rawDataInfo0.Sd.HasValue || !rawDataInfo1.Ha.HasValue || !rawDataInfo1.Va.HasValue)
			{
				return MeasureOffsetStatus.General;
			}
			// Sd 10 at zenith 90° gives hd 10; if the second direction has zenith 60°,
			// SetRawDataInfoByHD returns Sd 10 / sin 60° ≈ 11.547 along that line.
			double hd = rawDataInfo0.Sd * Math.Sin(RawData.CalcZenithVA(rawDataInfo0.Va));
			return SetRawDataInfoByHD(hd, rawDataInfo1, rawDataInfo0.Ht, ref result);
		}

		/// <summary>
		/// 斜距離オフセット（視準線上に offsetSD を加える）
		/// </summary>
		public static MeasureOffsetStatus CalcOffsetSD(RawDataInfoHaVaSdHt rawDataInfo, Distance offsetSD, ref RawDataInfoHaVaSdHt result)
		{
			// Ha and Va are not checked and are copied as they are, even when empty.
			if (!rawDataInfo.Sd.HasValue || !offsetSD.HasValue)
			{
				return MeasureOffsetStatus.General;
			}
			Distance sd = rawDataInfo.Sd + offsetSD;
			// The offset may be negative: Sd 5 with offset -6 gives -1, which is rejected.
			if (sd <= 0)
			{
				return MeasureOffsetStatus.ErrorBadOffset;
			}
			// A new object is built, so the caller's rawDataInfo is not changed.
			RawDataInfoHaVaSdHt info = new RawDataInfoHaVaSdHt();
			info.Ha = rawDataInfo.Ha;
			info.Va = rawDataInfo.Va;
			info.Ht = rawDataInfo.Ht;
			info.Sd = sd;
			result = info;
			return MeasureOffsetStatus.Complete;
		}

		/// <summary>
		/// 水平距離オフセット（角度の観測に水平距離を与える）
		/// </summary>
		public static MeasureOffsetStatus CalcOffsetHD(RawDataInfoHaVaHt rawDataInfo, Distance offsetHD, ref RawDataInfoHaVaSdHt result)
		{
			// The observation has no slope distance; offsetHD supplies the whole horizontal
			// distance.
			if (!rawDataInfo.Ha.HasValue || !rawDataInfo.Va.HasValue || !offsetHD.HasValue)
			{
				return MeasureOffsetStatus.General;
			}
			return SetRawDataInfoByHD(offsetHD, rawDataInfo, rawDataInfo.Ht, ref result);
		}

		/// <summary>
		/// 2点ターゲットオフセット。目標点は P1→P2 の延長上、P2 から lengthP2Pt の点。
		/// lengthP1P2 があれば観測した P1P2 間をその長さとして縮尺する。
		/// </summary>
		/// <param name="lengthP2PtResult">観測座標上の P2 から目標点までの距離</param>
		public static MeasureOffsetStatus CalcOffset2PtTarget(Coordinate coordP1, Coordinate coordP2, Distance lengthP1P2, Distance lengthP2Pt
			, Coordinate instrument, Distance instrumentHeight, Distance targetHeight
			, out Distance lengthP2PtResult, out RawDataInfoHaVaSdHt result)
		{
			// The out values are set first so they are defined on every early return.
			lengthP2PtResult = Distance.DataEmpty;
			result = new RawDataInfoHaVaSdHt();
			if (!coordP1.IsExist2D() || !coordP2.IsExist2D() || !lengthP2Pt.HasValue)
			{
				return MeasureOffsetStatus.General;
			}
			// Z is used only when both points have it; otherwise the extension is in plan only,
			// and the target has no Z.
			bool hasZ = coordP1.Z.HasValue && coordP2.Z.HasValue;
			double dn = coordP2.N - coordP1.N;
			double de = coordP2.E - coordP1.E;
			double dz = hasZ ? coordP2.Z - coordP1.Z : 0.0;
			double length = Math.Sqrt(dn * dn + de * de + dz * dz);
			if (length == 0.0)
			{
				return MeasureOffsetStatus.ErrorBadOffset;
			}
			// P1(0,0), P2(3,4), lengthP2Pt 2: without lengthP1P2 the scale is 2/5 = 0.4 and the
			// target is (4.2, 5.6); with lengthP1P2 = 4 the scale is 0.5, the target is (4.5, 6.0)
			// and lengthP2PtResult is 2.5.
			double scale = lengthP1P2.HasValue ? lengthP2Pt / lengthP1P2 : lengthP2Pt / length;
			lengthP2PtResult = length * scale;
			Coordinate target = new Coordinate(coordP2.N + dn * scale, coordP2.E + de * scale
				, hasZ ? coordP2.Z + dz * scale : Distance.DataEmpty);
			// Target height and instrument height are passed in the order that
			// CalcRawDataFromCoord expects (ht, then hi).
			return CalcRawDataFromCoord(target, instrument, targetHeight, instrumentHeight, ref result);
		}

		/// <summary>
		/// ポールオフセット（中心方向は P0、P1 はポールの端）
		/// </summary>
		public static MeasureOffsetStatus CalcOffsetPoleBy2Pts(RawDataInfoHaVaSdHt rawDataInfoP0, Coordinate coordP0, Distance sd
			, Coordinate instrument, Distance instrumentHeight, RawDataInfoHaVa rawDataInfoP1
			, out Distance radius, out RawDataInfoHaVaSdHt result)
		{
			// P0 is sighted at the pole centre, so center is 0 and the half angle is the rotation
			// from P0 to the edge P1.
			double half = Math.Abs(DiffAngle(rawDataInfoP0.Ha, rawDataInfoP1.Ha));
			return CalcOffsetPole(rawDataInfoP0, coordP0, sd, instrument, instrumentHeight, half, 0.0, out radius, out result);
		}

		/// <summary>
		/// ポールオフセット（P1・P2 はポールの両端、中心方向はその二等分線）
		/// </summary>
		public static MeasureOffsetStatus CalcOffsetPoleBy3Pts(RawDataInfoHaVaSdHt rawDataInfoP0, Coordinate coordP0, Distance sd
			, Coordinate instrument, Distance instrumentHeight, RawDataInfoHaVa[] rawDataInfo
			, out Distance radius, out RawDataInfoHaVaSdHt result)
		{
			// P1 at 10° and P2 at 14° give diff 4°, half 2° and a bisector at 12°; if P0 reads
			// 11°, center is 1°. The array needs at least two entries.
			double diff = DiffAngle(rawDataInfo[0].Ha, rawDataInfo[1].Ha);
			double center = DiffAngle(rawDataInfoP0.Ha, rawDataInfo[0].Ha + diff / 2.0);
			return CalcOffsetPole(rawDataInfoP0, coordP0, sd, instrument, instrumentHeight, Math.Abs(diff) / 2.0, center, out radius, out result);
		}

		/// <summary>
		/// 座標から測距データを求める
		/// </summary>
		/// <param name="target">目標点座標</param>
		/// <param name="station">器械点座標</param>
		/// <param name="ht">ターゲット高</param>
		/// <param name="hi">器械高</param>
		/// <param name="result">測距データ（標高がなければ水平角のみ）</param>
		public static MeasureOffsetStatus CalcRawDataFromCoord(Coordinate target, Coordinate station, Distance ht, Distance hi, ref RawDataInfoHaVaSdHt result)
		{
			if (!target.IsExist2D() || !station.IsExist2D())
			{
				return MeasureOffsetStatus.General;
			}
			RawDataInfoHaVaSdHt info = new RawDataInfoHaVaSdHt();
			info.Ht = ht;
			double dn = target.N - station.N;
			double de = target.E - station.E;
			double hd = Math.Sqrt(dn * dn + de * de);
			// When the target is straight above or below the station, Ha stays empty because there
			// is no horizontal direction.
			if (hd != 0.0)
			{
				// atan2(de, dn) measures clockwise from north, matching the Ha convention.
				info.Ha = Angle.Normalization(Math.Atan2(de, dn));
			}
			// The result is stored before the Z check, so a 2D-only target still delivers Ha and
			// Ht together with the ErrorSlopeDistanceZero status.
			result = info;
			if (!target.Z.HasValue || !station.Z.HasValue)
			{
				return MeasureOffsetStatus.ErrorSlopeDistanceZero;
			}
			// Compares the target point (Z + ht) with the telescope centre (Z + hi); an empty
			// height counts as 0.
			double v = (target.Z + Value(ht)) - (station.Z + Value(hi));
			double sd = Math.Sqrt(hd * hd + v * v);
			if (sd == 0.0)
			{
				return MeasureOffsetStatus.ErrorSlopeDistanceZero;
			}
			info.Sd = sd;
			// A zenith-style angle: hd 10 with v 10 gives 45°, and a target below the telescope
			// gives more than 90°.
			info.Va = Math.Atan2(hd, v);
			return MeasureOffsetStatus.Complete;
		}

		/// <summary>
		/// ポール中心の計算。half はポールの見込み角の半分、center は P0 から中心方向への回転角。
		/// 前面までの水平距離 d、中心までの水平距離 D、半径 r について r = D·sin(half)、d = D - r。
		/// </summary>
		private static MeasureOffsetStatus CalcOffsetPole(RawDataInfoHaVaSdHt rawDataInfoP0, Coordinate coordP0, Distance sd
			, Coordinate instrument, Distance instrumentHeight, double half, double center
			, out Distance radius, out RawDataInfoHaVaSdHt result)
		{
			radius = Distance.DataEmpty;
			result = new RawDataInfoHaVaSdHt();
			if (!rawDataInfoP0.Va.HasValue || !rawDataInfoP0.Sd.HasValue || !coordP0.IsExist2D() || !instrument.IsExist2D())
			{
				return MeasureOffsetStatus.General;
			}
			// This range also keeps 1 - sin(half) above 0 for the division below.
			if (half <= 0.0 || half >= Math.PI / 2.0)
			{
				return MeasureOffsetStatus.ErrorBadOffset;
			}
			// sd is added to the slope distance before the reduction to horizontal, giving d, the
			// distance to the pole face.
			double hd = (rawDataInfoP0.Sd + Value(sd)) * Math.Sin(RawData.CalcZenithVA(rawDataInfoP0.Va));
			// From r = D·sin(half) and d = D - r, D = d / (1 - sin(half)): with d 10 and half 30°,
			// D is 20 and r is 10.
			double length = hd / (1.0 - Math.Sin(half));
			radius = length * Math.Sin(half);

			// 器械点→P0 の水平方向を center だけ回して中心の方向とする
			double dn = coordP0.N - instrument.N;
			double de = coordP0.E - instrument.E;
			// The centre direction comes from the coordinates of the instrument and P0, not from
			// P0's Ha, so the two points must not coincide.
			double dist = Math.Sqrt(dn * dn + de * de);
			if (dist == 0.0)
			{
				return MeasureOffsetStatus.ErrorBadOffset;
			}
			double un = dn / dist;
			double ue = de / dist;
			// Rotates the unit vector clockwise by center: north (1,0) rotated by 90° gives (0,1),
			// east.
			double cn = un * Math.Cos(center) - ue * Math.Sin(center);
			double ce = ue * Math.Cos(center) + un * Math.Sin(center);
			// The centre takes P0's Z; if it is empty, CalcRawDataFromCoord gives only Ha.
			Coordinate coordCenter = new Coordinate(instrument.N + cn * length, instrument.E + ce * length, coordP0.Z);
			return CalcRawDataFromCoord(coordCenter, instrument, rawDataInfoP0.Ht, instrumentHeight, ref result);
		}

		/// <summary>
		/// 水平距離と方向（水平角・鉛直角）から測距データを作る
		/// </summary>
		private static MeasureOffsetStatus SetRawDataInfoByHD(double hd, RawDataInfoHaVa direction, Distance ht, ref RawDataInfoHaVaSdHt result)
		{
			double zenith = RawData.CalcZenithVA(direction.Va);
			// A direction straight up or down has sin(zenith) of 0 and cannot carry a horizontal
			// distance.
			if (hd <= 0.0 || Math.Sin(zenith) <= 0.0)
			{
				return MeasureOffsetStatus.ErrorBadOffset;
			}
			RawDataInfoHaVaSdHt info = new RawDataInfoHaVaSdHt();
			info.Ha = direction.Ha;
			info.Va = direction.Va;
			info.Ht = ht;
			info.Sd = hd / Math.Sin(zenith);
			result = info;
			return MeasureOffsetStatus.Complete;
		}

		/// <summary>
		/// 局所座標（北・東・高さ）から測距データを作る。鉛直角は元の望遠鏡の向き（正・反）に合わせる。
		/// </summary>
		private static MeasureOffsetStatus SetRawDataInfo(double n, double e, double v, Angle va, Distance ht, ref RawDataInfoHaVaSdHt result)
		{
			double hd = Math.Sqrt(n * n + e * e);
			double sd = Math.Sqrt(hd * hd + v * v);
			// hd of 0 leaves Ha undefined, so a target straight above or below is rejected.
			if (hd == 0.0 || sd == 0.0)
			{
				return MeasureOffsetStatus.ErrorBadOffset;
			}
			double zenith = Math.Atan2(hd, v);
			RawDataInfoHaVaSdHt info = new RawDataInfoHaVaSdHt();
			info.Ha = Angle.Normalization(Math.Atan2(e, n));
			// A Va above π marks the reversed face: a zenith of 80° with an original Va of 275°
			// gives 280°.
			info.Va = (va > Math.PI) ? 2.0 * Math.PI - zenith : zenith;
			info.Sd = sd;
			info.Ht = ht;
			result = info;
			return MeasureOffsetStatus.Complete;
		}

		/// <summary>
		/// a から b への回転角（-π～π）
		/// </summary>
		private static double DiffAngle(Angle a, Angle b)
		{
			// IEEERemainder subtracts the nearest multiple of 2π: b 350° and a 10° give 340° →
			// -20°.
			double diff = Math.IEEERemainder(b - a, 2.0 * Math.PI);
			return diff;
		}

		/// <summary>
		/// 値のない距離は 0 とする
		/// </summary>
		private static double Value(Distance distance)
		{
			return distance.HasValue ? (double)distance : 0.0;
		}
	}
}
