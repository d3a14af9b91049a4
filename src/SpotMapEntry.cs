using System;

namespace Ixvera.IFace.Dripi
{
    /// <summary>
    /// SpotMapEntry: An object store the spot mapping.
    /// </summary>
    public class SpotMapEntry
    {
        /// <summary>
        /// Public constructor for SpotMapEntry - Initializes an uninitialized SpotMapEntry
        /// </summary>
        public SpotMapEntry()
        {
        }

        /// <summary>
        /// Copy constructor for SpotMapEntry class.
        ///
        /// Returns new instance of SpotMapEntry, copy of orig.
        /// </summary>
        /// <param name="orig">The SpotMapEntry to copy.</param>
        public SpotMapEntry(SpotMapEntry orig)
        {
            // Both fields are strings, which cannot be changed, so sharing them gives a full copy.
            Spot = orig.Spot;
            Name = orig.Name;
        }

        /// <summary>
        /// hash code for SpotMapEntry.
        /// </summary>
        public override int GetHashCode()
        {
            // XOR is symmetric, so an entry with Spot and Name swapped hashes the same. That is
            // allowed, because == still tells the two apart.
            int hash = 0;
            hash ^= Spot != null ? Spot.GetHashCode() : 0;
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
            // The cast needs the type test before it; a non-SpotMapEntry argument gives false
            // instead of an exception.
            return obj is SpotMapEntry && this == (SpotMapEntry)obj;
        }

        /// <summary>
        /// Class equality operator for two SpotMapEntry objects.
        /// </summary>
        /// <param name='lhs'>The left-hand side SpotMapEntry</param>
        /// <param name='rhs'>The right-hand side SpotMapEntry</param>
        public static bool operator ==(SpotMapEntry lhs, SpotMapEntry rhs)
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
            // This is ordinal string equality, so spot names that differ only in case are not
            // equal.
            equal &= lhs.Spot == rhs.Spot;
            equal &= lhs.Name == rhs.Name;

            return equal;
        }

        /// <summary>
        /// Class not-equality operator for two SpotMapEntry objects.
        /// </summary>
        /// <param name="lhs">The left-hand side SpotMapEntry</param>
        /// <param name="rhs">The right-hand side SpotMapEntry</param>
        public static bool operator !=(SpotMapEntry lhs, SpotMapEntry rhs)
        {
 			return !(lhs == rhs);
        }

        /// <summary>
        /// Returns a string representation of this SpotMapEntry.
        /// </summary>
        public override string ToString()
        {
            var str = new System.Text.StringBuilder();
            str.Append("SpotMapEntry");
            // Spot and Name default to "", so 'none' shows up only when a caller has set a field
            // to null.
            if (Spot != null)
            {
                str.Append("; spot=");
                str.Append(Spot.ToString());
            }
            else
            {
                str.Append("; spot='none'");
            }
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
        /// Gets or sets the spot.
        /// </summary>
        /// <value>The spot</value>
        public String Spot { get; set; } = "";

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name</value>
        public String Name { get; set; } = "";
    }
}
