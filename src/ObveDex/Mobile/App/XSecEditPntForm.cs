/*
 * Edits one point of a cross-section observation set, picked by m_Data.Index from
 * m_Data.ListAllData. On page load the point's kind (center stake, back sight or fore sight)
 * decides which height field, stake length, type list and direction choice are shown, and the
 * detail list is filled from the point's raw total-station record. On update the values are
 * written back into the shared m_XMeasurePnt and saved. Back-sight stake lengths are then carried
 * up to ancestors and down to back-sight descendants, and a side change on a first fore point
 * flips related points. EditFlag in m_Data tells the caller whether anything was saved.
 */
namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 横断観測データの測点[ListBox]
	/// </summary>
	using System;
	using System.Diagnostics;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;
	using ObveDex.Mobile.Common;
	using ObveDex.Mobile.UIParts;


	using ObveDex.Mobile.App.XMeasureModule;


	/// <summary>
	/// XSecEditPntForm の概要の説明です
	/// </summary>
	internal sealed class XSecEditPntForm : BaseFormNextPrev
	{
		/// <summary>
		/// データ
		/// </summary>
		private XSecEditData m_Data;
		/// <summary>
		/// 測設点
		/// </summary>
		private XMeasurePnt m_XMeasurePnt;
		/// <summary>
		/// 左右岸変更フラグ
		/// </summary>
		private bool m_SideChanged;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The target-height pair and the instrument-height pair sit at the same place; SetHeight
		/// shows only one pair at a time.
		/// </summary>
		private System.Windows.Forms.Label label_HT;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_HT;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_StakeH;
		private System.Windows.Forms.Label label_StakeH;
		private System.Windows.Forms.Label label_Direction;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Direction;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Type;
		private System.Windows.Forms.Label label_Type;
		private BaseListView listView_Detail;
		private System.Windows.Forms.Label label_IH;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_IH;


		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="data">データ</param>
		public XSecEditPntForm(XSecEditData data)
		{
			// Exceptions are shown, not rethrown, so a failure here still leaves the form
			// constructed with whatever was set up before it.
			try
			{
				m_Data = data;

				//
				// Windows フォーム デザイナ サポートに必要です。
				//
				InitializeComponent();

				InitListView_Detail();
				// Each combo loads its stored value history here, before OnPageLoad assigns the
				// point's own values.
				comboBox_HT.ReadStack_Height((Distance)0.0);
				comboBox_IH.ReadStack_Height((Distance)0.0);
				comboBox_StakeH.ReadStack(XSecEditData.StackHeight, Distance.DataEmpty);
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}

		/**
		 * 一覧リストの生成
		 */
		private void InitListView_Detail()
		{
			// Two columns of width 240 and 250; AddList_Detail_TSRaw later adds one label/value
			// row per measured quantity.
			listView_Detail.AddColumns(XSectionResource.ListView_Column_Colum, 240);
			listView_Detail.AddColumns(XSectionResource.ListView_Column_Data, 250);
		}

		/**
		 * [更新]
		 */
		private void Event_ButtonUpdate_Click(object sender, EventArgs e)
		{
			try
			{
				// 測設点編集
				if (m_XMeasurePnt != null)
				{
					// コンボボックス反映 (左右岸)
					int oldSide = m_XMeasurePnt.LeftSide;
					// The direction combo is visible only for fore points whose LeftSide is
					// First_Right or First_Left, so other points keep their side. Its index is
					// stored directly as LeftSide, while SetComboBoxDirection maps First_Right to
					// index 0 and First_Left to 1.
					if (comboBox_Direction.Visible == true)
					{
						m_XMeasurePnt.LeftSide = comboBox_Direction.SelectedIndex;
					}
					// This must be computed before the save calls, because UpdateFSPoint reads
					// m_SideChanged to decide whether to flip other points.
					m_SideChanged = (m_XMeasurePnt.LeftSide != oldSide);
					// For a center stake the combo is disabled and holds DataEmpty, and that value
					// is still cast and stored.
					m_XMeasurePnt.StakeLen = (double)comboBox_StakeH.Data;

					// Type index 0 gives false and index 1 gives true, matching the item order
					// built in SetComboBoxType.
					m_XMeasurePnt.NoSortFlag = GetNoSortFlag();

					// 後方点または前方点または中心杭
					if (m_XMeasurePnt.BackSight == true)
					{
						UpdateBSPoint();
					}
					else
					{
						// 前方点を更新する
						UpdateFSPoint();

						// 中心杭を更新する
						if (m_XMeasurePnt.PointType == XMsrPointTypeT.BMPoint)
						{
							// A center stake that is not a back sight is saved as a fore point
							// first; heights are then recomputed for the whole set.
							UpdateBMPoint();
						}
					}

					// フォーム編集フラグ
					m_Data.EditFlag = true;
				}
				// Stacks are written even when no point was loaded, so the entered values stay in
				// the history.
				comboBox_HT.WriteStack();
				comboBox_IH.WriteStack();
				comboBox_StakeH.WriteStack();

				Close();

			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}

		/// <summary>
		/// 連続点
		/// </summary>
		/// <returns>TRUE:連続点</returns>
		private bool GetNoSortFlag()
		{
			// インデックスの判定(0:変化点、1:連続点)
			if (comboBox_Type.SelectedIndex == 0)
			{
				// A read-only type list holds one item at index 0, so for example a change point
				// or a center stake always gets NoSortFlag false.
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// 後方点を更新する
		/// </summary>
		private void UpdateBSPoint()
		{
			// MsrState 0 saves the point with the instrument height. Any other state saves it with
			// the target height and copies the stake length through the parent chain. Both paths
			// finish by recomputing center heights.
			XMeasureControl control = new XMeasureControl(m_Data.DataCenter);
			XSecEditParts parts = new XSecEditParts(m_Data.DataCenter);

			// 後点(GPS観測用)
			if (m_XMeasurePnt.MsrState == 0)
			{
				// 後方点
				control.UpdateToDB(m_XMeasurePnt);

				// 器械高の反映
				parts.UpdateToDB_InstrumentHeight(m_XMeasurePnt, comboBox_IH.Data);
			}
			else
			{
				// 後方点
				control.UpdateToDB(m_XMeasurePnt);
				// 対空標識高の反映
				control.UpdateToDBTargeetHeight(m_XMeasurePnt, comboBox_HT.Data);

				// 子から親へ測点杭長を変更する
				this.UpdateBSPoint_StakeLengthToParent(m_XMeasurePnt, (Distance)m_XMeasurePnt.StakeLen);
				// 親から子供へ測点杭長を変更する
				this.UpdateBSPoint_StakeLengthToChildlen(m_XMeasurePnt, (Distance)m_XMeasurePnt.StakeLen);
			}

			// 測点杭長の自動化反映
			parts.UpdateToDB_HeightCenter(m_Data.XMeasurePnts, true);
		}

		/**
		 * [後方点更新] 子から親へ測点杭長を変更する 【DB】
		 */
		private void UpdateBSPoint_StakeLengthToParent(XMeasurePnt xmeasurePnt, Distance stakeLen)
		{
			// Recursion ends at the first point without a ParentID. Editing C in the chain A→B→C
			// writes C's stake length to B, then to A.
			if (xmeasurePnt.ParentID.HasValue)
			{
				// 親を取得
				XMeasurePnt parent = XMeasureControl.SearchDBXMeasurePnt(m_Data.DataCenter, (int)xmeasurePnt.ParentID);
				parent.StakeLen = (double)stakeLen;
				new XMeasureControl(m_Data.DataCenter).UpdateToDB(parent);

				// 一代上も対象にしてサーチ
				UpdateBSPoint_StakeLengthToParent(parent, stakeLen);
			}
		}

		/**
		 * [後方点更新] 親から子供へ測点杭長を変更する 【DB】
		 */
		private void UpdateBSPoint_StakeLengthToChildlen(XMeasurePnt xmeasurePnt, Distance stakeLen)
		{
			// The descent follows only back-sight children. A fore-sight child and everything
			// below it keep their stake length.
			XMeasureControl control = new XMeasureControl(m_Data.DataCenter);

			// 指定の親杭から子供を全て取得
			List<XMeasurePnt> listChildlen = control.GetChildrenFromDB(xmeasurePnt);
			// A null child list means nothing further is updated on this branch.
			if (listChildlen != null)
			{
				foreach (XMeasurePnt child in listChildlen)
				{
					// 後点
					if (child.BackSight == true)
					{
						child.StakeLen = (double)stakeLen;
						control.UpdateToDB(child);

						// 再度呼ぶ
						UpdateBSPoint_StakeLengthToChildlen(child, stakeLen);
					}
				}
			}
		}

		/**
		 * 前方点を更新する
		 */
		private void UpdateFSPoint()
		{
			// 前点
			XMeasureControl control = new XMeasureControl(m_Data.DataCenter);
			// 前方点
			control.UpdateToDB(m_XMeasurePnt);
			// 対空標識高の反映
			control.UpdateToDBTargeetHeight(m_XMeasurePnt, comboBox_HT.Data);

			// The flip happens only when the side really changed in this edit and the point is the
			// first of its row.
			if ((m_SideChanged == true) && (XSecEditParts.IsFirst(m_XMeasurePnt) == true))
			{
				// 先頭の前点である
				// 自分より右側が子供になるため LeftSide << RightSide
				ReverseDirection(m_XMeasurePnt);
			}
		}

		/**
		 * 中心杭を更新する
		 */
		private void UpdateBMPoint()
		{
			// Same height recomputation as at the end of UpdateBSPoint, run over every point in
			// m_Data.XMeasurePnts.
			XSecEditParts parts = new XSecEditParts(m_Data.DataCenter);
			// 測点杭長の自動化反映
			parts.UpdateToDB_HeightCenter(m_Data.XMeasurePnts, true);
		}

		/**
		 * [前方点更新] 左右岸の変更に伴い、子に持つ前点の左右を逆にする
		 */
		private void ReverseDirection(XMeasurePnt pnt)
		{
			// Looks up points in the current set whose parent ID equals pnt.ParentID, i.e. those
			// sharing this point's parent. Only fore points that are not first are flipped.
			foreach (XMeasurePnt child in XMeasureControl.SearchDbByParentID(m_Data.DataCenter, m_Data.XMeasurePnts.XMeasurePntsID, pnt.ParentID))
			{
				// 自分の子供を抽出
				// 前点かつ先頭ではない
				if ((child.BackSight == false) && (XSecEditParts.IsFirst(child) == false))
				{
					// 左右岸右左逆
					ReverseRightLeft(child);
				}
			}
		}

		/**
		 * [前方点更新] 左岸から右岸に、右岸から左岸に逆転する
		 */
		private void ReverseRightLeft(XMeasurePnt pnt)
		{
			// The initial value is overwritten at once by the stored LeftSide.
			XMeasureCalc.RightLeft direction = XMeasureCalc.RightLeft.First_Right;
			direction = (XMeasureCalc.RightLeft)pnt.LeftSide;
			// 正規は右岸
			if (direction == XMeasureCalc.RightLeft.Normal_Left)
			{
				// Normal_Left becomes Normal_Right. Every other value, including Normal_Right or a
				// First_ value, becomes Normal_Left.
				direction = XMeasureCalc.RightLeft.Normal_Right;
			}	// 正規は左岸
			else
			{
				direction = XMeasureCalc.RightLeft.Normal_Left;
			}

			// Each flipped point is saved immediately, one database update per point.
			pnt.LeftSide = (int)direction;
			new XMeasureControl(m_Data.DataCenter).UpdateToDB(pnt);
		}

		/**
		 * [閉じる]
		 */
		private void Event_ButtonClose_Click(object sender, EventArgs e)
		{
			// Clearing EditFlag reports to the caller that nothing was saved, even if values were
			// typed. The stacks are not written on this path.
			try
			{
				// フォーム編集フラグ (初期値)
				m_Data.EditFlag = false;
				Close();

			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}

		/// <summary>
		/// [終了]
		/// </summary>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				// ユーザー確認メッセージ
				if (XSecEditData.AskEndModule() == true)
				{
					// The whole module is closed only after the user confirms in AskEndModule.
					CloseAll(true);
				}
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}

		/// <summary>
		/// フォームロード
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				// The base load runs first, then the field setup, then the detail list, which is
				// filled from a fresh database read.
				base.OnPageLoad();

				SetViewData();

				// リストに表示するデータ
				AddList_Detail(m_Data.Index);
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}

		/// <summary>
		/// 前点・後点・ポイントの判定
		/// </summary>
		private void SetViewData()
		{
			// With a null list or an out-of-range index, m_XMeasurePnt stays null, and Update then
			// only writes the stacks and closes.
			if (m_Data.ListAllData == null)
			{
				return;
			}
			int index = m_Data.Index;
			if ((0 <= index) && (index < m_Data.ListAllData.Count))
			{
				// 測設計算オブジェクト取得
				m_XMeasurePnt = m_Data.ListAllData[index].XMeasurePnt;

				// BMPoint is checked before BackSight, so a center stake uses the center-stake
				// setup whatever its sight flag.
				if (m_XMeasurePnt.PointType == XMsrPointTypeT.BMPoint)
				{
					// 中心杭
					SetupBMPoint();
				}
				else
				{
					// 後点
					if (m_XMeasurePnt.BackSight == true)
					{
						SetupBSPoint();
					}	// 前点
					else
					{
						SetupFSPoint();
					}
				}
			}
		}

		/**
		 * 中心杭
		 */
		private void SetupBMPoint()
		{
			// A center stake shows target height, has no editable stake length and hides the
			// direction choice.
			SetHeight(true);
			comboBox_StakeH.Data = Distance.DataEmpty;
			comboBox_StakeH.Enabled = false;
			SetComboBoxType_BSBM();
			ComboBoxDirection = false;
		}

		/**
		 * 後点
		 */
		private void SetupBSPoint()
		{
			// GPS観測
			if (m_XMeasurePnt.MsrState == 0)
			{
				// GPS-observed back points show instrument height; others show target height.
				SetHeight(false);
			}	// 光波観測
			else
			{
				SetHeight(true);
			}
			comboBox_StakeH.Data = (Distance)m_XMeasurePnt.StakeLen;
			comboBox_StakeH.Enabled = true;
			SetComboBoxType_BSBM();
			ComboBoxDirection = false;
		}

		/**
		 * 前点
		 */
		private void SetupFSPoint()
		{
			SetHeight(true);
			comboBox_StakeH.Data = (Distance)m_XMeasurePnt.StakeLen;
			comboBox_StakeH.Enabled = true;
			SetComboBoxDirection();
			SetComboBoxType();
		}

		/**
		 * 器械高と対空標識高の判別
		 */
		private void SetHeight(bool mode)
		{
			// true shows target height, false shows instrument height. Each pair is loaded from
			// the database for the current point.
			if (mode == true)
			{
				label_IH.Visible = false;
				comboBox_IH.Visible = false;
				label_HT.Visible = true;
				comboBox_HT.Visible = true;

				comboBox_HT.Data = XSecEditParts.GetTargetHeight(m_Data.DataCenter, m_XMeasurePnt);
			}
			else
			{
				label_IH.Visible = true;
				comboBox_IH.Visible = true;
				label_HT.Visible = false;
				comboBox_HT.Visible = false;

				comboBox_IH.Data = XSecEditParts.GetInstrumentHeight(m_Data.DataCenter, m_XMeasurePnt);
			}
		}

		/// Direction
		private void SetComboBoxDirection()
		{
			// The assignment is immediately replaced by the stored LeftSide cast to RightLeft.
			XMeasureCalc.RightLeft direction = XMeasureCalc.RightLeft.First_Right;
			direction = (XMeasureCalc.RightLeft)m_XMeasurePnt.LeftSide;

			switch (direction)
			{
				case XMeasureCalc.RightLeft.First_Right:
					// 右側
					comboBox_Direction.SelectedIndex = 0;
					ComboBoxDirection = true;
					break;

				case XMeasureCalc.RightLeft.First_Left:
					// 左側
					comboBox_Direction.SelectedIndex = 1;
					ComboBoxDirection = true;
					break;

				default:
					// Any side other than First_Right or First_Left hides the combo, and Update
					// then leaves LeftSide unchanged.
					ComboBoxDirection = false;
					break;
			}
		}
		/// <summary>
		/// SetComboBox_Type
		/// </summary>
		private void SetComboBoxType()
		{
			// クリア
			comboBox_Type.Items.Clear();

			// 横断点
			if (m_XMeasurePnt.TPNumber != -1)
			{
				// 中心杭
				if (m_XMeasurePnt.TPNumber == XMeasureCalc.Center)
				{
					// A point with a TPNumber gets one fixed, read-only entry: the center label
					// when TPNumber equals XMeasureCalc.Center, otherwise its computed name.
					comboBox_Type.Items.Add(XSectionResource.List_PointCenter);
				}
				// 和名出力
				else
				{
					comboBox_Type.Items.Add(XMeasureCalc.GetTPName(m_XMeasurePnt));
				}

				comboBox_Type.SelectedIndex = 0;
				comboBox_Type.ReadOnly = true;
			}
			// 連続点
			else
			{
				// A point with TPNumber -1 can be switched between normal and continuous. Index 1
				// is selected when NoSortFlag is already true.
				comboBox_Type.Items.Add(XSectionResource.List_PointNormal);
				comboBox_Type.Items.Add(XSectionResource.List_PointContinue);

				if (m_XMeasurePnt.NoSortFlag == true)
				{
					comboBox_Type.SelectedIndex = 1;
				}
				else
				{
					comboBox_Type.SelectedIndex = 0;
				}
				comboBox_Type.ReadOnly = false;
			}
		}
		/// <summary>
		/// SetComboBox_Type
		/// </summary>
		private void SetComboBoxType_BSBM()
		{
			// クリア
			comboBox_Type.Items.Clear();

			// 中心杭
			if ((m_XMeasurePnt.PointType & XMsrPointTypeT.BMPoint) == XMsrPointTypeT.BMPoint)
			{
				// Flags are tested in this order and the first match wins, so a point flagged both
				// BM and Center is listed as BM.
				comboBox_Type.Items.Add(XSectionResource.List_PointBM);
			}
			// 中心
			else if ((m_XMeasurePnt.PointType & XMsrPointTypeT.CenterPoint) == XMsrPointTypeT.CenterPoint)
			{
				comboBox_Type.Items.Add(XSectionResource.List_PointCenter);
			}
			// 変化点・連続点・付加点
			else if ((m_XMeasurePnt.PointType & XMsrPointTypeT.TPPoint) == XMsrPointTypeT.TPPoint)
			{
				comboBox_Type.Items.Add(XMeasureCalc.GetTPName(m_XMeasurePnt));
			}
			// 1/2測点
			else if ((m_XMeasurePnt.PointType & XMsrPointTypeT.WidthPoint) == XMsrPointTypeT.WidthPoint)
			{
				comboBox_Type.Items.Add(XSectionResource.List_PointWidth);
			}

			// With no matching flag the list stays empty and SelectedIndex is -1, which
			// GetNoSortFlag reads as true.
			if (comboBox_Type.Items.Count >= 1)
			{
				comboBox_Type.SelectedIndex = 0;
				comboBox_Type.ReadOnly = true;
			}
		}

		/**
		 * 向き
		 */
		private bool ComboBoxDirection
		{
			set
			{
				// Write-only; it toggles the combo and its label together.
				comboBox_Direction.Visible = value;
				label_Direction.Visible = value;
			}
		}

		/**
		 * データ表示
		 */
		private void AddList_Detail(int index)
		{
			if (m_Data.ListAllData == null)
			{
				return;
			}

			// The point is read again by its ID from the database, so the detail rows reflect
			// stored data rather than the in-memory object.
			if ((0 <= index) && (index < m_Data.ListAllData.Count))
			{
				int managedID = m_Data.ListAllData[index].PntID;
				XMeasurePnt pnt = m_Data.XMeasureControl.SearchDBXMeasurePnt(managedID);

				//////////Pre-Process//////////
				this.listView_Detail.Items.Clear();

				// The list is cleared before the null check, so a missing point leaves it empty
				// rather than showing stale rows.
				if (pnt != null)
				{
					// 観測データ
					AddList_Detail_TSRaw(pnt);
				}
				//////////Pre-Process//////////
			}
		}

		/**
		 * [TSRaw]一覧に観測データを追加
		 */
		private void AddList_Detail_TSRaw(XMeasurePnt pnt)
		{
			RawDataControl control = new RawDataControl(m_Data.DataCenter);
			// TSRawID is cast to int; if no raw record is found, no rows are added.
			int rawID = (int)pnt.TSRawID;
			TSRawData data = control.SearchDB(rawID);

			if (data != null)
			{
				// データ
				listView_Detail.AddList(XSectionResource.List_HA, data.HorizontalAngle);
				listView_Detail.AddList(XSectionResource.List_VA, data.VerticalAngle);
				listView_Detail.AddList(XSectionResource.List_SD, data.SlopeDistance);
				// 測定日・時刻
				listView_Detail.AddList(Properties.Resources.MeasureDate, AppResources.ToStringDate(data.TimeStamp));
				listView_Detail.AddList(Properties.Resources.MeasureTime, AppResources.ToStringTime(data.TimeStamp));
			}
		}

		// ボタンを押した後の処理を記述する
		private void button_Update_Click(object sender, EventArgs e)
		{
			// The designer wires ButtonOKClick to this handler and ButtonCancelClick to the close
			// handler below.
			Event_ButtonUpdate_Click(sender, e);
		}

		private void button_Close_Click(object sender, EventArgs e)
		{
			Event_ButtonClose_Click(sender, e);
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; the base class handles the rest.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label_HT = new System.Windows.Forms.Label();
			this.comboBox_HT = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.label_StakeH = new System.Windows.Forms.Label();
			this.comboBox_StakeH = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.label_Direction = new System.Windows.Forms.Label();
			this.comboBox_Direction = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_Type = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.label_Type = new System.Windows.Forms.Label();
			this.label_IH = new System.Windows.Forms.Label();
			this.comboBox_IH = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.listView_Detail = new BaseListView(this.components);
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.comboBox_IH);
			this.panel_Top.Controls.Add(this.label_IH);
			this.panel_Top.Controls.Add(this.label_Type);
			this.panel_Top.Controls.Add(this.label_StakeH);
			this.panel_Top.Controls.Add(this.label_HT);
			this.panel_Top.Controls.Add(this.comboBox_Direction);
			this.panel_Top.Controls.Add(this.comboBox_Type);
			this.panel_Top.Controls.Add(this.comboBox_HT);
			this.panel_Top.Controls.Add(this.comboBox_StakeH);
			this.panel_Top.Controls.Add(this.label_Direction);
			this.panel_Top.Size = new System.Drawing.Size(632, 136);
			// 
			// panel_Bottom
			// 
			this.panel_Bottom.Controls.Add(this.listView_Detail);
			this.panel_Bottom.Location = new System.Drawing.Point(0, 136);
			this.panel_Bottom.Size = new System.Drawing.Size(632, 246);
			// 
			// label_HT
			// 
			this.label_HT.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_HT.Location = new System.Drawing.Point(8, 7);
			this.label_HT.Name = "label_HT";
			this.label_HT.Size = new System.Drawing.Size(65, 20);
			this.label_HT.TabIndex = 22;
			this.label_HT.Text = "測標高:";
			// 
			// comboBox_HT
			// 
			this.comboBox_HT.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_HT.Location = new System.Drawing.Point(80, 4);
			this.comboBox_HT.Max = 99.99;
			this.comboBox_HT.Min = -9.99;
			this.comboBox_HT.Name = "comboBox_HT";
			this.comboBox_HT.Size = new System.Drawing.Size(120, 26);
			this.comboBox_HT.TabIndex = 1;
			this.comboBox_HT.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
			// 
			// label_StakeH
			// 
			this.label_StakeH.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_StakeH.Location = new System.Drawing.Point(8, 37);
			this.label_StakeH.Name = "label_StakeH";
			this.label_StakeH.Size = new System.Drawing.Size(69, 20);
			this.label_StakeH.TabIndex = 21;
			this.label_StakeH.Text = "杭長:";
			// 
			// comboBox_StakeH
			// 
			this.comboBox_StakeH.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_StakeH.Location = new System.Drawing.Point(80, 34);
			this.comboBox_StakeH.Max = 99.99;
			this.comboBox_StakeH.Min = -9.99;
			this.comboBox_StakeH.Name = "comboBox_StakeH";
			this.comboBox_StakeH.Null = true;
			this.comboBox_StakeH.Size = new System.Drawing.Size(120, 26);
			this.comboBox_StakeH.TabIndex = 5;
			// 
			// label_Direction
			// 
			this.label_Direction.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Direction.Location = new System.Drawing.Point(8, 97);
			this.label_Direction.Name = "label_Direction";
			this.label_Direction.Size = new System.Drawing.Size(50, 20);
			this.label_Direction.TabIndex = 23;
			this.label_Direction.Text = "方向:";
			// 
			// comboBox_Direction
			// 
			this.comboBox_Direction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Direction.Items.Add("基準点より<右側>");
			this.comboBox_Direction.Items.Add("基準点より<左側>");
			this.comboBox_Direction.Location = new System.Drawing.Point(81, 95);
			this.comboBox_Direction.Name = "comboBox_Direction";
			this.comboBox_Direction.Size = new System.Drawing.Size(160, 26);
			this.comboBox_Direction.TabIndex = 9;
			// 
			// comboBox_Type
			// 
			this.comboBox_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Type.Items.Add("変化点");
			this.comboBox_Type.Items.Add("連続点");
			this.comboBox_Type.Location = new System.Drawing.Point(81, 63);
			this.comboBox_Type.Name = "comboBox_Type";
			this.comboBox_Type.Size = new System.Drawing.Size(120, 26);
			this.comboBox_Type.TabIndex = 14;
			// 
			// label_Type
			// 
			this.label_Type.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Type.Location = new System.Drawing.Point(8, 67);
			this.label_Type.Name = "label_Type";
			this.label_Type.Size = new System.Drawing.Size(69, 20);
			this.label_Type.TabIndex = 20;
			this.label_Type.Text = "種別:";
			// 
			// label_IH
			// 
			this.label_IH.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_IH.Location = new System.Drawing.Point(8, 7);
			this.label_IH.Name = "label_IH";
			this.label_IH.Size = new System.Drawing.Size(69, 20);
			this.label_IH.TabIndex = 19;
			this.label_IH.Text = "器械高:";
			// 
			// comboBox_IH
			// 
			this.comboBox_IH.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_IH.Location = new System.Drawing.Point(81, 4);
			this.comboBox_IH.Max = 99.99;
			this.comboBox_IH.Min = -9.99;
			this.comboBox_IH.Name = "comboBox_IH";
			this.comboBox_IH.Size = new System.Drawing.Size(120, 26);
			this.comboBox_IH.TabIndex = 18;
			this.comboBox_IH.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
			// 
			// listView_Detail
			// 
			this.listView_Detail.Font = new System.Drawing.Font("Tahoma", 11F);
			this.listView_Detail.Location = new System.Drawing.Point(3, 68);
			this.listView_Detail.Name = "listView_Detail";
			this.listView_Detail.Size = new System.Drawing.Size(629, 175);
			this.listView_Detail.TabIndex = 0;
			this.listView_Detail.UseCompatibleStateImageBehavior = false;
			this.listView_Detail.View = System.Windows.Forms.View.Details;
			// 
			// XSecEditPntForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.HelpContents = "surv_xsect_editpt";
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.MapTs;
			this.MenuItemEndVisible = true;
			this.Name = "XSecEditPntForm";
			this.Text = "横断観測データ";
			this.ButtonOKClick += new System.EventHandler(this.button_Update_Click);
			this.ButtonCancelClick += new System.EventHandler(this.button_Close_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
