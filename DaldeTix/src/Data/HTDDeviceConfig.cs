/*
 * Holds the connection settings for an HTD device, either a serial port or a TCP endpoint, plus
 * the hardware model. The constructor sets the default network port. Clone copies the settings
 * field by field into new PortData and NetworkConfig objects, and GetDescription renders whichever
 * connection the InterfaceType selects.
 */
namespace DaldeTix.Data
{
    public class HTDDeviceConfig : DeviceConfigBase
    {
        public enum HTDDeviceType
        {
            MC66
        }

        public PortData PortData = new PortData();
        public NetworkConfig Network = new NetworkConfig();
        public InterfaceType InterfaceType = InterfaceType.TCPClient;
        public HTDDeviceType HardwareType = HTDDeviceType.MC66;
        public HTDDeviceConfig()
        {
            // This default is applied to every new instance, including the one Clone creates
            // before it overwrites the port.
            Network.NetworkPort = 10006;
        }

        public HTDDeviceConfig Clone()
        {
            var clone = new HTDDeviceConfig();
            clone.HardwareType = HardwareType;
            // Values are written into the clone's own PortData and Network objects, so editing the
            // clone's settings leaves the original's untouched.
            clone.PortData.baudRate = PortData.baudRate;
            clone.PortData.portName = PortData.portName;
            clone.PortData.readTimeout = PortData.readTimeout;
            clone.PortData.StopBits = PortData.StopBits;
            clone.Network.IPAddress = Network.IPAddress;
            clone.Network.NetworkPort = Network.NetworkPort;
            clone.InterfaceType = InterfaceType;

            return clone;
        }

        public string GetDescription()
        {
            var description = new System.Text.StringBuilder();

            description.Append("Htd Device: ");
            if (InterfaceType == InterfaceType.SerialPort)
            {
                description.Append(" Serial Port  ").Append(PortData.portName)
                    .Append(": ")
                    .Append(PortData.baudRate);
            }
            else if (InterfaceType == InterfaceType.TCPClient)
            {
                description.Append(" Network  ").Append(Network.IPAddress)
                    .Append(": ")
                    .Append(Network.NetworkPort);
            }
            else if (InterfaceType == InterfaceType.None)
            {
                description.Append(" No Connection");
            }

            // A type matching none of the three branches returns only the "Htd Device: " prefix.
            return description.ToString();
        }
    }
}
