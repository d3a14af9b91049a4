/*
 * Checks the wire format of the parameter records by encoding each one into a memory stream and
 * decoding it again through the static SizeOf, Encode and Decode methods of its marshaller. Every
 * call shares one broker instance and passes null as the third argument. The round trip requires
 * three things: SizeOf predicts the exact byte count, Decode consumes every written byte, and the
 * decoded record equals the original. The other tests cover optional members that are absent,
 * encoding that fails on a null required member, and a list whose element count is negative.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ixvera.IFace.Dripi;
using Ixvera.Proglibs.Dus;
using Xunit;

namespace Ixvera.IFace.Dripi.Tests
{
	/// <summary>
	/// The wire encoding of the parameter records through their public marshallers.
	/// </summary>
	public class MarshallerTests
	{
		/// <summary>
		/// One broker instance is shared by every Encode and Decode call in these tests.
		/// </summary>
		static readonly InterfaceBrokers Brokers = new InterfaceBrokers();

		static byte[] Encode<T>( T value, Action<BinaryWriter, T, IInterfaceBrokers> encode )
		{
			MemoryStream stream = new MemoryStream();
			encode( new BinaryWriter( stream ), value, Brokers );
			// ToArray returns every byte written, whatever the stream's current position is.
			return stream.ToArray();
		}

		/// <summary>
		/// Encodes, checks the size against SizeOf, decodes and checks that Decode used every byte;
		/// returns what Decode gave.
		/// </summary>
		static T RoundTrip<T>( T value, Func<T, int> sizeOf, Action<BinaryWriter, T, IInterfaceBrokers> encode, Func<BinaryReader, IInterfaceBrokers, T> decode )
		{
			byte[] bytes = Encode( value, encode );
			// SizeOf must match the written length exactly; for example, a default PlacedObject
			// gives 52 bytes.
			Assert.Equal( sizeOf( value ), bytes.Length );
			MemoryStream stream = new MemoryStream( bytes );
			T decoded = decode( new BinaryReader( stream ), Brokers );
			// If a decoder reads fewer bytes than were encoded, the position falls short and the
			// test fails here.
			Assert.Equal( bytes.Length, stream.Position );
			// Records compare through their own equality; for a List, xUnit compares the elements
			// one by one.
			Assert.Equal( value, decoded );
			return decoded;
		}

		/// <summary>
		/// These overloads fix the marshaller delegates, so the tests below can round-trip a record
		/// by value alone.
		/// </summary>
		static PlacedObject RoundTrip( PlacedObject value )
		{
			return RoundTrip( value, PlacedObjectMarshaller.SizeOf, ( w, v, b ) => PlacedObjectMarshaller.Encode( w, v, null, b ), ( r, b ) => PlacedObjectMarshaller.Decode( r, null, b ) );
		}

		static FrameParams RoundTrip( FrameParams value )
		{
			return RoundTrip( value, FrameParamsMarshaller.SizeOf, ( w, v, b ) => FrameParamsMarshaller.Encode( w, v, null, b ), ( r, b ) => FrameParamsMarshaller.Decode( r, null, b ) );
		}

		[Fact]
		public void RecordsTravelWithTheirSizeAndComeBackEqual()
		{
			RoundTrip( Samples.Global(), GlobalParamsMarshaller.SizeOf, ( w, v, b ) => GlobalParamsMarshaller.Encode( w, v, null, b ), ( r, b ) => GlobalParamsMarshaller.Decode( r, null, b ) );
			RoundTrip( Samples.Job(), JobParamsMarshaller.SizeOf, ( w, v, b ) => JobParamsMarshaller.Encode( w, v, null, b ), ( r, b ) => JobParamsMarshaller.Decode( r, null, b ) );
			RoundTrip( Samples.Frame() );
			List<PlacedObject> objects = Samples.Objects();
			// The list now holds path, text and page objects, so index 2 is the page carrying the
			// list-bearing members.
			objects.Add( Samples.Page() );
			List<PlacedObject> decoded = RoundTrip( objects, PlacedObjectListMarshaller.SizeOf, ( w, v, b ) => PlacedObjectListMarshaller.Encode( w, v, null, b ), ( r, b ) => PlacedObjectListMarshaller.Decode( r, null, b ) );
			// The hash of the decoded page must match the original's, and not just its equality.
			Assert.Equal( objects[2].GetHashCode(), decoded[2].GetHashCode() );
		}

		[Fact]
		public void OptionalMembersTravelAbsent()
		{
			// A default PlacedObject has none of its four optional parts, so only the required
			// data is encoded.
			PlacedObject bare = RoundTrip( new PlacedObject() );
			Assert.False( bare.HasPdfPage || bare.HasInfoBar || bare.HasPath || bare.HasText );
			// Six 8-byte values plus 4 bytes give 52; absent optional members add nothing to this
			// size.
			Assert.Equal( 6 * 8 + 4, PlacedObjectMarshaller.SizeOf( bare ) );

			PlacedObject page = Samples.Page();
			// Optional members nested inside a present page are cleared here, including one color
			// inside a list element.
			page.PdfPage.ColorParams.OutputIntentPath = null;
			page.PdfPage.ColorParams.Rgb.ColorMap[0].RgbColor = null;
			// A lone ClosePath command carries no coordinates, so its X and Y travel absent.
			page.Path = new PathParams { Path = new List<PlotCommand> { new PlotCommand { Type = PlotType.ClosePath } } };
			PlacedObject decoded = RoundTrip( page );
			Assert.False( decoded.PdfPage.ColorParams.HasOutputIntentPath || decoded.PdfPage.ColorParams.Rgb.ColorMap[0].HasRgbColor );
			Assert.False( decoded.Path.HasStrokeWidth || decoded.Path.HasStrokeColor || decoded.Path.HasFillColor || decoded.Path.Path[0].HasX );

			FrameParams frame = RoundTrip( new FrameParams() );
			Assert.False( frame.ColorParams.HasPrimePathBw || frame.ColorParams.HasProofRi || frame.ColorParams.HasInkCurvesPath || frame.CompressParams.HasHalftonePath );
		}

		[Fact]
		public void NullNonOptionalMemberStopsEncodeWithItsAssertion()
		{
			// Each case pairs the quoted member name expected in the message with a mutation that
			// nulls that required member, each at a different nesting depth.
			List<Tuple<string, Action<PlacedObject>>> cases = new List<Tuple<string, Action<PlacedObject>>> {
				Tuple.Create<string, Action<PlacedObject>>( "'item.Ctm'", o => o.Ctm = null ),
				Tuple.Create<string, Action<PlacedObject>>( "'item.Fields'", o => o.InfoBar.Fields = null ),
				Tuple.Create<string, Action<PlacedObject>>( "'item.ColorMap'", o => o.PdfPage.ColorParams.Cmyk.ColorMap = null ),
				Tuple.Create<string, Action<PlacedObject>>( "'item.Min'", o => o.PdfPage.Clip.Min = null ),
			};
			foreach ( Tuple<string, Action<PlacedObject>> nulled in cases ) {
				// A fresh page per case ensures that only the one member under test is null.
				PlacedObject page = Samples.Page();
				nulled.Item2( page );
				DusException e = Assert.Throws<DusException>( () => Encode( page, ( w, v, b ) => PlacedObjectMarshaller.Encode( w, v, null, b ) ) );
				Assert.Contains( nulled.Item1, e.Message );
			}
			DusException global = Assert.Throws<DusException>( () => Encode( new GlobalParams { TraceParams = null }, ( w, v, b ) => GlobalParamsMarshaller.Encode( w, v, null, b ) ) );
			Assert.Contains( "TraceParams", global.Message );
		}

		[Fact]
		public void NegativeElementCountStopsDecode()
		{
			// GetBytes(-1) yields four 0xFF bytes, which the list decoder reads as an element
			// count of -1.
			BinaryReader data = new BinaryReader( new MemoryStream( BitConverter.GetBytes( -1 ) ) );

			Assert.Throws<InvalidDataException>( () => PlacedObjectListMarshaller.Decode( data, null, Brokers ) );
		}
	}
}
