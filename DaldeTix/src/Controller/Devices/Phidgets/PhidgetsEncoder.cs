/*
 * Wraps an encoder object that the constructor obtains from a new PhidgetsManager using the
 * configured serial number. Position and IsOpen pass through to that object, giving null and false
 * if none was obtained, and InitDevice always returns false.
 */
using DaldeTix.Common.Phidgets;
using DaldeTix.Data;

namespace DaldeTix.Controller.Devices.Phidgets
{
    class PhidgetsEncoder : DeviceBase
    {
        PhidgetsDeviceConfig Config;
        IPhidgetsEncoder mEncoder;

        public PhidgetsEncoder(PhidgetsDeviceConfig cfg)
        {
            Config = cfg;
            PhidgetsManager manager = new PhidgetsManager();
            mEncoder = manager.CreatePhidgetsEncoder(cfg.SerialNumber);
        }

        public int[] Position
        {
            get { return mEncoder == null ? null : mEncoder.Position; }
        }

        public override bool IsOpen
        {
            get { return mEncoder == null ? false : mEncoder.IsOpen; }
        }

        public override bool InitDevice()
        {
            return false;
        }

    }
}
