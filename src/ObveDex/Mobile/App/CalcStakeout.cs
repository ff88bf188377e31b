/*
 * Works out how far a measured point lies from a stakeout point, as seen from an instrument
 * station held in a Station of its own. Initialize hands the instrument and stake coordinates to a
 * StakeDiffCalc and stores the horizontal angle from instrument to stake as the offset. CalcDiff
 * turns raw total-station data into a coordinate through the station, lets StakeDiffCalc fill
 * Width and Length, and records the height difference. CalcDiffHA compares a measured horizontal
 * angle with that offset. Changing the station or the stake coordinate re-runs Initialize.
 */
using System;

namespace ObveDex.Mobile.App
{
	/// <summary>杭ねらいの差距計算クラス</summary>
	public class CalcStakeout
	{
		/// <summary>杭ねらい差距計算処理</summary>
		StakeDiffCalc m_StakeDiffCalc;
		/// <summary>杭ねらい座標</summary>
		Common.Coordinate m_CoordStakeout;
		Station m_Station = new Station();
		/// <summary>基準点設置データの標高-逆打ちプリズム設置データの標高</summary>
		Common.Distance m_DiffUpDown = Common.Distance.DataEmpty;
		/// <summary>逆打ち逆ねらい点オフセット角（ラジアン）</summary>
		Common.Angle m_Offset = 0;
		/// <summary>器械点局所座標系平面距離</summary>
		Common.Distance m_HolizontalDistance = Common.Distance.DataEmpty;

		/// <summary>杭ねらい計算クラスのコンストラクタです。</summary>
		public CalcStakeout(Station station, Common.Coordinate coordStakeout)
		{
			// The station is copied in before Initialize, because Initialize reads its instrument
			// coordinate.
			m_Station.Copy(station);
			Initialize(coordStakeout);
		}

		/// <summary>
		/// 杭ねらいの差距の幅を取得/設定
		/// </summary>
		public Common.Distance Width
		{
			get
			{
				return m_StakeDiffCalc.Width;
			}
			set
			{
				m_StakeDiffCalc.Width = value;
			}
		}

		/// <summary>
		/// 杭ねらいの差距の長さを取得/設定
		/// </summary>
		public Common.Distance Length
		{
			get
			{
				return m_StakeDiffCalc.Length;
			}
			set
			{
				m_StakeDiffCalc.Length = value;
			}
		}

		/// <summary>基準点設置データの標高-逆打ちプリズム設置データの標高を取得。</summary>
		public Common.Distance DiffUpDown
		{
			get
			{
				return m_DiffUpDown;
			}
		}

		/// <summary>杭ねらい座標を取得/設定。</summary>
		public Common.Coordinate CoordStakeout
		{
			get
			{
				return m_CoordStakeout;
			}
			set
			{
				m_CoordStakeout = value;
				Initialize(value);
			}
		}

		/// <summary>逆打ち逆ねらいオフセット角を取得。</summary>
		public Common.Angle HorizontalAngle
		{
			get
			{
				return m_Offset;
			}
		}

		/// <summary>器械設置局所座標上の杭ねらい座標の平面距離を取得。 </summary>
		public Common.Distance HolizontalDistance
		{
			get
			{
				if (m_Station != null)
				{
					Common.Coordinate insCoord = m_Station.InstrumentCoordinate;
					// DataEmpty is returned when the instrument coordinate has no N or no E.
					if (insCoord.N != Common.Distance.DataEmpty && insCoord.E != Common.Distance.DataEmpty)
					{
						return m_Station.InstrumentCoordinate.CalcHorizontalDistance(m_CoordStakeout);
					}
				}
				return Common.Distance.DataEmpty;
			}
		}

		/// <summary>
		/// 逆打プリズムをタチレスモードで自動視準した場合の
		/// オフセット角を求める
		/// </summary>
		/// <param name="tsRawData">計測結果</param>
		/// <returns>オフセット角</returns>
		public Common.Angle CalcDiffHA(TSRawData tsRawData)
		{
			return CalcDiffHA(Common.Calculation.BasicCalc2D.TurnHAngle(tsRawData.HorizontalAngle), tsRawData.VerticalAngle, m_Offset);
		}

		/// <summary>逆打ちプリズムをタチレスモードで自動視準した場合のオフセット角度を求める。</summary>
		/// <param name="ha">計測結果水平角</param>
		/// <param name="Va">計測結果高度角</param>
		/// <param name="offset">オフセット角度</param>
		/// <returns></returns>
		Common.Angle CalcDiffHA(Common.Angle ha, Common.Angle Va, Common.Angle offset)
		{
			if (Va > Math.PI)
			{
				// A vertical angle above π turns the horizontal reading by π before it is
				// compared.
				ha = (ha - Math.PI).Normalization();
			}

			// The difference is folded around zero. With ha 0.2 and offset 6.0, -5.8 becomes about
			// 0.48. With ha 5.0 and offset 1.0, 4.0 becomes about -2.28.
			Common.Angle hadiff = ha - offset;
			if (hadiff < 0)
			{
				hadiff += 2 * Math.PI;
			}
			if (0 <= hadiff && hadiff <= Math.PI){} else {
				hadiff -= 2 * Math.PI;
			}
			return hadiff;
		}

		/// <summary>逆打ち逆ねらいプリズム計測結果と杭ねらい座標との補正量を求める。</summary>
		public void CalcDiff(TSRawData tsRawData)
		{
			Common.Coordinate coordMeasured = m_Station.GetTargetCoordinate(tsRawData);
			m_StakeDiffCalc.Calc(coordMeasured);
			// Positive when the measured point is lower than the stake: 10.50 minus 10.20 gives
			// 0.30.
			m_DiffUpDown = m_CoordStakeout.Z - coordMeasured.Z;
		}

		/// <summary>器械点座標を変更する</summary>
		public void SetStation(Station station)
		{
			// Recalculates only when the instrument coordinate, backsight angle or instrument
			// height differs from the stored copy.
			if (station.InstrumentCoordinate != m_Station.InstrumentCoordinate ||
				station.BackSightAngle != m_Station.BackSightAngle ||
				station.InstrumentHeight != m_Station.InstrumentHeight)
			{
				m_Station.Copy(station);
				Initialize(CoordStakeout);
			}
		}

		/// <summary>初期化/プロパティー値の再設定</summary>
		void Initialize(Common.Coordinate coordStakeout)
		{
			m_CoordStakeout = coordStakeout;
			//差距計算インスタンス生成
			if (m_StakeDiffCalc == null)
			{
				// The calculator is created once and then updated in place, so Width and Length
				// keep their last values until the next CalcDiff.
				m_StakeDiffCalc = new StakeDiffCalc(m_Station.InstrumentCoordinate, m_CoordStakeout);
			}
			else
			{
				m_StakeDiffCalc.Instrument = m_Station.InstrumentCoordinate;
				m_StakeDiffCalc.CoordStakeout = m_CoordStakeout;
			}
			Common.Calculation.AngleDist adVal;

			//逆打ち逆ねらいプリズムの設定視差角を取得
			Common.Calculation.BasicCalc2D.Status sts = Common.Calculation.BasicCalc2D.GetAngleDistFromCoord(m_Station.InstrumentCoordinate, m_CoordStakeout, out adVal);
			// The offset is the horizontal angle from instrument to stake, or DataEmpty when the
			// calculation does not report General.
			m_Offset = sts == Common.Calculation.BasicCalc2D.Status.General ? adVal.HaVal : Common.Angle.DataEmpty;
		}
	}
}
