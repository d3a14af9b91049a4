/*
 * Writes and reads PlotType as a four-byte integer, and SizeOf reports that constant 4.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2; // used
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
    public static class PlotTypeMarshaller
    {
        public static int SizeOf(PlotType value) {
            return 4;
        }
        public static void Encode(BinaryWriter toSend, PlotType value,
                                  ConnectionHandler ch) {
            toSend.Write((int) value);
        }
        public static PlotType Decode(BinaryReader data,
                                      ConnectionHandler ch) {
            // No range check is made here, so an integer such as 3 becomes an unnamed PlotType.
            return (PlotType)data.ReadInt32();
        }
    }
}
