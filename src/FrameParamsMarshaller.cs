/*
 * Encodes a FrameParams as its color, render and compression parts back to back, with no presence
 * flags, so all three must be non-null. Decode reads them in the same order into a new
 * FrameParams. SizeOf sums the sizes of the three parts.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2; // used
using Ixvera.Proglibs.Dus; // used for asserts

namespace Ixvera.IFace.Dripi
{
    public static class FrameParamsMarshaller
    {
        public static int SizeOf(FrameParams value) {
            int bytes = 0;
            bytes += FrameColorParamsMarshaller.SizeOf(value.ColorParams);
            bytes += RenderParamsMarshaller.SizeOf(value.RenderParams);
            // The parts are passed on unchecked; CompressParamsMarshaller.SizeOf reads fields of
            // its argument, so a null CompressParams throws there.
            bytes += CompressParamsMarshaller.SizeOf(value.CompressParams);
            return bytes;
        }
        public static void Encode(BinaryWriter toSend, FrameParams item,
                                  ConnectionHandler ch,
                                  IInterfaceBrokers brokers) {
            FrameColorParams colorParamsTmp = item.ColorParams;
            // Each part is asserted non-null before encoding, because this layout has no way to
            // mark a missing part.
            Dus.Assert(colorParamsTmp != null, "Marshalling error: Non-optional element 'item.ColorParams' in struct 'FrameParams' is null!");
            FrameColorParamsMarshaller.Encode(toSend, colorParamsTmp, ch, brokers);
            RenderParams renderParamsTmp = item.RenderParams;
            Dus.Assert(renderParamsTmp != null, "Marshalling error: Non-optional element 'item.RenderParams' in struct 'FrameParams' is null!");
            RenderParamsMarshaller.Encode(toSend, renderParamsTmp, ch, brokers);
            CompressParams compressParamsTmp = item.CompressParams;
            Dus.Assert(compressParamsTmp != null, "Marshalling error: Non-optional element 'item.CompressParams' in struct 'FrameParams' is null!");
            CompressParamsMarshaller.Encode(toSend, compressParamsTmp, ch, brokers);
        }
        public static FrameParams Decode(BinaryReader data,
                                         ConnectionHandler ch,
                                         IInterfaceBrokers brokers) {
            // Object initializers assign in written order, which keeps the reads matched to the
            // order Encode writes the parts.
            return new FrameParams {
                ColorParams = FrameColorParamsMarshaller.Decode(data, ch, brokers),
                RenderParams = RenderParamsMarshaller.Decode(data, ch, brokers),
                CompressParams = CompressParamsMarshaller.Decode(data, ch, brokers),
            };
        }
    }
}
