/*
 * Pairs a device identifier, taken from the given ObjectID through Clone, with an integer array
 * that the constructor leaves unset.
 */
using DaldeTix.Data;
using System.Windows.Forms;

namespace DaldeTix {
    public class EncoderData {
        public ObjectID DeviceID;
        public int[] Value;
        public EncoderData(ObjectID id) {
            this.DeviceID = id.Clone();
        }
    }
}
