/*
 * Base form for cross-section detail pages; it holds the selected section, the data center and the
 * ordered section data used for next/previous navigation. InitXSection must run before GetIndex,
 * GetXSectionDataNextPrev or SetButtonNextPrevEnabled, since they read the list it stores. A
 * section's position is the first list entry that holds a build form whose ID matches the
 * section's BuildFormID. The map button opens a shared map form, and the end menu closes all
 * pages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    #region 基底クラス
    /// <summary>
	/// BaseXSectionNextPrev の概要の説明です。
	/// </summary>
	internal class BaseXSectionNextPrev : UIParts.BaseFormNextPrev
	{
		// 対象横断
		private XSection m_SelectedXSection = new XSection();
        // データセンター
        private DataCenter m_Instance = null;
        /// <summary>
        /// Ordered section data for navigation; only InitXSection sets it, so it stays null until
        /// then.
        /// </summary>
        private List<XSectionData> m_XSectionDatas;

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// デザイン時にサポートされていないコンストラクタです。
		/// </summary>
		public BaseXSectionNextPrev()
		{
			InitializeComponent();
		}
		/// <summary>
		/// デザイン時にサポートされていないコンストラクタです。
		/// </summary>
		public BaseXSectionNextPrev(DataCenter dc)
		{
			InitializeComponent();
			// Stored for the DataCenter property, which derived forms and CopyXSection use.
			m_Instance = dc;
		}

		/// <summary>
		/// 対象横断プロパティ
		/// </summary>
		public XSection SelectedXSection
		{
            get { return m_SelectedXSection; }
            internal set { m_SelectedXSection = value; }
		}

		/// <summary>
		/// データセンターインスタンス
		/// </summary>
		protected DataCenter DataCenter
		{
			get { return m_Instance; }
        }

        protected List<XSectionData> XSectionDatas
        {
            get { return m_XSectionDatas; }
        }

        public void InitXSection(XSection input, List<XSectionData> list)
		{
			// A null argument leaves the current selection or list unchanged.
			if (input != null)
			{
				CopyXSection(input);
			}
			if (list != null)
			{
				m_XSectionDatas = list;
			}
		}

		/// <summary>
		/// SelectedXSectionに値を複写する
		/// </summary>
		protected void CopyXSection(XSection input)
		{
			if (input != null)
			{
				// The existing SelectedXSection object is passed with the input's section ID and
				// build forms, instead of storing the input reference.
				XSectionControlEx.SetSelectedXSectionData(DataCenter, SelectedXSection, input.DbXSection.XSectionID, input.BuildForm);
			}
		}

		/// <summary>
		/// 横断データのインデックスを返す
		/// </summary>
		protected int GetIndex(XSection xSection)
		{
			for (int i = 0; i < m_XSectionDatas.Count; ++i)
			{
				XSectionData data = m_XSectionDatas[i];
				for (int j = 0; j < data.BuildForm.Count; ++j)
				{
					// The loop bound and the elements both come from data.BuildForm.
					if (data.BuildForm[j].BuildFormID == xSection.BuildFormID)
					{
						return i;
					}
				}
			}

			// -1 means no entry holds the section's build form.
			return -1;
		}

		/// <summary>
		/// Next Prevの移動先を取得
		/// </summary>
		/// <param name="mode">実行モード</param>
		protected XSectionData GetXSectionDataNextPrev(XSection xSection, bool mode)
		{
			int index = GetIndex(xSection);
			if (index == -1)
			{
				return null;
			}

			int checkIndex = 0;
			// mode true moves forward and false moves backward; with 3 entries and index 2,
			// forward checks index 3, which is out of range, so null is returned.
			if (mode == true)
			{
				checkIndex = index + 1;
			}
			else
			{
				checkIndex = index - 1;
			}
			if ((0 <= checkIndex) && (checkIndex < m_XSectionDatas.Count))
			{
				return m_XSectionDatas[checkIndex];
			}

			return null;
		}

		/// <summary>
		/// Next Prevボタンの無効／有効を設定
		/// </summary>
		protected void SetButtonNextPrevEnabled(XSection xSection, BaseButton button_Prev, BaseButton button_Next)
		{
			int index = GetIndex(xSection);
			// An index of -1 falls to the last branch and enables both buttons. The count check
			// below overrides every branch, so a list with zero or one entries disables both.
			if (index == 0)
			{
				button_Prev.Enabled = false;
				button_Next.Enabled = true;
			}
			else if (index == m_XSectionDatas.Count - 1)
			{
				button_Prev.Enabled = true;
				button_Next.Enabled = false;
			}
			else
			{
				button_Prev.Enabled = true;
				button_Next.Enabled = true;
			}

			if (m_XSectionDatas.Count <= 1)
			{
				button_Prev.Enabled = false;
				button_Next.Enabled = false;
			}
		}

		/// <summary>
		/// 地図へ
		/// </summary>
		protected internal override void OnButtonMapClicked()
		{
			try
			{
				// The map form is created and added only once and kept on XSectionDataPageManage,
				// so later clicks reuse it and only update its section.
				if (XSectionDataPageManage.MapAllForm == null)
				{
					XSectionDataPageManage.MapAllForm = new MapAllForm(DataCenter);
					Add(XSectionDataPageManage.MapAllForm);
				}
				XSectionDataPageManage.MapAllForm.XSection = SelectedXSection;

				MoveToThePage(XSectionDataPageManage.MapAllForm);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 終了処理
		/// </summary>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				//データ取得メニューへ戻る
				if (DialogResult.Yes == MesBox.Show(Properties.Resources.MessageExsitXSectionData, MessageBoxIcon.Question))
				{
					// Pages close only when the user answers Yes to the confirmation.
					CloseAll(true);
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows フォーム デザイナで生成されたコード 
        /// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_Top
			// 
			this.panel_Top.Size = new System.Drawing.Size(630, 415);
			// 
			// panel_Bottom
			// 
			this.panel_Bottom.Size = new System.Drawing.Size(1, 1);
			// 
			// BaseXSectionNextPrev
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.TsOnly;
			this.Name = "BaseXSectionNextPrev";
			this.PanelBottom = false;
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
    #endregion
}
