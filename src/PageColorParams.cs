using System;
using System.Collections.Generic;

namespace Ixvera.IFace.Dripi
{
    /// <summary>
    /// PageColorParms: An object store all the color parameters per page.
    /// </summary>
    public class PageColorParams
    {
        /// <summary>
        /// Public constructor for PageColorParams - Initializes an uninitialized PageColorParams
        /// </summary>
        public PageColorParams()
        {
        }

        /// <summary>
        /// Copy constructor for PageColorParams class.
        ///
        /// Returns new instance of PageColorParams, copy of orig.
        /// </summary>
        /// <param name="orig">The PageColorParams to copy.</param>
        public PageColorParams(PageColorParams orig)
        {
            // Rgb, Cmyk and Overprint are cloned when set and stay null when null.
            OutputIntentPath = orig.OutputIntentPath;
            InputColorParams origRgb = orig.Rgb;
            Rgb = origRgb == null ? null : new InputColorParams(origRgb);
            InputColorParams origCmyk = orig.Cmyk;
            Cmyk = origCmyk == null ? null : new InputColorParams(origCmyk);
            // Both spot lists are copied entry by entry, so nested tint lists are not shared
            // either.
            if (orig.SpotMap != null)
            {
                SpotMap = new List<SpotMapEntry>(orig.SpotMap.Count);
                foreach (SpotMapEntry entry in orig.SpotMap)
                {
                    SpotMap.Add(new SpotMapEntry(entry));
                }
            }
            else
            {
                SpotMap = null;
            }
            if (orig.SpotTable != null)
            {
                SpotTable = new List<SpotTableEntry>(orig.SpotTable.Count);
                foreach (SpotTableEntry entry in orig.SpotTable)
                {
                    SpotTable.Add(new SpotTableEntry(entry));
                }
            }
            else
            {
                SpotTable = null;
            }
            OverprintParams origOverprint = orig.Overprint;
            Overprint = origOverprint == null ? null : new OverprintParams(origOverprint);
            IgnoreBlendSpace = orig.IgnoreBlendSpace;
        }

        /// <summary>
        /// hash code for PageColorParams.
        /// </summary>
        public override int GetHashCode()
        {
            // The lists are hashed by their entries, so equal params built separately hash alike.
            int hash = 0;
            hash ^= OutputIntentPath != null ? OutputIntentPath.GetHashCode() : 0;
            hash ^= Rgb != null ? Rgb.GetHashCode() : 0;
            hash ^= Cmyk != null ? Cmyk.GetHashCode() : 0;
            if (SpotMap != null)
            {
                foreach (SpotMapEntry entry in SpotMap)
                {
                    hash ^= entry != null ? entry.GetHashCode() : 0;
                }
            }
            if (SpotTable != null)
            {
                foreach (SpotTableEntry entry in SpotTable)
                {
                    hash ^= entry != null ? entry.GetHashCode() : 0;
                }
            }
            hash ^= Overprint != null ? Overprint.GetHashCode() : 0;
            hash ^= IgnoreBlendSpace.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Overridden Equals method
        /// </summary>
        /// <param name="obj">The object to test for equality</param>
        /// <returns>true if objs are equal, false otherwise</returns>
        public override bool Equals(Object obj)
        {
            return obj is PageColorParams && this == (PageColorParams)obj;
        }

        /// <summary>
        /// Class equality operator for two PageColorParams objects.
        /// </summary>
        /// <param name='lhs'>The left-hand side PageColorParams</param>
        /// <param name='rhs'>The right-hand side PageColorParams</param>
        public static bool operator ==(PageColorParams lhs, PageColorParams rhs)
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
            equal &= lhs.OutputIntentPath == rhs.OutputIntentPath;
            // These call the == operators of InputColorParams and OverprintParams, so the
            // comparison reaches into their fields and maps.
            equal &= lhs.Rgb == rhs.Rgb;
            equal &= lhs.Cmyk == rhs.Cmyk;
            // For each list, null equals only null. Non-null lists must match entry for entry in
            // order.
            equal &= (lhs.SpotMap == null && rhs.SpotMap == null)
                || (lhs.SpotMap != null && rhs.SpotMap != null);
            if (equal && lhs.SpotMap != null)
            {
                equal &= lhs.SpotMap.Count == rhs.SpotMap.Count;
                for (int i = 0; equal && i < lhs.SpotMap.Count; ++i)
                {
                    equal &= lhs.SpotMap[i] == rhs.SpotMap[i];
                }
            }
            equal &= (lhs.SpotTable == null && rhs.SpotTable == null)
                || (lhs.SpotTable != null && rhs.SpotTable != null);
            if (equal && lhs.SpotTable != null)
            {
                equal &= lhs.SpotTable.Count == rhs.SpotTable.Count;
                for (int i = 0; equal && i < lhs.SpotTable.Count; ++i)
                {
                    equal &= lhs.SpotTable[i] == rhs.SpotTable[i];
                }
            }
            equal &= lhs.Overprint == rhs.Overprint;
            equal &= lhs.IgnoreBlendSpace == rhs.IgnoreBlendSpace;

            return equal;
        }

        /// <summary>
        /// Class not-equality operator for two PageColorParams objects.
        /// </summary>
        /// <param name="lhs">The left-hand side PageColorParams</param>
        /// <param name="rhs">The right-hand side PageColorParams</param>
        public static bool operator !=(PageColorParams lhs, PageColorParams rhs)
        {
 			return !(lhs == rhs);
        }

        /// <summary>
        /// Returns a string representation of this PageColorParams.
        /// </summary>
        public override string ToString()
        {
            var str = new System.Text.StringBuilder();
            str.Append("PageColorParams");
            // Only OutputIntentPath defaults to null, so 'none' here is the normal state when no
            // output intent is set.
            if (OutputIntentPath != null)
            {
                str.Append("; output_intent_path=");
                str.Append(OutputIntentPath.ToString());
            }
            else
            {
                str.Append("; output_intent_path='none'");
            }
            if (Rgb != null)
            {
                str.Append("; rgb=");
                str.Append(Rgb.ToString());
            }
            else
            {
                str.Append("; rgb='none'");
            }
            if (Cmyk != null)
            {
                str.Append("; cmyk=");
                str.Append(Cmyk.ToString());
            }
            else
            {
                str.Append("; cmyk='none'");
            }
            if (SpotMap != null)
            {
                str.Append("; spot_map=");
                str.Append(SpotMap.ToString());
            }
            else
            {
                str.Append("; spot_map='none'");
            }
            if (SpotTable != null)
            {
                str.Append("; spot_table=");
                str.Append(SpotTable.ToString());
            }
            else
            {
                str.Append("; spot_table='none'");
            }
            if (Overprint != null)
            {
                str.Append("; overprint=");
                str.Append(Overprint.ToString());
            }
            else
            {
                str.Append("; overprint='none'");
            }
            str.Append("; ignore_blend_space=");
            str.Append(IgnoreBlendSpace.ToString());

            return str.ToString();
        }

        /// <summary>
        /// Returns true if the attribute is set, otherwise false.
        /// </summary>
        /// <value><c>true</c> if has output_intent_path; otherwise, <c>false</c>.</value>
        public bool HasOutputIntentPath
        {
            // Only OutputIntentPath has a Has property because it is the one optional field on the
            // wire.
            get
            {
                return OutputIntentPath != null;
            }
        }

        /// <summary>
        /// Gets or sets the output_intent_path.
        /// </summary>
        /// <value>The output_intent_path</value>
        public String OutputIntentPath { get; set; }

        /// <summary>
        /// Gets or sets the rgb.
        /// </summary>
        /// <value>The rgb</value>
        public InputColorParams Rgb { get; set; } = new InputColorParams();

        /// <summary>
        /// Gets or sets the cmyk.
        /// </summary>
        /// <value>The cmyk</value>
        public InputColorParams Cmyk { get; set; } = new InputColorParams();

        /// <summary>
        /// Gets or sets the spot_map.
        /// </summary>
        /// <value>The spot_map</value>
        public List<SpotMapEntry> SpotMap { get; set; } = new List<SpotMapEntry>();

        /// <summary>
        /// Gets or sets the spot_table.
        /// </summary>
        /// <value>The spot_table</value>
        public List<SpotTableEntry> SpotTable { get; set; } = new List<SpotTableEntry>();

        /// <summary>
        /// Gets or sets the overprint.
        /// </summary>
        /// <value>The overprint</value>
        public OverprintParams Overprint { get; set; } = new OverprintParams();

        /// <summary>
        /// Gets or sets the ignore_blend_space.
        /// </summary>
        /// <value>The ignore_blend_space</value>
        public bool IgnoreBlendSpace { get; set; }
    }
}
