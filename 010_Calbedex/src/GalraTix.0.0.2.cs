/*
 * Brings together four unrelated helpers. FluentValidation rule extensions add one failure for
 * each disallowed or missing setting on a property or file entry. A zip package reader loads an
 * XML manifest, starts one resolver task per matching node, and can copy data blocks into memory.
 * Other pieces regenerate a client service source file, and a composite segment forwards
 * transforms to its child segments and writes them as XML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Xml.Linq;
using FluentValidation;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

internal static class RuleExtensions
{
	/// <summary>
	/// Adds one failure for each of these that is set: a formula, a selection value, a selected
	/// key, a selected entry, or a range. A property with both a formula and a range gets two
	/// failures. A null property passes with none. Each message puts the display name between a
	/// shared prefix and a suffix for that setting.
	/// </summary>
	public static FluentValidation.IRuleBuilderOptionsConditions<T, BoxCadProperty> AddItemRule<T>(this FluentValidation.IRuleBuilder<T, BoxCadProperty> rule)
	{
		FluentValidation.IRuleBuilder<T, BoxCadProperty> rule2 = rule;
		return FluentValidation.DefaultValidatorExtensions.Custom<T, BoxCadProperty>(rule2, (BoxCadProperty options, ValidationContext<T> context) =>
		{
			if (options != null)
			{
				if (!string.IsNullOrEmpty(options.GetFormula()))
				{
					context.AddFailure(StringResolver.ResolveString(194167701) + options.GetDisplayName() + StringResolver.ResolveString(194167685));
				}
				if (options.GetSelection() != null)
				{
					if (!string.IsNullOrEmpty(options.GetSelection().Value))
					{
						context.AddFailure(StringResolver.ResolveString(194167701) + options.GetDisplayName() + StringResolver.ResolveString(194167668));
					}
					if (!string.IsNullOrEmpty(options.GetSelection().SelectedKey))
					{
						context.AddFailure(StringResolver.ResolveString(194167701) + options.GetDisplayName() + StringResolver.ResolveString(194167519));
					}
					if (options.GetSelection().SelectedEntry != null)
					{
						context.AddFailure(StringResolver.ResolveString(194167701) + options.GetDisplayName() + StringResolver.ResolveString(194167434));
					}
				}
				if (options.GetRange().HasValue)
				{
					context.AddFailure(StringResolver.ResolveString(194167701) + options.GetDisplayName() + StringResolver.ResolveString(194167415));
				}
			}
		});
	}

	/// <summary>
	/// Reports a missing name and a missing category on their own. A failure about the name does
	/// not stop the later checks, so their messages then start with an empty name.
	/// </summary>
	public static FluentValidation.IRuleBuilderOptionsConditions<T, BoxFile> AddEntryRule<T>(this FluentValidation.IRuleBuilder<T, BoxFile> rule)
	{
		FluentValidation.IRuleBuilder<T, BoxFile> rule2 = rule;
		return FluentValidation.DefaultValidatorExtensions.Custom<T, BoxFile>(rule2, (BoxFile switches, ValidationContext<T> context) =>
		{
			if (switches != null)
			{
				if (string.IsNullOrEmpty(switches.Name))
				{
					context.AddFailure(StringResolver.ResolveString(194170333));
				}
				if (string.IsNullOrEmpty(switches.GetCategory()))
				{
					context.AddFailure(switches.Name + StringResolver.ResolveString(194170267));
				}
				// The three mode checks apply only when a category is set and differs from one
				// resolved value. Entries in that one category skip them.
				if (!string.IsNullOrEmpty(switches.GetCategory()) && switches.GetCategory() != StringResolver.ResolveString(194152547))
				{
					// Casting to long makes a zero value fail the same way as an unset one. The
					// sort and depth checks below follow the same rule.
					if (!switches.FilterMode.HasValue || (long)switches.FilterMode.Value == 0L)
					{
						context.AddFailure(switches.Name + StringResolver.ResolveString(194170185));
					}
					if (!switches.GetSortMode().HasValue || (long)switches.GetSortMode().Value == 0L)
					{
						context.AddFailure(switches.Name + StringResolver.ResolveString(194170071));
					}
					if (!switches.GetDepthMode().HasValue || (long)switches.GetDepthMode().Value == 0L)
					{
						context.AddFailure(switches.Name + StringResolver.ResolveString(194169949));
					}
				}
			}
		});
	}
}
internal sealed class ZipPackageReader
{
	/// <summary>
	/// The manifest entry must exist in the archive. Resolver tasks receive the file path, not the
	/// open archive, so they can still run after the archive is disposed. When partialLoad is true
	/// no data blocks are read, and the dictionary handed to ResourceSet stays empty.
	/// </summary>
	public static ResourceSet LoadPackage(string file, Func<string, XElement, Stream> streamResolver, BoundingBox2 bounds, ResourceSet parentObject, bool partialLoad, bool combineStreams)
	{
		Dictionary<string, Stream> dictionary = new Dictionary<string, Stream>();
		List<Stream> list = new List<Stream>();
		List<Task<Stream>> list2 = new List<Task<Stream>>();
		XDocument document;
		XElement root;
		using (FileStream stream = File.OpenRead(file))
		{
			using (ZipArchive zipArchive = new ZipArchive(stream, ZipArchiveMode.Read))
			{
				using (Stream stream2 = zipArchive.GetEntry(StringResolver.ResolveString(194123418)).Open())
				{
					document = XDocument.Load(stream2);
				}
				root = document.Element(XName.Get(StringResolver.ResolveString(194123398)));
				// ToList takes a snapshot of the matching nodes before any task starts.
				foreach (XElement node in root.Elements(XName.Get(StringResolver.ResolveString(194123448))).ToList())
				{
					Task<Stream> task = new Task<Stream>(() => streamResolver(file, node));
					list2.Add(task);
					task.Start();
				}
				if (!partialLoad)
				{
					ZipPackageReader.ReadDataBlocks(zipArchive, root, ref dictionary);
				}
			}
		}
		// Tasks are awaited in start order, so the stream list lines up with the manifest node
		// order. A faulted resolver makes Wait throw an AggregateException.
		foreach (Task<Stream> item in list2)
		{
			item.Wait();
			list.Add(item.Result);
		}
		ResourceSet result = new ResourceSet(root, list, dictionary, bounds, parentObject, partialLoad);
		if (combineStreams)
		{
			// Assigns the same dictionary instance that was already passed to the constructor, not
			// a copy.
			result.Streams = dictionary;
		}
		return result;
	}

	/// <summary>
	/// Each matching element names an archive entry. The whole entry is copied into a byte array
	/// and wrapped in a MemoryStream keyed by that name. Two elements naming the same entry make
	/// Dictionary.Add throw.
	/// </summary>
	private static void ReadDataBlocks(ZipArchive zip, XElement xml, ref Dictionary<string, Stream> streams)
	{
		foreach (XElement item in xml.Elements(XName.Get(StringResolver.ResolveString(194123437))).ToList())
		{
			string text = item.Attribute(XName.Get(StringResolver.ResolveString(194123706))).Value;
			ZipArchiveEntry entry = zip.GetEntry(text);
			int num = (int)entry.Length;
			byte[] array = new byte[num];
			using (Stream stream = entry.Open())
			{
				int num2 = 0;
				int read = int.MaxValue;
				// Read may return fewer bytes than asked. For a 10-byte entry, a first read of 6
				// and a second of 4 bring the count to 10 and end the loop. A read of 0 also ends
				// it.
				while (num2 < num && read != 0)
				{
					read = stream.Read(array, num2, num - num2);
					num2 += read;
				}
			}
			MemoryStream stream2 = new MemoryStream(array);
			streams.Add(text, stream2);
		}
	}

	/// <summary>
	/// Opens the archive again on every call, then transforms the bytes according to which marker
	/// attributes appear on the element.
	/// </summary>
	public static byte[] ReadEntryBytes(string file, XElement dataBlockXml)
	{
		using (ZipArchive zipArchive = new ZipArchive(File.OpenRead(file), ZipArchiveMode.Read))
		{
			string text = dataBlockXml.Attribute(XName.Get(StringResolver.ResolveString(194123706))).Value;
			ZipArchiveEntry entry = zipArchive.GetEntry(text);
			int num = (int)entry.Length;
			using (Stream stream = entry.Open())
			{
				byte[] array = new byte[num];
				int num2 = 0;
				int read = int.MaxValue;
				// Like ReadDataBlocks this loop stops early if the stream ends before the declared
				// length, leaving the rest of the buffer zeroed.
				while (num2 < num && read != 0)
				{
					read = stream.Read(array, num2, num - num2);
					num2 += read;
				}
				// Only whether an attribute is present matters; its value is ignored.
				bool flag = dataBlockXml.Attribute(XName.Get(StringResolver.ResolveString(194123427))) != null;
				bool flag2 = dataBlockXml.Attribute(XName.Get(StringResolver.ResolveString(194123344))) != null;
				bool flag3 = dataBlockXml.Attribute(XName.Get(StringResolver.ResolveString(194123334))) != null;
				// If more than one width attribute is present, the first in this order wins: byte,
				// then ushort, then uint.
				if (flag)
				{
					ResourceSet.AccumulateSums(array, typeof(byte));
				}
				else if (flag2)
				{
					ResourceSet.AccumulateSums(array, typeof(ushort));
				}
				else if (flag3)
				{
					ResourceSet.AccumulateSums(array, typeof(uint));
				}
				// Deinterleaving runs after any sum accumulation, so the two steps always happen
				// in that order.
				if (dataBlockXml.Attribute(XName.Get(StringResolver.ResolveString(194123380))) != null)
				{
					ResourceSet.Deinterleave(array);
				}
				return array;
			}
		}
	}
}
internal abstract class ClientServiceWriter
{
	/// <summary>
	/// The type's parameterless constructor is called only to read its namespace, which becomes the
	/// replacement prefix. A null path means the current directory.
	/// </summary>
	public static void WriteClientService<ClientServiceType>(string filename, string classLocation, string path) where ClientServiceType : ClientServiceBase, new()
	{
		string string_ = new ClientServiceType().ClientServiceNamespace;
		if (path == null)
		{
			path = Directory.GetCurrentDirectory();
		}
		string text = Path.Combine(path, filename);
		// Deleting first matters because OpenOrCreate does not truncate. Shorter output written
		// over an old file would otherwise leave stale bytes at the end.
		if (File.Exists(text))
		{
			File.Delete(text);
		}
		Directory.CreateDirectory(path);
		using (FileStream fileStream = File.Open(text, FileMode.OpenOrCreate, FileAccess.ReadWrite))
		{
			ReplacementMap replacements = new ReplacementMap
			{
				Prefix = string_
			};
			ClientCodeGenerator.Generate(fileStream, typeof(ClientServiceType), classLocation, replacements, new GeneratorSettings(), false);
			fileStream.Flush();
		}
	}
}
/// <summary>
/// Groups curve segments. The transform calls are forwarded to each child in list order. Initialize
/// and CollectGeometry do nothing here, so the composite adds no points or indices of its own.
/// </summary>
internal sealed class CompositeNode3 : SegmentBase
{
	public List<CurveSegment> Children = new List<CurveSegment>();

	public override void ApplyTo(Point2D point)
	{
		foreach (CurveSegment child in Children)
		{
			child.ApplyTo(point);
		}
	}

	public override void ScaleBy(double factor)
	{
		foreach (CurveSegment child in Children)
		{
			child.ScaleBy(factor);
		}
	}

	public override void ScaleAndApply(double factor, Point2D point)
	{
		foreach (CurveSegment child in Children)
		{
			child.ScaleAndApply(factor, point);
		}
	}

	public override void Initialize(BoundingBox2 bounds)
	{
	}

	public override void CollectGeometry(ref List<Point2D> points, ref List<int> indices, BoundingBox2 bounds)
	{
	}

	/// <summary>
	/// The verbose argument is not used; only precision is passed on to each child.
	/// </summary>
	public override XElement ToXml(bool verbose = false, int precision = 5)
	{
		XElement element = new XElement(XName.Get(StringResolver.ResolveString(194194359)));
		foreach (CurveSegment child in Children)
		{
			element.Add(child.ToXml(precision));
		}
		return element;
	}

	internal static CompositeNode3 FromXml(XElement xml)
	{
		CompositeNode3 node = new CompositeNode3();
		foreach (XElement childXml in xml.Elements(XName.Get(StringResolver.ResolveString(194194038))))
		{
			node.Children.Add(CurveSegment.FromXml(childXml));
		}
		return node;
	}

	/// <summary>
	/// Returning true lets callers tell this node apart from single segments.
	/// </summary>
	public override bool IsComposite()
	{
		return true;
	}
}
