/*
 * Holds a named set of foreground, background and border colors plus a line thickness, with value
 * equality over all five fields and XML output. WriteXml passes a private StyleWriter, carrying
 * the writer and this instance, to XmlHelper.WriteElement. Its WriteElement callback writes the
 * label and then nests a second element whose attributes come from WriteStyleAttributes. All
 * element names, attribute names and the color format come from ResourceStringTable.
 */
using System;
using System.Drawing;
using System.Xml;
internal sealed class ColorStyle
{
    public string Label;

    public System.Drawing.Color Foreground;

    public System.Drawing.Color Background;

    public System.Drawing.Color Border;

    public float Thickness;

    public void WriteXml(System.Xml.XmlWriter writer)
    {
        ColorStyle.StyleWriter styleWriter = new ColorStyle.StyleWriter();
        styleWriter.Writer = writer;
        styleWriter.Owner = this;
        XmlHelper.WriteElement(styleWriter.Writer, ResourceStringTable.GetString(1402982027), new System.Action(styleWriter.WriteElement));
    }

    public override int GetHashCode()
    {
        // The seed is 17*23 = 391, and each field is added and then multiplied by 23, so field
        // order changes the result. Label must be non-null here.
        int hash = unchecked(17 * 23);
        hash = (hash + Label.GetHashCode()) * 23;
        hash = (hash + Foreground.GetHashCode()) * 23;
        hash = (hash + Background.GetHashCode()) * 23;
        hash = (hash + Border.GetHashCode()) * 23;
        return hash + Thickness.GetHashCode();
    }

    public override bool Equals(object obj)
    {
        if (obj == null || !(obj is ColorStyle))
        {
            return false;
        }
        ColorStyle other = obj as ColorStyle;
        // Compares the same five fields that GetHashCode mixes, so equal styles get equal hashes.
        // A NaN Thickness fails float == even against itself.
        if (other.Label == Label && Foreground == other.Foreground && Background == other.Background && Border == other.Border)
        {
            return Thickness == other.Thickness;
        }
        return false;
    }

    private sealed class StyleWriter
    {
        public System.Xml.XmlWriter Writer;

        public ColorStyle Owner;

        public System.Action Callback;

        internal void WriteElement()
        {
            Writer.WriteAttributeString(ResourceStringTable.GetString(1402978895), Owner.Label);
            // The nested-element callback is created on first use and reused afterwards.
            if (Callback == null)
            {
                Callback = new System.Action(WriteStyleAttributes);
            }
            XmlHelper.WriteElement(Writer, ResourceStringTable.GetString(1402982074), Callback);
        }

        internal void WriteStyleAttributes()
        {
            // Only R, G and B are formatted, with one shared format string, so no color's alpha is
            // written.
            Writer.WriteAttributeString(ResourceStringTable.GetString(1402982143), string.Format(ResourceStringTable.GetString(1402966643), (object)Owner.Foreground.R, (object)Owner.Foreground.G, (object)Owner.Foreground.B));
            Writer.WriteAttributeString(ResourceStringTable.GetString(1402897006), string.Format(ResourceStringTable.GetString(1402966643), (object)Owner.Background.R, (object)Owner.Background.G, (object)Owner.Background.B));
            Writer.WriteAttributeString(ResourceStringTable.GetString(1402982113), string.Format(ResourceStringTable.GetString(1402966643), (object)Owner.Border.R, (object)Owner.Border.G, (object)Owner.Border.B));
            Writer.WriteAttributeString(ResourceStringTable.GetString(1402897296), ResourceStringTable.GetString(1402897284));
            // Zero, negative and NaN thickness all fail this test, and then neither thickness
            // attribute is written.
            if (Owner.Thickness > 0f)
            {
                Writer.WriteAttributeString(ResourceStringTable.GetString(1402982080), Owner.Thickness.ToString((IFormatProvider)Culture.InvariantCulture2));
                Writer.WriteAttributeString(ResourceStringTable.GetString(1402982103), ResourceStringTable.GetString(1402958846));
            }
        }
    }
}
