/*
 * Moves TrapJoinStyle through the stream as a four-byte integer, and SizeOf gives that fixed width
 * of 4.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2; // used
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
    public static class TrapJoinStyleMarshaller
    {
        public static int SizeOf(TrapJoinStyle value) {
            return 4;
        }
        public static void Encode(BinaryWriter toSend, TrapJoinStyle value,
                                  ConnectionHandler ch) {
            toSend.Write((int) value);
        }
        public static TrapJoinStyle Decode(BinaryReader data,
                                           ConnectionHandler ch) {
            // The cast accepts out-of-range integers such as 3, which produce an unnamed
            // TrapJoinStyle.
            return (TrapJoinStyle)data.ReadInt32();
        }
    }
}
