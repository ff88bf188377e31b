/*
 * Provides a base form for entering and editing pole offsets (a width and a height) that hang off
 * a radial measure point in a road cross-section. Both CAD views are drawn through an
 * XSecRoadDrawTool, which owns the display rows in ListData; each row holds either a point or a
 * pole, and the lookups match them by point ID or pole ID. Adding computes a new pole coordinate
 * from the point's last pole, or from the point itself. Editing recomputes the chosen pole and
 * every later pole from its predecessor; both paths write through XRadialMeasureControl. The
 * left/right and up/down flags set the sign of the typed values. Read and Write keep those flags
 * and the last inputs between sessions, and selecting a list row or a CAD point sets Index and
 * refreshes the inputs through InitDisp.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 横断図膨らみ画面ベースクラス
    /// </summary>
    public class BaseXSecRoadPoleForm : BaseFormNextPrev
    {
        #region 内部定数

        // 登録名
        private const string ConstStackPoleWidth = @"SurveyXSecRoad\PoleWidth";
        /// <summary>
        /// Stack names under which the width and height combo boxes keep their last entries; Read
        /// restores from them and Write stores to them.
        /// </summary>
        private const string ConstStackPoleHeight = @"SurveyXSecRoad\PoleHeight";

        // レジストリキー名
        private const string ConstRegPoleKey = @"Settings\SurveyXSecRoad";
        /// <summary>
        /// Registry values under ConstRegPoleKey that hold IsLeft and IsDown as 0 or 1. The entry
        /// named for up/down stores IsDown.
        /// </summary>
        private const string ConstRegIsLeftEnt = "IsLeft";
        private const string ConstRegIsUpDownEnt = "IsUpDown";

        #endregion

        /// <summary>
        /// Row in ListData being worked on; -1 means no row is selected.
        /// </summary>
        private int m_Index = -1;
        /// <summary>
        /// This initial value only lasts until Read, which replaces it with the value from the
        /// registry.
        /// </summary>
        private bool m_IsLeft = true;
        private bool m_IsDown;

        /// <summary>
        /// Created only by the constructor that takes data. ListData and every search that uses it
        /// need this tool to be set.
        /// </summary>
        private XSecRoadDrawTool m_XSecDraw;
        /// <summary>
        /// Poles that share the point of the pole last shown by InitDisp. List view rows map to it
        /// by position, and ZoomWindowPole reads it.
        /// </summary>
        private List<XRadialMeasurePole> m_ListPole;

        private System.ComponentModel.IContainer components;
        private Label label_Width;
        protected ComboBoxDistance comboBox_Width;
        protected BaseButton button_LR;
        private Label label_UpDown;
        protected ComboBoxDistance comboBox_Height;
        protected BaseButton button_UpDown;
        private Panel panel_Road;
        private Panel panel_XSec;
        protected RoadCadControl roadCadControl;
        protected XSectionCadControl xSecCadControl;
        private CadButtonControl cadButtonControlXSec;
        private CadButtonControl cadButtonControlRoad;
        protected BaseListView listView;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BaseXSecRoadPoleForm()
        {
            // Leaves Data and the draw tool unset, so members that reach ListData or Data cannot
            // be used on an instance built this way.
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">XSec道路編集画面共通データ</param>
        public BaseXSecRoadPoleForm(XSecRoadData data)
        {
            InitializeComponent();

            Data = data;

            // The draw tool gets both CAD controls and their panels, and it is the source of
            // ListData for the rest of the form.
            m_XSecDraw = new XSecRoadDrawTool(data, this.roadCadControl, this.panel_Road, this.xSecCadControl, this.panel_XSec);
            // Must run after InitializeComponent, because that call is what creates
            // xSecCadControl.
            this.xSecCadControl.Label_XSection.Location = new Point(70, 210);
        }

        /// <summary>
        /// 処理中のモジュールIndex
        /// </summary>
        public int Index
        {
            get
            {
                return m_Index;
            }
            set
            {
                m_Index = value;
            }
        }

        /// <summary>
        /// 放射観測列データ
        /// </summary>
        protected List<XSecRoadDispData> ListData
        {
            get
            {
                // Returns the draw tool's own list, so a reload in the tool changes what every
                // index in this form refers to.
                return this.XSecRoadDrawTool.ListData;
            }
        }

        /// <summary>
        /// XSec道路編集画面共通データ
        /// </summary>
        protected XSecRoadData Data
        {
            // Set only by the constructor that takes data.
            get;
            private set;
        }

        /// <summary>
        /// 左ボタンフラグ
        /// </summary>
        protected bool IsLeft
        {
            get
            {
                return m_IsLeft;
            }
            set
            {
                m_IsLeft = value;
            }
        }

        /// <summary>
        /// 下ボタンフラグ
        /// </summary>
        protected bool IsDown
        {
            get
            {
                return m_IsDown;
            }
            set
            {
                m_IsDown = value;
            }
        }

        /// <summary>
        /// 幅
        /// </summary>
        protected Distance PoleWidth
        {
            get
            {
                // The stored width is signed. Left is negative, and a river structure flips the
                // sign again. For example, an entry of 2.5 with left on gives -2.5 for a road but
                // +2.5 for a river (-1 × -1 × 2.5).
                Distance ofW = (IsLeft ? -1 : 1);
                Distance str = (Data.IsStructureTypeRiver ? -1 : 1);
                return ofW * str * this.comboBox_Width.Data;
            }
        }

        /// <summary>
        /// 高さ
        /// </summary>
        protected Distance PoleHeight
        {
            get
            {
                // Down makes the height negative. For example, 1.2 with down on gives -1.2.
                return (IsDown ? -1 : 1) * this.comboBox_Height.Data;
            }
        }

        /// <summary>
        /// XSecDrawのプロパティ
        /// </summary>
        protected XSecRoadDrawTool XSecRoadDrawTool
        {
            get
            {
                return m_XSecDraw;
            }
            set
            {
                m_XSecDraw = value;
            }
        }

        /// <summary>
        /// listDataからXRadialMeasurePointを探す
        /// </summary>
        /// <param name="index"></param>
        /// <param name="listData"></param>
        /// <returns></returns>
        protected static XRadialMeasurePnt SearchXRadialMeasurePnt(int index, List<XSecRoadDispData> listData)
        {
            // An out-of-range index, or a row holding neither a point nor a pole, gives null. A
            // pole row resolves to its parent point through the pole's point ID.
            if (0 <= index && index < listData.Count)
            {
                XSecRoadDispData data = listData[index];
                if (data.XRadialMeasurePnt != null)
                {
                    return data.XRadialMeasurePnt;
                }
                else if (data.XRadialMeasurePole != null)
                {
                    // The point is looked up by ID across the whole list, so it does not have to
                    // sit next to the pole row.
                    return SearchXRadialMeasurePnt(data.XRadialMeasurePole, listData);
                }
            }
            return null;
        }

        /// <summary>
        /// listDataからXRadialMeasurePointを探す
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        protected XRadialMeasurePnt SearchXRadialMeasurePnt(int index)
        {
            // Same lookup against the draw tool's current rows.
            return SearchXRadialMeasurePnt(index, this.ListData);
        }

        /// <summary>
        /// listDataからXRadialMeasureを探す
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        protected XRadialMeasurePnt SearchXRadialMeasurePnt(XRadialMeasurePole input)
        {
            // Same lookup against the draw tool's current rows.
            return SearchXRadialMeasurePnt(input, this.ListData);
        }

        /// <summary>
        /// listDataからXRadialMeasurePointを探す
        /// </summary>
        /// <param name="input"></param>
        /// <param name="listData"></param>
        /// <returns></returns>
        protected static XRadialMeasurePnt SearchXRadialMeasurePnt(XRadialMeasurePole input, List<XSecRoadDispData> listData)
        {
            // Linear scan that returns the first point row whose ID matches. input must not be
            // null, since its point ID is read on each comparison.
            foreach (XSecRoadDispData data in listData)
            {
                if (data.XRadialMeasurePnt != null)
                {
                    if (data.XRadialMeasurePnt.XRadialMeasurePntID == input.XRadialMeasurePntID)
                    {
                        return data.XRadialMeasurePnt;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// ListDataから対象となる、膨らみを持つなlistを返す
        /// </summary>
        /// <param name="pnt"></param>
        /// <param name="listData"></param>
        /// <returns></returns>
        protected static List<XRadialMeasurePole> SearchXRadialMeasurePoleList(XRadialMeasurePnt pnt, List<XSecRoadDispData> listData)
        {
            // Collects the poles in list order. The result is empty, not null, when the point has
            // no poles in listData.
            List<XRadialMeasurePole> list = new List<XRadialMeasurePole>();
            foreach (XSecRoadDispData data in listData)
            {
                if (data.XRadialMeasurePole != null)
                {
                    if (data.XRadialMeasurePole.XRadialMeasurePntID == pnt.XRadialMeasurePntID)
                    {
                        list.Add(data.XRadialMeasurePole);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// ListDataから対象となる、膨らみを持つなlistを返す
        /// </summary>
        /// <param name="pnt"></param>
        /// <returns></returns>
        protected List<XRadialMeasurePole> SearchXRadialMeasurePoleList(XRadialMeasurePnt pnt)
        {
            // Same search against the draw tool's current rows.
            return SearchXRadialMeasurePoleList(pnt, this.ListData);
        }

        /// <summary>
        /// listDataから膨らみを持つ画面中心点のindexを返す
        /// </summary>
        /// <param name="pnt"></param>
        /// <param name="listData"></param>
        /// <returns></returns>
        protected static int SearchListDataIndex(XRadialMeasurePnt pnt, List<XSecRoadDispData> listData)
        {
            // Returns the row of the point with the same ID, or -1 when that point is not shown.
            for (int i = 0; i < listData.Count; i++)
            {
                XSecRoadDispData data = listData[i];
                if (data.XRadialMeasurePnt != null)
                {
                    if (data.XRadialMeasurePnt.XRadialMeasurePntID == pnt.XRadialMeasurePntID)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// listDataから膨らみを持つ画面中心点のindexを返す
        /// </summary>
        /// <param name="pnt"></param>
        /// <returns></returns>
        protected int SearchListDataIndex(XRadialMeasurePnt pnt)
        {
            // Same search against the draw tool's current rows.
            return SearchListDataIndex(pnt, this.ListData);
        }

        /// <summary>
        /// listDataから膨らみを持つindexを返す
        /// </summary>
        /// <param name="pole"></param>
        /// <param name="listData"></param>
        /// <returns></returns>
        protected static int SearchListDataIndex(XRadialMeasurePole pole, List<XSecRoadDispData> listData)
        {
            // Matches on pole ID rather than point ID, so it finds this exact pole's row; -1 when
            // absent.
            for (int i = 0; i < listData.Count; i++)
            {
                XSecRoadDispData data = listData[i];
                if (data.XRadialMeasurePole != null)
                {
                    if (data.XRadialMeasurePole.XRadialMeasurePoleID == pole.XRadialMeasurePoleID)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// listDataから膨らみを持つindexを返す
        /// </summary>
        /// <param name="pole"></param>
        /// <returns></returns>
        protected int SearchListDataIndex(XRadialMeasurePole pole)
        {
            // Same search against the draw tool's current rows.
            return SearchListDataIndex(pole, this.ListData);
        }

        #region 静的メソッド

        /// <summary>
        /// DBからの膨らみを削除する
        /// </summary>
        /// <param name="dc">データセンタ</param>
        /// <param name="listData">画面表示データ</param>
        /// <param name="index">削除する位置</param>
        /// <returns>True正常終了、False異常終了</returns>
        protected internal static bool WriteDB_DeletePole(DataCenter dc, List<XSecRoadDispData> listData, int index)
        {
            // index must be a valid row. A row that holds no pole returns false without asking
            // anything.
            XRadialMeasurePole pole = listData[index].XRadialMeasurePole;
            if (pole != null)
            {
                // 次要素取得
                int idx = listData[index].IsReverse ? index - 1 : index + 1;
                if (0 <= idx && idx < listData.Count)
                {
                    // A pole can be deleted only when no pole follows it in the chain, because the
                    // following pole's position is computed from this one.
                    if (listData[idx].XRadialMeasurePole == null)
                    {
                        // 次要素が膨らみ計測結果でない
                        return DeleteFromDBXRadialMeasurePole(dc, listData, index, pole);
                    }
                    else
                    {
                        // 次要素が膨らみ計測結果の場合、削除できない
                        MesBox.Show(Properties.Resources.WarMes_DeleteNextPoleData, MessageBoxIcon.Exclamation);
                    }
                }
                else
                {
                    // 次要素が無ければ削除OKにして終了
                    return DeleteFromDBXRadialMeasurePole(dc, listData, index, pole);
                }
            }
            return false;
        }

        /// <summary>
        /// DBから膨らみ情報を削除し、膨らみ有無を更新する
        /// </summary>
        /// <param name="dc">データセンタ</param>
        /// <param name="listData">膨らみ表示情報列</param>
        /// <param name="index">削除する指定位置</param>
        /// <param name="pole">削除する膨らみ情報</param>
        /// <returns>True:正常終了、False:異常終了</returns>
        private static bool DeleteFromDBXRadialMeasurePole(DataCenter dc, List<XSecRoadDispData> listData, int index, XRadialMeasurePole pole)
        {
            // Answering anything but Yes leaves the database untouched and returns false.
            if (DialogResult.Yes == MesBox.Show(Properties.Resources.MessageQue_Delete, MessageBoxIcon.Question))
            {
                // DB削除
                XRadialMeasureControl.DeleteFromDBXRadialMeasurePole(dc, pole.XRadialMeasurePoleID);

                // XRadialMeasurePntが今も膨らんでいるかどうか
                ResetXRadialMeasurePnt_PoleExist(dc, listData, pole);

                return true;
            }
            return false;
        }

        /// <summary>
        /// XRadialMeasurePntが今も膨らんでいるかどうかを判断する
        /// </summary>
        /// <param name="dc">データセンタ</param>
        /// <param name="listData">表示データ</param>
        /// <param name="input">膨らみ情報</param>
        private static void ResetXRadialMeasurePnt_PoleExist(DataCenter dc, List<XSecRoadDispData> listData, XRadialMeasurePole input)
        {
            // The point is taken from the display rows. If it is not shown there, its flag is left
            // as it is.
            XRadialMeasurePnt pnt = SearchXRadialMeasurePnt(input, listData);
            if (pnt != null)
            {
                // もし最後だったら膨らみ無しに更新
                List<XRadialMeasurePole> list = XRadialMeasureControl.GetXRadialMeasurePoleListFromDB(dc, input.XRadialMeasurePntID);
                // Only when the database has no pole left for the point is PoleExist cleared and
                // written back.
                if (list == null || list.Count == 0)
                {
                    pnt.PoleExist = false;
                    XRadialMeasureControl.UpdateToDBXRadialMeasurePnt(dc, pnt);
                }
            }
        }


        #endregion

        #region メソッド

        /// <summary>
        /// 追加をDBに書き込む
        /// </summary>
        /// <param name="index"></param>
        protected void WriteDB_AddData(int index)
        {
            // A pole row resolves to its parent point, so adding from a selected pole appends to
            // the end of that point's chain.
            XRadialMeasurePnt pnt = this.SearchXRadialMeasurePnt(index);
            if (pnt != null)
            {
                // データ追加
                AddPole(pnt);

                // 計測終了メッセージ
                MesBoxTimerForm.ShowRecordedMessage();

                // 登録情報を入力ツールに保持する
                this.Write();

                // 入力欄のクリア
                this.comboBox_Width.Data = Distance.DataEmpty;
                // The inputs are cleared after Write, so the stack keeps the values just used.
                this.comboBox_Height.Data = Distance.DataEmpty;
            }
        }

        /// <summary>
        /// 膨らみを追加する
        /// </summary>
        /// <param name="pnt"></param>
        private void AddPole(XRadialMeasurePnt pnt)
        {
            // The point's TSRawID must have a value, because .Value is read from it directly. When
            // no survey coordinate exists for that raw ID, nothing is added.
            XRadialTool radialTool = new XRadialTool(Data.DataCenter);

            // 原点点の取得
            int? rawID = pnt.TSRawID.Value;
            SurveyCoordinate coord = radialTool.SearchSurveyCoordinateFromRawID(rawID);
            if (coord == null)
            {
                return;
            }
            string pointName = coord.PointName;
            int poleCount = 0;

            // 膨らみ点原点が存在する場合
            if (pnt.PoleExist)
            {
                // When the point already has poles, the last pole becomes the reference, and the
                // new pole is numbered after it.
                List<XRadialMeasurePole> list = radialTool.GetXRadialMeasurePoleList(pnt);
                if (list != null)
                {
                    // For example, if point P3 has two poles, the reference is the second pole and
                    // the new name becomes P3-3. A point with no poles uses itself as reference
                    // and gives P3-1.
                    rawID = list[list.Count - 1].TSRawID.Value;
                    poleCount = list.Count;
                }
            }

            // 参照点取得
            SurveyCoordinate refCoord = radialTool.SearchSurveyCoordinateFromRawID(rawID);
            if (refCoord != null)
            {
                // 膨らみ座標を計算する
                Coordinate coordPole = XSecRoadCalc.CalcPoleCoord(
                    refCoord.Coordinate, Data.RoadPosition.TangentLineAngle, PoleWidth, PoleHeight);

                // 膨らみ座標の測点距離を計算
                FromXSectionResult rslt;
                // Its FromCenterLine result is stored as the pole's CLLength.
                XSecRoadCalc.Calc(coordPole,
                    Data.RoadPosition.CenterCoord, Data.RoadPosition.TangentLineAngle, out rslt);

                // 膨らみ計測情報
                XRadialMeasurePole pole = new XRadialMeasurePole();
                pole.XRadialMeasurePntID = pnt.XRadialMeasurePntID;
                // Offsets are stored with their signs, which InitDisp later turns back into the
                // button states.
                pole.OffsetH = PoleHeight;
                pole.OffsetW = PoleWidth;
                pole.CLLength = rslt.FromCenterLine;
                pole.Height = coordPole.Z;

                // サーベイ座標・作業情報
                SurveyCoordinate surCoord = new SurveyCoordinate(coordPole);
                // The name is the point's name, a hyphen, and a one-based count of poles.
                surCoord.PointName = pointName + "-" + (poleCount + 1).ToString();
                TSRawData raw = new TSRawData();

                // DB追加
                XRadialMeasureControl.AddToDBXRadialMeasurePole(Data.DataCenter, Data.DataCenter.CurrentStation, pole, surCoord, raw);

                // 膨らみ有り
                pnt.PoleExist = true;
                // Marks the point as having poles and writes it, even when the flag was already
                // set.
                XRadialMeasureControl.UpdateToDBXRadialMeasurePnt(Data.DataCenter, pnt);
            }
        }

        /// <summary>
        /// 膨らみ情報を編集する
        /// </summary>
        /// <param name="index"></param>
        protected void WriteDB_EditData(int index)
        {
            // As with adding, a pole row resolves to its parent point. The signed inputs are then
            // applied starting at this row.
            XRadialMeasurePnt pnt = this.SearchXRadialMeasurePnt(index);
            if (pnt != null)
            {
                // データ編集
                EditPole(index, pnt, PoleWidth, PoleHeight);

                // 登録情報を入力ツールに保持する
                this.Write();

                // 入力欄のクリア
                this.comboBox_Width.Data = Distance.DataEmpty;
                this.comboBox_Height.Data = Distance.DataEmpty;
            }
        }

        /// <summary>
        /// 膨らみ情報を編集する
        /// </summary>
        /// <param name="index"></param>
        /// <param name="pnt"></param>
        /// <param name="poleWidth"></param>
        /// <param name="poleHeight"></param>
        private void EditPole(int index, XRadialMeasurePnt pnt, Distance poleWidth, Distance poleHeight)
        {
            // startFlag turns on at the pole whose row equals index and stays on. isNext tells the
            // first edited pole apart from the ones after it.
            bool startFlag = false;
            bool isNext = false;
            bool isReverse = IsReverse(index);

            // Poles come from the database. index advances one row per edited pole, so the
            // database order is taken to match the chain order of the rows.
            List<XRadialMeasurePole> list = XRadialMeasureControl.GetXRadialMeasurePoleListFromDB(Data.DataCenter, pnt.XRadialMeasurePntID);
            if (list != null)
            {
                foreach (XRadialMeasurePole pole in list)
                {
                    // 開始フラグを取得
                    startFlag = GetStartFlag(index, pole, startFlag);

                    if (startFlag)
                    {
                        // ひとつ前の膨らみ目標点取得
                        int tsRawID = GetPrevTSRawID(index, isReverse);
                        // A result of 0 means no predecessor row was found. No write happens, and
                        // index does not advance.
                        if (tsRawID > 0)
                        {
                            // ひとつ前の膨らみ目標点座標取得
                            SurveyCoordinate prev = XRadialTool.SearchSurveyCoordinateFromRawID(Data.DataCenter, tsRawID);
                            if (prev != null)
                            {
                                Distance width, height;
                                // The first edited pole takes the typed offsets. Each later pole
                                // keeps its own offsets, but its position moves with the pole
                                // before it.
                                GetEditPoleData(pole, isNext, poleWidth, poleHeight, out width, out height);

                                // オーバーライト
                                OverwriteToDB_XRadialMeasurePole(index, prev.Coordinate, width, height);

                                // 次の要素フラグを立てる
                                isNext = true;

                                // indexを更新
                                if (!isReverse)
                                {
                                    // Steps the same way the chain runs: forward for normal rows,
                                    // backward for reversed ones.
                                    index++;
                                }
                                else
                                {
                                    index--;
                                }
                            }
                        }
                    }
                }
                // Refreshed once, after every overwrite, so that the loop works with the row
                // indices it started with.
                this.XSecRoadDrawTool.GetXSecData();
            }
        }

        /// <summary>
        /// listに戻る計測フラグ
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private bool IsReverse(int index)
        {
            // An index outside the rows is treated as not reversed.
            bool isReverse = false;
            if (0 <= index && index < ListData.Count)
            {
                isReverse = ListData[index].IsReverse;
            }
            return isReverse;
        }

        /// <summary>
        /// startFlagを返す
        /// </summary>
        /// <param name="index"></param>
        /// <param name="pole"></param>
        /// <param name="startFlag"></param>
        /// <returns></returns>
        private bool GetStartFlag(int index, XRadialMeasurePole pole, bool startFlag)
        {
            // Once true, the flag is returned unchanged, so the search stops mattering after the
            // start pole is found.
            if (!startFlag)
            {
                if (SearchListDataIndex(pole) == index)
                {
                    startFlag = true;
                }
            }
            return startFlag;
        }

        /// <summary>
        /// listの直近前の計測点のtsRawIDを返す
        /// </summary>
        /// <param name="index"></param>
        /// <param name="isReverse"></param>
        /// <returns></returns>
        private int GetPrevTSRawID(int index, bool isReverse)
        {
            int tsRawID = 0;

            // The predecessor is index - 1, or index + 1 for a reversed row. For example, row 4
            // not reversed reads row 3, and reversed reads row 5.
            int idx = isReverse ? index + 1 : index - 1;

            if (0 <= idx && idx < ListData.Count)
            {
                XSecRoadDispData data = ListData[idx];
                XRadialMeasurePnt pnt = data.XRadialMeasurePnt;
                if (pnt != null)
                {
                    tsRawID = pnt.TSRawID.Value;
                }

                XRadialMeasurePole pole = data.XRadialMeasurePole;
                if (pole != null)
                {
                    // When a row holds both, the pole's raw ID wins because it is read second. The
                    // result stays 0 for an out-of-range row or a row holding neither.
                    tsRawID = pole.TSRawID.Value;
                }
            }

            return tsRawID;
        }

        /// <summary>
        /// 膨らみ編集データを取得する
        /// </summary>
        /// <param name="pole"></param>
        /// <param name="isNext"></param>
        /// <param name="poleWidth"></param>
        /// <param name="poleHeight"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        private void GetEditPoleData(XRadialMeasurePole pole, bool isNext,
            Distance poleWidth, Distance poleHeight, out Distance width, out Distance height)
        {
            // An empty entry falls back to the pole's stored value. EditPoleDataAll passes empty
            // for both so that every pole keeps its stored offsets.
            if (poleWidth == Distance.DataEmpty)
            {
                poleWidth = pole.OffsetW;
            }

            if (poleHeight == Distance.DataEmpty)
            {
                poleHeight = pole.OffsetH;
            }

            // Only the first pole edited (isNext false) takes the passed-in values.
            width = isNext ? pole.OffsetW : poleWidth;
            height = isNext ? pole.OffsetH : poleHeight;
        }

        /// <summary>
        /// オーバーライドする膨らみ情報を取得する
        /// </summary>
        /// <param name="index"></param>
        /// <param name="coordRef"></param>
        /// <param name="poleWidth"></param>
        /// <param name="poleHeight"></param>
        private void OverwriteToDB_XRadialMeasurePole(int index, Coordinate coordRef, Distance poleWidth, Distance poleHeight)
        {
            // 膨らみ座標を計算する
            Coordinate coordPole = XSecRoadCalc.CalcPoleCoord(
                coordRef, Data.RoadPosition.TangentLineAngle, poleWidth, poleHeight);

            // 膨らみ座標の測点距離を計算
            FromXSectionResult rslt;
            // Recomputes CLLength from the new position, in the same way AddPole does.
            XSecRoadCalc.Calc(coordPole,
                Data.RoadPosition.CenterCoord, Data.RoadPosition.TangentLineAngle, out rslt);

            // An out-of-range index writes nothing. The row at a valid index is expected to hold a
            // pole.
            if (0 <= index && index < ListData.Count)
            {
                XRadialMeasurePole pole = ListData[index].XRadialMeasurePole;
                // Updates the shown pole object in place, so ListData matches the new values
                // before the reload in EditPole.
                pole.OffsetW = poleWidth;
                pole.OffsetH = poleHeight;
                pole.CLLength = rslt.FromCenterLine;
                pole.Height = coordPole.Z;

                // オーバーライド
                DbTSRawData dbTSRaw = DbTSRawData.SearchDB(Data.DataCenter.DBConnection, pole.TSRawID.Value);
                // The pole's existing raw record is loaded and passed back unchanged with the new
                // coordinate.
                TSRawData raw = RawDataControl.ConvertToDc(Data.DataCenter, dbTSRaw);

                SurveyCoordinate sCoord = XRadialTool.SearchSurveyCoordinateFromRawID(Data.DataCenter, pole.TSRawID);
                sCoord.Coordinate = coordPole;
                XRadialMeasureControl.OverwriteToDB_XRadialMeasurePole(Data.DataCenter, pole, sCoord, raw);
            }
        }

        /// <summary>
        /// 膨らみ計測をすべて更新する
        /// </summary>
        /// <param name="pnt"></param>
        internal void EditPoleDataAll(XRadialMeasurePnt pnt)
        {
            // Reloads first, so that the row indices found below match what is currently in the
            // database.
            this.XSecRoadDrawTool.GetXSecData();

            List<XRadialMeasurePole> poles = this.SearchXRadialMeasurePoleList(pnt);
            if (poles != null)
            {
                if (poles.Count > 0)
                {
                    // Starts at the row of the point's first listed pole, so every pole of the
                    // point is recomputed.
                    int startIndex = this.SearchListDataIndex(poles[0]);
                    // Passing empty width and height makes each pole keep its stored offsets; only
                    // its coordinate, CLLength and Height are recomputed from its predecessor.
                    EditPole(startIndex, pnt, Distance.DataEmpty, Distance.DataEmpty);
                }
            }
        }

        /// <summary>
        /// 登録データを入力ツールに保持する
        /// </summary>
        protected void Read()
        {
            // 登録データを取得する
            comboBox_Width.ReadStack(ConstStackPoleWidth, (Distance)0d);
            // Restores the last width and height entries, with 0 supplied as the default value.
            comboBox_Height.ReadStack(ConstStackPoleHeight, (Distance)0d);
           
            // 前回の左右ボタン取得
            int reg = (int)RegistryMgr.GetValue(ConstRegPoleKey, ConstRegIsLeftEnt, 0);
            // A stored 0 gives false, meaning right; any other number gives true.
            IsLeft = reg == 0 ? false : true;
            // 前回の上下ボタン取得
            reg = (int)RegistryMgr.GetValue(ConstRegPoleKey, ConstRegIsUpDownEnt, 0);
            // A stored 0 gives false, meaning up; any other number gives true.
            IsDown = reg == 0 ? false : true;
        }

        /// <summary>
        /// 入力ツールに保持されたデータをスティック情報に登録する
        /// </summary>
        protected void Write()
        {
            // Counterpart of Read. The stacks and the 0/1 registry values written here are what
            // Read restores.
            this.comboBox_Width.WriteStack();
            this.comboBox_Height.WriteStack();

            // 膨らみの前回の左右ボタン位置をセットする
            int reg = IsLeft == false ? 0 : 1;
            // IsLeft is stored as 1 and right as 0.
            RegistryMgr.SetValue(ConstRegPoleKey, ConstRegIsLeftEnt, reg);

            reg = IsDown == false ? 0 : 1;
            // IsDown is stored as 1 and up as 0.
            RegistryMgr.SetValue(ConstRegPoleKey, ConstRegIsUpDownEnt, reg);
        }

        /// <summary>
        /// 表示を初期化 
        /// </summary>
        /// <param name="index"></param>
        protected void InitDisp(int index)
        {
            // Inputs and the list are cleared first, so an out-of-range index leaves an empty
            // display.
            this.comboBox_Height.Data = Distance.DataEmpty;
            this.comboBox_Width.Data = Distance.DataEmpty;

            this.listView.Items.Clear();
            if (0 <= index && index < ListData.Count)
            {
                //アイコンを強調表示
                this.XSecRoadDrawTool.IconDraw_Select(index);

                // 膨らみだったら
                XRadialMeasurePole pole = ListData[index].XRadialMeasurePole;
                if (pole != null)
                {
                    Distance height = pole.OffsetH;
                    this.comboBox_Height.Data = Math.Abs(height);
                    // The combo box shows the magnitude and the button carries the sign; a height
                    // of zero counts as up.
                    this.IsDown = height >= 0 ? false : true;

                    Distance width = pole.OffsetW;
                    this.comboBox_Width.Data = Math.Abs(width);
                    // The river inversion in PoleWidth is undone here, so the button shows the
                    // side that PoleWidth will store again.
                    Distance str = (Data.IsStructureTypeRiver ? -1 : 1);
                    // For example, with a river and a stored OffsetW of 2.0: 2.0 × -1 = -2.0 < 0,
                    // so IsLeft is true, and PoleWidth gives back -1 × -1 × 2.0 = 2.0. A width of
                    // zero counts as right.
                    this.IsLeft = width * str >= 0 ? false : true;

                    // 左右ボタンの表示を設定する
                    SetButtonLabel();

                    // 膨らみリストを作成
                    XRadialMeasurePnt pnt = SearchXRadialMeasurePnt(pole);
                    // Rebuilt from the rows shown, not from the database. The list view rows
                    // follow its order.
                    m_ListPole = SearchXRadialMeasurePoleList(pnt);
                    if (m_ListPole != null)
                    {
                        // リスト入力
                        SetupListView(pole, m_ListPole);
                    }
                }
                else
                {
                    // A point row empties the pole list, so list selection maps to nothing and
                    // ZoomWindowPole adds no poles.
                    if (m_ListPole != null)
                    {
                        m_ListPole.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// リストを入力する
        /// </summary>
        /// <param name="pole"></param>
        /// <param name="listPole"></param>
        private void SetupListView(XRadialMeasurePole pole, List<XRadialMeasurePole> listPole)
        {
            // Rows show the signed stored offsets, unlike the combo boxes, which show magnitudes.
            int selectIndex = -1;
            for (int i = 0; i < listPole.Count; i++)
            {
                XRadialMeasurePole tmp = listPole[i];
                listView.AddList(new object[] { tmp.OffsetW, tmp.OffsetH });
                if (tmp.XRadialMeasurePoleID == pole.XRadialMeasurePoleID)
                {
                    selectIndex = i;
                }
            }
            // Scrolls only when the current pole was found in the list; otherwise selectIndex
            // stays -1.
            if (0 <= selectIndex && selectIndex < this.listView.Items.Count)
            {
                this.listView.ScrollToSelectedItems(selectIndex);
            }
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <returns></returns>
        protected bool CheckInputData()
        {
            // 幅
            if (comboBox_Width.Data == Distance.DataEmpty)
            {
                // Width is checked before height, and focus goes to the first empty box.
                MesBox.Show(Properties.Resources.WarMes_InputData, MessageBoxIcon.Exclamation);
                comboBox_Width.Focus();
                return false;
            }

            // 比高
            if (comboBox_Height.Data == Distance.DataEmpty)
            {
                MesBox.Show(Properties.Resources.WarMes_InputData, MessageBoxIcon.Exclamation);
                // Returns false after moving focus here, so height is reported only once width is
                // filled.
                comboBox_Height.Focus();
                return false;
            }

            // Both boxes hold values.
            return true;
        }

        /// <summary>
        /// 左右ボタンの表示を設定する
        /// </summary>
        protected void SetButtonLabel()
        {
            // Labels follow the flags, so this must run after any change to IsLeft or IsDown.
            this.button_LR.Text = this.IsLeft ? AppResources.ButtonLabel_Left : AppResources.ButtonLabel_Right;
            this.button_UpDown.Text = this.IsDown ? AppResources.ButtonLabel_Down : AppResources.ButtonLabel_Up;
        }

        /// <summary>
        /// 膨らみを含んだ範囲にズームする
        /// </summary>
        protected void ZoomWindowPole(int index)
        {
            // Uses m_ListPole from the last InitDisp, so it expects InitDisp to have run for the
            // same point first.
            XRadialMeasurePnt pnt = this.SearchXRadialMeasurePnt(index);
            if (pnt != null)
            {
                List<SurveyCoordinate> listCoord = new List<SurveyCoordinate>();
                // No zoom happens unless the parent point has a row.
                if (AddPoleParentXCoord(pnt, ref listCoord))
                {
                    AddPoleXCoord(pnt, ref listCoord);
                    // The window covers the cross-section coordinates of the point and each of its
                    // shown poles.
                    this.XSecRoadDrawTool.CadDrawXSec.ZoomWindow(listCoord);
                }
                listCoord.Clear();
            }
        }

        /// <summary>
        /// Returns false when the point is not among the rows; otherwise adds its cross-section
        /// coordinate.
        /// </summary>
        private bool AddPoleParentXCoord(XRadialMeasurePnt pnt, ref List<SurveyCoordinate> listCoord)
        {
            // 親点を追加
            int parentIndex = this.SearchListDataIndex(pnt);
            if (0 <= parentIndex && parentIndex < ListData.Count)
            {
                SurveyCoordinate coord = ListData[parentIndex].XSecCoordinate;
                listCoord.Add(coord);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Poles without a row are skipped.
        /// </summary>
        private void AddPoleXCoord(XRadialMeasurePnt pnt, ref List<SurveyCoordinate> listCoord)
        {
            //膨らみ点の横断座標を追加
            if (pnt != null && m_ListPole != null)
            {
                foreach (XRadialMeasurePole pole in m_ListPole)
                {
                    int index = this.SearchListDataIndex(pole);
                    if (0 <= index && index < ListData.Count)
                    {
                        SurveyCoordinate coord = ListData[index].XSecCoordinate;
                        listCoord.Add(coord);
                    }
                }
            }
        }

        #endregion

        #region 画面描画通知

        /// <summary>
        /// 左右ボタンのイベントハンドラ
        /// </summary>
        private void Event_ButtonLR_Click(object sender, EventArgs e)
        {
            try
            {
                // 左右フラグの更新
                this.IsLeft = !this.IsLeft;

                // ボタンの表示を設定する
                SetButtonLabel();

                // フォーカス移動
                this.comboBox_Width.Focus();
            }
            catch (Exception exp)
            {
                // エラーメッセージ
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// 上下ボタンのイベントハンドラ
        /// </summary>
        private void Event_ButtonUpDown_Click(object sender, EventArgs e)
        {
            try
            {
                // 上下フラグの更新
                this.IsDown = !this.IsDown;

                // ボタンの表示を設定する
                SetButtonLabel();

                // フォーカス移動
                this.comboBox_Height.Focus();
            }
            catch (Exception exp)
            {
                // エラーメッセージ
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// リストビューのイベントハンドラ
        /// </summary>
        private void Event_ListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // 選択されたリストのindexを取得する
                int index = listView.GetSelectedIndex();
                // Guards against an event raised with no row selected.
                if (0 <= index && index < this.listView.Items.Count)
                {
                    // 選択ボタンが押下された場合のリストがindexのListDataを探す
                    int listDataIndex = ListViewIndexToListDataIndex(index);
                    if (listDataIndex != -1)
                    {
                        this.Index = listDataIndex;
                        // InitDisp clears and refills the list view rows for the newly selected
                        // pole.
                        this.InitDisp(m_Index);
                        // アイコンを強調表示
                        this.XSecRoadDrawTool.IconDraw_Select(listDataIndex);

                        // Derived forms are notified after the display already reflects the new
                        // row.
                        this.OnListViewSelectedIndexChanged(listDataIndex);
                    }
                }
            }
            catch (Exception exp)
            {
                // エラーメッセージ
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// ListviewにセットされているIndexから、ListDataのindexを探す
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private int ListViewIndexToListDataIndex(int index)
        {
            // Maps a list position to its pole, then to that pole's ListData row by pole ID. The
            // result is -1 when nothing matches.
            if (this.m_ListPole != null && 0 <= index && index < this.m_ListPole.Count)
            {
                XRadialMeasurePole pole = this.m_ListPole[index];
                if (pole != null)
                {
                    for (int i = 0; i < this.ListData.Count; i++)
                    {
                        XRadialMeasurePole pole2 = ListData[i].XRadialMeasurePole;
                        if (pole2 != null && pole2.XRadialMeasurePoleID == pole.XRadialMeasurePoleID)
                        {
                            return i;
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// 横断図キャドコントロールのドラッグイベント(画面遷移機能無し)
        /// 各要素毎のドラッグ後に呼ばれる
        /// </summary>
        private void Event_XSecCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            try
            {
                // Every point entity in the selection is handled in turn, so with several of them
                // the last match decides Index.
                foreach (CadEntity ent in e.EntityList)
                {
                    if (ent != null)
                    {
                        if (ent.Type == CadEntity.EntityType.Point)
                        {
                            CadPointEntity pt = new CadPointEntity(default(Coordinate), "");
                            pt = (CadPointEntity)ent;
                            // Matches by entity reference, and only for entities on the road or
                            // cross-section layers.
                            int index = FindSureyCoordinate(pt);
                            if (index != -1)
                            {
                                // Derived forms can refuse the selection. The base version allows
                                // every row.
                                if (OnXSectionCadContol_IsNexModule(index))
                                {
                                    SelectModule(index, pt);
                                    // 派生クラス通知
                                    OnXSectionCadControlSelectEntry(index, e);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // エラーメッセージ
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// ListDataの検索し、選択時の色柄を表示
        /// </summary>
        /// <param name="ptIndex">キャド上でクリックした膨らみ点</param>
        /// <param name="pt">検索用要素ポイント</param>
        private void SelectModule(int ptIndex, CadPointEntity pt)
        {
            // Index is set first, because the highlight and the derived-class notification both
            // read it.
            Index = ptIndex;

            // アイコンを強調表示
            this.XSecRoadDrawTool.IconDraw_Select(ptIndex);

            // 選択された要素のindexを取得する
            GetSelectedIndex(pt);

            // PICサウンド
            Sound_Pic();
        }

        /// <summary>
        /// CadPointEntityから表示しているポイントがListdataであるか
        /// </summary>
        /// <param name="pt">キャド上</param>
        /// <returns></returns>
        private int FindSureyCoordinate(CadPointEntity pt)
        {
            // Entities on other layers are ignored and give -1.
            if (pt.Layer == this.XSecRoadDrawTool.LayerNameRoad || pt.Layer == this.XSecRoadDrawTool.LayerNameXSec)
            {
                for (int i = 0; i < ListData.Count; i++)
                {
                    if (ListData[i].CadPointEntity == pt)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// 選択した要素のindexを返す
        /// </summary>
        /// <param name="pt">キャド上の膨らみ</param>
        /// <returns></returns>
        private int GetSelectedIndex(CadPointEntity pt)
        {
            // indexから引っ張ってくる
            for (int i = 0; i < ListData.Count; i++)
            {
                // Same reference search as FindSureyCoordinate, but without the layer check.
                if (ListData[i].CadPointEntity == pt)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// ピックサウンド
        /// </summary>
        private void Sound_Pic()
        {
            Sound snd = new Sound(Sound.CommonSound.Pic);
            snd.Play();
        }

        /// <summary>
        /// ダグドロップ後の動作が可能か判定
        /// </summary>
        /// <returns>true = 出来る</returns>
        protected virtual bool OnXSectionCadContol_IsNexModule(int ptIndex)
        {
            // Base version accepts every row.
            return true;
        }

        /// <summary>
        /// 派生クラスへ、膨らみが選択されたことを伝達
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnXSectionCadControlSelectEntry(object sender, CadControl.SelectEntityEventArgs e)
        {
            // The base reaction refreshes the inputs for Index. An override that skips the base
            // call also skips that refresh.
            InitDisp(Index);
        }

        /// <summary>
        /// 派生クラスへ、リスト項目が選択されたことを伝達
        /// </summary>
        protected virtual void OnListViewSelectedIndexChanged(int index)
        {
            
        }

        #endregion
        

        #region BaseFormVNTからオーバーライドされたメソッド

        /// <summary>
        /// ページロード後に呼ばれるメソッド
        /// </summary>
        protected override void OnPageLoad()
        {
            // Read runs before SetButtonLabel so that the labels show the restored flags rather
            // than the designer's defaults. Data is loaded before drawing and zooming.
            try
            {
                // 基底クラスメソッドを呼ぶ
                base.OnPageLoad();

                // リストビューの初期化する
                InitListView();

                // 登録情報を読み込む
                this.Read();

                // ボタンの表示を設定する
                SetButtonLabel();

                this.XSecRoadDrawTool.GetXSecData();
                this.XSecRoadDrawTool.DrawMap();
                this.XSecRoadDrawTool.ZoomWindowByViewPort();
            }
            catch (Exception exp)
            {
                // エラーメッセージ
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// リストビューを初期化する
        /// </summary>
        private void InitListView()
        {
            this.listView.Clear();
            // Two columns: width at 80 pixels, and height taking the remaining width.
            this.listView.AddColumns(Properties.Resources.ListView_Width, 80);
            this.listView.AddColumns(Properties.Resources.ListView_Height, this.listView.ColumnsWidthMax);
        }

        /// <summary>
        /// デアクティブする際に呼ばれるメソッド
        /// </summary>
        protected override void OnDeactivate()
        {
            try
            {
                // 基底クラスメソッドを呼ぶ
                base.OnDeactivate();

                // Stores the current zoom as the view port; OnPageLoad zooms by the view port
                // through ZoomWindowByViewPort.
                this.XSecRoadDrawTool.SetViewPortFromZoomWindow();
            }
            catch (Exception exp)
            {
                // エラーメッセージ
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// Designer-wired handlers forward to the Event_ methods, which catch and show any
        /// exception.
        /// </summary>
        private void button_LR_Click(object sender, EventArgs e)
        {
            Event_ButtonLR_Click(sender, e);
        }

        private void button_UpDown_Click(object sender, EventArgs e)
        {
            Event_ButtonUpDown_Click(sender, e);
        }

        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ListView_SelectedIndexChanged(sender, e);
        }

        private void xSecCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            Event_XSecCadControl_SelectEntity(sender, e);
        }

        #endregion

        #region デザイナ

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップする
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container that the combo boxes and the list view were created with.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 画面部品を初期化する
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cadButtonControlRoad = new CadButtonControl();
            this.roadCadControl = new RoadCadControl();
            this.cadButtonControlXSec = new CadButtonControl();
            this.xSecCadControl = new XSectionCadControl();
            this.comboBox_Width = new ComboBoxDistance(this.components);
            this.label_Width = new Label();
            this.button_LR = new BaseButton();
            this.button_UpDown = new BaseButton();
            this.comboBox_Height = new ComboBoxDistance(this.components);
            this.label_UpDown = new Label();
            this.listView = new BaseListView(this.components);
            this.panel_Road = new Panel();
            this.panel_XSec = new Panel();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.panel_Road.SuspendLayout();
            this.panel_XSec.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            this.button_First.Font = new Font("Tahoma", 11F);
            // 
            // button_Second
            // 
            this.button_Second.Font = new Font("Tahoma", 11F);
            // 
            // button_Third
            // 
            this.button_Third.Font = new Font("Tahoma", 11F);
            // 
            // button_Fourth
            // 
            this.button_Fourth.Font = new Font("Tahoma", 11F);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.button_UpDown);
            this.panel_Top.Controls.Add(this.comboBox_Height);
            this.panel_Top.Controls.Add(this.label_UpDown);
            this.panel_Top.Controls.Add(this.button_LR);
            this.panel_Top.Controls.Add(this.comboBox_Width);
            this.panel_Top.Controls.Add(this.label_Width);
            this.panel_Top.Controls.Add(this.listView);
            this.panel_Top.Size = new Size(331, 238);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.panel_XSec);
            this.panel_Bottom.Controls.Add(this.panel_Road);
            this.panel_Bottom.Location = new Point(330, 1);
            this.panel_Bottom.Size = new Size(300, 240);
            // 
            // cadButtonControlRoad
            // 
            this.cadButtonControlRoad.ButtonType = CadButtonControl.CadButtonType.TinyCadButton;
            this.cadButtonControlRoad.CadControl = this.roadCadControl;
            this.cadButtonControlRoad.DisplayRateVisible = false;
            this.cadButtonControlRoad.Location = new Point(269, 0);
            this.cadButtonControlRoad.Name = "cadButtonControlRoad";
            this.cadButtonControlRoad.OperationMode = CadControl.OpeMode.Select;
            this.cadButtonControlRoad.Size = new Size(32, 100);
            this.cadButtonControlRoad.TabIndex = 1;
            // 
            // roadCadControl
            // 
            this.roadCadControl.BorderStyle = BorderStyle.Fixed3D;
            this.roadCadControl.Location = new Point(0, 0);
            this.roadCadControl.Name = "roadCadControl";
            this.roadCadControl.OperationMode = CadControl.OpeMode.Select;
            this.roadCadControl.ShowAzimuth = true;
            this.roadCadControl.ShowScale = true;
            this.roadCadControl.Size = new Size(270, 240);
            this.roadCadControl.TabIndex = 0;
            // 
            // cadButtonControlXSec
            // 
            this.cadButtonControlXSec.ButtonType = CadButtonControl.CadButtonType.TinyCadButton;
            this.cadButtonControlXSec.CadControl = this.xSecCadControl;
            this.cadButtonControlXSec.DisplayRateVisible = false;
            this.cadButtonControlXSec.Location = new Point(269, 0);
            this.cadButtonControlXSec.Name = "cadButtonControlXSec";
            this.cadButtonControlXSec.OperationMode = CadControl.OpeMode.Select;
            this.cadButtonControlXSec.Size = new Size(32, 100);
            this.cadButtonControlXSec.TabIndex = 1;
            // 
            // xSecCadControl
            // 
            this.xSecCadControl.BorderStyle = BorderStyle.Fixed3D;
            this.xSecCadControl.InfoLineLocation = new Point(100, 120);
            this.xSecCadControl.InfoLineSize = new Size(114, 55);
            this.xSecCadControl.InfoPointLocation = new Point(100, 140);
            this.xSecCadControl.LabelXSectionLocation = new Point(62, 82);
            this.xSecCadControl.Location = new Point(0, 0);
            this.xSecCadControl.Name = "xSecCadControl";
            this.xSecCadControl.OperationMode = CadControl.OpeMode.Select;
            this.xSecCadControl.ShowScale = true;
            this.xSecCadControl.Size = new Size(270, 240);
            this.xSecCadControl.TabIndex = 0;
            this.xSecCadControl.SelectEntity += new CadControl.SelectEntityHandler(this.xSecCadControl_SelectEntity);
            // 
            // comboBox_Width
            // 
            this.comboBox_Width.DropDownStyleEx = ComboBoxStyle.DropDown;
            this.comboBox_Width.JobDepend = true;
            this.comboBox_Width.Location = new Point(109, 9);
            this.comboBox_Width.Max = 9999.99;
            this.comboBox_Width.Min = 0D;
            this.comboBox_Width.Name = "comboBox_Width";
            this.comboBox_Width.Null = true;
            this.comboBox_Width.Size = new Size(172, 26);
            this.comboBox_Width.TabIndex = 1;
            // 
            // label_Width
            // 
            this.label_Width.Font = new Font("Tahoma", 11F);
            this.label_Width.Location = new Point(24, 9);
            this.label_Width.Name = "label_Width";
            this.label_Width.Size = new Size(49, 20);
            this.label_Width.TabIndex = 9;
            this.label_Width.Text = "幅：";
            // 
            // button_LR
            // 
            this.button_LR.ImagePosition = ImagePosition.Left;
            this.button_LR.Location = new Point(75, 7);
            this.button_LR.Name = "button_LR";
            this.button_LR.Size = new Size(30, 30);
            this.button_LR.TabIndex = 3;
            this.button_LR.Text = "左";
            this.button_LR.Click += new EventHandler(this.button_LR_Click);
            // 
            // button_UpDown
            // 
            this.button_UpDown.ImagePosition = ImagePosition.Left;
            this.button_UpDown.Location = new Point(75, 39);
            this.button_UpDown.Name = "button_UpDown";
            this.button_UpDown.Size = new Size(30, 30);
            this.button_UpDown.TabIndex = 7;
            this.button_UpDown.Text = "上";
            this.button_UpDown.Click += new EventHandler(this.button_UpDown_Click);
            // 
            // comboBox_Height
            // 
            this.comboBox_Height.DropDownStyleEx = ComboBoxStyle.DropDown;
            this.comboBox_Height.JobDepend = true;
            this.comboBox_Height.Location = new Point(109, 41);
            this.comboBox_Height.Max = 9999.99;
            this.comboBox_Height.Min = 0D;
            this.comboBox_Height.Name = "comboBox_Height";
            this.comboBox_Height.Null = true;
            this.comboBox_Height.Size = new Size(174, 26);
            this.comboBox_Height.TabIndex = 6;
            // 
            // label_UpDown
            // 
            this.label_UpDown.Font = new Font("Tahoma", 11F);
            this.label_UpDown.Location = new Point(24, 41);
            this.label_UpDown.Name = "label_UpDown";
            this.label_UpDown.Size = new Size(49, 20);
            this.label_UpDown.TabIndex = 8;
            this.label_UpDown.Text = "比高：";
            // 
            // listView
            // 
            this.listView.Location = new Point(3, 80);
            this.listView.Name = "listView";
            this.listView.Size = new Size(325, 158);
            this.listView.TabIndex = 9;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = View.Details;
            this.listView.SelectedIndexChanged += new EventHandler(this.listView_SelectedIndexChanged);
            // 
            // panel_Road
            // 
            this.panel_Road.Controls.Add(this.roadCadControl);
            this.panel_Road.Controls.Add(this.cadButtonControlRoad);
            this.panel_Road.Location = new Point(0, 0);
            this.panel_Road.Name = "panel_Road";
            this.panel_Road.Size = new Size(300, 240);
            this.panel_Road.TabIndex = 1;
            // 
            // panel_XSec
            // 
            this.panel_XSec.Controls.Add(this.xSecCadControl);
            this.panel_XSec.Controls.Add(this.cadButtonControlXSec);
            this.panel_XSec.Location = new Point(0, 0);
            this.panel_XSec.Name = "panel_XSec";
            this.panel_XSec.Size = new Size(300, 240);
            this.panel_XSec.TabIndex = 0;
            // 
            // BaseXSecRoadPoleForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(632, 453);
            this.HelpContents = "";
            this.MenuItemEndVisible = true;
            this.Name = "BaseXSecRoadPoleForm";
            this.Text = "横断放射観測(路線)";
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.panel_Road.ResumeLayout(false);
            this.panel_XSec.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
