namespace DaldeTix
{
  /// <summary>
  /// The relay board family; R1x comes first, so it is the default of a new Config.
  /// </summary>
  public enum enumDeviceType
  {
    R1x,
    R2x,
    R4xPro,
    R8xPro,
    ProXR
  }
}
