/*
 * Edits a Config in a modal dialog. The constructor fills the combo boxes with every
 * enumDeviceType and enumAction value. It then copies the Config's fields, and its three
 * ViewFormat styles through ShowStyle, into the controls. Each colour is held as a colour button's
 * BackColor, and each font as a font button's Text in "Name,Size,Style" form; the colour and font
 * handlers change these in place. btnOK_Click copies everything back, with SaveStyle reversing
 * ShowStyle, while Cancel leaves the Config untouched.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DaldeTix
{
  /// <summary>
  /// The Setting dialog: shows the Config it is given and, on OK only, writes the edited values
  /// back into it.
  /// </summary>
  public partial class frmSetting : Form
  {
    private Config mConfig;

    public frmSetting(Config config)
    {
      this.InitializeComponent();
      this.mConfig = config;

      foreach (object type in Enum.GetValues(typeof(enumDeviceType)))
      {
        this.cboDeviceType.Items.Add(type);
      }
      foreach (object action in Enum.GetValues(typeof(enumAction)))
      {
        this.cboAction.Items.Add(action);
      }
      this.cboDeviceType.SelectedItem = config.DeviceType;
      this.cboAction.SelectedItem = config.Action;
      // NumericUpDown throws ArgumentOutOfRangeException for a value outside its Minimum and
      // Maximum, so RelayID must be 0 to 255 here.
      this.nudRelayID.Value = config.RelayID;
      this.txtPortName.Text = config.PortName;
      // Likewise Baudrate must lie between 300 and 921600.
      this.nudBaudrate.Value = config.Baudrate;
      this.txtCaption.Text = config.Caption;
      this.ShowStyle(config.style_RelayOn, this.txtOnText, this.btnOnFore, this.btnOnBack, this.chkOnShowBack, this.btnOnFont);
      this.ShowStyle(config.style_RelayOff, this.txtOffText, this.btnOffFore, this.btnOffBack, this.chkOffShowBack, this.btnOffFont);
      this.ShowStyle(config.style_Unknown, this.txtUnknownText, this.btnUnknownFore, this.btnUnknownBack, this.chkUnknownShowBack, this.btnUnknownFont);
    }

    private void ShowStyle(ViewFormat style, TextBox text, Button fore, Button back, CheckBox showBack, Button font)
    {
      text.Text = style.buttonText;
      // Each colour button shows its colour as its own back colour.
      fore.BackColor = Color.FromArgb(style.foreColor);
      back.BackColor = Color.FromArgb(style.backColor);
      showBack.Checked = style.isShowBackcolor;
      font.Text = style.fontString;
    }

    private void SaveStyle(ViewFormat style, TextBox text, Button fore, Button back, CheckBox showBack, Button font)
    {
      style.buttonText = text.Text;
      style.foreColor = fore.BackColor.ToArgb();
      style.backColor = back.BackColor.ToArgb();
      style.isShowBackcolor = showBack.Checked;
      style.fontString = font.Text;
    }

    private void btnColor_Click(object sender, EventArgs e)
    {
      Button button = (Button)sender;
      // Starting the dialog at the button's current colour keeps that colour when the user just
      // confirms.
      this.colorDialog.Color = button.BackColor;
      if (this.colorDialog.ShowDialog(this) == DialogResult.OK)
      {
        button.BackColor = this.colorDialog.Color;
      }
    }

    private void btnFont_Click(object sender, EventArgs e)
    {
      Button button = (Button)sender;
      // The button text must already be a "Name,Size,Style" string, as ShowStyle set it from
      // fontString, or parsing fails.
      this.fontDialog.Font = HelpFunction.GetFontFromString(button.Text);
      if (this.fontDialog.ShowDialog(this) == DialogResult.OK)
      {
        // Written as "Name,Size,Style", the form that HelpFunction.GetFontFromString reads.
        Font font = this.fontDialog.Font;
        // For example, Arial at 9.75 pt, bold and italic, becomes "Arial,9.75,3".
        button.Text = font.Name + "," + font.Size.ToString(CultureInfo.InvariantCulture) + "," + ((int)font.Style).ToString();
      }
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      // Runs before btnOK's DialogResult.OK closes the dialog; the casts rely on the items the
      // constructor selected.
      this.mConfig.DeviceType = (enumDeviceType)this.cboDeviceType.SelectedItem;
      this.mConfig.Action = (enumAction)this.cboAction.SelectedItem;
      this.mConfig.RelayID = (int)this.nudRelayID.Value;
      this.mConfig.PortName = this.txtPortName.Text;
      this.mConfig.Baudrate = (int)this.nudBaudrate.Value;
      this.mConfig.Caption = this.txtCaption.Text;
      this.SaveStyle(this.mConfig.style_RelayOn, this.txtOnText, this.btnOnFore, this.btnOnBack, this.chkOnShowBack, this.btnOnFont);
      this.SaveStyle(this.mConfig.style_RelayOff, this.txtOffText, this.btnOffFore, this.btnOffBack, this.chkOffShowBack, this.btnOffFont);
      this.SaveStyle(this.mConfig.style_Unknown, this.txtUnknownText, this.btnUnknownFore, this.btnUnknownBack, this.chkUnknownShowBack, this.btnUnknownFont);
    }
  }
}
