/*
 * Writes a PlotCommand as its PlotType followed by X and Y, each a presence flag and, when set, a
 * double; Decode reads the same order and SizeOf counts the same bytes.
 */
using System;
using System.IO;
using Ixvera.Proglibs.Dus;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Dripi {
  /// <summary>
  /// Communication marshaller for struct PlotCommand.
  /// </summary>
  public static class PlotCommandMarshaller {

    public static int SizeOf(PlotCommand value) {
      int result = 0;
      result += PlotTypeMarshaller.SizeOf(value.Type);
      // Flag bytes for X and Y are counted even when the coordinate is null, so a command with
      // neither costs the PlotType size plus 2.
      result += 1;
      if (value.X != null) {
        result += DoubleMarshaller.SizeOf(value.X.Value);
      }
      result += 1;
      if (value.Y != null) {
        result += DoubleMarshaller.SizeOf(value.Y.Value);
      }
      return result;
    }

    /// <summary>
    /// Encode a PlotCommand.
    /// </summary>
    public static void Encode(
      BinaryWriter toSend,
      PlotCommand item,
      ConnectionHandler ch,
      IInterfaceBrokers brokers
    ) {
      PlotTypeMarshaller.Encode(toSend, item.Type, ch);
      {
        var local = item.X;
        // Writing HasValue first lets Decode skip the double when X is null.
        toSend.Write(local.HasValue);
        if (local.HasValue) {
          DoubleMarshaller.Encode(toSend, local.Value, ch);
        }
      }
      {
        var local = item.Y;
        toSend.Write(local.HasValue);
        if (local.HasValue) {
          DoubleMarshaller.Encode(toSend, local.Value, ch);
        }
      }
    }

    /// <summary>
    /// Decode a PlotCommand.
    /// </summary>
    public static PlotCommand Decode(
      BinaryReader data,
      ConnectionHandler ch,
      IInterfaceBrokers brokers
    ) {
      // A false flag leaves X or Y null, so HasX and HasY come through the round trip unchanged.
      PlotCommand item = new PlotCommand();
      item.Type = PlotTypeMarshaller.Decode(data, ch);
      if (data.ReadBoolean()) {
        item.X = DoubleMarshaller.Decode(data, ch);
      }
      if (data.ReadBoolean()) {
        item.Y = DoubleMarshaller.Decode(data, ch);
      }
      return item;
    }
  }
}
