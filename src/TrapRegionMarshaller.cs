/*
 * Serializes TrapRegion as the enabled flag, the trap zone box and the trapping settings, in that
 * order. Decode reads the same sequence, and SizeOf sums the three parts. The box and the settings
 * are written even when trapping is off, so the record's layout does not depend on the flag.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Renderobjects.Csharp2;
using Ixvera.Proglibs.Renderobjects;
using Ixvera.IFace.Dripi;
using static Ixvera.Proglibs.Dus.Dus;
namespace Ixvera.IFace.Dripi {

public static class TrapRegionMarshaller {
  public static int SizeOf(TrapRegion value) {
    int size = 0
      + BoolMarshaller.SizeOf(value.TrappingEnabled)
      + BoxMarshaller.SizeOf(value.Trapzone)
      + TrappingParamsMarshaller.SizeOf(value.TrappingParams)
      + 0;
    return size;
  }
  public static void Encode(BinaryWriter toSend, TrapRegion item, ConnectionHandler ch, IInterfaceBrokers brokers) {
    BoolMarshaller.Encode(toSend, item.TrappingEnabled, ch);
    var item_Trapzone = item.Trapzone;
    // Trapzone and TrappingParams are required, and a null one is reported through Assert before
    // its marshaller is called.
    Assert(item_Trapzone != null,
           "Marshalling error: Non-optional element " +
           "'item.Trapzone' in struct 'TrapRegion' is null!");
    BoxMarshaller.Encode(toSend, item_Trapzone, ch, brokers);
    var item_TrappingParams = item.TrappingParams;
    Assert(item_TrappingParams != null,
           "Marshalling error: Non-optional element " +
           "'item.TrappingParams' in struct 'TrapRegion' is null!");
    TrappingParamsMarshaller.Encode(toSend, item_TrappingParams, ch, brokers);
  }
  public static TrapRegion Decode(BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers) {
    return
    new TrapRegion {
      TrappingEnabled = BoolMarshaller.Decode(data, ch),
      Trapzone = BoxMarshaller.Decode(data, ch, brokers),
      TrappingParams = TrappingParamsMarshaller.Decode(data, ch, brokers),
    };
  }
}

}
