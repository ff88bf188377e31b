/*
 * Hosts paged centre-line data entry. The constructor stores the caller's CenterLineData, shows a
 * wait cursor and runs Init. Init builds a BP page and one input page chosen by the data's
 * horizontal method, registers both through Add in that order, and moves to page 0. Both pages
 * receive the same CenterLineData instance, so their edits land in that one object. Any exception
 * during construction is shown through ExceptionMessage, and the cursor is restored in finally.
 */
using System;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DBManager;


namespace ObveDex.Mobile.App
{
  internal sealed partial class InputCenterPageForm : BaseFormNextPrev
  {
    #region  変数
    /// <summary>
    /// Shared with both child pages; its PageNumber is set to 0 in the constructor and again in
    /// Init.
    /// </summary>
    private CenterLineData m_Data;
    private InputCenterLineBPForm m_BP;
    /// <summary>
    /// The input page picked by m_Data.Method in Init; it is created only while still null.
    /// </summary>
    private BaseFormNextPrev m_InputForm;
    private System.ComponentModel.IContainer components;
    #endregion  変数

    #region  コンストラクタ
    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="data">中心線調書データ</param>
    /// <remarks>なし</remarks>
    public InputCenterPageForm(CenterLineData data)
    {
      try
      {
        this.InitializeComponent();

        // データ格納
        this.m_Data = data;
        this.m_Data.PageNumber = 0;

        // 砂時計表示
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
        // 画面初期化処理
        this.Init();
      }
      catch(Exception ex)
      {
        // カーソルを戻す
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        // 例外が発生した旨を表示
        ExceptionMessage.Show(ex);
      }
      finally
      {
        // カーソルを戻す
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
      }
    }

    #endregion  コンストラクタ

    #region  メソッド
    /// <summary>
    /// 画面初期化処理
    /// </summary>
    /// <remarks>なし</remarks>
    private void Init()
    {
      // 中心線調書BPインスタンス生成
      if (this.m_BP == null)
        this.m_BP = new InputCenterLineBPForm(this.m_Data);

      // 入力画面取得
      if (this.m_InputForm == null)
      {
        // Each of the four HorizontalMethod values maps to its own input form; for example,
        // BearingDist yields InputBearingDistForm.
        switch (this.m_Data.Method)
        {
          case HorizontalMethod.IPCoord:
            this.m_InputForm = new InputCenterIPCDForm(this.m_Data);
            break;

          case HorizontalMethod.IPAngDist:
            this.m_InputForm = new InputIPADForm(this.m_Data);
            break;

          case HorizontalMethod.BearingDist:
            this.m_InputForm = new InputBearingDistForm(this.m_Data);
            break;

          case HorizontalMethod.Element:
            this.m_InputForm = new InputElemForm(this.m_Data);
            break;
        }
      }

      // 「前」「次」ストアに登録
      this.Add(this.m_BP);
      // This is added after the BP form, so it comes second in the registration order.
      this.Add(this.m_InputForm);

      // ページ 0 に移動
      this.m_Data.PageNumber = 0;
      this.MoveToTheStartPage(0);
    }

    #endregion  メソッド

    #region  イベント
    /// <summary>
    /// 終了メニュークリック
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    /// <remarks>なし</remarks>
    protected override void OnMenuItemEndClick(object sender, EventArgs e)
    {
      base.OnMenuItemEndClick(sender, e);
    }

    #endregion  イベント

    #region  破棄
    /// <summary>
    /// 使用中のリソースを解放
    /// </summary>
    /// <param name="disposing">マネージリソースを解放する場合は true</param>
    /// <remarks>なし</remarks>
    protected override void Dispose(bool disposing)
    {
      // components is disposed only on an explicit dispose, before the base class releases its own
      // resources.
      if (disposing && this.components != null)
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion  破棄
  }
}
