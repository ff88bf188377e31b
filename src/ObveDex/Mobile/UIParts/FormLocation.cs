/*
 * Converts sizes and positions between 96-DPI layout units and device pixels, using the DPI read
 * from a Graphics at construction. The Change methods scale up and GetWidth/GetHeight scale back
 * down; results are truncated to int, and -1 passes through the Change methods unchanged as a
 * marker value.
 */
using System.Drawing;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// 画面に表示される位置を表す
    /// </summary>
    public class FormLocation
    {
        /// <summary>
        /// Defaults the only constructor always overwrites.
        /// </summary>
        private float m_DpiX = 96.0f;
        private float m_DpiY = 96.0f;

        // タイトルバーの高さ
        private const int m_TitleBarHeight = 0;
        /// <summary>
        /// When set, ChangeLocationY subtracts the title bar height, which is 0 here, so the result
        /// is the same.
        /// </summary>
        private bool m_OffsetFlag;
		
        public FormLocation(Graphics grp)
        {
            this.m_DpiX = grp.DpiX;
            this.m_DpiY = grp.DpiY;
        }


        public float DpiX
        {
            get
            {
                return this.m_DpiX;
            }
        }

        public float DpiY
        {
            get
            {
                return this.m_DpiY;
            }
        }

		// タイトルバーの高さ分の位置補正をするかどうか
		public bool OffsetFlag
		{
			get
			{
				return this.m_OffsetFlag;
			}
			set
			{
				this.m_OffsetFlag = value;
			}
		}

        // サイズの取得
        public Size NewSize(int width, int height)
        {
            return (new Size(this.ChangeSizeX(width), this.ChangeSizeY(height)));
        }

        // 位置の取得
        public Point NewLocation(int x, int y)
        {
            return (new Point(this.ChangeLocationX(x), this.ChangeLocationY(y)));
        }

        // サイズの変更 
        public int GetWidth(/* UInt */ int width)
        {
            // Inverse of ChangeSizeX: at 192 DPI, 120 pixels give 60. Unlike the Change methods,
            // -1 is scaled too.
            if (this.m_DpiX == 96.0f)
                return width;
            else
                return (int)(width * 96.0f / this.m_DpiX);
        }

        public int GetHeight( /* UInt */ int height)
        {
            if (this.m_DpiY == 96.0f)
                return height;
            else
                return (int)(height * 96.0f / this.m_DpiY);
        }

        // 互換
        public int ChangeWidth(/* UInt */ int width)
        {
            return (this.ChangeSizeX(width));
        }

        public int ChangeSizeX(/* UInt */ int x)
        {
            // Example at 144 DPI: 25 * 144 / 96 = 37.5, truncated to 37.
            if (x != -1)
            {
                if (this.m_DpiX != 96.0f)
                    x = (int)(x * this.m_DpiX / 96.0f);
            }

            return x;
        }

        public int ChangeSizeY(int y)
        {
            if (y != -1)
            {
                if (this.m_DpiY != 96.0f)
                    y = (int)(y * this.m_DpiY / 96.0f);
            }

            return y;
        }

        public int ChangeLocationX(int x)
        {
            if (x == -1)
                return x;
			
            x = this.ChangeSizeX(x);
            return x;
        }

        public int ChangeLocationY(int y)
        {
            if (y == -1)
                return y;

			if (this.m_OffsetFlag)
				y -= m_TitleBarHeight;

            y = this.ChangeSizeY(y);
            return y;
        }

		public int ChangeLocationY(int y , bool fullScreen)
		{
			if (y == -1)
				return y;

			// In full screen the offset is skipped whatever OffsetFlag says.
			if (!fullScreen)
			{
				if (this.m_OffsetFlag)
					y -= m_TitleBarHeight;
			}

			y = this.ChangeSizeY(y);
			return y;
		}
    }
}
