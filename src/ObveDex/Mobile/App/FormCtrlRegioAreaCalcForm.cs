/*
 * Shows a form that splits the measured points into triangles and adds up their sloped (3D) and
 * plan (2D) areas, then shows both totals and draws the triangle edges. On page load, CalcArea
 * runs first, then ViewResult and DrawArea, and they share m_Areas3D, m_Areas2D and m_TaiList.
 * CalcArea passes the points to CalcAutoSansya and turns the edges it returns into a
 * ring-plus-edge list. It finds closed triangles in that list and keeps n-2 of them. OK writes
 * both areas to the log and closes. Every close path deletes the drawing layer first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.Common;

using ObveDex.Mobile.Cad;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	// 出来形領域計算結果表示
	public sealed class FormCtrlRegioAreaCalcForm: BaseFormNextPrev
	{
		// データ
		RecordModuleData		m_Data;

		// 表示関連
		CadDraw					m_CadDraw;
		/// <summary>
		/// DrawArea draws on this layer and UnVisibleLayer deletes it, so the drawing does not stay
		/// on the shared CAD view after the form closes.
		/// </summary>
		const string			LayerName = "RegioArea";

		// 画面部品
		System.ComponentModel.IContainer	components = null;
		TextBox					textBox_Mes;
		CadButtonControl		cadButtonControl;
		RoadCadControl			roadCadControl;

		/// <summary>
		/// Both totals are reset only when triangulation succeeds, so after an error they keep
		/// their earlier value, which is 0 on the first load.
		/// </summary>
		Distance				m_Areas3D = 0;
		Distance				m_Areas2D = 0;
		/// <summary>
		/// Triangulation edges as 0-based point indices; DrawArea reuses them to draw lines.
		/// </summary>
		List<taikaku>			m_TaiList = new List<taikaku>();

		#region コンストラクタ
		// コンストラクタ
		public FormCtrlRegioAreaCalcForm(RecordModuleData data)
		{
			// Exceptions are shown, not rethrown, so m_CadDraw can stay null; UnVisibleLayer
			// checks for that.
			try
			{
				// 画面
				InitializeComponent();				

				// データ
				m_Data = data;

				// 表示
				m_CadDraw = new CadDraw(this.roadCadControl);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region イベント
		/// <summary>
		/// ＯＫボタン押下時のイベント
		/// </summary>
		void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try {
				// ログ書き込み
				LogWrite();
				// 記録メッセージ表示
				MesBoxTimerForm.ShowRecordedMessage();
				// 画面を閉じる
				this.Close();
			}
			catch (Exception ex) {
				ExceptionMessage.Show(ex);
			}
		}
		/// <summary>
		/// ＯＫキャンセル押下時のイベント
		/// </summary>
		void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try {
				// 画面を閉じる
				this.Close();
			}
			catch (Exception ex) {
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

		// 初期化
		protected override void OnPageLoad()
		{
			try {
				// 表示
				base.OnPageLoad();

				// 面積算出
				CalcArea();

				// 計算結果の表示
				ViewResult();
				// 図化
				DrawArea();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		// 終了
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try {
				if (m_Data.AskEndModule()) {
					// 画面を閉じる
					CloseAll(true);
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void CalcArea()
		{
			// カーソルを砂時計にする
			Cursor.Current = Cursors.WaitCursor;

			// Cleared so that running the calculation again does not add to the old edges.
			m_TaiList.Clear();
			CalcAutoSansya cAS = new CalcAutoSansya();
			cAS.AutoSansyaInit();

			for (int i = 0; i < m_Data.MeasurePointList.Count; i++)
			{
				// The triangulator uses 1-based ids, so point i is sent as id i+1; the edge loop
				// below subtracts 1 again.
				cAS.HenkaTenSet(i + 1, m_Data.MeasurePointList[i].SurveyCoordinate.Coordinate.N, m_Data.MeasurePointList[i].SurveyCoordinate.Coordinate.E, m_Data.MeasurePointList[i].SurveyCoordinate.Coordinate.Z);
			}


			CalcAutoSansya.ASErroCode iErrFlg = cAS.AutoSansy();

			// カーソルを元に戻す
			Cursor.Current = Cursors.Default;

			if (iErrFlg == CalcAutoSansya.ASErroCode.NON_ERROR)
			{
				// 合計面積
				m_Areas3D = 0;
				m_Areas2D = 0;

				for (int i = 0; i < cAS.GetAutoTaikakuCnt(); i++)
				{
					long Ten1 = 0;
					long Ten2 = 0;

					// This overload fills Ten1 and Ten2 with the two point ids of edge i.
					cAS.GetAutoTaikakuCnt(i, ref Ten1, ref Ten2);

					// 得られるIDは1～なので1を引く 配列の添え字は0～
					Ten1--;
					Ten2--;

					taikaku wk;

					// An id of 5 becomes index 4; an id of 0 would become -1, and GetAreaData
					// skips such edges.
					wk.ten1_idx = (int)Ten1;
					wk.ten2_idx = (int)Ten2;

					m_TaiList.Add(wk);
				}

				List<TrianglePoint> f_saku = Make3Ten(m_TaiList);
				if (f_saku != null)
				{
					foreach (TrianglePoint f_one in f_saku)
					{
						Coordinate[] triangle3DPoint = new Coordinate[3];

						// The indices in TrianglePoint point back into MeasurePointList, so each
						// triangle's vertices are the measured coordinates.
						triangle3DPoint[0] = m_Data.MeasurePointList[(int)f_one.ano].SurveyCoordinate.Coordinate;
						triangle3DPoint[1] = m_Data.MeasurePointList[(int)f_one.bno].SurveyCoordinate.Coordinate;
						triangle3DPoint[2] = m_Data.MeasurePointList[(int)f_one.cno].SurveyCoordinate.Coordinate;

						Distance distance = BasicCalc3D.GetTriangleArea3D(triangle3DPoint);
						m_Areas3D += distance;
						// The plan area comes from GetPolygonArea on the same three vertices that
						// gave the 3D area.
						m_Areas2D += BasicCalc2D.GetPolygonArea(triangle3DPoint);
					}
				}
			}
			else
			{
				// 施工面自動三角メッセージ：出力対象ノードに、不正なものがあります。
				MesBox.Show(FormControl.RecordResource.WarMes_NonTaikakuCalc, MessageBoxIcon.Exclamation);

			}
		}

		// ドロネー３角形分割結果から出来形領域計算に使うデータを作る
		private List<TrianglePoint> Make3Ten(List<taikaku> _Tkaku)
		{
			//全ての点を三角形化した結果を簡易的な表現に変換する
			List<CompJoho> cmp = GetAreaData(_Tkaku);

			//全ての三角形を求める。
			if (cmp != null)
			{
				List<TrianglePoint> fs = FindAreaPoint(cmp);

				if (fs != null)
				{
					//最終計算に使う三角ポリゴンを求める
					return GetAreaData(fs);
				}
			}
			return null;
		}

		//全ての点を三角形化した結果を簡易的な表現に変換する
		private List<CompJoho> GetAreaData(List<taikaku> _Tkaku)
		{
			// First adds the outer ring of points in list order, then the triangulation edges. For
			// 4 points the ring is (3,0),(0,1),(1,2),(2,3).
			long prevIndex = 0;
			List<CompJoho> cmp = new List<CompJoho>();

			for (int i = 0; i < m_Data.MeasurePointList.Count; i++)
			{
				if (i == 0)
				{
					//ループ　始点と終点をつなげる
					CompJoho wk;
					// For i == 0 the ring is closed by joining the last point to the first.
					wk.ano = m_Data.MeasurePointList.Count - 1;
					wk.bno = i;
					cmp.Add(wk);
					prevIndex = i;
				}
				else
				{
					CompJoho wk;
					wk.ano = prevIndex;
					wk.bno = i;
					cmp.Add(wk);
					prevIndex = i;
				}
			}
			for (int i = 0; i < _Tkaku.Count; i++)
			{
				//点が見つからなかったら何かおかしい
				if (_Tkaku[i].ten1_idx >= 0 && _Tkaku[i].ten2_idx >= 0)
				{
					CompJoho wk;
					wk.ano = _Tkaku[i].ten1_idx;
					wk.bno = _Tkaku[i].ten2_idx;
					cmp.Add(wk);

					wk.ano = _Tkaku[i].ten1_idx;
					wk.bno = _Tkaku[i].ten2_idx;
					cmp.Add(wk);
				}
			}
			return cmp;
		}

		//全ての三角形を求める。
		private List<TrianglePoint> FindAreaPoint(List<CompJoho> _Cmp)
		{
			// Holds the two far ends of two entries that share a point; it is overwritten before
			// each search.
			long[] ww = new long[2] { 0, 0 };
			int max = _Cmp.Count;

			List<TrianglePoint> fs = new List<TrianglePoint>();

			// For each entry i1, finds a later entry ii that shares a point with it. It then looks
			// beyond ii for an entry joining the two far ends, in either direction. Example: with
			// (0,1) and (1,2), the shared point is 1 and ww=(0,2); an entry (2,0) then gives
			// triangle (1,0,2).
			for (int i1 = 0; i1 < (max - 1); i1++)
			{
				for (int ii = i1 + 1; ii < max; ii++)
				{
					//7118 	7109 	12.34 	< これが見つかりました　を含む
					//7109 	5985 	110.44<

					if ((_Cmp[i1].ano == _Cmp[ii].ano || _Cmp[i1].ano == _Cmp[ii].bno))
					{
						//まだ残りが見つからない				
						if (_Cmp[i1].ano == _Cmp[ii].ano)
						{
							ww[0] = _Cmp[i1].bno;
							ww[1] = _Cmp[ii].bno;
						}
						else
						{
							ww[0] = _Cmp[i1].bno;
							ww[1] = _Cmp[ii].ano;
						}

						for (int jj = ii + 1; jj < max; jj++)
						{
							//7118 	7109 	12.34 		最初に見つかったもの
							//7109 	5985 	110.44		とりあえず見つかったもの
							//5985 	7118 	38.02		↑をリスト化してしたループをしている

							if ((ww[0] == _Cmp[jj].ano) && (ww[1] == _Cmp[jj].bno))
							{
								fs.Add(SetSankaku(_Cmp[i1].ano, ww[0], ww[1]));
								// Setting ii past max ends the middle loop as well, so each i1
								// adds at most one triangle.
								ii = max + 1;
								break;
							}
							else if ((ww[0] == _Cmp[jj].bno) && (ww[1] == _Cmp[jj].ano))
							{
								fs.Add(SetSankaku(_Cmp[i1].ano, ww[0], ww[1]));
								ii = max + 1;
								break;
							}
						}
					}
					else if ((_Cmp[i1].bno == _Cmp[ii].ano || _Cmp[i1].bno == _Cmp[ii].bno))
					{
						if (_Cmp[i1].bno == _Cmp[ii].ano)
						{
							ww[0] = _Cmp[i1].ano;
							ww[1] = _Cmp[ii].bno;
						}
						else
						{
							ww[0] = _Cmp[i1].ano;
							ww[1] = _Cmp[ii].ano;
						}

						for (int jj = ii + 1; jj < max; jj++)
						{
							if ((ww[0] == _Cmp[jj].ano) && (ww[1] == _Cmp[jj].bno))
							{
								fs.Add(SetSankaku(_Cmp[i1].bno, ww[0], ww[1]));
								ii = max + 1;
								break;
							}
							else if ((ww[0] == _Cmp[jj].bno) && (ww[1] == _Cmp[jj].ano))
							{
								fs.Add(SetSankaku(_Cmp[i1].bno, ww[0], ww[1]));
								ii = max + 1;
								break;
							}
						}
					}
				}
			}
			return fs;
		}

		//三角形生成のする見つかった値をどう並べるか
		private TrianglePoint SetSankaku(long a, long b, long c)
		{
			TrianglePoint wk;

			wk.ano = a;
			wk.bno = b;
			wk.cno = c;
			return wk;
		}

		//計算に使う三角形ポリゴンを探す
		private List<TrianglePoint> GetAreaData(List<TrianglePoint> listSankaku)
		{
			List<TrianglePoint> asw = new List<TrianglePoint>();

			// An n-point polygon splits into n-2 triangles, so only the first n-2 found are kept:
			// 5 points keep 3. listSankaku needs at least n-2 entries, or the indexer throws
			// ArgumentOutOfRangeException.
			int max = m_Data.MeasurePointList.Count - 2;

			for (int i = 0; i < max; i++)
			{
				asw.Add(listSankaku[i]);
			}
			return asw;
		}
		// 計算結果の表示
		private void ViewResult()
		{
			this.textBox_Mes.Text  = FormControl.RecordResource.View_Areas3D;
			this.textBox_Mes.Text += AppResources.ToString(m_Areas3D, false);
			this.textBox_Mes.Text += FormControl.RecordResource.View_Square;
			// The text box is multiline, so this break puts the 2D line below the 3D line.
			this.textBox_Mes.Text +=  "\r\n";

			this.textBox_Mes.Text += FormControl.RecordResource.View_Areas2D;
			this.textBox_Mes.Text += AppResources.ToString(m_Areas2D, false);
			this.textBox_Mes.Text += FormControl.RecordResource.View_Square;
		}

		// 図化
		private void DrawArea()
		{
			// Draws the region data first, then each triangulation edge as a line in colour 1.
			m_Data.DrawRegioData(m_CadDraw, LayerName, false, 1);

			for (int i = 0; i < m_TaiList.Count; i++)
			{
				Coordinate c1 = m_Data.RegioPointList[m_TaiList[i].ten1_idx].Coordinate;
				Coordinate c2 = m_Data.RegioPointList[m_TaiList[i].ten2_idx].Coordinate;

				CadLineEntity wl = m_CadDraw.DrawLine(c1, c2);
				wl.ColorNumber = 1;
			}
		}

		private void LogWrite()
		{
			// Writes one record with both areas between LogStart and LogEnd. The OK handler calls
			// this before showing the recorded message and closing.
			LogRecord log = new LogRecord(m_Data.DataCenter.LogWriter, m_Data.DataCenter.CurrentStation);

			log.LogStart(TagNo.SvdFormCtrlAreaEdit);

			// 3結果
			log.LogOutValue(AtrNo.SvFrm_SlopeAera, AppResources.ToStringArea(m_Areas3D));
			// 2結果
			log.LogOutValue(AtrNo.SvFrm_PlaneArea, AppResources.ToStringArea(m_Areas2D));
			
			log.LogEnd();
		}

		/// <summary>
		/// 計算結果の図面を非表示にする。
		/// </summary>
		void UnVisibleLayer()
		{
			if (m_CadDraw != null)
			{
				m_CadDraw.DeleteLayer(LayerName);
			}
		}

		#region レイヤ(図面)を消す必要のあるメソッド
		/// <summary>
		/// 画面を閉じる
		/// </summary>
		public new void Close()
		{
			// These methods hide the base methods rather than override them. The layer is deleted
			// only when they are called through this class's type.
			UnVisibleLayer();

			base.Close();
		}

		/// <summary>
		/// 画面を閉じる（外部からの呼び出し)
		/// </summary>
		public new void CloseOK()
		{
			UnVisibleLayer();

			base.CloseOK();
		}

		/// <summary>
		/// 画面を閉じる
		/// </summary>
		public new void CloseAll(bool mode)
		{
			UnVisibleLayer();

			base.CloseAll(mode);
		}
		#endregion

		#region イベント
		/// <summary>
		/// Hooked to the base form's ButtonOKClick and ButtonCancelClick in InitializeComponent;
		/// they only pass the call on.
		/// </summary>
		void form_ButtonOK_Click(object sender, EventArgs e)
		{
			this.Event_ButtonOK_Click(sender, e);
		}
		void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			this.Event_ButtonCancel_Click(sender, e);
		}
		#endregion

		#region 画面部品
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
		/// Puts the result text box in the top panel and the CAD view with its pan button bar in
		/// the bottom panel. Links the button bar to the CAD view and connects the OK and cancel
		/// events.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBox_Mes = new TextBox();
			this.cadButtonControl = new CadButtonControl();
			this.roadCadControl = new RoadCadControl();
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.textBox_Mes);
			this.panel_Top.Size = new Size(554, 44);
			// 
			// panel_Bottom
			// 
			this.panel_Bottom.Controls.Add(this.cadButtonControl);
			this.panel_Bottom.Controls.Add(this.roadCadControl);
			this.panel_Bottom.Location = new Point(0, 44);
			this.panel_Bottom.Size = new Size(620, 360);
			// 
			// textBox_Mes
			// 
			this.textBox_Mes.Location = new Point(0, 0);
			this.textBox_Mes.Multiline = true;
			this.textBox_Mes.Name = "textBox_Mes";
			this.textBox_Mes.ReadOnly = true;
			this.textBox_Mes.Size = new Size(551, 45);
			this.textBox_Mes.TabIndex = 1;
			// 
			// cadButtonControl
			// 
			this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.WideCadButton;
			this.cadButtonControl.CadControl = this.roadCadControl;
			this.cadButtonControl.DisplayRateVisible = false;
			this.cadButtonControl.Location = new Point(584, 0);
			this.cadButtonControl.Name = "cadButtonControl";
			this.cadButtonControl.OperationMode = CadControl.OpeMode.Pan;
			this.cadButtonControl.Size = new Size(32, 169);
			this.cadButtonControl.TabIndex = 0;
			// 
			// roadCadControl
			// 
			this.roadCadControl.BorderStyle = BorderStyle.Fixed3D;
			this.roadCadControl.DataCenter = null;
			this.roadCadControl.Location = new Point(0, 0);
			this.roadCadControl.Name = "roadCadControl";
			this.roadCadControl.OperationMode = CadControl.OpeMode.Pan;
			this.roadCadControl.ShowAzimuth = true;
			this.roadCadControl.Size = new Size(585, 360);
			this.roadCadControl.TabIndex = 1;
			// 
			// FormCtrlRegioAreaCalcForm
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ButtonCancelType = ButtonCancelType.Prev;
			this.ButtonOKType = ButtonOKType.Record;
			this.ClientSize = new Size(632, 453);
			this.HelpContents = "msrdata_formctrl_area_calres";
			this.MapTsIcon = MapTsType.Nothing;
			this.MenuItemEndVisible = true;
			this.Name = "FormCtrlRegioAreaCalcForm";
			this.Text = "出来形観測";
			this.ButtonCancelClick += new EventHandler(this.form_ButtonCancel_Click);
			this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Top.PerformLayout();
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// An edge between two point indices; FindAreaPoint matches it in either direction.
		/// </summary>
		struct CompJoho
		{
			public long ano;
			public long bno;
		}

		/// <summary>
		/// Triangle vertex indices; ano is the point that the two matched entries share.
		/// </summary>
		struct TrianglePoint
		{
			public long ano;
			public long bno;
			public long cno;
		}

		/// <summary>
		/// The 0-based endpoints of one edge returned by the triangulator.
		/// </summary>
		struct taikaku
		{
			public int ten1_idx;
			public int ten2_idx;
		}
	}
}
