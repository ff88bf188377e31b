/*
 * Draws the frame of one menu category tab in a picture box. The constructor sets the icon, the
 * text, a vertical image offset of -5, and turns off the picture box's own frame. PaintEvent,
 * given the control's Graphics, draws either the selected outline with the chosen BackColor or the
 * regular single divider line on light gray, according to Type and DisplayDirection. Changes to
 * Type and BackColor take effect only at the next paint, which Refresh requests.
 */
using System.Drawing;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// カテゴリ表示用のデータクラスです。
    /// </summary>
    class MenuCategoryData
    {
        /// <summary>
        /// カテゴリタイプを表す列挙型です。
        /// </summary>
        public enum SelectType
        {
            /// <summary>
            /// 選択されているカテゴリです
            /// </summary>
            Selected = 0,
            /// <summary>
            /// 選択されていないカテゴリです
            /// </summary>
            Regular,
        }

        /// <summary>
        /// 表示方向を表す列挙型です。
        /// </summary>
        public enum Direction
        {
            /// <summary>
            /// 上下方向表示
            /// </summary>
            Vertical = 0,
            /// <summary>
            /// 横方向表示
            /// </summary>
            Horizontal,
        }
        /// <summary>
        /// カテゴリの表示用データ
        /// </summary>
        private DrawDraw m_Draw;
        private BasePictureBox m_PictureBox;
        /// <summary>
        /// New instances start unselected and laid out horizontally, with white as the selected
        /// background.
        /// </summary>
        private SelectType m_SelectType = SelectType.Regular;
        private Direction m_DisplayDirection = Direction.Horizontal;
        /// <summary>
        /// Applied to the picture box only while drawing the selected state; the regular state
        /// always uses light gray.
        /// </summary>
        private Color m_BackColor = Color.White;


        public MenuCategoryData(BasePictureBox pictureBox, Icon icon, string text)
        {
            m_PictureBox = pictureBox;
            m_PictureBox.Icon = icon;
            m_PictureBox.Text = text;
            m_PictureBox.ImageOffsetV = -5;
            m_PictureBox.DrawFrame = false;
        }

        /// <summary>
        /// 表示タイプを設定します。
        /// </summary>
        public SelectType Type
        {
            get
            {
                return m_SelectType;
            }
            set
            {
                m_SelectType = value;
            }
        }
        /// <summary>
        /// 表示方向を設定します。
        /// </summary>
        public Direction DisplayDirection
        {
            get
            {
                return m_DisplayDirection;
            }
            set
            {
                m_DisplayDirection = value;
            }
        }
        public Color BackColor
        {
            get
            {
                return m_BackColor;
            }
            set
            {
                m_BackColor = value;
            }
        }

        public void PaintEvent(Graphics grp)
        {
            // Created once, with the Graphics of the first paint, and kept for later paints.
            if (m_Draw == null)
            {
                m_Draw = new DrawDraw(grp, m_PictureBox);
            }

            if (Type == SelectType.Selected)
            {
                DrawCategory_Selected(grp);
            }
            else
            {
                DrawCategory_Regular(grp);
            }
            
        }
        /// <summary>
        /// カテゴリ部分（枠部分）を再描画させる
        /// </summary>
        public void Refresh()
        {
            m_PictureBox.Refresh();
        }
        //選択時の枠線
        private void DrawCategory_Selected(Graphics grp)
        {
            int RightEdge, BottomEdge;
            int dotline = 1;

            // Edges sit one pixel inside the size; for example 100 by 40 gives RightEdge 99 and
            // BottomEdge 39. They are computed before dotline may become 2, so the 2-pixel case
            // keeps the same edges.
            RightEdge = m_PictureBox.Width - dotline;
            BottomEdge = m_PictureBox.Height - dotline;
            //■WVGAと判断
            if (grp.DpiX == 192f)
            {
                // Only an exact DpiX of 192 selects the 2-pixel pen; any other DPI keeps 1.
                dotline = 2;
            }

            Pen pen = new Pen(Color.Black, dotline);
            // Vertical draws left, top and bottom, leaving the right side open; horizontal draws
            // left, top and right, leaving the bottom open. These open sides are the sides on
            // which DrawCategory_Regular draws its single line.
            if (DisplayDirection == Direction.Vertical)
            {
                // top is 0 with a 1-pixel pen and 1 with a 2-pixel pen, and the left line is drawn
                // at x equal to dotline.
                int top = dotline - 1;
                grp.DrawLine(pen, dotline, top, dotline, BottomEdge);//LEFT
                grp.DrawLine(pen, dotline, top, RightEdge, top);//TOP
                grp.DrawLine(pen, dotline, BottomEdge, RightEdge, BottomEdge);//BOTTOM                    
            }
            else
            {
                grp.DrawLine(pen, 0, 0, 0, BottomEdge);//LEFT
                grp.DrawLine(pen, 0, 0, RightEdge, 0);//TOP
                grp.DrawLine(pen, RightEdge, 0, RightEdge, BottomEdge);//RIGHT
            }
            // A new pen is created on each paint, so it is disposed once drawing is done.
            pen.Dispose();

            m_PictureBox.BackColor = BackColor;

        }
        
        //未選択時の枠線
        private void DrawCategory_Regular(Graphics grp)
        {
            int RightEdge, BottomEdge;
            int dotline = 1;
            //右と下が表示されないので、要注意
            RightEdge = m_PictureBox.Width-1;
            BottomEdge = m_PictureBox.Height-1;

            //■WVGAと判断
            if (grp.DpiX == 192f)
            {
                dotline = 2;
            }

            Pen pen = new Pen(Color.Black, dotline);
            if (DisplayDirection == Direction.Vertical)
            {
                // Regular vertical tabs get only a right-hand line, and horizontal ones only a
                // bottom line.
                grp.DrawLine(pen, RightEdge, 0, RightEdge, BottomEdge);//RIGHT
            }
            else
            {
                grp.DrawLine(pen, 0, BottomEdge, RightEdge, BottomEdge);//BOTTOM                    
            }
            pen.Dispose();
            m_PictureBox.BackColor = Color.LightGray;

        }
    }
}
