/*
 * Gives the coordinate list and the map one set of rules for marking points. ConvertImageIndex
 * picks a list icon from the source-table value first and looks at a point's attribute flags only
 * for the coordinate table. GetPointSymbol draws one shape per point type into a 15×15 byte grid
 * through Dot, which drops cells outside the grid, and wraps the grid in a PointSymbol.
 */
using System;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 座標リストと図面の点表示で共用する変換
    /// </summary>
    internal static class MapListTool
    {
        #region 定数
        /// <summary>
        /// 座標リストのイメージ番号（BaseListForm.AddImageListの登録順）
        /// </summary>
        private const int ImageIndexDeletable = 0;
        /// <summary>
        /// Index 0 is also the fallback in ConvertImageIndex for any table value that has no case
        /// below.
        /// </summary>
        private const int ImageIndexControl = 1;
        private const int ImageIndexStakeout = 2;
        private const int ImageIndexUDF = 3;
        private const int ImageIndexBenchMark = 4;
        private const int ImageIndexPI = 5;
        private const int ImageIndexElement = 6;

        /// <summary>
        /// 座標の取得元テーブル（BaseListFormのPointTypeT_*）
        /// </summary>
        private const int TableControlPoint = 1;
        /// <summary>
        /// Each table value is a single bit, but the switch compares for equality, so a combined
        /// value such as 3 matches no case and gets index 0.
        /// </summary>
        private const int TableBenchMark = 2;
        private const int TableElement = 4;
        private const int TablePI = 8;
        private const int TableIntermediate = 16;
        private const int TableCoordinate = 32;

        /// <summary>
        /// 記号の大きさ（PointSymbolは15×15）
        /// </summary>
        private const int SymbolSize = 15;
        #endregion

        #region 座標リスト
        /// <summary>
        /// 座標リストの行に表示するイメージ番号を取得
        /// </summary>
        /// <param name="pointType">点の属性フラグ（PointTypeT）</param>
        /// <param name="pointTypeT">取得元テーブル</param>
        /// <returns>イメージ番号</returns>
        public static int ConvertImageIndex(int pointType, int pointTypeT)
        {
            switch (pointTypeT)
            {
                case TableControlPoint:
                    return ImageIndexControl;
                case TableBenchMark:
                    return ImageIndexBenchMark;
                case TablePI:
                    return ImageIndexPI;
                case TableElement:
                case TableIntermediate:
                    return ImageIndexElement;
                // Only the coordinate table reads pointType, and the tests run in order, so a
                // point with both ControlPoint and StakeoutPoint set gets the control icon.
                case TableCoordinate:
                    // Points of the coordinate table take the icon of their list: known points
                    // (CC), staked or measured points (SS), the rest (UDF).
                    if ((pointType & PointTypeT.ControlPoint) > 0)
                    {
                        return ImageIndexControl;
                    }
                    // Either flag alone is enough for the stakeout icon.
                    if ((pointType & (PointTypeT.StakeoutPoint | PointTypeT.MeasurePoint)) > 0)
                    {
                        return ImageIndexStakeout;
                    }
                    return ImageIndexUDF;
                default:
                    return ImageIndexDeletable;
            }
        }
        #endregion

        #region 図面
        /// <summary>
        /// 図面に表示する点の記号を取得
        /// </summary>
        /// <param name="type">点の種類（PointTypeTの1属性）</param>
        /// <returns>点記号</returns>
        public static PointSymbol GetPointSymbol(int type)
        {
            // The grid is indexed [y, x], and c is 7, the middle cell of 0 to 14.
            byte[,] dots = new byte[SymbolSize, SymbolSize];
            int c = SymbolSize / 2;
            switch (type)
            {
                case PointTypeT.ControlPoint:
                    // 基準点：三角
                    for (int y = 2; y <= 12; y++)
                    {
                        // The half-width is 1 at y = 2 and grows by one every two rows to 6 at y =
                        // 12, where the base line from c-6 to c+6 closes the triangle.
                        int half = (y - 2) / 2 + 1;
                        Dot(dots, c - half, y);
                        Dot(dots, c + half, y);
                    }
                    for (int x = c - 6; x <= c + 6; x++)
                    {
                        Dot(dots, x, 12);
                    }
                    // This is a single mark inside the triangle at row 8.
                    Dot(dots, c, 8);
                    break;
                case PointTypeT.BenchMarkPoint:
                    // 路線杭：四角
                    for (int i = 3; i <= 11; i++)
                    {
                        // These four strokes draw a 9×9 frame from cell 3 to cell 11 around the
                        // centre cell 7.
                        Dot(dots, i, 3);
                        Dot(dots, i, 11);
                        Dot(dots, 3, i);
                        Dot(dots, 11, i);
                    }
                    Dot(dots, c, c);
                    break;
                case PointTypeT.ElementPoint:
                case PointTypeT.IntersectionPoint:
                    // 要素点・交点：菱形
                    for (int i = 0; i <= 5; i++)
                    {
                        // At i = 0 the top and bottom tips go to rows 2 and 12, and at i = 5 the
                        // left and right tips go to columns 2 and 12.
                        Dot(dots, c - i, c - 5 + i);
                        Dot(dots, c + i, c - 5 + i);
                        Dot(dots, c - i, c + 5 - i);
                        Dot(dots, c + i, c + 5 - i);
                    }
                    break;
                case PointTypeT.CalculatedPoint:
                    // 計算点：×
                    for (int i = -4; i <= 4; i++)
                    {
                        // The two diagonals run from offset -4 to 4, cover cells 3 to 11, and
                        // cross at the centre.
                        Dot(dots, c + i, c + i);
                        Dot(dots, c + i, c - i);
                    }
                    break;
                case PointTypeT.StakeoutPoint:
                    // 杭打点：丸と中心
                    for (int a = 0; a < 360; a += 10)
                    {
                        // The circle uses 36 points, one every 10 degrees, at radius 5; rounding
                        // makes neighbouring angles share cells, and Dot just sets those cells
                        // again.
                        double r = a * Math.PI / 180.0;
                        Dot(dots, c + (int)Math.Round(5 * Math.Cos(r)), c + (int)Math.Round(5 * Math.Sin(r)));
                    }
                    Dot(dots, c, c);
                    break;
                default:
                    // 計測点ほか：＋
                    for (int i = -4; i <= 4; i++)
                    {
                        // These are two 9-cell strokes through the centre, one horizontal and one
                        // vertical.
                        Dot(dots, c + i, c);
                        Dot(dots, c, c + i);
                    }
                    break;
            }
            return new PointSymbol(dots);
        }

        /// <summary>
        /// 記号の1ドットを立てる（dots[y, x]）
        /// </summary>
        private static void Dot(byte[,] dots, int x, int y)
        {
            // Cells outside the grid are dropped without an error, so a shape can run past the
            // edge and is clipped.
            if (0 <= x && x < SymbolSize && 0 <= y && y < SymbolSize)
            {
                dots[y, x] = 1;
            }
        }
        #endregion
    }
}
