/*
 * Fills a BaseListView with cross-section rows and maps row indexes back to the cross-section
 * data. SetXSectionList stores the source list and passes it through the Extraction handlers.
 * SetSelectedXSectionMeasured optionally applies the measured state to that list. SetItemListView
 * then rebuilds the rows from it, filtering by view type, build form attributes and measured
 * flags. Every added row is paired with an entry in m_ListViewXSectionData in the same order. The
 * XSection property, SelectXSection and the owning form's row lookups rely on that pairing.
 * InitializeListView sets two or three columns from the job type, matching the two or three
 * strings each row gets.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Cad;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 横断図リストビュークラス
	/// </summary>
	public class ListViewXSection
	{
		#region << デリゲート >>
		/// <summary>
		/// 一リストアイテム追加時に呼び出されるイベントハンドラのデリゲート宣言
		/// </summary>
		/// <param name="xSectionData">追加する横断図データ</param>
		/// <returns>true:アイテムにイメージを付ける</returns>
		public delegate bool AddListDelegete(XSectionData xSectionData);
		#endregion

		#region << プライベート変数 >>
        private BaseListView m_ListView = null;			//ListView
		private DataCenter m_Instance = null;			//DataCenter
        private List<DbBrake> m_ListBrake;	//ブレーキリスト
        /// <summary>
        /// Holds whichever list reference was passed to SetXSectionList or returned by Extraction;
        /// SetItemListView reads it.
        /// </summary>
        private List<XSectionData> m_XSectionFullData = new List<XSectionData>();	//リストビュー表示横断図
        /// <summary>
        /// Rebuilt by SetItemListView in row order, so index n is the data behind row n.
        /// </summary>
        private List<XSectionData> m_ListViewXSectionData = new List<XSectionData>();	//リストビュー表示横断図と配置工データ表示横断図

        /// <summary>
        /// Consulted only when Mode is true and the view is XSectionCtrl, where it switches on the
        /// measured or unmeasured filter.
        /// </summary>
        private bool m_SearchFlag = false;				//抽出有効無効フラグ
        private bool m_CheckUnMeasured = false;			//未測定を表示するか
        private bool m_CheckMeasured = false;			//測定済を表示するか
		/// <summary>
		/// Stored even when out of range; the setter scrolls only for an index that names an
		/// existing row.
		/// </summary>
		private int m_InitialIndex = 0;				//スクロールするインデックス
		private bool m_Mode;

        /// <summary>
        /// 表示モード
        /// </summary>
        public enum View_Type
        {    
            /// <summary>
            /// 配置工部分
            /// </summary>
            XSectionCtrl = 0,
            /// <summary>
            /// すべて
            /// </summary>
            XSectionAll = 1,
        }

        /// <summary>
        /// With the default XSectionAll, SetItemListView lists every cross-section without checking
        /// build forms.
        /// </summary>
        private View_Type m_ViewType = View_Type.XSectionAll; //表示配置

		#endregion
		/// <summary>
		/// データ抽出を要請します。
		/// </summary>
		public event BaseListRoadXSectionForm.ExtractionDelegete Extraction;
		/// <summary>
		/// 一リストアイテム追加のメソッドを要請します。
		/// </summary>
		public event AddListDelegete AddListing;

        #region << コンストラクタ>>
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ListViewXSection(DataCenter instance, BaseListView input, bool mode, bool searchFlag)
		{
			m_Instance = instance;
			m_ListView = input;
            m_ListBrake = m_Instance.BrakeList;
			// True for any job type other than Muramasa. It picks three strings per row instead of
			// two, matching the columns InitializeListView creates for that job type.
			m_Mode = (m_Instance.JobInfo.JobType == JobType.Muramasa) == false;
			m_SearchFlag = searchFlag;
		}
		#endregion

		#region << アクセサ >>
        /// <summary>
        /// 未測定を表示するか
        /// </summary>
        public bool CheckUnMeasured
        {
            get { return m_CheckUnMeasured; }
            set { m_CheckUnMeasured = value; }
        }
        /// <summary>
        /// 測定済を表示するか
        /// </summary>
        public bool CheckMeasured
        {
            get { return m_CheckMeasured; }
            set { m_CheckMeasured = value; }
        }
		/// <summary>
		/// スクロールするインデックス
		/// </summary>
		public int InitialIndex
		{
			get { return m_InitialIndex; }
			set
			{
				m_InitialIndex = value;

				if (0 <= m_InitialIndex && m_InitialIndex < m_ListView.Items.Count)
				{
					m_ListView.ScrollToSelectedItems(m_InitialIndex);
				}
			}
		}
		/// <summary>
		/// 表示横断図データ
		/// </summary>
		public List<XSectionData> XSectionData
		{
			get { return m_ListViewXSectionData; }
		}
        /// <summary>
        /// 選択した横断図
        /// </summary>
        public XSection XSection
        {
            get 
			{
				int Selectedindex = m_ListView.GetSelectedIndex();

				// The bounds check uses the row count; the index is valid for the data list
				// because both grow together in AddList.
				if (0 <= Selectedindex && Selectedindex < m_ListView.Items.Count)
				{
					return m_ListViewXSectionData[Selectedindex].XSection;
				}
				else
				{
					return null;
				}
			}
        }

		/// <summary>
		/// 表示モード
		/// </summary>
		private bool Mode
		{
			get
			{
				return m_Mode;
			}
			set
			{
				m_Mode = value;
			}
		}
		/// <summary>
		/// リストを表示の際、条件付きで入力を可として表示するか判定する為の処理が表示モード
		/// </summary>
		public View_Type ViewType
		{
			get { return m_ViewType; }
			set { m_ViewType = value; }
		}
		#endregion

		/// <summary>
		/// 表示横断図を準備
		/// </summary>
		/// <param name="input">入力横断図</param>
		public void SetXSectionList(List<XSectionData> input)
		{
			m_XSectionFullData = input;

			//絞込
			if (this.Extraction != null)
			{
				// Invoking a multicast delegate returns only the last handler's list, so with
				// several handlers only the last one's result is kept.
				m_XSectionFullData = this.Extraction(m_XSectionFullData);
			}
		}

		/// <summary>
		/// 測定状態を判定し、配置工・切土・盛土・削除フラグ対応
		/// </summary>
		internal void SetSelectedXSectionMeasured()
		{
			// The measure point records are read once and then applied to each cross-section in
			// the stored list.
			List<FormControlMeasurePoint> mps = new RecordControl(m_Instance).GetRecordMeasurePointListEx();

			for (int i = 0; i < m_XSectionFullData.Count; i++)
			{
				XSectionControlEx.SetSelectedXSectionMeasuredEx(m_XSectionFullData[i].XSection, mps);
			}
		}
		/// <summary>
		/// ビューアイテムを設定します
		/// </summary>
		public void SetItemListView()
		{
			// Rows and data entries are cleared together so that the index pairing starts empty.
			m_ListView.Items.Clear();

			//リストビュー表示リストの初期化
			this.m_ListViewXSectionData.Clear();

			//リストビュー横断図リスト
			foreach (XSectionData sectData in m_XSectionFullData)
			{
				if (ViewType == View_Type.XSectionAll)
				{
					AddList(sectData, this.Mode);
				}
				else
				{
					// Cross-sections rejected by IsUseTheBuildForm get no row in XSectionCtrl
					// view, whatever the mode.
					if(IsUseTheBuildForm(sectData.XSection, sectData.BuildForm))
					{
						if (this.Mode)//CS
						{
							if (m_SearchFlag)//Picture32 & Windows
							{
								AddListViewFormControl(sectData);
							}
							else
							{
								AddList(sectData, this.Mode);//Menu & Windows
							}
						}
						else//Common 工種無し断面は存在しない
						{
							AddList(sectData, this.Mode);//Menu & Windows
						}
					}
				}
			}
		}
		/// <summary>
		/// WINアプリが道路ツールでリモート中で2011の横断リストが表示できない不具合の対策
		/// </summary>
		/// <param name="xSection"></param>
		/// <param name="buildForm"></param>
		/// <returns>false:リストに表示しない</returns>
		private bool IsUseTheBuildForm(XSection xSection, List<DbBuildForm> buildForm)
		{
			// Returns false for a null or empty build form list. It also returns false when the
			// first build form's low three bits are 0 and the cross-section's low three bits equal
			// 4. Example: build form attributes 8 give 8 & 7 = 0, and cross-section attributes 12
			// give 12 & 7 = 4, so the cross-section is hidden.
			const int BuildFormMask = 7;
			const int XSectionMask = 7;

			if (buildForm == null || buildForm.Count == 0)
			{
				return false;
			}

			if ((buildForm[0].Attributes & BuildFormMask) == 0)
			{
				if ((xSection.DbXSection.Attributes & XSectionMask) == 4)
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// 表示判定の有効なら追加
		/// </summary>
		/// <param name="xSectionData"></param>
		private void AddListViewFormControl(XSectionData xSectionData)
		{
			//無効の場合は全表示と同じなので関係なし
			if (m_CheckUnMeasured || m_CheckMeasured)
			{
				XSection xSection = xSectionData.XSection;
				if (xSection != null)
				{
					//未測定ポイントがない場合
					if (!XSectionControl.CheckExistUnMeasuredPoint(xSection))
					{
						if (m_CheckMeasured)
						{
							AddList(xSectionData);
						}
					}
					//未測定ポイントがある場合
					else
					{
						if (m_CheckUnMeasured)
						{
							AddList(xSectionData);
						}
					}
				}
			}
		}
		/// <summary>
		/// 一アイテムを追加します。
		/// </summary>
		/// <param name="xSectionData"></param>
		private void AddList(XSectionData xSectionData)
		{
			// Always uses the three-string row; this path is reached only when Mode is true.
			AddList(xSectionData, true);
		}

		/// <summary>
		/// 横断図をビューリストに追加
		/// </summary>
		/// <param name="xSectionData"></param>
		/// <param name="mode"></param>
		private void AddList(XSectionData xSectionData, bool mode)
		{
			string sName = xSectionData.XSection.Name;

			string bname = xSectionData.BuildFormName;

			string cumlat = AppResources.ToString(xSectionData.XSection.CumulativDist);
			// True gives name, build form name and cumulative distance; false drops the build form
			// name, for the two-column layout.
			if (mode)
			{
				AddListMain(new String[] { sName, bname, cumlat }, xSectionData);
			}
			else
			{
				AddListMain(new String[] { sName, cumlat }, xSectionData);
			}

			// Appended after the row so that row and entry indexes stay equal.
			m_ListViewXSectionData.Add(xSectionData);

		}
		/// <summary>
		/// アイテムを追加します。
		/// </summary>
		/// <param name="strList"></param>
		/// <param name="xSectionData"></param>
		private bool AddListMain(String[] strList, XSectionData xSectionData)
		{
			if (strList == null) return false;

			// The AddListing handler decides per item: true selects the AddList overload taking 0,
			// false or no handler selects the plain one.
			if (AddListing != null)
			{
				if (this.AddListing(xSectionData))
				{
					m_ListView.AddList(strList, 0);
				}
				else
				{
					m_ListView.AddList(strList);
				}
			}
			else
			{
				m_ListView.AddList(strList);
			}

			return true;
		}

		/// <summary>
		/// 渡された横断図を選択状態にします
		/// </summary>
		/// <param name="xSection">横断図</param>
		public int SelectXSection(XSection xSection)
		{
			List<XSection> xSectionList = new List<XSection>();
			for (int i = 0; i < m_ListViewXSectionData.Count; i++)
			{
				xSectionList.Add(m_ListViewXSectionData[i].XSection);
			}

			// Found: scroll to the row and return its index. Not found (-1): scroll to row 0 and
			// return 0. Any other out-of-range result scrolls nothing and returns -1.
			int itemIndex = XSectionControl.GetXSectionIndex(xSectionList, xSection);
			if (0 <= itemIndex && itemIndex < m_ListView.Items.Count)
			{
				m_ListView.ScrollToSelectedItems(itemIndex);
				return itemIndex;
			}
			else if (itemIndex == -1)
			{
				m_ListView.ScrollToSelectedItems(0);
				return 0;
			}
			return -1;
		}
		/// <summary>
		/// ビューリストを初期化します
		/// </summary>
		public void InitializeListView()
		{
			if (m_Instance.JobInfo.JobType == JobType.Muramasa)
			{
				// Eighteen pixels are kept free from the list width. Example: with a width of 630,
				// w is 612, giving two columns of 306 for Muramasa and three of 204 otherwise.
				int w = m_ListView.Width - 18;
				m_ListView.AddColumns(Properties.Resources.XSectionName, w / 2);
				m_ListView.AddColumns(Properties.Resources.Cumulative, w / 2);
			}
			else
			{
				int w = m_ListView.Width - 18;
				m_ListView.AddColumns(Properties.Resources.XSectionName, w / 3);
				m_ListView.AddColumns(Properties.Resources.BuildFormType, w / 3);
				m_ListView.AddColumns(Properties.Resources.Cumulative, w / 3);
			}
			m_ListView.Items.Clear();
		}
	}
}
