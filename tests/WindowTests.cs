using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DaldeTix;
using Xunit;

namespace DaldeTix.Tests
{
  public class WindowTests
  {
    // Relay 1 of the R2x board stays off: no test switches it.
    private static Config OffRelayConfig()
    {
      return FormDriver.NewConfig(enumDeviceType.R2x, enumAction.Toggle, "R2x", 1);
    }

    /// <summary>
    /// Opens the Setting dialog from the menu and lets a timer answer it: fills in new values,
    /// then presses the given button.
    /// </summary>
    private static void AnswerSetting(frmMain form, string buttonName)
    {
      Timer timer = new Timer();
      timer.Interval = 100;
      timer.Tick += delegate
      {
        foreach (Form open in Application.OpenForms)
        {
          if (open is frmSetting)
          {
            // Stopping before the button is pressed keeps any later tick from acting on the same
            // dialog again.
            timer.Stop();
            FormDriver.Find(open, "txtOffText").Text = "Lamp dark";
            FormDriver.Find(open, "txtCaption").Text = "Hall";
            ((ComboBox)FormDriver.Find(open, "cboAction")).SelectedItem = enumAction.On;
            ((Button)FormDriver.Find(open, buttonName)).PerformClick();
            break;
          }
        }
      };
      timer.Start();
      FormDriver.MenuItem(form, "settingToolStripMenuItem");
      // The timer is disposed only after the menu click returns, so it stays alive for as long as
      // the dialog is open.
      timer.Dispose();
    }

    [Fact]
    public void SettingOkAppliesAndSavesTheValuesAndCancelKeepsThem()
    {
      frmMain form = FormDriver.Open(OffRelayConfig());
      AnswerSetting(form, "btnOK");
      // The new off text shows because the relay is off, and the caption becomes the form's title.
      Assert.Equal("Lamp dark", FormDriver.Text(form));
      Assert.Equal("Hall", form.Text);
      Config saved = FormDriver.ReadCfg();
      Assert.Equal("Lamp dark", saved.style_RelayOff.buttonText);
      Assert.Equal("Hall", saved.Caption);
      Assert.Equal(enumAction.On, saved.Action);
      form.Close();

      // Open writes a fresh cfg, so the values read below are the ones that Cancel must leave
      // unchanged.
      form = FormDriver.Open(OffRelayConfig());
      AnswerSetting(form, "btnCancel");
      Assert.Equal("Relay OFF", FormDriver.Text(form));
      form.Close();
      // Reading after Close also checks that closing the form did not save the values typed into
      // the dialog.
      saved = FormDriver.ReadCfg();
      Assert.Equal("Relay OFF", saved.style_RelayOff.buttonText);
      Assert.Equal(enumAction.Toggle, saved.Action);
    }

    [Fact]
    public void AboutShowsTheAssemblyNameAndVersionAndOkClosesIt()
    {
      frmMain form = FormDriver.Open(OffRelayConfig());
      Form about = null;
      string shown = null;
      bool closedByTest = false;
      Timer timer = new Timer();
      timer.Interval = 100;
      timer.Tick += delegate
      {
        foreach (Form open in Application.OpenForms)
        {
          if (open is frmAbout)
          {
            // Finding the same dialog on a later tick means OK did not close it.
            if (about != null)
            {
              // OK left it open: close it so that the test fails rather than hangs.
              closedByTest = true;
              open.Close();
              break;
            }
            about = open;
            shown = FormDriver.Find(open, "lblName").Text;
            ((Button)FormDriver.Find(open, "btnOK")).PerformClick();
            break;
          }
        }
      };
      timer.Start();
      try
      {
        FormDriver.MenuItem(form, "aboutToolStripMenuItem");
        AssemblyName name = typeof(frmMain).Assembly.GetName();
        // The name label must read the assembly name, a space, and its version.
        Assert.Equal(name.Name + " " + name.Version, shown);
        Assert.False(closedByTest);
        Assert.False(about.Visible);
      }
      finally
      {
        timer.Dispose();
        form.Close();
      }
    }

    [Fact]
    public void ResizeHandlesStopAtTheMinimumsAndLockBlocksADrag()
    {
      frmMain form = FormDriver.Open(OffRelayConfig());
      try
      {
        FormDriver.MenuItem(form, "resizeToolStripMenuItem");
        Control right = FormDriver.Find(form, "btnRight");
        Control down = FormDriver.Find(form, "btnDown");
        Assert.True(right.Visible && down.Visible);
        // Each handle sits 2 pixels in from the right or bottom edge of the client area.
        Assert.Equal(form.ClientSize.Width - 2, right.Right);
        Assert.Equal(form.ClientSize.Height - 2, down.Bottom);

        FormDriver.Mouse(right, "OnMouseDown", 0, 0);
        FormDriver.Mouse(right, "OnMouseMove", 20, 0);
        // Moving the right handle 20 pixels from where it was pressed widens the form by 20, to
        // 170, and the handle follows the new edge.
        Assert.Equal(170, form.Width);
        Assert.Equal(form.ClientSize.Width - 2, right.Right);
        FormDriver.Mouse(right, "OnMouseMove", -300, 0);
        // A move of -300 would drive the width below zero, so it stops at the minimum of 50; the
        // height likewise stops at 20.
        Assert.Equal(50, form.Width);
        FormDriver.Mouse(down, "OnMouseDown", 0, 0);
        FormDriver.Mouse(down, "OnMouseMove", 0, -300);
        Assert.Equal(20, form.Height);
        FormDriver.MenuItem(form, "resizeToolStripMenuItem");
        // Pressing Resize a second time hides the handles again.
        Assert.False(right.Visible);

        FormDriver.MenuItem(form, "lockToolStripMenuItem");
        Point start = form.Location;
        Control button = FormDriver.Find(form, "btnMain");
        FormDriver.Mouse(button, "OnMouseDown", 5, 5);
        FormDriver.Mouse(button, "OnMouseMove", 35, 25);
        // While locked, the same drag that moves the window in the other tests leaves it in place.
        Assert.Equal(start, form.Location);
      }
      finally
      {
        form.Close();
      }
    }

    [Fact]
    public void ExitSavesTheWindowAndTheNextStartPutsItBack()
    {
      Config config = OffRelayConfig();
      config.Caption = "Porch";
      frmMain form = FormDriver.Open(config);
      Control button = FormDriver.Find(form, "btnMain");
      FormDriver.Mouse(button, "OnMouseDown", 5, 5);
      FormDriver.Mouse(button, "OnMouseMove", 45, 35);
      FormDriver.MenuItem(form, "resizeToolStripMenuItem");
      Control right = FormDriver.Find(form, "btnRight");
      FormDriver.Mouse(right, "OnMouseDown", 0, 0);
      FormDriver.Mouse(right, "OnMouseMove", 30, 0);
      Point location = form.Location;
      Size size = form.Size;
      // A drag of (40, 30) placed the window at (140, 130), and the right handle added 30 to the
      // width, giving a size of 180 by 30.
      Assert.Equal(new Point(140, 130), location);
      Assert.Equal(new Size(180, 30), size);

      FormDriver.MenuItem(form, "exitToolStripMenuItem");
      // Exit closes and disposes the form, leaving behind the cfg that the new frmMain below
      // reads.
      Assert.True(form.IsDisposed);

      // No config is written for this form: its Load reads the cfg saved by Exit, which must
      // restore the location, the size and the caption.
      frmMain again = new frmMain();
      again.Show();
      try
      {
        Assert.Equal(location, again.Location);
        Assert.Equal(size, again.Size);
        Assert.Equal("Porch", again.Text);
      }
      finally
      {
        again.Close();
      }
    }
  }
}
