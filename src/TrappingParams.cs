/*
 * Holds fourteen trapping settings: eight doubles, the TrapJoinStyle, TrapEndStyle and
 * TrapPlacement values, and three bools. Instances compare by content. The copy constructor
 * assigns each member directly, equality compares each member with ==, and the hash XORs all
 * fourteen member hashes.
 */
namespace Ixvera.IFace.Dripi {

public class TrappingParams {
  /// <summary>
  /// No member has an initializer, so a default instance holds 0.0 in every double, false in every
  /// bool and the type default of each style member.
  /// </summary>
  public double TrapWidth { get; set; }
  public double BlackWidth { get; set; }
  public double SmallTextTrapWidthScaling { get; set; }
  /// <summary>
  /// The join style, end style and placement are hashed, compared and printed through their own
  /// GetHashCode, == and ToString.
  /// </summary>
  public TrapJoinStyle TrapJoinStyle { get; set; }
  public TrapEndStyle TrapEndStyle { get; set; }
  public double StepLimit { get; set; }
  public double SlidingTrapLimit { get; set; }
  public double TrapColorScaling { get; set; }
  public double SmallTextLimit { get; set; }
  public double ThinStrokeLimit { get; set; }
  public TrapPlacement ImageTrapPlacement { get; set; }
  public bool ImageToObjectTrapping { get; set; }
  public bool ImageToImageTrapping { get; set; }
  public bool ImageMaskTrapping { get; set; }
  public TrappingParams() {
  }
  /// <summary>
  /// Every member is a plain assignment, and nothing is allocated here, unlike the nested copies in
  /// TrapRegion and PdfPageParams.
  /// </summary>
  public TrappingParams(TrappingParams orig) {
    TrapWidth = orig.TrapWidth;
    BlackWidth = orig.BlackWidth;
    SmallTextTrapWidthScaling = orig.SmallTextTrapWidthScaling;
    TrapJoinStyle = orig.TrapJoinStyle;
    TrapEndStyle = orig.TrapEndStyle;
    StepLimit = orig.StepLimit;
    SlidingTrapLimit = orig.SlidingTrapLimit;
    TrapColorScaling = orig.TrapColorScaling;
    SmallTextLimit = orig.SmallTextLimit;
    ThinStrokeLimit = orig.ThinStrokeLimit;
    ImageTrapPlacement = orig.ImageTrapPlacement;
    ImageToObjectTrapping = orig.ImageToObjectTrapping;
    ImageToImageTrapping = orig.ImageToImageTrapping;
    ImageMaskTrapping = orig.ImageMaskTrapping;
  }
  /// <summary>
  /// Equal hashes XOR to zero; for example, TrapWidth and BlackWidth both set to 2.0 add the same
  /// to the hash as both set to 0.0.
  /// </summary>
  public override int GetHashCode() {
    int ret_hash_ = 0;
    ret_hash_ ^= TrapWidth.GetHashCode();
    ret_hash_ ^= BlackWidth.GetHashCode();
    ret_hash_ ^= SmallTextTrapWidthScaling.GetHashCode();
    ret_hash_ ^= TrapJoinStyle.GetHashCode();
    ret_hash_ ^= TrapEndStyle.GetHashCode();
    ret_hash_ ^= StepLimit.GetHashCode();
    ret_hash_ ^= SlidingTrapLimit.GetHashCode();
    ret_hash_ ^= TrapColorScaling.GetHashCode();
    ret_hash_ ^= SmallTextLimit.GetHashCode();
    ret_hash_ ^= ThinStrokeLimit.GetHashCode();
    ret_hash_ ^= ImageTrapPlacement.GetHashCode();
    ret_hash_ ^= ImageToObjectTrapping.GetHashCode();
    ret_hash_ ^= ImageToImageTrapping.GetHashCode();
    ret_hash_ ^= ImageMaskTrapping.GetHashCode();
    return ret_hash_;
  }
  public override bool Equals(object obj) {
    return (obj is TrappingParams) && (this == (TrappingParams) obj);
  }
  public static bool operator==(TrappingParams lhs, TrappingParams rhs) {
    if (object.ReferenceEquals(lhs, rhs))
      return true;
    if (object.ReferenceEquals(lhs, null) ||
        object.ReferenceEquals(rhs, null)) return false;
    // Every comparison is evaluated, and once the int flag drops to 0 it never returns to 1.
    int ret_bool_ = 1;
    // Doubles compare with plain ==, so 0.1 and 0.1000000001 differ, and a NaN member makes two
    // distinct instances unequal, while the ReferenceEquals check above still makes an instance
    // equal to itself.
    ret_bool_ &= (lhs.TrapWidth == rhs.TrapWidth) ? 1 : 0;
    ret_bool_ &= (lhs.BlackWidth == rhs.BlackWidth) ? 1 : 0;
    ret_bool_ &= (lhs.SmallTextTrapWidthScaling == rhs.SmallTextTrapWidthScaling) ? 1 : 0;
    ret_bool_ &= (lhs.TrapJoinStyle == rhs.TrapJoinStyle) ? 1 : 0;
    ret_bool_ &= (lhs.TrapEndStyle == rhs.TrapEndStyle) ? 1 : 0;
    ret_bool_ &= (lhs.StepLimit == rhs.StepLimit) ? 1 : 0;
    ret_bool_ &= (lhs.SlidingTrapLimit == rhs.SlidingTrapLimit) ? 1 : 0;
    ret_bool_ &= (lhs.TrapColorScaling == rhs.TrapColorScaling) ? 1 : 0;
    ret_bool_ &= (lhs.SmallTextLimit == rhs.SmallTextLimit) ? 1 : 0;
    ret_bool_ &= (lhs.ThinStrokeLimit == rhs.ThinStrokeLimit) ? 1 : 0;
    ret_bool_ &= (lhs.ImageTrapPlacement == rhs.ImageTrapPlacement) ? 1 : 0;
    ret_bool_ &= (lhs.ImageToObjectTrapping == rhs.ImageToObjectTrapping) ? 1 : 0;
    ret_bool_ &= (lhs.ImageToImageTrapping == rhs.ImageToImageTrapping) ? 1 : 0;
    ret_bool_ &= (lhs.ImageMaskTrapping == rhs.ImageMaskTrapping) ? 1 : 0;
    return (ret_bool_ != 0) ? true : false;
  }
  public static bool operator!=(TrappingParams lhs, TrappingParams rhs) {
    return !(lhs == rhs);
  }
  public override string ToString() {
    System.Text.StringBuilder ret_s_ = new System.Text.StringBuilder();
    ret_s_.Append("TrappingParams");
    ret_s_.Append("; trap_width=");
    // The parameterless double ToString uses the current culture, so a width of 0.5 may print as
    // 0,5 under some locales.
    ret_s_.Append(TrapWidth.ToString());
    ret_s_.Append("; black_width=");
    ret_s_.Append(BlackWidth.ToString());
    ret_s_.Append("; small_text_trap_width_scaling=");
    ret_s_.Append(SmallTextTrapWidthScaling.ToString());
    ret_s_.Append("; trap_join_style=");
    ret_s_.Append(TrapJoinStyle.ToString());
    ret_s_.Append("; trap_end_style=");
    ret_s_.Append(TrapEndStyle.ToString());
    ret_s_.Append("; step_limit=");
    ret_s_.Append(StepLimit.ToString());
    ret_s_.Append("; sliding_trap_limit=");
    ret_s_.Append(SlidingTrapLimit.ToString());
    ret_s_.Append("; trap_color_scaling=");
    ret_s_.Append(TrapColorScaling.ToString());
    ret_s_.Append("; small_text_limit=");
    ret_s_.Append(SmallTextLimit.ToString());
    ret_s_.Append("; thin_stroke_limit=");
    ret_s_.Append(ThinStrokeLimit.ToString());
    ret_s_.Append("; image_trap_placement=");
    ret_s_.Append(ImageTrapPlacement.ToString());
    ret_s_.Append("; image_to_object_trapping=");
    ret_s_.Append(ImageToObjectTrapping.ToString());
    ret_s_.Append("; image_to_image_trapping=");
    ret_s_.Append(ImageToImageTrapping.ToString());
    ret_s_.Append("; image_mask_trapping=");
    ret_s_.Append(ImageMaskTrapping.ToString());
    return ret_s_.ToString();
  }
}

}
