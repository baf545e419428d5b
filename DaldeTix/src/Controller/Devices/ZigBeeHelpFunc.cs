/*
 * Frames a raw byte stream. GetInvalidData discards everything before the first 126, and
 * GetValidData then cuts one frame whose length comes from the two following bytes and checks it
 * with APIDataParser. Both methods change the passed ArrayList by removing consumed or discarded
 * bytes, so repeated calls walk through the stream. ZigBeeData pairs an address with a payload.
 */
namespace DaldeTix.Controller.Devices {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    using DaldeTix.DigiZigbee;

    public class ZigBeeData {
        public ZigBeeAddress Addr;
        public byte[] Data;

        /// <summary>
        /// Returns and strips the first byte, e.g. {5, 6, 7} returns 5 and leaves {6, 7}. A payload
        /// of one byte or fewer throws, so the last byte is never removed.
        /// </summary>
        public byte RemoveOneByte() {
            if (Data.Length > 1) {
                var firstData = Data[0];
                var newData = new byte[Data.Length - 1];
                Array.Copy(Data, 1, newData, 0, Data.Length - 1);
                Data = newData;
                return firstData;
            }
            else throw new Exception("Empty Dat");
        }

        public override string ToString() {
            var sb = new StringBuilder();
            for (var i = 0; i < Data.Length; i++) {
                sb.AppendFormat("{0} ", Data[i]);
            }

            sb.Append(Addr.Get64BitsAddressShowString());
            sb.AppendLine();

            return sb.ToString();
        }
    }

    internal class ZigBeeHelpFunc {
        /// <summary>
        /// dataLen is bytes 1 and 2 read big-endian, and a frame spans dataLen + 4 bytes, e.g. 126,
        /// 0, 5 needs 9 buffered bytes. With too few bytes it returns null and leaves the frame
        /// buffered for more input. A frame that APIDataParser rejects loses only its leading byte,
        /// and the recursive call resynchronises on the next 126 or empties the list.
        /// </summary>
        public static byte[] GetValidData(ArrayList list) {
            GetInvalidData(list);

            if (list.Count < 3) {
                return null;
            }

            var hByte = (byte)list[1];
            var lByte = (byte)list[2];

            var dataLen = hByte * 256 + lByte;
            if (list.Count < dataLen + 4) {
                return null;
            }

            var rawData = (byte[])list.ToArray(typeof(byte));
            var validData = new byte[dataLen + 4];
            Array.Copy(rawData, validData, dataLen + 4);
            var parser = new APIDataParser(validData);
            if (parser.Valid) {
                list.RemoveRange(0, dataLen + 4);
                return validData;
            }
            else {
                list.RemoveAt(0);
                return GetValidData(list);
            }
        }

        public static byte[] GetInvalidData(ArrayList list) {
            byte[] invalidBuf = null;
            var startByte = (byte)126;
            // ArrayList.IndexOf compares with Equals, so only elements boxed as byte 126 match,
            // and the byte casts need every element to be a byte. Returns the removed bytes, or
            // null when the list is already empty or starts with 126.
            var index = list.IndexOf(startByte);
            if (index == -1) {
                invalidBuf = (byte[])list.ToArray(typeof(byte));
                list.Clear();
            }
            else if (index != 0) {
                invalidBuf = new byte[index];
                list.CopyTo(0, invalidBuf, 0, index);
                list.RemoveRange(0, index);
            }

            return invalidBuf;
        }
    }
}
