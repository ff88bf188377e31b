/*
 * Lets the user choose the start and end cross sections of a road stakeout span, picking each from
 * a combo box history, a list dialog or a map dialog through the shared XSectionControl. The picks
 * are kept in m_XSectionStart and m_XSectionEnd. When code fills the combo boxes itself,
 * m_BlockComboBoxSelectedIndexChanged is raised so the change handlers skip their database lookup.
 * CheckData validates the pair and copies it to RoadListData. It then loads every cross section
 * between the two cumulative distances, orders and de-duplicates their composed points, and saves
 * the combo history. Finally, if the box is checked, it shows the sub-pitch dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;


namespace ObveDex.Mobile.App
{
	#region RoadListSpanForm

	internal sealed class RoadListSpanForm : BaseFormNextPrevPicture
	{
		private BaseButton button_StationSetup;
		private BaseButton button_Setup;

		private RoadListData m_Data;

		/// <summary>
		/// When true, the SelectedIndexChanged handlers return at once; it is set only around code
		/// that fills the combo boxes.
		/// </summary>
		private bool m_BlockComboBoxSelectedIndexChanged;

		private IContainer components = null;
		private Label label_SPoint;
		private ComboBoxString comboBox_SPoint;
		private BaseButton button_ListSPoint;
		private BaseButton button_MapSPoint;
		private Label label_EPoint;
		private ComboBoxString comboBox_EPoint;
		private BaseButton button_ListEPoint;
		private BaseButton button_MapEPoint;
		private BaseGroupBox groupBox;
		private CheckBox checkBox_SubPitch;

		#region Button

		/// <summary>
		/// Reuses the base form's third and fourth buttons; a click handler is attached here only
		/// to the station setup one.
		/// </summary>
		private void SetButtonInstance()
		{
			button_Setup = button_Third;
			button_StationSetup = button_Fourth;
			button_StationSetup.Click += new EventHandler(button_StationSetup_Click);
		}

		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}

		private void button_StationSetup_Click(object sender, EventArgs e)
		{
			Event_ButtonStationSetup_Click(sender, e);
		}

		private void button_ListSPoint_Click(object sender, EventArgs e)
		{
			Event_ButtonListSPoint_Click(sender, e);
		}

		private void button_MapSPoint_Click(object sender, EventArgs e)
		{
			Event_ButtonMapSPoint_Click(sender, e);
		}

		private void button_ListEPoint_Click(object sender, EventArgs e)
		{
			Event_ButtonListEPoint_Click(sender, e);
		}

		private void button_MapEPoint_Click(object sender, EventArgs e)
		{
			Event_ButtonMapEPoint_Click(sender, e);
		}

		private void comboBox_SPoint_SelectedIndexChanged(object sender, EventArgs e)
		{
			Event_ComboBoxSPoint_SelectedIndexChanged(sender, e);
		}

		private void comboBox_EPoint_SelectedIndexChanged(object sender, EventArgs e)
		{
			Event_ComboBoxEPoint_SelectedIndexChanged(sender, e);
		}

		#endregion


		/// <summary>
		/// These start as new, empty XSection objects until a selection replaces them.
		/// </summary>
		private XSection m_XSectionStart = new XSection();
		private XSection m_XSectionEnd = new XSection();

		#region コンストラクタ

		/// <summary>
		/// The steps run in this order: the RoadStakeout is replaced, the controls are built, the
		/// base buttons are wired, the icons are set, and the combo history is loaded. Any
		/// exception is shown in a message rather than thrown.
		/// </summary>
		public RoadListSpanForm(RoadListData data)
		{
			try
			{
				m_Data = data;

				m_Data.RoadStakeout = new RoadStakeout(m_Data.DataCenter);

				InitializeComponent();

				SetButtonInstance();

				SetIconButton();

				ReadStack();

				pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.WorkSpan);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		#endregion

		#region ボタンにアイコンを設置する

		private void SetIconButton()
		{
			button_ListSPoint.Icon = AppResources.LoadIcon(IconType.SelectList);
			button_MapSPoint.Icon = AppResources.LoadIcon(IconType.SelectMap);
			button_ListEPoint.Icon = AppResources.LoadIcon(IconType.SelectList);
			button_MapEPoint.Icon = AppResources.LoadIcon(IconType.SelectMap);
		}

		#endregion


		#region OK

		#region Event

		/// <summary>
		/// ［終了］ボタン
		/// </summary>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			// Cancel closes only this page, not the whole wizard.
			try
			{
				Close();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}


		/// <summary>
		/// ［器械点］ボタン
		/// </summary>
		private void Event_ButtonStationSetup_Click(object sender, EventArgs e)
		{
			try
			{
				m_Data.StationSetupModule();

			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}


		private void Event_ComboBoxSPoint_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (m_BlockComboBoxSelectedIndexChanged)
				{
					return;
				}

				// An empty text means nothing is selected, so there is nothing to look up.
				if (comboBox_SPoint.Text == string.Empty)
				{
					return;
				}
				// The selected item's CoordID is used as a BuildFormID. If no cross section
				// matches it, the combo is emptied, so CheckXSection will reject the start point.
				int buildFormID = comboBox_SPoint.CoordID;
				m_XSectionStart = XSectionControlEx.GetXSection(m_Data.DataCenter, buildFormID);
				if (null == m_XSectionStart)
				{
					comboBox_SPoint.Items.Clear();
					comboBox_SPoint.Text = string.Empty;
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}


		private void Event_ComboBoxEPoint_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (m_BlockComboBoxSelectedIndexChanged)
				{
					return;
				}

				if (comboBox_EPoint.Text == string.Empty)
				{
					return;
				}
				int buildFormID = comboBox_EPoint.CoordID;
				m_XSectionEnd = XSectionControlEx.GetXSection(m_Data.DataCenter, buildFormID);
				if (null == m_XSectionEnd)
				{
					comboBox_EPoint.Items.Clear();
					comboBox_EPoint.Text = string.Empty;
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}


		private void Event_ButtonListSPoint_Click(object sender, EventArgs e)
		{
			try
			{
				// Only an OK result is applied. The chosen section's name and BuildFormID go into
				// the combo with the flag raised, so the handler does not look the section up
				// again.
				DialogResult result = m_Data.XSectionControl.ListSelect(m_XSectionStart);
				if (result == DialogResult.OK)
				{
					m_XSectionStart = m_Data.XSectionControl.SelectedXSection;
					m_BlockComboBoxSelectedIndexChanged = true;
					comboBox_SPoint.SetComboBoxItems(m_XSectionStart.Name, m_XSectionStart.BuildFormID);
					m_BlockComboBoxSelectedIndexChanged = false;
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}


		private void Event_ButtonListEPoint_Click(object sender, EventArgs e)
		{
			try
			{
				DialogResult result = m_Data.XSectionControl.ListSelect(m_XSectionEnd);

				if (result == DialogResult.OK)
				{
					m_XSectionEnd = m_Data.XSectionControl.SelectedXSection;
					m_BlockComboBoxSelectedIndexChanged = true;
					comboBox_EPoint.SetComboBoxItems(m_XSectionEnd.Name, m_XSectionEnd.BuildFormID);
					m_BlockComboBoxSelectedIndexChanged = false;
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}


		private void Event_ButtonMapSPoint_Click(object sender, EventArgs e)
		{
			try
			{
				DialogResult result = m_Data.XSectionControl.MapSelect(m_XSectionStart);
				if (result == DialogResult.OK)
				{
					m_XSectionStart = m_Data.XSectionControl.SelectedXSection;
					m_BlockComboBoxSelectedIndexChanged = true;
					comboBox_SPoint.SetComboBoxItems(m_XSectionStart.Name, m_XSectionStart.BuildFormID);
					m_BlockComboBoxSelectedIndexChanged = false;
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}


		private void Event_ButtonMapEPoint_Click(object sender, EventArgs e)
		{
			try
			{
				DialogResult result = m_Data.XSectionControl.MapSelect(m_XSectionEnd);
				if (result == DialogResult.OK)
				{
					m_XSectionEnd = m_Data.XSectionControl.SelectedXSection;
					m_BlockComboBoxSelectedIndexChanged = true;
					comboBox_EPoint.SetComboBoxItems(m_XSectionEnd.Name, m_XSectionEnd.BuildFormID);
					m_BlockComboBoxSelectedIndexChanged = false;
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion


		#region チェック

		/// <summary>
		/// Returns false if validation fails or the sub-pitch dialog is not confirmed with OK. In
		/// the second case, RoadListData, the cross section list and the combo history have already
		/// been updated.
		/// </summary>
		internal bool CheckData()
		{
			if (!CheckXSection())
			{
				return false;
			}
			m_Data.XSectionS = m_XSectionStart;
			m_Data.XSectionE = m_XSectionEnd;

			GetXSectionData();

			WriteStack();

			if (checkBox_SubPitch.Checked)
			{
				using (var frm = new RoadListSubPitchForm(m_Data))
				{
					if (frm.ShowDialog() != DialogResult.OK)
						return false;
				}
			}
			return true;
		}


		/// <summary>
		/// The checks run in order: start text, end text, then distance order. Equal distances
		/// pass; for example, a start at 120.0 and an end at 100.0 is rejected with the order
		/// warning.
		/// </summary>
		private bool CheckXSection()
		{
			if (comboBox_SPoint.Text.Length == 0)
			{
				MesBox.Show(Properties.Resources.WarningNoStartXSection, MessageBoxIcon.Warning);
				comboBox_SPoint.Focus();
				return false;
			}
			if (comboBox_EPoint.Text.Length == 0)
			{
				MesBox.Show(Properties.Resources.WarningNoEndXSection, MessageBoxIcon.Warning);
				comboBox_EPoint.Focus();
				return false;
			}
			if (m_XSectionStart.CumulativDist > m_XSectionEnd.CumulativDist)
			{
				MesBox.Show(Properties.Resources.WarningNotOrder, MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}

		#endregion


		#region 複合点を取得

		/// <summary>
		/// Only sections whose BuildForm has more than one entry get their composed points sorted
		/// and de-duplicated. StakeoutInfoList is cleared afterwards, so info built for an earlier
		/// span is not kept.
		/// </summary>
		private void GetXSectionData()
		{
			Cursor.Current = Cursors.WaitCursor;

			//中心線上も計算してもらってから後に一つ削除する
			m_Data.XSectionList = XSectionControlEx.GetXsectionList(
				m_Data.DataCenter
				, m_Data.XSectionS.CumulativDist
				, m_Data.XSectionE.CumulativDist
				, 0
				, m_Data.DataCenter.XSectType);

			foreach (XSection xSec in m_Data.XSectionList)
			{
				if (xSec.BuildForm.Count > 1)
				{
					SortComposedPoints(xSec);
					RemoveDuplePoints(xSec);
				}
			}
			m_Data.StakeoutInfoList.Clear();
			Cursor.Current = Cursors.Default;
		}


		/// <summary>
		/// Exchange sort into ascending CLLength. For example, CLLength values 3, -2, 0 become -2,
		/// 0, 3.
		/// </summary>
		private void SortComposedPoints(XSection xSec)
		{
			// 左側から順番になるように並び変える
			for (int i = 0; i < xSec.ComposedPoints.Count; i++)
			{
				for (int j = i + 1; j < xSec.ComposedPoints.Count; j++)
				{
					if (xSec.ComposedPoints[i].CLLength > xSec.ComposedPoints[j].CLLength)
					{
						ComposedPoint temp = xSec.ComposedPoints[i];
						xSec.ComposedPoints[i] = xSec.ComposedPoints[j];
						xSec.ComposedPoints[j] = temp;
					}
				}
			}
		}


		/// <summary>
		/// Relies on the prior sort so that equal CLLength values sit next to each other. Of each
		/// equal pair, the point with the lower ComposedPntID is kept, and i-- rechecks the same
		/// position. For example, IDs 5, 3, 7 at one CLLength become 3, 7 and then just 3.
		/// </summary>
		private void RemoveDuplePoints(XSection xSec)
		{
			for (int i = 0; i < xSec.ComposedPoints.Count - 1; i++)
			{
				if (xSec.ComposedPoints[i].CLLength == xSec.ComposedPoints[i + 1].CLLength)
				{
					if (xSec.ComposedPoints[i].ComposedPntID < xSec.ComposedPoints[i + 1].ComposedPntID)
					{
						xSec.ComposedPoints.RemoveAt(i + 1);
						i--;
					}
					else
					{
						xSec.ComposedPoints.RemoveAt(i);
						i--;
					}
				}
			}
		}
		#endregion

		#region 入力切場の記憶

		/// <summary>
		/// Loads the saved entries but selects none, leaving both texts empty until the user picks
		/// a section.
		/// </summary>
		private void ReadStack()
		{
			comboBox_SPoint.ReadStack(StakeoutRoad.StackXSecSp, string.Empty);
			comboBox_EPoint.ReadStack(StakeoutRoad.StackXSecEp, string.Empty);
			comboBox_SPoint.SelectedIndex = -1;
			comboBox_EPoint.SelectedIndex = -1;
		}


		/// <summary>
		/// The flag is raised around the history writes, so any SelectedIndexChanged they cause
		/// skips the lookup.
		/// </summary>
		private void WriteStack()
		{
			m_BlockComboBoxSelectedIndexChanged = true;
			comboBox_SPoint.WriteStack();
			comboBox_EPoint.WriteStack();
			m_BlockComboBoxSelectedIndexChanged = false;
		}

		#endregion
		#endregion


		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		#endregion


		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// The components container is passed to both combo boxes and is released in Dispose.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(RoadListSpanForm));
			this.label_SPoint = new System.Windows.Forms.Label();
			this.comboBox_SPoint = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.button_ListSPoint = new ObveDex.Mobile.UIParts.BaseButton();
			this.button_MapSPoint = new ObveDex.Mobile.UIParts.BaseButton();
			this.label_EPoint = new System.Windows.Forms.Label();
			this.comboBox_EPoint = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.button_ListEPoint = new ObveDex.Mobile.UIParts.BaseButton();
			this.button_MapEPoint = new ObveDex.Mobile.UIParts.BaseButton();
			this.groupBox = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.checkBox_SubPitch = new System.Windows.Forms.CheckBox();
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox_Mes
			// 
			resources.ApplyResources(this.pictureBox_Mes, "pictureBox_Mes");
			this.pictureBox_Mes.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_Mes.Image")));
			// 
			// textBox_Mes
			// 
			resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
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
			this.panel_Top.Controls.Add(this.checkBox_SubPitch);
			this.panel_Top.Controls.Add(this.comboBox_SPoint);
			this.panel_Top.Controls.Add(this.label_SPoint);
			this.panel_Top.Controls.Add(this.button_ListSPoint);
			this.panel_Top.Controls.Add(this.button_MapSPoint);
			this.panel_Top.Controls.Add(this.comboBox_EPoint);
			this.panel_Top.Controls.Add(this.label_EPoint);
			this.panel_Top.Controls.Add(this.button_ListEPoint);
			this.panel_Top.Controls.Add(this.button_MapEPoint);
			this.panel_Top.Controls.Add(this.groupBox);
			// 
			// label_SPoint
			// 
			resources.ApplyResources(this.label_SPoint, "label_SPoint");
			this.label_SPoint.Name = "label_SPoint";
			// 
			// comboBox_SPoint
			// 
			this.comboBox_SPoint.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_SPoint.JobDepend = true;
			resources.ApplyResources(this.comboBox_SPoint, "comboBox_SPoint");
			this.comboBox_SPoint.Name = "comboBox_SPoint";
			this.comboBox_SPoint.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
			this.comboBox_SPoint.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			this.comboBox_SPoint.SelectedIndexChanged += new System.EventHandler(this.comboBox_SPoint_SelectedIndexChanged);
			// 
			// button_ListSPoint
			// 
			this.button_ListSPoint.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
			this.button_ListSPoint.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
			resources.ApplyResources(this.button_ListSPoint, "button_ListSPoint");
			this.button_ListSPoint.Name = "button_ListSPoint";
			this.button_ListSPoint.Click += new System.EventHandler(this.button_ListSPoint_Click);
			// 
			// button_MapSPoint
			// 
			this.button_MapSPoint.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
			this.button_MapSPoint.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
			resources.ApplyResources(this.button_MapSPoint, "button_MapSPoint");
			this.button_MapSPoint.Name = "button_MapSPoint";
			this.button_MapSPoint.Click += new System.EventHandler(this.button_MapSPoint_Click);
			// 
			// label_EPoint
			// 
			resources.ApplyResources(this.label_EPoint, "label_EPoint");
			this.label_EPoint.Name = "label_EPoint";
			// 
			// comboBox_EPoint
			// 
			this.comboBox_EPoint.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_EPoint.JobDepend = true;
			resources.ApplyResources(this.comboBox_EPoint, "comboBox_EPoint");
			this.comboBox_EPoint.Name = "comboBox_EPoint";
			this.comboBox_EPoint.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
			this.comboBox_EPoint.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			this.comboBox_EPoint.SelectedIndexChanged += new System.EventHandler(this.comboBox_EPoint_SelectedIndexChanged);
			// 
			// button_ListEPoint
			// 
			this.button_ListEPoint.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
			this.button_ListEPoint.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
			resources.ApplyResources(this.button_ListEPoint, "button_ListEPoint");
			this.button_ListEPoint.Name = "button_ListEPoint";
			this.button_ListEPoint.Click += new System.EventHandler(this.button_ListEPoint_Click);
			// 
			// button_MapEPoint
			// 
			this.button_MapEPoint.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
			this.button_MapEPoint.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
			resources.ApplyResources(this.button_MapEPoint, "button_MapEPoint");
			this.button_MapEPoint.Name = "button_MapEPoint";
			this.button_MapEPoint.Click += new System.EventHandler(this.button_MapEPoint_Click);
			// 
			// groupBox
			// 
			this.groupBox.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.groupBox, "groupBox");
			this.groupBox.Name = "groupBox";
			// 
			// checkBox_SubPitch
			// 
			resources.ApplyResources(this.checkBox_SubPitch, "checkBox_SubPitch");
			this.checkBox_SubPitch.Name = "checkBox_SubPitch";
			// 
			// RoadListSpanForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			resources.ApplyResources(this, "$this");
			this.HelpContents = "so_road_list_span";
			this.Name = "RoadListSpanForm";
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
	#endregion
}
