/*
 * A Windows Forms dialog for choosing serial port settings (port, baud rate, data bits, parity,
 * stop bits) and a write-delay flag, which it saves and then uses to reopen the shared serial
 * port. On load, form_Load sets the delay checkbox from the registry, then Event_Load reads the
 * saved settings into m_CommPrmIO, fills the port list, and turns each saved value into a combo
 * index. On OK, the delay flag is stored, the combo indices are turned back into values in
 * m_CommPrmIO, Write saves them, and CommOpen closes and reopens the port held in
 * DataCenter.CommObject. Write must run before CommOpen, because the opening code reads the
 * settings afresh through new CommPrmIO instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO.Ports;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 通信条件設定
	/// </summary>
	public class CommPrmForm : BaseFormNextPrev
	{
		#region << デザイナサポート >> ===============================================
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        private Label label_PortName;
        private Label label_BaudRate;
        private Label label_DataBits;
        private Label label_Parity;
        private Label label_StopBits;
        /// <summary>
        /// Each combo's items come from resources, so the meaning of an index is fixed only by the
        /// switch statements below. Those switches must stay in step with the item order in
        /// resources.
        /// </summary>
        private ComboBoxString comboBox_PortName;
        private ComboBoxString comboBox_BaudRate;
        private ComboBoxString comboBox_DataBits;
        private ComboBoxString comboBox_Parity;
        private ComboBoxString comboBox_StopBits;
        private TSControl tsControl;
        /// <summary>
        /// Gives access to DataCenter.CommObject, the shared serial port object that this form
        /// closes and replaces.
        /// </summary>
        private DataCenterComponent dataCenterComponent;
        /// <summary>
        /// Checked when the stored WriteDelayCheck value is nonzero; saved as 1 or 0 when OK is
        /// pressed.
        /// </summary>
        private CheckBox checkBoxDelay;

        #endregion

        #region  << マンバー変数 >>=================================================
		/// <summary>
		/// Holds the settings read at load and written on OK; both combo mappings read from and
		/// write to this instance.
		/// </summary>
		private CommPrmIO m_CommPrmIO = new CommPrmIO();
		#endregion
		#region  << コンストラクタ >>===============================================
		//*********************************************************************
		//関　数：CommPrmForm()
		//
		//機　能：コンストラクタ
		//
		//引　数：無し
		//
		//戻い値：無し
		//
		//備　考：無し
		//*********************************************************************
		public CommPrmForm()
		{
			InitializeComponent();
		}
		#endregion
		#region  <<Form event>>====================================================
		//*********************************************************************
		//関　数：Event_Load()
		//
		//機　能：Load event procedure
		//
		//引　数：なし
		//
		//戻い値：
		//
		//備　考：なし
		//*********************************************************************
		private void Event_Load(object sender, EventArgs e)
		{
			try
			{
				// Skipped in the designer so design time never touches the registry or saved
				// settings. The port list must be filled before GetComboBoxFlagFromRegData, which
				// selects from it.
				if (!DesignSupport.IsDesignMode)
				{
                    //情報を取得する
					m_CommPrmIO.Read();
					//新しく情報を取得する
					GetComPortNamePC();
					//ConboBaxを表示させる
					GetComboBoxFlagFromRegData();
				}
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		/// <summary>
		/// Builds the port list from the values under SERIALCOMM, which are port names. The numeric
		/// suffixes are collected, deduplicated, sorted as numbers and listed again as "COMn". For
		/// example, values "COM10", "COM3", "COM3" become [3, 10], listed as COM3 then COM10,
		/// rather than in string order.
		/// </summary>
		private void GetComPortNamePC()
		{
            RegistryKey rk = Registry.LocalMachine.OpenSubKey("HARDWARE\\DEVICEMAP\\SERIALCOMM");
			//ポートの存在がなし
			if (rk == null)
			{
				// Without this registry key (not Windows) the ports are the COMn that have a device here (BaseSerialPort).
				foreach (string name in BaseSerialPort.GetPortNames())
				{
					comboBox_PortName.Items.Add(name);
				}
                // With no ports the combo is disabled; GetComboBoxFlagFromRegData then leaves it
                // disabled, and OK saves nothing.
                comboBox_PortName.Enabled = comboBox_PortName.Items.Count != 0;
 				return;
			}

			//なければnull、あれば配列で返る
			String[] alname = rk.GetValueNames();
			// Numeric suffixes; -1 marks a suffix with a non-digit, and such entries are dropped
			// together with 0 when the list is shown.
			List<int> portNumbers = new List<int>();

			foreach (string s in alname)
			{
				//ポート名	取得
				string port = string.Empty;
				port = (string)rk.GetValue(s);
				//4文字分削除
				if (port.Length >= 4)
				{
					// Drops the first three characters, e.g. "COM12" gives "12". The length check
					// guarantees at least one character remains.
					string port_num = port.Substring(3, port.Length - 3);
					//正規表現の記法		一致しているかどうか
                    string pattern = "[^0-9]";
					//ポート名で末尾が数字でない場合はとりあえず-1
					if (Regex.Match(port_num, pattern).Success)
					{
						// Hit by a suffix such as "BT" in "COMBT"; repeated -1 entries do no harm
						// since values of 0 or less are never listed.
						portNumbers.Add(-1);
					}
					else
					{
						//数字の配列にないも付加			Ture:存在しない
						if (portNumbers.FindIndex(
							delegate(int input) { return input == int.Parse(port_num); })
							== -1)
						{
							// Added only when not already present. A digit string too large for
							// int makes int.Parse throw, and Event_Load's catch then skips the
							// selection step.
							portNumbers.Add(int.Parse(port_num));
						}
					}
				}
			}

			// Numeric sort, so 9 comes before 10.
			portNumbers.Sort();
			
			//0以下は書かない
			for (int n = 0; n < portNumbers.Count; n++)
			{
				if (portNumbers[n] > 0)
				{
					//Comポートのフォームに代入
					string port = @"COM" + portNumbers[n].ToString();
					comboBox_PortName.Items.Add(port);
				}
			}

			//配列の初期化
			portNumbers.Clear();

			// Reached only in the registry branch; the fallback returns earlier with rk null.
			rk.Close();

		}

		//*********************************************************************
		//関　数：GetComboBoxFlagFromRegData()
		//
		//機　能：ConboBaxデータを表示させる
		//
		//引　数：無し
		//
		//戻い値：無し
		//
		//備　考：無し
		//*********************************************************************
		private void GetComboBoxFlagFromRegData()
		{
            // COM ポート
            if (comboBox_PortName.Items.Count != 0)
            {
                if (!comboBox_PortName.Enabled)
                {
                    comboBox_PortName.SelectedIndex = 0;
                }
                else
                {
                    // FindString gives 0 when the saved name is no longer listed, so the first
                    // listed port is preselected.
                    comboBox_PortName.SelectedIndex = FindString(m_CommPrmIO.PortName);
                }
            }
            else
            {
                comboBox_PortName.Enabled = false;
            }

			// 伝送速度
			int tempData = m_CommPrmIO.BaudRate;
            // Saved rate to index: 1200 is 0 up to 38400 is 5. Any other rate selects 3 (9600),
            // the same default SetRegDataFromComboBoxFlag uses for an unknown index.
            switch (tempData)
            {
                case 1200:
                    comboBox_BaudRate.SelectedIndex = 0;
                    break;
                case 2400:
                    comboBox_BaudRate.SelectedIndex = 1;
                    break;
                case 4800:
                    comboBox_BaudRate.SelectedIndex = 2;
                    break;
                case 9600:
                    comboBox_BaudRate.SelectedIndex = 3;
                    break;
                case 19200:
                    comboBox_BaudRate.SelectedIndex = 4;
                    break;
                case 38400:
                    comboBox_BaudRate.SelectedIndex = 5;
                    break;
                default:
                    comboBox_BaudRate.SelectedIndex = 3;
                    break;
            }

            // データビット長
            tempData = m_CommPrmIO.DataBits;
            // 8 maps to index 0 and 7 to index 1; any other value shows as 8.
            if (tempData == 8)
            {
                comboBox_DataBits.SelectedIndex = 0;
            }
            else if (tempData == 7)
            {
                comboBox_DataBits.SelectedIndex = 1;
            }
            else
            {
                comboBox_DataBits.SelectedIndex = 0;
            }

            // パリティ
            switch (m_CommPrmIO.Parity)
            {
                // Only None, Even and Odd are offered; other Parity values show as None.
                case Parity.None:
                    comboBox_Parity.SelectedIndex = 0;
                    break;
                case Parity.Even:
                    comboBox_Parity.SelectedIndex = 1;
                    break;
                case Parity.Odd:
                    comboBox_Parity.SelectedIndex = 2;
                    break;
                default:
                    comboBox_Parity.SelectedIndex = 0;
                    break;
            }

			// ストップビット
			switch (m_CommPrmIO.StopBits)
			{
				// Only One and Two are offered; other StopBits values show as One.
				case StopBits.One:
					comboBox_StopBits.SelectedIndex = 0;
					break;
				case StopBits.Two:
					comboBox_StopBits.SelectedIndex = 1;
					break;
				default:
                    comboBox_StopBits.SelectedIndex = 0;
					break;
			}
		}

		//コンボボックスのデータをくださるようにして設定する(戻り値)
		private int FindString(string input)
		{
			//数を返す
			int num = comboBox_PortName.Items.Count;
			//一個ずづ呼び出す
			for (int n = 0; n < num; n++)
			{
				//item 	取得
				string output = (string)comboBox_PortName.Items[n];
				// Exact, case-sensitive match against the item text.
				if (input == output)
				{
					return n;
				}
			}
			return 0;
		}

		#region  << OKボタン >>-----------------------------------------------------
		//*********************************************************************
		//関　数：Event_ButtonOK_Click()
		//
		//機　能：OKボタンon click
		//
		//引　数：なし
		//
		//戻い値：
		//
		//備　考：なし
		//*********************************************************************
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
            try
            {
                // With the port combo disabled, OK neither saves nor closes. The delay flag has
                // already been stored by form_ButtonOK_Click.
                if (comboBox_PortName.Enabled)
                {
                    SetRegDataFromComboBoxFlag();
                    // Saves before CommOpen, whose opening code rereads the settings from storage
                    // rather than from m_CommPrmIO.
                    m_CommPrmIO.Write();
                    if (!CommOpen())
                    {
                        MesBox.Show(Properties.Resources.ErrMes_CheckSerialOpen, MessageBoxIcon.Warning);
                    }                    
                    else 
                    {
                        // The dialog closes only once a port is open; on failure it stays open
                        // after the warning.
                        base.CloseOK();
                    }
                }
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
		}
		//*********************************************************************
		//関　数：SetRegDataFromComboBoxFlag()
		//
		//機　能：ConboBaxデータを設定する
		//
		//引　数：無し
		//
		//戻い値：無し
		//
		//備　考：無し
		//*********************************************************************
		private void SetRegDataFromComboBoxFlag()
		{
			// 通信ポート
			m_CommPrmIO.PortName = comboBox_PortName.Text;

			// 伝送速度
			switch (comboBox_BaudRate.SelectedIndex)
			{
				// Reverse of the load mapping, e.g. index 4 stores 19200; an unexpected index
				// stores 9600.
				case 0:
					m_CommPrmIO.BaudRate = 1200;
					break;	
				case 1:
					m_CommPrmIO.BaudRate = 2400;
					break;	
				case 2:
					m_CommPrmIO.BaudRate = 4800;
					break;	
				case 3:
					m_CommPrmIO.BaudRate = 9600;
					break;	
				case 4:
					m_CommPrmIO.BaudRate = 19200;
					break;	
				case 5:
					m_CommPrmIO.BaudRate = 38400;
					break;	
				default:
					m_CommPrmIO.BaudRate = 9600;
					break;
			}

            // データビット長
            switch (comboBox_DataBits.SelectedIndex)
            {
                // Index 0 stores 8 and index 1 stores 7; other indices store 8.
                case 0:
                    m_CommPrmIO.DataBits = 8;
                    break;
                case 1:
                    m_CommPrmIO.DataBits = 7;
                    break;
                default:
                    m_CommPrmIO.DataBits = 8;
                    break;
            }

            // パリティ
            switch (comboBox_Parity.SelectedIndex)
            {
                // Index 0 to 2 store None, Even, Odd; other indices store None.
                case 0:
                    m_CommPrmIO.Parity = Parity.None;
                    break;
                case 1:
                    m_CommPrmIO.Parity = Parity.Even;
                    break;
                case 2:
                    m_CommPrmIO.Parity = Parity.Odd;
                    break;
                default:
                    m_CommPrmIO.Parity = Parity.None;
                    break;
            }

			// ストップビット
			switch (comboBox_StopBits.SelectedIndex)
			{
				// Index 0 stores One and 1 stores Two; other indices store One.
				case 0:
					m_CommPrmIO.StopBits = StopBits.One;
					break;
				case 1:
					m_CommPrmIO.StopBits = StopBits.Two;
					break;
				default:
					m_CommPrmIO.StopBits = StopBits.One;
					break;
			}
		}
		#endregion
		#region  << Cancelボタン >>-------------------------------------------------
		//*********************************************************************
		//関　数：Event_ButtonCancel_Click()
		//
		//機　能：Cancelボタンon click
		//
		//引　数：なし
		//
		//戻い値：
		//
		//備　考：なし
		//*********************************************************************
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// Closes without writing any settings or the delay flag.
				Close();
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		#endregion

		#endregion
        #region  << プロパティ >>
        /// <summary>
        /// False when no shared port object exists; otherwise that object's IsOpen.
        /// </summary>
        public Boolean IsCommOpen
        {
            get
            {
                BaseSerialPort commObject = dataCenterComponent.DataCenter.CommObject;
                if (commObject == null)
                { return false; }
                else
                { return commObject.IsOpen; }
            }
        }
        #endregion

        /// <summary>
        /// An open "COMBT" link is not reopened while the saved name is still "COMBT", and false is
        /// returned, so OK shows the open warning.
        /// </summary>
        public Boolean CommOpen()
        {
            BaseSerialPort comm = dataCenterComponent.DataCenter.CommObject;
            if (comm != null)
            {
                // Reads the settings that Event_ButtonOK_Click has just written, to compare the
                // saved port name.
                CommPrmIO tmp = new CommPrmIO();
                tmp.Read();

                // Opend指南 open直しNG
                if (comm.PortName == "COMBT")
                { if (!(tmp.PortName == "COMBT")) { return OpenComm(comm); } }
                else
                    return OpenComm(comm);

            }
            else
            {
                // No port is open (the start could not open one): OK opens the one just saved.
                comm = CommOpenMain();
                // Stores the newly opened port, or null again when opening failed.
                dataCenterComponent.DataCenter.CommObject = comm;
                return comm != null;
            }
            return false;
        }
        /// <summary>
        /// Closes the current port, retrying once if Close throws; a second failure propagates to
        /// the OK handler's catch. It then opens a fresh port from the saved settings. If that
        /// fails, the closed old object stays in CommObject, so IsCommOpen reports false.
        /// </summary>
        private Boolean OpenComm(BaseSerialPort comm)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                comm.Close();
            }
            catch (Exception)
            {
                comm.Close();
            }
            comm = CommOpenMain();
            if (comm != null)
                dataCenterComponent.DataCenter.CommObject = comm;

            Cursor.Current = Cursors.Default;
            return (comm!=null);                        // open成功か
        }
        /// <summary>
        /// Builds a port from freshly read settings with WriteTimeout 500 and WriteBufferSize 512,
        /// then opens it. Any exception during reading, construction or Open yields null.
        /// </summary>
        private static BaseSerialPort CommOpenMain()
        {
            BaseSerialPort comm = null;
            try
            {
                #region Port Open
                CommPrmIO cp = new CommPrmIO();
                cp.Read();

                comm = new BaseSerialPort(cp.PortName, cp.BaudRate, cp.Parity, cp.DataBits, cp.StopBits)
                {                    
                    WriteTimeout = 500,
                    WriteBufferSize = 512
                };
                comm.Open();
                return comm;
                #endregion
            }
            catch (Exception)
            {
                comm = null;
            }
            return comm;
        }
        /// <summary>
        /// Closes the shared port but leaves the object in CommObject.
        /// </summary>
        public void CommClose()
        {
            BaseSerialPort comm = dataCenterComponent.DataCenter.CommObject;
            if (comm != null)
            {
                comm.Close();
            }

        }


        /// <summary>
        /// Wired to Load, so the checkbox is set before the port and settings steps run.
        /// </summary>
        private void form_Load(object sender, EventArgs e)
        {
            checkBoxDelay.Checked = (GetWriteDelay() != 0);
            Event_Load(sender, e);
        }


        /// <summary>
        /// The delay flag is saved first, even when the port step then does nothing or fails.
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            SetWriteDelay(checkBoxDelay.Checked ? 1 : 0);
            Event_ButtonOK_Click(sender, e);
        }


        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }


        private int GetWriteDelay()
        {
            // Defaults to 0 when the value is missing; the cast assumes an integer value is
            // stored.
            return (int)RegistryMgr.GetValue("Settings\\IO", "WriteDelayCheck", 0);
        }


        private void SetWriteDelay(int data)
        {
            RegistryMgr.SetValue("Settings\\IO", "WriteDelayCheck", data);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// Disposes the designer container, which owns the combos, tsControl and
        /// dataCenterComponent created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommPrmForm));
            this.label_PortName = new System.Windows.Forms.Label();
            this.label_BaudRate = new System.Windows.Forms.Label();
            this.label_DataBits = new System.Windows.Forms.Label();
            this.label_Parity = new System.Windows.Forms.Label();
            this.label_StopBits = new System.Windows.Forms.Label();
            this.comboBox_PortName = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_BaudRate = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_DataBits = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_Parity = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_StopBits = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
            this.dataCenterComponent = new ObveDex.Mobile.App.DataCenterComponent(this.components);
            this.checkBoxDelay = new System.Windows.Forms.CheckBox();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.checkBoxDelay);
            this.panel_Top.Controls.Add(this.comboBox_StopBits);
            this.panel_Top.Controls.Add(this.comboBox_Parity);
            this.panel_Top.Controls.Add(this.comboBox_DataBits);
            this.panel_Top.Controls.Add(this.comboBox_BaudRate);
            this.panel_Top.Controls.Add(this.comboBox_PortName);
            this.panel_Top.Controls.Add(this.label_StopBits);
            this.panel_Top.Controls.Add(this.label_Parity);
            this.panel_Top.Controls.Add(this.label_DataBits);
            this.panel_Top.Controls.Add(this.label_BaudRate);
            this.panel_Top.Controls.Add(this.label_PortName);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Button
            // 
            resources.ApplyResources(this.panel_Button, "panel_Button");
            // 
            // panel_ButtonOK
            // 
            resources.ApplyResources(this.panel_ButtonOK, "panel_ButtonOK");
            // 
            // label_PortName
            // 
            resources.ApplyResources(this.label_PortName, "label_PortName");
            this.label_PortName.Name = "label_PortName";
            // 
            // label_BaudRate
            // 
            resources.ApplyResources(this.label_BaudRate, "label_BaudRate");
            this.label_BaudRate.Name = "label_BaudRate";
            // 
            // label_DataBits
            // 
            resources.ApplyResources(this.label_DataBits, "label_DataBits");
            this.label_DataBits.Name = "label_DataBits";
            // 
            // label_Parity
            // 
            resources.ApplyResources(this.label_Parity, "label_Parity");
            this.label_Parity.Name = "label_Parity";
            // 
            // label_StopBits
            // 
            resources.ApplyResources(this.label_StopBits, "label_StopBits");
            this.label_StopBits.Name = "label_StopBits";
            // 
            // comboBox_PortName
            // 
            this.comboBox_PortName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox_PortName, "comboBox_PortName");
            this.comboBox_PortName.Name = "comboBox_PortName";
            // 
            // comboBox_BaudRate
            // 
            this.comboBox_BaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_BaudRate.Items.AddRange(new object[] {
            resources.GetString("comboBox_BaudRate.Items"),
            resources.GetString("comboBox_BaudRate.Items1"),
            resources.GetString("comboBox_BaudRate.Items2"),
            resources.GetString("comboBox_BaudRate.Items3"),
            resources.GetString("comboBox_BaudRate.Items4"),
            resources.GetString("comboBox_BaudRate.Items5")});
            resources.ApplyResources(this.comboBox_BaudRate, "comboBox_BaudRate");
            this.comboBox_BaudRate.Name = "comboBox_BaudRate";
            // 
            // comboBox_DataBits
            // 
            this.comboBox_DataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DataBits.Items.AddRange(new object[] {
            resources.GetString("comboBox_DataBits.Items"),
            resources.GetString("comboBox_DataBits.Items1")});
            resources.ApplyResources(this.comboBox_DataBits, "comboBox_DataBits");
            this.comboBox_DataBits.Name = "comboBox_DataBits";
            // 
            // comboBox_Parity
            // 
            this.comboBox_Parity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Parity.Items.AddRange(new object[] {
            resources.GetString("comboBox_Parity.Items"),
            resources.GetString("comboBox_Parity.Items1"),
            resources.GetString("comboBox_Parity.Items2")});
            resources.ApplyResources(this.comboBox_Parity, "comboBox_Parity");
            this.comboBox_Parity.Name = "comboBox_Parity";
            // 
            // comboBox_StopBits
            // 
            this.comboBox_StopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_StopBits.Items.AddRange(new object[] {
            resources.GetString("comboBox_StopBits.Items"),
            resources.GetString("comboBox_StopBits.Items1")});
            resources.ApplyResources(this.comboBox_StopBits, "comboBox_StopBits");
            this.comboBox_StopBits.Name = "comboBox_StopBits";
            // 
            // tsControl
            // 
            this.tsControl.VA0Direction = ObveDex.Mobile.Common.AngleV0Direction.Horizontal;
            // 
            // checkBoxDelay
            // 
            resources.ApplyResources(this.checkBoxDelay, "checkBoxDelay");
            this.checkBoxDelay.Name = "checkBoxDelay";
            this.checkBoxDelay.UseVisualStyleBackColor = true;
            // 
            // CommPrmForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.HelpContents = "sett_comm";
            this.Name = "CommPrmForm";
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.Load += new System.EventHandler(this.form_Load);
            this.panel_Top.ResumeLayout(false);
            this.panel_Top.PerformLayout();
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
