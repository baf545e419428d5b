namespace DaldeTix
{
  /// <summary>
  /// Raised by Config.ConfigChanged with the changed Config.
  /// </summary>
  public delegate void ConfigEventHandler(Config c);
}
