/*
 * Converts between a cumulative distance along an alignment and a station number plus an
 * additional distance, and formats station values as display strings. A NumberPoint holds a
 * DbHorizontal and a DbBrake list. Each conversion first finds the nearest preceding DbBrake
 * entry, or falls back to the horizontal's start values, and uses it as the reference station. The
 * public calc methods store their results in the read-only properties only when the conversion
 * succeeds. ToString then renders those stored values. All distance comparisons and results go
 * through RoundCalc.RoundRoad, which works at millimetre precision.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.Calculation
{
	/// <summary>
	/// Holds one conversion result (cumulative distance, station number, additional distance,
	/// pitch) together with the alignment data used to compute it. Results are replaced only by the
	/// Calc methods or SetCumulativeDist.
	/// </summary>
	public class NumberPoint
	{
		#region 【プライベート メソッド】

		/// <summary>
		/// コンストラクタ
		/// </summary>
		private NumberPoint()
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public NumberPoint(DbHorizontal horizontal, List<DbBrake> brakeList)
		{
			// The break list is kept by reference, so any later changes the caller makes to the
			// list are seen by every later search. A null horizontal makes every conversion return
			// false.
			Horizontal = horizontal;
			BrakeList = brakeList;
		}

		#endregion

		#region 【プロパティ】

		/// <summary>
		/// スケールチェック全体での累計距離
		/// </summary>
		public Distance CumulativeDist
		{
			get;
			private set;
		}

		/// <summary>
		/// スケールチェック基点での追加距呼称番号
		/// </summary>
		public int StationNO
		{
			get;
			private set;
		}

		/// <summary>
		/// スケールチェック基点での追加距離
		/// </summary>
		public Distance AddDist
		{
			get;
			private set;
		}

		/// <summary>
		/// スケールチェック基点での呼称ピッチ
		/// </summary>
		public Distance Pitch
		{
			get;
			private set;
		}

		#endregion

		#region 【プライベート プロパティ】

		/// <summary>
		/// 主線情報
		/// </summary>
		private DbHorizontal Horizontal
		{
			get;
			set;
		}

		/// <summary>
		/// ブレーク情報リスト
		/// </summary>
		private List<DbBrake> BrakeList
		{
			get;
			set;
		}

		#endregion

		#region 【パブリック メソッド】

		/// <summary>
		/// 累計距離から測点番号を求める
		/// </summary>
		/// <param name="cumulativeDist">累計距離</param>
		/// <param name="pitch">呼称ピッチ</param>
		/// <returns>true成功</returns>
		public bool CalcStationNo(Distance cumulativeDist, Distance pitch)
		{
			return CalcStationNoModule(cumulativeDist, Horizontal, pitch, BrakeList);
		}

		/// <summary>
		/// 累計距離から測点番号を求める(内部処理用モジュール)
		/// </summary>
		/// <param name="cumulativeDist">累計距離</param>
		/// <param name="horizontal">水平線形情報</param>
		/// <param name="pitch">呼称ピッチ</param>
		/// <param name="brakeList">ブレーク情報リスト</param>
		/// <returns>true成功</returns>
		private bool CalcStationNoModule(Distance cumulativeDist, DbHorizontal horizontal, Distance pitch, List<DbBrake> brakeList)
		{
			// Results go into locals first so that a failed calculation leaves the previously
			// stored properties unchanged.
			int stationNO = 0;
			Distance addDist = Distance.DataEmpty;
			if (CalcStationNoMain(cumulativeDist, horizontal, pitch, brakeList, out stationNO, out addDist))
			{
				CumulativeDist = cumulativeDist;
				// The stored pitch is the pitch argument, which is also what the calculation uses.
				Pitch = pitch;
				StationNO = stationNO;
				AddDist = addDist;
				return true;
			}
			return false;
		}

		/// <summary>
		/// 累計距離から測点番号を求める(メインの処理)
		/// </summary>
		/// <param name="cumulativeDist">累計距離</param>
		/// <param name="horizontal">水平線形情報</param>
		/// <param name="pitch">呼称ピッチ</param>
		/// <param name="brakeList">ブレーク情報リスト</param>
		/// <param name="stationNO">[out] 測点番号</param>
		/// <param name="addDist">[out] 追加距離</param>
		/// <returns>true成功</returns>
		private static bool CalcStationNoMain(Distance cumulativeDist, DbHorizontal horizontal, Distance pitch, List<DbBrake> brakeList, out int stationNO, out Distance addDist)
		{
			// The cumulative distance, the horizontal and the pitch must all be present. A null or
			// empty break list is allowed: the search then returns null and the horizontal's start
			// values serve as the reference.
			if ((cumulativeDist != Distance.DataEmpty) && (horizontal != null) && (pitch != Distance.DataEmpty))
			{
				int calcStationNO = 0;
				Distance calcCumulativeDist = Distance.DataEmpty;
				Distance calcAfterAddDist = Distance.DataEmpty;
				// ブレークリストから検索対象未満のブレーク情報を取得
				DbBrake brake = SearchNearestDist(cumulativeDist, brakeList);
				if (brake != null)
				{
					calcStationNO = brake.AfterStationNO;
					calcCumulativeDist = brake.CumulativeDist;
					calcAfterAddDist = brake.AfterAddDist;
				}
				else
				{
					calcStationNO = horizontal.StartStationNO;
					calcCumulativeDist = horizontal.CumulativeDist;
					calcAfterAddDist = horizontal.StartAddDist;
				}
				// basicDist is the cumulative distance at which the reference station number has
				// zero additional distance. For example, a start at station 10 with cumulative 0
				// and start add 5 gives basicDist -5.
				Distance basicDist = calcCumulativeDist - calcAfterAddDist;
				Distance currentDist = cumulativeDist - basicDist;
				// Math.Floor rather than a cast keeps negative offsets on the lower station. With
				// the example above, cumulative 30 gives currentDist 35, number floor(35/20)=1,
				// station 11 and add 15.
				int number = (int)Math.Floor(currentDist / pitch);
				stationNO = calcStationNO + number;
				addDist = RoundCalc.RoundRoad(currentDist - number * pitch);
				// Rounding the remainder to 0.001 can lift a value such as 19.9996 to exactly the
				// pitch (20.000). The remainder is then moved into the next station, so the add
				// stays below the pitch.
				if (addDist >= pitch)
				{
					++stationNO;
					addDist -= pitch;
				}
				// 開始測点より前で、かつ追加距離が0以外のときは調整
				if (horizontal.StartStationNO > stationNO && addDist != 0)
				{
					++stationNO;
					addDist -= pitch;
				}
				return true;
			}
			// The out parameters must be assigned on the failure path as well. The caller ignores
			// them when the method returns false.
			stationNO = 0;
			addDist = Distance.DataEmpty;
			return false;
		}

		/// <summary>
		/// 累計距離から測点番号を求める（測点ピッチはデフォルト）
		/// </summary>
		/// <param name="cumulativeDist">累計距離</param>
		/// <returns>true成功</returns>
		public bool CalcStationNo(Distance cumulativeDist)
		{
			// Uses the horizontal's IntervalMain as the default pitch. Without a horizontal,
			// nothing is computed and the stored results stay unchanged.
			if (Horizontal != null)
			{
				return CalcStationNoModule(cumulativeDist, Horizontal, Horizontal.IntervalMain, BrakeList);
			}
			return false;
		}

		/// <summary>
		/// 測点番号から累計距離を求める
		/// </summary>
		/// <param name="afterStationNO">測点番号</param>
		/// <param name="afterAddDist">追加距離</param>
		/// <param name="pitch">呼称ピッチ</param>
		/// <returns>true成功</returns>
		public bool CalcCumulativeDist(int afterStationNO, Distance afterAddDist, Distance pitch)
		{
			return CalcCumulativeDistModule(afterStationNO, afterAddDist, Horizontal, pitch, BrakeList);
		}

		/// <summary>
		/// 測点番号から累計距離を求める(内部処理用モジュール)
		/// </summary>
		/// <param name="afterStationNO">後測点番号</param>
		/// <param name="afterAddDist">後追加距離</param>
		/// <param name="horizontal">水平線形情報</param>
		/// <param name="pitch">呼称ピッチ</param>
		/// <param name="brakeList">ブレーク情報リスト</param>
		/// <returns>true成功</returns>
		private bool CalcCumulativeDistModule(int afterStationNO, Distance afterAddDist, DbHorizontal horizontal, Distance pitch, List<DbBrake> brakeList)
		{
			// CumulativeDist is assigned before the check, so a failure leaves it as DataEmpty.
			// StationNO, AddDist and Pitch keep their previous values in that case.
			CumulativeDist = CalcCumulativeDistMain(afterStationNO, afterAddDist, Horizontal, pitch, BrakeList);
			if (CumulativeDist != Distance.DataEmpty)
			{
				StationNO = afterStationNO;
				AddDist = afterAddDist;
				Pitch = pitch;
				return true;
			}
			return false;
		}

		/// <summary>
		/// 測点番号から累計距離を求める(メインの処理)
		/// </summary>
		/// <param name="afterStationNO">後測点番号</param>
		/// <param name="afterAddDist">後追加距離</param>
		/// <param name="horizontal">水平線形情報</param>
		/// <param name="pitch">呼称ピッチ</param>
		/// <param name="brakeList">ブレーク情報リスト</param>
		/// <returns>累計距離</returns>
		private static Distance CalcCumulativeDistMain(int afterStationNO, Distance afterAddDist, DbHorizontal horizontal, Distance pitch, List<DbBrake> brakeList)
		{
			int calcStationNO = 0;
			Distance calcCumulativeDist = Distance.DataEmpty;
			Distance calcAfterAddDist = Distance.DataEmpty;
			if ((horizontal != null) && (pitch != Distance.DataEmpty))
			{
				// ブレークリストから検索対象以前のブレーク情報を取得
				DbBrake brake = SearchNearestNO(afterStationNO, afterAddDist, pitch, brakeList);
				if (brake != null)
				{
					calcStationNO = brake.AfterStationNO;
					calcCumulativeDist = brake.CumulativeDist;
					calcAfterAddDist = brake.AfterAddDist;
				}
				else
				{
					calcStationNO = horizontal.StartStationNO;
					calcCumulativeDist = horizontal.CumulativeDist;
					calcAfterAddDist = horizontal.StartAddDist;
				}

				// Counts whole pitches from the reference station and then adds both additional
				// distances. For example, a reference at station 10, cumulative 100 and add 5,
				// queried for station 12 with add 3 at pitch 20, gives 100-5+40+3=138.
				Distance cumulativeDist = calcCumulativeDist - calcAfterAddDist + (afterStationNO - calcStationNO) * pitch + afterAddDist;
				return RoundCalc.RoundRoad(cumulativeDist);
			}
			return Distance.DataEmpty;
		}

		/// <summary>
		/// 測点番号から累計距離を求める
		/// </summary>
		/// <param name="afterStationNO">後測点番号</param>
		/// <param name="afterAddDist">後追加距離</param>
		/// <returns>true成功</returns>
		public bool CalcCumulativeDist(int afterStationNO, Distance afterAddDist)
		{
			if (Horizontal != null)
			{
				return CalcCumulativeDistModule(afterStationNO, afterAddDist, Horizontal, Horizontal.IntervalMain, BrakeList);
			}
			return false;
		}

		/// <summary>
		/// 累計距離から測点番号を求める(専用処理)
		/// </summary>
		/// <param name="cumulativeDist">累計距離</param>
		/// <param name="pitch">呼称ピッチ</param>
		/// <returns>true成功</returns>
		public bool CalcCumulativeDistForSP(Distance cumulativeDist, Distance pitch)
		{
			// The int cast truncates toward zero. For example, 245.3 at pitch 20 gives station 12
			// with add 5.3, while a negative distance produces a negative additional distance on a
			// station at or above it. The pair is then converted back through the break-aware
			// calculation.
			int stationNO = (int)(cumulativeDist / pitch);
			Distance addDist = cumulativeDist - (stationNO * pitch);
			return CalcCumulativeDistModule(stationNO, addDist, Horizontal, pitch, BrakeList);
		}

		/// <summary>
		/// 累計距離を選択値に合わせて更新
		/// </summary>
		/// <param name="cumulativeDist">選択値に合わせた累計距離</param>
		public void SetCumulativeDist(Distance cumulativeDist)
		{
			// Only CumulativeDist is replaced. StationNO, AddDist and Pitch keep the values from
			// the last calculation.
			CumulativeDist = cumulativeDist;
		}

		#endregion

		#region 【パブリック メソッド(static)】

		/// <summary>
		/// 指定値以前の近いブレーク情報を取得
		/// </summary>
		/// <param name="afterStationNO">比較対象として探す後測点番号</param>
		/// <param name="afterAddDist">比較対象として探す後追加距離</param>
		/// <param name="pitch">呼称ピッチ</param>
		/// <param name="brakeList">ブレーク情報リスト</param>
		/// <returns>対象ブレーク情報</returns>
		public static DbBrake SearchNearestNO(int afterStationNO, Distance afterAddDist, Distance pitch, List<DbBrake> brakeList)
		{
			// Station and add are folded into the single value station*pitch+add, so that two
			// entries can be ordered. The result is the entry with the largest such value that
			// does not exceed the target. Ties go to the later entry in the list because of >=.
			// The method returns null if the add or the pitch is empty, if the list is null or
			// empty, or if no entry qualifies.
			DbBrake brake = null;
			if (afterAddDist.HasValue && pitch.HasValue)
			{
				Distance calcStationNO = RoundCalc.RoundRoad(afterStationNO * pitch + afterAddDist);
				Distance calcedStationNO = Distance.DataEmpty;
				if ((brakeList != null) && (brakeList.Count > 0))
				{
					foreach (DbBrake tmpBrake in brakeList)
					{
						Distance tmpStationNO = RoundCalc.RoundRoad(tmpBrake.AfterStationNO * pitch + tmpBrake.AfterAddDist);
						if (tmpStationNO <= calcStationNO)
						{
							if ((calcedStationNO == Distance.DataEmpty) || (tmpStationNO >= calcedStationNO))
							{
								calcedStationNO = tmpStationNO;
								brake = tmpBrake;
							}
						}
					}
				}
			}
			return brake;
		}

		/// <summary>
		/// 指定値以前の近いブレーク情報を取得
		/// </summary>
		/// <param name="cumulativeDist">比較対象として探す累計距離</param>
		/// <param name="brakeList">ブレーク情報リスト</param>
		/// <returns>対象ブレーク情報</returns>
		public static DbBrake SearchNearestDist(Distance cumulativeDist, List<DbBrake> brakeList)
		{
			// Entries are filtered by rounded cumulative distance, but the best one is chosen by
			// unrounded distance. Among entries at an equal distance, the later one in the list
			// wins. The method returns null when the list is null or empty or when every entry
			// lies beyond the target.
			DbBrake resultBrake = null;
			if ((brakeList != null) && (brakeList.Count > 0))
			{
				foreach (DbBrake brake in brakeList)
				{
					if (RoundCalc.RoundRoad(brake.CumulativeDist) <= RoundCalc.RoundRoad(cumulativeDist))
					{
						if ((resultBrake == null) || (brake.CumulativeDist >= resultBrake.CumulativeDist))
						{
							resultBrake = brake;
						}
					}
				}
			}
			return resultBrake;
		}

		/// <summary>
		/// 指定値以後の近いブレーク情報を取得
		/// </summary>
		/// <param name="cumulativeDist">比較対象として探す累計距離</param>
		/// <param name="brakeList">ブレーク情報リスト</param>
		/// <returns>対象ブレーク情報</returns>
		public static DbBrake SearchNearestOverDist(Distance cumulativeDist, List<DbBrake> brakeList)
		{
			// Returns the first entry in list order whose rounded cumulative distance is greater
			// than the target, then stops. This is the nearest such entry only if the list is
			// ordered by distance.
			DbBrake resultBrake = null;
			if ((brakeList != null) && (brakeList.Count > 0))
			{
				foreach (DbBrake brake in brakeList)
				{
					if (RoundCalc.RoundRoad(brake.CumulativeDist) > RoundCalc.RoundRoad(cumulativeDist))
					{
						if (resultBrake == null)
						{
							resultBrake = brake;
							break;
						}
					}
				}
			}
			return resultBrake;
		}

		/// <summary>
		/// 指定累計距離と近いブレーク情報を取得
		/// </summary>
		/// <param name="beforeStationNO">比較対象として探す前測点番号</param>
		/// <param name="beforeAddDist">比較対象として探す前追加距離</param>
		/// <param name="pitch">呼称ピッチ</param>
		/// <param name="brakeList">ブレーク情報リスト</param>
		/// <returns>対象ブレーク情報</returns>
		public static DbBrake SearchNearestBeforeNO(int beforeStationNO, Distance beforeAddDist, Distance pitch, List<DbBrake> brakeList)
		{
			// Performs the same search as SearchNearestNO: the entry with the largest
			// station*pitch+add that does not exceed the given before-station value, with ties
			// going to the later entry.
			DbBrake brake = null;
			if (beforeAddDist.HasValue && pitch.HasValue)
			{
				Distance calcStationNO = RoundCalc.RoundRoad(beforeStationNO * pitch + beforeAddDist);
				Distance calcedStationNO = Distance.DataEmpty;
				if ((brakeList != null) && (brakeList.Count > 0))
				{
					foreach (DbBrake tmpBrake in brakeList)
					{
						// The break's after-station value is compared against a station-based
						// scalar, as in SearchNearestNO.
						Distance tmpStationNO = RoundCalc.RoundRoad(tmpBrake.AfterStationNO * pitch + tmpBrake.AfterAddDist);
						if (tmpStationNO <= calcStationNO)
						{
							if ((calcedStationNO == Distance.DataEmpty) || (tmpStationNO >= calcedStationNO))
							{
								calcedStationNO = tmpStationNO;
								brake = tmpBrake;
							}
						}
					}
				}
			}
			return brake;
		}

		/// <summary>
		/// 指定累計距離と近いブレーク情報を取得
		/// </summary>
		/// <param name="pitch">呼称ピッチ</param>
		/// <param name="brakeList">ブレーク情報リスト</param>
		/// <returns>対象ブレーク情報</returns>
		public static DbBrake SearchMaxAfterDist(Distance pitch, List<DbBrake> brakeList)
		{
			// Picks the entry whose after-station value, station*pitch+add, is the largest in the
			// whole list, with ties going to the later entry. It returns null for an empty pitch
			// or an empty list.
			DbBrake brake = null;
			if (pitch.HasValue)
			{
				Distance calcedStationNO = Distance.DataEmpty;
				if ((brakeList != null) && (brakeList.Count > 0))
				{
					foreach (DbBrake tmpBrake in brakeList)
					{
						Distance tmpStationNO = RoundCalc.RoundRoad(tmpBrake.AfterStationNO * pitch + tmpBrake.AfterAddDist);
						if (!calcedStationNO.HasValue || (tmpStationNO >= calcedStationNO))
						{
							calcedStationNO = tmpStationNO;
							brake = tmpBrake;
						}
					}
				}
			}
			return brake;
		}

		#endregion

		#region 【パブリック メソッド(DbLviewListData基準)】

		/// <summary>
		/// 測点情報文字列を取得
		/// </summary>
		/// <param name="prifix">プレフィクス</param>
		/// <returns>予備丁番号から作成した文字列</returns>
		public string ToString(string prifix)
		{
			return ToString(StationNO, AddDist, Pitch, prifix);
		}

		/// <summary>
		/// 測点情報文字列を取得
		/// </summary>
		/// <param name="stationNO">測点番号</param>
		/// <param name="addDist">追加距離</param>
		/// <param name="pitch">呼称ピッチ</param>
		/// <param name="prifix">プレフィクス</param>
		/// <returns>予備丁番号から作成した文字列</returns>
		public static string ToString(int stationNO, Distance addDist, Distance pitch, string prifix)
		{
			// The display style and the unit are read from stored settings through RegistryMgr.
			// The defaults are NO_AddDist and Meter.
			PointDspStyle pointDspStyle = (PointDspStyle)((int)RegistryMgr.GetValue("Project", "PointDspStyle", (int)PointDspStyle.NO_AddDist));
			DistanceUnit currentUnit = (DistanceUnit)RegistryMgr.GetValue(@"Settings\Unit", "Distance", (int)DistanceUnit.Meter);
			// Additional and cumulative distances are rounded to 0.001 in the current unit before
			// they are formatted.
			double roundValue = 0.001;
			string distanceFormatString = Distance.MakeFormatString(currentUnit, roundValue.ToString());
			string result = null;

			switch (pointDspStyle)
			{
				case PointDspStyle.NO_AddDist: // 通常
					Distance round = Distance.Round(addDist, currentUnit, roundValue);
					// A negative add carries its own minus sign from formatting, so no "+" is
					// inserted. A zero add prints the station number alone.
					if ( round < 0)
					{
						result = prifix + stationNO.ToString() + round.ToString(distanceFormatString);
					}
					else if (round == 0)
					{
						result = prifix + stationNO.ToString();
					}
					else
					{
						result = prifix + stationNO.ToString() + "+" + round.ToString(distanceFormatString);
					}
					break;
				case PointDspStyle.CumulativeDist:	// 累計距離
				case PointDspStyle.SK_3digit: // SK(3桁)
				case PointDspStyle.SK_2digit: // SK(2桁)
					// These styles ignore the prefix and show the total distance,
					// station*pitch+add, split into an upper part and a remainder. For feet units,
					// the split is done on the value converted to feet.
					Distance cumulativeDist = Distance.Round(stationNO * pitch + addDist, currentUnit, 0.001);
					double dbcumulativeDist = cumulativeDist;
					#region 単位変換
					switch (currentUnit)
					{
						case DistanceUnit.IFeet:
							dbcumulativeDist = cumulativeDist.ToIFeet();
							break;
						case DistanceUnit.UFeet:
							dbcumulativeDist = cumulativeDist.ToUFeet();
							break;
					}
					#endregion

					int dspLowerStationNO = pointDspStyle == PointDspStyle.SK_2digit ? 100 : 1000;
					// The cast truncates toward zero. For example, 12345.6 with a divisor of 1000
					// gives upper 12 and remainder 345.6, and -1250 gives upper -1 and remainder
					// -250.
					int upperStationNo = (int)dbcumulativeDist / dspLowerStationNO;

					string sign = string.Empty;
					Distance cumulativeDistMod = (Distance)(dbcumulativeDist - (upperStationNo * dspLowerStationNO));
					// The remainder is shown unsigned. When the upper part is 0, the sign would
					// otherwise be lost, so it is added explicitly: -250 becomes sign "-", upper 0
					// and remainder 250. With upper -1, the int's own minus sign is enough.
					if (cumulativeDistMod < 0)
					{
						cumulativeDistMod = (Distance)Math.Abs(cumulativeDistMod);
						if (upperStationNo == 0)
						{
							sign = "-";
						}
					}
					string delimiter = (pointDspStyle == PointDspStyle.CumulativeDist ? "K" : "+");

					// A whole-number remainder is padded with no decimals ("000" or "00"), while a
					// fractional one gets three decimals. SK_2digit uses two integer digits to
					// match its divisor of 100.
					if (cumulativeDistMod == (Distance)Math.Floor(cumulativeDistMod))
					{
						string formatFraction = pointDspStyle == PointDspStyle.SK_2digit ? "00" : "000";
						result = sign + upperStationNo.ToString() + delimiter + ((Distance)cumulativeDistMod).ToString(formatFraction);
					}
					else
					{
						string formatFraction = pointDspStyle == PointDspStyle.SK_2digit ? "00.000" : "000.000";
						result = sign + upperStationNo.ToString() + delimiter + ((Distance)cumulativeDistMod).ToString(formatFraction);
					}
					break;
				default: // 絶対(の場合は、上記のcaseではない場合の挙動で良いのですが、コードを読むときの可読性を考慮して明示的に記述しています)
					// Absolute always uses the unit format string. Any other style not listed
					// above prints a whole-number distance without a format and a fractional one
					// with it.
					Distance distance = Distance.Round(stationNO * pitch + addDist, currentUnit, 0.001);
					if (pointDspStyle == PointDspStyle.Absolute)
					{
						result = prifix + distance.ToString(distanceFormatString);
					}
					else
					{
						if (distance == (Distance)Math.Floor(distance))
						{
							result = prifix + distance.ToString();
						}
						else
						{
							result = prifix + distance.ToString(distanceFormatString);
						}
					}
					break;
			}

			return result;
		}

		#endregion
		/// <summary>
		/// NumberPoint専用計算関数クラス
		/// </summary>
		static class RoundCalc
		{
			/// <summary>
			/// 距離計算用の丸め
			/// </summary>
			/// <param name="input"></param>
			/// <returns></returns>
			public static Distance RoundRoad(Distance input)
			{
				// All comparisons and results in this class go through this rounding to 0.001 m,
				// so small floating-point differences do not change which entry is chosen or which
				// station is used.
				return Distance.Round(input, DistanceUnit.Meter, 0.001);
			}
		}
	}
}
