/*
 * Builds the list of paired Bluetooth devices on Windows CE from subkeys under HKLM
 * Software\Microsoft\Bluetooth\device, using each subkey name as the device address and its "name"
 * value as the display name. When that key is missing, has no subkeys, or has an "activesync"
 * subkey, the list comes instead from the activesync and modem subkeys, merged so that each
 * address appears once. For each device, the serial port lookup compares the address with the
 * subkeys of the Bluetooth Serial Ports key, reading both as hexadecimal numbers. No state is
 * kept, so every call reads the registry afresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using Brimeto.Zenlelix.IO.Bluetooth.ListProvider;

namespace Brimeto.Zenlelix.IO.Bluetooth.ListProviderWinCE
{
    class BluetoothListProvider : BluetoothListProviderBase
    {
        /// <summary>
        /// Returns a fully built list, so callers can enumerate it more than once without reopening
        /// registry keys.
        /// </summary>
        public override IEnumerable<IBluetoothInfo> GetBluetoothDevices()
        {
            return GetBluetoothDeviceListFromReg();
        }

        /// <summary>
        /// Reads the device key directly only when it exists, has subkeys and has no activesync
        /// subkey; in every other case it returns the merged activesync and modem lookup.
        /// </summary>
        private static IList<IBluetoothInfo> GetBluetoothDeviceListFromReg()
        {
            var list = new List<IBluetoothInfo>();
            using (var blueToothKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Bluetooth\device"))
            {
                if (blueToothKey == null)
                    return GetBluetoohDeviceListFromActiveSyncAndModem();

                if (!blueToothKey.GetSubKeyNames().Any())
                    return GetBluetoohDeviceListFromActiveSyncAndModem();

                //ActiveSync indicates if BT was supported (e.g.: AppML is not displayed on some de
                // vices if AcitveSync registy does not exist) - else we are relying signel if the 
                // "device" key is some existing keys.
                //Perform fallback:
                if (blueToothKey.OpenSubKey("activesync") != null)
                    return GetBluetoohDeviceListFromActiveSyncAndModem();

                foreach (var subkeyName in blueToothKey.GetSubKeyNames())
                {
                    using (var deviceKey = blueToothKey.OpenSubKey(subkeyName))
                    {
                        if (deviceKey == null)
                            continue;

                        var blueToothDeviceInfo = new BluetoothInfo();

                        // The cast yields null when the value is missing or is not a string, which
                        // leaves Name null.
                        string deviceName = deviceKey.GetValue("name") as string;

                        // The subkey name is stored as the address exactly as it appears, without
                        // parsing.
                        blueToothDeviceInfo.Address = subkeyName;
                        blueToothDeviceInfo.Name = deviceName;

                        FindCePort(subkeyName);
                        list.Add(blueToothDeviceInfo);
                    }
                }
            }
            return list;
        }

        private static IList<IBluetoothInfo> GetBluetoohDeviceListFromActiveSyncAndModem()
        {
            // Keyed by subkey name with the default case-sensitive comparison, so "0A1B" and
            // "0a1b" count as different devices.
            var dictionary = new Dictionary<string, IBluetoothInfo>();

            //First get activesync devices:
            GetBluetoothDeviceListFromReg(
                @"SOFTWARE\Microsoft\Bluetooth\device\activesync", dictionary);

            //Get modem devices (but does not Add any device duplicating above)
            GetBluetoothDeviceListFromReg(
                @"SOFTWARE\Microsoft\Bluetooth\device\modem", dictionary);

            return new List<IBluetoothInfo>(dictionary.Values);
        }

        /// <summary>
        /// Adds each device found under the given key path to the shared dictionary; a missing or
        /// empty key adds nothing.
        /// </summary>
        private static void GetBluetoothDeviceListFromReg(
            string reg, Dictionary<string, IBluetoothInfo> dictionary)
        {
            using (RegistryKey blueToothKey = Registry.LocalMachine.OpenSubKey(reg))
            {
                if (blueToothKey == null)
                    return;

                if (!blueToothKey.GetSubKeyNames().Any())
                    return;

                foreach (string subkeyName in blueToothKey.GetSubKeyNames())
                {
                    // Skipping addresses already present lets the first source win: an address
                    // found under both activesync and modem keeps its activesync entry, and the
                    // later Add never meets a duplicate key.
                    if (dictionary.ContainsKey(subkeyName))
                        continue;
                    
                    using(var deviceKey = blueToothKey.OpenSubKey(subkeyName))
                    {
                        if (deviceKey == null)
                            continue;

                        var blueToothDeviceInfo = new BluetoothInfo();

                        string deviceName = deviceKey.GetValue("name") as string;

                        blueToothDeviceInfo.Address = subkeyName;
                        blueToothDeviceInfo.Name = deviceName;

                        FindCePort(subkeyName);
                        dictionary.Add(blueToothDeviceInfo.Address, blueToothDeviceInfo);
                    }
                }
            }
        }

        //Not supported by BthGetE and cannot know if bonded/unbonded Serial Device
        private static string FindCePort(string deviceAddress)
        {
            // Stays null when no subkey matches, and that null is what the method returns; a
            // missing Ports key returns "COM1" instead.
            string port = null;

            //get a list of all saved Bluetooth devices
            using (var ceBluetoothKey = Registry.LocalMachine.OpenSubKey(
                @"Software\Microsoft\Bluetooth\Serial\Ports"))
            {
                //use default port if nothing in list
                if (ceBluetoothKey == null)
                {
                    return "COM1"; 
                }

                // Every subkey is checked, so when several match, the port of the last match is
                // returned.
                foreach (var subkeyName in ceBluetoothKey.GetSubKeyNames())
                {
                    // Names are compared as hex numbers, so "0A1B" and "a1b" both parse to 2587
                    // and match.
                    ulong storedHex = TryParse(subkeyName,
                        System.Globalization.NumberStyles.HexNumber);
                    ulong deviceAddressnum = TryParse(deviceAddress,
                        System.Globalization.NumberStyles.HexNumber);
                    if (storedHex == deviceAddressnum)
                    {
                        using (var ck = ceBluetoothKey.OpenSubKey(subkeyName))
                        {
                            var portN = ck.GetValue("Port");
                            var strPort = portN as string;
                            port = TruncateAtZeros(strPort);
                        }
                    }
                }
            }
            return port;
        }

        /// <summary>
        /// Removes every NUL character wherever it occurs instead of cutting at the first one:
        /// "COM5\0\0" gives "COM5", and so does "CO\0M5"; null input returns null.
        /// </summary>
        private static string TruncateAtZeros(string portN)
        {
            if (portN == null)
                return null;
            char[] chars = portN.ToCharArray();
            string final = "";
            foreach (char c in chars)
            {
                if (c == 0)
                    continue;
                final = final + c;
            }
            return final;
        }

        /// <summary>
        /// Any exception while parsing, such as for null, non-hex text or a value above
        /// ulong.MaxValue, gives 0 instead of propagating.
        /// </summary>
        private static ulong TryParse(string strVal, System.Globalization.NumberStyles styles)
        {            
            try
            {
                return ulong.Parse(strVal, styles);
            }
            catch(Exception)
            {
                return 0;
            }
        }
    }
}
