/*
 * This is a read-only detail view of one coordinate from the list it receives, paged by the base
 * form's SelectedIndex. Each display clears listView and adds rows in a fixed order: point name,
 * X/Y/Z, rows specific to the point type, an optional feature code, and a note. The point type is
 * resolved by CoordinateControl.ConvertPointType, and its switch chooses the icon, label and any
 * database lookups for class name or measurement time. The New button raises ButtonNewClicked for
 * the owner to handle, then jumps to the last entry of the shared list.
 */
using System;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 座標データ[表表示]画面。
	/// </summary>
	internal sealed class ViewDetailCoordinate : BaseViewDetailForm
	{
		#region//Member

		/// <summary>
		/// 座標データリスト
		/// </summary>
		private List<BaseListForm.CoordinateAllList> m_ListAll;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// 点種類ラベル
		/// </summary>
		private System.Windows.Forms.Label label_Type;

		/// <summary>
		/// 点種類アイコン
		/// </summary>
		private ObveDex.Mobile.UIParts.BasePictureBox pictureBox;

		#endregion

		#region//Vendor Code

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ViewDetailCoordinate()
			: base()
		{
			// This constructor leaves m_ListAll unset; only the three-argument constructor
			// supplies the list that the display and the count read.
			InitializeComponent();
		}
		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ViewDetailCoordinate(DataCenter dc, List<BaseListForm.CoordinateAllList> input,  int index)
			: base(dc, index, false)
		{
			// 初期化
			InitializeComponent();
			
			// 編集結果の取得
			m_ListAll = input;
		}
		
		/// <summary>
		/// [新規]ボタン押下イベント：
		/// ButtonNewClicked を呼び出します。
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		public event EventHandler ButtonNewClicked;

		#region//※GUI処理

		/// <summary>
		/// ListView表示
		/// </summary>
		protected override void OnListViewSetItem()
		{
			// 現在データのListView表示
			if(0 <= SelectedIndex && SelectedIndex < m_ListAll.Count)
			{
				// The index is checked against m_ListAll, whose count can change while this form
				// is open through the owner's handlers.
				ListView_SetItemCoord(SelectedIndex);
			}
			else
			{
				// An out-of-range index, such as -1 on an empty list, blanks the rows, the icon
				// and the type label instead of throwing.
				listView.Items.Clear();
				pictureBox.Icon = null;
				label_Type.Text = string.Empty;
			}
		}

		/// <summary>
		/// ListViewに座標情報をセットする
		/// </summary>
		/// <param name="index">SelectedIndex</param>
		private void ListView_SetItemCoord(int index)
		{
			// 座標情報取得
			var coord = m_ListAll[index].CoordBase.CoordValue;
			var code = m_ListAll[index].CoordBase.PointCtrl.PointName;
			var note = m_ListAll[index].CoordBase.Note;
			var fcode = m_ListAll[index].CoordBase.PointCtrl.FCode;

			// 初期化
			listView.Items.Clear();

			// 点名
			listView.AddList(Resources.PointName, code);

			// X、Y、Z
			listView.AddListVertical3D(coord);
			
			// 座標点専用プロパティ表示
			SetListView_ByPiontType(index);

			// ExtraAttribの表示
			var ioPrm = new InportExportPrmIO();
			// The import/export settings are read again on every display, so the feature-code row
			// follows the current DspCode value.
			ioPrm.Read();
			if(ioPrm.DspCode == true)
			{
				listView.AddList(Resources.FCode, fcode);			// FC
			}

			// 備考
			listView.AddList(Resources.Note, note);
		}

		/// <summary>
		/// 座標値別データ表示
		/// </summary>
		/// <param name="index">SelectedIndex</param>
		private void SetListView_ByPiontType(int index)
		{
			var plPointType = m_ListAll[index].PointType; // @※Ctrl
			var coordID = m_ListAll[index].CoordBase.CoordID;
			var ptp = m_ListAll[index].PointTypeT;

			// Both the list entry's PointType and its PointTypeT feed ConvertPointType. The switch
			// uses the converted value, while the handlers below still receive the raw plPointType
			// for flag checks.
			var PointType = CoordinateControl.ConvertPointType(plPointType, ptp);

			#region//Ctrl
			switch (PointType)
			{
				case PointTypeT.ControlPoint:
					SetListView_ControlPoint(coordID);
					break;

				case PointTypeT.BenchMarkPoint:
					SetListView_BenchMarkPoint(coordID);
					break;

				// 道路系ポイント
				case 4:
				case 8:
				case 16:
					SetListView_Road();
					break;

				case PointTypeT.Undefined:
					SetListView_Undefined(coordID, plPointType);
					break;

				case PointTypeT.MeasurePoint:
					SetListView_MeasurePoint(coordID, plPointType);
					break;

				case PointTypeT.StakeoutPoint:
					SetListView_StakeoutPoint(coordID, plPointType);
					break;

				case PointTypeT.CalculatedPoint:
					SetListView_CalculatedPoint(coordID, plPointType);
					break;

				// その他の種別は表示しない
				default:
					break;
			}
			#endregion
		}

		/// <summary>
		/// 座標値別(Control)データ表示
		/// </summary>
		/// <param name="coordID">CoordID</param>
		private void SetListView_ControlPoint(int coordID)
		{
			pictureBox.Icon = AppResources.LoadIcon(IconType.CoordBase);
			label_Type.Text = Resources.PointTypeControlPoint;
			// Control and benchmark points look up their class name by CoordID in the database on
			// every display.
			var cp = DbControlPoint.SearchDB(DataCenter.DBConnection, coordID);
			listView.AddList(Resources.CoordinateClassCP, cp.ClassName);
		}
		
		/// <summary>
		/// 座標値別(BenchMark)データ表示
		/// </summary>
		/// <param name="coordID">CoordID</param>
		private void SetListView_BenchMarkPoint(int coordID)
		{
			pictureBox.Icon = AppResources.LoadIcon(IconType.CoordBM);
			label_Type.Text = Resources.PointTypeBenchmark;
			var bm = DbBenchMark.SearchDB(DataCenter.DBConnection, coordID);
			listView.AddList(Resources.CoordinateClassBM, bm.ClassName);
		}

		/// <summary>
		/// 座標値別(Road)データ表示
		/// </summary>
		private void SetListView_Road()
		{
			pictureBox.Icon = AppResources.LoadIcon(IconType.CoordPrime);
			label_Type.Text = Resources.PointTypeElementPoint;
		}

		/// <summary>
		/// 座標値別(Measure)データ表示
		/// </summary>
		/// <param name="coordID">CoordID</param>
		private void SetListView_MeasurePoint(int coordID, int pointType)
		{
			pictureBox.Icon = AppResources.LoadIcon(IconType.CoordObserve);
			label_Type.Text = Resources.PointTypeMeasurePoint;
				
			AddListClasName(coordID, pointType);

			// Measured and stakeout points additionally show the measurement date and time;
			// calculated and undefined points do not.
			AddListMeasureData(coordID);
		}

		/// <summary>
		/// 座標値別(StakeOut)データ表示
		/// </summary>
		/// <param name="coordID">CoordID</param>
		private void SetListView_StakeoutPoint(int coordID, int pointType)
		{
			pictureBox.Icon = AppResources.LoadIcon(IconType.CoordSO);
			label_Type.Text = Resources.PointTypeStakeOut;
			
			AddListClasName(coordID, pointType);

			AddListMeasureData(coordID);
		}

		/// <summary>
		/// 座標値別(Calc)データ表示
		/// </summary>
		/// <param name="coordID">CoordID</param>
		private void SetListView_CalculatedPoint(int coordID, int pointType)
		{
			pictureBox.Icon = AppResources.LoadIcon(IconType.CoordCalc);
			label_Type.Text = Resources.PointTypeCalculatePoint;
			AddListClasName(coordID, pointType);
		}
		
		/// <summary>
		/// 座標値別(Undefined)データ表示
		/// </summary>
		/// <param name="coordID">CoordID</param>
		private void SetListView_Undefined(int coordID, int pointType)
		{
			pictureBox.Icon = AppResources.LoadIcon(IconType.CoordUndefined);
			label_Type.Text = Resources.PointTypeUndefined;
			AddListClasName(coordID, pointType);
		}

		/// <summary>
		/// 点種類行描画
		/// </summary>
		/// <param name="coordID">coordID</param>
		/// <param name="pointType">pointType</param>
		private void AddListClasName(int coordID, int pointType)
		{
			// The two checks are independent, so a pointType with both flags adds both class-name
			// rows, control point first.
			if (CoordinateControl.CheckPointTypeT(pointType, PointTypeT.ControlPoint))
			{
				var cp = DbControlPoint.SearchDB(DataCenter.DBConnection, coordID);
				listView.AddList(Resources.CoordinateClassCP, cp.ClassName);
			}
				
			if (CoordinateControl.CheckPointTypeT(pointType, PointTypeT.BenchMarkPoint))
			{
				var bm = DbBenchMark.SearchDB(DataCenter.DBConnection, coordID);
				listView.AddList(Resources.CoordinateClassBM, bm.ClassName);
			}
		}

		/// <summary>
		/// 点種類行描画
		/// </summary>
		/// <param name="coordID">coordID</param>
		private void AddListMeasureData(int coordID)
		{
			var coordTSRawDB = DbTSRawData.SearchDbByCoordID(DataCenter.DBConnection, coordID);

			if(coordTSRawDB != null && coordTSRawDB.Count > 0)
			{
				// Date and time both come from the first raw record's MsrDate. When no records
				// exist, neither row is added.
				listView.AddList(Resources.MeasureDate, AppResources.ToStringDate(coordTSRawDB[0].MsrDate));
				listView.AddList(Resources.MeasureTime, AppResources.ToStringTime(coordTSRawDB[0].MsrDate));
			}
		}
		
		#endregion
		
		#region//※共通処理

		/// <summary>
		/// 総件数プロパティ
		/// </summary>
		protected override int OnDataCount
		{
			get
			{
				// The total count comes straight from the shared list, so paging limits follow
				// additions and deletions made by the owner.
				return m_ListAll.Count;
			}
		}
		
		#region//Menu

		/// <summary>
		/// 終了処理
		/// </summary>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				if (DialogResult.Yes == MesBox.Show(Resources.QueMes_CoordDataEndMes, MessageBoxIcon.Question))
				{
					// CloseOK ends this dialog. The owning list form checks for DialogResult.OK
					// and, if present, closes itself as well.
					base.CloseOK();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion
		/// <summary>
		/// [新規]ボタン押下処理
		/// </summary>
		private void Event_ButtonNew_Click(object sender, EventArgs e)
		{
			try
			{
				// Nothing happens unless the owner has subscribed; ListViewCoordinate attaches its
				// own new-point handler.
				if (ButtonNewClicked != null)
				{
					ButtonNewClicked(sender, e);

					// This assumes the owner appends the new point to the end of the shared list.
					// For example, growing from 5 to 6 entries selects index 5. If nothing was
					// added it shows the last existing entry, and with an empty list it sets -1,
					// so the display clears.
					SelectedIndex = m_ListAll.Count - 1;
					OnListViewSetItem();
					SetButtonPrevNextEnabled(m_ListAll.Count);
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#region//※SetupControlEvents.vm
		/// <summary>
		/// 共通パーツのボタン押下処理：
		/// Event_button_First_Click を呼び出します。
		/// 
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void button_New_Click(object sender, EventArgs e)
		{
			// This is wired to button_First in InitializeComponent.
			Event_ButtonNew_Click(sender, e);
		}
		#endregion
		#region//Vendor Code
		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Components are disposed only on an explicit Dispose, not from the finalizer path;
			// the base form always disposes its own resources.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewDetailCoordinate));
			this.label_Type = new System.Windows.Forms.Label();
			this.pictureBox = new ObveDex.Mobile.UIParts.BasePictureBox();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// listView
			// 
			resources.ApplyResources(this.listView, "listView");
			// 
			// button_First
			// 
			resources.ApplyResources(this.button_First, "button_First");
			this.button_First.Click += new System.EventHandler(this.button_New_Click);
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.label_Type);
			this.panel_Top.Controls.Add(this.pictureBox);
			this.panel_Top.Controls.SetChildIndex(this.pictureBox, 0);
			this.panel_Top.Controls.SetChildIndex(this.label_Type, 0);
			this.panel_Top.Controls.SetChildIndex(this.listView, 0);
			// 
			// label_Type
			// 
			resources.ApplyResources(this.label_Type, "label_Type");
			this.label_Type.Name = "label_Type";
			// 
			// pictureBox
			// 
			resources.ApplyResources(this.pictureBox, "pictureBox");
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.TabStop = false;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.HelpContents = "coord_detail";
			this.MenuItemEndString = "座標データを終了";
			this.Name = "ViewDetailCoordinate";
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
