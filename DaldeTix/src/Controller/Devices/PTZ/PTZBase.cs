/*
 * Chooses the link a pan-tilt-zoom device talks over and holds what the protocol subclasses share.
 * InitDevice reads the stored PTZConfig and assigns mCom, which every subclass command writes
 * through, so it must return true before DoAction is used. Constants holds the speed limits and a
 * linear rescaling helper. Direction and FreeMoveItem name move directions and unpack five-byte
 * move parameters.
 */
using System;
using DaldeTix.Data;

namespace DaldeTix.Controller.Devices.PTZ
{
    public class PTZBase : DeviceBase
    {
        protected PTZConfig mConfig;

        protected PTZBase(PTZConfig config)
        {
            mConfig = config;
        }

        /// <summary>
        /// mCom is cleared first, so a false result leaves no link from an earlier call. A false
        /// result comes from ZigBee without an EndDevice, or from any other interface type.
        /// </summary>
        public override bool InitDevice()
        {
            mCom = null;
            if (mConfig.InterfaceType == InterfaceType.SerialPort)
            {
                ComPortWrapper com = new ComPortWrapper();
                com.SetParameters(mConfig.PortData);
                mCom = com;
                return true;
            }
            else if (mConfig.InterfaceType == InterfaceType.TCPClient)
            {
                TcpWrapper tcp = new TcpWrapper();
                tcp.SetParameters(mConfig.Network);
                mCom = tcp;
                return true;
            }
            else if (mConfig.InterfaceType == InterfaceType.ZigBee)
            {
                if(mConfig.EndDevice != null)
                {
                    var zigBeeDevice = Device.GetZigBeeModem(mConfig.EndDevice.DeviceID);
                    var ZigBeeModem = zigBeeDevice.ZigBeeModem;
                    var zigbeeCom = new ZigBeeWrapper(ZigBeeModem, mConfig.EndDevice.Address);
                    zigbeeCom.SetParameters(mConfig.EndDevice);
                    mCom = zigbeeCom;
                    return true;
                }
            }

            return false;
        }
        public virtual void DoAction(PTZAction act)
        {

        }

        public class Constants
        {
            public const int MaxSpeed = 64;
            public const int MaxZoom = 100;

            public const byte InvalidSpeed = 255;

            /// <summary>
            /// Integer scaling of 0..maxIn onto minOut..maxOut, multiplying before dividing.
            /// MapTo(32, 63, 0, 24) = 768 / 63 = 12, and MapTo(63, 63, 0, 24) = 24.
            /// </summary>
            public static int MapTo(int value, int maxIn, int minOut, int maxOut)
            {
                return minOut + value * (maxOut - minOut) / maxIn;
            }
        }

        public enum Direction : int
        {
            Invalid = 0xFF,
            /// <summary>
            /// Members after East count up from 0, so South is 1 and ZoomOut is 9.
            /// </summary>
            East = 0x00,
            South,
            West,
            North,
            SouthEast,
            SouthWest,
            NorthEast,
            NorthWest,
            ZoomIn,
            ZoomOut,
        }

        class FreeMoveItem
        {
            /// <summary>
            /// Layout: [0] pan-tilt direction, [1] pan speed, [2] tilt speed, [3] zoom direction,
            /// [4] zoom speed.
            /// </summary>
            byte[] paramList;

            /// <summary>
            /// Only a reference to the caller's array is kept, and any length other than five
            /// throws.
            /// </summary>
            public FreeMoveItem(byte[] paramList)
            {
                if (paramList.Length != 5)
                    throw new Exception("Param list should have a length of 5.");
                this.paramList = paramList;
            }

            public Direction PanTiltWay
            {
                get { return (Direction)paramList[0]; }
            }

            public Direction ZoomWay
            {
                get { return (Direction)paramList[3]; }
            }

            public byte PanSpeed
            {
                get { return paramList[1]; }
            }

            public byte TiltSpeed
            {
                get { return paramList[2]; }
            }

            public byte ZoomSpeed
            {
                get { return paramList[4]; }
            }
        }
    }
}
