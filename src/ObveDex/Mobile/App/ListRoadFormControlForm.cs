/*
 * Section-picking dialogs that add "measured" and "unmeasured" filter checkboxes to the inherited
 * list. Checkbox changes are saved to the base properties CheckBoxMeasured and CheckBoxUnMeasured,
 * passed to ListViewXSection, and the list is rebuilt; the section that was highlighted beforehand
 * is then selected again. ListMapLoadFormControlForm also shows a RoadCadControl map. A pick in
 * the list or on the map repaints the previous section in its normal color, paints the new one
 * red, syncs the list, and, from the list path, zooms to it. In both forms m_BlockFlag mutes the
 * checkbox handler while the constructor copies saved states into the boxes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	#region ListRoadFormControl
	/// <summary>
	/// 管理断面選択画面(Thinバージョン用)
	/// </summary>
	public sealed class ListRoadFormControlForm : BaseListRoadXSectionForm 
	{
		/// <summary>
		/// Builds the controls only, with no data attached.
		/// </summary>
		internal ListRoadFormControlForm(){ InitializeComponent(); }

		public ListRoadFormControlForm( DataCenter dc, XSection xSection) : base( dc, xSection, true, true ) 
		{
			InitializeComponent();

			// The list must be initialized before the checkboxes are set, because the filter state
			// is applied to ListViewXSection.
			InitializeListView();

			// 観測完了、観測未完了チェック初期化
			m_BlockFlag = true;
			//観測未完了追加
			checkBox_UnMeasured.Checked = CheckBoxUnMeasured;
			//観測完了追加
			checkBox_Measured.Checked = CheckBoxMeasured;
			// Cleared only after both boxes are set: each Checked assignment can raise
			// CheckStateChanged, and while the flag is true the handler skips the rebuild.
			m_BlockFlag = false;

			ListViewXSection.ViewType = ListViewXSection.View_Type.XSectionCtrl;
		}

		/// <summary>
		/// When true, Event_CheckBox_CheckStateChanged does nothing.
		/// </summary>
		private bool m_BlockFlag;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox checkBox_Measured;
		private System.Windows.Forms.CheckBox checkBox_UnMeasured;

		/// <summary>
		/// 断面選択
		/// </summary>
		private void Event_ButtonOK_Click( object sender, EventArgs e ) 
		{
			try 
			{
				if(CheckSelectedListData())
				{
					//選択された断面の取得
					SetSelectedXSection();

					//開く
					CloseOK();
				}
			}
			catch( Exception ex )
			{
				ExceptionMessage.Show( ex ); 
			}
		}

		/// <summary>
		/// キャンセル
		/// </summary>
		private void Event_ButtonCancel_Click( object sender, EventArgs e ) 
		{
			try 
			{
				//閉じる
				this.Close();
			}
			catch( Exception ex ) 
			{
				ExceptionMessage.Show( ex ); 
			}
		}

		/// <summary>
		/// チェックボックスの状態変更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_CheckBox_CheckStateChanged( object sender, EventArgs e ) 
		{
			try 
			{
				if(!m_BlockFlag)
				{
                    XSection selectedXsect = null;
                    // The selected section object is captured before the rebuild because
                    // SetItemListView repopulates the rows and their indices can shift; for
                    // example, a section in row 4 may move to row 1 once rows are filtered out.
                    int selectedindex = listView.GetSelectedIndex();
                    if (selectedindex >= 0 && listView.Items.Count > selectedindex)
                    {
                        selectedXsect = ListViewXSection.XSectionData[selectedindex].XSection;
                    }
					//観測未完了チェック追加
					CheckBoxUnMeasured = checkBox_UnMeasured.Checked;
					//観測完了チェック追加
					CheckBoxMeasured = checkBox_Measured.Checked;

					// The saved flags are updated first, then the list's filter, then the rows are
					// rebuilt from that filter.
					ListViewXSection.CheckMeasured = checkBox_Measured.Checked;
					ListViewXSection.CheckUnMeasured = checkBox_UnMeasured.Checked;
					ListViewXSection.SetItemListView();

                    // Selects the captured section again in the rebuilt list; it is null when no
                    // row was selected.
                    ListViewXSection.SelectXSection(selectedXsect);
				}
			}
			catch( Exception ex ) 
			{
				ExceptionMessage.Show( ex );
			}
		}

		private void form_ButtonOK_Click(object sender, System.EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}

		private void form_ButtonCancel_Click(object sender, System.EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}

		/// <summary>
		/// Both checkboxes share one handler, which reads the state of both boxes.
		/// </summary>
		private void checkBox_UnMeasured_CheckStateChanged(object sender, System.EventArgs e)
		{
			Event_CheckBox_CheckStateChanged(sender, e);
		}

		private void checkBox_Measured_CheckStateChanged(object sender, System.EventArgs e)
		{
			Event_CheckBox_CheckStateChanged(sender, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Moves the list down to y = 40 so the two checkboxes fit above it in panel_Top.
		/// </summary>
		private void InitializeComponent()
		{
			this.checkBox_UnMeasured = new System.Windows.Forms.CheckBox();
			this.checkBox_Measured = new System.Windows.Forms.CheckBox();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// label_LoadName
			// 
			this.label_LoadName.Size = new System.Drawing.Size(550, 20);
			// 
			// listView
			// 
			this.listView.Location = new System.Drawing.Point(0, 40);
			this.listView.Size = new System.Drawing.Size(632, 374);
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.checkBox_Measured);
			this.panel_Top.Controls.Add(this.checkBox_UnMeasured);
			this.panel_Top.Size = new System.Drawing.Size(632, 414);
			this.panel_Top.Controls.SetChildIndex(this.label_LoadName, 0);
			this.panel_Top.Controls.SetChildIndex(this.checkBox_UnMeasured, 0);
			this.panel_Top.Controls.SetChildIndex(this.listView, 0);
			this.panel_Top.Controls.SetChildIndex(this.checkBox_Measured, 0);
			// 
			// checkBox_UnMeasured
			// 
			this.checkBox_UnMeasured.Font = new System.Drawing.Font("Tahoma", 11F);
			this.checkBox_UnMeasured.Location = new System.Drawing.Point(9, 20);
			this.checkBox_UnMeasured.Name = "checkBox_UnMeasured";
			this.checkBox_UnMeasured.Size = new System.Drawing.Size(100, 20);
			this.checkBox_UnMeasured.TabIndex = 22;
			this.checkBox_UnMeasured.Text = "観測未完了";
			this.checkBox_UnMeasured.CheckStateChanged += new System.EventHandler(this.checkBox_UnMeasured_CheckStateChanged);
			// 
			// checkBox_Measured
			// 
			this.checkBox_Measured.Font = new System.Drawing.Font("Tahoma", 11F);
			this.checkBox_Measured.Location = new System.Drawing.Point(125, 20);
			this.checkBox_Measured.Name = "checkBox_Measured";
			this.checkBox_Measured.Size = new System.Drawing.Size(100, 20);
			this.checkBox_Measured.TabIndex = 23;
			this.checkBox_Measured.Text = "観測完了";
			this.checkBox_Measured.CheckStateChanged += new System.EventHandler(this.checkBox_Measured_CheckStateChanged);
			// 
			// ListRoadFormControlForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.HelpContents = "toolxsec_list_formctrl";
			this.Name = "ListRoadFormControlForm";
			this.Text = "管理断面選択";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
	#endregion

	#region ListMapLoadFormControl
	/// <summary>
	/// 路面下管理断面選択画面(Fatバージョン用)
	/// </summary>
	public class ListMapLoadFormControlForm : BaseListRoadXSectionForm 
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The map that draws the sections; cadButtonControl operates on it through its CadControl
		/// property.
		/// </summary>
		private RoadCadControl roadCadControl;
		private CadButtonControl cadButtonControl;
		private System.Windows.Forms.CheckBox checkBox_Measured;
		private System.Windows.Forms.CheckBox checkBox_UnMeasured;
		/// <summary>
		/// Serves the same muting role as in ListRoadFormControlForm.
		/// </summary>
		private bool m_BlockFlag;

		public ListMapLoadFormControlForm(){ InitializeComponent(); }

		public ListMapLoadFormControlForm( DataCenter instance, XSection xSection) : base( instance, xSection, true, true ) 
		{
			try
			{
				// The wait cursor covers drawing the map; finally restores the default cursor on
				// both paths.
				Cursor.Current = Cursors.WaitCursor;
				InitializeComponent();

				InitializeListView();
				CreateTabButton();

				// While the flag is set, the saved filter states are copied in. After that the map
				// is drawn from DataCenter and the given section is painted red, which also
				// selects it in the list. Then the label shows the road name from RoadInfoPrmIO.
				m_BlockFlag = true;
				//観測未完了チェック初期化
				checkBox_UnMeasured.Checked = CheckBoxUnMeasured;
				//観測完了チェック初期化
				checkBox_Measured.Checked = CheckBoxMeasured;
				//観測未完了チェック変更イベント処理
				m_BlockFlag = false;

				//マップ表示の初期化
				roadCadControl.DrawXSectionCtrl( DataCenter );
				//選択断面色再描画
				ChangeSelectedColor( xSection );

				//路線名表示をラベルを変えて表示
				label_LoadName.Text = RoadInfoPrmIO.GetRoadName();
				ListViewXSection.ViewType = ListViewXSection.View_Type.XSectionCtrl;
			}
			catch( Exception ex )
			{
				Cursor.Current = Cursors.Default;
				ExceptionMessage.Show( ex );
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// フォームのアクティブ
		/// </summary>
		protected override void OnActivated() 
		{
			// InitializeTabPage runs on every activation, not only the first.
			try 
			{
				base.OnActivated();
				InitializeTabPage();
			}
			catch( Exception ex ) 
			{
				ExceptionMessage.Show( ex ); 
			}
		}

		/// <summary>
		/// フォームの初期化終了
		/// </summary>
		internal override void OnInitialized() 
		{
			try 
			{
				// Calls the list handler directly, so the map color and zoom follow whichever row
				// is selected once base setup is done.
				base.OnInitialized();

				//リストビューのインデックス変更イベント処理
				Event_ListView_SelectedIndexChanged(this, EventArgs.Empty);
			}
			catch( Exception ex ) 
			{
				ExceptionMessage.Show( ex ); 
			}
		}

		#region TabButton
		private void CreateTabButton() 
		{
		}

		/// <summary>
		/// タブデータの初期化
		/// </summary>
		private void InitializeTabPage() 
		{
		}
		#endregion

		#region Public Event

		/// <summary>
		/// 断面選択(OK)
		/// </summary>
		private void Event_ButtonOK_Click( object sender, EventArgs e ) 
		{
			// Acts only while base ShowFlag is true; otherwise the click is silently ignored.
			try 
			{
				if( base.ShowFlag && CheckSelectedListData() )
				{
					//選択された断面の取得
					SetSelectedXSection();
					//開く
					base.CloseOK();

				}
			}
			catch( Exception ex ) 
			{
				ExceptionMessage.Show( ex ); 
			}
 		}
		
		/// <summary>
		/// キャンセル押下(閉じる)
		/// </summary>
		private void Event_ButtonCancel_Click( object sender, EventArgs e ) 
		{
			try 
			{
				// The same ShowFlag gate applies to Cancel; Close here is this class's version,
				// which also hides the map layers.
				if( base.ShowFlag )
				{
					//閉じる
					this.Close();
				}
			}
			catch( Exception ex ) 
			{
				ExceptionMessage.Show( ex ); 
			}
		}

		private void form_ButtonOK_Click(object sender, System.EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}

		private void form_ButtonCancel_Click(object sender, System.EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}

		private void roadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
		{
			Event_RoadCadControl_SelectEntity(sender, e);
		}

		private void listView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Event_ListView_SelectedIndexChanged(sender, e);
		}

		private void checkBox_UnMeasured_CheckStateChanged(object sender, System.EventArgs e)
		{
			Event_CheckBox_CheckStateChanged(sender, e);
		}

		private void checkBox_Measured_CheckStateChanged(object sender, System.EventArgs e)
		{
			Event_CheckBox_CheckStateChanged(sender, e);
		}

		#region 管理断面・地図　表示

	    /// <summary>
	    /// 地図形状選択
	    /// </summary>
	    /// <param name="sender"></param>
	    /// <param name="e"></param>
	    /// <remarks>マップに現在表示されていない断面を選択した場合は、表示する。</remarks>
	    private void Event_RoadCadControl_SelectEntity( object sender, CadControl.SelectEntityEventArgs e )
	    {
			// SelectedXSectionCtrl receives the map pick together with the callback that applies
			// it.
			try
			{
                // マップに現在表示されていない断面を選択した場合は、表示する。
                roadCadControl.SelectedXSectionCtrl(e, callBack_SelectedXSectioOnMap);
			}
		    catch( Exception ex )
		    {
			    ExceptionMessage.Show( ex ); 
		    }
	    }
		private void callBack_SelectedXSectioOnMap( object sender, EventArgs e )
		{
			try
			{
				// The callback expects the picked XSection as sender; any other type raises a cast
				// exception, which is caught below.
				XSection after = (XSection)sender;
				// The old selection is captured before SelectedXSection is overwritten so it can
				// be repainted. Unlike the list path, no zoom follows.
				XSection before = SelectedXSection;

				ChangeUnSelectedColor(before);
				ChangeSelectedColor(after);
				SelectedXSection = after;
			}
			catch( Exception ex )
			{
				ExceptionMessage.Show( ex ); 
			}
		}

	    /// <summary>
	    /// 非選択断面の描画色
	    /// </summary>
	    /// <param name="xSection"></param>
		private void ChangeUnSelectedColor(XSection xSection) 
		{
            // Control sections return to SkyBlue and others to BlackOrWhite; a null section is
            // left alone.
            CadDraw.CadDrawColor color = CadDraw.CadDrawColor.SkyBlue;

			if(xSection != null)
			{
                if (xSection.ControlSect)
                {
                    color = CadDraw.CadDrawColor.SkyBlue;  // 管理断面のとき水色
                }
                else
                {
                    color = CadDraw.CadDrawColor.BlackOrWhite; // 非管理断面のとき白色
                }
                roadCadControl.SetSelectedXSectionColor(xSection, (int)color);
			}
		}

	    /// <summary>
	    /// 選択断面の変更
	    /// </summary>
	    /// <param name="xSection"></param>
		private void ChangeSelectedColor(XSection xSection) 
		{
			// On null, nothing is painted and the list is not told.
			if(xSection != null)
			{
				//選択断面の描画
				roadCadControl.SetSelectedXSectionColor(xSection, (int)CadDraw.CadDrawColor.Red);

				//リストへ選択を通知
				ListViewXSection.SelectXSection(xSection);
			}
		}

		#endregion

		/// <summary>
		/// リストビューのインデックス
		/// </summary>
		private void Event_ListView_SelectedIndexChanged( object sender, EventArgs e ) 
		{
			try 
			{
				//インデックス
				int index = listView.GetSelectedIndex();

				//リスト処理
				ListView_SelectedIndexChanged(index);
			}
			catch( Exception ex )
			{
				ExceptionMessage.Show( ex ); 
			}
		}

		/// <summary>
		/// An index outside the rows, for example -1, changes nothing, so the previous selection
		/// and colors stay. Otherwise the old section is repainted before the new one is stored,
		/// and the map zooms to the new one.
		/// </summary>
		private void ListView_SelectedIndexChanged(int index)
		{
			//正当なインデックスか
			if(0 <= index && index < listView.Items.Count) 
			{
				//インデックスの断面
				XSection selleectedXSection = this.ListViewXSection.XSectionData[index].XSection;
				//前回の断面
				XSection beforXSection = this.SelectedXSection;

				//前回の断面の色を戻す
				ChangeUnSelectedColor( beforXSection ); 
				//新しい断面を選択
				ChangeSelectedColor( selleectedXSection ); 
				//選択した整準面を保持
				this.SelectedXSection = selleectedXSection;
				//メソッドを変更
				roadCadControl.SetSelectedZoomWindow(selleectedXSection);
			}
		}

		/// <summary>
		/// チェックボックスの状態変更
		/// </summary>
		private void Event_CheckBox_CheckStateChanged( object sender, EventArgs e ) 
		{
			try 
			{
				if(!m_BlockFlag)
				{
                    XSection selectedXsect = null;
                    int selectedindex = listView.GetSelectedIndex();
                    if (selectedindex >= 0 && listView.Items.Count > selectedindex)
                    {
                        selectedXsect = ListViewXSection.XSectionData[selectedindex].XSection;
                    }
					//観測未完了チェック追加
					CheckBoxUnMeasured = checkBox_UnMeasured.Checked;
					//観測完了チェック追加
					CheckBoxMeasured = checkBox_Measured.Checked;

					ListViewXSection.CheckMeasured = checkBox_Measured.Checked;
					ListViewXSection.CheckUnMeasured = checkBox_UnMeasured.Checked;
					ListViewXSection.SetItemListView();

                    // SelectXSection returns the section's row after the rebuild, and passing it
                    // on repaints and zooms. An out-of-range result leaves the map untouched
                    // because of the range check in ListView_SelectedIndexChanged.
                    int index = ListViewXSection.SelectXSection(selectedXsect);

                    ListView_SelectedIndexChanged(index);
				}
			}
			catch( Exception ex ) 
			{
				ExceptionMessage.Show( ex );
			}
		}

		#endregion

		/// <summary>
		/// 表示レイヤを非表示にして全て閉じる
		/// </summary>
		public void CloseAll(bool mode)
		{
			//表示レイヤ管理
			VisibleRoadLayer = false;

            // The map layers are hidden before the base close runs.
            base.CloseAll(mode);
		}

		/// <summary>
		/// 表示レイヤを非表示にして閉じる
		/// </summary>
		public void Close()
		{
			//表示レイヤ管理
			VisibleRoadLayer = false;

            // This hides the base Close; Cancel calls it, so the layers are switched off first.
            base.Close();
		}
		
		/// <summary>
		/// 断面を再描画
		/// </summary>
		public void RedrawXSection() 
		{
			// Redraws all sections, then zooms back to the current selection.
			roadCadControl.DrawXSectionCtrl(DataCenter);

			roadCadControl.SetSelectedZoomWindow(this.SelectedXSection);
		}

		/// <summary>
		/// マップ表示管理
		/// </summary>
		protected bool VisibleRoadLayer 
		{
			// Write-only: switches the centre line, section and point-icon layers together. When
			// set to true, the selection is repainted red and selected in the list again.
			set 
			{
				roadCadControl.VisibleCenterLine = value;
				roadCadControl.VisibleXSectionCtrl = value;
				roadCadControl.VisibleComposedPntsIconCtrl = value;
				
				if (value)
				{
					// 選択色を再描画
					ChangeSelectedColor( SelectedXSection );
				}
			}
		}

		/// <summary>
		/// InitializeComponent never creates components, so only base.Dispose has an effect.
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
		/// Places the map to the right of the list with the zoom buttons beside it, and hooks map
		/// picks to SelectEntity.
		/// </summary>
		private void InitializeComponent()
		{
			this.roadCadControl = new RoadCadControl();
			this.cadButtonControl = new CadButtonControl();
			this.checkBox_Measured = new System.Windows.Forms.CheckBox();
			this.checkBox_UnMeasured = new System.Windows.Forms.CheckBox();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// label_LoadName
			// 
			this.label_LoadName.Size = new System.Drawing.Size(552, 20);
			// 
			// listView
			// 
			this.listView.Location = new System.Drawing.Point(3, 47);
			this.listView.Size = new System.Drawing.Size(327, 251);
			this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.cadButtonControl);
			this.panel_Top.Controls.Add(this.roadCadControl);
			this.panel_Top.Controls.Add(this.checkBox_Measured);
			this.panel_Top.Controls.Add(this.checkBox_UnMeasured);
			this.panel_Top.Size = new System.Drawing.Size(632, 385);
			this.panel_Top.Controls.SetChildIndex(this.label_LoadName, 0);
			this.panel_Top.Controls.SetChildIndex(this.listView, 0);
			this.panel_Top.Controls.SetChildIndex(this.checkBox_UnMeasured, 0);
			this.panel_Top.Controls.SetChildIndex(this.checkBox_Measured, 0);
			this.panel_Top.Controls.SetChildIndex(this.roadCadControl, 0);
			this.panel_Top.Controls.SetChildIndex(this.cadButtonControl, 0);
			// 
			// panel_Bottom
			// 
			this.panel_Bottom.Location = new System.Drawing.Point(0, 385);
			this.panel_Bottom.Size = new System.Drawing.Size(632, 30);
			// 
			// panel_Button
			// 
			this.panel_Button.Size = new System.Drawing.Size(472, 32);
			// 
			// roadCadControl
			// 
			this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.roadCadControl.Location = new System.Drawing.Point(332, 47);
			this.roadCadControl.Name = "roadCadControl";
			this.roadCadControl.OperationMode = CadControl.OpeMode.Select;
			this.roadCadControl.ShowAzimuth = true;
			this.roadCadControl.ShowScale = true;
			this.roadCadControl.Size = new System.Drawing.Size(268, 251);
			this.roadCadControl.TabIndex = 1;
			this.roadCadControl.SelectEntity += new CadControl.SelectEntityHandler(this.roadCadControl_SelectEntity);
			// 
			// cadButtonControl
			// 
			this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.TinyCadButton;
			this.cadButtonControl.CadControl = this.roadCadControl;
			this.cadButtonControl.DisplayRateVisible = false;
			this.cadButtonControl.Location = new System.Drawing.Point(599, 47);
			this.cadButtonControl.Name = "cadButtonControl";
			this.cadButtonControl.OperationMode = CadControl.OpeMode.Select;
			this.cadButtonControl.Size = new System.Drawing.Size(32, 169);
			this.cadButtonControl.TabIndex = 0;
			// 
			// checkBox_Measured
			// 
			this.checkBox_Measured.Font = new System.Drawing.Font("Tahoma", 11F);
			this.checkBox_Measured.Location = new System.Drawing.Point(125, 20);
			this.checkBox_Measured.Name = "checkBox_Measured";
			this.checkBox_Measured.Size = new System.Drawing.Size(100, 20);
			this.checkBox_Measured.TabIndex = 25;
			this.checkBox_Measured.Text = "観測完了";
			this.checkBox_Measured.CheckStateChanged += new System.EventHandler(this.checkBox_Measured_CheckStateChanged);
			// 
			// checkBox_UnMeasured
			// 
			this.checkBox_UnMeasured.Font = new System.Drawing.Font("Tahoma", 11F);
			this.checkBox_UnMeasured.Location = new System.Drawing.Point(9, 20);
			this.checkBox_UnMeasured.Name = "checkBox_UnMeasured";
			this.checkBox_UnMeasured.Size = new System.Drawing.Size(100, 20);
			this.checkBox_UnMeasured.TabIndex = 24;
			this.checkBox_UnMeasured.Text = "観測未完了";
			this.checkBox_UnMeasured.CheckStateChanged += new System.EventHandler(this.checkBox_UnMeasured_CheckStateChanged);
			// 
			// ListMapLoadFormControlForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.HelpContents = "toolxsec_listmap_formctrl";
			this.Name = "ListMapLoadFormControlForm";
			this.PanelBottom = true;
			this.Text = "断面選択";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
	#endregion
}
