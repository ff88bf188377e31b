/*
 * Draws a road development view in which the x axis is cumulative station distance and the y axis
 * is each composed point's centre-line offset times a scale factor. SetupData sets the DataCenter,
 * rebuilds the development and cross-section layers, and then takes one of two paths. With global
 * cross-section data, it computes a scale, draws the centre line and joins same-code points of
 * consecutive sections. Without it, it draws only a centre line spanning the element and
 * intermediate points. The scale is kept in a static field, so DrawXSection uses whatever scale
 * the last SetupData set on any instance, including the singleton subclass.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.App;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// Roadランタイム中の展開図画面
	/// </summary>
	public class DevelopmentCadControl : RoadCadControl
	{
		#region [メンバー変数]
		/// <summary>
		/// 展開図レイヤー名
		/// </summary>
		private const string Const_DevelopmentName = "DevelopmentName";
		/// <summary>
		/// 横断面一覧レイヤー名
		/// </summary>
		private const string Const_XSectionName = "DevelopmentXSectionName";
		/// <summary>
		/// 展開図レイヤー
		/// </summary>
		private CadLayer m_LayerDevelopment = null;
		/// <summary>
		/// 横断面一覧レイヤー
		/// </summary>
		private CadLayer m_LayerXSection = null;
			// 展開図倍率
		private static double m_Rate = 1.0;
		/// <summary>
		/// コンポーネント
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// 展開図コンポーネント
		/// </summary>
		private DevelopmentCadComponent developmentCadComponent;
		#endregion [メンバー変数]
		#region [構築]
		public DevelopmentCadControl()
			: base()
		{
			// この呼び出しはデザイナのために必要です。
			InitializeComponent();

			// コード拡張要素
			this.MenuItemAzimuth = false;
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true</param>
		protected override void Dispose(bool disposing)
		{
			// components owns the DevelopmentCadComponent created in InitializeComponent, so
			// disposing the container releases that component before the base control cleans up.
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
			this.developmentCadComponent = new DevelopmentCadComponent(this.components);
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Name = "DevelopmentCadControl";
			this.ResumeLayout(false);
		}

		#region プロパティ
		/// <summary>
		/// 展開図レイヤーのプロパティ
		/// </summary>
		internal CadLayer LayerDevelopment
		{
			get
			{
				return (m_LayerDevelopment);
			}
			set
			{
				m_LayerDevelopment = value;
			}
		}
		/// <summary>
		/// 横断面一覧レイヤーのプロパティ
		/// </summary>
		internal CadLayer LayerXSection
		{
			get
			{
				return (m_LayerXSection);
			}
			set
			{
				m_LayerXSection = value;
			}
		}
		/// <summary>
		/// 展開図レイヤーを削除
		/// </summary>
		internal void DeleteLayer_Development()
		{
			// 名前からレイヤーを削除する
			if (m_LayerDevelopment != null)
			{
				// The field is cleared after removal so that CreateLayer_Development, whose guard
				// checks for null, actually creates a new layer; otherwise it would keep a
				// reference to a layer no longer in the control.
				DeleteLayer(m_LayerDevelopment.Name);
				m_LayerDevelopment = null;
			}
		}
		/// <summary>
		/// 展開図レイヤーを作成
		/// </summary>
		internal void CreateLayer_Development()
		{
			// Creation only happens when no layer is held, so calling this twice without a delete
			// adds no second layer under the same name.
			if (m_LayerDevelopment == null)
			{
				// 展開図レイヤーを作成
				LayerDevelopment = CreateCadLayer(Const_DevelopmentName, false);
				// CadControlにAdd。
				AddLayer(LayerDevelopment);
			}
		}
		/// <summary>
		/// 展開図レイヤーの表示、非表示　設定プロパティ
		/// </summary>
		internal bool VisibleDevelopment
		{
			set
			{
				// 展開図レイヤーの表示・非表示を設定する
				if (m_LayerDevelopment != null)
				{
					m_LayerDevelopment.Visible = value;
					// Changing Visible on the layer object alone is followed by EditLayer so the
					// control picks up the change; while no layer exists the setter does nothing.
					EditLayer(m_LayerDevelopment);
				}
			}
		}
		/// <summary>
		/// 横断面一覧レイヤーを削除
		/// </summary>
		public void DeleteLayer_XSection()
		{
			// 名前からレイヤーを削除する
			if (m_LayerXSection != null)
			{
				// Same reset rule as the development layer: clearing the field lets
				// CreateLayer_XSection build a fresh layer.
				DeleteLayer(m_LayerXSection.Name);
				m_LayerXSection = null;
			}
		}
		/// <summary>
		/// 横断面一覧レイヤーを作成
		/// </summary>
		internal void CreateLayer_XSection()
		{
			if (m_LayerXSection == null)
			{
				// Xセクション・レイヤーを作成
				LayerXSection = CreateCadLayer(Const_XSectionName, false);
				// CadControlにAdd。
				AddLayer(LayerXSection);
			}
		}
		/// <summary>
		/// 横断面一覧レイヤーの表示、非表示　設定プロパティ
		/// </summary>
		internal bool VisibleXSection
		{
			set
			{
				// 横断面一覧レイヤーの表示・非表示を設定する
				if (m_LayerXSection != null)
				{
					m_LayerXSection.Visible = value;
					EditLayer(m_LayerXSection);
				}
			}
		}
		#endregion プロパティ

		#endregion [構築]

		#region [公開メソッド]
		/// <summary>
		/// セットアップ展開図データ
		/// </summary>
		/// <param name="dc">ランタイムで使用しているDataCenterのインスタンス</param>
		public void SetupData(DataCenter dc)
		{
			// DataCenter must be assigned first because SetupDevelopmentDataList, DrawCenterLine
			// and DrawComposedSameCodeLine all read it.
			this.DataCenter = dc;

			// Deleting and recreating both layers gives empty layers on every call, so repeated
			// setups do not stack entities from earlier runs.
			DeleteLayer_Development();
			this.CreateLayer_Development();
			DeleteLayer_XSection();
			this.CreateLayer_XSection();

			// In the branch without cross-section data, xrate stays 1.0 and m_Rate is left at
			// whatever an earlier setup stored.
			double xrate = 1.0;
			List<XSectionData> xsecEdit = XSectionControlEx.GetGlobalXSectionDataList();
			// 測点情報がある時
			if (xsecEdit != null && xsecEdit.Count > 0)
			{
				List<DevelopmentData> developmentDataList = SetupDevelopmentDataList(xsecEdit, out xrate);
				// m_Rate is static, so this value is shared by every instance and later read by
				// CalcXSectionMapPosition when DrawXSection places its marker.
				m_Rate = xrate;
				this.DrawComposedLine(developmentDataList, xrate);
			}
			else
			{
				// In this branch only the centre line and its point labels are drawn, and the
				// returned list is discarded.
				this.SetupCoordinateDataList();
			}
			this.VisibleDevelopment = true;
			this.SetExtentMargin(10);
			this.AdjustPointSize();
		}
		#region 測点有り
		/// <summary>
		/// 展開図データ作成（測点存在時）
		/// </summary>
		/// <param name="xsecEdit">XSectionデータ</param>
		/// <returns>展開図データ</returns>
		private List<DevelopmentData> SetupDevelopmentDataList(List<XSectionData> xsecEdit, out double rate)
		{
			// 拡大率を1.0で初期化
			rate = 1.0;

			// The accumulators start at opposite extremes so the first section sets them; the
			// caller only gets here with a non-empty list.
			List<DevelopmentData> dataList = new List<DevelopmentData>();
			double maxStation = double.MinValue;		// 最大の測点位置
			double minStation = double.MaxValue;		// 最小の測点位置
			double maxOffset = double.MinValue;			// 最大の偏位量	
			foreach (XSectionData data in xsecEdit)
			{
				// 最大の測点位置を取得
				maxStation = Math.Max(maxStation, data.XSection.CumulativDist);
				// 最小の測点位置を取得
				minStation = Math.Min(minStation, data.XSection.CumulativDist);

				// 組立線
				List<DbComposedPnt> cpList = new List<DbComposedPnt>();
				// The section's ComposedPoints are flattened to their DbComposedPnt records, which
				// are what DevelopmentData stores and what the drawing code compares by CPCode.
				foreach (ComposedPoint cp in data.XSection.ComposedPoints)
				{
					cpList.Add(cp.ComposedPnt);
				}
				// Absolute values are used, so a point 4 left and one 4 right of the centre both
				// count as offset 4.
				foreach (DbComposedPnt item in cpList)
				{
					// 最大の偏位量を取得
					maxOffset = Math.Max(maxOffset, Math.Abs(item.CLOffset));
				}

				// dataList keeps the order of xsecEdit without sorting, and DrawComposedLine
				// connects entries in exactly this order.
				DevelopmentData developmentData = new DevelopmentData(data, cpList);
				dataList.Add(developmentData);
			}

// When a horizontal element is selected, its span replaces the range found from the sections; for
// example, CumulativeDist 200 and Length 150 give min 200 and max 350.
if (this.DataCenter.Horizontal.HorizontalID != 0)
{
	maxStation = this.DataCenter.Horizontal.CumulativeDist + this.DataCenter.Horizontal.Length;
	minStation = this.DataCenter.Horizontal.CumulativeDist;
}
			// 拡大率 = （最大測点位置－最小測点位置）÷２ ÷　最大の偏位量
			if (maxOffset > 0 && maxStation > minStation)
			{
				// The scale makes the largest offset draw at half the station range. For example,
				// stations 100 to 300 with a max offset of 5 give (200 × 0.5) / 5 = 20, so offset
				// 5 draws at y = 100. The guard keeps rate at 1.0 when all offsets are zero or the
				// range is empty.
				rate = ((maxStation - minStation) * 0.5) / maxOffset;
			}

			// 中心線を描く
			this.DrawCenterLine(maxStation, minStation);

			return dataList;
		}
		/// <summary>
		/// 中心線を描く
		/// </summary>
		/// <param name="maxCumulative">中心線の長さ</param>
		private void DrawCenterLine(double maxCumulative, double minCumulative)
		{
			// The line extends 5% of the range past each end, and the same margin is the CL text
			// height; for example, a range of 100 to 300 gives margin 10 and a line from 90 to 310
			// at y = 0.
			double margin = (maxCumulative - minCumulative) * 0.05;

			// 中心線の始点・終点を作成
			Coordinate start = new Coordinate(minCumulative - margin, 0);
			Coordinate end = new Coordinate(maxCumulative + margin, 0);
			// 中心線を作成
			CadLineEntity cline = new CadLineEntity(start, end);
			cline.LineStyle = CadEntity.LineStyle.CENTER;
			cline.Layer = this.LayerDevelopment.Name;
			this.AddEntity(cline);

			// 左端に"C L”ラベル付与
			CadTextEntity text = new CadTextEntity(end, "CL", margin);
			// The label is placed at the end coordinate, the larger station, with a left-centre
			// anchor so the text runs outward past the line's end.
			text.Layer = this.LayerDevelopment.Name;
			text.Anchor = CadTextEntity.AnchorPosition.HLeft_VCenter;
			this.AddEntity(text);

			// 中間杭を表示
			foreach (DbIntermediatePnt item in this.DataCenter.CoordinateControlList.ListMid)
			{
				// The bounds are inclusive, so points exactly at min or max are drawn; points that
				// fall only within the margin extension are skipped.
				if (item.CumulativeDist < minCumulative)
				{
					continue;
				}
				if (item.CumulativeDist > maxCumulative)
				{
					continue;
				}

				this.DrawPoint(new Coordinate(item.CumulativeDist, 0), item.PointCtrl.PointName, -1, this.LayerDevelopment);
			}
			
			// 要素点を表示
			foreach (CoordinateControlList.ElementPnt item in this.DataCenter.CoordinateControlList.ListEMDist)
			{
				// Element points are filtered by the same inclusive range as the intermediate
				// points.
				if (item.CumulativDist < minCumulative)
				{
					continue;
				}
				if (item.CumulativDist > maxCumulative)
				{
					continue;
				}
				
				this.DrawPoint(new Coordinate(item.CumulativDist, 0), item.Name, -1, this.LayerDevelopment);
			}
		}
		/// <summary>
		/// 展開図の線をえがく
		/// </summary>
		/// <param name="dList">展開図データ</param>
		/// <param name="rate">拡大率</param>
		private void DrawComposedLine(List<DevelopmentData> dataList, double rate)
		{
			// 展開図の始点の展開図データ
			DevelopmentData start = null;
			// 展開図の終点の展開図データ
			DevelopmentData end = null;

			// リストの数分、繰り返し
			if ( dataList.Count > 0 )
			{
				// Each adjacent pair is drawn once, so n sections give n − 1 calls. A single
				// section draws no lines, and because the station label is written only for the
				// start of each pair, the last section gets no label here.
				start = dataList[0];
				for (int i = 1; i < dataList.Count; i++)
				{
					end = dataList[i];

					// 同じレイヤ名の展開図線を作画
					DrawComposedSameCodeLine(start, end, rate, CadControl.BaseColor.DarkRed);

					// 終点の展開図を次の始点にする
					start = end;
				}
			}
		}
		/// <summary>
		/// Joins, between two sections, each start point to the first end point with the same
		/// CPCode, at y = offset × rate, and then labels the start station.
		/// </summary>
		private void DrawComposedSameCodeLine(DevelopmentData start, DevelopmentData end, double rate, CadControl.BaseColor color )
		{
			if (start == null)
			{
				return;
			}
			if (end == null)
			{
				return;
			}

			// 始点と終点が同じ場合、処理しない
			if (object.ReferenceEquals(start, end))
			{
				// Reference equality, not value equality, is checked, so two distinct objects at
				// the same station are still joined.
				return;
			}

			// 始点から、コードを取得して、
			// 他方を探す
			for (int j = 0; j < start.ComposedPntList.Count; j++)
			{
                DbComposedPnt pt = start.ComposedPntList[j];

				// 終点側で同じコードの組立点を探す
				DbComposedPnt endcp = end.ComposedPntList.Find(delegate(DbComposedPnt cp) { return cp.CPCode == pt.CPCode; });
				if (endcp != null)
				{
					// A pair with both offsets at zero would lie on the centre line at y = 0, so
					// it is skipped.
					if (pt.CLOffset == 0 && endcp.CLOffset == 0)
					{
						continue; // DVW 6.0.1 STF対応
					}

                    // 展開図表示フラグが展開図を表示しない場合
                    // 処理しない
                    if (this.DataCenter.DBConnection.GetSchemaVersion() == 0)
                    {
                        // For schema version 0 only, the end point's build form is looked up by
                        // BuildFormID, and a pair is skipped when that form has the Begin
                        // attribute bit set; if no form matches, the line is drawn.
                        DbBuildForm bf = end.XSecData.BuildForm.Find(delegate(DbBuildForm bfy) { return bfy.BuildFormID == endcp.BuildFormID; });
                        if (bf != null)
                        {
                            if ((bf.Attributes & BuildFormAttributesT.Begin) != 0)
                            {
                                continue; // DVW 6.0.1 STF対応
                            }
                        }
                    }
					// 始点座標、終点座標を作成
					Coordinate c1 = new Coordinate(start.CumulativeDist, (double)(pt.CLOffset * rate));
					Coordinate c2 = new Coordinate(end.CumulativeDist, (double)(endcp.CLOffset * rate));
					this.DrawStraightLine(c1, c2, (int)color, LayerDevelopment);
				}
			}

			// 始点に測点を記入
			Coordinate c0 = new Coordinate(start.CumulativeDist, 0);
			// The station label sits on the centre line at the start section's distance.
			string stationName = XSectionControlEx.GetXsectionName(start.CumulativeDist);
			this.DrawPoint(c0, stationName, -1, this.LayerDevelopment);
		}
		#endregion 測点有り
		#region 測点無し
		/// <summary>
		/// セットアップ展開図データ(測点が存在しない場合)
		/// </summary>
		private List<BaseListForm.CoordinateAllList> SetupCoordinateDataList()
		{
			#region データリスト作成
			List<BaseListForm.CoordinateAllList> data = new List<BaseListForm.CoordinateAllList>();
			data.Clear();
			// Element points and then intermediate points are appended, and the sort below orders
			// them by cumulative distance, so the first and last entries hold the min and max.
			this.AddAllList(data, this.DataCenter.CoordinateControlList.ListEM);
			this.AddAllList(data, this.DataCenter.CoordinateControlList.ListMid);
			
			this.Sort(data);
			#endregion データリスト作成

			#region 設定された要素数が２以上なら表示する
			// With fewer than two points there is no range, so nothing is drawn and null is
			// returned.
			if (data.Count >= 2)
			{
				// 最小の測点位置を取得
				double minStation = data[0].CumulativeDist;
				// 最大の測点位置を取得
				double maxStation = data[data.Count - 1].CumulativeDist;

				// 中心線を描く
				this.DrawCenterLine(maxStation, minStation);

				return data;
			}
			#endregion 設定された要素数が２以上なら表示する

			return null;
		}
		/// <summary>
		/// 要素点リスト追加
		/// </summary>
		/// <param name="data">データリスト</param>
		/// <param name="coordList">要素点リスト</param>
		private void AddAllList(List<BaseListForm.CoordinateAllList> data, List<DbElementPnt> coordList)
		{
			for (int i = 0; i < coordList.Count; i++)
			{
				DbCoordBase coord = coordList[i];
				this.AddToListAll(data, coord, (int)BaseListForm.ListViewItemType.Element);

				// AddToListAll always appends, so the last entry is the item just added; its
				// DataEmpty distance is overwritten with the element point's value.
				data[data.Count - 1].CumulativeDist = coordList[i]._CumulativeDist;
			}
		}
		/// <summary>
		/// 中間杭リスト追加
		/// </summary>
		/// <param name="data">データリスト</param>
		/// <param name="coordList">中間杭リスト</param>
		private void AddAllList(List<BaseListForm.CoordinateAllList> data, List<DbIntermediatePnt> coordList)
		{
			for (int i = 0; i < coordList.Count; i++)
			{
				DbCoordBase coord = coordList[i];
				this.AddToListAll(data, coord, (int)BaseListForm.ListViewItemType.Pnt);

				// Intermediate points take their distance from CumulativeDist, while element
				// points use _CumulativeDist.
				data[data.Count - 1].CumulativeDist = coordList[i].CumulativeDist;
			}
		}
		/// <summary>
		/// 全リストに追加
		/// </summary>
		/// <param name="data">全リスト</param>
		/// <param name="coord">座標データ</param>
		/// <param name="pointTypeT">基準点、杭の種類</param>
		private void AddToListAll(List<BaseListForm.CoordinateAllList> data, DbCoordBase coord, int pointTypeT)
		{
				// The item wraps the coordinate with its own PointType plus the caller's list
				// category; the distance starts as DataEmpty until the caller sets it.
				BaseListForm.CoordinateAllList item = new BaseListForm.CoordinateAllList();
				item.CoordBase = coord;
				item.PointType = coord.PointType;
				item.PointTypeT = pointTypeT;
				
				// 累距をLengthEmptyで初期化
				item.CumulativeDist = Distance.DataEmpty;

				data.Add(item);
		}
		#region 座標一覧ソート
		/// <summary>
		/// 座標一覧ソート
		/// 累距順
		/// </summary>
		/// <param name="data">全リスト</param>
		private void Sort(List<BaseListForm.CoordinateAllList> data)
		{
			// List.Sort is not stable, so entries with equal distances may come out in either
			// order.
			data.Sort((x, y) =>
			{
				return (this.CompareDistance(x.CumulativeDist, y.CumulativeDist));
			});
		}
		/// <summary>
		/// 距離比較
		/// </summary>
		/// <param name="a">距離１</param>
		/// <param name="b">距離２</param>
		/// <returns>
		/// a=b　返値=0
		/// a>b　返値=1
		/// a&lt;b　返値=-1
		/// </returns>
		private int CompareDistance(Distance a, Distance b)
		{
			// This relies on Distance's == and > operators and returns 0, 1 or −1 for the sort.
			if (a == b)
			{
				return 0;
			}
			if (a > b)
			{
				return 1;
			}
			return -1;
		}
		#endregion 座標一覧ソート
		/// <summary>
		/// 展開図線を描く
		/// </summary>
		/// <param name="listData">データリスト</param>
		/// <param name="color">線の色</param>
		private void DrawComposedLine(List<BaseListForm.CoordinateAllList> listData, CadControl.BaseColor color)
		{
			// A list that is null, has fewer than two entries, or whose first and last distances
			// match draws nothing; otherwise consecutive entries are joined along y = 0.
			if (listData == null)
			{
				return;
			}

			// 始点と終点が同じ場合、処理しない
			if (listData.Count < 2 ||
				listData[0].CumulativeDist == listData[listData.Count-1].CumulativeDist)
			{
				return;
			}

			for (int i = 0; i < listData.Count; i++)
			{
				// 始点座標、終点座標を作成
				Coordinate c1 = new Coordinate(listData[i].CumulativeDist, 0);
				if (0 <= i + 1 && i + 1 < listData.Count)
				{
					Coordinate c2 = new Coordinate(listData[i + 1].CumulativeDist, 0);
					this.DrawStraightLine(c1, c2, (int)color, LayerDevelopment);
				}
			}

			// 始点に測点を記入
			Coordinate c3 = new Coordinate(listData[0].CumulativeDist, 0);
			string stationName = XSectionControlEx.GetXsectionName(listData[0].CumulativeDist);
			this.DrawPoint(c3, stationName, -1, this.LayerDevelopment);
		}
		#endregion 測点無し
		#region インスタンス共有
		/// <summary>
		/// 展開図インスタンスを表示する
		/// </summary>
		/// <param name="instance">DataCenterのインスタンス</param>
		public void DrawDevelopment(DataCenter instance)
		{
			// This overload uses the component created in InitializeComponent as the source
			// control.
			SetInstance(instance, this.developmentCadComponent);
			this.VisibleDevelopment = true;
		}
		/// <summary>
		/// 展開図インスタンスを表示する
		/// </summary>
		/// <param name="instance">DataCenterのインスタンス</param>
		public void DrawDevelopment(DataCenter instance, DevelopmentCadComponent developmentCadComp)
		{
			SetInstance(instance, developmentCadComp);
			this.VisibleDevelopment = true;
		}
		/// <summary>
		/// インスタンスをセット
		/// </summary>
		/// <param name="instance"></param>
		/// <param name="input"></param>
		private void SetInstance(DataCenter instance, DevelopmentCadComponent input)
		{
			this.DataCenter = instance;
			// The source control is passed to base Duplicate, and then each non-null layer is
			// copied; when a source layer is null, the local field keeps its earlier value.
			base.Duplicate(input.DevelopmentCadControl);
			if (input.DevelopmentCadControl.LayerDevelopment != null)
			{
				LayerDevelopment = CopyLayer(input.DevelopmentCadControl.LayerDevelopment);
			}
			if (input.DevelopmentCadControl.LayerXSection != null)
			{
				LayerXSection = CopyLayer(input.DevelopmentCadControl.LayerXSection);
			}
		}
		#endregion インスタンス共有
		#region 横断面一覧
		/// <summary>
		/// 横断面の位置を展開図上に描く
		/// </summary>
		/// <param name="xSection">横断面</param>
		public void DrawXSection(XSection xSection)
		{
			// The layer is rebuilt on each call, so only the most recently passed section is
			// marked.
			DeleteLayer_XSection();
			this.CreateLayer_XSection();

			if (xSection != null && xSection.ComposedPoints != null && xSection.BuildForm != null)
			{
				// 構築形状ごとに線を描く
				for (int i = 0; i < xSection.BuildForm.Count; i++)
				{
					// FindComposedPoints returns null for build form ID 0, so such forms draw
					// nothing.
					int buildFormID = xSection.BuildForm[i].BuildFormID;
					List<ComposedPoint> composedPoints = FindComposedPoints(xSection.ComposedPoints, buildFormID);
					if (composedPoints != null)
					{
						Coordinate st = default(Coordinate);
						Coordinate ed = default(Coordinate);
						if (CalcXSectionMapPosition(xSection.CumulativDist, composedPoints, ref st, ref ed))
						{
							// Each form becomes a vertical line of width 3 at the section's
							// station, and the layer is made visible only once at least one line
							// has been drawn.
							CadLineEntity line = this.DrawStraightLine(st, ed, 1, this.LayerXSection);
							line.LineWidth = 3;
							this.VisibleXSection = true;
						}
					}
				}
			}
		}
		/// <summary>
		/// 構築形状IDに一致する組立点を取得
		/// </summary>
		/// <param name="composedPoints">組立点リスト</param>
		/// <param name="buildFormID">構築形状ID</param>
		/// <returns>一致した組立点リスト</returns>
		private static List<ComposedPoint> FindComposedPoints(List<ComposedPoint> composedPoints, int buildFormID)
		{
			// A null list or an ID of 0 yields null, while a list with no match yields an empty
			// list, which CalcXSectionMapPosition then rejects.
			if (composedPoints != null && buildFormID != 0)
			{
				return composedPoints.FindAll(delegate(ComposedPoint cp) { return cp.BuildFormID == buildFormID; });
			}
			return null;
		}
		/// <summary>
		/// 展開図上の横断面の始点・終点を計算
		/// </summary>
		/// <param name="cumulativDist">累距</param>
		/// <param name="composedPoints">組立点リスト</param>
		/// <param name="st">始点</param>
		/// <param name="ed">終点</param>
		/// <returns>計算できたかどうか</returns>
		private static bool CalcXSectionMapPosition(Distance cumulativDist, List<ComposedPoint> composedPoints, ref Coordinate st, ref Coordinate ed)
		{
			// At least two points and a set distance are needed. The first and last CLLength
			// values in list order, scaled by the shared m_Rate, give the ends; for example, −6
			// and 6 at rate 20 and station 150 give (150, −120) to (150, 120).
			if (composedPoints != null && composedPoints.Count >= 2 && cumulativDist != Distance.DataEmpty)
			{
				Distance startLength = composedPoints[0].CLLength;
				Distance endLength = composedPoints[composedPoints.Count - 1].CLLength;
				st = new Coordinate(cumulativDist, (double)(startLength * m_Rate));
				ed = new Coordinate(cumulativDist, (double)(endLength * m_Rate));
				return true;
			}
			return false;
		}
		#endregion 横断面一覧
		#endregion [公開メソッド]
			/// <summary>
			/// 展開図データクラス
			/// </summary>
			internal class DevelopmentData
			{
				#region [構築]
				/// <summary>
				/// 展開図データコンストラクタ
				/// </summary>
				/// <param name="xsecform">横断面データ</param>
				/// <param name="composedList">組み立て点リスト</param>
				public DevelopmentData(XSectionData xsecform, List<DbComposedPnt> composedList)
				{
					// The list reference passed in is stored as is, not copied.
					XSecData = xsecform;
					ComposedPntList = composedList;
				}
				#endregion

				#region [プロパティ]
				/// <summary>
				/// 横断面データプロパティ
				/// </summary>
				public XSectionData XSecData
				{
					get
					{
						return (m_XsecData);
					}
					set
					{
						m_XsecData = value;
					}
				}
				/// <summary>
				/// 組み立て点リストプロパティ
				/// </summary>
				public List<DbComposedPnt> ComposedPntList
				{
					get
					{
						return (m_ComposedPntList);
					}
					set
					{
						m_ComposedPntList = value;
					}
				}
				/// <summary>
				/// 累距プロパティ
				/// </summary>
				public Distance CumulativeDist
				{
					get
					{
						// The station is read through XSecData on every access, so a null XSecData
						// makes this throw.
						return (m_XsecData.XSection.CumulativDist);
					}
				}
				#endregion
				#region [メンバー変数]
				/// <summary>
				/// 横断面データ
				/// </summary>
				private XSectionData m_XsecData;
				/// <summary>
				/// 組み立て点リスト
				/// </summary>
				private List<DbComposedPnt> m_ComposedPntList;
				#endregion
			}
	}
	#region 展開図のスタティック版
		/// <summary>
		/// SingletonパターンによるDevelopmentのスタティック版
		/// 展開図ロジック用のサンプルコードです。
		/// コード上では、ロジックフォームが表示していいるDevelopmentフォームと、
		/// シングルトンパターンによるこのクラスの２か所で、
		/// 展開図のロジックをコールしています。
		/// </summary>
		internal sealed class DevelopmentCadStaticInstance : DevelopmentCadControl
		{
			/// <summary>
			/// Passing true replaces the shared control with a new one and returns it; false
			/// returns the existing one, which is created when the type is initialised.
			/// </summary>
			public static DevelopmentCadStaticInstance GetInstance(bool mode)
			{
				if (mode == true)
				{
					instanceField = new DevelopmentCadStaticInstance();
				}
				return instanceField;
			}

			private static DevelopmentCadStaticInstance instanceField = new DevelopmentCadStaticInstance();
		}
		#endregion 展開図のスタティック版
}
