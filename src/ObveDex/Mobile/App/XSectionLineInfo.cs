/*
 * Holds the measurements of one segment between two cross-section shape points and computes them
 * from the points' CL offsets and heights. CalcXSectionLineInfo first runs InputErrorCheck and
 * returns null when either point is null or lacks an offset or height. Otherwise it derives the
 * distance, signed width, height difference, slope in percent and slope ratio. Clear resets every
 * value to the DataEmpty marker.
 */
using System;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 幅員データ情報を保持するクラスです。
    /// </summary>
    public class XSectionLineInfo
    {
        #region フィールド属性
        /// <summary>
        /// 集計距離
        /// </summary>
        private Distance m_length;
        /// <summary>
        /// 高さの情報
        /// </summary>
        private Distance m_height;
        /// <summary>
        /// 勾配
        /// </summary>
        private double m_slope;
        /// <summary>
        /// 勾配比
        /// </summary>
        private double m_slopeRatio;
        /// <summary>
        /// 雛壇腰掛長
        /// </summary>
        private Distance m_slopeHorizontalLength;
        #endregion

        #region プロパティ
        /// <summary>
        /// 集計距離
        /// </summary>
        public Distance Length
        {
            get { return m_length; }
            set { m_length = value; }
        }

        /// <summary>
        /// 高さの情報
        /// </summary>
        public Distance Height
        {
            get { return m_height; }
            set { m_height = value; }
        }

        /// <summary>
        /// 幅員の情報
        /// </summary>
        public Distance LineWidth
        {
            // LineWidth is stored in m_slopeHorizontalLength; the calculation sets it to the
            // signed offset difference (negated on the left), not to the absolute
            // slopeHorizontalLength it also computes.
            get { return m_slopeHorizontalLength; }
            set { m_slopeHorizontalLength = value; }
        }

        /// <summary>
        /// 勾配
        /// </summary>
        public double Slope
        {
            get { return m_slope; }
            set { m_slope = value; }
        }

        /// <summary>
        /// 勾配比
        /// </summary>
        public double SlopeRatio
        {
            get { return m_slopeRatio; }
            set { m_slopeRatio = value; }
        }
        #endregion

        #region メソッドスタティック
        /// <summary>
        /// 指定した要素から要素詳細を返却します。
        /// </summary>
        /// <param name="composedPointBase">起点となるコンポーズドポイント</param>
        /// <param name="composedPoint">終点となるコンポーズドポイント</param>
        /// <returns>要素の詳細</returns>
        public static XSectionLineInfo CalcXSectionLineInfo(ComposedPoint composedPointBase, ComposedPoint composedPoint)
        {
            // A null result means the input was incomplete, so callers have to check it before
            // reading any value.
            if (!InputErrorCheck(composedPointBase, composedPoint))
            {
                // エラー
                return null;
            }
            XSectionLineInfo info = new XSectionLineInfo();

            // ポイント情報
            Distance height1 = composedPointBase.Height;
            Distance pos1 = composedPointBase.CLLength;
            Distance height2 = composedPoint.Height;
            Distance pos2 = composedPoint.CLLength;

            //第1次的10  距離計算
            Coordinate point1 = new Coordinate(height1, pos1);
            Coordinate point2 = new Coordinate(height2, pos2);
            // XY
            Distance distance = point1.CalcHorizontalDistance(point2);

            //第1次的20  雛壇腰掛長計算
            double slopeHorizontalLength = System.Math.Abs((pos2 - pos1));

            //第1次的30 幅員 高低差をもとめる
            double slopeHeight = height2 - height1;  // 幅員データレコードの高さ(Height)は符号付きの数値

            //第1次的40 勾配
            double slope = slopeHeight / slopeHorizontalLength * 100;

            //第1次的50 勾配比
            double slopeRatio;

            // Example on the right side: base offset 2.0 at height 1.0 and end offset 5.0 at
            // height 0.4 give a horizontal length of 3, a height difference of -0.6, a slope of
            // -0.6 / 3 * 100 = -20 and a slope ratio of 3 / 0.6 = 5.
            switch (composedPoint.LocationType)
            {
                case LocationType.Left:    //左
                    {
                        slopeRatio = (double)(-1 * (pos2 - pos1) / System.Math.Abs(slopeHeight));
                        break;
                    }
                case LocationType.Right:     // 右
                    {
                        slopeRatio = (double)((pos2 - pos1) / System.Math.Abs(slopeHeight));
                        break;
                    }
                default:       // 中央及び未設定
                    {
                        // Equal heights make this a double division by zero, so a level segment
                        // gets an infinite or NaN ratio; in the same way, equal offsets make Slope
                        // infinite or NaN.
                        slopeRatio = (System.Math.Abs(pos2) - System.Math.Abs(pos1)) / System.Math.Abs(slopeHeight);
                        break;
                    }
            }

            info.Height = (Distance)slopeHeight;
            info.Length = distance;
            info.LineWidth = (pos2 - pos1);
            if (composedPoint.LocationType == LocationType.Left)
            {
                // The negation mirrors the left side, so offsets -2.0 to -5.0 give a width of 3,
                // the same as 2.0 to 5.0 on the right.
                info.LineWidth *= -1;
            }
            info.Slope = slope;
            info.SlopeRatio = slopeRatio;

            return info;
        }
        #endregion

        #region プライベート メソッドスタティック
        /// <summary>
        /// 入力にエラーがないかを確認します。
        /// </summary>
        /// <param name="composedPointBase">起点となるコンポーズドポイント</param>
        /// <param name="composedPoint">終点となるコンポーズドポイント</param>
        /// <returns>true:正しい false:正しくない</returns>
        private static bool InputErrorCheck(ComposedPoint composedPointBase, ComposedPoint composedPoint)
        {
            // Only nulls and the Distance.DataEmpty marker are rejected; zero or equal offsets and
            // heights pass.
            if (composedPointBase == null || composedPoint == null)
            {
                return false;
            }
            if (composedPointBase.CLLength == Distance.DataEmpty || 
                composedPointBase.Height == Distance.DataEmpty)
            {
                // 基準となるポイントの情報が足りないのでとりあえず返す
                return false;
            }

            if (composedPoint.CLLength == Distance.DataEmpty ||
                composedPoint.Height == Distance.DataEmpty)
            {
                // 終点となるポイントの情報が足りないのでとりあえず返す
                return false;
            }
           
            // Reached only when both points exist and all four values are present.
            return true;
        }

        #endregion

        #region パブリック メソッドインスタンス

        /// <summary>
        /// 初期化します。
        /// </summary>
        public void Clear()
        {
            // ポイント情報
            this.Height = Distance.DataEmpty;
            this.Length = Distance.DataEmpty;
            this.LineWidth = Distance.DataEmpty;
            // The double fields take the numeric value of Distance.DataEmpty, so an empty Slope or
            // SlopeRatio is recognized by comparing it with (double)Distance.DataEmpty.
            this.Slope = (double)Distance.DataEmpty;
            this.SlopeRatio = (double)Distance.DataEmpty;
        }
        #endregion

    }
}
