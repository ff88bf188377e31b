/*
 * Lists the saved cross-section point sets and lets the user pick one or more. On OK, the picked
 * sets are copied into ListXMeasurePnts for the caller. The constructor loads the sets from the
 * database through XMeasureControl and sorts them by descending XMeasurePntsID. It then adds one
 * row per set, with its name and local creation time. Rows are added in the list's order, so a row
 * index is also an index into m_ListPnts, and the OK handler relies on this. The fourth base
 * button switches between select-all and unselect-all. The paint override draws a fixed sample
 * sketch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.XMeasureModule;

namespace ObveDex.Mobile.App
{
 /// <summary>
 /// 横断面選択画面画面
 /// </summary>
 public sealed class XSectionSelectForm : BaseFormNextPrevPicture
 {
  #region フィールド

  /// <summary>データセンタ</summary>
  private DataCenter m_DataCenter;

  /// <summary>横断面計測クラス</summary>
  private XMeasureControl m_XMeasureControl;

  /// <summary>計測点種情報リスト</summary>
  private List<XMeasurePnts> m_ListPnts = new List<XMeasurePnts>();

  /// <summary>選択した横断面リスト</summary>
  private List<XMeasurePnts> m_ListXMeasurePnts = new List<XMeasurePnts>();

  /// <summary>
  /// Refers to the base class's fourth button (set in SetButtonInstance), not a separate control.
  /// </summary>
  private ObveDex.Mobile.UIParts.BaseButton button_AllSelect;

  /// <summary>必要なデザイナ変数です。</summary>
  private System.ComponentModel.IContainer components;

  /// <summary>現場選択の初期モード(true:全選択 false:現場名表示)</summary>
  private bool m_SelectMode = true;
  #endregion

  #region 生成・消滅

  /// <summary>
  /// コンストラクタです。
  /// </summary>
  public XSectionSelectForm(DataCenter dc)
  {
   try
   {
    this.m_DataCenter = dc;

    // 横断面計測クラスがnullの場合は作成
    if (this.m_XMeasureControl == null)
    {
     this.m_XMeasureControl = new XMeasureControl(dc);
    }

    //
    // Windows フォーム デザイナ サポートに必要です。
    //
    InitializeComponent();

    // ボタン取得
    SetButtonInstance();

    // 計測点情報取得
    this.m_ListPnts = this.m_XMeasureControl.GetXMeasurePntsListFromDB();

    // 最大数及びシングル、マルチの設定
    this.listView.MaxSelect = this.m_ListPnts.Count;
    this.listView.SelectMode = true;
    this.listView.MultiSelect = true;

    // リストビュー初期化
    InitListView();

    // リスト追加
    AddList();

    // ビュー編集
    SetViewData();
   }
   catch (Exception ex)
   {
    // A failure during construction is only shown to the user; the form stays open with whatever
    // was set up before the failure.
    ExceptionMessage.Show(ex);
   }
  }

  /// <summary>
  /// リストビュー初期化
  /// </summary>
  private void InitListView()
  {
   listView.AddColumns(ObveDex.Mobile.App.XMeasureModule.XSectionResource.ListView_Colomn_XSectionName, 240);
   listView.AddColumns(ObveDex.Mobile.App.XMeasureModule.XSectionResource.ListView_Colomn_Date, 200, HorizontalAlignment.Right);
  }

  /// <summary>
  /// リスト追加
  /// </summary>
  private void AddList()
  {
   // Rows are cleared first, so calling this again does not duplicate entries.
   this.listView.Items.Clear();

   // 計測点種情報取得
   GetXMeasurePntsListFromDB();
   if (this.m_ListPnts != null)
   {
    foreach (var item in this.m_ListPnts)
    {
     // CreateDate is converted to local time and shown with the default ToString format.
     listView.AddList(item.Name, item.CreateDate.ToLocalTime().ToString());
    }
   }
  }

  /// <summary>計測点種情報取得</summary>
  private void GetXMeasurePntsListFromDB()
  {
   // 作成日の降順にする
   this.m_ListPnts.Sort(delegate(XMeasurePnts x, XMeasurePnts y) { return y.XMeasurePntsID - x.XMeasurePntsID; });
  }

  /// <summary>
  /// ビュー編集
  /// </summary>
  private void SetViewData()
  {
   // The button label and help text describe the action the next press will perform.
   if (this.m_SelectMode)
   {
    this.button_AllSelect.Text = ObveDex.Mobile.App.XMeasureModule.XSectionResource.View_Button_AllSelect;
    textBox_Mes.Text = ObveDex.Mobile.App.XMeasureModule.XSectionResource.Help_XSecSelect_SelectAll;
   }
   else
   {
    this.button_AllSelect.Text = ObveDex.Mobile.App.XMeasureModule.XSectionResource.View_Button_UnAllSelect;
    textBox_Mes.Text = ObveDex.Mobile.App.XMeasureModule.XSectionResource.Help_XSecUnSelect;
   }
  }

  #endregion

  #region プロパティ


  /// <summary>選択した横断面リスト</summary>
  public List<XMeasurePnts> ListXMeasurePnts
  {
   get { return m_ListXMeasurePnts; }
  }
  #endregion

  #region メソッド

  /// <summary>
  /// 描画イベント
  /// </summary>
  protected override void OnPaintDraw(DrawDraw draw)
  {
   try
   {
    // The base drawing comes first so the sample sketch is painted on top of it.
    base.OnPaintDraw(draw);

    // 横断面設定描画
    Draw_XSec_TSSet(draw, 0);
   }
   catch (Exception ex)
   {
    ExceptionMessage.Show(ex);
   }
  }

  /// <summary>
  /// 横断面設定描画
  /// </summary>
  /// <param name="draw">描画クラス</param>
  /// <param name="mode">0:画面表示 1:印刷出力</param>
  private static void Draw_XSec_TSSet(DrawDraw draw, int mode)
  {
   Icon icon = AppResources.LoadIcon(IconType.ReferencePoint);
   // Offsets are reset so the sketch uses the absolute pixel coordinates below.
   draw.OffsetX = 0;
   draw.OffsetY = 0;
   int offsetx = 0;
   int offsety = 0;
   Point pt_a;
   // Draws three copies of a five-vertex polyline, each shifted by (5, 7) pixels: the offsets are
   // (0,0), (5,7) and (10,14). Only the three inner vertices are marked as points.
   for (int ii = 0; ii < 3; ii++)
   {
    Point pt1 = new Point(5 + offsetx, 35 + offsety);
    Point pt2 = new Point(30 + offsetx, 55 + offsety);
    Point pt3 = new Point(55 + offsetx, 40 + offsety);
    Point pt4 = new Point(80 + offsetx, 50 + offsety);
    Point pt5 = new Point(110 + offsetx, 40 + offsety);
    draw.DrawLine(pt1, pt2);
    draw.DrawLine(pt2, pt3);
    draw.DrawLine(pt3, pt4);
    draw.DrawLine(pt4, pt5);
    draw.DrawPoint(pt2);
    draw.DrawPoint(pt3);
    draw.DrawPoint(pt4);
    offsetx += 5;
    offsety += 7;
   }
   pt_a = new Point(70, 15);
   // The arrow runs from (70, 15) to (55, 40), which is the middle vertex of the first, unshifted
   // copy. The reference-point icon is drawn at the arrow's start.
   draw.DrawLineArrow(pt_a.X, pt_a.Y, 55, 40);
   draw.DrawIcon(pt_a, icon);
  }

  #endregion

  #region イベント

  /// <summary>
  /// 全選択イベント処理
  /// </summary>
  private void Event_ButtonAllSelect_Click(object sender, EventArgs e)
  {
   try
   {
    // 選択
    this.listView.AllSelect(this.m_SelectMode);

    // 選択モード切替を行う
    if (this.m_SelectMode)
    {
     this.m_SelectMode = false;
    }
    else
    {
     this.m_SelectMode = true;
    }
    // Updates the label and help text to match the new mode.
    SetViewData();
   }
   catch (Exception ex)
   {
    ExceptionMessage.Show(ex);
   }
  }

  /// <summary>
  /// OKボタンイベント処理
  /// </summary>
  private void Event_ButtonOK_Click(object sender, EventArgs e)
  {
   try
   {
    List<int> listSel = this.listView.GetListSelectedIndex();
    // An empty selection and a selection holding only negative indices both get the same warning,
    // and the form stays open.
    if (listSel.Count == 0)
    {
     //横断面選択時のエラーメッセージの種類は警告
     MesBox.Show(ObveDex.Mobile.App.XMeasureModule.XSectionResource.WarMes_SelectXSection,
      MessageBoxIcon.Exclamation);
     return;
    }
    bool isVaildSel = false;
    for (int i = 0; i < listSel.Count; i++)
    {
     if (listSel[i] >= 0)
     {
      isVaildSel = true;
      break;
     }
    }
    if (!isVaildSel)
    {
     MesBox.Show(ObveDex.Mobile.App.XMeasureModule.XSectionResource.WarMes_SelectXSection,
      MessageBoxIcon.Exclamation);
     return;
    }

    // The result list is rebuilt on every accepted OK, so it holds only the current selection.
    m_ListXMeasurePnts.Clear();
    for (int i = 0; i < listSel.Count; i++)
    {
     if (listSel[i] >= 0)
     {
      // Maps the row index directly into m_ListPnts, which works because the rows were added in
      // that list's sorted order. Negative indices are skipped.
      m_ListXMeasurePnts.Add(m_ListPnts[listSel[i]]);
     }
    }

    // Closes the form only after the selection has been stored in ListXMeasurePnts.
    CloseOK();
   }
   catch (Exception ex)
   {
    ExceptionMessage.Show(ex);
   }
  }

  /// <summary>
  /// キャンセルボタンイベント処理
  /// </summary>
  private void Event_ButtonCancel_Click(object sender, EventArgs e)
  {
   try
   {
    this.Close();
   }
   catch (Exception ex)
   {
    ExceptionMessage.Show(ex);
   }
  }

  /// <summary>ボタンインスタンスの設定</summary>
  private void SetButtonInstance()
  {
   // Must run after InitializeComponent, which makes button_Fourth visible, sets its text and
   // wires its Click to button_AllSelect_Click.
   this.button_AllSelect = base.button_Fourth;
  }

  #endregion


  private BaseListView listView;
  /// <summary>
  /// Created hidden in InitializeComponent and not filled by any code here.
  /// </summary>
  private BaseListView listView_Detail;
  /// <summary>
  /// 全選択ボタン クリック     
  /// </summary>
  private void button_AllSelect_Click(object sender, EventArgs e)
  {
   // Forwards the fourth button's click to the toggle logic.
   Event_ButtonAllSelect_Click(sender, e);
  }

  /// <summary>
  /// 選択画面 OK ボタンクリック     
  /// </summary>
  private void form_ButtonOK_Click(object sender, EventArgs e)
  {
   Event_ButtonOK_Click(sender, e);
  }

  /// <summary>
  /// 選択画面 キャンセルボタンクリック     
  /// </summary>
  private void form_ButtonCancel_Click(object sender, EventArgs e)
  {
   Event_ButtonCancel_Click(sender, e);
  }

  #region dispose
  /// <summary>
  /// 使用されているリソースに後処理を実行します。
  /// </summary>
  /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
  protected override void Dispose(bool disposing)
  {
   // Disposes the designer container, which owns both list views because they were created with
   // it.
   if (disposing && (components != null))
   {
    components.Dispose();
   }
   base.Dispose(disposing);
  }
  #endregion

  #region コンポーネント デザイナで生成されたコード 

  /// <summary>
  /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
  /// コード エディタで変更しないでください。
  /// </summary>
  private void InitializeComponent()
  {
   this.components = new System.ComponentModel.Container();
   this.listView = new ObveDex.Mobile.App.BaseListView(this.components);
   this.listView_Detail = new ObveDex.Mobile.App.BaseListView(this.components);
   this.panel_Top.SuspendLayout();
   this.panel_Bottom.SuspendLayout();
   this.panel_Button.SuspendLayout();
   this.SuspendLayout();
   // 
   // pictureBox_Mes
   // 
   this.pictureBox_Mes.Font = new System.Drawing.Font("Arial", 10F);
   // 
   // textBox_Mes
   // 
   this.textBox_Mes.Font = new System.Drawing.Font("Tahoma", 9F);
   this.textBox_Mes.Location = new System.Drawing.Point(120, 0);
   this.textBox_Mes.Size = new System.Drawing.Size(507, 80);
   // 
   // button_Fourth
   // 
   this.button_Fourth.Text = "全選択";
   this.button_Fourth.Visible = true;
   this.button_Fourth.Click += new System.EventHandler(this.button_AllSelect_Click);
   // 
   // panel_Top
   // 
   this.panel_Top.Controls.Add(this.listView);
   this.panel_Top.Size = new System.Drawing.Size(632, 320);
   // 
   // panel_Bottom
   // 
   this.panel_Bottom.Controls.Add(this.listView_Detail);
   this.panel_Bottom.Controls.SetChildIndex(this.listView_Detail, 0);
   this.panel_Bottom.Controls.SetChildIndex(this.pictureBox_Mes, 0);
   this.panel_Bottom.Controls.SetChildIndex(this.textBox_Mes, 0);
   // 
   // panel_Button
   // 
   this.panel_Button.Location = new System.Drawing.Point(0, 421);
   // 
   // listView
   // 
   this.listView.Font = new System.Drawing.Font("Tahoma", 11F);
   this.listView.Location = new System.Drawing.Point(0, 0);
   this.listView.Name = "listView";
   this.listView.Size = new System.Drawing.Size(630, 317);
   this.listView.TabIndex = 0;
   this.listView.UseCompatibleStateImageBehavior = false;
   this.listView.View = System.Windows.Forms.View.Details;
   // 
   // listView_Detail
   // 
   this.listView_Detail.Location = new System.Drawing.Point(3, 0);
   this.listView_Detail.Name = "listView_Detail";
   this.listView_Detail.Size = new System.Drawing.Size(385, 80);
   this.listView_Detail.TabIndex = 0;
   this.listView_Detail.UseCompatibleStateImageBehavior = false;
   this.listView_Detail.View = System.Windows.Forms.View.Details;
   this.listView_Detail.Visible = false;
   // 
   // XSectionSelectForm
   // 
   this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
   this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
   this.ClientSize = new System.Drawing.Size(632, 453);
   this.HelpContents = "dataio_xsect";
   this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
   this.Name = "XSectionSelectForm";
   this.Text = "横断面選択";
   this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
   this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
   this.panel_Top.ResumeLayout(false);
   this.panel_Bottom.ResumeLayout(false);
   this.panel_Bottom.PerformLayout();
   this.panel_Button.ResumeLayout(false);
   this.ResumeLayout(false);

  }
  #endregion
 }
}
