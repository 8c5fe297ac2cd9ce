/*
 * Reads and writes a mesh container made of an XML manifest plus numbered binary data entries
 * inside an archive. Loading starts in LoadMeshes, which extracts the manifest and has
 * OpenDataReaders turn each listed data entry into a BinaryReader, undoing delta and interleave
 * transforms. LoadNode then walks the node tree recursively, using DataAccessor to read index,
 * position and group arrays, composing transforms, reporting batches through a callback and
 * collecting vertices per group into MeshGroup objects. A drawIndex counter passed by ref numbers
 * batches in traversal order across the whole walk. Writing goes the other way: the Write* methods
 * emit XML elements while appending raw data to streams reserved in a BufferWriter.BufferStream,
 * and WriteArchive packs the manifest and those streams into a plain or compressed archive.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;

internal sealed partial class ModelXmlCodec {
	/// <summary>
	/// Describes one typed array inside a data stream: which reader, the byte offset, the element
	/// count, the component type and a precision selector. Every Read* method validates and seeks
	/// through SeekData, then reads exactly Count elements, or Count times four shorts for some
	/// short types. The readers are shared by all accessors, so each read seeks first and must not
	/// rely on the previous position.
	/// </summary>
	protected sealed class DataAccessor {
		/// <summary>
		/// Selects how many extra low bits are unpacked from the fourth short of packed records; 17
		/// and 19 are handled specially and anything else is treated as plain 16-bit.
		/// </summary>
		public int Precision;

		public int Offset;

		public int Count;

		public int StreamIndex;

		/// <summary>
		/// Compared by exact string equality in the readers; only UsesPackedEncoding does a
		/// substring test.
		/// </summary>
		public string ComponentType;

		/// <summary>
		/// True when the type contains either marker; TransformPositions then treats positions as
		/// normalized values that still need scaling by the bounding sphere.
		/// </summary>
		public bool UsesPackedEncoding() {
			return ComponentType.Contains(StringResolver.ResolveString(194193410)) || ComponentType.Contains(StringResolver.ResolveString(194203597));
		}

		/// <summary>
		/// Checks that Count times elementSize bytes starting at Offset fit inside the stream
		/// before seeking. The multiplication is done in long so a large Count cannot wrap.
		/// Example: length 100, Offset 90, Count 3, size 4 needs 12 bytes but only 10 remain, so it
		/// throws.
		/// </summary>
		private BinaryReader SeekData(List<BinaryReader> readers, int elementSize) {
			if (this.StreamIndex < 0 || this.StreamIndex >= readers.Count) {
				throw new InvalidDataException("Accessor refers to a missing data stream.");
			}
			BinaryReader binaryReader = readers[this.StreamIndex];
			long length = binaryReader.BaseStream.Length;
			if (this.Offset < 0 || this.Count < 0 || this.Offset > length || (long)this.Count * elementSize > length - this.Offset) {
				throw new InvalidDataException("Accessor data lies outside its stream.");
			}
			binaryReader.BaseStream.Seek(this.Offset, SeekOrigin.Begin);
			return binaryReader;
		}

		private static string GetAttributeOrEmpty(XmlNode node, string name) {
			if (node.Attributes[name] != null) {
				return node.Attributes[name].Value;
			}
			return string.Empty;
		}

		/// <summary>
		/// Returns null when the path selects nothing, and callers use that null to mean the array
		/// is absent. The location attribute holds either an offset alone, which uses stream 0, or
		/// a stream index and an offset joined by a separator. A missing or malformed count
		/// attribute, or a malformed stream index, throws; an offset that fails to parse leaves
		/// Offset at 0.
		/// </summary>
		public static DataAccessor ParseAccessor(XmlNode parent, string path) {
			XmlNode xmlNode = parent.SelectSingleNode(path);
			if (xmlNode == null) {
				return null;
			}
			DataAccessor accessor = new DataAccessor();
			if (xmlNode.Attributes[StringResolver.ResolveString(194118031)] != null) {
				accessor.Precision = int.Parse(xmlNode.Attributes[StringResolver.ResolveString(194118031)].Value);
			} else {
				// The default 16 makes ReadVector3Data divide by 32767 and ReadNormalData use the
				// 7-bit layout.
				accessor.Precision = 16;
			}
			string location = GetAttributeOrEmpty(xmlNode, StringResolver.ResolveString(194122500));
			int separator = location.IndexOf(StringResolver.ResolveString(194175799));
			if (separator >= 0) {
				accessor.StreamIndex = int.Parse(location.Substring(0, separator));
				int.TryParse(location.Substring(separator + 1), NumberStyles.Integer, Culture.Invariant, out accessor.Offset);
			} else {
				accessor.StreamIndex = 0;
				int.TryParse(location, NumberStyles.Integer, Culture.Invariant, out accessor.Offset);
			}
			accessor.Count = int.Parse(xmlNode.Attributes[StringResolver.ResolveString(194122553)].Value);
			accessor.ComponentType = GetAttributeOrEmpty(xmlNode, StringResolver.ResolveString(194122579));
			return accessor;
		}

		/// <summary>
		/// Accepts a single component type; any other type throws with the type appended to the
		/// message.
		/// </summary>
		public ushort[] ReadUShortData(List<BinaryReader> readers) {
			BinaryReader binaryReader = SeekData(readers, 2);
			ushort[] values = new ushort[this.Count];
			if (this.ComponentType == StringResolver.ResolveString(194121920))
			{
				for (int i = 0; i < this.Count; i++)
				{
					values[i] = binaryReader.ReadUInt16();
				}
			}
			else
			{
				throw new Exception(StringResolver.ResolveString(194122453) + this.ComponentType);
			}
			return values;
		}

		/// <summary>
		/// One type yields one short per element. Two others yield four shorts per element, so the
		/// result holds Count*4 values and SeekData checks 8 bytes per element. The 8-byte size is
		/// also used for unsupported types, which throw only after the range check.
		/// </summary>
		public short[] ReadShortData(List<BinaryReader> readers) {
			BinaryReader binaryReader = SeekData(readers, (this.ComponentType == StringResolver.ResolveString(194122543)) ? 2 : 8);
			short[] values;
			if (this.ComponentType == StringResolver.ResolveString(194122543))
			{
				values = new short[this.Count];
				for (int i = 0; i < this.Count; i++)
				{
					values[i] = binaryReader.ReadInt16();
				}
			}
			else if (this.ComponentType == StringResolver.ResolveString(194122465) || this.ComponentType == StringResolver.ResolveString(194122388))
			{
				values = new short[this.Count * 4];
				for (int j = 0; j < this.Count * 4; j++)
				{
					values[j] = binaryReader.ReadInt16();
				}
			}
			else
			{
				throw new Exception(StringResolver.ResolveString(194122376) + this.ComponentType);
			}
			return values;
		}

		public uint[] ReadUIntData(List<BinaryReader> readers) {
			BinaryReader binaryReader = SeekData(readers, 4);
			uint[] values = new uint[this.Count];
			if (this.ComponentType == StringResolver.ResolveString(194122729))
			{
				for (int i = 0; i < this.Count; i++)
				{
					values[i] = binaryReader.ReadUInt32();
				}
			}
			else
			{
				throw new Exception(StringResolver.ResolveString(194203590) + this.ComponentType);
			}
			return values;
		}

		/// <summary>
		/// Widens 16-bit signed or unsigned data, or reads 32-bit data, into an int array. The
		/// element size passed to SeekData is 2 for the two 16-bit types and 4 for every other
		/// type.
		/// </summary>
		public int[] ReadIntData(List<BinaryReader> readers) {
			BinaryReader binaryReader = SeekData(readers, (this.ComponentType == StringResolver.ResolveString(194122543) || this.ComponentType == StringResolver.ResolveString(194121920)) ? 2 : 4);
			int[] values = new int[this.Count];
			// Both of these types are read with ReadInt32, so a stored 32-bit value with its top
			// bit set comes back negative.
			if (!(this.ComponentType == StringResolver.ResolveString(194122331)) && !(this.ComponentType == StringResolver.ResolveString(194122729))) {
				if (this.ComponentType == StringResolver.ResolveString(194122543)) {
					for (int i = 0; i < this.Count; i++) {
						values[i] = binaryReader.ReadInt16();
					}
				} else {
					if (!(this.ComponentType == StringResolver.ResolveString(194121920))) {
						throw new Exception(StringResolver.ResolveString(194122298) + this.ComponentType);
					}
					for (int j = 0; j < this.Count; j++) {
						values[j] = binaryReader.ReadUInt16();
					}
				}
			} else {
				for (int k = 0; k < this.Count; k++) {
					values[k] = binaryReader.ReadInt32();
				}
			}

			return values;
		}

		/// <summary>
		/// The type is checked before seeking, so an unsupported type throws without touching the
		/// reader.
		/// </summary>
		public FaceAttribute[] ReadVector2Data(List<BinaryReader> readers) {
			if (this.ComponentType != StringResolver.ResolveString(194122351)) {
				throw new Exception(StringResolver.ResolveString(194203538) + this.ComponentType);
			}
			BinaryReader binaryReader = SeekData(readers, 8);
			FaceAttribute[] values = new FaceAttribute[this.Count];
			for (int i = 0; i < this.Count; i++) {
				values[i] = new FaceAttribute(binaryReader.ReadSingle(), binaryReader.ReadSingle());
			}
			return values;
		}

		/// <summary>
		/// Returns either plain float triples (12 bytes each) or 8-byte packed records normalized
		/// to roughly [-1, 1]. TransformPositions later scales the packed results by a bounding
		/// sphere.
		/// </summary>
		public Vector32[] ReadVector3Data(List<BinaryReader> readers) {
			BinaryReader binaryReader = SeekData(readers, (this.ComponentType == StringResolver.ResolveString(194122338)) ? 12 : 8);
			Vector32[] values = new Vector32[this.Count];
			if (!(this.ComponentType == StringResolver.ResolveString(194122338))) {
				if (this.ComponentType == StringResolver.ResolveString(194122388)) {
					// The divisor is the largest value of the widened field: 2^18-1 for 19 bits,
					// 2^16-1 for 17 bits and 32767 otherwise. Example: precision 17, x = 16384
					// with low bit 0 gives 32768 / 65535, about 0.5.
					int maxValue = (this.Precision != 19) ? ((this.Precision == 17) ? 65535 : 32767) : 262143;
					float inverse = 1f / maxValue;
					for (int i = 0; i < this.Count; i++) {
						short x = binaryReader.ReadInt16();
						short y = binaryReader.ReadInt16();
						short z = binaryReader.ReadInt16();
						short extra = binaryReader.ReadInt16();
						if (this.Precision == 19) {
							// Each axis is shifted left 3 and takes its three low bits from the
							// fourth short. x takes bits 1-3; y takes bit 0 plus bits 9-10; z
							// takes bits 7-8 plus bit 15. This mirrors the High layout in
							// WritePackedNormals.
							values[i] = new Vector32((x << 3) | (extra >> 1 & 7), (y << 3) | (extra >> 8 & 6) | (extra & 1), (z << 3) | (extra >> 13 & 4) | (extra >> 7 & 3)) * inverse;
						} else if (this.Precision == 17) {
							// Each axis takes one extra low bit: x from bit 0, y from bit 7 and z
							// from bit 15, mirroring the Medium layout in WritePackedNormals.
							values[i] = new Vector32((x << 1) | (extra & 1), (y << 1) | (extra >> 7 & 1), (z << 1) | (extra >> 15 & 1)) * inverse;
						} else {
							values[i] = new Vector32(x, y, z) * inverse;
						}
					}
				} else {
					throw new Exception(StringResolver.ResolveString(194203538) + this.ComponentType);
				}
			} else {
				for (int j = 0; j < this.Count; j++) {
					values[j] = new Vector32(binaryReader.ReadSingle(), binaryReader.ReadSingle(), binaryReader.ReadSingle());
				}
			}

			return values;
		}

		/// <summary>
		/// Reads only the fourth short of each 8-byte packed record; the first six bytes (the
		/// position) are read and discarded. x and y are stored as unsigned fields and mapped back
		/// to [-1, 1]. z is rebuilt from unit length, and bit 14 gives its sign.
		/// </summary>
		public Vector32[] ReadNormalData(List<BinaryReader> readers) {
			BinaryReader binaryReader = SeekData(readers, 8);
			Vector32[] values = new Vector32[this.Count];
			if (!(this.ComponentType == StringResolver.ResolveString(194122388)))
			{
				throw new Exception(StringResolver.ResolveString(194203538) + this.ComponentType);
			}
			for (int i = 0; i < this.Count; i++) {
				binaryReader.ReadInt32();
				binaryReader.ReadInt16();
				// The short is sign-extended into an int, but every field is masked afterwards, so
				// the extension does not leak into the decoded values.
				int packed = binaryReader.ReadInt16();
				Vector32 normal;
				if (this.Precision == 16) {
					// 7-bit fields in bits 0-6 and 7-13. Example: a field value of 127 gives 127 /
					// 63.5 - 1 = 1.
					normal = new Vector32((packed & 127) / 63.5f - 1f, (packed >> 7 & 127) / 63.5f - 1f, 0f);
				} else if (this.Precision == 17) {
					normal = new Vector32((packed >> 1 & 63) / 31.5f - 1f, (packed >> 8 & 63) / 31.5f - 1f, 0f);
				} else {
					normal = new Vector32((packed >> 4 & 7) / 3.5f - 1f, (packed >> 11 & 7) / 3.5f - 1f, 0f);
				}
				// When x²+y² reaches 1, no z remains; z is not computed and nxs is called on the
				// vector instead.
				float lengthSquared = Vector32.FloatDot(normal, normal);
				if (lengthSquared >= 1f) {
					normal.nxs();
				} else {
					// Example: x = 0.6 and y = 0 give z = sqrt(1 - 0.36) = 0.8, negated when bit
					// 14 is set. WritePackedNormals sets that bit when the source normal's z is
					// negative.
					normal.FloatZ = (float)(Math.Sqrt(1f - lengthSquared) * (((packed & 16384) != 0) ? (-1f) : 1f));
				}
				values[i] = normal;
			}
			return values;
		}
	}

	/// <summary>
	/// Output of loading for one group id: Vertices holds each referenced position once per
	/// mapping, and the two index lists point into Vertices. Triangle data lands in ScatterIndices
	/// unless gather mode is requested; line segments always go to GatherIndices.
	/// </summary>
	public sealed class MeshGroup {
		public List<int> ScatterIndices = new List<int>();

		public List<int> GatherIndices = new List<int>();

		public List<Vector32> Vertices = new List<Vector32>();
	}

	/// <summary>
	/// A batch handed to the LoadMeshes callback. Triangle batches fill TriangleIndices, while line
	/// batches fill Ranges with every point index and leave TriangleIndices null.
	/// </summary>
	public sealed class DrawCall {
		public int BatchIndex;

		public Vector32[] Positions;

		public int[] TriangleIndices;

		public int[] Ranges;

		public bool IsFlipped;
	}

	/// <summary>
	/// Flushes every entry's writer first so bytes still buffered in the BinaryWriter reach the
	/// MemoryStream before it is archived. Each BaseStream is cast to MemoryStream, and any other
	/// stream type would fail the cast.
	/// </summary>
	public static void WriteArchive(BufferWriter.BufferStream buffers, MemoryStream manifest, string path, bool compress) {
		foreach (BufferWriter.StreamEntry current in buffers.Streams)
		{
			current.Writer.Flush();
		}
		var source = Enumerable.Select(buffers.Streams, (BufferWriter.StreamEntry entry) => (MemoryStream)entry.Writer.BaseStream);

		WriteArchive(source.ToArray(), manifest, path, compress);
	}

	/// <summary>
	/// The manifest is written first under a fixed entry name, then each stream under a prefix plus
	/// its index formatted with a fixed format string. That position in the list is the stream
	/// index DataAccessor.StreamIndex refers to, as long as OpenDataReaders lists the entries in
	/// the same order. The compress flag picks ResourceBundleWriter at the Fastest level instead of
	/// ArchiveWriter.
	/// </summary>
	public static void WriteArchive(MemoryStream[] streams, MemoryStream manifest, string path, bool compress) {
		OutputFileBase writer = (!compress) ? new ArchiveWriter(path, true) : new ResourceBundleWriter(path, true, CompressionLevel.Fastest);
		manifest.Seek(0L, SeekOrigin.Begin);
		writer.WriteStream(manifest, StringResolver.ResolveString(194123418), true);
		for (int i = 0; i < streams.Length; i++) {
			// Writing leaves a MemoryStream positioned at its end, so each stream is rewound
			// before it is handed to the writer.
			streams[i].Seek(0L, SeekOrigin.Begin);
			writer.WriteStream(streams[i], StringResolver.ResolveString(194125095) + i.ToString(StringResolver.ResolveString(194194757)), true);
		}
		writer.Flush();
	}

	/// <summary>
	/// Stores only the data streams, without a manifest. Unlike the first overload it does not
	/// flush the stream writers, so callers must flush them beforehand.
	/// </summary>
	public static void WriteArchive(BufferWriter.BufferStream buffers, string path, bool compress) {
		var source = Enumerable.Select(buffers.Streams, (BufferWriter.StreamEntry entry) => (MemoryStream)entry.Writer.BaseStream).ToArray();

		OutputFileBase writer = (!compress) ? new ArchiveWriter(path, true) : new ResourceBundleWriter(path, true, CompressionLevel.Fastest);
		for (int i = 0; i < source.Length; i++) {
			source[i].Seek(0L, SeekOrigin.Begin);
			writer.WriteStream(source[i], StringResolver.ResolveString(194125095) + i.ToString(StringResolver.ResolveString(194194757)), true);
		}
		writer.Flush();
	}

	/// <summary>
	/// Reads only the manifest and never the binary data. Nodes from the first query contribute
	/// their count divided by 3, which turns an index count into triangles (36 indices give 12).
	/// Nodes from the second query contribute their count as is. elementCount is the number of
	/// nodes matched by both queries.
	/// </summary>
	public static void CountPrimitives(string path, out int primitiveCount, out int elementCount) {
		MemoryStream stream = ZipHelper.ExtractEntryToMemory(path, StringResolver.ResolveString(194123418));
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.Load(stream);
		stream.Close();
		primitiveCount = 0;
		elementCount = 0;
		foreach (XmlNode xmlNode in xmlDocument.SelectNodes(StringResolver.ResolveString(194203552))) {
			primitiveCount += int.Parse(xmlNode.Attributes[StringResolver.ResolveString(194122553)].Value) / 3;
			elementCount++;
		}
		foreach (XmlNode xmlNode in xmlDocument.SelectNodes(StringResolver.ResolveString(194203458))) {
			primitiveCount += int.Parse(xmlNode.Attributes[StringResolver.ResolveString(194122553)].Value);
			elementCount++;
		}
	}

	/// <summary>
	/// Produces one reader per data entry the manifest lists, in manifest order. That order is what
	/// DataAccessor.StreamIndex indexes into.
	/// </summary>
	public static List<BinaryReader> OpenDataReaders(string path, XmlDocument document) {
		List<BinaryReader> readers = new List<BinaryReader>();
		foreach (XmlNode node in document.SelectNodes(StringResolver.ResolveString(194125061))) {
			MemoryStream memoryStream = ZipHelper.ExtractEntryToMemory(path, node.Attributes[StringResolver.ResolveString(194123706)].Value);
			if (memoryStream == null) {
				// Stops at the first entry that cannot be extracted, so later entries are skipped
				// and the indices stay contiguous.
				break;
			}
			int shortCount = (int)memoryStream.Length / 2;
			short[] shorts = new BufferWriter.PackedBuffer {
				Bytes = memoryStream.GetBuffer()
			}.Shorts;
			// Prefix-sums the data as 32-bit ints, turning stored deltas into absolute values: [5,
			// 2, 3] becomes [5, 7, 10]. shortCount / 2 is the number of ints. The second flag does
			// the same over 16-bit values, where overflowing sums wrap.
			if (BufferWriter.GetFlagAttribute(node, StringResolver.ResolveString(194123334))) {
				int[] ints = new BufferWriter.PackedBuffer {
					Bytes = memoryStream.GetBuffer()
				}.Ints;
				for (int i = 1; i < shortCount / 2; i++) {
					ints[i] += ints[i - 1];
				}
			} else if (BufferWriter.GetFlagAttribute(node, StringResolver.ResolveString(194123344))) {
				for (int j = 1; j < shortCount; j++) {
					shorts[j] += shorts[j - 1];
				}
			}
			// The data is stored as four planes of shortCount/4 shorts each and is rebuilt into
			// records of four shorts. Example with 8 shorts: a0 a1 b0 b1 c0 c1 d0 d1 becomes a0 b0
			// c0 d0 a1 b1 c1 d1. The copy is needed because the output overwrites its own source.
			// Any delta decoding has already run, so deltas apply within each plane.
			if (BufferWriter.GetFlagAttribute(node, StringResolver.ResolveString(194118931))) {
				short[] copy = new short[shortCount];
				Buffer.BlockCopy(shorts, 0, copy, 0, shortCount * 2);
				for (int k = 0; k < shortCount; k += 4) {
					shorts[k] = copy[k / 4 + shortCount / 4 * 0];
					shorts[k + 1] = copy[k / 4 + shortCount / 4 * 1];
					shorts[k + 2] = copy[k / 4 + shortCount / 4 * 2];
					shorts[k + 3] = copy[k / 4 + shortCount / 4 * 3];
				}
			}
			readers.Add(new BinaryReader(memoryStream));
		}
		// A fallback single entry is used when the manifest lists no data or the first listed
		// entry is missing; if that entry is also missing, the method throws.
		if (readers.Count == 0) {
			MemoryStream fallbackStream = ZipHelper.ExtractEntryToMemory(path, StringResolver.ResolveString(194118878));
			if (fallbackStream == null) {
				throw new Exception(StringResolver.ResolveString(194203492) + path);
			}
			readers.Add(new BinaryReader(fallbackStream));
		}
		return readers;
	}

	/// <summary>
	/// Returns null when the needed attributes are absent, in which case TransformPositions leaves
	/// packed positions as zero vectors.
	/// </summary>
	protected static SphereQuery? ReadBoundingSphere(XmlNode node, LoadMode mode) {
		SphereQuery? result = default(SphereQuery?);
		if (mode == LoadMode.Sphere) {
			if (node.Attributes[StringResolver.ResolveString(194118053)] != null) {
				SphereQuery sphere = default(SphereQuery);
				sphere.Center = Vector32.ParseFloats(BufferWriter.GetAttribute(node, StringResolver.ResolveString(194118053)));
				sphere.Radius = float.Parse(BufferWriter.GetAttribute(node, StringResolver.ResolveString(194117970)), CultureInfo.InvariantCulture);
				result = new SphereQuery?(sphere);
			}
		} else if (node.Attributes[StringResolver.ResolveString(194121779)] != null && node.Attributes[StringResolver.ResolveString(194121767)] != null) {
			Vector32 min = Vector32.ParseFloats(BufferWriter.GetAttribute(node, StringResolver.ResolveString(194121779)));
			Vector32 max = Vector32.ParseFloats(BufferWriter.GetAttribute(node, StringResolver.ResolveString(194121767)));
			Vector32 size = max - min;
			SphereQuery item = new SphereQuery {
				Center = (max + min) * 0.5f,
				Radius = (float)(Math.Max(size.FloatX, Math.Max(size.FloatY, size.FloatZ)) * 0.5)
			};
			result = new SphereQuery?(item);
		}
		return result;
	}

	/// <summary>
	/// Returns null when the file does not exist and throws when the archive has no manifest entry.
	/// The readers are opened once and shared by every node; the same groups list and drawIndex
	/// counter also carry across every top-level node. The readers are closed after the walk.
	/// </summary>
	public static List<MeshGroup> LoadMeshes(string path, Matrix4 transform, Action<DrawCall> onDrawCall) {
		if (!File.Exists(path)) {
			return null;
		}
		MemoryStream stream = ZipHelper.ExtractEntryToMemory(path, StringResolver.ResolveString(194123418));
		if (stream == null) {
			throw new Exception(StringResolver.ResolveString(194203392) + path);
		}
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.Load(stream);
		List<BinaryReader> readers = OpenDataReaders(path, xmlDocument);
		List<MeshGroup> groups = new List<MeshGroup>();
		// An integer root attribute equal to 2 switches packed positions to box bounds; any other
		// value uses the stored sphere.
		bool boxBounds = BufferWriter.GetIntAttribute(xmlDocument.SelectSingleNode(StringResolver.ResolveString(194125137)), StringResolver.ResolveString(194122178)) == 2;
		int drawIndex = 0;
		foreach (XmlNode node in xmlDocument.SelectNodes(StringResolver.ResolveString(194203353))) {
			LoadNode(node, readers, transform, onDrawCall, groups, ref drawIndex, boxBounds);
		}
		stream.Dispose();
		foreach (BinaryReader reader in readers) {
			reader.Close();
		}
		return groups;
	}

	/// <summary>
	/// Returns true only when the node has no geometry of its own and its first child has geometry
	/// with a non-empty group attribute. That geometry then serves as the shared template for every
	/// child instance.
	/// </summary>
	private static bool TryGetInstancedGeometry(XmlNode node, out XmlNode geometry) {
		geometry = null;
		if (node.SelectSingleNode(StringResolver.ResolveString(194119634)) == null) {
			XmlNode xmlNode = node.SelectSingleNode(StringResolver.ResolveString(194203339));
			if (xmlNode != null) {
				geometry = xmlNode.SelectSingleNode(StringResolver.ResolveString(194119634));
				return geometry != null && geometry.Attributes[StringResolver.ResolveString(194203376)] != null && geometry.Attributes[StringResolver.ResolveString(194203376)].Value != string.Empty;
			}
		}
		return false;
	}

	/// <summary>
	/// Without a transform element the result is the identity, and mirrored and scaleSigns stay at
	/// their defaults. The matrix is composed as scale, then rotation, then translation.
	/// </summary>
	private static Matrix4 ReadTransform(XmlNode node, bool convertRotation, out bool mirrored, out Vector32 scaleSigns) {
		mirrored = false;
		scaleSigns = new Vector32(1f, 1f, 1f);
		XmlNode xmlNode = node.SelectSingleNode(StringResolver.ResolveString(194118681));
		if (xmlNode == null) {
			return Matrix4.Identity();
		}
		Vector33 scale = new Vector33(1.0, 1.0, 1.0);
		Vector33 translation = new Vector33(0.0, 0.0, 0.0);
		MeasurePlane rotation = new MeasurePlane(0.0, 0.0, 0.0, 1.0);
		if (xmlNode.Attributes[StringResolver.ResolveString(194118662)] != null) {
			translation = Vector33.ParseDoubles(xmlNode.Attributes[StringResolver.ResolveString(194118662)].Value);
		}
		if (xmlNode.Attributes[StringResolver.ResolveString(194118704)] != null) {
			rotation = MeasurePlane.Parse(xmlNode.Attributes[StringResolver.ResolveString(194118704)].Value);
		}
		if (xmlNode.Attributes[StringResolver.ResolveString(194122715)] != null) {
			scale = Vector33.ParseDoubles(xmlNode.Attributes[StringResolver.ResolveString(194122715)].Value);
		}
		// Only in this mode are the four rotation values taken as axis plus angle (W) and
		// converted to a quaternion (axis·sin(θ/2), cos(θ/2)); otherwise they are used as a
		// quaternion directly. An odd number of negative scale components makes the product of the
		// signs negative. In that case the scale is made positive, and the signs are returned so
		// the reflection can be applied to positions instead. Example: scale (-1, 2, 3) gives
		// signs (-1, 1, 1), mirrored true and scale (1, 2, 3). A zero component has sign 0, so it
		// never counts as mirrored.
		if (convertRotation) {
			scaleSigns = new Vector32(Math.Sign(scale.X), Math.Sign(scale.Y), Math.Sign(scale.Z));
			mirrored = (scaleSigns.FloatX * scaleSigns.FloatY * scaleSigns.FloatZ < 0f);
			if (mirrored) {
				scale = new Vector33(Math.Abs(scale.X), Math.Abs(scale.Y), Math.Abs(scale.Z));
			}
			double halfAngle = rotation.W * 0.5;
			double sin = Math.Sin(halfAngle);
			double cos = Math.Cos(halfAngle);
			rotation = new MeasurePlane(rotation.X * sin, rotation.Y * sin, rotation.Z * sin, cos);
		}
		return Matrix4.CreateScale(scale) * Matrix4.CreateFromQuaternion(rotation) * Matrix4.CreateTranslation(translation);
	}

	/// <summary>
	/// The index and position arrays are read once and shared by every instance. Each child
	/// instance gets its own transform, applied before the parent transform, plus its own winding
	/// and group id. Every child is expected to have a geometry element. drawIndex advances for
	/// each instance even when its group id fails to parse and no group is assigned.
	/// </summary>
	private static void LoadInstances(XmlNode node, DataAccessor indexAccessor, DataAccessor positionAccessor, List<BinaryReader> readers, Matrix4 transform, Action<DrawCall> onDrawCall, List<MeshGroup> groups, ref int drawIndex, bool boxBounds) {
		int[] indices = indexAccessor.ReadIntData(readers);
		Vector32[] positions = positionAccessor.ReadVector3Data(readers);
		foreach (XmlNode instance in node.SelectNodes(StringResolver.ResolveString(194203339))) {
			XmlNode xmlNode = instance.SelectSingleNode(StringResolver.ResolveString(194119634));
			int? groupId = null;
			if (xmlNode.Attributes[StringResolver.ResolveString(194203376)] != null) {
				int value;
				if (int.TryParse(xmlNode.Attributes[StringResolver.ResolveString(194203376)].Value, NumberStyles.Integer, Culture.Invariant, out value))
				{
					groupId = new int?(value);
				}
			}
			bool mirrored = false;
			Vector32 scaleSigns;
			// convertRotation is true here, so only instances can be mirrored; LoadNode passes
			// false and its mirrored flag always stays false.
			Matrix4 instanceTransform = ReadTransform(instance, true, out mirrored, out scaleSigns) * transform;
			int[] instanceIndices = ReorderWinding(indices, mirrored);
			Vector32[] instancePositions = TransformPositions(xmlNode, positionAccessor, positions, boxBounds, mirrored, scaleSigns, instanceTransform);
			if (onDrawCall != null) {
				EmitDrawCall(instance, onDrawCall, drawIndex, instancePositions, instanceIndices);
			}
			if (groupId.HasValue) {
				AssignVertexGroups(groupId.Value, instanceIndices, instancePositions, groups, false);
			}
			drawIndex++;
		}
	}

	/// <summary>
	/// Looks for the flip attribute two levels below the node itself, and falls back to the same
	/// path under the node's grandparent. The value is parsed with double.Parse in the current
	/// culture, and the batch counts as flipped only when that value is positive.
	/// </summary>
	private static void EmitDrawCall(XmlNode node, Action<DrawCall> onDrawCall, int drawIndex, Vector32[] positions, int[] indices) {
		XmlAttribute xmlAttribute = node.SelectSingleNode(StringResolver.ResolveString(194119617))?.SelectSingleNode(StringResolver.ResolveString(194119664))?.Attributes[StringResolver.ResolveString(194119562)];
		if (xmlAttribute == null) {
			xmlAttribute = node.ParentNode.ParentNode.SelectSingleNode(StringResolver.ResolveString(194119617))?.SelectSingleNode(StringResolver.ResolveString(194119664))?.Attributes[StringResolver.ResolveString(194119562)];
		}
		bool flipped = xmlAttribute != null && 0.0 < double.Parse(xmlAttribute.Value);

		onDrawCall(new DrawCall {
			Positions = positions,
			TriangleIndices = indices,
			BatchIndex = drawIndex,
			IsFlipped = flipped
		});
	}

	/// <summary>
	/// Always returns a new array, so the index array shared across instances is never altered.
	/// With reverse set, the first and third index of each triangle swap, so (0,1,2) becomes
	/// (2,1,0) and the orientation flips under a mirror. The length must be a multiple of 3, or the
	/// last partial triangle reads past the end.
	/// </summary>
	private static int[] ReorderWinding(int[] indices, bool reverse) {
		int[] result = new int[indices.Length];
		int i = 0;
		while (i < indices.Length) {
			result[i] = indices[reverse ? (i + 2) : i];
			result[i + 1] = indices[i + 1];
			result[i + 2] = indices[reverse ? i : (i + 2)];
			i += 3;
		}
		return result;
	}

	/// <summary>
	/// Packed positions are first scaled by the bounding sphere. For example, (0.5, 0, 0) with
	/// radius 2 and center (1,1,1) becomes (2, 1, 1). When no bounds are found, every output stays
	/// a zero vector. Mirror signs are applied in local space before the transform, which restores
	/// the reflection ReadTransform removed from the scale.
	/// </summary>
	private static Vector32[] TransformPositions(XmlNode node, DataAccessor accessor, Vector32[] positions, bool boxBounds, bool mirrored, Vector32 scaleSigns, Matrix4 transform) {
		Vector32[] result = new Vector32[positions.Length];
		if (accessor.UsesPackedEncoding()) {
			SphereQuery? bounds = ReadBoundingSphere(node, boxBounds ? LoadMode.Box : LoadMode.Sphere);
			if (bounds.HasValue) {
				for (int i = 0; i < positions.Length; i++) {
					result[i] = positions[i] * bounds.Value.Radius + bounds.Value.Center;
					if (mirrored) {
						result[i] = new Vector32(scaleSigns.FloatX * result[i].FloatX, scaleSigns.FloatY * result[i].FloatY, scaleSigns.FloatZ * result[i].FloatZ);
					}
					result[i] = transform.TransformPoint(result[i]);
				}
			}
		} else {
			for (int j = 0; j < positions.Length; j++) {
				result[j] = positions[j];
				if (mirrored) {
					result[j] = new Vector32(scaleSigns.FloatX * result[j].FloatX, scaleSigns.FloatY * result[j].FloatY, scaleSigns.FloatZ * result[j].FloatZ);
				}
				result[j] = transform.TransformPoint(result[j]);
			}
		}
		return result;
	}

	/// <summary>
	/// With perVertex set, each index's group comes from its vertex id; otherwise it comes from its
	/// face id (index / 3), and faces beyond the id array are skipped. Only the low 24 bits of an
	/// id select the group, and the groups list grows to fit. Face mode keeps one map per group
	/// because a vertex shared by faces of two groups must be copied into both. Per-vertex mode can
	/// share one map because a vertex always resolves to the same group. Maps live only for this
	/// call, so vertices from different nodes are never merged.
	/// </summary>
	private static void AssignVertexGroups(int[] groupIds, int[] indices, Vector32[] positions, List<MeshGroup> groups, bool perVertex) {
		Dictionary<int, int> dictionary = new Dictionary<int, int>();
		List<Dictionary<int, int>> maps = new List<Dictionary<int, int>>();
		for (int i = 0; i < indices.Length; i++) {
			int face = i / 3;
			if (perVertex || face < groupIds.Length) {
				int vertexIndex = indices[i];
				int groupIndex = (perVertex ? groupIds[vertexIndex] : groupIds[face]) & 16777215;
				while (groupIndex >= groups.Count) {
					groups.Add(new MeshGroup());
				}
				while (!perVertex && groupIndex >= maps.Count) {
					maps.Add(new Dictionary<int, int>());
				}
				if (!perVertex) {
					dictionary = maps[groupIndex];
				}
				AddVertex(groups[groupIndex], dictionary, vertexIndex, positions, false);
			}
		}
	}

	/// <summary>
	/// Deduplicates by source index: the first time an index is seen, its position is appended and
	/// its local slot is recorded. Every call then appends that slot to the chosen index list.
	/// Example: indices 5, 7, 5 give Vertices [p5, p7] and indices [0, 1, 0]. The range check runs
	/// only on first sight of an index.
	/// </summary>
	private static void AddVertex(MeshGroup group, Dictionary<int, int> map, int vertexIndex, Vector32[] positions, bool gather) {
		if (!map.ContainsKey(vertexIndex)) {
			if (vertexIndex >= positions.Length) {
				throw new Exception(StringResolver.ResolveString(194203367));
			}
			int count = group.Vertices.Count;
			group.Vertices.Add(positions[vertexIndex]);
			map.Add(vertexIndex, count);
		}
		if (gather) {
			group.GatherIndices.Add(map[vertexIndex]);
			return;
		}
		group.ScatterIndices.Add(map[vertexIndex]);
	}

	/// <summary>
	/// Puts every index into one group (the low 24 bits of groupId) through a single map, so
	/// repeated indices share one vertex. The gather flag picks which index list receives them.
	/// </summary>
	public static void AssignVertexGroups(int groupId, int[] indices, Vector32[] positions, List<MeshGroup> groups, bool gather) {
		Dictionary<int, int> dictionary = new Dictionary<int, int>();
		for (int i = 0; i < indices.Length; i++) {
			int vertexIndex = indices[i];
			int groupIndex = groupId & 16777215;
			while (groupIndex >= groups.Count) {
				groups.Add(new MeshGroup());
			}
			AddVertex(groups[groupIndex], dictionary, vertexIndex, positions, gather);
		}
	}

	/// <summary>
	/// Processes one node, then recurses into its children with the node's accumulated transform.
	/// An instanced node is handed entirely to LoadInstances and is not recursed into further.
	/// </summary>
	private static void LoadNode(XmlNode node, List<BinaryReader> readers, Matrix4 transform, Action<DrawCall> onDrawCall, List<MeshGroup> groups, ref int drawIndex, bool boxBounds) {
		XmlNode instanceGeometry;
		if (TryGetInstancedGeometry(node, out instanceGeometry)) {
			LoadInstances(node, DataAccessor.ParseAccessor(instanceGeometry, StringResolver.ResolveString(194119428)), DataAccessor.ParseAccessor(instanceGeometry, StringResolver.ResolveString(194118045)), readers, transform, onDrawCall, groups, ref drawIndex, boxBounds);
			return;
		}
		XmlNode xmlNode = node.SelectSingleNode(StringResolver.ResolveString(194119634));
		bool mirrored = false;
		Vector32 scaleSigns;
		transform = ReadTransform(node, false, out mirrored, out scaleSigns) * transform;
		if (xmlNode != null) {
			DataAccessor indexAccessor = DataAccessor.ParseAccessor(xmlNode, StringResolver.ResolveString(194119428));
			DataAccessor positionAccessor = DataAccessor.ParseAccessor(xmlNode, StringResolver.ResolveString(194118045));
			DataAccessor faceGroupAccessor = DataAccessor.ParseAccessor(xmlNode, StringResolver.ResolveString(194203317));
			DataAccessor vertexGroupAccessor = DataAccessor.ParseAccessor(xmlNode, StringResolver.ResolveString(194119474));
			// Data is read only when something consumes it: group arrays or a callback. drawIndex
			// still advances for every geometry element, so batch numbers do not depend on whether
			// a callback was given.
			if (indexAccessor != null && positionAccessor != null && (faceGroupAccessor != null || vertexGroupAccessor != null || onDrawCall != null)) {
				int[] indices = ReorderWinding(indexAccessor.ReadIntData(readers), mirrored);
				Vector32[] positions = TransformPositions(xmlNode, positionAccessor, positionAccessor.ReadVector3Data(readers), boxBounds, mirrored, scaleSigns, transform);
				if (onDrawCall != null) {
					EmitDrawCall(node, onDrawCall, drawIndex, positions, indices);
				}
				// Per-vertex group ids take precedence over per-face ids when both are present.
				if (vertexGroupAccessor != null) {
					AssignVertexGroups(vertexGroupAccessor.ReadIntData(readers), indices, positions, groups, true);
				} else if (faceGroupAccessor != null) {
					AssignVertexGroups(faceGroupAccessor.ReadIntData(readers), indices, positions, groups, false);
				}
			}
			drawIndex++;
		}
		XmlNode lineNode = node.SelectSingleNode(StringResolver.ResolveString(194118695));
		if (lineNode != null) {
			// Line positions come in pairs, one segment per group id. The segment points go
			// straight into the group's Vertices without deduplication and are referenced from
			// GatherIndices. No mirror is applied, and the emitted batch lists every point index
			// in Ranges.
			DataAccessor lineGroupAccessor = DataAccessor.ParseAccessor(lineNode, StringResolver.ResolveString(194119458));
			DataAccessor linePositionAccessor = DataAccessor.ParseAccessor(lineNode, StringResolver.ResolveString(194118045));
			if (linePositionAccessor != null && lineGroupAccessor != null) {
				Vector32[] linePositions = TransformPositions(lineNode, linePositionAccessor, linePositionAccessor.ReadVector3Data(readers), boxBounds, false, scaleSigns, transform);
				if (onDrawCall != null) {
					DrawCall drawCall = new DrawCall {
						BatchIndex = drawIndex,
						Positions = linePositions,
						Ranges = Enumerable.ToArray(Enumerable.Range(0, linePositions.Length))
					};
					onDrawCall(drawCall);
				}
				if (lineGroupAccessor != null) {
					int[] lineGroups = lineGroupAccessor.ReadIntData(readers);
					for (int i = 0; i < lineGroups.Length; i++) {
						int groupIndex = lineGroups[i] & 16777215;
						while (groupIndex >= groups.Count) {
							groups.Add(new MeshGroup());
						}
						MeshGroup group = groups[groupIndex];
						group.Vertices.Add(linePositions[2 * i]);
						group.Vertices.Add(linePositions[2 * i + 1]);
						group.GatherIndices.Add(group.Vertices.Count - 2);
						group.GatherIndices.Add(group.Vertices.Count - 1);
					}
				}
			}
			drawIndex++;
		}
		foreach (XmlNode child in node.SelectNodes(StringResolver.ResolveString(194203339))) {
			LoadNode(child, readers, transform, onDrawCall, groups, ref drawIndex, boxBounds);
		}
	}

	/// <summary>
	/// Writes one geometry element. Quads are split into two triangles: a, b, c, d becomes (a, b,
	/// c) and (c, d, a). Positions are stored as float triples, 12 bytes each, in a stream reserved
	/// up front under the plain float type that ReadVector3Data reads.
	/// </summary>
	public static void WriteMeshGeometry(XmlWriter writer, BufferWriter.BufferStream buffers, TriangleMesh2 mesh, int id) {
		writer.WriteStartElement(StringResolver.ResolveString(194119634));
		writer.WriteAttributeString(StringResolver.ResolveString(194203302), StringResolver.ResolveString(194203220));
		writer.WriteAttributeString(StringResolver.ResolveString(194203208), id.ToString());
		List<int> indices = new List<int>();
		foreach (TriangleMesh2.Triangle triangle in mesh.GetTriangles()) {
			indices.Add(triangle.First());
			indices.Add(triangle.Second());
			indices.Add(triangle.Third());
			if (triangle.IsQuad()) {
				indices.Add(triangle.Third());
				indices.Add(triangle.Fourth());
				indices.Add(triangle.First());
			}
		}
		writer.WriteStartElement(StringResolver.ResolveString(194119428));
		BufferWriter.WriteIndices(writer, buffers, false, indices.ToArray(), false, true);
		writer.WriteEndElement();
		writer.WriteStartElement(StringResolver.ResolveString(194118045));
		int streamIndex = buffers.Reserve(mesh.VertexCount() * 12, BufferWriter.BufferKind.Vertex);
		BufferWriter.WriteAccessor(writer, buffers, mesh.VertexCount(), StringResolver.ResolveString(194122338), streamIndex, 12);
		foreach (Vector33 vertex in mesh.EnumerateVertices()) {
			buffers.EntryAt(streamIndex).Writer.Write((float)vertex.X);
			buffers.EntryAt(streamIndex).Writer.Write((float)vertex.Y);
			buffers.EntryAt(streamIndex).Writer.Write((float)vertex.Z);
		}
		writer.WriteEndElement();
		writer.WriteEndElement();
	}

	/// <summary>
	/// A zero translation writes nothing. Components are joined by a separator and use invariant
	/// culture, so the decimal point does not depend on the machine's locale.
	/// </summary>
	public static void WriteTranslation(XmlWriter writer, Vector32 translation) {
		if (translation.Magnitude() == 0f) {
			return;
		}
		writer.WriteStartElement(StringResolver.ResolveString(194118681));
		writer.WriteAttributeString(StringResolver.ResolveString(194118662), translation.FloatX.ToString(Culture.Invariant) + StringResolver.ResolveString(194124230) + translation.FloatY.ToString(Culture.Invariant) + StringResolver.ResolveString(194124230) + translation.FloatZ.ToString(Culture.Invariant));
		writer.WriteEndElement();
	}

	/// <summary>
	/// Splits the matrix into translation from the fourth row, per-axis scale from the row lengths,
	/// and a rotation stored as axis plus angle, which is the form ReadTransform converts back when
	/// its conversion flag is set. The translation attribute is always written here, unlike in
	/// WriteTranslation.
	/// </summary>
	public static void WriteTransformMatrix(XmlWriter writer, Matrix4 matrix) {
		Vector32 translation = new Vector32((float)matrix.M41, (float)matrix.M42, (float)matrix.M43);
		writer.WriteStartElement(StringResolver.ResolveString(194118681));
		Vector33 axis = new Vector33(matrix.M11, matrix.M12, matrix.M13);
		double scaleX = axis.Length();
		axis = new Vector33(matrix.M21, matrix.M22, matrix.M23);
		double scaleY = axis.Length();
		axis = new Vector33(matrix.M31, matrix.M32, matrix.M33);
		double scaleZ = axis.Length();
		// A negative determinant means a reflection, which is carried by the z scale alone so the
		// remaining rows form a proper rotation.
		if (matrix.Determinant3() < 0.0) {
			scaleZ = -scaleZ;
		}
		// The scale attribute is written only when some axis differs from 1 by more than 1e-6;
		// otherwise the reader keeps its default of 1.
		if (1E-06 < Math.Max(Math.Abs(scaleX - 1.0), Math.Max(Math.Abs(scaleY - 1.0), Math.Abs(scaleZ - 1.0)))) {
			writer.WriteAttributeString(StringResolver.ResolveString(194122715), scaleX.ToString(Culture.Invariant) + StringResolver.ResolveString(194124230) + scaleY.ToString(Culture.Invariant) + StringResolver.ResolveString(194124230) + scaleZ.ToString(Culture.Invariant));
		}
		writer.WriteAttributeString(StringResolver.ResolveString(194118662), translation.FloatX.ToString(Culture.Invariant) + StringResolver.ResolveString(194124230) + translation.FloatY.ToString(Culture.Invariant) + StringResolver.ResolveString(194124230) + translation.FloatZ.ToString(Culture.Invariant));
		// Premultiplying by the inverse scale normalizes each row and leaves the pure rotation for
		// the quaternion extraction.
		matrix = Matrix4.CreateScale(1.0 / scaleX, 1.0 / scaleY, 1.0 / scaleZ) * matrix;
		double trace = matrix.M11 + matrix.M22 + matrix.M33;
		double qw;
		double qx;
		double qy;
		double qz;
		// Trace-based quaternion extraction. When the trace is not positive, it branches on the
		// largest diagonal element so the square root stays well away from zero.
		if (trace > 0.0) {
			double s = Math.Sqrt(trace + 1.0) * 2.0;
			qw = 0.25 * s;
			qx = (matrix.M23 - matrix.M32) / s;
			qy = (matrix.M31 - matrix.M13) / s;
			qz = (matrix.M12 - matrix.M21) / s;
		} else if (matrix.M11 > matrix.M22 && matrix.M11 > matrix.M33) {
			double s = Math.Sqrt(1.0 + (matrix.M11 - matrix.M22 - matrix.M33)) * 2.0;
			qw = (matrix.M23 - matrix.M32) / s;
			qx = 0.25 * s;
			qy = (matrix.M21 + matrix.M12) / s;
			qz = (matrix.M31 + matrix.M13) / s;
		} else if (matrix.M22 > matrix.M33) {
			double s = Math.Sqrt(1.0 + (matrix.M22 - matrix.M11 - matrix.M33)) * 2.0;
			qw = (matrix.M31 - matrix.M13) / s;
			qx = (matrix.M21 + matrix.M12) / s;
			qy = 0.25 * s;
			qz = (matrix.M32 + matrix.M23) / s;
		} else {
			double s = Math.Sqrt(1.0 + (matrix.M33 - matrix.M11 - matrix.M22)) * 2.0;
			qw = (matrix.M12 - matrix.M21) / s;
			qx = (matrix.M31 + matrix.M13) / s;
			qy = (matrix.M32 + matrix.M23) / s;
			qz = 0.25 * s;
		}
		// Converts the quaternion to axis plus angle. Example: a 90° turn about z has w ≈ 0.7071,
		// so the angle is π/2 and the axis is (0, 0, 1). An identity rotation has sinHalf 0, so
		// the attribute is omitted and the reader keeps its default.
		double angle = 2.0 * Math.Acos(qw);
		double sinHalf = Math.Sqrt(1.0 - qw * qw);
		if (sinHalf != 0.0) {
			Vector33 rotationAxis = new Vector33(qx / sinHalf, qy / sinHalf, qz / sinHalf);
			writer.WriteAttributeString(StringResolver.ResolveString(194118704), rotationAxis.X.ToString(Culture.Invariant) + StringResolver.ResolveString(194124230) + rotationAxis.Y.ToString(Culture.Invariant) + StringResolver.ResolveString(194124230) + rotationAxis.Z.ToString(Culture.Invariant) + StringResolver.ResolveString(194124230) + angle.ToString(Culture.Invariant));
		}
		writer.WriteEndElement();
	}

	/// <summary>
	/// Reserves 4 bytes per index under the unsigned 32-bit type that ReadUIntData accepts. Each
	/// uint is cast to int only to choose the Write overload, which keeps the same 32 bits.
	/// </summary>
	public static void WriteIndexBuffer(XmlWriter writer, BufferWriter.BufferStream buffers, List<uint> indices) {
		writer.WriteStartElement(StringResolver.ResolveString(194119308));
		int streamIndex = buffers.Reserve(indices.Count * 4, BufferWriter.BufferKind.Index);
		BufferWriter.WriteAccessor(writer, buffers, indices.Count, StringResolver.ResolveString(194122729), streamIndex, 12);
		foreach (uint current in indices) {
			buffers.EntryAt(streamIndex).Writer.Write((int)current);
		}
		writer.WriteEndElement();
	}

	/// <summary>
	/// Stores float triples, 12 bytes each, under the plain float type that ReadVector3Data reads
	/// without rescaling.
	/// </summary>
	public static void WriteVector3Buffer(XmlWriter writer, BufferWriter.BufferStream buffers, List<Vector32> vectors) {
		writer.WriteStartElement(StringResolver.ResolveString(194118045));
		int streamIndex = buffers.Reserve(vectors.Count * 12, BufferWriter.BufferKind.Vector);
		BufferWriter.WriteAccessor(writer, buffers, vectors.Count, StringResolver.ResolveString(194122338), streamIndex, 12);
		foreach (Vector32 current in vectors) {
			buffers.EntryAt(streamIndex).Writer.Write(current.FloatX);
			buffers.EntryAt(streamIndex).Writer.Write(current.FloatY);
			buffers.EntryAt(streamIndex).Writer.Write(current.FloatZ);
		}
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes the bounding sphere and a box padded by a margin of 0.005, or 0.0005 with an extended
	/// number format when the radius is under 100. The format parameter is passed by ref, so the
	/// caller keeps using the extended format. min and max are parsed back from the formatted text.
	/// Packing done with them therefore uses exactly the rounded bounds a reader will parse.
	/// </summary>
	public static void WriteBoundsAttributes(XmlWriter writer, Vector32[] points, ref string format, out Vector32 min, out Vector32 max) {
		BoundingBox2 bounds = new BoundingBox2();
		bounds.AddPoints(points);
		SphereQuery sphere = MeshUtils.ComputeBoundingSphere(bounds, points);
		Vector32 margin = new Vector32(0.005f, 0.005f, 0.005f);
		if (sphere.Radius < 100f) {
			format += StringResolver.ResolveString(194207707);
			margin *= 0.1f;
		}
		writer.WriteAttributeString(StringResolver.ResolveString(194118053), BufferWriter.FormatVector(sphere.Center, StringResolver.ResolveString(194140971)));
		writer.WriteAttributeString(StringResolver.ResolveString(194117970), sphere.Radius.ToString(format, BufferWriter.InvariantCulture));
		string minText = BufferWriter.FormatVector(bounds.Min.ToVector32() - margin, format);
		string maxText = BufferWriter.FormatVector(bounds.Max.ToVector32() + margin, format);
		min = BufferWriter.ParseVector(minText);
		max = BufferWriter.ParseVector(maxText);
		writer.WriteAttributeString(StringResolver.ResolveString(194121779), minText);
		writer.WriteAttributeString(StringResolver.ResolveString(194121767), maxText);
	}

	/// <summary>
	/// Converts per-face ids into per-vertex ids by writing each face's id onto its three vertices.
	/// A vertex shared by faces of different groups keeps the last face's id, and vertices no face
	/// references keep 0. The result is written under the element LoadNode reads as per-vertex
	/// groups.
	/// </summary>
	public static void WriteFaceGroupIds(XmlWriter writer, BufferWriter.BufferStream buffers, TriangleMesh mesh) {
		if (mesh.FaceGroups != null) {
			int[] vertexGroups = new int[mesh.Vertices.Length];
			int i = 0;
			while (i < mesh.FaceGroups.Length) {
				int group = mesh.FaceGroups[i];
				vertexGroups[mesh.Triangles[i * 3]] = group;
				vertexGroups[mesh.Triangles[i * 3 + 1]] = group;
				vertexGroups[mesh.Triangles[i * 3 + 2]] = group;
				i++;
			}
			writer.WriteStartElement(StringResolver.ResolveString(194119474));
			BufferWriter.WriteIndices(writer, buffers, false, vertexGroups, false, true);
			writer.WriteEndElement();
		}
	}

	/// <summary>
	/// Packs each vertex into 8 bytes: three coordinate shorts, and a fourth short holding the low
	/// coordinate bits plus a quantized normal, in the layouts ReadVector3Data and ReadNormalData
	/// unpack. Meshes with a half extent of 80 or more use the 19-bit High mode; smaller ones use
	/// the 17-bit Medium mode.
	/// </summary>
	public static void WritePackedNormals(XmlWriter writer, BufferWriter.BufferStream buffers, TriangleMesh mesh, Vector32 min, Vector32 max) {
		writer.WriteStartElement(StringResolver.ResolveString(194118045));
		bool hasNormals = mesh.Normals != null;
		writer.WriteAttributeString(StringResolver.ResolveString(194203258), hasNormals.ToString());
		Vector32 size = max - min;
		float halfExtent = (float)Math.Max(size.FloatX, Math.Max(size.FloatY, size.FloatZ)) * 0.5f;
		PackingMode mode = (halfExtent >= 80f) ? PackingMode.High : PackingMode.Medium;
		switch (mode) {
		case PackingMode.Medium:
			writer.WriteAttributeString(StringResolver.ResolveString(194118031), StringResolver.ResolveString(194203161));
			break;
		case PackingMode.High:
			writer.WriteAttributeString(StringResolver.ResolveString(194118031), StringResolver.ResolveString(194203232));
			break;
		}
		int streamIndex = buffers.Reserve(mesh.Vertices.Length * 8, BufferWriter.BufferKind.PackedVertex);
		BufferWriter.WriteAccessor(writer, buffers, mesh.Vertices.Length, StringResolver.ResolveString(194122388), streamIndex, 12);
		Vector32 center = (max + min) * 0.5f;
		int bits = (mode == PackingMode.Medium) ? 17 : 19;
		int shift = (mode == PackingMode.Medium) ? 1 : 3;
		float normalScale = (mode == PackingMode.Medium) ? 31.5f : 3.5f;
		// step rounds coordinates to multiples of 1, 2 or 4 without changing their range. Example
		// in Medium mode: a half extent of 10 gives step 2 and scale 65535/20. A vertex 5 units
		// from the center rounds to 16384, times 2 is 32768, and shifting right by 1 stores 16384
		// with low bit 0. The reader computes 32768/65535 × 10 ≈ 5.
		int step = (halfExtent > 32f) ? 1 : ((halfExtent > 8f) ? 2 : 4);
		float scale = ((1 << bits - 1) - 1) / (halfExtent * step);
		for (int i = 0; i < mesh.Vertices.Length; i++) {
			Vector32 local = (mesh.Vertices[i] - center) * scale;
			int x = (int)Math.Round((double)local.FloatX) * step;
			int y = (int)Math.Round((double)local.FloatY) * step;
			int z = (int)Math.Round((double)local.FloatZ) * step;
			buffers.EntryAt(streamIndex).Writer.Write((short)Math.Min(32767, Math.Max(-32768, x >> shift)));
			buffers.EntryAt(streamIndex).Writer.Write((short)Math.Min(32767, Math.Max(-32768, y >> shift)));
			buffers.EntryAt(streamIndex).Writer.Write((short)Math.Min(32767, Math.Max(-32768, z >> shift)));
			Vector32 normal = Vector32.Zero();
			// Normals are mapped from [-1, 1] to [0, 2·normalScale]: 6-bit fields (0 to 63) in
			// Medium mode and 3-bit fields (0 to 7) in High mode. A missing or zero normal leaves
			// the x and y fields at 0.
			if (hasNormals && mesh.Normals[i] != Vector32.Zero()) {
				normal = mesh.Normals[i].Normalized * normalScale + normalScale;
			}
			int extra = 0;
			if (mode == PackingMode.Medium) {
				int normalX = (int)Math.Round((double)normal.FloatX);
				int normalY = (int)Math.Round((double)normal.FloatY);
				extra = (x & 1) + (normalX << 1);
				extra += ((y & 1) << 7) + (normalY << 8);
				// Bit 14 is set when the source normal's z is negative and normals exist;
				// ReadNormalData uses it to choose the sign of the rebuilt z.
				extra += ((normal.FloatZ < 31.5 & hasNormals) ? 16384 : 0) + ((z & 1) << 15);
			} else if (mode == PackingMode.High) {
				int normalX = (int)Math.Round((double)normal.FloatX);
				int normalY = (int)Math.Round((double)normal.FloatY);
				extra = (y & 1) + ((x & 7) << 1);
				extra += (normalX << 4) + ((z & 3) << 7) + ((y & 7) >> 1 << 9);
				extra += normalY << 11;
				extra += ((normal.FloatZ < 3.5 & hasNormals) ? 16384 : 0) + ((z >> 2 & 1) << 15);
			}
			buffers.EntryAt(streamIndex).Writer.Write((short)extra);
		}
		writer.WriteEndElement();
	}

	/// <summary>
	/// Packs vertices into 8-byte records relative to the box center. The loop doubles mask+1 while
	/// that many quantization steps stay below a tolerance of 0.0008, up to 15 times. The loop
	/// stops with mask 1 once the half extent is at least about 13.1. Those larger meshes use
	/// 20-bit coordinates, with the five extra bits of x, y and z stored in bits 1-5, 6-10 and
	/// 11-15 of the fourth short. Smaller meshes clear low bits below the tolerance: a half extent
	/// of 1 stops at mask 15, and ~7 clears the low 3 bits.
	/// </summary>
	public static void WritePackedVertices(XmlWriter writer, BufferWriter.BufferStream buffers, PackedVertices vertices, Vector32 min, Vector32 max) {
		writer.WriteStartElement(StringResolver.ResolveString(194118045));
		int streamIndex = buffers.Reserve(vertices.Vertices.Length * 8, BufferWriter.BufferKind.PackedVertex);
		BufferWriter.WriteAccessor(writer, buffers, vertices.Vertices.Length, StringResolver.ResolveString(194122388), streamIndex, 12);
		short mask = 0;
		float tolerance = 0.0008f;
		Vector32 size = max - min;
		float halfExtent = (float)Math.Max(size.FloatX, Math.Max(size.FloatY, size.FloatZ)) * 0.5f;
		Vector32 center = (max + min) * 0.5f;
		int iterations;
		for (iterations = 0; iterations < 15 && mask * halfExtent / 32767f * 2f < tolerance; mask = (short)(mask * 2 + 1), iterations++) {
		}
		bool highPrecision = mask == 1;
		mask = (short)(~(mask >> 1));
		for (int i = 0; i < vertices.Vertices.Length; i++) {
			if (highPrecision) {
				Vector32 local = (vertices.Vertices[i] - center) * (1f / halfExtent) * 1.048575E+06f;
				int x = (int)local.FloatX;
				int y = (int)local.FloatY;
				int z = (int)local.FloatZ;
				buffers.EntryAt(streamIndex).Writer.Write((short)Math.Min(32767, Math.Max(-32768, x >> 5)));
				buffers.EntryAt(streamIndex).Writer.Write((short)Math.Min(32767, Math.Max(-32768, y >> 5)));
				buffers.EntryAt(streamIndex).Writer.Write((short)Math.Min(32767, Math.Max(-32768, z >> 5)));
				int lowX = (x & 31) << 1;
				int lowY = (y & 31) << 6;
				int lowZ = (z & 31) << 11;
				buffers.EntryAt(streamIndex).Writer.Write(Math.Min((short)32767, Math.Max((short)(-32768), (short)(lowX | lowY | lowZ))));
			} else {
				Vector32 local = (vertices.Vertices[i] - center) * 32767f * (1f / halfExtent);
				int x = (int)local.FloatX;
				int y = (int)local.FloatY;
				int z = (int)local.FloatZ;
				x &= mask;
				y &= mask;
				z &= mask;
				buffers.EntryAt(streamIndex).Writer.Write((short)Math.Min(32767, Math.Max(-32768, x)));
				buffers.EntryAt(streamIndex).Writer.Write((short)Math.Min(32767, Math.Max(-32768, y)));
				buffers.EntryAt(streamIndex).Writer.Write((short)Math.Min(32767, Math.Max(-32768, z)));
				buffers.EntryAt(streamIndex).Writer.Write((short)0);
			}
		}
		writer.WriteEndElement();
	}
}
