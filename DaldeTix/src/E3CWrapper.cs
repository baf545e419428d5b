using System;
using System.Drawing.Drawing2D;

using NLog;
using CommOp;
using CommOp.Lib;


namespace DaldeTix
{
    /// <summary>
    /// End Device wrapper
    /// </summary>
    class E3CWrapper : CommBaseObj
    {
        #region Init private variables
        private int E3CNumber = 1;
        private Controller.Devices.E3CModem Modem = null;
        int mReadTimeout = 100;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="modem">The modem</param>
        /// <param name="e3cNumber">The end device number</param>
        public E3CWrapper(Controller.Devices.E3CModem modem, int e3cNumber)
        {
            Modem = modem;
            E3CNumber = e3cNumber;
        }
        #endregion

        #region Properties
        public override bool IsOpen
        {
            get
            {
                // With no modem the wrapper always reports closed, so every read and write on it
                // throws.
                if (Modem != null)
                    return Modem.IsOpen;
                else
                    return false;
            }
        }

        /// <summary>
        /// Get the connection information
        /// </summary>
        public override string ConnectionInfo
        {
            get
            {
                if (IsOpen)
                {
                    // The end device number stands in as the connection text while the modem is
                    // open.
                    return E3CNumber.ToString();
                }//if (IsOpen)
                else
                {
                    return "Address Error";
                }
            }//get{....}
        }

        #endregion

        #region Methods
        /// <summary>
        /// Purge Port
        /// </summary>
        public override void Purge()
        {
            if (!IsOpen)
                return;

            try
            {
                Modem.Purge();
            }
            catch { }
        }//public void Purge()



        /// <summary>
        /// Set parameters from EndDevice data
        /// </summary>
        /// <param name="cfg">EndDevice data</param>
        public void SetParameters(Data.EndDeviceData cfg)
        {
        }


        /// <summary>
        /// Open port
        /// </summary>
        public override void Open()
        {
            try
            {
            }
            catch
            {
                if (mOnConnectStatusChange != null)
                {
                    mOnConnectStatusChange(ConnectionInfo);
                }
                return;
            }
        }//public void Open()


        /// <summary>
        /// Close port
        /// </summary>	
        public override void Close()
        {
            try
            {
            }
            catch { }
        }//public void Close()


        /// <summary>
        /// Write bytes
        /// </summary>
        /// <param name="data">Bytes need to write</param>
        public override void WriteBytes(params byte[] data)
        {
            if (IsOpen == false)
            {
                throw new Exception();
            }
            // The modem is shared by several end devices, so it is switched to this device's
            // number before every write; without it the bytes would reach whichever device was
            // selected last. The number is cast to a byte, so only values 0 to 255 address a
            // device as given.
            Modem.SwitchDevice((byte)E3CNumber);
            Modem.WriteBytes(data);
        }//public void WriteBytes(params byte[] data)


        /// <summary>
        /// Read one byte from port
        /// </summary>
        /// <returns>Byte read</returns>
        public override byte ReadByte()
        {
            byte b = 0;

            //Check if port is opened first
            if (IsOpen)
            {
                // Reads take no device switch and return whatever the modem delivers from the
                // device selected by the last write.
                b = Modem.ReadByte();
            }//if(IsOpen)
            else
            {
                throw new System.Exception("Port Closed");
            }//if(IsOpen)

            return b;
        }


        public override byte[] ReadAll()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region Events
        private event UpdateMessageHandler mOnConnectStatusChange;
        public override event UpdateMessageHandler OnConnectStatusChange
        {
            add
            {
                // The first handler is assigned directly because a null delegate cannot be used as
                // a lock object.
                if (mOnConnectStatusChange == null)
                    mOnConnectStatusChange = value;
                else
                    lock (mOnConnectStatusChange)
                    {
                        mOnConnectStatusChange += value;
                    }//lock(m_OnReceiveEvent)
            }//add

            remove
            {
                if (mOnConnectStatusChange == null)
                    return;
                else
                    lock (mOnConnectStatusChange)
                    {
                        mOnConnectStatusChange -= value;
                    }//lock(m_OnReceiveEvent)
            }//remove
        }

        public override int ReadTimeOut
        {
            get { return mReadTimeout; }
            set { mReadTimeout = value; }
        }
        #endregion

        /// <summary>
        /// Waiting and releasing go straight to the shared modem, so callers share one gate for all
        /// end devices behind it.
        /// </summary>
        public override void WaitOne()
        {
            Modem.WaitOne();
        }

        public override void ReleaseOne()
        {
            Modem.ReleaseOne();
        }
    }//class E3CWrapper : CommBaseObj
}
