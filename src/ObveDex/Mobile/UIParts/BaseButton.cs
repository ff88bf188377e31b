/*
 * A Button subclass that draws itself into an off-screen bitmap whenever WideView or Pushed is
 * set, and otherwise leaves painting to the base Button. The custom path fills the background,
 * draws Text and TextUp (shrinking the font or truncating the text to fit), the icon or image, a
 * sub-icon, the frame, a focus dot-rectangle and rounded corners, then copies the bitmap to the
 * screen. ButtonType decides how mouse-down and mouse-up change Pushed, and whether the shared
 * timer repeats clicks or raises ClickLong. Enter key, double-click and timer ticks also reach
 * OnClick, and a block flag set on mouse-up and double-click swallows the next key press.
 * Exceptions in these handlers are passed to ExceptionMessage.Show.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
	#region enum ButtonType ボタンタイプ
	/// <summary>
	/// Chooses how SetPushed and OnMouseUp change the pushed state, whether the timer runs, and
	/// which background and frame colours are painted; the numeric values are not in declaration
	/// order, so anything that stores them as integers must use the listed numbers.
	/// </summary>
	public enum ButtonType
	{	//	通常ボタン
		Normal = 0, 
		/// <summary>
		/// Each accepted mouse-down flips Pushed, and OnMouseUp does not clear it, so the button
		/// holds an on/off state between clicks.
		/// </summary>
		PushType = 1,
		MainMenu = 5,
		/// <summary>
		/// Mouse-down starts the timer; timer_Tick then repeats OnClick while the button keeps
		/// focus, until mouse-up or focus loss stops it.
		/// </summary>
		Conitious = 6,
		/// <summary>
		/// Tab types reverse the usual background: pushed shows BackColor, not pushed shows
		/// ReverseColor; when pushed, TabTypeV gets an orange right edge and TabTypeH an orange top
		/// edge.
		/// </summary>
		TabTypeV = 2,
		TabTypeH = 3,
		/// <summary>
		/// Set pushed on mouse-down, and OnMouseUp leaves it pushed.
		/// </summary>
		Toggle = 4,
		/// <summary>
		/// Mouse-down sets a 1000 ms interval, and the first tick raises ClickLong once unless
		/// mouse-up has stopped the timer first.
		/// </summary>
		Long = 7,
	}
	#endregion


	/// <summary>
	/// ボタン表示位置
	/// （画像を表示の時のみ有効です。）
	/// </summary>
	public enum ImagePosition
	{ //文字／画像中央添え
		/// <summary>
		/// DrawImage uses this for horizontal placement; Under is handled by the default case and
		/// is centred like Center, and Top is also centred but fixes the image 6 px from the top.
		/// </summary>
		Center = 0,
		//文字／画像左添え
		Left = 1,
		//文字／画像右添え
		Right = 2,
		//文字／画像中央添え（文字列は下横に表示）
		Top = 3,
		//文字／画像中央添え（文字列は上横に表示）
		Under = 4
	}


	/// <summary>
	/// ボタンの状態を管理し、ボタンが備えるコマンドを制御する。
	/// </summary>
	public class BaseButton : Button
	{
		#region private パラメータ
		/// <summary>
		/// フレームの色
		/// </summary>
		private Color m_FrameColor = Color.Black;
		/// <summary>
		/// 選択時の背景色
		/// </summary>
		private Color m_ReverseColor = Color.DarkGray;
		/// <summary>
		/// Bitmap作成変数
		/// </summary>
		private Bitmap m_BitmapBuffer;
		/// <summary>
		/// テキストの高さ
		/// </summary>
		private int m_TextHeight;
		/// <summary>
		/// ボタンのタイプ
		/// </summary>
		private ButtonType m_ButtonType;
		/// <summary>
		/// defaultボタン
		/// </summary>
		private bool m_Default;
		/// <summary>
		/// 表示Icon
		/// </summary>
		private Icon m_Icon;
		/// <summary>
		/// Drawn in place of m_Icon only when m_Icon is set and Enabled is false; setting it alone
		/// draws nothing.
		/// </summary>
		private Icon m_Icon_Disable;
		/// <summary>
		/// 表示Icon
		/// </summary>
		private Icon m_IconSub;
		/// <summary>
		/// IconSubのOffsetの量
		/// </summary>
		private Point m_IconSubOffset = new Point(0,0);
		/// <summary>
		/// 表示Bitmap
		/// </summary>
		private Image m_Image;
		/// <summary>
		/// 押下状態フラグ
		/// </summary>
		private bool m_Pushed;
		/// <summary>
		/// ユーザーから見たボタンの有効化設定
		/// </summary>
		private bool m_Enabled = true;
		/// <summary>
		/// システムから見たボタンの有効化設定
		/// </summary>
		private bool m_EnabledEx = true;
		/// <summary>
		/// ボタン横長表示フラグ
		/// </summary>
		private bool m_WideView;
		/// <summary>
		/// ボタン角丸表示フラグ
		/// </summary>
		private bool m_CornerRound = true;
		/// <summary>
		/// 上部表示文字列
		/// </summary>
		private string m_TextUp = string.Empty;
		/// <summary>
		/// 表示位置
		/// </summary>
		private ImagePosition m_ImagePosition;
		/// <summary>
		/// ボタンの無効化処理を行っている間はtrue
		/// </summary>
		private bool m_ButtonPushBlock;
		/// <summary>
		/// ClickLongイベント
		/// </summary>
		public EventHandler ClickLong;
		/// <summary>
		/// KeyDownが行われたらtrue
		/// </summary>
		private bool m_KeyDownFlag;
		/// <summary>
		/// OnClickを行うのを阻止する。初期値はfalse。
		/// </summary>
		private bool m_OnClickBlock;
		/// <summary>
		/// フォーカスモード
		/// </summary>
		private bool m_FocusMode = true;
		#endregion

		#region プロパティ
		/// <summary>
		/// ボタンのタイプを設定します。
		/// </summary>
		[Category("Appearance")]
		[Description("ボタンのタイプを設定します。" + "Normal:通常ボタン " + "PushType:ON/OFF機能付きボタン。" + "アイコンはSetIconButtonメソッドで設定")]
		[DefaultValue(typeof(ButtonType), "Normal")]
		public ButtonType ButtonType
		{
			get { return this.m_ButtonType; }
			// Setting the type does not repaint, does not reset Pushed and does not stop a running
			// timer; the new type applies from the next mouse press and the next paint.
			set { this.m_ButtonType = value; }
		}

		/// <summary>
		/// ボタンフレーム色を設定します。
		/// </summary>
		[Category("Appearance")]
		[Description("ボタンフレーム色を設定します。")]
		[DefaultValue(typeof(System.Drawing.Color), "Black")]
		public System.Drawing.Color FrameColor
		{
			get { return m_FrameColor; }
			set { m_FrameColor = value; }
		}

		/// <summary>
		/// ボタン選択時の背景色を設定します。
		/// </summary>
		[Category("Appearance")]
		[Description("ボタン選択時の背景色を設定します。")]
		[DefaultValue(typeof(System.Drawing.Color), "DarkGray")]
		public System.Drawing.Color ReverseColor
		{
			get { return m_ReverseColor; }
			set { m_ReverseColor = value; }
		}

		/// <summary>
		/// default
		/// </summary>
		[Category("Appearance")]
        [Description("Enterキーを押した時に強制的に選択(default)させるボタンを設定します。(ボタンの淵が太くなりEnter Iconを表示します。)")]
		[DefaultValue(false)]
		public bool Default
		{
			get { return m_Default; }
			// In this class Default only changes drawing: the frame pen grows from 1 to 5 px and
			// the focus rectangle is inset 5 px instead of 3.
			set { m_Default = value; }
		}

		/// <summary>
		/// 表示するアイコンを設定します。
		/// </summary>
		[Category("Appearance")]
		[Description("表示するアイコンを設定します。")]
		[DefaultValue(null)]
		public Icon Icon
		{
			get { return m_Icon; }
			set 
            {
                // Icon is kept even when Image is cleared, so DrawString and DrawImage still treat
                // the button as having an icon.
                m_Icon = value;

                if (value == null)
                {
                    // A null icon clears the inherited Image whatever WideView is.
                    Image = null;
                }
                else
                {
                    // The inherited Image gets a bitmap copy of the icon only when WideView is
                    // false; with WideView already true it keeps what it held, so WideView must be
                    // set before Icon for that to take effect.
                    if (WideView == false)
                    { 
                        Image = value.ToBitmap();
                    }
                }

                Invalidate();
            }
		}

		/// <summary>
		/// 表示するアイコンを設定します。
		/// </summary>
		[Category("Appearance")]
		[Description("表示するアイコンを設定します。")]
		[DefaultValue(null)]
		public Icon Icon_Disable
		{
			get { return m_Icon_Disable; }
			set { m_Icon_Disable = value; }
		}

		/// <summary>
		/// 表示するアイコンを設定します。
		/// </summary>
		[Category("Appearance")]
		[Description("ボタン説明用のSubIconを設定します。")]
		[DefaultValue(null)]
		public Icon IconSub
		{
            get { return m_IconSub; }
			set 
            { 
                // Unlike IconSubOffset, changing the sub-icon repaints at once.
                m_IconSub = value;
                this.Invalidate();
            }
		}

		/// <summary>
		/// アイコンのオフセットの量を設定します。
		/// </summary>
		[Category("Appearance")]
		[Description("ボタン説明用のSubIcon表示位置Offset量を設定します。")]
		[DefaultValue(typeof(System.Drawing.Point), "0, 0")]
		public System.Drawing.Point IconSubOffset
		{
            get { return m_IconSubOffset; }
			// No repaint here; the offset is read by DrawIconSub on the next paint, and positive
			// values move the sub-icon left and up from the bottom-right corner.
			set { m_IconSubOffset = value; }
		}

		/// <summary>
        /// 表示するテキストを設定します。
        /// </summary>
        public new string Text
        {
            get { return base.Text; }
            set
            {
                // Assigning the same text skips both the base setter and the repaint.
                if (base.Text != value)
                {
                    base.Text = value;
                    Invalidate();
                }
            }
        }



        /// <summary>
        /// ボタンの有効化を設定します。再描画を行います。
        /// </summary>
        public new bool Enabled
        {
            get { return base.Enabled; }
            set
            {
            	// The real base.Enabled is always m_Enabled AND m_EnabledEx; e.g. Enabled = true
            	// while EnabledEx is false keeps the control disabled, and the getter then returns
            	// false even though true was just set.
            	m_Enabled = value;
				
                // Base state and repaint change only when the combined value differs, so repeated
                // assignments cost nothing.
                if( base.Enabled != (value && m_EnabledEx) )
				{
				    base.Enabled = value && m_EnabledEx;
				    Invalidate();
				}
            }
        }
        
        /// <summary>
        /// システムから見たボタンのEnabledを設定します。
        /// 基本的にはほとんど使わないはず。再描画を行います。
        /// </summary>
        public bool EnabledEx
        {
            get { return m_EnabledEx; }
            set
            {
                // Mirror of the Enabled setter: the stored user flag is combined with this one,
                // and the control becomes enabled only when both are true.
                m_EnabledEx = value;
				
                if( base.Enabled != (value && m_Enabled) )
				{
				    base.Enabled = value && m_Enabled;
				    Invalidate();
				}
            }
        }

		/// <summary>
		/// 押下状態を設定します。
		/// </summary>
		[Category("Appearance")]
		[Description("ButtonType:PushTypeの場合のON/OFF状態を取得／設定します。")]
		[DefaultValue(false)]
		public bool Pushed
		{
			get { return m_Pushed; }
			set 
			{ 
				// Only the flag and a repaint; no timer is started and SetPushed's per-type logic
				// is not applied.
				if( this.m_Pushed != value )
                {
				    this.m_Pushed = value;
				    Invalidate(); 
				}
			}
		}

		/// <summary>
		/// 横長表示フラグを設定します。
		/// </summary>
		[Category("Appearance")]
		[Description("ボタンを横長配置に設定します。(true:横長配置 false:通常配置)")]
		[DefaultValue(false)]
		public bool WideView
		{
			get { return m_WideView; }
			// Read by the Icon setter only when an icon is assigned, and by the painting code on
			// each paint; it does not repaint.
			set { m_WideView = value; }
		}

		/// <summary>
		/// 角丸表示フラグを設定します。
		/// </summary>
		[Category("Appearance")]
        [Description("ボタンの淵を丸める設定します。(CEのdefaultボタンは淵が丸いです。)")]
		[DefaultValue(true)]
		public bool CornerRound
		{
			get { return m_CornerRound; }
			set { m_CornerRound = value; }
		}

		/// <summary>
		/// 上段に表示するテキストを設定／取得する。
		/// </summary>
		[Category("Appearance")]
		[Description("アイコン／Bitmapと共に利用する場合のみ有効です。" + "この場合ボタンの上部に文字列を描画します。" + "Textはボタン下部に描画します。")]
		[DefaultValue("")]
		public string TextUp
		{
			get { return m_TextUp; }
			set { m_TextUp = value; }
		}

		/// <summary>
		/// Text文字列をボタン内部に丸めます。
		/// </summary>
		[Category("Appearance")]
		[Description("ボタン表示領域内にTextが入りきらない場合先頭文字列を...形式で丸めるか設定します。(default:false)")]
		[DefaultValue(false)]
		public bool TextConvert
		{
			// False makes DrawString shrink the font until the text width fits; true keeps the
			// font and shortens the text through ConvertText instead.
			get;
			set;
		}

        /// <summary>
        /// ボタンのフォントを設定します。
        /// </summary>
        [DefaultValue(typeof(System.Drawing.Font), "MS UI Gothic, 9pt")]
		public new System.Drawing.Font Font
        {
            get
            {
				return base.Font;
            }
            set
            {
				base.Font = value;
            }
        }

        /// <summary>
        /// ボタンの背景色を設定します。
        /// </summary>
        [DefaultValue(typeof(System.Drawing.Color), "Control")]
		public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }

        /// <summary>
		/// ボタンのサイズを設定します。
		/// </summary>
		[DefaultValue(typeof(System.Drawing.Size), "72, 26")]
		public new System.Drawing.Size Size
		{
			get
			{
				return base.Size;
			}
            set
            {
				base.Size = value;
                // Repaint is needed because the cached bitmap and every position in the paint code
                // depend on the size.
                Invalidate();
            }
		}

		/// <summary>
		/// 表示位置を設定します。
		/// </summary>
		public ImagePosition ImagePosition
		{
			get { return m_ImagePosition; }
			set { m_ImagePosition = value; }
		}
        
        /// <summary>
        /// フォーカスモードを設定します。
        /// フォーカスが無くてもボタンにOnClickを行わせることが出来ます。
        /// </summary>
        internal bool FocusMode
        {
            get { return m_FocusMode; }
            // When true, OnMouseDown only presses the button after it has actually taken focus;
            // when false it presses without focus.
            set { m_FocusMode = value; }
        }
        #endregion

        #region 再定義メソッド
        /// <summary>
        /// ボタンのフォント設定をする。
        /// </summary>
        public void SetFont(float size, FontStyle style)
        {
			// Keeps the current family and replaces size and style; e.g. SetFont(12,
			// FontStyle.Bold) on a 9 pt font gives 12 pt bold of the same family.
			System.Drawing.Font ft = new System.Drawing.Font(Font.Name , size , style);
			Font = ft;
        }

        /// <summary>
        /// ボタンにコンテキストメニューを表示させます。
        /// </summary>
        /// <param name="menu">コンテキストメニュー</param>
        public void ShowContextMenu( ContextMenu menu )
        {
            // Without a parent there is no form to show the menu on, so nothing happens.
            if( this.Parent == null)
                return;

            Form form = Common.Win32API.FindForm(this.Parent);
            // Location is in the parent's coordinates and is handed to Show together with the
            // form, so the menu lands just under the button's bottom-left corner when the parent
            // is that form.
            Point point = new Point( this.Location.X, this.Location.Y + this.Size.Height); 

            menu.Show( form , point);
            
            // Repaints once Show has returned.
            this.Refresh();
        }
        
        /// <summary>
        /// ボタンのフォーカスモードを設定します。
        /// フォーカスが無くてもボタンにOnClickを行わせることが出来ます。
        /// </summary>
        /// <param name="mode"></param>
        public void SetFocusMode(bool mode)
        {
            this.m_FocusMode = mode;
        }
        
        /// <summary>
        /// パネルの再描画を行います。
        /// </summary>
        public void ReDraw(bool mode)
        {
            // Unlike the Pushed setter this uses Refresh, so the pressed look is painted
            // synchronously before the key handler returns.
            if( m_Pushed != mode )
            {
                m_Pushed = mode;
				Refresh();
            }
        }

        /// <summary>
        /// ボタンのクリック動作を行う
        /// </summary>
        public void DoClick()
        {
			// Makes the next focused OnMouseDown skip SetPushed and base.OnMouseDown once; the
			// flag is cleared only on the FocusMode path after focus succeeds.
			m_ButtonPushBlock = true;
            this.OnClick( new System.EventArgs() );
        }
		#endregion

		#region オーバーライドメソッド
		/// <summary>
		/// ボタンを描画する。
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			try
			{
                // Plain buttons fall back to the base painter; only wide or pressed buttons use
                // the bitmap path below.
                if( WideView == false && Pushed == false )
                {
                    base.OnPaint(e);
                    return;
                }

                // Order matters: DrawString records m_TextHeight, which DrawImage then uses for
                // vertical placement, and the frame and corner pixels go last so they cover text
                // and image edges.
                Graphics grp = null;

                //	バッファ作成、背景描画
                InitBitmap(ref grp);
                //	文字描画
                DrawString(grp, e, this.Text , false);
                
				// When TextUp is drawn it runs after Text, so m_TextHeight ends up holding
				// TextUp's height.
				if( !string.IsNullOrEmpty(TextUp))
				{
					DrawString(grp, e, this.TextUp, true);
				}

                //	絵文字描画
                DrawImage(grp);
                //	フレーム描画
                DrawFrame(grp);

                // 最後に描画
                this.DrawImage(e);

                grp.Dispose();
			}
			catch (Exception ex)
			{
				// Painting errors are shown rather than thrown, including those from Bitmap
				// construction and SetPixel.
				ExceptionMessage.Show(ex);
			}
        }

        /// <summary>
        /// Bitmapを初期化する。
        /// </summary>
        private void InitBitmap( ref System.Drawing.Graphics grp )
        {
			// The buffer is created at the client size and is recreated whenever that size
			// changes, so the drawing and SetPixel calls always use the current size.
			if( m_BitmapBuffer == null || m_BitmapBuffer.Width != this.ClientSize.Width || m_BitmapBuffer.Height != this.ClientSize.Height)
			{
                if( m_BitmapBuffer != null)
                {
                    m_BitmapBuffer.Dispose();
                }
                // A zero client width or height makes the Bitmap constructor throw, which reaches
                // OnPaint's catch.
                m_BitmapBuffer =  new Bitmap( this.ClientSize.Width, this.ClientSize.Height);
			}

            grp = System.Drawing.Graphics.FromImage(m_BitmapBuffer);
            // The fill below covers the whole client rectangle, so its colour is what remains
            // visible.
            grp.Clear( this.BackColor);

            Brush brush;
            // Example: TabTypeH pushed fills with BackColor and unpushed with ReverseColor, while
            // Normal pushed fills with ReverseColor and unpushed with BackColor.
            switch (m_ButtonType)
            {
                case ButtonType.TabTypeV:
                case ButtonType.TabTypeH:
                    if( m_Pushed )
                    {
                        brush = new SolidBrush(this.BackColor);
                    }
                    else
                    {
                        brush = new SolidBrush(ReverseColor);
                    }
                    break;
                default:
                    if( m_Pushed )
                    {
                        brush = new SolidBrush(ReverseColor);
                    }
                    else
                    {
                        brush = new SolidBrush(this.BackColor);
                    }
                    break;
            }

            grp.FillRectangle( brush , ClientRectangle);
            brush.Dispose();

            return;
        }

        /// <summary>
        /// 文字列を描画する
        /// </summary>
        private void DrawString(Graphics grp, PaintEventArgs e, string text, bool mode)
        {
			// Empty text returns before m_TextHeight is updated, so DrawImage may see a height
			// left from an earlier paint.
			if( string.IsNullOrEmpty(text))
			{
				return ;
			}

            //表示できる一番大きな文字に決める。//Textが長い場合はボタンのサイズに合わせて文字サイズを小さくします。
            Size sizeButton = this.GetMaxSizeOfText();
            // ft starts as the control's own Font and is replaced only when ConvertFontSize builds
            // a smaller one; the check at the end disposes only such a replacement.
            Font ft = this.Font;

            if (this.TextConvert == false)
            {
                this.ConvertFontSize(e, text, ref ft, sizeButton);
            }
            else
            {
                text = this.ConvertText(text);
            }

            //文字列が書かれる範囲の座標を指定
            Size sizeText = e.Graphics.MeasureString(text, ft).ToSize();
            RectangleF textRect = new RectangleF();
            textRect.Height = sizeText.Height;
            textRect.Width = sizeText.Width;
            // Horizontal centring over the whole control width; e.g. width 72 and text 40 wide
            // gives X = 16.
            textRect.X = (Width - textRect.Width) / 2;

            // Text only: Text is centred vertically, TextUp sits 2 px from the top; e.g. height 26
            // and text 12 high gives Y = 7.
            if( m_Icon == null && m_Image == null )
            {
                if( mode == false )
                {
                    textRect.Y = (Height - textRect.Height) / 2;
                }
                else
                {                  
                    textRect.Y = 2;
                }
            }
            else
            {
                // In WideView text starts 8 px to the right of the icon's width, the same 8 px
                // that GetMaxSizeOfText subtracts; m_Image is used only when no icon is set, and
                // the outer check guarantees one of them exists.
                if (m_WideView == true)
                {
                    if (m_Icon != null)
                    {
                        textRect.X = m_Icon.Width + 8;
                    }
                    else
                    {
                        textRect.X = m_Image.Width + 8;
                    }
                    textRect.Y = (Height - textRect.Height) / 2;
                }
                else
                {
                    int tmp = 2;
                    if( mode == false )
                    {
                        if( m_ImagePosition == ImagePosition.Top)
                        {
                            textRect.Y = (Height - textRect.Height) / 2;
                        }
                        else
                        {
                            // Below an image Text sits 2 px above the bottom edge; e.g. height 48
                            // and text 12 high gives Y = 34.
                            textRect.Y = Height - textRect.Height - tmp;
                        }
                    }
                    else
                    {
                        textRect.Y = 0 + tmp;
                    }
                }
            }

            // Text taller than the button would get a negative Y, so it is pinned to the top.
            if (textRect.Y < 0)
            {
                textRect.Y = 0;
            }

            //	テキストの高さ
            m_TextHeight = sizeText.Height;
            //	文字列のブラシを準備する
            if (m_Pushed == true)
            {
                // Pushed text moves 1 px right and down, matching the 1 px offset that DrawImage
                // and DrawIconSub apply.
                textRect.X++;
                textRect.Y++;
            }

            Brush brush = null;
			// this.Enabled is the combined base value; when it is true every button type ends up
			// with a ForeColor brush, and when it is false the brush is Gray.
			if( this.Enabled )
			{
                switch (this.m_ButtonType)
                {
                    case ButtonType.Normal:
                    case ButtonType.PushType:
                        break;
                    case ButtonType.TabTypeV:
                        if (m_Pushed == true)
                        {
                            brush = new SolidBrush(ForeColor);
                        }
                        else
                        {
                            brush = new SolidBrush(ForeColor);
                        }
                        break;
                    case ButtonType.TabTypeH:
                        break;
                    case ButtonType.Toggle:
                    case ButtonType.MainMenu:
                    case ButtonType.Conitious:
                    case ButtonType.Long:
                        break;
                }
                if (brush == null)
                {
                    if (m_Pushed == true)
                    {
                        brush = new SolidBrush(this.ForeColor);
                    }
                    else
                    {
                        brush = new SolidBrush(this.ForeColor);
                    }
                }
            }
            else
            {
                brush = new SolidBrush(Color.Gray);
            }

            grp.DrawString(text, ft, brush, textRect.X, textRect.Y);
			brush.Dispose();
			// Only a Font created by ConvertFontSize is disposed; the control's own Font is left
			// alone.
			if( ft != this.Font)
			{
				ft.Dispose();
			}
		}

		/// <summary>
		/// ボタンのサイズに合わせてテキストの文字数を丸めます。
		/// </summary>
		private void ConvertFontSize(System.Windows.Forms.PaintEventArgs e, string text,ref Font ft, System.Drawing.Size sizeButton)
		{
			// Each pass lowers the size by 0.5 pt until the width fits or the size would reach 0.
			// Only the width is checked. The previous shrunk Font is disposed.
			while(true)
			{	//	文字列が範囲を超えていたら小さくする
				System.Drawing.Size sizeText = e.Graphics.MeasureString(text, ft).ToSize();
				// Example: a 9 pt text 90 px wide against a 72 px limit is retried at 8.5, 8, 7.5
				// pt and so on until it fits; the smallest size reached is 0.5 pt, and a negative
				// limit from WideView always runs down to that.
				if( sizeText.Width <= sizeButton.Width || ft.Size - 0.5 <= 0)
				{
					break;
				}

				Font smaller = new Font( ft.Name , (float)(ft.Size - 0.5 ), ft.Style );
				if( ft != this.Font)
				{
					ft.Dispose();
				}
				ft = smaller;
			}
		}

		/// <summary>
		/// 表示文字列は最初だけ表示します。
		/// テキストが長い場合は、...に文字を頭文字から丸めます。
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		private string ConvertText(string text)
		{	
            // Truncation is delegated to LabelTool, built from the parent and this button; its
            // result replaces the text for both measuring and drawing.
            LabelTool tool = new LabelTool(this.Parent, this);
			
			return tool.ConvertText( text );
		}

		/// <summary>
		/// 文字列の最大サイズを取得する。
		/// </summary>
		/// <returns></returns>
		private Size GetMaxSizeOfText()
		{
			// Outside WideView the limit is the full button size; only the width is used by
			// ConvertFontSize.
			Size size = new Size( this.Size.Width, this.Size.Height );

			if (WideView == true)
			{
                // Icon is checked before the inherited Image; e.g. a 72 px wide button with a 32
                // px icon leaves 72 - 40 = 32 px for text.
                if (Icon != null)
                {
                    size = this.GetMaxSizeOfText(this.Icon.Width);
                }
                else if (Image != null)
                {
                    size = this.GetMaxSizeOfText(this.Image.Width);
                }
			}
			return size;
		}

		/// <summary>
		/// カスタマイズした幅を設定のマスクサイズを取得する
		/// </summary>
		private Size GetMaxSizeOfText( int width )
		{
			// The 8 px matches the gap DrawString leaves between the icon and the text in
			// WideView.
			width = width + 8;

			return new Size(this.Size.Width - width , this.Size.Height );
		}

		/// <summary>
        /// 画像を描画する
		/// </summary>
        private void DrawImage(System.Drawing.Graphics grp)
		{
			// Text-only buttons still get their sub-icon.
			if( m_Icon == null && m_Image == null )
			{	// 文字列のみの場合、表示の終わり
                DrawIconSub(grp);
				return;
			}

			int width; int height;
			// Size comes from m_Image when it is set and from m_Icon otherwise.
			if( m_Image != null)
			{
				width = m_Image.Width;
				height = m_Image.Height;
			}
			else
			{
				width = m_Icon.Width;
				height = m_Icon.Height;
			}

			int width_next = width;
			int height_next = height;
			
			int dx, dy;
			if( m_WideView )
			{
				// WideView puts the image 4 px from the left, centred vertically, with the text to
				// its right.
				dx = 4;
                dy = (this.Size.Height - height_next) / 2;
			}
			else
			{
				switch( m_ImagePosition )
				{
					case ImagePosition.Center:
                        // Example: button 72 wide, image 32: Center gives dx 20, Right gives 72 -
                        // 32 - 4 = 36, and Right is clamped at 0 when the image is wider than the
                        // button.
                        dx = (this.Size.Width - width_next) / 2;
						break;
					case ImagePosition.Left:
						dx = 4;
						break;
					case ImagePosition.Right:
                        dx = this.Size.Width - width_next - 4;
						if( dx < 0 )
						{
							dx = 0;
						}
						break;
					default:
                        dx = (this.Size.Width - width_next) / 2;
						break;
				}
				if( m_ImagePosition == ImagePosition.Top)
				{
					// Top fixes the image 6 px down, and DrawString centres Text vertically in
					// this case instead of placing it at the bottom.
					dy = 6;
				}
				else if( string.IsNullOrEmpty(TextUp) == false && string.IsNullOrEmpty(Text) == false)
				{	// 文字列２行の場合
					dy = (this.Size.Height - height_next) / 2;
				}
				else if( string.IsNullOrEmpty(Text) == false)
				{	// 文字列1行の場合
					// One line of Text at the bottom: the image is centred in the space above it;
					// e.g. height 48, text 12, image 16 gives (48 - 12 - 16) / 2 = 10.
					dy = (this.Size.Height - m_TextHeight - height_next) / 2;
				}
				else if( string.IsNullOrEmpty(TextUp) == false)
				{
					// Only TextUp at the top: the image is centred in the space below it; with the
					// same numbers (48 + 12 - 16) / 2 = 22.
					dy = (this.Size.Height + m_TextHeight - height_next) / 2;
				}
				else
				{	// 文字列無の場合
					dy = (this.Size.Height - height_next) / 2;
				}
			}

			// An image taller than the remaining space is pinned to the top edge rather than drawn
			// above it.
			if( dy < 0)
			{
				dy = 0;
			}

            var rect = new Rectangle(dx, dy, width_next, height_next);
			if( m_Pushed == true)
            {
                // Pressed look: the image shifts 1 px like the text.
                rect.Offset(1, 1);
			}

			if( m_Icon != null)
			{
				// The disabled icon is used only when one was provided; otherwise the normal icon
				// is drawn even when disabled.
				if( this.Enabled == false && m_Icon_Disable != null )
				{
					grp.DrawIcon(m_Icon_Disable, rect.Left, rect.Top);
				}
				else
				{
                    grp.DrawIcon(m_Icon, rect.Left, rect.Top);
				}
			}
			else if( m_Image != null )
			{
				System.Drawing.Imaging.ImageAttributes attr = new System.Drawing.Imaging.ImageAttributes();
				// Low and high keys are the same colour, so exactly the image's top-left pixel
				// colour becomes transparent; each call makes its own bitmap copy.
				attr.SetColorKey(this.BackgroundImageColor(m_Image), this.BackgroundImageColor(m_Image));
                grp.DrawImage(m_Image, rect, 0, 0, width, height, GraphicsUnit.Pixel, attr);
			}

            // Drawn after the main image, so the sub-icon lies on top of it.
            DrawIconSub(grp);
        }

        /// <summary>
        /// IconSubを描画する
        /// </summary>
        /// <param name="grp"></param>
        private void DrawIconSub(Graphics grp)
        {
            if (m_IconSub == null)
            {
                return;
            }

            int x = 0;
            int y = 0;
            if (m_Pushed == true)
            {
                x = x + 1;
                y = y + 1;
            }

            // Anchored at the bottom-right corner; e.g. width 72, 16 px icon and offset X 2 gives
            // x = 54, or 55 when pushed.
            x = x + this.Size.Width - m_IconSub.Width - m_IconSubOffset.X;
            y = y + this.Size.Height - m_IconSub.Height - m_IconSubOffset.Y;

            grp.DrawIcon(m_IconSub, x, y);
            return;
        }

		/// <summary>
		/// 画像の左上ドットの色を取得し、
		/// その色ドットと同色を背景色にして表示します。
		/// </summary>
		/// <param name="image"></param>
		/// <returns></returns>
		private System.Drawing.Color BackgroundImageColor(System.Drawing.Image image)
		{	

			//透過処理をします。
			//これは左上のドットを取得して、
			//それと同一Color値をキーとして設定を行います。

			System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(image);
            
            // Reads pixel (0,0) from a temporary Bitmap copy, which is disposed before the colour
            // is returned.
            Color color = bitmap.GetPixel(0,0);
			bitmap.Dispose();
			return  color;
		}

        
        /// <summary>
        /// Bitmapを描画する
        /// </summary>
        private void DrawImage(System.Windows.Forms.PaintEventArgs e)
		{

			//描かれた画像（イメージ）をbitmapに格納
			if( this.m_BitmapBuffer != null )
			{
                // The whole buffer goes to the screen in one call, so the partial drawing steps
                // never appear on screen.
                e.Graphics.DrawImage(m_BitmapBuffer, 0, 0 );
            }
		}


		/// <summary>
		/// フレームを描画する
		/// </summary>
		private void DrawFrame( System.Drawing.Graphics grp )
		{
            Color frameColor;
            // Disabled buttons get a LightGray frame; unpushed tab buttons get Gray; everything
            // else uses FrameColor.
            if (this.Enabled == true)
            {
                if (this.m_ButtonType == ButtonType.TabTypeV ||
                    this.m_ButtonType == ButtonType.TabTypeH)
                {
                    if (this.m_Pushed == true)
                    {
                        frameColor = this.FrameColor;
                    }
                    else
                    {
                        frameColor = Color.Gray;
                    }
                }
                else
                {
                    frameColor = this.FrameColor;
                }
            }
            else
            {
                frameColor = Color.LightGray;
            }

            // フレーム描画
            DrawFrame(grp, frameColor);
        }

		/// <summary>
		/// フレームを描画する
		/// </summary>
        private void DrawFrame(System.Drawing.Graphics grp , Color frameColor )
		{
            Rectangle rc = ClientRectangle;
            // DrawRectangle covers Width + 1 pixels, so shrinking by one keeps the right and
            // bottom edges inside the bitmap; e.g. 72x26 gives edges at x 71 and y 25, which are
            // also the corner coordinates used by the SetPixel helpers.
            rc.Width--;
            rc.Height--;

            int penWidth = 1;
            if (this.Default == true)
            {
                // The pen is centred on the rectangle's outline, so part of the 5 px default frame
                // falls outside the bitmap and the rest grows inward.
                penWidth = 5;
            }
            else
            {
                penWidth = 1;
            }

            Pen pen = new Pen( frameColor, penWidth);	// ボタンのフレーム部分に色を付ける
            grp.DrawRectangle( pen, rc);	// 枠線を描画する
            pen.Dispose();

            if( m_ButtonType == ButtonType.TabTypeV )
            {
                if( m_Pushed == true )
                {
                    Point p1 = new Point(rc.Left, rc.Top + 1);
                    Point p2 = new Point(rc.Left, rc.Bottom - 1);
                    // Painting the left edge with BackColor (leaving the end pixels) removes that
                    // side of the frame on a pressed vertical tab, while the right edge gets a 2
                    // px orange bar.
                    pen = new Pen(BackColor);
                    grp.DrawLine(pen, p1.X, p1.Y, p2.X, p2.Y);
                    pen.Dispose();

                    Point p4 = new Point(rc.Right, rc.Top + 1);
                    Point p5 = new Point(rc.Right, rc.Bottom - 1);
                    pen = new Pen(Color.Orange, 2);
                    grp.DrawLine(pen, p4.X, p4.Y, p5.X, p5.Y);
                    pen.Dispose();

                }
            }
            else if (m_ButtonType == ButtonType.TabTypeH)
            {
                if (m_Pushed == true)
                {
                    Point p1 = new Point(rc.Left, rc.Top);
                    Point p2 = new Point(rc.Right, rc.Top);
                    // Pressed horizontal tabs get a 2 px orange bar along the top edge instead.
                    pen = new Pen(Color.Orange, 2);
                    grp.DrawLine(pen, p1.X, p1.Y, p2.X, p2.Y);
                    pen.Dispose();
                }
            }


            // ボタンがアクティブ（＝フォーカスがある）なら、
            // 点線の枠を描画する
            if( this.Focused == true && this.TabStop == true)
            {
                Rectangle rect = ClientRectangle;	// ボタンの大きさを表す構造体を取得する

                if( this.Default == true )
                {	// デフォルトボタンの場合、Point類を調整して表示
                    int minus = 11;
                    int plus  = 5;
                    rect.Height -= minus;
                    rect.Width -= minus;
                    rect.Location = new Point( rect.Left + plus , rect.Top + plus );
                }
                else
                {
                    // Example: a 72x26 non-default button gets a dotted rectangle at (3,3) sized
                    // 65x19; default buttons use 5 and 11 to clear the thicker frame.
                    int minus = 7;
                    int plus  = 3;

                    rect.Height -= minus;
                    rect.Width -= minus;
                    rect.Location = new Point(rect.Left + plus, rect.Top + plus);
                }

                // Tab types never draw the dotted focus rectangle.
                if (m_ButtonType != ButtonType.TabTypeV &&
                    m_ButtonType != ButtonType.TabTypeH)
                {
                    DrawRectDotLine(rect);
                }
            }

            // 角を丸める
            if( m_CornerRound )
            {
                // TabTypeH keeps square corners; TabTypeV rounds only its right corners (B and D),
                // since its left edge is merged with BackColor; all other types round all four.
                if( m_ButtonType == ButtonType.TabTypeH )
                {
                    return;
                }
                else if( m_ButtonType != ButtonType.TabTypeV )
                {
                    SetPixelA(rc , frameColor);
                    SetPixelC(rc , frameColor);
                }
                SetPixelB(rc , frameColor);
                SetPixelD(rc , frameColor);
            }
		}

		/// <summary>
		/// 点線の枠を描画する
		/// </summary>
		private void DrawRectDotLine( Rectangle rc )
		{	// 2ドットずつ色を付け、点線を表現する

            // Pixels are set every step along each edge in FrameColor, not in the disabled or tab
            // frame colour; the shift for each edge points inward, e.g. the bottom edge uses -1 so
            // the extra VGA pixels stay inside.
            int step = DPITool.ChangeSizeX(2);
            Size pixelShift = new Size();
            

			// 上辺
			for( int x = rc.Left ; x < rc.Right ; x+=step )
			{
                pixelShift = new Size(1, 1);
                this.SetPixel(x, rc.Top, FrameColor, pixelShift);
			}
			// 下辺
			for( int x = rc.Left ; x < rc.Right ; x+=step )
			{
                pixelShift = new Size(1, -1);
				this.SetPixel( x, rc.Bottom, FrameColor, pixelShift);
			}
			// 左辺
			for( int y = rc.Top ; y < rc.Bottom ; y+=step )
			{
                pixelShift = new Size(1, 1);
                this.SetPixel(rc.Left, y, FrameColor, pixelShift);
			}
			// 右辺
			for( int y = rc.Top ; y < rc.Bottom ; y+=step )
			{
                pixelShift = new Size(-1, 1);
                this.SetPixel(rc.Right, y, FrameColor, pixelShift);
			}
		}

		/// <summary>
		/// 左上角を丸める
		/// </summary>
		private void SetPixelA(Rectangle rc , Color frameColor)
		{
			// Parent is needed for its BackColor, which hides the corner pixels, so nothing is
			// rounded without one.
			if( Parent == null ) return;
			if( rc.Left < 0 || rc.Top < 0 ) return;

            int point = DPITool.ChangeSizeX(1);
            Size pixelShift = new Size( 1, 1 );
            // The corner pixel and its two neighbours take the parent's background so the corner
            // looks cut, and then the diagonal pixel inside takes the frame colour to close the
            // outline.
            this.SetPixel(rc.Left,      rc.Top     , Parent.BackColor , pixelShift);
            this.SetPixel(rc.Left+point,  rc.Top     , Parent.BackColor , pixelShift);
            this.SetPixel(rc.Left,      rc.Top+point , Parent.BackColor , pixelShift);

            this.SetPixel(rc.Left+point , rc.Top+point , frameColor , pixelShift );
		}

		/// <summary>
		/// 右上角を丸める
		/// </summary>
		private void SetPixelB( Rectangle rc, Color frameColor )
		{
			if( Parent == null ) return;
			// rc.Right and rc.Bottom here are the last pixel indices, already reduced by one in
			// DrawFrame.
			if( rc.Right < 1 || rc.Top < 0 ) return;
			
            int point = DPITool.ChangeSizeX(1);
            Size pixelShift = new Size(-1, 1);
            this.SetPixel(rc.Right, rc.Top, Parent.BackColor, pixelShift);
            this.SetPixel(rc.Right - point, rc.Top, Parent.BackColor, pixelShift);
            this.SetPixel(rc.Right, rc.Top + point, Parent.BackColor, pixelShift);

            this.SetPixel(rc.Right - point, rc.Top + point, frameColor, pixelShift);
		}

		/// <summary>
		/// 左下角を丸める
		/// </summary>
		private void SetPixelC( Rectangle rc, Color frameColor )
		{
			if( Parent == null ) return;
			if( rc.Left < 0 || rc.Bottom < 1 ) return;
			
            int point = DPITool.ChangeSizeX(1);
            Size pixelShift = new Size(1, -1);
            this.SetPixel(rc.Left, rc.Bottom, Parent.BackColor, pixelShift);
            this.SetPixel(rc.Left + point, rc.Bottom, Parent.BackColor, pixelShift);
            this.SetPixel(rc.Left, rc.Bottom - point, Parent.BackColor, pixelShift);

            this.SetPixel(rc.Left + point, rc.Bottom - point, frameColor, pixelShift);
		}

		/// <summary>
		/// 右下角を丸める
		/// </summary>
		private void SetPixelD( Rectangle rc, Color frameColor )
		{
			if( Parent == null ) return;
			if( rc.Right < 1 || rc.Bottom < 1 ) return;
			
            int point = DPITool.ChangeSizeX(1);
            Size pixelShift = new Size(-1, -1);
            this.SetPixel(rc.Right, rc.Bottom, Parent.BackColor, pixelShift);
            this.SetPixel(rc.Right - point, rc.Bottom, Parent.BackColor, pixelShift);
            this.SetPixel(rc.Right, rc.Bottom - point, Parent.BackColor, pixelShift);

            this.SetPixel(rc.Right - point, rc.Bottom - point, frameColor, pixelShift);
		}

		/// <summary>
		/// Bitmapにピクセルを付ける
		/// </summary>
		private void SetPixel( int x, int y, Color color , Size shift )
		{	// M54の場合は画面の解像度がWVGAなので、4つに分けてピクセルを付ける。
            // Bitmap.SetPixel rejects coordinates outside the bitmap with an exception, which
            // reaches OnPaint's catch.
            m_BitmapBuffer.SetPixel(x, y, color);
            // On the VGA display type each logical pixel becomes a 2x2 block, grown in the
            // direction of shift so it stays inside the shape being drawn.
            if (DPITool.Type == DPITool.DisplayType.VGA)
            {
                m_BitmapBuffer.SetPixel(x + shift.Width, y, color);
                m_BitmapBuffer.SetPixel(x, y + shift.Height, color);
                m_BitmapBuffer.SetPixel(x + shift.Width, y + shift.Height, color);
            }
        }
        #endregion

        #region Winodws フォーム デザイナで定義された変数
        /// <summary>
        /// One timer serves both Conitious (repeat clicks) and Long (single ClickLong); SetPushed
        /// starts it and StopTimer ends it.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Counts silent ticks for Conitious before repeating starts; StopTimer resets it to 0.
        /// </summary>
        private int m_TimerCounter;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BaseButton()
		{
			// この呼び出しは、Windows フォーム デザイナで必要です。
			InitializeComponent();
		}

		#region Windowsフォーム デザイナによって生成されたコード
		/// <summary>
		/// The default matches the false assigned in InitializeComponent, so the designer does not
		/// serialise it.
		/// </summary>
		[DefaultValue(false)]
		public new bool UseVisualStyleBackColor
		{
			get
			{
				return base.UseVisualStyleBackColor;
			}
			set
			{
				base.UseVisualStyleBackColor = value;
			}
		}
		/// <summary>
		/// アプリケーションで使用される適切なクリーンアップをすべて実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The Font is reset only on the thread that owns the control, where touching it is
			// allowed.
			if (disposing && !InvokeRequired)
            {
                this.Font = null;
            }
            if (disposing && components != null)
            {
                // The timer was created with components as its container, so it is disposed here
                // as well.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // BaseButton
            // 
            this.Size = new System.Drawing.Size(72, 26);
            this.UseVisualStyleBackColor = false;
            this.DoubleClick += new System.EventHandler(this.button_DoubleClick);
            this.GotFocus += new System.EventHandler(this.button_GotFocus);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.button_KeyUp);
            this.LostFocus += new System.EventHandler(this.button_LostFocus);
            this.Resize += new System.EventHandler(this.button_Resize);
            this.ResumeLayout(false);

		}
		#endregion

		#region イベント
		/// <summary>
		/// ボタンがフォーカスを得たら発生するイベントハンドラ
		/// </summary>
		private void button_GotFocus(object sender , System.EventArgs e)
		{
            try
            {
                this.Invalidate();
            }
            catch (Exception ex)
			{	//	表示エラー
				ExceptionMessage.Show(ex);
			}
        }

		/// <summary>
		/// ボタンがフォーカスを失ったら発生するイベントハンドラ
		/// </summary>
		private void button_LostFocus(object sender , System.EventArgs e)
		{
			try
			{
                // Conitious ticks only click while focused, so losing focus stops and resets the
                // timer.
                if( m_ButtonType == ButtonType.Conitious)
                {
                    StopTimer();
                }

                // Clearing the block lets the first key press after refocusing act normally.
                m_OnClickBlock = false;

				this.Invalidate();

			}
			catch (Exception ex)
			{	//	表示エラー
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// タイマーを停止します。
		/// </summary>
		private void StopTimer()
		{
			// Resetting the counter makes the next Conitious press wait through its silent ticks
			// again.
			timer.Enabled = false;
			m_TimerCounter = 0;
		}

		/// <summary>
		/// ボタンが押されたときに発生するイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_KeyDown(object sender , System.Windows.Forms.KeyEventArgs e)
		{	
			try
			{
				// Any key down while the block is set only clears it; so right after a mouse-up or
				// double-click, the next key press, Enter included, does not lead to a click.
				if( m_OnClickBlock )
				{
					m_OnClickBlock = false;
				}
				else if( e.KeyCode == System.Windows.Forms.Keys.Return)
				{
					// Marks an accepted Enter so KeyUp knows to click; the pressed look is drawn
					// only if the button has focus.
					m_KeyDownFlag = true;
					if( this.Focused )
					{
						ReDraw(true);
					}
				}
			}
			catch (Exception ex)
			{	//	表示エラー
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// ボタンが離されたときに発生するイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_KeyUp(object sender , System.Windows.Forms.KeyEventArgs e)
		{	
            try
            {
                // The click fires on release, and on the release of any key once an accepted Enter
                // was seen, provided focus is still here.
                if (this.Focused && m_KeyDownFlag)
                {
                    ReDraw(false);
                    this.OnClick(e);
                    // Clears any pending block, so the next real Enter press starts normally.
                    m_OnClickBlock = false;
                }
                // Cleared on every key release, so one Enter press yields at most one click.
                m_KeyDownFlag = false;
            }
			catch (Exception ex)
			{	//	表示エラー
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// サイズ変更が発生するたびに発生するイベントハンドラ
		/// </summary>
		private void button_Resize(object sender , System.EventArgs e)
		{
		}

		/// <summary>
		/// ボタンのダブルクリック時に発生するイベントハンドラ
		/// </summary>
		private void button_DoubleClick(object sender , System.EventArgs e)
		{
			try
			{
				// A double-click raises one more OnClick, then sets the block so the next key
				// press is swallowed.
				OnClick(e);
				m_OnClickBlock = true;
			}
			catch (Exception ex)
			{	//	表示エラー
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// ボタンが押されている間はクリックイベントを数回やって、
		/// 何もなかったように終了することがある。（結局イベントがキャンセルされている）
		/// これを回避するためタイマーを利用し一定時間間隔を置く
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void timer_Tick(object sender, EventArgs e)
		{
			// Counter goes 0 to 4 over the first four ticks without clicking; from the fifth tick
			// on, every tick clicks while focus stays.
			if (ButtonType == ButtonType.Conitious && this.Focused)
			{
				if( m_TimerCounter > 3)
				{
					OnClick(e);
				}
				else
				{
					m_TimerCounter++;
				}
			}
            else if (ButtonType == ButtonType.Long && ClickLong != null)
            {
                timer.Enabled = false;
                ClickLong.Invoke(sender, e);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
		{
			try
			{
                // Focus() is tried first; if another control keeps focus the press is ignored
                // entirely, and a pending DoClick block skips exactly one press.
                if (this.FocusMode == true)
                {
                    this.Focus();

                    if (this.Focused)
                    {
                        if (!m_ButtonPushBlock)
                        {
                            this.SetPushed();
                            base.OnMouseDown(e);
                        }
                        m_ButtonPushBlock = false;
                    }
                }
                else
                {
                    // Without FocusMode the press is applied whether or not the button has focus,
                    // and the DoClick block is not consulted or cleared.
                    this.SetPushed();
                    base.OnMouseDown(e);
                }
            }
			catch (Exception ex)
			{	//	表示エラー
				ExceptionMessage.Show(ex);
			}
		}


        /// <summary>
        /// Pushedのフラグを設定する。
        /// </summary>
        private void SetPushed()
        {
            // Every type sets Pushed except PushType, which flips it; e.g. a pushed PushType
            // becomes unpushed on the next press.
            switch (m_ButtonType)
            {
                case ButtonType.Normal:
                    m_Pushed = true;
                    break;
                case ButtonType.PushType:
                    if (m_Pushed == false)
                    {
                        m_Pushed = true;
                    }
                    else
                    {
                        m_Pushed = false;
                    }
                    break;
                case ButtonType.MainMenu:
                    m_Pushed = true;
                    break;
                case ButtonType.Conitious:
                    m_Pushed = true;
                    // The counter was reset by the last StopTimer, so repetition begins again
                    // after the silent ticks.
                    timer.Enabled = true;
                    break;
                case ButtonType.TabTypeV:
                case ButtonType.TabTypeH:
                    m_Pushed = true;
                    break;
                case ButtonType.Toggle:
                    m_Pushed = true;
                    break;
                case ButtonType.Long:
                    m_Pushed = true;
                    // The interval is set here every time, since the same timer also serves
                    // Conitious.
                    timer.Interval = 1000;
                    timer.Enabled = true;
                    break;
            }

            // Invalidate queues a repaint, so the pressed background shows on the next paint.
            Invalidate();
        }

		protected override void OnMouseUp(MouseEventArgs e)
		{
			try
			{
				// Only these types spring back on release; PushType, tab types and Toggle stay
				// pushed until code clears them.
				switch( m_ButtonType )
				{
					case ButtonType.Normal:
					case ButtonType.MainMenu:
                        m_Pushed = false;
						this.Invalidate();
						break;
					case ButtonType.Conitious:
					case ButtonType.Long:
                        m_Pushed = false;
						this.Invalidate();
						this.StopTimer();
						break;
				}

                // Set on every mouse-up, so the next KeyDown is swallowed and a keyboard click
                // right after a mouse click does not fire.
                m_OnClickBlock = true;
                base.OnMouseUp(e);
			}
			catch (Exception ex)
			{	//	表示エラー
				ExceptionMessage.Show(ex);
			}
		}

		protected override void OnClick(EventArgs e)
		{
			try
			{
				// Handler exceptions from every click path, whether mouse, keyboard, double-click,
				// DoClick or timer, are shown instead of propagating.
				base.OnClick(e);
			}
			catch (Exception ex)
			{	//	表示エラー
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// ボタンを描画する。
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
		}
		#endregion
	}
}
