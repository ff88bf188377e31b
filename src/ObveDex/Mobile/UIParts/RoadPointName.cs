/*
 * Converts a road point name between the text a user types and its numeric parts: station number,
 * addition distance and cumulative distance. The constructor reads the pitch, prefix and display
 * style from NamePrmIO. ToString formats the name for the configured style and returns it, while
 * CreateRoadData_FromPointName only fills the fields. Both dispatch on m_PointDspStyle, either to
 * the station parser (prefix, number, optional signed addition) or to the cumulative-distance
 * parsers that accept "1K234.5", "12+34" or prefix-plus-distance text. The parse paths set
 * m_CumulativeDist, m_StationNO and m_AddDist together, and each call overwrites this state, so
 * read the properties right after the call they describe.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using System.Text.RegularExpressions;
namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 計画機能で使用する点名に関するクラス
	/// </summary>
	public class RoadPointName : PointNameUtility
	{
		#region ! デフォルトのコンストラクタ
		/// <summary>
		/// デフォルトのコンストラクタ
		/// </summary>
		public RoadPointName()
		{
			// 共通のパラメータを読み込む
			NamePrmIO namePrmIO = new NamePrmIO();
			// Pitch, prefix and display style are read once here and stay fixed unless the Pitch
			// or PrefixNO setters change them; parsing never rereads the parameters.
			namePrmIO.Read();
			m_Pitch = namePrmIO.Pitch;
			m_PrefixNO = namePrmIO.PrefixNO;
			m_PointDspStyle = namePrmIO.PntDspStyle;
			// Starts with station 0, addition 0, an empty cumulative distance and no success, so
			// the properties read as nothing parsed until a ToString or
			// CreateRoadData_FromPointName call.
			m_StationNO = 0;
			m_AddDist = 0;
			m_CumulativeDist = Distance.DataEmpty;
			m_Success = false;
		}
		#endregion

		#region ! 表示用の名前作成
		/// <summary>
		/// 表示用の名前作成</summary>
		/// <param name="input">入力された名称</param>
		/// <returns>整形後の名称</returns>
		public string ToString(string input)
		{
			// NO_AddDist uses station-plus-addition text, CumulativeDist joins the thousands and
			// the remainder with "K", SK_3digit and SK_2digit join them with "+" at steps of 1000
			// or 100, and SP_CumulativeDist writes the prefix plus the plain distance.
			switch (m_PointDspStyle)
			{
				case PointDspStyle.NO_AddDist:
					return ToString_Station(input);

				case PointDspStyle.CumulativeDist:
					return ToString_CumulativeDist(input, "K", m_PointDspStyle);

				case PointDspStyle.SP_CumulativeDist:
					return ToString_SPCumulativeDist(input);

				case PointDspStyle.SK_3digit:
				case PointDspStyle.SK_2digit:
					return ToString_CumulativeDist(input, "+", m_PointDspStyle);
			}

			// Any style not listed above is handled as NO_AddDist.
			return ToString_Station(input);
		}

		/// <summary>
		/// Sta.表示用の名前に変換
		/// </summary>
		/// <param name="input">Sta.表示用の名前。変換に失敗した場合はinputパラメータを反す</param>
		/// <returns>Sta.表示用の名前</returns>
		private string ToString_Station(string input)
		{
			// Cleared first so that a failed parse below leaves Success false.
			m_Success = false;

			// null here means the input does not begin with the prefix; with no prefix configured,
			// the whole input passes through.
			string afterPrefixNO = GetAfterPrefix(input);
			if (afterPrefixNO != null)
			{
				if (AnalizeAfterPrefix(afterPrefixNO) == true)
				{
					m_Success = true;
					// The name is rebuilt from the parsed fields rather than echoed: with prefix
					// "No" and pitch 20, "no12 + 45" comes back as "No14+" followed by 5 formatted
					// at 0.001.
					return ToString_Main(m_PrefixNO, 1, m_StationNO, Sepalater, m_AddDist);
				}
			}
			else
			{
				m_Success = true;
			}

			// On failure the raw input goes to DivideDoubleString, the numeric fields are reset,
			// and the caller gets the text back unchanged.
			DivideDoubleString(input);
			FailInputStr();

			return input;
		}

		/// <summary>
		/// [ToString_Station]のローカル関数<br/>
		/// 入力値の処理に失敗した時は初期データを入力
		/// </summary>
		private void FailInputStr()
		{
			// The addition is reset to DataEmpty here, not to the constructor's 0.
			m_CumulativeDist = Distance.DataEmpty;
			m_StationNO = 0;
			m_AddDist = Distance.DataEmpty;

		}

		/// <summary>
		/// [ToString_Station]のローカル関数<br/>
		/// 入力された文字からプレフィックスと一致する場所を取得
		/// </summary>
		/// <param name="input">入力された文字</param>
		/// <returns>「プリフィックス」の後の数値</returns>
		private string GetAfterPrefix(string input)
		{
			// 空白のとき
			if (string.IsNullOrEmpty(m_PrefixNO) == true)
				return input;

			// 最初に文字列置換を行った文字列と一致しないとき
			if (input.StartsWith(m_PrefixNO, System.StringComparison.CurrentCultureIgnoreCase) == false)
				return null;

			// The prefix is matched ignoring case but removed by its length, so "NO12" with prefix
			// "No" yields "12".
			return input.Substring(m_PrefixNO.Length);
		}

		/// <summary>
		/// [ToString_Station]のローカル関数<br/>
		/// 「プレフィックス」の後の数値を解析
		/// </summary>
		/// <param name="stationStr">LocalToString_Stationのパラメータ</param>
		/// <returns></returns>
		private bool AnalizeAfterPrefix(string stationStr)
		{
			try
			{
				// The pattern takes a signed station number, then optionally + or - and an
				// addition, with spaces allowed around the sign and at the end: "12", "-3",
				// "12+45.5" and "12 - 7" match, but a leading space or text after the addition
				// does not.
				Match m = m_StnParsePattern.Match(stationStr);
				if (m.Success == false)
				{
					return false;
				}
				// int.Parse keeps the sign of the number; an overflowing number throws, and the
				// catch below turns that into false.
				m_StationNO = int.Parse(m.Groups["no"].Value);

				// An empty addition group, as in "12+", leaves the addition at 0 and skips
				// normalisation.
				m_AddDist = 0;
				if (string.IsNullOrEmpty(m.Groups["add"].Value) == false)
				{
					// The addition is read in the configured distance unit and given the sign
					// typed before it. It is then rounded, and Calc moves whole pitches into the
					// station number.
					m_AddDist = Distance.Parse(m.Groups["add"].Value, ConstantData.DistanceUnit);

					if (m.Groups["sgn"].Value == "-")
					{
						m_AddDist *= -1;
					}
                    m_AddDist = RoundEx.Round(m_AddDist, ConstantData.DistanceUnit, ConstantData.DistanceCumulativeRound);

					Calc(m_StationNO, m_AddDist);
				}
				// Rebuilt from the normalised station and addition: station 14, pitch 20 and
				// addition 5 give 285.
				m_CumulativeDist = CalcCumulativeDist();
				// NumFlag and Sign follow the sign of the normalised addition, not of the
				// entered text.
				NumFlag = (m_AddDist != 0.0);
				Sign = (m_AddDist.Data < 0) ? -1 : ((m_AddDist.Data > 0) ? 1 : 0);

				// 出力値作成
				if (m_AddDist != 0)
				{
					// Sepalater keeps the sign as typed, String holds the prefix and station, and
					// Num holds the addition; with no addition, String is only the prefix and the
					// station becomes Num.
					Sepalater = m.Groups["sgn"].Value; //符号保持用の変数
					String = m_PrefixNO + ToString001(m_StationNO, 1);
					Num = tostring(m_AddDist);
				}
				else
				{

					Sepalater = "";
					String = m_PrefixNO;
					Num = ToString001(m_StationNO, 1);
				}
				return true;
			}
			catch
			{
			}
			// Any exception while parsing or normalising is swallowed and reported as false.
			return false;
		}

		/// <summary>
		/// 距離表示用の名前に変換
		/// </summary>
		/// <param name="input">距離表示用の名前。変換に失敗した場合はinputパラメータを反す</param>
		/// <returns>距離表示用の名前</returns>
		private string ToString_CumulativeDist(string input, string unit, PointDspStyle pointDspStyle)
		{
			// The TextBox exists only so ToolDistance can run its input check on the text; the
			// using block disposes it on return.
			using (TextBox tb = new TextBox())
			{
				ToolDistance toolBaseMeasure_BP = new ToolDistance(new BaseComboTextParent(tb, false) { NoUnitText = input });
				toolBaseMeasure_BP.Unit = false;
				toolBaseMeasure_BP.WarningMessage = false;
				// OnCheckInputData decides whether the text is a plain distance; only then is it
				// reformatted.
				m_Success = toolBaseMeasure_BP.OnCheckInputData();
				if (m_Success == true)
				{
					tb.Text = ToString_CumulativeDistMain(toolBaseMeasure_BP.Data, unit, pointDspStyle);
					m_CumulativeDist = toolBaseMeasure_BP.Data;
					// The cumulative distance is split by pitch, truncating toward zero: 1234.5
					// with pitch 20 gives station 61 and addition 14.5.
					m_StationNO = (int)(m_CumulativeDist.Data / m_Pitch.Data);
					m_AddDist = m_CumulativeDist - m_StationNO * m_Pitch;
					return tb.Text;
				}
				m_CumulativeDist = Distance.DataEmpty;
				// Text that is not a plain distance, such as "1K234.5", is parsed here to fill the
				// fields, but the caller still receives the input text unchanged.
				ToString_CumulativeDistEx(input, unit, pointDspStyle);
				return input;
			}
		}

		/// <summary>
		/// [ToString_CumualtiveDist]のローカル関数<br/>
		/// 距離表示用の名前に変換
		/// </summary>
		/// <param name="data">入力データ</param>
		/// <returns>距離表示用の名前</returns>
		private string ToString_CumulativeDistMain(Distance data, string unit, PointDspStyle pointDspStyle)
		{
			// The sign is removed first so the split works on the magnitude, then restored as a
			// leading "-".
			bool sign = (data.Data >= 0) ? true : false;
			data = Math.Abs(data.Data);
			// The step is 100 for SK_2digit and 1000 otherwise, and the remainder is zero-padded
			// to 2 or 3 digits. So 1234 becomes "1K234" in CumulativeDist style, 12034 becomes
			// "12K034", and 1234 in SK_2digit becomes "12+34".
			double digit = (pointDspStyle == PointDspStyle.SK_2digit) ? 100 : 1000;
			int kiro = (int)(data.Data / digit);
			int add = (int)(data.Data - ((int)(kiro * digit)));
			string keta = (pointDspStyle == PointDspStyle.SK_2digit) ? "2" : "3";
			string addText = string.Format("{0," + keta + ":d" + keta + "}", add);
			string output = string.Empty;

			if (sign == false)
			{
				output = "-";
			}

			output = output + kiro.ToString() + unit + addText;

			//mした値を1/1000して0.000以下の数値を取得
			Distance remainder = data - (int)(kiro * digit);
			//0.000以下があるとき
			Distance fraction = remainder - (int)remainder.Data;
			// Decimals are appended only when IsIntegerNumber finds the leftover fraction not
			// whole; whole values get no decimal part.
			if (IsIntegerNumber(fraction) == false)
			{
				//0.000を取り出す　[ex]0.48→48
				int thousandths = (int)(fraction.Data * 1000);
				string fractionText = "." + thousandths.ToString("000");
				output = output + fractionText;
			}
			return output;
		}

		/// <summary>
		/// 追加距離付きの名前に変換
		/// </summary>
		/// <param name="input">追加距離付きの名称。変換に失敗した場合はinputパラメータを反す</param>
		/// <returns>追加距離付きの名称</returns>
		private string ToString_SPCumulativeDist(string input)
		{
			using (TextBox tb = new TextBox())
			{
				ToolDistance toolBaseMeasure_BP = new ToolDistance(new BaseComboTextParent(tb, false) { NoUnitText = input });
				toolBaseMeasure_BP.Unit = false;
				toolBaseMeasure_BP.WarningMessage = false;
				m_Success = toolBaseMeasure_BP.OnCheckInputData();
				if (m_Success == true)
				{
					tb.Text = ToString_SPCumulativeDistMain(toolBaseMeasure_BP.Data);
					m_CumulativeDist = toolBaseMeasure_BP.Data;
					m_StationNO = (int)(m_CumulativeDist.Data / m_Pitch.Data);
					m_AddDist = m_CumulativeDist - m_StationNO * m_Pitch;
					return tb.Text;
				}
				m_CumulativeDist = Distance.DataEmpty;
				// As in the cumulative path, a failed check falls back to the SP parser to fill
				// the fields, and the input is returned as typed.
				ToString_SPCumulativeDistEx(input);
				return input;
			}
		}

		/// <summary>
		/// [ToString_SPCumualtiveDist]のローカル関数<br/>
		/// 追加距離付きの名前に変換
		/// </summary>
		/// <returns>追加距離付きの名称</returns>
		private string ToString_SPCumulativeDistMain(Distance data)
		{
			//ﾏｲﾅｽが入ると、浮動小数点型の計算がうまくいかない時があるので、一度round処理してから、小数部分を求める。
			Distance fraction = RoundEx.Round(data - (int)data.Data, ConstantData.DistanceUnit, ConstantData.DistanceMeasureRound);

			string output = string.Empty;
			// A non-zero fraction is written through RoundEx at measurement rounding; a whole
			// distance uses Distance's own ToString.
			if (fraction != 0)
			{
				output = m_PrefixNO + RoundEx.ToString(data, ConstantData.DistanceUnit, ConstantData.DistanceMeasureRound, false);
			}
			else
			{
				output = m_PrefixNO + data.ToString();
			}
			return output;
		}
        #endregion

        #region ! 道路の点名

        /// <summary>
        /// 道路の点名をRoadDataに登録する<br/> 
        /// 任意測点、μ-LISは、それぞれ初期値のまま
        /// </summary>
        /// <param name="input">点名</param>
        public void CreateRoadData_FromPointName(string input)
		{
			// Fills StationNO, AddDist, CumulativeDist and Success without returning text; the
			// station path still builds a name, which is discarded.
			switch (m_PointDspStyle)
			{
				case PointDspStyle.NO_AddDist:
					ToString_Station(input);
					break;

				case PointDspStyle.CumulativeDist:
					ToString_CumulativeDistEx(input, "K", m_PointDspStyle);
					break;

				case PointDspStyle.SP_CumulativeDist:
					ToString_SPCumulativeDistEx(input);
					break;

				case PointDspStyle.SK_3digit:
				case PointDspStyle.SK_2digit:
					ToString_CumulativeDistEx(input, "+", m_PointDspStyle);
					break;

				default:
					ToString_Station(input);
					break;
			}
		}

		/// <summary>
		/// 距離累加データを入手<br/>
		/// カッコ付き数値だけでなく、カッコ無し数値、複数項入力にも対応。
		/// </summary>
		/// <param name="input">入力された距離累加の数値データ</param>
		/// <returns>データを入手したか</returns>
		private bool ToString_CumulativeDistEx(string input, string unit, PointDspStyle pointDspStyle)
		{
			// Empty input returns false without touching m_Success, so Success keeps whatever the
			// previous call left.
			if (string.IsNullOrEmpty(input) == true || string.IsNullOrEmpty(unit) == true)
			{
				return false;
			}

			// データの添字に使いたいので、大文字に変換する
			input = input.ToUpper();

			// 入力された名称の中に[unit]を探し、Indexを取得する
			string pattern = string.Format("[{0}]", unit);
			// The unit goes into a character class, so its first occurrence splits the text, and
			// upper-casing lets a lowercase "k" match. "1K200+34.5" splits into "1" and
			// "200+34.5"; with unit "+", "12+34" splits into "12" and "34".
			Match unitMatch = Regex.Match(input, pattern);
			if (unitMatch.Success == true)
			{
				// K ~ の数値が入っている文字列 ([unit]の前)
				string romaTextNum = input.Substring(0, unitMatch.Index);
				// 符号
				Distance sig = 1;
				// A minus anywhere before the unit makes the whole base negative; int.Parse below
				// must still accept that text as an integer.
				Match sigMatch = Regex.Match(romaTextNum, "[-]");
				if (sigMatch.Success == true)
				{
					sig = -1;
				}
				// 加算分の数値が入っている文字列 ([unit]の後)
				int romaTextNumFollowingIndex = unitMatch.Index + 1;
				// These index and length checks reject a unit at the very end, so "1K" fails
				// instead of reading an empty addition.
				int romaTextNumFollowingLength = input.Length - (unitMatch.Index + 1);

				// Cleared here, so text that contains the unit but does not parse leaves Success
				// false.
				m_Success = false;
				if (0 <= romaTextNumFollowingIndex && romaTextNumFollowingIndex < input.Length && romaTextNumFollowingLength >= 0)
				{
					try
					{
						string romaTextNumFollowNum = input.Substring(romaTextNumFollowingIndex, romaTextNumFollowingLength);

						int kilo = int.Parse(romaTextNum);
						double divisor = (pointDspStyle == PointDspStyle.SK_2digit) ? 100.0f : 1000.0f;
						// The base is the number before the unit times 1000 (100 for SK_2digit),
						// with the sign reapplied: "1K…" starts from 1000, and "12+…" in SK_2digit
						// starts from 1200.
						Distance cumulativeDist = (sig * Math.Abs((kilo * divisor)));
						// The single-number form is tried before the a+b form; "200+34.5" fails A
						// and passes B, so "1K200+34.5" gives 1000 + 234.5 = 1234.5.
						if (CumulativeDistParseA(cumulativeDist, romaTextNumFollowNum) == true)
						{
							return true;
						}
						if (CumulativeDistParseB(cumulativeDist, romaTextNumFollowNum) == true)
						{
							return true;
						}
					}
					catch
					{
						// int.Parseは、変換の余地が無く入力された文字が無効なら例外を起こす。
						// ここはエラー無し入力された文字が無効なら、Success = false
					}
				}
			}
			return false;
		}

		/// <summary>
		/// 距離累加データを入手(距離累加データがない時)
		/// </summary>
		/// <param name="cumulativeDist">入力値から念の為Kと+にて計算した数値</param>
		/// <param name="input">[A]+[B]入力時は,入力値のうち[A]の後の数値 </param>
		/// <returns>データを入手したか</returns>
		private bool CumulativeDistParseA(Distance cumulativeDist, string input)
		{
			// An optional sign and then one number; the sign applies to the addition only, not to
			// the base.
			Regex addAReg = new Regex(@"^(?<sig>[-+]{0,1})(?<add>\d*[.]{0,1}\d*)$");
			Match AMatch = addAReg.Match(input);
			if (AMatch.Success == true)
			{
				Distance add = Distance.Parse(AMatch.Groups["add"].Value);
				if (AMatch.Groups["sig"].Value == "-")
				{
					add *= -1;
				}
				SetCumulativeData(cumulativeDist, add);
				return true;
			}
			return false;
		}

		/// <summary>
		/// 距離累加データを入手(距離累加データがある時)
		/// </summary>
		/// <param name="cumulativeDist">入力値から念の為Kと+にて計算した数値</param>
		/// <param name="input">[A]+[B]入力時は,入力値のうち[A]の後の数値 </param>
		/// <returns>データを入手したか</returns>
		private bool CumulativeDistParseB(Distance cumulativeDist, string input)
		{
			// Two numbers joined by + or -; an empty second part leaves just the first, so this
			// also matches a bare number that A would already take.
			Regex addReg = new Regex(@"^(?<addA>\d*[.]{0,1}\d*)(?<sig>[-+]{0,1})(?<addB>\d*[.]{0,1}\d*)$");
			Match match = addReg.Match(input);
			if (match.Success == true)
			{
				double add = Distance.Parse(match.Groups["addA"].Value).Data;
				if (string.IsNullOrEmpty(match.Groups["addB"].Value) == false)
				{
					double r = Distance.Parse(match.Groups["addB"].Value).Data;
					if (match.Groups["sig"].Value == "-")
					{
						r *= -1;
					}
					add += r;
				}
				SetCumulativeData(cumulativeDist, add);
				return true;
			}
			return false;
		}

		/// <summary>
		/// 距離累加の値を加算
		/// </summary>
		/// <param name="cumulativeDistA">出力値のうちの距離累加</param>
		/// <param name="cumulativeDistB">追加距離</param>
		private void SetCumulativeData(Distance cumulativeDistA, Distance cumulativeDistB)
		{
			// The typed total is converted by FeetToMeter in the configured unit before the pitch
			// split.
			m_CumulativeDist = FeetToMeter(cumulativeDistA + cumulativeDistB, ConstantData.DistanceUnit);
			// For example, 1234.5 with pitch 20 gives station 61 and addition 14.5; truncation
			// toward zero makes -30 give station -1 and addition -10.
			m_StationNO = (int)(m_CumulativeDist.Data / m_Pitch.Data);
			m_AddDist = m_CumulativeDist - m_StationNO * m_Pitch;
			m_Success = true;
		}

		/// <summary>
		/// フィートを,メートルに変換
		/// </summary>
		/// <param name="input"></param>
		/// <param name="distanceUnit"></param>
		/// <returns></returns>
		private static Distance FeetToMeter(Distance input, DistanceUnit distanceUnit)
		{
			// Only the two feet units are converted; Meter and any other unit pass the value
			// through unchanged.
			Distance outputData = Distance.DataEmpty;
			switch (distanceUnit)
			{
				case DistanceUnit.IFeet:
					outputData = Distance.IFeetToMeter(input.Data);
					break;
				case DistanceUnit.UFeet:
					outputData = Distance.UFeetToMeter(input.Data);
					break;
				case DistanceUnit.Meter:
				default:
					outputData = input;
					break;
			}
			return outputData;
		}

		/// <summary>
		/// 追加距離付きの数値データを入手(SP工事)
		/// </summary>
		/// <param name="input">入力された追加距離付きの数値データ</param>
		private void ToString_SPCumulativeDistEx(string input)
		{
			// データの添字に使いたいので、大文字に変換する
			input = input.ToUpper();

			// 入力された名称の中にPrefixNOを入力を探し、Indexを取得する
			Match preMatch = Regex.Match(input, Regex.Escape(m_PrefixNO), RegexOptions.IgnoreCase);

			// The prefix must start the text. Matching ignores case and regex characters in the
			// prefix are escaped, so an empty prefix matches at 0 and leaves the whole input as
			// the number.
			if (preMatch.Success == true && preMatch.Index == 0)
			{
				// プレフィックスの通し番号が入っている文字の中から、一致する文字列を抽出
				int romaTextNumFollowingIndex = preMatch.Index;
				int romaTextNumFollowingLength = input.Length - preMatch.Length;

				m_Success = false;
				if (0 <= romaTextNumFollowingIndex && romaTextNumFollowingIndex < input.Length && romaTextNumFollowingLength >= 0)
				{
					string romaTextNumFollowNum = input.Substring(preMatch.Length, romaTextNumFollowingLength);
					try
					{
						// The prefix followed by "123.4" is taken by A, and the prefix followed by
						// "100+23.4" by B, giving 123.4; if neither matches, m_Success stays false
						// and this method changes nothing else.
						if (SPCumulativeDistParseA(romaTextNumFollowNum) == true)
						{
							return;
						}
						if (SPCumulativeDistParseB(romaTextNumFollowNum) == true)
						{
							return;
						}
					}
					catch
					{
						// int.Parseは、変換の余地が無く入力された文字が無効なら例外を起こす。
						// ここはエラー無し入力された文字が無効なら、Success = false
					}
				}
			}
		}

		/// <summary>
		/// 距離累加データを入手(距離累加データがない時)(SP工事)
		/// </summary>
		/// <param name="input">[A]+[B]入力時は,入力値のうち[A]の後の数値 </param>
		/// <returns>データを入手したか</returns>
		private bool SPCumulativeDistParseA(string input)
		{
			// Unlike the non-SP parser, the sign is inside the captured number and there is no
			// base to add, so the value is the full distance.
			Regex addAReg = new Regex(@"^(?<add>[-+]{0,1}\d*[.]{0,1}\d*)$");
			Match AMatch = addAReg.Match(input);
			if (AMatch.Success == true)
			{
				Distance add = Distance.Parse(AMatch.Groups["add"].Value);
				SetSPCumulativeData(add);
				return true;
			}
			return false;
		}

		/// <summary>
		/// 距離累加データを入手(距離累加データがある時)(SP工事)
		/// </summary>
		/// <param name="input">[A]+[B]入力時は,入力値のうち[A]の後の数値 </param>
		/// <returns>データを入手したか</returns>
		private bool SPCumulativeDistParseB(string input)
		{
			// The first number may carry its own sign, so "-100-3" gives -103.
			Regex addReg = new Regex(@"^(?<addA>[-+]{0,1}\d*[.]{0,1}\d*)(?<sig>[-+]{0,1})(?<addB>\d*[.]{0,1}\d*)$");
			Match match = addReg.Match(input);
			if (match.Success == true)
			{
				double add = Distance.Parse(match.Groups["addA"].Value).Data;
				if (string.IsNullOrEmpty(match.Groups["addB"].Value) == false)
				{
					double r = Distance.Parse(match.Groups["addB"].Value).Data;
					if (match.Groups["sig"].Value == "-")
					{
						r *= -1;
					}
					add += r;
				}
				SetSPCumulativeData(add);
				return true;
			}
			return false;
		}

		/// <summary>
		/// 距離累加の値を加算(SP工事)
		/// </summary>
		/// <param name="input">入力値のうちの距離累加</param>
		private void SetSPCumulativeData(Distance input)
		{
			// Same conversion and pitch split as SetCumulativeData, but with no base distance
			// added.
			m_CumulativeDist = FeetToMeter(input, ConstantData.DistanceUnit);
			m_StationNO = (int)(m_CumulativeDist.Data / m_Pitch.Data);
			m_AddDist = m_CumulativeDist - m_StationNO * m_Pitch;
			m_Success = true;
		}

		/// <summary>
		/// 整数かどうか？測量丸め桁数で判断
		/// </summary>
		/// <param name="input">判断したい数値</param>
		/// <returns>true:整数である / false;整数でない</returns>
		public static bool IsIntegerNumber(Distance input)
		{
			// Rounding to measurement precision first keeps tiny float residue from making a whole
			// value look fractional; the rounded value is then compared with its truncated integer
			// part.
			Distance rounded = RoundEx.Round(input, ConstantData.DistanceUnit, ConstantData.DistanceMeasureRound);
			if (rounded - (int)rounded.Data == 0)
			{
				return true;
			}
			return false;
		}
        #endregion

        #region ! プロパティ
        /// <summary>
        /// 名前内の表示されないTag
        /// </summary>
        public string PrefixNO
		{
			get { return m_PrefixNO; }
			// Only code in the same assembly can change the prefix, and the change affects later
			// parses, not fields already set.
			internal set { m_PrefixNO = value; }
		}

		/// <summary>
		/// 測点No
		/// </summary>
		public int StationNO
		{
			get { return m_StationNO; }
		}

		/// <summary>
		/// 測点に対する追加距離。
		/// お尻がSPのときは追加距離、Oのときは距離累加とみなせるので、点名→距離累加（表面距離）露出の時はAddDistプロパティ経由で譲渡
		/// </summary>
		public Distance AddDist
		{
			get { return m_AddDist; }
			// Setting AddDist, like setting Pitch below, does not recompute StationNO or
			// CumulativeDist.
			set { m_AddDist = value; }
		}

		/// <summary>
		/// 測点ピッチ
		/// </summary>
		public Distance Pitch
		{
			get { return m_Pitch; }
			set { m_Pitch = value; }
		}

		/// <summary>
		/// 距離累加
		/// </summary>
		/// <remarks>
		/// 短縮距離点は以下の場合計算できるはず
		/// (STnO,Pitch,AddDist,) →短縮点％が設定されているので推測できる
		/// 短縮率は画面に表示する。
		/// </remarks>
		public Distance CumulativeDist
		{
			get { return m_CumulativeDist; }
		}

		/// <summary>
		/// 記名OKか
		/// </summary>
		public bool Success
		{
			// Set by each parse path; read it right after the call whose result it should
			// describe.
			get { return m_Success; }
		}
		#endregion

		#region ! メンバ変数
		/// <summary>
		/// 特有の変更処理等
		/// </summary>
		private PointDspStyle m_PointDspStyle;

		/// <summary>
		/// 名前内の表示されないTag
		/// </summary>
		private string m_PrefixNO;

		/// <summary>
		/// 測点No
		/// </summary>
		private int m_StationNO;

		/// <summary>
		/// 測点に対する追加距離。
		/// お尻がSPのときは追加距離、Oのときは距離累加とみなせるので、点名→距離累加（表面距離）露出の時はAddDistプロパティ経由で譲渡
		/// </summary>
		private Distance m_AddDist;

		/// <summary>
		/// 測点ピッチ
		/// </summary>
		private Distance m_Pitch;

		/// <summary>
		/// 距離累加
		/// </summary>
		/// <remarks>
		/// 短縮距離点は以下の場合計算できるはず
		/// (STnO,Pitch,AddDist,) →短縮点％が設定されているので推測できる
		/// 短縮率は画面に表示する。
		/// </remarks>
		private Distance m_CumulativeDist;

		/// <summary>
		/// 記名OKか
		/// </summary>
		private bool m_Success;

		/// <summary>
		/// Sta.で解析する正規表現パターン
		/// </summary>
		private static Regex m_StnParsePattern = new Regex(@"^(?<no>[-+]{0,1}\d+)\s*(?:(?<sgn>[-+])\s*(?<add>\d*\.{0,1}\d*)){0,1}\s*$");
        #endregion

        #region ! PointNameUtilityクラス派生メンバー

        /// <summary>
        /// 作成値を文字列に変換
        /// </summary>
        /// <param name="prefixNO">FILE名</param>
        /// <param name="length">絶対値部の文字列長</param>
        /// <param name="stationNo">点名の番号部</param>
        /// <param name="sep">"+"か"-"のどちらか</param>
        /// <param name="addDist">追加距離</param>
        /// <returns>文字列に変換後の値</returns>
        private string ToString_Main(string prefixNO, int length, int stationNo, string sep, Distance addDist)
		{
			// IsPreFixNo compares against m_PrefixNO exactly, so when ToString_Station passes
			// m_PrefixNO the check passes and the name is built.
			if (IsPreFixNo(prefixNO) == false)
			{
				return string.Empty;
			}

			string output;
			// A zero or empty addition prints the station alone. Otherwise the separator carries
			// the sign and the addition is printed as a magnitude, so station 14, separator "-"
			// and addition -5 read as "14-" followed by 5.
			if ((addDist == 0) || (addDist == Distance.DataEmpty))
			{
				output = prefixNO + ToString001(stationNo, length);
			}
			else
			{
				output = prefixNO + ToString001(stationNo, length) + sep + tostring(Math.Abs(addDist.Data));
			}
			m_Success = true;
			return output;
		}

		/// <summary>
		/// 数値を文字列に変換
		/// </summary>
		/// <param name="input">変換したい数値</param>
		/// <param name="keta">桁数</param>
		/// <returns>変換後の文字列</returns>
		private string ToString001(int input, int keta)
		{
			// keta is both the field width and the zero-pad count: keta 3 turns 7 into "007", and
			// keta 1 prints the number as it is, including any minus sign.
			string converseData = keta.ToString();
			return string.Format("{0," + converseData + ":d" + converseData + "}", input);
		}

		/// <summary>
		/// 起算点から1つずらした結果を記名を算出
		/// <br/>測点=整数測点+追加距離となるが
		/// <br/>測点*1.1(=11)+15 のときは測点=13+追加距離 となる<br/>
		/// </summary>
		/// <param name="inputInt">起算点</param>
		/// <param name="inputDistance">加算距離</param>
		private void Calc(int inputInt, Distance inputDistance)
		{
			//小数点以下の表示を削除する
			m_StationNO = (int)(inputDistance / m_Pitch).Data + inputInt;
			// Whole pitches in the addition move into the station and the remainder stays as the
			// addition: station 12, pitch 20 and addition 45 give station 14 and addition 5, with
			// the division truncated toward zero.
			m_AddDist = inputDistance % m_Pitch;

			// 2桁までの表示に合わせ、丸めの桁数を変更する。
            m_AddDist = RoundEx.Round(m_AddDist, ConstantData.DistanceUnit, ConstantData.DistanceCumulativeRound);

			// Rounding can lift a remainder just under the pitch up to the full pitch; this moves
			// it one more station in the direction of its sign so the addition stays below the
			// pitch.
			if (Math.Abs(m_AddDist.Data) >= m_Pitch.Data)
			{
				if (m_AddDist.Data >= 0)
				{
					m_AddDist -= m_Pitch;
					m_StationNO += 1;
				}
				else
				{
					m_AddDist += m_Pitch;
					m_StationNO -= 1;
				}

                m_AddDist = RoundEx.Round(m_AddDist, ConstantData.DistanceUnit, ConstantData.DistanceCumulativeRound);
			}
		}

		/// <summary>
		/// 距離累加を算出する。
		/// </summary>
		/// <returns>距離累加</returns>
		private Distance CalcCumulativeDist()
		{
			// A missing addition counts as zero, so the result is just station times pitch.
			if (m_AddDist.HasValue == false)
			{
				return m_StationNO * m_Pitch;
			}
			return m_StationNO * m_Pitch + m_AddDist;
		}

		/// <summary>
		/// 表面距離を文字列に変換
		/// </summary>
		/// <param name="input">変換したい距離入力値</param>
		/// <returns>変換後の文字列</returns>
		private static string tostring(Distance input)
		{
			// Additions are written at a fixed 0.001, independent of the measurement rounding used
			// elsewhere.
			return RoundEx.ToString(input, ConstantData.DistanceUnit, 0.001, false);
		}

		/// <summary>
		/// 初動記名と初動記名の後の値を分解<br/>
		/// 入力された値が初動記名かどうかを判別
		/// </summary>
		/// <param name="input">入力値</param>
		/// <returns>入力された値が初動記名ならtrue</returns>
		/// <remarks>
		/// 例として入力パターンは以下の通り
		///  No’001,STnO+  0.0
		/// </remarks>
		private bool IsPreFixNo(string input)
		{
			// 空白つきはここでは扱わない。
			// 不正な空白の値はコンスタントに登録できませんのでボツ。
			if (m_PrefixNO != input)
			{
				// This comparison is exact and case-sensitive, unlike the case-insensitive prefix
				// match used when parsing.
				return false;
			}
			return true;
		}
		#endregion
	}
}
