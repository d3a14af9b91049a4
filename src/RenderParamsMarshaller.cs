/*
 * Defines RenderParams, a record of rendering options that nests three PairXY values and a
 * FattenParams, with a static marshaller. The record copies its nested objects by building new
 * ones, and it provides equality, hashing and a text dump. The marshaller computes size, encodes
 * and decodes in one fixed member order. It hands nested members to PairXYMarshaller and
 * FattenParamsMarshaller, passing brokers on to them. Nested members have no presence flag on the
 * wire, so Encode asserts they are non-null and Decode always reads them.
 */
namespace Ixvera.IFace.Dripi {

using Ixvera.IFace.Printqualitysettings;

using Ixvera.Proglibs.Dus;
using Ixvera.Proglibs.Ipc2;

using System.IO;

public class RenderParams {

/// <summary>
/// Size, Resolution, ShadeResolution and FattenParams start as fresh instances, so a new
/// RenderParams already passes Encode's non-null asserts; the setters accept null, but Encode does
/// not.
/// </summary>
public PairXY Size { get; set; } = new PairXY();

public PairXY Resolution { get; set; } = new PairXY();

/// <summary>
/// type: boolean
/// </summary>
public bool LowResFlatten { get; set; }

public PairXY ShadeResolution { get; set; } = new PairXY();

/// <summary>
/// type: boolean
/// </summary>
public bool ImageSmoothing { get; set; }

/// <summary>
/// type: Ixvera.IFace.Printqualitysettings.ImageMoireReduction
/// </summary>
public ImageMoireReduction ImageMoireReduction { get; set; }

/// <summary>
/// type: boolean
/// </summary>
public bool ConvertTextToOutlines { get; set; }

/// <summary>
/// type: boolean
/// </summary>
public bool RasterizeRegionsHavingMultipleText { get; set; }

/// <summary>
/// type: boolean
/// </summary>
public bool GlobalRasterization { get; set; }

public FattenParams FattenParams { get; set; } = new FattenParams();

/// <summary>
/// type: xs::int
/// </summary>
public int RenderLargeTextAsGraphics { get; set; }

/// <summary>
/// type: xs::int
/// </summary>
public int RenderThickLinesAsGraphics { get; set; }

public RenderParams() { }

/// <summary>
/// Builds new PairXY and FattenParams objects from the originals instead of sharing references with
/// orig; the FattenParams copy is member by member, and a null nested member stays null.
/// </summary>
public RenderParams(RenderParams orig)
{
    PairXY size = orig.Size;
    this.Size = size == null ? null : new PairXY(size);
    PairXY resolution = orig.Resolution;
    this.Resolution = resolution == null ? null : new PairXY(resolution);
    this.LowResFlatten = orig.LowResFlatten;
    PairXY shade_resolution = orig.ShadeResolution;
    this.ShadeResolution = shade_resolution == null ? null : new PairXY(shade_resolution);
    this.ImageSmoothing = orig.ImageSmoothing;
    this.ImageMoireReduction = orig.ImageMoireReduction;
    this.ConvertTextToOutlines = orig.ConvertTextToOutlines;
    this.RasterizeRegionsHavingMultipleText = orig.RasterizeRegionsHavingMultipleText;
    this.GlobalRasterization = orig.GlobalRasterization;
    FattenParams fatten_params = orig.FattenParams;
    this.FattenParams = fatten_params == null ? null : new FattenParams(fatten_params);
    this.RenderLargeTextAsGraphics = orig.RenderLargeTextAsGraphics;
    this.RenderThickLinesAsGraphics = orig.RenderThickLinesAsGraphics;
}

/// <summary>
/// Skips null nested members and XORs in the rest, including the nested objects' own hashes, so the
/// result does not depend on member order.
/// </summary>
public override int GetHashCode()
{
    int result = 0;
    if (Size != null) { result ^= Size.GetHashCode(); }
    if (Resolution != null) { result ^= Resolution.GetHashCode(); }
    result ^= LowResFlatten.GetHashCode();
    if (ShadeResolution != null) { result ^= ShadeResolution.GetHashCode(); }
    result ^= ImageSmoothing.GetHashCode();
    result ^= ImageMoireReduction.GetHashCode();
    result ^= ConvertTextToOutlines.GetHashCode();
    result ^= RasterizeRegionsHavingMultipleText.GetHashCode();
    result ^= GlobalRasterization.GetHashCode();
    if (FattenParams != null) { result ^= FattenParams.GetHashCode(); }
    result ^= RenderLargeTextAsGraphics.GetHashCode();
    result ^= RenderThickLinesAsGraphics.GetHashCode();

    return result;
}

/// <summary>
/// A null or other-typed argument yields false; otherwise operator== decides.
/// </summary>
public override bool Equals(object obj)
{
    return obj is RenderParams && this == (RenderParams) obj;
}

public static bool operator==(RenderParams lhs, RenderParams rhs)
{
    bool ok = true;

    // Reference check through object casts, then null check, so neither side is null below.
    if ((object)lhs == (object)rhs) return true;
    if ((object)lhs == null || (object)rhs == null) return false;

    // Nested members use their own types' == operators; for FattenParams that is the member-wise
    // comparison, so two distinct FattenParams with equal members compare equal.
    ok &= lhs.Size == rhs.Size;
    ok &= lhs.Resolution == rhs.Resolution;
    ok &= lhs.LowResFlatten == rhs.LowResFlatten;
    ok &= lhs.ShadeResolution == rhs.ShadeResolution;
    ok &= lhs.ImageSmoothing == rhs.ImageSmoothing;
    ok &= lhs.ImageMoireReduction == rhs.ImageMoireReduction;
    ok &= lhs.ConvertTextToOutlines == rhs.ConvertTextToOutlines;
    ok &= lhs.RasterizeRegionsHavingMultipleText == rhs.RasterizeRegionsHavingMultipleText;
    ok &= lhs.GlobalRasterization == rhs.GlobalRasterization;
    ok &= lhs.FattenParams == rhs.FattenParams;
    ok &= lhs.RenderLargeTextAsGraphics == rhs.RenderLargeTextAsGraphics;
    ok &= lhs.RenderThickLinesAsGraphics == rhs.RenderThickLinesAsGraphics;

    return ok;
}

public static bool operator!=(RenderParams lhs, RenderParams rhs)
{
    return !(lhs == rhs);
}

/// <summary>
/// Nested members print through their own ToString, so fatten_params expands inline as
/// "FattenParams; text_fatten_x=..."; a null nested member prints as quoted none.
/// </summary>
public override string ToString()
{
    System.Text.StringBuilder result = new System.Text.StringBuilder();
    result.Append("RenderParams");
    if (Size != null) {
        result.Append("; size=");
        result.Append(Size.ToString());
    } else {
        result.Append("; size='none'");
    }
    if (Resolution != null) {
        result.Append("; resolution=");
        result.Append(Resolution.ToString());
    } else {
        result.Append("; resolution='none'");
    }
    result.Append("; low_res_flatten=");
    result.Append(LowResFlatten.ToString());
    if (ShadeResolution != null) {
        result.Append("; shade_resolution=");
        result.Append(ShadeResolution.ToString());
    } else {
        result.Append("; shade_resolution='none'");
    }
    result.Append("; image_smoothing=");
    result.Append(ImageSmoothing.ToString());
    result.Append("; image_moire_reduction=");
    result.Append(ImageMoireReduction.ToString());
    result.Append("; convert_text_to_outlines=");
    result.Append(ConvertTextToOutlines.ToString());
    result.Append("; rasterize_regions_having_multiple_text=");
    result.Append(RasterizeRegionsHavingMultipleText.ToString());
    result.Append("; global_rasterization=");
    result.Append(GlobalRasterization.ToString());
    if (FattenParams != null) {
        result.Append("; fatten_params=");
        result.Append(FattenParams.ToString());
    } else {
        result.Append("; fatten_params='none'");
    }
    result.Append("; render_large_text_as_graphics=");
    result.Append(RenderLargeTextAsGraphics.ToString());
    result.Append("; render_thick_lines_as_graphics=");
    result.Append(RenderThickLinesAsGraphics.ToString());

    return result.ToString();
}
}

public static class RenderParamsMarshaller {

/// <summary>
/// Sums member sizes with no flag bytes, because no member here is optional; the FattenParams
/// portion is FattenParamsMarshaller's sum of six ints and a bool.
/// </summary>
public static int SizeOf(RenderParams value)
{
    int result = 0;
    result += PairXYMarshaller.SizeOf(value.Size);
    result += PairXYMarshaller.SizeOf(value.Resolution);
    result += BoolMarshaller.SizeOf(value.LowResFlatten);
    result += PairXYMarshaller.SizeOf(value.ShadeResolution);
    result += BoolMarshaller.SizeOf(value.ImageSmoothing);
    result += ImageMoireReductionMarshaller.SizeOf(value.ImageMoireReduction);
    result += BoolMarshaller.SizeOf(value.ConvertTextToOutlines);
    result += BoolMarshaller.SizeOf(value.RasterizeRegionsHavingMultipleText);
    result += BoolMarshaller.SizeOf(value.GlobalRasterization);
    result += FattenParamsMarshaller.SizeOf(value.FattenParams);
    result += IntMarshaller.SizeOf(value.RenderLargeTextAsGraphics);
    result += IntMarshaller.SizeOf(value.RenderThickLinesAsGraphics);

    return result;
}

/// <summary>
/// Writes members in the order Decode reads them. Each nested object is checked with Dus.Assert
/// before it is encoded, because the format has no way to mark a nested member absent.
/// </summary>
public static void Encode(
    System.IO.BinaryWriter toSend, RenderParams item, ConnectionHandler ch,
    IInterfaceBrokers brokers)
{
    PairXY non_optional_size = item.Size;
    Dus.Assert((non_optional_size) != null, "Marshalling error: Non-optional element 'item.Size' in struct 'RenderParams' is null!");
    PairXYMarshaller.Encode(toSend, non_optional_size, ch, brokers);
    PairXY non_optional_resolution = item.Resolution;
    Dus.Assert((non_optional_resolution) != null, "Marshalling error: Non-optional element 'item.Resolution' in struct 'RenderParams' is null!");
    PairXYMarshaller.Encode(toSend, non_optional_resolution, ch, brokers);
    BoolMarshaller.Encode(toSend, item.LowResFlatten, ch);
    PairXY non_optional_shade_resolution = item.ShadeResolution;
    Dus.Assert((non_optional_shade_resolution) != null, "Marshalling error: Non-optional element 'item.ShadeResolution' in struct 'RenderParams' is null!");
    PairXYMarshaller.Encode(toSend, non_optional_shade_resolution, ch, brokers);
    BoolMarshaller.Encode(toSend, item.ImageSmoothing, ch);
    ImageMoireReductionMarshaller.Encode(toSend, item.ImageMoireReduction, ch);
    BoolMarshaller.Encode(toSend, item.ConvertTextToOutlines, ch);
    BoolMarshaller.Encode(toSend, item.RasterizeRegionsHavingMultipleText, ch);
    BoolMarshaller.Encode(toSend, item.GlobalRasterization, ch);
    FattenParams non_optional_fatten_params = item.FattenParams;
    Dus.Assert((non_optional_fatten_params) != null, "Marshalling error: Non-optional element 'item.FattenParams' in struct 'RenderParams' is null!");
    // brokers is forwarded only to the nested struct marshallers; the scalar marshallers take just
    // the connection handler.
    FattenParamsMarshaller.Encode(toSend, non_optional_fatten_params, ch, brokers);
    IntMarshaller.Encode(toSend, item.RenderLargeTextAsGraphics, ch);
    IntMarshaller.Encode(toSend, item.RenderThickLinesAsGraphics, ch);
}

/// <summary>
/// The nested defaults created by new RenderParams() are replaced by objects from the nested
/// marshallers, read in the order Encode wrote them.
/// </summary>
public static RenderParams Decode(
    System.IO.BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers)
{
    RenderParams item = new RenderParams();
    item.Size = PairXYMarshaller.Decode(data, ch, brokers);
    item.Resolution = PairXYMarshaller.Decode(data, ch, brokers);
    item.LowResFlatten = BoolMarshaller.Decode(data, ch);
    item.ShadeResolution = PairXYMarshaller.Decode(data, ch, brokers);
    item.ImageSmoothing = BoolMarshaller.Decode(data, ch);
    item.ImageMoireReduction = ImageMoireReductionMarshaller.Decode(data, ch);
    item.ConvertTextToOutlines = BoolMarshaller.Decode(data, ch);
    item.RasterizeRegionsHavingMultipleText = BoolMarshaller.Decode(data, ch);
    item.GlobalRasterization = BoolMarshaller.Decode(data, ch);
    // FattenParams takes exactly its seven members here, read by FattenParamsMarshaller.Decode,
    // before the two trailing ints.
    item.FattenParams = FattenParamsMarshaller.Decode(data, ch, brokers);
    item.RenderLargeTextAsGraphics = IntMarshaller.Decode(data, ch);
    item.RenderThickLinesAsGraphics = IntMarshaller.Decode(data, ch);

    return item;
}
}
}
