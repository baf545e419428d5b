/*
 * Drives a BroadcastTools unit over a serial, TCP or null transport by turning each
 * BroadcastToolsDeviceAction into a short ASCII command made of "*" and the unit id. InitDevice
 * must run first, because every command writes through the mCom channel it sets. DoAction routes
 * by action type. Most commands only write, while the silence-sensor query purges, writes, waits
 * and reads, then leaves the parsed reply in SilenceStatus for callers to read.
 */
using System.Text;
using System.Threading;
using DaldeTix.Data;

namespace DaldeTix.Controller.Devices.BroadcastTools
{
    class SS4x1MLR : DeviceBase
    {
        /// <summary>
        /// Supplies the interface type and the port or network settings that InitDevice uses.
        /// </summary>
        private BroadcastToolsConfig Config;

        /// <summary>
        /// Last parsed silence-sensor value; -1 until a query yields a number, and -1 again after a
        /// reply whose value fails to parse.
        /// </summary>
        public int SilenceStatus = -1;
        public SS4x1MLR(BroadcastToolsConfig cfg)
        {
            Config = cfg;
        }

        /// <summary>
        /// Builds the transport named by Config.InterfaceType and stores it in mCom; any other
        /// interface type returns false and leaves mCom as it was.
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
        /// Action types without a case here are ignored, so nothing is sent.
        /// </summary>
        public void DoAction(BroadcastToolsDeviceAction act)
        {
            switch (act.Action)
            {
                case BroadcastToolsDeviceAction.enumBroadcastToolsAction.TurnOnInput:
                    TurnOnInput(act);
                    break;
                case BroadcastToolsDeviceAction.enumBroadcastToolsAction.MuteOutput:
                    MuteOutput(act);
                    break;
                case BroadcastToolsDeviceAction.enumBroadcastToolsAction.LockPanel:
                    LockPanel(act);
                    break;
                case BroadcastToolsDeviceAction.enumBroadcastToolsAction.GetPIPStatus:
                    GetPIPStatus(act);
                    break;
                case BroadcastToolsDeviceAction.enumBroadcastToolsAction.GetSilenceSensorStatus:
                    GetSilenceSensorStatus(act);
                    break;

            }
        }

        public void TurnOnInput(BroadcastToolsDeviceAction act)
        {
            // Formatted as *{unit id}{input case}

            string rv = string.Format("*{0}{1}",act.UnitID, act.Input);
            
            // For unit 1 and input 3 the command is "*13"; when Input equals the MuteAll value the
            // command becomes "*1MA", the same string MuteOutput sends.
            if(act.Input == (int)BroadcastToolsDeviceAction.enumLWInputs.MuteAll)
            {
                // Special case - mute all
                rv = string.Format("*{0}MA", act.UnitID, act.Input);
            }

            byte[] msg = Encoding.ASCII.GetBytes(rv);

            mCom.WriteBytes(msg);
        }

        public void MuteOutput(BroadcastToolsDeviceAction act)
        {
            string rv = string.Format("*{0}MA", act.UnitID);

            byte[] msg = Encoding.ASCII.GetBytes(rv);

            mCom.WriteBytes(msg);
        }



        public void LockPanel(BroadcastToolsDeviceAction act)
        {
            // Unit 1 gives "*1CLL" when LockPanel is true and "*1CLU" otherwise.
            string rv = string.Format("*{0}CL{1}", act.UnitID, act.LockPanel ? "L" : "U");

            byte[] msg = Encoding.ASCII.GetBytes(rv);

            mCom.WriteBytes(msg);
        }


        public void GetSilenceSensorStatus(BroadcastToolsDeviceAction act)
        {
            // Clearing pending input first keeps earlier bytes from being read as part of this
            // reply.
            mCom.Purge();

            string rv = string.Format("*{0}SS", act.UnitID);

            byte[] msg = Encoding.ASCII.GetBytes(rv);

            mCom.WriteBytes(msg);

            // The 200 ms pause gives the unit time to answer before ReadAll collects whatever has
            // arrived.
            System.Threading.Thread.Sleep(200);

            msg = mCom.ReadAll();

            char[] rvc = Encoding.UTF7.GetChars(msg);

            // Expected response: 
            // "silence,1<cr><lf>" for silence last triggered, or
            // "SS4x1,1>" for input valid last triggered

            rv = new string(rvc);

            try
            {
                string[] parms = rv.Split(',');

                // A reply without exactly one comma leaves SilenceStatus at its previous value. The
                // value's trailing CR/LF or ">" is trimmed, so "1\r\n" and "1>" both give 1.
                if (parms.Length == 2)
                {
                    SilenceStatus = int.Parse(parms[1].Trim().TrimEnd('>'));
                }
            }
            catch
            {
                // A value int.Parse can't read, such as an empty or non-numeric field, resets the
                // status to -1.
                SilenceStatus = -1;
            }

            

        }

        public void GetPIPStatus(BroadcastToolsDeviceAction act)
        {

        }

        public void ProcessSerialBuffer()
        {
        }
    }
}
