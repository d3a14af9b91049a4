using System;
using System.Text;
using Ixvera.Proglibs.Dus;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Dripi {
  /// <summary>
  /// Trace levels per area plus a required mark box.
  /// </summary>
  public class TraceParams {
    public int BandLevel {
      get;
      set;
    }
    public int DocLevel {
      get;
      set;
    }
    public int PageLevel {
      get;
      set;
    }
    public int ColorLevel {
      get;
      set;
    }
    public int XobjectLevel {
      get;
      set;
    }
    public int JobLevel {
      get;
      set;
    }
    public int FrameLevel {
      get;
      set;
    }
    public int MarkLevel {
      get;
      set;
    }
    public int TransferLevel {
      get;
      set;
    }
    public int AdobeLevel {
      get;
      set;
    }
    public Box MarkBox {
      get;
      set;
    } = new Box();

    public TraceParams() {
    }



    /// <summary>
    /// Initializing copy constructor for TraceParams
    /// </summary>
    public TraceParams(TraceParams orig) {
      this.BandLevel = orig.BandLevel;
      this.DocLevel = orig.DocLevel;
      this.PageLevel = orig.PageLevel;
      this.ColorLevel = orig.ColorLevel;
      this.XobjectLevel = orig.XobjectLevel;
      this.JobLevel = orig.JobLevel;
      this.FrameLevel = orig.FrameLevel;
      this.MarkLevel = orig.MarkLevel;
      this.TransferLevel = orig.TransferLevel;
      this.AdobeLevel = orig.AdobeLevel;
      // Only the box needs a new object; the int levels are copied by value.
      this.MarkBox = orig.MarkBox == null ? null : new Box(orig.MarkBox);
    }






    /// <summary>
    /// Returns a hash code for TraceParams
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      // An int's hash is its own value, so XOR makes equal levels in two fields cancel; for
      // example BandLevel 3 and DocLevel 3 give the same hash as both 0.
      hash ^= (int)this.BandLevel.GetHashCode();
      hash ^= (int)this.DocLevel.GetHashCode();
      hash ^= (int)this.PageLevel.GetHashCode();
      hash ^= (int)this.ColorLevel.GetHashCode();
      hash ^= (int)this.XobjectLevel.GetHashCode();
      hash ^= (int)this.JobLevel.GetHashCode();
      hash ^= (int)this.FrameLevel.GetHashCode();
      hash ^= (int)this.MarkLevel.GetHashCode();
      hash ^= (int)this.TransferLevel.GetHashCode();
      hash ^= (int)this.AdobeLevel.GetHashCode();
      if (this.MarkBox != null) {
        hash ^= (int)this.MarkBox.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Compares this with another structure.
    /// </summary>
    /// <param name="obj">
    /// The object to compare with.
    /// </param>
    /// <returns>
    /// True, if the passed object is a TraceParams and has equal values,
    /// false otherwise.
    /// </returns>
    public override bool Equals(object obj) {
      return obj is TraceParams && this == (TraceParams)obj;
    }

    /// <summary>
    /// Tests for value equality between two TraceParamss.
    /// </summary>
    /// <param name="lhs">
    /// Left hand side.
    /// </param>
    /// <param name="rhs">
    /// Right hand side.
    /// </param>
    /// <returns>
    /// True, if all values are equal, false otherwise.
    /// </returns>
    public static bool operator == (TraceParams lhs, TraceParams rhs) {
      // Are same object?
      if (object.ReferenceEquals(lhs, rhs)) {
        return true;
      }
      // Is either null?
      if ((object)lhs == null || (object)rhs == null) {
        return false;
      }
      // All eleven fields are compared; MarkBox uses Box equality, and a null box equals only a
      // null box.
      return
      (
        1
        & (lhs.BandLevel == rhs.BandLevel ? 1 : 0)
        & (lhs.DocLevel == rhs.DocLevel ? 1 : 0)
        & (lhs.PageLevel == rhs.PageLevel ? 1 : 0)
        & (lhs.ColorLevel == rhs.ColorLevel ? 1 : 0)
        & (lhs.XobjectLevel == rhs.XobjectLevel ? 1 : 0)
        & (lhs.JobLevel == rhs.JobLevel ? 1 : 0)
        & (lhs.FrameLevel == rhs.FrameLevel ? 1 : 0)
        & (lhs.MarkLevel == rhs.MarkLevel ? 1 : 0)
        & (lhs.TransferLevel == rhs.TransferLevel ? 1 : 0)
        & (lhs.AdobeLevel == rhs.AdobeLevel ? 1 : 0)
        & (lhs.MarkBox == rhs.MarkBox ? 1 : 0)
      ) != 0;
    }

    /// <summary>
    /// Tests for value inequality between two TraceParamss.
    /// </summary>
    /// <param name="lhs">
    /// Left hand side.
    /// </param>
    /// <param name="rhs">
    /// Right hand side.
    /// </param>
    /// <returns>
    /// True, if values are different, false otherwise.
    /// </returns>
    public static bool operator != (TraceParams lhs, TraceParams rhs) {
      return !(lhs == rhs);
    }

    /// <summary>
    /// Convert TraceParams to printable string.
    /// </summary>
    public override string ToString() {
      var sb = new StringBuilder();
      sb.Append("TraceParams");
      sb.Append("; band_level=");
      sb.Append(this.BandLevel.ToString());
      sb.Append("; doc_level=");
      sb.Append(this.DocLevel.ToString());
      sb.Append("; page_level=");
      sb.Append(this.PageLevel.ToString());
      sb.Append("; color_level=");
      sb.Append(this.ColorLevel.ToString());
      sb.Append("; xobject_level=");
      sb.Append(this.XobjectLevel.ToString());
      sb.Append("; job_level=");
      sb.Append(this.JobLevel.ToString());
      sb.Append("; frame_level=");
      sb.Append(this.FrameLevel.ToString());
      sb.Append("; mark_level=");
      sb.Append(this.MarkLevel.ToString());
      sb.Append("; transfer_level=");
      sb.Append(this.TransferLevel.ToString());
      sb.Append("; adobe_level=");
      sb.Append(this.AdobeLevel.ToString());
      if (this.MarkBox != null) {
        sb.Append("; mark_box=");
        sb.Append(this.MarkBox.ToString());
      } else {
        sb.Append("; mark_box='none'");
      }
      return sb.ToString();
    }
  }
}
