using System;
using System.Text;
using Ixvera.Proglibs.Dus;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Dripi {
  /// <summary>
  /// Memory and disk limits as plain ints; the shown code sets no unit or range.
  /// </summary>
  public class Limits {
    public int MaxMem {
      get;
      set;
    }
    public int MaxDisk {
      get;
      set;
    }

    public Limits() {
    }



    /// <summary>
    /// Initializing copy constructor for Limits
    /// </summary>
    public Limits(Limits orig) {
      this.MaxMem = orig.MaxMem;
      this.MaxDisk = orig.MaxDisk;
    }






    /// <summary>
    /// Returns a hash code for Limits
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      // The two hashes are XORed, so swapping the values keeps the hash, and equal values give 0.
      hash ^= (int)this.MaxMem.GetHashCode();
      hash ^= (int)this.MaxDisk.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Compares this with another structure.
    /// </summary>
    /// <param name="obj">
    /// The object to compare with.
    /// </param>
    /// <returns>
    /// True, if the passed object is a Limits and has equal values,
    /// false otherwise.
    /// </returns>
    public override bool Equals(object obj) {
      return obj is Limits && this == (Limits)obj;
    }

    /// <summary>
    /// Tests for value equality between two Limitss.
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
    public static bool operator == (Limits lhs, Limits rhs) {
      // Are same object?
      if (object.ReferenceEquals(lhs, rhs)) {
        return true;
      }
      // Is either null?
      if ((object)lhs == null || (object)rhs == null) {
        return false;
      }
      // Both limits must match for equality.
      return
      (
        1
        & (lhs.MaxMem == rhs.MaxMem ? 1 : 0)
        & (lhs.MaxDisk == rhs.MaxDisk ? 1 : 0)
      ) != 0;
    }

    /// <summary>
    /// Tests for value inequality between two Limitss.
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
    public static bool operator != (Limits lhs, Limits rhs) {
      return !(lhs == rhs);
    }

    /// <summary>
    /// Convert Limits to printable string.
    /// </summary>
    public override string ToString() {
      var sb = new StringBuilder();
      sb.Append("Limits");
      sb.Append("; max_mem=");
      sb.Append(this.MaxMem.ToString());
      sb.Append("; max_disk=");
      sb.Append(this.MaxDisk.ToString());
      return sb.ToString();
    }
  }
}
