/*
 * Shows the road drawing in a page form so the user can pick one coordinate point, and returns the
 * choice through SurveyCoordinate. The constructor draws coordinates, stations and cross sections
 * from the DataCenter. OnPageLoad rebuilds a temporary layer for the optional circle and the arrow
 * icon and restores the view kept in static fields. A tap goes through IsSelectableLayer and
 * FindSurveyCoordinate and raises CadControl_SelectEntity. OK needs a selection, saves the view
 * and raises ButtonOK_Click before closing. This class's Close, CloseOK and CloseAll all remove
 * the temporary layer and hide the road and coordinate layers first.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 図面選択 画面クラス
    /// <para>道路の図面上で座標点を選択する</para>
    /// </summary>
    public sealed class MapSelectForm : BaseFormPageManage
    {
        #region =====< 定数 >======================================================================
        /// <summary>
        /// CAD用レイヤー名
        /// </summary>
        private const string m_LayerName = "MapSelect";
        #endregion =====< 定数 >===================================================================

        #region =====< 変数 >======================================================================

        #region --- WindowControl ---
        private IContainer components;
        /// <summary>
        /// roadCadControl is the drawing shown and also the source of the saved viewport, and
        /// InitializeComponent binds cadButtonControl to it.
        /// </summary>
        private RoadCadControl roadCadControl;
        private CadButtonControl cadButtonControl;
        #endregion --- WindowControl ---

        /// <summary>
        /// 図面選択画面の表示範囲（画面を閉じても保持）
        /// </summary>
        private static Coordinate[] m_ZoomAreas;

        /// <summary>
        /// 図面選択画面の回転（画面を閉じても保持）
        /// </summary>
        private static CadControl.Rotation m_Rotation = CadControl.Rotation.DEG0;

        /// <summary>
        /// 入力値へのアクセスクラス
        /// </summary>
        private DataCenter m_DataCenter;

        /// <summary>
        /// CADクラス
        /// </summary>
        private CadDraw m_CadDraw;

        /// <summary>
        /// 選択した座標
        /// </summary>
        private SurveyCoordinate m_SurveyCoordinate = new SurveyCoordinate();

        /// <summary>
        /// 円の中心点
        /// </summary>
        private SurveyCoordinate m_CoordCenterPoint;

        /// <summary>
        /// 円の半径
        /// </summary>
        private Distance m_Radius = Distance.DataEmpty;

        /// <summary>
        /// 検索タイプ
        /// </summary>
        private CoordSelectModule.Type m_SearchPointType = CoordSelectModule.Type.AllPoint;

        /// <summary>
        /// 選択した座標アイコン
        /// </summary>
        private CadIconEntity m_Icon;

        /// <summary>
        /// 画面アクティブ時のイベント
        /// </summary>
        public delegate void OnFormActivatedEventHandler(MapSelectFormEventArgs e);

        /// <summary>
        /// 図面で座標を選択した時のイベント
        /// </summary>
        public delegate void OnCadControlSelectEntityEventHandler(MapSelectFormEventArgs e);

        /// <summary>
        /// [OK]ボタンのクリックのイベント
        /// </summary>
        public event EventHandler ButtonOK_Click;

        /// <summary>
        /// [キャンセル]ボタンのクリックのイベント
        /// </summary>
        public event EventHandler ButtonCancel_Click;

        /// <summary>
        /// 画面アクティブ時のイベント
        /// </summary>
        public event OnFormActivatedEventHandler form_OnActivated;

        /// <summary>
        /// 図面で座標を選択した時のイベント
        /// </summary>
        public event OnCadControlSelectEntityEventHandler CadControl_SelectEntity;
        #endregion =====< 変数 >===================================================================

        #region =====< プロパティ >================================================================

        /// <summary>
        /// 選択した座標
        /// </summary>
        public SurveyCoordinate SurveyCoordinate
        {
            // A caller can preset this before showing the form: OnPageLoad marks it with the icon
            // when it has 2D values, and OK will not close while it lacks them.
            get { return m_SurveyCoordinate; }
            set { m_SurveyCoordinate = value; }
        }

        /// <summary>
        /// 円の中心点（nullの場合は円を表示しない）
        /// </summary>
        public SurveyCoordinate CoordCenterPoint
        {
            // This is read only by DrawCircle during OnPageLoad, so it must be set before the form
            // loads.
            set { m_CoordCenterPoint = value; }
        }

        /// <summary>
        /// 円の半径（DataEmptyの場合は円を表示しない）
        /// </summary>
        public Distance Radius
        {
            // Like CoordCenterPoint, this is used only when the page loads.
            set { m_Radius = value; }
        }

        /// <summary>
        /// 検索タイプ
        /// </summary>
        public CoordSelectModule.Type SearchPointType
        {
            // IsSelectableLayer reads this on every tap, so a change applies to the next
            // selection.
            get { return m_SearchPointType; }
            set { m_SearchPointType = value; }
        }

        #endregion =====< プロパティ >============================================================

        #region =====< パブリック メソッド >=======================================================

        /// <summary>
        /// 保持している表示範囲をクリア
        /// </summary>
        public static void Clear()
        {
            // The view is static and outlives the form; clearing it lets the next map open on
            // the whole drawing.
            m_ZoomAreas = null;
            // The rotation goes back to 0 degrees together with the area, so a cleared view
            // restores neither of them.
            m_Rotation = CadControl.Rotation.DEG0;
        }

        /// <summary>
        /// 図面選択画面の表示範囲でズームウインドウ
        /// </summary>
        /// <param name="cadControl">表示する図面</param>
        public static void ZoomDefaultWindow(RoadCadControl cadControl)
        {
            // Without a saved view the control keeps its own.
            if (cadControl != null && m_ZoomAreas != null && m_ZoomAreas.Length >= 2)
            {
                // The area is applied before the rotation, and a saved array with fewer than two
                // points counts as no saved view.
                cadControl.ZoomWindow(m_ZoomAreas);
                cadControl.SetRotation(m_Rotation);
            }
        }

        /// <summary>
        /// 画面を閉じます
        /// </summary>
        public new void Close()
        {
            // レイヤーを非表示
            UnVisibleLayer();

            // UnVisibleLayer runs before every close variant of this class, so the temporary layer
            // and the icon reference are removed however the form closes.
            base.Close();
        }

        /// <summary>
        /// 画面を閉じます
        /// </summary>
        public new void CloseOK()
        {
            // レイヤーを非表示
            UnVisibleLayer();

            base.CloseOK();
        }

        /// <summary>
        /// 画面を閉じます
        /// </summary>
        /// <param name="mode">true:デフォルトで閉じる false:以前に開いた画面の状態で閉じる</param>
        public new void CloseAll(bool mode)
        {
            // レイヤーを非表示
            UnVisibleLayer();

            base.CloseAll(mode);
        }

        /// <summary>
        /// 画面を表示します。
        /// </summary>
        /// <returns></returns>
        public new DialogResult ShowDialog()
        {
            // カーソルを砂時計にする
            Cursor.Current = Cursors.WaitCursor;
            // The wait cursor is reset at the end of OnPageLoad, and on its error path too.
            return base.ShowDialog();
        }

        #endregion =====< パブリック メソッド >===================================================

        #region =====< イベントハンドラー >========================================================

        /// <summary>
        /// 開始イベント
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // The base load runs first, and the drawing set up by the constructor is already
                // in place for the layer work below.
                base.OnPageLoad();

                // 一時レイヤーの作成
                m_CadDraw.DeleteLayer(m_LayerName);
                // Deleting first makes the layer start empty even if an earlier load left it
                // behind.
                m_CadDraw.CreateLayer(m_LayerName);
                // The old icon belonged to the deleted layer, so it is dropped and DrawSelectIcon
                // draws a new one instead of moving a stale entity.
                m_Icon = null;

                // 円の表示
                DrawCircle();

                // 選択済みの座標を表示
                if (m_SurveyCoordinate != null && m_SurveyCoordinate.IsExist2D())
                {
                    DrawSelectIcon(m_SurveyCoordinate);
                }

                // 表示範囲：保存した範囲、なければ全体
                if (m_ZoomAreas != null && m_ZoomAreas.Length >= 2)
                {
                    // This uses the same test as ZoomDefaultWindow, so ZoomExtent runs exactly
                    // when that method would do nothing.
                    ZoomDefaultWindow(roadCadControl);
                }
                else
                {
                    roadCadControl.ZoomExtent();
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                // The cursor is reset here too, so an error does not leave the wait cursor
                // showing.
                Cursor.Current = Cursors.Default;
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// アクティブになったときのイベント
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                // Layer visibility is set from the user-menu choices on every activation, not only
                // once at load.
                base.OnActivated();

                // ユーザーメニュー「線/施工」のレイヤーを表示
                roadCadControl.EnabledXSectionLayer_FromUserMenuItems();

                // ユーザーメニュー「座標」を表示
                roadCadControl.EnabledCoordinateLayer_FromUserMenuItems();

                // 中央線を表示
                roadCadControl.VisibleCenterLine = true;

                // 呼び出し元で図面に記号を追加できるように通知
                if (form_OnActivated != null)
                {
                    // Handlers get the CadDraw so they can add their own symbols, and the current
                    // choice, which may still be the empty SurveyCoordinate the form was created
                    // with.
                    MapSelectFormEventArgs args = new MapSelectFormEventArgs();
                    args.cadDraw = m_CadDraw;
                    args.svyCoord = m_SurveyCoordinate;
                    form_OnActivated(args);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// [OK]ボタンクリック時動作
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // A null choice, or one without 2D values such as the initial empty
                // SurveyCoordinate, keeps the form open with a warning.
                if (m_SurveyCoordinate == null || !m_SurveyCoordinate.IsExist2D())
                {
                    // 座標が選択されていないためメッセージ表示
                    MesBox.Show(Resources.WarMes_SelectData, MessageBoxIcon.Warning);
                    return;
                }

                // 表示範囲を次回のために保存
                SetDefaultArea();

                // SurveyCoordinate holds the choice before the event, so handlers read it there.
                if (ButtonOK_Click != null)
                {
                    // An exception thrown by a handler is caught below and leaves the form open,
                    // because closing comes after this call.
                    ButtonOK_Click(sender, e);
                }
                // With ShowFlag set the form ends through CloseOK with DialogResult.OK; otherwise
                // it just closes.
                if (ShowFlag)
                {
                    DialogResult = DialogResult.OK;
                    CloseOK();
                }
                else
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// [キャンセル]ボタンクリック時動作
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The view is saved on Cancel as well, so the next map opens where the user left
                // it whether or not a point was chosen.
                SetDefaultArea();

                if (ButtonCancel_Click != null)
                {
                    ButtonCancel_Click(sender, e);
                }
                // Cancel leaves m_SurveyCoordinate alone, so a point picked before Cancel can
                // still be read through SurveyCoordinate.
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// CADコントロールで座標を選択した動作
        /// </summary>
        private void Event_RoadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            try
            {
                // The warning is shown only when points were hit and none of them is a
                // coordinate this form may select.
                bool pointHit = false;
                // One finder serves the whole tap and matches each point by its data handle and
                // its drawn location against the job's coordinate lists.
                FindSurveyCoordinate find = new FindSurveyCoordinate(m_DataCenter);
                foreach (CadEntity entity in e.EntityList)
                {
                    // Entities that are not points are skipped and do not count as a hit.
                    if (entity == null || entity.Type != CadEntity.EntityType.Point)
                    {
                        continue;
                    }
                    pointHit = true;
                    CadPointEntity pt = (CadPointEntity)entity;
                    // A point on a layer the search type excludes still counts as a hit, so a tap
                    // that reaches only excluded points shows the warning.
                    if (!IsSelectableLayer(pt.Layer))
                    {
                        continue;
                    }
                    SurveyCoordinate coord = find.Find(pt);
                    if (coord != null)
                    {
                        // The choice changes only when a match is found, so a miss keeps the
                        // previous selection and its icon.
                        m_SurveyCoordinate = coord;
                        DrawSelectIcon(coord);
                        Sound_Pic();

                        if (CadControl_SelectEntity != null)
                        {
                            MapSelectFormEventArgs args = new MapSelectFormEventArgs();
                            args.cadDraw = m_CadDraw;
                            args.svyCoord = coord;
                            CadControl_SelectEntity(args);
                        }
                        // 最初に見つかった点のみ選択
                        return;
                    }
                }

                // When pointHit is false the tap reached no point at all, for example empty map,
                // and no message is shown.
                if (pointHit)
                {
                    // 座標点ではありません。
                    MesBox.Show(Resources.WarMes_NoSelectPoint, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion =====< イベントハンドラー >====================================================

        #region =====< プライベート メソッド >=====================================================

        #region --- コンストラクタ ---
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private MapSelectForm()
        {
            // Outside this class a form can only be created through the constructor that takes a
            // DataCenter.
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="instance">入力値へのアクセスクラス</param>
        public MapSelectForm(DataCenter instance)
        {
            try
            {
                // Errors here are shown and swallowed, so the form is still returned, and later
                // UnVisibleLayer checks m_CadDraw for null before deleting the layer.
                InitializeComponent();
                m_DataCenter = instance;

                // CADクラス初期化
                m_CadDraw = new CadDraw(this.roadCadControl);

                // 道路座標表示
                this.roadCadControl.DrawCoordinate(instance);

                // 測点表示
                this.roadCadControl.DrawStation(instance);

                // 施工現場のレイヤー表示
                this.roadCadControl.DrawXSectionAll(instance); // 一度描画しないと非表示できない
                // Cross sections start hidden, and OnActivated later sets the layer visibility
                // from the user menu.
                this.roadCadControl.VisibleXSectionAll = false;

                // ユーザーメニュー「線/施工」の登録
                this.roadCadControl.AddUserMenuItems_XSection(false);

                // ユーザーメニュー「座標」の登録
                this.roadCadControl.AddUserMenuItems_Coordinate(true);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion --- コンストラクタ ---

        /// <summary>
        /// 検索タイプで選択できる座標のレイヤーか
        /// </summary>
        /// <param name="layerName">点のレイヤー名</param>
        private bool IsSelectableLayer(string layerName)
        {
            // The filter uses the layer the point was drawn on, not the coordinate's own type, and
            // any other search type accepts every layer.
            switch (m_SearchPointType)
            {
                case CoordSelectModule.Type.CenterPoint:
                    // 中心線上の点（要素点・中間点・IP点）
                    return layerName == RoadCadControl.Const_CoordinateEMLayerName
                        || layerName == RoadCadControl.Const_CoordinateMidLayerName
                        || layerName == RoadCadControl.Const_CoordinateIPLayerName;
                // Both control-point search types accept the same three layers.
                case CoordSelectModule.Type.AllPointControl:
                case CoordSelectModule.Type.ControlAndBMPoint:
                    // 基準点・BM点
                    return layerName == BaseCadControl.Const_CoordinateCCLayerName
                        || layerName == BaseCadControl.Const_CoordinateCPLayerName
                        || layerName == BaseCadControl.Const_CoordinateBMLayerName;
                default:
                    return true;
            }
        }

        /// <summary>
        /// 円を表示（中心点と半径がある場合）
        /// </summary>
        private void DrawCircle()
        {
            // The circle needs both a centre with 2D values and a radius with a value, so if
            // either is missing nothing is drawn.
            if (m_CoordCenterPoint == null || !m_CoordCenterPoint.IsExist2D() || !m_Radius.HasValue)
            {
                return;
            }
            m_CadDraw.DrawCircle(m_CoordCenterPoint, m_Radius,
                CadDraw.CadDrawColor.BlackOrWhite, CadEntity.LineStyle.DOT);
        }

        /// <summary>
        /// 選択した座標アイコン表示
        /// </summary>
        /// <param name="coord"></param>
        private void DrawSelectIcon(SurveyCoordinate coord)
        {
            // Only one icon exists: the first call draws it and later calls move that entity, so
            // only the latest selection is marked.
            if (m_Icon == null)
            {
                m_Icon = m_CadDraw.DrawIcon(IconType.ArrowDown, coord);
            }
            else
            {
                m_Icon.Location = coord.Coordinate;
                m_CadDraw.EditEntity(m_Icon);
            }
        }

        /// <summary>
        /// 現在の表示範囲を保存
        /// </summary>
        private void SetDefaultArea()
        {
            // The view goes into the static fields, so any later MapSelectForm, even a new
            // instance, opens with this area and rotation until Clear runs.
            m_ZoomAreas = roadCadControl.GetCurrentViewport();
            m_Rotation = roadCadControl.CurrentRotation;
        }

        /// <summary>
        /// レイヤーを非表示
        /// </summary>
        private void UnVisibleLayer()
        {
            // 道路レイヤーを非表示
            roadCadControl.VisibleRoadLayer = false;
            // 座標レイヤーを非表示
            roadCadControl.VisibleCoorinateLayer = false;
            // レイヤー削除
            if (m_CadDraw != null)
            {
                // m_CadDraw is assigned inside the constructor's try block and may be missing if
                // that block failed.
                m_CadDraw.DeleteLayer(m_LayerName);
            }
            // Dropping the icon makes the next DrawSelectIcon draw a new one on the recreated
            // layer.
            m_Icon = null;
        }

        /// <summary>
        /// サウンド(成功)
        /// </summary>
        private static void Sound_Pic()
        {
            // This plays once for each successful pick.
            Sound s = new Sound(Sound.CommonSound.Pic);
            s.Play();
        }

        /// <summary>
        /// [OK]ボタンのクリックのイベント
        /// </summary>
        private void form_ButtonOK_Click(object sender, System.EventArgs e)
        {
            // The designer-wired handlers only forward to the Event_ methods, which hold the error
            // handling.
            Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// [キャンセル]ボタンのクリックのイベント
        /// </summary>
        private void form_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// CADコントロールで座標を選択した動作
        /// </summary>
        private void roadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            Event_RoadCadControl_SelectEntity(sender, e);
        }
        #endregion =====< プライベート メソッド >===================================================

        #region 画面制御 Windowsフォーム デザイナで生成されたコード

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapSelectForm));
            this.roadCadControl = new ObveDex.Mobile.App.RoadCadControl();
            this.cadButtonControl = new ObveDex.Mobile.App.CadButtonControl();
            this.panel_Top.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.cadButtonControl);
            this.panel_Top.Controls.Add(this.roadCadControl);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // roadCadControl
            // 
            this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.roadCadControl.DataCenter = null;
            resources.ApplyResources(this.roadCadControl, "roadCadControl");
            this.roadCadControl.Name = "roadCadControl";
            this.roadCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Pan;
            this.roadCadControl.ShowAzimuth = true;
            this.roadCadControl.ShowScale = true;
            this.roadCadControl.SelectEntity += new ObveDex.Mobile.Cad.CadControl.SelectEntityHandler(this.roadCadControl_SelectEntity);
            // 
            // cadButtonControl
            // 
            this.cadButtonControl.ButtonType = ObveDex.Mobile.App.CadButtonControl.CadButtonType.WideCadButton;
            this.cadButtonControl.CadControl = this.roadCadControl;
            resources.ApplyResources(this.cadButtonControl, "cadButtonControl");
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Pan;
            // 
            // MapSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "toolcoord_map";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.Name = "MapSelectForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion 画面制御 Windowsフォーム デザイナで生成されたコード
    }
}
