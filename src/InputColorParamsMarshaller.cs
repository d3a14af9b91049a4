using System;
using System.Collections.Generic;
using System.IO;
using Ixvera.Proglibs.Dus;
using Ixvera.Proglibs.Ipc2;
/// <summary>
/// InputColorParms.
/// </summary>

namespace Ixvera.IFace.Dripi
{
    /// <summary>
    /// Static methods for InputColorParams - Size, Encode, Decode
    /// </summary>
    static public class InputColorParamsMarshaller
    {

        /// <summary>
        /// Returns the size of the marshalled value.
        /// </summary>
        ///
        /// <returns>The size</returns>
        static public int SizeOf(InputColorParams value)
        {
            int size = 0;
            // string
            size += StringMarshaller.SizeOf(value.ProfilePath);

            // Enum
            size += Ixvera.IFace.Printqualitysettings.RenderingIntentMarshaller.SizeOf(value.Intent);

            // Enum
            size += Ixvera.IFace.Printqualitysettings.OverruleEmbeddedProfileIntentMarshaller.SizeOf(value.Overrule);

            // List
            size += ColorMapMarshaller.SizeOf(value.ColorMap);
            return size;
        }

        /// <summary>
        /// Takes a blob and encodes it in the supplied buffer
        /// </summary>
        static public void Encode(BinaryWriter toSend, InputColorParams item, ConnectionHandler ch, IInterfaceBrokers brokers)
        {
            StringMarshaller.Encode(toSend, item.ProfilePath, ch);
            Printqualitysettings.RenderingIntentMarshaller.Encode(toSend, item.Intent, ch);
            Printqualitysettings.OverruleEmbeddedProfileIntentMarshaller.Encode(toSend, item.Overrule, ch);
            // The colour map is required on the wire and has no presence flag. A null map fails
            // the assertion before anything is written for it.
            List<ColorMapEntry> colorMap = item.ColorMap;
            Dus.Assert(colorMap != null, "Marshalling error: Non-optional element 'item.ColorMap' in struct 'InputColorParams' is null!", "DUS", "C:\\agent01\\_work\\5\\b\\Release_x64\\interfaces\\InterMediates\\dripi.ifcodegen\\generated\\cs2\\dripi\\csharp2\\src\\InputColorParamsMarshaller.cs", 38, "Encode");
            ColorMapMarshaller.Encode(toSend, colorMap, ch, brokers);
        }

        /// <summary>
        /// Takes an encoded buffer and decodes it into the value
        /// </summary>
        static public InputColorParams Decode(BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers)
        {
            InputColorParams item = new InputColorParams();
            // Decode reads the fields in the same order Encode wrote them: path, intent, overrule,
            // then map.
            item.ProfilePath = StringMarshaller.Decode(data, ch);
            item.Intent = Ixvera.IFace.Printqualitysettings.RenderingIntentMarshaller.Decode(data, ch);

            item.Overrule = Ixvera.IFace.Printqualitysettings.OverruleEmbeddedProfileIntentMarshaller.Decode(data, ch);

            item.ColorMap = ColorMapMarshaller.Decode(data, ch, brokers);
            return item;
        }

    }
}
