/*
 * Shows survey data from a DataCenter in three tabs: a coordinate plan, a vertical profile and a
 * development view. The plan and the other views are drawn in OnPageLoad, which also creates the
 * CadDraw used by the layer methods. For Muramasa jobs, the plan can show a dotted circle around
 * the instrument station, with a radius equal to the instrument's maximum measuring distance, on
 * its own layer. Tapping a registered point shows a coordinate label that the 1000 ms timer hides
 * again. The plan's viewport and rotation are saved in static fields, so they carry over to the
 * next instance of the form until Clear is called. A separate per-instance viewport and flag let
 * the next Paint restore the view after a temporary zoom-extent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Communications;

namespace ObveDex.Mobile.App {
    /// <summary>
    /// 平目を表示する為のForm
    /// </summary>
    public sealed partial class MapAllForm : BaseFormNextPrev
    {
        #region define

        /// <summary>
        /// レイヤ名
        /// </summary>
        private const string m_LayerName = "MaxCircle";


        /// <summary>
        /// 入力値へのアクセスクラス
        /// </summary>
        private DataCenter m_DataCenter;

        /// <summary>
        /// 図面表示クラス
        /// </summary>
        private CadDraw m_CadDraw;

        /// <summary>
        /// Form上の座標用TabCtrlページとCadオブジェクト間の隙間
        /// </summary>
        private Size m_InitialCadGaps;

        /// <summary>
        /// 縦断図を表示する断面
        /// </summary>
        private XSection m_XSection;

        /// <summary>
        /// CircleZoom時の表示範囲デフォルト値
        /// </summary>
        private static Coordinate[] m_ZoomAreas;

        /// <summary>
        /// CircleZoom時に一旦表示しているかのフラグ
        /// </summary>
        private bool m_OnPaintFlag;

        /// <summary>
        /// 起動時の表示範囲
        /// </summary>
        private Coordinate[] m_ViewPort;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MapAllForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="instance">入力値描画の為</param>
        public MapAllForm( DataCenter instance )
        {
            InitializeComponent();

            // This DataCenter is the source for every drawing call in OnPageLoad and OnActivated,
            // for the point lookup on selection, and for the station used as the circle's centre.
            this.m_DataCenter = instance;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="instance">入力値描画の為</param>
        /// <param name="xSection">縦断図表示断面</param>
        public MapAllForm( DataCenter instance, XSection xSection )
        {
            InitializeComponent();

            this.m_DataCenter = instance;
            // When an XSection is set, DrawXSection switches to the development tab and draws it
            // at the end of OnPageLoad.
            this.XSection = xSection;
        }

        /// <summary>
        /// 縦断図を表示する断面
        /// </summary>
        public XSection XSection
        {
            private get { return this.m_XSection; }
            set { this.m_XSection = value; }
        }

        /// <summary>
        /// フォームを閉じます
        /// </summary>
        public void Close()
        {
            // The road and coordinate layers are hidden and the circle layer is removed before the
            // base close runs. This relies on m_CadDraw, which OnPageLoad creates.
            UnVisibleLayer();

            base.Close();
        }

        /// <summary>
        /// レイヤを非表示
        /// </summary>
        private void UnVisibleLayer()
        {
            this.roadCadControl_Coord.VisibleRoadLayer = false;
            this.roadCadControl_Coord.VisibleCoorinateLayer = false;
            // Only the layer named m_LayerName, which holds the maximum-distance circle, is
            // removed. DrawCircleFromInstrument recreates it the next time it is needed.
            this.m_CadDraw.DeleteLayer(m_LayerName);
        }

        /// <summary>
        /// フォームを閉じます。パネルがフォーカスを持っている場合は、そのパネルの値をテキストボックスに移します。
        /// </summary>
        public void CloseOK()
        {
            UnVisibleLayer();

            base.CloseOK();
        }

        /// <summary>
        /// フォームを閉じます
        /// </summary>
        /// <param name="mode">▲最大／最小</param>
        public void CloseAll(bool mode)
        {
            UnVisibleLayer();

            base.CloseAll(mode);
        }

        /// <summary>
        /// クリアー
        /// </summary>
        public static void Clear()
        {
            // Clearing m_ZoomAreas makes the next ZoomDefaultWindow do nothing, so the next form
            // opens with the control's own view. m_Rotation is left as it is.
            if (m_ZoomAreas != null)
            {
                m_ZoomAreas = null;
            }
        }

        /// <summary>
        /// 現在の表示範囲を保存
        /// </summary>
        public void SetDefaultArea()
        {
            // Both values go into static fields shared by every instance. The next OnPageLoad
            // restores them through ZoomDefaultWindow.
            m_ZoomAreas = this.roadCadControl_Coord.GetCurrentViewport();
            m_Rotation = this.roadCadControl_Coord.CurrentRotation;
        }

        /// <summary>
        /// デフォルト表示範囲でズームウインドウ
        /// </summary>
        private void ZoomDefaultWindow()
        {
            // At least two corner coordinates are needed to define a zoom window. With fewer, both
            // the zoom and the saved rotation are skipped.
            if (m_ZoomAreas != null &&
                m_ZoomAreas.Length >= 2)
            {
                this.roadCadControl_Coord.ZoomWindow(m_ZoomAreas);
                this.roadCadControl_Coord.SetRotation(m_Rotation);
            }
        }

        /// <summary>
        /// 現在選択されているレイヤの回転角度
        /// </summary>
        public static CadControl.Rotation CadControlRotation
        {
            // This reads and writes the same static rotation that SetDefaultArea saves and
            // ZoomDefaultWindow applies.
            get { return m_Rotation; }
            set { m_Rotation = value; }
        }

        /// <summary>
        /// 縦断図で表示している測点位置線情報削除
        /// </summary>
        public void DeleteXSectionAtDevelopment()
        {
            this.developmentCadControl.DeleteLayer_XSection();
        }

        #region event method
       
        /// <summary>
        /// ボタン「×」押下
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The current view is saved before closing, so the next MapAllForm reopens on the
                // same area and rotation.
                this.SetDefaultArea();

                Close();
            }
            catch (System.Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// エンティティ選択
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void Event_RoadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            try
            {
                CadPointEntity pEnt;
                // Entities are checked in list order. The first point entity that matches a
                // registered survey coordinate shows the label and ends the loop. Null entries and
                // entities that are not points are skipped.
                foreach (CadEntity entity in e.EntityList)
                {
                    if (entity == null)
                        continue;

                    if (entity.Type == CadEntity.EntityType.Point)
                    {
                        pEnt = new CadPointEntity(new Coordinate(), "");
                        pEnt = (CadPointEntity)entity;
                        if (this.SelectEntity_Point(pEnt))
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// 点を選択しているか？
        /// </summary>
        /// <param name="pt">平目上のポイント</param>
        /// <returns>処理済み:true 未処理:false</returns>
        private bool SelectEntity_Point(CadPointEntity pt)
        {
            // The lookup maps the tapped point entity back to the matching coordinate in the
            // DataCenter. A null result means the entity is not a registered point and nothing is
            // shown.
            FindSurveyCoordinate findPoint = new FindSurveyCoordinate(m_DataCenter);
            SurveyCoordinate coord = findPoint.Find(pt);
            if (coord != null)
            {
                // The timer is stopped and the label hidden first, so an earlier label's countdown
                // cannot hide this new one. The 1000 ms timer started on MouseUp hides it again.
                StopTimer();

                this.label_Coord.Text = GetLabelText(coord);
                this.label_Coord.Location = GetLabelLocation(pt);
                this.label_Coord.Visible = true;
                return true;
            }
            return false;
        }



        /// <summary>
        /// 点名、座標を表示文字に整形
        /// </summary>
        /// <param name="Coord">測設対象セット</param>
        /// <returns>表示文字</returns>
        private string GetLabelText(SurveyCoordinate coord)
        {
            // The first label line is the resource point-name caption followed by the point's
            // name. ConvertText then receives that caption's length.
            string text = string.Format("{0}:{1}\n", 
                Properties.Resources.PointName, coord.PointName);

            LabelTool labelTool = new LabelTool(this, this.label_Coord);
            text = labelTool.ConvertText(text, Properties.Resources.PointName.Length);
            
            // 整形した表示信号を作る
            string Coord1 = string.Format("{0}:{1}\n", AppResources.GetLabelFirst(), AppResources.ToString(AppResources.GetCoordinateFirst(coord), false));
            string Coord2 = string.Format("{0}:{1}\n", AppResources.GetLabelSecond(), AppResources.ToString(AppResources.GetCoordinateSecond(coord), false));
            string Coord3 = string.Format("{0}:{1}\n", AppResources.GetLabelThird(), AppResources.ToString(AppResources.GetCoordinateThird(coord), false));
            // The first two coordinate lines are always shown. The third is added only when Z is
            // not Distance.DataEmpty, so a point with no height gets a three-line label.
            string strLabel = text + Coord1 + Coord2;
            if (coord.Coordinate.Z != Distance.DataEmpty) strLabel += Coord3;

            return strLabel;
        }

        /// <summary>
        /// ラベルを表示する位置の取得
        /// </summary>
        /// <param name="pt">描画対象</param>
        /// <returns>ラベルを表示する位置</returns>
        private Point GetLabelLocation(CadPointEntity pt)
        {
            // 地図の右下
            Point MaxProjectSize = this.roadCadControl_Coord.Location;
            // RB is the bottom-right corner of the map control. RB2 is where the label's
            // bottom-right corner would fall if the label were placed 5 px right of and below the
            // point.
            Point RB = new Point(MaxProjectSize.X + this.roadCadControl_Coord.Width,
                this.roadCadControl_Coord.Location.Y + this.roadCadControl_Coord.Height);

            // 座標位置
            Point ptPos = this.roadCadControl_Coord.CoordinateToDevice(pt.Location);
            Point RB2 = new Point(ptPos.X + this.label_Coord.Width + 5,
                ptPos.Y + this.label_Coord.Height + 5);

            // 左右位置
            int x_pos = 0;
            int y_pos = 0;
            // If the label fits to the right, it is offset 5 px right of the point. Otherwise it
            // is flipped to the left by its width plus 5. For example, with a control width of
            // 240, a label width of 100 and a point at X=200, RB2.X=305 exceeds 240, so x_pos=-105
            // and cx=95.
            if (RB2.X <= RB.X)
                x_pos = 5;
            else
                x_pos = -(this.label_Coord.Width + 5);

            // 上下位置
            int height = this.label_Coord.Height + 5;
            // The label goes above the point when the control's top edge leaves room for its
            // height plus 5, and below by 5 otherwise. For example, with a label height of 40, a
            // control top of 0 and a point at Y=30, 0 <= -15 is false, so the label goes below at
            // Y=35.
            if (this.roadCadControl_Coord.Location.Y <= ptPos.Y - height)
                y_pos = -height;
            else
                y_pos = 5;

            // 表示位置
            int cx = ptPos.X + x_pos;
            // Only the horizontal position is clamped at 0. The vertical position is not clamped.
            cx = (cx < 0)? 0: cx;
            return new Point(cx, ptPos.Y + y_pos);
        }

        /// <summary>
        /// マウスボタンが上昇した場合
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void Event_RoadCadControl_MouseUp(object sender, MouseEventArgs e)
        {
            // Each mouse-up restarts the countdown. The timer's Tick handler then hides any label
            // that SelectEntity has shown.
            try
            {
                // ラベルの表示タイマー
                this.timer.Enabled = true;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// フォーカスを失った時
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void Event_RoadCadControl_LostFocus(object sender, EventArgs e)
        {
            try
            {
                StopTimer();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 決められた数秒後
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void Event_Timer_Tick(object sender, EventArgs e)
        {
            try
            {
                StopTimer();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #region sub method

        /// <summary>
        /// タイマと表示ラベルを停止
        /// </summary>
        private void StopTimer()
        {
            // This can be called whether or not the timer is running. The label is hidden in
            // either case.
            if (this.timer.Enabled)
            {
                this.timer.Enabled = false;
            }
            this.label_Coord.Visible = false;
        }

        #endregion

        /// <summary>
        /// 平面表示領域の再描画通知
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void Event_RoadCadControl_Coord_Paint(object sender, PaintEventArgs e )
        {
            try
            {
                // The saved viewport is applied only on the first paint after SaveCurrentViewPort.
                // Clearing the flag first means later paints do not undo the user's own zooming or
                // panning.
                if ( this.m_OnPaintFlag)
                {
                    this.m_OnPaintFlag = false;
                    this.roadCadControl_Coord.ZoomWindow( this.m_ViewPort );
                }
            }
            catch (System.Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 最大円をズームイベント
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void Event_RoadCadControl_Coord_MenuItemMaxCircleClick( object sender, EventArgs e)
        {
            try
            {
                // The control passes the new checked state of the max-circle menu item as the
                // sender. Anything other than a boxed bool throws here and is reported by the
                // catch.
                bool visibleMaxCircle = (bool)sender;
                if ( visibleMaxCircle )
                {
                    // Before the circle is redrawn, the current view is saved, because
                    // DrawCircleFromInstrument zooms to the full extent and hides the layer. The
                    // layer is then shown only when drawing is allowed.
                    if ( IsDrawCircle )
                    {
                        this.SaveCurrentViewPort();
                        this.DrawCircleFromInstrument();
                    }
                    this.m_CadDraw.VisibleLayer(m_LayerName, IsDrawCircle );
                }
                else
                {
                    // On hide, the base activation runs again and the plan zooms to its full
                    // extent, with no saved view restored.
                    this.m_CadDraw.VisibleLayer(m_LayerName, visibleMaxCircle);

                    base.OnActivated();
                    this.roadCadControl_Coord.ZoomExtent();
                }
            }
            catch (System.Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// フォームのロード完了イベント
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void Event_MapAllForm_Load(object sender, EventArgs e)
        {
            try
            {
                // フォームのサイズから、Tabページのサイズを引いたサイズが、枠との隙間のサイズ
                this.m_InitialCadGaps.Width = this.Size.Width - this.m_CadDraw.CadControl.Size.Width;
                this.m_InitialCadGaps.Height = this.Size.Height - this.m_CadDraw.CadControl.Size.Height;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// フォームサイズ変更イベント
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void Event_MapAllForm_Resized(object sender, EventArgs e)
        {
            try
            {
                // Continuing the example, a form resized to 320x240 gives a control size of
                // 310x170. The null check covers a resize before OnPageLoad has created m_CadDraw.
                Size size = new Size();
                // フォームのサイズ 引く 隙間のサイズが、Tabページのサイズ
                size.Width = this.Size.Width - this.m_InitialCadGaps.Width;
                size.Height = this.Size.Height - this.m_InitialCadGaps.Height;
                if (this.m_CadDraw != null)
                {
                    this.m_CadDraw.CadControl.Size = size;//タブページのサイズを調整してサイズをCADのコントロールに登録
                }

            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 【平面】回転表示メニューイベント
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void RotationButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The view and rotation are saved after a rotation so a later ZoomDefaultWindow
                // restores the rotated view.
                this.SetDefaultArea();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion


        #region Form method

        /// <summary>
        /// フォームのアクティブ化
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                // The wait cursor is reset to the default both in the catch and after it, so a
                // failure does not leave the busy cursor showing.
                Cursor.Current = Cursors.WaitCursor;

                base.OnActivated();

                // These layers are switched on again at every activation, because UnVisibleLayer
                // turns the road and coordinate layers off when the form closes.
                this.roadCadControl_Coord.VisibleCoorinateLayer = true;
                this.roadCadControl_Coord.VisibleCenterLine = true;
                this.roadCadControl_Coord.VisibleXSectionAll = true;
                this.roadCadControl_Coord.VisibleCoordinateMid = true;
                this.roadCadControl_Coord.VisibleCoordinateIP = true;
                this.roadCadControl_Coord.DrawStation(this.m_DataCenter);
                // This both saves the view and zooms to the full extent when the circle is
                // allowed, and it always sets the circle layer's visibility to match IsDrawCircle.
                VisibleCircleLayer = IsDrawCircle;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                ExceptionMessage.Show(ex);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// 最大円レイヤの表示
        /// </summary>
        private bool VisibleCircleLayer
        {
            set
            {
                // The view is saved before the zoom-extent, so the next paint restores the
                // user's view.
                if (value)
                {
                    this.SaveCurrentViewPort();
                    this.roadCadControl_Coord.ZoomExtent();
                }
                this.m_CadDraw.VisibleLayer(m_LayerName, value);
            }
        }

        /// <summary>
        /// 開始前の表示範囲を保存
        /// </summary>
        private void SaveCurrentViewPort()
        {
            // DoEvents runs pending window messages, such as queued layout and paints, so the
            // viewport read next reflects the control's current state.
            System.Windows.Forms.Application.DoEvents();
            this.m_ViewPort = this.roadCadControl_Coord.GetCurrentViewport();
            // This flag tells the Paint handler to restore m_ViewPort once.
            this.m_OnPaintFlag = true;
        }

        /// <summary>
        /// 平目を表示
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                base.OnPageLoad();

                base.SetTabAlignment(tabControl);

                // The max-circle menu item is added only for Muramasa jobs. The coordinate and
                // cross-section menu items are added for every job.
                this.roadCadControl_Coord.AddUserMenuItems_XSection(true);

                this.roadCadControl_Coord.AddUserMenuItems_Coordinate(true);

                if (this.m_DataCenter.JobInfo.JobType == ObveDex.Mobile.DBManager.JobType.Muramasa)
                {
                    // 座標管理の場合のみMAX_CIRCLEメニューを追加
                    this.roadCadControl_Coord.AddUserMenuItems_MaxCircle(false);
                }

                // m_CadDraw must exist before DrawCircleFromInstrument and before any layer show,
                // hide or delete call, so it is created before drawing begins.
                this.m_CadDraw = new CadDraw(this.roadCadControl_Coord);
                this.roadCadControl_Coord.DrawXSectionAll(this.m_DataCenter);
                this.roadCadControl_Coord.DrawCoordinate(this.m_DataCenter);
                this.roadCadControl_Coord.DrawStation(this.m_DataCenter);

                this.verticalCadControl.SetupData(this.m_DataCenter);
                this.cadButtonControl_Vertical.SetInitVerticalRate();

                this.developmentCadControl.DrawDevelopment(this.m_DataCenter);

                // The circle is drawn before ZoomDefaultWindow, because drawing it zooms to the
                // full extent and would otherwise replace the restored view.
                if (this.IsDrawCircle)
                {
                    this.DrawCircleFromInstrument();
                }

                //ロードの際のデフォルトで表示する範囲と地図の回転角を設定している。
                this.ZoomDefaultWindow();
                // This runs last, so switching to the development tab happens after all views have
                // been drawn.
                this.DrawXSection();
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                ExceptionMessage.Show(ex);
            }

            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// 最大円を描画していいか？
        /// </summary>
        private bool IsDrawCircle
        {
            get
            {
                // All three conditions must hold: JobInfo is present, the job type is Muramasa,
                // and the plan control reports the max-circle option as on.
                if (this.m_DataCenter.JobInfo != null &&
                    this.m_DataCenter.JobInfo.JobType == ObveDex.Mobile.DBManager.JobType.Muramasa &&
                    this.roadCadControl_Coord.GetMaxCircleStatus())
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 最大円を描画
        /// </summary>
        private void DrawCircleFromInstrument()
        {
            SurveyCoordinate coordCenterPoint = null;
            Distance radius;
            // If there is no set-up station, no radius, or no 2D position, nothing is drawn and
            // the existing layer is left as it is.
            if (this.GetCircleData( out coordCenterPoint, out radius ))
            {
                // The plan is zoomed to its full extent before the circle is drawn. Callers that
                // want to keep the user's view call SaveCurrentViewPort first, so the next Paint
                // restores it.
                this.roadCadControl_Coord.ZoomExtent();
                // Deleting and recreating the layer leaves exactly one circle on it, even when the
                // circle is redrawn several times.
                this.CreateLayer();

                // 機械点を中心とし、最大測定距離の円を表示
                this.m_CadDraw.DrawCircle(coordCenterPoint, radius,
                    CadDraw.CadDrawColor.BlackOrWhite, CadEntity.LineStyle.DOT);

                // The circle is left hidden here. Callers decide visibility through VisibleLayer.
                this.m_CadDraw.VisibleLayer(m_LayerName, false);
            }
        }

        /// <summary>
        /// 円を描くのに必要な情報を取得
        /// </summary>
        /// <param name="coordCenterPoint"></param>
        /// <param name="radius"></param>
        /// <returns>データ取得成功:true 失敗:false </returns>
        private bool GetCircleData( out SurveyCoordinate coordCenterPoint, out Distance radius)
        {
            coordCenterPoint = null;
            // The radius is the instrument's maximum measuring distance. It is looked up from the
            // connected instrument's grade.
            radius = GetMaxMeasureLength();

            // The centre is the instrument station's coordinate, used only once the station setup
            // is done. Otherwise it stays null and the method returns false.
            if (this.m_DataCenter.CurrentStation.SetupDone)
                coordCenterPoint = new SurveyCoordinate(this.m_DataCenter.CurrentStation.InstrumentCoordinate);

            // The centre must have a 2D position and the radius must not be Distance.DataEmpty.
            if (coordCenterPoint != null &&
                radius != Distance.DataEmpty && coordCenterPoint.IsExist2D())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 機種の最大測定長を取得
        /// </summary>
        /// <returns>最大測定長</returns>
        private Distance GetMaxMeasureLength()
        {
            DebugPrmIO debugPrmIO = new DebugPrmIO();
            // The grade comes from the communication control's instrument information and is
            // passed to DebugPrmIO to get the length.
            return debugPrmIO.GetMaxMeasureLength(this.tsControl.InstInformation.JPGrade);
        }

        /// <summary>
        /// 地図表示用のレイヤを作成
        /// </summary>
        private void CreateLayer()
        {
            this.m_CadDraw.DeleteLayer(m_LayerName);
            this.m_CadDraw.CreateLayer(m_LayerName);
        }

        /// <summary>
        /// 起動時に選択した線形の縦断図を表示する
        /// </summary>
        private void DrawXSection()
        {
            if (this.XSection != null)
            {
                // Pages are added in the order coordinate, vertical, development, so index 2
                // selects the development tab. The range check skips both the tab switch and the
                // drawing if that page is absent.
                const int selectTabIndex = 2;
                if (0 <= selectTabIndex && selectTabIndex < this.tabControl.TabPages.Count)
                {
                    this.tabControl.SelectedIndex = selectTabIndex;
                    this.developmentCadControl.DrawXSection(this.XSection);
                }
            }
        }
        #endregion

        #region designer event method

        /// <summary>
        /// ボタン「×」押下
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            // The handlers in this region are bound by the designer and only forward to the
            // matching Event_ method, which holds the try/catch error reporting.
            Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// エンティティ選択
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void roadCadControl_Coord_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            Event_RoadCadControl_SelectEntity(sender, e);
        }

        /// <summary>
        /// マウスボタンが上昇した場合
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void roadCadControl_Coord_MouseUp(object sender, MouseEventArgs e)
        {
            Event_RoadCadControl_MouseUp(sender, e);
        }

        /// <summary>
        /// フォーカスを失った時
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void roadCadControl_Coord_LostFocus(object sender, EventArgs e)
        {
            Event_RoadCadControl_LostFocus(sender, e);
        }

        /// <summary>
        /// 平面表示領域の再描画通知
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void roadCadControl_Coord_Paint(object sender, PaintEventArgs e)
        {
            Event_RoadCadControl_Coord_Paint(sender, e);
        }

        /// <summary>
        /// 最大円をズームイベント
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void roadCadControl_Coord_MenuItemMaxCircleClick(object sender, EventArgs e)
        {
            Event_RoadCadControl_Coord_MenuItemMaxCircleClick(sender, e);
        }

        /// <summary>
        /// 決められた数秒後
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void timer_Tick(object sender, EventArgs e)
        {
            Event_Timer_Tick(sender, e);
        }

        #endregion

        /// <summary>平目の回転</summary>
        private static CadControl.Rotation m_Rotation = CadControl.Rotation.DEG0;
    }
}
