/*
 * Describes one page to render from a PDF: the file path, a document id, the page number, a clip
 * box, and nested render and color parameter objects. The copy constructor shares the immutable
 * strings and copies the three nested objects through their own copy constructors, keeping null
 * members null. Equality compares all six members, the strings by value and the nested objects
 * through their own == operators, and the hash XORs the hashes of the non-null members.
 */
namespace Ixvera.IFace.Dripi {

public class PdfPageParams {
  /// <summary>
  /// Both strings start empty rather than null, and the three object members start as new
  /// instances, so a default object is fully populated.
  /// </summary>
  public string PdfPath { get; set; } = "";
  public string DocumentId { get; set; } = "";
  public int PageNumber { get; set; }
  public Box Clip { get; set; } = new Box();
  public PageRenderParams RenderParams { get; set; } = new PageRenderParams();
  public PageColorParams ColorParams { get; set; } = new PageColorParams();
  public PdfPageParams() {
  }
  /// <summary>
  /// A null orig throws on the first property read.
  /// </summary>
  public PdfPageParams(PdfPageParams orig) {
    PdfPath = orig.PdfPath;
    DocumentId = orig.DocumentId;
    PageNumber = orig.PageNumber;
    var orig_Clip = orig.Clip;
    Clip = (orig_Clip == null) ? null :
           new Box(orig_Clip);
    var orig_RenderParams = orig.RenderParams;
    // PageRenderParams' copy constructor in turn copies its TrapRegion, so the render subtree is
    // copied level by level instead of being shared with orig.
    RenderParams = (orig_RenderParams == null) ? null :
                   new PageRenderParams(orig_RenderParams);
    var orig_ColorParams = orig.ColorParams;
    ColorParams = (orig_ColorParams == null) ? null :
                  new PageColorParams(orig_ColorParams);
  }
  public override int GetHashCode() {
    int ret_hash_ = 0;
    if (PdfPath != null) {
      ret_hash_ ^= PdfPath.GetHashCode();
    }
    if (DocumentId != null) {
      ret_hash_ ^= DocumentId.GetHashCode();
    }
    // PageNumber is always hashed; page 0 hashes to 0 and leaves the XOR unchanged.
    ret_hash_ ^= PageNumber.GetHashCode();
    if (Clip != null) {
      ret_hash_ ^= Clip.GetHashCode();
    }
    if (RenderParams != null) {
      ret_hash_ ^= RenderParams.GetHashCode();
    }
    if (ColorParams != null) {
      ret_hash_ ^= ColorParams.GetHashCode();
    }
    return ret_hash_;
  }
  public override bool Equals(object obj) {
    return (obj is PdfPageParams) && (this == (PdfPageParams) obj);
  }
  public static bool operator==(PdfPageParams lhs, PdfPageParams rhs) {
    if (object.ReferenceEquals(lhs, rhs))
      return true;
    if (object.ReferenceEquals(lhs, null) ||
        object.ReferenceEquals(rhs, null)) return false;
    // Every comparison runs even after a mismatch, and RenderParams is compared through
    // PageRenderParams' ==, which reaches down to TrappingParams member by member.
    int ret_bool_ = 1;
    ret_bool_ &= (lhs.PdfPath == rhs.PdfPath) ? 1 : 0;
    ret_bool_ &= (lhs.DocumentId == rhs.DocumentId) ? 1 : 0;
    ret_bool_ &= (lhs.PageNumber == rhs.PageNumber) ? 1 : 0;
    ret_bool_ &= (lhs.Clip == rhs.Clip) ? 1 : 0;
    ret_bool_ &= (lhs.RenderParams == rhs.RenderParams) ? 1 : 0;
    ret_bool_ &= (lhs.ColorParams == rhs.ColorParams) ? 1 : 0;
    return (ret_bool_ != 0) ? true : false;
  }
  public static bool operator!=(PdfPageParams lhs, PdfPageParams rhs) {
    return !(lhs == rhs);
  }
  public override string ToString() {
    System.Text.StringBuilder ret_s_ = new System.Text.StringBuilder();
    ret_s_.Append("PdfPageParams");
    // Null members print as 'none', so ToString never calls a method on a null member.
    if (PdfPath != null) {
      ret_s_.Append("; pdf_path=");
      ret_s_.Append(PdfPath.ToString());
    } else {
      ret_s_.Append("; pdf_path='none'");
    }
    if (DocumentId != null) {
      ret_s_.Append("; document_id=");
      ret_s_.Append(DocumentId.ToString());
    } else {
      ret_s_.Append("; document_id='none'");
    }
    ret_s_.Append("; page_number=");
    ret_s_.Append(PageNumber.ToString());
    if (Clip != null) {
      ret_s_.Append("; clip=");
      ret_s_.Append(Clip.ToString());
    } else {
      ret_s_.Append("; clip='none'");
    }
    if (RenderParams != null) {
      ret_s_.Append("; render_params=");
      ret_s_.Append(RenderParams.ToString());
    } else {
      ret_s_.Append("; render_params='none'");
    }
    if (ColorParams != null) {
      ret_s_.Append("; color_params=");
      ret_s_.Append(ColorParams.ToString());
    } else {
      ret_s_.Append("; color_params='none'");
    }
    return ret_s_.ToString();
  }
}

}
