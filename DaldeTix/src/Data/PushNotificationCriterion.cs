using System;

using Tas.Data;
using Tas;

namespace DaldeTix.Data
{
    /// <summary>
    /// Matches one input channel of one device against an expected on/off state.
    /// </summary>
    public class PushNotificationCriterion : NCriterion
    {

        public ObjectID DeviceID = new ObjectID();
        /// <summary>
        /// Bank
        /// </summary>
        public int BankID = 0;

        /// <remarks>0-7</remarks>
        public int ChannelID = 0;
        public bool Value = true;

        public override NCriterion Clone()
        {
            return new PushNotificationCriterion() { DeviceID = DeviceID.Clone(), BankID = BankID, ChannelID = ChannelID, Value = Value };
        }

        //接点入力状態変化
        public bool Match(ObjectID id, int firstBank, byte[] bankStatus)
        {

            if (id.Equals(DeviceID))
            {
                bool value = false;

                // The status array holds one byte per bank, starting at firstBank. For example,
                // BankID 1 and ChannelID 3 with firstBank 0 read bit 3 of bankStatus[1]. A short
                // array throws IndexOutOfRangeException.
                if (ByteLib.GetBit(bankStatus[BankID - firstBank], (byte)ChannelID) > 0)
                {
                    value = true;
                }

                if (value == this.Value)
                {
                    return true;
                }
            }


            return false;
        }

        public override string GetDescription()
        {
            string deviceName = Program.gEnvObj.GetDeviceName(DeviceID);

            // Bank and channel are shown one-based, so BankID 0 and ChannelID 2 display as "Bank
            // :1 Channel :3".
            return string.Format("{3}, Bank :{0} Channel :{1}, {2}", BankID + 1, ChannelID + 1, Value, deviceName);
        }
    }
}
