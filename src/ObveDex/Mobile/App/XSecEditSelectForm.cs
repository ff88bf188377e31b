/*
 * Presents one cross-section survey as two linked views: a top list, a detail list, and a drawn
 * cross-section map. The top list has two modes, chosen by m_LeftButtonFlag. When it is false,
 * each row is an entry of the shared m_Data.ListAllData, built from the observation records. When
 * it is true, each row is an entry of m_XMsrResult, computed by XMeasureCalc.CalcXSec, and that
 * row index is treated as a position in m_ListXSecMapData. MapIndexToSvIndex and SvIndexToMapIndex
 * translate between the two numberings by matching point IDs, and every selection, delete and edit
 * passes through them before the map icon, the detail list or an edit page is updated. The edit
 * pages are created on first use and share m_Data; after an edit sets m_Data.EditFlag, OnActivated
 * rebuilds everything.
 */
namespace ObveDex.Mobile.App {
    using System ;
    using System.Collections.Generic ;
    using System.Windows.Forms ;
    using ObveDex.Mobile.Common ;
    using ObveDex.Mobile.Cad ;
    using ObveDex.Mobile.UIParts ;
    using ObveDex.Mobile.App.XMeasureModule ;

    /// <summary>
    /// 横断観測編集画面クラス
    /// </summary>
    internal sealed class XSecEditSelectForm : BaseFormNextPrev {

        #region private定数
        /// <summary>Cadデータを置くレイヤ名</summary>
        private const string LayerName = "XSecCadDrawLayerName" ;

        #endregion

        #region private変数

        /// <summary>横断観測クラス</summary>
        private XSecEditData m_Data ;

        /// <summary>横断観測図</summary>
        private List<XSecMapData> m_ListXSecMapData = new List<XSecMapData> () ;

        /// <summary>横断観測計算結果クラス</summary>
        private List<XMsrResult> m_XMsrResult = new List<XMsrResult> () ;

        /// <summary>CAD制御クラス</summary>
        private CadDraw m_CadDraw ;

        /// <summary>CADアイコン</summary>
        private CadIconEntity m_CadIconEntity ;

        /// <summary>左側ボタン使用フラグ</summary>
        private bool m_LeftButtonFlag ;

        /// <summary>ボタンの状態</summary>
        private int m_ButtonStatus ;

        /// <summary>前点判定フラグ</summary>
        private bool m_PrevButtonFlag = true ;

        /// <summary>選択したインデックス</summary>
        private int m_SelectedIndex ;

        /// <summary>観測前点一覧</summary>
        private List<int> m_FWPntID = new List<int> () ;

        /// <summary>高さ編集画面</summary>
        private XSecEditHeightForm m_EditHeight ;

        /// <summary>詳細編集画面</summary>
        private XSecEditPntForm m_DetailEdit ;

        /// <summary>レベルポール編集画面</summary>
        private XSecEditPoleForm m_EditPole ;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">横断観測クラス</param>
        public XSecEditSelectForm ( XSecEditData data ) {

            // The order here matters. InitializeComponent must create cadControl before CadDraw
            // wraps it. XSecEditParts is placed on the shared m_Data before anything reads it, and
            // the later list building and deleting use it. An exception is shown rather than
            // rethrown, so construction finishes even if a step failed.
            try {
                m_Data = data ;

                // 初期化
                InitializeComponent () ;

                // CadControl初期化
                m_CadDraw = new CadDraw ( cadControl ) ;

                // 編集クラス初期化
                m_Data.XSecEditParts = new XSecEditParts ( m_Data.DataCenter ) ;

                // 詳細一覧の項目
                InitListView_Detail () ;

                // 画面設定
                SetViewData () ;
            }
            catch ( Exception ex ) {
                ExceptionMessage.Show ( ex ) ;
            }
        }

        #region ListModeChange methods

        /// <summary>
        /// 一覧項目初期化
        /// </summary>
        private void InitListView () {

            // False selects the five columns for rows built from observation data; true selects
            // the five columns for rows built from the calculation results. Both sets match the
            // five-element row arrays that the AddList_ methods build for that mode.
            if ( ! m_LeftButtonFlag ) {
                // 測点横断
                listView.AddColumns ( XSectionResource.ListView_Column_Colum, 60 ) ;
                listView.AddColumns ( XSectionResource.ListView_Column_Name, 140 ) ;
                listView.AddColumns ( XSectionResource.List_HT, 90, HorizontalAlignment.Right ) ;
                listView.AddColumns ( XSectionResource.List_HeightStake, 90, HorizontalAlignment.Right ) ;
                listView.AddColumns ( XSectionResource.List_HeightInstrument, 90, HorizontalAlignment.Right ) ;
            }
            else {
                // マップモード
                listView.AddColumns ( string.Empty, 0 ) ;
                // This first column is given zero width, and AddList_XMsrResult puts an empty
                // string in it, so the visible result columns begin with the distance.
                listView.AddColumns ( XSectionResource.ListView_Pole_Width, 100, HorizontalAlignment.Right ) ;
                listView.AddColumns ( XSectionResource.List_Hgt, 120, HorizontalAlignment.Right ) ;
                listView.AddColumns ( XSectionResource.List_HgtStake, 120, HorizontalAlignment.Right ) ;
                listView.AddColumns ( XSectionResource.List_HeightStake, 100, HorizontalAlignment.Right ) ;
            }
        }

        #endregion

        #region ListView_Detail

        /// <summary>
        /// 詳細一覧設定
        /// </summary>
        private void InitListView_Detail () {

            // 種別
            listView_Detail.AddColumns ( XSectionResource.ListView_Column_Colum, 100 ) ;

            // データ
            listView_Detail.AddColumns ( XSectionResource.ListView_Column_Data, 180 ) ;
        }

        #endregion

        #region ボタン関連イベント

        /// <summary>
        /// 画面設定
        /// </summary>
        private void SetViewData () {

            // m_PrevButtonFlag starts true, and both cases in Event_ButtonView_Click set it to
            // true again. So, as the code stands, this always takes the first branch: the detail
            // list is shown and panel_Map is hidden.
            if ( m_PrevButtonFlag ) {
                // 一覧モード
                panel_Map.Visible = false ;
                listView_Detail.Visible = true ;
            }
            else {
                // マップモード
                panel_Map.Visible = true ;
                listView_Detail.Visible = false ;
            }

		}

        /// <summary>
        /// 表示ボタン押下イベント
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントアーギュメント</param>
        private void Event_ButtonView_Click ( object sender, EventArgs e ) {
            // Each press toggles between the two list modes, rebuilds the rows, and tries to keep
            // the same point selected across the switch.
            try {
                // m_ButtonStatus only takes 0 and 1. Status 0 switches to the calculation-result
                // rows (m_LeftButtonFlag true), and status 1 switches back to the observation
                // rows. Any other value would leave the mode unchanged but still rebuild the list.
                switch ( m_ButtonStatus ) {
                    case 0 :
                        // 一覧モードへ
                        m_LeftButtonFlag = true ;
                        m_PrevButtonFlag = true ;
                        m_ButtonStatus = 1 ;
                        break ;
                    case 1 :
                        // マップモードへ
                        m_LeftButtonFlag = false ;
                        m_PrevButtonFlag = true ;
                        m_ButtonStatus = 0 ;
                        break ;
                }

                // 選択位置取得
                int gridIndex = listView.GetSelectedIndex () ;
                // gridIndex was read before AddList clears the rows, so it still uses the previous
                // mode's numbering and must be converted to the new one. Leaving observation mode
                // uses SvIndexToMapIndex, which gives a map position or -1. Leaving result mode
                // uses MapIndexToSvIndex, which gives a ListAllData row or 0; it also gives 0 when
                // nothing was selected (-1 is out of range), so the first row gets chosen.
                int SelIndex ;
                if ( m_LeftButtonFlag ) {
                    SelIndex = SvIndexToMapIndex ( gridIndex ) ;
                }
                else {
                    SelIndex = MapIndexToSvIndex ( gridIndex ) ;
                }

                // 画面設定
                AddList () ;
                SetViewData () ;

                // Nothing is shown if either the map list or ListAllData is empty. A SelIndex of
                // -1 (no matching map point) also skips the icon, the detail and the scroll,
                // leaving the rebuilt list without a selection.
                if ( IsExist () ) {
                    // 地図表示
                    if ( 0 <= SelIndex ) {
                        View_Map ( SelIndex ) ;

                        View_ListDetai ( SelIndex ) ;

                        listView.ScrollToSelectedItems ( SelIndex ) ;
                    }
                }
            }
            catch ( Exception ex ) {
                ExceptionMessage.Show ( ex ) ;
            }
        }

        /// <summary>
        /// 地図情報と横断観測データがあるか判定
        /// </summary>
        /// <returns></returns>
        private bool IsExist () {

            // Both the drawn map entries and the ListAllData rows must be non-empty; either list
            // being empty means there is nothing to show.
            if ( m_ListXSecMapData.Count == 0 ) {
                return false ;
            }

            if ( m_Data.ListAllData.Count == 0 ) {
                return false ;
            }

            return true ;

        }

        /// <summary>
        /// 標高ボタン押下イベント
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントアーギュメント</param>
        private void Event_ButtonHeight_Click ( object sender, EventArgs e ) {
            try {
                // Opens the height page directly, whatever row or mode is selected, with no
                // selection check.
                MoveToThe_EditHeightPage () ;
            }
            catch ( Exception ex ) {
                ExceptionMessage.Show ( ex ) ;
            }
        }

        /// <summary>
        /// 削除ボタン押下イベント
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントアーギュメント</param>
        private void Event_ButtonDelete_Click ( object sender, EventArgs e ) {

            try {

                // The index follows the current mode's numbering: a ListAllData row in observation
                // mode, or a result/map position in result mode. The mode-specific delete method
                // handles the conversion.
                int index = listView.GetSelectedIndex () ;

                // A false result has already shown its warning, so the handler just returns.
                if ( ! CheckDelete ( index ) ) {
                    return ;
                }

                // 削除
                if ( ! m_LeftButtonFlag ) {
                    // 前半一覧
                    Delete_SortSV ( index ) ;
                }
                else {
                    // 前半マップ
                    Delete_SortMap ( index ) ;
                }
            }
            catch ( Exception ex ) {
                ExceptionMessage.Show ( ex ) ;
            }
        }

        /// <summary>
        /// 削除可能か判定
        /// </summary>
        /// <param name="index">選択箇所</param>
        /// <returns></returns>
        private bool CheckDelete ( int index ) {

            // 存在チェック
            if ( index < 0 ) {
                // The negative-index test comes first. When no row is selected and the list is
                // empty, the select-data warning is shown, not the no-more-data one.
                MesBox.Show ( XSectionResource.WarMes_SelectDeleteData, MessageBoxIcon.Warning ) ;
                return false ;
            }

            // 個数チェック
            if ( listView.Items.Count == 0 ) {
                MesBox.Show ( XSectionResource.WarMes_NoMoreDelete, MessageBoxIcon.Warning ) ;
                return false ;
            }

            return true ;

        }

        /// <summary>
        /// 削除(前半一覧)
        /// </summary>
        /// <param name="index">選択箇所</param>
        private void Delete_SortSV ( int index ) {
        
            // The list view is passed to XSecEditParts.Delete, and the form does not rebuild the
            // rows here. After a true result, DrawXSection must run before View_Map because it
            // replaces m_ListXSecMapData and drops the old icon. The icon and detail then follow
            // XSecEditParts.Index, whose value is set by Delete.
            if ( m_Data.XSecEditParts.Delete ( index, m_Data.ListAllData, listView, m_Data.XMeasurePnts ) == true ) {

                // 地図を再作成
                DrawXSection () ;

                // 地図表示
                View_Map ( m_Data.XSecEditParts.Index ) ;

                // 詳細一覧表示
                View_ListDetai ( m_Data.XSecEditParts.Index ) ;
            }
        }

        /// <summary>
        /// 削除(前半マップ)
        /// </summary>
        /// <param name="index">選択箇所</param>
        private void Delete_SortMap ( int index ) {

            // 手動入力中心点は削除不可のためメッセージを表示
            if ( IsManualCenter ( index ) ) {
                // A manually entered centre point has no ListAllData row to delete, so it is
                // refused before any conversion.
                MesBox.Show ( XSectionResource.Warmes_NotDeleteManualCenter, MessageBoxIcon.Warning ) ;
                return ;
            }

            // マップインデックスを一覧インデックスに変更
            int svIndex = MapIndexToSvIndex ( index ) ;

            // null is passed instead of the list view. The rows are rebuilt by the AddList call at
            // the end, which also recalculates m_XMsrResult. The map and icon are refreshed first,
            // using XSecEditParts.Index with this mode's map-position numbering in View_Map.
            if ( m_Data.XSecEditParts.Delete ( svIndex, m_Data.ListAllData, null, m_Data.XMeasurePnts ) == true ) {
                // 地図を再作成
                DrawXSection () ;

                // 地図表示
                View_Map ( m_Data.XSecEditParts.Index ) ;

                // 詳細一覧表示
                View_ListDetai ( m_Data.XSecEditParts.Index ) ;

                // 画面設定
                AddList () ;
            }
        }

        /// <summary>
        /// 編集ボタン押下
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントアーギュメント</param>
        private void Event_ButtonEdit_Click ( object sender, EventArgs e ) {
            try {

                int index = listView.GetSelectedIndex () ;

                if ( ! CheckEdit ( index ) ) {
                    return ;
                }

                // m_SelectedIndex keeps the raw row index in the current mode's numbering. After
                // the edit page returns, OnActivated uses it to restore the icon, the detail and
                // the scroll position.
                m_SelectedIndex = index ;

                // 編集
                if ( ! m_LeftButtonFlag ) {
                    // 一覧インデックスと一致
                    Edit ( index ) ;
                }
                else {
                    // 手動入力中心点は一覧に行が無いため高さ編集へ
                    if ( IsManualCenter ( index ) ) {
                        // In result mode a manual centre row has no ListAllData entry to edit, so
                        // its height is edited instead.
                        MoveToThe_EditHeightPage () ;
                        return ;
                    }
                    // Edit expects a ListAllData index, so the map position is converted first.
                    // With no match, MapIndexToSvIndex gives 0 and the first row is edited.
                    int svIndex = MapIndexToSvIndex ( index ) ;
                    Edit ( svIndex ) ;
                }
            }
            catch ( Exception ex ) {
                ExceptionMessage.Show ( ex ) ;
            }
        }

        /// <summary>
        /// 編集可能か判定
        /// </summary>
        /// <param name="index">選択箇所</param>
        /// <returns></returns>
        private bool CheckEdit ( int index ) {

            // 個数チェック
            if ( listView.Items.Count == 0 ) {
                MesBox.Show ( XSectionResource.WarMes_NoMoreDelete, MessageBoxIcon.Warning ) ;
                return false ;
            }

            if ( index < 0 ) {
                MesBox.Show ( XSectionResource.WarMes_SelectEditData, MessageBoxIcon.Warning ) ;
                return false ;
            }

            return true ;
        }

        /// <summary>
        /// 編集
        /// </summary>
        /// <param name="index">編集箇所</param>
        private void Edit ( int index ) {

            // m_Data.Index holds the ListAllData position and sits on the shared m_Data that each
            // edit page is constructed with. It is set before any page is opened.
            m_Data.Index = index ;

            // Entries of type XMeasurePnt go to point editing, and every other entry type goes to
            // the pole page.
            if ( m_Data.ListAllData[index].AllDataType == AllDataType.XMeasurePnt ) {

                if ( ! m_LeftButtonFlag ) {
                    // 詳細編集
                    MoveToThe_DetailEditPage () ;
                }
                else {
                    // In result mode the ListAllData index is mapped back to a map position,
                    // because IsManualCenter indexes m_XMsrResult by map position. If no map point
                    // matches, the result is -1, IsManualCenter returns false, and the detail page
                    // opens.
                    int svIndex = SvIndexToMapIndex ( index ) ;

                    if ( IsManualCenter ( svIndex ) ) {
                        // 高さ編集
                        MoveToThe_EditHeightPage () ;
                    }
                    else {
                        // 詳細編集
                        MoveToThe_DetailEditPage () ;
                    }
                }
            }
            else {
                // ポール編集
                MoveToThe_EditPolePage () ;
            }
        }

        /// <summary>
        /// 閉じるボタン押下
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントアーギュメント</param>
        private void Event_ButtonClose_Click ( object sender, EventArgs e ) {
            try {
                // Passes false. The end-menu path passes true, and only after
                // XSecEditData.AskEndModule returns true.
                CloseAll ( false ) ;
            }
            catch ( Exception ex ) {
                ExceptionMessage.Show ( ex ) ;
            }
        }
        #endregion

        #region ListView関連イベント

        /// <summary>
        /// リストのアイテムが変更した時に呼び出される
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントアーギュメント</param>
        private void Event_ListView_SelectedIndexChanged ( object sender, EventArgs e ) {
            try {
                // The raw row index is passed on unchanged. View_Map and View_ListDetai each
                // convert it according to m_LeftButtonFlag (View_Map in observation mode,
                // View_ListDetai in result mode).
                int selIndex = listView.GetSelectedIndex () ;

                // -1 means no selection, and the icon and detail are then left as they were.
                if ( selIndex >= 0 ) {
                    View_Map ( selIndex ) ;

                    View_ListDetai ( selIndex ) ;
                }
            }
            catch ( Exception ex ) {
                ExceptionMessage.Show ( ex ) ;
            }
        }

        /// <summary>
        /// 明細へ値設定
        /// </summary>
        /// <param name="index">表示箇所</param>
        private void View_ListDetai ( int index ) {

            // In observation mode the row index already is a ListAllData index. In result mode it
            // is a map position: a manual centre gets its own detail rows, and every other point
            // is converted first.
            if ( ! m_LeftButtonFlag ) {
                // 前半ボタン使用時
                View_ListDetai_Main ( index ) ;
            }
            else {
                // 前半ボタン未使用時

                if ( IsManualCenter ( index ) ) {
                    // 手動入力中心点
                    View_ListDetail_ManualCenter () ;
                }
                else {

                    // 一覧インデックスへ変換
                    int svIndex = MapIndexToSvIndex ( index ) ;

                    // When no entry matches, MapIndexToSvIndex returns 0, so the detail of the
                    // first ListAllData entry is shown.
                    View_ListDetai_Main ( svIndex ) ;
                }
            }
        }

        /// <summary>
        /// 明細へ値設定
        /// </summary>
        /// <param name="index">表示箇所</param>
        private void View_ListDetai_Main ( int index ) {

            // Only the upper bound is checked here. An index at or past the end clears the detail
            // list. An entry with an XMeasurePnt shows point details, and any other entry is shown
            // as a pole.
            if ( m_Data.ListAllData.Count > index ) {

                if ( m_Data.ListAllData[index].XMeasurePnt != null ) {
                    AddList_Detail ( index ) ;
                }
                else {
                    AddList_Detail_Pole ( index ) ;
                }

            }
            else {
                listView_Detail.Items.Clear () ;
			}
		}

        /// <summary>
		/// 明細へ値設定(手動入力中心点)
		/// </summary>
        private void View_ListDetail_ManualCenter () {

            // Cleared first because every row below is appended. The manual centre has no
            // ListAllData entry, so its width and CL height come from m_Data.XMeasurePnts. The
            // second row is left blank, with an empty label.
            listView_Detail.Items.Clear () ;

            // 点種類
            listView_Detail.AddList ( XSectionResource.List_PointType,
                                      XSectionResource.List_PointCenter ) ;

            // 入力画面を使用したか
            listView_Detail.AddList ( string.Empty
                                ) ;

            // 中心点と座標横断間距離
            listView_Detail.AddList ( XSectionResource.Draw_WidthLength,
                                      m_Data.XMeasurePnts.WidthInput ) ;

            // CL標高
            listView_Detail.AddList ( XSectionResource.View_EditHeigth_CL,
                                      m_Data.XMeasurePnts.HeightBuff ) ;
        }

        /// <summary>
        /// 明細へ値設定
        /// </summary>
        /// <param name="index">表示箇所</param>
        private void AddList_Detail ( int index ) {

            // Cleared before the bounds check, so an out-of-range index leaves an empty detail
            // list. So does a point ID the database search does not return.
            listView_Detail.Items.Clear () ;

            if ( 0 <= index && index < m_Data.ListAllData.Count ) {

                int pntID = m_Data.ListAllData[index].PntID ;

                // The point is read back from storage by the entry's PntID, not taken from the
                // XMeasurePnt object held on the entry.
                XMeasurePnt pnt = m_Data.XMeasureControl.SearchDBXMeasurePnt ( pntID ) ;

                if ( pnt != null ) {

                    // Backsights and forward/intermediate points show different row sets;
                    // ToStringBSRefPoint and ToStringFW give their type labels.
                    if ( pnt.BackSight ) {
                        AddList_Detail_BS ( pnt ) ;
                    }
                    else {
                        AddList_Detail_FW ( pnt ) ;
                    }
                }
            }
        }

        /// <summary>
        /// 明細へ値設定(TSRawData)
        /// </summary>
        /// <param name="pnt">観測点クラス</param>
        private void AddList_Detail_TSRaw ( XMeasurePnt pnt ) {

            // Appends rows after the point's own rows without clearing, so it must be called after
            // them.
            if ( pnt == null ) {
                return ;
            }
            
            // 視通
            TSRawData raw = new RawDataControl ( m_Data.DataCenter ).SearchDB ( ( int ) pnt.TSRawID ) ;

            // No rows are added when no raw record is found. Otherwise a blank separator row comes
            // before the horizontal angle, vertical angle, slope distance, target height and
            // observation time rows. The time is shown converted to local time.
            if ( raw != null ) {

                listView_Detail.AddList ( string.Empty ) ;

                // 水平角
                listView_Detail.AddList ( XSectionResource.List_HA, raw.HorizontalAngle ) ;

                // 鉛直・斜距離
                listView_Detail.AddList ( XSectionResource.List_VA, raw.VerticalAngle ) ;
                listView_Detail.AddList ( XSectionResource.List_SD, raw.SlopeDistance ) ;

                // 目標高
                listView_Detail.AddList ( XSectionResource.List_HT, raw.TargetHeight ) ;

                // 観測日時
                listView_Detail.AddList ( XSectionResource.List_TimeStamp, raw.TimeStamp.ToLocalTime ().ToString () ) ;
            }
        }

        /// <summary>
        /// 明細へ値設定(後視)
        /// </summary>
        /// <param name="pnt">観測点クラス</param>
        private void AddList_Detail_BS ( XMeasurePnt pnt ) {

            // A null point adds nothing. The detail list was already cleared by AddList_Detail.
            if ( pnt == null ) {
                return ;
            }

            // 点種類
            listView_Detail.AddList ( XSectionResource.List_PointBS,
                                      ToStringBSRefPoint ( pnt ) ) ;


            // 標高
            listView_Detail.AddList ( XSectionResource.List_HeightStake, pnt.StakeLen ) ;

            // 座標取得元
            if ( pnt.MsrState == ( int ) XMeasureCalc.MsrState.MsrFinished ) {
                // Only a backsight whose MsrState is MsrFinished gets the other-source label
                // followed by its raw observation rows. Every other state shows the cross-section
                // source label and no raw rows.
                listView_Detail.AddList ( XSectionResource.List_TSPosition,
                                          XSectionResource.List_TSPos_Other ) ;
                AddList_Detail_TSRaw ( pnt ) ;
            }
            else {
                listView_Detail.AddList ( XSectionResource.List_TSPosition,
                                          XSectionResource.List_TSPos_XSection ) ;
            }
        }

        /// <summary>
        /// 明細へ値設定(観測前視・観測中間点)
        /// </summary>
        /// <param name="pnt">観測点クラス</param>
        private void AddList_Detail_FW ( XMeasurePnt pnt ) {

            if ( pnt == null ) {
                return ;
            }

            // 点種類
            listView_Detail.AddList ( XSectionResource.List_PointType,
                                      ToStringFW ( pnt ) ) ;

            // 点名
            if ( pnt.TPNumber != -1 ) {
                // The name row appears only when TPNumber is not -1. -1 is the value for which
                // AddList_XMsrSurvey gives a sequential number instead of a TP name.
                listView_Detail.AddList ( XSectionResource.List_PointName,
                                          XMeasureCalc.GetTPName ( pnt ) ) ;
            }

            // 左右方向
            XMeasureCalc.RightLeft RL = ( XMeasureCalc.RightLeft ) pnt.LeftSide ;
            // Only the First_Right and First_Left values add a direction row; any other LeftSide
            // value adds none. The inner tests then choose the left or right label.
            if ( RL == XMeasureCalc.RightLeft.First_Right || RL == XMeasureCalc.RightLeft.First_Left ) {
                if ( pnt.LeftSide == ( int ) XMeasureCalc.RightLeft.First_Left ) {
                    // 左
                    listView_Detail.AddList ( XSectionResource.List_Direction,
                                              XSectionResource.List_Direction_Left ) ;
                }
                else if ( pnt.LeftSide == ( int ) XMeasureCalc.RightLeft.First_Right ) {
                    // 右
                    listView_Detail.AddList ( XSectionResource.List_Direction,
                                              XSectionResource.List_Direction_Right ) ;
                }
            }

            // 標高
            listView_Detail.AddList ( XSectionResource.List_HeightStake, pnt.StakeLen ) ;

            // 視通
            AddList_Detail_TSRaw ( pnt ) ;
        }

        /// <summary>
        /// 明細へ値設定(ポール)
        /// </summary>
        /// <param name="index">表示箇所</param>
        private void AddList_Detail_Pole ( int index ) {

            // Cleared before the checks, so an out-of-range index or a missing tape-offset record
            // leaves the detail list empty.
            listView_Detail.Items.Clear () ;

            if ( 0 <= index && index < m_Data.ListAllData.Count ) {

                int pntID = m_Data.ListAllData[index].PntID ;

                // Poles are looked up in the tape-offset records using the same PntID field that
                // points use.
                XMeasureTapeOffset pole = m_Data.XMeasureControl.SearchDBXMeasureTapeOffset ( pntID ) ;

                if ( pole != null ) {

                    // 点種類
                    listView_Detail.AddList ( XSectionResource.List_PointType,
                                              XSectionResource.List_PointPole ) ;

                    // 高
                    listView_Detail.AddList ( XSectionResource.Detail_Height, pole.OffsetH ) ;

                    // 幅
                    listView_Detail.AddList ( XSectionResource.Detail_Width, pole.OffsetW ) ;
                }
            }
        }
        #endregion

        #region CadControl関連イベント

        /// <summary>
        /// エンティティ選択
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントアーギュメント</param>
        private void Event_CadControl_SelectEntity ( object sender, CadControl.SelectEntityEventArgs e ) {
            try {

                // エンティティ取得
                foreach ( CadEntity entity in e.EntityList ) {
                    // Only the first non-null point entity in the selection is handled, and the
                    // loop stops after it. A selection with no point entity does nothing at all,
                    // not even the failure sound.
                    if ( entity != null && entity.Type == CadEntity.EntityType.Point ) {

                        CadPointEntity pointEntity = new CadPointEntity ( new Coordinate (), string.Empty ) ;
                        pointEntity = ( CadPointEntity ) entity ;

                        // 一致するPoint取得
                        SelectEntity_Point ( pointEntity ) ;

                        break ;
                    }
                }
            }
            catch ( Exception ex ) {
                ExceptionMessage.Show ( ex ) ;
            }
        }

        /// <summary>
        /// 選択Point
        /// </summary>
        /// <param name="pt">CadPointエンティティー</param>
        private void SelectEntity_Point ( CadPointEntity pt ) {
            
            bool flag = false ;

            // 一覧からデータ検索
            int index = 0 ;

            // index counts positions in m_ListXSecMapData. Each entry's point entity is compared
            // with == against the picked entity, and the first match wins.
            foreach ( XSecMapData data in m_ListXSecMapData ) {
                if ( pt == data.CadPointEntity ) {

                    // アイコン表示
                    DrawIcon ( data ) ;

                    // 一覧表示
                    int svindex = MapIndexToSvIndex ( index ) ;
                    // The detail is filled through View_ListDetai_Main using the converted
                    // ListAllData index, whichever mode is active.
                    View_ListDetai_Main ( svindex ) ;
                    // Scrolling uses the current mode's row numbering: the converted ListAllData
                    // index for observation rows, and the map position itself for result rows.
                    if (! m_LeftButtonFlag)
                    {
                        listView.ScrollToSelectedItems ( svindex ) ;
                    }
                    else {
                        listView.ScrollToSelectedItems(index);
                    }
                    
                    flag = true ;

                    // The success sound plays once per matched pick, just before the loop ends.
                    Sound_Pic () ;

                    break ;
                }

                index ++ ;
            }

            // 音
            if ( ! flag ) {
                // Reached when no map entry holds the picked entity, for example an entity that is
                // not one of the drawn cross-section points.
                Sound_Fail () ;
            }
        }
        #endregion

        /// <summary>
        /// アイコン表示
        /// </summary>
        /// <param name="data">横断観測図クラス</param>
        private void DrawIcon ( XSecMapData data ) {

            // Only one selection icon is kept. The first call draws it, and later calls move it
            // and push the change with EditEntity. DrawXSection deletes the layer and sets this
            // field to null, so the next call draws a fresh icon rather than editing a removed
            // one.
            if ( m_CadIconEntity == null ) {
                m_CadIconEntity = m_CadDraw.DrawIcon ( IconType.SelectedPoint, data.Coord ) ;
            }
            else {
                m_CadIconEntity.Location = data.Coord.Coordinate ;
                m_CadDraw.EditEntity ( m_CadIconEntity ) ;
            }
        }

        /// <summary>
        /// 音を鳴らす(アイコン選択成功)
        /// </summary>
        private void Sound_Pic () {
			new Sound ( Sound.CommonSound.Pic ).Play () ;
        }

        /// <summary>
        /// 音を鳴らす(アイコン選択失敗)
        /// </summary>
        private void Sound_Fail () {
            new Sound ( Sound.CommonSound.Fail ).Play () ;
        }

        #region 画面情報見直し

        /// <summary>
        /// 終了イベント
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントアーギュメント</param>
        protected override void OnMenuItemEndClick ( object sender, EventArgs e ) {

            try {
                // CloseAll is called with true only when XSecEditData.AskEndModule returns true;
                // otherwise the screen stays open.
                if ( XSecEditData.AskEndModule () ) {
                    CloseAll ( true ) ;
                }
            }
            catch ( Exception ex ) {
                ExceptionMessage.Show ( ex ) ;
            }
        }

        #endregion

        #region 画面処理追加

        /// <summary>
        /// ロード時
        /// </summary>
        protected override void OnPageLoad () {

            // The order matters. AddList fills ListAllData (and, in observation mode, m_FWPntID),
            // and DrawXSection fills m_ListXSecMapData. View_Map and View_ListDetai need both
            // lists. m_LeftButtonFlag starts false, so position 0 is the first observation row.
            try {
                // ベースフォームの処理
                base.OnPageLoad () ;

                // 一覧作成
                AddList () ;

                // 横断観測図表示
                DrawXSection () ;

                // 地図を表示
                View_Map ( 0 ) ;

                // 詳細一覧を表示
                View_ListDetai ( 0 ) ;

                // 一番上の行を選択状態にする
                listView.ScrollToSelectedItems ( 0 ) ;
            }
            catch ( Exception ex ) {
                ExceptionMessage.Show ( ex ) ;
            }
        }

        /// <summary>
        /// アクティベート時
        /// </summary>
        protected override void OnActivated () {

            try {
                // The base form's activation runs first. Its behaviour is not changed by the
                // reload below.
                base.OnActivated () ;

                // データ更新条件
                if ( m_Data.EditFlag ) {

                    // The flag is cleared before rebuilding, so later activations without a new
                    // edit skip the reload. The rebuild follows the same order as OnPageLoad but
                    // restores m_SelectedIndex instead of 0. That index keeps the row numbering of
                    // the mode active when Edit was pressed.
                    m_Data.EditFlag = false ;

                    // 一覧作成
                    AddList () ;

                    // 横断観測図表示
                    DrawXSection () ;

                    // 地図を表示
                    View_Map ( m_SelectedIndex ) ;

                    // 詳細一覧を表示
                    View_ListDetai ( m_SelectedIndex ) ;

                    // 一番上の行を選択状態にする
                    listView.ScrollToSelectedItems ( m_SelectedIndex ) ;
                }
            }
            catch ( Exception ex ) {
                ExceptionMessage.Show ( ex ) ;
            }
        }

        #endregion

        #region 一覧作成関連

        /// <summary>
        /// 一覧設定
        /// </summary>
        private void AddList () {

            // 画面クリア
            listView.Items.Clear () ;
            // Each rebuild clears the list view and then calls InitListView, so the columns are
            // added again for the mode currently chosen by m_LeftButtonFlag.
            listView.Clear();
            InitListView () ;

            // Observation mode rebuilds ListAllData itself. Result mode leaves ListAllData as it
            // is and recalculates m_XMsrResult.
            if ( ! m_LeftButtonFlag ) {
                // 観測データから作成
                AddList_XMsrSurvey () ;
            }
            else {
                // 横断観測計算結果から作成
                AddList_XMsrResult () ;
            }
        }

        /// <summary>
        /// 一覧設定(観測データ)
        /// </summary>
        private void AddList_XMsrSurvey () {

            // The entry list is replaced by ReadAllData's result. Every index held elsewhere, such
            // as m_SelectedIndex, refers to positions in the new list after this call.
            m_Data.ListAllData.Clear () ;

            // 全データ並び替え
            m_Data.ListAllData = m_Data.XSecEditParts.ReadAllData ( m_Data.XMeasurePnts ) ;
			
            // 前点数
            int fwPntNum = GetFWPointNum () ;

            // This must come after ReadAllData, because GetFWPointNum counts the new list and
            // refills m_FWPntID, which ToStringBSRefPoint reads for change-point labels in this
            // loop. Forward points without a TP number are numbered downwards. With three such
            // points, the first listed is "3", then "2", then "1". GetFWPointNum uses the same
            // tests, so the counter ends at 0.
            foreach ( XSecAllData alldata in m_Data.ListAllData ) {

                if ( alldata.XMeasurePnt != null ) {

                    // BM is tested before BackSight, so a BM point always gets the BM row even
                    // when it is also a backsight.
                    if ( alldata.XMeasurePnt.PointType == ( int ) XMeasureCalc.PointType.BM ) {
                        AddList_XMsrSurvey_BM ( alldata.XMeasurePnt ) ;
                    }
                    else if ( alldata.XMeasurePnt.BackSight ) {
                        AddList_XMsrSurvey_BS ( alldata.XMeasurePnt ) ;
                    }
                    else {
                        // -1 means the point has no TP number, so it takes the next descending
                        // number; otherwise its TP name is shown.
                        if ( alldata.XMeasurePnt.TPNumber == -1 ) {
                            AddList_XMsrSurvey_FW ( alldata.XMeasurePnt, fwPntNum.ToString () ) ;
                            fwPntNum -- ;
                        }
                        else {
                            AddList_XMsrSurvey_FW ( alldata.XMeasurePnt, XMeasureCalc.GetTPName ( alldata.XMeasurePnt ) ) ;
                        }
                    }

                }
                else if ( alldata.XMeasureTapeOffset != null ) {

                    // Entries that have neither a point nor a tape offset add no row, which leaves
                    // the list shorter than ListAllData.
                    AddList_XMsrSurvey_Pole ( alldata.XMeasureTapeOffset ) ;
                }
            }
        }

        /// <summary>
        /// 前点数取得
        /// </summary>
        private int GetFWPointNum () {

            // クリア
            m_FWPntID.Clear () ;

            // The count and m_FWPntID are both rebuilt from scratch on each call, in ListAllData
            // order.
            int fwPntNum = 0 ;
            
            foreach ( XSecAllData alldata in m_Data.ListAllData ) {

                if ( alldata.XMeasurePnt != null ) {

                    // The same three conditions pick the numbered rows in AddList_XMsrSurvey. As a
                    // result, a point's position in m_FWPntID gives the number shown for it.
                    if ( ! alldata.XMeasurePnt.BackSight && alldata.XMeasurePnt.TPNumber == -1
                     && alldata.XMeasurePnt.PointType != ( int ) XMeasureCalc.PointType.BM ) {

                        // 前点ID追加
                        m_FWPntID.Add ( alldata.XMeasurePnt.XMeasurePntID ) ;

                        fwPntNum ++ ;
                    }
                }
            }

            // Equal to m_FWPntID.Count on return.
            return fwPntNum ;
        }

        /// <summary>
        /// 一覧設定(横断観測計算結果)
        /// </summary>
        private void AddList_XMsrResult () {

            // Recalculated from m_Data.XMeasurePnts on every result-mode build. IsManualCenter
            // reads m_XMsrResult by row index, so it follows the rows built here.
            XMeasureCalc xmeasure = new XMeasureCalc ( m_Data.DataCenter ) ;

            m_XMsrResult.Clear () ;
            m_XMsrResult = xmeasure.CalcXSec ( m_Data.XMeasurePnts ) ;

            // One five-element array is filled and handed to listView.AddList for every result, in
            // the column order set by InitListView's second branch.
            object[] obj = new object[5] ;

            foreach ( XMsrResult result in m_XMsrResult ) {

                // 点名
                obj[0] = string.Empty ;

                // 距離
                obj[1] = result.Length ;

                // 標高
                obj[2] = result.Height ;

                // 品目高
                if ( result.HeightStake != Distance.DataEmpty ) {
                    // The third column adds the stake height when one exists. For example, Height
                    // 12.300 with HeightStake 1.500 gives 13.800. When HeightStake equals
                    // Distance.DataEmpty, the column repeats Height.
                    obj[3] = result.Height + result.HeightStake ;
                }
                else {
                    obj[3] = result.Height ;
                }

                // 標高
                obj[4] = result.HeightStake ;

                listView.AddList ( obj ) ;
            }
        }

        /// <summary>
        /// 一覧設定(観測データ／BM観測点)
        /// </summary>
        /// <param name="pnt">観測点クラス</param>
        private void AddList_XMsrSurvey_BM ( XMeasurePnt pnt ) {

            // BM rows put the type label in the first column and the raw record's point name in
            // the second.
            object[] obj = new object[5] ;

            // 種別
            obj[0] = ToStringBSRefPoint ( pnt ) ;

            // 点名
            TSRawData raw = new RawDataControl ( m_Data.DataCenter ).SearchDB ( ( int ) pnt.TSRawID ) ;
            // A missing search result gives an empty point name.
            obj[1] = raw != null ? raw.PointName : string.Empty ;

            // The height columns are filled by the shared step, which also adds the row.
            AddList_XMsrSurvey_Common ( pnt, obj ) ;
        }

        /// <summary>
        /// 一覧設定(観測データ／BS観測点)
        /// </summary>
        /// <param name="pnt">観測点クラス</param>
        private void AddList_XMsrSurvey_BS ( XMeasurePnt pnt ) {

            // Backsight rows put the fixed backsight label first and the referenced point's type
            // or forward-point number second.
            object[] obj = new object[5] ;

            // 種別
            obj[0] = XSectionResource.List_PointBS;

            // 点名
            obj[1] = ToStringBSRefPoint ( pnt ) ;

            // The height columns are filled by the shared step, which also adds the row.
            AddList_XMsrSurvey_Common ( pnt, obj ) ;
        }

        /// <summary>
        /// 一覧設定(観測データ／観測前視・観測中間点)
        /// </summary>
        /// <param name="pnt">観測点クラス</param>
        /// <param name="name">点名</param>
        private void AddList_XMsrSurvey_FW ( XMeasurePnt pnt, string name ) {

            // Forward rows leave the type column empty and show the number or TP name passed in by
            // the caller.
            object[] obj = new object[5] ;

            // 種別
            obj[0] = string.Empty ;

            // 点名
            obj[1] = name ;

            // The height columns are filled by the shared step, which also adds the row.
            AddList_XMsrSurvey_Common ( pnt, obj ) ;
        }

        /// <summary>
        /// 一覧設定(観測データ／共通処理)
        /// </summary>
        /// <param name="pnt">観測点クラス</param>
        /// <param name="item">編集中オブジェクト</param>
        private void AddList_XMsrSurvey_Common ( XMeasurePnt pnt, object[] item ) {

            // Only a backsight whose MsrState is MsrInProgress fills the instrument-height column
            // and leaves the height blank. Every other point fills the target height and leaves
            // the instrument height blank. StakeLen fills the fourth column either way.
            if ( pnt.BackSight && pnt.MsrState == ( int ) XMeasureCalc.MsrState.MsrInProgress ) {
                // 高
                item[2] = string.Empty ;

                // 標高
                item[3] = pnt.StakeLen ;

                // 器械高
                item[4] = XSecEditParts.GetInstrumentHeight ( m_Data.DataCenter, pnt ) ;
            }
            else {

                // 高
                item[2] = XSecEditParts.GetTargetHeight ( m_Data.DataCenter, pnt ) ;

                // 標高
                item[3] = pnt.StakeLen ;

                // 器械高
                item[4] = string.Empty ;
            }

            // Adding the row is done here, so each caller only fills the first two columns.
            listView.AddList ( item ) ;
        }

        /// <summary>
        /// 一覧設定(観測データ／ポール・テープ)
        /// </summary>
        /// <param name="pole">ポールクラス</param>
        private void AddList_XMsrSurvey_Pole ( XMeasureTapeOffset pole ) {

            // Only the first four entries are set. The fifth keeps the array's default null.
            object[] obj = new object[5] ;

            // 種別
            obj[0] = string.Empty ;

            // 点名
            obj[1] = XSectionResource.List_PointPole ;

            // ポール・テープは高は空白
            obj[2] = string.Empty ;

            // ポール・テープは標高は空白
            obj[3] = string.Empty ;

            listView.AddList ( obj ) ;
        }
        #endregion

        #region ビュー表示関連

        /// <summary>
        /// 横断観測図表示
        /// </summary>
        private void DrawXSection () {

            // Deleting and recreating the layer starts every redraw from an empty layer, which
            // also removes the old selection icon.
            m_CadDraw.DeleteLayer ( LayerName ) ;

            m_CadDraw.CreateLayer ( LayerName, true ) ;

            // The old icon went with the layer, so DrawIcon must draw a new one instead of editing
            // it.
            m_CadIconEntity = null ;

            // 横断観測地図作成
            XSectionCadDraw draw = new XSectionCadDraw ( m_Data.DataCenter,
                                                         m_Data.XMeasurePnts ) ;

            // The returned list defines map positions. An index into it is what View_Map,
            // DrawIcon, SelectEntity_Point, IsManualCenter and the index conversions treat as a
            // map position.
            m_ListXSecMapData = draw.DrawXSection ( cadControl ) ;
        }

        /// <summary>
        /// 選択中点表示
        /// </summary>
        /// <param name="index">リスト番目</param>
        private void View_Map ( int index ) {

            // In observation mode the index is a ListAllData row and is converted. In result mode
            // it is already a map position.
            int mapIndex = 0 ;

            if ( ! m_LeftButtonFlag ) {
                // 変更あり時(前半リスト使用時)
                mapIndex = SvIndexToMapIndex ( index ) ;
            }
            else {
                mapIndex = index ;
            }

            // Out-of-range positions, including -1 from a failed conversion, leave the icon where
            // it was.
            if ( 0 <= mapIndex && mapIndex < m_ListXSecMapData.Count ) {
                DrawIcon ( m_ListXSecMapData[mapIndex] ) ;
            }
        }
        #endregion

        #region 一覧／地図変換

        /// <summary>
        /// マップ地図から一覧への変換
        /// </summary>
        /// <param name="index">マップ地図の位置</param>
        /// <returns>変換後の一覧位置</returns>
        private int MapIndexToSvIndex ( int index ) {

            // Scans ListAllData for the first entry whose PntID equals the map point's ID. The
            // entry type must match too: pole map points only match tape-offset entries, and all
            // other map points only match XMeasurePnt entries. This keeps a pole and a point that
            // share a numeric ID apart.
            if ( 0 <= index && index < m_ListXSecMapData.Count ) {

                // 地図クラス
                XSecMapData draw = m_ListXSecMapData[index] ;

                // 全データ一覧から探す
                for ( int i = 0; i < m_Data.ListAllData.Count; i ++ ) {

                    // 対応するIDを探す
                    XSecAllData xSecAllData = m_Data.ListAllData[i] ;

                    // 観測データに変換
                    if ( draw.PointType == XMsrPointTypeT.PoleData ) {
                        // ポール・昇降目盛のみ
                        if ( xSecAllData.AllDataType == AllDataType.XMeasureTapeOffset
                          && draw.XMeasurePntID == xSecAllData.PntID ) {
                            return i ;
                        }
                    }
                    else {
                        if ( xSecAllData.AllDataType == AllDataType.XMeasurePnt ) {
                            if ( draw.XMeasurePntID == xSecAllData.PntID ) {
                                return i ;
                            }
                        }
                    }
                }
            }

            // Returns 0 rather than -1 for an out-of-range index or no match. Callers that test 0
            // <= result always go ahead and end up on the first entry.
            return 0 ;
        }

        /// <summary>
        /// 一覧から地図への変換
        /// </summary>
        /// <param name="index">一覧の位置</param>
        /// <returns>変換後の地図位置</returns>
        private int SvIndexToMapIndex ( int index ) {

            // Out-of-range indexes return -1. Callers such as View_Map and the view-button handler
            // treat that as nothing to show.
            if ( index < 0 || index >= m_Data.ListAllData.Count ) {
                return -1 ;
            }

            // i counts every map entry, including skipped ones, so the value returned is always a
            // position in m_ListXSecMapData.
            int i = 0 ;

            foreach ( XSecMapData xSecMapData in m_ListXSecMapData ) {

                // The branch depends on the entry type. Point entries are compared only with
                // non-pole map entries, and tape-offset entries only with pole map entries.
                if ( m_Data.ListAllData[index].AllDataType == AllDataType.XMeasurePnt ) {

                    // A point entry is never compared with a pole map entry.
                    if ( xSecMapData.PointType == XMsrPointTypeT.PoleData ) {
                        //ポール・昇降目盛りのみなので比較しない
                        i ++ ;
                        // i is advanced before continue because the increment at the loop's end is
                        // skipped.
                        continue ;
                    }
                    else if ( m_Data.ListAllData[index].XMeasurePnt.BackSight ) {
                        // 対応するIDを探す
                        if ( SvIndexToMapIndexBS ( index, xSecMapData ) ) {
                            // Backsights are matched through their parent ID, so a backsight finds
                            // the map point it was taken on.
                            return i ;
                        }
                    }
                    else {
                        // 対応するIDを探す
                        if ( SvIndexToMapIndex ( index, xSecMapData ) ) {
                            return i ;
                        }
                    }
                }
                else {
                    // Non-pole map entries are never compared with a tape-offset entry.
                    if ( xSecMapData.PointType == XMsrPointTypeT.PoleData ) {
                        // 対応するIDを探す
                        if ( SvIndexToMapIndex ( index, xSecMapData ) ) {
                            return i ;
                        }
                    }
                }

                i ++ ;
            }

            // -1 when no map entry matches, for example an entry that was not drawn.
            return -1 ;
        }

        /// <summary>
        /// 一覧を地図位置へ変換
        /// </summary>
        /// <param name="index">一覧位置</param>
        /// <param name="data">地図クラス</param>
        /// <returns>判定結果</returns>
        private bool SvIndexToMapIndex ( int index, XSecMapData data ) {

            // IDを照合
            int id = m_Data.ListAllData[index].PntID ;
            // Matches the entry's own PntID against the map point's ID.
            return IsSameID ( id, data ) ;
        }

        /// <summary>
        /// 一覧を地図位置へ変換(BSの一覧のみ対応)
        /// </summary>
        /// <param name="index">一覧位置</param>
        /// <param name="data">地図クラス</param>
        /// <returns>判定結果</returns>
        private bool SvIndexToMapIndexBS ( int index, XSecMapData data ) {

            // IDを照合
            int? parentid = m_Data.ListAllData[index].XMeasurePnt.ParentID ;

            // A backsight with a ParentID is matched on that parent. For example, ParentID 42
            // finds the map entry whose XMeasurePntID is 42. A backsight without one falls back to
            // its own PntID.
            if ( parentid == null ) {
                parentid = m_Data.ListAllData[index].PntID ;
            }

            // The cast is safe at this point because null was just replaced.
            return IsSameID ( ( int ) parentid, data ) ;
        }

        /// <summary>
        /// 地図のIDと同じか
        /// </summary>
        /// <param name="id">ID番号</param>
        /// <param name="data">地図クラス</param>
        /// <returns></returns>
        private bool IsSameID ( int id, XSecMapData data ) {

            // Equality of the map entry's XMeasurePntID with the given ID is the only test.
            if ( data.XMeasurePntID == id ) {
                return true ;
            }

            return false ;
        }
        #endregion

        #region XMeasurePnt point関連

        #region Str

        /// <summary>
		/// 表示用「点種類」文字へ
		/// </summary>
        /// <param name="pnt">観測点クラス</param>
        /// <returns>表示用文字列</returns>
        private string ToStringBSRefPoint ( XMeasurePnt pnt ) {

			// Types outside these six give an empty label.
			switch ( pnt.PointType ) {
                case ( int ) XMeasureCalc.PointType.BM :
                    // BM
                    return XSectionResource.List_PointBM ;
                case ( int ) XMeasureCalc.PointType.Center :
                    // 中心点
                    return XSectionResource.List_PointCenter ;
                case ( int ) XMeasureCalc.PointType.Normal :
                    // 変化点
                    return XSectionResource.List_PointNormal ;
                // Change-point labels depend on m_FWPntID, which is only refreshed by a list build
                // in observation mode.
                case ( int ) XMeasureCalc.PointType.ChangePoint :
                    // 変化点(外挿)
                    return ToStringBSRefPoint ( pnt.ParentID ) ;
                // TP points show their TP name, not a fixed label.
                case ( int ) XMeasureCalc.PointType.TP :
                    // 点発生
                    return XMeasureCalc.GetTPName ( pnt ) ;
                case ( int ) XMeasureCalc.PointType.Width :
                    // 幅
                    return XSectionResource.List_PointWidth ;
                default :
                    return string.Empty ;
            }
		}

        /// <summary>
        /// 表示用「点種類」文字へ(変化点外挿のとき)
        /// </summary>
        /// <param name="parentID">親ID</param>
        /// <returns>前点の順番を示す文字列</returns>
        private string ToStringBSRefPoint ( int? parentID ) {

            // 順位確認
            int counter = 0 ;

            // The rank counts down from the list size, so it matches the number shown in the list.
            // For example, with m_FWPntID [10, 20, 30] and parent 20, counter is 1 and the label
            // is 3 - 1 = 2 followed by "(前点)".
            foreach ( int id in m_FWPntID ) {

                // parentID must have a value, because .Value on an empty nullable throws
                // InvalidOperationException.
                if ( id == parentID.Value ) {
                    // 一致別画面での順位計算(観測終了とBS除く)
                    return ( m_FWPntID.Count - counter ).ToString () + "(前点)" ;
                }

                counter ++ ;
            }

            // An empty string is returned when the parent is not a numbered forward point, or when
            // m_FWPntID is empty.
            return string.Empty ;
        }

        /// <summary>
        /// 表示用「点種類」文字へ
        /// </summary>
        /// <param name="pnt">観測点クラス</param>
        /// <returns>表示用文字列</returns>
        private string ToStringFW ( XMeasurePnt pnt ) {

			// Only the Center, Normal and TP types get a label here; any other type gives an empty
			// string.
			switch ( pnt.PointType ) {
                case ( int ) XMeasureCalc.PointType.Center :
                    // 中心点
                    return XSectionResource.List_PointCenter ;
                case ( int ) XMeasureCalc.PointType.Normal :
                    // 変化点
                    return ToStringChangePoint ( pnt ) ;
                case ( int ) XMeasureCalc.PointType.TP :
                    // 標高点
                    return XSectionResource.List_PointTP ;
                default :
                    return string.Empty ;
            }
		}

        /// <summary>
        /// 表示用「点種類」文字へ(前半の変化点の時)
        /// </summary>
        /// <param name="pnt">観測点クラス</param>
        /// <returns>表示用文字列</returns>
        private string ToStringChangePoint ( XMeasurePnt pnt ) {
            
            // Normal forward points show the continue label when NoSortFlag is set, and the normal
            // label otherwise.
            string change = string.Empty ;

            // 変化点
            if ( pnt.NoSortFlag ) {
                // 交互点
                change = XSectionResource.List_PointContinue ;
            }
            else {
                change = XSectionResource.List_PointNormal ;
            }

            return change ;

        }

        #endregion

        /// <summary>
        /// 高さ編集中心点と仮定した地図の時アクセス
        /// </summary>
        /// <param name="index">地図番目</param>
        /// <returns>判定結果</returns>
        private bool IsManualCenter ( int index ) {

            // Only indexes inside m_XMsrResult are tested, and m_XMsrResult is filled only by
            // AddList_XMsrResult. Before the first result-mode build, every call returns false;
            // otherwise the last calculation is consulted.
            if ( 0 <= index && index < m_XMsrResult.Count ) {
                if ( XMeasureCalc.IsManualCenter ( m_XMsrResult[index] ) ) {
                    return true ;
                }
            }

            return false ;
        }

        #endregion

        #region ページ移動

        /// <summary>
        /// 高さ編集
        /// </summary>
        private void MoveToThe_EditHeightPage () {

            // 高さ編集
            if ( m_EditHeight == null ) {
                // Created once on first use and added to the form with Add; later calls reuse the
                // same page, which shares m_Data.
                m_EditHeight = new XSecEditHeightForm ( m_Data ) ;
                Add ( m_EditHeight ) ;
            }

            // The page is reached this way each time, whether it was just created or reused.
            MoveToThePage ( m_EditHeight ) ;
        }

        /// <summary>
        /// 詳細編集へ
        /// </summary>
        private void MoveToThe_DetailEditPage () {

            // 詳細編集
            if ( m_DetailEdit == null ) {
                // Created once on first use and added to the form with Add; later calls reuse the
                // same page, which shares m_Data.
                m_DetailEdit = new XSecEditPntForm ( m_Data ) ;
                Add ( m_DetailEdit ) ;
            }

            // The page is reached this way each time, whether it was just created or reused.
            MoveToThePage ( m_DetailEdit ) ;
        }

        /// <summary>
        /// ポール編集へ
        /// </summary>
        private void MoveToThe_EditPolePage () {

            // ポール編集
            if ( m_EditPole == null ) {
                // Created once on first use and added to the form with Add; later calls reuse the
                // same page, which shares m_Data.
                m_EditPole = new XSecEditPoleForm ( m_Data ) ;
                Add ( m_EditPole ) ;
            }

            // The page is reached this way each time, whether it was just created or reused.
            MoveToThePage ( m_EditPole ) ;
        }
        #endregion

        #region デザイナ Designer
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components ;
        private CadButtonControl cadButtonControl;
        private BaseListView listView ;					// 観測結果一覧
        private CadControl cadControl ;					// 地図コントロール
        private System.Windows.Forms.Panel panel_Back;	// 後半表示領域	
        private System.Windows.Forms.Panel panel_Map;	// 地図表示領域

        /// <summary>
        /// The designer-wired handlers only forward to the Event_ methods, which hold the exception
        /// handling.
        /// </summary>
        private void button_View_Click ( object sender, EventArgs e ) {
            Event_ButtonView_Click ( sender, e ) ;
        }

        private void button_Height_Click ( object sender, EventArgs e ) {
            Event_ButtonHeight_Click ( sender, e ) ;
        }

        private void button_Delete_Click ( object sender, EventArgs e ) {
            Event_ButtonDelete_Click ( sender, e ) ;
        }

        private void button_Edit_Click ( object sender, EventArgs e ) {
            Event_ButtonEdit_Click ( sender, e ) ;
        }

        private void form_ButtonOK_Click ( object sender, EventArgs e ) {
            Event_ButtonClose_Click ( sender, e ) ;
        }

        private void listView_SelectedIndexChanged ( object sender, EventArgs e ) {
            Event_ListView_SelectedIndexChanged ( sender, e ) ;
        }

        private void cadControl_SelectEntity ( object sender, CadControl.SelectEntityEventArgs e ) {
            Event_CadControl_SelectEntity ( sender, e ) ;
        }

        private BaseListView listView_Detail;	// 詳細一覧
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose ( bool disposing ) {
            // Only the designer's component container is disposed here; everything else is left to
            // the base form.
            if ( disposing && (components != null) ) {
                components.Dispose () ;
            }
            base.Dispose ( disposing ) ;
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent () {
            // The four base-form buttons are labelled 標高, 削除, 編集 and 表示 and wired to the height,
            // delete, edit and view handlers. The OK button's click goes to the close handler.
            this.components = new System.ComponentModel.Container();
            this.cadControl = new CadControl();
            this.listView = new BaseListView(this.components);
            this.panel_Back = new System.Windows.Forms.Panel();
            this.panel_Map = new System.Windows.Forms.Panel();
            this.listView_Detail = new BaseListView(this.components);
            this.cadButtonControl = new CadButtonControl();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            this.button_First.Text = "標高";
            this.button_First.Visible = true;
            this.button_First.Click += new System.EventHandler(this.button_Height_Click);
            // 
            // button_Second
            // 
            this.button_Second.Text = "削除";
            this.button_Second.Visible = true;
            this.button_Second.Click += new System.EventHandler(this.button_Delete_Click);
            // 
            // button_Third
            // 
            this.button_Third.Text = "編集";
            this.button_Third.Visible = true;
            this.button_Third.Click += new System.EventHandler(this.button_Edit_Click);
            // 
            // button_Fourth
            // 
            this.button_Fourth.Text = "表示";
            this.button_Fourth.Visible = true;
            this.button_Fourth.Click += new System.EventHandler(this.button_View_Click);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.listView_Detail);
            this.panel_Top.Controls.Add(this.cadButtonControl);
            this.panel_Top.Controls.Add(this.cadControl);
            this.panel_Top.Controls.Add(this.listView);
            this.panel_Top.Controls.Add(this.panel_Map);
            this.panel_Top.Controls.Add(this.panel_Back);
            this.panel_Top.Size = new System.Drawing.Size(633, 388);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Location = new System.Drawing.Point(511, 101);
            this.panel_Bottom.Size = new System.Drawing.Size(107, 25);
            // 
            // panel_Button
            // 
            this.panel_Button.Location = new System.Drawing.Point(0, 419);
            // 
            // cadControl
            // 
            this.cadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.cadControl.Location = new System.Drawing.Point(310, 179);
            this.cadControl.Name = "cadControl";
            this.cadControl.OperationMode = CadControl.OpeMode.Pan;
            this.cadControl.ShowScale = true;
            this.cadControl.Size = new System.Drawing.Size(289, 203);
            this.cadControl.TabIndex = 1;
            // A pick on the map raises SelectEntity, which reaches SelectEntity_Point through the
            // forwarding handler.
            this.cadControl.SelectEntity += new CadControl.SelectEntityHandler(this.cadControl_SelectEntity);
            // 
            // listView
            // 
            this.listView.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.listView.Location = new System.Drawing.Point(0, 0);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(627, 173);
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            // Row selection changes drive both the map icon and the detail list.
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            // 
            // panel_Back
            // 
            this.panel_Back.Location = new System.Drawing.Point(552, 35);
            this.panel_Back.Name = "panel_Back";
            this.panel_Back.Size = new System.Drawing.Size(68, 27);
            this.panel_Back.TabIndex = 0;
            // 
            // panel_Map
            // 
            this.panel_Map.Location = new System.Drawing.Point(552, 68);
            this.panel_Map.Name = "panel_Map";
            this.panel_Map.Size = new System.Drawing.Size(75, 27);
            this.panel_Map.TabIndex = 2;
            // 
            // listView_Detail
            // 
            this.listView_Detail.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.listView_Detail.Location = new System.Drawing.Point(1, 180);
            this.listView_Detail.Name = "listView_Detail";
            this.listView_Detail.Size = new System.Drawing.Size(303, 202);
            this.listView_Detail.TabIndex = 1;
            this.listView_Detail.UseCompatibleStateImageBehavior = false;
            this.listView_Detail.View = System.Windows.Forms.View.Details;
            // 
            // cadButtonControl
            // 
            this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.TinyCadButton;
            // The zoom/pan button strip acts on the same CadControl that displays the
            // cross-section.
            this.cadButtonControl.CadControl = this.cadControl;
            this.cadButtonControl.DisplayRateVisible = false;
            this.cadButtonControl.Location = new System.Drawing.Point(598, 179);
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = CadControl.OpeMode.Pan;
            this.cadButtonControl.Size = new System.Drawing.Size(32, 100);
            this.cadButtonControl.TabIndex = 0;
            // 
            // XSecEditSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Close;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.OK;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.HelpContents = "surv_xsect_edit";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.MenuItemEndVisible = true;
            this.Name = "XSecEditSelectForm";
            this.PanelBottom = false;
            this.Text = "横断観測データ";
            // The OK button closes the screen through CloseAll(false).
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
