/*
 * Provides a pressure-entry combo box whose value, limits, empty-value rule and unit display all
 * live in a ToolPress instance, with the properties and overrides here forwarding to it. ReadStack
 * records a stack location and a default value, calls StackRead, then shows either the parsed
 * first item or the default. WriteStack formats the current pressure, lets StackShiftWrite reorder
 * the stored entries around any equal one, writes the value into slot 0, and then re-reads the
 * same location so the list shows the saved entry.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 気圧データ入力用コンボボックス
	/// </summary>
	public class ComboBoxPressure : BaseComboBox
	{
		#region インスタンス

		/// <summary>気圧入力クラス</summary>
		private ToolPress m_Tool = null;
		/// <summary>
		/// Set only by ReadStack_Kernel when the path is non-empty and the control is unfocused;
		/// WriteStack reuses it, so WriteStack writes nothing until a ReadStack has succeeded.
		/// </summary>
		private string m_StackPath = String.Empty;

		#endregion

		#region コンポーネント デザイナで生成されたコード

		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// 気圧データ入力用コンボボックスのデフォルトコンストラクタ
		/// </summary>
		public ComboBoxPressure()
		{
			// m_Tool must exist before any forwarding property or override below is used, because
			// none of them checks for null.
			m_Tool = new ToolPress(m_ToolParent);
			InitializeComponent();
		}

		/// <summary>
		/// 気圧データ入力用コンボボックスコンストラクタ
		/// </summary>
		/// <param name="container">コンテナ</param>
		public ComboBoxPressure(IContainer container)
		{
			// Windows フォーム デザイナ サポートに必要です。
			container.Add(this);
			m_Tool = new ToolPress(m_ToolParent);
			InitializeComponent();
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// 現在表示中の気圧
		/// </summary>
		[Browsable(false)]
		public Mobile.Common.Pressure Data
		{
			get { return m_Tool.Data; }
			set { m_Tool.Data = value; }
		}

		/// <summary>
		/// 入力最小値を設定します。
		/// </summary>
		[Category("Appearance"),
		 Description("入力最小値を設定します。"),
		 DefaultValue(533)]
		public double Min
		{
			get { return m_Tool.Min; }
			set { m_Tool.Min = value; }
		}

		/// <summary>
		/// 入力最大値を設定します。
		/// </summary>
		[Category("Appearance"),
		Description("入力最大値を設定します。"),
		DefaultValue(1332)]
		public double Max
		{
			get { return m_Tool.Max; }
			set { m_Tool.Max = value; }
		}

		/// <summary>
		/// 入力データがPressure.DataEmptyでも良いか？設定します。
		/// </summary>
		[Category("Appearance"),
		 Description("入力データがPressure.DataEmptyでも良いか？設定します。"),
		 DefaultValue(false)]
		public bool Null
		{
			get { return m_Tool.Null; }
			set { m_Tool.Null = value; }
		}

		/// <summary>
		/// 表示値の末尾に単位を付けるか設定します。
		/// </summary>
		[Category("Appearance"),
		 Description("表示値の末尾に単位を付けるか設定します。"),
		 DefaultValue(true)]
		public bool Unit
		{
			get { return m_Tool.Unit; }
			set { m_Tool.Unit = value; }
		}

		#endregion

		#region 外部メソッド

		/// <summary>
		/// スタックデータを読み込む
		/// </summary>
		/// <param name="stackPath">スタック保存場所</param>
		/// <param name="defaultData">スタックデータがないならば、テキストに表示するデータ</param>
		public void ReadStack(string stackPath, Mobile.Common.Pressure defaultData)
		{
			ReadStack_Kernel(stackPath, defaultData, true);
		}

		/// <summary>
		/// mode is true for a caller's ReadStack and false for the re-read after WriteStack. With
		/// Null set, only mode true clears the selection and sets DataEmpty, so re-reading after a
		/// save keeps the value the user entered.
		/// </summary>
		private void ReadStack_Kernel(string stackPath, Mobile.Common.Pressure defaultData, bool mode)
		{
			//初期化
			if (stackPath == String.Empty)
			{
				return;
			}
			//コントロールがフォーカスをもつ場合
			if (Focused)
			{
				// While focused, nothing is reloaded, so text being typed is not replaced; this
				// also skips WriteStack's re-read.
				return;
			}
			m_StackPath = stackPath;
			// Kept in m_Tool so WriteStack can pass the same default back when it re-reads.
			m_Tool.Default = defaultData;
			StackRead(stackPath);

			//今回読み取った先頭データ
			Mobile.Common.Pressure f;
			if (Items.Count == 0)
			{
				f = defaultData;
			}
			else
			{
				// The first item is parsed with the tool's current pressure unit, so the unit must
				// match the one the entries were written with.
				f = Mobile.Common.Pressure.Parse((string)Items[0], m_Tool.UnitPressure);
			}

			if (Null)
			{
				if (mode)
				{
					SelectedIndex = -1;
					Data = Mobile.Common.Pressure.DataEmpty;
				}
			}
			else
			{
				//データがない場合。
				if (Items.Count == 0)
				{
					// With no stored items and Null false, the selection is cleared and the
					// default from f is shown instead.
					SelectedIndex = -1;
				}
				Data = f;
			}
		}

		/// <summary>
		/// スタックデータを保存する
		/// </summary>
		public void WriteStack()
		{
			//テキストボックスが可視状態と更新可能状態をともに有している場合
			if (Enabled && Visible)
			{
				//スタック保存
				WriteStackDataToReg();
				ReadStack_Kernel(m_StackPath, m_Tool.Default, false);
			}
		}

		//文字列の保存
		private void WriteStackDataToReg()
		{
			//データなし
			if (Data == Mobile.Common.Pressure.DataEmpty)
			{
				// An empty pressure is never stored, so WriteStack then only re-reads.
				return;
			}
			//場所なし
			if (m_StackPath == String.Empty)
			{
				return;
			}

			//入力データ
			Mobile.Common.Pressure pres = Data;
			//情報表示書式を作る
			string fm = UnitFormat + RoundEx.GetRountPrmKeta(m_Tool.RoundDecimal);

			// The unit format plus rounding digits give the text used by StackFindSameData to look
			// for an equal stored entry.
			string str = pres.ToString(fm);
			//スタックから指定データがあるかのチェック
			int index = 0;
			index = this.StackFindSameData(str);
			//場所のチェック
			this.StackShiftWrite(m_StackPath, index);

			int i = 0;
			str = String.Empty;

			//場所の名
			str = GetStackName(i);
			// Slot 0 (i is 0) always receives the current value, stored with the tool's rounding
			// and pressure unit.
			RegistryPressure.SetValue(GetStackKey(m_StackPath), str, Data, m_Tool.RoundDecimal
				, m_Tool.UnitPressure, false);
		}

		#endregion

		#region 気圧の初期化処理
		public void InitializePrm()
		{
			if (m_Tool != null)
			{
				// Guarded because it is public and may be called before m_Tool is set.
				m_Tool.InitializePrm();
			}
		}
		#endregion

		#region オーバーライド メソッド

		/// <summary>
		/// These overrides hand the base class's focus, display-string, validation and cancel steps
		/// to m_Tool unchanged.
		/// </summary>
		protected override void OnGetFocus()
		{
			m_Tool.OnGetFocus();
		}

		protected override void OnCreateString()
		{
			m_Tool.OnCreateString();
		}

		protected override bool OnCheckInputData()
		{
			return m_Tool.OnCheckInputData();
		}

		protected override void OnCheckValidatingCancel()
		{
			m_Tool.OnCheckValidatingCancel();
		}

		internal override string OnGetAddKey
		{
			// The add key depends on the pressure unit, so changing the unit changes which added
			// entries are looked up.
			get { return RegistryPressure.GetAddKey(m_Tool.UnitPressure); }
		}

		/// <summary>
		/// 単位(format)
		/// </summary>
		private string UnitFormat
		{
			get 
			{
				return RegistryPressure.GetUnitFormat(m_Tool.UnitPressure);
			}
		}

		#endregion

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComboBoxPressure));
			this.SuspendLayout();
			// 
			// ComboBoxPressure
			// 
			this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);

		}
		#endregion
	}
}
