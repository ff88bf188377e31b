/*
 * Shows the result of one stakeout: the road alignment and cross sections on a CAD view, the
 * horizontal and vertical distance from the instrument to the stake point, a list of design
 * coordinates or stakeout differences, and the record button state. Subclasses drive it through
 * the protected helpers and pass in the chosen stakeout info. Page load draws the alignment and
 * sets a flag so the next activation skips a second draw, deactivation saves the viewport, and the
 * first paint after a viewport exists zooms to it. A map tap is matched back to a combo box entry
 * by comparing N/E coordinates. Recording fills the measured coordinate and hands it to a
 * coordinate input dialog or page, which returns the point name and database ID.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 路線座標照査（ベースフォーム画面）
	/// </summary>
	public partial class BaseStakeoutResultForm : BaseFormNextPrev
	{
		// 路線座標照査データ
		private BaseStakeoutData m_Data;
		// CADデータ操作クラス
		private CadDraw m_CadDraw;
		// 点マーク
		private CadIconEntity m_IconIC;
		// mapから移動したか
		private bool m_MapSel;
		// マップのビューポート
		private Coordinate[] m_ViewPort;
		// 路線描画の抑止
		private bool m_DrawCenterLineBlock;
		// 座標情報
		private List<BaseStakeoutInfo> m_List;
		// 座標入力コントロール
		private CoordinateControlEx m_CoordinateCtrl;
		// 記録対象の杭打情報
		private BaseStakeoutInfo m_stakeoutInfo;
		// 記録対象の座標
		private SurveyCoordinate m_svCoord;
		// タブボタン
		private TabButton m_TabButton;
		// 描画直後のズーム済みフラグ
		private bool m_Flag;

		// 面取りリストビューの左端部分の幅
		private int m_ListViewHeadWidth = 50;

		/// <summary>
		/// 路線座標照査（ベースフォーム画面）を初期化します
		/// </summary>
		public BaseStakeoutResultForm()
		{
			// Only the designer controls are built here; the data, CAD helper and tab buttons are
			// set up only by the other constructor.
			InitializeComponent();
		}

		/// <summary>
		/// 路線座標照査（ベースフォーム画面）を初期化します
		/// </summary>
		/// <param name="data">路線座標照査データ</param>
		/// <param name="mode">true:3管理用なのでＺあり false:2次元管理</param>
		public BaseStakeoutResultForm(BaseStakeoutData data, bool mode)
		{
			try
			{
				// Kept for later use: drawing, HD/VD, list and record-button logic all read the
				// station and data center from it.
				m_Data = data;

				// Must run before CreateTabButton and the CadDraw creation, because both use
				// panel_Button and roadCadControl, which are created here.
				InitializeComponent();

                // Adds a list tab and a map tab to panel_Button; InitializeTabPage resets their
                // state on each activation.
                CreateTabButton();//カルミネ後に設計したので名称違います。

				// Wraps roadCadControl; subclasses reach it through the CadDraw property to draw
				// and delete point icons.
				m_CadDraw = new CadDraw(this.roadCadControl);

				// Cross-section menu items get false and coordinate items get true; DrawCenterLine
				// later reads these menu items to switch the cross-section layers.
				roadCadControl.AddUserMenuItems_XSection(false);
				roadCadControl.AddUserMenuItems_Coordinate(true);
			}
			catch (Exception e)
			{
				// Any setup exception is shown to the user instead of being thrown, so the form
				// can still be created with later steps skipped.
				ExceptionMessage.Show(e);
			}
		}

		/// <summary>
		/// CADデータ操作クラスを取得します
		/// </summary>
		protected CadDraw CadDraw
		{
			get { return m_CadDraw; }
		}

		/// <summary>
		/// 点マーク
		/// </summary>
		protected CadIconEntity IconIC { get { return m_IconIC; } set { m_IconIC = value; } }

		/// <summary>
		/// mapから移動したか
		/// </summary>
		protected bool MapSel { get { return m_MapSel; } set { m_MapSel = value; } }

		/// <summary>
		/// マップのビューポート
		/// </summary>
		public Coordinate[] ViewPort { get { return m_ViewPort; } set { m_ViewPort = value; } }

		/// <summary>
		/// 面取り左端の幅
		/// </summary>
		protected int ListViewHeadWidth { get { return m_ListViewHeadWidth; } set { m_ListViewHeadWidth = value; } }

		/// <summary>
		/// 設定メニューを選択したイベントです
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_MenuItem_SettingsClick(object sender, EventArgs e)
		{
			try
			{
				// 設定画面を表示する
                using (StakeoutSettingForm frm = new StakeoutSettingForm(false))
				{
					// Modal call; the using block disposes the settings form as soon as it closes.
					frm.ShowDialog();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 画面を表示した直後に実行する処理です
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				// The base page-load work runs before the alignment is drawn.
				base.OnPageLoad();

				// 路線の描画
				DrawCenterLine();
				// Set after drawing so the next OnActivated skips its own redraw. Trace: load
				// draws and sets true; the following activation skips and resets to false; any
				// later activation draws again.
				m_DrawCenterLineBlock = true;
			}
			catch (Exception e)
			{
				ExceptionMessage.Show(e);
			}
		}

		/// <summary>
		/// アクティベートされた直後に実行する処理です
		/// </summary>
		protected override void OnActivated()
		{
			try
			{
				base.OnActivated();

                // Runs before the redraw check, so the tab state is reinitialized on every
                // activation, including the one that skips drawing.
                InitializeTabPage();
				// True only straight after OnPageLoad; every other activation redraws the
				// alignment.
				if (m_DrawCenterLineBlock == false)
				{
					// 路線の描画
					DrawCenterLine();
				}

				//リセットする
				m_DrawCenterLineBlock = false;
			}
			catch (Exception e)
			{
				ExceptionMessage.Show(e);
			}
		}

		/// <summary>
		/// 路線を描画する
		/// </summary>
		private void DrawCenterLine()
		{
			// 路線データが有効な場合は描画する
			if (m_Data.DataCenter.CurrentStation.SetupDone)
			{
				// 路線、横断を描画する
				// 光工は現在、2次元管理しか扱っていないので、Z値は考慮しません。
                roadCadControl.DrawCoordinate(m_Data.DataCenter);
                // All cross sections are drawn, then their layer visibility is taken from the user
                // menu items added in the constructor.
                roadCadControl.DrawXSectionAll(m_Data.DataCenter);

                // レイヤー表示デザインで表示・非表示を切り替える
                roadCadControl.EnabledXSectionLayer_FromUserMenuItems();
			}
			else
			{
				// 路線データが未登録の場合は描画しない
                roadCadControl.UnDrawCenterLine();
			}

            // The station drawing is removed in both branches, whether or not the alignment was
            // drawn.
            roadCadControl.UnDrawStation();
		}

		/// <summary>
		/// 非アクティベートされた直後に実行する処理です
		/// </summary>
		protected override void OnDeactivate()
		{
			try
			{
				// The viewport is read after base deactivation and kept in ViewPort, which
				// ZoomWindowByViewPort, DrawZoomWindow and the Paint handler read back.
				base.OnDeactivate();

				// 現在のビューポートを保存(ズーム時のみ記録)
				ViewPort = roadCadControl.GetCurrentViewport();
			}
			catch (Exception e)
			{
				ExceptionMessage.Show(e);
			}
		}

		/// <summary>
		/// 通常表示の図を描画する
		/// </summary>
		/// <param name="stakeoutInfo">座標情報</param>
		protected void DrawNormal(BaseStakeoutInfo stakeoutInfo)
		{
			// 以前描画した図を削除
			if (IconIC != null)
			{
				// The old icon is deleted only when one exists; the new mark below is drawn either
				// way.
				CadDraw.DeleteIcon(IconIC);
			}

			// 杭打後のラインを描く
			if (stakeoutInfo != null && stakeoutInfo.IsStakeoutFinished())
			{
				// 杭打後の座標
				SurveyCoordinate affterSc = new SurveyCoordinate(stakeoutInfo.MeasureCoordinate);
				// 杭打後の点
				IconIC = CadDraw.DrawIcon(IconType.StakePointOriginal, affterSc.Coordinate);
			}
		}

		/// <summary>
		/// デフォルトの表示領域に合わせる。
		/// </summary>
		/// <param name="zoomType"></param>
		protected void DrawZoomWindow(CadDraw cadDraw, ZoomType zoomType, List<SurveyCoordinate> coordList)
		{
			// None の場合は何もしない
			switch (zoomType)
			{
				// Always zooms to fit the given coordinates and overwrites the saved ViewPort with
				// the resulting window.
				case ZoomType.Inst_StPoint:
					cadDraw.ZoomWindow(coordList);
					ViewPort = cadDraw.GetCurrentViewport();
					break;
				// Reuses the saved window when one exists. The first call with ViewPort null fits
				// the coordinates and saves that window, so later calls keep the same view.
				case ZoomType.ViewPort:
					if (ViewPort == null)
					{
						cadDraw.ZoomWindow(coordList);
						ViewPort = cadDraw.GetCurrentViewport();
					}
					else
					{
						// The coordinate list is ignored here; only the saved window decides the
						// zoom.
						cadDraw.ZoomWindow(ViewPort);
					}
					break;
			}
		}

		/// <summary>
		/// ViewPortの情報から画面表示を復元する
		/// </summary>
		protected void ZoomWindowByViewPort()
		{
            // The null test must come before IsViewPortUseful, which reads Length. Nothing happens
            // while the CAD view is hidden, such as when the list tab is active.
            if (this.roadCadControl.Visible && (ViewPort != null) && IsViewPortUseful(ViewPort))
            {
                this.roadCadControl.ZoomWindow(ViewPort);
			}
		}

		/// <summary>
		/// ViewPortが正しい値を保持しているか
		/// </summary>
		/// <param name="viewPort">判定したいViewPort</param>
		/// <returns>true:正常 false:異常</returns>
		private bool IsViewPortUseful(Coordinate[] viewPort)
		{
			// A window needs two corners; an empty or one-point array is rejected.
			if (viewPort.Length < 2)
			{
				return false;
			}
			// Equal corners in N/E make a zero-size window. For example, (100, 200) and (100, 200)
			// give false and no zoom.
			if (RoundCalc.Equals2D(viewPort[0], viewPort[1]))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// 座標リストにHD,VDの値をセットする
		/// </summary>
		/// <param name="stakeoutInfo">座標情報</param>
		protected void CalcHDVD_SetLabel(BaseStakeoutInfo stakeoutInfo)
		{
			// A null info blanks both labels instead of keeping the previous values.
			if (stakeoutInfo != null)
			{
				// The distances run from the station's instrument coordinate to the design
				// stakeout coordinate, not to the measured one.
				Coordinate tsCoord = m_Data.Station.InstrumentCoordinate;
				Coordinate stakeCoord = stakeoutInfo.StakeoutCoordinate.Coordinate;
				CalcHDVD_SetLabel(tsCoord, stakeCoord);
			}
			else
			{
				this.label_HDValue.Text = string.Empty;
				this.label_VDValue.Text = string.Empty;
			}
		}
		/// <summary>
		/// 座標リストにHD,VDの値をセットする
		/// </summary>
		/// <param name="tsCoord"></param>
		/// <param name="stakeCoord"></param>
		protected void CalcHDVD_SetLabel(Coordinate tsCoord, Coordinate stakeCoord)
		{
			// An empty N or E blanks both labels. Only the HD label is checked for null before
			// writing.
			if ((stakeCoord.N != Distance.DataEmpty) && (stakeCoord.E != Distance.DataEmpty))
			{
				Distance hd = tsCoord.CalcHorizontalDistance(stakeCoord);
				if (this.label_HDValue != null)
				{
					this.label_HDValue.Text = AppResources.ToString(hd);
				}
				// VD needs a Z on both points; otherwise only VD is blanked. Example: instrument Z
				// set, stake Z missing → HD shown, VD empty.
				if (tsCoord.Z.HasValue)
				{
					if (stakeCoord.Z.HasValue)
					{
						// The hd variable is reused to hold the vertical distance.
						hd = tsCoord.CalcVerticalDistance(stakeCoord);
						this.label_VDValue.Text = AppResources.ToString(hd);
					}
					else
					{
						this.label_VDValue.Text = string.Empty;
					}
				}
				else
				{
					this.label_VDValue.Text = string.Empty;
				}
			}
			else
			{
				this.label_HDValue.Text = string.Empty;
				this.label_VDValue.Text = string.Empty;
			}
		}

		/// <summary>
		/// ２次元管理用：差・設計座標値・データベースをListViewにセットする
		/// </summary>
		/// <param name="stakeoutInfo"></param>
		protected void SetListViewResultsDB2D(BaseStakeoutInfo stakeoutInfo)
		{
			// Always rebuilds the three columns before the rows are filled.
			SetHeaderColumnDB(this.listView_Result);

			// The 2D variant always passes false, while the 3D variant asks CheckDimension.
			SetListViewResultsDB(false, stakeoutInfo, this.listView_Result);
		}

		/// <summary>
		/// ListViewに列を設定する
		/// </summary>
		/// <param name="listView"></param>
		private void SetHeaderColumnDB(BaseListView listView)
		{
			// Column widths are fixed at 50, 92 and 82, unlike the SV header, which uses
			// ListViewHeadWidth and ColumnsWidthMax.
			listView.Clear();
			listView.AddColumns(Properties.Resources.ListView_Element, 50);
			listView.AddColumns(Properties.Resources.ListView_CoordinateValue, 92);
			listView.AddColumns(Properties.Resources.ListView_ErrorValue, 82);
		}

		/// <summary>
		/// ListViewに列を設定する
		/// </summary>
		/// <param name="listView"></param>
		private void SetListViewResultsDB(bool mode, BaseStakeoutInfo stakeoutInfo, BaseListView listView)
		{
			// A null info adds no rows and leaves the items untouched.
			if (stakeoutInfo != null)
			{
				Coordinate sCoord = stakeoutInfo.StakeoutCoordinate.Coordinate;
				// The difference starts as DataEmpty on all three axes, so unmeasured rows get
				// empty values.
				Coordinate diff = new Coordinate((double)Distance.DataEmpty, (double)Distance.DataEmpty, (double)Distance.DataEmpty);
				// Computed only when the stakeout is finished and a slope distance was observed.
				// It is measured minus design, so a measured point farther north gives a positive
				// N difference.
				if (stakeoutInfo.IsStakeoutFinished() && stakeoutInfo.TsRawData.SlopeDistance != Distance.DataEmpty)
				{
					diff = (stakeoutInfo.MeasureCoordinate.Coordinate) - (stakeoutInfo.StakeoutCoordinate.Coordinate);
				}
				else
				{
					diff = new Coordinate((double)Distance.DataEmpty, (double)Distance.DataEmpty, (double)Distance.DataEmpty);
				}

				listView.Items.Clear();
				// True selects the 3D row layout and false the 2D one.
				if(mode)
				{
					listView.AddListStakeout3D(sCoord, diff);
				}
				else
				{
					listView.AddListStakeout2D(sCoord, diff);
				}
			}
		}

		/// <summary>
		/// ３次元管理用：差・設計座標値・データベースをListViewにセットする
		/// </summary>
		/// <param name="stakeoutInfo"></param>
		protected void SetListViewResultsDB3D(BaseStakeoutInfo stakeoutInfo)
		{
			SetHeaderColumnDB(this.listView_Result);

			// Chosen from the instrument Z, so 3D lists can still fall back to the 2D layout.
			bool mode = CheckDimension();

			SetListViewResultsDB(mode, stakeoutInfo, this.listView_Result);
		}

		/// <summary>
		/// ２次元３次元の半別を設置時のZ値から判別する
		/// </summary>
		/// <returns></returns>
		private bool CheckDimension()
		{
			// Returns false only when setup is done and the instrument Z is empty. Before setup it
			// returns true, which means 3D.
			if (m_Data.Station.SetupDone)
			{
				if (m_Data.Station.InstrumentCoordinate.Z == Distance.DataEmpty)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// ２次元管理用：工法・杭打差（左右、前後、上下＝なし）をListViewにセットする
		/// </summary>
		/// <param name="stakeoutInfo"></param>
		protected void SetListViewResultsSV2D(BaseStakeoutInfo stakeoutInfo)
		{
			// The header uses ListViewHeadWidth (default 50) for the label column, and the value
			// column takes ColumnsWidthMax.
			SetHeaderColumnSV(this.listView_Result);

			// False suppresses the up/down row in both the finished and unfinished cases.
			SetStakeoutItemFormSV3D(m_Data.Station, stakeoutInfo, this.listView_Result, false);
		}

		/// <summary>
		/// ListViewに列を設定する
		/// </summary>
		/// <param name="listView"></param>
		private void SetHeaderColumnSV(BaseListView listView)
		{
			listView.Clear();
			listView.AddColumns(Properties.Resources.ListView_Element, ListViewHeadWidth);
			listView.AddColumns(Properties.Resources.ListView_ErrorValue, listView.ColumnsWidthMax);
		}

		/// <summary>
		/// 杭打差（左右、前後、上下）をListViewにセットする
		/// </summary>
		/// <param name="station"></param>
		/// <param name="stakeoutInfo"></param>
		/// <param name="listView"></param>
		/// <param name="mode"></param>
		private void SetStakeoutItemFormSV3D(Station station, BaseStakeoutInfo stakeoutInfo, BaseListView listView, bool mode)
		{
			// Returns before the items are cleared.
			if(stakeoutInfo == null)
			{
				return;
			}

			listView.Items.Clear();

			// One two-element array is refilled for every row: the label first, then the value.
			string[] item = new string[2];

			if (stakeoutInfo.IsStakeoutFinished())
			{
				Coordinate point = stakeoutInfo.StakeoutCoordinate.Coordinate;
				// The difference is computed from the station and design point against the raw
				// instrument observation of this stakeout.
				CalcStakeout calc = new CalcStakeout(station, point);
				calc.CalcDiff(stakeoutInfo.TsRawData);

				// 値を反転する
				calc.Width *= -1;	// 右なら正の値
				calc.Length *= -1;	// 前なら正の値

				item[0] = Properties.Resources.ListView_LeftRight;
				item[1] = AppResources.ToString(calc.Width);
				listView.AddList(item);

				item[0] = Properties.Resources.ListView_FrontBack;
				item[1] = AppResources.ToString(calc.Length);
				listView.AddList(item);

				if (mode)
				{
					// 3次元管理時のみ追加
					if (calc.DiffUpDown != Distance.DataEmpty)
					{
						item[0] = Properties.Resources.ListView_UpDown;
						item[1] = AppResources.ToString(calc.DiffUpDown);
						listView.AddList(item);
					}
				}
			}
			else
			{
				// When not finished, the same rows show the empty-value text, and in 3D mode the
				// up/down placeholder row is always added.
				item[0] = Properties.Resources.ListView_LeftRight;
				item[1] = Properties.Resources.ListView_EmptyValue;
				listView.AddList(item);

				item[0] = Properties.Resources.ListView_FrontBack;
				item[1] = Properties.Resources.ListView_EmptyValue;
				listView.AddList(item);

				if (mode)
				{
					item[0] = Properties.Resources.ListView_UpDown;
					item[1] = Properties.Resources.ListView_EmptyValue;
					listView.AddList(item);
				}
			}
		}

		/// <summary>
		/// ３次元管理用：工法・杭打差（左右、前後、上下）をListViewにセットする
		/// </summary>
		/// <param name="stakeoutInfo"></param>
		protected void SetListViewResultsSV3D(BaseStakeoutInfo stakeoutInfo)
		{
			SetHeaderColumnSV(this.listView_Result);

			// The same dimension check as SetListViewResultsDB3D decides whether the up/down row
			// is added.
			bool mode = CheckDimension();

			SetStakeoutItemFormSV3D(m_Data.Station, stakeoutInfo, this.listView_Result, mode);
		}

		/// <summary>
		/// 記録ボタンの使用可不可を判定する
		/// </summary>
		/// <param name="stakeoutInfo"></param>
		protected void UpdateRecordButton(BaseStakeoutInfo stakeoutInfo, BaseButton button_Record)
		{
			// Enabled only with an info, a completed station setup, a finished stakeout, and
			// Record still false. Example: finished but already recorded → disabled.
			if (stakeoutInfo != null)
			{
				// 工法は入力させないので、杭打後入力は常に実行可能とする。
				if (m_Data.Station.SetupDone)
				{
					{
						button_Record.Enabled = ((stakeoutInfo != null) 
													&& (stakeoutInfo.IsStakeoutFinished()) 
													&& (!stakeoutInfo.Record));
					}
				}
				else
				{
					button_Record.Enabled = false;
				}
			}
			else
			{
				button_Record.Enabled = false;
			}
		}

		/// <summary>
		/// Mapタブで、ビュー画面の図を選択した場合のイベントです。
		/// </summary>
		/// <param name="list"></param>
		/// <param name="e"></param>
		protected void CadPointEntitySelected(List<BaseStakeoutInfo> list, CadControl.SelectEntityEventArgs e)
		{
			// 選択範囲を解除する
			roadCadControl.ReleaseSelection();

			// 選択したエンティティーを保持するエンティティー
			CadIconEntity icon = null;
			// 選択したエンティティを検索
			foreach (CadEntity entity in e.EntityList)
			{
				// Non-icon entities are skipped; the first icon found ends the loop.
				if (entity.Type == CadEntity.EntityType.Icon)
				{
					// 座標を保持する
					icon = (CadIconEntity)entity;
				}

				if (icon != null)
				{
					// 音を鳴らす
					Sound sound = new Sound(Sound.CommonSound.Pic);
					// The sound plays only when an icon was hit, once per selection.
					sound.Play();

					//座標情報
					m_List = list;

					// 選択エンティティーを植えにスイッチ
					OnCompareStakeoutCoord(icon);
					break;
				}
			}

			// フォーカスを戻す
			roadCadControl.Focus();
		}

		/// <summary>
		/// Mapタブで、ビュー画面の図を選択した場合のイベントです。
		/// </summary>
		/// <param name="e"></param>
		protected void CadPointEntitySelected(CadControl.SelectEntityEventArgs e)
		{
			// 選択範囲を解除する
			roadCadControl.ReleaseSelection();

			// 選択したエンティティーを保持するエンティティー
			CadIconEntity icon = null;
			// 選択したエンティティを検索
			foreach (CadEntity entity in e.EntityList)
			{
				// The same icon search as the overload above.
				if (entity.Type == CadEntity.EntityType.Icon)
				{
					// 座標を保持する
					icon = (CadIconEntity)entity;
				}

				if (icon != null)
				{
					// 音を鳴らす
					Sound sound = new Sound(Sound.CommonSound.Pic);
					sound.Play();

					// This overload leaves m_List as it was, so the search uses the list from an
					// earlier call. With none stored, the base implementation does nothing.
					OnCompareStakeoutCoord(icon);
					break;
				}
			}

			// フォーカスを戻す
			roadCadControl.Focus();
		}

		/// <summary>
		/// 選択植の比較したスイッチ
		/// </summary>
		/// <param name="pt"></param>
		protected virtual void OnCompareStakeoutCoord(CadIconEntity pt)
		{
			// Counts positions in m_List; CompareStakeoutCoord adds one per miss. Example: a match
			// on the third entry gives 2, and combo box index 2 is selected. This relies on the
			// combo box listing points in m_List order.
			int index = 0;
			// 座標情報とポイントを検索
			if (m_List != null)
			{
				foreach (BaseStakeoutInfo stakeoutInfo in m_List)
				{
					// Stops at the first match, so duplicate coordinates always select the
					// earliest entry.
					if (CompareStakeoutCoord(stakeoutInfo, pt, ref index))
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// CADデータのアイコンと指定した杭打ち情報を比較する
		/// </summary>
		/// <param name="stakeoutInfo"></param>
		/// <param name="pt"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		protected bool CompareStakeoutCoord(BaseStakeoutInfo stakeoutInfo, CadIconEntity pt, ref int index)
		{
			// The design stakeout coordinate is compared, not the measured one.
			Coordinate stakeCoord = stakeoutInfo.StakeoutCoordinate.Coordinate;

			// ポイント座標を比較する
			if (CompareStakeoutCoord(stakeCoord, pt.Location))
			{
				// Set before the combo box index changes, so code reacting to that change can read
				// MapSel as true.
				m_MapSel = true;

				// 一緒のデータを設定する
				comboBox_StakeoutPt.SelectedIndex = index;
				return true;
			}
			index += 1;
			return false;
		}

		/// <summary>
		/// ２つの座標値を比較する
		/// </summary>
		/// <param name="first"></param>
		/// <param name="second"></param>
		/// <returns></returns>
		private bool CompareStakeoutCoord(Coordinate first, Coordinate second)
		{
			// Only N and E are compared, through RoundCalc.Compare; Z is ignored.
			if (RoundCalc.Compare(first.N, second.N) == 0
				&& RoundCalc.Compare(first.E, second.E) == 0)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// 座標入力ダイアログを表示、座標を入力させてデータベースに保存を行う
		/// 只触りに行った杭打座標と工法を保存する
		/// </summary>
		/// <returns></returns>
		protected bool InputStakeoutCoordinateAndAddToDB(BaseStakeoutInfo stakeoutInfo, CoordinateControl.StakeoutType type)
		{
			// 杭打座標を保持させて、座標点の保存はグローバル座標点で行う
			SurveyCoordinate sc = new SurveyCoordinate(stakeoutInfo.StakeoutCoordinate);
			// The copy of the design coordinate, with Type 0, is passed to the dialog as its
			// reference point.
			sc.Type = 0;
			// MeasureCoordinate is changed in place. It becomes a calculated point, and bridge and
			// tunnel center types are tagged as design imports while other types are tagged as
			// stakeout.
			stakeoutInfo.MeasureCoordinate.Type = SurveyCoordinate.PointType.CalculatedPoint;
			if (type == CoordinateControl.StakeoutType.BridgeCenter			// 橋梁中心杭 設計座標
					|| type == CoordinateControl.StakeoutType.TunnelCenter)	// トンネル中心杭 設計座標
			{
				// 設計座標取込
				stakeoutInfo.MeasureCoordinate.RecordedFunction = SurveyCoordinate.RecordedFunctionT.StakeoutImportDesignCoordinate;
			}
			else
			{
				// 杭打時の実測値
				stakeoutInfo.MeasureCoordinate.RecordedFunction = SurveyCoordinate.RecordedFunctionT.Stakeout;
			}
			// 計算された座標を杭打座標と同じ点名で保持させる。
			// 最初は杭打座標、入力をイベントで操作を行うと更新される
			stakeoutInfo.MeasureCoordinate.PointName = stakeoutInfo.StakeoutCoordinate.PointName;
			// Ties the raw observation to the current station before it is saved.
			stakeoutInfo.TsRawData.StationID = m_Data.Station.StationID;

			// A copy of the measured coordinate is range-checked and then passed by ref, so the
			// dialog's edits land in this copy.
			SurveyCoordinate upsc = new SurveyCoordinate(stakeoutInfo.MeasureCoordinate);


			// 座標範囲をチェック
			if (!BaseInputCoordinateForm.CheckCoordOverRange(upsc.Coordinate))
			{
				// Out-of-range coordinates return false without any dialog, but the
				// MeasureCoordinate fields set above stay changed.
				return false;
			}

			// 座標入力ダイアログを表示、座標データベースに保存を行う
			System.Windows.Forms.DialogResult result = CoordinateControlEx.InputStakeoutCoordinateAndAddToDB(m_Data.DataCenter,
																												  sc, 
																												  ref upsc,
																												  stakeoutInfo.TsRawData,
																												  type);

			// 保存を実行する為、点名・GPointIDを上書きすいる
			// 点名・座標データベース番号・日時は入力画面を表示した後に座標の情報が編集されている
			if (result == System.Windows.Forms.DialogResult.OK)
			{
				// On OK only the point name and database ID are copied back; any other edit stays
				// in the copy.
				stakeoutInfo.MeasureCoordinate.PointName = upsc.PointName;
				stakeoutInfo.MeasureCoordinate.CoordID = upsc.CoordID;
				return true;
			}
			return false;
		}

		/// <summary>
		/// 座標入力ダイアログを表示、座標を入力させてデータベースに保存を行う
		/// 只触りに行った杭打座標と工法を保存する
        /// 画面遷移バージョン
		/// </summary>
		/// <returns></returns>
        protected void InputStakeoutCoordinateAndAddToDB_Page(BaseStakeoutInfo stakeoutInfo, CoordinateControl.StakeoutType type)
        {
			// 杭打座標を保持させて、座標点の保存はグローバル座標点で行う
			SurveyCoordinate sc = new SurveyCoordinate(stakeoutInfo.StakeoutCoordinate);
			// Same preparation as the dialog version; the result arrives later through OnRecorded
			// instead of a return value.
			sc.Type = 0;
			stakeoutInfo.MeasureCoordinate.Type = SurveyCoordinate.PointType.CalculatedPoint;
			if (type == CoordinateControl.StakeoutType.BridgeCenter			// 橋梁中心杭 設計座標
					|| type == CoordinateControl.StakeoutType.TunnelCenter)	// トンネル中心杭 設計座標
			{
				// 設計座標取込
				stakeoutInfo.MeasureCoordinate.RecordedFunction = SurveyCoordinate.RecordedFunctionT.StakeoutImportDesignCoordinate;
			}
			else
			{
				// 杭打時の実測値
				stakeoutInfo.MeasureCoordinate.RecordedFunction = SurveyCoordinate.RecordedFunctionT.Stakeout;
			}
			// 計算された座標を杭打座標と同じ点名で保持させる。
			// 最初は杭打座標、入力をイベントで操作を行うと更新される
			stakeoutInfo.MeasureCoordinate.PointName = stakeoutInfo.StakeoutCoordinate.PointName;
			// Ties the raw observation to the current station before the input page saves it.
			stakeoutInfo.TsRawData.StationID = m_Data.Station.StationID;

            // Held in fields because the page flow finishes after this method returns, and
            // OnRecorded needs them.
            m_stakeoutInfo = stakeoutInfo;
            m_svCoord = new SurveyCoordinate(stakeoutInfo.MeasureCoordinate);

            if (m_CoordinateCtrl == null)
            {
                // Created on the first call only and reused afterwards.
                m_CoordinateCtrl = new CoordinateControlEx(m_Data.DataCenter);
            }

			// 座標範囲をチェック
			if (!BaseInputCoordinateForm.CheckCoordOverRange(m_svCoord.Coordinate))
			{
				// Out of range returns without opening the page, so OnRecorded is never called.
				return;
			}

            // This form is the host page, OnRecorded is the record callback, and no cancel handler
            // is passed.
            m_CoordinateCtrl.InputStakeoutCoordinateAndAddToDB_Page(this, m_Data.DataCenter,
                                                                              sc,
                                                                              ref m_svCoord,
                                                                              m_stakeoutInfo.TsRawData,
                                                                              type,
                                                                              OnRecorded,
                                                                              null);
        }

        /// <summary>
        /// 記録のイベント
        /// </summary>
        protected virtual void OnRecorded(object sender, EventArgs e)
        {
            try
            {
                // Copies the point name and database ID from m_svCoord into the stakeout info
                // stored by the page call. Virtual, so subclasses can add work after recording.
                m_stakeoutInfo.MeasureCoordinate.PointName = m_svCoord.PointName;
                m_stakeoutInfo.MeasureCoordinate.CoordID = m_svCoord.CoordID;
            }
            catch (Exception ex)
            {
                // Errors while copying back are shown to the user, not thrown to the caller.
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// 座標入力ダイアログを表示、座標を入力させてデータベースに保存を行う
        /// 只触りに行った杭打座標と工法を保存する
        /// 画面遷移バージョン
        /// </summary>
        /// <returns></returns>
        protected void InputStakeoutCoordinateAndAddToDB_Page(BaseFormPageManage page,
                                                             BaseStakeoutData m_Data,
                                                             BaseStakeoutInfo stakeoutInfo,                                                             
                                                             CoordinateControl.StakeoutType type,
                                                             EventHandler OnRecorded,
                                                             EventHandler OnCanceled)
        {
            // 杭打座標を保持させて、座標点の保存はグローバル座標点で行う
            SurveyCoordinate sc = new SurveyCoordinate(stakeoutInfo.StakeoutCoordinate);
            // Same preparation as the other page version, but it uses the data, host page and
            // handlers passed in. The state fields are shared with the other overload, so the last
            // call wins.
            sc.Type = 0;
            stakeoutInfo.MeasureCoordinate.Type = SurveyCoordinate.PointType.CalculatedPoint;
            if (type == CoordinateControl.StakeoutType.BridgeCenter			// 橋梁中心杭 設計座標
                    || type == CoordinateControl.StakeoutType.TunnelCenter)	// トンネル中心杭 設計座標
            {
                // 設計座標取込
                stakeoutInfo.MeasureCoordinate.RecordedFunction = SurveyCoordinate.RecordedFunctionT.StakeoutImportDesignCoordinate;
            }
            else
            {
                // 杭打時の実測値
                stakeoutInfo.MeasureCoordinate.RecordedFunction = SurveyCoordinate.RecordedFunctionT.Stakeout;
            }
            // 計算された座標を杭打座標と同じ点名で保持させる。
            // 最初は杭打座標、入力をイベントで操作を行うと更新される
            stakeoutInfo.MeasureCoordinate.PointName = stakeoutInfo.StakeoutCoordinate.PointName;
            // The station ID comes from the data passed in, not from the form's own data.
            stakeoutInfo.TsRawData.StationID = m_Data.Station.StationID;

            m_stakeoutInfo = stakeoutInfo;
            m_svCoord = new SurveyCoordinate(stakeoutInfo.MeasureCoordinate);

            if (m_CoordinateCtrl == null)
            {
                // Only when no control exists yet; an existing one keeps the data center of the
                // call that created it.
                m_CoordinateCtrl = new CoordinateControlEx(m_Data.DataCenter);
            }

            // 座標範囲をチェック
            if (!BaseInputCoordinateForm.CheckCoordOverRange(m_svCoord.Coordinate))
            {
                return;
            }

            // The caller's handlers are passed through instead of this form's OnRecorded.
            m_CoordinateCtrl.InputStakeoutCoordinateAndAddToDB_Page(page, m_Data.DataCenter,
                                                                          sc,
                                                                          ref m_svCoord,
                                                                          m_stakeoutInfo.TsRawData,
                                                                          type,
                                                                          OnRecorded,
                                                                          OnCanceled);
        }

        #region 工法・座標を呼び出してタブ表示に切り替える必要があったが、根元と同様のユーザーコントロールの表示設定に切り替える必要がある。
        /// <summary>
        /// Two tabs go into panel_Button at (0, 0) with size 45×55, list first and then map.
        /// </summary>
        private void CreateTabButton()
        {
            m_TabButton = new TabButton(this.panel_Button);
            m_TabButton.Location = this.NewLocation(0, 0);
            m_TabButton.Size = new System.Drawing.Size(45, 55);

            TabButtonItem tabList = new TabButtonItem();
            tabList.Icon = AppResources.LoadIcon(IconType.SelectList);
            // The list tab only hides the CAD panel; the map tab shows it again.
            tabList.Text = TabButton.TabList;//名称逆ですがタブリスト
            tabList.ButtonClick += new EventHandler(tabButton_List_Click);//画面表示用
            m_TabButton.Add(tabList);

            TabButtonItem tabMap = new TabButtonItem();
            tabMap.Icon = AppResources.LoadIcon(IconType.SelectMap);
            tabMap.Text = TabButton.TabMap;
            tabMap.ButtonClick += new EventHandler(tabButton_Map_Click);
            m_TabButton.Add(tabMap);
        }

        /// <summary>
        /// Called on every activation from OnActivated.
        /// </summary>
        private void InitializeTabPage()
        {
            // mapタグ選択状態に初期化する
            m_TabButton.InitialzePage();
        }

        /// <summary>
        /// タブページボタン　tabListボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabButton_List_Click(object sender, EventArgs e)
        {
            // Hiding panel_Bottom also hides roadCadControl, so ZoomWindowByViewPort skips zooming
            // while this tab is active.
            try
            {
                // Cad2を非表示にする
                panel_Bottom.Visible = false;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// タブページボタン　tabMapボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabButton_Map_Click(object sender, EventArgs e)
        {
            // BringToFront keeps the CAD panel above the list controls in panel_Top.
            try
            {
                // Cad2を表示する
                panel_Bottom.Visible = true;
                // Without this the CAD panel could stay behind the list controls.
                panel_Bottom.BringToFront();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        private void menuItem_Settings_Click(object sender, EventArgs e)
        {
            // The designer-wired menu handler forwards to the shared settings logic.
            Event_MenuItem_SettingsClick(sender, e);
        }

        private void roadCadControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                // Acts once a viewport has been saved, and only on the first such paint. m_Flag is
                // never cleared in this form, so later paints leave the view alone.
                if (this.ViewPort != null)
                {
                    if (!m_Flag)
                    {
                        // The viewport is re-read from the control and applied again, then m_Flag
                        // is set so this runs only once.
                        this.ViewPort = this.roadCadControl.GetCurrentViewport();
                        this.roadCadControl.ZoomWindow(this.ViewPort);
                        m_Flag = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
    }
}
