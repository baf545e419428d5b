/*
 * Reads a PIE HID device chosen by Config.PID as 4 groups of 3 buttons and records each button's
 * state and every press or release. InitDevice finds the device, registers this object for its
 * data and error callbacks, allocates lastdata and wData at the device's report lengths, seeds the
 * button indicators and sends an initial output report. Callbacks arrive only after it returns
 * true. ProcessData, reached through XKeyBase.HandlePIEHidData, compares each accepted report with
 * lastdata, updates indicators and ButtonStatusChanged, and then keeps the report as the new
 * lastdata.
 */
using System;
using PIEHid32Net;
using System.Windows.Forms;
using DaldeTix.Data;

namespace DaldeTix.Controller.Devices.XKeys
{
   public class XK12Switch:XKeyBase
    {
        public XK12Switch(XKeysConfig cfg)
        {
            Config = cfg;
        }
        public override bool InitDevice()
        {
            this.mDevice = null;

            PIEDevice[] xkeydevices = PIEDevice.EnumeratePIE();
            for (int i = 0; i < xkeydevices.Length; i++)
            {
                // The first device with a matching Pid and usage page 12 wins, and the search
                // stops there. With no match, the method returns false and leaves mDevice null.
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

                // A zero-filled lastdata makes every button already down in the first report count
                // as a fresh press.
                lastdata = new byte[mDevice.ReadLength];
                mDevice.SetErrorCallback(this);
                mDevice.SetDataCallback(this);
                mDevice.callNever = false;

                int maxFunction = 4;
                int maxRow = 3;
               // Indicator IDs follow 8*f + r, giving 0-2, 8-10, 16-18 and 24-26. Each starts at
               // -1 to show that no report has set it.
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
                // Only byte 1 is nonzero in this initial report.
                wData[1] = 0xb1;
                int stat = 404;
                ButtonStatusChanged = true;
                // The loop keeps writing while WriteData returns 404 and blocks the caller until
                // some other status comes back.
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
        public override void ProcessData(Byte[] data, PIEDevice sourceDevice, int error)
        {
            // Ignores callbacks whose source is not the device picked in InitDevice.
            if (sourceDevice != this.mDevice) return;
            String strOut = "Callback: " + sourceDevice.Pid + ", ID: , data=";
            for (int i = 0; i < sourceDevice.ReadLength; i++)
            {
                strOut = strOut + data[i].ToString("X2") + " ";
            }



            // Whole reports with byte 2 at 4 or above are ignored, including the lastdata update
            // at the end.
            if (data[2] < 4) // key pressed
            {
                int maxFunction = 4;
                int maxRow = 3;
                String strMessage = "Buttons: ";
                for (int f = 0; f < maxFunction; f++)
                {
                    for (int r = 0; r < maxRow; r++)
                    {
                        // Example: f=1 and r=2 give bitmask 4, read data[4] and map to indicator
                        // ID 10.
                        int bitmask = (int)Math.Pow(2, r);
                        int xindex = 8 * f + r;
                        Byte currbuttonstate = (Byte)((data[f + 3]) & bitmask);
                        Byte lastbuttonstate = (Byte)((lastdata[f + 3]) & bitmask);
                        int type = 0;
                        // Classifies the bit against the previous report: 1 means newly set, 2
                        // still set, 3 newly cleared, and 0 clear both times.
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

                        // The flag rises on type 1 or 3 and is cleared only by ResetButtonStatus.
                        if (type == 1 || type == 3)
                        {//Status changed
                            ButtonStatusChanged = true;
                        }

                        IndicatorOfValueSet item = ButtonsGroup.GetIndicatorByID(xindex);
                        if (item != null)
                        {
                            // Stores the plain current state, 1 or 0, not the transition type.
                            item.Value = (currbuttonstate == 0 ? 0 : 1);
                        }

                    }
                }

                savez = data[9];

                // Reads bytes 13 to 16 as one big-endian 32-bit value. For example, 00 00 27 10 is
                // 10000, giving newms 10.
                long newaddr = ((((long)(data[13])) << 24) + (((long)(data[14])) << 16) + (((long)(data[15])) << 8) + (long)(data[16]));
                long newms = newaddr / 1000; //It's in microseconds!
                long difftime = newaddr - saveabsolutetime;
                saveabsolutetime = newaddr;

                // Saved last so that the next report is diffed against this one, and so that
                // IsButtonPressed sees it.
                for (int i = 0; i < sourceDevice.ReadLength; i++)
                {
                    lastdata[i] = data[i];
                }
            }

        }

    }
}
