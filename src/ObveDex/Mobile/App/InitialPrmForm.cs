/*
 * Edits the instrument's initial parameters in a tabbed dialog: where the horizontal angle starts
 * from, the coordinate label order and list order, how angles and distances are rounded, and the
 * units. The constructor builds the controls and loads each group from AnglePrmIO, CoordinatePrmIO
 * and the shared UIParts.ConstantData into combo boxes. It then trims the angle-resolution lists
 * and the tab pages, and restores the last tab from the registry. OK writes the units first, then
 * the angle, coordinate and rounding settings, saves the tab, and has the current station reread
 * its correction. Cancel compares the screen with the stored values and asks before it discards
 * changes. The resolution combos for the different units share two remembered indices, so a chosen
 * position carries over when the unit is switched.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	public sealed class InitialPrmForm : BaseFormNextPrev
	{
		/// <summary>
		/// Signature of the two job events below: it takes no arguments and returns a bool.
		/// </summary>
		public delegate bool InitialPrmEventHandler();

		/// <summary>
		/// Tab positions as integers. ReadActivePage casts a stored int to this type, and
		/// OnPageLoad casts it back to select a tab.
		/// </summary>
		public enum Pages : int
		{
			V0Direction = 0,
			Collection = 1,
			CoordinateLabel = 2,
			Display = 3,
			Unit = 4,
			None = 5,
			Power = 6,
			AddCode = 7,
		}

		/// <summary>この画面を表示中か</summary>
		public static bool IsShowing { get; private set; }

		/// <summary>
		/// Loaded by ReadAnglePrm in the constructor and written by WriteAnglePrm on OK.
		/// WriteAnglePrmLog compares its H0Direction with the combo, so it still holds the loaded
		/// value until WriteAnglePrm overwrites it.
		/// </summary>
		private AnglePrmIO m_AnglePrmIO = new AnglePrmIO();
		private CorrectionPrmIO m_CorrectionPrmIO = new CorrectionPrmIO();
		/// <summary>
		/// Read in the constructor and changed as soon as the user picks a coordinate order.
		/// WriteCoordinateLabelPrm sets Order and DspLabel again from the same combo before Write,
		/// so the values stored on disk are the ones from that method's mapping.
		/// </summary>
		private CoordinatePrmIO m_CoordinatePrmIO = new CoordinatePrmIO();

		/// <summary>
		/// Set to the Station passed to the constructor.
		/// </summary>
		private Station m_Station;
		private InitialPrmForm.Pages m_ActivePages;
		/// <summary>
		/// Relative root for the Stack* key paths below, and the second part of RegRootSettings.
		/// </summary>
		private static string m_RootSettings = "Settings";
		private IContainer components;
		private TSControl tsControl;
		private DataCenterComponent dataCenterComponent;
		private TabControl tabControl;
		private TabPage tabPage_Angle;
		private ComboBoxString comboBox_HA0;
		private Label label_HA0;
		private TabPage tabPage_Coord;
		private ComboBoxString comboBox_CoordListOrder;
		private ComboBoxString comboBox_CoordOrder;
		private Label label_CoordListOrder;
		private Label label_CoordOrder;
		private TabPage tabPage_Dsp;
		private ComboBoxString comboBox_DistanceResolutionIf;
		private ComboBoxString comboBox_DistanceResolutionUf;
		private ComboBoxString comboBox_DistanceResolution;
		private Label label_DistanceResolution;
		private ComboBoxString comboBox_AngleResolutionMil;
		private ComboBoxString comboBox_AngleResolutionGon;
		private ComboBoxString comboBox_AngleResolution;
		private Label label_AngleResolution;
		private TabPage tabPage_Unit;
		private ComboBoxString comboBox_UnitPress;
		private Label label_UnitPress;
		private ComboBoxString comboBox_UnitTemp;
		private Label label_UnitTemp;
		private ComboBoxString comboBox_UnitAngle;
		private Label label_UnitAngle;
		private ComboBoxString comboBox_UnitDistance;
		private Label label_UnitDistance;
		public event InitialPrmForm.InitialPrmEventHandler IsSelectedJobInfoEvent;
		public event InitialPrmForm.InitialPrmEventHandler CreateNewJobEvent;
		/// <summary>OKで距離単位が変わった時</summary>
		public event EventHandler DistanceUnitChanged;

		/// <summary>
		/// Path.Combine joins the root and the key with the platform separator, so "NameIncrement"
		/// becomes "Settings\NameIncrement" on Windows.
		/// </summary>
		private static string GetRegSettings(string keyName)
		{
			return Path.Combine(m_RootSettings, keyName);
		}

		private static string StackNameIncrement
		{
			get
			{
				return GetRegSettings("NameIncrement");
			}
		}
		private static string StackScaleFactor
		{
			get
			{
				return GetRegSettings("ScaleFactor");
			}
		}
		private static string StackStationKnownDiffHD
		{
			get
			{
				return GetRegSettings("Station\\Known\\DiffHD");
			}
		}
		private static string StackStationKnownDiffZ
		{
			get
			{
				return GetRegSettings("Station\\Known\\DiffZ");
			}
		}
		private static string StackStationResectionDiffHD
		{
			get
			{
				return GetRegSettings("Station\\Resection\\DiffHD");
			}
		}
		private static string StackStationResectionDiffVD
		{
			get
			{
				return GetRegSettings("Station\\Resection\\DiffVD");
			}
		}

		/// <summary>
		/// Registry path "App\Settings", under which ReadActivePage and WriteActivePage keep the
		/// "ActivePage" value.
		/// </summary>
		public static string RegRootSettings
		{
			get
			{
				return Path.Combine("App", m_RootSettings);
			}
		}

		#region バインド用プロパティ

		/// <summary>
		/// Only this class can read the tab index. Other code can set it before the form loads.
		/// </summary>
		public InitialPrmForm.Pages ActivePages
		{
			private get 
			{	// メモリから取得
				return m_ActivePages; 
			}
			set 
			{   // メモリへ書き込み
				m_ActivePages = value; 
			}
		}
      
		/// <summary>
		/// Chooses the combo by the unit now in ConstantData, not by the unit picked on screen. On
		/// OK, WriteUnitPrm runs first, so this reads the combo for the newly chosen unit.
		/// </summary>
		private int ResolutionDistance_SelectedIndex
		{
			get
			{
				switch (UIParts.ConstantData.DistanceUnit)
				{
					case DistanceUnit.IFeet:        // 国際フィート
						return comboBox_DistanceResolutionIf.SelectedIndex;
					case DistanceUnit.UFeet:       // USフィート
						return comboBox_DistanceResolutionUf.SelectedIndex;
					default:                // メートル
						return comboBox_DistanceResolution.SelectedIndex;
				}
			}
			set
			{
				switch (UIParts.ConstantData.DistanceUnit)
				{
					case DistanceUnit.IFeet:        // 国際フィート
						SetSelectedIndex(comboBox_DistanceResolutionIf, value);
						break;
					case DistanceUnit.UFeet:       // USフィート
						SetSelectedIndex(comboBox_DistanceResolutionUf, value);
						break;
					default:                // メートル
						SetSelectedIndex(comboBox_DistanceResolution, value);
						break;
				}
				// The index is remembered even when SetSelectedIndex rejected it as out of range,
				// so a later unit switch tries the same index on the other combo.
				m_ResolutionDistanceSelectedIndex = value; // メモリへ書き込み
			}
		}
      
		private int ResolutionAngle_SelectedIndex
		{
			get
			{
                // AngleAccuracy1Sec is false, so Remove1SecMaxItem has dropped the first of four
                // items. This adds one to map back onto the full 0–3 scale. For example, combo
                // index 1 reads as 2, which means 5.0 in degrees. The setter subtracts one, so a
                // value of 0 becomes -1 and leaves the combo as it was.
                if (AngleAccuracy1Sec == true)
                    return ResolutionAngleIndex;
                else
                    return (ResolutionAngleIndex + 1);
			}
			set
			{
                if (AngleAccuracy1Sec == true)
                    ResolutionAngleIndex = value;
                else
                    ResolutionAngleIndex = value - 1;
            }
		}

        private int ResolutionAngleIndex
        {
            get
            {
                // Degree and DMS share one combo. Any unit not listed also uses that combo.
                switch (UIParts.ConstantData.AngleUnit)
                {
                    case AngleUnit.Degree:
                    case AngleUnit.DMS:
                        return comboBox_AngleResolution.SelectedIndex;
                    case AngleUnit.Gon:
                        return comboBox_AngleResolutionGon.SelectedIndex;
                    case AngleUnit.Mil:
                        return comboBox_AngleResolutionMil.SelectedIndex;
                    default:
                        return comboBox_AngleResolution.SelectedIndex;
                }
            }
            set
            {
                switch (UIParts.ConstantData.AngleUnit)
                {
                    case AngleUnit.Degree:
                    case AngleUnit.DMS:
                        SetSelectedIndex(comboBox_AngleResolution, value);
                        break;
                    case AngleUnit.Gon:
                        SetSelectedIndex(comboBox_AngleResolutionGon, value);
                        break;
                    case AngleUnit.Mil:
                        SetSelectedIndex(comboBox_AngleResolutionMil, value);
                        break;
                    default:
                        SetSelectedIndex(comboBox_AngleResolution, value);
                        break;
                }
                // This stores the combo-level index (already reduced by one), which is the same
                // scale the SelectedIndexChanged handler stores.
                m_ResolutionAngleSelectedIndex = value;	// メモリへ書き込み
            }
        }

        /// <summary>
        /// Indices outside 0..Count-1, -1 included, are ignored and the combo keeps its current
        /// selection. This is how the -1 starting values and the offset values are absorbed.
        /// </summary>
        private void SetSelectedIndex(BaseComboBox comboBox, int index)
		{
            if (index >= 0 && index < comboBox.Items.Count)
            {
                comboBox.SelectedIndex = index;
            }
		}
        /// <summary>
        /// Always false here. Because of this, the constructor removes the finest resolution item
        /// and ResolutionAngle_SelectedIndex shifts indices by one.
        /// </summary>
        private bool AngleAccuracy1Sec       // 角度確度：1秒
        {
            get { return false; }
        }

		#endregion

		/// <summary>
		/// These are -1 until ReadDisplayPrm or a resolution combo sets them. While they are -1,
		/// unit-switch handlers leave the newly shown combo's selection alone.
		/// </summary>
		private int m_ResolutionAngleSelectedIndex = -1;	
		private int m_ResolutionDistanceSelectedIndex = -1;	

		/// <summary>コンストラクタ</summary>
        private InitialPrmForm()
		{
			// Windows フォーム デザイナでのデザインにのみ必要
			InitializeComponent();
		}

        /// <summary>
        /// mode sets MenuItemEndVisible, as the other settings forms do; false hides the end item.
        /// </summary>
        public InitialPrmForm(Station input, bool mode)
			: this(input)
		{
			this.MenuItemEndVisible = mode;
		}

        /// <summary>コンストラクタ</summary>
        public InitialPrmForm(Station input)
		{
            // Exceptions are shown rather than rethrown, so the form is still constructed even
            // when loading fails part way. The cursor is reset whatever happens.
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                InitialisedAll(input);
                ReadActivePage();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                ExceptionMessage.Show(ex);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
		}

		/// <summary>フォーム表示時</summary>
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();
				// Cleared again in OnClosed, so it is true only between page load and close.
				IsShowing = true;

				// Shows the tab remembered by ReadActivePage. The value was already bounded by
				// LimitToMaxPage.
				tabControl.SelectedIndex = (int)ActivePages;

			}
			catch (System.Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>フォーム初期化</summary>
        /// <param name = "input"></param>
		private void InitialisedAll(Station input)
		{
			// 測点
			m_Station = input;

			// The controls must exist before the Read* calls below fill them. ReadUnitPrm sets the
			// unit combos, which raises their handlers and shows the matching resolution combos.
			// ReadDisplayPrm then sets the index on the combo chosen by the stored unit.
			InitializeComponent();


			// パラメーターの制御
			ReadAnglePrm();            // 天頂角/高度・水平角のＨＡ０ 
			ReadCoordinateLabelPrm();  // 座標項目の位置と表示順
			// Runs before ReadDisplayPrm, so the rounding indices set there already include the
			// one-item offset.
			Remove1SecMaxItem();
			ReadUnitPrm();             // 単位
			ReadDisplayPrm();	       // 計算桁丸め
			base.SetTabAlignment(tabControl);    // 上タブ設定


            // InitializeComponent adds four pages (angle, coordinates, display, units), so this
            // removes the units page. Its combos still exist and still feed WriteUnitPrm on OK.
            tabControl.TabPages.RemoveAt(tabControl.TabPages.Count - 1);

            // The Count guard stops RemoveAt from throwing when there are no more than six pages.
            if (tsControl.InstInformation.EDM == TSControl.EDMType.INTERNAL && tabControl.TabPages.Count > 6)  // 内蔵測距
            {
                tabControl.TabPages.RemoveAt(6);
            }
		}

		#region Button Event

		/// <summary>OKボタン</summary>
		private void Event_ButtonOK_Click(object sender, System.EventArgs e)
		{
			try
			{
                // Units go first. Both the unit log and the DistanceUnitChanged check compare the
                // old ConstantData units with the new ones. WriteDisplayPrm also relies on
                // ConstantData already holding the new units when it chooses which resolution
                // combo to read.
                WriteUnitPrm();            // 単位
				WriteAnglePrm();           // 天頂角/高度・水平角のＨＡ０ 
				WriteCoordinateLabelPrm(); // 座標項目の位置と表示順
				WriteDisplayPrm();	       // 計算桁丸め

				// Stores the index among the tabs still present after the constructor removed
				// some.
				WriteActivePage();			// フォーカス保存
				// Runs after every setting is written, so the station rereads its correction with
				// the new values.
				this.dataCenterComponent.DataCenter.CurrentStation.ReadCorrection();

				// If any step above throws, the message is shown and the form stays open, but the
				// writes already made are kept.
				base.CloseOK();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>取消ボタン</summary>
		private void Event_ButtonCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
                // 更新を確認
                if (!ComparePrm())
                {
                    // A mismatch means there are unsaved edits. The form closes only when the user
                    // answers Yes, and any other answer keeps it open.
                    if (System.Windows.Forms.DialogResult.Yes != MesBox.Show(Resources.Msg_ComfirmInitSetting, MessageBoxIcon.Question))
                        return;
                }
				
				base.Close();
  			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>パラメーター比較チェック</summary>
		private bool ComparePrm()
		{	
			// Checks the angle, coordinate and display groups in that order and stops at the first
			// mismatch.
			if (!CompareAnglePrm())               // 天頂角/高度・水平角のＨＡ０
				return false;

            if (!CompareCoordinateLabelPrm())     // 座標項目の位置と表示順
				return false;


            if (!CompareDisplayPrm())             // 計算桁丸め
                return false;

			return true;
		}

		/// <summary>AnglePrmPrm比較チェック</summary>
		private bool CompareAnglePrm()
		{	
			// A fresh reader, so the screen is compared with what is stored, not with
			// m_AnglePrmIO.
			AnglePrmIO prm = new AnglePrmIO();
			prm.Read();

			// Combo index 1 must match BackSight. Index 0, or any other index, must match North.
			switch (comboBox_HA0.SelectedIndex)
			{
				case 1:
					if (prm.H0Direction != AngleH0Direction.BackSight)
						return false;
					break;
				case 0:
				default:
					if (prm.H0Direction != AngleH0Direction.North)
						return false;
					break;
			}

			return true;
		}
		/// <summary>CoordinateLabelPrm比較チェック</summary>
		private bool CompareCoordinateLabelPrm()
		{	
			CoordinatePrmIO prm = new CoordinatePrmIO();
			prm.Read();

			// Order 1 is shown as combo index 2. Otherwise DspLabel 2 needs index 1, DspLabel 1
			// accepts any index, and every other value needs index 0.
			if (prm.Order == 1)
			{
				// ソース座標系(Y, X)　
				if (comboBox_CoordOrder.SelectedIndex != 2)
                    return false;
			}
			else
			{
				switch (prm.DspLabel)
                {
					case 1:
						break;
					case 2:
						if (comboBox_CoordOrder.SelectedIndex != 1)
							return false;
						break;
					default:
                        if (comboBox_CoordOrder.SelectedIndex != 0)
                            return false;
                        break;
				}
			}

			return true;
		}

		/// <summary>DisplayPrm比較チェック</summary>
		private bool CompareDisplayPrm()
		{
			// 計算桁丸め
			double distance = 0.001;
			// The rounding implied by the screen is rebuilt with the same tables WriteDisplayPrm
			// uses and checked with exact equality against ConstantData. The table is chosen by
			// the unit in ConstantData. For example, in degrees, combo index 1 means full index 2,
			// which gives 5.0, and it matches only when AngleRound is exactly 5.0.
			double angle = 1.0;
            switch (UIParts.ConstantData.AngleUnit)
            {
                case AngleUnit.Degree:
                case AngleUnit.DMS:
                default:
                    switch (ResolutionAngle_SelectedIndex)
                    {
                        case 0: angle = 0.5;
                            break;
                        case 1: angle = 1.0;
                            break;
                        case 2: angle = 5.0;
                            break;
                        case 3: angle = 10.0;
                            break;
                        default: angle = 1.0;
                            break;
                    }
                    if (UIParts.ConstantData.AngleRound != angle)
                        return false;
                    
                    break;

                case AngleUnit.Gon:
                    switch (ResolutionAngle_SelectedIndex)
                    {
                        case 0: angle = 0.0001;
                            break;
                        case 1: angle = 0.0002;
                            break;
                        case 2: angle = 0.0010;
                            break;
                        case 3: angle = 0.0020;
                            break;
                        default: angle = 0.0002;
                            break;
                    }
                    if (UIParts.ConstantData.AngleRound != angle)
                        return false;

                    break;

                case AngleUnit.Mil:
                    switch (ResolutionAngle_SelectedIndex)
                    {
                        case 0: angle = 0.002;
                            break;
                        case 1: angle = 0.005;
                            break;
                        case 2: angle = 0.020;
                            break;
                        case 3: angle = 0.050;
                            break;
                        default: angle = 0.005;
                            break;
                    }
                    if (UIParts.ConstantData.AngleRound != angle)
                        return false;

                    break;
            }

			// Full index 0 means 0.0001. Any other index means 0.001.
			switch (ResolutionDistance_SelectedIndex)
			{
                case 0:
                    distance = 0.0001;
					break;

				case 1: distance = 0.001;    
					break;

				default: distance = 0.001;
					break;
			}
			if (UIParts.ConstantData.DistanceMeasureRound != distance)
				return false;

			return true;
		}

		/// <summary>UnitPrm比較チェック</summary>
		private bool CompareUnitPrm()
		{
			///// 比較処理
			if (UIParts.ConstantData.DistanceUnit != NewDistanceUnit)
				return false;
			if (UIParts.ConstantData.AngleUnit != NewAngleUnit)
				return false;
			if (UIParts.ConstantData.TemperatureUnit != NewTemperatureUnit)
				return false;
			if (UIParts.ConstantData.PressureUnit != NewPressureUnit)
				return false;

			return true;
		}
	
		// 座標の表示文字

		private void Event_ComboBoxCoord_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Only indices 0–2 change the settings. The mapping here differs from the one
				// WriteCoordinateLabelPrm applies before saving.
				switch (comboBox_CoordOrder.SelectedIndex)
				{
					case 0:
						m_CoordinatePrmIO.Order = 0;
						m_CoordinatePrmIO.DspLabel = 1;
						break;

					case 1:
						m_CoordinatePrmIO.Order = 0;
						m_CoordinatePrmIO.DspLabel = 0;
						break;

					case 2: // ソース
						m_CoordinatePrmIO.Order = 1;
						m_CoordinatePrmIO.DspLabel = 1;
						break;
				}	// switch
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}	
		}

		// 角度の表示文字
		private void Event_ComboBoxUnitAngle_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Shows only the resolution combo for the chosen angle unit and moves the
				// remembered index onto it. An index that combo cannot hold leaves its selection
				// unchanged.
				switch (comboBox_UnitAngle.SelectedIndex)
				{	
					// 度, グラード, ミル
					case 0:	 
                        comboBox_AngleResolution.Visible = true;
						comboBox_AngleResolutionGon.Visible = false;
						comboBox_AngleResolutionMil.Visible = false;
						SetSelectedIndex(comboBox_AngleResolution, m_ResolutionAngleSelectedIndex);
						break;
					case 1:	 
						comboBox_AngleResolution.Visible = false;
						comboBox_AngleResolutionGon.Visible = true;
                        comboBox_AngleResolutionMil.Visible = false;
						SetSelectedIndex(comboBox_AngleResolutionGon, m_ResolutionAngleSelectedIndex);
						break;
					case 2:	 
						comboBox_AngleResolution.Visible = false;
						comboBox_AngleResolutionGon.Visible = false;
						comboBox_AngleResolutionMil.Visible = true;
						SetSelectedIndex(comboBox_AngleResolutionMil, m_ResolutionAngleSelectedIndex);
						break;
				}	// switch
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		// 「角度の計算桁丸め」インデックス
		private void Event_ComboBoxAngleResolution_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// 選択されたComboBoxからインデックスを取得
				BaseComboBox baseComboBox = (BaseComboBox)sender;
				

				// 設定のメモリへ書き込み
				m_ResolutionAngleSelectedIndex = baseComboBox.SelectedIndex;
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		// 距離の表示文字
		private void Event_ComboBoxUnitDistance_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// This mirrors the angle handler for metres, US feet and international feet. All
				// three share m_ResolutionDistanceSelectedIndex.
				switch (comboBox_UnitDistance.SelectedIndex)
				{
					// メートル, 米・フィート(UF), 国際フィート(IF)
					case 0:	 
						comboBox_DistanceResolution.Visible=true;
						comboBox_DistanceResolutionUf.Visible=false;
						comboBox_DistanceResolutionIf.Visible=false;
						SetSelectedIndex(comboBox_DistanceResolution, m_ResolutionDistanceSelectedIndex);
						break;
					case 1:	 
						comboBox_DistanceResolution.Visible=false;
						comboBox_DistanceResolutionUf.Visible=true;
						comboBox_DistanceResolutionIf.Visible=false;
						SetSelectedIndex(comboBox_DistanceResolutionUf, m_ResolutionDistanceSelectedIndex);
						break;
					case 2:	 
						comboBox_DistanceResolution.Visible=false;
						comboBox_DistanceResolutionUf.Visible=false;
						comboBox_DistanceResolutionIf.Visible=true;
						SetSelectedIndex(comboBox_DistanceResolutionIf, m_ResolutionDistanceSelectedIndex);
						break;
				}	// switch
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}


		}
		
		// 「距離の計算桁丸め」インデックス
		private void Event_ComboBoxDistanceResolution_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// 選択されたComboBoxからインデックスを取得
				BaseComboBox baseComboBox = (BaseComboBox)sender;
				

				// 設定のメモリへ書き込み
				m_ResolutionDistanceSelectedIndex = baseComboBox.SelectedIndex;
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region パラメーター読み書き

		/// <summary>座標項目の位置と表示順の読み込み</summary>
		private void ReadCoordinateLabelPrm()
		{
			m_CoordinatePrmIO.Read();

			// Order 1 shows as index 2. Otherwise DspLabel 2 shows as index 1, and every other
			// label shows as 0.
			if (m_CoordinatePrmIO.Order == 1)
			{
				comboBox_CoordOrder.SelectedIndex = 2;
			}
			else
			{
				switch (m_CoordinatePrmIO.DspLabel)
				{
					case 2:
						comboBox_CoordOrder.SelectedIndex = 1;
						break;
					default:
						comboBox_CoordOrder.SelectedIndex = 0;
						break;
				}
			}

			// This assignment throws if the stored list order is not a valid index for the combo.
			// The constructor's catch then shows the error.
			comboBox_CoordListOrder.SelectedIndex = m_CoordinatePrmIO.CoordListOrder;
		}

		/// <summary>座標項目の位置と表示順の書き込み</summary>
		private void WriteCoordinateLabelPrm()
		{
			// Indices 0–2 set Order and DspLabel. Any other index keeps whatever the object
			// already held.
			switch (comboBox_CoordOrder.SelectedIndex)
			{
				case 0:
					m_CoordinatePrmIO.Order = 0;
					m_CoordinatePrmIO.DspLabel = 0;
					break;
				case 1:
					m_CoordinatePrmIO.Order = 0;
					m_CoordinatePrmIO.DspLabel = 2;
					break;
				case 2:
					m_CoordinatePrmIO.Order = 1;
					m_CoordinatePrmIO.DspLabel = 0;
					break;
			}

			m_CoordinatePrmIO.CoordListOrder = comboBox_CoordListOrder.SelectedIndex;
			m_CoordinatePrmIO.Write();
		}

		/// <summary>計算桁丸めの読み込み</summary>
		private void ReadDisplayPrm()
		{
			double round;
			switch (UIParts.ConstantData.AngleUnit)
			{
				case AngleUnit.Gon:
					// Gon values are scaled by ten before they are looked up. For example, 0.0002
					// becomes 0.002, which matches full index 1. RoundCalc.Compare returning 0
					// counts as a match.
					round = UIParts.ConstantData.AngleRound * 10.0;
					if (RoundCalc.Compare((Distance)round, (Distance)0.001) == 0)
						ResolutionAngle_SelectedIndex = 0;
					else if (RoundCalc.Compare((Distance)round, (Distance)0.002) == 0)
						ResolutionAngle_SelectedIndex = 1;
					else if (RoundCalc.Compare((Distance)round, (Distance)0.01) == 0)
						ResolutionAngle_SelectedIndex = 2;
					else if (RoundCalc.Compare((Distance)round, (Distance)0.02) == 0)
						ResolutionAngle_SelectedIndex = 3;
					else
						ResolutionAngle_SelectedIndex = 1;
					break;

				case AngleUnit.Mil:
					round = UIParts.ConstantData.AngleRound;
					if (RoundCalc.Compare((Distance)round, (Distance)0.002) == 0)
						ResolutionAngle_SelectedIndex = 0;
					else if (RoundCalc.Compare((Distance)round, (Distance)0.005) == 0)
						ResolutionAngle_SelectedIndex = 1;
					else if (RoundCalc.Compare((Distance)round, (Distance)0.02) == 0)
						ResolutionAngle_SelectedIndex = 2;
					else if (RoundCalc.Compare((Distance)round, (Distance)0.05) == 0)
						ResolutionAngle_SelectedIndex = 3;
					else
						ResolutionAngle_SelectedIndex = 1;
					break;

				default:
					round = UIParts.ConstantData.AngleRound;
					// Degree and DMS use exact comparison. A value that matches nothing falls back
					// to full index 1, which means 1.0.
					if (round == 0.5)
						ResolutionAngle_SelectedIndex = 0;
					else if (round == 1.0)
						ResolutionAngle_SelectedIndex = 1;
					else if (round == 5.0)
						ResolutionAngle_SelectedIndex = 2;
					else if (round == 10.0)
						ResolutionAngle_SelectedIndex = 3;
					else
						ResolutionAngle_SelectedIndex = 1;
					break;
			}

			int distanceIndex;
			// Only exactly 0.001 selects index 1. Every other stored value selects index 0, which
			// writes back as 0.0001.
			if (UIParts.ConstantData.DistanceMeasureRound == 0.001)
				distanceIndex = 1;
			else
				distanceIndex = 0;
			ResolutionDistance_SelectedIndex = distanceIndex;
		}

		/// <summary>計算桁丸めの書き込み</summary>
		private void WriteDisplayPrm()
		{
			double distance = 0.001;
			double angle = 0.001;
			switch (UIParts.ConstantData.AngleUnit)
			{
				case AngleUnit.Gon:
					// Index 1 and any unexpected index share the default. For example, in mil,
					// full index 2 gives 0.02 and index 5 gives 0.005.
					switch (ResolutionAngle_SelectedIndex)
					{
						case 0: angle = 0.0001;
							break;
						case 2: angle = 0.001;
							break;
						case 3: angle = 0.002;
							break;
						default: angle = 0.0002;
							break;
					}
					break;

				case AngleUnit.Mil:
					switch (ResolutionAngle_SelectedIndex)
					{
						case 0: angle = 0.002;
							break;
						case 2: angle = 0.02;
							break;
						case 3: angle = 0.05;
							break;
						default: angle = 0.005;
							break;
					}
					break;

				default:
					switch (ResolutionAngle_SelectedIndex)
					{
						case 0: angle = 0.5;
							break;
						case 2: angle = 5.0;
							break;
						case 3: angle = 10.0;
							break;
						default: angle = 1.0;
							break;
					}
					break;
			}
			UIParts.ConstantData.AngleRound = angle;

			switch (ResolutionDistance_SelectedIndex)
			{
				case 0: distance = 0.0001;
					break;
				default: distance = 0.001;
					break;
			}
			// One distance step is written to measured, coordinate and cumulative rounding alike.
			UIParts.ConstantData.DistanceMeasureRound = distance;
			UIParts.ConstantData.DistanceCoordinateRound = distance;
			UIParts.ConstantData.DistanceCumulativeRound = distance;
		}

		/// <summary>単位の読み込み</summary>
		private void ReadUnitPrm()
		{
			// A unit with no case here, such as Degree for angles, leaves its combo untouched. On
			// OK the New* properties then map that combo's index, and -1 maps to the default unit.
			switch (UIParts.ConstantData.DistanceUnit)
			{
				case DistanceUnit.Meter:
					comboBox_UnitDistance.SelectedIndex = 0;
					break;
				case DistanceUnit.UFeet:
					comboBox_UnitDistance.SelectedIndex = 1;
					break;
				case DistanceUnit.IFeet:
					comboBox_UnitDistance.SelectedIndex = 2;
					break;
			}

			switch (UIParts.ConstantData.AngleUnit)
			{
				case AngleUnit.DMS:
					comboBox_UnitAngle.SelectedIndex = 0;
					break;
				case AngleUnit.Gon:
					comboBox_UnitAngle.SelectedIndex = 1;
					break;
				case AngleUnit.Mil:
					comboBox_UnitAngle.SelectedIndex = 2;
					break;
			}

			switch (UIParts.ConstantData.TemperatureUnit)
			{
				case TemperatureUnit.Celsius:
					comboBox_UnitTemp.SelectedIndex = 0;
					break;
				case TemperatureUnit.Fahrenheit:
					comboBox_UnitTemp.SelectedIndex = 1;
					break;
			}

			switch (UIParts.ConstantData.PressureUnit)
			{
				case PressureUnit.HechtPascal:
					comboBox_UnitPress.SelectedIndex = 0;
					break;
				case PressureUnit.MillimeterHg:
					comboBox_UnitPress.SelectedIndex = 1;
					break;
				case PressureUnit.InchHg:
					comboBox_UnitPress.SelectedIndex = 2;
					break;
			}
		}

		/// <summary>単位の書き込み</summary>
		private void WriteUnitPrm()
		{
			// The log compares the units in use with the new ones, so it is written first.
			WriteUnitPrmLog();

			// This is taken before the assignment below, which would otherwise make the comparison
			// always equal.
			bool distanceChanged = UIParts.ConstantData.DistanceUnit != NewDistanceUnit;

			UIParts.ConstantData.DistanceUnit = NewDistanceUnit;
			UIParts.ConstantData.AngleUnit = NewAngleUnit;
			UIParts.ConstantData.TemperatureUnit = NewTemperatureUnit;
			UIParts.ConstantData.PressureUnit = NewPressureUnit;

			// The event fires only when the distance unit changes and someone has subscribed. It
			// fires after all four units are stored.
			if (distanceChanged && DistanceUnitChanged != null)
			{
				DistanceUnitChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Zero maps to false and any other value to true. BoolToInt is the reverse, giving 1 or 0.
		/// </summary>
		private static bool IntToBool(int index)
		{
			if (index == 0)
				return false;
			return true;
		}

		private static int BoolToInt(bool input)
		{
			if (input)
				return 1;
			return 0;
		}

		/// <summary>水平角のＨＡ０変更のログ出力</summary>
		private void WriteAnglePrmLog()
		{
			// This compares the enum's integer value with the combo index, so it must run before
			// WriteAnglePrm changes m_AnglePrmIO.H0Direction.
			if ((int)m_AnglePrmIO.H0Direction != comboBox_HA0.SelectedIndex)
			{
				LogRecord log = new LogRecord(dataCenterComponent.DataCenter.LogWriter, dataCenterComponent.DataCenter.CurrentStation);
				log.LogStart(TagNo.InitialPrm);
				log.LogOutAtrb(AtrNo.Job_HA0, comboBox_HA0.SelectedIndex);
				log.LogEnd();
			}
		}

		/// <summary>単位変更のログ出力</summary>
		private void WriteUnitPrmLog()
		{
			bool distanceChanged = false;
			bool angleChanged = false;

			if (UIParts.ConstantData.DistanceUnit != NewDistanceUnit)
				distanceChanged = true;
			if (UIParts.ConstantData.AngleUnit != NewAngleUnit)
				angleChanged = true;

			// A log entry is made only when the distance or angle unit changes. A change of
			// temperature or pressure alone is not logged, but any entry records all four new
			// units.
			if (distanceChanged | angleChanged)
			{
				new LogRecord(dataCenterComponent.DataCenter.LogWriter, dataCenterComponent.DataCenter.CurrentStation).LogInitialPrmUnit(NewDistanceUnit, NewAngleUnit, NewTemperatureUnit, NewPressureUnit);
			}
		}

		private DistanceUnit NewDistanceUnit
		{
			get
			{
				return GetNewDistanceUnit(comboBox_UnitDistance.SelectedIndex);
			}
		}

		private AngleUnit NewAngleUnit
		{
			get
			{
				return GetNewAngleUnit(comboBox_UnitAngle.SelectedIndex);
			}
		}

		private TemperatureUnit NewTemperatureUnit
		{
			get
			{
				return GetNewTemperatureUnit(comboBox_UnitTemp.SelectedIndex);
			}
		}

		private PressureUnit NewPressureUnit
		{
			get
			{
				return GetNewPressureUnit(comboBox_UnitPress.SelectedIndex);
			}
		}

		/// <summary>
		/// Index 0, -1 (nothing selected) and any other unlisted index fall to the default: metres
		/// here, and DMS, Celsius and hectopascal in the methods below.
		/// </summary>
		private DistanceUnit GetNewDistanceUnit(int index)
		{
			switch (index)
			{
				case 1:
					return DistanceUnit.UFeet;
				case 2:
					return DistanceUnit.IFeet;
				default:
					return DistanceUnit.Meter;
			}
		}

		private AngleUnit GetNewAngleUnit(int index)
		{
			switch (index)
			{
				case 1:
					return AngleUnit.Gon;
				case 2:
					return AngleUnit.Mil;
				default:
					return AngleUnit.DMS;
			}
		}

		private TemperatureUnit GetNewTemperatureUnit(int index)
		{
			switch (index)
			{
				case 1:
					return TemperatureUnit.Fahrenheit;
				default:
					return TemperatureUnit.Celsius;
			}
		}

		private PressureUnit GetNewPressureUnit(int index)
		{
			switch (index)
			{
				case 1:
					return PressureUnit.MillimeterHg;
				case 2:
					return PressureUnit.InchHg;
				default:
					return PressureUnit.HechtPascal;
			}
		}

		/// <summary>フォーカスの読み込み</summary>
		private void ReadActivePage()
		{
			// Defaults to page 0 when nothing is stored, and any out-of-range value is reset by
			// LimitToMaxPage.
			int page = (int)RegistryMgr.GetValue(RegRootSettings, "ActivePage", 0);
			// With an internal EDM the limit is 5, otherwise 6. For example, a stored 5 becomes 0
			// when the EDM is internal.
			page = LimitToMaxPage(page);
			ActivePages = (InitialPrmForm.Pages)page;
		}

		/// <summary>フォーカスの保存</summary>
		private void WriteActivePage()
		{
			// This is saved unchecked. LimitToMaxPage bounds it on the next read.
			int page = tabControl.SelectedIndex;
			RegistryMgr.SetValue(RegRootSettings, "ActivePage", page);
		}

		/// <summary>水平角のＨＡ０の読み込み</summary>
		private void ReadAnglePrm()
		{
			m_AnglePrmIO.Read();

			switch (m_AnglePrmIO.H0Direction)
			{
				case AngleH0Direction.BackSight:
					comboBox_HA0.SelectedIndex = 1;
					break;
				default:
					comboBox_HA0.SelectedIndex = 0;
					break;
			}
		}

		/// <summary>水平角のＨＡ０の書き込み</summary>
		private void WriteAnglePrm()
		{
			WriteAnglePrmLog();

			// Indices other than 0 and 1 keep the direction that was loaded.
			switch (comboBox_HA0.SelectedIndex)
			{
				case 0:
					m_AnglePrmIO.H0Direction = AngleH0Direction.North;
					break;
				case 1:
					m_AnglePrmIO.H0Direction = AngleH0Direction.BackSight;
					break;
			}
			m_AnglePrmIO.Write();
		}

		/// <summary>角度確度が1秒でない場合、最小の計算桁丸めを削除</summary>
		private void Remove1SecMaxItem()
		{
			if (!AngleAccuracy1Sec)
			{
				Remove1SecMaxItem(comboBox_AngleResolution);
				Remove1SecMaxItem(comboBox_AngleResolutionGon);
				Remove1SecMaxItem(comboBox_AngleResolutionMil);
			}
		}

		private void Remove1SecMaxItem(BaseComboBox comboBox)
		{
			// The count check makes this idempotent: a combo already trimmed to three items is
			// left alone.
			if (comboBox.Items.Count == 4)
			{
				comboBox.Items.RemoveAt(0);
			}
		}

		#endregion

		/// <summary>
		/// The designer wires these handlers. Each one forwards to the matching Event_* method.
		/// </summary>
		private void form_ButtonOK_Click(object sender, System.EventArgs e)
		{
			this.Event_ButtonOK_Click(sender, e);
		}

		private void form_ButtonCancel_Click(object sender, System.EventArgs e)
		{
			this.Event_ButtonCancel_Click(sender, e);
		}
		
		private void comboBox_Coord_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.Event_ComboBoxCoord_SelectedIndexChanged(sender, e);
		}

		private void comboBox_UnitAngle_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.Event_ComboBoxUnitAngle_SelectedIndexChanged(sender, e);
		}

		private void comboBox_AngleResolution_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.Event_ComboBoxAngleResolution_SelectedIndexChanged(sender, e);
		}

		private void comboBox_UnitDistance_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.Event_ComboBoxUnitDistance_SelectedIndexChanged(sender, e);
		}

		private void comboBox_DistanceResolution_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.Event_ComboBoxDistanceResolution_SelectedIndexChanged(sender, e);
		}

		/// <summary>フォーカスのページ数</summary>
		private int LimitToMaxPage(int input)
		{
			// The upper bound is 6 tabs, or 5 when the EDM is internal. Values at or above it
			// reset to page 0.
			int i = 6;
            if (tsControl.InstInformation.EDM == TSControl.EDMType.INTERNAL)    // 内蔵測距
            {
                i -= 1;
            }


			// 以上の場合 
			if (input >= i)
				return 0;			// 天頂角
			else 
				return input;
		}

		/// <summary>フォームを閉じた時</summary>
		protected override void OnClosed(System.EventArgs e)
		{
			// Cleared before the base close runs, so the flag is already false while any close
			// handlers run.
			IsShowing = false;
			base.OnClosed(e);
		}

		//=======================================
		#region Windows フォーム デザイナで生成されたコード 
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the four pages in the order angle, coordinates, display, units, with texts and
		/// items taken from resources. It wires the unit, resolution and coordinate-order combos to
		/// their handlers, and OK and Cancel to the form_* wrappers. The horizontal-angle and
		/// list-order combos have no handlers.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InitialPrmForm));
            this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
            this.dataCenterComponent = new ObveDex.Mobile.App.DataCenterComponent(this.components);
            this.tabPage_Unit = new System.Windows.Forms.TabPage();
            this.comboBox_UnitPress = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_UnitPress = new System.Windows.Forms.Label();
            this.comboBox_UnitTemp = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_UnitTemp = new System.Windows.Forms.Label();
            this.comboBox_UnitAngle = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_UnitAngle = new System.Windows.Forms.Label();
            this.comboBox_UnitDistance = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_UnitDistance = new System.Windows.Forms.Label();
            this.tabPage_Dsp = new System.Windows.Forms.TabPage();
            this.comboBox_DistanceResolutionIf = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_DistanceResolutionUf = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_DistanceResolution = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_DistanceResolution = new System.Windows.Forms.Label();
            this.comboBox_AngleResolutionMil = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_AngleResolutionGon = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_AngleResolution = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_AngleResolution = new System.Windows.Forms.Label();
            this.tabPage_Coord = new System.Windows.Forms.TabPage();
            this.comboBox_CoordListOrder = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_CoordOrder = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_CoordListOrder = new System.Windows.Forms.Label();
            this.label_CoordOrder = new System.Windows.Forms.Label();
            this.tabPage_Angle = new System.Windows.Forms.TabPage();
            this.comboBox_HA0 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_HA0 = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.tabPage_Unit.SuspendLayout();
            this.tabPage_Dsp.SuspendLayout();
            this.tabPage_Coord.SuspendLayout();
            this.tabPage_Angle.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.tabControl);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // panel_ButtonOK
            // 
            resources.ApplyResources(this.panel_ButtonOK, "panel_ButtonOK");
            // 
            // tsControl
            // 
            this.tsControl.VA0Direction = ObveDex.Mobile.Common.AngleV0Direction.Horizontal;
            // 
            // tabPage_Unit
            // 
            this.tabPage_Unit.Controls.Add(this.comboBox_UnitPress);
            this.tabPage_Unit.Controls.Add(this.label_UnitPress);
            this.tabPage_Unit.Controls.Add(this.comboBox_UnitTemp);
            this.tabPage_Unit.Controls.Add(this.label_UnitTemp);
            this.tabPage_Unit.Controls.Add(this.comboBox_UnitAngle);
            this.tabPage_Unit.Controls.Add(this.label_UnitAngle);
            this.tabPage_Unit.Controls.Add(this.comboBox_UnitDistance);
            this.tabPage_Unit.Controls.Add(this.label_UnitDistance);
            resources.ApplyResources(this.tabPage_Unit, "tabPage_Unit");
            this.tabPage_Unit.Name = "tabPage_Unit";
            // 
            // comboBox_UnitPress
            // 
            this.comboBox_UnitPress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_UnitPress.Items.AddRange(new object[] {
            resources.GetString("comboBox_UnitPress.Items"),
            resources.GetString("comboBox_UnitPress.Items1"),
            resources.GetString("comboBox_UnitPress.Items2")});
            resources.ApplyResources(this.comboBox_UnitPress, "comboBox_UnitPress");
            this.comboBox_UnitPress.Name = "comboBox_UnitPress";
            // 
            // label_UnitPress
            // 
            resources.ApplyResources(this.label_UnitPress, "label_UnitPress");
            this.label_UnitPress.Name = "label_UnitPress";
            // 
            // comboBox_UnitTemp
            // 
            this.comboBox_UnitTemp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_UnitTemp.Items.AddRange(new object[] {
            resources.GetString("comboBox_UnitTemp.Items"),
            resources.GetString("comboBox_UnitTemp.Items1")});
            resources.ApplyResources(this.comboBox_UnitTemp, "comboBox_UnitTemp");
            this.comboBox_UnitTemp.Name = "comboBox_UnitTemp";
            // 
            // label_UnitTemp
            // 
            resources.ApplyResources(this.label_UnitTemp, "label_UnitTemp");
            this.label_UnitTemp.Name = "label_UnitTemp";
            // 
            // comboBox_UnitAngle
            // 
            this.comboBox_UnitAngle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_UnitAngle.Items.AddRange(new object[] {
            resources.GetString("comboBox_UnitAngle.Items"),
            resources.GetString("comboBox_UnitAngle.Items1"),
            resources.GetString("comboBox_UnitAngle.Items2")});
            resources.ApplyResources(this.comboBox_UnitAngle, "comboBox_UnitAngle");
            this.comboBox_UnitAngle.Name = "comboBox_UnitAngle";
            this.comboBox_UnitAngle.SelectedIndexChanged += new System.EventHandler(this.comboBox_UnitAngle_SelectedIndexChanged);
            // 
            // label_UnitAngle
            // 
            resources.ApplyResources(this.label_UnitAngle, "label_UnitAngle");
            this.label_UnitAngle.Name = "label_UnitAngle";
            // 
            // comboBox_UnitDistance
            // 
            this.comboBox_UnitDistance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_UnitDistance.Items.AddRange(new object[] {
            resources.GetString("comboBox_UnitDistance.Items"),
            resources.GetString("comboBox_UnitDistance.Items1"),
            resources.GetString("comboBox_UnitDistance.Items2")});
            resources.ApplyResources(this.comboBox_UnitDistance, "comboBox_UnitDistance");
            this.comboBox_UnitDistance.Name = "comboBox_UnitDistance";
            this.comboBox_UnitDistance.SelectedIndexChanged += new System.EventHandler(this.comboBox_UnitDistance_SelectedIndexChanged);
            // 
            // label_UnitDistance
            // 
            resources.ApplyResources(this.label_UnitDistance, "label_UnitDistance");
            this.label_UnitDistance.Name = "label_UnitDistance";
            // 
            // tabPage_Dsp
            // 
            this.tabPage_Dsp.Controls.Add(this.comboBox_DistanceResolutionIf);
            this.tabPage_Dsp.Controls.Add(this.comboBox_DistanceResolutionUf);
            this.tabPage_Dsp.Controls.Add(this.comboBox_DistanceResolution);
            this.tabPage_Dsp.Controls.Add(this.label_DistanceResolution);
            this.tabPage_Dsp.Controls.Add(this.comboBox_AngleResolutionMil);
            this.tabPage_Dsp.Controls.Add(this.comboBox_AngleResolutionGon);
            this.tabPage_Dsp.Controls.Add(this.comboBox_AngleResolution);
            this.tabPage_Dsp.Controls.Add(this.label_AngleResolution);
            resources.ApplyResources(this.tabPage_Dsp, "tabPage_Dsp");
            this.tabPage_Dsp.Name = "tabPage_Dsp";
            // 
            // comboBox_DistanceResolutionIf
            // 
            this.comboBox_DistanceResolutionIf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DistanceResolutionIf.Items.AddRange(new object[] {
            resources.GetString("comboBox_DistanceResolutionIf.Items"),
            resources.GetString("comboBox_DistanceResolutionIf.Items1")});
            resources.ApplyResources(this.comboBox_DistanceResolutionIf, "comboBox_DistanceResolutionIf");
            this.comboBox_DistanceResolutionIf.Name = "comboBox_DistanceResolutionIf";
            this.comboBox_DistanceResolutionIf.SelectedIndexChanged += new System.EventHandler(this.comboBox_DistanceResolution_SelectedIndexChanged);
            // 
            // comboBox_DistanceResolutionUf
            // 
            this.comboBox_DistanceResolutionUf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DistanceResolutionUf.Items.AddRange(new object[] {
            resources.GetString("comboBox_DistanceResolutionUf.Items"),
            resources.GetString("comboBox_DistanceResolutionUf.Items1")});
            resources.ApplyResources(this.comboBox_DistanceResolutionUf, "comboBox_DistanceResolutionUf");
            this.comboBox_DistanceResolutionUf.Name = "comboBox_DistanceResolutionUf";
            this.comboBox_DistanceResolutionUf.SelectedIndexChanged += new System.EventHandler(this.comboBox_DistanceResolution_SelectedIndexChanged);
            // 
            // comboBox_DistanceResolution
            // 
            this.comboBox_DistanceResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DistanceResolution.Items.AddRange(new object[] {
            resources.GetString("comboBox_DistanceResolution.Items"),
            resources.GetString("comboBox_DistanceResolution.Items1")});
            resources.ApplyResources(this.comboBox_DistanceResolution, "comboBox_DistanceResolution");
            this.comboBox_DistanceResolution.Name = "comboBox_DistanceResolution";
            this.comboBox_DistanceResolution.SelectedIndexChanged += new System.EventHandler(this.comboBox_DistanceResolution_SelectedIndexChanged);
            // 
            // label_DistanceResolution
            // 
            resources.ApplyResources(this.label_DistanceResolution, "label_DistanceResolution");
            this.label_DistanceResolution.Name = "label_DistanceResolution";
            // 
            // comboBox_AngleResolutionMil
            // 
            this.comboBox_AngleResolutionMil.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_AngleResolutionMil.Items.AddRange(new object[] {
            resources.GetString("comboBox_AngleResolutionMil.Items"),
            resources.GetString("comboBox_AngleResolutionMil.Items1"),
            resources.GetString("comboBox_AngleResolutionMil.Items2"),
            resources.GetString("comboBox_AngleResolutionMil.Items3")});
            resources.ApplyResources(this.comboBox_AngleResolutionMil, "comboBox_AngleResolutionMil");
            this.comboBox_AngleResolutionMil.Name = "comboBox_AngleResolutionMil";
            this.comboBox_AngleResolutionMil.SelectedIndexChanged += new System.EventHandler(this.comboBox_AngleResolution_SelectedIndexChanged);
            // 
            // comboBox_AngleResolutionGon
            // 
            this.comboBox_AngleResolutionGon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_AngleResolutionGon.Items.AddRange(new object[] {
            resources.GetString("comboBox_AngleResolutionGon.Items"),
            resources.GetString("comboBox_AngleResolutionGon.Items1"),
            resources.GetString("comboBox_AngleResolutionGon.Items2"),
            resources.GetString("comboBox_AngleResolutionGon.Items3")});
            resources.ApplyResources(this.comboBox_AngleResolutionGon, "comboBox_AngleResolutionGon");
            this.comboBox_AngleResolutionGon.Name = "comboBox_AngleResolutionGon";
            this.comboBox_AngleResolutionGon.SelectedIndexChanged += new System.EventHandler(this.comboBox_AngleResolution_SelectedIndexChanged);
            // 
            // comboBox_AngleResolution
            // 
            this.comboBox_AngleResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_AngleResolution.Items.AddRange(new object[] {
            resources.GetString("comboBox_AngleResolution.Items"),
            resources.GetString("comboBox_AngleResolution.Items1"),
            resources.GetString("comboBox_AngleResolution.Items2"),
            resources.GetString("comboBox_AngleResolution.Items3")});
            resources.ApplyResources(this.comboBox_AngleResolution, "comboBox_AngleResolution");
            this.comboBox_AngleResolution.Name = "comboBox_AngleResolution";
            this.comboBox_AngleResolution.SelectedIndexChanged += new System.EventHandler(this.comboBox_AngleResolution_SelectedIndexChanged);
            // 
            // label_AngleResolution
            // 
            resources.ApplyResources(this.label_AngleResolution, "label_AngleResolution");
            this.label_AngleResolution.Name = "label_AngleResolution";
            // 
            // tabPage_Coord
            // 
            this.tabPage_Coord.Controls.Add(this.comboBox_CoordListOrder);
            this.tabPage_Coord.Controls.Add(this.comboBox_CoordOrder);
            this.tabPage_Coord.Controls.Add(this.label_CoordListOrder);
            this.tabPage_Coord.Controls.Add(this.label_CoordOrder);
            resources.ApplyResources(this.tabPage_Coord, "tabPage_Coord");
            this.tabPage_Coord.Name = "tabPage_Coord";
            // 
            // comboBox_CoordListOrder
            // 
            this.comboBox_CoordListOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_CoordListOrder.Items.AddRange(new object[] {
            resources.GetString("comboBox_CoordListOrder.Items"),
            resources.GetString("comboBox_CoordListOrder.Items1")});
            resources.ApplyResources(this.comboBox_CoordListOrder, "comboBox_CoordListOrder");
            this.comboBox_CoordListOrder.Name = "comboBox_CoordListOrder";
            // 
            // comboBox_CoordOrder
            // 
            this.comboBox_CoordOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_CoordOrder.Items.AddRange(new object[] {
            resources.GetString("comboBox_CoordOrder.Items"),
            resources.GetString("comboBox_CoordOrder.Items1"),
            resources.GetString("comboBox_CoordOrder.Items2")});
            resources.ApplyResources(this.comboBox_CoordOrder, "comboBox_CoordOrder");
            this.comboBox_CoordOrder.Name = "comboBox_CoordOrder";
            this.comboBox_CoordOrder.SelectedIndexChanged += new System.EventHandler(this.comboBox_Coord_SelectedIndexChanged);
            // 
            // label_CoordListOrder
            // 
            resources.ApplyResources(this.label_CoordListOrder, "label_CoordListOrder");
            this.label_CoordListOrder.Name = "label_CoordListOrder";
            // 
            // label_CoordOrder
            // 
            resources.ApplyResources(this.label_CoordOrder, "label_CoordOrder");
            this.label_CoordOrder.Name = "label_CoordOrder";
            // 
            // tabPage_Angle
            // 
            this.tabPage_Angle.Controls.Add(this.comboBox_HA0);
            this.tabPage_Angle.Controls.Add(this.label_HA0);
            resources.ApplyResources(this.tabPage_Angle, "tabPage_Angle");
            this.tabPage_Angle.Name = "tabPage_Angle";
            // 
            // comboBox_HA0
            // 
            this.comboBox_HA0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_HA0.Items.AddRange(new object[] {
            resources.GetString("comboBox_HA0.Items"),
            resources.GetString("comboBox_HA0.Items1")});
            resources.ApplyResources(this.comboBox_HA0, "comboBox_HA0");
            this.comboBox_HA0.Name = "comboBox_HA0";
            // 
            // label_HA0
            // 
            resources.ApplyResources(this.label_HA0, "label_HA0");
            this.label_HA0.Name = "label_HA0";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage_Angle);
            this.tabControl.Controls.Add(this.tabPage_Coord);
            this.tabControl.Controls.Add(this.tabPage_Dsp);
            this.tabControl.Controls.Add(this.tabPage_Unit);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // InitialPrmForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.HelpContents = "sett_init";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.Name = "InitialPrmForm";
            this.PanelBottom = false;
            this.PanelButton = false;
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.tabPage_Unit.ResumeLayout(false);
            this.tabPage_Dsp.ResumeLayout(false);
            this.tabPage_Coord.ResumeLayout(false);
            this.tabPage_Angle.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
