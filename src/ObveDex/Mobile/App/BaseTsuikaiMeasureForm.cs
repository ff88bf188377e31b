/*
 * Runs one instrument-driven "Tsuikai" measurement screen on top of BaseMeasureForm and keeps its
 * result in one shared TsuikaiTSRawData object. A measure click is debounced and then starts a
 * distance measurement through the instrument, or opens a manual-entry dialog when the debug
 * setting is not Release. Each GetDistData event from OnEdmDataReceived fills that object: the
 * first reading sets angles, slope distance and metadata, and an optional second reading sets the
 * second slope distance. Once Dokuteisuu says enough readings have arrived, the MeasureCompleted
 * event fires. ToString, SetAngleData and SetDistanceData turn the shared object into display
 * slots of ListDspData entry 4, whose titles and visible rows are chosen by DokuteisuuView from
 * four stored item settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 観測追加計測フォーム用基底フォームクラス。
	/// </summary>
	/// <remarks>
	/// 観測追加計測に関わる共通機能を実装する基底フォームクラス。
	/// このクラスを継承して具体的な観測追加計測フォームの機能を実装する。
	/// </remarks>
	public class BaseTsuikaiMeasureForm : BaseMeasureForm
	{
		#region '05.11.21

		#region メンバ変数・定数
		/// <summary>
		/// Title state (survey type, count, face, back sight, measure way) that DrawFace1Title
		/// turns into the top message; it is created in the constructor and can be replaced through
		/// the Face2Title property.
		/// </summary>
		private Face2Title m_Title;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label_MessageSub;
		/// <summary>
		/// Shared result for the whole measurement; it is filled by the measuring path, redrawn by
		/// ToString, emptied by Clear, OnClearTSRawData and StartMsr, and passed as is to
		/// MeasureCompleted handlers.
		/// </summary>
		private TsuikaiTSRawData m_TsuikaiTSRawData = new TsuikaiTSRawData();
		/// <summary>
		/// Defaults to 1, so without a setter call a measurement completes after the first distance
		/// reading.
		/// </summary>
		private int m_Dokuteisuu = 1;
		/// <summary>
		/// Set by the first OnActivated so that the title lists are copied and the title is drawn
		/// only once.
		/// </summary>
		private bool m_Flag;

		/// <summary>ボタンメニュー項目「表示設定」。</summary>
		private System.Windows.Forms.MenuItem menuItem_VeiwItem;

		/// <summary>
		/// Item codes read from MeasureItemSetTsuikaiForm.Read and mapped with
		/// MeasureItemSetForm.IntToItemsType; slots 0 and 1 show angles and slots 2 and 3 show
		/// distances.
		/// </summary>
		private int m_TitleRegAngle1;
		private int m_TitleRegAngle2;
		private int m_TitleRegDist1;
		private int m_TitleRegDist2;

		private static Size m_F2FrameSize = new Size( 122, 43 );
		#endregion

		#region デリゲート・イベント
		/// <summary>角度変更を通知するデリゲート。</summary>
		public delegate void MeasureAngleChangedHandler( TSControl.TMeasureAngleData angleData );

		/// <summary>計測完了を通知するデリゲート。</summary>
		public delegate void MeasureCompletedHandler( TsuikaiTSRawData tsuikaiTSRawData );

		/// <summary>観測器の角度が変わった時に発生するイベント。</summary>
		public event MeasureAngleChangedHandler MeasureAngleChanged;

		/// <summary>観測追加計測が完了した時に発生するイベント。</summary>
		public event MeasureCompletedHandler MeasureCompleted;
		#endregion

		/// <summary>コンストラクタ。</summary>
		public BaseTsuikaiMeasureForm()
		{
			// The Station below is created after InitializeComponent and places the instrument at
			// (0,0,0), so the VD and HD values from SetDistanceData are computed for an instrument
			// at the origin.
			InitializeComponent();

			this.Station = new Station();
			this.Station.SetInstrumentCoordinate( new Coordinate( 0d, 0d, 0d ) );

			ViewMsrType = ViewMsrControl.ViewType.Tsuikai;
			this.pictureBox_Title4.Visible = true;
			ViewControl.ControlView.Visible = this.button_View.Visible;

			m_Title = new Face2Title();
			m_Title.RefreshClick += new EventHandler( OnRefreshFace2Title );

			m_BtnTool.TargetSetCorrectionReadOnly = true;

			// The frequency is read only on Windows CE, the same condition under which
			// CheckClickTime divides by m_Freq.
			if( Environment.OSVersion.Platform == PlatformID.WinCE )
			{
				QueryPerformanceFrequency( ref m_Freq );
			}
		}

		/// <summary>観測追加観測データを取得します。</summary>
		/// <value>
		/// 観測追加観測データ（観測追加観測データクラス）が返ります。
		/// </value>
		/// <remarks>観測追加観測データを取得します。</remarks>
		public TsuikaiTSRawData TsuikaiTSRawData
		{
			get
			{
				return m_TsuikaiTSRawData;
			}
		}

		/// <summary>観測追加画面に表示する計測データをクリアします。</summary>
		/// <remarks>観測追加画面に表示する計測データをクリアします。</remarks>
		public void ClearDispData()
		{
			//計測データはあるが結果画面を表示していない
			if(CheckAngleReDraw( false ))
			{
				//計測データをリストから削除
				for(int i=0;i<ListDspData.Count;i++)
				{
					// Every display entry loses its measured values and info text, not only entry
					// 4; the current instrument angles are then written back so the screen shows
					// live angles without a distance.
					ListDspData[i].ListMsrDataEmpty();
					ListDspData[i].ListInfoEmpty();
				}

				TSControl.TMeasureAngleData angleData = tsControl.MeasureAngleData;
				this.TsuikaiTSRawData.SetAngle( angleData.HA, angleData.VA );
				ToString( this.TsuikaiTSRawData );
				CreateViewString( this.TsuikaiTSRawData );
				SetDataString();
			}
		}

		/// <summary>計測データ情報を完全にクリアします。</summary>
		/// <remarks>計測データ情報を完全にクリアします。</remarks>
		public void Clear()
		{
			// The Tsuikai data is emptied before base.Clear runs.
			m_TsuikaiTSRawData.Empty();

			base.Clear();
		}

		/// <summary>計測データ情報完全クリア処理</summary>
		/// <remarks>観測追加計測時は観測追加の計測データもクリアする</remarks>
		internal override void OnClearTSRawData()
		{
			// The base data is cleared first and the Tsuikai result is emptied after it, so a full
			// clear never leaves a stale Tsuikai reading behind.
			base.OnClearTSRawData();

			m_TsuikaiTSRawData.Empty();
		}

		/// <summary>計測データ情報クリア処理</summary>
		/// <remarks>観測器の角度が変わって再描画する場合のみ対応する</remarks>
		internal override void OnClear()
		{
			//計測終了していない場合は現在の観測値を取得して再描画
			//計測終了している場合は計測データの角度が変っても計測データの表示を更新しない
			if(!MeasureOK && CheckAngleReDraw(true))
			{
				// Only before a measurement finishes; once MeasureOK is true, turning the
				// instrument no longer changes the shown result.
				GetAngleDataAndSetDataString();
			}
		}

		#region 観測系タイトルバー関連

		protected void ShowRecordedMessageMain( string message, string caption )
		{
			// The flag stays set while the message is shown, so the display toggle can't change in
			// that time; after it is cleared, the live angles are redrawn if CheckAngleReDraw
			// allows it.
			Face2DrawBlockFlag = true; //表示トグル変更禁止

			MesBoxTimerForm.ShowRecordedMessage( message, caption );

			Face2DrawBlockFlag = false; //表示トグル変更許可

			if(CheckAngleReDraw( true ))
			{
				GetAngleDataAndSetDataString();
			}

		}

		/// <summary>表示トグルを変更させずに警告表示させる</summary>
		/// <param name="Face1Message"></param>
		/// <param name="Face2Message"></param>
		protected void BothFaceFormShowWarinig( string Face1Message, string Face2Message )
		{
			// Only Face1Message is shown; the same block-flag bracketing as
			// ShowRecordedMessageMain keeps the display toggle fixed during the dialog.
			Face2DrawBlockFlag = true; //表示トグル変更禁止

			MesBox.Show( Face1Message, MessageBoxIcon.Warning );

			Face2DrawBlockFlag = false; //表示トグル変更許可
		}

		/// <summary>点名を描画します。</summary>
		protected void Face2DrawPointName()
		{
			// OnFace2DrawName is overridden as empty further down, so this call does nothing
			// unless a subclass overrides it again.
			OnFace2DrawName();
		}

		#endregion

		#region 計測時間判定用関連
		[DllImport("CoreDll.dll")]
		private static extern short QueryPerformanceCounter(ref long x);
		[DllImport("CoreDll.dll")]
		private static extern short QueryPerformanceFrequency(ref long x);

		/// <summary>
		/// Performance-counter ticks per second, and the counter value from the last call to
		/// CheckClickTime; m_Before starts at 0, so the first click always passes.
		/// </summary>
		private long m_Freq;
		private long m_Before;

		/// <summary>
		/// 連続クリック判定
		/// </summary>
		/// <param name="waitTime">許容計測開始時間</param>
		/// <returns></returns>
		protected bool CheckClickTime( int waitTime )
		{
			// On other platforms every click is accepted.
			if( Environment.OSVersion.Platform == PlatformID.WinCE )
			{
				long elapsedTime = 0;
				QueryPerformanceCounter( ref elapsedTime );
				// Elapsed milliseconds: with m_Freq 1,000,000 and a counter rise of 400,000 this
				// gives 400, which is below a waitTime of 1000, so the click is rejected.
				long period = ( elapsedTime - m_Before ) * 1000 / m_Freq;
				
				// The time is stored even when the click is rejected, so a run of clicks each
				// under waitTime apart is rejected all the way through.
				m_Before = elapsedTime; // 今回の計測時間
				
				if( period < waitTime )
				{
					return false;
				}
			}
			return true;
		}
		#endregion
		#endregion

		#region 観測ボタンフォーム
		/// <summary>
		/// Last value passed to the Dokuteisuu setter (starts at 0), and a flag that tells
		/// OnActivated to redraw the titles; OnActivated clears the flag after use.
		/// </summary>
		int m_DokuteisuuBack;
		bool m_DokuteisuuChanged;
		/// <summary>
		/// 観測方法
		/// </summary>
		public int Dokuteisuu
		{
			set
			{
				// All three fields are set even while the button-tool message box is visible; then
				// only the redraw is skipped, and m_DokuteisuuChanged lets OnActivated do it
				// later.
				m_Doktsu = value;
				m_Dokuteisuu = value;
				m_DokuteisuuChanged = true;

				//計測中は表示変えないがデータを保持
				if( !m_BtnTool.MessageBox.Visible )
				{
					//同じ値が変わらないように
					if( value != m_DokuteisuuBack )
					{
						OnFace2MeasureDataCrear();
						DokuteisuuView( value );
						SetTitleString( true );
						OnFace2DrawTitleString();
					}
					OnFace2DrawFunctionKey();
					SetDataString();
					SetTitleIcon();
				}
				// Updated on every call, so the title rebuild runs only when the value differs
				// from the one set before, for example 1 then 2, but not 2 then 2.
				m_DokuteisuuBack = value;
			}

			get
			{
				return m_Dokuteisuu;
			}
		}

		/// <summary>
		/// 観測方法による表示項目の変更
		/// </summary>
		/// <param name="input"></param>
		private void DokuteisuuView( int input )
		{
			// Works on display entry 4 only and assumes ListDspData already holds it; slots 0 and
			// 1 always get angle titles from the stored settings.
			int iList = 4; //単独点(2コマシフト）
			//HD,VDの場合
			//単独
			ListDspData[iList].ListTitleF1[0] = TitleF1_Angle1;
			ListDspData[iList].ListTitleF2[0] = TitleF2_Angle1;
			ListDspData[iList].ListTitleF1[1] = TitleF1_Angle2;
			ListDspData[iList].ListTitleF2[1] = TitleF2_Angle2;

			// The values 0, 1 and 2 choose how many distance rows are shown: none, one (slot 2) or
			// two (slots 2 and 3); any other value is handled like 0.
			switch (input)
			{
				case 0: // 器械点
				default:
					{
						ListDspData[iList].ListTitleF1[2] = string.Empty;
						ListDspData[iList].ListTitleF2[2] = MeasureDataTool.Title.None;
						ListDspData[iList].ListViewType[2] = MeasureDataTool.MeasureViewType.None;
						ListDspData[iList].ListViewType[3] = MeasureDataTool.MeasureViewType.None;

						this.label_Title3.Visible = false;
						this.label_Data3.Visible = false;
						this.pictureBox_Title3.Visible = false;

						this.label_Title4.Visible = false;
						this.label_Data4.Visible = false;
						this.pictureBox_Title4.Visible = false;
					}
					break;
				case 1: // 準後視
					{
						ListDspData[iList].ListTitleF1[2] = TitleF1_Dist;
						ListDspData[iList].ListTitleF2[2] = TitleF2_Dist;
						ListDspData[iList].ListViewType[2] = MeasureDataTool.MeasureViewType.Tsuikai_DistanceSD;
						ListDspData[iList].ListViewType[3] = MeasureDataTool.MeasureViewType.Tsuikai_DistanceSD;

						this.label_Title3.Visible = true;
						this.label_Data3.Visible = true;
						this.pictureBox_Title3.Visible = true;

						this.label_Title4.Visible = false;
						this.label_Data4.Visible = false;
						this.pictureBox_Title4.Visible = false;
					}
					break;
				case 2: // 二方向
					{
						ListDspData[iList].ListTitleF1[2] = TitleF1_Dist1;
						ListDspData[iList].ListTitleF2[2] = TitleF2_Dist1;
						ListDspData[iList].ListViewType[2] = MeasureDataTool.MeasureViewType.Tsuikai_DistanceSD;
						ListDspData[iList].ListTitleF1[3] = TitleF1_Dist2;
						ListDspData[iList].ListTitleF2[3] = TitleF2_Dist2;
						ListDspData[iList].ListViewType[3] = MeasureDataTool.MeasureViewType.Tsuikai_DistanceSD;

						this.label_Title3.Visible = true;
						this.label_Data3.Visible = true;
						this.pictureBox_Title3.Visible = true;

						this.label_Title4.Visible = true;
						this.label_Data4.Visible = true;
						this.pictureBox_Title4.Visible = true;
					}
					break; 
			}
		}

		#region 角監視
		private string TitleF1_Angle1
		{
			get
			{
				return GetTitleF1_Angle( m_TitleRegAngle1 );
			}
		}
		/// <summary>
		/// Any item type other than HA gets the VA label; GetTitleF2_Angle makes the same choice
		/// for the enum title.
		/// </summary>
		private static string GetTitleF1_Angle( int input )
		{
			MeasureDataTool.MeasureViewItemsType vType = MeasureItemSetForm.IntToItemsType( input );
			switch (vType)
			{
				case MeasureDataTool.MeasureViewItemsType.HA:
					return Properties.Resources.Items_HA;

				default://case MeasureDataTool.MeasureViewItemsType.VA:
					return Properties.Resources.Items_VA;
			}
		}

		private string TitleF1_Angle2
		{
			get
			{
				return GetTitleF1_Angle( m_TitleRegAngle2 );
			}
		}

		private MeasureDataTool.Title TitleF2_Angle1
		{
			get
			{
				return GetTitleF2_Angle( m_TitleRegAngle1 );
			}
		}
		private static MeasureDataTool.Title GetTitleF2_Angle( int input )
		{
			MeasureDataTool.MeasureViewItemsType vType = MeasureItemSetForm.IntToItemsType( input );
			switch (vType)
			{
				case MeasureDataTool.MeasureViewItemsType.HA:
					return MeasureDataTool.Title.HA;

				default://case MeasureDataTool.MeasureViewItemsType.VA:
					return MeasureDataTool.Title.VA;
			}
		}
		private MeasureDataTool.Title TitleF2_Angle2
		{
			get
			{
				return GetTitleF2_Angle( m_TitleRegAngle2 );
			}
		}

		#endregion
		#region 距離監視(単独点・二方向)
		// 単独点・二方向
		private string TitleF1_Dist
		{
			get
			{
				return GetTitleF1_Distance( m_TitleRegDist1 );
			}
		}

		/// <summary>
		/// VD and SD map to their own labels and every other item type maps to HD;
		/// GetTitleF2_Distance makes the same choice for the enum title.
		/// </summary>
		private static string GetTitleF1_Distance( int input )
		{
			MeasureDataTool.MeasureViewItemsType vType = MeasureItemSetForm.IntToItemsType( input );
			switch (vType)
			{
				case MeasureDataTool.MeasureViewItemsType.VD:
					return Properties.Resources.Items_VD;

				case MeasureDataTool.MeasureViewItemsType.SD:
					return Properties.Resources.Items_SD;

				default://case MeasureDataTool.MeasureViewItemsType.HD:
					return Properties.Resources.Items_HD;
			}
		}

		private string TitleF1_Dist1
		{
			get
			{
				string msg = GetTitleF1_Distance( m_TitleRegDist1 );
				msg += GetTitle_EndDist( false );
				return msg;
			}
		}

		private string TitleF1_Dist2
		{
			get
			{
				string msg = GetTitleF1_Distance( m_TitleRegDist2 );
				msg += GetTitle_EndDist( true );
				return msg;
			}
		}

		private MeasureDataTool.Title TitleF2_Dist
		{
			get
			{
				return GetTitleF2_Distance( m_TitleRegDist1 );
			}
		}
		private static MeasureDataTool.Title GetTitleF2_Distance( int input )
		{
			MeasureDataTool.MeasureViewItemsType vType = MeasureItemSetForm.IntToItemsType( input );
			switch (vType)
			{
				case MeasureDataTool.MeasureViewItemsType.VD:
					return MeasureDataTool.Title.VD;

				case MeasureDataTool.MeasureViewItemsType.SD:
					return MeasureDataTool.Title.SD;

				default://case MeasureDataTool.MeasureViewItemsType.HD:
					return MeasureDataTool.Title.HD;
			}
		}

		private MeasureDataTool.Title TitleF2_Dist1
		{
			get
			{
				return GetTitleF2_Distance( m_TitleRegDist1 );
			}
		}
		private MeasureDataTool.Title TitleF2_Dist2
		{
			get
			{
				return GetTitleF2_Distance( m_TitleRegDist2 );
			}
		}
		/// <summary>
		/// Suffix for the two-direction case: with distance settings SD and HD, slot 2 gets the SD
		/// label followed by "1" and slot 3 gets the HD label followed by "2".
		/// </summary>
		private static string GetTitle_EndDist( bool mode )
		{
			if( mode ) { return "2"; }
			else { return "1"; }
		}
		#endregion
		#region 決定ボタン
		/// <summary>
		/// Empty here; a derived form overrides it to draw its function keys when Dokuteisuu is
		/// set.
		/// </summary>
		protected virtual void OnFace2DrawFunctionKey() { }
		#endregion
		#endregion

		#region オーバーライドプロパティ
		/// <summary> 「測点情報」ボタンが操作された時の処理を行います。</summary>
		public void ShowTargetInfo()
		{
			m_BtnTool.ShowTargetInfo( this.TargetSetData );
		}
		/// <summary> 測量区分と測量命令に関するデータ</summary>
		/// <value>測量区分と測量命令に関するデータ（Face2Title）が戻ります</value>
		/// <remarks>
		/// 測量区分と測量命令に関するデータを返します。
		/// </remarks>
		protected Face2Title Face2Title
		{
			set
			{
				m_Title = value;
			}
			get
			{
				return m_Title;
			}
		}
		#endregion

		#region 計測画面ページ基底処理

		#region オーバライドメソッド

		/// <summary>
		/// フォームの「Load」イベントで実行される処理を行います。
		/// </summary>
		/// <remarks>継承されたクラスで処理をオーバライドできます。</remarks>
		protected override void OnPageLoad()
		{
			try{
				// The four item settings are read before base.OnPageLoad, so they are already
				// filled if the base processing reaches DokuteisuuView or ToString; any exception
				// is shown to the user and is not rethrown.
				MeasureItemSetTsuikaiForm.Read(out m_TitleRegAngle1, out m_TitleRegAngle2, out m_TitleRegDist1, out m_TitleRegDist2); // 観測追加測設定読み込み

				base.OnPageLoad();

				// 観測追加計測ではBaseの処理に加え追加設定を行う
				this.TargetSetData = TargetSetReg.ReadCurrent();
				
				// 計測値の自動保存を無効にする
				PreMeasureEnabled = false;
			}
			catch (Exception theException){
				ExceptionMessage.Show( theException );
			}
		}

		/// <summary> 計測フォームが有効化される時に発生するイベントハンドラ</summary>
		protected override void OnActivated()
		{
			base.OnActivated();

			// Points the shared display titles at entry 4's lists and draws the title once; later
			// activations skip this.
			if( !m_Flag )
			{
				int iList = 4; //観測追加
				DspData.ListTitleF1 = ListDspData[iList].ListTitleF1;
				DspData.ListTitleF2 = ListDspData[iList].ListTitleF2;

				OnRefreshFace2Title( this, EventArgs.Empty );

				m_Flag = true;
			}

			// 見出し更新
			//計測データはあるが結果画面を表示していない場合
			if( m_DokuteisuuChanged && CheckAngleReDraw( false ) )
			{
				OnFace2MeasureDataCrear();
				SetTitleString( true );
				SetDataString();
				SetTitleIcon();

				m_DokuteisuuChanged = false;
			}
		}

		/// <summary>観測エリア間の角度データを観測器から取得します。</summary>
		/// <remarks>
		/// 計測フォーム上の回転監視情報を更新します。
		/// 継承されたクラスで本メソッドをオーバライドして処理を実行できます。
		/// </remarks>
		protected override void OnAngleChanged()
		{
			// The angles are stored in the shared result every time; only the redraw depends on
			// CheckAngleReDraw, and MeasureAngleChanged handlers are notified either way.
			TSControl.TMeasureAngleData angleData = new TSControl.TMeasureAngleData();
			angleData = tsControl.MeasureAngleData;
			this.TsuikaiTSRawData.SetAngle( angleData.HA, angleData.VA );

			//表示無しの場合は再描画を行わない
			if(CheckAngleReDraw( true ))
			{
				ToString(this.TsuikaiTSRawData);
				SetDataString();
			}
			if (MeasureAngleChanged != null)
			{
				MeasureAngleChanged( angleData );
			}
		}
		#endregion

		#endregion

		#region 測定
		/// <summary>
		/// Number of distance readings taken since StartMsr reset it to 0; SetTSRawData uses it to
		/// tell the first reading from the second.
		/// </summary>
		private int m_MeasureCount;

		/// <summary>観測値の受信およびイベント通知を受けるデリゲートメソッド</summary>
		/// <param name="sender">このイベントハンドラを呼び出したオブジェクト</param>
		/// <param name="e">このイベントに関連する情報を格納しているオブジェクト</param>
		/// <remarks>
		/// 計測結果の斜距離および距離表示、計測結果のTSRawDataクラスを更新します。 
		/// </remarks>
		internal override void OnEdmDataReceived( object sender, MsrDistEventArgs e )
		{
			// Any start event clears MeasureOK and starts the blinking icon; GetDistData records a
			// reading; stop, reset and signal events change nothing here.
			switch (e.EventType)
			{
				case MsrDistEventType.StartAccMsr:			//計測開始
				case MsrDistEventType.StartNormalMsr:
				case MsrDistEventType.StartFastMsr:
					MeasureOK = false;
					ChangeIconSD();
					TitleIconBlink_Start();
					break;

				case MsrDistEventType.GetDistData:
					RDashIconBlink_Stop( false );
					SoundMeasure();
					SetTSRawData();
					break;

				case MsrDistEventType.StopMsr:
				case MsrDistEventType.ResetMsr:
				case MsrDistEventType.GetSignalData:
					//Do Nothing
					break;
			}

			return;
		}

		/// <summary>観測追加計測結果取得。</summary>
		/// <remarks>観測追加計測完了時に計測結果を取得して表示します。</remarks>
		private void SetTSRawData()
		{
			//観測追加のTSRawDataクラス(m_TsuikaiTSRawData)は基準点のTSRawDataクラス(m_TSRawData)を継承
			SetTSRawData( m_TsuikaiTSRawData );

			//観測追加用の表示データを作成
			ToString( m_TsuikaiTSRawData );

			// The shared result is stored and formatted before MeasureStopDist, so completion
			// handlers get the finished data; the count is raised only after that check.
			SetDataString();
			LabelDataRefresh();
			SetTitleIcon();
			MeasureStopDist();

			// Trace with Dokuteisuu 2: the first reading has count 0, no completion, and the count
			// becomes 1; the second reading stores SD2, sees count 1, completes, and the count
			// becomes 2.
			m_MeasureCount++;
		}

		/// <summary>観測追加計測完了時にパラメータをセットします</summary>
		/// <param name="tkTSRawData">観測値データクラス</param>
		private void SetTSRawData( TsuikaiTSRawData tkTSRawData )
		{
			// The value just built is replaced at once by the instrument's last distance data.
			TSControl.TMeasureDistData distData = new TSControl.TMeasureDistData();
			distData = tsControl.MeasureDistData;

			//1視準目の計測結果
			if( m_MeasureCount == 0 )
			{
				// The first reading sets angles, slope distance, the height from the view control,
				// temperature and pressure, accuracy, target kind and a UTC timestamp, and resets
				// the second slope distance to empty.
				tkTSRawData.SetData( distData.HA, distData.VA, distData.SD, ViewControl.ControlTargetHeight.Data );
				tkTSRawData.SetSlopeDistance2( Distance.DataEmpty );
				BaseMeasure.SetTempPress( tkTSRawData );
				tkTSRawData.SetAccuracy( this.TargetSetData.Accuracy ); // 精度保存対応
				tkTSRawData.SetTargetType( this.TargetSetData.TargetKind ); // 視準点の種類保存対応
				tkTSRawData.SetTimeStamp( DateTime.UtcNow ); // 計測保存日時
			}
			//2視準目の計測結果
			else
			{
				// Any later reading replaces only the second slope distance and leaves the first
				// reading's data as it is.
				tkTSRawData.SetSlopeDistance2( distData.SD );
			}
		}

		/// <summary>観測追加計測完了時に計測停止をします。</summary>
		private void MeasureStopDist()
		{
			// With Dokuteisuu 1 the first reading completes the measurement; with any other value
			// the measurement completes when the count is 1, which is the second reading because
			// the count is raised only after this call.
			if( Dokuteisuu == 1 )
			{
				MeasureOK = true;
				TitleIconBlink_Stop( false );

				TSControl.MeasureStopDist();

				ViewControl.EndMsr( this.TargetSetData, this.ButtonOK );

				if( MeasureCompleted != null )
				{
					MeasureCompleted( m_TsuikaiTSRawData );
				}
			}
			else if( m_MeasureCount == 1 )
			{
				// Same completion steps as above: mark the result as final, stop the blinking,
				// stop the instrument, end the view, and raise MeasureCompleted.
				MeasureOK = true;
				TitleIconBlink_Stop( false );
				
				TSControl.MeasureStopDist();

				ViewControl.EndMsr( this.TargetSetData, this.ButtonOK );

				if( MeasureCompleted != null )
				{
					MeasureCompleted( m_TsuikaiTSRawData );
				}
			}
		}
		#endregion

		#region メソッド



		protected override void OnButtonPreMsrEnableChanged() { return; }
		#endregion

		protected override void OnButtonMsrClick( object sender, EventArgs e )
		{
			Event_OnButtonMsrClick( sender, e );
		}

		protected override void OnButtonSetupClick( object sender, EventArgs e )
		{
			Event_OnButtonSetupClick( sender, e );
		}

		private void form_ButtonOK_Click( object sender, EventArgs e )
		{
			Event_ButtonOK_Click( sender, e );
		}

		private void form_Face2ButtonOK_Click( object sender, EventArgs e )
		{
			Event_Face2ButtonOK_Click( sender, e );
		}

		private void menuItem_VeiwItem_Click( object sender, EventArgs e )
		{
			Event_MenuItemViewItem_Click( sender, e );
		}

		private void Event_OnButtonMsrClick( object sender, EventArgs e )
		{
			try
			{
				// Clicks less than 1000 ms after the previous click are ignored on Windows CE.
				if(!CheckClickTime( 1000 ))
				{
					return;
				}

				//計測中
				if( tsControl.MeasureDistStatus.Measuring == TSControl.MeasuringType.Measuring )
				{
					// A click while the instrument is measuring acts as a cancel: it stops the
					// instrument, resets the view and clears all data, including the Tsuikai
					// result.
					TSControl.MeasureStopDist();
					ViewControl.Initialize( base.Visible, this.TargetSetData );
					TitleIconBlink_Stop( true );
					Clear(); // 観測追加計測をクリアする
				}
				else
				{
					EditPrismConst = false;
					StartMsr();
				}
			}
			catch( Exception exception )
			{
				ExceptionMessage.Show( exception );
			}
		}

		private void StartMsr()
		{
			// Resets the state that SetTSRawData and MeasureStopDist rely on, so each new
			// measurement starts again at the first reading.
			MeasureOK = false;
			m_MeasureCount = 0;
			m_TsuikaiTSRawData.Empty();
			// ActivatedFlag is turned off only for the length of Clear, then turned back on.
			ActivatedFlag = false; //2047 データ未記録警告基準点用処理をオフ
			Clear();
			ActivatedFlag = true; //2047

			DebugPrmIO debugPrm = new DebugPrmIO();
			debugPrm.Read();

			// Only the Bellerio communication path drives the instrument; every other CommWay
			// setting falls back to the typed-in dialog.
			if(debugPrm.CommWay == DebugWay.Release)
			{
				// BlockMsrConditionChanged is reset in finally, so it does not stay set if
				// MeasureStartDist throws.
				BlockMsrConditionChanged = true;
				try
				{
					MeasureStartDist( this.TargetSetData, Dokuteisuu );		//観測追加中は種別・器械高種別が変る場合がある
				}
				finally
				{
					BlockMsrConditionChanged = false;
				}
				ViewControl.StartMsr(1); // 計測中変更
			}
			else
			{
				MeasureStartDist_Manual();
			}
		}

		/// <summary>
		/// 手入力が選択された場合の処理。ダイアログを表示させます。
		/// </summary>
		private void MeasureStartDist_Manual()
		{
			// MeasureOK is already true while the dialog is open; after the dialog it is set to
			// true on OK and to false on cancel.
			MeasureOK = true;

			// 手入力ダイアログの表示
			using( MeasureManualTsuikaiForm form = new MeasureManualTsuikaiForm(Dokuteisuu) )
			{
				// On OK the dialog's data is copied in and written back through SetData and
				// SetSlopeDistance2, then the height is stacked and MeasureCompleted fires; either
				// way the display is refreshed after the dialog closes.
				if( DialogResult.OK == form.ShowDialog() )
				{
					// 計測完了時のパラメータセット
					m_TsuikaiTSRawData.Copy( form.TsuikaiTSRawData );

					m_TsuikaiTSRawData.SetData(
						m_TsuikaiTSRawData.HorizontalAngle,
						m_TsuikaiTSRawData.VerticalAngle,
						m_TsuikaiTSRawData.SlopeDistance,
						m_TsuikaiTSRawData.TargetHeight
						);

					m_TsuikaiTSRawData.SetSlopeDistance2( m_TsuikaiTSRawData.SlopeDistance2 );

					MeasureOK = true;

					ComboBox_HT.ReadStack(ComboBox_HT.Data);
					if (MeasureCompleted != null)
					{
						MeasureCompleted( m_TsuikaiTSRawData );
					}
					TitleIconBlink_Stop(false);
					ChangeIconSD();

					ViewControl.EndMsr( this.TargetSetData, this.ButtonOK );
				}
				else
				{
					MeasureOK = false;
					ViewControl.Initialize( base.Visible, this.TargetSetData );
				}

				ToString( m_TsuikaiTSRawData );
				SetDataString();
				SetTitleIcon();
			}
		}

		private void ToString( TsuikaiTSRawData input )
		{
			int iList = 4; //観測追加
			// Writes nothing unless ListDspData has at least five entries, so that index 4 exists;
			// SetAngleData and SetDistanceData rely on this check.
			if( ListDspData.Count > iList )
			{
				SetAngleData( 0, m_TitleRegAngle1, input );
				SetAngleData( 1, m_TitleRegAngle2, input );

				SetDistanceData( 2, m_TitleRegDist1, input );
				SetDistanceData( 3, m_TitleRegDist2, input );

				DspData.ListMsrF1Data = ListDspData[iList].ListMsrF1Data;
				DspData.ListMsrF2Data = ListDspData[iList].ListMsrF2Data;
			}
		}

		private void SetAngleData( int item, int titleRetAngle, TsuikaiTSRawData input )
		{
			int iList = 4; //単独点(2コマシフト）
			// Only HA and VA item types write a value; with any other type, the slot keeps
			// whatever value it had before.
			MeasureDataTool.MeasureViewItemsType vType = MeasureItemSetForm.IntToItemsType( titleRetAngle );
			switch (vType)
			{
				case MeasureDataTool.MeasureViewItemsType.HA:
					ListDspData[iList].SetMsrData( item, input.HorizontalAngle );
					break;

				case MeasureDataTool.MeasureViewItemsType.VA:
					ListDspData[iList].SetMsrData( item, input.VerticalAngle,
						AngleV0Direction );
					break;
			}
		}

		private void SetDistanceData( int item, int titleRegDist, TsuikaiTSRawData input )
		{
			// A temporary TSRawData holds the angles plus one slope distance, so Station can
			// compute vertical or horizontal distance from it.
			int iList = 4; //単独点(2コマシフト）
			TSRawData tsRawData = new TSRawData();
			tsRawData.SetAngle( input.HorizontalAngle, input.VerticalAngle );
			// Slot 2 uses the first slope distance and every other slot uses the second.
			Distance dist = item == 2 ? input.SlopeDistance : input.SlopeDistance2;
			tsRawData.SetSlopeDistance( dist );
			MeasureDataTool.MeasureViewItemsType vType = MeasureItemSetForm.IntToItemsType( titleRegDist );
			switch (vType)
			{
				case MeasureDataTool.MeasureViewItemsType.SD:
					ListDspData[iList].SetMsrData( item, tsRawData.SlopeDistance );
					break;
				case MeasureDataTool.MeasureViewItemsType.VD:
					Distance vd = Distance.DataEmpty;
					// An empty slope distance stays empty and is not passed to Station.
					if( tsRawData.SlopeDistance != Distance.DataEmpty )
					{
						vd = this.Station.GetTargetVerticalDistance( tsRawData );
					}
					ListDspData[iList].SetMsrData( item, vd );
					break;
				case MeasureDataTool.MeasureViewItemsType.HD:
					Distance hd = Distance.DataEmpty;
					if( tsRawData.SlopeDistance != Distance.DataEmpty )
					{
						hd = this.Station.GetTargetHorizontalDistance( tsRawData);
					}
					ListDspData[iList].SetMsrData( item, hd );
					break;
			}
		}

		private void Event_OnButtonSetupClick( object sender, EventArgs e )
		{
			try
			{
				//計測中か未計測で文字入力フォーカスありの場合データを保持する
				ComboBoxHT_StackTargetSet();

				// The current target height data is reloaded only when the setup dialog reports
				// that it saved.
				bool modAfter = TargetSetModule.TargetSetCurrent( true, TargetSetRecordWayVisible, TargetSetCorrectionReadOnly, false );
				//保存が行われている場合は器械高をリロード
				if( modAfter )
				{
					m_BtnTool.ReadCurrentTargetSetData();
				}
			}
			catch( Exception exception )
			{
				ExceptionMessage.Show( exception );
			}
		}

		private void Event_ButtonOK_Click( object sender, EventArgs e )
		{
			try
			{
				//計測中か未計測で文字入力フォーカスありの場合データを保持する
				ComboBoxHT_StackTargetSet();

				// If no measurement has finished, OK records the current angles, target height,
				// temperature and pressure, and a UTC timestamp, without a distance.
				if( MeasureOK == false )
				{
					GetAngleDataAndSetDataString();
					BaseMeasure.SetTempPress( this.TsuikaiTSRawData );
					m_TsuikaiTSRawData.SetTimeStamp( DateTime.UtcNow ); // 計測保存日時記録対応
				}
			}
			catch( Exception exception )
			{
				ExceptionMessage.Show( exception );
			}
		}

		private void GetAngleDataAndSetDataString()
		{
			//計測後回転エラー対応
			TSControl.TMeasureAngleData angleData = new TSControl.TMeasureAngleData();
			// The new TMeasureAngleData is replaced at once by the live angles; the height from
			// ComboBox_HT is stored as well, and the display is redrawn.
			angleData = tsControl.MeasureAngleData;
			this.TsuikaiTSRawData.SetAngle( angleData.HA, angleData.VA );
			this.TsuikaiTSRawData.SetTargetHeight( ComboBox_HT.Data );

			ToString( this.TsuikaiTSRawData );
			SetDataString();
		}

		private void Event_Face2ButtonOK_Click( object sender, EventArgs e )
		{
			// Forwards to the normal OK handling only when the OK button is both visible and
			// enabled.
			if( this.ViewControl.ControlOK.ControlBtn.Visible == true &&
				this.ViewControl.ControlOK.ControlBtn.Enabled == true )
			{
				Event_ButtonOK_Click( sender, e );
			}
		}

		private void Event_MenuItemViewItem_Click( object sender, EventArgs e )
		{
			// After the item-settings dialog returns OK, the settings are read again and the
			// titles, values, view strings and icon are rebuilt.
			try
			{
				using( MeasureItemSetTsuikaiForm form = new MeasureItemSetTsuikaiForm() )
				{
					if( DialogResult.OK == form.ShowDialog() )
					{
						InitializeTitle_Tsuikai();
						ToString( this.TsuikaiTSRawData );
						CreateViewString( this.TsuikaiTSRawData );
						SetTitleString( true );
						SetDataString();
						SetTitleIcon();
					}
				}
			}
			catch( Exception exception )
			{
				ExceptionMessage.Show( exception );
			}
		}

		private void InitializeTitle_Tsuikai()
		{
			// Settings are read before DokuteisuuView, because the title properties it uses read
			// these four fields.
			MeasureItemSetTsuikaiForm.Read( out m_TitleRegAngle1, out m_TitleRegAngle2, out m_TitleRegDist1, out m_TitleRegDist2 );
			DokuteisuuView( this.Dokuteisuu );
		}

		//画面が隠れてOKボタンが見えない時用
		private bool m_CanShowResult;
		/// <summary>観測追加、シフト計測面が結果表示できるかどうかを取得または設定します。</summary>
		public bool CanShowResult
		{
			get
			{
				return m_CanShowResult;
			}
			set
			{
				// Setting this to true calls CheckAngleReDraw(true) at once; its result is not
				// used.
				m_CanShowResult = value;
				if( m_CanShowResult )
				{
					CheckAngleReDraw( true );
				}
			}
		}

		/// <summary>観測追加の表示項目を初期化する </summary>
		internal override void OnInitViewItems()
		{
			// Adds a display entry with a default layout (VA, HA and two slope distances) to the
			// end of ListDspData after the base entries; DokuteisuuView later replaces the titles
			// of entry 4.
			base.OnInitViewItems();

			MeasureDataTool measureData = new MeasureDataTool();

			//角度データ
			measureData.ListTitleF1[0] = Properties.Resources.Items_VA;
			measureData.ListTitleF1[1] = Properties.Resources.Items_HA;

			measureData.ListTitleF1[2] = Properties.Resources.Items_SD1;
			measureData.ListTitleF1[3] = Properties.Resources.Items_SD2;

			measureData.ListTitleF2[0] = MeasureDataTool.Title.VA;
			measureData.ListTitleF2[1] = MeasureDataTool.Title.HA;

			measureData.ListTitleF2[2] = MeasureDataTool.Title.SD1;
			measureData.ListTitleF2[3] = MeasureDataTool.Title.SD1;

			//表示タイプ
			measureData.ListViewType[0] = MeasureDataTool.MeasureViewType.Tsuikai_Angle;
			measureData.ListViewType[1] = MeasureDataTool.MeasureViewType.Tsuikai_Angle;

			measureData.ListViewType[2] = MeasureDataTool.MeasureViewType.Tsuikai_DistanceSD;
			measureData.ListViewType[3] = MeasureDataTool.MeasureViewType.Tsuikai_DistanceSD;

			measureData.MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.PageAdd0;
			ListDspData.Add( measureData );
		}

		#region '06.09.11,09.22 観測追加表示条件変更対応

		/// <summary>表示初期ページボタン取得及びフラグ設定</summary>
		protected override void OnFindFirstPage(
			MeasureDataTool.MeasurePageIndexType page, MeasureItemPrmIO.ModeType typeVisible )
		{
			// The page argument is ignored; the first page passed on is always PageAdd0, and then
			// the rows for the current Dokuteisuu are applied.
			base.OnFindFirstPage( MeasureDataTool.MeasurePageIndexType.PageAdd0, typeVisible );

			DokuteisuuView( this.Dokuteisuu );
		}
		#endregion
		#region OnRefreshFace2Title //2034 ギャザリングに対応 

		private void OnRefreshFace2Title( object sender, EventArgs e )
		{
			// Nothing is redrawn while the button-tool message box is visible;
			// OnFace2TopDrawString and OnFace2DrawFrame are empty in this class.
			if( !m_BtnTool.MessageBox.Visible )
			{
				OnFace2TopDrawString();
				OnFace2DrawFrame();
				DrawFace1Title();
			}
		}

		private void DrawFace1Title()
		{
			// The message is built as: survey-type label, a space, then either the count, the
			// count label, a space and the face label, or the back-sight label. A survey type not
			// in the switch adds only the space.
			string message = string.Empty;
			switch (m_Title.SurveyType)
			{
				case TkSurveyType.Traverse:
					message += Properties.Resources.Face2Caption_Traverse;
					break;

				case TkSurveyType.Radial:
					message += Properties.Resources.Face2Title_Radial;
					break;

				case TkSurveyType.Brder:
					message += Properties.Resources.Face2Title_Brder;
					break;
			}
			message += " ";

			if( !m_Title.BackSight )
			{
				message += m_Title.Count.ToString();
				message += Properties.Resources.Face2Caption_TsuikaiCount;
				message += " ";
				if( m_Title.FaceDirection == FaceDirectionType.Face1 )
				{
					message += Properties.Resources.Face2Title_Face1;
				}
				else
				{
					message += Properties.Resources.Face2Title_Face2;
				}
			}
			else
			{
				message += Properties.Resources.Face2Title_Backsight;
			}
			//要ｷﾞｬｻﾞﾘﾝｸﾞ
			Message = message;
			// The sub-label stays empty for a normal measurement and shows the re-measure text in
			// every other case.
			if( m_Title.MeasureWay == Face2Title.Way.Normal )
			{
				label_MessageSub.Text = string.Empty;
			}
			else
			{
				label_MessageSub.Text = Properties.Resources.Face2Title_ReMeasure;
			}
		}
		#endregion
		#region オーバライドメソッド リアルタイムメッセージ
		internal override void OnFace2RealTimeMessage( string message )
		{
			// When Face2Draw is set and a result can be shown, the incoming message is replaced by
			// a fixed resource text; otherwise the base handling is used.
			if( Face2Draw )
			{
				if( m_CanShowResult )
				{
					m_BtnTool.MessageF1String = Properties.Resources.WarMes_RealTimeTsuikaiF1;
				}
				else
				{
					base.OnFace2RealTimeMessage( message );
				}
			}
		}
		#endregion

		#region 表示さない処理基準点観測追加

		/// <summary>観測追加の場合は表示を行わないように設定</summary>
		/// <remarks>
		/// 観測追加の場合は何も表示しないように設定を行います。
		/// </remarks>
		protected override void OnFace2TopDrawString() { return; }
		/// <summary>観測追加の場合は表示を行わないように設定</summary>
		/// <remarks>
		/// 観測追加の場合は何も表示しないように設定を行います。
		/// </remarks>
		internal override void OnFace2DrawFrame() { return; }
		/// <summary>観測追加の場合は表示を行わないように設定</summary>
		/// <remarks>
		/// 観測追加の場合は何も表示しないように設定を行います。
		/// </remarks>
		protected override void OnFace2MeasureDataCrear() { return; }
		/// <summary>観測追加の場合は表示を行わないように設定</summary>
		/// <remarks>
		/// 観測追加の場合は何も表示しないように設定を行います。
		/// </remarks>
		internal override void OnFace2DrawHTPT() { return; }
		/// <summary>観測追加の場合は表示を行わないように設定</summary>
		/// <remarks>
		/// 観測追加の場合は何も表示しないように設定を行います。
		/// </remarks>
		protected override void OnFace2DrawName() { return; }
		/// <summary>観測追加の場合は表示を行わないように設定</summary>
		/// <remarks>
		/// 観測追加の場合は何も表示しないように設定を行います。
		/// </remarks>
		internal override void OnFace2DrawHT() { return; }
		/// <summary>観測追加の場合は表示を行わないように設定</summary>
		/// <remarks>
		/// 観測追加の場合は何も表示しないように設定を行います。
		/// </remarks>
		protected override void OnFace2DrawTitleString() { return; }
		#endregion

		#region デザイナ
		/// <summary>使用中のリソースをすべてクリーンアップします。</summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; all other cleanup is left to
			// base.Dispose.
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creates the sub-message label and the view-items menu item, applies the resource layout
		/// to the inherited controls, and hooks ButtonOKClick, Face2ButtonOKClick and the menu
		/// Click event to this form's handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( BaseTsuikaiMeasureForm ) );
			this.label_MessageSub = new System.Windows.Forms.Label();
			this.menuItem_VeiwItem = new System.Windows.Forms.MenuItem();
			this.panel_Back.SuspendLayout();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// label_Info4
			// 
			this.label_Info4.BackColor = System.Drawing.Color.White;
			resources.ApplyResources( this.label_Info4, "label_Info4" );
			// 
			// label_Info3
			// 
			this.label_Info3.BackColor = System.Drawing.Color.White;
			resources.ApplyResources( this.label_Info3, "label_Info3" );
			// 
			// label_Info2
			// 
			this.label_Info2.BackColor = System.Drawing.Color.White;
			resources.ApplyResources( this.label_Info2, "label_Info2" );
			// 
			// label_Info1
			// 
			this.label_Info1.BackColor = System.Drawing.Color.White;
			resources.ApplyResources( this.label_Info1, "label_Info1" );
			// 
			// label_Data4
			// 
			this.label_Data4.BackColor = System.Drawing.Color.White;
			resources.ApplyResources( this.label_Data4, "label_Data4" );
			// 
			// label_Data3
			// 
			this.label_Data3.BackColor = System.Drawing.Color.White;
			resources.ApplyResources( this.label_Data3, "label_Data3" );
			// 
			// label_Data2
			// 
			this.label_Data2.BackColor = System.Drawing.Color.White;
			resources.ApplyResources( this.label_Data2, "label_Data2" );
			// 
			// label_Data1
			// 
			this.label_Data1.BackColor = System.Drawing.Color.White;
			resources.ApplyResources( this.label_Data1, "label_Data1" );
			// 
			// label_Title4
			// 
			this.label_Title4.BackColor = System.Drawing.Color.White;
			resources.ApplyResources( this.label_Title4, "label_Title4" );
			// 
			// label_Title3
			// 
			this.label_Title3.BackColor = System.Drawing.Color.White;
			resources.ApplyResources( this.label_Title3, "label_Title3" );
			// 
			// label_Title2
			// 
			this.label_Title2.BackColor = System.Drawing.Color.White;
			resources.ApplyResources( this.label_Title2, "label_Title2" );
			// 
			// label_Title1
			// 
			this.label_Title1.BackColor = System.Drawing.Color.White;
			resources.ApplyResources( this.label_Title1, "label_Title1" );
			// 
			// button_View
			// 
			resources.ApplyResources( this.button_View, "button_View" );
			// 
			// pictureBox_Title4
			// 
			resources.ApplyResources( this.pictureBox_Title4, "pictureBox_Title4" );
			// 
			// pictureBox_Title3
			// 
			resources.ApplyResources( this.pictureBox_Title3, "pictureBox_Title3" );
			// 
			// pictureBox_Title2
			// 
			resources.ApplyResources( this.pictureBox_Title2, "pictureBox_Title2" );
			// 
			// pictureBox_Title1
			// 
			resources.ApplyResources( this.pictureBox_Title1, "pictureBox_Title1" );
			// 
			// label_Message
			// 
			this.label_Message.BackColor = System.Drawing.Color.White;
			resources.ApplyResources( this.label_Message, "label_Message" );
			// 
			// pictureBox_Data1
			// 
			resources.ApplyResources( this.pictureBox_Data1, "pictureBox_Data1" );
			// 
			// pictureBox_Data2
			// 
			resources.ApplyResources( this.pictureBox_Data2, "pictureBox_Data2" );
			// 
			// pictureBox_Data3
			// 
			resources.ApplyResources( this.pictureBox_Data3, "pictureBox_Data3" );
			// 
			// pictureBox_Data4
			// 
			resources.ApplyResources( this.pictureBox_Data4, "pictureBox_Data4" );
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
			// 
			// button_Fourth
			// 
			resources.ApplyResources( this.button_Fourth, "button_Fourth" );
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add( this.label_MessageSub );
			this.panel_Top.Controls.SetChildIndex( this.panel_Back, 0 );
			this.panel_Top.Controls.SetChildIndex( this.label_Message, 0 );
			this.panel_Top.Controls.SetChildIndex( this.label_MessageSub, 0 );
			this.panel_Top.Controls.SetChildIndex( this.button_View, 0 );
			// 
			// BaseFormMenu
			// 
			this.BaseFormMenu.MenuItems.Add( this.menuItem_VeiwItem );
			// 
			// label_MessageSub
			// 
			resources.ApplyResources( this.label_MessageSub, "label_MessageSub" );
			this.label_MessageSub.Name = "label_MessageSub";
			// 
			// menuItem_VeiwItem
			// 
			resources.ApplyResources( this.menuItem_VeiwItem, "menuItem_VeiwItem" );
			this.menuItem_VeiwItem.Click += new System.EventHandler( this.menuItem_VeiwItem_Click );
			// 
			// BaseTsuikaiMeasureForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources( this, "$this" );
			this.Name = "BaseTsuikaiMeasureForm";
			this.ButtonOKClick += new System.EventHandler( this.form_ButtonOK_Click );
			this.Face2ButtonOKClick += new System.EventHandler( this.form_Face2ButtonOK_Click );
			this.panel_Back.ResumeLayout( false );
			this.panel_Top.ResumeLayout( false );
			this.panel_Button.ResumeLayout( false );
			this.ResumeLayout( false );
		}
		#endregion
	}
}
