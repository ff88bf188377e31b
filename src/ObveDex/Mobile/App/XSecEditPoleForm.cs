/*
 * A pole-editing form lists a cross-section point's tape offsets as width/height rows and draws
 * them as a chain of CAD lines that can be picked in the list or on the drawing. OnActivated loads
 * the offsets from the database into m_ListPoleMapData. SetViewData then rebuilds the list view,
 * redraws the lines and selects a row, and GetData copies that row into the two combo boxes and
 * the m_Buff values. The commit button writes the combo values into the selected offset in memory,
 * and the OK button writes every offset back through XMeasureControl. Switching rows with
 * uncommitted input asks whether to commit it to the previously selected row.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.App.XMeasureModule;
using ObveDex.Mobile.UIParts;
using System.Windows.Forms;
namespace ObveDex.Mobile.App
{
	// <summary>
	// 横断データのポール編集フォームクラスです
	// </summary>
	sealed class XSecEditPoleForm : BaseFormNextPrev
	{
		// <summary>
		// ポール編集データクラスのリストの宣言
		// </summary>
		List<PoleMapData> m_ListPoleMapData = new List<PoleMapData>();
		// <summary>
		// 入力した幅、高さ保管用
		// </summary>
		private Distance m_BuffWidth = Distance.DataEmpty;
		/// <summary>
		/// Together with m_BuffWidth, holds the values last loaded or committed for the selected
		/// row, so CheckDiffData can detect uncommitted edits by comparing them with the combo
		/// boxes.
		/// </summary>
		private Distance m_BuffHeight = Distance.DataEmpty;
		// <summary>
		// 横断設計編集データクラス
		// </summary>
		XSecEditData m_Data;
		// <summary>
		// CADコントロールクラス
		// </summary>
		CadDraw m_CadDraw;
		// <summary>
		// 編集フラグ
		// </summary>
		bool m_EditFlag;
		// <summary>
		// 展開時に選択行を判別用変数
		// </summary>
		int m_BuffSelectedIndex = -1;

		private System.ComponentModel.IContainer components;
		private CadControl cadControl;
		private System.Windows.Forms.Label label_Width;
		private BaseListView listView;
		private ComboBoxDistance comboBox_Width;
		private ComboBoxDistance comboBox_Height;
		private System.Windows.Forms.Label label_Height;
		private CadButtonControl cadButtonControl;

		// <summary>
		// コンストラクタ
		// </summary>
		// <param name="data">横断データ編集データ</param>
		public XSecEditPoleForm( XSecEditData data )
		{
			try
			{
				// m_Data is stored before anything else because OnActivated and the save and close
				// handlers read it.
				m_Data = data;
				this.InitializeComponent();

				this.InitListView();

				// CadDraw is built on the designer-created cadControl, so it must follow
				// InitializeComponent.
				this.m_CadDraw = new CadDraw( this.cadControl );

				this.comboBox_Height.ReadStack( XSecEditData.StackPoleHeight, 0.0 );
				this.comboBox_Width.ReadStack( XSecEditData.StackPoleWidth, 0.0 );
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		// <summary>
		// リストビュー初期化
		// </summary>
		private void InitListView()
		{
			// The first column is zero width and receives string.Empty in AddList, so width and
			// height appear in the second and third columns.
			this.listView.AddColumns( string.Empty, 0 );
			this.listView.AddColumns( XSectionResource.ListView_Pole_Width, 150, HorizontalAlignment.Right );
			this.listView.AddColumns( XSectionResource.ListView_Pole_Height, 150, HorizontalAlignment.Right );
		}
		// <summary>
		// 確定ボタンクリックのイベントメソッド
		// </summary>
		// <param name="sender">object型</param>
		// <param name="e">EventArgs型</param>
		private void Event_ButtonEnt_Click( object sender, EventArgs e )
		{
			try
			{
				// Commits the input to the selected row, then rebuilds the whole view, because
				// changing one offset moves every later point in the chain.
				int index = this.listView.GetSelectedIndex();
				if ( 0 <= index && index < this.listView.Items.Count )
				{
					this.SetData( index );
					this.SetViewData( index );
				}
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		// <summary>
		// 更新ボタンクリックのイベントメソッド
		// </summary>
		// <param name="sender">object型</param>
		// <param name="e">EventArgs型</param>
		private void Event_ButtonUpdate_Click( object sender, EventArgs e )
		{
			try
			{
				// 入力チェック
				if ( !this.CheckInputData() )
					return;

				// データが未確定のまま変更されている場合は警告メッセージを表示
				if ( this.CheckDiffData() )
				{
					MesBox.Show( XSectionResource.WarMes_EntPoleData, MessageBoxIcon.Warning );
					return;
				}
				// Every entry is written back, and m_Data.EditFlag = true tells the caller that
				// data was saved.
				foreach ( PoleMapData data in this.m_ListPoleMapData )
				{
					// データの変更有無に関係なく上書きで保存
					this.m_Data.XMeasureControl.UpdateToDB( data.XMeasureTapeOffset );
				}
				this.m_Data.EditFlag = true;
				this.Close();
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		// <summary>
		// 入力データチェックメソッド
		// </summary>
		// <returns>条件確認結果 (true:OK false:NG)</returns>
		private bool CheckInputData()
		{
			if ( this.comboBox_Width.Data == Distance.DataEmpty )
			{
				MesBox.Show( XSectionResource.WarMes_InputData, MessageBoxIcon.Warning );
				this.comboBox_Width.Focus();
				return false;
			}
			if ( this.comboBox_Height.Data == Distance.DataEmpty )
			{
				MesBox.Show( XSectionResource.WarMes_InputData, MessageBoxIcon.Warning );
				this.comboBox_Height.Focus();
				return false;
			}
			return true;
		}
		// <summary>
		// 入力データ変更チェックメソッド
		// </summary>
		// <returns>チェック結果 (true:変更有り　false:変更無し)</returns>
		private bool CheckDiffData()
		{
			if ( this.m_BuffHeight != this.comboBox_Height.Data )
				return true;
			if ( this.m_BuffWidth != this.comboBox_Width.Data )
				return true;
			return false;
		}
		// <summary>
		// 終了ボタンクリックのイベントメソッド
		// </summary>
		// <param name="sender">object型</param>
		// <param name="e">EventArgs型</param>
		private void Event_ButtonClose_Click( object sender, EventArgs e )
		{
			try
			{
				// m_EditFlag is set only by SetData, so the confirmation appears only after at
				// least one commit in this activation; either way the caller sees EditFlag false.
				if ( m_EditFlag )
				{
					if ( DialogResult.Yes == MesBox.Show( XSectionResource.QueMes_EndPole, MessageBoxIcon.Question ) )
					{
						this.m_Data.EditFlag = false;
						this.Close();
					}
				}
				else
				{
					this.m_Data.EditFlag = false;
					this.Close();
				}
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		// <summary>
		// リストビュー行選択時に発生するイベントメソッド
		// </summary>
		// <param name="sender">object型</param>
		// <param name="e">EventArgs型</param>
		private void Event_ListView_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			try
			{
				int index = this.listView.GetSelectedIndex();
				if ( 0 <= index && index < this.listView.Items.Count )
					this.SelectModule( index );
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		// <summary>
		// 選択した時の共有処理メソッド
		// </summary>
		// <param name="index">リストビューの選択行</param>
		private void SelectModule( int index )
		{
			// 入力エラーの場合は何もしない
			if( !this.CheckInputData() )
				return;
			// On Yes, the pending input goes to m_BuffSelectedIndex, the row being left, not the
			// newly chosen index. Before any row was selected that index is -1, and SetData
			// ignores it.
			if ( CheckDiffData() )
			{
				if ( DialogResult.Yes == MesBox.Show( XSectionResource.QueMes_PoleDataUpdate, MessageBoxIcon.Question ) )
				{
					this.SetData( this.m_BuffSelectedIndex );
					this.SetViewData( index );
				}
				else
					this.SelectLine( index );
			}
			else
				this.SelectLine( index );
		}
		// <summary>
		// 選択に行う共通部分
		// </summary>
		// <param name="index">選択行</param>
		private void SelectLine( int index )
		{
			// GetData refreshes the boxes and buffers first, so CheckDiffData reports no change
			// until the user edits again.
			this.GetData( index );
			this.listView.ScrollToSelectedItems( index );
			// 対応するラインを選択
			this.SelectLine( this.m_ListPoleMapData[index] );
			// 他の選択線は非選択に
			this.UnSelectLine( index );

			this.m_BuffSelectedIndex = index;
		}
		// <summary>
		// CADコントロール線を選択した時に発生するイベントメソッド
		// </summary>
		// <param name="sender">object型</param>
		// <param name="e">CadControl.SelectEntityEventArgs型</param>
		private void Event_CadControl_SelectEntity( object sender, CadControl.SelectEntityEventArgs e )
		{
			try
			{
				// Only the first line entity in the picked set is handled; other entity types are
				// skipped because only drawn lines map to list rows.
				foreach ( var entity in e.EntityList )
				{
					// 現在CAD上に存在しているデータを参考にして幅、高さを決めるのでラインエンティティのみ
					if ( entity != null && entity.Type == CadEntity.EntityType.Line )
					{
						CadLineEntity lt = new CadLineEntity( new Coordinate(), new Coordinate() );
						lt = (CadLineEntity)entity;
						this.SelectEntity_Line( lt );
						break;
					}
				}
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		// <summary>
		// 線を選択した作時の処理メソッド
		// </summary>
		// <param name="lt">選択線データ</param>
		private void SelectEntity_Line( CadLineEntity lt )
		{
			for ( int index = 0; index < this.m_ListPoleMapData.Count; index++ )
			{
				// Compares the picked entity with the one DrawData stored for each row; the pick
				// sound plays only when a row matches.
				if ( this.m_ListPoleMapData[index].CadLineEntity == lt )
				{
					SelectModule( index );
					this.Sound_Pic();
					break;
				}
			}
		}
		// <summary>
		// 指定の線以外を非選択状態にする
		// </summary>
		// <param name="index">指定線</param>
		private void UnSelectLine( int index )
		{
			// Only rows still flagged as selected are redrawn, which avoids an EditEntity call for
			// lines already in the unselected colour.
			for ( int i = 0; i < this.m_ListPoleMapData.Count; i++ )
			{
				if ( i != index )
				{
					PoleMapData data = this.m_ListPoleMapData[i];
					if ( data.SelectFlag )
					{
						this.UnSelectLine( data );
					}
				}
			}
		}
		// <summary>
		// 線を選択状態にする
		// </summary>
		// <param name="data">選択線データ</param>
		private void SelectLine( PoleMapData data )
		{
			data.SelectFlag = true;
			// Colour number 1 marks the selected line and 5 (in UnSelectLine) an unselected one;
			// EditEntity pushes the change to the drawing.
			data.CadLineEntity.ColorNumber = 1;
			this.m_CadDraw.EditEntity( data.CadLineEntity );
		}
		// <summary>
		// 線を非選択状態にする
		// </summary>
		// <param name="data">選択線データ</param>
		private void UnSelectLine( PoleMapData data )
		{
			data.SelectFlag = false;
			data.CadLineEntity.ColorNumber = 5;
			this.m_CadDraw.EditEntity( data.CadLineEntity );
		}
		// <summary>
		// CADコントロール線選択音再生メソッド
		// </summary>
		private void Sound_Pic()
		{
			Sound sound = new Sound( Sound.CommonSound.Pic );
			sound.Play();
		}
		// <summary>
		// モジュール終了音再生メソッド
		// </summary>
		private void Sound_Fail()
		{
			Sound sound = new Sound( Sound.CommonSound.Fail );
			sound.Play();
		}
		// <summary>
		// メニューの終了メニュークリック時に発生するイベントメソッド
		// </summary>
		// <param name="sender">object型</param>
		// <param name="e">EventArgs型</param>
		protected override void OnMenuItemEndClick( object sender, EventArgs e )
		{
			try
			{
				// After confirmation, CloseAll(true) closes this form along with the rest of the
				// module.
				if ( XSecEditData.AskEndModule() )
				{
					this.CloseAll( true );
				}
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		// <summary>
		// アクティブ時に発生するイベントメソッド
		// </summary>
		protected override void OnActivated()
		{
			try
			{
				base.OnActivated();
				// Each activation reloads the offsets for m_Data.Index from the database. This
				// replaces any in-memory commits not yet saved and clears m_EditFlag.
				if ( this.m_Data.ListAllData == null )
					return;

				int index = this.m_Data.Index;
				if ( 0 <= index && index < this.m_Data.ListAllData.Count )
				{
					int xmeasurepntid = this.m_Data.ListAllData[index].XMeasureTapeOffset.XMeasurePntID;
					List<XMeasureTapeOffset> list = this.m_Data.XMeasureControl.GetXMeasureTapeOffsetListFromDB( xmeasurepntid );
					this.m_ListPoleMapData.Clear();
					foreach ( XMeasureTapeOffset data in list )
					{
						PoleMapData mapdata = new PoleMapData();
						mapdata.XMeasureTapeOffset = data;
						this.m_ListPoleMapData.Add( mapdata );
					}
					this.SetViewData( 0 );
					m_EditFlag = false;
				}
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		// <summary>
		// 画面に表示するメソッド
		// </summary>
		// <param name="index">リストビュー選択行</param>
		private void SetViewData( int index )
		{
			// Order matters: DrawData must run before SelectLine because SelectLine recolours the
			// CadLineEntity that DrawData assigns.
			this.AddList();
			this.DrawData();
			this.SelectLine( index );
		}
		// <summary>
		// リストビューデータ追加メソッド
		// </summary>
		private void AddList()
		{
			// Rows are rebuilt in list order, so a list-view index equals an index into
			// m_ListPoleMapData.
			this.listView.Items.Clear();
			foreach ( PoleMapData data in this.m_ListPoleMapData )
			{
				Distance width = data.XMeasureTapeOffset.OffsetW;
				Distance height = data.XMeasureTapeOffset.OffsetH;
				this.listView.AddList( new object[] { string.Empty, width, height } );
			}
		}
		// <summary>
		// データ取得メソッド
		// </summary>
		// <param name="index">リストビュー選択行</param>
		private void GetData( int index )
		{
			if ( 0 <= index && index < this.m_ListPoleMapData.Count )
			{
				// Loads the row into both boxes and resets the buffers, so the row counts as
				// unchanged; out-of-range indexes leave everything untouched.
				this.comboBox_Height.Data = this.m_ListPoleMapData[index].XMeasureTapeOffset.OffsetH;
				this.comboBox_Width.Data = this.m_ListPoleMapData[index].XMeasureTapeOffset.OffsetW;
				this.m_BuffHeight = this.comboBox_Height.Data;
				this.m_BuffWidth = this.comboBox_Width.Data;
			}
		}
		// <summary>
		// データ保存メソッド
		// </summary>
		// <param name="index">リストビュー選択行</param>
		private void SetData( int index )
		{
			// Besides updating the offset, this pushes both values onto the combo-box stacks and
			// marks the form as edited.
			if ( 0 <= index && index < this.m_ListPoleMapData.Count )
			{
				this.m_ListPoleMapData[index].XMeasureTapeOffset.OffsetH = this.comboBox_Height.Data;
				this.m_ListPoleMapData[index].XMeasureTapeOffset.OffsetW = this.comboBox_Width.Data;
				this.m_BuffHeight = this.comboBox_Height.Data;
				this.m_BuffWidth = this.comboBox_Width.Data;
				this.comboBox_Height.WriteStack();
				this.comboBox_Width.WriteStack();
				this.m_EditFlag = true;
			}
		}
		// <summary>
		// CAD線描画メソッド
		// </summary>
		private void DrawData()
		{
			// The temporary layer is deleted and recreated so each redraw starts with no old
			// lines.
			this.m_CadDraw.DeleteLayer( "PoleTemp" );
			this.m_CadDraw.CreateLayer( "PoleTemp", true );

			// Each segment starts where the previous one ended. For example, offsets (W=2, H=1)
			// and (W=3, H=2) give points (0,0)→(1,2)→(3,5), because the running x adds OffsetH and
			// the running y adds OffsetW.
			Distance cpW = 0, cpH = 0;
			List<SurveyCoordinate> list = new List<SurveyCoordinate>();
			// ポール表示
			foreach ( PoleMapData data in this.m_ListPoleMapData )
			{
				SurveyCoordinate st = new SurveyCoordinate( cpW, cpH, 0.0 );
				list.Add( st );

				cpW = cpW + data.XMeasureTapeOffset.OffsetH;
				cpH = cpH + data.XMeasureTapeOffset.OffsetW;
				SurveyCoordinate ed = new SurveyCoordinate( cpW, cpH, 0.0 );
				// 各PoleMapDataのCoordを設定
				data.Coord = ed;
				list.Add( ed );

				this.m_CadDraw.DrawPoint( ed );
				// 各PoleMapDataのCadLineEntityを設定
				data.CadLineEntity = this.m_CadDraw.DrawLine( st, ed );
			}
			// The view is zoomed to all start and end points collected during the loop.
			this.m_CadDraw.ZoomWindow( list );
		}
		#region 各コントロールのイベント呼出元メソッド
		private void button_Ent_Click( object sender, EventArgs e )
		{
			this.Event_ButtonEnt_Click( sender, e );
		}
		private void button_Update_Click( object sender, EventArgs e )
		{
			this.Event_ButtonUpdate_Click( sender, e );
		}
		private void button_Close_Click( object sender, EventArgs e )
		{
			this.Event_ButtonClose_Click( sender, e );
		}
		private void listView_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			this.Event_ListView_SelectedIndexChanged( sender, e );
		}
		private void cadControl_SelectEntity( object sender, CadControl.SelectEntityEventArgs e )
		{
			this.Event_CadControl_SelectEntity( sender, e );
		}
		#endregion

		// <summary>
		// 使用中のリソースをすべてクリーンアップします。
		// </summary>
		// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && this.components != null )
			{
				this.components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// Besides layout, this wires button_Second to commit (Event_ButtonEnt_Click), OK to save
		/// and close (Event_ButtonUpdate_Click), and Cancel to close (Event_ButtonClose_Click).
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.cadControl = new CadControl();
			this.listView = new BaseListView( this.components );
			this.label_Width = new System.Windows.Forms.Label();
			this.comboBox_Width = new ComboBoxDistance( this.components );
			this.label_Height = new System.Windows.Forms.Label();
			this.comboBox_Height = new ComboBoxDistance( this.components );
			this.cadButtonControl = new CadButtonControl();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_Second
			// 
			this.button_Second.Text = "確定";
			this.button_Second.Visible = true;
			this.button_Second.Click += new System.EventHandler( this.button_Ent_Click );
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add( this.cadButtonControl );
			this.panel_Top.Controls.Add( this.comboBox_Height );
			this.panel_Top.Controls.Add( this.cadControl );
			this.panel_Top.Controls.Add( this.label_Height );
			this.panel_Top.Controls.Add( this.comboBox_Width );
			this.panel_Top.Controls.Add( this.label_Width );
			this.panel_Top.Controls.Add( this.listView );
			this.panel_Top.Size = new System.Drawing.Size( 631, 306 );
			// 
			// panel_Bottom
			// 
			this.panel_Bottom.Location = new System.Drawing.Point( 0, 312 );
			this.panel_Bottom.Size = new System.Drawing.Size( 240, 100 );
			// 
			// panel_Button
			// 
			this.panel_Button.Location = new System.Drawing.Point( 3, 418 );
			// 
			// cadControl
			// 
			this.cadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.cadControl.Location = new System.Drawing.Point( 329, 31 );
			this.cadControl.Name = "cadControl";
			this.cadControl.OperationMode = CadControl.OpeMode.Select;
			this.cadControl.ShowScale = true;
			this.cadControl.Size = new System.Drawing.Size( 268, 237 );
			this.cadControl.TabIndex = 1;
			this.cadControl.SelectEntity += new CadControl.SelectEntityHandler( this.cadControl_SelectEntity );
			// 
			// listView
			// 
			this.listView.Font = new System.Drawing.Font( "Tahoma", 11F );
			this.listView.Location = new System.Drawing.Point( 0, 31 );
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size( 331, 237 );
			this.listView.TabIndex = 0;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.SelectedIndexChanged += new System.EventHandler( this.listView_SelectedIndexChanged );
			// 
			// label_Width
			// 
			this.label_Width.Font = new System.Drawing.Font( "Tahoma", 11F );
			this.label_Width.Location = new System.Drawing.Point( 0, 8 );
			this.label_Width.Name = "label_Width";
			this.label_Width.Size = new System.Drawing.Size( 40, 20 );
			this.label_Width.TabIndex = 6;
			this.label_Width.Text = "幅:";
			this.label_Width.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// comboBox_Width
			// 
			this.comboBox_Width.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Width.Location = new System.Drawing.Point( 40, 3 );
			this.comboBox_Width.Name = "comboBox_Width";
			this.comboBox_Width.Null = true;
			this.comboBox_Width.Size = new System.Drawing.Size( 102, 26 );
			this.comboBox_Width.TabIndex = 2;
			// 
			// label_Height
			// 
			this.label_Height.Font = new System.Drawing.Font( "Tahoma", 11F );
			this.label_Height.Location = new System.Drawing.Point( 152, 8 );
			this.label_Height.Name = "label_Height";
			this.label_Height.Size = new System.Drawing.Size( 40, 20 );
			this.label_Height.TabIndex = 5;
			this.label_Height.Text = "高さ:";
			this.label_Height.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// comboBox_Height
			// 
			this.comboBox_Height.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Height.Location = new System.Drawing.Point( 195, 2 );
			this.comboBox_Height.Name = "comboBox_Height";
			this.comboBox_Height.Null = true;
			this.comboBox_Height.Size = new System.Drawing.Size( 102, 26 );
			this.comboBox_Height.TabIndex = 4;
			// 
			// cadButtonControl
			// 
			this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.TinyCadButton;
			this.cadButtonControl.CadControl = this.cadControl;
			this.cadButtonControl.DisplayRateVisible = false;
			this.cadButtonControl.Location = new System.Drawing.Point( 596, 31 );
			this.cadButtonControl.Name = "cadButtonControl";
			this.cadButtonControl.OperationMode = CadControl.OpeMode.Select;
			this.cadButtonControl.Size = new System.Drawing.Size( 32, 100 );
			this.cadButtonControl.TabIndex = 0;
			// 
			// XSecEditPoleForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size( 632, 453 );
			this.HelpContents = "surv_xsect_pole";
			this.MapTsIcon = MapTsType.Nothing;
			this.MenuItemEndVisible = true;
			this.Name = "XSecEditPoleForm";
			this.Text = "横断観測(ポール編集)";
			this.ButtonOKClick += new System.EventHandler( this.button_Update_Click );
			this.ButtonCancelClick += new System.EventHandler( this.button_Close_Click );
			this.panel_Top.ResumeLayout( false );
			this.panel_Button.ResumeLayout( false );
			this.ResumeLayout( false );
		}
		#endregion

	}
	// <summary>
	// 「横断ポール編集」の線データを定義する
	// </summary>
	internal class PoleMapData
	{
		// <summary>
		// 座標取得のために宣言
		// </summary>
		XMeasureTapeOffset m_TapeOffset = new XMeasureTapeOffset();
		/// <summary>
		/// DrawData overwrites this on every redraw with the end point of the row's segment.
		/// </summary>
		SurveyCoordinate m_Coord = new SurveyCoordinate();
		// 横断計測オフセットクラス
		public XMeasureTapeOffset XMeasureTapeOffset
		{
			get { return this.m_TapeOffset; }
			set { this.m_TapeOffset = value; }
		}
		// <summary>
		// 座標
		// </summary>
		public SurveyCoordinate Coord
		{
			get { return this.m_Coord; }
			set { this.m_Coord = value; }
		}
		// <summary>
		// CAD線データ
		// </summary>
		CadLineEntity m_CadLineEntity;
		/// <summary>
		/// Assigned by DrawData on every redraw; SelectEntity_Line matches picked CAD lines against
		/// it.
		/// </summary>
		public CadLineEntity CadLineEntity
		{
			get { return this.m_CadLineEntity; }
			set { this.m_CadLineEntity = value; }
		}
		// <summary>
		// 選択フラグ用
		// </summary>
		bool m_SelectFlag;
		/// <summary>
		/// Tracks which row's line is drawn in the selected colour, so UnSelectLine redraws only
		/// lines that need it.
		/// </summary>
		public bool SelectFlag
		{
			get { return this.m_SelectFlag; }
			set { this.m_SelectFlag = value; }
		}
	}
}
