/*
 * Base form that lists the road's cross-sections and keeps track of the one the user picked.
 * Construction goes through Initialize, which wraps the designer's listView in a ListViewXSection
 * helper and copies the measured and unmeasured display flags from the registry into it. On page
 * load, XSectionDataReLoad does several steps in turn. It re-attaches the form's Extraction
 * handlers to the helper. It feeds either every cross-section or the control cross-sections from
 * roadCadComponent. It rebuilds the rows and re-selects SelectedXSection. Last, it calls the
 * OnInitialized hook for subclasses. SetSelectedXSection later writes the chosen row back into the
 * DataCenter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.DBManager;
using ExceptionMessage = ObveDex.Mobile.UIParts.ExceptionMessage;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// データ抽出を行った横断図一覧の基本フォーム
	/// </summary>
	public class BaseListRoadXSectionForm : BaseFormNextPrev
	{
		#region << デリゲート >>
		/// <summary>
		/// 横断図リスト表示に伴うデータ抽出を要請するイベントハンドラのデリゲート宣言
		/// </summary>
		/// <param name="xsecList">表示する横断図のリスト</param>
		/// <returns>表示する横断図のリスト</returns>
		public delegate List<XSectionData> ExtractionDelegete(List<XSectionData> xsecList);
		#endregion

		#region << プライベート変数 >>
		/// <summary>
		/// Created only in Initialize, so it stays null after the parameterless constructor.
		/// InitializeListView is the one member that checks for null.
		/// </summary>
		private ListViewXSection m_ListViewXSection = null;	//== リストビュー横断図
		private DataCenter m_Instance = null;				//== DataCenter
		/// <summary>
		/// Starts as an empty XSection rather than null, so the re-selection at the end of each
		/// reload always has an object to look for.
		/// </summary>
		private XSection m_SelectedXSection = new XSection();//== 選択した横断図
		/// <summary>
		/// Changed only by SetSelectedXSection, and only when the list has a valid selected row.
		/// </summary>
		private int m_SelectedIndex = 0;					//== 選択した横断図のインデックス
		/// <summary>
		/// Keeps the exact delegate instance attached to the helper, so the next reload can detach
		/// it before attaching a new one.
		/// </summary>
		private ExtractionDelegete m_ExtractionHandler = null;	//== リストビューに登録した抽出ハンドラ
		#endregion

		//--- WinForm デザイナ
		#region << WinForm デザイナ >>
		private System.ComponentModel.IContainer components;
        #endregion
		protected System.Windows.Forms.Label label_LoadName;
        private System.Windows.Forms.Label label_LoadNameTitle;
        private RoadCadComponent roadCadComponent;
		protected internal BaseListView listView;
        private System.Windows.Forms.ImageList imageList;

		#region << アクセサ >>

		/// <summary>
		/// リストビュー横断図を取得します。
		/// </summary>
		protected ListViewXSection ListViewXSection
		{
			get { return m_ListViewXSection; }
		}

		/// <summary>
		/// DataCenterを取得します。
		/// </summary>
		protected DataCenter DataCenter
		{
			get { return m_Instance; }
			set { m_Instance = value; }
		}

		/// <summary>
		/// 選択した横断図を返します。
		/// </summary>
		public XSection SelectedXSection
		{
			get { return m_SelectedXSection; }
			internal set { m_SelectedXSection = value; }
		}

		/// <summary>
		/// 選択した横断図のインデックスを返します。
		/// </summary>
		public int SelectedIndex
		{
			get { return m_SelectedIndex; }
			internal set { m_SelectedIndex = value; }
		}
		#endregion

		#region << イベントハンドラ >>
		/// <summary>
		/// データ抽出を要請します。
		/// </summary>
		public event ExtractionDelegete Extraction;

		#endregion

		#region << コンストラクタ >>
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BaseListRoadXSectionForm()
		{
			// Designer-only path: it builds the controls but no helper or DataCenter.
			InitializeComponent();
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="dc">DataCenter</param>
		/// <param name="xSection">選択した横断図</param>
		public BaseListRoadXSectionForm(DataCenter dc, XSection xSection)
		{
			// Any exception from Initialize is shown in a message and not rethrown, so the form is
			// still constructed, possibly half-initialized.
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				this.Initialize(dc, xSection, false, false);
			}
			catch (Exception exp)
			{
				Cursor.Current = Cursors.Default;
				ExceptionMessage.Show(exp);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="dc">DataCenter</param>
		/// <param name="xSection">选择断面</param>
		/// <param name="mode">表示モード／true:通常　false:切り土なし，盛土なし</param>
		public BaseListRoadXSectionForm(DataCenter dc, XSection xSection, bool mode, bool searchFlag)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				this.Initialize(dc, xSection, mode, searchFlag);
			}
			catch (Exception exp)
			{
				Cursor.Current = Cursors.Default;
				ExceptionMessage.Show(exp);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
		/// <summary>
		/// 初期化処理
		/// </summary>
		/// <param name="dc">DataCenter</param>
		/// <param name="xSection">選択した横断図</param>
		/// <param name="mode">表示モード／true:通常　false:切り土なし，盛土なし</param>
		private void Initialize(DataCenter dc, XSection xSection, bool mode, bool searchFlag)
		{
            // The controls must exist before the helper is built, because the helper is handed the
            // listView created here.
            this.InitializeComponent();
			m_Instance = dc;
            if (xSection != null)
			{
                m_SelectedXSection = xSection;
			}

			//-----------
			//リストビュー初期化
			m_ListViewXSection = new ListViewXSection(m_Instance, listView, mode, searchFlag);
            // The registry values are read once, at this point; later changes to the static
            // properties reach the helper only when a new form is initialized.
            m_ListViewXSection.CheckUnMeasured = CheckBoxUnMeasured;
            m_ListViewXSection.CheckMeasured = CheckBoxMeasured;
            //-----------

            //路線名
            label_LoadName.Text = RoadInfoPrmIO.GetRoadName();

			// The loaded icon's size replaces the designer's 16x16 image size. The list reaches
			// listView only when a subclass calls SetImageList.
			Icon icon = AppResources.LoadIcon(IconType.Form_XSectionList);
			imageList.Images.Add(icon);
			imageList.ImageSize = new Size(icon.Width, icon.Height);

            //Form表示
            this.ActiveControl = listView;
		}
		#endregion

		#region << オバーライド  >>

		/// <summary>
		/// The base page load runs first, then the rows are rebuilt. Errors from either step are
		/// shown instead of propagating.
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();
				XSectionDataReLoad();
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}
		#endregion

		#region << メソッド>>
		/// <summary>
		/// Hook that subclasses override. It runs at the end of every reload that completes without
		/// an exception.
		/// </summary>
		internal virtual void OnInitialized()
		{ }
		/// <summary>
		/// ビューリストを初期化します
		/// </summary>
		protected void InitializeListView()
		{
			if (m_ListViewXSection != null)
			{
				m_ListViewXSection.InitializeListView();
			}
		}
		/// <summary>
		/// 渡された横断図へビューリストをスクロールします
		/// </summary>
		/// <param name="xSection">横断図</param>
		protected void ScrollToSelectedXSection(XSection xSection)
		{
			// Calls the helper directly with no null check, so it needs a form built through
			// Initialize.
			m_ListViewXSection.SelectXSection(xSection);
		}
		/// <summary>
		/// 現在指定されているパラメータで横断図ビューを再読み込みを行います
		/// </summary>
		protected void XSectionDataReLoad()
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				//-------------
				if (m_ExtractionHandler != null)
				{
					// Without this detach, every reload would add the form's handlers to the
					// helper again and run them once per earlier reload.
					this.m_ListViewXSection.Extraction -= m_ExtractionHandler;
					m_ExtractionHandler = null;
				}
				if (this.Extraction != null)
				{
					// The handler attached on the previous reload is removed above, so the helper
					// holds the form's handlers only once.
					m_ExtractionHandler = new ExtractionDelegete(this.Extraction);
					this.m_ListViewXSection.Extraction += m_ExtractionHandler;
				}

				//-------------
				if (this.m_ListViewXSection.ViewType == ListViewXSection.View_Type.XSectionAll)
				{
					//横断図リストを作成
                    m_ListViewXSection.SetXSectionList(roadCadComponent.XSectionDataAll);
				}
				else
				{
					//横断図リストを作成
                    m_ListViewXSection.SetXSectionList(roadCadComponent.XSectionDataCtrl);

					this.m_ListViewXSection.SetSelectedXSectionMeasured();
				}
				//ビューアイテムを作成
				this.m_ListViewXSection.SetItemListView();
				// Selects the previously chosen cross-section in the new rows; when the helper
				// cannot find it, it scrolls to the first row.
				this.m_ListViewXSection.SelectXSection(this.SelectedXSection);
				this.OnInitialized();
			}
			catch (Exception exp)
			{
				Cursor.Current = Cursors.Default;
				ExceptionMessage.Show(exp);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
		/// <summary>
		/// DataCenter.SelectedXSectionDataに 選択した横断図を設定します
		/// </summary>
		protected void SetSelectedXSection()
		{
			// Row indexes match the helper's XSectionData entries, so the row index picks the data
			// entry directly. An index of -1 or one past the list leaves both the DataCenter and
			// m_SelectedIndex unchanged.
			int itemindex = this.listView.GetSelectedIndex();
			if (itemindex >= 0 && itemindex < this.m_ListViewXSection.XSectionData.Count)
			{
				XSection selectedXSection = this.m_ListViewXSection.XSectionData[itemindex].XSection;
				XSectionControlEx.SetSelectedXSectionData(m_Instance,
						this.m_SelectedXSection
					, selectedXSection.DbXSection.XSectionID
					, selectedXSection.BuildForm);
				m_SelectedIndex = itemindex;
			}
		}
		/// <summary>
		/// 選択アイテムのチェックを行う
		/// </summary>
		protected bool CheckSelectedListData()
		{
			// A negative index means no row is selected. The user gets a warning and false, so
			// callers can stop before reading a selection.
			if (this.listView.GetSelectedIndex() < 0)
			{
				MesBox.Show(Resources.MessageNotSelectedData, MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}
		#endregion

		/// <summary>
		/// Static and backed by the registry, so the value is shared by every form and kept between
		/// runs. Only a stored 1 reads as true; with no stored value the default 0 gives false.
		/// </summary>
		protected static bool CheckBoxMeasured
		{
			get
			{
				int result = (int)RegistryMgr.GetValue(
					"App\\Data\\DspStatus",
					"CheckBoxMeasured", 0);
				if (result == 1)
					return true;
				else
					return false;
			}
			// Writes 1 for true and 0 for false, matching the getter's test.
			set
			{
				int svalue = 0;
				if (value == true) svalue = 1;
				RegistryMgr.SetValue(
					"App\\Data\\DspStatus",
					"CheckBoxMeasured", svalue);
			}

		}

		/// <summary>
		/// Same scheme as CheckBoxMeasured, but the default is 1, so unmeasured cross-sections are
		/// shown when nothing has been stored yet.
		/// </summary>
		protected static bool CheckBoxUnMeasured
		{
			get
			{
				int result = (int)RegistryMgr.GetValue(
					"App\\Data\\DspStatus",
					"CheckBoxUnMeasured", 1);
				if (result == 1)
					return true;
				else
					return false;
			}
			set
			{
				int svalue = 0;
				if (value == true) svalue = 1;
				RegistryMgr.SetValue(
					"App\\Data\\DspStatus",
					"CheckBoxUnMeasured", svalue);
			}
		}

        /// <summary>
        /// Attaches the image list holding the form icon to listView; the base form itself never
        /// calls this.
        /// </summary>
        protected void SetImageList()
        {
            this.listView.SmallImageList = this.imageList;
        }

		/// <summary>
		/// 使用されているリソースを破棄します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposing the container also disposes the listView, roadCadComponent and imageList
			// that InitializeComponent created with it.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        #region << WinForm デザイナ >>
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。　
		/// コード エディタで、このメソッドの内容を変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label_LoadName = new System.Windows.Forms.Label();
			this.label_LoadNameTitle = new System.Windows.Forms.Label();
			this.listView = new ObveDex.Mobile.App.BaseListView(this.components);
			roadCadComponent = new RoadCadComponent(this.components);
			imageList = new ImageList(this.components);
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.listView);
			this.panel_Top.Controls.Add(this.label_LoadName);
			this.panel_Top.Controls.Add(this.label_LoadNameTitle);
			this.panel_Top.Size = new System.Drawing.Size(630, 410);
			// 
			// panel_Bottom
			// 
			this.panel_Bottom.Location = new System.Drawing.Point(0, 214);
			this.panel_Bottom.Size = new System.Drawing.Size(1, 1);
			// 
			// label_LoadName
			// 
			this.label_LoadName.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_LoadName.Location = new System.Drawing.Point(48, 0);
			this.label_LoadName.Name = "label_LoadName";
			this.label_LoadName.Size = new System.Drawing.Size(552, 20);
			this.label_LoadName.TabIndex = 22;
			this.label_LoadName.Text = "-";
			// 
			// label_LoadNameTitle
			// 
			this.label_LoadNameTitle.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_LoadNameTitle.Location = new System.Drawing.Point(0, 0);
			this.label_LoadNameTitle.Name = "label_LoadNameTitle";
			this.label_LoadNameTitle.Size = new System.Drawing.Size(48, 20);
			this.label_LoadNameTitle.TabIndex = 23;
			this.label_LoadNameTitle.Text = "路線:";
			// 
			// listView
			// 
			this.listView.Font = new System.Drawing.Font("Tahoma", 11F);
			this.listView.Location = new System.Drawing.Point(0, 20);
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(630, 390);
			this.listView.TabIndex = 21;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			//
			//roadCadComponent
			//
			this.roadCadComponent.CurrentRotation = global::ObveDex.Mobile.Cad.CadControl.Rotation.DEG0;
            //
            //imageList
            //
			this.imageList.ColorDepth = ColorDepth.Depth8Bit;
			this.imageList.ImageSize = new Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // BaseListRoadXSectionForm
            // 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.Name = "BaseListRoadXSectionForm";
			this.PanelBottom = false;
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
    }
}
