/*
 * Builds and edits the list of cross-section measurements for one XMeasurePnts record. The page
 * manager puts the data center, the record and a flag into an XSecEditData object, creates an
 * XSecEditSelectForm over that shared object and moves to its first page. XSecEditParts reads the
 * record's measured points and all their descendants from the database and sorts them by ID. It
 * then places each point's tape offsets directly after it and reverses the whole list, so the
 * highest IDs come first. Point rows pass checks and a confirmation before their database record
 * is deleted, and an optional list view and the selection index are kept in step with the list.
 * XSecAllData wraps one point or one tape offset per row, and XSecMapData holds a coordinate with
 * its drawn map entities.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.DataExchange;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.XMeasureModule;
using System.IO;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// BaseFormPageManageを継承しXSec用に拡張したPageManage
    /// </summary>
    public sealed class XSecEditPageManage : BaseFormPageManage
    {
        /// <summary>
        /// Created once by Init and added as the only page. It receives the same m_Data object, so
        /// anything the form changes there is what BSPointDelete later reads.
        /// </summary>
        private XSecEditSelectForm m_DetailMap = null;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Shared state handed to the form. It is created here, so the constructor can fill it
        /// before Init passes it on.
        /// </summary>
        private XSecEditData m_Data = new XSecEditData();

        #region コンストラクタ

        /// <summary>
        /// The data must be stored before Init runs, because the form is built from m_Data. An
        /// exception is shown to the user and not rethrown, so the object can still be returned
        /// with no page added.
        /// </summary>
        public XSecEditPageManage(
            DataCenter dc,
            XMeasurePnts xMeasurePnts,
            bool flag)
        {
            try
            {
                // The wait cursor covers the setup. Both the catch and the finally reset it, so it
                // never stays on after a failure.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // Assigning DataCenter also creates the shared XMeasureControl the first time, so
                // this must come before anything uses m_Data.XMeasureControl.
                m_Data.DataCenter = dc;
                m_Data.XMeasurePnts = xMeasurePnts;
                m_Data.Flag = flag;

                InitializeComponent();
                Init();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                ExceptionMessage.Show(ex);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        #endregion

        #region 公開プロパティ

        /// <summary>
        /// Reports whether a first-side point was deleted during editing. It goes through
        /// m_Data.XSecEditParts, so it throws NullReferenceException if nothing has assigned that
        /// object on the shared data.
        /// </summary>
        public bool BSPointDelete
        {
            get
            {
                return m_Data.XSecEditParts.BSPointDelete;
            }
        }
        #endregion

        #region 画面の画面遷移

        /// <summary>
        /// PageManageの初期化
        /// </summary>
        private void Init()
        {
            // The null check keeps repeated calls from adding a second form to the page set.
            if (m_DetailMap == null)
            {
                m_DetailMap = new XSecEditSelectForm(m_Data);
                this.Add(m_DetailMap);
            }

            // Shows page 0, which is the form added above.
            this.MoveToTheStartPage(0);
        }
        #endregion


        #region Windows フォーム デザイナ生成コード

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, and only when it exists;
        /// the base class then releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // XSecEditPageManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(318, 215);
            this.MenuItemEndString = "データ編集を終了";
            this.Name = "XSecEditPageManage";
            this.ResumeLayout(false);
        }
        #endregion
    }

    /// <summary>
    /// Per-session state shared by the page manager and its form. It holds the data center, the
    /// record being edited, the editable row list, the selected row and whether stack values were
    /// changed. The static members build the key strings under a common root.
    /// </summary>
    internal class XSecEditData
    {
        //ディレクトリ名を設定
        private static String m_Root = "SurveyXSection";

        #region フィールド

        private DataCenter m_DataCenter = null;
        //計測制御クラス
        private XMeasureControl m_XMeasureControl = null;
        //出力に必要なパラメータ格納クラス
        private XSecEditParts m_XSecEditParts = null;
        //基準または現況
        private bool m_flag = false;
        //編集前のXMeasurePnts
        private XMeasurePnts m_XMeasurePnts = new XMeasurePnts();
        //編集用のリスト
        private List<XSecAllData> m_ListAllData = new List<XSecAllData>();
        //選択インデックス
        private int m_Index = 0;
        //スタック情報が編集されたかどうか
        private bool m_EditFlag = false;
        #endregion

        #region プロパティ

        internal DataCenter DataCenter
        {
            get
            {
                return m_DataCenter;
            }
            set
            {
                // The control is built from the first data center assigned. Setting a different
                // DataCenter later does not replace it, so XMeasureControl keeps using the
                // original.
                m_DataCenter = value;
                if (m_XMeasureControl == null)
                {
                    m_XMeasureControl = new XMeasureControl(value);
                }
            }
        }

        internal XMeasureControl XMeasureControl
        {
            get
            {
                return m_XMeasureControl;
            }
        }

        internal XMeasurePnts XMeasurePnts
        {
            get
            {
                return m_XMeasurePnts;
            }
            set
            {
                m_XMeasurePnts = value;
            }
        }

        internal XSecEditParts XSecEditParts
        {
            get
            {
                // Null until assigned, so callers such as BSPointDelete depend on it having been
                // set.
                return m_XSecEditParts;
            }
            set
            {
                m_XSecEditParts = value;
            }
        }

        internal bool Flag
        {
            get
            {
                return m_flag;
            }
            set
            {
                m_flag = value;
            }
        }
        internal List<XSecAllData> ListAllData
        {
            get
            {
                return m_ListAllData;
            }
            set
            {
                m_ListAllData = value;
            }
        }

        internal int Index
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
        internal bool EditFlag
        {
            get
            {
                return m_EditFlag;
            }
            set
            {
                m_EditFlag = value;
            }
        }

        /// <summary>
        /// Joins the root and a key name with the platform path separator, so "Height" gives
        /// "SurveyXSection" plus the separator plus "Height". Each Stack property below differs
        /// only in the key name.
        /// </summary>
        private static string GetRegKey(string keyName)
        {
            return System.IO.Path.Combine(m_Root, keyName);
        }

        /// <summary>
        /// スタック情報(器械高)格納用
        /// </summary>
        internal static string StackHeight
        {
            get
            {
                // A new string is built on each read, so repeated reads return equal values, not
                // one shared instance.
                return GetRegKey("Height");
            }
        }

        /// <summary>
        /// スタック情報(器械高)格納用
        /// </summary>
        internal static string StackHeightCenter
        {
            get
            {
                return GetRegKey("HeightCenter");
            }
        }

        /// <summary>
        /// スタック情報(TP点検高(ポール長)格納用
        /// </summary>
        internal static string StackStakeHeight
        {
            get
            {
                return GetRegKey("StakeHeight");
            }
        }

        /// <summary>
        /// スタック情報(水平間距離)格納用
        /// </summary>
        internal static string StackLengthWidth
        {
            get
            {
                return GetRegKey("LengthWidth");
            }
        }

        /// <summary>
        /// スタック情報(偏心距離)格納用
        /// </summary>
        internal static string StackLengthEccentric
        {
            get
            {
                return GetRegKey("LengthEccentric");
            }
        }

        /// <summary>
        /// スタック情報(ポール高)格納用
        /// </summary>
        internal static string StackPoleHeight
        {
            get
            {
                return GetRegKey("PoleHeight");
            }
        }

        /// <summary>
        /// スタック情報（ポール幅）格納用
        /// </summary>
        internal static string StackPoleWidth
        {
            get
            {
                return GetRegKey("PoleWidth");
            }
        }

        /// <summary>
        /// Same root placed one level under "App", for example "App" plus the separator plus
        /// "SurveyXSection".
        /// </summary>
        internal static string RegRoot
        {
            get { return System.IO.Path.Combine("App", m_Root); }
        }
        #endregion

        #region 静的メソッド

        /// <summary>
        /// データ編集終了メッセージボックス
        /// </summary>
        /// <returns>はい：　true,  いいえ：false</returns>
        internal static bool AskEndModule()
        {
            // Only the Yes button returns true. Any other dialog result, such as No or closing the
            // box, counts as declining to end.
            if (System.Windows.Forms.DialogResult.Yes ==
                MesBox.Show(XMeasureModule.XSectionResource.QueMes_EndDataEdit
                , System.Windows.Forms.MessageBoxIcon.Question))
            {
                return true;
            }

            return false;
        }
        #endregion
    }

    /// <summary>
    /// 出力に必要なパラメータ格納クラス
    /// </summary>
    public class XSecEditParts
    {
        #region フィールド

        private DataCenter m_DataCenter = null;
        //計測制御クラス
        private XMeasureControl m_XMeasureControl = null;
        //基準断面の情報として持つインデックス
        private int m_Index = 0;
        //ポールの削除の有無
        private bool m_BSPointDelete = false;
        //結果格納リスト
        private List<XSecAllData> m_ListAllData = new List<XSecAllData>();
        //計測制御から出力した計測点のリスト
        private List<XMeasurePnt> m_ListPnt = new List<XMeasurePnt>();
        //計測制御から出力したTape点のリスト
        private List<XMeasureTapeOffset> m_ListTapeOffset = new List<XMeasureTapeOffset>();
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// データセンタを格納
        /// </summary>
        /// <param name="dc">DataCenter</param>
        public XSecEditParts(DataCenter dc)
        {
            // Every query and update in this class goes through the XMeasureControl built here
            // from the same data center.
            m_DataCenter = dc;
            if (m_XMeasureControl == null)
            {
                m_XMeasureControl = new XMeasureControl(dc);
            }
        }
        #endregion

        #region 公開プロパティ

        /// <summary>
        /// Row selected after the last deletion, as set by the private Delete. It stays 0 until a
        /// row is removed.
        /// </summary>
        public int Index
        {
            get
            {
                return m_Index;
            }
        }

        /// <summary>
        /// Set to true once a first-side point has been deleted. Nothing in this class resets it.
        /// </summary>
        public bool BSPointDelete
        {
            get
            {
                return m_BSPointDelete;
            }
        }
        #endregion


        #region 公開メソッド
        /// <summary>
        /// Looks the row up in the list built by the last ReadAllData call, so index must be valid
        /// in that list. Point rows go through the point checks. Tape offset rows only need the
        /// user to confirm. Returns true only when a row was actually deleted.
        /// </summary>
        public bool Delete(
        int index,
        List<XSecAllData> input,
        BaseListView listView,
        XMeasurePnts xMeasurePnts)
        {
            // 選択された行の場所を取得
            if (m_ListAllData[index].XMeasurePnt != null)
            {
                return Delete_XMeasurePnt(index, listView, xMeasurePnts);
            }
            else if (DialogResult.Yes ==
                        MesBox.Show(XMeasureModule.XSectionResource.QueMes_SelectDataDelete
                        , System.Windows.Forms.MessageBoxIcon.Question))
            {
                this.Delete(index, listView, xMeasurePnts);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 全データを出力
        /// </summary>
        /// <ブレーク>座標情報は計測点、計測コード、テープオフセットを持つ</ブレーク>
        /// <param name="input">基準／現況の情報</param>
        /// <returns>出力結果</returns>
        public List<XSecAllData> ReadAllData(XMeasurePnts input)
        {
            // All three working lists are cleared first, so calling this again rebuilds the result
            // from the database, not on top of the last read.
            m_ListAllData.Clear();
            m_ListPnt.Clear();
            m_ListTapeOffset.Clear();
            List<XMeasurePnt> dataList = new List<XMeasurePnt>();
            // Only the direct points of the record come back here; ReadAll then walks down to
            // their descendants.
            dataList = m_XMeasureControl.SearchDbByParentID(input.XMeasurePntsID, null);
            m_ListPnt.AddRange(dataList);
            this.ReadAll(dataList);
            this.SortList();
            this.InsertListTape();
            // Reversing after the tape offsets are inserted puts the highest IDs first. For
            // example, points 1 and 2, with offsets 10 and 11 under point 1, give P1, T10, T11,
            // P2; after the reverse this becomes P2, T11, T10, P1. The list returned is the one
            // later deletions remove rows from.
            m_ListAllData.Reverse();
            return m_ListAllData;
        }

        /// <summary>
        /// 計測点リストを取得
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public List<XMeasurePnt> ReadXMeasurePnt(XMeasurePnts input)
        {
            // Works like ReadAllData but collects measured points only. The tape offset list is
            // neither cleared nor refilled here.
            List<XMeasurePnt> dataList = new List<XMeasurePnt>();
            dataList = m_XMeasureControl.SearchDbByParentID(input.XMeasurePntsID, null);
            m_ListPnt.Clear();
            m_ListPnt.AddRange(dataList);
            this.ReadXMeasurePnt(dataList);
            this.SortList();
            // The result is the internal list itself, sorted by ID and then reversed, so it is
            // highest ID first and changes on the next read.
            m_ListPnt.Reverse();
            return m_ListPnt;
        }
        /// <summary>
        /// Depth-first walk that appends every descendant of each point to m_ListPnt. The append
        /// order does not matter, because SortList follows. The walk ends only if the parent links
        /// contain no cycle.
        /// </summary>
        private void ReadXMeasurePnt(List<XMeasurePnt> input)
        {
            foreach (XMeasurePnt data in input)
            {
                List<XMeasurePnt> pntListDB = m_XMeasureControl.GetChildrenFromDB(data);
                if (pntListDB.Count != 0)
                {
                    m_ListPnt.AddRange(pntListDB);
                    ReadXMeasurePnt(pntListDB);
                }
            }
        }
        /// <summary>
        /// ターゲット高を取得
        /// </summary>
        /// <param name="dc">Dc</param>
        /// <param name="pnt">XMeasurePnts</param>
        /// <returns>ターゲット高</returns>
        public static Distance GetTargetHeight(DataCenter dc, XMeasurePnt pnt)
        {
            //スタック情報を取得
            RawDataControl control = new RawDataControl(dc);
            // The point's TS raw record ID is read through Value. When no raw record is found,
            // DataEmpty is returned instead of a height.
            int id = pnt.TSRawID.Value;
            TSRawData tsRaw = control.SearchDB(id);
            if (tsRaw != null)
            {
                return tsRaw.TargetHeight;
            }
            return Distance.DataEmpty;
        }

        /// <summary>
        /// 器械高を取得
        /// </summary>
        /// <param name="dc">DC</param>
        /// <param name="pnt">XMeasurePnt</param>
        /// <returns>器械高</returns>
        public static Distance GetInstrumentHeight(DataCenter dc, XMeasurePnt pnt)
        {
            //スタック情報を取得（器械高）
            RawDataControl rawControl = new RawDataControl(dc);
            // Goes from the point to its TS raw record, then to that record's station. DataEmpty
            // is returned if either lookup finds nothing.
            int id = pnt.TSRawID.Value;
            TSRawData tsRaw = rawControl.SearchDB(id);
            if (tsRaw == null)
            {
                return Distance.DataEmpty;
            }
            StationControl control = new StationControl(dc);
            Station station = StationControl.SearchDB(dc, tsRaw.StationID);
            if (station != null)
            {
                return station.InstrumentHeight;
            }
            return Distance.DataEmpty;
        }

        /// <summary>
        /// 器械高中心計測
        /// </summary>
        /// <param name="xMeasurePnts">XMeasurePnts</param>
        /// <param name="mode">基礎断面は編集モードが設定されていない場合
        /// falseが入る想定</param>
        public void UpdateToDB_HeightCenter(XMeasurePnts xMeasurePnts,
            bool mode)
        {
            XMeasureCalc calc = new XMeasureCalc(m_DataCenter);
            // With mode true, a record whose HeightCenter is still empty is left untouched. With
            // mode false, the value is always recomputed and saved.
            if (mode && (Distance)xMeasurePnts.HeightCenter == Distance.DataEmpty)
            {
                return;
            }

            // Recomputes HeightCenter from the whole record and writes it back in a single update.
            xMeasurePnts.HeightCenter = (double)calc.GetHeightCenter(xMeasurePnts);
            m_XMeasureControl.UpdateToDB(xMeasurePnts);
        }

        /// <summary>
        /// 器械高計測
        /// </summary>
        /// <param name="pnt">XMeasurePnt</param>
        /// <param name="heightInst">器械高</param>
        public void UpdateToDB_InstrumentHeight(
            XMeasurePnt pnt, Distance heightInst)
        {
            try
            {
                // TS測定データを取得
                RawDataControl rawControl = new RawDataControl(m_DataCenter);
                int id = pnt.TSRawID.Value;
                TSRawData tsRaw = rawControl.SearchDB(id);
                // A point with no raw record or no station is skipped silently, and no message is
                // shown.
                if (tsRaw == null)
                {
                    return;
                }

                // 器械点情報を取得
                Station sta = StationControl.SearchDB(m_DataCenter, tsRaw.StationID);
                if (sta == null)
                {
                    return;
                }

                // 器械高を設定し、器械点情報を更新
                sta.SetInstrumentHeight(heightInst);
                StationControl.UpdateToDB_StationInstrument(m_DataCenter, sta);
            }
            catch (DCException ex)
            {
                // Only DCException is caught and shown as an error. Other exceptions reach the
                // caller.
                MesBox.Show(ex.Message, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 計測点が最初の点かどうかを確認
        /// </summary>
        /// <param name="pnt">XMeasurePnt</param>
        /// <returns></returns>
        public static bool IsFirst(XMeasurePnt pnt)
        {
            // True only when LeftSide holds First_Left or First_Right. The same test inside
            // Delete_XMeasurePnt sends such points to the first-point deletion path.
            XMeasureCalc.RightLeft leftSide = XMeasureCalc.RightLeft.First_Right;
            leftSide = (XMeasureCalc.RightLeft)pnt.LeftSide;
            switch (leftSide)
            {
                case XMeasureCalc.RightLeft.First_Left:
                case XMeasureCalc.RightLeft.First_Right:
                    return true;
                default:
                    break;
            }
            return false;
        }
        #endregion


        #region 非公開メソッド
        /// <summary>
        /// 計測点と計測コードにぶら下がっている子要素を持つのか確認
        /// </summary>
        /// <param name="index">判定リストのインデックス</param>
        /// <returns>true:持つ/false:持たない</returns>
        private bool IsChildlen(int index)
        {
            // Tape offset rows never count as having children. Point rows are checked in the
            // database for child points and for tape offsets, and either one is enough to return
            // true.
            bool ret = false;
            List<XMeasurePnt> childXmsrPntList = null;
            List<XMeasureTapeOffset> childXmsrOffsetList = null;
            if (m_ListAllData[index].XMeasurePnt != null)
            {
                XMeasurePnt xMeasurePnt = m_ListAllData[index].XMeasurePnt;
                childXmsrPntList = m_XMeasureControl.GetChildrenFromDB(xMeasurePnt);
                childXmsrOffsetList = m_XMeasureControl.GetXMeasureTapeOffsetListFromDB(xMeasurePnt.XMeasurePntID);
            }
            else
            {
                return false;
            }

            // Child points are tested first, so the offset list only decides the result when there
            // are no child points.
            if (childXmsrPntList.Count != 0)
            {
                ret = true;
            }
            else if (childXmsrOffsetList.Count != 0)
            {
                ret = true;
            }
            else
            {
                ret = false;
            }
            // Both lists come fresh from the database for this call, so clearing them has no
            // effect on other data.
            childXmsrPntList.Clear();
            childXmsrOffsetList.Clear();
            return ret;
        }

        /// <summary>
        /// 選択されたリスト行のデータと子要素のデータを削除
        /// </summary>
        /// <param name="index">選択された行</param>
        /// <param name="listView">BaseListView</param>
        /// <param name="xMeasurePnts">XMeasurePnts</param>
        /// <returns>index:一つ前の選択行</returns>
        private int Delete(
            int index,
            BaseListView listView,
            XMeasurePnts xMeasurePnts)
        {
            // 計測点IDを取得
            int id = this.m_ListAllData[index].PntID;
            //計測点情報はXMeasurePnt
            if (m_ListAllData[index].XMeasurePnt != null)
            {
                // Deleting the point whose TP number equals XMeasureCalc.Center also clears the
                // record's Width and saves the record before the point is removed.
                if (m_ListAllData[index].XMeasurePnt.TPNumber == XMeasureCalc.Center)
                {
                    xMeasurePnts.Width = Distance.DataEmpty;
                    m_XMeasureControl.UpdateToDB(xMeasurePnts);
                }
                // Removes only this row's own record. Delete_XMeasurePnt_Normal refuses rows that
                // still have children, so no child is left pointing at a deleted point.
                m_XMeasureControl.DeleteFromDBXMeasurePnt(id);
            }
            else
            {
                // PntID holds the tape offset ID for these rows, so it selects the offset record.
                m_XMeasureControl.DeleteFromDBXMeasureTapeOffset(id);
            }

            // リストの表示、データを削除
            if (listView != null)
            {
                // The list view is assumed to show the same rows in the same order as
                // m_ListAllData, so one index removes the matching row from both.
                listView.Items.RemoveAt(index);
            }
            //基準点は下に行かないので-1しても0は上下に情報がない
            this.m_ListAllData.RemoveAt(index);
            // 選択行の更新
            if (index == 0)
            {
                // The new selection moves up one row and stays at 0 for the top row. For example,
                // deleting row 3 selects row 2, and deleting row 0 selects row 0.
                index = 0;
            }
            else
            {
                index--; // 削除された次の行を選択
            }

            // リスト表示を更新
            if (listView != null)
            {
                listView.ScrollToSelectedItems(index);
            }
            // Stored so the Index property reports the selection after this deletion.
            m_Index = index;

            //現在のリスト選択行
            return index;
        }
        #endregion

        /// <summary>
        /// 計測点削除
        /// </summary>
        /// <param name="index">削除する行</param>
        /// <param name="listView">listview</param>
        /// <returns>true成功、false失敗</returns>
        bool Delete_XMeasurePnt(
            int index,
            BaseListView listView,
            XMeasurePnts xMeasurePnts)
        {
            XMeasurePnt dataXMeasurePnt = this.m_ListAllData[index].XMeasurePnt;
            // Backsight points are never deleted, whatever their position.
            if (dataXMeasurePnt.BackSight != false)
            {
                MesBox.Show(XMeasureModule.XSectionResource.WarMes_NotDeleteBS
                , System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }
            // BM points are refused here. Delete_XMeasurePnt_First can still remove one when it is
            // the last row left.
            if (dataXMeasurePnt.PointType == XMsrPointTypeT.BMPoint)
            {
                MesBox.Show(XMeasureModule.XSectionResource.WarMes_NotDeleteBMPoint
                , System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }

            XMeasureCalc.RightLeft leftSide = XMeasureCalc.RightLeft.First_Right;
            leftSide = (XMeasureCalc.RightLeft)dataXMeasurePnt.LeftSide;
            // Points on the first side go to the first-point rules. Every other side value falls
            // through to the normal rules.
            switch (leftSide)
            {
                case XMeasureCalc.RightLeft.First_Left:
                case XMeasureCalc.RightLeft.First_Right:
                    return Delete_XMeasurePnt_First(index, listView, xMeasurePnts);
                default:
                    break;
            }

            return Delete_XMeasurePnt_Normal(index, listView, xMeasurePnts);
        }

        /// <summary>
        /// 最初の要素を削除
        /// </summary>
        /// <param name="index"></param>
        /// <param name="listView"></param>
        /// <param name="xMeasurePnts"></param>
        /// <returns></returns>
        bool Delete_XMeasurePnt_First(
            int index,
            BaseListView listView,
            XMeasurePnts xMeasurePnts)
        {
            // 対象削除時の確認
            if (index == 0)
            {
                // A first-side point can be deleted only from the top row, which holds the highest
                // ID after the reverse.
                if (DialogResult.Yes ==
                        MesBox.Show(XMeasureModule.XSectionResource.QueMes_SelectDataDelete
                        , System.Windows.Forms.MessageBoxIcon.Question))
                {
                    // The first call removes the selected row. The row that then moves up to
                    // position 0 is removed by the second call, so at least two rows must exist.
                    this.Delete(0, listView, xMeasurePnts);
                    this.Delete(0, listView, xMeasurePnts);

                    //バックサイトの表示ポイントを削除する。
                    if (m_ListAllData.Count == 1
                        && m_ListAllData[0].XMeasurePnt.PointType == XMsrPointTypeT.BMPoint)
                    {
                        // When exactly one row remains and it is a BM point, that row is removed
                        // too, leaving the list empty.
                        this.Delete(0, listView, xMeasurePnts);
                    }

                    //ポール削除後はポール情報を残さない
                    m_BSPointDelete = true;
                    xMeasurePnts.EccentricDist = Distance.DataEmpty;

                    m_XMeasureControl.UpdateToDB(xMeasurePnts);
                    return true;
                }
                return false;
            }

            // Any first-side point not in the top row is refused with the reference point warning.
            MesBox.Show(XMeasureModule.XSectionResource.WarMes_NotDeleteRefPoint
                , System.Windows.Forms.MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        /// 最初以外の要素を削除
        /// </summary>
        /// <param name="index"></param>
        /// <param name="listView"></param>
        /// <param name="xMeasurePnts"></param>
        /// <returns></returns>
        bool Delete_XMeasurePnt_Normal(
            int index,
            BaseListView listView,
            XMeasurePnts xMeasurePnts)
        {
            // Rows with child points or tape offsets in the database are refused before the user
            // is asked anything.
            if (this.IsChildlen(index))
            {
                MesBox.Show(XMeasureModule.XSectionResource.WarMes_NotDeleteRefPoint
                    , System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }

            // 対象削除時の確認
            if (DialogResult.Yes ==
                        MesBox.Show(XMeasureModule.XSectionResource.QueMes_SelectDataDelete
                        , System.Windows.Forms.MessageBoxIcon.Question))
            {
                // The new selection index is ignored here; callers read it through Index.
                this.Delete(index, listView, xMeasurePnts);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 計測点と計測コードの結果をリストに格納
        /// </summary>
        /// <param name="input">基準／現況の情報</param>
        private void ReadAll(List<XMeasurePnt> input)
        {
            // For each point, its children are added and walked first, then its own tape offsets
            // are collected. The final order comes from SortList, not from this walk.
            foreach (XMeasurePnt data in input)
            {
                List<XMeasurePnt> pntListDB = m_XMeasureControl.GetChildrenFromDB(data);
                if (pntListDB.Count != 0)
                {
                    m_ListPnt.AddRange(pntListDB);
                    ReadAll(pntListDB);
                }

                // Offsets are queried for every point, both the direct points and each descendant
                // reached by the recursion.
                List<XMeasureTapeOffset> tapeListDB =
                    m_XMeasureControl.GetXMeasureTapeOffsetListFromDB(data.XMeasurePntID);
                if (tapeListDB.Count != 0)
                {
                    m_ListTapeOffset.AddRange(tapeListDB);
                }
            }
        }

        /// <summary>
        /// Listを並び変え
        /// </summary>
        void SortList()
        {
            // Both lists are sorted in ascending ID order. The subtraction comparer assumes that
            // the difference between any two IDs fits in an int.
            m_ListPnt.Sort(delegate(XMeasurePnt x, XMeasurePnt y) { return (x.XMeasurePntID - y.XMeasurePntID); });
            m_ListTapeOffset.Sort(delegate(XMeasureTapeOffset x, XMeasureTapeOffset y) { return (x.XSTapeOffsetID - y.XSTapeOffsetID); });
        }

        /// <summary>
        /// メインの計測コードのリストに計測点と計測コードのリストを挿入
        /// </summary>
        void InsertListTape()
        {
            m_ListAllData.Clear();
            // A new list replaces m_ListAllData, so a list returned by an earlier read is no
            // longer updated by later deletions.
            m_ListAllData = XMeasurePntToAllData(m_ListPnt);
            // Parents seen so far. Each parent's offsets are inserted as one block, in offset ID
            // order, the first time any of them appears.
            List<int> doneParentIDs = new List<int>();
            for (int i = 0; i < m_ListTapeOffset.Count; i++)
            {
                XMeasureTapeOffset tape = m_ListTapeOffset[i];
                if (doneParentIDs.Contains(tape.XMeasurePntID))
                {
                    continue;
                }
                doneParentIDs.Add(tape.XMeasurePntID);
                // For example, offsets T3 and T7 under point P5 in the list P4, P5, P6 become P4,
                // P5, T3, T7, P6.
                List<XMeasureTapeOffset> parentTapeList = GetTapeList(m_ListTapeOffset, tape.XMeasurePntID);
                List<XSecAllData> addList = XMeasureTapeOffsetToAllData(parentTapeList);
                // Offsets whose parent point is not in the list are not inserted anywhere, so they
                // do not show up as rows.
                Insert(tape.XMeasurePntID, addList);
                // GetTapeList returns every offset sharing this parent in ID order, so each parent
                // is handled once and its later offsets are skipped through doneParentIDs.
                parentTapeList.Clear();
            }
        }

        /// <summary>
        /// 親IDが同じ物を計測コードのリストから取得し、新規にリストを作成
        /// </summary>
        /// <param name="input">計測コードリスト</param>
        /// <param name="parentID">親ID</param>
        /// <returns>親IDが同じ計測コードリスト</returns>
        List<XMeasureTapeOffset> GetTapeList(List<XMeasureTapeOffset> input, int parentID)
        {
            // The order of the input is kept, so offsets come back in ascending ID order after
            // SortList.
            List<XMeasureTapeOffset> ret = new List<XMeasureTapeOffset>();
            foreach (XMeasureTapeOffset setWk in input)
            {
                // Every entry for parentID is collected, even when offsets of other parents sit
                // between them.
                if (parentID == setWk.XMeasurePntID)
                {
                    ret.Add(setWk);
                }
            }
            return ret;
        }

        /// <summary>
        /// 計測点をListView表示用のXSecAllDataにリストごと変換
        /// </summary>
        /// <param name="input">計測点リスト</param>
        /// <returns>XSecAllDataのリスト</returns>
        List<XSecAllData> XMeasurePntToAllData(List<XMeasurePnt> input)
        {
            // One row is created per point, in the same order as the input. Only XMeasurePnt is
            // set, so each row's AllDataType is XMeasurePnt.
            List<XSecAllData> ret = new List<XSecAllData>();
            foreach (XMeasurePnt xmpWk in input)
            {
                XSecAllData add = new XSecAllData();
                add.XMeasurePnt = xmpWk;
                ret.Add(add);
            }
            return ret;
        }

        /// <summary>
        /// 計測コードをListView表示用のXSecAllDataにリストごと変換
        /// </summary>
        /// <param name="input">計測点リスト</param>
        /// <returns>XSecAllDataのリスト</returns>
        List<XSecAllData> XMeasureTapeOffsetToAllData(List<XMeasureTapeOffset> input)
        {
            // One row is created per offset, in the same order. XMeasurePnt stays null, so each
            // row's AllDataType is XMeasureTapeOffset.
            List<XSecAllData> ret = new List<XSecAllData>();
            foreach (XMeasureTapeOffset xmWk in input)
            {
                XSecAllData add = new XSecAllData();
                add.XMeasureTapeOffset = xmWk;
                ret.Add(add);
            }
            return ret;
        }

        /// <summary>
        /// 計測点IDを指定し、表示用のリストにリストを挿入
        /// </summary>
        /// <param name="id">親IDのID</param>
        /// <param name="listAllData">計測コードリスト</param>
        void Insert(int id, List<XSecAllData> listAllData)
        {
            // Counts positions so the block can go directly after the matching point row.
            int i = 0;
            foreach (XSecAllData alldataWk in m_ListAllData)
            {
                // The type test runs first, so tape offset rows, whose XMeasurePnt is null, are
                // never dereferenced.
                if (alldataWk.AllDataType == AllDataType.XMeasurePnt
                    && alldataWk.XMeasurePnt.XMeasurePntID == id)
                {
                    // Only the first matching point gets the block. The return right after the
                    // insert is needed, because changing the list and then continuing the foreach
                    // would make the enumerator throw.
                    m_ListAllData.InsertRange(i + 1, listAllData);
                    //処理を中断
                    return;
                }
                i++;
            }
        }
    }

    /// <summary>
    /// 地図画面に出力したデータを格納するクラス
    /// </summary>
    public class XSecMapData : XMsrResult
    {
        /// <summary>
        /// Map entities drawn for this result; both stay null until assigned.
        /// </summary>
        private CadIconEntity m_CadIconEntity = null;
        private CadPointEntity m_CadPointEntity = null;

        /// <summary>
        /// 座標情報を格納
        /// </summary>
        public SurveyCoordinate Coord
        {
            get
            {
                return m_Coord;
            }
            set
            {
                m_Coord = value;
            }
        }
        /// <summary>
        /// CadIconEntity
        /// </summary>
        public CadIconEntity CadIconEntity
        {
            get
            {
                return m_CadIconEntity;
            }
            set
            {
                m_CadIconEntity = value;
            }
        }
        /// <summary>
        /// CadPointEntiry
        /// </summary>
        public CadPointEntity CadPointEntity
        {
            get
            {
                return m_CadPointEntity;
            }
            set
            {
                m_CadPointEntity = value;
            }
        }
        /// <summary>
        /// Created up front, so Coord is never null unless a caller assigns null.
        /// </summary>
        private SurveyCoordinate m_Coord = new SurveyCoordinate();
    }

    /// <summary>
    /// One display row. It holds either a measured point or a tape offset, and the private Delete
    /// uses it to choose which table to delete from.
    /// </summary>
    public class XSecAllData
    {
        /// <summary>
        /// XMeasurePnt
        /// </summary>
        private XMeasurePnt m_XMeasurePnt;
        public XMeasurePnt XMeasurePnt
        {
            get { return m_XMeasurePnt; }
            set { m_XMeasurePnt = value; }
        }

        /// <summary>
        /// XMeasureTapeOffset
        /// </summary>
        private XMeasureTapeOffset m_XMeasureTapeOffset;
        public XMeasureTapeOffset XMeasureTapeOffset
        {
            get { return m_XMeasureTapeOffset; }
            set { m_XMeasureTapeOffset = value; }
        }

        /// <summary>
        /// Any row with a point counts as a point row. Otherwise the row is treated as a tape
        /// offset, even when both values are null.
        /// </summary>
        public AllDataType AllDataType
        {
            get
            {
                if (this.XMeasurePnt != null)
                {
                    return AllDataType.XMeasurePnt;
                }
                else
                {
                    return AllDataType.XMeasureTapeOffset;
                }
            }
        }

        /// <summary>
        /// Returns the ID of whichever object the row holds, so the same number can mean a point ID
        /// or an offset ID depending on AllDataType.
        /// </summary>
        public int PntID
        {
            get
            {
                // A point wins if both are set, matching the AllDataType test.
                if (this.XMeasurePnt != null)
                {
                    return this.XMeasurePnt.XMeasurePntID;
                }
                else if (this.XMeasureTapeOffset != null)
                {
                    return this.XMeasureTapeOffset.XSTapeOffsetID;
                }
                // A row holding neither object reports 0.
                return 0;
            }
        }
    }

}
