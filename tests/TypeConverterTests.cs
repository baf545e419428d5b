/*
 * Checks the static conversions between raw strings, their Hex, Dec or Text view strings, and the
 * command bytes sent to a board. Hex and Dec tokens may be separated by spaces, commas, tabs or
 * line breaks. The first token outside the byte range stops the conversion, and the bytes before
 * it are kept.
 */
using System.Windows.Forms;
using DaldeTix;
using DaldeTix.Data;
using Xunit;

namespace DaldeTix.Tests
{
  public class TypeConverterTests
  {
    [Fact]
    public void ViewStringsConvertBothWaysInEachFormat()
    {
      Assert.Equal("41 42 ", TypeConverter.ToViewString("AB", emDataFormat.Hex));
      // Each Dec value is written with at least two digits and a trailing space, so 7 becomes "07
      // " and 200 stays "200 ".
      Assert.Equal("65 07 200 ", TypeConverter.ToViewString("A\u0007\u00c8", emDataFormat.Dec));
      Assert.Equal("AB", TypeConverter.ToViewString("AB", emDataFormat.Text));

      Assert.Equal("AB", TypeConverter.ToAnsiString("41 42", emDataFormat.Hex));
      Assert.Equal("A\u0007\u00c8", TypeConverter.ToAnsiString("65,7\r\n200", emDataFormat.Dec));
      // Text mode leaves the string as typed, even when it looks like hex.
      Assert.Equal("41 42", TypeConverter.ToAnsiString("41 42", emDataFormat.Text));
    }

    [Fact]
    public void InstanceDataGivesTheCommandBytes()
    {
      // Hex tokens may be lower case, as "0a" gives 10.
      Assert.Equal(new byte[] { 254, 1, 10 }, TypeConverter.GetInstanceData("FE 01,0a", emDataFormat.Hex));
      Assert.Equal(new byte[] { 254, 24 }, TypeConverter.GetInstanceData(" 254\t24 ", emDataFormat.Dec));
      // Every line break becomes a carriage return.
      Assert.Equal(new byte[] { 97, 13, 98, 13, 99 }, TypeConverter.GetInstanceData("a\r\nb\nc", emDataFormat.Text));
    }

    [Fact]
    public void AValueOutsideTheByteRangeStopsTheConversion()
    {
      // 256, 0x100, 300, 0x1FF and -1 each lie outside 0 to 255, so only the value before them
      // survives.
      Assert.Equal("A", TypeConverter.ToAnsiString("65 256 66", emDataFormat.Dec));
      Assert.Equal("A", TypeConverter.ToAnsiString("41 100 42", emDataFormat.Hex));
      Assert.Equal(new byte[] { 1 }, TypeConverter.GetInstanceData("1 300 2", emDataFormat.Dec));
      Assert.Equal(new byte[] { 1 }, TypeConverter.GetInstanceData("01 1FF 02", emDataFormat.Hex));
      Assert.Equal("A", TypeConverter.ToAnsiString("65 -1 66", emDataFormat.Dec));
      Assert.Equal(new byte[] { 1 }, TypeConverter.GetInstanceData("1 -1 2", emDataFormat.Dec));
    }

    [Fact]
    public void AMalformedDecimalTokenIsShownAndStopsTheCommandData()
    {
      // The converter shows the parse error in a message box; a timer answers it.
      bool shown = false;
      // The message box holds GetInstanceData until it closes. For that reason the check runs from
      // a timer whose ticks are handled while the box is open; the timer finds the box by its type
      // name and closes it. Only the 1 before "x" is kept.
      Timer timer = new Timer();
      timer.Interval = 100;
      timer.Tick += delegate
      {
        foreach (Form open in Application.OpenForms)
        {
          if (open.GetType().Name == "MessageBoxForm")
          {
            shown = true;
            open.Close();
            break;
          }
        }
      };
      timer.Start();
      try
      {
        Assert.Equal(new byte[] { 1 }, TypeConverter.GetInstanceData("1 x 2", emDataFormat.Dec));
        Assert.True(shown);
      }
      finally
      {
        timer.Dispose();
      }
    }
  }
}
