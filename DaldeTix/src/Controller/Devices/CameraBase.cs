/*
 * Base class for camera devices that holds one camera built at construction; OnPtz does nothing
 * unless overridden, and Stop stops the camera.
 */
using DaldeTix.Data;

namespace DaldeTix.Controller.Devices
{
    abstract class CameraBase : DeviceBase
    {
        public DaldeTix.Widgets.Camera.CameraViewer.Camera camera =
            new DaldeTix.Widgets.Camera.CameraViewer.Camera("test");
        public virtual void OnPtz(PTZCommand ptz)
        {

        }

        public override void Stop()
        {
            camera.Stop();
        }
    }
}
