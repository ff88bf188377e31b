// Stand-in for the outside Brimeto Bluetooth library: the device-list base and device
// information that the program's Windows CE provider builds on.
using System.Collections.Generic;

namespace Brimeto.Zenlelix.IO.Bluetooth.ListProvider
{
    public interface IBluetoothInfo
    {
    }

    public class BluetoothInfo : IBluetoothInfo
    {
        public string Name { get; set; }

        public string Address { get; set; }
    }

    public abstract class BluetoothListProviderBase
    {
        public abstract IEnumerable<IBluetoothInfo> GetBluetoothDevices();
    }
}
