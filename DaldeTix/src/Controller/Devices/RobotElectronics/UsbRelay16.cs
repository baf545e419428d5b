/*
 * Drives a relay board over a serial port, the only interface InitDevice accepts; for any other
 * interface type InitDevice returns false and leaves mCom null. Each command is written as one or
 * two bytes, and apart from the status read, no reply is read back.
 */
using DaldeTix.Data;

namespace DaldeTix.Controller.Devices.RobotElectronics
{
    class UsbRelay16 : DeviceBase
    {
        RobotElectronicsConfig Config;
        byte mRelayStatus = 0x00;
        byte[] bitValue = { 0x01, 0x02, 0x04, 0x08, 0x10, 0x20, 0x40, 0x80 };

        public UsbRelay16(RobotElectronicsConfig cfg)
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
            if (Config.InterfaceType == InterfaceType.SerialPort)
            {
                // Serial Port communication
                ComPortWrapper wrapper = new ComPortWrapper();
                wrapper.SetParameters(Config.PortData);
                mCom = wrapper;
                
                return true;
            }
            else
                return false;
        }
        
        /// <summary>
        /// The command byte is offset by RelayID: RelayID 0 sends 0x65, and RelayID 7 sends 0x6C.
        /// </summary>
        public override void _TurnOnRelay(RelayAction info)
        {
            // Send Relay on Command
            byte[] cmdArray = { (byte)(0x65 + info.RelayID) }; 
            mCom.WriteBytes(cmdArray);
        }
        
        /// <summary>
        /// RelayID 0 sends 0x6F, and RelayID 3 sends 0x72.
        /// </summary>
        public override void _TurnOffRelay(RelayAction info)
        {
            // Send Relay off Command
            byte[] cmdArray = { (byte)(0x6F + info.RelayID) }; 
            mCom.WriteBytes(cmdArray);
        }
        
        public override void TurnAllOn(RelayAction info)
        {
            // Send Relay on Command
            byte[] cmdArray = { 0x64 };    
            mCom.WriteBytes(cmdArray);
        }
        
        public override void TurnAllOff(RelayAction info)
        {
            // Send Relay off Command
            byte[] cmdArray = { 0x6E };    
            mCom.WriteBytes(cmdArray);
        }
        
        public override void ToggleAllRelays(RelayAction info)
        {
            // Reads the board first, so the inverse of its actual state is written.
            _GetRelayStatus(info);
            // The mask after ~ keeps the result in byte range, so 0x33 becomes 0xCC.
            mRelayStatus = (byte)(~mRelayStatus & 0xFF);
            byte[] cmdArray = { 0x5C, mRelayStatus };
            mCom.WriteBytes(cmdArray);
        }
		
        /// <summary>
        /// Writes info.RelayStatus as the full byte after 0x5C; mRelayStatus keeps its old value.
        /// </summary>
        public override void SetRelayStatus(RelayAction info)
        {
			byte[] cmdArray = { 0x5C, info.RelayStatus};
            mCom.WriteBytes(cmdArray);
        }
		
        /// <summary>
        /// Returns the single reply byte to 0x5B and caches it for ToggleAllRelays.
        /// </summary>
        public override int _GetRelayStatus(RelayAction info)
        {
            byte[] cmdArray = { 0x5B };
            mCom.WriteBytes(cmdArray);
            mRelayStatus = mCom.ReadByte();
            return mRelayStatus;
        }

        public override string ConnectionInfo
        {
            // Appends the wrapper's own ConnectionInfo to a fixed label, so InitDevice must have
            // set mCom first.
            get { return "Robot Electronics USB-RLY16 " + mCom.ConnectionInfo; }
        }
    }
}
