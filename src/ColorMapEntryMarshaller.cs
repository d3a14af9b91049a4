using System.IO;
using Ixvera.Proglibs.Dus;
using Ixvera.Proglibs.Ipc2;
/// <summary>
/// ColorMapEntry.
/// </summary>

namespace Ixvera.IFace.Dripi
{
    /// <summary>
    /// Static methods for ColorMapEntry - Size, Encode, Decode
    /// </summary>
    static public class ColorMapEntryMarshaller
    {

        /// <summary>
        /// Returns the size of the marshalled value.
        /// </summary>
        ///
        /// <returns>The size</returns>
        static public int SizeOf(ColorMapEntry value)
        {
            int size = 0;
            // Struct, Optional:
            size += 1 + (value.RgbColor == null ? 0 : RgbMarshaller.SizeOf(value.RgbColor));

            // Struct, Optional:
            size += 1 + (value.CmykColor == null ? 0 : CmykMarshaller.SizeOf(value.CmykColor));

            // double
            size += DoubleMarshaller.SizeOf(value.Tolerance);

            // string
            size += StringMarshaller.SizeOf(value.Name);
            return size;
        }

        /// <summary>
        /// Takes a blob and encodes it in the supplied buffer
        /// </summary>
        static public void Encode(BinaryWriter toSend, ColorMapEntry item, ConnectionHandler ch, IInterfaceBrokers brokers)
        {
            // Each optional colour is written as a bool flag followed by its body only when set.
            // Decode must read the same fields in the same order.
            Rgb rgbColor = item.RgbColor;
            toSend.Write(rgbColor != null);
            if (rgbColor != null)
            {
                RgbMarshaller.Encode(toSend, rgbColor, ch, brokers);
            }
            Cmyk cmykColor = item.CmykColor;
            toSend.Write(cmykColor != null);
            if (cmykColor != null)
            {
                CmykMarshaller.Encode(toSend, cmykColor, ch, brokers);
            }
            DoubleMarshaller.Encode(toSend, item.Tolerance, ch);
            StringMarshaller.Encode(toSend, item.Name, ch);
        }

        /// <summary>
        /// Takes an encoded buffer and decodes it into the value
        /// </summary>
        static public ColorMapEntry Decode(BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers)
        {
            ColorMapEntry item = new ColorMapEntry();
            // A false flag leaves the property null, because the new entry starts with no colours.
            bool rgbColorSet = data.ReadBoolean();
            if (rgbColorSet)
            {
                item.RgbColor = RgbMarshaller.Decode(data, ch, brokers);
            }
            bool cmykColorSet = data.ReadBoolean();
            if (cmykColorSet)
            {
                item.CmykColor = CmykMarshaller.Decode(data, ch, brokers);
            }
            // Tolerance and Name have no flag and are always read, so the writer must never skip
            // them.
            item.Tolerance = DoubleMarshaller.Decode(data, ch);

            item.Name = StringMarshaller.Decode(data, ch);
            return item;
        }

    }
}
