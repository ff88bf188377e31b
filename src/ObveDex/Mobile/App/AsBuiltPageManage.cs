/*
 * Shows the as-built work as a page sequence that holds one way form. The constructor stores the
 * AsBuiltData, builds the designer layout, then calls Init, which creates the way form around that
 * same data, adds it to the page list and moves to page 0. The wait cursor shows during
 * construction and is restored even if construction fails.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// MOgk
	/// </summary>
	internal sealed class AsBuiltPageManage : BaseFormPageManage
	{
		#region ïŋ―Cïŋ―xïŋ―ïŋ―ïŋ―gïŋ―oïŋ―^
		/// <summary>
		/// ïŋ―pïŋ―Čïŋ―ïŋ―ïŋ―ïŋ―\ïŋ―[ïŋ―Xïŋ―ïŋ―ïŋ―ïŋ―ïŋ―Ėoïŋ―ïŋ―.NET Compact Frameworkïŋ―zïŋ―ïŋ―ïŋ―Ķïŋ―
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsBuiltPageManage));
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
            // AsBuiltPageManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "AsBuiltPageManage";
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// ïŋ―Rïŋ―ïŋ―ïŋ―|ïŋ―[ïŋ―lïŋ―ïŋ―ïŋ―gïŋ―ïŋ―ïŋ―ïŋ―ïŋ―Ýïŋ―ïŋ―ĖNïŋ―ïŋ―ïŋ―[ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―Ü·ïŋ―ïŋ―B
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Disposes the components container only on an explicit dispose, when disposing is true,
		/// and then lets the base class release its own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region ïŋ―Rïŋ―ïŋ―ïŋ―Xïŋ―gïŋ―ïŋ―ïŋ―Nïŋ―^
		/// <summary>
		/// 
		/// </summary>
		/// <param name="data">ïŋ―oïŋ―Camïŋ―ÎÛgïŋ―f[ïŋ―^</param>
		public AsBuiltPageManage( AsBuiltData data )
		{
			// ïŋ―ïŋ―ïŋ―]ïŋ―ïŋ― 
			try
			{
				#region ïŋ―}ïŋ―oïŋ―ïŋ―
				// UïŋR[ïŋ―h
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				// OVïŋ―_ïŋ―Cïŋ―Aïŋ―Oïŋ― ïŋ―äŦ ïŋ―ïŋ―ïŋ―źïŋ―Ö
				this.m_Data = data;

				// m_Data is assigned before this call and before Init because Init passes it to
				// the way form's constructor.
				InitializeComponent();

				this.Init();
				#endregion

			}
			catch( Exception err)
			{
				// UR[hZbgF
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

				// The cursor is reset before the error dialog so the dialog doesn't appear under a
				// wait cursor; the finally block resets it again on every path.
				ExceptionMessage.Show( err );
			}
			finally
			{
				// UR[hZbgF
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}
		#endregion

		#region Initialize Pages x
		/// <summary>
		/// y|ïŋ―EŨïŋ―ïŋ―Ý°ïŋ―oÉj
		/// </summary>
		private void Init()
		{
			// ïŋ―ïŋ―ïŋ― ïŋ―ïŋ―ïŋ―ïŋ―|ïŋ―ĘÃŽõïżï―S?(>_>;)oxSP-Bابïŋ―
			if ( this.m_RoadPointWay == null )
			{
				// The form is created only once, because Init checks the field for null, so
				// calling Init again doesn't add a second copy to the page list.
				this.m_RoadPointWay = new AsBuiltWayForm( this.m_Data );
				
				this.Add( this.m_RoadPointWay );
			}
			
			// Index 0 is the first page added, which here is the way form.
			this.MoveToTheStartPage( 0 );
		}
		#endregion
		
		#region ïŋ―ïŋ―ïŋ―oïŋ―ïŋ―ïŋ―ïŋ―
		private AsBuiltWayForm m_RoadPointWay;
		#endregion

		// ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―oïŋ―ïŋ―ïŋ― 
		private AsBuiltData m_Data;
	}
}
