/*
 * Connects to a HID panel through PIEHid32Net, registers itself for its data and error callbacks,
 * and tracks the state of 80 buttons. InitDevice must succeed before any LED or backlight method,
 * because those dereference mDevice. InitDevice also seeds ButtonsGroup with IDs 0 to 79 and sends
 * an initial output report. Each output method fills a zeroed report of WriteLength bytes with a
 * command byte at index 1 and arguments at indexes 2 and 3, then resends while WriteData returns
 * 404. ProcessData compares each incoming report with lastdata to classify button transitions,
 * updates ButtonsGroup values, and finally stores the report as the new lastdata.
 */
namespace DaldeTix.Controller.Devices.XKeys {
    using DaldeTix.Data;

    using PIEHid32Net;

    public partial class XK68Joystick : XKeyBase {
        /// <summary>
        /// Picks the first enumerated device whose Pid equals Config.PID and whose HidUsagePage is
        /// 12. When none matches, it returns false with mDevice left null and no callbacks
        /// registered.
        /// </summary>
        public override bool InitDevice() {
            this.mDevice = null;
            PIEDevice[] devices = PIEDevice.EnumeratePIE();
            for (int i = 0, j = devices.Length; i < j; i++) {
                if (devices[i].Pid == this.Config.PID && devices[i].HidUsagePage == 12) {
                    this.mDevice = devices[i];
                    break;
                }
            }

            if (this.mDevice != null) {
                //打开一个设备的接口
                this.mDevice.SetupInterface();

                //指示是否括住单个从同一个设备中多次的报道，缺省值是真。
                this.mDevice.suppressDuplicateReports = false;

                //获得这个长度的数组的数据（报告）阅读。 创建阵列APP要求的尺寸，并通过它在读取功能。
                this.lastdata = new byte[this.mDevice.ReadLength];

                // lastdata is freshly allocated and all zero, so the first report classifies every
                // held button as KeyPressDown. Registering this object for errors and then data
                // routes each report to ProcessData below.
                this.mDevice.SetErrorCallback(this);

                //定义回调函数（处理报告），由ProcessData处理
                this.mDevice.SetDataCallback(this);

                //设置打电话的政策。 真正的，所以打电话永远不会发送读报告时，主体的程序直接读取buttons/dials等等。 假，以便尽快发送报告的每种情况。
                this.mDevice.callNever = false;
                // Adds one IndicatorOfValueSet per button, 80 in all, with ID = 8 * row + column
                // (row 2, column 5 gives 21) and Value -1 until ProcessData sets 0 or 1. Each
                // successful call adds another 80 entries without clearing ButtonsGroup.
                int buttonrow = 10;
                int buttoncolumn = 8; //每行几个

                for (int i = 0; i < buttonrow; i++) {
                    for (int j = 0; j < buttoncolumn; j++) {
                        int num = (int)System.Math.Pow(2, j);
                        int buttonnumber = 8 * i + j;
                        byte upbuttonValue = (byte)(this.lastdata[i + 3] & num);
                        IndicatorOfValueSet tmp = new IndicatorOfValueSet();
                        tmp.ID = buttonnumber;
                        tmp.Value = -1;
                        this.ButtonsGroup.Groups.Add(tmp);
                    }
                }

                //write data 灯光测试部分
                this.wData = new byte[this.mDevice.WriteLength];
                for (int i = 0; i < this.mDevice.WriteLength; i++) {
                    this.wData[i] = 0;
                }
                this.wData[1] = 177; //Report的编号，在第2个字节

                // Only a return of 404 causes a resend. Any other return ends the loop without
                // being checked, and a device that keeps returning 404 keeps this call blocked.
                int writeret = 404;
                // Marks the button state as changed before any report has arrived.
                this.ButtonStatusChanged = true;
                while (writeret == 404) {  //当系统忙时，不断重发。
                    writeret = this.mDevice.WriteData(this.wData); //发送数据
                }

                return true;

            }

            return false;
        }

        /// <summary>
        /// Does nothing if InitDevice never found a device.
        /// </summary>
        public override void Close() {
            if (this.mDevice != null) {
                this.mDevice.CloseInterface();
            }
        }

        /// <summary>
        /// Report byte 1 is command 179, and bytes 2 and 3 carry LEDIndex and LEDState. mDevice
        /// must be non-null, or the first line throws NullReferenceException.
        /// </summary>
        public override void SetLED(XKeysAction act) {
            this.wData = new byte[this.mDevice.WriteLength];
            for (int i = 0; i < this.mDevice.WriteLength; i++) {
                this.wData[i] = 0;
            }
            this.wData[1] = 179;
            this.wData[2] = act.LEDIndex;
            this.wData[3] = act.LEDState;

            int writeret = 404;
            while (writeret == 404) { //当系统忙时，不断重发。
                writeret = this.mDevice.WriteData(this.wData); //发送数据
            }

        }

        /// <summary>
        /// Same layout with command 182, carrying the bank and state from act.
        /// </summary>
        public override void TurnOnOffRowsOfBacklights(XKeysAction act) {
            this.wData = new byte[this.mDevice.WriteLength];
            for (int i = 0; i < this.mDevice.WriteLength; i++) {
                this.wData[i] = 0;
            }
            this.wData[0] = 0;
            this.wData[1] = 182;
            this.wData[2] = act.BackLightBank;
            this.wData[3] = act.BackLightState;
            int writeret = 404;
            while (writeret == 404) { //当系统忙时，不断重发。
                writeret = this.mDevice.WriteData(this.wData); //发送数据
            }
        }

        /// <summary>
        /// Same layout with command 181, carrying the individual index and state.
        /// </summary>
        public override void SetIndividualBacklights(XKeysAction act) {
            this.wData = new byte[this.mDevice.WriteLength];
            for (int i = 0; i < this.mDevice.WriteLength; i++) {
                this.wData[i] = 0;
            }
            this.wData[0] = 0;
            this.wData[1] = 181;
            this.wData[2] = act.IndividualIndex;
            this.wData[3] = act.IndividualState;
            int writeret = 404;
            while (writeret == 404) { //当系统忙时，不断重发。
                writeret = this.mDevice.WriteData(this.wData); //发送数据
            }
        }

        /// <summary>
        /// Only one argument byte here: Frequency at index 2, after command 180.
        /// </summary>
        public override void SetFrequency(XKeysAction act) {
            this.wData = new byte[this.mDevice.WriteLength];
            for (int i = 0; i < this.mDevice.WriteLength; i++) {
                this.wData[i] = 0;
            }
            this.wData[1] = 180;
            this.wData[2] = act.Frequency;

            int writeret = 404;
            while (writeret == 404) { //当系统忙时，不断重发。
                writeret = this.mDevice.WriteData(this.wData); //发送数据
            }

        }

        /// <summary>
        /// Command 187 followed by the two bank intensities.
        /// </summary>
        public override void SetBacklightIntensity(XKeysAction act) {
            this.wData = new byte[this.mDevice.WriteLength];
            for (int i = 0; i < this.mDevice.WriteLength; i++) {
                this.wData[i] = 0;
            }
            this.wData[0] = 0;
            this.wData[1] = 187;
            this.wData[2] = act.Bank1Intensity;
            this.wData[3] = act.Bank2Intensity;

            int writeret = 404;
            while (writeret == 404) { //当系统忙时，不断重发。
                writeret = this.mDevice.WriteData(this.wData); //发送数据
            }
        }

        /// <summary>
        /// Command 184 with no argument bytes.
        /// </summary>
        public override void ToggleBacklights(XKeysAction act) {
            this.wData = new byte[this.mDevice.WriteLength];
            for (int i = 0; i < this.mDevice.WriteLength; i++) {
                this.wData[i] = 0;
            }
            this.wData[1] = 184;

            int writeret = 404;
            while (writeret == 404) { //当系统忙时，不断重发。
                writeret = this.mDevice.WriteData(this.wData); //发送数据
            }
        }

        //处理接收的信号

        public override void ProcessData(byte[] data, PIEDevice sourceDevice, int error) {
            //把data信号过来中的内容放到text中。
            if (sourceDevice == this.mDevice) { //只处理本对象产生的，多个XK68时，要区分不同的对象

                // The check above ignores reports from other devices. The hex dump built here
                // gives two digits per byte, e.g. 10 becomes 0A.
                string text = "Callback: " + sourceDevice.Pid + ", ID: , data=";
                for (int i = 0; i < sourceDevice.ReadLength; i++) {
                    text += data[i].ToString("X2") + " ";
                }

                //具体处理每个键的编码。

                int buttonrow = 10;
                int buttoncolumn = 8; //每行几个
                string buttondetail = "Buttons: ";
                // Button bits live in bytes 3 to 12, and bit j of byte i + 3 is button 8i + j.
                // Comparing the new bit with the same bit in lastdata gives KeyPressDown (0 to 1),
                // KeyPress (1 and 1) or KeyUp (1 to 0), while 0 and 0 stays Unknown. For example,
                // data[5] = 0x04 with lastdata[5] = 0 makes button 18 KeyPressDown.
                for (int i = 0; i < buttonrow; i++) {
                    for (int j = 0; j < buttoncolumn; j++) {
                        int num = (int)System.Math.Pow(2, j);
                        int buttonnumber = 8 * i + j;
                        byte upbuttonValue = (byte)(data[i + 3] & num);
                        byte lowbuttonValue = (byte)(this.lastdata[i + 3] & num);
                        int statusofButton = (int)IndicatorOfValueSet.ButtonStatus.Unknown;
                        if (upbuttonValue != 0 && lowbuttonValue == 0)
                            statusofButton = (int)IndicatorOfValueSet.ButtonStatus.KeyPressDown;
                        else if (upbuttonValue != 0 && lowbuttonValue != 0)
                            statusofButton = (int)IndicatorOfValueSet.ButtonStatus.KeyPress;
                        else if (upbuttonValue == 0 && lowbuttonValue != 0)
                            statusofButton = (int)IndicatorOfValueSet.ButtonStatus.KeyUp;

                        switch (statusofButton) {
                            case (int)IndicatorOfValueSet.ButtonStatus.KeyPressDown:
                                buttondetail += buttonnumber + "Press Down ";
                                break;
                            case (int)IndicatorOfValueSet.ButtonStatus.KeyPress:
                                buttondetail += buttonnumber + "Pressed ";
                                break;
                            case (int)IndicatorOfValueSet.ButtonStatus.KeyUp:
                                buttondetail += buttonnumber + "released ";
                                break;
                        }

                        // Only transitions set ButtonStatusChanged: a held key does not, and
                        // nothing here clears the flag.
                        if (statusofButton == (int)IndicatorOfValueSet.ButtonStatus.KeyPressDown
                            || statusofButton == (int)IndicatorOfValueSet.ButtonStatus.KeyUp)
                        {
                            //只记录变化的数据。
                            this.ButtonStatusChanged = true;
                        }

                        //当ButtonsGroup中已经含有键值时，采用【替换】动作
                        IndicatorOfValueSet reg = this.ButtonsGroup.GetIndicatorByID(buttonnumber);
                        // Value follows the current bit, 1 when set and 0 when clear, whether or
                        // not it changed. When the lookup returns null, the button is skipped.
                        if (reg != null) {
                            reg.Value = (upbuttonValue == 0 ? 0 : 1);
                        }

                    }
                }

                // Byte 18 is stored in savez unchanged.
                this.savez = data[18];

                // Bytes 20 to 23 form a big-endian 32-bit count, e.g. 00 01 02 03 gives 65536 +
                // 512 + 3 = 66051, so the report must hold at least 24 bytes.
                long currenttime = 16777216L * data[20] + 65536 * data[21] + 256 * data[22] + data[23];
                this.saveabsolutetime = currenttime;

                // This copy must come last so that every comparison above used the previous
                // report. It expects data and lastdata to both hold at least ReadLength bytes.
                for (int i = 0; i < sourceDevice.ReadLength; i++) {
                    this.lastdata[i] = data[i];
                }

            }

        }
    }
}
