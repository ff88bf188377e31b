/*
 * Runs one page of the resection station setup. The user picks a known point through the
 * coordinate combo box, list or map, sets a target height, measures it with the total station, and
 * repeats until a resection can be calculated. All handlers read and write one shared
 * StationSetupData: StationSetupTools does the checks and calculations, and CoordSelectModule owns
 * the point selection. OnPageLoad fills the combo box, restores the 2D/3D choice from the registry
 * and redraws, and OnActivated redraws each time the page becomes active. Each accepted
 * measurement is appended to ResectionArray, and Calc moves to the results page only when the
 * calculation succeeds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Data;

using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	internal sealed class ResectionPoints_CoordForm : BaseFormNextPrevPicture
	{
		private BaseButton button_Msr;
		private BaseButton button_Detail;
		private BaseButtonLap button_Calc;
		private System.ComponentModel.IContainer components;
		private BaseButton button_List;
		private ComboBoxDistance comboBox_HT;
		private ComboBoxString comboBox_Coord;
		private System.Windows.Forms.Label label_HT;
		private System.Windows.Forms.Label label_Coord;
		private BaseGroupBox groupBox;
		private BaseButton button_Map;
		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.MenuItem menuItem_Setting;
		private TSControl tsControl;
		private System.Windows.Forms.CheckBox checkBox_3D;

		/// <summary>
		/// Shared setup state that is passed to the tools, the measure helper and the results and
		/// detail pages, so all of them see the same observations.
		/// </summary>
		StationSetupData m_Data;
		CoordSelectModule m_CoordSelect;
		StationSetupTools m_Tools;
		/// <summary>
		/// The results and detail pages are created on first use and then reused for later visits.
		/// </summary>
		ResectionPoints_ResultsForm m_Results;
		ResectionPoints_DetailForm m_Resection_Detail;

		/// <summary>
		/// Gives the base form's generic buttons their roles here. This must run after
		/// InitializeComponent and before SetViewData, which reads these fields.
		/// </summary>
		void SetButtonInstance()
		{
			button_Detail = button_Third;
			button_Msr = button_Fourth;
			button_Calc = ButtonOK;
		}

		void comboBox_Coord_SelectedIndexChanged( object sender, EventArgs e )
		{
			Event_ComboBoxCoord_SelectedIndexChanged( sender, e );
		}

		void button_List_Click( object sender, EventArgs e )
		{
			Event_ButtonList_Click( sender, e );
		}

		void button_Map_Click( object sender, EventArgs e )
		{
			Event_ButtonMap_Click( sender, e );
		}

		void button_Msr_Click( object sender, EventArgs e )
		{
			Event_ButtonMsr_Click( sender, e );
		}

		void button_Calc_Click( object sender, EventArgs e )
		{
			Event_ButtonCalc_Click( sender, e );
		}

		void form_ButtonCancel_Click( object sender, EventArgs e )
		{
			Event_ButtonCancel_Click( sender, e );
		}

		void button_Detail_Click( object sender, EventArgs e )
		{
			Event_ButtonDetail_Click( sender, e );
		}

		void menuItem_Setting_Click( object sender, EventArgs e )
		{
			Event_MenuItemSetting_Click( sender, e );
		}

		void checkBox_3D_CheckStateChanged( object sender, EventArgs e )
		{
			Event_CheckBox3D_CheckStateChanged( sender, e );
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// comboBox_HT accepts target heights from -9.99 to 99.99. button_Third, button_Fourth and
		/// the base form's OK and Cancel events are routed to the Detail, Msr, Calc and Cancel
		/// handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ResectionPoints_CoordForm ) );
			this.groupBox = new BaseGroupBox();
			this.button_Map = new BaseButton();
			this.button_List = new BaseButton();
			this.comboBox_HT = new ComboBoxDistance( this.components );
			this.comboBox_Coord = new ComboBoxString( this.components );
			this.label_HT = new System.Windows.Forms.Label();
			this.label_Coord = new System.Windows.Forms.Label();
			this.labelMessage = new System.Windows.Forms.Label();
			this.menuItem_Setting = new System.Windows.Forms.MenuItem();
			this.tsControl = new TSControl( this.components );
			this.checkBox_3D = new System.Windows.Forms.CheckBox();
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.groupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox_Mes
			// 
			resources.ApplyResources( this.pictureBox_Mes, "pictureBox_Mes" );
			// 
			// textBox_Mes
			// 
			resources.ApplyResources( this.textBox_Mes, "textBox_Mes" );
			// 
			// button_First
			// 
			resources.ApplyResources( this.button_First, "button_First" );
			// 
			// button_Second
			// 
			resources.ApplyResources( this.button_Second, "button_Second" );
			// 
			// button_Third
			// 
			resources.ApplyResources( this.button_Third, "button_Third" );
			this.button_Third.Click += new System.EventHandler( this.button_Detail_Click );
			// 
			// button_Fourth
			// 
			resources.ApplyResources( this.button_Fourth, "button_Fourth" );
			this.button_Fourth.Click += new System.EventHandler( this.button_Msr_Click );
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add( this.checkBox_3D );
			this.panel_Top.Controls.Add( this.groupBox );
			this.panel_Top.Controls.Add( this.labelMessage );
			// 
			// BaseFormMenu
			// 
			this.BaseFormMenu.MenuItems.Add( this.menuItem_Setting );
			// 
			// groupBox
			// 
			this.groupBox.Controls.Add( this.button_Map );
			this.groupBox.Controls.Add( this.button_List );
			this.groupBox.Controls.Add( this.comboBox_HT );
			this.groupBox.Controls.Add( this.comboBox_Coord );
			this.groupBox.Controls.Add( this.label_HT );
			this.groupBox.Controls.Add( this.label_Coord );
			resources.ApplyResources( this.groupBox, "groupBox" );
			this.groupBox.Name = "groupBox";
			// 
			// button_Map
			// 
			this.button_Map.ButtonType = ButtonType.Normal;
			this.button_Map.Icon_Disable = null;
			this.button_Map.ImagePosition = ImagePosition.Left;
			resources.ApplyResources( this.button_Map, "button_Map" );
			this.button_Map.Name = "button_Map";
			this.button_Map.Click += new System.EventHandler( this.button_Map_Click );
			// 
			// button_List
			// 
			this.button_List.ButtonType = ButtonType.Normal;
			this.button_List.Icon_Disable = null;
			this.button_List.ImagePosition = ImagePosition.Left;
			resources.ApplyResources( this.button_List, "button_List" );
			this.button_List.Name = "button_List";
			this.button_List.Click += new System.EventHandler( this.button_List_Click );
			// 
			// comboBox_HT
			// 
			this.comboBox_HT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_HT.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources( this.comboBox_HT, "comboBox_HT" );
			this.comboBox_HT.Max = 99.99;
			this.comboBox_HT.Min = -9.99;
			this.comboBox_HT.Name = "comboBox_HT";
			this.comboBox_HT.Type = ComboBoxDistanceType.Default;
			// 
			// comboBox_Coord
			// 
			this.comboBox_Coord.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Coord.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Coord.JobDepend = true;
			resources.ApplyResources( this.comboBox_Coord, "comboBox_Coord" );
			this.comboBox_Coord.Name = "comboBox_Coord";
			this.comboBox_Coord.Null = true;
			this.comboBox_Coord.TwoByte = StringType.ASCII;
			this.comboBox_Coord.Type = ComboBoxStringType.PointName;
			this.comboBox_Coord.SelectedIndexChanged += new System.EventHandler( this.comboBox_Coord_SelectedIndexChanged );
			// 
			// label_HT
			// 
			resources.ApplyResources( this.label_HT, "label_HT" );
			this.label_HT.Name = "label_HT";
			// 
			// label_Coord
			// 
			resources.ApplyResources( this.label_Coord, "label_Coord" );
			this.label_Coord.Name = "label_Coord";
			// 
			// labelMessage
			// 
			resources.ApplyResources( this.labelMessage, "labelMessage" );
			this.labelMessage.Name = "labelMessage";
			// 
			// menuItem_Setting
			// 
			resources.ApplyResources( this.menuItem_Setting, "menuItem_Setting" );
			this.menuItem_Setting.Click += new System.EventHandler( this.menuItem_Setting_Click );
			// 
			// tsControl
			// 
			this.tsControl.SynchronizationObject = this;
			// 
			// checkBox_3D
			// 
			resources.ApplyResources( this.checkBox_3D, "checkBox_3D" );
			this.checkBox_3D.Name = "checkBox_3D";
			this.checkBox_3D.CheckStateChanged += new System.EventHandler( this.checkBox_3D_CheckStateChanged );
			// 
			// ResectionPoints_CoordForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = ButtonCancelType.Prev;
			this.ButtonOKType = ButtonOKType.Calc;
			resources.ApplyResources( this, "$this" );
			this.HelpContents = "stn_resect_obs";
			this.MapTsIcon = MapTsType.Nothing;
			this.MenuItemEndVisible = true;
			this.Name = "ResectionPoints_CoordForm";
			this.ButtonCancelClick += new System.EventHandler( this.form_ButtonCancel_Click );
			this.ButtonOKClick += new System.EventHandler( this.button_Calc_Click );
			this.panel_Top.ResumeLayout( false );
			this.panel_Bottom.ResumeLayout( false );
			this.panel_Button.ResumeLayout( false );
			this.groupBox.ResumeLayout( false );
			this.ResumeLayout( false );
		}

		/// <summary>
		/// Builds a fresh resection-type StationSetupData but leaves m_Tools and m_CoordSelect
		/// unset; only the public constructor creates them.
		/// </summary>
		private ResectionPoints_CoordForm()
		{
			InitializeComponent();
			m_Data = new StationSetupData();
			m_Data.StationSetupType = StationSetupType.ResectionPoints;
		}
		/// <summary>
		/// Order matters: m_Tools is built from the passed data, then InitializeComponent creates
		/// the controls that InitializeSelectCoord attaches to the selection module, then the
		/// button aliases are set before the icons load. Any exception is shown to the user and
		/// leaves the form partly built.
		/// </summary>
		public ResectionPoints_CoordForm(StationSetupData data)
		{
			try
			{
				m_Data = data;
				m_Tools = new StationSetupTools(data);

				InitializeComponent();

				InitializeSelectCoord();

				SetButtonInstance();

				SetIconButton();
			}
			catch ( Exception e )
			{
				ExceptionMessage.Show( e );
			}
		}

		void SetIconButton()
		{
			button_List.Icon = AppResources.LoadIcon( IconType.SelectList );
			button_Map.Icon = AppResources.LoadIcon( IconType.SelectMap );
		}

		/// <summary>
		/// Hands comboBox_Coord and the List and Map buttons to the selection module. Its OK event
		/// stores the chosen coordinate, and its second selection event routes road coordinate
		/// input through StationSetup.RoadOffset.
		/// </summary>
		void InitializeSelectCoord()
		{
			m_CoordSelect = new CoordSelectModule( m_Data.DataCenter );
			m_CoordSelect.ButtonOKClick += new EventHandler( coordSelect_ButtonOK_Click );
			m_CoordSelect.ComboBox = comboBox_Coord;
			m_CoordSelect.Controls.Add( button_List );
			m_CoordSelect.Controls.Add( button_Map );
			m_CoordSelect.SeachWay = CoordSelectModule.SearchWayDefine.SearchOnlyButtonOK;
			m_CoordSelect.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete( coordSelect_RoadCoordInput_Click );

			// The search is limited to control and BM points only when the data center does not
			// allow adding points and the data asks to mask those points.
			if ( !CoordSelectModule.IsAddData( m_Data.DataCenter ) && m_Data.IsMaskControlAndBMPoint )  //制御点含まない?
			{
				m_CoordSelect.SearchPointType = CoordSelectModule.Type.ControlAndBMPoint;  //登録点を検索
			}

		}

		//画面表示
		void SetViewData()
		{
			//後方交会法計算ボタン設定
			button_Calc.Enabled = m_Tools.CanResectionCalcButtonEnable();
			//点の登録ボタン設定
			button_Msr.Enabled = ( m_Data.ResectionArray.Count < 10 );
			//詳細ボタン
			button_Detail.Enabled = ( 1 <= m_Data.ResectionArray.Count );

			//3次元設定されているか
			if ( m_Data.Dimention == Dimention.Dimention_3D )
			{
				// Msr stays enabled only while fewer than 10 observations are stored, and Detail
				// needs at least one. In 3D mode the target height is enabled and reset to zero on
				// every redraw.
				comboBox_HT.Enabled = true;
				comboBox_HT.ReadStack_Height( (Distance)0d );
			}
			else
			{
				comboBox_HT.Enabled = false;
			}

			// ResectionPoints shows the resection help; every other setup type shows the X help
			// and also retitles the group box.
			if ( m_Data.StationSetupType == StationSetupType.ResectionPoints )
			{//Heading、Elevation計算(後方交会自由設置)
				this.textBox_Mes.Text = Resources.Help_Resedtion_Coord;
			}
			else
			{//Elevation計算(用XY任意設置)
				this.textBox_Mes.Text = Resources.Help_X_Coord;
				this.groupBox.Title = Resources.View_XCoord;
			}
			textBox_Mes.SelectionStart = 0;

			SetViewText();
		}
		/// <summary>
		/// With N stored observations the label asks for point N+1, so 2 stored gives point 3. For
		/// non-resection types with more than one observation it shows the calculating message
		/// instead.
		/// </summary>
		void SetViewText()
		{
			int view = m_Tools.GetResectionCount();
			// 器械点2点目、2回目以降なら
			if ( m_Data.StationSetupType != StationSetupType.ResectionPoints && 1 < view )
			{
				labelMessage.Text = Resources.Mes_Calculate;//計算中です
			}
			else
			{
				//器械点表示
				this.labelMessage.Text = string.Format( Resources.Format_ObservedPoint, view + 1 );
				//測定点ハンドプリズムを照準し、計測を選択します。
				this.labelMessage.Text = string.Format( Resources.Mes_MeasureTarget, this.labelMessage.Text );
			}
		}
		#region 既知点テキストボックス変更イベント
		//既知点テキストボックス変更があった時の処理
		void Event_ComboBoxCoord_SelectedIndexChanged( object sender, EventArgs e )
		{
			try
			{
				// Syncs the selection module's dimension with m_Data before the typed or picked
				// entry is resolved.
				if ( m_Data.Dimention == Dimention.Dimention_3D ) //標高
				{
					m_CoordSelect.Dimention = Dimention.Dimention_3D;
				}
				else
				{
					m_CoordSelect.Dimention = Dimention.Dimention_2D;
				}

				//新規入力なら登録画面表示 既知ならnullが戻る
				m_Data.CoordResection = m_CoordSelect.SelectedIndexChanged();
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		#endregion

		#region リストボタンイベント
		void Event_ButtonList_Click( object sender, EventArgs e )
		{
			try
			{
				// Stores the current target height before the list opens, and opens the list only
				// while CheckMaxSelect allows another point.
				comboBox_HT.WriteStack();

				if ( m_Tools.CheckMaxSelect() )
				{
					m_CoordSelect.SelectListCoord( this, m_Data.CoordResection );
				}
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		#endregion

		#region 地図ボタンイベント
		void Event_ButtonMap_Click( object sender, EventArgs e )
		{
			try
			{
				// Same steps as the list button, but the point is picked on the map.
				comboBox_HT.WriteStack();

				if ( m_Tools.CheckMaxSelect() )
				{
					m_CoordSelect.SelectMapCoord( this, m_Data.CoordResection );
				}
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		#endregion

		#region 座標情報の選択を終了するボタン押下イベント
		void coordSelect_ButtonOK_Click( object sender, EventArgs e )
		{
			try
			{
				// Takes the coordinate the module returned and refills the combo box with it so
				// that it shows as the current entry.
				m_Data.CoordResection = m_CoordSelect.SurveyCoordinate;

				m_CoordSelect.SetComboBoxItems( m_Data.CoordResection );
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}

		/// <summary>
		/// Returns RoadOffset's result for the coordinate passed by ref. If RoadOffset throws, the
		/// error is shown and false is returned.
		/// </summary>
		bool coordSelect_RoadCoordInput_Click( ref SurveyCoordinate coord )
		{
			bool ret = false;

			try
			{
				return StationSetup.RoadOffset( ref coord );
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}

			return ret;
		}

		#endregion

		#region 高さ受け渡しボタンイベント
		void Event_ButtonMsr_Click( object sender, EventArgs e )
		{
			try
			{
				//入力チェック(フォーカスあたずに直接ボタン押した場合値貰えないため)
				if ( !CheckInputData( m_Data.CoordResection ) )
				{
					this.comboBox_Coord.Focus();
					return;
				}
				//切り替え時のチェック後になければ登録画面
				m_Data.HeightTarget = comboBox_HT.Data;
				// The target height goes into m_Data, the combo's stack and TargetSetReg, and the
				// point entry is stacked, all before the measurement dialog opens.
				comboBox_HT.WriteStack();
				TargetSetReg.WriteCurrent( comboBox_HT.Data );
				comboBox_Coord.WriteStack( true );  //入力値保持

				//最大計測距離取得
				Distance dist = Distance.DataEmpty;
				// Stops without measuring if the maximum measuring distance cannot be obtained.
				if ( !m_Tools.GetMaxMeasureLength( tsControl, ref dist ) )
				{
					return;
				}

				StationSetupMSRTools msr = new StationSetupMSRTools( m_Data );
				//モード切替
				StationSetupMeasureForm.FixedModeType fixed_mode;
				if ( m_Data.StationSetupType == StationSetupType.ResectionPoints )//後方交会は切替できない
				{
					fixed_mode = StationSetupMeasureForm.FixedModeType.AngleDistance;
				}
				else
				{
					fixed_mode = StationSetupMeasureForm.FixedModeType.Distance;
				}
				// A personal job forces distance mode even for resection, overriding the choice
				// made above.
				if ( m_Data.DataCenter.JobInfo.JobType == JobType.PERSONAL_JOB )
				{
					fixed_mode = StationSetupMeasureForm.FixedModeType.Distance;
				}

				// Data is stored only when the dialog returns OK; otherwise the page is just
				// redrawn.
				if ( DialogResult.OK == msr.Msr( m_Data.CoordResection.PointName, Resources.TitleStationResectionPoints, fixed_mode ) )
				{
					//測定値受け取り OKなら
					if ( !GetMSRData( msr.TSRawData ) ) return;
					this.comboBox_Coord.SelectedIndex = -1;//切り替え時のチェックを抑止するため負数
					//Viewテキスト
					SetViewText();
					// For the X type, the second observation finishes the page: the X calculation
					// runs and, on success, the page closes with OK. On failure the handler
					// returns without redrawing.
					if ( m_Data.StationSetupType == StationSetupType.X
						&& m_Tools.GetResectionCount() == 2 )
					{//単点標定はH計算のみなので2つだけ
						//つぶれてる「計算中です」
						if ( !m_Tools.Calc_Resection_X( true, Resources.WarMes_NotCalc ) )
						{
							return;
						}
						CloseOK();
					}
				}
				SetViewData();//画面描画 
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}

		//入力チェック CLASSにしてはいない二度行う処理 
		bool CheckInputData( SurveyCoordinate coord )
		{
			//すでに最大まで設定されているか
			if ( !m_Tools.CheckMaxSelect() )
			{
				return false;
			}
			//登録している観測点があるか
			if ( m_Tools.GetResectionCount() == 0 )
			{
				// With no observations stored yet, the control/BM point usage flag is reset before
				// the first point is checked.
				m_Data.ResetIsUseControlAndBMPoint();
			}
			//計画座標が選択されているか(既知点の場合のみ)
			if ( !m_Tools.CheckSelectCoord( coord, Resources.WarMes_SelectKnownCoord ) )
			{
				return false;
			}
			//観測点に器械点がふくまれているかチェック
			if ( !m_Tools.CheckSameCoord( coord ) )
			{
				return false;
			}
			return true;
		}

		//測定値設定
		bool GetMSRData( TSRawData tsRawData )
		{
			//距離値が短ければ対策メッセージ表示
			if ( !m_Tools.CheckMeasureLength( tsRawData, tsControl ) )
			{
				// A too-short distance rejects the shot: nothing is added to ResectionArray, and
				// the caller returns before any redraw.
				return false;
			}
			//(地形データにもリファレンスこなければPPM補正していない)
			m_Data.TSRawData = tsRawData;
			//リストに登録
			m_Tools.Resection_AddData( tsRawData );

			// For these three types the target height goes back to 0 after each stored shot; other
			// types keep their value.
			switch ( m_Data.StationSetupType )
			{
				case StationSetupType.KnownPoint:
				case StationSetupType.ResectionPoints:
				case StationSetupType.X:
					//リストに登録後 測定値受け渡し後目標高は0
					comboBox_HT.ReadStack_Height( (Distance)0d );
					m_Data.HeightTarget = comboBox_HT.Data;
					break;
			}
			return true;
		}
		#endregion

		#region 後方交会ボタンイベント
		void Event_ButtonCalc_Click( object sender, EventArgs e )
		{
			try
			{
				//後方交会計算 成功すればtrue
				if ( !m_Tools.Calc_Resection_X( true, Resources.WarMes_NotCalc ) )
				{
					return;
				}
				// The 2D/3D choice is saved to the registry only after a successful calculation.
				WriteReg();
				//結果画面に移動
				MoveToThe_ResultPage();
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}

		void MoveToThe_ResultPage()
		{
			if ( m_Results == null )
			{
				m_Results = new ResectionPoints_ResultsForm( m_Data );
				Add( m_Results );
			}

			MoveToThePage( m_Results );
		}
		#endregion

		#region 終了ボタンイベント
		void Event_ButtonCancel_Click( object sender, EventArgs e )
		{
			try
			{
				//観測点が設定されていれば確認メッセージ
				if ( 0 < m_Data.ResectionArray.Count )
				{
					// When observations are present, answering No keeps everything; answering Yes
					// clears the list before all pages close.
					if ( MesBox.Show( Resources.Msg_ConfirmBack, MessageBoxIcon.Question ) == DialogResult.No )
					{
						return;
					}
					//データクリア
					m_Data.ResectionArray.Clear();
				}
				// Uses CloseAll(false), whereas the end-module menu path calls CloseAll(true).
				CloseAll( false );
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		#endregion

		#region 詳細ボタンイベント
		void Event_ButtonDetail_Click( object sender, EventArgs e )
		{
			try
			{
				if ( m_Data.ResectionArray.Count <= 0 )
				{
					MesBox.Show( Resources.WarMes_NotSurveyData, MessageBoxIcon.Warning );
					return;
				}
				if ( m_Resection_Detail == null )
				{
					m_Resection_Detail = new ResectionPoints_DetailForm( m_Data );
					Add( m_Resection_Detail );
				}

				MoveToThePage( m_Resection_Detail );
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		#endregion

		#region メニューアイテム イベント

		#region 設定メニュー
		void Event_MenuItemSetting_Click( object sender, EventArgs e )
		{
			try
			{
				using ( ResectionPoints_SettingForm setting = new ResectionPoints_SettingForm() )
				{
					// The settings dialog is modal and is disposed right afterwards; nothing from
					// it is read here.
					setting.ShowDialog();
				}
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		#endregion

		#region 3Ｄチェックボックスイベント
		void Event_CheckBox3D_CheckStateChanged( object sender, EventArgs e )
		{
			try
			{
				// The checkbox drives m_Data.Dimention, the height entry and the selection module
				// together.
				m_Data.Dimention = checkBox_3D.Checked ? Dimention.Dimention_3D : Dimention.Dimention_2D;
				comboBox_HT.Enabled = m_Data.Dimention == Dimention.Dimention_3D;
				m_CoordSelect.Dimention = m_Data.Dimention;

				if ( checkBox_3D.Checked )
				{
					// Turning 3D on reloads the current coordinate through its coord ID from the
					// data center.
					m_Data.CoordResection = CoordSelectModule.GetCoordinateAllListFromCoordID( m_Data.DataCenter, m_Data.CoordResection );
				}
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		#endregion

		protected override void OnMenuItemEndClick( object sender, EventArgs e )
		{
			try
			{
				if ( StationSetup.AskEndModule() )
				{
					CloseAll( true );
				}
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		#endregion

		protected override void OnActivated()
		{
			try
			{
				base.OnActivated();
				// Redraws on each activation, for example after returning from another page, so
				// labels and button states follow ResectionArray.
				SetViewData();
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}

		protected override void OnPageLoad()
		{
			try
			{
				// Order matters: ReadReg may fire CheckStateChanged and change m_Data.Dimention,
				// so it runs before SetViewData reads that value. The instrument height is reset
				// to 0 on every load.
				base.OnPageLoad();
				//切り替え時のチェック前もくらせる
				SetComboBoxItems();
				m_Data.HeightInstrument = (Distance)0d;
				ReadReg();
				//画面表示
				SetViewData();
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}

		#region 座標数値選択モジュールのComboBox用 IDを付与するか判定
		void SetComboBoxItems()
		{
			List<string> add_object = new List<string>();
			add_object.Clear();

			if ( CoordSelectModule.IsAddData( m_Data.DataCenter ) )
			{
				// 新点名追加
				add_object.Add( AppResources.ComboBox_NewPoint );

				// 道路座標が有効なら
				if ( m_Data.DataCenter.Horizontal.HorizontalID != 0 )
				{
					// The road coordinate entry is offered only when the data center has a nonzero
					// HorizontalID.
					add_object.Add( AppResources.ComboBox_RoadCoordPoint );
				}
			}
			// Extra entries are added only when the data center allows new points; the target
			// height then resets to 0 and the point entry is restored from
			// StationSetup.StackCoordResection.
			this.comboBox_Coord.SetAddString( add_object );

			//目標高初期値
			comboBox_HT.ReadStack_Height( (Distance)0d );
			//切り替わる前の座標
			comboBox_Coord.ReadStack( StationSetup.StackCoordResection, string.Empty );

		}

		#region レジストリの操作
		//レジストリから読む
		void ReadReg()
		{
			// A stored 0 means 3D, and 0 is also the default, so a missing value starts in 3D.
			// WriteReg uses the same mapping, writing 0 for checked and 1 for unchecked.
			int chk3D = (int)RegistryMgr.GetValue( StationSetup.RegRoot,
												   StationSetup.RegDimention,
												   0 );
			this.checkBox_3D.Checked = chk3D == 0;
		}
		//レジストリに書き込む
		void WriteReg()
		{
			int chk3D = checkBox_3D.Checked ? 0 : 1;
			RegistryMgr.SetValue( StationSetup.RegRoot, StationSetup.RegDimention, chk3D );
		}
		#endregion
		#endregion
		#region 描画
		protected override void OnPaintDraw( DrawDraw draw )
		{
			try
			{
				// Drawing errors are shown to the user rather than propagating out of the paint
				// path.
				StationSetupDraw.Draw( draw, m_Data, false );

			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		#endregion

	}
}
