/*
 * Same loop as the 802 decoder, except that GetDataMesh yields a collection whose items are all
 * appended with AddRange. Null results are skipped, and exceptions from a single frame are
 * swallowed so the next frame is still parsed.
 */
namespace DaldeTix.Controller.Devices {
    using System;

    internal class ZigBeeDecoderMesh : ZigBeeDecoder {
        public ZigBeeDecoderMesh() {}

        public override void ParseData() {
            try {
                var buffer = ZigBeeHelpFunc.GetValidData(mRawBuffer);
                while (buffer != null) {
                    var parser = new APIDataParser(buffer);
                    if (parser.Valid) {
                        try {
                            var data = parser.GetDataMesh();
                            if (data != null) {
                                mParsedBuffers.AddRange(data);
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
