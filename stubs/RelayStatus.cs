// Stand-in (stubs/): part of the replacement for the NCD relay component.
namespace NCD
{
  /// <summary>
  /// A relay's state as the board reports it; the names match DaldeTix.emRelayStatus.
  /// </summary>
  public enum RelayStatus
  {
    ON,
    OFF,
    UnKnown
  }
}
