/*
 * Serializes a list of integers as a 32-bit count followed by each value from IntMarshaller, and
 * Decode reads them back in the same order. SizeOf adds 4 for the count to the encoded size of
 * every value.
 */
using System.IO;
using System.Collections.Generic;
using Ixvera.Proglibs.Ipc2; // used
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
    public static class TintCurveMarshaller
    {
        public static int SizeOf(List<int> value) {
            int bytes = 4;
            foreach (int elmt in value) {
                bytes += IntMarshaller.SizeOf(elmt);
            }
            return bytes;
        }
        public static void Encode(BinaryWriter toSend, List<int> tintCurve,
                                  ConnectionHandler ch,
                                  IInterfaceBrokers brokers) {
            // Encoding works on a copy, so the count and the values come from one snapshot; a null
            // list throws here.
            List<int> vectorTmp = new List<int>(tintCurve);
            int sizeTmp = vectorTmp.Count;
            toSend.Write(sizeTmp);
            foreach (int elmt in vectorTmp) {
                IntMarshaller.Encode(toSend, elmt, ch);
            }
        }
        public static List<int> Decode(BinaryReader data,
                                       ConnectionHandler ch,
                                       IInterfaceBrokers brokers) {
            int size = data.ReadInt32();
            // A negative count means corrupt data, and it throws instead of decoding as an empty
            // curve.
            if (size < 0) {
                throw new InvalidDataException("Negative element count for 'TintCurve'");
            }
            List<int> vector = new List<int>();
            for (int i = 0; i<size; i++) {
                vector.Add(IntMarshaller.Decode(data, ch));
            }
            return vector;
        }
    }
}
