/*
 * Groups a page's trap-region settings, stroke adjustment and minimum line width, and compares
 * instances by content. The copy constructor builds a new TrapRegion through its copy constructor
 * and assigns the other two members directly. Equality compares all three members, using
 * TrapRegion's own == so that trap regions match by content, and the hash XORs the three hashes,
 * skipping a null TrapregionParams.
 */
namespace Ixvera.IFace.Dripi {

public class PageRenderParams {
  /// <summary>
  /// Starts as a new TrapRegion so the marshaller's non-null rule holds by default; StrokeAdjust
  /// and MinLinewidth keep their type defaults.
  /// </summary>
  public TrapRegion TrapregionParams { get; set; } = new TrapRegion();
  public StrokeAdjust StrokeAdjust { get; set; }
  public int MinLinewidth { get; set; }
  public PageRenderParams() {
  }
  public PageRenderParams(PageRenderParams orig) {
    var orig_TrapregionParams = orig.TrapregionParams;
    TrapregionParams = (orig_TrapregionParams == null) ? null :
                       new TrapRegion(orig_TrapregionParams);
    StrokeAdjust = orig.StrokeAdjust;
    MinLinewidth = orig.MinLinewidth;
  }
  public override int GetHashCode() {
    int ret_hash_ = 0;
    if (TrapregionParams != null) {
      ret_hash_ ^= TrapregionParams.GetHashCode();
    }
    ret_hash_ ^= StrokeAdjust.GetHashCode();
    ret_hash_ ^= MinLinewidth.GetHashCode();
    return ret_hash_;
  }
  public override bool Equals(object obj) {
    return (obj is PageRenderParams) && (this == (PageRenderParams) obj);
  }
  public static bool operator==(PageRenderParams lhs, PageRenderParams rhs) {
    if (object.ReferenceEquals(lhs, rhs))
      return true;
    if (object.ReferenceEquals(lhs, null) ||
        object.ReferenceEquals(rhs, null)) return false;
    // The int accumulator with &= evaluates every comparison instead of stopping at the first
    // mismatch, and the result is true only if it is still 1.
    int ret_bool_ = 1;
    ret_bool_ &= (lhs.TrapregionParams == rhs.TrapregionParams) ? 1 : 0;
    ret_bool_ &= (lhs.StrokeAdjust == rhs.StrokeAdjust) ? 1 : 0;
    ret_bool_ &= (lhs.MinLinewidth == rhs.MinLinewidth) ? 1 : 0;
    return (ret_bool_ != 0) ? true : false;
  }
  public static bool operator!=(PageRenderParams lhs, PageRenderParams rhs) {
    return !(lhs == rhs);
  }
  public override string ToString() {
    System.Text.StringBuilder ret_s_ = new System.Text.StringBuilder();
    ret_s_.Append("PageRenderParams");
    if (TrapregionParams != null) {
      ret_s_.Append("; trapregion_params=");
      ret_s_.Append(TrapregionParams.ToString());
    } else {
      ret_s_.Append("; trapregion_params='none'");
    }
    ret_s_.Append("; stroke_adjust=");
    ret_s_.Append(StrokeAdjust.ToString());
    ret_s_.Append("; min_linewidth=");
    ret_s_.Append(MinLinewidth.ToString());
    return ret_s_.ToString();
  }
}

}
