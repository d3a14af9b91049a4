/*
 * Holds two parameter records with a static marshaller for each. One record carries colour paths,
 * a rendering intent, coverage limits and flags; the other carries per-axis fatten amounts. Each
 * record supports member-by-member copying, equality, hashing and a text dump. Each marshaller
 * computes the encoded size, writes members to a BinaryWriter and reads them back in the same
 * fixed order. In FrameColorParams five members are optional: each is sent as a one-byte presence
 * flag, followed by the value only when present. SizeOf, Encode and Decode must list members in
 * the same order, or every later read shifts.
 */
namespace Ixvera.IFace.Dripi {

using Ixvera.IFace.Printqualitysettings;

using Ixvera.Proglibs.Ipc2;

public class FrameColorParams {

/// <summary>
/// Each Has* property is true exactly when its optional member is set, which is the same null or
/// HasValue test the marshaller uses to decide whether a value follows the presence flag.
/// </summary>
public bool HasPrimePathBw { get { return PrimePathBw != null; } }

public bool HasProofPath { get { return ProofPath != null; } }

public bool HasProofRi { get { return ProofRi.HasValue; } }

public bool HasOutputIntentPath { get { return OutputIntentPath != null; } }

public bool HasInkCurvesPath { get { return InkCurvesPath != null; } }

/// <summary>
/// PrimePath has no presence flag on the wire and starts as an empty string, so it is not null on a
/// fresh instance; the other path strings start null, which the marshaller encodes as absent.
/// </summary>
public string PrimePath { get; set; } = "";

public string PrimePathBw { get; set; }

public string ProofPath { get; set; }

/// <summary>
/// type: Ixvera.IFace.Printqualitysettings.RenderingIntent
/// </summary>
public RenderingIntent? ProofRi { get; set; }

public string OutputIntentPath { get; set; }

public string InkCurvesPath { get; set; }

/// <summary>
/// type: xs::int
/// </summary>
public int MaxTextCoverage { get; set; }

/// <summary>
/// type: xs::int
/// </summary>
public int MaxGraphicsCoverage { get; set; }

/// <summary>
/// type: xs::int
/// </summary>
public int MaxImageCoverage { get; set; }

public bool UsePdfTransferCurve { get; set; }

/// <summary>
/// type: Ixvera.IFace.Printqualitysettings.BlackpointCompensation
/// </summary>
public BlackpointCompensation BpcType { get; set; }

public bool BlackPreservation { get; set; }

/// <summary>
/// type: boolean
/// </summary>
public bool CMYKSaturationIntentICCCompliant { get; set; }

public FrameColorParams() { }

/// <summary>
/// Copies every member; sharing the string references is enough because .NET strings are immutable,
/// and ProofRi is a nullable value type that assignment copies.
/// </summary>
public FrameColorParams(FrameColorParams orig)
{
    this.PrimePath = orig.PrimePath;
    this.PrimePathBw = orig.PrimePathBw;
    this.ProofPath = orig.ProofPath;
    this.ProofRi = orig.ProofRi;
    this.OutputIntentPath = orig.OutputIntentPath;
    this.InkCurvesPath = orig.InkCurvesPath;
    this.MaxTextCoverage = orig.MaxTextCoverage;
    this.MaxGraphicsCoverage = orig.MaxGraphicsCoverage;
    this.MaxImageCoverage = orig.MaxImageCoverage;
    this.UsePdfTransferCurve = orig.UsePdfTransferCurve;
    this.BpcType = orig.BpcType;
    this.BlackPreservation = orig.BlackPreservation;
    this.CMYKSaturationIntentICCCompliant = orig.CMYKSaturationIntentICCCompliant;
}

/// <summary>
/// Combines members with XOR and skips unset optional members, so instances equal under operator==
/// hash alike. XOR ignores order, so MaxTextCoverage=10 with MaxGraphicsCoverage=20 hashes the same
/// as 20 with 10, and only equality tells them apart. Keep this in step with operator== when adding
/// a member.
/// </summary>
public override int GetHashCode()
{
    int result = 0;
    if (PrimePath != null) { result ^= PrimePath.GetHashCode(); }
    if (PrimePathBw != null) { result ^= PrimePathBw.GetHashCode(); }
    if (ProofPath != null) { result ^= ProofPath.GetHashCode(); }
    if (ProofRi.HasValue) { result ^= ProofRi.GetHashCode(); }
    if (OutputIntentPath != null) { result ^= OutputIntentPath.GetHashCode(); }
    if (InkCurvesPath != null) { result ^= InkCurvesPath.GetHashCode(); }
    result ^= MaxTextCoverage.GetHashCode();
    result ^= MaxGraphicsCoverage.GetHashCode();
    result ^= MaxImageCoverage.GetHashCode();
    result ^= UsePdfTransferCurve.GetHashCode();
    result ^= BpcType.GetHashCode();
    result ^= BlackPreservation.GetHashCode();
    result ^= CMYKSaturationIntentICCCompliant.GetHashCode();

    return result;
}

/// <summary>
/// A null or non-FrameColorParams argument fails the is test and yields false; otherwise the
/// comparison goes to operator== so both paths agree.
/// </summary>
public override bool Equals(object obj)
{
    return obj is FrameColorParams && this == (FrameColorParams) obj;
}

public static bool operator==(FrameColorParams lhs, FrameColorParams rhs)
{
    bool ok = true;

    // Casting to object forces a reference comparison and avoids recursing into this operator; the
    // same reference, including both sides null, is equal.
    if ((object)lhs == (object)rhs) return true;
    // Exactly one null side means unequal; from here on both sides are non-null.
    if ((object)lhs == null || (object)rhs == null) return false;

    // String members compare by value through string ==, and two nulls are equal, so two instances
    // both lacking ProofPath match. The &= form does not short-circuit, so every member is
    // evaluated.
    ok &= lhs.PrimePath == rhs.PrimePath;
    ok &= lhs.PrimePathBw == rhs.PrimePathBw;
    ok &= lhs.ProofPath == rhs.ProofPath;
    // Nullable comparison: two unset values are equal, and an unset value never equals a set one.
    ok &= lhs.ProofRi == rhs.ProofRi;
    ok &= lhs.OutputIntentPath == rhs.OutputIntentPath;
    ok &= lhs.InkCurvesPath == rhs.InkCurvesPath;
    ok &= lhs.MaxTextCoverage == rhs.MaxTextCoverage;
    ok &= lhs.MaxGraphicsCoverage == rhs.MaxGraphicsCoverage;
    ok &= lhs.MaxImageCoverage == rhs.MaxImageCoverage;
    ok &= lhs.UsePdfTransferCurve == rhs.UsePdfTransferCurve;
    ok &= lhs.BpcType == rhs.BpcType;
    ok &= lhs.BlackPreservation == rhs.BlackPreservation;
    ok &= lhs.CMYKSaturationIntentICCCompliant == rhs.CMYKSaturationIntentICCCompliant;

    return ok;
}

public static bool operator!=(FrameColorParams lhs, FrameColorParams rhs)
{
    return !(lhs == rhs);
}

/// <summary>
/// Produces text such as "FrameColorParams; prime_path=...; prime_path_bw='none'; ..." with
/// snake_case keys; null optional members print as quoted none rather than being left out.
/// </summary>
public override string ToString()
{
    System.Text.StringBuilder result = new System.Text.StringBuilder();
    result.Append("FrameColorParams");
    if (PrimePath != null) {
        result.Append("; prime_path=");
        result.Append(PrimePath.ToString());
    } else {
        result.Append("; prime_path='none'");
    }
    if (PrimePathBw != null) {
        result.Append("; prime_path_bw=");
        result.Append(PrimePathBw.ToString());
    } else {
        result.Append("; prime_path_bw='none'");
    }
    if (ProofPath != null) {
        result.Append("; proof_path=");
        result.Append(ProofPath.ToString());
    } else {
        result.Append("; proof_path='none'");
    }
    if (ProofRi.HasValue) {
        result.Append("; proof_ri=");
        result.Append(ProofRi.ToString());
    } else {
        result.Append("; proof_ri='none'");
    }
    if (OutputIntentPath != null) {
        result.Append("; output_intent_path=");
        result.Append(OutputIntentPath.ToString());
    } else {
        result.Append("; output_intent_path='none'");
    }
    if (InkCurvesPath != null) {
        result.Append("; ink_curves_path=");
        result.Append(InkCurvesPath.ToString());
    } else {
        result.Append("; ink_curves_path='none'");
    }
    result.Append("; max_text_coverage=");
    result.Append(MaxTextCoverage.ToString());
    result.Append("; max_graphics_coverage=");
    result.Append(MaxGraphicsCoverage.ToString());
    result.Append("; max_image_coverage=");
    result.Append(MaxImageCoverage.ToString());
    result.Append("; use_pdf_transfer_curve=");
    result.Append(UsePdfTransferCurve.ToString());
    result.Append("; bpc_type=");
    result.Append(BpcType.ToString());
    result.Append("; black_preservation=");
    result.Append(BlackPreservation.ToString());
    result.Append("; CMYK_saturation_intent_ICC_compliant=");
    result.Append(CMYKSaturationIntentICCCompliant.ToString());

    return result.ToString();
}
}

public static class FrameColorParamsMarshaller {

/// <summary>
/// Returns the byte count Encode writes. Each of the five optional members costs one flag byte
/// (BinaryWriter writes a bool as one byte), plus the value's size only when present. For example,
/// with every optional member unset, they add exactly 5 bytes to the required members' sizes.
/// </summary>
public static int SizeOf(FrameColorParams value)
{
    int result = 0;
    // PrimePath is required, so no flag byte is counted for it.
    result += StringMarshaller.SizeOf(value.PrimePath);
    result += 1 + (value.PrimePathBw == null ? 0 : StringMarshaller.SizeOf(value.PrimePathBw));
    result += 1 + (value.ProofPath == null ? 0 : StringMarshaller.SizeOf(value.ProofPath));
    result += 1 + (!value.ProofRi.HasValue ? 0 : RenderingIntentMarshaller.SizeOf(value.ProofRi.Value));
    result += 1 + (value.OutputIntentPath == null ? 0 : StringMarshaller.SizeOf(value.OutputIntentPath));
    result += 1 + (value.InkCurvesPath == null ? 0 : StringMarshaller.SizeOf(value.InkCurvesPath));
    result += IntMarshaller.SizeOf(value.MaxTextCoverage);
    result += IntMarshaller.SizeOf(value.MaxGraphicsCoverage);
    result += IntMarshaller.SizeOf(value.MaxImageCoverage);
    result += BoolMarshaller.SizeOf(value.UsePdfTransferCurve);
    result += BlackpointCompensationMarshaller.SizeOf(value.BpcType);
    result += BoolMarshaller.SizeOf(value.BlackPreservation);
    result += BoolMarshaller.SizeOf(value.CMYKSaturationIntentICCCompliant);

    return result;
}

/// <summary>
/// Writes members in exactly the order Decode reads them; a member added or moved here without the
/// same change in Decode and SizeOf misaligns every later read.
/// </summary>
public static void Encode(
    System.IO.BinaryWriter toSend, FrameColorParams item, ConnectionHandler ch,
    IInterfaceBrokers brokers)
{
    // PrimePath is written unconditionally, without a presence flag.
    StringMarshaller.Encode(toSend, item.PrimePath, ch);
    string optional_prime_path_bw = item.PrimePathBw;
    // Presence flag: true is followed by the string, false by nothing, and Decode reads the latter
    // back as null.
    toSend.Write(optional_prime_path_bw != null);
    if (optional_prime_path_bw != null) {
        StringMarshaller.Encode(toSend, optional_prime_path_bw, ch);
    }
    string optional_proof_path = item.ProofPath;
    toSend.Write(optional_proof_path != null);
    if (optional_proof_path != null) {
        StringMarshaller.Encode(toSend, optional_proof_path, ch);
    }
    // ProofRi tests HasValue instead of null and encodes the unwrapped value.
    RenderingIntent? optional_proof_ri = item.ProofRi;
    toSend.Write(optional_proof_ri.HasValue);
    if (optional_proof_ri.HasValue) {
        RenderingIntentMarshaller.Encode(toSend, optional_proof_ri.Value, ch);
    }
    string optional_output_intent_path = item.OutputIntentPath;
    toSend.Write(optional_output_intent_path != null);
    if (optional_output_intent_path != null) {
        StringMarshaller.Encode(toSend, optional_output_intent_path, ch);
    }
    string optional_ink_curves_path = item.InkCurvesPath;
    toSend.Write(optional_ink_curves_path != null);
    if (optional_ink_curves_path != null) {
        StringMarshaller.Encode(toSend, optional_ink_curves_path, ch);
    }
    // The remaining members are required and written with no flags.
    IntMarshaller.Encode(toSend, item.MaxTextCoverage, ch);
    IntMarshaller.Encode(toSend, item.MaxGraphicsCoverage, ch);
    IntMarshaller.Encode(toSend, item.MaxImageCoverage, ch);
    BoolMarshaller.Encode(toSend, item.UsePdfTransferCurve, ch);
    BlackpointCompensationMarshaller.Encode(toSend, item.BpcType, ch);
    BoolMarshaller.Encode(toSend, item.BlackPreservation, ch);
    BoolMarshaller.Encode(toSend, item.CMYKSaturationIntentICCCompliant, ch);
}

/// <summary>
/// Starts from a default instance and fills it from the stream; optional members whose flag reads
/// false keep their null default, and the decoded string replaces PrimePath's empty-string default.
/// </summary>
public static FrameColorParams Decode(
    System.IO.BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers)
{
    FrameColorParams item = new FrameColorParams();
    item.PrimePath = StringMarshaller.Decode(data, ch);
    // Each ReadBoolean consumes one presence flag written by Encode, so this sequence of reads
    // must match Encode's writes one for one.
    if (data.ReadBoolean()) {
        item.PrimePathBw = StringMarshaller.Decode(data, ch);
    }
    if (data.ReadBoolean()) {
        item.ProofPath = StringMarshaller.Decode(data, ch);
    }
    if (data.ReadBoolean()) {
        item.ProofRi = RenderingIntentMarshaller.Decode(data, ch);
    }
    if (data.ReadBoolean()) {
        item.OutputIntentPath = StringMarshaller.Decode(data, ch);
    }
    if (data.ReadBoolean()) {
        item.InkCurvesPath = StringMarshaller.Decode(data, ch);
    }
    item.MaxTextCoverage = IntMarshaller.Decode(data, ch);
    item.MaxGraphicsCoverage = IntMarshaller.Decode(data, ch);
    item.MaxImageCoverage = IntMarshaller.Decode(data, ch);
    item.UsePdfTransferCurve = BoolMarshaller.Decode(data, ch);
    item.BpcType = BlackpointCompensationMarshaller.Decode(data, ch);
    item.BlackPreservation = BoolMarshaller.Decode(data, ch);
    item.CMYKSaturationIntentICCCompliant = BoolMarshaller.Decode(data, ch);

    return item;
}
}

/// <summary>
/// Has seven required members and no optional ones, so its wire form carries no presence flags.
/// </summary>
public class FattenParams {

/// <summary>
/// type: xs::int
/// </summary>
public int TextFattenX { get; set; }

/// <summary>
/// type: xs::int
/// </summary>
public int TextFattenY { get; set; }

/// <summary>
/// type: xs::int
/// </summary>
public int LineFattenX { get; set; }

/// <summary>
/// type: xs::int
/// </summary>
public int LineFattenY { get; set; }

/// <summary>
/// type: xs::int
/// </summary>
public int FillFattenX { get; set; }

/// <summary>
/// type: xs::int
/// </summary>
public int FillFattenY { get; set; }

public bool RoundLinewidth { get; set; }

public FattenParams() { }

/// <summary>
/// Every member is a value type, so the copy is independent of orig.
/// </summary>
public FattenParams(FattenParams orig)
{
    this.TextFattenX = orig.TextFattenX;
    this.TextFattenY = orig.TextFattenY;
    this.LineFattenX = orig.LineFattenX;
    this.LineFattenY = orig.LineFattenY;
    this.FillFattenX = orig.FillFattenX;
    this.FillFattenY = orig.FillFattenY;
    this.RoundLinewidth = orig.RoundLinewidth;
}

/// <summary>
/// XOR of all seven members; equal values in two members cancel, so TextFattenX=3 and TextFattenY=3
/// together contribute 0.
/// </summary>
public override int GetHashCode()
{
    int result = 0;
    result ^= TextFattenX.GetHashCode();
    result ^= TextFattenY.GetHashCode();
    result ^= LineFattenX.GetHashCode();
    result ^= LineFattenY.GetHashCode();
    result ^= FillFattenX.GetHashCode();
    result ^= FillFattenY.GetHashCode();
    result ^= RoundLinewidth.GetHashCode();

    return result;
}

public override bool Equals(object obj)
{
    return obj is FattenParams && this == (FattenParams) obj;
}

public static bool operator==(FattenParams lhs, FattenParams rhs)
{
    // Reference check through object casts, then null check, as in FrameColorParams.
    if ((object)lhs == (object)rhs) return true;
    if ((object)lhs == null || (object)rhs == null) return false;

    // Each member test maps to 1 or 0, and the bitwise & keeps 1 only if all seven match. If only
    // LineFattenY differs, its term is 0 and the result is false; every comparison is evaluated.
    return (1
        & (lhs.TextFattenX == rhs.TextFattenX ? 1 : 0)
        & (lhs.TextFattenY == rhs.TextFattenY ? 1 : 0)
        & (lhs.LineFattenX == rhs.LineFattenX ? 1 : 0)
        & (lhs.LineFattenY == rhs.LineFattenY ? 1 : 0)
        & (lhs.FillFattenX == rhs.FillFattenX ? 1 : 0)
        & (lhs.FillFattenY == rhs.FillFattenY ? 1 : 0)
        & (lhs.RoundLinewidth == rhs.RoundLinewidth ? 1 : 0))
    != 0;
}

public static bool operator!=(FattenParams lhs, FattenParams rhs)
{
    return !(lhs == rhs);
}

public override string ToString()
{
    System.Text.StringBuilder result = new System.Text.StringBuilder();
    result.Append("FattenParams");
    result.Append("; text_fatten_x=");
    result.Append(TextFattenX.ToString());
    result.Append("; text_fatten_y=");
    result.Append(TextFattenY.ToString());
    result.Append("; line_fatten_x=");
    result.Append(LineFattenX.ToString());
    result.Append("; line_fatten_y=");
    result.Append(LineFattenY.ToString());
    result.Append("; fill_fatten_x=");
    result.Append(FillFattenX.ToString());
    result.Append("; fill_fatten_y=");
    result.Append(FillFattenY.ToString());
    result.Append("; round_linewidth=");
    result.Append(RoundLinewidth.ToString());

    return result.ToString();
}
}

public static class FattenParamsMarshaller {

/// <summary>
/// Sums six ints and one bool; with no optional members, the size depends only on what
/// IntMarshaller and BoolMarshaller report.
/// </summary>
public static int SizeOf(FattenParams value)
{
    int result = 0;
    result += IntMarshaller.SizeOf(value.TextFattenX);
    result += IntMarshaller.SizeOf(value.TextFattenY);
    result += IntMarshaller.SizeOf(value.LineFattenX);
    result += IntMarshaller.SizeOf(value.LineFattenY);
    result += IntMarshaller.SizeOf(value.FillFattenX);
    result += IntMarshaller.SizeOf(value.FillFattenY);
    result += BoolMarshaller.SizeOf(value.RoundLinewidth);

    return result;
}

/// <summary>
/// The order is TextX, TextY, LineX, LineY, FillX, FillY, then RoundLinewidth, and it must match
/// Decode.
/// </summary>
public static void Encode(
    System.IO.BinaryWriter toSend, FattenParams item, ConnectionHandler ch,
    IInterfaceBrokers brokers)
{
    IntMarshaller.Encode(toSend, item.TextFattenX, ch);
    IntMarshaller.Encode(toSend, item.TextFattenY, ch);
    IntMarshaller.Encode(toSend, item.LineFattenX, ch);
    IntMarshaller.Encode(toSend, item.LineFattenY, ch);
    IntMarshaller.Encode(toSend, item.FillFattenX, ch);
    IntMarshaller.Encode(toSend, item.FillFattenY, ch);
    BoolMarshaller.Encode(toSend, item.RoundLinewidth, ch);
}

public static FattenParams Decode(
    System.IO.BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers)
{
    // Fills a fresh instance in the same order Encode wrote the members.
    FattenParams item = new FattenParams();
    item.TextFattenX = IntMarshaller.Decode(data, ch);
    item.TextFattenY = IntMarshaller.Decode(data, ch);
    item.LineFattenX = IntMarshaller.Decode(data, ch);
    item.LineFattenY = IntMarshaller.Decode(data, ch);
    item.FillFattenX = IntMarshaller.Decode(data, ch);
    item.FillFattenY = IntMarshaller.Decode(data, ch);
    item.RoundLinewidth = BoolMarshaller.Decode(data, ch);

    return item;
}
}
}
