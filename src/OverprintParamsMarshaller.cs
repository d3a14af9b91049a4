using System;
using System.IO;
using Ixvera.Proglibs.Dus;
using Ixvera.Proglibs.Ipc2;
/// <summary>
/// OverprintParms.
/// </summary>

namespace Ixvera.IFace.Dripi
{
    /// <summary>
    /// Static methods for OverprintParams - Size, Encode, Decode
    /// </summary>
    static public class OverprintParamsMarshaller
    {

        /// <summary>
        /// Returns the size of the marshalled value.
        /// </summary>
        ///
        /// <returns>The size</returns>
        static public int SizeOf(OverprintParams value)
        {
            // Each field's size comes from its own marshaller. Nothing is optional here, so there
            // are no flag bytes.
            int size = 0;
            // bool
            size += BoolMarshaller.SizeOf(value.OverprintSimulation);

            // Enum
            size += BlackOverPrintValuesMarshaller.SizeOf(value.BlackTextOverprint);

            // bool
            size += BoolMarshaller.SizeOf(value.BlackLineartOverprint);

            // bool
            size += BoolMarshaller.SizeOf(value.WhiteTextKnockout);
            return size;
        }

        /// <summary>
        /// Takes a blob and encodes it in the supplied buffer
        /// </summary>
        static public void Encode(BinaryWriter toSend, OverprintParams item, ConnectionHandler ch, IInterfaceBrokers brokers)
        {
            // The wire order is simulation, black text, black line art, then white text knockout.
            // Decode must read them in this order.
            BoolMarshaller.Encode(toSend, item.OverprintSimulation, ch);
            BlackOverPrintValuesMarshaller.Encode(toSend, item.BlackTextOverprint, ch);
            BoolMarshaller.Encode(toSend, item.BlackLineartOverprint, ch);
            BoolMarshaller.Encode(toSend, item.WhiteTextKnockout, ch);
        }

        /// <summary>
        /// Takes an encoded buffer and decodes it into the value
        /// </summary>
        static public OverprintParams Decode(BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers)
        {
            OverprintParams item = new OverprintParams();
            // Each decoded field overwrites the default from the constructor.
            item.OverprintSimulation = BoolMarshaller.Decode(data, ch);
            item.BlackTextOverprint = BlackOverPrintValuesMarshaller.Decode(data, ch);

            item.BlackLineartOverprint = BoolMarshaller.Decode(data, ch);

            item.WhiteTextKnockout = BoolMarshaller.Decode(data, ch);
            return item;
        }

    }
}
