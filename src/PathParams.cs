using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Ixvera.Proglibs.Dus;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Dripi {

  /// <summary>
  /// Parameters for drawing a vector path: clip box and command list are required, stroke width and
  /// colors are optional.
  /// </summary>
  public class PathParams {
    public Box ClipBox {
      get;
      set;
    } = new Box();
    public List<PlotCommand> Path {
      get;
      set;
    } = new List<PlotCommand>();
    public bool HasStrokeWidth {
      get {
        return this.StrokeWidth != null;
      }
    }
    public double? StrokeWidth {
      get;
      set;
    }
    public bool HasStrokeColor {
      get {
        return this.StrokeColor != null;
      }
    }
    public Cmyk StrokeColor {
      get;
      set;
    }
    public bool HasFillColor {
      get {
        return this.FillColor != null;
      }
    }
    public Cmyk FillColor {
      get;
      set;
    }

    public PathParams() {
    }



    /// <summary>
    /// Initializing copy constructor for PathParams
    /// </summary>
    public PathParams(PathParams orig) {
      // Deep copy: the box, every command and both colors are new objects, so editing the copy
      // never changes the original.
      this.ClipBox = orig.ClipBox == null ? null : new Box(orig.ClipBox);
      // A null Path stays null in the copy.
      if (orig.Path != null) {
        this.Path = new List<PlotCommand>(orig.Path.Count);
        foreach (PlotCommand command in orig.Path) {
          this.Path.Add(new PlotCommand(command));
        }
      } else {
        this.Path = null;
      }
      this.StrokeWidth = orig.StrokeWidth;
      this.StrokeColor = orig.StrokeColor == null ? null : new Cmyk(orig.StrokeColor);
      this.FillColor = orig.FillColor == null ? null : new Cmyk(orig.FillColor);
    }






    /// <summary>
    /// Returns a hash code for PathParams
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      if (this.ClipBox != null) {
        hash ^= (int)this.ClipBox.GetHashCode();
      }
      if (this.Path != null) {
        // Hashed by its commands, so two PathParams with equal commands in different lists hash
        // alike.
        foreach (PlotCommand command in this.Path) {
          if (command != null) {
            hash ^= (int)command.GetHashCode();
          }
        }
      }
      if (this.StrokeWidth.HasValue) {
        hash ^= (int)this.StrokeWidth.GetHashCode();
      }
      if (this.StrokeColor != null) {
        hash ^= (int)this.StrokeColor.GetHashCode();
      }
      if (this.FillColor != null) {
        hash ^= (int)this.FillColor.GetHashCode();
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
    /// True, if the passed object is a PathParams and has equal values,
    /// false otherwise.
    /// </returns>
    public override bool Equals(object obj) {
      return obj is PathParams && this == (PathParams)obj;
    }

    /// <summary>
    /// Tests for value equality between two PathParamss.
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
    public static bool operator == (PathParams lhs, PathParams rhs) {
      // Are same object?
      if (object.ReferenceEquals(lhs, rhs)) {
        return true;
      }
      // Is either null?
      if ((object)lhs == null || (object)rhs == null) {
        return false;
      }
      bool result = true;
      result &= lhs.ClipBox == rhs.ClipBox;
      // Lists match only if both are null or both non-null; then counts and each command must
      // match in order.
      result &= (lhs.Path == null && rhs.Path == null)
        || (lhs.Path != null && rhs.Path != null);
      if (result && lhs.Path != null) {
        result &= lhs.Path.Count == rhs.Path.Count;
        // The loop stops at the first unequal command because the condition tests result before
        // each step.
        for (int i = 0; result && i < lhs.Path.Count; result &= lhs.Path[i] == rhs.Path[i], ++i) {};
      }
      result &= lhs.StrokeWidth == rhs.StrokeWidth;
      result &= lhs.StrokeColor == rhs.StrokeColor;
      result &= lhs.FillColor == rhs.FillColor;
      return result;
    }

    /// <summary>
    /// Tests for value inequality between two PathParamss.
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
    public static bool operator != (PathParams lhs, PathParams rhs) {
      return !(lhs == rhs);
    }

    /// <summary>
    /// Convert PathParams to printable string.
    /// </summary>
    public override string ToString() {
      var sb = new StringBuilder();
      sb.Append("PathParams");
      if (this.ClipBox != null) {
        sb.Append("; clip_box=");
        sb.Append(this.ClipBox.ToString());
      } else {
        sb.Append("; clip_box='none'");
      }
      if (this.Path != null) {
        sb.Append("; path=");
        // List.ToString prints the type name, not the commands.
        sb.Append(this.Path.ToString());
      } else {
        sb.Append("; path='none'");
      }
      if (this.StrokeWidth != null) {
        sb.Append("; stroke_width=");
        sb.Append(this.StrokeWidth.ToString());
      } else {
        sb.Append("; stroke_width='none'");
      }
      if (this.StrokeColor != null) {
        sb.Append("; stroke_color=");
        sb.Append(this.StrokeColor.ToString());
      } else {
        sb.Append("; stroke_color='none'");
      }
      if (this.FillColor != null) {
        sb.Append("; fill_color=");
        sb.Append(this.FillColor.ToString());
      } else {
        sb.Append("; fill_color='none'");
      }
      return sb.ToString();
    }
  }
}
