/*
 * Holds the working state for editing one horizontal alignment's center line: the DbHorizontal
 * record, its element points, geometric elements, IP list, a list view and a current page index.
 * The constructor loads these from the database. IP lists are ordered by PI_ID and geometric
 * elements by cumulative distance, so the element point list lines up with the elements. Editing
 * methods check names and coordinates against the in-memory lists, write the change to the
 * database, and then update list view rows. CalcCenterLine runs a calculator chosen by Method and
 * receives this instance. List order and PageNumber must therefore match the list view rows,
 * because the static calculators and the row helpers index into the same lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// センターラインクラスクラスです。
    /// </summary>
    public sealed class CenterLineData
    {
        #region 定数
        
        /// <summary>
        /// 編集モードを設定するための列挙型型定義
        /// </summary>
        public enum EditModeT
        {
            ///<summary>なし</summary>
            NONE = 0,
            ///<summary>アップデート</summary>
            ONE = 1,
            ///<summary>追加</summary>
            INSERT = 2,	       
	        ///<summary>連続定義配置（IP法）</summary>
	        CONTINUOUS_BP = 3
        };

        /// <summary>IP法の計算状態を表します。</summary>
        public static class IPCalcStatusT
        {
            /// <summary>未定義</summary>
            public const int Undefined = 0;

            /// <summary>連続定義の途中状態</summary>
            public const int Continue = 1;
        }

        #endregion

        #region クラス変数

        private int m_mf;
        private double m_mIp;
        private BaseListView m_ListView;
        /// <summary>
        /// Holds IPCalcStatusT values. The constructor sets it to Undefined; nothing else in this
        /// class changes it.
        /// </summary>
        private int m_calcState;
        /// <summary>
        /// The only collection with an initializer, so it is an empty list rather than null, even
        /// in an instance built with the parameterless constructor.
        /// </summary>
        private List<string> m_ContinuePtList = new List<string>();
        private EditModeT m_editMode;
        private bool m_editFlag;
        private HorizontalMethod m_method;
        /// <summary>
        /// Row index shared by the editing methods. For element-based methods it indexes
        /// ElementList directly. For IP methods row 0 is the start point and row n is IPList[n-1],
        /// which is why ExistSameName and DeleteIP subtract one.
        /// </summary>
        private int m_currentPage;
        private SurveyCoordinate m_tempCoord;
        /// <summary>
        /// Starts as IPType.StartPI and is only read or written through the IPTypeUndefined
        /// property.
        /// </summary>
        private IPType m_IPTypeUndefined = IPType.StartPI;

        /// <summary>
        /// Kept sorted by PI_ID. InsertIPList and SwapListViewUPIP reorder IPs by swapping record
        /// contents between IDs, so ID order is the display order.
        /// </summary>
        private List<DbPI> m_IPList;
        private List<HelemData> m_helemList;
        /// <summary>
        /// Points at the first element after the constructor's sort, or null. DeleteElement clears
        /// it when the element it refers to is removed.
        /// </summary>
        private DbGmElement m_gmElem;
        private List<DbGmElement> m_gmElemList;
        /// <summary>
        /// For element-based methods it is rebuilt so that entry i is the start point of
        /// m_gmElemList[i], and the final entry is the end point of the last element. A chain of n
        /// elements therefore has n+1 points.
        /// </summary>
        private List<DbElementPnt> m_elemPntList;
        private DbHorizontal m_horiz;

        private DataCenter m_dc;
        #endregion

        #region プロパティ

        /// <summary>CR区間の最大長  </summary>
        public int mf
        {
            get { return m_mf; }
            set { m_mf = value; }
        }

        /// <summary>CR区間の最大半径</summary>
        public double mIp
        {
            get { return m_mIp; }
            set { m_mIp = value; }
        }

        /// <summary>IPの別名</summary>
        public IPType IPTypeUndefined
        {
            get { return m_IPTypeUndefined; }
            set { m_IPTypeUndefined = value; }
        }

        /// <summary>
        /// リストビューを取得します。
        /// </summary>
        public BaseListView ListView
        {
            get { return m_ListView; }
            set { m_ListView = value; }
        }

        /// <summary>
        /// 計算状態を取得または設定します。
        /// </summary>
        public int CalcState
        {
            get { return m_calcState; }
            set { m_calcState = value; }
        }

        /// <summary>
        /// 連続ポイントを取得または設定します。
        /// </summary>
        public List<string> ContinuePtList
        {
            get { return m_ContinuePtList; }
            set { m_ContinuePtList = value; }
        }

        /// <summary>
        /// 編集モードを取得または設定します。
        /// </summary>
        public EditModeT EditMode
        {
            get { return m_editMode; }
            set { m_editMode = value; }
        }

        /// <summary>
        /// 編集フラグを取得または設定します。
        /// </summary>
        public bool EditFlag
        {
            get { return m_editFlag; }
            set { m_editFlag = value; }
        }

        /// <summary>
        /// 計算方法を取得または設定します。
        /// </summary>
        public HorizontalMethod Method
        {
            get { return m_method; }
            set { m_method = value; }
        }

        /// <summary>
        /// ページ数（何番目のエレメントを処理するか）を取得または設定します。
        /// </summary>
        public int PageNumber
        {
            get { return m_currentPage; }
            set { m_currentPage = value; }
        }


        /// <summary>
        /// 入力座標を取得または設定します。
        /// </summary>
        public SurveyCoordinate TempCoord
        {
            get { return m_tempCoord; }
            set { m_tempCoord = value; }
        }

        /// <summary>
        /// ＰＩリストを取得または設定します。
        /// </summary>
        public List<DbPI> IPList
        {
            get { return m_IPList; }
            set { m_IPList = value; }
        }

        /// <summary>
        /// ＨＥＬＥＭリストを取得または設定します。
        /// </summary>
        public List<HelemData> HelemList
        {
            get { return m_helemList; }
            set { m_helemList = value; }
        }

        /// <summary>
        /// 一時的なＧＭエレメントを取得または設定します。
        /// </summary>
        public DbGmElement TempGmElem
        {
            get { return m_gmElem; }
            set { m_gmElem = value; }
        }

        /// <summary>
        /// ＧＭエレメントリストを取得または設定します。
        /// </summary>
        public List<DbGmElement> GmElemList
        {
            get { return m_gmElemList; }
            set { m_gmElemList = value; }
        }

        /// <summary>
        /// エレメントリストを取得または設定します。
        /// </summary>
        public List<DbElementPnt> ElementList
        {
            get { return m_elemPntList; }
            set { m_elemPntList = value; }
        }

        /// <summary>
        /// 平面線形を取得または設定します。
        /// </summary>
        public DbHorizontal Horizontal
        {
            get { return m_horiz; }
            set { m_horiz = value; }
        }

        /// <summary>
        /// データセンターを取得または設定します。
        /// </summary>
        public DataCenter DataCenter
        {
            get { return m_dc; }
            set { m_dc = value; }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// センターラインクラスのコンストラクタです。
        /// </summary>
        public CenterLineData() { }

        /// <summary>
        /// センターラインクラスのコンストラクタです。
        /// </summary>
        /// <param name="dc">データセンター</param>
        /// <param name="horizontal">平面線形</param>
        /// <param name="listView">リストビュー</param>
        public CenterLineData(DataCenter dc, DbHorizontal horizontal, BaseListView listView)
        {
            m_dc = dc;
            m_horiz = horizontal;
            Method = horizontal.Method;
            // With a null list view, only the data center, the horizontal and Method are set. The
            // point, element and IP lists stay null, EditMode stays at its default NONE, and
            // TempCoord stays null.
            if (listView == null) { return; }
            m_ListView = listView;
            // Loaded for every method. For element-based methods with at least one stored element,
            // this list is replaced below by one built from the elements.
            m_elemPntList = DbElementPnt.GetElementPntListFromDB(DataCenter.DBConnection,
                    horizontal.HorizontalID);
            m_IPList = DbPI.GetPIListFromDB( DataCenter.DBConnection, horizontal.HorizontalID);
            if (m_IPList == null) { m_IPList = new List<DbPI>(); }
            // Orders IPs by ascending PI_ID, with null entries first. Later index arithmetic
            // relies on this order matching the rows.
            m_IPList.Sort(new Comparison<DbPI>(CompareByID));
            // For IP methods, geometric elements are not read from the database because
            // calculation regenerates them. The field is always null in a new instance, so these
            // methods always start with an empty element list and no current element.
            if (horizontal.Method == HorizontalMethod.IPAngDist ||
                horizontal.Method == HorizontalMethod.IPCoord)
            {
                if (m_gmElemList == null)
                {
                    m_gmElemList = new List<DbGmElement>();
                    m_gmElem = null;
                }
            }
            else
            {
                // The elements are sorted by cumulative distance, with ties broken by ID. The
                // first becomes the current element, and the point list is rebuilt from their
                // start and end point IDs. Example: elements at 0 m, 40 m and 90 m give points for
                // their three starts plus the last end.
                m_gmElemList = DbGmElement.GetGmElementListFromDB(DataCenter.DBConnection,
                    horizontal.HorizontalID);
                if (m_gmElemList == null)
                {
                    m_gmElemList = new List<DbGmElement>();
                    m_gmElem = null;
                }
                else if (m_gmElemList.Count > 0)
                {
                    m_gmElemList.Sort(new Comparison<DbGmElement>(CompareByCumulativeDist));
                    m_gmElem = m_gmElemList[0];
                    m_elemPntList = new List<DbElementPnt>();
                    AddSortElementList(m_gmElemList, m_elemPntList);
                }
                else
                {
                    m_gmElem = null;
                }

            }

            // TempCoord is seeded from the first element point, which is the alignment's start
            // point. It is an empty coordinate when there are no points, so the list and map
            // buttons have a default position.
            if (m_elemPntList == null)
            {
                m_elemPntList = new List<DbElementPnt>();
                m_tempCoord = new SurveyCoordinate();
            }
            else if (m_elemPntList.Count > 0)
            {
                m_tempCoord = CoordinateControl.ConvertToSurveyCoordinate(m_elemPntList[0]);
            }
            else
            {
                m_tempCoord = new SurveyCoordinate();
            }
            // Every fully built instance begins in ONE edit mode with an undefined IP calculation
            // state. Callers change EditMode afterwards for continuous entry.
            m_calcState = IPCalcStatusT.Undefined;
            EditMode = EditModeT.ONE;
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 平面線形終点消去.
        /// </summary>
        /// <param name="el"></param>
        public void DeleteElementFromDB(DbElementPnt el)
        {
            // Removes the point from the database only. The caller must also remove it from
            // ElementList and the list view to keep them in step.
            DbElementPnt.DeleteFromDB(DataCenter.DBConnection, el.ElementPntID, true);
        }

        /// <summary>
        /// エレメントをクリアしてデータべースから削除.
        /// </summary>
        public void ClearGmElement()
        {
            // Reads the elements fresh from the database rather than using GmElemList. The
            // in-memory list and TempGmElem are therefore left unchanged; clearing the local list
            // at the end affects nothing else.
            List<DbGmElement> gmElementList = DbGmElement.GetGmElementListFromDB(DataCenter.DBConnection,
                    Horizontal.HorizontalID);
            if (gmElementList == null)
            {
                return;
            }
            foreach (DbGmElement gmE in gmElementList)
            {
                gmE.DeleteFromDB(DataCenter.DBConnection);
            }
            gmElementList.Clear();
        }

        /// <summary>
        /// センターラインの作成を終了するかどうかのダイアログを表示します。
        /// </summary>
        /// <returns></returns>
        public static DialogResult ConfirmFinish(CenterLineData data)
        {
            // Asks whether to finish, then runs the calculation on Yes. It maps the calculation
            // result back onto the dialog result the caller receives. The form's check box starts
            // checked and the dialog offers no separate cancel button.
            using (MesBoxExForm form = new MesBoxExForm())
            {
                form.Checked = true;
                form.ButtonCancelType = ButtonCancelType.None;

                DialogResult ret;
                // A new continuous IP entry (CONTINUOUS_BP with EditFlag false) gets the
                // finish-creation message. Every other case gets the finish-editing message. Both
                // use the same check box text.
                if (data.EditMode == CenterLineData.EditModeT.CONTINUOUS_BP && !data.EditFlag)
                {
                    ret = form.Show(Resources.MessageConfirmFinishCenterLine,
                        AppResources.GetCaptionConfirm(),
                        Resources.MessageConfirmFinishCenterLineCheckBox);
                }
                else
                {
                    ret = form.Show(Resources.MessageConfirmFinishEditCenterLine,
                        AppResources.GetCaptionConfirm(),
                        Resources.MessageConfirmFinishCenterLineCheckBox);
                }
                if (ret == DialogResult.Yes)
                {
                    DialogResult result = DialogResult.OK;
                    // The result comes from a full calculation with road selection updated
                    // afterwards. CalcCenterLine catches its own exceptions and reports them as
                    // results.
                    result = CenterLineData.CalcCenterLine(data, true);

                    // Trace: Retry turns the answer into Cancel. Cancel or Abort keeps Yes but
                    // unchecks the box. OK and No leave Yes with the box still checked, so a
                    // duplicate-name failure reported as No still finishes.
                    if (result == DialogResult.Cancel ||
                        result == DialogResult.Abort ||
                        result == DialogResult.Retry)
                    {

                        form.Checked = false;
                        ret = DialogResult.Cancel;
                        if (result != DialogResult.Retry)
                        {
                            ret = DialogResult.Yes;
                        }
                    }
                }
                // Restores the cursor on every path, including No, where no calculation ran.
                Cursor.Current = Cursors.Default;
                return ret;
            }
        }

        /// <summary>
        /// センターラインを計算します。
        /// </summary>
        /// <param name="data">GlData</param>
        /// <param name="updateRoad"></param>
        public static DialogResult CalcCenterLine(CenterLineData data, bool updateRoad)
        {
            // Returns OK unless a step fails. A duplicate check runs first, then the calculator
            // for Method, then the optional road update. Failures become Cancel, or No for IP
            // duplicate errors. The Element and BearingDist calculators give no result, so only
            // the IP branch can return something other than OK without an exception.
            DialogResult result = DialogResult.OK;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Throws DCException on the first duplicated name or coordinate. The outer handler
                // catches it before any calculator runs.
                data.CheckFinalSameNameOrSameCoordinate();
                switch (data.Method)
                {
                    case HorizontalMethod.Element:
                        ElementCalc.CalcCenterLine(data);
                        break;
                    case HorizontalMethod.BearingDist:
                        BearingDistCalc.CalcCenterLine(data);
                        break;
                    case HorizontalMethod.IPCoord:
                    case HorizontalMethod.IPAngDist:
                        // When the IP calculation does not return OK, the alignment is stored with
                        // zero length and Undone status instead of generating elements.
                        try
                        {
                            result = IPCalc.CalcCenterLine(data);
                            if (result == DialogResult.OK)
                            {
                                IPCalc.CreateDataAddToDB(data);
                            }
                            else
                            {
                                data.Horizontal.Length = 0;
                                data.Horizontal.InputStat = InputStat.Undone;
                                data.Horizontal.UpdateToDB(data.DataCenter.DBConnection);
                            }
                        }
                        catch
                        {
                            // The result still holds the last assigned value. Abort or Retry from
                            // IPCalc is therefore returned if the later database update throws.
                            // Any exception thrown while the result is still OK is rethrown to the
                            // outer handlers.
                            Cursor.Current = Cursors.Default;
                            if (result == DialogResult.Abort ||
                                result == DialogResult.Retry)
                            {
                                return result;
                            }
                            else
                            {
                                throw;
                            }
                        }
                        finally
                        {
                            // Runs on every exit from the IP case, including the early return and
                            // the rethrow. It drops the first entry of IPList whenever the list is
                            // not empty.
                            if (data.IPList.Count > 0)
                            {
                                data.IPList.RemoveAt(0);
                            }
                            Cursor.Current = Cursors.Default;
                        }
                        break;
                    default:
                        break;
                }

                if (updateRoad)
                {
	                // Only when requested, the alignment found for this horizontal ID is selected
	                // as the current road. This runs only after a calculation that did not throw.
	                SelectRoad.SetSelectRoad(data.DataCenter,
	                    DbAlignment.SearchDB(data.DataCenter.DBConnection, data.Horizontal.HorizontalID), data.Horizontal);
                }
            }
            catch (DCException ex)
            {
                // Shows the message, then removes generated elements and resets the alignment to
                // zero length and Undone. The result becomes Cancel unless the error is a
                // duplicate under an IP method.
                MesBox.Show(ex.Message, MessageBoxIcon.Warning);
                DeleteGmElementForMethodIP(data);
                result = DialogResult.Cancel;
                if (ex.ID == DCException.IDType.ErrorSameName ||
                    ex.ID == DCException.IDType.ErrorSameCoordValue)
                {
                    if (data.Method == HorizontalMethod.IPAngDist ||
                        data.Method == HorizontalMethod.IPCoord)
                    {
                        result = DialogResult.No;
                    }
                }
            }
            catch
            {
                // Covers every other exception, including those rethrown from the IP branch. These
                // return Cancel without a message.
                result = DialogResult.Cancel;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            return result;
        }

        /// <summary>
        /// リスト画面を表示します。
        /// </summary>
        /// <param name="callBackFunc">コールバック関数</param>
        public void ListButton(EventHandler callBackFunc)
        {

            try
            {
                // The dialog starts at the element point for the current page when one exists.
                // Otherwise it starts at TempCoord if that has a nonzero CoordID, otherwise at an
                // empty coordinate. Example: three points and PageNumber 3 fall back to TempCoord.
                SurveyCoordinate coord = new SurveyCoordinate();
                if (ElementList.Count > PageNumber)
                {
                    coord = CoordinateControl.ConvertToSurveyCoordinate(ElementList[PageNumber]);
                }
                else if (m_tempCoord != null && m_tempCoord.CoordID != 0)
                {
                    coord = m_tempCoord;
                }
                using (ListSelectForm selectForm = new ListSelectForm(m_dc))
                {
                    selectForm.SurveyCoordinate = coord;
                    selectForm.SearchPointType = CoordSelectModule.Type.ExceptionRoadPoint;


                    if (DialogResult.OK == selectForm.ShowDialog())
                    {
                        if (callBackFunc != null)
                        {
                            // The picked coordinate is passed as the sender argument, not in the
                            // event args. Nothing is called if the dialog is not confirmed with
                            // OK.
                            callBackFunc(selectForm.SurveyCoordinate, EventArgs.Empty);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and not passed on, so callers cannot tell a failure
                // from a cancelled dialog.
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// マップ画面を表示します。
        /// </summary>
        /// <param name="callBackFunc">コールバック関数</param>
        public void MapButton(EventHandler callBackFunc)
        {
            try
            {
                // Same starting-coordinate rule and callback contract as ListButton, using the map
                // picker instead of the list picker.
                SurveyCoordinate coord = new SurveyCoordinate();
                if (ElementList.Count > PageNumber)
                {
                    coord = CoordinateControl.ConvertToSurveyCoordinate(ElementList[PageNumber]);
                }
                else if (m_tempCoord != null && m_tempCoord.CoordID != 0)
                {
                    coord = m_tempCoord;
                }
                using (MapSelectForm mapForm = new MapSelectForm(m_dc))
                {
                    mapForm.SurveyCoordinate = coord;
                    mapForm.SearchPointType = CoordSelectModule.Type.ExceptionRoadPoint;
                    if (DialogResult.OK == mapForm.ShowDialog())
                    {
                        if (callBackFunc != null)
                        {
                            callBackFunc(mapForm.SurveyCoordinate, EventArgs.Empty);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="gmList"></param>
        /// <param name="elemList"></param>
        public void AddSortElementList(List<DbGmElement> gmList, List<DbElementPnt> elemList)
        {
            // Callers pass an existing list, which is emptied and refilled in place. A null
            // argument gets a local list that the caller never sees.
            if (elemList == null)
            {
                elemList = new List<DbElementPnt>();
            }
            else
            {
                elemList.Clear();
            }
            // Adds one database lookup per element, in element order, so entry i is the start
            // point of gmList[i].
            foreach (DbGmElement gmElem in gmList)
            {
                elemList.Add(DbElementPnt.SearchDB(DataCenter.DBConnection, gmElem.StartPntID));
            }
            // The last element's end point is appended when it has an ID and no entry already has
            // that CoordID. Example: three chained elements yield three start points plus one end
            // point.
            if (gmList.Count > 0 && gmList[gmList.Count - 1].EndPntID != 0)
            {
                DbElementPnt elem = elemList.Find(delegate(DbElementPnt pnt)
                {
                    return pnt.CoordID == gmList[gmList.Count - 1].EndPntID;
                });
                if (elem == null)
                {
                    elemList.Add(DbElementPnt.SearchDB(DataCenter.DBConnection, gmList[gmList.Count - 1].EndPntID));
                }
            }
        }

        /// <summary>
        /// 座標に同じ名前がないかチェック
        /// </summary>
        public void CheckFinalSameNameOrSameCoordinate()
        {
            // Walks all points and throws on the first duplicate. For element-based methods, each
            // point's 2D coordinate, then its name, is compared with every other point. For other
            // methods, the start point is compared with the IPs and then each IP with the other
            // IPs. Coordinates are compared only for IPCoord, and names only for the two IP
            // methods.
            int i;
            if (Method == HorizontalMethod.BearingDist ||
                Method == HorizontalMethod.Element)
            {
                for (i = 0; i < this.ElementList.Count; i++)
                {
                    DbElementPnt elem = this.ElementList[i];
                    if (IsExistSameCoordinateValue(elem.CoordValue, this.ElementList, i))
                    {
                        throw new DCException(DCException.IDType.ErrorSameCoordValue,
                                              Resources.MessageRoadIncludeSameCoordinateValue);
                    }

                    if (IsExistSameName(elem.PointCtrl.PointName, this.ElementList, i))
                    {
                        throw new DCException(DCException.IDType.ErrorSameName,
                                              Resources.MessageRoadIncludeSameName);
                    }
                }
            }
            else
            {
                // This branch reads the start point, so ElementList must hold at least one point
                // here.
                DbElementPnt elem = this.ElementList[0];
                if (Method == HorizontalMethod.IPCoord && IsExistSameCoordinateValue(elem.CoordValue, this.IPList))
                {
                    throw new DCException(DCException.IDType.ErrorSameCoordValue,
                                          Resources.MessageRoadIncludeSameCoordinateValue);
                }
                if (Method == HorizontalMethod.IPAngDist || Method == HorizontalMethod.IPCoord)
                {
                    if (IsExistSameName(elem.PointCtrl.PointName, this.IPList))
                    {
                        throw new DCException(DCException.IDType.ErrorSameName,
                                              Resources.MessageRoadIncludeSameName);
                    }
                }
                // Each IP skips only its own position. Example: names A, B, A fail at i = 0,
                // because the A at position 2 matches.
                for (i = 0; i < this.IPList.Count; i++)
                {
                    DbPI ip = this.IPList[i];
                    if (Method == HorizontalMethod.IPCoord && IsExistSameCoordinateValue(ip.CoordValue, this.IPList, i))
                    {
                        throw new DCException(DCException.IDType.ErrorSameCoordValue,
                                              Resources.MessageRoadIncludeSameCoordinateValue);
                    }

                    if (Method == HorizontalMethod.IPAngDist || Method == HorizontalMethod.IPCoord)
                    {
                        if (IsExistSameName(ip.PointCtrl.PointName, this.IPList, i))
                        {
                            throw new DCException(DCException.IDType.ErrorSameName,
                                                  Resources.MessageRoadIncludeSameName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 平面線形計算点を登録.
        /// </summary>
        /// <param name="coord"></param>
        /// <param name="index"></param>
        public void AddElementList(SurveyCoordinate coord, int index)
        {
            // There are three cases. An index inside the list overwrites that point in place. An
            // index equal to Count appends through InsertElementList. A larger index does nothing.
            if (this.ElementList.Count > index)
            {
                if (index != 0)
                {
                    // 先頭追加は別途ここでチェック
                    if (IsExistSameCoordinateValue(coord.Coordinate, this.ElementList, index))
                    {
                        throw new DCException(DCException.IDType.ErrorSameCoordValue,
                                              Resources.MessageAlreadyExistSameCoordValue
                                              );
                    }
                    if (IsExistSameName(coord.PointName, this.ElementList, index))
                    {
                        throw new DCException(DCException.IDType.ErrorSameName,
                                              Resources.MessageAlreadyExistSameName
                                              );
                    }
                }
                // Copies the coordinate, type, name, code and note onto the existing record and
                // saves it. The point keeps its database ID.
                this.ElementList[index].CoordValue = coord.Coordinate;
                this.ElementList[index].PointType = PointTypeT.ElementPoint;
                this.ElementList[index].PointCtrl.PointName = coord.PointName;
                this.ElementList[index].PointCtrl.FCode = coord.PointCode;
                this.ElementList[index].Note = coord.Note;
                this.ElementList[index].UpdateToDB(DataCenter.DBConnection);
            }
            else if (ElementList.Count == index)
            {
                this.InsertElementList(coord, index);
            }
        }

        /// <summary>
        /// 平面線形挿入点を登録.
        /// </summary>
        /// <param name="coord"></param>
        /// <param name="index"></param>
        public void InsertElementList(SurveyCoordinate coord, int index)
        {
            // The check covers every point with no position skipped, because the new point is not
            // yet in the list.
            if (IsExistSameCoordinateValue(coord.Coordinate, this.ElementList))
            {
                throw new DCException(DCException.IDType.ErrorSameCoordValue,
                                      Resources.MessageAlreadyExistSameCoordValue
                                      );
            }

            if (IsExistSameName(coord.PointName, this.ElementList))
            {
                throw new DCException(DCException.IDType.ErrorSameName,
                                      Resources.MessageAlreadyExistSameName
                                      );
            }

            DbElementPnt elem = CoordinateControl.ConvertToElementPnt(coord);
            // A coordinate with no ID becomes a new element point saved under this horizontal, and
            // the new ID is written back into coord.
            if (coord.CoordID == 0)
            {
                elem.HorizontalID = this.Horizontal.HorizontalID;
                elem.PointType = PointTypeT.ElementPoint;
                elem.AddToDB(DataCenter.DBConnection);
                coord.CoordID = elem.ElementPntID;
            }
            else
            {
                // For an existing coordinate, the first point of this horizontal with the same
                // name is used. Its CoordID is copied into coord only when the 2D coordinates also
                // match.
                List<DbElementPnt> elemList = DbElementPnt.SearchDbByName(DataCenter.DBConnection,
                        Horizontal.HorizontalID, coord.PointName);
                if (elemList != null && elemList.Count > 0)
                {
                    elem = elemList[0];
                    if (RoundCalc.Equals2D(elem.CoordValue, coord.Coordinate))
                    {
                        coord.CoordID = elem.CoordID;
                    }
                }
            }
            // Inserting at Count appends, which is the case AddElementList routes here.
            this.ElementList.Insert(index, elem);
        }

        /// <summary>
        /// 座標情報が存在するかどうかを確認します。
        /// </summary>
        /// <param name="coord"></param>
        /// <param name="coordElemList"></param>
        /// <returns></returns>
        public bool IsExistSameCoordinateValue(Coordinate coord, List<DbElementPnt> coordElemList)
        {
            // Compares with Equals2D on each stored value. It returns on the first match and
            // returns false for an empty list.
            foreach (DbElementPnt elem in coordElemList)
            {
                if (elem.CoordValue.Equals2D(coord)) { return true; }
            }
            return false;
        }
        public bool IsExistSameCoordinateValue(Coordinate coord, List<DbElementPnt> coordElemList, int index)
        {
            // i tracks the list position, and a match at the given index is ignored. Example:
            // coordinates A, B, C with B and index 1 give false, but index 0 gives true. An index
            // of -1 skips nothing.
            int i = 0;
            foreach (DbElementPnt elem in coordElemList)
            {
                if (elem.CoordValue.Equals2D(coord))
                {
                    if (i == index) { i++; continue; }
                    return true;
                }
                i++;
            }
            return false;
        }

        /// <summary>
        /// DbPI version of the coordinate search, with no position skipped.
        /// </summary>
        public bool IsExistSameCoordinateValue(Coordinate coord, List<DbPI> coordIPList)
        {
            foreach (DbPI elem in coordIPList)
            {
                if (elem.CoordValue.Equals2D(coord)) { return true; }
            }
            return false;
        }

        /// <summary>
        /// DbPI version, with a match at index ignored in the same way as the element point
        /// version.
        /// </summary>
        public bool IsExistSameCoordinateValue(Coordinate coord, List<DbPI> coordIPList, int index)
        {
            int i = 0;
            foreach (DbPI elem in coordIPList)
            {
                if (elem.CoordValue.Equals2D(coord))
                {
                    if (i == index) { i++; continue; }
                    return true;
                }
                i++;
            }
            return false;
        }

        /// <summary>
        ///　ポイント名がリストにあるかどうか
        /// </summary>
        /// <param name="pointName"></param>
        /// <param name="coordList"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool IsExistSameName(string pointName, List<DbPI> coordList, int index)
        {
            // Names are compared with the string == operator, so case and spacing must match
            // exactly. The entry at index is ignored.
            int i = 0;
            foreach (DbPI elem in coordList)
            {
                if (elem.PointCtrl.PointName == pointName)
                {
                    if (i == index) { i++; continue; }
                    return true;
                }
                i++;
            }
            return false;
        }

        /// <summary>
        /// 指定された座標ポイント名が座標リストにあるかどうか判定する
        /// </summary>
        /// <param name="pointName"></param>
        /// <param name="coordList"></param>
        /// <returns></returns>
        public bool IsExistSameName(string pointName, List<DbPI> coordList)
        {
            // Any IP with the same name returns true, with no position skipped.
            foreach (DbPI elem in coordList)
            {
                if (elem.PointCtrl.PointName == pointName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Element point version, with a match at index ignored.
        /// </summary>
        public bool IsExistSameName(string pointName, List<DbElementPnt> coordList, int index)
        {
            int i = 0;
            foreach (DbElementPnt elem in coordList)
            {
                if (elem.PointCtrl.PointName == pointName)
                {
                    if (i == index) { i++; continue; }
                    return true;
                }
                i++;
            }
            return false;
        }

        /// <summary>
        /// Uses the name from the record's PointCtrl and applies the index skip.
        /// </summary>
        public bool IsExistSameName(DbCoordBase coord, List<DbElementPnt> coordList, int index)
        {
            return IsExistSameName(coord.PointCtrl.PointName, coordList, index);
        }

        /// <summary>
        /// Uses the name from the record's PointCtrl against the whole list.
        /// </summary>
        public bool IsExistSameName(DbCoordBase coord, List<DbElementPnt> coordList)
        {
            return IsExistSameName(coord.PointCtrl.PointName, coordList);
        }

        /// <summary>
        /// Any element point with the same name returns true.
        /// </summary>
        public bool IsExistSameName(string pointName, List<DbElementPnt> coordList)
        {
            foreach (DbElementPnt elem in coordList)
            {
                if (elem.PointCtrl.PointName == pointName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Method已存在相同名称
        /// </summary>
        /// <returns></returns>
        public bool ExistSameName(SurveyCoordinate surveyCoordinate)
        {
            // Used as the validation delegate of InputRoadCoordinateForm. It checks the name first
            // and the coordinate only if the name is free. It shows a single warning for the first
            // problem found and returns true in that case.
            bool exist = false;
            if (Method == HorizontalMethod.BearingDist || 
                Method == HorizontalMethod.Element)
            {
                exist = IsExistSameName(surveyCoordinate.PointName, this.m_elemPntList, this.PageNumber);
            }
            else
            {
                // For IP methods, page 0 is the start point and page n is IPList[n-1]. Matching
                // the start point's name counts only off page 0. Otherwise the IP at PageNumber-1
                // is skipped. Example: page 2 skips IPList[1]. With no element points nothing is
                // found.
                if (ElementList.Count > 0)
                {
                    if (surveyCoordinate.PointName == ElementList[0].PointCtrl.PointName && this.PageNumber != 0)
                    {
                        exist = true;
                    }
                    else
                    {
                        exist = IsExistSameName(surveyCoordinate.PointName, IPList, this.PageNumber - 1);
                    }
                }
            }
            if (exist)
            {
                MesBox.Show(Resources.MessageAlreadyExistSameName, MessageBoxIcon.Warning);
            }
            else
            {
                if (Method == HorizontalMethod.BearingDist ||
                    Method == HorizontalMethod.Element)
                {
                    exist = IsExistSameCoordinateValue(surveyCoordinate.Coordinate, this.m_elemPntList, this.PageNumber);
                }
                else if (Method == HorizontalMethod.IPCoord)
                {
                    // Coordinates are checked only for IPCoord, with the same page-to-index rule.
                    // IPAngDist never reports a coordinate duplicate here.
                    if (ElementList.Count > 0)
                    {
                        if (RoundCalc.Equals2D(surveyCoordinate.Coordinate, ElementList[0].CoordValue) && this.PageNumber != 0)
                        {
                            exist = true;
                        }
                        else
                        {
                            exist = IsExistSameCoordinateValue(surveyCoordinate.Coordinate, IPList, this.PageNumber - 1);
                        }
                    }
                }
                else
                {
                    exist = false;
                }
                if (exist)
                {
                    MesBox.Show(Resources.MessageAlreadyExistSameCoordValue, MessageBoxIcon.Warning);
                }

            }
            return exist;
        }

        /// <summary>
        /// 終点測点を設定します。
        /// </summary>
        /// <param name="horizontal"></param>
        public static void SetHorizontalStationNo(DbHorizontal horizontal)
        {

            // The end station is the number of whole main intervals in start add + length, added to the
            // start station. The remainder goes into EndAddDist. For example, a length of 245 m
            // with a 20 m interval, start station 0 and start add 0 gives station 12 and an add of
            // 5 m.
            Distance end = horizontal.CumulativeDist + horizontal.Length;
            // Worked example with a start offset: start station 3, start add 5 m, length 30 m and
            // interval 20 m give floor(35 / 20) + 3 = station 4.
            int endst = (int)Math.Floor((horizontal.Length + horizontal.StartAddDist) / horizontal.IntervalMain) + horizontal.StartStationNO;
            horizontal.EndStationNO = endst;
            // Continuing the example: the add is 35 - (4 - 3) × 20 = 15 m. It is rounded in meters
            // to the precision used for cumulative distances.
            horizontal.EndAddDist = Distance.Round(horizontal.Length + horizontal.StartAddDist - (endst - horizontal.StartStationNO) *
                horizontal.IntervalMain, DistanceUnit.Meter,
                RoadTools.GetCumulativeDistPrecision());
        }

        /// <summary>
        /// 共通使用比較関数
        /// </summary>
        /// <param name="lhs"></param>
        /// <param name="rhs"></param>
        /// <returns></returns>
        public static int CompareByCumulativeDist(DbGmElement lhs, DbGmElement rhs)
        {
            // Sorts ascending by cumulative distance, with nulls first. Equal distances fall back
            // to GmElementID, so the order is the same on every sort.
            if (lhs == null)
            {
                if (rhs != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
            else if (rhs == null)
            {
                return 1;
            }
            else
            {
                if (lhs.CumulativeDist < rhs.CumulativeDist)
                {
                    return -1;
                }
                else if (lhs.CumulativeDist > rhs.CumulativeDist)
                {
                    return 1;
                }
                else
                {
                    if (lhs.GmElementID < rhs.GmElementID)
                    {
                        return -1;
                    }
                    else if (lhs.GmElementID > rhs.GmElementID)
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
        }

        /// <summary>
        /// Same ordering for HelemData, but with no tie-breaker. List.Sort is not stable, so
        /// entries with equal distances may end up in either order.
        /// </summary>
        public static int CompareByCumulativeDist(HelemData lhs, HelemData rhs)
        {
            if (lhs == null)
            {
                if (rhs != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
            else if (rhs == null)
            {
                return 1;
            }
            else
            {
                if (lhs.CumulativeDist < rhs.CumulativeDist)
                {
                    return -1;
                }
                else if (lhs.CumulativeDist > rhs.CumulativeDist)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 路線ＩＰ配列ソート比較
        /// </summary>
        /// <param name="ip1"></param>
        /// <param name="ip2"></param>
        /// <returns></returns>
        public static int CompareByID(DbPI ip1, DbPI ip2)
        {
            // Ascending PI_ID, with nulls first. Because IP reordering swaps contents between
            // records rather than IDs, this sort restores display order after a reload.
            if (ip1 == null)
            {
                if (ip2 != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
            else if (ip2 == null)
            {
                return 1;
            }
            else
            {
                if (ip1.PI_ID < ip2.PI_ID)
                {
                    return -1;
                }
                else if (ip1.PI_ID > ip2.PI_ID)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Moves the element point at row indexDown up one place and swaps the two geometric
        /// elements that meet there. The chain is then relinked, recalculated and re-sorted. Rows
        /// above the list's element count return false.
        /// </summary>
        public bool SwapListViewUP(int indexDown)
        {
            // 交換元リストビューアイテムが先頭のとき、交換しない
            if (indexDown == 1)
            {
                return false;
            }
            if (indexDown > m_gmElemList.Count)
            {
                return false;
            }

            // 座標リスト、エレメントリストを交換
            Cursor.Current = Cursors.WaitCursor;
            DbElementPnt elemDown = m_elemPntList[indexDown];
            DbElementPnt elemUp = m_elemPntList[indexDown - 1];
            m_elemPntList.RemoveAt(indexDown);
            m_elemPntList.Insert(indexDown - 1, elemDown);

            // The element ending at the moving point is swapped with the one before it. The moved
            // element starts where the earlier one started, and the earlier one now starts after
            // it. Example: lengths 50 m at 0 m and 30 m at 50 m become 30 m at 0 m and 50 m at 30
            // m.
            DbGmElement gmELemUp = m_gmElemList[indexDown -1];
            DbGmElement gmELemDown = m_gmElemList[indexDown - 2];
            gmELemUp.CumulativeDist = gmELemDown.CumulativeDist;
            gmELemDown.CumulativeDist = gmELemUp.CumulativeDist + gmELemUp.Length;
            m_gmElemList.RemoveAt(indexDown - 1);
            m_gmElemList.Insert(indexDown - 2, gmELemUp);

            // Rewires each element to consecutive points in the new order and saves it, so the
            // point list needs one more entry than the element list. The first element also takes
            // the horizontal's tangent angle.
            for (int i = 0; i < m_gmElemList.Count; i++)
            {
                if (i == 0)
                {
                    m_gmElemList[i].TangentAngle = Horizontal.TangentAngle;
                }
                m_gmElemList[i].StartPntID = m_elemPntList[i].ElementPntID;
                m_gmElemList[i].EndPntID = m_elemPntList[i + 1].ElementPntID;
                m_gmElemList[i].UpdateToDB(DataCenter.DBConnection);
            }
            if (indexDown < m_gmElemList.Count)
            {
                m_gmElemList[indexDown].UpdateToDB(DataCenter.DBConnection);
            }
            // Only the two element-based methods are recalculated here. The sort afterwards
            // restores distance order from the recalculated values.
            if (m_method == HorizontalMethod.Element)
            {
                ElementCalc.CalcCenterLine(this);
            }
            else if (m_method == HorizontalMethod.BearingDist)
            {
                BearingDistCalc.CalcCenterLine(this);
            }

            m_gmElemList.Sort(new Comparison<DbGmElement>(CompareByCumulativeDist));
            // 上から二つを更新
            ElementCalc.UpdateListView(indexDown - 2, this);
            Cursor.Current = Cursors.Default;
            return true;
        }

        public void ListViewSelectChange(int index)
        {
            // Clamps to the last row. Example: five rows and index 7 scroll to row 4. An empty
            // list view passes -1.
            if (ListView.Items.Count <= index)
            {
                index = this.ListView.Items.Count - 1;
            }
            m_ListView.ScrollToSelectedItems(index);
        }

        /// <summary>
        /// 平面線形挿入点の追加.
        /// </summary>
        /// <param name="coord">SurveyCoordinate</param>
        public DialogResult RecordElementBearingDist(ref SurveyCoordinate coord, Distance cumulativeDist, int index)
        {
            DialogResult result;
            // The form validates input through ExistSameName, so PageNumber must already point at
            // the row being entered.
            using (InputRoadCoordinateForm inputCoordinateForm
                = new InputRoadCoordinateForm(m_dc, ref coord, cumulativeDist,
                    new InputRoadCoordinateForm.IsExistSameNameDelegate(this.ExistSameName)))
            {
                result = inputCoordinateForm.ShowDialog();
                if (result == DialogResult.OK)
                {
                    int oldCoordinateID = inputCoordinateForm.CoordinateList[0].CoordID;
                    // Only the first coordinate from the form is used. It goes through
                    // AddElementList, so the index decides between update, append and no change.
                    // Duplicate errors from there propagate to the caller.
                    SurveyCoordinate newCoordinate = new SurveyCoordinate(inputCoordinateForm.CoordinateList[0]);
                    this.AddElementList(newCoordinate, index);
                    this.TempCoord = newCoordinate;
                }
            }
            return result;
        }

        /// <summary>
        /// 線形計算点の削除.
        /// </summary>
        /// <param name="i"></param>
        public void DeleteElement(int i)
        {
            // Changes PageNumber permanently before deleting, so later calls see this row as
            // current.
            this.PageNumber = i;
            DeleteElement();
        }

        /// <summary>
        /// 線形計算点の削除.
        /// </summary>
        public void DeleteElement()
        {
            // PageNumber is a point row. Deleting point p removes the element that ends there and
            // reconnects the chain, inside one transaction. Rows above the element count are
            // ignored.
            if (this.PageNumber > this.m_gmElemList.Count)
            {
                return;
            }

            try
            {
                // トランザクションの開始.
                this.DataCenter.DBConnection.BeginTransaction();

                int i;
                i = this.PageNumber - 1;
                if (this.PageNumber < this.m_gmElemList.Count)
                {
                    if (this.m_gmElemList[i] == this.m_gmElem)
                    {
                        this.m_gmElem = null;
                    }
                    // Middle point: the next element takes over the deleted element's start point.
                    // Example: points P0 to P3 and elements E0, E1, E2 with PageNumber 2 remove E1
                    // and P2, leaving E0 (P0 to P1) and E2 (P1 to P3).
                    this.m_gmElemList[i + 1].StartPntID = this.m_gmElemList[i].StartPntID;
                    this.m_gmElemList[i + 1].UpdateToDB(this.DataCenter.DBConnection);

                    if (i - 1 >= 0)
                    {
                        this.m_gmElemList[i - 1].EndPntID = this.m_elemPntList[i].ElementPntID;
                        this.m_gmElemList[i - 1].UpdateToDB(this.DataCenter.DBConnection);
                    }

                    this.m_gmElemList[i].DeleteFromDB(this.DataCenter.DBConnection);
                    DbElementPnt.DeleteFromDB(this.DataCenter.DBConnection,
                            this.m_elemPntList[i + 1].ElementPntID, true);

                    // The in-memory lists and the list view row are removed only after the
                    // database deletes succeed.
                    this.m_gmElemList.RemoveAt(i);
                    this.m_elemPntList.RemoveAt(i + 1);
                    this.ListView.Items.RemoveAt(i + 1);
                }
                else
                {
                    // 最終を消す
                    i = this.PageNumber;
                    // Final point: the last element and the end point are removed. After these
                    // lines m_gmElem is null whichever element was current before.
                    this.m_gmElem = this.m_gmElemList[i - 1];
                    this.m_gmElem.EndPntID = 0;
                    if (this.m_gmElemList[i - 1] == this.m_gmElem)
                    {
                        this.m_gmElem = null;
                    }
                    this.m_gmElemList[i - 1].DeleteFromDB(this.DataCenter.DBConnection);
                    DbElementPnt.DeleteFromDB(this.DataCenter.DBConnection, this.m_elemPntList[i].ElementPntID, true);

                    this.m_gmElemList.RemoveAt(i - 1);
                    this.m_elemPntList.RemoveAt(i);
                    this.ListView.Items.RemoveAt(i);
                }

                // Selects the row that now sits where the deleted one was, clamped to the last
                // row, before committing.
                ListViewSelectChange(i);
                this.DataCenter.DBConnection.CommitTransaction();
            }
            catch (Exception ex)
            {
                // Shows the error and rolls back the database changes.
                ExceptionMessage.Show(ex);
                this.DataCenter.DBConnection.RollBackTransaction();
            }
        }

        /// <summary>
        /// リストビューに追加します。
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="gmElem"></param>
        public void AddListView(DbElementPnt elem, DbGmElement gmElem)
        {
            // Appends a row with these columns: name, end cumulative distance, direction, R1, A,
            // R2. The distance is start plus length, with a missing length counted as 0. Example:
            // start 100 m and length 25.5 m show 125.5 m. Direction text is left for CCW, right
            // for CW, and empty otherwise.
            String direction = string.Empty;
            Distance length = 0;
            if (gmElem.Direction == DirectionType.CCW) { direction = Resources.DirectionLeft; }
            if (gmElem.Direction == DirectionType.CW) { direction = Resources.DirectionRight; }
            if (gmElem.Length.HasValue)
            {
                length = gmElem.Length;
            }
            this.m_ListView.AddList(new object[] {
		        elem.PointCtrl.PointName,
				gmElem.CumulativeDist + length,
		        direction, gmElem.R1,
			    gmElem.A,
			    gmElem.R2});
        }

        /// <summary>
        /// リストビューに追加します。
        /// </summary>
        /// <param name="data"></param>
        /// <param name="index"></param>
        /// <param name="elem"></param>
        /// <param name="gmElem"></param>
        public void AddListView(CenterLineData data, int index, DbElementPnt elem, DbGmElement gmElem)
        {
            // index == 0 の時は、始点の追加
            if (index == 0)
            {
                if (this.ListView.Items.Count > 0)
                {
                    // DB2つ消したので、リスト1行ならします。
                    // 消さない場合、S点POSI更新で１になってしまっている。
                    this.ListView.Items.RemoveAt(index);
                }

                // The start point row shows only the name and the horizontal's cumulative
                // distance. The curve columns are left empty.
                object[] deltaValue = new object[] {
		            elem.PointCtrl.PointName, 
			        data.Horizontal.CumulativeDist, 
			        string.Empty, string.Empty, 
			        string.Empty, 
			        string.Empty 	};
                this.m_ListView.InsertList(index, deltaValue);
                return;
            }
            String direction = string.Empty;
            Distance length = 0;
            if (gmElem.Direction == DirectionType.CCW) { direction = Resources.DirectionLeft; }
            if (gmElem.Direction == DirectionType.CW) { direction = Resources.DirectionRight; }
            // An existing row at index is replaced. Otherwise the row is added at index.
            if (this.ListView.Items.Count > index)
            {
                this.ListView.Items.RemoveAt(index);
            }
            if (!gmElem.A.HasValue)
            {
                // Writes DataEmpty into the element itself when A is unset, so the caller's object
                // changes as well as the row.
                gmElem.A = (double)Distance.DataEmpty;
            }
            if (gmElem.Length.HasValue)
            {
                length = gmElem.Length;
            }
            object[] value = new object[] {
		        elem.PointCtrl.PointName,
				gmElem.CumulativeDist + length,
		        direction,
                gmElem.R1,
		        gmElem.A, 
		        gmElem.R2};
            this.m_ListView.InsertList(index, value);
        }
        /// <summary>
        /// リストビュー挿入点を挿入する.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="elem"></param>
        /// <param name="gmElem"></param>
        public void InsertListView(int index, DbElementPnt elem, DbGmElement gmElem)
        {
            // Inserts a new row without removing one, and leaves A as it is. The columns are the
            // same as AddListView.
            String direction = string.Empty;
            Distance length = 0;
            if (gmElem.Direction == DirectionType.CCW) { direction = Resources.DirectionLeft; }
            if (gmElem.Direction == DirectionType.CW) { direction = Resources.DirectionRight; }
            if (gmElem.Length.HasValue)
            {
                length = gmElem.Length;
            }
            object[] value = new object[] {
		            elem.PointCtrl.PointName,
				    gmElem.CumulativeDist + length, 
		            direction,
			        gmElem.R1,
			        gmElem.A,
			        gmElem.R2};
            this.m_ListView.InsertList(index, value);
        }

        /// <summary>
        /// 交点測点のリストビューに追加
        /// </summary>
        /// <param name="index"></param>
        /// <param name="ip"></param>
        public void AddListView(int index, DbPI ip)
        {
            // IP rows hold: name, A1 (0 when null), R, A2 (0 when null), IA, distance, the IP type
            // as an int, and the direction as an int or null. Any existing row at index is
            // replaced.
            if (this.ListView.Items.Count > index)
            {
                this.ListView.Items.RemoveAt(index);
            }
            object[] value = new object[] {
				    ip.PointCtrl.PointName, 
				    ip.A1 == null ? 0 : (double)ip.A1, 
				    ip.R, 
				    ip.A2 == null ? 0 : (double)ip.A2, 
				    ip.IA,
				    ip.Distance,
				    (int)ip.IPType,
				    ip.Direction == null? (int?)null:(int)ip.Direction};
            this.m_ListView.InsertList(index, value);
        }

        /// <summary>
        /// </summary>
        /// <param name="index"></param>
        /// <param name="ip"></param>
        public void InsertListView(int index, DbPI ip)
        {
            // Same IP columns as the replacing version, but shifts later rows down instead of
            // removing one.
            object[] value = new object[] {
			        ip.PointCtrl.PointName,
			        ip.A1 == null ? 0 : (double)ip.A1,
			        ip.R,
			        ip.A2 == null ? 0 : (double)ip.A2,
			        ip.IA,
			        ip.Distance,
			        (int)ip.IPType,
			        ip.Direction == null? (int?)null:(int)ip.Direction};
            this.m_ListView.InsertList(index, value);
        }


        /// <summary>
        /// 交点計算点の追加.
        /// 交点曲線、複心曲線、回転複心曲線
        /// </summary>
        /// <param name="coord"></param>
        /// <param name="A1"></param>
        /// <param name="R"></param>
        /// <param name="A2"></param>
        /// <param name="hairpin"></param>
        /// <param name="directionCCW"></param>
        /// <param name="index"></param>
        public void AddIPList(SurveyCoordinate coord, double A1, Distance R, double A2,
                bool hairpin, bool directionCCW, int index)
        {
            // Used when no intersection angle or IP distance is entered. Both are passed as empty
            // values.
            AddIPList(coord, A1, R, A2, hairpin, Angle.DataEmpty, Distance.DataEmpty, directionCCW, index);
        }

        /// <summary>
        /// 交点測点詳細で直接入力で入力された座標が既に計算点にあるかどうか
        /// </summary>
        /// <param name="coord"></param>
        /// <param name="index"></param>
        public void IsExistSameNameForIP(SurveyCoordinate coord, int index)
        {
            // index is an IPList position. The IP there is excluded from the name and coordinate
            // checks, but the start point is always compared. Coordinates are checked only for
            // IPCoord.
            if (IsExistSameName(coord.PointName, IPList, index))
            {
                throw new DCException(DCException.IDType.ErrorSameName,
                                      Resources.MessageAlreadyExistSameName
                                      );
            }

            if (coord.PointName == ElementList[0].PointCtrl.PointName)
            {
                throw new DCException(DCException.IDType.ErrorSameName,
                                      Resources.MessageAlreadyExistSameName
                                      );
            }

            if (this.Method == HorizontalMethod.IPCoord)
            {
                if (IsExistSameCoordinateValue(coord.Coordinate, IPList, index))
                {
                    throw new DCException(DCException.IDType.ErrorSameCoordValue,
                                        Resources.MessageAlreadyExistSameCoordValue
                                        );
                }
                if (RoundCalc.Equals2D(coord.Coordinate, ElementList[0].CoordValue))
                {
                    throw new DCException(DCException.IDType.ErrorSameCoordValue,
                                        Resources.MessageAlreadyExistSameCoordValue
                                        );
                }
            }
        }
        /// <summary>
        /// 交点測点を追加します。
        /// </summary>
        /// <param name="coord"></param>
        /// <param name="A1"></param>
        /// <param name="R"></param>
        /// <param name="A2"></param>
        /// <param name="hairpin"></param>
        /// <param name="IA"></param>
        /// <param name="ipLength"></param>
        /// <param name="directionCCW"></param>
        /// <param name="index"></param>
        public void AddIPList(SurveyCoordinate coord, double A1, Distance R, double A2, bool hairpin, 
            Angle IA, Distance ipLength, bool directionCCW, int index)
        {
            // A hairpin with A1, R and A2 all zero is rejected. A normal IP with all three zero is
            // accepted.
            if (A1 == 0 && R == 0 && A2 == 0 && hairpin)
            {
                throw new DCException(DCException.IDType.ErrorInput,
                                      Resources.MessageCheckInputData
                                      );
            }

            DbPI ip = null;
            // There are three cases. An existing index is checked against the others and updated.
            // An index equal to Count is checked against the whole list and becomes a new record.
            // A larger index leaves ip null and changes nothing.
            if (this.IPList.Count > index)
            {
                IsExistSameNameForIP(coord, index);
                ip = this.IPList[index];
            }
            else if (this.IPList.Count == index)
            {
                if (Method == HorizontalMethod.IPCoord)
                {
                    // A new IPCoord point must not share a 2D coordinate with any IP or any
                    // element point, not only with the start point.
                    if (IsExistSameCoordinateValue(coord.Coordinate, IPList))
                    {
                        throw new DCException(DCException.IDType.ErrorSameCoordValue,
                                              Resources.MessageAlreadyExistSameCoordValue
                                              );
                    }
                    if (IsExistSameCoordinateValue(coord.Coordinate, ElementList))
                    {
                        throw new DCException(DCException.IDType.ErrorSameCoordValue,
                                              Resources.MessageAlreadyExistSameCoordValue
                                              );
                    }
                }

                if (IsExistSameName(coord.PointName, IPList))
                {
                    throw new DCException(DCException.IDType.ErrorSameName,
                                          Resources.MessageAlreadyExistSameName
                                          );
                }

                if (coord.PointName == ElementList[0].PointCtrl.PointName)
                {
                    throw new DCException(DCException.IDType.ErrorSameName,
                                          Resources.MessageAlreadyExistSameName
                                          );
                }

                ip = new DbPI();
            }

            if (ip != null)
            {
                ip.CoordValue = coord.Coordinate;
                ip.PointCtrl.PointName = coord.PointName;
                ip.PointCtrl.FCode = coord.PointCode;
                ip.Note = coord.Note;
                ip.A1 = A1;
                ip.A2 = A2;
                ip.R = R;
                // Only hairpins store a direction. Normal IPs have their direction cleared to
                // null.
                if (hairpin)
                {
                    ip.IPType = IPType.Hairpin;
                    ip.Direction = (directionCCW) ? DirectionType.CCW : DirectionType.CW;
                }
                else
                {
                    ip.IPType = IPType.Normal;
                    ip.Direction = null;
                }
                ip.HorizontalID = this.Horizontal.HorizontalID;
                ip.Distance = ipLength;
                ip.IA = IA;
                // A record with PI_ID 0 is new. It is saved, its ID is written back into coord,
                // and it is placed at index, which equals Count on this path.
                if (ip.PI_ID == 0)
                {
                    ip.AddToDB(this.DataCenter.DBConnection);
                    coord.CoordID = ip.PI_ID;
                    this.IPList.Insert(index, ip);
                }
                else
                {
                    ip.UpdateToDB(this.DataCenter.DBConnection);
                }
            }
        }

        public void InsertIPList(SurveyCoordinate coord, double A1, Distance R, double A2, bool hairpin, 
            bool directionCCW, int index)
        {
            // Inserts with an empty intersection angle and IP distance.
            InsertIPList(coord, A1, R, A2, hairpin, Angle.DataEmpty, Distance.DataEmpty, directionCCW, index);
        }

        /// <summary>
        /// 交点測点を挿入します。
        /// </summary>
        /// <param name="coord"></param>
        /// <param name="A1"></param>
        /// <param name="R"></param>
        /// <param name="A2"></param>
        /// <param name="hairpin"></param>
        /// <param name="IA"></param>
        /// <param name="ipLength"></param>
        /// <param name="directionCCW"></param>
        /// <param name="index"></param>
        public void InsertIPList(SurveyCoordinate coord, double A1, Distance R, double A2,
            bool hairpin, Angle IA, Distance ipLength, bool directionCCW, int index)
        {
            // Inserting before an existing IP checks the name against all IPs and the start point,
            // and for IPCoord the coordinates too. An index at or past the end skips every check.
            if (A1 == 0 && R == 0 && A2 == 0 && hairpin)
            {
                throw new DCException(DCException.IDType.ErrorInput,
                                      Resources.MessageCheckInputData
                                      );
            }
            DbPI ip = null;
            if (this.IPList.Count > index)
            {
                if (IsExistSameName(coord.PointName, IPList))
                {
                    throw new DCException(DCException.IDType.ErrorSameName,
                                          Resources.MessageAlreadyExistSameName
                                          );
                }
                if (coord.PointName == ElementList[0].PointCtrl.PointName)
                {
                    throw new DCException(DCException.IDType.ErrorSameName,
                                          Resources.MessageAlreadyExistSameName
                                          );
                }
                if (Method == HorizontalMethod.IPCoord)
                {
                    if (IsExistSameCoordinateValue(coord.Coordinate, IPList))
                    {
                        throw new DCException(DCException.IDType.ErrorSameCoordValue,
                                              Resources.MessageAlreadyExistSameCoordValue
                                              );
                    }
                    if (RoundCalc.Equals2D(coord.Coordinate, ElementList[0].CoordValue))
                    {
                        throw new DCException(DCException.IDType.ErrorSameCoordValue,
                                              Resources.MessageAlreadyExistSameCoordValue
                                              );
                    }
                }
            }
            ip = new DbPI();
            if (ip != null)
            {
                ip.CoordValue = coord.Coordinate;
                ip.PointCtrl.PointName = coord.PointName;
                ip.PointCtrl.FCode = coord.PointCode;
                ip.Note = coord.Note;
                ip.A1 = A1;
                ip.A2 = A2;
                ip.R = R;
                if (hairpin)
                {
                    ip.IPType = IPType.Hairpin;
                    ip.Direction = (directionCCW) ? DirectionType.CCW : DirectionType.CW;
                }
                else
                {
                    ip.IPType = IPType.Normal;
                    ip.Direction = null;
                }
                ip.HorizontalID = this.Horizontal.HorizontalID;
                ip.Distance = ipLength;
                ip.IA = IA;
                // The new record is saved and appended. The loop then swaps contents down from the
                // end until it reaches index. Example: A, B, C with X at 1 become A, B, C, X, then
                // A, B, X, C, then A, X, B, C.
                ip.AddToDB(DataCenter.DBConnection);
                coord.CoordID = ip.CoordID;
                this.IPList.Add(ip);
                for (int i = IPList.Count - 1; i > index; i--)
                {
                    this.SwapIP(i);
                }
                // The list is reloaded and re-sorted so the in-memory objects match the swapped
                // database contents.
                m_IPList = DbPI.GetPIListFromDB(m_dc.DBConnection,
                    Horizontal.HorizontalID);
                IPList.Sort(new Comparison<DbPI>(CompareByID));
            }
        }

        /// <summary>
        /// 単一交点測点を消去
        /// </summary>
        public void DeleteIP()
        {
            // Deletes the IP shown on the current row.
            int pointIndex = this.PageNumber;
            DeleteIP(pointIndex);
        }

        /// <summary>
        /// 指定の交点測点を消去
        /// </summary>
        public void DeleteIP(int index)
        {
            // index is a list view row. Row 0 is the start point and is never deleted, and row n
            // holds IPList[n-1].
            if (index == 0)
            {
                return;
            }
            try
            {
                DataCenter.DBConnection.BeginTransaction();
                // All geometric elements of this horizontal are deleted in the same transaction,
                // since they must be recalculated without this IP.
                ClearGmElement();

                this.ListView.Items.RemoveAt(index);
                // An element point is removed only when both its name and its coordinate match the
                // IP.
                DbElementPnt elem = this.m_elemPntList.Find(delegate(DbElementPnt pnt)
                {
                    return pnt.PointCtrl.PointName == m_IPList[index - 1].PointCtrl.PointName
                        && object.Equals(pnt.CoordValue, m_IPList[index - 1].CoordValue);
                });
                if (elem != null)
                {
                    elem.DeleteFromDB(DataCenter.DBConnection);
                    m_elemPntList.Remove(elem);
                }
                m_IPList[index - 1].DeleteFromDB(DataCenter.DBConnection);
                m_IPList.RemoveAt(index - 1);

                DataCenter.DBConnection.CommitTransaction();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
                DataCenter.DBConnection.RollBackTransaction();
            }
        }

        /// <summary>
        /// Moves the IP on row indexDown up one row. Row 1 and, for IPAngDist, the last row return
        /// false. The two records swap contents and keep their IDs, then the list is reloaded.
        /// </summary>
        public bool SwapListViewUPIP(int indexDown)
        {
            // 交換元リストビューアイテムが先頭のとき、交換しない
            if (indexDown == 1)
            {
                return false;
            }
            if (this.ListView.Items.Count - 1 == indexDown && this.Method == HorizontalMethod.IPAngDist)
            {
                return false;
            }

            // The row is redrawn for IPList[indexDown - 1] one position higher. Example: rows S,
            // A, B, C with indexDown 3 become S, A, C, B.
            this.ListView.Items.RemoveAt(indexDown);
            InsertListView(indexDown - 1, m_IPList[indexDown - 1]);
            DbPI ipDown = m_IPList[indexDown - 1];
            DbPI ipUp = m_IPList[indexDown - 2];
            DbPI tempIP = CopyIP(ipDown, ipUp);
            DbPI tempIPUp = CopyIP(ipUp, ipDown);
            tempIP.UpdateToDB(DataCenter.DBConnection);
            tempIPUp.UpdateToDB(DataCenter.DBConnection);
            ipDown = tempIPUp;
            ipUp = tempIP;
            this.m_IPList.RemoveAt(indexDown - 1);
            this.m_IPList.Insert(indexDown - 2, ipDown);
            // The final IPList comes from this reload and sort, not from the in-memory moves just
            // above.
            m_IPList = DbPI.GetPIListFromDB(m_dc.DBConnection,
                Horizontal.HorizontalID);
            IPList.Sort(new Comparison<DbPI>(CompareByID));
            return true;
        }

        /// <summary>
        /// IPリストのスワップ
        /// </summary>
        /// <param name="indexDown"></param>
        public void SwapIP(int indexDown)
        {
            // Exchanges the contents of the records at indexDown and indexDown - 1. Each keeps its
            // own PI_ID, so ID order keeps matching list order. indexDown must be at least 1.
            DbPI ipDown = m_IPList[indexDown];
            DbPI ipUp = m_IPList[indexDown - 1];
            DbPI tempIP = CopyIP(ipDown, ipUp);
            DbPI tempIPUp = CopyIP(ipUp, ipDown);
            tempIP.UpdateToDB(DataCenter.DBConnection);
            tempIPUp.UpdateToDB(DataCenter.DBConnection);
            this.m_IPList[indexDown] = tempIP;
            this.m_IPList[indexDown - 1] = tempIPUp;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="ip1"></param>
        /// <param name="ip2"></param>
        /// <returns></returns>
        public DbPI CopyIP(DbPI ip1, DbPI ip2)
        {
            // Reads ip1's record from the database by ID and overwrites its content fields with
            // ip2's. ip1's ID and horizontal stay the same. Nothing is saved; callers save the
            // result.
            DbPI ip = DbPI.SearchDB(DataCenter.DBConnection, ip1.PI_ID);
            ip.A1 = ip2.A1;
            ip.A2 = ip2.A2;
            ip.CoordValue = ip2.CoordValue;
            ip.DataSource = ip2.DataSource;
            ip.Direction = ip2.Direction;
            ip.Distance = ip2.Distance;
            ip.IA = ip2.IA;
            ip.IPType = ip2.IPType;
            ip.Note = ip2.Note;
            ip.PointCtrl = ip2.PointCtrl;
            ip.PointType = ip2.PointType;
            ip.R = ip2.R;
            return ip;
        }

        /// <summary>
        /// IPの時はGmElementを消す
        /// </summary>
        /// <param name="data"></param>
        private static void DeleteGmElementForMethodIP(CenterLineData data)
        {
            // For IP methods, removes every stored geometric element and every element point
            // except those sharing the start point's CoordID. Failures on single points are
            // ignored. For every method, it then stores the alignment with zero length and Undone
            // status.
            if (data.Method == HorizontalMethod.IPCoord ||
                data.Method == HorizontalMethod.IPAngDist)
            {
                List<DbGmElement> gmElemList = DbGmElement.GetGmElementListFromDB(data.DataCenter.DBConnection,
                        data.Horizontal.HorizontalID);
                if (gmElemList != null)
                {
                    foreach (DbGmElement gmElem in gmElemList)
                    {
                        gmElem.DeleteFromDB(data.DataCenter.DBConnection);
                    }
                    data.GmElemList.Clear();
                    gmElemList.Clear();
                }

                List<DbElementPnt> elemPntList = DbElementPnt.GetElementPntListFromDB(data.DataCenter.DBConnection,
                        data.Horizontal.HorizontalID);
                foreach (DbElementPnt elem in elemPntList)
                {
                    try
                    {
                        if (elem.CoordID == data.ElementList[0].CoordID)
                        {
                            continue;
                        }
                        elem.DeleteFromDB(data.DataCenter.DBConnection);
                    }
                    catch { }
                }
                elemPntList.Clear();
            }
            data.Horizontal.Length = 0;
            data.Horizontal.InputStat = InputStat.Undone;
            data.Horizontal.UpdateToDB(data.DataCenter.DBConnection);
        }

        /// <summary>
        /// GmElementをコピー
        /// </summary>
        /// <param name="gm1"></param>
        /// <param name="gm2"></param>
        /// <returns></returns>
        public DbGmElement CopyGmElement(DbGmElement gm1, DbGmElement gm2)
        {
            // Copies the geometry, links and names from gm2 into gm1 and returns gm1. GmElementID
            // is not copied and nothing is saved.
            gm1.A = gm2.A;
            gm1.CumulativeDist = gm2.CumulativeDist;
            gm1.Direction = gm2.Direction;
            gm1.ElementName = gm2.ElementName;
            gm1.EndPntID = gm2.EndPntID;
            gm1.HorizontalID = gm2.HorizontalID;
            gm1.Length = gm2.Length;
            gm1.LineName = gm2.LineName;
            gm1.LineType = gm2.LineType;
            gm1.R1 = gm2.R1;
            gm1.R2 = gm2.R2;
            gm1.StartPntID = gm2.StartPntID;
            gm1.TangentAngle = gm2.TangentAngle;
            gm1.TangentAngleInputed = gm2.TangentAngleInputed;
            gm1.PI_ID = gm2.PI_ID;
            return gm1;
        }

        /// <summary>
        /// Creates the list on first use, then adds the element. An entry with the same name is
        /// replaced only when the two cumulative distances round to within 0.001 m.
        /// </summary>
        public void AddHelemData(HelemData helem)
        {
            if (this.m_helemList == null)
            {
                this.m_helemList = new List<HelemData>();
            }
            HelemData found = this.m_helemList.Find(delegate(HelemData he)
            {
                return he.Name == helem.Name;
            });
            if (found != null)
            {
                // Example: an existing "BC" at 120 m and a new "BC" at 120 m replace the old
                // entry, keeping its distance. A new "BC" at 130 m is kept as "BC-0" beside the
                // original.
                if (Math.Abs((double)RoundEx.Round((Distance)(found.CumulativeDist - helem.CumulativeDist), DistanceUnit.Meter, 0.001)) < 0.001)
                {
                    helem.CumulativeDist = found.CumulativeDist;
                    this.m_helemList.Remove(found);
                }
                else
                {
                    helem.Name = helem.Name + "-0";
                }
            }
            this.m_helemList.Add(helem);
        }
        #endregion
    }
}
