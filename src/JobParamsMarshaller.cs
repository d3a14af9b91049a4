/*
 * Writes JobParams to a binary stream and reads it back, member by member in a fixed order,
 * through each member type's marshaller. The nested TagParams goes through TagParamsMarshaller
 * with the brokers object; the other members use primitive or enum marshallers. SizeOf, Encode and
 * Decode must keep the same nine members in the same order, because Decode reads them back by
 * position.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
  public static class JobParamsMarshaller
  {
    /// <summary>
    /// Sums the per-member sizes; TagParams contributes the five ints counted by
    /// TagParamsMarshaller.SizeOf.
    /// </summary>
    public static int SizeOf(JobParams  value)
    {
      int size = 0;

      size += BoolMarshaller.SizeOf(value.EmulateFonts);
      size += MarkerTypeMarshaller.SizeOf(value.MarkerType);
      size += TagParamsMarshaller.SizeOf(value.TagParams);
      size += BoolMarshaller.SizeOf(value.TagText);
      size += CacheModeMarshaller.SizeOf(value.CacheMode);
      size += IntMarshaller.SizeOf(value.Timeout);
      size += BoolMarshaller.SizeOf(value.MultipleOutputProfiles);
      size += OutputFormatMarshaller.SizeOf(value.OutputFormat);
      size += BoolMarshaller.SizeOf(value.OutputProfileValidation);

      return size;
    }

    public static void Encode(BinaryWriter toSend, JobParams  item, ConnectionHandler ch, IInterfaceBrokers brokers)
    {
      // Encode the fields in the struct
      BoolMarshaller.Encode(toSend, item.EmulateFonts, ch);
      MarkerTypeMarshaller.Encode(toSend, item.MarkerType, ch);
      var tagParams = item.TagParams;
      // TagParams is the only member checked here. A JobParams copied from one whose TagParams was
      // null would fail this assert.
      Dus.Assert(tagParams != null, "Marshalling error: " 
          + "Non-optional element 'item.TagParams' in struct 'JobParams' is " 
          + "null!");
      TagParamsMarshaller.Encode(toSend, tagParams, ch, brokers);
      BoolMarshaller.Encode(toSend, item.TagText, ch);
      CacheModeMarshaller.Encode(toSend, item.CacheMode, ch);
      IntMarshaller.Encode(toSend, item.Timeout, ch);
      BoolMarshaller.Encode(toSend, item.MultipleOutputProfiles, ch);
      OutputFormatMarshaller.Encode(toSend, item.OutputFormat, ch);
      BoolMarshaller.Encode(toSend, item.OutputProfileValidation, ch);
    }

    public static JobParams  Decode(BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers)
    {
      // The initializer reads members top to bottom, matching Encode's order.
      JobParams item = new JobParams
      {
        // Decode the fields in the struct
        EmulateFonts = BoolMarshaller.Decode(data, ch),
        MarkerType = MarkerTypeMarshaller.Decode(data, ch),
        TagParams = TagParamsMarshaller.Decode(data, ch, brokers),
        TagText = BoolMarshaller.Decode(data, ch),
        CacheMode = CacheModeMarshaller.Decode(data, ch),
        Timeout = IntMarshaller.Decode(data, ch),
        MultipleOutputProfiles = BoolMarshaller.Decode(data, ch),
        OutputFormat = OutputFormatMarshaller.Decode(data, ch),
        OutputProfileValidation = BoolMarshaller.Decode(data, ch)
      };

      return item;
    }
  }
}
