/*
 * Controls a relay board over the mCom channel, sending each command as a 254 prefix byte followed
 * by one or two separate single-byte writes. RelayID 0 gets its own command bytes, and every other
 * RelayID shares a second set. Several methods use command 6 followed by a state byte from 0 to 3.
 * Action methods use try/finally, so mCom.ReleaseOne runs while write exceptions still reach the
 * caller. Only _GetRelayStatus swallows errors, returning -1 instead.
 */
namespace DaldeTix.Controller.Devices {
    using System;

    using DaldeTix.Controller.Devices.NCD;
    using DaldeTix.Data;

    internal class R2x : NcdBase {
        public R2x(NcdDeviceConfig cfg)
            : base(cfg) {}

        /// <summary>
        /// RelayID 0 sends command 1 and any other RelayID sends 3, so IDs above 1 produce the same
        /// bytes as ID 1.
        /// </summary>
        public override void _TurnOnRelay(RelayAction info) {
            mCom.WaitOne();
            try {
                if (info.RelayID == 0) {
                    mCom.WriteBytes(new[] { (byte)254 });
                    mCom.WriteBytes(new[] { (byte)1 });
                }
                else {
                    mCom.WriteBytes(new[] { (byte)254 });
                    mCom.WriteBytes(new[] { (byte)3 });
                }
            }
            finally {
                mCom.ReleaseOne();
            }
        }

        /// <summary>
        /// Off counterpart of _TurnOnRelay: command 0 for RelayID 0, command 2 otherwise.
        /// </summary>
        public override void _TurnOffRelay(RelayAction info) {
            mCom.WaitOne();
            try {
                if (info.RelayID == 0) {
                    mCom.WriteBytes(new[] { (byte)254 });
                    mCom.WriteBytes(new[] { (byte)0 });
                }
                else {
                    mCom.WriteBytes(new[] { (byte)254 });
                    mCom.WriteBytes(new[] { (byte)2 });
                }
            }
            finally {
                mCom.ReleaseOne();
            }
        }

        /// <summary>
        /// Purges stale input, sends command 7, waits 50 ms and returns the next byte read, or -1
        /// if anything throws.
        /// </summary>
        public override int _GetRelayStatus(RelayAction info) {
            var inStatus = -1;

            mCom.WaitOne();
            try {
                mCom.Purge();
                mCom.WriteBytes(new[] { (byte)254 });
                mCom.WriteBytes(new[] { (byte)7 });
                System.Threading.Thread.Sleep(50);
                inStatus = mCom.ReadByte();
            }
            catch (Exception) { }

            mCom.ReleaseOne();

            return inStatus;
        }

        /// <summary>
        /// Command 6 followed by info.RelayStatus writes the whole state byte. The other
        /// state-setting methods below reuse this frame with fixed values.
        /// </summary>
        public override void SetRelayStatus(RelayAction info) {
            mCom.WaitOne();
            try {
                mCom.WriteBytes(new[] { (byte)254 });
                mCom.WriteBytes(new[] { (byte)6 });
                mCom.WriteBytes(new[] { info.RelayStatus });
            }
            finally {
                mCom.ReleaseOne();
            }
        }

        /// <summary>
        /// Writes state 1 for RelayID 0 and 2 otherwise. The byte written does not depend on the
        /// current state.
        /// </summary>
        public override void TurnOnRelayOnly(RelayAction info) {
            mCom.WaitOne();
            try {
                if (info.RelayID == 0) {
                    mCom.WriteBytes(new[] { (byte)254 });
                    mCom.WriteBytes(new[] { (byte)6 });
                    mCom.WriteBytes(new[] { (byte)1 });
                }
                else {
                    mCom.WriteBytes(new[] { (byte)254 });
                    mCom.WriteBytes(new[] { (byte)6 });
                    mCom.WriteBytes(new[] { (byte)2 });
                }
            }
            finally {
                mCom.ReleaseOne();
            }
        }

        /// <summary>
        /// Writes the opposite state byte of TurnOnRelayOnly: 2 for RelayID 0, 1 otherwise.
        /// </summary>
        public override void TurnOffRelayOnly(RelayAction info) {
            mCom.WaitOne();
            try {
                if (info.RelayID == 0) {
                    mCom.WriteBytes(new[] { (byte)254 });
                    mCom.WriteBytes(new[] { (byte)6 });
                    mCom.WriteBytes(new[] { (byte)2 });
                }
                else {
                    mCom.WriteBytes(new[] { (byte)254 });
                    mCom.WriteBytes(new[] { (byte)6 });
                    mCom.WriteBytes(new[] { (byte)1 });
                }
            }
            finally {
                mCom.ReleaseOne();
            }
        }

        /// <summary>
        /// State byte 3 here, and 0 in TurnAllOff.
        /// </summary>
        public override void TurnAllOn(RelayAction info) {
            mCom.WaitOne();
            try {
                mCom.WriteBytes(new[] { (byte)254 });
                mCom.WriteBytes(new[] { (byte)6 });
                mCom.WriteBytes(new[] { (byte)3 });
            }
            finally {
                mCom.ReleaseOne();
            }
        }

        public override void TurnAllOff(RelayAction info) {
            mCom.WaitOne();
            try {
                mCom.WriteBytes(new[] { (byte)254 });
                mCom.WriteBytes(new[] { (byte)6 });
                mCom.WriteBytes(new[] { (byte)0 });
            }
            finally {
                mCom.ReleaseOne();
            }
        }

        public override void ToggleAllRelays(RelayAction info) {
            mCom.WaitOne();
            try {
                // Reads the current state and writes 3 minus it, e.g. 1 becomes 2 and 0 becomes 3.
                // When the read returns -1, nothing is written.
                var oldStatus = _GetRelayStatus(info);
                if (oldStatus != -1) {
                    oldStatus = 3 - oldStatus;
                    mCom.WriteBytes(new[] { (byte)254 });
                    mCom.WriteBytes(new[] { (byte)6 });
                    mCom.WriteBytes(new[] { (byte)oldStatus });
                }
            }
            finally {
                mCom.ReleaseOne();
            }
        }
    }
}
