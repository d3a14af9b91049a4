/*
 * Groups a frame's color, render and compression settings, and each part starts as a new instance
 * rather than null. The copy constructor builds each part with that type's constructor taking the
 * original part, and null parts stay null. Equality compares the three parts with == in turn.
 * Hashing and ToString skip null parts.
 */
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
    public class FrameParams
    {
        /// <summary>
        /// These defaults let a freshly built FrameParams pass the non-null asserts in
        /// FrameParamsMarshaller.Encode.
        /// </summary>
        public FrameColorParams ColorParams { get; set; } = new FrameColorParams();
        public RenderParams RenderParams { get; set; } = new RenderParams();
        public CompressParams CompressParams { get; set; } = new CompressParams();

        // copy constructor
        public FrameParams() { }
        public FrameParams(FrameParams orig) {
            FrameColorParams tmpp = orig.ColorParams;
            // Only a non-null part is copied; a null part is carried over as null.
            this.ColorParams = tmpp == null ? null : new FrameColorParams(tmpp);
            RenderParams tmpp1 = orig.RenderParams;
            this.RenderParams = tmpp1 == null ? null : new RenderParams(tmpp1);
            CompressParams tmpp2 = orig.CompressParams;
            this.CompressParams = tmpp2 == null ? null : new CompressParams(tmpp2);
        }
        public override int GetHashCode() {
            int hash = 0;
            // Null parts add nothing to the XOR, so the hash of an all-null FrameParams is 0.
            if (this.ColorParams != null) {
                hash ^= this.ColorParams.GetHashCode();
            }
            if (this.RenderParams != null) {
                hash ^= this.RenderParams.GetHashCode();
            }
            if (this.CompressParams != null) {
                hash ^= this.CompressParams.GetHashCode();
            }
            return hash;
        }
        public override bool Equals(object obj) { return (obj is FrameParams && this == (FrameParams) obj); }
        
        public static bool operator!=(FrameParams lhs, FrameParams rhs) { return !(lhs == rhs); }
        public static bool operator==(FrameParams lhs, FrameParams rhs) {
            // The same reference, including both sides null, counts as equal.
            if (ReferenceEquals(lhs, rhs)) {
                return true;
            }
            // If exactly one side is null they are unequal, and this guards the part reads that
            // follow.
            if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) {
                return false;
            }
            bool isEqual = true;
            // The && short-circuits, so later parts are not compared once one differs.
            isEqual = isEqual && lhs.ColorParams == rhs.ColorParams;
            isEqual = isEqual && lhs.RenderParams == rhs.RenderParams;
            isEqual = isEqual && lhs.CompressParams == rhs.CompressParams;
            return isEqual;
        }
        
        public override string ToString()
        {
            System.Text.StringBuilder repr = new System.Text.StringBuilder();
            repr.Append("FrameParams");
            // A missing part prints as 'none' instead of throwing on ToString.
            if (this.ColorParams != null) {
                repr.Append("; color_params=");
                repr.Append(this.ColorParams.ToString());
            } else {
                repr.Append("; color_params='none'");
            }
            if (this.RenderParams != null) {
                repr.Append("; render_params=");
                repr.Append(this.RenderParams.ToString());
            } else {
                repr.Append("; render_params='none'");
            }
            if (this.CompressParams != null) {
                repr.Append("; compress_params=");
                repr.Append(this.CompressParams.ToString());
            } else {
                repr.Append("; compress_params='none'");
            }
            return repr.ToString();
        }
    }
}
