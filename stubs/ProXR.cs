// Stand-in (stubs/): part of the replacement for the NCD relay component.
namespace NCD
{
  /// <summary>
  /// ProXR boards, whose relays are addressed by bank through RelayBanks.
  /// </summary>
  public class ProXR
  {
    private RelayBanks mRelayBanks;

    internal ProXR(NCDComponent owner)
    {
      this.mRelayBanks = new RelayBanks(owner);
    }

    public RelayBanks RelayBanks { get { return this.mRelayBanks; } }
  }
}
