/*
 * Identifies a device solely by its PID and derives the hardware type from that PID through a
 * fixed lookup. HardwareType is recomputed on every read, so Clone only has to copy the PID, and
 * GetDescription combines the derived type with the PID.
 */
using System.Text;
namespace DaldeTix.Data
{
	public class XKeysConfig : DeviceConfigBase
	{
		/// <summary>
		/// Not stored; because it is recomputed from PID on every read, it always matches the
		/// current PID.
		/// </summary>
		public XKeysDeviceType HardwareType
		{
			get
			{
				return XKeysConfig.GetDevieTypeByPID(this.PID);
			}
		}
		public int PID = 0;
		public XKeysConfig()
		{
		}
		public XKeysConfig Clone()
		{
			return new XKeysConfig
			{
				PID = this.PID
			};
		}
		public string GetDescription()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("X-keys " + this.HardwareType.ToString());
			// With the default PID 0, the result is "X-keys NotSupported ID 0".
			stringBuilder.Append(" ID " + this.PID.ToString());
			return stringBuilder.ToString();
		}
		public static XKeysDeviceType GetDevieTypeByPID(int pid)
		{
			// Any PID that is not listed, including the default 0, stays NotSupported; for
			// example, PID 1249 maps to XK24.
			XKeysDeviceType result = XKeysDeviceType.NotSupported;
			// Only XK24, XK12Switch, XK3Switch, XK12Joystick, XK68JoyStick or NotSupported can
			// come out of this lookup.
			switch (pid)
			{
				case 1027:
				case 1028:
				case 1029:
				case 1249:
					result = XKeysDeviceType.XK24;
					break;
				case 1192:
				case 1193:
				case 1194:
				case 1195:
					result = XKeysDeviceType.XK12Switch;
					break;
				case 1221:
				case 1222:
				case 1223:
				case 1224:
					result = XKeysDeviceType.XK3Switch;
					break;
				case 1065:
				case 1067:
					result = XKeysDeviceType.XK12Joystick;
					break;
				case 1117:
				case 1119:
					result = XKeysDeviceType.XK68JoyStick;
					break;
			}
			return result;
		}
        
		public enum XKeysDeviceType
		{
			XK24,
			XK3FootPedal,
			XK16_8_4,
			XK80_60,
			XK32,
			XK12Switch,
			XK3Switch,
			XK12Jog_Shuttle,
			XK12Joystick,
			XK12Touch,
			XK68Jog_Shuttle,
			XK68JoyStick,
			XKE128,
			XKE124T,
			XKMatrixEncoder,
			XK192,
			XKR32,
			NotSupported
		}
	}
}
