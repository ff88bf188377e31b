/*
 * Lets the user choose a log filter: a time range (all, today, week, or a custom span set with
 * from/to pickers) and a work class plus a family within that class. On page load it rebuilds
 * static combo item arrays, whose contents depend on installed package checks, and then copies the
 * current LogSettings into the radio buttons, date pickers and both combos. Changing the class
 * rebinds the family combo to that class's list, and checking the span radio enables the date
 * controls. SetupCurrentLogSettings writes the controls back into the same LogSettings object, and
 * CompareDateTime checks that the dates are in order.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	public class BaseLogConditionForm : BaseFormNextPrev
	{
		/// <summary>
		/// Pairs a display text with a class code. The combo binds to it through DisplayMember
		/// "DisplayName", so the property name must stay in step with that string.
		/// </summary>
		private struct ClassComboItem
		{
			private string displayNameField;

			private LogSettings.LogClassCode classCodeField;

			public string DisplayName => displayNameField;

			public LogSettings.LogClassCode ClassCode => classCodeField;

			public ClassComboItem(string displayName, LogSettings.LogClassCode classCode)
			{
				displayNameField = displayName;
				classCodeField = classCode;
			}
		}

		/// <summary>
		/// Pairs a display text with a family code and is bound the same way as ClassComboItem.
		/// SetupFamilyCombo and GetCurrentLogSettings unbox combo items back to this type.
		/// </summary>
		private struct FamilyComboItem
		{
			private string displayNameField;

			private LogSettings.LogFamilyCode familyCodeField;

			public string DisplayName => displayNameField;

			public LogSettings.LogFamilyCode FamilyCode => familyCodeField;

			public FamilyComboItem(string displayName, LogSettings.LogFamilyCode familyCode)
			{
				displayNameField = displayName;
				familyCodeField = familyCode;
			}
		}

		/// <summary>
		/// Index i of this array stands for (RangeType)i. SetupRadioRangeChecked and
		/// GetCurrentLogSettings both depend on that mapping.
		/// </summary>
		private RadioButton[] radioRange;

		/// <summary>
		/// These static lists are shared by every instance and are rebuilt on each page load, so
		/// they reflect the package checks made at that time.
		/// </summary>
		private static ClassComboItem[] LogClassComboItemList;

		private static FamilyComboItem[] LogSvyComboItemList;

		private static FamilyComboItem[] LogStkComboItemList;

		private static FamilyComboItem[] LogCogoComboItemList;

		private static FamilyComboItem[] LogTsuikaiComboItemList;

		private static FamilyComboItem[] LogXSectionComboItemList;

		/// <summary>
		/// Read on load and written back by SetupCurrentLogSettings. The parameterless constructor
		/// leaves it null until the LogSettings property is set.
		/// </summary>
		private LogSettings settingsField;

		private System.ComponentModel.IContainer components;

		private BaseGroupBox groupBoxterm;

		private RadioButton radioWeek;

		private Label labelFrom;

		private Label labelTo;

		private DateTimePicker dateTimeFrom;

		private DateTimePicker dateTimeTo;

		private RadioButton radioToday;

		private RadioButton radioSpan;

		private RadioButton radioAll;

		private BaseGroupBox groupBoxItem;

		private Label labelClass;

		private ComboBoxString comboBoxClass;

		private ComboBoxString comboBoxFamily;

		private Label labelFamily;

		internal LogSettings LogSettings
		{
			get
			{
				return settingsField;
			}
			set
			{
				settingsField = value;
			}
		}

		public BaseLogConditionForm()
		{
			InitializeComponent();
			// This has to run after InitializeComponent, because the radio button fields are null
			// before it.
			SetRadioRange(out radioRange);
		}

		internal BaseLogConditionForm(LogSettings settings)
		{
			InitializeComponent();
			settingsField = settings;
			SetRadioRange(out radioRange);
		}

		private void SetRadioRange(out RadioButton[] radioButtonList)
		{
			// The order All, Today, Week, Span gives indices 0 to 3 and must match the RangeType
			// values.
			radioButtonList = new RadioButton[4] { radioAll, radioToday, radioWeek, radioSpan };
		}

		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();
				// The item lists must exist before SetupClassCombo and SetupFamilyCombo bind them.
				// SetupClassCombo must also leave a selected item before SetupFamilyCombo casts
				// it.
				SetupClassComboItemList(out LogClassComboItemList);
				SetupSvyComboItemList(out LogSvyComboItemList);
				SetupStkComboItemList(out LogStkComboItemList);
				SetupCogoComboItemList(out LogCogoComboItemList);
				SetupItemComboItemList(out LogTsuikaiComboItemList);
				// The Tsuikai and XSection classes both get a list holding only the "All" entry.
				SetupItemComboItemList(out LogXSectionComboItemList);
				SetupDateTime(LogSettings, ref radioRange);
				SetupClassCombo(LogSettings);
				SetupFamilyCombo(LogSettings.SelectedFamily);
				SetLavelEnabled();
			}
			catch (Exception exception)
			{
				ExceptionMessage.Show(exception);
			}
		}

		private static void SetupClassComboItemList(out ClassComboItem[] logClassComboItemList)
		{
			// The array size must equal the number of entries added below: 4 fixed entries, plus 1
			// for Tsuikai, plus 1 for XSection. With Tsuikai that makes 6; without it, 5.
			int num = 4;
			if (AppPackageTool.CheckPackageTsuikai())
			{
				num++;
			}
			num++;
			logClassComboItemList = new ClassComboItem[num];
			int index = 0;
			SetupClassComboItemListMain(ref logClassComboItemList, ref index, Resources.LogClassAll, LogSettings.LogClassCode.All);
			SetupClassComboItemListMain(ref logClassComboItemList, ref index, Resources.LogClassMeasure, LogSettings.LogClassCode.Measurement);
			SetupClassComboItemListMain(ref logClassComboItemList, ref index, Resources.LogClassStakeOut, LogSettings.LogClassCode.StakeOut);
			SetupClassComboItemListMain(ref logClassComboItemList, ref index, Resources.LogClassCOGO, LogSettings.LogClassCode.COGO);
			if (AppPackageTool.CheckPackageTsuikai())
			{
				SetupClassComboItemListMain(ref logClassComboItemList, ref index, Resources.LogClassTsuikai, LogSettings.LogClassCode.Tsuikai);
			}
			SetupClassComboItemListMain(ref logClassComboItemList, ref index, Resources.LogClassXSect, LogSettings.LogClassCode.XSection);
		}

		private static void SetupSvyComboItemList(out FamilyComboItem[] logSvyComboItemList)
		{
			// The count is 7 fixed entries, plus 2 form entries when the FormControl package is
			// present, plus 1 for StnSetup. That gives 10 with the package and 8 without.
			int num = 7;
			if (AppPackageTool.CheckPackage(AppPackage.FormControl))
			{
				num += 2;
			}
			num++;
			logSvyComboItemList = new FamilyComboItem[num];
			int index = 0;
			SetupFamilyComboItemListMain(ref logSvyComboItemList, ref index, Resources.LogFamilyAll, LogSettings.LogFamilyCode.All);
			if (AppPackageTool.CheckPackage(AppPackage.FormControl))
			{
				SetupFamilyComboItemListMain(ref logSvyComboItemList, ref index, Resources.LogFamilySvyForm, LogSettings.LogFamilyCode.SvyForm);
				SetupFamilyComboItemListMain(ref logSvyComboItemList, ref index, Resources.LogFamilySvyCheckForm, LogSettings.LogFamilyCode.SvyCheckForm);
			}
			SetupFamilyComboItemListMain(ref logSvyComboItemList, ref index, Resources.LogFamilySvyCollection, LogSettings.LogFamilyCode.SvyCollection);
			SetupFamilyComboItemListMain(ref logSvyComboItemList, ref index, Resources.LogFamilySvySlope, LogSettings.LogFamilyCode.SvySlope);
			SetupFamilyComboItemListMain(ref logSvyComboItemList, ref index, Resources.LogFamilySvyRemote, LogSettings.LogFamilyCode.SvyRemote);
			SetupFamilyComboItemListMain(ref logSvyComboItemList, ref index, Resources.LogFamilySvyOffset, LogSettings.LogFamilyCode.SvyOffset);
			SetupFamilyComboItemListMain(ref logSvyComboItemList, ref index, Resources.LogFamilySvyAsBuil, LogSettings.LogFamilyCode.SvyAsBuil);
			SetupFamilyComboItemListMain(ref logSvyComboItemList, ref index, Resources.LogFamilySvyBasic, LogSettings.LogFamilyCode.SvyBasic);
			SetupFamilyComboItemListMain(ref logSvyComboItemList, ref index, Resources.LogFamilyStnSetup, LogSettings.LogFamilyCode.StnSetup);
		}

		private static void SetupStkComboItemList(out FamilyComboItem[] logStkComboItemList)
		{
			// The count is 7, plus BatterRail, plus StnSetup, which makes 9 entries matching the 9
			// calls below.
			int num = 7;
			num++;
			num++;
			logStkComboItemList = new FamilyComboItem[num];
			int index = 0;
			SetupFamilyComboItemListMain(ref logStkComboItemList, ref index, Resources.LogFamilyAll, LogSettings.LogFamilyCode.All);
			SetupFamilyComboItemListMain(ref logStkComboItemList, ref index, Resources.LogFamilyBatterRail, LogSettings.LogFamilyCode.BatterRail);
			SetupFamilyComboItemListMain(ref logStkComboItemList, ref index, Resources.LogFamilyStkRoad, LogSettings.LogFamilyCode.StkRoad);
			SetupFamilyComboItemListMain(ref logStkComboItemList, ref index, Resources.LogFamilyStkCoord, LogSettings.LogFamilyCode.StkCoord);
			SetupFamilyComboItemListMain(ref logStkComboItemList, ref index, Resources.LogFamilyStkAngDist, LogSettings.LogFamilyCode.StkAngDist);
			SetupFamilyComboItemListMain(ref logStkComboItemList, ref index, Resources.LogFamilyStkDivision, LogSettings.LogFamilyCode.StkDivision);
			SetupFamilyComboItemListMain(ref logStkComboItemList, ref index, Resources.LogFamilyStkOffset, LogSettings.LogFamilyCode.StkOffset);
			SetupFamilyComboItemListMain(ref logStkComboItemList, ref index, Resources.LogFamilyStkCorner, LogSettings.LogFamilyCode.StkCorner);
			SetupFamilyComboItemListMain(ref logStkComboItemList, ref index, Resources.LogFamilyStnSetup, LogSettings.LogFamilyCode.StnSetup);
		}

		private static void SetupCogoComboItemList(out FamilyComboItem[] logCogoComboItemList)
		{
			// The count is 6 plus 1, which makes 7 entries: "All" and six COGO families.
			int num = 6;
			num++;
			logCogoComboItemList = new FamilyComboItem[num];
			int index = 0;
			SetupFamilyComboItemListMain(ref logCogoComboItemList, ref index, Resources.LogFamilyAll, LogSettings.LogFamilyCode.All);
			SetupFamilyComboItemListMain(ref logCogoComboItemList, ref index, Resources.LogFamilyCogoIntersection, LogSettings.LogFamilyCode.CogoIntersection);
			SetupFamilyComboItemListMain(ref logCogoComboItemList, ref index, Resources.LogFamilyCogoOffset, LogSettings.LogFamilyCode.CogoOffset);
			SetupFamilyComboItemListMain(ref logCogoComboItemList, ref index, Resources.LogFamilyCogoArea, LogSettings.LogFamilyCode.CogoArea);
			SetupFamilyComboItemListMain(ref logCogoComboItemList, ref index, Resources.LogFamilyCogoCoord2Raw, LogSettings.LogFamilyCode.CogoCoord2Raw);
			SetupFamilyComboItemListMain(ref logCogoComboItemList, ref index, Resources.LogFamilyCogoRefPt, LogSettings.LogFamilyCode.CogoRefPt);
			SetupFamilyComboItemListMain(ref logCogoComboItemList, ref index, Resources.LogFamilyCogoRoadToPt, LogSettings.LogFamilyCode.CogoRoadPt);
		}

		private static void SetupItemComboItemList(out FamilyComboItem[] logItemComboItemList)
		{
			logItemComboItemList = new FamilyComboItem[1];
			int index = 0;
			SetupFamilyComboItemListMain(ref logItemComboItemList, ref index, Resources.LogFamilyAll, LogSettings.LogFamilyCode.All);
		}

		/// <summary>
		/// Writes an entry only when index is inside the array and advances index only then. Calls
		/// beyond the array length are dropped, and unused trailing slots keep default struct
		/// values.
		/// </summary>
		private static void SetupClassComboItemListMain(ref ClassComboItem[] logClassComboItemList, ref int index, string displayName, LogSettings.LogClassCode code)
		{
			if (logClassComboItemList != null && 0 <= index && index < logClassComboItemList.Length)
			{
				logClassComboItemList[index] = new ClassComboItem(displayName, code);
				index++;
			}
		}

		private static void SetupFamilyComboItemListMain(ref FamilyComboItem[] logSvyComboItemList, ref int index, string displayName, LogSettings.LogFamilyCode code)
		{
			if (logSvyComboItemList != null && 0 <= index && index < logSvyComboItemList.Length)
			{
				logSvyComboItemList[index] = new FamilyComboItem(displayName, code);
				index++;
			}
		}

		/// <summary>
		/// When the settings are null, the radios and pickers keep their designer defaults.
		/// </summary>
		private void SetupDateTime(LogSettings logSetting, ref RadioButton[] radioButtonList)
		{
			if (logSetting != null)
			{
				SetupRadioRangeChecked(logSetting, ref radioButtonList);
				dateTimeFrom.Value = logSetting.StartDate;
				dateTimeTo.Value = logSetting.EndDate;
			}
		}

		private void SetupRadioRangeChecked(LogSettings logSetting, ref RadioButton[] radioButtonList)
		{
			if (radioButtonList != null)
			{
				// The numeric ShowRange picks the radio button. A value outside 0 to 3 leaves
				// every radio unchecked.
				int num = (int)logSetting.ShowRange;
				if (radioButtonList != null && 0 <= num && num < radioButtonList.Length)
				{
					radioButtonList[num].Checked = true;
				}
			}
		}

		private void SetupClassCombo(LogSettings logSetting)
		{
			if (logSetting != null)
			{
				comboBoxClass.SuspendLayout();
				comboBoxClass.DataSource = LogClassComboItemList;
				comboBoxClass.DisplayMember = "DisplayName";
				// Preselecting index 0 ("All") gives the fallback when no entry matches
				// SelectedClass.
				comboBoxClass.SelectedIndex = 0;
				for (int i = 0; i < LogClassComboItemList.Length; i++)
				{
					if (LogClassComboItemList[i].ClassCode == logSetting.SelectedClass)
					{
						comboBoxClass.SelectedIndex = i;
						break;
					}
				}
				comboBoxClass.ResumeLayout();
			}
		}

		private void SetupFamilyCombo(LogSettings.LogFamilyCode familyCode)
		{
			comboBoxFamily.SuspendLayout();
			// Unboxing SelectedItem to a struct throws if no item is selected, so the class combo
			// must already be bound and selected.
			ClassComboItem classComboItem = (ClassComboItem)comboBoxClass.SelectedItem;
			switch (classComboItem.ClassCode)
			{
			case LogSettings.LogClassCode.Measurement:
				comboBoxFamily.DataSource = LogSvyComboItemList;
				comboBoxFamily.Enabled = true;
				break;
			case LogSettings.LogClassCode.StakeOut:
				comboBoxFamily.DataSource = LogStkComboItemList;
				comboBoxFamily.Enabled = true;
				break;
			case LogSettings.LogClassCode.COGO:
				comboBoxFamily.DataSource = LogCogoComboItemList;
				comboBoxFamily.Enabled = true;
				break;
			case LogSettings.LogClassCode.Tsuikai:
				comboBoxFamily.DataSource = LogTsuikaiComboItemList;
				comboBoxFamily.Enabled = true;
				break;
			case LogSettings.LogClassCode.XSection:
				comboBoxFamily.DataSource = LogXSectionComboItemList;
				comboBoxFamily.Enabled = true;
				break;
			// "All" and any unlisted class clear and disable the family combo, so the search loop
			// below finds nothing.
			default:
				comboBoxFamily.DataSource = null;
				comboBoxFamily.Items.Clear();
				comboBoxFamily.Enabled = false;
				break;
			}
			comboBoxFamily.DisplayMember = "DisplayName";
			// Selects the first entry with the requested code. If none matches, the selection made
			// by binding is kept.
			for (int i = 0; i < comboBoxFamily.Items.Count; i++)
			{
				if (((FamilyComboItem)comboBoxFamily.Items[i]).FamilyCode == familyCode)
				{
					comboBoxFamily.SelectedIndex = i;
					break;
				}
			}
			comboBoxFamily.ResumeLayout();
		}

		private void SetLavelEnabled()
		{
			Label label = labelFrom;
			Label label2 = labelTo;
			// Chained assignments copy radioSpan.Checked onto both pickers and both labels, so the
			// dates can only be edited in span mode.
			bool flag = (dateTimeFrom.Enabled = (dateTimeTo.Enabled = radioSpan.Checked));
			bool flag2 = (label2.Enabled = flag);
			label.Enabled = flag2;
		}

		protected bool SetupCurrentLogSettings()
		{
			// Returns false, and changes nothing, when the settings object is null.
			return GetCurrentLogSettings(ref settingsField, radioRange, comboBoxClass, comboBoxFamily, dateTimeFrom.Value, dateTimeTo.Value);
		}

		private static bool GetCurrentLogSettings(ref LogSettings logSetting, RadioButton[] radioButtonList, ComboBoxString comboBoxClass, ComboBoxString comboBoxFamily, DateTime dateTimeFrom, DateTime dateTimeTo)
		{
			if (logSetting != null && radioButtonList != null)
			{
				// The first checked radio's index becomes ShowRange. If none is checked, ShowRange
				// keeps its old value.
				for (int i = 0; i < radioButtonList.Length; i++)
				{
					if (radioButtonList[i].Checked)
					{
						logSetting.ShowRange = (LogSettings.RangeType)i;
						break;
					}
				}
				logSetting.StartDate = dateTimeFrom;
				logSetting.EndDate = dateTimeTo;
				// With no class selected, the class is saved as "All".
				if (comboBoxClass.SelectedIndex < 0)
				{
					logSetting.SelectedClass = LogSettings.LogClassCode.All;
				}
				else
				{
					ClassComboItem classComboItem = (ClassComboItem)comboBoxClass.SelectedItem;
					logSetting.SelectedClass = classComboItem.ClassCode;
				}
				// The family is forced to "All" when the class is "All" or no family is selected.
				// For example, class "All" with its disabled, empty family combo saves family
				// "All".
				if (comboBoxFamily.SelectedIndex < 0 || logSetting.SelectedClass == LogSettings.LogClassCode.All)
				{
					logSetting.SelectedFamily = LogSettings.LogFamilyCode.All;
				}
				else
				{
					FamilyComboItem familyComboItem = (FamilyComboItem)comboBoxFamily.SelectedItem;
					logSetting.SelectedFamily = familyComboItem.FamilyCode;
				}
				return true;
			}
			return false;
		}

		protected bool CompareDateTime()
		{
			// Compares the full DateTime values. Equal values pass, and only a start date later
			// than the end date shows the warning and returns false.
			if (DateTime.Compare(dateTimeFrom.Value, dateTimeTo.Value) > 0)
			{
				MesBox.Show(Resources.WarMes_DateImput, MessageBoxIcon.Exclamation);
				return false;
			}
			return true;
		}

		private void Event_RadioSpan_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				SetLavelEnabled();
			}
			catch (Exception exception)
			{
				ExceptionMessage.Show(exception);
			}
		}

		/// <summary>
		/// A class change rebinds the family list and tries to select its "All" entry.
		/// </summary>
		private void Event_ComboClass_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetupFamilyCombo(LogSettings.LogFamilyCode.All);
		}

		/// <summary>
		/// The designer wires this handler; it forwards to the handler that catches exceptions.
		/// </summary>
		private void radioSpan_CheckedChanged(object sender, EventArgs e)
		{
			Event_RadioSpan_CheckedChanged(sender, e);
		}

		/// <summary>
		/// Wired to comboBoxClass.SelectedIndexChanged in InitializeComponent.
		/// </summary>
		private void comboBoxClass_SelectedIndexChanged(object sender, EventArgs e)
		{
			Event_ComboClass_SelectedIndexChanged(sender, e);
		}

		/// <summary>
		/// Disposes the designer container that owns the two ComboBoxString controls, then lets the
		/// base form dispose the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls, adds them to the inherited panel_Top, applies localized resources,
		/// sets the group titles and hooks the two change handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObveDex.Mobile.App.BaseLogConditionForm));
			this.radioWeek = new System.Windows.Forms.RadioButton();
			this.groupBoxterm = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.labelFrom = new System.Windows.Forms.Label();
			this.labelTo = new System.Windows.Forms.Label();
			this.dateTimeFrom = new System.Windows.Forms.DateTimePicker();
			this.dateTimeTo = new System.Windows.Forms.DateTimePicker();
			this.radioToday = new System.Windows.Forms.RadioButton();
			this.radioSpan = new System.Windows.Forms.RadioButton();
			this.radioAll = new System.Windows.Forms.RadioButton();
			this.groupBoxItem = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.labelClass = new System.Windows.Forms.Label();
			this.comboBoxClass = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBoxFamily = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.labelFamily = new System.Windows.Forms.Label();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			base.SuspendLayout();
			this.panel_Top.Controls.Add(this.comboBoxFamily);
			this.panel_Top.Controls.Add(this.labelFamily);
			this.panel_Top.Controls.Add(this.dateTimeTo);
			this.panel_Top.Controls.Add(this.comboBoxClass);
			this.panel_Top.Controls.Add(this.labelClass);
			this.panel_Top.Controls.Add(this.dateTimeFrom);
			this.panel_Top.Controls.Add(this.labelTo);
			this.panel_Top.Controls.Add(this.labelFrom);
			this.panel_Top.Controls.Add(this.radioSpan);
			this.panel_Top.Controls.Add(this.radioWeek);
			this.panel_Top.Controls.Add(this.radioToday);
			this.panel_Top.Controls.Add(this.radioAll);
			this.panel_Top.Controls.Add(this.groupBoxterm);
			this.panel_Top.Controls.Add(this.groupBoxItem);
			resources.ApplyResources(this.panel_Top, "panel_Top");
			resources.ApplyResources(this.panel_Button, "panel_Button");
			resources.ApplyResources(this.panel_ButtonOK, "panel_ButtonOK");
			resources.ApplyResources(this.radioWeek, "radioWeek");
			this.radioWeek.Name = "radioWeek";
			resources.ApplyResources(this.groupBoxterm, "groupBoxterm");
			this.groupBoxterm.Name = "groupBoxterm";
			this.groupBoxterm.TabStop = false;
			this.groupBoxterm.Title = "期間指定";
			resources.ApplyResources(this.labelFrom, "labelFrom");
			this.labelFrom.Name = "labelFrom";
			resources.ApplyResources(this.labelTo, "labelTo");
			this.labelTo.Name = "labelTo";
			resources.ApplyResources(this.dateTimeFrom, "dateTimeFrom");
			this.dateTimeFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimeFrom.Name = "dateTimeFrom";
			resources.ApplyResources(this.dateTimeTo, "dateTimeTo");
			this.dateTimeTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimeTo.Name = "dateTimeTo";
			resources.ApplyResources(this.radioToday, "radioToday");
			this.radioToday.Name = "radioToday";
			resources.ApplyResources(this.radioSpan, "radioSpan");
			this.radioSpan.Name = "radioSpan";
			this.radioSpan.CheckedChanged += new System.EventHandler(radioSpan_CheckedChanged);
			resources.ApplyResources(this.radioAll, "radioAll");
			this.radioAll.Name = "radioAll";
			resources.ApplyResources(this.groupBoxItem, "groupBoxItem");
			this.groupBoxItem.Name = "groupBoxItem";
			this.groupBoxItem.TabStop = false;
			this.groupBoxItem.Title = "作業内容";
			resources.ApplyResources(this.labelClass, "labelClass");
			this.labelClass.Name = "labelClass";
			this.comboBoxClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxClass, "comboBoxClass");
			this.comboBoxClass.Name = "comboBoxClass";
			this.comboBoxClass.SelectedIndexChanged += new System.EventHandler(comboBoxClass_SelectedIndexChanged);
			this.comboBoxFamily.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxFamily, "comboBoxFamily");
			this.comboBoxFamily.Name = "comboBoxFamily";
			resources.ApplyResources(this.labelFamily, "labelFamily");
			this.labelFamily.Name = "labelFamily";
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			base.HelpContents = "log_view";
			base.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
			base.Name = "BaseLogConditionForm";
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
