/*
 * Creates or edits one cross-section record: its name, cumulative distance, weather, wind scale,
 * temperature, pressure, instrument model, serial number and observer. The constructor fills the
 * controls from their history stacks, the registry, the stored temperature and pressure parameters
 * and the connected total station. In edit mode it then overwrites those values with the stored
 * record and copies the record into a snapshot. On OK the name is checked for duplicates and the
 * record is added or updated through XMeasureControl. The entered values are then saved to the
 * registry, the correction-parameter file and the combo stacks so the next session starts from
 * them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.App.XMeasureModule;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Communications;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// XSecManageEditForm の概要です。
	/// </summary>
	internal sealed class XSecManageEditForm : BaseFormNextPrev
	{
		#region フィールド
		/// <summary>
		/// 横断測量クラス
		/// </summary>
		private	XMeasurePnts m_XMPnts = new XMeasurePnts();
		/// <summary>
		/// オブジェクトのデータ
		/// </summary>
		private	XSecManageData	m_Data;

		/// <summary>TS使用時の温度を保持(IDRED変更用)</summary>
		Temperature m_Temp = Temperature.DataEmpty;
		/// <summary>TS使用時の気圧を保持(IDRED変更用)</summary>
		Pressure m_Press = Pressure.DataEmpty;

		/// <summary>横断面番号</summary>
		private int m_XMeasurePntsID;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private TabControl tabControl;
		private TabPage tabPage_XSection;
		private TabPage tabPage_Weather;
		private ComboBoxString comboBox_XSection;
		private Label label_XSection;
		private ComboBoxPressure comboBox_Press;
		private Label label_Press;
		private ComboBoxTemperature comboBox_Temp;
		private Label label_Temp;
		private ComboBoxString comboBox_Wind;
		private Label label_Wind;
		private ComboBoxString comboBox_Weather;
		private Label label_Weather;
		private TabPage tabPage_Info;
		private ComboBoxString comboBox_SN;
		private Label label_SN;
		private ComboBoxString comboBox_Type;
		private Label label_Type;
		private ComboBoxString comboBox_Worker;
		private Label label_Worker;
		private Label label_Cumulative;
		private ComboBoxDistance comboBox_Cumulative;
		private ObveDex.Mobile.Communications.TSControl tsControl;
		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="data">オブジェクトのデータ</param>
		public XSecManageEditForm(XSecManageData data)
		{
			// The order matters: m_Data must be set before Read and SetHelpContents dereference
			// it, and InitializeComponent must create the controls before Read fills them. Any
			// exception is shown as a message, and the form may be left partly filled.
			try {
				m_Data = data;

				InitializeComponent();

				SetTabAlignment(tabControl);

				Read();
				SetHelpContents();

				// 編集の場合
				if (this.m_Data.XSectionManageType == XSectionManageType.Edit) {
					// The values Read just loaded are overwritten by the stored record.
					// SaveOldData must run second because it copies temperature and pressure out
					// of the combos that SetViewData_Edit has just filled.
					SetViewData_Edit();
					SaveOldData();
				}
			}
			catch (Exception ex) {
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region XSectionHelpContents 判定
		private void SetHelpContents()
		{
			string helpContents = string.Empty;

			// This runs after InitializeComponent, so it replaces the help topic set there.
			if (m_Data.Flag) {
				helpContents = "surv_xsect_info";
			}
			else {
				helpContents = XSectionResource.HelpContents_MsrData;
			}

			this.HelpContents = helpContents;
		}
		#endregion

		#region SetViewData_Edit
		/// <summary>
		/// 編集
		/// </summary>
		private void SetViewData_Edit()
		{
			Temperature temp = (Temperature)20.0;
			Pressure pressure = (Pressure)1024.0;
			// ReadTempPressPrm must assign both out parameters, so the displayed temperature and
			// pressure are the record's stored values, not 20 and 1024.
			m_Data.ReadTempPressPrm(out temp, out pressure);
			// 横断面名
			comboBox_XSection.Text = m_Data.XMeasurePnts.Name;
			// 累加距離
			comboBox_Cumulative.Data = m_Data.XMeasurePnts.CumulativeDist;
			// 天候コード
			comboBox_Weather.SelectedIndex = (int)m_Data.XMeasurePnts.WeatherCode.Value;
			// 風力階級
			comboBox_Wind.SelectedIndex = m_Data.XMeasurePnts.WindScale.Value;
			// 気温
			comboBox_Temp.Data = temp;
			// 気圧
			comboBox_Press.Data = pressure;
			//機種名
			comboBox_Type.Text = m_Data.XMeasurePnts.MachineName;
			// システムシリアル(製造番号)
			comboBox_SN.Text = m_Data.XMeasurePnts.SerialNO;
			// 作業者
			comboBox_Worker.Text = m_Data.XMeasurePnts.Observer;

			// In edit mode temperature and pressure are locked, so an edit changes only the other
			// fields.
			this.comboBox_Temp.ReadOnly = true;
			this.comboBox_Press.ReadOnly = true;
		}
		#endregion

		#region SaveOldData
		/// <summary>
		/// 編集
		/// </summary>
		private void SaveOldData()
		{
			this.m_XMPnts.Name = this.m_Data.XMeasurePnts.Name;
			this.m_XMPnts.CumulativeDist = this.m_Data.XMeasurePnts.CumulativeDist;
			// The snapshot holds each stored field, with the creation date converted to UTC.
			this.m_XMPnts.CreateDate = this.m_Data.XMeasurePnts.CreateDate.ToUniversalTime();
			this.m_XMPnts.WeatherCode = this.m_Data.XMeasurePnts.WeatherCode;
			this.m_XMPnts.WindScale = this.m_Data.XMeasurePnts.WindScale;
			this.m_XMPnts.MachineName = this.m_Data.XMeasurePnts.MachineName;
			this.m_XMPnts.SerialNO = this.m_Data.XMeasurePnts.SerialNO;
			this.m_XMPnts.Observer = this.m_Data.XMeasurePnts.Observer;
			this.m_Temp = this.comboBox_Temp.Data;
			this.m_Press = this.comboBox_Press.Data;
		}
		#endregion


		#region プロパティ
		/// <summary>
		/// 横断面ポイント番号
		/// </summary>
		public	int XMeasurePntsID
		{
			// This is assigned only by Create_XSection after AddToDB, so it stays 0 in edit mode
			// and before OK succeeds.
			get { return m_XMeasurePntsID; }
		}
		#endregion

		#region  OK ボタンクリック
		/// <summary>
		/// OK ボタンクリック
		/// </summary>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			// 判定
			try {
				// 編集の場合
				if (m_Data.XSectionManageType == XSectionManageType.Edit) {
					// A false result leaves the form open, with nothing written and the form not
					// closed.
					if( !Edit_XSection() )
						return;
				}
				else {
					if (!Create_XSection())
						return ;
				}

				// Registry, file and stack values are saved only after the database write has
				// succeeded.
				Write();
				CloseOK();
			}
			catch (Exception ex) {
				ExceptionMessage.Show(ex);
			}
		}

		private bool Edit_XSection()
		{
			List<XMeasurePnts> xmPntList = m_Data.XMeasureControl.SearchDbByName(comboBox_XSection.Text);
			if( xmPntList.Count > 0 ) {
				foreach( XMeasurePnts clsXMP in xmPntList ) {
					// The record being edited is skipped, so keeping its own name passes. For
					// example, when editing ID 5, a search result of [5] is accepted, but [5, 8]
					// shows the warning.
					if( clsXMP.XMeasurePntsID != m_Data.XMeasurePnts.XMeasurePntsID ) {
						// A38 FRには、「この横断面名は既に使用されています。 」が指摘
						MesBox.Show( XSectionResource.WarMes_SameNameXSection, MessageBoxIcon.Warning );
						// This returns the user to the first tab, which holds the name field.
						this.tabControl.SelectedIndex =0;
						return false ;
					}
				}
			}

			// The record in m_Data is changed in place and then written back with UpdateToDB.
			SetXMeasurePnts(m_Data.XMeasurePnts);

			m_Data.XMeasureControl.UpdateToDB(m_Data.XMeasurePnts);
			return true;
		}

		private	bool Create_XSection()
		{
			// For a new record, any existing record with the same name blocks creation.
			if (m_Data.XMeasureControl.SearchDbByName(comboBox_XSection.Text).Count > 0) {
				// A38 FRには、「この略称は既に使用されています。」が指摘
				MesBox.Show(XSectionResource.WarMes_SameNameXSection, MessageBoxIcon.Warning);
				// タブを1番目に戻す
				tabControl.SelectedIndex = 0;
				return false;
			}

			// 新規作成の場合
			XMeasurePnts xmData = new XMeasurePnts();

			SetXMeasurePnts(xmData);

			m_Data.XMeasureControl.AddToDB(xmData);
			// The ID is read from the object after AddToDB has handled it.
			m_XMeasurePntsID = xmData.XMeasurePntsID;
			//機器情報を更新するためセットする
			tsControl.Temperature = comboBox_Temp.Data;
			tsControl.Pressure = comboBox_Press.Data;
			//機器情報機器の報機器情報を横断面にセット
			LogRecord logRecord = new LogRecord(this.m_Data.DataCenter.LogWriter,this.m_Data.DataCenter.CurrentStation);
			//横断面情報ログ
			logRecord.LogOutXMeasurePnts(xmData, comboBox_Temp.Data, comboBox_Press.Data);

			return true;
		}

		private void SetXMeasurePnts(XMeasurePnts data)
		{
			data.Name = comboBox_XSection.Text;
			data.CumulativeDist = comboBox_Cumulative.Data;
			// Only a new section gets the creation date; an edit keeps the stored one.
			if (m_Data.XSectionManageType != XSectionManageType.Edit) {
				data.CreateDate = DateTime.UtcNow;
			}
			// Index 0, which shows as undefined, and any index outside 0 to 4, including -1 when
			// nothing is selected, become WeatherCode.Undefined.
			switch (comboBox_Weather.SelectedIndex)
			{
				case 0:
					data.WeatherCode = WeatherCode.Undefined;
					break;
				case 1:
					data.WeatherCode = WeatherCode.Fine;
					break;
				case 2:
					data.WeatherCode = WeatherCode.Cloudy;
					break;
				case 3:
					data.WeatherCode = WeatherCode.Rain;
					break;
				case 4:
					data.WeatherCode = WeatherCode.Snow;
					break;
				default:
					data.WeatherCode = WeatherCode.Undefined;
					break;
			}
			// The index is stored as-is, so it is -1 when nothing is selected.
			data.WindScale = comboBox_Wind.SelectedIndex;
			data.MachineName = comboBox_Type.Text;
			data.Observer = comboBox_Worker.Text;
			data.SerialNO = comboBox_SN.Text;
			XSecEditParts xmPntParts = new XSecEditParts(m_Data.DataCenter);
			List<XMeasurePnt> list = new List<XMeasurePnt>();
			// Points are read for the section held in m_Data, not for the data parameter. When
			// that list is empty, the height type is reset to 0, the height input is emptied and
			// SurveyDone is set.
			list = xmPntParts.ReadXMeasurePnt(m_Data.XMeasurePnts);
			if( list.Count <= 0 ) {
				data.HeightType = 0;
				data.HeightInput = Distance.DataEmpty;
				data.SurveyDone = true;
			}
		}
		#endregion

		#region  キャンセル ボタンクリック
		/// <summary>
		/// キャンセル ボタンクリック
		/// </summary>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			// 判定
			try {
				// Cancel closes the form without saving anything to the database, registry or
				// stacks.
				Close();
			}
			catch (Exception ex) {
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region 気象情報送受信
		/// <summary>
		/// 気象情報送受信
		/// </summary>
		private void Read()
		{
			// Each combo loads its saved history, using the given default when there is none.
			comboBox_XSection.ReadStack(XSecManageData.StackXSectionName, string.Empty);
			comboBox_Cumulative.ReadStack(XSecManageData.StackCumulative, Distance.DataEmpty);
			comboBox_Temp.ReadStack(XSecManageData.StackTemp, (Temperature)20.0);
			comboBox_Press.ReadStack(XSecManageData.StackPress, (Pressure)1024.0);
			comboBox_Type.ReadStack(XSecManageData.StackMachineType, string.Empty);
			comboBox_SN.ReadStack(XSecManageData.StackSerialNo, string.Empty);
			comboBox_Worker.ReadStack(XSecManageData.StackWorker, string.Empty);

			// 断面名
			comboBox_XSection.Text = PointNameUtility.IncrementPointName(comboBox_XSection.Text);

			// 天候コード
			int val = (int)RegistryMgr.GetValue(XSecManageData.RegRoot, XSecManageData.RegWeather, 0);
			// Write stores these values as the selected index, and the default of 0 selects the
			// undefined entry.
			comboBox_Weather.SelectedIndex = val;
			// 風力階級
			val = (int)RegistryMgr.GetValue(XSecManageData.RegRoot, XSecManageData.RegWind, 0);
			comboBox_Wind.SelectedIndex = val;

			Temperature temp = default(Temperature);
			Pressure press = default(Pressure);
			Distance cumdist = default(Distance);
			// The shared temperature and pressure parameters replace the values just loaded from
			// the stacks.
			BaseMeasure.ReadTempPressPrm(out temp, out press, out cumdist);
			comboBox_Temp.Data = temp;
			comboBox_Press.Data = press;

			comboBox_Worker.SelectFirstStackItem();

			// The instrument's model and serial number replace the stacked values only when the
			// instrument reports them.
			SetTypeSN();
		}

		#region 書き込み
		/// <summary>
		/// 書き込み
		/// </summary>
		private	void Write()
		{
			// 天候
			RegistryMgr.SetValue(XSecManageData.RegRoot, XSecManageData.RegWeather, comboBox_Weather.SelectedIndex);
			// 風力階級
			RegistryMgr.SetValue(XSecManageData.RegRoot, XSecManageData.RegWind, comboBox_Wind.SelectedIndex);

			// 気温、気圧をメモリスティックにも保存する
			CorrectionPrmIO io = new CorrectionPrmIO();
			// The file is read first so that its other settings survive when it is written back
			// with the new pressure and temperature.
			io.Read();
			io.Pressure = comboBox_Press.Data;
			io.Temperature = comboBox_Temp.Data;
			io.Write();

			// Saving the stacks lets Read pre-fill these controls the next time the form opens.
			comboBox_XSection.WriteStack();
			comboBox_Cumulative.WriteStack();
			comboBox_Temp.WriteStack();
			comboBox_Press.WriteStack();
			comboBox_Type.WriteStack();
			comboBox_SN.WriteStack();
			comboBox_Worker.WriteStack();
		}
		#endregion

		/// <summary>
		/// 機種、SNの初期値設定
		/// </summary>
		private void SetTypeSN()
		{
			// TS情報取得
			if (tsControl.InstInformation.Name != null) {
				// A null name leaves the stacked model text unchanged, and the same applies to the
				// serial number below.
				comboBox_Type.Text = tsControl.InstInformation.Name;
			}

			if (tsControl.InstInformation.Serial != null) { 
				comboBox_SN.Text = tsControl.InstInformation.Serial;
			}
		}
		#endregion

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPage_XSection = new System.Windows.Forms.TabPage();
			this.comboBox_Cumulative = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.label_Cumulative = new System.Windows.Forms.Label();
			this.comboBox_XSection = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.label_XSection = new System.Windows.Forms.Label();
			this.tabPage_Weather = new System.Windows.Forms.TabPage();
			this.comboBox_Press = new ObveDex.Mobile.UIParts.ComboBoxPressure(this.components);
			this.label_Press = new System.Windows.Forms.Label();
			this.comboBox_Temp = new ObveDex.Mobile.UIParts.ComboBoxTemperature(this.components);
			this.label_Temp = new System.Windows.Forms.Label();
			this.comboBox_Wind = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.label_Wind = new System.Windows.Forms.Label();
			this.comboBox_Weather = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.label_Weather = new System.Windows.Forms.Label();
			this.tabPage_Info = new System.Windows.Forms.TabPage();
			this.comboBox_Worker = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.label_Worker = new System.Windows.Forms.Label();
			this.comboBox_SN = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.label_SN = new System.Windows.Forms.Label();
			this.comboBox_Type = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.label_Type = new System.Windows.Forms.Label();
			this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPage_XSection.SuspendLayout();
			this.tabPage_Weather.SuspendLayout();
			this.tabPage_Info.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.tabControl);
			this.panel_Top.Size = new System.Drawing.Size(632, 394);
			// 
			// panel_Button
			// 
			this.panel_Button.Location = new System.Drawing.Point(0, 421);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPage_XSection);
			this.tabControl.Controls.Add(this.tabPage_Weather);
			this.tabControl.Controls.Add(this.tabPage_Info);
			this.tabControl.Font = new System.Drawing.Font("Tahoma", 11F);
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(632, 391);
			this.tabControl.TabIndex = 100;
			// 
			// tabPage_XSection
			// 
			this.tabPage_XSection.Controls.Add(this.comboBox_Cumulative);
			this.tabPage_XSection.Controls.Add(this.label_Cumulative);
			this.tabPage_XSection.Controls.Add(this.comboBox_XSection);
			this.tabPage_XSection.Controls.Add(this.label_XSection);
			this.tabPage_XSection.Location = new System.Drawing.Point(4, 27);
			this.tabPage_XSection.Name = "tabPage_XSection";
			this.tabPage_XSection.Size = new System.Drawing.Size(624, 360);
			this.tabPage_XSection.TabIndex = 0;
			this.tabPage_XSection.Text = "断面";
			// 
			// comboBox_Cumulative
			// 
			this.comboBox_Cumulative.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Cumulative.JobDepend = true;
			this.comboBox_Cumulative.Location = new System.Drawing.Point(102, 39);
			this.comboBox_Cumulative.Name = "comboBox_Cumulative";
			this.comboBox_Cumulative.Null = true;
			this.comboBox_Cumulative.Size = new System.Drawing.Size(150, 26);
			this.comboBox_Cumulative.TabIndex = 6;
			// 
			// label_Cumulative
			// 
			this.label_Cumulative.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Cumulative.Location = new System.Drawing.Point(3, 44);
			this.label_Cumulative.Name = "label_Cumulative";
			this.label_Cumulative.Size = new System.Drawing.Size(100, 20);
			this.label_Cumulative.TabIndex = 7;
			this.label_Cumulative.Text = "累加距離:";
			// 
			// comboBox_XSection
			// 
			this.comboBox_XSection.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_XSection.JobDepend = true;
			this.comboBox_XSection.Location = new System.Drawing.Point(102, 9);
			this.comboBox_XSection.Name = "comboBox_XSection";
			this.comboBox_XSection.Size = new System.Drawing.Size(150, 26);
			this.comboBox_XSection.TabIndex = 5;
			// 
			// label_XSection
			// 
			this.label_XSection.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_XSection.Location = new System.Drawing.Point(3, 9);
			this.label_XSection.Name = "label_XSection";
			this.label_XSection.Size = new System.Drawing.Size(80, 20);
			this.label_XSection.TabIndex = 8;
			this.label_XSection.Text = "断面名:";
			// 
			// tabPage_Weather
			// 
			this.tabPage_Weather.Controls.Add(this.comboBox_Press);
			this.tabPage_Weather.Controls.Add(this.label_Press);
			this.tabPage_Weather.Controls.Add(this.comboBox_Temp);
			this.tabPage_Weather.Controls.Add(this.label_Temp);
			this.tabPage_Weather.Controls.Add(this.comboBox_Wind);
			this.tabPage_Weather.Controls.Add(this.label_Wind);
			this.tabPage_Weather.Controls.Add(this.comboBox_Weather);
			this.tabPage_Weather.Controls.Add(this.label_Weather);
			this.tabPage_Weather.Location = new System.Drawing.Point(4, 27);
			this.tabPage_Weather.Name = "tabPage_Weather";
			this.tabPage_Weather.Size = new System.Drawing.Size(488, 296);
			this.tabPage_Weather.TabIndex = 1;
			this.tabPage_Weather.Text = "気象条件";
			// 
			// comboBox_Press
			// 
			this.comboBox_Press.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Press.Location = new System.Drawing.Point(102, 99);
			this.comboBox_Press.Max = (ObveDex.Mobile.Common.Pressure)1332.0;
			this.comboBox_Press.Min = (ObveDex.Mobile.Common.Pressure)533.0;
			this.comboBox_Press.Name = "comboBox_Press";
			this.comboBox_Press.Size = new System.Drawing.Size(120, 26);
			this.comboBox_Press.TabIndex = 13;
			// 
			// label_Press
			// 
			this.label_Press.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Press.Location = new System.Drawing.Point(2, 100);
			this.label_Press.Name = "label_Press";
			this.label_Press.Size = new System.Drawing.Size(105, 20);
			this.label_Press.TabIndex = 14;
			this.label_Press.Text = "気圧:";
			// 
			// comboBox_Temp
			// 
			this.comboBox_Temp.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Temp.Location = new System.Drawing.Point(102, 69);
			this.comboBox_Temp.Max = (ObveDex.Mobile.Common.Temperature)60.0;
			this.comboBox_Temp.Min = (ObveDex.Mobile.Common.Temperature)(-40.0);
			this.comboBox_Temp.Name = "comboBox_Temp";
			this.comboBox_Temp.Size = new System.Drawing.Size(120, 26);
			this.comboBox_Temp.TabIndex = 12;
			// 
			// label_Temp
			// 
			this.label_Temp.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Temp.Location = new System.Drawing.Point(3, 71);
			this.label_Temp.Name = "label_Temp";
			this.label_Temp.Size = new System.Drawing.Size(94, 20);
			this.label_Temp.TabIndex = 15;
			this.label_Temp.Text = "気温:";
			// 
			// comboBox_Wind
			// 
			this.comboBox_Wind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Wind.Items.AddRange(new object[] {
            "未定義",
            "無風",
            "軟風",
            "和風",
            "疾風",
            "強風"});
			this.comboBox_Wind.Location = new System.Drawing.Point(102, 39);
			this.comboBox_Wind.Name = "comboBox_Wind";
			this.comboBox_Wind.Size = new System.Drawing.Size(120, 26);
			this.comboBox_Wind.TabIndex = 11;
			// 
			// label_Wind
			// 
			this.label_Wind.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Wind.Location = new System.Drawing.Point(2, 41);
			this.label_Wind.Name = "label_Wind";
			this.label_Wind.Size = new System.Drawing.Size(105, 20);
			this.label_Wind.TabIndex = 16;
			this.label_Wind.Text = "風力:";
			// 
			// comboBox_Weather
			// 
			this.comboBox_Weather.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Weather.Items.AddRange(new object[] {
            "未定義",
            "晴れ",
            "曇り",
            "雨",
            "雪"});
			this.comboBox_Weather.Location = new System.Drawing.Point(102, 9);
			this.comboBox_Weather.Name = "comboBox_Weather";
			this.comboBox_Weather.Size = new System.Drawing.Size(120, 26);
			this.comboBox_Weather.TabIndex = 10;
			// 
			// label_Weather
			// 
			this.label_Weather.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Weather.Location = new System.Drawing.Point(3, 9);
			this.label_Weather.Name = "label_Weather";
			this.label_Weather.Size = new System.Drawing.Size(100, 20);
			this.label_Weather.TabIndex = 17;
			this.label_Weather.Text = "天候:";
			// 
			// tabPage_Info
			// 
			this.tabPage_Info.Controls.Add(this.comboBox_Worker);
			this.tabPage_Info.Controls.Add(this.label_Worker);
			this.tabPage_Info.Controls.Add(this.comboBox_SN);
			this.tabPage_Info.Controls.Add(this.label_SN);
			this.tabPage_Info.Controls.Add(this.comboBox_Type);
			this.tabPage_Info.Controls.Add(this.label_Type);
			this.tabPage_Info.Location = new System.Drawing.Point(4, 27);
			this.tabPage_Info.Name = "tabPage_Info";
			this.tabPage_Info.Size = new System.Drawing.Size(488, 296);
			this.tabPage_Info.TabIndex = 2;
			this.tabPage_Info.Text = "その他";
			// 
			// comboBox_Worker
			// 
			this.comboBox_Worker.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Worker.Location = new System.Drawing.Point(102, 69);
			this.comboBox_Worker.Name = "comboBox_Worker";
			this.comboBox_Worker.Null = true;
			this.comboBox_Worker.Size = new System.Drawing.Size(150, 26);
			this.comboBox_Worker.TabIndex = 32;
			// 
			// label_Worker
			// 
			this.label_Worker.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Worker.Location = new System.Drawing.Point(3, 68);
			this.label_Worker.Name = "label_Worker";
			this.label_Worker.Size = new System.Drawing.Size(100, 20);
			this.label_Worker.TabIndex = 33;
			this.label_Worker.Text = "作業者:";
			// 
			// comboBox_SN
			// 
			this.comboBox_SN.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_SN.Location = new System.Drawing.Point(102, 39);
			this.comboBox_SN.Name = "comboBox_SN";
			this.comboBox_SN.Null = true;
			this.comboBox_SN.Size = new System.Drawing.Size(150, 26);
			this.comboBox_SN.TabIndex = 31;
			this.comboBox_SN.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
			// 
			// label_SN
			// 
			this.label_SN.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_SN.Location = new System.Drawing.Point(2, 39);
			this.label_SN.Name = "label_SN";
			this.label_SN.Size = new System.Drawing.Size(100, 20);
			this.label_SN.TabIndex = 34;
			this.label_SN.Text = "ｼﾘｱﾙNo:";
			// 
			// comboBox_Type
			// 
			this.comboBox_Type.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Type.Location = new System.Drawing.Point(102, 9);
			this.comboBox_Type.Name = "comboBox_Type";
			this.comboBox_Type.Null = true;
			this.comboBox_Type.Size = new System.Drawing.Size(150, 26);
			this.comboBox_Type.TabIndex = 30;
			// 
			// label_Type
			// 
			this.label_Type.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Type.Location = new System.Drawing.Point(3, 9);
			this.label_Type.Name = "label_Type";
			this.label_Type.Size = new System.Drawing.Size(100, 20);
			this.label_Type.TabIndex = 35;
			this.label_Type.Text = "機種:";
            // tsControl
            //
            this.tsControl.VA0Direction = ObveDex.Mobile.Common.AngleV0Direction.Zenith;
			// 
			// XSecManageEditForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.HelpContents = "msrdata_xsection_edit";
            this.MapTsIcon = MapTsType.Nothing;
			this.Name = "XSecManageEditForm";
			this.PanelBottom = false;
			this.Text = "横断面管理";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabPage_XSection.ResumeLayout(false);
			this.tabPage_Weather.ResumeLayout(false);
			this.tabPage_Info.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The container owns the custom combos and the total-station control created in
			// InitializeComponent, so disposing it releases them as well.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region 信号終了処理
		/// <summary>
		/// 信号終了処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			// InitializeComponent attaches this handler to the base form's OK event, and it
			// forwards the call to the real handler.
			Event_ButtonOK_Click(sender, e);
		}
		/// <summary>
		/// 信号終了処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void form_ButtonCancel_Click(object sender, System.EventArgs e)
		{
			// This is the Cancel counterpart, attached to the base form's cancel event.
			Event_ButtonCancel_Click(sender, e);
		}
		#endregion

	}
}
