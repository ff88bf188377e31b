/*
 * Sets up the base offset-measure form for the slope-distance offset; it sets only the size,
 * title, help key and control name.
 */
using System.Drawing;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 斜距離オフセットの観測画面。観測は基底のオフセット観測フォームが行い、
	/// 追加する斜距離は次の OffsetSDForm で入力する。
	/// </summary>
	internal sealed class MeasureSDForm : BaseMeasureOffsetModuleForm
	{
		public MeasureSDForm(SurveyOffsetData data)
			: base(data)
		{
			this.ClientSize = new Size(632, 453);
			this.Text = Resources.TitleOffsetSD;
			this.HelpContents = "msr_ofs_addsd";
			this.Name = "MeasureSDForm";
		}
	}
}
