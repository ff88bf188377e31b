/*
 * Drives the result screen of a user check during construction control, over shared state held in
 * one FormCtrlData instance. A five-entry target combo box picks the survey type and height
 * method. A second combo box, filled from the cross-section's composed points, picks the point to
 * report, and the CAD view draws the lines and icons. OnPageLoad applies the current target, and
 * OnActivated reacts to the phase left by the measure or record page. For Width, Slope and Depth,
 * a reference point is recorded first and then a survey point, and SetMeasureData swaps stored
 * measurement sets between the two stages. Two block flags each swallow one SelectedIndexChanged
 * event raised by the form's own programmatic selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 施工管理：施工状況確認結果画面クラス
    /// </summary>
    internal sealed partial class FormCtrlUserResultForm : BaseFormNextPrev
	{
        /// <summary>
        /// データクラスのインスタンス
        /// </summary>
        FormCtrlData m_Data;

        /// <summary>
        /// CAD描画クラスのインスタンス
        /// </summary>
        CadDraw m_CadDraw;

        /// <summary>
        /// 基準点測定値格納クラス
        /// </summary>
        FormControlMeasurePoint m_RefMsrPnt;

        /// <summary>
        /// 基準点測定クラス格納クラス
        /// </summary>
        TSRawData m_RefTSRawData;

        /// <summary>
        /// 出来形設計位置算出用測定値格納クラス
        /// </summary>
        FormControlMeasurePoint m_SvyMsrPnt;

        /// <summary>
        /// 出来形設計位置算出用測定クラス格納クラス
        /// </summary>
        TSRawData m_SvyTSRaw;

        /// <summary>
        /// 複合点_芯÷天端高計算用
        /// </summary>
        ComposedPoint m_HeightCmpPnt;

        /// <summary>
        /// 基準点測定済みフラグ
        /// </summary>
        bool m_RefRecord;

        /// <summary>
        /// 計測対象コンボボックス再セット防止フラグ
        /// </summary>
        bool m_MsrTargetBloack;

        /// <summary>
        /// 出来形設計位置コンボボックス再セット防止フラグ
        /// </summary>
        bool m_ConfPntBloack;

        /// <summary>
        /// 計測位相バックアップ
        /// </summary>
        FormCtrlUserPhase m_FormCtrlUserPhaseBak;

        /// <summary>
        /// 基準点を格納する用
        /// </summary>
        List<ComposedPoint> m_RefComposedPnt = new List<ComposedPoint>();

        /// <summary>
        /// 基準点測定時の計算格納クラス
        /// </summary>
        RefMeasureCalcData m_RefMsrCalc = new RefMeasureCalcData();

        /// <summary>
        /// 基準点要素参照用
        /// </summary>
        int m_RefIndex = -1;

        /// <summary>
        /// 出来形設計位置要素参照用
        /// </summary>
        int m_SvyIndex = -1;

        /// <summary>
        /// 計測打ち切りタイマー
        /// </summary>
        System.Windows.Forms.Timer m_StoppedTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// リストビューのY軸座標
        /// </summary>
        int m_ListView_LocationY;

        /// <summary>
        /// リストビューの高さ
        /// </summary>
        int m_ListView_Height;

        /// <summary>
        /// 記録ボタン
        /// </summary>
        BaseButton button_Record;

        /// <summary>
        /// 再測定ボタン
        /// </summary>
        BaseButton button_Remsr;

        /// <summary>
        /// 施工管理：施工状況確認結果画面クラス
        /// </summary>
        public FormCtrlUserResultForm( FormCtrlData data )
        {
            // InitializeComponent runs first because every later step uses controls it creates.
            // SetButtonInstance then aliases the base form's first and fourth buttons, which the
            // designer wires to record and re-measure.
            try
            {
                InitializeComponent();
                SetButtonInstance();

                m_Data = data;
                // Fills the five target entries. Their order is the index contract shared by
                // CheckTargetChange, SetTypeSurveyAndHeight and GetComboBoxSelectedIndex: 0
                // Height/UserPnt, 1 Height/ConfPnt, 2 Width, 3 Slope, 4 Depth.
                SetControl( ref comboBox_MsrTarget);
                // Saves the list view's designer position and height before any resize, so
                // SetListViewSize can later restore them or grow from them.
                SetListview(ref ListView_Detail, ref m_ListView_LocationY, ref m_ListView_Height);

                // Starts with no prism icon, selection icon or selection line recorded.
                // DeleteDrawData deletes the selection entries only when they are non-null.
                m_Data.IconEntity_Prism = null;
                m_Data.IconEntity_Select = null;
                m_Data.LineEntity_Select = null;

                // The single CadDraw bound to the cross-section control; every draw and erase call
                // made through m_Data is passed this instance.
                m_CadDraw = new CadDraw( xSectionCadControl );
                SetMapPropertyMenu();

                m_Data.strType = m_Data.DataCenter.JobInfo.StructureType;

                // A 500 ms one-shot. It is enabled in OnActivated after a reference point is
                // recorded, and its handler disables it before moving on, so each enable produces
                // one tick.
                m_StoppedTimer.Interval = 500;
                m_StoppedTimer.Tick += new EventHandler( SetMeasureStoppedUser );
            }
            catch (Exception ex)
            {
                // A failure here is only reported, so the form can still be shown with partially
                // set fields.
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 施工状況確認のコンボボックスの設定
        /// </summary>
        /// <param name="comboBox">施工状況確認のコンボボックスのインスタンス</param>
        /// <returns>false：コンボボックスが空白</returns>
        private static bool SetControl(ref ComboBoxString comboBox)
        {
            // Returns false only for a null combo box. Items are cleared first, so a repeated call
            // does not duplicate entries.
            if (comboBox != null)
            {
                comboBox.Items.Clear();
                comboBox.Items.Add(Properties.Resources.List_UserpntHeight);
                comboBox.Items.Add(Properties.Resources.List_ConfpntHeight);
                comboBox.Items.Add(Properties.Resources.List_Width);
                comboBox.Items.Add(Properties.Resources.List_Slope);
                comboBox.Items.Add(Properties.Resources.List_Depth);

                return true;
            }
            return false;
        }

        /// <summary>
        /// コンボボックス_芯への距離用のリストビューをセット
        /// </summary>
        /// <param name="listView">リストビューのインスタンス</param>
        /// <param name="locationY">beforeY</param>
        /// <param name="height">beforeH</param>
        /// <returns>false：コンボボックスが空白</returns>
        private static bool SetListview(ref BaseListView listView, ref int locationY, ref int height)
        {
            if (listView != null)
            {
                // The values saved here are the baseline that SetListViewSize restores when the
                // list is not stretched up to the point combo box.
                locationY = listView.Location.Y;
                height = listView.Height;

                // コラム追加
                int width1 = 82;
                // Three header-less columns (the designer sets HeaderStyle None): 82 and 91 pixels
                // wide, and the last one sized to ColumnsWidthMax.
                int width2 = 91;
                listView.AddColumns(string.Empty, width1, true);
                listView.AddColumns(string.Empty, width2, true);
                listView.AddColumns(string.Empty, listView.ColumnsWidthMax, true);

                return true;
            }
            return false;
        }

        /// <summary>
        /// 地図ウィンドウのコンテキストメニューを設宣
        /// </summary>
        private void SetMapPropertyMenu()
        {
            // The menu item starts checked. Each click in menuItem_XSection_Click flips the check
            // and sets the cross-section label's visibility to match.
            MenuItem menuXSection = new MenuItem();
            menuXSection.Checked = true;
            menuXSection.Text = Properties.Resources.LabelShowXSection;
            menuXSection.Click += new EventHandler(menuItem_XSection_Click);
            xSectionCadControl.UserMenuItems.Add(menuXSection);
        }

        /// <summary>
        /// OKボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The measure page instance is fetched up front because every phase branch below
                // sets its XSectionCalc flag before the move.
                FormCtrlUserMeasureForm frmNextForm = (FormCtrlUserMeasureForm)m_Data.GetPageInstance(FormCtrlPage.UserMeasure);
                switch (m_Data.FormCtrlUserPhase)
                {
                    // After initial setup, the next measurement is the cross-section itself, so
                    // the measure page is told to calculate the section.
                    case FormCtrlUserPhase.Setup_Initial:
                        m_Data.FormCtrlUserPhase = FormCtrlUserPhase.XSection_Measure;
                        frmNextForm.XSectionCalc = true;

                        break;

                    // From cross-section measurement or a recorded survey point, Height
                    // re-measures the section. The other types erase the reference-to-point line
                    // and go on to measure the survey point without recalculating the section.
                    // Svypoint_Measure and Refpoint_Record keep their phase but still navigate.
                    case FormCtrlUserPhase.XSection_Measure:
                    case FormCtrlUserPhase.Svypoint_Record:
                        if (m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Height)
                        {   // 基準点/出来形設計位置の計測方法がともにフリーモードの測量の場合
                            m_Data.FormCtrlUserPhase = FormCtrlUserPhase.XSection_Measure;
                            frmNextForm.XSectionCalc = true;
                        }
                        else
                        {
                            m_Data.EraseSelectLine(m_CadDraw);
                            m_Data.FormCtrlUserPhase = FormCtrlUserPhase.Svypoint_Measure;
                            // 断面算出フラグ =false
                            frmNextForm.XSectionCalc = false;
                        }
                        break;
                }

                // The thickness option is reset on every move to the measure page.
                m_Data.ViewData.IsIncludeThickness = false;
                // Recomputed after the phase switch because GetLabeText depends on the phase. For
                // example, Width moving from XSection_Measure to Svypoint_Measure changes the
                // label from Label_Ref to Label_Svy.
                label_ConfPnt.Text = GetLabeText();
                this.MoveToThePage(frmNextForm);// →施工状況測定画面
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// キャンセルボタンクリック
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">イベント</param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel steps back one stage. From a cross-section it clears the measured flag
                // and closes. From the survey-point phases it undoes the survey measurement first.
                switch (m_Data.FormCtrlUserPhase)
                {
                    case FormCtrlUserPhase.XSection_Measure:
                        if (m_Data.UserXsectionMeasured)
                        {   // 断面測定済み
                            m_Data.UserXsectionMeasured = false;
                        }
                        break;

                    case FormCtrlUserPhase.Svypoint_Measure:
                    case FormCtrlUserPhase.Refpoint_Record:
                    case FormCtrlUserPhase.Svypoint_Record:
                        // Restores the reference measurement point and drawing, but only if a
                        // survey point had been measured.
                        InitSvyMeasureData();

                        if (m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Height)
                        {   // 基準点/出来形設計位置の計測方法がともにフリーモードの測量の場合
                            m_Data.UserXsectionMeasured = false;
                        }
                        else
                        {
                            // For two-step types the form stays open and rolls back to the
                            // reference-selection state in XSection_Measure, so the close below is
                            // skipped.
                            ReturnRefMeasureData();
                            return;
                        }
                        break;
                }

                // Reached for Height, XSection_Measure and any other phase such as Setup_Initial,
                // and returns to the user selection page.
                this.Close(m_Data.GetPageInstance(FormCtrlPage.UserSelect));
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 再測定ボタンクリック
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">イベント</param>
        private void Event_button_Remsr_Click(object sender, EventArgs e)
        {
            try
            {
                // Re-measuring is offered only after a cross-section exists. Answering No to the
                // confirmation leaves everything unchanged.
                if (m_Data.UserXsectionMeasured)
                {
                    if (MesBox.Show(Properties.Resources.QueMes_ReMeasureFirst, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }

                    FormCtrlUserMeasureForm nextForm = (FormCtrlUserMeasureForm)m_Data.GetPageInstance(FormCtrlPage.UserMeasure);
                    // The selection line is erased and the phase reset, so the measure page starts
                    // a fresh cross-section calculation.
                    m_Data.EraseSelectLine(m_CadDraw);
                    m_Data.FormCtrlUserPhase = FormCtrlUserPhase.XSection_Measure;
                    nextForm.XSectionCalc = true;

                    this.MoveToThePage(nextForm);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        /// <summary>
        /// 記録ボタンクリック
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">イベント</param>
        private void Event_ButtonRecord_Click(object sender, EventArgs e)
        {
            try
            {
                // Backup used by OnActivated to restore the phase when the user returns from the
                // record page without recording.
                m_FormCtrlUserPhaseBak = m_Data.FormCtrlUserPhase;

                if (m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Width ||
                    m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Slope ||
                    m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Depth)
                {   // 高低差または勾配またはオフセットの場合
                    // m_RefRecord is false until OnActivated sees the reference point recorded, so
                    // the first press records the reference and a later press records the survey
                    // point.
                    if (m_RefRecord == false)
                    {   // 基準点の記録の場合
                        // Loads the reference point and its saved view data, then
                        // SetMeasureData(true) stashes the current survey measurement and puts the
                        // reference copies into m_Data. This relies on CopyMsrData having filled
                        // m_RefMsrPnt and m_RefTSRawData when the reference point was chosen.
                        m_Data.ComposedPoint = m_Data.ComposedPointRef;
                        m_Data.ViewData.SetViewData( m_RefMsrCalc );
                        m_Data.FormCtrlUserPhase = FormCtrlUserPhase.Refpoint_Record;
                        m_Data.TypeRecord = RecordModuleData.FormCtrlRecord.RefPoint;

                        SetMeasureData( true );
                    }
                    else
                    {   // 出来形設計位置の記録の場合
                        m_Data.FormCtrlUserPhase = FormCtrlUserPhase.Svypoint_Record;
                        m_Data.TypeRecord = RecordModuleData.FormCtrlRecord.SvyPoint;
                    }
                }
                else
                {
                    // コンボボックス_芯までの距離の先頭だった場合のみ呼ぶ
                    if (m_Data.TypeHeight == RecordModuleData.FormCtrlHeight.UserPnt && 
                        m_Data.ComposedPoint.Code != string.Empty)
                    {
                        // For the user-point height with a selected code, the point built by
                        // SetRefPoint from the measured N/E and planned height replaces the
                        // current composed point, and road positions are recalculated from it.
                        m_Data.ComposedPoint = new ComposedPointEx( m_HeightCmpPnt );
                        m_Data.ViewData.CalcFormCtrlAndRoadPos( m_Data );
                    }
                    
                    m_Data.FormCtrlUserPhase = FormCtrlUserPhase.Svypoint_Record;
                }

                // Cleared before the move so OnActivated can tell, on return, whether the record
                // page actually recorded.
                m_Data.Recorded = false;
                this.MoveToThePage( m_Data.GetPageInstance( FormCtrlPage.Record ) );
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 計測対象コンボボックスの選択が変化したとき
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">イベント</param>
        private void Event_ComboBoxMsrTarget_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Set by CheckTargetChange just before it reverts the selection. The revert raises
                // this event again, and the flag swallows that single event and clears itself.
                if (m_MsrTargetBloack == true)
                {
                    m_MsrTargetBloack = false;
                    return;
                }

                // An inconsistent choice has already been reverted and warned about, so no state
                // is touched.
                if (this.CheckTargetChange() == false)
                {
                    return;
                }
            
                // Order matters: InitializeControl and SetListViewSize both read the TypeSurvey
                // and TypeHeight written here.
                this.SetTypeSurveyAndHeight();
                this.InitializeControl();
                this.SetListViewSize();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 計測対象コンボボックスと各座標種の測量手法、天端高の計測方法の値に不整合がないかをチェック
        /// 不整合がある場合、警告メッセージを出力
        /// </summary>
        /// <returns>不整合がない場合：true、不整合がある場合：false</returns>
        private bool CheckTargetChange()
        {
            int selectedIndex = -1;
            // For example, with TypeSurvey Slope and index 0 chosen, this returns false with
            // selectedIndex 3, so the warning shows and the combo box is put back on Slope.
            bool returnValue = CheckTargetChange(
                comboBox_MsrTarget.SelectedIndex, 
                m_Data.TypeSurvey, 
                m_Data.TypeHeight, 
                out selectedIndex);

            if (returnValue == false)
            {
                MesBox.Show(Properties.Resources.WarMes_TargetChange, MessageBoxIcon.Warning);
                m_MsrTargetBloack = true;
                comboBox_MsrTarget.SelectedIndex = selectedIndex;
            }

            return returnValue;
        }

        /// <summary>
        /// 計測対象コンボボックスと各座標種の測量手法、天端高の計測方法の値に不整合がないかをチェック
        /// </summary>
        /// <param name="index">計測対象コンボボックスのインデックス</param>
        /// <param name="typeSurvey">出来形設計位置の測量手法</param>
        /// <param name="typeHeight">天端高の計測手法</param>
        /// <param name="selectedIndex">整合性が取れていない時、計測対象コンボボックスに元々格納されていたインデックス(整合性がとれている場合、-1)</param>
        /// <returns>不整合がない場合：true、不整合がある場合：false</returns>
        private static bool CheckTargetChange(
            int index, 
            RecordModuleData.FormCtrlType typeSurvey, 
            RecordModuleData.FormCtrlHeight typeHeight, 
            out int selectedIndex)
        {
            // -1 is kept when the choice is consistent.
            selectedIndex = -1;

            // Indices 0 and 1 are the two Height targets. Moving between them, or among 2 to 4, is
            // allowed, but crossing between the two groups is refused.
            if (index == 0 || index == 1)
            {
                // 選択した計測対象が天端高の計測対象かどうか
                if (typeSurvey != RecordModuleData.FormCtrlType.Height)
                {
                    // Width maps back to 2 and Slope to 3. Depth, or any other non-Height value,
                    // maps to 4.
                    selectedIndex = typeSurvey == RecordModuleData.FormCtrlType.Width ? 2 :
                                    typeSurvey == RecordModuleData.FormCtrlType.Slope ? 3 : 4;
                    return false;
                }
            }
            else
            {
                if (typeSurvey == RecordModuleData.FormCtrlType.Height)
                {
                    // UserPnt maps back to 0; any other height method maps to 1.
                    selectedIndex = typeHeight == RecordModuleData.FormCtrlHeight.UserPnt ? 0 : 1;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 計測対象コンボボックスのインデックスを基に、各座標種の測量手法、天端高の計測手法を決定
        /// </summary>
        private void SetTypeSurveyAndHeight()
        {
            // Defaults used when the static overload leaves a value untouched. Indices 2 to 4 keep
            // ConfPnt as height. An out-of-range index such as -1 returns false, which is ignored
            // here, and writes Height/ConfPnt.
            RecordModuleData.FormCtrlType typeSurvey = RecordModuleData.FormCtrlType.Height;
            RecordModuleData.FormCtrlHeight typeHeight = RecordModuleData.FormCtrlHeight.ConfPnt;
            
            SetTypeSurveyAndHeight(comboBox_MsrTarget.SelectedIndex, ref typeSurvey, ref typeHeight);

            m_Data.TypeSurvey = typeSurvey;
            m_Data.TypeHeight = typeHeight;
        }

        /// <summary>
        /// 計測対象コンボボックスのインデックスを基に、各座標種の測量手法、天端高の計測手法を決定
        /// </summary>
        /// <param name="index">計測対象コンボボックスのインデックス</param>
        /// <param name="typeSurvey">出来形設計位置の測量手法</param>
        /// <param name="typeHeight">天端高の計測手法</param>
        /// <returns>false：不正な値</returns>
        private static bool SetTypeSurveyAndHeight(int index, ref RecordModuleData.FormCtrlType typeSurvey, ref RecordModuleData.FormCtrlHeight typeHeight)
        {
            // Indices 2 to 4 set only the survey type; the height method keeps whatever the caller
            // passed in.
            switch (index)
            {
                case 0:
                    typeSurvey = RecordModuleData.FormCtrlType.Height;
                    typeHeight = RecordModuleData.FormCtrlHeight.UserPnt;
                    break;

                case 1:
                    typeSurvey = RecordModuleData.FormCtrlType.Height;
                    typeHeight = RecordModuleData.FormCtrlHeight.ConfPnt;
                    break;

                case 2:
                    typeSurvey = RecordModuleData.FormCtrlType.Width;
                    break;

                case 3:
                    typeSurvey = RecordModuleData.FormCtrlType.Slope;
                    break;

                case 4:
                    typeSurvey = RecordModuleData.FormCtrlType.Depth;
                    break;

                default :
                    return false;

            }

            return true;
        }

        /// <summary>
        /// 計測状態を初期の状態にする
        /// </summary>
        private void InitializeControl()
        {
            // 測量手法がフリーモードの場合
            if( m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Height )
            {
                // Only Height types redraw here. When SetRefPoint fails, drawings and controls
                // stay as they were.
                if( SetRefPoint() )
                {
                    DeleteDrawData();
                    SetControlVisible();

                    if( m_Data.TypeHeight == RecordModuleData.FormCtrlHeight.UserPnt )
                    {
                        DrawVerticalLine();
                    }
                    else
                    {
                        int index = m_Data.FindCLLengthPoint();
                        // An index at or beyond the item count leaves the point selection as it
                        // is.
                        if (index < comboBox_ConfPnt.Items.Count)
                        {
                            comboBox_ConfPnt.SelectedIndex = index;
                        }
                    }

                    // 計測点（縦線）を表示する
                    m_Data.DrawMeasurePoint( m_CadDraw );
                }
            }
            else if( m_Data.FormCtrlUserPhase == FormCtrlUserPhase.Svypoint_Measure &&
                     m_Data.UserSvyPointMeasured == true )
            {   // 出来形設計位置を測量し終えたが、施工状況確認結果画面でまた測量手法を変える場合
                // A survey point was already measured and the user switched target on this page,
                // so the point is recomputed against the saved reference snapshot.
                if( SetSvyPoint() )
                {
                    SetControlVisible();
                }
            }
        }

        /// <summary>
        /// 既に描いている図形を一度削除する
        /// </summary>
        private void DeleteDrawData()
        {
            // The selection line and icon are deleted only when recorded. The prism icon is passed
            // to DeleteIcon even when null, then cleared.
            if( m_Data.LineEntity_Select != null )
            {
                m_CadDraw.DeleteLine( m_Data.LineEntity_Select );
                m_Data.LineEntity_Select = null;
            }

            if( m_Data.IconEntity_Select != null )
            {
                m_CadDraw.DeleteIcon( m_Data.IconEntity_Select );
                m_Data.IconEntity_Select = null;
            }

            m_CadDraw.DeleteIcon( m_Data.IconEntity_Prism );
            m_Data.IconEntity_Prism = null;
        }

        /// <summary>
        /// リストビューをセットする
        /// </summary>
        private void SetListViewSize()
        {
            // Stretching applies only to Height/UserPnt, the one target that selects no
            // cross-section point.
            bool mode = m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Height && m_Data.TypeHeight == RecordModuleData.FormCtrlHeight.UserPnt;
            SetListViewSize(m_ListView_LocationY, m_ListView_Height, comboBox_ConfPnt, mode, ref ListView_Detail);
        }

        /// <summary>
        /// リストビューのサイズをセットする
        /// </summary>
        /// <param name="inputY">リストビューのY軸座標</param>
        /// <param name="inputH">リストビューの高さ</param>
        /// <param name="control">基準にするコントロール</param>
        /// <param name="mode">true：節の設計位置までの距離、false：節の設計位置までの距離以外</param>
        /// <param name="listView">リストビュークラスのインスタンス</param>
        /// <returns>true：正常終了、 false：異常終了</returns>
        static private bool SetListViewSize(int inputY, int inputH, System.Windows.Forms.Control control, bool mode, ref BaseListView listView)
        {
            // Returns false and changes nothing when either control is null.
            if ((listView != null) && (control != null))
            {
                int y = inputY;
                int h = inputH;

                if (mode)
                {
                    // The list moves up to the reference control's top and grows by the same
                    // amount, keeping its bottom edge. For example, a saved Y of 120 and height of
                    // 200 with the combo box at Y 60 gives Y 60 and height 260, so the bottom
                    // stays at 320.
                    Point p = control.Location;
                    y = p.Y;
                    h = inputH + (inputY - control.Location.Y);
                }

                // Without mode, the saved designer Y and height are restored.
                listView.Location = new Point(listView.Location.X, y);
                listView.Height = h;

                return true;
            }
            return false;
        }

        /// <summary>
        /// コンボボックス_芯までの距離が選択が変化したとき
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">イベント</param>
        private void Event_ComboBoxConfPnt_SelectedIndexChanged( object sender, EventArgs e )
        {
            try
            {
                // -1 (cleared selection) is ignored. So is the one change that
                // ReturnRefMeasureData marks with m_ConfPntBloack.
                if( comboBox_ConfPnt.SelectedIndex != -1 && m_ConfPntBloack == false )
                {
                    // Combo items and XSection.ComposedPoints share indices because SetRefPoint
                    // adds item codes in list order.
                    ComposedPointEx cp = new ComposedPointEx( m_Data.XSection.ComposedPoints[comboBox_ConfPnt.SelectedIndex] );
                
                    if( m_Data.FormCtrlUserPhase == FormCtrlUserPhase.XSection_Measure &&
                        m_Data.TypeSurvey != RecordModuleData.FormCtrlType.Height )
                    {
                        // During cross-section measurement with a two-step type, the pick is the
                        // reference point. Its index is kept for OnActivated, and the current
                        // survey coordinate becomes the reference worker coordinate.
                        m_RefIndex = comboBox_ConfPnt.SelectedIndex;
                        m_Data.ComposedPointRef = cp;
                        m_Data.CoordWorkerRef = m_Data.FormControlMeasurePoint.SurveyCoordinate;
                    }
                    else
                    {
                        // Otherwise the pick is the survey point. The measured coordinate takes
                        // its code as name, and positions are recalculated before drawing.
                        m_SvyIndex = comboBox_ConfPnt.SelectedIndex;
                        m_Data.ComposedPoint = cp;
                        m_Data.FormControlMeasurePoint.SurveyCoordinate.PointName = m_Data.ComposedPoint.Code;
                        m_Data.ViewData.CalcFormCtrlAndRoadPos( m_Data );

                        // 図形はここで表示
                        if( m_Data.FormCtrlUserPhase == FormCtrlUserPhase.Svypoint_Measure )
                        {
                            // The reference-to-point line is drawn only while measuring the survey
                            // point.
                            m_Data.DrawSelectLine( m_CadDraw, m_Data.ComposedPointRef.GetComposedPoint(), m_Data.ComposedPoint.GetComposedPoint() );
                        }
                    }

                    m_Data.DrawSelectIcon( m_CadDraw, cp.GetComposedPoint() );

                    if( m_Data.FormCtrlUserPhase != FormCtrlUserPhase.Svypoint_Measure )
                    {
                        // Point height is recalculated in every phase except Svypoint_Measure.
                        m_Data.ViewData.SetPointHeight( m_Data );
                    }
                    AddList();
                    
                    if( m_Data.FormCtrlUserPhase == FormCtrlUserPhase.XSection_Measure &&
                        m_Data.TypeSurvey != RecordModuleData.FormCtrlType.Height )
                    {
                        // Snapshots the reference measurement after the list is rebuilt. Each new
                        // reference pick replaces the previous snapshot.
                        CopyMsrData();
                    }
                }
                // Cleared on every call, so the flag suppresses at most one event.
                m_ConfPntBloack = false;
            }
            catch( Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }

        /// <summary>
        /// 各データをコピーする
        /// </summary>
        private void CopyMsrData()
        {
            // New instances built from the current measurement become the reference set that
            // SetMeasureData(true) later loads back.
            m_RefMsrPnt = new FormControlMeasurePoint( m_Data.FormControlMeasurePoint );
            m_RefTSRawData = new TSRawData( m_Data.TSRawData );
            m_RefMsrCalc.GetViewData( m_Data.ViewData );
            
            // Rebuilt from scratch so the snapshot holds exactly the current section's points.
            // SetSvyPoint passes this list to CalcFormUserCoord.
            m_RefComposedPnt.Clear();
            for( int i = 0; i < m_Data.XSection.ComposedPoints.Count; i ++ )
            {
                ComposedPoint cp = new ComposedPoint( m_Data.XSection.ComposedPoints[i] );
                m_RefComposedPnt.Add( cp );
            }
        }

        /// <summary>
        /// SelectEntityイベント
        /// </summary>
        /// <param name="sender">呼び出し元オブジェクト</param>
        /// <param name="e">イベント引き数</param>
        private void Event_CadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            try
            {
                // Picks are ignored for Height/UserPnt, where no cross-section point is
                // selectable.
                if (m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Height && m_Data.TypeHeight == RecordModuleData.FormCtrlHeight.UserPnt)
                {
                    return;
                }

                int index = SearchSelectPoint( comboBox_ConfPnt, e );

                if( index != -1 )
                {
                    // Setting the index raises the ConfPnt handler, which does the actual
                    // selection work.
                    comboBox_ConfPnt.SelectedIndex = index;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// セレクトした要素検索
        /// </summary>
        /// <param name="comboBox">コンボボックスコントロール</param>
        /// <param name="e">イベント引き数</param>
        /// <returns>コンボボックスのインデックス、見つからない場合：-1</returns>
        static private int SearchSelectPoint( ComboBoxString comboBox, CadControl.SelectEntityEventArgs e )
        {
            // The first Point entity whose Name equals an item's text wins and plays the pick
            // sound. Other entity types are skipped. An empty list or no match plays the fail
            // sound and returns -1.
            foreach( CadEntity cadEntity in e.EntityList )
            {
                switch( cadEntity.Type )
                {
                    case CadEntity.EntityType.Point:
                        CadPointEntity cadPointEntity = new CadPointEntity( new Coordinate(), string.Empty );
                        cadPointEntity = ( CadPointEntity )cadEntity;
                        for (int i = 0; i < comboBox.Items.Count; i++)
                        {
                            if (comboBox.Items[i].ToString() == cadPointEntity.Name)
                            {
                                Sound_Pic();
                                return i;
                            }
                        }

                        break;
                }
            }
            Sound_Fail();

            return -1;
        }

        /// <summary>
        /// 対象点の音声ガイダンス
        /// </summary>
        private static void Sound_Pic()
        {
            //音声を再生
            Sound.Play( Sound.CommonSound.Pic );
        }

        /// <summary>
        /// 対象点でない場合の音声ガイダンス
        /// </summary>
        private static void Sound_Fail()
        {
            //音声を再生
            Sound.Play( Sound.CommonSound.Fail );
        }

        /// <summary>
        /// 地図ウィンドウのコンテキストメニュー　[断面表示] 押下
        /// </summary>
        /// <param name="sender">呼び出し元オブジェクト</param>
        /// <param name="e">イベント引き数</param>
        private void menuItem_XSection_Click(object sender, EventArgs e)
        {
            // The sender is the item added in SetMapPropertyMenu. Its check state and the label's
            // visibility are kept equal.
            MenuItem menuItem = (MenuItem)sender;
            menuItem.Checked = !menuItem.Checked; // 表示ON/OFF
            xSectionCadControl.Label_XSection.Visible = menuItem.Checked; // 表示ON/OFF
        }

        /// <summary>
        /// 計測打ち切りタイマーイベント
        /// </summary>
        /// <param name="sender">呼び出し元オブジェクト</param>
        /// <param name="e">イベント引き数</param>
        private void SetMeasureStoppedUser( object sender, EventArgs e )
        {
            // Disabled first so the tick runs once per enable.
            m_StoppedTimer.Enabled = false;

            // Second stage of two-step recording: after the reference point, the survey point goes
            // to the record page with Recorded cleared, as a Record click would.
            m_Data.FormCtrlUserPhase = FormCtrlUserPhase.Svypoint_Record;
            m_Data.TypeRecord = RecordModuleData.FormCtrlRecord.SvyPoint;

            m_Data.Recorded = false;
            this.MoveToThePage( m_Data.GetPageInstance( FormCtrlPage.Record ) );
        }

        /// <summary>
        /// 施工管理：施工状況確認結果画面処理
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();
                
                // Button states are set for the current phase before the target is applied.
                SetControlVisible();
                // The explicit call below makes the type, control and list-view setup run on every
                // load, whether or not this assignment raised the event itself.
                comboBox_MsrTarget.SelectedIndex = GetComboBoxSelectedIndex( m_Data.TypeSurvey, m_Data.TypeHeight );
                Event_ComboBoxMsrTarget_SelectedIndexChanged( this, EventArgs.Empty );
            }
            catch( Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }

        /// <summary>
        /// 計測対象コンボボックスのインデックスをセットする
        /// </summary>
        /// <param name="typeSurvey">出来形設計位置の測量手法</param>
        /// <param name="typeHeight">天端高の計測方法</param>
        /// <returns>計測対象コンボボックスのインデックス、0：フリーモード/設計値高記録、1：フリーモード/芯までの距離記録、2：高低差算出モード、3：勾配算出モード、4：オフセット算出モード</returns>
        private static int GetComboBoxSelectedIndex(RecordModuleData.FormCtrlType typeSurvey, RecordModuleData.FormCtrlHeight typeHeight)
        {
            // Inverse of SetTypeSurveyAndHeight. An unlisted type falls back to 1.
            switch( typeSurvey )
            {
                case RecordModuleData.FormCtrlType.Slope :
                    return 3;
                
                case RecordModuleData.FormCtrlType.Depth :
                    return 4;

                case RecordModuleData.FormCtrlType.Width :
                    return 2;

                case RecordModuleData.FormCtrlType.Height :
                    return typeHeight == RecordModuleData.FormCtrlHeight.UserPnt ? 0 : 1;

                default :
                    return 1;
            }
        }

        /// <summary>
        /// 施工状況確認結果画面 コントロールの初期化
        /// </summary>
        private void InitControl()
        {
            // An empty slope distance means no measurement has come back, so nothing is
            // initialised.
            if( m_Data.TSRawData.SlopeDistance != Distance.DataEmpty )
            {
                if( SetRefPoint() )
                {
                    SetControlVisible();
                    // m_RefRecord is reset so the next Record press starts again from the
                    // reference point. The section is redrawn and zoomed to fit.
                    m_Data.DrawFlag = false;
                    m_RefRecord = false;
                    m_Data.DrawXSection( xSectionCadControl );
                    xSectionCadControl.ZoomExtent();

                    if (m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Height && m_Data.TypeHeight == RecordModuleData.FormCtrlHeight.UserPnt)
                    {
                        DrawVerticalLine(); // 縦線を表示する
                    }
                    else
                    {
                        int index = m_Data.FindCLLengthPoint();
                        // Unlike InitializeControl, a negative index is also skipped here.
                        if (0 <= index && index < comboBox_ConfPnt.Items.Count)
                        {
                            comboBox_ConfPnt.SelectedIndex = index;
                        }
                    }

                    // 計測点(縦線)を表示する
                    m_Data.DrawMeasurePoint( m_CadDraw );
                    // Marks the section as measured and any earlier survey point as stale, which
                    // InitSvyMeasureData and the re-measure button read.
                    m_Data.UserXsectionMeasured = true;
                    m_Data.UserSvyPointMeasured = false;
                }
                else
                {
                    // On failure the measured flags are left unchanged.
                    MesBox.Show( Properties.Resources.MessageFailCalc, MessageBoxIcon.Warning );
                }
            }
        }

        /// <summary>
        /// 施工状況確認結果画面アクティブ
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();
                // Dispatches on the phase set before leaving for the measure or record page.
                switch (m_Data.FormCtrlUserPhase)
                {
                    // 断面測定
                    case FormCtrlUserPhase.XSection_Measure:
                        // 設置断面の測量結果確認
                        if (m_Data.TSRawData.SlopeDistance == Distance.DataEmpty)
                        {
                            // Returning without a measurement drops back to initial setup, so OK
                            // starts the cross-section measurement again.
                            m_Data.FormCtrlUserPhase = FormCtrlUserPhase.Setup_Initial;
                            return;
                        }
                        InitControl();
                        break;
                    // 出来形設計位置測定
                    case FormCtrlUserPhase.Svypoint_Measure:
                        // No survey measurement came back, so the current state is kept.
                        if (m_Data.TSRawData.SlopeDistance == Distance.DataEmpty)
                        {
                            return;
                        }

                        if (SetSvyPoint())
                        {
                            SetControlVisible();
                            // 計測点(縦線)を表示する
                            m_Data.DrawMeasurePoint(m_CadDraw);
                            // Marks the survey point as measured, which makes Cancel restore the
                            // reference data.
                            m_Data.UserSvyPointMeasured = true;
                        }
                        break;

                    // 測量結果
                    // 記録画面からコンボボックス測量対象を変更して来る場合もあり
                    case FormCtrlUserPhase.Refpoint_Record:
                    case FormCtrlUserPhase.Svypoint_Record:
                        // Recorded is set by the record page. It was cleared before leaving, so
                        // true means the record happened.
                        if (m_Data.Recorded)
                        {
                            if (m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Width ||
                                 m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Slope ||
                                 m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Depth)
                            {   // 高低差算出モードの場合
                                // The reference point is looked up from the index saved at
                                // selection. A missing one (index -1 or out of range) sends the
                                // screen back to the reference state.
                                ComposedPoint cpBack = GetComposedPoint(m_Data.XSection, m_RefIndex);
                                if (cpBack != null)
                                {
                                    // 基準点は値を格納するだけ
                                    m_Data.ComposedPointRef = new ComposedPointEx(cpBack);
                                    if (m_Data.FormCtrlUserPhase == FormCtrlUserPhase.Refpoint_Record)
                                    {   // 基準点記録時
                                        // The reference is now recorded, so the next Record press
                                        // takes the survey-point branch.
                                        m_RefRecord = true;

                                        cpBack = GetComposedPoint(m_Data.XSection, m_SvyIndex);
                                        if (cpBack != null)
                                        {
                                            // The survey point is restored from m_SvyIndex and the
                                            // stashed survey measurement is loaded back with
                                            // SetMeasureData(false). Then the 500 ms timer opens
                                            // the record page for the survey point.
                                            m_Data.ComposedPoint = new ComposedPointEx(cpBack);

                                            // 出来形設計位置のデータへ入替
                                            SetMeasureData(false);
                                            // 出来形設計位置の座標の引き戻し
                                            m_Data.FormControlMeasurePoint.SurveyCoordinate.PointName = m_Data.ComposedPoint.Code;
                                            m_Data.ViewData.CalcFormCtrlAndRoadPos(m_Data);

                                            // モードレスダイアログのためやむを得ない処置
                                            m_StoppedTimer.Enabled = true;
                                        }
                                    }
                                    else
                                    {   // 出来形設計位置記録時 -> 記録失敗
                                        // After the survey point is recorded, the screen returns
                                        // to reference selection through SetRefMeasureForm.
                                        SetRefMeasureForm();
                                    }
                                }
                                else
                                {
                                    SetRefMeasureForm();
                                }
                            }
                            else
                            {
                                // For Height types, one record per measurement: the Record button
                                // stays disabled after recording.
                                button_Record.Enabled = false;
                            }
                        }
                        else
                        {
                            if (m_Data.FormCtrlUserPhase == FormCtrlUserPhase.Refpoint_Record)
                            {   // 高低差算出モードで芯位置記録途中で記録画面から戻った場合
                                // The user backed out while recording the reference, so the survey
                                // measurement stashed by the Record click is loaded back.
                                SetMeasureData(false);
                            }

                            // Restores the phase saved by the Record click.
                            m_Data.FormCtrlUserPhase = m_FormCtrlUserPhaseBak;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        
        /// <summary>
        /// 設置断面の測量開始フォームに戻る
        /// </summary>
        private void SetRefMeasureForm()
        {
            // Order matters: the survey drawing and reference point are restored first, then the
            // reference view data, phase and selection.
            InitSvyMeasureData();
            ReturnRefMeasureData();
        }

        /// <summary>
        /// 複合点の取得
        /// </summary>
        /// <param name="xSection">断面情報クラス</param>
        /// <param name="index">取得する要素の添字</param>
        /// <returns>nullの場合：要素無し</returns>
        static private ComposedPoint GetComposedPoint(XSection xSection, int index)
        {
            // Returns null for a null section or point list, and for any index outside the list,
            // including the initial -1.
            if (xSection != null && xSection.ComposedPoints != null && 0 <= index && index < xSection.ComposedPoints.Count)
            {
                return xSection.ComposedPoints[index];
            }

            return null;
        }

        /// <summary>
        /// 終了メニューボタンクリック
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">イベント</param>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // Everything is closed only when the user confirms ending the module.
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

        /// <summary>
        /// 画面遷移の値よりコントロールの表示設定
        /// </summary>
        private void SetControlVisible()
        {
            // Only the two measuring phases change the controls; every other phase leaves them as
            // they are.
            switch (m_Data.FormCtrlUserPhase)
            {
                // 断面測定
                case FormCtrlUserPhase.XSection_Measure:
                    label_ConfPnt.Text = GetLabeText();
                    if (m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Height)
                    {//「フリーモード」
                        // Height records straight from the section, so re-measure is hidden.
                        // Two-step types show re-measure and keep Record disabled until the
                        // survey-point phase enables it.
                        this.button_Remsr.Visible = false;
                        this.button_Record.Enabled = true;
                    }
                    else
                    {//「高低差算出モード」「勾配算出モード」「オフセット算出モード」
                        this.button_Remsr.Visible = true;
                        this.button_Record.Enabled = false;
                    }
                    break;

                // 出来形設計位置測定
                case FormCtrlUserPhase.Svypoint_Measure:
                    label_ConfPnt.Text = GetLabeText();
                    this.button_Record.Enabled = true;
                    break;

            }
        }

        /// <summary>
        /// 出来形設計位置の文言取得
        /// 基準点記録時：「基準点」、そうでない時：「出来形設計位置」
        /// </summary>
        /// <returns>値</returns>
        private string GetLabeText()
        {
            string value = string.Empty;

            // Height gives Label_Cnf in every phase. Other types give Label_Ref while choosing the
            // reference in XSection_Measure and Label_Svy after that.
            if (m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Height)
            {
                value = Properties.Resources.Label_Cnf;
            }
            else if (m_Data.FormCtrlUserPhase == FormCtrlUserPhase.XSection_Measure)
            {
                value = Properties.Resources.Label_Ref;
            }
            else
            {
                value = Properties.Resources.Label_Svy;
            }
            return AppResources.ConvertColon(value);
        }
        
        /// <summary>
        /// 基準点と出来形設計位置記録間の値を入替える
        /// </summary>
        /// <param name="mode">true：基準点の記録時、false：出来形設計位置の記録時</param>
        private void SetMeasureData( bool mode )
        {
            // true saves the current measurement into the survey fields and loads the reference
            // set. false loads the survey set back, so it expects an earlier true call.
            if( mode )
            {
                m_SvyMsrPnt = new FormControlMeasurePoint( m_Data.FormControlMeasurePoint );
                m_SvyTSRaw = new TSRawData( m_Data.TSRawData );

                m_Data.FormControlMeasurePoint = new FormControlMeasurePoint( m_RefMsrPnt );
                m_Data.TSRawData = new TSRawData( m_RefTSRawData );
            }
            else
            {
                m_Data.FormControlMeasurePoint = new FormControlMeasurePoint( m_SvyMsrPnt );
                m_Data.TSRawData = new TSRawData( m_SvyTSRaw );
            }
        }

        /// <summary>
        /// 基準点の設定
        /// </summary>
        /// <returns>基準点に正常に描かれた場合：true、失敗した場合：false</returns>
        private bool SetRefPoint()
        {
            int i;

            // Height/UserPnt computes the height from the measurement and builds its own point.
            // Every other target only fills the point combo box.
            if (m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Height && m_Data.TypeHeight == RecordModuleData.FormCtrlHeight.UserPnt)
            {
                // A failed height calculation returns false, so callers skip drawing and control
                // updates.
                if (!m_Data.ViewData.CalcFormUserHeight(m_Data))
                {
                    return false;
                }

                AddList();

                // Built from the measured N and E with the planned height as Z. The Record click
                // uses it again through m_HeightCmpPnt.
                m_HeightCmpPnt = new ComposedPoint();
                m_HeightCmpPnt.CLLength = m_Data.FormControlMeasurePoint.CLLength;

                m_HeightCmpPnt.Coordinate = new Coordinate(
                    m_Data.FormControlMeasurePoint.SurveyCoordinate.Coordinate.N,
                    m_Data.FormControlMeasurePoint.SurveyCoordinate.Coordinate.E,
                    m_Data.ViewData.HeightPlan);

                // フォームコントロール上での平面座標を出す。
                m_Data.ComposedPoint = new ComposedPointEx( m_HeightCmpPnt );
                m_Data.ViewData.CalcFormCtrlAndRoadPos( m_Data );
            }
            else
            {
                // When the list is null the combo box keeps its old items and the method still
                // returns true.
                if (m_Data.XSection.ComposedPoints != null)
                {
                    comboBox_ConfPnt.Items.Clear();

                    for (i = 0; i < m_Data.XSection.ComposedPoints.Count; i++)
                    {
                        comboBox_ConfPnt.Items.Add(m_Data.XSection.ComposedPoints[i].Code);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 縦線を図示する
        /// </summary>
        private void DrawVerticalLine()
        {
            // 計画路面位置(芯高)
            ComposedPoint cpMeasured = new ComposedPoint();
            // Both points share the measured CLLength, so the line is vertical. Its length is the
            // measured Z minus the planned height: for example, 10.25 against 10.00 draws 0.25.
            cpMeasured.Height = m_Data.FormControlMeasurePoint.SurveyCoordinate.Coordinate.Z;
            cpMeasured.CLLength = m_Data.FormControlMeasurePoint.CLLength;

            ComposedPoint cpCenter = new ComposedPoint();
            cpCenter.Height = m_Data.ViewData.HeightPlan;
            cpCenter.CLLength = m_Data.FormControlMeasurePoint.CLLength;

            m_Data.DrawSelectLine(m_CadDraw, cpMeasured, cpCenter);
        }

        /// <summary>
        ///  出来形設計位置の設定
        /// </summary>
        /// <returns>出来形設計位置に正常に描かれた場合：true、失敗した場合：false</returns>
        private bool SetSvyPoint()
        {
            // The survey point is computed against the reference snapshot taken by CopyMsrData.
            if( m_Data.ViewData.CalcFormUserCoord( m_Data, m_RefComposedPnt ) )
            {
                int index = m_Data.FindCLLengthPoint();
                // When the found index is already selected, the selection is cleared first so the
                // assignment below is a real change that re-runs the ConfPnt handler. That handler
                // ignores the -1 step.
                if (index == comboBox_ConfPnt.SelectedIndex)
                {
                    comboBox_ConfPnt.SelectedIndex = -1;
                }

                comboBox_ConfPnt.SelectedIndex = index;
                return true;
            }
            return false;
        }

        /// <summary>
        /// リストビューに追加する
        /// </summary>
        private void AddList()
        {
            // Rebuilt from empty on every call.
            ListView_Detail.Items.Clear();

            // 断面測定時または「フリーモード」の時
            if ((m_Data.FormCtrlUserPhase == FormCtrlUserPhase.XSection_Measure) || (m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Height))
            {//「節の設計天端高」「芯の計画天端高」表示
                // Cross-section measurement and every Height target show the height list, whatever
                // the phase.
                m_Data.ViewData.AddListUserHeight(m_Data, ListView_Detail);
                return;
            }

            // 出来形設計位置計測時のみ
            switch (m_Data.TypeSurvey)//Formコントロールタイプ
            {
                case RecordModuleData.FormCtrlType.Width://「高低差算出タイプ」
                    m_Data.ViewData.AddListUserWidth(m_Data, ListView_Detail);//リストビューにリストを追加
                    break;
                case RecordModuleData.FormCtrlType.Slope://「勾配算出タイプ」
                    m_Data.ViewData.AddListUserSlope(m_Data, ListView_Detail);//リストビューにリストを追加
                    break;
                case RecordModuleData.FormCtrlType.Depth://「オフセット算出タイプ」
                    m_Data.ViewData.AddListUserDepth(m_Data, ListView_Detail);//リストビューにリストを追加
                    break;
            }
        }
        
        /// <summary>
        /// 各変数を初期化
        /// </summary>
        private void InitSvyMeasureData()
        {
            // Does nothing unless a survey point was measured. Otherwise it erases the line,
            // restores the reference measurement point, and redraws the measure point and the
            // reference icon.
            if (m_Data.UserSvyPointMeasured == true)
            {
                m_Data.EraseSelectLine(m_CadDraw);

                m_Data.FormControlMeasurePoint = new FormControlMeasurePoint(m_RefMsrPnt);
                m_Data.DrawMeasurePoint(m_CadDraw);
                m_Data.DrawSelectIcon(m_CadDraw, m_Data.ComposedPointRef.GetComposedPoint());
                m_Data.UserSvyPointMeasured = false;
            }
        }

        /// <summary>
        /// 設置断面基準点測量時のデータを戻す
        /// </summary>
        private void ReturnRefMeasureData()
        {
            // 状態を戻す
            m_Data.ViewData.SetViewData( m_RefMsrCalc );
            // Forces the phase back to reference selection before the controls and list are
            // refreshed, because both depend on it.
            m_Data.FormCtrlUserPhase = FormCtrlUserPhase.XSection_Measure;
            SetControlVisible();
            AddList();

            // 基準点を出して設置断面基準点測量の状態を戻す
            for( int i = 0; i < m_Data.XSection.ComposedPoints.Count; i ++ )
            {
                // The reference point is found by code. If no code matches, the selection and the
                // block flag stay unchanged.
                if( m_Data.XSection.ComposedPoints[i].Code == m_Data.ComposedPointRef.Code )
                {
                    // The flag is set only when the index will change, so the resulting event
                    // skips the handler and the reference snapshot is not taken again.
                    m_ConfPntBloack = comboBox_ConfPnt.SelectedIndex != i;
                    comboBox_ConfPnt.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// ボタンクラスのインスタンス取得
        /// </summary>
        private void SetButtonInstance()
        {
            // Friendlier names for the base form's generic buttons. They must be set before
            // SetControlVisible uses them.
            this.button_Record = this.button_First;
            this.button_Remsr = this.button_Fourth;
        }

        /// <summary>
        /// OKボタンクリック
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">イベント</param>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            // The handlers wired in the designer forward to the Event_ methods unchanged.
            Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// キャンセルボタンクリック
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">イベント</param>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// 再測定ボタンクリック
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">イベント</param>
        private void button_Remsr_Click(object sender, EventArgs e)
        {
            Event_button_Remsr_Click(sender, e);
        }

        /// <summary>
        /// 記録ボタンクリック
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">イベント</param>
        private void button_Record_Click(object sender, EventArgs e)
        {
            Event_ButtonRecord_Click(sender, e);
        }

        /// <summary>
        /// 計測対象コンボボックスの選択が変化したとき
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">イベント</param>
        private void comboBox_MsrTarget_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxMsrTarget_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// コンボボックス_芯までの距離が選択が変化したとき
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">イベント</param>
        private void comboBox_ConfPnt_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxConfPnt_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// SelectEntityイベント
        /// </summary>
        /// <param name="sender">呼び出し元オブジェクト</param>
        /// <param name="e">イベント引き数</param>
        private void cadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            Event_CadControl_SelectEntity(sender, e);
        }
    }
}
