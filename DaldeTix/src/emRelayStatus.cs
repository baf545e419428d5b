namespace DaldeTix
{
  /// <summary>
  /// The relay state that frmMain shows; the member names match NCD.RelayStatus, which is mapped
  /// onto this enum by name.
  /// </summary>
  public enum emRelayStatus
  {
    ON,
    OFF,
    UnKnown
  }
}
