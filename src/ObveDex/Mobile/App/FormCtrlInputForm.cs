/*
 * Drives the as-built measurement screen for one cross-section. The section is drawn in the CAD
 * control, and a cascade of combo boxes narrows it down to one control target, then one control
 * item, then the survey and reference points. OnPageLoad loads the section's control values from
 * the database and calls SetupViewData. That method redraws the section and rebuilds the target
 * combo, and changing a selection then fires the SelectedIndexChanged handlers in turn. The form
 * and m_Data share one FormCtrlMapSelectData whose PntList holds the chosen points. Before opening
 * a measure page the form saves TypeSurvey and ItemsPntIndex, and OnActivated restores them and
 * refreshes the measured icons when it returns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 出来形観測・入力画面クラス.
    /// </summary>
    sealed partial class FormCtrlInputForm : BaseFormNextPrev
    {
        #region 定数・列挙型 ////////////////////////////////////////////////////////

        /// <summary>次に移動するページ.</summary>
        private FormCtrlPage m_NextPageType = FormCtrlPage.None;
        /// <summary>管理項目の種別.</summary>
        private FormCtrlItemType m_ItemType = (FormCtrlItemType)(-1);

        #endregion ////////////////////////////////////////////////////////

        #region メンバー変数 ////////////////////////////////////////////////////////

        /// <summary>出来形管理データ.</summary>
        private FormCtrlData m_Data;
        /// <summary>図面描画.</summary>
        private CadDraw m_CadDraw;
        /// <summary>断面図表示メニュー.</summary>
        private MenuItem m_MenuItem_XSection;
        /// <summary>施工厚表示メニュー.</summary>
        private MenuItem m_MenuItem_Thickness;
        /// <summary>観測画面へ移動したかどうか.</summary>
        private bool m_Stkflg;
        /// <summary>観測画面へ移動する前の観測種別.</summary>
        private RecordModuleData.FormCtrlType m_TypeSurveySave;
        /// <summary>ＭＡＰ選択データ.</summary>
        private FormCtrlMapSelectData m_FormCtrlMapSelectData;
        /// <summary>描画時に全体表示するかどうか.</summary>
        private bool m_PaintFlag;

        /// <summary>管理値と同じデータが存在するリスト.</summary>
        private List<FormCtrlTarget> m_TargetList = new List<FormCtrlTarget>();
        /// <summary>管理値と同じ管理値と同じデータが存在するリストと、コンボボックスコンボボックスリストの配列関係のリスト.</summary>
        private List<FormCtrlItemType> m_ItemTypeList = new List<FormCtrlItemType>();

        /// <summary>観測座標インデックス.</summary>
        private Int32 m_PntIndex = -1;
        /// <summary>管理項目クリック時のインデックス.</summary>
        private Int32 m_ItemsPntIndexSave = -1;

        /// <summary>ＭＡＰ選択データ.</summary>
        private FormCtrlMapSelectData FormCtrlMapSelectData
        {
            // The property reads and writes the field directly, and the constructor hands this
            // same object to m_Data, so the form and m_Data always see the same PntList and
            // thickness icon.
            get { return m_FormCtrlMapSelectData; }
            set { m_FormCtrlMapSelectData = value; }
        }

        #endregion ////////////////////////////////////////////////////////

        #region コンストラクタ ////////////////////////////////////////////////////////

        /// <summary>コンストラクタ.</summary>
        /// <param name="data">出来形管理データ.</param>
        public FormCtrlInputForm(FormCtrlData data)
        {
            // Each setup step depends on the ones before it, so an exception at any step is shown
            // by ExceptionMessage and the remaining steps are skipped.
            try
            {
                // ＩＮＩＴＩＡＬＩＺＥ.
                this.InitializeComponent();

                // 画面上部のボタンインスタンスを設定する.
                SetButtonInstance();

                // m_Data must be stored before SetControl, SetMapPropertyMenu and the CadDraw are
                // created, because each of them reads from it.
                m_Data = data;
                // The map-select data is a class instance, so m_Data gets a reference to it and
                // not a copy. Later code replaces FormCtrlMapSelectData.PntList, and m_Data sees
                // that new list too.
                FormCtrlMapSelectData = new FormCtrlMapSelectData();
                m_Data.FormCtrlMapSelectData = FormCtrlMapSelectData;

                // コントローラーをセットする.
                SetControl();

                // 誘導アイコンのインスタンスを初期化する.
                m_Data.IconEntity_Prism = null;

                // 出来形編集画面の描画.
                m_CadDraw = new CadDraw(xSectionCadControl);

                // Mapのプロパティメニュー作成.
                SetMapPropertyMenu();

            }
            catch (Exception e)
            {
                ExceptionMessage.Show(e);
            }
        }

        #endregion ////////////////////////////////////////////////////////


        #region メソッド ////////////////////////////////////////////////////////

        /// <summary>
        /// コントローラーをセットする.
        /// </summary>
        private void SetControl()
        {
            // 出来形管理のページタイトルを作る.
            this.Text = m_Data.GetFormTitle();

            // ビューボタンを更新する.
            m_Data.SetViewButton(button_Stakeout,
                                        button_NextXSec,
                                        button_PrevXSec,
                                        button_Detail);
            // 管理対象にコンボボックスアイコンを設定して参照を取得する.
            m_Data.SetComboIcon(comboBox_CtlTarget);
            // 管理項目にコンボボックスアイコンを設定して参照を取得する.
            m_Data.SetComboIcon(comboBox_CtlItems);
            // 観測点にコンボボックスアイコンを設定して参照を取得する.
            m_Data.SetComboIcon(comboBox_SvyPoint);
            // 基準点にコンボボックスアイコンを設定して参照を取得する.
            m_Data.SetComboIcon(comboBox_RefPoint);
        }

        #endregion

        #region ボタンイベント

        /// <summary>
        /// [誘導]ボタンがクリックされた時の処理を行う.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonStakeout_Click(object sender, EventArgs e)
        {
            try
            {
                // データ準備
                if (!SetData(true))
                {
                    // SetData returns false when a point, input or station check fails, and in
                    // that case the form stays where it is.
                    return;
                }

                // m_NextPageType picks which page GetPageInstance returns, and the cast that
                // follows expects the stakeout measure form for this value.
                m_NextPageType = FormCtrlPage.StakeoutMeasure;

                FormCtrlStakeoutMeasureForm formCtrlStakeoutMeasureForm =
                                (FormCtrlStakeoutMeasureForm)m_Data.GetPageInstance(m_NextPageType);

                // 座標をセットする（入力座標から）
                formCtrlStakeoutMeasureForm.Coordinate = m_Data.CoordStakeout;

                // m_Stkflg tells OnActivated to rebuild the selection when this form becomes
                // active again. TypeSurvey and ItemsPntIndex are saved so SetFormCtrlData can put
                // them back. Recorded is cleared so that only a record made on the next page
                // triggers ChkPntRecord.
                m_Stkflg = true;
                m_TypeSurveySave = m_Data.TypeSurvey;
                m_ItemsPntIndexSave = m_Data.ItemsPntIndex;
                m_Data.Recorded = false;
                MoveToThePage(formCtrlStakeoutMeasureForm);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// [前断面]ボタンがクリックされた時の処理を行う.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonPrevXSec_Click(object sender, EventArgs e)
        {
            try
            {
                // At index 0 there is no earlier section, so the click does nothing. SetupViewData
                // also keeps this button disabled at that index.
                if (m_Data.XsectionIndex > 0)
                {
                    // The steps must run in order: the index is moved first, then GetXSection
                    // loads that section, SetupViewData redraws it and rebuilds the combos, and
                    // m_PaintFlag makes the next Paint zoom to the extent again.
                    m_Data.XsectionIndex -= 1;
                    GetXSection();
                    SetupViewData();
                    m_PaintFlag = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// [次断面]ボタンがクリックされた時の処理を行う.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonNextXSec_Click(object sender, EventArgs e)
        {
            try
            {
                // With 5 sections the indexes run 0 to 4. At index 3 the test 4 < 5 passes and the
                // index moves to 4. At index 4 the test 5 < 5 fails, so nothing changes.
                if ((m_Data.XsectionIndex + 1) < m_Data.XSectionList.Count)
                {
                    m_Data.XsectionIndex += 1;
                    GetXSection();
                    SetupViewData();
                    m_PaintFlag = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// [詳細]ボタンがクリックされた時の処理を行う.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonDetail_Click(object sender, EventArgs e)
        {
            try
            {
                // データ準備
                if (!SetData(false))
                {
                    return;
                }

                // The results are calculated into ViewData before the move, so the detail page
                // opens with the values already computed.
                m_Data.ViewData.CalcFormCtrl(m_Data);

                MoveToThePage(m_Data.GetPageInstance(FormCtrlPage.Detail));
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region フッターボタンイベント

        /// <summary>
        /// 取消ボタンがクリックされた時の処理を行う.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel only closes this form. Nothing chosen on it is written back.
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 確定ボタンがクリックされた時の処理を行う.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // データ準備
                if (!SetData(true))
                {
                    return;
                }
                m_NextPageType = FormCtrlPage.ControlMeasure;

                FormCtrlControlMeasureForm formCtrlControlMeasure = 
                                      (FormCtrlControlMeasureForm)m_Data.GetPageInstance(m_NextPageType);

                // 出来高管理データ.出来形距離寸法ﾌﾚｰﾑデータインスタンスの設定.
                m_Data.SearchIncludeThickness(m_TargetList);
                // This is the same save-and-flag step as in the stakeout handler, so that
                // OnActivated restores the selection after the control measure page closes.
                m_Stkflg = true;
                m_TypeSurveySave = m_Data.TypeSurvey;
                m_ItemsPntIndexSave = m_Data.ItemsPntIndex;
                m_Data.Recorded = false;
                MoveToThePage(formCtrlControlMeasure);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }

         }
        #endregion

        #region コントローラーイベント

        /// <summary>
        /// 管理対象コンポボックスの選択値が変更された時の処理を行う.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ComboBoxCtlTarget_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A negative IconSelectIndex means no entry is selected, for example right after
                // the combo is cleared, so there is nothing to map into m_ItemTypeList.
                if (comboBox_CtlTarget.IconSelectIndex < 0)
                {
                    return;
                }
                //管理項目の種別を取る.
                m_ItemType = m_ItemTypeList[comboBox_CtlTarget.IconSelectIndex];
                // m_ItemTypeList was filled in the same order as the combo entries, so the
                // selected index gives the item type. That type is then turned into the survey
                // type that the rest of m_Data uses.
                m_Data.TypeSurvey = RecordModuleData.ItemTypeToTypeSurvey(m_ItemType);

                // When ChkFormCtrlItemType rejects the new survey type, the lines drawn for the
                // previous selection are erased. TwoPoint uses the plural eraser because two lines
                // were drawn for it.
                if (!RecordModuleData.ChkFormCtrlItemType(m_Data.TypeSurvey))
                {
                    if (m_Data.TypeSurvey == RecordModuleData.FormCtrlType.TwoPoint)
                    {
                        m_Data.EraseSelectLines(m_CadDraw);
                    }
                    else
                    {
                        m_Data.EraseSelectLine(m_CadDraw);
                    }
                }
                // The thickness toggle appears in the CAD context menu only while Thickness is the
                // chosen target. Choosing any other target removes the toggle and deletes any
                // thickness point icon still on the drawing.
                if (m_ItemType == FormCtrlItemType.Thickness)
                {
                    //------ＭＡＰのプロパティにメニューを追加する.
                    SetThicknessMenu(true);
                }
                else
                {
                    SetThicknessMenu(false);
                    if (FormCtrlMapSelectData.ThicknessPntIcon != null)
                    {
                        m_CadDraw.DeleteIcon(FormCtrlMapSelectData.ThicknessPntIcon);
                        // The field is cleared after the icon is deleted, so later code that
                        // checks for null does not try to delete it again.
                        FormCtrlMapSelectData.ThicknessPntIcon = null;
                    }
                }
                // The item, survey and reference combos are refilled by m_Data for the new type,
                // using the targets that GetCtlTarget matched to this section.
                m_Data.GetCtrlItems(m_ItemType, m_TargetList, 
                                          ref comboBox_CtlItems, ref comboBox_SvyPoint, ref comboBox_RefPoint, m_CadDraw);
                // There are three layouts. Point-based item types show the survey combo with a
                // status icon per point. TwoPoint switches to free reference and survey points and
                // hides the item label. All other types, including the all-points entry stored as
                // -1, show the item label.
                if (IsVisibleSvComboBox(m_ItemType))
                {
                    SetComboBox_SvyPointVisible();
                    SetListviewItems();
                }
                else if (m_ItemType == FormCtrlItemType.TwoPoint)
                {
                    SetComboBox_SvyRefVisible();
                    VisibleCtlItems = false;
                }
                else
                {
                    VisibleCtlItems = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Returns true for the seven item types listed. For Height, TwoPoint and the all-points
        /// value -1 it returns false. GetSelectedIndex and ChkPntRecord also use this result to
        /// decide whether the survey combo's index is meaningful.
        /// </summary>
        private static bool IsVisibleSvComboBox(FormCtrlItemType itemType)
        {
            switch (itemType)
            {
                case FormCtrlItemType.SlopeLength:
                case FormCtrlItemType.Width:
                case FormCtrlItemType.Length:
                case FormCtrlItemType.Thickness:
                case FormCtrlItemType.Depth:
                case FormCtrlItemType.XSectArea:
                case FormCtrlItemType.Area:
                    return true;
            }
            
            return false;
        }

        private void SetComboBox_SvyPointIcon()
        {
            // The icons are rebuilt only while the combo is visible. Each point in PntList gets
            // one call, in list order, so the combo index lines up with the PntList index that
            // GetSelectedIndex later returns.
            if (comboBox_SvyPoint.Visible)
            {
                comboBox_SvyPoint.IconViewItem.Clear();
                Int32 iconIndex;
                foreach (ComposedPoint tempPnt in FormCtrlMapSelectData.PntList)
                {
                    if (m_Data.ChkPntMeasured(tempPnt))
                    {
                        // A point that has already been measured gets icon index 2, which is the
                        // same index SetMsrEndFlag and SetComboTarget use for fully measured
                        // entries. Any other point takes the index that m_Data works out for it.
                        iconIndex = 2;
                    }
                    else
                    {
                        iconIndex = m_Data.GetNomsrIconIndex(tempPnt);
                    }
                    FormCtrlTool.SetComboBoxIcon(ref comboBox_SvyPoint, tempPnt.Code, iconIndex);
                }
            }
        }

        /// <summary>
        /// Shows the survey label and icons, refills the entries, and selects the first one if
        /// there is any. With an empty PntList the selection is left as it is.
        /// </summary>
        private void SetComboBox_SvyPointVisible()
        {
            label_SvyPoint.Visible = true;
            comboBox_SvyPoint.SetIconVisible(true);

            SetComboBox_SvyPointIcon();
            if (comboBox_SvyPoint.IconViewItem.Count > 0)
            {
                comboBox_SvyPoint.IconSelectIndex = 0;
            }
        }

        /// <summary>
        /// Sets up the free two-point mode. PntList gets exactly two empty slots: slot 0 is filled
        /// by the reference combo handler and slot 1 by the survey combo handler, which is why
        /// m_PntIndex is set to 1.
        /// </summary>
        private void SetComboBox_SvyRefVisible()
        {
            m_Data.SetOtherCtrl(true, comboBox_SvyPoint, comboBox_RefPoint);
            comboBox_CtlItems.SetIconVisible(false);

            FormCtrlMapSelectData.PntList = new List<ComposedPoint>();
            for (Int32 i = 0; i < 2; ++i)
            {
                FormCtrlMapSelectData.PntList.Add(new ComposedPoint());
            }

            // An ItemsPntIndex of -1 marks free-point mode. SetComponentPoint, SetData,
            // SetFormCtrlData and ChkPntMeasured all branch on this value, so it must be set
            // before anything reads the selection.
            m_Data.ItemsPntIndex = -1;
            m_Data.SetComboBoxItem(comboBox_SvyPoint, comboBox_RefPoint);
            m_Data.DrawCtlItems(m_CadDraw);

            m_PntIndex = 1;

            // The reference entry is selected before the survey entry. Each selection fills its
            // own PntList slot through the matching handler, but only if that combo has any
            // entries.
            if (comboBox_RefPoint.IconViewItem.Count > 0)
            {
                comboBox_RefPoint.IconSelectIndex = 0;
            }
            if (comboBox_SvyPoint.IconViewItem.Count > 0)
            {
                comboBox_SvyPoint.IconSelectIndex = 0;
            }
        }

        /// <summary>
        /// This property can only be set. True shows the item label and hides the reference and
        /// survey labels, and false does the opposite. It changes only the labels, not the combos.
        /// </summary>
        private bool VisibleCtlItems
        {
            set
            {
                label_CtlItems.Visible = value;

                label_RefPoint.Visible = !value;
                label_SvyPoint.Visible = !value;
            }
        }
        
        /// <summary>
        /// 管理項目コンポボックスの選択値が変更された時の処理を行う.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ComboBoxCtlCtlItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // -1 means nothing is selected, so no ItemsPntList entry can be looked up.
                if (comboBox_CtlItems.IconSelectIndex == -1)
                {
                    return;
                }
                //選択項目が「その他」なら、観測点、基準点にリストを設定する.
                if (comboBox_CtlItems.IconViewItem[comboBox_CtlItems.IconSelectIndex].Text == Resources.CtlItems_Other)
                {
                    // Choosing the "Other" entry switches to free-point mode. It runs the same
                    // steps as SetComboBox_SvyRefVisible: two empty PntList slots, ItemsPntIndex
                    // set to -1, and the survey slot at index 1.
                    m_Data.SetOtherCtrl(true, comboBox_SvyPoint, comboBox_RefPoint);
                    FormCtrlMapSelectData.PntList = new List<ComposedPoint>();
                    for (Int32 i = 0; i < 2; ++i)
                    {
                        FormCtrlMapSelectData.PntList.Add(new ComposedPoint());
                    }
                    m_Data.ItemsPntIndex = -1;
                    m_Data.SetComboBoxItem(comboBox_SvyPoint, comboBox_RefPoint);
                    m_Data.DrawCtlItems(m_CadDraw);
                    m_PntIndex = 1;
                    if (comboBox_RefPoint.IconViewItem.Count > 0)
                    {
                        comboBox_RefPoint.IconSelectIndex = 0;
                    }
                    if (comboBox_SvyPoint.IconViewItem.Count > 0)
                    {
                        comboBox_SvyPoint.IconSelectIndex = 0;
                    }
                }
                else
                {
                    // The other-controls state is reset and the items are redrawn only when coming
                    // back from free-point mode. Moving from one item to another skips this step.
                    if (m_Data.ItemsPntIndex == -1)
                    {
                        m_Data.SetOtherCtrl(false, comboBox_SvyPoint, comboBox_RefPoint);
                        m_Data.DrawCtlItems(m_CadDraw, true);
                    }
                    // The item combo index is used directly as the ItemsPntList index, so the two
                    // lists must stay in the same order. PntList then refers to that item's own
                    // point list, so measured flags set later through PntList also change
                    // ItemsPntList.
                    m_Data.ItemsPntIndex = comboBox_CtlItems.IconSelectIndex;
                    FormCtrlMapSelectData.PntList = m_Data.ItemsPntList[m_Data.ItemsPntIndex].pntList;
                    SetListviewItems();
                    m_Data.DrawSelectLine(m_CadDraw, FormCtrlMapSelectData);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// The survey icons must be refreshed before SetSvyPoint runs, because SetSvyPoint chooses
        /// an index within those entries.
        /// </summary>
        private void SetListviewItems()
        {
            SetComboBox_SvyPointIcon();
            SetSvyPoint();
        }

        private void SetSvyPoint()
        {
            // For Width, Thickness, XSectArea, TwoPoint and Slope, the start index comes from
            // GetNoMeasuredPnt over PntList. Every other survey type starts at point 0.
            Int32 index = 0;
            switch (m_Data.TypeSurvey)
            {
                case RecordModuleData.FormCtrlType.Width:
                case RecordModuleData.FormCtrlType.Thickness:
                case RecordModuleData.FormCtrlType.XSectArea:
                case RecordModuleData.FormCtrlType.TwoPoint:
                case RecordModuleData.FormCtrlType.Slope:
                    index = m_Data.GetNoMeasuredPnt(FormCtrlMapSelectData.PntList);
                    break;
            }
            if (comboBox_SvyPoint.Visible)
            {
                // The index is applied to the combo only when it is inside the combo's range.
                // DrawSelectIcon still gets the index either way.
                if ((0 <= index) && (index < comboBox_SvyPoint.IconViewItem.Count))
                {
                    comboBox_SvyPoint.IconSelectIndex = index;
                }
            }
            m_Data.DrawSelectIcon(m_CadDraw, FormCtrlMapSelectData, index);
        }
        /// <summary>
        /// 観測点コンボボックスの選択値が変更された時の処理を行う.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ComboBoxSvyPoint_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // In two-point mode the combo lists only some points. ListIndexSvy turns the combo
                // index into an index in XSection.ComposedPoints, and that point goes into PntList
                // slot m_PntIndex, which is 1.
                if (m_ItemType == FormCtrlItemType.TwoPoint)
                {
                    if ((0 <= comboBox_SvyPoint.IconSelectIndex) && (comboBox_SvyPoint.IconSelectIndex < m_Data.ListIndexSvy.Count))
                    {
                        Int32 index = m_Data.ListIndexSvy[comboBox_SvyPoint.IconSelectIndex];
                        FormCtrlMapSelectData.PntList[m_PntIndex] = m_Data.XSection.ComposedPoints[index];
                        m_Data.DrawSelectIcon(m_CadDraw, FormCtrlMapSelectData.PntList[m_PntIndex]);
                    m_Data.DrawComboBoxSelected(m_CadDraw, comboBox_SvyPoint.IconSelectIndex, comboBox_RefPoint.IconSelectIndex);
                    }
                }
                else
                {
                    // In item mode the combo entries follow PntList, so the combo index is used as
                    // a PntList index directly.
                    Int32 index = comboBox_SvyPoint.IconSelectIndex;
                    if (index >= 0)
                    {
                        m_Data.DrawSelectIcon(m_CadDraw, FormCtrlMapSelectData, index);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 基準点コンボボックスの選択値が変更された時の処理を行う.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ComboBoxRefPoint_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The reference combo is mapped to the section's points through ListIndexRef, in
                // the same way as the survey combo, and the result always goes into PntList slot
                // 0. The selection is then redrawn using both combo indexes.
                if ((0 <= comboBox_RefPoint.IconSelectIndex) && (comboBox_RefPoint.IconSelectIndex < m_Data.ListIndexRef.Count))
                {
                    Int32 index = m_Data.ListIndexRef[comboBox_RefPoint.IconSelectIndex];
                    FormCtrlMapSelectData.PntList[0] = m_Data.XSection.ComposedPoints[index];
                    m_Data.DrawComboBoxSelected(m_CadDraw, comboBox_SvyPoint.IconSelectIndex, comboBox_RefPoint.IconSelectIndex);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ListViewコンポーネントの選択値が変更された時の処理を行う.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ListViewItems_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region キャドコントロールイベント

        /// <summary>
        /// キャドコントロールのエンティティがセレクトされた時のイベントを処理する.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_CadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            try
            {
                // Selecting an entity on the drawing is handled by m_Data, which updates the item,
                // survey and reference combos to match. After that the CAD control's label text is
                // updated from the same event.
                m_Data.CadControlSelectEntityMain(e, m_CadDraw, 
                           comboBox_CtlItems, comboBox_SvyPoint, comboBox_RefPoint, null);
                bool info = false;
                xSectionCadControl.SetLavelText(e, ref info);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// キャドコントロールの描画が更新される前に発生する処理を行う.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_CadControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // m_PaintFlag works once: section changes set it, and the next Paint zooms to the
                // full extent and then clears it, so later repaints keep the user's pan and zoom.
                if (m_PaintFlag)
                {
                    this.xSectionCadControl.ZoomExtent();
                    m_PaintFlag = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// キャドコントロール上でマウスのボタンが上がった時の処理を行う.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_CadControl_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // MouseUp hides the info popup, and MouseDown starts its timer. Together they show
                // the popup only while the pen is held down.
                xSectionCadControl.SetInfoVisible(false);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// キャドコントロール上でマウスのボタンが押下された時の処理を行う.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_CadControl_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Starting the timer here, rather than showing the popup at once, is what pairs
                // with the hide in MouseUp.
                xSectionCadControl.StartPopupTimer();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ＭＡＰから断面選択メニューがクリックされた時の処理を行う.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_MenuItemXSecMap_Click(object sender, EventArgs e)
        {
            try
            {
                // SelectMapList takes false to choose the section from the map and true to choose
                // it from a list. It returns true when a section was chosen, and only then is that
                // section loaded and the screen rebuilt.
                if (m_Data.SelectMapList(false))
                {
                    GetXSection();
                    SetupViewData();
               }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// リストから断面選択メニューがクリックされた時の処理を行う.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_MenuItemXSecList_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_Data.SelectMapList(true))
                {
                    GetXSection();
                    SetupViewData();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void menuItem_XSection_Click(object sender, System.EventArgs e)
        {
            // The menu item is a toggle: each click flips its check mark.
            MenuItem menuItem = (MenuItem)sender;
            SetXSectionMenu(menuItem, !menuItem.Checked);
        }

        private void SetXSectionMenu(MenuItem menuItem, bool menuChecked)
        {
            // The check mark, the section label and the section picture box are always changed
            // together, so the label and its icon are shown or hidden as one.
            menuItem.Checked = menuChecked;
            this.xSectionCadControl.Label_XSection.Visible = menuChecked;
            this.pictureBox_XSection.Visible = menuChecked;
        }

        private void menuItem_Thickness_Click(object sender, System.EventArgs e)
        {
            MenuItem menuItem = (MenuItem)sender;
            // ActualSize follows the check mark. The old thickness icon is deleted before the
            // redraw so that DrawThicknessLine can draw a new one without leaving a stale copy
            // behind.
            menuItem.Checked = !menuItem.Checked;
            m_Data.ActualSize = menuItem.Checked;
            if (FormCtrlMapSelectData.ThicknessPntIcon != null)
            {
                m_CadDraw.DeleteIcon(FormCtrlMapSelectData.ThicknessPntIcon);
                FormCtrlMapSelectData.ThicknessPntIcon = null;
            }
            m_Data.DrawCtlItems(m_CadDraw, true);
            m_Data.DrawThicknessLine(m_CadDraw, FormCtrlMapSelectData, true);
        }

        #endregion

        #region 【オーバーライド】ページロード時イベント処理

        /// <summary>
        /// ページロード時の処理を行う.
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // The order matters. The title, end-menu text and help key come first.
                // TargetListAll must then be loaded for the current section's ID before
                // SetupViewData, because GetCtlTarget goes through that list.
                base.OnPageLoad();

                //出来形管理のページタイトルを作る.
                this.Text = m_Data.GetFormTitle();

                // 終了メニュー名称設定.
                this.MenuItemEndString = m_Data.GetMenuItemEndString();

                //ヘルプのコンテンツを設定する.
                SetHelpContents();

                // 管理値リストを、出来高管理データベースから取得する.
                m_Data.TargetListAll = FormCtrlTarget.GetFormCtrlTargetListAllFromDB(this.m_Data.DataCenter.DBConnection, m_Data.XSection.DbXSection.XSectionsID);

                //画面に表示するデータをセットする.
                SetupViewData();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void SetHelpContents()
        {
            string contens = "";
            // The help key depends on the section type: Control and Inspect each have their own
            // key. Any other type sets an empty help key.
            switch (m_Data.TypeXSection)
            {
                case RecordModuleData.FormCtrlXSectionType.Control:
                    contens = "surv_formctrl_mng";
                    break;
                case RecordModuleData.FormCtrlXSectionType.Inspect:
                    contens = "surv_formctrl_mng_chk";
                    break;
            }
            this.HelpContents = contens;
        }

        #endregion

        #region 【オーバーライド】アクティブ時イベント処理

        /// <summary>
        /// アクティブ時の処理を行う.
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();
                // This runs only after a measure page opened from this form. The selection is
                // restored first, and only if that page recorded a point are the icons updated by
                // ChkPntRecord.
                if (m_Stkflg)
                {
                    m_Stkflg = false;
                    SetFormCtrlData();
                    if (m_Data.Recorded)
                    {
                        m_Data.Recorded = false;
                        ChkPntRecord();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region 【オーバーライド】非アクティブ時処理

        /// <summary>
        /// アクティブ解除時の処理を行う.
        /// </summary>
        protected override void OnDeactivate()
        {
            base.OnDeactivate();
        }
        #endregion

        #region 【オーバーライド】[終了]メニューイベント

        /// <summary>
        /// [終了]メニューイベント処理
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // The whole module closes only after AskEndModule confirms. Otherwise this form
                // stays open.
                if (m_Data.AskEndModule())
                {
                    CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion ////////////////////////////////////////////////////////

        #region メソッド ////////////////////////////////////////////////////////

        private void SetMapPropertyMenu()
        {
            //断面図
            m_MenuItem_XSection = new MenuItem();
            // The section-label item is checked and added to the CAD menu from the start. The
            // thickness item is created unchecked but not added; SetThicknessMenu adds and removes
            // it as the target changes.
            m_MenuItem_XSection.Checked = true;
            m_MenuItem_XSection.Text = Resources.LabelShowXSection;
            m_MenuItem_XSection.Click += new System.EventHandler(this.menuItem_XSection_Click);
            xSectionCadControl.UserMenuItems.Add(m_MenuItem_XSection);

            //施工厚測定
            m_MenuItem_Thickness = new MenuItem();
            m_MenuItem_Thickness.Checked = false;
            m_MenuItem_Thickness.Text = Resources.LabelShowThickness;
            m_MenuItem_Thickness.Click += new EventHandler(this.menuItem_Thickness_Click);
        }

        private void SetThicknessMenu(bool Mode)
        {
            if (Mode)
            {
                // The section item is already in the menu, so a count below two means the
                // thickness item has not been added yet. This prevents adding it twice, and its
                // check mark is synced with ActualSize when it is added.
                if (xSectionCadControl.UserMenuItems.Count < 2)
                {
                     m_MenuItem_Thickness.Checked = m_Data.ActualSize;
                     xSectionCadControl.UserMenuItems.Add(m_MenuItem_Thickness);
                }
            }
            else
            {
                xSectionCadControl.UserMenuItems.Remove(m_MenuItem_Thickness);
            }
        }

        private void GetXSection()
        {
            //現在設定されている出来形情報を取得する.
            Int32 index = m_Data.XsectionIndex;
            // Does nothing when XsectionIndex is outside XSectionList. Otherwise the section is
            // reloaded through the entry's BuildFormID and replaces m_Data.XSection.
            if ((0 <= index) && (index < m_Data.XSectionList.Count))
            {
                Int32 id = (m_Data.XSectionList[m_Data.XsectionIndex]).BuildFormID;
                m_Data.XSection = XSectionControlEx.GetXSection(m_Data.DataCenter, id);
            }
        }

        /// <summary>
        /// 画面に表示するデータをセットする.
        /// </summary>
        private void SetupViewData()
        {
            Cursor.Current = Cursors.WaitCursor;
            // 断面位置と前後の断面の有無を設定する.
            button_PrevXSec.Enabled = m_Data.XsectionIndex == 0 ? false : true;
            // Example with 3 sections: at index 0 the previous button is disabled, at index 2 the
            // test 2 + 1 == 3 disables the next button, and at index 1 both are enabled.
            button_NextXSec.Enabled = m_Data.XsectionIndex + 1 == m_Data.XSectionList.Count ? false : true;

            // 出来形距離寸法情報を算出する.
            m_Data.CalcThicknessLength();

            // 選択中の出来形.測定済み判定.
            m_Data.SetSelectedXSectionMeasured();

            //出来法.
            m_Data.ItemsPntList.Clear();

            // 図面を表示する.
            m_Data.DrawFlag = false;
            // DrawFlag is cleared right before the drawing. ItemsPntList is emptied first, so the
            // target and item combos are rebuilt without item lists left over from the previous
            // section.
            m_Data.DrawXSection(this.xSectionCadControl);

            // 図面を図面ボックスいっぱいに表示.
            this.xSectionCadControl.ZoomExtent();

            // 管理値リストを取得する.
            GetCtlTarget();

            // 管理対象リストをセットする.
            SetComboTarget();

            //---- 装飾品データの更新.
            m_Data.UpdateDataList();

            Cursor.Current = Cursors.Default;
        }

        private void GetCtlTarget()
        {
            //出来形計算対象リストから.
            m_TargetList.Clear();
            List<FormCtrlTargetPnt> tagetPoitList; 
            // For each build form of the section, its fixed points are read from the database, and
            // every control value that one of those points refers to becomes a candidate.
            foreach (DbBuildForm dbBuildForm in m_Data.XSection.BuildForm)
            {
                //出来形定点.
                tagetPoitList =
                    FormCtrlTargetPnt.GetFormCtrlTargetPntListBuildFormIDFromDB(m_Data.DataCenter.DBConnection, dbBuildForm.BuildFormID);
                //管理値リストと照合.
                foreach (FormCtrlTarget target in m_Data.TargetListAll)
                {
                    foreach (FormCtrlTargetPnt targetPnt in tagetPoitList)
                    {
                        // The inner break stops at the first matching point for a target. The scan
                        // over m_TargetList keeps each FormCtrlTargetID only once. Example: if two
                        // build forms both refer to ID 7, the target is added for the first one
                        // and skipped for the second.
                        if (targetPnt.FormCtrlTargetID == target.FormCtrlTargetID)
                        {
                            bool chk = false;
                            for (Int32 i = 0; i < m_TargetList.Count; ++i)
                            {
                                if (m_TargetList[i].FormCtrlTargetID == targetPnt.FormCtrlTargetID)
                                {
                                    chk = true;
                                    break;
                                }
                            }
                            if (chk)
                            {
                                break;
                            }
                            //同じIDがあり、すでに計算済みデータがなければ使用候補.
                            m_TargetList.Add(target);
                            break;
                        }
                    }
                }
            }
        }

        private void SetComboTarget()
        {
            //---- 表示、及び格納場所と順番を入れ替え
            String[] itemTypeStr = new String[]
                {
                    Resources.List_Height,       // 高低差
                    Resources.List_Width,        // 幅
                    Resources.List_Slope,        // 法長
                    Resources.List_Length,        // 距離
                    Resources.List_Thickness,    // 施工厚
                    Resources.List_Depth,        // その他(深さ）
                    Resources.List_XSectArea,    // 断面積 断面積対応追加 2012/08/01
                    Resources.List_Area,         // 選択面積
                };

            // This array is parallel to itemTypeStr: index i gives both the label and the type, so
            // the two must keep the same length and order. That order is the order the targets
            // appear in the combo.
            FormCtrlItemType[] itemType = 
                new FormCtrlItemType[]{
                    FormCtrlItemType.Height,     // 高低差
                    FormCtrlItemType.Width,      // 幅
                    FormCtrlItemType.SlopeLength,      // 法長
                    FormCtrlItemType.Length,     // 距離
                    FormCtrlItemType.Thickness,  // 施工厚
                    FormCtrlItemType.Depth,      // その他(深さ）
                    FormCtrlItemType.XSectArea,  // 断面積
                    FormCtrlItemType.Area,       // 選択面積
                };

            // m_ItemTypeList is rebuilt in step with the combo. Example: with points present but
            // targets only for Width and Thickness, the combo shows all points, width, thickness
            // and two-point, and the list holds -1, Width, Thickness and TwoPoint.
            m_ItemTypeList.Clear();

            comboBox_CtlTarget.IconViewItem.Clear();
            comboBox_CtlTarget.DispSelectItem(false);

            comboBox_CtlItems.IconViewItem.Clear();
            comboBox_CtlItems.DispSelectItem(false);

            m_Data.EraseSelectIcon(m_CadDraw);
            //---- 全項目　未測 測済
            IconType icon = IconType.NomsrBlue;
            // FindAllCtrlPnt sets icon to NomsrBlue only when all relevant points are measured,
            // and this maps to image index 2. The same icon is also shown on the section picture
            // box.
            bool hasPnt = FindAllCtrlPnt(ref icon);
            if (hasPnt)
            {
                Int32 iconIndex = icon == IconType.NomsrBlue ? 2 : m_Data.GetNomsrIconIndex();
                FormCtrlTool.SetComboBoxIcon(ref comboBox_CtlTarget, Resources.List_AllPoints, iconIndex);
                m_ItemTypeList.Add((FormCtrlItemType)(-1));
            }

            //管理図形（管理点を結んだ3点以上のポリライン（描画）に対応）
            pictureBox_XSection.Icon = AppResources.LoadIcon(icon);

            for (Int32 i = 0; i < itemType.Length; ++i)
            {
                Int32 cnt = 0;
                Int32 msrd = 0;
                // cnt and msrd start at 0 for each type because GetTargetItems adds to them.
                // Example: cnt 3 with msrd 3 gives index 2, while msrd 1 leaves the index to
                // GetNomsrIconIndex.
                GetTargetItems(itemType[i], ref cnt, ref msrd);
                if (cnt > 0)
                {
                    Int32 iconIndex = msrd == cnt ? 2 : m_Data.GetNomsrIconIndex();
                    SetCtrlItem(itemTypeStr[i], iconIndex);
                    m_ItemTypeList.Add(itemType[i]);
                }
            }

            if (hasPnt)
            {
                Int32 iconIndex = icon == IconType.NomsrBlue ? 2 : m_Data.GetNomsrIconIndex();
                // The two-point entry is offered whenever the all-points entry is, and it shares
                // that entry's icon. It is always added last.
                FormCtrlTool.SetComboBoxIcon(ref comboBox_CtlTarget, "2点間" + "<任意点>", iconIndex);
                m_ItemTypeList.Add(FormCtrlItemType.TwoPoint);
            }

            // The previous target type is selected again if it still exists in the list. Otherwise
            // the first entry is selected. On the first load m_ItemType is -1, so the all-points
            // entry is chosen when it is present.
            if (m_ItemTypeList.Count > 0)
            {
                bool indexChk = false;
                for (Int32 i = 0; i < m_ItemTypeList.Count; ++i)
                {
                    if (m_ItemTypeList[i] == m_ItemType)
                    {
                        comboBox_CtlTarget.IconSelectIndex = i;
                        indexChk = true;
                        break;
                    }
                }
                if (!indexChk)
                {
                    comboBox_CtlTarget.IconSelectIndex = 0;
                }
                SetButtonEnabled(true);
            }
            else
            {
                // With no targets at all, the item lists and survey type are cleared, an About
                // icon replaces the status icon, and the target, item, stakeout, detail and OK
                // controls are disabled.
                m_Data.ItemsPntList.Clear();
                m_Data.TypeSurvey = RecordModuleData.FormCtrlType.None;
                m_Data.DrawCtlItems(m_CadDraw, false);
                pictureBox_XSection.Icon = AppResources.LoadIcon(IconType.About);
                SetButtonEnabled(false);
            }
        }

        /// <summary>全項目の確認処理.</summary>
        private bool FindAllCtrlPnt(ref IconType icon)
        {
            // hasPnt becomes true as soon as one point passes ChkAllPointsState. The loop stops at
            // the first such point that is not yet measured. An empty point list leaves hasPnt
            // false, so the icon ends up as NomsrPlus.
            bool hasPnt = false;
            bool chkdFlag = true;
            foreach (ComposedPoint point in m_Data.XSection.ComposedPoints)
            {
                if (m_Data.ChkAllPointsState(point))
                {
                    hasPnt = true;
                    if (!m_Data.ChkPntMeasured(point))
                    {
                        chkdFlag = false;
                        break;
                    }
                }
            }
            icon = (hasPnt && (chkdFlag == true)) ? IconType.NomsrBlue : IconType.NomsrPlus;
            return hasPnt;
        }

        private void SetCtrlItem(String targetText, Int32 imageIndex)
        {
            // Unlike the helper used for the first and last entries, this sets the image index
            // directly on a new entry.
            ListViewItem listViewItemTarget = new ListViewItem();
            listViewItemTarget.Text = targetText;
            listViewItemTarget.ImageIndex = imageIndex;
            comboBox_CtlTarget.IconViewItem.Add(listViewItemTarget);
        }
        
        private void SetButtonEnabled(bool enabled)
        {
            // The previous and next buttons are not changed here. SetupViewData sets them from the
            // section index, so section browsing still works when the section has no targets.
            comboBox_CtlTarget.Enabled = enabled;
            comboBox_CtlItems.Enabled = enabled;

            button_Stakeout.Enabled = enabled;
            button_Detail.Enabled = enabled;

            ButtonOK.Control.Enabled = enabled;
        }

        private bool SetData(bool measure)
        {
            // The steps run in a fixed order: choose the points, check the input, check the
            // station range (only when measuring), and then set the target point code and read the
            // measured coordinates into ViewData.
            if (!SetComponentPoint(measure))
            {
                return false;
            }

            // flag is true in free-point mode, when ItemsPntIndex is -1, so ChkInputData knows
            // whether to check free points or item points.
            bool flag = m_Data.ItemsPntIndex == -1 ? true : false;
            if (!m_Data.ChkInputData(flag))
            {
                return false;
            }

            // 観測値のステーション偏差判定を行う.
            if (measure && !m_Data.CheckStationOverRange())
            {
                return false;
            }

            // 表示データを表示する.
            m_Data.DrawFlag = false;

            //----出来高管理点コードセット.
            m_Data.FormControlMeasurePoint.TargetPointCode = m_Data.ComposedPoint.Code;

            // 観測座標を読み込む.
            m_Data.ViewData.Read();

            return true;
        }

        /// <summary>
        /// 出来形計算に使う定点のIndexを決める.
        /// </summary>
        private bool SetComponentPoint(bool measure)
        {
            // 出来形トータルステーション観測点設定情報.
            m_Data.ComposedPoint.Empty();
            // Both points are emptied first, so a point from an earlier call cannot remain when a
            // combo has no selection.
            m_Data.ComposedPointRef.Empty();

            // 観測点
            if (m_Data.ItemsPntIndex == -1)
            {
                // In free-point mode the survey point comes from PntList slot m_PntIndex, which
                // the survey combo handler filled. The reference point goes through ListIndexRef
                // in the same way as the reference combo handler.
                if (comboBox_SvyPoint.IconSelectIndex >= 0)
                {
                    m_Data.SetupToComposedPoint_FromSvy(
                                                     FormCtrlMapSelectData.PntList[m_PntIndex]);
                    m_Data.FindStakeoutCoord(
                                                     FormCtrlMapSelectData.PntList[m_PntIndex]);
                }
                // 基準点
                if (comboBox_RefPoint.IconSelectIndex >= 0)
                {
                    Int32 index = m_Data.ListIndexRef[comboBox_RefPoint.IconSelectIndex];
                    m_Data.SetupToComposedPoint_FromRef(m_Data.XSection.ComposedPoints[index]);
                }

            }
            //-- Ｗａｙ変更
            else
            {
                // GetSelectedIndex returns the survey combo index for point-based types and 0 for
                // the others. The index is also stored in m_PntIndex, so SetFormCtrlData and
                // CheckMeasuredFormCtrl use the same point later.
                Int32 index = GetSelectedIndex();
                if (index >= 0)
                {
                    m_PntIndex = index;
                    // && binds tighter than ||, so this reads (Thickness and measure) or
                    // (XSectArea and measure). The detail button therefore skips both section
                    // checks.
                    if (m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Thickness && measure ||
                        m_Data.TypeSurvey == RecordModuleData.FormCtrlType.XSectArea && measure)
                    {
                        ComposedPoint composedPnt = m_Data.ChkXSectionComposedPnt
                                      (FormCtrlMapSelectData.PntList[m_PntIndex].ComposedPntID);
                        if (composedPnt == null)
                        {
                            MesBox.Show(Resources.WarMes_DifferentXSectType, MessageBoxIcon.Warning);
                            return false;
                        }
                        // Only Inspect sections get the extra check that measurement data exists
                        // for the chosen point.
                        if (m_Data.TypeXSection == RecordModuleData.FormCtrlXSectionType.Inspect)
                        {
                            if (!m_Data.ChkXSectionComposedSelectPnt(composedPnt))
                            {
                                MesBox.Show(Resources.WarMes_NoMeasureData, MessageBoxIcon.Warning); //'測定データなし'
                                return false;
                            }
                        }
                    }

                    m_Data.SetupToComposedPoint_FromSvy(FormCtrlMapSelectData.PntList[m_PntIndex]);
                    m_Data.FindStakeoutCoord(FormCtrlMapSelectData.PntList[m_PntIndex]);
                }

                //基準点はスタート点を入れておく.
                if (RecordModuleData.ChkFormCtrlItemType(m_Data.TypeSurvey)
                    && (m_Data.TypeSurvey != RecordModuleData.FormCtrlType.TwoPoint))
                {
                    if (FormCtrlMapSelectData.PntList.Count < 2)
                    {
                        // 「基準点がありません」
                        MesBox.Show(Resources.WarMes_NotRefPoint, MessageBoxIcon.Warning);
                        return false;
                    }

                    m_Data.ItemsPntIndex_ThicknessRef = m_PntIndex;

                    ComposedPoint point = new ComposedPoint();
                    // GetThicknessRefComposedPoint chooses the reference from PntList based on the
                    // survey point index and may replace point through the ref parameter. Its
                    // return value, exist, is only used to decide whether the user can be asked to
                    // prefer measured data.
                    bool exist = RecordModuleData.GetThicknessRefComposedPoint(FormCtrlMapSelectData.PntList, 
                                            m_Data.ItemsPntIndex_ThicknessRef, ref point);
                    if (point != null)
                    {
                        m_Data.SetupToComposedPoint_FromRef(point);

                        // The question is asked only when the worker reference was not measured by
                        // the supervisor, a recorded reference with 2D coordinates exists, and
                        // exist is true. Answering Yes sets the reference again as Controled.
                        if(!RecordModuleData.IsMeasuredCoordWorkerRefBySupervisor(
                                m_Data.TypeXSection, m_Data.TypeSurvey, m_Data.CoordWorkerRef)
                                    && m_Data.CoordRecRef.IsExist2D())
                        {
                            //「施工実績管理画面で施工基準高の登録がされています。
                            //新規に観測データが取得されました。観測したデータを優先しますか？」
                            if (exist &&
                                DialogResult.Yes == MesBox.Show(Resources.QueMes_SelectControledData,
                                                    MessageBoxIcon.Question))
                            {
                                m_Data.SetupToComposedPoint_FromRef(point, FormControlMeasurePoint.MeasureSectionType.Controled);
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 出来形計算に使う観測点のIndexを決める.
        /// </summary>
        private Int32 GetSelectedIndex()
        {
            // For Height, TwoPoint and all-points the survey combo's index has no meaning, so the
            // first point, index 0, is used instead.
            if (IsVisibleSvComboBox(m_ItemType))
            {
                return comboBox_SvyPoint.IconSelectIndex;
            }
            else
            {
                return 0;
            }
        }

        private void SetFormCtrlData()
        {
            // 出来形.測定済み判定.
            m_Data.SetSelectedXSectionMeasured();

            // 該当の管理対象に切り替える.
            m_Data.SetCtrlTarget(m_ItemType, m_TargetList);
            // These two values were saved before the measure page opened. They are restored here
            // after SetCtrlTarget, so that call does not leave the form on a different survey type
            // or item.
            if (m_Data.TypeSurvey != m_TypeSurveySave)
            {
                m_Data.TypeSurvey = m_TypeSurveySave;
            }
            if (m_Data.ItemsPntIndex != m_ItemsPntIndexSave)
            {
                m_Data.ItemsPntIndex = m_ItemsPntIndexSave;
            }

            //管理図形の切替え.
            m_Data.DrawCtlItems(m_CadDraw, true);

            // 任意の定点、または基準・観測点に管理値を表示する.
            m_Data.DrawSelectIcon(m_CadDraw, FormCtrlMapSelectData.PntList[m_PntIndex]);

            // Free-point mode redraws the selection from both combo indexes. Item mode redraws the
            // item's selection lines instead.
            if (m_Data.ItemsPntIndex == -1)
            {
                m_Data.DrawComboBoxSelected(m_CadDraw, comboBox_SvyPoint.IconSelectIndex, comboBox_RefPoint.IconSelectIndex);
            }
            else
            {
                // 選択値を再表示する.
                m_Data.DrawSelectLine(m_CadDraw, FormCtrlMapSelectData);
            }
        }

        /// <summary>
        /// 測定点確認処理
        /// </summary>
        private void ChkPntRecord()
        {
            // The icon updates run only if the selected entry shows as measured. The order is:
            // mark matching points, tick the survey entry for Width and Slope, tick the item and
            // target when all of PntList is measured, and for thickness update items that share
            // the point.
            if (ChkPntMeasured())
            {
                CheckMeasuredFormCtrl();

                if (m_ItemType == FormCtrlItemType.Width ||
                    m_ItemType == FormCtrlItemType.SlopeLength)
                {
                    // 該当項目のチェックを入れる.
                    FormCtrlTool.SetSelectedIndexIcon(ref comboBox_SvyPoint);
                }

                if (ChkAllPntMeasured())
                {
                    FormCtrlTool.SetSelectedIndexIcon(ref comboBox_CtlItems, m_Data.ItemsPntIndex);
                    ChkTargetMeasured();
                }

                if (m_ItemType == FormCtrlItemType.Thickness)
                {
                    CheckThickness(m_Data, m_Data.ItemsPntList, 
                                   m_Data.ItemsPntIndex, comboBox_SvyPoint.IconSelectIndex, ref comboBox_CtlItems);
                }

            }

            // This tick is applied outside the measured check whenever the survey combo is in use,
            // including in two-point mode.
            if (IsVisibleSvComboBox(m_ItemType) || m_ItemType == FormCtrlItemType.TwoPoint)
            {
                //該当項目のチェックを入れる.
                FormCtrlTool.SetSelectedIndexIcon(ref comboBox_SvyPoint);
            }

            m_Data.DrawFlag = false;

            // When the current item is not fully measured (its image is not 2), SetSvyPoint moves
            // the survey selection on to the next point that GetNoMeasuredPnt gives.
            if ((m_Data.ItemsPntIndex != -1) &&
                ( comboBox_CtlItems.IconViewItem[m_Data.ItemsPntIndex].ImageIndex != 2))
            {
                SetSvyPoint();
            }
        }

        private bool ChkPntMeasured()
        {
            // Free-point mode, with ItemsPntIndex at -1, always counts as not measured here. Width
            // and SlopeLength check the selected survey entry, and the other types check the
            // selected item entry.
            if (m_Data.ItemsPntIndex != -1)
            {
                if (m_ItemType == FormCtrlItemType.Width ||
                    m_ItemType == FormCtrlItemType.SlopeLength)
                {
                    return FormCtrlTool.CheckSelectedIndexIcon(comboBox_SvyPoint);
                }
                else
                {
                    return FormCtrlTool.CheckSelectedIndexIcon(comboBox_CtlItems);
                }
            }
            return false;
        }

        private void CheckMeasuredFormCtrl()
        {
            // The first section point whose code matches the current PntList point is marked
            // measured if RecordControl confirms it. Its index is kept so points at the same
            // coordinates can be updated as well.
            Int32 fisrtIndex = -1;
            for (Int32 i = 0; i < m_Data.XSection.ComposedPoints.Count; i++)
            {
                //---- 現在の基準・観測点の座標IDを調べる.
                if (m_Data.XSection.ComposedPoints[i].Code == FormCtrlMapSelectData.PntList[m_PntIndex].Code)
                {
                    ComposedPoint composedPoint = m_Data.XSection.ComposedPoints[i];
                    if (m_Data.RecordControl.CheckMeasurePointControlByComposedPoint(composedPoint))
                    {
                        composedPoint.MeasuredFormCtrl = true;
                        FormCtrlMapSelectData.PntList[m_PntIndex].MeasuredFormCtrl = true;
                    }
                    fisrtIndex = i;
                    break;
                }
            }

            //---- 計測終了フラグを切り替える.
            if (fisrtIndex >= 0)
            {
                for (Int32 i = 0; i < m_Data.XSection.ComposedPoints.Count; i++)
                {
                    if (i != fisrtIndex)
                    {
                        // Other section points at an equal Coordinate get the same confirmed flag.
                        // Every item except the current one is then updated through SetMsrEndFlag.
                        // Example: two points sharing one location in two items both change after
                        // one measurement.
                        if (m_Data.XSection.ComposedPoints[fisrtIndex].Coordinate.Equals(
                             m_Data.XSection.ComposedPoints[i].Coordinate))
                        {
                            ComposedPoint composedPoint = m_Data.XSection.ComposedPoints[i];
                            if (m_Data.RecordControl.CheckMeasurePointControlByComposedPoint(composedPoint))
                            {
                                composedPoint.MeasuredFormCtrl = true;
                            }
                            for (Int32 j = 0; j < m_Data.ItemsPntList.Count; ++j)
                            {
                                if (j != m_Data.ItemsPntIndex)
                                {
                                    SetMsrEndFlag(composedPoint, j);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void SetMsrEndFlag(ComposedPoint composedPoint, Int32 index)
        {
            // Finds the point in item index by Code and copies the measured flag onto it. If the
            // item does not contain that code, its icon is left unchanged.
            RecordModuleData.TargetData targetData = m_Data.ItemsPntList[index];
            bool chk = false;
            Int32 i;
            for (i = 0; i < targetData.pntList.Count; i++) //定点数
            {
                if (targetData.pntList[i].Code == composedPoint.Code)
                {
                    targetData.pntList[i].MeasuredFormCtrl = composedPoint.MeasuredFormCtrl;
                    chk = true;
                    break;
                }
            }
            if (!chk)
            {
                return;
            }

            // numberMeasure counts measured points, and numberNoMeasure counts unmeasured points
            // whose icon index is 1. Example: 3 points with 1 measured and 2 at icon 1 gives 1 and
            // 2, neither equals 3, so the image becomes 0.
            Int32 numberMeasure = 0;
            Int32 numberNoMeasure = 0;

            foreach (ComposedPoint point in targetData.pntList)
            {
                if (m_Data.ChkPntMeasured(point))
                {
                    //---- 0.金= 未測計測.
                    ++numberMeasure;
                }
                else if (m_Data.GetNomsrIconIndex(point) == 1)
                {
                    //---- 1.青= 管理対象未計測(青).
                    ++numberNoMeasure;
                }
            }

            // Inspect sections use only two states: 2 when every point is measured and 1
            // otherwise. They never reach the 0 case below.
            if (m_Data.TypeXSection == RecordModuleData.FormCtrlXSectionType.Inspect)
            {
                //---- 対比図の場合は、青が出ない.
                comboBox_CtlItems.IconViewItem[index].ImageIndex = ((numberMeasure == targetData.pntList.Count) ? 2 : 1);
                return;
            }

            if (numberMeasure == targetData.pntList.Count)
            {
                //---- 全点計測済み
                comboBox_CtlItems.IconViewItem[index].ImageIndex = 2;
            }
            else if (numberNoMeasure == targetData.pntList.Count)
            {
                //---- 全点要計測
                comboBox_CtlItems.IconViewItem[index].ImageIndex = 1;
            }
            else
            {
                //---- それ以外.
                comboBox_CtlItems.IconViewItem[index].ImageIndex = 0;
            }
        }

        private bool ChkAllPntMeasured()
        {
            //---- 出来形計算対象アイテムの全測定チェック.
            Int32 number = 0;
            // All of PntList must be measured. An empty list returns true, because 0 equals the
            // count of 0.
            for (Int32 i = 0; i < FormCtrlMapSelectData.PntList.Count; i++)
            {
                if (m_Data.ChkPntMeasured(FormCtrlMapSelectData.PntList[i]))
                {
                    number = number + 1;
                }
            }

            if (number == FormCtrlMapSelectData.PntList.Count)
            {
                return true;
            }
            return false;
        }

        private void ChkTargetMeasured()
        {
            // 管理対象は未計測計測
            for (Int32 i = 0; i < m_ItemTypeList.Count; i++)
            {
                // Uses the index in m_ItemTypeList as the index of the combo entry, so both must
                // still be in the order SetComboTarget built. Entries already at image 2 are
                // skipped.
                if (comboBox_CtlTarget.IconViewItem[i].ImageIndex != 2)
                {
                    FormCtrlItemType itemType = m_ItemTypeList[i];

                    bool chk = false;
                    // The all-points and two-point entries are complete when FindAllCtrlPnt
                    // reports NomsrBlue. The other types recount their targets, and entries at
                    // image 3 are skipped.
                    if (itemType == (FormCtrlItemType)(-1) || itemType == FormCtrlItemType.TwoPoint)
                    {
                        IconType icon = IconType.NomsrBlue;
                        FindAllCtrlPnt(ref icon);
                        if (icon == IconType.NomsrBlue)
                        {
                            chk = true;
                        }
                    }
                    else
                    {
                        if (comboBox_CtlTarget.IconViewItem[i].ImageIndex == 3) continue;
                        Int32 cnt = 0;
                        Int32 msrd = 0;
                        GetTargetItems(itemType, ref cnt, ref msrd);
                        if (msrd == cnt)
                        {
                            chk = true;
                        }
                    }

                    if (chk)
                    {
                        comboBox_CtlTarget.IconViewItem[i].ImageIndex = 2;

                        // If the entry that was just completed is the selected target,
                        // DispSelectItem redraws the combo so its new icon is shown.
                        if (itemType == m_ItemType)
                        {
                            comboBox_CtlTarget.DispSelectItem(false);
                        }

                        //管理図形（管理点を結んだ3点以上のポリライン（描画）に対応）
                        if (itemType == (FormCtrlItemType)(-1) || itemType == FormCtrlItemType.TwoPoint)
                        {
                            pictureBox_XSection.Icon = AppResources.LoadIcon(IconType.NomsrBlue);
                        }
                    }
                }
            }
        }

        private static void CheckThickness(FormCtrlData data, List<RecordModuleData.TargetData> itemsPntList, 
                                Int32 itemsPntIndex, Int32 cmpIndex, ref ComboBoxString comboBox_CtlItems)
        {
            // Takes the point at position cmpIndex in the current item, and then looks for other
            // items whose point at the same position matches it with ==.
            ComposedPoint composedPointTemp 
                    = GetComposedPointFromItemsPntList(itemsPntList, itemsPntIndex, cmpIndex);
            if (composedPointTemp == null)
            {
                return;
            }

            for (Int32 j = 0; j < itemsPntList.Count; ++j)
            {
                if (j != itemsPntIndex)
                {
                    ComposedPoint composedPointOriginal 
                            = GetComposedPointFromItemsPntList(itemsPntList, j, cmpIndex);
                    if (composedPointOriginal == composedPointTemp)
                    {
                        List<ComposedPoint> pntList
                                = GetComposedList(itemsPntList, j);

                        // A matching item gets its tick only when all its points are measured,
                        // using the static check with the same rule as the instance method.
                        if (ChkAllPntMeasured(data, pntList))
                        {
                            FormCtrlTool.SetSelectedIndexIcon(ref comboBox_CtlItems, j);
                        }
                    }
                }
            }
        }

        private static bool ChkAllPntMeasured(FormCtrlData data, List<ComposedPoint> pntList)
        {
            Int32 number = 0;
            for (Int32 i = 0; i < pntList.Count; i++)
            {
                if (data.ChkPntMeasured(pntList[i]))
                {
                    number = number + 1;
                }
            }
            return number == pntList.Count;
        }

        private static ComposedPoint GetComposedPointFromItemsPntList(List<RecordModuleData.TargetData> itemsPntList, 
                                               Int32 itemsPntIndex, Int32 cmpIndex)
        {
            // Returns null when the item index or the point index is out of range, or when the
            // item has no list, so CheckThickness can stop or skip quietly.
            List<ComposedPoint> composedList
                    = GetComposedList(itemsPntList, itemsPntIndex);
            if (composedList != null)
            {
                ComposedPoint composedPoint
                        = GetComposedPointFromIndex(composedList, cmpIndex);
                return composedPoint;
            }

            return null;
        }

        private static List<ComposedPoint> GetComposedList(List<RecordModuleData.TargetData> itemsPntList, Int32 itemsPntIndex)
        {
            if (itemsPntList != null)
            {
                // The range is checked before indexing, so an ItemsPntIndex of -1 from free-point
                // mode returns null instead of throwing.
                if ((0 <= itemsPntIndex) && (itemsPntIndex < itemsPntList.Count))
                {
                    RecordModuleData.TargetData itemsPnt = itemsPntList[itemsPntIndex];
                    if (itemsPnt.pntList != null)
                    {
                        return itemsPnt.pntList;
                    }
                }
            }
            return null;
        }

        private static ComposedPoint GetComposedPointFromIndex(List<ComposedPoint> list, Int32 index)
        {
            if (list != null)
            {
                if ((0 <= index) && (index < list.Count))
                {
                    return list[index];
                }
            }
            return null;
        }

        /// <summary>
        /// Adds to the caller's counters instead of resetting them, so callers start both at 0.
        /// Example: of three Width targets, one with no points, one fully measured and one partly
        /// measured, the result is 2 items and 1 measured.
        /// </summary>
        private void GetTargetItems(FormCtrlItemType itemType, ref Int32 itemCount, ref Int32 msrdCount)
        {
            foreach (FormCtrlTarget target in m_TargetList)
            {
                if ((target.ControlItem == itemType) && ChkMsrFinish(target, ref msrdCount))
                {
                    itemCount = itemCount + 1;
                }
            }
        }

        private bool ChkMsrFinish(FormCtrlTarget target, ref Int32 msrdCount)
        {
            // Returns true when the target has at least one point, which makes it count as an
            // item. msrdCount is increased only when every one of those points is measured, and a
            // target with no points changes neither counter.
            List<ComposedPoint> pntList = m_Data.GetItemsPnt(target);
            if (pntList.Count > 0)
            {
                Int32 number = 0;
                //---- 管理点が計測済みなら終了した計測点数をプラス.
                foreach (ComposedPoint point in pntList)
                {
                    if (m_Data.ChkPntMeasured(point))
                    {
                        number++;
                    }
                }
                if (number == pntList.Count)
                {
                    msrdCount = msrdCount + 1;
                }
                return true;
            }
            return false;
        }

        #endregion ////////////////////////////////////////////////////////
    }
}
