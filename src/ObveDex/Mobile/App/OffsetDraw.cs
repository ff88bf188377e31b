/*
 * Draws fixed explanatory sketches of offset parameters onto a DrawDraw canvas, with every
 * coordinate hard-coded for a small picture. Draw is the entry point: it ignores null data, sends
 * line offsets to Draw_Offset with mode 0 and every other offset type to Draw_Offset_CurvPrm,
 * which picks its labels and marks from CurvePrmWay. DrawDraw carries OffsetX and OffsetY from one
 * call to the next, so each sketch method sets them before drawing anything.
 */
using System;
using System.Drawing;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	class OffsetDraw
	{
		/// <summary>
		/// The class holds no state, so all drawing goes through the static methods and an instance
		/// is never needed.
		/// </summary>
		public OffsetDraw()
		{

		}

		public static void Draw(DrawDraw draw, OffsetData data)
		{
			// A null OffsetData returns before anything is drawn, and the canvas offsets are left
			// as they were.
			if (data == null)
			{
				return;
			}

			if (data.OffsetType == OffsetType.Line)
			{
				// Mode 0 draws the two point line layout; any other mode draws P1 only with a
				// north mark and angle arc.
				Draw_Offset(draw, 0);
			}
			else
			{
				// Any OffsetType other than Line takes this path, whatever its value.
				Draw_Offset_CurvPrm(draw, data.CurvePrmWay);
			}
		}

        /// <summary>
        /// The main line, the width line, the two end marks and the right-angle mark are drawn in
        /// both modes; mode changes only the labels and the extra marks.
        /// </summary>
        private static void Draw_Offset(DrawDraw draw, Int32 mode)
        {
            #region 図の描画

            // The offsets are reset because the curve sketch moves them and DrawDraw keeps them
            // between calls.
            draw.OffsetX = 0;
            draw.OffsetY = 0;
            // BASE_LenW lies on the line from TH1 to TH2. That line rises 1 for every 2 across, so
            // at x = 76 it is at y = 20 + 56 / 2 = 48.
            Point TH1 = new Point(20, 20);
            Point TH2 = new Point(100, 60);
            // B sits off the main line so that B to BASE_LenW is perpendicular to it: the
            // direction (-16, 32) against (80, 40) gives -1280 + 1280 = 0.
            Point B = new Point(92, 16);
            Point BASE_LenW = new Point(76, 48);

            if (mode == 0)
            {
                draw.DrawString(TH1.X + 5, TH1.Y, AppResources.Draw_P1);
                draw.DrawString(TH2.X + 5, TH2.Y, AppResources.Draw_P2, DrawDraw.TextPosition.Right);
                // The two brackets split the main line at BASE_LenW: one runs from P1 to the foot
                // of the width line and is labelled Length, the other runs from that foot to B and
                // is labelled Width.
                draw.DrawParenthesis(TH1, BASE_LenW, 15, DrawDraw.PointType.Regular);
                draw.DrawParenthesis(BASE_LenW, B, 10, DrawDraw.PointType.Regular);
                draw.DrawString(92, 45, AppResources.Draw_Width);
                draw.DrawString(40, 55, AppResources.Draw_Length);
            }
            else
            {
                draw.DrawString(TH1, AppResources.Draw_P1, DrawDraw.TextPosition.Up);
                draw.DrawString(35, 55, "A1");
                draw.DrawParenthesis(TH1, BASE_LenW, 15, DrawDraw.PointType.Regular);
                draw.DrawParenthesis(BASE_LenW, B, 10, DrawDraw.PointType.Regular);
                draw.DrawString(92, 45, AppResources.Draw_Width);
                draw.DrawString(55, 30, AppResources.Draw_Length);

                draw.DrawNorth(TH1, 50);
                draw.DrawArcArrow(TH1, 20, 27, 90);
            }

            draw.DrawLine(TH1, TH2);
            draw.DrawLine(B, BASE_LenW);

            draw.DrawPoint(TH1);
            draw.DrawPoint(B, DrawDraw.PointType.Regular);
            // P2 gets a point mark only in mode 0, the only mode that also draws the P2 label.
            if (mode == 0)
            {
                draw.DrawPoint(TH2);
            }

            // These two short segments make the right-angle mark where the width line meets the
            // base line.
            draw.DrawLine(68, 44, 72, 36);
            draw.DrawLine(72, 36, 80, 40);

            #endregion
        }

        /// <summary>
        /// 曲線パラメータ描画
        /// </summary>
        /// <param name="draw"></param>
        /// <param name="curvePrmWay"></param>
        private static void Draw_Offset_CurvPrm(DrawDraw draw, CurvePrmWay curvePrmWay)
        {
            #region 図の描画

            // CENTER lies above the canvas (y = -9); the arc drawn around it with radius 50 passes
            // near TH1 and TH2.
            System.Drawing.Point CENTER = new System.Drawing.Point(56, -9);
            System.Drawing.Point TH1 = new System.Drawing.Point(14, 18);
            // TH2 is exactly 50 from CENTER, since (40, 30) has length 50. TH1 is off by (-42,
            // 27), which is about 49.9.
            System.Drawing.Point TH2 = new System.Drawing.Point(96, 21);

            // Each BASE pair is the end of a straight line through one endpoint. From BASE1 the
            // line climbs 1.5 per pixel, so at x = 14 it is at 6 + 12 = 18, which is TH1. BASE2 to
            // BASE2_1 passes within a pixel of TH2.
            System.Drawing.Point BASE1 = new System.Drawing.Point(6, 6);
            System.Drawing.Point BASE1_1 = new System.Drawing.Point(30, 42);
            System.Drawing.Point BASE2 = new System.Drawing.Point(81, 44);
            System.Drawing.Point BASE2_1 = new System.Drawing.Point(107, 4);

            // The arrow from CENTER to Rd is (-10, 49) long, about 50, which matches the arc
            // radius.
            System.Drawing.Point Rd = new System.Drawing.Point(46, 40);
            Int32 degree = 50;

            // Layouts that show the radius arrow get a 15-pixel shift down, and Radius_Length also
            // moves 10 right; degree sets the north mark length at each endpoint.
            switch (curvePrmWay)
            {
                // Each of the four handled values sets both offsets, so none of them depends on an
                // earlier call. Any other value leaves the offsets from the previous sketch and
                // keeps degree at 50.
                case CurvePrmWay.StartFinish_Radius:
                    draw.OffsetX = 0;
                    draw.OffsetY = 15;
                    degree = 40;
                    break;
                case CurvePrmWay.Finish_HA:
                    draw.OffsetX = 0;
                    draw.OffsetY = 0;
                    degree = 50;
                    break;
                case CurvePrmWay.Radius_HA:
                    draw.OffsetX = 0;
                    draw.OffsetY = 15;
                    degree = 40;
                    break;
                case CurvePrmWay.Radius_Length:
                    draw.OffsetX = 10;
                    draw.OffsetY = 15;
                    degree = 40;
                    break;
            }

            // The arc, P1 and its label are shared by every layout; the switch below adds only
            // what each way of defining the curve needs.
            draw.DrawArc(CENTER, 50, 37, 147);
            draw.DrawString(TH1, AppResources.Draw_P1, DrawDraw.TextPosition.LeftUp);
            draw.DrawPoint(TH1);

            // Only StartFinish_Radius and Finish_HA label and mark P2. Every layout except
            // Finish_HA draws the radius arrow and marks CENTER.
            switch (curvePrmWay)
            {
                case CurvePrmWay.StartFinish_Radius:
                    draw.DrawString(TH2, AppResources.Draw_P2, DrawDraw.TextPosition.Up);
                    draw.DrawPoint(TH2);
                    draw.DrawLineArrow(CENTER, Rd);
                    draw.DrawString(50, 5, AppResources.Draw_Radius, DrawDraw.TextPosition.LeftUp);
                    draw.DrawPoint(CENTER);
                    break;
                case CurvePrmWay.Finish_HA:
                    // The angle labels come from Properties.Resources, while the other labels in
                    // this file come from AppResources.
                    draw.DrawString(15, 50, Properties.Resources.Draw_HA1, DrawDraw.TextPosition.LeftUp);
                    draw.DrawLine(BASE1, BASE1_1);
                    draw.DrawNorth(TH1, degree);
                    draw.DrawArcArrow(TH1, 20, 56, 90);

                    draw.DrawString(TH2, AppResources.Draw_P2, DrawDraw.TextPosition.Up);
                    draw.DrawPoint(TH2);

                    draw.DrawString(91, 40, Properties.Resources.Draw_HA2, DrawDraw.TextPosition.LeftUp);
                    draw.DrawLine(BASE2, BASE2_1);
                    draw.DrawNorth(TH2, degree);
                    // The negative start angle makes the arc at P2 sweep the other way from the
                    // one at P1.
                    draw.DrawArcArrow(TH2, 10, -57, 90);
                    break;
                case CurvePrmWay.Radius_HA:
                    // Radius_HA draws the same angle lines and marks at both ends as Finish_HA.
                    // The only difference is that it adds the radius arrow in place of the P2
                    // label and point.
                    draw.DrawString(15, 50, Properties.Resources.Draw_HA1, DrawDraw.TextPosition.LeftUp);
                    draw.DrawLine(BASE1, BASE1_1);
                    draw.DrawNorth(TH1, degree);
                    draw.DrawArcArrow(TH1, 20, 56, 90);

                    draw.DrawString(91, 40, Properties.Resources.Draw_HA2, DrawDraw.TextPosition.LeftUp);
                    draw.DrawLine(BASE2, BASE2_1);
                    draw.DrawNorth(TH2, degree);
                    draw.DrawArcArrow(TH2, 10, -57, 90);

                    draw.DrawLineArrow(CENTER, Rd);
                    draw.DrawString(50, 5, AppResources.Draw_Radius, DrawDraw.TextPosition.LeftUp);
                    draw.DrawPoint(CENTER);
                    break;
                case CurvePrmWay.Radius_Length:
                    // Radius_Length keeps only the angle at P1. Its length label is added after
                    // this switch.
                    draw.DrawString(15, 50, Properties.Resources.Draw_HA1, DrawDraw.TextPosition.LeftUp);
                    draw.DrawLine(BASE1, BASE1_1);
                    draw.DrawNorth(TH1, degree);
                    draw.DrawArcArrow(TH1, 20, 56, 90);

                    draw.DrawLineArrow(CENTER, Rd);
                    draw.DrawString(50, 5, AppResources.Draw_Radius, DrawDraw.TextPosition.LeftUp);
                    draw.DrawPoint(CENTER);
                    break;
                    
            }


            // The length label is drawn while the offsets of 10 and 15 set by the first switch are
            // still in effect, so it moves together with the rest of this layout.
            if (curvePrmWay == CurvePrmWay.Radius_Length)
            {
                draw.DrawString(56, 50, AppResources.Draw_Length, DrawDraw.TextPosition.LeftUp);
                
            }

            #endregion
        }


        /// <summary>
        /// Not called from Draw; the drawing path uses Draw_Offset_CurvPrm instead.
        /// </summary>
        private static void Draw_Offset_Curv(DrawDraw draw)
        {
            #region 図の描画

            // The offsets are reset here too, because the curve sketch may have left them
            // non-zero.
            draw.OffsetX = 0;
            draw.OffsetY = 0;
            System.Drawing.Point CENTER = new System.Drawing.Point(67, 4);
            System.Drawing.Point TH1 = new System.Drawing.Point(20, 21);
            System.Drawing.Point TH2 = new System.Drawing.Point(97, 44);
            System.Drawing.Point BASE = new System.Drawing.Point(81, 52);
            System.Drawing.Point BASE1 = new System.Drawing.Point(74, 30);
            // Both ends lie on the arc: TH1 is (-47, 17) from CENTER, about 50, and TH2 is (30,
            // 40), exactly 50.
            Double Radius = 50;

            draw.DrawString(TH1, AppResources.Draw_P1, DrawDraw.TextPosition.Left);
            draw.DrawString(TH2, AppResources.Draw_P2, DrawDraw.TextPosition.Right);
            draw.DrawString(20, 55, AppResources.Draw_Length, DrawDraw.TextPosition.LeftUp);
            draw.DrawString(75, 40, AppResources.Draw_Width, DrawDraw.TextPosition.LeftUp);

            draw.DrawArc(CENTER, Radius, 53, 160);

            draw.DrawPoint(TH1);
            draw.DrawPoint(TH2);

            // BASE to BASE1 is the short segment labelled Width, and both of its ends get point
            // marks.
            draw.DrawLine(BASE, BASE1);
            draw.DrawPoint(BASE);
            draw.DrawPoint(BASE1);

            #endregion
        }
	}
}
