/*
 * Sends dimmer levels over mCom as raw bytes with no 0xAA framing, opening the port when needed.
 */
using System.Net.Sockets;

using DaldeTix.Data;
using DaldeTix.Debug;
using DaldeTix.Controller.Data;
using DaldeTix.Common;
using DaldeTix.Controller.Devices.NCD;

namespace DaldeTix.Controller.Devices{
	class Pulsar : NcdBase{
		public Pulsar(NcdDeviceConfig cfg) : base(cfg){			
		}

		public override bool IsRelayBoard{
			get{
				return false;
			}
		}

		public void UpdateDmxValues(DimmerAction sinfo)
        {
            if (!mCom.IsOpen)
            {
                mCom.Open();
            }
            if (sinfo.Channels.Length == 0)
            {
            }
            else
            {         
                // Channels and Values are paired by index. Channels 0 to 31 go out as 1 to 32, so
                // channel 4 sends 253, 5, value, 1. Higher channels are skipped, yet each entry
                // still waits 100 ms.
                for(int i=0; i<sinfo.Channels.Length; i++)
                {
                    if (sinfo.Channels[i] < 32)//0-31~~1~~32
                    {
                        mCom.WriteBytes(new byte[] { (byte)(253), (byte)(sinfo.Channels[i]+1), (byte)sinfo.Values[i], (byte)1 });
                    }
                    mCom.Sleep(100);
                }
            }
		}
	}
}
