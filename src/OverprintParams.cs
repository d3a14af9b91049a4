using System;

namespace Ixvera.IFace.Dripi
{
    /// <summary>
    /// OverprintParms: An object store all the overprint parameters.
    /// </summary>
    public class OverprintParams
    {
        /// <summary>
        /// Public constructor for OverprintParams - Initializes an uninitialized OverprintParams
        /// </summary>
        public OverprintParams()
        {
        }

        /// <summary>
        /// Copy constructor for OverprintParams class.
        ///
        /// Returns new instance of OverprintParams, copy of orig.
        /// </summary>
        /// <param name="orig">The OverprintParams to copy.</param>
        public OverprintParams(OverprintParams orig)
        {
            // Every field is a bool or an enum, so copying the fields gives a full, independent
            // copy.
            OverprintSimulation = orig.OverprintSimulation;
            BlackTextOverprint = orig.BlackTextOverprint;
            BlackLineartOverprint = orig.BlackLineartOverprint;
            WhiteTextKnockout = orig.WhiteTextKnockout;
        }

        /// <summary>
        /// hash code for OverprintParams.
        /// </summary>
        public override int GetHashCode()
        {
            // Bool hashes are only 0 or 1, so XOR-ing three of them lets different settings share
            // a hash. That is allowed, because == compares each field.
            int hash = 0;
            hash ^= OverprintSimulation.GetHashCode();
            hash ^= BlackTextOverprint.GetHashCode();
            hash ^= BlackLineartOverprint.GetHashCode();
            hash ^= WhiteTextKnockout.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Overridden Equals method
        /// </summary>
        /// <param name="obj">The object to test for equality</param>
        /// <returns>true if objs are equal, false otherwise</returns>
        public override bool Equals(Object obj)
        {
            return obj is OverprintParams && this == (OverprintParams)obj;
        }

        /// <summary>
        /// Class equality operator for two OverprintParams objects.
        /// </summary>
        /// <param name='lhs'>The left-hand side OverprintParams</param>
        /// <param name='rhs'>The right-hand side OverprintParams</param>
        public static bool operator ==(OverprintParams lhs, OverprintParams rhs)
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
            // All four fields are compared, and any change to one of them makes the params
            // unequal.
            equal &= lhs.OverprintSimulation == rhs.OverprintSimulation;
            equal &= lhs.BlackTextOverprint == rhs.BlackTextOverprint;
            equal &= lhs.BlackLineartOverprint == rhs.BlackLineartOverprint;
            equal &= lhs.WhiteTextKnockout == rhs.WhiteTextKnockout;

            return equal;
        }

        /// <summary>
        /// Class not-equality operator for two OverprintParams objects.
        /// </summary>
        /// <param name="lhs">The left-hand side OverprintParams</param>
        /// <param name="rhs">The right-hand side OverprintParams</param>
        public static bool operator !=(OverprintParams lhs, OverprintParams rhs)
        {
 			return !(lhs == rhs);
        }

        /// <summary>
        /// Returns a string representation of this OverprintParams.
        /// </summary>
        public override string ToString()
        {
            var str = new System.Text.StringBuilder();
            str.Append("OverprintParams");
            // The enum prints by its ToString, which is usually the member name.
            str.Append("; overprint_simulation=");
            str.Append(OverprintSimulation.ToString());
            str.Append("; black_text_overprint=");
            str.Append(BlackTextOverprint.ToString());
            str.Append("; black_lineart_overprint=");
            str.Append(BlackLineartOverprint.ToString());
            str.Append("; white_text_knockout=");
            str.Append(WhiteTextKnockout.ToString());

            return str.ToString();
        }

        /// <summary>
        /// Gets or sets the overprint_simulation.
        /// </summary>
        /// <value>The overprint_simulation</value>
        public bool OverprintSimulation { get; set; }

        /// <summary>
        /// Gets or sets the black_text_overprint.
        /// </summary>
        /// <value>The black_text_overprint</value>
        public BlackOverPrintValues BlackTextOverprint { get; set; }

        /// <summary>
        /// Gets or sets the black_lineart_overprint.
        /// </summary>
        /// <value>The black_lineart_overprint</value>
        public bool BlackLineartOverprint { get; set; }

        /// <summary>
        /// Gets or sets the white_text_knockout.
        /// </summary>
        /// <value>The white_text_knockout</value>
        public bool WhiteTextKnockout { get; set; }
    }
}
