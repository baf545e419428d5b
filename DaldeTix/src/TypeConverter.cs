/*
 * Converts between raw character strings and the Text, Dec or Hex forms shown to the user, and
 * turns those forms into byte arrays. ToViewString renders each character as a space-terminated
 * decimal or hex code. ToAnsiString and GetInstanceData parse these forms back, either into a
 * string or into bytes. The parsers split on separators and show a message box at the first
 * malformed token. They stop at the first malformed or out-of-range token and keep only the values
 * read before it.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DaldeTix.Data;

namespace DaldeTix {
    public class TypeConverter {
        /// <summary>
        /// An empty input or a format outside the three cases yields an empty string.
        /// </summary>
        public static String ToViewString(String ansiString, emDataFormat type) {
            if (ansiString.Length == 0) {
                return "";
            }

            String ret = "";
            switch (type) {
                case emDataFormat.Text:
                    ret = ansiString;
                    break;
                case emDataFormat.Dec:
                    ret = AnsiToDecString(ansiString);
                    break;
                case emDataFormat.Hex:
                    ret = AnsiToHexString(ansiString);
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Each character becomes at least two uppercase hex digits plus a space, so "AB" becomes
        /// "41 42 ".
        /// </summary>
        private static String AnsiToHexString(String str) {
            string retStr = "";
            for (int i = 0; i < str.Length; i++) {
                retStr = retStr + String.Format("{0:X2}", Convert.ToInt32(str[i])) + " ";
            }
            return retStr;
        }

        /// <summary>
        /// The D2 format pads to two digits, so "A\a" becomes "65 07 ".
        /// </summary>
        private static String AnsiToDecString(String str) {
            string retStr = "";
            for (int i = 0; i < str.Length; i++) {
                retStr = retStr + String.Format("{0:D2}", Convert.ToInt32(str[i])) + " ";
            }
            return retStr;
        }

        public static String ToAnsiString(String viewString, emDataFormat type) {
            if (viewString == null || viewString.Length == 0) {
                return "";
            }
            // In Dec and Hex modes the input is made to end in a space before splitting. Text
            // input is returned unchanged.
            if (viewString[viewString.Length - 1] != ' '
                                && type != emDataFormat.Text) {
                viewString += " ";
            }
            string retStr = "";
            switch (type) {
                case emDataFormat.Text:
                    retStr = viewString;
                    break;
                case emDataFormat.Dec:
                    retStr = DecToAnsiString(viewString);
                    break;
                case emDataFormat.Hex:
                    retStr = HexToAnsiString(viewString);
                    break;
            }
            return retStr;
        }

        static String DecToAnsiString(String decStr) {
            String retStr = "";
            // The separators here also include 'w' and 'W', which the GetBytesFrom parsers do not
            // split on.
            String[] splitStr = HelpFunction.SplitString(decStr, ' ', ',', '\r', '\n', '\t', 'w', 'W');
            for (int i = 0; i < splitStr.Length; i++) {
                int value = 0;
                try {
                    value = Convert.ToInt32(splitStr[i]);
                } catch (Exception ex) {
                    MessageBox.Show(ex.Message);
                    break;
                }

                // Any value outside 0-255 stops parsing, so that token and all following tokens are
                // dropped.
                if (value < 0 || value > 255) {
                    break;
                }
                // Convert.ToChar uses the value as a character code, so "65 66 " parses back to
                // "AB", reversing AnsiToDecString.
                retStr += Convert.ToChar(value);

            }
            return retStr;
        }

        static String HexToAnsiString(String hexStr) {
            String retStr = "";
            // The separator set matches DecToAnsiString, and tokens are read as base 16, so "41
            // 42" yields "AB".
            String[] splitStr = HelpFunction.SplitString(hexStr, ' ', ',', '\r', '\n', '\t', 'w', 'W');
            for (int i = 0; i < splitStr.Length; i++) {
                int value = 0;
                try {
                    value = Convert.ToInt32(splitStr[i], 16);
                } catch (Exception ex) {
                    MessageBox.Show(ex.Message);
                    // As in the decimal path, a malformed hex token ends parsing and keeps only
                    // the bytes before it.
                    break;
                }

                if (value > 255) {
                    break;
                }
                retStr += Convert.ToChar(value);
            }
            return retStr;
        }

        /// <summary>
        /// 実行時のコマンドデータ
        /// </summary>
        public static byte[] GetInstanceData(String str, emDataFormat format) {
            // A format outside the three cases returns this empty array.
            byte[] buf = new byte[0];

            switch (format) {
                case emDataFormat.Text:
                    // Text lines are sent with "\r" as the line terminator.
                    buf = GetBytesFromTextString(str, "\r");
                    break;
                case emDataFormat.Dec:
                    buf = GetBytesFromDecString(str);
                    break;
                case emDataFormat.Hex:
                    buf = GetBytesFromHexString(str);
                    break;
            }
            return buf;
        }

        /// <summary>
        /// This follows the same parsing and stopping rules as HexToAnsiString, but collects bytes
        /// and does not split on 'w' or 'W'.
        /// </summary>
        public static byte[] GetBytesFromHexString(String hexStr) {
            ArrayList retList = new ArrayList();

            String[] splitStr = HelpFunction.SplitString(hexStr, ' ', ',', '\r', '\n', '\t');
            for (int i = 0; i < splitStr.Length; i++) {
                int value = 0;
                try {
                    value = Convert.ToInt32(splitStr[i], 16);
                } catch (Exception ex) {
                    MessageBox.Show(ex.Message);
                    break;
                }

                if (value > 255) {
                    break;
                }

                retList.Add((byte)value);
            }

            // The ArrayList holds boxed bytes, and ToArray(typeof(byte)) unboxes them into a
            // byte[].
            return (byte[])retList.ToArray(typeof(byte));
        }

        /// <summary>
        /// Tokens are read as decimal and must lie in 0-255, so "65,66 300 67" yields {65, 66}.
        /// </summary>
        public static byte[] GetBytesFromDecString(String decStr) {
            ArrayList retList = new ArrayList();

            String[] splitStr = HelpFunction.SplitString(decStr, ' ', ',', '\r', '\n', '\t');
            for (int i = 0; i < splitStr.Length; i++) {
                int value = 0;
                try {
                    value = Convert.ToInt32(splitStr[i]);
                } catch (Exception ex) {
                    MessageBox.Show(ex.Message);
                    break;
                }
                if (value < 0 || value > 255) {
                    break;
                }
                retList.Add((byte)value);
            }

            return (byte[])retList.ToArray(typeof(byte));
        }

        public static byte[] GetBytesFromTextString(String str, String cr) {
            // Order matters: "\r\n" must collapse first, or it would become two terminators. With
            // cr "\r", "a\r\nb\nc" becomes "a\rb\rc".
            str = str.Replace("\r\n", "\r");
            str = str.Replace("\n", "\r");
            str = str.Replace("\r", cr);

            // ISO-8859-1 maps characters 0-255 one-to-one onto bytes of the same value.
            Encoding enc = Encoding.GetEncoding("iso-8859-1");
            byte[] bytArr = enc.GetBytes(str);

            return bytArr;
        }
    }
}
