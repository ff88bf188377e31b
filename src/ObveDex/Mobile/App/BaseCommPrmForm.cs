/*
 * Edits and applies the communication settings: the user picks a cable or Bluetooth link and, for
 * cable, the baud rate, data bits, parity and stop bits. OnPageLoad reads the saved settings into
 * m_CommPrmIO, sets the radio buttons from them, builds the port list for the chosen link and maps
 * each stored value to a combo index. OK maps the indices back, writes the settings and closes the
 * form. The port list is rebuilt whenever the link type changes, so the radio state must be
 * settled before a port is read from the list. The static methods open or release the serial port
 * from the saved settings and give the same port object to TSControl and the data center.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using ObveDex.Mobile.Communications;
using ObveDex.Mobile.UIParts;

using Microsoft.Win32;

namespace ObveDex.Mobile.App
{
	public partial class BaseCommPrmForm : BaseFormNextPrev
	{
		/// <summary>
		/// Settings loaded by OnPageLoad and written back by SetupCommPrm. The form edits this one
		/// object, and only Write persists the user's choices, so closing by Cancel leaves the
		/// saved values as they were.
		/// </summary>
		protected CommPrmIO m_CommPrmIO = new CommPrmIO();

		/// <summary>
		/// Scratch lists filled by GetDeviceName at matching positions (device "name" value, device
		/// subkey name) and read by GetPortName. GetComPortNameFromRegCE5 empties both after each
		/// scan so a rescan starts fresh.
		/// </summary>
		private List<string> m_NameList = new List<string>();
		private List<string> m_RegList = new List<string>();

		#region コンストラクタ
		public BaseCommPrmForm()
		{
			InitializeComponent();
		}
		#endregion

		#region 各種イベント
		protected void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// Only radioButton_Comm has a CheckedChanged handler. Both radio buttons sit in panel_Top,
		/// so checking one unchecks the other, and Comm's event fires on either transition, which
		/// is enough to update the layout for both link types.
		/// </summary>
		protected void Event_RadioButtonComm_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				this.SetCheckedChanged();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// Sets both buttons so the image acts as a click target for the cable option; checking
		/// Comm raises its CheckedChanged when the value changes, and that refreshes the layout.
		/// </summary>
		protected void Event_PictureBoxComm_Click(object sender, EventArgs e)
		{
			try
			{
				this.radioButton_Comm.Checked = true;
				this.radioButton_Bluetooth.Checked = false;
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// Mirror of the cable picture handler; unchecking Comm here raises Comm's CheckedChanged,
		/// which is what switches the layout and port list to Bluetooth.
		/// </summary>
		protected void Event_PictureBoxBluetooth_Click(object sender, EventArgs e)
		{
			try
			{
				this.radioButton_Bluetooth.Checked = true;
				this.radioButton_Comm.Checked = false;
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// CloseOK runs only when SetupCommPrm reports success; a false return, such as when no
		/// usable port was found, leaves the form open so the user can change the choice.
		/// </summary>
		protected void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.SetupCommPrm() == true)
				{
					this.CloseOK();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// Returns false without saving when the port combo is disabled, which the port-list
		/// builders and GetComboBoxFlagFromRegData do when the list holds no real port. On success
		/// the link type and port are copied first, then the framing values, then the checkbox, and
		/// Write persists them together.
		/// </summary>
		protected virtual bool SetupCommPrm()
		{
            if (!this.comboBox_PortName.Enabled)
            {
                MesBox.Show(Properties.Resources.WarMes_NoUseCommPort, MessageBoxIcon.Warning);
                return false;
            }

			this.SetRegDataPortName();
			this.SetRegDataFromComboBoxFlag();

            // The checkbox value is saved even while it is hidden in cable mode, so the stored
            // flag keeps whatever state it last had.
            m_CommPrmIO.UseTSComm = checkUseTSComm.Checked;
			m_CommPrmIO.Write();

			return true;
		}
		#endregion

		/// <summary>
		/// Order matters: settings must be read before the radio buttons are set from them, the
		/// radio state decides which ports GetComPortNameCE lists, and CheckAvailableBluetooth
		/// comes after the stored choice is applied so it can override a stored Bluetooth choice.
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				m_CommPrmIO.Read();

                // Fills the port list for the designer's initial radio state so
                // GetComboBoxFlagFromRegData has items to choose from; that method may rebuild the
                // list again when it changes the radio buttons.
                GetComPortNameCE();
				this.GetComboBoxFlagFromRegData();

                this.checkUseTSComm.Checked = m_CommPrmIO.UseTSComm;

                // Called directly because assigning the radio buttons raises CheckedChanged only
                // if Comm's value actually changes; this makes the framing controls' visibility
                // match the loaded state either way.
                this.SetCheckedChanged();

                CheckAvailableBluetooth();

                // The picture boxes take the form's background colour here, replacing the white
                // set in the designer.
                this.pictureBox_Comm.Icon = AppResources.LoadIcon(IconType.Cable);
                this.pictureBox_Comm.BackColor = this.BackColor;
                this.pictureBox_Bluetooth.Icon = AppResources.LoadIcon(IconType.Bluetooth);
                this.pictureBox_Bluetooth.BackColor = this.BackColor;
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

        /// <summary>
        /// When tsControl.InstInformation.Bluetooth is false, the Bluetooth option is hidden and
        /// the cable option forced; that assignment can raise CheckedChanged and rebuild the port
        /// list for cable.
        /// </summary>
        private void CheckAvailableBluetooth()
        {
            if (!this.tsControl.InstInformation.Bluetooth)
            {
                this.label_Bluetooth.Visible = false;
                this.pictureBox_Bluetooth.Visible = false;
                this.radioButton_Bluetooth.Visible = false;
                this.radioButton_Comm.Checked = true;
            }
        }

        /// <summary>
        /// CommType 0 selects cable and any other value selects Bluetooth. Each framing switch maps
        /// a stored value to a combo index whose order must match the order in which the designer
        /// adds the resource items; unknown values fall back to index 0, which
        /// SetRegDataFromComboBoxFlag reads back as 8 data bits, no parity and one stop bit.
        /// </summary>
        protected virtual void GetComboBoxFlagFromRegData()
		{
            if (m_CommPrmIO.CommType == 0)
            {
                this.radioButton_Comm.Checked = true;
                this.radioButton_Bluetooth.Checked = false;
            }
            else
            {
                this.radioButton_Bluetooth.Checked = true;
                this.radioButton_Comm.Checked = false;
            }

            // Setting the radio buttons above may already have rebuilt the port list through
            // CheckedChanged. A disabled combo holds only the placeholder, so index 0 is taken;
            // otherwise the saved name is looked up, and a name not in the list also gives 0.
            // Example: saved "COM5" with the cable option finds only COM1 in the list and selects
            // it.
            if (this.comboBox_PortName.Items.Count != 0)
            {
                if (!this.comboBox_PortName.Enabled)
                {
                    this.comboBox_PortName.SelectedIndex = 0;
                }
                else
                {
                    this.comboBox_PortName.SelectedIndex = this.FindString(m_CommPrmIO.PortName);
                }
            }
            else
            {
                // Reached only when the list is empty; the disabled combo makes SetupCommPrm
                // refuse to save.
                this.comboBox_PortName.Enabled = false;
            }

			this.SetBoudrateComboBoxItems();

			switch (m_CommPrmIO.DataBits)
			{
				case 8:
					this.comboBox_DataBits.SelectedIndex = 0;
					break;
				case 7:
					this.comboBox_DataBits.SelectedIndex = 1;
					break;
				default:
					this.comboBox_DataBits.SelectedIndex = 0;
					break;
			}

			switch (m_CommPrmIO.Parity)
			{
				case Parity.None:
					this.comboBox_Parity.SelectedIndex = 0;
					break;
				case Parity.Even:
					this.comboBox_Parity.SelectedIndex = 1;
					break;
				case Parity.Odd:
					this.comboBox_Parity.SelectedIndex = 2;
					break;
				default:
					this.comboBox_Parity.SelectedIndex = 0;
					break;
			}

			switch (m_CommPrmIO.StopBits)
			{
				case StopBits.One:
					this.comboBox_StopBits.SelectedIndex = 0;
					break;
				case StopBits.Two:
					this.comboBox_StopBits.SelectedIndex = 1;
					break;
				default:
					this.comboBox_StopBits.SelectedIndex = 0;
					break;
			}
		}

		/// <summary>
		/// Maps the saved baud rate to one of the six designer items: 1200 to 38400 give indices 0
		/// to 5, and any other value, such as 115200, selects index 3, the same index as 9600.
		/// </summary>
		protected virtual void SetBoudrateComboBoxItems()
		{
			switch (m_CommPrmIO.BaudRate)
			{
				case 1200:
					this.comboBox_BaudRate.SelectedIndex = 0;
					break;
				case 2400:
					this.comboBox_BaudRate.SelectedIndex = 1;
					break;
				case 4800:
					this.comboBox_BaudRate.SelectedIndex = 2;
					break;
				case 9600:
					this.comboBox_BaudRate.SelectedIndex = 3;
					break;
				case 19200:
					this.comboBox_BaudRate.SelectedIndex = 4;
					break;
				case 38400:
					this.comboBox_BaudRate.SelectedIndex = 5;
					break;
				default:
					this.comboBox_BaudRate.SelectedIndex = 3;
					break;
			}
		}

		protected virtual void SetRegDataFromComboBoxFlag()
		{
			// Unlike the other settings, baud rate is stored by parsing the selected item's text,
			// so each baud item must be a plain integer and an item must be selected. Example:
			// text "19200" saves 19200, which SetBoudrateComboBoxItems maps back to index 4 on the
			// next load.
			m_CommPrmIO.BaudRate = int.Parse(this.comboBox_BaudRate.SelectedItem.ToString());

			// These index mappings are the inverse of those in GetComboBoxFlagFromRegData; an
			// index of -1, meaning nothing selected, falls to the defaults.
			switch (this.comboBox_DataBits.SelectedIndex)
			{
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

			switch (this.comboBox_Parity.SelectedIndex)
			{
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

			switch (this.comboBox_StopBits.SelectedIndex)
			{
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

		/// <summary>
		/// Exact, case-sensitive comparison against each item in order; returns the first matching
		/// index, or 0 when nothing matches, so a non-empty list always yields a valid index rather
		/// than -1.
		/// </summary>
		private int FindString(string input)
		{
			int indexMax = this.comboBox_PortName.Items.Count;

			for (int index = 0; index < indexMax; index++)
			{
				string str = (string)this.comboBox_PortName.Items[index];

				if (input == str)
				{
					return index;
				}
			}
			return 0;
		}

		protected virtual void SetCheckedChanged()
		{
			// True only for cable: cable mode shows the framing controls and hides the checkbox,
			// Bluetooth mode does the opposite.
			bool visible = this.radioButton_Comm.Checked ? true : false;

			this.label_BaudRate.Visible = visible;
			this.label_DataBits.Visible = visible;
			this.label_Parity.Visible = visible;
			this.label_StopBits.Visible = visible;

			this.comboBox_BaudRate.Visible = visible;
			this.comboBox_DataBits.Visible = visible;
			this.comboBox_Parity.Visible = visible;
			this.comboBox_StopBits.Visible = visible;

            this.checkUseTSComm.Visible = !this.radioButton_Comm.Checked;

            // The port list is rebuilt for the current link type on every switch, which also
            // resets the selection to index 0. The port name label and combo stay hidden in both
            // modes, so the port comes from the rebuilt list rather than from the user.
            GetComPortNameCE();
            this.label_PortName.Visible = false;
            this.comboBox_PortName.Visible = false;
		}

		/// <summary>
		/// CommType 0 means cable and 1 Bluetooth, matching GetComboBoxFlagFromRegData. The port
		/// name is read through SelectedIndex, so the combo must have a selection; the port-list
		/// builders set index 0 whenever they add a port.
		/// </summary>
		protected virtual void SetRegDataPortName()
		{
            if (this.radioButton_Comm.Checked)
            {
                m_CommPrmIO.CommType = 0;
            }
            else
            {
                m_CommPrmIO.CommType = 1;
            }
            m_CommPrmIO.PortName = this.comboBox_PortName.Items[this.comboBox_PortName.SelectedIndex].ToString();
		}

        /// <summary>
        /// Reads the values under the SERIALCOMM key, takes the characters after the first three as
        /// the port number, and lists the ports in numeric order.
        /// </summary>
        protected void GetComPortNamePC()
        {
            const string regKey = @"HARDWARE\DEVICEMAP\SERIALCOMM";

            RegistryKey regkeyPort = Registry.LocalMachine.OpenSubKey(regKey);

            if (regkeyPort == null)
            {
                // Without this registry key (not Windows) the ports are the COMn that have a device here (BaseSerialPort).
                foreach (string name in BaseSerialPort.GetPortNames())
                {
                    this.comboBox_PortName.Items.Add(name);
                }
                if (this.comboBox_PortName.Items.Count == 0)
                {
                    this.comboBox_PortName.Items.Add(Properties.Resources.ComboBox_NotUseCommPort);
                    this.comboBox_PortName.Enabled = false;
                }
                return; 
            }

            string[] patrs = regkeyPort.GetValueNames();
            List<int> valueList = new List<int>();

            foreach (string patr in patrs)
            {
                string item = string.Empty;
                item = (string)regkeyPort.GetValue(patr);

                // Values shorter than four characters are skipped; a suffix containing any
                // non-digit is recorded as -1.
                if (item.Length >= 4)
                {
                    string getPortNum = item.Substring(3, item.Length - 3);

                    string pattern = @"[^0-9]";
                    Match match = Regex.Match(getPortNum, pattern);
                    if (match.Success == true)
                    {
                        valueList.Add(-1);
                    }
                    else
                    {
                        valueList.Add(int.Parse(getPortNum));
                    }
                }
            }

            // The numeric sort puts -1 markers first, and the value > 0 test below drops them
            // along with zero. Example: "COM10" and "COM3" give 10 and 3, sorted to 3 and 10,
            // listed as COM3 then COM10 rather than in string order.
            valueList.Sort();

            for (int index = 0; index < patrs.Length; index++)
            {
                int value = valueList[index];

                if (value > 0)
                {
                    string strNum = "COM" + value.ToString();

                    this.comboBox_PortName.Items.Add(strNum);
                }
            }

            valueList.Clear();
            regkeyPort.Close();
        }

        /// <summary>
        /// The port-list builder the form calls; it delegates to the fixed-name variant, so cable
        /// lists COM1 and Bluetooth lists COM5.
        /// </summary>
        protected void GetComPortNameCE()
        {
            GetComPortNameWEC7();
        }

        /// <summary>
        /// Enumerates entries under Drivers\Active. An entry's Name value is kept only when it
        /// starts with "COM" and the driver key named by its Key value has a non-empty
        /// FriendlyName.
        /// </summary>
        private void GetComPortNameCE4()
        {
            this.comboBox_PortName.Items.Clear();

            const string regKey = @"Drivers\Active";

            RegistryKey regkeyPort = Registry.LocalMachine.OpenSubKey(regKey);

            if (regkeyPort == null)
            {
                this.comboBox_PortName.Items.Add(Properties.Resources.ComboBox_NotUseCommPort);
                this.comboBox_PortName.Enabled = false;
                return; 
            }

            string[] patrs = regkeyPort.GetSubKeyNames();

            regkeyPort.Close();

            foreach (string patr in patrs)
            {
                #region 名前取得

                string GUIDKeyName = System.IO.Path.Combine(regKey, patr);
                regkeyPort = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GUIDKeyName);

                string valueKeyName = "Name";
                string setPortName = (string)regkeyPort.GetValue(valueKeyName);

                if (setPortName != null &&
                    setPortName.Length != 0 &&
                    setPortName.StartsWith("COM"))
                {
                    valueKeyName = "Key";

                    GUIDKeyName = (string)regkeyPort.GetValue(valueKeyName);

                    RegistryKey regKeyDrivers = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GUIDKeyName);

                    string friendlyName;

                    // Keyが無いときはFalse
                    if (regKeyDrivers == null)
                    {
                        friendlyName = string.Empty;
                    }
                    else
                    {
                        valueKeyName = "FriendlyName";

                        friendlyName = (string)regKeyDrivers.GetValue(valueKeyName);

                        regKeyDrivers.Close();
                    }
                    #endregion

                    #region 文字切り
                    // Text from the first ':' on is cut, so "COM1:" becomes "COM1". Cable mode
                    // keeps only COM1 and Bluetooth keeps every other COM port; each add resets
                    // the selection to index 0.
                    if (friendlyName != null && friendlyName.Length != 0)
                    {
                        string pattern = "[:]";
                        Match match = Regex.Match(setPortName, pattern);
                        if (match.Success == true)
                        {
                            setPortName = setPortName.Substring(0, match.Index);
                        }

                        if (this.radioButton_Comm.Checked)
                        {
                            if (setPortName == "COM1")
                            {
                                this.comboBox_PortName.Items.Add(setPortName);
                                this.comboBox_PortName.SelectedIndex = 0;
                                this.comboBox_PortName.Enabled = true;
                            }
                        }
                        else if (setPortName != "COM1")
                        {
                            this.comboBox_PortName.Items.Add(setPortName);
                            this.comboBox_PortName.SelectedIndex = 0;
                            this.comboBox_PortName.Enabled = true;
                        }
                    }
                    #endregion
                }

                regkeyPort.Close();
            }

            // If no port qualified, the placeholder is added and the combo disabled, which makes
            // SetupCommPrm refuse to save.
            if (this.comboBox_PortName.Items.Count == 0)
            {
                this.comboBox_PortName.Items.Add(Properties.Resources.ComboBox_NotUseCommPort);
                this.comboBox_PortName.Enabled = false; 
            }
		}

        /// <summary>
        /// Cable mode lists a fixed COM1; Bluetooth mode lists the serial ports whose registry keys
        /// match device entries under the Bluetooth device key.
        /// </summary>
        private void GetComPortNameCE5()
        {
            this.comboBox_PortName.Items.Clear();

            if (this.radioButton_Comm.Checked)
            {
                this.comboBox_PortName.Items.Add("COM1");
                this.comboBox_PortName.SelectedIndex = 0;
                this.comboBox_PortName.Enabled = true;
            }
            else
            {
                this.GetComPortNameFromRegCE5();
            }

            if (this.comboBox_PortName.Items.Count == 0)
            {
                this.comboBox_PortName.Items.Add(Properties.Resources.ComboBox_NotUseCommPort);
                this.comboBox_PortName.Enabled = false;
            }
        }

        /// <summary>
        /// GetDeviceName must run first because GetPortName filters against m_RegList; both lists
        /// are cleared afterwards so the next scan does not see earlier device keys.
        /// </summary>
        private void GetComPortNameFromRegCE5()
        {
            this.GetDeviceName();
            this.GetPortName();

            m_RegList.Clear();
            m_NameList.Clear();
        }

        /// <summary>
        /// Collects each device subkey name into m_RegList and its "name" value into m_NameList at
        /// the same position; without the device key both lists stay empty and no port will match.
        /// </summary>
        private void GetDeviceName()
        {
            const string regKey = @"Software\Microsoft\Bluetooth\Device";

            RegistryKey regkeyPort = Registry.LocalMachine.OpenSubKey(regKey);

            if (regkeyPort == null)
            {
                return;
            }

            string[] patrs = regkeyPort.GetSubKeyNames();

            regkeyPort.Close();

            foreach (string patr in patrs)
            {
                string GUIDKeyName = System.IO.Path.Combine(regKey, patr);
                regkeyPort = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GUIDKeyName);

                string valueKeyName = "name";
                string deviceName = (string)regkeyPort.GetValue(valueKeyName);

                regkeyPort.Close();

                m_NameList.Add(deviceName);
                m_RegList.Add(patr);
            }
        }

        /// <summary>
        /// Adds the port of every serial-port subkey whose name contains a collected device subkey
        /// name, selecting index 0 and enabling the combo for each one added.
        /// </summary>
        private void GetPortName()
        {
            const string regKey = @"Software\Microsoft\Bluetooth\Serial\Ports";

            RegistryKey regkeyPort = Registry.LocalMachine.OpenSubKey(regKey);

            if (regkeyPort == null)
            {
                return;
            }

            string[] patrs = regkeyPort.GetSubKeyNames();

            regkeyPort.Close();

            foreach (string patr in patrs)
            {
                if (this.CompareRegKeyStr(patr))
                {
                    string setPortName = this.GetComPortNameStr(regKey, patr);

                    this.comboBox_PortName.Items.Add(setPortName);
                    this.comboBox_PortName.SelectedIndex = 0;
                    this.comboBox_PortName.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Substring test with IndexOf, so a port subkey matches when a device key name appears
        /// anywhere inside it; returns at the first hit, and false for an empty list.
        /// </summary>
        private bool CompareRegKeyStr(string str)
        {
            for (int index = 0; index < m_RegList.Count; index++)
            {
                string nameReg = m_RegList[index];

                if (-1 != str.IndexOf(nameReg))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Reads the subkey's Port value. When it starts with "COM", text from the first NUL
        /// character on is dropped, so "COM7" followed by NUL padding becomes "COM7"; other values
        /// are returned unchanged.
        /// </summary>
        private string GetComPortNameStr(string key, string str)
        {
            string GUIDKeyName = System.IO.Path.Combine(key, str);
            RegistryKey regkeyPort = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GUIDKeyName);

            string valueKeyName = "Port";
            string setPortName = (string)regkeyPort.GetValue(valueKeyName);

            if (setPortName != null &&
                setPortName.Length != 0 &&
                setPortName.StartsWith("COM"))
            {
				string pattern = "[\0]";
				Match match = Regex.Match(setPortName, pattern);
                if (match.Success == true)
                {
                    setPortName = setPortName.Substring(0, match.Index);
                }
            }

            regkeyPort.Close();
            return setPortName;
        }

        /// <summary>
        /// Fixed names with no registry lookup: COM1 for cable, COM8 for Bluetooth.
        /// </summary>
        private void GetComPortNameCE6()
        {
            this.comboBox_PortName.Items.Clear();

            if (this.radioButton_Comm.Checked)
            {
                this.comboBox_PortName.Items.Add("COM1");
                this.comboBox_PortName.SelectedIndex = 0;
                this.comboBox_PortName.Enabled = true;
            }
            else
            {
                this.comboBox_PortName.Items.Add("COM8");
                this.comboBox_PortName.SelectedIndex = 0;
                this.comboBox_PortName.Enabled = true;
            }

            if (this.comboBox_PortName.Items.Count == 0)
            {
                this.comboBox_PortName.Items.Add(Properties.Resources.ComboBox_NotUseCommPort);
                this.comboBox_PortName.Enabled = false;
            }
        }

        /// <summary>
        /// Same shape as GetComPortNameCE6 but Bluetooth uses COM5; both branches add one item,
        /// enable the combo and select index 0.
        /// </summary>
        private void GetComPortNameWEC7()
        {
            this.comboBox_PortName.Items.Clear();

            if (this.radioButton_Comm.Checked)
            {
                this.comboBox_PortName.Items.Add("COM1");
                this.comboBox_PortName.SelectedIndex = 0;
                this.comboBox_PortName.Enabled = true;
            }
            else
            {
                this.comboBox_PortName.Items.Add("COM5");
                this.comboBox_PortName.SelectedIndex = 0;
                this.comboBox_PortName.Enabled = true;
            }

            if (this.comboBox_PortName.Items.Count == 0)
            {
                this.comboBox_PortName.Items.Add(Properties.Resources.ComboBox_NotUseCommPort);
                this.comboBox_PortName.Enabled = false;
            }
        }

        /// <summary>
        /// Closes any port the data center currently holds, opens a new one from the saved
        /// settings, and stores the result, null included, in both TSControl.CommObject and the
        /// data center. Returns false when opening failed, showing the error box only if
        /// errorMessage is true.
        /// </summary>
        public static bool CommOpenDataCenter(bool errorMessage)
        {
            DataCenterComponent dataCenterComponent = new DataCenterComponent();

            // 一旦通信を閉じる
            if (dataCenterComponent.DataCenter.CommObject != null)
            {
                dataCenterComponent.DataCenter.CommObject.Close();
            }

            // 通信開始

            BaseSerialPort commObject = null;

            commObject = CommOpen();
            TSControl.CommObject = commObject;
            dataCenterComponent.DataCenter.CommObject = commObject;

            if (commObject == null)
            {
                if (errorMessage == true)
                {
                    MesBox.Show(Properties.Resources.ErrMes_CommOpen, MessageBoxIcon.Error);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Closes the data center's port through CommClear, which accepts null, then drops both
        /// references so a later CommOpenDataCenter starts from no port.
        /// </summary>
        public static void CommClearDataCenter()
        {
            DataCenterComponent dataCenterComponent = new DataCenterComponent();

            CommClear(dataCenterComponent.DataCenter.CommObject);

            TSControl.CommObject = null;
            dataCenterComponent.DataCenter.CommObject = null;
        }

        /// <summary>
        /// Reads the saved settings afresh rather than using a form's m_CommPrmIO, so it works with
        /// no form open. An empty port name, or any exception while reading or opening, yields
        /// null.
        /// </summary>
        public static BaseSerialPort CommOpen()
        {
            BaseSerialPort commObject = null;

            try
            {
                CommPrmIO prm = new CommPrmIO();
                prm.Read();

                if (string.IsNullOrEmpty(prm.PortName))
                {
                    return null;
                }

                new BaseSerialPort(prm.PortName, prm.BaudRate, prm.Parity, prm.DataBits, prm.StopBits);

                return CommOpenMain(prm);
            }
            catch (Exception)
            {
                commObject = null;
            }

            return commObject;
        }

        /// <summary>
        /// Opens the port from the saved settings. COM1 gets a single attempt; if it fails, null
        /// is returned. Any other port name first tries COM6 at a fixed
        /// 38400 baud with DTR and RTS raised, and only if that open throws does it fall back to
        /// the saved port and speed.
        /// </summary>
        private static BaseSerialPort CommOpenMain(CommPrmIO prm)
        {
            BaseSerialPort commObject = new BaseSerialPort(prm.PortName, prm.BaudRate, prm.Parity, prm.DataBits, prm.StopBits);

            // A failed COM1 open is swallowed and falls through to the final return null, with no
            // retry.
            if (prm.PortName == "COM1")
            {
                try
                {
                    commObject.Open();
                    commObject.WriteTimeout = 500;
                    return commObject;
                }
                catch
                {
                }
            }
            else
            {
                // The saved baud rate is not used for COM6; only parity, data bits and stop bits
                // come from the settings.
                int baudrate = 38400;
                commObject = new BaseSerialPort("COM6", baudrate, prm.Parity, prm.DataBits, prm.StopBits);
                try
                {
                    commObject.Open();
                    commObject.WriteTimeout = 500;
                    commObject.DtrEnable = true;    //DSRS→DTR
                    commObject.RtsEnable = true;    //CTS→RTS
                    return commObject;
                }
                catch
                {
                    commObject = new BaseSerialPort(prm.PortName, prm.BaudRate, prm.Parity, prm.DataBits, prm.StopBits);
                    // Up to two open attempts, 500 ms apart. If both fail, null is returned.
                    for (int i = 0; i < 2; i++)
                    {
                        try
                        {
                            commObject.Open();
                            commObject.WriteTimeout = 500;
                            return commObject;
                        }
                        catch
                        {
                            System.Threading.Thread.Sleep(500);
                        }
                    }
                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Closes the port if there is one; null is accepted so callers need not check first.
        /// </summary>
        public static void CommClear(BaseSerialPort comm)
        {
            if (comm != null)
            {
                comm.Close();
            }
        }

        /// <summary>
        /// Private handlers wired in InitializeComponent; each forwards to the matching protected
        /// Event_ method so the behaviour lives in one place that subclasses can also call.
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            this.Event_ButtonOK_Click(sender, e);
        }

        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Event_ButtonCancel_Click(sender, e);
        }

        private void radioButton_Comm_CheckedChanged(object sender, EventArgs e)
        {
            this.Event_RadioButtonComm_CheckedChanged(sender, e);
        }

        private void pictureBox_Comm_Click(object sender, EventArgs e)
        {
            this.Event_PictureBoxComm_Click(sender, e);
        }

        private void pictureBox_Bluetooth_Click(object sender, EventArgs e)
        {
            this.Event_PictureBoxBluetooth_Click(sender, e);
        }
	}
}
