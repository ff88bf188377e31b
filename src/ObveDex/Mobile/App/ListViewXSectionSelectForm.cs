/*
 * Drives a page that lists cross sections and leads to map, detail, add, edit and delete screens
 * for them, in one of two modes set by the radio buttons: registered sections picked from the list
 * view, or a user section built from a center point name typed or picked into the combo box.
 * DoModalCallBack is the branch point. The cross-section map button, the OK (detail) button and
 * the map button each pass it a pair of actions, and it runs either the list action or first
 * builds an XSection from the center name and hands it to the user action. Child pages are created
 * on first use, registered with Add and reused, and edits pass to them through the shared
 * XSectionEditData in m_Data. OnPageLoad reloads the list of form-registered sections, restores
 * the mode from the registry and refreshes the buttons; each mode change writes the mode back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App {
	/// <summary>
	/// 測量横断選択画面
	/// </summary>
	internal sealed partial class ListViewXSectionSelectForm : BaseListRoadXSectionForm {

		/// <summary>
		/// Action run by DoModalCallBack in list mode; it reads the selection from the list view
		/// itself.
		/// </summary>
		private delegate void funcXSecControlDelegete();
		/// <summary>
		/// Action run by DoModalCallBack in user mode, given the cross section computed from the
		/// center name.
		/// </summary>
		private delegate void funcXSecUserDelegete(XSection xSec);

		/// <summary>
		/// Edit state shared with the add/edit page, which receives this same object in its
		/// constructor.
		/// </summary>
		private XSectionEditData m_Data;
		private CoordSelectModule m_CoordSelect;
		private MapXSectionControlForm m_MapXSectionControl;
		private MapXSectionUserForm m_MapXSectionUser;
		private SelectBuildForm m_SelectBuildForm;
		private EditXSectionNameForm m_EditXSectionName;
		private ViewDetailXSectionControlForm m_ViewDetailXSectionControl;
		private ViewDetailXSectionUserForm m_ViewDetailXSectionUser;
		/// <summary>
		/// Set when the coordinate picker confirms, and cleared on the next activation after moving
		/// focus back to the combo box.
		/// </summary>
		private bool m_CoordSelectOK;
		/// <summary>
		/// Sections that have form data in the database, reloaded on each page load; edit and
		/// delete are enabled only for rows whose XSectionID is in this list.
		/// </summary>
		private List<DbXSectionFormData> m_XSectionFormDataList;
		/// <summary>
		/// Last picked center point, passed back to the picker as its starting value.
		/// </summary>
		private SurveyCoordinate m_CoordCenter = new SurveyCoordinate();
		private int m_PointNameNo = 1;
		/// <summary>
		/// Row index saved when an edit starts, so the next page load can scroll back to it; -1
		/// means there is nothing to restore.
		/// </summary>
		private int m_SelectedIndex = -1;

		/// <summary>
		/// Leaves m_Data and the picker unset, so only the designer surface is usable from this
		/// constructor.
		/// </summary>
		private ListViewXSectionSelectForm() {
			InitializeComponent();
		}

		/// <summary>
		/// インスタンス
		/// </summary>
		/// <param name="data">横断データ編集</param>
		public ListViewXSectionSelectForm(XSectionEditData data)
			: base(data.DataCenter, null) {
			// Order matters. The button aliases must exist before anything sets their visibility.
			// m_Data must be assigned before InitializeSelectCoord reads m_Data.DataCenter.
			InitializeComponent();
			base.InitializeListView();
			SetButtonInstance();

			m_Data = data;

			InitializeSelectCoord();

			// 登録状態がわかるようにイベントをセット
			base.ListViewXSection.AddListing += new ListViewXSection.AddListDelegete(ListViewXSection_AddListing);
			// ListImgを設定
			base.SetImageList();
		}

		/// <summary>
		/// スタック点の管理情報を初期化
		/// </summary>
		private void InitializeSelectCoord() {
			// The picker fills comboBox_Center and calls back through
			// Event_SelectCoordButtonOK_Click when its OK is pressed.
			m_CoordSelect = new CoordSelectModule(m_Data.DataCenter);
			m_CoordSelect.ButtonOKClick += new EventHandler(Event_SelectCoordButtonOK_Click);

			m_CoordSelect.ComboBox = this.comboBox_Center;
		}

		/// <summary>
		/// 編集する座標番号
		/// </summary>
		private int PointNameNo {
			get {
				return m_PointNameNo;
			}
			set {
				m_PointNameNo = value;
			}
		}
		/// <summary>
		/// 横断図ボタンボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonXSectionMap_Click(object sender, EventArgs e) {
			try {
				// 〈横断図〉ボタンを押すと、横断図画面に行くため、
				// 中心点のデータチェックを行わなくてはならない。
				DoModalCallBack(
					this.MoveToThe_MapXSectionControl,
					this.MoveToThe_MapXSectionUser);
			} catch (Exception excep) {
				ExceptionMessage.Show(excep);
			}
		}

		/// <summary>
		/// 横断図(設計済み横断)へ移動
		/// </summary>
		private void MoveToThe_MapXSectionControl() {
			// Nothing happens when no list row is selected.
			if(!base.CheckSelectedListData()) return;

			base.SetSelectedXSection();	// 選択された横断情報を保存

			// The map page is built and its OK handler attached only once. Later visits only
			// re-initialise it with the current selection and list.
			if(null == this.m_MapXSectionControl) {
				this.m_MapXSectionControl = new MapXSectionControlForm(base.DataCenter);

				this.m_MapXSectionControl.OnButtonOKClick +=
					new EventHandler(this.xSectionMap_ButtonOK_Click);	// OKボタンが押されたイベントをセット

				this.Add(this.m_MapXSectionControl);	// 追加したら必ずページ管理に入れる
			}
			this.m_MapXSectionControl.InitXSection(base.SelectedXSection, base.ListViewXSection.XSectionData);

			this.MoveToThePage(this.m_MapXSectionControl);
		}

		/// <summary>
		/// 横断図でOKボタンが押された際のイベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void xSectionMap_ButtonOK_Click(object sender, EventArgs e) {
			try {
				// Carries the section chosen on the map back into the list view's selection.
				base.ListViewXSection.SelectXSection(this.m_MapXSectionControl.SelectedXSection);
			} catch(Exception excep) {
				ExceptionMessage.Show(excep);
			}
		}

		/// <summary>
		/// 横断図(工事データ横断)へ移動
		/// </summary>
		/// <param name="xSec">横断データ</param>
		private void MoveToThe_MapXSectionUser(XSection xSec) {

			// Saves the typed center name into the combo box history, which OnPageLoad reads back
			// with ReadStack.
			this.comboBox_Center.WriteStack();

			if(null == this.m_MapXSectionUser) {
				this.m_MapXSectionUser = new MapXSectionUserForm(base.DataCenter);
				this.Add(this.m_MapXSectionUser);   // 追加したら必ずページ管理に入れる
			}

			this.m_MapXSectionUser.SelectedXSection = xSec;
			this.MoveToThePage(this.m_MapXSectionUser);
		}

		/// <summary>
		/// 既定断面と任意断面で処理を分ける。
		/// </summary>
		/// <param name="funcXSectionControl"></param>
		/// <param name="funcXSectionUser"></param>
		private void DoModalCallBack(funcXSecControlDelegete funcXSectionControl, funcXSecUserDelegete funcXSectionUser) {

			// In list mode a selected row is required. In user mode the center name must be
			// non-empty, and the cross section must compute successfully; otherwise the user
			// action is skipped.
			if(this.radioButton_ControlXSection.Checked) {
				// 中心点をチェック
				if(!base.CheckSelectedListData()) return;

				// 既定断面
				funcXSectionControl();
			} else {
				// CheckXSectionUser also strips a trailing '+' from the combo text, so the
				// computation below sees the bare name.
				if(!CheckXSectionUser()) return;

				// 任意断面
				XSection xSec = new XSection();

				if(CalcXSectionUser(m_Data.DataCenter, this.comboBox_Center.Text, ref xSec) == true) {
					funcXSectionUser(xSec);
				}
			}
		}

		/// <summary>
		/// 編集ボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonEdit_Click(object sender, EventArgs e) {
			try {
				// Null when no row is selected or the index is out of range; in that case nothing
				// happens.
				XSectionData xSectionData = this.GetXSectionData();

				if(null != xSectionData) {

					XSection xSection = m_Data.XSection;
					// m_Data.XSection is read into a local because it is passed by ref, then
					// stored back only if the copy succeeds.
					if(XSectionEditTool.CopyComposedPoints(xSectionData.XSection, ref xSection)) {
						m_Data.XSection = xSection;

						// With more than one build form the user must pick one first; with zero or
						// one, index 0 is used directly.
						if(1 < xSectionData.XSection.BuildForm.Count) {
							MoveToThe_SelectBuildFormPage(xSectionData.XSection);
						} else {
							MoveToThe_XSecAddPage(xSectionData.XSection, 0);
						}

						// Remembered so the list scrolls back to this row when the page reloads
						// after editing.
						m_SelectedIndex = this.listView.GetSelectedIndex();
					}
				}
			} catch (Exception exception) {
				ExceptionMessage.Show(exception);
			}
		}

		/// <summary>
		/// 建築限界選択画面へ移動
		/// </summary>
		/// <param name="xSection">選択した建築限界が入った横断の建築帯付き中心点＋データ</param>
		private void MoveToThe_SelectBuildFormPage(XSection xSection) {
			// Created once; its OK handler continues to the edit page using the build form index
			// chosen there.
			if(null == m_SelectBuildForm) {
				m_SelectBuildForm = new SelectBuildForm();

				m_SelectBuildForm.ButtonOK_Click += new EventHandler(selectBuildForm_ButtonOK_Click);
				this.Add(m_SelectBuildForm);   // 追加したら必ずページ管理に入れる
			}

			m_SelectBuildForm.XSectionOrg = xSection;
			this.MoveToThePage(m_SelectBuildForm);
		}

		/// <summary>
		/// 建築限界選択画面でOKボタンが押された際のイベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void selectBuildForm_ButtonOK_Click(object sender, EventArgs e) {
			try {
				// Goes on with the same original section and the build form index the user picked.
				MoveToThe_XSecAddPage(m_SelectBuildForm.XSectionOrg, m_SelectBuildForm.Index);
			} catch (Exception excep) {
				ExceptionMessage.Show(excep);
			}
		}

		/// <summary>
		/// 横断図追加画面へ移動
		/// </summary>
		/// <param name="xSectionOrg">元の横断データ(建築帯付きの中心座標＋)</param>
		/// <param name="index">建築限界の適用インデックス</param>
		private void MoveToThe_XSecAddPage(XSection xSectionOrg, int index) {

			XSection xSection = m_Data.XSection;
			// Copies xSectionOrg with the chosen build form into the edit target. The center point
			// of build form 0 is then removed, so only the outer points stay editable.
			if(XSectionEditTool.CopyXSection(xSectionOrg, index, ref xSection)) {
				// 中心点削除
				DbBuildForm dbf = XSectionEditTool.GetBuildForm(xSection, 0);
				if(null != dbf) {
					XSectionEditTool.RemoveComposedPoint(ref xSection, dbf);
				}

				m_Data.XSection = xSection;

				// 座標名No増分(中心点を除く)
				int pointNameNo = 1;
				// Numbering starts from the code of the first remaining point, or 1 when no points
				// are left.
				if(1 <= xSection.ComposedPoints.Count) {
					pointNameNo = XSectionEditTool.GetPntNo(xSection.ComposedPoints[0].Code);
				}

				// 複製横断を保存
				m_Data.XSectionOrg = XSectionControlEx.CopyXSection(m_Data.DataCenter, xSectionOrg);

				// Overload with the edit type selects the add/edit page itself.
				MoveToThe_XSecAddPage(EditXSectionNameForm.TypeEdit.Edit, pointNameNo);
			}
		}

		/// <summary>
		/// 削除ボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonDelete_Click(object sender, EventArgs e) {
			try {
				// Deletion needs a Yes to the confirmation.
				if(DialogResult.Yes == MesBox.Show(Properties.Resources.MessageQue_Delete, MessageBoxIcon.Question)) {
					XSectionData xSectionData = this.GetXSectionData();

					if(null != xSectionData && null != xSectionData.XSection) {
						// 削除
						InputXSection.DeleteXSection(m_Data.DataCenter, xSectionData.XSection);
						// The shared edit data is rebuilt from the database, and the page reload
						// then refreshes the list, the form-data list and the buttons.
						XSectionEditTool.SetupData(m_Data.DataCenter);

						this.OnPageLoad();	// 表示更新
					}
				}
			} catch (Exception excep) {
				ExceptionMessage.Show(excep);
			}
		}

		/// <summary>
		/// 追加ボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonAdd_Click(object sender, EventArgs e) {
			try {
				// 編集対象をクリア
				m_Data.XSection = new XSection();
				m_Data.XSectionOrg = new XSection();
				// 編集対象にコピー
				XSectionData xSectionData = this.GetXSectionData();
				// With a row selected, the new section starts from that row's name and center
				// coordinate; without one it stays empty.
				if(null != xSectionData) {
					m_Data.XSection.Name = xSectionData.XSection.Name;
					m_Data.XSection.CenterCoordinate = xSectionData.XSection.CenterCoordinate;
				}

				// Point numbering starts at 1 for a new section.
				MoveToThe_XSecAddPage(EditXSectionNameForm.TypeEdit.Add, 1);
			} catch (Exception excep) {
				ExceptionMessage.Show(excep);
			}
		}

		/// <summary>
		/// 追加・編集ページへ移動
		/// </summary>
		private void MoveToThe_XSecAddPage(EditXSectionNameForm.TypeEdit type, int no) {
			// Created once around m_Data; later visits only change the mode and the starting point
			// number.
			if(null == m_EditXSectionName) {
				m_EditXSectionName = new EditXSectionNameForm(m_Data);

				this.Add(m_EditXSectionName);   // 追加したら必ずページ管理に入れる
			}

			m_EditXSectionName.Type = type;
			m_EditXSectionName.PointNameNo = no;
			this.MoveToThePage(m_EditXSectionName);
		}

		/// <summary>
		/// 詳細ボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonDetail_Click(object sender, EventArgs e) {
			try {
				DoModalCallBack(
					this.MoveToThe_ViewDetailXSectionControl,
					this.MoveToThe_ViewDetailXSectionUser);
			} catch (Exception excep) {
				ExceptionMessage.Show(excep);
			}
		}

		/// <summary>
		/// 横断図(設計済み横断)へ移動
		/// </summary>
		private void MoveToThe_ViewDetailXSectionControl() {
			try {
				// Same create-once pattern as the map page. This page is initialised from the list
				// view's current section and full list.
				if(null == this.m_ViewDetailXSectionControl) {
					this.m_ViewDetailXSectionControl = new ViewDetailXSectionControlForm(base.DataCenter);

					this.m_ViewDetailXSectionControl.OnButtonOKClick +=
						new EventHandler(this.viewDetailXSectionControlForm_ButtonOK_Click);	// OKボタンが押されたイベントをセット

					this.Add(this.m_ViewDetailXSectionControl);	// 追加したら必ずページ管理に入れる
				}
				this.m_ViewDetailXSectionControl.InitXSection(base.ListViewXSection.XSection, base.ListViewXSection.XSectionData);

				this.MoveToThePage(this.m_ViewDetailXSectionControl);
			} catch (Exception excep) {
				ExceptionMessage.Show(excep);
			}
		}

		/// <summary>
		/// 横断図(設計済み横断)でOKボタンが押された際のイベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void viewDetailXSectionControlForm_ButtonOK_Click(object sender, EventArgs e) {
			try {
				base.ListViewXSection.SelectXSection(this.m_ViewDetailXSectionControl.SelectedXSection);
			} catch(Exception excep) {
				ExceptionMessage.Show(excep);
			}
		}

		/// <summary>
		/// 入力値のチェック
		/// </summary>
		/// <returns></returns>
		private bool CheckXSectionUser() {
			// An empty center name shows a warning and stops the user-mode action.
			if(this.comboBox_Center.Text.Length == 0) {
				MesBox.Show(Properties.Resources.WarningNoNumber, MessageBoxIcon.Warning);
				return false;
			}

			this.comboBox_Center.Text = GetCenterName(this.comboBox_Center.Text);

			return true;
		}

		/// <summary>
		/// 中心側点名取得
		/// </summary>
		/// <param name="centerName"></param>
		/// <returns></returns>
		private static string GetCenterName(string centerName) {
			// A trailing '+' is dropped, so "A12+" becomes "A12". An empty string gives index -1,
			// fails the guard and is returned as is.
			int index = centerName.Length - 1;
			if(0 <= index && index < centerName.Length) {
				if('+' == centerName[index]) {	// '+'が存在したら取る
					centerName = centerName.Remove(index, 1);
				}
			}

			return centerName;
		}

		/// <summary>
		/// 入力テキスト欄から中心点名取得
		/// </summary>
		/// <param name="dc">データセンタ</param>
		/// <param name="centerName">中心側点名</param>
		/// <param name="xSection">横断</param>
		/// <returns></returns>
		private static bool CalcXSectionUser(DataCenter dc, string centerName, ref XSection xSection) {
			// With no registered cross-section list, a one-point section is built from the road
			// position. Otherwise the section at the computed cumulative distance is calculated
			// from the registered data.
			if(false == XSectionControl.CheckXsectionList(dc)) {
				// 横断登録なしならキロ程計算してみる
				RoadPosition pos;
				// On failure CalcRoadPosition is passed the WarningNoCalc message, and false stops
				// the caller.
				if(!ListMapSelectRoadForm.CalcRoadPosition(dc, ListMapSelectRoadForm.TypeSelect.Name, centerName, Properties.Resources.WarningNoCalc, out pos)) {
					return false;
				}

				// 横断情報を手動で作成し、横断を呼ぶ
				xSection.Clear();
				// -999 marks the section as not belonging to a registered station.
				xSection.StationNo = -999;	// 既定断面ではないのでエラーナンバー

				xSection.ComposedPoints = new List<ComposedPoint>();
				ComposedPoint point = new ComposedPoint();
				// The single point sits on the center line: offset 0, height equal to the center
				// Z, code "Fn0".
				point.Coordinate = new Coordinate(pos.CenterCoord.N, pos.CenterCoord.E, pos.CenterCoord.Z);
				point.Height = pos.CenterCoord.Z;
				point.CLLength = 0;
				point.Code = "Fn0";    // 常に”Fn0”
				xSection.ComposedPoints.Add(point);

				xSection.CumulativDist = pos.CumulativeDist;
				xSection.CenterCoordinate = new Coordinate(pos.CenterCoord.N, pos.CenterCoord.E, pos.CenterCoord.Z);
				// The name is derived from the cumulative distance, not from the typed center
				// name.
				xSection.Name = XSectionControlEx.GetXsectionName(xSection.CumulativDist);
			} else {
				// 登録があれば区間を計算し横断一覧作成
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				// 累積距離計算
				RoadPosition pos;
				// The wait cursor must be reset on this early return as well as after the
				// calculation.
				if(!ListMapSelectRoadForm.CalcRoadPosition(dc, ListMapSelectRoadForm.TypeSelect.Name, centerName, Properties.Resources.WarningNoCalc, out pos)) {
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
					return false;
				}

				// Fills the caller's XSection in place using the data center's cross-section type.
				XSectionControlEx.CalcXSection(dc, pos.CumulativeDist, xSection, dc.XSectType);

				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}

			return true;
		}

		/// <summary>
		/// 横断図(工事データ横断)へ移動
		/// </summary>
		/// <param name="xSec">横断データ</param>
		private void MoveToThe_ViewDetailXSectionUser(XSection xSec) {

			// Same as the user map path: the name is saved to history, and the page is created
			// once and then given the new section.
			this.comboBox_Center.WriteStack();

			if(null == this.m_ViewDetailXSectionUser) {
				this.m_ViewDetailXSectionUser = new ViewDetailXSectionUserForm(base.DataCenter);
				this.Add(this.m_ViewDetailXSectionUser);   // 追加したら必ずページ管理に入れる
			}

			this.m_ViewDetailXSectionUser.SelectedXSection = xSec;
			this.MoveToThePage(this.m_ViewDetailXSectionUser);
		}

		/// <summary>
		/// 終了ボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonCancel_Click(object sender, EventArgs e) {
			try {
				// Closes without a confirmation prompt, unlike the End menu, and passes false
				// where the End menu passes true.
				CloseAll(false);
			} catch(Exception exception) {
				ExceptionMessage.Show(exception);
			}
		}

		/// <summary>
		/// ラジオボタンのチェックボックスの状態が変わった際のイベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_RadioButton_CheckedChanged(object sender, EventArgs e) {
			try {
				// If neither radio button is checked, the list view is hidden as in user mode.
				bool modeXsection = false;

				if(this.radioButton_ControlXSection.Checked == true) {
					modeXsection = true;
				} else if(this.radioButton_UserXSection.Checked == true) {
					modeXsection = false;
				}

				// The list view is shown only in list mode, since user mode works from the combo
				// box instead.
				this.listView.Visible = modeXsection;
				SetButtonEnabled();
				SetButtonVisible(modeXsection);

				// Both radio buttons share this handler, so one switch can run it once for each
				// button; the mode saved is whichever is checked last.
				WriteReg();
			} catch (Exception exception) {
				ExceptionMessage.Show(exception);
			}
		}

		private void SetButtonVisible(bool mode) {
		}

		/// <summary>
		/// ListViewの選択列情報変更イベント
		/// </summary>
		/// <param name="sender">イベント発生源</param>
		/// <param name="e">空のイベントデータ</param>
		private void Event_ListView_SelectedIndexChanged(object sender, EventArgs e) {
			try {
				SetButtonEnabled();
			} catch (Exception exception) {
				ExceptionMessage.Show(exception);
			}
		}

		/// <summary>
		/// 追加時に呼ばれるpublicデリゲート関数
		/// </summary>
		/// <param name="xSectionData">追加確認するための横断データ</param>
		/// <returns></returns>
		private bool ListViewXSection_AddListing(XSectionData xSectionData) {
			// Called by the list view while it adds rows; the result tells whether the row has
			// registered form data.
			return IsOnXSectionFormData(xSectionData, m_XSectionFormDataList);
		}

		/// <summary>
		/// 中心点一覧を表示ボタンを押した際のイベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonCPntList_Click(object sender, EventArgs e) {
			try {
				// Limits the picker to center points before opening its list view; the OK result
				// arrives in Event_SelectCoordButtonOK_Click.
				m_CoordSelect.SearchPointType = CoordSelectModule.Type.CenterPoint;
				m_CoordSelect.SelectListCoord(this, m_CoordCenter);
			} catch (Exception exception) {
				ExceptionMessage.Show(exception);
			}
		}

		/// <summary>
		/// 中心点を範囲から選択ボタンを押した際のイベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonCPntMap_Click(object sender, EventArgs e) {
			try {
				this.m_CoordSelect.SearchPointType = CoordSelectModule.Type.CenterPoint;
				this.m_CoordSelect.SelectMapCoord(this, m_CoordCenter);
			} catch (Exception exception) {
				ExceptionMessage.Show(exception);
			}
		}

		/// <summary>
		/// 座標選択画面でOKボタンが押された際のイベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_SelectCoordButtonOK_Click(object sender, EventArgs e) {
			try {
				// The text is put through AppResources.AddPlus. GetCenterName strips a trailing
				// '+' before the name is used.
				m_CoordCenter = m_CoordSelect.SurveyCoordinate;
				comboBox_Center.Text = AppResources.AddPlus(m_CoordCenter.PointName);
				m_CoordSelectOK = true;
			} catch (Exception exception) {
				ExceptionMessage.Show(exception);
			}
		}

		#region virtual関数オーバーライド
		/// <summary>
		/// ページががアクティベートされたとき
		/// </summary>
		protected override void OnActivated() {
			try {
				base.OnActivated();
				// Runs once after a coordinate pick. Focus goes to the combo box with the caret
				// after the last character.
				if (m_CoordSelectOK == true) {
					m_CoordSelectOK = false;

					this.comboBox_Center.Focus();
					this.comboBox_Center.Select(this.comboBox_Center.Text.Length, 0);
				}
			} catch (Exception exception) {
				ExceptionMessage.Show(exception);
			}
		}

		/// <summary>
		/// ページがロードされたときに行うイベント
		/// </summary>
		protected override void OnPageLoad() {
			try {
				// Loaded first, so SetButtonEnabledMain and the AddListing handler compare against
				// current data.
				m_XSectionFormDataList = XSectionDataEditDB.GetListDbXSectionFormData(DataCenter);

				// 親クラスの処理
				base.OnPageLoad();

				// Buttonの状態設定
				SetButtonEnabled();

				// レジストリから復元
				ReadReg();

				// 中心点座標コンボボックス設定
				this.comboBox_Center.ReadStack(XSectionEditReg.StackCenterNameUser, string.Empty);

				// リスト表示を最初（前回の次の列）に戻す
				if (m_SelectedIndex != -1) {
					// Scrolls back to the row that was being edited, then clears the index so
					// later loads do not scroll.
					listView.ScrollToSelectedItems(m_SelectedIndex);
				}
				m_SelectedIndex = -1;
			} catch (Exception exception) {
				ExceptionMessage.Show(exception);
			}
		}

		/// <summary>
		/// ButtonのEnabled状態設定
		/// </summary>
		private void SetButtonEnabled() {
			// Add, edit and delete are shown only in list mode and only for a TSForm2006 job. Edit
			// and delete are then further limited to form-registered rows.
			if(this.radioButton_ControlXSection.Checked == true) {
				ButtonVisible = true;

				if (m_Data.DataCenter.JobInfo.JobType == JobType.TSForm2006) {
					SetButtonEnabledMain();
				} else {
					ButtonVisible = false;
				}
			} else {
				ButtonVisible = false;
			}
		}

		/// <summary>
		/// DataCenterがNullでない場合の追加、削除、編集のEnabled状態設定
		/// </summary>
		private void SetButtonEnabledMain() {
			// No selection leaves mode false, disabling edit and delete; add is not changed here.
			XSectionData xSectionData = this.GetXSectionData();

			bool mode = false;  // Defaultはfalse
			if(null != xSectionData) {
				mode = IsOnXSectionFormData(xSectionData, m_XSectionFormDataList);
			}

			// 編集と削除は、追加した設計横断のみ押せるように
			button_Edit.Enabled = mode;
			button_Delete.Enabled = mode;
		}

		/// <summary>
		/// Writes through the aliases set by SetButtonInstance, so it must not run before that
		/// call.
		/// </summary>
		private bool ButtonVisible {
			set {
				this.button_Add.Visible = value;
				this.button_Edit.Visible = value;
				this.button_Delete.Visible = value;
			}
		}
		#endregion

		#region Private
		/// <summary>
		/// 今回範囲表示の選択している横断を取得
		/// </summary>
		/// <returns></returns>
		private XSectionData GetXSectionData() {
			// Uses the list view's selected index against the ListViewXSection data; this assumes
			// the two are in the same order.
			return GetXSectionData(this.listView.GetSelectedIndex(), this.ListViewXSection.XSectionData);
		}

		/// <summary>
		/// 引数のリストから指定のインデックスの横断を取得
		/// </summary>
		/// <param name="index">インデックス</param>
		/// <param name="listData">横断リスト</param>
		/// <returns></returns>
		private static XSectionData GetXSectionData(int index, List<XSectionData> listData) {
			// Negative index, null list or index past the end all return null.
			if(0 <= index && null != listData && 0 <= index && index < listData.Count) {
				return listData[index];
			}

			return null;
		}

		/// <summary>
		/// 引数の横断の設計済みかを確認する
		/// </summary>
		/// <param name="xSecData">横断</param>
		/// <param name="listData">整備済み横断リスト</param>
		/// <returns></returns>
		private static bool IsOnXSectionFormData(XSectionData xSecData, List<DbXSectionFormData> listData) {
			// Any null link in the chain counts as not registered.
			if(null == xSecData ||
				null == xSecData.XSection ||
				null == xSecData.XSection.DbXSection ||
				null == listData) {
				return false;
			}

			foreach(DbXSectionFormData dbXSecForm in listData) {
				// Matching is by XSectionID only; the first match returns true.
				if(dbXSecForm.XSectionID == xSecData.XSection.DbXSection.XSectionID) {
					return true;
				}
			}

			return false;
		}

		#endregion

		/// <summary>
		/// 地図画面に遷移するボタンが押された場合の処理。
		/// </summary>
		protected internal override void OnButtonMapClicked() {
			try {
				DoModalCallBack(
					this.MoveToThe_MapAllControl,	// 既定断面地図ボタン
					this.MoveToThe_MapAllUser);		// 任意断面地図ボタン
			} catch (Exception excep) {
				ExceptionMessage.Show(excep);
			}
		}

		/// <summary>
		/// 既定横断の全域図へ移動
		/// </summary>
		private void MoveToThe_MapAllControl() {
			// In list mode the whole-area map is given the list view's current section.
			this.MoveToThe_MapAllUser(this.ListViewXSection.XSection);
		}

		/// <summary>
		/// 横断の全域図へ移動
		/// </summary>
		/// <param name="xSection">横断</param>
		private void MoveToThe_MapAllUser(XSection xSection) {
			// The whole-area map is held in XSectionDataPageManage instead of in this form, so
			// later calls through that holder reuse the same page.
			if(null == XSectionDataPageManage.MapAllForm) {
				XSectionDataPageManage.MapAllForm = new MapAllForm(base.DataCenter);

				this.Add(XSectionDataPageManage.MapAllForm);   // 追加したら必ずページ管理に入れる
			}

			XSectionDataPageManage.MapAllForm.XSection = xSection;
			this.MoveToThePage(XSectionDataPageManage.MapAllForm);
		}

		/// <summary>
		/// Endメニューの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void OnMenuItemEndClick(object sender, EventArgs e) {
			try {
				// Confirms before closing all pages, passing true, unlike the cancel button.
				if(DialogResult.Yes == MesBox.Show(Properties.Resources.MessageExsitXSectionData, MessageBoxIcon.Question)) {
					CloseAll(true);
				}
			} catch (Exception exception) {
				ExceptionMessage.Show(exception);
			}
		}

		#region レジストリ
		/// <summary>
		/// レジストリから横断形状情報呼び出し
		/// </summary>
		private void ReadReg() {
			// A missing value defaults to 0, which selects list mode; any other stored number
			// selects user mode.
			int xsectionWay = (int)RegistryMgr.GetValue(XSectionEditReg.RegRoot, XSectionEditReg.RegXSectionWay, 0);
			bool modeXsection = (0 == xsectionWay) ? true : false;
			// Setting Checked can raise CheckedChanged, which refreshes the buttons and writes the
			// value back.
			this.radioButton_ControlXSection.Checked = modeXsection;
			this.radioButton_UserXSection.Checked = !modeXsection;
		}

		/// <summary>
		/// レジストリに横断形状情報を書き込む
		/// </summary>
		private void WriteReg() {
			// Stored as 0 for list mode and 1 for user mode, matching ReadReg.
			int xsectionWay = this.radioButton_ControlXSection.Checked ? 0 : 1;
			RegistryMgr.SetValue(XSectionEditReg.RegRoot, XSectionEditReg.RegXSectionWay, xsectionWay);
		}
		#endregion

		#region ボタン実体取得

		/// <summary>
		/// ボタン設定
		/// </summary>
		private void SetButtonInstance() {
			// The designer wires the base panel's first three buttons to the add, delete and edit
			// handlers, and these fields alias them so the rest of the class can use those names.
			this.button_Add = this.button_First;
			this.button_Delete = this.button_Second;
			this.button_Edit = this.button_Third;
		}

		#region button, RadioButtonのClick, CheckedChanged
		/// <summary>
		/// The designer wires the fourth panel button here; it opens the cross-section map through
		/// DoModalCallBack.
		/// </summary>
		private void button_XSectionMap_Click(object sender, EventArgs e) {
			Event_ButtonXSectionMap_Click(sender, e);
		}
		/// <summary>
		/// 編集ボタン
		/// </summary>
		/// <param name="sender">イベント発生源</param>
		/// <param name="e">空のイベントデータ</param>
		private void button_Edit_Click(object sender, EventArgs e) {
			this.Event_ButtonEdit_Click(sender, e);
		}

		private void button_Delete_Click(object sender, EventArgs e) {
			this.Event_ButtonDelete_Click(sender, e);
		}

		private void button_Add_Click(object sender, EventArgs e) {
			this.Event_ButtonAdd_Click(sender, e);
		}

		/// <summary>
		/// Bound to the form's OK button in the designer, so OK opens the detail view.
		/// </summary>
		private void button_Detail_Click(object sender, EventArgs e) {
			this.Event_ButtonDetail_Click(sender, e);
		}

		private void form_ButtonCancel_Click(object sender, EventArgs e) {
			this.Event_ButtonCancel_Click(sender, e);
		}

		private void radioButton_CheckedChanged(object sender, EventArgs e) {
			this.Event_RadioButton_CheckedChanged(sender, e);
		}

		/// <summary>
		/// ListViewの選択列が変更情報変更イベント
		/// </summary>
		/// <param name="sender">イベント発生源</param>
		/// <param name="e">空のイベントデータ</param>
		private void listView_SelectedIndexChanged(object sender, EventArgs e) {
			this.Event_ListView_SelectedIndexChanged(sender, e);
		}

		private void button_CPntList_Click(object sender, EventArgs e) {
			this.Event_ButtonCPntList_Click(sender, e);
		}

		private void button_CPntMap_Click(object sender, EventArgs e) {
			this.Event_ButtonCPntMap_Click(sender, e);
		}
		#endregion

		#endregion
	}
}
