/*
 * Draws the small schematic figure that illustrates each station setup method on the DrawDraw
 * surface the caller passes in. Draw checks a StationSetupData and dispatches on its
 * StationSetupType, and for some types on its StationSetupWay or BenchmarkWay, to one private
 * routine. Each routine draws labels, lines, point marks, a north mark and an instrument icon at
 * fixed pixel coordinates. Every figure sets the DrawDraw offsets before drawing, because the
 * offsets stay on the shared object and the resection figure shifts Y by -10. DrawInstHeight is a
 * separate entry point for the instrument height figure.
 */
using ObveDex.Mobile.UIParts;
using System.Drawing;


namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 観測データの図形表示を行います。
    /// </summary>
    class StationSetupDraw
    {
        /// <summary>
        /// 観測データの図形表示を行います。
        /// </summary>
        public StationSetupDraw()
        {
        }

        /// <summary>
        /// 観測データの図形表示を行います。
        /// </summary>
        /// <param name="draw">DrawDraw クラス。</param>
        /// <param name="data">観測データ。</param>
        public static void Draw(DrawDraw draw, StationSetupData data, bool ForceView)
        {
            // A null data draws nothing; draw itself is not checked here, so the routines below
            // assume it is non-null.
            if (null == data)
            {
                return;
            }

            // BaseXYZ, and any other value without a case, falls to default and leaves the surface
            // untouched.
            switch (data.StationSetupType)
            {
                case StationSetupType.KnownPoint:
                    // ForceView overrides the stored way so the angle-style figure is shown even
                    // when the data is set for coordinate input. Mode 1 gives the HA label plus an
                    // arc arrow; mode 0 gives the plain backsight line with a point mark.
                    if (data.StationSetupWay == StationSetupWay.Angle || ForceView == true)
                    {
                        Draw_StationSetups_KnownPoint(draw, 1);
                    }
                    else 
                    {
                        Draw_StationSetups_KnownPoint(draw, 0);
                    }
                    break;

                case StationSetupType.ResectionPoints:
                    Draw_StationSetup_ResectionPoints(draw);
                    break;

                case StationSetupType.X:
                    // Same ForceView override as the KnownPoint case, here choosing between the
                    // two separate X point figures.
                    if (data.StationSetupWay == StationSetupWay.Angle || ForceView == true)
                    {
                        Draw_StationSetup_X_Angle(draw);
                    }
                    else
                    {
                        Draw_StationSetup_X_Coord(draw);
                    }
                    break;

                case StationSetupType.Benchmark:
                    // Any BenchmarkWay other than Z, which in the enum can only be Hi, draws the
                    // instrument height variant.
                    if (data.BenchmarkWay == BenchMarkWay.Z)
                    {
                        Draw_StationSetup_Benchmark_Z(draw);
                    }
                    else
                    {
                        Draw_StationSetup_Benchmark_Hi(draw);
                    }
                    break;

                // Backsight check always uses the plain known point figure, regardless of
                // StationSetupWay or ForceView.
                case StationSetupType.BSCheck:
                    Draw_StationSetups_KnownPoint(draw, 0);
                    break;
                // Quick setup reuses the known point layout, with the azimuth label in place of
                // the horizontal angle label.
                case StationSetupType.Quick:
                    Draw_StationSetups_QuickStation(draw);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// 機械高再測定の図形表示を行います。
        /// </summary>
        /// <param name="draw">DrawDraw クラス。</param>
        public static bool DrawInstHeight(DrawDraw draw)
        {
            // Returns false without drawing when draw is null, and true after the full figure is
            // drawn.
            if (null != draw)
            {
                // Offsets are zeroed so the coordinates below are absolute, whatever offset the
                // previous figure left.
                draw.OffsetX = 0;
                draw.OffsetY = 0;
                {
                    //>線
                    Point p0 = new Point(60, 50);
                    Point p1 = new Point(60, 10);
                    // Drawing the arrow in both directions between (60,50) and (60,10) gives a
                    // double-headed vertical dimension line for the height.
                    draw.DrawLineArrow(p0, p1);
                    draw.DrawLineArrow(p1, p0);
                }

                // The HI label at (60,28) sits roughly midway along the 40-pixel height line.
                draw.DrawString(60, 28, Properties.Resources.Height_HI, DrawDraw.TextPosition.Down);
                // 17 hatch strokes starting at (31,9) span x 31 to 84 near the top end of the
                // height line.
                DrawGround(draw, new Point(31, 9), 17);
                Point p = new Point(60, 60);
                // The instrument icon goes at (60,60), just below the lower end of the height
                // line.
                draw.DrawIcon(p, AppResources.LoadIcon(IconType.submenu_open));
                return true;
            }
            return false;
        }

        /// <summary>
        /// 芝生を描く
        /// </summary>
        /// <param name="draw"></param>
        /// <param name="startPoint"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        private static bool DrawGround(DrawDraw draw, Point startPoint, int num)
        {
            // Returns false and draws nothing for a null draw; otherwise returns true.
            if (null != draw)
            {
                // p is the stroke vector: each stroke runs 5 right and 5 down from its start.
                Point p = new Point(5, 5);
                int spaceX = 3;
                // Example with startPoint (31,9) and num 17: stroke i starts at x = 31 + 3i, so
                // the last stroke (i = 16) runs from (79,9) to (84,14). A num of zero or less
                // draws nothing but still returns true.
                for (int i = 0; i < num; i++)
                {
                    Point p2 = new Point(startPoint.X + (spaceX * i), startPoint.Y);
                    Point p3 = new Point(startPoint.X + p.X + (spaceX * i), startPoint.Y + p.Y);
                    draw.DrawLine(p2, p3);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 既知点設置の図形表示を行います。
        /// </summary>
        /// <param name="draw">DrawDraw クラス。</param>
        private static void Draw_StationSetups_KnownPoint(DrawDraw draw, int mode)
        {

            // Any nonzero mode turns on the angle-style figure.
            bool f = (mode == 0) ? false : true;
            Draw_StationSetup(draw, f, Properties.Resources.Draw_HA);
        }

        /// <summary>
        /// 既知点設置（角度入力）の図形表示を行います。
        /// </summary>
        /// <param name="draw">DrawDraw クラス。</param>
        private static void Draw_StationSetups_KnownPoint_Angle(DrawDraw draw)
        {
            // Same coordinates as Draw_StationSetup in angle style with the HA label.
            Point p0 = new Point(96, 58);

            Point p1 = new Point(40, 55 );

            // 設置点
            Point p2 = new Point(30, 20);
            int north = 55;
            draw.OffsetX = 0;
            draw.OffsetY = 0;

            draw.DrawString(p0, Properties.Resources.Draw_BS, DrawDraw.TextPosition.Up);

            draw.DrawString(p1, Properties.Resources.Draw_HA, DrawDraw.TextPosition.Down);

            draw.DrawString(p2.X + 4, p2.Y - 10, Properties.Resources.Draw_InstrmentPoint, DrawDraw.TextPosition.Down);

            draw.DrawLine(p0, p2);
            draw.DrawNorth(p2, north);
            draw.DrawArcArrow(p2, 30.0, 30.0, 90.0);
            draw.DrawPoint(p0);
            draw.DrawIcon(p2.X, p2.Y - 8, AppResources.LoadIcon(IconType.submenu_open));

        }

        /// <summary>
        /// 後視2点設置の図形表示を行います。
        /// </summary>
        /// <param name="draw">DrawDraw クラス。</param>
        private static void Draw_StationSetup_ResectionPoints(DrawDraw draw)
        {
            //後視点
            Point p0 = new Point(40, 60);
            Point p1 = new Point(60, 70);

            // 設置点
            Point p2 = new Point(84, 58);
            
           
            Point p3 = new Point(95, 35);

            // The station is the hub, and the four points around it are the backsights P1, P2, P3
            // and Pn.
            Point station = new Point(60, 35);

            draw.OffsetX = 0;
            // This figure shifts everything up by 10 pixels. The shift stays on draw, so every
            // other figure must reset OffsetY itself.
            draw.OffsetY = -10;

            draw.DrawString(p0, AppResources.Draw_P1, DrawDraw.TextPosition.Left);

            draw.DrawString(p1, AppResources.Draw_P2, DrawDraw.TextPosition.Up);

            draw.DrawString(p2, AppResources.Draw_P3, DrawDraw.TextPosition.Up);

            draw.DrawString(p3, Properties.Resources.Draw_Pn, DrawDraw.TextPosition.Down);

            draw.DrawString(station.X, station.Y - 5, Properties.Resources.Draw_InstrmentPoint, DrawDraw.TextPosition.Right);

            // Each backsight is joined to the station by a solid line and then given a point mark.
            draw.DrawLine(station, p0);
            draw.DrawLine(station, p1);
            draw.DrawLine(station, p2);
            draw.DrawLine(station, p3);
            draw.DrawPoint(p0);
            draw.DrawPoint(p1);
            draw.DrawPoint(p2);
            draw.DrawPoint(p3);

            draw.DrawIcon(station, AppResources.LoadIcon(IconType.submenu_open));

        }

        /// <summary>
        /// X点入力の図形表示を行います。
        /// </summary>
        /// <param name="draw">DrawDraw クラス。</param>
        private static void Draw_StationSetup_X_Coord(DrawDraw draw)
        {

            //後視点
            Point p0 = new Point(57, 59);

            Point p1 = new Point(84, 66);

            // 設置点
            Point p2 = new Point(30, 20);
            // p3 and p4 are the ends of a solid line drawn apart from the station. Dotted lines
            // from the station at p2 reach the two known points.
            Point p3 = new Point(18, 49);
            Point p4 = new Point(100, 70);
     
            int north = 55;
            draw.OffsetX = 0;
            draw.OffsetY = 0;

            draw.DrawString(p0, AppResources.Draw_P1, DrawDraw.TextPosition.Up);

            draw.DrawString(p1, AppResources.Draw_P2, DrawDraw.TextPosition.Right);
            draw.DrawString(p2.X + 4, p2.Y - 8, Properties.Resources.Draw_InstrmentPoint, DrawDraw.TextPosition.Down);

            draw.DrawLineDot(p2, p0);
            draw.DrawLineDot(p2, p1);
            draw.DrawLine(p3, p4);
            draw.DrawNorth(p2, north);
            draw.DrawPoint(p0);
            draw.DrawPoint(p1);
            draw.DrawIcon(p2.X, p2.Y - 8, AppResources.LoadIcon(IconType.submenu_open));
        }

        /// <summary>
        /// X点入力（角度入力）の図形表示を行います。
        /// </summary>
        /// <param name="draw">DrawDraw クラス。</param>
        private static void Draw_StationSetup_X_Angle(DrawDraw draw)
        {

            //後視点
            Point p0 = new Point(35, 45);
            Point p1 = new Point(92, 65);
            Point p2 = new Point(95, 71);

            // 設置点
            Point p3 = new Point(40, 65 );

            // p4 only positions the north mark, and p3 only positions the HA label.
            Point p4 = new Point(35, 30);
            Point p5 = new Point(70, 20);

            Point p6 = new Point(29, 43);
            Point p7 = new Point(106, 70);
            int north = 48;
            draw.OffsetX = 0;
            draw.OffsetY = 0;

            draw.DrawString(p0, AppResources.Draw_P1, DrawDraw.TextPosition.Left);

            draw.DrawString(p1.X + 4, p1.Y, AppResources.Draw_P2, DrawDraw.TextPosition.Right);

            draw.DrawString(p3, Properties.Resources.Draw_HA, DrawDraw.TextPosition.Down);

            // The instrument label and icon are placed at p5, and both dotted lines start from p5.
            draw.DrawString(p5.X + 4, p5.Y - 8, Properties.Resources.Draw_InstrmentPoint, DrawDraw.TextPosition.Down);

            draw.DrawLineDot(p5, p0);
            draw.DrawLineDot(p5, p2);
            draw.DrawLine(p6, p7);
            draw.DrawNorth(p4, north);
            // The arc arrow here is centred on P1 at p0, not on the station.
            draw.DrawArcArrow(p0, 15.0, 19.0, 90.0);
            draw.DrawPoint(p0);
            draw.DrawIcon(p5.X, p5.Y - 8, AppResources.LoadIcon(IconType.submenu_open));

        }

        /// <summary>
        /// BM点入力(Z入力)の図形表示を行います。
        /// </summary>
        /// <param name="draw">DrawDraw クラス。</param>
        private static void Draw_StationSetup_Benchmark_Z(DrawDraw draw)
        {
            // space shifts the building outline 5 pixels right; each point from p7 to p13 adds it.
            const int space = 5;
            Point p0 = new Point(30, 20);
            Point p1 = new Point(30, 20);
            Point p2 = new Point(70, 20);
            Point p3 = new Point(30, 30);
            Point p4 = new Point(70, 65);
            Point p5 = new Point(75, 65);
            Point p6 = new Point(75, 20);

            //以下蔵の部分
            Point p7 = new Point(85 + space, 50);
            Point p8 = new Point(85 + space, 65);
            Point p9 = new Point(95 + space, 50);
            Point p10 = new Point(95 + space, 65);
            Point p11 = new Point(100 + space, 53);
            Point p12 = new Point(100 + space, 68);
            Point p13 = new Point(90 + space, 68);

            draw.OffsetX = 0;
            draw.OffsetY = 0;


            draw.DrawString(p0, Properties.Resources.Draw_InstrmentPoint);
            draw.DrawString(42, 40, Properties.Resources.Draw_Height, DrawDraw.TextPosition.Down);
            draw.DrawString(95, 47, Properties.Resources.Draw_BMPoint);

            // Dotted lines mark the instrument level at y 20 and a slanted sight from (30,30) down
            // to (70,65).
            draw.DrawLineDot(p1, p2);
            draw.DrawLineDot(p3, p4);

            // Arrowheads both ways between (75,65) and (75,20) make a vertical dimension between
            // the two levels, labelled by the height text at (42,40).
            draw.DrawLineArrow(p5, p6);
            draw.DrawLineArrow(p6, p5);

            // These nine segments draw the building as a box with an offset back face, from p7 to
            // p13.
            draw.DrawLine(p7, p8);
            draw.DrawLine(p9, p10);
            draw.DrawLine(p11, p12);
            draw.DrawLine(p7, p9);
            draw.DrawLine(p8, p10);
            draw.DrawLine(p9, p11);
            draw.DrawLine(p10, p12);
            draw.DrawLine(p8, p13);
            draw.DrawLine(p13, p12);

            int lineSpace = 3;
            // Ten hatch strokes 3 pixels apart, each going 5 right and 5 down: the first runs
            // (81,44)-(86,49) and the last runs (108,44)-(113,49).
            for (int i = 0; i < 10; i++)
            {
                draw.DrawLine(81 + (lineSpace * i), 44, 86 + (lineSpace * i), 49);
            }

            draw.DrawIcon(p0, AppResources.LoadIcon(IconType.submenu_open));
        }

        /// <summary>
        /// BM点入力(Hi入力)の図形表示を行います。
        /// </summary>
        /// <param name="draw">DrawDraw クラス。</param>
        private static void Draw_StationSetup_Benchmark_Hi(DrawDraw draw)
        {
            // up moves the BM label and hatch 10 pixels down compared with the Z figure. Points p7
            // to p13 already carry that extra 10 in their literal y values, for example p7 at y 60
            // against 50.
            const int up = 10;
            const int space = 5;
            Point p0 = new Point(30, 30);
            Point p1 = new Point(30, 30);
            Point p2 = new Point(80, 30);
            Point p3 = new Point(30, 40);
            Point p4 = new Point(70, 75);

            //以下蔵の部分
            Point p7 = new Point(85 + space, 60);
            Point p8 = new Point(85 + space, 75);
            Point p9 = new Point(95 + space, 60);
            Point p10 = new Point(95 + space, 75);
            Point p11 = new Point(100 + space, 63);
            Point p12 = new Point(100 + space, 78);
            Point p13 = new Point(90 + space, 78);

            draw.OffsetX = 0;
            draw.OffsetY = 0;
            draw.DrawString(p0, Properties.Resources.Draw_InstrmentPoint);
            // (95,57) is the Z figure's BM label position shifted by up.
            draw.DrawString(95, 47 + up, Properties.Resources.Draw_BMPoint);

            draw.DrawLineDot(p1, p2);
            draw.DrawLineDot(p3, p4);

            draw.DrawLine(p7, p8);
            draw.DrawLine(p9, p10);
            draw.DrawLine(p11, p12);
            draw.DrawLine(p7, p9);
            draw.DrawLine(p8, p10);
            draw.DrawLine(p9, p11);
            draw.DrawLine(p10, p12);
            draw.DrawLine(p8, p13);
            draw.DrawLine(p13, p12);

            int lineSpace = 3;
            for (int i = 0; i < 10; i++)
            {
                // Same hatch as the Z figure, with each stroke moved down by up: the first runs
                // (81,54)-(86,59).
                draw.DrawLine(81 + (lineSpace * i), 44 + up, 86 + (lineSpace * i), 49 + up);
            }

            draw.DrawIcon(p0, AppResources.LoadIcon(IconType.submenu_open));

            // A horizontal line at y 10 from x 25 to 95, with a one-way arrow from (60,10) down to
            // the instrument level at y 30, labelled HI at (80,30).
            Point p14 = new Point(25, 10);
            Point p15 = new Point(95, 10);
            Point p16 = new Point(60, 10);
            Point p17 = new Point(60, 30);
            draw.DrawLine(p14, p15);
            draw.DrawLineArrow(p16, p17);
            draw.DrawString(80, 30, Properties.Resources.Height_HI);

        }

        /// <summary>
        /// クイック標定局 の図形表示を行います。
        /// </summary>
        /// <param name="draw">DrawDraw クラス。</param>
        private static void Draw_StationSetups_QuickStation(DrawDraw draw)
        {
            // Passing true draws the AZ label and the arc arrow instead of a backsight point mark.
            Draw_StationSetup(draw, true, Properties.Resources.Draw_AZ);
        }

        /// <summary>
        /// Shared layout for the single backsight figures: a solid line from the backsight at
        /// (96,58) to the station at (30,20), a north mark at the station and the icon 8 pixels
        /// above it. mode chooses the angle style or the point style, and input is the label text
        /// placed under (40,55) in angle style.
        /// </summary>
        private static void Draw_StationSetup(DrawDraw draw, bool mode, string input)
        {
            Point p0 = new Point(96, 58);

            Point p1 = new Point(40, 55);

            // 設置点
            Point p2 = new Point(30, 20);
            int north = 55;
            draw.OffsetX = 0;
            draw.OffsetY = 0;

            draw.DrawString(p0, Properties.Resources.Draw_BS, DrawDraw.TextPosition.Up);

            draw.DrawString(p2.X + 4, p2.Y - 10, Properties.Resources.Draw_InstrmentPoint, DrawDraw.TextPosition.Down);
            // input is drawn only in angle style, so a call with mode false ignores it.
            if (mode == true)
            {
                //入力を文字列で受ける
                draw.DrawString(p1, input, DrawDraw.TextPosition.Down);
            }

            draw.DrawLine(p0, p2);
            draw.DrawNorth(p2, north);
            // The arc arrow and the backsight point mark exclude each other: angle style draws the
            // arc at the station, and point style marks the backsight.
            if (mode == true)
            {
                draw.DrawArcArrow(p2, 30.0, 30.0, 90.0);
            }
            else
            {

                draw.DrawPoint(p0);
            }

            draw.DrawIcon(p2.X, p2.Y - 8, AppResources.LoadIcon(IconType.submenu_open));
        }
    }
}
