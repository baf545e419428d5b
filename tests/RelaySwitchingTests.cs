using System.Drawing;
using System.Windows.Forms;
using DaldeTix;
using Xunit;

namespace DaldeTix.Tests
{
  public class RelaySwitchingTests
  {
    [Fact]
    public void ToggleSwitchesTheRelayOnThenOffOnEachBoardFamily()
    {
      foreach (enumDeviceType type in new[] { enumDeviceType.R2x, enumDeviceType.R8xPro, enumDeviceType.ProXR })
      {
        string family = type.ToString();
        // The test expects the ProXR relay in bank 1, while the other families record their bits
        // under bank 0.
        int bank = type == enumDeviceType.ProXR ? 1 : 0;
        frmMain form = FormDriver.Open(FormDriver.NewConfig(type, enumAction.Toggle, family));
        try
        {
          // Relay 0 is bit 1 of the recorded bits. The first click expects it to be off
          // beforehand, so it turns on.
          FormDriver.Click(form);
          Assert.Equal("Relay ON", FormDriver.Text(form));
          Assert.Equal(1, FormDriver.BoardBits(family, bank) & 1);

          FormDriver.Click(form);
          Assert.Equal("Relay OFF", FormDriver.Text(form));
          Assert.Equal(0, FormDriver.BoardBits(family, bank) & 1);
        }
        finally
        {
          form.Close();
        }
      }
    }

    [Fact]
    public void ActionOnAndActionOffSetTheRelay()
    {
      frmMain on = FormDriver.Open(FormDriver.NewConfig(enumDeviceType.R8xPro, enumAction.On, "R8xPro", 3));
      FormDriver.Click(on);
      FormDriver.Click(on);
      Assert.Equal("Relay ON", FormDriver.Text(on));
      // Relay 3 is bit value 8 (1 << 3), and a second click with On leaves it on.
      Assert.Equal(8, FormDriver.BoardBits("R8xPro", 0) & 8);
      on.Close();

      frmMain off = FormDriver.Open(FormDriver.NewConfig(enumDeviceType.R8xPro, enumAction.Off, "R8xPro", 3));
      // The form above left relay 3 on, so the new form already shows the on style before any
      // click.
      Assert.Equal("Relay ON", FormDriver.Text(off));
      FormDriver.Click(off);
      Assert.Equal("Relay OFF", FormDriver.Text(off));
      Assert.Equal(0, FormDriver.BoardBits("R8xPro", 0) & 8);
      off.Close();
    }

    [Fact]
    public void NoBoardAtThePortShowsTheUnknownStyle()
    {
      frmMain form = FormDriver.Open(FormDriver.NewConfig(enumDeviceType.R2x, enumAction.Toggle, "none"));
      try
      {
        Assert.Equal("Relay ?", FormDriver.Text(form));
        FormDriver.Click(form);
        Assert.Equal("Relay ?", FormDriver.Text(form));
      }
      finally
      {
        form.Close();
      }
    }

    [Fact]
    public void ADragMovesTheWindowAndLeavesTheRelayAlone()
    {
      frmMain form = FormDriver.Open(FormDriver.NewConfig(enumDeviceType.R2x, enumAction.Toggle, "R2x", 1));
      try
      {
        int before = FormDriver.BoardBits("R2x", 0) & 2;
        Point start = form.Location;
        Control button = FormDriver.Find(form, "btnMain");
        FormDriver.Mouse(button, "OnMouseDown", 5, 5);
        FormDriver.Mouse(button, "OnMouseMove", 35, 25);
        ((Button)button).PerformClick();

        // Pressing at (5, 5) and moving to (35, 25) shifts the window by (30, 20). The click that
        // ends the drag must leave relay 1, bit 2, as it was.
        Assert.Equal(new Point(start.X + 30, start.Y + 20), form.Location);
        Assert.Equal(before, FormDriver.BoardBits("R2x", 0) & 2);
      }
      finally
      {
        form.Close();
      }
    }
  }
}
