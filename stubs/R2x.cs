// Stand-in (stubs/): part of the replacement for the NCD relay component.
namespace NCD
{
  /// <summary>
  /// One- and two-relay boards: relay 0 is the first relay, any other number the second. The
  /// switching commands get no answer; the status byte has bit 0 for the first relay and bit 1
  /// for the second.
  /// </summary>
  public class R2x
  {
    private NCDComponent mOwner;

    internal R2x(NCDComponent owner)
    {
      this.mOwner = owner;
    }

    public bool TurnOnRelay(byte relay)
    {
      this.mOwner.Send(254, (byte)(relay == 0 ? 1 : 3));
      return true;
    }

    public bool TurnOffRelay(byte relay)
    {
      this.mOwner.Send(254, (byte)(relay == 0 ? 0 : 2));
      return true;
    }

    public RelayStatus GetStatus(byte relay)
    {
      this.mOwner.Send(254, 7);
      int bit = relay == 0 ? 1 : 2;
      return (this.mOwner.ReadAnswer() & bit) != 0 ? RelayStatus.ON : RelayStatus.OFF;
    }
  }
}
