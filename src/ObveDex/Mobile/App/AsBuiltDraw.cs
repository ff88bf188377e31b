/*
 * Draws a fixed schematic for AsBuiltData onto a DrawDraw surface. Draw reads only the data's
 * Dimention and picks one of two private routines: the start/end diagram for 2D or the 3D diagram.
 * Each routine places its points at hard-coded coordinates and sets both offsets on the shared
 * draw object itself. It maps its mode argument to a point type for the BP/EP labels and markers
 * (and, in 3D, the TP), then draws labels, arcs and lines, and ends with the point markers.
 */
using ObveDex.Mobile.UIParts;
using System.Drawing;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Stateless: every member is static and every coordinate is a literal, so the picture changes
    /// only with the 2D/3D choice.
    /// </summary>
    class AsBuiltDraw
    {
        /// <summary>
        /// 描画メイン
        /// </summary>
        /// <param name="draw"></param>
        /// <param name="data"></param>
        public static void Draw(DrawDraw draw, AsBuiltData data)
        {
            // Any Dimention other than the two cases below falls out of the switch, and nothing is
            // drawn.
            switch (data.Dimention)
            {
                case Dimention.Dimention_2D:

                    // 2D draws the start/end diagram and 3D the slope diagram, both with mode 0,
                    // so the BP and EP labels carry no marker.
                    Draw_Road_StartEnd(draw, 0);
                    return;
                case Dimention.Dimention_3D:

                    Draw_Road_3D(draw, 0);
                    return;
            }
        }
        
        /// <summary>
        /// 起点と終点(BP、EP)飛竜線を描画
        /// </summary>
        /// <param name="draw"></param>
        /// <param name="mode"></param>
        private static void Draw_Road_StartEnd(DrawDraw draw, int mode)
        {
            Point pCurveBP = new Point(90, -55);      // 曲線BP
            Point pCurveEP = new Point(27, 135);     // 曲線EP
            Point pPointBP = new Point(24, 20);     // 飛竜線BP
            Point pPointEP = new Point(92, 59);     // 飛竜線EP

            // 座標オフセット
            draw.OffsetX = 0;   // Xオフセット
            // Both offsets are assigned here, so a value a previous call left on the shared draw
            // object (the 3D diagram sets OffsetX to 15) does not carry over.
            draw.OffsetY = 0;   // Yオフセット

            // すべて使わないをデフォルトとする。
            DrawDraw.PointType typeBP = DrawDraw.PointType.Regular;
            DrawDraw.PointType typeEP = DrawDraw.PointType.Regular;

            // Mode 1 marks BP and mode 2 marks EP as Selected, while 0 and any unlisted value keep
            // both Regular. The same type goes to the label and to the point marker, so the two
            // always match.
            switch (mode)
            {
                case 0: // 両端を描画なし
                    typeEP = typeBP = DrawDraw.PointType.Regular;
                    break;
                case 1: // BPを#/PI
                    typeBP = DrawDraw.PointType.Selected;
                    typeEP = DrawDraw.PointType.Regular;
                    break;
                case 2: // EPを#/PI
                    typeBP = DrawDraw.PointType.Regular;
                    typeEP = DrawDraw.PointType.Selected;
                    break;
            }

            // BP
            draw.DrawString(pPointBP.X + 2, pPointBP.Y - 8, Properties.Resources.Draw_BP,
                DrawDraw.TextPosition.Right, typeBP);
            // EP
            draw.DrawString(pPointEP.X, pPointEP.Y - 5, Properties.Resources.Draw_EP, DrawDraw.TextPosition.Left, typeEP);

            // 曲線始点終点
            draw.DrawArc(pCurveBP, 100, 108, 139);   // 始点
            draw.DrawArc(pCurveEP, 101, -71, -42);   // 終点

            // ターゲット、器械点
            Point pTP = new Point(32, 52);      // ターゲット点
            Point pSP1 = new Point(52, 60);     // TP ～ 器械点(1)
            Point pSP2 = new Point(59, 40);     // 器械点(2)
            Point pM1 = new Point(57, 45);      // 橋a　始点
            Point pM2 = new Point(62, 47);      // 橋a　終点
            Point pM3 = new Point(64, 42);      // 橋b　終点
            // The target icon sits at pTP. The polyline TP→SP1→SP2 and the two short segments
            // M1→M2→M3 near SP2 are drawn before any marker.
            draw.DrawIcon(pTP, AppResources.LoadIcon(IconType.TargetBack));
            draw.DrawString(pSP2, "No?", DrawDraw.TextPosition.Left);
            draw.DrawLine(pTP, pSP1);
            draw.DrawLine(pSP1, pSP2);
            draw.DrawLine(pM1, pM2);
            draw.DrawLine(pM2, pM3);


            // Markers come after every label and line. SP1 and SP2 are Selected whatever the mode.
            // Worked positions: BP at (24,20) has its label at (26,12), and EP at (92,59) has its
            // label at (92,54).
            draw.DrawPoint(pPointBP, typeBP);
            draw.DrawPoint(pPointEP, typeEP);
            draw.DrawPoint(pSP2, DrawDraw.PointType.Selected);
            draw.DrawPoint(pSP1, DrawDraw.PointType.Selected);
            // すべての描画が終わる
        }

        /// <summary>
        /// 杭と杭以外の管理飛竜線を描画
        /// </summary>
        /// <param name="draw"></param>
        /// <param name="mode"></param>
        private static void Draw_Road_3D(DrawDraw draw, int mode)
        {
            Point pCurveP = new Point(53, -69);             // 曲線始点
            Point pCurveO = new Point(-10, 121);             // 曲線終点
            Point pPointBP = new Point(2, 17);             // 飛竜線BP
            Point pPointEP = new Point(77, 72);            // 飛竜線EP
            Point pCenter = new Point(41, 35);             // 杭位置

            // pSlantS and pSlantE share X = 77, so together with pCenter they form a triangle
            // whose far side is vertical. pSlantE also serves as the TP marker position.
            Point pSlantS = new Point(77, 22);
            Point pSlantE = new Point(77, 41);

            // 座標オフセット
            draw.OffsetX = 15;   // Xオフセット
            // OffsetX is set to 15 here, and the start/end routine sets it back to 0.
            draw.OffsetY = 0;   // Yオフセット

            DrawDraw.PointType typeBP = DrawDraw.PointType.Regular;
            DrawDraw.PointType typeEP = DrawDraw.PointType.Regular;
            DrawDraw.PointType typeTP = DrawDraw.PointType.Regular;

            // Unlike the start/end routine, this one has a mode 3 that marks TP. There is no case
            // for 0, so 0 and any other value leave all three Regular.
            switch (mode)
            {
                case 1: // BPを#/PI
                    typeBP = DrawDraw.PointType.Selected;
                    break;
                case 2: // EPを#/PI
                    typeEP = DrawDraw.PointType.Selected;
                    break;
                case 3: // TPを#/PI
                    typeTP = DrawDraw.PointType.Selected;
                    break;
            }

            // 始点及び終点ラベル
            draw.DrawString(
                pPointBP.X +1, pPointBP.Y + 2, Properties.Resources.Draw_BP,
                DrawDraw.TextPosition.Left, typeBP);
            // Worked positions: the BP label is at (3,19), the EP label at (75,74), and the TP
            // label, offset from pSlantE, at (82,38). The slant and height labels use literal
            // coordinates instead of points.
            draw.DrawString(
                pPointEP.X - 2, pPointEP.Y + 2, Properties.Resources.Draw_EP, 
                DrawDraw.TextPosition.RightDown, typeEP);
            draw.DrawString(
                pSlantE.X + 5, pSlantE.Y - 3, Properties.Resources.Draw_TargetPoint,
                DrawDraw.TextPosition.LeftUp, typeTP);
            draw.DrawString(70, 30, Properties.Resources.Draw_Slant, DrawDraw.TextPosition.Right);
            draw.DrawString(55, 10, Properties.Resources.Draw_Height, DrawDraw.TextPosition.LeftDown);
            draw.DrawString(
                pCenter.X + 5, pCenter.Y + 7, Properties.Resources.Draw_Center,
                DrawDraw.TextPosition.RightDown);

            // 飛竜線始点終点
            draw.DrawArc(pCurveP, 100, 108, 124);   // 器械位置より
            draw.DrawArc(pCurveO, 101, -71, -29);    // 標高差より

            // 杭位置
            draw.DrawLine(pCenter, pSlantS);
            draw.DrawLine(pCenter, pSlantE);
            draw.DrawLine(pSlantS, pSlantE);

            // 角度(縦)
            draw.DrawLine(71, 24, 71, 30);
            // The segments (71,24)-(71,30) and (71,30)-(77,28) form the vertical angle mark beside
            // the triangle's vertical side.
            draw.DrawLine(71, 30, 77, 28);

            // 杭に垂線
            draw.DrawLine(pCenter.X, pCenter.Y, pCenter.X, 15);


            // プラス表示
            draw.DrawPoint(pPointBP, typeBP); // BP
            draw.DrawPoint(pPointEP, typeEP); // EP
            // TP has no point of its own, so its marker is drawn at pSlantE with typeTP. The
            // center then gets the DrawPoint overload that takes no type.
            draw.DrawPoint(pSlantE, typeTP); // TP

            // 杭位置
            draw.DrawPoint(pCenter);
        }
    }
}
