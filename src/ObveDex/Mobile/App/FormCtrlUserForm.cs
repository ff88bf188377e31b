/*
 * Edits the as-built observation data of one user-defined cross section, holding a single
 * RecordModuleData and drawing that section in xSectionCadControl through one CadDraw. OnPageLoad
 * clears the selection drawing and calls UpdateDataList, which refills the combo boxes; each
 * refill selects an item, and the SelectedIndexChanged handlers then run in a chain: target type
 * (ctlTarget_XSectionUser), then observation point (ctlItems_XSectionUser), then composed or
 * reference point (svyPoint_XSectionUser). The m_block flag lets UpdateDataList set the
 * measurement-type combo without its handler rebuilding the list again. Every designer-wired
 * handler forwards to an Event_ method that catches exceptions and shows them with
 * ExceptionMessage. The Delete, Edit and Detail buttons act on m_Data, and Edit and Detail first
 * compute coordinates and then switch pages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.App.FormControl;
using ObveDex.Mobile.App.Properties;

using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 任意横断の出来形観測データ編集フォームです。
    /// </summary>
    public sealed partial class FormCtrlUserForm : BaseFormNextPrev
    {
        /// <summary>
        /// データクラスです。
        /// </summary>
        private RecordModuleData m_Data;

        /// <summary>
        /// CAD描画クラスです。
        /// </summary>
        private CadDraw m_CadDraw;

        /// <summary>
        /// 横断図表示メニューです。
        /// </summary>
        private MenuItem m_MenuItem_XSection;

        /// <summary>
        /// フォームページ切り替え管理クラスです。
        /// </summary>
        private FormCtrlMapSelectData m_FormCtrlMapSelectData;

        /// <summary>
        /// 計算内容の表示フォームです。
        /// </summary>
        private FormCtrlPointViewCalcForm m_ViewCalc;

        /// <summary>
        /// イベント処理ブロックフラグです。(通過処理を行う。）
        /// </summary>
        private bool m_block = false;

        /// <summary>
        /// OKボタンです。
        /// </summary>
        private BaseButton button_Detail;

        /// <summary>
        /// 削除ボタンです。
        /// </summary>
        private BaseButton button_Delete;

        /// <summary>
        /// 編集ボタンです。
        /// </summary>
        private BaseButton button_Edit;


        /// <summary>
        /// 任意横断コントロールフォームクラスです。
        /// </summary>
        public FormCtrlUserForm()
        {
            // Only builds the controls; m_Data, m_CadDraw and the button fields stay unset, and
            // the event handlers dereference m_Data, so a usable page comes from the constructor
            // that takes data.
            InitializeComponent();
        }

        /// <summary>
        /// 任意横断コントロールフォームクラスです。
        /// </summary>
        /// <param name="data">RecordModuleData</param>
        public FormCtrlUserForm(RecordModuleData data)
        {
            // InitializeComponent has to run first: it captions and wires button_Second and
            // button_Third, and SetButtonInstance then copies those references into the named
            // button fields used by ButtonEnabled.
            InitializeComponent();

            SetButtonInstance();

            //------------
            // アイコンセット
            //------------
            m_Data = data;

            // Icons are set on four of the combo boxes; comboBox_MsrType is not passed here.
            m_Data.SetComboIcon(this.comboBox_CtlTarget);
            m_Data.SetComboIcon(this.comboBox_SvyItems);
            m_Data.SetComboIcon(this.comboBox_RefPoint);
            m_Data.SetComboIcon(this.comboBox_CmpPoint);

            // フォーム切替管理を初期化する。
            this.FormCtrlMapSelectData = new FormCtrlMapSelectData();
            // Every select icon, select line and prism icon that this page draws or erases goes
            // through this one CadDraw, so it has to exist before any combo event can fire.
            this.m_CadDraw = new CadDraw(this.xSectionCadControl);
            this.xSectionCadControl.OperationMode = CadControl.OpeMode.Pan;

            // Adds a checkable "show cross section" item to the CAD control's own menu; see
            // SetXSectionMenu for what the check drives.
            SetMapPropertyMenu();

            // 位置を調整する
            this.xSectionCadControl.Label_XSection.Location = new Point(120, 230);
        }

        //--------------------------------------------------------------------------

        /// <summary>
        /// XSection選択メニューのセットです。
        /// </summary>
        private void SetMapPropertyMenu()
        {
            // The item starts checked, and each click inverts the check and the visibility of the
            // cross-section label together, so the two stay in step as long as only this menu
            // changes the label.
            m_MenuItem_XSection = new MenuItem();
            m_MenuItem_XSection.Checked = true;
            m_MenuItem_XSection.Text = RecordResource.LabelShowXSection;

            // The handler reads the new state from the sender, so the same handler would work for
            // any MenuItem wired to it.
            m_MenuItem_XSection.Click += new EventHandler(this.menuItem_XSection_Click);

            this.xSectionCadControl.UserMenuItems.Add(m_MenuItem_XSection);
        }

        /// <summary>
        /// フォームページ切替管理です。
        /// </summary>
        private FormCtrlMapSelectData FormCtrlMapSelectData
        {
            // A plain wrapper over m_FormCtrlMapSelectData, assigned once in the data constructor.
            get
            {
                return this.m_FormCtrlMapSelectData;
            }
            set
            {
                this.m_FormCtrlMapSelectData = value;
            }
        }

        //---------------------------------------------------
        // 終了ボタンのイベント(その時点での登録データを削除して終了）
        //---------------------------------------------------
        //
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            // Only this page is closed; unlike OnMenuItemEndClick, nothing is asked and no other
            // page is closed.
            try
            {
                // 前のフォームに戻る
                base.Close();

            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        //-------------------------
        // 出来形観測データの削除
        //-------------------------
        //
        private void Event_ButtonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // The SvyItems combo index is used directly as a MeasurePointList index; this
                // holds because SetComboBoxMeasurePointList adds exactly one item per point, in
                // list order.
                int index = this.comboBox_SvyItems.SelectedIndex;
                if (0 <= index && index < m_Data.MeasurePointList.Count)
                {
                    // The combos are rebuilt only when DeleteMsrPoint reports success; an
                    // out-of-range index or a false result leaves the page as it is.
                    if (m_Data.DeleteMsrPoint(index, false))
                    {
                        // 観測データ一覧更新
                        UpdateDataList();
                    }
                }
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        //--------
        // 編集
        //--------
        //
        private void Event_ButtonEdit_Click(object sender, EventArgs e)
        {
            // Coordinates are computed on the shared data before the page switch, so the edit page
            // opens on freshly computed values.
            try
            {
                // 座標計算
                m_Data.ViewData.CalcFormCtrlAndRoadPos(m_Data);

                //------------
                // 点編集画面へ
                //------------
                base.MoveToThePage(m_Data.GetPageInstance(FormCtrlEditPage.Edit));
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        //--------
        // 詳細
        //--------
        //
        private void Event_ButtonDetail_Click(object sender, EventArgs e)
        {
            // This is the OK (Next) button. After the coordinate calculation, MoveToTheViewCalc
            // creates the calculation view on first use, registers it with Add, and reuses that
            // same instance on later clicks, so it always works on this page's m_Data.
            try
            {
                // 座標計算
                m_Data.ViewData.CalcFormCtrlAndRoadPos(m_Data);
                // 計算表示画面へ
                MoveToTheViewCalc();
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        /// <summary>
        /// 計算内容の表示画面へ移動するメソッドです。
        /// </summary>
        private void MoveToTheViewCalc()
        {
            //----
            // 初回のみ実行される
            if (m_ViewCalc == null)
            {
                // 計算内容の表示画面を生成する。
                m_ViewCalc = new FormCtrlPointViewCalcForm(m_Data);
                // フォームページ切替管理登録
                this.Add(m_ViewCalc);
            }
            //---

            // 計算内容の表示フォームへページ移動する。
            base.MoveToThePage(m_ViewCalc);
        }

        /// <summary>
        /// CADのアイコン選択イベントです。
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">SelectEntityEventArgs</param>
        private void Event_XSectionCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            try
            {
                // Hands the CAD selection to the data class together with the SvyItems and
                // CmpPoint combos; the last two arguments are passed as null.
                m_Data.CadControlSelectEntityMain(e, m_CadDraw, this.comboBox_SvyItems, this.comboBox_CmpPoint, null, null);
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        //------------------
        // コンボボックスイベント
        //------------------
        //
        private void Event_ComboBoxMsrtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            // User changes are honoured only while m_block is false; UpdateDataList sets it just
            // before it changes this combo's index itself.
            try
            {
                //----------
                // 観測データ項目の表示
                //----------
                if (!m_block)
                {
                    // For ExtraFormControl the combo holds a single read-only item, so its index
                    // is not written back. Otherwise the index is cast straight to
                    // MeasureSectionType, which relies on the four items added in
                    // InitComboBoxMsrTypeItems being in enum order: picking the third item (index
                    // 2) stores the enum member with value 2.
                    if (m_Data.WorkerType != FormControlMeasurePoint.MeasureSectionType.ExtraFormControl)
                    {
                        // 形式が余盛でないときは、計測形式をセットする
                        m_Data.WorkerType = (FormControlMeasurePoint.MeasureSectionType)this.comboBox_MsrType.SelectedIndex;
                    }
                    // 観測データ一覧更新
                    UpdateDataList();
                }
                // Cleared on every call, so one block covers exactly one SelectedIndexChanged;
                // when the handler itself calls UpdateDataList, the nested event raised there is
                // absorbed and the flag is false again afterwards.
                m_block = false;

            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        //-------------------
        // コンボボックスイベント
        //-------------------
        //
        private void Event_ComboBoxCtlTarget_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                //--------
                // 形状コントロールのセットアップ
                //--------
                ctlTarget_XSectionUser();
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        //---------------------------------------
        // 計測対象に合わせたコントロールの表示切り替え
        //---------------------------------------
        //
        private void ctlTarget_XSectionUser()
        {
            //---------
            // インスタンスの初期化
            //---------
            //
            m_Data.ComposedPointRef.Empty();
            // Before the new target is set up, the reference composed point is emptied, and when
            // the previous survey type was Width or Slope the line drawn for it is erased through
            // CadDraw.
            if (m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Width ||
                m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Slope)
            {
                // 選択している線の表示を削除する
                m_Data.EraseSelectLine(this.m_CadDraw);
            }


            //------------
            // 計測対象のセットアップ
            //------------
            switch (this.comboBox_CtlTarget.SelectedIndex)
            {
                #region 任意点、構成点の場合
                // The index order comes from SetComboBoxCtlTarget: 0 user-point height, 1
                // composed-point height, 2 width, 3 slope, 4 depth; items 2 to 4 exist only when
                // there are at least two measured points.
                case 0:
                case 1:
                    // 高さのとき
                    m_Data.TypeSurvey = RecordModuleData.FormCtrlType.Height;
                    // Index 0 maps to UserPnt and index 1 to ConfPnt; both share the Height survey
                    // type.
                    m_Data.TypeHeight = (this.comboBox_CtlTarget.SelectedIndex == 0) ? RecordModuleData.FormCtrlHeight.UserPnt
                        : RecordModuleData.FormCtrlHeight.ConfPnt;
                    // For composed-point height the CmpPoint combo is refilled with the codes of
                    // the current cross section's composed points, then set to the index
                    // FindCLLengthPoint returns, if that index is in range.
                    if (m_Data.TypeHeight == RecordModuleData.FormCtrlHeight.ConfPnt)
                    {
                        // 構成点コンボボックスの再セットアップ
                        SetComboBox_XSectionComposedPoints(m_Data.XSection, ref this.comboBox_CmpPoint);
                        // 「出来形計測点」から一番近い「構成点」に合わせる
                        SetComboBox_NearestItem(m_Data, ref this.comboBox_CmpPoint);
                    }
                    // No reference-point setup for height; SetControlVisible hides that combo
                    // below.
                    break;
                #endregion

                #region 幅の場合
                // TypeSurvey is set before the refill because selecting the first reference point
                // raises the RefPoint event, and svyPoint_XSectionUser branches on TypeSurvey;
                // with Width set it takes the reference-point branch.
                case 2:
                    // 幅のとき
                    m_Data.TypeSurvey = RecordModuleData.FormCtrlType.Width;
                    // 基準点コンボボックスの再セットアップ
                    SetComboBox_MeasurePointList(m_Data.MeasurePointList, this.comboBox_SvyItems.SelectedIndex, ref this.comboBox_RefPoint);
                    // Set again after the refill, so Width is the value in force once the RefPoint
                    // events raised by the refill have run.
                    m_Data.TypeSurvey = RecordModuleData.FormCtrlType.Width;
                    break;
                #endregion

                #region 勾配の場合
                // Same pattern as width: set the type, refill the reference combo without the
                // selected observation point, then set the type again.
                case 3:
                    // 勾配のとき
                    m_Data.TypeSurvey = RecordModuleData.FormCtrlType.Slope;
                    // 基準点コンボボックスの再セットアップ
                    SetComboBox_MeasurePointList(m_Data.MeasurePointList, this.comboBox_SvyItems.SelectedIndex, ref this.comboBox_RefPoint);
                    // Re-asserted after the RefPoint events of the refill, as for width.
                    m_Data.TypeSurvey = RecordModuleData.FormCtrlType.Slope;
                    break;
                #endregion

                #region 深さの場合
                // Same pattern as width and slope, for depth.
                case 4:
                    // 深さのとき
                    m_Data.TypeSurvey = RecordModuleData.FormCtrlType.Depth;
                    // 基準点コンボボックスの再セットアップ
                    SetComboBox_MeasurePointList(m_Data.MeasurePointList, this.comboBox_SvyItems.SelectedIndex, ref this.comboBox_RefPoint);
                    // Re-asserted after the refill's RefPoint events, as in the other two cases.
                    m_Data.TypeSurvey = RecordModuleData.FormCtrlType.Depth;
                    break;
                #endregion
            }
            //--

            //---------
            // 表示非表示をセットする
            //---------
            SetControlVisible();
        }

        /// <summary>
        /// 構成点一覧をセットする静的メソッドです。
        /// </summary>
        /// <param name="xSection">XSection</param>
        /// <param name="comboBox">ComboBoxString</param>
        /// <returns>実行結果[成功/失敗]</returns>
        private static bool SetComboBox_XSectionComposedPoints(XSection xSection, ref ComboBoxString comboBox)
        {
            // Returns false and leaves the combo untouched when the section, its composed points
            // or the combo is null. Codes are added in ComposedPoints order, so a combo index is
            // also a ComposedPoints index, which the composed-point branch of
            // svyPoint_XSectionUser relies on.
            if (xSection != null && xSection.ComposedPoints != null && comboBox != null)
            {
                // リスト更新
                comboBox.Items_Clear();
                for (int i = 0; i < xSection.ComposedPoints.Count; i++)
                {
                    // コードの一覧を取得する
                    comboBox.Items.Add(xSection.ComposedPoints[i].Code);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 一番距離が近い「構成点」を抽出し、「構成点」コンボボックスを合わせる静的メソッドです。
        /// </summary>
        /// <param name="data">データクラス</param>
        /// <param name="comboBox">ComboBoxString</param>
        private static void SetComboBox_NearestItem(RecordModuleData data, ref ComboBoxString comboBox)
        {
            // With null input nothing happens; an index outside the combo's items, such as -1,
            // also leaves the current selection unchanged.
            if (data != null && comboBox != null)
            {
                // 一番距離が近い構成点インデックス取得
                int index = data.FindCLLengthPoint();
                if (0 <= index && index < comboBox.Items.Count)
                {
                    comboBox.SelectedIndex = index;
                }
            }
        }

        /// <summary>
        /// 出来形観測データ化リスト一覧を「基準点」コンボボックスにセットする静的メソッドです。
        /// </summary>
        /// <param name="measurePointList">出来形観測データリスト</param>
        /// <param name="selectedIndex">出来形観測データのインデックス(目標点選択リストから取得）</param>
        /// <param name="comboBox">ComboBoxString</param>
        /// <returns>実行結果[成功/失敗]</returns>
        private static bool SetComboBox_MeasurePointList(List<FormControlMeasurePoint> measurePointList, int selectedIndex, ref ComboBoxString comboBox)
        {
            // Lists the target codes of every measured point except those sharing the code of the
            // point that GetFormControlMeasurePointIndex returns for selectedIndex. Example:
            // targets A, B, C with B in focus give the items A, C. When no point is in focus,
            // every code is listed. Because combo positions then no longer match list positions,
            // GetMeasurPointListIndex maps the chosen text back to a list index by code.
            if (measurePointList != null && comboBox != null)
            {
                comboBox.Items.Clear();

                // 選択している目標点を除外して出来形観測データリストを表示する
                FormControlMeasurePoint listFocus = FormCtrlTool.GetFormControlMeasurePointIndex(measurePointList, selectedIndex);
                foreach (FormControlMeasurePoint measurePoint in measurePointList)
                {
                    if (listFocus != null)
                    {
                        if (listFocus.TargetPointCode != measurePoint.TargetPointCode)
                        {
                            comboBox.Items.Add(measurePoint.TargetPointCode);
                        }
                    }
                    else
                    {
                        // 選択し目標点がなければ、リストは無条件で全部表示
                        comboBox.Items.Add(measurePoint.TargetPointCode);
                    }
                }

                // Selecting the first entry raises the RefPoint event when the index changes,
                // which runs svyPoint_XSectionUser; an empty result leaves nothing selected, and
                // the method still returns true.
                if (comboBox.Items.Count >= 1)
                {
                    comboBox.SelectedIndex = 0;
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// コントロール表示切替メソッドです。
        /// </summary>
        private void SetControlVisible()
        {

            // Shows only the combo that fits the current survey type; it reads m_Data, so the type
            // has to be stored before this runs.
            switch (m_Data.TypeSurvey)
            {
                #region 高さの場合
                #region 任意点・構成点高さ
                // The reference point and component point combos share one place on the panel, so
                // only one of them is shown at a time.
                case RecordModuleData.FormCtrlType.Height:
                    // User-point height needs neither extra combo, so both are hidden and the
                    // button panel is brought to the front so that the buttons are not overlapped.
                    if (m_Data.TypeHeight == RecordModuleData.FormCtrlHeight.UserPnt)
                    {
                        // 任意点　→　構成点非表示
                        this.comboBox_CmpPoint.Visible = false;
                        this.label_CmpPoint.Visible = false;

                        // ボタンがかさなるのを防止
                        PanelButton = true;
                        this.panel_Button.BringToFront();
                    }
                    else
                    {
                        // 構成点　→　構成点　表示
                        this.comboBox_CmpPoint.Visible = true;
                        this.label_CmpPoint.Visible = true;
                        // The composed-point row is shown here, and PanelButton is set back to
                        // false.
                        PanelButton = false;
                    }
                    // 基準点　非表示
                    this.comboBox_RefPoint.Visible = false;
                    this.label_RefPoint.Visible = false;

                    break;
                #endregion
                #endregion

                #region 幅・勾配・深さの場合
                #region 基準点
                // Width, slope and depth are measured against a reference point, so the reference
                // combo is shown and the composed-point combo hidden.
                case RecordModuleData.FormCtrlType.Width:
                case RecordModuleData.FormCtrlType.Slope:
                case RecordModuleData.FormCtrlType.Depth:
                    // 基準点　表示
                    this.comboBox_RefPoint.Visible = true;
                    this.label_RefPoint.Visible = true;
                    // 構成点　非表示
                    this.comboBox_CmpPoint.Visible = false;
                    this.label_CmpPoint.Visible = false;

                    // PanelButton is false here, as in the composed-point height case; only
                    // user-point height sets it true.
                    PanelButton = false;

                    break;
                #endregion
                #endregion
            }
        }

        //------------------------
        // 観測データ項目のイベント処理
        //------------------------
        //
        private void Event_ComboBoxSvyItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                //--------
                // 対象物のセットアップ
                //--------
                ctlItems_XSectionUser();
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        //---------------------------------
        // 計測対象物に合わせた処理（任意横断編集）
        //---------------------------------
        //
        private void ctlItems_XSectionUser()
        {
            // -1 means the combo is empty or nothing is selected, and then nothing is set up or
            // drawn.
            int index = comboBox_SvyItems.SelectedIndex;
            if (index != -1)
            {
                //--------
                // インスタンスの位置合わせ（一致させる）
                //--------
                SetInstance(index);

                // The CtlTarget index picks the follow-up, in the order set by
                // SetComboBoxCtlTarget.
                switch (this.comboBox_CtlTarget.SelectedIndex)
                {
                    // User point: the section is rebuilt, the old select line and icon are
                    // removed, and the select icon is drawn on the point named in SvyItems.
                    case 0:  // 任意点
                        m_Data.SetXSection_User();
                        DeleteDrawItems();
                        DrawSelectIcon_FromListIndex(this.comboBox_SvyItems);
                        break;
                    case 1:  // 構成点
                        // Composed point: moves CmpPoint to the index from FindCLLengthPoint when
                        // it is in range; the CmpPoint event then updates the composed point and
                        // draws its icon.
                        if (m_Data.TypeHeight == RecordModuleData.FormCtrlHeight.ConfPnt)
                        {
                            // 構成点の最初の点を表示する
                            int cmpindex = m_Data.FindCLLengthPoint();
                            if (0 <= cmpindex && cmpindex < this.comboBox_CmpPoint.Items.Count)
                            {
                                this.comboBox_CmpPoint.SelectedIndex = cmpindex;
                            }
                        }
                        DrawSelectIcon_FromListIndex(this.comboBox_SvyItems);
                        break;
                    case 2:  // 幅
                    case 3:  // 勾配
                    case 4:  // 深さ
                        // The reference combo is refilled so that it excludes the newly selected
                        // observation point, and the select icon is placed on the reference point
                        // selected after the refill.
                        m_Data.SetXSection_User();
                        // 基準点の再セットアップ
                        SetComboBox_MeasurePointList(m_Data.MeasurePointList, index, ref this.comboBox_RefPoint);
                        DrawSelectIcon_FromListIndex(this.comboBox_RefPoint);
                        break;
                }
            }
        }

        /// <summary>
        /// データクラス内のインスタンスをセットします。
        /// </summary>
        /// <param name="selectedIndex">目標点リストのコンボボックスインデックス</param>
        private void SetInstance(int selectedIndex)
        {
            // Nothing in the data class changes when no point is found for the index.
            FormControlMeasurePoint listFocus = FormCtrlTool.GetFormControlMeasurePointIndex(m_Data.MeasurePointList, selectedIndex);

            //------
            // データクラスの再設定
            //------
            if (!(listFocus == null))
            {
                // The point, its list index and its target code are all pushed into the data
                // class, so later calculations and drawing work on the same observation.
                m_Data.FormControlMeasurePoint = listFocus;
                m_Data.CurrentListIndex = selectedIndex;
                m_Data.SetInstance(listFocus.TargetPointCode, selectedIndex);
            }
        }

        /// <summary>
        /// 計算に使用図形の消去メソッドです。
        /// </summary>
        private void DeleteDrawItems()
        {
            // Removes the select line used by width, slope and depth, and the select icon used by
            // the point heights. Nulling the fields makes DrawSelectIcon create a new icon next
            // time instead of moving one that has been deleted.
            if (!(m_Data.LineEntity_Select == null))
            {
                // 幅・勾配・深さ 選択している線の削除
                this.m_CadDraw.DeleteLine(m_Data.LineEntity_Select);
                m_Data.LineEntity_Select = null;
            }

            if (!(m_Data.IconEntity_Select == null))
            {
                // 任意点or構成点　選択しているアイコンの削除
                this.m_CadDraw.DeleteIcon(m_Data.IconEntity_Select);
                m_Data.IconEntity_Select = null;
            }
        }

        /// <summary>
        /// 位置が特定できるアイコンを描く選択アイコン描画メソッドです。
        /// </summary>
        /// <param name="comboBox">ComboBoxString</param>
        private void DrawSelectIcon_FromListIndex(ComboBoxString comboBox)
        {
            // With an index of -1 neither the prism icon nor the select icon is drawn.
            int index = comboBox.SelectedIndex;

            // 計測済みアイコン描画
            DrawIcon_Prism(index);

            // 横断上にある点のリストを取得する
            List<CadEntity> cadEntutyList = this.xSectionCadControl.GetEntityList();

            foreach (CadEntity ent in cadEntutyList)
            {
                // Only point entities on the cross-section layer are matched, by name against the
                // combo's selected text; the first match places the select icon and ends the
                // search, and without a match no select icon is drawn.
                if (ent.Layer == xSectionCadControl.LayerName_XSection)
                {
                    // このレイヤだけを描く
                    if (ent.Type == CadEntity.EntityType.Point)
                    {
                        CadPointEntity point = (CadPointEntity)ent;
                        if (0 <= index && index < comboBox.Items.Count &&
                            point.Name == comboBox.Items[index].ToString())
                        {
                            DrawSelectIcon(point.Location);
                            break;
                        }

                    }
                }

            }

        }

        /// <summary>
        /// プリズム計測済み表示アイコン描画メソッドです。
        /// </summary>
        /// <param name="index">選択肢のインデックス</param>
        private void DrawIcon_Prism(int index)
        {
            // 範囲内
            if (0 <= index && index < m_Data.MeasurePointList.Count)
            {
                // A temporary composed point carrying only the measured point's centre-line length
                // and its surveyed Z, used as the position of the prism icon.
                ComposedPoint cmpPoint = new ComposedPoint();
                cmpPoint.CLLength = m_Data.MeasurePointList[index].CLLength;
                cmpPoint.Height = m_Data.MeasurePointList[index].SurveyCoordinate.Coordinate.Z;

                //------
                // プリズム計測済みアイコン表示(M)
                //------
                m_Data.DrawPrismIcon(this.m_CadDraw, cmpPoint);
            }
        }

        /// <summary>
        /// 選択アイコン描画メソッドです。
        /// </summary>
        /// <param name="coord">Coordinate</param>
        private void DrawSelectIcon(Coordinate coord)
        {
            // The select icon is created once and after that moved and re-edited in place;
            // DeleteDrawItems resets the field, so the next call draws a new one.
            if (m_Data.IconEntity_Select == null)
            {
                //------
                // 描く（最初の一度目のみ）
                //------
                m_Data.IconEntity_Select = this.m_CadDraw.DrawIcon(IconType.SelectedPoint, coord);
            }
            else
            {
                //------
                // 動かす
                //------
                m_Data.IconEntity_Select.Location = coord;
                this.m_CadDraw.EditEntity(m_Data.IconEntity_Select);
            }
        }

        //------------------------------
        // 「構成点」コンボボックスのイベント処理
        //------------------------------
        //
        private void Event_ComboBoxCmpPoint_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                //--------
                // 構成点のセットアップ
                //--------
                svyPoint_XSectionUser();

            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        //------------------------------
        // 計測対象物マップ位置計算
        //------------------------------
        //
        private void svyPoint_XSectionUser()
        {
            //----
            // プログラム変数宣言
            //----
            //
            int index = -1;
            // The survey type is saved here and written back after SetWidhInstance, so this method
            // ends with the type it started with, whatever the calls in between set.
            RecordModuleData.FormCtrlType typeSurvey = m_Data.TypeSurvey;

            switch (m_Data.TypeSurvey)
            {
                #region 高さの場合
                // For height the CmpPoint index is read; the two-part test that follows holds only
                // when TypeHeight is ConfPnt, so user-point height does nothing here.
                case RecordModuleData.FormCtrlType.Height:
                    //------
                    // 構成点コードのセットアップ
                    //------
                    index = this.comboBox_CmpPoint.SelectedIndex;
                    // 任意点高さの選択は、スキップする。
                    if (!(m_Data.TypeHeight == RecordModuleData.FormCtrlHeight.UserPnt) &&
                        m_Data.TypeHeight == RecordModuleData.FormCtrlHeight.ConfPnt)
                    {
                        // 構成点　→　インスタンスの位置合わせ（一致させる）
                        ComposedPoint pt = FormCtrlTool.GetComposedPoint(m_Data.XSection.ComposedPoints, index);
                        // A null composed point, for example for index -1, changes nothing.
                        // Otherwise the point becomes the current composed point, the measured
                        // point is renamed to its code, the select icon is drawn on it, and the
                        // point height is recalculated.
                        if (pt != null)
                        {
                            ComposedPointEx cp = new ComposedPointEx(pt);
                            m_Data.ComposedPoint = cp;
                            m_Data.FormControlMeasurePoint.SurveyCoordinate.PointName = m_Data.ComposedPoint.Code;
                            // 選択アイコンを表示する
                            m_Data.DrawSelectIcon(this.m_CadDraw, pt);

                            //----------
                            // 計測点の表高を算出する
                            //----------
                            m_Data.ViewData.SetPointHeight(m_Data);
                        }
                    }
                    break;
                #endregion

                #region 幅・勾配・深さの場合
                // Width, slope and depth: the reference combo's text is mapped back to a
                // MeasurePointList index by code, and that point becomes the reference.
                case RecordModuleData.FormCtrlType.Width:
                case RecordModuleData.FormCtrlType.Slope:
                case RecordModuleData.FormCtrlType.Depth:

                    //------
                    // 基準点のセットアップ
                    //------
                    index = GetMeasurPointListIndex(this.comboBox_RefPoint, m_Data.MeasurePointList);

                    //------
                    // インスタンスの位置合わせ（一致させる）
                    //------
                    SetWidhInstance(index);
                    // 選択器を元に戻すのを防止する
                    m_Data.TypeSurvey = typeSurvey;
                    // The record type is set to SvyPoint after every reference selection.
                    m_Data.TypeRecord = RecordModuleData.FormCtrlRecord.SvyPoint;

                    break;
                #endregion
            }
        }

        /// <summary>
        /// コンボボックスに登録されている文字列から、出来形観測リストのインデックスを出力する静的メソッドです。
        /// </summary>
        /// <param name="comboBox">ComboBoxString</param>
        /// <param name="measurePointList">出来形観測データリスト</param>
        /// <returns>出来形観測リストのインデックス</returns>
        private static int GetMeasurPointListIndex(ComboBoxString comboBox, List<FormControlMeasurePoint> measurePointList)
        {
            // Returns the index of the first list point whose TargetPointCode equals the selected
            // text, and -1 when nothing is selected or nothing matches. Example: combo A, C with C
            // selected and list A, B, C gives 2.
            if (comboBox != null && measurePointList != null)
            {
                // TargetPointCode　→　Indexのセットアップ
                int selectedIndex = comboBox.SelectedIndex;
                if (0 <= selectedIndex && selectedIndex < comboBox.Items.Count)
                {
                    string cmbItem = comboBox.Items[selectedIndex].ToString();
                    for (int i = 0; i < measurePointList.Count; i++)
                    {
                        FormControlMeasurePoint item = measurePointList[i];
                        if (cmbItem == item.TargetPointCode)
                        {
                            return i;
                        }
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// 目標点リストのインデックス番号から出来形観測データをセットアップするメソッドです。
        /// </summary>
        /// <param name="selectedIndex">対象点リストのインデックス</param>
        private void SetWidhInstance(int selectedIndex)
        {
            //-------
            // インスタンスの位置合わせ（一致させる）
            //-------
            FormControlMeasurePoint listFocus = FormCtrlTool.GetFormControlMeasurePointIndex(m_Data.MeasurePointList, selectedIndex);

            // When no point is found for the index, the reference, its icon and its line are left
            // as they are.
            if (!(listFocus == null))
            {
                //--------
                // 基準点のセットアップ
                //--------
                foreach (ComposedPoint cmpPoint in m_Data.XSection.ComposedPoints)
                {
                    // The reference composed point is found by code; if no composed point of the
                    // section has the target code, ComposedPointRef keeps its previous value.
                    if (cmpPoint.Code == listFocus.TargetPointCode)
                    {
                        //------
                        // 選択アイコン描画メソッド
                        //------
                        m_Data.DrawSelectIcon(this.m_CadDraw, cmpPoint);
                        m_Data.ComposedPointRef = new ComposedPointEx(cmpPoint);
                        break;
                    }
                }

                //--------
                // 基準点の出来形計測点の再セットアップ
                //--------
                m_Data.CoordWorkerRef = listFocus.SurveyCoordinate;

                //--------
                // 幅・高さ選択線
                //--------
                ComposedPoint cmpPointRef = m_Data.ComposedPointRef.GetComposedPoint();
                // The select line joins the reference composed point and the current composed
                // point, and it is drawn only when both can be resolved.
                ComposedPoint cmpPointSelect = m_Data.ComposedPoint.GetComposedPoint();

                if (cmpPointRef != null && cmpPointSelect != null)
                {
                    m_Data.DrawSelectLine(this.m_CadDraw, cmpPointRef, cmpPointSelect);
                }
            }
        }

        //-----------------------------
        // 「基準点」コンボボックスのイベント処理
        //-----------------------------
        //
        private void Event_ComboBoxRefPoint_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A reference-point change runs the same routine as a composed-point change; that
            // routine branches on TypeSurvey.
            try
            {
                svyPoint_XSectionUser();
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        //-------------------
        // メニューアイテム
        //-------------------
        //
        private void menuItem_XSection_Click(object sender, EventArgs e)
        {
            // The sender is cast to MenuItem and its check is inverted; the label's visibility
            // follows the new state.
            MenuItem menuCaller = (MenuItem)sender;
            SetXSectionMenu(menuCaller, !menuCaller.Checked);
        }

        /// <summary>
        /// 「横断図表示」メニューのセットをするメソッドです。
        /// </summary>
        /// <param name="menuItem">MenuItem</param>
        /// <param name="menuChecked">チェックの有無</param>
        private void SetXSectionMenu(MenuItem menuItem, bool menuChecked)
        {
            // MenuItemのセットアップ
            menuItem.Checked = menuChecked;

            // 横断上のアイコン名称の表示のセット
            this.xSectionCadControl.Label_XSection.Visible = menuChecked;
        }

        //--------------
        // ページのロード
        //--------------
        //
        protected override void OnPageLoad()
        {
            // The base class runs first, then the old select icon and line are removed, and then
            // every combo is rebuilt from m_Data.
            try
            {
                // 派生元クラスのメソッドをCallBackする
                base.OnPageLoad();

                // 計算に使用図形の消去
                DeleteDrawItems();

                //-----------
                // 観測データ一覧更新
                //-----------
                UpdateDataList();
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        /// <summary>
        /// 性状管理で使用する観測データを表示コンボボックスに表示を更新します。
        /// </summary>
        private void UpdateDataList()
        {
            // 計測区分
            InitComboBoxMsrTypeItems(m_Data.WorkerType, ref this.comboBox_MsrType);

            // 横断をセットアップする。
            m_Data.SetXSection_User();

            // 「観測タイプ」コンボボックスイベント実行防止
            m_block = true;
            // The measurement-type index is clamped: a WorkerType whose value has no matching item
            // falls back to index 0. In the ExtraFormControl case only index 0 exists.
            int msrIndex = (int)m_Data.WorkerType;
            this.comboBox_MsrType.SelectedIndex = (0 <= msrIndex && msrIndex < this.comboBox_MsrType.Items.Count) ? msrIndex : 0;

            //------
            // 任意横断
            //------
            m_Data.DrawFlag = false;
            // DrawFlag is cleared before each redraw of the section, and ZoomExtent fits the view
            // to what was drawn.
            m_Data.DrawXSection(this.xSectionCadControl);
            this.xSectionCadControl.ZoomExtent();

            // 指向点が複数あるか
            bool addFlag = m_Data.MeasurePointList.Count >= 2;

            // 計測対象コンボボックスセットアップ
            SetComboBoxCtlTarget(ref comboBox_CtlTarget, addFlag);

            // ボタンの有効[有効] ([0]なら[無効])
            SetComboBoxMeasurePointList(m_Data.MeasurePointList, ref this.comboBox_SvyItems);
            // Delete, Edit and Detail are enabled only while at least one observation point is
            // listed. The CtlTarget and SvyItems fills above each select their first item, which
            // runs the target and point setup chain in that order.
            ButtonEnabled = (this.comboBox_SvyItems.Items.Count != 0);
        }

        /// <summary>
        /// 観測タイプコンボボックスの項目をセットします。
        /// </summary>
        /// <param name="workerType">計測形式</param>
        /// <param name="comboBox_MsrType">「観測タイプ」コンボボックス</param>
        private static void InitComboBoxMsrTypeItems(FormControlMeasurePoint.MeasureSectionType workerType, ref ComboBoxString comboBox_MsrType)
        {
            // ExtraFormControl yields a single read-only item; any other type yields four
            // selectable items, whose order must match MeasureSectionType for the cast in the
            // measurement-type handler.
            comboBox_MsrType.Items.Clear();

            if (workerType == FormControlMeasurePoint.MeasureSectionType.ExtraFormControl)
            {
                comboBox_MsrType.Items.Add(Resources.FormCtrl_ExtraFormControl);
                comboBox_MsrType.ReadOnly = true;

            }
            else
            {
                comboBox_MsrType.Items.Add(Resources.FormCtrl_Controled);
                comboBox_MsrType.Items.Add(Resources.FormCtrl_QualityInspection);
                comboBox_MsrType.Items.Add(Resources.FormCtrl_BySupervisor);
                comboBox_MsrType.Items.Add(Resources.FormCtrl_ByInspector);
                comboBox_MsrType.ReadOnly = false;
            }
        }
        /// <summary>
        /// 出来形観測データの測点名称一覧をコンボボックスにセットします。
        /// </summary>
        /// <param name="measurePointList">出来形観測データリスト</param>
        /// <param name="comboBox_CtlItems">「観測点」コンボボックス</param>
        private static void SetComboBoxMeasurePointList(List<FormControlMeasurePoint> measurePointList, ref ComboBoxString comboBox_CtlItems)
        {
            // One item per point, in list order, showing SurveyCoordinate.PointName; the delete
            // handler and SetInstance use combo indices as list indices because of this. Selecting
            // item 0 starts ctlItems_XSectionUser.
            if (comboBox_CtlItems != null && measurePointList != null)
            {
                comboBox_CtlItems.Items_Clear();

                for (int i = 0; i < measurePointList.Count; i++)
                {
                    // 測点の名称の一覧を取得する
                    comboBox_CtlItems.Items.Add(measurePointList[i].SurveyCoordinate.PointName);
                }

                if (comboBox_CtlItems.Items.Count >= 1)
                {
                    comboBox_CtlItems.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// 計測対象コンボボックスセットアップです。
        /// </summary>
        /// <param name="comboBox_CtlTarget">「計測対象」コンボボックス</param>
        /// <param name="addFlag">「計測対象」追加のためのフラグ[true:追加　false:追加しない]</param>
        private static void SetComboBoxCtlTarget(ref ComboBoxString comboBox_CtlTarget, bool addFlag)
        {
            // Always two height entries; width, slope and depth are added only with addFlag, which
            // UpdateDataList sets when there are two or more measured points. Index 0 (user-point
            // height) is then selected.
            if (comboBox_CtlTarget != null)
            {
                comboBox_CtlTarget.Items.Clear();

                comboBox_CtlTarget.Items.Add(RecordResource.List_UserpntHeight);
                comboBox_CtlTarget.Items.Add(RecordResource.List_ConfpntHeight);

                //--------------
                // 指向点あり・なし切替かどうか(addFlag)
                //--------------
                if (addFlag)
                {
                    // 「計測対象」に幅、勾配、深さを追加
                    comboBox_CtlTarget.Items.Add(RecordResource.List_Width);
                    comboBox_CtlTarget.Items.Add(RecordResource.List_Slope);
                    comboBox_CtlTarget.Items.Add(RecordResource.List_Depth);
                }

                if (comboBox_CtlTarget.Items.Count >= 1)
                {
                    comboBox_CtlTarget.SelectedIndex = 0;
                }
            }
        }


        /// <summary>
        /// 一覧にアイテムがあるかで切り替わる編集ボタンのEnable(ON/OFF）
        /// </summary>
        private bool ButtonEnabled
        {
            // Write-only; the three buttons are always enabled or disabled together.
            set
            {
                this.button_Delete.Enabled = value;
                this.button_Edit.Enabled = value;
                this.button_Detail.Enabled = value;
            }
        }

        /// <summary>
        /// メニューアイテム[終了]が押された時に行う処理
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // Every page is closed only when AskEndModule returns true; otherwise the page
                // stays open.
                if (m_Data.AskEndModule())
                {
                    base.CloseAll(true);
                }
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        /// <summary>
        /// 各ボタンのインスタンスをセットする処理
        /// </summary>
        private void SetButtonInstance()
        {
            // OKボタンインスタンスをセットすればイベント登録可能
            this.button_Detail = this.ButtonOK.Control;
            // 削除ボタンの設定

            this.button_Delete = this.button_Second;
            //編集ボタンの設定
            this.button_Edit = this.button_Third;
        }

        #region 標準生成（中身を変更しない）
        /// <summary>
        /// These forwarders are the handlers wired in InitializeComponent; each one passes its
        /// arguments unchanged to the matching Event_ method, which holds the logic and the
        /// exception handling.
        /// </summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Event_ButtonCancel_Click(sender, e);
        }
        private void button_Detail_Click(object sender, EventArgs e)
        {
            this.Event_ButtonDetail_Click(sender, e);
        }
        private void button_Edit_Click(object sender, EventArgs e)
        {
            this.Event_ButtonEdit_Click(sender, e);
        }
        private void button_Delete_Click(object sender, EventArgs e)
        {
            this.Event_ButtonDelete_Click(sender, e);
        }
        private void comboBox_Msrtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Event_ComboBoxMsrtype_SelectedIndexChanged(sender, e);
        }
        private void comboBox_CtlTarget_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Event_ComboBoxCtlTarget_SelectedIndexChanged(sender, e);
        }
        private void comboBox_SvyItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Event_ComboBoxSvyItems_SelectedIndexChanged(sender, e);
        }
        private void comboBox_RefPoint_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Event_ComboBoxRefPoint_SelectedIndexChanged(sender, e);
        }
        private void comboBox_CmpPoint_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Event_ComboBoxCmpPoint_SelectedIndexChanged(sender, e);
        }
        private void xSectionCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            this.Event_XSectionCadControl_SelectEntity(sender, e);
        }
        #endregion
    }
}
