/*
 * Opens coordinate entry forms, either as modal dialogs or as pages inside a page-managing parent,
 * and hands the entered coordinates back to the caller. The modal routines show a form, copy its
 * CoordinateList back into the caller's list or ref coordinate, and return OK or Cancel. The
 * static stakeout variant also writes the point to the database through RecordToDB_StakeoutData.
 * The page routines cannot block, so they save their inputs and callbacks in fields, show one
 * shared InputMeasureCoordinateForm, and finish later in that form's Recorded or Canceled
 * handlers. Stakeout and calculated-coordinate page calls share this one form and swap its
 * handlers on each call, so a record runs the path of whichever mode was set up last.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 基準点クラス
    /// </summary>
    public class CoordinateControlEx : CoordinateControl
    {
        #region フィールド

        string m_RecordedPointName = string.Empty;
        /// <summary>
        /// Page form shared by both page modes; it is created on the first page call and reused by
        /// later calls.
        /// </summary>
        InputMeasureCoordinateForm m_InputMeasureCoordinateForm;
        /// <summary>
        /// Inputs saved by the stakeout page call and read back in msrCoordForm_Recorded_Stakeout
        /// once the user records a point.
        /// </summary>
        SurveyCoordinate m_sourceCoord;
        SurveyCoordinate m_stakeCoord;
        TSRawData m_TSRawData;
        StakeoutType m_type;
        /// <summary>
        /// Completion callback from the most recent page call; the stakeout handler passes a
        /// RecordSuperClass as sender, while the calc handler passes this control.
        /// </summary>
        event EventHandler m_CallBackFunc;
        /// <summary>
        /// Used only in stakeout mode; the calc page call detaches the stakeout cancel handler, so
        /// this is not invoked there.
        /// </summary>
        event EventHandler m_CallBackCancelFunc;
        /// <summary>
        /// Holds the calc coordinate passed to the page, and is replaced by the recorded coordinate
        /// in msrCoordForm_Recorded_CalcCoord.
        /// </summary>
        SurveyCoordinate m_coord;

        #endregion

        /// <summary>
        /// 記録レコード
        /// </summary>
        public class RecordSuperClass
        {
            /// <summary></summary>
            /// <param name="so_ID"></param>
            /// <param name="instance"></param>
            public RecordSuperClass(int so_ID, CoordinateControlEx instance)
            {
                // Pairs the database ID returned for a recorded stakeout point with the control
                // that recorded it, so a callback that receives this object as sender can read
                // both.
                SO_ID = so_ID;
                CoordinateControlEx = instance;
            }
            /// <summary></summary>
            public int SO_ID { get; private set; }
            /// <summary></summary>
            public CoordinateControlEx CoordinateControlEx { get; private set; }
        }

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dc"></param>
        public CoordinateControlEx(DataCenter dc) : base(dc) { m_DataCenter = dc; }

        /// <summary>
        /// 入力画面に渡すデータ管理のインスタンス
        /// </summary>
        private DataCenter m_DataCenter;

        #endregion

        #region 基準点座標入力(単一)
        /// <summary>
        /// 座標入力(単一)
        /// </summary>
        /// <param name="coordList"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public DialogResult InputManualCoordinate(List<SurveyCoordinate> coordList, bool mode)
        {
            //座標入力画面の呼び出し
            using (InputManualCoordinateForm f = new InputManualCoordinateForm(m_DataCenter, mode))
            {
                // The dialog result is ignored here; success depends only on whether the form
                // produced any coordinates.
                f.ShowDialog();
                if (f.CoordinateList.Count > 0)
                {
                    // The points reach the caller only by refilling the list object it passed in,
                    // so the caller sees them only if it passed a non-null list.
                    if (coordList == null) coordList = new List<SurveyCoordinate>();
                    coordList.Clear();
                    coordList.AddRange(f.CoordinateList);
                    return DialogResult.OK;
                }
                coordList = new List<SurveyCoordinate>();
                return DialogResult.Cancel;
            }
        }

        #endregion

        #region 杭打設入力
        /// <summary>
        /// 杭打設入力
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="sourceCoord"></param>
        /// <param name="stakeoutCoord"></param>
        /// <param name="rawData"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static DialogResult InputStakeoutCoordinateAndAddToDB(
            DataCenter dc, SurveyCoordinate sourceCoord, ref SurveyCoordinate stakeoutCoord,
            TSRawData rawData, StakeoutType type)
        {
            //杭の情報として紐付ける
            stakeoutCoord.Type = SurveyCoordinate.PointType.StakeoutPoint;

            using (InputMeasureCoordinateForm coordForm = new InputMeasureCoordinateForm(dc, stakeoutCoord, true))
            {
                //座標入力画面は測定データではない為、測定データ情報初期化
                coordForm.RecordBasicMsrData = false;

                //座標入力画面呼び出し
                if (DialogResult.OK == coordForm.ShowDialog())
                {
                    // Only the first returned coordinate is used. It replaces the caller's
                    // coordinate through the ref parameter and gets the database ID as its
                    // CoordID, so on OK the caller holds the stored point together with its ID.
                    if (coordForm.CoordinateList.Count > 0)
                    {
                        stakeoutCoord = coordForm.CoordinateList[0];
                        //杭打設データをDBに追加
                        stakeoutCoord.CoordID = RecordToDB_StakeoutData(dc, sourceCoord, stakeoutCoord, rawData, type);

                        return DialogResult.OK;
                    }
                    else
                    {
                        // An OK close with no coordinates is reported as Cancel, and nothing is
                        // written to the database.
                        return DialogResult.Cancel;
                    }
                }
                else
                {
                    return DialogResult.Cancel;
                }
            }
        }

        #endregion

        #region 座標演算入力
        /// <summary>
        /// 座標演算入力
        /// </summary>
        /// <param name="coord"></param>
        /// <returns></returns>
        public DialogResult InputCalcCoordinate(ref SurveyCoordinate coord)
        {
            //入力値が演算の為、「演算で作成」情報格納
            coord.DataSource = SurveyCoordinate.DataSourceT.AutomaticallyInput;
            //演算点情報
            coord.Type = SurveyCoordinate.PointType.CalculatedPoint;

            //座標入力画面呼び出し
            using (InputMeasureCoordinateForm coordForm = new InputMeasureCoordinateForm(m_DataCenter, coord, true))
            {
                // Unlike stakeout entry, this form is told to record basic measurement data.
                coordForm.RecordBasicMsrData = true;

                //座標入力画面表示
                if (DialogResult.OK == coordForm.ShowDialog() && coordForm.CoordinateList.Count > 0)
                {
                    //入力した座標値格納
                    coord = coordForm.CoordinateList[0];
                    // The caller's coord is replaced only on OK with at least one point; otherwise
                    // it keeps the DataSource and Type set above and its other values are
                    // unchanged.
                    return DialogResult.OK;
                }
                else
                {
                    return DialogResult.Cancel;
                }
            }
        }

        #endregion

        #region 道路点座標入力

        /// <summary>
        /// 手簿計算－道路の手入力座標入力
        /// </summary>
        /// <param name="coordList"></param>
        /// <param name="callback"></param>
        /// <returns></returns>
        public DialogResult InputManualRoadCoordinate(List<SurveyCoordinate> coordList, InputRoadCoordinateForm.IsExistSameNameDelegate callback)
        {
            //座標入力画面の呼び出し
            using (InputRoadCoordinateForm f = new InputRoadCoordinateForm(m_DataCenter, callback))
            {
                // Unlike InputManualCoordinate, success here requires the dialog's OK result, and
                // on OK the list is refilled even when the form returned no points.
                if (DialogResult.OK == f.ShowDialog())
                {
                    if (coordList == null) coordList = new List<SurveyCoordinate>();
                    coordList.Clear();
                    coordList.AddRange(f.CoordinateList);
                    return DialogResult.OK;
                }
                coordList = new List<SurveyCoordinate>();
                return DialogResult.Cancel;
            }
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 保存データ名
        /// </summary>
        public string RecordedPointName
        {
            get { return m_RecordedPointName; }
            set { m_RecordedPointName = value; }
        }
        #endregion

        #region ▼▼▼▼▼▼杭打設▼▼▼▼▼▼

        #region 座標入力画面表示

        /// <summary>
        /// 杭打設値入力画面表示
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="dc"></param>
        /// <param name="sourceCoord"></param>
        /// <param name="stakeoutCoord"></param>
        /// <param name="rawData"></param>
        /// <param name="type"></param>
        /// <param name="func"></param>
        /// <param name="funcCancel"></param>
        public void InputStakeoutCoordinateAndAddToDB_Page(
            BaseFormPageManage parent, DataCenter dc, SurveyCoordinate sourceCoord, ref SurveyCoordinate stakeoutCoord, 
            TSRawData rawData, StakeoutType type, EventHandler func, EventHandler funcCancel)
        {
            //杭打設データ呼び出し後に利用する変数を格納しておキ
            m_sourceCoord = sourceCoord;
            // This method returns as soon as the page is shown, so the recorded coordinate reaches
            // the caller through the callback, not through the ref parameter.
            m_stakeCoord = stakeoutCoord;
            m_TSRawData = rawData;
            m_type = type;

            m_CallBackFunc = func;
            m_CallBackCancelFunc = funcCancel;


            //杭の情報として紐付ける
            stakeoutCoord.Type = SurveyCoordinate.PointType.StakeoutPoint;
            //座標入力画面
            if (m_InputMeasureCoordinateForm == null)
            {
                // The page form is created once per instance and reused; its record and cancel
                // handlers are rewired on every call.
                m_InputMeasureCoordinateForm = new InputMeasureCoordinateForm(dc, stakeoutCoord, true);
                m_InputMeasureCoordinateForm.Recorded += new EventHandler(msrCoordForm_Recorded_Stakeout);
                m_InputMeasureCoordinateForm.Canceled += new EventHandler(msrCoordForm_Canceled_Stakeout);
                //座標入力画面は測定データではない為、測定データ情報を初期化
                m_InputMeasureCoordinateForm.RecordBasicMsrData = false;

                //座標ページを繰り返し表示しない場合は重複レコードの防止対策から追加
                m_InputMeasureCoordinateForm.BlockClose_AfterRecorded = true;

                // The page title is copied from the parent only when the form is created.
                m_InputMeasureCoordinateForm.Text = parent.Text;
                // The form is added to the parent once; later calls only navigate to it.
                parent.Add(m_InputMeasureCoordinateForm);


            }
            // Removing before adding leaves exactly one stakeout Recorded handler and drops the
            // calc handler, so recording on the shared form runs only the stakeout path. Removing
            // a handler that is not attached does nothing.
            m_InputMeasureCoordinateForm.Recorded -= new EventHandler(msrCoordForm_Recorded_CalcCoord);
            m_InputMeasureCoordinateForm.Recorded -= new EventHandler(msrCoordForm_Recorded_Stakeout);
            m_InputMeasureCoordinateForm.Recorded += new EventHandler(msrCoordForm_Recorded_Stakeout);
            // The same remove-then-add keeps a single cancel handler even after many calls.
            m_InputMeasureCoordinateForm.Canceled -= new EventHandler(msrCoordForm_Canceled_Stakeout);
            m_InputMeasureCoordinateForm.Canceled += new EventHandler(msrCoordForm_Canceled_Stakeout);
            //デフォルトの設置点情報を反映
            this.m_InputMeasureCoordinateForm.SetCoordInput(stakeoutCoord);

            //末尾１つだけになるように再登録
            this.m_InputMeasureCoordinateForm.CoordinateList.Clear();

            // Navigation happens last, after the handlers and the initial coordinate are in place.
            parent.MoveToThePage(m_InputMeasureCoordinateForm);
        }

        #endregion

        #region 座標入力画面からのイベント通知

        /// <summary>
        /// 座標入力画面の記録成功イベント
        /// </summary>
        /// <param name="sende"></param>
        /// <param name="e"></param>
        void msrCoordForm_Recorded_Stakeout(object sende, EventArgs e)
        {
            // Exceptions from the database write or from the callback are shown as a message and
            // do not propagate out of the form's event.
            try
            {
                // An empty list means nothing was recorded, so neither the database write nor the
                // callback runs.
                if (m_InputMeasureCoordinateForm.CoordinateList.Count > 0)
                {
                    m_stakeCoord = m_InputMeasureCoordinateForm.CoordinateList[0];

                    RecordedPointName = m_stakeCoord.PointName;
                    // The stakeout record is written with the inputs saved by the page call, and
                    // the returned ID is stored on the recorded coordinate.
                    m_stakeCoord.CoordID = RecordToDB_StakeoutData(
                        m_Instance, m_sourceCoord, m_stakeCoord, m_TSRawData, m_type);
                    int m_info = m_stakeCoord.CoordID;

                    if (m_CallBackFunc != null)
                    {
                        RecordSuperClass recordSuperClass = new RecordSuperClass(m_info, this);
                        // The callback receives the new ID and this control through the
                        // RecordSuperClass sender.
                        m_CallBackFunc(recordSuperClass, EventArgs.Empty);
                    }
                }
            }
            catch (Exception ex)
            {
                //メッセージ表示
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 座標入力画面のキャンセルイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void msrCoordForm_Canceled_Stakeout(object sender, EventArgs e)
        {
            try
            {
                if (m_CallBackCancelFunc != null)
                {
                    // The cancel callback receives this control as sender, with no record
                    // information.
                    m_CallBackCancelFunc(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                //メッセージ表示
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #endregion  ▲▲▲▲▲▲杭打設▲▲▲▲▲▲
        #region ▼▼▼▼▼▼座標演算▼▼▼▼▼▼

        #region 座標入力画面表示

        /// <summary>
        /// 座標演算処理画面表示
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="coord"></param>
        /// <param name="func"></param>
        public void InputCalcCoordinate_Page(
            BaseFormPageManage parent, ref SurveyCoordinate coord, EventHandler func)
        {
            // Only the completion callback is replaced; a cancel callback saved by an earlier
            // stakeout call stays in its field, but its handler is detached below.
            m_CallBackFunc = func;

            //入力値が演算の為、「演算で作成」情報格納
            coord.DataSource = SurveyCoordinate.DataSourceT.AutomaticallyInput;
            //演算点情報
            coord.Type = SurveyCoordinate.PointType.CalculatedPoint;

            // 座標値のエラーチェック
            if( !BaseInputCoordinateForm.CheckCoordOverRange(coord.Coordinate) ){
                // When the coordinate is out of range, no page is shown and m_coord is not
                // updated, although m_CallBackFunc has already been replaced.
                return;
            }

            //座標入力画面
            if (m_InputMeasureCoordinateForm == null)
            {
                // If this instance was first used for stakeout, the existing form is reused and
                // its handlers are rewired below.
                m_InputMeasureCoordinateForm = new InputMeasureCoordinateForm(m_DataCenter, coord, true);
                // No Canceled handler is attached in this mode.
                m_InputMeasureCoordinateForm.Recorded += new EventHandler(msrCoordForm_Recorded_CalcCoord);
                m_InputMeasureCoordinateForm.RecordBasicMsrData = true;

                // Unlike the stakeout path, the parent's title is not copied to the form here.
                parent.Add(m_InputMeasureCoordinateForm);
            }

            // Swaps the stakeout Recorded handler for a single calc handler and detaches stakeout
            // cancel, so cancelling in calc mode calls no callback.
            m_InputMeasureCoordinateForm.Recorded -= new EventHandler(msrCoordForm_Recorded_Stakeout);
            m_InputMeasureCoordinateForm.Recorded -= new EventHandler(msrCoordForm_Recorded_CalcCoord);
            m_InputMeasureCoordinateForm.Recorded += new EventHandler(msrCoordForm_Recorded_CalcCoord);
            m_InputMeasureCoordinateForm.Canceled -= new EventHandler(msrCoordForm_Canceled_Stakeout);

            m_InputMeasureCoordinateForm.SetCoordInput(coord);

            //末尾１つだけになるように再登録
            m_InputMeasureCoordinateForm.CoordinateList.Clear();
            // Copied from this control's property on every call, whereas stakeout creation always
            // forces true.
            m_InputMeasureCoordinateForm.BlockClose_AfterRecorded = this.BlockClose_AfterRecorded;

            m_coord = coord;

            parent.MoveToThePage(m_InputMeasureCoordinateForm);
        }

        #endregion

        #region 座標入力画面からのイベント通知

        /// <summary>
        /// 座標入力画面の記録成功イベント
        /// </summary>
        /// <param name="sende"></param>
        /// <param name="e"></param>
        void msrCoordForm_Recorded_CalcCoord(object sende, EventArgs e)
        {
            try
            {
                // If the list is empty, the indexer throws; the catch below shows that as a
                // message and the callback does not run.
                m_coord = m_InputMeasureCoordinateForm.CoordinateList[0];
                RecordedPointName = m_coord.PointName;

                if (m_CallBackFunc != null)
                {
                    // The calc callback receives this control as sender; RecordedPointName carries
                    // the recorded point's name.
                    m_CallBackFunc(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                //メッセージ表示
                ExceptionMessage.Show(ex);
            }
        }

        #endregion
        /// <summary>
        /// Set by callers before InputCalcCoordinate_Page, which copies it to the shared form on
        /// each call.
        /// </summary>
        public bool BlockClose_AfterRecorded { get; set; }
        #endregion  ▲▲▲▲▲▲座標演算▲▲▲▲▲▲
    }
}
