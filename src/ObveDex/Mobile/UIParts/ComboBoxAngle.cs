/*
 * An angle combo box that passes its value, range, empty-value permission and focus and validation
 * hooks to a ToolAngle helper. It also keeps a history stack of earlier angles. ReadStack loads
 * that stack into Items and records the stack path and default that WriteStack later reuses, so
 * nothing is saved until ReadStack has run with a path. Before a value is stored or the stack is
 * read, CheckRoundDecimal resets the helper when its rounding or unit no longer matches the system
 * constants, unless SetRoundDecimal has pinned the rounding. Saving formats the angle for its
 * unit, looks for equal text in the stack, shifts the stack and writes the value to the registry
 * under the first stack name.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
   /// <summary>
   /// 入力支援機能付きコンボボックス（角度用）
   /// </summary>
   public class ComboBoxAngle : BaseComboBox
   {
      /// <summary>
      /// Helper that holds the value, limits and rounding and runs the input checks; the properties
      /// and focus hooks below pass straight through to it.
      /// </summary>
      private ToolAngle m_Tool;
      /// <summary>
      /// Stack path recorded by ReadStack; WriteStack saves to it and rereads it, and nothing is
      /// written while it is empty.
      /// </summary>
      string m_StackPath = string.Empty;
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// ComboBoxAngle クラスを初期化する
      /// </summary>
      public ComboBoxAngle()
         : base()
      {
         // Rounding starts at ConstantData.AngleRound, so CheckRoundDecimal finds no rounding
         // mismatch until the system setting changes.
         m_Tool = new ToolAngle(m_ToolParent);
         m_Tool.RoundDecimal = ConstantData.AngleRound;

         InitializeComponent();
      }

      /// <summary>
      /// ComboBoxAngle クラスを初期化する
      /// </summary>
      /// <param name="container"></param>
      public ComboBoxAngle(IContainer container)
      {
         // Adding the control to the container lets the container dispose it together with its
         // other components.
         container.Add(this);

         m_Tool = new ToolAngle(m_ToolParent);
         m_Tool.RoundDecimal = ConstantData.AngleRound;

         InitializeComponent();
      }
      /// <summary>
      /// Set by SetRoundDecimal; once true, CheckRoundDecimal no longer resets the helper, so a
      /// caller's rounding survives later changes to the system settings.
      /// </summary>
      private bool m_RoundDecimalFlag = false;


      /// <summary>
      /// 表示数字
      /// </summary>
      [Browsable(false)]
      public Angle Data
      {
         get { return m_Tool.Data; }
         set
         {
            // Brings rounding and unit back in line with the system settings before the value is
            // handed to the helper, so the new value uses the current parameters.
            CheckRoundDecimal();

            m_Tool.Data = value;
         }
      }

      /// <summary>
      /// 入力最小値を設定または取得します。
      /// </summary>
      [Category("Appearance")]
      [Description("入力最小値を設定します。")]
      [DefaultValue(typeof(double), "0")]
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
      [DefaultValue(typeof(double), "360")]
      public double Max
      {
         set { m_Tool.Max = value; }
         get { return m_Tool.Max; }
      }

      /// <summary>
      /// 入力データがAngle.DataEmptyでも良いか？設定または取得します。
      /// </summary>
      [Category("Appearance")]
      [Description("入力データがAngle.DataEmptyでも良いか？設定します。")]
      [DefaultValue(typeof(bool), "false")]
      public bool Null
      {
         set { m_Tool.Null = value; }
         get { return m_Tool.Null; }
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
      /// スタックを読み存在していた場合アイテムに追加します。(スタックがないときは空)
      /// </summary>
      /// <param name="stackPath">スタック場所</param>
      public void ReadStack(string stackPath)
      {
         // With no stack entries, the box falls back to Angle.DataEmpty.
         ReadStack(stackPath, Angle.DataEmpty);
      }

      /// <summary>
      /// スタックを読み存在していた場合アイテムに追加します。
      /// </summary>
      /// <param name="stackPath">スタック場所</param>
      /// <param name="defaultData">Items.Count == 0のときのデータ</param>
      public void ReadStack(string stackPath, Angle defaultData)
      {
         // Without a path there is nothing to read; Items, Data and the stored path are left
         // unchanged.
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
         m_Tool.Default = (double)defaultData;

         // Fills Items from the stack at this path; Items[0] is then parsed as the value to show.
         StackRead(stackPath);

         Angle data;

         if (Items.Count == 0)
         {
            data = defaultData;
         }
         else
         {
            // Parsed in the helper's unit, because WriteStackDataToReg writes the stack text in
            // that unit's format.
            data = Angle.Parse((string)(Items[0]), m_Tool.UnitAngle);
         }
         // When empty input is allowed, the box starts blank even if the stack has entries; the
         // entries stay in the drop-down.
         if (Null == true)
         {
            SelectedIndex = -1;
            Data = Angle.DataEmpty;
         }
         else
         {
            // With no history, the selection is cleared and the default is shown.
            if (Items.Count == 0)
            {
               SelectedIndex = -1;
            }
            Data = data;
         }
      }

      /// <summary>
      /// Does nothing once SetRoundDecimal has pinned the rounding, or while m_Tool is not yet
      /// created. Otherwise it calls InitializePrm when either the rounding differs from
      /// ConstantData.AngleRound or the unit differs from ConstantData.AngleUnit.
      /// </summary>
      private void CheckRoundDecimal()
      {
         if (!m_RoundDecimalFlag)
         {
            if (m_Tool == null)
            {
               return;
            }

            bool flag = false;
            Distance roundDecimal = ConstantData.AngleRound;

            flag = (m_Tool.RoundDecimal != roundDecimal);
            if (!flag)
            {
               flag = m_Tool.UnitAngle != ConstantData.AngleUnit;
            }

            if (flag)
            {
               m_Tool.InitializePrm();
            }
         }
      }

      /// <summary>
      /// スタックに現在値を上書きする
      /// </summary>
      public void WriteStack()
      {
         // Saves only for an enabled, visible control. It then rereads the stack so Items shows
         // the new order, using the default from the last ReadStack.
         if (Enabled && Visible)
         {
            WriteStackDataToReg();
            // ReadStack returns early while this control has focus, so a save made while focused
            // is not reloaded into Items.
            ReadStack(m_StackPath, (Angle)m_Tool.Default);
         }
      }

      private void WriteStackDataToReg()
      {
         // 保存するデータのチェック
         if (Data == Angle.DataEmpty) { return; }
         // スタック場所が不明な場合は、保存しません。
         if (m_StackPath == string.Empty) { return; }

         string str;
         // Gon and Mil are written with the unit format string plus a digit count derived from the
         // rounding; every other unit, DMS included, is written as degrees-minutes-seconds.
         switch (m_Tool.UnitAngle)
         {
            case AngleUnit.Gon:
            case AngleUnit.Mil:
               string s = UnitFormat + RoundEx.GetRountPrmKeta(m_Tool.RoundDecimal);
               str = Data.ToString(s);
               break;
            default:     // 度分秒(デフォルト)
               str = RoundEx.ToStringDMS(Data, m_Tool.RoundDecimal);
               break;
         }

         // The formatted text is the key for finding an identical entry already in the stack, so
         // it must match the format that ReadStack parses.
         int index = StackFindSameData(str);
         StackShiftWrite(m_StackPath, index);

         int i = 0;
         string name = string.Empty;
         name = GetStackName(i);			// 名前を作る
         // Writes the angle itself, with its rounding and unit, under stack name 0.
         RegistryAngle.SetValue(GetStackKey(m_StackPath), name, Data, m_Tool.RoundDecimal, m_Tool.UnitAngle, false);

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
      /// 丸め小数桁数を設定
      /// </summary>
      public void SetRoundDecimal(double roundDecimal)
      {
         m_Tool.RoundDecimal = roundDecimal;
         m_RoundDecimalFlag = true;
      }

      /// <summary>
      /// 単位系の最小単位で丸めを行う
      /// </summary>
      public void SetRoundDecimalMax()
      {
         // DMS and Degree keep 1.0, Gon rounds to 0.0002 and Mil to 0.005. The value is always
         // applied through SetRoundDecimal, so later system unit changes no longer reset it.
         double roundDecimal = 1.0;
         switch (ConstantData.AngleUnit)
         {
            case AngleUnit.DMS:
            case AngleUnit.Degree:
               break;

            case AngleUnit.Gon:
               roundDecimal = 0.0002;
               break;

            case AngleUnit.Mil:
               roundDecimal = 0.005;
               break;
         }

         SetRoundDecimal(roundDecimal);
      }

      internal override string OnGetAddKey
      {
         // Supplies the base class with a registry key part that depends on the helper's current
         // angle unit.
         get { return RegistryAngle.GetAddKey(m_Tool.UnitAngle); }
      }

      private string UnitFormat
      {
         get { return RegistryAngle.GetUnitFormat(m_Tool.UnitAngle); }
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

      /// <summary>
      /// DropDown style lets the user type a value as well as pick a stack entry.
      /// </summary>
      private void InitializeComponent()
      {
         this.SuspendLayout();
         this.DropDownStyle = ComboBoxStyle.DropDown;
         this.ResumeLayout(false);
      }
   }
}
