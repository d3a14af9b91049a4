/*
 * Serializes a Limits as two ints through IntMarshaller, MaxMem then MaxDisk, and reads them back
 * in that same order; SizeOf reports the byte count Encode writes.
 */
using System.IO;
using Ixvera.Proglibs.Dus;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Dripi {
  /// <summary>
  /// Communication marshaller for struct Limits.
  /// </summary>
  public static class LimitsMarshaller {

    /// <summary>
    /// Adds the two IntMarshaller sizes, so it matches Encode as long as both cover the same
    /// fields.
    /// </summary>
    public static int SizeOf(Limits value) {
      int result = 0;
      result += IntMarshaller.SizeOf(value.MaxMem);
      result += IntMarshaller.SizeOf(value.MaxDisk);
      return result;
    }

    /// <summary>
    /// Encode a Limits.
    /// </summary>
    public static void Encode(
      BinaryWriter toSend,
      Limits item,
      ConnectionHandler ch,
      IInterfaceBrokers brokers
    ) {
      IntMarshaller.Encode(toSend, item.MaxMem, ch);
      IntMarshaller.Encode(toSend, item.MaxDisk, ch);
    }

    /// <summary>
    /// Decode a Limits.
    /// </summary>
    public static Limits Decode(
      BinaryReader data,
      ConnectionHandler ch,
      IInterfaceBrokers brokers
    ) {
      // Object initializer assignments run top to bottom, so MaxMem is read before MaxDisk,
      // matching Encode.
      return new Limits {
        MaxMem = IntMarshaller.Decode(data, ch)
        , MaxDisk = IntMarshaller.Decode(data, ch)
      };
    }
  }
}
