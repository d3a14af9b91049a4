using System;

namespace Ixvera.IFace.Dripi
{
    /// <summary>
    /// ColorMapEntry: An object store the color mapping.
    /// </summary>
    public class ColorMapEntry
    {
        /// <summary>
        /// Public constructor for ColorMapEntry - Initializes an uninitialized ColorMapEntry
        /// </summary>
        public ColorMapEntry()
        {
        }

        /// <summary>
        /// Copy constructor for ColorMapEntry class.
        ///
        /// Returns new instance of ColorMapEntry, copy of orig.
        /// </summary>
        /// <param name="orig">The ColorMapEntry to copy.</param>
        public ColorMapEntry(ColorMapEntry orig)
        {
            // A null colour stays null, and a set one gets its own copy, so changing the copy's
            // colour never touches the original.
            Rgb origRgbColor = orig.RgbColor;
            RgbColor = origRgbColor == null ? null : new Rgb(origRgbColor);
            Cmyk origCmykColor = orig.CmykColor;
            CmykColor = origCmykColor == null ? null : new Cmyk(origCmykColor);
            // Name is shared rather than copied, which is fine because .NET strings cannot be
            // changed.
            Tolerance = orig.Tolerance;
            Name = orig.Name;
        }

        /// <summary>
        /// hash code for ColorMapEntry.
        /// </summary>
        public override int GetHashCode()
        {
            // Equal entries give equal hashes because every field that == compares is mixed in
            // here, and a null field adds 0.
            int hash = 0;
            hash ^= RgbColor != null ? RgbColor.GetHashCode() : 0;
            hash ^= CmykColor != null ? CmykColor.GetHashCode() : 0;
            hash ^= Tolerance.GetHashCode();
            hash ^= Name != null ? Name.GetHashCode() : 0;
            return hash;
        }

        /// <summary>
        /// Overridden Equals method
        /// </summary>
        /// <param name="obj">The object to test for equality</param>
        /// <returns>true if objs are equal, false otherwise</returns>
        public override bool Equals(Object obj)
        {
            // Any object that is not a ColorMapEntry, null included, is never equal to this one.
            return obj is ColorMapEntry && this == (ColorMapEntry)obj;
        }

        /// <summary>
        /// Class equality operator for two ColorMapEntry objects.
        /// </summary>
        /// <param name='lhs'>The left-hand side ColorMapEntry</param>
        /// <param name='rhs'>The right-hand side ColorMapEntry</param>
        public static bool operator ==(ColorMapEntry lhs, ColorMapEntry rhs)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(lhs, rhs))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }
            bool equal = true;
            // These use the == operators of Rgb and Cmyk, so two null colours count as equal.
            equal &= lhs.RgbColor == rhs.RgbColor;
            equal &= lhs.CmykColor == rhs.CmykColor;
            // Tolerance is compared exactly with no margin, so values that differ only by rounding
            // count as different.
            equal &= lhs.Tolerance == rhs.Tolerance;
            equal &= lhs.Name == rhs.Name;

            return equal;
        }

        /// <summary>
        /// Class not-equality operator for two ColorMapEntry objects.
        /// </summary>
        /// <param name="lhs">The left-hand side ColorMapEntry</param>
        /// <param name="rhs">The right-hand side ColorMapEntry</param>
        public static bool operator !=(ColorMapEntry lhs, ColorMapEntry rhs)
        {
 			return !(lhs == rhs);
        }

        /// <summary>
        /// Returns a string representation of this ColorMapEntry.
        /// </summary>
        public override string ToString()
        {
            var str = new System.Text.StringBuilder();
            str.Append("ColorMapEntry");
            // A null field prints as 'none', which keeps it apart from an empty name.
            if (RgbColor != null)
            {
                str.Append("; rgb_color=");
                str.Append(RgbColor.ToString());
            }
            else
            {
                str.Append("; rgb_color='none'");
            }
            if (CmykColor != null)
            {
                str.Append("; cmyk_color=");
                str.Append(CmykColor.ToString());
            }
            else
            {
                str.Append("; cmyk_color='none'");
            }
            str.Append("; tolerance=");
            str.Append(Tolerance.ToString());
            if (Name != null)
            {
                str.Append("; name=");
                str.Append(Name.ToString());
            }
            else
            {
                str.Append("; name='none'");
            }

            return str.ToString();
        }

        /// <summary>
        /// Returns true if the attribute is set, otherwise false.
        /// </summary>
        /// <value><c>true</c> if has rgb_color; otherwise, <c>false</c>.</value>
        public bool HasRgbColor
        {
            get
            {
                return RgbColor != null;
            }
        }

        /// <summary>
        /// Gets or sets the rgb_color.
        /// </summary>
        /// <value>The rgb_color</value>
        public Rgb RgbColor { get; set; }

        /// <summary>
        /// Returns true if the attribute is set, otherwise false.
        /// </summary>
        /// <value><c>true</c> if has cmyk_color; otherwise, <c>false</c>.</value>
        public bool HasCmykColor
        {
            get
            {
                return CmykColor != null;
            }
        }

        /// <summary>
        /// Gets or sets the cmyk_color.
        /// </summary>
        /// <value>The cmyk_color</value>
        public Cmyk CmykColor { get; set; }

        /// <summary>
        /// Gets or sets the tolerance.
        /// </summary>
        /// <value>The tolerance</value>
        public double Tolerance { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name</value>
        public String Name { get; set; } = "";
    }
}
