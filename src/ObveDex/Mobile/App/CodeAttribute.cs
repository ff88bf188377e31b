using System;
namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 略号と記名を保持するアイテム
	/// </summary>
	public class CodeAttribute
	{
		/// <summary>
		/// 略号
		/// </summary>
		private String code;

		/// <summary>
		/// 記名
		/// </summary>
		private String remark;

		/// <summary>
		/// 略号
		/// </summary>
		public String Code
		{
			set
			{
				code = value;
			}
			get
			{
				return code;
			}
		}

		/// <summary>
		/// 記名
		/// </summary>
		public String Remark
		{
			set
			{
				remark = value;
			}
			get
			{
				return remark;
			}
		}
	}
}
