/*
 * Serializes a list of SpotTableEntry as a 32-bit count followed by each entry from
 * SpotTableEntryMarshaller, and Decode reads that layout back in the same order. SizeOf counts 4
 * bytes for the prefix plus each entry's size, so an empty table is 4 bytes long.
 */
using System.IO;
using System.Collections.Generic;
using Ixvera.Proglibs.Ipc2; // used
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
    public static class SpotTableMarshaller
    {
        public static int SizeOf(List<SpotTableEntry> value) {
            int bytes = 4;
            foreach (SpotTableEntry elmt in value) {
                bytes += SpotTableEntryMarshaller.SizeOf(elmt);
            }
            return bytes;
        }
        public static void Encode(BinaryWriter toSend, List<SpotTableEntry> spotTable,
                                  ConnectionHandler ch,
                                  IInterfaceBrokers brokers) {
            // Snapshotting the list makes the count written agree with the entries encoded after
            // it; a null list throws here.
            List<SpotTableEntry> vectorTmp = new List<SpotTableEntry>(spotTable);
            int sizeTmp = vectorTmp.Count;
            toSend.Write(sizeTmp);
            foreach (SpotTableEntry elmt in vectorTmp) {
                SpotTableEntryMarshaller.Encode(toSend, elmt, ch, brokers);
            }
        }
        public static List<SpotTableEntry> Decode(BinaryReader data,
                                                  ConnectionHandler ch,
                                                  IInterfaceBrokers brokers) {
            int size = data.ReadInt32();
            // A negative count is rejected as malformed input; otherwise the loop would skip it
            // and return an empty table.
            if (size < 0) {
                throw new InvalidDataException("Negative element count for 'SpotTable'");
            }
            List<SpotTableEntry> vector = new List<SpotTableEntry>();
            for (int i = 0; i<size; i++) {
                vector.Add(SpotTableEntryMarshaller.Decode(data, ch, brokers));
            }
            return vector;
        }
    }
}
