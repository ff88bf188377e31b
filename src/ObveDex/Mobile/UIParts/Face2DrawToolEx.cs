/*
 * Renders a short string in black Tahoma 8 on white into a new Bitmap sized by MeasureString, and
 * trims the top rows off a bitmap. Measuring uses a Graphics on the screen device context. Text
 * starting with '@' gets the Face2Mes_Enter resource drawn first and the rest of the text to its
 * right. CutBitmap returns a new bitmap without the top two rows, and the control itself only sets
 * a 10×10 size and disposes its designer container.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
    internal class Face2DrawToolEx : Control
    {
        private IContainer components;

        #region コンストラクタ/デストラクタ
        public Face2DrawToolEx()
        {
            // この呼び出しはデザイナーで必要です。
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region コンポーネント デザイナで生成されたコード 
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DrawTool
            // 
            this.Size = new System.Drawing.Size(10, 10);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// 指定された文字列が描画されていて、端と端の余白を無くしたBitmapを作成する
        /// </summary>
        /// <param name="input"></param>
        /// <returns>処理に成功したときはBitmapのインスタンスを、失敗した場合はnullを返す</returns>
        public Bitmap DrawString(string input)
        {
            System.Drawing.Font font = new System.Drawing.Font("Tahoma", 8, FontStyle.Regular);
            Size size = new Size(0,10);  // サイズだけ必要な場合は、WidthのみにセットしておけばHeightは最小の高さになる。
            // The screen device context is used only for measuring and is released right after the
            // Graphics on it is disposed.
            System.IntPtr desktop = Win32API.GetDC(System.IntPtr.Zero);
            using (Graphics g = Graphics.FromHdc(desktop))
            {
                size = g.MeasureString(input, font).ToSize();
            }
            Win32API.ReleaseDC(System.IntPtr.Zero, desktop);
            Bitmap newBitmap = null;
            // When either measured dimension is zero no bitmap is made and null is returned; any
            // bitmap returned is the caller's to dispose.
            if (size.Width != 0 && size.Height != 0)
            {
                // Enterキーか
                string firstChar = input.Substring(0, 1);
                if (firstChar == "@")
                {
                    // Adds four pixels of width for the '@' case, where the leading '@' is
                    // replaced by the image and the rest of the text starts at the image's width.
                    size.Width += 4;    // サイズ調整
                }
                newBitmap = new Bitmap(size.Width, size.Height);

                using (Graphics g = Graphics.FromImage(newBitmap))
                {
                    // 描画する文字(Face2Mes)が空白の場合、画像がぶら下がるので、この2行が必要(2007/04/25)
                    g.Clear(System.Drawing.Color.White);
                    using (Brush br = new SolidBrush(System.Drawing.Color.Black))
                    {
                        // Enterキーの丸描け
                        if (firstChar == "@")
                        {
                            System.Drawing.Bitmap enterImg = Properties.Resources.Face2Mes_Enter;
                            g.DrawImage(enterImg, 0, 0);                                        // 丸
                            string str = input.Substring(1); // 丸をけずる
                            g.DrawString(str, font, br, enterImg.Size.Width, 0);
                        }
                        else
                        {
                            g.DrawString(input, font, br, 0, 0);
                        }
                    }
                }
            }
            font.Dispose();
            font = null;
            return newBitmap;
        }
        /// <summary>
        /// 上部の余白を切り取る(2007/04/27)
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public Bitmap CutBitmap(Bitmap input)
        {
            // Example: a 40×14 input yields a 40×12 bitmap copied from source rows 2-13. The input
            // bitmap is left undisposed for its owner.
            int MagineY = 2;        // 切り取る高さの調整(2007/04/27)
            Rectangle rect = new Rectangle(0, MagineY, input.Width, input.Height - MagineY);
            Bitmap newBitmap = new Bitmap(rect.Width, rect.Height);
            using (Graphics g = Graphics.FromImage(newBitmap))
            {
                g.DrawImage(input, 0, 0, rect, GraphicsUnit.Pixel);
            }
            return newBitmap;
        }
    }
}
