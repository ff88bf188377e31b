using System.ComponentModel;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 入力支援機能付きテキストボックス（距離用）
	/// </summary>
	public class TextBoxDistance : BaseTextBox
	{
		private ToolDistance m_Tool;

		/// <summary>
		/// TextBoxDistance クラスを初期化する
		/// </summary>
		/// <param name="container"></param>
		public TextBoxDistance(IContainer container)
			: base(container)
		{
			m_Tool = new ToolDistance(m_ToolParent);
		}

		/// <summary>
		/// 表示数字
		/// </summary>
		[Browsable(false)]
		public Distance Data
		{
			get { return m_Tool.Data; }
			set { m_Tool.Data = value; }
		}

		/// <summary>
		/// 入力最小値
		/// </summary>
		[Browsable(false)]
		public double Min
		{
			get { return m_Tool.Min; }
			set { m_Tool.Min = value; }
		}

		/// <summary>
		/// 入力最大値
		/// </summary>
		[Browsable(false)]
		public double Max
		{
			get { return m_Tool.Max; }
			set { m_Tool.Max = value; }
		}

		/// <summary>
		/// 入力データがDistance.DataEmptyでも良いか？
		/// </summary>
		[Browsable(false)]
		public bool Null
		{
			get { return m_Tool.Null; }
			set { m_Tool.Null = value; }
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
