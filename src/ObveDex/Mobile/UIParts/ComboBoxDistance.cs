/*
 * A distance combo box that passes its value, limits, unit display and focus and validation hooks
 * to a ToolDistance helper. It keeps a history stack in the registry. ReadStack_Kernel loads the
 * stack into Items after any fixed AddString entries, shows the first stack entry or the default,
 * and restores a stored WithoutRestriction flag. WriteStack saves the current value through
 * WriteStackDataToReg and then rereads the stack. After SetAddString, an empty value stands for
 * the limit-less choice and DataEx returns LimitLessData. For the Milli type, the text in Items is
 * the value times 1000, while Data and the registry hold the unscaled value in metres.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
   /// <summary>
   /// 入力支援機能付きコンボボックス（距離用）
   /// </summary>
   public class ComboBoxDistance : BaseComboBox
   {
      private ToolDistance m_Tool;
      /// <summary>
      /// Copy of the rounding last applied to the helper. CheckRoundDecimal compares this copy, not
      /// the helper's own rounding, with the system setting; the constructor replaces the initial
      /// -1.
      /// </summary>
      private double m_RoundDecimal = -1.0d;
      string m_StackPath = string.Empty;
      /// <summary>
      /// Changed only through the Type property, which also sets the helper's type and limit
      /// conversion, and for the height types the limits and stack path.
      /// </summary>
      private ComboBoxDistanceType m_Type = ComboBoxDistanceType.Default;
      /// <summary>
      /// Value DataEx reports when the AddString entry is chosen; set by SetAddString.
      /// </summary>
      private Distance m_LimitLessData = Distance.DataEmpty;
      /// <summary>
      /// True after SetAddString; turns on the limit-less handling in DataEx, stack reading and
      /// writing, and selection changes.
      /// </summary>
      private bool m_WithoutRestriction;
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// ComboBoxDistance クラスを初期化する
      /// </summary>
      public ComboBoxDistance()
         : base()
      {
         // The rounding copy is taken from the freshly built helper, so the first
         // CheckRoundDecimal compares the helper's starting rounding with the system value.
         m_Tool = new ToolDistance(m_ToolParent);
         m_RoundDecimal = m_Tool.RoundDecimal;
         m_ToolParent.TypeFontSmall = true;

         InitializeComponent();
      }

      /// <summary>
      /// ComboBoxDistance クラスを初期化する
      /// </summary>
      /// <param name="container"></param>
      public ComboBoxDistance(IContainer container)
      {
         container.Add(this);

         m_Tool = new ToolDistance(m_ToolParent);
         m_RoundDecimal = m_Tool.RoundDecimal;
         m_ToolParent.TypeFontSmall = true;

         InitializeComponent();
      }
      /// <summary>
      /// Set by SetRoundDecimal; once true, CheckRoundDecimal stops resetting the helper.
      /// </summary>
      private bool m_RoundDecimalFlag = false;


      /// <summary>
      /// 表示数字
      /// </summary>
      [Browsable(false)]
      public Distance Data
      {
         get
         {
            // When IsSelectedIndexStackArea is false, for example with an AddString entry
            // selected, Data reads as empty instead of the helper's value.
            if (IsSelectedIndexStackArea)
            {
               return m_Tool.Data;
            }
            else
            {
               return Distance.DataEmpty;
            }
         }
         set
         {
            CheckRoundDecimal();

            m_Tool.Data = value;
         }
      }

      /// <summary>
      /// 表示／もしくは／制限なし値を取得
      /// </summary>
      [Browsable(false)]
      public Distance DataEx
      {
         get
         {
            // Example: after SetAddString with a limit-less value of 50 and the AddString entry
            // selected, Data is empty, so DataEx returns 50; with a stack entry of 1.2 selected,
            // it returns 1.2.
            if (this.WithoutRestriction && this.AddString.Count > 0 && this.Data == Distance.DataEmpty)
            {
               return this.LimitLessData;
            }
            else
            {
               return this.Data;
            }
         }
      }

      /// <summary>
      /// 入力最小値を設定または取得します。
      /// </summary>
      [Category("Appearance")]
      [Description("入力最小値を設定します。")]
      [DefaultValue(typeof(double), "-99999.99")]
      public double Min
      {
         set { m_Tool.Min = value; }
         get { return m_Tool.Min; }
      }

      /// <summary>
      /// 入力最大値を設定または取得します。
      /// </summary>
      [Category("Appearance")]
      [Description("入力最大値を設定します。")]
      [DefaultValue(typeof(double), "99999.99")]
      public double Max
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
      /// 距離データの種別
      /// </summary>
      [Category("Appearance")]
      [Description("入力／チェック／スタック保存場所を選択します。")]
      [DefaultValue(typeof(ComboBoxDistanceType), "Default")]
      public ComboBoxDistanceType Type
      {
         set
         {
            m_Type = value;
            // Every type sets the helper's type and limit conversion. The three height types also
            // set fixed limits and a fixed stack path, and forbid empty input.
            switch (m_Type)
            {
               case ComboBoxDistanceType.Default:
                  m_Tool.Type = ToolDistance.DistanceType.Default;
                  MinMaxNoConvert = false;
                  break;
               case ComboBoxDistanceType.NoUnit:
                  m_Tool.Type = ToolDistance.DistanceType.NoUnit;
                  MinMaxNoConvert = false;
                  break;
               case ComboBoxDistanceType.InstrumentHeight:
                  m_Tool.Type = ToolDistance.DistanceType.Default;
                  MinMaxNoConvert = false;
                  SetHeightInstrument();
                  break;
               case ComboBoxDistanceType.SealevelHeight:
                  m_Tool.Type = ToolDistance.DistanceType.Default;
                  MinMaxNoConvert = false;
                  SetHeightSea();
                  break;
               case ComboBoxDistanceType.TargetHeight:
                  m_Tool.Type = ToolDistance.DistanceType.Default;
                  MinMaxNoConvert = false;
                  SetHeightTarget();
                  break;
               case ComboBoxDistanceType.Milli:
                  m_Tool.Type = ToolDistance.DistanceType.Milli;
                  // At design time, Milli leaves MinMaxNoConvert unchanged; only at run time does
                  // it switch limit checking to unconverted values.
                  if (DesignSupport.IsDesignMode == false)
                  {
                     MinMaxNoConvert = true;
                  }
                  break;
            }
         }
         get
         {
            return m_Type;
         }
      }

      /// <summary>
      /// 表示値の末尾に単位を付けるか設定または取得します。
      /// </summary>
      [Category("Appearance")]
      [Description("表示値の末尾に単位を付けるか設定します。")]
      [DefaultValue(typeof(bool), "true")]
      public bool Unit
      {
         set { m_Tool.Unit = value; }
         get { return m_Tool.Unit; }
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
      /// 距離データの制限値チェックを単位系関係なくMax/Minに設定された範囲でチェックを行う(false:単位系ごとに範囲変換(default) / true:制限値変換しないでそのまま制限範囲チェック)
      /// </summary>
      [Category("Appearance")]
      [Description("距離データの制限値チェックを単位系関係なくMax/Minに設定された範囲でチェックを行う(false:単位系ごとに範囲変換(default) / true:制限値変換しないでそのまま制限範囲チェック)")]
      [DefaultValue(typeof(bool), "false")]
      public bool MinMaxNoConvert
      {
         set
         {
            m_Tool.MinMaxNoConvert = value;
         }

         get
         { 
            return m_Tool.MinMaxNoConvert; 
         }
      }

      /// <summary>
      /// スタックを読み存在していた場合アイテムに追加します。
      /// </summary>
      /// <param name="stackPath">スタック場所</param>
      /// <param name="defaultData">Items.Count == 0のときのデータ</param>
      public void ReadStack(string stackPath, Distance defaultData)
      {
         // Mode true lets a box that allows empty input be cleared after the read.
         ReadStack_Kernel(stackPath, defaultData, true);
      }

      /// <summary>
      /// スタックを読み存在していた場合アイテムに追加します。(スタックがないときは空)
      /// </summary>
      /// <param name="stackPath">スタック場所</param>
      public void ReadStack(string stackPath)
      {
         ReadStack(stackPath, Distance.DataEmpty);
      }
      /// <summary>
      /// Mode false, used after a save, keeps the current value of a box that allows empty input
      /// instead of clearing it.
      /// </summary>
      private void ReadStack_Kernel(string stackPath, Distance defaultData, bool mode)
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


         CheckRoundDecimal();
         // Validator用のパスを格納
         m_StackPath = stackPath;
         // Default値をクラス全体の範囲内に設定
         m_Tool.Default = defaultData;

         StackRead(stackPath);
         // AddString entries come first in Items, so stack entries start at index AddString.Count.
         // Example: one AddString entry and three stack entries give Items.Count 4, stackCount 3,
         // and Items[1] as the entry parsed below.
         int addStringCount = AddString.Count;
         int stackCount = Items.Count - addStringCount;

         Distance data;

         if (stackCount == 0)
         {
            data = defaultData;
         }
         else
         {
            data = Distance.Parse((string)(Items[addStringCount]), m_Tool.UnitDistanceEx);
            if (Type == ComboBoxDistanceType.Milli)
            {
                // Milli stack text holds the value times 1000, so 1500 in Items becomes Data 1.5.
                data /= 1000;
            }
         }

         if (Null == true)
         {
            if (mode == true)
            {
               SelectedIndex = -1;
               Data = Distance.DataEmpty;
            }
         }
         else
         {
            if (stackCount == 0)
            {
               SelectedIndex = -1;
            }

            Data = data;
            // Only when fixed entries exist can a stored limit-less flag override the value just
            // set.
            if (AddString.Count != 0)
            {
               SetWithoutRestriction(stackPath);
            }
         }
      }

      private void SetWithoutRestriction(string stackPath)
      {
         // A stored 1 means the limit-less entry was chosen last: Data is cleared and item 0, the
         // AddString entry, is selected. A missing value reads as the default 0 and keeps the
         // stack value.
         if ((int)RegistryMgr.GetValue(GetStackKey(stackPath), "WithoutRestriction", 0) == 1)
         {
            Data = Distance.DataEmpty;
            SelectedIndex = 0;
         }
      }

      private void CheckRoundDecimal()
      {
         if (!m_RoundDecimalFlag)
         {
            if (m_Tool == null)
            {
               return;
            }

            // Milli and NoUnit keep their own rounding and unit, so system changes never reset
            // them here.
            if (IsTypeMilli_NoUnit)
            {
                return;
            }


            bool flag = false;
            Distance roundDecimal = ConstantData.DistanceCoordinateRound;

            // SetRoundDecimal and InitializePrm keep m_RoundDecimal in step with the helper; a
            // rounding or unit mismatch calls this class's InitializePrm, which refreshes the copy
            // too.
            flag = (m_RoundDecimal != roundDecimal);
            if (!flag)
            {
               flag = m_Tool.UnitDistance != ConstantData.DistanceUnit;
            }

            if (flag)
            {
               InitializePrm();
            }
         }
      }

      /// <summary>
      /// 器械高入力専用
      /// </summary>
      public void ReadStack_Height(Distance defaultData)
      {
         // Reuses the stored stack path, set by a height Type or an earlier ReadStack, so only the
         // default changes.
         ReadStack_Kernel(m_StackPath, defaultData, true);
      }

      /// <summary>
      /// スタックに現在値を上書きする
      /// </summary>
      public void WriteStack()
      {
         if (Enabled && Visible)
         {
            // Nothing is saved while the control is disabled or hidden; WriteStackUnvisible skips
            // this check.
            WriteStackUnvisible();
         }
      }

      /// <summary>
      /// 画面の表示状態に関係なく、強制的にスタックに値を更新する
      /// </summary>
      public void WriteStackUnvisible()
      {
         WriteStackDataToReg();
         // Mode false keeps a box that allows empty input from being cleared by the reread; the
         // default is the one from the last ReadStack.
         ReadStack_Kernel(m_StackPath, m_Tool.Default, false);
      }

      private void WriteStackDataToReg()
      {
         // スタック場所が不明な場合は、保存しません。
         if (m_StackPath == string.Empty) { return; }

         // 制限解除データの保存
         if (!WriteWithoutRestriction()) { return; }

         // Data, not m_Tool.Data, is saved, so a selection outside the stack area has already
         // stopped the save in WriteWithoutRestriction. For Milli, data is unscaled and forstack
         // is times 1000, to match the text in Items.
         Distance data = Data;
         Distance forstack = GetDataForStack(data);

         // 表示文字の決定
         string s = UnitFormat + RoundEx.GetRountPrmKeta(m_Tool.RoundDecimal);
         // The text must match Items so StackFindSameData can find an equal entry; Milli and
         // NoUnit format as metres.
         string ss = forstack.ToString(s);

         // 入力値を取り込み、表示文字を作る
         int index = 0;
         index = StackFindSameData(ss);

         // スタックの入れ替え書きを行う
         StackShiftWrite(m_StackPath, index);

         // 先頭にXYZを一時保存する
         int i = 0;
         string name = string.Empty;
         name = GetStackName(i);			// 名前を作る

         // Stores the unscaled value with RoundDecimalEx and UnitDistanceEx; for Milli that is
         // metres with 0.001 or 0.0001 rounding.
         RegistryDistance.SetValue(GetStackKey(m_StackPath), name, data, RoundDecimalEx, UnitDistanceEx, false);
      }

      /// <summary>
      /// Returns false to skip the stack save when Data is empty. With a limit-less entry set up,
      /// it also records the flag: 1 when Data is empty or equals LimitLessData, and null for any
      /// other value. Example: with LimitLessData 50, Data 50 sets 1 and still saves 50; Data 12
      /// sets null and saves 12.
      /// </summary>
      private bool WriteWithoutRestriction()
      {
         if (Data == Distance.DataEmpty)
         {
            if (WithoutRestriction && AddString.Count != 0)
            {
               RegistryMgr.SetValue(GetStackKey(m_StackPath), "WithoutRestriction", 1);
            }
            return false;
         }
         if (WithoutRestriction && AddString.Count != 0)
         {
            if (Data == LimitLessData)
            {
               RegistryMgr.SetValue(GetStackKey(m_StackPath), "WithoutRestriction", 1);
            }
            else
            {
               RegistryMgr.SetValue(GetStackKey(m_StackPath), "WithoutRestriction", null);
            }
         }
         return true;
      }

      private Distance GetDataForStack(Distance input)
      {
         Distance output = input;
         if (Type == ComboBoxDistanceType.Milli)
         {
            // Example: 1.5 becomes 1500, matching the Milli text in Items.
            output = input * 1000;
         }
         return output;
      }

      /// <summary>
      /// 丸め小数桁数を設定
      /// </summary>
      public void SetRoundDecimal(double roundDecimal)
      {
         m_Tool.RoundDecimal = roundDecimal;
         m_RoundDecimal = roundDecimal;
         m_RoundDecimalFlag = true;
      }

      /// <summary>
      /// 丸め小数桁数と単位を設定
      /// </summary>
      public void SetRoundDecimal(double roundDecimal, ObveDex.Mobile.Common.DistanceUnit unit)
      {
         m_Tool.RoundDecimal = roundDecimal;
         m_RoundDecimal = roundDecimal;
         // The unit is set as well. The flag then stops CheckRoundDecimal from resetting it to the
         // system unit.
         m_Tool.UnitDistance = unit;
         m_RoundDecimalFlag = true;
      }

      /// <summary>
      /// スタックの先頭を表示する
      /// </summary>
      public void SelectFirstStackItem()
      {
         int addStringCount = AddString.Count;
         int stackCount = Items.Count - addStringCount;
         // With stack entries present, the first one after the AddString items is parsed, scaled
         // back for Milli, and handed to the helper's ToString; otherwise nothing happens.
         if (stackCount > 0)
         {
            Distance data = Distance.Parse((string)(Items[addStringCount]), m_Tool.UnitDistanceEx);
            if (Type == ComboBoxDistanceType.Milli)
            {
               data /= 1000;
            }
            m_Tool.ToString(data);
         }
      }

      /// <summary>
      /// システムの設定値を初期化します。
      /// </summary>
      public void InitializePrm()
      {
         if (m_Tool != null)
         {
            m_Tool.InitializePrm();
            // Refreshes the copy that CheckRoundDecimal compares, so it matches the helper's reset
            // rounding.
            m_RoundDecimal = m_Tool.RoundDecimal;
         }
      }

      /// <summary>
      /// Milli用 プロパティ変更
      /// </summary>
      public void SetTypeMilli(DistanceUnit unit)
      {
         double round = ConstantData.DistanceCoordinateRound;
         ComboBoxDistanceType type = ComboBoxDistanceType.Default;
         // Meter switches to Milli with rounding 1; any other unit returns to Default with the
         // system coordinate rounding. Data is then reassigned from m_Tool.GetData() so the value
         // is shown again under the new type and rounding.
         if (unit == DistanceUnit.Meter)
         {
            round = 1;
            type = ComboBoxDistanceType.Milli;
         }

         Type = type;
         SetRoundDecimal(round, unit);

         Data = m_Tool.GetData();
      }

      /// <summary>
      /// スタック前に追加する条件分岐
      /// </summary>
      public void SetAddString(string str, Distance limitLessData)
      {
         List<string> list = new List<string>();
         list.Add(str);
         SetAddString(list);
         // Turns on the limit-less handling used by DataEx, ReadStack_Kernel,
         // WriteWithoutRestriction and OnSelectedIndexChanged.
         WithoutRestriction = true;
         LimitLessData = limitLessData;
      }

      private Distance LimitLessData
      {
         get
         {
            return m_LimitLessData;
         }
         set
         {
            m_LimitLessData = value;
         }
      }

      private bool WithoutRestriction
      {
         get
         {
            return m_WithoutRestriction;
         }
         set
         {
            m_WithoutRestriction = value;
         }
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
      /// スタック書き込み時の値変換
      /// </summary>
      protected internal override string OnStackItemsReadWrite(string input, bool flag)
      {
         // Types other than Milli use the base conversion.
         if (Type != ComboBoxDistanceType.Milli)
         {
            return base.OnStackItemsReadWrite(input, flag);
         }
         double roundDecimal = 0.001;
         // Flag true multiplies by 1000 and rounds with the helper's rounding; flag false divides
         // by 1000 and rounds with RoundDecimalEx. Example: 1.5 with flag true becomes 1500 at
         // rounding 1.
         if (flag)
         {
            Distance data = Distance.Parse(input, DistanceUnit.Meter);
            data *= 1000;
            roundDecimal = m_Tool.RoundDecimal;
            return RoundEx.ToString(data, DistanceUnit.Meter, roundDecimal, false);
         }
         else
         {
            Distance data = Distance.Parse(input, DistanceUnit.Meter);
            data /= 1000;
            roundDecimal = RoundDecimalEx;
            return RoundEx.ToString(data, DistanceUnit.Meter, roundDecimal, false);
         }
      }

      /// <summary>
      /// AddStringをStack登録
      /// </summary>
      protected internal override void OnAddString_WriteStack()
      {
         // After the base handles the AddString entries, the current helper value is written under
         // stack name 0, and its text (times 1000 for Milli) is appended to Items.
         base.OnAddString_WriteStack();

         Distance data = m_Tool.Data;
         Distance forstack = GetDataForStack(data);

         // 表示文字の決定
         string s = UnitFormat + RoundEx.GetRountPrmKeta(m_Tool.RoundDecimal);
         string ss = forstack.ToString(s);

         // 先頭にXYZを一時保存する
         int i = 0;
         string name = string.Empty;
         name = GetStackName(i);			// 名前を作る

         RegistryDistance.SetValue(GetStackKey(m_StackPath), name, data, RoundDecimalEx, UnitDistanceEx, false);

         Items.Add(ss);
      }

      /// <summary>
      /// 編集確定状態時に発生
      /// </summary>
      protected override void OnSelectedIndexChanged(EventArgs e)
      {
         // Exceptions are shown to the user instead of escaping the event handler.
         try
         {
            base.OnSelectedIndexChanged(e);

            // With a limit-less entry set up, ChangeDropDownListWithAddString runs on every
            // selection change.
            if (this.WithoutRestriction && this.AddString.Count != 0)
            {
               this.ChangeDropDownListWithAddString();
            }
         }
         catch (Exception ex)
         {
            ExceptionMessage.Show(ex);
         }
      }

      internal override string OnGetAddKey
      {
         get 
         {               
            // Milli and NoUnit return an empty key instead of one that depends on the distance
            // unit.
            if (IsTypeMilli_NoUnit)
            {
               return string.Empty;
            }
            else
            {
               return RegistryDistance.GetAddKey(m_Tool.UnitDistance); 
            }
         }
      }

      private string UnitFormat
      {
         get
         {
            // Milli and NoUnit always format as metres (M), matching UnitDistanceEx.
            if (IsTypeMilli_NoUnit)
            {
               return "M";
            }
            else
            {
            return RegistryDistance.GetUnitFormat(m_Tool.UnitDistance);
         }
      }
      }

      private double RoundDecimalEx
      {
         get
         {
            // Milli keeps the unscaled value, so the rounding shrinks with it: helper rounding 1
            // gives 0.001, and any other value gives 0.0001.
            if (Type == ComboBoxDistanceType.Milli)
            {
               if (m_Tool.RoundDecimal == 1.0)
               {
                  return 0.001;
               }
               else
               {
                  return 0.0001;
               }
            }
            return m_Tool.RoundDecimal;
         }
      }

      /// <summary>
      /// Unit used for parsing stack text and saving values; Milli and NoUnit are fixed to metres.
      /// </summary>
      private DistanceUnit UnitDistanceEx
      {
         get
         {
            if (IsTypeMilli_NoUnit)
            {
               return DistanceUnit.Meter;
            }
            return m_Tool.UnitDistance;
         }
      }

      private bool IsTypeMilli_NoUnit
      {
         get { return Type == ComboBoxDistanceType.Milli || Type == ComboBoxDistanceType.NoUnit; }
      }

      /// <summary>
      /// Instrument height: limits -9.99 to 99.99, stack path InstrumentHeight, empty input not
      /// allowed; ReadStack_Height reads this path.
      /// </summary>
      private void SetHeightInstrument()
      {
         Min = -9.99;
         Max = 99.99;
         m_StackPath = "InstrumentHeight";
         m_Tool.Null = false;
      }

      /// <summary>
      /// Target height uses the same limits as instrument height but its own stack path.
      /// </summary>
      private void SetHeightTarget()
      {
         Min = -9.99;
         Max = 99.99;
         m_StackPath = "TargetHeight";
         m_Tool.Null = false;
      }

      /// <summary>
      /// Sea-level height allows a wider range, -9999.999 to 9999.999.
      /// </summary>
      private void SetHeightSea()
      {
         Min = -9999.999;
         Max = 9999.999;
         m_StackPath = "SealevelHeight";
         m_Tool.Null = false;
      }

      /// <summary>
      /// 使用中のリソースをすべてクリーンアップします。
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         this.SuspendLayout();
         this.DropDownStyle = ComboBoxStyle.DropDown;
         this.ResumeLayout(false);
      }
   }
}
