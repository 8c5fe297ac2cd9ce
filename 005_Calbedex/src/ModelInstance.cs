/*
 * Loads model instances from an XML manifest and its binary data files, unpacks those files from
 * an archive, and decides each frame which instances are visible and which keep their loaded
 * resources. ExtractArchive writes the manifest and the data entries under a temporary base name.
 * It undoes delta coding and four-way splitting where the manifest marks an entry, then renames
 * the results to the target base. LoadInstances walks the manifest's node tree through ParseNode,
 * and ValidateBlockSizes checks that the data files are long enough for the sections the instances
 * reference. MarkBits, the visibility updates and UpdateSortKey then set per-instance flags and
 * keys, while AddLoad, RemoveLoad and UnloadExcess keep the shared TotalLoad counter in step with
 * the Resource handles.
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
/// モデルを構成する 1 インスタンスのデータと可視判定
/// </summary>
internal sealed class ModelInstance
{
	/// <summary>
	/// Counts instances that UpdateVisibility culls at the volume-against-frustum step;
	/// StaticSkipCount counts those already culled by an earlier test in that method.
	/// </summary>
	public static int StaticCullHits;
	public static int StaticSkipCount;
	/// <summary>
	/// ParseNode sets this from the node origin, and replaces it when the mesh carries a center
	/// attribute or when volume transforms are on.
	/// </summary>
	public Matrix4 Transform;
	public BoundingSphere Bounds;
	public BoundingBox Volume;
	public bool IsTransparent;
	/// <summary>
	/// ColorsAlpha and Colors hold one entry per material that carries the matching attribute, or
	/// one default each when the node has no materials; both stay null for point instances.
	/// </summary>
	public Color4[] ColorsAlpha;
	public Vector3F[] Colors;
	public int Slot;
	public DataSection VertexBuffer;
	public DataSection IndexBuffer;
	public DataSection NormalBuffer;
	public DataSection ExtraBuffer;
	/// <summary>
	/// Owned handle; Unload disposes it and clears it, and Clone leaves it null on the copy.
	/// </summary>
	public NativeHandle2 Resource;
	public int? GroupId;
	/// <summary>
	/// Added to every Links value before MarkBits indexes its bit array.
	/// </summary>
	public int BaseIndex;
	public int[] Links;
	public IndexPair? Anchor;
	public List<RegionEntry> Regions;
	public bool HasMasked;
	public bool HasUnmasked;
	/// <summary>
	/// Parsed from the mesh attribute (default -0.001) or derived from the point size;
	/// UpdateSortKey divides it by the element count.
	/// </summary>
	public float Cost;
	public bool Culled;
	public bool Partial;
	/// <summary>
	/// Pairs of start and end values for runs of visible regions, built by UpdateVisibility; null
	/// when no split is needed.
	/// </summary>
	public int[] Spans;
	public double SortKey;
	public bool Marked;
	/// <summary>
	/// Sum, in units of 1024 bytes, of the load cost of every instance whose resource is counted;
	/// changed only through Interlocked so several threads can update it.
	/// </summary>
	public static int TotalLoad;
	/// <summary>
	/// Replaced in ParseNode by the parsed level attribute or its default string.
	/// </summary>
	public int Level = 16;
	/// <summary>
	/// These default to true and are recomputed by MarkBits; UpdateVisibility and UpdateSortKey
	/// read HasNonZero.
	/// </summary>
	public bool HasNonZero = true;
	public bool HasZero = true;
	public bool Persistent = true;
	public Frustum.Containment Mode = Frustum.Containment.Outside;

	/// <summary>
	/// Requires ColorsAlpha to have at least one element; a mesh whose materials have none of the
	/// colour attribute leaves it empty, and a point instance leaves it null.
	/// </summary>
	public Vector3F GetFirstPosition()
	{
		return ColorsAlpha[0].wnn;
	}

	public Vector3F GetFirstTint()
	{
		return Colors[0].wtg;
	}

	public float GetFirstWeight()
	{
		return ColorsAlpha[0].ece;
	}

	/// <summary>
	/// Creates or truncates the file at path and copies whatever remains of source from its current
	/// position.
	/// </summary>
	private static void CopyToFile(string path, Stream source)
	{
		using (FileStream file = File.Create(path))
		{
			source.CopyTo(file);
			file.Flush();
		}
	}

	/// <summary>
	/// 差分符号化されたデータを復元してコピーする
	/// </summary>
	private static void DeltaDecode(Stream input, Stream output, bool asShorts)
	{
		// One 4096-byte array seen as bytes, shorts and ints through SampleBuffer, so decoding
		// happens in place before the write.
		var buffer = new SampleBuffer { ByteView = new byte[4096] };
		int read = 1;
		// The running sum carries across chunks, so a value at the start of a chunk keeps adding
		// onto the last value of the previous chunk.
		int sum = 0;
		short[] shorts = buffer.ShortView;
		int[] ints = buffer.IntView;
		while (read > 0)
		{
			read = 0;
			int got;
			// Fills the whole buffer unless the input ends, so chunk borders fall on multiples of
			// 4096 bytes and never split a short or an int except at the end of the stream.
			while (read < buffer.ByteView.Length && (got = input.Read(buffer.ByteView, read, buffer.ByteView.Length - read)) > 0)
			{
				read += got;
			}
			if (asShorts)
			{
				// Prefix sum: stored shorts 5, 3, -2 become 5, 8, 6; the int branch works the same
				// way on four-byte values.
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
			// A trailing byte that does not complete an element is written through unchanged, and
			// the last pass writes zero bytes and ends the loop.
			output.Write(buffer.ByteView, 0, read);
		}
	}

	/// <summary>
	/// 4 分割されたファイルをインターリーブして書き戻す
	/// </summary>
	private static void Deinterleave(string path)
	{
		// The source is moved aside first so the merged result can be written under the original
		// name.
		string tempPath = path + ResourceStringCache.GetString(-1250843291);
		File.Move(path, tempPath);
		using (Stream output = File.Create(path))
		{
			var inputs = new Stream[4];
			var buffers = new SampleBuffer[4];
			for (int i = 0; i < 4; i++)
			{
				// Four independent streams over the same file, each placed at the start of one
				// quarter: Length*i/4, so a 32768-byte file starts them at 0, 8192, 16384 and
				// 24576.
				inputs[i] = File.OpenRead(tempPath);
				inputs[i].Seek(inputs[i].Length * i / 4L, SeekOrigin.Begin);
				buffers[i] = new SampleBuffer { ByteView = new byte[4096] };
			}
			var merged = new SampleBuffer { ByteView = new byte[16384] };
			int read = 1;
			while (read > 0)
			{
				for (int i = 0; i < 4; i++)
				{
					// Each pass takes up to 4096 bytes from every quarter; read keeps only the
					// last quarter's count, which sizes the merge and stops the loop at zero.
					read = inputs[i].Read(buffers[i].ByteView, 0, buffers[i].ByteView.Length);
				}
				int position = 0;
				for (int count = read / 2, j = 0; j < count; j++)
				{
					for (int k = 0; k < 4; k++)
					{
						// Output short 4j+k is short j of quarter k, so quarters A, B, C, D become
						// a0 b0 c0 d0 a1 b1 and so on.
						merged.ShortView[position++] = buffers[k].ShortView[j];
					}
				}
				// Four quarters of read bytes each give read*4 merged bytes.
				output.Write(merged.ByteView, 0, read * 4);
			}
			foreach (Stream input in inputs)
			{
				input.Dispose();
			}
		}
		File.Delete(tempPath);
	}

	/// <summary>
	/// アーカイブからマニフェストとデータブロックを展開する
	/// </summary>
	public static void ExtractArchive(string archivePath, string targetBase, string tempBase, Action<string, string, string> extractor, bool parallel)
	{
		// tempBase, or targetBase when it is null, names every file written during extraction; the
		// loop at the end renames them to targetBase.
		string baseName = tempBase;
		bool isZip = ZipExtractor.IsZipFile(archivePath);
		// Without a supplied extractor, entries are pulled from the archive path with
		// ZipExtractor.ExtractFile.
		Action<string, string, string> callback = extractor ?? ((source, target, entryName) => ZipExtractor.ExtractFile(source, target, entryName));
		var extractedFiles = new List<string>();
		if (baseName == null)
		{
			baseName = targetBase;
		}

		using (Stream stream = File.OpenRead(archivePath))
		{
			ZipArchive archive = new ZipArchive(stream, ZipArchiveMode.Read, false);

			// Writes one manifest entry to baseName plus the entry's extension plus a fixed
			// suffix, and applies delta decoding and then deinterleaving as the entry's attributes
			// request.
			void ExtractEntry(XElement entry)
			{
				string entryName = entry.Attribute(ResourceStringCache.GetString(-1250841236)).Value;
				bool shortDelta = entry.Attribute(ResourceStringCache.GetString(-1250841466)) != null;
				bool intDelta = entry.Attribute(ResourceStringCache.GetString(-1250841456)) != null;
				string outputPath = baseName + Path.GetExtension(entryName) + ResourceStringCache.GetString(-1250836530);
				// Locked because this local function may run on several threads through
				// Parallel.ForEach.
				lock (extractedFiles)
				{
					extractedFiles.Add(outputPath);
				}
				if (isZip)
				{
					if (shortDelta | intDelta)
					{
						// The raw extracted bytes go to a side file, are decoded into outputPath,
						// and the side file is deleted even if decoding fails; a failed delete is
						// ignored.
						string rawPath = outputPath + ResourceStringCache.GetString(-1250843737);
						try
						{
							callback(archivePath, rawPath, entryName);
							using (Stream output = new FileStream(outputPath, FileMode.Create, FileAccess.Write))
							using (Stream input = new FileStream(rawPath, FileMode.Open, FileAccess.Read))
							{
								// shortDelta picks two-byte decoding; an entry with only the int
								// attribute uses four-byte decoding.
								DeltaDecode(input, output, shortDelta);
							}
						}
						finally
						{
							try
							{
								File.Delete(rawPath);
							}
							catch
							{
							}
						}
					}
					else
					{
						callback(archivePath, outputPath, entryName);
					}
				}
				else
				{
					// This branch reads the entry through the single ZipArchive opened above.
					using (Stream source = archive.GetEntry(entryName).Open())
					{
						if (shortDelta | intDelta)
						{
							using (Stream output = File.Create(outputPath))
							{
								DeltaDecode(source, output, shortDelta);
							}
						}
						else
						{
							CopyToFile(outputPath, source);
						}
					}
				}
				// Deinterleaving runs after any delta decoding, on the decoded file.
				if (entry.Attribute(ResourceStringCache.GetString(-1250836539)) != null)
				{
					Deinterleave(outputPath);
				}
			}

			// The manifest is written to disk first, then read back to learn which data entries to
			// extract.
			string manifestPath = baseName + ResourceStringCache.GetString(-1250836498);
			if (isZip)
			{
				callback(archivePath, manifestPath, ResourceStringCache.GetString(-1250841524));
				extractedFiles.Add(manifestPath);
			}
			else
			{
				using (Stream entry = archive.GetEntry(ResourceStringCache.GetString(-1250841524)).Open())
				{
					CopyToFile(manifestPath, entry);
					extractedFiles.Add(manifestPath);
				}
			}

			XDocument manifest;
			using (FileStream file = File.OpenRead(manifestPath))
			{
				manifest = XDocument.Load(file);
			}

			List<XElement> entries = manifest.Element(ResourceStringCache.GetString(-1250842745)).Elements(ResourceStringCache.GetString(-1250841490)).ToList();
			// With no data entries listed, one fallback entry is extracted instead.
			if (entries.Count < 1)
			{
				string fallbackPath = baseName + ResourceStringCache.GetString(-1250836487);
				if (isZip)
				{
					callback(archivePath, fallbackPath, ResourceStringCache.GetString(-1250836984));
					extractedFiles.Add(fallbackPath);
				}
				else
				{
					using (Stream entry = archive.GetEntry(ResourceStringCache.GetString(-1250836984)).Open())
					{
						CopyToFile(fallbackPath, entry);
						extractedFiles.Add(fallbackPath);
					}
				}
			}
			else if (isZip & parallel)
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

		foreach (string file in extractedFiles)
		{
			// Drops the last four characters of each temporary path and replaces every occurrence
			// of baseName with targetBase; an existing file at the new name is deleted first so
			// File.Move does not fail.
			string target = file.Substring(0, file.Length - 4).Replace(baseName, targetBase);
			if (File.Exists(target))
			{
				File.Delete(target);
			}
			File.Move(file, target);
		}
	}

	public static bool IsCompleteSet(string basePath)
	{
		// Without the first file the set is incomplete; with it, either one further file alone or
		// all three others together complete the set.
		if (!File.Exists(basePath + ResourceStringCache.GetString(-1250836965)))
		{
			return false;
		}
		if (File.Exists(basePath + ResourceStringCache.GetString(-1250844458)))
		{
			return true;
		}
		return File.Exists(basePath + ResourceStringCache.GetString(-1250836970))
			&& File.Exists(basePath + ResourceStringCache.GetString(-1250836947))
			&& File.Exists(basePath + ResourceStringCache.GetString(-1250836936));
	}

	/// <summary>
	/// 各データファイルが参照範囲を満たすサイズであることを確認する
	/// </summary>
	public static void ValidateBlockSizes(IEnumerable<ModelInstance> instances)
	{
		var blocksByPath = new Dictionary<string, DataSection>();

		// Keeps, per file path, the section whose end (Offset plus byte size) is furthest, so only
		// the largest requirement per file is checked.
		void Register(DataSection section)
		{
			if (blocksByPath.TryGetValue(section.FilePath, out DataSection existing))
			{
				if (existing.Offset + existing.GetByteSize() < section.Offset + section.GetByteSize())
				{
					blocksByPath[section.FilePath] = section;
				}
			}
			else
			{
				blocksByPath[section.FilePath] = section;
			}
		}

		foreach (ModelInstance instance in instances)
		{
			// GetKind throws for an instance that is neither kind, so every instance must be fully
			// parsed before this runs.
			ModelKind kind = instance.GetKind();
			if (kind == ModelKind.Mesh)
			{
				Register(instance.NormalBuffer);
			}
			if (kind == ModelKind.Packed)
			{
				Register(instance.ExtraBuffer);
			}
			Register(instance.VertexBuffer);
			Register(instance.IndexBuffer);
		}

		foreach (DataSection section in blocksByPath.Values)
		{
			// Example: a section at offset 1000 with 500 bytes needs a file of at least 1500
			// bytes, or an exception reports the path, the needed end and the actual length.
			int end = section.Offset + section.GetByteSize();
			long length = new FileInfo(section.FilePath).Length;
			if (length < end)
			{
				throw new Exception(string.Format(ResourceStringCache.GetString(-1250836937), section.FilePath, end, length));
			}
		}
	}

	/// <summary>
	/// マニフェストからインスタンス一覧を読み込む
	/// </summary>
	public static IEnumerable<ModelInstance> LoadInstances(string manifestPath, string dataPath, Vector32 origin)
	{
		XDocument document;
		using (FileStream file = File.OpenRead(manifestPath))
		{
			document = XDocument.Load(file);
		}

		XElement root = document.Element(ResourceStringCache.GetString(-1250842745));
		var dataFiles = new List<string>();
		// An existing dataPath is the only data file; otherwise one path per manifest entry is
		// built from dataPath minus its last four characters plus each entry's extension, in
		// manifest order.
		if (File.Exists(dataPath))
		{
			dataFiles.Add(dataPath);
		}
		else
		{
			string basePath = dataPath.Substring(0, dataPath.Length - 4);
			dataFiles.AddRange(root.Elements(ResourceStringCache.GetString(-1250841490))
				.Select(e => basePath + Path.GetExtension(e.Attribute(ResourceStringCache.GetString(-1250841236)).Value)));
		}

		// The root attribute value is lowercased before comparison, so its case does not matter.
		if (root == null || root.Attribute(ResourceStringCache.GetString(-1250836840)) == null || root.Attribute(ResourceStringCache.GetString(-1250836840)).Value.ToLower() != ResourceStringCache.GetString(-1250843035))
		{
			throw new Exception(ResourceStringCache.GetString(-1250836822));
		}

		bool useVolumeTransform = root.Attribute(ResourceStringCache.GetString(-1250841836))?.Value == ResourceStringCache.GetString(-1250843686);
		var instances = new List<ModelInstance>();
		foreach (XElement node in root.Elements(ResourceStringCache.GetString(-1250836813)))
		{
			ParseNode(node, dataFiles, origin, instances, useVolumeTransform);
		}
		// Instances come out in depth-first order, each parent before its children.
		return instances;
	}

	/// <summary>
	/// These helpers return the fallback when the attribute is missing; numbers parse with the
	/// invariant culture, so a decimal point reads the same under any locale.
	/// </summary>
	private static Vector32 GetVectorAttribute(XElement element, string name, Vector32 fallback)
	{
		if (element.Attribute(name) == null)
		{
			return fallback;
		}
		return Vector32.iik(element.Attribute(name).Value);
	}

	private static double GetDoubleAttribute(XElement element, string name, double fallback)
	{
		if (element.Attribute(name) == null)
		{
			return fallback;
		}
		return double.Parse(element.Attribute(name).Value, CultureInfo.InvariantCulture);
	}

	private static float GetFloatAttribute(XElement element, string name, float fallback)
	{
		if (element.Attribute(name) == null)
		{
			return fallback;
		}
		return float.Parse(element.Attribute(name).Value, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Returns Vector32.ige() when either the child element or its attribute is absent.
	/// </summary>
	private static Vector32 GetTranslation(XElement element)
	{
		XElement transform = element.Element(ResourceStringCache.GetString(-1250836785));
		if (transform != null)
		{
			Vector32 translation = Vector32.ige();
			if (transform.Attribute(ResourceStringCache.GetString(-1250836784)) != null)
			{
				translation = Vector32.iik(transform.Attribute(ResourceStringCache.GetString(-1250836784)).Value);
			}
			return translation;
		}
		return Vector32.ige();
	}

	/// <summary>
	/// ノード要素を解析し、子ノードも再帰的に処理する
	/// </summary>
	private static void ParseNode(XElement node, List<string> dataFiles, Vector32 origin, List<ModelInstance> instances, bool useVolumeTransform)
	{
		// Translations add up down the tree: origin (1,0,0) with a node translation (0,2,0) gives
		// (1,2,0), which is passed on to the children.
		Vector32 nodeOrigin = origin + GetTranslation(node);

		// Reads the two corner attributes, forms all eight per-axis combinations offset by
		// nodeOrigin, and folds each through iih into min and iii into max.
		BoundingBox BuildVolume(XElement element)
		{
			Vector32[] corners = new Vector32[]
			{
				GetVectorAttribute(element, ResourceStringCache.GetString(-1250841883), Vector32.ige()),
				GetVectorAttribute(element, ResourceStringCache.GetString(-1250841871), Vector32.ige())
			};
			Vector32 min = nodeOrigin + corners[0];
			Vector32 max = min;
			for (int i = 0; i < 2; i++)
			{
				for (int j = 0; j < 2; j++)
				{
					for (int k = 0; k < 2; k++)
					{
						Vector32 corner = nodeOrigin + new Vector32(corners[i].X, corners[j].Y, corners[k].Z);
						min = Vector32.iih(min, corner);
						max = Vector32.iii(max, corner);
					}
				}
			}
			return new BoundingBox { Min = min.igj(), Max = max.igj() };
		}

		XElement pointsElement = node.Element(ResourceStringCache.GetString(-1250836751));
		XElement meshElement = node.Element(ResourceStringCache.GetString(-1250837244));
		ModelInstance instance;
		// A node with neither a points nor a mesh element makes no instance, but its children are
		// still parsed below.
		if (pointsElement == null && meshElement == null)
		{
			instance = null;
		}
		else
		{
			instance = new ModelInstance
			{
				Transform = Matrix4.lza(nodeOrigin.igj()),
				IsTransparent = false,
				BaseIndex = 0
			};
		}

		if (meshElement != null)
		{
			IEnumerable<XElement> materials = node.Elements(ResourceStringCache.GetString(-1250837225));
			if (materials != null && materials.Count() > 0)
			{
				var colors = new List<Color4>();
				var tints = new List<Vector3F>();
				foreach (XElement material in materials)
				{
					XElement appearance = material.Element(ResourceStringCache.GetString(-1250837210));
					float alpha = 1f;
					XAttribute transparentAttribute = appearance.Attribute(ResourceStringCache.GetString(-1250837173));
					XAttribute transparencyAttribute = appearance.Attribute(ResourceStringCache.GetString(-1250837156));
					if (transparentAttribute != null && transparentAttribute.Value.ToLower() == ResourceStringCache.GetString(-1250843035) && transparencyAttribute != null)
					{
						// Transparency 0.25 gives alpha 0.75, which marks the instance
						// transparent; 0.004 gives 0.996, which stays at or above the 0.995
						// threshold and does not.
						alpha = 1f - float.Parse(transparencyAttribute.Value, CultureInfo.InvariantCulture);
					}
					instance.IsTransparent |= alpha < 0.995f;
					if (appearance.Attribute(ResourceStringCache.GetString(-1250837149)) != null)
					{
						// Components are integers 0 to 255 split on spaces or commas; "255,128,0"
						// becomes 1, about 0.502 and 0.
						int[] rgb = appearance.Attribute(ResourceStringCache.GetString(-1250837149)).Value
							.Split(new char[] { ' ', ',' })
							.Select(s => int.Parse(s))
							.ToArray();
						colors.Add(new Color4(rgb[0] / 255f, rgb[1] / 255f, rgb[2] / 255f, alpha));
					}
					if (appearance.Attribute(ResourceStringCache.GetString(-1250837123)) != null)
					{
						int[] rgb = appearance.Attribute(ResourceStringCache.GetString(-1250837123)).Value
							.Split(new char[] { ' ', ',' })
							.Select(s => int.Parse(s))
							.ToArray();
						Vector3F tint = new Vector3F(rgb[0] / 255f, rgb[1] / 255f, rgb[2] / 255f);
						float length = tint.mrz();
						// When tint.mrz() exceeds 1 the tint is scaled by its reciprocal; smaller
						// values are kept as they are.
						if (length > 1f)
						{
							tint *= 1f / length;
						}
						tints.Add(tint);
					}
				}
				instance.ColorsAlpha = colors.ToArray();
				instance.Colors = tints.ToArray();
			}
			else
			{
				// Without materials the instance gets one grey colour with alpha 1 and one
				// Vector3F.mqg() tint.
				instance.ColorsAlpha = new Color4[] { new Color4(0.5f, 0.5f, 0.5f, 1f) };
				instance.Colors = new Vector3F[] { Vector3F.mqg() };
			}

			foreach (XElement region in meshElement.Elements(ResourceStringCache.GetString(-1250837108)))
			{
				int start = int.Parse(region.Attribute(ResourceStringCache.GetString(-1250837090)).Value);
				int end = int.Parse(region.Attribute(ResourceStringCache.GetString(-1250837077)).Value);
				if (instance.Regions == null)
				{
					instance.Regions = new List<RegionEntry>();
				}
				instance.Regions.Add(new RegionEntry { Start = start, End = end, Region = BuildVolume(region) });
			}

			// A missing attribute yields -0.001.
			instance.Cost = GetFloatAttribute(meshElement, ResourceStringCache.GetString(-1250837083), -0.001f);
			XElement anchor = meshElement.Element(ResourceStringCache.GetString(-1250837048));
			if (anchor != null)
			{
				int itemIndex = int.Parse(anchor.Attribute(ResourceStringCache.GetString(-1250837090)).Value);
				int itemCount = int.Parse(anchor.Attribute(ResourceStringCache.GetString(-1250837077)).Value);
				instance.Anchor = new IndexPair { ItemIndex = itemIndex, ItemCount = itemCount };
			}
			instance.NormalBuffer = DataSection.FromXml(dataFiles, meshElement, ResourceStringCache.GetString(-1250837038), ResourceStringCache.GetString(-1250842090));
			instance.IndexBuffer = DataSection.FromXml(dataFiles, meshElement, ResourceStringCache.GetString(-1250837020), ResourceStringCache.GetString(-1250842305));
		}
		else if (pointsElement != null)
		{
			if (pointsElement.Element(ResourceStringCache.GetString(-1250837004)) != null)
			{
				instance.IndexBuffer = DataSection.FromXml(dataFiles, pointsElement, ResourceStringCache.GetString(-1250837004), ResourceStringCache.GetString(-1250842305));
			}
			else
			{
				throw new Exception(ResourceStringCache.GetString(-1250837498));
			}

			if (node.Element(ResourceStringCache.GetString(-1250837414)) != null)
			{
				instance.ExtraBuffer = DataSection.FromXml(dataFiles, node, ResourceStringCache.GetString(-1250837414), ResourceStringCache.GetString(-1250842305));
			}
			else if (node.Parent.Parent.Element(ResourceStringCache.GetString(-1250837414)) != null)
			{
				instance.ExtraBuffer = DataSection.FromXml(dataFiles, node.Parent.Parent, ResourceStringCache.GetString(-1250837414), ResourceStringCache.GetString(-1250842305));
			}
			else
			{
				throw new Exception(ResourceStringCache.GetString(-1250837417));
			}

			// More than 256 entries in the extra buffer is rejected.
			if (256 < instance.ExtraBuffer.Count)
			{
				throw new Exception(ResourceStringCache.GetString(-1250837334));
			}

			float size = GetFloatAttribute(pointsElement, ResourceStringCache.GetString(-1250837702), -0.001f);
			// Size 10 gives Cost 1.0; a missing size gives (-0.001)²·0.01, that is 1e-8.
			instance.Cost = size * size * 0.01f;
			instance.IsTransparent = pointsElement.Attribute(ResourceStringCache.GetString(-1250841850))?.Value == ResourceStringCache.GetString(-1250843035);
			// Makes the shared tail below read the vertex buffer, level and links from the points
			// element.
			meshElement = pointsElement;
		}

		if (meshElement != null)
		{
			instance.VertexBuffer = DataSection.FromXml(dataFiles, meshElement, ResourceStringCache.GetString(-1250837685), ResourceStringCache.GetString(-1250842558));
			instance.Level = int.Parse(meshElement.Element(ResourceStringCache.GetString(-1250837685)).Attribute(ResourceStringCache.GetString(-1250837671))?.Value ?? ResourceStringCache.GetString(-1250843119));
			// Passing null to FromXml here lets the links section be absent, which the null check
			// allows for.
			DataSection links = DataSection.FromXml(dataFiles, meshElement, ResourceStringCache.GetString(-1250837652), null);
			if (links != null)
			{
				instance.Links = links.ReadInt32Array();
			}

			if (meshElement.Attribute(ResourceStringCache.GetString(-1250837645)) != null)
			{
				Vector32 center = GetVectorAttribute(meshElement, ResourceStringCache.GetString(-1250837645), Vector32.ige());
				Vector32 worldCenter = center + nodeOrigin;
				double scale = GetDoubleAttribute(meshElement, ResourceStringCache.GetString(-1250837628), 0d);
				// The offset is minus (s/1.73, s/1.73, s/1.73); with scale 2 each component is
				// about 1.156, and its ihy becomes the sphere value mdq.
				Vector32 offset = worldCenter - (nodeOrigin + (center + new Vector32(scale / 1.73, scale / 1.73, scale / 1.73)));
				double radius = offset.ihy();
				instance.Bounds = new BoundingSphere { mdp = worldCenter.igj(), mdq = (float)radius };
				instance.Transform = Matrix4.lyu(new Vector3F((float)scale, (float)scale, (float)scale)) * Matrix4.lza((center + nodeOrigin).igj());
			}

			if (meshElement.Attribute(ResourceStringCache.GetString(-1250841883)) != null)
			{
				instance.Volume = BuildVolume(meshElement);
			}
			else
			{
				instance.Volume = null;
			}

			// With volume transforms on, the box replaces the center-based transform: min (0,0,0)
			// and max (4,2,1) give middle (2,1,0.5) and halfSize 2, half the largest extent.
			if (instance.Volume != null & useVolumeTransform)
			{
				Vector32 min = GetVectorAttribute(meshElement, ResourceStringCache.GetString(-1250841883), Vector32.ige());
				Vector32 max = GetVectorAttribute(meshElement, ResourceStringCache.GetString(-1250841871), Vector32.ige());
				Vector32 middle = (min + max) * 0.5;
				double halfSize = Math.Max(Math.Max(max.X - min.X, max.Y - min.Y), max.Z - min.Z) * 0.5;
				instance.Transform = Matrix4.lyu(new Vector3F((float)halfSize, (float)halfSize, (float)halfSize)) * Matrix4.lza((middle + nodeOrigin).igj());
			}
			instances.Add(instance);
		}

		XElement children = node.Element(ResourceStringCache.GetString(-1250837591));
		if (children != null)
		{
			foreach (XElement child in children.Elements(ResourceStringCache.GetString(-1250836813)))
			{
				ParseNode(child, dataFiles, nodeOrigin, instances, useVolumeTransform);
			}
		}
	}

	/// <summary>
	/// The copy shares arrays, lists and buffer sections with the source; Resource is cleared so
	/// Unload on one copy cannot dispose a handle the other still holds.
	/// </summary>
	public ModelInstance Clone()
	{
		ModelInstance copy = (ModelInstance)MemberwiseClone();
		copy.Resource = null;
		return copy;
	}

	/// <summary>
	/// Byte total of the buffers that this kind uses: normals for a mesh, the extra buffer for a
	/// packed instance, and vertices and indices for both.
	/// </summary>
	public int GetLoadCost()
	{
		ModelKind kind = GetKind();
		return VertexBuffer.GetByteSize()
			+ IndexBuffer.GetByteSize()
			+ (kind == ModelKind.Mesh ? NormalBuffer.GetByteSize() : 0)
			+ (kind == ModelKind.Packed ? ExtraBuffer.GetByteSize() : 0);
	}

	public void AddLoad()
	{
		Interlocked.Add(ref TotalLoad, GetLoadCost() / 1024);
	}

	public void RemoveLoad()
	{
		// Negation happens before the division and both truncate toward zero, so 3000 bytes adds 2
		// and removes exactly 2.
		Interlocked.Add(ref TotalLoad, -GetLoadCost() / 1024);
	}

	/// <summary>
	/// A mesh needs normals, vertices, indices and links with no extra buffer; packed needs the
	/// extra buffer, vertices, indices and links; anything else throws.
	/// </summary>
	public ModelKind GetKind()
	{
		if (NormalBuffer != null && VertexBuffer != null && IndexBuffer != null && Links != null && ExtraBuffer == null)
		{
			return ModelKind.Mesh;
		}
		if (ExtraBuffer != null && VertexBuffer != null && IndexBuffer != null && Links != null)
		{
			return ModelKind.Packed;
		}
		throw new Exception(ResourceStringCache.GetString(-1250837576));
	}

	private static void Unload(ModelInstance instance)
	{
		// Instances with no resource are skipped, so TotalLoad is reduced only once per loaded
		// handle.
		if (instance.Resource == null)
		{
			return;
		}
		instance.RemoveLoad();
		instance.Resource.Dispose();
		instance.Resource = null;
	}

	/// <summary>
	/// 読み込み量が上限を超える分を解放する
	/// </summary>
	public static void UnloadExcess(List<ModelInstance> instances, int limit, ref bool unloadCulled)
	{
		// When requested, first releases every instance that is Culled or Persistent and clears
		// the request flag.
		if (unloadCulled)
		{
			unloadCulled = false;
			foreach (ModelInstance instance in instances)
			{
				if (instance.Culled || instance.Persistent)
				{
					Unload(instance);
				}
			}
		}
		// Then releases from the end of the list backward until TotalLoad, which is counted in
		// 1024-byte units, falls below limit, so the caller's order decides which instances go
		// first.
		for (int i = instances.Count - 1; i >= 0; i--)
		{
			if (TotalLoad < limit)
			{
				break;
			}
			Unload(instances[i]);
		}
	}

	public bool UpdateVisibilityFromPoints(List<Color4> planes, bool cullHidden)
	{
		// Starts culled when hidden instances are being dropped and the instance has no group and
		// no non-zero linked bit.
		Culled = cullHidden && !GroupId.HasValue && !HasNonZero;
		Partial = false;
		foreach (Color4 plane in planes)
		{
			if (Culled)
			{
				break;
			}
			// The value tested is plane.wnn.msc of mdp plus plane.ece; when it plus mdq is below
			// zero the sphere test culls the instance.
			float distance = plane.wnn.msc(Bounds.mdp) + plane.ece;
			Culled |= distance + Bounds.mdq < 0f;
			if (Volume != null)
			{
				// Per axis, Max is taken when the plane's component is positive and Min otherwise;
				// if even that corner tests below zero, the box culls the instance.
				Vector3F corner = new Vector3F(
					plane.ecb > 0f ? Volume.Max.mqc : Volume.Min.mqc,
					plane.ecc > 0f ? Volume.Max.mqd : Volume.Min.mqd,
					plane.ecd > 0f ? Volume.Max.mqe : Volume.Min.mqe);
				Culled |= plane.wnn.msc(corner) + plane.ece < 0f;
			}
			if (!Culled)
			{
				// A surviving instance whose distance minus mdq is below zero is marked Partial.
				Partial |= distance - Bounds.mdq < 0f;
			}
		}
		// Partial is reported only for instances that are not culled.
		if (Culled)
		{
			Partial = false;
		}
		return Culled;
	}

	public bool TryIntersect(Vector3F from, Vector3F to, ref float distance)
	{
		if (!Bounds.mdr(from, to))
		{
			return false;
		}
		// The volume hit sets distance first; regions can then only shorten it.
		if (Volume != null && !Volume.TryRaycast(from, to, ref distance))
		{
			return false;
		}
		// Without regions, passing the sphere and volume tests counts as a hit.
		if (Regions == null)
		{
			return true;
		}
		foreach (RegionEntry region in Regions)
		{
			float hit = 0f;
			if (!region.Region.TryRaycast(from, to, ref hit))
			{
				continue;
			}
			// Returns at the first region that is hit, in list order, and keeps the smaller of the
			// two distances; when regions exist and none is hit the result is false.
			distance = Math.Min(distance, hit);
			return true;
		}
		return false;
	}

	private bool IsOutside(BoundingBox2 box)
	{
		// Outside when the volume misses the box or, for mdq above zero, when mds fails; with no
		// volume and mdq of zero or less the instance is never outside.
		bool outside = false;
		if (Volume != null)
		{
			outside |= !Volume.Intersects(box);
		}
		if (Bounds.mdq > 0f)
		{
			outside |= !Bounds.mds(box);
		}
		return outside;
	}

	/// <summary>
	/// 視錐台・クリップ面・クリップ範囲による可視判定
	/// </summary>
	public bool UpdateVisibility(Frustum frustum, Color4? clipPlane, bool cullHidden, bool cullClipped, BoundingBox2 clipBox)
	{
		// && binds tighter than ||, so the instance is culled either when it is hidden and being
		// culled or when frustum.oms rejects the bounding sphere.
		Culled = cullHidden && (!GroupId.HasValue && !HasNonZero) || !frustum.oms(Bounds.mdp.mqi(), Bounds.mdq);
		Partial = false;
		if (!Culled && clipPlane.HasValue)
		{
			Color4 plane = clipPlane.Value;
			float distance = plane.wnn.msc(Bounds.mdp) + clipPlane.Value.ece;
			bool behind = distance + Bounds.mdq < 0f;
			// Lying behind the clip plane culls only when cullClipped is set; crossing it sets
			// Partial either way.
			Culled |= cullClipped & behind;
			Partial = !behind && distance - Bounds.mdq < 0f;
		}
		if (!Culled && clipBox != null)
		{
			Culled |= IsOutside(clipBox);
		}
		if (!Culled && Volume != null)
		{
			Frustum.Containment containment = frustum.omt(Volume.Min.mqi(), Volume.Max.mqi());
			if (containment == Frustum.Containment.Outside)
			{
				Culled = true;
				StaticCullHits++;
			}
			else
			{
				Spans = null;
				// Regions matter only when the volume crosses the frustum edge; a fully inside
				// volume leaves Spans null.
				if (containment == Frustum.Containment.Intersects && Regions != null)
				{
					int runStart = 0;
					int runEnd = 0;

					void AppendRun()
					{
						if (Spans == null)
						{
							Spans = new int[2];
						}
						else
						{
							int[] grown = new int[Spans.Length + 2];
							Spans.CopyTo(grown, 0);
							Spans = grown;
						}
						Spans[Spans.Length - 2] = runStart;
						Spans[Spans.Length - 1] = runEnd;
					}

					foreach (RegionEntry region in Regions)
					{
						if (frustum.omt(region.Region.Min.mqi(), region.Region.Max.mqi()) != Frustum.Containment.Outside)
						{
							// Adjacent regions merge: visible [0,100), [100,200) and [300,400)
							// with [200,300) outside give Spans {0,200,300,400}.
							if (region.Start == runEnd)
							{
								runEnd = region.End;
							}
							else
							{
								if (runStart < runEnd)
								{
									AppendRun();
								}
								runStart = region.Start;
								runEnd = region.End;
							}
						}
					}
					// The last run is added unless it is the only run and covers 0 through
					// NormalBuffer.Count, in which case Spans stays null.
					if (runStart < runEnd && (runStart > 0 || runEnd < NormalBuffer.Count))
					{
						AppendRun();
					}
				}
			}
		}
		else if (Culled)
		{
			StaticSkipCount++;
		}
		return Culled;
	}

	public bool UpdateSortKey(Vector3F viewPoint)
	{
		Vector3F toCenter = Bounds.mdp - viewPoint;
		float distance = toCenter.mrz() - Bounds.mdq;
		// Cost per element, with 1000 added to the count to damp small counts.
		float density = GetKind() == ModelKind.Mesh ? Cost / (NormalBuffer.Count + 1000) : Cost / (IndexBuffer.Count + 1000);
		// Example: distance 20, Cost 0.5, 4000 normals and mdq 5 give 20 - 0.1 + 0.005 = 19.905,
		// plus 100 with no non-zero bit, 100 when Persistent and 50 when grouped.
		SortKey = Math.Max(0f, distance) * 1f - density * 1000f + Bounds.mdq * 0.001
			+ (HasNonZero ? 0 : 100)
			+ (Persistent ? 100 : 0)
			+ (!GroupId.HasValue ? 0 : 50);
		// True when viewPoint lies inside the bounding sphere.
		return distance < 0f;
	}

	public static void MarkBits(IEnumerable<ModelInstance> instances, uint[] bits, uint mask)
	{
		foreach (ModelInstance instance in instances)
		{
			// Instances without links get all four flags true and are skipped; otherwise the flags
			// start false and are turned on by the linked values.
			instance.HasNonZero = instance.HasZero = instance.HasMasked = instance.HasUnmasked = instance.Links == null;
			if (instance.HasNonZero)
			{
				continue;
			}
			foreach (int link in instance.Links)
			{
				// Indices at or past the array end are ignored, so an instance whose links all
				// fall outside keeps every flag false.
				if (link + instance.BaseIndex < bits.Length)
				{
					uint value = bits[link + instance.BaseIndex];
					instance.HasNonZero |= value != 0u;
					instance.HasZero |= value == 0u;
					// With mask 4, value 6 sets HasNonZero and HasMasked, and value 0 sets HasZero
					// and HasUnmasked.
					instance.HasMasked |= (value & mask) != 0u;
					instance.HasUnmasked |= (value & mask) == 0u;
					// Stops early once all four flags are set, since further values cannot change
					// them.
					if (instance.HasNonZero && instance.HasZero && instance.HasMasked && instance.HasUnmasked)
					{
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// All five fields share offset 0 and so hold one array reference, letting the same bytes be
	/// read and written as bytes, shorts or ints without copying.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Pack = 2)]
	internal sealed class SampleBuffer
	{
		[FieldOffset(0)]
		public byte[] ByteView;

		[FieldOffset(0)]
		public short[] ShortView;

		[FieldOffset(0)]
		public ushort[] UShortView;

		[FieldOffset(0)]
		public int[] IntView;

		[FieldOffset(0)]
		public uint[] UIntView;
	}

	public sealed class BoundingBox
	{
		public Vector3F Min;
		public Vector3F Max;

		/// <summary>
		/// Inclusive on every face, so a point on the boundary counts as inside.
		/// </summary>
		public bool Contains(Vector3F point)
		{
			return point.mqc >= Min.mqc && point.mqc <= Max.mqc
				&& point.mqd >= Min.mqd && point.mqd <= Max.mqd
				&& point.mqe >= Min.mqe && point.mqe <= Max.mqe;
		}

		/// <summary>
		/// Strict comparisons, so boxes that only touch at a face do not count as intersecting.
		/// </summary>
		public bool Intersects(BoundingBox2 box)
		{
			return Min.mqc < box.rjy.X && Max.mqc > box.rjx.X
				&& Min.mqd < box.rjy.Y && Max.mqd > box.rjx.Y
				&& Min.mqe < box.rjy.Z && Max.mqe > box.rjx.Z;
		}

		/// <summary>
		/// Clips the segment from→to against the three slabs in turn, with t = 0 at from and t = 1
		/// at to; an axis whose direction is zero gives infinite reciprocals under IEEE arithmetic.
		/// </summary>
		public bool TryRaycast(Vector3F from, Vector3F to, ref float distance)
		{
			Vector3F direction = to - from;
			bool negativeX = direction.mqc < 0f;
			bool negativeY = direction.mqd < 0f;
			bool negativeZ = direction.mqe < 0f;
			float inverseX = 1f / direction.mqc;
			float inverseY = 1f / direction.mqd;
			float inverseZ = 1f / direction.mqe;

			float near = ((negativeX ? Max.mqc : Min.mqc) - from.mqc) * inverseX;
			float far = ((negativeX ? Min.mqc : Max.mqc) - from.mqc) * inverseX;
			float nearY = ((negativeY ? Max.mqd : Min.mqd) - from.mqd) * inverseY;
			float farY = ((negativeY ? Min.mqd : Max.mqd) - from.mqd) * inverseY;
			// Each axis narrows the shared [near, far] interval; as soon as the intervals stop
			// overlapping the segment misses.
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

			float nearZ = ((negativeZ ? Max.mqe : Min.mqe) - from.mqe) * inverseZ;
			float farZ = ((negativeZ ? Min.mqe : Max.mqe) - from.mqe) * inverseZ;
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

			// A miss unless the surviving interval overlaps [0,1], the segment itself.
			if (near > 1f || far < 0f)
			{
				return false;
			}
			// distance is the entry parameter times direction.mrz(); for from inside the box, near
			// is negative.
			distance = near * direction.mrz();
			return true;
		}
	}

	public sealed class RegionEntry
	{
		/// <summary>
		/// Start and End bound the region's run, compared with NormalBuffer.Count when
		/// UpdateVisibility builds Spans.
		/// </summary>
		public BoundingBox Region;
		public int Start;
		public int End;
	}

	/// <summary>
	/// Both fields are parsed from the same two attributes as a region's Start and End.
	/// </summary>
	public struct IndexPair
	{
		public int ItemIndex;
		public int ItemCount;
	}
}
