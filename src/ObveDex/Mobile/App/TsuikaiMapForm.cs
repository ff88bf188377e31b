/*
 * Map page for Tsuikai data that draws every instrument station and its sighted points. Each
 * station's observations are first placed in a local frame with the station at the origin and the
 * backsight as horizontal angle 0. These local lists pass through TsuikaiCadDrawTools.GetAllCoord,
 * whose outputs DrawMap draws on a fresh layer and zooms to. The End menu either asks the edit
 * page form to end the module or, during observation, closes with DialogResult.Abort after
 * confirmation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 対回観測 地図画面
	/// 器械点と視準点を、1番目の器械点の座標系に順につないで表示する。
	/// </summary>
	public sealed class TsuikaiMapForm : BaseFormNextPrev
	{
		#region メンバ変数

		/// <summary>対回データ</summary>
		private TsuikaiDBData m_Data;
		/// <summary>描画</summary>
		private CadDraw m_CadDraw;
		/// <summary>描画レイヤ名</summary>
		private const string LayerName = "Tsuikai";

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="data">対回データ</param>
		public TsuikaiMapForm(TsuikaiDBData data)
		{
			try
			{
				InitializeComponent();
				m_Data = data;
				// CadDraw binds to roadCadControl, so InitializeComponent must run first.
				m_CadDraw = new CadDraw(this.roadCadControl);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		#endregion

		#region 画面制御・イベント

		/// <summary>
		/// 画面ロード時のイベントハンドラ
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();
				// Redrawn on every page load, so returning to this page reflects edited data.
				DrawMap();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// オプションメニューの「終了」がクリックされた時に呼び出されます。
		/// </summary>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				// 観測0回目（データ編集）は編集画面の終了確認、観測中は観測の終了を呼び出し元に返す
				if (m_Data.CurrentTsuikaiNum == 0)
				{
					m_Data.TsuikaiEditPageForm.AskEndModule();
				}
				else if (MesBox.Show(Properties.Resources.MessageConfirmThisMsrEnd, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// Abort tells the caller that observation is to end, unlike a plain close from
					// OK or back.
					this.DialogResult = DialogResult.Abort;
					this.Close();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// OK（一覧）ボタン
		/// </summary>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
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

		/// <summary>
		/// 戻るボタン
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

		#region 描画処理

		/// <summary>
		/// 器械点・視準点を描画する
		/// </summary>
		private void DrawMap()
		{
			// Deleting and recreating the layer keeps repeated loads from stacking drawings.
			m_CadDraw.DeleteLayer(LayerName);
			m_CadDraw.CreateLayer(LayerName);

			List<TsuikaiStation> stationList = m_Data.TsuikaiStationList;
			// With no stations the layer stays empty and no zoom is done.
			if (stationList == null || stationList.Count == 0)
			{
				return;
			}

			// 各器械点の独自座標（器械点を原点、後視方向を水平角0）
			List<SurveyCoordinate> instList = new List<SurveyCoordinate>();
			List<List<SurveyCoordinate>> svyJag = new List<List<SurveyCoordinate>>();
			foreach (TsuikaiStation station in stationList)
			{
				// Index i in instList and svyJag refers to the same station.
				instList.Add(new SurveyCoordinate(0.0, 0.0, 0.0, station.InstrumentName));
				svyJag.Add(GetLocalCoordList(station));
			}

			List<SurveyCoordinate> instCoordList;
			List<List<SurveyCoordinate>> svyCoordJag;
			// The indexing below relies on one sight list per station, in the same order, in
			// svyCoordJag.
			TsuikaiCadDrawTools.GetAllCoord(instList, svyJag, out instCoordList, out svyCoordJag);

			List<SurveyCoordinate> zoomList = new List<SurveyCoordinate>();
			for (int i = 0; i < instCoordList.Count; i++)
			{
				// 器械点
				m_CadDraw.DrawPoint(instCoordList[i]);
				m_CadDraw.DrawIcon(IconType.Standing, instCoordList[i]);
				zoomList.Add(instCoordList[i]);

				// 視準点と視準線
				foreach (SurveyCoordinate svy in svyCoordJag[i])
				{
					m_CadDraw.DrawLine(instCoordList[i].Coordinate, svy.Coordinate);
					m_CadDraw.DrawPoint(svy);
					zoomList.Add(svy);
				}
			}

			// Zooming needs at least two points; a lone point keeps the current view.
			if (zoomList.Count > 1)
			{
				m_CadDraw.ZoomWindow(zoomList);
			}
		}

		/// <summary>
		/// 器械点の視準点を器械点の独自座標で求める（距離のある最初の観測を使う）
		/// </summary>
		/// <param name="station">器械点</param>
		/// <returns>視準点の座標のリスト</returns>
		private List<SurveyCoordinate> GetLocalCoordList(TsuikaiStation station)
		{
			List<SurveyCoordinate> result = new List<SurveyCoordinate>();
			List<TsuikaiTSRawData> rawList = TsuikaiDataControl.GetTsuikaiPointList(m_Data.DataCenter, station);
			// A null list yields no sight points, so the station is drawn alone.
			if (rawList == null)
			{
				return result;
			}

			// 後視点の水平角を0とする
			Angle haBS = 0;
			// Uses the first record for the backsight name that has an angle; if none, haBS stays
			// 0 and raw angles are used.
			TsuikaiTSRawData rawBS = rawList.Find(raw => raw.PointName == station.BackSightName && raw.HorizontalAngle.HasValue);
			if (rawBS != null)
			{
				haBS = rawBS.HorizontalAngle;
			}

			foreach (TsuikaiTSRawData raw in rawList)
			{
				if (!raw.SlopeDistance.HasValue || !raw.HorizontalAngle.HasValue)
				{
					continue;
				}
				// Only the first usable observation of each point name is kept; later sets are
				// skipped.
				if (result.Exists(svy => svy.PointName == raw.PointName))
				{
					continue;
				}
				// 水平距離（天頂角があれば斜距離から求める）
				double hd = raw.SlopeDistance;
				// Treats the vertical angle as a zenith angle: SD 10 and VA 90° give HD 10;
				// without a vertical angle the slope distance is used as is.
				if (raw.VerticalAngle.HasValue)
				{
					hd = raw.SlopeDistance * Math.Sin(raw.VerticalAngle);
				}
				double ha = raw.HorizontalAngle - haBS;
				// Z is 0 because the map is planar; the angle is already relative to the
				// backsight.
				result.Add(new SurveyCoordinate(hd * Math.Cos(ha), hd * Math.Sin(ha), 0.0, raw.PointName));
			}
			return result;
		}

		#endregion

		#region デザイナが生成したコード

		private System.ComponentModel.IContainer components = null;
		private CadButtonControl cadButtonControl;
		private RoadCadControl roadCadControl;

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
			this.cadButtonControl = new CadButtonControl();
			this.roadCadControl = new RoadCadControl();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.cadButtonControl);
			this.panel_Top.Controls.Add(this.roadCadControl);
			this.panel_Top.Size = new Size(620, 400);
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
			this.roadCadControl.Size = new Size(585, 400);
			this.roadCadControl.TabIndex = 1;
			// 
			// TsuikaiMapForm
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.ButtonCancelType = ButtonCancelType.Prev;
			this.ButtonOKType = ButtonOKType.List;
			this.ClientSize = new Size(632, 453);
			this.HelpContents = "msrdata_tsuikai_map";
			this.MapTsIcon = MapTsType.Nothing;
			this.MenuItemEndVisible = true;
			this.Name = "TsuikaiMapForm";
			this.PanelBottom = false;
			this.Text = "対回観測";
			this.ButtonCancelClick += new EventHandler(this.Event_ButtonCancel_Click);
			this.ButtonOKClick += new EventHandler(this.Event_ButtonOK_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
