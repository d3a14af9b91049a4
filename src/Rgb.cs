/*
 * Holds three double channels, R, G and B, with value equality, hashing, a copy constructor and
 * ToString. RgbMarshaller writes and reads them as three doubles in the order R, G, B.
 */
using System.IO;
using System.Text;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Dripi {
	public class Rgb
	{
		public double R
		{
			get;
			set;
		}
		public double G
		{
			get;
			set;
		}
		public double B
		{
			get;
			set;
		}

		public Rgb()
		{
		}

		public Rgb(Rgb orig)
		{
			R = orig.R;
			G = orig.G;
			B = orig.B;
		}

		public override int GetHashCode()
		{
			int ret = 0;
			// XOR of the three channel hashes, so R=1, G=0 and R=0, G=1 hash alike even though the
			// objects are unequal.
			ret ^= R.GetHashCode();
			ret ^= G.GetHashCode();
			ret ^= B.GetHashCode();
			return ret;
		}

		public override bool Equals(object obj)
		{
			return obj is Rgb && this == (Rgb)obj;
		}

		public static bool operator ==(Rgb lhs, Rgb rhs)
		{
			// The reference check comes first, so an instance equals itself even with a NaN
			// channel, while a separate copy holding NaN does not.
			if (ReferenceEquals(lhs, rhs)) {
				return true;
			}
			if (lhs is null || rhs is null) {
				return false;
			}
			bool ret = true;
			ret &= lhs.R == rhs.R;
			ret &= lhs.G == rhs.G;
			ret &= lhs.B == rhs.B;
			return ret;
		}

		public static bool operator !=(Rgb lhs, Rgb rhs)
		{
			return !(lhs == rhs);
		}

		public override string ToString()
		{
			StringBuilder ret = new StringBuilder();
			ret.Append("Rgb");
			// Example: R=1, G=0.5, B=0 gives "Rgb; r=1; g=0.5; b=0" under a dot-separator culture.
			ret.Append("; r=");
			ret.Append(R.ToString());
			ret.Append("; g=");
			ret.Append(G.ToString());
			ret.Append("; b=");
			ret.Append(B.ToString());
			return ret.ToString();
		}
	} // class Rgb

	public static class RgbMarshaller 
	{
		/// <summary>
		/// The sum of three DoubleMarshaller sizes, kept in step with what Encode writes.
		/// </summary>
		public static int SizeOf(Rgb value)
		{
			int ret = 0;
			ret += DoubleMarshaller.SizeOf(value.R);
			ret += DoubleMarshaller.SizeOf(value.G);
			ret += DoubleMarshaller.SizeOf(value.B);
			return ret;
		}

		public static void Encode(BinaryWriter toSend, Rgb item, ConnectionHandler ch, IInterfaceBrokers brokers)
		{
			// This R, G, B order is the wire format that Decode reads back.
			DoubleMarshaller.Encode(toSend, item.R, ch);
			DoubleMarshaller.Encode(toSend, item.G, ch);
			DoubleMarshaller.Encode(toSend, item.B, ch);
		}

		public static Rgb Decode(BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers)
		{
			// Initializer assignments run in the order written, so the channels are read in the
			// same order Encode wrote them.
			Rgb item = new Rgb {
				R = DoubleMarshaller.Decode(data, ch),
				G = DoubleMarshaller.Decode(data, ch),
				B = DoubleMarshaller.Decode(data, ch),
			};
			return item;
		}
	} // class RgbMarshaller
} // namespace Ixvera.IFace.Dripi
