/*
 * Lets the user pick what to measure on a cross section (a user-defined point height, a composed
 * point height, a width or a slope) and which point is the reference, then passes the choice to
 * the shared RecordModuleData. OnPageLoad draws the section and sets the target combo to index 0,
 * which runs SetControlVisible and SetRefPoint. SetRefPoint refills the point combo, and selecting
 * an item there draws icons and the red line, then refreshes the list view through AddList. All
 * state lives in m_Data and the CadDraw wrapper, so each handler depends on the TypeSurvey and
 * TypeHeight that earlier handlers left behind. The OK button sets the record type and runs the
 * final calculation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.App.FormControl;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 出来形管理図出力画面(計測対象設定)
	/// </summary>
	internal sealed class FormCtrlUserConfForm : BaseFormNextPrev
	{
		/// <summary>データ</summary>
		private RecordModuleData m_Data = null;
		/// <summary>CAD描画</summary>
		private CadDraw m_CadDraw = null;

		/// <summary>観測対象箇所リストビューY座標</summary>
		private int m_ListView_LocationY = 0;
		/// <summary>観測対象箇所リストビュー高さ</summary>
		private int m_ListView_Height = 0;

		/// <summary>プリズムアイコン</summary>
		private CadIconEntity m_IconEntity_Prism = null;

		/// <summary>測点リストのインデックス</summary>
		private List<int> m_ListSvyIndex = new List<int>();

		/// <summary>
		/// These controls are created by the designer; components owns the combo boxes and the list
		/// view and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private XSectionCadControl xSectionCadControl;
		private CadButtonControl cadButtonControl;
		private ComboBoxString comboBox_MsrTarget;
		private Label label_MsrTarget;
		private ComboBoxString comboBox_ConfPnt;
		private Label label_ConfPnt;
		private BaseListView ListView_Detail;
		private Label label_Message;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FormCtrlUserConfForm(RecordModuleData data)
			: base()
		{
			try
			{
				// The controls must exist before SetControl reads the list view geometry and
				// before CadDraw wraps the CAD control.
				InitializeComponent();

				m_Data = data;
				SetControl();

				m_CadDraw = new CadDraw(xSectionCadControl);

				// メッセージ表示位置設定
				xSectionCadControl.Label_XSection.Location = new System.Drawing.Point(70, 210);
			}
			catch (Exception e)
			{
				// A failure is shown to the user rather than thrown, and the remaining steps of
				// this constructor do not run.
				ExceptionMessage.Show(e);
			}
		}

		/// <summary>
		/// コントロール設定
		/// </summary>
		private void SetControl()
		{
			// The order of these four items sets indices 0 to 3, which the target combo handler
			// maps to Height/UserPnt, Height/ConfPnt, Width and Slope.
			comboBox_MsrTarget.Items.Add(RecordResource.List_UserpntHeight);
			comboBox_MsrTarget.Items.Add(RecordResource.List_ConfpntHeight);
			comboBox_MsrTarget.Items.Add(RecordResource.List_Width);
			comboBox_MsrTarget.Items.Add(RecordResource.List_Slope);

			// Y座標保存
			m_ListView_LocationY = ListView_Detail.Location.Y;
			// The designer geometry is kept as the baseline for SetControlVisible, so repeated
			// target changes recompute from it instead of adding up offsets.
			m_ListView_Height = ListView_Detail.Height;

			// 観測対象箇所
			SetListview();
		}

		/// <summary>
		/// リストビュー設定
		/// </summary>
		private void SetListview()
		{
			// 観測対象箇所
			int width1 = 84;
			// The columns have no header text; the third takes ColumnsWidthMax from the list view.
			int width2 = 91;
			ListView_Detail.AddColumns(string.Empty, width1, true);
			ListView_Detail.AddColumns(string.Empty, width2, true);
			ListView_Detail.AddColumns(string.Empty, ListView_Detail.ColumnsWidthMax, true);
		}

		/// <summary>
		/// 確定ボタン押下イベント
		/// </summary>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// With invalid input the handler stops here, and TypeRecord and the calculation
				// are left untouched.
				if (! m_Data.ChkInputData(true))
				{
					return;
				}

				// 種類・幅員・許容傾斜の場合
				if ((m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Width) ||
					(m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Slope))
				{
					// 観測実施
					m_Data.TypeRecord = RecordModuleData.FormCtrlRecord.SvyPoint;
				}
				else
				{
					// 観測実施
					m_Data.TypeRecord = RecordModuleData.FormCtrlRecord.RefPoint;
				}

				// This runs after TypeRecord is set: SvyPoint for width and slope, RefPoint for
				// either height type.
				m_Data.ViewData.CalcFormCtrlAndRoadPos(m_Data);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// キャンセルボタン押下イベント
		/// </summary>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// 画面を閉じる
				Close();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 計測対象コンボボックス選択インデックス変更イベント
		/// </summary>
		private void Event_ComboBoxMsrTarget_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				//種類・幅員・許容傾斜の場合
				if ((m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Width) || (m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Slope))
				{
					// 赤線削除
					m_Data.EraseSelectLine(m_CadDraw);
				}

				// TypeSurvey is tested above before this switch changes it, so the red line erased
				// is the one drawn in the previous width or slope mode. An index of -1 or above 3
				// leaves both types as they were.
				switch (comboBox_MsrTarget.SelectedIndex)
				{
					// 種類・現場定めた点高
					case 0:
					// 種類・構成点高
					case 1:
						m_Data.TypeSurvey = RecordModuleData.FormCtrlType.Height;
						// Index 0 selects the user-defined point and index 1 a composed point;
						// both use the Height type.
						m_Data.TypeHeight = (comboBox_MsrTarget.SelectedIndex == 0) ?
							RecordModuleData.FormCtrlHeight.UserPnt : RecordModuleData.FormCtrlHeight.ConfPnt;
						break;
					// 種類・幅員
					case 2:
						m_Data.TypeSurvey = RecordModuleData.FormCtrlType.Width;
						break;
					// 種類・許容傾斜
					case 3:
						m_Data.TypeSurvey = RecordModuleData.FormCtrlType.Slope;
						break;
					default:
						break;
				}

				// コントロール可視設定
				SetControlVisible();

				// 基準点設定
				SetRefPoint();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 構成点コンボボックス選択インデックス変更イベント
		/// </summary>
		private void Event_ComboBoxConfPnt_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// -1 is the index of an empty or cleared combo, so nothing is drawn or listed
				// then.
				if (comboBox_ConfPnt.SelectedIndex != -1)
				{
					// 定められた点構成点高彩点表示
					if (m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Height)
					{
						// In Height mode the combo items are the composed points in order, so the
						// selected index addresses ComposedPoints directly.
						ComposedPointEx cmpp = new ComposedPointEx(m_Data.XSection.ComposedPoints[comboBox_ConfPnt.SelectedIndex]);
						// 測量点
						m_Data.ComposedPoint = cmpp;
						m_Data.FormControlMeasurePoint.SurveyCoordinate.PointName = m_Data.ComposedPoint.Code;

						// 選択アイコン描画
						m_Data.DrawSelectIcon(m_CadDraw, m_Data.XSection.ComposedPoints[comboBox_ConfPnt.SelectedIndex]);

						m_Data.ViewData.SetPointHeight(m_Data);
					}
					// 補正拝啓点 幅員 許容傾斜 
					else
					{
						// 補正拝啓点幅員許容傾斜の場合は測点を抽出
						int listIndex = m_ListSvyIndex[comboBox_ConfPnt.SelectedIndex];
						// 基準点
						for (int i = 0; i < m_Data.XSection.ComposedPoints.Count; i++)
						{
							// In width or slope mode the combo index is first translated through
							// m_ListSvyIndex. The composed point whose code matches that measure
							// point's TargetPointCode becomes ComposedPointRef, and the first
							// match ends the search. If nothing matches, ComposedPointRef keeps
							// the emptied value set by SetRefPoint.
							if (m_Data.XSection.ComposedPoints[i].Code == m_Data.MeasurePointList[listIndex].TargetPointCode)
							{
								// 選択アイコン描画
								m_Data.DrawSelectIcon(m_CadDraw, m_Data.XSection.ComposedPoints[i]);
								m_Data.ComposedPointRef = new ComposedPointEx(m_Data.XSection.ComposedPoints[i]);
								break;
							}
						}
						// ﾌﾟﾘｽﾞﾑアイコン
						DrawPrismIcon(listIndex);
						// 上記で選択された測点の座標
						m_Data.CoordWorkerRef = m_Data.MeasurePointList[listIndex].SurveyCoordinate;

						// 赤線描画
						ComposedPoint orgPoint = m_Data.ComposedPointRef.GetComposedPoint();
						// The red line runs from the reference composed point to
						// m_Data.ComposedPoint and is drawn only when both give a point.
						ComposedPoint pointTemp = m_Data.ComposedPoint.GetComposedPoint();
						if ((null != orgPoint) && (null != pointTemp))
						{
							m_Data.DrawSelectLine(m_CadDraw, orgPoint, pointTemp);
						}
					}

					// リストビュー設定
					AddList();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// CAD：エンティティ選択イベント
		/// </summary>
		private void Event_CadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
		{
		}

		/// <summary>
		/// 表示イベント
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();

				// 描画フラグ
				m_Data.DrawFlag = false;

				// 図形描画
				m_Data.DrawXSection(xSectionCadControl);

				// Cad全体表示
				xSectionCadControl.ZoomExtent();

				// Setting a different index raises SelectedIndexChanged, which calls
				// SetControlVisible and SetRefPoint. When the index is already 0 no event fires,
				// so SetRefPoint is called directly and SetControlVisible is not.
				if (comboBox_MsrTarget.SelectedIndex != 0)
				{
					comboBox_MsrTarget.SelectedIndex = 0;
				}
				else
				{
					// 基準点設定
					SetRefPoint();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// アクティベートイベント
		/// </summary>
		protected override void OnActivated()
		{
			try
			{
				base.OnActivated();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// メニューアイテム「終了」メニュー選択イベント
		/// </summary>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			// CloseAll(true) runs only when AskEndModule returns true.
			try
			{	
				// 終了処理
				if (m_Data.AskEndModule())
				{
					// アプリケーションを終了する
					CloseAll(true);
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// プリズムアイコンを描画
		/// </summary>
		/// <param name="index">リストビューインデックス</param>
		private void DrawPrismIcon(int index)
		{
			// プリズム設置位置
			ComposedPoint cmpPoint = new ComposedPoint();
			cmpPoint.Coordinate = m_Data.MeasurePointList[index].SurveyCoordinate.Coordinate;		// 座標
			cmpPoint.CLLength = m_Data.MeasurePointList[index].CLLength;							// Ｃ測点からの距離
			// The icon is placed at a Coordinate built from the point's Z and its CLLength. For
			// example, Z 12.5 and CLLength 3.0 give new Coordinate(12.5, 3.0).
			Coordinate coord = new Coordinate(cmpPoint.Coordinate.Z, cmpPoint.CLLength);
			// One icon entity is created on first use and afterwards moved and re-edited, so
			// repeated calls move it rather than add icons.
			if (m_IconEntity_Prism == null)
			{
				m_IconEntity_Prism = m_CadDraw.DrawIcon(IconType.Prism, coord);
			}
			else
			{
				m_IconEntity_Prism.Location = coord;
				m_CadDraw.EditEntity(m_IconEntity_Prism);
			}
		}

		/// <summary>
		/// コントロール可視設定
		/// </summary>
		private void SetControlVisible()
		{
			bool visible = true;

			// 観測対象
			int y = m_ListView_LocationY;
			int height = m_ListView_Height;
			switch (m_Data.TypeSurvey)
			{
				case RecordModuleData.FormCtrlType.Height:
					if (m_Data.TypeHeight == RecordModuleData.FormCtrlHeight.UserPnt)
					{
						y = comboBox_ConfPnt.Location.Y;
						// For a user-defined point height the list view is stretched up over the
						// point combo's row while its bottom edge stays fixed. With the designer
						// values y 94, height 241 and combo y 62, it becomes y 62 with height 241
						// + 32 = 273, still ending at 335.
						height = m_ListView_Height + (m_ListView_LocationY - comboBox_ConfPnt.Location.Y);
					}
					// The second label shows the composed point text for heights and the reference
					// text for width and slope.
					label_ConfPnt.Text = AppResources.ConvertColon(RecordResource.Label_Cnf); 
					break;
				case RecordModuleData.FormCtrlType.Width:
				case RecordModuleData.FormCtrlType.Slope:
					label_ConfPnt.Text = AppResources.ConvertColon(RecordResource.Label_Ref); 
					break;
				default:
					break;
			}

			ListView_Detail.Location = new System.Drawing.Point(ListView_Detail.Location.X, y);
			ListView_Detail.Height = height;

			// 基準点
			label_ConfPnt.Visible = visible;
			comboBox_ConfPnt.Visible = visible;
		}

		/// <summary>
		/// 基準点設定
		/// </summary>
		private bool SetRefPoint()
		{
			// 種類が 高さ
			if (m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Height)
			{
				// 現場で定めた基準点かどうか
				if (m_Data.TypeHeight == RecordModuleData.FormCtrlHeight.UserPnt)
				{
					//入力値の状態も算出する
					if (!m_Data.ViewData.CalcFormUserHeight(m_Data))
					{
						// If the user height calculation fails, the list, the icons and the prism
						// are left unchanged and false is returned.
						return false;
					}
					m_Data.ViewData.SetPointHeight(m_Data);
					// SetViewData reads the entry at CurrentListIndex, which must be a valid index
					// into MeasurePointList.
					m_Data.ViewData.SetViewData(m_Data.MeasurePointList[m_Data.CurrentListIndex]);
					AddList();
					// 選択アイコン削除
					m_Data.EraseSelectIcon(m_CadDraw);
				}
				else
				{
					// 構成点
					comboBox_ConfPnt.Items.Clear();
					// The combo items mirror ComposedPoints in order, which the ConfPnt handler
					// relies on.
					for (int i = 0; i < m_Data.XSection.ComposedPoints.Count; i++)
					{
						comboBox_ConfPnt.Items.Add(m_Data.XSection.ComposedPoints[i].Code);
					}
					// 入力点と同じセンター側から近い構成点にて基準点を種別する
					int index = m_Data.FindCLLengthPoint();
					// The result of FindCLLengthPoint is used only when it lies inside the combo.
					// Selecting it raises the ConfPnt handler, which sets the composed point and
					// draws its icon.
					if (0 <= index &&
						index < comboBox_ConfPnt.Items.Count)
					{
						comboBox_ConfPnt.SelectedIndex = index;
					}
				}
				// プリズムアイコン
				DrawPrismIcon(m_Data.CurrentListIndex);
			}
			// 種類 幅員、　許容傾斜
			else
			{
				// 観測対象測点クリア
				m_Data.ComposedPointRef.Empty();
				// 測点リストのインデックスクリア
				m_ListSvyIndex.Clear();
				// 測点リストを基準点として設定
				comboBox_ConfPnt.Items.Clear();
				// Every measure point except the one being calculated becomes a candidate, and
				// m_ListSvyIndex records its position. With three points and CurrentListIndex 1,
				// the combo shows points 0 and 2 and m_ListSvyIndex holds [0, 2].
				for (int i = 0; i < m_Data.MeasurePointList.Count; i++)
				{
					// 計算対象の測点以外を設定
					if (i != m_Data.CurrentListIndex)
					{
						comboBox_ConfPnt.Items.Add(m_Data.MeasurePointList[i].TargetPointCode);
						m_ListSvyIndex.Add(i);
					}
				}

				// With no other measure point there is no reference, so false is returned and the
				// combo stays empty.
				if (m_ListSvyIndex.Count == 0)
				{
					return false;
				}
				if (0 <= 0 &&
					0 < comboBox_ConfPnt.Items.Count)
				{
					// Choosing the first candidate raises the ConfPnt handler, which draws the
					// reference and prism icons and the red line.
					comboBox_ConfPnt.SelectedIndex = 0;
				}
			}
			return true;
		}

		/// <summary>
		/// リストビューに追加
		/// </summary>
		private void AddList()
		{
			// リストビュークリア
			ListView_Detail.Items.Clear();

			// The list is cleared in every case but is filled only for the three known types.
			switch (m_Data.TypeSurvey)
			{
				// 種類・高さ
				case RecordModuleData.FormCtrlType.Height:
					m_Data.ViewData.AddListUserHeight(m_Data, ListView_Detail);
					break;
				// 種類・幅員
				case RecordModuleData.FormCtrlType.Width:
					m_Data.ViewData.AddListUserWidth(m_Data, ListView_Detail);
					break;
				// 種類・許容傾斜
				case RecordModuleData.FormCtrlType.Slope:
					m_Data.ViewData.AddListUserSlope(m_Data, ListView_Detail);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// These designer-wired handlers forward to the Event_ methods.
		/// </summary>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}

		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}

		private void comboBox_MsrTarget_SelectedIndexChanged(object sender, EventArgs e)
		{
			Event_ComboBoxMsrTarget_SelectedIndexChanged(sender, e);
		}

		private void comboBox_ConfPnt_SelectedIndexChanged(object sender, EventArgs e)
		{
			Event_ComboBoxConfPnt_SelectedIndexChanged(sender, e);
		}

		private void cadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
		{
			Event_CadControl_SelectEntity(sender, e);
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
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.cadButtonControl = new CadButtonControl();
			this.xSectionCadControl = new XSectionCadControl();
			this.comboBox_MsrTarget = new ComboBoxString(this.components);
			this.label_MsrTarget = new Label();
			this.comboBox_ConfPnt = new ComboBoxString(this.components);
			this.label_ConfPnt = new Label();
			this.ListView_Detail = new BaseListView(this.components);
			this.label_Message = new Label();
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.ListView_Detail);
			this.panel_Top.Controls.Add(this.comboBox_ConfPnt);
			this.panel_Top.Controls.Add(this.label_ConfPnt);
			this.panel_Top.Controls.Add(this.comboBox_MsrTarget);
			this.panel_Top.Controls.Add(this.label_MsrTarget);
			this.panel_Top.Controls.Add(this.label_Message);
			this.panel_Top.Size = new System.Drawing.Size(320, 415);
			// 
			// panel_Bottom
			// 
			this.panel_Bottom.Controls.Add(this.cadButtonControl);
			this.panel_Bottom.Controls.Add(this.xSectionCadControl);
			this.panel_Bottom.Location = new System.Drawing.Point(320, 0);
			this.panel_Bottom.Size = new System.Drawing.Size(312, 315);
			this.panel_Bottom.Visible = false;
			// 
			// cadButtonControl
			// 
			this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.WideCadButton;
			this.cadButtonControl.CadControl = this.xSectionCadControl;
			this.cadButtonControl.DisplayRateVisible = false;
			this.cadButtonControl.Location = new System.Drawing.Point(278, 74);
			this.cadButtonControl.Name = "cadButtonControl";
			this.cadButtonControl.OperationMode = CadControl.OpeMode.Select;
			this.cadButtonControl.Size = new System.Drawing.Size(32, 166);
			this.cadButtonControl.TabIndex = 0;
			// 
			// xSectionCadControl
			// 
			this.xSectionCadControl.BorderStyle = BorderStyle.Fixed3D;
			this.xSectionCadControl.InfoLineLocation = new System.Drawing.Point(100, 120);
			this.xSectionCadControl.InfoLineSize = new System.Drawing.Size(118, 78);
			this.xSectionCadControl.InfoPointLocation = new System.Drawing.Point(100, 140);
			this.xSectionCadControl.InfoVisible = true;
			this.xSectionCadControl.LabelXSectionLocation = new System.Drawing.Point(62, 82);
			this.xSectionCadControl.Location = new System.Drawing.Point(0, 74);
			this.xSectionCadControl.Name = "xSectionCadControl";
			this.xSectionCadControl.OperationMode = CadControl.OpeMode.Select;
			this.xSectionCadControl.ShowScale = true;
			this.xSectionCadControl.Size = new System.Drawing.Size(279, 241);
			this.xSectionCadControl.TabIndex = 1;
			this.xSectionCadControl.SelectEntity += new CadControl.SelectEntityHandler(this.cadControl_SelectEntity);
			// 
			// comboBox_MsrTarget
			// 
			this.comboBox_MsrTarget.DropDownListIcon = true;
			this.comboBox_MsrTarget.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_MsrTarget.Location = new System.Drawing.Point(108, 30);
			this.comboBox_MsrTarget.Name = "comboBox_MsrTarget";
			this.comboBox_MsrTarget.Size = new System.Drawing.Size(154, 26);
			this.comboBox_MsrTarget.TabIndex = 0;
			this.comboBox_MsrTarget.SelectedIndexChanged += new EventHandler(this.comboBox_MsrTarget_SelectedIndexChanged);
			// 
			// label_MsrTarget
			// 
			this.label_MsrTarget.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_MsrTarget.Location = new System.Drawing.Point(4, 32);
			this.label_MsrTarget.Name = "label_MsrTarget";
			this.label_MsrTarget.Size = new System.Drawing.Size(100, 20);
			this.label_MsrTarget.TabIndex = 6;
			this.label_MsrTarget.Text = "計測対象:";
			// 
			// comboBox_ConfPnt
			// 
			this.comboBox_ConfPnt.DropDownListIcon = true;
			this.comboBox_ConfPnt.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_ConfPnt.Location = new System.Drawing.Point(108, 62);
			this.comboBox_ConfPnt.Name = "comboBox_ConfPnt";
			this.comboBox_ConfPnt.Size = new System.Drawing.Size(154, 26);
			this.comboBox_ConfPnt.TabIndex = 1;
			this.comboBox_ConfPnt.SelectedIndexChanged += new EventHandler(this.comboBox_ConfPnt_SelectedIndexChanged);
			// 
			// label_ConfPnt
			// 
			this.label_ConfPnt.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_ConfPnt.Location = new System.Drawing.Point(4, 64);
			this.label_ConfPnt.Name = "label_ConfPnt";
			this.label_ConfPnt.Size = new System.Drawing.Size(100, 20);
			this.label_ConfPnt.TabIndex = 5;
			this.label_ConfPnt.Text = "構成点:";
			// 
			// ListView_Detail
			// 
			this.ListView_Detail.Font = new System.Drawing.Font("Tahoma", 11F);
			this.ListView_Detail.HeaderStyle = ColumnHeaderStyle.None;
			this.ListView_Detail.Location = new System.Drawing.Point(0, 94);
			this.ListView_Detail.Name = "ListView_Detail";
			this.ListView_Detail.Size = new System.Drawing.Size(320, 241);
			this.ListView_Detail.TabIndex = 4;
			this.ListView_Detail.UseCompatibleStateImageBehavior = false;
			this.ListView_Detail.View = View.Details;
			// 
			// label_Message
			// 
			this.label_Message.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Message.Location = new System.Drawing.Point(4, 4);
			this.label_Message.Name = "label_Message";
			this.label_Message.Size = new System.Drawing.Size(312, 20);
			this.label_Message.TabIndex = 7;
			this.label_Message.Text = "断面上の点を計測してください。";
			// 
			// FormCtrlUserConfForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.HelpContents = "msrdata_formctrl_calcset";
			this.MenuItemEndVisible = true;
			this.Name = "FormCtrlUserConfForm";
			this.Text = "出来形観測";
			this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
