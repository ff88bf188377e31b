/*
 * Provides a settings dialog for the order of coordinate columns in lists. On load it reads the
 * stored parameters through m_CoordinatePrmIO, relabels the two combo entries to match the label
 * style, and selects the stored order. OK writes the chosen index back and closes with an OK
 * result, while Cancel closes without writing anything.
 */
namespace ObveDex.Mobile.App
{
	using System;
	using System.Windows.Forms;
	using UI = ObveDex.Mobile.UIParts;
	using ObveDex.Mobile.DBManager;
	using ObveDex.Mobile.App.Properties;

	/// <summary>
	/// 
	/// BaseListSettingForm クラス
	/// 
	/// ※ クラス概要 ※
	/// 
	/// </summary>
	sealed partial class BaseListSettingForm : UI.BaseForm
	{
		#region フィールド

		private CoordinatePrmIO m_CoordinatePrmIO = new CoordinatePrmIO();

		#endregion

		#region プロパティ
		#endregion
		#region 外部へ公開するメンバ (コンストラクタ)

		/// <summary>
		/// 
		/// デフォルトコンストラクタ。
		/// 
		/// </summary>
		public BaseListSettingForm()
		{
			InitializeComponent();
		}
		#endregion

		#region 外部へ公開するメンバ (メソッド)
		#endregion

		#region フォームのイベントハンドラ

		private void form_Load(object sender, EventArgs e)
		{
			Event_Load(sender, e);
		}

		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}

		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}
		#endregion

		#region 自クラスのイベント処理メソッド

		/// <summary>
		/// 
		/// Load イベント時の動作を行います。
		/// 
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">EventArgs</param>
		private void Event_Load(object sender, EventArgs e)
		{
			try
			{
				m_CoordinatePrmIO.Read();

				// Only the text of the two designer entries is replaced, so a stored
				// CoordListOrder index means the same position under either label style. DspLabel
				// 0 selects the XYZ captions and any other value selects the NEZ captions.
				if (comboBox_CoordOrder.Items.Count >= 2)
				{
					if (m_CoordinatePrmIO.DspLabel == 0)
					{
						comboBox_CoordOrder.Items[0] = Resources.ComboBox_ListOrder_XYZ;
						comboBox_CoordOrder.Items[1] = Resources.ComboBox_ListOrder_ZXY;
					}
					else
					{
						comboBox_CoordOrder.Items[0] = Resources.ComboBox_ListOrder_NEZ;
						comboBox_CoordOrder.Items[1] = Resources.ComboBox_ListOrder_ZNE;
					}
				}
				comboBox_CoordOrder.SelectedIndex = m_CoordinatePrmIO.CoordListOrder;

			}
			catch (Exception ex)
			{
				UI.ExceptionMessage.Show(ex);
			}
		}

		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// The selection is copied into the parameters before Write. If Write throws, the
				// form stays open and the error is shown.
				m_CoordinatePrmIO.CoordListOrder = comboBox_CoordOrder.SelectedIndex;
				m_CoordinatePrmIO.Write();

				this.CloseOK();
			}
			catch (Exception ex)
			{
				UI.ExceptionMessage.Show(ex);
			}
		}
		
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (Exception ex)
			{
				UI.ExceptionMessage.Show(ex);
			}
		}
		#endregion
	}
}
