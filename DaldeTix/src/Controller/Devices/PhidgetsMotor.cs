/*
 * Defines a motor class that holds no state and has only a parameterless constructor.
 */
using DaldeTix.Common.Phidgets;

namespace DaldeTix.Controller.Devices
{
    class PhidgetsMotor
    {
        public PhidgetsMotor() {}
    
    }
}
