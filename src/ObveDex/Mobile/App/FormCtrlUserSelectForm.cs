/*
 * Lists the cross sections that carry measure points, draws them on a road map and a cross-section
 * view, and lets the user pick a measure point, a known composed point or a pair of points for the
 * chosen control type. OnPageLoad rebuilds m_Data, builds one XSectionEx per distinct rounded
 * cumulative distance and resets both CAD views. It then forces the control-type combo to index 0
 * and runs its handler, which adjusts the controls, fills the list view and map, and runs the list
 * view handler. That handler moves m_Data onto the chosen section and fills the point or pair
 * combos. The handlers share their selection through m_Data, m_SelectedXSection, m_ListXSecIndex,
 * m_ListPairData and m_PairDataSelectMode, so rebuilding one without the others leaves them out of
 * step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 計測コントロール（ユーザ指定）選択画面
	/// 計測点のある横断を一覧表示し、マップと横断図で計測点・ペア点を選択する
	/// </summary>
	partial class FormCtrlUserSelectForm : BaseFormNextPrev
	{
		/// <summary>
		/// 計測コントロールペア情報クラス
		/// </summary>
		class FormUserPairData
		{
			/// <summary>
			/// コンストラクタ
			/// </summary>
			public FormUserPairData()
			{
			}

			/// <summary>
			/// GetForUserPairData puts the earlier point of the measure point list in A and the
			/// later one in B. SelectModule builds a copy with the clicked point in A, and
			/// PairSelectOntheMap fills A on the first click and B on the second. Readers treat A
			/// as the measured point and B as the reference.
			/// </summary>
			public FormControlMeasurePoint FormControlMeasurePointA { get; set; }
			public FormControlMeasurePoint FormControlMeasurePointB { get; set; }
		}

		/// <summary>
		/// 計測コントロール横断データクラス
		/// </summary>
		class XSectionEx
		{
			/// <summary>
			/// Line drawn on the road map from the first to the last composed point. It is null
			/// until DrawXSection draws it, and stays null for sections that two-point mode filters
			/// out. DrawXSectionAll stores the list index in its DataHandle so a map click can find
			/// the section again.
			/// </summary>
			CadLineEntity m_XSectionEntity;
			XSection m_XSection = new XSection();

			/// <summary>
			/// コンストラクタ
			/// </summary>
			public XSectionEx(XSection xSec)
			{
				// Replaces the instance created by the field initializer, so XSection returns the
				// caller's object and not a copy.
				m_XSection = xSec;
				m_XSectionEntity = null;
			}

			public XSection XSection { get { return m_XSection; } }
			public CadLineEntity XSectionEntity
			{
				get { return m_XSectionEntity; }
				set { m_XSectionEntity = value; }
			}
		}

		/// <summary>
		/// 観測タイプ
		/// </summary>
		enum FormCtrlUserType
		{
			/// <summary>
			/// Height is the user-coordinate height and HeightCmp the known-point height. TwoPoints
			/// covers width, slope and depth, which GetFormCtrlUserType all map to it. An unmatched
			/// combo text yields (FormCtrlUserType)(-1), which the switches send to their default
			/// branches.
			/// </summary>
			Height = 0,
			HeightCmp,
			TwoPoints,
		}

		#region 定数定義
		/// <summary>
		/// The road layer holds the section lines, composed points, measure point icons and the
		/// yellow marker. DrawXSectionAll and InitCadDraw delete and recreate it. The section layer
		/// holds the two-point measure icons and is reset by DrawXSectionMsrPoints and InitCadDraw.
		/// </summary>
		const string layerNameRoad = "layerNameRoad";
		const string layerNameXSec = "layerNameXSec";
		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FormCtrlUserSelectForm()
		{
			// Only builds the controls. m_Data, m_CadDrawRoad and m_CadDrawXSec stay null here,
			// and the aliased buttons are never assigned.
			InitializeComponent();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="data"></param>
		public FormCtrlUserSelectForm(RecordModuleData data)
		{
			// Must run first: the combos, list view and CAD controls used below are created in
			// InitializeComponent.
			InitializeComponent();

			// Aliases the base form's buttons to button_Edit, button_Delete and button_Detail. It
			// must run before anything sets ControlEnabled, which writes through these aliases.
			SetButtonInstance();

			m_Data = data;

			// コンボボックスのアイコン設定
			m_Data.SetComboIcon(comboBox_CtlTarget);
			m_Data.SetComboIcon(comboBox_SvyItems);
			m_Data.SetComboIcon(comboBox_PairPoint);
			m_Data.SetComboIcon(comboBox_CmpPoint);

			// Runs after InitializeComponent, so the Standard activation set there replaces the
			// OneClick value the designer code assigns.
			InitializeListView();

			CreateTabButton();

			// 描画領域
			m_CadDrawRoad = new CadDraw(roadCadControl);
			// Both CadDraw wrappers exist before SetComboBoxCtlTarget runs. Selecting index 0
			// there raises SelectedIndexChanged, and the handler uses m_CadDrawRoad once m_Data
			// has a measure point list.
			m_CadDrawXSec = new CadDraw(xSectionCadControl);

			// 測量行コンボボックスの項目設定
			SetComboBoxCtlTarget(ref comboBox_CtlTarget);
		}

		/// <summary>
		/// リストビューの初期化
		/// </summary>
		void InitializeListView()
		{
			// The list view has two columns, section name at 160 wide and cumulative distance at
			// 140 wide. SetItemToListView fills the rows in that column order.
			listView.Activation = ItemActivation.Standard;
			listView.AddColumns(FormControl.RecordResource.XSectionName, 160, true);
			listView.AddColumns(FormControl.RecordResource.Cumulative, 140, true);
			listView.Items.Clear();
		}
		#endregion

		#region イベント

		#region メイン処理
		/// <summary>
		/// DetailButtonが押された時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void Event_ButtonDetail_Click(object sender, EventArgs e)
		{
			// Recomputes the control values and road position from the current selection in m_Data
			// before opening the detail page, so that page reads fresh values. Any exception is
			// shown and the page is not changed.
			try
			{
				// 計算
				m_Data.ViewData.CalcFormCtrlAndRoadPos(m_Data);

				MoveToTheViewCalc();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 詳細表示定義画面へ移動
		/// </summary>
		void MoveToTheViewCalc()
		{
			// 動的インスタンス生成
			if (m_ViewCalc == null)
			{
				// Created on first use and kept in m_ViewCalc. Later clicks skip creation and
				// registration and only navigate to the same instance.
				m_ViewCalc = new FormCtrlPointViewCalcForm(m_Data);

				// 画面コントロールに登録
				Add(m_ViewCalc);
			}

			MoveToThePage(m_ViewCalc);
		}

		/// <summary>
		/// DeleteButtonが押された時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void Event_ButtonDelete_Click(object sender, EventArgs e)
		{
			try
			{
				// The Delete target depends on the type. For the heights and the default case it
				// is the selected row of comboBox_SvyItems. That combo is filled in
				// MeasurePointList order, so its index is also the list index. For TwoPoints it is
				// m_PairItemIndex, the list index of the current pair's A point. A -1 from either
				// source makes DeleteMsrPoint do nothing.
				int targetIndex = -1;
				FormCtrlUserType type = GetFormCtrlUserType(comboBox_CtlTarget);
				switch (type)
				{
				case FormCtrlUserType.Height:
				case FormCtrlUserType.HeightCmp:
				default:
					targetIndex = comboBox_SvyItems.SelectedIndex;
					break;
				case FormCtrlUserType.TwoPoints:
					targetIndex = m_PairItemIndex;
					break;
				}

				// The boolean result is ignored. A failed or rejected delete simply leaves the
				// screen as it was.
				DeleteMsrPoint(targetIndex);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 測量データの削除
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		bool DeleteMsrPoint(int index)
		{
			// Deletes only when the list exists and 0 <= index < Count. For example, with 3
			// points, index 3 or -1 returns false without calling m_Data.DeleteMsrPoint.
			if (m_Data.MeasurePointList != null)
			{
				if (0 <= index)
				{
					if (index < m_Data.MeasurePointList.Count)
					{
						// After a successful delete, OnPageLoad rebuilds the sections, list view,
						// map and combos, because every cached index into the old list may now
						// point at the wrong item.
						if (m_Data.DeleteMsrPoint(index, false))
						{
							// 表示内容の再構築
							OnPageLoad();
							return true;
						}
					}
				}
			}

			// Reached for a null list, an index out of range, or a delete that m_Data reports as
			// failed.
			return false;
		}

		/// <summary>
		/// EditButtonが押された時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void Event_ButtonEdit_Click(object sender, EventArgs e)
		{
			try
			{
				// 計算
				m_Data.ViewData.CalcFormCtrlAndRoadPos(m_Data);

				MoveToTheEditForm();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 詳細修正定義画面へ移動
		/// </summary>
		void MoveToTheEditForm()
		{
			// 動的インスタンス生成
			if (m_EditForm == null)
			{
				// The record event is subscribed only when the form is created. Reusing the
				// instance therefore never adds a second subscription, and each record reloads
				// this page exactly once.
				m_EditForm = new FormCtrlEditForm(m_Data);
				// ButtonRecordが押されたイベント登録
				m_EditForm.ButtonRecordClick += new EventHandler(editForm_ButtonRecord_Click);

				// 画面コントロールに登録
				Add(m_EditForm);
			}

			MoveToThePage(m_EditForm);
		}

		/// <summary>
		/// ButtonRecordボタンが押された時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void editForm_ButtonRecord_Click(object sender, EventArgs e)
		{
			// Rebuilds everything after a record on the edit form, so changed points show up in
			// the list, map and combos.
			OnPageLoad();
		}

		/// <summary>
		/// CancelButtonが押された時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			// Closes every page except this one. Passing false keeps no menu page, unlike the End
			// menu item, which passes true.
			try
			{
				// 現在表示している画面以外の全画面クローズ
				CloseAll(false);	// メニュー画面は残さない
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		///<summary>
		/// 測量行コンボボックス（路線測量）の選択インデックス変更時処理
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント発生時の引数</param>
		void Event_ComboBoxCtlTarget_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Nothing is rebuilt while m_Data has no measure point list. OnPageLoad handles
				// that case separately by clearing the list and disabling the buttons.
				if (m_Data.MeasurePointList == null) { return; }

				// 較差等の測量タイプを取得
				RecordModuleData.FormCtrlType type = GetTypeSurvey(comboBox_CtlTarget);
				m_Data.TypeSurvey = type;

				// Sets TypeHeight, the known-point combo and control visibility before the list
				// view is rebuilt, so the row handler called below sees the new mode.
				ctlTarget_XSectionUser();

				// Returns true only when at least one row was listed. The Detail, Edit and Delete
				// buttons are therefore disabled when, for example, two-point mode finds no
				// section with two or more points.
				bool ret = SetItemToListViewModule(comboBox_CtlTarget,
												   m_CadDrawRoad,
												   m_XSectionList,
												   m_ListMsrPnt,
												   ref listView,
												   ref m_ListXSecIndex,
												   ref m_RoadMapSelectedIconEntity);
				ControlEnabled = ret;

				// リストビューの選択内容を反映
				Event_ListView_SelectedIndexChanged(this, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 路線測量用のインスタンス生成
		/// </summary>
		void ctlTarget_XSectionUser()
		{
			// The reference composed point is cleared on every type change. Only the pair handler
			// sets it again, so the height modes never keep a reference left over from two-point
			// mode.
			m_Data.ComposedPointRef.Empty();

			FormCtrlUserType type = GetFormCtrlUserType(comboBox_CtlTarget);
			switch (type)
			{
			case FormCtrlUserType.Height:	// ユーザ座標
			default:
				// The default case also covers the unmatched (-1) type, so an unknown entry
				// behaves like the user-coordinate height.
				m_Data.TypeHeight = RecordModuleData.FormCtrlHeight.UserPnt;
				break;
			case FormCtrlUserType.HeightCmp:// 知点
				// The known-point mode lists the composed point codes of the current
				// m_Data.XSection in section order. It then preselects the point that
				// FindCLLengthPoint returns, when that index fits the combo.
				m_Data.TypeHeight = RecordModuleData.FormCtrlHeight.ConfPnt;

				// 点名リストの作成
				SetComboBox_XSectionComposedPoints(m_Data.XSection, ref comboBox_CmpPoint);

				// 最近点の決定
				SetComboBox_NearestItem(m_Data, ref comboBox_CmpPoint);
				break;
			case FormCtrlUserType.TwoPoints:
				// Two-point mode removes the selection line, the red marker and the prism icon
				// left by the height modes. The pair handler draws its own line and marker.
				DeleteDrawItems();
				m_CadDrawXSec.DeleteIcon(m_Data.IconEntity_Prism);
				break;
			}

			// 表示項目の調整
			SetControlVisible(type);
		}

		/// <summary>
		/// 指定された路肩構成点リストをコンボボックスに設定する
		/// </summary>
		/// <param name="xSection"></param>
		/// <param name="comboBox"></param>
		/// <returns></returns>
		static bool SetComboBox_XSectionComposedPoints(XSection xSection, ref ComboBoxString comboBox)
		{
			// Returns false and leaves the combo unchanged when the section, its composed points
			// or the combo is null. Codes are added in ComposedPoints order, so a combo index
			// equals a composed point index. svyPoint_XSectionUser relies on this when it looks
			// the point up by the selected index.
			if (xSection != null)
			{
				if (xSection.ComposedPoints != null)
				{
					if (comboBox != null)
					{
						comboBox.Items_Clear();
						for (int i = 0; i < xSection.ComposedPoints.Count; i++)
						{
							comboBox.Items.Add(xSection.ComposedPoints[i].Code);
						}

						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// 最近点を探して最短距離点を選択させる
		/// </summary>
		/// <param name="data"></param>
		/// <param name="comboBox"></param>
		static void SetComboBox_NearestItem(RecordModuleData data, ref ComboBoxString comboBox)
		{
			if (data != null)
			{
				if (comboBox != null)
				{
					// An index outside the combo, including -1 for no match, leaves the current
					// selection as it is.
					int index = data.FindCLLengthPoint();
					if (0 <= index && index < comboBox.Items.Count)
					{
						comboBox.SelectedIndex = index;
					}
				}
			}
		}

		/// <summary>
		/// 計測コントロールの表示項目変更
		/// </summary>
		/// <param name="type"></param>
		void SetControlVisible(FormCtrlUserType type)
		{
			// Height shows only the measure point combo. HeightCmp also shows the known-point
			// combo and its label, brought to the front. TwoPoints hides the measure point combo
			// and shows the pair combo and the pair label. The default case, reached by the
			// unmatched type, changes nothing.
			switch (type)
			{
			case FormCtrlUserType.Height:		// ユーザ座標
				comboBox_CmpPoint.Visible = false;
				label_CmpPoint.Visible = false;

				comboBox_SvyItems.Visible = true;
				comboBox_SvyItems.ReadOnly = false;
			
				comboBox_PairPoint.Visible = false;
				label_PairCode.Visible = false;
				break;
			case FormCtrlUserType.HeightCmp:	// 知点
				comboBox_CmpPoint.Visible = true;
				comboBox_CmpPoint.BringToFront();
				label_CmpPoint.Visible = true;

				comboBox_SvyItems.Visible = true;
				comboBox_SvyItems.ReadOnly = false;
			
				comboBox_PairPoint.Visible = false;
				label_PairCode.Visible = false;
				break;
			case FormCtrlUserType.TwoPoints:	// 巾・勾配・深さ
				comboBox_SvyItems.Visible = false;

				comboBox_PairPoint.Visible = true;

				comboBox_CmpPoint.Visible = false;
				label_CmpPoint.Visible = true;

				label_PairCode.Visible = true;
				label_PairCode.BringToFront();
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// リストビューとマップに横断の一覧を設定する
		/// </summary>
		/// <param name="comboBox_CtlTarget"></param>
		/// <param name="cadDrawRoad"></param>
		/// <param name="xSectionList"></param>
		/// <param name="listMsrPnt"></param>
		/// <param name="listView"></param>
		/// <param name="list"></param>
		/// <param name="roadMapSelectedIconEntity"></param>
		/// <returns></returns>
		static bool SetItemToListViewModule(ComboBoxString comboBox_CtlTarget,
											CadDraw cadDrawRoad,
											List<XSectionEx> xSectionList,
											List<FormControlMeasurePoint> listMsrPnt,
											ref BaseListView listView,
											ref List<int> list,
											ref CadIconEntity roadMapSelectedIconEntity)
		{
			// mode false lists every section, for the heights. mode true keeps only sections with
			// two or more measure points, for TwoPoints. An unmatched type keeps false. The list
			// view and map are always rebuilt together so the row mapping and the line DataHandles
			// describe the same sections.
			if (xSectionList != null)
			{
				if (listView != null)
				{
					if (comboBox_CtlTarget != null)
					{
						bool mode = false;
						FormCtrlUserType type = GetFormCtrlUserType(comboBox_CtlTarget);
						switch (type)
						{
						case FormCtrlUserType.Height: //ユーザ座標
						case FormCtrlUserType.HeightCmp://知点
							mode = false;
							break;
						case FormCtrlUserType.TwoPoints://２点間
							mode = true;
							break;
						}

						// listviewクリア
						listView.Items.Clear();

						// listviewに点名と累加を設定
						SetItemToListView(xSectionList, listMsrPnt, mode, ref listView, ref list);

						// マップ上に横断を描画する
						DrawXSectionAll(cadDrawRoad, xSectionList, listMsrPnt, mode, ref roadMapSelectedIconEntity);

						// With any rows present, the view scrolls to the first row and true is
						// returned. For example, three sections of which only one passes the
						// two-point filter give one row and true.
						if (1<=listView.Items.Count)
						{
							listView.ScrollToSelectedItems(0);
							return true;
						}
					}
				}
			}

			// Scrolls with -1 when no rows are listed.
			listView.ScrollToSelectedItems(-1);

			return false;
		}

		/// <summary>
		/// listviewに点名と累加を設定
		/// </summary>
		/// <param name="xSectionList"></param>
		/// <param name="listMsrPnt"></param>
		/// <param name="mode"></param>
		/// <param name="listView"></param>
		/// <param name="list"></param>
		/// <returns></returns>
		static bool SetItemToListView(List<XSectionEx> xSectionList, List<FormControlMeasurePoint> listMsrPnt, bool mode, ref BaseListView listView, ref List<int> list)
		{
			// Fills the row mapping with one entry per section, in xSectionList order: the list
			// view row of that section, or -1 if it was filtered out. For example, sections A, B,
			// C with point counts 1, 3, 2 in two-point mode give rows B and C and a mapping of -1,
			// 0, 1.
			if (listView != null)
			{
				if (xSectionList != null)
				{
					// listviewクリア
					listView.Items.Clear();
					list.Clear();

					for (int i = 0; i < xSectionList.Count; i++)
					{
						int index = -1;
						XSectionEx xSec = xSectionList[i];

						// Collects the points whose MeasureCumulative equals this section's
						// CumulativDist under RoundCalc.Compare, so both values are matched with
						// the rounding RoundCalc applies rather than bit for bit.
						List<FormControlMeasurePoint> listMsrItem = listMsrPnt.FindAll(input =>
						{
							return RoundCalc.Compare(input.MeasureCumulative, xSec.XSection.CumulativDist) == 0;
						});

						if (listMsrItem != null)
						{
							// ユーザもしくは知点
							// ２点間は計測点が２点以上の横断のみ
							if (mode == false
								|| (mode == true && 2 <= listMsrItem.Count))
							{
								// The row shows the section name and the cumulative distance
								// formatted by AppResources.ToString.
								listView.AddList(new object[]{xSec.XSection.Name, AppResources.ToString(xSec.XSection.CumulativDist),});

								index = listView.Items.Count - 1;
							}
						}

						// An entry is added for every section, filtered or not, so the mapping
						// index always equals the xSectionList index.
						list.Add(index);
					}

					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// マップ上に横断を描画する
		/// </summary>
		/// <param name="cadDrawRoad"></param>
		/// <param name="xSectionList"></param>
		/// <param name="listMsrPnt"></param>
		/// <param name="mode"></param>
		/// <returns></returns>
		static bool DrawXSectionAll(CadDraw cadDrawRoad, List<XSectionEx> xSectionList, List<FormControlMeasurePoint> listMsrPnt, bool mode, ref CadIconEntity roadMapSelectedIconEntity)
		{
			// Returns false without drawing when the draw wrapper or the list is null. Otherwise
			// the road layer is deleted and recreated, which also removes the yellow marker. The
			// reference is nulled so DrawSelectedIcon draws a new icon instead of editing one that
			// no longer exists.
			if (cadDrawRoad != null)
			{
				if (xSectionList != null)
				{
					// Roadレイヤー全削除
					cadDrawRoad.DeleteLayer(layerNameRoad);

					// Roadレイヤー作成
					cadDrawRoad.CreateLayer(layerNameRoad, true);

					// 黄色い●リセット
					roadMapSelectedIconEntity = null;

					for (int i = 0; i < xSectionList.Count; i++)
					{
						// マップ上に路線データ作成分の描画
						DrawXSection(cadDrawRoad, xSectionList[i], listMsrPnt, mode);

						// データハンドルに横断リストのindexを入れ、
						// マップ上で選ばれた横断を特定できるようにする
						if (xSectionList[i].XSectionEntity != null)
						{
							// Sections skipped by the two-point filter have no line entity and get
							// no handle. Only drawn lines can be clicked back to a list index.
							xSectionList[i].XSectionEntity.DataHandle = i;
						}
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// マップ上に路線データ作成分の描画
		/// </summary>
		/// <param name="cadDrawRoad"></param>
		/// <param name="xSec"></param>
		/// <param name="listMsrPnt"></param>
		/// <param name="mode"></param>
		/// <returns></returns>
		static bool DrawXSection(CadDraw cadDrawRoad, XSectionEx xSec, List<FormControlMeasurePoint> listMsrPnt, bool mode)
		{
			// Returns true as soon as the section has a composed point list, even when nothing is
			// drawn. That happens when the list is empty, so both ends are null, or when the
			// two-point filter skips the section.
			if (cadDrawRoad != null)
			{
				if (xSec != null)
				{
					XSection xSection = xSec.XSection;
					if (xSection != null)
					{
						if (xSection.ComposedPoints != null)
						{
							// An empty list gives index -1 for the end point, and GetComposedPoint
							// returns null for it instead of throwing.
							ComposedPoint compPointStart = GetComposedPoint(xSection.ComposedPoints, 0);
							ComposedPoint compPointEnd = GetComposedPoint(xSection.ComposedPoints, xSection.ComposedPoints.Count-1);

							if (compPointStart != null)
							{
								if (compPointEnd != null)
								{
									// Same cumulative match as SetItemToListView, repeated here so
									// the map draws exactly the sections the list view shows.
									List<FormControlMeasurePoint> listMsrItem = listMsrPnt.FindAll(input =>
									{
										return RoundCalc.Compare(input.MeasureCumulative, xSection.CumulativDist) == 0;
									});

									// ユーザもしくは知点
									// ２点間は計測点が２点以上の横断のみ
									if (mode == false
										|| (mode == true && 2 <= listMsrItem.Count))
									{
										// 横断の始点と終点を結ぶ線の描画
										xSec.XSectionEntity = cadDrawRoad.DrawLine(compPointStart.Coordinate, compPointEnd.Coordinate);

										// 横断構成点の描画
										foreach (ComposedPoint item in xSection.ComposedPoints)
										{
											cadDrawRoad.DrawPoint(string.Empty, item.Coordinate);
										}

										// 計測点（対象点コード）の描画
										foreach (FormControlMeasurePoint item in listMsrItem)
										{
											// Each measure point on this section gets an icon
											// whose DataHandle is its CoordID. FindDataFromCoordID
											// uses that to find the point again when the icon is
											// clicked on the map.
											CadIconEntity entity = cadDrawRoad.DrawIcon(IconType.XSecUsr, item.SurveyCoordinate);
											if (entity != null)
											{
												entity.DataHandle = item.SurveyCoordinate.CoordID;
												cadDrawRoad.EditEntity(entity);
											}
										}

										// 横断名の描画
										CadPointEntity point = cadDrawRoad.DrawPoint(xSection.Name, compPointStart.Coordinate);
										// The section name is drawn at the start point, with its
										// label offset 5 pixels right and 18 pixels up from the
										// point.
										point.NameOffset = new Point(5, -18);
										cadDrawRoad.EditEntity(point);
									}
								}
							}

							return true;
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Returns null for a null list or an index outside 0..Count-1. For example, Count 0 with
		/// index -1 gives null.
		/// </summary>
		static ComposedPoint GetComposedPoint(List<ComposedPoint> list, int index)
		{
			if (list != null)
			{
				if (index < 0 || list.Count <= index) { return null; }

				return list[index];
			}

			return null;
		}

		/// <summary>
		/// 計測点選択コンボボックスの選択インデックス変更時処理
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント発生時の引数</param>
		void Event_ComboBoxSvyItems_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Any exception from the selection update is shown without leaving the page.
				ctlItems_XSectionUser();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 路線測量用のインスタンス生成
		/// </summary>
		void ctlItems_XSectionUser()
		{
			// No selection (-1) does nothing. In Height and the default case, the combo index
			// selects the measure point in m_Data. Old markers are removed, then the prism, red
			// marker and map marker are drawn at the new point. TwoPoints does nothing here
			// because the pair combo drives that mode.
			int index = comboBox_SvyItems.SelectedIndex;
			if (index != -1)
			{
				FormCtrlUserType type = GetFormCtrlUserType(comboBox_CtlTarget);
				switch (type)
				{
				case FormCtrlUserType.Height:		// ユーザ座標
				default:
					SetInstance(index);

					// 描画
					DeleteDrawItems();

					// プリズム・赤●の描画
					DrawSelectIcon_FromListIndex(comboBox_SvyItems);
					// マップの●の描画
					DrawSelectedRoadIcon();
					break;
				case FormCtrlUserType.HeightCmp:	// 知点
					// 選択された計測点を設定
					SetInstance(index);

					// 最近点を決定
					int index2 = m_Data.FindCLLengthPoint();
					// The nearest composed point is chosen only when its index fits the
					// known-point combo. Otherwise the previous known point stays selected.
					if (0 <= index2 && index2 < comboBox_CmpPoint.Items.Count)
					{
						// 点名選択が変わったときのイベント
						if (comboBox_CmpPoint.SelectedIndex != index2)
						{
							comboBox_CmpPoint.SelectedIndex = index2;
						}
						else
						{
							Event_ComboBoxCmpPoint_SelectedIndexChanged(this, EventArgs.Empty);
						}
					}

					// 描画
					DeleteDrawItems();

					// プリズム・赤●の描画
					DrawSelectIcon_FromListIndex(comboBox_SvyItems);
					// マップの●の描画
					DrawSelectedRoadIcon();
					break;
				case FormCtrlUserType.TwoPoints:// ２点間
					break;
				}
			}
		}

		/// <summary>
		/// 選択座標の情報を更新する
		/// </summary>
		/// <param name="selectedIndex"></param>
		void SetInstance(int selectedIndex)
		{
			// 目的の計測点を探して
			FormControlMeasurePoint result = FormCtrlTool.GetFormControlMeasurePointIndex(m_Data.MeasurePointList, selectedIndex);
			// Does nothing when FormCtrlTool finds no point at that index. Otherwise it stores the
			// point, remembers the row as CurrentListIndex and passes the target code and row to
			// m_Data.SetInstance, in that order.
			if (result != null)
			{
				// それのinstanceを用意する
				m_Data.FormControlMeasurePoint = result;

				// 現在のリスト上の行位置を記憶する
				m_Data.CurrentListIndex = selectedIndex;

				m_Data.SetInstance(result.TargetPointCode, selectedIndex);
			}
		}

		/// <summary>
		/// 各種描画削除
		/// </summary>
		void DeleteDrawItems()
		{
			// 線の選択解除
			if (m_Data.LineEntity_Select != null)
			{
				// Each entity is deleted and its reference nulled. DrawSelectIcon then creates a
				// fresh icon instead of moving one that was removed from the view.
				m_CadDrawXSec.DeleteLine(m_Data.LineEntity_Select);
				m_Data.LineEntity_Select = null;
			}
			// プリズムの赤●の削除
			if (m_Data.IconEntity_Select != null)
			{
				m_CadDrawXSec.DeleteIcon(m_Data.IconEntity_Select);
				m_Data.IconEntity_Select = null;
			}
		}

		/// <summary>
		/// 測量データリストからプリズム・赤●を描画する
		/// </summary>
		/// <param name="comboBox"></param>
		void DrawSelectIcon_FromListIndex(ComboBoxString comboBox)
		{
			// The prism is drawn from the measure point at this combo index. The red marker goes
			// to the first point on the cross-section layer whose name equals the combo text. With
			// no such point, or a -1 index, no red marker is drawn.
			int index = comboBox.SelectedIndex;

			// プリズムアイコンの描画
			DrawIcon_Prism(index);

			// 横断図上で選択項目と同名の点に赤●を描画する
			foreach (CadEntity cadEntity in xSectionCadControl.GetEntityList())
			{
				if (cadEntity.Layer == xSectionCadControl.LayerName_XSection)
				{
					if (cadEntity.Type == CadEntity.EntityType.Point)
					{
						if (0 <= index && index < comboBox.Items.Count)
						{
							CadPointEntity point = (CadPointEntity)cadEntity;
							if (point.Name == comboBox.Items[index].ToString())
							{
								DrawSelectIcon(point.Location);
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// プリズムアイコンの描画
		/// 測量対象コードのリストからプリズムセンターを表示
		/// </summary>
		void DrawIcon_Prism(int index)
		{
			if (0 <= index)
			{
				if (index < m_Data.MeasurePointList.Count)
				{
					// A temporary composed point carries the measure point's CLLength and height Z
					// only as a drawing position for m_Data.DrawPrismIcon.
					ComposedPoint compPoint = new ComposedPoint();
					compPoint.CLLength = m_Data.MeasurePointList[index].CLLength;
					compPoint.Height = m_Data.MeasurePointList[index].SurveyCoordinate.Coordinate.Z;

					m_Data.DrawPrismIcon(m_CadDrawXSec, compPoint);
				}
			}
		}

		/// <summary>
		/// 横断図上の指定位置に赤●を描画する
		/// </summary>
		/// <param name="coord"></param>
		void DrawSelectIcon(Coordinate coord)
		{
			// Keeps at most one red marker. The first call creates a Prism-type icon, and later
			// calls move the same entity and redraw it.
			if (m_Data.IconEntity_Select == null)
			{
				m_Data.IconEntity_Select = m_CadDrawXSec.DrawIcon(IconType.Prism, coord);
			}
			else
			{
				m_Data.IconEntity_Select.Location = coord;

				m_CadDrawXSec.EditEntity(m_Data.IconEntity_Select);
			}
		}

		/// <summary>
		/// 地図上の  ●  描画
		/// </summary>
		void DrawSelectedRoadIcon()
		{
			// The combo index is used directly as a MeasurePointList index. This holds because
			// SetComboBoxMeasurePointList adds one item per point in list order.
			List<FormControlMeasurePoint> measurePointList = m_Data.MeasurePointList;
			int index = comboBox_SvyItems.SelectedIndex;
			if (0 <= index)
			{
				if (index < measurePointList.Count)
				{
					Coordinate coord = measurePointList[index].SurveyCoordinate.Coordinate;
					DrawSelectedIcon(m_CadDrawRoad, coord, ref m_RoadMapSelectedIconEntity);
				}
			}
		}

		/// <summary>
		/// 地図上の  ●  描画
		/// </summary>
		/// <param name="cadDrawRoad"></param>
		/// <param name="coord"></param>
		/// <param name="roadMapSelectedIconEntity"></param>
		/// <returns></returns>
		static bool DrawSelectedIcon(CadDraw cadDrawRoad, Coordinate coord, ref CadIconEntity roadMapSelectedIconEntity)
		{
			// Creates the CtrlPt icon once and moves it after that, so the map shows a single
			// marker. Returns false only when the draw wrapper is null.
			if (cadDrawRoad != null)
			{
				if (roadMapSelectedIconEntity != null)
				{
					roadMapSelectedIconEntity.Location = coord;

					cadDrawRoad.EditEntity(roadMapSelectedIconEntity);
				}
				else
				{
					roadMapSelectedIconEntity = cadDrawRoad.DrawIcon(IconType.CtrlPt, coord);
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// 計測点（横断の点）選択コンボボックスの選択インデックス変更時処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void Event_ComboBoxCmpPoint_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				svyPoint_XSectionUser();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 路線測量用のインスタンス生成
		/// </summary>
		void svyPoint_XSectionUser()
		{
			// Acts only when TypeSurvey is Height and TypeHeight is ConfPnt, the known-point mode.
			// The combo index is mapped to a composed point, which works because the combo lists
			// codes in section order. That point is stored as ComposedPoint and drawn, and then
			// the point height is recomputed through ViewData.
			int index = -1;
			if (m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Height)
			{
				// 選択された横断構成点の番号を取得
				index = comboBox_CmpPoint.SelectedIndex;

				if (m_Data.TypeHeight == RecordModuleData.FormCtrlHeight.ConfPnt)
				{
					// 選択座標の横断構成点を記憶
					ComposedPoint item = FormCtrlTool.GetComposedPoint(m_Data.XSection.ComposedPoints, index);
					if (item != null)
					{
						ComposedPointEx item2 = new ComposedPointEx(item);
						m_Data.ComposedPoint = item2;

						// 選択アイコン描画
						m_Data.DrawSelectIcon(m_CadDrawXSec, item);

						// 点高を設定
						m_Data.ViewData.SetPointHeight(m_Data);
					}
				}
			}
		}

		/// <summary>
		/// 測量点情報リストから該当点情報のインデックスを求める
		/// </summary>
		/// <param name="comboBox"></param>
		/// <param name="measurePointList"></param>
		/// <returns></returns>
		static int GetMeasurPointListIndex(ComboBoxString comboBox, List<FormControlMeasurePoint> measurePointList)
		{
			// Returns the first measure point whose TargetPointCode equals the selected combo
			// text, or -1 when nothing is selected or nothing matches.
			if (comboBox != null)
			{
				if (measurePointList != null)
				{
					int index = comboBox.SelectedIndex;
					if (0 <= index && index < comboBox.Items.Count)
					{
						string item = comboBox.Items[index].ToString();
						for (int i = 0; i < measurePointList.Count; i++)
						{
							FormControlMeasurePoint FormCtrlMsrPoint = measurePointList[i];
							if (item == FormCtrlMsrPoint.TargetPointCode)
							{
								return i;
							}
						}

					}
				}
			}

			return -1;
		}

		/// <summary>
		/// 測量点情報選択コンボボックスの選択インデックス変更時処理
		/// m_ListPairDataを参照する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void Event_ComboBoxPairPoint_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// The label is cleared and refilled before anything else, so an invalid index
				// leaves it empty. A valid pair makes A the measured point and B's coordinate both
				// the worker and the record reference, and marks the record type as SvyPoint.
				SetPairLabelText(m_ListPairData, comboBox_PairPoint.SelectedIndex, ref label_PairCode);

				FormUserPairData item = GetPairData(m_ListPairData, comboBox_PairPoint.SelectedIndex);
				if (item != null)
				{
					m_Data.TypeRecord = RecordModuleData.FormCtrlRecord.SvyPoint;
					m_Data.FormControlMeasurePoint = item.FormControlMeasurePointA;
					m_Data.CoordWorkerRef = item.FormControlMeasurePointB.SurveyCoordinate;
					m_Data.CoordRecRef = item.FormControlMeasurePointB.SurveyCoordinate;
					// Composed points are found by target code. When a code is missing from the
					// section, the earlier ComposedPoint or ComposedPointRef is kept.
					ComposedPoint comp = FindComposedPoint(item.FormControlMeasurePointA, m_Data.XSection);
					if (comp != null) {
						m_Data.ComposedPoint = new ComposedPointEx(comp);
					}
					ComposedPoint comp2 = FindComposedPoint(item.FormControlMeasurePointB, m_Data.XSection);
					if (comp2 != null) {
						m_Data.ComposedPointRef = new ComposedPointEx(comp2);
					}

					// 選択線を消す
					m_Data.EraseSelectLine(m_CadDrawXSec);

					// 横断上の線を選択中に
					if (comp != null && comp2 != null)
					{
						// The selection line joins the two measured points at their own CLLength
						// and Z, not at the matching composed points. It is drawn only when both
						// codes exist in the section.
						m_Data.DrawSelectLine(m_CadDrawXSec, new ComposedPoint() { CLLength = item.FormControlMeasurePointA.CLLength, Height = item.FormControlMeasurePointA.SurveyCoordinate.Coordinate.Z }, new ComposedPoint() { CLLength = item.FormControlMeasurePointB.CLLength, Height = item.FormControlMeasurePointB.SurveyCoordinate.Coordinate.Z });
					}

					// The red marker moves to point A in section-view coordinates.
					Coordinate coord = FormControlMeasurePointToXSecDrawCoord(item.FormControlMeasurePointA);

					DrawSelectIcon(coord);
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 選択中のペアの点名をラベルに表示する
		/// </summary>
		/// <param name="listPairData"></param>
		/// <param name="selectedIndex"></param>
		/// <param name="label"></param>
		/// <returns></returns>
		static bool SetPairLabelText(List<FormUserPairData> listPairData, int selectedIndex, ref Label label)
		{
			// Writes the two target codes joined by a hyphen, for example "P1-P3" for a pair with
			// codes P1 and P3. Returns false, with the label left empty, for a bad index or a pair
			// missing a point.
			if (listPairData != null)
			{
				if (label != null)
				{
					label.Text = string.Empty;

					if (0<=selectedIndex)
					{
						if (selectedIndex<listPairData.Count)
						{
							FormUserPairData pairData = listPairData[selectedIndex];
							if (pairData != null)
							{
								if (pairData.FormControlMeasurePointA != null)
								{
									if (pairData.FormControlMeasurePointB != null)
									{
										string text = pairData.FormControlMeasurePointA.TargetPointCode + "-" + pairData.FormControlMeasurePointB.TargetPointCode;

										label.Text = text;
										return true;
									}
								}
							}
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// 指定インデックスの有効なペアデータを取得する
		/// </summary>
		/// <param name="listPairData"></param>
		/// <param name="selectedIndex"></param>
		/// <returns></returns>
		static FormUserPairData GetPairData(List<FormUserPairData> listPairData, int selectedIndex)
		{
			// Returns the pair only when the index is in range and both points are set, so callers
			// can use A and B without further checks.
			if (listPairData != null)
			{
				if (0<=selectedIndex)
				{
					if (selectedIndex<listPairData.Count)
					{
						FormUserPairData pairData = listPairData[selectedIndex];
						if (pairData != null)
						{
							if (pairData.FormControlMeasurePointA != null)
							{
								if (pairData.FormControlMeasurePointB != null)
								{
									return pairData;
								}
							}
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// 計測点と同じコードの横断構成点を探す
		/// </summary>
		/// <param name="data"></param>
		/// <param name="xSection"></param>
		/// <returns></returns>
		static ComposedPoint FindComposedPoint(FormControlMeasurePoint data, XSection xSection)
		{
			// Returns the first composed point whose Code equals the point's TargetPointCode, or
			// null when none matches or an argument is null.
			if (data != null)
			{
				if (xSection != null)
				{
					for (int i = 0; i < xSection.ComposedPoints.Count; i++)
					{
						ComposedPoint item1 = xSection.ComposedPoints[i];
						if (item1.Code == data.TargetPointCode)
						{
							return item1;
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// 路線リストの選択インデックス変更時処理
		/// 選択された行から横断データを取得し、測量方法に応じて
		/// 計測点リストとペアデータを作成する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void Event_ListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (m_Data.MeasurePointList == null) { return; }

				// A selected row is mapped back to its section through m_ListXSecIndex. For
				// example, a mapping of -1, 0, 1 sends row 1 to section 2. That section is
				// highlighted, made current in m_Data and redrawn. Afterwards the map is recentred
				// on m_Data.FormControlMeasurePoint if that point is outside the view, and the
				// section view is zoomed to its extent.
				int itemIndex = listView.GetSelectedIndex();
				if (0 <= itemIndex && itemIndex < listView.Items.Count)
				{
					// ①リストビューの行から横断を特定
					int xSecIndex = ListIndexToXSecIndex(m_ListXSecIndex, itemIndex);
					// マップで見えるようにして
					m_CadDrawRoad.VisibleLayer(layerNameRoad, true);

					// ②選択された横断を赤で表示
					SetSelectedXSection(xSecIndex, m_CadDrawRoad, m_XSectionList, ref m_SelectedXSection);

					// ③横断設定
					m_Data.XSection = m_SelectedXSection.XSection;
					// SetXSection_User runs after the section is assigned, and before the redraw
					// and combo filling that follow, which both read the new section.
					m_Data.SetXSection_User();

					// ④描画し直す
					m_CadDrawXSec.VisibleLayer(xSectionCadControl.LayerName_XSection, true);
					m_CadDrawXSec.VisibleLayer(layerNameXSec, true);

					m_Data.DrawFlag = false;
					m_Data.DrawXSection(xSectionCadControl);

					FormCtrlUserType type = GetFormCtrlUserType(comboBox_CtlTarget);
					// The height modes clear the two-point icon layer by passing null, then refill
					// the measure point combo. TwoPoints clears the markers, draws every measure
					// point on the section view, builds all pairs and selects the first one.
					switch (type)
					{
					case FormCtrlUserType.Height: //ユーザ座標
					case FormCtrlUserType.HeightCmp://知点
					default:
						// 横断図上の計測点は消す
						DrawXSectionMsrPoints(null, m_CadDrawXSec);

						// 計測点コンボボックス設定
						SetComboBoxMeasurePointList(m_Data.MeasurePointList, ref comboBox_SvyItems);
						break;
					case FormCtrlUserType.TwoPoints://２点間
						// 各種描画削除
						DeleteDrawItems();

						// 横断図上に計測点を描画
						DrawXSectionMsrPoints(m_Data.MeasurePointList, m_CadDrawXSec);

						// 計測点コンボボックス設定
						SetComboBoxMeasurePointList(m_Data.MeasurePointList, ref comboBox_SvyItems);

						// ペア点コンボボックス設定
						SetComboBox_PairPointList(m_Data.MeasurePointList, ref comboBox_PairPoint, ref m_ListPairData);

						// 先頭のペアを選択
						if (m_ListPairData != null && 1 <= m_ListPairData.Count)
						{
							Coordinate coord = new Coordinate();
							// The first pair is selected by its own A code, so A stays the
							// measured point. m_PairItemIndex becomes A's index in
							// MeasurePointList, and the red marker is drawn only when that index
							// is found.
							if (SelectModule(m_ListPairData[0], m_ListPairData[0].FormControlMeasurePointA.TargetPointCode, m_Data.MeasurePointList, ref m_Data, ref m_PairItemIndex, ref coord))
							{
								DrawSelectIcon(coord);
							}
						}
						break;
					}
				}
				else
				{
					// With no row selected, the road layer and both section layers are hidden and
					// the map zooms to its full extent.
					m_CadDrawRoad.VisibleLayer(layerNameRoad, false);
					// マップの表示調整
					m_CadDrawRoad.CadControl.ZoomExtent();

					// 横断非表示
					m_CadDrawXSec.VisibleLayer(xSectionCadControl.LayerName_XSection, false);
					m_CadDrawXSec.VisibleLayer(layerNameXSec, false);
				}

				// マップの表示調整
				SetSelectedZoomWindow(m_CadDrawRoad, m_Data.FormControlMeasurePoint.SurveyCoordinate);

				// 横断のズーム
				xSectionCadControl.ZoomExtent();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 選択されている横断データを決定する
		/// </summary>
		/// <param name="index"></param>
		/// <param name="cadDrawRoad"></param>
		/// <param name="xSectionList"></param>
		/// <param name="selectedXSection"></param>
		/// <returns></returns>
		static bool SetSelectedXSection(int index, CadDraw cadDrawRoad, List<XSectionEx> xSectionList, ref XSectionEx selectedXSection)
		{
			// Any previous highlight is reset to colour 5, width 1, and the new section gets
			// colour 2, width 3. For an index out of range, the old section is unhighlighted but
			// the reference still points to it. Returns true whenever both inputs exist.
			if (cadDrawRoad != null)
			{
				if (xSectionList != null)
				{
					// 選択済みの物があれば解除する
					if (selectedXSection != null)
					{
						SetSelectedXSectionColor(cadDrawRoad, selectedXSection, 5, false);
					}

					// インデックスに該当する物を選択する
					if (0 <= index)
					{
						if (index < xSectionList.Count)
						{
							selectedXSection = xSectionList[index];
							SetSelectedXSectionColor(cadDrawRoad, selectedXSection, 2, true);
						}
					}

					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// 指定された横断線の色と線幅を変更する
		/// </summary>
		/// <param name="cadDrawRoad"></param>
		/// <param name="xSecData"></param>
		/// <param name="color"></param>
		/// <param name="mode"></param>
		/// <returns></returns>
		static bool SetSelectedXSectionColor(CadDraw cadDrawRoad, XSectionEx xSecData, int color, bool mode)
		{
			// The colour number is applied as given. mode only decides the line width, 3 for the
			// selected section and 1 otherwise. Returns false when the section has no drawn line.
			if (cadDrawRoad != null)
			{
				if (xSecData != null)
				{
					if (xSecData.XSectionEntity != null)
					{
						if (mode == true)
						{
							xSecData.XSectionEntity.ColorNumber = color;
						}
						else
						{
							xSecData.XSectionEntity.ColorNumber = color;
						}

						xSecData.XSectionEntity.LineWidth = mode ? 3 : 1;

						cadDrawRoad.EditEntity(xSecData.XSectionEntity);

						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// 選択された横断の始点と終点のズームウィンドウを設定する
		/// </summary>
		/// <param name="cadDrawRoad"></param>
		/// <param name="xSecData"></param>
		/// <returns></returns>
		static bool SetSelectedZoomWindow(CadDraw cadDrawRoad, XSectionEx xSecData)
		{
			// Zooms to the window spanned by the first and last composed points, so sections with
			// fewer than two points return false without zooming.
			if (cadDrawRoad != null)
			{
				if (xSecData != null)
				{
					if (xSecData.XSection.ComposedPoints == null) { return false; }
					if (xSecData.XSection.ComposedPoints.Count < 2) { return false; }

					Coordinate[] coords = new Coordinate[2];
					coords[0] = xSecData.XSection.ComposedPoints[0].Coordinate;
					coords[1] = xSecData.XSection.ComposedPoints[xSecData.XSection.ComposedPoints.Count - 1].Coordinate;

					cadDrawRoad.ZoomWindow(coords);

					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// 計測データ測量行のコンボボックスに項目を追加
		/// </summary>
		/// <param name="comboBox_CtlTarget"></param>
		static void SetComboBoxCtlTarget(ref ComboBoxString comboBox_CtlTarget)
		{
			// Adds five entries in this order: user height, known-point height, width, slope,
			// depth. Index 0 is selected only when nothing is selected yet, which raises
			// SelectedIndexChanged once.
			if (comboBox_CtlTarget != null)
			{
				comboBox_CtlTarget.Items.Add(FormControl.RecordResource.List_UserpntHeight);
				comboBox_CtlTarget.Items.Add(FormControl.RecordResource.List_ConfpntHeight);
				comboBox_CtlTarget.Items.Add(FormControl.RecordResource.List_Width);
				comboBox_CtlTarget.Items.Add(FormControl.RecordResource.List_Slope);
				comboBox_CtlTarget.Items.Add(FormControl.RecordResource.List_Depth);

				if (1 <= comboBox_CtlTarget.Items.Count && comboBox_CtlTarget.SelectedIndex == -1)
				{
					comboBox_CtlTarget.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// 計測点情報リストを表示する
		/// </summary>
		/// <param name="measurePointList"></param>
		/// <param name="comboBox_CtlItems"></param>
		static void SetComboBoxMeasurePointList(List<FormControlMeasurePoint> measurePointList, ref ComboBoxString comboBox_CtlItems)
		{
			// Items are point names in list order, so a combo index is also a MeasurePointList
			// index. Selecting item 0 raises the change handler, which updates the selected point
			// for the height modes.
			if (comboBox_CtlItems != null)
			{
				if (measurePointList != null)
				{
					// 計測値リストを表示する
					comboBox_CtlItems.Items_Clear();

					for (int i = 0; i < measurePointList.Count; i++)
					{
						comboBox_CtlItems.Items.Add(measurePointList[i].SurveyCoordinate.PointName);
					}

					if (1 <= comboBox_CtlItems.Items.Count)
					{
						comboBox_CtlItems.SelectedIndex = 0;
					}
				}
			}
		}

		/// <summary>
		/// listテーブル変換
		/// listviewのインデックスをxSectionリストのインデックスに変換する
		/// </summary>
		/// <param name="list"></param>
		/// <param name="selectedIndex"></param>
		/// <returns></returns>
		static int ListIndexToXSecIndex(List<int> list, int selectedIndex)
		{
			if (list != null)
			{
				// Finds the section whose mapping entry equals the row. For example, row 0 in a
				// mapping of -1, 0, 1 gives section 1. A row that no section maps to gives -1.
				return list.FindIndex(input =>
										{
											return input == selectedIndex;
										});
			}

			return -1;
		}

		/// <summary>
		/// コンボの選択項目名称で処理分岐
		/// </summary>
		/// <param name="comboBox"></param>
		/// <returns></returns>
		static RecordModuleData.FormCtrlType GetTypeSurvey(ComboBoxString comboBox)
		{
			// Compares the selected text with the resource strings, so the result depends on the
			// text and not on the index. With no selection, or an unknown text, the result is
			// (FormCtrlType)(-1).
			if (comboBox != null)
			{
				int index = comboBox.SelectedIndex;
				if (0 <= index && index < comboBox.Items.Count)
				{
					string item = (string)comboBox.Items[index];

					if (item == FormControl.RecordResource.List_UserpntHeight)		//ユーザ座標一高さ
					{
						return RecordModuleData.FormCtrlType.Height;
					}
					else if (item == FormControl.RecordResource.List_ConfpntHeight)	//知点座標一高さ
					{
						return RecordModuleData.FormCtrlType.Height;
					}
					else if (item == FormControl.RecordResource.List_Width)	//水平幅（路線）
					{
						return RecordModuleData.FormCtrlType.Width;
					}
					else if (item == FormControl.RecordResource.List_Slope)	//法長
					{
						return RecordModuleData.FormCtrlType.Slope;
					}
					else if (item == FormControl.RecordResource.List_Depth)	//深さ（路線）
					{
						return RecordModuleData.FormCtrlType.Depth;
					}
				}
			}

			return (RecordModuleData.FormCtrlType)(-1);
		}

		/// <summary>
		/// ポイントペアリストを使って計測点コントロールペア設定ドロップダウンリストを充填する
		/// </summary>
		/// <param name="measurePointList"></param>
		/// <param name="comboBox"></param>
		/// <param name="listPaireData"></param>
		/// <returns></returns>
		static bool SetComboBox_PairPointList(List<FormControlMeasurePoint> measurePointList, ref ComboBoxString comboBox, ref List<FormUserPairData> listPaireData)
		{
			// Each listed pair gets one item showing "PointNameA-PointNameB". GetForUserPairData
			// adds only pairs with both points, so every pair is listed and combo indices equal
			// m_ListPairData indices. Selecting item 0 raises the pair handler.
			if (measurePointList != null)
			{
				if (comboBox != null)
				{
					if (GetForUserPairData(measurePointList, ref listPaireData))
					{
						comboBox.Items.Clear();
						foreach (FormUserPairData item in listPaireData)
						{
							if (item.FormControlMeasurePointA != null)
							{
								if (item.FormControlMeasurePointB != null)
								{
									string result = item.FormControlMeasurePointA.SurveyCoordinate.PointName + "-" + item.FormControlMeasurePointB.SurveyCoordinate.PointName;

									comboBox.Items.Add(result);
								}
							}
						}

						if (1 <= comboBox.Items.Count)
						{
							comboBox.SelectedIndex = 0;
						}

						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// 計測点情報リストから全ての点の組み合わせのペアリストを作成する
		/// </summary>
		/// <param name="measurePointList">計測点情報リスト</param>
		/// <param name="listPaireData">点情報ペアリスト</param>
		/// <returns></returns>
		static bool GetForUserPairData(List<FormControlMeasurePoint> measurePointList, ref List<FormUserPairData> listPaireData)
		{
			// Builds every unordered pair i < j, skipping pairs whose coordinates share a CoordID.
			// For example, 4 points give 6 pairs, or 5 if two of them share a CoordID. An existing
			// list is cleared and reused; otherwise a new one is returned through the ref.
			if (measurePointList != null)
			{
				if (listPaireData != null)
				{
					listPaireData.Clear();
				}
				else
				{
					listPaireData = new List<FormUserPairData>();
				}

				for (int i = 0; i < measurePointList.Count; i++)
				{
					for (int j = i+1; j < measurePointList.Count; j++)
					{
						FormUserPairData item = new FormUserPairData();
						item.FormControlMeasurePointA = FormCtrlTool.GetFormControlMeasurePointIndex(measurePointList, i);
						item.FormControlMeasurePointB = FormCtrlTool.GetFormControlMeasurePointIndex(measurePointList, j);
						if (item.FormControlMeasurePointA != null)
						{
							if (item.FormControlMeasurePointB != null)
							{
								if (item.FormControlMeasurePointA.SurveyCoordinate.CoordID != item.FormControlMeasurePointB.SurveyCoordinate.CoordID)
								{
									listPaireData.Add(item);
								}
							}
						}
					}
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// 横断線上に計測点を表示する
		/// </summary>
		/// <param name="measurePointList"></param>
		/// <param name="cadDrawXSec"></param>
		/// <returns></returns>
		static bool DrawXSectionMsrPoints(List<FormControlMeasurePoint> measurePointList, CadDraw cadDrawXSec)
		{
			// レイヤー消去
			if (cadDrawXSec != null)
			{
				// The layer is reset even when the list is null. Passing null is therefore how the
				// height modes clear the two-point icons.
				cadDrawXSec.DeleteLayer(layerNameXSec);

				// レイヤーのリセット
				cadDrawXSec.CreateLayer(layerNameXSec, true);
			}

			// 描画
			if (measurePointList != null)
			{
				foreach (FormControlMeasurePoint item in measurePointList)
				{
					// Each icon is placed at the point's height and CLLength in section
					// coordinates. Its DataHandle keeps the CoordID so a click can be traced back
					// to the measure point.
					Coordinate coord = FormControlMeasurePointToXSecDrawCoord(item);

					// 計測点をアイコンで描画する
					CadIconEntity iconEntity = cadDrawXSec.DrawIcon(IconType.XSecUsr, coord);
					if (iconEntity != null)
					{
						//DataHandleに計測点のCoordIDを退避する
						iconEntity.DataHandle = item.SurveyCoordinate.CoordID;

						cadDrawXSec.EditEntity(iconEntity);
					}
				}
				return true;
			}

			return false;
		}

		/// <summary>
		/// 指定された座標が今見えている画面に入っていなかったらズームウィンドウを設定する
		/// </summary>
		/// <param name="cadDrawRoad"></param>
		/// <param name="coord"></param>
		/// <returns></returns>
		static bool SetSelectedZoomWindow(CadDraw cadDrawRoad, SurveyCoordinate coord)
		{
			// Does nothing when the point has no 2D position or the current viewport is unusable.
			// Corner 0 is taken as the minimum and corner 1 as the maximum, and a point already
			// inside is left alone. Otherwise the view keeps its size and is recentred on the
			// point.
			if (cadDrawRoad != null)
			{
				if (coord != null)
				{
					if (coord.IsExist2D())
					{
						Coordinate[] viewPort = cadDrawRoad.GetCurrentViewport();
						if (IsViewPortUseful(viewPort))
						{
							if (viewPort[0].N <= coord.Coordinate.N && coord.Coordinate.N < viewPort[1].N)
							{
								if (viewPort[0].E <= coord.Coordinate.E && coord.Coordinate.E < viewPort[1].E)
								{
									return true;
								}
							}

							// For example, a viewport with N from 0 to 100 and E from 0 to 50, and
							// a point at N 230, E 20, gives y = 100 and x = 50. The new window
							// runs from N 180 to 280 and from E -5 to 45.
							Distance y = (Distance)System.Math.Abs(viewPort[1].N - viewPort[0].N);
							Distance x = (Distance)System.Math.Abs(viewPort[1].E - viewPort[0].E);
							viewPort[0].N = coord.Coordinate.N - y / 2.0;
							viewPort[0].E = coord.Coordinate.E - x / 2.0;
							viewPort[1].N = coord.Coordinate.N + y / 2.0;
							viewPort[1].E = coord.Coordinate.E + x / 2.0;

							cadDrawRoad.ZoomWindow(viewPort);

							return true;
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// 指定された表示範囲が有効か。
		/// </summary>
		/// <param name="viewPort"></param>
		/// <returns></returns>
		static bool IsViewPortUseful(Coordinate[] viewPort)
		{
			// A usable viewport has at least two corners whose 2D positions differ. A null or
			// degenerate viewport would make the recentring above zero-sized.
			if (viewPort == null) { return false; }

			return (2 <= viewPort.Length && !RoundCalc.Equals2D(viewPort[0], viewPort[1]));
		}

		/// <summary>
		/// 路線マップ上のエンティティ選択イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void Event_RoadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
		{
			try
			{
				string pointName = string.Empty;
				// Clicked icons are resolved against the recorded measure point list for the
				// current worker type. Once a section is picked, the list view scrolls to its row,
				// the row handler is rerun, and the measure point combo is switched to the clicked
				// point's name.
				List<FormControlMeasurePoint> measurePointList = m_Data.RecordControl.GetRecordMeasurePointList(m_Data.WorkerType);
				if (GetSelectedXSection(m_CadDrawRoad, m_XSectionList, measurePointList, ref m_SelectedXSection, ref pointName, e))
				{
					FormCtrlUserType type = GetFormCtrlUserType(comboBox_CtlTarget);
					int index = -1;
					switch (type)
					{
					case FormCtrlUserType.Height: //ユーザ座標
					case FormCtrlUserType.HeightCmp://知点
					default:
						index = GetSelectedIndex(m_ListMsrPnt, m_SelectedXSection, false);
						break;
					case FormCtrlUserType.TwoPoints://２点間
						index = GetSelectedIndex(m_ListMsrPnt, m_SelectedXSection, true);
						break;
					}

					// リストビューのセンターリング
					listView.ScrollToSelectedItems(index);

					Event_ListView_SelectedIndexChanged(this, EventArgs.Empty);

					// 指定コンボボックスの項目を検索し、あったら項目変更
					FindComboBoxSvItms(pointName, ref comboBox_SvyItems);
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 路線マップ上の横断データからm_SelectedXSectionを更新する
		/// </summary>
		/// <param name="cadDrawRoad"></param>
		/// <param name="xSectionList"></param>
		/// <param name="measurePointList"></param>
		/// <param name="selectedXSection"></param>
		/// <param name="pointName"></param>
		/// <param name="e"></param>
		/// <returns></returns>
		static bool GetSelectedXSection(CadDraw cadDrawRoad, List<XSectionEx> xSectionList, List<FormControlMeasurePoint> measurePointList, ref XSectionEx selectedXSection, ref string pointName, CadControl.SelectEntityEventArgs e)
		{
			// Walks every picked entity. A line selects its section through its DataHandle index.
			// An icon always sets pointName, but changes the section only when no selection has
			// been made earlier in the list. The result tells the caller whether anything was
			// picked.
			bool View = false;
			// マウスで直接Entity選択されたら
			foreach (CadEntity entity in e.EntityList)
			{
				int index;
				switch (entity.Type)
				{
				case CadEntity.EntityType.Line:
					index = ((CadLineEntity)entity).DataHandle;
					View = SetSelectedMain(index, cadDrawRoad, xSectionList, ref selectedXSection);
					break;
				case CadEntity.EntityType.Icon:
					FormControlMeasurePoint item = FindDataFromCoordID(((CadIconEntity)entity).DataHandle, measurePointList);
					if (item != null)
					{
						pointName = item.SurveyCoordinate.PointName;

						// 計測点の累加から横断を特定する
						index = FindXSectionIndexFromCumulativDist(item.MeasureCumulative, xSectionList);

						// 線で選択されていなければ
						if (View == false)
						{
							// 点で選択する
							SetSelectedMain(index, cadDrawRoad, xSectionList, ref selectedXSection);
						}
						View = true;
					}
					break;
				default:
					break;
				}

			}

			return View;
		}

		/// <summary>
		/// Plays the common pick sound as feedback for a successful selection on either view.
		/// </summary>
		static void Sound_Pic()
		{
			Sound sound = new Sound(Sound.CommonSound.Pic);
			sound.Play();
		}

		/// <summary>
		/// DataHandleから測量点を探す
		/// </summary>
		/// <param name="input"></param>
		/// <param name="measurePointList"></param>
		/// <returns></returns>
		static FormControlMeasurePoint FindDataFromCoordID(int input, List<FormControlMeasurePoint> measurePointList)
		{
			if (measurePointList != null)
			{
				// Returns the first measure point with that CoordID, or null when none matches or
				// the list is null.
				return measurePointList.Find(data => data.SurveyCoordinate.CoordID == input);
			}

			return null;
		}

		/// <summary>
		/// リスト内から指定累加の横断データのインデックスを求める
		/// </summary>
		/// <param name="cumulativDist"></param>
		/// <param name="xSectionList"></param>
		/// <returns></returns>
		static int FindXSectionIndexFromCumulativDist(Distance cumulativDist, List<XSectionEx> xSectionList)
		{
			if (xSectionList != null)
			{
				// Uses the same RoundCalc comparison as the list and map, so a point's cumulative
				// distance finds the section built from it. Returns -1 when none matches.
				return xSectionList.FindIndex(data =>
				{
					return RoundCalc.Compare(data.XSection.CumulativDist, cumulativDist) == 0;
				});
			}

			return -1;
		}

		/// <summary>
		/// 指定コンボボックスの項目を検索し、あったら項目変更
		/// </summary>
		/// <param name="pointName"></param>
		/// <param name="comboBox"></param>
		/// <returns></returns>
		static bool FindComboBoxSvItms(string pointName, ref ComboBoxString comboBox)
		{
			// Needs an exact text match. Setting SelectedIndex raises the combo's change handler,
			// so m_Data follows the clicked point.
			if (!string.IsNullOrEmpty(pointName))
			{
				if (comboBox != null)
				{
					// 測量点表示コンボボックスを変更する
					for (int i = 0; i < comboBox.Items.Count; i++)
					{
						string item = (string)comboBox.Items[i];
						if (item == pointName)
						{
							comboBox.SelectedIndex = i;

							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// 指定インデックスの横断を選択状態にする
		/// </summary>
		/// <param name="index"></param>
		/// <param name="cadDrawRoad"></param>
		/// <param name="xSectionList"></param>
		/// <param name="selectedXSection"></param>
		/// <returns></returns>
		static bool SetSelectedMain(int index, CadDraw cadDrawRoad, List<XSectionEx> xSectionList, ref XSectionEx selectedXSection)
		{
			// Acts only when a section is already selected, which OnPageLoad ensures for a
			// non-empty list. The current highlight is cleared, the new section is highlighted and
			// the pick sound plays.
			if (cadDrawRoad != null)
			{
				if (xSectionList != null)
				{
					if (selectedXSection != null)
					{
						if (0 <= index)
						{
							if (index < xSectionList.Count)
							{
								// 今選んでいるライン解除
								SetSelectedXSectionColor(cadDrawRoad, selectedXSection, 5, false);

								// m_SelectedXSectionの設定
								SetSelectedXSection(index, cadDrawRoad, xSectionList, ref selectedXSection);
								Sound_Pic();
								return true;
							}
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// ListView上でセンターリングする行のインデックスを求める
		/// </summary>
		/// <param name="measurePointList"></param>
		/// <param name="selectedXSection"></param>
		/// <param name="mode"></param>
		/// <returns></returns>
		static int GetSelectedIndex(List<FormControlMeasurePoint> measurePointList, XSectionEx selectedXSection, bool mode)
		{
			// Works out the list view row of a section from the measure points alone. Sorted by
			// cumulative distance, mode false keeps each distinct distance, and mode true keeps
			// only distances that occur at least twice in a row. For example, distances 10, 20,
			// 20, 30, 30, 30 give 10, 20, 30 or 20, 30, so a section at 30 maps to row 2 or row 1.
			if (measurePointList != null)
			{
				if (selectedXSection != null)
				{
					if (selectedXSection.XSection != null)
					{
						List<FormControlMeasurePoint> measurePointListSorted = SortCumulative(measurePointList);
						if (measurePointListSorted != null)
						{
							List<Distance> listTmp = new List<Distance>();
							Distance cumulative = Distance.DataEmpty;
							for (int i = 0; i < measurePointListSorted.Count; i++)
							{
								FormControlMeasurePoint item = measurePointListSorted[i];
								if (CompareCumulative(item.MeasureCumulative, cumulative, mode))
								{
									if (listTmp.FindIndex(input =>
													{
														return RoundCalc.Compare(input, item.MeasureCumulative) == 0;
													}) == -1)
									{
										listTmp.Add(item.MeasureCumulative);
									}
								}

								cumulative = item.MeasureCumulative;
							}

							int index = -1;
							if (listTmp != null)
							{
								index = listTmp.FindIndex(input =>
								{
									return RoundCalc.Compare(input, selectedXSection.XSection.CumulativDist) == 0;
								});
								listTmp.Clear();
							}

							measurePointListSorted.Clear();

							return index;
						}
					}
				}
			}

			return -1;
		}

		/// <summary>
		/// 計測点情報を累加順に並び替えて返す
		/// </summary>
		/// <param name="measurePointList"></param>
		/// <returns></returns>
		static List<FormControlMeasurePoint> SortCumulative(List<FormControlMeasurePoint> measurePointList)
		{
			// Sorts a copy so MeasurePointList keeps the order that the combo and deletion indices
			// depend on.
			if (measurePointList != null)
			{
				List<FormControlMeasurePoint> measurePointListSorted = new List<FormControlMeasurePoint>();
				measurePointListSorted.AddRange(measurePointList);
				measurePointListSorted.Sort(delegate (FormControlMeasurePoint a, FormControlMeasurePoint b) { return RoundCalc.Compare(a.MeasureCumulative, b.MeasureCumulative); });

				return measurePointListSorted;
			}

			return null;
		}

		/// <summary>
		/// 計測点の累加と比較対象点を比較する
		/// </summary>
		/// <param name="measureCumulative"></param>
		/// <param name="cumulative"></param>
		/// <param name="mode"></param>
		/// <returns></returns>
		static bool CompareCumulative(Distance measureCumulative, Distance cumulative, bool mode)
		{
			// mode false reports a change from the previous distance, which marks the start of a
			// new value. mode true reports a repeat, which marks a value seen at least twice.
			if (!mode)
			{
				return RoundCalc.Compare(measureCumulative, cumulative) != 0;
			}
			else
			{
				return RoundCalc.Compare(measureCumulative, cumulative) == 0;
			}
		}

		/// <summary>
		/// 横断図上のエンティティ選択イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void Event_XSectionCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
		{
			try
			{
				// The height modes hand the click to m_Data with both point combos. Two-point mode
				// handles it locally to pick or rebuild a pair.
				FormCtrlUserType type = GetFormCtrlUserType(comboBox_CtlTarget);
				switch (type)
				{
				case FormCtrlUserType.Height: //ユーザ座標
				case FormCtrlUserType.HeightCmp://知点
				default:
					m_Data.CadControlSelectEntityMain(e, m_CadDrawXSec, comboBox_SvyItems, comboBox_CmpPoint, null, null);
					break;
				case FormCtrlUserType.TwoPoints://２点間
					CadControlSelectEntityTwoPoint(sender, e);
					break;
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 横断図上のエンティティ選択イベント（２点間）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void CadControlSelectEntityTwoPoint(object sender, CadControl.SelectEntityEventArgs e)
		{
			// 測量コントロール用ペアデータの取得
			FormUserPairData pairData = GetPairData(m_ListPairData, comboBox_PairPoint.SelectedIndex);
			// Only icons count. Clicking A or B of the current pair, while no pair pick is in
			// progress, makes that point the measured one and stops. Any other listed point, or
			// any click during a pick, goes to PairSelectOntheMap. The loop stops at the first
			// icon that is handled.
			if (pairData != null)
			{
				foreach (CadEntity entity in e.EntityList)
				{
					if (entity.Type == CadEntity.EntityType.Icon)
					{
						CadIconEntity iconEntity = (CadIconEntity)entity;
						string targetPointCode = string.Empty;
						bool mode = FindTargetPointcode(iconEntity.DataHandle, pairData, m_Data.MeasurePointList, ref targetPointCode);
						if (m_PairDataSelectMode == false && mode == true)
						{
							Coordinate coord = new Coordinate();
							if (SelectModule(pairData, targetPointCode, m_Data.MeasurePointList, ref m_Data, ref m_PairItemIndex, ref coord))
							{
								DrawSelectIcon(coord);
								Sound_Pic();
							}
							break;
						}
						else
						{
							if (PairSelectOntheMap(targetPointCode, m_Data.MeasurePointList))
							{
								Sound_Pic();
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// ターゲットポイントを探します
		/// </summary>
		/// <param name="id"></param>
		/// <param name="pairData"></param>
		/// <param name="measurePointList"></param>
		/// <param name="targetPointCode"></param>
		/// <returns></returns>
		static bool FindTargetPointcode(int id, FormUserPairData pairData, List<FormControlMeasurePoint> measurePointList, ref string targetPointCode)
		{
			// Returns true with the code for A or B of the pair. Returns false with the code
			// filled for any other listed point, and false with the code left empty when no
			// measure point has that CoordID.
			if (pairData != null)
			{
				if (measurePointList != null)
				{
					if (pairData.FormControlMeasurePointA != null)
					{
						if (pairData.FormControlMeasurePointB != null)
						{
							// ペアA
							if (pairData.FormControlMeasurePointA.SurveyCoordinate.CoordID == id)
							{
								targetPointCode = pairData.FormControlMeasurePointA.TargetPointCode;
								return true;
							}
							else if (pairData.FormControlMeasurePointB.SurveyCoordinate.CoordID == id)
							{
								targetPointCode = pairData.FormControlMeasurePointB.TargetPointCode;
								return true;
							}
							else
							{
								FormControlMeasurePoint result = measurePointList.Find(input =>
								{
									return input.SurveyCoordinate.CoordID == id;
								});

								if (result != null)
								{
									targetPointCode = result.TargetPointCode;
									return false;
								}

							}
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// 対象ポイントリストと対の点データを調整する
		/// </summary>
		/// <param name="pairData"></param>
		/// <param name="pointName"></param>
		/// <param name="measurePointList"></param>
		/// <param name="data"></param>
		/// <param name="index">計測行のインデックス</param>
		/// <param name="coord"></param>
		/// <returns></returns>
		static bool SelectModule(FormUserPairData pairData, string pointName, List<FormControlMeasurePoint> measurePointList, ref RecordModuleData data, ref int index, ref Coordinate coord)
		{
			// Copies the pair with the named point first, so a click on B swaps the roles. A name
			// matching neither point leaves both empty, and SelectModuleMain then returns false.
			if (pairData != null)
			{
				if (!string.IsNullOrEmpty(pointName))
				{
					if (measurePointList != null)
					{
						if (pairData.FormControlMeasurePointA != null)
						{
							if (pairData.FormControlMeasurePointB != null)
							{
								FormUserPairData item = new FormUserPairData();
								if (pairData.FormControlMeasurePointA.TargetPointCode == pointName)
								{
									item.FormControlMeasurePointA = pairData.FormControlMeasurePointA;
									item.FormControlMeasurePointB = pairData.FormControlMeasurePointB;
								}
								else if (pairData.FormControlMeasurePointB.TargetPointCode == pointName)
								{
									item.FormControlMeasurePointA = pairData.FormControlMeasurePointB;
									item.FormControlMeasurePointB = pairData.FormControlMeasurePointA;
								}

								// 本体
								if (SelectModuleMain(measurePointList, item.FormControlMeasurePointA, item.FormControlMeasurePointB, ref data, ref index, ref coord))
								{
									return true;
								}
							}
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// ペアデータを更新する
		/// </summary>
		/// <param name="measurePointList"></param>
		/// <param name="formControlMeasurePointA"></param>
		/// <param name="formControlMeasurePointB"></param>
		/// <param name="data"></param>
		/// <param name="index"></param>
		/// <param name="coord"></param>
		/// <returns></returns>
		static bool SelectModuleMain(List<FormControlMeasurePoint> measurePointList, FormControlMeasurePoint formControlMeasurePointA, FormControlMeasurePoint formControlMeasurePointB, ref RecordModuleData data, ref int index, ref Coordinate coord)
		{
			// Finds A's position in the list by TargetPointID, then stores A and B in data, and
			// only then returns A's draw position. A point missing from the list changes nothing
			// in data.
			if (measurePointList != null)
			{
				if (formControlMeasurePointA != null)
				{
					if (formControlMeasurePointB != null)
					{
						// 計測点の表示用インデックスを求める
						if (FindSelectedIndex(measurePointList, formControlMeasurePointA, ref index))
						{
							if (SetInstance(formControlMeasurePointA, formControlMeasurePointB, ref data))
							{
								coord = FormControlMeasurePointToXSecDrawCoord(formControlMeasurePointA);
								return true;
							}
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// ペアデータを更新する
		/// </summary>
		/// <param name="formControlMeasurePointA"></param>
		/// <param name="formControlMeasurePointB"></param>
		/// <param name="data"></param>
		/// <returns></returns>
		static bool SetInstance(FormControlMeasurePoint formControlMeasurePointA, FormControlMeasurePoint formControlMeasurePointB, ref RecordModuleData data)
		{
			// B's coordinate becomes both the worker reference and the record reference. Returns
			// false, leaving data untouched, when B has no survey coordinate.
			if (data != null)
			{
				if (formControlMeasurePointA != null)
				{
					if (formControlMeasurePointB != null)
					{
						if (formControlMeasurePointB.SurveyCoordinate != null)
						{
							data.FormControlMeasurePoint = formControlMeasurePointA;
							data.CoordWorkerRef = formControlMeasurePointB.SurveyCoordinate;
							data.CoordRecRef = formControlMeasurePointB.SurveyCoordinate;

							return true;
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// データを描画用座標に変更する
		/// </summary>
		/// <param name="formControlMeasurePoint"></param>
		/// <returns></returns>
		static Coordinate FormControlMeasurePointToXSecDrawCoord(FormControlMeasurePoint formControlMeasurePoint)
		{
			// Builds the position from the point's height Z and its CLLength, in that argument
			// order, with the third component empty. Without a point or coordinate, all three
			// components are empty.
			if (formControlMeasurePoint != null)
			{
				if (formControlMeasurePoint.SurveyCoordinate != null)
				{
					return new Coordinate(formControlMeasurePoint.SurveyCoordinate.Coordinate.Z, formControlMeasurePoint.CLLength, Distance.DataEmpty);
				}
			}

			return new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
		}

		/// <summary>
		/// 測量点情報リスト内から該当ポイントのindexを求める
		/// </summary>
		/// <param name="measurePointList"></param>
		/// <param name="formControlMeasurePoint"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		static bool FindSelectedIndex(List<FormControlMeasurePoint> measurePointList, FormControlMeasurePoint formControlMeasurePoint, ref int index)
		{
			if (measurePointList != null)
			{
				if (formControlMeasurePoint != null)
				{
					// Matches by TargetPointID and writes the index even when it is -1, so callers
					// must check the result before using index.
					index = measurePointList.FindIndex(input =>
					{
						return input.TargetPointID == formControlMeasurePoint.TargetPointID;
					});

					return index >= 0;
				}
			}

			return false;
		}

		/// <summary>
		/// コンボの選択項目名称で処理分岐
		/// </summary>
		/// <param name="comboBox"></param>
		/// <returns></returns>
		static FormCtrlUserType GetFormCtrlUserType(ComboBoxString comboBox)
		{
			// Both heights get their own value and the three two-point measurements share
			// TwoPoints. An empty selection or an unknown text falls through to
			// (FormCtrlUserType)(-1).
			if (comboBox != null)
			{
				int index = comboBox.SelectedIndex;
				if (0 <= index && index < comboBox.Items.Count)
				{
					string result = (string)comboBox.Items[index];

					if (result == FormControl.RecordResource.List_UserpntHeight
						|| result == FormControl.RecordResource.List_ConfpntHeight)
					{
						if (result == FormControl.RecordResource.List_UserpntHeight)     // ユーザ座標
						{
							return FormCtrlUserType.Height;
						}
						else if (result == FormControl.RecordResource.List_ConfpntHeight)// 知点座標
						{
							return FormCtrlUserType.HeightCmp;
						}
					}
					else if (result == FormControl.RecordResource.List_Width
							 || result == FormControl.RecordResource.List_Slope
							 || result == FormControl.RecordResource.List_Depth)
					{
						if (result == FormControl.RecordResource.List_Width)//幅
						{
							return FormCtrlUserType.TwoPoints;
						}
						else if (result == FormControl.RecordResource.List_Slope)//法長
						{
							return FormCtrlUserType.TwoPoints;
						}
						else if (result == FormControl.RecordResource.List_Depth)//深さ
						{
							return FormCtrlUserType.TwoPoints;
						}
					}
				}
			}

			return (FormCtrlUserType)(-1);
		}

		/// <summary>
		/// Picks a pair in two clicks and returns true when the code names a listed point. The
		/// first click stores A, shows the measure point combo locked on it and disables the
		/// buttons. The second click stores B and looks up the pair in either order. If found, it
		/// restores the pair combo and selects that pair, which raises the pair handler, and
		/// re-enables the buttons.
		/// </summary>
		bool PairSelectOntheMap(string pointName, List<FormControlMeasurePoint> measurePointList)
		{
			// 図で選択した点をペアとして指定する
			if (!string.IsNullOrEmpty(pointName))
			{
				if (measurePointList != null)
				{
					// Clears the selection line and red marker on both clicks, before the new
					// marker for A is drawn or the pair handler redraws the pair.
					DeleteDrawItems();

					FormControlMeasurePoint item = measurePointList.Find(input =>
					{
						return input.TargetPointCode == pointName;
					});

					if (item != null)
					{
						if (m_PairDataSelectMode == false)
						{
							m_PairDataSelectMode = true;
							m_PairDataSelect.FormControlMeasurePointA = item;
							m_PairDataSelect.FormControlMeasurePointB = null;

							Coordinate coord = FormControlMeasurePointToXSecDrawCoord(item);

							DrawSelectIcon(coord);

							// Comboboxの表示を切換え
							comboBox_PairPoint.Visible = false;
							comboBox_SvyItems.Visible = true;

							// 計測点コンボボックスを選択された点に合わせる
							int index = FindIndexFromComboSvItems(item.SurveyCoordinate.PointName, comboBox_SvyItems);
							if (0 <= index)
							{
								if (index < comboBox_SvyItems.Items.Count)
								{
									comboBox_SvyItems.SelectedIndex = index;

									comboBox_SvyItems.ReadOnly = true;

									label_PairCode.Text = item.TargetPointCode;

									ControlEnabled = false;
								}
							}
						}
						else
						{
							m_PairDataSelectMode = false;
							m_PairDataSelect.FormControlMeasurePointB = item;

							// リストと比較し
							int index = FindIndexFromListPairData(m_PairDataSelect, m_ListPairData);
							if (0 <= index)
							{
								// コンボへ反映
								if (index < comboBox_PairPoint.Items.Count)
								{
									// Comboboxの表示をペア側に戻す
									comboBox_SvyItems.ReadOnly = false;
									comboBox_SvyItems.Visible = false;
									comboBox_PairPoint.Visible = true;

									comboBox_PairPoint.SelectedIndex = index;

									ControlEnabled = true;
								}
							}
						}

						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// ペアリストから順不同で一致するペアのインデックスを求める
		/// </summary>
		/// <param name="pairData"></param>
		/// <param name="listPairData"></param>
		/// <returns></returns>
		static int FindIndexFromListPairData(FormUserPairData pairData, List<FormUserPairData> listPairData)
		{
			if (pairData != null)
			{
				if (listPairData != null)
				{
					// Matches by TargetPointID regardless of order. Picking the later point first
					// still finds the pair stored as (earlier, later). Returns -1 when no pair
					// matches.
					return listPairData.FindIndex(input =>
					{
						if (input.FormControlMeasurePointA.TargetPointID == pairData.FormControlMeasurePointA.TargetPointID
							&& input.FormControlMeasurePointB.TargetPointID == pairData.FormControlMeasurePointB.TargetPointID)
						{
							return true;
						}
						else if (input.FormControlMeasurePointA.TargetPointID == pairData.FormControlMeasurePointB.TargetPointID
							&& input.FormControlMeasurePointB.TargetPointID == pairData.FormControlMeasurePointA.TargetPointID)
						{
							return true;
						}
						return false;
					});
				}
			}

			return -1;
		}

		/// <summary>
		/// 計測点コンボボックスから指定点名のインデックスを求める
		/// </summary>
		/// <param name="pointName"></param>
		/// <param name="comboBox"></param>
		/// <returns></returns>
		static int FindIndexFromComboSvItems(string pointName, ComboBoxString comboBox)
		{
			// Returns the first item whose text equals the name exactly, or -1 for an empty name,
			// a null combo or no match.
			if (comboBox != null && !string.IsNullOrEmpty(pointName))
			{
				for (int i = 0; i < comboBox.Items.Count; i++)
				{
					if ((string)comboBox.Items[i] == pointName)
					{
						return i;
					}
				}
			}

			return -1;
		}

		///<summary>
		/// フォームの表示開始
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				// m_Data is rebuilt first, because everything after it reads the new measure point
				// list. All cached lists, combos and the pair label are cleared before the
				// sections are rebuilt.
				base.OnPageLoad();

				// データの再構築
				m_Data.UpdateDataList();
				// リストクリア
				m_ListMsrPnt.Clear();
				m_XSectionList.Clear();
				// 知点コンボリストクリア
				comboBox_CmpPoint.Items.Clear();

				// ペア情報コンボリストクリア
				comboBox_PairPoint.Items.Clear();

				// 計測点リストクリア
				comboBox_SvyItems.Items.Clear();

				label_PairCode.Text = string.Empty;

				// リストの存在をチェック
				if (m_Data.MeasurePointList != null)
				{
					ControlEnabled = true;

					// A snapshot of the measure points that the map-click row lookup uses until
					// the next reload.
					m_ListMsrPnt.AddRange(m_Data.MeasurePointList);

					// 路線作成
					GetXSectionUser(m_Data.DataCenter, m_Data.MeasurePointList, ref m_XSectionList);

					// マップデータ、描画の出力設定
					InitCadDraw(m_Data.DataCenter, m_CadDrawRoad, m_CadDrawXSec, roadCadControl, xSectionCadControl);

					// 路線横断決定
					SetSelectedXSection(0, m_CadDrawRoad, m_XSectionList, ref m_SelectedXSection);

					if (m_SelectedXSection != null)
					{
						// 横断設定
						m_Data.XSection = m_SelectedXSection.XSection;
						m_Data.SetXSection_User();

						// Setting index 0 raises the handler only when the index changes. The
						// direct call guarantees the list and combos are rebuilt even when the
						// combo already showed index 0.
						comboBox_CtlTarget.SelectedIndex = 0;
						Event_ComboBoxCtlTarget_SelectedIndexChanged(this, EventArgs.Empty);
					}
				}
				else
				{
					// マップデータ、描画の出力設定
					InitCadDraw(m_Data.DataCenter, m_CadDrawRoad, m_CadDrawXSec, roadCadControl, xSectionCadControl);

					// View内空にしとく
					listView.Items.Clear();

					// UIの活性化、非活性化
					ControlEnabled = false;
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// Write-only switch for the Detail, Edit and Delete buttons, which go through the aliases
		/// set in SetButtonInstance.
		/// </summary>
		bool ControlEnabled
		{
			set
			{
				button_Detail.Enabled = value;
				button_Edit.Enabled = value;
				button_Delete.Enabled = value;
			}
		}

		/// <summary>
		/// 計測点の累加から横断データリストを作成する
		/// </summary>
		/// <param name="dc"></param>
		/// <param name="measurePointList"></param>
		/// <param name="xSectionList"></param>
		/// <returns></returns>
		static bool GetXSectionUser(DataCenter dc, List<FormControlMeasurePoint> measurePointList, ref List<XSectionEx> xSectionList)
		{
			// Each cumulative distance is rounded to the precision from RoadTools and kept once.
			// The distinct values are sorted ascending and one section is computed per value with
			// the data center's section type. For example, points rounding to 40.00, 20.00 and
			// 40.00 give two sections, at 20.00 and 40.00.
			if (dc != null)
			{
				if (measurePointList != null)
				{
					if (xSectionList == null)
					{
						xSectionList = new List<XSectionEx>();
					}

					xSectionList.Clear();

					List<Distance> temp = new List<Distance>();

					foreach (FormControlMeasurePoint item in measurePointList)
					{
						// Rounding before the equality check merges points that differ only below
						// the configured precision, so they fall on one section.
						Distance cumulative = Distance.Round(item.MeasureCumulative, DistanceUnit.Meter, RoadTools.GetCumulativeDistPrecision());
						int i = 0;
						for (; i < temp.Count; i++)
						{
							if (temp[i] == cumulative)
							{
								break;
							}
						}

						if (i == temp.Count)
						{
							temp.Add(cumulative);
						}
					}

					// The inner pass moves the smallest remaining distance into position i before
					// that section is built, so the sections come out in ascending order.
					for (int i = 0; i < temp.Count; i++)
					{
						for (int j = i + 1; j < temp.Count; j++)
						{
							if (temp[i] > temp[j])
							{
								Distance tmp = temp[i];
								temp[i] = temp[j];
								temp[j] = tmp;
							}
						}

						XSection xSec = new XSection();
						XSectionControlEx.CalcXSection(dc, temp[i], xSec, dc.XSectType);

						XSectionEx xSectionEx = new XSectionEx(xSec);
						xSectionList.Add(xSectionEx);
					}

					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// ビューの内容を初期化する
		/// </summary>
		/// <param name="dc"></param>
		/// <param name="cadDrawRoad"></param>
		/// <param name="cadDrawXSec"></param>
		/// <param name="roadCadControl"></param>
		/// <param name="xsecCadControl"></param>
		/// <returns></returns>
		static bool InitCadDraw(DataCenter dc, CadDraw cadDrawRoad, CadDraw cadDrawXSec, RoadCadControl roadCadControl, XSectionCadControl xsecCadControl)
		{
			// Returns false without touching anything when any argument is null. Otherwise it
			// resets both layers, clears the section view setup, redraws the centre line and
			// removes the station markers.
			if (dc != null)
			{
				if (cadDrawRoad != null)
				{
					if (cadDrawXSec != null)
					{
						if (roadCadControl != null)
						{
							if (xsecCadControl != null)
							{
								// 横断ビュー内レイヤー削除
								cadDrawXSec.DeleteLayer(layerNameXSec);
								// 再作成
								cadDrawXSec.CreateLayer(layerNameXSec, true);

								// 横断ビュー消去
								xsecCadControl.DeleteSetupData();

								// マップビュー
								cadDrawRoad.DeleteLayer(layerNameRoad);
								// 再作成
								cadDrawRoad.CreateLayer(layerNameRoad, true);

								// 距離程画面描画
								roadCadControl.DrawCenterLine(dc);
								// マーカー表示
								roadCadControl.UnDrawStation();

								return true;
							}
						}
					}
				}
			}

			return false;
		}
		#endregion

		#region メニューバー管理
		/// <summary>
		/// フォームがアクティブになったとき
		/// </summary>
		protected override void OnActivated()
		{
			try
			{
				// The base activation runs first, then the tab page setup.
				base.OnActivated();

				InitializeTabPage();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		///<summary>
		/// メニューの終了がクリックされたときの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			// The module closes only when m_Data.AskEndModule agrees. The menu page is kept open,
			// unlike Cancel.
			try
			{
				// 終了の判定
				if (m_Data.AskEndModule())
				{
					// 現在表示している画面以外の全画面クローズ
					CloseAll(true);	// メニュー画面を残す
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		///<summary>
		/// ボタンの登録動作
		/// </summary>
		void SetButtonInstance()
		{
			// The base form's third button becomes Edit, the second Delete and the OK button
			// Detail.
			button_Edit = button_Third;
			button_Delete = button_Second;
			button_Detail = ButtonOK;
		}
		#endregion メニューバー管理

		#region タブページ管理
		/// <summary>
		/// タブページ内にボタンを作る
		/// </summary>
		void CreateTabButton()
		{
		}


		/// <summary>
		/// タブページの初期化
		/// </summary>
		void InitializeTabPage()
		{
		}

		/// <summary>
		/// 「全て」が押されたとき
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void tabButton_List_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// 「横断図」が押されたとき
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void tabButton_Map_Click(object sender, EventArgs e)
		{

		}
		#endregion


		#endregion


		#region イベントハンドラ
		///<summary>
		/// OKボタンのクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			// The OK button behaves like Detail.
			Event_ButtonDetail_Click(sender, e);
		}
		///<summary>
		/// キャンセルボタンのクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}
		private void button_Edit_Click(object sender, EventArgs e)
		{
			Event_ButtonEdit_Click(sender, e);
		}
		private void button_Delete_Click(object sender, EventArgs e)
		{
			Event_ButtonDelete_Click(sender, e);
		}

		///<summary>
		/// 測量行コンボボックスの選択インデックス変更時処理
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント発生時の引数</param>
		private void comboBox_CtlTarget_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Designer event forwarders pass straight to the Event_ handlers above, which catch
			// and show their own exceptions.
			Event_ComboBoxCtlTarget_SelectedIndexChanged(sender, e);
		}
		///<summary>
		/// 計測点選択コンボボックスの選択インデックス変更時処理
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント発生時の引数</param>
		private void comboBox_SvyItems_SelectedIndexChanged(object sender, EventArgs e)
		{
			Event_ComboBoxSvyItems_SelectedIndexChanged(sender, e);
		}
		///<summary>
		/// 横断点選択コンボボックスの選択インデックス変更時処理
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント発生時の引数</param>
		private void comboBox_CmpPoint_SelectedIndexChanged(object sender, EventArgs e)
		{
			Event_ComboBoxCmpPoint_SelectedIndexChanged(sender, e);
		}
		///<summary>
		/// ペア点指定コンボボックスの選択インデックス変更時処理
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント発生時の引数</param>
		private void comboBox_PairPoint_SelectedIndexChanged(object sender, EventArgs e)
		{
			Event_ComboBoxPairPoint_SelectedIndexChanged(sender, e);
		}
		/// <summary>
		/// リストビューの選択行変更時の処理
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント発生時引数</param>
		private void listView_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The list view selection is handled by the same routine that the combo and map
			// handlers call directly.
			Event_ListView_SelectedIndexChanged(sender, e);
		}
		/// <summary>
		/// 地図部品のエンティティ選択イベント
		/// （ドラッグエリアから選択しても　クリックしてもイベント発生する）
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント発生時の引数</param>
		private void roadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
		{
			// Raised for both drag-area selection and single clicks on the road map.
			Event_RoadCadControl_SelectEntity(sender, e);
		}
		/// <summary>
		/// 横断部品のエンティティ選択イベント
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント発生時の引数</param>
		private void xSectionCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
		{
			Event_XSectionCadControl_SelectEntity(sender, e);
		}
		#endregion

		#region 変数
		// 計測コントロールデータ
		RecordModuleData m_Data;
		// 計測コントロールペア情報リスト
		List<FormUserPairData> m_ListPairData = new List<FormUserPairData>();
		// 選択された計測コントロールペア情報リストのインデックス
		int m_PairItemIndex = -1;
		// listviewから横断リストを検索するインデックスを記録するリスト
		List<int> m_ListXSecIndex = new List<int>();
		// 図上で選択中のペア情報
		FormUserPairData m_PairDataSelect = new FormUserPairData();
		// 図上でのペア選択中フラグ
		bool m_PairDataSelectMode;
		#endregion

		#region オブジェクト
		// 路線横断データ
		List<XSectionEx> m_XSectionList = new List<XSectionEx>();
		// 選択中の横断データ
		XSectionEx m_SelectedXSection;
		// 計測点データ
		List<FormControlMeasurePoint> m_ListMsrPnt = new List<FormControlMeasurePoint>();
		// 計測コントロール測量入力画面
		FormCtrlPointViewCalcForm m_ViewCalc;
		// 計測コントロール詳細修正入力画面
		FormCtrlEditForm m_EditForm;
		// マップの選択された黄色い●描画物
		CadIconEntity m_RoadMapSelectedIconEntity;
		#endregion オブジェクト

		#region 描画領域
		/// <summary>
		/// Wrappers over roadCadControl and xSectionCadControl, created only by the data
		/// constructor and used for all drawing on this page.
		/// </summary>
		CadDraw m_CadDrawRoad;
		CadDraw m_CadDrawXSec;
		#endregion
	}

	partial class FormCtrlUserSelectForm : BaseFormNextPrev
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container only on an explicit dispose, then lets the base form
			// release its own resources.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCtrlUserSelectForm));
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPage_XSection = new System.Windows.Forms.TabPage();
			this.cadButton_XSection = new ObveDex.Mobile.App.CadButtonControl();
			this.xSectionCadControl = new ObveDex.Mobile.App.XSectionCadControl();
			this.tabPage_All = new System.Windows.Forms.TabPage();
			this.cadButton_Road = new ObveDex.Mobile.App.CadButtonControl();
			this.roadCadControl = new ObveDex.Mobile.App.RoadCadControl();
			this.listView = new BaseListView(this.components);
			this.comboBox_CtlTarget = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_SvyItems = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_CmpPoint = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_PairPoint = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.label_CtlTarget = new System.Windows.Forms.Label();
			this.label_SvItems = new System.Windows.Forms.Label();
			this.label_PairCode = new System.Windows.Forms.Label();
			this.label_CmpPoint = new System.Windows.Forms.Label();
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPage_XSection.SuspendLayout();
			this.tabPage_All.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_First
			// 
			this.button_First.Click += new System.EventHandler(this.button_Delete_Click);
			// 
			// button_Second
			// 
			resources.ApplyResources(this.button_Second, "button_Second");
			this.button_Second.Click += new System.EventHandler(this.button_Delete_Click);
			// 
			// button_Third
			// 
			resources.ApplyResources(this.button_Third, "button_Third");
			this.button_Third.Click += new System.EventHandler(this.button_Edit_Click);
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.comboBox_PairPoint);
			this.panel_Top.Controls.Add(this.comboBox_CmpPoint);
			this.panel_Top.Controls.Add(this.comboBox_SvyItems);
			this.panel_Top.Controls.Add(this.comboBox_CtlTarget);
			this.panel_Top.Controls.Add(this.label_CmpPoint);
			this.panel_Top.Controls.Add(this.label_PairCode);
			this.panel_Top.Controls.Add(this.label_SvItems);
			this.panel_Top.Controls.Add(this.label_CtlTarget);
			this.panel_Top.Controls.Add(this.listView);
			resources.ApplyResources(this.panel_Top, "panel_Top");
			// 
			// panel_Bottom
			// 
			this.panel_Bottom.Controls.Add(this.tabControl);
			resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPage_XSection);
			this.tabControl.Controls.Add(this.tabPage_All);
			resources.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			// 
			// tabPage_XSection
			// 
			this.tabPage_XSection.Controls.Add(this.cadButton_XSection);
			this.tabPage_XSection.Controls.Add(this.xSectionCadControl);
			resources.ApplyResources(this.tabPage_XSection, "tabPage_XSection");
			this.tabPage_XSection.Name = "tabPage_XSection";
			// 
			// cadButton_XSection
			// 
			this.cadButton_XSection.ButtonType = ObveDex.Mobile.App.CadButtonControl.CadButtonType.WideCadButton;
			this.cadButton_XSection.CadControl = this.xSectionCadControl;
			this.cadButton_XSection.DisplayRateVisible = false;
			resources.ApplyResources(this.cadButton_XSection, "cadButton_XSection");
			this.cadButton_XSection.Name = "cadButton_XSection";
			this.cadButton_XSection.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Select;
			// 
			// xSectionCadControl
			// 
			this.xSectionCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.xSectionCadControl, "xSectionCadControl");
			this.xSectionCadControl.InfoLineSize = new System.Drawing.Size(118, 78);
			this.xSectionCadControl.LabelXSectionLocation = new System.Drawing.Point(100, 285);
			this.xSectionCadControl.Name = "xSectionCadControl";
			this.xSectionCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Select;
			this.xSectionCadControl.ShowScale = true;
			this.xSectionCadControl.SelectEntity += new ObveDex.Mobile.Cad.CadControl.SelectEntityHandler(this.xSectionCadControl_SelectEntity);
			// 
			// tabPage_All
			// 
			this.tabPage_All.Controls.Add(this.cadButton_Road);
			this.tabPage_All.Controls.Add(this.roadCadControl);
			resources.ApplyResources(this.tabPage_All, "tabPage_All");
			this.tabPage_All.Name = "tabPage_All";
			// 
			// cadButton_Road
			// 
			this.cadButton_Road.ButtonType = ObveDex.Mobile.App.CadButtonControl.CadButtonType.WideCadButton;
			this.cadButton_Road.CadControl = this.roadCadControl;
			this.cadButton_Road.DisplayRateVisible = false;
			resources.ApplyResources(this.cadButton_Road, "cadButton_Road");
			this.cadButton_Road.Name = "cadButton_Road";
			this.cadButton_Road.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Select;
			// 
			// roadCadControl
			// 
			this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.roadCadControl, "roadCadControl");
			this.roadCadControl.Name = "roadCadControl";
			this.roadCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Select;
			this.roadCadControl.ShowAzimuth = true;
			this.roadCadControl.ShowScale = true;
			this.roadCadControl.SelectEntity += new ObveDex.Mobile.Cad.CadControl.SelectEntityHandler(this.roadCadControl_SelectEntity);
			// 
			// listView
			// 
			this.listView.Activation = System.Windows.Forms.ItemActivation.OneClick;
			resources.ApplyResources(this.listView, "listView");
			this.listView.Name = "listView";
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
			// 
			// comboBox_CtlTarget
			// 
			this.comboBox_CtlTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_CtlTarget, "comboBox_CtlTarget");
			this.comboBox_CtlTarget.Name = "comboBox_CtlTarget";
			this.comboBox_CtlTarget.SelectedIndexChanged += new System.EventHandler(this.comboBox_CtlTarget_SelectedIndexChanged);
			// 
			// comboBox_SvyItems
			// 
			this.comboBox_SvyItems.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_SvyItems, "comboBox_SvyItems");
			this.comboBox_SvyItems.Name = "comboBox_SvyItems";
			this.comboBox_SvyItems.SelectedIndexChanged += new System.EventHandler(this.comboBox_SvyItems_SelectedIndexChanged);
			// 
			// comboBox_CmpPoint
			// 
			this.comboBox_CmpPoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_CmpPoint, "comboBox_CmpPoint");
			this.comboBox_CmpPoint.Name = "comboBox_CmpPoint";
			this.comboBox_CmpPoint.SelectedIndexChanged += new System.EventHandler(this.comboBox_CmpPoint_SelectedIndexChanged);
			// 
			// comboBox_PairPoint
			// 
			this.comboBox_PairPoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_PairPoint, "comboBox_PairPoint");
			this.comboBox_PairPoint.Name = "comboBox_PairPoint";
			this.comboBox_PairPoint.SelectedIndexChanged += new System.EventHandler(this.comboBox_PairPoint_SelectedIndexChanged);
			// 
			// label_CtlTarget
			// 
			resources.ApplyResources(this.label_CtlTarget, "label_CtlTarget");
			this.label_CtlTarget.Name = "label_CtlTarget";
			// 
			// label_SvItems
			// 
			resources.ApplyResources(this.label_SvItems, "label_SvItems");
			this.label_SvItems.Name = "label_SvItems";
			// 
			// label_PairCode
			// 
			resources.ApplyResources(this.label_PairCode, "label_PairCode");
			this.label_PairCode.Name = "label_PairCode";
			// 
			// label_CmpPoint
			// 
			resources.ApplyResources(this.label_CmpPoint, "label_CmpPoint");
			this.label_CmpPoint.Name = "label_CmpPoint";
			// 
			// FormCtrlUserSelectForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.OK;
			this.HelpContents = "msrdata_formctrl_usr";
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.MapTs;
			this.MenuItemEndVisible = true;
			this.Name = "FormCtrlUserSelectForm";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabPage_XSection.ResumeLayout(false);
			this.tabPage_All.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#region コントロール
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPage_XSection;
		private System.Windows.Forms.TabPage tabPage_All;
		private BaseListView listView;
		private RoadCadControl roadCadControl;
		private XSectionCadControl xSectionCadControl;
		#endregion コントロール

		#region ボタン
		private CadButtonControl cadButton_Road;
		private CadButtonControl cadButton_XSection;
		private System.Windows.Forms.Label label_CtlTarget;
		private System.Windows.Forms.Label label_SvItems;
		private System.Windows.Forms.Label label_PairCode;
		private System.Windows.Forms.Label label_CmpPoint;
		#endregion
		#region コンボボックス
		private ComboBoxString comboBox_CtlTarget;
		private ComboBoxString comboBox_SvyItems;
		private ComboBoxString comboBox_CmpPoint;
		private ComboBoxString comboBox_PairPoint;
		#endregion コンボボックス

		#region デザイナ
		/// <summary>
		/// Not created by the designer: SetButtonInstance points these at the base form's buttons.
		/// </summary>
		BaseButton button_Edit;
		BaseButton button_Delete;
		BaseButtonLap button_Detail;
		#endregion
	}
}
