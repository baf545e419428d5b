/*
 * Loads a proxy library at run time and forwards encoder creation and device listing to it. The
 * proxy is static, so the first constructor that loads it serves all later instances. If loading
 * fails, the proxy stays null and the next construction tries again. Both forwarding methods
 * return null when no proxy is loaded or the proxy call throws.
 */
using System;
using System.Reflection;
using System.IO;
using DaldeTix;
using DaldeTix.Data;
using DaldeTix.Common.Phidgets;

namespace DaldeTix.Controller.Devices.Phidgets
{
    class PhidgetsManager
    {
        static IPhidgetsManager mProxy = null;
        
        public PhidgetsManager()
        {
            if (mProxy == null)
            {
                try
                {
                    string currentDir = System.Windows.Forms.Application.ExecutablePath;
                    // The library is looked up as PhidgetsProxy.dll in the folder of the running
                    // executable.
                    string ProxyDllPath = Directory.GetParent(currentDir) + "\\PhidgetsProxy.dll";
                    
                    Assembly ProxyAssy = System.Reflection.Assembly.LoadFile(ProxyDllPath);
                    // The named type must implement IPhidgetsManager; otherwise the cast throws
                    // and the proxy stays null.
                    Type ProxyManagerType = ProxyAssy.GetType("DaldeTix.PhidgetsProxy.PhidgetManager");
                    mProxy = (IPhidgetsManager)Activator.CreateInstance(ProxyManagerType);
                }
                catch (Exception)
                {
                    mProxy = null;
                }
            }
        }
        public IPhidgetsEncoder CreatePhidgetsEncoder(int serialNumber)
        {
            try
            {
                if (mProxy != null)
                {
                    return mProxy.CreatePhidgetsEncoder(serialNumber);
                }
            }
            catch 
            {
            }
            return null;
        }
        public PhidgetsDeviceInfo[] EnumEncoderDevices()
        {
            try
            {
                if (mProxy != null)
                {
                    return mProxy.EnumDevices();
                }
            }
            catch
            {
            }
            return null;
        }
    }
}
