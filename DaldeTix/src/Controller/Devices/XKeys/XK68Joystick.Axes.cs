/*
 * Holds the device's three axis inputs and exposes them, in X, Y, Z order, as its input value
 * collection.
 */
using DaldeTix.Data;
using DaldeTix.Value;
using PIEHid32Net;

namespace DaldeTix.Controller.Devices.XKeys
{
   /// <summary>
   /// XK68Joystick's three joystick axes and its constructor, which stores cfg in Config.
   /// </summary>
   public partial class XK68Joystick:XKeyBase
    {
        public InputValue JoystickX = new InputValue("Joystick X");
        public InputValue JoystickY = new InputValue("Joystick Y");
        public InputValue JoystickZ = new InputValue("Joystick Z");

        private InputValue[] mJoysticks = null;
        public XK68Joystick(XKeysConfig cfg)
        {
            this.Config = cfg;
            mJoysticks = new InputValue[3];
            mJoysticks[0] = JoystickX;
            mJoysticks[1] = JoystickY;
            mJoysticks[2] = JoystickZ;
        }

        /// <summary>
        /// Returns the array built in the constructor, so index 0 is X, 1 is Y and 2 is Z.
        /// </summary>
        public override InputValue[] InputValueCollection
        {
            get
            {
                return mJoysticks;
            }
        }
    }
}
