/*
 * Drives a PIE HID device chosen by Config.PID and turns its reports into button indicator values,
 * three joystick axis readings and a change flag. InitDevice must run first. It picks the device,
 * registers this object for data and error callbacks, sizes lastdata and wData from the device's
 * report lengths, seeds one indicator per button and sends a first output report. From then on,
 * each report reaches ProcessData through XKeyBase.HandlePIEHidData. ProcessData compares the
 * report with lastdata and then overwrites lastdata, so the next report and IsButtonPressed see
 * the new state.
 */
using System;
using DaldeTix.Data;
using DaldeTix.Value;
using PIEHid32Net;

namespace DaldeTix.Controller.Devices.XKeys
{
   public class XK12Joystick:XKeyBase
    {
        public InputValue JoystickX = new InputValue("Joystick X");
        public InputValue JoystickY = new InputValue("Joystick Y");
        public InputValue JoystickZ = new InputValue("Joystick Z");

        /// <summary>
        /// Holds JoystickX, JoystickY and JoystickZ in that order. The constructor fills it, and
        /// InputValueCollection hands out this same array rather than a copy.
        /// </summary>
        private InputValue[] mJoysticks = null;
        public XK12Joystick(XKeysConfig cfg)
        {
            Config = cfg;
           mJoysticks = new InputValue[3];
            mJoysticks[0] = JoystickX;
            mJoysticks[1] = JoystickY;
            mJoysticks[2] = JoystickZ;
        }

        public override InputValue[] InputValueCollection
        {
            get
            {
               return mJoysticks;
            }
        }
        public override bool InitDevice()
        {
            this.mDevice = null;

            // Takes the first enumerated device whose Pid equals Config.PID and whose HidUsagePage
            // is 12. If none matches, mDevice stays null, IsOpen stays false and the method
            // returns false.
            PIEDevice[] xkeydevices = PIEDevice.EnumeratePIE();
            for (int i = 0; i < xkeydevices.Length; i++)
            {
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

                // lastdata starts all zero and as long as one input report, so the first report
                // counts every set button bit as a new press.
                lastdata = new byte[mDevice.ReadLength];
                mDevice.SetErrorCallback(this);
                mDevice.SetDataCallback(this);
                mDevice.callNever = false;

                int maxFunction = 4;
                int maxRow = 3;
               // Creates one indicator per button with ID 8*f + r, the same IDs ProcessData looks
               // up. 4 groups of 3 rows give IDs 0-2, 8-10, 16-18 and 24-26, and each starts at -1
               // until a report sets it to 0 or 1.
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
                // Byte 1 carries the command code, and every other byte of the report stays zero.
                wData[1] = 0xb1;
                int stat = 404;
                // Starts the flag as true, so a caller checking it right after InitDevice sees a
                // pending change until ResetButtonStatus clears it.
                ButtonStatusChanged = true;
                // Repeats the same write as long as WriteData returns 404. Any other status ends
                // the loop, and the method then returns true whatever that status was.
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
            // Reports from any device other than the one stored in mDevice are dropped before
            // anything is read.
            if (sourceDevice != this.mDevice) return;
            String strOut = "Callback: " + sourceDevice.Pid + ", ID: , data=";
            for (int i = 0; i < sourceDevice.ReadLength; i++)
            {
                strOut = strOut + data[i].ToString("X2") + " ";
            }



            // A report whose byte 2 is 4 or more is skipped entirely, which leaves lastdata, the
            // indicators and the axes as they were.
            if (data[2] < 4) // key pressed
            {
                int maxFunction = 4;
                int maxRow = 3;
                String strMessage = "Buttons: ";
                for (int f = 0; f < maxFunction; f++)
                {
                    for (int r = 0; r < maxRow; r++)
                    {
                        // Each button is bit r of byte f+3. For example, f=2 and r=1 give bitmask
                        // 2, read data[5] and update indicator ID 17.
                        int bitmask = (int)Math.Pow(2, r);
                        int xindex = 8 * f + r;
                        Byte currbuttonstate = (Byte)((data[f + 3]) & bitmask);
                        Byte lastbuttonstate = (Byte)((lastdata[f + 3]) & bitmask);
                        int type = 0;
                        // type is 1 for a new press (set now, clear before), 2 while held, 3 on
                        // release, and 0 when the button is up both times.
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

                        // Only a press or a release raises the flag; nothing in this class lowers
                        // it, so it stays true until ResetButtonStatus runs.
                        if (type == 1 || type == 3)
                        {//Status changed
                            ButtonStatusChanged = true;
                        }

                        IndicatorOfValueSet item = ButtonsGroup.GetIndicatorByID(xindex);
                        if (item != null)
                        {
                            // The indicator ends as 1 whenever the bit is set and 0 when it is
                            // clear, whatever the transition type was.
                            item.Value = (currbuttonstate == 0 ? 0 : 1);
                        }

                    }
                }

                // savez keeps byte 9, the same raw byte that feeds JoystickZ below.
                savez = data[9];

                // Raw bytes 7, 8 and 9 go straight into the three axis inputs, with no scaling.
                JoystickX.SetValue(data[7]);
                JoystickY.SetValue(data[8]);
                JoystickZ.SetValue(data[9]);

                // Bytes 13 to 16 form a big-endian 32-bit count. For example, 00 01 86 A0 gives
                // 100000, so newms is 100.
                long newaddr = ((((long)(data[13])) << 24) + (((long)(data[14])) << 16) + (((long)(data[15])) << 8) + (long)(data[16]));
                long newms = newaddr / 1000; //It's in microseconds!
                long difftime = newaddr - saveabsolutetime;
                // Keeps this report's count so the next report's difference is measured from it.
                saveabsolutetime = newaddr;

                // This copy must come last, because the comparisons above need the previous
                // report. Later calls and IsButtonPressed read the copy.
                for (int i = 0; i < sourceDevice.ReadLength; i++)
                {
                    lastdata[i] = data[i];
                }
            }

        }

    }
}
