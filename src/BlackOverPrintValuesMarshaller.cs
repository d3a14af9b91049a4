/*
 * Writes and reads BlackOverPrintValues as a four-byte little-endian integer, and SizeOf returns
 * the fixed 4 that Encode writes.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2; // used
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
    public static class BlackOverPrintValuesMarshaller
    {
        public static int SizeOf(BlackOverPrintValues value) {
            return 4;
        }
        public static void Encode(BinaryWriter toSend, BlackOverPrintValues value,
                                  ConnectionHandler ch) {
            toSend.Write((int) value);
        }
        public static BlackOverPrintValues Decode(BinaryReader data,
                                                  ConnectionHandler ch) {
            // The cast accepts any integer, so an unlisted value such as 5 decodes without error.
            return (BlackOverPrintValues)data.ReadInt32();
        }
    }
}
