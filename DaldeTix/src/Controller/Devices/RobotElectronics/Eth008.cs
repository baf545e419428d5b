/*
 * Drives a single-bank relay board over TCP through mCom, which InitDevice sets. Relays are
 * switched one at a time with 0x20 or 0x21 and a 1-based number, or all at once by sending 0x23
 * with one bank byte, and each command's reply byte is read. Only ToggleAllRelays reads the board
 * state before writing; the other whole-board writes send their byte directly.
 */
using DaldeTix.Data;

namespace DaldeTix.Controller.Devices.RobotElectronics
{
    class Eth008 : DeviceBase
    {
        RobotElectronicsConfig Config;

        public override bool IsRelayBoard
        {
            get { return true; }
        }

        byte mRelayStatus = 0x00;
        byte[] bitValue = { 0x01, 0x02, 0x04, 0x08, 0x10, 0x20, 0x40, 0x80 };

        public Eth008(RobotElectronicsConfig cfg)
        {
            Config = cfg;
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
        /// BankID is ignored: RelayID 0 is sent as 1 and RelayID 7 as 8.
        /// </summary>
        public override void _TurnOnRelay(RelayAction info)
        {
            byte[] cmdArray = {0x20, (byte)(info.RelayID + 1), 0x00};
            mCom.WriteBytes(cmdArray);
            byte status = mCom.ReadByte();
        }
        public override void _TurnOffRelay(RelayAction info)
        {
            byte[] cmdArray = {0x21, (byte)(info.RelayID + 1), 0x00};
            mCom.WriteBytes(cmdArray);
            byte status = mCom.ReadByte();
        }
        /// <summary>
        /// Returns the single reply byte, 0 to 255, and keeps it in mRelayStatus for
        /// ToggleAllRelays.
        /// </summary>
        public override int _GetRelayStatus(RelayAction info)
        {
            byte[] cmdArray = {0x24};
            mCom.WriteBytes(cmdArray);

            mRelayStatus = mCom.ReadByte();
            return mRelayStatus;
        }
        public override void TurnAllOn(RelayAction info)
        {
            // The reply byte is read, as in SetRelayStatus, so a later status read gets its own.
            byte[] cmdArray = {0x23, 0xFF};
            mCom.WriteBytes(cmdArray);
            mCom.ReadByte();
        }
        public override void TurnAllOff(RelayAction info)
        {
            byte[] cmdArray = {0x23, 0x00};
            mCom.WriteBytes(cmdArray);
            mCom.ReadByte();
        }
        public override void ToggleAllRelays(RelayAction info)
        { 
            // Reads the board first, so the inverse of its actual state is written.
            _GetRelayStatus(info);
            // ~ yields an int, and masking it back to one byte turns 0x0F into 0xF0.
            mRelayStatus = (byte)(~mRelayStatus & 0xFF);
            byte[] cmdArray = {0x23, mRelayStatus};
            mCom.WriteBytes(cmdArray);
            mCom.ReadByte();
        }
        public override void SetRelayStatus(RelayAction info)
        {
            // info.RelayStatus replaces the whole bank; mRelayStatus is not updated with it.
            byte[] cmdArray = { 0x23, info.RelayStatus };
            mCom.WriteBytes(cmdArray);
            mCom.ReadByte();
        }
        
    }
}
