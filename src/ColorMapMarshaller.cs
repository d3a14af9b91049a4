/*
 * Serializes a list of ColorMapEntry as a 32-bit count followed by each entry from
 * ColorMapEntryMarshaller, and Decode reads that layout back in the same order. SizeOf adds 4
 * bytes for the count to the sum of the entry sizes.
 */
using System.IO;
using System.Collections.Generic;
using Ixvera.Proglibs.Ipc2; // used
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
    public static class ColorMapMarshaller
    {
        public static int SizeOf(List<ColorMapEntry> value) {
            // This covers the count prefix, so an empty list measures 4 bytes; a null list throws
            // in the foreach.
            int bytes = 4;
            foreach (ColorMapEntry elmt in value) {
                bytes += ColorMapEntryMarshaller.SizeOf(elmt);
            }
            return bytes;
        }
        public static void Encode(BinaryWriter toSend, List<ColorMapEntry> colorMap,
                                  ConnectionHandler ch,
                                  IInterfaceBrokers brokers) {
            // Encoding works from a copy, so the count written and the entries that follow come
            // from one snapshot; a null list throws here.
            List<ColorMapEntry> vectorTmp = new List<ColorMapEntry>(colorMap);
            int sizeTmp = vectorTmp.Count;
            toSend.Write(sizeTmp);
            foreach (ColorMapEntry elmt in vectorTmp) {
                ColorMapEntryMarshaller.Encode(toSend, elmt, ch, brokers);
            }
        }
        public static List<ColorMapEntry> Decode(BinaryReader data,
                                                 ConnectionHandler ch,
                                                 IInterfaceBrokers brokers) {
            int size = data.ReadInt32();
            // Only malformed input gives a negative count; without this check the loop would skip
            // and return an empty list, hiding the error.
            if (size < 0) {
                throw new InvalidDataException("Negative element count for 'ColorMap'");
            }
            List<ColorMapEntry> vector = new List<ColorMapEntry>();
            for (int i = 0; i<size; i++) {
                vector.Add(ColorMapEntryMarshaller.Decode(data, ch, brokers));
            }
            return vector;
        }
    }
}
