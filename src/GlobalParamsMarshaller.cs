/*
 * Serializes GlobalParams to a binary stream and back, delegating each member to the marshaller
 * for its type in one fixed order. Nested structures and the font path list go through marshallers
 * that also receive the brokers object. Plain strings, ints and bools use the primitive
 * marshallers. Encode checks with Dus.Assert that the five object-valued members are present
 * before writing them; SizeOf and Decode do no such check. All three methods must keep the same
 * member order, since Decode reads members back purely by position.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
  public static class GlobalParamsMarshaller
  {
    /// <summary>
    /// Sums the size each member's marshaller reports, covering the same eleven members that Encode
    /// writes.
    /// </summary>
    public static int SizeOf(GlobalParams  value)
    {
      int size = 0;

      size += TraceParamsMarshaller.SizeOf(value.TraceParams);
      size += StringMarshaller.SizeOf(value.RootDir);
      size += StringMarshaller.SizeOf(value.TmpDir);
      size += FontPathListMarshaller.SizeOf(value.FontPath);
      size += StringMarshaller.SizeOf(value.Xcmm);
      size += IntMarshaller.SizeOf(value.EnableGpu);
      size += BoolMarshaller.SizeOf(value.UseSystemFonts);
      size += IntMarshaller.SizeOf(value.GarbageCollectionInterval);
      size += LimitsMarshaller.SizeOf(value.DlLimits);
      size += LimitsMarshaller.SizeOf(value.CacheLimits);
      size += GlobalBandParamsMarshaller.SizeOf(value.BandParams);

      return size;
    }

    public static void Encode(BinaryWriter toSend, GlobalParams  item, ConnectionHandler ch, IInterfaceBrokers brokers)
    {
      // Encode the fields in the struct
      var traceParams = item.TraceParams;
      // TraceParams, FontPath, DlLimits, CacheLimits and BandParams must be non-null. A
      // default-constructed GlobalParams satisfies this, but the copy constructor passes nulls
      // through from its source.
      Dus.Assert(traceParams != null, "Marshalling error: " 
          + "Non-optional element 'item.TraceParams' in struct 'GlobalParams' " 
          + "is null!");
      TraceParamsMarshaller.Encode(toSend, traceParams, ch, brokers);
      // Strings are passed to StringMarshaller as they stand, with no null check here.
      StringMarshaller.Encode(toSend, item.RootDir, ch);
      StringMarshaller.Encode(toSend, item.TmpDir, ch);
      var fontPath = item.FontPath;
      Dus.Assert(fontPath != null, "Marshalling error: " 
          + "Non-optional element 'item.FontPath' in struct 'GlobalParams' " 
          + "is null!");
      FontPathListMarshaller.Encode(toSend, fontPath, ch, brokers);
      StringMarshaller.Encode(toSend, item.Xcmm, ch);
      IntMarshaller.Encode(toSend, item.EnableGpu, ch);
      BoolMarshaller.Encode(toSend, item.UseSystemFonts, ch);
      IntMarshaller.Encode(toSend, item.GarbageCollectionInterval, ch);
      var dlLimits = item.DlLimits;
      Dus.Assert(dlLimits != null, "Marshalling error: " 
          + "Non-optional element 'item.DlLimits' in struct 'GlobalParams' " 
          + "is null!");
      LimitsMarshaller.Encode(toSend, dlLimits, ch, brokers);
      var cacheLimits = item.CacheLimits;
      Dus.Assert(cacheLimits != null, "Marshalling error: " 
          + "Non-optional element 'item.CacheLimits' in struct 'GlobalParams' " 
          + "is null!");
      LimitsMarshaller.Encode(toSend, cacheLimits, ch, brokers);
      var bandParams = item.BandParams;
      Dus.Assert(bandParams != null, "Marshalling error: " 
          + "Non-optional element 'item.BandParams' in struct 'GlobalParams' " 
          + "is null!");
      GlobalBandParamsMarshaller.Encode(toSend, bandParams, ch, brokers);
    }

    public static GlobalParams  Decode(BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers)
    {
      // Initializer assignments run top to bottom, so the reads follow Encode's write order. The
      // defaults set by the GlobalParams constructor are simply replaced.
      GlobalParams item = new GlobalParams
      {
        // Decode the fields in the struct
        TraceParams = TraceParamsMarshaller.Decode(data, ch, brokers),
        RootDir = StringMarshaller.Decode(data, ch),
        TmpDir = StringMarshaller.Decode(data, ch),
        FontPath = FontPathListMarshaller.Decode(data, ch, brokers),
        Xcmm = StringMarshaller.Decode(data, ch),
        EnableGpu = IntMarshaller.Decode(data, ch),
        UseSystemFonts = BoolMarshaller.Decode(data, ch),
        GarbageCollectionInterval = IntMarshaller.Decode(data, ch),
        DlLimits = LimitsMarshaller.Decode(data, ch, brokers),
        CacheLimits = LimitsMarshaller.Decode(data, ch, brokers),
        BandParams = GlobalBandParamsMarshaller.Decode(data, ch, brokers)
      };

      return item;
    }
  }
}
