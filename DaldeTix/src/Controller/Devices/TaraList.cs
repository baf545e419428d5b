/*
 * Adds nothing to NcdBase beyond a constructor forwarding its configuration.
 */
namespace DaldeTix.Controller.Devices {
    using DaldeTix.Controller.Devices.NCD;
    using DaldeTix.Data;

    internal class TaraList : NcdBase {
        public TaraList(NcdDeviceConfig cfg)
            : base(cfg) {}
    }
}
