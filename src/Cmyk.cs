/*
 * Holds four double components, C, M, Y and K, with value equality, hashing, a copy constructor
 * and ToString. CmykMarshaller writes and reads them as four doubles in the order C, M, Y, K.
 */
using System.IO;
using System.Text;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Dripi {
	public class Cmyk
	{
		public double C
		{
			get;
			set;
		}
		public double M
		{
			get;
			set;
		}
		public double Y
		{
			get;
			set;
		}
		public double K
		{
			get;
			set;
		}

		public Cmyk()
		{
		}

		public Cmyk(Cmyk orig)
		{
			C = orig.C;
			M = orig.M;
			Y = orig.Y;
			K = orig.K;
		}

		public override int GetHashCode()
		{
			int ret = 0;
			// XOR of the four component hashes, so C=1, M=0 and C=0, M=1 hash alike even though
			// the objects are unequal.
			ret ^= C.GetHashCode();
			ret ^= M.GetHashCode();
			ret ^= Y.GetHashCode();
			ret ^= K.GetHashCode();
			return ret;
		}

		public override bool Equals(object obj)
		{
			return obj is Cmyk && this == (Cmyk)obj;
		}

		public static bool operator ==(Cmyk lhs, Cmyk rhs)
		{
			// The reference check comes first, so an instance always equals itself even with a NaN
			// component. A copy holding NaN is not equal, because NaN == NaN is false.
			if (ReferenceEquals(lhs, rhs)) {
				return true;
			}
			if (lhs is null || rhs is null) {
				return false;
			}
			bool ret = true;
			ret &= lhs.C == rhs.C;
			ret &= lhs.M == rhs.M;
			ret &= lhs.Y == rhs.Y;
			ret &= lhs.K == rhs.K;
			return ret;
		}

		public static bool operator !=(Cmyk lhs, Cmyk rhs)
		{
			return !(lhs == rhs);
		}

		public override string ToString()
		{
			StringBuilder ret = new StringBuilder();
			ret.Append("Cmyk");
			ret.Append("; c=");
			// double.ToString uses the current culture, so the decimal separator can differ from
			// machine to machine.
			ret.Append(C.ToString());
			ret.Append("; m=");
			ret.Append(M.ToString());
			ret.Append("; y=");
			ret.Append(Y.ToString());
			ret.Append("; k=");
			ret.Append(K.ToString());
			return ret.ToString();
		}
	} // class Cmyk

	public static class CmykMarshaller 
	{
		/// <summary>
		/// The sum of the four DoubleMarshaller sizes; it must stay in step with Encode so the
		/// proxy allocates enough room.
		/// </summary>
		public static int SizeOf(Cmyk value)
		{
			int ret = 0;
			ret += DoubleMarshaller.SizeOf(value.C);
			ret += DoubleMarshaller.SizeOf(value.M);
			ret += DoubleMarshaller.SizeOf(value.Y);
			ret += DoubleMarshaller.SizeOf(value.K);
			return ret;
		}

		public static void Encode(BinaryWriter toSend, Cmyk item, ConnectionHandler ch, IInterfaceBrokers brokers)
		{
			// This order is the wire format, and Decode reads the values back in the same order.
			DoubleMarshaller.Encode(toSend, item.C, ch);
			DoubleMarshaller.Encode(toSend, item.M, ch);
			DoubleMarshaller.Encode(toSend, item.Y, ch);
			DoubleMarshaller.Encode(toSend, item.K, ch);
		}

		public static Cmyk Decode(BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers)
		{
			// Initializer assignments run in the order written, so the four reads consume C, M, Y
			// and K in the order Encode wrote them.
			Cmyk item = new Cmyk {
				C = DoubleMarshaller.Decode(data, ch),
				M = DoubleMarshaller.Decode(data, ch),
				Y = DoubleMarshaller.Decode(data, ch),
				K = DoubleMarshaller.Decode(data, ch),
			};
			return item;
		}
	} // class CmykMarshaller
} // namespace Ixvera.IFace.Dripi
