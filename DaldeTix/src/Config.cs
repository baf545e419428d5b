/*
 * Holds the settings for one relay button, which the main form saves to and restores from XML: the
 * device type, relay number and action, the serial port, the window size and position, and one
 * ViewFormat for each relay state. OnConfigChanged raises ConfigChanged only when a handler is
 * attached.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace DaldeTix
{
  [Serializable]
  public class Config
  {
    public enumDeviceType DeviceType;
    public enumAction Action;
    /// <summary>
    /// Cast to byte before it is sent to the board, so values above 255 wrap.
    /// </summary>
    public int RelayID;
    public bool Locked;
    public int viewId;

    // Event to Notify
    public void OnConfigChanged(Config c)
    {
      if(ConfigChanged != null)
      {
        ConfigChanged(c);
      }
    }

    public event ConfigEventHandler ConfigChanged;

    public string Caption = "R1x";
    public string PortName = "Com1";
    public int Baudrate = 9600;

    public Size ButtonSize = new Size(150, 30);
    public Point Location = new Point(100, 100);
    public bool AutoRun = true;

    #region New style
    public ViewFormat style_RelayOn = new ViewFormat();
    public ViewFormat style_RelayOff = new ViewFormat();
    public ViewFormat style_Unknown = new ViewFormat();
    #endregion
  }
}
