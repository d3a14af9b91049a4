// Stand-in for the printqualitysettings interface module, which is not available here: its broker
// interface and the four enums that dripi's records use, each with its marshaller (int32 on the
// wire, like the dripi enum marshallers).
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Printqualitysettings
{
	/// <summary>
	/// The brokers of this module; it has no interfaces of its own, so there are none.
	/// </summary>
	public interface IInterfaceBrokers
	{
	}

	/// <summary>
	/// The four ICC rendering intents.
	/// </summary>
	public enum RenderingIntent
	{
		Perceptual = 0,
		RelativeColorimetric = 1,
		Saturation = 2,
		AbsoluteColorimetric = 3
	}

	public enum OverruleEmbeddedProfileIntent
	{
		No = 0,
		Yes = 1
	}

	public enum BlackpointCompensation
	{
		Off = 0,
		On = 1
	}

	public enum ImageMoireReduction
	{
		Off = 0,
		On = 1
	}

	public static class RenderingIntentMarshaller
	{
		public static int SizeOf( RenderingIntent value )
		{
			return 4;
		}

		public static void Encode( BinaryWriter toSend, RenderingIntent value, ConnectionHandler ch )
		{
			toSend.Write( (int) value );
		}

		public static RenderingIntent Decode( BinaryReader data, ConnectionHandler ch )
		{
			return (RenderingIntent) data.ReadInt32();
		}
	}

	public static class OverruleEmbeddedProfileIntentMarshaller
	{
		public static int SizeOf( OverruleEmbeddedProfileIntent value )
		{
			return 4;
		}

		public static void Encode( BinaryWriter toSend, OverruleEmbeddedProfileIntent value, ConnectionHandler ch )
		{
			toSend.Write( (int) value );
		}

		public static OverruleEmbeddedProfileIntent Decode( BinaryReader data, ConnectionHandler ch )
		{
			return (OverruleEmbeddedProfileIntent) data.ReadInt32();
		}
	}

	public static class BlackpointCompensationMarshaller
	{
		public static int SizeOf( BlackpointCompensation value )
		{
			return 4;
		}

		public static void Encode( BinaryWriter toSend, BlackpointCompensation value, ConnectionHandler ch )
		{
			toSend.Write( (int) value );
		}

		public static BlackpointCompensation Decode( BinaryReader data, ConnectionHandler ch )
		{
			return (BlackpointCompensation) data.ReadInt32();
		}
	}

	public static class ImageMoireReductionMarshaller
	{
		public static int SizeOf( ImageMoireReduction value )
		{
			return 4;
		}

		public static void Encode( BinaryWriter toSend, ImageMoireReduction value, ConnectionHandler ch )
		{
			toSend.Write( (int) value );
		}

		public static ImageMoireReduction Decode( BinaryReader data, ConnectionHandler ch )
		{
			return (ImageMoireReduction) data.ReadInt32();
		}
	}
}

namespace Ixvera.Proglibs.PrintQualitySettingsIfaceCs
{
	// Named by dripi's using lines only; nothing of it is used.
}
