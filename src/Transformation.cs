/*
 * Holds six doubles, A, B, C, D, Tx and Ty, with value equality, hashing, a copy constructor and
 * ToString. TransformationMarshaller writes and reads them as six doubles in that order. Equality
 * compares all six with double ==, and the hash is the XOR of all six hashes.
 */
using System.IO;
using System.Text;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Dripi {
	public class Transformation
	{
		public double A
		{
			get;
			set;
		}
		public double B
		{
			get;
			set;
		}
		public double C
		{
			get;
			set;
		}
		public double D
		{
			get;
			set;
		}
		public double Tx
		{
			get;
			set;
		}
		public double Ty
		{
			get;
			set;
		}

		public Transformation()
		{
		}

		public Transformation(Transformation orig)
		{
			// Copies all six values; the type holds only doubles, so the copy shares nothing with
			// orig.
			A = orig.A;
			B = orig.B;
			C = orig.C;
			D = orig.D;
			Tx = orig.Tx;
			Ty = orig.Ty;
		}

		public override int GetHashCode()
		{
			int ret = 0;
			// Equal values cancel under XOR. For example, A = D = 1 with the rest 0 hashes the
			// same as all zeros, since both come to 0.
			ret ^= A.GetHashCode();
			ret ^= B.GetHashCode();
			ret ^= C.GetHashCode();
			ret ^= D.GetHashCode();
			ret ^= Tx.GetHashCode();
			ret ^= Ty.GetHashCode();
			return ret;
		}

		public override bool Equals(object obj)
		{
			return obj is Transformation && this == (Transformation)obj;
		}

		public static bool operator ==(Transformation lhs, Transformation rhs)
		{
			// The reference check comes first, so an instance equals itself even with a NaN field,
			// while a separate copy holding NaN does not.
			if (ReferenceEquals(lhs, rhs)) {
				return true;
			}
			if (lhs is null || rhs is null) {
				return false;
			}
			bool ret = true;
			ret &= lhs.A == rhs.A;
			ret &= lhs.B == rhs.B;
			ret &= lhs.C == rhs.C;
			ret &= lhs.D == rhs.D;
			ret &= lhs.Tx == rhs.Tx;
			ret &= lhs.Ty == rhs.Ty;
			return ret;
		}

		public static bool operator !=(Transformation lhs, Transformation rhs)
		{
			return !(lhs == rhs);
		}

		public override string ToString()
		{
			StringBuilder ret = new StringBuilder();
			ret.Append("Transformation");
			// Example: A=1, B=0, C=0, D=1, Tx=10, Ty=20 gives "Transformation; a=1; b=0; c=0; d=1;
			// tx=10; ty=20".
			ret.Append("; a=");
			ret.Append(A.ToString());
			ret.Append("; b=");
			ret.Append(B.ToString());
			ret.Append("; c=");
			ret.Append(C.ToString());
			ret.Append("; d=");
			ret.Append(D.ToString());
			ret.Append("; tx=");
			ret.Append(Tx.ToString());
			ret.Append("; ty=");
			ret.Append(Ty.ToString());
			return ret.ToString();
		}
	} // class Transformation

	public static class TransformationMarshaller 
	{
		/// <summary>
		/// The sum of six DoubleMarshaller sizes; it must match what Encode writes so the caller
		/// allocates enough room.
		/// </summary>
		public static int SizeOf(Transformation value)
		{
			int ret = 0;
			ret += DoubleMarshaller.SizeOf(value.A);
			ret += DoubleMarshaller.SizeOf(value.B);
			ret += DoubleMarshaller.SizeOf(value.C);
			ret += DoubleMarshaller.SizeOf(value.D);
			ret += DoubleMarshaller.SizeOf(value.Tx);
			ret += DoubleMarshaller.SizeOf(value.Ty);
			return ret;
		}

		public static void Encode(BinaryWriter toSend, Transformation item, ConnectionHandler ch, IInterfaceBrokers brokers)
		{
			// This A, B, C, D, Tx, Ty order is the wire format, and Decode must read it in the
			// same order.
			DoubleMarshaller.Encode(toSend, item.A, ch);
			DoubleMarshaller.Encode(toSend, item.B, ch);
			DoubleMarshaller.Encode(toSend, item.C, ch);
			DoubleMarshaller.Encode(toSend, item.D, ch);
			DoubleMarshaller.Encode(toSend, item.Tx, ch);
			DoubleMarshaller.Encode(toSend, item.Ty, ch);
		}

		public static Transformation Decode(BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers)
		{
			// Initializer assignments run top to bottom, so the six reads happen in the order
			// Encode wrote them.
			Transformation item = new Transformation {
				A = DoubleMarshaller.Decode(data, ch),
				B = DoubleMarshaller.Decode(data, ch),
				C = DoubleMarshaller.Decode(data, ch),
				D = DoubleMarshaller.Decode(data, ch),
				Tx = DoubleMarshaller.Decode(data, ch),
				Ty = DoubleMarshaller.Decode(data, ch),
			};
			return item;
		}
	} // class TransformationMarshaller
} // namespace Ixvera.IFace.Dripi
