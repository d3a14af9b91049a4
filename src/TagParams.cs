/*
 * Holds five integer tag values, one each for background, text, stroke, fill and image, as a
 * mutable value object. Copying, hashing, equality and ToString all cover those five properties.
 * Hashing agrees with equality because both use the same values.
 */
using System;
using System.Text;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Dripi
{
  public class TagParams
  {
    // Properties
    public Int32 TagByteBackground { get; set; }
    public Int32 TagByteText { get; set; }
    public Int32 TagByteStroke { get; set; }
    public Int32 TagByteFill { get; set; }
    public Int32 TagByteImage { get; set; }

    // Methods
    public TagParams()
    {
    }

    /// <summary>
    /// All members are Int32, so copying them gives a fully independent instance. orig must not be
    /// null.
    /// </summary>
    public TagParams(TagParams orig)
    {
      TagByteBackground = orig.TagByteBackground;
      TagByteText = orig.TagByteText;
      TagByteStroke = orig.TagByteStroke;
      TagByteFill = orig.TagByteFill;
      TagByteImage = orig.TagByteImage;
    }

    public override int GetHashCode()
    {

      // XOR of the five values, since an Int32 hashes to itself. Equal pairs cancel: text 3 and
      // stroke 3 with the rest 0 hash to 0, the same as an instance whose values are all 0.
      return  0
      ^ this.TagByteBackground.GetHashCode()
      ^ this.TagByteText.GetHashCode()
      ^ this.TagByteStroke.GetHashCode()
      ^ this.TagByteFill.GetHashCode()
      ^ this.TagByteImage.GetHashCode()
;
    }

    public override bool Equals(object obj)
    {
      return obj is TagParams && this == (TagParams)obj;
    }

    public static bool operator == (TagParams lhs, TagParams rhs)
    {
      if (ReferenceEquals(lhs, rhs))
      {
        return true;
      }
      if (((object)lhs == null) || ((object)rhs == null))
      {
        return false;
      }

      // Reads as (true & first) && ... by operator precedence; the result is true only when all
      // five values match.
      return ( true
         & (lhs.TagByteBackground == rhs.TagByteBackground)  && (lhs.TagByteText == rhs.TagByteText)
          && (lhs.TagByteStroke == rhs.TagByteStroke)  && (lhs.TagByteFill == rhs.TagByteFill)
          && (lhs.TagByteImage == rhs.TagByteImage)

      );
    }

    public static bool operator != (TagParams lhs, TagParams rhs)
    {
      return !(lhs == rhs);
    }

    public override string ToString()
    {
      StringBuilder s = new StringBuilder();
      s.Append("TagParams");
      s.Append("; tag_byte_background=");
      s.Append(this.TagByteBackground.ToString());
      s.Append("; tag_byte_text=");
      s.Append(this.TagByteText.ToString());
      s.Append("; tag_byte_stroke=");
      s.Append(this.TagByteStroke.ToString());
      s.Append("; tag_byte_fill=");
      s.Append(this.TagByteFill.ToString());
      s.Append("; tag_byte_image=");
      s.Append(this.TagByteImage.ToString());

      return s.ToString();
    }
  }
}
