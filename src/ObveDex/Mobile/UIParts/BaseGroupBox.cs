/*
 * Paints a framed box with a title into an off-screen bitmap and then copies that bitmap to the
 * control in one DrawImage call. Each Paint first calls InitBitmap, which keeps the bitmap between
 * paints, replaces it only when the client size changes, and clears it to BackColor. Draw_Frame
 * then draws a one-pixel black border whose top edge sits halfway down the title height.
 * DrawString runs last: it fills the title area with BackColor, which hides that stretch of
 * border, and draws the text over it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace ObveDex.Mobile.UIParts
{
	public class BaseGroupBox : System.Windows.Forms.UserControl
	{
		private System.Drawing.Bitmap m_BitmapBuffer;
		private System.ComponentModel.IContainer components;

		private Size m_ClientSize = new Size( 0, 0 );

		public BaseGroupBox()
		{
			InitializeComponent();

			this.Text		  = "GroupBoxTitle";
			this.TabStop		  = false;		//タブストップ禁止
		}


		public string Title//タイトル
		{
			get{ return this.Text; }
			set{ this.Text = value;}
		}

		/// <summary>タイトルを複数行で表示するか。</summary>
		public bool Multiline { get; set; }

		/// <summary>背景色。</summary>
		[DefaultValue( typeof( Color ), "Control" )]
		public new Color BackColor
		{
			get{ return base.BackColor; }
			set{ base.BackColor = value;}
		}

		/// <summary>
		/// Takes the new parent's BackColor so the box blends into its container; nothing happens
		/// when the control is removed from a parent.
		/// </summary>
		private void groupBox_ParentChanged(object sender, System.EventArgs e)
		{
			if( null != this.Parent )
			{
				BackColor = this.Parent.BackColor;
			}
		}


		//描画
		private void groupBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics grp = null;
			//ビットマップの設定
			InitBitmap( ref grp );
			Draw_Frame(grp);
			DrawString(grp);
			if( null != m_BitmapBuffer )
			{
				e.Graphics.DrawImage( m_BitmapBuffer, 0, 0 );
			}
			// grp is always set by InitBitmap, which holds the Graphics on the cached bitmap; the
			// bitmap itself stays alive for the next paint.
			grp.Dispose();
		}

		/// <summary>ビットマップの設定</summary>
		private void InitBitmap( ref Graphics grp )
		{
			// Example: the control is resized from 150x100 to 200x100, so m_ClientSize no longer
			// matches, and the old bitmap is disposed and a 200x100 one replaces it.
			if( null == m_BitmapBuffer )
			{
				m_BitmapBuffer = new Bitmap( this.ClientSize.Width, this.ClientSize.Height );
				m_ClientSize = this.ClientSize;
			}
			else if( m_ClientSize != this.ClientSize )
			{
				m_BitmapBuffer.Dispose();
				m_BitmapBuffer = new Bitmap( this.ClientSize.Width, this.ClientSize.Height );
				m_ClientSize = this.ClientSize;
			}

			grp = Graphics.FromImage( m_BitmapBuffer );
			grp.Clear( this.BackColor );

			Brush brs = new SolidBrush( this.BackColor );
			grp.FillRectangle( brs, this.ClientRectangle );
			brs.Dispose();
		}

		//グループボックスの描画
		private void Draw_Frame( Graphics grp )
		{
			// Example with a 150x100 client and a title 18 pixels high: X=1, Width=147, Y=18/2-1=8
			// and Height=100-8-1=91, so the border runs from (1,8) to (148,99) inside the client
			// area.
			Rectangle rectangle = this.ClientRectangle;
			rectangle.X = 1;
			rectangle.Width  = rectangle.Width - ( 3 );

			if( this.Text == string.Empty )
			{
				// With no title the top line is fixed 5 pixels down.
				rectangle.Y		= 5;
			}
			else
			{
				Rectangle string_rectangle;
				string_rectangle = new Rectangle();
				//文字の矩形（文字上も明確にしたかったのでＹ座標も取る）
				string_rectangle =  GetStringRect( grp );
				//グループボックスのＹ
				rectangle.Y			= string_rectangle.Height / 2 - 1;
			}
			//グループボックスの高さ
			rectangle.Height	= rectangle.Height - rectangle.Y - ( 1 );
			int Thick = 1;//線の太さ
			Pen pen = new Pen( Color.Black, Thick );
			grp.DrawRectangle( pen, rectangle );
			pen.Dispose();
		}

		//タイトルの描画
		private void DrawString(Graphics grp)
		{

			Rectangle	string_rectangle;
			string_rectangle = new Rectangle();

			RectangleF	string_rectangle_f;
			string_rectangle_f = new RectangleF();
			//文字色
			Brush brush_bg_c = new SolidBrush( this.BackColor );
			Brush brush_c = new SolidBrush( this.ForeColor );

			//文字の矩形
			string_rectangle =  GetStringRect( grp );
			// The measured size is kept, but the title is moved 10 pixels in from the left and
			// onto the top edge, where it covers the border line.
			string_rectangle.X = 10;
			string_rectangle.Y = 0;

			// The float copy gives DrawString a layout box, so multiline text wraps inside the
			// measured area.
			string_rectangle_f.X = string_rectangle.X;
			string_rectangle_f.Y = string_rectangle.Y;
			string_rectangle_f.Width = string_rectangle.Width;
			string_rectangle_f.Height = string_rectangle.Height;

			//タイトル部分の背景色
			grp.FillRectangle( brush_bg_c, string_rectangle );
			//タイトル描画
			grp.DrawString( this.Text, this.Font, brush_c, string_rectangle_f );

			brush_bg_c.Dispose();
			brush_c.Dispose();
		}

		//文字の矩形
		private Rectangle GetStringRect(Graphics grp )
		{
			Rectangle string_rectangle;
			string_rectangle = new Rectangle();
			//文字の大きさ
			Size string_size = ( Multiline ? grp.MeasureString( Text, Font, Width - 20 ) : grp.MeasureString( Text, Font ) ).ToSize();
			//座標＋大きさ
			string_rectangle.X = 0;
			string_rectangle.Y = 0;
			string_rectangle.Width = string_size.Width + 1;
			string_rectangle.Height = string_size.Height;
			return string_rectangle;
		}

		#region " Component Designer 生成コード "
		/// <summary>
		/// The font is cleared only on an explicit dispose on the owning thread; the designer
		/// container is disposed after that, and then the base class.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing && !InvokeRequired )
			{
				Font = null;
			}


			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region " Designer Support Routines "
		/// <summary>
		/// Default size is 150x100 with an 11-point Tahoma font, and the handlers registered here
		/// drive all the drawing.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// BaseGroupBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Font = new System.Drawing.Font( "Tahoma", 11.0F, System.Drawing.FontStyle.Regular );
			this.Name = "BaseGroupBox";
			this.Size = new System.Drawing.Size(150, 100);
			this.ParentChanged += new System.EventHandler(this.groupBox_ParentChanged);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBox_Paint);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
