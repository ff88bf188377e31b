/*
 * Records check coordinates for a station through a dialog: the public InputStation casts the
 * inherited m_Instance to DataCenter and opens InputMeasureCoordinateForm, which also records the
 * measurement data.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.App;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 局点設定管理クラス
	/// </summary>
	public class StationControlEx : StationControl
	{
        public StationControlEx(DataCenter dc) : base(dc) 
        {

        }//コンストラクタ

		/// <summary>
		/// 局点の点検座標記録
		/// </summary>
		/// <param name="coord">局点の座標</param>
		/// <returns>成功したかどうか</returns>
		public bool InputStation(ref SurveyCoordinate coord, bool readOnly)
		{
			return (InputStation((DataCenter)m_Instance, ref coord, readOnly));
		}

		private bool InputStation(DataCenter dc, ref SurveyCoordinate coord, bool readOnly)
		{
			using (InputMeasureCoordinateForm dlg = new InputMeasureCoordinateForm(dc, coord, true, readOnly))
			{
				//点検計測の計測データを、受信データバッファに記録
				dlg.RecordBasicMsrData = true;

				// OKならば、局点を設定
				if (DialogResult.OK == dlg.ShowDialog())
				{
					// Only the first coordinate is read back, and coord is left unchanged when the
					// dialog is not accepted; the using block disposes the dialog on both paths.
					coord = dlg.CoordinateList[0];
					return (true);
				}

				return (false);
			}
		}

	}
}
