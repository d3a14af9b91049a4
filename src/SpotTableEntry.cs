using System;
using System.Collections.Generic;

namespace Ixvera.IFace.Dripi
{
    /// <summary>
    /// This holds one spot name together with its tint curve values as a list of ints.
    /// </summary>
    public class SpotTableEntry
    {
        /// <summary>
        /// Public constructor for SpotTableEntry - Initializes an uninitialized SpotTableEntry
        /// </summary>
        public SpotTableEntry()
        {
        }

        /// <summary>
        /// Copy constructor for SpotTableEntry class.
        ///
        /// Returns new instance of SpotTableEntry, copy of orig.
        /// </summary>
        /// <param name="orig">The SpotTableEntry to copy.</param>
        public SpotTableEntry(SpotTableEntry orig)
        {
            Spot = orig.Spot;
            // The tint list is copied value by value, so the copy and the original never share one
            // list.
            if (orig.Tint != null)
            {
                Tint = new List<int>(orig.Tint.Count);
                foreach (int value in orig.Tint)
                {
                    Tint.Add(value);
                }
            }
            else
            {
                Tint = null;
            }
        }

        /// <summary>
        /// hash code for SpotTableEntry.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 0;
            hash ^= Spot != null ? Spot.GetHashCode() : 0;
            // The tint curve is hashed by its values, so equal curves in different lists hash alike.
            if (Tint != null)
            {
                foreach (int value in Tint)
                {
                    hash ^= value.GetHashCode();
                }
            }
            return hash;
        }

        /// <summary>
        /// Overridden Equals method
        /// </summary>
        /// <param name="obj">The object to test for equality</param>
        /// <returns>true if objs are equal, false otherwise</returns>
        public override bool Equals(Object obj)
        {
            return obj is SpotTableEntry && this == (SpotTableEntry)obj;
        }

        /// <summary>
        /// Class equality operator for two SpotTableEntry objects.
        /// </summary>
        /// <param name='lhs'>The left-hand side SpotTableEntry</param>
        /// <param name='rhs'>The right-hand side SpotTableEntry</param>
        public static bool operator ==(SpotTableEntry lhs, SpotTableEntry rhs)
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
            equal &= lhs.Spot == rhs.Spot;
            // A null curve equals only another null curve, never an empty one. Curves must match
            // in length and in each value in order.
            equal &= (lhs.Tint == null && rhs.Tint == null)
                || (lhs.Tint != null && rhs.Tint != null);
            if (equal && lhs.Tint != null)
            {
                equal &= lhs.Tint.Count == rhs.Tint.Count;
                for (int i = 0; equal && i < lhs.Tint.Count; ++i)
                {
                    equal &= lhs.Tint[i] == rhs.Tint[i];
                }
            }

            return equal;
        }

        /// <summary>
        /// Class not-equality operator for two SpotTableEntry objects.
        /// </summary>
        /// <param name="lhs">The left-hand side SpotTableEntry</param>
        /// <param name="rhs">The right-hand side SpotTableEntry</param>
        public static bool operator !=(SpotTableEntry lhs, SpotTableEntry rhs)
        {
 			return !(lhs == rhs);
        }

        /// <summary>
        /// Returns a string representation of this SpotTableEntry.
        /// </summary>
        public override string ToString()
        {
            var str = new System.Text.StringBuilder();
            str.Append("SpotTableEntry");
            if (Spot != null)
            {
                str.Append("; spot=");
                str.Append(Spot.ToString());
            }
            else
            {
                str.Append("; spot='none'");
            }
            if (Tint != null)
            {
                str.Append("; tint=");
                // This prints the list's type name, not its tint values.
                str.Append(Tint.ToString());
            }
            else
            {
                str.Append("; tint='none'");
            }

            return str.ToString();
        }

        /// <summary>
        /// Gets or sets the spot.
        /// </summary>
        /// <value>The spot</value>
        public String Spot { get; set; } = "";

        /// <summary>
        /// Gets or sets the tint.
        /// </summary>
        /// <value>The tint</value>
        public List<int> Tint { get; set; } = new List<int>();
    }
}
