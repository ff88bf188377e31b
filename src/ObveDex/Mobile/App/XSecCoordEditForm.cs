/*
 * Edits one cross-section radial measurement point. Assigning XSecCoordMsrPntID loads the point's
 * raw TS data and note, then fills the list view and the name, target height, code and note boxes.
 * When the point already has a registered coordinate, OK checks the new name against other
 * coordinates; it then writes the four inputs back, calls the callback given to the constructor
 * and closes with CloseOK. Cancel only closes.
 */
using System;
using System.Windows.Forms;

using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App {
    /// <summary>
    /// 横断観測計測編集画面
    /// </summary>
    sealed partial class XSecCoordEditForm : BaseInputRawDataForm {

        /// <summary>
        /// TSRawData
        /// </summary>
        TSRawData m_TSRawData = null;

        /// <summary>
        /// 横断放射観測計測点ID
        /// </summary>
        private int m_XSecCoordMsrPntID = 0;

        /// <summary>
        /// OKボタン押下時のコールバック
        /// </summary>
        private event EventHandler OnButtonOKClick;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public XSecCoordEditForm() {
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="instance">DataCenter</param>
        /// <param name="id">横断放射観測計測点ID</param>
        /// <param name="buttonOKClick_CallBack">OKボタン押下時のコールバック</param>
        public XSecCoordEditForm(DataCenter instance, int id, EventHandler buttonOKClick_CallBack)
            : base(instance) {
            InitializeComponent();

            // Assigning the property rather than the field triggers the load that fills the input
            // boxes, so it must come after InitializeComponent has created them.
            XSecCoordMsrPntID = id;
            this.VisibleCode = false;
            // The callback is invoked only after the database update succeeds and before the form
            // closes.
            OnButtonOKClick = buttonOKClick_CallBack;
        }

        #region プロパティ

        //横断放射観測計測点ID
        public int XSecCoordMsrPntID {
            get {
                return m_XSecCoordMsrPntID;
            }
            set {
                // An ID of zero or less is ignored, leaving the previous ID, raw data and input
                // values unchanged.
                if (value <= 0)
                    return;

                //メンバ変数セット
                m_XSecCoordMsrPntID = value;

                //測定値取得
                string note = string.Empty;
                // The note comes back separately through the out argument and goes into the note
                // box.
                m_TSRawData = XSecCoordMeasureControl.GetRawData(this.DataCenter, value, out note);

                //測定値設定
                SetListView_TSRawData(this.m_TSRawData);

                //入力欄の値設定
                this.comboBox_Name.Text = this.m_TSRawData.PointName;
                this.comboBox_HT.Data = this.m_TSRawData.TargetHeight;
                this.comboBox_Code.Text = this.m_TSRawData.PointCode;
                this.comboBox_Note.Text = note;
            }
        }
        #endregion

        #region イベント

        #region キャンセルボタン押下

        /// <summary>
        /// キャンセルボタン押下
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントデータ</param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e) {
            try {
                //前の画面に戻ります。
                this.Close();
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region OKボタン押下

        /// <summary>
        /// OKボタン押下
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントデータ</param>
        private void Event_ButtonOK_Click(object sender, EventArgs e) {
            try {
                //横断放射観測計測点ID
                int coordID = 0;

                //横断放射観測計測点の座標が登録されているか
                if (BasicMeasureControl.CheckIncludeCoordinate(this.DataCenter, m_XSecCoordMsrPntID, out coordID)) {
                    //座標情報を取得
                    SurveyCoordinate coordinate = CoordinateControl.SearchCoordinateByID(this.DataCenter, coordID);
                    //登録する点名をセット
                    coordinate.PointName = comboBox_Name.Text;

                    //同名チェック
                    if (!CheckSameNameNotExist(coordinate)) {
                        // A duplicate name stops here: nothing is written, the callback is not
                        // called and the form stays open.
                        return;
                    }
                }

                //横断放射観測計測値を更新
                XSecCoordMeasureControl.UpdateToDB_XSecCoordMeasurePnt(this.DataCenter, XSecCoordMsrPntID, comboBox_Name.Text, comboBox_HT.Data, comboBox_Code.Text, comboBox_Note.Text);

                //編集完了したので、ID数ボタン値にも反映する
                // 画面遷移できる場合に呼ばれる
                if (this.OnButtonOKClick != null) {
                    this.OnButtonOKClick(this, EventArgs.Empty);
                }

                //前の画面に戻ります。
                this.CloseOK();
            } catch (DCException ex) {
                // DCException messages are shown as stop messages, and any other exception goes to
                // ExceptionMessage. In both cases CloseOK is skipped if the exception comes before
                // it.
                MesBox.Show(ex.Message, MessageBoxIcon.Stop);
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 重複チェック
        /// </summary>
        /// <param name="coordinate">座標情報</param>
        /// <returns>同名点が存在しないか</returns>
        private bool CheckSameNameNotExist(SurveyCoordinate coordinate) {
            //点名チェック
            SurveyCoordinate sameNameCoordinate = new SurveyCoordinate();
            // Because the argument is out, the call must assign it, which replaces the
            // SurveyCoordinate created above. A true result means a coordinate with the entered
            // name exists.
            if (CoordinateControl.CheckExistSameNameCoordinateByInput(this.DataCenter, coordinate, out sameNameCoordinate)) {
                //自分自身なら読み飛ばす
                if (sameNameCoordinate.CoordID == coordinate.CoordID) {
                    // A match with the same CoordID is the point being edited, for example when
                    // its name is left unchanged, so it does not count as a conflict.
                    return true;
                }

                // 入力点名に同名点が既に登録されています。
                MesBox.Show(Properties.Resources.WarMes_SameNameExit, MessageBoxIcon.Warning);
                // Focus returns to the name box so the user can enter another name.
                this.comboBox_Name.Focus();
                return false;
            }
            return true;
        }
        #endregion

        #region フォーム上のボタン押下
        /// <summary>
        /// フォーム上のボタン押下
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントデータ</param>
        private void form_ButtonCancel_Click(object sender, EventArgs e) {
            this.Event_ButtonCancel_Click(sender, e);
        }

        private void form_ButtonOK_Click(object sender, EventArgs e) {
            this.Event_ButtonOK_Click(sender, e);
        }
         #endregion
        #endregion
    }
}
