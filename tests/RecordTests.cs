/*
 * Checks the value semantics of the parameter records. Copy constructors must yield equal records
 * that share no mutable part, equal records must hash equally, and changing a single member must
 * break equality in both directions. The tests also cover the == and != operators with nulls and
 * check that ToString shows member values. Each test depends on the Samples factories returning a
 * new, equal graph on every call.
 */
using System;
using System.Collections.Generic;
using Ixvera.IFace.Dripi;
using Ixvera.IFace.Printqualitysettings;
using Xunit;

namespace Ixvera.IFace.Dripi.Tests
{
	/// <summary>
	/// Value equality, hashing, deep copies and ToString of the parameter records.
	/// </summary>
	public class RecordTests
	{
		[Fact]
		public void CopyIsEqualAndSharesNoMutablePart()
		{
			GlobalParams global = Samples.Global();
			// Every record kind gets copied, including path, text and page objects, so all nested
			// types pass through a copy constructor.
			GlobalParams globalCopy = new GlobalParams( global );
			JobParams job = Samples.Job();
			JobParams jobCopy = new JobParams( job );
			FrameParams frame = Samples.Frame();
			FrameParams frameCopy = new FrameParams( frame );
			PlacedObject path = Samples.Objects()[0];
			PlacedObject pathCopy = new PlacedObject( path );
			PlacedObject text = Samples.Objects()[1];
			PlacedObject textCopy = new PlacedObject( text );
			PlacedObject page = Samples.Page();
			PlacedObject pageCopy = new PlacedObject( page );
			// The == operator compares by value, so a copy must equal its source before any
			// change.
			Assert.True( globalCopy == global && jobCopy == job && frameCopy == frame );
			Assert.True( pathCopy == path && textCopy == text && pageCopy == page );

			// Only the copies are changed, reaching into lists, list elements and nested records
			// at every level; if any part were shared, the original would change with it.
			globalCopy.FontPath.Add( "/fonts/c" );
			globalCopy.TraceParams.MarkBox.Min.X = -1;
			globalCopy.DlLimits.MaxMem = 1;
			globalCopy.BandParams.Height = 1;
			jobCopy.TagParams.TagByteText = 99;
			frameCopy.ColorParams.MaxTextCoverage = 1;
			frameCopy.RenderParams.FattenParams.TextFattenX = 99;
			frameCopy.RenderParams.Size.X = 1;
			frameCopy.CompressParams.Brightness = 99;
			pathCopy.Ctm.Tx = 0;
			pathCopy.Path.ClipBox.Max.Y = 0;
			pathCopy.Path.Path[1].X = 0;
			pathCopy.Path.StrokeColor.C = 1;
			textCopy.Text.Text = "changed";
			pageCopy.PdfPage.Clip.Min.X = 99;
			pageCopy.PdfPage.RenderParams.TrapregionParams.TrappingParams.TrapWidth = 9;
			pageCopy.PdfPage.ColorParams.Rgb.ColorMap[0].RgbColor.R = 0;
			pageCopy.PdfPage.ColorParams.Cmyk.ColorMap[0].CmykColor.K = 1;
			pageCopy.PdfPage.ColorParams.SpotMap[0].Name = "Red";
			pageCopy.PdfPage.ColorParams.SpotTable[0].Tint.Add( 1 );
			pageCopy.PdfPage.ColorParams.Overprint.WhiteTextKnockout = false;
			pageCopy.InfoBar.Fields[0] = "time";

			// The originals are compared with freshly built samples to prove that the mutations
			// above left them untouched.
			Assert.True( global == Samples.Global() && job == Samples.Job() && frame == Samples.Frame() );
			Assert.True( path == Samples.Objects()[0] && text == Samples.Objects()[1] && page == Samples.Page() );
		}

		[Fact]
		public void EqualRecordsHashEqual()
		{
			// Nested records are listed alongside their parents, so each type's own Equals and
			// GetHashCode are tested directly.
			List<Func<object>> makers = new List<Func<object>> {
				() => Samples.Global(),
				() => Samples.Job(),
				() => Samples.Frame(),
				() => Samples.Objects()[0],
				() => Samples.Objects()[0].Path,
				() => Samples.Objects()[1],
				() => Samples.Page(),
				() => Samples.Page().PdfPage,
				() => Samples.Page().PdfPage.ColorParams,
				() => Samples.Page().PdfPage.ColorParams.Rgb,
				() => Samples.Page().PdfPage.ColorParams.SpotTable[0],
				() => Samples.Page().InfoBar,
			};
			foreach ( Func<object> make in makers ) {
				object one = make();
				object other = make();
				// The type name serves as the failure message, naming which maker broke.
				Assert.True( one.Equals( other ), one.GetType().Name );
				Assert.True( one.GetHashCode() == other.GetHashCode(), one.GetType().Name + " hashes differ" );
			}
			// A HashSet lookup hashes first and then calls Equals, so a separately built page must
			// still be found.
			Assert.Contains( Samples.Page(), new HashSet<PlacedObject> { Samples.Page(), Samples.Objects()[0] } );
		}

		/// <summary>
		/// The sample is built twice and only one copy is changed; comparing in both directions
		/// catches an Equals that only notices the difference from one side.
		/// </summary>
		static void AssertChangeTellsApart<T>( Func<T> make, Action<T> change )
		{
			T changed = make();
			change( changed );
			Assert.False( make().Equals( changed ) );
			Assert.False( changed.Equals( make() ) );
		}

		[Fact]
		public void EqualityTellsRecordsApartWhenAMemberDiffers()
		{
			// List.Reverse reorders the font paths in place, so equality must depend on element
			// order.
			AssertChangeTellsApart( Samples.Global, g => g.FontPath.Reverse() );
			AssertChangeTellsApart( Samples.Global, g => g.TraceParams.MarkBox.Max.Y = 0 );
			AssertChangeTellsApart( Samples.Job, j => j.TagParams.TagByteFill = 0 );
			// Both clearing an optional member and giving it another value must count as a
			// difference.
			AssertChangeTellsApart( Samples.Frame, f => f.ColorParams.ProofRi = null );
			AssertChangeTellsApart( Samples.Frame, f => f.ColorParams.ProofRi = RenderingIntent.Perceptual );
			AssertChangeTellsApart( Samples.Frame, f => f.CompressParams.HalftonePath = null );
			AssertChangeTellsApart( Samples.Frame, f => f.RenderParams.FattenParams.RoundLinewidth = false );
			AssertChangeTellsApart( () => Samples.Objects()[0], o => o.Path.StrokeWidth = null );
			// Dropping the last command checks that list length takes part in equality.
			AssertChangeTellsApart( () => Samples.Objects()[0], o => o.Path.Path.RemoveAt( 2 ) );
			AssertChangeTellsApart( () => Samples.Objects()[0], o => o.Path.Path[0].Y = null );
			AssertChangeTellsApart( () => Samples.Objects()[1], o => o.Text = null );
			// Changing one element of a nested int list must be noticed.
			AssertChangeTellsApart( Samples.Page, o => o.PdfPage.ColorParams.SpotTable[0].Tint[1] = 41 );
			AssertChangeTellsApart( Samples.Page, o => o.PdfPage.ColorParams.Rgb.ColorMap[0].CmykColor = null );
			AssertChangeTellsApart( Samples.Page, o => o.PdfPage.ColorParams.OutputIntentPath = null );
			AssertChangeTellsApart( Samples.Page, o => o.InfoBar = null );

			JobParams job = Samples.Job();
			JobParams other = Samples.Job();
			other.Timeout = 1;
			Assert.True( job != other );
			Assert.False( job == other );
			Assert.False( job == null );
			// The cast makes the compiler pick JobParams' own operator for a null-to-null
			// comparison.
			Assert.True( (JobParams) null == null );
			// Comparing against an object of another type gives false rather than throwing.
			Assert.False( job.Equals( "JobParams" ) );
		}

		[Fact]
		public void ToStringShowsTheMembers()
		{
			string text = Samples.Objects()[1].ToString();
			string job = Samples.Job().ToString();

			Assert.StartsWith( "PlacedObject", text );
			// The text member, including its non-ASCII character, must appear verbatim.
			Assert.Contains( "Proof \u2713", text );
			// Timeout 600 and output format Gray come from Samples.Job.
			Assert.Contains( "600", job );
			Assert.Contains( "Gray", job );
		}
	}
}
