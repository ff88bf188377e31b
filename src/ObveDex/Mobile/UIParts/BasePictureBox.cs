/*
 * Paints an optional icon or image and a line of text into an off-screen bitmap the size of the
 * client area, then copies that bitmap onto the screen in one DrawImage call. OnPaint runs the
 * steps in a fixed order. InitBitmap clears the buffer to BackColor, OnPaintEvent subscribers draw
 * on the buffer, and then the image, the text and, when DrawFrame is true, a one-pixel frame are
 * added before the copy. OnPaintBackground does nothing, so only that copy paints the screen. Text
 * that is too wide is drawn in a smaller copy of Font, and BackColor is taken from the parent each
 * time the parent changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts {
	/// <summary>
	/// アイコン/Imageの描画が可能なPictureBoxコントロールです。
	/// </summary>
	public class BasePictureBox :
		System.Windows.Forms.Control
	{
		//--------------------------- フィールド　--------------------------//
		/// <summary>コンテナ</summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>2次バッファ(コントロールのサイズで生成する)</summary>
		private Bitmap m_BitmapBuffer;
		/// <summary>Graphics</summary>
		private Graphics m_Graphics;
		/// <summary>アイコン</summary>
		private Icon m_Icon;
		/// <summary>Image</summary>
		private Image m_Image;
		/// <summary>淵描画の有無</summary>
		private bool m_DrawFrame = false;
		/// <summary>Icon / Imageの縦方向表示位置</summary>
		private int m_ImageOffsetV;
		/// <summary>Icon / Imageの横方向表示位置</summary>
		private int m_ImageOffsetH;
		/// <summary>Textの位置</summary>
		private System.Drawing.ContentAlignment m_TextAlignment = System.Drawing.ContentAlignment.TopCenter;
		/// <summary>Icon / Imageの位置</summary>
		private System.Drawing.ContentAlignment m_ImageAlignment = System.Drawing.ContentAlignment.TopCenter;
		//--------------------------- メソッド　----------------------------//
		/// <summary>
		/// Disposeする高速化のためにMyBaseで行っていた(this.Font = nullのあたりを前にもってきました。）
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Font is reset only when called on the thread that owns the control. From another
			// thread InvokeRequired is true, so the Font step is skipped while the rest of
			// disposal still runs.
			if ( disposing && !this.InvokeRequired ) {
				//描画用フォントを解放する。(今回の高速化のキモ)
				this.Font = null;
			}

			if ( disposing && components != null ) {
				components.Dispose();
			}

			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			// 
			// BasePictureBox
			// 
			BackColor = System.Drawing.Color.White;
			Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			Size = new System.Drawing.Size(60, 30);
			TabStop = false;
			ResumeLayout(false);
		}

		/// <summary>コンストラクタ</summary>
		public BasePictureBox()
		{
			// コントロールの初期化
			InitializeComponent();

			// On each parent change BackColor is copied from the new parent, so a color set before
			// the control is added to a parent is replaced.
			ParentChanged += new EventHandler(pictureBox_ParentChanged);
		}

		/// <summary>表示するアイコンを設定(再描画も行う)</summary>
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Description("表示するアイコンを設定します。")]
		[System.ComponentModel.DefaultValue(null)]
		public System.Drawing.Icon Icon
		{
			get {
				return m_Icon;
			}
			set {
				m_Icon = value;
				// Invalidate queues a repaint, so the new icon shows without further calls. When
				// both Icon and Image are set, DrawImage takes its size and position from the
				// Image but draws the Icon.
				this.Invalidate();
			}
		}

		/// <summary>表示するImageを設定(再描画も行う)</summary>
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Description("表示するImage(BitMap)を設定します。")]
		[System.ComponentModel.DefaultValue(null)]
		public System.Drawing.Image Image
		{
			get {
				return m_Image;
			}
			set {
				m_Image = value;
				this.Invalidate();
			}
		}

		/// <summary>表示するIcon / Imageの淵(Frame)を描画するか設定(描画する場合はtrue)</summary>
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Description("表示するIcon/Imageの淵(Frame)を描画するか設定します。")]
		[System.ComponentModel.DefaultValue(false)]
		public bool DrawFrame
		{
			get {
				return m_DrawFrame;
			}
			set {
				// Like the offset and alignment setters below, this setter does not call
				// Invalidate, so the change appears at the next repaint.
				m_DrawFrame = value;
			}
		}

		/// <summary>Icon / Imageの縦方向表示位置をOffsetを設定</summary>
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Description("Icon / Imageの縦方向表示位置をOffsetを設定します。")]
		[System.ComponentModel.DefaultValue(0)]
		public int ImageOffsetV
		{
			get {
				return m_ImageOffsetV;
			}
			set {
				m_ImageOffsetV = value;
			}
		}

		/// <summary>Icon / Imageの横方向表示位置をOffsetを設定</summary>
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Description("Icon / Imageの横方向表示位置をOffsetを設定します。")]
		[System.ComponentModel.DefaultValue(0)]
		public int ImageOffsetH
		{
			get {
				return m_ImageOffsetH;
			}
			set {
				m_ImageOffsetH = value;
			}
		}

		/// <summary>Textの横方向表示位置を設定</summary>
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Description("Textの横方向表示位置を設定します。")]
		[System.ComponentModel.DefaultValue(System.Drawing.ContentAlignment.TopCenter)]
		public System.Drawing.ContentAlignment TextAlignment
		{
			get {
				return m_TextAlignment;
			}
			set {
				m_TextAlignment = value;
			}
		}

		/// <summary>Icon / Imageの横方向表示位置を設定</summary>
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Description("Icon / Imageの横方向表示位置を設定します。")]
		[System.ComponentModel.DefaultValue(System.Drawing.ContentAlignment.TopCenter)]
		public System.Drawing.ContentAlignment ImageAlignment
		{
			get {
				return m_ImageAlignment;
			}
			set {
				m_ImageAlignment = value;
			}
		}

        /// <summary>コントロールに表示するフォント</summary>
        [System.ComponentModel.DefaultValue(typeof(Font), "Tahoma, 11pt")]
        public new Font Font {
            // Hides the base property only to carry the designer default. Reads and writes go
            // straight to base.Font, which DrawString treats as the control's own font that is not
            // disposed.
            get { return base.Font; }
            set { base.Font = value; }
        }

		/// <summary>作画イベント用デリゲート</summary>
		public delegate void MyEventHandler(System.Drawing.Graphics grp, System.Windows.Forms.PaintEventArgs e);
		/// <summary>作画イベント</summary>
		public event MyEventHandler OnPaintEvent;
		/// <summary>コンテキストメニュー表示用のメソッド</summary>
		/// <param name="menu">表示するメニュー</param>
		public void ShowContextMenu(System.Windows.Forms.ContextMenu menu)
		{
			// Without a parent nothing is shown. The point is the control's bottom-left corner
			// (Location plus Height) in the parent's coordinates, and it is passed together with
			// the form returned by Win32API.FindForm.
			if ( this.Parent != null ) {
				Form frm = Win32API.FindForm(Parent);
				Point pt = new Point(this.Location.X, this.Location.Y + this.Size.Height);

				menu.Show(frm, pt);
			}
		}

		//----- 再描画イベント
		/// <summary>
		/// OnPaintオーバーライド(MyBaseの場合はここでBITMAPを取得し作画している。)
		/// </summary>
		/// <param name="e">パラメータ</param>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			// 作画開始...
			InitBitmap();

			//イベント発生...
			if ( OnPaintEvent != null ) {
				// Subscribers get the buffer Graphics after it has been cleared, so what they draw
				// lies under the image, text and frame. Anything drawn on e.Graphics instead is
				// painted over by the buffer copy below.
				OnPaintEvent(m_Graphics, e);
			}

			//Imageを描画...
			DrawImage(m_Graphics);
			//文字列を描画...

			DrawString(m_Graphics, e);

			//淵を描画...
			if ( m_DrawFrame ) {
				Draw_Frame(m_Graphics);
			}

			//------「2次バッファ」を「実画面」コピー...
			if ( m_BitmapBuffer != null ) {
				e.Graphics.DrawImage(m_BitmapBuffer, 0, 0);
			}

			//OnPaint処理は必ず行い、描画漏れを減らす。
			base.OnPaint(e);
		}

		/// <summary>2次バッファのメモリ確保</summary>
		private void InitBitmap()
		{
			//----- 2次バッファの確保...
			if ( m_BitmapBuffer == null ) {
				// 作成
				m_BitmapBuffer = new Bitmap(ClientSize.Width, ClientSize.Height);
				// Graphicsを作成
				m_Graphics = Graphics.FromImage(m_BitmapBuffer);
			}
			// 「2次バッファ」サイズを
			// 「クライアント領域」サイズに更新
			else if ( m_BitmapBuffer.Size != ClientSize ) {
				// 描画面の削除
				m_BitmapBuffer.Dispose();
				// The Graphics is bound to the old bitmap, so both are disposed and rebuilt
				// together when the client size changes. A zero width or height makes the Bitmap
				// constructor throw.
				m_BitmapBuffer = null;

				// Graphicsの削除
				m_Graphics.Dispose();
				m_Graphics = null;

				// 再作成
				m_BitmapBuffer = new Bitmap(ClientSize.Width, ClientSize.Height);
				// Graphicsを作成
				m_Graphics = Graphics.FromImage(m_BitmapBuffer);
			}

			// 背景表示
			m_Graphics.Clear(BackColor);
			Brush brush = new SolidBrush(BackColor);
			m_Graphics.FillRectangle(brush, ClientRectangle);
			brush.Dispose();
		}

		/// <summary>Icon / Imageを描画する</summary>
		/// <param name="grp">Graphics(2次バッファ)</param>
		private void DrawImage(System.Drawing.Graphics grp)
		{
			// Icon / Imageが存在しない場合はなにもしない
			if ( m_Icon == null && m_Image == null ) {
				return;
			}

			// 各Imageサイズを格納
			int imageSizeX = 0;
			int imageSizeY = 0;

			// Icon / Imageのサイズを格納
			if ( m_Image != null ) {
				imageSizeX = m_Image.Width;
				imageSizeY = m_Image.Height;
			}
			else {
				imageSizeX = m_Icon.Width;
				imageSizeY = m_Icon.Height;
			}

			int drawImageX = imageSizeX;
			int drawImageY = imageSizeY;

			//コントロールのサイズを2で割った値を「描画するImage」のサイズに
			//足して縦(Image.Height)・横(Image.Weight)方向の「描画するImage」の描画位置を
			//決定する。
			// 描画位置の縦方向のみ1ピクセルでも余計な隙間をなくしたいので-(マイナス)があれば0にする
			int imagePointY = (Size.Height - drawImageY) / 2;
			// The vertical position centers on Size.Height: a height of 30 and an image 16 high
			// give (30-16)/2 = 7. An image 40 high gives -5, which is clamped to 0 so the image
			// starts at the top edge. The horizontal position is not clamped.
			if ( imagePointY < 0 ) {
				imagePointY = 0;
			}

			int imagePointX = 0;

			// Only TopLeft and TopRight move the image sideways. Every other ContentAlignment
			// value, including the Middle and Bottom ones, centers it, and the vertical part of
			// the value is ignored. Example: a width of 60 and an image 16 wide give 22 when
			// centered and 44 for TopRight.
			switch ( m_ImageAlignment ) {
				case System.Drawing.ContentAlignment.TopLeft:
					imagePointX = 0;
					break;

				case System.Drawing.ContentAlignment.TopCenter:
				default:
					imagePointX = (Size.Width - drawImageX) / 2;
					break;

				case System.Drawing.ContentAlignment.TopRight:
					imagePointX = Size.Width - drawImageX;
					break;
			}

			//イメージのオフセットを足しこむ
			imagePointY += m_ImageOffsetV;
			// The offsets are added after the clamp, so a negative ImageOffsetV can still push the
			// image above the top edge.
			imagePointX += m_ImageOffsetH;

			System.Drawing.Rectangle destRect = new System.Drawing.Rectangle(imagePointX, imagePointY, drawImageX, drawImageY);

			//Iconの描画 Iconサイズのまま表示
			if ( m_Icon != null ) {
				// DrawIcon with only a point draws the icon at its own size, so destRect's width
				// and height are not used here.
				grp.DrawIcon(m_Icon, destRect.Left, destRect.Top);
			}
			//Imageの描画 Imageサイズのまま表示  (ここでバックカラーのピクセルを透明色指定して表示)
			else if ( m_Image != null ) {
				System.Drawing.Imaging.ImageAttributes imAtt = new System.Drawing.Imaging.ImageAttributes();
				// The low and high color keys are the same color, so only pixels that exactly
				// match the image's top-left pixel become transparent and let BackColor show
				// through.
				imAtt.SetColorKey(BackgroundImageColor(m_Image), BackgroundImageColor(m_Image));
				grp.DrawImage(m_Image, destRect, 0, 0, imageSizeX, imageSizeY, System.Drawing.GraphicsUnit.Pixel, imAtt);
			}
		}

        /// <summary>テキストを描画する</summary>
        /// <param name="grp">Graphics(2次バッファ)</param>
        /// <param name="e">作画パラメータ</param>
        private void DrawString(System.Drawing.Graphics grp, System.Windows.Forms.PaintEventArgs e)
        {
            // Null or empty Text draws nothing and creates no font.
            if (Text == null || Text == String.Empty)
                return;

            //文字列領域(X)を取得...(コントロール長-2[境界線の幅])
            System.Drawing.Size sizeButton = this.GetMaxSizeOfText();

            //Textが入らない場合は、文字サイズを小さくして収まるようにする。

            //現在のフォントを取得
            Font textFont = Font;

            //文字列をフォントサイズをチェックしながら決める（関数内で修正される可能性があるため）
            ConvertFontSize(e, Text, ref textFont, sizeButton);

            //文字の長さを計算
            Size sizeMoji = e.Graphics.MeasureString(Text, textFont).ToSize();


            //文字の場所と大きさを決めて、あとでDrawStringに渡すために代入する。
            RectangleF rect = new RectangleF();
            // Sizes are measured on the screen Graphics from e, while drawing goes to the buffer
            // Graphics.
            rect.Height = sizeMoji.Height;
            rect.Width = sizeMoji.Width;

            //コントロールの下から2個目の位置に表示する。
            rect.Y = this.Height - rect.Height - 2;
            // The bottom of the text sits 2 pixels above the bottom of the control: a height of 30
            // and text 18 high give Y = 10. Text taller than the control starts at 0.
            if (rect.Y < 0)
            {
                rect.Y = 0;
            }

            // This follows the same alignment rule as DrawImage: a width of 60 and text 40 wide
            // give X = 10 when centered and 20 for TopRight.
            int tempX = 0;
            //表示する文字の位置を計算して変える
            switch (m_TextAlignment)
            {
                case System.Drawing.ContentAlignment.TopLeft:
                    tempX = 0;
                    break;

                case System.Drawing.ContentAlignment.TopCenter:
                default:
                    tempX = (int)((this.Width - rect.Width) / 2);
                    break;

                case System.Drawing.ContentAlignment.TopRight:
                    tempX = this.Size.Width - sizeMoji.Width;
                    break;
            }

            //文字色用のブラシを生成
            Brush pen = new SolidBrush(ForeColor);
            //文字列を描画
            grp.DrawString(Text, textFont, pen, tempX, rect.Y);

            // Only a shrunk font made by ConvertFontSize is disposed; the control's own Font stays
            // in use.
            if (textFont != Font)
            {
                textFont.Dispose();
            }

            pen.Dispose();
        }

        /// <summary>
        /// ConvertFontSizeを修正　あふれる問題を解決
        /// </summary>
        /// <param name="e"></param>
        /// <param name="text"></param>
        /// <param name="ft"></param>
        /// <param name="sizeButton"></param>
        private void ConvertFontSize(System.Windows.Forms.PaintEventArgs e, string text, ref Font ft, Size sizeButton)
        {
            // Shrinks by 0.5 pt per pass until the text fits the width minus 2 px. A new Font is
            // made on each pass and the previous shrunk one is disposed.
            while (true)
            {
                //文字の大きさを測る。
                Size size = e.Graphics.MeasureString(text, ft).ToSize();

                //文字長がボタン長よりも短い時は現在フォントを適用するためループを抜ける。
                if (size.Width <= sizeButton.Width)
                {
                    // The text already fits, so ft is left as it is. On the first pass it is still
                    // the control's Font.
                    break;
                }

                //ボタン長に収まらないので、指定フォントよりも0.5サイズ小さいフォントを作成
                if (ft.Size - (float)0.5 <= 0)
                {
                    // The loop stops when the next size would be 0 or below. From 11 the sizes go
                    // 10.5, 10 and so on down to 0.5, and if the text is still too wide it is
                    // drawn at that size and may run past the edges.
                    break;
                }
                Font smaller = new Font(ft.Name, ft.Size - (float)0.5, ft.Style);
                // The caller passes the control's Font in, so that font is never disposed here;
                // only fonts this loop made are disposed.
                if (ft != Font)
                {
                    ft.Dispose();
                }
                ft = smaller;
            }
            return;
        }

		/// <summary>文字列領域(X)を取得(コントロール長-ボーダー幅)</summary>
		/// <returns>取得した文字列領域</returns>
		private System.Drawing.Size GetMaxSizeOfText()
		{
			// Width leaves 2 pixels for the border. ConvertFontSize compares only the Width, so
			// the Height plays no part in fitting.
			return new System.Drawing.Size(this.Size.Width - 2, this.Size.Height);
		}

		//---- 当たり判定の枠(Frame)描画
		/// <summary>
		/// グラフィック情報
		/// </summary>
		/// <param name="grp"></param>
		private void Draw_Frame(System.Drawing.Graphics grp)
		{
			//コントロールサイズを取得
			System.Drawing.Rectangle rectHitted = this.ClientRectangle;

			// A one-pixel pen draws the right and bottom edges at X+Width and Y+Height, so one is
			// subtracted to keep them inside. A 60x30 control gets edges at columns 0 and 59 and
			// rows 0 and 29.
			rectHitted.Width = rectHitted.Width - 1;
			rectHitted.Height = rectHitted.Height - 1;

			//線の幅
			int penWidth = 1;

			//ペン線色に黒を代入
			System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black, penWidth);
			//枠を実画面に描画
			grp.DrawRectangle(pen, rectHitted);

			pen.Dispose();
		}

		//----- キー操作イベント

		/// <summary>
		/// Clickイベント発行
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClick(System.EventArgs e)
		{
			base.OnClick(e);
		}

		//----- その他

		/// <summary>親が変わったときに、背景色を親に合わせる</summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">パラメータ</param>
		private void pictureBox_ParentChanged(object sender, System.EventArgs e)
		{
			// Only the parent's color at the moment of the change is read; a later BackColor
			// change on the parent is not followed.
			if ( this.Parent != null ) {
				this.BackColor = this.Parent.BackColor;
			}
		}

		/// <summary>
		/// OnPaintBackground
		/// </summary>
		/// <param name="pevent"></param>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			//  背景は色塗りしたいので none
		}


		/// <summary>
		/// 表示する画像の背景色を透明にするための、背景色を取得する
		/// </summary>
		/// <param name="image"></param>
		/// <returns></returns>
		private Color BackgroundImageColor(Image image)
		{
			//Imageをbitmapに変換
			//通常のアイコンは背景色が白だが、エビデンスなどのアイコンが背景色が隣接するバー画像と同じになっているものがあるので、
			//色を取得して判定できるように作る。
			Bitmap bm = new Bitmap(image);

			//左上の色を取得
			Color color = bm.GetPixel(0, 0);

			// The copy is disposed right after the pixel is read. The returned Color is a value,
			// so it stays valid.
			bm.Dispose();

			//取得した値をreturn
			return color;
		}
	}
}
