/*
 * DeviceBase subclass built from a Phidgets device config, whose InitDevice throws
 * NotImplementedException when called.
 */
using System;
using DaldeTix.Data;

namespace DaldeTix.Controller.Devices.Phidgets
{
    class PhidgetsMotor : DeviceBase
    {
        PhidgetsDeviceConfig Config;
        
        public PhidgetsMotor(PhidgetsDeviceConfig cfg)
        { 
        }

        public override bool InitDevice()
        {
            throw new NotImplementedException();
        }
    }
}
