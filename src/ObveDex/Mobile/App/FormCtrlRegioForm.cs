/*
 * Shows the regional measurement points of a road on a CAD control and lets the user pick one,
 * either from the target combo box or by tapping a point on the drawing, then sends them on to the
 * edit, detail or calculation page, or deletes the chosen measurement. OnPageLoad fills the
 * measurement-type combo, reads the view data, draws the centre line and cross sections, then
 * calls SetupViewData, which rebuilds the target combo, redraws the point icons and sets the
 * button states. The fields m_ComboBoxBlock, m_RegioZoom and m_SelectedIcon carry state between
 * these calls and the combo-box handlers. Every close path first deletes the icon layer from the
 * shared CAD drawing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 出来形観測データ(出来形検査)画面
    /// </summary>
    public sealed class FormCtrlRegioForm : BaseFormNextPrev
    {
        /// <summary>
        /// 管理対象リストのコード一覧
        /// </summary>
        private List<string> m_ListCode = new List<string>();
        
        /// <summary>
        /// データモジュール 作業データ
        /// </summary>
        private RecordModuleData m_Data;

        /// <summary>
        /// 道路断面CADコントロールデータ
        /// </summary>
        private CadDraw m_CadDraw;
        
        /// <summary>
        /// 地域の計測ポイントレイヤの初回ズーム処理
        /// </summary>
        private bool m_RegioZoom;
        
        /// <summary>
        /// 観測値一覧情報のインスタンス
        /// </summary>
        private FormCtrlPointViewCalcForm m_FormCtrlPointViewCalc;

        /// <summary>
        /// ComboBoxの変更イベントブロック
        /// </summary>
        private bool m_ComboBoxBlock;

        /// <summary>
        /// CAD上で選択された管理対象
        /// </summary>
        private CadIconEntity m_SelectedIcon;

        /// <summary>
        /// 画面のイニシャライズ処理
        /// </summary>
        public FormCtrlRegioForm(RecordModuleData data)
        {
            // The button fields are only aliases of the base form's buttons, so SetButtonInstance
            // must run after InitializeComponent has set up those buttons and before anything
            // enables or disables them.
            Cursor.Current = Cursors.WaitCursor;
            InitializeComponent();
            SetButtonInstance();
            m_Data = data;
            // The target combo gets its icon setup from the data module here, before AddList adds
            // any item to it.
            m_Data.SetComboIcon(comboBox_CtlTarget);
            // All later drawing of lines, points, icons and layers goes through this CadDraw
            // wrapper around the designer's roadCadControl.
            m_CadDraw = new CadDraw(roadCadControl);
            roadCadControl.OperationMode = Cad.CadControl.OpeMode.None;
            Cursor.Current = Cursors.Default;
        }

        #region 外にイベント通知

        /// <summary>
        /// 戻るボタンが押された時に発生するイベント
        /// </summary>
        public event EventHandler Button_CancelClick;

        /// <summary>
        /// 削除ボタンが押された時に発生するイベント
        /// </summary>
        public event EventHandler Button_DeleteClick;

        #endregion

        #region プロパティ

        /// <summary>目標名称 （例：基準高、幅員）</summary>
        public string TargetName { get; set; }

        #endregion
        
        #region イベントの発生

        /// <summary>
        /// 戻るボタンのClickイベント送信<br />
        /// 道路断面図表示中のビュー座標を逃がす
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (Button_CancelClick != null)
                {
                    // The current viewport, not this form, is passed as the event's sender, so
                    // subscribers must read the view position from sender.
                    var viewPoint = roadCadControl.GetCurrentViewport();
                    Button_CancelClick(viewPoint, EventArgs.Empty);
                }
                m_Data.DrawFlag = false;
                // This resolves to the new Close below, so the icon layer is deleted before the
                // base form closes.
                Close();
            }
            catch (Exception f)
            {
                ExceptionMessage.Show(f);
            }
        }

        /// <summary>
        /// 詳細ボタンが押された時のイベント処理 <br />
        /// 観測値一覧に移動
        /// </summary>
        private void Event_ButtonDetail_Click(object sender, EventArgs e)
        {
            try
            {
                if (SetupDataInstance())
                {
                    MoveToTheViewCalc();
                }
            }
            catch (Exception f)
            {
                ExceptionMessage.Show(f);
            }
        }

        /// <summary>
        /// Maps the selected target to its entry in MeasurePointList and makes that entry the data
        /// module's current record; it returns false without changing anything when no measurement
        /// matches the target (index -1).
        /// </summary>
        private bool SetupDataInstance()
        {
            // 観測値一覧のリスト位置を現在選択されている位置で設定する
            var index = MeasureDataIndex;
            if (0 <= index && index < m_Data.MeasurePointList.Count)
            {
                // TypeXSection and TypeSurvey are saved here and written back at the end, so
                // whatever SetInstance or CalcFormCtrlAndRoadPos leave in them is replaced by the
                // values the screen had before.
                var xsType = m_Data.TypeXSection;
                var ctlType = m_Data.TypeSurvey;
                m_Data.CurrentListIndex = index;
                m_Data.SetInstance();
                m_Data.CoordRec = m_Data.MeasurePointList[index].SurveyCoordinate;
                m_Data.ViewData.CalcFormCtrlAndRoadPos(m_Data);
                m_Data.TypeXSection = xsType;
                m_Data.TypeSurvey = ctlType;
                return true;
            }
            return false;
        }

        private void MoveToTheViewCalc()
        {
            // The list page is created on the first detail click only and then reused, so later
            // clicks show the same page instance with the freshly set current record.
            if (m_FormCtrlPointViewCalc == null)
            {
                m_FormCtrlPointViewCalc = new FormCtrlPointViewCalcForm(m_Data);
                Add(m_FormCtrlPointViewCalc);
            }
            MoveToThePage(m_FormCtrlPointViewCalc);
        }

        /// <summary>
        /// 計算ボタンが押されたときのイベント処理 <br />
        /// 出来形計算画面に移動する
        /// </summary>
        private void Event_ButtonCalc_Click(object sender, EventArgs e)
        {
            try
            {
                // The initial value is always replaced: Area and AreaAll surveys go to the area
                // calculation page, and any other survey type goes to the length calculation page.
                var type = FormCtrlEditPage.AreaCalc;                                    // 出来形計算
                var dataType = m_Data.TypeSurvey;
                if (dataType == RecordModuleData.FormCtrlType.Area || dataType == RecordModuleData.FormCtrlType.AreaAll)
                {
                    type = FormCtrlEditPage.AreaCalc;
                }
                else
                {
                    type = FormCtrlEditPage.LengthCalc;
                }
                MoveToThePage(m_Data.GetPageInstance(type));
            }
            catch (Exception f)
            {
                ExceptionMessage.Show(f);
            }
        }

        /// <summary>
        /// 削除ボタンが押されたときのイベント処理
        /// </summary>
        private void Event_ButtonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                var index = MeasureDataIndex;
                // An index of -1, or any value outside the measurement list, makes the click do
                // nothing.
                if (0 <= index && index < m_Data.MeasurePointList.Count)
                {
                    // The page closes only when DeleteMsrPoint reports success; a failed delete
                    // leaves the screen as it was.
                    if (m_Data.DeleteMsrPoint(index, false))
                    {
                        MesBox.Show(Resources.WarMes_SelectDataAgain, MessageBoxIcon.Warning);
                        // The form closes and removes its layer before Button_DeleteClick fires,
                        // so subscribers react to a screen that is already gone.
                        Close();
                        if (Button_DeleteClick != null)
                        {
                            Button_DeleteClick(this, EventArgs.Empty);
                        }
                    }
                }
            }
            catch (Exception f)
            {
                ExceptionMessage.Show(f);
            }
        }

        /// <summary>
        /// 編集ボタンが押された時のイベント処理
        /// </summary>
        private void Event_ButtonEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (SetupDataInstance())
                {
                    MoveToThePage(m_Data.GetPageInstance(FormCtrlEditPage.Edit));
                }
            }
            catch (Exception f)
            {
                ExceptionMessage.Show(f);
            }
        }

        /// <summary>
        /// 観測種類タイプのComboBoxの変更が終了したときのイベント
        /// </summary>
        private void Event_ComboBoxMsrtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // While the block flag is set, the handler skips the change; this is how
                // SetComboBoxItems sets the stored type without rebuilding the view.
                if (!m_ComboBoxBlock)
                {
                    // 常時管理のマークは固定
                    if (m_Data.WorkerType != FormControlMeasurePoint.MeasureSectionType.ExtraFormControl)
                    {
                        // The combo index is cast straight to the enum, which relies on the items
                        // added in SetComboBoxItems (Controled, QualityInspection, BySupervisor,
                        // ByInspector) being in the same order as the enum's numeric values.
                        m_Data.WorkerType = (FormControlMeasurePoint.MeasureSectionType)comboBox_MsrType.SelectedIndex;
                        m_Data.GetMsrPntData();
                    }
                    // With ExtraFormControl the stored type and point data stay unchanged, but the
                    // view is still rebuilt.
                    SetupViewData();
                }
            }
            catch (Exception f)
            {
                ExceptionMessage.Show(f);
            }
        }

        /// <summary>
        /// 管理対象ComboBoxの変更が終了したときのイベント
        /// </summary>
        private void Event_ComboBoxCtlTarget_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A block set by OnPageLoad suppresses one redraw here; DrawRoadCadControl has
                // already placed the selection marker on that pass.
                if (!m_ComboBoxBlock)
                {
                    DrawSelectIcon_FromListIndex();
                }
                // The flag is cleared after any change, blocked or not, so each block holds for
                // one change of the target combo at most.
                m_ComboBoxBlock = false;
            }
            catch (Exception f)
            {
                ExceptionMessage.Show(f);
            }
        }

        /// <summary>
        /// CAD上で、計測ポイントが選択された時のイベント<br />
        /// 計測ポイントを選択する
        /// </summary>
        private void Event_XSectionCadControl_SelectEntity(object sender, Cad.CadControl.SelectEntityEventArgs e)
        {
            try
            {
                // sound becomes true once the selection holds any point entity; a selection with
                // no points stays silent.
                var sound = false;
                foreach (var entity in e.EntityList)
                {
                    if (entity.Type == CadEntity.EntityType.Point)
                    {
                        var point = (CadPointEntity)entity;
                        sound = true;
                        for (int i = 0; i < m_Data.RegioPointList.Count; i++)
                        {
                            // A point matches a target only when its handle equals the target's
                            // ComposedPntID and its location equals the target's coordinate by
                            // RoundCalc.Equals; points drawn in DrawRoadCadControl without setting
                            // DataHandle are among those this check can reject.
                            if (m_Data.RegioPointList[i].ComposedPntID == point.DataHandle && 
                                RoundCalc.Equals(m_Data.RegioPointList[i].Coordinate, point.Location))
                            {
                                Sound_Pic();
                                DrawSelectIcon(point.Location);
                                comboBox_CtlTarget.IconSelectIndex = i;
                                // The first matching point wins and the method returns, so the
                                // fail sound is not played.
                                return;
                            }
                        }
                    }
                }
                if (sound)
                {
                    // Reached when points were tapped but none matched a target in RegioPointList.
                    Sound_Fail();
                }
            }
            catch (Exception f)
            {
                ExceptionMessage.Show(f);
            }
        }

        private void Sound_Pic()
        {
            new Sound(Sound.CommonSound.Pic).Play();
        }

        private void Sound_Fail()
        {
            new Sound(Sound.CommonSound.Fail).Play();
        }

        #endregion

        #region 画面への描画

        /// <summary>
        /// 画面の表示イベント時に、データキャプチャ画面上のCADコントロール表示と、
        /// 画面の各コントロールの表示を行います
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // SetComboBoxItems runs first so the type combo already shows the stored
                // WorkerType before the view data is read and drawn.
                base.OnPageLoad();
                SetComboBoxItems();
                m_Data.ViewData.Read();
                roadCadControl.DrawCenterLine(m_Data.DataCenter);
                roadCadControl.DrawXSectionAll(m_Data.DataCenter);
                // Setting m_RegioZoom makes the next DrawRoadCadControl zoom the view to the point
                // icons one time.
                m_RegioZoom = true;
                // Block the target combo handler for the change that SetupViewData may cause when
                // it sets the selected index.
                m_ComboBoxBlock = true;
                SetupViewData();
                // For AreaAll and LengthAll surveys, type is true, so the type combo is locked and
                // the icon and name below the drawing are hidden.
                var type = m_Data.TypeSurvey == RecordModuleData.FormCtrlType.AreaAll || m_Data.TypeSurvey == RecordModuleData.FormCtrlType.LengthAll;
                // This runs after SetComboBoxItems, so its value replaces the ReadOnly setting
                // chosen there.
                comboBox_MsrType.ReadOnly = type;
                pictureBox_Icon.Visible = !type;
                label_Name.Visible = !type;
            }
            catch (Exception f)
            {
                ExceptionMessage.Show(f);
            }
        }

        /// <summary>
        /// 切り変わった項目のComboBoxの表示を変える
        /// </summary>
        private void SetComboBoxItems()
        {
            // Clearing first keeps repeated page loads from stacking duplicate items.
            comboBox_MsrType.Items.Clear();
            // マーク埋め込みの場合
            if (m_Data.WorkerType == FormControlMeasurePoint.MeasureSectionType.ExtraFormControl)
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
            // The block flag keeps setting the stored type's index from raising a second
            // SetupViewData through the type change handler.
            m_ComboBoxBlock = true;
            int msrIndex = (int)m_Data.WorkerType;
            // The stored type's numeric value is used as the item index when it fits, otherwise
            // item 0; e.g. a value of 2 with four items selects item 2, while with the single
            // ExtraFormControl item any value other than 0 selects item 0.
            comboBox_MsrType.SelectedIndex = (0 <= msrIndex && msrIndex < comboBox_MsrType.Items.Count) ? msrIndex : 0;
            m_ComboBoxBlock = false;
        }

        /// <summary>
        /// 道路断面CADコントロールを更新します
        /// </summary>
        private void SetupViewData()
        {
            // The combo must be rebuilt first, because DrawRoadCadControl ends by reading its
            // selected index to place the selection marker.
            SetItemToComboBox();
            DrawRoadCadControl();
            UpdateButtonEnable();
        }

        private void SetItemToComboBox()
        {
            // m_ListCode is rebuilt alongside the combo, so both hold the target codes in
            // RegioPointList order.
            m_ListCode.Clear();
            if (m_Data.MeasurePointList != null)
            {
                AddList();
                // Clamps the current index into the combo's range: e.g. 5 with three items becomes
                // 2; with no items it becomes -1 and then 0.
                if (m_Data.CurrentListIndex >= comboBox_CtlTarget.Items_Count())
                {
                    m_Data.CurrentListIndex = comboBox_CtlTarget.Items_Count() - 1;
                }
                if (m_Data.CurrentListIndex == -1)
                {
                    m_Data.CurrentListIndex = 0;
                }
                comboBox_CtlTarget.IconSelectIndex = m_Data.CurrentListIndex;
            }
            else
            {
                // Without a measurement list the combo is left as it was and no target counts as
                // current.
                m_Data.CurrentListIndex = -1;
            }
        }

        private void AddList()
        {
            comboBox_CtlTarget.Items_Clear();
            foreach (var item in m_Data.RegioPointList)
            {
                // 測定済なら赤色、未測定なら緑色
                var icon = item.MeasuredFormCtrl ? 2 : m_Data.GetNomsrIconIndex();
                FormCtrlTool.SetComboBoxIcon(ref comboBox_CtlTarget, item.Code, icon);
                m_ListCode.Add(item.Code);
            }
        }

        /// <summary>
        /// 道路断面Cadコントロールの表示を更新
        /// </summary>
        private void DrawRoadCadControl()
        {
            // Forgetting the old marker makes DrawSelectIcon create a new one on this pass instead
            // of moving an entity from an earlier drawing.
            m_SelectedIcon = null;
            // 常時管理図レイヤの表示
            m_Data.DrawRegioLine(m_CadDraw, IconLayerName, true, 1);
            var list = new List<Coordinate>();
            // 各計測ポイントのアイコン表示
            var defIcon = IconType.Fixed1;
            for (int i = 0; i < m_Data.RegioPointList.Count; i++)
            {
                // Icon choice: targets whose index is in ListIndexReg get FormCtrl1; otherwise,
                // for Controled, ByInspector and BySupervisor, measured targets get FormCtrl2;
                // everything else keeps Fixed1.
                var icon = defIcon;
                // 既に計測されている物は△に変更する
                for (int j = 0; j < m_Data.ListIndexReg.Count; j++)
                {
                    if (m_Data.ListIndexReg[j] == i)
                    {
                        icon = IconType.FormCtrl1;
                        break;
                    }
                }
                // 既に計測したら、赤の■で表示する
                if (icon == defIcon)
                {
                    if (m_Data.WorkerType == FormControlMeasurePoint.MeasureSectionType.Controled ||
                        m_Data.WorkerType == FormControlMeasurePoint.MeasureSectionType.ByInspector ||
                        m_Data.WorkerType == FormControlMeasurePoint.MeasureSectionType.BySupervisor)
                    {
                        if (m_Data.RegioPointList[i].MeasuredFormCtrl)
                        {
                            icon = IconType.FormCtrl2;
                        }
                        else if (m_Data.WorkerType == FormControlMeasurePoint.MeasureSectionType.ByInspector
                            || m_Data.WorkerType == FormControlMeasurePoint.MeasureSectionType.BySupervisor)
                        {
                            // For ByInspector or BySupervisor an unmeasured target is drawn as a
                            // bare point with no handle and no icon, and it is left out of the
                            // zoom list; e.g. a ByInspector target that is not in ListIndexReg and
                            // not measured takes this path.
                            m_CadDraw.DrawPoint(null, m_Data.RegioPointList[i].Coordinate);
                            continue;
                        }
                    }
                }
                // The handle ties the CAD point back to its target, so a tap on it can be matched
                // in the select-entity handler.
                m_CadDraw.DrawPoint(null, m_Data.RegioPointList[i].Coordinate).DataHandle = m_Data.RegioPointList[i].ComposedPntID;
                m_CadDraw.DrawIcon(icon, m_Data.RegioPointList[i].Coordinate);
                list.Add(m_Data.RegioPointList[i].Coordinate);
            }
            if (m_RegioZoom)
            {
                // Zooming happens only on the first draw after a page load; the flag is then
                // cleared so later redraws keep the user's view.
                m_CadDraw.ZoomWindow(list);
                m_RegioZoom = false;
            }
            DrawSelectIcon_FromListIndex();
        }

        private void UpdateButtonEnable()
        {
            // 観測済みの管理対象が全部ある場合の判断
            var btnEnamble = m_Data.MeasurePointList != null && m_Data.MeasurePointList.Count == m_Data.RegioPointList.Count;
            button_Calc.Enabled = btnEnamble;
            var icon = btnEnamble ? IconType.FormCtrlSolid1 : IconType.FormCtrlSolid2;
            pictureBox_Icon.Icon = AppResources.LoadIcon(icon);
            // The icon and the name label take the CAD control's background colour so they blend
            // with the drawing they sit beside.
            pictureBox_Icon.BackColor = roadCadControl.BackgroundColor;
            label_Name.Text = TargetName;
            label_Name.BackColor = roadCadControl.BackgroundColor;
        }
        #endregion

        #region 共通

        /// <summary>
        /// Write-only switch for Edit, Delete and Detail together; these act on an existing
        /// measurement, so DrawSelectIcon_FromListIndex sets them from whether the selected target
        /// is measured.
        /// </summary>
        private bool ButtonEnabled
        {
            set
            {
                button_Edit.Enabled = value;
                button_Delete.Enabled = value;
                button_Detail.Enabled = value;
            }
        }
        
        /// <summary>
        /// メニュー項目の終了が選択された際のイベント処理
        /// </summary>
        protected override void OnMenuItemEndClick(Object sender, EventArgs e)
        {
            try
            {
                // CloseAll runs only when the data module's end confirmation returns true; the
                // call resolves to the new CloseAll, which removes the layer first.
                if (m_Data.AskEndModule())
                {
                    CloseAll(true);
                }
            }
            catch (Exception f)
            {
                ExceptionMessage.Show(f);
            }
        }

        /// <summary>
        /// 計測内容のリスト位置を見て、アイコンを表示する
        /// </summary>
        private void DrawSelectIcon_FromListIndex()
        {
            int selIdx = comboBox_CtlTarget.IconSelectIndex;
            // An out-of-range selection such as -1 leaves both the marker and the button states
            // unchanged.
            if (0 <= selIdx && selIdx < m_Data.RegioPointList.Count)
            {
                var point = m_Data.RegioPointList[selIdx];
                DrawSelectIcon(point.Coordinate);
                ButtonEnabled = point.MeasuredFormCtrl;
            }
        }

        private void DrawSelectIcon(Coordinate coord)
        {
            // Only one selection marker exists at a time: it is created on first use and
            // afterwards moved and re-edited in place.
            if (m_SelectedIcon == null)
            {
                m_SelectedIcon = m_CadDraw.DrawIcon(IconType.SelectedPoint, coord);
            }
            else
            {
                m_SelectedIcon.Location = coord;
                m_CadDraw.EditEntity(m_SelectedIcon);
            }
        }

        /// <summary>
        /// 常時管理図の追加表示を非表示にする
        /// </summary>
        private void UnVisibleLayer()
        {
            if (m_CadDraw != null)
            {
                // The marker lives on this layer, so it is forgotten too; otherwise a later
                // DrawSelectIcon would edit an entity that was already deleted.
                m_CadDraw.DeleteLayer(IconLayerName);
                m_SelectedIcon = null;
            }
        }

        /// <summary>
        /// 観測種類、管理対象を考えた観測値一覧のリスト位置を取得
        /// </summary>
        /// <remarks>
        /// ・観測値一覧の観測値をレイヤに編集する時に使用
        /// </remarks>
        private int MeasureDataIndex
        {
            // Uses the target combo's SelectedIndex; -1 means no measurement belongs to the
            // selected target.
            get { return GetSelectedIndex(comboBox_CtlTarget.SelectedIndex, m_Data.RegioPointList, m_Data.MeasurePointList); }
        }

        /// <summary>
        /// 種類と管理対象の位置から観測値一覧のリスト位置を割り出す
        /// </summary>
        /// <remarks>
        /// ・CAD上の観測地点が選択されたときに使用する
        /// </remarks>
        private static int GetSelectedIndex(int index, List<ComposedPointRegio> regioPointList, List<FormControlMeasurePoint> measurePointList)
        {
            // Chain: combo index to composed point, then to its cross-section, then to the first
            // measurement with the same XSectionID and target code; if any step fails, the result
            // is -1.
            var point = FormCtrlTool.GetComposedPointRegioIndex(regioPointList, index);
            if (point != null)
            {
                var xSect = FormCtrlTool.FindXSectionDataByComposedPoint(point);
                if (xSect != null)
                {
                    for (var i = 0; i < measurePointList.Count; i++)
                    {
                        var item = measurePointList[i];
                        if (item.DbFormControlMeasurePnt.XSectionID == xSect.XSection.DbXSection.XSectionID &&
                            point.Code == item.TargetPointCode)
                        {
                            return i;
                        }
                    }
                }
            }
            return -1;
        }
        #endregion

        #region オーバー ライド
        /// <summary>
        /// These hide the base methods with new rather than override them, so the layer is removed
        /// only when the call is made through this class's type; a call through a base-class
        /// reference goes straight to the base method.
        /// </summary>
        public new void Close()
        {
            UnVisibleLayer();
            base.Close();
        }

        public new void CloseOK()
        {
            UnVisibleLayer();
            base.CloseOK();
        }

        public new void CloseAll(Boolean mode)
        {
            UnVisibleLayer();
            base.CloseAll(mode);
        }
        #endregion

        #region インスタンスの作成

        private void SetButtonInstance()
        {
            // The generic base-form buttons are given their roles here: first is Calc, second is
            // Delete, the OK button's control is Detail and third is Edit, matching the texts set
            // in InitializeComponent.
            button_Calc = button_First;
            button_Delete = button_Second;
            button_Detail = this.ButtonOK.Control;
            button_Edit = button_Third;
        }
        #endregion

        #region コントロール イベント

        /// <summary>
        /// 戻るボタンが押された時に発生するイベント
        /// </summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            // The designer-wired handlers below only forward to the Event_ methods, which hold the
            // logic and the exception handling.
            Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// 詳細ボタンが押された時に発生するイベント
        /// </summary>
        private void button_Detail_Click(object sender, EventArgs e)
        {
            Event_ButtonDetail_Click(sender, e);
        }

        /// <summary>
        /// 計算ボタンが押された時に発生するイベント
        /// </summary>
        private void button_Calc_Click(object sender, EventArgs e)
        {
            Event_ButtonCalc_Click(sender, e);
        }

        /// <summary>
        /// 削除ボタンが押された時に発生するイベント
        /// </summary>
        private void button_Delete_Click(object sender, EventArgs e)
        {
            Event_ButtonDelete_Click(sender, e);
        }

        /// <summary>
        /// 編集ボタンが押された時に発生するイベント
        /// </summary>
        private void button_Edit_Click(object sender, EventArgs e)
        {
            Event_ButtonEdit_Click(sender, e);
        }

        /// <summary>
        /// CADのSelectEntityが発生した時に発生するイベント
        /// </summary>
        private void roadCadControl_SelectEntity(object sender, Cad.CadControl.SelectEntityEventArgs e)
        {
            Event_XSectionCadControl_SelectEntity(sender, e);
        }

        /// <summary>
        /// 観測種類のComboBoxが変更したときに発生するイベント
        /// </summary>
        private void comboBox_Msrtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxMsrtype_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// 管理対象のComboBoxが変更したときに発生するイベント
        /// </summary>
        private void comboBox_CtlTarget_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxCtlTarget_SelectedIndexChanged(sender, e);
        }
        #endregion

        #region UI Designer generated code

        /// <summary>
        /// The required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// レイヤ名の名前
        /// </summary>
        private static string IconLayerName = "RegioIcon";
        /// <summary>
        /// IconLayerName names the layer used for the point icons; DrawRegioLine and DeleteLayer
        /// must both receive this same name for closing to clear the icons.
        /// </summary>
        private RoadCadControl roadCadControl;
        private CadButtonControl cadButtonControl;
        private Label label_MsrSectionType;
        private Label label_CtlTarget;
        private ComboBoxString comboBox_MsrType;
        private ComboBoxString comboBox_CtlTarget;

        /// <summary>
        /// 計算ボタン
        /// </summary>
        private BaseButton button_Calc;
        /// <summary>
        /// 編集ボタン
        /// </summary>
        private BaseButton button_Edit;
        /// <summary>
        /// 削除ボタン
        /// </summary>
        private BaseButton button_Delete;
        /// <summary>
        /// 詳細ボタン
        /// </summary>
        private BaseButton button_Detail;
        private ImageList imageList;
        private BasePictureBox pictureBox_Icon;
        private Label label_Name;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the controls it does not hold are
            // left to base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [SuppressMessage("ReSharper", "LocalizableElement")]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            comboBox_MsrType = new ComboBoxString(components);
            comboBox_CtlTarget = new ComboBoxString(components);
            label_MsrSectionType = new Label();
            label_CtlTarget = new Label();
            cadButtonControl = new CadButtonControl();
            roadCadControl = new RoadCadControl();
            imageList = new ImageList(components);
            pictureBox_Icon = new BasePictureBox();
            label_Name = new Label();
            panel_Top.SuspendLayout();
            panel_Bottom.SuspendLayout();
            panel_Button.SuspendLayout();
            SuspendLayout();
            // 
            // button_First
            //
            this.button_First.Text = "計算";
            this.button_First.Visible = true;
            this.button_First.Click += new System.EventHandler(this.button_Calc_Click);
            // 
            // button_Second
            // 
            this.button_Second.Text = "削除";
            this.button_Second.Visible = true;
            this.button_Second.Click += new System.EventHandler(this.button_Delete_Click);
            //
            // button_Third
            //
            this.button_Third.Text = "修正";
            this.button_Third.Visible = true;
            this.button_Third.Click += new System.EventHandler(this.button_Edit_Click);
            // 
            // button_Fourth
            // 
            this.button_Fourth.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            //
            // panel_Top
            //
            this.panel_Top.Controls.Add(this.comboBox_CtlTarget);
            this.panel_Top.Controls.Add(this.comboBox_MsrType);
            this.panel_Top.Controls.Add(this.label_CtlTarget);
            this.panel_Top.Controls.Add(this.label_MsrSectionType);
            this.panel_Top.Size = new System.Drawing.Size(421, 100);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.label_Name);
            this.panel_Bottom.Controls.Add(this.pictureBox_Icon);
            this.panel_Bottom.Controls.Add(this.cadButtonControl);
            this.panel_Bottom.Controls.Add(this.roadCadControl);
            this.panel_Bottom.Location = new System.Drawing.Point(0, 100);
            this.panel_Bottom.Size = new System.Drawing.Size(421, 315);
            //
            // comboBox_MsrType
            //
            this.comboBox_MsrType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_MsrType.Location = new System.Drawing.Point(106, 6);
            this.comboBox_MsrType.Name = "comboBox_MsrType";
            this.comboBox_MsrType.Size = new System.Drawing.Size(154, 26);
            this.comboBox_MsrType.TabIndex = 29;
            this.comboBox_MsrType.SelectedIndexChanged += new System.EventHandler(this.comboBox_Msrtype_SelectedIndexChanged);
            // 
            // comboBox_CtlTarget
            //
            this.comboBox_CtlTarget.DropDownListIcon = true;
            this.comboBox_CtlTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_CtlTarget.Location = new System.Drawing.Point(106, 38);
            this.comboBox_CtlTarget.Name = "comboBox_CtlTarget";
            this.comboBox_CtlTarget.Size = new System.Drawing.Size(154, 26);
            this.comboBox_CtlTarget.TabIndex = 23;
            this.comboBox_CtlTarget.SelectedIndexChanged += new System.EventHandler(this.comboBox_CtlTarget_SelectedIndexChanged);
            // 
            // label_MsrSectionType
            //
            this.label_MsrSectionType.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_MsrSectionType.Location = new System.Drawing.Point(3, 8);
            this.label_MsrSectionType.Name = "label_MsrSectionType";
            this.label_MsrSectionType.Size = new System.Drawing.Size(80, 20);
            this.label_MsrSectionType.TabIndex = 31;
            this.label_MsrSectionType.Text = "観測タイプ:";
            // 
            // label_CtlTarget
            // 
            this.label_CtlTarget.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_CtlTarget.Location = new System.Drawing.Point(3, 40);
            this.label_CtlTarget.Name = "label_CtlTarget";
            this.label_CtlTarget.Size = new System.Drawing.Size(100, 20);
            this.label_CtlTarget.TabIndex = 30;
            this.label_CtlTarget.Text = "管理対象:";
            // 
            // cadButtonControl
            // 
            this.cadButtonControl.ButtonType = ObveDex.Mobile.App.CadButtonControl.CadButtonType.WideCadButton;
            this.cadButtonControl.CadControl = roadCadControl;
            this.cadButtonControl.DisplayRateVisible = false;
            this.cadButtonControl.Location = new System.Drawing.Point(313, 4);
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = Cad.CadControl.OpeMode.None;
            this.cadButtonControl.Size = new System.Drawing.Size(32, 169);
            this.cadButtonControl.TabIndex = 3;
            //
            // roadCadControl
            // 
            this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.roadCadControl.Location = new System.Drawing.Point(0, 4);
            this.roadCadControl.Name = "roadCadControl";
            this.roadCadControl.OperationMode = Cad.CadControl.OpeMode.None;
            this.roadCadControl.ShowAzimuth = true;
            this.roadCadControl.ShowScale = true;
            this.roadCadControl.Size = new System.Drawing.Size(312, 256);
            this.roadCadControl.TabIndex = 4;
            this.roadCadControl.SelectEntity += new ObveDex.Mobile.Cad.CadControl.SelectEntityHandler(this.roadCadControl_SelectEntity);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pictureBox_Icon
            // 
            this.pictureBox_Icon.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox_Icon.Location = new System.Drawing.Point(148, 266);
            this.pictureBox_Icon.Name = "pictureBox_Icon";
            this.pictureBox_Icon.Size = new System.Drawing.Size(18, 18);
            this.pictureBox_Icon.TabIndex = 2;
            this.pictureBox_Icon.TabStop = false;
            // 
            // label_Name
            // 
            this.label_Name.Location = new System.Drawing.Point(173, 266);
            this.label_Name.Name = "label_Name";
            this.label_Name.Size = new System.Drawing.Size(139, 20);
            this.label_Name.TabIndex = 0;
            // 
            // FormCtrlRegioForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Close;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Detail;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.HelpContents = "msrdata_formctrl.ctrl_dit";
            this.MenuItemEndString = "観測値データ編集の終了";
            this.MenuItemEndVisible = true;
            this.Name = "FormCtrlRegioForm";
            this.Text = "観測値データ";
            this.ButtonOKClick += new System.EventHandler(this.button_Detail_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            panel_Top.ResumeLayout(false);
            panel_Bottom.ResumeLayout(false);
            panel_Button.ResumeLayout(false);
            ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
