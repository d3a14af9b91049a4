/*
 * Holds an info bar's size and its ordered list of field strings, and treats two instances as
 * equal by content rather than by reference. The copy constructor copies Size through PairXY's
 * copy constructor and copies the list entries into a new list. Equality compares Size with
 * PairXY's == and then the lists entry by entry, so order matters for equality, while the XOR hash
 * gives the same result in any order.
 */
namespace Ixvera.IFace.Dripi {

public class InfoBarParams {
  /// <summary>
  /// Both members start non-null, so a new instance passes the marshaller's null checks with no
  /// further setup.
  /// </summary>
  public PairXY Size { get; set; } = new PairXY();
  public System.Collections.Generic.List<string> Fields { get; set; } = new System.Collections.Generic.List<string>();
  public InfoBarParams() {
  }
  public InfoBarParams(InfoBarParams orig) {
    var orig_Size = orig.Size;
    Size = (orig_Size == null) ? null :
           new PairXY(orig_Size);
    // The copy gets its own list, so adding or removing entries on either object leaves the other
    // alone; a null list stays null.
    if (orig.Fields != null) {
      Fields = new System.Collections.Generic.List<string>(orig.Fields.Count);
      foreach (var orig_Fields_item in orig.Fields) {
        Fields.Add(orig_Fields_item);
      }
    } else {
      Fields = null;
    }
  }
  /// <summary>
  /// Fields are hashed by their entries, so value-equal objects hash alike.
  /// </summary>
  public override int GetHashCode() {
    int ret_hash_ = 0;
    if (Size != null) {
      ret_hash_ ^= Size.GetHashCode();
    }
    if (Fields != null) {
      foreach (string field in Fields) {
        if (field != null) {
          // Equal strings XOR to zero, so a list holding the same entry twice hashes as if it held
          // neither.
          ret_hash_ ^= field.GetHashCode();
        }
      }
    }
    return ret_hash_;
  }
  public override bool Equals(object obj) {
    return (obj is InfoBarParams) && (this == (InfoBarParams) obj);
  }
  public static bool operator==(InfoBarParams lhs, InfoBarParams rhs) {
    if (object.ReferenceEquals(lhs, rhs))
      return true;
    if (object.ReferenceEquals(lhs, null) ||
        object.ReferenceEquals(rhs, null)) return false;
    bool ret_bool_ = true;
    ret_bool_ &= lhs.Size == rhs.Size;
    // A null list equals only another null list; when both lists are present, the counts must
    // match before any entries are compared.
    ret_bool_ &= ((lhs.Fields == null) && (rhs.Fields == null)) ||
                 ((lhs.Fields != null) && (rhs.Fields != null));
    if (ret_bool_ && lhs.Fields != null) {
      ret_bool_ &= lhs.Fields.Count == rhs.Fields.Count;
      // The loop stops at the first mismatch, and string == compares text, not references.
      for (int i = 0; ret_bool_ && (i < lhs.Fields.Count); ++i) {
        ret_bool_ &= lhs.Fields[i] == rhs.Fields[i];
      }
    }
    return ret_bool_;
  }
  public static bool operator!=(InfoBarParams lhs, InfoBarParams rhs) {
    return !(lhs == rhs);
  }
  public override string ToString() {
    System.Text.StringBuilder ret_s_ = new System.Text.StringBuilder();
    ret_s_.Append("InfoBarParams");
    if (Size != null) {
      ret_s_.Append("; size=");
      ret_s_.Append(Size.ToString());
    } else {
      ret_s_.Append("; size='none'");
    }
    if (Fields != null) {
      ret_s_.Append("; fields=");
      ret_s_.Append(Fields.ToString());
    } else {
      ret_s_.Append("; fields='none'");
    }
    return ret_s_.ToString();
  }
}

}
