/*
 * Lets the user pick the reference points P1 and P2 for a line or circular-curve offset
 * calculation, and stores them in the shared OffsetData before moving to the next page. Each point
 * has a combo box, a list button and a map button, all routed through that point's own
 * CoordSelectModule; the module's OK and second-selection callbacks write the result back into
 * m_Data.CoordP1 or CoordP2. SetBitmapAndMsg sets the titles, help text, group size and P2
 * visibility from the offset type and curve parameter method. Next validates the points and the
 * station setup, runs the curve calculation when needed, saves the combo stacks and moves to page
 * 1, but only after the page has painted since it was last activated.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    internal sealed partial class DefinitionLineFromDBForm : BaseFormNextPrevPicture
    {
        /// <summary>
        /// Shared offset data handed in by the caller; the form reads the offset type and curve
        /// method from it and writes the chosen coordinates back into it.
        /// </summary>
        OffsetData m_Data;
        /// <summary>
        /// Coordinate selection helpers bound to comboBox_P1 and comboBox_P2 in
        /// InitializeSelectCoord; they stay null on the parameterless constructor path.
        /// </summary>
        CoordSelectModule m_CoordSelectP1;
        CoordSelectModule m_CoordSelectP2;
        /// <summary>
        /// Set true in OnPaintDraw and false in OnDeactivate, so Next is ignored until the page has
        /// drawn at least once since it was last activated.
        /// </summary>
        bool m_EventPaint;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        DefinitionLineFromDBForm() : base()
        {
            // This path builds the controls and then a fresh OffsetData so SetBitmapAndMsg has
            // something to read; coordinate modules, icons and combo items are not set up here.
            InitializeComponent();

            m_Data = new OffsetData();

            SetBitmapAndMsg();
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">点データ管理クラス</param>
        public DefinitionLineFromDBForm(OffsetData data) : base()
        {
            // Order matters: m_Data must be set before InitializeSelectCoord and SetBitmapAndMsg
            // read it, and InitializeComponent must run before the modules are bound to the combo
            // boxes. Any failure is shown and the form is still constructed.
            try
            {
                m_Data = data;

                InitializeComponent();
                InitializeSelectCoord();
                SetBitmapAndMsg();

                SetIconButton();                                                // ボタンアイコンを設定

                // Runs after InitializeSelectCoord because the combo change handlers call into
                // m_CoordSelectP1 and m_CoordSelectP2.
                SetComboBoxItems();

                // Replaces the help key set by the designer with the one the shared data supplies.
                HelpContents = m_Data.GetHelpContents();
            }
            catch (Exception e)
            {
                ExceptionMessage.Show(e);
            }
        }

        #region InitializeComponent

        /// <summary>
        /// These designer-wired handlers only forward to the Event_ methods, which do the work and
        /// their own exception handling.
        /// </summary>
        void comboBox_P1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxP1_SelectedIndexChanged(sender, e);
        }
        void comboBox_P2_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxP2_SelectedIndexChanged(sender, e);
        }
        void button_ListP1_Click(object sender, EventArgs e)
        {
            Event_ButtonListP1_Click(sender, e);
        }
        void button_ListP2_Click(object sender, EventArgs e)
        {
            Event_ButtonListP2_Click(sender, e);
        }
        void button_MapP1_Click(object sender, EventArgs e)
        {
            Event_ButtonMapP1_Click(sender, e);
        }
        void button_MapP2_Click(object sender, EventArgs e)
        {
            Event_ButtonMapP2_Click(sender, e);
        }
        void button_StationSetup_Click(object sender, EventArgs e)
        {
            Event_ButtonStationSetup_Click(sender, e);
        }
        void button_Next_Click(object sender, EventArgs e)
        {
            Event_ButtonNext_Click(sender, e);
        }
        void button_Prev_Click(object sender, EventArgs e)
        {
            Event_ButtonPrev_Click(sender, e);
        }

        #endregion InitializeComponent

        #region InitializeSelectCoord

        /// <summary>
        /// 座標選択コントロールの初期化
        /// </summary>
        void InitializeSelectCoord()
        {
            // Each point gets its own module working against the same DataCenter, so P1 and P2
            // selections never share state.
            m_CoordSelectP1 = new CoordSelectModule(m_Data.DataCenter);
            {
                m_CoordSelectP1.ButtonOKClick += new EventHandler(coordSelectP1_ButtonOK_Click);
                m_CoordSelectP1.ComboBox = comboBox_P1;
                m_CoordSelectP1.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(coordSelectP1_SelectedIndexChangedSecond);
            }

            m_CoordSelectP2 = new CoordSelectModule(m_Data.DataCenter);
            {
                m_CoordSelectP2.ButtonOKClick += new EventHandler(coordSelectP2_ButtonOK_Click);
                m_CoordSelectP2.ComboBox = comboBox_P2;
                m_CoordSelectP2.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(coordSelectP2_SelectedIndexChangedSecond);
            }
        }

        #endregion InitializeSelectCoord

        #region ボタンアイコン

        /// <summary>
        /// ボタンアイコンを設定
        /// </summary>
        void SetIconButton()
        {
            button_List1.Icon = AppResources.LoadIcon(IconType.SelectList);     // 点名リスト
            button_Map1.Icon = AppResources.LoadIcon(IconType.SelectMap);      // 2次元図

            button_List2.Icon = AppResources.LoadIcon(IconType.SelectList);     // 点名リスト
            button_Map2.Icon = AppResources.LoadIcon(IconType.SelectMap);      // 2次元図
        }

        #endregion ボタンアイコン

        #region ComboBox処理

        /// <summary>
        /// コンボボックスの初期化
        /// </summary>
        void SetComboBoxItems()
        {
            // The form later treats SelectedIndex 1 as an observed coordinate: Next renames it and
            // ClearObservedCoord drops it after a station setup change.
            List<string> items = new List<string>();

            // コンボボックスに表示する文字列を設定
            items.Clear();

            items.Add(AppResources.ComboBox_NewPoint);      // 測点
            items.Add(AppResources.ComboBox_Measure);       // 測定

            comboBox_P1.SetAddString(items);
            comboBox_P2.SetAddString(items);

            // コンボボックススタックに保存されている文字列を読み込んでセット
            comboBox_P1.ReadStack(SurveyOffset.StackCoordP1, string.Empty);
            // Restores previously entered strings stored under the key from
            // SurveyOffset.StackCoordP2, e.g. "SurveyOffset\CoordP2".
            comboBox_P2.ReadStack(SurveyOffset.StackCoordP2, string.Empty);

            // Both combos start with nothing selected, so no point is chosen until the user acts.
            comboBox_P1.SelectedIndex = -1;
            comboBox_P2.SelectedIndex = -1;
        }
        /// <summary>
        /// コンボボックスからアイコン付きの文字列を選択時に、点名が選択された場合は座標ポイントを、測点・測定が選択された場合は内容を確認
        /// </summary>
        void Event_ComboBoxP1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The module turns the new combo choice into a coordinate, and that value replaces
                // P1 in the shared data.
                m_Data.CoordP1 = m_CoordSelectP1.SelectedIndexChanged();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        void Event_ComboBoxP2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                m_Data.CoordP2 = m_CoordSelectP2.SelectedIndexChanged();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion ComboBox処理

        #region 座標リスト選択

        /// <summary>
        /// 座標リスト選択画面を表示
        /// </summary>
        void Event_ButtonListP1_Click(object sender, EventArgs e)
        {
            try
            {
                // The current P1 is passed in as the starting point; the return value is not used,
                // and P1 is updated by coordSelectP1_ButtonOK_Click when the module raises
                // ButtonOKClick.
                m_CoordSelectP1.SelectListCoord(this, m_Data.CoordP1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        void Event_ButtonListP2_Click(object sender, EventArgs e)
        {
            try
            {
                m_CoordSelectP2.SelectListCoord(this, m_Data.CoordP2);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion 座標リスト選択

        #region 図面から座標取得

        /// <summary>
        /// 図面から座標取込画面を表示
        /// </summary>
        void Event_ButtonMapP1_Click(object sender, EventArgs e)
        {
            try
            {
                // As with the list button, the picked map point reaches m_Data only through the
                // module's ButtonOKClick handler.
                m_CoordSelectP1.SelectMapCoord(this, m_Data.CoordP1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        void Event_ButtonMapP2_Click(object sender, EventArgs e)
        {
            try
            {
                m_CoordSelectP2.SelectMapCoord(this, m_Data.CoordP2);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion 図面から座標取得

        #region 座標選択コントロールの処理
        /// <summary>
        /// 画面から座標を取得し、コンボボックスに設定
        /// </summary>
        void coordSelectP1_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The module's coordinate is copied into the shared data first, then the combo is
                // refreshed to show that stored value.
                m_Data.CoordP1 = m_CoordSelectP1.SurveyCoordinate;
                m_CoordSelectP1.SetComboBoxItems(m_Data.CoordP1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        void coordSelectP2_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                m_Data.CoordP2 = m_CoordSelectP2.SurveyCoordinate;
                m_CoordSelectP2.SetComboBoxItems(m_Data.CoordP2);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 点名が選択された場合は、測定画面表示
        /// </summary>
        bool coordSelectP1_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            // The && short-circuits, so the measurement form opens only when the station setup
            // check passes; otherwise false is returned and coord is left untouched. Because coord
            // is passed by ref, the measurement result is written straight into it.
            return m_Data.StationSetup.CheckStationSetup() &&
                m_CoordSelectP1.MsrForm(m_Data.StationSetup.Station, ref coord);
        }
        bool coordSelectP2_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            return m_Data.StationSetup.CheckStationSetup() &&
                m_CoordSelectP2.MsrForm(m_Data.StationSetup.Station, ref coord);
        }
        #endregion 座標選択コントロールの処理

        /// <summary>
        /// 器械点設定画面を表示
        /// </summary>
        void Event_ButtonStationSetup_Click(object sender, EventArgs e)
        {
            try
            {
                // When the station setup module reports true, coordinates measured from the
                // previous station no longer apply, so any observed P1 or P2 is dropped.
                if (m_Data.StationSetup.StationSetupModule())
                {
                    ClearObservedCoord();                                       // 測定座標をクリア
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// 点名を登録→ドラフト画面表示
        /// </summary>
        void Event_ButtonNext_Click(object sender, EventArgs e)
        {
            try
            {
                // The guards run in order: painted at least once, points valid, station set up;
                // any failure leaves the page unchanged.
                if (!m_EventPaint)
                    return;
                if (!CheckInputData())
                    return;
                if (!m_Data.StationSetup.CheckStationSetup())
                    return;

                // CalcOffset can throw BasicCalc2DException, which is caught below and shown as a
                // stop message instead of the generic error dialog.
                if (m_Data.OffsetType == OffsetType.Curve)
                {
                    // 円曲線計算
                    m_Data.CalcOffset();

                    // Only for the start/finish/radius method: when IsCheckIA is false, the user
                    // must answer Yes to continue, and any other answer stays on this page.
                    if (m_Data.CurvePrmWay == CurvePrmWay.StartFinish_Radius &&
                        !m_Data.IsCheckIA() &&
                        DialogResult.Yes != UIParts.MesBox.Show(Properties.Resources.QueMes_CurveResultsIHOver120,
                        MessageBoxIcon.Question))
                    {
                        return;
                    }
                }

                // Stacks are written only after every check has passed, so rejected input is never
                // remembered.
                comboBox_P1.WriteStack();                   // コンボボックスの値を登録
                comboBox_P2.WriteStack();

                // Observed points, at index 1, get the fixed drawing names Draw_P1 and Draw_P2
                // before the next page uses them.
                if (comboBox_P1.SelectedIndex == 1)
                {
                    m_Data.CoordP1.PointName = AppResources.Draw_P1;
                }
                if (comboBox_P2.SelectedIndex == 1)
                {
                    m_Data.CoordP2.PointName = AppResources.Draw_P2;
                }

                MoveToThePage(1);
            }
            catch (BasicCalc2DException be)
            {
                UIParts.MesBox.Show(be.Message, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 入力データのチェック
        /// </summary>
        /// <returns>チェック結果(true:OK)</returns>
        bool CheckInputData()
        {
            // A one-point curve method checks only P1; otherwise both points and their
            // distinctness are checked.
            if (m_Data.IsSelectTwoPoint())
            {
                return CheckInputData_TwoPoint();
            }
            else
            {
                return CheckInputData_OnePoint();
            }
        }
        /// <summary>
        /// 入力データのチェック(Two Point)
        /// </summary>
        /// <returns>チェック結果(true:OK)</returns>
        bool CheckInputData_TwoPoint()
        {
            // Focus goes to the first combo that fails, so the user sees which point is missing.
            if (!m_Data.CheckSelectCoord(m_Data.CoordP1))
            {
                comboBox_P1.Focus();
                return false;
            }

            if (!m_Data.CheckSelectCoord(m_Data.CoordP2))
            {
                comboBox_P2.Focus();
                return false;
            }

            // Only the two-point case checks for identical points.
            if (!CheckSameCoord())
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 入力データのチェック(One Point)
        /// </summary>
        /// <returns>チェック結果(true:OK)</returns>
        bool CheckInputData_OnePoint()
        {
            if (!m_Data.CheckSelectCoord(m_Data.CoordP1))
            {
                comboBox_P1.Focus();
                return false;
            }

            return true;
        }
        /// <summary>
        /// Compares only N and E with exact equality and ignores height: P1 (100.0, 200.0) and P2
        /// (100.0, 200.0) are rejected with a warning, while P2 (100.0, 200.0001) passes.
        /// </summary>
        public bool CheckSameCoord()
        {
            if ((m_Data.CoordP1.Coordinate.N == m_Data.CoordP2.Coordinate.N) &&
                (m_Data.CoordP1.Coordinate.E == m_Data.CoordP2.Coordinate.E))
            {
                UIParts.MesBox.Show(Properties.Resources.MsgErrorSameCoord,
                    MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 前の画面へ移動
        /// </summary>
        void Event_ButtonPrev_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes only this page, which returns control to the first page.
                Close();        // 最初のページへ
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 測量計算を中断し、終了する
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // CloseAll(true) runs only after the user confirms ending the survey.
                if (SurveyOffset.AskEndModule())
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
        /// 画面がアクティブになったら
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                // The layout is rebuilt from the shared data on every activation.
                base.OnActivated();
                SetBitmapAndMsg();

                // One-shot request carried in the shared data: observed points are cleared once
                // and the flag is reset so later activations keep the user's choices.
                if (m_Data.ClearObservedCoord)
                {
                    ClearObservedCoord();
                    m_Data.ClearObservedCoord = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 画像、メッセージ、座標選択コントロール表示の選択
        /// </summary>
        void SetBitmapAndMsg()
        {
            // In the line case both points always stay visible; only the curve case hides P2.
            if (m_Data.OffsetType == OffsetType.Line)
            {
                groupBox.Title = Properties.Resources.Title_LineBPEP;
                textBox_Mes.Text = Properties.Resources.Help_LineOffsetDB;
                label_P1.Text = Properties.Resources.View_LineP1;
                label_P2.Text = Properties.Resources.View_LineP2;
            }
            else
            {
                // Curve methods not listed here keep the previous title, message and group size.
                switch (m_Data.CurvePrmWay)
                {
                    case CurvePrmWay.StartFinish_Radius:
                    case CurvePrmWay.Finish_HA:
                        groupBox.Title = Properties.Resources.Title_CurveBPEP;
                        textBox_Mes.Text = Properties.Resources.Help_CurveOffsetDB;
                        // The taller group leaves room for the second point row; the 55-high group
                        // fits only P1.
                        groupBox.Size = NewSize(240, 80);
                        break;

                    case CurvePrmWay.Radius_HA:
                    case CurvePrmWay.Radius_Length:
                        groupBox.Title = Properties.Resources.Title_CurveBP;
                        textBox_Mes.Text = Properties.Resources.Help_CurveOffsetDBP1;
                        groupBox.Size = NewSize(240, 55);
                        break;
                }

                label_P1.Text = Properties.Resources.View_CurveP1;
                label_P2.Text = Properties.Resources.View_CurveP2;

                // P2's label, combo and both buttons are shown or hidden together so no partial
                // row remains.
                bool isTwiePoint = m_Data.IsSelectTwoPoint();
                label_P2.Visible = isTwiePoint;
                comboBox_P2.Visible = isTwiePoint;
                button_List2.Visible = isTwiePoint;
                button_Map2.Visible = isTwiePoint;
            }
            // Puts the caret at the start so the help message shows from its first line.
            textBox_Mes.SelectionStart = 0;
        }

        /// <summary>
        /// 測定座標をクリア
        /// </summary>
        void ClearObservedCoord()
        {
            // Only entries at index 1 (observed coordinates) are reset; chosen points and new
            // points are kept.
            if (comboBox_P1.SelectedIndex == 1)
            {
                comboBox_P1.SelectedIndex = -1;
                m_Data.CoordP1.Empty();
            }
            if (comboBox_P2.SelectedIndex == 1)
            {
                comboBox_P2.SelectedIndex = -1;
                m_Data.CoordP2.Empty();
            }
        }

        protected override void OnDeactivate()
        {
            base.OnDeactivate();
            // Forces a repaint before Next is accepted again after returning to this page.
            m_EventPaint = false;
        }

        protected override void OnPaintDraw(DrawDraw draw)
        {
            try
            {
                // The flag is set before drawing, so it stays set even if drawing throws.
                m_EventPaint = true;

                // 図の表示
                OffsetDraw.Draw(draw, m_Data);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
    }
}
