/*
 * Represents a straight line in the N–E plane by the coefficients of A·N + B·E + C = 0, and
 * classifies it by which coefficient is near zero. Each constructor forwards to the matching Setup
 * overload. Setup fills the coefficients from raw values, from two coordinates, from a point and
 * an azimuth in radians, or from an offset point. The overloads that classify return a Status, but
 * the constructors drop it, so code that builds through a constructor calls GetStatus afterwards.
 * Slope and both intercepts are computed on every read and give D_OverRange when their divisor is
 * within CalcAccuracy of zero.
 */
using System;

namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// 座標２次元の直線クラス
    /// 直線を[A×N＋B×E＋C＝０]　Ａ，Ｂ，Ｃは実数の係数
    /// で表現する。
    /// </summary>
    public class Line2D
    {
        #region フィールド
        /// <summary>
        /// 計算の不感幅
        /// </summary>
        private const double CalcAccuracy = 0.00001;
        /// <summary>
        /// 範囲外
        /// </summary>
        public const double D_OverRange = 1.0E32;
        /// <summary>
        /// 直線の係数
        /// AN+BE+C=0
        /// </summary>
        private double m_A;

        /// <summary>
        /// 直線の係数
        /// AN+BE+C=0
        /// </summary>
        private double m_B;

        /// <summary>
        /// 直線の係数
        /// AN+BE+C=0
        /// </summary>
        private double m_C;
        #endregion

        #region プロパティ
        /// <summary>
        /// 直線の係数
        /// AN+BE+C=0
        /// </summary>
        public double A{ get {return m_A;} }

        /// <summary>
        /// 直線の係数
        /// AN+BE+C=0
        /// </summary>
        public double B{ get {return m_B;} }

        /// <summary>
        /// 直線の係数
        /// AN+BE+C=0
        /// </summary>
        public double C{ get {return m_C;} }

        /// <summary>
        /// 直線の傾き
        /// </summary>
        public double Slope{ get {return GetSlope();} }

        /// <summary>
        /// N軸と交差する値
        /// </summary>
        public double InterceptN{ get {return GetInterceptN();} }

        /// <summary>
        /// E軸と交差する値
        /// </summary>
        public double InterceptE{ get {return GetInterceptE();} }
        #endregion

         #region 列挙型
        /// <summary>
        /// ParallelE means A is near zero and ParallelN means B is near zero, as Setup and
        /// GetStatus classify them.
        /// </summary>
        public enum Status
        {
		    General,	// 一般平面
			ParallelN,	// N軸に平行かつ交差しない
			ParallelE,	// E軸に平行かつ交差しない
			Error,		// エラー 2点が同一座標、方程式が不定
	    }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Line2D()
        {
            // All-zero coefficients are what GetStatus reports as Error, so a default-built line
            // stays in that state until a Setup call.
            m_A = 0.0;
            m_B = 0.0;
            m_C = 0.0;
        }

        /// <summary>
        /// コンストラクタ
        /// 直線の係数により作る
        /// </summary>
        /// <param name="dblA">直線の係数</param>
        /// <param name="dblB">直線の係数</param>
        /// <param name="dblC">直線の係数</param>
        public Line2D(double dblA, double dblB, double dblC)
        {
            Setup(dblA, dblB, dblC);
        }
        
        /// <summary>
        /// コンストラクタ
        /// 座標Aと座標Bを通る直線で構成する
        /// </summary>
        public Line2D(Coordinate cdStart, Coordinate cdEnd)
        {
            Setup(cdStart, cdEnd);
        }

        /// <summary>
        /// コンストラクタ
        /// 座標とその点を通る直線の方位角から直線を作る
        /// </summary>
        public Line2D(Coordinate cdPoint, double dblAzimuth)
        {
            Setup(cdPoint, dblAzimuth);
        }

        /// <summary>
        /// コンストラクタ
        /// 座標と、その座標からの前後左右へのオフセット量から
        /// それに平行な直線を引く
        /// </summary>
        public Line2D(Coordinate cdPoint, double dblAzimuth, double OffsetAngle, Distance OffsetDist)
        {
            Setup(cdPoint, dblAzimuth, OffsetAngle, OffsetDist);
        }
  
        #endregion

        #region セットアップ
        /// <summary>
        /// セットアップ 
        /// 直線の係数により作る
        /// </summary>
        public void Setup(double dblA, double dblB, double dblC)
        {
            m_A = dblA;
            m_B = dblB;
            m_C = dblC;
        }

        /// <summary>
        /// セットアップ 
        /// 座標Aと座標Bを通る直線で構成する
        /// </summary>
        public Line2D.Status Setup(Coordinate cdStart, Coordinate cdEnd)
        {
            // A missing N or E component on either point gives Error and leaves the coefficients
            // as they were, which for a line built through the constructor means all zero.
            if ( !(cdStart.N.HasValue && cdStart.E.HasValue && cdEnd.N.HasValue && cdEnd.E.HasValue ) )
            {
                return Status.Error;
            }
            // Points that Equals reports as the same are rejected in the same way, again without
            // touching the coefficients.
            if (cdStart.Equals(cdEnd))
            {
                return Status.Error;
            }
            
            // Example: start N=0, E=0 and end N=2, E=4 give A = −2, B = 4, C = 0; neither is near
            // zero, so the result is General and Slope is −A/B = 0.5.
            m_A = cdStart.N.Value - cdEnd.N.Value;
            m_B = cdEnd.E.Value - cdStart.E.Value;
            m_C = cdEnd.E.Value * cdStart.N.Value - cdStart.E.Value * cdEnd.N.Value;

            // A is tested first and B is not looked at then, so two distinct points closer than
            // CalcAccuracy in both axes come back as ParallelE here, while GetStatus reports Error
            // for the same coefficients. This test uses < while the other checks use <=.
            if (Math.Abs(m_A) < CalcAccuracy) { return Status.ParallelE; }
            if (Math.Abs(m_B) < CalcAccuracy) { return Status.ParallelN; }
            return Status.General; //一般形
        }

        /// <summary>
        /// セットアップ 
        /// 座標とその点を通る直線の方位角から直線を作る
        /// </summary>
        public Status Setup(Coordinate cdPoint, double dblAzimuth)
        {
            Status ReturnValue = Status.General;
            // The azimuth is in radians. Within the tolerance, 0 or π gives a line parallel to the
            // N axis and π/2 or 3π/2 one parallel to the E axis; any other value, including a
            // negative one or one of 2π or more, takes the general branch.
            if (Math.Abs(dblAzimuth) <= CalcAccuracy || Math.Abs(dblAzimuth - Math.PI) <= CalcAccuracy)
            {
                m_A = 1.0;
                m_B = 0.0;
                m_C = cdPoint.E.Value;
                ReturnValue = Status.ParallelN;
            }
            else if (Math.Abs(dblAzimuth - Math.PI/2.0) <= CalcAccuracy || Math.Abs(dblAzimuth - (Math.PI/2.0*3.0)) <= CalcAccuracy)
            {
                m_A = 0.0;
                m_B = 1.0;
                m_C = cdPoint.N.Value;
                ReturnValue = Status.ParallelE;
            }
            else
            {
                // General case: A = tan(π/2 − azimuth) and B = −1. Example: azimuth π/4 gives A =
                // 1, and for the point N=2, E=3, C = −2 + 3·1 = 1, so Slope = −A/B = 1.
                m_A = Math.Tan((Math.PI/2.0) - dblAzimuth);
                m_B = -1;
                // The product passes through the Distance type before it is cast back to double.
                m_C = (double)(-cdPoint.N.Value + cdPoint.E.Value * (Distance)m_A);
            }
            return ReturnValue;
        }

        /// <summary>
        /// セットアップ 
        /// 座標と、その座標からの前後左右へのオフセット量から
        /// それに平行な直線を引く
        /// </summary>
        public void Setup(Coordinate cdPoint, double dblAzimuth, double OffsetAngle, Distance OffsetDist)
        {
            // The doubles are cast to Angle for OffsetToLine, and the Status returned by the
            // azimuth overload is discarded here.
            Coordinate cdPoint2 = cdPoint.OffsetToLine((Angle)dblAzimuth, (Angle)OffsetAngle, OffsetDist );
            // The new line passes through the offset point, and its azimuth is the original
            // azimuth.
            this.Setup(cdPoint2, dblAzimuth);
        }
        #endregion

        #region 情報取得
        /// <summary>
        /// 直線の傾きを求める
        /// Slopeを参照せよ
        /// </summary>
        public double GetSlope()
        {
            // With B near zero there is no finite slope, so the sentinel is returned instead of
            // dividing.
            if( Math.Abs(m_B) <= CalcAccuracy )  return D_OverRange;
            return (-(m_A/m_B));
        }

        /// <summary>
        /// N軸と交差する値を求める
        /// </summary>
        private double GetInterceptN()
        {
            // Same guard as GetSlope; with B = −1, as the azimuth overload sets it, this returns
            // −C.
            if (Math.Abs(m_B) <= CalcAccuracy) { return D_OverRange; }
            return (m_C / m_B);
        }

        /// <summary>
        /// E軸と交差する値を求める
        /// </summary>
        private double GetInterceptE()
        {
            // A is the divisor here, so lines that GetStatus calls ParallelE get D_OverRange.
            if (Math.Abs(m_A) <= CalcAccuracy) { return D_OverRange; }
            return (m_C/m_A);
        }


        /// <summary>
        /// Lineの状態を返す
        /// </summary>
        public Status GetStatus()
        {
            // With both coefficients near zero there is no line at all, which is the
            // default-constructed state. This test must come first, because the next one would
            // otherwise report that state as ParallelE.
            if( (Math.Abs(m_A) <= CalcAccuracy) && (Math.Abs(m_B) <= CalcAccuracy) ) { return Status.Error; }
            if (Math.Abs(m_A) <= CalcAccuracy) { return Status.ParallelE; }
            if (Math.Abs(m_B) <= CalcAccuracy) { return Status.ParallelN; }
            return Status.General;
        }
        #endregion
    }
}
