/*
 * Serializes a list of PlotCommand as a 32-bit count followed by each command from
 * PlotCommandMarshaller, and Decode restores the list in the same order. SizeOf adds 4 for the
 * count to every command's size, so three commands cost 4 plus their three sizes.
 */
using System.IO;
using System.Collections.Generic;
using Ixvera.Proglibs.Ipc2; // used
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
    public static class PlotCommandListMarshaller
    {
        public static int SizeOf(List<PlotCommand> value) {
            int bytes = 4;
            foreach (PlotCommand elmt in value) {
                bytes += PlotCommandMarshaller.SizeOf(elmt);
            }
            return bytes;
        }
        public static void Encode(BinaryWriter toSend, List<PlotCommand> plotCommandList,
                                  ConnectionHandler ch,
                                  IInterfaceBrokers brokers) {
            // The copy fixes the count and the elements together, so both describe the same list;
            // a null list throws here.
            List<PlotCommand> vectorTmp = new List<PlotCommand>(plotCommandList);
            int sizeTmp = vectorTmp.Count;
            toSend.Write(sizeTmp);
            foreach (PlotCommand elmt in vectorTmp) {
                PlotCommandMarshaller.Encode(toSend, elmt, ch, brokers);
            }
        }
        public static List<PlotCommand> Decode(BinaryReader data,
                                               ConnectionHandler ch,
                                               IInterfaceBrokers brokers) {
            int size = data.ReadInt32();
            // A negative count signals a malformed stream and throws, rather than letting the loop
            // quietly produce an empty list.
            if (size < 0) {
                throw new InvalidDataException("Negative element count for 'PlotCommandList'");
            }
            List<PlotCommand> vector = new List<PlotCommand>();
            for (int i = 0; i<size; i++) {
                vector.Add(PlotCommandMarshaller.Decode(data, ch, brokers));
            }
            return vector;
        }
    }
}
