/*
 * Shows the known points of a resection station setup as a checkable list, a detail list and a
 * map, and lets the user remeasure, delete or include and exclude points. OnPageLoad saves the
 * check states, then AddList fills the list, runs Calc_Resection_X and calls DrawData, which
 * builds one MapData per ResectionArray entry in the same order. Selecting a row, ticking a
 * checkbox or clicking a map icon recalculates, refills the detail list and redraws lines, icons
 * and error circles. m_ItemCheckBlock must be set around every check change made by code. OK
 * copies the list's check states into the data, and Cancel restores the saved ones.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	internal class ResectionPoints_DetailForm : BaseFormNextPrev
	{
		/// <summary>
		/// DrawData deletes and recreates this layer before drawing, so every full redraw starts on
		/// a fresh layer.
		/// </summary>
		private const string m_LayerName = "ResectionDetail";

		/// <summary>
		/// m_Tools is built from this same object; after Calc_Resection_X the residuals are read
		/// back from the ResectionArray entries.
		/// </summary>
		private StationSetupData m_Data;
		private StationSetupTools m_Tools;
		private AnglePrmIO m_AnglePrmIO = new AnglePrmIO();

		private CadDraw m_CadDraw;
		/// <summary>
		/// Tripod icon at the instrument position, deleted and drawn again by every ReDrawLine
		/// call.
		/// </summary>
		private CadIconEntity m_TSIconEntity;
		/// <summary>
		/// One highlight icon that is moved to the selected point; DrawData sets it to null so the
		/// next selection draws a new one.
		/// </summary>
		private CadIconEntity m_CadSelectIconEntity;

		/// <summary>
		/// True while code sets a list checkbox, so Event_ListView_ItemCheck ignores that change.
		/// </summary>
		private bool m_ItemCheckBlock;
		/// <summary>
		/// Check states saved on page load, one per point by position; Cancel writes them back.
		/// </summary>
		List<bool> m_ListItemCheck = new List<bool>();

		/// <summary>
		/// Kept aligned with m_Data.ResectionArray: entry i has Index i, and DrawSelectPointIcon
		/// and ReDrawErrCircle index this list by position.
		/// </summary>
		List<MapData> m_ListMapData = new List<MapData>();

		private BaseButton button_Delete;
		private BaseButton button_ReMsr;
		private TabButton m_TabButton;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel_Map;
		private RoadCadControl roadCadControl;
		private CadButtonControl cadButtonControl;
		private BaseListView listView_Data;
		private BaseListView listView_Detail;

		/// <summary>
		/// Links one resection point's coordinate and check state to the CAD entities drawn for it,
		/// so a map hit can be traced back to its list row through Index, which stays -1 until set.
		/// </summary>
		class MapData
		{
			int m_Index = -1;
			SurveyCoordinate m_Coord = new SurveyCoordinate();
			bool m_Checked;
			CadIconEntity m_CadIconEntity;
			CadPointEntity m_CadPointEntity;
			CadLineEntity m_CadLineEntity;
			CadCircleEntity m_CadCircleEntity;

			public int Index
			{
				set { m_Index = value; }
				get { return m_Index; }
			}

			public bool Checked
			{
				set { m_Checked = value; }
				get { return m_Checked; }
			}

			public SurveyCoordinate Coord
			{
				set { m_Coord = value; }
				get { return m_Coord; }
			}

			public CadIconEntity CadIconEntity
			{
				set { m_CadIconEntity = value; }
				get { return m_CadIconEntity; }
			}

			public CadPointEntity CadPointEntity
			{
				set { m_CadPointEntity = value; }
				get { return m_CadPointEntity; }
			}

			public CadLineEntity CadLineEntity
			{
				set { m_CadLineEntity = value; }
				get { return m_CadLineEntity; }
			}

			public CadCircleEntity CadCircleEntity
			{
				set { m_CadCircleEntity = value; }
				get { return m_CadCircleEntity; }
			}
		}

		/// <summary>
		/// Pairs a checked point with its computed error length so the points can be sorted by
		/// error.
		/// </summary>
		class ErrLengthData
		{
			private ResectionArray m_ResectionArray;
			private Distance m_ErrorLength;

			public ResectionArray ResectionArray
			{
				set { m_ResectionArray = value; }
				get { return m_ResectionArray; }
			}

			public Distance ErrorLength
			{
				set { m_ErrorLength = value; }
				get { return m_ErrorLength; }
			}
		}

		/// <summary>
		/// Used by the form designer only.
		/// </summary>
		private ResectionPoints_DetailForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//

			InitializeComponent();
		}

		/// <summary>
		/// InitializeComponent must run first, because CreateTabButton uses panel_Button,
		/// SetButtonInstance uses the base buttons and CadDraw wraps roadCadControl. An exception
		/// is shown, not rethrown, so the form can be left half set up.
		/// </summary>
		public ResectionPoints_DetailForm(StationSetupData data)
		{
			try
			{
				this.m_Data = data;
				this.m_Tools = new StationSetupTools(data);
				//
				// Windows フォーム デザイナ サポートに必要です。
				//
				InitializeComponent();

				CreateTabButton();

				SetButtonInstance();

				InitListView();

				m_AnglePrmIO.Read();

				m_CadDraw = new CadDraw(roadCadControl);
				roadCadControl.SetExtentMargin(30);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// リストビュー初期化
		/// </summary>
		private void InitListView()
		{
			// The first column shows the checkbox, and AddList leaves its text empty; the second
			// holds the point name.
			listView_Data.AddColumns(Properties.Resources.CalcTarget, 75, HorizontalAlignment.Center);
			listView_Data.AddColumns(Properties.Resources.View_PointName, listView_Data.ColumnsWidthMax);

			// The detail list has no header row; its two columns take label and value pairs from
			// AddList.
			listView_Detail.AddColumns(string.Empty, 100);
			listView_Detail.AddColumns(string.Empty, listView_Detail.ColumnsWidthMax);
		}
		/// <summary>
		/// [閉じる]イベント
		/// </summary>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// Restores check states by position. A deletion disables Cancel until the next
				// page load takes a new snapshot.
				if (m_Data.StationSetupType == StationSetupType.ResectionPoints)
				{
					for (int index = 0; index < m_ListItemCheck.Count; index++)
					{
						m_Data.ResectionArray[index].Checked = m_ListItemCheck[index];
					}
				}

				Close();
			}
			catch (Exception ex)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// [OK]イベント
		/// </summary>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				if (m_Data.StationSetupType == StationSetupType.ResectionPoints)
				{
					// List rows and ResectionArray entries line up one to one, so check states are
					// copied by index.
					for (int i = 0; i < listView_Data.Items.Count; i++)
					{
						m_Data.ResectionArray[i].Checked = listView_Data.Items[i].Checked;
					}
				}

				Close();
			}
			catch (Exception ex)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
			}
		}
		/// <summary>
		/// ボタン [削除] イベント
		/// </summary>
		private void Event_ButtonDelete_Click(object sender, EventArgs e)
		{
			try
			{
				// After a deletion the saved check states no longer match the points, so Cancel is
				// turned off.
				if (Resection_DelData())
				{
					this.ButtonCancel.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
			}
		}
		/// <summary>
		/// 既知点情報削除メソッド
		/// </summary>
		private bool Resection_DelData()
		{
			// Returns true only when a row was selected, the user answered Yes and the point was
			// removed.
			int selectIndex = listView_Data.GetSelectedIndex();

			if (selectIndex == -1)
			{
				MesBox.Show(Properties.Resources.WarMes_SelectDeleteData, MessageBoxIcon.Warning);
				return false;
			}

			DialogResult ret = MesBox.Show(Properties.Resources.Mes_DeleteData, MessageBoxIcon.Question);

			if (DialogResult.Yes == ret)
			{
				// The row and the array entry are removed at the same index so both stay aligned.
				listView_Data.Items.RemoveAt(selectIndex);
				m_Data.ResectionArray.RemoveAt(selectIndex);
				listView_Detail.Items.Clear();

				MapData mapData = FindMapData(selectIndex);

				if (mapData != null)
				{
					m_ListMapData.Remove(mapData);
				}
				// Recalculates with the remaining points before DrawData rebuilds every MapData
				// with new indices.
				m_Tools.Calc_Resection_X(false, string.Empty);

				DrawData();
				ReDrawLine();
				SelectNexData(selectIndex);
				return true;
			}
			return false;
		}

		/// <summary>
		/// After a deletion, selects the row that moved into the deleted slot, else the one before
		/// it. Example: with 3 rows, deleting index 2 leaves 2 rows, so index 1 is selected. If the
		/// list is empty, Delete and ReMsr are disabled.
		/// </summary>
		private void SelectNexData(int index)
		{
			if (0 <= index && index < listView_Data.Items.Count)
			{
				ScrollToSelectedItems(index);
				return;
			}
			index -= 1;
			if (0 <= index && index < listView_Data.Items.Count)
			{
				ScrollToSelectedItems(index);
				return;
			}
			ButtonEnabledChanged(false);
		}

		private void ScrollToSelectedItems(int index)
		{
			if (0 <= index && index < listView_Data.Items.Count)
			{
				listView_Data.ScrollToSelectedItems(index);
				// Calls the selection handler directly so the detail list and the map refresh on
				// this path.
				Event_ListView_SelectedIndexChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// ボタン [再観測]イベント
		/// </summary>
		private void Event_ButtonReMsr_Click(object sender, EventArgs e)
		{
			try
			{
				int selectIndex = listView_Data.GetSelectedIndex();
				if (selectIndex == -1)
				{
					MesBox.Show(Properties.Resources.WarMes_SelectReSurveyData, MessageBoxIcon.Warning);
					return;
				}
				StationSetupMSRTools tools = new StationSetupMSRTools(this.m_Data);

				// GPS jobs measure distance only; all other jobs measure angle and distance.
				StationSetupMeasureForm.FixedModeType fixedModeType = StationSetupMeasureForm.FixedModeType.AngleDistance;
				if (JobType.GPS == m_Data.DataCenter.JobInfo.JobType)
				{
					fixedModeType = StationSetupMeasureForm.FixedModeType.Distance;
				}

				// On OK the new raw observation replaces the selected point's data, the resection
				// is recalculated and AddList rebuilds the list and map, which moves the selection
				// back to the first row.
				if (DialogResult.OK == tools.Msr(m_Data.ResectionArray[selectIndex].Coord.PointName, Properties.Resources.TitleStationResectionPoints, fixedModeType))
				{
					m_Data.ResectionArray[selectIndex].TSRawData.Copy(tools.TSRawData);

					m_Tools.Calc_Resection_X(false, string.Empty);
					AddList();
				}
			}
			catch (Exception ex)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
			}
		}
		/// <summary>
		/// リストスト選択項目変更イベント
		/// </summary>
		private void Event_ListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int selectIndex = listView_Data.GetSelectedIndex();
				// With no selection, GetSelectedIndex gives -1, so the buttons are disabled and
				// nothing is redrawn.
				if (0 <= selectIndex && selectIndex < listView_Data.Items.Count)
				{
					ButtonEnabledChanged(true);
					ReCalc_SetListView(selectIndex);
					ReDrawLine();
					DrawSelectPointIcon(selectIndex);
				}
				else
				{
					ButtonEnabledChanged(false);
				}
			}
			catch (Exception ex)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// ボタンのインスタンスを指定（Picture）
		/// </summary>
		private void SetButtonInstance()
		{
			// Reuses the base form's first two buttons; InitializeComponent wires button_First to
			// remeasure and button_Second to delete.
			button_ReMsr = this.button_First;
			button_Delete = this.button_Second;
		}



		/// <summary>
		/// ボタン活性不活性変更
		/// </summary>
		private void ButtonEnabledChanged(bool enabled)
		{
			button_Delete.Enabled = enabled;
			button_ReMsr.Enabled = enabled;
		}

		/// <summary>
		/// 選択点アイコン描画
		/// </summary>
		private void DrawSelectPointIcon(int index)
		{
			if (0 <= index && index < m_ListMapData.Count)
			{
				MapData mapData = m_ListMapData[index];
				// The highlight icon is created on the first call; later calls move it and edit
				// the entity.
				if (m_CadSelectIconEntity == null)
				{
					m_CadSelectIconEntity = m_CadDraw.DrawIcon(IconType.SelectedPoint, mapData.Coord);
					return;
				}
				m_CadSelectIconEntity.Location = mapData.Coord.Coordinate;
				m_CadDraw.EditEntity(m_CadSelectIconEntity);
			}
		}


		/// <summary>
		/// ボタンクリックによる表画面表示
		/// </summary>
		private void tabButton_List_Click(object sender, EventArgs e)
		{
			try
			{
				this.panel_Map.Visible = false;
				listView_Data.Visible = true;
				this.panel_Top.BringToFront();
			}
			catch (Exception ex)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// ボタンクリックによるマップ画面表示
		/// </summary>
		private void tabButton_Map_Click(object sender, EventArgs e)
		{
			try
			{
				listView_Data.Visible = false;
				this.panel_Map.Visible = true;
				panel_Map.BringToFront();
			}
			catch (Exception ex)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
			}
		}
		/// <summary>
		/// 図形選択イベント
		/// </summary>
		private void Event_RoadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
		{
			try
			{
				bool ret = false;
				// Only the first non-null entity that is a point, line or icon is handled. A point
				// or line hit selects its row, and an icon hit toggles the point's check state. If
				// nothing matches, the fail sound plays.
				foreach (CadEntity entity in e.EntityList)
				{
					if (entity != null)
					{
						if (entity.Type == CadEntity.EntityType.Point)
						{
							CadPointEntity pt = (CadPointEntity)entity;

							ret = SelectPointEntity(pt);
							break;
						}
						else if (entity.Type == CadEntity.EntityType.Line)
						{
							CadLineEntity lt = (CadLineEntity)entity;

							ret = SelectLineEntity(lt);
							break;
						}
						else if (entity.Type == CadEntity.EntityType.Icon)
						{
							CadIconEntity it = (CadIconEntity)entity;

							ret = SelectIconEntity(it);
							break;
						}
					}
				}

				if (!ret)
				{
					Sound_Fail();
				}
			}
			catch (Exception ex)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// Compares by reference against the entity stored for each point.
		/// </summary>
		private bool SelectPointEntity(CadPointEntity pt)
		{
			bool result = false;

			foreach (MapData mapData in m_ListMapData)
			{
				if (pt == mapData.CadPointEntity)
				{
					Sound_Pic();
					result = true;
					ScrollToSelectedItems(mapData.Index);
					break;
				}
			}

			return result;
		}

		private bool SelectLineEntity(CadLineEntity lt)
		{
			bool result = false;

			foreach (MapData mapData in m_ListMapData)
			{
				if (lt == mapData.CadLineEntity)
				{
					Sound_Pic();
					result = true;
					ScrollToSelectedItems(mapData.Index);
					break;
				}
			}

			return result;
		}

		/// <summary>
		/// Clicking a point's known-point icon toggles whether it is used. The handler then
		/// recalculates and redraws that icon, the lines and the circles. ReDrawSelectIcon stores a
		/// new icon entity, so later hits match the new one.
		/// </summary>
		private bool SelectIconEntity(CadIconEntity it)
		{
			bool result = false;

			foreach (MapData mapData in m_ListMapData)
			{
				if (it == mapData.CadIconEntity)
				{
					Sound_Pic();
					result = true;

					ChangeListViewItem(mapData);

					ReCalc_SetListView(mapData.Index);
					ReDrawSelectIcon(mapData);
					ReDrawLine();
					ReDrawErrCircle();

					break;
				}
			}

			return result;
		}

		/// <summary>
		/// Keeps MapData, ResectionArray and the list checkbox in step. The block flag stops the
		/// ItemCheck handler from handling the same change again.
		/// </summary>
		private void ChangeListViewItem(MapData mapData)
		{
			mapData.Checked = !mapData.Checked;
			m_Data.ResectionArray[mapData.Index].Checked = mapData.Checked;

			m_ItemCheckBlock = true;
			listView_Data.Items[mapData.Index].Checked = mapData.Checked;
			m_ItemCheckBlock = false;
		}

		/// <summary>
		/// リスト更新と画面再計算実行
		/// </summary>
		private void ReCalc_SetListView(int index)
		{
			// Recalculates with all current check states and then fills the detail list for the
			// given row; an index out of range does nothing, not even the recalculation.
			ResectionArray pt = GetResectionArray(index);
			if (pt != null)
			{
				bool ret = m_Tools.Calc_Resection_X(false, string.Empty);

				SetListView(pt, ret);
			}
		}

		/// <summary>
		/// 指定された配列取得
		/// </summary>
		private ResectionArray GetResectionArray(int index)
		{
			if (0 <= index && index < m_Data.ResectionArray.Count)
			{
				return m_Data.ResectionArray[index];
			}
			return null;
		}

		/// <summary>
		/// Fills the detail list in this order: the resection result block, the point name,
		/// coordinates in 3D when Z is present or else 2D, the raw observation, and the residuals
		/// only when the calculation succeeded.
		/// </summary>
		private void SetListView(ResectionArray pt, bool ret)
		{
			listView_Detail.Items.Clear();

			BaseResultsForm.AddListResectionResult(listView_Detail, m_Data);

			listView_Detail.AddList(Properties.Resources.View_PointName, pt.Coord.PointName);

			Coordinate coord = pt.Coord.Coordinate;
			if (coord.Z != Distance.DataEmpty)
			{
				listView_Detail.AddListVertical3D(pt.Coord);
			}
			else
			{
				listView_Detail.AddListVertical2D(pt.Coord);
			}

			listView_Detail.AddList(Properties.Resources.Angle_VA, AppResources.ToStringVA(pt.TSRawData.VerticalAngle));
			listView_Detail.AddList(Properties.Resources.Angle_HA, AppResources.ToString(pt.TSRawData.HorizontalAngle));
			listView_Detail.AddList(Properties.Resources.Distance_SD, AppResources.ToString(pt.TSRawData.SlopeDistance));
			listView_Detail.AddList(Properties.Resources.Height_HT, AppResources.ToString(pt.TSRawData.TargetHeight));

			if (ret)
			{
				listView_Detail.AddList(Properties.Resources.View_Error_HA, AppResources.ToString(pt.ResectionResidual.haGap));
				listView_Detail.AddList(Properties.Resources.View_ErrorHD, AppResources.ToString(pt.ResectionResidual.hdGap));
				listView_Detail.AddList(Properties.Resources.View_ErrorVD, AppResources.ToString(pt.ResectionResidual.vdgap));
			}
		}

		/// <summary>
		/// チェック変更イベント
		/// </summary>
		private void Event_ListView_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			try
			{
				if (m_ItemCheckBlock == false &&
					m_Data.StationSetupType == StationSetupType.ResectionPoints)
				{
					bool mapDataChecked = false;
					// ItemCheck is raised before the checkbox changes, so the state comes from
					// e.NewValue; Indeterminate counts as unchecked.
					switch (e.NewValue)
					{
						case CheckState.Checked:
							mapDataChecked = true;
							break;

						default:
							mapDataChecked = false;
							break;
					}

					m_Data.ResectionArray[e.Index].Checked = mapDataChecked;

					MapData mapData = FindMapData(e.Index);
					if (mapData != null)
					{
						mapData.Checked = mapDataChecked;

						// mapData.Index equals e.Index here, because FindMapData matched on it.
						ReCalc_SetListView(mapData.Index);

						ReDrawSelectIcon(mapData);
						ReDrawLine();
						ReDrawErrCircle();
					}
				}
			}
			catch (Exception ex)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
			}
		}
		/// <summary>
		/// マップデータ検索
		/// </summary>
		private MapData FindMapData(int index)
		{
			// Linear search on Index; returns null when no entry matches.
			foreach (MapData mapData in m_ListMapData)
			{
				if (mapData.Index == index)
				{
					return mapData;
				}
			}
			return null;
		}

		private void ReDrawLine()
		{
			// Deletes every line, then draws a line from the instrument to each checked point when
			// the instrument has a 2D position. The selected row's line gets color number 1.
			// DrawData draws lines to every point, so this call leaves only the checked ones.
			foreach (MapData mapData in m_ListMapData)
			{
				if (null != mapData.CadLineEntity)
				{
					m_CadDraw.DeleteLine(mapData.CadLineEntity);
					mapData.CadLineEntity = null;
				}

				if (m_Data.CoordInst.IsExist2D() &&
					mapData.Checked == true)
				{
					mapData.CadLineEntity = m_CadDraw.DrawLine(m_Data.CoordInst, mapData.Coord);
					if (mapData.Index == listView_Data.GetSelectedIndex())
					{
						mapData.CadLineEntity.ColorNumber = 1;
						roadCadControl.EditEntity(mapData.CadLineEntity);
					}
				}
			}

			m_CadDraw.DeleteIcon(m_TSIconEntity);
			m_TSIconEntity = null;
			if (m_Data.CoordInst.IsExist2D())
			{
				m_TSIconEntity = m_CadDraw.DrawIcon(IconType.CoordTripod, m_Data.CoordInst);
			}
		}

		private void ReDrawSelectIcon(MapData mapData)
		{
			if (mapData.CadIconEntity != null)
			{
				m_CadDraw.DeleteIcon(mapData.CadIconEntity);
				mapData.CadIconEntity = null;
			}

			// Icons are drawn at a fixed 10 by 10 size; checked and unchecked points get different
			// icon types.
			Size iconSize = new Size(10, 10);

			if (mapData.Checked == true)
			{
				mapData.CadIconEntity = m_CadDraw.DrawIcon(IconType._1_POINTSKNOWN_S_MARK, mapData.Coord, iconSize);
			}
			else
			{
				mapData.CadIconEntity = m_CadDraw.DrawIcon(IconType._0_POINTSKNOWN_S_MARK, mapData.Coord, iconSize);
			}
		}

		/// <summary>
		/// 写真音再生
		/// </summary>
		private static void Sound_Pic()
		{
			Sound sound = new Sound(Sound.CommonSound.Pic);
			sound.Play();
		}

		/// <summary>
		/// 失敗音再生
		/// </summary>
		private static void Sound_Fail()
		{
			Sound sound = new Sound(Sound.CommonSound.Fail);
			sound.Play();
		}

		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();

				// The snapshot is taken before AddList so Cancel restores the states as they were
				// on entry.
				SaveCheckItem();

				AddList();

				// Turns Cancel back on after a deletion disabled it, since the new snapshot
				// matches the points again.
				ButtonCancel.Enabled = true;
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		/// <summary>
		/// チェック状態保存
		/// </summary>
		private void SaveCheckItem()
		{
			m_ListItemCheck.Clear();
			foreach (ResectionArray resection in m_Data.ResectionArray)
			{
				m_ListItemCheck.Add(resection.Checked);
			}
		}

		/// <summary>
		/// リスト書き込み
		/// </summary>
		private void AddList()
		{
			listView_Data.Items.Clear();

			for (int i = 0; i < m_Data.ResectionArray.Count; i++)
			{
				ResectionArray pt = m_Data.ResectionArray[i];
				listView_Data.AddList(string.Empty, pt.Coord.PointName);
				// The block flag keeps the ItemCheck handler from recalculating for each row while
				// the list is filled.
				m_ItemCheckBlock = true;
				listView_Data.Items[i].Checked = pt.Checked;
				m_ItemCheckBlock = false;
			}

			m_Tools.Calc_Resection_X(false, string.Empty);

			DrawData();

			// Selecting row 0 runs the selection handler, which fills the detail list and redraws
			// lines and the highlight; an empty list is left with no selection.
			ScrollToSelectedItems(0);
		}

		private void DrawData()
		{
			// Rebuilds the map from nothing: a tripod icon, then for each point a point entity, a
			// known-point icon and a line, then the error circles. Index i keeps MapData aligned
			// with ResectionArray.
			m_ListMapData.Clear();
			m_CadSelectIconEntity = null;
			CreateLayer();

			if (m_Data.CoordInst.IsExist2D())
			{
				m_TSIconEntity = m_CadDraw.DrawIcon(IconType.CoordTripod, m_Data.CoordInst);
			}

			for (int i = 0; i < m_Data.ResectionArray.Count; i++)
			{
				ResectionArray pt = m_Data.ResectionArray[i];
				MapData mapData = new MapData();
				mapData.CadPointEntity = m_CadDraw.DrawPoint(pt.Coord);
				mapData.Coord = pt.Coord;
				mapData.Index = i;
				mapData.Checked = pt.Checked;

				ReDrawSelectIcon(mapData);

				if (m_Data.CoordInst.IsExist2D())
				{
					mapData.CadLineEntity = m_CadDraw.DrawLine(m_Data.CoordInst, mapData.Coord);
				}

				m_ListMapData.Add(mapData);
			}

			ReDrawErrCircle();
		}

		private void CreateLayer()
		{
			// Also clears the MapData list and drops the tripod reference, since the layer they
			// were drawn on is replaced.
			m_ListMapData.Clear();
			m_TSIconEntity = null;

			m_CadDraw.DeleteLayer(m_LayerName);
			m_CadDraw.CreateLayer(m_LayerName);
		}

		private void DeleteLayer()
		{
			m_CadDraw.DeleteLayer(m_LayerName);
		}

		private void ReDrawErrCircle()
		{
			// Deletes the old circles and counts the checked points. New circles are drawn only
			// when there are more than two points and more than two of them are checked.
			int checkCount = 0;
			foreach (MapData mapData in m_ListMapData)
			{
				if (null != mapData.CadCircleEntity)
				{
					m_CadDraw.DeleteCircle(mapData.CadCircleEntity);
					mapData.CadCircleEntity = null;
				}

				if (mapData.Checked == true)
				{
					checkCount++;
				}
			}

			if (m_Data.ResectionArray.Count > 2 && checkCount > 2)
			{
				Distance maxDistance = Distance.DataEmpty;

				List<ErrLengthData> listErrLength = new List<ErrLengthData>();

				foreach (ResectionArray pt in m_Data.ResectionArray)
				{
					if (pt.Checked == true)
					{
						ErrLengthData errLengthData = new ErrLengthData();
						errLengthData.ErrorLength = CalcErrorLength(pt);
						errLengthData.ResectionArray = pt;
						listErrLength.Add(errLengthData);

						if (maxDistance < pt.TSRawData.SlopeDistance)
						{
							maxDistance = pt.TSRawData.SlopeDistance;
						}
					}
				}

				// After the sort, element 0 has the largest error and sets the scale. The largest
				// circle's radius is 12.5% of the longest slope distance. Example: max distance
				// 200 and largest error 0.05 give scale 200*12.5/100/0.05 = 500, so an error of
				// 0.02 is drawn with radius 10. If the largest error is 0, the scale stays 0.
				SortErrorLength(listErrLength);

				Distance scale = 0;
				for (int i = 0; i < listErrLength.Count; i++)
				{
					ErrLengthData errLengthData = listErrLength[i];

					if (i == 0)
					{
						if (errLengthData.ErrorLength != 0)
						{
							scale = (maxDistance * 12.5) / 100 / errLengthData.ErrorLength;
						}
					}

					// Errors of 0.01 or less get no circle.
					if (errLengthData.ErrorLength > 0.01)
					{
						Distance distance = errLengthData.ErrorLength * scale;
						CadCircleEntity circle = m_CadDraw.DrawCircle(errLengthData.ResectionArray.Coord, distance);
						// FindIndex gives the point's position, which is also its MapData index.
						int index = FindIndex(errLengthData.ResectionArray);
						if (0 <= index && index < m_ListMapData.Count)
						{
							m_ListMapData[index].CadCircleEntity = circle;
						}

					}
				}
			}
		}

		/// <summary>
		/// 観測誤差距離計算
		/// </summary>
		private Distance CalcErrorLength(ResectionArray pt)
		{
			// Places the measured horizontal distance along the reference direction and the
			// distance reduced by hdGap at angle haGap, then returns the straight-line distance
			// between the two points. Example: with haGap 0 and hdGap 0.03, x is 0 and y is 0.03,
			// so the result is 0.03.
			Distance holizonHD = m_Data.Station.GetTargetHorizontalDistance(pt.TSRawData);
			Distance preHD = pt.ResectionResidual.hdGap;
			Angle ha = pt.ResectionResidual.haGap;
			ha = ha.Normalization();

			Distance x = ((holizonHD - preHD) * Math.Sin(ha));
			Distance y = (holizonHD - (holizonHD - preHD) * Math.Cos(ha));
			return Math.Sqrt(y * y + x * x);
		}

		private void SortErrorLength(List<ErrLengthData> input)
		{
			// Sorts in descending order of error length.
			input.Sort(delegate(ErrLengthData x, ErrLengthData y)
			{
				if (x.ErrorLength > y.ErrorLength)
				{
					return -1;
				}
				else if (x.ErrorLength == y.ErrorLength)
				{
					return 0;
				}
				else
				{
					return 1;
				}
			});
		}

		private int FindIndex(ResectionArray input)
		{
			// Compares by reference; returns -1 when the entry is not in ResectionArray.
			for (int index = 0; index < m_Data.ResectionArray.Count; index++)
			{
				ResectionArray t = m_Data.ResectionArray[index];
				if (t == input)
				{
					return index;
				}
			}
			return -1;
		}



		protected override void OnActivated()
		{
			try
			{
				base.OnActivated();
				// Resets the tab page each time the form is activated.
				InitializeTabPage();
			}
			catch (Exception ex)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
			}
		}

		#region "タブボタン"

		#region "タブボタン制御"
		/// <summary>
		/// タブボタン生成
		/// </summary>
		private void CreateTabButton()
		{
			// Builds two tabs, list first and map second; SelectedIndex 1 is the map tab.
			m_TabButton = new TabButton(panel_Button);
			m_TabButton.Location = NewLocation(0, 0);
			m_TabButton.Size = new Size(45, 47);

			TabButtonItem tbListBtn = new TabButtonItem();
			tbListBtn.Icon = AppResources.LoadIcon(IconType.SelectList);
			tbListBtn.Text = TabButton.TabList;
			tbListBtn.ButtonClick += new EventHandler(this.tabButton_List_Click);
			m_TabButton.Add(tbListBtn);

			TabButtonItem tbMapBtn = new TabButtonItem();
			tbMapBtn.Icon = AppResources.LoadIcon(IconType.SelectMap);
			tbMapBtn.Text = TabButton.TabMap;
			tbMapBtn.ButtonClick += new EventHandler(this.tabButton_Map_Click);
			m_TabButton.Add(tbMapBtn);

			m_TabButton.SelectedIndex = 1;
		}

		/// <summary>
		/// タブボタンの初期化
		/// </summary>
		private void InitializeTabPage()
		{
			m_TabButton.InitialzePage();
		}
		#endregion

		#endregion

		#region "イベントハンドラ"
		/// <summary>
		/// These handlers are wired by the designer and forward to the Event_ methods, which
		/// contain the try/catch.
		/// </summary>
		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}

		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}

		private void button_Delete_Click(object sender, EventArgs e)
		{
			Event_ButtonDelete_Click(sender, e);
		}

		private void button_ReMsr_Click(object sender, EventArgs e)
		{
			Event_ButtonReMsr_Click(sender, e);
		}

		private void listView_SelectedIndexChanged(object sender, EventArgs e)
		{
			Event_ListView_SelectedIndexChanged(sender, e);
		}

		private void listView_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			Event_ListView_ItemCheck(sender, e);
		}

		#endregion

		private void roadCadControl_SelectEntity(object sender, ObveDex.Mobile.Cad.CadControl.SelectEntityEventArgs e)
		{
			Event_RoadCadControl_SelectEntity(sender, e);
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer's component container before the base form is disposed.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// Designer setup. listView_Data has checkboxes and raises ItemCheck and
		/// SelectedIndexChanged. listView_Data and panel_Map share panel_Top, and the tab handlers
		/// switch which one is visible. The CAD control starts in select mode and raises
		/// SelectEntity.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResectionPoints_DetailForm));
			this.listView_Data = new BaseListView(this.components);
			this.listView_Detail = new BaseListView(this.components);
			this.roadCadControl = new RoadCadControl();
			this.cadButtonControl = new CadButtonControl();
			this.panel_Map = new System.Windows.Forms.Panel();
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.panel_Map.SuspendLayout();
			this.SuspendLayout();
			//
			// button_First
			//
			resources.ApplyResources(this.button_First, "button_First");
			this.button_First.Click += new System.EventHandler(this.button_ReMsr_Click);
			//
			// button_Second
			//
			resources.ApplyResources(this.button_Second, "button_Second");
			this.button_Second.Click += new System.EventHandler(this.button_Delete_Click);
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
			this.panel_Top.Controls.Add(this.listView_Data);
			this.panel_Top.Controls.Add(this.panel_Map);
			resources.ApplyResources(this.panel_Top, "panel_Top");
			//
			// panel_Bottom
			//
			this.panel_Bottom.Controls.Add(this.listView_Detail);
			resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
			//
			// panel_Button
			//
			resources.ApplyResources(this.panel_Button, "panel_Button");
			//
			// listView_Data
			//
			this.listView_Data.CheckBoxes = true;
			resources.ApplyResources(this.listView_Data, "listView_Data");
			this.listView_Data.Name = "listView_Data";
			this.listView_Data.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listView_ItemCheck);
			this.listView_Data.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
			//
			// listView_Detail
			//
			this.listView_Detail.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			resources.ApplyResources(this.listView_Detail, "listView_Detail");
			this.listView_Detail.Name = "listView_Detail";
			//
			// roadCadControl
			//
			this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.roadCadControl.DataCenter = null;
			resources.ApplyResources(this.roadCadControl, "roadCadControl");
			this.roadCadControl.Name = "roadCadControl";
			this.roadCadControl.OperationMode = CadControl.OpeMode.Select;
			this.roadCadControl.ShowAzimuth = true;
			this.roadCadControl.SelectEntity += new CadControl.SelectEntityHandler(this.roadCadControl_SelectEntity);
			//
			// cadButtonControl
			//
			this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.WideCadButton;
			this.cadButtonControl.CadControl = this.roadCadControl;
			resources.ApplyResources(this.cadButtonControl, "cadButtonControl");
			this.cadButtonControl.Name = "cadButtonControl";
			this.cadButtonControl.OperationMode = CadControl.OpeMode.Select;
			//
			// panel_Map
			//
			this.panel_Map.Controls.Add(this.roadCadControl);
			this.panel_Map.Controls.Add(this.cadButtonControl);
			resources.ApplyResources(this.panel_Map, "panel_Map");
			this.panel_Map.Name = "panel_Map";
			//
			// ResectionPoints_DetailForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.HelpContents = "stn_resect_pdetall";
			this.MapTsIcon = MapTsType.Nothing;
			this.Name = "ResectionPoints_DetailForm";
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.panel_Map.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
