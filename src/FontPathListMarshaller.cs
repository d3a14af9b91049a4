/*
 * Serializes a list of strings as a 32-bit count followed by each string from StringMarshaller,
 * and reads that layout back in the same order. SizeOf returns 4 for the count plus each string's
 * encoded size, so an empty list takes 4 bytes.
 */
using System.IO;
using System.Collections.Generic;
using Ixvera.Proglibs.Ipc2; // used
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
    public static class FontPathListMarshaller
    {
        public static int SizeOf(List<string> value) {
            int bytes = 4;
            foreach (string elmt in value) {
                bytes += StringMarshaller.SizeOf(elmt);
            }
            return bytes;
        }
        public static void Encode(BinaryWriter toSend, List<string> fontPathList,
                                  ConnectionHandler ch,
                                  IInterfaceBrokers brokers) {
            // The list is copied first, so the count written and the strings encoded come from one
            // snapshot; a null list throws here.
            List<string> vectorTmp = new List<string>(fontPathList);
            int sizeTmp = vectorTmp.Count;
            toSend.Write(sizeTmp);
            foreach (string elmt in vectorTmp) {
                StringMarshaller.Encode(toSend, elmt, ch);
            }
        }
        public static List<string> Decode(BinaryReader data,
                                          ConnectionHandler ch,
                                          IInterfaceBrokers brokers) {
            int size = data.ReadInt32();
            // Only corrupt input gives a negative count; without this check the loop would simply
            // return an empty list.
            if (size < 0) {
                throw new InvalidDataException("Negative element count for 'FontPathList'");
            }
            List<string> vector = new List<string>();
            for (int i = 0; i<size; i++) {
                vector.Add(StringMarshaller.Decode(data, ch));
            }
            return vector;
        }
    }
}
