/*
 * Shows one cross-section radial observation row in detail. OnSetupData fills the list view with
 * the point name, the vertical rows from AddListVertical3D and the measured point rows for
 * m_ListData[Index], then updates the buttons. Row count, edit and delete are passed through to
 * the list form held in XSecCoordData, so this form and the list act on the same list form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App {
    /// <summary>
    /// 横断放射観測計測情報一覧表の詳細
    /// </summary>
    sealed partial class XSecCoordDetailForm : BaseXSecDetailForm {
        //インスタンス
        XSecCoordData m_Data = null;

        /// <summary>
        /// リストデータ
        /// </summary>
        private List<XSecCoordDispData> m_ListData = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public XSecCoordDetailForm() {
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public XSecCoordDetailForm(XSecCoordData data, List<XSecCoordDispData> listData)
            : base(data.DataCenter) {
            // InitializeListView is called once here, after the base constructor has created
            // listView.
            InitializeComponent();

            //WindowsCE用リストビューヘッダーサイズ調整
            InitializeListView();

            m_Data = data;
            m_ListData = listData;
        }

        #region 親クラスのオーバーライド

        #region イベント

        /// <summary>
        /// リストの件数取得
        /// </summary>
        protected override int OnListDataCount {
            // The count comes from the list form's ListData, while rows are read from the
            // m_ListData passed to the constructor. The range check in OnSetupData keeps Index
            // inside m_ListData.
            get { return m_Data.XSecCoordListForm.ListData.Count; }
        }

        /// <summary>
        /// 画面編集処理（繰り返し計測）
        /// </summary>
        /// <param name="index">リストのIndex</param>
        protected override void OnEditData(int index) {
            //リスト画面(`XSecCoordListForm`)の`EditData_Click()`を呼び出す。
            m_Data.XSecCoordListForm.EditData_Click(index);
        }

        /// <summary>
        /// 画面削除処理
        /// </summary>
        /// <param name="index">リストのIndex</param>
        /// <returns>true：削除成功</returns>
        protected override bool OnDeleteData(int index) {
            //リスト画面(`XSecCoordListForm`)の`DeleteData_Click()`を呼び出す。
            return m_Data.XSecCoordListForm.DeleteData_Click(index);
        }

        #endregion


        /// <summary>
        /// 画面表示
        /// </summary>
        protected override void OnSetupData() {
            // An Index outside m_ListData, such as the initial -1, leaves the rows and button
            // states as they were.
            if (0 <= Index && Index < m_ListData.Count) {
                //対象データ
                SurveyCoordinate coordinate = m_ListData[Index].SurveyCoordinate;
                //リスト情報を全て削除する。
                this.listView.Items.Clear();

                #region リストビュー
                //測点名
                this.listView.AddList(Properties.Resources.PointName, coordinate.PointName);

                //鉛直位置、鉛直角、斜距
                this.listView.AddListVertical3D(coordinate);

                //計測時情報：計測点_分類、標高値、器械高、観測日時
                SetListView_MeasurePoint(coordinate.CoordID, coordinate.Type);

                #endregion

                //ボタン表示制御
                ButtonEnabled();
            }
        }
        #endregion

    }
}
