/*
 * Lets the user choose a scale correction factor from three sources and returns the choice: the
 * projection-corrected value, the current value, or a typed-in value. SetupScaleCorr sets the
 * first two through set-only properties before ShowDialog. OnPageLoad then loads all three into
 * hidden combo boxes and checks a radio button, and the radio handler shows only the matching box.
 * The OK handler copies the chosen box's value into ScaleCorr, which the caller reads after the
 * dialog closes.
 */
using System;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 縮尺補正係数選択 画面
	/// </summary>
	internal sealed partial class InputScaleCorrForm : BaseFormNextPrev
	{
		/// <summary>
		/// 投影補正された縮尺係数 Distance型で取得
		/// </summary>
		private Distance m_ScaleCalc = Distance.DataEmpty;

		/// <summary>
		/// 現在の縮尺係数 Distance型で取得
		/// </summary>
		private Distance m_ScaleCurrent = Distance.DataEmpty;

		/// <summary>
		/// 縮尺係数(補正値または補正無し)
		/// </summary>
		private Distance m_ScaleCorr = Distance.DataEmpty;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public InputScaleCorrForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 投影補正の補正値を取得、設定
		/// </summary>
		public Distance ScaleCalc
		{
			// ScaleCalc and ScaleCurrent can only be set from outside, and ScaleCorr can only be
			// read, so the caller must set both inputs before the page loads.
			private get { return this.m_ScaleCalc; }
			set { m_ScaleCalc = value; }
		}

		/// <summary>
		/// 現在の縮尺係数 Distance型で取得
		/// </summary>
		public Distance ScaleCurrent
		{
			private get { return this.m_ScaleCurrent; }
			set { m_ScaleCurrent = value; }
		}

		/// <summary>
		/// 縮尺係数(補正値または補正無し)
		/// </summary>
		public Distance ScaleCorr
		{
			get { return this.m_ScaleCorr; }
			private set { m_ScaleCorr = value; }
		}

		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();

				SetComboBox(comboBox_ScaleCalc, ScaleCalc, false);
				SetComboBox(comboBox_ScaleCurrent, ScaleCurrent, false);

				//入力基準による縮尺係数の入力アリの場合
				this.ScaleCorr = ScaleCurrent;
				// ScaleCorr starts out as the current factor, so a dialog closed without OK hands
				// ScaleCurrent back to the caller.
				SetComboBox(comboBox_ScaleCorr, ScaleCorr, true);

				//投影補正の補正値が取得可能な場合
				if (this.ScaleCalc != Distance.DataEmpty)
				{
					// Checking a radio button raises CheckedChanged, which shows the matching
					// combo box that SetComboBox had hidden.
					this.radioButton_Calc.Checked = true;
				}
				//投影補正の補正値が取得不可能な場合
				else
				{
					// With no projection-corrected value, the Calc choice is disabled and the
					// current value is selected instead.
					this.radioButton_Calc.Enabled = false;
					this.radioButton_Current.Checked = true;
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

        private void SetComboBox(ComboBoxDistance comboBox, Distance  data, bool mode)
		{
			// Values are rounded to 1/1000000, that is six decimals. The designer limits each box
			// to the range 0.9996 through 1.0004.
			comboBox.SetRoundDecimal(1 / 1000000.0, DistanceUnit.Meter);
			
			
			//入力基準による縮尺係数の入力は設定のスタックを使用する
			if (mode)
			{
				// Only the typed-in box reads its history from the "ScaleFactor" stack, with 1.0
				// as the default. The other two boxes are read-only.
				comboBox.ReadStack("ScaleFactor", (Distance)1.0);
			}
			else
			{
				comboBox.ReadOnly = true;
			}

			comboBox.Data = data;
			// All boxes start hidden, and the radio handler shows one of them.
			comboBox.Visible = false;
		}

		/// <summary>
		/// 「OK」のクリック
		/// </summary>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{

				Distance corrVal = Distance.DataEmpty;

				// 投影補正の補正値の場合
				if (radioButton_Calc.Checked)
				{
					corrVal = comboBox_ScaleCalc.Data;
				}
				// 現在の縮尺係数の場合
				else if (radioButton_Current.Checked)
				{
					corrVal = comboBox_ScaleCurrent.Data;
				}
				// 入力基準の縮尺係数の場合
				else
				{
					corrVal = comboBox_ScaleCorr.Data;
				}

				//縮尺係数を入力した場合は、設定に値を渡して保存する
				comboBox_ScaleCorr.WriteStack();
				ScaleCorr = corrVal;
				CloseOK();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}


		/// <summary>
		/// ラジオボタンの切り替え
		/// </summary>
		private void Event_RadioButton_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// 投影補正の補正値の場合
				if (radioButton_Calc.Checked)
				{
					comboBox_ScaleCalc.Visible = true;
					comboBox_ScaleCurrent.Visible = false;
					comboBox_ScaleCorr.Visible = false;
				}
				// 現在の縮尺係数の場合
				else if (radioButton_Current.Checked)
				{
					comboBox_ScaleCalc.Visible = false;
					comboBox_ScaleCurrent.Visible = true;
					comboBox_ScaleCorr.Visible = false;
				}
				// 入力基準の縮尺係数の場合
				else
				{
					comboBox_ScaleCalc.Visible = false;
					comboBox_ScaleCurrent.Visible = false;
					comboBox_ScaleCorr.Visible = true;
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 縮尺補正係数選択画面を 画面モーダルで開く
		/// </summary>
		/// <param name="corrCalc">投影補正の補正値</param>
		/// <param name="corrCurrent">現在の縮尺係数</param>
		/// <returns>選択結果</returns>
		public static Distance SetupScaleCorr(Distance corrCalc, Distance corrCurrent)
		{
			// ScaleCorr is read before the using block disposes the form. ShowDialog's result is
			// not checked, so closing without OK still returns the seeded value.
			using (InputScaleCorrForm form = new InputScaleCorrForm())
			{
				form.ScaleCalc = corrCalc;
				form.ScaleCurrent = corrCurrent;
				form.ShowDialog();
				return form.ScaleCorr;
			}
		}

		// CS1591 警告を抑制
#pragma warning disable 1591
		private void form_ButtonOK_Click(object sender, EventArgs e) { Event_ButtonOK_Click(sender, e); }
		/// <summary>
		/// The designer attaches this wrapper to the CheckedChanged event of all three radio
		/// buttons.
		/// </summary>
		private void radioButton_CheckedChanged(object sender, System.EventArgs e) { Event_RadioButton_CheckedChanged(sender, e); }
		// CS1591 警告を元に戻す
#pragma warning restore 1591
	}
}
