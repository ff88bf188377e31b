/*
 * Edits the sort order and filters of the road point list and stores them through
 * RoadListSortPrmIO. Each time the page is shown, the stored values are read into paired radio
 * buttons, two checkboxes and a distance box, and the distance filter is locked off when the
 * current station setup is not done. OK validates the distance, writes the settings, rereads the
 * shared RoadListData and moves to its list page, while Cancel closes the form without writing.
 * The designer-wired handlers near the end only forward to the Event_ methods, which hold the
 * behaviour.
 */
using System ;
using System.Drawing ;
using System.ComponentModel ;
using System.Windows.Forms ;

using ObveDex.Mobile.UIParts ;
using ObveDex.Mobile.Common ;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// RoadListSortForm の概要の説明です。
	/// </summary>
	internal class RoadListSortForm : ObveDex.Mobile.UIParts.BaseFormNextPrev 
	{
		/// <summary>
		/// Shared list state; supplies the station, the list page to return to, and the list that
		/// is reread after saving.
		/// </summary>
		private RoadListData m_Data;
		/// <summary>
		/// These controls are created in InitializeComponent: the first tab holds the four sort
		/// choices, and the second holds the two filter checkboxes and the distance box.
		/// </summary>
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPage_Way;
		private System.Windows.Forms.TabPage tabPage_SortWay;
		private System.Windows.Forms.Panel panel_MeanderWay;
		private ObveDex.Mobile.UIParts.BaseGroupBox groupBox_MeanderWay;
		private System.Windows.Forms.RadioButton radioButton_MeanderFalse;
		private System.Windows.Forms.RadioButton radioButton_MeanderTrue;
		private System.Windows.Forms.Panel panel_HVWay;
		private ObveDex.Mobile.UIParts.BaseGroupBox groupBox_HVWay;
		private System.Windows.Forms.RadioButton radioButton_VHHolizontal;
		private System.Windows.Forms.RadioButton radioButton_VHVertical;
		private System.Windows.Forms.Panel panel_RLWay;
		private ObveDex.Mobile.UIParts.BaseGroupBox groupBox_RLWay;
		private System.Windows.Forms.RadioButton radioButton_RLRight;
		private System.Windows.Forms.RadioButton radioButton_RLLeft;
		private System.Windows.Forms.Panel panel_FBWay;
		private ObveDex.Mobile.UIParts.BaseGroupBox groupBox_FBWay;
		private System.Windows.Forms.RadioButton radioButton_FBForward;
		private System.Windows.Forms.RadioButton radioButton_FBBack;
		/// <summary>
		/// InitializeComponent limits this box to values from 0.001 to 9999.99, and its Data is
		/// compared with Distance.DataEmpty to detect an empty entry.
		/// </summary>
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_Station;
		private System.Windows.Forms.CheckBox checkBox_UnMeasured;
		private System.Windows.Forms.CheckBox checkBox_Station;
		private ObveDex.Mobile.UIParts.BaseGroupBox groupBox_Filter;
		private System.Windows.Forms.MenuItem menuItem_Settings;
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Builds the controls only, without the tab alignment and background colours that the data
		/// constructor applies.
		/// </summary>
		public RoadListSortForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

		}

		/// <summary>
		/// Only this constructor sets m_Data; the parameterless one leaves it null, so OK and page
		/// load would fail on a form built that way.
		/// </summary>
		public RoadListSortForm( RoadListData data ) : base() 
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			m_Data = data;

			// Runs after InitializeComponent, because tabControl does not exist before that call.
			this.SetTabAlignment( this.tabControl );

			// Group boxes and radio buttons take the form's background so they blend with the page
			// behind them.
			this.groupBox_FBWay.BackColor = this.BackColor;
			this.groupBox_Filter.BackColor = this.BackColor;
			this.groupBox_HVWay.BackColor = this.BackColor;
			this.groupBox_MeanderWay.BackColor = this.BackColor;
			this.groupBox_RLWay.BackColor = this.BackColor;

			this.radioButton_FBBack.BackColor = this.BackColor;
			this.radioButton_FBForward.BackColor = this.BackColor;
			this.radioButton_MeanderFalse.BackColor = this.BackColor;
			this.radioButton_MeanderTrue.BackColor = this.BackColor;
			this.radioButton_RLLeft.BackColor = this.BackColor;
			this.radioButton_RLRight.BackColor = this.BackColor;
			this.radioButton_VHHolizontal.BackColor = this.BackColor;
			this.radioButton_VHVertical.BackColor = this.BackColor;
		}

		/// <summary>
		/// Reached through form_ButtonOK_Click, which InitializeComponent attaches to the base
		/// form's ButtonOKClick event.
		/// </summary>
		private void Event_ButtonOK_Clikc( object sender, System.EventArgs e )
		{
			// Nothing is saved, reread or navigated while the distance check fails; the user stays
			// on this page.
			if( CheckInputData() ) {
				Write();

				// Reread after Write so the list page shows points under the settings just saved.
				m_Data.ReadFromDB();

				// Navigation comes last, after the write and the reread, and is skipped when the
				// check fails.
				MoveToThePage( m_Data.RoadListSelectForm );
			}
		}

		/// <summary>
		/// The distance is checked only while its box is enabled, since a disabled box may hold an
		/// empty value that is never used.
		/// </summary>
		private bool CheckInputData()
		{
			if( this.comboBox_Station.Enabled ) {
				// An empty distance with the filter on is refused and focus goes back to the box.
				if( this.comboBox_Station.Data == Distance.DataEmpty ) {
					this.comboBox_Station.Focus();
					return false;
				}
				// Stores the accepted value in the box's stack of recent entries.
				this.comboBox_Station.WriteStack();
			}

			// A disabled box always passes, so OK succeeds whenever the distance filter is off or
			// locked.
			return true;
		}

		private void Write()
		{
			// Reading first keeps any stored values this form does not set.
			RoadListSortPrmIO prm = new RoadListSortPrmIO();
			prm.Read();

			// Only MeanderTrue is read, so the stored value is true exactly when that button is
			// checked.
			prm.SortMeander = this.radioButton_MeanderTrue.Checked;
			// Each pair is decided by one button: Horizontal checked gives Sort_HV.Horizontal, and
			// anything else gives Vertical. Back and Right are the tested buttons for the other
			// two pairs.
			prm.SortHV = ( this.radioButton_VHHolizontal.Checked ) ?
				RoadListSortPrmIO.Sort_HV.Horizontal : RoadListSortPrmIO.Sort_HV.Vertical;
			prm.SortFB = ( this.radioButton_FBBack.Checked ) ?
				RoadListSortPrmIO.Sort_FB.Back : RoadListSortPrmIO.Sort_FB.Forward;
			prm.SortRL = ( this.radioButton_RLRight.Checked ) ?
				RoadListSortPrmIO.Sort_RL.Right : RoadListSortPrmIO.Sort_RL.Left;

			// The tick is stored as shown, so when setup is not done and OnPageLoad has unticked
			// it, pressing OK stores false even if true was stored before.
			prm.FilterStation = this.checkBox_Station.Checked;
			prm.FilterUnMeasured = this.checkBox_UnMeasured.Checked;

			// The distance is saved even when its box is disabled, so an empty value can be stored
			// as the distance.
			prm.DistanceFromStation = this.comboBox_Station.Data;

			if( this.comboBox_Station.Enabled ) {
				prm.DistanceFromStation = this.comboBox_Station.Data;
			}

			// Nothing reaches storage until this call, and all values are written together.
			prm.Write();
		}

		private void Event_ButtonCancel_Click( object sender, System.EventArgs e )
		{
			// Cancel skips Write, so changes made on this page are not stored, and an exception
			// from Close is shown instead of being passed on.
			try {
				Close();
			}
			catch( Exception exp ) {
				ExceptionMessage.Show( exp );
			}
		}

		private void Event_RadioButtonLRWay_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void Event_RadioButtonBAWay_CheckedChanged(object sender, System.EventArgs e)
		{
	
		}

		private void Event_RadioButtonRoadWay_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void Event_RadioButtonXSecWay_CheckedChanged(object sender, System.EventArgs e)
		{

		}


		/// <summary>
		/// The distance box is enabled only while the distance filter is ticked.
		/// </summary>
		private void Event_CheckBoxStation_CheckStateChanged(object sender, System.EventArgs e)
		{
			try {
				// Also runs when OnPageLoad changes the tick, but only if the checked state
				// actually changes.
				this.comboBox_Station.Enabled = this.checkBox_Station.Checked;
			}
			catch( Exception exp ) {
				ExceptionMessage.Show( exp );
			}
		}

		/// <summary>
		/// Loads the stored settings into the controls each time the page is shown, so edits left
		/// unsaved are dropped on the next visit.
		/// </summary>
		protected override void OnPageLoad()
		{
			try {
				// The base page load runs before the controls are filled from storage.
				base.OnPageLoad();

				RoadListSortPrmIO prm = new RoadListSortPrmIO();
				// A fresh read on every visit, independent of the instance used in Write.
				prm.Read();

				this.radioButton_MeanderTrue.Checked = prm.SortMeander;
				this.radioButton_MeanderFalse.Checked = !prm.SortMeander;

				// Each option is driven by one stored value, so exactly one radio button per pair
				// is checked.
				this.radioButton_VHHolizontal.Checked = IsHorizontal( prm );
				this.radioButton_VHVertical.Checked = !IsHorizontal( prm );

				this.radioButton_FBForward.Checked = IsForward( prm );
				this.radioButton_FBBack.Checked = !IsForward( prm );

				this.radioButton_RLRight.Checked = IsRight( prm );
				this.radioButton_RLLeft.Checked = !IsRight( prm );

				// The unmeasured filter is loaded whether or not the station setup is done.
				this.checkBox_UnMeasured.Checked = prm.FilterUnMeasured;

				// Without a completed station setup there is no station to measure from, so the
				// distance filter is turned off and locked.
				if( !m_Data.DataCenter.CurrentStation.SetupDone ) {
					// Example: a stored FilterStation of true still shows unticked here, and the
					// box shows an empty distance instead of the stored one.
					this.checkBox_Station.Checked = false;
					this.checkBox_Station.Enabled = false;
					this.comboBox_Station.Data = Distance.DataEmpty;
					this.comboBox_Station.Enabled = false;
				}
				else {
					this.checkBox_Station.Checked = prm.FilterStation;
					this.checkBox_Station.Enabled = true;
					// The stored distance is shown even when the box stays disabled because the
					// filter is unticked.
					this.comboBox_Station.Data = prm.DistanceFromStation;
					// Set directly as well, since the checkbox handler does not run when the tick
					// was already in this state.
					this.comboBox_Station.Enabled = this.checkBox_Station.Checked;
					// Loads the recent-value stack for the distance box, with 100.0 passed as the
					// fallback value.
					this.comboBox_Station.ReadStack( "AppStack\\StakeoutRoad\\Station", (Distance)100.0 );
				}
			}
			catch( Exception exp ) {
				// On failure the message is shown, and controls set before the exception keep
				// their new values.
				ExceptionMessage.Show( exp );
			}

		}

		/// <summary>
		/// Every value other than Horizontal, including an out-of-range stored number, shows as
		/// Vertical.
		/// </summary>
		private bool IsHorizontal( RoadListSortPrmIO prm )
		{
			if( prm.SortHV == RoadListSortPrmIO.Sort_HV.Horizontal ) {
				return true;
			}

			return false;
		}

		/// <summary>
		/// Every value other than Forward shows as Back.
		/// </summary>
		private bool IsForward( RoadListSortPrmIO prm )
		{
			if( prm.SortFB == RoadListSortPrmIO.Sort_FB.Forward ) {
				return true;
			}
			
			return false;
		}

		/// <summary>
		/// Every value other than Right shows as Left.
		/// </summary>
		private bool IsRight( RoadListSortPrmIO prm )
		{
			if( prm.SortRL == RoadListSortPrmIO.Sort_RL.Right ) {
				return true;
			}
			
			return false;

		}
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components was passed to the ComboBoxDistance constructor in InitializeComponent, so
			// it is disposed only on an explicit dispose and not during finalization.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base form is disposed in both cases, after this form's own components.
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoadListSortForm));
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPage_Way = new System.Windows.Forms.TabPage();
			this.panel_RLWay = new System.Windows.Forms.Panel();
			this.radioButton_RLLeft = new System.Windows.Forms.RadioButton();
			this.radioButton_RLRight = new System.Windows.Forms.RadioButton();
			this.groupBox_RLWay = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.panel_FBWay = new System.Windows.Forms.Panel();
			this.radioButton_FBForward = new System.Windows.Forms.RadioButton();
			this.radioButton_FBBack = new System.Windows.Forms.RadioButton();
			this.groupBox_FBWay = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.panel_HVWay = new System.Windows.Forms.Panel();
			this.radioButton_VHVertical = new System.Windows.Forms.RadioButton();
			this.radioButton_VHHolizontal = new System.Windows.Forms.RadioButton();
			this.groupBox_HVWay = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.panel_MeanderWay = new System.Windows.Forms.Panel();
			this.radioButton_MeanderTrue = new System.Windows.Forms.RadioButton();
			this.radioButton_MeanderFalse = new System.Windows.Forms.RadioButton();
			this.groupBox_MeanderWay = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.tabPage_SortWay = new System.Windows.Forms.TabPage();
			this.comboBox_Station = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.checkBox_UnMeasured = new System.Windows.Forms.CheckBox();
			this.checkBox_Station = new System.Windows.Forms.CheckBox();
			this.groupBox_Filter = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.menuItem_Settings = new System.Windows.Forms.MenuItem();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPage_Way.SuspendLayout();
			this.panel_RLWay.SuspendLayout();
			this.panel_FBWay.SuspendLayout();
			this.panel_HVWay.SuspendLayout();
			this.panel_MeanderWay.SuspendLayout();
			this.tabPage_SortWay.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_First
			// 
			resources.ApplyResources(this.button_First, "button_First");
			// 
			// button_Second
			// 
			resources.ApplyResources(this.button_Second, "button_Second");
			// 
			// button_Third
			// 
			resources.ApplyResources(this.button_Third, "button_Third");
			// 
			// button_Fourth
			// 
			resources.ApplyResources(this.button_Fourth, "button_Fourth");
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.tabControl);
			resources.ApplyResources(this.panel_Top, "panel_Top");
			// 
			// BaseFormMenu
			// 
			this.BaseFormMenu.MenuItems.Add(this.menuItem_Settings);
			// 
			// tabControl
			// 
			resources.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.Controls.Add(this.tabPage_Way);
			this.tabControl.Controls.Add(this.tabPage_SortWay);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			// 
			// tabPage_Way
			// 
			this.tabPage_Way.Controls.Add(this.panel_RLWay);
			this.tabPage_Way.Controls.Add(this.panel_FBWay);
			this.tabPage_Way.Controls.Add(this.panel_HVWay);
			this.tabPage_Way.Controls.Add(this.panel_MeanderWay);
			resources.ApplyResources(this.tabPage_Way, "tabPage_Way");
			this.tabPage_Way.Name = "tabPage_Way";
			// 
			// panel_RLWay
			// 
			this.panel_RLWay.Controls.Add(this.radioButton_RLLeft);
			this.panel_RLWay.Controls.Add(this.radioButton_RLRight);
			this.panel_RLWay.Controls.Add(this.groupBox_RLWay);
			resources.ApplyResources(this.panel_RLWay, "panel_RLWay");
			this.panel_RLWay.Name = "panel_RLWay";
			// 
			// radioButton_RLLeft
			// 
			resources.ApplyResources(this.radioButton_RLLeft, "radioButton_RLLeft");
			this.radioButton_RLLeft.Name = "radioButton_RLLeft";
			this.radioButton_RLLeft.CheckedChanged += new System.EventHandler(this.radioButton_LRWay_CheckedChanged);
			// 
			// radioButton_RLRight
			// 
			resources.ApplyResources(this.radioButton_RLRight, "radioButton_RLRight");
			this.radioButton_RLRight.Name = "radioButton_RLRight";
			// 
			// groupBox_RLWay
			// 
			resources.ApplyResources(this.groupBox_RLWay, "groupBox_RLWay");
			this.groupBox_RLWay.Name = "groupBox_RLWay";
			// 
			// panel_FBWay
			// 
			this.panel_FBWay.Controls.Add(this.radioButton_FBForward);
			this.panel_FBWay.Controls.Add(this.radioButton_FBBack);
			this.panel_FBWay.Controls.Add(this.groupBox_FBWay);
			resources.ApplyResources(this.panel_FBWay, "panel_FBWay");
			this.panel_FBWay.Name = "panel_FBWay";
			// 
			// radioButton_FBForward
			// 
			resources.ApplyResources(this.radioButton_FBForward, "radioButton_FBForward");
			this.radioButton_FBForward.Name = "radioButton_FBForward";
			this.radioButton_FBForward.CheckedChanged += new System.EventHandler(this.radioButton_RoadWay_CheckedChanged);
			// 
			// radioButton_FBBack
			// 
			resources.ApplyResources(this.radioButton_FBBack, "radioButton_FBBack");
			this.radioButton_FBBack.Name = "radioButton_FBBack";
			this.radioButton_FBBack.CheckedChanged += new System.EventHandler(this.radioButton_RoadWay_CheckedChanged);
			// 
			// groupBox_FBWay
			// 
			resources.ApplyResources(this.groupBox_FBWay, "groupBox_FBWay");
			this.groupBox_FBWay.Name = "groupBox_FBWay";
			// 
			// panel_HVWay
			// 
			this.panel_HVWay.Controls.Add(this.radioButton_VHVertical);
			this.panel_HVWay.Controls.Add(this.radioButton_VHHolizontal);
			this.panel_HVWay.Controls.Add(this.groupBox_HVWay);
			resources.ApplyResources(this.panel_HVWay, "panel_HVWay");
			this.panel_HVWay.Name = "panel_HVWay";
			// 
			// radioButton_VHVertical
			// 
			resources.ApplyResources(this.radioButton_VHVertical, "radioButton_VHVertical");
			this.radioButton_VHVertical.Name = "radioButton_VHVertical";
			this.radioButton_VHVertical.CheckedChanged += new System.EventHandler(this.radioButton_BAWay_CheckedChanged);
			// 
			// radioButton_VHHolizontal
			// 
			resources.ApplyResources(this.radioButton_VHHolizontal, "radioButton_VHHolizontal");
			this.radioButton_VHHolizontal.Name = "radioButton_VHHolizontal";
			this.radioButton_VHHolizontal.CheckedChanged += new System.EventHandler(this.radioButton_BAWay_CheckedChanged);
			// 
			// groupBox_HVWay
			// 
			resources.ApplyResources(this.groupBox_HVWay, "groupBox_HVWay");
			this.groupBox_HVWay.Name = "groupBox_HVWay";
			// 
			// panel_MeanderWay
			// 
			this.panel_MeanderWay.Controls.Add(this.radioButton_MeanderTrue);
			this.panel_MeanderWay.Controls.Add(this.radioButton_MeanderFalse);
			this.panel_MeanderWay.Controls.Add(this.groupBox_MeanderWay);
			resources.ApplyResources(this.panel_MeanderWay, "panel_MeanderWay");
			this.panel_MeanderWay.Name = "panel_MeanderWay";
			// 
			// radioButton_MeanderTrue
			// 
			resources.ApplyResources(this.radioButton_MeanderTrue, "radioButton_MeanderTrue");
			this.radioButton_MeanderTrue.Name = "radioButton_MeanderTrue";
			this.radioButton_MeanderTrue.CheckedChanged += new System.EventHandler(this.radioButton_LRWay_CheckedChanged);
			// 
			// radioButton_MeanderFalse
			// 
			resources.ApplyResources(this.radioButton_MeanderFalse, "radioButton_MeanderFalse");
			this.radioButton_MeanderFalse.Name = "radioButton_MeanderFalse";
			this.radioButton_MeanderFalse.CheckedChanged += new System.EventHandler(this.radioButton_LRWay_CheckedChanged);
			// 
			// groupBox_MeanderWay
			// 
			resources.ApplyResources(this.groupBox_MeanderWay, "groupBox_MeanderWay");
			this.groupBox_MeanderWay.Name = "groupBox_MeanderWay";
			// 
			// tabPage_SortWay
			// 
			this.tabPage_SortWay.Controls.Add(this.comboBox_Station);
			this.tabPage_SortWay.Controls.Add(this.checkBox_UnMeasured);
			this.tabPage_SortWay.Controls.Add(this.checkBox_Station);
			this.tabPage_SortWay.Controls.Add(this.groupBox_Filter);
			resources.ApplyResources(this.tabPage_SortWay, "tabPage_SortWay");
			this.tabPage_SortWay.Name = "tabPage_SortWay";
			// 
			// comboBox_Station
			// 
			this.comboBox_Station.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Station.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_Station, "comboBox_Station");
			this.comboBox_Station.Max = 9999.99;
			this.comboBox_Station.Min = 0.001;
			this.comboBox_Station.Name = "comboBox_Station";
			this.comboBox_Station.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
			// 
			// checkBox_UnMeasured
			// 
			resources.ApplyResources(this.checkBox_UnMeasured, "checkBox_UnMeasured");
			this.checkBox_UnMeasured.Name = "checkBox_UnMeasured";
			// 
			// checkBox_Station
			// 
			resources.ApplyResources(this.checkBox_Station, "checkBox_Station");
			this.checkBox_Station.Name = "checkBox_Station";
			this.checkBox_Station.CheckStateChanged += new System.EventHandler(this.checkBox_Station_CheckStateChanged);
			// 
			// groupBox_Filter
			// 
			resources.ApplyResources(this.groupBox_Filter, "groupBox_Filter");
			this.groupBox_Filter.Name = "groupBox_Filter";
			// 
			// menuItem_Settings
			// 
			resources.ApplyResources(this.menuItem_Settings, "menuItem_Settings");
			// 
			// RoadListSortForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.HelpContents = "so_road_list_sort";
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.TsOnly;
			this.Name = "RoadListSortForm";
			this.PanelBottom = false;
			this.PanelButton = false;
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabPage_Way.ResumeLayout(false);
			this.panel_RLWay.ResumeLayout(false);
			this.panel_FBWay.ResumeLayout(false);
			this.panel_HVWay.ResumeLayout(false);
			this.panel_MeanderWay.ResumeLayout(false);
			this.tabPage_SortWay.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Designer-attached handlers like this one only forward to the matching Event_ method
		/// above, so behaviour changes belong there.
		/// </summary>
		private void form_ButtonOK_Click(object sender, System.EventArgs e)
		{
			Event_ButtonOK_Clikc( sender, e );
		}

		/// <summary>
		/// Attached to the base form's ButtonCancelClick event in InitializeComponent.
		/// </summary>
		private void form_ButtonCancel_Click(object sender, System.EventArgs e)
		{
			Event_ButtonCancel_Click( sender, e );
		}

		private void radioButton_LRWay_CheckedChanged(object sender, System.EventArgs e)
		{
			Event_RadioButtonLRWay_CheckedChanged( sender, e );
		}

		private void radioButton_BAWay_CheckedChanged(object sender, System.EventArgs e)
		{
			Event_RadioButtonBAWay_CheckedChanged( sender, e );
		}

		private void radioButton_RoadWay_CheckedChanged(object sender, System.EventArgs e)
		{
			Event_RadioButtonRoadWay_CheckedChanged( sender, e );
		}

		private void radioButton_XSecWay_CheckedChanged(object sender, System.EventArgs e)
		{
			Event_RadioButtonXSecWay_CheckedChanged( sender, e );
		}


		/// <summary>
		/// Attached to checkBox_Station's CheckStateChanged event, which keeps the distance box
		/// enabled only while the filter is ticked.
		/// </summary>
		private void checkBox_Station_CheckStateChanged(object sender, System.EventArgs e)
		{
			Event_CheckBoxStation_CheckStateChanged( sender, e );
		}
		
	}
}
