/*
 * Unpacks a model package from a zip archive, loads its parts from an XML index and binary data
 * files, and decides per frame which parts are culled, hit by a segment, ranked, or have their
 * resources released. ExtractArchive writes the index and data files under a work prefix, undoes
 * delta coding and four-way interleaving where an entry is marked, then renames them to the target
 * prefix. LoadParts walks the index tree depth-first so child translations add to parent ones, and
 * ValidateFileSizes checks each data file is long enough for its blocks. At runtime ApplyMasks
 * fills the Any* flags that the cull methods and UpdateSortKey read, and ReleaseUnused trims the
 * shared static TotalMemoryKb counter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

/// <summary>
/// One loaded part: world transform, bounding sphere and optional box, per-material colours, the
/// binary blocks it draws from, and per-frame visibility state written by the cull and mask
/// methods.
/// </summary>
internal sealed class ModelPart
{
    /// <summary>
    /// Incremented by CullWithFrustum when the part's box is classified fully outside the frustum.
    /// </summary>
    public static int OutsideCount;
    /// <summary>
    /// Incremented by CullWithFrustum when the part was already culled before its box was
    /// classified, by mask, sphere, clip plane or clip box.
    /// </summary>
    public static int CulledCount;
    /// <summary>
    /// Sum of GetDataSize()/1024 over parts that hold a Resource; changed with Interlocked, and
    /// ReleaseUnused compares it with its limit.
    /// </summary>
    public static int TotalMemoryKb;

    public Matrix4 Transform;
    /// <summary>
    /// Bounding sphere used for culling, segment tests and the sort key; LoadPart sets it only when
    /// the geometry element carries the centre attribute.
    /// </summary>
    public SphereQuery Volume;
    /// <summary>
    /// World-space box; null when the index gave no corners, and every test then skips the box
    /// check.
    /// </summary>
    public BoundingBox Bounds;
    public bool IsTransparent;
    /// <summary>
    /// Holds one RGBA entry per material: RGB from a 0–255 triple divided by 255, opacity in W.
    /// </summary>
    public Obstacle[] Spheres;
    /// <summary>
    /// Second per-material colour, scaled so its length never exceeds 1.
    /// </summary>
    public Vector32[] Colors;
    public int Index;
    public BinaryDataBlock PrimaryBlock;
    public BinaryDataBlock SecondaryBlock;
    public BinaryDataBlock HeadBlock;
    public BinaryDataBlock TailBlock;
    public DisposableHandle Resource;
    /// <summary>
    /// A part with no Key and no nonzero mask value is hidden when the cull methods get
    /// hideUnmarked; having a value adds 50 to SortKey.
    /// </summary>
    public int? Key;
    /// <summary>
    /// Added to each face index before it looks up the value table in ApplyMasks; LoadPart sets it
    /// to 0.
    /// </summary>
    public int MaskOffset;
    /// <summary>
    /// Required by GetKind for both kinds, so a part without faces throws when its size or kind is
    /// asked for.
    /// </summary>
    public int[] FaceIndices;
    public IndexPair? Anchor;
    /// <summary>
    /// Sub-ranges with their own boxes, in document order; CullWithFrustum merges adjacent visible
    /// ones and IntersectRay tests them in order.
    /// </summary>
    public List<SubRegion> Zones;
    public bool AnyMaskSet;
    public bool AnyMaskClear;
    /// <summary>
    /// For geometry parts read directly (default -0.001); for mesh parts the size attribute squared
    /// times 0.01.
    /// </summary>
    public float Weight;
    public bool IsCulled;
    public bool IsPartiallyVisible;
    /// <summary>
    /// Flat start/end pairs of visible zone ranges set by CullWithFrustum; left null when the box
    /// is fully inside, there are no zones, or the single merged span covers the whole HeadBlock
    /// range.
    /// </summary>
    public int[] RangePairs;
    public double SortKey;
    public bool IsEnabled;
    /// <summary>
    /// Overwritten by LoadPart from the primary block's attribute or a fixed default.
    /// </summary>
    public int Resolution = 16;
    /// <summary>
    /// The four mask flags start true so a part counts as marked until ApplyMasks has run.
    /// </summary>
    public bool AnyNonZero = true;
    public bool AnyZero = true;
    public bool IsPreferred = true;
    public Frustum.Visibility2 CullMode = Frustum.Visibility2.Outside;

    /// <summary>
    /// Throws when Spheres is empty, which happens if materials exist but none carries the colour
    /// attribute.
    /// </summary>
    public Vector32 GetFirstSphereCenter()
    {
        return Spheres[0].Xyz;
    }

    public Vector32 GetFirstColor()
    {
        return Colors[0];
    }

    public float GetFirstRadius()
    {
        return Spheres[0].W;
    }

    /// <summary>
    /// Copies source from its current position to a new file, overwriting any file already at path.
    /// </summary>
    private static void WriteStream(string path, Stream source)
    {
        using (FileStream file = File.Create(path))
        {
            source.CopyTo(file);
            file.Flush();
        }
    }

    /// <summary>
    /// Undoes delta coding with a running sum: stored shorts 5, 2, -1 become 5, 7, 6. The sum
    /// carries over between 4096-byte chunks, and the short case truncates it to 16 bits so
    /// wrap-around matches 16-bit deltas. A trailing byte that does not fill a whole value is
    /// written unchanged.
    /// </summary>
    private static void DecodeDeltas(Stream input, Stream output, bool asShorts)
    {
        BufferView buffer = new BufferView { Bytes = new byte[4096] };
        int read = 1;
        int sum = 0;
        // These are the same array object as Bytes through BufferView's overlapping fields, so the
        // sums written through them are what the Write call sends out.
        short[] shorts = buffer.Shorts;
        int[] ints = buffer.Ints;
        while (read > 0)
        {
            read = 0;
            // Keeps reading until the buffer is full or Read returns 0, because a single Read may
            // return fewer bytes; a full buffer keeps values aligned across chunks.
            for (int n = 1; n > 0 && read < buffer.Bytes.Length; read += n)
            {
                n = input.Read(buffer.Bytes, read, buffer.Bytes.Length - read);
            }
            if (asShorts)
            {
                for (int count = read / 2, i = 0; i < count; i++)
                {
                    sum += shorts[i];
                    shorts[i] = (short)sum;
                }
            }
            else
            {
                for (int count = read / 4, i = 0; i < count; i++)
                {
                    sum += ints[i];
                    ints[i] = sum;
                }
            }
            // The loop ends only after a read of zero bytes, so the last pass writes nothing.
            output.Write(buffer.Bytes, 0, read);
        }
    }

    /// <summary>
    /// Rewrites the file so the four quarters, taken as short streams, are interleaved: output
    /// short 4j+k is short j of quarter k. With shorts A0..A7 the quarters start at A0, A2, A4, A6,
    /// so the output is A0 A2 A4 A6 A1 A3 A5 A7. The source is first renamed aside, read through
    /// four handles, then deleted.
    /// </summary>
    private static void Interleave(string path)
    {
        string sourcePath = path + StringResolver.ResolveString(194125747);
        File.Move(path, sourcePath);
        using (Stream output = File.Create(path))
        {
            Stream[] inputs = new Stream[4];
            BufferView[] buffers = new BufferView[4];
            for (int i = 0; i < 4; i++)
            {
                inputs[i] = File.OpenRead(sourcePath);
                // Each handle starts at its quarter of the file; the product is computed in long
                // before dividing by 4.
                inputs[i].Seek(inputs[i].Length * i / 4L, SeekOrigin.Begin);
                buffers[i] = new BufferView { Bytes = new byte[4096] };
            }
            BufferView combined = new BufferView { Bytes = new byte[16384] };
            int read = 1;
            while (read > 0)
            {
                for (int i = 0; i < 4; i++)
                {
                    // The byte count used below comes from the fourth reader, and the loop stops
                    // once that reader returns 0.
                    read = inputs[i].Read(buffers[i].Bytes, 0, buffers[i].Bytes.Length);
                }
                int target = 0;
                for (int count = read / 2, j = 0; j < count; j++)
                {
                    for (int k = 0; k < 4; k++)
                    {
                        combined.Shorts[target++] = buffers[k].Shorts[j];
                    }
                }
                // Four input chunks of read bytes each produce read*4 output bytes.
                output.Write(combined.Bytes, 0, read * 4);
            }
            foreach (Stream input in inputs)
            {
                input.Dispose();
            }
        }
        File.Delete(sourcePath);
    }

    /// <summary>
    /// Writes the index and data files of an archive under a work prefix, then renames each one to
    /// the target prefix. When archivePath is a zip per ZipExtractor, every file goes through the
    /// callback (archive, target path, entry name); otherwise entries are read from the opened
    /// ZipArchive. Each name recorded in extractedFiles carries a four-character suffix that the
    /// final rename strips.
    /// </summary>
    public static void ExtractArchive(string archivePath, string targetPrefix, string workPrefix, Action<string, string, string> extractFile, bool parallel)
    {
        string prefix = workPrefix;
        bool isPackaged = ZipExtractor.IsZipFile(archivePath);
        // With no callback given, files are extracted by ZipExtractor.ExtractFile.
        Action<string, string, string> reporter = extractFile ?? ((source, target, entryName) => ZipExtractor.ExtractFile(source, target, entryName));
        List<string> extractedFiles = new List<string>();
        ZipArchive archive = null;
        // Without a work prefix, files are written beside their final names and only lose the
        // suffix on rename.
        if (prefix == null)
        {
            prefix = targetPrefix;
        }

        using (Stream stream = File.OpenRead(archivePath))
        {
            archive = new ZipArchive(stream, ZipArchiveMode.Read, false);
            if (isPackaged)
            {
                reporter(archivePath, prefix + StringResolver.ResolveString(194118968), StringResolver.ResolveString(194123418));
                extractedFiles.Add(prefix + StringResolver.ResolveString(194118968));
            }
            else
            {
                using (Stream entryStream = archive.GetEntry(StringResolver.ResolveString(194123418)).Open())
                {
                    WriteStream(prefix + StringResolver.ResolveString(194118968), entryStream);
                    extractedFiles.Add(prefix + StringResolver.ResolveString(194118968));
                }
            }

            // The index is parsed from the copy just written, not from the archive stream.
            XDocument document;
            using (FileStream indexStream = File.OpenRead(prefix + StringResolver.ResolveString(194118968)))
            {
                document = XDocument.Load(indexStream);
            }

            List<XElement> entries = document.Element(StringResolver.ResolveString(194125137)).Elements(StringResolver.ResolveString(194123448)).ToList();
            // An index that lists no data entries falls back to one fixed entry.
            if (entries.Count < 1)
            {
                if (isPackaged)
                {
                    reporter(archivePath, prefix + StringResolver.ResolveString(194118959), StringResolver.ResolveString(194118878));
                    extractedFiles.Add(prefix + StringResolver.ResolveString(194118959));
                }
                else
                {
                    using (Stream entryStream = archive.GetEntry(StringResolver.ResolveString(194118878)).Open())
                    {
                        WriteStream(prefix + StringResolver.ResolveString(194118959), entryStream);
                        extractedFiles.Add(prefix + StringResolver.ResolveString(194118959));
                    }
                }
            }
            else if (isPackaged & parallel)
            {
                Parallel.ForEach(entries, ExtractEntry);
            }
            else
            {
                foreach (XElement entry in entries)
                {
                    ExtractEntry(entry);
                }
            }
        }

        // Renames happen after the archive stream is closed. A name such as work/a.ext plus a
        // four-character suffix becomes out/a.ext; Replace swaps every occurrence of prefix in the
        // path, not only the leading one.
        foreach (string file in extractedFiles)
        {
            string finalPath = file.Substring(0, file.Length - 4).Replace(prefix, targetPrefix);
            // File.Move without an overwrite flag throws if the destination exists, so an older
            // file is deleted first.
            if (File.Exists(finalPath))
            {
                File.Delete(finalPath);
            }
            File.Move(file, finalPath);
        }

        // Extracts one data entry; it may run on several threads at once under Parallel.ForEach.
        void ExtractEntry(XElement entry)
        {
            string entryName = entry.Attribute(StringResolver.ResolveString(194123706)).Value;
            // If both delta attributes are present the data is decoded as shorts.
            bool deltaShorts = entry.Attribute(StringResolver.ResolveString(194123344)) != null;
            bool deltaInts = entry.Attribute(StringResolver.ResolveString(194123334)) != null;
            // The target name keeps only the entry's extension, so two entries with the same
            // extension map to the same file.
            string target = prefix + Path.GetExtension(entryName) + StringResolver.ResolveString(194118936);
            // Registered under a lock before writing because parallel calls share the list; the
            // name is recorded even if extraction then fails.
            lock (extractedFiles)
            {
                extractedFiles.Add(target);
            }

            if (isPackaged)
            {
                if (deltaShorts | deltaInts)
                {
                    // The callback writes to a temporary file that is then decoded into the
                    // target; the temporary file is deleted afterwards and delete errors are
                    // ignored.
                    string tempPath = target + StringResolver.ResolveString(194124145);
                    try
                    {
                        reporter(archivePath, tempPath, entryName);
                        using (Stream output = new FileStream(target, FileMode.Create, FileAccess.Write))
                        using (Stream input = new FileStream(tempPath, FileMode.Open, FileAccess.Read))
                        {
                            DecodeDeltas(input, output, deltaShorts);
                        }
                    }
                    finally
                    {
                        try
                        {
                            File.Delete(tempPath);
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    reporter(archivePath, target, entryName);
                }
            }
            else
            {
                using (Stream input = archive.GetEntry(entryName).Open())
                {
                    if (deltaShorts | deltaInts)
                    {
                        using (Stream output = File.Create(target))
                        {
                            DecodeDeltas(input, output, deltaShorts);
                        }
                    }
                    else
                    {
                        WriteStream(target, input);
                    }
                }
            }

            // Interleaving runs after delta decoding, so it rearranges the decoded values.
            if (entry.Attribute(StringResolver.ResolveString(194118931)) != null)
            {
                Interleave(target);
            }
        }
    }

    /// <summary>
    /// True when one fixed file exists and either a second fixed file or all three files of an
    /// alternative set exist beside it.
    /// </summary>
    public static bool IsValidPackage(string path)
    {
        if (!File.Exists(path + StringResolver.ResolveString(194118861)))
        {
            return false;
        }
        if (File.Exists(path + StringResolver.ResolveString(194124288)))
        {
            return true;
        }
        return File.Exists(path + StringResolver.ResolveString(194118848))
            && File.Exists(path + StringResolver.ResolveString(194118907))
            && File.Exists(path + StringResolver.ResolveString(194118894));
    }

    /// <summary>
    /// Keeps, per data file, the block that ends farthest and throws if the file is shorter. Blocks
    /// at offset 0 of 100 bytes and offset 64 of 64 bytes in one file keep the second, so the file
    /// must hold at least 128 bytes. GetKind throws for a part with an invalid block combination.
    /// </summary>
    public static void ValidateFileSizes(IEnumerable<ModelPart> parts)
    {
        FileIndex index;
        index.Entries = new Dictionary<string, BinaryDataBlock>();
        foreach (ModelPart part in parts)
        {
            PartKind kind = part.GetKind();
            if (kind == PartKind.Indexed)
            {
                RegisterBlock(part.HeadBlock, ref index);
            }
            if (kind == PartKind.Paletted)
            {
                RegisterBlock(part.TailBlock, ref index);
            }
            RegisterBlock(part.PrimaryBlock, ref index);
            RegisterBlock(part.SecondaryBlock, ref index);
        }

        foreach (BinaryDataBlock block in index.Entries.Values)
        {
            int required = block.Offset + block.GetByteSize();
            long length = new FileInfo(block.FilePath).Length;
            if (length < required)
            {
                throw new Exception(string.Format(StringResolver.ResolveString(194118881), block.FilePath, required, length));
            }
        }
    }

    /// <summary>
    /// Reads the index and returns the parts of all top-level elements, each followed by its
    /// descendants in depth-first order.
    /// </summary>
    public static IEnumerable<ModelPart> LoadParts(string indexPath, string dataPath, Vector33 origin)
    {
        XDocument document;
        using (FileStream stream = File.OpenRead(indexPath))
        {
            document = XDocument.Load(stream);
        }

        XElement root = document.Element(StringResolver.ResolveString(194125137));
        List<string> dataFiles = new List<string>();
        // An existing dataPath is the only data file; otherwise its last four characters are
        // dropped and each index entry's extension is appended, matching the names ExtractArchive
        // leaves after renaming.
        if (File.Exists(dataPath))
        {
            dataFiles.Add(dataPath);
        }
        else
        {
            string baseName = dataPath.Substring(0, dataPath.Length - 4);
            dataFiles.AddRange(root.Elements(StringResolver.ResolveString(194123448))
                .Select(entry => baseName + Path.GetExtension(entry.Attribute(StringResolver.ResolveString(194123706)).Value)));
        }

        // The root must carry a fixed attribute whose lower-cased value equals a fixed string.
        if (root == null || root.Attribute(StringResolver.ResolveString(194118734)) == null || root.Attribute(StringResolver.ResolveString(194118734)).Value.ToLower() != StringResolver.ResolveString(194124979))
        {
            throw new Exception(StringResolver.ResolveString(194118780));
        }

        // When set, each part with a box gets a transform built from that box rather than from the
        // centre and scale attributes.
        bool useBoundsTransform = root.Attribute(StringResolver.ResolveString(194122178))?.Value == StringResolver.ResolveString(194124044);
        List<ModelPart> parts = new List<ModelPart>();
        foreach (XElement element in root.Elements(StringResolver.ResolveString(194118757)))
        {
            LoadPart(element, dataFiles, origin, parts, useBoundsTransform);
        }
        return parts;
    }

    /// <summary>
    /// Returns fallback when the attribute is absent; otherwise Vector33.Parse reads its value.
    /// </summary>
    private static Vector33 ReadVector(XElement element, string name, Vector33 fallback)
    {
        if (element.Attribute(name) == null)
        {
            return fallback;
        }
        return Vector33.Parse(element.Attribute(name).Value);
    }

    /// <summary>
    /// Parsed with the invariant culture, so '.' is the decimal separator whatever the system
    /// locale.
    /// </summary>
    private static double ReadDouble(XElement element, string name, double fallback)
    {
        if (element.Attribute(name) == null)
        {
            return fallback;
        }
        return double.Parse(element.Attribute(name).Value, CultureInfo.InvariantCulture);
    }

    private static float ReadFloat(XElement element, string name, float fallback)
    {
        if (element.Attribute(name) == null)
        {
            return fallback;
        }
        return float.Parse(element.Attribute(name).Value, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Only a translation is read, and it is zero when the transform element or its attribute is
    /// missing.
    /// </summary>
    private static Vector33 ReadTranslation(XElement element)
    {
        XElement transform = element.Element(StringResolver.ResolveString(194118681));
        if (transform != null)
        {
            Vector33 translation = Vector33.Zero();
            if (transform.Attribute(StringResolver.ResolveString(194118662)) != null)
            {
                translation = Vector33.Parse(transform.Attribute(StringResolver.ResolveString(194118662)).Value);
            }
            return translation;
        }
        return Vector33.Zero();
    }

    /// <summary>
    /// Builds a world box from two corner attributes. All eight corner combinations go through Min
    /// and Max, so the two attributes need not be ordered per axis. Corners (1,5,0) and (3,2,4)
    /// with origin (10,0,0) give min (11,2,0) and max (13,5,4).
    /// </summary>
    private static BoundingBox ComputeBounds(XElement element, Vector33 origin)
    {
        Vector33[] corners = new Vector33[]
        {
            ReadVector(element, StringResolver.ResolveString(194121779), Vector33.Zero()),
            ReadVector(element, StringResolver.ResolveString(194121767), Vector33.Zero())
        };
        Vector33 min = origin + corners[0];
        Vector33 max = min;
        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                for (int k = 0; k < 2; k++)
                {
                    Vector33 corner = origin + new Vector33(corners[i].X, corners[j].Y, corners[k].Z);
                    min = Vector33.Min(min, corner);
                    max = Vector33.Max(max, corner);
                }
            }
        }
        return new BoundingBox { Min = min.ToVector32(), Max = max.ToVector32() };
    }

    /// <summary>
    /// Values must be separated by exactly one space or comma; "1, 2" yields an empty item and
    /// int.Parse throws.
    /// </summary>
    private static int[] ParseIntList(string value)
    {
        return value.Split(new char[] { ' ', ',' }).Select(item => int.Parse(item)).ToArray();
    }

    /// <summary>
    /// Builds at most one part from an element and then recurses into its children with the
    /// accumulated origin. An element with a geometry child takes materials, zones, an anchor and a
    /// head block; one with only a mesh child takes a tail block of at most 256 entries. Both then
    /// read the primary block, faces, sphere, box and transform from that child. An element with
    /// neither adds no part but still passes its translation on.
    /// </summary>
    private static void LoadPart(XElement element, List<string> dataFiles, Vector33 parentOrigin, List<ModelPart> parts, bool useBoundsTransform)
    {
        Vector33 origin = parentOrigin + ReadTranslation(element);
        XElement mesh = element.Element(StringResolver.ResolveString(194118695));
        XElement geometry = element.Element(StringResolver.ResolveString(194119634));

        ModelPart part = null;
        if (mesh != null || geometry != null)
        {
            part = new ModelPart();
            part.Transform = Matrix4.CreateTranslation(origin.ToVector32());
            part.IsTransparent = false;
            part.MaskOffset = 0;
        }

        if (geometry != null)
        {
            IEnumerable<XElement> materials = element.Elements(StringResolver.ResolveString(194119617));
            // Elements never returns null, so the count decides; with no materials the part gets
            // one grey opaque entry and one zero colour.
            if (materials != null && materials.Count() > 0)
            {
                List<Obstacle> spheres = new List<Obstacle>();
                List<Vector32> colors = new List<Vector32>();
                foreach (XElement material in materials)
                {
                    XElement appearance = material.Element(StringResolver.ResolveString(194119664));
                    float opacity = 1f;
                    XAttribute transparentAttribute = appearance.Attribute(StringResolver.ResolveString(194119581));
                    XAttribute transparencyAttribute = appearance.Attribute(StringResolver.ResolveString(194119562));
                    // Opacity comes from the transparency value only when the transparent flag
                    // equals a fixed string: transparency 0.25 gives opacity 0.75.
                    if (transparentAttribute != null && transparentAttribute.Value.ToLower() == StringResolver.ResolveString(194124979) && transparencyAttribute != null)
                    {
                        opacity = 1f - float.Parse(transparencyAttribute.Value, CultureInfo.InvariantCulture);
                    }
                    // Any material below 0.995 opacity makes the whole part transparent; 0.996
                    // still counts as opaque.
                    part.IsTransparent |= opacity < 0.995f;

                    if (appearance.Attribute(StringResolver.ResolveString(194119605)) != null)
                    {
                        int[] rgb = ParseIntList(appearance.Attribute(StringResolver.ResolveString(194119605)).Value);
                        spheres.Add(new Obstacle(rgb[0] / 255f, rgb[1] / 255f, rgb[2] / 255f, opacity));
                    }

                    if (appearance.Attribute(StringResolver.ResolveString(194119595)) != null)
                    {
                        int[] rgb = ParseIntList(appearance.Attribute(StringResolver.ResolveString(194119595)).Value);
                        Vector32 color = new Vector32(rgb[0] / 255f, rgb[1] / 255f, rgb[2] / 255f);
                        // Bright colours are normalised: (255,255,255) has length about 1.732, so
                        // each channel becomes about 0.577.
                        float length = (float)color.Length();
                        if (length > 1f)
                        {
                            color *= 1f / length;
                        }
                        colors.Add(color);
                    }
                }
                part.Spheres = spheres.ToArray();
                part.Colors = colors.ToArray();
            }
            else
            {
                part.Spheres = new Obstacle[] { new Obstacle(0.5f, 0.5f, 0.5f, 1f) };
                part.Colors = new Vector32[] { Vector32.Zero() };
            }

            // Zones are kept in document order; only zones that follow one another in this order
            // can be merged into a single range when culling.
            foreach (XElement region in geometry.Elements(StringResolver.ResolveString(194119514)))
            {
                int start = int.Parse(region.Attribute(StringResolver.ResolveString(194119496)).Value);
                int end = int.Parse(region.Attribute(StringResolver.ResolveString(194119549)).Value);
                if (part.Zones == null)
                {
                    part.Zones = new List<SubRegion>();
                }
                part.Zones.Add(new SubRegion { RangeStart = start, RangeEnd = end, Bounds = ComputeBounds(region, origin) });
            }

            part.Weight = ReadFloat(geometry, StringResolver.ResolveString(194119539), -0.001f);

            XElement anchor = geometry.Element(StringResolver.ResolveString(194119454));
            if (anchor != null)
            {
                int major = int.Parse(anchor.Attribute(StringResolver.ResolveString(194119496)).Value);
                int minor = int.Parse(anchor.Attribute(StringResolver.ResolveString(194119549)).Value);
                part.Anchor = new IndexPair { Major = major, Minor = minor };
            }

            part.HeadBlock = BinaryDataBlock.FromXml(dataFiles, geometry, StringResolver.ResolveString(194119428), StringResolver.ResolveString(194121920));
            part.SecondaryBlock = BinaryDataBlock.FromXml(dataFiles, geometry, StringResolver.ResolveString(194119474), StringResolver.ResolveString(194122729));
        }
        else if (mesh != null)
        {
            if (mesh.Element(StringResolver.ResolveString(194119458)) != null)
            {
                part.SecondaryBlock = BinaryDataBlock.FromXml(dataFiles, mesh, StringResolver.ResolveString(194119458), StringResolver.ResolveString(194122729));
            }
            else
            {
                throw new Exception(StringResolver.ResolveString(194119376));
            }

            // Looked up on the element first, then on its grandparent, so sibling parts can read
            // the same block.
            if (element.Element(StringResolver.ResolveString(194119308)) != null)
            {
                part.TailBlock = BinaryDataBlock.FromXml(dataFiles, element, StringResolver.ResolveString(194119308), StringResolver.ResolveString(194122729));
            }
            else if (element.Parent.Parent.Element(StringResolver.ResolveString(194119308)) != null)
            {
                part.TailBlock = BinaryDataBlock.FromXml(dataFiles, element.Parent.Parent, StringResolver.ResolveString(194119308), StringResolver.ResolveString(194122729));
            }
            else
            {
                throw new Exception(StringResolver.ResolveString(194119297));
            }

            // At most 256 tail entries are accepted; exactly 256 passes.
            if (256 < part.TailBlock.Count)
            {
                throw new Exception(StringResolver.ResolveString(194119292));
            }

            float size = ReadFloat(mesh, StringResolver.ResolveString(194118124), -0.001f);
            // A size of 10 gives weight 1.0; a missing size gives about 1e-8.
            part.Weight = size * size * 0.01f;
            part.IsTransparent = mesh.Attribute(StringResolver.ResolveString(194122192))?.Value == StringResolver.ResolveString(194124979);
            // Lets the shared code below read the primary block, faces, sphere and box from the
            // mesh element.
            geometry = mesh;
        }

        if (geometry != null)
        {
            part.PrimaryBlock = BinaryDataBlock.FromXml(dataFiles, geometry, StringResolver.ResolveString(194118045), StringResolver.ResolveString(194122388));
            part.Resolution = int.Parse(geometry.Element(StringResolver.ResolveString(194118045)).Attribute(StringResolver.ResolveString(194118031))?.Value ?? StringResolver.ResolveString(194124999));

            // Passing null for the last argument returns null when the faces element is absent,
            // leaving FaceIndices null.
            BinaryDataBlock faces = BinaryDataBlock.FromXml(dataFiles, geometry, StringResolver.ResolveString(194118074), null);
            if (faces != null)
            {
                part.FaceIndices = faces.ReadInt32Array();
            }

            // The radius is the length of (s/1.73, s/1.73, s/1.73), which is about s: a scale of 2
            // gives a radius of about 2.0023. The transform becomes a uniform scale by s combined
            // with a translation to the world centre.
            if (geometry.Attribute(StringResolver.ResolveString(194118053)) != null)
            {
                Vector33 center = ReadVector(geometry, StringResolver.ResolveString(194118053), Vector33.Zero());
                Vector33 worldCenter = center + origin;
                double scale = ReadDouble(geometry, StringResolver.ResolveString(194117970), 0d);
                Vector33 offset = worldCenter - (origin + (center + new Vector33(scale / 1.73, scale / 1.73, scale / 1.73)));
                double radius = offset.Length();
                part.Volume = new SphereQuery { Center = worldCenter.ToVector32(), Radius = (float)radius };
                Vector33 position = center + origin;
                part.Transform = Matrix4.CreateScale(new Vector32((float)scale, (float)scale, (float)scale)) * Matrix4.CreateTranslation(position.ToVector32());
            }

            // A box is built only if the first corner attribute exists; the second corner then
            // defaults to zero.
            if (geometry.Attribute(StringResolver.ResolveString(194121779)) != null)
            {
                part.Bounds = ComputeBounds(geometry, origin);
            }
            else
            {
                part.Bounds = null;
            }

            // Replaces the transform with one scaled by half the longest box side and moved to the
            // box centre: min (0,0,0) and max (4,2,2) give centre (2,1,1) plus origin and scale 2.
            if (part.Bounds != null & useBoundsTransform)
            {
                Vector33 min = ReadVector(geometry, StringResolver.ResolveString(194121779), Vector33.Zero());
                Vector33 max = ReadVector(geometry, StringResolver.ResolveString(194121767), Vector33.Zero());
                Vector33 center = (min + max) * 0.5;
                double extent = Math.Max(Math.Max(max.X - min.X, max.Y - min.Y), max.Z - min.Z) * 0.5;
                Vector33 position = center + origin;
                part.Transform = Matrix4.CreateScale(new Vector32((float)extent, (float)extent, (float)extent)) * Matrix4.CreateTranslation(position.ToVector32());
            }

            // Both branches leave geometry set, so every part created above is added here.
            parts.Add(part);
        }

        XElement children = element.Element(StringResolver.ResolveString(194118015));
        if (children != null)
        {
            foreach (XElement child in children.Elements(StringResolver.ResolveString(194118757)))
            {
                LoadPart(child, dataFiles, origin, parts, useBoundsTransform);
            }
        }
    }

    /// <summary>
    /// Shallow copy: arrays, lists and blocks stay shared with the original. Resource is cleared so
    /// the clone neither disposes the original's handle nor is counted twice in TotalMemoryKb.
    /// </summary>
    public ModelPart Clone()
    {
        ModelPart clone = (ModelPart)MemberwiseClone();
        clone.Resource = null;
        return clone;
    }

    /// <summary>
    /// Byte count of the blocks this kind uses: HeadBlock only for Indexed, TailBlock only for
    /// Paletted.
    /// </summary>
    public int GetDataSize()
    {
        PartKind kind = GetKind();
        return 0 + PrimaryBlock.GetByteSize() + SecondaryBlock.GetByteSize()
            + (kind == PartKind.Indexed ? HeadBlock.GetByteSize() : 0)
            + (kind == PartKind.Paletted ? TailBlock.GetByteSize() : 0);
    }

    /// <summary>
    /// Integer division, so 5000 bytes adds 4 KB; the removal below subtracts the same 4 because
    /// -5000/1024 truncates to -4.
    /// </summary>
    public void AddMemoryUsage()
    {
        Interlocked.Add(ref TotalMemoryKb, GetDataSize() / 1024);
    }

    public void RemoveMemoryUsage()
    {
        Interlocked.Add(ref TotalMemoryKb, -GetDataSize() / 1024);
    }

    /// <summary>
    /// Indexed needs a head block and no tail block; Paletted needs a tail block and allows a head
    /// block. Both need primary, secondary and face data, and anything else throws.
    /// </summary>
    public PartKind GetKind()
    {
        if (HeadBlock != null && PrimaryBlock != null && SecondaryBlock != null && FaceIndices != null && TailBlock == null)
        {
            return PartKind.Indexed;
        }
        if (TailBlock != null && PrimaryBlock != null && SecondaryBlock != null && FaceIndices != null)
        {
            return PartKind.Paletted;
        }
        throw new Exception(StringResolver.ResolveString(194117998));
    }

    /// <summary>
    /// Does nothing for a part without a Resource, so repeated calls never lower the counter twice.
    /// </summary>
    private static void ReleaseResource(ModelPart part)
    {
        if (part.Resource == null)
        {
            return;
        }
        part.RemoveMemoryUsage();
        part.Resource.Dispose();
        part.Resource = null;
    }

    /// <summary>
    /// If releaseHidden is set, it is reset through the ref and every culled or preferred part is
    /// freed first. Then parts are released from the end of the list backwards until TotalMemoryKb
    /// drops below limitKb, so list order decides what goes first. Parts without a Resource do not
    /// lower the counter and the loop moves on.
    /// </summary>
    public static void ReleaseUnused(List<ModelPart> parts, int limitKb, ref bool releaseHidden)
    {
        if (releaseHidden)
        {
            releaseHidden = false;
            foreach (ModelPart part in parts)
            {
                if (part.IsCulled || part.IsPreferred)
                {
                    ReleaseResource(part);
                }
            }
        }

        for (int i = parts.Count - 1; i >= 0; i--)
        {
            if (TotalMemoryKb < limitKb)
            {
                break;
            }
            ReleaseResource(parts[i]);
        }
    }

    /// <summary>
    /// Each plane is (normal, W), and a point is inside when dot(normal, point) + W is at least 0.
    /// With normal (0,0,1) and W 0, a sphere at z=-3 of radius 2 gives -3 + 2 &lt; 0 and is culled;
    /// at z=1 it is kept and marked partial because 1 - 2 &lt; 0.
    /// </summary>
    public bool CullSpheres(List<Obstacle> planes, bool hideUnmarked)
    {
        IsCulled = hideUnmarked && !Key.HasValue && !AnyNonZero;
        IsPartiallyVisible = false;
        foreach (Obstacle plane in planes)
        {
            if (IsCulled)
            {
                break;
            }

            float distance = (float)plane.Xyz.Dot(Volume.Center) + plane.W;
            IsCulled |= distance + Volume.Radius < 0f;
            if (Bounds != null)
            {
                // The box corner farthest along the plane normal; if even this corner is behind
                // the plane, the whole box is.
                Vector32 corner = new Vector32(
                    plane.X > 0f ? Bounds.Max.X : Bounds.Min.X,
                    plane.Y > 0f ? Bounds.Max.Y : Bounds.Min.Y,
                    plane.Z > 0f ? Bounds.Max.Z : Bounds.Min.Z);
                IsCulled |= plane.Xyz.Dot(corner) + plane.W < 0f;
            }
            if (!IsCulled)
            {
                IsPartiallyVisible |= distance - Volume.Radius < 0f;
            }
        }

        // A culled part is never reported as partially visible.
        if (IsCulled)
        {
            IsPartiallyVisible = false;
        }
        return IsCulled;
    }

    /// <summary>
    /// Tests the segment against the sphere, then the box, which writes distance, then the zones in
    /// order. The first zone hit returns true with the smaller of the two distances. A part with
    /// zones but none hit returns false. Without a box, distance keeps the caller's value until a
    /// zone lowers it.
    /// </summary>
    public bool IntersectRay(Vector32 start, Vector32 end, ref float distance)
    {
        if (!Volume.IntersectsSegment(start, end))
        {
            return false;
        }
        if (Bounds != null && !Bounds.IntersectsRay(start, end, ref distance))
        {
            return false;
        }
        if (Zones == null)
        {
            return true;
        }

        foreach (SubRegion zone in Zones)
        {
            float zoneDistance = 0f;
            if (!zone.Bounds.IntersectsRay(start, end, ref zoneDistance))
            {
                continue;
            }
            distance = Math.Min(distance, zoneDistance);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Either test failing marks the part outside; the sphere test is skipped when its radius is
    /// not positive.
    /// </summary>
    private bool IsOutsideBox(BoundingBox2 box)
    {
        bool outside = false;
        if (Bounds != null)
        {
            outside |= !Bounds.IntersectsBox(box);
        }
        if (Volume.Radius > 0f)
        {
            outside |= !Volume.IntersectsBox(box);
        }
        return outside;
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so a part is culled when it is unmarked under hideUnmarked
    /// or its sphere misses the frustum. A clip plane culls only when cullByPlane is set and
    /// otherwise only sets the partial flag. The clip box and the frustum test on Bounds follow.
    /// </summary>
    public bool CullWithFrustum(Frustum frustum, Obstacle? clipPlane, bool hideUnmarked, bool cullByPlane, BoundingBox2 clipBox)
    {
        IsCulled = hideUnmarked && (!Key.HasValue && !AnyNonZero) || !frustum.IntersectsSphere(Volume.Center.ToVector33(), Volume.Radius);
        IsPartiallyVisible = false;

        if (!IsCulled && clipPlane.HasValue)
        {
            Obstacle plane = clipPlane.Value;
            float distance = (float)plane.Xyz.Dot(Volume.Center) + clipPlane.Value.W;
            bool outside = distance + Volume.Radius < 0f;
            IsCulled |= cullByPlane & outside;
            IsPartiallyVisible = !outside && distance - Volume.Radius < 0f;
        }

        if (!IsCulled && clipBox != null)
        {
            IsCulled |= IsOutsideBox(clipBox);
        }

        if (!IsCulled && Bounds != null)
        {
            Frustum.Visibility2 visibility = frustum.Classify(Bounds.Min.ToVector33(), Bounds.Max.ToVector33());
            if (visibility == Frustum.Visibility2.Outside)
            {
                IsCulled = true;
                OutsideCount++;
            }
            else
            {
                RangePairs = null;
                // Merges contiguous visible zones into ranges. Visible zones [0,10), [10,20) and
                // [30,40) give the pairs (0,20) and (30,40). rangeEnd starts at 0, so a first zone
                // starting at 0 extends the empty range instead of opening a new one.
                if (visibility == Frustum.Visibility2.Intersecting && Zones != null)
                {
                    int rangeStart = 0;
                    int rangeEnd = 0;
                    foreach (SubRegion zone in Zones)
                    {
                        if (frustum.Classify(zone.Bounds.Min.ToVector33(), zone.Bounds.Max.ToVector33()) != Frustum.Visibility2.Outside)
                        {
                            if (zone.RangeStart == rangeEnd)
                            {
                                rangeEnd = zone.RangeEnd;
                            }
                            else
                            {
                                if (rangeStart < rangeEnd)
                                {
                                    AppendRange(rangeStart, rangeEnd);
                                }
                                rangeStart = zone.RangeStart;
                                rangeEnd = zone.RangeEnd;
                            }
                        }
                    }
                    // A final span covering 0 to HeadBlock.Count is not stored, so a lone
                    // full-length span leaves RangePairs null.
                    if (rangeStart < rangeEnd && (rangeStart > 0 || rangeEnd < HeadBlock.Count))
                    {
                        AppendRange(rangeStart, rangeEnd);
                    }
                }
            }
        }
        else if (IsCulled)
        {
            CulledCount++;
        }
        return IsCulled;
    }

    /// <summary>
    /// Grows the array by one pair on each call, copying the pairs already stored.
    /// </summary>
    private void AppendRange(int start, int end)
    {
        if (RangePairs == null)
        {
            RangePairs = new int[2];
        }
        else
        {
            int[] grown = new int[RangePairs.Length + 2];
            RangePairs.CopyTo(grown, 0);
            RangePairs = grown;
        }
        RangePairs[RangePairs.Length - 2] = start;
        RangePairs[RangePairs.Length - 1] = end;
    }

    /// <summary>
    /// The key is max(0, distance from the view point to the sphere surface) minus density times
    /// 1000 plus radius times 0.001, then +100 when no mask value is nonzero, +100 when preferred,
    /// +50 when Key has a value. A centre 10 away with radius 2, weight 1 and count 0 gives 8 - 1 +
    /// 0.002 = 7.002. Returns true when the view point is inside the sphere.
    /// </summary>
    public bool UpdateSortKey(Vector32 viewPoint)
    {
        Vector32 offset = Volume.Center - viewPoint;
        float distance = (float)offset.Length() - Volume.Radius;
        // Adding 1000 to the count keeps the division defined when the block is empty.
        float density = GetKind() == PartKind.Indexed ? Weight / (HeadBlock.Count + 1000) : Weight / (SecondaryBlock.Count + 1000);
        double score = Math.Max(0f, distance) * 1f - density * 1000f + Volume.Radius * 0.001;
        SortKey = score + (AnyNonZero ? 0 : 100) + (IsPreferred ? 100 : 0) + (!Key.HasValue ? 0 : 50);
        return distance < 0f;
    }

    /// <summary>
    /// A part without faces gets all four flags true and is skipped. Otherwise the flags start
    /// false and each face's value at face + MaskOffset sets them; indices past the end of values
    /// are ignored. A part whose faces all fall outside ends with AnyNonZero false, so hideUnmarked
    /// hides it unless it has a Key.
    /// </summary>
    public static void ApplyMasks(IEnumerable<ModelPart> parts, uint[] values, uint mask)
    {
        foreach (ModelPart part in parts)
        {
            bool noFaces = part.FaceIndices == null;
            part.AnyMaskClear = noFaces;
            part.AnyMaskSet = noFaces;
            part.AnyZero = noFaces;
            part.AnyNonZero = noFaces;
            if (part.AnyNonZero)
            {
                continue;
            }

            int[] faces = part.FaceIndices;
            for (int i = 0; i < faces.Length; i++)
            {
                int face = faces[i];
                if (face + part.MaskOffset < values.Length)
                {
                    uint value = values[face + part.MaskOffset];
                    part.AnyNonZero |= value != 0u;
                    part.AnyZero |= value == 0u;
                    part.AnyMaskSet |= (value & mask) != 0u;
                    part.AnyMaskClear |= (value & mask) == 0u;
                    // Stops early once all four flags are true, since further faces cannot change
                    // them.
                    if (part.AnyNonZero && part.AnyZero && part.AnyMaskSet && part.AnyMaskClear)
                    {
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Keeps, per file path, the block with the largest end offset; on a tie the first one
    /// registered stays.
    /// </summary>
    private static void RegisterBlock(BinaryDataBlock block, ref FileIndex index)
    {
        BinaryDataBlock existing;
        if (!index.Entries.TryGetValue(block.FilePath, out existing))
        {
            index.Entries[block.FilePath] = block;
            return;
        }
        if (existing.Offset + existing.GetByteSize() < block.Offset + block.GetByteSize())
        {
            index.Entries[block.FilePath] = block;
        }
    }

    /// <summary>
    /// Containment includes the faces, but IntersectsBox uses strict comparisons, so boxes that
    /// only touch do not intersect.
    /// </summary>
    public sealed class BoundingBox
    {
        public Vector32 Min;
        public Vector32 Max;

        public bool ContainsPoint(Vector32 point)
        {
            return point.X >= Min.X && point.X <= Max.X
                && point.Y >= Min.Y && point.Y <= Max.Y
                && point.Z >= Min.Z && point.Z <= Max.Z;
        }

        public bool IntersectsBox(BoundingBox2 box)
        {
            return Min.X < box.Max.X && Max.X > box.Min.X
                && Min.Y < box.Max.Y && Max.Y > box.Min.Y
                && Min.Z < box.Max.Z && Max.Z > box.Min.Z;
        }

        /// <summary>
        /// Slab test on the segment from start to end, where parameter 0 to 1 lies on the segment.
        /// A zero direction component gives an infinite inverse, so that axis only limits the
        /// result if start is outside its slab. For box [0,1]^3, start (-1,0.5,0.5) and end
        /// (3,0.5,0.5), near is 0.25 and far 0.5, so distance is 0.25·4 = 1. When start is inside
        /// the box, near is negative and so is the distance.
        /// </summary>
        public bool IntersectsRay(Vector32 start, Vector32 end, ref float distance)
        {
            Vector32 direction = end - start;
            bool negativeX = direction.X < 0f;
            bool negativeY = direction.Y < 0f;
            bool negativeZ = direction.Z < 0f;
            double inverseX = 1f / direction.X;
            double inverseY = 1f / direction.Y;
            double inverseZ = 1f / direction.Z;

            double near = ((negativeX ? Max.X : Min.X) - start.X) * inverseX;
            double far = ((negativeX ? Min.X : Max.X) - start.X) * inverseX;
            double nearY = ((negativeY ? Max.Y : Min.Y) - start.Y) * inverseY;
            double farY = ((negativeY ? Min.Y : Max.Y) - start.Y) * inverseY;
            if (near > farY || nearY > far)
            {
                return false;
            }
            if (nearY > near)
            {
                near = nearY;
            }
            if (farY < far)
            {
                far = farY;
            }

            double nearZ = ((negativeZ ? Max.Z : Min.Z) - start.Z) * inverseZ;
            double farZ = ((negativeZ ? Min.Z : Max.Z) - start.Z) * inverseZ;
            if (near > farZ || nearZ > far)
            {
                return false;
            }
            if (nearZ > near)
            {
                near = nearZ;
            }
            if (farZ < far)
            {
                far = farZ;
            }

            if (near > 1f || far < 0f)
            {
                return false;
            }
            distance = (float)(near * direction.Length());
            return true;
        }
    }

    /// <summary>
    /// A contiguous range within the part, with its own world box used for partial drawing and
    /// segment hits.
    /// </summary>
    public sealed class SubRegion
    {
        public BoundingBox Bounds;
        public int RangeStart;
        public int RangeEnd;
    }

    /// <summary>
    /// Explicit layout puts every array reference at offset 0, so each field is the same array
    /// object seen as another element type. Only Bytes is assigned; the views still report the byte
    /// length, which is why callers loop to read/2 or read/4 rather than to the view's own Length.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 2)]
    internal sealed class BufferView
    {
        [FieldOffset(0)]
        public byte[] Bytes;
        [FieldOffset(0)]
        public short[] Shorts;
        [FieldOffset(0)]
        public ushort[] UShorts;
        [FieldOffset(0)]
        public int[] Ints;
        [FieldOffset(0)]
        public uint[] UInts;
    }

    /// <summary>
    /// Maps each data file path to the block that ends farthest in it.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    private struct FileIndex
    {
        public Dictionary<string, BinaryDataBlock> Entries;
    }

    /// <summary>
    /// Pair read from the anchor element's two attributes.
    /// </summary>
    public struct IndexPair
    {
        public int Major;
        public int Minor;
    }
}
