/*
 * Holds compression settings for a frame: three integers and two optional path strings, where null
 * means absent and the Has properties report presence. Equality is by value over all five fields
 * in operator==, and Equals delegates to it. GetHashCode XORs the same fields, so objects that are
 * equal also hash alike. The copy constructor copies every field, and because strings are
 * immutable, sharing the path references still keeps the two objects independent.
 */
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
    public class CompressParams
    {
        public int Brightness { get; set; }
        public int Contrast { get; set; }
        public int Lossy { get; set; }
        /// <summary>
        /// Presence is derived from null, and CompressParamsMarshaller writes this same test as a
        /// bool ahead of the path.
        /// </summary>
        public bool HasHalftonePath { get { return this.HalftonePath != null; } }
        public string HalftonePath { get; set; }
        public bool HasTransfercurvePath { get { return this.TransfercurvePath != null; } }
        public string TransfercurvePath { get; set; }

        // copy constructor
        public CompressParams() { }
        /// <summary>
        /// orig must not be null, because its fields are read directly.
        /// </summary>
        public CompressParams(CompressParams orig) {
            Brightness = orig.Brightness;
            Contrast = orig.Contrast;
            Lossy = orig.Lossy;
            HalftonePath = orig.HalftonePath;
            TransfercurvePath = orig.TransfercurvePath;
        }
        public override int GetHashCode() {
            // XOR ignores order, so Brightness 1 with Contrast 2 hashes the same as 2 with 1; null
            // paths are skipped and add nothing.
            int hash = 0;
            hash ^= Brightness.GetHashCode();
            hash ^= Contrast.GetHashCode();
            hash ^= Lossy.GetHashCode();
            if (HalftonePath != null) {
                hash ^= HalftonePath.GetHashCode();
            }
            if (TransfercurvePath != null) {
                hash ^= TransfercurvePath.GetHashCode();
            }
            return hash;
        }
        /// <summary>
        /// The type test runs first, so null or another type returns false before operator== is
        /// reached.
        /// </summary>
        public override bool Equals(object obj) { return (obj is CompressParams && this == (CompressParams) obj); }
        
        public static bool operator!=(CompressParams lhs, CompressParams rhs) { return !(lhs == rhs); }
        public static bool operator==(CompressParams lhs, CompressParams rhs) {
            // The same reference is equal, and this also covers the case where both sides are
            // null.
            if (ReferenceEquals(lhs, rhs)) {
                return true;
            }
            // If exactly one side is null they are unequal, and this check must come before any
            // field access.
            if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) {
                return false;
            }
            bool isEqual = true;
            isEqual = isEqual && lhs.Brightness == rhs.Brightness;
            isEqual = isEqual && lhs.Contrast == rhs.Contrast;
            isEqual = isEqual && lhs.Lossy == rhs.Lossy;
            // String == compares content, and two null paths compare equal.
            isEqual = isEqual && lhs.HalftonePath == rhs.HalftonePath;
            isEqual = isEqual && lhs.TransfercurvePath == rhs.TransfercurvePath;
            return isEqual;
        }
        
        public override string ToString()
        {
            System.Text.StringBuilder repr = new System.Text.StringBuilder();
            repr.Append("CompressParams");
            repr.Append("; brightness=");
            repr.Append(Brightness.ToString());
            repr.Append("; contrast=");
            repr.Append(Contrast.ToString());
            repr.Append("; lossy=");
            repr.Append(Lossy.ToString());
            // An absent path prints as the text 'none' in quotes, not as an empty value.
            if (HalftonePath != null) {
                repr.Append("; halftone_path=");
                repr.Append(HalftonePath.ToString());
            } else {
                repr.Append("; halftone_path='none'");
            }
            if (TransfercurvePath != null) {
                repr.Append("; transfercurve_path=");
                repr.Append(TransfercurvePath.ToString());
            } else {
                repr.Append("; transfercurve_path='none'");
            }
            return repr.ToString();
        }
    }
}
