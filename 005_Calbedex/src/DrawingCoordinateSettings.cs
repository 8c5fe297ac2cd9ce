/*
 * Snapshot settings item that checks its name and size on construction and writes them, with the
 * zoom and its component modifiers, to XML. The name must end with the base's standard postfix,
 * width and height must be at least 1, and zoom must not be negative; any violation throws
 * ArgumentException. ValidateItem admits only ComponentModel2 modifiers, which lets ToXElement
 * cast every modifier to that type.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

internal sealed class DrawingCoordinateSettings : FileBackedItem
{
    private readonly int _width;
    private readonly int _height;
    private readonly double _zoom;

    public DrawingCoordinateSettings(string name, int width, int height, double zoom) : base(name)
    {
        if (!name.EndsWith(StandardNamePostfix))
        {
            throw new ArgumentException("Viewpoint name does not end with standard postfix");
        }

        if (width < 1)
        {
            throw new ArgumentException($"{nameof(width)} must be at least 1, but was {width}");
        }

        if (height < 1)
        {
            throw new ArgumentException("height must be at least 1");
        }

        if (zoom < 0.0)
        {
            throw new ArgumentException("Zoom must be at positive");
        }
        _width = width;
        _height = height;
        _zoom = zoom;

    }

    public override string GetTypeName() => "Snapshot";

    public override void ValidateItem(ModelBase modelModifier)
    {
        if (!(modelModifier is ComponentModel2))
        {
            throw new InvalidCastException($"{nameof(DrawingCoordinateSettings)} only supports {typeof(ComponentModel2)}, but was {modelModifier.GetType().Name}");
        }

        base.ValidateItem(modelModifier);
    }

    public override XElement ToXElement()
    {
        XElement element = base.ToXElement();
        element.SetAttributeValue("width", _width);
        element.SetAttributeValue("height", _height);
        // The round-trip "R" format with invariant culture keeps the exact double and a dot
        // separator, so 0.1 is written as "0.1" in any locale.
        element.SetAttributeValue("zoom", _zoom.ToString("R", CultureInfo.InvariantCulture));
        foreach (var item in GetModifiers().Cast<ComponentModel2>())
        {
            element.Add(item.ToXElement());
        }

        return element;
    }
}
