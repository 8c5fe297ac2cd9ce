/*
 * Groups several small helpers. A comparer orders import items, putting those with no target last,
 * and an element type gets its name from a resolved string. A bundle builds data layers plus
 * section, note and figure lists from an XML element, then disposes and releases them together. A
 * writer collects element XML under one document root, a view reads fixed-size records out of a
 * memory stream's buffer, and a validator checks string values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

internal struct ItemOrderComparer : IComparer<ImportItem>
{
  public int Compare(ImportItem x, ImportItem y)
  {
    if (x == null)
      return 0;
    if (y == null)
      return 0;
    // Items without a Target sort after those with one, and two such items compare equal; items
    // with targets sort ascending by Source.Info.Order.
    if (x.Target == null)
      return y.Target != null ? 1 : 0;
    if (y.Target == null)
      return -1;
    return x.Source.Info.Order.CompareTo(y.Source.Info.Order);
  }
}


internal sealed class PluginElement : HashedFileElement
{
  public override string ElementName
  {
    get { return StringResolver.ResolveString(194166686); }
  }

  public override System.Xml.Linq.XElement ToXml()
  {
    return base.ToXml();
  }
}

internal sealed class ViewerBundle : IDisposable
{
  public DataBlock primaryLayer;

  public DataBlock secondaryLayer;

  public ResourceHandle ownedResource;

  public List<SectionInfo> sections = new List<SectionInfo>();

  public List<LinkedPairElement> notes = new List<LinkedPairElement>();

  public List<FigureInfo> figures = new List<FigureInfo>();

  public ViewerBundle(System.Xml.Linq.XElement topElement, List<System.IO.Stream> streams, Dictionary<string, System.IO.Stream> nameMap)
  {
    primaryLayer = DataBlock.FromElement(streams, topElement, "SSuperData", "SSuperDataInternal");
    secondaryLayer = DataBlock.FromElement(streams, topElement, "SPointData", "SPointDataInternal");
    foreach (System.Xml.Linq.XElement item in topElement.Element("BufferLayers").Elements("Buffer"))
    {
      SectionInfo section = new SectionInfo(streams, item);
      sections.Add(section);
    }
    foreach (System.Xml.Linq.XElement item2 in topElement.Element("InstanceLayers").Elements("Buffer"))
    {
      LinkedPairElement note = new LinkedPairElement(streams, item2);
      notes.Add(note);
    }
    foreach (System.Xml.Linq.XElement item3 in topElement.Element("Textures").Elements("Buffer"))
    {
      // Each texture's "source" attribute must be a key in nameMap; a missing key makes the
      // indexer throw KeyNotFoundException.
      FigureInfo figure = new FigureInfo(streams, item3, nameMap[item3.Attribute("source").Value]);
      figures.Add(figure);
    }
  }

  public void ApplyTo(BoundingBox2 bounds)
  {
    foreach (SectionInfo item in sections)
    {
      item.UpdateOutsideFlag(bounds);
    }
    foreach (LinkedPairElement item2 in notes)
    {
      item2.UpdateOutsideFlag(bounds);
    }
    foreach (FigureInfo item3 in figures)
    {
      item3.UpdateOutsideFlag(bounds);
    }
  }

  /// <summary>
  /// Disposes the owned resource and every child, then empties the lists before calling
  /// ReleaseResources. Its loops then find nothing, so only the two layers are closed there.
  /// </summary>
  public void Dispose()
  {
    ownedResource?.Dispose();
    ownedResource = null;
    foreach (SectionInfo item in sections)
    {
      item.Dispose();
    }
    sections.Clear();
    foreach (LinkedPairElement item2 in notes)
    {
      item2.Dispose();
    }
    notes.Clear();
    foreach (FigureInfo item3 in figures)
    {
      item3.Dispose();
    }
    figures.Clear();
    ReleaseResources();
  }

  public void ReleaseResources()
  {
    primaryLayer?.Close();
    secondaryLayer?.Close();
    foreach (SectionInfo item in sections)
    {
      item.ReleaseResources();
    }
    foreach (LinkedPairElement item2 in notes)
    {
      item2.ReleaseResources();
    }
    foreach (FigureInfo item3 in figures)
    {
      item3.ReleaseResources();
    }
  }
}


internal sealed class XmlDocumentWriter : INavigationHandler
{
  private readonly System.Xml.Linq.XElement rootElement;

  private readonly System.Xml.Linq.XDocument document = new System.Xml.Linq.XDocument(new System.Xml.Linq.XDeclaration("1.0", "utf-8", "yes"));

  public System.Xml.Linq.XDocument GetDocument()
  {
    return document;
  }

  public XmlDocumentWriter(PlacedElement element)
  {
    rootElement = element.ToXml();
    // The element's XML becomes the document root; AddNode appends later nodes' XML as its
    // children.
    GetDocument().Add(rootElement);
  }

  public void AddNode(IElementNode node)
  {
    rootElement.Add(node.ToXml());
  }

  public void Navigate(string message)
  {
    throw new NotSupportedException();
  }
}

/// <summary>
/// bytes and records share offset 0, so the stream's byte array is read through records as
/// RecordStruct values; offset and Count are counted in records, not bytes.
/// </summary>
[StructLayout(LayoutKind.Explicit, Pack = 2)]
internal sealed class UnionBuffer
{
  [FieldOffset(0)]
  private byte[] bytes;

  [FieldOffset(0)]
  private NativeStructs.RecordStruct[] records;

  [FieldOffset(8)]
  private readonly int offset;

  [FieldOffset(12)]
  public readonly int Count;

  public NativeStructs.RecordStruct this[int index]
  {
    get
    {
      if (index >= Count || index < 0)
      {
        throw new IndexOutOfRangeException(string.Format("The index {0} must be lesser than {1} and not negative", index, Count - 1));
      }
      return records[offset + index];
    }
  }

  public NativeStructs.RecordStruct this[uint index]
  {
    get
    {
      if (index >= Count)
      {
        throw new IndexOutOfRangeException(string.Format("The index {0} must be lesser than {1} and not negative", index, Count - 1));
      }
      return this[(int)index];
    }
  }

  public UnionBuffer(in MemoryStream memoryStream)
  {
    records = null;
    bytes = memoryStream?.GetBuffer() ?? new byte[0];
    // Count is the stream length divided by the record size, rounded down; with a 16-byte record,
    // a 100-byte stream gives Count 6 and leaves 4 bytes unreachable.
    Count = (int)((memoryStream?.Length ?? 0) / Marshal.SizeOf<NativeStructs.RecordStruct>());
  }

  public UnionBuffer(in MemoryStream memoryStream, int offset, int size)
  {
    records = null;
    bytes = memoryStream?.GetBuffer() ?? new byte[0];
    // The byte offset and size are converted to whole records, dropping any remainder; a null
    // stream gives an empty buffer with Count 0.
    this.offset = offset / Marshal.SizeOf<NativeStructs.RecordStruct>();
    Count = size / Marshal.SizeOf<NativeStructs.RecordStruct>();
  }
}

internal sealed class ValueChangeFilter : ValidatorBase<Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_PropertyChanges>
{
  private static bool IsValueFilled(Calbedex.Plugins.Core.Client.Shared.Models.KeyValueRpc_IdObject item)
  {
    bool result = true;
    // Only string values are checked, and they must be non-empty; any other value, including null,
    // counts as filled.
    if (item.Value is string text)
    {
      result = result && !StringChecks.IsNullOrEmpty(text);
    }
    return result;
  }
}
