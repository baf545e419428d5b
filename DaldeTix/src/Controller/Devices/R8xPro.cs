/*
 * Drives a relay board over mCom with a 254 prefix byte and a command byte, some followed by a
 * relay or state byte. Most methods pause 30 ms and read one reply byte, which they discard. None
 * of these methods call mCom.WaitOne or ReleaseOne. Only _GetRelayStatus catches exceptions,
 * returning -1 when one occurs.
 */
namespace DaldeTix.Controller.Devices {
    using DaldeTix.Controller.Devices.NCD;
    using DaldeTix.Data;

    internal class R8xPro : NcdBase {
        public R8xPro(NcdDeviceConfig cfg)
            : base(cfg) {}

        /// <summary>
        /// The command byte is RelayID + 8, e.g. relay 2 sends 10, while _TurnOffRelay sends
        /// RelayID itself.
        /// </summary>
        public override void _TurnOnRelay(RelayAction info) {
            mCom.WriteBytes(new[] { (byte)254 });
            mCom.WriteBytes(new[] { (byte)(info.RelayID + 8) });
            mCom.Sleep(30);
            mCom.ReadByte();
        }

        public override void _TurnOffRelay(RelayAction info) {
            mCom.WriteBytes(new[] { (byte)254 });
            mCom.WriteBytes(new[] { (byte)(info.RelayID) });
            mCom.Sleep(30);
            mCom.ReadByte();
        }

        /// <summary>
        /// Purges first so that the byte read after command 24 and a 50 ms wait is the reply to it.
        /// </summary>
        public override int _GetRelayStatus(RelayAction info) {
            var status = -1;
            try {
                mCom.Purge();
                mCom.WriteBytes(new[] { (byte)254 });
                mCom.WriteBytes(new[] { (byte)24 });
                mCom.Sleep(50);
                status = mCom.ReadByte();
            }
            catch { }

            return status;
        }

        public override void SetRelayStatus(RelayAction info) {
            mCom.WriteBytes(new[] { (byte)254 });
            mCom.WriteBytes(new[] { (byte)40 });
            mCom.WriteBytes(new[] { info.RelayStatus });
            mCom.Sleep(30);
            mCom.ReadByte();
        }

        /// <summary>
        /// Commands 44 and 45 carry the relay number as a third byte.
        /// </summary>
        public override void TurnOnRelayOnly(RelayAction info) {
            mCom.WriteBytes(new[] { (byte)254 });
            mCom.WriteBytes(new[] { (byte)44 });
            mCom.WriteBytes(new[] { (byte)info.RelayID });
            mCom.Sleep(30);
            mCom.ReadByte();
        }

        public override void TurnOffRelayOnly(RelayAction info) {
            mCom.WriteBytes(new[] { (byte)254 });
            mCom.WriteBytes(new[] { (byte)45 });
            mCom.WriteBytes(new[] { (byte)info.RelayID });
            mCom.Sleep(30);
            mCom.ReadByte();
        }

        public override void TurnAllOn(RelayAction info) {
            mCom.WriteBytes(new[] { (byte)254 });
            mCom.WriteBytes(new[] { (byte)30 });
            mCom.Sleep(30);
            mCom.ReadByte();
        }

        public override void TurnAllOff(RelayAction info) {
            mCom.WriteBytes(new[] { (byte)254 });
            mCom.WriteBytes(new[] { (byte)29 });
            mCom.Sleep(30);
            mCom.ReadByte();
        }

        public override void ToggleAllRelays(RelayAction info) {
            mCom.WriteBytes(new[] { (byte)254 });
            mCom.WriteBytes(new[] { (byte)31 });
            mCom.Sleep(30);
            mCom.ReadByte();
        }
    }
}
