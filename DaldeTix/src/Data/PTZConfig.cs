/*
 * Holds the connection settings for a PTZ device of one of three protocol types, reached over a
 * serial port or as a TCP client, together with an EndDeviceData block. Clone copies every field
 * and clones the three nested objects, and GetDescription turns the settings of the selected
 * interface into one line.
 */
using System.Text;
namespace DaldeTix.Data
{
	public class PTZConfig : DeviceConfigBase
	{
		public PortData PortData = new PortData();
		public NetworkConfig Network = new NetworkConfig();
		public EndDeviceData EndDevice = new EndDeviceData();
		public InterfaceType InterfaceType = DaldeTix.Data.InterfaceType.SerialPort;
		public int DeviceID = 0;
		public PTZDeviceType HardwareType = PTZDeviceType.PelcoD;
		/// <summary>
		/// New instances default to network port 10006 and 2400 baud; Clone then replaces both by
		/// copying this instance's PortData and Network.
		/// </summary>
		public PTZConfig()
		{
			this.Network.NetworkPort = 10006;
			this.PortData.baudRate = 2400;
		}
		public PTZConfig Clone()
		{
			PTZConfig ptzConfig = new PTZConfig();
			ptzConfig.HardwareType = this.HardwareType;
			ptzConfig.PortData = this.PortData.Clone();
			ptzConfig.Network = this.Network.Clone();
			// EndDevice is cloned as well, so the copy shares no nested object with this instance.
			ptzConfig.EndDevice = this.EndDevice.Clone();
			ptzConfig.InterfaceType = this.InterfaceType;
			ptzConfig.DeviceID = this.DeviceID;
			return ptzConfig;
		}
        
		public string GetDescription()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("PTZ " + this.HardwareType.ToString());
			if (this.InterfaceType == DaldeTix.Data.InterfaceType.SerialPort)
			{
				// For example, port COM2 with the default 2400 baud gives "PTZ PelcoD Serial Port
				// COM2: 2400 ID 0".
				stringBuilder.Append(" Serial Port  ").Append(this.PortData.portName).Append(": ").Append(this.PortData.baudRate);
			}
			else if (this.InterfaceType == DaldeTix.Data.InterfaceType.TCPClient)
			{
				stringBuilder.Append(" Network  ").Append(this.Network.IPAddress).Append(": ").Append(this.Network.NetworkPort);
			}
			else if (this.InterfaceType == DaldeTix.Data.InterfaceType.None)
			{
				stringBuilder.Append(" No Connection");
			}
			// If InterfaceType is none of the three values checked above, no connection text is
			// added, so the result holds only the type name and ID.
			stringBuilder.Append(" ID " + this.DeviceID.ToString());
			return stringBuilder.ToString();
		}
        
		public enum PTZDeviceType
		{
			PelcoD,
			PelcoP,
			Sony_Visca
		}
	}
}
