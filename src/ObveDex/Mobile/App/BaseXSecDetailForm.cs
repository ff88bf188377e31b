/*
 * Base form for stepping through a list of cross-section observation rows one at a time, with
 * previous and next buttons, delete and edit buttons, and an OK button that returns to the list.
 * Derived forms supply the row count, the display of the row at Index, and the edit and delete
 * actions by overriding the four virtual members near the end. Page load and every navigation,
 * edit or successful delete all lead to OnSetupData, and each activation refreshes which
 * navigation buttons are enabled through ButtonEnabled. The designer wires each button to a
 * private forwarder that calls the matching Event_ method, where exceptions are caught and shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App {
    /// <summary>
    /// 横断観測データ用編集リスト表示フォーム
    /// </summary>
    partial class BaseXSecDetailForm : BaseFormNextPrev {
        /// <summary>
        /// DataCenterへの参照
        /// </summary>
        private DataCenter m_DataCenter = null;

        /// <summary>
        /// Raised by the OK handler after the form closes. The sender argument is the current Index
        /// boxed as an object, not the form, so subscribers read the row position from it.
        /// </summary>
        public event EventHandler ButtonList_Click;

        #region プロパティ

        /// <summary>
        /// 前/次ボタン用のインデックス
        /// </summary>
        internal int Index {
            get {
                return m_Index;
            }
            set {
                m_Index = value;
            }
        }

        /// <summary>
        /// 前/次ボタン用のインデックス
        /// それぞれのリスト画面のインデックス初期化の為、私有フィールドとする。
        /// </summary>
        private int m_Index = -1;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BaseXSecDetailForm() {
            // This constructor leaves m_DataCenter null. SetListView_MeasurePoint reads its
            // DBConnection, so only forms built with the DataCenter overload can use it.
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dc">DataCenter</param>
        public BaseXSecDetailForm(DataCenter dc) {
            InitializeComponent();

            // 必要な変数の初期化（【注】InitializeComponent呼出し以降で行わないとエラーになる可能性あり）
            m_DataCenter = dc;
        }

        #region 公開メソッド

        #region リストビューの初期化処理

        /// <summary>
        /// リストビューの初期化処理
        /// </summary>
        protected void InitializeListView() {
            //リストビューヘッダー設定
            listView.Items.Clear();
            // Both columns get empty header text, which matches the hidden header set in the
            // designer. The AddList calls in this document pass a caption and a value, so the
            // 200-pixel column holds captions and the 230-pixel column holds values.
            this.listView.AddColumns(string.Empty, 200);
            this.listView.AddColumns(string.Empty, 230);
        }

        #endregion

        #endregion

        #region 子クラス使用可能メソッド

        #region イベント ボタン押下

        #region OKボタン押下

        /// <summary>
        /// OKボタン押下、処理する
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントデータ</param>
        private void Event_ButtonOK_Click(object sender, EventArgs e) {
            try {
                // The form closes before ButtonList_Click fires, so handlers run after this page
                // has closed and receive Index as it was when OK was pressed.
                this.Close();
                if (ButtonList_Click != null) {
                    ButtonList_Click(this.Index, EventArgs.Empty);
                }
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #region Cancelボタン押下

        /// <summary>
        /// Cancelボタン押下、処理する
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントデータ</param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e) {
            try {
                this.Close();
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region 次へボタン押下
        /// <summary>
        /// 次へボタン押下
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントデータ</param>
        private void Event_ButtonNext_Click(object sender, EventArgs e) {
            try {
                // There is no bounds check here. ButtonEnabled disables Next when Index is the
                // last row, and XSecCoordDetailForm's OnSetupData ignores an Index outside its
                // list. For example, with 5 rows and Index 3, Index becomes 4 and Next is then
                // disabled.
                Index++;
                OnSetupData();
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region 前へボタン押下
        /// <summary>
        /// 前へボタン押下
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントデータ</param>
        private void Event_ButtonPrev_Click(object sender, EventArgs e) {
            try {
                // This mirrors Next: ButtonEnabled disables Prev at Index 0, so this click is
                // reached from Index 1 or higher.
                Index--;
                OnSetupData();
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region 削除ボタン押下
        /// <summary>
        /// 削除ボタン押下
        /// </summary>
        private void Event_ButtonDeleteData_Click(object sender, EventArgs e) {
            try {
                // The base OnDeleteData returns false, so nothing happens unless it is overridden.
                // Only a delete reported as successful moves the display on through
                // SelectNextData.
                if (OnDeleteData(Index)) {
                    //次データを出力
                    SelectNextData();
                }
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 次データを設定
        /// </summary>
        private void SelectNextData() {
            // OnListDataCount is read after the delete, so it counts only the remaining rows. When
            // none are left, the user is told and this detail page closes.
            if (OnListDataCount == 0) {
                //記録数がなくなった場合
                MesBoxTimerForm.ShowRecordedMessage(Properties.Resources.MessageNoRecordPoint);
                this.Close();
                return;
            }

            // At Index 0 the position is kept, so the row that moved up into slot 0 after the
            // delete is shown.
            if (this.Index == 0) {
                OnSetupData();
                return;
            }

            // Otherwise the display steps back one row. Example: deleting Index 2 of 5 rows leaves
            // 4 rows and shows Index 1. Deleting Index 4 of 5 shows Index 3, the new last row,
            // which keeps Index inside the shortened list.
            this.Index--;
            OnSetupData();
        }
        #endregion

        #region 編集ボタン押下
        /// <summary>
        /// 編集ボタン押下
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントデータ</param>
        private void Event_ButtonEditData_Click(object sender, EventArgs e) {
            try {
                // OnSetupData runs right after the edit hook, so the rows are rebuilt from the
                // data as it stands once OnEditData returns.
                OnEditData(Index);
                OnSetupData();
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        /// <summary>
        /// モジュール終了ボタンが押された時に呼ばれます。
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントデータ</param>
        protected override void OnMenuItemEndClick(object sender, EventArgs e) {
            try {
                // CloseAll(true) runs only when XSecCoordTool.AskEndModule reports a Yes answer.
                // Any other answer leaves the forms open.
                if (XSecCoordTool.AskEndModule()) {
                    CloseAll(true);
                }
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region フォーム読み込み
        /// <summary>
        /// フォーム読み込み時に実行される処理です。
        /// </summary>
        protected override void OnPageLoad() {
            try {
                base.OnPageLoad();
                OnSetupData();
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region リスト内容をセットアップ
        /// <summary>
        /// 測定点・後視点名を設定
        /// </summary>
        protected void SetListView_MeasurePoint(int coordID, int pointType) {
            // アイコン表示
            this.pictureBox.Icon = AppResources.LoadIcon(IconType.NewPoint);

            // 分類
            label_Type.Text = Properties.Resources.PointTypeMeasurePoint;

            //名称、分類（コントロールポイント、ベンチマーク）点
            AddListClasName(coordID, pointType);
            //器械高、観測日時
            AddListMeasureData(coordID);
        }

        #region 名称、分類（コントロールポイント、ベンチマーク）点
        /// <summary>
        /// 名称、分類（コントロールポイント、ベンチマーク）点
        /// </summary>
        /// <param name="coordID">座標ポイントID</param>
        /// <param name="pointType">座標ポイント分類</param>
        private void AddListClasName(int coordID, int pointType) {
            //後視点同がコントロールポイント分類に含まれている場合
            if (CoordinateControl.CheckPointTypeT(pointType, PointTypeT.ControlPoint)) {
                //名称、点分類
                DbControlPoint controlPoint = DbControlPoint.SearchDB(m_DataCenter.DBConnection, coordID);
                // The control point and bench mark checks are independent. A point type that
                // passes both adds two caption/value rows, with the control point row first.
                this.listView.AddList(Properties.Resources.CoordinateClassCP, controlPoint.ClassName);
            }
            // 後視点がベンチマーク分類に含まれている場合
            if (CoordinateControl.CheckPointTypeT(pointType, PointTypeT.BenchMarkPoint)) {
                //名称、点分類
                DbBenchMark benchMark = DbBenchMark.SearchDB(m_DataCenter.DBConnection, coordID);
                this.listView.AddList(Properties.Resources.CoordinateClassBM, benchMark.ClassName);
            }
        }
        #endregion

        #region 器械高、観測日時
        /// <summary>
        /// 器械高、観測日時
        /// </summary>
        /// <param name="coordID">座標ポイントID</param>
        private void AddListMeasureData(int coordID) {
            //器械高取得のため、TS観測データ取得
            List<DbTSRawData> tsRawDataDBList = DbTSRawData.SearchDbByCoordID(m_DataCenter.DBConnection, coordID);
            // A null or empty result adds no rows. Otherwise only the first record is used, and
            // its MsrDate feeds both the date row and the time row.
            if (tsRawDataDBList != null && tsRawDataDBList.Count > 0) {
                this.listView.AddList(Properties.Resources.RawHT, AppResources.ToString(tsRawDataDBList[0].Ht));
                this.listView.AddList(Properties.Resources.MeasureDate, AppResources.ToStringDate(tsRawDataDBList[0].MsrDate));
                this.listView.AddList(Properties.Resources.MeasureTime, AppResources.ToStringTime(tsRawDataDBList[0].MsrDate));
            }
        }
        #endregion

        #endregion

        #region 表示された

        /// <summary>
        /// 表示された時
        /// </summary>
        protected override void OnActivated() {
            try {
                base.OnActivated();

                // Button states are recomputed on each activation, so they stay in step with Index
                // and the row count, which can change while another form is in front.
                ButtonEnabled();
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region ボタン表示状態を制御
        /// <summary>
        /// ボタン表示状態を制御
        /// </summary>
        protected void ButtonEnabled() {
            //初期化
            this.button_Prev.Enabled = true;
            // Both buttons are re-enabled first so a state left from an earlier Index does not
            // stick. Example: with 1 row and Index 0, both checks pass and both buttons end up
            // disabled. With 3 rows and Index 1, both stay enabled.
            this.button_Next.Enabled = true;

            //Index = 0の場合、前へを非活性
            if (Index == 0) {
                this.button_Prev.Enabled = false;
            }
            //Indexが最終行の場合、次へを非活性
            if (Index == OnListDataCount - 1) {
                // While Index is still -1 and the count is 0, Index equals the count minus 1, so
                // Next is disabled and Prev stays enabled.
                this.button_Next.Enabled = false;
            }
        }
        #endregion

        #endregion

        #region 仮想メソッド

        /// <summary>
        /// リストの件数取得（継承先で実装）
        /// </summary>
        protected virtual int OnListDataCount {
            // Returning 0 means that, for ButtonEnabled and SelectNextData, a form that does not
            // override this has no rows.
            get { return 0; }
        }

        /// <summary>
        /// 画面編集処理（繰り返し計測）
        /// </summary>
        /// <param name="index">リストのIndex</param>
        protected virtual void OnEditData(int index) {
        }

        /// <summary>
        /// 画面削除処理
        /// </summary>
        /// <param name="index">リストのIndex</param>
        /// <returns>true：削除成功</returns>
        protected virtual bool OnDeleteData(int index) {
            // Returning false here keeps the delete handler from redrawing or closing.
            return false;
        }

        /// <summary>
        /// 画面表示
        /// </summary>
        protected virtual void OnSetupData() {
        }

        #endregion

        #region イベント
        /// <summary>
        /// フォーム上のボタン押下
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントデータ</param>
        private void form_ButtonOK_Click(object sender, EventArgs e) {
            // The designer wires ButtonOKClick and the other events to these forwarders. Each one
            // passes its arguments unchanged to the Event_ method that holds the error handling.
            this.Event_ButtonOK_Click(sender, e);
        }

        private void form_ButtonCancel_Click(object sender, EventArgs e) {
            this.Event_ButtonCancel_Click(sender, e);
        }

        private void button_Next_Click(object sender, EventArgs e) {
            this.Event_ButtonNext_Click(sender, e);
        }

        private void button_Prev_Click(object sender, EventArgs e) {
            this.Event_ButtonPrev_Click(sender, e);
        }

        private void button_DeleteData_Click(object sender, EventArgs e) {
            this.Event_ButtonDeleteData_Click(sender, e);
        }

        private void button_EditData_Click(object sender, EventArgs e) {
            this.Event_ButtonEditData_Click(sender, e);
        }
        #endregion
    }
}
