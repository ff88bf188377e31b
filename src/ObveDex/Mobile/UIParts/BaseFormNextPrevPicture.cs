/*
 * Adds a read-only text box and a white, framed picture box to the inherited bottom panel, and
 * gives all four navigation buttons the Normal button type. Each paint of the picture box goes
 * through Event_PictureBoxMes_OnPaintEvent, which builds one DrawDraw on first use. It then passes
 * that DrawDraw to the virtual OnPaintDraw, where derived pages do their drawing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;


namespace ObveDex.Mobile.UIParts
{
	
	public class BaseFormNextPrevPicture : BaseFormNextPrev
	{
		#region ユーザー宣言

		/// <summary>
		/// Set to null and created on the first paint of pictureBox_Mes; later paints reuse the
		/// same instance.
		/// </summary>
		private DrawDraw m_Draw = null; 

		#endregion

		#region コントロール

		protected internal BasePictureBox	pictureBox_Mes;
		protected internal System.Windows.Forms.TextBox		textBox_Mes;

		#endregion

		#region デザイナー宣言
		private System.ComponentModel.IContainer components;

		#endregion

		#region Framwork
		private void pictureBox_Mes_OnPaintEvent(System.Drawing.Graphics grp, System.Windows.Forms.PaintEventArgs e)
		{
			Event_PictureBoxMes_OnPaintEvent( grp, e);
		}
		#endregion

		#region Dispose
		protected override void Dispose( bool disposing ){

			if( disposing ){
				if (components != null){
					components.Dispose();
				}
			}
			
			base.Dispose( disposing );

		}
		#endregion

		#region コンポーネント デザイナで生成されたコード
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseFormNextPrevPicture));
			this.pictureBox_Mes = new BasePictureBox();
			this.textBox_Mes = new System.Windows.Forms.TextBox();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_First
			// 
			this.button_First.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
			// 
			// button_Second
			// 
			this.button_Second.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
			// 
			// button_Third
			// 
			this.button_Third.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
			// 
			// button_Fourth
			// 
			this.button_Fourth.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
			// 
			// panel_Bottom
			// 
			this.panel_Bottom.Controls.Add(this.textBox_Mes);
			this.panel_Bottom.Controls.Add(this.pictureBox_Mes);
			// 
			// pictureBox_Mes	
			// 
			this.pictureBox_Mes.BackColor = System.Drawing.Color.White;
			this.pictureBox_Mes.DrawFrame = true;
			resources.ApplyResources(this.pictureBox_Mes, "pictureBox_Mes");
			this.pictureBox_Mes.Name = "pictureBox_Mes";
			this.pictureBox_Mes.TabStop = false;
			this.pictureBox_Mes.OnPaintEvent += new ObveDex.Mobile.UIParts.BasePictureBox.MyEventHandler(this.pictureBox_Mes_OnPaintEvent);
			// 
			// textBox_Mes	
			// 
			this.textBox_Mes.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
			this.textBox_Mes.Name = "textBox_Mes";
			this.textBox_Mes.ReadOnly = true;
			this.textBox_Mes.TabStop = false;
			// 
			// BaseFormNextPrevPicture	
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Name = "BaseFormNextPrevPicture";
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Bottom.PerformLayout();
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Constructor
		//-----------------------------------------------------------------------------
		// コンストラクタ
		//-----------------------------------------------------------------------------
		public BaseFormNextPrevPicture()
		{

			// If InitializeComponent fails, the error is shown and construction still completes.
			try{
				InitializeComponent();
			}
			catch(Exception ex){
				ExceptionMessage.Show( ex);
			}


		}
		#endregion

		#region InitializeForm 表示する内容を定義

		/// <summary>
		/// Empty by default; derived pages override it to draw into pictureBox_Mes each time the
		/// box repaints.
		/// </summary>
		virtual protected void OnPaintDraw(DrawDraw draw){}

		private void Event_PictureBoxMes_OnPaintEvent(System.Drawing.Graphics grp, System.Windows.Forms.PaintEventArgs e)
		{
			try
			{

				// Built from the first paint's Graphics together with the picture box.
				if( m_Draw == null) m_Draw = new DrawDraw(grp, this.pictureBox_Mes);

				if( m_Draw != null){
					// 描画
					OnPaintDraw(m_Draw);
				}
			}
			catch(Exception ex)
			{	
				// Paint errors are shown here instead of propagating out of the paint event.
				ExceptionMessage.Show( ex);
			}

		}
		#endregion


	}
}
