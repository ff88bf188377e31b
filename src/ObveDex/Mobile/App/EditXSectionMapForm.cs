/*
 * Edits the points of one cross-section on a CAD view inside a paged form. The shared
 * XSectionEditData is drawn on page load, and a tapped line segment becomes the current Index and
 * enables Edit, Insert and Delete. Those buttons open a reused parameter page, and a separate
 * button opens an offset page. Each child page reports back through its OK event, which redraws
 * from m_Data.XSection and clears the selection. The form's own OK commits the section to the
 * DataCenter as an add or an edit, chosen by Type, then clears the working section and returns to
 * page 0.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.App;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{	// マップ編集フォーム
	internal sealed partial class EditXSectionMapForm: BaseFormNextPrev
	{	// 編集データ
		/// <summary>
		/// The parameter and offset pages are constructed with this same object, so their changes
		/// show here after a redraw.
		/// </summary>
		private XSectionEditData m_Data;

		// 図形エンジン
		private CadDraw m_CadDraw;

		// 各フォーム
		private EditXSectionPrmForm m_EditXSectionPrm;
		/// <summary>
		/// Both child pages are created on first use and then reused.
		/// </summary>
		private EditXSectionOffsetForm m_EditXSectionOffset;

		// 選択図形
		private CadIconEntity m_CadIconEntity;
		/// <summary>
		/// These hold the highlight entities for the current selection so that InitCadControl can
		/// delete them before another highlight is drawn.
		/// </summary>
		private CadLineEntity m_CadLineEntity;

		/// <summary>
		/// 点名番号
		/// </summary>
		private int m_PointNameNo = 1;

		private EditXSectionMapForm()
		{  
			InitializeComponent();
		}

		/// <summary>
		/// 横断データ地図編集フォーム
		/// </summary>
		public EditXSectionMapForm(XSectionEditData data)
		{
			InitializeComponent();

			m_Data = data;

			m_CadDraw = new CadDraw(xSectionCadControl);

			// Maps the base form's second, third and fourth buttons to Delete, Edit and Insert,
			// matching the Click wiring in InitializeComponent. This must run before ButtonEnabled
			// is first set.
			SetButtonInstance();
		}
		#region プロパティ

		/// <summary>
		/// Index
		/// </summary>
		private int Index
		{
			// Holds the index of the first point of the selected segment, which runs from Index to
			// Index + 1. It stays 0 until a line is selected.
			get;
			set;
		}

		/// <summary>
		/// 横断データタイプ
		/// </summary>
		public EditXSectionNameForm.TypeEdit Type
		{
			get;
			set;
		}

		/// <summary>
		/// 点名番号
		/// </summary>
		public int PointNameNo
		{
			get
			{
				return m_PointNameNo;
			}
			set
			{
				// The value is passed to InitComposedPoints, DelteComposedPoint and the parameter
				// page, with no range check here.
				m_PointNameNo = value;
			}
		}
		#endregion

		#region イベント処理

		/// <summary>
		/// 横断データ点挿入
		/// </summary>
		private void Event_ButtonInsert_Click(object sender, EventArgs e)
		{
			try
			{
				this.MoveToThe_EditXSectionPrm(EditXSectionPrmForm.TypeEdit.Insert);
			}
			catch (Exception error)
			{
				UIParts.ExceptionMessage.Show(error);
			}
		}

		/// <summary>
		/// 横断データ点編集
		/// </summary>
		private void Event_ButtonEdit_Click(object sender, EventArgs e)
		{
			try
			{
				this.MoveToThe_EditXSectionPrm(EditXSectionPrmForm.TypeEdit.Edit);
			}
			catch(Exception error)
			{
				UIParts.ExceptionMessage.Show(error);
			}
		}

		/// <summary>
		/// 横断データ点削除
		/// </summary>
		private void Event_ButtonDelete_Click(object sender, EventArgs e)
		{
			try
			{
				DialogResult result = MesBox.Show(Resources.MessageQue_Delete, MessageBoxIcon.Question);
				if(result == DialogResult.Yes)
				{	// 横断データ削除
					XSection xSection = m_Data.XSection;
					// Deletes at the selected Index. On success the OK handler redraws the view
					// and disables the buttons again, since Index may now refer to a different
					// segment.
					if(XSectionEditTool.DelteComposedPoint(ref xSection, this.Index, this.PointNameNo))
					{	// 横断データ点確定
						this.editXSection_ButtonOK_Click(sender, e);
					}
				}
			}
			catch (Exception error)
			{
				UIParts.ExceptionMessage.Show(error);
			}
		}

		/// <summary>
		/// 横断データ点追加
		/// </summary>
		private void Event_ButtonAdd_Click(object sender, EventArgs e)
		{
			try
			{
				this.MoveToThe_EditXSectionPrm(EditXSectionPrmForm.TypeEdit.Add);
			}
			catch (Exception error)
			{
				UIParts.ExceptionMessage.Show(error);
			}
		}

		/// <summary>
		/// 横断データ点入力フォーム呼び出し
		/// </summary>
		private void MoveToThe_EditXSectionPrm(EditXSectionPrmForm.TypeEdit type)
		{	// 横断データ点入力
			// The page is built, hooked and registered only once. Repeating these steps would add
			// a second OK handler and a second page.
			if (m_EditXSectionPrm == null)
			{	// 初期化
				m_EditXSectionPrm = new EditXSectionPrmForm(m_Data);

				m_EditXSectionPrm.ButtonOK_Click += new EventHandler(this.editXSection_ButtonOK_Click);
				
				// Form Management
				this.Add(m_EditXSectionPrm);
			}

			// 呼び出し前の設定
			m_EditXSectionPrm.Type = type;
			// Type, Index and PointNameNo are set on every call so that the reused page works on
			// the current selection.
			m_EditXSectionPrm.Index = this.Index;
			m_EditXSectionPrm.PointNameNo = this.PointNameNo;

			this.MoveToThePage(m_EditXSectionPrm);
		}

		/// <summary>
		/// ボタンOK_Click
		/// </summary>
		private void editXSection_ButtonOK_Click(object sender, EventArgs e)
		{
			// データ描画変更
			DrawXSection(m_Data.XSection);
		}

		/// <summary>
		/// 横断データオフセットフォーム呼び出し
		/// </summary>
		private void Event_ButtonOffset_Click(object sender, EventArgs e)
		{
			try
			{
				this.MoveToThe_EditXSectionOffset();
			}
			catch (Exception error)
			{
				UIParts.ExceptionMessage.Show(error);
			}
		}

		/// <summary>
		/// 横断データオフセットフォーム呼び出し
		/// </summary>
		private void MoveToThe_EditXSectionOffset()
		{	// 横断データオフセット
			if (m_EditXSectionOffset == null)
			{	// 初期化
				m_EditXSectionOffset = new EditXSectionOffsetForm(m_Data);

				// The offset page shares the same redraw handler as the parameter page.
				m_EditXSectionOffset.ButtonOK_Click += new EventHandler(editXSection_ButtonOK_Click);
				
				// Form Management
				this.Add(m_EditXSectionOffset);
			}

			this.MoveToThePage(m_EditXSectionOffset);
		}

		/// <summary>
		/// ボタンOK_Click
		/// </summary>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{	// 横断データ設定
			try
			{
				// 処理中のメッセージ開始
				MesBoxTimerForm.ShowRecordedMessage();

				// Bit 0 of the first BuildForm entry decides the side. With Attributes 0x3 the bit
				// is set and directionRight is false; with 0x2 it is clear and directionRight is
				// true. BuildForm needs at least one entry.
				bool directionRight = ((m_Data.XSection.BuildForm[0].Attributes & 0x00000001) > 0) ? false : true;

				// タイプに合わせて
				switch (this.Type)
				{
					// Any Type other than Add or Edit skips the commit but still clears the
					// section and returns to page 0.
					case EditXSectionNameForm.TypeEdit.Add:
						// 横断データ追加
						if (InputXSection.AddXSection(m_Data.DataCenter, m_Data.XSection, directionRight) == false)
						{	// 終了
							// A failed add returns early, leaving the working section and the
							// current page unchanged.
							return;
						}
						// 横断データ再設定
						XSectionEditTool.SetupData(m_Data.DataCenter);
						// SetupData runs only after a successful add or edit.
						break;
					case EditXSectionNameForm.TypeEdit.Edit:
						// 横断データ編集
						if (InputXSection.EditXSection(m_Data.DataCenter, m_Data.XSectionOrg, m_Data.XSection, directionRight) == false)
						{	// 終了
							return;
						}
						// 横断データ再設定
						XSectionEditTool.SetupData(m_Data.DataCenter);
						break;
				}

				// 横断データ入力イニシャライズ
				this.ClearXSection();

				// 開始ページへ戻る
				this.MoveToThePage(0);
			}
			catch (Exception error)
			{
				UIParts.ExceptionMessage.Show(error);
			}
		}

		/// <summary>
		/// 横断データ入力イニシャライズ
		/// </summary>
		private void ClearXSection()
		{
			// The helper takes a ref, and a property can't be passed by ref, so the value goes
			// through a local and is written back.
			XSection xSection = m_Data.XSection;
			XSectionEditTool.ClearXSection(ref xSection);
			m_Data.XSection = xSection;
		}

		/// <summary>
		/// キャンセル
		/// </summary>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (Exception error)
			{
				UIParts.ExceptionMessage.Show(error);
			}
		}

		/// <summary>
		/// 図形選択
		/// </summary>
		private void Event_CadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
		{
			try
			{
				// Each non-null line entity is tried in turn. The last one that selects
				// successfully sets Index.
				foreach (CadEntity entity in e.EntityList)
				{
					if (entity != null)
					{
						XSection xSection = m_Data.XSection;

						if (entity.Type == CadEntity.EntityType.Line)
						{	// ライン図形
							// DataHandle is read as the index of the segment's first point.
							int index = ((CadLineEntity)entity).DataHandle;
							if (SelectLineEntity(xSection, index, ref m_CadLineEntity,
								ref m_CadIconEntity, m_CadDraw))
							{	// インデックスを再設定
								this.Index = index;

								// 選択音を鳴らす
								Sound_Pic();

								// Add is not part of ButtonEnabled, so it stays usable without a
								// selection.
								ButtonEnabled = true;
							}
						}
					}
				}
			}
			catch (Exception error)
			{
				UIParts.ExceptionMessage.Show(error);
			}
		}

		/// <summary>
		/// 横断データポイントを選択
		/// </summary>
		private static bool SelectPointEntity(XSection xSection, int index,
			ref CadLineEntity lt, ref CadIconEntity it, CadDraw cadDraw)
		{
			// An index of -1 selects nothing.
			if (index == -1) return false;
			// 端末側横断ポイント
			ComposedPoint cp = XSectionEditTool.GetComposedPoint(xSection, index);
			if (cp == null) return false;
			// 図形コントロール
			XSectionCadControl cadControl = (XSectionCadControl)cadDraw.CadControl;
			if (cadControl == null) return false;

			// 図形の初期化
			if (InitCadControl(ref lt, ref it, cadDraw) == false) return false;

			// CAD画面用座標変換
			Coordinate coord = cadControl.ConvertCoordinate(cp);
			
			// アイコン表示
			it = cadDraw.DrawIcon(IconType.POINT, coord);

			// 正常終了
			return true;
		}

		/// <summary>
		/// 横断データポイントを選択
		/// </summary>
		private static bool SelectLineEntity(XSection xSection, int index,
			ref CadLineEntity lt, ref CadIconEntity it, CadDraw cadDraw)
		{
			// Both ends, index and index + 1, must resolve. A handle on the last point gets no cp2
			// and fails before any highlight is removed.
			if (index == -1) return false;
			// 端末側横断ポイント
			ComposedPoint cp1 = XSectionEditTool.GetComposedPoint(xSection, index);
			if (cp1 == null) return false;
			// 端末側横断ポイント
			ComposedPoint cp2 = XSectionEditTool.GetComposedPoint(xSection, index + 1);
			if (cp2 == null) return false;

			// 図形コントロール
			XSectionCadControl cadControl = (XSectionCadControl)cadDraw.CadControl;
			if (cadControl == null) return false;

			// 図形の初期化
			if (InitCadControl(ref lt, ref it, cadDraw) == false) return false;

			// CAD画面用座標変換
			Coordinate coord1 = cadControl.ConvertCoordinate(cp1);
			Coordinate coord2 = cadControl.ConvertCoordinate(cp2);
			
			// ライン表示
			lt = cadDraw.DrawLine(coord1, coord2, CadDraw.CadDrawColor.Red);
			// The width is set only when DrawLine returned an entity.
			if (lt != null)
				lt.LineWidth = 4;

			// 左右判定
			XSectionEditTool.IsRight(xSection, index);

			// 正常終了
			return true;
		}
		
		/// <summary>
		/// 図形の初期化
		/// </summary>
		private static bool InitCadControl(ref CadLineEntity lt, ref CadIconEntity it, CadDraw cadDraw)
		{
			// 図形の初期化
			if (lt != null)
			{	// ラインを消す
				// References are set to null after deletion so that a later call does not delete
				// the same entity twice.
				cadDraw.DeleteLine(lt);
				lt = null;
			}
			if (it != null)
			{	// アイコンを消す
				cadDraw.DeleteIcon(it);
				it = null;
			}

			// Returns true in every case.
			return true;
		}

		/// <summary>
		/// 選択音を鳴らす
		/// </summary>
		private static void Sound_Pic()
		{
			Sound sound = new Sound(Sound.CommonSound.Pic);
			sound.Play();
		}
		
		/// <summary>
		/// ボタン使用可能
		/// </summary>
		private bool ButtonEnabled
		{
			set
			{
				// This property is write-only; it toggles only the three selection-dependent
				// buttons.
				button_Edit.Enabled = value;
				button_Insert.Enabled = value;
				button_Delete.Enabled = value;
			}
		}

		/// <summary>
		/// 画面に入る時に実行
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();

				// 横断データ
				XSection xSection = m_Data.XSection;

				// 計画高を求める
				if (xSection != null)
				{
					// Points are prepared from PointNameNo before drawing. Nothing is drawn or
					// labelled when XSection is null.
					XSectionEditTool.InitComposedPoints(ref xSection, this.PointNameNo);

					label_XSection.Text = xSection.Name;

					// データ描画変更
					this.DrawXSection(xSection);
				}

				// Keeps the button panel above the other controls.
				panel_Button.BringToFront();
			}
			catch (Exception error)
			{
				UIParts.ExceptionMessage.Show(error);
			}
		}

		/// <summary>
		/// データ描画
		/// </summary>
		private void DrawXSection(XSection xSection)
		{
			// 図形の初期化
			InitCadControl(ref m_CadLineEntity, ref m_CadIconEntity, m_CadDraw);

			// データ描画変更
			xSectionCadControl.SetupData(xSection);

			// Any earlier selection no longer matches the redrawn entities, so the buttons stay
			// disabled until a new line is tapped.
			ButtonEnabled = false;
		}

		/// <summary>
		/// 終了
		/// </summary>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				// 注意
				DialogResult result = MesBox.Show(Resources.MessageExsitXSectionData, MessageBoxIcon.Question);
				if (result == DialogResult.Yes)
				{	// 全て閉じて地物データ選択フォームへ
					// Runs only after a Yes to the confirmation.
					this.CloseAll(true);
				}
			}
			catch (Exception error)
			{
				UIParts.ExceptionMessage.Show(error);
			}
		}
		#endregion

		private void SetButtonInstance()
		{
			this.button_Insert = this.button_Fourth;
			this.button_Edit = this.button_Third;
			this.button_Delete = this.button_Second;
		}

		/// <summary>
		/// These handlers are the names wired in InitializeComponent. Each forwards to an Event_
		/// method that holds the try/catch.
		/// </summary>
		private void button_Insert_Click(object sender, EventArgs e)
		{
			this.Event_ButtonInsert_Click(sender, e);
		}

		private void button_Edit_Click(object sender, EventArgs e)
		{
			this.Event_ButtonEdit_Click(sender, e);
		}

		private void button_Delete_Click(object sender, EventArgs e)
		{
			this.Event_ButtonDelete_Click(sender, e);
		}

		private void button_Add_Click(object sender, EventArgs e)
		{
			this.Event_ButtonAdd_Click(sender, e);
		}

		private void button_Offset_Click(object sender, EventArgs e)
		{
			this.Event_ButtonOffset_Click(sender, e);
		}

		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			this.Event_ButtonOK_Click(sender, e);
		}

		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			this.Event_ButtonCancel_Click(sender, e);
		}

		private void cadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
		{
			this.Event_CadControl_SelectEntity(sender, e);
		}
	}
}
