/*
 * Draws a small fixed guide diagram for the height-edit screen: blue road segments, marked points,
 * double-headed height and width arrows, and labels. Draw picks one of three layouts from two
 * flags. It uses the BM layout when modeBM is set, otherwise the center layout when modeCL is set,
 * otherwise the width-to-width layout. Each layout resets the DrawDraw offsets to zero, uses
 * hard-coded pixel coordinates, and ends with DrawGround to add hatching.
 */
using System.Drawing;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.XMeasureModule;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 横断観測画面の描画・モードのクラスです。
    /// </summary>
    class XSecEditDraw
    {
        #region メソッド

        /// <summary>
        /// 描画対象分類のデータを作成します。
        /// </summary>
        public static void Draw(DrawDraw draw, bool modeBM, bool modeCL)
        {
            if (modeBM)
            {
                // In BM mode modeCL does not pick a layout; it only decides which point is drawn
                // as Regular and which one gets the label.
                DrawHeight_BMCenterWidth(draw, modeCL);
            }
            else
            {
                if (modeCL)
                {
                    DrawHeight_Center(draw);
                }
                else
                {
                    DrawHeight_WidthWidth(draw);
                }
            }
        }

        /// <summary>
        /// 標高(BM/横距(左)、横距(右)の描画)を行います。
        /// </summary>
        /// <param name="draw"></param>
        /// <param name="mode"></param>
        private static void DrawHeight_BMCenterWidth(DrawDraw draw,bool mode)
        {
            Point p1 = new Point(30, 55);
            Point p2 = new Point(55, 40);
            Point p3 = new Point(80, 50);
            Point p4 = new Point(110, 40);
            Point p5 = new Point(30, 10);
            draw.OffsetX = 0;
            draw.OffsetY = 0;
            // Only p2-p3-p4 are joined. p1 stands apart as the benchmark point, with the height
            // arrow running from it up to p5.
            draw.DrawLine(p2, p3, Color.Blue);
            draw.DrawLine(p3, p4, Color.Blue);
            if (mode)
            {
                draw.DrawPoint(p1);
                draw.DrawPoint(p2);
                draw.DrawPoint(p3, DrawDraw.PointType.Regular);
            }
            else
            {
                draw.DrawPoint(p1, DrawDraw.PointType.Regular);
                draw.DrawPoint(p2);
                draw.DrawPoint(p3);
            }
            // Drawing the arrow in both directions between the same two points gives one
            // double-headed arrow.
            draw.DrawLineArrow(p1, p5);
            draw.DrawLineArrow(p5, p1);
            draw.DrawString(15, 30, XSectionResource.Draw_Height, DrawDraw.TextPosition.Right);
            draw.DrawString(p1, XSectionResource.Draw_BMPoint, DrawDraw.TextPosition.Up);
            if (mode)
            {
                draw.DrawString(p3, XSectionResource.Draw_CenterPoint, DrawDraw.TextPosition.Up);
            }
            else
            {
                draw.DrawString(p2, XSectionResource.Draw_WidthPoint, DrawDraw.TextPosition.Up);
            }
            DrawGround(draw, 10);
        }

        /// <summary>
        /// 標高（センター）を描画します。
        /// </summary>
        /// <param name="draw"></param>
        private static void DrawHeight_Center(DrawDraw draw)
        {
            Point p1 = new Point(15, 20);
            Point p2 = new Point(25, 50);
            Point p3 = new Point(60, 55);
            Point p4 = new Point(95, 50);
            Point p5 = new Point(105, 20);
            // p6 sits straight above the center point p3, so the height arrow is vertical at x =
            // 60.
            Point p6 = new Point(p3.X, 10);
            draw.OffsetX = 0;
            draw.OffsetY = 0;
            draw.DrawLine(p1, p2, Color.Blue);
            draw.DrawLine(p2, p3, Color.Blue);
            draw.DrawLine(p3, p4, Color.Blue);
            draw.DrawLine(p4, p5, Color.Blue);
            draw.DrawPoint(p1);
            draw.DrawPoint(p2);
            draw.DrawPoint(p3, DrawDraw.PointType.Regular);
            draw.DrawPoint(p4);
            draw.DrawPoint(p5);
            draw.DrawLineArrow(p3, p6);
            draw.DrawLineArrow(p6, p3);
            draw.DrawString(p3.X,30, XSectionResource.Draw_Height, DrawDraw.TextPosition.Up);
            draw.DrawString(p3, XSectionResource.Draw_CenterPoint, DrawDraw.TextPosition.Up);
            DrawGround(draw, 45);
        }

        /// <summary>
        /// 標高（横距(左)、横距(右)）を描画します。
        /// </summary>
        /// <param name="draw"></param>
        private static void DrawHeight_WidthWidth(DrawDraw draw)
        {
            // Every point is shifted right by offsetX. The ground hatching start is shifted by the
            // same amount, so it begins at x = 15.
            int offsetX = 10;
            Point p1 = new Point(20 + offsetX, 40);
            Point p2 = new Point(30 + offsetX, 50);
            Point p3 = new Point(65 + offsetX, 55);
            Point p4 = new Point(100 + offsetX, 50);
            Point p5 = new Point(110 + offsetX, 20);
            Point p6 = new Point(p1.X, 10);
            draw.OffsetX = 0;
            draw.OffsetY = 0;
            draw.DrawLine(p1, p2, Color.Blue);
            draw.DrawLine(p2, p3, Color.Blue);
            draw.DrawLine(p3, p4, Color.Blue);
            draw.DrawLine(p4, p5, Color.Blue);
            draw.DrawLineArrow(p1, p6);
            draw.DrawLineArrow(p6, p1);
            draw.DrawString(15, 25, XSectionResource.Draw_Height, DrawDraw.TextPosition.Right);
            draw.DrawString(p1.X - 10, p1.Y, XSectionResource.Draw_WidthPoint, DrawDraw.TextPosition.Up);
            draw.DrawString(p3, XSectionResource.Draw_CenterPoint, DrawDraw.TextPosition.Up);
            // The dotted line rises from the center point to y = 15. The arrow pair at y =
            // drawSize (25) spans from the width point p1 (x = 30) to the center at x = 75,
            // showing the width length.
            Point p7 = new Point(p3.X, 15);
            draw.DrawLineDot(p3, p7);
            draw.DrawString(40, 10, XSectionResource.Draw_WidthLength, DrawDraw.TextPosition.Up);
            int drawSize = 25;
            draw.DrawLineArrow(p1.X, drawSize, p3.X, drawSize);
            draw.DrawLineArrow(p3.X, drawSize, p1.X, drawSize);
            draw.DrawPoint(p1, DrawDraw.PointType.Regular);
            draw.DrawPoint(p2);
            draw.DrawPoint(p3);
            draw.DrawPoint(p4);
            draw.DrawPoint(p5);
            DrawGround(draw, 5+offsetX);
        }
        
        /// <summary>
        /// 地面線を描画します。
        /// </summary>
        /// <param name="draw"></param>
        /// <param name="start"></param>
        private static void DrawGround(DrawDraw draw, int start)
        {
            // Draws ten short diagonal strokes 3 pixels apart, each from (x, 5) to (x + 5, 10).
            // Example: start = 10 gives strokes at x = 10, 13, … 37, and the last one ends at x =
            // 42.
            int offsetX = 3;
            for (int i=0; i<10;i++)
            {
                draw.DrawLine(start + offsetX * i, 5, start + 5 + offsetX * i, 10);
            }
        }

        #endregion
    }
}
