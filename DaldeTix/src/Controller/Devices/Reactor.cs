/*
 * Adds nothing to NcdBase beyond a constructor forwarding its configuration.
 */
namespace DaldeTix.Controller.Devices {
    using DaldeTix.Controller.Devices.NCD;
    using DaldeTix.Data;

    internal class Reactor : NcdBase {
        public Reactor(NcdDeviceConfig cfg)
            : base(cfg) {}
    }
}
