/*
 * Builds the fixture records used by the marshaller and record tests. Each factory returns a new
 * object graph on every call, so a caller can mutate its result and then compare it against a
 * fresh call; the tests rely on two calls giving equal graphs. Most numeric members get distinct
 * values, so a marshaller or copy that swapped two members of the same type would make a round
 * trip or equality check fail. MakeBox derives whole boxes from one number, while Objects and Page
 * between them fill the path, text, PDF page and info bar members.
 */
using System.Collections.Generic;
using Ixvera.IFace.Dripi;
using Ixvera.IFace.Printqualitysettings;
using Ixvera.IFace.Renderobjects;

namespace Ixvera.IFace.Dripi.Tests
{
	/// <summary>
	/// Parameter records with every member set away from its default, optional members present.
	/// </summary>
	static class Samples
	{
		static Box MakeBox( double x )
		{
			// For example, MakeBox(3) gives Min (3, 4) and Max (103, 203), so no two coordinates
			// coincide.
			return new Box { Min = new PairXY { X = x, Y = x + 1 }, Max = new PairXY { X = x + 100, Y = x + 200 } };
		}

		public static GlobalParams Global()
		{
			// Trace levels run from 1 to 10 so each has a distinct value. TmpDir holds a non-ASCII
			// character, and FontPath has two entries so that their order matters.
			return new GlobalParams {
				TraceParams = new TraceParams { BandLevel = 1, DocLevel = 2, PageLevel = 3, ColorLevel = 4, XobjectLevel = 5, JobLevel = 6, FrameLevel = 7, MarkLevel = 8, TransferLevel = 9, AdobeLevel = 10, MarkBox = MakeBox( 3 ) },
				RootDir = "/opt/rip",
				TmpDir = "/tmp/rip-\u00e9",
				FontPath = new List<string> { "/fonts/a", "/fonts/b" },
				Xcmm = "lcms",
				EnableGpu = 1,
				UseSystemFonts = true,
				GarbageCollectionInterval = 30,
				DlLimits = new Limits { MaxMem = 512, MaxDisk = 4096 },
				CacheLimits = new Limits { MaxMem = 64, MaxDisk = 128 },
				BandParams = new GlobalBandParams { MarkerType = MarkerType.IxveraRl, Height = 64, MaxWidth = 8000, NumColors = 4, Tagged = true, NumBands = 12, Lossy = 2, TransferType = TransferType.File },
			};
		}

		public static JobParams Job()
		{
			// Timeout 600 and OutputFormat Gray are the values the ToString test looks for.
			return new JobParams {
				EmulateFonts = true,
				MarkerType = MarkerType.Ixvera,
				TagParams = new TagParams { TagByteBackground = 1, TagByteText = 2, TagByteStroke = 3, TagByteFill = 4, TagByteImage = 5 },
				TagText = true,
				CacheMode = CacheMode.Auto,
				Timeout = 600,
				MultipleOutputProfiles = true,
				OutputFormat = OutputFormat.Gray,
				OutputProfileValidation = true,
			};
		}

		public static FrameParams Frame()
		{
			// Every optional member here is present, including ProofRi and all the paths, which is
			// why the absence test starts from a default FrameParams instead.
			return new FrameParams {
				ColorParams = new FrameColorParams {
					PrimePath = "/profiles/press.icc",
					PrimePathBw = "/profiles/bw.icc",
					ProofPath = "/profiles/proof.icc",
					ProofRi = RenderingIntent.AbsoluteColorimetric,
					OutputIntentPath = "/profiles/intent.icc",
					InkCurvesPath = "/curves/ink.crv",
					MaxTextCoverage = 300,
					MaxGraphicsCoverage = 310,
					MaxImageCoverage = 320,
					UsePdfTransferCurve = true,
					BpcType = BlackpointCompensation.On,
					BlackPreservation = true,
					CMYKSaturationIntentICCCompliant = true,
				},
				RenderParams = new RenderParams {
					Size = new PairXY { X = 210, Y = 297 },
					Resolution = new PairXY { X = 600, Y = 1200 },
					LowResFlatten = true,
					ShadeResolution = new PairXY { X = 150, Y = 150 },
					ImageSmoothing = true,
					ImageMoireReduction = ImageMoireReduction.On,
					ConvertTextToOutlines = true,
					RasterizeRegionsHavingMultipleText = true,
					GlobalRasterization = true,
					FattenParams = new FattenParams { TextFattenX = 1, TextFattenY = 2, LineFattenX = 3, LineFattenY = 4, FillFattenX = 5, FillFattenY = 6, RoundLinewidth = true },
					RenderLargeTextAsGraphics = 72,
					RenderThickLinesAsGraphics = 36,
				},
				CompressParams = new CompressParams { Brightness = 5, Contrast = 6, Lossy = 1, HalftonePath = "/ht/dot.ht", TransfercurvePath = "/curves/tc.crv" },
			};
		}

		/// <summary>
		/// One object with a path, one with a text.
		/// </summary>
		public static List<PlacedObject> Objects()
		{
			// The ClosePath command has no coordinates, while DrawTo uses fractional ones.
			// FillColor sets only C and K, leaving M and Y at their defaults. The record tests
			// change commands 0 to 2 and StrokeColor.
			PathParams path = new PathParams {
				ClipBox = MakeBox( 10 ),
				Path = new List<PlotCommand> {
					new PlotCommand { Type = PlotType.MoveTo, X = 1, Y = 2 },
					new PlotCommand { Type = PlotType.DrawTo, X = 30.5, Y = 40.25 },
					new PlotCommand { Type = PlotType.ClosePath },
				},
				StrokeWidth = 0.5,
				StrokeColor = new Cmyk { C = 0.1, M = 0.2, Y = 0.3, K = 0.4 },
				FillColor = new Cmyk { C = 1, K = 0.5 },
			};
			// The second object's Ctm sets only A, D and Tx, and its text holds a non-ASCII
			// character.
			return new List<PlacedObject> {
				new PlacedObject { Ctm = new Transformation { A = 1, B = 0.5, C = -0.5, D = 1, Tx = 20, Ty = 30 }, Path = path },
				new PlacedObject { Ctm = new Transformation { A = 2, D = 2, Tx = -5 }, Text = new TextParams { Text = "Proof \u2713" } },
			};
		}

		/// <summary>
		/// An object with a PDF page and an info bar: every list-bearing record.
		/// </summary>
		public static PlacedObject Page()
		{
			// The first color-map entry has both colors, a tolerance and a name, while the second
			// has only a name, so one list carries present and absent optional colors side by
			// side.
			InputColorParams rgb = new InputColorParams {
				ProfilePath = "/profiles/srgb.icc",
				Intent = RenderingIntent.Saturation,
				Overrule = OverruleEmbeddedProfileIntent.Yes,
				ColorMap = new List<ColorMapEntry> {
					new ColorMapEntry { RgbColor = new Rgb { R = 1, G = 0.5, B = 0 }, CmykColor = new Cmyk { M = 0.5, Y = 1 }, Tolerance = 0.01, Name = "orange" },
					new ColorMapEntry { Name = "none" },
				},
			};
			// Cmyk is copied from rgb through the copy constructor with only ProfilePath replaced.
			// SpotMap and SpotTable name the same spot, and the tints 0, 40 and 100 give the
			// equality test an element to change.
			return new PlacedObject {
				Ctm = new Transformation { A = 1, D = 1 },
				PdfPage = new PdfPageParams {
					PdfPath = "/jobs/1.pdf",
					DocumentId = "doc-1",
					PageNumber = 3,
					Clip = MakeBox( 0 ),
					RenderParams = new PageRenderParams {
						TrapregionParams = new TrapRegion { TrappingEnabled = true, Trapzone = MakeBox( 5 ), TrappingParams = new TrappingParams { TrapWidth = 0.1, BlackWidth = 0.2, TrapJoinStyle = TrapJoinStyle.Round, TrapEndStyle = TrapEndStyle.Overlap, ImageTrapPlacement = TrapPlacement.Spread, ImageMaskTrapping = true } },
						StrokeAdjust = StrokeAdjust.Auto,
						MinLinewidth = 2,
					},
					ColorParams = new PageColorParams {
						OutputIntentPath = "/profiles/out.icc",
						Rgb = rgb,
						Cmyk = new InputColorParams( rgb ) { ProfilePath = "/profiles/fogra.icc" },
						SpotMap = new List<SpotMapEntry> { new SpotMapEntry { Spot = "PANTONE 300", Name = "Blue" } },
						SpotTable = new List<SpotTableEntry> { new SpotTableEntry { Spot = "PANTONE 300", Tint = new List<int> { 0, 40, 100 } } },
						Overprint = new OverprintParams { OverprintSimulation = true, BlackTextOverprint = BlackOverPrintValues.ForceOverPrint, WhiteTextKnockout = true },
						IgnoreBlendSpace = true,
					},
				},
				InfoBar = new InfoBarParams { Size = new PairXY { X = 200, Y = 10 }, Fields = new List<string> { "date", "job" } },
			};
		}
	}
}
