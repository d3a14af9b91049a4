/*
 * Holds two PairXY corners, Min and Max, with value equality, a copy constructor and a readable
 * string. BoxMarshaller turns a box into bytes and back by marshalling Min and then Max. Both
 * corners start as new PairXY objects and may be set to null. Equality, hashing and ToString
 * accept a null corner, but Encode asserts against it.
 */
using System.IO;
using System.Text;
using Ixvera.Proglibs.Dus;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Dripi {
	public class Box
	{
		public PairXY Min
		{
			get;
			set;
		} = new PairXY();

		public PairXY Max
		{
			get;
			set;
		} = new PairXY();

		public Box()
		{
		}

		public Box(Box orig)
		{
			PairXY min = orig.Min;
			// Deep copy: each corner gets its own PairXY, and a null corner stays null.
			Min = min is null ? null : new PairXY(min);
			PairXY max = orig.Max;
			Max = max is null ? null : new PairXY(max);
		}

		public override int GetHashCode()
		{
			// XOR of the corner hashes, skipping null corners; because XOR cancels, a box whose
			// Min equals Max in value hashes to 0.
			int ret = 0;
			if (Min != null) {
				ret ^= Min.GetHashCode();
			}
			if (Max != null) {
				ret ^= Max.GetHashCode();
			}
			return ret;
		}

		public override bool Equals(object obj)
		{
			return obj is Box && this == (Box)obj;
		}

		public static bool operator ==(Box lhs, Box rhs)
		{
			bool ret = true;
			if (ReferenceEquals(lhs, rhs)) {
				return true;
			}
			if (lhs is null || rhs is null) {
				return false;
			}
			// Uses PairXY's ==, so corners compare by their X and Y values, and two null corners
			// count as equal.
			ret &= lhs.Min == rhs.Min;
			ret &= lhs.Max == rhs.Max;
			return ret;
		}

		public static bool operator !=(Box lhs, Box rhs)
		{
			return !(lhs == rhs);
		}

		public override string ToString()
		{
			StringBuilder ret = new StringBuilder();
			ret.Append("Box");
			// Example: Min (1, 2) with Max null gives "Box; min=PairXY; x=1; y=2; max='none'".
			if (Min != null) {
				ret.Append("; min=");
				ret.Append(Min.ToString());
			} else {	
				ret.Append("; min='none'");

			}
			if (Max != null) {
				ret.Append("; max=");
				ret.Append(Max.ToString());
			} else {	
				ret.Append("; max='none'");

			}
			return ret.ToString();
		}
	} // class Box

	public static class BoxMarshaller 
	{
		public static int SizeOf(Box value)
		{
			int ret = 0;
			ret += PairXYMarshaller.SizeOf(value.Min);
			ret += PairXYMarshaller.SizeOf(value.Max);
			return ret;
		}

		public static void Encode(BinaryWriter toSend, Box item, ConnectionHandler ch, IInterfaceBrokers brokers)
		{
			{
				PairXY toEncode = item.Min;
				// Both corners are required on the wire; a null corner fails its assertion before
				// that corner is written.
				Dus.Assert(toEncode != null, "Marshalling error: Non-optional element 'item.Min' in struct 'Box' is null!", "DUS", "C:\\agent01\\_work\\5\\b\\Release_x64\\interfaces\\InterMediates\\dripi.ifcodegen\\generated\\cs2\\dripi\\csharp2\\src\\BoxMarshaller.cs", 33, "Encode");
				PairXYMarshaller.Encode(toSend, toEncode, ch, brokers);
			}
			{
				PairXY toEncode = item.Max;
				Dus.Assert(toEncode != null, "Marshalling error: Non-optional element 'item.Max' in struct 'Box' is null!", "DUS", "C:\\agent01\\_work\\5\\b\\Release_x64\\interfaces\\InterMediates\\dripi.ifcodegen\\generated\\cs2\\dripi\\csharp2\\src\\BoxMarshaller.cs", 36, "Encode");
				PairXYMarshaller.Encode(toSend, toEncode, ch, brokers);
			}
		}

		public static Box Decode(BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers)
		{
			// Reads Min and then Max, matching Encode; object-initializer assignments run top to
			// bottom, so the reads happen in that order.
			Box item = new Box {
				Min = PairXYMarshaller.Decode(data, ch, brokers),
				Max = PairXYMarshaller.Decode(data, ch, brokers),
			};
			return item;
		}
	} // class BoxMarshaller
} // namespace Ixvera.IFace.Dripi
