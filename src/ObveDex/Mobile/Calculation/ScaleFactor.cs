/*
 * Computes a plane-coordinate scale factor from the mean of two Y values. It uses Bessel or GRS80
 * ellipsoid constants and an origin latitude looked up by zone number.
 */
using System;
using Mobile = ObveDex.Mobile;

namespace ObveDex.Mobile.Calculation
{
    public class ScaleFactor
    {
        // mode: true:日本測地系（Bessel)  false:世界測地系（GRS80) 
        public static double GetPrm( bool mode, int kei , double Y1, double Y2)
        {
            double a = GetA(mode);
            double f = GetF(mode);
            // Eccentricity from the inverse flattening f: with GRS80, sqrt(2·298.257−1)/298.257 ≈
            // 0.0818.
            double E = System.Math.Pow(2.0 * f - 1, 0.5) / f;  // 離心率
            double lat = GetLat(kei);
            double sinphi = System.Math.Sin(lat);
            double b = System.Math.Sqrt(1.0 - E * E);
            double subRoot = 1.0 - E * E * sinphi * sinphi;
            double M12 = a * (b / subRoot);
            double Ym = (Y1 + Y2) / 2.0;
            // A Ym of 0 gives exactly 0.9999, and the factor then grows with Ym squared.
            double k = 0.9999 * (1 + (3.0 * Ym * Ym) / (6.0 * M12 * M12 * 0.9999 * 0.9999));

            return k;
        }
        private static double GetA( bool mode )
        {
            const double r1 = 6377397.155;   // Bessel
            const double r2 = 6378137.000;   // GRS80

            if( mode ) return r1;

            return r2;
        }
        private static double GetF( bool mode )
        {
            const double f1 = 299.152813;    // Bessel
            const double f2 = 298.257222101; // GRS80

            if( mode ) return f1;

            return f2;
        }
        private static double GetLat( int kei )
        {
            double[] latDeg = { 
                33.0, 33.0, 36.0, 33.0, 36.0, 36.0, 36.0, 36.0, 36.0, 40.0, 
                44.0, 44.0, 44.0, 26.0, 26.0, 26.0, 26.0, 20.0, 26.0 };

            // Zone numbers outside 1 to 19 give a latitude of 0, so sinphi is 0 and M12 reduces to
            // a·b.
            if (1 <= kei && kei <= latDeg.Length)
            {
                double lat = latDeg[kei - 1];
                // Converts degrees to radians, as Math.Sin expects.
                return lat / 180.0 * System.Math.PI;
            }
            else return 0;
        }



    }
}
