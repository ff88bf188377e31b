/*
 * Static helpers that draw fixed explanatory diagrams for the tape, slope-distance,
 * horizontal-distance and two-point target offsets onto a DrawDraw surface. Each method first sets
 * OffsetX and OffsetY to 0, so every coordinate is absolute. Each then places resource text
 * labels, solid or dotted lines and icons at hard-coded points. The class keeps no state, and its
 * empty constructor is never needed to call the methods.
 */
using System.Drawing;
using ObveDex.Mobile.App;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// オフセット描画クラス
    /// </summary>
    class OffsetTSDraw
    {
        #region コンストラクタ

        public OffsetTSDraw()
        {
        }
        #endregion

        #region オフセットの描画

        /// <summary>
        /// Tapeオフセットの描画
        /// </summary>
        /// <param name="draw"></param>
        public static void Draw_Tape(DrawDraw draw)
        {

            // The three lines cross at (60,40), where the icon is drawn: dotted diagonal
            // (40,20)–(80,60), solid vertical (60,20)–(60,60) and dotted horizontal
            // (30,40)–(90,40).
            Icon icon = AppResources.LoadIcon(IconType.OfsTapeInput);
            Point ptStart1 = new Point(40, 20);
            Point ptEnd1 = new Point(80, 60);
            Point ptStart2 = new Point(60, 20);
            Point ptEnd2 = new Point(60, 60);
            Point ptStart3 = new Point(30, 40);
            Point ptEnd3 = new Point(90, 40);
            Point ptArrowS = new Point(22, 2);
            Point ptArrowE = new Point(36, 16);
            Point ptIconPos = new Point(60, 40);

            // Resets any offset left on the shared surface by an earlier drawing.
            draw.OffsetX = 0;
            draw.OffsetY = 0;

            // The in/out labels sit at the diagonal's ends, moved 2 inward in x and 4 down in y.
            // The other labels use the line end points directly.
            draw.DrawString(ptStart1.X + 2, ptStart1.Y + 4, Resources.Draw_OffsetTape_In,
                DrawDraw.TextPosition.RightDown);
            draw.DrawString(ptEnd1.X - 2, ptEnd1.Y + 4, Resources.Draw_OffsetTape_Out,
                DrawDraw.TextPosition.RightUp);

            draw.DrawString(ptStart2, Resources.Draw_OffsetTape_Down, DrawDraw.TextPosition.LeftDown);
            draw.DrawString(ptEnd2, Resources.Draw_OffsetTape_Up, DrawDraw.TextPosition.LeftUp);

            draw.DrawString(ptStart3, Resources.Draw_OffsetTape_Left, DrawDraw.TextPosition.RightDown);
            draw.DrawString(ptEnd3, Resources.Draw_OffsetTape_Right, DrawDraw.TextPosition.RightUp);

            draw.DrawLineDot(ptStart1, ptEnd1);
            draw.DrawLine(ptStart2, ptEnd2);
            draw.DrawLineDot(ptStart3, ptEnd3);
            // The arrow (22,2)–(36,16) stands apart from the three crossing lines.
            draw.DrawLineArrow(ptArrowS, ptArrowE);

            draw.DrawIcon(ptIconPos, icon);

        }

        /// <summary>
        /// レベル斜距離オフセットの説明図
        /// </summary>
        /// <param name="draw"></param>
        public static void Draw_SD(DrawDraw draw)
        {

            // The points are collinear, each step being +40 in x and +25 in y. The first half is
            // drawn solid and the second half dotted.
            Point[] points ={
                new Point(20, 10),
                new Point(60, 35),
                new Point(100, 60)
            };

            draw.OffsetX = 0;
            draw.OffsetY = 0;

            draw.DrawString(80, 68, Resources.Draw_OffsetSD, DrawDraw.TextPosition.Center);
            draw.DrawLine(points[0], points[1]);
            draw.DrawLineDot(points[1], points[2]);
            draw.DrawIcon(points[0], AppResources.LoadIcon(IconType.Targetpo));
            draw.DrawIcon(points[1], AppResources.LoadIcon(IconType.OfsTapeInput));
            // The slope-distance icon is raised 8 above the line's end point.
            draw.DrawIcon(points[2].X, points[2].Y - 8, AppResources.LoadIcon(IconType.OfsSDAdd));
        }

        /// <summary>
        /// レベル水平距離オフセットの説明図
        /// </summary>
        /// <param name="draw"></param>
        public static void Draw_HD(DrawDraw draw)
        {
            // A dotted line runs from (20,60) up to (100,30), then a solid line goes back
            // horizontally at y = 30 to (20,30).
            Point[] points ={
                new Point(20, 60),
                new Point(100, 30),
                new Point(20, 30),
            };

            draw.OffsetX = 0;
            draw.OffsetY = 0;

            draw.DrawString(60, 20, Resources.Draw_OffsetHD, DrawDraw.TextPosition.Center);
            draw.DrawLineDot(points[0], points[1]);
            draw.DrawLine(points[1], points[2]);

            draw.DrawIcon(points[0], AppResources.LoadIcon(IconType.Targetpo));
            // The horizontal-distance icon is placed 8 below the far end of the dotted line.
            draw.DrawIcon(points[1].X, points[1].Y + 8, AppResources.LoadIcon(IconType.OfsHDInput));
        }

        /// <summary>
        /// P1－P２ターゲットオフセットの説明図
        /// </summary>
        /// <param name="draw"></param>
        public static void Draw_Target(DrawDraw draw)
        {
            // Points 0 to 4 form the stepped outline (20,30)→(20,10)→(50,10)→(50,30)→(100,30).
            // Point 5 lies on the line from point 1 to point 6, whose slope is 52/78 = 2/3, giving
            // y = 10 + 48·2/3 = 42 at x = 68.
            Point[] points ={
                new Point(20, 30),
                new Point(20, 10),
                new Point(50, 10),
                new Point(50, 30),
                new Point(100, 30),
                new Point(68, 42),
                new Point(98, 62),
            };

            draw.OffsetX = 0;
            draw.OffsetY = 0;

            // P2 and P1 are labelled 4 below their points on that line.
            draw.DrawString(points[5].X, points[5].Y + 4, AppResources.Draw_P2, DrawDraw.TextPosition.RightDown);
            draw.DrawString(points[6].X, points[6].Y + 4, AppResources.Draw_P1, DrawDraw.TextPosition.RightDown);

            draw.DrawLine(points[0], points[1]);
            draw.DrawLine(points[1], points[2]);
            draw.DrawLine(points[2], points[3]);
            draw.DrawLine(points[3], points[4]);

            // The only line not part of the outline runs from the outline's top-left corner out to
            // P1.
            draw.DrawLine(points[1], points[6]);

            draw.DrawIcon(points[5], AppResources.LoadIcon(IconType.OfsTapeInput));
            draw.DrawIcon(points[6], AppResources.LoadIcon(IconType.OfsTapeInput));

            // The angle icon sits 8 left of the top-left corner.
            draw.DrawIcon(points[1].X - 8, points[1].Y, AppResources.LoadIcon(IconType.OfsAngle));
        }

        #endregion

    }
}
