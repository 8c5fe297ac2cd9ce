/*
 * Shape element read from XML that loads two data blocks from the supplied resource streams, plus
 * a load order from its attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.IO;

internal sealed class LinkedPairElement : BaseShape
{
    public DataBlock Primary;
    public DataBlock Secondary;
    public uint Order;

    public LinkedPairElement(List<Stream> resourceFiles, XElement element) : base(element, true)
    {
        Primary = DataBlock.FromElement(resourceFiles, element, "Center", "CenterLocation");
        Secondary = DataBlock.FromElement(resourceFiles, element, "Reference", "ReferenceVector");
        // A missing LoadIndex attribute gives 0; a value that is not an unsigned integer makes
        // uint.Parse throw.
        Order = uint.Parse(element.Attribute("LoadIndex")?.Value ?? "0");
    }

    /// <summary>
    /// The null checks allow for blocks that were never loaded.
    /// </summary>
    public override void ReleaseResources()
    {
        Primary?.Close();
        Secondary?.Close();
    }
}
