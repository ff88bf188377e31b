/*
 * A Windows Forms screen that lists the stakeout points of a DivisionData and lets the user cancel
 * a finished point. The constructor stores the data, builds the controls, maps button_First to
 * button_Clear and disables it. Each activation fills the list through DrawListView. Selecting a
 * row enables the clear button only for a finished, unrecorded point. Clearing asks for
 * confirmation, resets the point, sets Edited and redraws. The OK button closes the form, after
 * which callers can read Edited.
 */
using System;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 分割割り付け完了の画面です。
	/// </summary>
    internal sealed class DivisionPointInfoForm : BaseFormNextPrev
	{
		private const int SubItemCount = 4;

		private System.ComponentModel.IContainer components;
		private BaseListView listView_PointInfo;
		private ObveDex.Mobile.UIParts.BaseButton button_Clear;

		/// <summary>
		/// Holds the division being shown; a list row index is used directly as an index into
		/// StakeoutInfoList, so rows must stay in the same order as that list.
		/// </summary>
		private DivisionData m_Data;
		/// <summary>
		/// Starts false and becomes true only after a point has actually been cleared, so a caller
		/// can tell whether the data changed.
		/// </summary>
		private bool m_Edited = false;

        #region "Dispose"

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

		#region InitializeComponent

		#region "InitializeComponent"

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DivisionPointInfoForm));
            this.listView_PointInfo = new BaseListView(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            this.button_First.Click += new System.EventHandler(this.button_Clear_Click);
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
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
            this.panel_Top.Controls.Add(this.listView_PointInfo);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // listView_PointInfo
            // 
            resources.ApplyResources(this.listView_PointInfo, "listView_PointInfo");
            this.listView_PointInfo.Name = "listView_PointInfo";
            this.listView_PointInfo.SelectedIndexChanged += new System.EventHandler(this.listView_PointInfo_SelectedIndexChanged);
            // 
            // DivisionPointInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.None;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.OK;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "so_div_ptinfo";
            this.Name = "DivisionPointInfoForm";
            this.PanelBottom = false;
            this.ButtonOKClick += new System.EventHandler(this.button_Close_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// ボタンインスタンスの取得
        /// </summary>
        private void SetButtonInstance()
        {
            // button_Clear is only another name for the base form's first button, whose Click is
            // wired to the clear handler in InitializeComponent.
            button_Clear = this.button_First;
        }


        #endregion

        #region "コントロールイベント"

        private void button_Clear_Click(object sender, System.EventArgs e)
        {
            Event_ButtonClear_Click(sender, e);
        }

        private void button_Close_Click(object sender, System.EventArgs e)
        {
            Event_ButtonClose_Click(sender, e);
        }

        private void listView_PointInfo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Event_listView_PointInfo_SelectedIndexChanged(sender, e);
        }

        #endregion
		
		#endregion

        #region "コンストラクタ"

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        private DivisionPointInfoForm()
        {
            InitializeComponent();
            // Sets an empty DivisionData so m_Data is not null when this constructor is used.
            m_Data = new DivisionData();
        }

        /// <summary>
		/// 指定した分割データからクラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="data">分割割り付け完了ビューに与える割り付け情報</param>
		public DivisionPointInfoForm(DivisionData data)
		{
            try
            {
                m_Data = data;
                InitializeComponent();
                // Must follow InitializeComponent, because the button's resources and Click
                // handler are applied there.
                SetButtonInstance();
                listView_PointInfo.SmallImageList = StakeoutTools.GetImageList();
                // Stays disabled until a selection meets the conditions checked in the
                // selection-change handler.
                button_Clear.Enabled = false;
            }
            catch (Exception exp)
            {
                // Errors are shown to the user instead of being thrown, so the form can still open
                // partly initialized.
                ExceptionMessage.Show(exp);
            }
		}

        #endregion

        #region "プロパティ"
        /// <summary>
        /// 実行中に編集が行われたかどうか。
        /// </summary>
        public bool Edited
        {
            get { return m_Edited; }
        }
        #endregion

        #region "イベントメソッド"
        /// <summary>
        /// 閉じるボタン押下イベント
        /// </summary>
        private void Event_ButtonClose_Click(object sender, System.EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }
        /// <summary>
        /// 割り付け取消ボタン押下イベント
        /// </summary>
        private void Event_ButtonClear_Click(object sender, System.EventArgs e)
        {
            try
            {
                ListView.SelectedIndexCollection indices = listView_PointInfo.SelectedIndices;
                // With no selected row there is nothing to cancel.
                if (indices.Count == 0)
                {
                    return;
                }

                // 割付点情報
                BaseStakeoutInfo baseStakeoutInfo = m_Data.StakeoutInfoList[indices[0]];

                // 取消と完了
                if (StakeoutTools.CheckExitStakeoutFinished(baseStakeoutInfo))
                {
                    // 取消してよろしいですか？
                    if (MesBox.Show(Properties.Resources.MsgConfirmBack,
                        MessageBoxIcon.Question) == DialogResult.No)
                    {
                        // The user declined, so the point and Edited are left unchanged.
                        return;
                    }

                    // 完了の場合は完了を取り消す
                    StakeoutTools.ClearMeasuredStakeoutPoint( baseStakeoutInfo );
                    // 編集済みとする
                    m_Edited = true;
                    // 表示更新
                    DrawListView();
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }
        /// <summary>
        /// リスト選択変更イベント
        /// </summary>
        private void Event_listView_PointInfo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                ListView.SelectedIndexCollection indices = listView_PointInfo.SelectedIndices;
                // Only the first selected row is checked. A finished point whose Record is true
                // leaves the button disabled, and so does an unfinished point.
                button_Clear.Enabled = (indices.Count > 0) &&
                                       (m_Data.StakeoutInfoList[indices[0]].IsStakeoutFinished()) &&
                                       (m_Data.StakeoutInfoList[indices[0]].Record == false);
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }
        #endregion


        #region "継承メソッド"

        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();
                // The list is rebuilt from m_Data on every activation.
                DrawListView();
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        #endregion

        #region "メソッド"

        private void DrawListView()
        {
            // SelectFromDB uses the database layout. Any other way uses the station-based layout,
            // which also takes m_Data.Station.
            switch (m_Data.CoordSelectWay)
            {
                case CoordSelectWay.SelectFromDB:
                    StakeoutTools.SetListViewDetailDB3D(m_Data.StakeoutInfoList, listView_PointInfo);
                    break;
                default:
                    StakeoutTools.SetListViewDetailSV3D(m_Data.Station, m_Data.StakeoutInfoList, listView_PointInfo);
                    break;
            }
        }

		#endregion

    }
}
