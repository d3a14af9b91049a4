/*
 * Writes a PathParams as ClipBox, then the Path list, then three optional fields that each carry a
 * presence flag; Decode reads the same sequence back and SizeOf predicts its length. ClipBox and
 * Path are written without a flag, so a reader takes them as always present. The order
 * StrokeWidth, StrokeColor, FillColor has to be the same in all three methods, or every later
 * field is read from the wrong bytes.
 */
using System.IO;
using Ixvera.Proglibs.Dus;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Dripi {
  /// <summary>
  /// Communication marshaller for struct PathParams.
  /// </summary>
  public static class PathParamsMarshaller {

    public static int SizeOf(PathParams value) {
      int result = 0;
      result += BoxMarshaller.SizeOf(value.ClipBox);
      result += PlotCommandListMarshaller.SizeOf(value.Path);
      // One byte for the StrokeWidth presence flag, which BinaryWriter.Write(bool) emits whether
      // or not a value follows; the two color flags below are counted the same way.
      result += 1;
      if (value.StrokeWidth != null) {
        result += DoubleMarshaller.SizeOf(value.StrokeWidth.Value);
      }
      result += 1;
      if (value.StrokeColor != null) {
        result += CmykMarshaller.SizeOf(value.StrokeColor);
      }
      result += 1;
      if (value.FillColor != null) {
        result += CmykMarshaller.SizeOf(value.FillColor);
      }
      return result;
    }

    /// <summary>
    /// Encode a PathParams.
    /// </summary>
    public static void Encode(
      BinaryWriter toSend,
      PathParams item,
      ConnectionHandler ch,
      IInterfaceBrokers brokers
    ) {
      {
        var local = item.ClipBox;
        // ClipBox has no presence flag, so Decode always reads a box at this point.
        Dus.Assert(local!=null, "Marshalling error: Non-optional element 'item.ClipBox' in struct 'PathParams' is null!");
        BoxMarshaller.Encode(toSend, local, ch, brokers);
      }
      {
        var local = item.Path;
        Dus.Assert(local!=null, "Marshalling error: Non-optional element 'item.Path' in struct 'PathParams' is null!");
        PlotCommandListMarshaller.Encode(toSend, local, ch, brokers);
      }
      {
        var local = item.StrokeWidth;
        // The flag goes out before the value so Decode knows whether a double follows; a null
        // StrokeWidth costs only this one byte.
        toSend.Write(local.HasValue);
        if (local.HasValue) {
          DoubleMarshaller.Encode(toSend, local.Value, ch);
        }
      }
      {
        var local = item.StrokeColor;
        toSend.Write(local != null);
        if (local != null) {
          CmykMarshaller.Encode(toSend, local, ch, brokers);
        }
      }
      {
        var local = item.FillColor;
        toSend.Write(local != null);
        if (local != null) {
          CmykMarshaller.Encode(toSend, local, ch, brokers);
        }
      }
    }

    /// <summary>
    /// Decode a PathParams.
    /// </summary>
    public static PathParams Decode(
      BinaryReader data,
      ConnectionHandler ch,
      IInterfaceBrokers brokers
    ) {
      // Optional fields stay null unless their flag reads true, while the constructor's default
      // ClipBox and Path are replaced by the decoded values.
      PathParams item = new PathParams();
      item.ClipBox = BoxMarshaller.Decode(data, ch, brokers);
      item.Path = PlotCommandListMarshaller.Decode(data, ch, brokers);
      if (data.ReadBoolean()) {
        item.StrokeWidth = DoubleMarshaller.Decode(data, ch);
      }
      if (data.ReadBoolean()) {
        item.StrokeColor = CmykMarshaller.Decode(data, ch, brokers);
      }
      if (data.ReadBoolean()) {
        item.FillColor = CmykMarshaller.Decode(data, ch, brokers);
      }
      return item;
    }
  }
}
