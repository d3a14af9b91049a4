// Stand-in for the renderobjects interface module, which is not available here: its broker
// interface, the BitmapColorType enum and the TextParams record that dripi uses, each with its
// marshaller.
using System.IO;
using System.Text;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Renderobjects
{
	/// <summary>
	/// The brokers of this module; it has no interfaces of its own, so there are none.
	/// </summary>
	public interface IInterfaceBrokers
	{
	}

	/// <summary>
	/// The colour type of a rendered bitmap. The numeric values are sent on the wire.
	/// </summary>
	public enum BitmapColorType
	{
		Monochrome = 0,
		Gray = 1,
		Rgb = 2,
		Cmyk = 3
	}

	public static class BitmapColorTypeMarshaller
	{
		public static int SizeOf( BitmapColorType value )
		{
			return 4;
		}

		public static void Encode( BinaryWriter toSend, BitmapColorType value, ConnectionHandler ch )
		{
			toSend.Write( (int) value );
		}

		public static BitmapColorType Decode( BinaryReader data, ConnectionHandler ch )
		{
			return (BitmapColorType) data.ReadInt32();
		}
	}

	/// <summary>
	/// A text object to render.
	/// </summary>
	public class TextParams
	{
		public string Text
		{
			get;
			set;
		} = "";

		public TextParams()
		{
		}

		public TextParams(TextParams orig)
		{
			Text = orig.Text;
		}

		public override int GetHashCode()
		{
			return Text == null ? 0 : Text.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			return obj is TextParams && this == (TextParams)obj;
		}

		public static bool operator ==(TextParams lhs, TextParams rhs)
		{
			if (ReferenceEquals(lhs, rhs)) {
				return true;
			}
			if (lhs is null || rhs is null) {
				return false;
			}
			return lhs.Text == rhs.Text;
		}

		public static bool operator !=(TextParams lhs, TextParams rhs)
		{
			return !(lhs == rhs);
		}

		public override string ToString()
		{
			StringBuilder ret = new StringBuilder();
			ret.Append("TextParams");
			ret.Append("; text=");
			ret.Append(Text);
			return ret.ToString();
		}
	} // class TextParams

	public static class TextParamsMarshaller
	{
		public static int SizeOf(TextParams value)
		{
			return StringMarshaller.SizeOf(value.Text);
		}

		public static void Encode(BinaryWriter toSend, TextParams item, ConnectionHandler ch, IInterfaceBrokers brokers)
		{
			StringMarshaller.Encode(toSend, item.Text, ch);
		}

		public static TextParams Decode(BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers)
		{
			TextParams item = new TextParams {
				Text = StringMarshaller.Decode(data, ch),
			};
			return item;
		}
	} // class TextParamsMarshaller
}

namespace Ixvera.Proglibs.Renderobjects
{
	// Named by dripi's using lines only; nothing of it is used.
}

namespace Ixvera.Proglibs.Renderobjects.Csharp2
{
	// Named by dripi's using lines only; nothing of it is used.
}

namespace Ixvera.Proglibs.RenderobjectsIfaceCs
{
	// Named by dripi's using lines only; nothing of it is used.
}
