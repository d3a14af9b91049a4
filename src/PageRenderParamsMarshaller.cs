/*
 * Serializes PageRenderParams as the trap region, then the stroke adjustment, then the minimum
 * line width. Decode reads them back in that order, and SizeOf sums the sizes that the three
 * member marshallers report.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Renderobjects.Csharp2;
using Ixvera.Proglibs.Renderobjects;
using Ixvera.IFace.Dripi;
using static Ixvera.Proglibs.Dus.Dus;
namespace Ixvera.IFace.Dripi {

public static class PageRenderParamsMarshaller {
  public static int SizeOf(PageRenderParams value) {
    int size = 0
      + TrapRegionMarshaller.SizeOf(value.TrapregionParams)
      + StrokeAdjustMarshaller.SizeOf(value.StrokeAdjust)
      + IntMarshaller.SizeOf(value.MinLinewidth)
      + 0;
    return size;
  }
  public static void Encode(BinaryWriter toSend, PageRenderParams item, ConnectionHandler ch, IInterfaceBrokers brokers) {
    var item_TrapregionParams = item.TrapregionParams;
    // Only TrapregionParams is checked with Assert; the stroke adjustment and the int go straight
    // to their marshallers, without brokers.
    Assert(item_TrapregionParams != null,
           "Marshalling error: Non-optional element " +
           "'item.TrapregionParams' in struct 'PageRenderParams' is null!");
    TrapRegionMarshaller.Encode(toSend, item_TrapregionParams, ch, brokers);
    StrokeAdjustMarshaller.Encode(toSend, item.StrokeAdjust, ch);
    IntMarshaller.Encode(toSend, item.MinLinewidth, ch);
  }
  public static PageRenderParams Decode(BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers) {
    return
    new PageRenderParams {
      TrapregionParams = TrapRegionMarshaller.Decode(data, ch, brokers),
      StrokeAdjust = StrokeAdjustMarshaller.Decode(data, ch),
      MinLinewidth = IntMarshaller.Decode(data, ch),
    };
  }
}

}
