/*
 * Shows a two-tab dialog for choosing which coordinate points to list and how to sort them, and
 * saves the choices to the registry. The search tab filters by six category check boxes and
 * optional point-name and code text; the sort tab picks a sort key and direction. On load, a
 * SortItemData instance is filled from the registry, replaced by a preset for some search types,
 * and copied into the controls. On OK, the controls are copied back, written to the registry and
 * combo-box histories, and ButtonOK_Click is raised before the form closes. Point names chosen for
 * the center-point and deletable-point types are also kept in static fields for later presets.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
	public class SortPrmSettingsForm : BaseFormNextPrev
	{
		/// <summary>
		/// Last point name entered while SearchPointType was CenterPoint. It lives only in memory
		/// for the process, and GetCenterData reuses it only when UsePointName is set.
		/// </summary>
		private static string m_PointNameCenter = string.Empty;

		/// <summary>
		/// Same as m_PointNameCenter, but for DeleatablePoint searches; read back by
		/// GetDeleatablePoint.
		/// </summary>
		private static string m_PointNameDeletable = string.Empty;

		/// <summary>
		/// Data object supplied by the caller. GetSortItemData may swap it for a fresh preset
		/// instance, so a caller should read SortItem again after the form closes instead of
		/// keeping its own reference.
		/// </summary>
		private SortPrmSettingsForm.SortItemData m_SortItem;

		/// <summary>
		/// Selects the registry subkey for the per-type flags, which preset applies, and some label
		/// texts.
		/// </summary>
		private CoordSelectModule.Type m_SearchPointType = CoordSelectModule.Type.AllPoint;

		/// <summary>
		/// When true, the load step removes the sort tab and locks the name and code filters.
		/// </summary>
		private bool m_IsMap;

		private bool m_BlockClose_AfterOKButton;

		/// <summary>
		/// Backing delegate for the ButtonOK_Click event.
		/// </summary>
		private EventHandler bp;

		/// <summary>
		/// Code-list page created on first use when the form is not shown as a dialog, then reused.
		/// </summary>
		private CodeListSelectForm m_CodeList;

		/// <summary>
		/// Set after the first activation in page mode has run the load logic, so it runs only
		/// once.
		/// </summary>
		private bool m_Flag;

		/// <summary>
		/// Set after the first paint in dialog mode has placed the focus, so it happens only once.
		/// </summary>
		private bool m_OnPaintFlag;

		private IContainer components;

		private CheckBox checkBoxCP;

		private CheckBox checkBox_Code;

		private CheckBox checkBox_PointName;

		private CheckBox checkBoxUDF;

		private CheckBox checkBoxEM;

		private CheckBox checkBoxCC;

		private CheckBox checkBoxSS;

		private CheckBox checkBoxBM;

		private ComboBoxString comboBox_PointName;

		private ComboBoxString comboBox_Code;

		private TabControl tabControl;

		private TabPage tabPage_Serach;

		private TabPage tabPage_Sort;

		private BaseButton button_Code;

		private BaseGroupBox groupBox_SortWay;

		private RadioButton radioButton_SortPointName;

		private RadioButton radioButton_SortCoordID;

		private Panel panel_SortWay;

		private RadioButton radioButton_SortOrderHeight;

		private RadioButton radioButton_SortOrderLow;

		private BaseGroupBox groupBox_SortOrder;

		public CoordSelectModule.Type SearchPointType
		{
			get
			{
				return this.m_SearchPointType;
			}
			set
			{
				this.m_SearchPointType = value;
			}
		}

		/// <summary>
		/// Must be assigned before the form loads; if it is null, the load and OK steps skip all
		/// data transfer.
		/// </summary>
		public SortPrmSettingsForm.SortItemData SortItem
		{
			get
			{
				return this.m_SortItem;
			}
			set
			{
				this.m_SortItem = value;
			}
		}

		public bool IsMap
		{
			get
			{
				return this.m_IsMap;
			}
			set
			{
				this.m_IsMap = value;
			}
		}

		/// <summary>
		/// When true, OK still saves the settings and raises ButtonOK_Click but leaves the form
		/// open.
		/// </summary>
		public bool BlockClose_AfterOKButton
		{
			get
			{
				return this.m_BlockClose_AfterOKButton;
			}
			set
			{
				this.m_BlockClose_AfterOKButton = value;
			}
		}

		/// <summary>
		/// Adds and removes handlers without a lock: each loop combines with a snapshot of bp and
		/// swaps it in only if bp still equals that snapshot, retrying when another thread changed
		/// it in between.
		/// </summary>
		public event EventHandler ButtonOK_Click
		{
			add
			{
				EventHandler eventHandler = this.bp;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.bp, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler eventHandler = this.bp;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.bp, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
		}

		/// <summary>
		/// Design mode returns right after building the controls, so neither icon loading nor
		/// history reading runs in the designer. ReadStack fills each combo box's drop-down history
		/// from its own key.
		/// </summary>
		public SortPrmSettingsForm()
		{
			this.InitializeComponent();
			if (DesignSupport.IsDesignMode)
			{
				return;
			}
			this.groupBox_SortOrder.BackColor = this.BackColor;
			this.groupBox_SortWay.BackColor = this.BackColor;
			this.button_Code.Icon = AppResources.LoadIcon(IconType.CodeList);
			this.comboBox_PointName.ReadStack("Coordinate\\Sort\\PointName", string.Empty);
			this.comboBox_Code.ReadStack("Coordinate\\Sort\\CodeFrom", string.Empty);
			this.panel_SortWay.BackColor = this.BackColor;
		}

		/// <summary>
		/// Order matters: the data goes into the controls first, then the dependent enabled states
		/// and labels are derived from it, and the focus is set last, once the visible state is
		/// final.
		/// </summary>
		private void Event_Load(object sender, EventArgs e)
		{
			try
			{
				if (!DesignSupport.IsDesignMode)
				{
					this.GetSortItemData();
					// CheckStateChanged fires only on a real change, so the handlers are called
					// directly to sync the combo boxes even when the loaded state equals the
					// designer default.
					this.checkBox_PointName_CheckStateChanged(this, EventArgs.Empty);
					this.checkBox_Code_CheckStateChanged(this, EventArgs.Empty);
					if (this.SearchPointType != CoordSelectModule.Type.AllPoint || this.SearchPointType != CoordSelectModule.Type.AllPointControl || this.SearchPointType != CoordSelectModule.Type.OfficePrint || this.SearchPointType != CoordSelectModule.Type.StakeoutList)
					{
						// Each category check box takes its enabled state from the matching Enable
						// flag, so a preset can lock a category at the value it forced.
						this.checkBoxBM.Enabled = this.SortItem.EnableBM;
						this.checkBoxCC.Enabled = this.SortItem.EnableCC;
						this.checkBoxCP.Enabled = this.SortItem.EnableCP;
						this.checkBoxEM.Enabled = this.SortItem.EnableEM;
						this.checkBoxSS.Enabled = this.SortItem.EnableSS;
						this.checkBoxUDF.Enabled = this.SortItem.EnableUDF;
					}
					if (this.SearchPointType == CoordSelectModule.Type.CenterPoint)
					{
						// For center points the ID-based sort is relabelled with the cumulative
						// wording.
						this.radioButton_SortCoordID.Text = Properties.Resources.ListView_Cumulative;
					}
					this.SetInitializeSIP_Focus();
					if (this.IsMap)
					{
						// Index 1 is the sort tab; the count check keeps a second load from
						// removing the search tab.
						if (this.tabControl.TabPages.Count == 2)
						{
							this.tabControl.TabPages.RemoveAt(1);
						}
						this.checkBox_Code.Enabled = false;
						this.checkBox_PointName.Enabled = false;
					}
					base.SetTabAlignment(this.tabControl);
				}
			}
			catch (Exception caughtException)
			{
				ExceptionMessage.Show(caughtException);
			}
		}

		private void Event_CheckBoxPointName_CheckStateChanged(object sender, EventArgs e)
		{
			try
			{
				// The combo box is usable only while its check box is ticked, and it takes focus
				// as soon as it is enabled.
				this.comboBox_PointName.Enabled = this.checkBox_PointName.Checked;
				if (this.checkBox_PointName.Checked)
				{
					this.comboBox_PointName.Focus();
				}
			}
			catch (Exception caughtException)
			{
				ExceptionMessage.Show(caughtException);
			}
		}

		private void Event_CheckBoxCode_CheckStateChanged(object sender, EventArgs e)
		{
			try
			{
				// The code-list button follows the code filter, so a code can only be picked while
				// that filter is active.
				this.comboBox_Code.Enabled = this.checkBox_Code.Checked;
				this.button_Code.Enabled = this.checkBox_Code.Checked;
				if (this.checkBox_Code.Checked)
				{
					this.comboBox_Code.Focus();
				}
			}
			catch (Exception caughtException)
			{
				ExceptionMessage.Show(caughtException);
			}
		}

		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				base.Close();
			}
			catch (Exception caughtException)
			{
				ExceptionMessage.Show(caughtException);
			}
		}

		/// <summary>
		/// Steps run in order: the controls are copied into SortItem and saved to the registry, the
		/// combo histories are saved, and then subscribers are notified, so they see the new
		/// values. Close mode depends on ShowFlag: CloseOK in dialog mode, a plain Close otherwise.
		/// </summary>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				this.SetSortItemData();
				this.WriteStack();
				if (this.bp != null)
				{
					this.bp(this, EventArgs.Empty);
				}
				if (!this.BlockClose_AfterOKButton)
				{
					if (base.ShowFlag)
					{
						base.CloseOK();
					}
					else
					{
						base.Close();
					}
				}
			}
			catch (Exception caughtException)
			{
				ExceptionMessage.Show(caughtException);
			}
		}

		private void WriteStack()
		{
			this.comboBox_PointName.WriteStack();
			this.comboBox_Code.WriteStack();
		}

		/// <summary>
		/// In dialog mode the code list opens modally and is disposed at once; in page mode one
		/// cached page is added, then shown by navigation, and its CoordListClick event delivers
		/// the chosen code.
		/// </summary>
		private void Event_ButtonCodeList_Click(object sender, EventArgs e)
		{
			try
			{
				if (base.ShowFlag)
				{
					using (CodeListSelectForm codeListSelectForm = new CodeListSelectForm())
					{
						if (DialogResult.OK == codeListSelectForm.ShowDialog())
						{
							this.comboBox_Code.Text = codeListSelectForm.SelectedCode.Code;
						}
					}
				}
				else
				{
					if (this.m_CodeList == null)
					{
						this.m_CodeList = new CodeListSelectForm();
						this.m_CodeList.CoordListClick += new EventHandler(this.codeListForm_ButtonOK_Click);
						this.Add(this.m_CodeList);
					}
					this.MoveToThePage(this.m_CodeList);
				}
			}
			catch (Exception caughtException)
			{
				ExceptionMessage.Show(caughtException);
			}
		}

		private void codeListForm_ButtonOK_Click(object sender, EventArgs e)
		{
			this.comboBox_Code.Text = this.m_CodeList.SelectedCode.Code;
		}

		/// <summary>
		/// Only radioButton_SortCoordID has this handler, but both sort-key buttons share one group
		/// box, so switching either one changes CoordID's Checked state and runs it. The direction
		/// labels read new/old for IDs, start/end for center points and A/Z for names.
		/// </summary>
		private void Event_RadioButtonSortWay_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.radioButton_SortCoordID.Checked)
				{
					if (this.SearchPointType == CoordSelectModule.Type.CenterPoint)
					{
						this.radioButton_SortOrderLow.Text = AppResources.SortOrderTitle_FromStart;
						this.radioButton_SortOrderHeight.Text = AppResources.SortOrderTitle_FromEnd;
					}
					else
					{
						this.radioButton_SortOrderLow.Text = AppResources.SortOrderTitle_New;
						this.radioButton_SortOrderHeight.Text = AppResources.SortOrderTitle_Old;
					}
				}
				else
				{
					this.radioButton_SortOrderLow.Text = AppResources.SortOrderTitle_FromA;
					this.radioButton_SortOrderHeight.Text = AppResources.SortOrderTitle_FromZ;
				}
			}
			catch (Exception caughtException)
			{
				ExceptionMessage.Show(caughtException);
			}
		}

		/// <summary>
		/// On returning to the search tab, focus goes to the first active text filter: the point
		/// name first, otherwise the code.
		/// </summary>
		private void Event_TtabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.tabControl.SelectedIndex == 0)
				{
					if (this.SortItem.UsePointName)
					{
						this.comboBox_PointName.Focus();
					}
					else
					{
						if (!this.SortItem.UsePointName && this.SortItem.UseCode)
						{
							this.comboBox_Code.Focus();
						}
					}
				}
			}
			catch (Exception caughtException)
			{
				ExceptionMessage.Show(caughtException);
			}
		}

		/// <summary>
		/// In page mode the first activation performs the load work once; later activations only
		/// restore the input focus.
		/// </summary>
		protected override void OnActivated()
		{
			base.OnActivated();
			if (!base.ShowFlag)
			{
				if (!this.m_Flag)
				{
					this.form_Load(this, EventArgs.Empty);
					this.m_Flag = true;
					return;
				}
				this.SetInitializeSIP_Focus();
			}
		}

		/// <summary>
		/// Dialog mode places the initial focus on the first paint only, because m_OnPaintFlag
		/// stops repeats.
		/// </summary>
		protected override void OnPaint()
		{
			base.OnPaint();
			if (base.ShowFlag && !this.m_OnPaintFlag)
			{
				this.SetInitializeSIP_Focus();
				this.m_OnPaintFlag = true;
			}
		}

		/// <summary>
		/// Preset for exception road points. It reads no per-type registry values, so CC, CP, SS
		/// and UDF keep the constructor default of on, while BM and EM are forced off and locked.
		/// </summary>
		internal static SortPrmSettingsForm.SortItemData GetExceptionRoadPointData()
		{
			SortPrmSettingsForm.SortItemData sortItemData = new SortPrmSettingsForm.SortItemData();
			sortItemData.EnableCC = true;
			sortItemData.EnableCP = true;
			sortItemData.EnableSS = true;
			sortItemData.EnableUDF = true;
			sortItemData.UseBM = false;
			sortItemData.EnableBM = false;
			sortItemData.UseEM = false;
			sortItemData.EnableEM = false;
			return sortItemData;
		}

		/// <summary>
		/// Preset for center points: every category is locked, with EM forced on and the rest off.
		/// The name filter state comes from the CenterPoint registry key, but the name itself comes
		/// from m_PointNameCenter.
		/// </summary>
		internal static SortPrmSettingsForm.SortItemData GetCenterData()
		{
			SortPrmSettingsForm.SortItemData sortItemData = new SortPrmSettingsForm.SortItemData();
			sortItemData.ReadSortPrmCoord(CoordSelectModule.Type.CenterPoint);
			if (sortItemData.UsePointName)
			{
				sortItemData.PointName = SortPrmSettingsForm.m_PointNameCenter;
			}
			sortItemData.UseCC = false;
			sortItemData.EnableCC = false;
			sortItemData.UseCP = false;
			sortItemData.EnableCP = false;
			sortItemData.UseSS = false;
			sortItemData.EnableSS = false;
			sortItemData.UseUDF = false;
			sortItemData.EnableUDF = false;
			sortItemData.UseBM = false;
			sortItemData.EnableBM = false;
			sortItemData.UseEM = true;
			sortItemData.EnableEM = false;
			return sortItemData;
		}

		/// <summary>
		/// Preset for control and benchmark points: CP and BM keep their registry values and stay
		/// editable, while CC, SS, UDF and EM are forced off and locked.
		/// </summary>
		internal static SortPrmSettingsForm.SortItemData GetControlAndBMData()
		{
			SortPrmSettingsForm.SortItemData sortItemData = new SortPrmSettingsForm.SortItemData();
			sortItemData.ReadSortPrmCoord(CoordSelectModule.Type.ControlAndBMPoint);
			sortItemData.UseCC = false;
			sortItemData.EnableCC = false;
			sortItemData.EnableCP = true;
			sortItemData.UseSS = false;
			sortItemData.EnableSS = false;
			sortItemData.UseUDF = false;
			sortItemData.EnableUDF = false;
			sortItemData.EnableBM = true;
			sortItemData.UseEM = false;
			sortItemData.EnableEM = false;
			return sortItemData;
		}

		/// <summary>
		/// Preset for deletable points: CP, BM and EM are forced off and locked, the other
		/// categories keep their registry values, and the name is restored from
		/// m_PointNameDeletable.
		/// </summary>
		internal static SortPrmSettingsForm.SortItemData GetDeleatablePoint()
		{
			SortPrmSettingsForm.SortItemData sortItemData = new SortPrmSettingsForm.SortItemData();
			sortItemData.ReadSortPrmCoord(CoordSelectModule.Type.DeleatablePoint);
			if (sortItemData.UsePointName)
			{
				sortItemData.PointName = SortPrmSettingsForm.m_PointNameDeletable;
			}
			sortItemData.UseCP = false;
			sortItemData.EnableCP = false;
			sortItemData.UseBM = false;
			sortItemData.EnableBM = false;
			sortItemData.UseEM = false;
			sortItemData.EnableEM = false;
			return sortItemData;
		}

		/// <summary>
		/// Selects the newest history entry in each combo box whose stored filter text is not
		/// empty.
		/// </summary>
		internal void SetInitializeComboBox()
		{
			if (this.m_SortItem.PointName != string.Empty)
			{
				this.comboBox_PointName.SelectFirstStackItem();
			}
			if (this.m_SortItem.Code != string.Empty)
			{
				this.comboBox_Code.SelectFirstStackItem();
			}
		}

		/// <summary>
		/// On the search tab, focus goes to the point-name box, or to the code box when only the
		/// code filter is active. On the sort tab there is no text to enter, so the soft input
		/// panel is closed.
		/// </summary>
		internal void SetInitializeSIP_Focus()
		{
			if (this.tabControl != null)
			{
				if (this.tabControl.SelectedIndex == 0)
				{
					if (this.SortItem.UsePointName)
					{
						this.comboBox_PointName.Focus();
					}
					if (!this.SortItem.UsePointName && this.SortItem.UseCode)
					{
						this.comboBox_Code.Focus();
						return;
					}
				}
				else
				{
					base.SIPClose();
				}
			}
		}

		/// <summary>
		/// SortItem is refreshed from the per-type key, and ReadSortItemData may then replace it,
		/// so every control value below comes from the final object. The sort-way handler is called
		/// directly because setting Checked on a button that is already checked raises no event,
		/// and the labels would stay stale.
		/// </summary>
		private void GetSortItemData()
		{
			if (this.SortItem != null)
			{
				this.SortItem.ReadSortPrmCoord(this.SearchPointType);
				this.ReadSortItemData();
				this.checkBoxBM.Checked = this.SortItem.UseBM;
				this.checkBoxCC.Checked = this.SortItem.UseCC;
				this.checkBoxCP.Checked = this.SortItem.UseCP;
				this.checkBoxEM.Checked = this.SortItem.UseEM;
				this.checkBoxSS.Checked = this.SortItem.UseSS;
				this.checkBoxUDF.Checked = this.SortItem.UseUDF;
				this.checkBox_PointName.Checked = this.SortItem.UsePointName;
				this.comboBox_PointName.Text = this.SortItem.PointName;
				this.checkBox_Code.Checked = this.SortItem.UseCode;
				this.comboBox_Code.Text = this.SortItem.Code;
				if (this.SortItem.SortType == SortPrmSettingsForm.SortType.CoordID)
				{
					this.radioButton_SortCoordID.Checked = true;
				}
				else
				{
					this.radioButton_SortPointName.Checked = true;
				}
				this.radioButton_SortWay_CheckedChanged(this, EventArgs.Empty);
				// SortOrder false maps to the Low button and true to the Height button, mirroring
				// SetSortItemData.
				if (!this.SortItem.SortOrder)
				{
					this.radioButton_SortOrderLow.Checked = true;
					return;
				}
				this.radioButton_SortOrderHeight.Checked = true;
			}
		}

		/// <summary>
		/// Three search types get a new preset object; every other type keeps the object just
		/// filled from the registry.
		/// </summary>
		private void ReadSortItemData()
		{
			switch (this.SearchPointType)
			{
			case CoordSelectModule.Type.CenterPoint:
				this.SortItem = SortPrmSettingsForm.GetCenterData();
				return;
			case CoordSelectModule.Type.ExceptionRoadPoint:
				this.SortItem = SortPrmSettingsForm.GetExceptionRoadPointData();
				return;
			case CoordSelectModule.Type.ControlAndBMPoint:
				this.SortItem = SortPrmSettingsForm.GetControlAndBMData();
				return;
			default:
				return;
			}
		}

		/// <summary>
		/// Copies the controls back into SortItem, including the flags of locked categories, and
		/// then writes the common sort key and direction plus the per-type flags. The text filters
		/// are not written here; they persist through the combo histories and the static name
		/// fields.
		/// </summary>
		private void SetSortItemData()
		{
			if (this.SortItem != null)
			{
				this.SortItem.UseBM = this.checkBoxBM.Checked;
				this.SortItem.UseCC = this.checkBoxCC.Checked;
				this.SortItem.UseCP = this.checkBoxCP.Checked;
				this.SortItem.UseEM = this.checkBoxEM.Checked;
				this.SortItem.UseSS = this.checkBoxSS.Checked;
				this.SortItem.UseUDF = this.checkBoxUDF.Checked;
				this.SortItem.UsePointName = this.checkBox_PointName.Checked;
				this.SortItem.PointName = this.comboBox_PointName.Text;
				if (this.SearchPointType == CoordSelectModule.Type.CenterPoint)
				{
					SortPrmSettingsForm.m_PointNameCenter = this.comboBox_PointName.Text;
				}
				if (this.SearchPointType == CoordSelectModule.Type.DeleatablePoint)
				{
					SortPrmSettingsForm.m_PointNameDeletable = this.comboBox_PointName.Text;
				}
				this.SortItem.UseCode = this.checkBox_Code.Checked;
				this.SortItem.Code = this.comboBox_Code.Text;
				if (this.radioButton_SortCoordID.Checked)
				{
					this.SortItem.SortType = SortPrmSettingsForm.SortType.CoordID;
				}
				else
				{
					this.SortItem.SortType = SortPrmSettingsForm.SortType.PointName;
				}
				if (this.radioButton_SortOrderLow.Checked)
				{
					this.SortItem.SortOrder = false;
				}
				else
				{
					this.SortItem.SortOrder = true;
				}
				this.SortItem.WriteSortPrmCommon();
				this.SortItem.WriteSortPrmCoord(this.SearchPointType);
			}
		}

		/// <summary>
		/// The wrappers below forward designer-wired events to the Event_ handlers, which carry the
		/// error handling.
		/// </summary>
		private void form_Load(object sender, EventArgs e)
		{
			this.Event_Load(sender, e);
		}

		private void checkBox_PointName_CheckStateChanged(object sender, EventArgs e)
		{
			this.Event_CheckBoxPointName_CheckStateChanged(sender, e);
		}

		private void checkBox_Code_CheckStateChanged(object sender, EventArgs e)
		{
			this.Event_CheckBoxCode_CheckStateChanged(sender, e);
		}

		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			this.Event_ButtonCancel_Click(sender, e);
		}

		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			this.Event_ButtonOK_Click(sender, e);
		}

		private void button_Code_Click(object sender, EventArgs e)
		{
			this.Event_ButtonCodeList_Click(sender, e);
		}

		private void radioButton_SortWay_CheckedChanged(object sender, EventArgs e)
		{
			this.Event_RadioButtonSortWay_CheckedChanged(sender, e);
		}

		private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.Event_TtabControl_SelectedIndexChanged(sender, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls, applies the localized layout from the form's resources, and wires
		/// the events; the base form's OK, Cancel and Load events are hooked last.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SortPrmSettingsForm));
			this.checkBoxCP = new CheckBox();
			this.checkBoxBM = new CheckBox();
			this.checkBoxSS = new CheckBox();
			this.checkBoxCC = new CheckBox();
			this.checkBoxEM = new CheckBox();
			this.checkBoxUDF = new CheckBox();
			this.checkBox_PointName = new CheckBox();
			this.checkBox_Code = new CheckBox();
			this.comboBox_PointName = new ComboBoxString(this.components);
			this.comboBox_Code = new ComboBoxString(this.components);
			this.tabControl = new TabControl();
			this.tabPage_Serach = new TabPage();
			this.button_Code = new BaseButton();
			this.tabPage_Sort = new TabPage();
			this.panel_SortWay = new Panel();
			this.radioButton_SortOrderHeight = new RadioButton();
			this.radioButton_SortOrderLow = new RadioButton();
			this.groupBox_SortOrder = new BaseGroupBox();
			this.groupBox_SortWay = new BaseGroupBox();
			this.radioButton_SortCoordID = new RadioButton();
			this.radioButton_SortPointName = new RadioButton();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPage_Serach.SuspendLayout();
			this.tabPage_Sort.SuspendLayout();
			this.panel_SortWay.SuspendLayout();
			this.groupBox_SortWay.SuspendLayout();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.button_First, "button_First");
			componentResourceManager.ApplyResources(this.button_Second, "button_Second");
			componentResourceManager.ApplyResources(this.button_Third, "button_Third");
			componentResourceManager.ApplyResources(this.button_Fourth, "button_Fourth");
			this.panel_Top.Controls.Add(this.tabControl);
			componentResourceManager.ApplyResources(this.panel_Top, "panel_Top");
			componentResourceManager.ApplyResources(this.checkBoxCP, "checkBoxCP");
			this.checkBoxCP.Name = "checkBoxCP";
			componentResourceManager.ApplyResources(this.checkBoxBM, "checkBoxBM");
			this.checkBoxBM.Name = "checkBoxBM";
			componentResourceManager.ApplyResources(this.checkBoxSS, "checkBoxSS");
			this.checkBoxSS.Name = "checkBoxSS";
			componentResourceManager.ApplyResources(this.checkBoxCC, "checkBoxCC");
			this.checkBoxCC.Name = "checkBoxCC";
			componentResourceManager.ApplyResources(this.checkBoxEM, "checkBoxEM");
			this.checkBoxEM.Name = "checkBoxEM";
			componentResourceManager.ApplyResources(this.checkBoxUDF, "checkBoxUDF");
			this.checkBoxUDF.Name = "checkBoxUDF";
			componentResourceManager.ApplyResources(this.checkBox_PointName, "checkBox_PointName");
			this.checkBox_PointName.Name = "checkBox_PointName";
			this.checkBox_PointName.CheckStateChanged += new EventHandler(this.checkBox_PointName_CheckStateChanged);
			componentResourceManager.ApplyResources(this.checkBox_Code, "checkBox_Code");
			this.checkBox_Code.Name = "checkBox_Code";
			this.checkBox_Code.CheckStateChanged += new EventHandler(this.checkBox_Code_CheckStateChanged);
			this.comboBox_PointName.DropDownStyle = ComboBoxStyle.DropDown;
			this.comboBox_PointName.DropDownStyleEx = ComboBoxStyle.DropDown;
			this.comboBox_PointName.JobDepend = true;
			componentResourceManager.ApplyResources(this.comboBox_PointName, "comboBox_PointName");
			this.comboBox_PointName.Name = "comboBox_PointName";
			this.comboBox_PointName.Null = true;
			this.comboBox_PointName.TwoByte = StringType.ASCII;
			this.comboBox_PointName.Type = ComboBoxStringType.Default;
			this.comboBox_Code.DropDownStyle = ComboBoxStyle.DropDown;
			this.comboBox_Code.DropDownStyleEx = ComboBoxStyle.DropDown;
			this.comboBox_Code.JobDepend = true;
			componentResourceManager.ApplyResources(this.comboBox_Code, "comboBox_Code");
			this.comboBox_Code.Name = "comboBox_Code";
			this.comboBox_Code.Null = true;
			this.comboBox_Code.TwoByte = StringType.ASCII;
			this.comboBox_Code.Type = ComboBoxStringType.Default;
			componentResourceManager.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.Controls.Add(this.tabPage_Serach);
			this.tabControl.Controls.Add(this.tabPage_Sort);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.SelectedIndexChanged += new EventHandler(this.tabControl_SelectedIndexChanged);
			componentResourceManager.ApplyResources(this.tabPage_Serach, "tabPage_Serach");
			this.tabPage_Serach.Controls.Add(this.button_Code);
			this.tabPage_Serach.Controls.Add(this.checkBoxCP);
			this.tabPage_Serach.Controls.Add(this.checkBoxBM);
			this.tabPage_Serach.Controls.Add(this.checkBoxSS);
			this.tabPage_Serach.Controls.Add(this.comboBox_Code);
			this.tabPage_Serach.Controls.Add(this.checkBox_Code);
			this.tabPage_Serach.Controls.Add(this.checkBoxCC);
			this.tabPage_Serach.Controls.Add(this.checkBoxEM);
			this.tabPage_Serach.Controls.Add(this.comboBox_PointName);
			this.tabPage_Serach.Controls.Add(this.checkBoxUDF);
			this.tabPage_Serach.Controls.Add(this.checkBox_PointName);
			this.tabPage_Serach.Name = "tabPage_Serach";
			this.button_Code.ButtonType = ButtonType.Normal;
			this.button_Code.ImagePosition = ImagePosition.Center;
			componentResourceManager.ApplyResources(this.button_Code, "button_Code");
			this.button_Code.Name = "button_Code";
			this.button_Code.Click += new EventHandler(this.button_Code_Click);
			componentResourceManager.ApplyResources(this.tabPage_Sort, "tabPage_Sort");
			this.tabPage_Sort.Controls.Add(this.panel_SortWay);
			this.tabPage_Sort.Name = "tabPage_Sort";
			this.panel_SortWay.Controls.Add(this.radioButton_SortOrderHeight);
			this.panel_SortWay.Controls.Add(this.radioButton_SortOrderLow);
			this.panel_SortWay.Controls.Add(this.groupBox_SortOrder);
			this.panel_SortWay.Controls.Add(this.groupBox_SortWay);
			componentResourceManager.ApplyResources(this.panel_SortWay, "panel_SortWay");
			this.panel_SortWay.Name = "panel_SortWay";
			componentResourceManager.ApplyResources(this.radioButton_SortOrderHeight, "radioButton_SortOrderHeight");
			this.radioButton_SortOrderHeight.Name = "radioButton_SortOrderHeight";
			componentResourceManager.ApplyResources(this.radioButton_SortOrderLow, "radioButton_SortOrderLow");
			this.radioButton_SortOrderLow.Name = "radioButton_SortOrderLow";
			componentResourceManager.ApplyResources(this.groupBox_SortOrder, "groupBox_SortOrder");
			this.groupBox_SortOrder.Name = "groupBox_SortOrder";
			this.groupBox_SortWay.Controls.Add(this.radioButton_SortCoordID);
			this.groupBox_SortWay.Controls.Add(this.radioButton_SortPointName);
			componentResourceManager.ApplyResources(this.groupBox_SortWay, "groupBox_SortWay");
			this.groupBox_SortWay.Name = "groupBox_SortWay";
			componentResourceManager.ApplyResources(this.radioButton_SortCoordID, "radioButton_SortCoordID");
			this.radioButton_SortCoordID.Name = "radioButton_SortCoordID";
			this.radioButton_SortCoordID.CheckedChanged += new EventHandler(this.radioButton_SortWay_CheckedChanged);
			componentResourceManager.ApplyResources(this.radioButton_SortPointName, "radioButton_SortPointName");
			this.radioButton_SortPointName.Name = "radioButton_SortPointName";
			base.ActiveControl = this.comboBox_PointName;
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			componentResourceManager.ApplyResources(this, "$this");
			base.HelpContents = "coord_sort";
			base.Name = "SortPrmSettingsForm";
			base.PanelBottom = false;
			base.PanelButton = false;
			base.ButtonCancelClick += new EventHandler(this.form_ButtonCancel_Click);
			base.Load += new EventHandler(this.form_Load);
			base.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabPage_Serach.ResumeLayout(false);
			this.tabPage_Sort.ResumeLayout(false);
			this.panel_SortWay.ResumeLayout(false);
			this.groupBox_SortWay.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Holds one set of search and sort choices. Each Use flag is whether a filter is on, and
		/// each Enable flag is whether the user may change it. The sort key and direction live in
		/// one common registry key, while the Use flags live in a subkey chosen by the search type.
		/// PointName and Code are not persisted by this class.
		/// </summary>
		public class SortItemData
		{
			private const string RegKey = "Settings\\Sort";

			private const string RegValueWay = "Way";

			private const string RegValueUseCC = "UseCC";

			private const string RegValueUseSS = "UseSS";

			private const string RegValueUseUDF = "UseUDF";

			private const string RegValueUseBM = "UseBM";

			private const string RegValueUseCP = "UseCP";

			private const string RegValueUseEM = "UseEM";

			private const string RegValueUsePointName = "UsePointName";

			private const string RegValueUseCode = "UseCode";

			private const string RegValueDir = "Direction";

			private bool m_UsePointName;

			private bool m_UseCode;

			private bool m_SortOrder;

			private SortPrmSettingsForm.SortType m_SortType;

			/// <summary>
			/// All category and Enable flags start as true, so a preset that sets only some of them
			/// leaves the rest on and editable.
			/// </summary>
			private bool m_UseCC = true;

			private bool m_UseSS = true;

			private bool m_UseUDF = true;

			private bool m_UseBM = true;

			private bool m_UseCP = true;

			private bool m_UseEM = true;

			private string m_PointName = string.Empty;

			private string m_Code = string.Empty;

			private bool m_EnableCC = true;

			private bool m_EnableSS = true;

			private bool m_EnableUDF = true;

			private bool m_EnableBM = true;

			private bool m_EnableCP = true;

			private bool m_EnableEM = true;

			public bool UseCC
			{
				get
				{
					return this.m_UseCC;
				}
				set
				{
					this.m_UseCC = value;
				}
			}

			public bool UseSS
			{
				get
				{
					return this.m_UseSS;
				}
				set
				{
					this.m_UseSS = value;
				}
			}

			public bool UseUDF
			{
				get
				{
					return this.m_UseUDF;
				}
				set
				{
					this.m_UseUDF = value;
				}
			}

			public bool UseBM
			{
				get
				{
					return this.m_UseBM;
				}
				set
				{
					this.m_UseBM = value;
				}
			}

			public bool UseCP
			{
				get
				{
					return this.m_UseCP;
				}
				set
				{
					this.m_UseCP = value;
				}
			}

			public bool UseEM
			{
				get
				{
					return this.m_UseEM;
				}
				set
				{
					this.m_UseEM = value;
				}
			}

			public bool UsePointName
			{
				get
				{
					return this.m_UsePointName;
				}
				set
				{
					this.m_UsePointName = value;
				}
			}

			public string PointName
			{
				get
				{
					return this.m_PointName;
				}
				set
				{
					this.m_PointName = value;
				}
			}

			public bool UseCode
			{
				get
				{
					return this.m_UseCode;
				}
				set
				{
					this.m_UseCode = value;
				}
			}

			public string Code
			{
				get
				{
					return this.m_Code;
				}
				set
				{
					this.m_Code = value;
				}
			}

			public bool SortOrder
			{
				get
				{
					return this.m_SortOrder;
				}
				set
				{
					this.m_SortOrder = value;
				}
			}

			public SortPrmSettingsForm.SortType SortType
			{
				get
				{
					return this.m_SortType;
				}
				set
				{
					this.m_SortType = value;
				}
			}

			public bool EnableCC
			{
				get
				{
					return this.m_EnableCC;
				}
				set
				{
					this.m_EnableCC = value;
				}
			}

			public bool EnableSS
			{
				get
				{
					return this.m_EnableSS;
				}
				set
				{
					this.m_EnableSS = value;
				}
			}

			public bool EnableUDF
			{
				get
				{
					return this.m_EnableUDF;
				}
				set
				{
					this.m_EnableUDF = value;
				}
			}

			public bool EnableBM
			{
				get
				{
					return this.m_EnableBM;
				}
				set
				{
					this.m_EnableBM = value;
				}
			}

			public bool EnableCP
			{
				get
				{
					return this.m_EnableCP;
				}
				set
				{
					this.m_EnableCP = value;
				}
			}

			public bool EnableEM
			{
				get
				{
					return this.m_EnableEM;
				}
				set
				{
					this.m_EnableEM = value;
				}
			}

			/// <summary>
			/// Each new instance already holds the stored sort key and direction, so presets
			/// inherit them.
			/// </summary>
			public SortItemData()
			{
				this.ReadSortPrmCommon();
			}

			/// <summary>
			/// Way 0 means CoordID and any other value means PointName. Direction 0 means SortOrder
			/// false; for example, a stored 2 reads as true.
			/// </summary>
			public void ReadSortPrmCommon()
			{
				int registryValue = (int)RegistryMgr.GetValue(RegKey, RegValueWay, 0);
				if (registryValue == 0)
				{
					this.SortType = SortPrmSettingsForm.SortType.CoordID;
				}
				else
				{
					this.SortType = SortPrmSettingsForm.SortType.PointName;
				}
				registryValue = (int)RegistryMgr.GetValue(RegKey, RegValueDir, 0);
				if (registryValue == 0)
				{
					this.SortOrder = false;
					return;
				}
				this.SortOrder = true;
			}

			/// <summary>
			/// Category flags default to 1 (on) and the name and code flags to 0 (off) when a value
			/// is absent. Any nonzero value counts as true.
			/// </summary>
			public void ReadSortPrmCoord(CoordSelectModule.Type searchPointType)
			{
				string regKey = this.GetRegKey(searchPointType);
				int registryValue = (int)RegistryMgr.GetValue(regKey, RegValueUseCC, 1);
				this.UseCC = this.IntToBool(registryValue);
				registryValue = (int)RegistryMgr.GetValue(regKey, RegValueUseSS, 1);
				this.UseSS = this.IntToBool(registryValue);
				registryValue = (int)RegistryMgr.GetValue(regKey, RegValueUseUDF, 1);
				this.UseUDF = this.IntToBool(registryValue);
				registryValue = (int)RegistryMgr.GetValue(regKey, RegValueUseBM, 1);
				this.UseBM = this.IntToBool(registryValue);
				registryValue = (int)RegistryMgr.GetValue(regKey, RegValueUseCP, 1);
				this.UseCP = this.IntToBool(registryValue);
				registryValue = (int)RegistryMgr.GetValue(regKey, RegValueUseEM, 1);
				this.UseEM = this.IntToBool(registryValue);
				registryValue = (int)RegistryMgr.GetValue(regKey, RegValueUsePointName, 0);
				this.UsePointName = this.IntToBool(registryValue);
				registryValue = (int)RegistryMgr.GetValue(regKey, RegValueUseCode, 0);
				this.UseCode = this.IntToBool(registryValue);
			}

			private bool IntToBool(int input)
			{
				if (input == 0)
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// For example, CenterPoint gives Path.Combine("Settings", "Sort\\CenterPoint"), that
			/// is "Settings\\Sort\\CenterPoint". Types without their own case share
			/// "Settings\\Sort", the same key that holds the common Way and Direction values.
			/// </summary>
			private string GetRegKey(CoordSelectModule.Type searchPointType)
			{
				string settingsKey = "Settings";
				switch (searchPointType)
				{
				case CoordSelectModule.Type.CenterPoint:
					return Path.Combine(settingsKey, "Sort\\CenterPoint");
				case CoordSelectModule.Type.AllPointControl:
					return Path.Combine(settingsKey, "Sort\\ControlJob");
				case CoordSelectModule.Type.ExceptionRoadPoint:
					return Path.Combine(settingsKey, "Sort\\ExceptionRoadPoint");
				case CoordSelectModule.Type.ControlAndBMPoint:
					return Path.Combine(settingsKey, "Sort\\ControlAndBMPoint");
				case CoordSelectModule.Type.OfficePrint:
					return Path.Combine(settingsKey, "Sort\\OfficePrint");
				case CoordSelectModule.Type.StakeoutList:
					return Path.Combine(settingsKey, "Sort\\StakeoutList");
				default:
					return Path.Combine(settingsKey, "Sort");
				}
			}

			/// <summary>
			/// Writes the inverse of ReadSortPrmCommon: CoordID and ascending are stored as 0, the
			/// others as 1.
			/// </summary>
			public void WriteSortPrmCommon()
			{
				int registryValue;
				if (this.SortType == SortPrmSettingsForm.SortType.CoordID)
				{
					registryValue = 0;
				}
				else
				{
					registryValue = 1;
				}
				RegistryMgr.SetValue(RegKey, RegValueWay, registryValue);
				if (!this.SortOrder)
				{
					registryValue = 0;
				}
				else
				{
					registryValue = 1;
				}
				RegistryMgr.SetValue(RegKey, RegValueDir, registryValue);
			}

			/// <summary>
			/// Writes all eight Use flags as 0 or 1 under the same subkey ReadSortPrmCoord reads,
			/// so a round trip keeps them.
			/// </summary>
			public void WriteSortPrmCoord(CoordSelectModule.Type searchPointType)
			{
				string regKey = this.GetRegKey(searchPointType);
				int registryValue = this.BoolToInt(this.UseCC);
				RegistryMgr.SetValue(regKey, RegValueUseCC, registryValue);
				registryValue = this.BoolToInt(this.UseSS);
				RegistryMgr.SetValue(regKey, RegValueUseSS, registryValue);
				registryValue = this.BoolToInt(this.UseUDF);
				RegistryMgr.SetValue(regKey, RegValueUseUDF, registryValue);
				registryValue = this.BoolToInt(this.UseBM);
				RegistryMgr.SetValue(regKey, RegValueUseBM, registryValue);
				registryValue = this.BoolToInt(this.UseCP);
				RegistryMgr.SetValue(regKey, RegValueUseCP, registryValue);
				registryValue = this.BoolToInt(this.UseEM);
				RegistryMgr.SetValue(regKey, RegValueUseEM, registryValue);
				registryValue = this.BoolToInt(this.UsePointName);
				RegistryMgr.SetValue(regKey, RegValueUsePointName, registryValue);
				registryValue = this.BoolToInt(this.UseCode);
				RegistryMgr.SetValue(regKey, RegValueUseCode, registryValue);
			}

			private int BoolToInt(bool input)
			{
				if (!input)
				{
					return 0;
				}
				return 1;
			}
		}

		/// <summary>
		/// Stored in the registry Way value as 0 for CoordID and 1 for PointName.
		/// </summary>
		public enum SortType
		{
			CoordID,
			PointName
		}
	}
}
