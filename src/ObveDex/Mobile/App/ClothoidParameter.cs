/*
 * Holds the results of one clothoid calculation: CalcClothoidParam writes L, Tau, X, Y, Dr, Xm,
 * Sigma and So into an instance the caller supplies, and CalcCoordinate reads Sigma, Tau, So and L
 * from it to place an element's end.
 */
namespace ObveDex.Mobile.App
{
    /// <summary>
    /// クロソイドパラメータ
    /// </summary>
    public class ClothoidParameter
    {
        private double m_x;//クロソイド計算後のX座標
        private double m_y;//クロソイド計算後のY座標
        private double m_tau;//クロソイド計算後のタウ
        private double m_dr;//クロソイドのΔr
        private double m_xm;//クロソイドのXm
        /// <summary>
        /// TK and TL are not written by CalcClothoidParam and stay 0 from construction until set.
        /// </summary>
        private double m_tk;
        private double m_tl;
        /// <summary>
        /// Polar angle atan2(Y, X) of the computed point.
        /// </summary>
        private double m_sigma;
        /// <summary>
        /// Distance from (0, 0) to (X, Y), computed as Y / sin(Sigma); left unchanged when that
        /// sine is 0.
        /// </summary>
        private double m_so;
        /// <summary>
        /// Length A² / R.
        /// </summary>
        private double m_l;

        public ClothoidParameter()
        {
            this.Clear();
        }

        /// <summary>
        /// Zeroes all ten values. CalcClothoidParam writes nothing when A or R is 0 and skips So
        /// when Sigma's sine is 0, so a reused instance keeps earlier results unless cleared first.
        /// </summary>
        public void Clear()
        {
            this.m_dr = this.m_l = this.m_sigma = this.m_so =
            this.m_tau = this.m_tk = this.m_tl = this.m_x =
            this.m_xm = this.m_y = 0;
        }

        /// <summary>
        /// クロソイド計算後のX座標
        /// </summary>
        public double X
        {
            set
            {
                this.m_x = value;
            }
            get
            {
                return this.m_x;
            }
        }

        /// <summary>
        /// クロソイド計算後のY座標
        /// </summary>
        public double Y
        {
            set
            {
                this.m_y = value;
            }
            get
            {
                return this.m_y;
            }
        }

        /// <summary>
        /// クロソイド計算後のタウ
        /// </summary>
        public double Tau
        {
            set
            {
                this.m_tau = value;
            }
            get
            {
                return this.m_tau;
            }
        }

        /// <summary>
        /// クロソイドのΔr
        /// </summary>
        public double Dr
        {
            set
            {
                this.m_dr = value;
            }
            get
            {
                return this.m_dr;
            }
        }

        /// <summary>
        /// クロソイドのXm
        /// </summary>
        public double Xm
        {
            set
            {
                this.m_xm = value;
            }
            get
            {
                return this.m_xm;
            }
        }

        public double TK
        {
            set
            {
                this.m_tk = value;
            }
            get
            {
                return this.m_tk;
            }
        }

        public double TL
        {
            set
            {
                this.m_tl = value;
            }
            get
            {
                return this.m_tl;
            }
        }

        /// <summary>
        /// クロソイドのシグマ
        /// </summary>
        public double Sigma
        {
            set
            {
                this.m_sigma = value;
            }
            get
            {
                return this.m_sigma;
            }
        }

        /// <summary>
        /// So
        /// </summary>
        public double So
        {
            set
            {
                this.m_so = value;
            }
            get
            {
                return this.m_so;
            }
        }

        /// <summary>
        /// クロソイドの長さ（Ｌ）
        /// </summary>
        public double L
        {
            set
            {
                this.m_l = value;
            }
            get
            {
                return this.m_l;
            }
        }

    }
}
