/*
 * Holds a trapping on/off flag, the zone box it applies to and the detailed trapping settings, and
 * compares instances by content. The copy constructor copies Trapzone and TrappingParams through
 * their own copy constructors. The == operator compares the flag, the Box through Box's ==, and
 * TrappingParams member by member, and the hash XORs the hashes of the non-null members.
 */
namespace Ixvera.IFace.Dripi {

public class TrapRegion {
  public bool TrappingEnabled { get; set; }
  /// <summary>
  /// Both object members start as new instances, which matches the non-null rule in
  /// TrapRegionMarshaller.Encode.
  /// </summary>
  public Box Trapzone { get; set; } = new Box();
  public TrappingParams TrappingParams { get; set; } = new TrappingParams();
  public TrapRegion() {
  }
  public TrapRegion(TrapRegion orig) {
    TrappingEnabled = orig.TrappingEnabled;
    var orig_Trapzone = orig.Trapzone;
    Trapzone = (orig_Trapzone == null) ? null :
               new Box(orig_Trapzone);
    var orig_TrappingParams = orig.TrappingParams;
    TrappingParams = (orig_TrappingParams == null) ? null :
                     new TrappingParams(orig_TrappingParams);
  }
  public override int GetHashCode() {
    int ret_hash_ = 0;
    // A bool hashes to 1 or 0, so a disabled region adds nothing to the XOR.
    ret_hash_ ^= TrappingEnabled.GetHashCode();
    if (Trapzone != null) {
      ret_hash_ ^= Trapzone.GetHashCode();
    }
    if (TrappingParams != null) {
      ret_hash_ ^= TrappingParams.GetHashCode();
    }
    return ret_hash_;
  }
  public override bool Equals(object obj) {
    return (obj is TrapRegion) && (this == (TrapRegion) obj);
  }
  public static bool operator==(TrapRegion lhs, TrapRegion rhs) {
    if (object.ReferenceEquals(lhs, rhs))
      return true;
    if (object.ReferenceEquals(lhs, null) ||
        object.ReferenceEquals(rhs, null)) return false;
    // All three comparisons run; the flag uses plain bool equality, while TrappingParams' == walks
    // its fourteen members.
    int ret_bool_ = 1;
    ret_bool_ &= (lhs.TrappingEnabled == rhs.TrappingEnabled) ? 1 : 0;
    ret_bool_ &= (lhs.Trapzone == rhs.Trapzone) ? 1 : 0;
    ret_bool_ &= (lhs.TrappingParams == rhs.TrappingParams) ? 1 : 0;
    return (ret_bool_ != 0) ? true : false;
  }
  public static bool operator!=(TrapRegion lhs, TrapRegion rhs) {
    return !(lhs == rhs);
  }
  public override string ToString() {
    System.Text.StringBuilder ret_s_ = new System.Text.StringBuilder();
    ret_s_.Append("TrapRegion");
    ret_s_.Append("; trapping_enabled=");
    ret_s_.Append(TrappingEnabled.ToString());
    if (Trapzone != null) {
      ret_s_.Append("; trapzone=");
      ret_s_.Append(Trapzone.ToString());
    } else {
      ret_s_.Append("; trapzone='none'");
    }
    if (TrappingParams != null) {
      ret_s_.Append("; trapping_params=");
      ret_s_.Append(TrappingParams.ToString());
    } else {
      ret_s_.Append("; trapping_params='none'");
    }
    return ret_s_.ToString();
  }
}

}
