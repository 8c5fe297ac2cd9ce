/*
 * Builds a shape from an XML element. The base receives a parsed point and an invariant-culture
 * double, an id attribute selects the LayerSettings from the supplied map, and a DataBlock is read
 * from the streams. ReleaseResources keeps the model, while ReleaseModel disposes it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Xml.Linq;
using System.Globalization;

internal sealed class SectionModel : BaseShape
{
    public LayerSettings model;
    public DataBlock reader;
    public int modelId;

    public SectionModel(List<System.IO.Stream> images, XElement element, Dictionary<int, LayerSettings> imagesById)
        : base(Point2D.Parse(element.Attribute(StringResolver.ResolveString(194121853)).Value), double.Parse(element.Attribute(StringResolver.ResolveString(194121834)).Value, CultureInfo.InvariantCulture))
    {
        modelId = int.Parse(element.Attribute(StringResolver.ResolveString(194121750)).Value);
        // Throws KeyNotFoundException if the id is not in imagesById.
        model = imagesById[modelId];
        reader = DataBlock.FromElement(images, element, StringResolver.ResolveString(194121732), StringResolver.ResolveString(194121951));
    }

    public void ReleaseModel()
    {
        // The model is cleared after disposal, so a later ReleaseResources skips it.
        model?.Dispose();
        model = null;
        Dispose();
    }

    public override void ReleaseResources()
    {
        model?.DisposeLayers();
        reader?.Close();
    }
}
