using System.ComponentModel;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 入力支援機能付きテキストボックス（整数用）
	/// </summary>
	public class TextBoxInt : BaseTextBox
	{
		private ToolInt m_Tool;

		/// <summary>
		/// TextBoxInt クラスを初期化する
		/// </summary>
		/// <param name="container"></param>
		public TextBoxInt(IContainer container)
			: base(container)
		{
			m_Tool = new ToolInt(m_ToolParent);
		}

		/// <summary>
		/// 表示数字
		/// </summary>
		[Browsable(false)]
		public int Data
		{
			get { return m_Tool.Data; }
			set { m_Tool.Data = value; }
		}

		/// <summary>
		/// 入力最小値
		/// </summary>
		[Browsable(false)]
		public int Min
		{
			get { return m_Tool.Min; }
			set { m_Tool.Min = value; }
		}

		/// <summary>
		/// 入力最大値
		/// </summary>
		[Browsable(false)]
		public int Max
		{
			get { return m_Tool.Max; }
			set { m_Tool.Max = value; }
		}

		/// <summary>
		/// 入力データが空でも良いか？
		/// </summary>
		[Browsable(false)]
		public bool Null
		{
			get { return m_Tool.Null; }
			set { m_Tool.Null = value; }
		}

		/// <summary>
		/// 表示値の末尾に付ける単位
		/// </summary>
		[Browsable(false)]
		public string UnitString
		{
			get { return m_Tool.UnitString; }
			set { m_Tool.UnitString = value; }
		}


		/// <summary>
		/// フォーカスを失うとき入力された文字列に入力制限を与えます。
		/// </summary>
		protected override bool OnCheckInputData()
		{
			return m_Tool.OnCheckInputData();
		}

		/// <summary>
		/// フォーカスを得ときコールされます。
		/// </summary>
		protected override void OnGetFocus()
		{
			m_Tool.OnGetFocus();
		}

		/// <summary>
		/// フォーカスを失うとき入力された文字列を確定します。
		/// </summary>
		protected override void OnCreateString()
		{
			m_Tool.OnCreateString();
		}

		/// <summary>
		/// フォーカスを失う時入力されたテキスト値が正常でないとき入力前の値に戻します。
		/// </summary>
		protected override void OnCheckValidatingCancel()
		{
			m_Tool.OnCheckValidatingCancel();
		}
	}
}
