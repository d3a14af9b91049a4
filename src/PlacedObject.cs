using System;
using System.IO;
using System.Text;
using Ixvera.Proglibs.Dus;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Dripi {
  /// <summary>
  /// An object placed on a page: a required transformation plus any mix of PDF page, info bar, path
  /// and text content.
  /// </summary>
  public class PlacedObject {
    public Transformation Ctm {
      get;
      set;
    } = new Transformation();
    public bool HasPdfPage {
      get {
        return this.PdfPage != null;
      }
    }
    public PdfPageParams PdfPage {
      get;
      set;
    }
    public bool HasInfoBar {
      get {
        return this.InfoBar != null;
      }
    }
    public InfoBarParams InfoBar {
      get;
      set;
    }
    public bool HasPath {
      get {
        return this.Path != null;
      }
    }
    public PathParams Path {
      get;
      set;
    }
    public bool HasText {
      get {
        return this.Text != null;
      }
    }
    public Ixvera.IFace.Renderobjects.TextParams Text {
      get;
      set;
    }

    public PlacedObject() {
    }



    /// <summary>
    /// Initializing copy constructor for PlacedObject
    /// </summary>
    public PlacedObject(PlacedObject orig) {
      // Each part is deep-copied through its own copy constructor; null parts stay null.
      this.Ctm = orig.Ctm == null ? null : new Transformation(orig.Ctm);
      this.PdfPage = orig.PdfPage == null ? null : new PdfPageParams(orig.PdfPage);
      this.InfoBar = orig.InfoBar == null ? null : new InfoBarParams(orig.InfoBar);
      this.Path = orig.Path == null ? null : new PathParams(orig.Path);
      this.Text = orig.Text == null ? null : new Ixvera.IFace.Renderobjects.TextParams(orig.Text);
    }






    /// <summary>
    /// Returns a hash code for PlacedObject
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      if (this.Ctm != null) {
        // XOR of the parts' hashes; absent parts contribute nothing, so a missing part and one
        // hashing to zero look alike.
        hash ^= (int)this.Ctm.GetHashCode();
      }
      if (this.PdfPage != null) {
        hash ^= (int)this.PdfPage.GetHashCode();
      }
      if (this.InfoBar != null) {
        hash ^= (int)this.InfoBar.GetHashCode();
      }
      if (this.Path != null) {
        hash ^= (int)this.Path.GetHashCode();
      }
      if (this.Text != null) {
        hash ^= (int)this.Text.GetHashCode();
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
    /// True, if the passed object is a PlacedObject and has equal values,
    /// false otherwise.
    /// </returns>
    public override bool Equals(object obj) {
      return obj is PlacedObject && this == (PlacedObject)obj;
    }

    /// <summary>
    /// Tests for value equality between two PlacedObjects.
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
    public static bool operator == (PlacedObject lhs, PlacedObject rhs) {
      // Are same object?
      if (object.ReferenceEquals(lhs, rhs)) {
        return true;
      }
      // Is either null?
      if ((object)lhs == null || (object)rhs == null) {
        return false;
      }
      bool result = true;
      // Each part is compared with its own == operator, so a null part equals only another null
      // part.
      result &= lhs.Ctm == rhs.Ctm;
      result &= lhs.PdfPage == rhs.PdfPage;
      result &= lhs.InfoBar == rhs.InfoBar;
      result &= lhs.Path == rhs.Path;
      result &= lhs.Text == rhs.Text;
      return result;
    }

    /// <summary>
    /// Tests for value inequality between two PlacedObjects.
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
    public static bool operator != (PlacedObject lhs, PlacedObject rhs) {
      return !(lhs == rhs);
    }

    /// <summary>
    /// Convert PlacedObject to printable string.
    /// </summary>
    public override string ToString() {
      var sb = new StringBuilder();
      sb.Append("PlacedObject");
      // Every part is listed, absent ones as 'none', so the output always shows all five field
      // names.
      if (this.Ctm != null) {
        sb.Append("; ctm=");
        sb.Append(this.Ctm.ToString());
      } else {
        sb.Append("; ctm='none'");
      }
      if (this.PdfPage != null) {
        sb.Append("; pdf_page=");
        sb.Append(this.PdfPage.ToString());
      } else {
        sb.Append("; pdf_page='none'");
      }
      if (this.InfoBar != null) {
        sb.Append("; info_bar=");
        sb.Append(this.InfoBar.ToString());
      } else {
        sb.Append("; info_bar='none'");
      }
      if (this.Path != null) {
        sb.Append("; path=");
        sb.Append(this.Path.ToString());
      } else {
        sb.Append("; path='none'");
      }
      if (this.Text != null) {
        sb.Append("; text=");
        sb.Append(this.Text.ToString());
      } else {
        sb.Append("; text='none'");
      }
      return sb.ToString();
    }
  }
}
