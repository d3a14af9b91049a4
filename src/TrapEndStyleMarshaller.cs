/*
 * Writes TrapEndStyle as a four-byte integer and reads it back, and SizeOf always returns 4.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2; // used
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
    public static class TrapEndStyleMarshaller
    {
        public static int SizeOf(TrapEndStyle value) {
            return 4;
        }
        public static void Encode(BinaryWriter toSend, TrapEndStyle value,
                                  ConnectionHandler ch) {
            toSend.Write((int) value);
        }
        public static TrapEndStyle Decode(BinaryReader data,
                                          ConnectionHandler ch) {
            // No validation is done here, so a value such as 2 yields an unnamed TrapEndStyle.
            return (TrapEndStyle)data.ReadInt32();
        }
    }
}
