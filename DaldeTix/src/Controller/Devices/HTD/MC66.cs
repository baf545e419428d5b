/*
 * Controls an HTD multi-zone audio unit by sending binary packets over a serial, TCP or null
 * transport chosen in InitDevice, which must run before any command. Each zone command is a
 * five-byte header carrying the zone number and a command byte, passed through AddCheckSum to
 * append a one-byte additive checksum. DoAction maps each HTDAction to one of these senders using
 * the action's Zone and, for input and part-mode commands, its Channel. Commands only write;
 * QueryStatus is the one method that reads, and it only logs the reply.
 */
using System;
using DaldeTix.Data;

namespace DaldeTix.Controller.Devices.HTD
{
    class MC66 : DeviceBase
    {
        /// <summary>
        /// Holds the interface type and the port or network settings read by InitDevice.
        /// </summary>
        private HTDDeviceConfig Config;
        public MC66(HTDDeviceConfig cfg)
        {
            Config = cfg;
        }
        /// <summary>
        /// Sets mCom to a serial, TCP or null transport by Config.InterfaceType; any other type
        /// returns false and leaves mCom unchanged.
        /// </summary>
        public override bool InitDevice()
        {
            if (Config.InterfaceType == InterfaceType.SerialPort)
            {
                ComPortWrapper c = new ComPortWrapper();
                c.SetParameters(Config.PortData);
                mCom = c;
                return true;
            }
            else if (Config.InterfaceType == InterfaceType.TCPClient)
            {
                TcpWrapper c = new TcpWrapper();

                c.SetParameters(Config.Network);

                mCom = c;

                return true;
            }
            else if (Config.InterfaceType == InterfaceType.None)
            {
                mCom = new NullDevice();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds 1 byte checksum to the provided data
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private byte[] AddCheckSum(params byte[] data)
        {
            // The result is one byte longer than the input, with the original bytes first and the
            // checksum last; an empty input yields a single zero byte.
            byte[] rv = new byte[data.Length + 1];

            Array.Copy(data, rv, data.Length);
            rv[data.Length] = CalcCheckSum(data);

            return rv;
        }

        /// <summary>
        /// Sums all bytes into a byte, so the total wraps modulo 256 in the default unchecked
        /// context; for 0x02, 0x00, zone 3, 0x04, 0x20 the sum is 41, or 0x29.
        /// </summary>
        private byte CalcCheckSum(params byte[] data)
        {
            byte rv = 0;
            for (int i = 0; i < data.Length; i++)
            {
                rv += data[i];
            }
            return rv;
        }

        public void DoAction(HTDAction act)
        {
            switch (act.Action)
            {
                // Null and any action without a case send nothing; QueryStatus has no action here
                // and must be called directly.
                case HTDAction.enumHTDAction.AllPowerOff:
                    AllPowerOff();
                    break;
                case HTDAction.enumHTDAction.AllPowerOn:
                    AllPowerOn();
                    break;
                case HTDAction.enumHTDAction.BalanceLeft:
                    BalanceLeft(act.Zone);
                    break;
                case HTDAction.enumHTDAction.BalanceRight:
                    BalanceRight(act.Zone);
                    break;
                case HTDAction.enumHTDAction.BassDown:
                    BassDown(act.Zone);
                    break;
                case HTDAction.enumHTDAction.BassUp:
                    BassUp(act.Zone);
                    break;
                case HTDAction.enumHTDAction.MuteToggle:
                    MuteToggle(act.Zone);
                    break;
                case HTDAction.enumHTDAction.Null:
                    break;
                case HTDAction.enumHTDAction.PartMode:
                    PartMode(act.Zone, act.Channel);
                    break;
                case HTDAction.enumHTDAction.PowerOff:
                    PowerOff(act.Zone);
                    break;
                case HTDAction.enumHTDAction.PowerOn:
                    PowerOn(act.Zone);
                    break;
                case HTDAction.enumHTDAction.SetupInputChannel:
                    SetupInputChannel(act.Zone, act.Channel);
                    break;
                case HTDAction.enumHTDAction.TrebleDown:
                    TrebleDown(act.Zone);
                    break;
                case HTDAction.enumHTDAction.TrebleUp:
                    TrebleUp(act.Zone);
                    break;
                case HTDAction.enumHTDAction.VolumeDown:
                    VolumeDown(act.Zone);
                    break;
                case HTDAction.enumHTDAction.VolumeUp:
                    VolumeUp(act.Zone);
                    break;
            }
        }
        public void AllPowerOn()
        {
            // Sent as a fixed six-byte array instead of going through AddCheckSum, with 0x01 in
            // the position where zone commands carry the zone.
            byte[] msg = { 0x02, 0x00, 0x01, 0x04, 0x38, 0x3F };
            mCom.WriteBytes(msg);
        }
        public void AllPowerOff()
        {
            byte[] msg = { 0x02, 0x00, 0x01, 0x04, 0x39, 0x40 };
            mCom.WriteBytes(msg);
        }
        public void SetupInputChannel(int zone, int channel)
        {
            byte[] msg;

            // The command byte is 0x02 plus channel, so channel 1 gives 0x03; the (byte) casts
            // keep only the low eight bits, so zone 256 becomes 0.
            msg = AddCheckSum(0x02, 0x00, (byte)zone, 0x04, (byte)(0x02 + channel));

            mCom.WriteBytes(msg);
        }
        public void PowerOn(int zone)
        {
            byte[] msg;

            msg = AddCheckSum(0x02, 0x00, (byte)zone, 0x04, 0x20);

            mCom.WriteBytes(msg);
        }
        public void PowerOff(int zone)
        {
            byte[] msg;

            msg = AddCheckSum(0x02, 0x00, (byte)zone, 0x04, 0x21);

            mCom.WriteBytes(msg);
        }
        public void VolumeUp(int zone)
        {
            byte[] msg;

            msg = AddCheckSum(0x02, 0x00, (byte)zone, 0x04, 0x09);

            mCom.WriteBytes(msg);
        }
        public void VolumeDown(int zone)
        {
            byte[] msg;

            msg = AddCheckSum(0x02, 0x00, (byte)zone, 0x04, 0x0A);

            mCom.WriteBytes(msg);
        }
        public void MuteToggle(int zone)
        {
            byte[] msg;

            msg = AddCheckSum(0x02, 0x00, (byte)zone, 0x04, 0x22);

            mCom.WriteBytes(msg);
        }
        public void BassUp(int zone)
        {
            byte[] msg;

            msg = AddCheckSum(0x02, 0x00, (byte)zone, 0x04, 0x26);

            mCom.WriteBytes(msg);
        }
        public void BassDown(int zone)
        {
            byte[] msg;

            msg = AddCheckSum(0x02, 0x00, (byte)zone, 0x04, 0x27);

            mCom.WriteBytes(msg);
        }
        public void TrebleUp(int zone)
        {
            byte[] msg;

            msg = AddCheckSum(0x02, 0x00, (byte)zone, 0x04, 0x28);

            mCom.WriteBytes(msg);
        }
        public void TrebleDown(int zone)
        {
            byte[] msg;

            msg = AddCheckSum(0x02, 0x00, (byte)zone, 0x04, 0x29);

            mCom.WriteBytes(msg);
        }
        public void BalanceRight(int zone)
        {
            byte[] msg;

            msg = AddCheckSum(0x02, 0x00, (byte)zone, 0x04, 0x2A);

            mCom.WriteBytes(msg);
        }
        public void BalanceLeft(int zone)
        {
            byte[] msg;

            msg = AddCheckSum(0x02, 0x00, (byte)zone, 0x04, 0x2B);

            mCom.WriteBytes(msg);
        }
        public void PartMode(int zone, int channel)
        {
            byte[] msg;

            // The command byte is 0x39 plus channel, so channel 1 gives 0x3A; a channel of 0xC7 or
            // more wraps past 0xFF.
            msg = AddCheckSum(0x02, 0x00, (byte)zone, 0x04, (byte)(0x39 + channel));

            mCom.WriteBytes(msg);
        }
        public void QueryStatus(int zone)
        {
            // Only four bytes go in here, so the packet with its checksum is five bytes, one
            // shorter than the command packets.
            byte[] msg = AddCheckSum(0x02, 0x00, (byte)zone, 0x06);

            mCom.WriteBytes(msg);

            // Whatever ReadAll returns right after the write is only logged through
            // ByteLib.DumpByteArray; nothing is parsed, stored or returned.
            msg = mCom.ReadAll();
            ByteLib.DumpByteArray("MC66 QueryStatus", msg);
        }
    }
}
