/*
 * Holds one set of band settings as a mutable value object. Copying, hashing, equality and text
 * output all walk the same eight properties, so a property added here must also be added to each
 * of them and to GlobalBandParamsMarshaller. Equality compares values rather than references.
 * GetHashCode agrees with that equality because it is built from the same properties.
 */
using System;
using System.Text;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Dripi
{
  public class GlobalBandParams
  {
    // Properties
    public MarkerType MarkerType { get; set; }
    public Int32 Height { get; set; }
    public Int32 MaxWidth { get; set; }
    public Int32 NumColors { get; set; }
    public Boolean Tagged { get; set; }
    public Int32 NumBands { get; set; }
    public Int32 Lossy { get; set; }
    public TransferType TransferType { get; set; }

    // Methods
    public GlobalBandParams()
    {
    }

    /// <summary>
    /// Copies each of the eight properties from orig. orig must not be null, since it is
    /// dereferenced directly.
    /// </summary>
    public GlobalBandParams(GlobalBandParams orig)
    {
      MarkerType = orig.MarkerType;
      Height = orig.Height;
      MaxWidth = orig.MaxWidth;
      NumColors = orig.NumColors;
      Tagged = orig.Tagged;
      NumBands = orig.NumBands;
      Lossy = orig.Lossy;
      TransferType = orig.TransferType;
    }

    /// <summary>
    /// XORs the property hashes, so equal instances always hash alike. An Int32 hashes to its own
    /// value, so equal numbers in two fields cancel: Height 5 and MaxWidth 5 together add nothing
    /// to the hash.
    /// </summary>
    public override int GetHashCode()
    {

      return  0
      ^ this.MarkerType.GetHashCode()
      ^ this.Height.GetHashCode()
      ^ this.MaxWidth.GetHashCode()
      ^ this.NumColors.GetHashCode()
      ^ this.Tagged.GetHashCode()
      ^ this.NumBands.GetHashCode()
      ^ this.Lossy.GetHashCode()
      ^ this.TransferType.GetHashCode()
;
    }

    public override bool Equals(object obj)
    {
      // A null or differently typed obj fails the type test and yields false; otherwise the value
      // comparison in operator == decides.
      return obj is GlobalBandParams && this == (GlobalBandParams)obj;
    }

    public static bool operator == (GlobalBandParams lhs, GlobalBandParams rhs)
    {
      if (ReferenceEquals(lhs, rhs))
      {
        return true;
      }
      if (((object)lhs == null) || ((object)rhs == null))
      {
        return false;
      }

      // & binds tighter than &&, so this reads as (true & first) && second && ... It is true only
      // when all eight properties match, and evaluation stops at the first mismatch.
      return ( true
         & (lhs.MarkerType == rhs.MarkerType)  && (lhs.Height == rhs.Height)
          && (lhs.MaxWidth == rhs.MaxWidth)  && (lhs.NumColors == rhs.NumColors)
          && (lhs.Tagged == rhs.Tagged)  && (lhs.NumBands == rhs.NumBands)
          && (lhs.Lossy == rhs.Lossy)  && (lhs.TransferType == rhs.TransferType)

      );
    }

    public static bool operator != (GlobalBandParams lhs, GlobalBandParams rhs)
    {
      return !(lhs == rhs);
    }

    public override string ToString()
    {
      StringBuilder s = new StringBuilder();
      // Produces text like "GlobalBandParams; marker_type=...; height=...", with snake_case labels
      // separated by "; ".
      s.Append("GlobalBandParams");
      s.Append("; marker_type=");
      s.Append(this.MarkerType.ToString());
      s.Append("; height=");
      s.Append(this.Height.ToString());
      s.Append("; max_width=");
      s.Append(this.MaxWidth.ToString());
      s.Append("; num_colors=");
      s.Append(this.NumColors.ToString());
      s.Append("; tagged=");
      s.Append(this.Tagged.ToString());
      s.Append("; num_bands=");
      s.Append(this.NumBands.ToString());
      s.Append("; lossy=");
      s.Append(this.Lossy.ToString());
      s.Append("; transfer_type=");
      s.Append(this.TransferType.ToString());

      return s.ToString();
    }
  }
}
