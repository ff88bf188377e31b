/*
 * Describes one cross-section line segment between two shape points and orders such segments.
 * CalcXSectionLineElement computes the same height difference, distance, signed width, slope and
 * slope ratio as XSectionLineInfo.CalcXSectionLineInfo, without its null and DataEmpty pre-check.
 * It also keeps the end point together with its slope and side type. CompareByLineNo sorts
 * segments by shape block, then by side and line number, and the job's structure type sets the
 * direction of both.
 */
using System;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 幅員データ情報を保持する要素クラスです。
    /// </summary>
    public class XSectionLineElement : XSectionLineInfo
    {
        #region フィールド属性

        /// <summary>
        /// 勾配の種別
        /// </summary>
        private SlopeType m_slopeType;
        /// <summary>
        /// 方向(左右)の種別
        /// </summary>
        private LocationType m_locationType;
        /// <summary>
        /// 計算した完了後のデータ
        /// </summary>
        private ComposedPoint m_composedPnt;

        /// <summary>
        /// 線番号の文字列。
        /// </summary>
        private string m_lineNoStr;
        
        /// <summary>
        /// 線番号。
        /// </summary>
        private int m_lineNo;

        /// <summary>
        /// Shape block index used as the first sort key in CompareByLineNo; lower numbers sort
        /// first.
        /// </summary>
        private int m_buildFormNo;

        #endregion

        #region プロパティ

        /// <summary>
        /// 勾配の種別
        /// </summary>
        public SlopeType SlopeType { get { return m_slopeType; } set { m_slopeType = value; } }
        /// <summary>
        /// 方向(左右)の種別
        /// </summary>
        public LocationType LocationType { get { return m_locationType; } set { m_locationType = value; } }
        /// <summary>
        /// 計算した完了後のデータ
        /// </summary>
        public ComposedPoint ComposedPoint { get { return m_composedPnt; } set { m_composedPnt = value; } }
        /// <summary>
        /// 線番号の文字列。
        /// </summary>
        public string LineNoString { get { return m_lineNoStr; } set { m_lineNoStr = value; } }
        /// <summary>
        /// 線番号。
        /// </summary>
        public int LineNo { get { return m_lineNo; } set { m_lineNo = value; } }
        /// <summary>
        /// 横断形状ブロック番号。
        /// </summary>
        public int BuildFormNo { get { return m_buildFormNo; } set { m_buildFormNo = value; } }

        #endregion

        #region メソッドスタティック

        /// <summary>
        /// 指定した要素から要素詳細を返却します。
        /// </summary>
        /// <param name="composedPointBase">起点となるコンポーズドポイント</param>
        /// <param name="composedPoint">終点となるコンポーズドポイント</param>
        /// <returns>要素の詳細</returns>
        public static XSectionLineElement CalcXSectionLineElement(ComposedPoint composedPointBase, ComposedPoint composedPoint)
        {
            // Unlike CalcXSectionLineInfo, this method does not return null for incomplete input;
            // it builds an element from whatever heights and offsets the points hold.
            XSectionLineElement element = new XSectionLineElement();

            // ポイント情報
            Distance height1 = composedPointBase.Height;
            Distance pos1 = composedPointBase.CLLength;
            Distance height2 = composedPoint.Height;
            Distance pos2 = composedPoint.CLLength;

            //第1次的10  距離計算
            Coordinate point1 = new Coordinate(height1, pos1);
            // The two coordinates are built from (height, CL offset) pairs and serve only as input
            // to CalcHorizontalDistance.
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

            // Worked example, left side: base offset -2.0 at height 0.0 and end offset -6.0 at
            // height -2.0 give a horizontal length of 4, a height difference of -2, a slope of -50
            // and a slope ratio of -1 * (-4) / 2 = 2.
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
                        // The center/unset case compares absolute offsets, so base 1.0 and end
                        // -3.0 with a height difference of 1 give (3 - 1) / 1 = 2; a height
                        // difference of 0 makes this a double division by zero, which gives an
                        // infinite or NaN ratio.
                        slopeRatio = (System.Math.Abs(pos2) - System.Math.Abs(pos1)) / System.Math.Abs(slopeHeight);
                        break;
                    }
            }

            element.Height = (Distance)slopeHeight;
            element.Length = distance;
            // Signed difference of the offsets, negated for the left side so that mirrored
            // segments match: right 2.0 to 6.0 and left -2.0 to -6.0 both store 4.
            element.LineWidth = (pos2 - pos1);
            if (composedPoint.LocationType == LocationType.Left)
            {
                element.LineWidth *= -1;
            }
            element.Slope = slope;
            element.SlopeRatio = slopeRatio;
            element.SlopeType = composedPoint.SlopeType;
            element.LocationType = composedPoint.LocationType;

            // Keeps the end point itself, not a copy; CompareByLineNo later reads its
            // LocationType.
            element.ComposedPoint = composedPoint;

            return
                element;
        }

        /// <summary>
        /// リストソート(StructureType 依存)で使用する比較関数。
        /// </summary>
        /// <param name="lhs">左辺</param>
        /// <param name="rhs">右辺</param>
        /// <param name="instance">BaseDataCenter</param>
        /// <returns>比較結果。</returns>
        public static int CompareByLineNo(XSectionLineElement lhs, XSectionLineElement rhs, BaseDataCenter instance)
        {
            // NULL チェック。NULL の場合は NULL を前方とする。
            if (lhs == null)
            {
                if (rhs != null)
                {
                    return -1;
                }
                return 0;
            }
            else if (rhs == null)
            {
                return 1;
            }

            // BuildFormNo チェック。BuildFormNo の若い方が上位。
            if (lhs.BuildFormNo < rhs.BuildFormNo)
            {
                return -1;
            }
            if (lhs.BuildFormNo > rhs.BuildFormNo)
            {
                return 1;
            }

            // After the shared block check, the structure type picks one of two mirrored orders;
            // the comparison reads only the ComposedPoint's LocationType, never the element's own
            // LocationType property, so ComposedPoint has to be set.
            int retValue = 0;

            // LocationType の大きい方が上位。同じ場合は LineNo で比較。
            if (instance.JobInfo.StructureType == StructureType.Mixed || instance.JobInfo.StructureType == StructureType.Embankment)
            {
                // LocationType 比較
                retValue = (int)rhs.ComposedPoint.LocationType - (int)lhs.ComposedPoint.LocationType;
                if (retValue == 0)
                {
                    // LocationType が Left の場合は、LineNo の小さい方が上位
                    if (lhs.ComposedPoint.LocationType == LocationType.Left)
                    {
                        retValue = lhs.LineNo - rhs.LineNo;
                    }
                    else
                    {
                        retValue = rhs.LineNo - lhs.LineNo;
                    }
                }
            }
            // LocationType の小さい方が上位。同じ場合は LineNo で比較。
            else
            {
                // LocationType 比較
                retValue = (int)lhs.ComposedPoint.LocationType - (int)rhs.ComposedPoint.LocationType;
                if (retValue == 0)
                {
                    // LocationType が Left の場合は、LineNo の大きい方が上位
                    if (lhs.ComposedPoint.LocationType == LocationType.Left)
                    {
                        retValue = rhs.LineNo - lhs.LineNo;
                    }
                    else
                    {
                        retValue = lhs.LineNo - rhs.LineNo;
                    }
                }
            }

            // To use this with List.Sort, wrap it in a lambda that supplies the BaseDataCenter;
            // the result follows the usual negative/zero/positive comparison contract.
            return
                retValue;
        }
        #endregion

    }
}
