using System;
using System.Drawing;
using System.Globalization;

namespace DaldeTix
{
  public static class HelpFunction
  {
    /// <summary>
    /// Reads a "Name,Size,Style" string, such as "Arial,9,0", where Style is the FontStyle number.
    /// </summary>
    public static Font GetFontFromString(string fontString)
    {
      string[] parts = SplitString(fontString, ',');
      float size = float.Parse(parts[1], CultureInfo.InvariantCulture);
      FontStyle style = (FontStyle)int.Parse(parts[2], CultureInfo.InvariantCulture);
      return new Font(parts[0], size, style);
    }

    /// <summary>
    /// Splits on any of the separators and drops the empty pieces.
    /// </summary>
    public static string[] SplitString(string str, params char[] separators)
    {
      return str.Split(separators, StringSplitOptions.RemoveEmptyEntries);
    }
  }
}
