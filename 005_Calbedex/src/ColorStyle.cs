/*
 * Holds a titled style made of three colors and a line width. It writes the style as an outer XML
 * element with a title attribute, wrapped around an inner element of color attributes. Styles
 * compare field by field, and the hash is built from the same five fields.
 */
using System.Windows.Media;
using System.Xml;

internal sealed class ColorStyle
{
    public string Title;
    public System.Drawing.Color PrimaryColor;
    public System.Drawing.Color SecondaryColor;
    public System.Drawing.Color OutlineColor;
    public float LineWidth;

    public void WriteXml(XmlWriter writer)
    {
        XmlHelper2.WriteElement(writer, ResourceStringCache.GetString(-1250837225), () =>
        {
            writer.WriteAttributeString(ResourceStringCache.GetString(-1250840109), this.Title);
            XmlHelper2.WriteElement(writer, ResourceStringCache.GetString(-1250837210), () =>
            {
                // Each color is formatted from its R, G and B components only; the alpha channel
                // is not written.
                string colorFormat = ResourceStringCache.GetString(-1250827793);
                writer.WriteAttributeString(ResourceStringCache.GetString(-1250837149), string.Format(colorFormat, this.PrimaryColor.R, this.PrimaryColor.G, this.PrimaryColor.B));
                writer.WriteAttributeString(ResourceStringCache.GetString(-1250889230), string.Format(colorFormat, this.SecondaryColor.R, this.SecondaryColor.G, this.SecondaryColor.B));
                writer.WriteAttributeString(ResourceStringCache.GetString(-1250837123), string.Format(colorFormat, this.OutlineColor.R, this.OutlineColor.G, this.OutlineColor.B));
                // This attribute pair is written for every style, whatever the field values.
                writer.WriteAttributeString(ResourceStringCache.GetString(-1250889716), ResourceStringCache.GetString(-1250889704));
                // A width of zero or below leaves out both width attributes, so that output
                // carries no line width at all.
                if (this.LineWidth > 0)
                {
                    writer.WriteAttributeString(ResourceStringCache.GetString(-1250837156), this.LineWidth.ToString(Culture.Invariant));
                    writer.WriteAttributeString(ResourceStringCache.GetString(-1250837173), ResourceStringCache.GetString(-1250885534));
                }
            });
        });
    }

    public override int GetHashCode()
    {
        // Starts from 17 * 23 = 391; each field's hash is then added and the sum multiplied by 23,
        // with LineWidth added last and not multiplied. Equal styles under Equals give equal
        // hashes because both use the same fields.
        int result = unchecked(17 * 23);
        result = (result + this.Title.GetHashCode()) * 23;
        result = (result + this.PrimaryColor.GetHashCode()) * 23;
        result = (result + this.SecondaryColor.GetHashCode()) * 23;
        result = ((result + this.OutlineColor.GetHashCode()) * 23) + this.LineWidth.GetHashCode();
        return result;
    }

    public override bool Equals(object obj)
    {
        if (obj == null || !(obj is ColorStyle))
        {
            return false;
        }

        var other = obj as ColorStyle;
        if (other.Title != this.Title || this.PrimaryColor != other.PrimaryColor ||
            this.SecondaryColor != other.SecondaryColor || this.OutlineColor != other.OutlineColor)
        {
            return false;
        }

        return this.LineWidth == other.LineWidth;
    }
}
