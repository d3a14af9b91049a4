using System;
using System.Collections.Generic;

namespace Ixvera.IFace.Dripi
{
    /// <summary>
    /// InputColorParms: An object store all the parameters of InputColorParams.
    /// </summary>
    public class InputColorParams
    {
        /// <summary>
        /// Public constructor for InputColorParams - Initializes an uninitialized InputColorParams
        /// </summary>
        public InputColorParams()
        {
        }

        /// <summary>
        /// Copy constructor for InputColorParams class.
        ///
        /// Returns new instance of InputColorParams, copy of orig.
        /// </summary>
        /// <param name="orig">The InputColorParams to copy.</param>
        public InputColorParams(InputColorParams orig)
        {
            // ProfilePath and the two enum values are copied by value. The colour map is copied
            // deeply in the step below.
            ProfilePath = orig.ProfilePath;
            Intent = orig.Intent;
            Overrule = orig.Overrule;
            // A null map stays null in the copy. Each entry is cloned, so editing the copy's
            // entries never changes the original's.
            if (orig.ColorMap != null)
            {
                ColorMap = new List<ColorMapEntry>(orig.ColorMap.Count);
                foreach (ColorMapEntry entry in orig.ColorMap)
                {
                    ColorMap.Add(new ColorMapEntry(entry));
                }
            }
            else
            {
                ColorMap = null;
            }
        }

        /// <summary>
        /// hash code for InputColorParams.
        /// </summary>
        public override int GetHashCode()
        {
            // The colour map is hashed by its entries, so equal params hash alike.
            int hash = 0;
            hash ^= ProfilePath != null ? ProfilePath.GetHashCode() : 0;
            hash ^= Intent.GetHashCode();
            hash ^= Overrule.GetHashCode();
            if (ColorMap != null)
            {
                foreach (ColorMapEntry entry in ColorMap)
                {
                    hash ^= entry != null ? entry.GetHashCode() : 0;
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
            return obj is InputColorParams && this == (InputColorParams)obj;
        }

        /// <summary>
        /// Class equality operator for two InputColorParams objects.
        /// </summary>
        /// <param name='lhs'>The left-hand side InputColorParams</param>
        /// <param name='rhs'>The right-hand side InputColorParams</param>
        public static bool operator ==(InputColorParams lhs, InputColorParams rhs)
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
            equal &= lhs.ProfilePath == rhs.ProfilePath;
            equal &= lhs.Intent == rhs.Intent;
            equal &= lhs.Overrule == rhs.Overrule;
            // Both maps must be null or both set. A null map is not equal to an empty one.
            equal &= (lhs.ColorMap == null && rhs.ColorMap == null)
                || (lhs.ColorMap != null && rhs.ColorMap != null);
            if (equal && lhs.ColorMap != null)
            {
                // Entries are compared in order, so the same entries in a different order are not
                // equal. The loop stops at the first mismatch.
                equal &= lhs.ColorMap.Count == rhs.ColorMap.Count;
                for (int i = 0; equal && i < lhs.ColorMap.Count; ++i)
                {
                    equal &= lhs.ColorMap[i] == rhs.ColorMap[i];
                }
            }

            return equal;
        }

        /// <summary>
        /// Class not-equality operator for two InputColorParams objects.
        /// </summary>
        /// <param name="lhs">The left-hand side InputColorParams</param>
        /// <param name="rhs">The right-hand side InputColorParams</param>
        public static bool operator !=(InputColorParams lhs, InputColorParams rhs)
        {
 			return !(lhs == rhs);
        }

        /// <summary>
        /// Returns a string representation of this InputColorParams.
        /// </summary>
        public override string ToString()
        {
            var str = new System.Text.StringBuilder();
            str.Append("InputColorParams");
            if (ProfilePath != null)
            {
                str.Append("; profile_path=");
                str.Append(ProfilePath.ToString());
            }
            else
            {
                str.Append("; profile_path='none'");
            }
            str.Append("; intent=");
            str.Append(Intent.ToString());
            str.Append("; overrule=");
            str.Append(Overrule.ToString());
            if (ColorMap != null)
            {
                str.Append("; color_map=");
                // List.ToString prints only the type name, not the entries.
                str.Append(ColorMap.ToString());
            }
            else
            {
                str.Append("; color_map='none'");
            }

            return str.ToString();
        }

        /// <summary>
        /// Gets or sets the profile_path.
        /// </summary>
        /// <value>The profile_path</value>
        public String ProfilePath { get; set; } = "";

        /// <summary>
        /// Gets or sets the intent.
        /// </summary>
        /// <value>The intent</value>
        public Ixvera.IFace.Printqualitysettings.RenderingIntent Intent { get; set; }

        /// <summary>
        /// Gets or sets the overrule.
        /// </summary>
        /// <value>The overrule</value>
        public Ixvera.IFace.Printqualitysettings.OverruleEmbeddedProfileIntent Overrule { get; set; }

        /// <summary>
        /// Gets or sets the color_map.
        /// </summary>
        /// <value>The color_map</value>
        public List<ColorMapEntry> ColorMap { get; set; } = new List<ColorMapEntry>();
    }
}
