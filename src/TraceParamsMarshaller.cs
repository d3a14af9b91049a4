/*
 * Serializes a TraceParams as ten ints followed by a Box, with no optional fields and so no
 * presence flags. Encode, Decode and SizeOf each walk the fields in the same order, BandLevel
 * through AdobeLevel and then MarkBox; moving any one of them shifts every later field on the
 * wire. The ints go through IntMarshaller with only the connection handler, while the Box
 * marshaller also gets the brokers.
 */
using System.IO;
using Ixvera.Proglibs.Dus;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Dripi {
  /// <summary>
  /// Communication marshaller for struct TraceParams.
  /// </summary>
  public static class TraceParamsMarshaller {

    /// <summary>
    /// The total is the ten IntMarshaller sizes plus BoxMarshaller's size for MarkBox; no flag
    /// bytes are added, since nothing is optional.
    /// </summary>
    public static int SizeOf(TraceParams value) {
      int result = 0;
      result += IntMarshaller.SizeOf(value.BandLevel);
      result += IntMarshaller.SizeOf(value.DocLevel);
      result += IntMarshaller.SizeOf(value.PageLevel);
      result += IntMarshaller.SizeOf(value.ColorLevel);
      result += IntMarshaller.SizeOf(value.XobjectLevel);
      result += IntMarshaller.SizeOf(value.JobLevel);
      result += IntMarshaller.SizeOf(value.FrameLevel);
      result += IntMarshaller.SizeOf(value.MarkLevel);
      result += IntMarshaller.SizeOf(value.TransferLevel);
      result += IntMarshaller.SizeOf(value.AdobeLevel);
      result += BoxMarshaller.SizeOf(value.MarkBox);
      return result;
    }

    /// <summary>
    /// Encode a TraceParams.
    /// </summary>
    public static void Encode(
      BinaryWriter toSend,
      TraceParams item,
      ConnectionHandler ch,
      IInterfaceBrokers brokers
    ) {
      IntMarshaller.Encode(toSend, item.BandLevel, ch);
      IntMarshaller.Encode(toSend, item.DocLevel, ch);
      IntMarshaller.Encode(toSend, item.PageLevel, ch);
      IntMarshaller.Encode(toSend, item.ColorLevel, ch);
      IntMarshaller.Encode(toSend, item.XobjectLevel, ch);
      IntMarshaller.Encode(toSend, item.JobLevel, ch);
      IntMarshaller.Encode(toSend, item.FrameLevel, ch);
      IntMarshaller.Encode(toSend, item.MarkLevel, ch);
      IntMarshaller.Encode(toSend, item.TransferLevel, ch);
      IntMarshaller.Encode(toSend, item.AdobeLevel, ch);
      {
        var local = item.MarkBox;
        // MarkBox is written without a flag, so Decode always expects a box right after
        // AdobeLevel.
        Dus.Assert(local!=null, "Marshalling error: Non-optional element 'item.MarkBox' in struct 'TraceParams' is null!");
        BoxMarshaller.Encode(toSend, local, ch, brokers);
      }
    }

    /// <summary>
    /// Decode a TraceParams.
    /// </summary>
    public static TraceParams Decode(
      BinaryReader data,
      ConnectionHandler ch,
      IInterfaceBrokers brokers
    ) {
      // Initializer assignments run top to bottom, so each Decode call consumes the next field in
      // Encode order.
      return new TraceParams {
        BandLevel = IntMarshaller.Decode(data, ch)
        , DocLevel = IntMarshaller.Decode(data, ch)
        , PageLevel = IntMarshaller.Decode(data, ch)
        , ColorLevel = IntMarshaller.Decode(data, ch)
        , XobjectLevel = IntMarshaller.Decode(data, ch)
        , JobLevel = IntMarshaller.Decode(data, ch)
        , FrameLevel = IntMarshaller.Decode(data, ch)
        , MarkLevel = IntMarshaller.Decode(data, ch)
        , TransferLevel = IntMarshaller.Decode(data, ch)
        , AdobeLevel = IntMarshaller.Decode(data, ch)
        , MarkBox = BoxMarshaller.Decode(data, ch, brokers)
      };
    }
  }
}
