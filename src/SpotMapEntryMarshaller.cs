using System.IO;
using Ixvera.Proglibs.Dus;
using Ixvera.Proglibs.Ipc2;
/// <summary>
/// SpotMapEntry.
/// </summary>

namespace Ixvera.IFace.Dripi
{
    /// <summary>
    /// Static methods for SpotMapEntry - Size, Encode, Decode
    /// </summary>
    static public class SpotMapEntryMarshaller
    {

        /// <summary>
        /// Returns the size of the marshalled value.
        /// </summary>
        ///
        /// <returns>The size</returns>
        static public int SizeOf(SpotMapEntry value)
        {
            // The size depends only on the two string encodings and has no flag bytes, because
            // neither field is optional.
            int size = 0;
            // string
            size += StringMarshaller.SizeOf(value.Spot);

            // string
            size += StringMarshaller.SizeOf(value.Name);
            return size;
        }

        /// <summary>
        /// Takes a blob and encodes it in the supplied buffer
        /// </summary>
        static public void Encode(BinaryWriter toSend, SpotMapEntry item, ConnectionHandler ch, IInterfaceBrokers brokers)
        {
            // Spot is written before Name, and Decode reads them back in that order.
            StringMarshaller.Encode(toSend, item.Spot, ch);
            StringMarshaller.Encode(toSend, item.Name, ch);
        }

        /// <summary>
        /// Takes an encoded buffer and decodes it into the value
        /// </summary>
        static public SpotMapEntry Decode(BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers)
        {
            SpotMapEntry item = new SpotMapEntry();
            item.Spot = StringMarshaller.Decode(data, ch);

            item.Name = StringMarshaller.Decode(data, ch);
            return item;
        }

    }
}
