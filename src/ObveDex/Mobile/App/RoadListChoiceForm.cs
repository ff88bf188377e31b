/*
 * Lets the user choose which composed points of each cross section become road stakeout entries,
 * then writes that choice to the database. The upper list shows cross sections sorted by
 * cumulative distance, and choosing one fills the lower checkbox list with that section's composed
 * points. Check state is kept per composed point ID in m_ListCheck, or in the Checked flags of
 * m_ListData in Edit mode, so it survives switching sections. OnPageLoad builds that state for the
 * current TypeMode, and the span form can reload a narrower range. OK writes the changes according
 * to the mode, rereads the database and moves on to the select form.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using System;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
	/// <summary>路線測設のリストタブ選択フォーム</summary>
	internal sealed class RoadListChoiceForm : BaseFormNextPrevPicture
	{
		#region 列挙体定義
		/// <summary>
		/// RoadListChoiceForm表示モード</summary>
		public enum Type
		{
			/// <summary>新規測設</summary>
			New = 0,
			/// <summary>既存測設の編集</summary>
			Edit = 1,
			/// <summary>部分調整</summary>
			EditSpan = 2,
		}
		#endregion

		#region local variable
		/// <summary>
		/// Owns the list views created in InitializeComponent, so Dispose releases them through
		/// this container.
		/// </summary>
		private System.ComponentModel.IContainer components;
		// 横断リスト
		private BaseListView listView_XSection;
		// 構成点リスト
		private BaseListView listView_ComposedPoints;
		// 全選択・解除ボタン
		private BaseButton button_AllChange;

		// 表示データ
		private RoadListData m_Data;
		// 現在表示中のListViewIndex
		private int m_XSectionIndex;
		// 選択・解除用のチェックフラグ
		private bool m_CheckedFlag;
		// 部分調整ナビゲーションフォーム
		RoadListSpanForm m_SpanForm;

		/// <summary>
		/// True while the code itself sets item check states, so the ItemCheck handler ignores
		/// those changes and leaves m_ListCheck alone.
		/// </summary>
		private bool m_BlockItemChecked;

		/// <summary>
		/// One entry per composed point of the loaded sections, holding its check state keyed by
		/// ComposedPntID; SOInfoCreateAll and SOInfoEditAll write from it.
		/// </summary>
		private List<RoadListCheckData> m_ListCheck;

		/// <summary>
		/// Check state of a single composed point, linked by ID rather than by reference, so it
		/// still matches after the section list is rebuilt.
		/// </summary>
		private class RoadListCheckData
		{
			public RoadListCheckData(ComposedPoint pt)
			{
				ComposedPntID = pt.ComposedPntID;
				// Defaults to checked; CreateCheckList overwrites this with its mode argument
				// right after construction.
				Checked = true;
			}

			public bool Checked
			{
				get;
				set;
			}

			public int ComposedPntID
			{
				get;
				set;
			}
		}
		#endregion

		#region 作画用変数
		//最初のフォームが編集か新規作成か
		private Type m_TypeMode;

		/// <summary>
		/// Stakeout point info the caller supplies for editing; its Checked flags drive the check
		/// boxes in Edit mode.
		/// </summary>
		private List<RoadStakeoutPointInfo> m_ListData;
		#endregion

		#region コンポーネント
		/// <summary>使用中のリソースをすべてクリーンアップします。</summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true</param>
		protected override void Dispose(bool disposing)
		{
			// Only managed disposal releases the container; the finalizer path skips it.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>コントロールの初期化</summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoadListChoiceForm));
			this.listView_XSection = new BaseListView(this.components);
			this.listView_ComposedPoints = new BaseListView(this.components);
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox_Mes
			// 
			resources.ApplyResources(this.pictureBox_Mes, "pictureBox_Mes");
			// 
			// textBox_Mes
			// 
			resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
			// 
			// button_First
			// 
			resources.ApplyResources(this.button_First, "button_First");
			this.button_First.Click += new System.EventHandler(this.button_Span_Click);
			// 
			// button_Second
			// 
			resources.ApplyResources(this.button_Second, "button_Second");
			this.button_Second.Click += new System.EventHandler(this.button_SelectChanged_Click);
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
			this.panel_Top.Controls.Add(this.listView_XSection);
			resources.ApplyResources(this.panel_Top, "panel_Top");
			// 
			// panel_Bottom
			// 
			this.panel_Bottom.Controls.Add(this.listView_ComposedPoints);
			resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
			this.panel_Bottom.Controls.SetChildIndex(this.pictureBox_Mes, 0);
			this.panel_Bottom.Controls.SetChildIndex(this.textBox_Mes, 0);
			this.panel_Bottom.Controls.SetChildIndex(this.listView_ComposedPoints, 0);
			// 
			// listView_XSection
			// 
			resources.ApplyResources(this.listView_XSection, "listView_XSection");
			this.listView_XSection.Name = "listView_XSection";
			this.listView_XSection.SelectedIndexChanged += new System.EventHandler(this.listView_XSection_SelectedIndexChanged);
			// 
			// listView_ComposedPoints
			// 
			this.listView_ComposedPoints.CheckBoxes = true;
			resources.ApplyResources(this.listView_ComposedPoints, "listView_ComposedPoints");
			this.listView_ComposedPoints.Name = "listView_ComposedPoints";
			this.listView_ComposedPoints.View = System.Windows.Forms.View.Details;
			this.listView_ComposedPoints.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listView_ComposedPoints_ItemCheck);
			// 
			// RoadListChoiceForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.HelpContents = "so_road_list_choice";
			this.MenuItemEndVisible = true;
			this.Name = "RoadListChoiceForm";
			this.ButtonCancelClick += new System.EventHandler(this.button_Cancel_Click);
			this.ButtonOKClick += new System.EventHandler(this.button_OK_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>Initializes a new instance of the RoadListChoiceForm class.</summary>
		/// <param name="data">路線測設データ</param>
		public RoadListChoiceForm(RoadListData data)
		{
			try
			{   m_Data = data;
				// -1 means no section is shown yet, so the first display stores no check states
				// back into m_ListData.
				m_XSectionIndex = -1;
				m_ListCheck = new List<RoadListChoiceForm.RoadListCheckData>();
				InitializeComponent();
				this.SetButtonInstance();
				InitXSectionListView();
				InitComposedPointsListView();
				// New is the default; a caller can switch to Edit through TypeMode before
				// OnPageLoad reads it.
				TypeMode = Type.New;
				ListData = new List<RoadStakeoutPointInfo>();
			}
			catch (System.Exception exc)
			{   ObveDex.Mobile.UIParts.ExceptionMessage.Show(exc);
			}
		}

		private void InitXSectionListView()
		{
			// Muramasa jobs get no build form column, and their distance column takes the
			// remaining width; AddList adds rows with the matching column count.
			if (m_Data.DataCenter.JobInfo.JobType == JobType.Muramasa)
			{
				//	横断名称
				this.listView_XSection.AddColumns(
					Properties.Resources.XSectionName,
					108);

				//	距離
				this.listView_XSection.AddColumns(
					Properties.Resources.Cumulative,
					this.listView_XSection.ColumnsWidthMax);
				return;
			}

			//	横断名称
			this.listView_XSection.AddColumns(
				Properties.Resources.XSectionName,
				108);

			//	バリエーションコード
			this.listView_XSection.AddColumns(
				Properties.Resources.BuildFormType,
				50);

			//	距離
			this.listView_XSection.AddColumns(
				Properties.Resources.Cumulative,
				92);
		}

		private void InitComposedPointsListView()
		{
			//	Elem
			this.listView_ComposedPoints.AddColumns(
				Properties.Resources.ListViewTitle_Element,
				71);

			//	幅員
			this.listView_ComposedPoints.AddColumns(
				Properties.Resources.ListViewTitle_Width,
				67, HorizontalAlignment.Right);

			//	コード
			this.listView_ComposedPoints.AddColumns(
				Properties.Resources.ListViewTitle_Code,
				81, HorizontalAlignment.Left);
		}

		/// <summary>表示モードを取得/設定します。</summary>
		public Type TypeMode
		{
			get { return m_TypeMode; }
			set { m_TypeMode = value; }
		}

		/// <summary>セッティングされている測設情報を取得/設定します。</summary>
		public List<RoadStakeoutPointInfo> ListData
		{
			get { return m_ListData; }
			set { m_ListData = value; }
		}

		/// <summary>横断リストを取得します。</summary>
		private List<XSection> XSectionList
		{
			get
			{
				// Edit mode derives the sections from the supplied stakeout info on every access;
				// New and EditSpan use the sections loaded into m_Data.
				List<XSection> list =
					(m_TypeMode == Type.Edit) ?
					m_Data.GetGXSections(m_ListData) :
					m_Data.XSectionList;
				return list;
			}
		}

		#region Event

		/// <summary>Cancelボタン</summary>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (Exception exc)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exc);
			}
		}
		/// <summary>OKボタン</summary>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// 測設情報の書き込み
				SOInfoWrite();

				// DBからの再読み込み
				m_Data.ReadFromDB();

				// 選択フォームへ
				MoveToTheSelectPage();
			}
			catch (Exception exc)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exc);
			}
		}

		#endregion Event

		#region local function
		private void MoveToTheSelectPage()
		{
			// The select form is built and added once, then reused on later OK presses.
			if (m_Data.RoadListSelectForm == null)
			{
				m_Data.RoadListSelectForm = new RoadListSelectForm(m_Data);
				this.Add(m_Data.RoadListSelectForm);
			}
			this.MoveToThePage(m_Data.RoadListSelectForm);
		}

		private void SOInfoWrite()
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			// New replaces every existing stakeout record; Edit and EditSpan only add and remove
			// the differences.
			switch (m_TypeMode)
			{
				case Type.New:
					// Deleting before creating leaves the database holding exactly the checked
					// points after a New run.
					this.SOInfoDeleteAll();
					this.SOInfoCreateAll();
					break;
				case Type.Edit:
				case Type.EditSpan:
					this.SOInfoEditAll();
					break;
			}
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>全削除</summary>
		private void SOInfoDeleteAll()
		{
			List<RoadSOInfo> list =
				RoadStakeoutControl.GetRoadSOInfoList(m_Data.DataCenter);

			foreach (RoadSOInfo soInfo in list)
			{
				soInfo.DeleteFromDB(m_Data.DataCenter);
			}
		}

		/// <summary>新規作成</summary>
		private void SOInfoCreateAll()
		{
			ComposedPoint pt;
			foreach (RoadListCheckData check in m_ListCheck)
			{
				if (check.Checked)
				{
					// Looks the point up by ID, because m_ListCheck stores IDs and not the points
					// themselves.
					pt = FindComposedPoint(check.ComposedPntID,
						m_Data.XSectionList);
					if (pt != null)
					{
						m_Data.RoadStakeout.CreateSOInfo(pt);
					}
				}
			}
		}

		/// <summary>編集の場合</summary>
		private void SOInfoEditAll()
		{
			// First pass: stakeout info whose composed point no longer appears in the check list,
			// for example after a span reload narrowed the range, is deleted.
			foreach (RoadStakeoutPointInfo data in m_ListData)
			{
				RoadListCheckData check = m_ListCheck.Find(chk => chk.ComposedPntID == data.ComposedPoint.ComposedPntID);
				if (check == null)
				{
					data.RoadSOInfo.DeleteFromDB(m_Data.DataCenter);
				}
			}
			// チェック用リストでイテレーション
			{
				foreach (RoadListCheckData data in m_ListCheck)
				{
					RoadStakeoutPointInfo target;
					if (data.Checked == true)
					{
						// A checked point is only created when StakeoutInfoList has no entry for
						// it yet, so existing records are not duplicated.
						target = m_Data.StakeoutInfoList.Find(entry =>
							entry.ComposedPoint.ComposedPntID == data.ComposedPntID);

						if (target == null)
						{
							//追加する構成点を検索
							ComposedPoint pt = FindComposedPoint(
								data.ComposedPntID,
								XSectionList);
							if (pt != null)
							{
								//新しく加わった情報を追加
								m_Data.RoadStakeout.CreateSOInfo(pt);
							}
						}
					}
					else
					{
						//削除する余計な情報を検索
						RoadStakeoutPointInfo target2 =
							m_Data.StakeoutInfoList.Find(entry =>	// = 選択解除されたもの
								entry.ComposedPoint.ComposedPntID == data.ComposedPntID);

						// An unchecked point with an existing record has its record deleted; one
						// without a record needs nothing.
						if (target2 != null)
						{
							target2.RoadSOInfo.DeleteFromDB(m_Data.DataCenter);
						}
					}
				}
			}
		}

		/// <summary>指定されたIDのComposedPointを返す NULLもありえる</summary>
		/// <param name="composedPntID">ComposedPoint.ID</param>
		private ComposedPoint FindComposedPoint(int composedPntID, List<XSection> listXSection)
		{
			// Returns the first match across the sections in list order, or null if no section
			// holds that ID.
			foreach (XSection sec in listXSection)
			{
				ComposedPoint pt = sec.ComposedPoints.Find(cp =>
					cp.ComposedPntID == composedPntID);

				if (pt != null)
				{
					return pt;
				}
			}
			return null;
		}

		/// <summary>チェック状態を反転するボタンの処理</summary>
		private void Event_ButtonSelect_Click(object sender, EventArgs e)
		{
		}

		/// <summary>全てのチェック状態を設定する</summary>
		/// <param name="selectMode">設定する状態</param>
		private void SetSelectMode(bool selectMode)
		{
			// Setting Checked raises ItemCheck with the blocking flag off, so each change also
			// reaches m_ListCheck; only the rows of the section on screen change.
			for (int i = 0; i < this.listView_ComposedPoints.Items.Count; i++)
			{
				this.listView_ComposedPoints.Items[i].Checked = selectMode;
			}
		}

		/// <summary>全て解除ボタンの処理</summary>
		private void Event_ButtonRelease_Click(object sender, EventArgs e)
		{
			try
			{
				SetSelectMode(false);
			}
			catch (Exception exc)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exc);
			}
		}

		/// <summary>全選択・解除ボタンの処理</summary>
		private void Event_ButtonSelectChanged_Click(object sender, EventArgs e)
		{
			try
			{
				// The flag picks the state to apply and is then flipped, so presses alternate:
				// false unchecks all rows and the caption becomes "all select", and the next press
				// checks all rows.
				SetSelectMode(m_CheckedFlag);

				//全選択解除フラグ反転
				m_CheckedFlag = !m_CheckedFlag;

				//ボタンキャプション設定
				SetButtonAllChangeCaption(m_CheckedFlag);
			}
			catch (Exception exc)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exc);
			}
		}

		/// <summary>作成・解除ボタンのキャプションを切り替える</summary>
		/// <param name="mode">true なら全選択のキャプション</param>
		private void SetButtonAllChangeCaption(bool mode)
		{
			// true shows the all-select caption, because the next press will check every row.
			string caption
				= (mode == true) ? Resources.Button_AllSelect : Resources.Button_UnSelect;

			button_AllChange.Text = caption;
		}

		/// <summary>部分調整ボタンのクリック処理</summary>
		private void Event_ButtonSpan_Click(object sender, EventArgs e)
		{
			try
			{
				MoveToTheSpanPage();
			}
			catch (Exception exc)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exc);
			}
		}

		/// <summary>部分調整ナビゲーションフォームへ</summary>
		private void MoveToTheSpanPage()
		{
			// The span form and its OK handler are attached once; without this guard the handler
			// would run repeatedly after several visits.
			if (m_SpanForm == null)
			{
				m_SpanForm = new RoadListSpanForm(m_Data);
				m_SpanForm.ButtonOKClick +=
					new EventHandler(this.spanForm_ButtonOK_Click);
				this.Add(m_SpanForm);
			}
			this.MoveToThePage(m_SpanForm);
		}

		/// <summary>部分調整画面でOKボタンが押された</summary>
		private void spanForm_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				//データチェック
				if (m_SpanForm.CheckData() == false)
				{
					return;
				}

				//編集モードなら部分調整モードに移行
				if (m_TypeMode == Type.Edit)
				{
					// After a span reload, sections come from m_Data.XSectionList and check states
					// from m_ListCheck, not from the supplied stakeout info.
					m_TypeMode = Type.EditSpan;
				}

				// Reloads sections and resets every check to true, then clears the current section
				// index so no old row states are stored back.
				GetXSectionData();
				m_XSectionIndex = -1;

				//再表示
				SetXSectionToListView(0);

				// All rows are now checked, so the next press of the toggle button should uncheck
				// them.
				m_CheckedFlag = false;
				SetButtonAllChangeCaption(m_CheckedFlag);

				//Navigation解除
				Close(this);

			}
			catch (Exception exc)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exc);
			}
		}

		/// <summary>断面リストで別の行が選択された</summary>
		private void Event_ListViewXSection_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int index = listView_XSection.GetSelectedIndex();

				// Filling the rows sets their check boxes from stored state; blocking keeps those
				// changes from writing back into m_ListCheck.
				m_BlockItemChecked = true;
				SetComporedPointsToListView(index);
				m_BlockItemChecked = false;
			}
			catch (Exception exc)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exc);
			}
		}

		/// <summary>構成点リストに値を設定する</summary>
		/// <param name="index">設定するIndex</param>
		private void SetComporedPointsToListView(int index)
		{
			// -1 means no row is selected, so the current rows and stored states stay unchanged.
			if (index == -1)
			{
				return;
			}

			//現在表示中のXSectionをリストへ登録
			List<RoadStakeoutPointInfo> list = m_ListData;
			// Saves the check boxes of the previously shown section before the rows are replaced;
			// with m_XSectionIndex at -1 this saves nothing.
			SetRoadStakeoutPointInfo(m_XSectionIndex, XSectionList,
				listView_ComposedPoints, ref list);
			m_ListData = list;

			//リストを取得
			List<XSection> xSectionList = XSectionList;
			// New mode has no stakeout info to consult, so GetChecked falls back to m_ListCheck.
			List<RoadStakeoutPointInfo> source =
				(m_TypeMode == Type.New) ? null : m_ListData;

			//有効な数値か
			if (0 <= index && index < xSectionList.Count)
			{
				//リストにセットする
				this.listView_ComposedPoints.Items.Clear();
				// The index counts sections in cumulative distance order, matching the order of
				// rows in the upper list.
				XSection sec = GetXSection(xSectionList, index);
				foreach (ComposedPoint pt in sec.ComposedPoints)
				{
					//リストへ追加
					listView_ComposedPoints.AddList(
						ConvElementCode(pt),
						AppResources.ToString(pt.CLLength),
						pt.Code);

					bool check = GetChecked(pt, source);

					// The row just added is the last one, so its index is Count - 1.
					int ct = this.listView_ComposedPoints.Items.Count;
					this.listView_ComposedPoints.Items[ct - 1].Checked = check;
				}

				//現在表示中ListViewIndexの取得
				m_XSectionIndex = index;
			}
		}

		/// <summary>構成点リストの表示内容を作成する</summary>
		/// <param name="index">横断のインデックス</param>
		/// <param name="listXSection">元となる横断リスト</param>
		/// <param name="listView_ComposedPoints">対象構成点リスト</param>
		/// <param name="listData">作成した内容を設定するリスト</param>
		private bool SetRoadStakeoutPointInfo(
			int index, List<XSection> listXSection,
			BaseListView listView_ComposedPoints, ref List<RoadStakeoutPointInfo> listData)
		{
			if (	listXSection == null ||
					listView_ComposedPoints == null ||
					listData == null)
			{
				return false;
			}

			//有効な数値か
			if (0 <= index && index < listXSection.Count)
			{
				XSection sec = GetXSection(listXSection, index);
				if (sec != null)
				{
					for (int i = 0; i < listView_ComposedPoints.Items.Count; i++)
					{
						ComposedPoint pt = GetComposedPoint(sec, i);
						if (pt != null)
						{
							RoadStakeoutPointInfo info = FindRoadStakeoutPointInfo(pt, listData);
							if (info != null)
							{
								// Only points that already have stakeout info are updated; points
								// with none are skipped.
								info.Checked =
									listView_ComposedPoints.Items[i].Checked;
							}
						}
					}
				}
			}
			// Also true when the index is out of range and nothing was copied; false only for null
			// arguments.
			return true;
		}

		private static RoadStakeoutPointInfo FindRoadStakeoutPointInfo(ComposedPoint pnt, List<RoadStakeoutPointInfo> listData)
		{
			if (listData != null)
			{
				// Matching is by ComposedPntID, so the first entry with that ID wins.
				return listData.Find(entry =>
					entry.ComposedPoint.ComposedPntID == pnt.ComposedPntID);
			}
			return null;
		}


		/// <summary>チェック状態を取得する</summary>
		/// <param name="pnt">チェック状態を取得する構成点</param>
		/// <param name="listData">測設情報の有無を調べるリスト</param>
		/// <returns>チェック状態</returns>
		private bool GetChecked(ComposedPoint pnt, List<RoadStakeoutPointInfo> listData)
		{
			// Edit mode reads the stored Checked flag, and a point without stakeout info shows
			// unchecked; the other modes read m_ListCheck.
			if (m_TypeMode == Type.Edit)
			{
				if (listData == null)
				{
					return false;
				}

				RoadStakeoutPointInfo info = listData.Find(entry =>
					entry.ComposedPoint.ComposedPntID == pnt.ComposedPntID);

				return (info != null && info.Checked == true);
			}
			RoadListCheckData check = m_ListCheck.Find(chk =>
					chk.ComposedPntID == pnt.ComposedPntID);
			return check.Checked;

		}

		/// <summary>Elementコードの転換を行う</summary>
		/// <param name="input">構成点情報</param>
		/// <returns>文字列</returns>
		private string ConvElementCode(ComposedPoint input)
		{
			string output = string.Empty;
			// Left and right points get their side label followed by their number, for example the
			// left label plus 2; the center gets its label alone and any other type an empty
			// string.
			switch (input.LocationType)
			{
				case LocationType.Left:
					output = Resources.LabelLeft + input.LocationNumber.ToString();
					break;
				case LocationType.Right:
					output = Resources.LabelRight + input.LocationNumber.ToString();
					break;
				case LocationType.Center:
					output = Resources.LabelCener;
					break;
				default:
					break;
			}
			return output;
		}

		/// <summary>構成点リストの値が変更された时</summary>
		private void Event_ListViewComposedPoints_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			try
			{
				// Changes made by the code while filling rows are ignored; only user clicks and
				// SetSelectMode reach the check list.
				if (!m_BlockItemChecked)
				{
					// The selected section index uses the same distance order as the rows, so
					// e.Index maps to the right composed point.
					int spanIndex = listView_XSection.GetSelectedIndex();
					XSection xSec = GetXSection(spanIndex);
					if (xSec != null)
					{
						ComposedPoint pt = GetComposedPoint(xSec, e.Index);
						if (pt != null)
						{
							var check = m_ListCheck.Find(chk =>
								chk.ComposedPntID == pt.ComposedPntID);

							if (check != null)
							{
								// ItemCheck fires before the box changes, so the new state comes
								// from e.NewValue and not from the item.
								check.Checked =
									(e.NewValue == CheckState.Checked) ? true : false;
							}
						}
					}
				}
			}
			catch (Exception exc)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exc);
			}
		}

		/// <summary>指定されたインデックスの横断を返す</summary>
		private XSection GetXSection(int index)
		{
			List<XSection> xSectionList = XSectionList;
			if (0 <= index && index < xSectionList.Count)
			{
				return GetXSection(xSectionList, index);
			}
			return null;
		}

		/// <summary>指定されたインデックスの横断を返す</summary>
		private static XSection GetXSection(List<XSection> listXSection, int index)
		{
			// Sorts copies by cumulative distance and keeps the input list unchanged, then finds
			// the section by ID. Example: distances 40, 20 and 60 in input order; index 0 returns
			// the section at 20 and index 2 the one at 60.
			List<XSectionSortTemp> sort = new List<XSectionSortTemp>();
			XSectionSortTemp temp;
			foreach (XSection item in listXSection)
			{
				temp = new XSectionSortTemp(item);
				sort.Add(temp);
			}
			sort.Sort((x, y) => { return RoundCalc.Compare(x.CumulativDist, y.CumulativDist); });
			if ((0 <= index && index < sort.Count))
			{
				// Section IDs are assumed to be unique, since the first section found with this ID
				// is returned.
				int id = sort[index].XSectionID;
				XSection item = listXSection.Find(bf =>
					bf.DbXSection.XSectionID == id);
				return item;
			}
			return null;
		}

		/// <summary>指定された横断の指定インデックスの構成点を返す</summary>
		private ComposedPoint GetComposedPoint(XSection xSec, int index)
		{
			if (0 <= index && index < xSec.ComposedPoints.Count)
			{
				return xSec.ComposedPoints[index];
			}
			return null;
		}

		private class XSectionSortTemp
		{
			/// <summary>
			/// A null section leaves distance and ID at their defaults.
			/// </summary>
			public XSectionSortTemp(XSection xSection)
			{
				if (xSection != null)
				{
					this.CumulativDist = xSection.CumulativDist;
					this.XSectionID = xSection.DbXSection.XSectionID;
				}
			}

			public Distance CumulativDist
			{
				get;
				private set;
			}

			public int XSectionID
			{
				get;
				private set;
			}
		}
		#endregion

		#region override function

		/// <summary>ページの表示時の処理</summary>
		protected override void OnPageLoad()
		{
			try
			{
				// 親の動作を実行
				base.OnPageLoad();

				// In New mode, more than one entry in the global list defines the range: the first
				// entry gives the start section and the last gives the end section.
				if (m_TypeMode == Type.New)
				{
					// グローバルリストの取得
					List<XSectionData> list = XSectionControlEx.GetGlobalXSectionDataList();
					if (list.Count > 1)
					{
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
						// 選択されている始点と終点の横断を取得
						m_Data.XSectionS = XSectionControlEx.GetXSection(m_Data.DataCenter,
							list[0].XSection.BuildFormID);
						m_Data.XSectionE = XSectionControlEx.GetXSection(m_Data.DataCenter,
							list[list.Count - 1].XSection.BuildFormID);

						//区間のdelete
						m_Data.RoadStakeout.DeleteXSectionSubPitch(
							m_Data.XSectionS.CumulativDist,
							m_Data.XSectionE.CumulativDist);

						GetXSectionData();

						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
					}
				}
				else
				{
					//リストの選択状態のチェック
					List<XSection> list = XSectionList;
					// Edit and EditSpan start from all unchecked, then copy the Checked flags of
					// the supplied stakeout info by ID.
					CreateCheckList(list, false);
					SetCheckList(m_ListData);
				}

				//リストを再表示
				this.m_XSectionIndex = -1;
				// Resets the current index so that the first display stores no old row states,
				// then shows the sections and selects the first one.
				this.SetXSectionToListView(0);

				//チェックボックスを有効化
				this.listView_ComposedPoints.CheckBoxes = true;
			}
			catch (Exception exc)
			{
				// Restores the cursor, since an exception thrown after the wait cursor was set
				// would skip the normal reset.
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exc);
			}
		}

		private void GetXSectionData()
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			// 横断リスト取得
			m_Data.XSectionList = XSectionControlEx.GetXsectionList(m_Data.DataCenter,
				m_Data.XSectionS.CumulativDist, m_Data.XSectionE.CumulativDist, 0, m_Data.DataCenter.XSectType);
			foreach (XSection xSec in m_Data.XSectionList)
			{
				// Only sections built from more than one build form get sorting and duplicate
				// removal.
				if (xSec.BuildForm.Count > 1)
				{
					//構成点の並び替え
					this.SortComposedPoints(xSec);

					//構成点の二重登録を削除
					this.RemoveDuplePoints(xSec);
				}
			}
			// All points start checked after a load, and any earlier check state is discarded.
			CreateCheckList(m_Data.XSectionList, true);

			// Cleared so that later edit writes do not match records from the previous load.
			m_Data.StakeoutInfoList.Clear();

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		private void SortComposedPoints(XSection xSec)
		{
			// Exchange sort, ascending by distance from the center line. Example: lengths 3, -2, 0
			// become -2, 0, 3.
			for (int i = 0; i < xSec.ComposedPoints.Count; i++)
			{
				for (int j = (i + 1); j < xSec.ComposedPoints.Count; j++)
				{
					if (xSec.ComposedPoints[i].CLLength > xSec.ComposedPoints[j].CLLength)
					{
						ComposedPoint pt;
						pt = xSec.ComposedPoints[i];
						xSec.ComposedPoints[i] = xSec.ComposedPoints[j];
						xSec.ComposedPoints[j] = pt;
					}
				}
			}
		}

		/// <summary>
		/// 【機能概要】
		/// 二重登録しているComposedPointを検証し、リストから削除する。
		/// 削除する対象は、ComposedPntIDが大きい方とする。
		/// </summary>
		/// <param name="xSec">構成点リストを持つ横断</param>
		private void RemoveDuplePoints(XSection xSec)
		{
			// Runs after SortComposedPoints, so points with equal CLLength sit next to each other,
			// and only the smallest ID of each run is kept.
			for (int i = 0; i < xSec.ComposedPoints.Count - 1; i++)
			{
				if (xSec.ComposedPoints[i].CLLength == xSec.ComposedPoints[i + 1].CLLength)
				{
					// Keeps the lower ID. Example: IDs 5 then 3 at equal length remove ID 5 at i;
					// i-- steps back so that ID 3 is then compared with the next point.
					if (xSec.ComposedPoints[i].ComposedPntID < xSec.ComposedPoints[i + 1].ComposedPntID)
					{
						xSec.ComposedPoints.RemoveAt(i + 1);
					}
					else
					{
						xSec.ComposedPoints.RemoveAt(i);
						i--;
					}
				}
			}
		}

		private void CreateCheckList(List<XSection> listXSection, bool mode)
		{
			// Rebuilds from scratch, so every ID appears once for each occurrence in the sections,
			// and earlier state is lost.
			m_ListCheck.Clear();
			RoadListCheckData check;
			foreach (XSection sec in listXSection)
			{
				foreach (ComposedPoint pt in sec.ComposedPoints)
				{
					check = new RoadListCheckData(pt);
					check.Checked = mode;
					m_ListCheck.Add(check);
				}
			}
		}

		private void SetCheckList(List<RoadStakeoutPointInfo> listStakeoutInfo)
		{
			RoadListCheckData check;
			// Stakeout info whose point is not in the loaded sections is skipped.
			foreach (RoadStakeoutPointInfo data in listStakeoutInfo)
			{
				check = m_ListCheck.Find(
					chk => chk.ComposedPntID == data.ComposedPoint.ComposedPntID);
				if (check != null)
				{
					check.Checked = data.Checked;
				}
			}
		}

		/// <summary>断面リストに値をセットする</summary>
		/// <param name="index">断面リストのIndex</param>
		private void SetXSectionToListView(int index)
		{
			List<XSection> xSectionList = XSectionList;
			// A null list leaves both lists as they were.
			if (xSectionList == null)
			{
				return;
			}
			this.listView_XSection.Items.Clear();
			for (int i = 0; i < xSectionList.Count; i++)
			{
				// Rows are added in cumulative distance order, not in list order.
				XSection data = GetXSection(xSectionList, i);
				this.AddList(data);
			}
			this.listView_XSection.Focus();
			if (0 <= index && index < this.listView_XSection.Items.Count)
			{
				this.listView_XSection.ScrollToSelectedItems(index);

				//断面リストのテキストが変更されたのでイベントを起こす
				this.Event_ListViewXSection_SelectedIndexChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>断面リストに追加する</summary>
		private void AddList(XSection xSectionData)
		{
			string code = string.Empty;

			if (xSectionData.BuildForm != null)
			{	//リストの横断コード表示を変更
				// Build form names are joined with "-", for example A and B give "A-B".
				for (int i = 0; i < xSectionData.BuildForm.Count; i++)
				{	//先頭の項目に「-」を追加しない
					if (i != 0)
					{
						code += "-";
					}
					code += xSectionData.BuildForm[i].Name;
				}
			}

			//リストに追加
			if (m_Data.DataCenter.JobInfo.JobType == JobType.Muramasa)
			{
				this.listView_XSection.AddList(
					xSectionData.Name,
					AppResources.ToString(xSectionData.CumulativDist));
			}
			else
			{
				this.listView_XSection.AddList(
					xSectionData.Name,
					code,
					AppResources.ToString(xSectionData.CumulativDist));
			}
		}
		#endregion

		#region メニュー

		/// <summary>測設終了</summary>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				DialogResult result =
					MesBox.Show(
					ObveDex.Mobile.App.Properties.Resources.QueMes_EndStakeout,
					MessageBoxIcon.Question);
				// Only Yes ends the stakeout; DelLayer is set before every page is closed.
				if (DialogResult.Yes == result)
				{
					// 測設終了
					m_Data.DelLayer = true;
					this.CloseAll(true);
				}
			}
			catch (Exception exc)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exc);
			}
		}
		#endregion

		/// <summary>
		/// 【機能概要】
		/// コントロール割り当て
		/// </summary>
		private void SetButtonInstance()
		{
			// The second generic button acts as the select/unselect toggle, so its caption changes
			// with m_CheckedFlag.
			button_AllChange = this.button_Second;	// 全選択ボタン
		}

		#region コントロールイベント
		private void button_Cancel_Click(object sender, EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}

		private void button_OK_Click(object sender, EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}

		private void button_SelectChanged_Click(object sender, EventArgs e)
		{
			Event_ButtonSelectChanged_Click(sender, e);
		}

		private void button_Span_Click(object sender, EventArgs e)
		{
			Event_ButtonSpan_Click(sender, e);
		}

		private void listView_XSection_SelectedIndexChanged(object sender, EventArgs e)
		{
			Event_ListViewXSection_SelectedIndexChanged(sender, e);
		}

		private void listView_ComposedPoints_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			Event_ListViewComposedPoints_ItemCheck(sender, e);
		}
		#endregion
	}
}
