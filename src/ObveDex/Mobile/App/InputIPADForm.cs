/*
 * Runs a page-by-page entry form for the IPs of a centre line, where each page edits the entry of
 * m_data.IPList at index PageNumber - 1. OnPageLoad and each OK or Cancel step call
 * InitializeComponentData, which fills the controls from an existing IP or with defaults for a new
 * one. OK validates the input, writes the IP into CenterLineData by adding or inserting, saves the
 * combo histories and moves to the next page. Cancel moves back a page. Before leaving a page with
 * unsaved edits, CheckExistNewInputData asks whether to discard them. Modes ONE and INSERT handle
 * one IP and close after OK; other modes keep paging until an end point is entered and finishing
 * is confirmed.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using RoadData = ObveDex.Mobile.App.CenterLineData;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// IP角度距離法画面
	/// </summary>
	internal sealed partial class InputIPADForm : BaseFormNextPrev
	{
		#region メンバ変数

		/// <summary>中心線データ</summary>
		private CenterLineData m_data;

		#endregion
		#region Constructor

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="data">道路データ</param>
		public InputIPADForm(CenterLineData data)
		{
			try {
				m_data = data;
				// Must run before InitializeComponent and the mode check below, since both use
				// button_Finish through this alias.
				SetButtonInstance();
				InitializeComponent();

				//IA
				this.comboBox_IA.SetRoundDecimalMax();

				// Single-IP modes have no finish step, so the end menu item and the finish button
				// are hidden.
				if ((m_data.EditMode == CenterLineData.EditModeT.ONE) ||
					(m_data.EditMode == CenterLineData.EditModeT.INSERT))
				{
					this.ButtonCancelType = ButtonCancelType.Cancel;
					this.MenuItemEndVisible = false;
					//終了ボタンを隠す
					button_Finish.Visible = false;
				}
			}
			catch (Exception ex) {
				// Constructor failures are shown to the user, not thrown, so the form may still
				// open partly initialised.
				ExceptionMessage.Show(ex);
			}
		}


		#endregion

		/// <summary>
		/// スタック書き込み
		/// </summary>
		void WriteComboBoxStack()
		{
			// Called only after an IP was stored successfully, so rejected input never enters the
			// histories.
			this.comboBox_R.WriteStack();
			this.comboBox_A1.WriteStack();
			this.comboBox_A2.WriteStack();
			// The distance history is written only when the method is IPAngDist. The other
			// histories are always written.
			if (this.m_data.Method == HorizontalMethod.IPAngDist)
				this.comboBox_IPLength.WriteStack();
			this.comboBox_IA.WriteStack();
			this.comboBox_PT.WriteStack();
		}

		#region 初期化関数
		/// <summary>
		/// コントロール内データ初期化
		/// </summary>
		private void InitializeComponentData()
		{
			// Zero-based index of the IP this page edits; for example, page 3 edits IPList[2].
			var a = m_data.PageNumber - 1;

			//スタック読み込み
			this.comboBox_R.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.Radius));
			// Loads each combo's history list before any value is set on it.
			this.comboBox_A1.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.ParamA1));
			this.comboBox_A2.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.ParamA2));
			this.comboBox_PT.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.IPName), this.m_data.DataCenter.Prefix.PrefixNO);
			this.comboBox_IA.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.Angle));
			this.comboBox_IPLength.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.Length));

			// A page past the end of the list, or any insert, starts a new IP. For example, with 2
			// IPs stored, page 3 is new and a = 2.
			if ((m_data.PageNumber > m_data.IPList.Count) ||
				(m_data.EditMode == CenterLineData.EditModeT.INSERT))
			{
				if (m_data.PageNumber == 1)
				{
					// The first IP gets the next name after the prefix.
					this.comboBox_PT.Text = m_data.DataCenter.Prefix.PrefixIP;
					this.comboBox_IA.Data = this.m_data.Horizontal.TangentAngle;
					this.comboBox_PT.Text = PointNameUtility.IncrementPointName(this.comboBox_PT.Text);
				}
				else
				{
					this.comboBox_IA.Data = this.m_data.IPList[a - 1].IA;
					if (m_data.EditMode == CenterLineData.EditModeT.INSERT)
					{
						// An insert starts with an empty name, which the OK check refuses until
						// the user types one.
						this.comboBox_PT.Text = string.Empty;
					}
					else
					{
						// Continues the naming from the previous IP, e.g. the name after
						// IPList[1]'s name when a = 2.
						this.comboBox_PT.Text = PointNameUtility.IncrementPointName(
							this.m_data.IPList[a - 1].PointCtrl.PointName);
					}
				}
				// All numeric fields start at zero, and the end-point box is offered unchecked.
				this.comboBox_IPLength.Data = 0.0;
				this.comboBox_R.Data = 0.0;
				this.comboBox_A1.Data = 0.0;
				this.comboBox_A2.Data = 0.0;
				this.comboBox_IA.Data = 0.0;
				this.checkBox_hairpin.Checked = false;
				this.checkBox_EndPt.Visible = true;
				this.checkBox_EndPt.Checked = false;
			}
			else
			{
				// An existing IP is being edited, so its stored values are shown.
				var pi = this.m_data.IPList[a];
				this.comboBox_PT.Text = pi.PointCtrl.PointName;
				this.comboBox_R.Data = pi.R;
				this.comboBox_A1.Data = pi.A1.Value;
				this.comboBox_A2.Data = pi.A2.Value;
				this.checkBox_hairpin.Checked = pi.IPType == IPType.Hairpin;
				this.comboBox_IA.Data = pi.IA;
				this.comboBox_IPLength.Data = pi.Distance;
				// Keeps the IP's current coordinate in TempCoord, with CoordID cleared.
				this.m_data.TempCoord = CoordinateControl.ConvertToSurveyCoordinate(this.m_data.IPList[a]);
				this.m_data.TempCoord.CoordID = 0;
				//終点の場合　終点チェックを表示
				if (a == (m_data.IPList.Count - 1))
				{
					// Only the last IP may be marked as the end point.
					checkBox_EndPt.Visible = true;
				}
				else
				{
					this.checkBox_EndPt.Visible = false;
				}
				//終点
				if (pi.Distance == 0)
				{
					// A stored distance of zero marks the end point.
					this.checkBox_EndPt.Checked = true;
				}
				else
				{
					this.checkBox_EndPt.Checked = false;
				}
			}
			//起点がない場合は座標を道路起点座標とする
			if (m_data.IPList.Count <= 0)
			{
				// With no IPs yet, the first element of ElementList supplies the coordinate.
				this.m_data.TempCoord = CoordinateControl.ConvertToSurveyCoordinate(this.m_data.ElementList[0]);
				this.m_data.TempCoord.CoordID = 0;
			}

		}
		#endregion
		#region 各種イベント

		#region Override

		/// <summary>
		/// 画面のアクティブ化時かつタブ一発目の時の処理をオーバライドします
		/// </summary>
		protected override void OnActivated()
		{
			base.OnActivated();
		}

		/// <summary>
		/// 画面のロード時の処理をオーバライドします
		/// </summary>
		protected override void OnPageLoad()
		{
			base.OnPageLoad();
			// Controls are filled on each page load, after the base handling.
			InitializeComponentData();
		}

		#endregion
		#region 各種ボタンクリックイベント
		/// <summary>
		/// キャンセル時イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			//編集があるか確認
			if (CheckExistNewInputData())
			{ return; }

			// If unsaved edits exist and the user refuses to discard them, the method has already
			// returned above.
			if ((m_data.EditMode == CenterLineData.EditModeT.ONE) ||
				(m_data.EditMode == CenterLineData.EditModeT.INSERT))
			{
				//一区画
				Close();
				return;
			}
			//連続
			m_data.PageNumber--;
			// Going back from page 1 reaches page 0, which has no entry, so the form closes.
			if (m_data.PageNumber == 0)
			{
				Close();
				return;
			}
			// Shows the previous IP, e.g. page 2 goes back to page 1 and shows IPList[0].
			InitializeComponentData();
		}

		/// <summary>
		/// OKボタンを押下
		/// </summary>
		/// <param name="sender">口</param>
		/// <param name="e">口</param>
		/// <param name="check">入力チェックを行うかどうか</param>
		private DialogResult Event_ButtonOK_Click(object sender, EventArgs e, bool check)
		{
			//測点名のチェック
			if (this.comboBox_PT.Text.Length == 0)
			{
				// A point name is required on every page.
				MesBox.Show(Resources.MessageCheckInputData, MessageBoxIcon.Warning);
				return DialogResult.Cancel;
			}
			//IP間距離が0の場合は終点にチェック
			if ((check) && (this.comboBox_IPLength.Data == 0))
				this.checkBox_EndPt.Checked = true;

			//終点でない場合
			if ((this.checkBox_EndPt.Checked == false)
				&& (this.comboBox_IPLength.Data == 0)
			)
			{
				// A zero distance is allowed only on the end point; otherwise the page is
				// rejected.
				MesBox.Show(Resources.MessageCheckInputData, MessageBoxIcon.Warning);
				return DialogResult.Cancel;
			}
			//終点の場合
			if (this.checkBox_EndPt.Checked)
			{
				// An end point always stores distance 0, whatever the hidden field holds.
				this.comboBox_IPLength.Data = 0;
			}
			// Saved so the page number can be restored if storing fails.
			var btmp = m_data.PageNumber;
			// Without a hairpin, an IA whose magnitude exceeds Math.PI is refused.
			if (checkBox_hairpin.Checked == false &&
				(System.Math.Abs(comboBox_IA.Data) > System.Math.PI))
			{
				MesBox.Show(Resources.InputCenterLineLimitIA, MessageBoxIcon.Warning);
				return DialogResult.Cancel;
			}

			try
			{
				//初期化
				Coordinate coo = new Coordinate();
				// Editing an existing page reuses that IP's coordinate record. Inserts and new
				// pages start from a new SurveyCoordinate.
				if (this.m_data.IPList.Count > (this.m_data.PageNumber - 1)
					&& this.m_data.EditMode != CenterLineData.EditModeT.INSERT
				)
				{
					m_data.TempCoord = CoordinateControl.ConvertToSurveyCoordinate(
						this.m_data.IPList[m_data.PageNumber - 1]);
				}
				else
				{
					m_data.TempCoord = new SurveyCoordinate();
				}
				// The position is reset to a new Coordinate; only the name comes from this form.
				m_data.TempCoord.Coordinate = coo;
				m_data.TempCoord.PointName = this.comboBox_PT.Text;
				//IP配列に追加
				if (m_data.EditMode != CenterLineData.EditModeT.INSERT)
				{
					// Both branches store at index PageNumber - 1. Add is used when editing or
					// appending, Insert when the mode is INSERT, and the list view is updated to
					// match.
					m_data.AddIPList(m_data.TempCoord, this.comboBox_A1.Data, this.comboBox_R.Data, this.comboBox_A2.Data
					, this.checkBox_hairpin.Checked, this.comboBox_IA.Data, this.comboBox_IPLength.Data, false, m_data.PageNumber - 1);
					//ListView追加
					m_data.AddListView(m_data.PageNumber, m_data.IPList[m_data.PageNumber - 1]);
				}
				else
				{
					//挿入の場合
					m_data.InsertIPList(m_data.TempCoord, this.comboBox_A1.Data, this.comboBox_R.Data, this.comboBox_A2.Data
					, this.checkBox_hairpin.Checked, this.comboBox_IA.Data, this.comboBox_IPLength.Data, false, m_data.PageNumber - 1);
					//ListView追加
					//挿入のため
					m_data.InsertListView(m_data.PageNumber, m_data.IPList[m_data.PageNumber - 1]);
				}
				{
					//スタック書込
					WriteComboBoxStack();
				}
				//ページカウント
				if (this.checkBox_EndPt.Checked == false)
					this.m_data.PageNumber++;

				//終点であれば終了
				if (this.checkBox_EndPt.Checked && check == false)
				{
					// On the end point the page number has not advanced. If finishing is not
					// confirmed, the code falls through to the normal close or reload.
					if (OnMenuItemEndClick() == DialogResult.OK)
						return DialogResult.OK;
				}

				// Single-IP modes close with OK. The other modes reload the controls for the page
				// just advanced to.
				if (m_data.EditMode == CenterLineData.EditModeT.ONE ||
				    m_data.EditMode == CenterLineData.EditModeT.INSERT)
				{
					//一点の場合は終点入力は無い
					CloseOK();
				}
				else
				{
					InitializeComponentData();
				}
				return DialogResult.OK;
			}
			catch (DCException iex)
			{
				MesBox.Show(iex.Message, MessageBoxIcon.Warning);
				// Only DCException is caught here and undoes the page change; other exceptions
				// propagate.
				m_data.PageNumber = btmp;

				return DialogResult.Cancel;
			}

		}

		/// <summary>
		/// ヘアピンチェックイベント
		/// </summary>
		private void Event_checkBox_hairpin_Changed()
		{
			// A hairpin allows turning angles up to ±360; otherwise the range is ±180, matching
			// the designer default.
			if (checkBox_hairpin.Checked)
			{
				//ヘアピンの場合、360度引ける
				this.comboBox_IA.Max = 360.0;
				this.comboBox_IA.Min = -360.0;
			}
			else
			{
				this.comboBox_IA.Max = 180.0;
				this.comboBox_IA.Min = -180.0;
			}
		}

		/// <summary>
		/// メニューの終了ボタンを押下
		/// </summary>
		/// <param name="sender">苦</param>
		/// <param name="e">口</param>
		/// <see cref="OnMenuItemEndClick()"/>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			// Proceeds only when the overload reports OK.
			if (OnMenuItemEndClick() == System.Windows.Forms.DialogResult.Cancel)
			{
				return;
			}

			//終点の次の座標を入力している場合は閉じない(再入力のため)
			if (m_data.EditMode != CenterLineData.EditModeT.CONTINUOUS_BP)
				Close();
		}

		/// <summary>
		///  終了ボタンの処理（オーバーロード）
		/// </summary>
		private DialogResult OnMenuItemEndClick()
		{
			//編集があるか確認
			if (CheckExistNewInputData())
			{ return DialogResult.Cancel; }

			// Only CONTINUOUS_BP can finish from here. In any other mode this returns Cancel.
			if (m_data.EditMode == CenterLineData.EditModeT.CONTINUOUS_BP)
			{
				try
				{
					// On Yes, CloseAll(true) registers every entry.
					if (CenterLineData.ConfirmFinish(this.m_data) == DialogResult.Yes)
					{
						//全てを登録
						CloseAll(true);
						return DialogResult.OK;
					}
				}
				catch
				{
					// Any exception from the confirmation or closing is swallowed and treated as
					// cancel.
					return DialogResult.Cancel;
				}
			}
			return DialogResult.Cancel;
		}

		/// <summary>
		/// コントロールの可視状態を一括変更する
		/// </summary>
		/// <param name="bl">可視状態</param>
		private void ChangeControlVisible(bool bl)
		{
			// Hides every input except the point name and the end-point box, since an end point
			// only needs a name.
			this.comboBox_A1.Visible = bl;
			this.comboBox_A2.Visible = bl;
			this.comboBox_IA.Visible = bl;
			this.comboBox_IPLength.Visible = bl;
			this.comboBox_R.Visible = bl;
			this.checkBox_hairpin.Visible = bl;
			this.label_A1.Visible = bl;
			this.label_A2.Visible = bl;
			this.label_IA.Visible = bl;
			this.label_IPLength.Visible = bl;
			this.label_R.Visible = bl;
		}

		/// <summary>
		/// 終点チェック変更イベント
		/// </summary>
		private void checkBox_EndPt_CheckStateChanged(object sender, EventArgs e)
		{
			// Checking the end point hides the other inputs; unchecking shows them again.
			ChangeControlVisible(!this.checkBox_EndPt.Checked);
		}

		/// <summary>
		/// OKボタンクリックイベント
		/// </summary>
		private void baseButtonOK_Click(object sender, EventArgs e)
		{
			// Passes check = false, so a zero distance is not turned into an end point
			// automatically, and an end point may go on to the finish prompt.
			Event_ButtonOK_Click(sender, e, false);
		}

		/// <summary>
		/// キャンセルボタンクリックイベント
		/// </summary>
		private void InputCenterIPADForm_ButtonCancelClick(object sender, EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}

		/// <summary>
		/// 終了ボタンクリックイベント
		/// </summary>
		private void button_Finish_Click(object sender, EventArgs e)
		{
			OnMenuItemEndClick(sender, e);
		}

		/// <summary>
		/// ヘアピンチェック変更イベント
		/// </summary>
		private void checkBox_hairpin_CheckStateChanged(object sender, EventArgs e)
		{
			Event_checkBox_hairpin_Changed();
		}
		#endregion

		#region 汎用ルーチン
		/// <summary>
		/// 編集したデータがあるか確認する
		/// </summary>
		/// <returns>trueの場合は編集あり</returns>
		private bool CheckExistNewInputData()
		{
			//編集データがあるか
			bool bl = false;
			//最初にデータを入力した場合
			if (m_data.PageNumber > m_data.IPList.Count)
			{
				//終点にチェックがあった場合は編集あり
				if (this.checkBox_EndPt.Checked)
				{
					// On a new page, an end-point tick counts as an edit even with no values
					// entered.
					bl = true;
				}
				//データがない場合は編集なし
				else if ((this.comboBox_A1.Data == 0.0)
				  && (this.comboBox_A2.Data == 0.0)
				  && (this.comboBox_R.Data == 0.0)
				  && (this.comboBox_IPLength.Data == 0.0))
				{
					// IA is not part of this test, so a new page that only has an IA counts as
					// unedited.
					bl = false;
				}
				else
				{
					//データがある場合は編集あり
					bl = true;
				}
			}
			else
			{
				// For an existing IP, each field is compared with RoundCalc.Compare, and any
				// difference marks the page edited.
				var pi = m_data.IPList[m_data.PageNumber - 1];
				//測点名
				if (pi.PointCtrl.PointName != m_data.TempCoord.PointName) bl = true;
				//緩和曲線A1
				if (RoundCalc.Compare(pi.A1.Value, this.comboBox_A1.Data) != 0) bl = true;
				//緩和曲線A2
				if (RoundCalc.Compare(pi.A2.Value, this.comboBox_A2.Data) != 0) bl = true;
				//半径
				if (RoundCalc.Compare(pi.R, this.comboBox_R.Data) != 0) bl = true;
				//IA
				if (RoundCalc.Compare(pi.IA, this.comboBox_IA.Data) != 0) bl = true;
				//Length
				if (RoundCalc.Compare(pi.Distance, this.comboBox_IPLength.Data) != 0) bl = true;
				//ヘアピンアリ
				if ((pi.IPType == IPType.Normal) && (checkBox_hairpin.Checked))
					bl = true;
				//ヘアピンナシ
				if ((pi.IPType == IPType.Hairpin) && (checkBox_hairpin.Checked == false))
					bl = true;
				//終点
				if ((RoundCalc.Compare(pi.Distance, 0.0) == 0)
					&& (this.checkBox_EndPt.Checked == false))
				{
					// A mismatch between the stored zero distance and the end-point box in either
					// direction counts as an edit.
					bl = true;
				}
				if ((RoundCalc.Compare(pi.Distance, 0.0) != 0)
					&& (this.checkBox_EndPt.Checked))
				{
					bl = true;
				}
			}
			//編集データがある場合は確認
			if (bl)
			{
				// Returns true, meaning stop, only when edits exist and the user declines to
				// discard them.
				if (System.Windows.Forms.DialogResult.Yes
					== MesBox.Show(Resources.QueMes_DeleteEditData, MessageBoxIcon.Question))
				{
					//終了
					return false;
				}
				//キャンセル
				return true;
			}
			//編集がなければ処理なし
			return false;
		}
		#endregion

		#endregion

		#region ボタンインスタンス

		/// <summary>
		/// ボタンクラスのインスタンスを紐付ける
		/// </summary>
		private void SetButtonInstance()
		{
			// button_First comes from the base form. This gives it the name used by the
			// constructor, and InitializeComponent then wires its Click to the finish handler.
			this.button_Finish = this.button_First;
		}
		#endregion
	}
}
