/*
 * Drives a three-bank relay board over TCP through mCom, which InitDevice creates. Single relays
 * go out as 0x20 or 0x21 with a number counted from 1 across all banks. Every whole-bank method
 * reads all three bank bytes with 0x24, changes only the requested bank's cached byte, and sends
 * one 0x23 command carrying all three, so the other banks keep their state. Each command's reply
 * byte is read afterwards.
 */
using DaldeTix.Data;
using System;

namespace DaldeTix.Controller.Devices.RobotElectronics
{
    class Eth8020 : DeviceBase
    {
        RobotElectronicsConfig Config;
        /// <summary>
        /// Cached bank bytes for banks 1, 2 and 3; the banks not being changed are resent from
        /// here, after a fresh read from the board.
        /// </summary>
        byte mRelayStatus1_8 = 0x00;
        byte mRelayStatus9_16 = 0x00;
        byte mRelayStatus17_20 = 0x00;
        byte[] bitValue = { 0x01, 0x02, 0x04, 0x08, 0x10, 0x20, 0x40, 0x80 };

        public Eth8020(RobotElectronicsConfig cfg)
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
        /// The bank offsets are 1, 9 and 17: bank 3 relay 3 goes out as 20, and bank 2 relay 0 as
        /// 9. Any other BankID sends nothing.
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
			else if(info.BankID == 0x03)
			{
				byte[] cmdArray = { 0x20, (byte)(info.RelayID + 17), 0x00 };
				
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
			else if (info.BankID == 0x03)
			{
				byte[] cmdArray = { 0x21, (byte)(info.RelayID + 17), 0x00 };

				mCom.WriteBytes(cmdArray);
				byte status = mCom.ReadByte();
			}
        }
		/// <summary>
		/// The 0x24 reply is read as three bytes in bank order, and all three caches are refreshed.
		/// An unknown bank returns -1, which no bank byte can equal.
		/// </summary>
		public override int _GetRelayStatus(RelayAction info)
		{
			mCom.Purge();
			byte[] cmd = { 0x24 };
			mCom.WriteBytes(cmd);

			mRelayStatus1_8 = mCom.ReadByte();
			mRelayStatus9_16 = mCom.ReadByte();
			mRelayStatus17_20 = mCom.ReadByte();

			if(info.BankID == 0x01)
				return mRelayStatus1_8;
			else if(info.BankID == 0x02)
				return mRelayStatus9_16;
			else if(info.BankID == 0x03)
				return mRelayStatus17_20;
			else
				return -1;
		}

        /// <summary>
        /// Unlike on the two-bank boards, the 0x23 command is built once after the bank switch, so
        /// it always has four bytes.
        /// </summary>
        public override void TurnAllOn(RelayAction info)
        {
			GetDeviceStatus();
			if(info.BankID == 0x01)
			{
				mRelayStatus1_8 = 0xFF;
			}
			else if(info.BankID == 0x02)
			{
				mRelayStatus9_16 = 0xFF;
			}
			else if(info.BankID == 0x03)
			{
				mRelayStatus17_20 = 0xFF;
			}

			// All three bytes are sent, the other banks as just read from the board. An unknown
			// bank sends them unchanged.
			byte[] cmdArray = { 0x23, mRelayStatus1_8, mRelayStatus9_16, mRelayStatus17_20 };            
			mCom.WriteBytes(cmdArray);
			mCom.ReadByte();
        }

        /// <summary>
        /// Example: for bank 3, with banks 1 and 2 read as 0x01 and 0x80, this sends 0x23, 0x01,
        /// 0x80, 0x00.
        /// </summary>
        public override void TurnAllOff(RelayAction info)
        {
			GetDeviceStatus();
			if(info.BankID == 0x01)
			{
				mRelayStatus1_8 = 0x00;
			}
			else if(info.BankID == 0x02)
			{
				mRelayStatus9_16 = 0x00;
			}
			else if(info.BankID == 0x03)
			{
				mRelayStatus17_20 = 0x00;
			}

			byte[] cmdArray = { 0x23, mRelayStatus1_8, mRelayStatus9_16, mRelayStatus17_20 };            
			mCom.WriteBytes(cmdArray);
			mCom.ReadByte();
		}

        /// <summary>
        /// The mask after ~ keeps the value in byte range, so bank 2 read as 0xFE is sent as 0x01.
        /// An unknown bank writes all three bytes back as read.
        /// </summary>
        public override void ToggleAllRelays(RelayAction info)
        {
			GetDeviceStatus();
			if(info.BankID == 0x01)
				mRelayStatus1_8 = (byte)(~mRelayStatus1_8 & 0xFF);
			else if(info.BankID == 0x02)
				mRelayStatus9_16 = (byte)(~mRelayStatus9_16 & 0xFF);
			else if(info.BankID == 0x03)
				mRelayStatus17_20 = (byte)(~mRelayStatus17_20 & 0xFF);

            byte[] cmdArray = { 0x23, mRelayStatus1_8, mRelayStatus9_16, mRelayStatus17_20};

            mCom.WriteBytes(cmdArray);
            mCom.ReadByte();
        }

        /// <summary>
        /// Unlike on the two-bank boards, the new byte is stored in the cache before sending, so
        /// the cache matches what was written.
        /// </summary>
        public override void SetRelayStatus(RelayAction info)
        {
			GetDeviceStatus();
			if(info.BankID == 0x01)
				mRelayStatus1_8 = info.RelayStatus;
			else if(info.BankID == 0x02)
				mRelayStatus9_16 = info.RelayStatus;
			else if(info.BankID == 0x03)
				mRelayStatus17_20 = info.RelayStatus;

			byte[] cmdArray = { 0x23, mRelayStatus1_8, mRelayStatus9_16, mRelayStatus17_20};

            mCom.WriteBytes(cmdArray);
            mCom.ReadByte();
        }

        /// <summary>
        /// The reply is combined high byte first: 0x02, 0x10 gives 2*256+16 = 528. Any other reply
        /// length gives -1.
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
        /// Refreshes all three cached bank bytes from one 0x24 reply; each whole-bank method calls
        /// it before changing its own bank.
        /// </summary>
        void GetDeviceStatus()
        {
            mCom.Purge();
            byte[] cmdArray = { 0x24 }; // Get Status
            mCom.WriteBytes(cmdArray);

            mRelayStatus1_8 = mCom.ReadByte();
			mRelayStatus9_16 = mCom.ReadByte();
			mRelayStatus17_20 = mCom.ReadByte();
        }

        /// <summary>
        /// Keeps the second byte of a two-byte reply as a one-element array; other lengths or any
        /// exception give null.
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
