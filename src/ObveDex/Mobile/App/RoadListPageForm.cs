/*
 * Stores the shared RoadListData, applies the designer layout, then creates a RoadListInitialForm
 * on that data only if none exists yet, adds it as a page and moves to page 0. A wait cursor
 * covers the setup and is reset either way. Exceptions are shown as a message instead of escaping
 * the constructor.
 */
using System ;
using System.Drawing ;
using System.ComponentModel ;
using System.Windows.Forms ;

using ObveDex.Mobile.UIParts ;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// RoadListPageForm の概要の説明です。
	/// </summary>
	internal sealed class RoadListPageForm : ObveDex.Mobile.UIParts.BaseFormPageManage
	{
		private System.ComponentModel.IContainer components = null;

		private RoadListData m_Data;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoadListPageForm));
			this.SuspendLayout();
			// 
			// panel_Top
			// 
			resources.ApplyResources(this.panel_Top, "panel_Top");
			// 
			// panel_Bottom
			// 
			resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
			// 
			// RoadListPageForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.Name = "RoadListPageForm";
			this.ResumeLayout(false);

		}

		public RoadListPageForm( RoadListData data )
		{
			try {
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor ;

				m_Data = data;

				InitializeComponent();
		
				Init();
			}
			catch( Exception exp ) {
				System.Windows.Forms.Cursor.Current = Cursors.Default ;
				ExceptionMessage.Show( exp );
			}
			finally {
				System.Windows.Forms.Cursor.Current = Cursors.Default ;
			}

		}

		private void Init()
		{
			if( m_Data.RoadListInitialForm == null ) {
				m_Data.RoadListInitialForm = new RoadListInitialForm( m_Data );
				this.Add( m_Data.RoadListInitialForm );
			}

			MoveToTheStartPage( 0 );
		}
	}
}
