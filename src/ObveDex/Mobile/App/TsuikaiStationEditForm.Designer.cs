using System.ComponentModel;
using System.Drawing;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	internal sealed class TsuikaiStationEditForm : BaseFormNextPrev
	{

		private TsuikaiDBData m_Data;
		private TsuikaiStation m_Station;
		private List<TsuikaiTSRawData> m_RawDataList;

		const string m_strWorkerKey = "SurveyFormControl\\Worker";
		#region Form 作成・破棄

		public TsuikaiStationEditForm(TsuikaiDBData data)
		{
			try
			{
				InitializeComponent();

				comboBox_Temperature.ReadOnly = true;
				comboBox_Pressure.ReadOnly = true;
				SetTabAlignment(this.tabControl);

				// 読み込み
				this.m_Data = data;

				//器械高
				comboBox_IH.ReadStack_Height((Distance)0.0);

				// 作業者
				comboBox_Worker.ReadStack(m_strWorkerKey, string.Empty);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region イベント

		//***** ボタンイベント処理 *****

		/// <summary>
		/// 確定
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_button_OK_Click(object sender, System.EventArgs e)
		{
			try
			{

				//Yes/No
				if (ChkStationInfo())
				{
					//データ変更か
					if (UpdStationInfo())
					{
						if (MesBox.Show(ObveDex.Mobile.App.Properties.Resources.MessageConfirmEditStation, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							//DB更新
							if (GetStationInfo())
							{
								this.MoveToThePage(0);

							}
						}
					}
					else
					{
						Close(); //モーダレスだからCloseですませていた
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// タブ:器械高に戻る
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_button_Prev_Click(object sender, System.EventArgs e)
		{
			try
			{
				Close(); //モーダレスだからCloseですませていた
			}
			catch (Exception ex)
			{

				ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region オーバーライド

		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();

				// 変数の初期化
				m_Station = m_Data.TsuikaiStationList[m_Data.CurrentStatonNo];
				// 対回ＴＳ点データの取得
				this.m_RawDataList = TsuikaiDataControl.GetTsuikaiPointList((BaseDataCenter)m_Data.DataCenter, m_Station);

				// 器械設置情報
				SetStationInfo();

			}
			catch (Exception ex)
			{

				ExceptionMessage.Show(ex);
			}
		}

		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				m_Data.TsuikaiEditPageForm.AskEndModule();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region 器械設置情報の入出力処理

		/// <summary>
		/// 器械設置情報のセット
		/// </summary>
		private void SetStationInfo()
		{
			// 器械点名のセット
			comboBox_PointName.Text = m_Station.InstrumentName;

			// 器械高のセット
			comboBox_IH.Data = m_Station.InstrumentHeight;

			// 後視点名のセット
			comboBox_BSName.Text = m_Station.BackSightName;

			// 天候
			comboBox_Wether.SelectedIndex = (int)m_Station.WeatherCode;

			//風力
			comboBox_Wind.SelectedIndex = (int)m_Station.WindCode;

			// 気温
			comboBox_Temperature.Data = m_Station.Temparature;

			// 気圧
			comboBox_Pressure.Data = m_Station.Pressure;

			// モデル名
			textBox_ModelName.Text = m_Station.ModelName;

			// シリアルNo
			textBox_SerialNo.Text = m_Station.SerialNO;

			// 観測者
			comboBox_Worker.Text = m_Station.Observer;

			//偏心点
			comboBox_EccentricPnt.SelectedIndex = (m_Station.EccentricPnt == true) ? 1 : 0;

			// 器械高のタブを表示
			tabControl.SelectedIndex = 0;
		}

		/// <summary>
		/// 器械設置情報をメモリに読み込み
		/// </summary>
		private bool GetStationInfo()
		{
			m_Station.InstrumentName = comboBox_PointName.Text;
			m_Station.InstrumentHeight = comboBox_IH.Data;
			m_Station.BackSightName = comboBox_BSName.Text;
			m_Station.WeatherCode = (WeatherCode)comboBox_Wether.SelectedIndex;
			m_Station.WindCode = (WindScale)comboBox_Wind.SelectedIndex;
			m_Station.ModelName = textBox_ModelName.Text;
			m_Station.SerialNO = textBox_SerialNo.Text;
			m_Station.Observer = comboBox_Worker.Text;
			m_Station.EccentricPnt = (comboBox_EccentricPnt.SelectedIndex == 1) ? true : false;

			return TsuikaiDataControl.EditTsuikaiStation((BaseDataCenter)m_Data.DataCenter, m_Station);
		}

		/// <summary>
		/// 器械設置情報
		/// </summary>
		private bool ChkStationInfo()
		{
			//器械点と後視点は相違させること
			if (comboBox_PointName.Text == comboBox_BSName.Text)
			{
				// 器械点と後視点には同じ点名を設定できません。
				MesBox.Show(ObveDex.Mobile.App.Properties.Resources.MsgWarning_SamePointWithStnBs, MessageBoxIcon.Warning);
				return false;
			}

			//器械点は使用できないこと
			if (ChkUsedStation(comboBox_PointName.Text) == true)
			{
				// 器械点には使用済み点名が入力されました。
				MesBox.Show(ObveDex.Mobile.App.Properties.Resources.MsgWarning_SamePointWithStation, MessageBoxIcon.Warning);
				return false;

			}

			//後視点は使用できないこと
			if (ChkUsedBackSight(comboBox_BSName.Text) == true)
			{
				// 後視点には使用済み点名が入力されました。
				MesBox.Show(ObveDex.Mobile.App.Properties.Resources.MsgWarning_SamePointWithBs, MessageBoxIcon.Warning);
				return false;
			}

			return true;
		}

		/// <summary>
		/// 対回観測データの更新の確認
		/// </summary>
		/// <returns></returns>
		private bool UpdStationInfo()
		{
			bool bRet = false;

			bool EccentricPnt = (comboBox_EccentricPnt.SelectedIndex == 1) ? true : false;
			//比較
			if (m_Station.InstrumentName.Equals(comboBox_PointName.Text) == false)
			{
				bRet = true;
			}
			if (m_Station.InstrumentHeight.Equals(comboBox_IH.Data) == false)
			{
				bRet = true;
			}
			if (m_Station.BackSightName.Equals(comboBox_BSName.Text) == false)
			{
				bRet = true;
			}
			if (m_Station.WeatherCode.Equals((WeatherCode)comboBox_Wether.SelectedIndex) == false)
			{
				bRet = true;
			}
			if (m_Station.WindCode.Equals((WindScale)comboBox_Wind.SelectedIndex) == false)
			{
				bRet = true;
			}
			if (m_Station.ModelName.Equals(textBox_ModelName.Text) == false)
			{
				bRet = true;
			}
			if (m_Station.SerialNO.Equals(textBox_SerialNo.Text) == false)
			{
				bRet = true;
			}
			if (m_Station.Observer.Equals(comboBox_Worker.Text) == false)
			{
				bRet = true;
			}
			if (m_Station.EccentricPnt.Equals(EccentricPnt) == false)
			{
				bRet = true;
			}

			return bRet;
		}

		/// <summary>
		/// 使用済み器械点かチェック
		/// </summary>
		/// <param name="StationName">器械点名</param>
		/// <returns>比較結果:true=使用済み、false=未使用</returns>
		private bool ChkUsedStation(string StationName)
		{
			for (int I = 0; (I < this.m_RawDataList.Count); I++)
			{
				if (this.m_RawDataList[I].PointName == StationName)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 使用済み後視点かチェック
		/// </summary>
		/// <param name="BackSightName">後視点名</param>
		/// <returns>比較結果:true=使用済み、false=未使用</returns>
		private bool ChkUsedBackSight(string BackSightName)
		{
			for (int I = 0; (I < this.m_RawDataList.Count); I++)
			{
				if (this.m_RawDataList[I].BackSignt == false)
				{
					if (this.m_RawDataList[I].PointName == BackSightName)
					{
						return true;
					}
				}
			}

			return false;
		}
		#endregion

		//***** ComboBoxイベント処理 *****
		private void Event_ComboBoxTempPress_Changed(object sender, System.EventArgs e)
		{

		}
		#region Designer

		#region Designerで定義したオブジェクトのイベント

		private void button_OK_Click(object sender, EventArgs e)
		{
			Event_button_OK_Click(sender, e);
		}

		private void button_Prev_Click(object sender, EventArgs e)
		{
			Event_button_Prev_Click(sender, e);
		}
		#endregion

		/// <summary>
		/// リソースを解放します。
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

		#region コンポーネント デザイナで生成されたコード

		private IContainer components = null;

		//*** フォームで使用するコントロールの宣言 ***


		//基本ソフトからの流用　コントロール定義
		private TabControl tabControl;
		private TabPage tabPage_StationInfo;
		private Label label_BSName;
		private Label label_InstrumentHeight;
		private Label label_PointName;
		private TabPage tabPage_Wether;
		private Label label_Temperature;
		private Label label_Wind;
		private Label label_Wether;
		private Label label_Pressure;
		private TabPage tabPage_OpeationInfo;
		private ComboBoxString comboBox_Wind;
		private ComboBoxString comboBox_Wether;

		private Label label_Operator;
		private Label label_SerialNo;
		private Label label_ModelName;
		private ComboBoxString comboBox_EccentricPnt;
		private TextBoxString textBox_ModelName;
		private Label label_EccentricPnt;
		private Label label_KanaokuKubun;
		private ComboBoxString comboBox_BSName;
		private ComboBoxDistance comboBox_IH;
		private ComboBoxString comboBox_PointName;
		private TextBoxString textBox_SerialNo;
		private ComboBoxString comboBox_Worker;
		private ComboBoxPressure comboBox_Pressure;
		private ComboBoxTemperature comboBox_Temperature;

		//----- コンポーネント デザイナ でコンポーネントの生成と初期化 -----
		private void InitializeComponent()
		{

			this.components = new System.ComponentModel.Container();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPage_StationInfo = new System.Windows.Forms.TabPage();
			this.label_BSName = new System.Windows.Forms.Label();
			this.label_InstrumentHeight = new System.Windows.Forms.Label();
			this.label_PointName = new System.Windows.Forms.Label();
			this.comboBox_BSName = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_PointName = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_IH = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.tabPage_Wether = new System.Windows.Forms.TabPage();
			this.comboBox_Pressure = new ObveDex.Mobile.UIParts.ComboBoxPressure(this.components);
			this.comboBox_Temperature = new ObveDex.Mobile.UIParts.ComboBoxTemperature(this.components);
			this.comboBox_Wind = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_Wether = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.label_Pressure = new System.Windows.Forms.Label();
			this.label_Temperature = new System.Windows.Forms.Label();
			this.label_Wind = new System.Windows.Forms.Label();
			this.label_Wether = new System.Windows.Forms.Label();
			this.tabPage_OpeationInfo = new System.Windows.Forms.TabPage();
			this.comboBox_EccentricPnt = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_Worker = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.textBox_SerialNo = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
			this.textBox_ModelName = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
			this.label_EccentricPnt = new System.Windows.Forms.Label();
			this.label_Operator = new System.Windows.Forms.Label();
			this.label_SerialNo = new System.Windows.Forms.Label();
			this.label_ModelName = new System.Windows.Forms.Label();
			this.label_KanaokuKubun = new System.Windows.Forms.Label();

			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPage_StationInfo.SuspendLayout();
			this.tabPage_Wether.SuspendLayout();
			this.tabPage_OpeationInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_First
			// 
			this.button_First.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			// 
			// button_Second
			// 
			this.button_Second.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			// 
			// button_Third
			// 
			this.button_Third.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			// 
			// button_Fourth
			// 
			this.button_Fourth.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.tabControl);
			this.panel_Top.Size = new System.Drawing.Size(626, 414);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPage_StationInfo);
			this.tabControl.Controls.Add(this.tabPage_Wether);
			this.tabControl.Controls.Add(this.tabPage_OpeationInfo);
			this.tabControl.Font = new System.Drawing.Font("Tahoma", 11F);
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(623, 236);
			this.tabControl.TabIndex = 2;
			// 
			// tabPage_StationInfo
			// 
			this.tabPage_StationInfo.Controls.Add(this.label_BSName);
			this.tabPage_StationInfo.Controls.Add(this.label_InstrumentHeight);
			this.tabPage_StationInfo.Controls.Add(this.label_PointName);
			this.tabPage_StationInfo.Controls.Add(this.comboBox_BSName);
			this.tabPage_StationInfo.Controls.Add(this.comboBox_PointName);
			this.tabPage_StationInfo.Controls.Add(this.comboBox_IH);
			this.tabPage_StationInfo.Location = new System.Drawing.Point(4, 27);
			this.tabPage_StationInfo.Name = "tabPage_StationInfo";
			this.tabPage_StationInfo.Size = new System.Drawing.Size(609, 181);
			this.tabPage_StationInfo.TabIndex = 0;
			this.tabPage_StationInfo.Text = "器械点";
			// 
			// label_BSName
			// 
			this.label_BSName.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_BSName.Location = new System.Drawing.Point(10, 74);
			this.label_BSName.Name = "label_BSName";
			this.label_BSName.Size = new System.Drawing.Size(87, 20);
			this.label_BSName.TabIndex = 0;
			this.label_BSName.Text = "後視点：";
			// 
			// label_InstrumentHeight
			// 
			this.label_InstrumentHeight.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_InstrumentHeight.Location = new System.Drawing.Point(10, 44);
			this.label_InstrumentHeight.Name = "label_InstrumentHeight";
			this.label_InstrumentHeight.Size = new System.Drawing.Size(87, 20);
			this.label_InstrumentHeight.TabIndex = 1;
			this.label_InstrumentHeight.Text = "器械高：";
			// 
			// label_PointName
			// 
			this.label_PointName.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_PointName.Location = new System.Drawing.Point(10, 14);
			this.label_PointName.Name = "label_PointName";
			this.label_PointName.Size = new System.Drawing.Size(100, 20);
			this.label_PointName.TabIndex = 2;
			this.label_PointName.Text = "器械点名：";
			// 
			// comboBox_BSName
			// 
			this.comboBox_BSName.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_BSName.Location = new System.Drawing.Point(120, 70);
			this.comboBox_BSName.Name = "comboBox_BSName";
			this.comboBox_BSName.Null = true;
			this.comboBox_BSName.Size = new System.Drawing.Size(211, 26);
			this.comboBox_BSName.TabIndex = 2;
			this.comboBox_BSName.UseSIP_NTKeyPad = true;
			// 
			// comboBox_PointName
			// 
			this.comboBox_PointName.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_PointName.Location = new System.Drawing.Point(120, 10);
			this.comboBox_PointName.Name = "comboBox_PointName";
			this.comboBox_PointName.Null = true;
			this.comboBox_PointName.Size = new System.Drawing.Size(211, 26);
			this.comboBox_PointName.TabIndex = 0;
			this.comboBox_PointName.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.PointName;
			this.comboBox_PointName.UseSIP_NTKeyPad = true;
			// 
			// comboBox_IH
			// 
			this.comboBox_IH.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_IH.Location = new System.Drawing.Point(120, 40);
			this.comboBox_IH.Max = 99.99D;
			this.comboBox_IH.Min = -9.9900000000000002D;
			this.comboBox_IH.Name = "comboBox_IH";
			this.comboBox_IH.Size = new System.Drawing.Size(211, 26);
			this.comboBox_IH.TabIndex = 1;
			this.comboBox_IH.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
			// 
			// tabPage_Wether
			// 
			this.tabPage_Wether.Controls.Add(this.comboBox_Pressure);
			this.tabPage_Wether.Controls.Add(this.comboBox_Temperature);
			this.tabPage_Wether.Controls.Add(this.comboBox_Wind);
			this.tabPage_Wether.Controls.Add(this.comboBox_Wether);
			this.tabPage_Wether.Controls.Add(this.label_Pressure);
			this.tabPage_Wether.Controls.Add(this.label_Temperature);
			this.tabPage_Wether.Controls.Add(this.label_Wind);
			this.tabPage_Wether.Controls.Add(this.label_Wether);
			this.tabPage_Wether.Location = new System.Drawing.Point(4, 27);
			this.tabPage_Wether.Name = "tabPage_Wether";
			this.tabPage_Wether.Size = new System.Drawing.Size(609, 181);
			this.tabPage_Wether.TabIndex = 1;
			this.tabPage_Wether.Text = "気象情報";
			// 
			// comboBox_Pressure
			// 
			this.comboBox_Pressure.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Pressure.Location = new System.Drawing.Point(120, 100);
			this.comboBox_Pressure.Max = 1332D;
			this.comboBox_Pressure.Min = 533D;
			this.comboBox_Pressure.Name = "comboBox_Pressure";
			this.comboBox_Pressure.Size = new System.Drawing.Size(149, 26);
			this.comboBox_Pressure.TabIndex = 13;
			// 
			// comboBox_Temperature
			// 
			this.comboBox_Temperature.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Temperature.Location = new System.Drawing.Point(120, 70);
			this.comboBox_Temperature.Max = 60D;
			this.comboBox_Temperature.Min = -40D;
			this.comboBox_Temperature.Name = "comboBox_Temperature";
			this.comboBox_Temperature.Size = new System.Drawing.Size(149, 26);
			this.comboBox_Temperature.TabIndex = 12;
			// 
			// comboBox_Wind
			// 
			this.comboBox_Wind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Wind.Items.AddRange(new object[] { "--", "無風", "軟風", "和風", "疾風", "強風" });
			this.comboBox_Wind.Location = new System.Drawing.Point(120, 40);
			this.comboBox_Wind.Name = "comboBox_Wind";
			this.comboBox_Wind.Size = new System.Drawing.Size(149, 26);
			this.comboBox_Wind.TabIndex = 11;
			// 
			// comboBox_Wether
			// 
			this.comboBox_Wether.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Wether.Items.AddRange(new object[] { "--", "晴れ", "曇り", "雨", "雪" });
			this.comboBox_Wether.Location = new System.Drawing.Point(120, 10);
			this.comboBox_Wether.Name = "comboBox_Wether";
			this.comboBox_Wether.Size = new System.Drawing.Size(149, 26);
			this.comboBox_Wether.TabIndex = 10;
			// 
			// label_Pressure
			// 
			this.label_Pressure.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Pressure.Location = new System.Drawing.Point(10, 104);
			this.label_Pressure.Name = "label_Pressure";
			this.label_Pressure.Size = new System.Drawing.Size(91, 20);
			this.label_Pressure.TabIndex = 14;
			this.label_Pressure.Text = "気圧：";
			// 
			// label_Temperature
			// 
			this.label_Temperature.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Temperature.Location = new System.Drawing.Point(10, 74);
			this.label_Temperature.Name = "label_Temperature";
			this.label_Temperature.Size = new System.Drawing.Size(89, 20);
			this.label_Temperature.TabIndex = 15;
			this.label_Temperature.Text = "気温：";
			// 
			// label_Wind
			// 
			this.label_Wind.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Wind.Location = new System.Drawing.Point(10, 44);
			this.label_Wind.Name = "label_Wind";
			this.label_Wind.Size = new System.Drawing.Size(89, 20);
			this.label_Wind.TabIndex = 16;
			this.label_Wind.Text = "風力：";
			// 
			// label_Wether
			// 
			this.label_Wether.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Wether.Location = new System.Drawing.Point(10, 14);
			this.label_Wether.Name = "label_Wether";
			this.label_Wether.Size = new System.Drawing.Size(100, 20);
			this.label_Wether.TabIndex = 17;
			this.label_Wether.Text = "天候：";
			// 
			// tabPage_OpeationInfo
			// 
			this.tabPage_OpeationInfo.Controls.Add(this.comboBox_EccentricPnt);
			this.tabPage_OpeationInfo.Controls.Add(this.comboBox_Worker);
			this.tabPage_OpeationInfo.Controls.Add(this.textBox_SerialNo);
			this.tabPage_OpeationInfo.Controls.Add(this.textBox_ModelName);
			this.tabPage_OpeationInfo.Controls.Add(this.label_EccentricPnt);
			this.tabPage_OpeationInfo.Controls.Add(this.label_Operator);
			this.tabPage_OpeationInfo.Controls.Add(this.label_SerialNo);
			this.tabPage_OpeationInfo.Controls.Add(this.label_ModelName);
			this.tabPage_OpeationInfo.Location = new System.Drawing.Point(4, 27);
			this.tabPage_OpeationInfo.Name = "tabPage_OpeationInfo";
			this.tabPage_OpeationInfo.Size = new System.Drawing.Size(615, 205);
			this.tabPage_OpeationInfo.TabIndex = 2;
			this.tabPage_OpeationInfo.Text = "作業情報";
			// 
			// comboBox_EccentricPnt
			// 
			this.comboBox_EccentricPnt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_EccentricPnt.Items.AddRange(new object[] { "なし", "あり" });
			this.comboBox_EccentricPnt.Location = new System.Drawing.Point(120, 100);
			this.comboBox_EccentricPnt.Name = "comboBox_EccentricPnt";
			this.comboBox_EccentricPnt.Size = new System.Drawing.Size(149, 26);
			this.comboBox_EccentricPnt.TabIndex = 23;
			// 
			// comboBox_Worker
			// 
			this.comboBox_Worker.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Worker.Location = new System.Drawing.Point(120, 70);
			this.comboBox_Worker.Name = "comboBox_Worker";
			this.comboBox_Worker.Null = true;
			this.comboBox_Worker.Size = new System.Drawing.Size(149, 26);
			this.comboBox_Worker.TabIndex = 22;
			// 
			// textBox_SerialNo
			// 
			this.textBox_SerialNo.Location = new System.Drawing.Point(120, 40);
			this.textBox_SerialNo.Name = "textBox_SerialNo";
			this.textBox_SerialNo.Null = true;
			this.textBox_SerialNo.Size = new System.Drawing.Size(149, 25);
			this.textBox_SerialNo.StrPattern = "[0-9a-zA-Z]+$";
			this.textBox_SerialNo.TabIndex = 21;
			// 
			// textBox_ModelName
			// 
			this.textBox_ModelName.Location = new System.Drawing.Point(120, 10);
			this.textBox_ModelName.Name = "textBox_ModelName";
			this.textBox_ModelName.Null = true;
			this.textBox_ModelName.Size = new System.Drawing.Size(149, 25);
			this.textBox_ModelName.TabIndex = 20;
			// 
			// label_EccentricPnt
			// 
			this.label_EccentricPnt.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_EccentricPnt.Location = new System.Drawing.Point(10, 104);
			this.label_EccentricPnt.Name = "label_EccentricPnt";
			this.label_EccentricPnt.Size = new System.Drawing.Size(100, 20);
			this.label_EccentricPnt.TabIndex = 24;
			this.label_EccentricPnt.Text = "偏心：";
			// 
			// label_Operator
			// 
			this.label_Operator.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Operator.Location = new System.Drawing.Point(10, 74);
			this.label_Operator.Name = "label_Operator";
			this.label_Operator.Size = new System.Drawing.Size(100, 20);
			this.label_Operator.TabIndex = 25;
			this.label_Operator.Text = "作業者：";
			// 
			// label_SerialNo
			// 
			this.label_SerialNo.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_SerialNo.Location = new System.Drawing.Point(10, 44);
			this.label_SerialNo.Name = "label_SerialNo";
			this.label_SerialNo.Size = new System.Drawing.Size(100, 20);
			this.label_SerialNo.TabIndex = 26;
			this.label_SerialNo.Text = "シリアルNo.：";
			// 
			// label_ModelName
			// 
			this.label_ModelName.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_ModelName.Location = new System.Drawing.Point(10, 14);
			this.label_ModelName.Name = "label_ModelName";
			this.label_ModelName.Size = new System.Drawing.Size(100, 20);
			this.label_ModelName.TabIndex = 27;
			this.label_ModelName.Text = "機種：";
			// 
			// label_KanaokuKubun
			//
			this.label_KanaokuKubun.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_KanaokuKubun.Location = new System.Drawing.Point(6, 4);
			this.label_KanaokuKubun.Name = "label_KanaokuKubun";
			this.label_KanaokuKubun.Size = new System.Drawing.Size(118, 21);
			this.label_KanaokuKubun.TabIndex = 0;
			this.label_KanaokuKubun.Text = "点名:";
			// 
			// TsuikaiStationEditForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.HelpContents = "msrdata_tsuikai_stninfo";
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
			this.MenuItemEndVisible = true;
			this.Name = "TsuikaiStationEditForm";
			this.PanelBottom = false;
			this.Text = "対回観測データ";
			this.ButtonOKClick += new System.EventHandler(this.button_OK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabPage_StationInfo.ResumeLayout(false);
			this.tabPage_Wether.ResumeLayout(false);
			this.tabPage_OpeationInfo.ResumeLayout(false);
			this.tabPage_OpeationInfo.PerformLayout();
			this.ResumeLayout(false);
			
		}
		#endregion
		#endregion
	}
}
