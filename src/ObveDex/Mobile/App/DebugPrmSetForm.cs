/*
 * Shows a three-tab debug settings page whose two-item combo boxes edit the fields of a DebugPrmIO
 * object. OnPageLoad calls Read, which loads a fresh DebugPrmIO and turns each DebugWay value into
 * a combo index through DebugWayToInt. The OK button runs Write, which loads DebugPrmIO again,
 * replaces the fields from the combos through IntToDebugWay, stores the result and then closes.
 * Each distance combo is enabled only while its use-max-length combo has a nonzero index, and
 * Write copies a distance only when its combo is enabled.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using static ObveDex.Mobile.Communications.TSControl;
using ObveDex.Mobile.UIParts;
using System;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// Debug settings page that reads DebugPrmIO on load and writes it back on OK.
	/// </summary>
	public sealed class DebugPrmSetForm : BaseFormNextPrev
	{
		/// <summary>
		/// Container that owns the ComboBoxString and ComboBoxDistance instances built with it in
		/// InitializeComponent, released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.TabControl tabControl;

		private System.Windows.Forms.TabPage tabPage_MSR;

		private System.Windows.Forms.Label label_CommWay;

		private ComboBoxString comboBox_CommWay;

		private System.Windows.Forms.TabPage tabPage_STN;

		private BaseGroupBox groupBox_STN2;

		private BaseGroupBox groupBox_STN1;

		private System.Windows.Forms.Label label_StationSetup;

		private System.Windows.Forms.Label label_StnOverRange;

		private System.Windows.Forms.Label label_StnUseMaxLength;

		private System.Windows.Forms.Label label_StnMaxLength;

		private System.Windows.Forms.Label label_StnUseManualInput;

		private ComboBoxString comboBox_StationSetup;

		private ComboBoxString comboBox_StnOverRange;

		private ComboBoxString comboBox_StnUseMaxLength;

		private ComboBoxDistance comboBox_StnMaxLength;

		private ComboBoxString comboBox_StnUseManualInput;

		private System.Windows.Forms.TabPage tabPage_Form;

		private BaseGroupBox groupBox_Thickness;

		private System.Windows.Forms.Label label_OverRangeXSection;

		private System.Windows.Forms.Label label_OverRangeThickness;

		private System.Windows.Forms.Label label_ThicknessMaxLength;

		private System.Windows.Forms.Label label_ThicknessUseManualInput;

		private ComboBoxDistance comboBox_ThicknessMaxLength;

		private ComboBoxString comboBox_ThicknessUseMaxLength;

		private ComboBoxString comboBox_OverRangeThickness;

		private ComboBoxString comboBox_OverRangeXSection;

		/// <summary>
		/// These handlers are wired in InitializeComponent and forward to the Event_ methods, where
		/// the try/catch blocks are.
		/// </summary>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			this.Event_ButtonOK_Click(sender, e);
		}

		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			this.Event_ButtonCancel_Click(sender, e);
		}

		private void comboBox_StnUseMaxLength_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.Event_CobmoBoxUseMaxLength_SelectedIndexChanged(sender, e);
		}

		private void comboBox_ThicknessUseMaxLength_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.Event_ComboBoxThicknessUseMaxLength_SelectedIndexChanged(sender, e);
		}

		public DebugPrmSetForm()
		{
			this.InitializeComponent();
		}

		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				this.Write();
				// Close only after Write succeeds; on an exception the form stays open and the
				// message is shown.
				base.CloseOK();
			}
			catch (Exception exception)
			{
				ExceptionMessage.Show(exception);
			}
		}

		/// <summary>
		/// Cancel never calls Write, so any combo changes are dropped and the stored DebugPrmIO
		/// values stay as they were.
		/// </summary>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				base.Close();
			}
			catch (Exception exception)
			{
				ExceptionMessage.Show(exception);
			}
		}

		/// <summary>
		/// Worked values: index 1 gives Enabled true, index 0 gives false, and -1 with no selection
		/// also gives true.
		/// </summary>
		private void Event_CobmoBoxUseMaxLength_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Index 0 is Automatic, so the distance field is editable only when Manual is
				// chosen.
				this.comboBox_StnMaxLength.Enabled = ((this.comboBox_StnUseMaxLength.SelectedIndex == 0) ? false : true);
			}
			catch (Exception exception)
			{
				ExceptionMessage.Show(exception);
			}
		}

		private void Event_ComboBoxThicknessUseMaxLength_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Same rule as the station tab: the thickness distance is editable only for
				// Manual.
				this.comboBox_ThicknessMaxLength.Enabled = ((this.comboBox_ThicknessUseMaxLength.SelectedIndex == 0) ? false : true);
			}
			catch (Exception exception)
			{
				ExceptionMessage.Show(exception);
			}
		}

		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();
				// Group boxes take the form's background color at load time instead of from their
				// resources.
				base.SetTabAlignment(this.tabControl);
				this.groupBox_STN1.BackColor = base.BackColor;
				this.groupBox_STN2.BackColor = base.BackColor;
				this.groupBox_Thickness.BackColor = base.BackColor;
				// Values load last, after the base page setup and tab alignment are done.
				this.Read();
			}
			catch (Exception exception)
			{
				ExceptionMessage.Show(exception);
			}
		}

		private void Read()
		{
			// Each call builds a new DebugPrmIO and runs its Read before any property is taken, so
			// the combos show what is stored now and not an earlier copy.
			DebugPrmIO debugPrmIO = new DebugPrmIO();
			debugPrmIO.Read();
			this.comboBox_CommWay.SelectedIndex = this.DebugWayToInt(debugPrmIO.CommWay);
			this.comboBox_StationSetup.SelectedIndex = this.DebugWayToInt(debugPrmIO.StationSetupWay);
			this.comboBox_StnOverRange.SelectedIndex = this.DebugWayToInt(debugPrmIO.StationCoordType);
			this.comboBox_StnUseMaxLength.SelectedIndex = this.DebugWayToInt(debugPrmIO.OverRangeStationMsrMaxLength);
			// ReadStack must come before Data is set, so the value loaded from DebugPrmIO
			// overrides whatever ReadStack fills in; 150.0 is the fallback passed when nothing is
			// stored under this key.
			this.comboBox_StnMaxLength.ReadStack("MaxMeasureLength", (Distance)150.0);
			this.comboBox_StnMaxLength.Data = debugPrmIO.GetMaxMeasureLength(JPGradeType.Standard);
			// Set here directly because assigning SelectedIndex above may not raise the change
			// handler when the index is unchanged, which would leave Enabled stale.
			this.comboBox_StnMaxLength.Enabled = (debugPrmIO.OverRangeStationMsrMaxLength == DebugWay.Debug);
			// The remaining DebugWay fields go through the same two-way mapping, so each of these
			// combos must hold exactly two items.
			this.comboBox_StnUseManualInput.SelectedIndex = this.DebugWayToInt(debugPrmIO.StationCoordManualInput);
			this.comboBox_OverRangeXSection.SelectedIndex = this.DebugWayToInt(debugPrmIO.OverRangeXSection);
			this.comboBox_OverRangeThickness.SelectedIndex = this.DebugWayToInt(debugPrmIO.OverRangeThickness);
			this.comboBox_ThicknessUseMaxLength.SelectedIndex = this.DebugWayToInt(debugPrmIO.OverRangeThicknessMsrMaxLength);
			// As with the station length, ReadStack runs before Data is assigned; 100.0 is the
			// fallback for this key.
			this.comboBox_ThicknessMaxLength.ReadStack("ThicknessMaxMeasureLength", (Distance)100.0);
			// The thickness distance's Enabled is not set in Read; it changes only when the
			// thickness use-max-length handler runs.
			this.comboBox_ThicknessMaxLength.Data = debugPrmIO.GetThicknessMaxMeasureLength(JPGradeType.Standard);
		}

		/// <summary>
		/// Maps Automatic to index 0 and every other DebugWay to 1; each two-item combo must list
		/// its Automatic entry first, or Read and Write swap the meaning.
		/// </summary>
		private int DebugWayToInt(DebugWay way)
		{
			// Only DebugWay.Release gives 0. DebugWay.Debug, and any other value of the enum,
			// gives 1.
			if (way != DebugWay.Release)
			{
				return 1;
			}
			return 0;
		}

		private void Write()
		{
			// Read first so that fields this form does not touch, and the max lengths skipped
			// while disabled, keep their stored values on Write.
			DebugPrmIO debugPrmIO = new DebugPrmIO();
			// Changes made on other pages to fields not bound to a combo here are picked up by
			// this fresh Read rather than lost.
			debugPrmIO.Read();
			debugPrmIO.CommWay = this.IntToDebugWay(this.comboBox_CommWay.SelectedIndex);
			debugPrmIO.StationSetupWay = this.IntToDebugWay(this.comboBox_StationSetup.SelectedIndex);
			debugPrmIO.StationCoordType = this.IntToDebugWay(this.comboBox_StnOverRange.SelectedIndex);
			debugPrmIO.OverRangeStationMsrMaxLength = this.IntToDebugWay(this.comboBox_StnUseMaxLength.SelectedIndex);
			// Runs even when the field is disabled, before the Enabled check decides whether the
			// value reaches debugPrmIO.
			this.comboBox_StnMaxLength.WriteStackUnvisible();
			// Enabled mirrors the use-max-length choice, so the stored distance changes only when
			// Manual is selected; when Automatic, the earlier value read into debugPrmIO is
			// written back unchanged.
			if (this.comboBox_StnMaxLength.Enabled)
			{
				debugPrmIO.StationMsrMaxLength = this.comboBox_StnMaxLength.Data;
			}
			debugPrmIO.StationCoordManualInput = this.IntToDebugWay(this.comboBox_StnUseManualInput.SelectedIndex);
			debugPrmIO.OverRangeXSection = this.IntToDebugWay(this.comboBox_OverRangeXSection.SelectedIndex);
			debugPrmIO.OverRangeThickness = this.IntToDebugWay(this.comboBox_OverRangeThickness.SelectedIndex);
			debugPrmIO.OverRangeThicknessMsrMaxLength = this.IntToDebugWay(this.comboBox_ThicknessUseMaxLength.SelectedIndex);
			this.comboBox_ThicknessMaxLength.WriteStackUnvisible();
			if (this.comboBox_ThicknessMaxLength.Enabled)
			{
				debugPrmIO.ThicknessMsrMaxLength = this.comboBox_ThicknessMaxLength.Data;
			}
			// The assignments above change only the in-memory object; nothing is stored until this
			// call, and an exception here leaves the stored values as they were before Write.
			debugPrmIO.Write();
		}

		/// <summary>
		/// Inverse of DebugWayToInt: 0 gives Automatic, and any other index, including -1 for no
		/// selection, gives Manual.
		/// </summary>
		private DebugWay IntToDebugWay(int index)
		{
			// Round trip: Release maps to 0 and back to Release, and Debug maps to 1 and back to
			// Debug. A value other than those two reads in as 1 and is saved as Debug.
			if (index != 0)
			{
				return DebugWay.Debug;
			}
			return DebugWay.Release;
		}

		/// <summary>
		/// Disposes the component container only on an explicit dispose, then lets the base class
		/// release the form's other controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the three tabs and their controls. Each two-item string combo takes its entries
		/// from the resource keys "&lt;name&gt;.Items" and "&lt;name&gt;.Items1", so their resource
		/// order sets which entry is index 0 for the DebugWay mapping. Both distance combos take
		/// input from 0.0 to 10000.0. Only the two use-max-length combos get a SelectedIndexChanged
		/// handler. OK and Cancel are wired through the base form's ButtonOKClick and
		/// ButtonCancelClick events, and layout stays suspended until every control is configured.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ObveDex.Mobile.App.DebugPrmSetForm));
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPage_MSR = new System.Windows.Forms.TabPage();
			this.comboBox_CommWay = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.label_CommWay = new System.Windows.Forms.Label();
			this.tabPage_STN = new System.Windows.Forms.TabPage();
			this.comboBox_StnUseManualInput = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_StnMaxLength = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.comboBox_StnUseMaxLength = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_StnOverRange = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_StationSetup = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.label_StnUseManualInput = new System.Windows.Forms.Label();
			this.label_StnMaxLength = new System.Windows.Forms.Label();
			this.label_StnUseMaxLength = new System.Windows.Forms.Label();
			this.label_StnOverRange = new System.Windows.Forms.Label();
			this.label_StationSetup = new System.Windows.Forms.Label();
			this.groupBox_STN2 = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.groupBox_STN1 = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.tabPage_Form = new System.Windows.Forms.TabPage();
			this.comboBox_ThicknessMaxLength = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.comboBox_ThicknessUseMaxLength = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_OverRangeThickness = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_OverRangeXSection = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.label_ThicknessMaxLength = new System.Windows.Forms.Label();
			this.label_ThicknessUseManualInput = new System.Windows.Forms.Label();
			this.label_OverRangeThickness = new System.Windows.Forms.Label();
			this.label_OverRangeXSection = new System.Windows.Forms.Label();
			this.groupBox_Thickness = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPage_MSR.SuspendLayout();
			this.tabPage_STN.SuspendLayout();
			this.tabPage_Form.SuspendLayout();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.button_First, "button_First");
			componentResourceManager.ApplyResources(this.button_Second, "button_Second");
			componentResourceManager.ApplyResources(this.button_Third, "button_Third");
			componentResourceManager.ApplyResources(this.button_Fourth, "button_Fourth");
			this.panel_Top.Controls.Add(this.tabControl);
			componentResourceManager.ApplyResources(this.panel_Top, "panel_Top");
			this.tabControl.Controls.Add(this.tabPage_MSR);
			this.tabControl.Controls.Add(this.tabPage_STN);
			this.tabControl.Controls.Add(this.tabPage_Form);
			componentResourceManager.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabPage_MSR.Controls.Add(this.comboBox_CommWay);
			this.tabPage_MSR.Controls.Add(this.label_CommWay);
			componentResourceManager.ApplyResources(this.tabPage_MSR, "tabPage_MSR");
			this.tabPage_MSR.Name = "tabPage_MSR";
			this.comboBox_CommWay.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_CommWay.Items.Add(componentResourceManager.GetString("comboBox_CommWay.Items"));
			this.comboBox_CommWay.Items.Add(componentResourceManager.GetString("comboBox_CommWay.Items1"));
			componentResourceManager.ApplyResources(this.comboBox_CommWay, "comboBox_CommWay");
			this.comboBox_CommWay.Name = "comboBox_CommWay";
			this.comboBox_CommWay.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
			this.comboBox_CommWay.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			componentResourceManager.ApplyResources(this.label_CommWay, "label_CommWay");
			this.label_CommWay.Name = "label_CommWay";
			this.tabPage_STN.Controls.Add(this.comboBox_StnUseManualInput);
			this.tabPage_STN.Controls.Add(this.comboBox_StnMaxLength);
			this.tabPage_STN.Controls.Add(this.comboBox_StnUseMaxLength);
			this.tabPage_STN.Controls.Add(this.comboBox_StnOverRange);
			this.tabPage_STN.Controls.Add(this.comboBox_StationSetup);
			this.tabPage_STN.Controls.Add(this.label_StnUseManualInput);
			this.tabPage_STN.Controls.Add(this.label_StnMaxLength);
			this.tabPage_STN.Controls.Add(this.label_StnUseMaxLength);
			this.tabPage_STN.Controls.Add(this.label_StnOverRange);
			this.tabPage_STN.Controls.Add(this.label_StationSetup);
			this.tabPage_STN.Controls.Add(this.groupBox_STN2);
			this.tabPage_STN.Controls.Add(this.groupBox_STN1);
			componentResourceManager.ApplyResources(this.tabPage_STN, "tabPage_STN");
			this.tabPage_STN.Name = "tabPage_STN";
			this.comboBox_StnUseManualInput.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_StnUseManualInput.Items.Add(componentResourceManager.GetString("comboBox_StnUseManualInput.Items"));
			this.comboBox_StnUseManualInput.Items.Add(componentResourceManager.GetString("comboBox_StnUseManualInput.Items1"));
			componentResourceManager.ApplyResources(this.comboBox_StnUseManualInput, "comboBox_StnUseManualInput");
			this.comboBox_StnUseManualInput.Name = "comboBox_StnUseManualInput";
			this.comboBox_StnUseManualInput.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
			this.comboBox_StnUseManualInput.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			this.comboBox_StnMaxLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_StnMaxLength.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			componentResourceManager.ApplyResources(this.comboBox_StnMaxLength, "comboBox_StnMaxLength");
			this.comboBox_StnMaxLength.Max = 10000.0;
			this.comboBox_StnMaxLength.Min = 0.0;
			this.comboBox_StnMaxLength.Name = "comboBox_StnMaxLength";
			this.comboBox_StnMaxLength.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
			this.comboBox_StnUseMaxLength.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_StnUseMaxLength.Items.Add(componentResourceManager.GetString("comboBox_StnUseMaxLength.Items"));
			this.comboBox_StnUseMaxLength.Items.Add(componentResourceManager.GetString("comboBox_StnUseMaxLength.Items1"));
			componentResourceManager.ApplyResources(this.comboBox_StnUseMaxLength, "comboBox_StnUseMaxLength");
			this.comboBox_StnUseMaxLength.Name = "comboBox_StnUseMaxLength";
			this.comboBox_StnUseMaxLength.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
			this.comboBox_StnUseMaxLength.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			this.comboBox_StnUseMaxLength.SelectedIndexChanged += new System.EventHandler(this.comboBox_StnUseMaxLength_SelectedIndexChanged);
			this.comboBox_StnOverRange.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_StnOverRange.Items.Add(componentResourceManager.GetString("comboBox_StnOverRange.Items"));
			this.comboBox_StnOverRange.Items.Add(componentResourceManager.GetString("comboBox_StnOverRange.Items1"));
			componentResourceManager.ApplyResources(this.comboBox_StnOverRange, "comboBox_StnOverRange");
			this.comboBox_StnOverRange.Name = "comboBox_StnOverRange";
			this.comboBox_StnOverRange.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
			this.comboBox_StnOverRange.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			this.comboBox_StationSetup.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_StationSetup.Items.Add(componentResourceManager.GetString("comboBox_StationSetup.Items"));
			this.comboBox_StationSetup.Items.Add(componentResourceManager.GetString("comboBox_StationSetup.Items1"));
			componentResourceManager.ApplyResources(this.comboBox_StationSetup, "comboBox_StationSetup");
			this.comboBox_StationSetup.Name = "comboBox_StationSetup";
			this.comboBox_StationSetup.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
			this.comboBox_StationSetup.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			componentResourceManager.ApplyResources(this.label_StnUseManualInput, "label_StnUseManualInput");
			this.label_StnUseManualInput.Name = "label_StnUseManualInput";
			componentResourceManager.ApplyResources(this.label_StnMaxLength, "label_StnMaxLength");
			this.label_StnMaxLength.Name = "label_StnMaxLength";
			componentResourceManager.ApplyResources(this.label_StnUseMaxLength, "label_StnUseMaxLength");
			this.label_StnUseMaxLength.Name = "label_StnUseMaxLength";
			componentResourceManager.ApplyResources(this.label_StnOverRange, "label_StnOverRange");
			this.label_StnOverRange.Name = "label_StnOverRange";
			componentResourceManager.ApplyResources(this.label_StationSetup, "label_StationSetup");
			this.label_StationSetup.Name = "label_StationSetup";
			componentResourceManager.ApplyResources(this.groupBox_STN2, "groupBox_STN2");
			this.groupBox_STN2.Name = "groupBox_STN2";
			componentResourceManager.ApplyResources(this.groupBox_STN1, "groupBox_STN1");
			this.groupBox_STN1.Name = "groupBox_STN1";
			this.tabPage_Form.Controls.Add(this.comboBox_ThicknessMaxLength);
			this.tabPage_Form.Controls.Add(this.comboBox_ThicknessUseMaxLength);
			this.tabPage_Form.Controls.Add(this.comboBox_OverRangeThickness);
			this.tabPage_Form.Controls.Add(this.comboBox_OverRangeXSection);
			this.tabPage_Form.Controls.Add(this.label_ThicknessMaxLength);
			this.tabPage_Form.Controls.Add(this.label_ThicknessUseManualInput);
			this.tabPage_Form.Controls.Add(this.label_OverRangeThickness);
			this.tabPage_Form.Controls.Add(this.label_OverRangeXSection);
			this.tabPage_Form.Controls.Add(this.groupBox_Thickness);
			componentResourceManager.ApplyResources(this.tabPage_Form, "tabPage_Form");
			this.tabPage_Form.Name = "tabPage_Form";
			this.comboBox_ThicknessMaxLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_ThicknessMaxLength.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			componentResourceManager.ApplyResources(this.comboBox_ThicknessMaxLength, "comboBox_ThicknessMaxLength");
			this.comboBox_ThicknessMaxLength.Max = 10000.0;
			this.comboBox_ThicknessMaxLength.Min = 0.0;
			this.comboBox_ThicknessMaxLength.Name = "comboBox_ThicknessMaxLength";
			this.comboBox_ThicknessMaxLength.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
			this.comboBox_ThicknessUseMaxLength.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_ThicknessUseMaxLength.Items.Add(componentResourceManager.GetString("comboBox_ThicknessUseMaxLength.Items"));
			this.comboBox_ThicknessUseMaxLength.Items.Add(componentResourceManager.GetString("comboBox_ThicknessUseMaxLength.Items1"));
			componentResourceManager.ApplyResources(this.comboBox_ThicknessUseMaxLength, "comboBox_ThicknessUseMaxLength");
			this.comboBox_ThicknessUseMaxLength.Name = "comboBox_ThicknessUseMaxLength";
			this.comboBox_ThicknessUseMaxLength.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
			this.comboBox_ThicknessUseMaxLength.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			this.comboBox_ThicknessUseMaxLength.SelectedIndexChanged += new System.EventHandler(this.comboBox_ThicknessUseMaxLength_SelectedIndexChanged);
			this.comboBox_OverRangeThickness.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_OverRangeThickness.Items.Add(componentResourceManager.GetString("comboBox_OverRangeThickness.Items"));
			this.comboBox_OverRangeThickness.Items.Add(componentResourceManager.GetString("comboBox_OverRangeThickness.Items1"));
			componentResourceManager.ApplyResources(this.comboBox_OverRangeThickness, "comboBox_OverRangeThickness");
			this.comboBox_OverRangeThickness.Name = "comboBox_OverRangeThickness";
			this.comboBox_OverRangeThickness.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
			this.comboBox_OverRangeThickness.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			this.comboBox_OverRangeXSection.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_OverRangeXSection.Items.Add(componentResourceManager.GetString("comboBox_OverRangeXSection.Items"));
			this.comboBox_OverRangeXSection.Items.Add(componentResourceManager.GetString("comboBox_OverRangeXSection.Items1"));
			componentResourceManager.ApplyResources(this.comboBox_OverRangeXSection, "comboBox_OverRangeXSection");
			this.comboBox_OverRangeXSection.Name = "comboBox_OverRangeXSection";
			this.comboBox_OverRangeXSection.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
			this.comboBox_OverRangeXSection.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			componentResourceManager.ApplyResources(this.label_ThicknessMaxLength, "label_ThicknessMaxLength");
			this.label_ThicknessMaxLength.Name = "label_ThicknessMaxLength";
			componentResourceManager.ApplyResources(this.label_ThicknessUseManualInput, "label_ThicknessUseManualInput");
			this.label_ThicknessUseManualInput.Name = "label_ThicknessUseManualInput";
			componentResourceManager.ApplyResources(this.label_OverRangeThickness, "label_OverRangeThickness");
			this.label_OverRangeThickness.Name = "label_OverRangeThickness";
			componentResourceManager.ApplyResources(this.label_OverRangeXSection, "label_OverRangeXSection");
			this.label_OverRangeXSection.Name = "label_OverRangeXSection";
			componentResourceManager.ApplyResources(this.groupBox_Thickness, "groupBox_Thickness");
			this.groupBox_Thickness.Name = "groupBox_Thickness";
			base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			componentResourceManager.ApplyResources(this, "$this");
			base.HelpContents = "sett_debug";
			base.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
			base.Name = "DebugPrmSetForm";
			base.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			base.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabPage_MSR.ResumeLayout(false);
			this.tabPage_STN.ResumeLayout(false);
			this.tabPage_Form.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
