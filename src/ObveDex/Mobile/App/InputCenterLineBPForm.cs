/*
 * Collects the start point (BP) of a horizontal center line. The inputs are a point name, a
 * running distance and, for the IP angle/distance method only, the angle and length to the first
 * IP. The constructor shows only the fields the current HorizontalMethod uses and connects point
 * selection through CoordSelectModule. It fills the fields from the input stacks and the shared
 * CenterLineData, then saves the method to the database. The form reads and writes state in
 * CenterLineData: TempCoord, TempGmElem, ElementList, GmElemList, IPList and PageNumber. On OK, IP
 * methods trim ElementList to one start element and rebuild the list rows from IPList, while
 * element methods reuse or create the first geometric element and rebuild rows through
 * ElementCalc. Cancel and finish first run CheckExistNewInputData, so that unsaved changes are
 * only dropped after the user confirms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// The form creates no CenterLineData of its own. It works on the instance passed to the
	/// constructor, and that same instance is shared with the other input pages.
	/// </summary>
	internal sealed class InputCenterLineBPForm : BaseFormNextPrevPicture
    {
        #region フィールド
        /// <summary>図形描画クラス</summary>
        DrawDraw m_Draw;
        /// <summary>データ保存クラス</summary>
        CenterLineData m_data;
        /// <summary>選択中?</summary>
        /// <remarks>選択中はonloadに値を入れないための変数</remarks>
        bool m_selectingFlg;
        /// <summary>
        /// Created once from DataCenter. It is bound to comboBox_PT and turns a combo selection
        /// into a SurveyCoordinate.
        /// </summary>
        private CoordSelectModule m_CoordSelect = null;
        /// <summary>
        /// Stays at -1 until an entry past the added command strings is selected.
        /// CoordSelect_SelectedIndexChangedSecond restores this index after the edit dialog closes.
        /// </summary>
        private int m_ComboBoxPt_OldSelectedIndex = -1;
        #endregion

        #region 生成時に実行
        /// <summary>
        /// The order of calls matters. m_data must be set before InitializeComponentEx switches on
        /// Method. InitializeSelectCoord must run before InitializeComponentData, because
        /// SetComboBoxItems uses m_CoordSelect.
        /// </summary>
        public InputCenterLineBPForm(CenterLineData data)
        {
            m_data = data;
            InitializeComponentEx();
            comboBox_Angle.SetRoundDecimalMax();
            // This overrides the PointName type set inside InitializeComponent, so the later
            // assignment wins.
            comboBox_PT.Type = ComboBoxStringType.Road;
            // With PageNumber at 0, InitializeComponentData shows the stored element at index 0.
            // When ElementList is empty, 0 equals Count and the page is treated as new input.
            m_data.PageNumber = 0;

            InitializeSelectCoord();

            InitializeComponentData();
            SetHelpContents();
            // The method is stored and written to the database before the user enters anything.
            SaveMethod();
            // These values replace the ones set in InitializeComponent; the end-menu text comes
            // from resources.
            ButtonCancelType = ButtonCancelType.Cancel;
            MenuItemEndString = Properties.Resources.MenuItemFinishForEdit;
        }

        #endregion

        #region private メソッド
        #region InitializeComponentEx

        /// <summary>
        /// Runs the designer setup first, then adjusts the title and field visibility for the
        /// method. Visibility matters later, because WriteComboBoxStack only writes visible fields.
        /// </summary>
        private void InitializeComponentEx()
        {
            InitializeComponent();
            pictureBox_Mes.DrawFrame = true;

            this.button_List.Icon = AppResources.LoadIcon(IconType.SelectList);
            this.button_Map.Icon = AppResources.LoadIcon(IconType.SelectMap);
            this.panel_Button.Visible = false;

            // Only IPAngDist keeps the angle and length fields visible. Every listed method hides
            // label_Type. A Method value not listed here leaves all fields visible and the title
            // unchanged.
            switch (this.m_data.Method)
            {
                case HorizontalMethod.IPCoord:
                    this.Text = Properties.Resources.InputCenterLineMethodIPCD;
                    this.label_Angle.Visible = false;
                    this.comboBox_Angle.Visible = false;
                    this.label_Length.Visible = false;
                    this.comboBox_Length.Visible = false;
                    this.label_Type.Visible = false;
                    break;
                case HorizontalMethod.IPAngDist:
                    this.Text = Properties.Resources.InputCenterLineMethodIPAD;
                    this.label_Type.Visible = false;
                    break;
                case HorizontalMethod.BearingDist:
                    this.Text = Properties.Resources.InputCenterLineMethodAngleDistance;
                    this.label_Angle.Visible = false;
                    this.comboBox_Angle.Visible = false;
                    this.label_Length.Visible = false;
                    this.comboBox_Length.Visible = false;
                    this.label_Type.Visible = false;
                    break;
                case HorizontalMethod.Element:
                    this.Text = Properties.Resources.InputCenterLineMethodElement;
                    this.label_Angle.Visible = false;
                    this.label_Length.Visible = false;
                    this.comboBox_Length.Visible = false;
                    this.comboBox_Angle.Visible = false;
                    this.label_Type.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// The null check lets repeated calls reuse the same module and only rebind its settings.
        /// </summary>
        private void InitializeSelectCoord()
        {
            if (m_CoordSelect == null) m_CoordSelect = new CoordSelectModule(m_data.DataCenter);

            m_CoordSelect.ComboBox = comboBox_PT;
            m_CoordSelect.SearchPointType = CoordSelectModule.Type.ExceptionRoadPoint;
            // Duplicate-name checks for new points are delegated to CenterLineData.ExistSameName.
            m_CoordSelect.IsExistSameName = new InputRoadCoordinateForm.IsExistSameNameDelegate(m_data.ExistSameName);
        }

        /// <summary>
        /// ComboboxのItemを作成する
        /// </summary>
        /// <param name="editFlg">編集時の場合、true。 原則修正以外でfalse</param>
        private void SetComboBoxItems(bool editFlg)
        {
            // Builds the command entries placed at the head of the combo: always the new-point
            // entry, then the edit-point entry when editFlg is true.
            // Event_comboBox_PT_SelectedIndexChanged counts these entries through AddString.
            List<string> tempList;
            tempList = new List<string>();
            tempList.Clear();
            tempList.Add(AppResources.ComboBox_NewPoint);

            //編集を含む場合の処理
            m_CoordSelect.SelectedIndexChangedSecond -= CoordSelect_SelectedIndexChangedSecond;
            // The handler is removed first, so repeated calls leave at most one subscription.
            // Removing a handler that is not subscribed has no effect in C#.
            if (editFlg)
            {
                tempList.Add(global::ObveDex.Mobile.App.Properties.Resources.ComboBox_EditPoint);
                m_CoordSelect.SelectedIndexChangedSecond += CoordSelect_SelectedIndexChangedSecond;
            }
            else
            {
                m_CoordSelect.SelectedIndexChangedSecond -= CoordSelect_SelectedIndexChangedSecond;
            }

            // The command strings are handed to the combo, which shows them ahead of any point
            // entries.
            comboBox_PT.SetAddString(tempList);
        }

        #endregion

        #region InitializeComponentData
        /// <summary>
        /// InitializeComponentData
        /// </summary>
        private void InitializeComponentData()
        {
            // Reloads every field from the stacks and from m_data. It runs from the constructor,
            // OnPageLoad and OnPageDecrement. Any exception is shown to the user, and the handler
            // stays detached if it is thrown before the reattach.
            try
            {
                //イベントOff
                comboBox_PT.SelectedIndexChanged -= new System.EventHandler(this.comboBox_PT_SelectedIndexChanged);

                //(編集時も考慮)
                SetComboBoxItems(true);
                int index = this.comboBox_PT.SelectedIndex;

                // Each combo is first filled from its stack file with a zero or empty default. The
                // stored values below then replace them where they exist.
                comboBox_PT.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.RoadPointName), string.Empty);
                comboBox_Cumulative.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.CumulativeDist), (Distance)0);
                comboBox_Angle.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.Angle), (Angle)0);
                comboBox_Length.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.Length), (Distance)0);

                // A stored running distance overrides the stack value. An empty value leaves the
                // stack value in place.
                if (this.m_data.Horizontal.CumulativeDist.HasValue)
                {
                    comboBox_Cumulative.Data = this.m_data.Horizontal.CumulativeDist;
                }

                if (this.m_data.TempGmElem != null)
                {
                    comboBox_Length.Data = this.m_data.TempGmElem.Length;
                }

                // The stored angle goes through ComboBox_Angle_Data, so it is converted to the
                // displayed convention.
                if (this.m_data.Horizontal.TangentAngle.HasValue)
                {
                    this.ComboBox_Angle_Data = this.m_data.Horizontal.TangentAngle;
                }

                // LengthToIP is applied after TempGmElem, so for the length field a stored IP
                // length takes precedence over the element length.
                if (this.m_data.Horizontal.LengthToIP.HasValue)
                {
                    comboBox_Length.Data = this.m_data.Horizontal.LengthToIP;
                }

                //次のページを表示
                if (m_data.PageNumber == m_data.ElementList.Count)
                {
                    // When the page is past the last stored element this is new input. The
                    // previous selection is kept only when a point is already held in TempCoord
                    // with a CoordID of 0.
                    if (m_data.TempCoord == null || m_data.TempCoord.CoordID != 0)
                    {
                        // Clearing the selection leaves the point field empty for a fresh start
                        // point.
                        this.comboBox_PT.SelectedIndex = -1;
                    }
                    else
                    {
                        // The held point is shown again with CoordID 0, keeping it marked as a
                        // temporary point.
                        this.comboBox_PT.SetComboBoxItems(m_data.TempCoord.PointName, m_data.TempCoord.CoordID);
                    }
                }
                else
                {
                    // PageNumber indexes ElementList directly. A PageNumber larger than Count
                    // would throw here, and the catch below would show the error.
                    int index_data = m_data.PageNumber;
                    // Otherwise the page shows the stored element at PageNumber. GmElemList is
                    // assumed to be index-aligned with ElementList whenever it is non-empty.
                    DbElementPnt element = m_data.ElementList[index_data];

                    // The stored element's name is shown with ID 0, the same marker used for
                    // points held in TempCoord.
                    comboBox_PT.SetComboBoxItems(element.PointCtrl.PointName, 0);
                    // TempCoord is rebuilt from the stored element, so a later edit or comparison
                    // works from the stored start point.
                    m_data.TempCoord = CoordinateControl.ConvertToSurveyCoordinate(element);
                    m_data.TempCoord.CoordID = 0;

                    if (m_data.GmElemList.Count > 0)
                    {
                        m_data.TempGmElem = m_data.GmElemList[index_data];
                    }
                }

                // The selection logic is run once by hand because the handler was detached while
                // the point was filled in.
                if (comboBox_PT.Text.Length > 0)
                    comboBox_PT_SelectedIndexChanged(null, null);

                //イベントOn
                comboBox_PT.SelectedIndexChanged += new System.EventHandler(this.comboBox_PT_SelectedIndexChanged);
            }
            catch (Exception ex)
            {
                // Errors are reported but not rethrown, so the form stays open with whatever
                // fields were filled.
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region WriteComboBoxStack
        /// <summary>
        /// Only visible fields are written to the stacks, so values hidden for the current method
        /// are not recorded.
        /// </summary>
        private void WriteComboBoxStack()
        {
            // comboBox_PT is not written here; only the three numeric fields have their stacks
            // updated.
            if (this.comboBox_Cumulative.Visible)
            {
                this.comboBox_Cumulative.WriteStack();
            }
            if (this.comboBox_Angle.Visible)
            {
                this.comboBox_Angle.WriteStack();
            }
            if (this.comboBox_Length.Visible)
            {
                this.comboBox_Length.WriteStack();
            }
        }
        #endregion
        #endregion

        #region protected override
        #region OnPaintDraw
        /// <summary>
        /// Draws the explanatory figure. A dotted lead-in runs to the BP at (20,13), and a line
        /// runs from there to (100,60). Only IPAngDist adds the north mark, the angle arc, the
        /// length bracket and the IP label at the far end; the other methods draw the base figure
        /// only.
        /// </summary>
        protected override void OnPaintDraw(DrawDraw draw)
        {
            Point pt1 = new Point(20, 13);
            Point pt2 = new Point(100, 60);
            // The draw object is kept in m_Draw; the drawing calls below use both m_Draw and
            // this.m_Draw, which refer to the same object.
            m_Draw = draw;

            this.m_Draw.DrawLineDot(new Point(5, 5), pt1);
            this.m_Draw.DrawLine(pt1, pt2);
            this.m_Draw.DrawString(new Point(pt1.X + 20, pt1.Y + 10), Properties.Resources.Draw_BP);
            this.m_Draw.DrawPoint(pt1);

            switch (m_data.Method)
            {
                case HorizontalMethod.IPCoord:
                    break;

                case HorizontalMethod.IPAngDist:
                    m_Draw.DrawNorth(pt1, 60);
                    m_Draw.DrawString(new Point(40, 55), Properties.Resources.Draw_HA);
                    m_Draw.DrawArcArrow(pt1, 20, 30, 90);
                    m_Draw.DrawParenthesis(pt1, pt2, -10, DrawDraw.PointType.Regular);
                    m_Draw.DrawString(new Point(70, 40), Properties.Resources.Draw_L);
                    m_Draw.DrawString(new Point(pt2.X + 10, pt2.Y + 10), Properties.Resources.Draw_IP);
                    m_Draw.DrawPoint(pt2);
                    break;

                case HorizontalMethod.BearingDist:
                    break;

                case HorizontalMethod.Element:
                    break;
            }
        }
        #endregion

        #region OnActivated
        /// <summary>
        /// Adds nothing to the base behaviour.
        /// </summary>
        protected override void OnActivated()
        {
            base.OnActivated();
        }
        #endregion

        #region OnPageLoad
        /// <summary>
        /// Every page load throws away unsaved field edits and shows m_data again.
        /// </summary>
        protected override void OnPageLoad()
        {
            //Form変数初期化
            this.InitializeComponentData();
        }
        #endregion

        #region OnPageDecrement
        protected override void OnPageDecrement()
        {
            base.OnPageDecrement();

            // After a list or map pick the page reload is skipped once, so the picked point is not
            // overwritten by InitializeComponentData.
            if (m_selectingFlg)
            {
                m_selectingFlg = false;
            }
            else
            {
                //Form変数初期化
                this.InitializeComponentData();
            }
        }
        #endregion
        #endregion

        #region イベント
        #region comboBox_PT_SelectedIndexChanged

        /// <summary>
        /// Turns a point selection into TempCoord and, while no element is stored yet, fills the
        /// running distance from the point name. It then records the selected index and resets the
        /// selection.
        /// </summary>
        private void Event_comboBox_PT_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the module returns null, only the index bookkeeping below runs.
            SurveyCoordinate coord = m_CoordSelect.SelectedIndexChanged();

            if (coord != null)
            {
                // Only a named coordinate replaces TempCoord; an unnamed result leaves the held
                // point as it was.
                if (!string.IsNullOrEmpty(coord.PointName))
                {
                    coord.CoordID = 0;
                    comboBox_PT.SetComboBoxItems(coord.PointName, coord.CoordID);
                    this.m_data.TempCoord = coord;
                }

                if (comboBox_PT.Text.Length > 0)
                {
                    // The running distance is only derived for a first entry. Once an element
                    // exists, re-selecting a point keeps the stored distance.
                    if (m_data.ElementList == null || m_data.ElementList.Count == 0)
                    {
                        //追加距離計算
                        NumberPoint Num = XSectionControl.ToNumberPoint(comboBox_PT.Text, RoadInfoPrmIO.GetPrefix(this.m_data.DataCenter), m_data.Horizontal.IntervalMain, this.m_data.Horizontal, null);
                        // A name that does not parse, or that parses without a distance, resets
                        // the field to 0 rather than keeping a stale value.
                        if (Num == null || Num.CumulativeDist == Distance.DataEmpty)
                        {
                            comboBox_Cumulative.Data = (Distance)0;
                        }
                        else
                        {
                            comboBox_Cumulative.Data = Num.CumulativeDist;
                        }
                        // Focus moves to the distance field so the user can check or correct the
                        // derived value.
                        comboBox_Cumulative.Focus();
                    }
                }
            }

            // Suppose there are two command strings. Selecting index 3 gives 3 - 2 = 1, which is
            // at least 0, so 3 is remembered. Selecting index 1 (edit) gives -1, so the remembered
            // index stays unchanged.
            int addStringCount = this.comboBox_PT.AddString.Count;
            // The leading entries of the combo box are the added command strings (new point, edit
            // point). The remembered index is only updated when a real point is selected, so a
            // later edit can restore the selection.
            if ((this.comboBox_PT.SelectedIndex- addStringCount) >= 0 )
            {
                //新規の入力フォーム → 編集 → に行った場合に、新規が追加されてインデク数がかわる
                //インデックスの数字が戻るとき（新規/編集入力からの修正）に、キャンセルインデックスを更新する（新規からの終了キャンセルに対応する)
                this.m_ComboBoxPt_OldSelectedIndex = this.comboBox_PT.SelectedIndex;
            }

            //GetSearchStringComboBoxにポイント名入力分追加）
            if (this.comboBox_PT.Items.Count > 2)
            {
                // With two command entries at 0 and 1, index 2 is the first entry after them. When
                // there is no such entry, the selection is cleared.
                this.comboBox_PT.SelectedIndex = 2;
            }
            else
            {
                this.comboBox_PT.SelectedIndex = -1;
            }
        }
        #endregion

        /// <summary>
        /// Runs when the edit-point entry is chosen; it is subscribed only while
        /// SetComboBoxItems(true) is in effect. It returns false when there is no named point to
        /// edit. It returns true once the dialog has closed, whether or not the user confirmed.
        /// </summary>
        private bool CoordSelect_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            // The handler is detached while this method changes SelectedIndex, so that setting it
            // does not re-enter the point-selection logic. Every return path must reattach it.
            this.comboBox_PT.SelectedIndexChanged -= new System.EventHandler(this.comboBox_PT_SelectedIndexChanged);
            if (this.m_data.TempCoord == null || string.IsNullOrEmpty(this.m_data.TempCoord.PointName))
            {
                // Editing needs an existing named point; without one the user is warned and the
                // selection is cleared.
                MesBox.Show(global::ObveDex.Mobile.App.Properties.Resources.MessageNotPermitEditData, MessageBoxIcon.Exclamation);

                this.comboBox_PT.SelectedIndex = -1;
                this.comboBox_PT.SelectedIndexChanged += new System.EventHandler(this.comboBox_PT_SelectedIndexChanged);
                return false;
            }


            // The edit form works on a copy, so TempCoord is only overwritten when the user
            // confirms with OK and a coordinate comes back.
            SurveyCoordinate old_data = new SurveyCoordinate(this.m_data.TempCoord);

            // The using block disposes the dialog even when ShowDialog throws.
            using (InputRoadCoordinateForm f = new InputRoadCoordinateForm(this.m_data.DataCenter, old_data, this.m_data.ExistSameName))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // Only the first returned coordinate is used, and an empty list leaves
                    // TempCoord unchanged.
                    if (f.CoordinateList.Count > 0)
                    {
                        this.m_data.TempCoord.Copy(f.CoordinateList[0]);
                        // CoordID is forced to 0 each time a point is taken over (here, on
                        // selection and on list/map pick). This marks the point as held in
                        // TempCoord rather than tied to a stored coordinate, and
                        // InitializeComponentData keys its selection on that value.
                        this.m_data.TempCoord.CoordID = 0;
                        this.comboBox_PT.SetComboBoxItems(this.m_data.TempCoord.PointName, this.m_data.TempCoord.CoordID);
                    }
                }
            }

            // This restores the point that was selected before the edit entry was chosen, so the
            // edit command does not stay selected.
            this.comboBox_PT.SelectedIndex = this.m_ComboBoxPt_OldSelectedIndex;

            this.comboBox_PT.SelectedIndexChanged += new System.EventHandler(this.comboBox_PT_SelectedIndexChanged);
            return true;
        }

        #region baseButton
        //[ｷｬﾝｾﾙ],[Esc]
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            // The checks run in order: the base-class permission, then the unsaved-data prompt,
            // then the close path for the edit mode.
            if (!IsCancelOK)
                return;

            //新規入力データの存在チェック
            if (CheckExistNewInputData())
                return;

            // INSERT and ONE close only this form. INPUTBP closes the whole input sequence without
            // confirmation, and other modes ask for confirmation first.
            if (m_data.EditMode == CenterLineData.EditModeT.INSERT || m_data.EditMode == CenterLineData.EditModeT.ONE)
            {
                // Only this page is closed; the rest of the input sequence stays open.
                this.Close();
            }
            else if (m_data.EditMode == CenterLineData.EditModeT.CONTINUOUS_BP)
            {
                //入力画面全体をクローズ
                CloseAll(false);
            }
            //修正の場合
            else
            {
                try
                {
                    // The whole input sequence is closed only when the user answers Yes.
                    if (CenterLineData.ConfirmFinish(m_data) == DialogResult.Yes)
                    {
                        //入力画面全体をクローズ
                        CloseAll(true);
                    }
                }
                catch
                {
    
                }
            }
        }

        //[保存],[F1]
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            // Validates the inputs, writes the start point into Horizontal and the element or IP
            // lists, then saves and closes. Any failed check shows the same input-check message
            // and returns before anything is written.
            try
            {
                // An empty point name is rejected before any other check.
                if (comboBox_PT.Text.Length == 0)
                {
                    MesBox.Show(global::ObveDex.Mobile.App.Properties.Resources.MessageCheckInputData,
                           MessageBoxIcon.Exclamation);
                    return;
                }

                // In IPAD mode a zero length to the IP is rejected, because the first bend needs a
                // distance.
                if (m_data.Method == HorizontalMethod.IPAngDist && comboBox_Length.Data == (Distance)0)
                {
                    MesBox.Show(global::ObveDex.Mobile.App.Properties.Resources.MessageCheckInputData,
                        MessageBoxIcon.Exclamation);
                    return;
                }

                // A null TempCoord is not caught by this check; only a held point without 2D
                // coordinates is rejected.
                if (m_data.TempCoord != null && !m_data.TempCoord.IsExist2D())
                {
                    MesBox.Show(global::ObveDex.Mobile.App.Properties.Resources.MessageCheckInputData,
                       MessageBoxIcon.Exclamation);
                    return;
                }

                // The running distance must lie within the field's Min/Max. Max is 999999.99 as
                // set in InitializeComponent.
                if (comboBox_Cumulative.Min > comboBox_Cumulative.Data
                    || comboBox_Cumulative.Data > comboBox_Cumulative.Max)
                {
                    MesBox.Show(
                           global::ObveDex.Mobile.App.Properties.Resources.MessageCheckInputData,
                           MessageBoxIcon.Exclamation);
                    return;
                }

                // Resetting to 0 makes the start element go to the first position.
                m_data.PageNumber = 0;

                this.m_data.Horizontal.CumulativeDist = comboBox_Cumulative.Data;
                // The horizontal data is marked Unfixed each time the start point is saved.
                this.m_data.Horizontal.InputStat = InputStat.Unfixed;

                //測点は
                NumberPoint num = XSectionControl.ToNumberPoint(comboBox_PT.Text, RoadInfoPrmIO.GetPrefix(this.m_data.DataCenter), this.m_data.Horizontal.IntervalMain, null, null);
                // Unlike the selection handler, Horizontal is not passed to ToNumberPoint here.
                if (num == null)
                {
                    // When the typed point name does not parse as a station, the station is
                    // derived from the running distance: station = floor(CumulativeDist /
                    // IntervalMain). For example 245.3 with an interval of 20 gives station 12.
                    int station = (int)Math.Floor((double)(this.m_data.Horizontal.CumulativeDist / this.m_data.Horizontal.IntervalMain));
                    this.m_data.Horizontal.StartStationNO = station;
                    // The remainder past that station becomes the added distance, rounded to the
                    // cumulative-distance precision. In the same example 245.3 - 12*20 = 5.3.
                    this.m_data.Horizontal.StartAddDist = Distance.Round(this.m_data.Horizontal.CumulativeDist - station * this.m_data.Horizontal.IntervalMain
                        , DistanceUnit.Meter, RoadTools.GetCumulativeDistPrecision());
                }
                else
                {
                    // A parsed point name supplies the station number and added distance directly,
                    // and the running distance is not used for them.
                    this.m_data.Horizontal.StartStationNO =  num.StationNO;
                    this.m_data.Horizontal.StartAddDist = num.AddDist;
                }

                m_data.Horizontal.TangentAngle = this.ComboBox_Angle_Data;
                m_data.Horizontal.Method = m_data.Method;

                //曲線要素化しないパターン
                if (m_data.Method == HorizontalMethod.IPAngDist
                    || m_data.Method == HorizontalMethod.IPCoord)
                {
                    // An empty IP list is created on first use, so the loop below can always
                    // enumerate it.
                    if (m_data.IPList == null)
                    {
                        m_data.IPList = new List<DbPI>();
                    }

                    //要素生成しないパターン
                    if (m_data.ElementList.Count > 0)
                    {
                        // Any stored geometric elements are cleared. Every element except the
                        // first is deleted from the database, so ElementList ends with only the
                        // start element.
                        m_data.ClearGmElement();
                        DbElementPnt temp_firstElemnt = m_data.ElementList[0];
                        foreach (DbElementPnt element in m_data.ElementList)
                        {
                            if (temp_firstElemnt != element)
                            {
                                m_data.DeleteElementFromDB(element);
                            }
                        }
                        m_data.ElementList.Clear();
                        m_data.ElementList.Add(temp_firstElemnt);
                    }

                    // AddElementList is called with PageNumber 0, which was reset above, so the
                    // start point always goes to position 0.
                    this.m_data.AddElementList(this.m_data.TempCoord, this.m_data.PageNumber);
                    // PageNumber is moved on here, but it is set again before the list selection
                    // changes.
                    this.m_data.PageNumber++;


                    if (m_data.ElementList.Count > 0)
                    {
                        // The first list row is built from the start element with the entered
                        // length and angle. It is inserted ahead of the stored IPs.
                        DbPI ip = new DbPI();
                        ip.CoordValue = m_data.ElementList[0].CoordValue;
                        ip.PointCtrl = m_data.ElementList[0].PointCtrl;
                        ip.Distance = this.comboBox_Length.Data;
                        ip.IA = this.ComboBox_Angle_Data;

                        // The IP distance and angle are mirrored into Horizontal, so that
                        // CheckExistNewInputData can compare them on the next visit.
                        m_data.Horizontal.LengthToIP = ip.Distance;
                        m_data.Horizontal.TangentAngle = ip.IA;
                        // The start-point row is listed at 0, and the existing IPs follow from
                        // position 1 in their list order.
                        m_data.AddListView(0, ip);

                        if (m_data.IPList.Count > 0)
                        {
                            int position = 1;
                            foreach (DbPI pi in m_data.IPList)
                            {
                                this.m_data.AddListView(position++, pi);
                            }
                        }
                    }
                }
                else
                {
                    //平面要素化するパターン
                    this.m_data.AddElementList(this.m_data.TempCoord, this.m_data.PageNumber);
                    this.m_data.PageNumber++;

                    DbGmElement gmElem = null;
                    // The element methods reuse the first existing geometric element so that its
                    // other values survive a re-entry of the start point. Only the running
                    // distance, and for AngleDistance the angle, are overwritten.
                    if (m_data.GmElemList.Count > 0)
                    {
                        gmElem = m_data.GmElemList[0];
                        gmElem.CumulativeDist = comboBox_Cumulative.Data;
                    }
                    else
                    {
                        gmElem = new DbGmElement();
                        gmElem.CumulativeDist = comboBox_Cumulative.Data;
                    }

                    if (m_data.Method == HorizontalMethod.BearingDist)
                    {
                        gmElem.TangentAngle = this.ComboBox_Angle_Data;
                    }

                    // TempGmElem is set before CreateListView, which reads it from m_data.
                    m_data.TempGmElem = gmElem;
                    ElementCalc.CreateListView(m_data);
                }

                // The horizontal data is saved first; the stack files are written only after that
                // save succeeds.
                this.m_data.Horizontal.UpdateToDB(this.m_data.DataCenter.DBConnection);
                WriteComboBoxStack();
                // Clearing TempCoord means the next visit to this page starts from the stored
                // element, not from the held point.
                this.m_data.TempCoord = null;
                // After saving, the list selection moves to the next page (1), except in ONE mode,
                // which stays on the start point.
                if (m_data.EditMode != CenterLineData.EditModeT.ONE) m_data.PageNumber = 1;
                else m_data.PageNumber = 0;
                m_data.ListViewSelectChange(m_data.PageNumber);
                // CloseOK is the last step, so an exception earlier in this block leaves the form
                // open.
                CloseOK();
            }
            catch (DCException dcEx)
            {
                // DCException messages are shown as they are; any other exception goes through
                // ExceptionMessage.
                MesBox.Show(dcEx.Message, MessageBoxIcon.Exclamation);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //[計算終了],[Shift+F7]
        protected override void OnMenuItemEndClick(object sender, System.EventArgs e)
        {
            //新規入力データの存在チェック
            if (CheckExistNewInputData())
                return;

            // These three modes close the whole sequence without asking. Cancel, in contrast,
            // closes only this page for ONE and INSERT, and passes false to CloseAll for
            // CONTINUOUS_BP.
            if (m_data.EditMode == CenterLineData.EditModeT.CONTINUOUS_BP
                || m_data.EditMode == CenterLineData.EditModeT.ONE
                || m_data.EditMode == CenterLineData.EditModeT.INSERT)
            {
                //入力画面全体をクローズ
                CloseAll(true);
            }
            else
            {
                // Other modes close only when ConfirmFinish returns Yes.
                try
                {
                    //計算確認
                    if (CenterLineData.ConfirmFinish(m_data) == DialogResult.Yes)
                    {
                        //入力画面全体をクローズ
                        CloseAll(true);
                    }
                }
                catch
                {

                }
            }
        }

        //[座標ﾚｽﾄｱ],[F3]
        private void Event_ButtonList_Click(object sender, EventArgs e)
        {
            try
            {
                // The flag is set before the list opens, so the page reload that follows does not
                // overwrite the picked point.
                this.m_selectingFlg = true;
                // The list reports its pick through listmap_ButtonOK_Click.
                this.m_data.ListButton(listmap_ButtonOK_Click);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //ListView,地図からのコールバック
        private void listmap_ButtonOK_Click(object sender, EventArgs e)
        {
            // The picked SurveyCoordinate arrives as sender. A sender of any other type makes the
            // cast throw, and the catch below reports it.
            try
            {
                SurveyCoordinate coordList = (SurveyCoordinate)sender;
                // As with the other ways of taking over a point, the ID is forced to 0 so the
                // point counts as held in TempCoord.
                coordList.CoordID = 0;
                comboBox_PT.SetComboBoxItems(coordList.PointName, coordList.CoordID);
                m_data.TempCoord = coordList;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //[地図],[F4]
        private void Event_ButtonMap_Click(object sender, EventArgs e)
        {
            try
            {
                // Works the same way as the list button, but uses the map picker.
                m_selectingFlg = true;
                m_data.MapButton(listmap_ButtonOK_Click);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        /// <summary>
        /// Picks one help topic per method; a method not listed here leaves HelpContents unchanged.
        /// </summary>
        private void SetHelpContents()
        {
            switch (m_data.Method)
            {
                case HorizontalMethod.IPCoord:
                    this.HelpContents = "road_input_ip_coord1";
                    break;
                case HorizontalMethod.BearingDist:
                    this.HelpContents = "road_input_bearing1";
                    break;
                case HorizontalMethod.Element:
                    this.HelpContents = "road_input_element1";
                    break;
                case HorizontalMethod.IPAngDist:
                    this.HelpContents = "road_input_ip_angdist1";
                    break;
            }
        }

        /// <summary>
        /// The method is saved to the database as soon as the form is created, before any point is
        /// entered.
        /// </summary>
        private void SaveMethod()
        {
            // Event_ButtonOK_Click writes the method again when it saves the start point.
            m_data.Horizontal.Method = m_data.Method;
            this.m_data.Horizontal.UpdateToDB(this.m_data.DataCenter.DBConnection);
        }

        /// <summary>
        /// 新規入力データの存在チェック
        /// </summary>
        /// <returns>true:新規入力データ有り false:新規入力データ無し</returns>
        private bool CheckExistNewInputData()
        {
            // A true result means the caller should stop and keep the form open. For example, if
            // no element is stored, a point name is typed and the user answers No to the delete
            // prompt, the method returns true and cancel does nothing.
            if (this.m_data.ElementList.Count == 0)
            {
                if (comboBox_PT.Text.Length != 0)
                {
                    // 入力データ消去しますか？
                    if ((DialogResult.Yes == MesBox.Show(Properties.Resources.QueMes_DeleteInputData, MessageBoxIcon.Question)))
                        return false;
                    else
                        return true;
                }
                return false;
            }
            // This compares the stored start point with the values on screen. TempCoord is assumed
            // to be non-null whenever an element exists. Angle and length are only compared for
            // IPAD, the only method that shows them.
            bool isEdited = false;
            // The start point counts as edited when either its coordinate or its name differs from
            // TempCoord.
            if (this.m_data.ElementList[0].CoordValue.Equals(this.m_data.TempCoord.Coordinate) == false
                || this.m_data.ElementList[0].PointCtrl.PointName != this.m_data.TempCoord.PointName)
            {
                isEdited = true;
            }
            // A non-zero Compare result means the stored and displayed distances differ after
            // rounding.
            if (RoundCalc.Compare(this.m_data.Horizontal.CumulativeDist, this.comboBox_Cumulative.Data) != 0)
            {
                isEdited = true;
            }
            if (this.m_data.Method == HorizontalMethod.IPAngDist)
            {
                if (RoundCalc.Compare(this.m_data.Horizontal.TangentAngle, this.ComboBox_Angle_Data) != 0)
                {
                    isEdited = true;
                }
                if (RoundCalc.Compare(this.m_data.Horizontal.LengthToIP, this.comboBox_Length.Data) != 0)
                {
                    isEdited = true;
                }
            }
            // All differences lead to a single prompt, and answering Yes lets the caller discard
            // the edits.
            if (isEdited)
            {
                // 編集データ消去しますか？
                if ((DialogResult.Yes == MesBox.Show(Properties.Resources.QueMes_DeleteEditData, MessageBoxIcon.Question)))
                    return false;
                else
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Angles pass through TurnHAngle in both directions, so the stored value and the displayed
        /// value use different horizontal-angle conventions. Always read and write the angle field
        /// through this property.
        /// </summary>
        private Angle ComboBox_Angle_Data
        {
            get { return BasicCalc2D.TurnHAngle(this.comboBox_Angle.Data); }
            set { comboBox_Angle.Data = BasicCalc2D.TurnHAngle(value); }
        }

        #endregion

/// <summary>
/// The handlers below are the ones InitializeComponent connects to the controls, and each only
/// forwards to its Event_ method.
/// </summary>
private void InputCenterLineBPForm_ButtonCancelClick(object sender, System.EventArgs e)
{
	Event_ButtonCancel_Click(sender,e);
}

private void InputCenterLineBPForm_ButtonOKClick(object sender, System.EventArgs e)
{
	Event_ButtonOK_Click(sender,e);
}

private void button_List_Click(object sender, System.EventArgs e)
{
	Event_ButtonList_Click(sender,e);
}

private void button_Map_Click(object sender, System.EventArgs e)
{
	Event_ButtonMap_Click(sender,e);
}

/// <summary>
/// The detach and reattach calls elsewhere name this method, which matches the subscription made in
/// InitializeComponent, so the handler count stays at one.
/// </summary>
private void comboBox_PT_SelectedIndexChanged(object sender, System.EventArgs e)
{
	Event_comboBox_PT_SelectedIndexChanged(sender,e);
}
        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The container owning the combo components is disposed along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls. It sets the input ranges: running distance up to
        /// 999999.99, and length from 0.001 to 9999.99. It also connects the OK, cancel, list, map
        /// and point-selection events. InitializeComponentEx adjusts visibility after this runs.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.button_Map = new global::ObveDex.Mobile.UIParts.BaseButton();
			this.button_List = new global::ObveDex.Mobile.UIParts.BaseButton();
			this.comboBox_PT = new global::ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_Cumulative = new global::ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.label_PT = new System.Windows.Forms.Label();
			this.label_Cumulative = new System.Windows.Forms.Label();
			this.label_TopExp = new System.Windows.Forms.Label();
			this.comboBox_Length = new global::ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.label_Length = new System.Windows.Forms.Label();
			this.comboBox_Angle = new global::ObveDex.Mobile.UIParts.ComboBoxAngle(this.components);
			this.label_Angle = new System.Windows.Forms.Label();
			this.label_Type = new System.Windows.Forms.Label();
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox_Mes
			// 
			this.pictureBox_Mes.Location = new System.Drawing.Point(22, 3);
			// 
			// textBox_Mes
			// 
			this.textBox_Mes.Font = new System.Drawing.Font("Tahoma", 9F);
			this.textBox_Mes.Location = new System.Drawing.Point(148, 3);
			this.textBox_Mes.Size = new System.Drawing.Size(28, 80);
			this.textBox_Mes.Visible = false;
			// 
			// button_First
			// 
			this.button_First.TabStop = false;
			// 
			// button_Second
			// 
			this.button_Second.TabStop = false;
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.comboBox_Length);
			this.panel_Top.Controls.Add(this.comboBox_Angle);
			this.panel_Top.Controls.Add(this.label_Type);
			this.panel_Top.Controls.Add(this.label_Angle);
			this.panel_Top.Controls.Add(this.button_Map);
			this.panel_Top.Controls.Add(this.label_Length);
			this.panel_Top.Controls.Add(this.button_List);
			this.panel_Top.Controls.Add(this.comboBox_PT);
			this.panel_Top.Controls.Add(this.comboBox_Cumulative);
			this.panel_Top.Controls.Add(this.label_PT);
			this.panel_Top.Controls.Add(this.label_Cumulative);
			this.panel_Top.Controls.Add(this.label_TopExp);
			this.panel_Top.Size = new System.Drawing.Size(352, 222);
			// 
			// panel_Bottom
			// 
			this.panel_Bottom.Location = new System.Drawing.Point(352, 26);
			this.panel_Bottom.Size = new System.Drawing.Size(192, 89);
			// 
			// panel_Button
			// 
			this.panel_Button.Location = new System.Drawing.Point(0, 235);
			// 
			// panel_ButtonOK
			// 
			this.panel_ButtonOK.Location = new System.Drawing.Point(390, 237);
			// 
			// button_Map
			// 
			this.button_Map.Font = new System.Drawing.Font("Tahoma", 11F);
			this.button_Map.ImagePosition = global::ObveDex.Mobile.UIParts.ImagePosition.Right;
			this.button_Map.Location = new System.Drawing.Point(278, 41);
			this.button_Map.Name = "button_Map";
			this.button_Map.Size = new System.Drawing.Size(70, 26);
			this.button_Map.Text = "マップ";
			this.button_Map.TabIndex = 0;
			this.button_Map.TabStop = false;
			this.button_Map.Click += new System.EventHandler(this.button_Map_Click);
			// 
			// button_List
			// 
			this.button_List.Font = new System.Drawing.Font("Tahoma", 11F);
			this.button_List.ImagePosition = global::ObveDex.Mobile.UIParts.ImagePosition.Right;
			this.button_List.Location = new System.Drawing.Point(224, 41);
			this.button_List.Name = "button_List";
			this.button_List.Size = new System.Drawing.Size(50, 26);
			this.button_List.Text = "一覧";
			this.button_List.TabIndex = 0;
			this.button_List.TabStop = false;
			this.button_List.Click += new System.EventHandler(this.button_List_Click);
			// 
			// comboBox_PT
			// 
			this.comboBox_PT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_PT.JobDepend = true;
			this.comboBox_PT.Location = new System.Drawing.Point(89, 41);
			this.comboBox_PT.Name = "comboBox_PT";
			this.comboBox_PT.Size = new System.Drawing.Size(131, 26);
			this.comboBox_PT.TabIndex = 0;
			this.comboBox_PT.Type = global::ObveDex.Mobile.UIParts.ComboBoxStringType.PointName;
			this.comboBox_PT.SelectedIndexChanged += new System.EventHandler(this.comboBox_PT_SelectedIndexChanged);
			// 
			// comboBox_Cumulative
			// 
			this.comboBox_Cumulative.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Cumulative.JobDepend = true;
			this.comboBox_Cumulative.Location = new System.Drawing.Point(140, 68);
			this.comboBox_Cumulative.Max = 999999.99;
			this.comboBox_Cumulative.Name = "comboBox_Cumulative";
			this.comboBox_Cumulative.Size = new System.Drawing.Size(160, 26);
			this.comboBox_Cumulative.TabIndex = 3;
			// 
			// label_PT
			// 
			this.label_PT.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_PT.Location = new System.Drawing.Point(15, 43);
			this.label_PT.Name = "label_PT";
			this.label_PT.Size = new System.Drawing.Size(68, 20);
			this.label_PT.TabIndex = 9;
			this.label_PT.Text = "開始点:";
			// 
			// label_Cumulative
			// 
			this.label_Cumulative.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Cumulative.Location = new System.Drawing.Point(15, 71);
			this.label_Cumulative.Name = "label_Cumulative";
			this.label_Cumulative.Size = new System.Drawing.Size(123, 20);
			this.label_Cumulative.TabIndex = 10;
			this.label_Cumulative.Text = "追加距離:";
			// 
			// label_TopExp
			// 
			this.label_TopExp.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_TopExp.Location = new System.Drawing.Point(15, 15);
			this.label_TopExp.Name = "label_TopExp";
			this.label_TopExp.Size = new System.Drawing.Size(335, 20);
			this.label_TopExp.TabIndex = 11;
			this.label_TopExp.Text = "開始点(BP)情報を入力してください。";
			// 
			// comboBox_Length
			// 
			this.comboBox_Length.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Length.JobDepend = true;
			this.comboBox_Length.Location = new System.Drawing.Point(140, 123);
			this.comboBox_Length.Max = 9999.99;
			this.comboBox_Length.Min = 0.001;
			this.comboBox_Length.Name = "comboBox_Length";
			this.comboBox_Length.Size = new System.Drawing.Size(160, 26);
			this.comboBox_Length.TabIndex = 5;
			// 
			// label_Length
			// 
			this.label_Length.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Length.Location = new System.Drawing.Point(15, 127);
			this.label_Length.Name = "label_Length";
			this.label_Length.Size = new System.Drawing.Size(123, 20);
			this.label_Length.TabIndex = 8;
			this.label_Length.Text = "IPまでの距離(L):";
			// 
			// comboBox_Angle
			// 
			this.comboBox_Angle.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Angle.JobDepend = true;
			this.comboBox_Angle.Location = new System.Drawing.Point(140, 96);
			this.comboBox_Angle.Name = "comboBox_Angle";
			this.comboBox_Angle.Size = new System.Drawing.Size(160, 26);
			this.comboBox_Angle.TabIndex = 4;
			// 
			// label_Angle
			// 
			this.label_Angle.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Angle.Location = new System.Drawing.Point(15, 99);
			this.label_Angle.Name = "label_Angle";
			this.label_Angle.Size = new System.Drawing.Size(123, 20);
			this.label_Angle.TabIndex = 7;
			this.label_Angle.Text = "BP-IPの角度(HA):";
			// 
			// label_Type
			// 
			this.label_Type.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Type.Location = new System.Drawing.Point(140, 95);
			this.label_Type.Name = "label_Type";
			this.label_Type.Size = new System.Drawing.Size(95, 20);
			this.label_Type.TabIndex = 6;
			this.label_Type.Text = "label2";
			// 
			// InputCenterLineBPForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = global::ObveDex.Mobile.UIParts.ButtonCancelType.Cancel;
			this.ClientSize = new System.Drawing.Size(544, 272);
			this.MapTsIcon = global::ObveDex.Mobile.UIParts.MapTsType.TsOnly;
			this.MenuItemEndString = "中心線入力を終了";
			this.MenuItemEndVisible = true;
			this.Name = "InputCenterLineBPForm";
			this.SIPEntType = global::ObveDex.Mobile.UIParts.SIPEntType.MoveNextControl;
			this.ButtonCancelClick += new System.EventHandler(this.InputCenterLineBPForm_ButtonCancelClick);
			this.ButtonOKClick += new System.EventHandler(this.InputCenterLineBPForm_ButtonOKClick);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Bottom.PerformLayout();
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}

        #endregion

		/// <summary>
		/// The controls that InitializeComponent creates and places in panel_Top.
		/// </summary>
		private BaseButton button_Map;
		private BaseButton button_List;
		private ComboBoxString comboBox_PT;
		private ComboBoxDistance comboBox_Cumulative;
		private Label label_PT;
		private Label label_Cumulative;
		private Label label_TopExp;
		private ComboBoxDistance comboBox_Length;
		private Label label_Length;
		private ComboBoxAngle comboBox_Angle;
		private Label label_Angle;
		private Label label_Type;
    }
}
