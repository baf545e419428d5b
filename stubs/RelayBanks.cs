// Stand-in (stubs/): part of the replacement for the NCD relay component.
namespace NCD
{
  /// <summary>
  /// A ProXR board's relays by bank: on is 108 + relay and off is 100 + relay, each followed by the
  /// bank and answered by one byte; status 124 answers the bank's byte, bit n for relay n.
  /// </summary>
  public class RelayBanks
  {
    private NCDComponent mOwner;

    internal RelayBanks(NCDComponent owner)
    {
      this.mOwner = owner;
    }

    public bool TurnOnRelayInBank(byte relay, byte bank)
    {
      this.mOwner.Send(254, (byte)(108 + relay), bank);
      this.mOwner.ReadAnswer();
      return true;
    }

    public bool TurnOffRelayInBank(byte relay, byte bank)
    {
      this.mOwner.Send(254, (byte)(100 + relay), bank);
      this.mOwner.ReadAnswer();
      return true;
    }

    public RelayStatus GetStatusInBank(byte relay, byte bank)
    {
      this.mOwner.Send(254, 124, bank);
      return (this.mOwner.ReadAnswer() & (1 << relay)) != 0 ? RelayStatus.ON : RelayStatus.OFF;
    }
  }
}
