/*
 * Shows a measurement result page on top of BaseTsuikaiResultForm and decides, from the current
 * ViewType (SetKakusaR, SetKakusaL, TuiKakusa or HanTuikai), what its OK, delete,
 * angle-recalculation, add and remeasure buttons do. The constructor reuses the base form's four
 * side buttons under new names, and the designer code wires their clicks and the second-face F1/OK
 * events to the forwarding handlers. Every handler reads and changes the shared TsuikaiData
 * (m_Data): its survey data, measure mode, parameter sets and current traverse number. Each
 * handler then either closes the form or moves to another page taken from m_Data.TsuikaiPageForm.
 * SetReMsrMode and ClrReMsrMode work as a pair: the flag that SetReMsrMode records lets
 * ClrReMsrMode restore AllRemeas after a single-point remeasure.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 座標計算結果の表示。
	/// </summary>
	internal sealed class TsuikaiResultForm : BaseTsuikaiResultForm
	{
		#region ローカル変数

		/// <summary>
		/// Aliases for base buttons, set in SetButtonInstance: Delete is button_Third, Add is
		/// button_Fourth and Remsr is button_First. They stay null if InitializeComponent throws in
		/// the constructor, because SetButtonInstance is then skipped.
		/// </summary>
		private BaseButton button_Delete;
		private BaseButton button_Add;
		private BaseButton button_Remsr;

		/// <summary>
		/// Owns tsControl. Dispose releases it together with the other components.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Created in InitializeComponent inside components, with this form as its
		/// SynchronizationObject.
		/// </summary>
		private TSControl tsControl;

		/// <summary>
		/// The same TsuikaiData passed to the base constructor, so this form and the base form see
		/// one shared state.
		/// </summary>
		private TsuikaiData m_Data = null;

		/// <summary>
		/// Set only by SetReMsrMode when the mode was AllRemeas before a point remeasure, and
		/// cleared by ClrReMsrMode when that mode is restored.
		/// </summary>
		private bool m_ReMsrFlag;			// 再測定有フラグ
		/// <summary>
		/// Read by the delete handler and DelSetKakusa to choose between RsetOrgData and closing.
		/// RsetOrgData resets it to false and sets it again only when the matching raw record has
		/// RetryData.
		/// </summary>
		private bool m_RmsrType;			// 再測定区分(True:再測定データなし,False：再測定データあり) 

		#endregion

		#region プロパティ

		/// <summary>追加・測設再測定区分</summary>
		public bool RmsrType
		{
			get
			{
				return m_RmsrType;
			}
			set
			{
				m_RmsrType = value;
			}
		}

		#endregion

		#region コンストラクタ

		/// <summary>
		///  コンストラクタ
		/// </summary>
		/// <param name="data">節データ</param>
		public TsuikaiResultForm(TsuikaiData data)
			: base(data)
		{
			// Any exception from setup is reported through ExceptionMessage, and the form is still
			// constructed.
			try
			{
				InitializeComponent();

				// Stored after InitializeComponent; every button handler below reads it.
				m_Data = data;

				// ボタンの付け替え
				this.SetButtonInstance();

				// 列幅は縮めたリストの幅に合わせる（基底は455幅のリストで列を作る）
				listView_Data.Columns[0].Width = 100;
				// 100 + 124 = 224 pixels, which fits inside the 228-pixel-wide listView_Data set
				// in InitializeComponent.
				listView_Data.Columns[1].Width = 124;
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		#endregion

		#region ボタンの付け替え

		/// <summary>
		/// ボタンの付け替え
		/// </summary>
		private void SetButtonInstance()
		{
			// Matches the designer wiring: button_Fourth raises Add, button_Third raises Delete
			// and button_First raises Remsr.
			button_Add = base.button_Fourth;
			button_Delete = base.button_Third;
			button_Remsr = base.button_First;
		}
		
		#endregion

		#region ボタンイベント

		/// <summary>
		/// OK ボタンのイベント
		/// </summary>
		private void button_OK_Click(object sender, System.EventArgs e)
		{
			this.Event_button_OK_Click(sender, e);
		}

		/// <summary>
		/// 追加(左下) ボタンのイベント
		/// </summary>
		private void button_Add_Click(object sender, System.EventArgs e)
		{
			this.Event_button_Add_Click(sender, e);
		}


		/// <summary>
		/// 削除(左中) ボタンのイベント
		/// </summary>
		private void button_Delete_Click(object sender, System.EventArgs e)
		{
			this.Event_button_Delete_Click(sender, e);
		}

		/// <summary>
		/// 交角(右中) ボタンのイベント
		/// </summary>
		private void button_Info_Click(object sender, System.EventArgs e)
		{
			this.Event_button_Info_Click(sender, e);
		}

		/// <summary>
		/// 再測定(右下) ボタンのイベント
		/// </summary>
		private void button_Remsr_Click(object sender, System.EventArgs e)
		{
			this.Event_button_Remsr_Click(sender, e);
		}

		/// <summary>
		///  前ページボタンのイベント
		/// </summary>
		private void button_Prev_Click(object sender, System.EventArgs e)
		{
			this.Event_button_Prev_Click(sender, e);
		}

		/// <summary>
		///  次ページボタンのイベント
		/// </summary>
		private void button_Next_Click(object sender, System.EventArgs e)
		{
			this.Event_button_Next_Click(sender, e);
		}
		
		/// <summary>
		/// ２面目のF1ボタンのイベント
		/// </summary>
		private void button_Face2F1_Click(object sender, System.EventArgs e)
		{
			// Acts only on the first traverse number. Delete takes priority when button_Second is
			// enabled and visible. Otherwise add runs when button_First is enabled and visible.
			// Otherwise nothing happens.
			if (m_Data.CurrentTsuikaiNum == 1)
			{
				if (button_Second.Enabled && button_Second.Visible)
				{
					// 削除
					this.Event_button_Delete_Click(sender, e);
				}
				else if (button_First.Enabled && button_First.Visible)
				{
					// 追加
					this.Event_button_Add_Click(sender, e);
				}
			}
		}

		/// <summary>
		/// ２面目のOKボタンのイベント
		/// </summary>
		private void button_Face2OK_Click(object sender, System.EventArgs e)
		{
			// On traverse number 1, OK always runs. On later numbers it runs only while the
			// remeasure button is disabled.
			if (m_Data.CurrentTsuikaiNum == 1)
			{
				button_OK_Click(sender, e);
			}
			else
			{
				if (!button_Remsr.Enabled)
				{
					button_OK_Click(sender, e);
				}
			}
		}
		#endregion

		#region Windows Forms デザイナで生成されたコード
		/// <summary>
		///  使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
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
		///  デザイナ サポートに必要なメソッドです。このメソッドの内容を
		///  コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			tsControl = new Communications.TSControl(this.components);
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			base.button_First.Font = new System.Drawing.Font("Tahoma", 11, System.Drawing.FontStyle.Bold);
			base.button_First.Location = new System.Drawing.Point(1, 1);
			base.button_First.Size = new System.Drawing.Size(70, 30);
			base.button_First.Click += new System.EventHandler(this.button_Remsr_Click);
			base.button_Second.Font = new System.Drawing.Font("Tahoma", 11, System.Drawing.FontStyle.Bold);
			base.button_Second.Location = new System.Drawing.Point(1, 33);
			base.button_Second.Size = new System.Drawing.Size(70, 30);
			base.button_Second.Click += new System.EventHandler(this.button_Info_Click);
			base.button_Third.Font = new System.Drawing.Font("Tahoma", 11, System.Drawing.FontStyle.Bold);
			base.button_Third.Location = new System.Drawing.Point(1, 65);
			base.button_Third.Size = new System.Drawing.Size(70, 30);
			base.button_Third.Click += new System.EventHandler(this.button_Delete_Click);
			base.button_Fourth.Font = new System.Drawing.Font("Tahoma", 11, System.Drawing.FontStyle.Bold);
			base.button_Fourth.Location = new System.Drawing.Point(1, 97);
			base.button_Fourth.Size = new System.Drawing.Size(70, 30);
			base.button_Fourth.Click += new System.EventHandler(this.button_Add_Click);
			this.tsControl.SynchronizationObject = this;
			this.panel_Top.Size = new System.Drawing.Size(246, 181);
			this.panel_Button.Location = new System.Drawing.Point(246, 0);
			this.panel_Button.Size = new System.Drawing.Size(72, 181);
			this.labelTopMessage.Location = new System.Drawing.Point(12, 1);
			this.listView_Data.Location = new System.Drawing.Point(8, 22);
			this.listView_Data.Size = new System.Drawing.Size(228, 112);
			this.button_Prev.Location = new System.Drawing.Point(8, 136);
			this.button_Prev.Size = new System.Drawing.Size(76, 22);
			this.button_Next.Location = new System.Drawing.Point(88, 136);
			this.button_Next.Size = new System.Drawing.Size(76, 22);
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Prev;
			this.ClientSize = new System.Drawing.Size(318, 215);
			this.Name = "TsuikaiResultForm";
			this.Face2ButtonF1Click += new System.EventHandler(this.button_Face2F1_Click);
			this.ButtonOKClick += new System.EventHandler(this.button_OK_Click);
			this.Face2ButtonOKClick += new System.EventHandler(this.button_Face2OK_Click);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region ボタンイベント(private)

		/// <summary>
		/// OKボタン
		/// </summary>
		private void Event_button_OK_Click(object sender, System.EventArgs e)
		{
			try
			{

				// A ViewType not listed below leaves the form as it is.
				switch (ViewType)
				{
					// 正（右）の点結果
					case ResultView.SetKakusaR:
						{
							// Restores the measure mode changed by SetReMsrMode before the form
							// closes, so the next page sees Normal or AllRemeas rather than
							// ReMsrPoint.
							ClrReMsrMode();

							// 測点＝座標となるため
							m_Data.SvyData.PointIndex = m_Data.SvyData.PointData.Count;

							base.Close();
							break;
						}
					// 反（左）の点結果
					case ResultView.SetKakusaL:
						{
							ClrReMsrMode();

							base.Close();
							break;
						}
					// 追加
					case ResultView.TuiKakusa:
						// The valid flag is set first, whatever branch follows.
						m_Data.PutValidFlag();

						int tsuikainum = m_Data.CurrentTsuikaiNum;

                        // After a full remeasure, the parameters are reloaded from the first set
                        // and numbering continues from GetEndTsuikai. The mode returns to Normal
                        // so later OKs take the ordinary path.
                        if (m_Data.MsrMode == MeasureMode.AllRemeas)
                        {

                            m_Data.TsuikaiPrm.Copy(m_Data.SvyData.TsuikaiPrmList[0]);
                            tsuikainum = m_Data.GetEndTsuikai();

                            m_Data.MsrMode = MeasureMode.Normal;
                        }

						// 追加の主データで、次の新節があるか。
						// 追加 節数切替
						if (tsuikainum == m_Data.SvyData.TsuikaiPrmList[0].HTsuikaiNum)
						{
							// Reached when the number equals the first set's HTsuikaiNum. Example:
							// with HTsuikaiNum 3, number 3 ends measuring and goes to Kubun, while
							// number 2 goes to the else branch and becomes 3.
							m_Data.EndTsuikaiMeasure();

							// ログ
							m_Data.WriteToLog_TsuikaiResult();

							// Logging happens after EndTsuikaiMeasure and before moving back to
							// the Kubun page.
							base.MoveToThePage(
								m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Kubun));

							Flip();
						}
						else
						{
							// With several parameter sets, the success flag is set and the first
							// set is reloaded before the next number's HaSetting page opens.
							if (m_Data.SvyData.TsuikaiPrmList.Count > 1)
							{
								m_Data.PutSuccesFlag();

								m_Data.TsuikaiPrm.Copy(m_Data.SvyData.TsuikaiPrmList[0]);
							}

							m_Data.CurrentTsuikaiNum = tsuikainum + 1;  //追加節番号を＋１する
							base.MoveToThePage(
								m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.HaSetting));
						}
						break;
					// 測設
					case ResultView.HanTuikai:
						// With only one parameter set, finishing the half-round result ends measuring and
						// returns to the Kubun page; with several sets, the form only closes.
						if (m_Data.SvyData.TsuikaiPrmList.Count == 1)
						{
							m_Data.EndTsuikaiMeasure();

							base.MoveToThePage(
								m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Kubun));

							Flip();
						}
						else
						{
							base.Close();
						}
						break;
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>中すえ段取り</summary>
		private void Flip()
		{
		}

		/// <summary>
		/// 追加(左下) ボタンのイベント
		/// </summary>
		private void Event_button_Add_Click(object sender, EventArgs e)
		{
			try
			{
				// Opens the Measure page so that a new point is measured and this result page
				// follows.
				TsuikaiMeasureForm page = (TsuikaiMeasureForm)
					m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Measure);

				// 結果へ移動
				page.CanShowResult = true;											//フラグON

				// Together with the CanShowResult flag above, this prepares the measure page for a
				// new point before moving to it.
				page.PointFnd = false;

				// 座標以降の追加実行
				m_Data.SvyData.PointIndex = m_Data.SvyData.PointData.Count;

				// 後視設定と同様の測定条件で固定とする。
				if(this.ViewType == ResultView.TuiKakusa)
				{
					// m_DispPage selects the parameter set of the result page now shown, so the
					// added measurement uses that set's conditions.
					m_Data.TsuikaiPrm.Copy(m_Data.SvyData.TsuikaiPrmList[m_DispPage]);
				}

				// Added measurements always run in Normal mode, even after a remeasure mode.
				m_Data.MsrMode = MeasureMode.Normal;

				base.MoveToThePage(page);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 削除(左中) ボタンのイベント
		/// </summary>
		private void Event_button_Delete_Click(object sender, EventArgs e)
		{
			try
			{
				// 削除確認
				DialogResult result = MesBox.Show(
					Properties.Resources.MessageConfirmPointDeleteF1, 
					MessageBoxIcon.Question);

				// Only Yes deletes; any other answer leaves the data and the form unchanged.
				if (result == DialogResult.Yes)
				{
					// Removes the current data using the raw record, measure mode and KanKubun.
					// The branch below then either restores earlier data or closes.
					m_Data.SvyData.DelCurrentData(m_Data.DataCenter, m_Data.TsuikaiTSRawData, 
						m_Data.MsrMode, m_Data.TsuikaiPrm.KanKubun);
					// 取消データが存在する？
					if (m_RmsrType && m_Data.TsuikaiTSRawData.Face1 == false)
					{
						// Restoring is chosen only when earlier data exists and the raw record has
						// no Face1 value; any other case closes the form.
						RsetOrgData();
					}
					else
					{
						// データ無
						base.Close();
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 交角(右中) ボタンのイベント
		/// </summary>
		private void Event_button_Info_Click(object sender, EventArgs e)
		{
			// 交角 再計算
			try
			{
				// The valid flag is set before recalculating.
				m_Data.PutValidFlag();			//監視フラグ

				int index;
				// Clamps to the last point. Example: PointIndex 5 with 5 points gives index 4.
				// With no points, index is -1, and the check below skips all work.
				if(m_Data.SvyData.PointIndex < m_Data.SvyData.PointData.Count)
				{
					index = m_Data.SvyData.PointIndex;
				}
				else
				{
					index = m_Data.SvyData.PointData.Count - 1;
				}
				
				if(index >= 0 && index < m_Data.SvyData.PointData.Count)
				{
					// 追加
					string pntName = m_Data.SvyData.PointData[index].PointName;

					// Only a status other than Normal leads to recalculation; Normal just reloads
					// the page.
					PntListStatus pntListStatus = m_Data.PointList();

					if(pntListStatus != PntListStatus.Normal)
					{
						if(ViewType == ResultView.TuiKakusa)
						{

							// 正反データ取得完了後
							DelTuiKakusa(pntListStatus);

						}
						else
						{
							// 設定（追加と同じにしない）
							DelSetKakusa(index, pntName);
						}
					}
					else
					{
						base.OnPageLoad();
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>追加の交角を行う</summary>
		private void DelTuiKakusa(PntListStatus status)
		{
			// Recalculates only when both faces are finished and at least one point exists.
			// Otherwise the measure page is prepared and the form closes to it.
			if (m_Data.ChkF1F2Finish() && m_Data.SvyData.PointData.Count > 0)
			{
				// 角計算を行う
				m_Data.SvyData.CalTuiKakusa(m_Data.CurrentTsuikaiNum, m_Data.MeterUnit);

                // 追加測量が一回の時は繰越移動ボタン無し
                if (m_Data.SvyData.TsuikaiPrmList.Count == 1)
                {
                    // With one parameter set there is nothing to page through, so m_DispPage is
                    // forced to 0 and ResultData[0] is shown.
                    this.button_Prev.Visible = false;
                    this.button_Next.Visible = false;
                    if (m_DispPage > 0)
                    {
                        m_DispPage = 0;
                    }
                }
				base.SetTuiKakusa(m_Data.SvyData.ResultData[m_DispPage]);
			}
			else
			{
				// 測設再測定
				TsuikaiMeasureForm page = (TsuikaiMeasureForm)
					m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Measure);

					// The measure page is prepared before this form closes to it.
					page.SettingMeasure();

				base.Close(page);
			}
		}


        /// <summary>測設の交角を行う</summary>
		private void DelSetKakusa(int index, string pntName)
		{
			// Only the first point with the same name is checked, because of the break below.
			// Face1 needs HAngleR and Face2 needs HAngleL at index CurrentTsuikaiNum-1, so that
			// number must be at least 1.
			bool okFlag = false;
					
			// 同じ点名の最初のデータがＦ２完了していればＯＫ
			for(int i = 0; i < m_Data.SvyData.PointData.Count; i++)
			{
				if(m_Data.SvyData.PointData[i].PointName == pntName)
				{
					if(m_Data.FaceMode == FaceDirectionType.Face1)
					{
						if(m_Data.SvyData.PointData[i].SvyItemData
							[m_Data.CurrentTsuikaiNum-1].HAngleR.HasValue == true)
						{
							okFlag = true;
						}
					}
					else
					{
						if(m_Data.SvyData.PointData[i].SvyItemData
							[m_Data.CurrentTsuikaiNum-1].HAngleL.HasValue == true)
						{
							okFlag = true;
						}
					}
					break;
				}
			}

			// When earlier data exists, it is restored. Otherwise the form closes only for the
			// left view whose first HAngleL is empty, and in every other case stays open.
			if(okFlag)
			{
				// 設定再測定
				if(m_RmsrType)
				{
					// 再測定データをもとに戻す
					RsetOrgData();
				}
				else
				{
					// 再測定情報価
					if(ViewType == ResultView.SetKakusaL &&
						m_Data.SvyData.PointData[index].SvyItemData[0].HAngleL ==
						Angle.DataEmpty)
					{
						base.Close();
					}
				}
			}
			else
			{
				// 目的点なし
				base.Close();
			}
		}

		/// <summary>
		/// 再測定(右下) ボタンのイベント
		/// </summary>
		private void Event_button_Remsr_Click(object sender, EventArgs e)
		{
			// A ViewType other than the three below does nothing.
			try
			{
				switch (ViewType)
				{
					// 正（右）の点結果
					case ResultView.SetKakusaR:
						{
							// The ID returned by the delete is kept in OrgPntID. SetReMsrMode then
							// switches to ReMsrPoint before closing, so the measure page
							// remeasures this point.
							m_Data.OrgPntID = m_Data.SvyData.DelPointDataF1(
								m_Data.MsrMode, m_Data.TsuikaiPrm.KanKubun);

							SetReMsrMode();
							base.Close();

							break;
						}
					// 反（左）の点結果
					case ResultView.SetKakusaL:
						{
							m_Data.OrgPntID = m_Data.SvyData.DelPointDataF2(
								m_Data.MsrMode, m_Data.TsuikaiPrm.KanKubun);

							SetReMsrMode();
							base.Close();
							break;
						}
					// 追加
					case ResultView.TuiKakusa:
						// Loads the parameter set of the displayed page. GetEndTsuikai then
						// decides between an immediate full remeasure (result 1) and the RmSetting
						// page.
						m_Data.TsuikaiPrm.Copy(m_Data.SvyData.TsuikaiPrmList[m_DispPage]);
						int index = m_Data.GetEndTsuikai();
						if (index == 1)
						{
							if (m_Data.CurrentTsuikaiNum != index)
							{
								m_Data.CurrentTsuikaiNum = index;
							}

							// AllRemeas is set before DelTsuikaiData, which receives the mode as
							// an argument; the OK handler later turns it back to Normal.
							m_Data.MsrMode = MeasureMode.AllRemeas;

							// ＴＳ再測定
							m_Data.SvyData.DelTsuikaiData(
								m_Data.TsuikaiPrm.KanKubun,
								m_Data.CurrentTsuikaiNum,
								m_Data.MsrMode);

							// The measure page state is reset before moving to it.
							m_Data.Init1TsikaiMsrForm();

							base.MoveToThePage(m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Measure));
						}
						else
						{
							TsuikaiRmSettingForm rmSetting = (TsuikaiRmSettingForm)
									m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.RmSetting);
							// RmSetting gets the end number, so the user picks which traverse
							// numbers to remeasure.
							rmSetting.MsrEndNum = index;

							base.MoveToThePage(rmSetting);
						}
						break;
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		///  前ページボタンのイベント
		/// </summary>
		private void Event_button_Prev_Click(object sender, EventArgs e)
		{
			try
			{
				// The base paging logic runs, and its exceptions are shown here rather than raised
				// to the caller.
				base.Event_button_Prev_Click(sender, e);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		///  次ページボタンのイベント
		/// </summary>
		private void Event_button_Next_Click(object sender, EventArgs e)
		{
			try
			{
				base.Event_button_Next_Click(sender, e);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		#endregion

		#region フォーム起動・終了時(protected)

		protected override void OnPageLoad()
		{
			// No extra loading beyond the base form.
			base.OnPageLoad();
		}

		#endregion

		#region 連携機能ボタンのイベント(protected)

		/// <summary>連携機能 画面表示ボタン イベント</summary>
		protected internal override void OnButtonMapClicked()
		{
			try
			{
				// The station number and valid flag are set before the map dialog reads m_Data. If
				// the dialog returns Abort, the flow goes back to the Kubun page.
				m_Data.SetCurrentStationNo();
				m_Data.PutValidFlag();

				using (TsuikaiMapForm subForm = new TsuikaiMapForm(m_Data))
				{
					if (subForm.ShowDialog() == DialogResult.Abort)
					{
						base.MoveToThePage(
							m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Kubun));
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		#endregion

		#region メニューボタンのイベント(protected)

		/// <summary>終了メニュー インスタンスの設定を報告・保存します</summary>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				// Hands the end request to the page container with the flags true and false.
				m_Data.TsuikaiPageForm.AskEndModule(true, false);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		#endregion

		#region メソッド

		/// <summary>
		/// 再測定データのもとに戻す
		/// </summary>
		private void RsetOrgData()
		{
			// 再測定の前のデータに戻す
			m_Data.RestoreData(ViewType);

			//画面表示する
			TsuikaiPointData pntData = m_Data.SvyData.GetCurrentData();
			// Recalculates the angles from the restored data before they are redrawn, so the shown
			// values match the data.
			m_Data.SvyData.CalSetKakusa(m_Data.TsuikaiPrm, m_Data.MsrMode, m_Data.MeterUnit);
			SetSetKakusa(pntData);

			// データクラスの更新
			m_RmsrType = false;

			// Finds raw records of the same point name at this station, to locate the one the
			// restored data refers to.
			List<TsuikaiTSRawData> pointList =
				TsuikaiDataControl.GetTsuikaiDirectionPointListByName(m_Data.DataCenter, m_Data.TsuikaiStation, pntData.PointName);

			int orgID;

			// 再測定ID
			if (this.ViewType == ResultView.SetKakusaR)
			{
				// 正
				orgID = pntData.SvyItemData[0].RawDataIdR;
			}
			else
			{
				// 反
				orgID = pntData.SvyItemData[0].RawDataIdL;
			}

			// Only the first matching ID is taken. If none matches, TsuikaiTSRawData is left
			// unchanged and m_RmsrType stays false.
			foreach (TsuikaiTSRawData data in pointList)
			{
				if (data.MsrPntID == orgID)
				{
					m_Data.TsuikaiTSRawData = data;

					if (data.RetryData)
					{
						// 再測定データあり
						m_RmsrType = true;
					}
					break;
				}
			}
		}

		/// <summary>
		/// TS再測定ボタンが押されたことを示すフラグをONにする
		/// </summary>
		private void SetReMsrMode()
		{
			// The earlier AllRemeas state is recorded in the flag before ReMsrPoint replaces it.
			if (m_Data.MsrMode == MeasureMode.AllRemeas)
				m_ReMsrFlag = true;

			m_Data.MsrMode = MeasureMode.ReMsrPoint;
		}

		/// <summary>
		/// TS再測定ボタンが押されたことを示すフラグをOFFにする
		/// </summary>
		private void ClrReMsrMode()
		{
			// This restores the mode saved by SetReMsrMode. With the flag set, ReMsrPoint or Normal
			// (the measuring page may already have left ReMsrPoint) goes back to AllRemeas;
			// otherwise ReMsrPoint goes back to Normal. Any other combination is left unchanged.
			if ((m_Data.MsrMode == MeasureMode.ReMsrPoint || m_Data.MsrMode == MeasureMode.Normal)
				&& m_ReMsrFlag)
			{
				m_Data.MsrMode = MeasureMode.AllRemeas;
				m_ReMsrFlag = false;
			}
			else if (m_Data.MsrMode == MeasureMode.ReMsrPoint)
			{
				m_Data.MsrMode = MeasureMode.Normal;
				m_ReMsrFlag = false;
			}
		}

		/// <summary>
		/// 追加ボタンを非表示する。
		/// </summary>
		internal void PointAddButtonVisible()
		{
			// Hides button_Fourth, which the Add handler is wired to.
			button_Add.Visible = false;
		}

		#endregion
	}
}
