/*
 * Drains mRawBuffer frame by frame through ZigBeeHelpFunc.GetValidData until no complete frame
 * remains. Each valid frame is converted with GetData802, and non-null results are added to
 * mParsedBuffers. A failure on one frame is swallowed and the loop moves on, while an exception
 * outside that inner block ends parsing.
 */
namespace DaldeTix.Controller.Devices {
    using System;

    internal class ZigBeeDecoder802 : ZigBeeDecoder {
        public ZigBeeDecoder802() {}

        public override void ParseData() {
            try {
                var buffer = ZigBeeHelpFunc.GetValidData(mRawBuffer);
                while (buffer != null) {
                    var parser = new APIDataParser(buffer);
                    if (parser.Valid) {
                        try {
                            var data = parser.GetData802();
                            if (data != null) {
                                mParsedBuffers.Add(data);
                            }
                        }
                        catch { }
                    }

                    buffer = ZigBeeHelpFunc.GetValidData(mRawBuffer);
                }
            }
            catch (Exception) { }
        }
    }
}
