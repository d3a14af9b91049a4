/*
 * Serializes TrappingParams as a flat sequence of fourteen members, which Encode writes and Decode
 * reads in the same order: three doubles, the join and end styles, five doubles, the image trap
 * placement and three bools. SizeOf adds up the size that each member marshaller reports for those
 * same members. Encode and Decode pass only the stream and connection to each member marshaller,
 * and Encode has no null checks.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Renderobjects.Csharp2;
using Ixvera.Proglibs.Renderobjects;
using static Ixvera.Proglibs.Dus.Dus;
namespace Ixvera.IFace.Dripi {

public static class TrappingParamsMarshaller {
  public static int SizeOf(TrappingParams value) {
    // The order of the terms does not change the sum, but every member that Encode writes needs a
    // term here, or the total falls short.
    int size = 0
      + DoubleMarshaller.SizeOf(value.TrapWidth)
      + DoubleMarshaller.SizeOf(value.BlackWidth)
      + DoubleMarshaller.SizeOf(value.SmallTextTrapWidthScaling)
      + TrapJoinStyleMarshaller.SizeOf(value.TrapJoinStyle)
      + TrapEndStyleMarshaller.SizeOf(value.TrapEndStyle)
      + DoubleMarshaller.SizeOf(value.StepLimit)
      + DoubleMarshaller.SizeOf(value.SlidingTrapLimit)
      + DoubleMarshaller.SizeOf(value.TrapColorScaling)
      + DoubleMarshaller.SizeOf(value.SmallTextLimit)
      + DoubleMarshaller.SizeOf(value.ThinStrokeLimit)
      + TrapPlacementMarshaller.SizeOf(value.ImageTrapPlacement)
      + BoolMarshaller.SizeOf(value.ImageToObjectTrapping)
      + BoolMarshaller.SizeOf(value.ImageToImageTrapping)
      + BoolMarshaller.SizeOf(value.ImageMaskTrapping)
      + 0;
    return size;
  }
  public static void Encode(BinaryWriter toSend, TrappingParams item, ConnectionHandler ch, IInterfaceBrokers brokers) {
    // Swapping two doubles here but not in Decode would raise no error, since DoubleMarshaller
    // reads both; each value would just land in the other member.
    DoubleMarshaller.Encode(toSend, item.TrapWidth, ch);
    DoubleMarshaller.Encode(toSend, item.BlackWidth, ch);
    DoubleMarshaller.Encode(toSend, item.SmallTextTrapWidthScaling, ch);
    TrapJoinStyleMarshaller.Encode(toSend, item.TrapJoinStyle, ch);
    TrapEndStyleMarshaller.Encode(toSend, item.TrapEndStyle, ch);
    DoubleMarshaller.Encode(toSend, item.StepLimit, ch);
    DoubleMarshaller.Encode(toSend, item.SlidingTrapLimit, ch);
    DoubleMarshaller.Encode(toSend, item.TrapColorScaling, ch);
    DoubleMarshaller.Encode(toSend, item.SmallTextLimit, ch);
    DoubleMarshaller.Encode(toSend, item.ThinStrokeLimit, ch);
    TrapPlacementMarshaller.Encode(toSend, item.ImageTrapPlacement, ch);
    BoolMarshaller.Encode(toSend, item.ImageToObjectTrapping, ch);
    BoolMarshaller.Encode(toSend, item.ImageToImageTrapping, ch);
    BoolMarshaller.Encode(toSend, item.ImageMaskTrapping, ch);
  }
  public static TrappingParams Decode(BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers) {
    // Initializer assignments run in written order, which keeps each read aligned with the
    // matching Encode write.
    return
    new TrappingParams {
      TrapWidth = DoubleMarshaller.Decode(data, ch),
      BlackWidth = DoubleMarshaller.Decode(data, ch),
      SmallTextTrapWidthScaling = DoubleMarshaller.Decode(data, ch),
      TrapJoinStyle = TrapJoinStyleMarshaller.Decode(data, ch),
      TrapEndStyle = TrapEndStyleMarshaller.Decode(data, ch),
      StepLimit = DoubleMarshaller.Decode(data, ch),
      SlidingTrapLimit = DoubleMarshaller.Decode(data, ch),
      TrapColorScaling = DoubleMarshaller.Decode(data, ch),
      SmallTextLimit = DoubleMarshaller.Decode(data, ch),
      ThinStrokeLimit = DoubleMarshaller.Decode(data, ch),
      ImageTrapPlacement = TrapPlacementMarshaller.Decode(data, ch),
      ImageToObjectTrapping = BoolMarshaller.Decode(data, ch),
      ImageToImageTrapping = BoolMarshaller.Decode(data, ch),
      ImageMaskTrapping = BoolMarshaller.Decode(data, ch),
    };
  }
}

}
