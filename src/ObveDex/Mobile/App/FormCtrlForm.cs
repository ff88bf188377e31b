/*
 * Lets the user browse the as-built control data of one cross-section. The user picks a
 * measurement type, a control target, a control item and, for the two-point target, a survey point
 * and a reference point; each choice is drawn on the cross-section CAD control, and the user can
 * then move to the edit or detail page or delete a measure point. OnPageLoad calls UpdateDataList,
 * which reloads the data, works out the targets used by the section's BUILD_FORM rows and fills
 * the target combo. Choosing a target fills the item and point combos through
 * ctrTarget_XSectionControl. Choosing an item through ctlItems_XSectionControl loads the current
 * survey and reference points into m_Data. Almost all state lives in m_Data, in m_ItemType and in
 * FormCtrlMapSelectData.PntList, and every handler reads it. The controls' events are wired in
 * InitializeComponent to short handlers at the end of the class; most of these forward to Event_
 * methods that catch any exception and show it through ExceptionMessage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.App.FormControl;

namespace ObveDex.Mobile.App
{
	/// <summary>出来形管理(出来形トータル)</summary>
	public sealed partial class FormCtrlForm : BaseFormNextPrev
	{
		/// <summary>
		/// Set only by the data constructor; the parameterless constructor leaves it null. It
		/// carries the cross-section, the measure points, the selected composed points and the
		/// worker type that every handler reads and writes.
		/// </summary>
		private RecordModuleData m_Data = null;                     // 管理DATA

		/// <summary>
		/// Kept parallel to the rows of comboBox_CtlTarget: row i of the combo is item type
		/// m_ItemTypeList[i]. ComboBox_AddItem rebuilds both together, starting with InvalidItem
		/// and ending with TwoPoint.
		/// </summary>
		private List<FormCtrlItemType> m_ItemTypeList = new List<FormCtrlItemType>();   // 管理対象アイテムタイプリスト（0:高さ…）
		/// <summary>
		/// The subset of m_Data.TargetListAll that is referenced by the BUILD_FORM rows of the
		/// current section. GetCtlTarget fills it, and GetCtrlItems and GetMsrCount read it.
		/// </summary>
		private List<FormCtrlTarget> m_TargetList = new List<FormCtrlTarget>();         // 管理対象リスト
		/// <summary>
		/// Wraps xSectionCadControl; the selection lines and icons are drawn and erased through it.
		/// </summary>
		private CadDraw m_CadDraw = null;                           // CAD描画クラス
		/// <summary>
		/// The control target type that is currently chosen. It is set by ctrTarget_XSectionControl
		/// and decides the drawing branch for items and whether the point combos react.
		/// </summary>
		private FormCtrlItemType m_ItemType;
		/// <summary>
		/// Its PntList holds the points of the current control item, or two slots in two-point
		/// mode; it also holds the thickness icon.
		/// </summary>
		private FormCtrlMapSelectData m_FormCtrlMapSelectData = null;

		/// <summary>
		/// Created on the first call to MoveToTheViewCalc and reused after that.
		/// </summary>
		private FormCtrlPointViewCalcForm m_ViewCalc = null;

		private MenuItem m_MenuItem_XSection;
		/// <summary>
		/// Appears in the CAD user menu only while the Thickness target is chosen.
		/// </summary>
		private MenuItem m_MenuItem_Thickness;

		/// <summary>
		/// These three are aliases of the base form's buttons, assigned in SetButtonInstance.
		/// </summary>
		private BaseButton button_Detail;
		private BaseButton button_Delete;
		private BaseButton button_Edit;

		public FormCtrlForm()
		{
			this.InitializeComponent();
		}
		/// <summary>
		/// The order matters. InitializeComponent has to create the controls before
		/// SetButtonInstance reads them, and FormCtrlMapSelectData has to exist before any combo
		/// event reads its PntList.
		/// </summary>
		public FormCtrlForm(RecordModuleData data)
		{
			this.InitializeComponent();

			this.SetButtonInstance();

			m_Data = data;
			
			// Sets up the icons for the four combos that the designer marks with DropDownListIcon.
			m_Data.SetComboIcon(comboBox_CtlTarget);
			m_Data.SetComboIcon(comboBox_CtlItems);
			m_Data.SetComboIcon(comboBox_SvyPoint);
			m_Data.SetComboIcon(comboBox_RefPoint);

			this.FormCtrlMapSelectData = new FormCtrlMapSelectData();
			m_CadDraw = new CadDraw(this.xSectionCadControl);
			this.xSectionCadControl.OperationMode = CadControl.OpeMode.Pan;

			// The cross-section item is added here first, so the count check in SetThicknessMenu
			// sees one entry before the thickness item is added.
			this.SetMapPropertyMenu();

			this.xSectionCadControl.Label_XSection.Location = new Point(120, 230);
		}
		private FormCtrlMapSelectData FormCtrlMapSelectData
		{
			get { return m_FormCtrlMapSelectData; }
			set { m_FormCtrlMapSelectData = value;}
		}
		/// <summary>
		/// Reached through ButtonCancelClick, which the designer binds to the Prev button.
		/// </summary>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}
		/// <summary>
		/// Deletes the measure point behind the first unmeasured point of the chosen control item.
		/// GetNoMeasuredPnt gives a position in PntList, and GetSelectedIndex turns it into an
		/// index in MeasurePointList; -1 or an index out of range skips the delete.
		/// </summary>
		private void Event_ButtonDelete_Click(object sender, EventArgs e)
		{
			try
			{
				int currentIndex = m_Data.GetNoMeasuredPnt(this.FormCtrlMapSelectData.PntList);
				int SelectedIndex = GetSelectedIndex(this.comboBox_CtlItems, m_Data.ItemsPntList, m_Data.MeasurePointList, currentIndex);

				if (0 <= SelectedIndex && SelectedIndex < m_Data.MeasurePointList.Count)
				{
					// On success the lists are reloaded without rebuilding the measurement type
					// combo. That reload re-selects the target row by m_ItemType, so the row the
					// user had is put back afterwards.
					if (m_Data.DeleteMsrPoint(SelectedIndex, false))
					{
						int iconSeleted = this.comboBox_CtlTarget.IconSelectIndex;
						this.UpdateDataList(false);
						this.comboBox_CtlTarget.IconSelectIndex = iconSeleted;
					}
				}
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}
		/// <summary>
		/// Turns the chosen control item and a position inside its point list into an index in
		/// measurePointList. For example, with item row 2 and cuurentIndex 1,
		/// itemsPntList[2].pntList[1] is looked up with FindIndexByComposedPoint. It returns -1 for
		/// any null argument, a null pntList or an index out of range.
		/// </summary>
		static private int GetSelectedIndex(ComboBoxString comboBox_CtlItems, List<RecordModuleData.TargetData> itemsPntList, List<FormControlMeasurePoint> measurePointList, int cuurentIndex)
		{
			if (itemsPntList == null || measurePointList == null || comboBox_CtlItems == null)
			{
				return -1;
			}

			int ItemsPntIndex = comboBox_CtlItems.SelectedIndex;

			if (0 <= ItemsPntIndex && ItemsPntIndex < itemsPntList.Count)
			{
				List<ComposedPoint> pntList = itemsPntList[ItemsPntIndex].pntList;
				if (pntList != null)
				{
					if (0 <= cuurentIndex && cuurentIndex < pntList.Count)
					{
						return FormCtrlTool.FindIndexByComposedPoint(measurePointList, pntList[cuurentIndex]);
					}
				}
			}

			return -1;
		}
		/// <summary>
		/// The view data is recomputed first so the edit page opens on current positions.
		/// </summary>
		private void Event_ButtonEdit_Click(object sender, EventArgs e)
		{
			try
			{
				m_Data.ViewData.CalcFormCtrlAndRoadPos(m_Data);		// Edit

				this.MoveToThePage(m_Data.GetPageInstance(FormCtrlEditPage.Edit));

				return;
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}
		/// <summary>
		/// The cast takes the combo index as the enum value, so it depends on the item order set in
		/// InitComboBoxMsrTypeItems.
		/// </summary>
		private void Event_ButtonDetail_Click(object sender, EventArgs e)
		{
			try
			{
				FormControlMeasurePoint.MeasureSectionType type = (FormControlMeasurePoint.MeasureSectionType)this.comboBox_MsrType.SelectedIndex;

				if (type == FormControlMeasurePoint.MeasureSectionType.BySupervisor ||
					type == FormControlMeasurePoint.MeasureSectionType.ByInspector)
				{
					// For a supervisor or inspector thickness survey, the reference point is
					// loaded before the calculation so the detail page sees it.
					if (m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Thickness)
					{
						this.SetupToComposedPoint_FromRef();
					}
				}

				m_Data.ViewData.CalcFormCtrlAndRoadPos(m_Data);		// CalcNoControlIsMeasured

				this.MoveToTheViewCalc();
				return;
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}
		/// <summary>
		/// Loads the thickness reference point of the current unmeasured point as the reference.
		/// Unless IsMeasuredCoordWorkerRefBySupervisor holds, it asks whether to use the Controled
		/// data when a 2D survey coordinate exists and a reference was found. Yes reloads the
		/// reference with the Controled type; any other answer empties CoordWorkerRef.
		/// </summary>
		private void SetupToComposedPoint_FromRef()
		{
			int currentPnt = m_Data.GetNoMeasuredPnt(this.FormCtrlMapSelectData.PntList);
			ComposedPoint cmpPnt = new ComposedPoint();
			bool check = RecordModuleData.GetThicknessRefComposedPoint(this.FormCtrlMapSelectData.PntList, currentPnt, ref cmpPnt);

			if (cmpPnt != null)
			{
				m_Data.SetupToComposedPoint_FromRef(cmpPnt);

				if (!RecordModuleData.IsMeasuredCoordWorkerRefBySupervisor(RecordModuleData.FormCtrlXSectionType.Inspect, m_Data.TypeSurvey, m_Data.CoordWorkerRef))
				{
					// The single & evaluates both operands; the question is shown only when both
					// are true.
					if (m_Data.FormControlMeasurePoint.SurveyCoordinate.IsExist2D() & check)
					{
						DialogResult ret = MesBox.Show(Properties.Resources.QueMes_SelectControledData, MessageBoxIcon.Question);
						if (ret == DialogResult.Yes)
						{
							m_Data.SetupToComposedPoint_FromRef(cmpPnt, FormControlMeasurePoint.MeasureSectionType.Controled);
						}
						else
						{
							m_Data.CoordWorkerRef.Empty();
						}
					}
				}
			}
		}
		/// <summary>
		/// Returns pntList[index], or null when the list is null or the index is out of range.
		/// </summary>
		private static ComposedPoint FindComposedPoint(List<ComposedPoint> pntList, int index)
		{
			ComposedPoint cmpPnt = null;
			if (pntList != null)
			{
				if (0 <= index && index < pntList.Count)
				{
					cmpPnt = pntList[index];
				}
			}
			return cmpPnt;
		}
		/// <summary>
		/// The page is added once. CurrentListIndex is set on every call, before the move, so the
		/// detail page opens on the measure point of the current item, or on -1 when none matches.
		/// </summary>
		private void MoveToTheViewCalc()
		{
			if (m_ViewCalc == null)
			{
				m_ViewCalc = new FormCtrlPointViewCalcForm(m_Data);
				this.Add(m_ViewCalc);
			}

			int currentIndex = m_Data.GetNoMeasuredPnt(this.FormCtrlMapSelectData.PntList);
			m_Data.CurrentListIndex = GetSelectedIndex(this.comboBox_CtlItems, m_Data.ItemsPntList, m_Data.MeasurePointList, currentIndex);

			this.MoveToThePage(m_ViewCalc);
			return;
		}
		private void Event_XSectionCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
		{
			try
			{
				// m_Data handles the selection itself and is given the combos so a picked entity
				// can update them; xSectionCadControl_functionPopup is passed as the popup
				// callback.
				m_Data.CadControlSelectEntityMain(e, m_CadDraw, this.comboBox_CtlItems, this.comboBox_SvyPoint, this.comboBox_RefPoint, this.xSectionCadControl_functionPopup);
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}
		/// <summary>
		/// Builds the two popup texts, their sizes and the location from freshly recomputed view
		/// data for the current item type, then shows the popup and starts its timer.
		/// </summary>
		private void xSectionCadControl_functionPopup(object sender, EventArgs e)
		{
			string strPnt1 = string.Empty;
			string strPnt2 = string.Empty;
			Size sizePnt1 = new Size();
			Size sizePnt2 = new Size();
			Point locationPoint = new Point();

			m_Data.ViewData.CalcFormCtrlAndRoadPos(m_Data);

			RecordModuleData.CreatePopupStr(m_Data.ViewData, m_ItemType, this.xSectionCadControl,
				out strPnt1, out strPnt2, out sizePnt1, out sizePnt2, out locationPoint);
			this.xSectionCadControl.SetPopupInfo(strPnt1, strPnt2, sizePnt1, sizePnt2, locationPoint);
			this.xSectionCadControl.StartPopupTimer();
		}
		/// <summary>
		/// Set by UpdateDataList while it selects a measurement type in code, so the change event
		/// that follows skips the WorkerType update and the reload. The handler clears the flag
		/// after every call.
		/// </summary>
		private bool m_block = false;
		private void Event_ComboBoxMsrtype_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (!m_block)
				{
					// In ExtraFormControl mode WorkerType is never replaced from the combo; the
					// lists are still reloaded.
					if (m_Data.WorkerType != FormControlMeasurePoint.MeasureSectionType.ExtraFormControl)
					{
						m_Data.WorkerType = (FormControlMeasurePoint.MeasureSectionType)this.comboBox_MsrType.SelectedIndex;
					}
					this.UpdateDataList(false);
				}
				m_block = false;
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}
		private void Event_ComboBoxCtlTarget_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				this.ctrTarget_XSectionControl();
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}
		/// <summary>
		/// Maps the target row to m_ItemType and the survey type, resets the labels and buttons,
		/// syncs the thickness menu, erases old selection lines and fills the item and point
		/// combos. Delete and Edit end up enabled only for InvalidItem, Height and Thickness.
		/// </summary>
		private void ctrTarget_XSectionControl()
		{
			if (m_ItemTypeList == null)
			{
				return;
			}

			int select = this.comboBox_CtlTarget.SelectedIndex;
			if (0 <= select && select < m_ItemTypeList.Count)
			{
				m_ItemType = m_ItemTypeList[select];
				m_Data.TypeSurvey = RecordModuleData.ItemTypeToTypeSurvey(m_ItemType);

				// Default layout: the item label is shown, the point labels are hidden and the
				// buttons are disabled, until the switch below changes them.
				this.VisibleCtlItems = true;
				this.ButtonEnabled = false;

				this.SetControlReLocation(false);

				bool thicknessMode = (m_ItemType == FormCtrlItemType.Thickness);
				this.SetThicknessMenu(thicknessMode);

				// A cross-section area uses several selection lines; every other type uses one.
				if (m_ItemType == FormCtrlItemType.XSectArea)
				{
					m_Data.EraseSelectLines(m_CadDraw);
				}
				else
				{
					m_Data.EraseSelectLine(m_CadDraw);
				}

				switch (m_ItemType)
				{
					case FormCtrlItemType.InvalidItem:
					case FormCtrlItemType.Height:
					case FormCtrlItemType.Thickness:
						this.ButtonEnabled = true;
						m_Data.GetCtrlItems(m_ItemType, m_TargetList, ref comboBox_CtlItems, ref comboBox_SvyPoint, ref comboBox_RefPoint, m_CadDraw);
						break;
					case FormCtrlItemType.SlopeLength:
					case FormCtrlItemType.Width:
					case FormCtrlItemType.Length:
					case FormCtrlItemType.Depth:
					case FormCtrlItemType.XSectArea:
						m_Data.GetCtrlItems(m_ItemType, m_TargetList, ref comboBox_CtlItems, ref comboBox_SvyPoint, ref comboBox_RefPoint, m_CadDraw);
						break;
					// Two-point mode replaces the item list with the survey and reference combos
					// and two empty point slots.
					case FormCtrlItemType.TwoPoint:
						m_Data.GetCtrlItems(m_ItemType, m_TargetList, ref comboBox_CtlItems, ref comboBox_SvyPoint, ref comboBox_RefPoint, m_CadDraw);
						this.comboBox_CtlItems.SetIconVisible(false);
						this.SetComboBox_SvyRefVisible();
						this.SetControlReLocation(true);
						this.VisibleCtlItems = false;
						break;
				}
			}
		}
		/// <summary>
		/// The cross-section item starts checked and is added to the CAD menu at once. The
		/// thickness item starts unchecked and is only created; SetThicknessMenu adds it.
		/// </summary>
		private void SetMapPropertyMenu()
		{
			const bool DEFAULT_CHECKED_XSection = true;
			this.m_MenuItem_XSection = new MenuItem();
			this.m_MenuItem_XSection.Checked = DEFAULT_CHECKED_XSection;
			this.m_MenuItem_XSection.Text = RecordResource.LabelShowXSection;
			this.m_MenuItem_XSection.Click += new EventHandler(this.menuItem_XSection_Click);
			this.xSectionCadControl.UserMenuItems.Add(this.m_MenuItem_XSection);

			const bool DEFAULT_CHECKED_Thickness = false;
			this.m_MenuItem_Thickness = new MenuItem();
			this.m_MenuItem_Thickness.Checked = DEFAULT_CHECKED_Thickness;
			this.m_MenuItem_Thickness.Text = RecordResource.LabelShowThickness;
			this.m_MenuItem_Thickness.Click += new EventHandler(this.menuItem_Thickness_Click);
		}
		/// <summary>
		/// The count guard, below 2, stops the thickness item from being added twice while the
		/// cross-section item is the only other entry. Adding it also syncs its check mark with
		/// m_Data.ActualSize.
		/// </summary>
		private void SetThicknessMenu(bool Mode)
		{
			if (Mode)
			{
				if (this.xSectionCadControl.UserMenuItems.Count < 2)
				{
					this.m_MenuItem_Thickness.Checked = m_Data.ActualSize;
					this.xSectionCadControl.UserMenuItems.Add(this.m_MenuItem_Thickness);
				}
			}
			else
			{
				this.xSectionCadControl.UserMenuItems.Remove(this.m_MenuItem_Thickness);
			}
		}
		/// <summary>
		/// Rebuilds one icon per point of PntList, but only while the combo is visible. Measured
		/// points get image index 2; the others get GetNomsrIconIndex of the point.
		/// </summary>
		private void SetComboBox_SvyPointIcon()
		{
			if (this.comboBox_SvyPoint.Visible)
			{
				comboBox_SvyPoint.IconViewItem.Clear();
				foreach (ComposedPoint cp in this.FormCtrlMapSelectData.PntList)
				{
					int imageIndex = m_Data.ChkPntMeasured(cp) ? 2 : m_Data.GetNomsrIconIndex(cp);
					FormCtrlTool.SetComboBoxIcon(ref comboBox_SvyPoint, cp.Code, imageIndex);
				}
			}
		}
		/// <summary>
		/// Shows the survey label and icons, rebuilds them and selects the first icon when there is
		/// one.
		/// </summary>
		private void SetComboBox_SvyPointVisible()
		{
			label_SvyPoint.Visible = true;
			comboBox_SvyPoint.SetIconVisible(true);
			this.SetComboBox_SvyPointIcon();
			if (comboBox_SvyPoint.IconViewItem.Count > 0)
			{
				comboBox_SvyPoint.IconSelectIndex = 0;
			}
		}
		/// <summary>
		/// Sets up two-point mode. Slot 0 of the new PntList is filled by the reference handler and
		/// slot 1 by the survey handler. ItemsPntIndex -1 leaves no control item chosen. Each point
		/// combo is reset to its first icon when it has any.
		/// </summary>
		private void SetComboBox_SvyRefVisible()
		{
			m_Data.SetOtherCtrl(true, comboBox_SvyPoint, comboBox_RefPoint);

			this.FormCtrlMapSelectData.PntList = new List<ComposedPoint>();
			const int NUM_OF_THICKNESS = 2;
			for (int i = 0; i < NUM_OF_THICKNESS; i++)
			{
				this.FormCtrlMapSelectData.PntList.Add(new ComposedPoint());
			}

			m_Data.ItemsPntIndex = -1;
			m_Data.SetComboBoxItem(comboBox_SvyPoint, comboBox_RefPoint);

			m_Data.DrawCtlItems(m_CadDraw);

			if (comboBox_RefPoint.IconViewItem.Count > 0)
			{
				comboBox_RefPoint.IconSelectIndex = 0;
			}

			if (comboBox_SvyPoint.IconViewItem.Count > 0)
			{
				comboBox_SvyPoint.IconSelectIndex = 0;
			}
		}
		/// <summary>
		/// The item label and the reference label sit almost on top of each other, and so do their
		/// combos, so the item label and the point labels are shown one side at a time.
		/// </summary>
		private bool VisibleCtlItems
		{
			set
			{
				this.label_CtlItems.Visible = value;
				this.label_RefPoint.Visible = !value;
				this.label_SvyPoint.Visible = !value;
			}
		}
		/// <summary>
		/// Switches Delete and Edit together; the Detail button is not affected.
		/// </summary>
		private bool ButtonEnabled
		{
			set
			{
				this.button_Delete.Enabled = value;
				this.button_Edit.Enabled = value;
			}
		}
		private void Event_ComboBoxCtlCtlItems_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				this.ctlItems_XSectionControl();
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}
		private void ctlItems_XSectionControl()
		{
			// 座標Clear
			m_Data.ComposedPoint.Empty();
			// Both points are cleared first so that no point from the previous item survives when
			// the new item has none.
			m_Data.ComposedPointRef.Empty();

			// 選択index
			int select = this.comboBox_CtlItems.SelectedIndex;
			// An index out of range, such as -1 after the combo is cleared, keeps the previous
			// PntList and ItemsPntIndex.
			if (0 <= select && select < m_Data.ItemsPntList.Count)
			{
				m_Data.ItemsPntIndex = select;
				this.FormCtrlMapSelectData.PntList = m_Data.ItemsPntList[select].pntList;
			}

			bool existFormCtrl = false;
			int currentPnt = m_Data.GetNoMeasuredPnt(this.FormCtrlMapSelectData.PntList);

			// 計測点を算出
			ComposedPoint cmpPnt = FormCtrlTool.GetComposedPoint(this.FormCtrlMapSelectData.PntList, currentPnt);

			// cmpPnt is the first unmeasured point of the item. It is loaded as the survey point,
			// and its existing measurement is reused when there is one; otherwise a new empty one
			// is used so edits never hit the previous item's point.
			if (cmpPnt != null)
			{
				m_Data.SetupToComposedPoint_FromSvy(cmpPnt);
				m_Data.FindStakeoutCoord(cmpPnt);

				FormControlMeasurePoint temporary = GetFormControlMeasurePoint(cmpPnt);
				if (temporary != null)
				{
					m_Data.FormControlMeasurePoint = temporary;
					existFormCtrl = true;
				}
				else
				{
					m_Data.FormControlMeasurePoint = new FormControlMeasurePoint();
				}
			}

			// 基準点選択
			ComposedPoint cmpRef = GetComposedRefPoint(m_Data.TypeSurvey, cmpPnt, this.FormCtrlMapSelectData);
			// A reference exists only for the area, width and slope survey types, as set by
			// GetComposedRefPoint; only then is the selection line drawn.
			if (cmpRef != null)
			{
				m_Data.SetupToComposedPoint_FromRef(cmpRef);
				// 選択線を描く
				m_Data.DrawSelectLine(m_CadDraw, this.FormCtrlMapSelectData);
			}

			this.SetComboBox_SvyPointIcon();

			// Slope length, width, depth and two-point remove the select icon. Length falls into
			// the default group, which draws the icon at currentPnt and enables the buttons only
			// when a stored measurement was found. A cross-section area draws the icon and leaves
			// the buttons as they are.
			switch (m_ItemType)
			{
				case FormCtrlItemType.SlopeLength:
				case FormCtrlItemType.Width:
				case FormCtrlItemType.Depth:
				case FormCtrlItemType.TwoPoint:
					m_Data.DeleteSelectIcon(m_CadDraw);
					break;
				case FormCtrlItemType.InvalidItem:
				default:
					m_Data.DrawSelectIcon(m_CadDraw, this.FormCtrlMapSelectData, currentPnt);
					if (cmpPnt != null)
					{
						this.ButtonEnabled = existFormCtrl;
					}
					break;
				case FormCtrlItemType.XSectArea:
					m_Data.DrawSelectIcon(m_CadDraw, this.FormCtrlMapSelectData, currentPnt);
					break;
			}
		}
		/// <summary>
		/// For the area, width and slope survey types, returns the first non-null point whose
		/// ComposedPntID differs from cmpPnt. For example, with PntList [A, B], cmpPnt A gives B
		/// and cmpPnt B gives A. Every other type, and any null input, gives null.
		/// </summary>
		static private ComposedPoint GetComposedRefPoint(RecordModuleData.FormCtrlType typeSurvey, ComposedPoint cmpPnt, FormCtrlMapSelectData formCtrlMapSelectData)
		{
			if ((cmpPnt == null) || (formCtrlMapSelectData == null) || (formCtrlMapSelectData.PntList == null))
			{
				return null;
			}
			if ((typeSurvey == RecordModuleData.FormCtrlType.XSectArea) || (typeSurvey == RecordModuleData.FormCtrlType.XSectArea)
				|| (typeSurvey == RecordModuleData.FormCtrlType.Width) || (typeSurvey == RecordModuleData.FormCtrlType.Slope))
			{
				foreach (ComposedPoint cp in formCtrlMapSelectData.PntList)
				{
					if (cp != null)
					{
						if (cp.ComposedPntID != cmpPnt.ComposedPntID)
						{
							return cp;
						}
					}
				}
			}
			return null;
		}
		/// <summary>
		/// Draws the select icon at the first unmeasured point for the area, width, slope, depth
		/// and length types, and at position 0 for all others.
		/// </summary>
		private void _SetSvyPoint()
		{
			int currentPnt = 0;
			RecordModuleData.FormCtrlType type = m_Data.TypeSurvey;
			if ((type == RecordModuleData.FormCtrlType.XSectArea)
				|| (type == RecordModuleData.FormCtrlType.XSectArea)
				|| (type == RecordModuleData.FormCtrlType.Width)
				|| (type == RecordModuleData.FormCtrlType.Slope)
				|| (type == RecordModuleData.FormCtrlType.Depth)
				|| (type == RecordModuleData.FormCtrlType.Length))
			{
				currentPnt = m_Data.GetNoMeasuredPnt(this.FormCtrlMapSelectData.PntList);
			}
			m_Data.DrawSelectIcon(m_CadDraw, this.FormCtrlMapSelectData, currentPnt);
		}
		/// <summary>
		/// True only when both points exist and both have MeasuredFormCtrl set.
		/// </summary>
		static private bool IsDetailEnabled(ComposedPoint cmpPnt, ComposedPoint cmpRef)
		{
			if ((cmpPnt != null) && (cmpRef != null))
			{
				if (cmpPnt.MeasuredFormCtrl && cmpRef.MeasuredFormCtrl)
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// For Depth it searches the record's measure points for the current WorkerType by
		/// TargetPointID against ComposedPntID. For every other type it uses MeasurePointList. It
		/// returns null when nothing matches.
		/// </summary>
		private FormControlMeasurePoint GetFormControlMeasurePoint(ComposedPoint cmpPnt)
		{
			FormControlMeasurePoint ret = null;

			if (cmpPnt != null)
			{
				if (m_ItemType == FormCtrlItemType.Depth)
				{
					List<FormControlMeasurePoint> tempList = m_Data.RecordControl.GetRecordMeasurePointList(m_Data.WorkerType);
					if (tempList != null)
					{
						ret = tempList.Find(input => input.TargetPointID == cmpPnt.ComposedPntID);
					}
				}
				else
				{
					int msrIndex = FormCtrlTool.FindIndexByComposedPoint(m_Data.MeasurePointList, cmpPnt);
					if (0 <= msrIndex && msrIndex < m_Data.MeasurePointList.Count)
					{
						ret = m_Data.MeasurePointList[msrIndex];
					}
				}
			}
			return ret;
		}
		private void Event_ComboBoxSvyPoint_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				this.svyPoint_XSectionControl();
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}
		/// <summary>
		/// Acts only in two-point mode. The chosen survey point goes into slot 1 and becomes the
		/// survey point together with its measurement, or a new empty one; then the icon and both
		/// combo selections are redrawn.
		/// </summary>
		private void svyPoint_XSectionControl()
		{
			if (m_ItemType == FormCtrlItemType.TwoPoint)
			{
				ComposedPoint cmpPnt = FindComposedPointFromComboBoxIndex(this.comboBox_SvyPoint, m_Data.ListIndexSvy, m_Data.XSection);
				if (cmpPnt != null)
				{
					if (this.FormCtrlMapSelectData.PntList.Count >= 1)
					{
						this.FormCtrlMapSelectData.PntList[1] = cmpPnt;
						m_Data.SetupToComposedPoint_FromSvy(cmpPnt);

						int msrIndex = FormCtrlTool.FindIndexByComposedPoint(m_Data.MeasurePointList, cmpPnt);
						if (0 <= msrIndex && msrIndex < m_Data.MeasurePointList.Count)
						{
							m_Data.FormControlMeasurePoint = m_Data.MeasurePointList[msrIndex];
						}
						else
						{
							m_Data.FormControlMeasurePoint = new FormControlMeasurePoint();
						}

						m_Data.DrawSelectIcon(m_CadDraw, cmpPnt);
						m_Data.DrawComboBoxSelected(m_CadDraw, comboBox_SvyPoint.IconSelectIndex, comboBox_RefPoint.IconSelectIndex);
					}
				}
			}
		}
		/// <summary>
		/// Maps the icon index through listIndex to a position in the section's points. For
		/// example, icon 1 with listIndex [4, 7, 9] gives ComposedPoints[7]. Null arguments, an
		/// icon index out of range, or a mapped value of -1 give null.
		/// </summary>
		static private ComposedPoint FindComposedPointFromComboBoxIndex(ComboBoxString comboBox, List<int> listIndex, XSection xSection)
		{
			ComposedPoint cmpPnt = null;
			if ((comboBox != null) && (listIndex != null) && (xSection != null))
			{
				int iconSelect = comboBox.IconSelectIndex;
				if (0 <= iconSelect && iconSelect < comboBox.Items_Count())
				{
					iconSelect = GetIndexSvy(listIndex, iconSelect);
					cmpPnt = GetComposedPoint(xSection, iconSelect);
					return cmpPnt;
				}
			}
			return cmpPnt;
		}
		static private int GetIndexSvy(List<int> listIndexSvy, int index)
		{
			if (listIndexSvy != null)
			{
				if (0 <= index && index < listIndexSvy.Count)
				{
					return listIndexSvy[index];
				}
			}
			return -1;
		}
		static private ComposedPoint GetComposedPoint(XSection xSection, int index)
		{
			if (xSection != null)
			{
				if (xSection.ComposedPoints != null)
				{
					if (0 <= index && index < xSection.ComposedPoints.Count)
					{
						return xSection.ComposedPoints[index];
					}
				}
			}
			return null;
		}
		/// <summary>
		/// Acts only in two-point mode. The chosen reference goes into slot 0 of PntList and is
		/// loaded as the reference point, and the selections of both combos are redrawn.
		/// </summary>
		private void Event_ComboBoxRefPoint_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (m_ItemType == FormCtrlItemType.TwoPoint)
				{
					ComposedPoint cmpPnt = FindComposedPointFromComboBoxIndex(this.comboBox_RefPoint, m_Data.ListIndexRef, m_Data.XSection);
					if (cmpPnt != null)
					{
						if (this.FormCtrlMapSelectData.PntList.Count >= 1)
						{
							this.FormCtrlMapSelectData.PntList[0] = cmpPnt;

							m_Data.SetupToComposedPoint_FromRef(cmpPnt);
							m_Data.DrawComboBoxSelected(m_CadDraw,
								this.comboBox_SvyPoint.IconSelectIndex, this.comboBox_RefPoint.IconSelectIndex);
						}
					}
				}
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}
		private void Event_MenuItemXSecMap_Click(object sender, EventArgs e)
		{

		}
		private void Event_MenuItemXSecList_Click(object sender, EventArgs e)
		{

		}
		private void menuItem_XSection_Click(object sender, EventArgs e)
		{
			MenuItem menuItem = (MenuItem)sender;
			this.SetXSectionMenu(menuItem, !menuItem.Checked);
		}
		/// <summary>
		/// The check mark also drives whether the section label and the status picture box are
		/// visible.
		/// </summary>
		private void SetXSectionMenu(MenuItem menuItem, bool menuChecked)
		{
			menuItem.Checked = menuChecked;
			this.xSectionCadControl.Label_XSection.Visible = menuChecked;
			this.pictureBox_XSection.Visible = menuChecked;
		}
		/// <summary>
		/// Flips the actual-size setting. The old thickness icon is deleted and its reference
		/// cleared before both redraws, so that the icon is replaced and not left in place.
		/// </summary>
		private void menuItem_Thickness_Click(object sender, EventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			item.Checked = !item.Checked;
			// 実寸断面
			m_Data.ActualSize = item.Checked;
			// 厚さ表示
			if (this.FormCtrlMapSelectData.ThicknessPntIcon != null)
			{
				this.m_CadDraw.DeleteIcon(this.FormCtrlMapSelectData.ThicknessPntIcon);
				this.FormCtrlMapSelectData.ThicknessPntIcon = null;
			}
			m_Data.DrawCtlItems(this.m_CadDraw, true);
			m_Data.DrawThicknessLine(this.m_CadDraw, this.FormCtrlMapSelectData, true);
		}
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();

				// mode true also rebuilds the measurement type combo and restores its selection.
				this.UpdateDataList(true);
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);                                
			}
		}
		/// <summary>
		/// Reloads the data, rebuilds the target list and combo, redraws the section, re-selects
		/// the current target and zooms to fit. When GetCtlTarget fails because a list is null, the
		/// combos and the drawing are left alone, but the status icon is still updated.
		/// </summary>
		private void UpdateDataList(bool mode)
		{
			m_Data.UpdateDataList();
			m_Data.ViewData.Read();

			// Table:FORM_CONTROL_TARGET_POINT からLibrary:BUILD_FORM使用している項目をリストに取得
			m_Data.TargetListAll = FormCtrlTarget.GetFormCtrlTargetListAllFromDB(m_Data.DataCenter.DBConnection, m_Data.XSection.DbXSection.XSectionsID);
			m_Data.CalcThicknessLength();

			m_Data.SetSelectedXSectionMeasured();	// 断面上の全点が計測済の場合、実線として表示する

			// comboBox_CtlItems is cleared only on a full reload; a partial reload keeps it.
			if (GetCtlTarget(m_Data.DataCenter, m_Data.XSection.BuildForm, ref m_TargetList, m_Data.TargetListAll))
			{
				if (mode)
				{
					comboBox_CtlItems.Items_Clear();
					SetComboTarget(m_Data, m_TargetList, ref m_ItemTypeList, ref comboBox_CtlTarget);	// 高さや幅など…を上記リストに応じて、アイコン付きで管理対象に表示

					int select = this.comboBox_MsrType.SelectedIndex;
					InitComboBoxMsrTypeItems(m_Data.WorkerType, ref comboBox_MsrType);
					// Set only after the items are rebuilt. It is cleared again at the end of this
					// block because assigning an unchanged index raises no event that would clear
					// it.
					m_block = true;
					// A negative index means no selection existed, as on the first load, so row 0
					// is chosen and, outside ExtraFormControl mode, stored as WorkerType.
					if (select < 0)
					{
						this.comboBox_MsrType.SelectedIndex = 0;
						if (m_Data.WorkerType != FormControlMeasurePoint.MeasureSectionType.ExtraFormControl)
						{
							m_Data.WorkerType = (FormControlMeasurePoint.MeasureSectionType)this.comboBox_MsrType.SelectedIndex;
						}
					}
					else
					{
						this.comboBox_MsrType.SelectedIndex = select;
					}
					m_block = false;
				}
				else
				{
					SetComboTarget(m_Data, m_TargetList, ref m_ItemTypeList, ref comboBox_CtlTarget);	// 高さや幅など…を上記リストに応じて、アイコン付きで管理対象に表示
				}

				m_Data.DrawFlag = false;

				m_Data.DrawXSection(this.xSectionCadControl);

				// Re-selects the row of m_ItemType, which fires the target handler and refills the
				// item combos.
				SetComboBoxCtrlTargetItems(m_ItemType, m_ItemTypeList, ref comboBox_CtlTarget);

				this.xSectionCadControl.ZoomExtent();

			}
			// FindAllCtrlPnt keeps or replaces this default icon depending on the state of the
			// points.
			IconType imageType = IconType.alert_point_561;
			FindAllCtrlPnt(m_Data.XSection.ComposedPoints, m_Data, ref imageType);

			this.pictureBox_XSection.Icon = AppResources.LoadIcon(imageType);
		}
		/// <summary>
		/// Selects the first row whose type equals itemType, for example TwoPoint in [InvalidItem,
		/// Height, TwoPoint] gives row 2; otherwise row 0 is selected. It returns false only for
		/// null arguments, and an empty list selects nothing.
		/// </summary>
		static internal bool SetComboBoxCtrlTargetItems(FormCtrlItemType itemType, List<FormCtrlItemType> itemTypeList, ref ComboBoxString comboBox_CtlTarget)
		{
			if (itemTypeList == null || comboBox_CtlTarget == null)
			{
				return false;
			}

			if (itemTypeList.Count > 0)
			{
				bool suitableItemFound = false;
				for (int i = 0; i < itemTypeList.Count; i++)
				{
					if (itemTypeList[i] == itemType)
					{
						if (0 <= i && i < comboBox_CtlTarget.Items.Count)
						{
							comboBox_CtlTarget.IconSelectIndex = i;
							suitableItemFound = true;
							break;
						}
					}
				}
				if ((!suitableItemFound) && 0 <= comboBox_CtlTarget.Items.Count)
				{
					comboBox_CtlTarget.IconSelectIndex = 0;
				}
			}
			return true;
		}
		/// <summary>
		/// Collects each target in targetListAll that a control point of any build form refers to,
		/// in build-form order and then list order, without duplicates. The database is queried
		/// once per build form. For example, points with target IDs 5 and 7 against [3, 5, 7] add 5
		/// and then 7, and a later build form that refers to 5 adds nothing. targetList is created
		/// when null and cleared otherwise.
		/// </summary>
		static internal bool GetCtlTarget(DataCenter dc, List<DbBuildForm> buildForms, ref List<FormCtrlTarget> targetList, List<FormCtrlTarget> targetListAll)	// BUILD_FORM
		{
			if ((targetListAll == null) || (buildForms == null))
			{
				return false;
			}

			if (targetList == null)
			{
				targetList = new List<FormCtrlTarget>();
			}
			else
			{
				targetList.Clear();
			}

			foreach (DbBuildForm bf in buildForms)
			{
				List<FormCtrlTargetPnt> ctrlPoints = FormCtrlTargetPnt.GetFormCtrlTargetPntListBuildFormIDFromDB(dc.DBConnection, bf.BuildFormID);

				foreach (FormCtrlTarget tl in targetListAll)
				{
					foreach (FormCtrlTargetPnt ctrlPoint in ctrlPoints)
					{
						if (ctrlPoint.FormCtrlTargetID == tl.FormCtrlTargetID)
						{
							bool findTarget = false;
							for (int i = 0; i < targetList.Count; i++)
							{
								if (targetList[i].FormCtrlTargetID == ctrlPoint.FormCtrlTargetID)
								{
									findTarget = true;
									break;
								}
							}
							// After the first matching point the loop breaks, whether the target
							// was added or already present.
							if (findTarget)
							{
								break;
							}
							targetList.Add(tl);
							break;
						}
					}
				}
			}

			return true;
		}
		/// <summary>
		/// The type list is cleared here and refilled by ComboBox_AddItem together with the combo
		/// rows, so the two indexes stay aligned.
		/// </summary>
		static private bool SetComboTarget(RecordModuleData data, List<FormCtrlTarget> targetList, ref List<FormCtrlItemType> itemTypeList,
					ref ComboBoxString comboBox_CtlTarget)
		{
			if (itemTypeList == null || targetList == null)
			{
				return false;
			}

			itemTypeList.Clear();
			FormCtrlItemType[] targetTypeText;
			InitTargetTextTypeArray(out targetTypeText);
			ComboBox_AddItem(data, targetList, targetTypeText, ref itemTypeList, ref comboBox_CtlTarget);
			return true;
		}
		/// <summary>
		/// This order sets the order of the middle rows of the target combo.
		/// </summary>
		static private void InitTargetTextTypeArray(out FormCtrlItemType[] targetType)
		{
			// 各計測対象を指定
			targetType = new FormCtrlItemType[] {
				FormCtrlItemType.Height,	// 高さ
				FormCtrlItemType.Width,		// 幅	
				FormCtrlItemType.SlopeLength,		// 法長
				FormCtrlItemType.Thickness,	// 厚さ	
				FormCtrlItemType.Depth,	//  深さ
				FormCtrlItemType.XSectArea,// 断面(面積)
				FormCtrlItemType.TwoPoint	// 任意点
			};
		}
		/// <summary>
		/// The first row is the all-points entry, measured when every Control point of the section
		/// has MeasuredFormCtrl set. Then each listed type that has at least one target with points
		/// gets a row. The two-point row is always appended last with the same flag as the first
		/// row.
		/// </summary>
		static private void ComboBox_AddItem(RecordModuleData data, List<FormCtrlTarget> targetList, FormCtrlItemType[] targetTypes, 
			ref List<FormCtrlItemType> itemTypeList, ref ComboBoxString comboBox_CtlTarget)
		{
			comboBox_CtlTarget.Items_Clear();
			int measureMsrtypeItemCount = 0;    //計測モードの管理対象の数
			int measureMsrtypeMeasuredItemCount = 0;	//計測モードの管理対象でかつ計測済みの管理対象の数

			// Starts true, so a section with no Control points shows as measured.
			bool measured = true;   // 計測データ存在するかどうか
			for (int i = 0; i < data.XSection.ComposedPoints.Count; ++i)
			{
				ComposedPoint cmpPnt = data.XSection.ComposedPoints[i];
				if (cmpPnt.Control)
				{
					if (!cmpPnt.MeasuredFormCtrl)
					{
						measured = false;
						break;
					}
				}
			}
			// 全管理点
			AddComboBoxCtlTarget(data, FormCtrlItemType.InvalidItem, measured, ref comboBox_CtlTarget);

			//管理対象の順番を統一(RecordFormCtrlで使う)
			itemTypeList.Add(FormCtrlItemType.InvalidItem);

			//管理対象を施工・検査モードに従ってアイコンリストを表示
			for (int i = 0; i < targetTypes.Length; i++)
			{
				if (0 <= i && i < targetTypes.Length)
				{
					FormCtrlItemType targetType = targetTypes[i];
					GetMsrCount(data, targetList, targetType, out measureMsrtypeItemCount, out measureMsrtypeMeasuredItemCount);

					if (measureMsrtypeItemCount > 0)
					{
						// A type counts as measured only when all its targets are; for example, 3
						// of 3 gives true and 2 of 3 gives false.
						bool result = (measureMsrtypeMeasuredItemCount == measureMsrtypeItemCount) ? true : false;
						AddComboBoxCtlTarget(data, targetTypes[i], result, ref comboBox_CtlTarget);
						
						//管理対象の順番を統一(RecordFormCtrlで使う)
						itemTypeList.Add(targetTypes[i]);
					}
				}
			}
			//任意点は管理対象に関係なく常に表示
			AddComboBoxCtlTarget(data, FormCtrlItemType.TwoPoint, measured, ref comboBox_CtlTarget);
			//管理対象の順番を統一(RecordFormCtrlで使う)
			itemTypeList.Add(FormCtrlItemType.TwoPoint);
		}
		static internal bool AddComboBoxCtlTarget(RecordModuleData data, FormCtrlItemType targetType, bool flag, ref ComboBoxString comboBox_CtlTarget)
		{
			if ((data != null) && (comboBox_CtlTarget != null))
			{
				// The text comes from GetFormCtrlItemTypeName; the image is the Measured index
				// when flag is set and the no-measure index from data otherwise.
				ListViewItem item = new ListViewItem();
				item.Text = GetFormCtrlItemTypeName(targetType);
				item.ImageIndex = (flag) ? (Int32)ImageIndexType.Measured : data.GetNomsrIconIndex();
				comboBox_CtlTarget.Items_Add(item);
				return true;
			}
			return false;
		}
		/// <summary>
		/// Any type not listed gives an empty name.
		/// </summary>
		static private string GetFormCtrlItemTypeName(FormCtrlItemType targetType)
		{
			switch (targetType)
			{
				case FormCtrlItemType.InvalidItem:
					return "全管理点";
				case FormCtrlItemType.Depth:
					return RecordResource.List_Depth;
				case FormCtrlItemType.Height:
					return RecordResource.List_Height;
				case FormCtrlItemType.Length:
					return RecordResource.List_Length;
				case FormCtrlItemType.SlopeLength:
					return RecordResource.List_Slope;
				case FormCtrlItemType.Thickness:
					return RecordResource.List_Thickness;
				case FormCtrlItemType.TwoPoint:
					return "2点間<任意点>";
				case FormCtrlItemType.Width:
					return RecordResource.List_Width;
				case FormCtrlItemType.XSectArea:
					return RecordResource.List_XSectArea;
				default:
					return string.Empty;
			}
		}
		/// <summary>
		/// Targets of the given type with no points are skipped. itemCount counts the targets that
		/// have points, and msrdCount counts those whose points all pass ChkPntMeasured. For
		/// example, targets with 2 of 2 and 1 of 3 points measured give itemCount 2 and msrdCount
		/// 1.
		/// </summary>
		static private void GetMsrCount(RecordModuleData data, List<FormCtrlTarget> targetList, FormCtrlItemType targetType, out int itemCount, out int msrdCount)
		{
			itemCount = 0;
			msrdCount = 0;                
			foreach (FormCtrlTarget target in targetList)
			{
				if (target.ControlItem == targetType)
				{
					List<ComposedPoint> pntList = data.GetItemsPnt(target);
					if (pntList.Count > 0)
					{
						int measuredPntCnt = 0;
						foreach (ComposedPoint pnt in pntList)
						{
							if (data.ChkPntMeasured(pnt))   // 計測済
							{
								measuredPntCnt++;
							}
						}
						if (measuredPntCnt == pntList.Count)
						{
							msrdCount++;
						}
						itemCount++;
					}
				}
			}
		}
		/// <summary>
		/// ExtraFormControl gets a single read-only entry. Otherwise four entries in a fixed order,
		/// which the enum cast in Event_ButtonDetail_Click relies on.
		/// </summary>
		static private void InitComboBoxMsrTypeItems(FormControlMeasurePoint.MeasureSectionType workerType, ref ComboBoxString comboBox_MsrType)
		{
			comboBox_MsrType.Items.Clear();

			if (workerType == FormControlMeasurePoint.MeasureSectionType.ExtraFormControl)
			{
				comboBox_MsrType.Items.Add(Properties.Resources.FormCtrl_ExtraFormControl);
				comboBox_MsrType.ReadOnly = true;
			}
			else
			{
				comboBox_MsrType.Items.Add(Properties.Resources.FormCtrl_Controled);
				comboBox_MsrType.Items.Add(Properties.Resources.FormCtrl_QualityInspection);
				comboBox_MsrType.Items.Add(Properties.Resources.FormCtrl_BySupervisor);
				comboBox_MsrType.Items.Add(Properties.Resources.FormCtrl_ByInspector);
				comboBox_MsrType.ReadOnly = false;
			}
		}
		/// <summary>
		/// Checks only the points that pass ChkAllPointsState. The first icon is chosen only when
		/// at least one such point exists and all of them are measured; when there are none, or one
		/// is unmeasured, the second icon is chosen. The return value tells whether any such point
		/// was found.
		/// </summary>
		static private bool FindAllCtrlPnt(List<ComposedPoint> composedPoints, RecordModuleData data, ref IconType image)
		{
			if (composedPoints == null || data == null)
			{
				return false;
			}

			bool finded = false;
			bool measured = true;
			foreach (ComposedPoint cmpPnt in composedPoints)
			{
				if (data.ChkAllPointsState(cmpPnt))
				{
					finded = true;
					if (!data.ChkPntMeasured(cmpPnt))
					{
						measured = false;
						break;
					}
				}
			}
			image = ((finded) && (measured != false)) ? IconType.alert_point_561 : IconType.alert_point_562;
			return finded;
		}
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				// The whole module is closed only when the user confirms.
				if (m_Data.AskEndModule())
				{
					this.CloseAll(true);
				}
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}
		/// <summary>
		/// Detail is the OK button's control, Delete is the second button and Edit is the first,
		/// matching the texts and handlers the designer gives those buttons. It has to run after
		/// InitializeComponent.
		/// </summary>
		private void SetButtonInstance()
		{
			this.button_Detail = this.ButtonOK.Control;
			this.button_Delete = this.button_Second;
			this.button_Edit = this.button_First;
		}
		private void SetControlReLocation(bool mode)
		{
		}
		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			this.Event_ButtonCancel_Click(sender, e);
		}
		/// <summary>
		/// Both the fourth button and ButtonOKClick are bound to this handler in
		/// InitializeComponent.
		/// </summary>
		private void button_Detail_Click(object sender, EventArgs e)
		{
			this.Event_ButtonDetail_Click(sender, e);
		}
		private void button_Edit_Click(object sender, EventArgs e)
		{
			this.Event_ButtonEdit_Click(sender, e);
		}
		private void button_Delete_Click(object sender, EventArgs e)
		{
			this.Event_ButtonDelete_Click(sender, e);
		}
		private void comboBox_Msrtype_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.Event_ComboBoxMsrtype_SelectedIndexChanged(sender, e);
		}
		private void comboBox_CtlTarget_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.Event_ComboBoxCtlTarget_SelectedIndexChanged(sender, e);
		}
		private void comboBox_CtlItems_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.Event_ComboBoxCtlCtlItems_SelectedIndexChanged(sender, e);
		}
		private void comboBox_RefPoint_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.Event_ComboBoxRefPoint_SelectedIndexChanged(sender, e);
		}
		private void comboBox_SvPoint_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.Event_ComboBoxSvyPoint_SelectedIndexChanged(sender, e);
		}
		private void xSectionCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
		{
			this.Event_XSectionCadControl_SelectEntity(sender, e);
		}
	}
}
