/*
 * Builds the cross-section management screen: two list views, a CAD view with a small button strip
 * bound to it, and a map panel. It also routes the base form's OK and Cancel events to the
 * handlers here. On OK, the input is checked, then the edit page opens as a modal dialog with the
 * data center, measurement points and flag taken from XSecManageData. An OK result from that page
 * closes this form with CloseOK, and any other result reloads this page. The End menu closes
 * everything only after the user confirms.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.XMeasureModule;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
 /// <summary>
 /// 横断面管理画面
 /// </summary>
 public sealed class XSecManageSelectForm : BaseXSecManageSelectForm
 {
  /// <summary>必要なデザイナ変数です。</summary>
  private System.ComponentModel.IContainer components = null;
  private BaseListView listView;
  private BaseListView listView_Detail;
  private CadControl cadControl;
  private System.Windows.Forms.Panel panel_Map;
  private CadButtonControl cadButtonControl;

  #region 生成・消滅

  /// <summary>
  /// コンストラクタです。
  /// </summary>
  public XSecManageSelectForm()
  {
   //
   // Windows フォーム デザイナ サポートに必要です。
   //
   InitializeComponent();

  }

  /// <summary>
  /// コンストラクタです。
  /// </summary>
  /// <param name="dc">データセンタ</param>
  public XSecManageSelectForm(DataCenter dc)
   : base(dc)
  {
   //
   // Windows フォーム デザイナ サポートに必要です。
   //
   InitializeComponent();
  }

  #endregion

  #region メソッド

  /// <summary>
  /// データ入力画面を表示する。
  /// </summary>
  private void Event_ButtonOK_Click(object sender, EventArgs e)
  {
   try
   {
    if (CheckInputData())
    {
     // A new edit page is built for each accepted OK press and disposed by the using block as soon
     // as its dialog returns.
     using (XSecEditPageManage page = new XSecEditPageManage(XSecManageData.DataCenter, XSecManageData.XMeasurePnts, XSecManageData.Flag))
     {
      DialogResult res = page.ShowDialog();
      if (DialogResult.OK == res)
      {
       CloseOK();
      }
      else
      {
       // Any result other than OK, such as a cancelled or closed edit page, keeps this form open
       // and runs its page load again.
       OnPageLoad();
      }
     }
    }
   }
   catch (Exception ex)
   {
    // Exceptions from the input check or from the edit page end up here, so the click handler
    // never lets them escape to the caller.
    UIParts.ExceptionMessage.Show(ex);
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
  #endregion

  #region イベント

  /// <summary>
  /// 横断計画情報終了メニュー
  /// </summary>
  protected override void OnMenuItemEndClick(object sender, EventArgs e)
  {
   try
   {
    // Only a Yes answer closes the forms; any other answer leaves this form as it is.
    if (DialogResult.Yes == MesBox.Show(XSectionResource.QueMes_EndDataEdit, MessageBoxIcon.Question))
    {
     CloseAll(true);
    }
   }
   catch (Exception ex)
   {
    ExceptionMessage.Show(ex);
   }
  }
  #endregion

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
  /// </summary>
  private void InitializeComponent()
  {
   this.components = new System.ComponentModel.Container();
   this.listView = new BaseListView(this.components);
   this.listView_Detail = new BaseListView(this.components);
   this.cadControl = new CadControl();
   this.panel_Map = new Panel();
   this.cadButtonControl = new CadButtonControl();
   this.panel_Top.SuspendLayout();
   this.panel_Button.SuspendLayout();
   this.SuspendLayout();
   // 
   // panel_Top
   // 
   this.panel_Top.Size = new System.Drawing.Size(633, 402);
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
   this.listView.Size = new System.Drawing.Size(630, 207);
   this.listView.TabIndex = 0;
   this.listView.UseCompatibleStateImageBehavior = false;
   this.listView.View = System.Windows.Forms.View.Details;
   // 
   // listView_Detail
   // 
   this.listView_Detail.Font = new System.Drawing.Font("Tahoma", 11F);
   this.listView_Detail.HeaderStyle = ColumnHeaderStyle.None;
   this.listView_Detail.Location = new System.Drawing.Point(2, 213);
   this.listView_Detail.Name = "listView_Detail";
   this.listView_Detail.Size = new System.Drawing.Size(300, 178);
   this.listView_Detail.TabIndex = 0;
   this.listView_Detail.UseCompatibleStateImageBehavior = false;
   this.listView_Detail.View = System.Windows.Forms.View.Details;
   // 
   // cadControl
   // 
   this.cadControl.BorderStyle = BorderStyle.Fixed3D;
   this.cadControl.Location = new System.Drawing.Point(308, 213);
   this.cadControl.Name = "cadControl";
   this.cadControl.OperationMode = CadControl.OpeMode.None;
   this.cadControl.ShowScale = true;
   this.cadControl.Size = new System.Drawing.Size(293, 178);
   this.cadControl.TabIndex = 1;
   // 
   // panel_Map
   // 
   this.panel_Map.Location = new System.Drawing.Point(495, 67);
   this.panel_Map.Name = "panel_Map";
   this.panel_Map.Size = new System.Drawing.Size(135, 108);
   this.panel_Map.TabIndex = 1;
   // 
   // cadButtonControl
   // 
   this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.TinyCadButton;
   this.cadButtonControl.CadControl = this.cadControl;
   this.cadButtonControl.DisplayRateVisible = false;
   this.cadButtonControl.Location = new System.Drawing.Point(600, 213);
   this.cadButtonControl.Name = "cadButtonControl";
   this.cadButtonControl.OperationMode = CadControl.OpeMode.None;
   this.cadButtonControl.Size = new System.Drawing.Size(32, 100);
   this.cadButtonControl.TabIndex = 0;
   // 
   // XSecManageSelectForm
   // 
   this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
   this.AutoScaleMode = AutoScaleMode.Dpi;
   this.ClientSize = new System.Drawing.Size(632, 453);
   this.MapTsIcon = MapTsType.Nothing;
   this.MenuItemEndVisible = true;
   this.Name = "XSecManageSelectForm";
   this.PanelBottom = false;
   this.Text = "横断面管理";
   this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
   this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
   this.panel_Top.ResumeLayout(false);
   this.panel_Button.ResumeLayout(false);
   this.ResumeLayout(false);

  }

  /// <summary>
  /// データ入力画面 OK ボタンクリック     
  /// </summary>
  private void form_ButtonOK_Click(object sender, EventArgs e)
  {
   // Wired to the base ButtonOKClick event in InitializeComponent; it only forwards to the OK
   // logic above.
   Event_ButtonOK_Click(sender, e);
  }

  /// <summary>
  /// データ入力画面 キャンセルボタンクリック     
  /// </summary>
  private void form_ButtonCancel_Click(object sender, EventArgs e)
  {
   Event_ButtonCancel_Click(sender, e);
  }
 }
}
