namespace DaldeTix.Data
{
    /// <summary>
    /// Raised by Data.Config.ConfigChanged with the changed widget Config.
    /// </summary>
    public delegate void ConfigEventHandler(Config c);
}
