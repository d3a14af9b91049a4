/*
 * Holds global engine settings as a mutable value object with nested parts: trace settings, two
 * Limits records, a list of font paths and a GlobalBandParams. New instances start with non-null
 * nested objects, empty strings and an empty list. GlobalParamsMarshaller.Encode relies on this,
 * since it asserts that the nested objects and the list are not null. The copy constructor gives
 * the copy its own nested instances. Equality, hashing and ToString treat a null member as a
 * distinct state rather than dereferencing it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Dripi
{
  public class GlobalParams
  {
    // Properties
    public TraceParams TraceParams { get; set; } = new TraceParams();
    public String RootDir { get; set; } = "";
    public String TmpDir { get; set; } = "";
    public List<String> FontPath { get; set; } = new List<String>();
    public String Xcmm { get; set; } = "";
    public Int32 EnableGpu { get; set; }
    public Boolean UseSystemFonts { get; set; }
    public Int32 GarbageCollectionInterval { get; set; }
    public Limits DlLimits { get; set; } = new Limits();
    public Limits CacheLimits { get; set; } = new Limits();
    public GlobalBandParams BandParams { get; set; } = new GlobalBandParams();

    // Methods
    public GlobalParams()
    {
    }

    /// <summary>
    /// Nested objects are cloned through their own copy constructors and the list is rebuilt, so
    /// the copy does not share those instances with orig. Strings are shared, which is harmless
    /// because they are immutable. Each null member in orig stays null here.
    /// </summary>
    public GlobalParams(GlobalParams orig)
    {
      var trace_params = orig.TraceParams;
      TraceParams = trace_params == null
          ? null
          : new TraceParams(trace_params);
      RootDir = orig.RootDir;
      TmpDir = orig.TmpDir;
      if (orig.FontPath != null)
      {
        // The list is sized up front to the source count. A null FontPath stays null.
        FontPath = new List<String>(orig.FontPath.Count);
        foreach (var item in orig.FontPath)
        {
          FontPath.Add(item);
        }
      }
      else
      {
        FontPath = null;
      }
      Xcmm = orig.Xcmm;
      EnableGpu = orig.EnableGpu;
      UseSystemFonts = orig.UseSystemFonts;
      GarbageCollectionInterval = orig.GarbageCollectionInterval;
      var dl_limits = orig.DlLimits;
      DlLimits = dl_limits == null
          ? null
          : new Limits(dl_limits);
      var cache_limits = orig.CacheLimits;
      CacheLimits = cache_limits == null
          ? null
          : new Limits(cache_limits);
      var band_params = orig.BandParams;
      BandParams = band_params == null
          ? null
          : new GlobalBandParams(band_params);
    }

    /// <summary>
    /// Combines member hashes with XOR, skipping null members and null list entries. Because XOR
    /// ignores order, FontPath ["a","b"] and ["b","a"] hash alike; equal objects still hash alike,
    /// so this is allowed. A repeated entry cancels itself, so ["a","a"] hashes the same as an
    /// empty list.
    /// </summary>
    public override int GetHashCode()
    {

      int hash = 0;
      if (this.TraceParams != null)
      {
        hash ^= this.TraceParams.GetHashCode();
      }
      if (this.RootDir != null)
      {
        hash ^= this.RootDir.GetHashCode();
      }
      if (this.TmpDir != null)
      {
        hash ^= this.TmpDir.GetHashCode();
      }
      if (this.FontPath != null)
      {
        foreach (var item in this.FontPath)
        {
          if (item != null)
          {
            hash ^= item.GetHashCode();
          }
        }
      }
      if (this.Xcmm != null)
      {
        hash ^= this.Xcmm.GetHashCode();
      }
      hash ^= this.EnableGpu.GetHashCode();
      hash ^= this.UseSystemFonts.GetHashCode();
      hash ^= this.GarbageCollectionInterval.GetHashCode();
      if (this.DlLimits != null)
      {
        hash ^= this.DlLimits.GetHashCode();
      }
      if (this.CacheLimits != null)
      {
        hash ^= this.CacheLimits.GetHashCode();
      }
      if (this.BandParams != null)
      {
        hash ^= this.BandParams.GetHashCode();
      }

      return hash;
    }

    public override bool Equals(object obj)
    {
      // A null obj or one of another type fails the type test and yields false.
      return obj is GlobalParams && this == (GlobalParams)obj;
    }

    public static bool operator == (GlobalParams lhs, GlobalParams rhs)
    {
      if (ReferenceEquals(lhs, rhs))
      {
        return true;
      }
      if (((object)lhs == null) || ((object)rhs == null))
      {
        return false;
      }

      // Uses &= rather than && so every member is still compared after a mismatch. The outcome is
      // the same: true only when all members match.
      bool result = true;
      result &= lhs.TraceParams == rhs.TraceParams;
      // String == is ordinal value equality, so null equals only null, and "" does not equal null.
      result &= lhs.RootDir == rhs.RootDir;
      result &= lhs.TmpDir == rhs.TmpDir;
      // The two lists must be both null or both present; only then are their entries checked.
      result &= (lhs.FontPath == null && rhs.FontPath == null) ||
          (lhs.FontPath != null && rhs.FontPath != null);
      if (result && lhs.FontPath != null)
      {
        // Lists match only with equal counts and equal strings at each index, so order matters.
        // The loop condition stops as soon as result turns false.
        result &= lhs.FontPath.Count == rhs.FontPath.Count;
        for (int i = 0; result & (i < lhs.FontPath.Count); ++i)
        {
          result &= lhs.FontPath[i] == rhs.FontPath[i];
        }
      }
      result &= lhs.Xcmm == rhs.Xcmm;
      result &= lhs.EnableGpu == rhs.EnableGpu;
      result &= lhs.UseSystemFonts == rhs.UseSystemFonts;
      result &= lhs.GarbageCollectionInterval == rhs.GarbageCollectionInterval;
      result &= lhs.DlLimits == rhs.DlLimits;
      result &= lhs.CacheLimits == rhs.CacheLimits;
      // This is GlobalBandParams' value comparison, so two distinct instances with equal settings
      // count as equal.
      result &= lhs.BandParams == rhs.BandParams;
      return result;
    }

    public static bool operator != (GlobalParams lhs, GlobalParams rhs)
    {
      return !(lhs == rhs);
    }

    public override string ToString()
    {
      // Null members print as the literal 'none'. A null string and an empty one therefore give
      // different output: "root_dir='none'" versus "root_dir=".
      StringBuilder s = new StringBuilder();
      s.Append("GlobalParams");
      if (this.TraceParams != null)
      {
        s.Append("; trace_params=");
        s.Append(this.TraceParams.ToString());
      }
      else
      {
        s.Append("; trace_params='none'");
      }

      if (this.RootDir != null)
      {
        s.Append("; root_dir=");
        s.Append(this.RootDir.ToString());
      }
      else
      {
        s.Append("; root_dir='none'");
      }

      if (this.TmpDir != null)
      {
        s.Append("; tmp_dir=");
        s.Append(this.TmpDir.ToString());
      }
      else
      {
        s.Append("; tmp_dir='none'");
      }

      if (this.FontPath != null)
      {
        s.Append("; font_path=");
        s.Append(this.FontPath.ToString());
      }
      else
      {
        s.Append("; font_path='none'");
      }

      if (this.Xcmm != null)
      {
        s.Append("; xcmm=");
        s.Append(this.Xcmm.ToString());
      }
      else
      {
        s.Append("; xcmm='none'");
      }

      s.Append("; enable_gpu=");
      s.Append(this.EnableGpu.ToString());
      s.Append("; use_system_fonts=");
      s.Append(this.UseSystemFonts.ToString());
      s.Append("; garbage_collection_interval=");
      s.Append(this.GarbageCollectionInterval.ToString());
      if (this.DlLimits != null)
      {
        s.Append("; dl_limits=");
        s.Append(this.DlLimits.ToString());
      }
      else
      {
        s.Append("; dl_limits='none'");
      }

      if (this.CacheLimits != null)
      {
        s.Append("; cache_limits=");
        s.Append(this.CacheLimits.ToString());
      }
      else
      {
        s.Append("; cache_limits='none'");
      }

      if (this.BandParams != null)
      {
        s.Append("; band_params=");
        s.Append(this.BandParams.ToString());
      }
      else
      {
        s.Append("; band_params='none'");
      }

      return s.ToString();
    }
  }
}
