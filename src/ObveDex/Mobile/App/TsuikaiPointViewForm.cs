/*
 * Shows a single point of the current station as item/value rows. Prev/Next step
 * m_Data.CurrentPointNo through m_Data.TsuikaiRawDataList. CurrentPointNo is shared with the point
 * list form, so paging here also moves the row that form scrolls to when it is reactivated. A
 * delete, or an activation while EditFlag is set, sets m_UpdFlag. On close, PageClose then sets
 * the list form's UpdView so that form rebuilds its rows. SetButtonInstance must follow
 * InitializeComponent because button_Delete and button_Edit are aliases of base-class buttons.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 対回観測データ画面
	/// </summary>
	internal sealed partial class TsuikaiPointViewForm : BaseFormNextPrev
	{
		#region メンバ変数
		
		/// <summary>対回データ編集クラス</summary>
		private TsuikaiDBData m_Data;
		/// <summary>データ編集フラグ</summary>
		private bool m_UpdFlag = false;
		/// <summary>編集モードフラグ</summary>
		private bool m_EditFlag = false;
		#endregion

		#region プロパティ

		/// <summary>
		/// 編集モードフラグ取得プロパティ
		/// </summary>
		public bool EditFlag
		{
			get
			{
				return m_EditFlag;
			}
			set
			{
				m_EditFlag = value;
			}
		}

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="data">対回データクラス</param>
		public TsuikaiPointViewForm(TsuikaiDBData data)
		{
			try
			{
				InitializeComponent();
				m_Data = data;
				SetButtonInstance();

				//リストビューの初期化
				this.IniListView();
				//初期設定情報の読み込み
				m_Data.AnglePrmIO.Read();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		#endregion

		#region ボタンクリック、コンボ、リストイベント処理

		/// <summary>
		/// PREV ボタン(指定データを上へ移動)
		/// </summary>
		private void Event_button_Prev_Click(object sender, System.EventArgs e)
		{
			try
			{
				// There is no lower bound check here. This relies on SetButtonEnable disabling
				// Prev at index 0.
				m_Data.CurrentPointNo = m_Data.CurrentPointNo - 1;
				this.SetListView();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// NEXT ボタン(指定データを下へ移動)
		/// </summary>
		private void Event_button_Next_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The upper bound is kept only because SetButtonEnable disables Next on the last
				// point.
				m_Data.CurrentPointNo = m_Data.CurrentPointNo + 1;
				this.SetListView();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 削除ボタン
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
				//観測点データを削除
				if (m_Data.DelSelectPointData(m_Data.CurrentPointNo))
				{
					//存在するかﾁｪｯｸ(次の点 or 最後の点番号)
					if(m_Data.TsuikaiRawDataList != null)
					{
						// Clamps after deleting the last entry. For example, with 3 points,
						// deleting index 2 leaves 2 points, so 2 >= 2 and the index becomes 1.
						// Deleting a middle point keeps the index, which now shows the following
						// point.
						if (m_Data.CurrentPointNo >= m_Data.TsuikaiRawDataList.Count)
						{
							m_Data.CurrentPointNo = m_Data.TsuikaiRawDataList.Count - 1;
						}
					}
					else
					{
						//データが0件になったら対回データを削除
						m_Data.CurrentPointNo = 0;
						// The index is reset before the station's data is removed, so it is not
						// left pointing past an empty list.
						m_Data.DelCurrentStationData();
					}

					//データ編集フラグを設定
					m_UpdFlag = true;

					//リストビューの再描画
					this.SetListView();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		
		/// <summary>
		/// 編集ボタン
		/// </summary>
		/// <remarks>
		/// （１）点情報編集画面に移行する。
		/// </remarks>
		private void Event_button_Edit_Click(object sender, System.EventArgs e)
		{
			try
			{
				//点情報編集画面へ移行
				this.MoveToThePage(this.m_Data.TsuikaiEditPageForm.GetPageInstance(TsuikaiEditPage.PointEdit));
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 一覧ボタン(OK)
		/// </summary>
		/// <remarks>
		/// （１）更新要求フラグを立てて、前画面（観測点リスト）に戻る
		/// </remarks>
		private void Event_button_List_Click(object sender, System.EventArgs e)
		{
			try
			{
				// OK (List) and Cancel both end up in PageClose, so either way the list form is
				// told to refresh after changes.
				this.PageClose();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 閉じるボタン
		/// </summary>
		/// <remarks>
		/// （１）更新要求フラグを立てて、前画面（観測点リスト）に戻る
		/// </remarks>
		private void Event_button_Close_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.PageClose();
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

				//リストビューへのデータのセット
				this.SetListView();
			}
			catch (Exception ex)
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

				//再描画要求があるか？
				if (m_EditFlag)
				{
					//再描画
					m_UpdFlag = true;
					// m_UpdFlag is set before the redraw so that closing afterwards still
					// refreshes the list form.
					this.SetListView();
					m_EditFlag = false;
				}
			}
			catch (Exception ex)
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
			catch (Exception ex)
			{
				//エラーメッセージ
				ExceptionMessage.Show(ex);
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
			int clientSize = listView_Data.ClientSize.Width - Win32API.ScrollBarWidth;

			//各カラムの幅を指定
			int colWidth1 = 250;
			// Same sizing as the list form, but the first column is 250 wide.
			int colWidth2 = clientSize - colWidth1;

			//各カラムの名前の指定
			listView_Data.AddColumns(Properties.Resources.Item, colWidth1);
			listView_Data.AddColumns(Properties.Resources.Content, colWidth2);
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
				//リストビューに表示
				this.SetSelectPointView(m_Data.TsuikaiRawDataList[m_Data.CurrentPointNo]);
				this.SetButtonEnable();
			}
			else
			{
				// With no points the view stays empty and all four buttons are disabled, so
				// nothing can index the null list.
				button_Delete.Enabled = false;
				button_Edit.Enabled = false;

				button_Prev.Enabled = false;
				button_Next.Enabled = false;
			}
		}

		/// <summary>
		/// リストビューに表示
		/// </summary>
		private void SetSelectPointView(TsuikaiTSRawData rawData)
		{
			//点名表示
			listView_Data.AddList(new object[] { Properties.Resources.PointName, rawData.PointName });

			//観測点高表示
			if (rawData.TsuikaiNumber == 1)
			{
				// The target height is shown only for rows whose TsuikaiNumber is 1. The vertical
				// angle below follows the same rule.
				listView_Data.AddList(Properties.Resources.RawHT, rawData.TargetHeight);
			}

			//観測点区分を表示
			listView_Data.AddList(new object[] { Properties.Resources.KansokuKubun, m_Data.MakeKansokuKubunString(rawData) });

			//通常観測か方向角セットか
			listView_Data.AddList(new object[] { Properties.Resources.Tsuikai, m_Data.MakeTsuikaiString(rawData) });

			//方向角があれば表示
			if (rawData.PointType != TkPointType.SETUP)
			{
				// SETUP points get no horizontal angle row.
				listView_Data.AddList(new object[] { Properties.Resources.RawHA, rawData.HorizontalAngle });
			}

			//鉛直角があれば表示
			if (rawData.VerticalAngle.HasValue && rawData.TsuikaiNumber == 1)
			{
				// Converts the raw vertical angle according to V0Direction before it is shown.
				Angle va = AppResources.ConvertVA(rawData.VerticalAngle, m_Data.AnglePrmIO.V0Direction);

				listView_Data.AddList(new object[] { Properties.Resources.RawVA, va });
			}

			//斜距離の１つ目
			if (rawData.SlopeDistance != Distance.DataEmpty)
			{
				if (rawData.SlopeDistance2.HasValue)
				{
					listView_Data.AddList(Properties.Resources.RawSD1, rawData.SlopeDistance);
				}
				else
				{
					listView_Data.AddList(Properties.Resources.RawSD, rawData.SlopeDistance);
				}
			}

			//斜距離の2つ目があれば表示
			if (rawData.SlopeDistance2.HasValue)
			{
				listView_Data.AddList(Properties.Resources.RawSD2, rawData.SlopeDistance2);
			}

			//コードを表示する場合
			if (m_Data.CanShowProperty == true)
			{
				// CanShowProperty was set by the list form's constructor from the DspCode
				// register.
				listView_Data.AddList(new object[] { Properties.Resources.FCode, rawData.PointCode });
			}

			//種別の表示
			listView_Data.AddList(new object[] { Properties.Resources.Syubetsu, m_Data.MakeSyubetsuString(rawData) });
		}

		/// <summary>
		/// 画面下部のボタンの使用不使用の設定
		/// </summary>
		private void SetButtonEnable()
		{
			//削除ボタンの使用チェック
			if (m_Data.TsuikaiRawDataList[m_Data.CurrentPointNo].BackSignt == true)
			{
				// A backsight point can be deleted only when CheckBackSigntDelete allows it. Other
				// points are always deletable.
				button_Delete.Enabled = m_Data.CheckBackSigntDelete(m_Data.CurrentPointNo);
			}
			else
			{
				button_Delete.Enabled = true;
			}

			//Prevボタンの使用チェック
			if(m_Data.CurrentPointNo == 0)
			{
				button_Prev.Enabled = false;
			}
			else
			{
				button_Prev.Enabled = true;
			}

			//次へボタンの使用チェック
			if (m_Data.CurrentPointNo + 1 == m_Data.TsuikaiRawDataList.Count)
			{
				button_Next.Enabled = false;
			}
			else
			{
				button_Next.Enabled = true;
			}
		}

		/// <summary>
		/// 更新/終了処理
		/// </summary>
		private void PageClose()
		{
			//更新ありならば前画面を更新画面に切替、なしならば終了。
			if (m_UpdFlag)
			{
				// The list form instance is fetched from the page registry and flagged before
				// being passed to Close.
				TsuikaiPointListForm tmp = (TsuikaiPointListForm)m_Data.TsuikaiEditPageForm.GetPageInstance(TsuikaiEditPage.PointList);
				tmp.UpdView = true;
				this.Close(tmp);
			}
			else
			{
				this.Close();
			}
		}

		/// <summary>
		/// ボタンのインスタンス設定(※コンストラクタから必ずよばれる)
		/// </summary>
		private void SetButtonInstance()
		{
			// button_Prev and button_Next are this form's own controls created in
			// InitializeComponent, so only Delete and Edit need aliasing.
			button_Delete = button_Second;
			button_Edit = button_Third;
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

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.listView_Data = new BaseListView(this.components);
			this.button_Next = new ObveDex.Mobile.UIParts.BaseButton();
			this.button_Prev = new ObveDex.Mobile.UIParts.BaseButton();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			//
			// button_First
			//
			this.button_First.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			//
			// button_Second
			//
			this.button_Second.Enabled = false;
			this.button_Second.Text = "削除";
			this.button_Second.Visible = true;
			this.button_Second.Click += new System.EventHandler(this.button_Delete_Click);
			//
			// button_Third
			//
			this.button_Third.Text = "編集";
			this.button_Third.Visible = true;
			this.button_Third.Click += new System.EventHandler(this.button_Edit_Click);
			//
			// button_Fourth
			//
			this.button_Fourth.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			//
			// panel_Top
			//
			this.panel_Top.Controls.Add(this.button_Next);
			this.panel_Top.Controls.Add(this.button_Prev);
			this.panel_Top.Controls.Add(this.listView_Data);
			this.panel_Top.Size = new System.Drawing.Size(628, 400);
			//
			// listView_Data
			//
			this.listView_Data.Font = new System.Drawing.Font("Tahoma", 11F);
			this.listView_Data.Location = new System.Drawing.Point(0, 0);
			this.listView_Data.Name = "listView_Data";
			this.listView_Data.SelectMode = false;
			this.listView_Data.Size = new System.Drawing.Size(628, 353);
			this.listView_Data.TabIndex = 1;
			this.listView_Data.UseCompatibleStateImageBehavior = false;
			this.listView_Data.View = System.Windows.Forms.View.Details;
			//
			// button_Next
			//
			this.button_Next.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			this.button_Next.ImagePosition = ImagePosition.Left;
			this.button_Next.Location = new System.Drawing.Point(548, 359);
			this.button_Next.Name = "button_Next";
			this.button_Next.Size = new System.Drawing.Size(72, 26);
			this.button_Next.TabIndex = 5;
			this.button_Next.Text = "次 >>";
			this.button_Next.Click += new System.EventHandler(this.button_Next_Click);
			//
			// button_Prev
			//
			this.button_Prev.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			this.button_Prev.ImagePosition = ImagePosition.Left;
			this.button_Prev.Location = new System.Drawing.Point(470, 359);
			this.button_Prev.Name = "button_Prev";
			this.button_Prev.Size = new System.Drawing.Size(72, 26);
			this.button_Prev.TabIndex = 4;
			this.button_Prev.Text = "<< 前";
			this.button_Prev.Click += new System.EventHandler(this.button_Prev_Click);
			//
			// TsuikaiPointViewForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = UIParts.ButtonCancelType.Prev;
			this.ButtonOKType = UIParts.ButtonOKType.List;
			this.ButtonOKClick += new System.EventHandler(this.button_List_Click);
			this.ButtonCancelClick += new System.EventHandler(this.button_Close_Click);
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.HelpContents = "msrdata_tsuikai_msrptview";
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
			this.MenuItemEndVisible = true;
			this.Name = "TsuikaiPointViewForm";
			this.PanelBottom = false;
			this.Text = "対回観測データ";
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private ObveDex.Mobile.UIParts.BaseButton button_Delete;
		private ObveDex.Mobile.UIParts.BaseButton button_Edit;

		/// <summary>
		/// These designer-wired handlers only forward to the Event_ methods above.
		/// </summary>
		private void button_Delete_Click(object sender, System.EventArgs e)
		{
			Event_button_Delete_Click(sender, e);
		}

		private void button_Edit_Click(object sender, System.EventArgs e)
		{
			Event_button_Edit_Click(sender, e);
		}

		private ObveDex.Mobile.UIParts.BaseButton button_Next;
		private ObveDex.Mobile.UIParts.BaseButton button_Prev;
		private void button_Prev_Click(object sender, System.EventArgs e)
		{
			Event_button_Prev_Click(sender, e);
		}

		private void button_Next_Click(object sender, System.EventArgs e)
		{
			Event_button_Next_Click(sender, e);
		}

		private void button_List_Click(object sender, System.EventArgs e)
		{
			Event_button_List_Click(sender, e);
		}

		private void button_Close_Click(object sender, System.EventArgs e)
		{
			Event_button_Close_Click(sender, e);
		}



		#endregion
	}
}
