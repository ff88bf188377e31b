/*
 * Lets the user pick a composed point on the map and returns it through RoadComposedPntData. The
 * constructor draws every composed point and prepares a private marker layer. If the given data
 * has a cross section with a nonzero ID, it places a marker icon at the data's coordinate and
 * zooms to that section; otherwise it zooms to the full extent. Clicking a map entity asks
 * roadCadControl to resolve the composed point, and its callback moves the marker and stores the
 * new data. OK removes the marker layer and closes only when CheckSelectedData passes; Cancel
 * removes the layer and closes.
 */
using System;
using System.Windows.Forms;
namespace ObveDex.Mobile.App
{
	#region MapRoadComposedPntForm class
	/// <summary>
	/// マップ上構成点表示フォームを実装します。
	/// </summary>
	public sealed class MapRoadComposedPntForm : BaseMapRoadForm
	{
		#region フィールド

		/// <summary>
		/// 構成点アイコン
		/// </summary>
		private Cad.CadIconEntity m_IconEntity;

		/// <summary>
		/// cad描画オブジェクト
		/// </summary>
		private CadDraw m_CadDraw;

		/// <summary>
		/// 構成点選択レイヤ名称
		/// </summary>
		private const string Const_MapRoadComposedPntLayerName = "MapRoadComposedPntForm";

		/// <summary>
		/// 構成点データ
		/// </summary>
		private RoadComposedPntData m_RoadComposedPntData;

		/// <summary>
		/// コンポーネント
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

		#region フォームコントロールメソッド
		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		private MapRoadComposedPntForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// マップ上構成点表示フォームを初期化します。
		/// </summary>
		/// <param name="instance">データセンター</param>
		/// <param name="data">構成点データ</param>
		public MapRoadComposedPntForm(DataCenter instance,RoadComposedPntData data) : base(instance)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				InitializeComponent();

				SelectMode = true;
				// Stores the caller's object. The property returns whichever object this field
				// holds when the form closes, and the map-click callback replaces it with the
				// clicked data.
				m_RoadComposedPntData = data;
				
				// 構成点を描画します。
				roadCadControl.DrawComposedPntAll(this.DataCenter);
				
				m_CadDraw = new CadDraw(this.roadCadControl);
				// Deleting before creating leaves exactly one fresh layer with this name, even if
				// one already exists on the control.
				m_CadDraw.DeleteLayer(Const_MapRoadComposedPntLayerName);
				m_CadDraw.CreateLayer(Const_MapRoadComposedPntLayerName);

				#region 描画用オブジェクトの設定

				// An ID of 0 is treated as no section. In that case no marker is drawn and the
				// view zooms to the full extent.
				if (data.XSection != null && data.XSection.DbXSection.XSectionID != 0)
				{
					this.SetCadControl(data);

					this.roadCadControl.SetSelectedZoomWindow(data.XSection);
				}
				else
				{
					this.roadCadControl.ZoomExtent();
				}
				#endregion

				this.roadCadControl.DrawStation(this.DataCenter);
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// cad編集処理
		/// </summary>
		/// <param name="data">構成点データ</param>
		private void SetCadControl(RoadComposedPntData data)
		{
			this.SelectedXSection = data.XSection;
			m_RoadComposedPntData.Copy(data);

			// The first call draws the marker icon. Later calls move the same entity and redraw it
			// through EditEntity, so at most one marker exists.
			if (m_IconEntity == null)
			{
				m_IconEntity = m_CadDraw.DrawIcon(IconType.CenterPegNumber, data.Coordinate);
			}
			else
			{
				m_IconEntity.Location = data.Coordinate;
				m_CadDraw.EditEntity(m_IconEntity);
			}
		}
		#endregion

		public RoadComposedPntData RoadComposedPntData
		{
			get { return m_RoadComposedPntData; }
		}

		#region コントロールイベントハンドラ

		/// <summary>
		/// マップ画面の要素をクリックした時に呼ばれます。
		/// </summary>
		/// <param name="sender">イベントが発生したコントロール</param>
		/// <param name="e">イベント データ</param>
		private void Event_RoadCadControl_SelectEntity(
			object sender, 
			Cad.CadControl.SelectEntityEventArgs e
			)
		{
			try
			{
				this.roadCadControl.SelectedComposedPntAll(
					e,
					new EventHandler(this.callBack_SelectedComposedPntOnMap)
					);
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// マップ上でクリックを行った際のイベントハンドラです。
		/// </summary>
		/// <param name="sender">イベント発行元</param>
		/// <param name="e">イベント引数</param>
		private void callBack_SelectedComposedPntOnMap(Object sender, EventArgs e)
		{
			try
			{

				// The control passes the picked composed point as sender. The cast throws for any
				// other type, and the catch below shows that exception.
				m_RoadComposedPntData = (RoadComposedPntData)sender;

				this.SetCadControl(m_RoadComposedPntData);
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 「キャンセル」ボタンをクリックした時に呼ばれます。
		/// </summary>
		/// <param name="sender">イベントが発生したコントロール</param>
		/// <param name="e">イベント データ</param>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// Removes the marker layer created in the constructor before closing.
				m_CadDraw.DeleteLayer(Const_MapRoadComposedPntLayerName);

				this.Close();
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 「ok」ボタンをクリックした時に呼ばれます。
		/// </summary>
		/// <param name="sender">イベントが発生したコントロール</param>
		/// <param name="e">イベント データ</param>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// If CheckSelectedData returns false, nothing else happens: the form stays open
				// and the marker layer is kept.
				if (this.CheckSelectedData())
				{
					m_CadDraw.DeleteLayer(Const_MapRoadComposedPntLayerName);

					this.CloseOK();
				}
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}

		#endregion		

		/// <summary>
		/// cad上でエンティティをクリックした時に呼ばれます。
		/// </summary>
		/// <param name="sender">イベントが発生したコントロール</param>
		/// <param name="e">イベント データ</param>
		private void roadCadControl_SelectEntity(object sender, Cad.CadControl.SelectEntityEventArgs e)
		{
			this.Event_RoadCadControl_SelectEntity(sender, e);
		}

		/// <summary>
		/// 「キャンセル」ボタンをクリックした時に呼ばれます。
		/// </summary>
		/// <param name="sender">イベントが発生したコントロール</param>
		/// <param name="e">イベント データ</param>
		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			this.Event_ButtonCancel_Click(sender, e);
		}

		/// <summary>
		/// 「ok」ボタンをクリックした時に呼ばれます。
		/// </summary>
		/// <param name="sender">イベントが発生したコントロール</param>
		/// <param name="e">イベント データ</param>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			this.Event_ButtonOK_Click(sender, e);
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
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
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// roadCadControl
			// 
			this.roadCadControl.Font = new System.Drawing.Font("Arial", 10F);
			this.roadCadControl.SelectEntity += new Cad.CadControl.SelectEntityHandler(this.roadCadControl_SelectEntity);
			// 
			// MapRoadComposedPntForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.HelpContents = "toolxsec_map_compose";
			this.Name = "MapRoadComposedPntForm";
			this.Text = "構成点選択";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}	
	#endregion
}
