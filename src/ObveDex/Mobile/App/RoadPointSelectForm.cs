/*
 * Lets the user choose one stake point on a road cross-section and hands it to a stake-measuring
 * page. The point comes either from a composed point of the section or from a width typed to the
 * left or right, together with a height or a slope. The constructor restores the side flag and the
 * stored width, height and slope values. Each OnPageLoad rebuilds the input-type list, loads the
 * current cross-section through GetXSection and forces a SelectedIndexChanged, so ChangeViewCtrl
 * shows the matching panel. Field edits and the Left/Right, << and >> buttons redraw the marker
 * through DrawPointIcon, which reads the shared m_Offset, m_OffsetLeftRight and m_InputType.
 * [Next] runs SetStakeoutInfo, which stores a BaseStakeoutInfo in m_Data before
 * MoveToThe_StakeoutPage opens the reused stake form.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 点を選択して設定する画面
    /// </summary>
    internal sealed class RoadPointSelectForm : BaseFormNextPrev
    {
        #region メンバ
		/// <summary>
		/// Holds the cross-section being shown and the composed point currently picked. The detail
		/// form is constructed with this same object, so it sees the selection made here.
		/// </summary>
		SelectModule m_SelData = new SelectModule();
        /// <summary>
        /// Road data passed in by the caller and also given to the stake form. It carries the
        /// cross-section list and index, the current XSection, the Stakeout3D flag and the
        /// StakeoutInfo built on [Next].
        /// </summary>
        RoadData m_Data;
        /// <summary>
        /// Set only by the input-type combo handler. Until that handler runs it keeps the first
        /// enum value, Composition. DrawPointIcon, ChangeViewCtrl and SetStakeoutInfo branch on it.
        /// </summary>
        InputType m_InputType;
        /// <summary>
        /// Restored in the constructor, flipped by the Left/Right button and re-derived by
        /// SetWidthData from the picked composed point. ComboBox_Width turns it into the sign of
        /// the width.
        /// </summary>
        bool m_OffsetLeftRight;                                                 // 左右フラグ(true:Right/false:Left)
        /// <summary>
        /// Set by DrawPointIcon and cleared by the Paint handler, which then draws the centre line
        /// once, and only for sections without composed points.
        /// </summary>
        bool m_DrawCenterLine;                                                  // 中心線の描画フラグ
        /// <summary>
        /// Recomputed from the cross-section by RoadData.CalcOffset in OnPageLoad, GetXSection and
        /// SetWidthData, and read through the Offset property. Its N value shifts widths from the
        /// reference line to the centre line, and its Z value shifts heights.
        /// </summary>
        Coordinate m_Offset = new Coordinate(0, 0, 0);                          // 基準線までのオフセット
        /// <summary>
        /// Drawing helper bound to the cross-section control. It is created in the constructor
        /// after InitializeComponent, because the control must exist first.
        /// </summary>
        CadDraw m_CadDraw;
        /// <summary>
        /// Tells OnPageLoad whether the input-type box already holds a selection worth keeping.
        /// </summary>
        bool m_InputTypeSelect;

        /// <summary>
        /// Created on the first [Next] and reused on later visits.
        /// </summary>
        private StakeoutMeasureForm m_StakeoutForm = null;
		/// <summary>
		/// Created on the first [詳細] press and reused afterwards.
		/// </summary>
		private RoadPointDetailForm m_DetailForm = null;
        /// <summary>
        /// The dotted guide line drawn last, kept so DrawLineAndIcon can delete it before drawing a
        /// new one.
        /// </summary>
        private CadLineEntity m_LineEntity = null;

        /// <summary>
        /// These three names are aliases for base-form buttons, assigned in SetButtonInstance.
        /// </summary>
        private BaseButton button_Detail;
        private BaseButton button_PrevXSec;
        private BaseButton button_NextXSec;

        /// <summary>
        /// Owns the combo boxes created with it in InitializeComponent and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CadButtonControl cadButtonControl;
        private XSectionCadControl xSectionCadControl;
        private System.Windows.Forms.Label label_InputType;
        private ComboBoxString comboBox_InputType;
        private System.Windows.Forms.Panel panel_Composition;
        private System.Windows.Forms.Label label_StkPoint;
        private ComboBoxString comboBox_StkPoint;
        private System.Windows.Forms.Panel panel_HeightSlope;
        private System.Windows.Forms.Label label_Width;
        private ComboBoxDistance comboBox_Width;
        private System.Windows.Forms.Label label_Vertical;
        private ComboBoxDistance comboBox_Vertical;
        private System.Windows.Forms.Label label_hCenter;
        private ComboBoxDistance comboBox_hCenter;
        private System.Windows.Forms.Button button_LeftRight;
        private ComboBoxDistance comboBox_Slope;
        private System.Windows.Forms.Label label_Slope;
        private ComboBoxDistance comboBox_cCenter;
        private System.Windows.Forms.Label label_cCenter;
        #endregion

        #region 初期化

        /// <summary>
        /// Initializes a new instance of the <see cref="RoadPointSelectForm"/> class.
        /// </summary>
        public RoadPointSelectForm(RoadData data)
		{
			try
			{
                // Stored first because ReadLRFlagReg and SetGuideLeftRightButtonCaption below both
                // read m_Data.
                m_Data = data;
				InitializeComponent();

                SetButtonInstance();

                // The Left/Right side is restored from the saved setting before the caption is set
                // from it.
                m_OffsetLeftRight = m_Data.ReadLRFlagReg();
				
                // Left/Rightボタンを titleにしておく
                SetGuideLeftRightButtonCaption();

                // Needs xSectionCadControl, which InitializeComponent has just created.
                m_CadDraw = new CadDraw(this.xSectionCadControl);
                
                // Fills the width, vertical and slope boxes from their stored values, with 0.000
                // as the default. SetStakeoutInfo writes them back.
                ReadStack();

                // False until the first OnPageLoad, so the input type starts at index 0.
                m_InputTypeSelect = false;
			}
			catch (Exception exp)
			{
				// The exception is shown in a message and not rethrown, so construction still
				// returns a form.
				ExceptionMessage.Show(exp);
			}
		}
        /// <summary>
        /// Buttonのインスタンス指定
        /// </summary>
        private void SetButtonInstance()
        {
            // The base form's generic buttons are given names for their role on this screen; the
            // same mapping is used for the Click handlers in InitializeComponent.
            this.button_Detail = this.button_Fourth;
            this.button_PrevXSec = this.button_Third;
            this.button_NextXSec = this.button_Second;
        }
        #endregion

        #region イベント

        #region フォーム部品


        /// <summary>
        /// [Next]ボタンの処理呼び出し.
        /// </summary>
        void button_Next_Click( object sender, EventArgs e )
        {
            // Each designer-wired handler only forwards to an Event_ method, which holds the logic
            // and, in most cases, its own try/catch.
            Event_ButtonNext_Click( sender, e );
        }
        /// <summary>
        /// [Prev]ボタンの処理呼び出し.
        /// </summary>
        void button_Prev_Click( object sender, EventArgs e )
        {
            Event_ButtonPrev_Click( sender, e );
        }
        /// <summary>
        /// [Left/Right]ボタンの処理呼び出し.
        /// </summary>
        void button_LeftRight_Click( object sender, EventArgs e )
        {
            Event_ButtonLeftRight_Click( sender, e );
        }
        /// <summary>
        /// [詳細]ボタンの処理呼び出し.
        /// </summary>
        void button_Detail_Click( object sender, EventArgs e )
        {
            Event_ButtonDetail_Click( sender, e );
        }
        /// <summary>
        /// [<<]ボタンの処理呼び出し.
        /// </summary>
        void button_PrevXSec_Click( object sender, EventArgs e )
        {
            Event_ButtonPrevXSec_Click( sender, e );
        }
        /// <summary>
        /// [>>]ボタンの処理呼び出し.
        /// </summary>
        void button_NextXSec_Click( object sender, EventArgs e )
        {
            Event_ButtonNextXSec_Click( sender, e );
        }
        /// <summary>
        /// [入力タイプ]コンボボックスの処理呼び出し.
        /// </summary>
        void comboBox_InputType_SelectedIndexChanged( object sender, EventArgs e )
        {
            Event_ComboBoxInputType_SelectedIndexChanged( sender, e );
        }
        /// <summary>
        /// [杭芯]コンボボックスの処理呼び出し.
        /// </summary>
        void comboBox_StkPoint_SelectedIndexChanged( object sender, EventArgs e )
        {
            Event_ComboBoxStkPoint_SelectedIndexChanged( sender, e );
        }
        /// <summary>
        /// [Width]コンボボックスの処理呼び出し.
        /// </summary>
		void comboBox_Width_LostFocus( object sender, EventArgs e )
        {
            Event_ComboBox_LostFocus( sender, e );
        }
        /// <summary>
        /// [Vertical]コンボボックスの処理呼び出し.
        /// </summary>
		void comboBox_Vertical_LostFocus( object sender, EventArgs e )
        {
            Event_ComboBox_LostFocus( sender, e );
        }
        /// <summary>
        /// [Slope]コンボボックスの処理呼び出し.
        /// </summary>
		void comboBox_Slope_LostFocus( object sender, EventArgs e )
        {
            Event_ComboBox_LostFocus( sender, e );
        }
        /// <summary>
        /// [Center]コンボボックスの処理呼び出し.
        /// </summary>
		void comboBox_Center_LostFocus( object sender, EventArgs e )
        {
            Event_ComboBox_LostFocus( sender, e );
        }
        /// <summary>
        /// [横断図]コントロールの処理呼び出し.
        /// </summary>
        void cadControl_SelectEntity( object sender, CadControl.SelectEntityEventArgs e )
        {
            Event_CadControl_SelectEntity( sender, e );
        }
        void cadControl_Paint( object sender, PaintEventArgs e )
        {
            Event_CadControl_Paint( sender, e );
        }
        void cadControl_MouseUp( object sender, MouseEventArgs e )
        {
            Event_CadControl_MouseUp( sender, e );
        }
        void cadControl_MouseDown( object sender, MouseEventArgs e )
        {
            Event_CadControl_MouseDown( sender, e );
        }
        #endregion

        #region ページ表示イベント

        /// <summary>
        /// [表示]表示プロパティが true に設定され、フォームが最初に表示されたときに発生します。
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // The base page logic runs before this page rebuilds its controls.
                base.OnPageLoad();

                // The previous input-type index is read before Items.Clear below, which would
                // reset it.
                int index = 0;
                // The previous selection is kept only after the first load; on the first load the
                // list is still empty and index stays 0.
                if (m_InputTypeSelect == true)
                {
                    index = comboBox_InputType.SelectedIndex;
                }

                // 入力タイプ一覧の作成
                comboBox_InputType.Items.Clear();
                // The three items are added in the same order as the InputType enum, which the
                // index mapping in the input-type handler relies on when all three are present.
                comboBox_InputType.Items.Add( Resources.ListItem_ComposedPnt );
                comboBox_InputType.Items.Add( Resources.ListItem_WidthHeight );
                comboBox_InputType.Items.Add( Resources.ListItem_WidthGradient );

                // Both calls depend on m_Data.XSectionType. SetFormCtrl may remove the first item
                // just added, so it has to run after the list is filled and before the index is
                // restored.
                SetHelpContents();
                SetFormCtrl();

                // 横断図の情報を取得する
                GetXSection();

                // A section without composed points is drawn as a centre-to-point guide line by
                // DrawPointIcon. Otherwise the offset is computed and the stake-point list is set
                // up.
                if (CheckXSectionPresence() == false)
                {
                    DrawPointIcon(true);
                }
                else
                {
                    // Computed from m_Data.XSection, which GetXSection has just brought in step
                    // with m_SelData.XSection.
                    m_Offset = RoadData.CalcOffset(m_Data.XSection);

                    SetupViewData();
                }

                // Marks that later loads may keep the user's input-type choice.
                m_InputTypeSelect = true;
                // Setting -1 first makes the following assignment raise SelectedIndexChanged even
                // when the index is unchanged, so ChangeViewCtrl always runs after the list was
                // rebuilt.
                comboBox_InputType.SelectedIndex = -1;

                // index値が不正の場合、0を設定する。
                if (0 > index || index >= comboBox_InputType.Items.Count)
                {
                    // For example, a saved index of 2 after the list shrank to two items falls
                    // back to 0.
                    index = 0;
                }
                // Raises SelectedIndexChanged, which sets m_InputType and calls ChangeViewCtrl.
                comboBox_InputType.SelectedIndex = index;

            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }


        /// <summary>
        /// [終了]ボタンの処理
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // The whole stake workflow is closed only when the user answers Yes. Any other
                // answer leaves the page as it is.
                if (MesBox.Show(Resources.QueMes_EndStakeout,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    CloseAll(true);
                }
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        /// <summary>
        /// ヘルプ
        /// </summary>
        void SetHelpContents()
        {
            // Any other section type leaves the id empty, which replaces the "so_road_point_sel"
            // value set in InitializeComponent.
            string id = "";
            switch (m_Data.XSectionType)
            {
                case RecordModuleData.FormCtrlXSectionType.Control:
                    id = "so_road_point_csel";
                    break;
                case RecordModuleData.FormCtrlXSectionType.User:
                    id = "so_road_point_usel";
                    break;
                default:
                    break;
            }
            HelpContents = id;
        }

        /// <summary>
        /// 画面の表示を切り替える
        /// </summary>
        void SetFormCtrl()
        {
            // Decides whether << and >> are shown. User sections set it to false, so only Control
            // sections, which come from a list, can be stepped through.
            bool posChg = true;

            // 横断図オブジェクトが属している場合、
            // 横断図は非表示、入力タイプが１項目の場合、コンポ点の施工高を削除する
			if (m_Data.XSectionType == RecordModuleData.FormCtrlXSectionType.User)
			{
                if (CheckXSectionPresence() == false)
                {
                    // The check on the count keeps the composed-point entry from being removed
                    // twice when the page is loaded again.
                    if (comboBox_InputType.Items.Count == 3)
                    {
                        comboBox_InputType.Items.RemoveAt(0);
                    }
                }
				posChg = false;
			}

            // The vertical, slope and centre-height fields are shown only for 3D staking.
            // ViewVirtSlope later narrows which of vertical and slope stays visible.
            label_Vertical.Visible = m_Data.Stakeout3D;
            comboBox_Vertical.Visible = m_Data.Stakeout3D;
            label_Slope.Visible = m_Data.Stakeout3D;
            comboBox_Slope.Visible = m_Data.Stakeout3D;
            label_hCenter.Visible = m_Data.Stakeout3D;
            comboBox_hCenter.Visible = m_Data.Stakeout3D;

			// Shown only for Control sections. SetPrevNextButton separately decides whether each
			// button is enabled.
			button_PrevXSec.Visible	= posChg;
			button_NextXSec.Visible	= posChg;
            // The read-only state set here also steers DrawPointIcon. A read-only centre height is
            // added to the vertical value, while an editable one is not.
            if (CheckXSectionPresence() == false)
            {
                // Without cross-section points the centre height can be typed only when no centre
                // elevation is stored.
                if (m_Data.XSection.CenterCoordinate.Z == Distance.DataEmpty)
                {
                    comboBox_hCenter.ReadOnly = false;
                }
                else
                {
                    comboBox_hCenter.ReadOnly = true;
                }
            }
            else
            {
                // 任意点の値がnull、もしくは0.000の場合、有効
                if (CheckCenterZ())
                {
                    comboBox_hCenter.ReadOnly = false;
                }
                else
                {
                    comboBox_hCenter.ReadOnly = true;
                }
            }
        }
        /// <summary>
        /// 任意点の値がnull、もしくは0.000の場合、true。そうではない場合、false
        /// </summary>
        bool CheckCenterZ()
        {
            // Returns false for an empty list or for one with no point at CLLength 0.
            for (int i = 0; i < m_Data.XSection.ComposedPoints.Count; i++)
            {
                // Only the first composed point on the centre line (CLLength 0) is checked; a
                // non-zero height there gives false without looking further.
                if (m_Data.XSection.ComposedPoints[i].CLLength == 0)
                {
                    if (m_Data.XSection.ComposedPoints[i].Height == 0)
                    {
                        return true;
                    }
                    break;
                }
            }
            // Reached when no centre point exists or when the loop breaks on a non-zero height.
            return false;
        }
        #endregion
        #endregion
        #region サブルーチン

        /// <summary>
        /// Left/Rightボタンのキャプションを設定する
        /// </summary>
        void SetGuideLeftRightButtonCaption()
        {
            bool isLeft;
            if (this.IsStructureTypeRiver == true)
            {
                // For river/coast or bridge jobs the caption logic is inverted, so the same flag
                // value shows the opposite side label.
                isLeft = !m_OffsetLeftRight;
            }
            else
            {
                isLeft = m_OffsetLeftRight;
            }

            // The button shows the side it switches to, not the current side.
            button_LeftRight.Text = isLeft ? Resources.LabelRight : Resources.LabelLeft;
        }

        /// <summary>
        /// 工区オブジェクトの構造物データの現況Hで「river」か「bridge」ならtrue
        /// </summary>
        bool IsStructureTypeRiver
        {
            // True only for the PaviorRiver and Bridge structure types; every other type gives
            // false.
            get
            {
                // 工区オブジェクトの現況Classの取得
                if (m_Data.DataCenter.JobInfo.StructureType == StructureType.PaviorRiver ||
                    m_Data.DataCenter.JobInfo.StructureType == StructureType.Bridge)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #region スタック記録
        /// <summary>
        /// スタック記録の情報を読み出す
        /// </summary>
        void ReadStack()
        {
            // The keys under StakeoutRoad name the stored values. Each box falls back to 0.000
            // when nothing has been stored yet.
            this.comboBox_Width.ReadStack(StakeoutRoad.StackOffset, 0.000);
            this.comboBox_Vertical.ReadStack(StakeoutRoad.StackVertInterval, 0.000);
            this.comboBox_Slope.ReadStack(StakeoutRoad.StackSlopeRate, 0.000);
        }
        #endregion

        /// <summary>
        /// 横断図をカレントページに描画する
        /// </summary>
        void DrawXSection()
        {
            // Called by << and >> after XSectionIndex has changed. It reloads the section,
            // rebuilds the stake-point list and, in the width modes, redraws the typed point on
            // the new section.
            GetXSection();
            SetupViewData();

            // In Composition mode the picked point comes from the list, so no typed point is drawn
            // here.
            if (m_InputType == InputType.WidthHeight ||
                m_InputType == InputType.WidthSlope)
            {
                DrawPointIcon(true);
            }
        }

        /// <summary>
        /// 横断図情報を取得する
        /// </summary>
        void GetXSection()
        {
            // Control sections are loaded from the list by BuildFormID. User sections are already
            // held in m_Data.XSection.
            if(m_Data.XSectionType == RecordModuleData.FormCtrlXSectionType.Control)
            {
                // An index outside the list leaves the current cross-section and offset as they
                // are.
                if (m_Data.XSectionIndex >= 0 && m_Data.XSectionIndex < m_Data.XSectionList.Count)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // The list entry carries the id used to load the full section through
                    // XSectionControlEx.
                    int index = m_Data.XSectionList[m_Data.XSectionIndex].BuildFormID;
                    m_SelData.XSection = XSectionControlEx.GetXSection(m_Data.DataCenter, index);
                    m_Offset = RoadData.CalcOffset(m_SelData.XSection);
                    // Keeps m_Data.XSection in step, because CheckXSectionPresence, SetFormCtrl
                    // and SetWidthData read m_Data rather than m_SelData.
                    m_Data.XSection = m_SelData.XSection;
                    Cursor.Current = Cursors.Default;
                }
            }
            else
            {
                // Both fields now refer to the same section object, so edits made through either
                // one are seen by the other.
                m_SelData.XSection = m_Data.XSection;
                m_Offset = RoadData.CalcOffset(m_SelData.XSection);
            }

            if(CheckXSectionPresence())
            {
                // The composed-point panel shows the bare centre height. SetStakeoutInfo reads it
                // back when the centre composed point has zero height.
                comboBox_cCenter.Data = m_SelData.XSection.CenterCoordinate.Z;
                // The hCenter box holds the centre height plus the offset height, while cCenter
                // holds the centre height alone.
                comboBox_hCenter.Data = m_SelData.XSection.CenterCoordinate.Z + Offset.Z;
            }
            else
            {
                // Sections without composed points take the centre height from the stored centre
                // coordinate, when there is one.
                Coordinate centerPoint = m_Data.XSection.CenterCoordinate;
                if (centerPoint.Z != Distance.DataEmpty)
                {
                    comboBox_hCenter.Data = m_Data.XSection.CenterCoordinate.Z;
                }
                else
                {
                    // Without a stored centre elevation the centre height starts at 0.
                    comboBox_hCenter.Data = 0.0;
                }
            }
        }

        /// <summary>
        /// 横断図オブジェクトの設定をセットアップする
        /// </summary>
        void SetupViewData()
        {
            // SetComboBoxItem is given the CAD control, the drawer and the stake-point box. The
            // view is then zoomed to its full extent.
            m_SelData.DrawFlag = false;
            m_SelData.SetComboBoxItem(this.xSectionCadControl, m_CadDraw, this.comboBox_StkPoint);
            this.xSectionCadControl.ZoomExtent();

            // Only Control sections come from a list, so only they update the << and >> buttons.
            if (m_Data.XSectionType == RecordModuleData.FormCtrlXSectionType.Control)
            {
                SetPrevNextButton();
            }
        }
        #region 画面コントロールの表示切り替え
        /// <summary>
        /// 画面の表示を切り替える
        /// </summary>
        void ChangeViewCtrl()
        {
            // The [詳細] button is shown only in Composition mode, where a composed point can be
            // opened in the detail form.
            bool entryButtonShow = false;

            if (m_InputType == InputType.Composition)
            {
                // Composition
                m_SelData.ComboBoxStkSelectedIndexMain(this.comboBox_StkPoint.SelectedIndex, m_CadDraw, this.comboBox_StkPoint);

                this.panel_Composition.Visible = true;
                this.panel_HeightSlope.Visible = false;
                entryButtonShow = true;
                // The centre-height box is shown only when the centre composed point has zero
                // height. That is the same case in which SetStakeoutInfo requires
                // comboBox_cCenter.
                bool viewBool = CheckCenterZ();

                if (!m_Data.Stakeout3D)
                {
                    viewBool = false;
                    // 2次元の場合、常に非表示にする
                }
                this.label_cCenter.Visible = viewBool;
                this.comboBox_cCenter.Visible = viewBool;
            }
            else
            {
                // Passing false redraws the typed point without zooming to the full extent.
                DrawPointIcon(false);

                this.panel_Composition.Visible = false;
                this.panel_HeightSlope.Visible = true;
                if (this.m_InputType == InputType.WidthHeight)
                {
                    // Width/Height
                    ViewVirtSlope(true, false);
                }
                else
                {
                    // Width/Slope
                    ViewVirtSlope(false, true);
                }
                // Only makes the centre height editable; it is not set back to read-only here,
                // which SetFormCtrl handles.
                if (CheckCenterZ())
                {
                    comboBox_hCenter.ReadOnly = false;
                }
            }

            // Hidden in both width modes, where there is no composed point to show in detail.
            this.button_Detail.Visible = entryButtonShow;
        }
        /// <summary>
        /// 設計高・設計勾配の表示切り替え
        /// </summary>
        void ViewVirtSlope(bool vView, bool sView)
        {
            // In 2D, SetFormCtrl has already hidden these fields, so nothing changes here.
            if (m_Data.Stakeout3D)
            {
                this.label_Vertical.Visible = vView;
                this.comboBox_Vertical.Visible = vView;
                this.label_Slope.Visible = sView;
                this.comboBox_Slope.Visible = sView;
            }
        }

        #endregion
        #region 開始点アイコンの描画

        /// <summary>
        /// 開始点アイコンの描画
        /// </summary>
        void DrawPointIcon(bool Zoom)
        {
            // Sections without composed points first get their view set up here. The rest of the
            // method works out the height and distance of the point to mark and draws it.
            if (CheckXSectionPresence() == false)
            {
				// 登録コントロールで座標を持っていない場合、コンポ点の標高の初期値を入れる
				if (m_Data.Stakeout3D)
                {
					// The first composed point gets the centre height so the drawn section starts
					// from the current centre elevation.
					if (m_SelData.XSection.ComposedPoints != null && m_SelData.XSection.ComposedPoints.Count > 1)
					{
						// 現在時の施工高は最初は中心の標高で表示
                        m_SelData.XSection.ComposedPoints[0].Height = comboBox_hCenter.Data;
                        SetupViewData();
					}
                    else
                    {
                        SetupViewData();
                    }
                }
                else
                {
                    // 任意点登録のみ
                    this.xSectionCadControl.SetLabelXSectionText(Resources.View_XSection + m_SelData.XSection.Name);
                }
            }
            // In 2D no height is drawn, so the rest of the drawing is skipped.
            if (!m_Data.Stakeout3D)
            {
                // The guide line and the icon below are drawn only for 3D staking.
                return;
            }

            {
                // md becomes the signed distance from the centre line and mh the height at which
                // the marker is drawn.
                Distance md = Distance.DataEmpty;
                Distance mh = Distance.DataEmpty;

                if (m_InputType == InputType.Composition)
                {
                    // Composition
                    md = m_SelData.ComposedPoint.CLLength;
                    // A composed point already carries its distance from the centre line, so no
                    // offset is added in this branch.
                    Coordinate sc = m_SelData.ComposedPoint.Coordinate;
                    mh = sc.Z;
                }
                else
                {
                    // Width/Height
                    md = ComboBox_Width;
                    // Whichever of vertical and slope was not chosen as input is derived from the
                    // other and the signed width. This keeps both boxes consistent when the user
                    // switches modes.
                    if (m_InputType == InputType.WidthHeight)
                    {
                        // Width/Height
                        comboBox_Slope.Data = m_Data.CalcSlope(md, this.comboBox_Vertical.Data);
                    }
                    else
                    {
                        // Width/Slope
                        comboBox_Vertical.Data = m_Data.CalcHeight(md, this.comboBox_Slope.Data);
                    }

                    // 絶対値の場合
                    if (comboBox_hCenter.ReadOnly == true)
                    {
                        // A read-only centre height is treated as fixed, so the vertical value is
                        // relative to it. For example, 10.000 plus 0.250 gives 10.250. An editable
                        // centre height leaves the vertical value as the drawn height.
                        mh = comboBox_hCenter.Data + this.comboBox_Vertical.Data;
                    }
                    else
                    {
                        // The vertical value is used as the drawn height on its own.
                        mh = this.comboBox_Vertical.Data;
                    }

                    // Widths are entered from the reference line, while drawing and coordinate
                    // calculation use the distance from the centre line, so Offset.N is added; for
                    // example a signed width of -3.000 with Offset.N 1.500 gives -1.500.
                    md = md + Offset.N;
                }

                // Without cross-section points a dotted line is drawn from the centre to the
                // computed point, and the view zooms to those two points.
                if (CheckXSectionPresence() == false)
                {
                    // Builds the centre point and the target point for the guide line.
                    Coordinate[] arrCoord = GetCoordArray(mh, md);
                    DrawLineAndIcon(arrCoord);

                    // Zooms the view to just the centre point and the target point, so both stay
                    // visible.
                    this.m_CadDraw.ZoomWindow(arrCoord);
                    // Tells the Paint handler to draw the centre line once on the next repaint.
                    this.m_DrawCenterLine = true;

                    return;
                }

                // With a drawn section the icon is placed on it at the computed height and
                // distance.
                this.m_SelData.DrawSelectIcon(this.m_CadDraw, mh, md);

                // LostFocus, the Left/Right button and SetStakeoutInfo pass true. ChangeViewCtrl
                // passes false.
                if (Zoom)
                {
                    this.xSectionCadControl.ZoomExtent();
                    this.m_DrawCenterLine = true;
                }
            }
        }
        /// <summary>
        /// The two-argument Coordinate takes height first and distance second. In this view N
        /// therefore carries the height and E the distance, as DrawLineAndIcon reads them back.
        /// </summary>
        Coordinate[] GetCoordArray(Distance height, Distance clLength)
		{
			// The first point is the centre at height comboBox_hCenter and distance 0, the second
			// the target height and distance from the centre line.
			return new Coordinate[]
			{
                new Coordinate((double)comboBox_hCenter.Data, 0.0),
                new Coordinate((double)height, (double)clLength),
			};
		}
        /// <summary>
        /// Draws the dotted centre-to-point line and the point icon, replacing any line drawn
        /// earlier.
        /// </summary>
        void DrawLineAndIcon(Coordinate[] arrCoord)
        {
            // The previous dotted line is removed first so only one guide line is shown at a time.
            if (m_LineEntity != null)
            {
                m_CadDraw.DeleteLine(m_LineEntity);
            }

            // The new entity is stored so the next call can delete it.
            m_LineEntity = m_CadDraw.DrawLine(
                arrCoord[0], arrCoord[1],
                CadDraw.CadDrawColor.Red,
                CadEntity.LineStyle.DOT
                );

            // The icon is placed at the end of the line: N is the height and E the distance, as
            // set by GetCoordArray.
            m_SelData.DrawSelectIcon(m_CadDraw, arrCoord[1].N, arrCoord[1].E);
        }

        #endregion

        #region <<、>>ボタンの有効/無効
        /// <summary>
        /// <<、>>ボタンの有効/無効
        /// </summary>
        void SetPrevNextButton()
        {
            // For example, with 5 sections and index 4, Next is disabled. With an empty list Next
            // stays enabled, but the >> handler's bounds check makes it do nothing.
            this.button_PrevXSec.Enabled = m_Data.XSectionIndex == 0 ? false : true;
            // Prev is disabled at the first section and Next at the last one, matching the index
            // checks in the << and >> handlers.
            this.button_NextXSec.Enabled = m_Data.XSectionIndex + 1 == m_Data.XSectionList.Count ? false : true;
        }
        #endregion
        #region [Next]ボタンの処理
        /// <summary>
        /// [Next]ボタンの処理
        /// </summary>
        void Event_ButtonNext_Click(object sender, EventArgs e)
        {
            try
            {
                // SetStakeoutInfo returns false after showing a message or moving focus, so the
                // page stays open for the user to correct input.
                if (SetStakeoutInfo())
                {
                    MoveToThe_StakeoutPage();
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }
        /// <summary>
        /// 杭打ち画面へ移動
        /// </summary>
        void MoveToThe_StakeoutPage()
        {
            // The stake form is created once and reused; only its target coordinate is updated on
            // each visit.
            m_Data.TargetCoordinate = m_Data.StakeoutInfo.StakeoutCoordinate;

            // The form is created and registered only on the first visit. Its coordinate and
            // turn-to point are set on every visit.
            if (m_StakeoutForm == null)
            {
                // The stake form is given the same m_Data, so it sees the StakeoutInfo and
                // TargetCoordinate set here.
                m_StakeoutForm = new RoadPointStakeoutMeasureForm(m_Data);
                m_StakeoutForm.Text = this.Text;
                m_StakeoutForm.EndMessage = Resources.QueMes_EndStakeout;
                Add(m_StakeoutForm);
            }

            // Both the target and the turn-to point come from the coordinate just built by
            // SetStakeoutInfo.
            m_StakeoutForm.Coordinate = m_Data.TargetCoordinate;
            m_StakeoutForm.TurnToCoord = m_Data.TargetCoordinate.Coordinate;
            MoveToThePage(m_StakeoutForm);
        }
        /// <summary>
        /// 杭打ち情報の設定
        /// </summary>
        bool SetStakeoutInfo()
        {
            // In 2D hDistance keeps the value Distance.DataEmpty, and that value is passed as the
            // height of the coordinate.
            Distance hDistance = Distance.DataEmpty;
            SurveyCoordinate surveyCoord = null;
            if (m_InputType == InputType.Composition)
            {
				// Stops with a message when no stake point is selected.
				if (CheckStkPoint() == false) return false;

				if (m_Data.Stakeout3D)
                {
                    Distance cenDis;
                    if (CheckCenterZ())
                    {
                        cenDis = comboBox_cCenter.Data;

                        // In 3D the centre height is required when the centre composed point has
                        // zero height, since the stake height is built on it.
                        if (!cenDis.HasValue)
                        {
                            MesBox.Show(Resources.WarMes_NoCenterHeight, MessageBoxIcon.Exclamation);
                            return false;
                        }

                        Coordinate c1 = m_SelData.ComposedPoint.Coordinate;
                        // The composed point height is treated as relative to the entered centre
                        // height here.
                        hDistance = c1.Z + comboBox_cCenter.Data;
                    }
                    else
                    {
                        Coordinate c1 = m_SelData.ComposedPoint.Coordinate;
                        hDistance = c1.Z;
                    }
                }

                // North and east come from the picked composed point's coordinate.
                Coordinate c = m_SelData.ComposedPoint.Coordinate;
                surveyCoord = new SurveyCoordinate((double)c.N,
                                                   (double)m_SelData.ComposedPoint.Coordinate.E,
                                                   (double)hDistance);

                // The point name is built from the section name, the composed point and the offset
                // distance.
                surveyCoord.PointName =
                    RoadData.StkPntNameElement(m_SelData.XSection.Name,
                                               m_SelData.ComposedPoint.GetComposedPoint(),
                                               Offset.N);
            }
            else
            {
                if (m_Data.Stakeout3D)
                {
                    // In 3D the stake height is always built on the centre height, so staking
                    // stops when it is empty.
                    if (!comboBox_hCenter.Data.HasValue)
                    {
                        MesBox.Show(Resources.WarMes_NoCenterHeight, MessageBoxIcon.Exclamation);
                        return false;
                    }

                    if (m_InputType == InputType.WidthHeight)
                    {
                        // 高さ入力
                        if (!this.comboBox_Vertical.Data.HasValue)
                        {
                            // Focus is moved to the empty box instead of a message so the user can
                            // type the missing value at once.
                            this.comboBox_Vertical.Focus();
                            return false;
                        }
                        // Adds the centre height to the entered vertical value.
                        hDistance = CalcHeight_FromVertical();
                    }
                    else
                    {
                        // 勾配入力
                        if (!this.comboBox_Slope.Data.HasValue)
                        {
                            this.comboBox_Slope.Focus();
                            return false;
                        }
                        hDistance = CalcHeight_FromSlope();
                    }
                }
                {
                    // Runs in both 2D and 3D. Only the height above depends on Stakeout3D.
                    RoadPosition roadPosition = CalcPosition_FromCLLenght();

                    surveyCoord = new SurveyCoordinate((double)roadPosition.OffsetCoord.N,
                                                       (double)roadPosition.OffsetCoord.E,
                                                       (double)hDistance);

                    // The name uses the unsigned width together with the side flag, not the signed
                    // width.
                    surveyCoord.PointName =
                        RoadData.StkPntNameWlength(m_SelData.XSection.Name,
                                                   m_OffsetLeftRight,
                                                   this.comboBox_Width.Data);

                    // Entered values are saved for the next start only after a stake point was
                    // built without error.
                    comboBox_Width.WriteStack();
                    comboBox_Vertical.WriteStack();
                    comboBox_Slope.WriteStack();
                }
            }

            // Replaces any earlier stake info. MoveToThe_StakeoutPage reads its coordinate next.
            m_Data.StakeoutInfo = new BaseStakeoutInfo(surveyCoord);

            // 現在地アイコンの描画
            DrawPointIcon(true);

            // True tells the [Next] handler that it may move on to the stake page.
            return true;
        }
        RoadPosition CalcPosition_FromCLLenght()
        {
            // For example, 3.500 on the Left gives -3.500 from ComboBox_Width. With Offset.N 1.000
            // that becomes -2.500, which is passed to CalcCoordinate with the section's cumulative
            // distance.
            Distance wLength;
            wLength = this.ComboBox_Width;
            // Same reference-line to centre-line shift as in DrawPointIcon, done after the side
            // sign is applied.
            wLength += Offset.N;

            return RoadCalc.CalcCoordinate(m_Data.DataCenter,
                                           m_SelData.XSection.CumulativDist,
                                           wLength);
        }
        Distance CalcHeight_FromVertical()
        {
            Distance hDistance;
            // For example, a vertical value of 0.200 with a centre height of 10.000 gives 10.200.
            // The centre height is added whatever the read-only state of comboBox_hCenter.
            hDistance = this.comboBox_Vertical.Data;
            hDistance += comboBox_hCenter.Data;

            return hDistance;
        }
        Distance CalcHeight_FromSlope()
        {
            // Left/Rightを合わせて計算する用
            Distance width = this.ComboBox_Width;

            Distance hDistance;
            // The signed width is passed, so the left and right sides are computed with opposite
            // signs of width.
            hDistance = m_Data.CalcHeight(width, this.comboBox_Slope.Data);
            hDistance += comboBox_hCenter.Data;

            return hDistance;
        }
        Distance ComboBox_Width
        {
            get
            {
                // The width box only accepts values from 0 upward, so the side is carried by
                // m_OffsetLeftRight: Left gives a negative signed width, for example 3.500 on the
                // left becomes -3.500.
                return (m_OffsetLeftRight == false) ? -this.comboBox_Width.Data : this.comboBox_Width.Data;
            }
        }
        #endregion
        #region [Prev]ボタンの処理
        /// <summary>
        /// [Prev]ボタンの処理
        /// </summary>
        void Event_ButtonPrev_Click(object sender, EventArgs e)
        {
            try
            {
                // SelectedIndexを戻すことで、状態をリセットさせる
                comboBox_StkPoint.SelectedIndex = -1;

                // The stake-point selection was reset above, so the next visit starts without one.
                Close();
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }
        #endregion
        #region [Left/Right]ボタンの処理
        /// <summary>
        /// [Left/Right]ボタンの処理
        /// </summary>
		void Event_ButtonLeftRight_Click(object sender, EventArgs e)
		{
			try
			{
				// Toggles the side, updates the caption and then redraws. The order matters
				// because DrawPointIcon reads the new flag through ComboBox_Width.
				m_OffsetLeftRight = !m_OffsetLeftRight;

                SetGuideLeftRightButtonCaption();

                // Saved so that ReadLRFlagReg in the constructor restores this side on the next
                // start.
                m_Data.WriteLRFlagReg(m_OffsetLeftRight);

                DrawPointIcon(true);
			}
			catch (Exception exp)
			{
                ExceptionMessage.Show(exp);
			}
		}
        #endregion
        #region [詳細]ボタンの処理
        /// <summary>
        /// [詳細]ボタン
        /// </summary>
		void Event_ButtonDetail_Click(object sender, EventArgs e)
		{
			try
			{
				// Returns with a message when no stake point is selected, so the detail form opens
				// only for a chosen point.
				if (CheckStkPoint() == false) return;

                MoveToThe_DetailPage();
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}
        /// <summary>
        /// 画面移動
        /// </summary>
        void MoveToThe_DetailPage()
        {
            if (m_DetailForm == null)
            {
                // The detail form is given m_SelData, so it shows the section and point selected
                // on this page.
                m_DetailForm = new RoadPointDetailForm(m_SelData);
                Add(m_DetailForm);
            }

            MoveToThePage(m_DetailForm);
        }
        #endregion
        #region [<<]ボタンの処理
        /// <summary>
        /// [<<]ボタンの処理
        /// </summary>
		void Event_ButtonPrevXSec_Click(object sender, EventArgs e)
		{
			try
			{
				// This bounds check matches the Prev rule in SetPrevNextButton.
				if (m_Data.XSectionIndex > 0)
				{
					m_Data.XSectionIndex -= 1;
					DrawXSection();
                }
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}

        #endregion
        #region [>>]ボタンの処理
        /// <summary>
        /// [>>]ボタンの処理
        /// </summary>
		void Event_ButtonNextXSec_Click(object sender, EventArgs e)
		{
			try
			{
				// This bounds check matches the Next rule in SetPrevNextButton.
				if (m_Data.XSectionIndex + 1 < m_Data.XSectionList.Count)
				{
					m_Data.XSectionIndex += 1;
					DrawXSection();
                }
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}
        #endregion

        #region [入力タイプ]コンボボックスの処理
        /// <summary>
        /// [入力タイプ]コンボボックスの処理
        /// </summary>
		void Event_ComboBoxInputType_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// The -1 set by OnPageLoad is ignored, so ChangeViewCtrl runs once for the real
				// index that follows.
				if(comboBox_InputType.SelectedIndex == -1)  return;

                // The item count decides how indexes map to input types: with three items index 0
                // is Composition, with two (SetFormCtrl removed the composed-point entry) index 0
                // is Width/Height and index 1 is Width/Slope.
                if (comboBox_InputType.Items.Count == 3)
                {
				    switch(comboBox_InputType.SelectedIndex)
				    {
					    case 0: m_InputType = InputType.Composition; break;
					    case 1: m_InputType = InputType.WidthHeight; break;
					    case 2: m_InputType = InputType.WidthSlope; break;
				    }
                }
                else
                {
                    switch (comboBox_InputType.SelectedIndex)
                    {
                        case 0: m_InputType = InputType.WidthHeight; break;
                        case 1: m_InputType = InputType.WidthSlope; break;
                    }
                }
                // Switches the panels and redraws for the newly chosen input type.
                ChangeViewCtrl();
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}
        #endregion

        #region [杭芯]コンボボックスの処理
        /// <summary>
        /// [杭芯]コンボボックスの処理
        /// </summary>
		void Event_ComboBoxStkPoint_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Updates the selection and its drawing first. SetWidthData then fills the width,
				// side, height and slope fields from the chosen point.
				m_SelData.ComboBoxStkSelectedIndexMain(this.comboBox_StkPoint.SelectedIndex, m_CadDraw, this.comboBox_StkPoint);
                SetWidthData();
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}

        #endregion

        #region コンボボックスのLostFocus共通の処理
        /// <summary>
        /// コンボボックスのLostFocus共通の処理
        /// </summary>
		void Event_ComboBox_LostFocus(object sender, EventArgs e)
		{
			try
			{
                // Any of the four distance boxes losing focus redraws with zoom. In the width
                // modes this also recomputes whichever of vertical or slope was not entered.
                DrawPointIcon(true);
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
		}
        #endregion

        #region [横断図]の処理
        /// <summary>
        /// [横断図]の処理
        /// </summary>
		void Event_CadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
		{
			try
			{
				// Hands the picked entity and the stake-point box to m_SelData, so picking in the
				// view can change the list selection.
				m_SelData.CadControlSelectEntityMain(e, this.comboBox_StkPoint, this.m_CadDraw);
				// 距離を表示する
				bool isCenterLine = false;
				// Shows the distance of the picked entity on the cross-section view.
				this.xSectionCadControl.SetLavelText(e, ref isCenterLine);
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}
		/// <summary>
		/// Runs on every repaint of the cross-section control. Unlike the other handlers it has no
		/// try/catch.
		/// </summary>
		void Event_CadControl_Paint(object sender, PaintEventArgs e)
		{
			// The flag is cleared before drawing so the centre line is drawn only once per
			// request, not on every repaint.
			if(CheckXSectionPresence() == false && m_DrawCenterLine == true)
			{
				m_DrawCenterLine = false;
				m_SelData.DrawCenterLine(m_CadDraw);
			}
		}

		void Event_CadControl_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				// Hides the info popup started by the timer on mouse down.
				this.xSectionCadControl.SetInfoVisible(false);
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}
		void Event_CadControl_MouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				// Starts the timer for the info popup, which the MouseUp handler hides again.
				this.xSectionCadControl.StartPopupTimer();
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
        }
        #endregion

        #endregion

        #region その他の処理
        /// <summary>
        /// 杭芯が未選択かどうか
        /// </summary>
        bool CheckStkPoint()
        {
            // Shared by [Next] in Composition mode and by [詳細].
            if (this.comboBox_StkPoint.SelectedIndex == -1)
            {
                MesBox.Show(Resources.MsgRoadListEdit, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }
        /// <summary>
        /// 横断図オブジェクトの有無判定 true = ある
        /// </summary>
        bool CheckXSectionPresence()
        {
            // A NotUse section with station number -999 is treated as having no cross-section, as
            // is one without composed points.
            if (m_Data.XSectionType == RecordModuleData.FormCtrlXSectionType.User &&
                m_Data.XSection.StationNo == -999)
            {
                return false;
            }
            // A null list and an empty list are both treated as no cross-section.
            if (m_Data.XSection.ComposedPoints == null ||
                m_Data.XSection.ComposedPoints.Count == 0)
            {
                return false;
            }
            return true;
        }
        #region 幅の初期値を横断設計の幅を設定する
        /// <summary>
        /// 幅の初期値を横断設計の幅を設定する
        /// </summary>
        void SetWidthData()
        {
            // Selection cleared to -1, as done by Prev, leaves the width and height boxes
            // unchanged.
            if (this.comboBox_StkPoint.SelectedIndex == -1) return;
            int index = this.comboBox_StkPoint.SelectedIndex;
            // The selected index is also checked against the composed-point list, so an index
            // outside that list changes nothing.
            if (0 <= index && index < m_Data.XSection.ComposedPoints.Count)
            {
                ComposedPoint composedPoint = m_Data.XSection.ComposedPoints[this.comboBox_StkPoint.SelectedIndex];

                // The offset is recalculated here because the cross-section may have changed since
                // the last time m_Offset was set.
                m_Offset = RoadData.CalcOffset(m_Data.XSection);
                Distance tmpDistance;
                // For example, CLLength 2.000 with Offset.N 3.000 gives -1.000. That is read as
                // Left and shown as a width of 1.000.
                tmpDistance = UIParts.RoundCalc.Subtract(composedPoint.CLLength, Offset.N);
                // Left/Rightを判定
                m_OffsetLeftRight = ((double)tmpDistance < 0) ? false : true;
                SetGuideLeftRightButtonCaption();

                // Leftとして認識されたなら、絶対値にしてあげる
                this.comboBox_Width.Data = System.Math.Abs((double)(composedPoint.CLLength - Offset.N));

                Coordinate c = composedPoint.Coordinate;
                // The height is relative to the centre height plus the offset height, matching how
                // GetXSection fills comboBox_hCenter, for example Z 12.300 with centre 10.000 and
                // Offset.Z 0.500 gives 1.800.
                Distance height = UIParts.RoundCalc.Subtract(c.Z,
                                                   m_Data.XSection.CenterCoordinate.Z + Offset.Z);

                // The slope is computed from the unsigned width and the relative height, so both
                // input modes start from the same point.
                Distance slope = m_Data.CalcSlope(this.comboBox_Width.Data, height);

                this.comboBox_Vertical.Data = height;
                this.comboBox_Slope.Data = slope;
            }
        }
        /// <summary>
        /// Offset補正値
        /// </summary>
        Coordinate Offset
        {
            // Read-only view of m_Offset, which is replaced whenever a section is loaded or a
            // stake point is picked.
            get { return m_Offset; }
        }
        #endregion

        #endregion

        #region [Dispose]処理

        /// <summary>
        /// リソースを破棄する。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container that owns the combo boxes before the base form disposes
            // itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 画面レイアウト
        /// <summary>
        /// Wires the base form's generic buttons: Second goes to &gt;&gt;, Third to &lt;&lt;,
        /// Fourth to [詳細], OK to [Next] and Cancel to [Prev]. The width box accepts 0 to 999.999
        /// only, and all four distance boxes share the common LostFocus redraw.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoadPointSelectForm));
            this.cadButtonControl = new CadButtonControl();
            this.xSectionCadControl = new XSectionCadControl();
            this.label_InputType = new System.Windows.Forms.Label();
            this.comboBox_InputType = new ComboBoxString(this.components);
            this.panel_Composition = new System.Windows.Forms.Panel();
            this.comboBox_cCenter = new ComboBoxDistance(this.components);
            this.label_cCenter = new System.Windows.Forms.Label();
            this.comboBox_StkPoint = new ComboBoxString(this.components);
            this.label_StkPoint = new System.Windows.Forms.Label();
            this.panel_HeightSlope = new System.Windows.Forms.Panel();
            this.comboBox_Slope = new ComboBoxDistance(this.components);
            this.label_Slope = new System.Windows.Forms.Label();
            this.button_LeftRight = new System.Windows.Forms.Button();
            this.comboBox_hCenter = new ComboBoxDistance(this.components);
            this.label_hCenter = new System.Windows.Forms.Label();
            this.comboBox_Vertical = new ComboBoxDistance(this.components);
            this.label_Vertical = new System.Windows.Forms.Label();
            this.comboBox_Width = new ComboBoxDistance(this.components);
            this.label_Width = new System.Windows.Forms.Label();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.panel_Composition.SuspendLayout();
            this.panel_HeightSlope.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            this.button_Second.Click += new System.EventHandler(this.button_NextXSec_Click);
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            this.button_Third.Click += new System.EventHandler(this.button_PrevXSec_Click);
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            this.button_Fourth.Click += new System.EventHandler(this.button_Detail_Click);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.panel_HeightSlope);
            this.panel_Top.Controls.Add(this.panel_Composition);
            this.panel_Top.Controls.Add(this.comboBox_InputType);
            this.panel_Top.Controls.Add(this.label_InputType);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.cadButtonControl);
            this.panel_Bottom.Controls.Add(this.xSectionCadControl);
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // cadButtonControl
            // 
            this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.TinyCadButton;
            this.cadButtonControl.CadControl = this.xSectionCadControl;
            resources.ApplyResources(this.cadButtonControl, "cadButtonControl");
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = CadControl.OpeMode.Select;
            // 
            // xSectionCadControl
            // 
            this.xSectionCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.xSectionCadControl.DataCenter = null;
            resources.ApplyResources(this.xSectionCadControl, "xSectionCadControl");
            this.xSectionCadControl.Name = "xSectionCadControl";
            this.xSectionCadControl.OperationMode = CadControl.OpeMode.Select;
            this.xSectionCadControl.Paint += new System.Windows.Forms.PaintEventHandler(this.cadControl_Paint);
            this.xSectionCadControl.SelectEntity += new CadControl.SelectEntityHandler(this.cadControl_SelectEntity);
            this.xSectionCadControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cadControl_MouseDown);
            this.xSectionCadControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cadControl_MouseUp);
            // 
            // label_InputType
            // 
            resources.ApplyResources(this.label_InputType, "label_InputType");
            this.label_InputType.Name = "label_InputType";
            // 
            // comboBox_InputType
            // 
            this.comboBox_InputType.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox_InputType, "comboBox_InputType");
            this.comboBox_InputType.Name = "comboBox_InputType";
            this.comboBox_InputType.TwoByte = StringType.TwoByte;
            this.comboBox_InputType.Type = ComboBoxStringType.Default;
            this.comboBox_InputType.SelectedIndexChanged += new System.EventHandler(this.comboBox_InputType_SelectedIndexChanged);
            // 
            // panel_Composition
            // 
            this.panel_Composition.BackColor = System.Drawing.Color.White;
            this.panel_Composition.Controls.Add(this.comboBox_cCenter);
            this.panel_Composition.Controls.Add(this.label_cCenter);
            this.panel_Composition.Controls.Add(this.comboBox_StkPoint);
            this.panel_Composition.Controls.Add(this.label_StkPoint);
            resources.ApplyResources(this.panel_Composition, "panel_Composition");
            this.panel_Composition.Name = "panel_Composition";
            // 
            // comboBox_cCenter
            // 
            this.comboBox_cCenter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_cCenter.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_cCenter.JobDepend = true;
            resources.ApplyResources(this.comboBox_cCenter, "comboBox_cCenter");
            this.comboBox_cCenter.Max = 9999.99;
            this.comboBox_cCenter.Min = -9999.99;
            this.comboBox_cCenter.Name = "comboBox_cCenter";
            this.comboBox_cCenter.Type = ComboBoxDistanceType.Default;
            // 
            // label_cCenter
            // 
            resources.ApplyResources(this.label_cCenter, "label_cCenter");
            this.label_cCenter.Name = "label_cCenter";
            // 
            // comboBox_StkPoint
            // 
            this.comboBox_StkPoint.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox_StkPoint, "comboBox_StkPoint");
            this.comboBox_StkPoint.Name = "comboBox_StkPoint";
            this.comboBox_StkPoint.TwoByte = StringType.TwoByte;
            this.comboBox_StkPoint.Type = ComboBoxStringType.Default;
            this.comboBox_StkPoint.SelectedIndexChanged += new System.EventHandler(this.comboBox_StkPoint_SelectedIndexChanged);
            // 
            // label_StkPoint
            // 
            resources.ApplyResources(this.label_StkPoint, "label_StkPoint");
            this.label_StkPoint.Name = "label_StkPoint";
            // 
            // panel_HeightSlope
            // 
            this.panel_HeightSlope.BackColor = System.Drawing.Color.White;
            this.panel_HeightSlope.Controls.Add(this.comboBox_Slope);
            this.panel_HeightSlope.Controls.Add(this.label_Slope);
            this.panel_HeightSlope.Controls.Add(this.button_LeftRight);
            this.panel_HeightSlope.Controls.Add(this.comboBox_hCenter);
            this.panel_HeightSlope.Controls.Add(this.label_hCenter);
            this.panel_HeightSlope.Controls.Add(this.comboBox_Vertical);
            this.panel_HeightSlope.Controls.Add(this.label_Vertical);
            this.panel_HeightSlope.Controls.Add(this.comboBox_Width);
            this.panel_HeightSlope.Controls.Add(this.label_Width);
            resources.ApplyResources(this.panel_HeightSlope, "panel_HeightSlope");
            this.panel_HeightSlope.Name = "panel_HeightSlope";
            // 
            // comboBox_Slope
            // 
            this.comboBox_Slope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Slope.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Slope.JobDepend = true;
            resources.ApplyResources(this.comboBox_Slope, "comboBox_Slope");
            this.comboBox_Slope.Max = 999d;
            this.comboBox_Slope.Min = -999d;
            this.comboBox_Slope.Name = "comboBox_Slope";
            this.comboBox_Slope.Type = ComboBoxDistanceType.NoUnit;
            this.comboBox_Slope.Unit = false;
            this.comboBox_Slope.UnitString = "%";
            this.comboBox_Slope.LostFocus += new System.EventHandler(this.comboBox_Slope_LostFocus);
            // 
            // label_Slope
            // 
            resources.ApplyResources(this.label_Slope, "label_Slope");
            this.label_Slope.Name = "label_Slope";
            // 
            // button_LeftRight
            // 
            resources.ApplyResources(this.button_LeftRight, "button_LeftRight");
            this.button_LeftRight.Name = "button_LeftRight";
            this.button_LeftRight.Click += new System.EventHandler(this.button_LeftRight_Click);
            // 
            // comboBox_hCenter
            // 
            this.comboBox_hCenter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_hCenter.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_hCenter.JobDepend = true;
            resources.ApplyResources(this.comboBox_hCenter, "comboBox_hCenter");
            this.comboBox_hCenter.Max = 9999.99;
            this.comboBox_hCenter.Min = -9999.99;
            this.comboBox_hCenter.Name = "comboBox_hCenter";
            this.comboBox_hCenter.Type = ComboBoxDistanceType.Default;
            this.comboBox_hCenter.LostFocus += new System.EventHandler(this.comboBox_Center_LostFocus);
            // 
            // label_hCenter
            // 
            resources.ApplyResources(this.label_hCenter, "label_hCenter");
            this.label_hCenter.Name = "label_hCenter";
            // 
            // comboBox_Vertical
            // 
            this.comboBox_Vertical.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Vertical.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Vertical.JobDepend = true;
            resources.ApplyResources(this.comboBox_Vertical, "comboBox_Vertical");
            this.comboBox_Vertical.Max = 999.999;
            this.comboBox_Vertical.Min = -999.999;
            this.comboBox_Vertical.Name = "comboBox_Vertical";
            this.comboBox_Vertical.Type = ComboBoxDistanceType.Default;
            this.comboBox_Vertical.LostFocus += new System.EventHandler(this.comboBox_Vertical_LostFocus);
            // 
            // label_Vertical
            // 
            resources.ApplyResources(this.label_Vertical, "label_Vertical");
            this.label_Vertical.Name = "label_Vertical";
            // 
            // comboBox_Width
            // 
            this.comboBox_Width.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Width.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Width.JobDepend = true;
            resources.ApplyResources(this.comboBox_Width, "comboBox_Width");
            this.comboBox_Width.Max = 999.999;
            this.comboBox_Width.Min = 0d;
            this.comboBox_Width.Name = "comboBox_Width";
            this.comboBox_Width.Type = ComboBoxDistanceType.Default;
            this.comboBox_Width.LostFocus += new System.EventHandler(this.comboBox_Width_LostFocus);
            // 
            // label_Width
            // 
            resources.ApplyResources(this.label_Width, "label_Width");
            this.label_Width.Name = "label_Width";
            // 
            // RoadPointSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ButtonCancelType.Prev;
            this.ButtonOKType = ButtonOKType.Next;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "so_road_point_sel";
            this.MenuItemEndVisible = true;
            this.Name = "RoadPointSelectForm";
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_Next_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.panel_Composition.ResumeLayout(false);
            this.panel_HeightSlope.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region InputType
        /// <summary>
        /// The order matches the items added in OnPageLoad when all three are present.
        /// </summary>
        enum InputType			// 入力タイプ
        {
            /// <summary>
            /// Composition is the first value, so it is also the default of m_InputType.
            /// </summary>
            Composition,		// 構成点選択
            WidthHeight,		// 幅＋高さ入力
            WidthSlope			// 幅＋勾配入力
		}
		#endregion
	}
}
