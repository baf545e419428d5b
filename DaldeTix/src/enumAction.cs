namespace DaldeTix
{
  /// <summary>
  /// What a click on the button does to the relay.
  /// </summary>
  public enum enumAction
  {
    On,
    Off,
    Toggle
  }
}
