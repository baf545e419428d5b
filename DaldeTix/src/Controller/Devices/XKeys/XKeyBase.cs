/*
 * Shared base for the X-keys device classes. It builds the right subclass from the configured
 * hardware type, holds the device handle, the last report, the output buffer and the button
 * indicators, and receives the PIE library's callbacks. Subclasses register this object in their
 * InitDevice, after which HandlePIEHidData forwards each report to their ProcessData. DoAction
 * maps an XKeysAction onto one of six output methods, which do nothing here unless a subclass
 * overrides them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DaldeTix.Data;
using DaldeTix.Value;
using PIEHid32Net;

namespace DaldeTix.Controller.Devices.XKeys
{
   public class XKeyBase:DeviceBase,PIEDataHandler,PIEErrorHandler
    {
        public PIEDevice mDevice=null;
        public Queue StatusQueue = new Queue();

        /// <summary>
        /// Written by subclasses while processing reports: savez gets report byte 9 and
        /// saveabsolutetime the latest 32-bit count.
        /// </summary>
        protected int savez;
        protected long saveabsolutetime;
        /// <summary>
        /// lastdata is the previous report, which ProcessData and IsButtonPressed read. wData is
        /// the outgoing report, rebuilt for every write.
        /// </summary>
        protected Byte[] lastdata = null;
        protected Byte[] wData = null;
        public bool ButtonStatusChanged = false;

        public XKeysConfig Config;

        /// <summary>
        /// Indicators keyed by button ID 8*column + row and filled by the subclasses' InitDevice.
        /// </summary>
        public IndicatorInfoGroups ButtonsGroup = new IndicatorInfoGroups();

        /// <summary>
        /// Returns null for the jog/shuttle and touch types and for any type not listed, so callers
        /// must check the result.
        /// </summary>
        public static DeviceBase CreateDevice(XKeysConfig cfg)
        {
            DeviceBase dv = null;
            switch (cfg.HardwareType)
            {
                case XKeysConfig.XKeysDeviceType.XK12Joystick: dv = new XK12Joystick(cfg); break;
                case XKeysConfig.XKeysDeviceType.XK24: dv = new XK24(cfg); break;
                case XKeysConfig.XKeysDeviceType.XK12Switch: dv = new XK12Switch(cfg); break;
                case XKeysConfig.XKeysDeviceType.XK3Switch: dv = new XK3Switch(cfg); break;
                case XKeysConfig.XKeysDeviceType.XK68JoyStick: dv = new XK68Joystick(cfg); break;
                case XKeysConfig.XKeysDeviceType.XK12Jog_Shuttle: break;
                case XKeysConfig.XKeysDeviceType.XK12Touch: break;
                case XKeysConfig.XKeysDeviceType.XK68Jog_Shuttle:break;
            }
            return dv;
        }
        /// <summary>
        /// The base type has no device to find, so it always reports failure.
        /// </summary>
        public override bool InitDevice()
        {
            return false;
        }
        /// <summary>
        /// True whenever InitDevice found a matching device and stored it in mDevice.
        /// </summary>
        public override bool IsOpen
        {
            get
            {
                if (mDevice != null)
                {
                    return true;
                }
                else return false;
            }
        }
        /// <summary>
        /// The subclasses register this object through SetDataCallback, and virtual dispatch routes
        /// each report to the subclass's ProcessData.
        /// </summary>
        public void HandlePIEHidData(byte[] data, PIEDevice sourceDevice, int error)
        {
            this.ProcessData(data, sourceDevice,error);
        }
        

        public virtual void ProcessData(Byte[] data, PIEDevice sourceDevice,int error)
        {

        }

        /// <summary>
        /// Does nothing while mDevice is null. Action kinds not named in the switch are ignored.
        /// </summary>
        public virtual void DoAction(XKeysAction act)
        {
            if (mDevice != null)
            {
                switch (act.Action)
                {
                    case XKeysAction.enumXkeysAction.SetLED:
                        SetLED(act);
                        break;
                    case XKeysAction.enumXkeysAction.TurnOnOffRowsOfBacklights:
                        TurnOnOffRowsOfBacklights(act);
                        break;
                    case XKeysAction.enumXkeysAction.SetIndividualBacklights:
                        SetIndividualBacklights(act);
                        break;
                    case XKeysAction.enumXkeysAction.SetFrequencyOfFlash:
                        SetFrequency(act);
                        break;
                    case XKeysAction.enumXkeysAction.SetBacklightIntensity:
                        SetBacklightIntensity(act);
                        break;
                    case XKeysAction.enumXkeysAction.ToggleBacklights:
                        ToggleBacklights(act);
                        break;
                }
            }
        }

        /// <summary>
        /// The default output methods are empty, so actions sent to a device class that does not
        /// override them, as XK24 does, have no effect.
        /// </summary>
        public virtual void SetLED(XKeysAction act)
        {

        }

        public virtual void TurnOnOffRowsOfBacklights(XKeysAction act)
        {

        }

        public virtual void SetIndividualBacklights(XKeysAction act)
        {
        }
        public virtual void SetFrequency(XKeysAction act)
        {
        }
        public virtual void SetBacklightIntensity(XKeysAction act)
        {
        }
        public virtual void ToggleBacklights(XKeysAction act)
        {
        }


        //Error handling
        public void HandlePIEHidError(PIEDevice sourceDevice, int error)
        {
            

        }

        /// <summary>
        /// Tests the button in the last processed report with ProcessData's layout. For example,
        /// col 1 and row 2 test bit value 4 of lastdata[4]. lastdata is null until InitDevice
        /// succeeds.
        /// </summary>
        public bool IsButtonPressed(int col, int row)
        {
            int bitmask = (int)Math.Pow(2, row);
            int xindex = 8 * col + row;
            Byte lastbuttonstate = (Byte)((lastdata[col + 3]) & bitmask);
            if (lastbuttonstate == 0)
                return false;
            else return true;
        }

        /// <summary>
        /// Lowers the flag that InitDevice and each press or release in ProcessData raise.
        /// </summary>
        public void ResetButtonStatus()
        {
            this.ButtonStatusChanged = false;
        }
    }
}
