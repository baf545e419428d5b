using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using DaldeTix;
using Xunit;

// The form tests share the one cfg file beside DaldeTix.exe.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DaldeTix.Tests
{
  /// <summary>
  /// Drives frmMain as a person would: a cfg file beside the exe, the form shown, mouse events
  /// sent to its controls and its menu items pressed.
  /// </summary>
  internal static class FormDriver
  {
    public static string CfgPath
    {
      get { return Path.ChangeExtension(typeof(frmMain).Assembly.ManifestModule.FullyQualifiedName, "cfg"); }
    }

    /// <summary>
    /// A port of the relay board stand-in that stubs/run.sh starts: R2x, R8xPro or ProXR.
    /// </summary>
    public static string Port(string family)
    {
      return Path.Combine(Environment.GetEnvironmentVariable("DALDETIX_BOARD") ?? "/nonexistent", family);
    }

    public static Config NewConfig(enumDeviceType type, enumAction action, string family, int relay = 0)
    {
      Config config = new Config();
      config.DeviceType = type;
      config.Action = action;
      config.PortName = Port(family);
      config.RelayID = relay;
      config.style_RelayOn.buttonText = "Relay ON";
      config.style_RelayOff.buttonText = "Relay OFF";
      config.style_Unknown.buttonText = "Relay ?";
      return config;
    }

    public static void WriteCfg(Config config)
    {
      using (StreamWriter writer = new StreamWriter(CfgPath))
      {
        new XmlSerializer(typeof(Config)).Serialize(writer, config);
      }
    }

    public static Config ReadCfg()
    {
      using (StreamReader reader = new StreamReader(CfgPath))
      {
        return (Config)new XmlSerializer(typeof(Config)).Deserialize(reader);
      }
    }

    /// <summary>
    /// Writes the cfg and shows a new frmMain, whose Load reads it and polls the board.
    /// </summary>
    public static frmMain Open(Config config)
    {
      WriteCfg(config);
      frmMain form = new frmMain();
      form.Show();
      return form;
    }

    public static Control Find(Form form, string name)
    {
      return form.Controls.Find(name, true)[0];
    }

    public static void MenuItem(frmMain form, string name)
    {
      ((Button)Find(form, "btnMain")).ContextMenuStrip.Items[name].PerformClick();
    }

    /// <summary>
    /// Sends a left-button mouse event ("OnMouseDown", "OnMouseMove" or "OnMouseUp") to a control.
    /// </summary>
    public static void Mouse(Control control, string handler, int x, int y)
    {
      MethodInfo method = typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
      method.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
    }

    /// <summary>
    /// A real click: the press, then the click.
    /// </summary>
    public static void Click(frmMain form)
    {
      Button button = (Button)Find(form, "btnMain");
      Mouse(button, "OnMouseDown", 5, 5);
      button.PerformClick();
    }

    public static string Text(frmMain form)
    {
      return Find(form, "btnMain").Text;
    }

    /// <summary>
    /// The relay bits that the board stand-in keeps for a bank (0 for R2x and R8xPro).
    /// </summary>
    public static int BoardBits(string family, int bank)
    {
      foreach (string line in File.ReadAllLines(Port(family) + ".state"))
      {
        string[] parts = line.Split(' ');
        if (int.Parse(parts[0]) == bank)
        {
          return int.Parse(parts[1]);
        }
      }
      return 0;
    }
  }
}
