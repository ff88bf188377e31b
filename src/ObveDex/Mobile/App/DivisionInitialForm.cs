/*
 * First page of the division wizard, where the user picks whether P1 and P2 are surveyed or
 * selected from the point database. The choice is stored in the registry as 0 for survey and 1 for
 * database. It is read into the radio buttons when the form is built and written back when Next is
 * pressed. Next also copies the choice into the shared DivisionData, empties its observations, and
 * moves to a page form that is created on first use with that same data object. Back closes the
 * wizard, and the End menu item closes it only after the user confirms.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 方法を選択する画面 フォーム
    /// </summary>
    internal sealed partial class DivisionInitialForm : BaseFormNextPrevPicture
    {
        #region プロパティ（なし）
        #endregion

        #region メンバー変数群
        /// <summary>
        /// 計算用データのポインタ
        /// </summary>
        private DivisionData m_Data;

        /// <summary>
        /// 座標から入力 ページフォーム
        /// </summary>
        private DivisionFromSVForm m_SvForm;

        /// <summary>
        /// スロープ距離から入力 ページフォーム
        /// </summary>
        private DivisionFromDBForm m_DbForm;

        #endregion

        #region 定数

        /// <summary>レジストリ文字定義 キー名</summary>
        const string keyName = @"App\StakeoutDivision"; // レジストリのキー名

        /// <summary>レジストリ文字定義 値名</summary>
        const string valName = "CoordSelectWay";        // レジストリのバリュー名
        #endregion

        #region 機能メソッド

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ（デフォルト）
        /// </summary>
        private DivisionInitialForm()
        {
            // Makes its own DivisionData and skips the registry read, unlike the public
            // constructor.
            InitializeComponent();

            m_Data = new DivisionData();

            // フォーム初期化時
            SetBitmapAndMsg();

        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">　計算用データのポインタ</param>
        public DivisionInitialForm(DivisionData data)
        {
            try
            {
                // m_Data is set before anything else because ReadReg changes the radio buttons,
                // and their CheckedChanged handlers write to m_Data.
                m_Data = data;

                InitializeComponent();

                // 保存してあるデータを読み込む
                ReadReg();

                // フォーム初期化時
                SetBitmapAndMsg();
            }
            catch (Exception ex)
            {
                // Errors are only shown; the form is still created, possibly without the saved
                // choice or the message.
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region 情報設定関数
        /// <summary>
        /// アイコン、メッセージ設定
        /// </summary>
        private void SetBitmapAndMsg()
        {
            // The icon is the same for both choices; only the message text follows the selected
            // radio button.
            pictureBox_Mes.Image = AppResources.LoadBitMap(AppResources.MINUS);
            pictureBox_Mes.Invalidate();

            if (radioButton_SV.Checked)
            {
                textBox_Mes.Text = Properties.Resources.MsgInputFromSV;
            }
            else
            {
                textBox_Mes.Text = Properties.Resources.MsgInputFromDV;
            }
        }
        #endregion

        #region ボタンイベント
        /// <summary>
        /// 次へボタンクリック
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        private void Event_ButtonNext_Click(object sender, EventArgs e)
        {
            try
            {
                // The radio buttons decide the method here, not what the change handlers stored
                // earlier; the CoordSelectWay setter raises ClearObservedCoord if the method
                // differs from the previous one.
                if (radioButton_SV.Checked)
                {
                    m_Data.CoordSelectWay = CoordSelectWay.Survey;
                }
                else
                {
                    m_Data.CoordSelectWay = CoordSelectWay.SelectFromDB;
                }

                // Observations are cleared on every Next, which also empties the stakeout list, so
                // nothing computed on an earlier pass carries over to the next page.
                m_Data.TsRawDataClear();

                // The choice is saved before navigating, so it is kept even if opening the next
                // page throws.
                WriteReg();

                if (m_Data.CoordSelectWay == CoordSelectWay.Survey)
                {
                    MoveToThe_SvFormPage();
                }
                else
                {
                    MoveToThe_DbFormPage();
                }

            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 計算開始フォームへ移動
        /// </summary>
        private void MoveToThe_SvFormPage()
        {
            // The page is built and added once; later visits reuse the same instance, which shares
            // m_Data with this form.
            if (m_SvForm == null)
            {
                // 初期化処理
                m_SvForm = new DivisionFromSVForm(m_Data);
                base.Add(m_SvForm);
            }

            base.MoveToThePage(m_SvForm);
        }

        /// <summary>
        /// 計算開始フォームへ移動
        /// </summary>
        private void MoveToThe_DbFormPage()
        {
            // Built lazily like the survey page, so both pages can exist at once after the user
            // switches method and comes back.
            if (m_DbForm == null)
            {
                // 初期化処理
                m_DbForm = new DivisionFromDBForm(m_Data);
                base.Add(m_DbForm);
            }

            base.MoveToThePage(m_DbForm);
        }

        /// <summary>
        /// 戻るボタンクリック
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        private void Event_ButtonPrev_Click(object sender, EventArgs e)
        {
            try
            {
                // Back closes the whole wizard with false, whereas the End menu item passes true
                // after confirmation.
                base.CloseAll(false);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 戻るボタンクリック時の処理
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        private void button_Prev_Click(object sender, EventArgs e)
        {
            // The designer wires this handler; the work is done in Event_ButtonPrev_Click.
            Event_ButtonPrev_Click(sender, e);
        }

        /// <summary>
        /// 次へボタンクリック時の処理
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        private void button_Next_Click(object sender, EventArgs e)
        {
            Event_ButtonNext_Click(sender, e);
        }
        #endregion

        #region ラジオボタンイベント

        /// <summary>
        /// 座標観測を選択
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        private void Event_RadioButtonSV_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Updates the data and the message as soon as the selection changes; Next sets the
                // method again from the buttons, so this value can still be replaced.
                m_Data.CoordSelectWay = CoordSelectWay.Survey;
                SetBitmapAndMsg();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 計算点DBより選択を選択
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        private void Event_RadioButtonDB_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                m_Data.CoordSelectWay = CoordSelectWay.SelectFromDB;
                SetBitmapAndMsg();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 座標観測ラジオボタン変更時の処理
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        private void radioButton_SV_CheckedChanged(object sender, EventArgs e)
        {
            Event_RadioButtonSV_CheckedChanged(sender, e);
        }

        /// <summary>
        /// 計算点DBラジオボタン変更時の処理
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        private void radioButton_DB_CheckedChanged(object sender, EventArgs e)
        {
            Event_RadioButtonDB_CheckedChanged(sender, e);
        }
        #endregion

        #region オーバーライド

        /// <summary>
        /// ページ表示
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // Runs when the page is shown again after the user returns from a later page, so
                // the message matches the radio button.
                base.OnPageLoad();

                // 戻ってきた時にアイコンとメッセージを設定しなおす
                SetBitmapAndMsg();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }

        }

        /// <summary>
        /// メニューアイテムの終了 クリック時の処理
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        protected override void OnMenuItemEndClick(Object sender, EventArgs e)
        {
            try
            {
                // 「終了してもいいか確認のメッセージ」
                DialogResult ret =
                    MesBox.Show(Properties.Resources.QueMes_EndStakeout, MessageBoxIcon.Question);

                // はい が押された場合
                if (DialogResult.Yes == ret)
                {
                    // Only Yes closes; any other answer leaves the wizard open.
                    base.CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #region レジストリ操作
        /// <summary>
        /// レジストリから読み込み
        /// </summary>
        private void ReadReg()
        {
            int selectWay = 0;

            // Reads an int with a default of 0, so a missing value selects survey and any non-zero
            // value selects the database.
            selectWay = (int)RegistryMgr.GetValue(keyName, valName, 0);

            // 座標観測
            if (selectWay == 0)
            {
                // The designer has already checked this button, so setting Checked again may raise
                // no event; the explicit assignment keeps m_Data correct either way.
                this.radioButton_SV.Checked = true;
                m_Data.CoordSelectWay = CoordSelectWay.Survey;
            }
                // DBから
            else
            {
                this.radioButton_DB.Checked = true;
                m_Data.CoordSelectWay = CoordSelectWay.SelectFromDB;
            }

        }

        /// <summary>
        /// レジストリへ書き込み
        /// </summary>
        private void WriteReg()
        {
            int selectWay;
            if (this.radioButton_SV.Checked == true)
            {
                selectWay = 0;
            }
            else
            {
                selectWay = 1;
            }

            // Uses the same 0/1 mapping that ReadReg expects.
            RegistryMgr.SetValue(keyName, valName, selectWay); // 0 座標観測 1 DB選択
        }

        #endregion

        #endregion
    }
}
