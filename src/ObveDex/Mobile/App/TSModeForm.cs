/*
 * Runs a measurement screen that turns each distance reading into a target coordinate and shows
 * rSD, rVD, rHD, rHA, rVP and rGD values. These values come from CalcBasicCalc2D.CalcRdmMain,
 * computed between the measured point and two base points: a reference point and a previous point.
 * Until the first measurement is completed, both bases are the instrument coordinate.
 * SetMeasureCompleted then fixes the first measured point as the reference, and each completed
 * measurement becomes the new previous point. Measure items 4-5 drive ListData entries 0-1, and
 * items 6-7 drive entries 2-3, for titles (SetTitleInfo) and for values (CalcCreateView) alike.
 */
namespace ObveDex.Mobile.App
{
    #region using
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    
    using MobileCommon  = ObveDex.Mobile.Common;
    using MobileComm    = ObveDex.Mobile.Communications;

    using CalcBasicCalc2D = ObveDex.Mobile.Common.Calculation.BasicCalc2D;
    using CalcRdmResult   = ObveDex.Mobile.Common.Calculation.RdmResult;
    using TSControl       = ObveDex.Mobile.Communications.TSControl;
    #endregion

    public partial class TSModeForm : BaseMeasureForm {

        #region Members

        /// <summary>
        /// False until the first measurement is completed. While it is false, CalcAll measures from
        /// the instrument coordinate. TSModeEnd sets it back to false, so the next session starts
        /// from the instrument again.
        /// </summary>
        private bool m_IsNormalPoint = false;
        /// <summary>
        /// Base point for the first result pair (ListData 0-1). For each reading of the first point
        /// it is set to the instrument coordinate, then to the measured point; after the first
        /// completion it stays on that point.
        /// </summary>
        private MobileCommon.Coordinate m_CoordRef  = new MobileCommon.Coordinate();
        /// <summary>
        /// Base point for the second result pair (ListData 2-3). SetMeasureCompleted moves it to
        /// every completed point, so the second pair is computed from the last completed point.
        /// </summary>
        private MobileCommon.Coordinate m_CoordPrev = new MobileCommon.Coordinate();
        /// <summary>
        /// Target coordinate of the latest reading. CalcCreateView writes it before either CalcRdm
        /// call, and both calls compare their base against it.
        /// </summary>
        private MobileCommon.Coordinate m_CoordMsr  = new MobileCommon.Coordinate();
        /// <summary>
        /// Horizontal angle offset, read from tsControl in OnPageLoad and written back to it by
        /// OnSetHAngleOffset.
        /// </summary>
        private MobileCommon.Angle m_HAAngleOffset  = (MobileCommon.Angle)0d;
        /// <summary>
        /// TSMode measure item settings, filled by ReadListDspDataFromReg. Its MeasureItems list is
        /// read at indices 4 to 7 when titles and values are placed.
        /// </summary>
        private MeasureItemPrmIO m_Prm = new MeasureItemPrmIO();

        #endregion

        #region Property

        /// <summary>
        /// Always false. It is passed to MeasureItemSetTSModeForm as the coordinate page
        /// visibility.
        /// </summary>
        protected internal bool IsVisibleCoordinatePage {
            get { return false; }
        }

        #endregion

        #region Constractor
        /// <summary>
        /// Runs only InitializeComponent. Unlike the public constructor, it assigns no Station and
        /// adds no user pages.
        /// </summary>
        protected TSModeForm() {

            InitializeComponent();
        }

        /// <summary>
        /// When mode is true, AddUserPage is skipped, so none of the four result pages below are
        /// added to ListData. The index lookups in CalcCreateView and SetTitleInfo then write only
        /// into entries that exist.
        /// </summary>
        public TSModeForm(bool mode) {    

            try {
                // Any exception is reported through ExceptionMessage and swallowed, so the form is
                // still created. The finally block restores the cursor on both paths.
                Cursor.Current = Cursors.WaitCursor;

                InitializeComponent();

                {   // デフォルト用
                    // Default station with instrument coordinate (0, 0, 0) and instrument height
                    // 0. Station holds usable values before Show calls SetupStation to copy a real
                    // station over it.
                    var station = new Station();
                    station.SetInstrumentCoordinate(new MobileCommon.Coordinate(0d, 0d, 0d));
                    station.SetInstrumentHeight((MobileCommon.Distance)0d);
                    Station = station;
                }

                // ReadCorrection runs after the assignment, so it acts on the default station
                // built just above.
                Station.ReadCorrection();

                // 座標ページ非表示
                UnVisibleCoordinatePage = true;
                base.ViewControl.ControlAngle.Visible = true;

                // TMode退避⇒TSModeからはTMode起動無→PointName非表示
                base.ViewControl.ControlOK_AfterMsr.Enabled = false;
                // Both OK buttons and the point name controls are hidden. ControlOK_AfterMsr is
                // also disabled.
                base.ViewControl.ControlOK.Visible          = false;
                base.ViewControl.ControlOK_AfterMsr.Visible = false;
                base.ViewControl.ControlPointName.Visible   = false;
                base.ViewControl.ControlPointNameLabel.Visible = false;

                if (!mode) {
                    AddUserPage();
                }
            }
            catch (Exception excpt) {
                Cursor.Current = Cursors.Default;
                UIParts.ExceptionMessage.Show(excpt);
            }
            finally {
                Cursor.Current = Cursors.Default;
            }
        }

        #region AddUserPage

        /// <summary> ユーザー定義ページを追加する </summary>
        private void AddUserPage() {

            // Four pages are added in the order PageAdd0 to PageAdd3. Pages 0 and 2 show rSD, rVD
            // and rHD as distances, and pages 1 and 3 show rHA, rVP and rGD as angle and slope
            // values. The fourth column of each page has an empty title and Title.None.
            // SetTitleInfoMain can later overwrite these titles from the measure items using the
            // same type mappings.
            var msrDataTool = new MeasureDataTool();
            msrDataTool.SetDefaultTitleString();
            msrDataTool.ListTitleF1[0] = Properties.Resources.Items_rSD;
            msrDataTool.ListTitleF1[1] = Properties.Resources.Items_rVD;
            msrDataTool.ListTitleF1[2] = Properties.Resources.Items_rHD;
            msrDataTool.ListTitleF1[3] = string.Empty;
            msrDataTool.ListTitleF2[0] = MeasureDataTool.Title.rSD;
            msrDataTool.ListTitleF2[1] = MeasureDataTool.Title.rVD;
            msrDataTool.ListTitleF2[2] = MeasureDataTool.Title.rHD;
            msrDataTool.ListTitleF2[3] = MeasureDataTool.Title.None;
            msrDataTool.ListViewType[0] = MeasureDataTool.MeasureViewType.Distance;
            msrDataTool.ListViewType[1] = MeasureDataTool.MeasureViewType.Distance;
            msrDataTool.ListViewType[2] = MeasureDataTool.MeasureViewType.Distance;
            msrDataTool.ListViewType[3] = MeasureDataTool.MeasureViewType.None;
            msrDataTool.MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.PageAdd0;
            this.ListData.Add(msrDataTool);

            var msrDataTool2 = new MeasureDataTool();
            msrDataTool2.ListTitleF1[0] = Properties.Resources.Items_rHA;
            msrDataTool2.ListTitleF1[1] = Properties.Resources.Items_rVP;
            msrDataTool2.ListTitleF1[2] = Properties.Resources.Items_rGD;
            msrDataTool2.ListTitleF1[3] = string.Empty;
            msrDataTool2.ListTitleF2[0] = MeasureDataTool.Title.rHA;
            msrDataTool2.ListTitleF2[1] = MeasureDataTool.Title.rVP;
            msrDataTool2.ListTitleF2[2] = MeasureDataTool.Title.rGD;
            msrDataTool2.ListTitleF2[3] = MeasureDataTool.Title.None;
            msrDataTool2.ListViewType[0] = MeasureDataTool.MeasureViewType.Angle;
            msrDataTool2.ListViewType[1] = MeasureDataTool.MeasureViewType.SlopeVP;
            msrDataTool2.ListViewType[2] = MeasureDataTool.MeasureViewType.SlopeGP;
            msrDataTool2.ListViewType[3] = MeasureDataTool.MeasureViewType.None;
            msrDataTool2.MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.PageAdd1;
            this.ListData.Add(msrDataTool2);

            var msrDataTool3 = new MeasureDataTool();
            msrDataTool3.ListTitleF1[0] = Properties.Resources.Items_rSD;
            msrDataTool3.ListTitleF1[1] = Properties.Resources.Items_rVD;
            msrDataTool3.ListTitleF1[2] = Properties.Resources.Items_rHD;
            msrDataTool3.ListTitleF1[3] = string.Empty;
            msrDataTool3.ListTitleF2[0] = MeasureDataTool.Title.rSD;
            msrDataTool3.ListTitleF2[1] = MeasureDataTool.Title.rVD;
            msrDataTool3.ListTitleF2[2] = MeasureDataTool.Title.rHD;
            msrDataTool3.ListTitleF2[3] = MeasureDataTool.Title.None;
            msrDataTool3.ListViewType[0] = MeasureDataTool.MeasureViewType.Distance;
            msrDataTool3.ListViewType[1] = MeasureDataTool.MeasureViewType.Distance;
            msrDataTool3.ListViewType[2] = MeasureDataTool.MeasureViewType.Distance;
            msrDataTool3.ListViewType[3] = MeasureDataTool.MeasureViewType.None;
            msrDataTool3.MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.PageAdd2;
            this.ListData.Add(msrDataTool3);

            var msrDataTool4 = new MeasureDataTool();
            msrDataTool4.ListTitleF1[0] = Properties.Resources.Items_rHA;
            msrDataTool4.ListTitleF1[1] = Properties.Resources.Items_rVP;
            msrDataTool4.ListTitleF1[2] = Properties.Resources.Items_rGD;
            msrDataTool4.ListTitleF1[3] = string.Empty;
            msrDataTool4.ListTitleF2[0] = MeasureDataTool.Title.rHA;
            msrDataTool4.ListTitleF2[1] = MeasureDataTool.Title.rVP;
            msrDataTool4.ListTitleF2[2] = MeasureDataTool.Title.rGD;
            msrDataTool4.ListTitleF2[3] = MeasureDataTool.Title.None;
            msrDataTool4.ListViewType[0] = MeasureDataTool.MeasureViewType.Angle;
            msrDataTool4.ListViewType[1] = MeasureDataTool.MeasureViewType.SlopeVP;
            msrDataTool4.ListViewType[2] = MeasureDataTool.MeasureViewType.SlopeGP;
            msrDataTool4.ListViewType[3] = MeasureDataTool.MeasureViewType.None;
            msrDataTool4.MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.PageAdd3;
            this.ListData.Add(msrDataTool4);

            // 前回表示していたページを表示する
            base.MeasurePageIndex = GetTSModeActivePage();
        }

        #endregion

        #region GetTSModeActivePage/SetTSModeActivePage

        /// <summary> TSMode用のパラメータを取得する(現在表示しているページ情報を取得する) </summary>
        /// <returns> 現在表示しているページ(MeasurePageIndex) </returns>
        private MeasureDataTool.MeasurePageIndexType GetTSModeActivePage() {
            // PageAdd0 is the default handed to RegistryMgr.GetValue for App\TSMode
            // ActivePageIndex. The stored int is cast directly to the page enum.
            MeasureDataTool.MeasurePageIndexType defValue = MeasureDataTool.MeasurePageIndexType.PageAdd0;

            int no = (int)MobileCommon.RegistryMgr.GetValue("App\\TSMode", "ActivePageIndex", (int)defValue);
            return (MeasureDataTool.MeasurePageIndexType)no;
        }

        /// <summary> TSMode用のパラメータを保存する(現在表示しているページ情報を保存する) </summary>
        /// <param name="index"> 現在表示しているページ(MeasurePageIndex) </param>
        private void SetTSModeActivePage(MeasureDataTool.MeasurePageIndexType index) {
            MobileCommon.RegistryMgr.SetValue("App\\TSMode", "ActivePageIndex", (int)index);
        }

        #endregion

        #endregion

        /// <summary>
        /// Copies HA and VA from tsControl into TSRawData, then refreshes user page data, view
        /// strings and data strings in that order, so each step sees the new angles. A
        /// BasicCalc2DException shows its own message in an error box; any other exception goes
        /// through ExceptionMessage.
        /// </summary>
        protected override void OnAngleChanged() {
            
            try {
                var msrData = tsControl.MeasureAngleData;
                TSRawData.SetAngle(msrData.HA, msrData.VA);

                // 計算・表示
                UserAddPageDataToListDspData();
                CreateViewString(TSRawData);
                SetDataString();
            }
            catch (BasicCalc2DException ex) {
                // 角度Oorエラー時の表示
                UIParts.MesBox.Show(ex.Message, MessageBoxIcon.Error);
                return;
            }
            catch (Exception excpt) {
                UIParts.ExceptionMessage.Show(excpt);
                return;
            }
        }

        /// <summary> Guide画面で処理を分けるため再度ボタンClickイベントを実装 </summary>
        protected override void OnButtonAngleClick(object sender, EventArgs e) {

            // base.Hide is used here, not this class's Hide, so OnHided is not raised while the
            // angle dialog is open.
            base.Hide();

            // Condition-change handling is blocked only while the dialog runs. After OK, the
            // station is marked as not set up and its back-sight angle is emptied before the form
            // is shown again.
            BlockMsrConditionChanged = true;
            using (var angleForm = new HorizontalAngleForm(dataCenterComponent.DataCenter, false)) {
                {   // 水平角設定
                    if (angleForm.ShowDialog() == DialogResult.OK) {

                        Station.SetSetupDone(false);
                        Station.SetBackSightAngle(MobileCommon.Angle.DataEmpty);
                    }
                }
            }
            BlockMsrConditionChanged = false;

            base.Show();

        }

        #region OnFace2TopDrawString

        protected override void OnFace2TopDrawString() {

            // 未使用(TSMode, TMode用)
        }

        #endregion

        #region OnSetViewPageNum

        protected override void OnSetViewPageNum() {

            try {

                // Base page handling runs first. Then label_Message is chosen from MsrPage: 4 or 5
                // gives MsrCaption_RadiationF1, 6 or 7 gives MsrCaption_ContinuanceF1, and any
                // other page clears the text. Pages 4-7 use the same numbers as the measure-item
                // indices that CalcCreateView and SetTitleInfo read.
                base.OnSetViewPageNum();

                // レーザーON/OFF用メッセージを設定する
                if (MsrPage == 4
                    || MsrPage == 5) {

                    this.label_Message.Text = Properties.Resources.MsrCaption_RadiationF1;
                }
                // 追尾モードメッセージを設定する
                else if (MsrPage == 6
                    || MsrPage == 7) {

                    this.label_Message.Text = Properties.Resources.MsrCaption_ContinuanceF1;
                }
                else {

                    this.label_Message.Text = string.Empty;
                }
            }
            catch (Exception excpt) {

                UIParts.ExceptionMessage.Show(excpt);
                return;
            }
        }

        #endregion

        #region OnButtonSetup/OnSetHAngleOffset

        protected override void OnButtonSetupClick(object sender, EventArgs e) {

            // base.Hide wraps the base setup handler, so OnHided is not raised. The form then
            // reappears through the parameterless Show, which does not run SetupStation again.
            base.Hide();
            {
                base.OnButtonSetupClick(sender, e);
            }
            this.Show();
        }

        /// <summary> 水平角オフセットを設定用 </summary>
        protected virtual void OnSetHAngleOffset() {

            // Blocks condition-change handling only around the SetHAngleOffset call, which writes
            // back the offset read in OnPageLoad.
            BlockMsrConditionChanged = true;

            tsControl.SetHAngleOffset(m_HAAngleOffset);

            BlockMsrConditionChanged = false;
        }

        #endregion

        #region Event Handler

        private void form_ButtonCancel_Click(object sender, EventArgs e) {
            
            // Cancel is ignored while IsMeasureing reports true. Otherwise the session ends
            // through TSModeEnd.
            try {

                // 観測中でなければ画面終了する
                if (!IsMeasureing()) {

                    TSModeEnd();
                }
            }
            catch (Exception excpt) {
                
                UIParts.ExceptionMessage.Show(excpt);
                return;
            }
        }

        /// <summary> TSMode終了時 </summary>
        private void TSModeEnd() {

            // 一連の測定が新規観測点で行われたかを保存する
            m_IsNormalPoint = false;

            // Clear runs before the form is hidden or closed. A form that was shown through
            // Show(callBack, station) is hidden with this class's Hide, which raises OnHided; any
            // other form is closed.
            this.Clear();

            if (this.m_IsShowFlag) {
                this.Hide();
            }
            else {
                this.Close();
            }
        }

        /// <summary>
        ///  PDLから計測値を受け取る.
        /// </summary>
        private void form_MeasureDataRecv(object sender, MeasureEventArgs e) {

            // A reading is used only while IsMeasureing is true. If the target height control is
            // hidden, TargetHeight is forced to 0 before CalcAll, so a value the user cannot see
            // is not carried into the calculation.
            try {

                if (IsMeasureing()) {

                    if (!this.ViewControl.ControlTargetHeight.Visible) {

                        e.TSRawData.TargetHeight = (MobileCommon.Distance)0d;
                    }

                    CalcAll(e.TSRawData);

                    CreateViewString(e.TSRawData);
                }
            }
            catch (BasicCalc2DException cEx) {
                // The BasicCalc2DException text goes into an error message box, and the reading is
                // dropped without a rethrow.
                UIParts.MesBox.Show(cEx.Message, MessageBoxIcon.Error);
            }
            catch (Exception excpt) {

                UIParts.ExceptionMessage.Show(excpt);
                return;
            }
        }

        /// <summary> 測定中か判定を行う </summary>
        private bool IsMeasureing() {
            
            // E1:実際の状態で確認
            var prm = new DebugPrmIO();
            // DebugPrmIO is read on every call, so a changed CommWay applies at once. With
            // DebugWay.Release, the answer comes from tsControl's distance status. Every other
            // CommWay reports measuring, so readings are processed and Cancel is ignored as if a
            // measurement were always running.
            prm.Read();
            if (prm.CommWay == DebugWay.Release) {
                if (tsControl.MeasureDistStatus.Measuring == MobileComm.TSControl.MeasuringType.Measuring) {
                    return true;
                }
            }
            else {
                // E2.E3:無条件で実行
                return true;
            }
            return false;
        }

        #region CalcAll

        private void CalcAll(TSRawData tsRawData) {

            // A reading without a slope distance is ignored. Example: the instrument is at (0, 0,
            // 0) and the first reading lands at (10, 0, 0). Both pairs are computed from the
            // instrument, and m_CoordRef becomes (10, 0, 0). After completion, a reading at (10,
            // 5, 0) is computed against reference (10, 0, 0) and previous (10, 0, 0).
            if (tsRawData.SlopeDistance != MobileCommon.Distance.DataEmpty) {

                if (!m_IsNormalPoint) {

                    m_CoordRef  = GetInstrumentCoordinate(this.Station);
                    m_CoordPrev = GetInstrumentCoordinate(this.Station);
                    
                    CalcCreateView(tsRawData);
                    m_CoordRef = m_CoordMsr;        // 再観測で座標計算をするため再設定
                }
                else {
                    CalcCreateView(tsRawData);
                }
            }
        }
        /// <summary> 機械点座標を取得する(標高が無い場合は0) </summary>
        private static MobileCommon.Coordinate GetInstrumentCoordinate(Station input) {

            // A DataEmpty elevation becomes 0, while N and E are used as they are. For example, N
            // 100, E 200 and Z empty give (100, 200, 0). A new Coordinate is built on each call.
            MobileCommon.Distance tmpZ = input.InstrumentCoordinate.Z;
            MobileCommon.Distance z = (tmpZ == MobileCommon.Distance.DataEmpty) ? (MobileCommon.Distance)0d : tmpZ;
            return new MobileCommon.Coordinate((double)input.InstrumentCoordinate.N, (double)input.InstrumentCoordinate.E, (double)z);
        }

        #endregion

        #region CalcCreateView

        /// <summary> 2D座標を比・方位を計算して出力用に置き換える(基本部分) </summary>
        private void CalcCreateView(TSRawData tsRawData) {

            // The instrument coordinate with Z defaulted to 0 is set on calcStation, not on
            // this.Station. GetTargetCoordinate then turns the reading into m_CoordMsr.
            var calcStation = new Station(this.Station);
            var calcCoordI = GetInstrumentCoordinate(this.Station);
            calcStation.SetInstrumentCoordinate(calcCoordI);
            m_CoordMsr = calcStation.GetTargetCoordinate(tsRawData);

            var rdmResult = new CalcRdmResult();

            CalcBasicCalc2D.Status status;

            // 基準点を座標を使用
            status = CalcRdm(m_CoordRef, out rdmResult);
            // listData refers to the same List object as this.ListData, so both calls write into
            // its entries. The first call fills entries 0-1 from items 4-5, and the second fills
            // entries 2-3 from items 6-7.
            var listData = this.ListData;
            // 測定点の表示
            CalcCreateView(rdmResult, status, mode:false, measureItems:m_Prm.MeasureItems, listData:ref listData);

            // 直前の測定を基準点とした結果
            status = CalcRdm(m_CoordPrev, out rdmResult);
            // 第2測定点の表示
            CalcCreateView(rdmResult, status, mode:true, measureItems:m_Prm.MeasureItems, listData:ref listData);
        }

        private void CalcCreateView(CalcRdmResult data, CalcBasicCalc2D.Status status, int index) {

            if (status == CalcBasicCalc2D.Status.General) {

                if (0 <= index && index < ListData.Count) {
                    this.ListData[index].SetMsrData(0, data.rSd);
                    this.ListData[index].SetMsrData(1, data.rVd);
                    this.ListData[index].SetMsrData(2, data.rHd);
                    index++;
                    this.ListData[index].SetMsrData(0, data.rHa);
                    this.ListData[index].SetMsrData(1, AppResources.ToString_rVp(data.rVp));
                    this.ListData[index].SetMsrData(2, AppResources.ToString_rGd(data.rGd, true));
                }
            }
            else {  // NotPoint

                if (0 <= index && index < ListData.Count) {
                    MobileCommon.Distance zeroDist = (MobileCommon.Distance)0d;

                    this.ListData[index].SetMsrData(0, zeroDist);
                    this.ListData[index].SetMsrData(1, zeroDist);
                    this.ListData[index].SetMsrData(2, zeroDist);
                    index++;
                    this.ListData[index].SetMsrData(0, (MobileCommon.Angle)0d);
                    this.ListData[index].SetMsrData(1, AppResources.ToString_rVp((double)(MobileCommon.Distance)101d));
                    this.ListData[index].SetMsrData(2, AppResources.ToString_rGd((MobileCommon.Distance)1001d));
                }
            }
        }

        private CalcBasicCalc2D.Status CalcRdm(MobileCommon.Coordinate coordOrg, out CalcRdmResult rdmResult) {

            CalcBasicCalc2D.Status status = CalcBasicCalc2D.Status.General;
            // CalcRdmMain always replaces the initial General status. rdmResult holds what it
            // computes between coordOrg and m_CoordMsr.
            status = CalcBasicCalc2D.CalcRdmMain(coordOrg, m_CoordMsr, out rdmResult);
            return status;
        }

        #region CalcCreateView
        private static bool CalcCreateView(CalcRdmResult data, CalcBasicCalc2D.Status status, bool mode, List<MeasureItemPrmIO.MeasureItemPrm> measureItems, ref List<ListMeasureData> listData) {

            // mode picks the pair. False reads measure items 4 and 5 and writes ListData 0 and 1;
            // true reads items 6 and 7 and writes ListData 2 and 3. If either lookup finds nothing
            // in range, the pair is skipped without error.
            int startIndex = mode ? 6 : 4;
            var eIndex = mode ? 2 : 0;
            if (measureItems != null && listData != null) {
                var tmpItemPm    = GetMeasureItemPrm2(measureItems, startIndex);
                var tmpView      = GetListMeasureData2(listData, startIndex:eIndex);
                if (tmpItemPm != null && tmpView != null) {

                    CalcCreateViewMain(data, status, tmpItemPm, ref tmpView);
                }
            }
            return false;
        }

        private static bool CalcCreateViewMain(CalcRdmResult data, CalcBasicCalc2D.Status status, List<MeasureItemPrmIO.MeasureItemPrm> measureItems, ref List<ListMeasureData> listData) {

            if (measureItems != null && listData != null) {

                for (int i = 0; i < measureItems.Count; i++) {

                    // Items and views are paired by position in the two short lists. Each ListItem
                    // entry names the value for that column: for example, ListItem [rSD, rHA]
                    // writes rSd to column 0 and rHa to column 1. An item without ListItem, or
                    // without a view, is skipped.
                    var itemPrm = GetMeasureItemPrm(list: measureItems, index: i);
                    // メモ:未使用(空白部分用)のListDataの参照も有るので範囲外チェック|またVisibleがFalseの場合も参照するため
                    var view = GetListMeasureData(list: listData, index: i);
                    if (itemPrm.ListItem != null && view != null) {

                        for (int idx = 0; idx < itemPrm.ListItem.Count; idx++) {
                            var type = itemPrm.ListItem[idx];
                            SetMsrData(idx, data, status, type, ref view);
                        }
                    }
                }
                return true;
            }
            return false;
        }

        private static bool SetMsrData(int index, CalcRdmResult data, CalcBasicCalc2D.Status status, MeasureDataTool.MeasureViewItemsType type, ref ListMeasureData msrData) {

            // Types other than the six handled here leave the column untouched. When status is not
            // General, distances and rHA show 0, while rVP and rGD show the fixed values 101 and
            // 1001 through the same formatters used for real results.
            switch (type) {
                default:
                    break;
                case MeasureDataTool.MeasureViewItemsType.rSD:
                case MeasureDataTool.MeasureViewItemsType.rHD:
                case MeasureDataTool.MeasureViewItemsType.rVD:
                    MobileCommon.Distance dist;
                    dist = GetRdmResultDistance(data, status, type);
                    SetMsrData(index, dist, ref msrData);
                    break;
                case MeasureDataTool.MeasureViewItemsType.rHA:
                    MobileCommon.Angle angle;
                    angle = GetRdmResultAngle(data, status, type);
                    SetMsrData(index, angle, ref msrData);
                    break;
                case MeasureDataTool.MeasureViewItemsType.rVP:
                    string strVp;
                    strVp = (status == CalcBasicCalc2D.Status.General) ? AppResources.ToString_rVp(data.rVp) : AppResources.ToString_rVp((double)(MobileCommon.Distance)101d);
                    SetMsrData(index, strVp, ref msrData);
                    break;
                case MeasureDataTool.MeasureViewItemsType.rGD:
                    string strGd;
                    strGd = (status == CalcBasicCalc2D.Status.General) ? AppResources.ToString_rGd(data.rGd, true) : AppResources.ToString_rGd((MobileCommon.Distance)1001d);
                    SetMsrData(index, strGd, ref msrData);
                    break;
            }
            return true;
        }

        /// <summary>
        /// The three overloads differ only in value type. Each writes only when msrData is not
        /// null, and each returns whether it wrote.
        /// </summary>
        private static bool SetMsrData(int index, MobileCommon.Distance data, ref ListMeasureData msrData) {
            if (msrData != null) {
                msrData.SetMsrData(index, data);
                return true;
            }
            return false;
        }

        private static bool SetMsrData(int index, MobileCommon.Angle data, ref ListMeasureData msrData) {
            if (msrData != null) {
                msrData.SetMsrData(index, data);
                return true;
            }
            return false;
        }

        private static bool SetMsrData(int index, string data, ref ListMeasureData msrData) {
            if (msrData != null) {
                msrData.SetMsrData(index, data);
                return true;
            }
            return false;
        }

        /// <summary>
        /// A non-General status gives 0 for every type. A General status with a type that has no
        /// mapping gives DataEmpty.
        /// </summary>
        private static MobileCommon.Distance GetRdmResultDistance(CalcRdmResult data, CalcBasicCalc2D.Status status, MeasureDataTool.MeasureViewItemsType type) {
            if (status == CalcBasicCalc2D.Status.General) {
                switch (type) {
                    case MeasureDataTool.MeasureViewItemsType.rGD:
                        return data.rGd;
                    case MeasureDataTool.MeasureViewItemsType.rHD:
                        return data.rHd;
                    case MeasureDataTool.MeasureViewItemsType.rSD:
                        return data.rSd;
                    case MeasureDataTool.MeasureViewItemsType.rVD:
                        return data.rVd;
                    default:
                        return MobileCommon.Distance.DataEmpty;
                }
            }
            return (MobileCommon.Distance)0d;
        }

        /// <summary>
        /// Called from SetMsrData for rHA only. A non-General status gives angle 0; a General
        /// status with a type that has no mapping gives DataEmpty.
        /// </summary>
        private static MobileCommon.Angle GetRdmResultAngle(CalcRdmResult data, CalcBasicCalc2D.Status status, MeasureDataTool.MeasureViewItemsType type) {
            if (status == CalcBasicCalc2D.Status.General) {
                switch (type) {
                    case MeasureDataTool.MeasureViewItemsType.rHA:
                        return data.rHa;
                    case MeasureDataTool.MeasureViewItemsType.rVP:
                        return data.rVp;
                    default:
                        return MobileCommon.Angle.DataEmpty;
                }
            }
            return (MobileCommon.Angle)0d;
        }

        /// <summary> 2件分の表示アイテム情報を取得する </summary>
        /// <param name="listInput">読み込む設定情報</param>
        /// <param name="startIndex">読み込み始める列</param>
        private static List<MeasureItemPrmIO.MeasureItemPrm> GetMeasureItemPrm2(List<MeasureItemPrmIO.MeasureItemPrm> listInput,int startIndex) {

            // Checks exactly two indices, startIndex and startIndex + 1, and keeps those in range.
            // The result list is created on the first hit, so null means neither index exists. For
            // example, with six items, startIndex 4 returns items 4 and 5, and startIndex 6
            // returns null.
            List<MeasureItemPrmIO.MeasureItemPrm> result = null;
            // 範囲チェックにリストが無い場合はnullで返す
            if (listInput != null) {
                for (int i = startIndex; i < (startIndex + 2); i++) {

                    var tmp = GetMeasureItemPrm(list: listInput, index: i);
                    if (tmp != null) {
                        if (result == null) { result = new List<MeasureItemPrmIO.MeasureItemPrm>(); }
                        result.Add(tmp);
                    }
                }
            }
            return result;
        }
        /// <summary> 取得した設定に対応する、2件分のビュー表示用データを取得する </summary>
        private static List<ListMeasureData> GetListMeasureData2(List<ListMeasureData> listInput, int startIndex) {

            // Uses the same two-index scan on ListData. If only entries 0 and 1 exist, startIndex
            // 2 returns null, and the second pair is neither titled nor filled.
            List<ListMeasureData> result = null;
            // 範囲チェックにリストが無い場合はnullで返す
            if (listInput != null) {
                for (int i = startIndex; i < (startIndex + 2); i++) {

                    var tmp = GetListMeasureData(list: listInput, index: i);
                    if (tmp != null) {
                        if (result == null) { result = new List<ListMeasureData>(); }
                        result.Add(tmp);
                    }
                }
            }
            return result;
        }
        /// <summary> 表示する項目を返す </summary>
        private static MeasureItemPrmIO.MeasureItemPrm GetMeasureItemPrm(List<MeasureItemPrmIO.MeasureItemPrm> list, int index) {

            // Returns null instead of throwing for a null list or an index outside 0 to Count - 1.
            // The two-index scans and the per-item loops rely on this to skip missing entries.
            if (list != null) {
                if (0 <= index && index < list.Count) {
                    return list[index];
                }
            }
            return null;
        }
        /// <summary> 対応する行の項目内容を返す </summary>
        private static ListMeasureData GetListMeasureData(List<ListMeasureData> list, int index) {

            // Same range rule as GetMeasureItemPrm, applied to view entries.
            if (list != null) {
                if (0 <= index && index < list.Count) {
                    return list[index];
                }
            }
            return null;
        }
        #endregion

        #endregion

        #endregion

        private bool form_Measure_Completed(object sender, MeasureEventArgs e) {

            try {

                // An exception from SetMeasureCompleted is reported and swallowed. The handler
                // returns false on both paths.
                SetMeasureCompleted();
            }
            catch (Exception excpt) {

               UIParts.ExceptionMessage.Show(excpt);
               return false;
            }
            return false;
        }

        private void SetMeasureCompleted() {

            // Only the first completion moves the reference base to the measured point, while
            // every completion moves the previous base. After points A, B and C are completed, a
            // new reading is measured from A in the first pair and from C in the second.
            if (!m_IsNormalPoint) {
                // 基準点を測定点に切り替える
                m_CoordRef = m_CoordMsr;
                m_IsNormalPoint = true;
            }
            // 直前の測定点情報を記憶する
            m_CoordPrev = m_CoordMsr;
        }

        private void form_ButtonMeasure_Click(object sender, EventArgs e) {

            try {

                // A click while the instrument is measuring and AverageCount is 0 counts as a
                // completed point, the same as the MeasureCompleted event.
                if (this.TargetSetData.AverageCount == 0                                        // AveragingCountが操作されていない
                    && tsControl.MeasureDistStatus.Measuring == MobileComm.TSControl.MeasuringType.Measuring) { // レーザー点上で観測中

                    SetMeasureCompleted();
                }
            }
            catch (Exception excpt) {
                UIParts.ExceptionMessage.Show(excpt);
                return;
            }
        }

        protected override void OnPageLoad() {

            try {

                base.OnPageLoad();

                // The offset is read after base.OnPageLoad. The current station's InstrumentHeight
                // is copied only if that station is set up and both its elevation and its height
                // are present; otherwise this.Station keeps the height it already has.
                m_HAAngleOffset = tsControl.GetHAngleOffset();

                // カレント局の設定が完了している場合は要素を取得する
                Station current = dataCenterComponent.DataCenter.CurrentStation;
                if (current.SetupDone) {

                    // 機械高
                    if (current.InstrumentCoordinate.Z != MobileCommon.Distance.DataEmpty
                        && current.InstrumentHeight != MobileCommon.Distance.DataEmpty) {

                        this.Station.SetInstrumentHeight(current.InstrumentHeight);
                    }
                }

                // 表示項目情報をRegly読み込み読み込む
                ReadListDspDataFromReg();
            }
            catch (Exception excpt) {

                UIParts.ExceptionMessage.Show(excpt);
                return;
            }
        }

        /// <summary> 自アクティブ化完了時に処理する(Show(bool)の代わり) </summary>
        protected override void OnActivated() {

            try {

                // 表示項目情報をRegly読み込み読み込む
                ReadListDspDataFromReg();
                // Display settings are reloaded before base.OnActivated runs, so base activation
                // works with the current visibility and titles.
                base.OnActivated();
            }
            catch (Exception excpt) {

                UIParts.ExceptionMessage.Show(excpt);
                return;
            }
        }

        #region 表示項目情報をRegly読み込み読み込む

        /// <summary> 表示項目情報(TSModeのみ)をRegly読み込み読み込む </summary>
        private void ReadListDspDataFromReg() {

            // Nothing changes when m_Prm.Read returns false. On success, Visible is copied into
            // ListDspData by position, and the ListData titles are rebuilt for both result pairs.
            if (m_Prm.Read(MeasureItemPrmIO.ModeType.TSMode)) {
                var tmpList = this.ListDspData;
                ReadListDspDataFromReg(measureItems: m_Prm.MeasureItems, listDspData: ref tmpList);

                var tmpTitle = this.ListData;
                SetTitleInfo(measureItems: m_Prm.MeasureItems, listData: ref tmpTitle);
            }
        }

        #region ReadListDspDataFromReg

        /// <summary> Visibleのみ情報を取得する </summary>
        private static bool ReadListDspDataFromReg(List<MeasureItemPrmIO.MeasureItemPrm> measureItems, ref List<MeasureDataTool> listDspData) {

            if (measureItems != null && listDspData != null) {
                for (int i = 0; i < measureItems.Count; i++) {

                    var tmpData = GetMeasureItemPrm(measureItems, i);
                    // Entries are matched by index. Null items, and items past the end of
                    // ListDspData, are skipped; ListDspData entries with no matching item keep
                    // their Visible value.
                    if (tmpData != null && 0 <= i && i < listDspData.Count) {
                        listDspData[i].Visible = tmpData.Visible;
                    }
                }
                return true;
            }
            return false;
        }

        #endregion

        #region SetTitleInfo

        private static bool SetTitleInfo(List<MeasureItemPrmIO.MeasureItemPrm> measureItems, ref List<ListMeasureData> listData) {

            // The first pair (items 4-5 into ListData 0-1) is titled before the second (items 6-7
            // into ListData 2-3). The two calls touch different entries.
            SetTitleInfo(mode: false, measureItems: measureItems, listData: ref listData);
            SetTitleInfo(mode: true, measureItems: measureItems, listData: ref listData);
            return true;
        }

        private static bool SetTitleInfo(bool mode, List<MeasureItemPrmIO.MeasureItemPrm> measureItems, ref List<ListMeasureData> listData) {

            // Uses the same index mapping as the static CalcCreateView, so titles and values land
            // in the same ListData entries.
            int startIndex = mode ? 6 : 4;
            var index = mode ? 2 : 0;
            if (measureItems != null && listData != null) {
                var tmpItemPm = GetMeasureItemPrm2(measureItems, startIndex);
                var tmpView   = GetListMeasureData2(listData, startIndex: index);
                if (tmpItemPm != null && tmpView != null) {

                    for (int i = 0; i < tmpItemPm.Count; i++) {

                        // メモ:未使用(空白部分用)のListDataの参照も有るので範囲外チェック|またVisibleがFalseの場合も参照するため
                        var tmp  = GetListMeasureData(tmpView, i);
                        var prm  = GetMeasureItemPrm(tmpItemPm, i);
                        if (prm != null && tmp != null) {
                            SetTitleInfoMain(prm, ref tmp);
                        }
                    }
                    return true;
                }
            }
            return false;
        }

        private static bool SetTitleInfoMain(MeasureItemPrmIO.MeasureItemPrm itemPrm, ref ListMeasureData msrData) {

            if (itemPrm != null && msrData != null) {

                // The column index follows the ListItem order. For example, ListItem [rHA, rVP,
                // rGD] gives titles rHA, rVP and rGD with view types Angle, SlopeVP and SlopeGP,
                // the same layout AddUserPage gives pages 1 and 3.
                for (int index = 0; index < itemPrm.ListItem.Count; index++) {

                    var type = itemPrm.ListItem[index];
                    msrData.ListTitleF1[index] = GetTitleF1String(type);
                    msrData.ListTitleF2[index] = GetTitleF2String(type);
                    msrData.ListViewType[index] = GetTitleViewType(type);
                }
                return true;
            }
            return false;
        }

        private static string GetTitleF1String(MeasureDataTool.MeasureViewItemsType type) {

            // The three mappers cover the same six types. Any other type gives an empty title,
            // Title.None and MeasureViewType.None, matching the empty fourth column in
            // AddUserPage.
            switch (type) {
                case MeasureDataTool.MeasureViewItemsType.rGD:
                    return Properties.Resources.Items_rGD;
                case MeasureDataTool.MeasureViewItemsType.rHA:
                    return Properties.Resources.Items_rHA;
                case MeasureDataTool.MeasureViewItemsType.rHD:
                    return Properties.Resources.Items_rHD;
                case MeasureDataTool.MeasureViewItemsType.rSD:
                    return Properties.Resources.Items_rSD;
                case MeasureDataTool.MeasureViewItemsType.rVD:
                    return Properties.Resources.Items_rVD;
                case MeasureDataTool.MeasureViewItemsType.rVP:
                    return Properties.Resources.Items_rVP;
                default:
                    return string.Empty;
            }
        }

        private static MeasureDataTool.Title GetTitleF2String(MeasureDataTool.MeasureViewItemsType type) {

            switch (type) {
                case MeasureDataTool.MeasureViewItemsType.rGD:
                    return MeasureDataTool.Title.rGD;
                case MeasureDataTool.MeasureViewItemsType.rHA:
                    return MeasureDataTool.Title.rHA;
                case MeasureDataTool.MeasureViewItemsType.rHD:
                    return MeasureDataTool.Title.rHD;
                case MeasureDataTool.MeasureViewItemsType.rSD:
                    return MeasureDataTool.Title.rSD;
                case MeasureDataTool.MeasureViewItemsType.rVD:
                    return MeasureDataTool.Title.rVD;
                case MeasureDataTool.MeasureViewItemsType.rVP:
                    return MeasureDataTool.Title.rVP;
                default:
                    return MeasureDataTool.Title.None;
            }
        }

        private static MeasureDataTool.MeasureViewType GetTitleViewType(MeasureDataTool.MeasureViewItemsType type) {

            switch (type) {
                case MeasureDataTool.MeasureViewItemsType.rGD:
                    return MeasureDataTool.MeasureViewType.SlopeGP;
                case MeasureDataTool.MeasureViewItemsType.rHA:
                    return MeasureDataTool.MeasureViewType.Angle;
                case MeasureDataTool.MeasureViewItemsType.rHD:
                case MeasureDataTool.MeasureViewItemsType.rSD:
                case MeasureDataTool.MeasureViewItemsType.rVD:
                    return MeasureDataTool.MeasureViewType.Distance;
                case MeasureDataTool.MeasureViewItemsType.rVP:
                    return MeasureDataTool.MeasureViewType.SlopeVP;
                default:
                    return MeasureDataTool.MeasureViewType.None;
            }
        }
        #endregion

        #endregion

        #region FindFirstPage

        protected override void OnFindFirstPage(MeasureDataTool.MeasurePageIndexType page, MeasureItemPrmIO.ModeType typeVisible) {

            // typeVisible is ignored. The first page is found from TSMode items read fresh here,
            // not from m_Prm.
            var view = new MeasureItemPrmIO();
            view.Read(MeasureItemPrmIO.ModeType.TSMode);
            FindFirstPage(page, view.MeasureItems);
        }

        protected override void OnReadViewItems(int index, MeasureDataTool output, MeasureItemPrmIO.ModeType typeVisible) {

            // Passes TSMode to the base method, whatever typeVisible the caller supplied.
            base.OnReadViewItems(index, output, MeasureItemPrmIO.ModeType.TSMode);
        }
        #endregion

        #region HardSetup/ViewItemm Click

        private void menuItem_HardSetup_Click(object sender, EventArgs e) {

            try {
                // Sends the fixed message 1280 with arguments 2 and 0 through the Win32
                // SendMessage wrapper to the status bar handle held by UIParts.BaseForm.
                MobileCommon.Win32API.SendMessage(UIParts.BaseForm.HandleStatusBar, 1280u, 2u, 0u);
            }
            catch (Exception excpt) {
                UIParts.ExceptionMessage.Show(excpt);
                return;
            }
        }

        private void menuItem_ViewItem_Click(object sender, EventArgs e) {
            try {

                // 切替前に現在のデータを保存する
                ComboBoxHT_StackTargetSet();

                SetMseasureItemViewTSMode();
            }
            catch (Exception excpt) {

                UIParts.ExceptionMessage.Show(excpt);
                return;
            }
        }

        private void SetMseasureItemViewTSMode() {

            // The dialog receives the current MsrPage. On OK, settings are reloaded and both
            // result pairs are recomputed from the last TSRawData; a reading without a slope
            // distance recomputes nothing. The page then returns to MsrPage, and OnAngleChanged
            // refreshes the angle-based values. On cancel, nothing is redrawn.
            using (var frm = new MeasureItemSetTSModeForm(MsrPage, this.IsVisibleCoordinatePage)) {
                {   // 観測調整
                    if (frm.ShowDialog() == DialogResult.OK) {

                        // Visible情報を読み込み直す
                        ReadListDspDataFromReg();
                        // データを再描画する
                        CalcAll(this.TSRawData);
                        MoveMeasurePage(MsrPage);
                        OnAngleChanged();
                    }
                }
            }
        }
        #endregion

        #region OnHided event
        /// <summary>
        /// Holds the callback from Show(callBack, station) and is raised by this class's Hide. Show
        /// adds a callback only while none is set, so later callbacks are ignored.
        /// </summary>
        private event EventHandler OnHided;
        #endregion

        #region Show/Hide

        /// <summary> Show(引数あり)</summary>
        /// <param name="callBack">表示したい局固有のページを受け取る</param>
        /// <param name="station">表示したい局情報を受け取る</param>
        public void Show(EventHandler callBack, Station station) {

            if (this.OnHided == null && callBack != null) {

                this.OnHided += callBack;
            }

            // m_IsShowFlag makes TSModeEnd hide the form instead of closing it.
            m_IsShowFlag = true;
            base.Show();

            // SetupStation runs after base.Show. On the first call, OnPageLoad and OnActivated are
            // then run explicitly; later calls run only ReadAnglePrmIO.
            SetupStation(station);

            // 2回目以降はメソッドで実施
            if (!m_FirstFlag) {

                m_FirstFlag = true;
                this.OnPageLoad();
                this.OnActivated();
            }
            else {
                ReadAnglePrmIO();
            }
        }

        /// <summary> 受け取った局情報を設定する(座標・機械高が無い場合は0) </summary>
        private void SetupStation(Station station) {

            // A missing N or E replaces the whole coordinate with (0, 0, 0), Z included: for
            // example, N 100, E empty and Z 50 become (0, 0, 0). A present Z with no instrument
            // height gets height 0, so after that reset a missing height also becomes 0.
            this.Station.Copy(station);

            if (!this.Station.InstrumentCoordinate.N.HasValue || !this.Station.InstrumentCoordinate.E.HasValue) {
                this.Station.SetInstrumentCoordinate(new MobileCommon.Coordinate(0d, 0d, 0d));
            }

            if (this.Station.InstrumentCoordinate.Z.HasValue) {
                if (!this.Station.InstrumentHeight.HasValue) {
                    this.Station.SetInstrumentHeight((MobileCommon.Distance)0d);
                }
            }
        }

        /// <summary> Hide(引数なし)</summary>
        public void Hide() {
            
            // Hides through the base form, then raises OnHided if a callback was set. This method
            // hides the inherited Hide rather than overriding it, so a call through a base-class
            // reference does not raise OnHided.
            base.Hide();

            if (this.OnHided != null) {
                this.OnHided(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Set by the first Show(callBack, station) call, so later calls skip the explicit
        /// OnPageLoad and OnActivated.
        /// </summary>
        private bool m_FirstFlag;
        /// <summary>
        /// Set in Show(callBack, station) and read by TSModeEnd to choose between hiding and
        /// closing.
        /// </summary>
        private bool m_IsShowFlag;
        #endregion
    }
}
