/*
 * Zeroes or manually sets the instrument's horizontal angle through a TSControl that this
 * component creates in InitializeComponent and owns through its components container. SetHA0 first
 * lets ButtonHAResetClick subscribers veto the reset, while InputHA passes those subscribers on to
 * the input dialog. Both then call GetAngle to confirm a stable reading before calling SetHAngle.
 * GetAngle polls MeasureAngleData until a normalized, rounded reading agrees with the one before
 * it. It then fills a TSRawData with the angles, temperature, pressure, prism constant, PPM and a
 * UTC timestamp.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 水平角操作を管理するクラスです。
	/// </summary>
	public class HAControl : System.ComponentModel.Component
	{
		/// <summary>
		/// 現在の水平角を水平角 :0になるように補正設定させます。
		/// </summary>
		public delegate Boolean MeasureButtonAngleEventHandler(object sender, EventArgs e);
		/// <summary>
		/// SetHA0 stops and returns false when the invoked handler returns false; with several
		/// subscribers only the last handler's return value is seen.
		/// </summary>
		public event MeasureButtonAngleEventHandler ButtonHAResetClick;

		private System.ComponentModel.IContainer components;
		private ObveDex.Mobile.Communications.TSControl tsControl;
		private AnglePrmIO m_AnglePrmIO = new AnglePrmIO();

		/// <summary>
		/// クラスの初期化
		/// </summary>
		public HAControl() : base()
		{
			// Unlike the container constructor, this one does not call m_AnglePrmIO.Read().
			InitializeComponent();
		}
		
		public HAControl(System.ComponentModel.IContainer container)
		{
			// Adding to the container lets it dispose this component, which in turn disposes the
			// TSControl held in components.
			container.Add(this);
			InitializeComponent();
			// 角度パラメータを読み込む
			m_AnglePrmIO.Read();
		}

		/// <summary>
		/// 水平角を現在の横方向の角度に、補正値を稼動させて0にする
		/// </summary>
		public bool SetHA0()
		{
			return SetHA0(true);
		}

		public bool SetHA0( bool mode )
		{
			if (ButtonHAResetClick != null)
			{
				if (!ButtonHAResetClick(this, EventArgs.Empty))
				{
					return false;
				}
			}
			TSRawData rawData = new TSRawData();

			try
			{
				// The two-argument GetAngle shows its own error message on failure, so mode
				// governs only the warning shown below.
				if (GetAngle(tsControl, rawData))
				{
					tsControl.SetHAngle((Angle)0d);

					Application.DoEvents();
					return true;
				}
				else
				{
					if ( mode )
						MesBox.Show(Properties.Resources.ErrMes_HAData, MessageBoxIcon.Warning);
					return false;
				}
			}
			catch (System.InvalidOperationException)
			{
				// An InvalidOperationException gets an error message whatever mode is; any other
				// exception returns false without a message.
				MesBox.Show(Properties.Resources.ErrMes_ZeroSet, MessageBoxIcon.Error);
				return false;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// マニュアルで水平角を設定するフォームを表示し、
		/// 入力系フォームによる入力値に、補正値を稼動させて合わせる
		/// </summary>
		/// <param name="angle">入力された水平角</param>
		public bool InputHA(out Angle angle)
		{
			return InputHA( true, out angle );
		}

		public bool InputHA( bool mode, out Angle angle )
		{
			// angle keeps DataEmpty on every path that returns false, including a cancelled
			// dialog.
			angle = Angle.DataEmpty;

			using (HorizontalAngleInputForm haForm = new HorizontalAngleInputForm())
			{
				if (ButtonHAResetClick != null)
				{
					// Forwards this component's subscribers to the dialog's own ButtonHAResetClick
					// event.
					haForm.ButtonHAResetClick += ButtonHAResetClick;
				}
				if (haForm.ShowDialog() == DialogResult.OK)
				{
					try
					{
						TSRawData rawData = new TSRawData();

						if (GetAngle(tsControl, rawData))
						{
							
							// The device angle is set, and angle copied from the dialog, only
							// after GetAngle confirms a stable reading.
							tsControl.SetHAngle(haForm.Angle);

							angle = haForm.Angle;
							
							Application.DoEvents();
							return true;
						}
						else
						{
							if ( mode )
								MesBox.Show(Properties.Resources.ErrMes_HAData, MessageBoxIcon.Warning);
							return false;
						}
					}
					catch (System.InvalidOperationException)
					{
						MesBox.Show(Properties.Resources.ErrMes_ZeroSet, MessageBoxIcon.Error);
						return false;
					}
					catch
					{
						return false;
					}
				}
				else
				{
					return false;
				}

			}
		}

		/// <summary>
		/// 水平角の角度要求を投げて、正しく角度が帰ってくるかを終了するまで試行する
		/// </summary>
		/// <param name="input">TSコントロール</param>
		/// <param name="tsRawData">取得した角度を格納するデータ</param>
		public static bool GetAngle(ObveDex.Mobile.Communications.TSControl input, TSRawData tsRawData)
		{
			return GetAngle( input, tsRawData, true, true );
		}

		public static bool GetAngle(ObveDex.Mobile.Communications.TSControl input, TSRawData tsRawData, bool showMessage, bool waitMode)
		{
			// waitMode adds a 500 ms delay before the first read; a 200 ms pause always follows
			// it, and the up to five loop reads then run back to back.
			if ( waitMode )
				System.Threading.Thread.Sleep(500);

			double rc = GetHASec(input.MeasureAngleData.HA);
			System.Threading.Thread.Sleep(200);

			// 取得値が異常のとき５回まで再取得する。
			for (int ii = 0; ii < 5; ii++)
			{
				ObveDex.Mobile.Communications.TSControl.TMeasureAngleData ma = input.MeasureAngleData;
				// 水平・高度角の取得
				double rn = GetHASec(ma.HA);

				// 正常値か調べる
				if (CompareAngle(rn, rc))
				{
					// 水平・高度角の設定
					tsRawData.SetAngle(ma.HA, ma.VA);
					// 温度、気圧、プリズム定数を設定
					TSCommonTool.SetTempPress(tsRawData);
					// PPMを設定
					TSCommonTool.SetPPM(input,tsRawData);
					// 観測時間の設定
					tsRawData.SetTimeStamp( DateTime.UtcNow );
					return true;
				}
				else
				{
					// 正常値以外の場合処理を戻す。
					rc = rn;
				}
			}

			// Reached after five reads that each disagreed with the one before; e.g. readings 10,
			// 30, 31 would already succeed on the second loop pass (30 vs 10 differs by 20, 31 vs
			// 30 by 1).
			tsRawData.Empty();
			if ( showMessage )
				MesBox.Show(Properties.Resources.ErrMes_HAData, MessageBoxIcon.Error);
			return false;
		}

		/// <summary>
		/// 度分秒の値を得る。
		/// </summary>
		/// <param name="ha">水平角データ。</param>
		/// <returns>度分秒の値</returns>
		private static double GetHASec(Angle ha)
		{
			// 水平角を正規化する。
			ha.Normalization();

			// 表示単位丸めを行う。
			ha.Round(ConstantData.AngleUnit, ConstantData.AngleRound);

			// 度分秒の値を得る。
			return ha.ToDms();
		}
		
		/// <summary>
		/// 角度の幅を確認します。
		/// </summary>
		/// <param name="a">角度(秒)</param>
		/// <param name="b">角度(秒)</param>
		/// <returns>true:幅OK、false:要求はずれ</returns>
		private static Boolean CompareAngle(double a, double b)
		{
			// The absolute difference counts as a match when at most 5 or at least 1295995 (5 less
			// than 360×3600); e.g. a=12, b=15 gives 3 and true, a=20, b=40 gives 20 and false.
			double tolerance = 0.0;

			if (a > b)
			{
				tolerance = a - b;
			}
			else
			{
				tolerance = b - a;
			}
			// 360度データが返ってくるとき想定エラー 
			if (tolerance >= 1295995)
			{
				return true;
			}
			// 小数点表記が秒と離れているが観測条件的にデータが同じか比較
			// 5秒位なら誤差で済むが、それ以上だと測り直しをさせて
			// 様子をみる
			if (tolerance <= 5)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 使用している、リソースを破棄します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components holds the TSControl, so disposing this component also disposes it.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The container must exist before the TSControl is created so that the TSControl registers
		/// with it.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
		}
	}
}
