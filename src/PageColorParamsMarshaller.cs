/*
 * Converts PageColorParams to and from a binary stream by handing each field to that field's own
 * marshaller. SizeOf, Encode and Decode all walk the fields in one fixed order: the optional
 * output intent path, the RGB and CMYK input parameters, the spot map list, the spot table list,
 * the overprint parameters and the blend-space flag. Decode reads fields back in the order Encode
 * wrote them, so a change to the order or to a presence flag must be made in all three methods
 * together. The connection handler and brokers pass through to the nested marshallers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ixvera.Proglibs.Dus;
using Ixvera.Proglibs.Ipc2;
/// <summary>
/// PageColorParms.
/// </summary>

namespace Ixvera.IFace.Dripi
{
    /// <summary>
    /// Static methods for PageColorParams - Size, Encode, Decode
    /// </summary>
    static public class PageColorParamsMarshaller
    {

        /// <summary>
        /// Returns the size of the marshalled value.
        /// </summary>
        ///
        /// <returns>The size</returns>
        static public int SizeOf(PageColorParams value)
        {
            // The optional path counts one byte for its presence flag, plus the string's size only
            // when the path is non-null; for example, a null path adds just 1.
            int size = 0;
            // string
            size += 1 + (value.OutputIntentPath == null ? 0 : StringMarshaller.SizeOf(value.OutputIntentPath));

            // InputColorParams
            size += InputColorParamsMarshaller.SizeOf(value.Rgb);

            // InputColorParams
            size += InputColorParamsMarshaller.SizeOf(value.Cmyk);

            // List
            size += SpotMapMarshaller.SizeOf(value.SpotMap);

            // List
            size += SpotTableMarshaller.SizeOf(value.SpotTable);

            // OverprintParams
            size += OverprintParamsMarshaller.SizeOf(value.Overprint);

            // bool
            size += BoolMarshaller.SizeOf(value.IgnoreBlendSpace);
            return size;
        }

        /// <summary>
        /// Takes a blob and encodes it in the supplied buffer
        /// </summary>
        static public void Encode(BinaryWriter toSend, PageColorParams item, ConnectionHandler ch, IInterfaceBrokers brokers)
        {
            String outputIntentPath = item.OutputIntentPath;
            // BinaryWriter.Write(bool) writes a single byte, which matches the 1 counted in
            // SizeOf; the string bytes follow only when the flag is true.
            toSend.Write(outputIntentPath != null);
            if (outputIntentPath != null)
            {
                StringMarshaller.Encode(toSend, outputIntentPath, ch);
            }
            InputColorParams rgb = item.Rgb;
            // Rgb, Cmyk, both lists and Overprint are non-optional, so each is checked with
            // Dus.Assert before its marshaller runs; their property initializers make them
            // non-null unless a caller assigns null.
            Dus.Assert(rgb != null, "Marshalling error: Non-optional element 'item.Rgb' in struct 'PageColorParams' is null!", "DUS", "C:\\agent01\\_work\\5\\b\\Release_x64\\interfaces\\InterMediates\\dripi.ifcodegen\\generated\\cs2\\dripi\\csharp2\\src\\PageColorParamsMarshaller.cs", 44, "Encode");
            InputColorParamsMarshaller.Encode(toSend, rgb, ch, brokers);
            InputColorParams cmyk = item.Cmyk;
            Dus.Assert(cmyk != null, "Marshalling error: Non-optional element 'item.Cmyk' in struct 'PageColorParams' is null!", "DUS", "C:\\agent01\\_work\\5\\b\\Release_x64\\interfaces\\InterMediates\\dripi.ifcodegen\\generated\\cs2\\dripi\\csharp2\\src\\PageColorParamsMarshaller.cs", 47, "Encode");
            InputColorParamsMarshaller.Encode(toSend, cmyk, ch, brokers);
            List<SpotMapEntry> spotMap = item.SpotMap;
            Dus.Assert(spotMap != null, "Marshalling error: Non-optional element 'item.SpotMap' in struct 'PageColorParams' is null!", "DUS", "C:\\agent01\\_work\\5\\b\\Release_x64\\interfaces\\InterMediates\\dripi.ifcodegen\\generated\\cs2\\dripi\\csharp2\\src\\PageColorParamsMarshaller.cs", 50, "Encode");
            SpotMapMarshaller.Encode(toSend, spotMap, ch, brokers);
            List<SpotTableEntry> spotTable = item.SpotTable;
            Dus.Assert(spotTable != null, "Marshalling error: Non-optional element 'item.SpotTable' in struct 'PageColorParams' is null!", "DUS", "C:\\agent01\\_work\\5\\b\\Release_x64\\interfaces\\InterMediates\\dripi.ifcodegen\\generated\\cs2\\dripi\\csharp2\\src\\PageColorParamsMarshaller.cs", 53, "Encode");
            SpotTableMarshaller.Encode(toSend, spotTable, ch, brokers);
            OverprintParams overprint = item.Overprint;
            Dus.Assert(overprint != null, "Marshalling error: Non-optional element 'item.Overprint' in struct 'PageColorParams' is null!", "DUS", "C:\\agent01\\_work\\5\\b\\Release_x64\\interfaces\\InterMediates\\dripi.ifcodegen\\generated\\cs2\\dripi\\csharp2\\src\\PageColorParamsMarshaller.cs", 56, "Encode");
            OverprintParamsMarshaller.Encode(toSend, overprint, ch, brokers);
            BoolMarshaller.Encode(toSend, item.IgnoreBlendSpace, ch);
        }

        /// <summary>
        /// Takes an encoded buffer and decodes it into the value
        /// </summary>
        static public PageColorParams Decode(BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers)
        {
            // The new instance starts with default sub-objects and lists, and each one below is
            // replaced by the decoded value; OutputIntentPath has no initializer, so it stays null
            // when the flag is false.
            PageColorParams item = new PageColorParams();
            // Reads the one-byte presence flag written by Encode; when the flag is false, no
            // string bytes follow in the stream.
            bool outputIntentPathSet = data.ReadBoolean();
            if (outputIntentPathSet)
            {
                item.OutputIntentPath = StringMarshaller.Decode(data, ch);
            }
            // These reads follow the exact order of the writes in Encode; swapping any two would
            // misread every field after them.
            item.Rgb = InputColorParamsMarshaller.Decode(data, ch, brokers);
            item.Cmyk = InputColorParamsMarshaller.Decode(data, ch, brokers);
            item.SpotMap = SpotMapMarshaller.Decode(data, ch, brokers);
            item.SpotTable = SpotTableMarshaller.Decode(data, ch, brokers);
            item.Overprint = OverprintParamsMarshaller.Decode(data, ch, brokers);
            item.IgnoreBlendSpace = BoolMarshaller.Decode(data, ch);
            return item;
        }

    }
}
