/*
 * Sends TrapPlacement as a four-byte integer and reads it back, and SizeOf reports a fixed width
 * of 4.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2; // used
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
    public static class TrapPlacementMarshaller
    {
        public static int SizeOf(TrapPlacement value) {
            return 4;
        }
        public static void Encode(BinaryWriter toSend, TrapPlacement value,
                                  ConnectionHandler ch) {
            toSend.Write((int) value);
        }
        public static TrapPlacement Decode(BinaryReader data,
                                           ConnectionHandler ch) {
            // There is no range check, so an integer such as 4 decodes as an unnamed
            // TrapPlacement.
            return (TrapPlacement)data.ReadInt32();
        }
    }
}
