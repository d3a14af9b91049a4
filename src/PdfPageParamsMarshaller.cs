/*
 * Serializes PdfPageParams in a fixed order: path, document id, page number, clip box, render
 * parameters and color parameters. Decode reads the same sequence back into a new object, and
 * SizeOf sums the six parts' sizes. Render parameters go through PageRenderParamsMarshaller, which
 * hands on to the trap-region and trapping marshallers, so one page becomes a single nested
 * stream.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Renderobjects.Csharp2;
using Ixvera.Proglibs.Renderobjects;
using Ixvera.IFace.Dripi;
using static Ixvera.Proglibs.Dus.Dus;
namespace Ixvera.IFace.Dripi {

public static class PdfPageParamsMarshaller {
  public static int SizeOf(PdfPageParams value) {
    int size = 0
      + StringMarshaller.SizeOf(value.PdfPath)
      + StringMarshaller.SizeOf(value.DocumentId)
      + IntMarshaller.SizeOf(value.PageNumber)
      + BoxMarshaller.SizeOf(value.Clip)
      + PageRenderParamsMarshaller.SizeOf(value.RenderParams)
      + PageColorParamsMarshaller.SizeOf(value.ColorParams)
      + 0;
    return size;
  }
  public static void Encode(BinaryWriter toSend, PdfPageParams item, ConnectionHandler ch, IInterfaceBrokers brokers) {
    // The two strings go to StringMarshaller with no Assert here, unlike the three object members
    // below.
    StringMarshaller.Encode(toSend, item.PdfPath, ch);
    StringMarshaller.Encode(toSend, item.DocumentId, ch);
    IntMarshaller.Encode(toSend, item.PageNumber, ch);
    var item_Clip = item.Clip;
    // Each object member is checked just before its own write, so a null ColorParams is reported
    // after the earlier members are already in the stream.
    Assert(item_Clip != null,
           "Marshalling error: Non-optional element " +
           "'item.Clip' in struct 'PdfPageParams' is null!");
    BoxMarshaller.Encode(toSend, item_Clip, ch, brokers);
    var item_RenderParams = item.RenderParams;
    Assert(item_RenderParams != null,
           "Marshalling error: Non-optional element " +
           "'item.RenderParams' in struct 'PdfPageParams' is null!");
    PageRenderParamsMarshaller.Encode(toSend, item_RenderParams, ch, brokers);
    var item_ColorParams = item.ColorParams;
    Assert(item_ColorParams != null,
           "Marshalling error: Non-optional element " +
           "'item.ColorParams' in struct 'PdfPageParams' is null!");
    PageColorParamsMarshaller.Encode(toSend, item_ColorParams, ch, brokers);
  }
  /// <summary>
  /// The reader must sit at the first byte Encode wrote for this object, and the initializer's
  /// top-to-bottom order matches Encode's write order.
  /// </summary>
  public static PdfPageParams Decode(BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers) {
    return
    new PdfPageParams {
      PdfPath = StringMarshaller.Decode(data, ch),
      DocumentId = StringMarshaller.Decode(data, ch),
      PageNumber = IntMarshaller.Decode(data, ch),
      Clip = BoxMarshaller.Decode(data, ch, brokers),
      RenderParams = PageRenderParamsMarshaller.Decode(data, ch, brokers),
      ColorParams = PageColorParamsMarshaller.Decode(data, ch, brokers),
    };
  }
}

}
