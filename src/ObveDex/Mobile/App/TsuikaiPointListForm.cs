/*
 * Lists the observed points of the currently selected station from the shared TsuikaiDBData, and
 * from that list the user can delete a point, open its detail page, jump to the map, or go back.
 * OnPageLoad reads the point list for the station at CurrentStatonNo into
 * m_Data.TsuikaiRawDataList, and SetListView builds the rows from it. The detail page sets UpdView
 * before it returns here. OnActivated then redraws and sets m_UpdFlag, and the Prev handler uses
 * m_UpdFlag to re-read the station list and mark the station list form for redraw.
 * SetButtonInstance must run right after InitializeComponent, because the named button fields are
 * only aliases of the base-class buttons.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 対回観測一覧(TS)画面
	/// </summary>
	internal sealed partial class TsuikaiPointListForm : BaseFormNextPrev
	{
		#region メンバ変数

		/// <summary>対回データ編集クラス</summary>
		private TsuikaiDBData m_Data;
		/// <summary>データ編集フラグ</summary>
		private bool m_UpdFlag;
		/// <summary>画面更新要求フラグ(再描画用)</summary>
		private bool m_UpdView;
		/// <summary>保存対象インデックス</summary>
		private int m_SaveIndex = -1;

		#endregion

		#region プロパティ

		/// <summary>
		/// 画面更新要求フラグ取得プロパティ
		/// </summary>
		public bool UpdView
		{
			get
			{
				return m_UpdView;
			}
			set
			{
				m_UpdView = value;
			}
		}

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="data">対回データ編集クラス</param>
		public TsuikaiPointListForm(TsuikaiDBData data)
		{
			try
			{
				InitializeComponent();
				m_Data = data;
				SetButtonInstance();

				//画面表示はＰＣモード？
				if(m_Data.ReadReg(TsuikaiIntReg.DspCode) == 1)
				{
					// CanShowProperty is read by the point view form to decide whether it shows
					// the code row. It is true only when the DspCode register reads 1.
					m_Data.CanShowProperty = true;
				}
				else
				{
					m_Data.CanShowProperty = false;
				}

				//リストビューの初期化
				this.IniListView();
			}
			catch(Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		#endregion
		
		#region ボタンクリック、コンボ、リストイベント処理

		/// <summary>
		/// 削除処理
		/// </summary>
		/// <remarks>
		/// （１）指定データを削除し画面再描画を行う（一件も残っていなければ前画面を再描画する）。
		/// （２）後視点情報は後視情報も削除する。
		/// （３）失敗したならば、後視追加点とあてはめ計算に使用されているなら削除出来ない。
		/// </remarks>
		private void Event_button_Delete_Click(object sender, System.EventArgs e)
		{
			try
			{
				//選択されているかを取得
				int index = listView_Data.GetSelectedIndex();

				// GetSelectedIndex gives a negative value when no row is selected, so a warning is
				// shown and nothing is deleted.
				if (index < 0)
				{
					MesBox.Show(Properties.Resources.WarMes_SelectData, MessageBoxIcon.Exclamation); //選択されていません。
				}
				else
				{
					//観測点データを削除
					if (m_Data.DelSelectPointData(index))
					{
						//データが0件になったら対回データを削除
						if (m_Data.TsuikaiRawDataList == null)
						{
							// A null list after a successful delete is treated as "no points
							// left", so the station's round data is removed as well.
							m_Data.DelCurrentStationData();
						}

						//リストビューの再描画
						this.SetListView();
					}
				}
			}
			catch(Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
			finally
			{
				listView_Data.Focus();
			}
		}

		/// <summary>
		/// 詳細ボタン
		/// </summary>
		/// <remarks>
		/// （１）現在の点番号を保存し、NEXTにて対回観測データ画面へ移行する。
		/// </remarks>
		private void Event_button_Detail_Click(object sender, System.EventArgs e)
		{
			//選択中のインデックスを取得
			int index = listView_Data.GetSelectedIndex();

			// With no selection the click is ignored. The point view page indexes the list by
			// CurrentPointNo, so it must be valid before the page opens.
			if (index >= 0)
			{
				m_Data.CurrentPointNo = index;
				// Recording the index makes OnActivated restore the scroll and the buttons when
				// the detail page closes.
				m_SaveIndex = m_Data.CurrentPointNo;

				//対回観測データ画面へ移行
				this.MoveToThePage(this.m_Data.TsuikaiEditPageForm.GetPageInstance(TsuikaiEditPage.PointView));
			}
		}

		/// <summary>
		/// PREVボタン(前画面へ戻る処理)
		/// </summary>
		/// <remarks>
		/// （１）対回が閉じていなければ、対回観測データ画面を全て閉じて一つ前画面に戻る。
		/// （２）対回が閉じていれば、一つ前画面。
		/// （３）更新要求フラグが立っていれば、局リストを再取得して局リストを再描画する。
		/// </remarks>
		private void Event_button_Prev_Click(object sender, System.EventArgs e)
		{
			try
			{
				// When CurrentTsuikaiNum is 0 only this page closes. Any other value closes the
				// chain of pages through CloseAll(false).
				if (m_Data.CurrentTsuikaiNum == 0)
				{
					// The station list is re-read only if a redraw happened while this page was
					// open.
					if (m_UpdFlag)
					{
						//局リストを再取得
						m_Data.TsuikaiStationList = TsuikaiDataControl.GetTsuikaiStationList(m_Data.DataCenter);

						//局リストを再描画
						((TsuikaiStationListForm)this.m_Data.TsuikaiEditPageForm.GetPageInstance(TsuikaiEditPage.StationList)).UpdView = true;
					}

					//一つ前の画面(局リスト)へ戻る
					this.Close();
				}
				else
				{
					//対回観測中は、対回観測データ画面を全て閉じて局リストへ
					this.CloseAll(false);
				}
			}
			catch(Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// リスト選択イベント
		/// </summary>
		/// <remarks>
		/// （１）画面下部のボタン制御処理を行う。
		/// </remarks>
		private void Event_listView_Data_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				//選択されているかを取得
				var index = listView_Data.GetSelectedIndex();
				// For example, no selection gives -1, which disables both Delete and Detail.
				bool enable = (index >= 0);

				this.SetButtonEnable(enable, index);
			}
			catch(Exception ex)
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

				//対回点情報の読み込み
				var station = m_Data.TsuikaiStationList[m_Data.CurrentStatonNo];
				// CurrentStatonNo must index into TsuikaiStationList. An out-of-range index
				// throws, and the message box below reports it.
				m_Data.TsuikaiRawDataList = TsuikaiDataControl.GetTsuikaiPointList(m_Data.DataCenter, station);
				//リストビューへのデータのセット
				this.SetListView();
				//メッセージ欄のセット
				labelMessage.Text = Properties.Resources.MsrPointList + "(" + station.InstrumentName + ")";

				//初期選択はリストビューに
				listView_Data.Focus();
			}
			catch(Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		
		/// <summary>
		/// 画面のフォーカスが当たった時発生します
		/// </summary>
		protected override void OnActivated()
		{
			try
			{
				base.OnActivated();

				//保存指定がある場合、または更新指定がある場合
				if (m_SaveIndex != -1 || m_UpdView)
				{
					if (m_UpdView)
					{
						//画面再描画
						this.SetListView();
						m_UpdFlag = true;
					}

					// The scroll target is CurrentPointNo rather than m_SaveIndex, because the
					// view page's Prev/Next buttons may have moved it.
					if (m_Data.TsuikaiRawDataList != null)
					{
						//選択項目にスクロール
						listView_Data.ScrollToSelectedItems(m_Data.CurrentPointNo);
						// SetListView left both buttons disabled, so they are turned on again for
						// the point that is now current.
						this.SetButtonEnable(true, m_Data.CurrentPointNo);
					}
					else
					{
						this.SetButtonEnable(false, -1);
					}

					m_UpdView = false;
					m_SaveIndex = -1;
				}
			}
			catch(Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		
		/// <summary>
		/// オプションメニューの「終了」がクリックされた時に呼び出されます。
		/// </summary>
		protected override void OnMenuItemEndClick(object sender, System.EventArgs e)
		{
			try
			{
				//終了
				m_Data.TsuikaiEditPageForm.AskEndModule();
			}
			catch(Exception ex)
			{
				//エラーメッセージ
				ExceptionMessage.Show(ex);
			}
		}
		/// <summary>
		/// 「ＭＡＰ」ボタンがクリックされた時に呼び出されます。
		/// </summary>
		protected internal override void OnButtonMapClicked()
		{
			try
			{
				//カーソルを砂時計に
				Cursor.Current = Cursors.WaitCursor;

				//局リストを再取得
				m_Data.TsuikaiStationList = TsuikaiDataControl.GetTsuikaiStationList(m_Data.DataCenter);

				//Mapから呼び出された場合、
				if (m_Data.CurrentTsuikaiNum != 0)
				{
					// 最終データを選択する。
					m_Data.CurrentStatonNo = m_Data.TsuikaiStationList.Count - 1;
				}

				Cursor.Current = Cursors.Default;

				//点図画面へ移行
				this.MoveToThePage(this.m_Data.TsuikaiEditPageForm.GetPageInstance(TsuikaiEditPage.Map));
			}
			catch (Exception ex)
			{
				Cursor.Current = Cursors.Default;

				//エラーメッセージ
				ExceptionMessage.Show(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		#endregion
		
		#region 画面描画処理

		/// <summary>
		/// リストビューの初期化
		/// </summary>
		private void IniListView()
		{
			//クライアントサイズを取得(スクロールバー分引く？)
			int clientSize = listView_Data.ClientSize.Width - ObveDex.Mobile.Common.Win32API.ScrollBarWidth;

			//各カラムの幅を指定
			int colWidth1 = 280;
			// The second column takes whatever width is left. For example, if the width after
			// subtracting the scroll bar is 600, it gets 320.
			int colWidth2 = clientSize - colWidth1;

			//各カラムの名前の指定
			listView_Data.AddColumns(Properties.Resources.Tsuikai, colWidth1, HorizontalAlignment.Left);
			listView_Data.AddColumns(Properties.Resources.PointName, colWidth2, HorizontalAlignment.Left);
		}

		/// <summary>
		/// リストビュー表示内容のセット処理
		/// </summary>
		private void SetListView()
		{
			//全アイテムのクリア
			listView_Data.Items.Clear();

			if (m_Data.TsuikaiRawDataList != null)
			{
				for (int i = 0; i < m_Data.TsuikaiRawDataList.Count; i++)
				{
					//対回情報の取得
					var tsuikaiType = m_Data.MakeTsuikaiString(m_Data.TsuikaiRawDataList[i]); 

					//リストビューに表示
					listView_Data.AddList(new object[] { tsuikaiType, m_Data.TsuikaiRawDataList[i].PointName });
				}
			}

			// Items.Clear drops the selection, so the buttons are disabled until the user picks a
			// row again.
			this.SetButtonEnable(false, -1);
		}

		/// <summary>
		/// 画面下部のボタンの使用不使用の設定
		/// </summary>
		private void SetButtonEnable(bool enable, int index)
		{
			button_Delete.Enabled = enable;
			button_Detail.Enabled = enable;

			//選択した項目が削除対象の後視かをチェック
			if (enable == true && m_Data.TsuikaiRawDataList[index].BackSignt == true)
			{
				if (m_Data.CheckBackSigntDelete(index) == false)
				{
					button_Delete.Enabled = false;
				}
			}
		}
		/// <summary>
		/// ボタンのインスタンス設定(※コンストラクタから必ずよばれる)
		/// </summary>
		private void SetButtonInstance()
		{
			// The designer wires ButtonOKClick to button_Map_Click, so aliasing ButtonOK as
			// button_Map makes the OK slot act as the map button.
			button_Delete = button_Second;
			button_Detail = button_Third;
			button_Map = ButtonOK;
			button_Map.Text = Properties.Resources.Map;
		}

		#endregion

		#region デザイナが生成したコード

		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// 使用されているリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		private BaseListView listView_Data;
		private System.Windows.Forms.Label labelMessage;

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.listView_Data = new BaseListView(this.components);
			this.labelMessage = new System.Windows.Forms.Label();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			//
			// button_Second
			//
			this.button_Second.Text = "削除";
			this.button_Second.Visible = true;
			this.button_Second.Click += new System.EventHandler(this.button_Delete_Click);
			//
			// button_Third
			//
			this.button_Third.Text = "詳細";
			this.button_Third.Visible = true;
			this.button_Third.Click += new System.EventHandler(this.button_Detail_Click);
			//
			// button_Fourth
			//
			this.button_Fourth.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			//
			// panel_Top
			//
			this.panel_Top.Controls.Add(this.listView_Data);
			this.panel_Top.Controls.Add(this.labelMessage);
			this.panel_Top.Size = new System.Drawing.Size(632, 415);
			//
			// panel_ButtonOK
			//
			this.panel_ButtonOK.Click += new System.EventHandler(this.button_Detail_Click);
			//
			// listView_Data
			//
			this.listView_Data.Font = new System.Drawing.Font("Tahoma", 11F);
			this.listView_Data.Location = new System.Drawing.Point(1, 25);
			this.listView_Data.Name = "listView_Data";
			this.listView_Data.Size = new System.Drawing.Size(630, 389);
			this.listView_Data.TabIndex = 1;
			this.listView_Data.UseCompatibleStateImageBehavior = false;
			this.listView_Data.View = System.Windows.Forms.View.Details;
			this.listView_Data.SelectedIndexChanged += new System.EventHandler(this.listView_Data_SelectedIndexChanged);
			//
			// labelMessage
			//
			this.labelMessage.Font = new System.Drawing.Font("Tahoma", 11F);
			this.labelMessage.Location = new System.Drawing.Point(5, 4);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(232, 20);
			this.labelMessage.TabIndex = 2;
			this.labelMessage.Text = "観測点の一覧(TS)";
			//
			// TsuikaiPointListForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = UIParts.ButtonCancelType.Prev;
			this.ButtonOKType = UIParts.ButtonOKType.Next;
			this.ButtonOKClick += new System.EventHandler(this.button_Map_Click);
			this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.HelpContents = "msrdata_tsuikai_msrptlist";
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
			this.MenuItemEndVisible = true;
			this.Name = "TsuikaiPointListForm";
			this.PanelBottom = false;
			this.Text = "対回観測データ";
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private ObveDex.Mobile.UIParts.BaseButton button_Delete;
		private ObveDex.Mobile.UIParts.BaseButton button_Detail;
		private ObveDex.Mobile.UIParts.BaseButtonLap button_Map;

		/// <summary>
		/// The designer-wired handlers below only forward to the Event_ methods above.
		/// </summary>
		private void button_Delete_Click(object sender, System.EventArgs e)
		{
			Event_button_Delete_Click(sender, e);
		}

		private void button_Detail_Click(object sender, System.EventArgs e)
		{
			Event_button_Detail_Click(sender, e);
		}

		private void button_Map_Click(object sender, System.EventArgs e)
		{
			OnButtonMapClicked();
		}

		private void button_Prev_Click(object sender, System.EventArgs e)
		{
			Event_button_Prev_Click(sender, e);
		}

		private void listView_Data_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Event_listView_Data_SelectedIndexChanged(sender, e);
		}



		#endregion
	}
}
