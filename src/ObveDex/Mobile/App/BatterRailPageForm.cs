/*
 * Hosts the batter rail workflow as a set of pages that share one BatterRailData object. The
 * constructor hides the host's panels and calls Init under a wait cursor. Init creates the
 * initial, measure, coordinate-measure and stakeout forms, wires the coordinate form's callbacks
 * to the data object and stores two of the forms back in it. It then adds the forms as pages, sets
 * the phase to Setup_Initial and shows page 0.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// BatterRailPageForm の概要の説明です。
	/// </summary>
	internal sealed class BatterRailPageForm : BaseFormPageManage
	{
		private System.ComponentModel.IContainer components;

		#region Private Members.

		/// <summary>
		/// Every child form is built from this one object, so the forms share its state.
		/// </summary>
		private BatterRailData m_Data;

		private BatterRailInitialForm m_InitialForm;
		private BatterRailMeasureForm m_MeasureForm;
		private CoordMeasureForm m_CoordMeasureForm;
		private BatterRailStakeoutMeasureForm m_StakeoutMeasureForm;

		#endregion

		#region Constructor,Destructor.

		public BatterRailPageForm( BatterRailData data )
		{
			try
			{
				m_Data = data;

				//
				// Windows フォーム デザイナ サポートに必要です。
				//
				this.InitializeComponent();

				this.PanelTop = false;
				this.PanelButton = false;
				this.PanelBottom = false;

				// The finally block resets the cursor whether or not Init throws.
				Cursor.Current = Cursors.WaitCursor;

				Init();
			}
			catch ( Exception ex )
			{
				Cursor.Current = Cursors.Default;
				ExceptionMessage.Show( ex );
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		#endregion

		#region Protected Functions.

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Designer generated code

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。コードの内容を・
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatterRailPageForm));
			this.SuspendLayout();
			// 
			// BatterRailPageForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.Name = "BatterRailPageForm";
			this.ResumeLayout(false);

		}
		#endregion

		#region Private Functions.

		private void Init()
		{
			// The null checks mean a repeated Init reuses the existing forms instead of creating
			// new ones.
			if ( m_InitialForm == null )
			{
				m_InitialForm = new BatterRailInitialForm( m_Data );
			}

			if ( m_MeasureForm == null )
			{
				m_MeasureForm = new BatterRailMeasureForm( m_Data );
			}

			if ( m_CoordMeasureForm == null )
			{
				m_CoordMeasureForm = new CoordMeasureForm( m_Data.DataCenter, m_Data.TSRawData );
				// The coordinate form reports back through these delegates, which point at methods
				// on the shared data object.
				m_CoordMeasureForm.CheckStationSetupDone += new CoordMeasureForm.CheckStationSetupDoneDelegate( m_Data.CheckStationSetupDone );
				m_CoordMeasureForm.CheckTSRawData += new CoordMeasureForm.CheckTSRawDataDelegate( m_Data.CheckTSRawData );
				m_CoordMeasureForm.Text = this.Text;

				m_Data.CoordMeasureForm_Instance = m_CoordMeasureForm;
			}

			if ( m_StakeoutMeasureForm == null )
			{
				// This takes m_MeasureForm, so the measure form must be created before this step.
				m_StakeoutMeasureForm = new BatterRailStakeoutMeasureForm( m_MeasureForm, m_Data );
				m_StakeoutMeasureForm.Station = m_Data.DataCenter.CurrentStation;
				m_Data.StakeoutMeasureForm_Instance = m_StakeoutMeasureForm;
			}

			// The pages are added in this order, and MoveToThePage(0) below opens the first one,
			// the initial form.
			this.Add( m_InitialForm );
			this.Add( m_MeasureForm );
			this.Add( m_CoordMeasureForm );
			this.Add( m_StakeoutMeasureForm );

			m_Data.BatterRailPhase = BatterRailPhase.Setup_Initial;
			this.MoveToThePage( 0 );
		}
		#endregion
	}
}
