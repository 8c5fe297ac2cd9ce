/*
 * Holds one named colour style and writes it as a ColorModeItem element with a nested Colors
 * element. The background, foreground and outline colours are written as comma-separated R, G, B
 * values, leaving out alpha. Equals and GetHashCode both use all five fields, so equal styles also
 * hash alike.
 */
using System.Drawing;
using System.Xml;

internal sealed class SurfaceStyle
{
    public string StyleName;

    public Color FillColor;

    public Color LineColor;

    public Color OutlineColor;

    public float Transparency;

    public void WriteStyleXml(XmlWriter writer)
    {
        XmlWriterExtensions.WriteElement(writer, "ColorModeItem", () =>
        {
            writer.WriteAttributeString("ColorValue", StyleName);
            XmlWriterExtensions.WriteElement(writer, "Colors", () =>
            {
                writer.WriteAttributeString("ColorBackground",
                    $"{FillColor.R}, {FillColor.G}, {FillColor.B}");
                writer.WriteAttributeString("ColorForeground",
                    $"{LineColor.R}, {LineColor.G}, {LineColor.B}");
                writer.WriteAttributeString("ColorOutline",
                    $"{OutlineColor.R}, {OutlineColor.G}, {OutlineColor.B}");
                writer.WriteAttributeString("HasOpenEyeImage", "true");
                // Opacity attributes are written only for a positive Transparency, so zero or
                // negative values leave them out. The value is formatted with the invariant
                // culture so the decimal separator does not depend on the machine's locale.
                if (this.Transparency > 0.0f)
                {
                    writer.WriteAttributeString("EyeOpacity", this.Transparency.ToString(Culture.Invariant));
                    writer.WriteAttributeString("HasOpacityImage", "true");
                }
            });
        });
    }

    public override int GetHashCode()
    {
        unchecked
        {
            // Starts from seed 17 and multiplier 23. Unchecked lets the products wrap around
            // instead of throwing on overflow.
            var hash = 17 * 23 + StyleName.GetHashCode();
            hash = hash * 23 + FillColor.GetHashCode();
            hash = hash * 23 + LineColor.GetHashCode();
            hash = hash * 23 + OutlineColor.GetHashCode();
            return hash * 23 + Transparency.GetHashCode();
        }
    }

    public override bool Equals(object other)
    {
        var otherItem = other as SurfaceStyle;
        if (ReferenceEquals(null, other) || !(other is SurfaceStyle))
            return false;
        return StyleName == otherItem.StyleName &&
               FillColor == otherItem.FillColor &&
               LineColor == otherItem.LineColor &&
               OutlineColor == otherItem.OutlineColor &&
               Transparency == otherItem.Transparency;
    }
}
