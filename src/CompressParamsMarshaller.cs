/*
 * Encodes CompressParams as three integers and then, for each path, a one-byte presence flag
 * followed by the string only when one is present. Decode reads the fields in the same order, so
 * Encode, Decode and SizeOf must keep one sequence.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2; // used
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
    public static class CompressParamsMarshaller
    {
        public static int SizeOf(CompressParams value) {
            int bytes = 0;
            bytes += IntMarshaller.SizeOf(value.Brightness);
            bytes += IntMarshaller.SizeOf(value.Contrast);
            bytes += IntMarshaller.SizeOf(value.Lossy);
            // One byte counts the bool flag, and the string size is added only when a path is
            // present; with both paths null the total is three int sizes plus 2.
            bytes += 1 + (value.HalftonePath == null ? 0 : StringMarshaller.SizeOf(value.HalftonePath));
            bytes += 1 + (value.TransfercurvePath == null ? 0 : StringMarshaller.SizeOf(value.TransfercurvePath));
            return bytes;
        }
        public static void Encode(BinaryWriter toSend, CompressParams item,
                                  ConnectionHandler ch,
                                  IInterfaceBrokers brokers) {
            IntMarshaller.Encode(toSend, item.Brightness, ch);
            IntMarshaller.Encode(toSend, item.Contrast, ch);
            IntMarshaller.Encode(toSend, item.Lossy, ch);
            string haltoneParamsMarshallerTmp = item.HalftonePath;
            // The flag goes first so that Decode can tell whether a string follows.
            toSend.Write(haltoneParamsMarshallerTmp != null);
            if (haltoneParamsMarshallerTmp != null) {
                StringMarshaller.Encode(toSend, haltoneParamsMarshallerTmp, ch);
            }
            string transferCurveParamsMarshallerTmp = item.TransfercurvePath;
            toSend.Write(transferCurveParamsMarshallerTmp != null);
            if (transferCurveParamsMarshallerTmp != null) {
                StringMarshaller.Encode(toSend, transferCurveParamsMarshallerTmp, ch);
            }
        }
        public static CompressParams Decode(BinaryReader data,
                                            ConnectionHandler ch,
                                            IInterfaceBrokers brokers) {
            CompressParams ret = new CompressParams();
            ret.Brightness = IntMarshaller.Decode(data, ch);
            ret.Contrast = IntMarshaller.Decode(data, ch);
            ret.Lossy = IntMarshaller.Decode(data, ch);
            // When the flag is false the path stays null, so an absent path survives the round
            // trip.
            if (data.ReadBoolean()) {
                ret.HalftonePath = StringMarshaller.Decode(data, ch);
            }
            if (data.ReadBoolean()) {
                ret.TransfercurvePath = StringMarshaller.Decode(data, ch);
            }
            return ret;
        }
    }
}
