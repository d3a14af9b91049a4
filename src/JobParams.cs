/*
 * Holds per-job options as a mutable value object: flags, enums, a timeout and a nested TagParams.
 * Copying, hashing, equality and ToString each cover the same nine properties. TagParams is the
 * only member that is deep-copied and null-checked. Equality compares the nested TagParams by
 * value through its own operator, so two jobs with separate but identical TagParams are equal.
 */
using System;
using System.Text;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Dripi
{
  public class JobParams
  {
    // Properties
    public Boolean EmulateFonts { get; set; }
    public MarkerType MarkerType { get; set; }
    public TagParams TagParams { get; set; } = new TagParams();
    public Boolean TagText { get; set; }
    public CacheMode CacheMode { get; set; }
    public Int32 Timeout { get; set; }
    public Boolean MultipleOutputProfiles { get; set; }
    public OutputFormat OutputFormat { get; set; }
    public Boolean OutputProfileValidation { get; set; }

    // Methods
    public JobParams()
    {
    }

    /// <summary>
    /// Clones TagParams with its copy constructor so the two objects never share it; a null
    /// TagParams stays null. orig itself must not be null.
    /// </summary>
    public JobParams(JobParams orig)
    {
      EmulateFonts = orig.EmulateFonts;
      MarkerType = orig.MarkerType;
      var tag_params = orig.TagParams;
      TagParams = tag_params == null
          ? null
          : new TagParams(tag_params);
      TagText = orig.TagText;
      CacheMode = orig.CacheMode;
      Timeout = orig.Timeout;
      MultipleOutputProfiles = orig.MultipleOutputProfiles;
      OutputFormat = orig.OutputFormat;
      OutputProfileValidation = orig.OutputProfileValidation;
    }

    /// <summary>
    /// XORs the member hashes, skipping a null TagParams. A bool hashes to 1 for true and 0 for
    /// false, so EmulateFonts and TagText both true cancel to 0, the same as both false.
    /// </summary>
    public override int GetHashCode()
    {

      int hash = 0;
      hash ^= this.EmulateFonts.GetHashCode();
      hash ^= this.MarkerType.GetHashCode();
      if (this.TagParams != null)
      {
        hash ^= this.TagParams.GetHashCode();
      }
      hash ^= this.TagText.GetHashCode();
      hash ^= this.CacheMode.GetHashCode();
      hash ^= this.Timeout.GetHashCode();
      hash ^= this.MultipleOutputProfiles.GetHashCode();
      hash ^= this.OutputFormat.GetHashCode();
      hash ^= this.OutputProfileValidation.GetHashCode();

      return hash;
    }

    public override bool Equals(object obj)
    {
      return obj is JobParams && this == (JobParams)obj;
    }

    public static bool operator == (JobParams lhs, JobParams rhs)
    {
      if (ReferenceEquals(lhs, rhs))
      {
        return true;
      }
      if (((object)lhs == null) || ((object)rhs == null))
      {
        return false;
      }

      // Parsed as (true & first) && ... because & binds tighter than &&. The result is true only
      // when all nine members match. TagParams == handles nulls and compares the nested values.
      return ( true
         & (lhs.EmulateFonts == rhs.EmulateFonts)  && (lhs.MarkerType == rhs.MarkerType)
          && (lhs.TagParams == rhs.TagParams)  && (lhs.TagText == rhs.TagText)
          && (lhs.CacheMode == rhs.CacheMode)  && (lhs.Timeout == rhs.Timeout)
          && (lhs.MultipleOutputProfiles == rhs.MultipleOutputProfiles)  && (lhs.OutputFormat == rhs.OutputFormat)
          && (lhs.OutputProfileValidation == rhs.OutputProfileValidation)

      );
    }

    public static bool operator != (JobParams lhs, JobParams rhs)
    {
      return !(lhs == rhs);
    }

    public override string ToString()
    {
      StringBuilder s = new StringBuilder();
      s.Append("JobParams");
      s.Append("; emulate_fonts=");
      s.Append(this.EmulateFonts.ToString());
      s.Append("; marker_type=");
      s.Append(this.MarkerType.ToString());
      // A null TagParams prints as tag_params='none' rather than being dereferenced.
      if (this.TagParams != null)
      {
        s.Append("; tag_params=");
        s.Append(this.TagParams.ToString());
      }
      else
      {
        s.Append("; tag_params='none'");
      }

      s.Append("; tag_text=");
      s.Append(this.TagText.ToString());
      s.Append("; cache_mode=");
      s.Append(this.CacheMode.ToString());
      s.Append("; timeout=");
      s.Append(this.Timeout.ToString());
      s.Append("; multiple_output_profiles=");
      s.Append(this.MultipleOutputProfiles.ToString());
      s.Append("; output_format=");
      s.Append(this.OutputFormat.ToString());
      s.Append("; output_profile_validation=");
      s.Append(this.OutputProfileValidation.ToString());

      return s.ToString();
    }
  }
}
