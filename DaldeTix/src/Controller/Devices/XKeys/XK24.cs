/*
 * Drives a PIE HID device chosen by Config.PID as 4 groups of 6 buttons and sends it LED and
 * backlight commands. InitDevice must succeed first. It picks the device, registers this object
 * for callbacks, allocates lastdata and wData, seeds 24 indicators and sends an initial report.
 * ProcessData then compares each report with lastdata to set indicators and ButtonStatusChanged.
 * Each output method, reached through XKeyBase.DoAction, rebuilds wData as a zeroed report with a
 * command code in byte 1 and up to two values from the XKeysAction in bytes 2 and 3. It then
 * writes the report with the same retry-while-404 loop.
 */
using System;
using PIEHid32Net;
using DaldeTix.Data;

namespace DaldeTix.Controller.Devices.XKeys
{
   public class XK24:XKeyBase
    {
        public XK24(XKeysConfig cfg)
        {
            Config = cfg;
        }
        public override bool InitDevice()
        {
            mDevice = null;

            PIEDevice[] xkeydevices = PIEDevice.EnumeratePIE();
            for (int i = 0; i < xkeydevices.Length; i++)
            {
                // Stops at the first device whose Pid equals Config.PID on usage page 12. If there
                // is none, the method returns false and the output methods must not be called.
                if (xkeydevices[i].Pid == Config.PID && xkeydevices[i].HidUsagePage == 12)
                {
                    mDevice = xkeydevices[i];
                    break;
                }
            }

            if (mDevice != null)
            {
                mDevice.SetupInterface();
                mDevice.suppressDuplicateReports = false;

                // Starts from an all-zero previous report, so buttons held during the first report
                // register as new presses.
                lastdata = new byte[mDevice.ReadLength];
                mDevice.SetErrorCallback(this);
                mDevice.SetDataCallback(this);
                mDevice.callNever = false;

                // Six rows per group give IDs 0-5, 8-13, 16-21 and 24-29, 24 indicators in all.
                // IDs 6-7, 14-15 and 22-23 are never created.
                int maxFunction = 4;
                int maxRow = 6;
               for (int f = 0; f < maxFunction; f++)
                {
                    for (int r = 0; r < maxRow; r++)
                    {
                        int bitmask = (int)Math.Pow(2, r);
                        int xindex = 8 * f + r;
                        Byte currbuttonstate = (Byte)((lastdata[f + 3]) & bitmask);
                        IndicatorOfValueSet item = new IndicatorOfValueSet();
                        item.ID = xindex;
                        
                        item.Value = -1;
                        ButtonsGroup.Groups.Add(item);
                    }
                }


                wData = new byte[mDevice.WriteLength]; //First byte must be zero
                                                       //initialize
                for (int f = 0; f < mDevice.WriteLength; f++)
                {
                    wData[f] = 0;
                }
                // Sends a report whose only nonzero byte is byte 1.
                wData[1] = 0xb1;
                int stat = 404;
                ButtonStatusChanged = true;
                // Retries the identical report while WriteData returns 404, blocking until another
                // status comes back. That status is not checked.
                while (stat == 404)
                { //Handle blocking
                    stat = mDevice.WriteData(wData);
                }
                return true;
            }
            else
                return false;
        }
        public override void Close()
        {
            if (mDevice != null)
            {
                mDevice.CloseInterface();
            }
        }
        /// <summary>
        /// DoAction calls this only when mDevice is set. Called directly before InitDevice
        /// succeeds, mDevice.WriteLength would throw a NullReferenceException.
        /// </summary>
        public override void SetLED(XKeysAction act)
        {
            // A fresh buffer for every command means no bytes from an earlier command carry over.
            wData = new byte[mDevice.WriteLength]; //First byte must be zero
                                                   //initialize
            for (int f = 0; f < mDevice.WriteLength; f++)
            {
                wData[f] = 0;
            }
            wData[1] = 0xb3;
            // The LED index and state go out as given in act, with no range check here.
            wData[2] = act.LEDIndex;
            wData[3] = act.LEDState;
            int stat = 404;
            while (stat == 404)
            { //Handle blocking
                stat = mDevice.WriteData(wData);
            }
        }
        /// <summary>
        /// Passes act.BackLightBank and act.BackLightState through in bytes 2 and 3, and relies on
        /// DoAction's mDevice check.
        /// </summary>
        public override void TurnOnOffRowsOfBacklights(XKeysAction act)
        {
            wData = new byte[mDevice.WriteLength]; //First byte must be zero
                                                   //initialize
            for (int f = 0; f < mDevice.WriteLength; f++)
            {
                wData[f] = 0;
            }
            wData[0] = 0x00;
            wData[1] = 0xb6;
            wData[2] = act.BackLightBank;
            wData[3] = act.BackLightState;
            int stat = 404;
            while (stat == 404)
            { //Handle blocking
                stat = mDevice.WriteData(wData);
            }
        }
        /// <summary>
        /// Same layout as the other commands: the index goes in byte 2 and the state in byte 3,
        /// both taken from act unchanged.
        /// </summary>
        public override void SetIndividualBacklights(XKeysAction act)
        {
            wData = new byte[mDevice.WriteLength];
            for (int f = 0; f < mDevice.WriteLength; f++)
            {
                wData[f] = 0;
            }
            wData[0] = 0x00;
            wData[1] = 0xb5;
            wData[2] = act.IndividualIndex;
            wData[3] = act.IndividualState;
            int stat = 404;
            while (stat == 404)
            { //Handle blocking
                stat = mDevice.WriteData(wData);
            }
        }
        /// <summary>
        /// Only byte 2 carries a value, act.Frequency, and byte 3 stays zero.
        /// </summary>
        public override void SetFrequency(XKeysAction act)
        {
            wData = new byte[mDevice.WriteLength]; //First byte must be zero
                                                   //initialize
            for (int f = 0; f < mDevice.WriteLength; f++)
            {
                wData[f] = 0;
            }
            wData[1] = 0xb4;
            wData[2] = act.Frequency;
            int stat = 404;
            while (stat == 404)
            { //Handle blocking
                stat = mDevice.WriteData(wData);
            }
        }
        /// <summary>
        /// One report sets both banks together, bank 1 from byte 2 and bank 2 from byte 3.
        /// </summary>
        public override void SetBacklightIntensity(XKeysAction act)
        {
            wData = new byte[mDevice.WriteLength]; //First byte must be zero
                                                   //initialize
            for (int f = 0; f < mDevice.WriteLength; f++)
            {
                wData[f] = 0;
            }
            wData[0] = 0x00;
            wData[1] = 0xbb;
            wData[2] = act.Bank1Intensity;
            wData[3] = act.Bank2Intensity;
            int stat = 404;
            while (stat == 404)
            { //Handle blocking
                stat = mDevice.WriteData(wData);
            }
        }
        /// <summary>
        /// Takes no values from act. The report carries only the command byte.
        /// </summary>
        public override void ToggleBacklights(XKeysAction act)
        {
            wData = new byte[mDevice.WriteLength]; //First byte must be zero
                                                   //initialize
            for (int f = 0; f < mDevice.WriteLength; f++)
            {
                wData[f] = 0;
            }
            wData[1] = 0xb8;
            int stat = 404;
            while (stat == 404)
            { //Handle blocking
                stat = mDevice.WriteData(wData);
            }
        }

        /// <summary>
        /// Unlike the 3-row classes, no byte-2 test gates this method. Every report from this
        /// device updates indicators, the timestamp and lastdata.
        /// </summary>
        public override void ProcessData(Byte[] data, PIEDevice sourceDevice, int error)
        {
            if (sourceDevice != this.mDevice) return;
            String strOut = "Callback: " + sourceDevice.Pid + ", ID: , data=";
            for (int i = 0; i < sourceDevice.ReadLength; i++)
            {
                strOut = strOut + data[i].ToString("X2") + " ";
            }

            int maxFunction = 4;
            int maxRow = 6;
            String strMessage = "Buttons: ";
            for (int f = 0; f < maxFunction; f++)
            {
                for (int r = 0; r < maxRow; r++)
                {
                    // Example: f=3 and r=5 give bitmask 32, read data[6] and update indicator ID
                    // 29.
                    int bitmask = (int)Math.Pow(2, r);
                    int xindex = 8 * f + r;
                    Byte currbuttonstate = (Byte)((data[f + 3]) & bitmask);
                    Byte lastbuttonstate = (Byte)((lastdata[f + 3]) & bitmask);
                    int type = 0;
                    // 1 is a new press, 2 a held button, 3 a release, and 0 a button up in both
                    // reports.
                    if (currbuttonstate != 0 && lastbuttonstate == 0)
                        type = 1;
                    else if (currbuttonstate != 0 && lastbuttonstate != 0)
                        type = 2;
                    else if (currbuttonstate == 0 && lastbuttonstate != 0)
                        type = 3;
                    switch (type)
                    {
                        case 1: strMessage = strMessage + xindex.ToString() + "Press Down "; break;
                        case 2: strMessage = strMessage + xindex.ToString() + "Pressed "; break;
                        case 3: strMessage = strMessage + xindex.ToString() + "released "; break;
                    }

                    // Only presses and releases set the flag. Held buttons leave it alone, and
                    // ResetButtonStatus is the only thing that clears it.
                    if (type == 1 || type == 3)
                    {//Status changed
                        ButtonStatusChanged = true;
                    }

                    IndicatorOfValueSet item = ButtonsGroup.GetIndicatorByID(xindex);
                    if (item != null)
                    {
                        // The indicator holds the current bit as 0 or 1.
                        item.Value = (currbuttonstate == 0 ? 0 : 1);
                    }
                }
            }
            // This layout keeps its 32-bit big-endian count in bytes 8 to 11. For example, 00 00
            // 03 E8 gives 1000, so newms is 1.
            long newaddr = ((((long)(data[8])) << 24) + (((long)(data[9])) << 16) + (((long)(data[10])) << 8) + (long)(data[11]));
            long newms = newaddr / 1000; //It's in microseconds!
            long difftime = newaddr - saveabsolutetime;
            saveabsolutetime = newaddr;

            // Copied after the loop because the loop still needs the previous report.
            // IsButtonPressed reads this copy.
            for (int i = 0; i < sourceDevice.ReadLength; i++)
                {
                    lastdata[i] = data[i];
                }
        }
    }
}
