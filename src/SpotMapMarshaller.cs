/*
 * Serializes a list of SpotMapEntry as a 32-bit count followed by each entry from
 * SpotMapEntryMarshaller, and Decode reads them back in the order written. SizeOf totals 4 for the
 * count and each entry's size, so an empty map takes 4 bytes.
 */
using System.IO;
using System.Collections.Generic;
using Ixvera.Proglibs.Ipc2; // used
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
    public static class SpotMapMarshaller
    {
        public static int SizeOf(List<SpotMapEntry> value) {
            int bytes = 4;
            foreach (SpotMapEntry elmt in value) {
                bytes += SpotMapEntryMarshaller.SizeOf(elmt);
            }
            return bytes;
        }
        public static void Encode(BinaryWriter toSend, List<SpotMapEntry> spotMap,
                                  ConnectionHandler ch,
                                  IInterfaceBrokers brokers) {
            // Encoding iterates a copy, keeping the written count equal to the number of entries
            // that follow; a null list throws here.
            List<SpotMapEntry> vectorTmp = new List<SpotMapEntry>(spotMap);
            int sizeTmp = vectorTmp.Count;
            toSend.Write(sizeTmp);
            foreach (SpotMapEntry elmt in vectorTmp) {
                SpotMapEntryMarshaller.Encode(toSend, elmt, ch, brokers);
            }
        }
        public static List<SpotMapEntry> Decode(BinaryReader data,
                                                ConnectionHandler ch,
                                                IInterfaceBrokers brokers) {
            int size = data.ReadInt32();
            // A negative count only arises from corrupt data, and throwing stops it from decoding
            // as an empty map.
            if (size < 0) {
                throw new InvalidDataException("Negative element count for 'SpotMap'");
            }
            List<SpotMapEntry> vector = new List<SpotMapEntry>();
            for (int i = 0; i<size; i++) {
                vector.Add(SpotMapEntryMarshaller.Decode(data, ch, brokers));
            }
            return vector;
        }
    }
}
