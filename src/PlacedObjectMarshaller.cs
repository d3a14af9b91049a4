/*
 * Serializes a PlacedObject as its required Ctm transformation followed by four optional parts,
 * PdfPage, InfoBar, Path and Text, each behind a one-byte presence flag. Encode and Decode hand
 * each part to that part's own marshaller and must keep this field order. SizeOf adds one byte per
 * flag plus the size of each part that is set. Text goes through the marshaller in the
 * Renderobjects namespace, which takes that namespace's brokers interface.
 */
using System.IO;
using Ixvera.Proglibs.Dus;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Dripi {
  /// <summary>
  /// Communication marshaller for struct PlacedObject.
  /// </summary>
  public static class PlacedObjectMarshaller {

    public static int SizeOf(PlacedObject value) {
      int result = 0;
      result += TransformationMarshaller.SizeOf(value.Ctm);
      // Example: a PlacedObject with only Path set costs the Ctm size, four flag bytes, and
      // PathParamsMarshaller.SizeOf for the path.
      result += 1;
      if (value.PdfPage != null) {
        result += PdfPageParamsMarshaller.SizeOf(value.PdfPage);
      }
      result += 1;
      if (value.InfoBar != null) {
        result += InfoBarParamsMarshaller.SizeOf(value.InfoBar);
      }
      result += 1;
      if (value.Path != null) {
        result += PathParamsMarshaller.SizeOf(value.Path);
      }
      result += 1;
      if (value.Text != null) {
        result += Ixvera.IFace.Renderobjects.TextParamsMarshaller.SizeOf(value.Text);
      }
      return result;
    }

    /// <summary>
    /// Encode a PlacedObject.
    /// </summary>
    public static void Encode(
      BinaryWriter toSend,
      PlacedObject item,
      ConnectionHandler ch,
      IInterfaceBrokers brokers
    ) {
      {
        var local = item.Ctm;
        // Ctm is the only part written without a flag, so Decode reads a transformation
        // unconditionally.
        Dus.Assert(local!=null, "Marshalling error: Non-optional element 'item.Ctm' in struct 'PlacedObject' is null!");
        TransformationMarshaller.Encode(toSend, local, ch, brokers);
      }
      {
        var local = item.PdfPage;
        toSend.Write(local != null);
        if (local != null) {
          PdfPageParamsMarshaller.Encode(toSend, local, ch, brokers);
        }
      }
      {
        var local = item.InfoBar;
        toSend.Write(local != null);
        if (local != null) {
          InfoBarParamsMarshaller.Encode(toSend, local, ch, brokers);
        }
      }
      {
        var local = item.Path;
        toSend.Write(local != null);
        if (local != null) {
          PathParamsMarshaller.Encode(toSend, local, ch, brokers);
        }
      }
      {
        var local = item.Text;
        toSend.Write(local != null);
        if (local != null) {
          // The brokers argument is cast to the Renderobjects interface; a non-null object that
          // does not implement it makes the cast throw InvalidCastException.
          Ixvera.IFace.Renderobjects.TextParamsMarshaller.Encode(toSend, local, ch, (Ixvera.IFace.Renderobjects.IInterfaceBrokers)brokers);
        }
      }
    }

    /// <summary>
    /// Decode a PlacedObject.
    /// </summary>
    public static PlacedObject Decode(
      BinaryReader data,
      ConnectionHandler ch,
      IInterfaceBrokers brokers
    ) {
      // Parts whose flag reads false stay null, so the Has properties report them as absent after
      // decoding.
      PlacedObject item = new PlacedObject();
      item.Ctm = TransformationMarshaller.Decode(data, ch, brokers);
      if (data.ReadBoolean()) {
        item.PdfPage = PdfPageParamsMarshaller.Decode(data, ch, brokers);
      }
      if (data.ReadBoolean()) {
        item.InfoBar = InfoBarParamsMarshaller.Decode(data, ch, brokers);
      }
      if (data.ReadBoolean()) {
        item.Path = PathParamsMarshaller.Decode(data, ch, brokers);
      }
      if (data.ReadBoolean()) {
        item.Text = Ixvera.IFace.Renderobjects.TextParamsMarshaller.Decode(data, ch, (Ixvera.IFace.Renderobjects.IInterfaceBrokers)brokers);
      }
      return item;
    }
  }
}
