/*
 * Measures how far a measured point lies from a stakeout point, sideways and along the line of
 * sight from the instrument. The instrument and stakeout coordinates come from the constructor or
 * from setters. Calc runs Normal, which writes Width and Length for callers to read back. Both
 * values become DataEmpty when no direction can be taken.
 */
using System;

namespace ObveDex.Mobile.App
{
	/// <summary>杭ねらい座標と計測結果座標からの差距を求めるクラスです。</summary>
	class StakeDiffCalc
	{
		/// <summary>杭ねらい座標</summary>
		Common.Coordinate m_Stakeout;
		/// <summary>器械点座標</summary>
		Common.Coordinate m_Instrument;

		/// <summary>機械点座標を取得/設定します。</summary>
		public Common.Coordinate Instrument
		{
			set
			{
				m_Instrument = value;
			}
		}

		#region 差距
		/// <summary>
		/// 左右方向の差距を取得/設定します。（プラスが左、マイナスが右）
		/// </summary>
		public Common.Distance Width
		{
			get
			{
				return m_Width;
			}
			set
			{
				m_Width = value;
			}
		}
		Common.Distance m_Width = Common.Distance.DataEmpty;

		/// <summary>
		/// 前後方向の差距を取得/設定します。（プラスが後、マイナスが前）
		/// </summary>
		public Common.Distance Length
		{
			get
			{
				return m_Length;
			}
			set
			{
				m_Length = value;
			}
		}
		Common.Distance m_Length = Common.Distance.DataEmpty;
		#endregion

		/// <summary>杭ねらい座標を取得/設定</summary>
		public Common.Coordinate CoordStakeout
		{
			set
			{
				m_Stakeout = value;
			}
		}

		/// <summary>杭ねらい座標と器械点座標を設定します。</summary>
		public StakeDiffCalc(Common.Coordinate instrument, Common.Coordinate stakeout)
		{
			m_Instrument = instrument;
			m_Stakeout = stakeout;
		}

		public void Calc(Common.Coordinate target)
		{
			// Width and Length are both written by Normal.
			Normal(target);
		}

		#region 計測方式
		/// <summary>
		/// X一定の計算（使わない）
		/// 計測座標の一致度の指標は単純な座標差（左右長さと前後長さ）という、以下の計算方法
		/// </summary>
		void XConst(Common.Coordinate target)
		{
			double n1 = target.N;
			double e1 = target.E;
			double n2 = m_Stakeout.N;
			double e2 = m_Stakeout.E;
			this.m_Width = n1 - n2;	//左右長さ
			this.m_Length = e2 - e1;	//前後長さ
		}

		/// <summary>
		/// Y一定の計算（使わない）
		/// 計測座標の一致度の指標は単純な座標差（左右長さと前後長さ）という、以下の計算方法
		/// </summary>
		void YConst(Common.Coordinate target)
		{
			double n1 = target.N;
			double e1 = target.E;
			double n2 = m_Stakeout.N;
			double e2 = m_Stakeout.E;
			this.m_Width = e1 - e2;	//左右長さ
			this.m_Length = n1 - n2;	//前後長さ
		}

		/// <summary>
		/// 法線の計算
		/// 「器械点から杭ねらい点方向を前」とした「前後左右による差距算出方法」を採用
		/// </summary>
		void Normal(Common.Coordinate target)
		{
			//器械点
			double n0 = m_Instrument.N;
			double e0 = m_Instrument.E;
			//杭ねらい点
			double n1 = m_Stakeout.N;
			double e1 = m_Stakeout.E;
			//計測点
			double n2 = target.N;
			double e2 = target.E;

			// (dn1, de1) runs from the measured point to the stake, and (dn2, de2) from the
			// measured point to the instrument.
			double dn1 = n1 - n2;	//X1
			double de1 = e1 - e2;	//Y1
			double dn2 = n0 - n2;	//X2
			double de2 = e0 - e2;	//Y2
			//z1 = sqrt(X2^2+Y2^2)
			double z1 = Math.Sqrt(dn2*dn2 + de2*de2);
			// A measured point that coincides in plan with the instrument gives no direction, so
			// both results become DataEmpty.
			if(z1 == 0)
			{
				m_Width = Common.Distance.DataEmpty;
				m_Length = Common.Distance.DataEmpty;
				return;
			}

			//幅＝（X1*Y2-Y1*X2）/z1
			this.m_Width = dn1*de2 - de1*dn2;
			this.m_Width = -this.m_Width  / z1;

			//長＝（Y1*Y2+X1*X2）/z1
			this.m_Length = de1*de2 + dn1*dn2;
			this.m_Length /= z1;
		}

		void Signs(Common.Coordinate target, out double x, out double y)
		{
			//確認用

			//1)計測点（target）と器械点（Instrument）と交差する杭ねらい座標と器械点の垂直線を求める
			Common.Line2D line = new Common.Line2D(this.m_Instrument, target);
			Common.Coordinate coordCross = new Common.Coordinate();
			Common.Calculation.BasicCalc2D.GetIntersectPT(line, this.m_Stakeout, ref coordCross);

			//2)上記垂直線と器械点の視準方向を比較して目標距離が器械点と垂直線上交差する距離より遠いか近いかを求める
			Common.Distance hlnMeasure = this.m_Instrument.CalcHorizontalDistance(coordCross);
			Common.Distance hlnStakeout = this.m_Instrument.CalcHorizontalDistance(target);
			//目標方向が逆もしくは、目標距離が垂直線の距離より遠い場合は符号を反転
			if (hlnStakeout > hlnMeasure)
			{
				x = 1.0;
			}
			else
			{
				x =- 1.0;
			}

			//3)杭ねらい座標から計測点に結んだ視差角と【2)】の視準方向を比較して視差角が0～180°の間なら前、
			//　それ以外（-180～0）なら後ろとする
			Common.Angle ha;
			Common.Distance hlnDist,diffHeight;
			Common.Calculation.BasicCalc2D.GetAngleDistFromCoord(m_Instrument, m_Stakeout, target, out ha, out hlnDist,out diffHeight);
			ha = ha.Normalization();
			//0～180°の間なら前
			if(0 < (double)ha && (double)ha < Math.PI)
			{
				y = 1.0;
			}
			else	//それ以外（-180～0）なら後ろ
			{
				y =- 1.0;
			}
		}
		#endregion
	}
}
