/*
 * Loads the stored slope-measurement parameters into four combo boxes when the page opens, and
 * writes the edited values back on OK. The field m_Prm is filled by Read in OnPageLoad and written
 * by Write in the OK handler. Cancel closes the form without saving anything.
 */
using System;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
    /// <summary>[法面測設アプリ]設定画面クラスです。</summary>
    public partial class SlopeSettingForm : UIParts.BaseFormNextPrev
    {
        /// <summary>
        /// Holds the parameters between page load and OK. The values read at load stay here until
        /// the OK handler overwrites and saves them.
        /// </summary>
        SlopeMeasurePrmIO m_Prm = new SlopeMeasurePrmIO();
        /// <summary>SlopeSettingForm クラスのデフォルト・インスタンスを初期化します。</summary>
        public SlopeSettingForm()
        {
            InitializeComponent();
        }

        /// <summary>画面起動時の処理を行います。</summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // パラメータの読込み
                m_Prm.Read();

                // 前回使用文字列
                comboBox_AddString.ReadStack(@"SurveySlope\AddString", m_Prm.AddString);
                // The history list for the free-text box is loaded from the SurveySlope\AddString
                // stack first, and then the edit text is set to the stored value.
                comboBox_AddString.Text = m_Prm.AddString;

                // 点名付与位置
                comboBox_AddPos.SelectedIndex = (int)m_Prm.AddPosition;

                // 座標保存
                comboBox_Record.SelectedIndex = BoolToInt(m_Prm.SaveCoordinate);

                // 計測方式 
                comboBox_MsrWay.SelectedIndex = (int)m_Prm.MsrWay;
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Maps true to 1 and false to 0, which matches the two-item save-coordinate combo.
        /// </summary>
        private int BoolToInt(bool data)
        {
            if (data)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Reverses BoolToInt: only index 1 gives true, so 0 or -1 (no selection) gives false.
        /// </summary>
        private bool IntToBool(int data)
        {
            if (data == 1)
            {
                return true;
            }
            return false;
        }
        /// <summary>「メニューの終了」が押された場合の動作を行います。</summary>
        /// <param name="sender">Event の発生元</param>
        /// <param name="e"></param>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // Only a Yes answer closes the form through CloseOK; any other answer leaves it
                // open.
                if (DialogResult.Yes == UIParts.MesBox.Show(Properties.Resources.Msg_EndOfApp_Slope, MessageBoxIcon.Question))
                {
                    CloseOK();
                }
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes without calling Write, so any edits are discarded and the stored
                // parameters stay as they were read.
                Close();
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // 前回使用文字列
                m_Prm.AddString = comboBox_AddString.Text;

                // 記録点名接尾文字
                m_Prm.AddPosition = (SlopeMeasurePrmIO.Position)comboBox_AddPos.SelectedIndex;

                // 座標記録
                m_Prm.SaveCoordinate = IntToBool(comboBox_Record.SelectedIndex);
                // 計測方式 
                m_Prm.MsrWay = (SlopeMeasurePrmIO.MeasureWay)comboBox_MsrWay.SelectedIndex;

                // パラメータの書込み
                m_Prm.Write();

                // 前回使用文字列
                comboBox_AddString.WriteStack();

                // Reached only if Write and WriteStack succeed. An exception in either one skips
                // closing and shows the error, leaving the form open.
                CloseOK();
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// The designer wires ButtonCancelClick here, and this handler forwards to the shared
        /// cancel logic.
        /// </summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }
    }
}
