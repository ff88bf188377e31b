/*
 * Shows one road centre line on up to five tabs: input points, geometric elements, intermediate
 * and element-mid points, brake points and plus points. The constructor fills the tabs according
 * to the InputMode and to whether the database returns an XML path. When it does, the input tab is
 * dropped and a bare CenterLineData is used. Otherwise a CenterLine builds the data and binds it
 * to the input list. Every edit sets m_data.EditFlag. The tab-change handler and the all-map
 * button later consume that flag: they push the data to CAD and, in ViewInput mode, rebuild the
 * derived lists. The four shared base-form buttons are aliased once and then dispatched by the
 * name of the selected tab page.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ObveDex.Mobile.App;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 道路リストビュー入力フォーム
    /// </summary>
    public sealed partial class ListViewRoadForm : BaseFormNextPrev
    {

        #region properties

        //ベースのデータセンター
        private DataCenter m_dc;

        //幾何要素リスト
        private List<DbGmElement> m_gmElementList;

        //制動点リスト
        private List<DbBrake> m_brakeList;

        //中心線データ
        private CenterLineData m_data;

        //縦断情報取得用
        private CenterLine m_cl;

        //入力画面呼び出し用ボタン
        private BaseButton button_Insert;
        /// <summary>
        /// These fields alias the base form's numbered buttons through SetButtonInstance. They stay
        /// null until that call, so the constructor must run it before any handler reads them; the
        /// first such read is the tab-change refresh.
        /// </summary>
        private BaseButton button_Edit;
        private BaseButton button_Delete;
        private BaseButton button_New;

        //道路入力ステータス
        private InputMode m_inputMode;

        /// <summary>
        /// Read-only view of the mode passed to the constructor. Nothing in this form changes it
        /// afterwards.
        /// </summary>
        internal InputMode inputMode
        {
            get
            {
                return m_inputMode;
            }
        }

        /// <summary>
        /// NewInput ends up with only the input tab and may open entry straight away. ViewInput
        /// fills the element, mid, brake and plus tabs and keeps rebuilding them after edits.
        /// </summary>
        internal enum InputMode
        {
            NewInput = 0,       //新規中心線入力
            ViewInput = 1       //中心線確認
        }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dc">データセンター</param>
        internal ListViewRoadForm(DataCenter dc, InputMode inputMode)
            : base()
        {
            #region init 初期化

            // Created before InitializeComponent so that SetItemPrime, SetItemPlus and
            // CreateElemMidList always have a list to clear. m_listPrime and m_plusList are reused
            // in place, while CreateElemMidList replaces m_elemMidList with a new list object.
            this.m_listPrime = new List<DbIntermediatePnt>();
            this.m_elemMidList = new List<DbIntermediatePnt>();
            this.m_plusList = new List<DbIntermediatePnt>();
            #endregion

            // The wait cursor covers the whole load. It is reset further down, before the NewInput
            // branch may open a dialog.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            InitializeComponent();
            this.tabInput.BackColor = this.BackColor;
            this.tabElem.BackColor = this.BackColor;
            this.tabPrime.BackColor = this.BackColor;
            this.tabBrake.BackColor = this.BackColor;
            this.tabPlus.BackColor = this.BackColor;
            // Must follow InitializeComponent, because button_First to button_Fourth exist only
            // from then on. Must precede the first tab refresh, which sets the Visible and Enabled
            // state of the aliased buttons.
            SetButtonInstance();

            m_dc = dc;
            m_inputMode = inputMode;
            this.labelRoadName1.Text = m_dc.Horizontal.Name;

            // Column widths are derived from each list view's current width, so this has to run
            // after the designer has applied its resources.
            InitListView();

            // In ViewInput the derived tabs are filled from the database and from the DataCenter.
            // CreateElemMidList has to come before SetItemPrime, because the prime list merges the
            // element-mid points.
            if (inputMode == InputMode.ViewInput)
            {
                SetItemElement();
                CreateElemMidList();
                SetItemPrime();
                SetItemBrake();

                SetItemPlus();
            }

            // A non-empty XML path leaves this form without a CenterLine. The input tab is
            // removed, the data starts with EditFlag false, and m_cl stays null. The null m_cl
            // keeps the NewInput block below from running, and the brake tab hides its buttons in
            // this case.
            if (!string.IsNullOrEmpty(dc.DBConnection.GetXmlPathFromDB()))
            {
                // Index 0 is tabInput, because the designer adds it first to tabControl1.
                this.tabControl1.TabPages.RemoveAt(0);
                m_data = new CenterLineData();
                m_data.DataCenter = m_dc;
                // Starting with EditFlag false stops the first tab refresh from pushing anything
                // to CAD or rebuilding the lists.
                m_data.EditFlag = false;
                m_cl = null;
            }
            else
            {
                // The CenterLine owns the CenterLineData and writes into baseListViewInput.
                // SetItemInput then fills that list through InitialListViewData.
                m_cl = new CenterLine(m_dc, m_dc.Horizontal, baseListViewInput);
                m_data = m_cl.CenterLineData;
                SetItemInput();
            }

            // ListViewの選択状態、編集状態によってボタンを有効にする。
            this.tabControl1_SelectedIndexChanged(null, null);

            // Each list that has rows starts with its first row selected and in view.
            if (this.baseListViewInput.Items.Count > 0)
            {
                this.baseListViewInput.ScrollToSelectedItems(0);
            }

            if (inputMode == InputMode.ViewInput)
            {
                if (this.baseListViewElem.Items.Count > 0)
                {
                    this.baseListViewElem.ScrollToSelectedItems(0);
                }

                if (this.baseListViewPrime.Items.Count > 0)
                {
                    this.baseListViewPrime.ScrollToSelectedItems(0);
                }

                if (this.baseListViewBrake.Items.Count > 0)
                {
                    this.baseListViewBrake.ScrollToSelectedItems(0);
                }

                if (this.baseListViewPlus.Items.Count > 0)
                {
                    this.baseListViewPlus.ScrollToSelectedItems(0);
                }

            }

            // Forces the first remaining tab and recomputes the input-list button states. That
            // handler returns early when m_data is null or the job is a design-data job.
            this.tabControl1.SelectedIndex = 0;
            this.Event_ListViewInput_SelectedIndexChanged(null, null);

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            // Each RemoveAt(1) shifts the following pages down by one. Four calls therefore remove
            // the element, mid, brake and plus pages in designer order and leave only the input
            // page.
            if (this.m_cl != null && inputMode == InputMode.NewInput)
            {
                #region newInput 新規入力
                tabControl1.TabPages.RemoveAt(1); //要素のTabPageを削除
                tabControl1.TabPages.RemoveAt(1); //中間点のTabPageを削除
                tabControl1.TabPages.RemoveAt(1); //制動点のTabPageを削除
                tabControl1.TabPages.RemoveAt(1); //プラス点のTabPageを削除

                // A centre line with no elements opens the entry dialog at once, which with an
                // empty list is the start-point form.
                if (m_data.ElementList.Count == 0) //中心線データが入力されてなければ新規入力を起動
                {
                    NewInput();
                }
                #endregion
            }

            // Runs again because the tab set may have changed above. The button states must then
            // match the tab that is now selected.
            this.tabControl1_SelectedIndexChanged(null, null);

            this.SetTabAlignment(this.tabControl1);
            // A design-data job puts focus on the element list; any other job puts it on the input
            // list.
            if (dc.IsDesignDataJob())
            {
                this.ActiveControl = this.baseListViewElem;
            }
            else
            {
                this.ActiveControl = this.baseListViewInput;
            }
        }

        #region methods メソッド群

        #region 入力メソッド群
        /// <summary>
        /// 中間点リスト
        /// </summary>
        private List<DbIntermediatePnt> m_listPrime;

        /// <summary>
        /// 要素中点リスト
        /// </summary>
        private List<DbIntermediatePnt> m_elemMidList;

        /// <summary>
        /// プラス点リスト
        /// </summary>
        private List<DbIntermediatePnt> m_plusList;

        /// <summary>
        /// 中心線データ
        /// </summary>
        internal CenterLineData CLData
        {
            // Becomes null once the cancel, menu-end or detail-OK paths close the form.
            get
            {
                return m_data;
            }
        }

        /// <summary>
        /// 入力リストビューにデータを設定する
        /// </summary>
        private void SetItemInput()
        {
            // Only reached from the branch that created m_cl, so m_cl is never null here.
            m_cl.InitialListViewData();
        }

        /// <summary>
        /// 入力削除
        /// </summary>
        internal void DeleteInputData()
        {
            // With no selected input row the call does nothing and asks nothing.
            int index = GetSelectIndex(this.baseListViewInput);
            if (index < 0)
            {
                return;
            }

            // PageNumber is stored before the question. It stays at this row even when the user
            // answers No.
            m_data.PageNumber = index;

            if (MesBox.Show(Resources.MessageQue_Delete, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // IP/CD法の場合は数値データで削除判定
                if (m_data.Method == HorizontalMethod.IPCoord
                    || m_data.Method == HorizontalMethod.IPAngDist)
                {
                    m_data.DeleteIP();
                }
                else
                {
                    m_data.DeleteElement();
                }

                // 最後のデータを削除した場合は、一つ戻って選択する
                if (m_data.PageNumber > this.baseListViewInput.Items.Count - 1)
                {
                    // If PageNumber now points past the last input row, it steps back one and is
                    // clamped at 0. For example, with 4 rows left and PageNumber 4 it becomes 3;
                    // with 0 rows left it drops to -1 and is clamped to 0.
                    m_data.PageNumber--;

                    if (m_data.PageNumber < 0)
                    {
                        m_data.PageNumber = 0;
                    }
                }

                //中心線データの再計算
                CenterLineData.CalcCenterLine(m_data, true);

                // After the recalculation, ViewInput rebuilds every derived tab. The element-mid
                // list is rebuilt first because SetItemPrime reads it.
                if (m_inputMode == InputMode.ViewInput)
                {
                    CreateElemMidList();

                    SetItemElement();
                    SetItemPrime();
                    SetItemBrake();
                    SetItemPlus();
                }

                // Reselects the adjusted row in the input list.
                m_data.ListViewSelectChange(m_data.PageNumber);

                // The flag makes the next tab change or all-map press push the edited line to CAD.
                m_data.EditFlag = true;
            }

            // Button states are recomputed whether or not the user confirmed the deletion.
            this.Event_ListViewInput_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// 入力編集
        /// </summary>
        internal void InputEdit()
        {
            // Edits the selected row in place: EditMode ONE targets the row at PageNumber. On OK
            // that same row is scrolled back into view.
            int index = GetSelectIndex(this.baseListViewInput);
            if (index < 0)
            {
                return;
            }

            m_data.EditMode = CenterLineData.EditModeT.ONE;
            m_data.PageNumber = index;
            if (this.ShowDialogInputForm() == DialogResult.OK)
            {
                this.baseListViewInput.ScrollToSelectedItems(index);
            }
        }

        /// <summary>
        /// 測量方法に適した編集画面ダイアログを起動するメソッド
        /// </summary>
        /// <returns>ダイアログの処理結果</returns>
        private DialogResult ShowDialogInputForm()
        {
            // Row 0 always opens the start-point form, whatever the method. Other rows open the
            // form for m_data.Method, and any unlisted method falls back to the IP-coordinate
            // form. An exception thrown while building or showing a form turns into
            // DialogResult.No.
            DialogResult ret;

            if (m_data.PageNumber == 0)
            {
                using (InputCenterLineBPForm f = new InputCenterLineBPForm(m_data))
                {
                    ret = f.ShowDialog();
                }
            }
            else
            {
                try
                {
                    switch (m_data.Method)
                    {
                        case HorizontalMethod.IPCoord:
                            using (InputCenterIPCDForm f = new InputCenterIPCDForm(m_data))
                            {
                                ret = f.ShowDialog();
                            }
                            break;

                        case HorizontalMethod.IPAngDist:
                            using (InputIPADForm f = new InputIPADForm(m_data))
                            {
                                ret = f.ShowDialog();
                            }
                            break;

                        case HorizontalMethod.BearingDist:
                            using (InputBearingDistForm f = new InputBearingDistForm(m_data))
                            {
                                ret = f.ShowDialog();
                            }
                            break;

                        case HorizontalMethod.Element:
                            using (InputElemForm f = new InputElemForm(m_data))
                            {
                                ret = f.ShowDialog();
                            }
                            break;

                        default:
                            using (InputCenterIPCDForm f = new InputCenterIPCDForm(m_data))
                            {
                                ret = f.ShowDialog();
                            }
                            break;
                    }
                }
                catch(System.Exception)
                {
                    ret = DialogResult.No;
                }
            }

            // Only an OK result triggers the recalculation, and its result replaces ret. Callers
            // that test for OK therefore see whether the recalculation succeeded, not only how the
            // dialog closed.
            if (ret == DialogResult.OK)
            {
                ret = CenterLineData.CalcCenterLine(m_data, true);

                // Set even when the recalculation returns No. If that happens and the selected
                // input row is past the first, the IP at that row is removed with DeleteIP.
                m_data.EditFlag = true;

                if (ret == DialogResult.No)
                {
                    int index = GetSelectIndex(this.baseListViewInput);
                    if (index > 0)
                    {
                        m_data.PageNumber = index;
                        m_data.DeleteIP();
                    }
                }
            }
            else
            {
                // Any result other than OK clears EditFlag, so the ViewInput rebuild below is
                // skipped.
                m_data.EditFlag = false;
            }

            // The derived tabs are rebuilt only in ViewInput and only after an accepted edit.
            if (this.m_inputMode == InputMode.ViewInput && m_data.EditFlag)
            {
                CreateElemMidList();

                this.SetItemElement();
                this.SetItemPrime();
                this.SetItemBrake();
                this.SetItemPlus();
            }

            return ret;
        }

        /// <summary>
        /// 幾何要素リストにデータを設定する
        /// </summary>
        private void SetItemElement()
        {
            // Rebuilds the element tab from the database for the current horizontal ID. Elements
            // are sorted by cumulative distance, and point and IP names are resolved for each row.
            // Each line type fills a different set of the ten row values.
            String sRoadTypeName = String.Empty;

            //ListViewのItemを追加
            this.baseListViewElem.Items.Clear();

            //データベースから要素と幾何要素のデータを取得
            m_gmElementList = DbGmElement.GetGmElementListFromDB(m_dc.DBConnection, this.m_dc.Horizontal.HorizontalID);

            // A null result leaves the list empty, because it was cleared before the read.
            if (m_gmElementList != null)
            {
                m_gmElementList.Sort(CenterLineData.CompareByCumulativeDist);

                for (int i = 0; i < m_gmElementList.Count; i++)
                {
                    DbGmElement gmTmp = m_gmElementList[i];

                    // Elements shorter than 1e-7 in absolute length, such as 5e-8, get no row.
                    // List rows therefore need not line up with m_gmElementList indices.
                    if (Math.Abs(gmTmp.Length) < 1e-7)
                    {
                        continue;
                    }

                    //始点の名称
                    DbElementPnt eleTmp1 = DbElementPnt.SearchDB(m_dc.DBConnection, gmTmp.StartPntID);
                    // A start point that cannot be found shows as an empty name; the same holds
                    // for the end point below.
                    string sPntName1 = eleTmp1 != null ? eleTmp1.PointCtrl.PointName : string.Empty;

                    //終点の名称
                    DbElementPnt eleTmp2 = DbElementPnt.SearchDB(m_dc.DBConnection, gmTmp.EndPntID);
                    string sPntName2 = eleTmp2 != null ? eleTmp2.PointCtrl.PointName : string.Empty;

                    //IP名
                    if (!gmTmp.PI_ID.HasValue)
                    {
                        // A missing PI_ID is written back as 0 on the element object before the
                        // lookup. A lookup that finds nothing gives an empty IP name.
                        gmTmp.PI_ID = 0;
                    }
                    DbPI dbPI = DbPI.SearchDB(m_dc.DBConnection, gmTmp.PI_ID.Value);
                    string sIP_Name = dbPI != null ? dbPI.PointCtrl.PointName : string.Empty;

                    // Line types other than the three listed add no row.
                    switch (m_gmElementList[i].LineType)
                    {
                        case LineElementType.StraightLine:
                            sRoadTypeName = Resources.RoadLine;

                            // Straight: type, name, start, end, IP and length, padded with four
                            // nulls to ten values.
                            this.baseListViewElem.AddList(
                                new object[]
                                {
                                    sRoadTypeName, 
                                    m_gmElementList[i].ElementName, 
                                    sPntName1,
                                    sPntName2,
                                    sIP_Name,
                                    RoadTools.DistToString(gmTmp.Length),
                                    null,
                                    null,
                                    null,
                                    null
                                });
                            break;
                        case LineElementType.CurveLine:
                            sRoadTypeName = Resources.RoadCurve;
                            // CCW shows as counter-clockwise; every other direction value shows as
                            // clockwise.
                            string str = (gmTmp.Direction == DirectionType.CCW) ? Resources.RoadCounterclockwise : Resources.RoadClockwise;

                            // Circular curve: direction, radius R1 and length, padded with two
                            // nulls.
                            this.baseListViewElem.AddList(
                                new object[]
                                {
                                    sRoadTypeName, 
                                    m_gmElementList[i].ElementName, 
                                    sPntName1,
                                    sPntName2,
                                    sIP_Name,
                                    str,
                                    RoadTools.DistToString(gmTmp.R1),
                                    RoadTools.DistToString(gmTmp.Length),
                                    null,
                                    null
                                });
                            break;
                        case LineElementType.ClothoidCurveLine:
                            sRoadTypeName = Resources.RoadClothoid;
                            string str2 = (gmTmp.Direction == DirectionType.CCW) ? Resources.RoadCounterclockwise : Resources.RoadClockwise;

                            // Clothoid: direction, R1, R2, parameter A and length. A is read
                            // through .Value, so a clothoid whose A has no value throws here.
                            this.baseListViewElem.AddList(
                                new object[]
                                {
                                    sRoadTypeName, 
                                    m_gmElementList[i].ElementName, 
                                    sPntName1,
                                    sPntName2,
                                    sIP_Name,
                                    str2,
                                    RoadTools.DistToString(gmTmp.R1),
                                    RoadTools.DistToString(gmTmp.R2),
                                    RoadTools.DistToString((double) gmTmp.A.Value),
                                    RoadTools.DistToString(gmTmp.Length)
                                });
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 中間点・要素中点リストにデータを設定する
        /// 要素中点を含むかどうかはチェックボックスの状態から
        /// 取得する
        /// </summary>
        private void SetItemPrime()
        {
            //リスト初期化
            m_listPrime.Clear();

            //EMのデータを追加
            if(this.checkBoxEM.Checked)
            {
                // Element-mid points are included only while the EM box is checked.
                m_listPrime.AddRange(m_elemMidList);
            }

            //MidPointのデータを追加
            if(this.checkBoxMid.Checked)
            {
                // Intermediate points come from the DataCenter's coordinate list, not from the
                // database.
                List<DbIntermediatePnt> mids = m_dc.CoordinateControlList.ListMid;

                foreach(DbIntermediatePnt inpt in mids)
                {
                    //IP、BP、EPと同じ点は除いて追加
                    DbIntermediatePnt dpnt = m_elemMidList.Find(delegate(DbIntermediatePnt elem)
                    {
                        // A mid point is dropped when its cumulative distance equals, by
                        // RoundCalc.Compare, that of any element-mid point. This test uses
                        // m_elemMidList even when the EM box is unchecked, so those coinciding
                        // mids stay hidden in that case too.
                        return RoundCalc.Compare(inpt.CumulativeDist, elem.CumulativeDist) == 0;
                    });
                    if (dpnt == null)
                        m_listPrime.Add(inpt);
                }
            }

            //累加距離の昇順でソート（要素中点もないし点がダブることもない）
            m_listPrime.Sort(DbIntermediatePnt.CompareByCumulativeDist);
            
            //ListViewの表示更新
            int selectedIndex = GetSelectIndex(this.baseListViewPrime);

            //ListViewのClear
            this.baseListViewPrime.Items.Clear(); 

            for (int i = 0; i < m_listPrime.Count; i++)
            {
                //ListViewのItemを追加
                Angle tangentAngle = m_listPrime[i].TangentAngle.Normalization();
                // The angle is normalised first. A NaN angle is then shown as Angle.DataEmpty
                // instead.
                if (Double.IsNaN(m_listPrime[i].TangentAngle))
                {
                    tangentAngle = Angle.DataEmpty;
                }
                if (Double.IsNaN(m_listPrime[i].CumulativeDist))
                {
                    // A NaN distance is overwritten on the point object itself, not only in the
                    // displayed row.
                    m_listPrime[i].CumulativeDist = Distance.DataEmpty;
                }
                // Row: name, the three coordinate components in AppResources order, the tangent
                // angle after TurnHAngle, the cumulative distance and the note.
                this.baseListViewPrime.AddList(
                    new object[]
                    {
                        m_listPrime[i].PointCtrl.PointName, 
                        AppResources.ToString(AppResources.GetCoordinateFirst(m_listPrime[i].CoordValue)),
                        AppResources.ToString(AppResources.GetCoordinateSecond(m_listPrime[i].CoordValue)),
                        AppResources.ToString(AppResources.GetCoordinateThird(m_listPrime[i].CoordValue)),
                        AppResources.ToString(BasicCalc2D.TurnHAngle(tangentAngle)),
                        AppResources.ToString(m_listPrime[i].CumulativeDist),
                        m_listPrime[i].Note,
                    });
            }

            //ListViewのSelect切替
            if (this.baseListViewPrime.Items.Count > 0)
            {
                // The earlier selection is kept only when it was above 0 and is still in range.
                // Otherwise row 0 is selected. For example, a selection of 3 in a list now 2 rows
                // long falls back to 0.
                if (this.baseListViewPrime.Items.Count > selectedIndex && selectedIndex > 0)
                {
                    this.baseListViewPrime.ScrollToSelectedItems(selectedIndex);
                }
                else
                {
                    this.baseListViewPrime.ScrollToSelectedItems(0);
                }
            }
        }

        /// <summary>
        /// リストに要素中点を追加したものを作成
        /// </summary>
        private void CreateElemMidList()
        {
            // The old list is cleared, then replaced by the new list from
            // IntermediatePnt.CreateElemMidList.
            m_elemMidList.Clear();

            // EMの作成
            m_elemMidList = IntermediatePnt.CreateElemMidList(m_dc);

            //中間に任意点として作成されたEMを除外
            m_elemMidList.RemoveAll((mid) => { return (mid.Attributes & 2) != 0; });

            //各要素中点の法線角を求める
            foreach(DbIntermediatePnt inpt in m_elemMidList)
            {
                // Each point's tangent is computed on the centre line, at zero offset, at its
                // cumulative distance. The EM, GM and PVI lists from the DataCenter are used. The
                // normalised angle is stored on the point for SetItemPrime to display.
                RoadPositionInfo info = RoadCalculator.CalcCoordinate(inpt.CumulativeDist, 0,
                    m_dc.CoordinateControlList.ListEM,
                    m_dc.CoordinateControlList.ListGM, m_dc.PVIPntList, true, false);
                inpt.TangentAngle = info.TangentLineAngle.Normalization();
            }
        }

        /// <summary>
        /// 制動点リストにデータを設定する
        /// </summary>
        private void SetItemBrake()
        {
            // 制動点をデータベースから取得
            m_brakeList = DbBrake.GetBrakeListFromDB(m_dc.DBConnection, m_dc.Horizontal.HorizontalID);

            // listBrake is the same list object as m_brakeList, so the sort below also reorders
            // m_brakeList. A null result returns before the list view is cleared, so the rows it
            // already had remain.
            List<DbBrake> listBrake = m_brakeList;
            if (listBrake == null)
            {
                return;
            }

            // 累加距離の昇順でソート
            listBrake.Sort(delegate(DbBrake x, DbBrake y)
            {
                // Orders by the sign of the distance difference; equal distances compare as 0.
                Distance ret = (x.CumulativeDist - y.CumulativeDist);
                int ndir = 0;
                if ((double)ret > 0) { ndir = 1; }
                if ((double)ret < 0) { ndir = -1; }

                return ndir;
            });
            // ListViewにセットする前にクリアする
            this.baseListViewBrake.Items.Clear();

            // One scratch list, refilled on each pass, holds the brakes that lie before the
            // current one.
            List<DbBrake> list = new List<DbBrake>();

            // ListViewにセットする
            for (int i = 0; i < listBrake.Count; i++)
            {
                // For each brake, the before-numbering uses only brakes with a strictly smaller
                // cumulative distance; the after-numbering uses all of them. With brakes at 100
                // and 250, the before-numbering for the brake at 250 uses only the one at 100.
                list.Clear();
                foreach (DbBrake point in m_brakeList)
                {
                    if (point.CumulativeDist < listBrake[i].CumulativeDist)
                    {
                        list.Add(point);
                    }
                }

                // 制動点より手前の測点列を取得
                NumberPoint npBefore = new NumberPoint(m_dc.Horizontal, list);
                npBefore.CalcStationNo(listBrake[i].CumulativeDist);

                // 制動点より後の測点列を取得
                NumberPoint npAfter = new NumberPoint(m_dc.Horizontal, listBrake);
                npAfter.CalcStationNo(listBrake[i].CumulativeDist);

                // DBのデータが変更されているか
                if (CheckUpdate(listBrake[i], npBefore, npAfter))
                {
                    // CAD情報は変更されているので再計算しておく
                    listBrake[i].AfterStationNO = npAfter.StationNO;
                    listBrake[i].AfterAddDist = npAfter.AddDist;
                    listBrake[i].BeforStationNO = npBefore.StationNO;
                    listBrake[i].BeforAddDist = npBefore.AddDist;

                    if (!m_dc.IsDesignDataJob())
                    {
                        listBrake[i].UpdateToDB(m_dc.DBConnection);
                    }
                }

                // Distance between the two numberings, each station converted with IntervalMain.
                // With an interval of 20, after No.5+3.0 gives 103 and before No.4+15.0 gives 95,
                // so the row shows 8.
                Distance d = listBrake[i].AfterStationNO * this.m_dc.Horizontal.IntervalMain +
                    listBrake[i].AfterAddDist -
                    (listBrake[i].BeforStationNO.Value * this.m_dc.Horizontal.IntervalMain +
                      listBrake[i].BeforAddDist);
                // Row: cumulative distance, before station text, after station text and their
                // difference. The station prefix comes from RoadInfoPrmIO.
                this.baseListViewBrake.AddList(
                    new object[]
                    {
                        RoadTools.DistToString(listBrake[i].CumulativeDist),
                        npBefore.ToString(RoadInfoPrmIO.GetPrefix(this.m_dc)),
                        npAfter.ToString(RoadInfoPrmIO.GetPrefix(this.m_dc)),
                        RoadTools.DistToString(d)
                    });
            }
        }

        /// <summary>
        /// CAD情報の更新有無
        /// </summary>
        private static bool CheckUpdate(DbBrake brake, NumberPoint before, NumberPoint after)
        {
            // Station numbers are compared directly; the additive distances are compared through
            // RoundCalc.Compare. Any one difference makes the result true.
            bool rtn = false;

            if (brake.AfterStationNO != after.StationNO)
            {
                rtn = true;
            }

            if (brake.BeforStationNO != before.StationNO)
            {
                rtn = true;
            }

            if (RoundCalc.Compare(brake.AfterAddDist, after.AddDist) != 0)
            {
                rtn = true;
            }

            if (RoundCalc.Compare(brake.BeforAddDist, before.AddDist) != 0)
            {
                rtn = true;
            }

            return rtn;
        }

        /// <summary>
        /// 制動点の削除
        /// </summary>
        internal void DeleteBrakePoint()
        {
            // No selected brake row means no action.
            int selindex = GetSelectIndex(this.baseListViewBrake);
            if (selindex < 0)
            {
                return;
            }

            if (MesBox.Show(Resources.MessageQue_Delete, MessageBoxIcon.Question)
                == DialogResult.Yes)
            {
                // The list-view row index can be used on m_brakeList because SetItemBrake sorted
                // that same list and added the rows in its order. The database row, the list entry
                // and the view row are removed together so they stay aligned.
                m_brakeList[selindex].DeleteFromDB(m_dc.DBConnection);
                m_brakeList.RemoveAt(selindex);
                this.baseListViewBrake.Items.RemoveAt(selindex);

                if (this.baseListViewBrake.Items.Count > selindex)
                {
                    this.baseListViewBrake.ScrollToSelectedItems(selindex);
                }

                // The DataCenter gets the shortened list before its intermediate points are
                // recomputed from it.
                this.m_dc.BrakeList = m_brakeList;

                SelectRoad.AddIntermediatePoint(m_dc);

                m_data.EditFlag = true;

                // EditFlag is now true. In ViewInput the tab handler therefore pushes the change
                // to CAD and rebuilds every derived list.
                this.Event_tabControl_SelectedIndexChanged(null, null);
            }
        }

        /// <summary>
        /// 制動点編集
        /// </summary>
        internal void EditBrake()
        {
            int selindex = GetSelectIndex(this.baseListViewBrake);
            if (selindex < 0)
            {
                return;
            }

            // The dialog edits the list's own brake object. On OK the tab is reloaded from the
            // database and the same row index is selected again.
            using (InputBrakeForm f = new InputBrakeForm(m_dc, m_brakeList[selindex],
                InputBrakeForm.InputMode.Edit))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    SetItemBrake();

                    if (this.baseListViewBrake.Items.Count > 0)
                    {
                        this.baseListViewBrake.ScrollToSelectedItems(selindex);
                    }

                    SelectRoad.AddIntermediatePoint(m_dc);
                    m_data.EditFlag = true;
                }
            }
        }

        /// <summary>
        /// 制動点新規入力
        /// </summary>
        internal void NewBrake()
        {
            DialogResult dgResult;

            // A null brake with NewInput mode asks the dialog for a new record.
            using (InputBrakeForm f = new InputBrakeForm(m_dc, null,
                InputBrakeForm.InputMode.NewInput))
            {
                dgResult = f.ShowDialog();
            }
            // After an accepted entry the list is reloaded from the database and row 0 is
            // selected, not the new record. The intermediate points are then recomputed.
            if (dgResult == DialogResult.OK)
            {
                SetItemBrake();
                if (this.baseListViewBrake.Items.Count > 0)
                {
                    this.baseListViewBrake.ScrollToSelectedItems(0);
                }
                SelectRoad.AddIntermediatePoint(m_dc);
                m_data.EditFlag = true;
            }

            // Runs even after Cancel, so button states always match the brake list's row count.
            this.Event_tabControl_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// プラス点リストにデータを設定する
        /// </summary>
        private void SetItemPlus()
        {
            // The selection is captured before the list is rebuilt so that it can be restored
            // afterwards.
            int selectedIndex = GetSelectIndex(this.baseListViewPlus);

            //リスト初期化
            m_plusList.Clear();

            //CoordinateControlListからプラス点のみ取り出し
            foreach (DbIntermediatePnt inpt in this.m_dc.CoordinateControlList.ListMid)
            {
                // Attribute bit 2 marks plus points. CreateElemMidList removes points with the
                // same bit from the element-mid list.
                if ((inpt.Attributes & 2) != 0)
                {
                    m_plusList.Add(inpt);
                }
            }

            // 累加距離の昇順でソート
            m_plusList.Sort(delegate (DbIntermediatePnt x, DbIntermediatePnt y)
            {
                // Same sign-based comparison as for the brakes, so equal distances compare as 0.
                Distance ret = (x.CumulativeDist - y.CumulativeDist);
                int ndir = 0;
                if ((double)ret > 0) { ndir = 1; }
                if ((double)ret < 0) { ndir = -1; }

                return ndir;
            });

            this.baseListViewPlus.Items.Clear();

            for (int i = 0; i < m_plusList.Count; i++)
            {
                // Unlike the prime list, no NaN check is done here before display.
                Angle tangentAngle = m_plusList[i].TangentAngle.Normalization();

                //ListViewのItemを追加
                this.baseListViewPlus.AddList(
                    new object[]
                    {
                        m_plusList[i].PointCtrl.PointName, 
                        AppResources.ToString(this.m_plusList[i].CumulativeDist),
                        AppResources.ToString(AppResources.GetCoordinateFirst(this.m_plusList[i].CoordValue)),
                        AppResources.ToString(AppResources.GetCoordinateSecond(this.m_plusList[i].CoordValue)),
                        AppResources.ToString(AppResources.GetCoordinateThird(this.m_plusList[i].CoordValue)),
                        AppResources.ToString(tangentAngle, 1),
                        this.m_plusList[i].Note,
                    });
            }

            //ListViewのSelect切替
            if (this.baseListViewPlus.Items.Count > 0)
            {
                // Same restore rule as the prime list: a selection above 0 that is still in range
                // is kept; anything else selects row 0.
                if (this.baseListViewPlus.Items.Count > selectedIndex && selectedIndex > 0)
                {
                    this.baseListViewPlus.ScrollToSelectedItems(selectedIndex);
                }
                else
                {
                    this.baseListViewPlus.ScrollToSelectedItems(0);
                }
            }
        }

        /// <summary>
        /// プラス点の削除
        /// </summary>
        /// <param name="message">
        /// メッセージ表示を行なうかどうか
        /// trueは表示
        /// falseは表示しない
        /// </param>
        internal void DeletePlusPoint(bool message)
        {
            try
            {
                int index = GetSelectIndex(this.baseListViewPlus);

                // The check comes after the selection read. An index outside 0 to Count-1 does
                // nothing.
                if (m_plusList == null)
                {
                    return;
                }

                //JNLからの点を削除しようとしているかどうか
                if (index >= 0 && index < m_plusList.Count)
                {
                    // Points whose DataSource is Upload cannot be deleted, so a message is shown
                    // instead.
                    if (this.m_plusList[index].DataSource == DataSource.Upload)
                    {
                        MesBox.Show(Resources.MessageNotPermitEditData, MessageBoxIcon.Asterisk);
                        return;
                    }

                    // With message false the deletion runs without asking for confirmation.
                    if (message)
                    {
                        if (MesBox.Show(Resources.MessageQue_Delete, MessageBoxIcon.Question)
                            == DialogResult.Yes)
                        {
                            this.Delete(index);
                        }
                    }
                    else
                    {
                        this.Delete(index);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception resets the cursor and is reported through ExceptionMessage instead
                // of leaving the form.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// プラス点削除後の表示状態を設定する
        /// </summary>
        /// <param name="i">選択されていたリストビューのインデックス</param>
        private void SetView_DeletePlusPoint(int i)
        {
            //ListViewから削除位置のItemを削除
            this.baseListViewPlus.Items.RemoveAt(i);

            //ListViewのSelect切替
            if (this.baseListViewPlus.Items.Count > i)
            {
                // After row i is removed, the row that moved into slot i is selected. If i was the
                // last row, the new last row is selected instead; with 5 rows and i = 4, that is
                // row 3.
                this.baseListViewPlus.ScrollToSelectedItems(i);
            }
            if (this.baseListViewPlus.Items.Count == i) //最後の項目を削除した場合
            {
                this.baseListViewPlus.ScrollToSelectedItems(this.baseListViewPlus.Items.Count - 1);
            }

            // Callers set EditFlag before this point. In ViewInput the tab handler then pushes to
            // CAD and rebuilds every list, including this one.
            this.Event_tabControl_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// プラス点削除
        /// </summary>
        /// <param name="index">選択されていたリストビューのインデックス</param>
        private void Delete(int index)
        {
            // The plus row index doubles as the m_plusList index, because SetItemPlus adds rows in
            // list order. The element-mid list is passed along as well.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            //プラス点削除
            PlusRecordControl.Delete(m_dc, index, m_plusList, m_elemMidList);

            // Set before the view update so that the tab handler it triggers does the rebuild.
            m_data.EditFlag = true;

            //プラス点削除後の表示状態を設定する
            SetView_DeletePlusPoint(index);
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// プラス点編集入力画面
        /// </summary>
        internal void EditPlus()
        {
            try
            {
                int index = GetSelectIndex(this.baseListViewPlus);

                if (m_plusList == null)
                {
                    return;
                }

                //リストビューのインデックスが正常範囲内か
                if (index >= 0 && index < m_plusList.Count)
                {
                    // The dialog writes the edited position into data. The old point is left
                    // untouched until OK.
                    InputPlusData data = new InputPlusData();
                    //プラス点編集選択

                    using (InputPlusPageForm f = new InputPlusPageForm(m_dc, m_plusList[index],
                        InputPlusForm.InputMode.Edit, data))
                    {
                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            // An edit is carried out as delete-then-add. The old point and its row
                            // go first; a new point is added at data.Pos1; the list is then
                            // re-read from ListMid and the cross sections around plus points are
                            // rebuilt.
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                            //プラス点削除
                            PlusRecordControl.Delete(m_dc, index, m_plusList, m_elemMidList);

                            //ListViewから削除位置のItemを削除
                            this.baseListViewPlus.Items.RemoveAt(index);

                            //プラス点追加
                            PlusRecordControl.AddToDBIntermidiatePnt(m_dc, data.Pos1);

                            //表示状態データの再設定
                            this.SetItemPlus();

                            //プラス前後の横断データの再設定
                            PlusRecordControl.AddPlusXSection(m_dc);

                            m_data.EditFlag = true;
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// プラス点新規追加
        /// </summary>
        internal void NewPlus()
        {
            try
            {
                // data collects the entry type and positions from the dialog; the point passed in
                // is an empty DbIntermediatePnt.
                InputPlusData data = new InputPlusData();
                //プラス点新規入力
                using (InputPlusPageForm f = new InputPlusPageForm(m_dc, new DbIntermediatePnt(), InputPlusForm.InputMode.NewInput, data))
                {
                    if (DialogResult.OK == f.ShowDialog())
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                        // Single adds one point at Pos1. Div adds points between Pos1 and Pos2
                        // using data.Div. Any other type adds nothing but still runs the refresh
                        // below.
                        switch (data.Type)
                        {
                            case InputPlusData.CreateType.Single:
                                //プラス点新規入力
                                PlusRecordControl.AddToDBIntermidiatePnt(m_dc, data.Pos1);
                                break;
                            case InputPlusData.CreateType.Div:
                                //プラス点等間隔
                                PlusRecordControl.AddToDBIntermidiatePnt_Divide(m_dc,
                                    data.Pos1, data.Pos2, data.Div);
                                break;
                        }

                        //表示状態データの再設定
                        this.SetItemPlus();

                        //プラス前後の横断データの再設定
                        PlusRecordControl.AddPlusXSection(this.m_dc);

                        m_data.EditFlag = true;

                        // Selects row 0 and runs the tab refresh, which uses the EditFlag just
                        // set.
                        this.SetView_NewPlus();
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// プラス点新規追加後に表示を変更する
        /// </summary>
        private void SetView_NewPlus()
        {
            //ListViewのSelect切替
            if (this.baseListViewPlus.Items.Count > 0)
            {
                this.baseListViewPlus.ScrollToSelectedItems(0);
            }
            this.Event_tabControl_SelectedIndexChanged(null, null);
        }

        #endregion 入力メソッド群

        /// <summary>
        /// ListViewのFormatの初期化
        /// </summary>
        private void InitListView()
        {
            // Widths are read once, before any column is added. For a width of 240, the element
            // columns become 96 and 120; the prime columns 40, 60, 60 and 60; the brake columns
            // 70, 80 and 80.
            int inputWidth = this.baseListViewInput.Width;
            int elemWidth = this.baseListViewElem.Width;
            int primeWidth = this.baseListViewPrime.Width;
            int brakeWidth = this.baseListViewBrake.Width;

            //入力
            this.baseListViewInput.AddColumns(Resources.PointName, inputWidth - 5, false);

            //ListViewの項目を初期化
            this.baseListViewInput.Items.Clear();

            //要素
            this.baseListViewElem.AddColumns(Resources.RoadType, elemWidth / 2 - 24, false);
            this.baseListViewElem.AddColumns(Resources.RoadName, elemWidth / 2, false);

            //ListViewの項目を初期化
            this.baseListViewElem.Items.Clear();

            //①中間点・要素中点
            this.baseListViewPrime.AddColumns(Resources.PointName, primeWidth / 4 - 20, false);
            this.baseListViewPrime.AddColumns(AppResources.GetLabelFirst(), primeWidth / 4, false);
            this.baseListViewPrime.AddColumns(AppResources.GetLabelSecond(), primeWidth / 4, false);
            this.baseListViewPrime.AddColumns(AppResources.GetLabelThird(), primeWidth / 4, false);

            //ListViewの項目を初期化
            this.baseListViewPrime.Items.Clear();

            //制動点
            this.baseListViewBrake.AddColumns(Resources.Cumulative, brakeWidth / 3 - 10, false);
            this.baseListViewBrake.AddColumns(Resources.BrakeBefore, brakeWidth / 3, false);
            this.baseListViewBrake.AddColumns(Resources.BrakeAfter, brakeWidth / 3, false);

            //ListViewの項目を初期化
            this.baseListViewBrake.Items.Clear();

            //プラス点
            this.baseListViewPlus.AddColumns(Resources.PointName, this.baseListViewPlus.Width / 2, false);
            // The second plus column is given ColumnsWidthMax, with the final argument true unlike
            // the other columns.
            this.baseListViewPlus.AddColumns(Resources.Cumulative, baseListViewPlus.ColumnsWidthMax, true);

            //ListViewの項目を初期化
            this.baseListViewPlus.Items.Clear();
        }

        private void Event_ListViewInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing is changed when there is no data or in a design-data job. In those cases the
            // buttons keep their previous state.
            if (m_data == null || m_dc.IsDesignDataJob())
            {
                return;
            }

            int index = GetSelectIndex(this.baseListViewInput);
            // With no selected row, the move, insert, edit, delete and OK buttons are all
            // disabled.
            if (index < 0)
            {
                this.baseButtonUP.Enabled = false;
                this.baseButtonDown.Enabled = false;
                this.button_Insert.Enabled = false;
                this.button_Edit.Enabled = false;
                this.button_Delete.Enabled = false;
                this.ButtonOK.Enabled = false;
                return;
            }
            this.ButtonOK.Enabled = true;

            // Up is allowed only from index 2 to the last row, and Down only from index 1 to the
            // second-last row. With 5 rows, index 1 enables Down only and index 4 enables Up only.
            if (index <= 1 || index >= this.baseListViewInput.Items.Count)
            {
                //開始点は移動してはならない
                this.baseButtonUP.Enabled = false;
            }
            else
            {
                this.baseButtonUP.Enabled = true;
            }
            if (index <= 0 || index >= this.baseListViewInput.Items.Count - 1)
            {
                //終点は移動してはならない
                this.baseButtonDown.Enabled = false;
            }
            else
            {
                this.baseButtonDown.Enabled = true;
            }

            // For angle-distance input, a final IP whose Distance is 0 by RoundCalc disables New.
            // It also pins that IP at the end: the last row cannot move up, and the second-last
            // cannot move down.
            if (m_data.Method == HorizontalMethod.IPAngDist)
            {
                if (m_data.IPList.Count > 0 && RoundCalc.Compare(m_data.IPList[m_data.IPList.Count - 1].Distance, 0.0) == 0)
                {
                    button_New.Enabled = false;
                }
                else
                {
                    button_New.Enabled = true;
                }

                if (index >= this.baseListViewInput.Items.Count - 1)
                {
                    if (m_data.IPList.Count > 0 && RoundCalc.Compare(m_data.IPList[m_data.IPList.Count - 1].Distance, 0.0) == 0)
                    {
                        this.baseButtonUP.Enabled = false;
                    }
                }
                else if (index == this.baseListViewInput.Items.Count - 2)
                {
                    if (m_data.IPList.Count > 0 && RoundCalc.Compare(m_data.IPList[m_data.IPList.Count - 1].Distance, 0.0) == 0)
                    {
                        this.baseButtonDown.Enabled = false;
                    }
                }
            }

            // Row 0 can only be edited; inserting before it or deleting it is disabled.
            if (index <= 0)
            {
                //挿入(扶養点は挿入しない)
                this.button_Insert.Enabled = false;

                //編集
                this.button_Edit.Enabled = true;

                //削除(扶養点は削除しない)
                this.button_Delete.Enabled = false;
            }
            else
            {
                this.button_Insert.Enabled = true;

                this.button_Edit.Enabled = true;

                this.button_Delete.Enabled = true;
            }
        }

        /// <summary>
        /// リストビューのインデックスの取得
        /// </summary>
        /// <param name="listView">リストビュー</param>
        /// <returns>リストビューのインデックス</returns>
        private int GetSelectIndex(BaseListView listView)
        {
            // The list's own GetSelectedIndex is tried first, then the first entry of
            // SelectedIndices. The result is -1 when neither gives a row.
            int selectedIndex = -1;

            selectedIndex = listView.GetSelectedIndex();
            if (selectedIndex < 0)
            {
                if (listView.SelectedIndices.Count > 0)
                {
                    selectedIndex = listView.SelectedIndices[0];
                }
            }

            return selectedIndex;
        }

        /// <summary>
        /// 取消ボタン押下のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonCancelClick(object sender, EventArgs e)
        {
            // Pending edits are pushed to CAD before closing, and the flag is cleared.
            if (m_data != null && m_data != null && m_data.EditFlag)
            {
                SelectRoad.SetupCadRoadData(m_data.DataCenter);

                m_data.EditFlag = false;
            }

            // A null EventArgs marks the menu-end path, which closes through CloseOK; the Cancel
            // button closes through Close. Both paths detach the list view and null the data
            // first, so CLData returns null from then on.
            if (e == null)
            {
                if (m_data != null)
                {
                    m_data.ListView = null;
                }

                m_data = null;
                m_cl = null;

                this.CloseOK();
            }
            else
            {
                if (m_data != null)
                {
                    m_data.ListView = null;
                }

                m_data = null;
                m_cl = null;

                this.Close();
            }
        }

        /// <summary>
        /// メニューバーの終了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            // The user must confirm first. The call passes null EventArgs so that the CloseOK path
            // is taken.
            if (MesBox.Show(Resources.QueMes_EndViewRoad, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Event_ButtonCancelClick(sender, null);
            }
        }

        /// <summary>
        /// 移動:1件上に移動ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_baseButtonUP_Click(object sender, EventArgs e)
        {
            // Row 0 cannot move. Row 1 cannot move up, because that would put it before the start
            // point.
            int index = GetSelectIndex(this.baseListViewInput);
            if (index <= 0)
            {
                return;
            }
            if (index == 1)
            {
                MesBox.Show(Resources.MessageNotPermitChangeOrderStartPoint, MessageBoxIcon.Exclamation);
                return;
            }

            if(m_data.Method == HorizontalMethod.IPAngDist)
            {
                // For angle-distance input, the last row cannot move up.
                if (this.baseListViewInput.Items.Count - 1 == index)
                {
                    MesBox.Show(Resources.MessageNotPermitChangeOrderEndPoint, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            m_data.PageNumber = index;
            // IP methods swap through SwapListViewUPIP, others through SwapListViewUP. Only a
            // successful swap moves PageNumber, reselects the row, recalculates and sets EditFlag.
            if (m_data.Method == HorizontalMethod.IPAngDist || m_data.Method == HorizontalMethod.IPCoord)
            {
                if (m_data.SwapListViewUPIP(m_data.PageNumber))
                {
                    m_data.PageNumber--;
                    m_data.ListViewSelectChange(m_data.PageNumber);

                    //中心線データの再計算
                    CenterLineData.CalcCenterLine(m_data, true);

                    m_data.EditFlag = true;
                }
            }
            else
            {
                if (m_data.SwapListViewUP(m_data.PageNumber))
                {
                    m_data.PageNumber--;
                    m_data.ListViewSelectChange(m_data.PageNumber);

                    //中心線データの再計算
                    CenterLineData.CalcCenterLine(m_data, true);

                    m_data.EditFlag = true;
                }
            }

            // Button states are recomputed for the new selection.
            this.Event_ListViewInput_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// 移動:1件下に移動ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_baseButtonDown_Click(object sender, EventArgs e)
        {
            int index = GetSelectIndex(this.baseListViewInput);
            if (index < 0)
            {
                return;
            }
            if (index == 0)
            {
                MesBox.Show(Resources.MessageNotPermitChangeOrderStartPoint, MessageBoxIcon.Exclamation);
                return;
            }

            if (m_data.Method == HorizontalMethod.IPAngDist)
            {
                // For angle-distance input, the move is refused when the IP before the row, or the
                // IP at the row, has a Distance exactly 0.0. The second test is skipped when index
                // is past the end of IPList.
                if (m_data.IPList[index - 1].Distance == 0.0 || (index < m_data.IPList.Count && m_data.IPList[index].Distance == 0.0))
                {
                    MesBox.Show(Resources.MessageNotPermitChangeOrderEndPoint, MessageBoxIcon.Exclamation);
                    return;
                }

                if (m_data.IPList[index - 1].Distance == 0.0 || (index < m_data.IPList.Count  && m_data.IPList[index].Distance == 0.0))
                {
                    MesBox.Show(Resources.MessageNotPermitChangeOrderEndPoint, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            m_data.PageNumber = index;
            if (m_data.Method == HorizontalMethod.IPAngDist || m_data.Method == HorizontalMethod.IPCoord)
            {
                // Moving a row down is done as moving the next row up. For row 2,
                // SwapListViewUPIP(3) is called and PageNumber becomes 3.
                if (m_data.SwapListViewUPIP(m_data.PageNumber + 1))
                {
                    m_data.PageNumber++;
                    m_data.ListViewSelectChange(m_data.PageNumber);

                    //中心線データの再計算
                    CenterLineData.CalcCenterLine(m_data, true);

                    m_data.EditFlag = true;
                }
            }
            else
            {
                if (m_data.SwapListViewUP(m_data.PageNumber + 1))
                {
                    m_data.PageNumber++;
                    m_data.ListViewSelectChange(m_data.PageNumber);

                    //中心線データの再計算
                    CenterLineData.CalcCenterLine(m_data, true);

                    m_data.EditFlag = true;
                }
            }

            this.Event_ListViewInput_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// 挿入ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void Event_buttonInsert_Click(object sender, EventArgs e)
        {
            // Insert works only on the input tab; on other tabs it does nothing.
            if (tabControl1.TabPages[tabControl1.SelectedIndex].Name == tabInput.Name)
            {
                int index = GetSelectIndex(this.baseListViewInput);
                // Nothing can be inserted at or before the start point.
                if (index <= 0)
                {
                    return;
                }

                m_data.EditMode = CenterLineData.EditModeT.INSERT;
                m_data.PageNumber = index;
                // 編集入力フォーム呼び出し
                this.ShowDialogInputForm();
                // The inserted position is scrolled to whatever the dialog returned.
                this.baseListViewInput.ScrollToSelectedItems(index);

                this.Event_ListViewInput_SelectedIndexChanged(sender, e);
            }
        }

        /// <summary>
        /// 編集ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_button_Edit_Click(object sender, EventArgs e)
        {
            // The element and mid tabs have no edit action, so the press is ignored there.
            if (tabControl1.TabPages[tabControl1.SelectedIndex].Name == tabInput.Name)
            {
                this.InputEdit();
            }
            else if (tabControl1.TabPages[tabControl1.SelectedIndex].Name == tabBrake.Name)
            {
                this.EditBrake();
            }
            else if (tabControl1.TabPages[tabControl1.SelectedIndex].Name == tabPlus.Name)
            {
                this.EditPlus();
            }
        }

        /// <summary>
        /// 削除ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Evnet_button_Delete_Click(object sender, EventArgs e)
        {
            // The input and brake tabs delete the selected row. The plus tab deletes every
            // selected row.
            if (tabControl1.TabPages[tabControl1.SelectedIndex].Name == tabInput.Name)
            {
                this.DeleteInputData();
            }
            else if (tabControl1.TabPages[tabControl1.SelectedIndex].Name == tabBrake.Name)
            {
                this.DeleteBrakePoint();
            }
            else if (tabControl1.TabPages[tabControl1.SelectedIndex].Name == tabPlus.Name)
            {
                //JNLからの点を削除しようとしているかどうか
                for (int i = 0; i < this.baseListViewPlus.SelectedIndices.Count; ++i)
                {
                    // If any selected plus point came from an upload, the whole deletion is
                    // refused before the confirmation is shown.
                    int sel = this.baseListViewPlus.SelectedIndices[i];
                    if (sel >= 0 && sel < m_plusList.Count && m_plusList[sel].DataSource == DataSource.Upload)
                    {
                        MesBox.Show(Resources.MessageNotPermitEditData, MessageBoxIcon.Asterisk);
                        return;
                    }
                }

                if (MesBox.Show(Resources.MessageQue_Delete, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    List<BaseListForm.CoordinateAllList> listAll
                        = new List<BaseListForm.CoordinateAllList>();
                    // A checked list of all plus points is built, and form_MultiDelete receives it
                    // as its sender.
                    SetupListAllChecked(m_dc,
                            m_plusList,
                            this.baseListViewPlus.SelectedIndices, ref listAll);

                    this.form_MultiDelete(listAll, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// 削除選択リスト（点選択画面に表示するすべての点リスト）の作成
        /// </summary>
        /// <remarks>
        /// 点の座標削除用
        /// </remarks>
        private static bool SetupListAllChecked(DataCenter dataCenter,
            List<DbIntermediatePnt> plusList,
            ListView.SelectedIndexCollection items, ref List<BaseListForm.CoordinateAllList> listAll)
        {
            // Any null argument returns false and leaves listAll unchanged.
            if(dataCenter != null && plusList != null && items != null && listAll != null)
            {
                //リストビューに表示していた全点を選択リスト（点選択時の表示データリスト）に変換し
                //削除対象点にチェックを入れる。
                for (int i = 0; i < plusList.Count; i++)
                {
                    BaseListForm.CoordinateAllList listconv =
                        new BaseListForm.CoordinateAllList();
                    listconv.Checked = false;
                    // CoordBase is the ListMid point with the same CoordID, or null when there is
                    // none.
                    listconv.CoordBase
                        = dataCenter.CoordinateControlList.ListMid.Find(
                        (pt) => { return pt.CoordID == plusList[i].CoordID; });
                    listconv.CumulativeDist      //累加距離
                        = plusList[i].CumulativeDist;
                    listAll.Add(listconv);
                }

                for (int i = 0; i < items.Count; ++i)
                {
                    int t = items[i];
                    // Selected row indices mark the entries at the same positions. With rows 0 and
                    // 2 of 3 selected, entries 0 and 2 are checked.
                    if (t >= 0 && t < listAll.Count)
                    {
                        listAll[t].Checked = true;
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// 複数プラス点の削除
        /// </summary>
        private void form_MultiDelete(object sender, EventArgs e)
        {
            try
            {
                // The sender is expected to be the checked list built by SetupListAllChecked; any
                // other type throws and is reported.
                List<BaseListForm.CoordinateAllList> listAll
                    = (List<BaseListForm.CoordinateAllList>)sender;

                if (MultiDeleteModule(m_dc, listAll, ref this.m_plusList, ref m_elemMidList))
                {
                    this.m_data.EditFlag = true;

                    //プラス点削除後の表示状態を設定する
                    this.SetView_DeletePlusPoint(0);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 削除モジュール
        /// </summary>
        private static bool MultiDeleteModule(DataCenter dataCenter, List<BaseListForm.CoordinateAllList> listAll,
            ref List<DbIntermediatePnt> plusList, ref List<DbIntermediatePnt> elemMidList)
        {
            if(dataCenter != null && listAll != null && plusList != null && elemMidList != null)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                foreach (BaseListForm.CoordinateAllList data in listAll)
                {
                    if (data.Checked)
                    {
                        // The position is looked up by CoordID for every checked entry, not taken
                        // from the row index. The lookup therefore reflects plusList as it stands
                        // after earlier deletions in this loop.
                        int index =
                            plusList.FindIndex((coord) => { return coord.CoordID == data.CoordBase.CoordID; });

                        if(index >= 0 && index < plusList.Count)
                        {
                            PlusRecordControl.Delete(dataCenter,
                                index, plusList, elemMidList);
                        }
                    }
                }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                // Returns true whenever the arguments are non-null, even if no entry was checked.
                return true;
            }

            return false;
        }
        /// <summary>
        /// 新規ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void Event_button_New_Click(object sender, EventArgs e)
        {
            // The New button opens entry on the input tab, the element map on the element tab, and
            // a new record on the brake and plus tabs.
            if (tabControl1.TabPages[tabControl1.SelectedIndex].Name == tabInput.Name)
            {
                NewInput();
            }
            else if (tabControl1.TabPages[tabControl1.SelectedIndex].Name == tabElem.Name)
            {
                Event_baseButtonElemMap_Click(sender, e);
            }
            else if (tabControl1.TabPages[tabControl1.SelectedIndex].Name == tabBrake.Name)
            {
                this.NewBrake();
            }
            else if (tabControl1.TabPages[tabControl1.SelectedIndex].Name == tabPlus.Name)
            {
                this.NewPlus();
            }
        }

        /// <summary>
        /// 新規入力
        /// </summary>
        internal void NewInput()
        {
            // Setting PageNumber to the row count appends after the last row. With 3 rows,
            // PageNumber is 3 and the method-specific form opens; with 0 rows the start-point form
            // opens.
            m_data.PageNumber = this.baseListViewInput.Items.Count;
            m_data.EditMode = CenterLineData.EditModeT.ONE;

            // Before the first row, ViewInput first calls InputCenterMenu. In both modes the
            // method is then copied from the DataCenter's horizontal data into both m_data and its
            // Horizontal.
            if (this.baseListViewInput.Items.Count == 0)
            {
                if (m_inputMode == InputMode.ViewInput)
                {
                    SelectRoad.InputCenterMenu(m_dc, m_data.Horizontal, m_inputMode);
                }
                m_data.Horizontal.Method = m_data.Method = m_dc.Horizontal.Method;
            }
            // 編集入力フォーム呼び出し
            if (this.ShowDialogInputForm() == DialogResult.OK)
            {
                // On OK the last input row is selected.
                this.baseListViewInput.ScrollToSelectedItems(baseListViewInput.Items.Count - 1);
            }

            this.Event_ListViewInput_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// 詳細ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonDetail_Click(object sender, EventArgs e)
        {
            // The detail form receives all five list views in designer tab order.
            BaseListView[] listView =
                new BaseListView[] { this.baseListViewInput, this.baseListViewElem, this.baseListViewPrime, this.baseListViewBrake, this.baseListViewPlus };

            // 編集モード時は開始位置の入力情報を転用
            // 測量モード時は中心線確認での点がEMに置換されていないため
            int curPage = m_dc.IsDesignDataJob() ? tabControl1.SelectedIndex + 1 : tabControl1.SelectedIndex;

            using (ViewDetailRoadForm f = new ViewDetailRoadForm(m_dc, this, listView, curPage))
            {
                DialogResult ret = f.ShowDialog();
                tabControl1.SelectedIndex = m_dc.IsDesignDataJob() ? f.CurrentPage - 1 : f.CurrentPage;

                // 詳細ボタン OK押下
                if (ret == DialogResult.OK)
                {
                    // OK in the detail form closes this form too, clearing the data as the
                    // menu-end path does.
                    if (m_data != null)
                    {
                        m_data.ListView = null;
                    }
                    m_data = null;
                    m_cl = null;

                    this.CloseOK();
                }
            }
        }

        /// <summary>
        /// 全図ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void Event_baseButtonAllMap_Click(object sender, EventArgs e)
        {
            int ret = 1;

            // Pending edits are pushed to CAD before the map opens. In ViewInput the derived lists
            // are rebuilt so that they match what the map will show.
            if (m_data != null && m_data.EditFlag)
            {
                //全図表示前に編集した点を表示する
                SelectRoad.SetupCadRoadData(m_data.DataCenter);

                m_data.EditFlag = false;

                if (inputMode == InputMode.ViewInput)
                {
                    this.SetItemElement();
                    this.CreateElemMidList();
                    this.SetItemPrime();
                    this.SetItemBrake();
                    this.SetItemPlus();
                }
            }

            if (ret == 1)
            {
                //道路全図画面
                using (MapRoadCenterLineForm f = new MapRoadCenterLineForm(m_dc))
                {
                    f.ShowDialog();
                }
            }
        }

        #region 個別要素全図
        /// <summary>
        /// エレメント個別要素全図クリック時
        /// </summary>
        private void Event_baseButtonElemMap_Click(object sender, EventArgs e)
        {
            // The selected element row index is passed to the element map.
            int selectIndex = GetSelectIndex(this.baseListViewElem);
            if (selectIndex < 0)
            {
                return;
            }
            //道路個別要素全図画面
            using (MapRoadElementForm f = new MapRoadElementForm(m_dc, selectIndex))
            {
                f.ShowDialog();
            }
        }
        #endregion

        /// <summary>
        /// タブコントロールのタブ切替のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every tab switch first consumes a pending EditFlag in ViewInput: CAD is updated and
            // all derived lists are rebuilt.
            if (inputMode == InputMode.ViewInput && m_data != null && m_data.EditFlag)
            {
                //全図表示前に編集した点を表示する
                SelectRoad.SetupCadRoadData(m_data.DataCenter);

                m_data.EditFlag = false;

                this.SetItemElement();
                this.CreateElemMidList();
                this.SetItemPrime();
                this.SetItemBrake();
                this.SetItemPlus();
            }
            // The input tab shows all four buttons, with New labelled as add. Enabled states come
            // from the input-list handler.
            if (tabControl1.TabPages[tabControl1.SelectedIndex].Name == tabInput.Name)
            {
                #region 入力
                this.button_New.Visible = true;
                this.button_Delete.Visible = true;
                this.button_Edit.Visible = true;
                this.button_Insert.Visible = true;
                this.button_New.Text = Resources.RoadInputAdd;
                this.Event_ListViewInput_SelectedIndexChanged(sender, e);

                this.baseListViewInput.Focus();
                #endregion
            }
            else if (tabControl1.TabPages[tabControl1.SelectedIndex].Name == tabBrake.Name)
            {
                #region 制動点
                // Brake buttons appear only when the database has no XML path. Edit and Delete are
                // enabled only when there are brake rows.
                if (string.IsNullOrEmpty(m_dc.DBConnection.GetXmlPathFromDB()))
                {
                    this.button_New.Visible = true;
                    this.button_Delete.Visible = true;
                    this.button_Edit.Visible = true;
                    this.button_Insert.Visible = false;

                    this.button_New.Text = Resources.RoadInputAdd;
                    if (this.baseListViewBrake.Items.Count == 0)
                    {
                        this.button_Edit.Enabled = false;
                        this.button_Delete.Enabled = false;
                    }
                    else
                    {
                        this.button_Edit.Enabled = true;
                        this.button_Delete.Enabled = true;
                    }
                    this.button_New.Enabled = true;
                }
                else
                {
                    this.button_New.Visible = false;
                    this.button_Delete.Visible = false;
                    this.button_Edit.Visible = false;
                    this.button_Insert.Visible = false;
                }
                this.baseListViewBrake.Focus();
                #endregion
            }
            else if (tabControl1.TabPages[tabControl1.SelectedIndex].Name == tabPlus.Name)
            {
                #region Plus
                // Covers a flag left set because the ViewInput refresh above did not run.
                if (m_data != null && m_data.EditFlag)
                {
                    SetItemPlus();
                }
                
                this.button_New.Visible = true;
                this.button_Delete.Visible = true;
                this.button_Edit.Visible = true;
                this.button_Insert.Visible = false;

                this.button_New.Text = Resources.RoadInputAdd;
                if (this.baseListViewPlus.Items.Count == 0)
                {
                    this.button_Edit.Enabled = false;
                    this.button_Delete.Enabled = false;
                }
                else
                {
                    this.button_Edit.Enabled = true;
                    this.button_Delete.Enabled = true;
                }
                this.button_New.Enabled = true;

                this.baseListViewPlus.Focus();
                #endregion
            }
            else if (tabControl1.TabPages[tabControl1.SelectedIndex].Name == tabElem.Name)
            {
                #region 要素
                // On the element tab only New is shown; it is relabelled and opens the element
                // map.
                this.button_New.Visible = true;
                this.button_Delete.Visible = false;
                this.button_Edit.Visible = false;
                this.button_Insert.Visible = false;

                this.button_New.Text = Resources.RoadElemMap;
                this.button_New.Enabled = true;

                this.baseListViewElem.Focus();
                #endregion
            }
            else if (tabControl1.TabPages[tabControl1.SelectedIndex].Name == tabPrime.Name)
            {
                #region 中間点
                // The mid tab is view-only, so no buttons are shown.
                this.button_New.Visible = false;
                this.button_Delete.Visible = false;
                this.button_Edit.Visible = false;
                this.button_Insert.Visible = false;

                this.baseListViewPrime.Focus();
                #endregion
            }
        }

        #endregion メソッド

        #region event EVENT群
        /// <summary>
        /// タブコントロール タブ切替
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The designer wires the tab control here; the work is done in
            // Event_tabControl_SelectedIndexChanged.
            Event_tabControl_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// チェックボックス要素中点クリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxEM_CheckStateChanged(object sender, EventArgs e)
        {
            // Re-merges the prime list without recomputing the element-mid points.
            this.SetItemPrime();
        }

        /// <summary>
        /// チェックボックス中間点クリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxMid_CheckStateChanged(object sender, EventArgs e)
        {
            this.SetItemPrime();
        }

        /// <summary>
        /// 詳細画面ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListViewRoadForm_ButtonOKClick(object sender, EventArgs e)
        {
            // The designer sets ButtonOKType to Detail, so OK opens the detail form.
            Event_ButtonDetail_Click(sender, e);
        }

        /// <summary>
        /// 中心線表示画面取消ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListViewRoadForm_ButtonCancelClick(object sender, EventArgs e)
        {
            Event_ButtonCancelClick(sender, e);
        }

        /// <summary>
        /// 新規ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_New_Click(object sender, EventArgs e)
        {
            Event_button_New_Click(sender, e);
        }

        /// <summary>
        /// 削除ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Delete_Click(object sender, EventArgs e)
        {
            Evnet_button_Delete_Click(sender, e);
        }

        /// <summary>
        /// 編集ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Edit_Click(object sender, EventArgs e)
        {
            Event_button_Edit_Click(sender, e);
        }

        /// <summary>
        /// 挿入ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Insert_Click(object sender, EventArgs e)
        {
            Event_buttonInsert_Click(sender, e);
        }

        /// <summary>
        /// 全図ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void baseButtonAllMap_Click(object sender, EventArgs e)
        {
            Event_baseButtonAllMap_Click(sender, e);
        }

        /// <summary>
        /// 移動:1件上に移動ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void baseButtonUP_Click(object sender, EventArgs e)
        {
            Event_baseButtonUP_Click(sender, e);
        }

        /// <summary>
        /// 移動:1件下に移動ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void baseButtonDown_Click(object sender, EventArgs e)
        {
            Event_baseButtonDown_Click(sender, e);
        }

        /// <summary>
        /// 入力リストビュー選択が切り替わったときのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void baseListViewInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ListViewInput_SelectedIndexChanged(sender, e);
        }
        #endregion

        /// <summary>
        /// The mapping matches the designer's Click wiring: First is New, Second is Delete, Third
        /// is Edit and Fourth is Insert.
        /// </summary>
        private void SetButtonInstance()
        {
            this.button_Insert = this.button_Fourth;
            this.button_Edit = this.button_Third;
            this.button_Delete = this.button_Second;
            this.button_New = this.button_First;
        }
    }
}
