/*
 * Holds the connection settings for a Broadcast Tools device, reached either through a serial port
 * or as a TCP client, and turns them into a one-line description. Clone gives an independent copy,
 * and GetDescription reads only the settings that belong to the selected InterfaceType.
 */
using System.Text;
namespace DaldeTix.Data
{
	public class BroadcastToolsConfig : DeviceConfigBase
	{
		public PortData PortData = new PortData();
		public NetworkConfig Network = new NetworkConfig();
		public InterfaceType InterfaceType = DaldeTix.Data.InterfaceType.SerialPort;
		public int DeviceID = 0;
		public BroadcastToolsDeviceType HardwareType = BroadcastToolsDeviceType.SS4x1MLR;
		/// <summary>
		/// Every new instance, including each clone before its fields are copied, starts with
		/// network port 10006.
		/// </summary>
		public BroadcastToolsConfig()
		{
			this.Network.NetworkPort = 10006;
		}
		public BroadcastToolsConfig Clone()
		{
			BroadcastToolsConfig ptzConfig = new BroadcastToolsConfig();
			ptzConfig.HardwareType = this.HardwareType;
			// PortData and Network are cloned rather than shared, so editing the copy leaves this
			// instance unchanged.
			ptzConfig.PortData = this.PortData.Clone();
			ptzConfig.Network = this.Network.Clone();
			ptzConfig.InterfaceType = this.InterfaceType;
			ptzConfig.DeviceID = this.DeviceID;
			return ptzConfig;
		}
		public string GetDescription()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("Broadcast Tools " + this.HardwareType.ToString());
			if (this.InterfaceType == DaldeTix.Data.InterfaceType.SerialPort)
			{
				// For example, port COM1 at 9600 baud with the default DeviceID gives "Broadcast
				// Tools SS4x1MLR Serial Port  COM1: 9600 ID 0".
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
			// added and only the type name and ID remain.
			stringBuilder.Append(" ID " + this.DeviceID.ToString());
			return stringBuilder.ToString();
		}
        
		public enum BroadcastToolsDeviceType
		{
			SS4x1MLR
		}
	}
}
