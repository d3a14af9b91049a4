/*
 * Holds a double X and Y with value equality, a copy constructor and ToString, and Box uses it for
 * its two corners. PairXYMarshaller writes and reads the pair as two doubles, X first.
 */
using System.IO;
using System.Text;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Dripi {
	public class PairXY
	{
		public double X
		{
			get;
			set;
		}
		public double Y
		{
			get;
			set;
		}

		public PairXY()
		{
		}

		public PairXY(PairXY orig)
		{
			X = orig.X;
			Y = orig.Y;
		}

		public override int GetHashCode()
		{
			int ret = 0;
			// XOR of both hashes, so (1, 2) and (2, 1) hash alike, and any point with X equal to Y
			// hashes to 0.
			ret ^= X.GetHashCode();
			ret ^= Y.GetHashCode();
			return ret;
		}

		public override bool Equals(object obj)
		{
			return obj is PairXY && this == (PairXY)obj;
		}

		public static bool operator ==(PairXY lhs, PairXY rhs)
		{
			// Null equals only null; otherwise X and Y are compared with double ==, so a NaN
			// coordinate makes two distinct instances unequal.
			if (ReferenceEquals(lhs, rhs)) {
				return true;
			}
			if (lhs is null || rhs is null) {
				return false;
			}
			bool ret = true;
			ret &= lhs.X == rhs.X;
			ret &= lhs.Y == rhs.Y;
			return ret;
		}

		public static bool operator !=(PairXY lhs, PairXY rhs)
		{
			return !(lhs == rhs);
		}

		public override string ToString()
		{
			StringBuilder ret = new StringBuilder();
			ret.Append("PairXY");
			ret.Append("; x=");
			// Example: (1.5, 2) prints as "PairXY; x=1.5; y=2" under a culture that uses a dot
			// separator.
			ret.Append(X.ToString());
			ret.Append("; y=");
			ret.Append(Y.ToString());
			return ret.ToString();
		}
	} // class PairXY

	public static class PairXYMarshaller 
	{
		public static int SizeOf(PairXY value)
		{
			int ret = 0;
			ret += DoubleMarshaller.SizeOf(value.X);
			ret += DoubleMarshaller.SizeOf(value.Y);
			return ret;
		}

		public static void Encode(BinaryWriter toSend, PairXY item, ConnectionHandler ch, IInterfaceBrokers brokers)
		{
			// Writes X and then Y with no null check of its own; BoxMarshaller asserts non-null
			// before calling it.
			DoubleMarshaller.Encode(toSend, item.X, ch);
			DoubleMarshaller.Encode(toSend, item.Y, ch);
		}

		public static PairXY Decode(BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers)
		{
			// The initializer reads X and then Y, in the order Encode wrote them.
			PairXY item = new PairXY {
				X = DoubleMarshaller.Decode(data, ch),
				Y = DoubleMarshaller.Decode(data, ch),
			};
			return item;
		}
	} // class PairXYMarshaller
} // namespace Ixvera.IFace.Dripi
