/*
 * Lets the user step through a list of division stakeout points, see the selected point's results,
 * and draw the instrument, every point and the selected one on a CAD layer named "DivisionLayer".
 * A point can be chosen from the combo box, with the up/down function buttons, or by picking an
 * entity on the CAD control. Combo changes go through UpdateAllView, which refreshes the list
 * view, the HD/VD labels and the button states, then redraws the layer. The OK button stores the
 * selected point as the target and moves to one stakeout-measure form, created once, that shares
 * m_Data and CadDraw. When this form becomes active again with m_Data.MeasureOK set, it redraws
 * with the observed point and then clears the flag. Every close path clears the combo and list and
 * deletes the layer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Cad;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 等分割のメインFormクラスです
    /// </summary>
    internal sealed class DivisionResultForm : BaseStakeoutResultForm
    {
        #region フィールド

        /// <summary>レイヤ名</summary>
        private const string layerName = "DivisionLayer";

        /// <summary>DivisionData クラス</summary>
        private DivisionData m_Data;

        /// <summary>上へ移動ボタン</summary>
        private BaseButton button_UpDiv;
        /// <summary>下へ移動ボタン</summary>
        private BaseButton button_DownDiv;

        /// <summary>[StakeOutMeasure]Form</summary>
        private StakeoutMeasureForm m_StakeoutForm;

        /// <summary>画面描画する際にZoomWindowをフラグで制御する</summary>
        private bool m_ZoomWindowFlag = false;

        /// <summary>パラメータ</summary>
        private StakeoutPrmIO m_Prm = new StakeoutPrmIO();
        #endregion

        #region コンストラクタ

        /// <summary>
        /// プライベートコンストラクタ
        /// </summary>
        private DivisionResultForm()
        {
            // Builds only the designer controls; no DivisionData is attached to an instance made
            // this way.
            this.InitializeComponent();
        }

        /// <summary>
        /// この型のインスタンスを初期化します
        /// </summary>
        /// <param name="data">DivisionData データ</param>
        public DivisionResultForm(DivisionData data) : base(data, true)
        {
            // Any exception during setup is reported through ExceptionMessage.Show and not
            // rethrown, so the constructor still returns an instance.
            try
            {
                this.m_Data = data;
                this.InitializeComponent();
                // Aliases ButtonOK and button_First, so it has to run after InitializeComponent.
                this.SetButtonInstance();
                this.m_Prm.Read();

                this.SetIconButton();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 上下移動のファンクションボタンにアイコンを張り付ける
        /// </summary>
        private void SetIconButton()
        {
            // The up/down buttons are not separate controls: they alias the List and Map buttons,
            // whose Click events InitializeComponent wires to the up/down handlers.
            this.button_UpDiv = this.button_List;
            this.button_DownDiv = this.button_Map;
            this.button_UpDiv.Icon = AppResources.LoadIcon(IconType.Up);
            this.button_DownDiv.Icon = AppResources.LoadIcon(IconType.Down);
            
        }
        #endregion

        #region イベントメソッド

        /// <summary>
        /// [取消]ボタンのクリックイベントです
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// [設定]ボタンのクリックイベントです
        /// </summary>
        private void Event_ButtonStakeout_Click(object sender, EventArgs e)
        {
            try
            {
                // The selected point is copied into m_Data.TargetCoordinate first, because
                // MoveToThe_StakeOutPage reads TargetCoordinate.Coordinate for TurnToCoord. With
                // nothing selected, stkInfo is null and the resulting exception is reported by the
                // catch.
                BaseStakeoutInfo stkInfo = this.GetCurrentStakeoutInfo();
                this.m_Data.TargetCoordinate = stkInfo.StakeoutCoordinate;
                // Hides this form's layer so the measure form, which draws on the same CadDraw,
                // does not show it.
                this.CadDraw.VisibleLayer(DivisionResultForm.layerName, false);

                this.MoveToThe_StakeOutPage();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>Stakeout-Measure画面へ遷移します</summary>
        private void MoveToThe_StakeOutPage()
        {
            // 引数なしで初回の場合、インスタンスを作成する
            if (this.m_StakeoutForm == null)
            {
                // Created on the first transition only and reused afterwards. It receives this
                // form, the same DivisionData, the shared CadDraw and the layer name.
                this.m_StakeoutForm = new DivisionStakeoutMeasureForm(this, this.m_Data);
                this.m_StakeoutForm.Text = this.Text;
                this.m_StakeoutForm.MenuItemEndVisible = true;
                this.m_StakeoutForm.EndMessage = Properties.Resources.QueMes_EndStakeout;

                this.m_StakeoutForm.LayerName = DivisionResultForm.layerName;
                this.m_StakeoutForm.CadDraw = this.CadDraw;
                this.Add(this.m_StakeoutForm);
            }

            // 3次元データのチェック
            this.m_StakeoutForm.CheckDimention = this.CheckDimension();
            // These two values are set on every transition, not only on creation, so a reused
            // measure form turns toward whichever point is the current target.
            this.m_StakeoutForm.TurnToCoord = this.m_Data.TargetCoordinate.Coordinate;

            this.MoveToThePage(this.m_StakeoutForm);
        }

        /// <summary>
        /// [info=]ボタンのクリックイベントです
        /// </summary>
        private void Event_ButtonPointInfo_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog is modal and disposed by the using block. The screen is redrawn only
                // when the dialog reports that it edited the data.
                using (DivisionPointInfoForm frm = new DivisionPointInfoForm(this.m_Data))
                {
                    frm.ShowDialog();

                    if (frm.Edited)
                    {
                        this.UpdateAllView();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// [コンボボックスStakeoutPt]のSelectedIndexChangedイベントです
        /// </summary>
        private void Event_ComboBoxStakeoutPt_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Every SelectedIndex change ends up here, including the ones made in code by the
                // up/down buttons, SetComboBoxSelectedIndexChange and RecordModule.
                this.UpdateAllView();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>[▲]ボタン</summary>
        private void Event_ButtonUpDiv_Click(object sender, EventArgs e)
        {
            try
            {
                // Keeps the index at 0 or above. Decrementing SelectedIndex raises
                // SelectedIndexChanged, which redraws the screen.
                if (this.comboBox_StakeoutPt.SelectedIndex > 0)
                {
                    this.comboBox_StakeoutPt.SelectedIndex--;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>[▼]ボタン</summary>
        private void Event_ButtonDownDiv_Click(object sender, EventArgs e)
        {
            try
            {
                // Keeps the index at Count-1 or below. For example, with 5 points at index 4
                // nothing happens; at index 2 the index moves to 3 and the screen is redrawn.
                if (this.comboBox_StakeoutPt.SelectedIndex < this.comboBox_StakeoutPt.Items.Count - 1)
                {
                    this.comboBox_StakeoutPt.SelectedIndex++;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #region Base読込

        /// <summary>
        /// CadControl上でエンティティが選択された時に呼ばれます
        /// </summary>
        private void Event_RoadCadControl_SelectEntity(object sender, ObveDex.Mobile.Cad.CadControl.SelectEntityEventArgs e)
        {
            try
            {
                // Hands the whole stakeout list and the pick event to the base class's
                // map-selection handling.
                this.CadPointEntitySelected(this.m_Data.StakeoutInfoList, e);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// メインフォームのロード完了イベントです
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // The flag set next makes the first DrawCadDataMain after load zoom to fit;
                // InitializeComboBox then causes that draw by selecting the starting point.
                base.OnPageLoad();

                //座標変換した後でのシェープ再作成で発生したZoomWindow
                this.m_ZoomWindowFlag = true;

                // このFormの初期化
                this.InitializeComboBox();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 画面のアクティブが変更されたときに発生します
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();
                
                // レイヤーの表示切替え
                this.CadDraw.VisibleLayer(DivisionResultForm.layerName, true);

                // 現在表示中のデータを取得
                BaseStakeoutInfo stkInfo = this.GetCurrentStakeoutInfo();

                // 測定完了時のみ表示タイミングがここ
                if (this.m_Data.MeasureOK)
                {
                    //GIS:removeIcon
                    if (this.IconIC != null)
                    {
                        // Removes the previous observed-point icon before the redraw places a new
                        // one.
                        this.CadDraw.DeleteIcon(this.IconIC);
                    }

                    // MeasureOK is still true while DrawCadDataMain runs, so the draw places the
                    // observed icon and skips the zoom logic; the flag is reset only after the
                    // draw.
                    this.UpdateListView();
                    this.UpdateHDVDLabel();
                    this.DrawCadDataMain(this.CadDraw);
                    // フラグをもとに戻しておく
                    this.m_Data.MeasureOK = false;
                }
                else
                {
                    this.DrawNormal(stkInfo);
                }

                this.ZoomWindowByViewPort();

                // 記録ボタンの制御
                this.UpdateRecordButton();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #region 自分で定義したメソッド

        /// <summary>
        /// コンボボックスStakeoutPtの初期化
        /// </summary>
        private void InitializeComboBox()
        {
            //---Stakeoutポイントの名称を追加
            this.comboBox_StakeoutPt.Items.Clear();
            // Items are point names added in list order. GetCurrentStakeoutInfo later maps the
            // selected item back to its entry by name, not by index.
            foreach (BaseStakeoutInfo stkInfo in this.m_Data.StakeoutInfoList)
            {
                this.comboBox_StakeoutPt.Items.Add(stkInfo.StakeoutCoordinate.PointName);
            }

            //---SelectedIndex初期値設定
            if (this.m_Data.OutsidePoint == true)
            {
                // Starts at index DivNum instead of the first point. DivNum has to be within
                // 0..Count-1, or the SelectedIndex setter throws ArgumentOutOfRangeException.
                this.SetComboBoxSelectedIndexChange(this.m_Data.DivNum);
            }
            else
            {
                this.SetComboBoxSelectedIndexChange(0);
            }
        }

        /// <summary>
        /// 差分割idKの変更確認
        /// </summary>
        private void SetComboBoxSelectedIndexChange(int index)
        {
            //---初期ロード時はcomboBoxのSelectedIndexがずっと0で変わらないため一度画面を更新する
            if (this.comboBox_StakeoutPt.SelectedIndex == index)
            {
                // Assigning SelectedIndex its current value raises no SelectedIndexChanged, so the
                // refresh is called directly. Either branch ends in one UpdateAllView.
                this.UpdateAllView();
            }
            else
            {
                this.comboBox_StakeoutPt.SelectedIndex = index;
            }
        }

        /// <summary>
        /// 画面中すべてを更新
        /// </summary>
        private void UpdateAllView()
        {
            // リスト部のデータ設定
            this.UpdateListView();
            // 方向角、高低角などのデータ表示設定
            this.UpdateHDVDLabel();
            // 記録ボタンの更新
            this.UpdateRecordButton();
            // 上へ移動ボタンの更新
            this.UpdateUpDownButton();

            // The CAD redraw comes last, after the list, labels and buttons have been updated from
            // the same selection.
            this.DrawCadDataMain(this.CadDraw);
        }

        /// <summary>
        /// 方向角、高低角、VDの更新
        /// </summary>
        private void UpdateHDVDLabel()
        {
            BaseStakeoutInfo stkInfo = this.GetCurrentStakeoutInfo();
            // Looks up the selected point and passes it to the base class's CalcHDVD_SetLabel.
            this.CalcHDVD_SetLabel(stkInfo);
        }

        /// <summary>
        /// 記録ボタンの更新
        /// </summary>
        private void UpdateRecordButton()
        {
            BaseStakeoutInfo stkInfo = this.GetCurrentStakeoutInfo();
        }

        /// <summary>
        /// 上/下移動ボタンの更新
        /// </summary>
        private void UpdateUpDownButton()
        {
            //---上へボタン
            if (this.comboBox_StakeoutPt.SelectedIndex <= 0)
            {
                //---上に行けない
                this.button_UpDiv.Enabled = false;

                //---下へボタンへfocusを移す
                //---しないとfocusを持つボタンが使用不可になり、Enterボタンを押しても動かなくなる
                this.button_DownDiv.Focus();
            }
            else
            {
                this.button_UpDiv.Enabled = true;
            }

            //---下へボタン
            if (this.comboBox_StakeoutPt.SelectedIndex >= this.comboBox_StakeoutPt.Items.Count - 1)
            {
                //---下に行けない
                this.button_DownDiv.Enabled = false;

                //---上へボタンへfocusを移す
                //---しないとfocusを持つボタンが使用不可になり、Enterボタンを押しても動かなくなる
                this.button_UpDiv.Focus();
            }
            else
            {
                // The two checks are independent. At index 0 of 5 only the up button is disabled.
                // A single-point list fails both checks, so both buttons end disabled and focus
                // lands on the up button, because that move happens last.
                this.button_DownDiv.Enabled = true;
            }
        }

        /// <summary>
        /// 機械点と杭芯点（計測済みなら計測点も）が収まるようにZoomWindowする
        /// </summary>
        private void ZoomWindow(BaseStakeoutInfo stakeoutInfo, SurveyCoordinate coordInst)
        {
            // The fitted window always covers the instrument and the stakeout point, and also the
            // measured point once that point is finished.
            List<SurveyCoordinate> coordList = new List<SurveyCoordinate>();
            coordList.Add(coordInst); coordList.Add(stakeoutInfo.StakeoutCoordinate);
            if (stakeoutInfo.IsStakeoutFinished() == true)
            {
                coordList.Add(stakeoutInfo.MeasureCoordinate);
            }
            
            //画面比率に沿うようにFixする
            this.CadDraw.ZoomWindow(coordList);
            coordList.Clear();
        }

        #endregion

        #region 描画用メソッド群

        /// <summary>
        /// リスト部分のデータ設定
        /// </summary>
        private void UpdateListView()
        {
            BaseStakeoutInfo stkInfo = this.GetCurrentStakeoutInfo();
            // Chooses one of four list layouts: points selected from the DB or not, each in 2D or
            // 3D form.
            if (this.m_Data.CoordSelectWay == CoordSelectWay.SelectFromDB)
            {
                // ２次元
                if (this.CheckDimension() == false)
                {
                    this.SetListViewResultsDB2D(stkInfo);
                }
                // ３次元
                else
                {
                    this.SetListViewResultsDB3D(stkInfo);
                }
            }
            else
            {
                // ２次元
                if (this.CheckDimension() == false)
                {
                    this.SetListViewResultsSV2D(stkInfo);
                }
                // ３次元
                else
                {
                    this.SetListViewResultsSV3D(stkInfo);

                }
            }
        }

        /// <summary>
        /// 座標入力方法をチェック(3D、2D)
        /// </summary>
        private bool CheckDimension()
        {
            // 選択している座標の次元を調べる
            if (this.m_Data.CoordP1.IsExist3D() == false)
            {
                // The data counts as 3D only when both CoordP1 and CoordP2 have 3D values; if
                // either lacks them, 2D layouts are used.
                return false;
            }
            if (this.m_Data.CoordP2.IsExist3D() == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 画面が非アクティブにされたときに発生します
        /// </summary>
        protected override void OnDeactivate()
        {
            // The layer stays hidden while another page is active and is shown again in
            // OnActivated.
            base.OnDeactivate();

            // レイヤーの表示切替え
            this.CadDraw.VisibleLayer(DivisionResultForm.layerName, false);
        }

        /// <summary>(virtual)メニュー項目[終了]がクリックされたときに呼ばれます</summary>
        protected override void OnMenuItemEndClick(Object sender, EventArgs e)
        {
            try
            {
                DialogResult result = MesBox.Show(Properties.Resources.QueMes_EndStakeout, MessageBoxIcon.Question);
                // Only Yes ends the session; this CloseAll call reaches this class's CloseAll,
                // which clears the form state first.
                if (DialogResult.Yes == result)
                {
                    this.CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 画面で選択中のStakeoutInfoを返す
        /// </summary>
        /// <returns>管理中の杭芯情報</returns>
        internal BaseStakeoutInfo GetCurrentStakeoutInfo()
        {
            // A SelectedIndex of -1 (nothing selected, or the items were cleared) gives null;
            // callers such as DrawCadDataMain test for that.
            if (this.comboBox_StakeoutPt.SelectedIndex < 0)
            {
                return null;
            }

            // The point is matched by name, so if two points share a name, the first one in
            // StakeoutInfoList is returned. Returns null if no name matches.
            string pt = this.comboBox_StakeoutPt.SelectedItem.ToString();

            // 管理してある杭芯ポイント情報を射影
            foreach (BaseStakeoutInfo stkInfo in this.m_Data.StakeoutInfoList)
            {
                if (stkInfo.StakeoutCoordinate.PointName == pt)
                {
                    // 現在のデータを返す
                    return stkInfo;
                }
            }

            return null;
        }

        /// <summary>
        /// すべての画面を閉じます
        /// </summary>
        public void CloseAll(bool mode)
        {
            // Clears this form's list, combo items and CAD layer before the base close logic runs.
            this.FlagInit();
            base.CloseAll(mode);
        }

        /// <summary>
        /// フラグなどを初期化
        /// </summary>
        private void FlagInit()
        {
            // データ追加したものを戻しておく
            this.listView_Result.Clear();
            this.comboBox_StakeoutPt.Items.Clear();

            // レイヤー削除
            this.CadDraw.DeleteLayer(DivisionResultForm.layerName);
        }

        /// <summary>
        /// [取消]ボタンならびに[戻る]ボタンのクリックイベントです
        /// </summary>
        public void Close()
        {
            // This method hides the base Close. Calls made through this type, such as the cancel
            // handler, clear the form state before closing.
            this.FlagInit();
            base.Close();
        }

        /// <summary>
        /// CadDrawに描画します
        /// </summary>
        /// <param name="cadDraw">処理対照のCadDraw</param>
        public void DrawCadDataMain(CadDraw cadDraw)
        {
            // レイヤーの削除と作成
            cadDraw.DeleteLayer(DivisionResultForm.layerName);
            // The layer is deleted and recreated on every draw, so icons and lines from the
            // previous selection do not pile up. IconIC is reset because the old icon went with
            // the layer.
            cadDraw.CreateLayer(DivisionResultForm.layerName);

            //GIS
            this.IconIC = null;

            BaseStakeoutInfo currentStakeInfo = this.GetCurrentStakeoutInfo();
            if (currentStakeInfo == null)
            {
                // With no selection the layer is left empty and no zoom happens.
                return;
            }

            // TS機械位置
            SurveyCoordinate coordInst = new SurveyCoordinate();
            // The instrument position comes from the station in m_Data and is drawn as a labelled
            // point with a tripod icon.
            coordInst.Coordinate = this.m_Data.Station.InstrumentCoordinate;
            
            //---CADへ座標をプロット
            cadDraw.DrawPoint("TS", coordInst);
            cadDraw.DrawIcon(IconType.CoordTripod, coordInst);

            // 各Stakeout点状態と位置をプロット
            foreach (BaseStakeoutInfo stkInfo in this.m_Data.StakeoutInfoList)
            {
                // 杭芯ポイント
                SurveyCoordinate wkStakePoint = new SurveyCoordinate(stkInfo.StakeoutCoordinate.Coordinate);
                // 杭芯ポイントの種類
                IconType ptType = StakeoutTools.GetStakeoutIconType(stkInfo);

                // Each point gets an icon chosen by StakeoutTools from its state; only the
                // selected point also gets a name label and a line from the instrument.
                cadDraw.DrawIcon(ptType, wkStakePoint);
            }

            //---CADへ座標をプロット
            SurveyCoordinate stakePoint = new SurveyCoordinate(currentStakeInfo.StakeoutCoordinate.Coordinate);
            String PointName = currentStakeInfo.StakeoutCoordinate.PointName;
            cadDraw.DrawPoint(PointName, stakePoint);

            // 計測済みの杭芯には、その位置出力
            if (currentStakeInfo.IsStakeoutFinished() == true)
            {
                // A finished point also gets an observed icon at its measured coordinate, and
                // IconIC keeps that icon so OnActivated can delete it later.
                SurveyCoordinate coordMeasure = new SurveyCoordinate(currentStakeInfo.MeasureCoordinate);

                //GIS
                this.IconIC = cadDraw.DrawIcon(IconType.CoordObserve, coordMeasure);
            }
            // Draws the line from the instrument to the selected stakeout point.
            cadDraw.DrawLine(coordInst, stakePoint);

            // 測定完了時
            if (this.m_Data.MeasureOK == true)
            {
                //GIS:icon
                Coordinate coordMeasure = currentStakeInfo.MeasureCoordinate.Coordinate;
                // After a measurement the observed icon is drawn from the raw measured Coordinate,
                // and no zoom is done.
                this.IconIC = cadDraw.DrawIcon(IconType.CoordObserve, coordMeasure);
            }
            else 
            {
                // A selection made on the map sets MapSel. That one draw keeps the current view,
                // and the flag is cleared so that later draws zoom as usual.
                if (this.MapSel == true)
                {
                    this.MapSel = false;
                }
                else
                {
                    // 初回読み込み時だけzoomを行いたいため
                    if (m_ZoomWindowFlag == true)
                    {
                        // A forced zoom, set on page load and by RecordModule, runs once and then
                        // clears the flag.
                        this.ZoomWindow(currentStakeInfo, coordInst);
                        m_ZoomWindowFlag = false;
                    }
                    else
                    {
                        // Otherwise the view is zoomed only when the selected point lies outside
                        // the visible viewport.
                        if (roadCadControl.IsPointInViewport(stakePoint.Coordinate) == false)
                        {
                            this.ZoomWindow(currentStakeInfo, coordInst);
                        }
                    }

                }
            } 
        }

        /// <summary>
        /// Marks the point as recorded, logs it, and shows the recorded message. It then moves to
        /// the next point, unless this is the last one. For example, recording at index 2 of 5
        /// selects index 3, and SelectedIndexChanged redraws with a zoom to that point.
        /// </summary>
        internal void RecordModule(BaseStakeoutInfo stakeoutInfo)
        {
            // データの格納
            stakeoutInfo.Record = true;
            // ログ記録
            this.DivisionStakeoutLog(stakeoutInfo, stakeoutInfo.MeasureCoordinate);

            // 計測OKのメッセージを表示
            MesBoxTimerFormEx.ShowRecordedMessage();

            // 最後の点ではない場合は、次の点にZoomWindowしたいため
            if (this.comboBox_StakeoutPt.SelectedIndex < this.comboBox_StakeoutPt.Items.Count - 1)
            {
                // The flag has to be set before the index changes, because the change raises
                // SelectedIndexChanged and redraws at once.
                m_ZoomWindowFlag = true;
                this.comboBox_StakeoutPt.SelectedIndex++;
            }

        }
        /// <summary>
        /// Log記録 割出し
        /// </summary>
        /// <param name="stakeoutInfo">杭芯情報</param>
        /// <param name="coordinate">測定結果</param>
        private void DivisionStakeoutLog(BaseStakeoutInfo stakeoutInfo, SurveyCoordinate coordinate)
        {
            // Builds a log entry from the DataCenter's log writer and current station. It records
            // the stakeout coordinate, the raw TS data and the measured coordinate.
            LogRecord logMem = new LogRecord(this.m_Data.DataCenter.LogWriter,
                this.m_Data.DataCenter.CurrentStation);

            // 記録方法
            logMem.LogChildStkDivision(stakeoutInfo.StakeoutCoordinate,
                stakeoutInfo.TsRawData,
                coordinate);
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container only on an explicit dispose, then lets the
            // base class release its own resources.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナのサポートに必要なメソッドです
        /// このメソッドの内容をコード エディタで変更しないでください 
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DivisionResultForm));
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // listView_Result
            resources.ApplyResources(this.listView_Result, "listView_Result");
            // roadCadControl
            resources.ApplyResources(this.roadCadControl, "roadCadControl");
            this.roadCadControl.SelectEntity += new ObveDex.Mobile.Cad.CadControl.SelectEntityHandler(this.roadCadControl_SelectEntity);
            // label_HD
            this.label_HD.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_HD, "label_HD");
            // label_VDValue
            this.label_VDValue.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_VDValue, "label_VDValue");
            // label_VD
            this.label_VD.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_VD, "label_VD");
            // label_HDValue
            this.label_HDValue.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_HDValue, "label_HDValue");
            // button_List
            resources.ApplyResources(this.button_List, "button_List");
            this.button_List.Click += new System.EventHandler(this.button_UpDiv_Click);
            // button_Map
            resources.ApplyResources(this.button_Map, "button_Map");
            this.button_Map.Click += new System.EventHandler(this.button_DownDiv_Click);
            // label_StakeoutPt
            this.label_StakeoutPt.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_StakeoutPt, "label_StakeoutPt");
            // comboBox_StakeoutPt
            resources.ApplyResources(this.comboBox_StakeoutPt, "comboBox_StakeoutPt");
            this.comboBox_StakeoutPt.SelectedIndexChanged += new System.EventHandler(this.comboBox_StakeoutPt_SelectedIndexChanged);
            // button_First
            resources.ApplyResources(this.button_First, "button_First");
            this.button_First.Click += new System.EventHandler(this.button_PointInfo_Click);
            // button_Second
            resources.ApplyResources(this.button_Second, "button_Second");

            // button_Third
            resources.ApplyResources(this.button_Third, "button_Third");

            // button_Fourth
            resources.ApplyResources(this.button_Fourth, "button_Fourth");

            // DivisionResultForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "so_div_msr";
            this.Name = "DivisionResultForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_Stakeout_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// BaseButton型のインスタンスをセットします
        /// </summary>
        private void SetButtonInstance()
        {
            // button_Stakeout and button_PointInfo alias the base OK button and first function
            // button; no new controls are created.
            this.button_Stakeout = this.ButtonOK;
            this.button_PointInfo = this.button_First;
        }
        #endregion

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set only in SetButtonInstance, as an alias for ButtonOK.
        /// </summary>
        private BaseButtonLap button_Stakeout;
        private BaseButton button_PointInfo;

        #region デザイナによるイベントソンドラーの定義

        /// <summary>
        /// These designer-wired wrappers pass each event straight on to the matching Event_
        /// handler, which holds the logic and the exception handling.
        /// </summary>
        private void form_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            this.Event_ButtonCancel_Click(sender, e);
        }

        private void button_Stakeout_Click(object sender, System.EventArgs e)
        {
            this.Event_ButtonStakeout_Click(sender, e);
        }

        private void button_PointInfo_Click(object sender, System.EventArgs e)
        {
            this.Event_ButtonPointInfo_Click(sender, e);
        }

        private void button_UpDiv_Click(object sender, System.EventArgs e)
        {
            this.Event_ButtonUpDiv_Click(sender, e);
        }

        private void button_DownDiv_Click(object sender, System.EventArgs e)
        {
            this.Event_ButtonDownDiv_Click(sender, e);
        }

        private void comboBox_StakeoutPt_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.Event_ComboBoxStakeoutPt_SelectedIndexChanged(sender, e);
        }

        private void roadCadControl_SelectEntity(object sender, ObveDex.Mobile.Cad.CadControl.SelectEntityEventArgs e)
        {
            this.Event_RoadCadControl_SelectEntity(sender, e);
        }

        #endregion
    }
}
