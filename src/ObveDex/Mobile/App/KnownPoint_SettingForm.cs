/*
 * Edits two distance tolerances, DiffHD and DiffVD, for known-point station setup, held in a
 * StationSetupPrmIO instance. OnPageLoad reads the stored parameters into m_Prm and shows both
 * values in distance combo boxes, which the designer limits to 0 through 0.05. The OK button
 * copies the combo values back, writes them and closes with CloseOK. Cancel closes without
 * writing. Each step catches exceptions and shows them through ExceptionMessage rather than
 * letting them escape.
 */
using System;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 既知点による器械点設置の設定画面
	/// </summary>
	internal partial class KnownPoint_SettingForm : BaseFormNextPrev
	{
        #region フィールド
        /// <summary>
        /// Read once in OnPageLoad and written on OK; the load and OK handlers share this one
        /// instance.
        /// </summary>
        private StationSetupPrmIO m_Prm = new StationSetupPrmIO();
	    #endregion

		#region 計測設定コンストラクタ
		public KnownPoint_SettingForm()
		{
			InitializeComponent();
		}
		#endregion

		#region コントロールイベント
		private void form_ButtonOK_Click(object sender, System.EventArgs e)
		{
            Event_ButtonOK_Click(sender, e);
		}

		private void form_ButtonCancel_Click(object sender, System.EventArgs e)
		{
            Event_ButtonCancel_Click(sender, e);
		}
		#endregion
		#region 画面表示初期化処理
        /// <summary>
        /// 画面表示初期化処理
        /// </summary>
        protected override void OnPageLoad()
		{
			try 
			{
				base.OnPageLoad();

                
                m_Prm.Read();
               
                // The unit is set on each combo box before its value is assigned below.
                comboBox_DiffHD.SetTypeMilli(ConstantData.DistanceUnit);
                comboBox_DiffVD.SetTypeMilli(ConstantData.DistanceUnit);

                
                comboBox_DiffHD.Data = m_Prm.DiffHD;
                comboBox_DiffVD.Data = m_Prm.DiffVD;
                
			}
			catch(Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion
        #region ローカルメソッド
        /// <summary>
        /// true or false を 1 or 0 のintに変換します。
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private static int BoolToInt(bool input)
        {
            if (input)
            {
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// 1 or 0 を true or false のboolに変換します。
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private static bool IntToBool(int input)
        {
            // Any non-zero value, such as 2 or -1, maps to true; only 0 maps to false.
            if (0 == input)
            {
                return false;
            }
            return true;
        }
        #endregion
        
        #region ボタンイベント
        /// <summary>
        /// OKボタンイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonOK_Click(object sender, System.EventArgs e)
        {
            try
            {

                m_Prm.DiffHD = comboBox_DiffHD.Data;
                m_Prm.DiffVD = comboBox_DiffVD.Data;

                // Write runs before CloseOK, so if it throws, the catch shows the error and the
                // form stays open with the entered values.
                m_Prm.Write();
                CloseOK();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Cancelボタンイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            try 
			{
				// Closes without calling Write, so values changed in the combo boxes are not
				// saved.
				Close();
			}
			catch(Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
        }
        #endregion
	}
}
