/*
 * Drives a relay controller over the serial channel mCom inherited from NcdBase: it switches
 * single relays or whole banks, sets a bank's pattern, and reads relay and analog-input status.
 * Every command frame starts with byte 254, then a command byte and usually the bank number. Each
 * method wraps its work in mCom.WaitOne and mCom.ReleaseOne. The catch blocks swallow every
 * exception, so the release always runs and callers never see an I/O failure. Query methods return
 * -1 when an exception happens before a byte is read.
 */
namespace DaldeTix.Controller.Devices {
    using System;

    using DaldeTix.Controller.Devices.NCD;
    using DaldeTix.Data;

    internal class ProXR : NcdBase {
        private static object objLock = new object();

        public ProXR(NcdDeviceConfig cfg)
            : base(cfg) {}

        /// <summary>
        /// The command byte is RelayID + 108, so RelayID 0 sends 108 and RelayID 3 sends 111. Purge
        /// clears stale input first, so the ReadByte after the 50 ms pause takes this command's
        /// reply rather than an older byte.
        /// </summary>
        public override void _TurnOnRelay(RelayAction info) {
            mCom.WaitOne();
            try {
                mCom.Purge();
                mCom.WriteBytes(new[] { (byte)254, (byte)(info.RelayID + 110-2), info.BankID });
                mCom.Sleep(50);
                mCom.ReadByte();
            }
            catch { }

            mCom.ReleaseOne();
        }

        /// <summary>
        /// Same sequence as _TurnOnRelay with command byte RelayID + 100, e.g. RelayID 3 sends 103.
        /// </summary>
        public override void _TurnOffRelay(RelayAction info) {
            mCom.WaitOne();
            try {
                mCom.Purge();
                mCom.WriteBytes(new[] { (byte)254, (byte)(info.RelayID + 100), info.BankID });
                mCom.Sleep(50);
                mCom.ReadByte();
            }
            catch { }

            mCom.ReleaseOne();
        }

        /// <summary>
        /// Returns the byte read after the query, or -1 if any step throws.
        /// </summary>
        public override int _GetRelayStatus(RelayAction info) {
            var inStatus = -1;

            mCom.WaitOne();
            try {
                mCom.Purge();
                Console.WriteLine("get relay status" + info.DeviceID.GUID.ToString());
                // Bank 0 is replaced by bank 1 in the query, so banks 0 and 1 read the same byte.
                if (info.BankID != 0) {
                    mCom.WriteBytes(new[] { (byte)254, (byte)124, info.BankID });
                }
                else {
                    mCom.WriteBytes(new byte[] { 254, 124, 1 });
                }
                System.Threading.Thread.Sleep(50);
                Console.WriteLine("get relay status 2" + info.DeviceID.GUID.ToString());
                inStatus = mCom.ReadByte();
            }
            catch (Exception) { }

            mCom.ReleaseOne();

            return inStatus;
        }

        /// <summary>
        /// The command byte is ADChannel + 150 with no bank byte, e.g. channel 2 sends 152. The
        /// reply is read after 30 ms, and any exception leaves -1.
        /// </summary>
        public override int GetAdStatus(UpdateADAction info) {
            var inStatus = -1;

            mCom.WaitOne();

            try {
                mCom.Purge();
                //不能读下一版卡，反正AD相互关系不大，暂时这样定
                mCom.WriteBytes(new[] { (byte)254, (byte)(info.ADChannel + 150) });
                System.Threading.Thread.Sleep(30);
                inStatus = mCom.ReadByte();
            }
            catch (Exception) {
                inStatus = -1;
            }

            mCom.ReleaseOne();

            return inStatus;
        }

        /// <summary>
        /// Sends the same command-140 frame as SetRelayStatus, but the pattern byte comes from
        /// ByteLib.SetBit applied to 0, RelayID and 1 instead of info.RelayStatus. Unlike the
        /// single-relay commands, it neither purges nor reads a reply.
        /// </summary>
        public override void TurnOnRelayOnly(RelayAction info) {
            mCom.WaitOne();
            try {
                var relayBits = ByteLib.SetBit((byte)0, (byte)info.RelayID, (byte)1);
                mCom.WriteBytes(new[] { (byte)254, (byte)140, relayBits, info.BankID });
            }
            catch { }

            mCom.ReleaseOne();
        }

        /// <summary>
        /// Like TurnOnRelayOnly, but the pattern starts from 255 and passes 0 to ByteLib.SetBit.
        /// </summary>
        public override void TurnOffRelayOnly(RelayAction info) {
            mCom.WaitOne();
            try {
                var relayBits = ByteLib.SetBit((byte)255, (byte)info.RelayID, (byte)0);
                mCom.WriteBytes(new[] { (byte)254, (byte)140, relayBits, info.BankID });
            }
            catch { }

            mCom.ReleaseOne();
        }

        /// <summary>
        /// Commands 130, 129 and 131 (here and in the next two methods) send only the bank byte and
        /// wait for no reply.
        /// </summary>
        public override void TurnAllOn(RelayAction info) {
            mCom.WaitOne();
            try {
                mCom.WriteBytes(new[] { (byte)254, (byte)130, info.BankID });
            }
            catch { }

            mCom.ReleaseOne();
        }

        public override void TurnAllOff(RelayAction info) {
            mCom.WaitOne();
            try {
                mCom.WriteBytes(new[] { (byte)254, (byte)129, info.BankID });
            }
            catch { }

            mCom.ReleaseOne();
        }

        public override void ToggleAllRelays(RelayAction info) {
            mCom.WaitOne();
            try {
                mCom.WriteBytes(new[] { (byte)254, (byte)131, info.BankID });
            }
            catch { }

            mCom.ReleaseOne();
        }

        public override void SetRelayStatus(RelayAction info) {
            mCom.WaitOne();
            try {
                mCom.WriteBytes(new[] { (byte)254, (byte)140, info.RelayStatus, info.BankID });
            }
            catch { }

            mCom.ReleaseOne();
        }
    }
}
