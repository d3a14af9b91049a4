using System;
using System.Text;
using Ixvera.Proglibs.Dus;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Dripi {
  /// <summary>
  /// One drawing step of a path: a plot type with optional coordinates. Instances are mutable, so
  /// the value-based hash changes when a field is set after insertion into a hash set or dictionary
  /// key.
  /// </summary>
  public class PlotCommand {
    public PlotType Type {
      get;
      set;
    }
    public bool HasX {
      get {
        return this.X != null;
      }
    }
    /// <summary>
    /// Null means the coordinate is absent; it is written as a false presence flag, not as zero.
    /// </summary>
    public double? X {
      get;
      set;
    }
    public bool HasY {
      get {
        return this.Y != null;
      }
    }
    public double? Y {
      get;
      set;
    }

    public PlotCommand() {
    }



    /// <summary>
    /// Initializing copy constructor for PlotCommand
    /// </summary>
    public PlotCommand(PlotCommand orig) {
      // Double? is a value type, so assignment yields an independent copy with no shared state.
      this.Type = orig.Type;
      this.X = orig.X;
      this.Y = orig.Y;
    }






    /// <summary>
    /// Returns a hash code for PlotCommand
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      // XOR of field hashes means equal X and Y swap to the same hash; collisions are allowed,
      // only equal objects must hash alike.
      hash ^= (int)this.Type.GetHashCode();
      if (this.X.HasValue) {
        hash ^= (int)this.X.GetHashCode();
      }
      if (this.Y.HasValue) {
        hash ^= (int)this.Y.GetHashCode();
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
    /// True, if the passed object is a PlotCommand and has equal values,
    /// false otherwise.
    /// </returns>
    public override bool Equals(object obj) {
      return obj is PlotCommand && this == (PlotCommand)obj;
    }

    /// <summary>
    /// Tests for value equality between two PlotCommands.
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
    public static bool operator == (PlotCommand lhs, PlotCommand rhs) {
      // Are same object?
      if (object.ReferenceEquals(lhs, rhs)) {
        return true;
      }
      // Is either null?
      if ((object)lhs == null || (object)rhs == null) {
        return false;
      }
      // Non-short-circuit AND of 0/1 flags: every field is compared and the result is 1 only if
      // all match. Two nulls compare equal, a null and a value do not.
      return
      (
        1
        & (lhs.Type == rhs.Type ? 1 : 0)
        & (lhs.X == rhs.X ? 1 : 0)
        & (lhs.Y == rhs.Y ? 1 : 0)
      ) != 0;
    }

    /// <summary>
    /// Tests for value inequality between two PlotCommands.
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
    public static bool operator != (PlotCommand lhs, PlotCommand rhs) {
      return !(lhs == rhs);
    }

    /// <summary>
    /// Convert PlotCommand to printable string.
    /// </summary>
    public override string ToString() {
      var sb = new StringBuilder();
      sb.Append("PlotCommand");
      sb.Append("; type=");
      sb.Append(this.Type.ToString());
      // An absent coordinate prints as 'none' rather than an empty value, so a missing X is
      // distinguishable from 0.
      if (this.X != null) {
        sb.Append("; x=");
        sb.Append(this.X.ToString());
      } else {
        sb.Append("; x='none'");
      }
      if (this.Y != null) {
        sb.Append("; y=");
        sb.Append(this.Y.ToString());
      } else {
        sb.Append("; y='none'");
      }
      return sb.ToString();
    }
  }
}
