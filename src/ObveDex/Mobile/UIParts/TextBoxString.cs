using System.ComponentModel;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 入力支援機能付きテキストボックス（文字列用）
	/// </summary>
	public class TextBoxString : BaseTextBox
	{
		private ToolString m_Tool;

		/// <summary>
		/// TextBoxString クラスを初期化する
		/// </summary>
		/// <param name="container"></param>
		public TextBoxString(IContainer container)
			: base(container)
		{
			m_Tool = new ToolString(m_ToolParent);
		}

		/// <summary>
		/// 入力文字列がstring.Emptyでも良いか？
		/// </summary>
		[Browsable(false)]
		public bool Null
		{
			get { return m_Tool.Null; }
			set { m_Tool.Null = value; }
		}

		/// <summary>
		/// 入力文字列をチェックする正規表現文字列
		/// </summary>
		[Browsable(false)]
		public string StrPattern
		{
			get { return m_Tool.StrPattern; }
			set { m_Tool.StrPattern = value; }
		}

		/// <summary>
		/// ２バイト文字列入力を許可するか
		/// </summary>
		[Browsable(false)]
		public StringType TwoByte
		{
			get { return m_Tool.TwoByte; }
			set { m_Tool.TwoByte = value; }
		}


		/// <summary>
		/// フォーカスを失うとき入力された文字列に入力制限を与えます。
		/// </summary>
		protected override bool OnCheckInputData()
		{
			return m_Tool.OnCheckInputData();
		}
	}
}
