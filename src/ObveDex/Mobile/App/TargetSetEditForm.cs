/*
 * Lets the user edit two target-set records and the meteorological correction settings:
 * temperature, pressure and an on/off switch. OnPageLoad reads the stored record types into both
 * records and wraps each record, with its tab's combo boxes, in a TargetSetDataEditControl helper.
 * It then fills the temperature and pressure boxes from their history and from CorrectionPrmIO and
 * shows the current ppm figure. Write sends both helpers' edits, the record types and the
 * temperature and pressure to storage and to tsControl. Its result says only whether temperature
 * or pressure changed. The OK path, the selection buttons and cancel each build on Write or on its
 * stored values, and all of them need the records passed to the argument constructor and the
 * helpers built in OnPageLoad.
 */
using System;
using System.Windows.Forms;
using System.IO;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 測定-パラメータ設定クラス
	/// </summary>
	//------------------------------------------
	//                                  2008.01.30
	//------------------------------------------		
	internal partial class TargetSetEditForm : BaseFormNextPrev
	{
		//=================================================
		// [01-19月]
		//=================================================
		#region [01-19月]
		//反射物指定情報テーブル1関連オブジェクト
		private TargetSetData		m_TargetSetData1 = null;	// 反射物指定情報1

		//反射物指定情報テーブル2関連オブジェクト
		private TargetSetData		m_TargetSetData2 = null;	// 反射物指定情報2

		//反射物編集オブジェクト
		private bool				m_Activated	 = false;		// フォーム表示判定

		//コントローラー格納オブジェクト
		private TargetSetDataEditControl	m_Tool1;		//反射物編集コントロール１
		/// <summary>
		/// Both helpers are created only in OnPageLoad, so Write and the selection-button handlers
		/// depend on OnPageLoad having run first.
		/// </summary>
		private TargetSetDataEditControl	m_Tool2;		//反射物編集コントロール２

		// 測定モード
		private bool m_Mode;

        // 反射物、記録タイプ表示判定
        private bool m_RecordWayVisible = true;

        //補正パラメータ変更不可判定
        private bool m_CorrectionReadOnly = false;

        #endregion

		#region 起動処理

		/// <summary>
		/// 初期状態で表示時 自動呼出し
		/// フォーム表示前に実行
		/// </summary>
		//------------------------------------------
		//                                  2008.01.30
		//------------------------------------------
		protected override void OnPageLoad()
		{
			try
			{
				// The base page load runs before any of this form's setup.
				base.OnPageLoad();

                // 記録タイプ読み出し
                ReadRecordType();

                //反射物ごとに反射物編集コントロールクラスを初期化
                m_Tool1 = new TargetSetDataEditControl
                    (
                        m_TargetSetData1,
                        tsControl,
                        m_Mode,
                        comboBox_AverageCount1,
                        comboBox_TargetKind1,
                        comboBox_Accuracy1,
                        comboBox_PrismConst1,
                        comboBox_HT1,
                        comboBox_RecordMode1
                     );

                // The second helper gets the same tsControl and mode but is bound to record 2 and
                // to the second tab's combo boxes.
                m_Tool2 = new TargetSetDataEditControl
                    (
                        m_TargetSetData2,
                        tsControl,
                        m_Mode,
                        comboBox_AverageCount2,
                        comboBox_TargetKind2,
                        comboBox_Accuracy2,
                        comboBox_PrismConst2,
                        comboBox_HT2,
                        comboBox_RecordMode2
                     );

                // コントロール群を反射物設定テーブルの設定に従って初期化
				m_Tool1.Initialize( false, false );
				// The two helpers are set up the same way except for the first Initialize flag.
				m_Tool2.Initialize( true, false );

				// 気象補正情報の表示
				ReadTempPress();
				
				// PPM値算出
				CalcPPM();

				// 選択タブ復帰
				this.tabControl.SelectedIndex = TargetSetReg.CurrentSelected;

                // Hiding the record-mode labels and boxes on both tabs only affects what is shown;
                // the helpers still hold and write these combo boxes.
                if( !m_RecordWayVisible )
                {
                    this.label_RecordMode1.Visible      = false;
                    this.comboBox_RecordMode1.Visible   = false;
                    this.label_RecordMode2.Visible      = false;
                    this.comboBox_RecordMode2.Visible   = false;
                }
                if (m_CorrectionReadOnly)
                {
                    // Only the correction switch and the temperature and pressure boxes are
                    // locked; the ppm box keeps its normal state.
                    comboBox_CorrMeteorological.ReadOnly = true;
                    comboBox_Press.ReadOnly = true;
                    comboBox_Temp.ReadOnly = true;
                }
                // Button captions are set last, from the target numbers currently selected in
                // TargetSetReg.
                SetButtunText();
			} 
            catch( Exception ex ) 
            {
				// Any failure during load is shown to the user and swallowed, so the form still
				// opens with whatever setup finished before the error.
				ExceptionMessage.Show( ex );
			}
		}
        #endregion

        private void SetButtunText()
        {
            // TargetSetReg holds zero-based numbers and the caption shows them one-based; for
            // example, Target1Selected 0 gives "No1".
            button_TargetSet1.Text = "No" + (TargetSetReg.Target1Selected + 1).ToString();
            button_TargetSet2.Text = "No" + (TargetSetReg.Target2Selected + 1).ToString();
        }

		#region 各種補正量算出

		/// <summary>
		/// PPM値算出
		/// </summary>
		//------------------------------------------
		//                                  2010.05.21
		//------------------------------------------
		private void CalcPPM()
		{
			
			//小数点以下も含めた値を取得
			double dPPM = TSControl.GetDistPPM();
			// The static TSControl.GetDistPPM value is rounded half away from zero and shown as a
			// whole number, for example 3.5 becomes "(ppm=4)".
			label_PPMvalue.Text = "(ppm=";
			if ( dPPM >= 0 )
			{
				// Adding 0.5 before truncating rounds positives up at the half: 2.5 becomes 3.0
				// and then 3.
				dPPM += 0.5;
			}
			else
			{
				// Negatives move away from zero before truncation: -2.5 becomes -3.0 and then -3,
				// while -2.4 becomes -2.9 and then -2, because the int cast truncates toward zero.
				dPPM -= 0.5;
			}
			int nDist = (int)(dPPM);
			label_PPMvalue.Text += nDist.ToString( );
			label_PPMvalue.Text += ")";
		}
        #endregion

		#region イベントハンドラ呼出し
		/// <summary>
		/// OKボタンクリック時実行
		/// </summary>
		//------------------------------------------
		//									2008.01.30
		//------------------------------------------
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			// The form's OK event is forwarded to the handler that does the saving.
			Event_ButtonOK_Click( sender, e );
		}

		/// <summary>
		/// キャンセルボタンクリック時実行
		/// </summary>
		//------------------------------------------
		//									2008.01.30
		//------------------------------------------
		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			// The form's cancel event is forwarded to the handler that restores tsControl.
			this.Event_ButtonCancel_Click(sender, e);
		}

        private void button_TargetSet1_Click(object sender, EventArgs e)
        {
            try
            {
                // Both tabs and the temperature and pressure settings are committed before the
                // dialog opens, so nothing edited so far is lost while the selection form is up.
                this.Write(); //一旦反映

                using (TargetSetSelectForm p = new TargetSetSelectForm(this.m_TargetSetData1 , m_Mode))
                {
                    // Only an OK result changes the controls; on cancel the earlier Write still
                    // stands.
                    if ( DialogResult.OK == p.ShowDialog() )
                    {
                        // 簡易
                        p.TargetSetData.RecordType = TargetSetReg.ReadRecordType(TargetSetData.TargetType.Target1);
                        // Before loading the chosen data into the first tab, its record type is
                        // replaced with the one stored for the Target1 slot, so the selection
                        // never changes the record type.
                        this.m_Tool1.DataToControlPrm(p.TargetSetData);
                        // The captions are read again from TargetSetReg after the selection.
                        SetButtunText();
                    }
                }
            }
            catch (Exception i_ex)
            {
                ExceptionMessage.Show(i_ex);
            }
        }

        private void button_TargetSet2_Click(object sender, EventArgs e)
        {
            try
            {
                // The same commit as for the first button happens before the selection form opens
                // for record 2.
                this.Write(); //一旦反映

                using (TargetSetSelectForm p = new TargetSetSelectForm(this.m_TargetSetData2, m_Mode))
                {
                    if (DialogResult.OK == p.ShowDialog())
                    {
                        // 簡易
                        p.TargetSetData.RecordType = TargetSetReg.ReadRecordType(TargetSetData.TargetType.Target2);
                        // The chosen data reaches the second tab with the record type stored for
                        // the Target2 slot.
                        this.m_Tool2.DataToControlPrm(p.TargetSetData);
                        SetButtunText();
                    }
                }
            }
            catch (Exception i_ex)
            {
                ExceptionMessage.Show(i_ex);
            }
        }

		/// <summary>
		/// コンボボックス－選択変更時
		/// </summary>
		//------------------------------------------
		//                                  2008.01.30
		//------------------------------------------
		private void comboBox_Temp_Validated(object sender, EventArgs e)
		{
			// A validated edit and a list selection in either the temperature or the pressure box
			// both go through the same update path.
			Event_ComboBoxTempPress_Changed(sender, e);
		}

		/// <summary>
		/// コンボボックス－選択変更時
		/// </summary>
		//------------------------------------------
		//                                  2008.01.30
		//------------------------------------------
		private void comboBox_Temp_SelectedIndexChanged(object sender, EventArgs e)
		{
			Event_ComboBoxTempPress_Changed(sender, e);
		}

		/// <summary>
		/// コンボボックス－選択変更時
		/// </summary>
		//------------------------------------------
		//                                  2008.01.30
		//------------------------------------------
		private void comboBox_Press_Validated(object sender, EventArgs e)
		{
			Event_ComboBoxTempPress_Changed(sender, e);
		}

		/// <summary>
		/// コンボボックス－選択変更時
		/// </summary>
		//------------------------------------------
		//                                  2008.01.30
		//------------------------------------------
		private void comboBox_Press_SelectedIndexChanged(object sender, EventArgs e)
		{
			Event_ComboBoxTempPress_Changed(sender, e);
		}

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// プリズムIDボタンクリック時
        /// </summary>
        //------------------------------------------
        //                                  2008.10.20
        //------------------------------------------
        private void button_PrismID_Click(object sender, EventArgs e)
        {
        }

        //------------------------------------------
        //                                  2008.08.13
        //------------------------------------------
        private void comboBox_TargetKind1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void comboBox_TargetKind2_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
		
		/// <summary>
		/// 起動中
		/// </summary>
		private void form_Activated( object sender, EventArgs e)
		{
			m_Activated = true;
		}
        #endregion

        private void comboBox_CorrMeteorological_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

		#region コンストラクタ

		/// <summary>
		/// 標準コンストラクタ
		/// </summary>
		//------------------------------------------
		//                                  2008.11.06
		//------------------------------------------
		public TargetSetEditForm( ) 
		{

			// デザイナ必須
			InitializeComponent();
		}

		/// <summary>
		/// 引数付きコンストラクタ
		/// </summary>
		//------------------------------------------
		//                                  2008.11.06
		//------------------------------------------
		public TargetSetEditForm(
            TargetSetData data1, 
            TargetSetData data2, 
            bool mode, 
            bool recordWayVisible,
            bool correctionReadOnly
            ) 
		{
			try
			{
				// The records and flags are stored before InitializeComponent; OnPageLoad reads
				// them later, and ReadRecordType writes into both records.
				m_TargetSetData1  = data1;
				m_TargetSetData2  = data2;
				m_Mode            = mode;
				m_RecordWayVisible = recordWayVisible;
                m_CorrectionReadOnly = correctionReadOnly;

				// このプロシージャを変更しないでください。
				InitializeComponent();

				// フォームの配置モードを連動する
				SetTabAlignment( tabControl );
			}
			catch( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}

        protected void TabPagesSwap(TabPage input)
        { 
        }

		#endregion
		
		#region 測定パラメータ設定
				
        #region OK・キャンセルボタン
		/// <summary>
		/// 測定パラメータの設定および FLASH ROM 格納を行います
		/// </summary>
		//------------------------------------------
		//                                  2008.01.30
		//------------------------------------------
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
                bool bChanged = false;
				// The flag only reports a change in temperature or pressure, not in the target-set
				// tabs.
				bChanged = this.Write();

				// 選択タブ格納
				switch( this.tabControl.SelectedIndex )
				{
					// Only the two target tabs are remembered; with the temperature/pressure tab
					// selected, CurrentSelected keeps its previous value, and OnPageLoad restores
					// it on the next open.
					case 0:
						TargetSetReg.CurrentSelected = 0;
						break;

					case 1:
						TargetSetReg.CurrentSelected = 1;
						break;
				}

                // The target set is logged only when temperature or pressure changed.
                if (bChanged)
                {
                    // ログ
                    TargetSetRegEx.LogOutTargetSet(dataCenterComponent.DataCenter);
                }

				// フォームの表示状態を解除します
				// 本メソッド呼出し後は本オブジェクトの参照不可
				this.CloseOK();
			}
			catch( Exception ex ) 
            {
				ExceptionMessage.Show( ex );
			}
		}

        /// <summary>
        /// データ編集結果をレジストリ・センサーに反映する
        /// </summary>
        //------------------------------------------
        //                                  2008.11.06
        //------------------------------------------
        private bool Write()
        {
            // Each helper writes its edits under the target number currently selected in
            // TargetSetReg for its slot.
            m_Tool1.Write(TargetSetReg.Target1Selected);
            m_Tool2.Write(TargetSetReg.Target2Selected);

            // Record types are stored before the temperature and pressure; the return value comes
            // from WriteTempPress alone.
            WriteRecordType();
            return WriteTempPress();
        }

        /// <summary>
        /// TargetSetData->タグ情報に記録タイプを読み出し
        /// </summary>
        //------------------------------------------
        //                                  2008.11.06
        //------------------------------------------
        private void ReadRecordType()
        {
            // Each record's RecordType is loaded from TargetSetReg for its own slot; this must
            // happen before the helpers are built in OnPageLoad.
            m_TargetSetData1.RecordType = TargetSetReg.ReadRecordType(TargetSetData.TargetType.Target1);
            m_TargetSetData2.RecordType = TargetSetReg.ReadRecordType(TargetSetData.TargetType.Target2);
        }

        /// <summary>
        /// TargetSetData-＞タグ情報に記録タイプを
        /// レジストリに格納、タグ情報に記録タイプを読み出し
        /// </summary>
        //------------------------------------------
        //                                  2008.11.06
        //------------------------------------------
        private void WriteRecordType()
        {
            // This stores whatever RecordType each record holds at the time of the call.
            TargetSetReg.WriteRecordType( TargetSetData.TargetType.Target1, m_TargetSetData1.RecordType );
            TargetSetReg.WriteRecordType( TargetSetData.TargetType.Target2, m_TargetSetData2.RecordType );
        }

        // 温度設定 格納キー名
        // ＨＫＳへ移行に伴いテンポラリファイル使用から変更
        //   2008.09.24 
        private static string StackTemperatureConst
        {
            get
            {
                // Path.Combine joins the root and key name with the platform's directory
                // separator, for example "Measure" and "Temperature".
                return GetRegKey( "Temperature" );
            }
        }

        // 気圧設定 格納キー名
        // ＨＫＳへ移行に伴いテンポラリファイル使用から変更
        //   2008.09.24 
        private static string StackPressureConst
        {
            get
            {
                return GetRegKey( "Pressure" );
            }
        }

		// 「気象補正」フォルダ名
        private static string m_Root = "Measure";

        /// <summary>
        /// Exposes the same root that GetRegKey uses for the temperature and pressure keys.
        /// </summary>
        public static string RegRoot
        {
            get
            {
                return m_Root;
            }
        }


		// 「気象補正」フォルダ名
        private static string GetRegKey( string keyName )
        {
			
            return System.IO.Path.Combine( m_Root, keyName );

        }

		// 温度データ履歴
		private Temperature m_TempBack = Temperature.DataEmpty;

		// 気圧データ履歴
		private Pressure    m_PressBack = Pressure.DataEmpty;

        /// <summary>
        /// 温度・気圧データを履歴から読み出す
        /// </summary>
        //------------------------------------------
        //                                  2008.08.13
        //------------------------------------------
        private void ReadTempPress()
        {
            // 温度、気圧コンボボックスの表示
            this.comboBox_Temp.ReadStack( StackTemperatureConst, (Temperature)20.0 );
            // The history is loaded with defaults of 20.0 for temperature and 1013.0 for pressure.
            this.comboBox_Press.ReadStack( StackPressureConst, (Pressure)1013.0 );

            // 気象補正値設定クラスオブジェクト
			CorrectionPrmIO io = new CorrectionPrmIO();
            io.Read();
            // The stored correction parameters become the shown values, and also the baseline in
            // m_TempBack and m_PressBack that WriteTempPress compares against.
            this.comboBox_Temp.Data  = io.Temperature;
            this.comboBox_Press.Data = io.Pressure;

			m_TempBack  = io.Temperature;
			m_PressBack = io.Pressure;

            // Index 0 means correction off and index 1 means on; WriteTempPress reads the switch
            // with the same mapping.
            if ( io.CorrectionMeteorological == false )
                this.comboBox_CorrMeteorological.SelectedIndex = 0;
            else
                this.comboBox_CorrMeteorological.SelectedIndex = 1;
        }

		/// <summary>
		/// 「気象補正」のあてはめられた補正値パラメータを
		/// センサーに転送し、追加前のパラメータと比較して変更があったか否かを返します
		/// </summary>
		/// <returns></returns>
		//------------------------------------------
		//                                  2008.01.30
		//------------------------------------------
        private bool WriteTempPress()
        {
            // 温度/気圧補正履歴に格納
            this.comboBox_Temp.WriteStack();
            // The entered values are pushed into the history before the parameters are written.
            this.comboBox_Press.WriteStack();

			// Starts from the stored parameters, then replaces only the temperature, the pressure
			// and the correction switch before writing them back.
			CorrectionPrmIO io = new CorrectionPrmIO();
            io.Read();
			bool bRet = false;

			// The comparison is against the values captured when the form loaded, not the ones
			// just read, and any non-zero result from RoundCalc.Compare counts as a change.
			if( RoundCalc.Compare( m_TempBack, this.comboBox_Temp.Data ) != 0 )
			{
				bRet = true;
			}

            io.Temperature = this.comboBox_Temp.Data;

			if( RoundCalc.Compare( m_PressBack, this.comboBox_Press.Data ) != 0 )
			{
				bRet = true;
			}

            io.Pressure = this.comboBox_Press.Data;
            // The switch is applied both to the stored parameters and to tsControl, so it takes
            // effect at once as well as being saved.
            if ( this.comboBox_CorrMeteorological.SelectedIndex == 0 )
            {
                io.CorrectionMeteorological = false;
                tsControl.CorrectionMeteorological = CorrectionValue.Off;
            }
            else
            {
                io.CorrectionMeteorological = true;
                tsControl.CorrectionMeteorological = CorrectionValue.Correction;
            }
            // The parameters are written only after tsControl has been updated.
            io.Write();
			return bRet;
        }
        #endregion 測定パラメータの設定および FLASH ROM 格納
        #endregion

        #region [Event]cancel ボタンクリック
        /// <summary>
        /// cancel ボタンクリック時
        /// </summary>
        //------------------------------------------
        //									2008.01.30
        //------------------------------------------
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Edits in the temperature and pressure boxes are sent to tsControl as they
                // happen, so cancel sends back the stored values before closing.
                CorrectionPrmIO io = new CorrectionPrmIO();
                io.Read();
                tsControl.Temperature = io.Temperature;	//気温
                tsControl.Pressure = io.Pressure;	//気圧
                // Cancel closes with Close, not the CloseOK used by the OK path.
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        private void Event_ComboBoxTempPress_Changed(object sender, EventArgs e)
        {
            try
            {
                // The pressure box is first set to tsControl.MeasurementTempPress.press, so that
                // is the pressure sent to tsControl next.
                comboBox_Press.Data = tsControl.MeasurementTempPress.press;

                // The temperature and pressure go to tsControl before CalcPPM, so the ppm label is
                // worked out from the values just sent.
                tsControl.Temperature = comboBox_Temp.Data;	//気温
                tsControl.Pressure = comboBox_Press.Data;	//気圧

                // PPM値算出
                CalcPPM();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
		
    }
}
