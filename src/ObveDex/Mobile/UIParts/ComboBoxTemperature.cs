/*
 * A temperature combo box that keeps a history of entered values in the registry and offers it as
 * its drop-down list. Range, null, unit, focus, formatting and validation behaviour are all
 * forwarded to a ToolTemp helper, while this class reads and writes the history itself. ReadStack
 * must run first: it stores the stack path and default, loads the items and chooses the shown
 * value. WriteStack then saves the current value at the top of the stack and reloads the list.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 温度スタックデータ付きコンボボックス
	/// </summary>
	public class ComboBoxTemperature : BaseComboBox
	{
		#region メンバ変数 ===============================================================================================
		/// <summary>
		/// Stays empty until ReadStack_Kernel receives a non-empty path; while it is empty,
		/// WriteStackDataToReg returns without writing.
		/// </summary>
		private string m_StackPath = string.Empty;				// スタック参照先
		private ToolTemp m_Tool;
		private System.ComponentModel.IContainer components;
		#endregion メンバ変数

		#region 公開メソッド ===============================================================================================
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ComboBoxTemperature()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			this.m_Tool = new ToolTemp(this.m_ToolParent);
			this.InitializeComponent();
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ComboBoxTemperature(System.ComponentModel.IContainer container)
		{
			// Registering with the container means the container's disposal also disposes this
			// control.
			container.Add(this);
			this.m_Tool = new ToolTemp(this.m_ToolParent);
			this.InitializeComponent();
		}

		#region プロパティ(Browsable) ==============================

		/// <summary>
		/// 表示値のデータを与えたり、取得したりする。
		/// </summary>
		[Browsable(false)	// プロパティウィンドウに表示しない
		]
		public Temperature Data
		{
			get {return this.m_Tool.Data;}
			set {this.m_Tool.Data = value;}
		}

		#endregion プロパティ(Browsable)

		#region プロパティ(Category=Appearance) ==============================

		/// <summary>
		/// 入力最小値を設定
		/// </summary>
		[DefaultValue(-40)
		,Category("Appearance")		// プロパティウィンドウのグループ
		,Description("入力最小値を設定します。")
		]
		public double Min
		{
			get {return this.m_Tool.Min;}
			set {this.m_Tool.Min = value;}
		}
		/// <summary>
		/// 入力最大値を設定
		/// </summary>
		[DefaultValue(60)
		,Category("Appearance")							// プロパティウィンドウのグループ
		,Description("入力最大値を設定します。")	// プロパティウィンドウで選択したプロパティの説明
		]
		public double Max
		{
			get {return this.m_Tool.Max;}
			set {this.m_Tool.Max = value;}
		}
		/// <summary>
		/// TemperatureのデータNull可 設定
		/// </summary>
		[DefaultValue(false)
		,Category("Appearance")							// プロパティウィンドウのグループ
		,Description("入力データがTemperature.DataEmptyでも良いか？設定します。")	// プロパティウィンドウで選択したプロパティの説明
		]
		public bool Null
		{
			get {return this.m_Tool.Null;}
			set {this.m_Tool.Null = value;}
		}
		/// <summary>
		/// 単位表示 設定
		/// </summary>
		[DefaultValue(true)
		,Category("Appearance")							// プロパティウィンドウのグループ
		,Description("表示値の末尾に単位を付けるか設定します。")	// プロパティウィンドウで選択したプロパティの説明
		]
		public bool Unit
		{
			get {return this.m_Tool.Unit;}
			set {this.m_Tool.Unit = value;}
		}
		#endregion プロパティ(Category=Appearance)

		/// <summary>
		/// スタックを読み、表示値のデータを決める。
		/// </summary>
		public void ReadStack(
			string stackPath	// スタック参照先
			,Temperature defaultData// 入力規制外の時の代わりに表示される値
			)
		{
			ReadStack_Kernel(stackPath,defaultData,true);
		}
		/// <summary>
		/// スタックを重複しないように書き込み
		/// </summary>
		public void WriteStack()
		{
			// Writes only when the control is enabled and visible. The reload passes false, so
			// when Null is true the freshly saved value is not cleared again.
			if(this.Enabled && this.Visible)
			{
				// キャンセルせずに入力したものならばスタックに書き込む
				WriteStackDataToReg();
				// Reuses the path and default stored by the earlier ReadStack call.
				ReadStack_Kernel(this.m_StackPath,this.m_Tool.Default,false);
			}
		}
		/// <summary>
		/// デザイナで作成されるメンバの初期化
		/// </summary>
		public void InitializePrm()
		{
			// Guards against a call made before the constructor has created the helper.
			if (this.m_Tool != null)
				this.m_Tool.InitializePrm();
		}

		#endregion 公開メソッド === ==============================================================================================

		#region 継承メソッド =============================================================
		/// <summary>
		/// フォーカス取得時の処理
		/// </summary>
		protected override void OnGetFocus()
		{
			this.m_Tool.OnGetFocus();
		}

		/// <summary>
		// 文字列作成
		/// </summary>
		protected override void OnCreateString()
		{
			this.m_Tool.OnCreateString();
		}

		/// <summary>
		/// 入力チェック
		/// </summary>
		/// <returns></returns>
		protected override bool OnCheckInputData()
		{
			return this.m_Tool.OnCheckInputData();
		}
		/// <summary>
		/// 入力チェックで問題があった時の対策
		/// </summary>
		protected override void OnCheckValidatingCancel()
		{
			this.m_Tool.OnCheckValidatingCancel();
		}

		/// <summary>
		/// レジストリ格納に使用するキーに追加する文字列
		/// </summary>
		internal override string OnGetAddKey
		{
			// The key suffix is taken from the current temperature unit.
			get {return RegistryTemperature.GetAddKey(this.m_Tool.UnitTemperature);}
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
		#endregion 継承メソッド

		#region 非公開プロパティ =========================================================

		/// <summary>
		/// 単位系フォーマットプロパティ
		/// </summary>
		private string UnitFormat
		{
			get {return RegistryTemperature.GetUnitFormat(this.m_Tool.UnitTemperature);}
		}

		#endregion 非公開プロパティ === ==============================================================

		#region 非公開メソッド =============================================================

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComboBoxTemperature));
			this.SuspendLayout();
			this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
		}

		/// <summary>
		/// スタック参照先を決めて、表示値のデータを決める。
		/// </summary>
		private void ReadStack_Kernel(
			string stackPath	// スタック参照先
			,Temperature defaultData// 入力チェック外でも表示する時の値
			,bool mode	// true：初回、false：データオーバーフロー以外	⇒TextBoxのスタックを避けて更新したい
			)
		{
			// With an empty path nothing changes, and any previously stored path and default are
			// kept.
			if(stackPath == string.Empty)
				return;
			// Skipped while focused so that text the user is typing is not overwritten by the
			// stack.
			if (Focused)
				return;
			this.m_StackPath = stackPath;
			this.m_Tool.Default = defaultData;
			StackRead(stackPath);

			Temperature defData;
			// Items[0] holds the value most recently written at stack index 0, so the newest entry
			// becomes the default. It is parsed in the current unit.
			if(Items.Count == 0)
				defData = defaultData;
			else
				defData = Temperature.Parse((string)Items[0],this.m_Tool.UnitTemperature);

			// In Null mode the selection and data are cleared only on the first read. Otherwise
			// the newest entry is shown, or defaultData when the stack is empty; in that case the
			// selection index is also reset to -1.
			if(Null)
			{
				if(mode)
				{
					SelectedIndex = -1;
					Data = Temperature.DataEmpty;
				}
			}
			else
			{
				if(Items.Count == 0)
					SelectedIndex = -1;
				Data = defData;
			}
		}
		/// <summary>
		/// Temperatureをレジストリ格納（参照先はReadStack）
		/// </summary>
		private void WriteStackDataToReg(
			)
		{
			// Empty data is never stored, so the stack holds only real values.
			if(Data == Temperature.DataEmpty)
			{
				return;
			}
			if(this.m_StackPath == string.Empty)
				return;
			Temperature data = Data;
			// The unit format plus the rounding digits give the string that is compared against
			// existing entries when searching for the same value.
			string format = UnitFormat + RoundEx.GetRountPrmKeta(this.m_Tool.RoundDecimal);
			string dataString = data.ToString(format);
			int l_number = 0; // 自分そのものを含めて
			// StackShiftWrite uses this position to shift the stack, so that the value can be
			// written fresh as entry 1.
			l_number = StackFindSameData(dataString);
			// 新しいデータだから今ある番号を消して新規で1番にする
			StackShiftWrite(this.m_StackPath,l_number);

			// データ書込み
			int index = 0;
			string l_stackName = string.Empty;
			l_stackName = GetStackName(index);
			// Writes the value under the name for index 0, the top of the stack, using the
			// helper's rounding and unit.
			RegistryTemperature.SetValue(
				GetStackKey(this.m_StackPath)
				,l_stackName
				,Data
				,this.m_Tool.RoundDecimal
				,this.m_Tool.UnitTemperature
				,false
				);
		}
		#endregion 非公開メソッド
	}
}
