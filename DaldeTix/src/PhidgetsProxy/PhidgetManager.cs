/*
 * Lists attached Phidgets devices as plain info records and creates encoder wrappers by serial
 * number. EnumDevices opens a library manager, copies each device's name, serial number and type
 * into a new array, and closes the manager afterwards. It returns null when the list is empty or
 * any exception is thrown. CreatePhidgetsEncoder builds an encoder and runs its initialization
 * before returning it.
 */
using System;
using DaldeTix.Common.Phidgets;

namespace DaldeTix.PhidgetsProxy
{
    public class PhidgetManager : IPhidgetsManager
    {
        /// <summary>
        /// Keeps the collection from the latest EnumDevices call, and it stays assigned after the
        /// manager is closed.
        /// </summary>
        private Phidgets.PhidgetCollection Devices;

        public PhidgetsDeviceInfo[] EnumDevices()
        {
            Phidgets.Manager phidgetManager = null;
            try
            {
                phidgetManager = new Phidgets.Manager();
                phidgetManager.open();
                Devices = phidgetManager.Devices;

                if (Devices.Count > 0)
                {
                    PhidgetsDeviceInfo[] listOfDevices;
                    // The array is sized to the count at this moment, so two devices fill indexes
                    // 0 and 1.
                    listOfDevices = new PhidgetsDeviceInfo[Devices.Count];
                    for (int i = 0; i < Devices.Count; i++)
                    {
                        listOfDevices[i] = new PhidgetsDeviceInfo();
                        listOfDevices[i].Name = Devices[i].Name;
                        listOfDevices[i].SerialNumber = Devices[i].SerialNumber;
                        listOfDevices[i].Type = Devices[i].Type;
                    } // for (int i = 0; i < Devices.Count; i++)
                    return listOfDevices;
                }
            } // try
            catch (System.Exception)
            {
            } // catch (System.Exception)
            finally
            {
                // Closed on every path; callers get copies of the device data, not library objects.
                if (phidgetManager != null)
                    phidgetManager.close();
            }
            // Reached when no devices are listed or an exception was caught, so callers must treat
            // null as meaning no devices.
            return null;

        }

        public IPhidgetsEncoder CreatePhidgetsEncoder(int serialNumber)
        {
            PhidgetsEncoder encoder = new PhidgetsEncoder(serialNumber);
            // The bool from InitDevice is discarded, so the returned encoder may not be attached
            // yet, and callers should check IsOpen.
            encoder.InitDevice();
            return encoder;
        }

    }


}
