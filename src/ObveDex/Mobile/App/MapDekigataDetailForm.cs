/*
 * Shows the measured points of the current cross-section held in a RecordModuleData, both as a
 * list giving each point's elevation difference from its matching composed point and as a
 * cross-section drawing with status icons, and sends the user on to the detail or confirmation
 * pages. OnPageLoad finds the section's index and reads the view settings; OnActivated then runs
 * SetupViewData only while DrawFlag is false, rebuilding the list, the drawing, the labels and the
 * button state in that order. List rows and m_ListCode are filled in step, so a row index also
 * selects the point code used to find the matching CAD point. Selecting in the list or the drawing
 * moves one shared selection icon, and the measurement-type combo, delete and previous/next
 * section actions all rerun SetupViewData.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 計測対象を表示するクラス
	/// </summary>
	public sealed class MapDekigataDetailForm : BaseFormNextPrev
	{
		/// <summary>
		/// Name of the CAD layer holding the status, selection and prism icons;
		/// DrawXsectionCadControl deletes and recreates it on each redraw, and the close methods
		/// delete it.
		/// </summary>
		private static string LayerName = "Inspect";

		// CADにアイコンを表示するためのクラス
		private CadDraw m_CadDraw;
		// 計測種別コンボボックス選択変更時のイベントのフラグ false:有効 true:無効
		private bool m_ComboBoxBlock;

		/// <summary>観測点リスト</summary>
		private List<string> m_ListCode = new List<string>();
		/// <summary>計算ボタン</summary>
		private BaseButton button_Calc;
		/// <summary>削除ボタン</summary>
		private BaseButton button_Delete;
		/// <summary>詳細ボタン</summary>
		private BaseButton button_Detail;
		private System.ComponentModel.IContainer components;

		private XSectionCadControl xSectionCadControl;
		/// <summary>
		/// Shared state for this page and the pages reached from it: the current section and its
		/// index in XSectionList, the measured point list, the selected row, the worker type and
		/// DrawFlag.
		/// </summary>
		private RecordModuleData m_Data;
		/// <summary>
		/// Rows are built by AddList in MeasurePointList order, so a row index is also an index
		/// into MeasurePointList and m_ListCode.
		/// </summary>
		private BaseListView listView;
		private Label label_UnMeasured;
		private Label label_UnMeasureTitle;
		private Label label_xSectionTitle;
		private Label label_XSectionNameInput;
		private Label label_UnMeasuredInput;
		private Label label_MsrSectionType;
		// コントロールボタン
		private CadButtonControl cadButtonControl;
		/// <summary>
		/// The change handler casts SelectedIndex straight to MeasureSectionType, so the four items
		/// added in SetComboBoxItems must stay in that enum's numeric order.
		/// </summary>
		private ComboBoxString comboBox_MsrType;
		private MenuItem menuItemPrevXSection;
		private MenuItem menuItemNextXSection;
		// 選択図形を示すアイコン
		private ObveDex.Mobile.Cad.CadIconEntity m_SelectedIcon;
		// プリズムを示すアイコン
		private ObveDex.Mobile.Cad.CadIconEntity m_PrismIcon;
		// 前断面ボタン
		private BaseButton button_Prev;
		// 次断面ボタン
		private BaseButton button_Next;

		/// <summary>MapDekigataDetailForm クラスの新しいインスタンスを生成します</summary>
		/// <param name="data">出来形管理の計測データ。</param>
		public MapDekigataDetailForm(RecordModuleData data)
		{
			try
			{
				// The wait cursor is restored in the finally block even if any setup step throws.
				Cursor.Current = Cursors.WaitCursor;

				// Order matters: the controls must exist before SetButtonInstance maps the base
				// buttons, CadDraw needs xSectionCadControl, and SetComboBoxItems reads
				// m_Data.WorkerType, so m_Data must be assigned first.
				this.InitializeComponent();

				this.SetButtonInstance();

				m_Data = data;
				m_CadDraw = new CadDraw(this.xSectionCadControl);

				this.CreateTabButton();

				this.InitListView();

				SetComboBoxItems();
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
		
		/// <summary>
		/// Column order must match the three values AddList passes to listView.AddList: point name,
		/// point code, elevation difference.
		/// </summary>
		private void InitListView()
		{
			listView.AddColumns(Resources.DekigataMeasurePointName, 90);
			listView.AddColumns(Resources.DekigataCode, 50, HorizontalAlignment.Center);
			listView.AddColumns(Resources.DekigataDeletaElevation, listView.ColumnsWidthMax);
		}

		// 計測種別のコンボボックスの初期化
		private void SetComboBoxItems()
		{
			comboBox_MsrType.Items.Clear();
			if (this.m_Data.WorkerType == FormControlMeasurePoint.MeasureSectionType.ExtraFormControl)
			{
				//外部計測の場合は、コンボボックスを固定する。
				comboBox_MsrType.Items.Add(Resources.FormCtrl_ExtraFormControl);
				comboBox_MsrType.ReadOnly = true;
			}
			else
			{
				comboBox_MsrType.Items.Add(Resources.FormCtrl_Controled);
				comboBox_MsrType.Items.Add(Resources.FormCtrl_QualityInspection);
				comboBox_MsrType.Items.Add(Resources.FormCtrl_BySupervisor);
				comboBox_MsrType.Items.Add(Resources.FormCtrl_ByInspector);
				comboBox_MsrType.ReadOnly = false;
			}

			// Raise the block flag around the programmatic selection so the change handler does
			// not run: it would write the index into WorkerType and redraw before the page has
			// loaded its data.
			this.m_ComboBoxBlock = true;
			// For the four selectable types the enum value is used as the item index directly; for
			// ExtraFormControl the combo holds one item, so a value outside 0..Count-1 falls back
			// to index 0.
			int msrIndex = (int)this.m_Data.WorkerType;
			comboBox_MsrType.SelectedIndex = (0 <= msrIndex && msrIndex < comboBox_MsrType.Items.Count) ? msrIndex : 0;
			// Lowered again so that later changes made by the user do reach the handler.
			this.m_ComboBoxBlock = false;
		}

		#region メニューイベントハンドラ

		// メインフォームのキャンセルボタンをクリックした場合
		private void Event_ButtonCancel_Click(Object sender, EventArgs e)
		{
			try
			{
				// Clearing DrawFlag makes the next OnActivated on this data rebuild the view.
				m_Data.DrawFlag = false;
				this.Close();
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}
		// 詳細ボタンをクリックした場合
		private void Event_ButtonDetail_Click(Object sender, EventArgs e)
		{
			try
			{
				// With nothing selected the first row is used; the index is -1 only when the list
				// is empty.
				m_Data.CurrentListIndex = GetSelectedIndex();

				MoveToThePage(m_Data.GetPageInstance(FormCtrlEditPage.View));
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}
		// 一覧から測点を選択
		private int GetSelectedIndex()
		{
			// 選択しているインデックスを取得
			int selectIndex = this.listView.GetSelectedIndex();

			// 一つもデータが選択されていない場合は一番先頭を、選択する
			if (selectIndex == -1 && this.listView.Items.Count >= 1)
			{
				selectIndex = 0;
			}

			return selectIndex;
		}
		// 計算ボタンをクリックした場合
		private void Event_ButtonCalc_Click(Object sender, EventArgs e)
		{
			try
			{
				// Stores the chosen point in m_Data before either page is opened, so the next page
				// sees it.
				this.SetInstance();

				// マップから次ページに進んだ場合
				if (m_Data.TypeXSection == RecordModuleData.FormCtrlXSectionType.User)
				{
					// User sections go to the ConfUser page; other section types go to Conf in
					// edit mode.
					MoveToThePage(m_Data.GetPageInstance(FormCtrlEditPage.ConfUser));
				}
				else
				{
					FormCtrlConfForm confPage = (FormCtrlConfForm)m_Data.GetPageInstance(FormCtrlEditPage.Conf);
					m_Data.RecordWay = RecordModuleData.Record_Way.Edit;
					m_Data.DrawFlag = false;	// 図面のレイヤの再作成のために

					MoveToThePage(confPage);
				}
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}
		// 計測点の情報を格納する
		private void SetInstance()
		{
			// The range check guards against -1 from an empty list; the point code and index are
			// passed together so m_Data holds both.
			m_Data.CurrentListIndex = GetSelectedIndex();
			if (0 <= m_Data.CurrentListIndex &&
				m_Data.CurrentListIndex < m_Data.MeasurePointList.Count)
			{
				m_Data.SetInstance(
					m_Data.MeasurePointList[m_Data.CurrentListIndex].TargetPointCode,
					m_Data.CurrentListIndex);
			}
		}
		// 削除ボタンをクリックした場合
		private void Event_ButtonDelete_Click(Object sender, EventArgs e)
		{
			try
			{
				// Unlike Detail and Calc, delete uses the raw selection with no fallback to row 0,
				// so nothing is deleted when no row is selected.
				int index = this.listView.GetSelectedIndex();
				if (0 <= index && index < m_Data.MeasurePointList.Count)
				{
					// 今の断面の今の点を削除
					if (m_Data.DeleteMsrPoint(index, true))
					{
						// Rebuilding the view reloads the point list and clamps CurrentListIndex
						// into the shortened list.
						this.SetupViewData();

						// 現在の断面の計測状態を設定
						if (m_Data.MeasurePointList.Count > 0)
						{
							// The section's measured state is refreshed only while points remain.
							m_Data.SetSelectedXSectionMeasured();
						}
					}
				}
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}

		// 前断面移動
		private void Event_MenuItemPrevXSection_Click(Object sender, EventArgs e)
		{
			try
			{
				// メニューの有効無効でチェック行わないため、ここでチェックを行う
				if (m_Data.XsectionIndex != 0)
				{
					// Move the index first, because GetXSection loads the section that
					// XsectionIndex points at from the database.
					m_Data.XsectionIndex -= 1;
					this.GetXSection();
					this.SetupViewData();
				}
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}
		// 次断面移動
		private void Event_MenuItemNextXSection_Click(Object sender, EventArgs e)
		{
			try
			{
				// メニューの有効無効でチェック行わないため、ここでチェックを行う
				if (m_Data.XsectionIndex + 1 != m_Data.XSectionList.Count)
				{
					// Example: with 5 sections and index 4, 4+1 equals Count, so the handler does
					// nothing at the last section.
					m_Data.XsectionIndex += 1;
					this.GetXSection();
					this.SetupViewData();
				}
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}
		#endregion

		#region マップWindow

		// CADコントロールで図形を選択した場合
		private void Event_XSectionCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
		{
			// Takes the first point entity whose name is a code in the list: plays the pick sound,
			// moves the selection icon there and scrolls the list to that row; if none match, the
			// fail sound plays.
			try
			{
                // コード番号の場所を記録
                foreach (CadEntity ent in e.EntityList)
                {
                    if (ent.Type == CadEntity.EntityType.Point)
                    {
                        CadPointEntity pt = (CadPointEntity)ent;
						int index = this.FindIndex(pt.Name);
						if (0 <= index)
						{
							this.Sound_Pic();
							this.DrawSelectIcon(pt.Location);
							this.listView.ScrollToSelectedItems(index);
							return;
						}
                    }
                }

				this.Sound_Fail();
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}

		// 指定したコードが現れるインデックスを取得する。最初に現れるのは配列の0番目がスタート
        private int FindIndex(string input)
        {
			// Linear search that returns the first match, so with codes A, B, A an input of A
			// gives 0; -1 means not found.
			int index = 0;
            foreach (string i in m_ListCode)
            {
				if (i == input)
				{
					return index;
				}
				index++;
            }
			return -1;
        }

		// 選択したアイコンを表示する
		private void DrawSelectIcon(Coordinate coord)
		{
			// A single selection icon is reused: drawn on first use and afterwards moved with
			// EditEntity; DrawXsectionCadControl resets the field to null after recreating the
			// layer, so the next call draws a fresh one.
			if (m_SelectedIcon == null)
			{
				m_SelectedIcon = m_CadDraw.DrawIcon(IconType.SelectedPoint, coord);
			}
			else
			{
				m_SelectedIcon.Location = coord;
				m_CadDraw.EditEntity(m_SelectedIcon);
			}
		}

		// 選択した際のサウンド
		private void Sound_Pic()
		{
			// サウンドインスタンスを生成(キュッの音)
			Sound sound = new Sound(Sound.CommonSound.Pic);
			sound.Play();	// サウンドを再生
		}


		// 選択しなかった際のサウンド
		private void Sound_Fail()
		{
			// サウンドインスタンスを生成(ブーの音)
			Sound sound = new Sound(Sound.CommonSound.Fail);
			sound.Play();	// サウンドを再生
		}

		// 計測種別が変更された場合のイベントハンドラ
		private void Event_ComboBoxMsrtype_SelectedIndexChanged(Object sender, EventArgs e)
		{
			try
			{
				// Set only while SetComboBoxItems makes its own selection.
				if (!m_ComboBoxBlock)
				{
					// For external measurement the combo's single item sits at index 0, so
					// WorkerType is not overwritten by that index.
					if (this.m_Data.WorkerType != FormControlMeasurePoint.MeasureSectionType.ExtraFormControl)
					{
						m_Data.WorkerType = (FormControlMeasurePoint.MeasureSectionType)comboBox_MsrType.SelectedIndex;
					}
					this.SetupViewData();
				}
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}

		private void Event_ListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// A new list selection moves the selection icon, and for User sections the prism
				// icon too.
				DrawSelectIcon_FromListIndex();
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}
		#endregion

		#region ページ

		/// <summary>
		/// このページが呼ばれた時の処理を行います。
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				// XsectionIndex is recomputed from the current section so that the previous/next
				// actions start from it.
				base.OnPageLoad();
				//断面を探す。当たり前に存在するはずのため、とくにチェックは行わない。
				this.m_Data.XsectionIndex = XSectionControl.GetXSectionIndex(this.m_Data.XSectionList, this.m_Data.XSection);

				//表示設定を読み込む
				m_Data.ViewData.Read();

				// 計測済みの地点の番号を格納(既に格納されている場合は解放してから格納)
				m_Data.SetSelectedXSectionMeasured();
				// User sections open the drawing in pan mode; other section types use select mode,
				// in which tapped points come to the SelectEntity handler.
				this.xSectionCadControl.InfoVisible = false;
				if (m_Data.TypeXSection == RecordModuleData.FormCtrlXSectionType.User)
				{
					this.xSectionCadControl.OperationMode = CadControl.OpeMode.Pan;
				}
				else
				{
					this.xSectionCadControl.OperationMode = CadControl.OpeMode.Select;
				}

				this.SetHelpContents();
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}
		//設置断面に応じて、ヘルプ先を飛ばす。
		private void SetHelpContents()
		{
			// A section type matching none of the cases sets HelpContents to an empty string.
			string helpLink = string.Empty;
			switch (this.m_Data.TypeXSection)
			{
				case RecordModuleData.FormCtrlXSectionType.Control:
					helpLink = "msrdata_formctrl.ctrl_dit";
					break;
				case RecordModuleData.FormCtrlXSectionType.Inspect:
					helpLink = "msrdata_formctrl.ctrl_dit";
					break;
				case RecordModuleData.FormCtrlXSectionType.User:
					helpLink = "msrdata_formctrl.ctrl_dit";
					break;
			}
			this.HelpContents = helpLink;
		}

		/// <summary>
		/// ページがアクティブになるときの処理を行います。
		/// </summary>
		protected override void OnActivated()
		{
			try
			{
				base.OnActivated();

				this.InitializeTabPage();

				// The view is rebuilt only on the first activation after DrawFlag has been
				// cleared, as cancel and calc do; other activations keep the current list and
				// drawing.
				if (!m_Data.DrawFlag)
				{
					m_Data.DrawFlag = true;
					// Viewの設定
					this.SetupViewData();
				}
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}
		#endregion

		// Viewに関する内容を設定
		private void SetupViewData()
		{
			// 観測データを取得し、ListViewにセット。
			this.SetItemToListView();
			// A null section shows an empty name.
			label_XSectionNameInput.Text = (m_Data.XSection == null) ? "" : m_Data.XSection.Name;
			// Must come after SetItemToListView, because the selection icon is drawn from the list
			// selection and m_ListCode; the button state below also reads the row count.
			this.DrawXsectionCadControl();	// 断面図を描くだけ。
			// 画面表示関連の設定
			this.UpdateLabelView();
			this.UpdateButtonEnable();
			this.UpdateMenuEnable();
		}
		/// <summary>Dataクラスから引数の有効なビューデータを取得し、ListViewにセットする</summary>
		private void SetItemToListView()
		{
			// Refreshes MeasurePointList for the current section before the rows are rebuilt from
			// it.
			if (m_Data.TypeXSection == RecordModuleData.FormCtrlXSectionType.User)
			{
				m_Data.SetXSection_User();	//ビジター断面が無い場合は生成
			}
			else
			{
				//ビジター断面以外は理由点を取得。
				m_Data.UpdateDataList();
			}
			// The list and m_ListCode are cleared together so their indexes stay aligned.
			this.listView.Items.Clear();
			m_ListCode.Clear();
			if (m_Data.MeasurePointList != null)
			{
				this.AddList();
				// Example: 3 rows with CurrentListIndex 5 gives 2; an empty list gives -1, which
				// the next check turns into 0.
				if (m_Data.CurrentListIndex >= this.listView.Items.Count)
				{
					// 選択行が最下段より下にあったら、最下段を選択したことにする
					m_Data.CurrentListIndex = this.listView.Items.Count - 1;
				}

				if (m_Data.CurrentListIndex == -1)
				{
					// 測点未選択で生まれたデータの場合0番に選択が設定されているが、他から来た場合、
					// 未選択の場合あるので、追加時に設定し直し。
					m_Data.CurrentListIndex = 0;
				}

				// Scrolls to and shows the stored selection after the rebuild.
				this.listView.ScrollToSelectedItems(m_Data.CurrentListIndex);
			}
			else
			{
				// 測点のデータを削除していた場合(CurrentListIndexが選択になる)のための処理
				m_Data.CurrentListIndex = -1;
			}
		}

		// ListViewに値を追加していく
		private void AddList()
		{
			// For each measured point, the composed point with the same code in the current
			// section is looked up; the delta is the measured Z minus that point's height, e.g. Z
			// 12.345 and height 12.300 give 0.045 before RoundCalc rounding. A point with no code,
			// no section or no match shows the rounded empty value.
			for (int i = 0; i < m_Data.MeasurePointList.Count; i++)
			{
				Distance delta = Distance.DataEmpty;
				ComposedPoint cp = null;
				if (m_Data.MeasurePointList[i].TargetPointCode != null
					&& m_Data.XSection != null)
				{
					//対応する設置点情報を取得する
					cp = m_Data.XSection.ComposedPoints.Find(
						delegate(ComposedPoint cpt)
						{
							// The delegate captures the loop variable i, which is safe here
							// because Find runs at once within the same iteration.
							return cpt.Code == m_Data.MeasurePointList[i].TargetPointCode;
						});
				}

				if (cp != null)
				{
					//実測値標高 - 対応点の標高
					delta = RoundCalc.Subtract(m_Data.MeasurePointList[i].SurveyCoordinate.Coordinate.Z, cp.Height);
				}
				else
				{	//見つからない場合は空データを表示させる
					delta = RoundCalc.Round(Distance.DataEmpty);
				}
				this.listView.AddList(m_Data.MeasurePointList[i].SurveyCoordinate.PointName, m_Data.MeasurePointList[i].TargetPointCode, AppResources.ToString(delta, true));
				// Appended at the same position as the row just added, keeping m_ListCode aligned
				// with the list.
				m_ListCode.Add(m_Data.MeasurePointList[i].TargetPointCode);
			}
		}

		/// <summary>
		/// A loaded and selected section is drawn with a 30 margin and zoomed to its extent; a
		/// loaded but unselected one has its drawing cleared. In both cases the icon fields are
		/// reset, because deleting the layer removes their entities, before status and selection
		/// icons are drawn again. A null section only clears the drawing and the name label.
		/// </summary>
		private void DrawXsectionCadControl()
		{
			if (m_Data.XSection != null)
			{
				if (m_Data.IsXSectionSelected)
				{
					xSectionCadControl.SetExtentMargin(30);
					// 断面のCADコントロールを生成
					xSectionCadControl.SetupData(m_Data.XSection);
					xSectionCadControl.ZoomExtent();
				}
				else
				{
					// 該当する断面図がないので、Nullの場合消去動作を行う
					xSectionCadControl.DeleteSetupData();
					xSectionCadControl.DeleteEntityAll(); //描画化も消去
					label_XSectionNameInput.Text = string.Empty;
				}
				this.m_SelectedIcon = null;
				this.m_PrismIcon = null;
				m_CadDraw.DeleteLayer(LayerName);
				m_CadDraw.CreateLayer(LayerName);
				this.DrawIcon();
				this.DrawSelectIcon_FromListIndex();	//一度でも一覧からの選択が発動したら常に表示
			}
			else
			{
				xSectionCadControl.DeleteSetupData();
				xSectionCadControl.DeleteEntityAll(); //描画化も消去
				label_XSectionNameInput.Text = string.Empty;
			}
		}

		private void DrawIcon()
		{
			//設置点ごとにアイコンを描画する
			if (m_Data.XSection.ComposedPoints != null)
			{
				foreach (ComposedPoint cp in m_Data.XSection.ComposedPoints)
				{
					// Each composed point gets one icon, chosen by whether it counts as measured
					// and by the current worker type.
					if (CheckSvCompleted(cp))
					{
						DrawIcon_SvCompreted(cp);
					}
					else
					{
						DrawIcon_SvNotCompleted(cp);
					}
				}
			}
		}

		/// <summary>
		/// For external measurement only the point matching the selected row's code counts as
		/// measured; for the other types, any measured point with the same code counts.
		/// </summary>
		private bool CheckSvCompleted(ComposedPoint cp)
		{
			bool svCompleted = false;

			if (m_Data.WorkerType == FormControlMeasurePoint.MeasureSectionType.ExtraFormControl)
			{
				//外部計測の場合は選択されているものに限定
				int selectIndex = this.listView.GetSelectedIndex();
				if (0 <= selectIndex && selectIndex < m_Data.MeasurePointList.Count)
				{
					if (cp.Code == this.m_Data.MeasurePointList[selectIndex].TargetPointCode)
					{
						svCompleted = true;
					}
				}
			}
			else
			{
				//それ以外は計測地点リストにあるか否かで見る
				if (m_Data.MeasurePointList.Find(
							delegate(FormControlMeasurePoint mpt)
							{
								return mpt.TargetPointCode == cp.Code;
							}) != null)
				{
					svCompleted = true;
				}
			}
			return svCompleted;
		}

		/// <summary>計測済みの設置点に対して今の状態に応じて正しいアイコンを設置点にあわせて描画する</summary>
		private void DrawIcon_SvCompreted(ComposedPoint cp)
		{
			// The three non-external groups all draw the Measured icon; ExtraFormControl and any
			// other value draw nothing.
			switch (m_Data.WorkerType)
			{
				case FormControlMeasurePoint.MeasureSectionType.Controled:
					this.DrawIcon(IconType.Measured, cp);
					break;
				case FormControlMeasurePoint.MeasureSectionType.QualityInspection:
					this.DrawIcon(IconType.Measured, cp);
					break;
				case FormControlMeasurePoint.MeasureSectionType.BySupervisor:
				case FormControlMeasurePoint.MeasureSectionType.ByInspector:
					this.DrawIcon(IconType.Measured, cp);
					break;
				case FormControlMeasurePoint.MeasureSectionType.ExtraFormControl:
				default:
					//何もしない
					break;
			}
		}

		/// <summary>未計測の設置点（厳密にはuntarget計測済み）に対して今の状態に応じて正しいアイコンを設置点にあわせて描画する</summary>
		private void DrawIcon_SvNotCompleted(ComposedPoint cp)
		{
			// Controled marks control points as InspectionControl; QualityInspection marks control
			// points as InspectionMeasured if already measured, otherwise InspectionControl;
			// BySupervisor and ByInspector mark only already measured points; external measurement
			// draws nothing.
			switch (m_Data.WorkerType)
			{
				case FormControlMeasurePoint.MeasureSectionType.Controled:
					// 出来形管理点のみ
					if (cp.Control == true)
					{
						DrawIcon(IconType.InspectionControl, cp);
					}
					break;
				case FormControlMeasurePoint.MeasureSectionType.QualityInspection:
					// 品質管理点のみ
					if (cp.Control == true)
					{
						IconType type = cp.MeasuredFormCtrl ? IconType.InspectionMeasured : IconType.InspectionControl;
						DrawIcon(type, cp);
					}
					break;
				case FormControlMeasurePoint.MeasureSectionType.BySupervisor:
				case FormControlMeasurePoint.MeasureSectionType.ByInspector:
					if (cp.MeasuredFormCtrl)
					{
						DrawIcon(IconType.InspectionMeasured, cp);
					}
					break;
				case FormControlMeasurePoint.MeasureSectionType.ExtraFormControl:
				default:
					//計測済みになっていない場合は何もしない
					break;
			}
		}

		/// <summary>入力した設置点に対応した計測済みアイコンを描画する</summary>
		private void DrawIcon(IconType type, ComposedPoint cp)
		{
			// For River and PaviorRiver jobs the centerline distance is negated before drawing;
			// the icon coordinate is built from the point's Z and that distance.
			Distance clLen = IsStructureTypeRiver ? -cp.CLLength : cp.CLLength;		//求まった中心線距離

			Coordinate coord = new Coordinate(cp.Coordinate.Z, clLen);					//2次元座標
			m_CadDraw.DrawIcon(type, coord);
		}

		/// <summary>工種区分が河川工事かを取得</summary>
		private bool IsStructureTypeRiver
		{
			get
			{
				if (m_Data.DataCenter.JobInfo.StructureType == StructureType.River  ||
					m_Data.DataCenter.JobInfo.StructureType == StructureType.PaviorRiver  )
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>リスト選択インデックスからイベントハンドラで選択状態を書き換える</summary>
		private void DrawSelectIcon_FromListIndex()
		{
			// For User sections the prism icon is drawn at the selected measured point, then the
			// section layer is searched for the point named by the selected row's code; with no
			// selection or no match the selection icon stays where it is.
			int index = this.listView.GetSelectedIndex();
			if (m_Data.TypeXSection == RecordModuleData.FormCtrlXSectionType.User)
			{
				//ビジター断面ならプリズムを書く
				this.DrawIcon_Prism(index);
			}

			//コード番号の場所を記録
			foreach (CadEntity ent in this.xSectionCadControl.GetEntityList())
			{
				if (ent.Layer == this.xSectionCadControl.LayerName_XSection &&
					ent.Type == CadEntity.EntityType.Point && //点 or 丸とかだけど、たいてい点。
					0 <= index && index < this.m_ListCode.Count)
				{
					CadPointEntity pt = (CadPointEntity)ent;
					if (pt.Name == this.m_ListCode[index])
					{
						this.DrawSelectIcon(pt.Location);
						return;
					}
				}
			}
		}

		/// <summary>プリズムの位置を計測点座標系を元に表示する</summary>
		private void DrawIcon_Prism(int index)
		{
			if (0 <= index && index < m_Data.MeasurePointList.Count)
			{
				// A temporary ComposedPoint carries the measured coordinate and CLLength; the icon
				// reuses one prism entity in the same way as the selection icon.
				ComposedPoint cp = new ComposedPoint();
				cp.Coordinate = this.m_Data.MeasurePointList[index].SurveyCoordinate.Coordinate;
				cp.CLLength = this.m_Data.MeasurePointList[index].CLLength;

				Coordinate coord = new Coordinate(cp.Coordinate.Z, cp.CLLength);			//2次元座標
				if (m_PrismIcon == null)
				{
					m_PrismIcon = m_CadDraw.DrawIcon(IconType.Targetpo, coord);
				}
				else
				{
					m_PrismIcon.Location = coord;
					m_CadDraw.EditEntity(m_PrismIcon);
				}
			}
		}

		/// <summary>
		/// 画面上に表示するラベルを更新する。
		/// 前断面に関するラベルはこのメソッドの範囲外
		/// </summary>
		private void UpdateLabelView()
		{
			//出来形管理の場合のみ未観測表示を行う
			if (m_Data.WorkerType == FormControlMeasurePoint.MeasureSectionType.Controled)
			{
				// The unmeasured labels are shown only for the Controled type and hidden for all
				// others.
				this.label_UnMeasuredInput.Visible = true;
				this.label_UnMeasureTitle.Visible = true;

				// 未観測表示部
				bool hasControlPoint = false;
				// The null check in the loop condition means a missing section counts as having no
				// control points.
				for (int i = 0; m_Data.XSection != null && i < m_Data.XSection.ComposedPoints.Count; i++)
				{
					if (m_Data.XSection.ComposedPoints[i].Control)
					{
						hasControlPoint = true;
						break;
					}
				}

				// A section with no control points shows the not-exist text without checking its
				// measurements.
				if (!hasControlPoint)
				{	//対象とする設置点の存在しない断面の場合
					this.label_UnMeasuredInput.Text = Resources.DekigataUnMeasuredNotExist;
				}
				else
				{
					// 未計測表示のCADラベルを更新
					if (XSectionControl.CheckExistUnMeasuredPoint(m_Data.XSection))
					{
						this.label_UnMeasuredInput.Text = Resources.DekigataUnMeasuredExist;
					}
					else
					{
						this.label_UnMeasuredInput.Text = Resources.DekigataUnMeasuredNotExist;
					}
				}
			}
			else
			{
				this.label_UnMeasuredInput.Visible = false;
				this.label_UnMeasureTitle.Visible = false;
			}
		}

		/// <summary>画面上に表示するボタンの有効、無効を設定する</summary>
		private void UpdateButtonEnable()
		{
			// Calc, Delete and Detail are enabled only when the list has at least one row.
			bool isEnableDelete = this.listView.Items.Count != 0;
			this.ButtonEnabled = isEnableDelete;
		}

		/// <summary>計算・削除・詳細ボタンの有効（true）、無効（false）</summary>
		private bool ButtonEnabled
		{
			set
			{
				this.button_Calc.Enabled = value;
				this.button_Delete.Enabled = value;
				this.button_Detail.Enabled = value;
			}
		}

		// ページナビゲーションの有効無効
		private void UpdateMenuEnable()
		{
			// 外部計測地点の場合はメニューを無効
			if (m_Data.WorkerType == FormControlMeasurePoint.MeasureSectionType.ExtraFormControl)
			{
				// External measurement hides both section buttons; otherwise they are enabled by
				// the index bounds, while the menu items are left alone and their handlers check
				// the bounds themselves.
				this.button_Prev.Visible = false;
				this.button_Next.Visible = false;
			}
			else
			{
				this.button_Prev.Enabled = m_Data.XsectionIndex != 0;
				this.button_Next.Enabled = m_Data.XsectionIndex + 1 != m_Data.XSectionList.Count;
			}
		}

		//終了メニュー
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				// The whole module closes only if AskEndModule returns true.
				if (this.m_Data.AskEndModule())
				{
					// 他画面と違い、戻る先が無いので全体を閉じる
					CloseAll(true);
				}
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}

		/// <summary>close时的动作</summary>
		public new void Close()
		{
			// Declared with new, these close methods run only when called through a
			// MapDekigataDetailForm reference; each deletes the icon layer before the base close.
			UnVisibleLayer();
			base.Close();
		}

		/// <summary>
		/// The null check covers a form whose constructor failed before m_CadDraw was created.
		/// </summary>
		private void UnVisibleLayer()
		{
			//CADのレイヤを解除する。
			if (this.m_CadDraw != null)
			{
				m_CadDraw.DeleteLayer(LayerName);
			}
		}

		public new void CloseOK()
		{
			UnVisibleLayer();
			base.CloseOK();
		}

		public new void CloseAll(Boolean mode)
		{
			UnVisibleLayer();
			base.CloseAll(mode);
		}

		//XsectionIndexをもとに、適切なxsectionを取得する
		private void GetXSection()
		{
			// An index outside XSectionList does nothing; otherwise the section is read by its
			// BuildFormID and its measured state refreshed.
			int listNum = m_Data.XsectionIndex;
			if (0 <= listNum &&
				listNum < m_Data.XSectionList.Count)
			{
				//リストから入れる断面を確定し、DBから読み出す
				int valueFormId = m_Data.XSectionList[m_Data.XsectionIndex].BuildFormID;

				m_Data.XSection = XSectionControlEx.GetXSection(m_Data.DataCenter, valueFormId);
				m_Data.SetSelectedXSectionMeasured(); //計測状態を更新
			}
		}

		#region ボタンの番号整備

		/// <summary>
		/// 呼び出しのボタンの番号とラベルを固定し整理する
		/// </summary>
		private void SetButtonInstance()
		{
			//基本ボタンを固定化
			//標準では 左から 3（計算ボタン） 2（削除ボタン） 1（詳細ボタン）
			this.button_Calc = this.button_Third;
			// These fields must be set before any code that enables or disables them runs, which
			// is why the constructor calls this right after InitializeComponent.
			this.button_Delete = this.button_Second;
			this.button_Detail = this.button_First;
		}

		private void CreateTabButton()
		{
			//通信用のボタンは作らない
		}

		private void InitializeTabPage()
		{
			//通信用のボタンはハンドルしない。
		}

		#endregion ボタンの番号整備

		#region イベント(hand機器版）

		/// <summary>
		/// These wrappers are the handlers InitializeComponent attaches to the controls; each
		/// forwards to the matching Event_ method, which holds the try/catch.
		/// </summary>
		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			this.Event_ButtonCancel_Click(sender, e);
		}

		private void button_Detail_Click(object sender, EventArgs e)
		{
			this.Event_ButtonDetail_Click(sender, e);
		}

		private void button_Calc_Click(object sender, EventArgs e)
		{
			this.Event_ButtonCalc_Click(sender, e);
		}

		private void button_Delete_Click(object sender, EventArgs e)
		{
			this.Event_ButtonDelete_Click(sender, e);
		}

		private void menuItem_PrevXSection_Click(object sender, EventArgs e)
		{
			this.Event_MenuItemPrevXSection_Click(sender, e);
		}

		private void menuItem_NextXSection_Click(object sender, EventArgs e)
		{
			this.Event_MenuItemNextXSection_Click(sender, e);
		}

		private void xSectionCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
		{
			this.Event_XSectionCadControl_SelectEntity(sender, e);
		}

		private void comboBox_Msrtype_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.Event_ComboBoxMsrtype_SelectedIndexChanged(sender, e);
		}

		private void listView_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.Event_ListView_SelectedIndexChanged(sender, e);
		}
		#endregion

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region コンポーネント デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.listView = new BaseListView(this.components);
			this.label_UnMeasured = new System.Windows.Forms.Label();
			this.label_UnMeasureTitle = new System.Windows.Forms.Label();
			this.label_xSectionTitle = new System.Windows.Forms.Label();
			this.label_XSectionNameInput = new System.Windows.Forms.Label();
			this.label_UnMeasuredInput = new System.Windows.Forms.Label();
			this.comboBox_MsrType = new ComboBoxString(this.components);
			this.label_MsrSectionType = new System.Windows.Forms.Label();
			this.menuItemPrevXSection = new System.Windows.Forms.MenuItem();
			this.cadButtonControl = new CadButtonControl();
			this.xSectionCadControl = new XSectionCadControl();
			this.menuItemNextXSection = new System.Windows.Forms.MenuItem();
			this.button_Prev = new ObveDex.Mobile.UIParts.BaseButton();
			this.button_Next = new ObveDex.Mobile.UIParts.BaseButton();
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_First
			// 
			this.button_First.Text = "詳細";
			this.button_First.Visible = true;
			this.button_First.Click += new System.EventHandler(this.button_Detail_Click);
			// 
			// button_Second
			// 
			this.button_Second.Text = "削除";
			this.button_Second.Visible = true;
			this.button_Second.Click += new System.EventHandler(this.button_Delete_Click);
			// 
			// button_Third
			// 
			this.button_Third.Text = "計算";
			this.button_Third.Visible = true;
			this.button_Third.Click += new System.EventHandler(this.button_Calc_Click);
			// 
			// button_Fourth
			// 
			this.button_Fourth.Click += new System.EventHandler(this.button_Detail_Click);
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.button_Prev);
			this.panel_Top.Controls.Add(this.button_Next);
			this.panel_Top.Controls.Add(this.comboBox_MsrType);
			this.panel_Top.Controls.Add(this.label_MsrSectionType);
			this.panel_Top.Controls.Add(this.label_UnMeasuredInput);
			this.panel_Top.Controls.Add(this.label_UnMeasureTitle);
			this.panel_Top.Controls.Add(this.label_xSectionTitle);
			this.panel_Top.Controls.Add(this.label_XSectionNameInput);
			this.panel_Top.Controls.Add(this.listView);
			this.panel_Top.Size = new System.Drawing.Size(320, 415);
			// 
			// panel_Bottom
			// 
			this.panel_Bottom.Controls.Add(this.cadButtonControl);
			this.panel_Bottom.Controls.Add(this.xSectionCadControl);
			this.panel_Bottom.Location = new System.Drawing.Point(320, 100);
			this.panel_Bottom.Size = new System.Drawing.Size(312, 315);
			// 
			// BaseFormMenu
			// 
			this.BaseFormMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemPrevXSection,
            this.menuItemNextXSection});
			// 
			// listView
			// 
			this.listView.Font = new System.Drawing.Font("Tahoma", 11F);
			this.listView.Location = new System.Drawing.Point(0, 100);
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(320, 281);
			this.listView.TabIndex = 10;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
			// 
			// label_UnMeasured
			// 
			this.label_UnMeasured.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_UnMeasured.Location = new System.Drawing.Point(134, 131);
			this.label_UnMeasured.Name = "label_UnMeasured";
			this.label_UnMeasured.Size = new System.Drawing.Size(79, 20);
			this.label_UnMeasured.TabIndex = 0;
			this.label_UnMeasured.Text = "なし";
			this.label_UnMeasured.Visible = false;
			// 
			// label_UnMeasureTitle
			// 
			this.label_UnMeasureTitle.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_UnMeasureTitle.Location = new System.Drawing.Point(15, 71);
			this.label_UnMeasureTitle.Name = "label_UnMeasureTitle";
			this.label_UnMeasureTitle.Size = new System.Drawing.Size(78, 20);
			this.label_UnMeasureTitle.TabIndex = 32;
			this.label_UnMeasureTitle.Text = "未観測点:";
			// 
			// label_xSectionTitle
			// 
			this.label_xSectionTitle.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_xSectionTitle.Location = new System.Drawing.Point(15, 15);
			this.label_xSectionTitle.Name = "label_xSectionTitle";
			this.label_xSectionTitle.Size = new System.Drawing.Size(48, 20);
			this.label_xSectionTitle.TabIndex = 33;
			this.label_xSectionTitle.Text = "断面:";
			// 
			// label_XSectionNameInput
			// 
			this.label_XSectionNameInput.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_XSectionNameInput.Location = new System.Drawing.Point(102, 16);
			this.label_XSectionNameInput.Name = "label_XSectionNameInput";
			this.label_XSectionNameInput.Size = new System.Drawing.Size(210, 20);
			this.label_XSectionNameInput.TabIndex = 34;
			this.label_XSectionNameInput.Text = "横断名";
			// 
			// label_UnMeasuredInput
			// 
			this.label_UnMeasuredInput.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_UnMeasuredInput.Location = new System.Drawing.Point(105, 72);
			this.label_UnMeasuredInput.Name = "label_UnMeasuredInput";
			this.label_UnMeasuredInput.Size = new System.Drawing.Size(185, 20);
			this.label_UnMeasuredInput.TabIndex = 31;
			this.label_UnMeasuredInput.Text = "なし";
			// 
			// comboBox_MsrType
			// 
			this.comboBox_MsrType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_MsrType.Location = new System.Drawing.Point(105, 41);
			this.comboBox_MsrType.Name = "comboBox_MsrType";
			this.comboBox_MsrType.Size = new System.Drawing.Size(185, 26);
			this.comboBox_MsrType.TabIndex = 29;
			this.comboBox_MsrType.SelectedIndexChanged += new System.EventHandler(this.comboBox_Msrtype_SelectedIndexChanged);
			// 
			// label_MsrSectionType
			// 
			this.label_MsrSectionType.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_MsrSectionType.Location = new System.Drawing.Point(15, 43);
			this.label_MsrSectionType.Name = "label_MsrSectionType";
			this.label_MsrSectionType.Size = new System.Drawing.Size(80, 20);
			this.label_MsrSectionType.TabIndex = 30;
			this.label_MsrSectionType.Text = "観測タイプ:";
			// 
			// menuItemPrevXSection
			// 
			this.menuItemPrevXSection.Index = 8;
			this.menuItemPrevXSection.Text = "前断面へ";
			this.menuItemPrevXSection.Click += new System.EventHandler(this.menuItem_PrevXSection_Click);
			// 
			// cadButtonControl
			// 
			this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.WideCadButton;
			this.cadButtonControl.CadControl = this.xSectionCadControl;
			this.cadButtonControl.DisplayRateVisible = false;
			this.cadButtonControl.Location = new System.Drawing.Point(279, 0);
			this.cadButtonControl.Name = "cadButtonControl";
			this.cadButtonControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Select;
			this.cadButtonControl.Size = new System.Drawing.Size(32, 166);
			this.cadButtonControl.TabIndex = 0;
			// 
			// xSectionCadControl
			// 
			this.xSectionCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.xSectionCadControl.InfoInterval = 1000;
			this.xSectionCadControl.InfoLineLocation = new System.Drawing.Point(85, 2);
			this.xSectionCadControl.InfoLineSize = new System.Drawing.Size(118, 80);
			this.xSectionCadControl.InfoPointLocation = new System.Drawing.Point(100, 140);
			this.xSectionCadControl.LabelXSectionLocation = new System.Drawing.Point(62, 82);
			this.xSectionCadControl.LabelXSectionVisible = false;
			this.xSectionCadControl.Location = new System.Drawing.Point(0, 0);
			this.xSectionCadControl.Name = "xSectionCadControl";
			this.xSectionCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Select;
			this.xSectionCadControl.ShowScale = true;
			this.xSectionCadControl.Size = new System.Drawing.Size(280, 281);
			this.xSectionCadControl.TabIndex = 1;
			this.xSectionCadControl.SelectEntity += new ObveDex.Mobile.Cad.CadControl.SelectEntityHandler(this.xSectionCadControl_SelectEntity);
			// 
			// menuItemNextXSection
			// 
			this.menuItemNextXSection.Index = 9;
			this.menuItemNextXSection.Text = "次断面へ";
			this.menuItemNextXSection.Click += new System.EventHandler(this.menuItem_NextXSection_Click);
			// 
			// button_Prev
			// 
			this.button_Prev.Font = new System.Drawing.Font("MS UI Gothic", 9F);
			this.button_Prev.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
			this.button_Prev.Location = new System.Drawing.Point(167, 384);
			this.button_Prev.Name = "button_Prev";
			this.button_Prev.Size = new System.Drawing.Size(72, 26);
			this.button_Prev.TabIndex = 35;
			this.button_Prev.Text = "<<前断面";
			this.button_Prev.Click += new System.EventHandler(this.menuItem_PrevXSection_Click);
			// 
			// button_Next
			// 
			this.button_Next.Font = new System.Drawing.Font("MS UI Gothic", 9F);
			this.button_Next.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
			this.button_Next.Location = new System.Drawing.Point(242, 384);
			this.button_Next.Name = "button_Next";
			this.button_Next.Size = new System.Drawing.Size(72, 26);
			this.button_Next.TabIndex = 36;
			this.button_Next.Text = "次断面>>";
			this.button_Next.Click += new System.EventHandler(this.menuItem_NextXSection_Click);
			// 
			// MapDekigataDetailForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Close;
			this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.OK;
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.HelpContents = "msrdata_formctrl_xsection";
			this.MenuItemEndString = "出来形観測データ編集の終了";
			this.MenuItemEndVisible = true;
			this.Name = "MapDekigataDetailForm";
			this.Text = "出来形観測データ";
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
