/*
 * Converts InfoBarParams to and from a binary stream. Encode writes Size and then Fields, Decode
 * reads them back in that same order, and SizeOf adds the byte counts of both parts. All three
 * must keep the same member order, or decoded values land in the wrong members.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Renderobjects.Csharp2;
using Ixvera.Proglibs.Renderobjects;
using Ixvera.IFace.Dripi;
using static Ixvera.Proglibs.Dus.Dus;
namespace Ixvera.IFace.Dripi {

public static class InfoBarParamsMarshaller {
  public static int SizeOf(InfoBarParams value) {
    int size = 0
      + PairXYMarshaller.SizeOf(value.Size)
      + InfoBarFieldsMarshaller.SizeOf(value.Fields)
      + 0;
    return size;
  }
  public static void Encode(BinaryWriter toSend, InfoBarParams item, ConnectionHandler ch, IInterfaceBrokers brokers) {
    PairXY item_Size = item.Size;
    // Each member is required on the wire, and a null one is reported through Assert just before
    // that member would be written.
    Assert(item_Size != null,
           "Marshalling error: Non-optional element " +
           "'item.Size' in struct 'InfoBarParams' is null!");
    PairXYMarshaller.Encode(toSend, item_Size, ch, brokers);
    var item_Fields = item.Fields;
    Assert(item_Fields != null,
           "Marshalling error: Non-optional element " +
           "'item.Fields' in struct 'InfoBarParams' is null!");
    InfoBarFieldsMarshaller.Encode(toSend, item_Fields, ch, brokers);
  }
  public static InfoBarParams Decode(BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers) {
    return
    new InfoBarParams {
      Size = PairXYMarshaller.Decode(data, ch, brokers),
      Fields = InfoBarFieldsMarshaller.Decode(data, ch, brokers),
    };
  }
}

}
