using System.Collections.Generic;
using System.IO;
using Ixvera.Proglibs.Dus;
using Ixvera.Proglibs.Ipc2;
/// <summary>
/// SpotTableEntry.
/// </summary>

namespace Ixvera.IFace.Dripi
{
    /// <summary>
    /// Static methods for SpotTableEntry - Size, Encode, Decode
    /// </summary>
    static public class SpotTableEntryMarshaller
    {

        /// <summary>
        /// Returns the size of the marshalled value.
        /// </summary>
        ///
        /// <returns>The size</returns>
        static public int SizeOf(SpotTableEntry value)
        {
            int size = 0;
            // string
            size += StringMarshaller.SizeOf(value.Spot);

            // List
            size += TintCurveMarshaller.SizeOf(value.Tint);
            return size;
        }

        /// <summary>
        /// Takes a blob and encodes it in the supplied buffer
        /// </summary>
        static public void Encode(BinaryWriter toSend, SpotTableEntry item, ConnectionHandler ch, IInterfaceBrokers brokers)
        {
            StringMarshaller.Encode(toSend, item.Spot, ch);
            // A null Tint fails the assertion. An empty list is valid and is encoded as a curve
            // with no values.
            List<int> tint = item.Tint;
            Dus.Assert(tint != null, "Marshalling error: Non-optional element 'item.Tint' in struct 'SpotTableEntry' is null!", "DUS", "C:\\agent01\\_work\\5\\b\\Release_x64\\interfaces\\InterMediates\\dripi.ifcodegen\\generated\\cs2\\dripi\\csharp2\\src\\SpotTableEntryMarshaller.cs", 34, "Encode");
            TintCurveMarshaller.Encode(toSend, tint, ch, brokers);
        }

        /// <summary>
        /// Takes an encoded buffer and decodes it into the value
        /// </summary>
        static public SpotTableEntry Decode(BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers)
        {
            SpotTableEntry item = new SpotTableEntry();
            item.Spot = StringMarshaller.Decode(data, ch);

            // The curve is taken from the decoded data, replacing the empty default list.
            item.Tint = TintCurveMarshaller.Decode(data, ch, brokers);
            return item;
        }

    }
}
