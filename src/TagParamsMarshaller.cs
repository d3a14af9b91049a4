/*
 * Encodes and decodes TagParams as five integers through IntMarshaller, in the order background,
 * text, stroke, fill, image. SizeOf, Encode and Decode list them in that same order, which Decode
 * depends on because it reads by position.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Dripi
{
  public static class TagParamsMarshaller
  {
    /// <summary>
    /// Sums what IntMarshaller reports for each of the five values Encode writes.
    /// </summary>
    public static int SizeOf(TagParams  value)
    {
      int size = 0;

      size += IntMarshaller.SizeOf(value.TagByteBackground);
      size += IntMarshaller.SizeOf(value.TagByteText);
      size += IntMarshaller.SizeOf(value.TagByteStroke);
      size += IntMarshaller.SizeOf(value.TagByteFill);
      size += IntMarshaller.SizeOf(value.TagByteImage);

      return size;
    }

    public static void Encode(BinaryWriter toSend, TagParams  item, ConnectionHandler ch, IInterfaceBrokers brokers)
    {
      // Encode the fields in the struct
      IntMarshaller.Encode(toSend, item.TagByteBackground, ch);
      IntMarshaller.Encode(toSend, item.TagByteText, ch);
      IntMarshaller.Encode(toSend, item.TagByteStroke, ch);
      IntMarshaller.Encode(toSend, item.TagByteFill, ch);
      IntMarshaller.Encode(toSend, item.TagByteImage, ch);
    }

    public static TagParams  Decode(BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers)
    {
      // Initializer assignments run in order, so each read takes the next value Encode wrote.
      TagParams item = new TagParams
      {
        // Decode the fields in the struct
        TagByteBackground = IntMarshaller.Decode(data, ch),
        TagByteText = IntMarshaller.Decode(data, ch),
        TagByteStroke = IntMarshaller.Decode(data, ch),
        TagByteFill = IntMarshaller.Decode(data, ch),
        TagByteImage = IntMarshaller.Decode(data, ch)
      };

      return item;
    }
  }
}
