/*
 * Exposes the NcdBase relay and analog interface without touching any device. Every action
 * override is empty, and both status queries return -1, the value the serial drivers return when a
 * read fails.
 */
namespace DaldeTix.Controller.Devices {
    using DaldeTix.Controller.Devices.NCD;
    using DaldeTix.Data;

    internal class ProXRLite : NcdBase {
        public ProXRLite(NcdDeviceConfig cfg)
            : base(cfg) {}

        public override void _TurnOnRelay(RelayAction info) {}

        public override void _TurnOffRelay(RelayAction info) {}

        public override int _GetRelayStatus(RelayAction info) { return -1; }

        public override void SetRelayStatus(RelayAction info) {}

        public override void TurnOnRelayOnly(RelayAction info) {}

        public override void TurnOffRelayOnly(RelayAction info) {}

        public override void TurnAllOn(RelayAction info) {}

        public override void TurnAllOff(RelayAction info) {}

        public override void ToggleAllRelays(RelayAction info) {}

        public override int GetAdStatus(UpdateADAction info) { return -1; }
    }
}
