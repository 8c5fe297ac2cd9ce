/*
 * Describes a named drawing style with border, fill and text colors and a line width, compares and
 * hashes styles by all five fields, and writes one style as XML. WriteXml hands a context object's
 * WriteBody to XmlWriterExtensions.WriteElement; WriteBody writes the name attribute and a nested
 * element whose content WriteColors writes.
 */
using global::System;
using global::System.Xml;

internal sealed class ThemeStyle
{
    public string Name;

    public System.Drawing.Color BorderColor;

    public System.Drawing.Color FillColor;

    public System.Drawing.Color TextColor;

    public float LineWidth;

    public void WriteXml(System.Xml.XmlWriter writer)
    {
        global::ThemeStyle.StyleWriteContext context = new global::ThemeStyle.StyleWriteContext();
        context.Writer = writer;
        context.Style = this;
        global::XmlWriterExtensions.WriteElement(context.Writer, global::StringResolver.ResolveString(194119617), new global::System.Action(context.WriteBody));
    }

    public override int GetHashCode()
    {
        // Starts at 17 * 23 = 391 and folds in the fields in the order Equals checks them, each
        // step as (hash + fieldHash) * 23; a null Name throws NullReferenceException here.
        int hash = unchecked(17 * 23);
        hash = (hash + this.Name.GetHashCode()) * 23;
        hash = (hash + this.BorderColor.GetHashCode()) * 23;
        return ((hash + this.FillColor.GetHashCode()) * 23 + this.TextColor.GetHashCode()) * 23 + this.LineWidth.GetHashCode();
    }

    public override bool Equals(object obj)
    {
        if (obj == null || !(obj is global::ThemeStyle))
        {
            return false;
        }

        global::ThemeStyle other = obj as global::ThemeStyle;
        // String == compares ordinally and accepts null, so two styles that both have a null name
        // pass this check.
        if (!(other.Name == this.Name))
        {
            return false;
        }

        // System.Drawing.Color == also compares whether a color is a named or known color, so
        // Color.Red and Color.FromArgb(255, 0, 0) count as different here.
        if (this.BorderColor == other.BorderColor && this.FillColor == other.FillColor && this.TextColor == other.TextColor)
        {
            return this.LineWidth == other.LineWidth;
        }

        return false;
    }

    private sealed class StyleWriteContext
    {
        public global::System.Xml.XmlWriter Writer;
        public global::ThemeStyle Style;
        public global::System.Action WriteAction;

        internal void WriteBody()
        {
            this.Writer.WriteAttributeString(global::StringResolver.ResolveString(194120453), this.Style.Name);
            global::System.Xml.XmlWriter writer = this.Writer;
            string elementName = global::StringResolver.ResolveString(194119664);
            // The WriteColors delegate is created on first use and cached in WriteAction for any
            // later writes through this context.
            global::System.Action action = this.WriteAction;
            if (action == null)
            {
                action = new global::System.Action(this.WriteColors);
                this.WriteAction = action;
            }

            global::XmlWriterExtensions.WriteElement(writer, elementName, action);
        }

        internal void WriteColors()
        {
            // Only R, G and B go through the shared format string; the alpha channel is never
            // written.
            this.Writer.WriteAttributeString(global::StringResolver.ResolveString(194119605), string.Format(global::StringResolver.ResolveString(194140985), this.Style.BorderColor.R, this.Style.BorderColor.G, this.Style.BorderColor.B));

            this.Writer.WriteAttributeString(global::StringResolver.ResolveString(194202404), string.Format(global::StringResolver.ResolveString(194140985), this.Style.FillColor.R, this.Style.FillColor.G, this.Style.FillColor.B));

            this.Writer.WriteAttributeString(global::StringResolver.ResolveString(194119595), string.Format(global::StringResolver.ResolveString(194140985), this.Style.TextColor.R, this.Style.TextColor.G, this.Style.TextColor.B));

            this.Writer.WriteAttributeString(global::StringResolver.ResolveString(194202330), global::StringResolver.ResolveString(194202318));

            // A width of zero, a negative width or NaN fails this test and leaves out both
            // width-related attributes.
            if (this.Style.LineWidth > 0f)
            {
                this.Writer.WriteAttributeString(global::StringResolver.ResolveString(194119562), this.Style.LineWidth.ToString(global::Culture.Invariant));
                this.Writer.WriteAttributeString(global::StringResolver.ResolveString(194119581), global::StringResolver.ResolveString(194165428));
            }
        }
    }
}
