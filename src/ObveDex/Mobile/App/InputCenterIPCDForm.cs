/*
 * Lets the user enter or edit the IP points of a center line one page at a time: the point, radius
 * R, parameters A1 and A2, a hairpin flag and its turning direction. All state lives in the shared
 * CenterLineData. PageNumber picks the entry. IPList and the list view hold the saved entries.
 * TempCoord holds the point chosen on the current page. InitializeComponentData loads the controls
 * for the current page. OK saves through AddIPList or InsertIPList and moves to the next page.
 * Cancel steps back a page or closes, after CheckExistNewInputData asks about unsaved input.
 * Points arrive from the combo box module, the list screen or the map screen, and each path stores
 * them in TempCoord with CoordID set to 0.
 */
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 中心線入力(IP座標法)フォーム
	/// </summary>
	internal sealed class InputCenterIPCDForm : BaseFormNextPrev
	{
		//--------------------------------------------------------------------
		// メンバ変数
		//--------------------------------------------------------------------
		/// <summary>入力項目まとめデータ</summary>
		private CenterLineData m_data;

		/// <summary>
		/// Set by SetButtonInstance to the base form's button_First. The designer labels that
		/// button as the finish button and wires it to button_Finish_Click.
		/// </summary>
		private BaseButton button_Finish;

		//--------------------------------------------------------------------
		// コンストラクタ・デストラクタ
		//--------------------------------------------------------------------

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="data">入力項目まとめデータ</param>
		public InputCenterIPCDForm(CenterLineData data)
		{
			// m_data must be set before InitializeSelectCoord and InitializeComponentData, because
			// both read it. InitializeComponent must run before the controls are touched. Any
			// exception is only shown, so the form can be left partly initialised.
			try {
				// 入力項目まとめデータ
				m_data = data;

				// ボタンインスタンス設定
				this.SetButtonInstance();				
				
				// ｺﾝﾎﾟｰﾈﾝﾄの初期化
				this.InitializeComponent();

				// 背景色をパネルに合わせる
				this.panel_Direction.BackColor = this.BackColor;
				this.button_List.Icon = AppResources.LoadIcon(IconType.SelectList);
				this.button_Map.Icon = AppResources.LoadIcon(IconType.SelectMap);
				
				// 座標データ選択機能 初期化
				this.InitializeSelectCoord();
				
				// フォーム変数初期化
				this.InitializeComponentData();
				
				// ONE and INSERT edit a single entry. In these modes Cancel closes the form, and
				// the end menu and finish button are hidden.
				if (m_data.EditMode == CenterLineData.EditModeT.ONE || m_data.EditMode == CenterLineData.EditModeT.INSERT) {
					this.ButtonCancelType = ButtonCancelType.Close;
					this.MenuItemEndVisible = false;	//２点間・挿入は終了メニューを非表示
					this.button_Finish.Visible = false;
				}
			}
			catch (Exception ex) {
				ExceptionMessage.Show(ex);
			}
		}

		//--------------------------------------------------------------------
		// メソッド
		//--------------------------------------------------------------------
		#region WriteComboBoxStack
		/// <summary>
		/// 前ﾊﾟﾗﾒｰﾀ、後ﾊﾟﾗﾒｰﾀ、半径のスタック情報スタック保存
		/// </summary>
		private void WriteComboBoxStack() {
			// Saves the R, A1 and A2 history. It is called only after an entry has been saved
			// successfully.
			this.comboBox_R.WriteStack();
			this.comboBox_A1.WriteStack();
			this.comboBox_A2.WriteStack();
		}
		#endregion

		#region InitializeComponentData
		/// <summary>
		/// フォーム変数初期化
		/// </summary>
		private void InitializeComponentData()
		{
			//--------------------------
			// 変数初期化
			//--------------------------
			this.comboBox_PT.SelectedIndexChanged -= this.comboBox_PT_SelectedIndexChanged;

			// 計画点
			this.SetComboBoxItems(true);
			// The point handler was detached above, so loading items and clearing the index here
			// does not run the selection logic. It is attached again at the end of this method.
			this.comboBox_PT.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.RoadPointName), string.Empty);
			this.comboBox_PT.SelectedIndex = -1;

			// 半径
			this.comboBox_R.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.Radius), (Distance)0);

			// 前パラメータ
			this.comboBox_A1.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.ParamA1), (Distance)0);

			// 後パラメータ
			this.comboBox_A2.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.ParamA2), (Distance)0);

			// 入力項目初期化
			if (m_data.PageNumber >= m_data.ListView.Items.Count || m_data.EditMode == CenterLineData.EditModeT.INSERT) {
				
				// A page past the list or insert mode starts blank. For example, with 3 rows in
				// the list view, page 3 or higher lands here. A null TempCoord means no point has
				// been chosen yet.
				this.comboBox_PT.Text = string.Empty;
				m_data.TempCoord = null;
				this.comboBox_R.Data = (Distance)0;
				this.comboBox_A1.Data = (Distance)0;
				this.comboBox_A2.Data = (Distance)0;
				this.checkBox_hairpin.Checked = false;
				this.panel_Direction.Visible = false;
				
			} else {
				
				// PageNumber is 1-based, so page 2 shows IPList[1].
				int Row = m_data.PageNumber - 1;
				DbPI ip = m_data.IPList[Row];
				
				// IP（計画点）
				this.comboBox_PT.SetComboBoxItems(ip.PointCtrl.PointName, 0);
				// TempCoord is rebuilt from the stored IP so that CheckExistNewInputData can
				// compare it against the entry later.
				m_data.TempCoord = CoordinateControl.ConvertToSurveyCoordinate(ip);
				m_data.TempCoord.CoordID = 0;
				
				// 半径
				this.comboBox_R.Data = ip.R;
				
				// 前パラ
				this.comboBox_A1.Data = (Distance)((double)ip.A1);
				
				// 後パラ
				this.comboBox_A2.Data = (Distance)((double)ip.A2);
				
				// ヘアピン
				this.checkBox_hairpin.Checked = ip.IPType == IPType.Hairpin;
				// The direction panel is shown only for hairpins.
				if (this.checkBox_hairpin.Checked){
					this.panel_Direction.Visible = true;
				}else{
					this.panel_Direction.Visible = false;
				}
				
				// 方向
				if (ip.Direction == DirectionType.CCW) {
					// Any direction other than CCW is shown as CW.
					this.radioButton_CCW.Checked = true;
				} else {
					this.radioButton_CW.Checked = true;
				}
			}
			
			this.comboBox_PT.SelectedIndexChanged += this.comboBox_PT_SelectedIndexChanged;
			
			// フォーカスセット
			this.comboBox_PT.Focus();
		}
		#endregion

		//--------------------------------------------------------------------
		#region SetComboBoxItems
		/// <summary>
		/// 座標選択コンボボックスアイテム登録
		/// </summary>
		/// <param name="editFlg">座標編集機能の有無（true:あり false:なし）</param>
		private void SetComboBoxItems(bool editFlg)
		{
			// Builds the fixed entries that come before the point names: "new point" always, plus
			// "edit point" when editFlg is true.
			List<string> list = new List<string>();
			list.Clear();
			list.Add(AppResources.ComboBox_NewPoint);

			// The handler is detached first so it is attached at most once, even though this
			// method runs on every page load.
			this.m_CoordSelect.SelectedIndexChangedSecond -= this.CoordSelect_SelectedIndexChangedSecond;
			if (editFlg) {
				list.Add(Resources.ComboBox_EditPoint);
				this.m_CoordSelect.SelectedIndexChangedSecond += this.CoordSelect_SelectedIndexChangedSecond;
			}
			else {
				this.m_CoordSelect.SelectedIndexChangedSecond -= this.CoordSelect_SelectedIndexChangedSecond;
			}

			// These fixed entries become AddString, whose count the selection handler uses as an
			// offset.
			this.comboBox_PT.SetAddString(list);
		}
		#endregion

		//--------------------------------------------------------------------
		#region InitializeSelectCoord
		/// <summary>
		/// 座標データ選択機能 初期化
		/// </summary>
		private void InitializeSelectCoord()
		{
			// 座標データ選択機能
			if (this.m_CoordSelect == null) {
				// The module is created once and reused. It is then bound to comboBox_PT and the
				// current data settings.
				this.m_CoordSelect = new CoordSelectModule(m_data.DataCenter);
			}
			this.m_CoordSelect.ComboBox = this.comboBox_PT;
			this.m_CoordSelect.SearchPointType = CoordSelectModule.Type.ExceptionRoadPoint;
			this.m_CoordSelect.IsExistSameName = m_data.ExistSameName;

		}
		#endregion

		/// <summary>
		/// アクティブ
		/// </summary>
		protected override void OnActivated(){
			base.OnActivated();	
		}

		#region OnPageLoad
		/// <summary>
		/// 次ページでロード時に内容再描画
		/// </summary>
		protected override void OnPageLoad()
		{
			// Each page load rebuilds the controls from the current PageNumber.
			base.OnPageLoad();
			
			// フォーム変数初期化
			this.InitializeComponentData();
		}
		#endregion

		#region OnPageDicrement
		/// <summary>
		/// 前ページでロード時に内容再描画
		/// </summary>
		protected override void OnPageDecrement()
		{
			base.OnPageDecrement();
			
			// m_selectingFlg is set by the List and Map buttons. The next decrement after such a
			// click only clears the flag and does not reload, so the point set by
			// listmap_ButtonOK_Click stays in place.
			if(!this.m_selectingFlg) {
				
				// フォーム変数初期化
				this.InitializeComponentData();

			} else {
				//フラグオフ
				this.m_selectingFlg = false;
			}
		}
		#endregion
	
		//--------------------------------------------------------------------		
		#region Event_ButtonList_Click
		private void Event_ButtonList_Click(object sender, EventArgs e)
		{
			// The flag is set before the callback is handed over. The chosen coordinate comes back
			// as the sender of listmap_ButtonOK_Click.
			try {
				// 選択中のフラグON
				this.m_selectingFlg = true;

				// 一覧ボタン
				m_data.ListButton(new EventHandler(this.listmap_ButtonOK_Click));
				
			}
			catch(Exception ex) {
				ExceptionMessage.Show(ex);
			}
		}
		#endregion
		
		#region listmap_ButtonOK_Click
		/// <summary>
		/// 座標データ一覧フォーム「OK」ボタンの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void listmap_ButtonOK_Click(object sender, EventArgs e)
		{
			try {
				// The sender is the chosen SurveyCoordinate, not a control. A failed cast is
				// caught and shown.
				SurveyCoordinate coord = (SurveyCoordinate)sender;
				coord.CoordID = 0;	//リスト画面から渡された座標は必ずデータベースオープン済みであるが、事故防止のため特にIDに対するチェックを行わない

				// 計画点
				this.comboBox_PT.SelectedIndexChanged -= this.comboBox_PT_SelectedIndexChanged;
				// The handler is detached just before this call and attached again just after, so
				// replacing the items does not run the selection logic.
				this.comboBox_PT.SetComboBoxItems(coord.PointName, coord.CoordID);
				this.comboBox_PT.SelectedIndexChanged += this.comboBox_PT_SelectedIndexChanged;
				m_data.TempCoord = coord;

			}
			catch (Exception ex) {
				ExceptionMessage.Show(ex);
			}
		}
		#endregion
		
		#region Event_ButtonMap_Click
		/// <summary>
		/// Works the same way as the List button, but opens the map instead.
		/// </summary>
		private void Event_ButtonMap_Click(object sender, EventArgs e)
		{
			try {
				// 選択中のフラグON
				this.m_selectingFlg = true;
				
				// 地図ボタン
				m_data.MapButton(new EventHandler(this.listmap_ButtonOK_Click));
				
			}
			catch(Exception ex) {
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

		//--------------------------------------------------------------------
		private CoordSelectModule m_CoordSelect;
		// 計画点ｺﾝﾎﾞﾎﾞｯｸｽの変更前のインデックス
		private int m_ComboBoxPt_OldSelectedIndex = -1;
		// 選択中のフラグ
		private bool m_selectingFlg;

		#region comboBox_PT_SelectedIndexChanged
		/// <summary>
		/// 計画点 SelectedIndexChanged
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_comboBox_PT_SelectedIndexChanged(object sender, EventArgs e)
		{
			// コンボボックスのインデックス変更
			SurveyCoordinate coord = m_CoordSelect.SelectedIndexChanged();
			// IDを必ず0にする。
			if (coord != null && !string.IsNullOrEmpty(coord.PointName)) {
				// A coordinate with a name becomes TempCoord with CoordID 0, and its name is put
				// into the combo box.
				coord.CoordID = 0;
				this.comboBox_PT.SetComboBoxItems(coord.PointName, coord.CoordID);
				m_data.TempCoord = coord;
			}

			// 変更前のコンボボックスのインデックスを保管
			int offset = this.comboBox_PT.AddString.Count;
			// Indexes below the offset are the fixed entries. Only a real point index is
			// remembered so the edit path can restore it. For example, with offset 2, index 1
			// (edit) is not stored but index 2 is.
			if ((this.comboBox_PT.SelectedIndex - offset) >= 0) {
				m_ComboBoxPt_OldSelectedIndex = this.comboBox_PT.SelectedIndex;
			}

			// Afterwards the selection goes to index 2 if the list has more than two items.
			// Otherwise it is cleared.
			if (this.comboBox_PT.Items.Count > 2) {
				this.comboBox_PT.SelectedIndex = 2;
			}
			else {
				this.comboBox_PT.SelectedIndex = -1;
			}
		}
		#endregion

		#region CoordSelect_SelectedIndexChangedSecond 座標入力機能（編集機能つき）
		// 座標入力機能（編集機能つき）
		private bool CoordSelect_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
		{
			// The point handler stays detached for the whole edit and is attached again on both
			// return paths.
			this.comboBox_PT.SelectedIndexChanged -= this.comboBox_PT_SelectedIndexChanged;
			// Editing needs a TempCoord that has a name. Without one, the method warns the user,
			// clears the selection and returns false.
			if (m_data.TempCoord == null || string.IsNullOrEmpty(m_data.TempCoord.PointName)) {
				// 入力データが無ければ編集できません
				MesBox.Show(Resources.MessageNotPermitEditData, MessageBoxIcon.Warning);
				this.comboBox_PT.SelectedIndex = -1;
				this.comboBox_PT.SelectedIndexChanged += this.comboBox_PT_SelectedIndexChanged;
				return false;
			}
			 
			// 座標入力（変数設置）
			SurveyCoordinate work = new SurveyCoordinate(m_data.TempCoord);

			// The dialog edits a copy. Cancel leaves TempCoord untouched, while OK copies the
			// first returned coordinate into it. In both cases the combo box is refilled and set
			// back to m_ComboBoxPt_OldSelectedIndex.
			using (InputRoadCoordinateForm workForm = new InputRoadCoordinateForm(m_data.DataCenter, work, m_data.ExistSameName)) {
				if (workForm.ShowDialog() == DialogResult.OK) {
					if (workForm.CoordinateList.Count > 0) {
						// Copy fills the existing TempCoord object instead of replacing the
						// reference.
						m_data.TempCoord.Copy(workForm.CoordinateList[0]);
						m_data.TempCoord.CoordID = 0;
						this.comboBox_PT.SetComboBoxItems(m_data.TempCoord.PointName, m_data.TempCoord.CoordID);
					}
				}
				else {
					this.comboBox_PT.SetComboBoxItems(m_data.TempCoord.PointName, m_data.TempCoord.CoordID);
				}
			}

			// 変更前のコンボボックスのインデックスに変更
			this.comboBox_PT.SelectedIndex = m_ComboBoxPt_OldSelectedIndex;
			this.comboBox_PT.SelectedIndexChanged += this.comboBox_PT_SelectedIndexChanged;
			return true;
		}
		#endregion
		
		#region Event_ButtonCancel_Click
		/// <summary>
		/// キャンセルボタンイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			// Stops when the base form's IsCancelOK is false.
			if (!this.IsCancelOK) {
				return;
			}
			
			// A true result means the user chose to keep unsaved input, so the form stays as it
			// is.
			if (this.CheckExistNewInputData()) {
				return;
			}
			
			if (m_data.EditMode == CenterLineData.EditModeT.ONE || m_data.EditMode == CenterLineData.EditModeT.INSERT) {
				this.Close();
			}
			else {
				// Steps back one page. Page 1 becomes 0 and the form closes. Page 3 becomes 2 and
				// the form reloads IPList[1].
				m_data.PageNumber--;
				if (m_data.PageNumber == 0) {
					this.Close();
				}
				else {
					this.InitializeComponentData();
				}
			}
		}
		#endregion
		
		#region Event_ButtonOK_Click
		/// <summary>
		/// OKボタンイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <param name="check">計画点需要か否か</param>
		private DialogResult Event_ButtonOK_Click(object sender, EventArgs e, bool check)
		{
			// 入力なしの場合
			if (!check && this.comboBox_PT.Text.Length == 0) {
				// When called from the end menu (check is false) with no point entered, the method
				// returns OK without saving, so the user can finish without a new entry.
				return DialogResult.OK;
			}

			// 必要項目の入力チェック
			if (check && this.comboBox_PT.Text.Length == 0) {
				// The OK button (check is true) requires a point name.
				MesBox.Show(Resources.MessageCheckInputData, MessageBoxIcon.Warning);
				return DialogResult.Cancel;
			}
			
			// A name alone is not enough: TempCoord must exist and IsExist2D must pass.
			if (this.m_data.TempCoord == null || !this.m_data.TempCoord.IsExist2D()) {
				MesBox.Show(Resources.MessageCheckInputData, MessageBoxIcon.Warning);
				return DialogResult.Cancel;
			}

			try {
				Cursor.Current = Cursors.WaitCursor;
				
				// 変更箇所のチェック
				if (m_data.EditMode != CenterLineData.EditModeT.INSERT) {
					// 入力された内容で変数チェック STEP①
					m_data.AddIPList(m_data.TempCoord, (double)this.comboBox_A1.Data,
					                 this.comboBox_R.Data, (double)this.comboBox_A2.Data,
					                 checkBox_hairpin.Checked, this.radioButton_CCW.Checked,
					                 m_data.PageNumber - 1);
					
					// Reloads the row from the IP just stored at index PageNumber-1. For example,
					// page 4 uses IPList[3].
					m_data.AddListView(m_data.PageNumber, m_data.IPList[m_data.PageNumber - 1]);
				}else{
					// 入力された内容で変数チェック STEP①
					m_data.InsertIPList(m_data.TempCoord, (double)this.comboBox_A1.Data,
					                 this.comboBox_R.Data, (double)this.comboBox_A2.Data,
					                 checkBox_hairpin.Checked, this.radioButton_CCW.Checked,
					                 m_data.PageNumber - 1);
					
					// Insert mode puts the entry at the same position instead of overwriting it.
					m_data.InsertListView(m_data.PageNumber, m_data.IPList[m_data.PageNumber - 1]);
				}
					
					// 前ﾊﾟﾗﾒｰﾀ、後ﾊﾟﾗﾒｰﾀ、半径のスタック情報スタック保存
					this.WriteComboBoxStack();
					
					// 変数解放
					m_data.TempCoord = null;
					
					// ページカウントアップ
					m_data.PageNumber++;
					
					// 対応するリスト位置に移動
					m_data.ListViewSelectChange(m_data.PageNumber);
					
					// By this point the entry is saved, the R/A1/A2 history is written, TempCoord
					// is cleared and PageNumber has moved forward.
					Cursor.Current = Cursors.Default;
					
					// ONE and INSERT close with OK. Other modes reload, which shows the next
					// stored IP or a blank page past the end.
					if (m_data.EditMode == CenterLineData.EditModeT.ONE || m_data.EditMode == CenterLineData.EditModeT.INSERT) {
						// ２点間・挿入ならOKで閉じる
						this.CloseOK();
					}
					else {
						// フォーム変数初期化
						this.InitializeComponentData();
					}
					
				return DialogResult.OK;

			}
			catch	(DCException ex) {
				// A DCException shows its message as a warning. In both catch blocks the form
				// closes and Cancel is returned.
				Cursor.Current = Cursors.Default;
				MesBox.Show(ex.Message, MessageBoxIcon.Warning);
				this.Close();
				return DialogResult.Cancel;

			}
			catch {
				// Any other exception closes the form without a message.
				Cursor.Current = Cursors.Default;
				this.Close();
				return DialogResult.Cancel;
			}
		}
		#endregion
		
		#region OnMenuItemEndClick
		/// <summary>
		/// 終了メニュー押下イベントハンドラ
		/// </summary>
		/// <param name="sender">an System.Object that contains the event data</param>
		/// <param name="e">an System.EventArgs that contains the event data. </param>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			//OKボタン処理
			if (this.Event_ButtonOK_Click(null, null, false) != DialogResult.OK) {
				// Saves the current page first, without requiring a point. If that fails, the form
				// stays open.
				return;
			}
			
			// 連続入力の場合は終了確認
			if (m_data.EditMode == CenterLineData.EditModeT.CONTINUOUS_BP) {
				// CONTINUOUS_BP asks ConfirmFinish first. Yes calls CloseAll(true). Exceptions
				// here are swallowed and the form stays open.
				try {
					if (CenterLineData.ConfirmFinish(m_data) == DialogResult.Yes) {
						this.CloseAll(true);
					}
				}
				catch {
				}
			}
			else {
				// All other modes close only this form.
				this.Close();
			}
			
		}
		#endregion

		#region Event_checkBox_hairpin_CheckStateChanged
		/// <summary>
		/// ヘアピンカーブ発生箇所チェックボックスチェックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_checkBox_hairpin_CheckStateChanged(object sender, EventArgs e){
			
			// Uses the same visibility rule as InitializeComponentData.
			if(checkBox_hairpin.Checked){
				panel_Direction.Visible = true;
			}else{
				panel_Direction.Visible = false;
			}
		}
		#endregion
		#region Event_checkBox_EndPt_CheckStateChanged
		/// <summary>
		/// 終点のチェックボックスチェックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_checkBox_EndPt_CheckStateChanged(object sender, EventArgs e)
		{
			// 隠している各項目に対し、表示せよ命令を出す
			this.comboBox_A1.Visible = true;
			this.comboBox_A2.Visible = true;
			this.comboBox_R.Visible = true;
			label_IP.Visible = true;
			label_A1.Visible = true;
			label_A2.Visible = true;
			label_R.Visible = true;
			checkBox_hairpin.Visible = true;
			// The direction panel is shown only while hairpin is checked. Otherwise its visibility
			// is left as it was.
			if(checkBox_hairpin.Checked){
				panel_Direction.Visible = true;
			}
		}
		#endregion
		
		
		#region CheckExistNewInputData
		/// <summary>
		/// 新規登録中、修正済み、の判断
		/// </summary>
		/// <returns>true:終了不能 false:終了可能</returns>
		private bool CheckExistNewInputData()
		{
			// 新規登録の場合
			if (m_data.PageNumber > m_data.IPList.Count) {
				// A page past IPList is a new entry. For example, with 3 IPs, page 4 is new. Any
				// point text or a nonzero A1, A2 or R counts as unsaved input. Answering Yes to
				// discard returns false (the form may close), and No returns true.
				if (this.comboBox_PT.Text.Length != 0 ||
					this.comboBox_A1.Data != (Distance)0 ||
					this.comboBox_A2.Data != (Distance)0 ||
					this.comboBox_R.Data != (Distance)0
				) {
					if (DialogResult.Yes == MesBox.Show(Resources.QueMes_DeleteInputData, MessageBoxIcon.Question)) {
						return false;
					}
					else {
						return true;
					}
				}
				else {
					return false;
				}
			}

			// 修正チェック
			bool changeFlg = false;
			// An existing entry is compared field by field with the controls.
			DbPI ip = m_data.IPList[m_data.PageNumber - 1];
			
			if (m_data.TempCoord != null) {
				// The point counts as changed if either its coordinate value or its name differs.
				if (!ip.CoordValue.Equals(m_data.TempCoord.Coordinate) ||
				    ip.PointCtrl.PointName != m_data.TempCoord.PointName
				) {
					changeFlg = true;
				}
			}
			// A1, A2 and R are compared with RoundCalc.Compare. Any nonzero result marks a change.
			if (RoundCalc.Compare((Distance)((double)ip.A1), this.comboBox_A1.Data) != 0)
			{
				changeFlg = true;
			}
			if (RoundCalc.Compare((Distance)((double)ip.A2), this.comboBox_A2.Data) != 0)
			{
				changeFlg = true;
			}
			if (RoundCalc.Compare(ip.R, this.comboBox_R.Data) != 0)
			{
				changeFlg = true;
			}
			// Turning the hairpin on or off counts as a change.
			if (ip.IPType == IPType.Hairpin && !checkBox_hairpin.Checked ||
			    ip.IPType == IPType.Normal && checkBox_hairpin.Checked)
			{
				changeFlg = true;
			}
			// A direction change counts only while the stored IP and the checkbox are both
			// hairpin.
			if (ip.IPType == IPType.Hairpin && checkBox_hairpin.Checked &&
			     ip.Direction == DirectionType.CW && radioButton_CCW.Checked ||
			    ip.IPType == IPType.Hairpin && checkBox_hairpin.Checked &&
			     ip.Direction == DirectionType.CCW && radioButton_CW.Checked)
			{
				changeFlg = true;
			}
			
			// 修正があった場合
			if (changeFlg) {
				// Yes discards the edits and returns false.
				if (DialogResult.Yes == MesBox.Show(Resources.QueMes_DeleteEditData, MessageBoxIcon.Question)) {
					return false;
				}
				else {
					return true;
				}
			}
			else {
				return false;
			}
		}
		#endregion



		/// <summary>
		/// Called before InitializeComponent, so button_Finish refers to the same button the
		/// designer configures as "終了".
		/// </summary>
		private void SetButtonInstance()
		{
			this.button_Finish = this.button_First;
		}

		/// <summary>
		/// These small handlers are the ones the designer attaches. Each one forwards to the
		/// matching Event_ method.
		/// </summary>
		private void button_List_Click(object sender, EventArgs e)
		{
			this.Event_ButtonList_Click(sender, e);
		}
		private void button_Map_Click(object sender, EventArgs e)
		{
			this.Event_ButtonMap_Click(sender, e);
		}

		private void comboBox_PT_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.Event_comboBox_PT_SelectedIndexChanged(sender, e);
		}

		/// <summary>
		/// The OK button requires a point (check is true). The returned DialogResult is ignored.
		/// </summary>
		private void baseButtonOK_Click(object sender, EventArgs e)
		{
			this.Event_ButtonOK_Click(sender, e, true);
		}
		
		private void InputCenterIPCDForm_ButtonCancelClick(object sender, EventArgs e)
		{
			this.Event_ButtonCancel_Click(sender, e);
		}
		private void checkBox_hairpin_CheckStateChanged(object sender, EventArgs e)
		{
			this.Event_checkBox_hairpin_CheckStateChanged(sender, e);
		}

		private void checkBox_EndPt_CheckStateChanged(object sender, EventArgs e)
		{
			this.Event_checkBox_EndPt_CheckStateChanged(sender, e);
		}

		/// <summary>
		/// The finish button runs the same path as the end menu.
		/// </summary>
		private void button_Finish_Click(object sender, EventArgs e)
		{
			this.OnMenuItemEndClick(sender, e);
		}

		//--------------------------------------------------------------------
		// デザイナ
		//--------------------------------------------------------------------
		private System.ComponentModel.IContainer components;
		private Label label_IP;
		private ComboBoxDistance comboBox_A2;
		private ComboBoxString comboBox_PT;
		private BaseButton button_Map;
		private Label label_A1;
		private Label label_A2;
		private BaseButton button_List;
		private Label label_R;
		/// <summary>
		/// All three distance boxes have a minimum of 0, and only R also gets a maximum of
		/// 999999.99.
		/// </summary>
		private ComboBoxDistance comboBox_R;
		private CheckBox checkBox_hairpin;
		private ComboBoxDistance comboBox_A1;
		private Panel panel_Direction;
		private RadioButton radioButton_CW;
		private RadioButton radioButton_CCW;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// Releases the designer container that owns the three distance combo boxes and
			// comboBox_PT.
			if (disposing && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.comboBox_A1 = new ComboBoxDistance(this.components);
			this.comboBox_A2 = new ComboBoxDistance(this.components);
			this.button_Map = new BaseButton();
			this.label_A2 = new Label();
			this.button_List = new BaseButton();
			this.comboBox_PT = new ComboBoxString(this.components);
			this.label_IP = new Label();
			this.label_A1 = new Label();
			this.label_R = new Label();
			this.comboBox_R = new ComboBoxDistance(this.components);
			this.checkBox_hairpin = new CheckBox();
			this.panel_Direction = new Panel();
			this.radioButton_CW = new RadioButton();
			this.radioButton_CCW = new RadioButton();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.panel_Direction.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_First
			// 
			this.button_First.TabIndex = 10;
			this.button_First.TabStop = false;
			this.button_First.Text = "終了";
			this.button_First.Visible = true;
			this.button_First.Click += new EventHandler(this.button_Finish_Click);
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.label_IP);
			this.panel_Top.Controls.Add(this.comboBox_A2);
			this.panel_Top.Controls.Add(this.panel_Direction);
			this.panel_Top.Controls.Add(this.checkBox_hairpin);
			this.panel_Top.Controls.Add(this.label_R);
			this.panel_Top.Controls.Add(this.comboBox_R);
			this.panel_Top.Controls.Add(this.comboBox_PT);
			this.panel_Top.Controls.Add(this.button_Map);
			this.panel_Top.Controls.Add(this.label_A1);
			this.panel_Top.Controls.Add(this.label_A2);
			this.panel_Top.Controls.Add(this.button_List);
			this.panel_Top.Controls.Add(this.comboBox_A1);
			this.panel_Top.Size = new Size(542, 180);
			// 
			// panel_Bottom
			// 
			this.panel_Bottom.Location = new Point(1, 182);
			this.panel_Bottom.Size = new Size(630, 33);
			this.panel_Bottom.Visible = false;
			// 
			// panel_Button
			// 
			this.panel_Button.Location = new Point(1, 238);
			this.panel_Button.Size = new Size(386, 32);
			// 
			// panel_ButtonOK
			// 
			this.panel_ButtonOK.Location = new Point(390, 237);
			// 
			// comboBox_A1
			// 
			this.comboBox_A1.DropDownStyleEx = ComboBoxStyle.DropDown;
			this.comboBox_A1.JobDepend = true;
			this.comboBox_A1.Location = new Point(140, 41);
			this.comboBox_A1.Min = 0D;
			this.comboBox_A1.Name = "comboBox_A1";
			this.comboBox_A1.Size = new Size(160, 26);
			this.comboBox_A1.TabIndex = 3;
			this.comboBox_A1.Unit = false;
			// 
			// comboBox_A2
			// 
			this.comboBox_A2.DropDownStyleEx = ComboBoxStyle.DropDown;
			this.comboBox_A2.JobDepend = true;
			this.comboBox_A2.Location = new Point(140, 97);
			this.comboBox_A2.Min = 0D;
			this.comboBox_A2.Name = "comboBox_A2";
			this.comboBox_A2.Size = new Size(160, 26);
			this.comboBox_A2.TabIndex = 5;
			this.comboBox_A2.Unit = false;
			// 
			// button_Map
			// 
			this.button_Map.Font = new Font("Tahoma", 11F);
			this.button_Map.ImagePosition = ImagePosition.Center;
			this.button_Map.Location = new Point(358, 13);
			this.button_Map.Name = "button_Map";
			this.button_Map.Size = new Size(70, 26);
			this.button_Map.Text = "マップ";
			this.button_Map.TabIndex = 0;
			this.button_Map.TabStop = false;
			this.button_Map.Click += new EventHandler(this.button_Map_Click);
			// 
			// label_A2
			// 
			this.label_A2.Font = new Font("Tahoma", 11F);
			this.label_A2.Location = new Point(15, 100);
			this.label_A2.Name = "label_A2";
			this.label_A2.Size = new Size(123, 20);
			this.label_A2.TabIndex = 9;
			this.label_A2.Text = "後ﾊﾟﾗﾒｰﾀ(A2):";
			// 
			// button_List
			// 
			this.button_List.Font = new Font("Tahoma", 11F);
			this.button_List.ImagePosition = ImagePosition.Center;
			this.button_List.Location = new Point(304, 13);
			this.button_List.Name = "button_List";
			this.button_List.Size = new Size(50, 26);
			this.button_List.Text = "一覧";
			this.button_List.TabIndex = 0;
			this.button_List.TabStop = false;
			this.button_List.Click += new EventHandler(this.button_List_Click);
			// 
			// comboBox_PT
			// 
			this.comboBox_PT.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_PT.JobDepend = true;
			this.comboBox_PT.Location = new Point(140, 13);
			this.comboBox_PT.Name = "comboBox_PT";
			this.comboBox_PT.Null = true;
			this.comboBox_PT.Size = new Size(160, 26);
			this.comboBox_PT.TabIndex = 0;
			this.comboBox_PT.TwoByte = StringType.TwoByte;
			this.comboBox_PT.SelectedIndexChanged += new EventHandler(this.comboBox_PT_SelectedIndexChanged);
			// 
			// label_IP
			// 
			this.label_IP.Font = new Font("Tahoma", 11F);
			this.label_IP.Location = new Point(15, 15);
			this.label_IP.Name = "label_IP";
			this.label_IP.Size = new Size(68, 20);
			this.label_IP.TabIndex = 0;
			this.label_IP.Text = "IP点:";
			// 
			// label_A1
			// 
			this.label_A1.Font = new Font("Tahoma", 11F);
			this.label_A1.Location = new Point(15, 43);
			this.label_A1.Name = "label_A1";
			this.label_A1.Size = new Size(119, 20);
			this.label_A1.TabIndex = 8;
			this.label_A1.Text = "前ﾊﾟﾗﾒｰﾀ(A1):";
			// 
			// label_R
			// 
			this.label_R.Font = new Font("Tahoma", 11F);
			this.label_R.Location = new Point(15, 71);
			this.label_R.Name = "label_R";
			this.label_R.Size = new Size(119, 20);
			this.label_R.TabIndex = 7;
			this.label_R.Text = "半径(R):";
			// 
			// comboBox_R
			// 
			this.comboBox_R.DropDownStyleEx = ComboBoxStyle.DropDown;
			this.comboBox_R.JobDepend = true;
			this.comboBox_R.Location = new Point(140, 69);
			this.comboBox_R.Max = 999999.99D;
			this.comboBox_R.Min = 0D;
			this.comboBox_R.Name = "comboBox_R";
			this.comboBox_R.Size = new Size(160, 26);
			this.comboBox_R.TabIndex = 4;
			this.comboBox_R.Unit = false;
			// 
			// checkBox_hairpin
			// 
			this.checkBox_hairpin.Font = new Font("MS UI Gothic", 11F);
			this.checkBox_hairpin.Location = new Point(25, 125);
			this.checkBox_hairpin.Name = "checkBox_hairpin";
			this.checkBox_hairpin.Size = new Size(100, 20);
			this.checkBox_hairpin.TabIndex = 0;
			this.checkBox_hairpin.TabStop = false;
			this.checkBox_hairpin.Text = "ヘアピン";
			this.checkBox_hairpin.CheckStateChanged += new EventHandler(this.checkBox_hairpin_CheckStateChanged);
			// 
			// panel_Direction
			// 
			this.panel_Direction.Controls.Add(this.radioButton_CW);
			this.panel_Direction.Controls.Add(this.radioButton_CCW);
			this.panel_Direction.Location = new Point(15, 148);
			this.panel_Direction.Name = "panel_Direction";
			this.panel_Direction.Size = new Size(280, 28);
			this.panel_Direction.TabIndex = 6;
			// 
			// radioButton_CW
			// 
			this.radioButton_CW.Checked = true;
			this.radioButton_CW.Font = new Font("MS UI Gothic", 11F);
			this.radioButton_CW.Location = new Point(150, 4);
			this.radioButton_CW.Name = "radioButton_CW";
			this.radioButton_CW.Size = new Size(72, 20);
			this.radioButton_CW.TabIndex = 0;
			this.radioButton_CW.TabStop = true;
			this.radioButton_CW.Text = "右回り";
			// 
			// radioButton_CCW
			// 
			this.radioButton_CCW.Font = new Font("MS UI Gothic", 11F);
			this.radioButton_CCW.Location = new Point(45, 4);
			this.radioButton_CCW.Name = "radioButton_CCW";
			this.radioButton_CCW.Size = new Size(70, 20);
			this.radioButton_CCW.TabIndex = 0;
			this.radioButton_CCW.Text = "左回り";
			// 
			// InputCenterIPCDForm
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.ButtonCancelType = ButtonCancelType.Prev;
			this.ClientSize = new Size(544, 272);
			this.HelpContents = "road_input_ip_coord2";
			this.MapTsIcon = MapTsType.Nothing;
			this.MenuItemEndString = "中心線入力を終了";
			this.MenuItemEndVisible = true;
			this.Name = "InputCenterIPCDForm";
			this.SIPEntType = SIPEntType.MoveNextControl;
			this.Text = "IP座標法";
			this.ButtonOKClick += new EventHandler(this.baseButtonOK_Click);
			this.ButtonCancelClick += new EventHandler(this.InputCenterIPCDForm_ButtonCancelClick);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.panel_Direction.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
