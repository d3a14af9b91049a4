/*
 * Serializes a list of PlacedObject as a 32-bit count followed by each object from
 * PlacedObjectMarshaller, and Decode reads the same layout back in the same order. SizeOf is 4 for
 * the count plus each object's size, so an empty list is 4 bytes.
 */
using System.IO;
using System.Collections.Generic;
using Ixvera.Proglibs.Ipc2; // used
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
    public static class PlacedObjectListMarshaller
    {
        /// <summary>
        /// value must not be null, since the foreach dereferences it.
        /// </summary>
        public static int SizeOf(List<PlacedObject> value) {
            int bytes = 4;
            foreach (PlacedObject elmt in value) {
                bytes += PlacedObjectMarshaller.SizeOf(elmt);
            }
            return bytes;
        }
        public static void Encode(BinaryWriter toSend, List<PlacedObject> placedObjectList,
                                  ConnectionHandler ch,
                                  IInterfaceBrokers brokers) {
            // A copy is encoded, so the count written matches the objects iterated even if the
            // caller's list changes later.
            List<PlacedObject> vectorTmp = new List<PlacedObject>(placedObjectList);
            int sizeTmp = vectorTmp.Count;
            toSend.Write(sizeTmp);
            foreach (PlacedObject elmt in vectorTmp) {
                PlacedObjectMarshaller.Encode(toSend, elmt, ch, brokers);
            }
        }
        public static List<PlacedObject> Decode(BinaryReader data,
                                                ConnectionHandler ch,
                                                IInterfaceBrokers brokers) {
            int size = data.ReadInt32();
            // A negative count can only come from bad data; rejecting it keeps a corrupt stream
            // from decoding as an empty list.
            if (size < 0) {
                throw new InvalidDataException("Negative element count for 'PlacedObjectList'");
            }
            List<PlacedObject> vector = new List<PlacedObject>();
            for (int i = 0; i<size; i++) {
                vector.Add(PlacedObjectMarshaller.Decode(data, ch, brokers));
            }
            return vector;
        }
    }
}
