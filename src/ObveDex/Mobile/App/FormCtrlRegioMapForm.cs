/*
 * Lets the user choose how an as-built control survey is taken on a map screen, then hands that
 * choice to the measurement-point form. OnPageLoad reads the control targets for the current
 * cross-section set from the database and groups them by scope name into area and length lists. It
 * fills the method combo with a parallel m_ItemType list, loads the composed points of every build
 * form and a RecordControl, and draws the control lines. For Area and Length the user picks a
 * scope, either in the combo or by tapping its line on the map, and that scope is highlighted in
 * red; for AreaAll and LengthAll the user taps composed-point icons to build an ordered chain in
 * m_ListMsrCmpData, which is closed into a ring in area mode. The OK button copies the chosen
 * points into the shared RecordModuleData, checks the count and moves to a single reused
 * FormCtrlRegioForm, and returning from that form shows the layer again and restores the zoom.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.App.FormControl;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 出来形管理図または水平図の加工クラス
    /// </summary>
    internal sealed class FormCtrlRegioMapForm : BaseFormNextPrev
    {
        #region ● フィールド

        /// <summary>
        /// Shared record state: the chosen IDs, region names, survey type and point lists are
        /// written into it before the next form opens, and its DataCenter supplies the database
        /// connection and the cross-section set for every load.
        /// </summary>
        private RecordModuleData m_Data;

        /// <summary>
        /// Draws and removes entities on roadCadControl; every layer operation in this form goes
        /// through it, always with layerName.
        /// </summary>
        private CadDraw m_CadDraw;

        //地図のレイヤ名
        private const string layerName = "RegioXSectionMap";

        //記録情報の出来形管理図の計測点情報一覧
        private List<FormControlMeasurePoint> m_ListMsrPoint;

        //記録マネージャ
        private RecordControl m_RecordControl;

        //出来形管理図または水平測量図 管理図の処理クラス
        private FormCtrlRegioForm m_FormCtrlRegio;

        /// <summary>
        /// 計測点入力画面表示前のズーム解除用の変数
        /// </summary>
        private Coordinate[] m_viewPort;

        //断面リスト
        private List<XSection> m_XSectionList = new List<XSection>();

        //対象部位情報面積
        private List<TargetScope> m_TargetArea = new List<TargetScope>();

        //対象部位情報延長
        private List<TargetScope> m_TargetLength = new List<TargetScope>();

        //方法の番号
        private List<MethodType> m_ItemType = new List<MethodType>();

        /// <summary>
        /// コントロール走査用計測点 ICON・LINE・断面情報リスト
        /// </summary>
        private List<MsrCmpData> m_ListMsrCmpData = new List<MsrCmpData>();

        //Db構成点リスト
        private List<DbComposedPnt> m_ListDbCmp = new List<DbComposedPnt>();

        #endregion

        #region ● 最初に呼び出される関数

        /// <summary>
        /// 処理クラスを初期化します。
        /// </summary>
        public FormCtrlRegioMapForm(RecordModuleData data)
        {
            // Setup errors are shown to the user rather than thrown, so the form can still be
            // constructed with m_CadDraw unset if InitializeComponent fails; UnVisibleLayer checks
            // for that null.
            try
            {
                // デザイナによる初期化を行います。
                this.InitializeComponent();

                // データを設定します。
                m_Data = data;

                // 地図のCAD削除用のクラスを設定
                m_CadDraw = new CadDraw(roadCadControl);
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        #endregion

        #region ● Cadコンポーネント上でのイベント

        /// <summary>
        /// [OKボタン]ボタンをクリックした時のイベントを処理します。
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            // The combo position is mapped through m_ItemType because positions are not the enum
            // values: with no area targets, position 0 is Length.
            try
            {
                // 画像を表示する
                MethodType mType = GetMethodType(m_ItemType, comboBox_Method.SelectedIndex);
                switch (mType)
                {
                    // For a predefined scope, its composed-point IDs and the parallel region names
                    // are copied into m_Data, which then loads its own measurement data; at least
                    // two IDs are needed to continue.
                    case MethodType.Area:
                        m_Data.ListComposedPntID = m_TargetArea[comboBox_TargetScope.SelectedIndex].ListComposedPntID;
                        m_Data.ListRegioName = m_TargetArea[comboBox_TargetScope.SelectedIndex].ListRegioName;
                        m_Data.TypeSurvey = RecordModuleData.FormCtrlType.Area;
                        m_Data.GetMsrPntData();
                        // The check runs after m_Data has been updated, so on a warning the shared
                        // data keeps the new selection while the form stays on this page.
                        if (!CheckInputData(m_Data.ListComposedPntID))
                        {
                            MesBox.Show(Resources.MessageWar_SelectData, MessageBoxIcon.Warning);
                            return;
                        }
                        break;
                    case MethodType.Length:
                        m_Data.ListComposedPntID = m_TargetLength[comboBox_TargetScope.SelectedIndex].ListComposedPntID;
                        m_Data.ListRegioName = m_TargetLength[comboBox_TargetScope.SelectedIndex].ListRegioName;
                        m_Data.TypeSurvey = RecordModuleData.FormCtrlType.Length;
                        m_Data.GetMsrPntData();
                        if (!CheckInputData(m_Data.ListComposedPntID))
                        {
                            MesBox.Show(Resources.MessageWar_SelectData, MessageBoxIcon.Warning);
                            return;
                        }
                        break;
                    // For the tapped-point methods the picked chain is copied instead of a scope.
                    case MethodType.AreaAll:
                        m_Data.TypeSurvey = RecordModuleData.FormCtrlType.AreaAll;
                        GetMsrPntData();
                        // An area ring built by tapping needs at least four picks; a LengthAll
                        // line below needs at least two.
                        if (!CheckInputData(m_ListMsrCmpData, 4))
                        {
                            MesBox.Show(Resources.MessageWar_SelectData, MessageBoxIcon.Warning);
                            return;
                        }
                        break;
                    case MethodType.LengthAll:
                        m_Data.TypeSurvey = RecordModuleData.FormCtrlType.LengthAll;
                        GetMsrPntData();
                        if (!CheckInputData(m_ListMsrCmpData, 2))
                        {
                            MesBox.Show(Resources.MessageWar_SelectData, MessageBoxIcon.Warning);
                            return;
                        }
                        break;
                    default:
                        break;
                }
                // Each failing check returns before this point, so the form is left only when the
                // count check has passed.
                this.MoveToTheRegio();
                // The layer is hidden rather than deleted, which keeps the drawn scopes and the
                // picked chain so that OnPageDecrement can show them again when the user comes
                // back.
                m_CadDraw.VisibleLayer(layerName, false);

            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// 出来形管理画面に移行
        /// </summary>
        private void MoveToTheRegio()
        {
            // The next form is created once and reused on later OK presses, so its event handlers
            // are attached only once; TargetName is refreshed on every call.
            if (m_FormCtrlRegio == null)
            {
                // 計測点入力画面を表示
                m_FormCtrlRegio = new FormCtrlRegioForm(m_Data);

                // 計測点入力画面で「キャンセル」ボタンが押されときの処理
                m_FormCtrlRegio.Button_CancelClick += new EventHandler(formCtrlRegio_ButtonCancel_Click);

                // 計測点入力画面で「削除」ボタンが押されときの処理
                m_FormCtrlRegio.Button_DeleteClick += new EventHandler(formCtrlRegio_ButtonDelete_Click);
                this.Add(m_FormCtrlRegio);
            }

            // 対象部位名の取得
            string text = string.Empty;
            // In AreaAll and LengthAll the target combo is left empty by SetCombRegio, so text
            // stays empty.
            GetTargetScope(ref text);
            m_FormCtrlRegio.TargetName = text;

            // 計測点入力画面に移行する
            this.MoveToThePage(m_FormCtrlRegio);
        }


        /// <summary>
        /// 対象部位名の取得
        /// </summary>
        private void GetTargetScope(ref string text)
        {
            // Leaves text untouched when nothing is selected, so callers must initialise it;
            // MoveToTheRegio passes string.Empty.
            int index = comboBox_TargetScope.SelectedIndex;
            if (index >= 0 && index < comboBox_TargetScope.Items.Count)
            {
                text = comboBox_TargetScope.Items[index].ToString();
            }
        }

        /// <summary>
        /// 観測データの取得
        /// </summary>
        private void GetMsrPntData()
        {
            // Rebuilds three parallel lists in m_Data from the picked chain in tap order: for
            // picks A, B and C, ListIndexReg becomes 0, 1, 2, and the other two lists hold each
            // pick's measurement point and region point at the same positions. The lists are
            // cleared first so an earlier OK press leaves nothing behind.
            m_Data.ListIndexReg.Clear();
            m_Data.MeasurePointList.Clear();
            m_Data.RegioPointList.Clear();
            if (m_ListMsrCmpData != null)
            {
                for (int i = 0; i < m_ListMsrCmpData.Count; i++)
                {
                    MsrCmpData data = m_ListMsrCmpData[i];
                    m_Data.ListIndexReg.Add(i);
                    m_Data.MeasurePointList.Add(data.FormControlMeasurePoint);
                    m_Data.RegioPointList.Add(data.ComposedPointRegio);
                }
            }
        }

        /// <summary>
        /// 測定対象となる構成点情報のチェック
        /// </summary>
        /// <param name="list">対象リスト</param>
        /// <returns></returns>
        private static bool CheckInputData(List<int> list)
        {
            // True only for two or more IDs; a null list, an empty list or a single ID fails.
            if (list != null && list.Count > 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 係員用計測情報のチェック
        /// </summary>
        /// <param name="list">対象リスト</param>
        /// <param name="minMum">カウント数</param>
        /// <returns></returns>
        private static bool CheckInputData(List<MsrCmpData> list, int minMum)
        {
            // minMum is inclusive: with minMum 4, a chain of four picks passes and a chain of
            // three fails.
            if (list != null && list.Count >= minMum)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// [キャンセル]ボタンをクリックしたときのイベントを処理します。
        /// </summary>
        private void formCtrlRegio_ButtonCancel_Click(object sender, EventArgs e)
        {
            // The measurement-point form passes its view window as sender, and it is kept so
            // OnPageDecrement can zoom back to it. It is not cleared afterwards, so every later
            // return also zooms to the last saved window.
            m_viewPort = (Coordinate[])sender;
        }

        /// <summary>
        /// [削除]ボタンをクリックしたときのイベントを処理します。
        /// </summary>
        private void formCtrlRegio_ButtonDelete_Click(object sender, EventArgs e)
        {
            // A deletion on the next form changes stored data, so the whole page is reloaded from
            // the database, which rebuilds the targets, the combos and the composed-point list.
            this.OnPageLoad();
        }

        /// <summary>
        /// [戻る]ボタンをクリックした時のイベントを処理します。
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Calls this class's CloseAll, which removes the map layer before the base class
                // closes every page.
                this.CloseAll(false);
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }
        #endregion

        #region ● コンボボックス操作時のイベント

        /// <summary>
        /// [方法のコンボボックス]アイテムが変更された時のイベントを処理します。
        /// </summary>
        private void Event_ComboBox_Method_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // 対象部位の描画
                MethodType mType = GetMethodType(m_ItemType, comboBox_Method.SelectedIndex);
                // A chain picked under the previous method is discarded on each method change;
                // every branch below then deletes and recreates the layer.
                if (m_ListMsrCmpData != null)
                {
                    m_ListMsrCmpData.Clear();
                }
                switch (mType)
                {
                    case MethodType.Area:
                        // mode is true for area, matching the parameter of DrawTargetScope; the
                        // target combo is shown only for Area and Length.
                        this.DrawTargetScope(m_TargetArea, true);
                        ControlVisible = true;
                        break;
                    case MethodType.Length:
                        this.DrawTargetScope(m_TargetLength, false);
                        ControlVisible = true;
                        break;
                    case MethodType.AreaAll:
                        // The list was cleared above, so this call only deletes and recreates the
                        // empty layer, ready for new taps.
                        DrawTargetScope(m_CadDraw, true, ref m_ListMsrCmpData);
                        ControlVisible = false;
                        break;
                    case MethodType.LengthAll:
                        DrawTargetScope(m_CadDraw, false, ref m_ListMsrCmpData);
                        ControlVisible = false;
                        break;
                    default:
                        break;
                }

                // 赤線を引く前に計測済みも計測中も青色で引く為に後で描画する
                if (comboBox_Method.SelectedIndex >= 0)
                {
                    // SetCombRegio refills the target combo and selects its first entry, which
                    // raises the target-scope handler that draws the red highlight over the lines
                    // just drawn.
                    SetCombRegio(comboBox_Method.SelectedIndex);
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// Redraws a picked chain from scratch: the layer is recreated, then each pick gets a red
        /// line from the previous pick and a fresh blue icon at the same location. In area mode the
        /// first pick's line comes from the last pick, which closes the ring; picks A, B and C give
        /// C–A on A, A–B on B and B–C on C. Returns false without drawing if either argument is
        /// null.
        /// </summary>
        private static bool DrawTargetScope(CadDraw cadDraw, bool mode, ref List<MsrCmpData> msrCmpData)
        {
            if (cadDraw != null && msrCmpData != null)
            {
                cadDraw.DeleteLayer(layerName);
                cadDraw.CreateLayer(layerName, true);
                for (int i = 0; i < msrCmpData.Count; i++)
                {
                    MsrCmpData nextdata = GetMsrCmpData(msrCmpData, i);
                    MsrCmpData backdata = GetMsrCmpData(msrCmpData, i - 1);
                    if (mode && i == 0 && msrCmpData.Count > 1)
                    {
                        backdata = GetMsrCmpData(msrCmpData, msrCmpData.Count - 1);
                    }
                    // Old line references are dropped without being deleted, because deleting the
                    // layer above already removed those entities.
                    if (nextdata != null && nextdata.CadLineEntity != null)
                    {
                        nextdata.CadLineEntity = null;
                    }
                    if (backdata != null && nextdata != null)
                    {
                        // When i is 0 the last pick's icon has not been redrawn yet, but only its
                        // location is read, and that is unchanged.
                        nextdata.CadLineEntity = FormCtrlRegioMapForm.DrawLine(cadDraw, backdata.CadIconEntity.Location, nextdata.CadIconEntity.Location);
                    }
                    if (nextdata != null)
                    {
                        nextdata.CadIconEntity = cadDraw.DrawIcon(IconType.BlueBall, nextdata.CadIconEntity.Location);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Write-only switch that shows the target combo and its label for Area and Length and
        /// hides them for the tapped-point methods.
        /// </summary>
        private bool ControlVisible
        {
            set
            {
                comboBox_TargetScope.Visible = value;
                label_TargetScope.Visible = value;
            }
        }

        /// <summary>
        /// [対象部位のコンボボックス]アイテムが変更された時のイベントを処理します。
        /// </summary>
        private void Event_ComboBox_TargetScope_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // 対象部位の描画
                MethodType mType = GetMethodType(m_ItemType, comboBox_Method.SelectedIndex);
                // The combo index is used directly on m_TargetArea or m_TargetLength, which
                // SetCombRegio adds to the combo in the same order. AreaAll and LengthAll have no
                // scopes and draw nothing here.
                switch (mType)
                {
                    case MethodType.Area:
                        DrawSelectTargetScope(m_TargetArea[comboBox_TargetScope.SelectedIndex], true);
                        break;
                    case MethodType.Length:
                        DrawSelectTargetScope(m_TargetLength[comboBox_TargetScope.SelectedIndex], false);
                        break;
                    case MethodType.AreaAll:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        #endregion

        #region ● 図化

        /// <summary>
        /// 地図上でエンティティを選択したときのイベントを処理します。
        /// </summary>
        private void Event_RoadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            // Under Area or Length, tapping a scope line selects its combo entry, whose change
            // handler then draws the highlight; under the tapped-point methods, a tap adds a pick
            // to m_ListMsrCmpData or removes one from it.
            try
            {
                // 管理図用の文字で選択された場合
                MethodType mType = GetMethodType(m_ItemType, comboBox_Method.SelectedIndex);
                switch (mType)
                {
                    case MethodType.Area:
                    case MethodType.Length:
                        int index = SearchSelectRegio(e);
                        // SearchSelectRegio returns -1 when no tagged line was hit, and the range
                        // check also ignores a handle beyond the current combo items.
                        if (index >= 0 && index < comboBox_TargetScope.Items.Count)
                        {
                            comboBox_TargetScope.SelectedIndex = index;
                        }
                        break;
                    case MethodType.AreaAll:
                        SearchSelectRegio(m_RecordControl, m_CadDraw, m_ListDbCmp, e, true, ref m_ListMsrCmpData);
                        break;
                    case MethodType.LengthAll:
                        SearchSelectRegio(m_RecordControl, m_CadDraw, m_ListDbCmp, e, false, ref m_ListMsrCmpData);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// 新たにアイコンを描画
        /// </summary>
        /// <param name="e"></param>
        /// <returns>描画が成功したらTrue</returns>
        private static bool SearchSelectRegio(RecordControl recordControl, CadDraw cadDraw, List<DbComposedPnt> listDbCmp, CadControl.SelectEntityEventArgs e, bool mode, ref List<MsrCmpData> msrCmpData)
        {
            // Handles one tap in the tapped-point methods. If any icon under the tap has a
            // DataHandle of zero or less, the first such icon is removed; otherwise the icons that
            // carry a handle are tried in turn and the first that yields a pick is appended.
            // Removal is checked first, so a tap over both kinds only removes, and a handle of
            // exactly 0 counts as removal. Returns true after playing the tap sound when the chain
            // changed.
            if (recordControl != null && cadDraw != null && listDbCmp != null && e != null)
            {
                //ついでにそのアイコンのデータハンドルを取得して構成点名で判別させる
                List<CadIconEntity> icon = new List<CadIconEntity>();
                foreach (CadEntity entity in e.EntityList)
                {
                    // Only icons are considered here; lines and other entities under the tap are
                    // ignored.
                    if (entity.Type == CadEntity.EntityType.Icon)
                    {
                        CadIconEntity icinEntity = new CadIconEntity(null);
                        icinEntity = (CadIconEntity)entity;
                        icon.Add(icinEntity);
                    }
                }

                //データハンドルのないアイコンは削除対象
                List<CadIconEntity> iconData = icon.FindAll(input => input.DataHandle <= 0);
                if(iconData != null && iconData.Count > 0)
                {
                    FormCtrlRegioMapForm.RemoveIcon(cadDraw, iconData[0], mode, ref msrCmpData);
                    iconData.Clear();
                    // クリック時音を鳴らす
                    FormCtrlRegioMapForm.Sound_Pic();
                    return true;
                }

                //構成点とIDが合致しているアイコンを図化させる
                iconData = icon.FindAll(input => input.DataHandle >= 0);
                if (iconData != null && iconData.Count > 0)
                {
                    for (int i = 0; i < iconData.Count; i++)
                    {
                        // Stops at the first icon that yields a pick, so one tap adds at most one
                        // point.
                        if (FormCtrlRegioMapForm.DrawIcon(recordControl, cadDraw, iconData[i], listDbCmp, mode, ref msrCmpData))
                        {
                            // クリック時音を鳴らす
                            FormCtrlRegioMapForm.Sound_Pic();
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Appends one pick for a tapped map icon. The icon's DataHandle is matched against
        /// ComposedPntID in listDbCmp, and a match is accepted only if RecordControl has a
        /// controlled measurement point for it. The new entry gets a red line from the current last
        /// pick; in area mode the first pick's line is replaced by one running from the first pick
        /// to the new point, which keeps the ring closed. With A and B picked and C tapped in area
        /// mode: A now holds A–C, C holds B–C, and B keeps A–B.
        /// </summary>
        private static bool DrawIcon(RecordControl recordControl, CadDraw cadDraw, CadIconEntity cadIconEntity, List<DbComposedPnt> listDbCmp, bool mode, ref List<MsrCmpData> msrCmpData)
        {
            if (recordControl != null && cadDraw != null && listDbCmp != null && cadIconEntity != null)
            {
                //いまのアイコンの座標を拾ってきたアイコンに変更して、前後のアイコンとの間の線を描く
                //後は何かで使う可能性を見据えて、アイコンを描いたアイコンのリストを作る
                List<DbComposedPnt> composedPnt = listDbCmp.FindAll(input => input.ComposedPntID == cadIconEntity.DataHandle);
                if (composedPnt != null)
                {
                    for (int i = 0; i < composedPnt.Count; i++)
                    {
                        FormControlMeasurePoint fcPoint = recordControl.FindMeasurePointByComposedPointID(composedPnt[i].ComposedPntID, FormControlMeasurePoint.MeasureSectionType.Controled);
                        if (fcPoint != null)
                        {
                            // backdata is the first pick and nextdata the last one; with one pick
                            // they are the same entry, and with none both are null, so no line is
                            // drawn.
                            MsrCmpData backdata = GetMsrCmpData(msrCmpData, 0);
                            MsrCmpData nextdata = GetMsrCmpData(msrCmpData, msrCmpData.Count - 1);
                            CadLineEntity backLine = null;
                            // 始点と終点を結ぶ線を引く前に独立線を削除
                            if (mode && backdata != null && backdata.CadIconEntity != null)
                            {
                                cadDraw.DeleteLine(backdata.CadLineEntity);
                                backdata.CadLineEntity = null;
                                backdata.CadLineEntity = DrawLine(cadDraw, backdata.CadIconEntity.Location, cadIconEntity.Location);
                            }

                            // 独立線を描く
                            if (nextdata != null && nextdata.CadIconEntity != null)
                            {
                                backLine = DrawLine(cadDraw, nextdata.CadIconEntity.Location, cadIconEntity.Location);
                            }

                            // アイコンを描く
                            CadIconEntity icon = cadDraw.DrawIcon(IconType.BlueBall, cadIconEntity.Location);
                            if (icon != null)
                            {
                                if (msrCmpData == null)
                                {
                                    msrCmpData = new List<MsrCmpData>();
                                }
                                ComposedPointRegio cmpregio = DbComposedPntToComposedPointRegio(composedPnt[i], icon.Location);
                                MsrCmpData data = new MsrCmpData(icon, backLine, fcPoint, cmpregio);
                                msrCmpData.Add(data);
                                // Only the first matching composed point that has a measurement
                                // point is used; the method returns false if none has one or if
                                // the icon cannot be drawn.
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Removes the pick whose icon was tapped and repairs the chain. The line into the next
        /// pick and the line into the removed pick are deleted, and a line from the previous pick
        /// to the next pick is stored on the next pick. In area mode, removing the first pick makes
        /// the last pick its predecessor when more than two picks exist, and removing the last pick
        /// redraws the closing line from the first pick to the new last one. With A, B, C and D in
        /// area mode, removing D deletes C–D and D–A and draws A–C on A.
        /// </summary>
        private static bool RemoveIcon(CadDraw cadDraw, CadIconEntity cadIconEntity, bool mode, ref List<MsrCmpData> msrCmpData)
        {
            if (cadIconEntity != null && cadDraw != null && msrCmpData != null)
            {
                int selectIndex = msrCmpData.FindIndex(input => input.CadIconEntity == cadIconEntity);
                if (0 <= selectIndex && selectIndex < msrCmpData.Count)
                {
                    MsrCmpData nextdata = GetMsrCmpData(msrCmpData, selectIndex + 1);
                    MsrCmpData selectdata = GetMsrCmpData(msrCmpData, selectIndex);
                    MsrCmpData backdata = GetMsrCmpData(msrCmpData, selectIndex - 1);
                    // With exactly two picks no predecessor is chosen, so no replacement line is
                    // drawn for the single pick that remains.
                    if (mode && selectIndex == 0 && msrCmpData.Count > 2)
                    {
                        backdata = GetMsrCmpData(msrCmpData, msrCmpData.Count - 1);
                    }
                    if (nextdata != null && nextdata.CadLineEntity != null)
                    {
                        cadDraw.DeleteLine(nextdata.CadLineEntity);
                        nextdata.CadLineEntity = null;
                    }
                    if (selectdata != null && selectdata.CadLineEntity != null)
                    {
                        cadDraw.DeleteLine(selectdata.CadLineEntity);
                        selectdata.CadLineEntity = null;
                    }
                    if (backdata != null && backdata.CadIconEntity != null && nextdata != null && nextdata.CadIconEntity != null)
                    {
                        nextdata.CadLineEntity = DrawLine(cadDraw, backdata.CadIconEntity.Location, nextdata.CadIconEntity.Location);
                    }
                    if (mode && selectIndex == msrCmpData.Count - 1 && msrCmpData.Count > 1)
                    {
                        MsrCmpData startdata = GetMsrCmpData(msrCmpData, 0);
                        if (startdata != null && startdata.CadLineEntity != null)
                        {
                            cadDraw.DeleteLine(startdata.CadLineEntity);
                            if (backdata != null && backdata.CadIconEntity != null)
                            {
                                startdata.CadLineEntity = DrawLine(cadDraw, startdata.CadIconEntity.Location, backdata.CadIconEntity.Location);
                            }
                        }
                    }
                    // The icon is deleted and the entry removed only after every neighbour lookup
                    // by index is done; the method returns false if the icon is not in the list.
                    cadDraw.DeleteIcon(cadIconEntity);
                    msrCmpData.RemoveAt(selectIndex);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// All chain lines share this style, width 3 in red. Null is returned if CadDraw gives no
        /// entity, and callers then store that null as the pick's line.
        /// </summary>
        private static CadLineEntity DrawLine(CadDraw cadDraw, Coordinate startLocation, Coordinate endLocation)
        {
            if (cadDraw != null)
            {
                CadLineEntity cadlientity = cadDraw.DrawLine(startLocation, endLocation);
                if (cadlientity != null)
                {
                    cadlientity.LineWidth = 3;
                    cadlientity.ColorNumber = (int)CadDraw.CadDrawColor.Red;
                    return cadlientity;
                }
            }
            return null;
        }

        /// <summary>
        /// Negative and out-of-range indexes give null instead of throwing, so callers can ask for
        /// index -1 or Count + 1 at either end of the chain.
        /// </summary>
        private static MsrCmpData GetMsrCmpData(List<MsrCmpData> list, int index)
        {
            if (list != null && 0 <= index && index < list.Count)
            {
                return list[index];
            }
            return null;
        }

        /// <summary>
        /// Builds the region point for a pick from its database row, marked as measured for form
        /// control and placed at the icon's location.
        /// </summary>
        private static ComposedPointRegio DbComposedPntToComposedPointRegio(DbComposedPnt dbCmp, Coordinate location)
        {
            if (dbCmp != null)
            {
                ComposedPoint composedPoint = new ComposedPoint(dbCmp);
                composedPoint.MeasuredFormCtrl = true;
                composedPoint.Coordinate = location;
                return new ComposedPointRegio(composedPoint);
            }
            return null;
        }

        /// <summary>
        /// Maps a combo position to its MethodType. A null list or an index of -1 gives
        /// (MethodType)(-1), which falls into the default branch of every switch in this class.
        /// </summary>
        private static MethodType GetMethodType(List<MethodType> list, int index)
        {
            if(list != null && 0 <= index && index < list.Count)
            {
                return list[index];
            }
            return (MethodType)(-1);
        }

        #endregion ● 図化

        #region ● 先頭(又はページ一覧を表示)の時に呼び出される関数

        /// <summary>
        /// 先頭(又はページ一覧を表示)の時に呼び出される関数（始動時にも呼ばれる）
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // コンボボックスのアイテム設定
                GetCtrlTarget();
                // Targets must be read before SetCombMethod, because Area and Length entries are
                // added only when their lists are non-empty.
                SetCombMethod();

                roadCadControl.UnDrawStation();

                // 出来形管理図線の描画
                roadCadControl.DrawXSectionCtrl(m_Data.DataCenter);

                // 初期表示時、ComboBoxには"0"番目のindexを設定しチェンジイベントを発火
                if (comboBox_Method.Items.Count > 0 && comboBox_Method.SelectedIndex == -1)
                {
                    // Setting the index raises the method change handler, which draws the scopes
                    // and fills the target combo; the step is skipped when a method is already
                    // selected.
                    comboBox_Method.SelectedIndex = 0;
                }

                // 構成点移動先情報の取得
                List<DbBuildForm> dbSection = DbBuildForm.GetBuildFormAllListFromDB(m_Data.DataCenter.DBConnection, m_Data.DataCenter.XSections.XSectionsID);
                // Composed points from every build form of the current cross-section set are
                // collected here, and DrawIcon matches tapped icon handles against this list. The
                // list is cleared first so that a reload after a deletion does not duplicate
                // entries.
                if (m_ListDbCmp != null)
                {
                    m_ListDbCmp.Clear();
                }
                for (int i = 0; i < dbSection.Count; i++)
                {
                    // A build form that returns null adds nothing.
                    List<DbComposedPnt> dbCmp = DbComposedPnt.GetComposedPntListFromDB(m_Data.DataCenter.DBConnection, dbSection[i].BuildFormID);
                    if (dbCmp != null)
                    {
                        m_ListDbCmp.AddRange(dbCmp);
                    }
                }

                // 観点計測用の情報取得
                m_RecordControl = new RecordControl(m_Data.DataCenter);
                m_ListMsrPoint = m_RecordControl.GetRecordMeasurePointList(FormControlMeasurePoint.MeasureSectionType.Controled);
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// 戻る処理（通常はカウントダウン）の時に呼ばれる関数
        /// </summary>
        protected override void OnPageDecrement()
        {
            try
            {
                // 戻るボタン
                base.OnPageDecrement();

                // 地図レイヤの作成
                m_CadDraw.VisibleLayer(layerName, true);

                // 出来形管理図線の再描画
                roadCadControl.DrawXSectionCtrl(m_Data.DataCenter);

                // 計測点入力画面で「キャンセル」ボタンを押して来た場合のズーム操作
                if (m_viewPort != null)
                {
                    roadCadControl.ZoomWindow(m_viewPort);
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// [全体図]ボタンをクリックしたときのイベントを処理します。
        /// </summary>
        protected internal override void OnButtonMapClicked()
        {
            try
            {
                // The overview map is shown modally and then disposed, after which OnPageDecrement
                // restores this page's layer, control lines and saved zoom.
                using (MapAllForm mapAllForm = new MapAllForm(m_Data.DataCenter))
                {
                    mapAllForm.ShowDialog();
                }
                this.OnPageDecrement();
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// 本体アプリへ戻る
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // Closes everything only if RecordModuleData confirms ending the module;
                // CloseAll(true) resolves to this class's version, so the layer is removed first.
                if(m_Data.AskEndModule())
                {
                    this.CloseAll(true);
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        #endregion


        #region ● メソッド

        /// <summary>
        /// Copies the current selection into m_Data exactly as the OK button does, but without
        /// count checks, warnings or moving to the next page.
        /// </summary>
        internal void GetMsrData()
        {
            MethodType mType = GetMethodType(m_ItemType, comboBox_Method.SelectedIndex);
            switch (mType)
            {
                case MethodType.Area:
                    m_Data.ListComposedPntID = m_TargetArea[comboBox_TargetScope.SelectedIndex].ListComposedPntID;
                    m_Data.ListRegioName = m_TargetArea[comboBox_TargetScope.SelectedIndex].ListRegioName;
                    m_Data.TypeSurvey = RecordModuleData.FormCtrlType.Area;
                    m_Data.GetMsrPntData();
                    break;
                case MethodType.Length:
                    m_Data.ListComposedPntID = m_TargetLength[comboBox_TargetScope.SelectedIndex].ListComposedPntID;
                    m_Data.ListRegioName = m_TargetLength[comboBox_TargetScope.SelectedIndex].ListRegioName;
                    m_Data.TypeSurvey = RecordModuleData.FormCtrlType.Length;
                    m_Data.GetMsrPntData();
                    break;
                case MethodType.AreaAll:
                    m_Data.TypeSurvey = RecordModuleData.FormCtrlType.AreaAll;
                    GetMsrPntData();
                    break;
                case MethodType.LengthAll:
                    m_Data.TypeSurvey = RecordModuleData.FormCtrlType.LengthAll;
                    GetMsrPntData();
                    break;
                default:
                    break;
            }
        }

        //コントロールの着目線データの準備
        private void GetCtrlTarget()
        {
            // Both lists are rebuilt on every load, so reloading after a deletion does not append
            // duplicates.
            m_TargetArea.Clear();
            m_TargetLength.Clear();
            List<FormCtrlTarget> list = FormCtrlTarget.GetFormCtrlTargetListAllFromDB(m_Data.DataCenter.DBConnection, m_Data.DataCenter.XSections.XSectionsID);
            foreach (var target in list)
            {
                // Targets with any other control item are ignored.
                if (target.ControlItem == FormCtrlItemType.Area)
                {
                    SetTargetScope(target, m_TargetArea);
                }
                if (target.ControlItem == FormCtrlItemType.Length)
                {
                    SetTargetScope(target, m_TargetLength);
                }
            }
        }


        //対象部位情報のセット
        private void SetTargetScope(FormCtrlTarget target, List<TargetScope> tScope)
        {
            // Targets are grouped by scope name. j stops at the existing entry with this name, or
            // reaches Count when there is none, in which case the new entry is appended at exactly
            // that index.
            int j = 0;
            for (j = 0; j < tScope.Count; j++)
            {
                if (tScope[j].ScopeName == target.TargetScope)
                    break;
            }
            if (j == tScope.Count)
            {
                TargetScope targetScope = new TargetScope();
                targetScope.ScopeName = target.TargetScope;
                targetScope.ListComposedPntID = new List<int>();
                targetScope.ListRegioName = new List<string>();
                tScope.Add(targetScope);
            }
            List<FormCtrlTargetPnt> pointlist = FormCtrlTargetPnt.GetFormCtrlTargetPntListFromDB(m_Data.DataCenter.DBConnection, target.FormCtrlTargetID);
            foreach (var pnt in pointlist)
            {
                // tScope[j] returns a copy of the struct, but the copy shares the same list
                // objects, so these Adds land in the stored entry. The two lists grow together and
                // stay parallel: two targets of scope S, with regions R1 (two points) and R2
                // (three points), give five IDs and the names R1, R1, R2, R2, R2.
                tScope[j].ListComposedPntID.Add(pnt.ComposedPntID);
                tScope[j].ListRegioName.Add(target.TargetRegio);
            }
        }


        //方法コンボボックスのアイテム設定
        private void SetCombMethod()
        {
            // m_ItemType is kept parallel to the combo items so GetMethodType can map a position
            // to a method. Area and Length are added only when targets exist, while both
            // all-points methods are always added, so the combo holds two to four items.
            comboBox_Method.Items.Clear();
            m_ItemType.Clear();
            if (m_TargetArea.Count > 0)
            {
                comboBox_Method.Items.Add(RecordResource.List_Area);
                m_ItemType.Add(MethodType.Area);
            }
            if (m_TargetLength.Count > 0)
            {
                comboBox_Method.Items.Add(RecordResource.List_Length);
                m_ItemType.Add(MethodType.Length);
            }
            comboBox_Method.Items.Add("面積：全点");
            m_ItemType.Add(MethodType.AreaAll);
            comboBox_Method.Items.Add("延長：全点");
            m_ItemType.Add(MethodType.LengthAll);
        }

        //対象コンボボックスのアイテム設定
        private void SetCombRegio(int MethodIndex)
        {
            // The combo is cleared first because it serves both scope lists; for AreaAll and
            // LengthAll it stays empty.
            comboBox_TargetScope.Items.Clear();
            MethodType mType = GetMethodType(m_ItemType, MethodIndex);
            switch (mType)
            {
                case MethodType.Area:
                    for (int i = 0; i < m_TargetArea.Count; i++)
                    {
                        comboBox_TargetScope.Items.Add(m_TargetArea[i].ScopeName);
                    }
                    break;
                case MethodType.Length:
                    for (int i = 0; i < m_TargetLength.Count; i++)
                    {
                        comboBox_TargetScope.Items.Add(m_TargetLength[i].ScopeName);
                    }
                    break;
                case MethodType.AreaAll:
                    break;
                case MethodType.LengthAll:
                    break;
                default:
                    break;
            }
            if (comboBox_TargetScope.Items.Count > 0)
            {
                // Selecting the first scope raises the target-scope handler, which draws that
                // scope's red highlight.
                comboBox_TargetScope.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 対象部位を描画する
        /// </summary>
        /// <param name="regioList">対象部位</param>
        /// <param name="mode">面積ならTrue</param>
        private void DrawTargetScope(List<TargetScope> regioList, bool mode)
        {
            // The current view is saved here and restored at the end, so redrawing the scopes does
            // not change the user's zoom.
            Coordinate[] viewport = roadCadControl.GetCurrentViewport();

            // Recreating the layer discards all previously drawn scope lines before every scope is
            // drawn again.
            m_CadDraw.DeleteLayer(layerName);
            m_CadDraw.CreateLayer(layerName, true);

            for (int i = 0; i < regioList.Count; i++)
            {
                List<ComposedPointRegio> regioCoord = GetRegioCoord(regioList[i]);
                if (regioCoord != null)
                {
                    // callBack_DrawTargetScope reads Measured and Index, so both are set before
                    // each DrawMapMain call; they colour that scope's lines green when measured
                    // and blue otherwise, and tag the lines with the scope's position i.
                    Measured = RecordModuleData.IsMeasured(regioCoord);
                    Index = i;
                    RecordModuleData.DrawMapMain(regioCoord, m_CadDraw, mode, new EventHandler(callBack_DrawTargetScope));
                }
            }

            //出来形管理図線の再描画
            roadCadControl.DrawXSectionCtrl(m_Data.DataCenter);
            roadCadControl.ZoomWindow(viewport);
        }

        //コールバックにわたす設定値 インデックス
        private int Index { get; set; }

        //コールバックにわたす設定値 計測状態
        private bool Measured { get; set; }

        /// <summary>
        /// 呼び出し元で定義した任意の処理のデリゲート
        /// </summary>
        private void callBack_DrawTargetScope(object sender, EventArgs e)
        {
            // The cast assumes the sender is a CadLineEntity; any other sender throws here.
            CadLineEntity lineEntity = (CadLineEntity)sender;
            // SearchSelectRegio(e) returns this DataHandle, so clicking a line selects the target
            // at index i.
            lineEntity.DataHandle = Index;
            // Every scope line is width 3, and its colour follows the state held in Measured at
            // draw time.
            lineEntity.LineWidth = 3;
            lineEntity.ColorNumber = Measured ? (int)CadDraw.CadDrawColor.Green : (int)CadDraw.CadDrawColor.Blue;
        }

        private List<ComposedPointRegio> GetRegioCoord(TargetScope regio)
        {
            // IDs that cannot be resolved are skipped, so the result can be shorter than the ID
            // list or empty, but never null. ListRegioName[i] uses the ID's index, which relies on
            // SetTargetScope filling both lists together.
            List<ComposedPointRegio> regioCoord = new List<ComposedPointRegio>();
            for (int i = 0; i < regio.ListComposedPntID.Count; i++)
            {
                ComposedPoint point = null;
                m_Data.SearchComposedPoint(regio.ListComposedPntID[i], ref point);
                if (point != null)
                {
                    ComposedPointRegio pointRegio = new ComposedPointRegio(point);
                    if (pointRegio != null)
                    {
                        pointRegio.RegioName = regio.ListRegioName[i];
                        regioCoord.Add(pointRegio);
                    }
                }
            }
            return regioCoord;
        }

        // 選択された部位の強調図化（残りを消す）
        private void DrawSelectTargetScope(TargetScope regio, bool mode)
        {
            // The previous highlight lines tracked in m_LinesEntity_Select are deleted before the
            // new scope is drawn, so only one scope is red at a time.
            List<ComposedPointRegio> regioCoord = GetRegioCoord(regio);
            if (m_LinesEntity_Select != null)
            {
                for (int i = 0; i < m_LinesEntity_Select.Count; i++)
                {
                    m_CadDraw.DeleteLine(m_LinesEntity_Select[i]);
                }
            }
            // The list is replaced before drawing because callBack_DrawSelectTargetScope adds each
            // new line to it.
            m_LinesEntity_Select = new List<CadLineEntity>();
            if (regioCoord != null)
            {
                RecordModuleData.DrawMapMain(regioCoord, m_CadDraw, mode, new EventHandler(callBack_DrawSelectTargetScope));
            }
        }

        //地図のレイヤ名から始点・終点情報を削除した線の表示リスト
        private List<CadLineEntity> m_LinesEntity_Select = null;

        /// <summary>
        /// 対象部位描画専用の現形情報読み込み用のデリゲートメソッド
        /// </summary>
        /// <param name="sende"></param>
        /// <param name="e"></param>
        private void callBack_DrawSelectTargetScope(object sende, EventArgs e)
        {
            // Each highlight line is red and width 3, and is recorded so the next selection can
            // delete it.
            CadLineEntity lineEntity = (CadLineEntity)sende;
            lineEntity.LineWidth = 3;
            lineEntity.ColorNumber = (int)CadDraw.CadDrawColor.Red;
            m_LinesEntity_Select.Add(lineEntity);
        }

        // 図化された対象部位を探す
        private int SearchSelectRegio(CadControl.SelectEntityEventArgs e)
        {
            // find records whether any line or polyline was tapped at all; if one was but none
            // carried a handle other than -1, the fail sound is played.
            bool find = false;
            // 管理図(線)としての逆引きの場合
            foreach (CadEntity entity in e.EntityList)
            {
                switch (entity.Type)
                {
                    case CadEntity.EntityType.Line:
                        CadLineEntity polyLine = new CadLineEntity(new Coordinate(), new Coordinate());
                        polyLine = (CadLineEntity)entity;
                        find = true;
                        // The first tagged line wins. Its DataHandle is the scope position set by
                        // callBack_DrawTargetScope, and the caller uses it as a combo index.
                        if (polyLine.DataHandle != -1)
                        {
                            Sound_Pic();
                            return polyLine.DataHandle;
                        }
                        break;
                    case CadEntity.EntityType.Polyline:
                        CadPolylineEntity line = new CadPolylineEntity();
                        line = (CadPolylineEntity)entity;
                        find = true;
                        if (line.DataHandle != -1)
                        {
                            Sound_Pic();
                            return line.DataHandle;
                        }
                        break;
                    default:
                        break;
                }
            }
            if (find)
            {
                Sound_Fail();
            }
            return -1;
        }

        /// <summary>
        /// 図化ボタンクリック時の音
        /// </summary>
        private static void Sound_Pic()
        {
            Sound.Play(Sound.CommonSound.Tap);
        }

        /// <summary>
        /// 図化失敗時の音
        /// </summary>
        private void Sound_Fail()
        {
            Sound sound = new Sound(Sound.CommonSound.Fail);
            sound.Play();
        }

        //レイヤの削除
        private void UnVisibleLayer()
        {
            // m_CadDraw is null only when construction failed, and then there is no layer to
            // delete.
            if (m_CadDraw != null)
            {
                m_CadDraw.DeleteLayer(layerName);
            }
        }


        /// <summary>
        /// 画面を閉じる
        /// </summary>
        public new void Close()
        {
            // Each close variant deletes the map layer before delegating, so the drawn scopes and
            // picks do not remain on the map. These methods hide the base methods with new, so the
            // layer is removed only when the call is made through this class.
            this.UnVisibleLayer();
            base.Close();
        }

        public new void CloseOK()
        {
            this.UnVisibleLayer();
            base.CloseOK();
        }

        /// <summary>
        /// システムキーが押されたイベントとみなして全画面を終了
        /// </summary>
        public new void CloseAll(bool mode)
        {
            this.UnVisibleLayer();
            base.CloseAll(mode);
        }
        #endregion


        #region ○ ＵＩイベント処理メソッド

        //採用ボタンクリック時

        private void form_ButtonOK_Click(object sender, System.EventArgs e)
        {
            // The designer-wired handlers only forward to the Event_ handlers, which hold the
            // error handling.
            this.Event_ButtonOK_Click(sender, e);
        }

        //戻るボタンクリック時

        private void form_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            this.Event_ButtonCancel_Click(sender, e);
        }

        //方法選択コンボボックス選択時

        private void comboBox_Method_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.Event_ComboBox_Method_SelectedIndexChanged(sender, e);
        }

        //対象部位選択コンボボックス選択時

        private void comboBox_TargetScope_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.Event_ComboBox_TargetScope_SelectedIndexChanged(sender, e);
        }

        // 現形地図の図化ができた時
        private void roadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            this.Event_RoadCadControl_SelectEntity(sender, e);
        }

        #endregion ○ ＵＩイベント処理メソッド

        /// <summary>
        /// 現在までに始動している関連リソースを解放。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Standard designer disposal: the components container is released only on explicit
            // disposal, before the base class cleans up.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // 有効なコントロールA
        private ComboBoxString comboBox_Method;
        private Label label_Method;
        private ComboBoxString comboBox_TargetScope;
        private Label label_TargetScope;
        /// <summary>
        /// The map control: the designer wires its SelectEntity event to
        /// roadCadControl_SelectEntity, and m_CadDraw draws on it.
        /// </summary>
        private RoadCadControl roadCadControl;
        private CadButtonControl cadButtonControl;
        private RoadCadComponent roadCadComponent;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 方法処理の列の値
        /// </summary>
        private enum MethodType
        {
            /// <summary>
            /// 0
            /// </summary>
            Area = 0,

            /// <summary>
            /// 1
            /// </summary>
            Length = 1,

            /// <summary>
            /// 2
            /// </summary>
            AreaAll = 2,

            /// <summary>
            /// 3
            /// </summary>
            LengthAll = 3,
        }

        /// <summary>
        /// 対象部位情報
        /// </summary>
        private struct TargetScope
        {
            /// <summary>
            /// 対象部位名取得
            /// </summary>
            public string ScopeName;

            /// <summary>
            /// 計測対象計測点ID
            /// </summary>
            public List<int> ListComposedPntID;

            /// <summary>
            /// 計測対象計測点名
            /// </summary>
            public List<string> ListRegioName;
        }

        /// <summary>
        /// One pick in a tapped-point chain: the blue icon on the map, the red line joining it to
        /// the previous pick (null for the first pick until area mode draws a closing line from the
        /// last pick), and the measurement point and region point copied into m_Data on OK. Icon
        /// and line are settable because redrawing and removal replace them, while the two data
        /// members are fixed at construction.
        /// </summary>
        private class MsrCmpData
        {
            public MsrCmpData(CadIconEntity cadIconEntity, CadLineEntity cadLineEntity, FormControlMeasurePoint formControlMeasurePoint, ComposedPointRegio composedPointRegio)
            {
                CadIconEntity = cadIconEntity;
                CadLineEntity = cadLineEntity;
                FormControlMeasurePoint = formControlMeasurePoint;
                ComposedPointRegio = composedPointRegio;
            }

            public CadIconEntity CadIconEntity { get; set; }

            public CadLineEntity CadLineEntity { get; set; }

            public FormControlMeasurePoint FormControlMeasurePoint { get; private set; }

            public ComposedPointRegio ComposedPointRegio { get; private set; }
        }

        #region ∨ Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label_Method = new System.Windows.Forms.Label();
            this.comboBox_Method = new ComboBoxString(this.components);
            this.label_TargetScope = new System.Windows.Forms.Label();
            this.comboBox_TargetScope = new ComboBoxString(this.components);
            this.roadCadControl = new ObveDex.Mobile.App.RoadCadControl();
            this.cadButtonControl = new ObveDex.Mobile.App.CadButtonControl();
            this.roadCadComponent = new ObveDex.Mobile.App.RoadCadComponent(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.comboBox_TargetScope);
            this.panel_Top.Controls.Add(this.label_TargetScope);
            this.panel_Top.Controls.Add(this.comboBox_Method);
            this.panel_Top.Controls.Add(this.label_Method);
            this.panel_Top.Size = new System.Drawing.Size(320, 415);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.cadButtonControl);
            this.panel_Bottom.Controls.Add(this.roadCadControl);
            this.panel_Bottom.Location = new System.Drawing.Point(320, 0);
            this.panel_Bottom.Size = new System.Drawing.Size(310, 415);
            this.panel_Bottom.Visible = false;
            // 
            // label_Method
            // 
            this.label_Method.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_Method.Location = new System.Drawing.Point(15, 15);
            this.label_Method.Name = "label_Method";
            this.label_Method.Size = new System.Drawing.Size(100, 20);
            this.label_Method.TabIndex = 3;
            this.label_Method.Text = "方法：";
            // 
            // comboBox_Method
            // 
            this.comboBox_Method.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Method.Location = new System.Drawing.Point(120, 13);
            this.comboBox_Method.Name = "comboBox_Method";
            this.comboBox_Method.Size = new System.Drawing.Size(160, 26);
            this.comboBox_Method.TabIndex = 0;
            this.comboBox_Method.SelectedIndexChanged += comboBox_Method_SelectedIndexChanged;
            // 
            // label_TargetScope
            // 
            this.label_TargetScope.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_TargetScope.Location = new System.Drawing.Point(15, 43);
            this.label_TargetScope.Name = "label_TargetScope";
            this.label_TargetScope.Size = new System.Drawing.Size(100, 20);
            this.label_TargetScope.TabIndex = 2;
            this.label_TargetScope.Text = "対象部位：";
            // 
            // comboBox_TargetScope
            // 
            this.comboBox_TargetScope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_TargetScope.Location = new System.Drawing.Point(120, 41);
            this.comboBox_TargetScope.Name = "comboBox_TargetScope";
            this.comboBox_TargetScope.Size = new System.Drawing.Size(160, 26);
            this.comboBox_TargetScope.TabIndex = 1;
            this.comboBox_TargetScope.SelectedIndexChanged += comboBox_TargetScope_SelectedIndexChanged;
            // 
            // roadCadControl
            // 
            this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.roadCadControl.Location = new System.Drawing.Point(0, 15);
            this.roadCadControl.Name = "roadCadControl";
            this.roadCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Select;
            this.roadCadControl.ShowAzimuth = true;
            this.roadCadControl.ShowScale = true;
            this.roadCadControl.Size = new System.Drawing.Size(279, 400);
            this.roadCadControl.TabIndex = 1;
            this.roadCadControl.SelectEntity += roadCadControl_SelectEntity;
            // 
            // cadButtonControl
            // 
            this.cadButtonControl.ButtonType = ObveDex.Mobile.App.CadButtonControl.CadButtonType.WideCadButton;
            this.cadButtonControl.CadControl = this.roadCadControl;
            this.cadButtonControl.DisplayRateVisible = false;
            this.cadButtonControl.Location = new System.Drawing.Point(278, 15);
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Select;
            this.cadButtonControl.Size = new System.Drawing.Size(32, 169);
            this.cadButtonControl.TabIndex = 0;
            // 
            // roadCadComponent
            // 
            this.roadCadComponent.CurrentRotation = ObveDex.Mobile.Cad.CadControl.Rotation.DEG0;
            // 
            // FormCtrlRegioMapForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.HelpContents = "msrdata_formctrl_area-length";
            this.MenuItemEndVisible = true;
            this.Name = "FormCtrlRegioMapForm";
            this.Text = "出来形観測";
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
