/*
 * Shows the as-built result for the current measurement, both as a CAD plot and as a two-column
 * list. On each activation the page recomputes from the total-station raw data in the shared
 * AsBuiltData, redraws the as-built layer, rebuilds the list and sets the Record button. The
 * Survey and Stakeout buttons save the target height and then move to child pages. Each child page
 * is created on first use and reused after that. The Record button opens a memo page, and its
 * Recorded event disables Record until the next measurement. Every close path deletes the as-built
 * CAD layers before it hands off to the base class.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// ïŋ―hATTpYïŋ―ïŋ―
	/// </summary>
	internal sealed class AsBuiltResultsForm : BaseFormNextPrev
	{
		#region ïŋ―}ïŋ―oïŋ―ïŋ―
		#region ïŋ―Cïŋ―xïŋ―ïŋ―ïŋ―gïŋ―oïŋ―^
		/// <summary>
		/// ïŋ―pïŋ―Čïŋ―ïŋ―ïŋ―ïŋ―\ïŋ―[ïŋ―Xïŋ―ïŋ―ïŋ―ïŋ―ïŋ―Ėoïŋ―ïŋ―.NET Compact Frameworkïŋ―zïŋ―ïŋ―ïŋ―Ķïŋ―
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsBuiltResultsForm));
            this.components = new System.ComponentModel.Container();
            this.listView = new ObveDex.Mobile.App.BaseListView(this.components);
            this.roadCadControl = new ObveDex.Mobile.App.RoadCadControl();
            this.label_HT = new System.Windows.Forms.Label();
            this.comboBox_HT = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.cadButtonControl = new ObveDex.Mobile.App.CadButtonControl();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            this.button_First.Click += new System.EventHandler(this.button_Record_Click);
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            this.button_Second.Click += new System.EventHandler(this.button_Survey_Click);
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            this.button_Third.Click += new System.EventHandler(this.button_Stakeout_Click);
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.listView);
            this.panel_Top.Controls.Add(this.comboBox_HT);
            this.panel_Top.Controls.Add(this.label_HT);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.cadButtonControl);
            this.panel_Bottom.Controls.Add(this.roadCadControl);
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // panel_Button
            // 
            resources.ApplyResources(this.panel_Button, "panel_Button");
            // 
            // listView
            // 
            resources.ApplyResources(this.listView, "listView");
            this.listView.Name = "listView";
            // 
            // roadCadControl
            // 
            this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.roadCadControl.DataCenter = null;
            this.roadCadControl.DistanceUnit = ObveDex.Mobile.Common.DistanceUnit.Meter;
            resources.ApplyResources(this.roadCadControl, "roadCadControl");
            this.roadCadControl.Name = "roadCadControl";
            this.roadCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Pan;
            this.roadCadControl.ShowAzimuth = true;
            // 
            // label_HT
            // 
            resources.ApplyResources(this.label_HT, "label_HT");
            this.label_HT.Name = "label_HT";
            // 
            // comboBox_HT
            // 
            this.comboBox_HT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_HT.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_HT, "comboBox_HT");
            this.comboBox_HT.Max = 99.99D;
            this.comboBox_HT.Min = -9.99D;
            this.comboBox_HT.Name = "comboBox_HT";
            this.comboBox_HT.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.TargetHeight;
            // 
            // cadButtonControl
            // 
            this.cadButtonControl.ButtonType = ObveDex.Mobile.App.CadButtonControl.CadButtonType.TinyCadButton;
            this.cadButtonControl.CadControl = this.roadCadControl;
            resources.ApplyResources(this.cadButtonControl, "cadButtonControl");
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Pan;
            // 
            // AsBuiltResultsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Finish;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "surv_asbuilt_result";
            this.MenuItemEndVisible = true;
            this.Name = "AsBuiltResultsForm";
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.None;
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		
		#region ïŋ―{ïŋ―^ïŋ―ïŋ―ïŋ―ïŋ―ĖCïŋ―ïŋ―ïŋ―Xïŋ―^ïŋ―ïŋ―ïŋ―Xïŋ―ïŋ―`
		/// <summary>
		/// The designer wires the click to button_First, but UpdateRecordButton and OnActivated
		/// enable and disable it through button_Record. This alias must be set right after
		/// InitializeComponent, before any activation.
		/// </summary>
		private void SetButtonInstance()
		{
			this.button_Record = this.button_First;
		}
		#endregion

		#region ïŋ―{ïŋ―^ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―Cïŋ―xïŋ―ïŋ―ïŋ―gA
		/// <summary>
		/// These wrappers forward the designer's event hookups to the Event_ handlers, where the
		/// try/catch handling lives.
		/// </summary>
		private void form_ButtonCancel_Click(object sender, System.EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}
		private void button_Survey_Click(object sender, System.EventArgs e)
		{
			this.Event_ButtonSurvey_Click(sender, e);
		}
		private void button_Stakeout_Click(object sender, System.EventArgs e)
		{
			this.Event_ButtonStakeout_Click(sender, e);
		}
		private void button_Record_Click(object sender, System.EventArgs e)
		{
			this.Event_ButtonRecord_Click(sender, e);
		}
		#endregion

		/// <summary>
		/// ïŋ―Rïŋ―ïŋ―ïŋ―|ïŋ―[ïŋ―lïŋ―ïŋ―ïŋ―gïŋ―ïŋ―ïŋ―ïŋ―ïŋ―Ýïŋ―ïŋ―ĖNïŋ―ïŋ―ïŋ―[ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―Ü·ïŋ―ïŋ―B
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Disposes the designer's component container, which owns listView and comboBox_HT, and
		/// then disposes the base.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region ïŋ―ïŋ―ïŋ―oïŋ―[ïŋ―ïŋ―ïŋ―Ïïŋ―
		private BaseListView listView;
		private RoadCadControl roadCadControl;
		private ComboBoxDistance comboBox_HT;
		private System.Windows.Forms.Label label_HT;
		private CadButtonControl cadButtonControl;
		private BaseButton button_Record;
		/// <summary>
		/// The same AsBuiltData instance is passed to the measure, stakeout and memo pages, so
		/// results computed there are seen here on the next activation.
		/// </summary>
		private AsBuiltData m_Data;
		private CadDraw m_CadDraw;
		/// <summary>
		/// Set to true when the memo page raises Recorded. Page load, Survey and Stakeout clear it
		/// again. While it is true, UpdateRecordButton keeps Record disabled so the same result
		/// isn't recorded twice.
		/// </summary>
		private bool m_Record;
		/// <summary>
		/// The child pages are created lazily and kept for reuse, so each one is added to the page
		/// list only once.
		/// </summary>
		private AsBuiltMeasureForm m_Msr;
		private AsBuiltStakeoutForm m_Stakeout;
		private AsBuiltMemoRecordForm m_LogMemoInputForm;
		/// <summary>
		/// While this is true, the next activation clears the raw data and disables Record. Only
		/// the first activation after construction sees it true. Cancel sets it to false before
		/// closing.
		/// </summary>
		private bool m_RoadDrawFlag = true;
		#endregion
		
		#region ïŋ―Rïŋ―ïŋ―ïŋ―Xïŋ―gïŋ―ïŋ―ïŋ―Nïŋ―^
		/// <summary>
		/// ïŋ―pïŋ―Čïŋ―ïŋ―ïŋ―ïŋ―\ïŋ―[ïŋ―Xïŋ―gp Ä ïŋ―sWïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―  
		/// </summary>
		/// <param name="data"></param>
		public AsBuiltResultsForm( AsBuiltData data )
		{
			// Errors are shown rather than rethrown, so a failure here leaves a partly built form,
			// for example with no CadDraw.
			try
			{
				this.m_Data = data;
				InitializeComponent();
				SetButtonInstance();

				// CadDraw draws onto roadCadControl, so it can only be built after
				// InitializeComponent has created that control. Every drawing in this page uses
				// yellow.
				this.m_CadDraw = new CadDraw( this.roadCadControl );
				this.m_CadDraw.LayerColorNumber = CadDraw.CadDrawColor.Yellow ;

				// ïŋ―ïŋ―ïŋ―Ęïŋ―ïŋ―oïŋ―Éjïŋ―Cïŋ―eïŋ―Bïŋ―Cïŋ―Yïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ęïŋ―Čïŋ―ïŋ―æŦSïŋ―[ïŋ―Xïŋ―oïŋ―Cïŋ―ïŋ―ïŋ―_ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―oïŋ―bïŋ―Nïŋ―ïŋ―ïŋ―ïŋ―.
				this.m_Data.AsBuildView = new CalcAsBuildView( this.m_Data.DataCenter );

				// ïŋ―ïŋ―ïŋ―Óïŋ―ïŋ―oïŋ―Öïŋ―ïŋ―ïŋ―ïŋ―ÉOïŋ―oïŋ―Xïŋ―vïŋ―ïŋ―ïŋ―Pïŋ―[ïŋ―Vïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―.
				this.InitListView();
				m_RoadDrawFlag = true;

				// Loads the height combo's stored values with 0.0 as the argument. OnActivated may
				// later overwrite the shown value with the raw data's target height.
				this.comboBox_HT.ReadStack_Height( (Distance)0.0 );
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}
		#endregion

		#region ListViewïŋ―ïŋ―ïŋ―ïŋ―
		private void InitListView()
		{
			// Column widths are 95 for the item names and 120 for the values.
			this.listView.AddColumns( Properties.Resources.ListView_Column_Column, 95 );
            this.listView.AddColumns(Properties.Resources.ListView_Column_Results, 120);
		}
		#endregion

		#region ïŋ―Iïŋ―ïŋ―ŨČïŋ―ïŋ―ïŋ―ïŋ―ïŋ―Cïŋ―xïŋ―ïŋ―ïŋ―g
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				// Only a yes to the end prompt closes the pages. CloseAll(true) first deletes the
				// CAD layers and ends the memo log.
				if ( SurveyAsBuilt.AskEndModule() )
				{   // ïŋ―Iïŋ―ïŋ―ïŋ―mïŋ―F"ïŋ―Í"
					CloseAll( true ); // ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―Ėïŋ―Ęïŋ―\ïŋ―ïŋ―ïŋ―ÅÍÅK(ïŋ―pïŋ―Ėïŋ―Ęïŋ―ïŋ―vhïŋ―ïŋ―ïŋ―bïŋ―vïŋ―ïŋ―ïŋ―ïŋ―)
				}
			}
			catch( Exception err )
			{
				ExceptionMessage.Show( err );
			}
		}
		#endregion

		#region ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―Cïŋ―xïŋ―ïŋ―ïŋ―g
		protected override void OnPageLoad()
		{
			try
			{
				// Clearing m_Record on each load lets Record become available again for a new
				// measurement.
				base.OnPageLoad();
				
				// ïŋ―oïŋ―Éjïŋ―bïŋ―ïŋ―ïŋ―ïŋ―ïŋ―oïŋ―ïŋ―ïŋ―æŦïŋ―[ïŋ―oïŋ―ïŋ―ïŋ―ïŋ―9ïŋ―Ïïŋ―ïŋ―ïŋ―ïŋ―ęïŋ―,ïŋ―ÄLïŋ―^ïŋ―hATTïŋ―ÉÏXïŋ―ïŋ―ïŋ―ïŋ―.
				this.m_Record = false;
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}
		#endregion

		#region ïŋ―ïŋ―qïŋ― ̉ïŋ―ïŋ―ÉCïŋ―xïŋ―ïŋ―ïŋ―g
		/// <summary>
		/// ïŋ―Aïŋ―Nïŋ―eïŋ―Bïŋ―uïŋ―ïŋ―ïŋ―Cïŋ―xïŋ―ïŋ―ïŋ―gïŋ―ĖXïŋ―oïŋ―[ïŋ―Triïŋ―p[ïŋ―|ïŋ―[ïŋ―ïŋ―ïŋ―Bïŋ―pČïŋ―ïŋ―ïŋ―ïŋ―\ïŋ―[ïŋ―XBC
		/// </summary>
		protected override void OnActivated()
		{
			try
			{
				base.OnActivated();

				// The alignment base (coordinates and center line) is drawn only when HorizontalID
				// is non-zero.
				if( this.m_Data.DataCenter.Horizontal.HorizontalID != 0 )
				{
					DrawCadData( this.m_CadDraw, this.roadCadControl, true );
				}
				
				if( m_RoadDrawFlag == true )
				{
					// This runs only on the first activation: stale raw data is emptied and Record
					// is disabled until a measurement exists.
					m_RoadDrawFlag = false;
					this.m_Data.TSRawData.Empty();/// TSïŋ―Ę
					this.button_Record.Enabled = false;
				}

				/// ïŋ―ïŋ―ïŋ―Wïŋ―vïŋ―Zïŋ―E
				bool as_Exist_Height = false;
				// The results are recomputed before DrawData and AddList so that both use the
				// latest raw data.
				this.m_Data.CalcAsBuilt_Sv( this.m_Data.TSRawData,
											true,
											false,
											ref as_Exist_Height );

				this.DrawData( this.m_CadDraw,true );
				this.AddList();

				/// ïŋ―Åプ=ïŋ―ïŋ―ĮĘiïŋ―ïŋ―ïŋ―ObX?
				if( this.m_Data.DataCenter.CurrentStation.InstrumentCoordinate.Z == Distance.DataEmpty )
				{
					// Without an instrument height (Z empty), a target height has no effect, so
					// its label and combo are hidden.
					label_HT.Visible = false;
					comboBox_HT.Visible = false;
				}
				else
				{
					label_HT.Visible = true;
					comboBox_HT.Visible = true;
					// The combo is changed only when the raw data carries a target height;
					// otherwise it keeps its current value.
					if( this.m_Data.TSRawData.TargetHeight != Distance.DataEmpty ) 
					{
						this.comboBox_HT.Data = this.m_Data.TSRawData.TargetHeight;
					}
				}
				// This runs last because it depends on the raw data and on RoadMeasure after the
				// recalculation.
				UpdateRecordButton();
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}
		
		/// <summary>
		/// Draws the alignment with the coordinate layer and the IP points hidden and the MID
		/// points shown, and removes the station marker. It then recreates an empty as-built layer.
		/// When result is true it also clears the list, which AddList fills again later in the same
		/// activation.
		/// </summary>
		public void DrawCadData(
			CadDraw cadDraw,
			RoadCadControl rcdCtrl,
			bool result
			)
		{
			// ïŋ―ïŋ―ÉĘoÉik} iu(¨bvAïŋ―î{xCAttout-attoWP) xՄk} 
			rcdCtrl.DrawCoordinate( this.m_Data.DataCenter );
			
			// ïŋ―ïŋ―WCïŋ―[ïŋ―̔ïŋ―ïŋ―ïŋ―ďŽ
			rcdCtrl.VisibleCoorinateLayer = false ;
			
			// ïŋ―ïŋ―WMIDïŋ―Ėïŋ―ïŋ―ïŋ―ďŽ
			rcdCtrl.VisibleCoordinateMid = true ; 
			
			// ïŋ―ïŋ―WIPïŋ―Ėïŋ―ïŋ―ïŋ―ďŽ
			rcdCtrl.VisibleCoordinateIP = false ;
			
			// ïŋ―zsïŋ―öQÜ ̈ïŋ―
			rcdCtrl.DrawCenterLine( this.m_Data.DataCenter );
			
			// ïŋ―ïŋ―|ïŋ―bïŋ―gïŋ―ïŋ―ïŋ―l (¨bvïŋ―Ėïŋ―ïŋ―ïŋ―ïŋ―TIP)
			rcdCtrl.UnDrawStation();

			// Cadïŋ―Ėoïŋ―Éjïŋ―oïŋ―_ïŋ―ïŋ―ïŋ―í·.i xÍïŋ―SOïŋ―ïŋ―ïŋ―j
			cadDraw.DeleteLayer( SurveyAsBuilt.LayerName );
			// Deleting and then recreating the layer leaves it empty, so repeated activations
			// don't stack old drawings.
			cadDraw.CreateLayer( SurveyAsBuilt.LayerName, true );
			
			// ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ― vHďŽïŋ―ČĐïŋ―i xՄ
			if( result == true )
			{
				this.listView.Items.Clear();
			}
		}

		/// <summary>
		/// ïŋ―ïŋ―ïŋ―Wïŋ―vïŋ―æļïŋ―ïŋ―ïŋ―ïŋ―ïŋ―Ü·ïŋ―.i yՄ
		/// </summary>
		public void DrawData( CadDraw cadDraw , bool result )
		{
			// RXg`ïŋ―ČØWïŋ―[ïŋ―̏ïŋ―ïŋ―Zïŋ―bïŋ―g
			cadDraw.DeleteLayer( SurveyAsBuilt.LayerName );
			// DrawData resets the same layer again, so this drawing replaces anything left by
			// DrawCadData.
			cadDraw.CreateLayer( SurveyAsBuilt.LayerName );

			// ïŋ―ïŋ―ŨX`ïŋ―ïŋ―
			cadDraw.DrawIcon( IconType.RoadEndPointAsBuild, this.m_Data.CoordBP );
			// The begin and end point coordinates both use the same end-point icon.
			cadDraw.DrawIcon( IconType.RoadEndPointAsBuild, this.m_Data.CoordEP );
			// The instrument position is wrapped as a SurveyCoordinate and drawn labeled "TS" with
			// a tripod icon.
			SurveyCoordinate tsCoord = new SurveyCoordinate();
			tsCoord.Coordinate = this.m_Data.DataCenter.CurrentStation.InstrumentCoordinate ;
			cadDraw.DrawPoint( "TS", tsCoord );
			cadDraw.DrawIcon( IconType.CoordTripod, tsCoord );

			// ïŋ―`ïŋ―ïŋ―[ïŋ―Íïŋ―ïŋ―ïŋ―
			Coordinate tsBase = this.m_Data.DataCenter.CurrentStation.InstrumentCoordinate;
			// Collects every drawn point for ZoomWindow. It starts with the instrument, so the
			// view always includes the station.
			System.Collections.Generic.List<Coordinate> drawCoordList = new System.Collections.Generic.List<Coordinate>();
			drawCoordList.Add( tsBase );
			
			// With a width set, the plan is drawn as a line from the center point to the offset
			// point. Without one, both icons sit on the center point.
			if( m_Data.RoadPlan != null )
			{
				// ïŋ―Zïŋ―oïŋ―Éjïŋ―\
				if( m_Data.Width != Distance.DataEmpty )
				{
					cadDraw.DrawLine( this.m_Data.CoordCenter.Coordinate, this.m_Data.RoadPlan.OffsetCoord );
					cadDraw.DrawIcon( IconType.PointCenter, this.m_Data.CoordCenter ); // ïŋ―zsïŋ―_
					cadDraw.DrawPoint( Properties.Resources.View_PointPlan, this.m_Data.RoadPlan.OffsetCoord );
					cadDraw.DrawIcon( IconType.RoadPoint, this.m_Data.RoadPlan.OffsetCoord );	// ïŋ―oïŋ―ïŋ―_
					drawCoordList.Add( this.m_Data.CoordCenter.Coordinate );
					drawCoordList.Add( this.m_Data.RoadPlan.OffsetCoord );
				}
				else 
				{
					cadDraw.DrawIcon( IconType.PointCenter, this.m_Data.CoordCenter ); // ïŋ―zsïŋ―_
					cadDraw.DrawIcon( IconType.RoadPoint, this.m_Data.CoordCenter ); // ïŋ―oïŋ―ïŋ―_
					drawCoordList.Add( this.m_Data.CoordCenter.Coordinate );
				}
			}
			
			// ïŋ―l^oïŋ―ïŋ―ïŋ―ïŋ―Äïŋ―Îïŋ―ÉĘ\ïŋ―ïŋ― xՄC
			if( this.m_Data.RoadMeasure == null )
			{
				// With no measured road position, only the station and plan are drawn and zoomed,
				// and the measurement part is skipped.
				if( result == true )
				{
					this.listView.Items.Clear();
				}

				// ïŋ―ïŋ―ïŋ―ïŋ―ŨX`ïŋ―ïŋ―
				// RXg`ïŋ―ČØWïŋ―[ïŋ―Ė \
				cadDraw.ZoomWindow( drawCoordList );
				return;
			}
			
			#region ïŋ―lïŋ―lïŋ―Xïŋ―gïŋ―A|ïŋ―ĘZïŋ―oïŋ―ĘÉĘ\ïŋ―ïŋ―ïŋ―ïŋ― yՄïŋ―ïŋ―ïŋ―Erïŋ―Sïŋ llïŋ―\ Uïŋ―Ã/K

			// ïŋ―ïŋ―ïŋ―Æ|ïŋ―ĘZïŋ―oïŋ―ÌrŨóû_ïŋ―ïŋ―ïŋ―ïŋ―
			SurveyCoordinate crossPoint = new SurveyCoordinate();
			SurveyCoordinate offsetCoord = new SurveyCoordinate();
			// The crossing point stays empty if no drawing position exists or if the intersection
			// status isn't General.
			crossPoint = CalcCrossPoint_Line_Perpendicurars();

			// ïŋ―ĘZïŋ―oïŋ―Ė`ïŋ―ïŋ―
			offsetCoord.Coordinate = m_Data.RoadPlan.OffsetCoord;
			// Draws the line from the center point to the offset point together with the crossing
			// point.
			CogoDrawLine.DrawIntersectLine( m_Data.CoordCenter, offsetCoord, crossPoint, cadDraw );
			
			// ïŋ―ĘZïŋ―Ajïŋ―P
			cadDraw.DrawLine( crossPoint, this.m_Data.CoordMeasure );
			cadDraw.DrawIcon( IconType.HubTopOffsetRight, this.m_Data.CoordMeasure  ); //[OPJ0072]

			// ïŋ―oïŋ―Éjïŋ―_
			cadDraw.DrawIcon( IconType.StationRoad, crossPoint );
			
			// ïŋ―ïŋ―ŨX`ïŋ―ïŋ―
			drawCoordList.Add( this.m_Data.CoordMeasure.Coordinate );
			// The measured point and the center point are added so the zoom covers the measured
			// point as well as the plan.
			drawCoordList.Add( this.m_Data.CoordCenter.Coordinate );

			// RXg`ïŋ―ČØWïŋ―[ïŋ―Ė \
			cadDraw.ZoomWindow( drawCoordList );

			#endregion
		}

		/// <summary>
		/// me(Pïŋ―ïŋ―ïŋ―Ú)ïŋ―Æo z`pg_Gïŋ―vïŋ―Kïŋ―i zïŋ―Uïŋ―oïŋ―_ïŋ―Šïŋ―oïŋ―éē.
		/// </summary>
		/// <returns></returns>
		private SurveyCoordinate CalcCrossPoint_Line_Perpendicurars()
		{
			// Starts empty so that every early exit returns a coordinate flagged as having no
			// value.
			SurveyCoordinate crossCoord = new SurveyCoordinate();
			crossCoord.Empty();

			/// ïŋ―ÓÆĘZïŋ―oÍïŋ―ïŋ―mïŋ―Fbc
			if( this.m_Data.RoadPositionForDraw == null )
			{
				/// ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ĘZïŋ―o
				return crossCoord;
			}

			/// ïŋ―ĘZïŋ―oïŋ―Æoċ[ïŋ―Tïŋ―uïŋ―Ė``ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―Zïŋ―oïŋ―ÉĘïŋ―Ûï―ïŋ―ïŋ― kïŋ―lïŋ―|ïŋ―C"ïŋ―ïŋ―ïŋ―Iïŋ―W" zïŋ―hïŋ―ïŋ― endïŋ―ïŋ― Zïŋ―oïŋ―|ïŋ―Cïŋ―gïŋ―Ԋu/ïŋ― yïŋ―Aïŋ―_ïŋ―ïŋ―ïŋ―Ė`ïŋ―ïŋ―ïŋ―Ìeïŋ―wïŋ―ïŋ―ïŋ―g
			Line2D existLine = new Line2D( this.m_Data.CoordCenter.Coordinate, this.m_Data.RoadPositionForDraw.OffsetCoord );

			Coordinate crossPt = new Coordinate();
			// Only a General status copies the result. Any other status returns the empty
			// coordinate, and DrawData then draws at that coordinate.
			BasicCalc2D.Status status = BasicCalc2D.GetIntersectPT( existLine, this.m_Data.CoordMeasure.Coordinate, ref crossPt );
			if( status == BasicCalc2D.Status.General )
			{
				crossCoord.Coordinate = crossPt;
			}
			return crossCoord;
		}

		/// <summary>
		/// ListViewïŋ―Éoïŋ―Éjïŋ―ïŋ―ïŋ―Ü·ïŋ―ïŋ―B
		/// </summary>
		private void AddList()
		{
			// ïŋ―Jïŋ―ïŋ―ČUõóp
			this.listView.Items.Clear();

			// ïŋ―ïŋ―ïŋ―Ęïŋ―ïŋ―ïŋ―ïŋ―oïŋ―ïŋ―ïŋ―æŦïŋ―[ïŋ―oïŋ―ïŋ―ïŋ―ïŋ―
			this.AddList_FormCtrl( m_Data.AsBuildView );

			// ïŋ―ïŋ―ïŋ―Ýïŋ―ïŋ―Óïŋ―ïŋ―ïŋ―ïŋ―(ïŋ―ïŋ―ÉĘoA)
			this.AddList_RoadPosition( m_Data.RoadMeasure, Properties.Resources.ListView_TitleAsBuild );
			// ïŋ―ïŋ―sïŋ―ĘUïŋ― k $ˆv|kïŋ―r(ïŋ―ïŋ―ÉĘoA)
			this.AddList_RoadPosition( m_Data.RoadPlan, Properties.Resources.ListView_TitleOffset );

			// ïŋ―Rïŋ―ľë•ïŋ―oïŋ―Éjïŋ―`ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―Not2D 
			this.AddList_CoordDiff( Properties.Resources.ListView_TitleCoordDiff, m_Data.AsBuildView.CoordDiff );

			// ïŋ―ïŋ―ïŋ―Wk
			this.AddList_Coord( Properties.Resources.ListView_CoordSurvey, m_Data.CoordMeasure );
			// The offset coordinate exists only when a plan position exists. The measured and
			// center coordinates are always passed, and AddList_Coord skips them if they lack 2D
			// values.
			if( m_Data.RoadPlan != null )
			{
				this.AddList_Coord( Properties.Resources.ListView_CoordOffset, m_Data.RoadPlan.OffsetCoord );
			}
			this.AddList_Coord( Properties.Resources.ListView_CoordCenter, m_Data.CoordCenter );

			// The tangent angle row comes last and only appears when a plan position exists.
			this.AddList_Other( m_Data.RoadPlan );
		}

		/// <summary>
		/// ïŋ―ïŋ―ïŋ―Ęïŋ―ïŋ―ïŋ―ïŋ―oïŋ―ïŋ―ïŋ―æŦïŋ―[ïŋ―oïŋ―öóp
		/// </summary>
		/// <param name="asBuildData"></param>
		private void AddList_FormCtrl( CalcAsBuildView asBuildData )
		{
			Distance distUnit ;
			
			// ïŋ―ïŋ―ïŋ―Ę(ïŋ―ïŋ―ïŋ―f-)
			this.listView.AddList( new object[] { Properties.Resources.ListView_TitleDiff , string.Empty } );
			// The height difference row appears only for 3D data.
			if( this.IsExistZ == true )
			{
				this.listView.AddList( new object[] { Properties.Resources.ListView_DiffHeight , AppResources.ToString( asBuildData.HeightDiff ) } );
			}
			// For River and PaviorRiver structures the sign is flipped. For example, a
			// CLLengthDiff of 0.25 is listed as -0.25.
			distUnit = ( this.IsStructureTypeRiver ? -1 : 1 );
			this.listView.AddList( new object[] { Properties.Resources.ListView_DiffCLLength , AppResources.ToString( distUnit * asBuildData.CLLengthDiff ) } );
			this.listView.AddList( new object[] { Properties.Resources.ListView_DiffXSection , AppResources.ToString( asBuildData.CumulativeDistDiff ) } );
			// A one-cell empty row separates this block from the next.
			this.listView.AddList( new object[] { string.Empty } );
		}

		/// <summary>
		/// YŸvïŋ―Tïŋ―Cïŋ―ïŋ―ïŋ― ïŋ―R@+ ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ĘZïŋ―oïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―yïŋ―ïŋ―ïŋ―ïŋ―N ïŋ―mïŋ―qïŋ―Linä·ïŋ―B óp
		/// </summary>
		/// <param name="roadPosition"></param>
		private void AddList_RoadPosition(
			RoadPosition roadPosition,
			string title )
		{
			// A null position still produces the title, an empty name, an empty cumulative
			// distance and a separator, so the block layout stays fixed.
			this.listView.AddList( new object[] { title ,string.Empty } );
			this.listView.AddList( new object[] { Properties.Resources.ListView_OffsetName , ( roadPosition == null ? string.Empty : roadPosition.Name ) } );
			if( roadPosition != null)
			{
				Distance distUnit ;
				distUnit = ( this.IsStructureTypeRiver ? -1 : 1 );
				// The width row is skipped when the offset is unset. For river structures the
				// value is negated, the same as the centerline difference.
				if( roadPosition.OffsetDist != Distance.DataEmpty )
				{
					this.listView.AddList( new object[] { Properties.Resources.ListView_OffsetWidth , distUnit * roadPosition.OffsetDist } );
				}
			}
			if( roadPosition != null)
			{
				//cï Îÿ ïŋ―ïŋ―ïŋ―hiïŋ―hc`](YxqÆïŋ―ïŋ―j
				if( this.IsExistZ == true){
					// The offset height row uses the Z of the offset coordinate and appears only
					// for 3D data.
					this.listView.AddList( new object[] { Properties.Resources.ListView_OffsetHeight , roadPosition.OffsetCoord.Z } );
				}
			}
			this.listView.AddList( new object[] { Properties.Resources.ListView_CumulativeDist ,
									   ( roadPosition == null ? string.Empty : roadPosition.CumulativeDist )
									} );
			this.listView.AddList( new object[] { string.Empty } );
		}

		/// <summary>
		/// True only for the River and PaviorRiver structure types. It sets the sign of the listed
		/// widths and the centerline difference.
		/// </summary>
		private bool IsStructureTypeRiver
		{
			get
			{
				if( this.m_Data.DataCenter.JobInfo.StructureType == ObveDex.Mobile.DBManager.StructureType.River ||
					this.m_Data.DataCenter.JobInfo.StructureType == ObveDex.Mobile.DBManager.StructureType.PaviorRiver )
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// ïŋ―`ïŋ―Wïŋ―hïŋ―k
		/// </summary>
		/// <param name="coord"></param>
		private void AddList_Coord( string title, SurveyCoordinate coord )
		{
			// Null coordinates and those without 2D values add no rows at all, not even a title.
			if( coord == null )
			{
				return;
			}

			if( coord.IsExist2D() == true )
			{
				this.listView.AddList( new object[] { title } );
				if( this.IsExistZ == true)
				{
					// For 3D data the rows include Z; for 2D data only the plane values are
					// listed.
					this.listView.AddListVertical3D( coord );
				}
				else
				{
					this.listView.AddListVertical2D( coord );
				}
				this.listView.AddList( new object[] { string.Empty } );
			}
		}

		/// <summary>
		/// ïŋ―`ïŋ―Wïŋ―hïŋ―k
		/// </summary>
		/// <param name="coord"></param>
		
		private void AddList_Coord( string title, Coordinate cood )
		{
			// This overload wraps a plain Coordinate and delegates, so both forms use the same 2D
			// check.
			SurveyCoordinate coord = new SurveyCoordinate( cood );

			this.AddList_Coord( title, coord );
		}

		/// <summary>
		/// ïŋ―Rïŋ―ïŋ―ľë•ïŋ―oïŋ―Éjïŋ―`ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―Not2D 
		/// </summary>
		/// <param name="coord"></param>
		private void AddList_CoordDiff( string title, SurveyCoordinate coord )
		{
			// The difference rows follow the same 2D/3D choice as AddList_Coord but use the _Diff
			// list helpers.
			if( coord.IsExist2D() == true )
			{
				this.listView.AddList( new object[] { title } );
				if( this.IsExistZ == true)
				{
					this.listView.AddListVertical3D_Diff( coord );
				}
				else
				{
					this.listView.AddListVertical2D_Diff( coord );
				}
				this.listView.AddList( new object[] { string.Empty } );
			}
		}

		/// <summary>
		/// Wraps a plain Coordinate and delegates to the SurveyCoordinate overload.
		/// </summary>
		private void AddList_CoordDiff( string title, Coordinate cood )
		{
			SurveyCoordinate coord = new SurveyCoordinate( cood );

			this.AddList_CoordDiff( title, coord );
		}

		/// <summary>
		/// ïŋ―ïŋ―ïŋ―Ė`ïŋ―xYŸ(Tïŋ―Sïŋ―Sïŋ―|ïŋ―ČĮŨïŋ―ĘoÉiO-OOa)
		/// </summary>
		/// <param name="roadPosition"></param>
		private void AddList_Other( RoadPosition roadPosition )
		{
			// Lists the plan position's tangent line angle; a null position adds nothing.
			if( roadPosition != null )
			{
				this.listView.AddList( new object[] { Properties.Resources.ListView_TangentLineAngle , roadPosition.TangentLineAngle } );
			}
		}


		#endregion

		#region ïŋ―ïŋ―ïŋ―_ïŋ―ïŋ―Zïŋ―oïŋ―ïŋ―ïŋ―ČĮïŋ― Zïŋ―ïŋ―Dhsv|îņïŋ―ïŋ―mïŋ―F
		/// <summary>
		/// ïŋ―ïŋ―ïŋ―_3Dïŋ―ïŋ―Zïŋ―oïŋ―ïŋ― ìïŋ―|ïŋ―Cïŋ―ïŋ―ïŋ―gZïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ― ïŋ―îñmdVÔpč.Zïŋ―oïŋ―ïŋ―ïŋ―Ýïŋ―ïŋ―nbïŋ―ïŋ―ïŋ―Û·ïŋ―ïŋ―B
		/// </summary>
		private bool IsExistZ
		{
			get
			{
				// True only for Dimention_3D. Any other dimension is treated as plane-only.
				if( this.m_Data.Dimention == Dimention.Dimention_3D )
				{
					return true;
				}
				return false;
			}
		}
		#endregion

		/// <summary>
		/// ïŋ―Lïŋ―^ïŋ―{ïŋ―^ïŋ―ïŋ―ïŋ―Ížïŋ―Ýïŋ―ïŋ―î`ïŋ―ïŋ―ïŋ―Wïŋ―vïŋ―[ïŋ―qoïŋ―Éj
		/// </summary>
		private void UpdateRecordButton()
		{
			// Record is enabled only when nothing has been recorded yet, a slope distance was
			// measured, and a measured road position exists. For example, if the slope distance is
			// DataEmpty, the button stays disabled whatever RoadMeasure holds.
			bool value = false ;
			if( this.m_Record == false )
			{
				if( m_Data.TSRawData.SlopeDistance != Distance.DataEmpty )
				{
					if( this.m_Data.RoadMeasure != null )
					{
						value = true ;
					}
				}
			}
			
			this.button_Record.Enabled = value ;
		}

		/// <summary>
		/// Adds nothing to the base behavior.
		/// </summary>
		protected override void OnDeactivate() 
		{
			base.OnDeactivate();
		}
		#region ïŋ―eïŋ―ïŋ―ïŋ―Cïŋ―xïŋ―ïŋ―ïŋ―gA

		/// <summary>
		/// ïŋ―{ïŋ―^ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ĖGeïŋ―sïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―':ïŋ―ïŋ―ïŋ―Ợiïŋ―[.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// Cancel empties the raw data so the next entry starts without an old measurement.
				// Close then deletes the CAD layers.
				this.m_Data.TSRawData.Empty();/// TSïŋ―Ę ïŋ―
				m_RoadDrawFlag = false;
				Close();
			}
			catch ( Exception err )
			{
				ExceptionMessage.Show( err );
			}
		}

		/// <summary>
		/// ïŋ―Uïŋ―(Mîf_
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonSurvey_Click(object sender, EventArgs e)
		{
			try
			{
				// ïŋ―Å·lïŋ― ïŋ―ïŋ―ïŋ―ïŋ―Ýïŋ―ïŋ―ïŋ―mïŋ―V~
				comboBox_HT.WriteStack();
				// The current target height is saved before leaving, so the measure and stakeout
				// pages use the value shown in the combo.
				TargetSetReg.WriteCurrent( comboBox_HT.Data );
				// Clearing the flag lets Record become available again after a new measurement.
				m_Record = false;
				this.MoveToThe_MsrPage();
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}
		private void MoveToThe_MsrPage()
		{
			// p ïŋ―ÖČő― mZïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―.
			if (m_Msr == null)
			{
				// Created on first use and added to the page list once; later clicks only move to
				// it.
				m_Msr = new AsBuiltMeasureForm( // ïŋ―ïŋ―ïŋ―Ęïŋ―^Ėïŋ―Ępïŋ―Čïŋ―ïŋ―ïŋ―ïŋ―\ïŋ―[ïŋ―X
					this.m_Data );

				this.Add(this.m_Msr);
			}
			
			// ïŋ―\ïŋ―ïŋ―
			this.MoveToThePage(this.m_Msr);
		}

		private void Event_ButtonStakeout_Click(object sender, EventArgs e)
		{
			try
			{
				// ïŋ―Å·lïŋ― ïŋ―ïŋ―ïŋ―ïŋ―Ýïŋ―ïŋ―ïŋ―mïŋ―V~
				comboBox_HT.WriteStack();
				Mobile.App.TargetSetReg.WriteCurrent( comboBox_HT.Data );
				m_Record = false;
				this.MoveToThe_StakeoutPage();
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}
		private void MoveToThe_StakeoutPage()
		{
			if (this.m_Stakeout == null)
			{
				// The stakeout page receives this form as well as the shared data.
				this.m_Stakeout = new AsBuiltStakeoutForm(this, m_Data);

				this.Add(this.m_Stakeout);
			}
			
			// noÏïŋ―
			SurveyCoordinate roadCoord = new SurveyCoordinate( m_Data.RoadPlan.OffsetCoord );

			// The target is the plan offset coordinate. For 2D data it is replaced by the same N
			// and E with an empty Z, so the stakeout ignores height.
			this.m_Stakeout.Coordinate = roadCoord;
			if (this.m_Data.Dimention == Dimention.Dimention_2D)
			{
				Coordinate roadCoordTmp = roadCoord.Coordinate;
				Coordinate roadCoordNew;

				roadCoordNew = new Coordinate(roadCoordTmp.N, roadCoordTmp.E, Distance.DataEmpty);
				this.m_Stakeout.Coordinate = new SurveyCoordinate( roadCoordNew );
			}
			// ïŋ―\ïŋ―ïŋ―
			this.MoveToThePage(this.m_Stakeout);
		}
		/// <summary>
		/// ïŋ―iïŋ―dïŋ―{ïŋ―^ïŋ―ïŋ―ïŋ―Ėïŋ―ïŋ―ïŋ―ïŋ―ïŋ―.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonRecord_Click(object sender, EventArgs e)
		{
			try
			{
				// pïŋ―ÖČő― yïŋ―Aïŋ―Rïŋ―[ïŋ―hïŋ―ïŋ―ïŋ―ïŋ―jïŋ―ïŋ―^ïŋ―ïŋ―ïŋ―
				if (this.m_LogMemoInputForm == null)
				{
					// The memo page gets a load callback that fills this page's listView. The
					// Recorded handler is attached only here, so it is registered once.
					this.m_LogMemoInputForm = new AsBuiltMemoRecordForm(
						this.m_Data,
						// ïŋ―Méiïŋ―t
						new EventHandler(memoForm_OnPageLoad),
						this);

					// ïŋ―Cïŋ―xïŋ―ïŋ―ïŋ―gïŋ―oïŋ―^
					this.m_LogMemoInputForm.Recorded += new System.EventHandler(memoForm_Recorded);

					this.Add(this.m_LogMemoInputForm);
				}
				
				// ïŋ―\ïŋ―ïŋ― zOïŋ―_epoïŋ―E
				this.MoveToThePage(this.m_LogMemoInputForm);
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}
		/// <summary>
		/// The memo page defines its own columns and rows on this page's listView, replacing the
		/// result rows until the next activation rebuilds them.
		/// </summary>
		private void memoForm_OnPageLoad(object sender, EventArgs e)
		{
			try
			{
				// ListViewïŋ―ÉXïŋ―gïŋ―ïŋ―ïŋ―Ýïŋ―ïŋ―ïŋ―
				m_LogMemoInputForm.InitListView(listView);
				
				// ïŋ―ïŋ―×ęïŋ―ľïŋ―ïŋ―ïŋ―oïŋ―Éjïŋ―
				m_LogMemoInputForm.AddList(listView);
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}
		/// <summary>
		/// Once a record is saved, the flag is set and Record is disabled, so the same result can't
		/// be saved twice.
		/// </summary>
		private void memoForm_Recorded(object sender, EventArgs e)
		{
			try
			{
				// ïŋ―Lïŋ―^ ïŋ―Õ° xïŋ―t
				this.m_Record = true;
				UpdateRecordButton();
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}
		#endregion

		#region ïŋ―pïŋ―Čïŋ―ïŋ―Öïŋ―ïŋ―ïŋ―ïŋ―J
		/// <summary>
		/// ïŋ―ŚÂïŋ―[ïŋ―ïŋ―ïŋ―ÉVïŋ―Kïŋ―ïŋ―ïŋ―ïŋ―XØïŋ― 
		/// </summary>
		public void Close()
		{
			// The as-built layers are deleted before the base close so no drawing stays on the
			// shared CAD view.
			this.UnVisibleLayer();
			base.Close();
		}
		private void UnVisibleLayer()
		{
			// ïŋ―DXuŦiïŋ―
			this.m_CadDraw.DeleteLayer( SurveyAsBuilt.LayerName );
			// Both the result layer and the DB layer are removed.
			this.m_CadDraw.DeleteLayer( SurveyAsBuilt.LayerNameDB );
		}
		/// <summary>
		/// ïŋ―Iïŋ―ïŋ―ïŋ― |ïŋ―ČÎïŋ―.
		/// </summary>
		public void CloseOK()
		{
			// The OK close removes the layers the same way before the base handles it.
			this.UnVisibleLayer();
			base.CloseOK();
		}
		
		/// <summary>
		/// ïŋ―Iïŋ―ïŋ―ïŋ―+dïŋ―[
		/// </summary>
		/// <param name="mode">yh</param>
		public void CloseAll(bool mode)
		{
			// Order: delete the layers, end the memo log, then close all pages through the base.
			this.UnVisibleLayer();
			this.LogEnd();
			base.CloseAll(mode);
		}

		/// <summary>
		/// ïŋ―Aïŋ―ïŋ―ïŋ―oïŋ―pïŋ―Éjyïŋ― dïŋ―ïŋ―ïŋ―Iyïŋ―jïŋ―ïŋ―ïŋ―{ïŋ―^ïŋ―ïŋ―ïŋ―kgïŋ―ïŋ―ïŋ―ïŋ―)
		/// </summary>
		public void LogEnd()
		{
			// The memo page exists only if Record was used, so the log is ended only in that case.
			if ( this.m_LogMemoInputForm != null )
			{
				this.m_LogMemoInputForm.LogEnd();
			}
		}
		
		#endregion
	}
}
