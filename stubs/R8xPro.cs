// Stand-in (stubs/): part of the replacement for the NCD relay component.
namespace NCD
{
  /// <summary>
  /// Four- and eight-relay boards: on is relay + 8 and off is the relay number, each answered by
  /// one byte; the status byte has bit n for relay n.
  /// </summary>
  public class R8xPro
  {
    private NCDComponent mOwner;

    internal R8xPro(NCDComponent owner)
    {
      this.mOwner = owner;
    }

    public bool TurnOnRelay(byte relay)
    {
      this.mOwner.Send(254, (byte)(relay + 8));
      this.mOwner.ReadAnswer();
      return true;
    }

    public bool TurnOffRelay(byte relay)
    {
      this.mOwner.Send(254, relay);
      this.mOwner.ReadAnswer();
      return true;
    }

    public RelayStatus GetStatus(byte relay)
    {
      this.mOwner.Send(254, 24);
      return (this.mOwner.ReadAnswer() & (1 << relay)) != 0 ? RelayStatus.ON : RelayStatus.OFF;
    }
  }
}
