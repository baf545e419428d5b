/*
 * A borderless, always-on-top form that shows one button for switching one relay on a board
 * connected over a serial port. A click runs the configured action (on, off or toggle) through the
 * NCD component. The port is opened for each call and closed again afterwards. RefreshControls
 * then reads the relay state and styles the button from the matching ViewFormat. The Config is
 * read from a .cfg XML file beside the executable when the form loads, and written after the
 * settings dialog returns OK and when the form closes. Dragging the button moves the window unless
 * it is locked, and resize mode shows two edge handles that change the width and the height.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
namespace DaldeTix
{
  public partial class frmMain : Form
  {
    /// <summary>
    /// RefreshControls copies the port name and baud rate into this component, so changes to them
    /// reach the device only after a refresh.
    /// </summary>
    private NCD.NCDComponent mCtrl = new NCD.NCDComponent();
    /// <summary>
    /// LoadCfg replaces this object, and the settings dialog is given this same instance.
    /// </summary>
    private Config mConfig = new Config();

    public frmMain()
    {
      this.InitializeComponent();
     }

    private void frmMain_Load(object sender, EventArgs e)
    {
      // A 100 ms read timeout keeps a status query from blocking the UI for long when the device
      // does not answer.
      this.mCtrl.SerialPort.ReadTimeout = 100;
      // Must run before RefreshControls, which takes the port settings, size and caption from
      // mConfig. With no file, the default Config stays in place.
      this.LoadCfg();
      this.RefreshControls();
      this.Location = this.mConfig.Location;
    }
 
    /// <summary>
    /// Opens the port, asks the board type set in the config for the relay state, and closes the
    /// port in finally even when a call fails. Any exception gives UnKnown. Otherwise the library
    /// status is converted by member name, so a status whose ToString is "ON" becomes
    /// emRelayStatus.ON.
    /// </summary>
    public emRelayStatus SafeGetStatus()
    {
      NCD.RelayStatus status = default(NCD.RelayStatus);
      try
      {
        this.mCtrl.OpenPort();
        switch (this.mConfig.DeviceType)
        {
          case enumDeviceType.R1x:
          case enumDeviceType.R2x:
            status = this.mCtrl.R2x.GetStatus((byte)this.mConfig.RelayID);
            break;

          case enumDeviceType.R4xPro:
          case enumDeviceType.R8xPro:
            status = this.mCtrl.R8xPro.GetStatus((byte)this.mConfig.RelayID);
            break;

          case enumDeviceType.ProXR:
            // ProXR boards address relays within a bank, and bank 1 is always used here.
            status = this.mCtrl.ProXR.RelayBanks.GetStatusInBank((byte)this.mConfig.RelayID, 1);
            break;

          default:
            break;
        }
        System.Threading.Thread.Sleep(50);
      }
      catch (Exception)
      {
        return emRelayStatus.UnKnown;
      }
      finally
      {
        this.mCtrl.ClosePort();
      }
      return (emRelayStatus)Enum.Parse(typeof(emRelayStatus), status.ToString());
    }

    /// <summary>
    /// Retries while the result is UnKnown, 100 ms apart. nTry passes the check at 0 through 4, so
    /// there are at most five retries and six queries in all.
    /// </summary>
    public emRelayStatus GetStatus()
    {
      int nTry = 0;
      emRelayStatus status = this.SafeGetStatus();
      while ((nTry++ < 5) && status == emRelayStatus.UnKnown)
      {
        System.Threading.Thread.Sleep(100);
        status = this.SafeGetStatus();
      }
      return status;
    }

    /// <summary>
    /// Uses the same open, dispatch and close pattern as SafeGetStatus. Returns the library's flag,
    /// or false when an exception is caught or no case matches the device type.
    /// </summary>
    public bool TurnOnRelay()
    {
      bool ret = false;
      try
      {
        this.mCtrl.OpenPort();
        switch (this.mConfig.DeviceType)
        {
          case enumDeviceType.R1x:
          case enumDeviceType.R2x:
            ret = this.mCtrl.R2x.TurnOnRelay((byte)this.mConfig.RelayID);
            break;

          case enumDeviceType.R4xPro:
          case enumDeviceType.R8xPro:
            ret = this.mCtrl.R8xPro.TurnOnRelay((byte)this.mConfig.RelayID);
            break;

          case enumDeviceType.ProXR:
            ret = this.mCtrl.ProXR.RelayBanks.TurnOnRelayInBank((byte)this.mConfig.RelayID, 1);
            break;

          default:
            break;
        }
        System.Threading.Thread.Sleep(50);
      }
      catch (System.Exception)
      { }
      finally
      {
        this.mCtrl.ClosePort();
      }
      return ret;
    }

    /// <summary>
    /// Mirrors TurnOnRelay, using the off commands.
    /// </summary>
    public bool TurnOffRelay()
    {
      bool ret = false;
      try
      {
        this.mCtrl.OpenPort();
        switch (this.mConfig.DeviceType)
        {
          case enumDeviceType.R1x:
          case enumDeviceType.R2x:
            ret = this.mCtrl.R2x.TurnOffRelay((byte)this.mConfig.RelayID);
            break;

          case enumDeviceType.R4xPro:
          case enumDeviceType.R8xPro:
            ret = this.mCtrl.R8xPro.TurnOffRelay((byte)this.mConfig.RelayID);
            break;

          case enumDeviceType.ProXR:
            ret = this.mCtrl.ProXR.RelayBanks.TurnOffRelayInBank((byte)this.mConfig.RelayID, 1);
            break;

          default:
            break;
        }
        System.Threading.Thread.Sleep(50);
      }
      catch (System.Exception)
      { }
      finally
      {
        this.mCtrl.ClosePort();
      }
      return ret;
    }
 
    private void btnMain_Click(object sender, EventArgs e)
    {
      // disable click after a move
      if (this.misMoving) return;

      switch (this.mConfig.Action)
      {
        case enumAction.On:
          this.TurnOnRelay();
          break;

        case enumAction.Off:
          this.TurnOffRelay();
          break;

        case enumAction.Toggle:
          // UnKnown counts as on here, so a relay whose state cannot be read is sent an off
          // command.
          if (this.GetStatus() != emRelayStatus.OFF)
          {
            this.TurnOffRelay();
          }
          else
          {
            this.TurnOnRelay();
          }
          break;

        default:
          break;
      }
      // Reads the relay again so the button shows the state the device reports.
      this.RefreshControls();
    }

    private void frmMain_Deactivate(object sender, EventArgs e)
    {
    }

    private void popUpMenu_Opening(object sender, CancelEventArgs e)
    {
      this.lockToolStripMenuItem.Checked = this.mConfig.Locked;
    }

    private void lockToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
    {
      this.mConfig.Locked = this.lockToolStripMenuItem.Checked;
    }

    /// <summary>
    /// Flips the check mark; the CheckedChanged handler then copies it into mConfig.Locked, which
    /// is saved with the rest of the config.
    /// </summary>
    private void lockToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.lockToolStripMenuItem.Checked = !this.lockToolStripMenuItem.Checked;
    }

    private void resizeToolStripMenuItem_Click(object sender, EventArgs e)
    {
      mIsResizing = !mIsResizing;
      resizeToolStripMenuItem.Checked = mIsResizing;
      btnRight.Visible = mIsResizing;
      btnDown.Visible = mIsResizing;
      // The handles were hidden while the size changed, so they are put back on the right and
      // bottom edges; their anchors keep them there from now on.
      btnRight.Location = new Point(this.ClientSize.Width - btnRight.Width - 2, (this.ClientSize.Height - btnRight.Height) / 2);
      btnDown.Location = new Point((this.ClientSize.Width - btnDown.Width) / 2, this.ClientSize.Height - btnDown.Height - 2);
      // While resizing, the form stays fully opaque and the enter/leave fading is skipped. Leaving
      // the mode sets 50% opacity.
      this.Opacity = mIsResizing ? 1 : 0.5;
    }

    private void exitToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    private void settingToolStripMenuItem_Click(object sender, EventArgs e)
    {
      frmSetting dlg = new frmSetting(this.mConfig);
      // Style, port and size changes are applied and written to disk only when the dialog returns
      // OK.
      if (dlg.ShowDialog() == DialogResult.OK)
      {
        this.RefreshControls();
        SaveCfg();
      }
    }

    private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
    {
      frmAbout frmAbout = new frmAbout();
      frmAbout.ShowDialog();
    }

    /// <summary>
    /// Resize mode overrides the lock. The window moves by the cursor's screen-coordinate change
    /// since the last event, because the button moves with the form. For example, with the last
    /// point (300,200), the new point (310,195) and the form at (100,100), the form goes to
    /// (110,95).
    /// </summary>
    private void btnMain_MouseMove(object sender, MouseEventArgs e)
    {
      if (this.mConfig.Locked && (!this.mIsResizing))
      {
        return;
      }

      if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
        Point pNow = btnMain.PointToScreen(e.Location);
        int x = this.Location.X + pNow.X - this.mLastPos.X;
        int y = this.Location.Y + pNow.Y - this.mLastPos.Y;
        this.Location = new Point(x, y);
        this.mLastPos = pNow;
        // Stored so the position is saved on close and restored by frmMain_Load.
        this.mConfig.Location = this.Location;
      }
    }

    /// <summary>
    /// frmMain_Move sets this whenever the window moves, and each press clears it. A press that
    /// drags the window therefore does not also run the relay action.
    /// </summary>
    private bool misMoving = false;
    private void btnMain_MouseDown(object sender, MouseEventArgs e)
    {
      this.misMoving = false;
      if (this.mConfig.Locked && (!this.mIsResizing)) return;

      // The drag origin is kept in screen coordinates to match btnMain_MouseMove.
      this.mLastPos = btnMain.PointToScreen(e.Location);
    }

    private void btnMain_MouseEnter(object sender, EventArgs e)
    {
      if (mIsResizing) return;
      this.Opacity = 1;
    }

    private void btnMain_MouseLeave(object sender, EventArgs e)
    {
      if (mIsResizing) return;
     this.Opacity = 0.5;
    }

    /// <summary>
    /// Port settings are pushed into mCtrl first, because GetStatus opens the port with them. With
    /// the default color 0, FromArgb gives fully transparent black. When isShowBackcolor is false,
    /// the back color is Transparent.
    /// </summary>
    private void RefreshControls()
    {
      this.mCtrl.PortName = this.mConfig.PortName;
      this.mCtrl.BaudRate = this.mConfig.Baudrate;

      emRelayStatus status = this.GetStatus();

      switch (status)
      {
        case emRelayStatus.ON:
          this.btnMain.Text = this.mConfig.style_RelayOn.buttonText;
          this.btnMain.ForeColor = Color.FromArgb(this.mConfig.style_RelayOn.foreColor);
          this.btnMain.BackColor = this.mConfig.style_RelayOn.isShowBackcolor ? Color.FromArgb(this.mConfig.style_RelayOn.backColor) : Color.Transparent;
          this.btnMain.Font = HelpFunction.GetFontFromString(this.mConfig.style_RelayOn.fontString);

          break;

        case emRelayStatus.OFF:
          this.btnMain.Text = this.mConfig.style_RelayOff.buttonText;
          this.btnMain.ForeColor = Color.FromArgb(this.mConfig.style_RelayOff.foreColor);
          this.btnMain.BackColor = this.mConfig.style_RelayOff.isShowBackcolor ? Color.FromArgb(this.mConfig.style_RelayOff.backColor) : Color.Transparent;
          this.btnMain.Font = HelpFunction.GetFontFromString(this.mConfig.style_RelayOff.fontString);

          break;

        case emRelayStatus.UnKnown:
          this.btnMain.Text = this.mConfig.style_Unknown.buttonText;
          this.btnMain.ForeColor = Color.FromArgb(this.mConfig.style_Unknown.foreColor);
          this.btnMain.BackColor = this.mConfig.style_Unknown.isShowBackcolor ? Color.FromArgb(this.mConfig.style_Unknown.backColor) : Color.Transparent;
          this.btnMain.Font = HelpFunction.GetFontFromString(this.mConfig.style_Unknown.fontString);

          break;

        default:
          break;
      }
      // Size and caption are applied last; the default ButtonSize makes the form 150×30.
      this.Size = this.mConfig.ButtonSize;
      this.Text = this.mConfig.Caption;
 
      this.Refresh();
    }

    // For save to XML file
    private string GetFilename()
    {
      Assembly thisDll = Assembly.GetExecutingAssembly();
      // The file lies beside the running module with the extension changed, so X.exe gives X.cfg.
      string filename = Path.ChangeExtension(thisDll.ManifestModule.FullyQualifiedName, "cfg");
      return filename;
    }

    private bool LoadCfg(XmlReader reader)
    {
      bool ret = false;
      try
      {
        XmlSerializer ser = new XmlSerializer(typeof(Config));
        this.mConfig = (Config)ser.Deserialize(reader);
        ret = true;
      }
      catch (System.Exception)
      {
        // On a deserialization error the defaults are used instead of a partly read config.
        this.mConfig = new Config();
        ret = false;
      }
      return ret;
    }

    private bool LoadCfg()
    {
      string filename = GetFilename();
      if (!File.Exists(filename))
      {
        return false;
      }

      try
      {
        XmlReader reader = XmlReader.Create(filename);
        this.LoadCfg(reader);
        reader.Close();
      }
      catch (System.Exception e)
      {
        string.Format("\n -------Load from XML File {0} Exception-------\n{1}", filename, e.ToString());
        return false;
      }
      return true;
    }

    private bool SaveCfg(XmlWriter writer)
    {
      bool ret = false;
      try
      {
        // Mapping the empty prefix to the empty namespace leaves the xsi and xsd declarations off
        // the root element.
        XmlSerializerNamespaces savens = new XmlSerializerNamespaces();
        savens.Add(String.Empty, String.Empty);
        XmlSerializer ser = new XmlSerializer(typeof(Config));
        ser.Serialize(writer, this.mConfig, savens);
        ret = true;
      }
      catch (System.Exception)
      {
        ret = false;
      }
      return ret;
    }

    private bool SaveCfg()
    {
      string filename = GetFilename();
      bool ret = false;

      if (filename.Length == 0)
      {
        return ret;
      }

      XmlWriterSettings settings = new XmlWriterSettings();
      settings.Indent = true;
      settings.IndentChars = "\t";
      settings.OmitXmlDeclaration = true;
      settings.NewLineOnAttributes = true;
      try
      {
        // Errors creating or closing the file are shown in a message box. Serialization errors are
        // caught inside SaveCfg(writer) and only return false.
        XmlWriter writer = XmlWriter.Create(filename, settings);
        ret = SaveCfg(writer);
        writer.Flush();
        writer.Close();
      }
      catch (System.Exception e)
      {
        MessageBox.Show(string.Format("\n -------Save to XML File {0} Exception-------\n{1}", filename, e.ToString()));
        ret = false;
      }
      return ret;
    }

    private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Saving on every close keeps moves, resizes and lock changes made since the last OK in the
      // settings dialog.
      SaveCfg();
    }

     #region Resize
     /// <summary>
     /// Last screen point of a window drag; mLastDown and mLastRight play the same role for the
     /// height and width handles.
     /// </summary>
     private Point mLastPos;
     private Point mLastDown;
     private Point mLastRight;  
     private bool mIsResizing = false;

     /// <summary>
     /// Changes the height by the vertical screen change since the last event, with a floor of 20.
     /// For example, a height of 41 with the last y 500 and the new y 530 becomes 71. ButtonSize is
     /// updated so that RefreshControls and the saved file keep the new size.
     /// </summary>
     private void btnDown_MouseMove(object sender, MouseEventArgs e)
     {
       if (!mIsResizing) return;
       if (e.Button == System.Windows.Forms.MouseButtons.Left)
       {
         Point pNow = btnDown.PointToScreen(e.Location);
         int y = this.Height + pNow.Y - this.mLastDown.Y;
         this.Height = y < 20 ? 20 : y;
          this.mLastDown = pNow;
         this.mConfig.ButtonSize = this.Size;
       }
     }

     private void btnDown_MouseDown(object sender, MouseEventArgs e)
     {
       // The pressed image is set even outside resize mode, but a drag origin is recorded only
       // inside it.
       this.btnDown.BackgroundImage = global::DaldeTix.Properties.Resources.resize_press_H;
       if (!mIsResizing) return;
       this.mLastDown = btnDown.PointToScreen(e.Location);
     }

     private void btnRight_MouseDown(object sender, MouseEventArgs e)
     {
       this.btnRight.BackgroundImage = global::DaldeTix.Properties.Resources.resize_press_V;
       if (!mIsResizing) return;
       this.mLastRight = btnRight.PointToScreen(e.Location);
     }

     /// <summary>
     /// Same as btnDown_MouseMove for the width, with a floor of 50.
     /// </summary>
     private void btnRight_MouseMove(object sender, MouseEventArgs e)
     {
       if (!mIsResizing) return;
       if (e.Button == System.Windows.Forms.MouseButtons.Left)
       {
         Point pNow = btnRight.PointToScreen(e.Location);
         int x = this.Width + pNow.X - this.mLastRight.X;
         this.Width = x < 50 ? 50 : x;
         this.mLastRight = pNow;
         this.mConfig.ButtonSize = this.Size;
       }
     }

     private void btnDown_MouseUp(object sender, MouseEventArgs e)
     {
       // Restores the hover image set on press.
       this.btnDown.BackgroundImage = global::DaldeTix.Properties.Resources.resize_hover_H;
     }

     private void btnRight_MouseUp(object sender, MouseEventArgs e)
     {
       this.btnRight.BackgroundImage = global::DaldeTix.Properties.Resources.resize_hover_V;
     }
     #endregion

    private void frmMain_Move(object sender, EventArgs e)
    {
      // Also fires for moves made in code; btnMain_MouseDown clears the flag before each click.
      this.misMoving = true;
    }
  }
}
