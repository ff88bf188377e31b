/*
 * An integer combo box that passes its value, limits, unit text and focus and validation hooks to
 * a ToolInt helper, and keeps a history stack of values. The integer goes through the Distance
 * type in metres: stack entries are written as metre-formatted text and read back by cutting the
 * parsed double down to an int. ReadStack records the stack path and default that WriteStack uses
 * when it saves the current value and rereads the stack.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
   /// <summary>
   /// 入力支援機能付きコンボボックス（整数用）
   /// </summary>
   public class ComboBoxInt : BaseComboBox
   {
      private ToolInt m_Tool;
      /// <summary>
      /// Set by ReadStack; while it is empty, WriteStack does not save.
      /// </summary>
      private string m_StackPath = string.Empty;
      private System.ComponentModel.IContainer components = null;

	  public ComboBoxInt()
	  {
		 // Unlike the container constructor, this one adds the control to no container.
		 m_Tool = new ToolInt(m_ToolParent);

		 InitializeComponent();

	  }

      /// <summary>
      /// コンストラクタ
      /// </summary>
      /// <param name="container"></param>
      public ComboBoxInt(IContainer container)
      {
         container.Add(this);

         m_Tool = new ToolInt(m_ToolParent);

         InitializeComponent();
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
      /// 入力最小値を設定または取得します。
      /// </summary>
      [Category("Appearance")]
      [Description("入力最小値を設定します。")]
      [DefaultValue(typeof(int), "-99999")]
      public int Min
      {
         set { m_Tool.Min = value; }
         get { return m_Tool.Min; }
      }

      /// <summary>
      /// 入力最大値を設定または取得します。
      /// </summary>
      [Category("Appearance")]
      [Description("入力最大値を設定します。")]
      [DefaultValue(typeof(int), "99999")]
      public int Max
      {
         set { m_Tool.Max = value; }
         get { return m_Tool.Max; }
      }

      /// <summary>
      /// 入力データがDistance.DataEmptyでも良いか？設定または取得します。
      /// </summary>
      [Category("Appearance")]
      [Description("入力データがDistance.DataEmptyでも良いか？設定します。")]
      [DefaultValue(typeof(bool), "false")]
      public bool Null
      {
         set { m_Tool.Null = value; }
         get { return m_Tool.Null; }
      }

      /// <summary>
      /// 表示値の末尾にユーザが定義した単位を付けます。
      /// </summary>
      [Category("Appearance")]
      [Description("表示値の末尾にユーザが定義した単位を付けます。")]
      [DefaultValue(typeof(string), "")]
      public string UnitString
      {
         set { m_Tool.UnitString = value; }
         get { return m_Tool.UnitString; }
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
      /// フォーカスを失うとき入力された文字列に入力制限を与えます。
      /// </summary>
      protected override bool OnCheckInputData()
      {
         return m_Tool.OnCheckInputData();
      }

      /// <summary>
      /// フォーカスを失う時入力されたテキスト値が正常でないとき入力
      /// フォーカスを元の場所に戻します。
      /// </summary>
      protected override void OnCheckValidatingCancel()
      {
         // 入力された文字の編集を実行します。
         m_Tool.OnCheckValidatingCancel();
      }

      /// <summary>
      /// スタックを読み存在していた場合アイテムに追加します。
      /// </summary>
      /// <param name="stackPath">スタック場所</param>
      /// <param name="defaultData">Items.Count == 0のときのデータ</param>
      public void ReadStack(string stackPath, int defaultData)
      {
         if (stackPath == string.Empty) 
         { 
            return; 
         }

         //「Validit(入力チェック)」と「readStack(スタック読込み)」のタイミングが遅い
         //ことによる「Data(データ表示)」に対する外部からのデータ代入が無視されています。
         //暫定的に、「Focues」状態の場合は、処理を中断しておきす。
         //他の、Combobox系も同様に修正個所あり。
         if (this.Focused) { return; }


         // Path and default are kept so WriteStack can reread with the same arguments.
         m_StackPath = stackPath;
         m_Tool.Default = defaultData;

         StackRead(stackPath);

         int iData;

         if (Items.Count == 0)
         {
            iData = defaultData;
         }
         else
         {
            // The int cast truncates toward zero: text 12.7 gives 12, and -3.9 gives -3.
            iData = (int)(double)Distance.Parse((string)(Items[0]), DistanceUnit.Meter);
         }


         // With no history, the selection is cleared and the default is shown.
         if (Items.Count == 0)
         {
            SelectedIndex = -1;
         }
         Data = iData;
      }
 
      /// <summary>
      /// スタックに現在値を上書きする
      /// </summary>
      public void WriteStack()
      {
         // Saves and rereads whenever called, with no Enabled or Visible check; ReadStack still
         // returns early while the control has focus.
         WriteStackDataToReg();
         ReadStack(m_StackPath, m_Tool.Default);
      }

      private void WriteStackDataToReg()
      {
         // The int is turned into a Distance and compared with DataEmpty; a value equal to it is
         // not saved.
         if ((Distance)Data == Distance.DataEmpty)
         {
            return; 
         }
         // スタック場所が不明な場合は、保存しません。
         if (m_StackPath == string.Empty) { return; }

         Distance distance = (Distance)Data;
         // 表示文字の決定
         string s = "M" + RoundEx.GetRountPrmKeta(m_Tool.RoundDecimal);
         // Formatted as metres with the helper's rounding digits, so StackFindSameData can match
         // existing stack text.
         string ss = distance.ToString(s);

         // 入力値を取り込み、表示文字を作る
         int index = StackFindSameData(ss);

         // スタックの入れ替え書きを行う
         StackShiftWrite(m_StackPath, index);

         // 先頭にXYZを一時保存する
         int i = 0;
         string name = string.Empty;
         name = GetStackName(i);			// 名前を作る
         // Saves the value under stack name 0, in metres with the helper's rounding.
         RegistryDistance.SetValue(GetStackKey(m_StackPath), name, (Distance)Data, m_Tool.RoundDecimal, DistanceUnit.Meter, false);
      }

      /// <summary>
      /// システムの設定値を初期化します。
      /// </summary>
      public void InitializePrm()
      {
         if (m_Tool != null)
         {
            m_Tool.InitializePrm();
         }
      }

      /// <summary>
      /// スタックの先頭を表示する
      /// </summary>
      public void SelectFirstStackItem()
      {
         int addStringCount = AddString.Count;
         int stackCount = Items.Count - addStringCount;
         if (stackCount > 0)
         {
            // Truncates the parsed value toward zero, as ReadStack does; AddString items are
            // skipped.
            int data = (int)(double)Distance.Parse((string)(Items[addStringCount]), DistanceUnit.Meter);
            Data = data;
         }
      }

      /// <summary>
      /// 使用中のリソースをすべてクリーンアップします。
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // Owned components are disposed only on an explicit Dispose, not when called from a
         // finalizer.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Resources stored for ComboBoxInt under $this are applied after the DropDown style is set,
      /// so any property they hold overrides the values set here.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComboBoxInt));
         this.SuspendLayout();
         this.DropDownStyle = ComboBoxStyle.DropDown;
         resources.ApplyResources(this, "$this");
         this.ResumeLayout(false);
      }
   }
}
