/*
 * Draws lines, dotted lines, arrows, point markers, labels, icons, images, north marks, bracket
 * arcs and circles onto a Graphics supplied by the caller. Callers give coordinates in 96-DPI
 * logical units with Y increasing upward. ChangeSizePoint turns each position into device pixels:
 * it scales by the DPI, flips Y against the picture box's client height and applies the offsets,
 * while ChangeSizeX and ChangeSizeY scale lengths. Most shapes end in the core DrawLine overload,
 * and arcs are traced one pixel step at a time by DrawArcKernel, the private DrawArc step and
 * DrawEndCheck. Angles come from the private Atan helper as radians in [0, 2π), counterclockwise
 * with Y up.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// Pens, brushes, fonts and temporary bitmaps are created inside each call and disposed before
    /// the method returns; the Graphics itself belongs to the caller.
    /// </summary>
    public class DrawDraw
    {
        // DPIを変えたときに、端末上で線の太さを維持する
        private Rectangle   m_Rectangle;        // ピクチャーボックスのクライアント領域
        /// <summary>
        /// Target surface passed to the constructor; every method draws on it and none disposes it.
        /// </summary>
        private Graphics    m_Grp;              // グラフィックオブジェクト
        /// <summary>
        /// Default width for overloads that take none: it stays Regular, the enum's zero value, at
        /// 96 DPI, and the constructor sets it to Bold at any other horizontal DPI.
        /// </summary>
        private LineWidth   m_lineWidth;        // ライン幅
        /// <summary>
        /// Stored in logical units; the OffsetX property returns it DPI-scaled, and ChangeSizePoint
        /// adds that to X.
        /// </summary>
        private int         m_OffsetX;
        /// <summary>
        /// Stored in logical units; ChangeSizePoint subtracts the scaled value from the already
        /// flipped Y.
        /// </summary>
        private int         m_OffsetY;
        /// <summary>
        /// Starting at 96 makes ChangeSizeX and ChangeSizeY return their input unchanged until the
        /// constructor copies the real DPI.
        /// </summary>
        private float       m_DpiX = 96, m_DpiY = 96;
        private Color m_BackColor = Color.White;    // ピクチャーボックスの背景色
        /// <summary>
        /// ForeColor has only a private accessor and nothing here assigns it, so outlines and text
        /// stay black.
        /// </summary>
        private Color m_ForeColor = Color.Black;    // ラインの色
        // 描画線の種類プロパティ
        public enum LineWidth
        {
            Regular = 0,            // 細
            /// <summary>
            /// DrawLine uses a 2-pixel pen instead of 1, DrawCircle adds a second outline one pixel
            /// out, and the arc tracer takes only axis-aligned steps.
            /// </summary>
            Bold = 1                // 太
        }

        // 点の種類プロパティ
        public enum PointType
        {
            Regular = 0,            // 通常
            /// <summary>
            /// Regular draws a BackColor fill with ForeColor outline or text; Selected swaps the
            /// two colors, and in DrawParenthesis it puts the bulge on the other side.
            /// </summary>
            Selected                // 選択
        }

        // 文字の位置種類プロパティ
        public enum TextPosition
        {
            /// <summary>
            /// Where DrawString puts the label box relative to the anchor: the side placements
            /// leave a scaled 6-unit gap, and Center puts the middle of the box on the anchor.
            /// </summary>
            Up = 0,                 // 上
            Down,                   // 下
            Right,                  // 右
            Left,                   // 左
            Center,                 // 中央
            RightDown,              // 右下
            RightUp,                // 右上
            LeftDown,               // 左下
            LeftUp                  // 左上
        }


        /// <summary>
        /// Keeps the client rectangle of input, whose Height ChangeSizePoint uses to flip Y, and
        /// the DPI of grp, which every scaling step uses.
        /// </summary>
        public DrawDraw(Graphics grp, BasePictureBox input)
        {
            // DPIを変えたときに、端末上で線の太さを維持する
            m_Grp = grp;
            m_Rectangle = input.ClientRectangle;
            m_DpiX = grp.DpiX;
            m_DpiY = grp.DpiY;
            // Only the horizontal DPI decides the default width.
            if (m_DpiX != 96)
                m_lineWidth = LineWidth.Bold;
        }

        // 線描画
        public void DrawLine(int stX, int stY, int endX, int endY)
        {
            DrawLine(stX, stY, endX, endY, ForeColor, m_lineWidth);
        }
        public void DrawLine(int stX, int stY, int endX, int endY, System.Drawing.Color lineColor)
        {
            DrawLine(stX, stY, endX, endY, lineColor, m_lineWidth);
        }
        /// <summary>
        /// Maps both ends to device pixels and then draws with a pen of 1 or 2 device pixels; the
        /// pen width itself is not DPI-scaled. Example at 192 DPI, client height 300, no offsets:
        /// (10,20)-(30,20) becomes (20,260)-(60,260).
        /// </summary>
        public void DrawLine(int stX, int stY, int endX, int endY, System.Drawing.Color lineColor, LineWidth width)
        {
            System.Drawing.Point stPt = new System.Drawing.Point(stX, stY);
            System.Drawing.Point endPt = new System.Drawing.Point(endX, endY);
            stPt = ChangeSizePoint(stPt);                                   // DPIを変えたときに、端末上で線の太さを維持する            
            endPt = ChangeSizePoint(endPt);
            System.Drawing.Pen pen;
            if (width == LineWidth.Bold)
            {
                pen = new System.Drawing.Pen(lineColor, 2);
                m_Grp.DrawLine(pen, stPt.X, stPt.Y, endPt.X, endPt.Y);
            }
            else
            {
                pen = new System.Drawing.Pen(lineColor, 1);
                m_Grp.DrawLine(pen, stPt.X, stPt.Y, endPt.X, endPt.Y);
            }
            pen.Dispose();
        }
        public void DrawLine(System.Drawing.Point start, System.Drawing.Point end)
        {
            DrawLine(start.X, start.Y, end.X, end.Y, ForeColor, m_lineWidth);
        }
        public void DrawLine(System.Drawing.Point start, System.Drawing.Point end, System.Drawing.Color lineColor)
        {
            DrawLine(start.X, start.Y, end.X, end.Y, lineColor, m_lineWidth);
        }
        public void DrawLine(System.Drawing.Point start, System.Drawing.Point end, System.Drawing.Color lineColor, LineWidth width)
        {
            DrawLine(start.X, start.Y, end.X, end.Y, lineColor, width);
        }

        // 点線描画
        public void DrawLineDot(int stX, int stY, int endX, int endY)
        {
            DrawLineDot(stX, stY, endX, endY, ForeColor, m_lineWidth);
        }
        public void DrawLineDot(int stX, int stY, int endX, int endY, System.Drawing.Color lineColor)
        {
            // Overloads without an interval use 4 logical units for each dash and each gap.
            DrawLineDot(stX, stY, endX, endY, lineColor, m_lineWidth, 4);
        }
        public void DrawLineDot(int stX, int stY, int endX, int endY, System.Drawing.Color lineColor, LineWidth width)
        {
            DrawLineDot(stX, stY, endX, endY, lineColor, width, 4);
        }
        /// <summary>
        /// Draws dashes of interval units separated by gaps of the same length, then one last
        /// segment to the exact end point. Example (0,0)-(20,0), interval 4: the loop runs
        /// (int)(20/4/2)=2 times and draws 0-4 and 8-12, which leaves the start at 16, and the
        /// final call draws 16-20.
        /// </summary>
        public void DrawLineDot(int stX, int stY, int endX, int endY, System.Drawing.Color lineColor, LineWidth width, int interval)
        {
            // 座標回転角度
            double angle = Atan(stX, stY, endX, endY);
            // 計算位置
            double calcStX = stX, calcStY = stY;
            // X，Y座標増減値
            double stepX = interval * Math.Cos(angle), stepY = interval * Math.Sin(angle);

            double calcEndX = calcStX + stepX;             //　計算終点X
            double calcEndY = calcStY + stepY;             //　計算終点Y           
            // Counts the full dash-plus-gap periods of 2*interval that fit. A line shorter than
            // 2*interval skips the loop and is drawn solid by the final call.
            int nloopcnt = (int)(Math.Sqrt((endX - stX) * (endX - stX) + (endY - stY) * (endY - stY)) / interval / 2);
            for (int i = 0; i < nloopcnt; i++)
            {
                // Positions accumulate as doubles and are truncated only when passed to DrawLine,
                // so rounding does not drift along the line.
                DrawLine((int)calcStX, (int)calcStY, (int)calcEndX, (int)calcEndY, lineColor, width);
                calcStX = calcEndX;
                calcStY = calcEndY;
                // Moving one more step past the dash end leaves the gap.
                calcStX += stepX;
                calcStY += stepY;
                calcEndX = calcStX + stepX;             //　計算終点X
                calcEndY = calcStY + stepY;             //　計算終点Y
            }
            // （計算で求めると切りの良いところまで届かないかもしれないので．．．）
            DrawLine((int)calcStX, (int)calcStY, endX, endY, lineColor, width);
        }
        public void DrawLineDot(System.Drawing.Point start, System.Drawing.Point end)
        {
            DrawLineDot(start.X, start.Y, end.X, end.Y, ForeColor, m_lineWidth);
        }
        public void DrawLineDot(System.Drawing.Point start, System.Drawing.Point end, System.Drawing.Color lineColor)
        {
            DrawLineDot(start.X, start.Y, end.X, end.Y, lineColor, m_lineWidth, 4);
        }
        public void DrawLineDot(System.Drawing.Point start, System.Drawing.Point end, System.Drawing.Color lineColor, LineWidth width)
        {
            DrawLineDot(start.X, start.Y, end.X, end.Y, lineColor, width, 4);
        }
        public void DrawLineDot(System.Drawing.Point start, System.Drawing.Point end, System.Drawing.Color lineColor, LineWidth width, int interval)
        {
            DrawLineDot(start.X, start.Y, end.X, end.Y, lineColor, width, interval);
        }

        // 矢印付き線描画
        public void DrawLineArrow(int stX, int stY, int endX, int endY)
        {
            DrawLineArrow(stX, stY, endX, endY, m_lineWidth);
        }
        /// <summary>
        /// Draws the shaft and then two 7-unit strokes from the end point, 30° either side of the
        /// line direction, pointing back toward the start. Example: a line heading right and ending
        /// at (100,50) gives stroke ends ((int)93.94, (int)46.5) = (93,46) and (93,53).
        /// </summary>
        public void DrawLineArrow(int stX, int stY, int endX, int endY, LineWidth width)
        {
            const double Deg = (Math.PI / 180);
            double btmLen = 7;                      // 底辺の寸法 (pixel単位)
            double aTop = 30;                       // 角度
            double hAngle, eAngle, y1, x1, y2, x2;

            double angle = Atan(stX, stY, endX, endY);      // 線分と水平軸との角度
            hAngle = angle + aTop * Deg;                    // 角1
            eAngle = angle - aTop * Deg;                    // 角2
            double ax = Math.Tan(hAngle);
            double bx = Math.Tan(eAngle);
            btmLen = 7;
            x1 = (int)(endX - btmLen * Math.Cos(hAngle));
            y1 = (int)(endY - btmLen * Math.Sin(hAngle));
            x2 = (int)(endX - btmLen * Math.Cos(eAngle));
            y2 = (int)(endY - btmLen * Math.Sin(eAngle));

            // All three strokes use ForeColor; the head points are still logical coordinates, so
            // DrawLine scales and flips them like the shaft.
            DrawLine(stX, stY, endX, endY, ForeColor, width);       // メイン線描画
            DrawLine(endX, endY, (int)x1, (int)y1, ForeColor, width);   // 矢印1描画
            DrawLine(endX, endY, (int)x2, (int)y2, ForeColor, width);   // 矢印2描画
        }
        public void DrawLineArrow(System.Drawing.Point start, System.Drawing.Point end)
        {
            DrawLineArrow(start.X, start.Y, end.X, end.Y);
        }
        public void DrawLineArrow(System.Drawing.Point start, System.Drawing.Point end, LineWidth width)
        {
            DrawLineArrow(start.X, start.Y, end.X, end.Y, width);
        }

        // アイコン描画
        public void DrawIcon(int x, int y, System.Drawing.Icon icon)
        {
            System.Drawing.Point stPt = new System.Drawing.Point(x, y);
            DrawIcon(stPt, icon);
        }
        public void DrawIcon(System.Drawing.Point point, System.Drawing.Icon icon)
        {
            if (icon == null)
                return;

            //描画位置はアイコン中心
            int distance = icon.Width / 2;
            // Moving X left and the Y-up coordinate up by half the size makes the converted point
            // the icon's top-left corner on screen, so the icon is centered on the given point.
            point.X -= distance;
            distance = icon.Height / 2;
            point.Y += distance;
            point = ChangeSizePoint(point);             // DPIを変えたときに、端末上で線の太さを維持する

            // The icon is painted onto a bitmap prefilled with BackColor and then drawn with
            // BackColor as the color key. The filled area, and any icon pixel of exactly that
            // color, come out transparent.
            Bitmap iconBitmap = new Bitmap(icon.Width, icon.Height);
            Graphics grp = Graphics.FromImage(iconBitmap);
            //塗り潰し用の設定
            Brush brush = new SolidBrush(BackColor);
            grp.FillRectangle(brush, 0, 0, icon.Width, icon.Height);
            grp.DrawIcon(icon, 0, 0);

            //描画先
            Rectangle destRect = new Rectangle(point.X, point.Y, ChangeSizeX(icon.Width), ChangeSizeY(icon.Height));
            ImageAttributes att = new ImageAttributes();
            att.SetColorKey(this.BackColor, this.BackColor);
            // The destination size is DPI-scaled while the source is the icon's pixel size, so the
            // icon is stretched when the DPI is above 96.
            m_Grp.DrawImage(iconBitmap, destRect, 0, 0, icon.Width, icon.Height, GraphicsUnit.Pixel, att);

            brush.Dispose();
            grp.Dispose();
            iconBitmap.Dispose();
        }
        /// <summary>
        /// Draws at the device surface's top-left at the image's own pixel size, with no DPI
        /// scaling, Y flip or offsets; the image's top-left pixel color becomes transparent.
        /// </summary>
        public void DrawImage(Image image)
        {
            if (image == null)
                return;

            //透明色用の設定
            ImageAttributes att = new ImageAttributes();
            att.SetColorKey(BackgroundImageColor(image), BackgroundImageColor(image));
            //描画先
            Rectangle destRect = new Rectangle(0, 0, image.Width, image.Height);
            m_Grp.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, att);
        }
        // 画像描画
        public void DrawImage(int x, int y, Image image)
        {
            System.Drawing.Point stPt = new System.Drawing.Point(x, y);
            DrawImage(stPt, image);
        }
        /// <summary>
        /// Positioned and scaled the same way as DrawIcon, but the transparent color is the image's
        /// own top-left pixel rather than BackColor.
        /// </summary>
        public void DrawImage(System.Drawing.Point point, Image image)
        {
            if (image == null)
                return;

            //描画位置はアイコン中心
            int distance = image.Width / 2;
            point.X -= distance;
            distance = image.Height / 2;
            point.Y += distance;
            point = ChangeSizePoint(point);

            //透明色用の設定
            ImageAttributes att = new ImageAttributes();
            att.SetColorKey(BackgroundImageColor(image), BackgroundImageColor(image));
            //描画先
            Rectangle destRect = new Rectangle(point.X, point.Y, ChangeSizeX(image.Width), ChangeSizeY(image.Height));
            m_Grp.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, att);
        }
        /// <summary>
        /// Reads pixel (0,0) through a temporary Bitmap copy. The callers invoke it twice per draw,
        /// so two copies are made each time.
        /// </summary>
        private Color BackgroundImageColor(Image image)
        {
            Bitmap bitmap = new Bitmap(image);
            Color backcolor = bitmap.GetPixel(0, 0);
            bitmap.Dispose();
            return backcolor;
        }
        // 点描画
        public void DrawPoint(int x, int y)
        {
            DrawPointCircle(x, y, PointType.Regular);
        }
        public void DrawPoint(int x, int y, PointType type)
        {
            DrawPointCircle(x, y, type);
        }
        // 固定値円
        protected void DrawPointCircle(int x, int y, PointType type)
        {
            System.Drawing.Point pt = new System.Drawing.Point();
            Rectangle rect = new Rectangle();
            Brush brush;
            // The marker is a 4×4 logical-unit circle whose top-left, in Y-up terms, is (x-2,
            // y+2), so after the flip it is centered on (x,y).
            int radius = 2;      //描画始点と終点の画素ずれ

            // Regular looks hollow with a BackColor fill, Selected is solid ForeColor; any other
            // cast value is treated as Regular.
            switch (type)
            {
                case PointType.Regular:
                    brush = new System.Drawing.SolidBrush(this.BackColor);
                    break;
                case PointType.Selected:
                    brush = new System.Drawing.SolidBrush(ForeColor);
                    break;
                default:
                    brush = new System.Drawing.SolidBrush(this.BackColor);
                    break;
            }
            pt.X = x - radius;
            pt.Y = y + radius;
            pt = ChangeSizePoint(pt);           // DPIを変えたときに、端末上で線の太さを維持する            
            rect.X = pt.X;
            rect.Y = pt.Y;
            rect.Width = ChangeSizeX(radius * 2);			// DPIを変えたときに、端末上で線の太さを維持する
            rect.Height = ChangeSizeY(radius * 2);          // DPIを変えたときに、端末上で線の太さを維持する
            m_Grp.FillEllipse(brush, rect);
            // The outline is always a 1-pixel ForeColor pen, whatever m_lineWidth is.
            Pen pen = new System.Drawing.Pen(this.ForeColor);
            m_Grp.DrawEllipse(pen, rect);
            pen.Dispose();
            brush.Dispose();
        }
        public void DrawPoint(System.Drawing.Point point)
        {
            DrawPoint(point.X, point.Y);
        }
        public void DrawPoint(System.Drawing.Point point, PointType type)
        {
            DrawPoint(point.X, point.Y, type);
        }

        // 文字描画
        // 上下左右
        public void DrawString(int x, int y, string str)
        {
            // Defaults are a label below the point with Regular colors.
            DrawString(x, y, str, TextPosition.Down, PointType.Regular);
        }
        public void DrawString(int x, int y, string str, TextPosition location)
        {
            DrawString(x, y, str, location, PointType.Regular);
        }
        /// <summary>
        /// Fills a box sized by MeasureString, one pixel wider than the text, and then draws the
        /// text into it. Regular is ForeColor text on BackColor and Selected inverts the two, so
        /// the label covers whatever lies beneath it.
        /// </summary>
        public void DrawString(int x, int y, string str, TextPosition location, PointType type)
        {
            System.Drawing.Point pt = new System.Drawing.Point();
            Rectangle rect = new Rectangle();
            RectangleF rectf = new RectangleF();
            Brush brush, strbrush;

            switch (type)
            {
                case PointType.Regular:
                    brush = new System.Drawing.SolidBrush(this.BackColor);
                    strbrush = new System.Drawing.SolidBrush(ForeColor);
                    break;
                case PointType.Selected:
                    brush = new System.Drawing.SolidBrush(ForeColor);
                    strbrush = new System.Drawing.SolidBrush(this.BackColor);
                    break;
                default:
                    brush = new System.Drawing.SolidBrush(this.BackColor);
                    strbrush = new System.Drawing.SolidBrush(ForeColor);
                    break;
            }

            // The font is fixed at Tahoma 8 regular and is created and disposed on every call.
            System.Drawing.Font font = new System.Drawing.Font("Tahoma", 8, FontStyle.Regular);
            System.Drawing.Size siz = m_Grp.MeasureString(str, font).ToSize();

            pt.X = x;
            pt.Y = y;
            pt = ChangeSizePoint(pt);               // DPIを変えたときに、端末上で線の太さを維持する
            // The gap is 6 logical units scaled by the horizontal DPI, and it is also used for
            // vertical spacing.
            int gap = ChangeSizeX(6);       // x,y座標と表示内容の画素ずれ   
            int distance = siz.Height / 2 + gap;
            // Centers the box vertically on the anchor first, and every case below starts from
            // there. Example: text height 14, gap 6, anchor y 200: pt.Y becomes 193 and distance
            // 13, so Up puts the box at 180-194 and Down at 206-220, each 6 pixels clear of the
            // anchor.
            pt.Y -= siz.Height / 2;
            switch (location)
            {
                case TextPosition.Up:
                    pt.X -= siz.Width / 2;
                    pt.Y -= distance;
                    break;
                case TextPosition.Down:
                    pt.X -= siz.Width / 2;
                    pt.Y += distance;
                    break;
                // Right and Left keep the vertical centering and only shift X, so the near edge of
                // the box is gap pixels from the anchor.
                case TextPosition.Right:
                    pt.X += gap;
                    break;
                case TextPosition.Left:
                    pt.X -= siz.Width;
                    pt.X -= gap;
                    break;
                case TextPosition.Center:
                    pt.X -= siz.Width / 2;
                    break;
                case TextPosition.RightDown:
                    pt.X += gap;
                    pt.Y += distance;
                    break;
                case TextPosition.RightUp:
                    pt.X += gap;
                    pt.Y -= distance;
                    break;
                case TextPosition.LeftDown:
                    pt.X -= siz.Width;
                    pt.X -= gap;
                    pt.Y += distance;
                    break;
                case TextPosition.LeftUp:
                    pt.X -= siz.Width;
                    pt.X -= gap;
                    pt.Y -= distance;
                    break;
            }
            rect.X = pt.X;
            rect.Y = pt.Y;
            rect.Width = siz.Width + 1;
            rect.Height = siz.Height;

            rectf.X = rect.X;
            rectf.Y = rect.Y;
            rectf.Width = siz.Width + 1;
            rectf.Height = siz.Height;
            m_Grp.FillRectangle(brush, rect);
            m_Grp.DrawString(str, font, strbrush, rectf);
            brush.Dispose();
            strbrush.Dispose();
            font.Dispose();
        }
        public void DrawString(System.Drawing.Point point, string str)
        {
            DrawString(point.X, point.Y, str);
        }
        public void DrawString(System.Drawing.Point point, string str, TextPosition location)
        {
            DrawString(point.X, point.Y, str, location);
        }
        public void DrawString(System.Drawing.Point point, string str, TextPosition location, PointType type)
        {
            DrawString(point.X, point.Y, str, location, type);
        }

        // ノース
        // 基準点(x,y)
        public void DrawNorth(int x, int y)
        {
            // Default staff length is 40 logical units.
            DrawNorth(x, y, 40);
        }
        /// <summary>
        /// Draws a staff from (x,y) up to (x, y+length) in Y-up space. From its top it adds one
        /// stroke down-left to 4 left and 10 below the top, and another across to 4 right of the
        /// staff and 4 lower again.
        /// </summary>
        public void DrawNorth(int x, int y, int length)
        {
            DrawLine(x, y, x, y + length);
            DrawLine(x, y + length, x - 4, y + length - 10);
            DrawLine(x - 4, y + length - 10, x + 4, y + length - 10 - 4);
        }
        // 基準点(POINT)
        public void DrawNorth(System.Drawing.Point point)
        {
            DrawNorth(point.X, point.Y, 40);
        }
        public void DrawNorth(System.Drawing.Point point, int length)
        {
            DrawNorth(point.X, point.Y, length);
        }
        #region 括弧
        // 括弧 ( 組み合わせ
        public void DrawParenthesis(int stX, int stY, int endX, int endY, int h, PointType type)
        {
            Parenthesis(stX, stY, endX, endY, h, type);
        }

        // 括弧計算
        private void Parenthesis(double sx, double sy, double ex, double ey, double h, PointType type)
        {
            double r;
            double length, centerx, centery, dir2;
            length = Math.Sqrt((ex - sx) * (ex - sx) + (ey - sy) * (ey - sy)); // 両端の点の距離を計算
            // Example: chord 40 and h 10 give r = (100 + 400) / 20 = 25, so the center sits 15
            // units from the chord on the side away from the bulge.
            r = (h * h + length * length / 4) / (2 * h); // 高さと直線の長さから半径を計算(3平方の定理より)
            // Math.Atan2 keeps the chord's direction, so the chord midpoint is right whichever way
            // the end lies; a vertical chord gives ±π/2.
            double directionRadian = Math.Atan2(ey - sy, ex - sx);     // 傾きの取得
            centerx = length / 2 * Math.Cos(directionRadian) + sx;          // 直線の中心座標計算
            centery = length / 2 * Math.Sin(directionRadian) + sy;
            double dir, dir3;
            double radToDeg = 57.29577951308232;         // ラジアン↔ディグリー変換用の定数
            length = 15;                                  // 両端のアーチの長さ
            // Dividing arc length by radius gives the sweep in radians: with r 25 it is 0.6 rad,
            // about 34°.
            double arclen = length / r;                     // ラジアンを求める

            switch (type)
            {

                case PointType.Regular:
                    // (sin, -cos) of the chord direction points to its right in Y-up space, so the
                    // center moves right and the arc bulges left. Example: chord (0,0)-(40,0) with
                    // h 10 puts the center at (20,-15) and draws arcs from 36° to 71° and from
                    // 108° to 143°.
                    centerx += (r - h) * Math.Sin(directionRadian);                                     // 半径が足りなかった分だけ計算で中心座標をずらす
                    centery -= (r - h) * Math.Cos(directionRadian);
                    dir2 = Atan(centerx, centery, ex, ey);            // 中心座標から直線との角度(ラジアン)を求める
                    // Center, radius and angles are truncated to integers, the angles in whole
                    // degrees; the arc always runs counterclockwise from the first angle to the
                    // second.
                    DrawArc((int)centerx, (int)centery, (int)r, (int)(dir2 * radToDeg), (int)((dir2 + arclen) * radToDeg)); // 指定範囲で90度毎に円を描画
                    dir3 = Atan(centerx, centery, sx, sy);
                    DrawArc((int)centerx, (int)centery, (int)r, (int)((dir3 - arclen) * radToDeg), (int)(dir3 * radToDeg)); // 指定範囲で90度毎に円を描画j
                    break;
                case PointType.Selected:

                    // The center moves to the other side, so the first piece starts at the start
                    // point and the second ends at the end point.
                    centerx -= (r - h) * Math.Sin(directionRadian);                                     // 半径が足りなかった分だけ計算で中心座標をずらす
                    centery += (r - h) * Math.Cos(directionRadian);
                    dir = Atan(centerx, centery, sx, sy);             // 中心座標から直線との角度(ラジアン)を求める
                    DrawArc((int)centerx, (int)centery, (int)r, (int)(dir * radToDeg), (int)((dir + arclen) * radToDeg)); // 指定範囲で90度毎に円を描画


                    dir3 = Atan(centerx, centery, ex, ey);
                    DrawArc((int)centerx, (int)centery, (int)r, (int)((dir3 - arclen) * radToDeg), (int)(dir3 * radToDeg)); // 指定範囲で90度毎に円を描画j
                    break;
            }
        }
        // 括弧 ( 組み合わせ
        public void DrawParenthesis(System.Drawing.Point start, System.Drawing.Point end, int h, PointType type)
        {
            DrawParenthesis(start.X, start.Y, end.X, end.Y, h, type);
        }
        #endregion

        // 円
        #region 円
        // 円 ( 固定値 or 指定値 )
        #region 円 ( 固定値 )
        #region 同じLineWidth
        public void DrawCircle(int x, int y, int r)
        {
            DrawCircle(x, y, r, m_lineWidth);
        }
        /// <summary>
        /// Draws a ForeColor outline with a 1-pixel pen; the Y-up top-left of the bounding box is
        /// (x-r, y+r) and the radius is scaled by the horizontal DPI only. Bold adds a concentric
        /// ellipse one pixel larger in radius.
        /// </summary>
        public void DrawCircle(int x, int y, int r, LineWidth width)
        {
            System.Drawing.Point pt = new System.Drawing.Point(x - r, y + r);
            pt = ChangeSizePoint(pt);                       // DPIを変えたときに、端末上で線の太さを維持する
            r = ChangeSizeX(r);                             // DPIを変えたときに、端末上で線の太さを維持する
            Pen pen = new Pen(ForeColor);
            m_Grp.DrawEllipse(pen, pt.X, pt.Y, 2 * r, 2 * r);
            if (width == LineWidth.Bold)
            {
                r += 1;
                pt.X -= 1;
                pt.Y -= 1;
                m_Grp.DrawEllipse(pen, pt.X, pt.Y, 2 * r, 2 * r);
            }
            pen.Dispose();
        }
        public void DrawCircle(System.Drawing.Point point, int r)
        {
            DrawCircle(point.X, point.Y, r);
        }

        public void DrawCircle(System.Drawing.Point point, int r, LineWidth width)
        {
            DrawCircle(point.X, point.Y, r, width);
        }
        #endregion
        #endregion


        #region 円 ( 指定値 )
        #region 同じLineWidth
        // 円 ( 指定値 )
        public void DrawArc(int x, int y, double r, double a, double b)
        {
            // Sweeps counterclockwise, with Y up, from angle a to angle b in degrees around (x,y).
            DrawArc(x, y, r, a, b, m_lineWidth);
        }
        public void DrawArc(int x, int y, double r, double a, double b, LineWidth width)
        {
            DrawArcKernel(x, y, r, a, b, width);
        }
        #endregion
        // 円 ( 指定値 ) カーネル
        private void DrawArcKernel(double x, double y, double r, double a, double b, LineWidth width)
        {
            // Tracing works in integer offsets from the center. The start is the truncated point
            // on the circle at angle a, and each step moves it one pixel.
            System.Drawing.Point start = new System.Drawing.Point();
            System.Drawing.Point end = new System.Drawing.Point();
            double Deg = (Math.PI / 180);                   // 半時計計りで１度
            double xx = r * Math.Cos(a * Deg);      // 中心から任意の半径離れた所の座標を求める
            double yy = r * Math.Sin(a * Deg);      // 中心から任意の半径離れた所の座標を求める
            // 描画始点を決める
            start.X = (int)xx;
            start.Y = (int)yy;
            // 描画始点…終点まで1度移動で線を引いて、固定値組の円を実現する
            if (Math.Abs(a) > 360)
            {
                // Truncating division keeps the sign: -450 becomes -90 here and 270 after the
                // negative check below. Exactly 360 is left as 360.
                a -= ((int)(a / 360)) * 360;                    // 360°を超えた値が入力された場合、360°以下になるように計算
            }
            if (Math.Abs(b) > 360)
            {
                b -= ((int)(b / 360)) * 360;
            }
            if (a < 0)
            {
                a += 360;                                           // 負数が入力された場合、正数に変換し、時計計り回りを反時計計り回りにする。
            }
            if (b < 0)
            {
                b += 360;
            }
       
            // Each pass draws one step and then tests the end angle, so at least one step is drawn
            // and at most 1000 are taken; an arc needing more steps stops short of b.
            for (int nloopcnt = 0; nloopcnt < 1000; nloopcnt++)  // 終点に到達するまでその角度だけ引き続ける
            {
                DrawArc((int)x, (int)y, (int)r, ref start, ref end, width);
                if (DrawEndCheck((int)x, (int)y, start, (int)a, (int)b)) // 終了チェック
                    break;
            }
         
        }
        /// <summary>
        /// The quadrant of the current offset sets a step direction that runs counterclockwise in
        /// Y-up space; in the first quadrant, for example, X decreases and Y increases.
        /// </summary>
        private void DrawArc(int x, int y, double r, ref System.Drawing.Point start, ref System.Drawing.Point end, LineWidth width)
        {
            int dirX, dirY;
            double radian = Atan(x, y, x + start.X, y + start.Y);  // 弧を描いてる場所から円の中心へ向けた角度を計算
            if (0.0f <= radian && radian < Math.PI / 2)
            {
                dirX = -1;
                dirY = 1;
            }
            else if (Math.PI / 2 <= radian && radian < Math.PI)
            {
                dirX = -1;
                dirY = -1;
            }
            else if (Math.PI <= radian && radian < Math.PI * 1.5f)
            {
                dirX = 1;
                dirY = -1;
            }
            else
            {
                dirX = 1;
                dirY = 1;
            }
            double endX, endY;
            endX = start.X + dirX;
            endY = start.Y + dirY;

            // Each candidate (X only, Y only, diagonal) is scored by how far its squared distance
            // from the center is from r². Example with r 10 and start (10,0): the scores are 19, 1
            // and 18, so the Y step to (10,1) wins.
            double stepXError = (endX * endX) + (start.Y * start.Y);          // 距離の二乗計算
            double stepYError = (start.X * start.X) + (endY * endY);
            double diagonalError = (endX * endX) + (endY * endY);
            stepXError = Math.Abs((r * r) - stepXError);
            stepYError = Math.Abs((r * r) - stepYError);
            diagonalError = Math.Abs((r * r) - diagonalError);

            // Bold allows only axis steps, giving a 4-connected trace. Regular also allows the
            // diagonal and picks the lowest score, and ties go to the candidate tested later.
            if (width == LineWidth.Bold)
            {
                if (stepXError < stepYError)
                {
                    end.X = (int)endX;
                    end.Y = start.Y;
                }
                else
                {
                    end.X = start.X;
                    end.Y = (int)endY;
                }
            }
            else
            {
                if (stepXError < stepYError)
                {
                    if (stepXError < diagonalError)
                    {
                        end.X = (int)endX;           // 座標をちょっとだけずらして傾き計算用の座標を取る
                        end.Y = start.Y;
                    }
                    else
                    {
                        end.X = (int)endX;           // 座標をちょっとだけずらして傾き計算用の座標を取る
                        end.Y = (int)endY;
                    }
                }
                else
                {
                    if (stepYError < diagonalError)
                    {
                        end.X = start.X;
                        end.Y = (int)endY;
                    }
                    else
                    {
                        end.X = (int)endX;           // 座標をちょっとだけずらして傾き計算用の座標を取る
                        end.Y = (int)endY;
                    }
                }
            }
            // Draws through the four-argument DrawLine, so the stroke uses m_lineWidth and
            // ForeColor and width only shapes the step choice. Updating start through ref lets
            // DrawArcKernel's loop carry on from the new point.
            DrawLine(start.X + x, start.Y + y, end.X + x, end.Y + y);
            start.X = end.X;
            start.Y = end.Y;
        }
        /// <summary>
        /// Returns true once the current point's angle reaches b, including arcs that cross 0°.
        /// Example a 300, b 30: b becomes 390; a point at 350° lies in (300, 360] and stays 350,
        /// while a point at 31° lies outside it, becomes 391 and ends the arc.
        /// </summary>
        private bool DrawEndCheck(int x, int y, System.Drawing.Point start, int a, int b)
        {
            int wrapOffset = 0;
            double radian;

            radian = Atan(x, y, x + start.X, y + start.Y);
            if (a > b)          // 開始点＞終了点の指定（y = 90から210などの指定）
            {
                b += 360;
                wrapOffset = 360;
            }
            // Atan returns [0, 2π), so the degrees here fall in [0, 360).
            radian = (radian / Math.PI * 180);
            if (!(a < radian && radian <= 360))              // 終了チェック
            {
                radian += wrapOffset;
            }
            if (b <= radian)                // 角度が一致したら強制的に終了する
                return true;
            else
                return false;
        }


        public void DrawArc(System.Drawing.Point pt, double r, double a, double b)
        {
            DrawArc(pt.X, pt.Y, r, a, b);
        }
        public void DrawArc(System.Drawing.Point pt, double r, double a, double b, LineWidth width)
        {
            DrawArc(pt.X, pt.Y, r, a, b, width);
        }



        // 弧線矢印( 固定値or指定値 )
        // 弧線矢印描画
        #region 弧線矢印描画 ( 固定値 )
        public void DrawArcArrow(int x, int y, double r, double a, double b)
        {
            DrawArcArrow(x, y, r, a, b, m_lineWidth);
        }
        /// <summary>
        /// The arc is drawn with m_lineWidth whatever width is; width applies only to the
        /// arrowhead, which ArcArrow puts at the start angle a.
        /// </summary>
        public void DrawArcArrow(int x, int y, double r, double a, double b, LineWidth width)
        {
            DrawArcKernel(x, y, r, a, b, m_lineWidth);
            ArcArrow(x, y, r, a, width);
        }
        #endregion
        #region 弧線矢印描画処理
        /// <summary>
        /// Takes the tangent at angle a from the point on the circle toward a point 4 units further
        /// counterclockwise (4 / r radians). It then draws two 7-unit strokes, 30° either side of
        /// that tangent, from a tip at radius r + 1. The head therefore points clockwise, against
        /// the direction the arc is traced.
        /// </summary>
        private void ArcArrow(double x, double y, double r, double a, LineWidth width)
        {
            double Deg = (Math.PI / 180);                   // 半時計計りで１度
            double xx, yy, x1, y1, x2, y2;
            double btmLen = 20;                      // 底辺の寸法
            double aTop = 30;                       // 角度
            xx = r * Math.Cos(a * Deg);             // 中心から任意の半径離れた所の座標を求める
            yy = r * Math.Sin(a * Deg);             // 中心から任意の半径離れた所の座標を求める
            btmLen = 4;                            // 矢印を書く時、円と重なり始める個所をちょっとだけずらして計算する
            double s1;
            s1 = btmLen / r;                       // 矢印を書くところをちょっとずらした弧長を半径から逆算して求める
            x1 = r * Math.Cos(a * Deg + s1);
            y1 = r * Math.Sin(a * Deg + s1);

            double angle = Atan(xx, yy, x1, y1);              // 矢印用直線の座標計算
            double hAngle = angle + aTop * Math.PI / 180;               // 角1
            double eAngle = angle - aTop * Math.PI / 180;               // 角2
            double ax = Math.Tan(hAngle);
            double bx = Math.Tan(eAngle);
            btmLen = 7;
            x2 = (int)(xx + btmLen * Math.Cos(hAngle));
            y2 = (int)(yy + btmLen * Math.Sin(hAngle));
            double x3 = (int)(xx + btmLen * Math.Cos(eAngle));
            double y3 = (int)(yy + btmLen * Math.Sin(eAngle));
            xx = (r + 1) * Math.Cos(a * Deg);
            yy = (r + 1) * Math.Sin(a * Deg);
            // The center is added only here, because every point above is relative to it.
            DrawLine((int)(xx + x), (int)(yy + y), (int)(x2 + x), (int)(y2 + y), ForeColor, width);     // 矢印1描画
            DrawLine((int)(xx + x), (int)(yy + y), (int)(x3 + x), (int)(y3 + y), ForeColor, width);     // 矢印2描画
        }
        #endregion
        public void DrawArcArrow(System.Drawing.Point pt, double r, double a, double b)
        {
            DrawArcArrow(pt.X, pt.Y, r, a, b);
        }
        public void DrawArcArrow(System.Drawing.Point pt, double r, double a, double b, LineWidth width)
        {
            DrawArcArrow(pt.X, pt.Y, r, a, b, width);
        }
        #endregion
        #endregion
        /// <summary>
        /// Returns the direction from the first point to the second in radians in [0, 2π),
        /// counterclockwise with Y up; identical points return 3π/2. Vertical and horizontal cases
        /// return before the Math.Atan quotient is used, since its divisor or numerator is zero
        /// there.
        /// </summary>
        double Atan(double stX, double stY, double endX, double endY)
        {
            double radian = Math.Atan((stY - endY) / (stX - endX));

            if (stX == endX)
            {
                return endY - stY > 0 ? Math.PI / 2 : Math.PI * 1.5f;
            }
            else if (stY == endY)
            {
                return endX - stX > 0 ? 0.0f : Math.PI;
            }
            else
            {
                if (endX - stX > 0)
                {
                    if (!(endY - stY > 0))
                    {
                        // Here dx > 0 and dy < 0, so Math.Atan is negative and adding 2π moves it
                        // into the fourth quadrant; -π/4, for example, becomes 7π/4.
                        radian = (Math.PI * 2) + radian;            // マイナスの値はその位置から反時計計り回りで回るように360度プラスする
                    }
                }
                else
                {
                    // With dx < 0, Math.Atan of dy/dx is off by π in both the second and third
                    // quadrants, so π is added either way; (-1,1), for example, gives -π/4 + π =
                    // 3π/4.
                    if (endY - stY > 0)
                    {
                        radian = Math.PI + radian;                  // 第２象限
                    }
                    else
                    {
                        radian = Math.PI + radian;                  // マイナスの値はその位置から反時計計り回りで回るように180度プラスする
                    }
                }
            }
            return radian;
        }

        /// <summary>
        /// Set in logical units and returned DPI-scaled; ChangeSizePoint adds it after scaling, so
        /// a positive value shifts drawings right.
        /// </summary>
        public int OffsetX
        {
            get { return ChangeSizeX(m_OffsetX); }      // DPIを変えたときに、端末上で線の太さを維持する
            set { m_OffsetX = value; }
        }

        /// <summary>
        /// ChangeSizePoint subtracts the returned value from the flipped Y, so a positive value
        /// moves drawings up on screen.
        /// </summary>
        public int OffsetY
        {
            get { return ChangeSizeY(m_OffsetY); }      // DPIを変えたときに、端末上で線の太さを維持する
            set { m_OffsetY = value; }
        }

        /// <summary>
        /// Used as the fill for Regular markers and labels and as the transparent key in DrawIcon.
        /// </summary>
        public System.Drawing.Color BackColor
        {
            get { return m_BackColor; }
            set { m_BackColor = value; }
        }

        private System.Drawing.Color ForeColor
        {
            get { return m_ForeColor; }
            set { m_ForeColor = value; }
        }

        // DPIを変えたときに、端末上で線の太さを維持する
        private System.Drawing.Point ChangeSizePoint(System.Drawing.Point point)
        {
            // Maps a logical Y-up point to device pixels in three steps: scale, flip against the
            // client height, then apply the offsets. Example at 120 DPI, height 200, OffsetX 4:
            // (8,16) becomes X 10 + 5 = 15 and Y 200 - 20 = 180.
            point.X = ChangeSizeX(point.X);
            point.Y = m_Rectangle.Height - ChangeSizeY(point.Y);
            point.X = point.X + OffsetX;
            point.Y = point.Y - OffsetY;
            return point;
        }

        private int ChangeSizeX(int x)
        {
            // -1 passes through unscaled; other values are multiplied by DPI/96 and truncated
            // toward zero, so 5 at 120 DPI gives 6.
            if (x == -1) return x;
            if (m_DpiX != 96)
                {
                    x = (int)(x * m_DpiX / 96.0f);
                }
                return x;
        }
        private int ChangeSizeY(int y)
        {
            // Same rule as ChangeSizeX, using the vertical DPI.
            if (y == -1) return y;
            if (m_DpiY != 96)
            {
                y = (int)(y * m_DpiY / 96.0f);
            }
            return y;
        }


    }
}
