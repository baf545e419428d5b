/*
 * Operates a two-bank relay board over TCP using mCom, which InitDevice assigns and every command
 * needs. Single relays are sent as 0x20 or 0x21 plus a relay number that starts at 1 in bank 1 and
 * continues into bank 2. Bank-wide methods first fetch both bank bytes with 0x24, then change only
 * the requested one and send the pair after 0x23, so the other bank is written back as the board
 * reported it. Each command's reply is read before returning.
 */
using DaldeTix.Data;
using System;

namespace DaldeTix.Controller.Devices.RobotElectronics
{
    class Eth484 : DeviceBase
    {
        RobotElectronicsConfig Config;
        /// <summary>
        /// Cached bank bytes; 0x23 writes both banks at once, so the bank not being changed is
        /// resent from this cache, which is read from the board before each 0x23 command.
        /// </summary>
        byte mRelayStatus = 0x00;
        byte mOutputStatus = 0x00;
        byte[] bitValue = { 0x01, 0x02, 0x04, 0x08, 0x10, 0x20, 0x40, 0x80 };

        public Eth484(RobotElectronicsConfig cfg)
        {
            Config = cfg;
        }
        public override bool IsRelayBoard
        {
            get { return true; }
        }

        public override bool InitDevice()
        {
            mCom = null;

            // Ethernet communication
            TcpWrapper wrapper = new TcpWrapper();
            wrapper.SetParameters(Config.Network);
            mCom = wrapper;
            
            return true;
        }
        /// <summary>
        /// Relay numbers go out from 1 across both banks: bank 1 relay 2 sends 3, and bank 2 relay
        /// 2 sends 11. An unknown BankID sends nothing.
        /// </summary>
        public override void _TurnOnRelay(RelayAction info)
        {
			if(info.BankID == 0x01)
			{
				byte[] cmdArray = { 0x20, (byte)(info.RelayID + 1), 0x00 };
				
				mCom.WriteBytes(cmdArray);
				byte status = mCom.ReadByte();
			}
			else if(info.BankID == 0x02)
			{
				byte[] cmdArray = { 0x20, (byte)(info.RelayID + 9), 0x00 };
				
				mCom.WriteBytes(cmdArray);
				byte status = mCom.ReadByte();
			}
        }
        public override void _TurnOffRelay(RelayAction info)
        {
			if (info.BankID == 0x01)
			{
				byte[] cmdArray = {0x21, (byte) (info.RelayID + 1), 0x00};
				mCom.WriteBytes(cmdArray);
				byte status = mCom.ReadByte();
			}
			else if (info.BankID == 0x02)
			{
				byte[] cmdArray = { 0x21, (byte)(info.RelayID + 9), 0x00 };

				mCom.WriteBytes(cmdArray);
				byte status = mCom.ReadByte();
			}
        }
		/// <summary>
		/// Refreshes both cached bank bytes from one 0x24 reply whichever bank is requested.
		/// Returns -1, never a valid bank byte, for an unknown BankID.
		/// </summary>
		public override int _GetRelayStatus(RelayAction info)
		{
			mCom.Purge();
			byte[] cmd = { 0x24 };
			mCom.WriteBytes(cmd);

			mRelayStatus = mCom.ReadByte();
			mOutputStatus = mCom.ReadByte();

			if(info.BankID == 0x01)
				return mRelayStatus;
			else if(info.BankID == 0x02)
				return mOutputStatus;
			else
				return -1;
		}

        /// <summary>
        /// For bank 1 with bank 2 read as 0x22, the command is 0x23, 0xFF, 0x22. For an unknown
        /// bank only the status read happens.
        /// </summary>
        public override void TurnAllOn(RelayAction info)
        {
			GetDeviceStatus();
			if(info.BankID == 0x01)
			{
				mRelayStatus = 0xFF;
				// The other bank's byte, just read from the board, is resent unchanged.
				byte[] cmdArray = { 0x23, 0xFF, mOutputStatus };
            
				mCom.WriteBytes(cmdArray);
				mCom.ReadByte();
			}
			else if(info.BankID == 0x02)
			{
				mOutputStatus = 0xFF;
				byte[] cmdArray = { 0x23, mRelayStatus, 0xFF };
            
				mCom.WriteBytes(cmdArray);
				mCom.ReadByte();
			}
        }

        public override void TurnAllOff(RelayAction info)
        {
			GetDeviceStatus();
			if(info.BankID == 0x01)
			{
				mRelayStatus = 0x00;
				byte[] cmdArray = { 0x23, 0x00, mOutputStatus };
            
				mCom.WriteBytes(cmdArray);
				mCom.ReadByte();
			}
			else if(info.BankID == 0x02)
			{
				mOutputStatus = 0x00;
				byte[] cmdArray = { 0x23, mRelayStatus, 0x00 };
            
				mCom.WriteBytes(cmdArray);
				mCom.ReadByte();
			}
        }

        /// <summary>
        /// ~ gives an int, so &amp; 0xFF brings it back to one byte before the cast: 0xF0 becomes
        /// 0x0F. An unknown BankID sends both bytes unchanged.
        /// </summary>
        public override void ToggleAllRelays(RelayAction info)
        {
			GetDeviceStatus();
			if(info.BankID == 0x01)
				mRelayStatus = (byte)(~mRelayStatus & 0xFF);
			else if(info.BankID == 0x02)
				mOutputStatus = (byte)(~mOutputStatus & 0xFF);

            byte[] cmdArray = { 0x23, mRelayStatus, mOutputStatus};

            mCom.WriteBytes(cmdArray);
            mCom.ReadByte();
        }

        /// <summary>
        /// info.RelayStatus goes to the board but not into the cache, which keeps the value read
        /// just before.
        /// </summary>
        public override void SetRelayStatus(RelayAction info)
        {
			GetDeviceStatus();
			if(info.BankID == 0x01)
			{
				// Only the other bank comes from the cache, refreshed just above.
				byte[] cmdArray = { 0x23, info.RelayStatus, mOutputStatus };
				mCom.WriteBytes(cmdArray);
				mCom.ReadByte();
			}
			else if(info.BankID == 0x02)
			{
				byte[] cmdArray = { 0x23, mRelayStatus, info.RelayStatus };
				mCom.WriteBytes(cmdArray);
				mCom.ReadByte();
			}
        }

        /// <summary>
        /// Joins a two-byte reply high byte first, so 0x01, 0x2C gives 300. Any other length gives
        /// -1.
        /// </summary>
        public override int GetAdStatus(UpdateADAction info)
        {
            int val = -1;
			
            byte[] cmdArray = { 0x32, (byte)(info.ADChannel + 1)}; // Assumes ac channel 1-8
			
            mCom.Purge();
            mCom.WriteBytes(cmdArray);
			
            cmdArray = mCom.ReadAll();
            if (cmdArray.Length == 2)
            {
                val = cmdArray[0] * 256 + cmdArray[1];
            }
            return val;
        }

        /// <summary>
        /// The whole-bank methods call this first, so the bank they leave alone is sent as the
        /// board last reported it.
        /// </summary>
        void GetDeviceStatus()
        {
            mCom.Purge();
            byte[] cmdArray = { 0x24 }; // Get Status
            mCom.WriteBytes(cmdArray);

            mRelayStatus = mCom.ReadByte();
			mOutputStatus = mCom.ReadByte();
        }

        /// <summary>
        /// Only a two-byte reply is used, and its second byte comes back in a one-element array.
        /// Every other outcome, exceptions included, gives null.
        /// </summary>
        public override byte[] ScanLines(ActionBase info)
        {
            byte[] retVal = null;

            try
            {
                mCom.Purge();
                byte[] cmdArray = {0x25};
                mCom.WriteBytes(cmdArray);
                cmdArray = mCom.ReadAll();
                if (cmdArray.Length == 2)
                {
                    retVal = new[] {cmdArray[1]};
                }
            }
            catch (Exception ex)
            {
                retVal = null;
            }

            return retVal;
        }
    }
}
