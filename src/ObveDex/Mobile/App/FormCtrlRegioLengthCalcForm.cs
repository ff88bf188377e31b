/*
 * Shows the planned and measured lengths of a surveyed section, and their difference, in a
 * two-column list, and draws the section's design line on the road CAD control. On page load it
 * computes the lengths from the shared RecordModuleData, fills the list and then draws into a
 * named layer. The OK button logs the three values and shows the recorded message before closing,
 * while cancel just closes. The close methods defined here first delete that layer, so the drawing
 * is cleared when the screen closes through them. Exceptions in the constructor and handlers are
 * shown to the user instead of propagating.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 区間測量 - 測定完了-延長計算
    /// </summary>
    public sealed partial class FormCtrlRegioLengthCalcForm : BaseFormNextPrev
    {
        //--------------------
        // フィールド
        //--------------------

        // レイヤ名
        private static string LayerName = "RegioLength";

        /// <summary>
        /// Supplied by the caller and used for the length calculation, the drawing, the log writer
        /// and the end-of-module prompt; a null value makes those calls throw into their catch
        /// blocks.
        /// </summary>
        private RecordModuleData m_Data;

        // 描画
        private CadDraw m_CadDraw;

        /// <summary>
        /// 計画の設計値線形状の長さ
        /// </summary>
        private Distance m_PlanLength = 0;

        /// <summary>
        /// 観測点のみの長さ
        /// </summary>
        private Distance m_MeasureLength = 0;

        /// <summary>
        /// 観測値差分
        /// </summary>
        private Distance m_DiffLength = 0;

        //--------------------
        // コンストラクタ
        //--------------------

        /// <summary>
        /// 延長計算用の単一画面コンストラクタ
        /// </summary>
        /// <param name="data">RecordModuleData(入力値)参照渡し</param>
        public FormCtrlRegioLengthCalcForm(RecordModuleData data)
        {
            try {
                InitializeComponent();

                m_Data = data;

                // Must come after InitializeComponent, which creates roadCadControl; if anything
                // before this throws, the error is shown and m_CadDraw stays null, which
                // UnVisibleLayer checks for.
                m_CadDraw = new CadDraw(roadCadControl);

                InitializeListView();

            } catch ( System.Exception e ) {
                ExceptionMessage.Show(e);
            }
        }

        /// <summary>
        /// リストビュー IO: NONE
        /// </summary>
        private void InitializeListView()
        {
            // リストビュー初期化
            listView.Clear();

            // リストビューにカラム追加
            listView.AddColumns(FormControl.RecordResource.List_Column, 100, true);
            // The second column takes the width the list reports as its maximum, after the fixed
            // 100-pixel label column.
            listView.AddColumns(FormControl.RecordResource.List_Data, listView.ColumnsWidthMax, true);

        }

        //--------------------
        // 入力イベント
        //--------------------

        /// <summary>
        /// OKボタンクリック
        /// </summary>
        private void Event_ButtonOK_Click(object sender, System.EventArgs e)
        {
            try {
                // ログ作成
                LogWrite();

                // 計測完了メッセージ表示
                MesBoxTimerForm.ShowRecordedMessage();

                Close();

            } catch ( System.Exception ex ) {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// キャンセルボタンクリック
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            try {
                Close();

            } catch ( System.Exception ex ) {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ページロード時の処理
        /// </summary>
        protected override void OnPageLoad()
        {
            try {
                // Order matters here: the lengths must be computed before ViewResult formats them,
                // and LogWrite later reads the same fields when OK is pressed.
                base.OnPageLoad();

                // 区間の設計値および観測値の延長計算 
                CalcLength();

                // 画面表示
                ViewResult();

                // 設計値線を描画
                m_Data.DrawRegioData(m_CadDraw, LayerName, true, 1);

            } catch ( System.Exception ex ) {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// メニューの終了ボタンクリック
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, System.EventArgs e)
        {
            try {
                // Every screen closes only when AskEndModule returns true; true for CloseAll
                // selects the measurement-end mode.
                if ( m_Data.AskEndModule() ) {
                    // 終了する場合

                    // 全画面を終了
                    CloseAll(true);
                }

            } catch ( System.Exception ex ) {
                ExceptionMessage.Show(ex);
            }
        }

        //--------------------
        // その他のメソッド
        //--------------------

        /// <summary>
        /// 延長計算
        /// </summary>
        private void CalcLength()
        {
            // 初期化
            m_PlanLength = 0;
            m_MeasureLength = 0;

            // 区間の設計値および観測値の延長計算
            m_Data.CalcLength(out m_PlanLength, out m_MeasureLength);

            // 観測値 - 計画値
            m_DiffLength = RoundCalc.Subtract(m_MeasureLength, m_PlanLength);

        }

        /// <summary>
        /// 計算結果表示
        /// </summary>
        private void ViewResult()
        {
            // Cleared first so that a repeated call replaces the three rows instead of adding
            // more.
            listView.Items.Clear();

            // 計画延長値
            string[] info = {
                FormControl.RecordResource.List_Plan,
                AppResources.ToString(m_PlanLength, true) };

            listView.AddList(info);

            // 施工延長値
            info[0] = FormControl.RecordResource.List_Measure;
            info[1] = AppResources.ToString(m_MeasureLength, true);

            listView.AddList(info);

            // 差分
            info[0] = FormControl.RecordResource.View_DiffLength;
            // The difference is measured minus planned, so a measured 100.25 against a planned
            // 100.00 shows 0.25, and a shorter measurement shows a negative value.
            info[1] = AppResources.ToString(m_DiffLength, true);

            listView.AddList(info);
        }

        /// <summary>
        /// ログ作成
        /// </summary>
        private void LogWrite()
        {
            // 延長ログ
            LogRecord log = new LogRecord(m_Data.DataCenter.LogWriter,
                m_Data.DataCenter.CurrentStation);

            // The three values are written between LogStart and LogEnd under the length-edit tag,
            // one attribute each.
            log.LogStart(TagNo.SvdFormCtrlLengthEdit);

            log.LogOutValue(AtrNo.RG_PLAN, m_PlanLength);
            log.LogOutValue(AtrNo.RG_MEASURE, m_MeasureLength);
            log.LogOutValue(AtrNo.RG_DIFF, m_DiffLength);

            log.LogEnd();
        }

        /// <summary>
        /// 描画レイヤの非表示
        /// </summary>
        private void UnVisibleLayer()
        {
            if ( m_CadDraw != null ) {
                // Removes the layer by the same static name that OnPageLoad passes when drawing.
                m_CadDraw.DeleteLayer(LayerName);
            }
        }

        //-------------------------------------
        // 親クラスのBaseFormNextPrevのメソッド
        //-------------------------------------

        /// <summary>
        /// 自画面を閉じる(描画レイヤ非表示)
        /// 戻る、終了ボタンをクリックした場合
        /// </summary>
        public new void Close()
        {
            // 描画レイヤの非表示
            UnVisibleLayer();

            // This hides the base Close rather than overriding it, so the layer is removed only
            // when the call is made through this class, as the handlers here do.
            base.Close();
        }

        /// <summary>
        /// 自画面を閉じる(描画レイヤ非表示)
        /// OKボタンをクリックした場合
        /// </summary>
        public new void CloseOK()
        {
            // 描画レイヤの非表示
            UnVisibleLayer();

            // Hidden in the same way as Close, so the layer is deleted only for calls made through
            // this class.
            base.CloseOK();
        }

        /// <summary>
        /// 全画面を閉じる
        /// </summary>
        /// <param name="mode">
        /// 終了処理モード
        /// true:「計測終了」 
        /// false：「過去測設」</param>
        public new void CloseAll(bool mode)
        {
            // 描画レイヤの非表示
            UnVisibleLayer();

            // The layer is removed before the base call closes every screen.
            base.CloseAll(mode);
        }

        /// <summary>
        /// Wired to ButtonOKClick in InitializeComponent and simply forwards to the handler that
        /// holds the logic.
        /// </summary>
        private void form_ButtonOK_Click(object sender, System.EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// Wired to ButtonCancelClick and forwards in the same way.
        /// </summary>
        private void form_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }
    }
}
