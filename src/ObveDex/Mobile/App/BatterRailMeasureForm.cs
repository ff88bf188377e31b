/*
 * Runs the slope measurement page on a cross-section: it draws the section in a CAD view, lets the
 * user pick one slope segment, sends a total-station reading or a stakeout through other pages,
 * and shows the prism's distances to that segment in a result list. Control flows through
 * m_Data.BatterRailPhase, which the buttons and entity picks set before leaving the page and which
 * OnActivated reads on return to decide whether to draw the section, show a new measurement or go
 * back to point picking. A measurement is turned into results in a fixed order: the prism
 * coordinate, then CalcBatterRailParameter in local axes (N height, E centre-line offset), then
 * the icons, the list rows and the viewport. ConvRiverCoord mirrors the offset for display on
 * river and bridge jobs, while all calculations stay unmirrored. Recording writes a log record
 * through a memo page and resets the page for the next reading.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.StationSetup;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    internal sealed partial class BatterRailMeasureForm : BaseFormNextPrev
    {
        #region 定数、メンバ変数

        /// <summary>
        /// Key handed to comboBox_Offset.ReadStack in the constructor, so the guide offset box
        /// starts from its stored values with 0.0 as the default.
        /// </summary>
        private const string GuideOffsetReg = "BatterRail\\GuideOffset";

        /// <summary>
        /// Value name read under "App\\BatterRail" to restore the left/right choice of the guide
        /// offset when the form is built.
        /// </summary>
        private const string GuideOffsetLeftRightReg = "LeftRight";

        /// <summary>
        /// Shared data object from the caller. It holds the phase, the cross-section, the raw
        /// reading, the results and the other page instances, so a phase set here decides what
        /// OnActivated does when the user comes back.
        /// </summary>
        private BatterRailData m_Data;
        /// <summary>
        /// Each icon field is null while its icon is not drawn. The Draw methods add the entity
        /// when the field is null and only move it otherwise, and the Delete methods remove it and
        /// set the field back to null.
        /// </summary>
        private CadIconEntity m_CadPrismIcon;
        private CadIconEntity m_CadTargetIcon;
        private CadIconEntity m_CadLineBaseIcon;
        
        /// <summary>
        /// Viewport captured on the first paint. SetViewPort uses it to decide when a prism that
        /// had been outside the view is visible again.
        /// </summary>
        private Coordinate[] m_StartViewPort;
        /// <summary>
        /// Prism coordinate computed from the current station and the raw reading; InitialPhase
        /// sets all three components to DataEmpty.
        /// </summary>
        private Coordinate m_MeasuredCoordinate;
        /// <summary>
        /// Local copy of every composed point, in the same order as ComposedPoints. A picked line's
        /// DataHandle indexes its first tip and DataHandle + 1 its second.
        /// </summary>
        private Coordinate[] m_XSecConstPoints_Local;
        /// <summary>
        /// Prism position in local axes, with N the height and E the offset;
        /// CalcBatterRailParameter sets it from each new result.
        /// </summary>
        private Coordinate m_ReflectPt_Local;
        /// <summary>
        /// Crossing points of the selected slope line with the vertical line through the prism (V),
        /// the horizontal line through it (H) and the foot of the perpendicular (T). The helper
        /// lines for the result rows are drawn to these.
        /// </summary>
        private Coordinate m_IntPtV_Local;
        private Coordinate m_IntPtH_Local;
        private Coordinate m_IntPtT_Local;
        /// <summary>
        /// Selected slope segment, or null when none is picked. It decides which results are
        /// computed and whether Reverse and Record are enabled.
        /// </summary>
        private CadLineEntity m_SelectedLine;
        /// <summary>
        /// Composed point whose Code matched the last picked icon; the stakeout on OK goes to this
        /// point.
        /// </summary>
        private ComposedPoint m_GuideTargetPoint;

        /// <summary>
        /// Both ends of the selected segment in local axes, taken from m_XSecConstPoints_Local when
        /// the line is picked.
        /// </summary>
        private Coordinate m_SelectedLineTip1_Local;
        private Coordinate m_SelectedLineTip2_Local;
        /// <summary>
        /// Base tip and other tip of the segment, chosen by GetLineBasePoint from LineBase; every
        /// start-point result is measured from the base tip.
        /// </summary>
        private Coordinate m_lineBaseCoord_Local;
        private Coordinate m_notLineBaseCoord_Local;
        
        /// <summary>
        /// True once a reading has been turned into a prism position; InitialPhase and a finished
        /// record set it back to false.
        /// </summary>
        private bool m_Measured;
        /// <summary>
        /// Set when SetViewPort finds the prism outside the view, and cleared once the prism is
        /// inside the first captured viewport again.
        /// </summary>
        private bool m_PrismOverExtents;
        /// <summary>
        /// Guide offset direction: true adds the offset to the point's centre-line length in
        /// StakeoutSelectedPoint and false subtracts it.
        /// </summary>
        private bool m_OffsetLeftRight;

        /// <summary>
        /// Sign words by ResultSign row; index 0 is used for negative values and index 1 for zero
        /// or positive ones. Only the first three ResultSign members have rows, and
        /// UpdateResultList passes only those or None.
        /// </summary>
        private string[][] m_ResultSign;
        private enum ResultSign { BehindFront, InOut, UpDown, LeftRight, None } ;
        /// <summary>
        /// Each value is the row index in listView_Result, so the order must match the AddList
        /// calls in InitialPhase, which add the same 15 rows.
        /// </summary>
        private enum ResultItem
        {
            FromXSection,
            HorizontalDiffernece,
            HeightDifference,
            PerpendicularDiffernece,
            MeasurePointSlopeLength,
            HeightStartPoint,
            HorizontalStartPoint,
            SeaLevel,
            FromCenterPoint,
            FromCenterLine,
            SlopeGradient,
            SlopeGradientRatio,
            SlopeLength,
            HorizontalWidth,
            VerticalHeight
       };

        /// <summary>
        /// Helper lines on the CAD view for the selected result row. DeleteAssistanceLine removes
        /// all of them before each redraw.
        /// </summary>
        private List<CadLineEntity> m_CadAssistanceLines;
        /// <summary>
        /// Main lines are drawn solid and thick and Sub lines dashed, by CadDrawAssistanceLine.
        /// </summary>
        private enum AssistanceLine { Main, Sub };

        /// <summary>
        /// Memo page for recording, created on the first Record press and reused afterwards.
        /// </summary>
        private LogMemoInputForm m_LogMemoInputForm;
        #endregion

        #region 開始
        /// <summary>
        /// Stores the shared data, builds the sign table and restores the stored offset, direction
        /// and target height. The section itself is drawn later, when OnActivated sees the
        /// Measure_Initial phase.
        /// </summary>
        public BatterRailMeasureForm(BatterRailData data)
        {
            m_Data = data;

            InitializeComponent();

            // Three sign rows of two words each. Example: an InOut value rounded to -0.25 shows
            // 0.25 with m_ResultSign[1][0], the In label.
            m_ResultSign = new string[3][];
            m_ResultSign[0] = new string[2];
            m_ResultSign[1] = new string[2];
            m_ResultSign[2] = new string[2];
            m_ResultSign[0][0] = Properties.Resources.LabelFront;
            m_ResultSign[0][1] = Properties.Resources.LabelBehind;
            m_ResultSign[1][0] = Properties.Resources.LabelIn;
            m_ResultSign[1][1] = Properties.Resources.LabelOut;
            m_ResultSign[2][0] = Properties.Resources.LabelUpper;
            m_ResultSign[2][1] = Properties.Resources.LabelLower;

            // Fills the offset box from the stored values under GuideOffsetReg, with 0.0 as the
            // default.
            comboBox_Offset.ReadStack(GuideOffsetReg, 0.0);
            // The left/right choice is read as a registry integer, where 1 means set and any other
            // value means not set.
            m_OffsetLeftRight = ((int)RegistryMgr.GetValue("App\\BatterRail",
                GuideOffsetLeftRightReg, 0) == 1 ? true : false);

            // These limits replace the ones set in the designer.
            comboBox_Offset.Max = 100;
            // The offset is a size only; its side comes from m_OffsetLeftRight, so negative input
            // is not needed.
            comboBox_Offset.Min = 0;
            // Target height box starts from its stored height values, with 0.0 as the default.
            comboBox_HT.ReadStack_Height(0.0);

            m_CadAssistanceLines = new List<CadLineEntity>();

            // Adds the cross-section label toggle to the CAD view's own menu.
            SetMapPropertyMenu();
        }
        #endregion

        #region イベントハンドラ
        private void Event_button_Prev_Click(object sender, System.EventArgs e)
        {

            // While a guide point is being picked, Prev leaves picking and goes back to measuring
            // instead of closing the form.
            if (m_Data.BatterRailPhase == BatterRailPhase.Measure_StakeoutSelectingPoint)
            {
                // 前回処理に戻る場合
                m_Data.BatterRailPhase = BatterRailPhase.Measure_Default;
                // The target icon is removed and the line selection with its base icon is restored
                // before the buttons are refreshed, so the OK button returns to Measure.
                DeleteGuideTargetIcon();
                ResumeSelectedLine();
                SetupButtonView();
            }
            else
            {
                try
                {
                    // In every other phase Prev closes the page; any exception from closing is
                    // shown to the user instead of being passed on.
                    Close();
                }
                catch (Exception ex)
                {
                    ExceptionMessage.Show(ex);
                }
            }
        }

        private void Event_button_Guide_Click(object sender, System.EventArgs e)
        {
            // Picking a guide point releases the line selection and removes its base marker.
            // ResumeSelectedLine brings both back afterwards.
            m_Data.BatterRailPhase = BatterRailPhase.Measure_StakeoutSelectingPoint;
            xSectionCadControl.ReleaseSelection();
            DeleteLineBaseIcon();

            // In the picking phase SetupButtonView hides the three tool buttons, shows the guide
            // panel and keeps OK disabled until a target icon exists.
            SetupButtonView();
        }

        private void Event_button_Rec_Click(object sender, System.EventArgs e)
        {
            RecordLogData();
        }

        private void Event_button_Measure_Click(object sender, System.EventArgs e)
        {
            // The offset and target height are saved before leaving the page, and the height is
            // also passed to TargetSetReg.WriteCurrent, so the next page starts from what the user
            // entered.
            comboBox_Offset.WriteStack();
            comboBox_HT.WriteStack();
            TargetSetReg.WriteCurrent(comboBox_HT.Data);

            // Case 標杭へ移動
            if (m_Data.BatterRailPhase == BatterRailPhase.Measure_StakeoutSelectingPoint)
            {
                // OK becomes a stakeout here. SetupButtonView enables it only once a target icon
                // is drawn, which happens together with setting m_GuideTargetPoint.
                StakeoutSelectedPoint(m_GuideTargetPoint);
            }
            else
            {
                // Case 測定
                m_Data.CoordMeasureForm_Instance.Clear();
                // The phase is set before the page change, so OnActivated runs
                // PhaseMeasuredProcess when the measuring page returns.
                m_Data.BatterRailPhase = BatterRailPhase.Measure_Measure;
                MoveToThePage((int)BatterRailMeasureFormPageId.Result);
            }
        }

        private void Event_button_Reverse_Click(object sender, System.EventArgs e)
        {
            // Reverse only acts with a line selected. It swaps the In/Out base, picks the base tip
            // again and moves its icon. The results are computed again only after a measurement,
            // since without one they stay empty.
            if (m_SelectedLine != null)
            {
                m_Data.LineBase = (m_Data.LineBase == LineBase.In ? LineBase.Out : LineBase.In);
                GetLineBasePoint(ref m_lineBaseCoord_Local,ref m_notLineBaseCoord_Local);
                DrawLineBaseIcon();
                if (m_Measured) ShowMeasuredResult();
            }
        }

        private void Event_button_LeftRight_Click(object sender, System.EventArgs e)
        {
            // Only the flag and the caption change here; the new direction is used at the next
            // stakeout.
            m_OffsetLeftRight = (m_OffsetLeftRight == false) ? true : false;
            SetGuideLeftRightButtonCaption();
        }

        private void Event_PaintCad(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // The first viewport is captured only once, on the first paint after the cross-section
            // is drawn, and later paints keep it.
            if (m_StartViewPort == null)
            {
                m_StartViewPort = new Coordinate[2];
                m_StartViewPort = xSectionCadControl.GetCurrentViewport();
            }
        }

        private void Event_SelectEntity(object sender, ObveDex.Mobile.Cad.CadControl.SelectEntityEventArgs e)
        {
            // フォーカスを確かなものにする
            xSectionCadControl.ReleaseSelection();

            // Only two phases react to a pick. In any other phase the pick still clears the
            // selection, and focus and buttons are refreshed below.
            switch (m_Data.BatterRailPhase)
            {
                case BatterRailPhase.Measure_StakeoutSelectingPoint:
                {
                    // ポイントが選択された場合
                    CadPointEntity point = null;
                    foreach (CadEntity entity in e.EntityList)
                    {
                        // Only the first icon in the hit list is used. Its Name is matched to a
                        // composed point Code to find the guide target.
                        if (entity.Type != CadEntity.EntityType.Icon) continue;
                        point = (CadPointEntity)entity;
                        break;
                    }
                    if (point != null)
                    {
                        // 音を鳴らす
                        Sound sound = new Sound(Sound.CommonSound.Pic);
                        sound.Play();

                        // Linear search by Code; the first match wins. If no Code matches,
                        // m_GuideTargetPoint keeps the point from the earlier pick.
                        for (int i = 0; i < m_Data.XSection.ComposedPoints.Count; i++)
                        {
                            if (m_Data.XSection.ComposedPoints[i].Code == point.Name)
                            {
                                m_GuideTargetPoint = m_Data.XSection.ComposedPoints[i];
                                break;
                            }
                        }

                        // The icon goes to the picked entity's own location, which is already in
                        // display coordinates, so it is not passed through ConvRiverCoord.
                        DrawGuideTargetIcon(point.Location);
                    }
                    break;
                }

                case BatterRailPhase.Measure_Default:
                    {
                        // 選択ラインで計算
                        if (Page == (int)BatterRailMeasureFormPageId.Pass)
                        {
                            // Only the first Line entity in the hit list counts, and lines are
                            // picked only on the Pass page.
                            CadLineEntity line = null;
                            foreach (CadEntity entity in e.EntityList)
                            {
                                if (entity.Type != CadEntity.EntityType.Line) continue;
                                line = (CadLineEntity)entity;
                                break;
                            }
                            // A hit with no line, or with DataHandle -1, leaves the earlier
                            // selection as it was.
                            if ((line != null) && (line.DataHandle != -1))
                            {
                                m_SelectedLine = line;

                                // 音を鳴らす
                                Sound sound = new Sound(Sound.CommonSound.Pic);
                                sound.Play();

                                //solution用の2点を取得
                                m_SelectedLineTip1_Local = m_XSecConstPoints_Local[m_SelectedLine.DataHandle];
                                m_SelectedLineTip2_Local = m_XSecConstPoints_Local[m_SelectedLine.DataHandle + 1];

                                // A new line always starts with the In base, so Reverse toggles
                                // from a known state.
                                m_Data.LineBase = LineBase.In;
                                GetLineBasePoint(ref m_lineBaseCoord_Local,ref m_notLineBaseCoord_Local);
                                xSectionCadControl.ActivateSelection(m_SelectedLine);
                                DrawLineBaseIcon();

                                // With a measurement the view zooms to the prism and both tips;
                                // without one it only checks the prism's place in the view.
                                SetViewPort();
                            }

                            // Runs even when no valid line was hit, so the results always match
                            // the current selection.
                            CalcBatterRailParameter();
                            UpdateResultList();
                        }
                        break;
                    }
            }

            // Focus goes back to the CAD view, and the buttons are refreshed so Reverse and Record
            // follow the new selection.
            xSectionCadControl.Focus();
            SetupButtonView();
        }

        private void Event_comboBox_HT_Changed(object sender, EventArgs e)
        {
            // A recalculation happens only after a measurement, and only when the height really
            // changed. LostFocus alone does not trigger it.
            if (m_Measured && comboBox_HT.Data != m_Data.TSRawData.TargetHeight)
            {
                comboBox_HT.WriteStack();

                // The new height goes into the raw reading before ShowMeasuredResult, because that
                // method computes the prism again from the raw reading.
                m_Data.TSRawData.TargetHeight = comboBox_HT.Data;
                ShowMeasuredResult();
            }
        }

        private void Event_listView_Result_General(object sender, EventArgs e)
        {
            // Called on focus changes and on selection changes of the list, so the helper lines
            // follow the selected row and disappear when focus leaves.
            DrawAssistanceLine();
        }
        #endregion


        private void menuItem_XSection_Click(object sender, EventArgs e)
        {
            // The menu item starts checked in SetMapPropertyMenu, so the first click hides the
            // cross-section label.
            MenuItem checkMenu = (MenuItem)sender;
            checkMenu.Checked = !checkMenu.Checked;
            xSectionCadControl.Label_XSection.Visible = checkMenu.Checked;
        }

        private void menuItem_Help_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        #region オーバライド
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();
                // The caption is set again on every page load, so it matches the stored flag and
                // the job's structure type.
                SetGuideLeftRightButtonCaption();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        protected override void OnActivated()
        {
            base.OnActivated();

            switch (m_Data.BatterRailPhase)
            {
                case BatterRailPhase.Measure_Initial:
                {
                    // InitialPhase may itself call PhaseMeasuredProcess when an old reading
                    // exists, and that also sets Measure_Default.
                    InitialPhase();
                    m_Data.BatterRailPhase = BatterRailPhase.Measure_Default;
                    break;
                }

                case BatterRailPhase.Measure_Stakeout:
                {
                    // MeasureOK tells whether the stakeout page finished with a measurement. If it
                    // did not, the user is returned to point picking.
                    if (m_Data.MeasureOK == true)
                    {
                        // 戻ってきたとき
                        SetupButtonView();
                        // Saves the offset that was used for the completed stakeout.
                        comboBox_Offset.WriteStack();

                        // Shows the reading from the stakeout page as a new measurement, then
                        // drops the target icon and restores the line selection.
                        ShowMeasuredResult();
                        DeleteGuideTargetIcon();

                        m_Data.BatterRailPhase = BatterRailPhase.Measure_Default;
                        ResumeSelectedLine();
                    }
                    else
                    {
                        // 標杭画面に到達できなかったとき
                        m_Data.BatterRailPhase = BatterRailPhase.Measure_StakeoutSelectingPoint;
                    }

                    break;
                }

                case BatterRailPhase.Measure_Measure:
                {
                    // Turns the reading from the measuring page into results, or only resets the
                    // phase when the reading is empty.
                    PhaseMeasuredProcess();
                    break;
                }
            }

            // Called after the switch, because every branch may have changed the phase that
            // decides the button layout.
            SetupButtonView();
        }

        protected override void OnDeactivate()
        {
            base.OnDeactivate();
        }

        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            DialogResult Answer = DialogResult.No;
            // The page closes only on Yes; any other answer leaves it open.
            Answer = MesBox.Show(Properties.Resources.FinishMessage, MessageBoxIcon.Question);
            if (DialogResult.Yes == Answer)
            {
                // CloseAll(true) is called only after the user confirmed the finish message.
                CloseAll(true);
            }
        }
        #endregion

        #region 共通関数
        private void SetMapPropertyMenu()
        {
            // The item starts checked to match the label being visible when the section is first
            // drawn.
            MenuItem xSectionMenuItem = new MenuItem();
            xSectionMenuItem.Checked = true;
            xSectionMenuItem.Text = Properties.Resources.LabelShowXSection;
            xSectionMenuItem.Click += new EventHandler(menuItem_XSection_Click);
            xSectionCadControl.UserMenuItems.Add(xSectionMenuItem);
        }

        private void InitialPhase()
        {
            // Resets all measurement state, so a page that is shown again starts with no prism, no
            // line and no icons.
            m_ReflectPt_Local = new Coordinate();
            m_SelectedLine = null;
            m_MeasuredCoordinate.N = Distance.DataEmpty;
            m_MeasuredCoordinate.E = Distance.DataEmpty;
            m_MeasuredCoordinate.Z = Distance.DataEmpty;

            m_Measured = false;
            m_PrismOverExtents = false;

            m_CadPrismIcon = null;
            m_CadTargetIcon = null;
            m_CadLineBaseIcon = null;

            // InitialObservationData is called on the shared data before the section is drawn.
            m_Data.InitialObservationData();

            // 横断表示
            DrawCadData(xSectionCadControl);

            // The array has one entry per composed point, in the same order, so the DataHandle
            // indexes used for line tips point into it.
            int i = 0;
            foreach ( ComposedPoint p in m_Data.XSection.ComposedPoints ) {i++;}
            m_XSecConstPoints_Local = new Coordinate[i];

            int j = 0;
            for (int l=0;l<m_Data.XSection.ComposedPoints.Count;l++)
            {
                // Local points use N for design height and E for the centre-line distance. This
                // matches the prism's local position set in CalcBatterRailParameter.
                m_XSecConstPoints_Local[j].N = m_Data.XSection.ComposedPoints[l].Coordinate.Z;
                m_XSecConstPoints_Local[j].E = m_Data.XSection.ComposedPoints[l].CLLength;
                j++;
            }
   
            // リストビュー描画
            int row_Width = DPITool.ChangeSizeX(90);
            // The three columns hold the row label, the value (SubItems[1]) and the sign word
            // (SubItems[2]); their widths are given at design size and scaled by
            // DPITool.ChangeSizeX.
            int value_Width = DPITool.ChangeSizeX(90);
            int sign_Width = DPITool.ChangeSizeX(38);
            listView_Result.Clear();
            listView_Result.Columns.Add(string.Empty, row_Width, HorizontalAlignment.Left);
            listView_Result.Columns.Add(string.Empty, value_Width, HorizontalAlignment.Left);
            listView_Result.Columns.Add(string.Empty, sign_Width, HorizontalAlignment.Left);

            // Rows are added in ResultItem order with empty value and sign columns, because every
            // later write indexes Items by the enum value.
            listView_Result.AddList(Properties.Resources.LabelFromXSection, string.Empty, string.Empty);
            listView_Result.AddList(Properties.Resources.LabelHorizontalDiffernece, string.Empty, string.Empty);
            listView_Result.AddList(Properties.Resources.LabelHeightDifference, string.Empty, string.Empty);
            listView_Result.AddList(Properties.Resources.LabelPerpendicularDiffernece, string.Empty, string.Empty);
            listView_Result.AddList(Properties.Resources.LabelMeasurePointSlopeLength, string.Empty, string.Empty);
            listView_Result.AddList(Properties.Resources.LabelHeightStartPoint, string.Empty, string.Empty);
            listView_Result.AddList(Properties.Resources.LabelHorizontalStartPoint, string.Empty, string.Empty);
            listView_Result.AddList(Properties.Resources.LabelSeaLevel, string.Empty, string.Empty);
            listView_Result.AddList(Properties.Resources.LabelFromCenterPoint, string.Empty, string.Empty);
            listView_Result.AddList(Properties.Resources.LabelFromCenterLine, string.Empty, string.Empty);
            listView_Result.AddList(Properties.Resources.LabelSlopeGradient, string.Empty, string.Empty);
            listView_Result.AddList(Properties.Resources.LabelSlopeGradientRatio, string.Empty, string.Empty);
            listView_Result.AddList(Properties.Resources.LabelSlopeLength, string.Empty, string.Empty);
            listView_Result.AddList(Properties.Resources.LabelHorizontalWidth, string.Empty, string.Empty);
            listView_Result.AddList(Properties.Resources.LabelVerticalHeight, string.Empty, string.Empty);

            // 結果が存在する場合は、再計算
            if (m_Data.TSRawData.SlopeDistance != Distance.DataEmpty) PhaseMeasuredProcess();
        }

        private void PhaseMeasuredProcess()
        {
            if (m_Data.TSRawData.SlopeDistance != Distance.DataEmpty)
            {
                // Reloads the target height box with the current value before the results are
                // shown.
                comboBox_HT.ReadStack_Height(comboBox_HT.Data);
                ShowMeasuredResult();
                UpdateResultList();
                // Clearing the flag stops a later return from stakeout from being taken as a new
                // successful measurement before one arrives.
                m_Data.MeasureOK = false;
            }

            // The phase goes back to default in both cases, and the earlier line selection is
            // shown again.
            m_Data.BatterRailPhase = BatterRailPhase.Measure_Default;
            ResumeSelectedLine();
        }

        /// <summary>
        /// Writes one result into the row given by the enum value: the formatted value goes in
        /// column 1 and the sign word in column 2. The two early returns for "not calculated" and
        /// "out of range" apply only after a measurement; before one, the value goes straight to
        /// formatting.
        /// </summary>
        private void SetResultDistanceItemToList(ResultItem resultItem, Distance data, ResultSign resultSign)
        {
            if (m_Measured)
            {
                // An empty line-relative value with a line selected reads as "not calculated", not
                // as a blank number.
                if (data == Distance.DataEmpty)
                {
                    if (m_SelectedLine != null 
                        && (resultItem == ResultItem.HorizontalDiffernece
                        || resultItem == ResultItem.HeightDifference
                        || resultItem == ResultItem.PerpendicularDiffernece
                        || resultItem == ResultItem.MeasurePointSlopeLength
                        || resultItem == ResultItem.HeightStartPoint
                        || resultItem == ResultItem.HorizontalStartPoint))
                    {
                        // 未計算
                        listView_Result.Items[(int)resultItem].SubItems[1].Text = Properties.Resources.Uncalculation;
                        listView_Result.Items[(int)resultItem].SubItems[2].Text = string.Empty;
                        return;
                    }

                }
                else
                {
                    // Distances along the section, heights and centre distances can be large. Any
                    // other value above 999.999 is shown as out of range.
                    if (resultItem != ResultItem.SeaLevel 
                        && resultItem != ResultItem.FromXSection
                        && resultItem != ResultItem.FromCenterPoint
                        && resultItem != ResultItem.FromCenterLine
                        && (data > 999.999))
                    {
                        // 表示範囲外
                        listView_Result.Items[(int)resultItem].SubItems[1].Text = Properties.Resources.OverrangeString;
                        listView_Result.Items[(int)resultItem].SubItems[2].Text = string.Empty;
                        return;
                    }
                }

            }

            // Example: an InOut value that rounds to -0.25 shows "0.25" in column 1 and the In
            // label in column 2; with ResultSign.None the signed value is shown as it is.
            Distance roundedData = RoundCalc.Round(data);
            // Signed items show the magnitude and put the direction in the sign column. Rounding
            // comes first, so a value that rounds to zero shows no sign word.
            Distance displayData = (resultSign == ResultSign.None) ? roundedData : (Distance)Math.Abs(roundedData);

            listView_Result.Items[(int)resultItem].SubItems[1].Text = AppResources.ToString(displayData);

            // 符号
            if (resultSign != ResultSign.None)
            {
                string stringSign = "";
                if ((displayData != Distance.DataEmpty) && (displayData != 0))
                {
                    // Negative values take the first label of the pair, and zero or positive
                    // values take the second.
                    stringSign = m_ResultSign[(int)resultSign][roundedData >= 0 ? 1 : 0];
                }
                listView_Result.Items[(int)resultItem].SubItems[2].Text = stringSign;
            }
        }

        private void UpdateResultList()
        {

            // The first ten rows come from the computed distances. Each row gets its sign pair:
            // behind/front, in/out or up/down, or none.
            SetResultDistanceItemToList(ResultItem.FromXSection, m_Data.FromXSection, ResultSign.BehindFront);
            SetResultDistanceItemToList(ResultItem.HorizontalDiffernece, m_Data.HorizontalDifference, ResultSign.InOut);
            SetResultDistanceItemToList(ResultItem.HeightDifference, m_Data.HeightDifference, ResultSign.UpDown);
            SetResultDistanceItemToList(ResultItem.PerpendicularDiffernece, m_Data.PerpendicularDiffernece, ResultSign.None);
            SetResultDistanceItemToList(ResultItem.MeasurePointSlopeLength, m_Data.MeasurePointSlopeLength, ResultSign.UpDown);
            SetResultDistanceItemToList(ResultItem.HeightStartPoint, m_Data.HeightStartPoint, ResultSign.UpDown);
            SetResultDistanceItemToList(ResultItem.HorizontalStartPoint, m_Data.HorizontalStartPoint, ResultSign.InOut);
            SetResultDistanceItemToList(ResultItem.SeaLevel, m_Data.SeaLevel, ResultSign.None);
            SetResultDistanceItemToList(ResultItem.FromCenterPoint, m_Data.FromCenterPoint, ResultSign.None);
            SetResultDistanceItemToList(ResultItem.FromCenterLine, m_Data.FromCenterLine, ResultSign.None);

            string slopeStr = "";
            string slopeRatioStr = "";
            string lengthStr = "";
            string lineWidthStr = "";
            string heightStr = "";


            if (m_SelectedLine != null)
            {
                XSectionLineInfo xsectionLineInfo = null;
                
                // 法長、幅，高
                if (m_Data.XSection.ComposedPoints[m_SelectedLine.DataHandle].LocationType == LocationType.Right)
                {
                    xsectionLineInfo = XSectionCadControl.CalcXSectionLineInfo(m_Data.XSection.ComposedPoints[m_SelectedLine.DataHandle + 1], m_Data.XSection.ComposedPoints[m_SelectedLine.DataHandle]);
                }
                else
                {
                    xsectionLineInfo = XSectionCadControl.CalcXSectionLineInfo(m_Data.XSection.ComposedPoints[m_SelectedLine.DataHandle], m_Data.XSection.ComposedPoints[m_SelectedLine.DataHandle + 1]);
                }

                // Returning here leaves the slope rows with their old text.
                if (xsectionLineInfo == null) return;

                XSectionLineInfoEx xsectionLineInfoEx = new XSectionLineInfoEx(xsectionLineInfo);
                slopeStr = xsectionLineInfoEx.SlopeStr;
                slopeRatioStr = xsectionLineInfoEx.SlopeRatioStr;
                lengthStr = xsectionLineInfoEx.LengthStr;
                lineWidthStr = xsectionLineInfoEx.LineWidthStr;
                heightStr = xsectionLineInfoEx.HeightStr;
            }

            // With no line selected, these five rows are set to empty text.
            listView_Result.Items[(int)ResultItem.SlopeGradient].SubItems[1].Text = slopeStr;
            listView_Result.Items[(int)ResultItem.SlopeGradientRatio].SubItems[1].Text = slopeRatioStr;
            listView_Result.Items[(int)ResultItem.SlopeLength].SubItems[1].Text = lengthStr;
            listView_Result.Items[(int)ResultItem.HorizontalWidth].SubItems[1].Text = lineWidthStr;
            listView_Result.Items[(int)ResultItem.VerticalHeight].SubItems[1].Text = heightStr;

        }

        private void ShowMeasuredResult()
        {
            // The prism is recomputed from the raw reading each time, so a changed target height
            // or station shows up at once.
            m_MeasuredCoordinate = m_Data.DataCenter.CurrentStation.GetTargetCoordinate(m_Data.TSRawData);
            
            // m_Measured must be true before CalcBatterRailParameter, which empties every result
            // when it is false. The icon, list and viewport steps after it all read the prism
            // position that the calculation sets.
            m_Measured = true;
            CalcBatterRailParameter();
            DrawMeasurePointIcon();
            UpdateResultList();
            SetViewPort();
            SetupButtonView();
        }

        private void StakeoutSelectedPoint(ComposedPoint targetPoint)
        {
            // 標杭が可能かどうかチェックする（未設定が出力）
            if (m_Data.StationSetup.CheckStationSetup() == false) return; 

            // ガイドターゲット座標を作る

            Distance offset = (m_OffsetLeftRight == true) ? comboBox_Offset.Data : -comboBox_Offset.Data;
            // The offset's sign comes from the left/right flag. Example: CLLength -5.0, offset 0.5
            // and flag false give station -5.5.
            Coordinate stakeoutCoord = new Coordinate();


            // A non-zero offset computes a plan position at the shifted centre-line distance along
            // the section's cumulative distance, and keeps the design height of the point.
            if (offset != 0)
            {
                // 中心から左右にオフセットした標杭を求める
                Distance station = targetPoint.CLLength + offset;
                RoadPosition position =
                    RoadCalc.CalcCoordinate(m_Data.DataCenter, m_Data.XSection.CumulativDist, station);

                stakeoutCoord = position.OffsetCoord;
                stakeoutCoord.Z = targetPoint.Coordinate.Z;
            }
            else
            {
                // 入力が0mのときは設計座標をそのまま設定
                stakeoutCoord = targetPoint.Coordinate;
            }

            // The stakeout target carries the point's Code as its name and goes into the shared
            // data for the stakeout page.
            SurveyCoordinate target = new SurveyCoordinate();
            target.Coordinate = stakeoutCoord;
            target.PointName = targetPoint.Code;
            m_Data.TargetCoordinate = target;
            comboBox_HT.WriteStack();

            // ターゲット座標をFormに登録し直す

            m_Data.BatterRailPhase = BatterRailPhase.Measure_Stakeout;
            // The phase is set before moving, so OnActivated on return checks MeasureOK to decide
            // between showing the reading and picking again.
            m_Data.StakeoutMeasureForm_Instance.TurnToCoord = stakeoutCoord; // 標杭画面のターンを設定
            MoveToThePage((int)BatterRailMeasureFormPageId.Stakeout);
        }

        private void SetGuideLeftRightButtonCaption()
        {
            // River and bridge jobs use the mirrored display, so the caption for the same stored
            // flag is swapped to match what the user sees.
            bool right = (IsStructureTypeRiver == true) ? 
                        (m_OffsetLeftRight == false) : (m_OffsetLeftRight == true) ? true : false;
            // Example: a river job with the flag false shows the Right label, and a road job with
            // the same flag shows Left.
            button_LeftRight.Text = (right == true) ? Properties.Resources.LabelRight : Properties.Resources.LabelLeft;
        }

        private bool IsStructureTypeRiver
        {
            // River and bridge jobs are both treated as mirrored, for the offset caption and for
            // ConvRiverCoord.
            get 
            {
                if ((m_Data.DataCenter.JobInfo.StructureType == StructureType.River) ||
                  (m_Data.DataCenter.JobInfo.StructureType == StructureType.Bridge))
                        return (true);
                return false;
            }
        }
        private void SetupButtonView()
        {
            // Button mapping from the designer: First is Record, Second is Reverse and Third is
            // Guide.
            switch (m_Data.BatterRailPhase)
            {
                case BatterRailPhase.Measure_StakeoutSelectingPoint:
                {
                    // While a point is being picked the three tool buttons are hidden, and OK,
                    // shown as Stakeout, waits for a target icon.
                    SetRecButtonView(false, false);
                    SetStakeoutButtonView(false, false);
                    SetReverseButtonView(false, false);
                    ButtonOK.Enabled = (m_CadTargetIcon != null) ? true : false;
                    panel_Guide.Visible = true;
                    ButtonOKType = ButtonOKType.Stakeout;
                    button_LeftRight.Focus();
                    HelpContents = "so_btrail_lead";
                    break;
                }

                default:
                {
                    // Record needs both a measurement and a selected line, Reverse needs only the
                    // line, and Guide is always enabled here.
                    bool bSw = (m_Measured == true && m_SelectedLine != null) ? true : false;
                    SetRecButtonView(true, bSw);
                    SetStakeoutButtonView(true, true);
                    SetReverseButtonView(true, (m_SelectedLine != null) ? true : false);

                    ButtonOK.Enabled = true;
                    panel_Guide.Visible = false;
                    ButtonOKType = ButtonOKType.Measure;
                    HelpContents = "so_btrail_msr";
                    break;
                }
            }
        }

        /// <summary>
        /// Picks the base end of the selected line from LineBase and from the side of the centre
        /// line, judged from Tip1's offset. On the left side (E&lt;0) the smaller-E tip is the Out
        /// end. On the right side the larger-E tip is the Out end.
        /// </summary>
        private void GetLineBasePoint(ref Coordinate lineBaseCoord_Local,ref Coordinate notLineBaseCoord_Local)
        {
            // Example: tips at E -8 and E -3 on the left side. Tip1 has the smaller E, so Out
            // takes the -8 tip and In the -3 tip, the one nearer the centre line.
            if (m_SelectedLineTip1_Local.E < 0.0)
            {
                if (m_SelectedLineTip1_Local.E < m_SelectedLineTip2_Local.E)
                {
                    lineBaseCoord_Local = (m_Data.LineBase == LineBase.Out) ? m_SelectedLineTip1_Local : m_SelectedLineTip2_Local;
                }
                else
                {
                    lineBaseCoord_Local = (m_Data.LineBase == LineBase.Out) ? m_SelectedLineTip2_Local : m_SelectedLineTip1_Local;
                }
            }
            else
            {
                if (m_SelectedLineTip1_Local.E < m_SelectedLineTip2_Local.E)
                {
                    lineBaseCoord_Local = (m_Data.LineBase == LineBase.Out) ? m_SelectedLineTip2_Local : m_SelectedLineTip1_Local;
                }
                else
                {
                    lineBaseCoord_Local = (m_Data.LineBase == LineBase.Out) ? m_SelectedLineTip1_Local : m_SelectedLineTip2_Local;
                }
            }

            // Compares the coordinate values, so the other tip is the one that does not match the
            // base tip.
            notLineBaseCoord_Local = (lineBaseCoord_Local == m_SelectedLineTip1_Local) ? m_SelectedLineTip2_Local : m_SelectedLineTip1_Local;

        }

        public void DrawCadData(XSectionCadControl cadControl)
        {
            // Selection colour and width are set before any entity is added, so a picked line is
            // drawn in blue with width 3.
            cadControl.SelectionColor = System.Drawing.Color.Blue;
            cadControl.SelectionLineWidth = 3;

            // 描画データ削除
            cadControl.DeleteEntityAll();
 
            // DeleteEntityAll removes every entity from the control. InitialPhase sets the icon
            // fields to null before calling this, so the later Draw calls add new icons instead of
            // editing removed ones.
            cadControl.SetupData(m_Data.XSection);
            cadControl.SetExtentMargin(30);

            cadControl.SetLabelXSectionText(Properties.Resources.LabelXSection + m_Data.XSection.Name);

        }

        private void DrawMeasurePointIcon()
        {
            if (m_Measured)
            {
                // The icon is placed at the mirrored position on river and bridge jobs; the stored
                // local point is not changed.
                Coordinate reflectPt = ConvRiverCoord(m_ReflectPt_Local);

                if (m_CadPrismIcon == null)
                {
                    // The prism icon is created on the first measurement and only moved on later
                    // ones.
                    m_CadPrismIcon = new CadIconEntity(AppResources.LoadIcon(IconType.Prism));
                    m_CadPrismIcon.Location = reflectPt;
                    xSectionCadControl.AddEntity(m_CadPrismIcon);
                }
                else
                {
                    m_CadPrismIcon.Location = reflectPt;
                    xSectionCadControl.EditEntity(m_CadPrismIcon);
                }
            }
        }

        private void DrawGuideTargetIcon(Coordinate location)
        {
            if (m_CadTargetIcon == null)
            {
                // A single target icon is kept; a new pick moves it instead of adding another.
                m_CadTargetIcon = new CadIconEntity(AppResources.LoadIcon(IconType.Targetpo));
                m_CadTargetIcon.Location = location;
                xSectionCadControl.AddEntity(m_CadTargetIcon);
            }
            else
            {
                m_CadTargetIcon.Location = location;
                xSectionCadControl.EditEntity(m_CadTargetIcon);
            }            
        }

        private void DeleteGuideTargetIcon()
        {
            if (m_CadTargetIcon != null)
            {
                // The field is set back to null, so the next pick adds a new icon and
                // SetupButtonView disables OK in the picking phase.
                xSectionCadControl.DeleteEntity(m_CadTargetIcon);
                m_CadTargetIcon = null;
            }
        }

        private void DrawLineBaseIcon()
        {
            // The marker goes on the base tip, so a Reverse moves it to the other end of the
            // segment.
            Coordinate snapPt = ConvRiverCoord(m_lineBaseCoord_Local);

            if (m_CadLineBaseIcon == null)
            {
                m_CadLineBaseIcon = new CadIconEntity(AppResources.LoadIcon(IconType.OffsetAssist));
                m_CadLineBaseIcon.Location = snapPt;
                xSectionCadControl.AddEntity(m_CadLineBaseIcon);
            }
            else
            {
                m_CadLineBaseIcon.Location = snapPt;
                xSectionCadControl.EditEntity(m_CadLineBaseIcon);
            }           
           
        }

        private void DeleteLineBaseIcon()
        {
            if (m_CadLineBaseIcon != null)
            {
                // Setting the field to null makes the next DrawLineBaseIcon add a new marker.
                xSectionCadControl.DeleteEntity(m_CadLineBaseIcon);
                m_CadLineBaseIcon = null;
            }
        }

        private void ResumeSelectedLine()
        {
            // Brings back the highlight and base marker that picking a guide point or a page
            // change removed; it does nothing when no line is selected.
            if (m_SelectedLine != null)
            {
                xSectionCadControl.ActivateSelection(m_SelectedLine);
                DrawLineBaseIcon();
            }
        }

        private void SetViewPort()
        {
            // The return value is read as "over", and the flag handling below follows that
            // meaning. The point is in unmirrored local coordinates.
            bool over = xSectionCadControl.IsPointInViewport(m_ReflectPt_Local);
            if (m_SelectedLine != null)
            {
                // ラインあり
                if (m_Measured == true)
                {
                    // 測定済み
                    Coordinate[] extPoint = new Coordinate[3];
                    // The prism and both tips are mirrored like the drawn entities, so the zoom
                    // window covers what is on screen.
                    extPoint[0] = ConvRiverCoord(m_ReflectPt_Local);
                    extPoint[1] = ConvRiverCoord(m_SelectedLineTip1_Local);
                    extPoint[2] = ConvRiverCoord(m_SelectedLineTip2_Local);
                    var currentScale = xSectionCadControl.GetCurrentScale();
                    // Fits the prism and both tips in view, then zooms out so the icons are not at
                    // the very edge.
                    if (xSectionCadControl.ZoomWindow(extPoint))
                    {
                        xSectionCadControl.ZoomOut(35);
                    }
                }
            }
            else
            {
                // ラインなし
                if (!over)
                {
                    // With no line, the view is zoomed to the full section only in the case where
                    // the test above returned false.
                    xSectionCadControl.ZoomExtent();
                }
            }

            if (over == true)
            {
                // プリズム塗り潰した
                if (m_PrismOverExtents == true)
                {
                    // 塗り潰してしまっていた
                    xSectionCadControl.RegenExtents();
                    // Once the prism is back inside the first viewport captured on paint, the
                    // over-extents flag is cleared.
                    if (CadControl.IsPointInRect(m_ReflectPt_Local, m_StartViewPort))
                    {
                        // 最初の画面が見えた
                        m_PrismOverExtents = false;
                        return;
                    }
                }
            }
            else
            {
                // プリズム塗り潰した
                m_PrismOverExtents = true;
            }
        }

        private void DrawAssistanceLine()
        {
            DeleteAssistanceLine();

            // Helper lines are shown only while the result list has focus. They are always removed
            // first, so lost focus clears them.
            if (listView_Result.Focused == false) return;

            if (m_Measured == false) return;
            if (m_SelectedLine == null) return;

            // Only the six line-relative rows have helper lines; any other row draws nothing.
            switch (listView_Result.GetSelectedIndex())
            {
                case (int)ResultItem.HorizontalDiffernece:
                {
                    DrawAssistanceLine_HorizontalDiffernece();
                    break;
                }
                case (int)ResultItem.HeightDifference:
                {
                    DrawAssistanceLine_HeightDifference();
                    break;
                }
                case (int)ResultItem.PerpendicularDiffernece:
                {
                    DrawAssistanceLine_PerpendicularDiffernece();
                   break;
                }
                case (int)ResultItem.MeasurePointSlopeLength:
                {
                    DrawAssistanceLine_MeasurePointSlopeLength();
                    break;
                }
                case (int)ResultItem.HeightStartPoint:
                {
                    DrawAssistanceLine_HeightStartPoint();
                    break;
                }
                case (int)ResultItem.HorizontalStartPoint:
                {
                    DrawAssistanceLine_HorizontalStartPoint();
                    break;
                }

            }
        }

        private void DeleteAssistanceLine()
        {
            // Removes every tracked helper line from the view before the list is emptied, so no
            // entity is left behind.
            foreach (CadLineEntity line in m_CadAssistanceLines)
            {
                xSectionCadControl.DeleteEntity(line);
            }
            m_CadAssistanceLines.Clear();
        }

        private void DrawAssistanceLine_HorizontalDiffernece()
        {
            // The solid line runs from the prism to the H crossing. When the crossing lies past
            // the segment's height range, a dashed line joins it to the nearer end. Example: tips
            // at N 10 and 12 with the crossing at N 13 give a dashed line to the tip at 12.
            if (m_Data.HorizontalDifference == Distance.DataEmpty) return;

            //prism-inter
            CadDrawAssistanceLine(m_ReflectPt_Local, m_IntPtH_Local,AssistanceLine.Main);

            //inter-max_slove
            if (m_IntPtH_Local.N > Math.Max(m_SelectedLineTip1_Local.N, m_SelectedLineTip2_Local.N))
            {
                CadDrawAssistanceLine(m_IntPtH_Local, m_SelectedLineTip1_Local.N > m_SelectedLineTip2_Local.N ? m_SelectedLineTip1_Local : m_SelectedLineTip2_Local, AssistanceLine.Sub);
                return;
            }

            //inter-min_slove
            if (m_IntPtH_Local.N < Math.Min(m_SelectedLineTip1_Local.N, m_SelectedLineTip2_Local.N))
            {
                CadDrawAssistanceLine(m_IntPtH_Local, m_SelectedLineTip1_Local.N < m_SelectedLineTip2_Local.N ? m_SelectedLineTip1_Local : m_SelectedLineTip2_Local, AssistanceLine.Sub);
                return;
            }

        }

        private void DrawAssistanceLine_HeightDifference()
        {
            // Same as the horizontal case along the other axis: a solid line from the prism to the
            // V crossing, and a dashed line to the nearer tip when the crossing lies outside the
            // segment's E range.
            if (m_Data.HeightDifference == Distance.DataEmpty) return;

            //prism-inter
            CadDrawAssistanceLine(m_ReflectPt_Local, m_IntPtV_Local,AssistanceLine.Main);

            //inter-max_slove
            if (m_IntPtV_Local.E > Math.Max(m_SelectedLineTip1_Local.E, m_SelectedLineTip2_Local.E))
            {
                CadDrawAssistanceLine(m_IntPtV_Local, m_SelectedLineTip1_Local.E > m_SelectedLineTip2_Local.E ? m_SelectedLineTip1_Local : m_SelectedLineTip2_Local, AssistanceLine.Sub);
                return;
            }

            //inter-min_slove
            if (m_IntPtV_Local.E < Math.Min(m_SelectedLineTip1_Local.E, m_SelectedLineTip2_Local.E))
            {
                CadDrawAssistanceLine(m_IntPtV_Local, m_SelectedLineTip1_Local.E < m_SelectedLineTip2_Local.E ? m_SelectedLineTip1_Local : m_SelectedLineTip2_Local, AssistanceLine.Sub);
                return;
            }

        }

        private void DrawAssistanceLine_PerpendicularDiffernece()
        {
            // Solid line from the prism to the foot of the perpendicular, and a dashed extension
            // to the nearer tip when the foot lies outside the segment's E range.
            if (m_Data.PerpendicularDiffernece == Distance.DataEmpty) return;

            //prism-inter
            CadDrawAssistanceLine(m_ReflectPt_Local, m_IntPtT_Local,AssistanceLine.Main);

            //inter-max_slove
            if (m_IntPtT_Local.E > Math.Max(m_SelectedLineTip1_Local.E, m_SelectedLineTip2_Local.E))
            {
                CadDrawAssistanceLine(m_IntPtT_Local, m_SelectedLineTip1_Local.E > m_SelectedLineTip2_Local.E ? m_SelectedLineTip1_Local : m_SelectedLineTip2_Local, AssistanceLine.Sub);
                return;
            }

            //inter-min_slove
            if (m_IntPtT_Local.E < Math.Min(m_SelectedLineTip1_Local.E, m_SelectedLineTip2_Local.E))
            {
                CadDrawAssistanceLine(m_IntPtT_Local, m_SelectedLineTip1_Local.E < m_SelectedLineTip2_Local.E ? m_SelectedLineTip1_Local : m_SelectedLineTip2_Local, AssistanceLine.Sub);
                return;
            }

        }

        private void DrawAssistanceLine_MeasurePointSlopeLength()
        {
            // The solid line runs along the slope from the base tip to the H crossing, and the
            // dashed line shows the horizontal step from the prism to that crossing.
            if (m_Data.MeasurePointSlopeLength == Distance.DataEmpty) return;

            CadDrawAssistanceLine(m_lineBaseCoord_Local, m_IntPtH_Local,AssistanceLine.Main);
            CadDrawAssistanceLine(m_ReflectPt_Local, m_IntPtH_Local,AssistanceLine.Sub);
        }

        private void DrawAssistanceLine_HeightStartPoint()
        {
            if (m_Data.HeightStartPoint == Distance.DataEmpty) return;

            // The corner point has the prism's height and the base point's offset.
            Coordinate h = new Coordinate(m_ReflectPt_Local.N, m_lineBaseCoord_Local.E);
            CadDrawAssistanceLine(m_lineBaseCoord_Local, h,AssistanceLine.Main);
            CadDrawAssistanceLine(h, m_ReflectPt_Local,AssistanceLine.Sub);
        }

        private void DrawAssistanceLine_HorizontalStartPoint()
        {
            if (m_Data.HorizontalStartPoint == Distance.DataEmpty) return;

            // The corner point has the base tip's height and the prism's offset, so the solid line
            // is the level run and the dashed line the vertical step.
            Coordinate v = new Coordinate(m_lineBaseCoord_Local.N, m_ReflectPt_Local.E);
            CadDrawAssistanceLine(m_lineBaseCoord_Local, v,AssistanceLine.Main);
            CadDrawAssistanceLine(v, m_ReflectPt_Local,AssistanceLine.Sub);
        }

        private  void CadDrawAssistanceLine(Coordinate p1, Coordinate p2,AssistanceLine altype)
        {
            // Both ends are mirrored here, so callers pass unmirrored local points.
            p1 = ConvRiverCoord(p1);
            p2 = ConvRiverCoord(p2);

            CadLineEntity line = new CadLineEntity(p1, p2);

            // Main lines are solid and thick, sub lines are dashed. Every line is tracked so
            // DeleteAssistanceLine can remove it.
            if (altype == AssistanceLine.Main)
            {
                line.ColorNumber = 1;
                line.LineWidth = 3;
            }
            else
            {
                line.ColorNumber = 0;
                line.LineStyle = CadEntity.LineStyle.DASHED;
            }

            xSectionCadControl.AddEntity(line);
            m_CadAssistanceLines.Add(line);
        }

        /// <summary>
        /// River and bridge jobs are drawn mirrored, so the offset is negated for display only.
        /// Calculations stay in unmirrored local coordinates. Coordinate is passed by value here,
        /// so the caller's copy does not change.
        /// </summary>
        private Coordinate ConvRiverCoord(Coordinate location)
        {
            if (IsStructureTypeRiver)
            {
                location.E = -location.E;
            }
            return location;
        }

        /// <summary>
        /// Fills the slope results from the measured prism and the selected line, in cross-section
        /// local axes where N is height and E is the offset from the centre line. With no
        /// measurement every result is set to DataEmpty, and with no line only the line-relative
        /// results are cleared.
        /// </summary>
        private void CalcBatterRailParameter()
        {
            if (m_Measured == false)
            {
                m_Data.FromXSection = Distance.DataEmpty;
                m_Data.HeightDifference = Distance.DataEmpty;
                m_Data.HorizontalDifference = Distance.DataEmpty;
                m_Data.PerpendicularDiffernece = Distance.DataEmpty;
                m_Data.FromCenterPoint = Distance.DataEmpty; 
                m_Data.FromCenterLine = Distance.DataEmpty;
                m_Data.SeaLevel = Distance.DataEmpty;
                m_Data.MeasurePointSlopeLength = Distance.DataEmpty;
                m_Data.HeightStartPoint = Distance.DataEmpty;
                m_Data.HorizontalStartPoint = Distance.DataEmpty;
                return;
            }

            //solution計
            FromXSectionResult result =
                FromXSection.Calculate(m_Data.XSection, m_MeasuredCoordinate);

            //水準試算
            m_Data.SeaLevel = result.ReflectPoint.Z;



            //横断距離単独計
            m_Data.FromXSection = result.FromXSection;
            m_Data.FromCenterPoint = result.FromCenterPoint;
            m_Data.FromCenterLine = result.FromCenterLine;


            // プリズム位置計算
            m_ReflectPt_Local.N = result.ReflectPoint.Z;
            m_ReflectPt_Local.E = m_Data.FromCenterLine;

            if (m_SelectedLine != null)
            {
                //選択ラインキープ
                Line2D l = new Line2D(m_SelectedLineTip1_Local, m_SelectedLineTip2_Local);

                //第一or第二象限計算用
                double slope_angle_area =
                    Calc3PointArea(m_SelectedLineTip1_Local, m_SelectedLineTip2_Local, m_ReflectPt_Local);

                //第一or第二象限計算用の、xが0でないほうのx
                double first_or_second_quadrant_x =
                    (m_SelectedLineTip1_Local.E != 0) ? m_SelectedLineTip1_Local.E : m_SelectedLineTip2_Local.E;

                // ｖ面距離計
                Coordinate exv = new Coordinate(m_ReflectPt_Local.N - 1.0, m_ReflectPt_Local.E);
                // The second point keeps E and lowers N by 1, so rv is the vertical line through
                // the prism and its crossing with the segment lies straight above or below it.
                Line2D rv = new Line2D(m_ReflectPt_Local, exv);
                //交点求める
                m_IntPtV_Local = new Coordinate();
                // An Overlap status means no single crossing point, so the height difference is
                // left empty instead of using an unset intersection.
                if (BasicCalc2D.GetIntersect2L(rv, l, ref m_IntPtV_Local) !=
                    BasicCalc2D.Status.NotCrossPt)
                {

                    m_Data.HeightDifference =
                        m_IntPtV_Local.CalcHorizontalDistance(m_ReflectPt_Local);

                    //傾きスロープよりも変位座標が右か左かで距離の正負を切り替え
                    if (Calc3PointArea(m_SelectedLineTip1_Local, m_SelectedLineTip2_Local, m_ReflectPt_Local) > 0.0)
                    {
                        // A positive area means the prism lies to the left of tip1→tip2, and the
                        // height difference is then made negative.
                        m_Data.HeightDifference *= -1.0;
                    }

                    //基線を超えていたらエラー
                    if (CanGetOnTargetFromBaseTo(m_ReflectPt_Local.E,
                        m_lineBaseCoord_Local.E,
                        m_notLineBaseCoord_Local.E) == false)
                    {
                        // The base-limit test runs on E. Example: base E -3, other tip E -8 and
                        // prism E -5 pass; a prism at E -1 lies past the base away from the other
                        // tip and empties the result.
                        m_Data.HeightDifference = Distance.DataEmpty;
                    }
                }
                else
                {
                    m_Data.HeightDifference = Distance.DataEmpty;
                }

                // ｈ面距離計
                Coordinate exh = new Coordinate(m_ReflectPt_Local.N, m_ReflectPt_Local.E + 1.0);
                // The second point keeps N and adds 1 to E, so rh is the horizontal line through
                // the prism.
                Line2D rh = new Line2D(m_ReflectPt_Local, exh);

                //交点求める
                m_IntPtH_Local = new Coordinate();
                if (BasicCalc2D.GetIntersect2L(rh, l, ref m_IntPtH_Local) !=
                    BasicCalc2D.Status.NotCrossPt)
                {

                    m_Data.HorizontalDifference =
                        m_IntPtH_Local.CalcHorizontalDistance(m_ReflectPt_Local);

                    //第二象限（右）
                    if (slope_angle_area >= 0.0)
                    {
                        // Two sign flips can apply. The second depends on the segment's side and
                        // on which tip is higher, so on a left-side segment whose tip1 is lower
                        // both flips apply and cancel out.
                        m_Data.HorizontalDifference *= -1.0;
                    }

                    //第一or第二象限で法長の傾きが逆のときは符号を反転
                    if ((first_or_second_quadrant_x < 0 && m_SelectedLineTip1_Local.N < m_SelectedLineTip2_Local.N)
                        ||
                         (first_or_second_quadrant_x >= 0 && m_SelectedLineTip1_Local.N >= m_SelectedLineTip2_Local.N))
                    {
                        m_Data.HorizontalDifference *= -1.0;
                    }

                    //基線を超えていたらエラー
                    if (CanGetOnTargetFromBaseTo(m_ReflectPt_Local.N,
                        m_lineBaseCoord_Local.N,
                        m_notLineBaseCoord_Local.N) == false)
                    {
                        // For the horizontal result the base-limit test runs on N: the prism must
                        // be at the base height or on the side that faces the other tip.
                        m_Data.HorizontalDifference = Distance.DataEmpty;
                    }
                }
                else
                {
                    m_Data.HorizontalDifference = Distance.DataEmpty;
                }

                // 垂距計
                m_IntPtT_Local = new Coordinate();
                // Foot of the perpendicular from the prism to the slope line. Its sign uses the
                // opposite test to the horizontal case: negative area means a negative
                // perpendicular distance.
                BasicCalc2D.GetIntersectPT(l, m_ReflectPt_Local, ref m_IntPtT_Local);
                // The perpendicular distance is computed for every selected line; it has no
                // base-limit test and no "empty" case.
                m_Data.PerpendicularDiffernece =
                    m_IntPtT_Local.CalcHorizontalDistance(m_ReflectPt_Local);
                if (slope_angle_area < 0.0)
                {
                    m_Data.PerpendicularDiffernece *= -1.0;
                }

                //法長を超えていないかチェック
                if (m_SelectedLineTip1_Local.E != m_SelectedLineTip2_Local.E && m_SelectedLineTip1_Local.N != m_SelectedLineTip2_Local.N)
                {
                    // Uses m_IntPtH_Local from the horizontal step above, so that step has to run
                    // first. The value is negative when the prism is above the base point.
                    m_Data.MeasurePointSlopeLength =
                           m_IntPtH_Local.CalcHorizontalDistance(m_lineBaseCoord_Local);
                    // The tips must differ in both E and N; a level or vertical segment leaves
                    // this result empty.
                    if (m_lineBaseCoord_Local.N < m_ReflectPt_Local.N)
                    {
                        m_Data.MeasurePointSlopeLength *= -1.0;
                    }
                    //基線を超えていたらエラー
                    if (CanGetOnTargetFromBaseTo(m_ReflectPt_Local.N,
                        m_lineBaseCoord_Local.N,
                        m_notLineBaseCoord_Local.N) == false)
                    {
                        m_Data.MeasurePointSlopeLength = Distance.DataEmpty;
                    }
                }
                else
                {
                    m_Data.MeasurePointSlopeLength = Distance.DataEmpty;
                }

                // 水平基線長
                m_Data.HeightStartPoint = m_lineBaseCoord_Local.N - m_ReflectPt_Local.N;

                // 垂直基線長
                m_Data.HorizontalStartPoint =
                    Math.Abs(m_lineBaseCoord_Local.E - m_ReflectPt_Local.E);
                // HeightStartPoint is base N minus prism N, so base 10 and prism 12 give -2.
                // HorizontalStartPoint is negative when the prism lies on the centre-line side of
                // the base. Example: base E -8 and prism E -5 give -3, and base E 8 and prism E 5
                // also give -3.
                if (m_lineBaseCoord_Local.E <0)
                {
                    if (m_lineBaseCoord_Local.E < m_ReflectPt_Local.E)
                    {
                       m_Data.HorizontalStartPoint *= -1.0;
                    }
                }
                else
                {
                    if (m_lineBaseCoord_Local.E >= m_ReflectPt_Local.E)
                    {
                        m_Data.HorizontalStartPoint *= -1.0;
                    }
                }
            }
            else
            {
                // Without a line only the six line-relative results are cleared; the section and
                // centre-line distances from above stay.
                m_Data.HeightDifference = Distance.DataEmpty;
                m_Data.HorizontalDifference = Distance.DataEmpty;
                m_Data.PerpendicularDiffernece = Distance.DataEmpty;
                m_Data.MeasurePointSlopeLength = Distance.DataEmpty;
                m_Data.HeightStartPoint = Distance.DataEmpty;
                m_Data.HorizontalStartPoint = Distance.DataEmpty;
            }
        }

        private double Calc3PointArea(Coordinate p1, Coordinate p2, Coordinate p3)
        {
            // Signed area of the triangle p1-p2-p3 with E as x and N as y. It is positive when p3
            // lies to the left of p1→p2 and negative to the right. Example: p1=(N0,E0),
            // p2=(N1,E1), p3=(N0,E1) gives (0·(1-0)+1·(0-0)+1·(0-1))/2 = -0.5.
            return (p1.E * (p2.N-p3.N) + p2.E * (p3.N-p1.N) + p3.E * (p1.N-p2.N)) / 2.0; 
        }

        /// <summary>
        /// Returns true when targetPt is at basePt or on the side of basePt that faces directionPt
        /// along one axis. Example: base 5 and direction 2 accept 4 and reject 6. Equal base and
        /// direction take the first branch.
        /// </summary>
        private bool CanGetOnTargetFromBaseTo(Distance targetPt, Distance basePt, Distance directionPt)
        {
            if (basePt >= directionPt)
            {
                if (targetPt <= basePt)
                {
                    return true;
                }
                else return false;
            }
            else
            {
                if (targetPt >= basePt)
                {
                    return true;
                }
                else return false;

            }
        }

        #endregion

        #region ログ出力関連

        private void LogBatterRail()
        {
            // The record is tied to the log writer and the current station of the shared data.
            LogRecord logRecord = new LogRecord(m_Data.DataCenter.LogWriter, m_Data.DataCenter.CurrentStation);
            logRecord.LogStart(TagNo.BatterRailCalc);
            // The header record comes before the child result record, and LogEnd must close it
            // before LogChildStkRail is written.
            logRecord.LogOutAtrb(AtrNo.BatterRailType, (int)m_Data.BatterRailType);
            logRecord.LogOutValue(AtrNo.OpeNo, m_Data.XSection.Name);
            if (m_Data.BatterRailType == BatterRailData.BatterRailDefMethod.UserXSection)
            {
                // The measured cross-section coordinate is written only for the UserXSection
                // method.
                logRecord.LogOutCoord(null, m_Data.UserXSectionMeasureCoordinate);
            }
            logRecord.LogEnd();

            // The memo text comes from the memo page. This runs only from its Recorded event, so
            // the page exists at that point.
            logRecord.LogChildStkRail(m_Data.TSRawData,
                                   m_Data.FromXSection,
                                   m_Data.HeightDifference,
                                   m_Data.HorizontalDifference,
                                   m_Data.PerpendicularDiffernece,
                                   m_Data.FromCenterPoint,
                                   m_Data.FromCenterLine,
                                   m_Data.SeaLevel,
                                   m_Data.MeasurePointSlopeLength,
                                   m_Data.HeightStartPoint,
                                   m_Data.HorizontalStartPoint,
                                   m_LogMemoInputForm.Memo);

        }

        private void RecordLogData()
        {
            // The memo page is added to the page set once and its Recorded event is subscribed
            // once, so a record does not run twice.
            if (m_LogMemoInputForm == null)
            {
                // The memo form is created once and reused for later records.
                m_LogMemoInputForm = new LogMemoInputForm(m_Data.DataCenter,memoForm_OnPageLoad);
                m_LogMemoInputForm.Recorded += new EventHandler(memoForm_Recorded);
                Add(m_LogMemoInputForm);
            }

            // Recording goes on in the memo page; the log itself is written when that page raises
            // Recorded.
            MoveToThePage(m_LogMemoInputForm);

        }

        private void memoForm_OnPageLoad(object sender, EventArgs e)
        {

            try
            {
                // The memo page copies its columns and rows from the result list each time it
                // loads, so it shows the values being recorded.
                m_LogMemoInputForm.InitListView(listView_Result);
                m_LogMemoInputForm.AddList(listView_Result);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void memoForm_Recorded(object sender, EventArgs e)
        {
            try
            {
                // The log is written before anything is reset, because it reads the current
                // results and the raw reading.
                LogBatterRail();
                MesBoxTimerForm.ShowRecordedMessage();

                //次の計測への準備
                m_Data.InitialObservationData();
                m_SelectedLine = null;
                m_Measured = false;
                CalcBatterRailParameter();
                UpdateResultList();
                SetupButtonView();
                DeleteLineBaseIcon();
                xSectionCadControl.ReleaseSelection();
                SetViewPort();

            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

    }
}
