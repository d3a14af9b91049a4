/*
 * Converts GlobalBandParams to and from a binary stream by handing each property to the marshaller
 * for its type, in one fixed order. SizeOf, Encode and Decode must list the same properties in
 * that same sequence, because Decode reads them back purely by position. A change in one method
 * needs the same change in the other two.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Dripi
{
  public static class GlobalBandParamsMarshaller
  {
    /// <summary>
    /// The total is the sum of the per-field sizes reported by the same marshallers that Encode
    /// uses.
    /// </summary>
    public static int SizeOf(GlobalBandParams  value)
    {
      int size = 0;

      size += MarkerTypeMarshaller.SizeOf(value.MarkerType);
      size += IntMarshaller.SizeOf(value.Height);
      size += IntMarshaller.SizeOf(value.MaxWidth);
      size += IntMarshaller.SizeOf(value.NumColors);
      size += BoolMarshaller.SizeOf(value.Tagged);
      size += IntMarshaller.SizeOf(value.NumBands);
      size += IntMarshaller.SizeOf(value.Lossy);
      size += TransferTypeMarshaller.SizeOf(value.TransferType);

      return size;
    }

    public static void Encode(BinaryWriter toSend, GlobalBandParams  item, ConnectionHandler ch, IInterfaceBrokers brokers)
    {
      // Encode the fields in the struct
      MarkerTypeMarshaller.Encode(toSend, item.MarkerType, ch);
      IntMarshaller.Encode(toSend, item.Height, ch);
      IntMarshaller.Encode(toSend, item.MaxWidth, ch);
      IntMarshaller.Encode(toSend, item.NumColors, ch);
      BoolMarshaller.Encode(toSend, item.Tagged, ch);
      IntMarshaller.Encode(toSend, item.NumBands, ch);
      IntMarshaller.Encode(toSend, item.Lossy, ch);
      TransferTypeMarshaller.Encode(toSend, item.TransferType, ch);
    }

    public static GlobalBandParams  Decode(BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers)
    {
      // Object initializer assignments run in textual order, so each Decode call consumes the next
      // field in the sequence Encode wrote.
      GlobalBandParams item = new GlobalBandParams
      {
        // Decode the fields in the struct
        MarkerType = MarkerTypeMarshaller.Decode(data, ch),
        Height = IntMarshaller.Decode(data, ch),
        MaxWidth = IntMarshaller.Decode(data, ch),
        NumColors = IntMarshaller.Decode(data, ch),
        Tagged = BoolMarshaller.Decode(data, ch),
        NumBands = IntMarshaller.Decode(data, ch),
        Lossy = IntMarshaller.Decode(data, ch),
        TransferType = TransferTypeMarshaller.Decode(data, ch)
      };

      return item;
    }
  }
}
