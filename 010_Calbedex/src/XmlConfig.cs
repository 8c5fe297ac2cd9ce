/*
 * Parses a point cloud XML description into read-only fields: version, size limit, a range from
 * two PointCount attributes, chunk entries keyed by kind, and PointCount's child elements keyed by
 * name. GetNode joins the two maps through a section's version string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

internal sealed class XmlConfig
{
	public XmlConfig(XmlDocument document)
	{
		// Both nodes are searched for anywhere in the document, so a missing node yields
		// null and the attribute reads below throw.
		XmlNode cloudNode = document.SelectSingleNode("//PointCloud");
		XmlNode countNode = document.SelectSingleNode("//PointCount");
		Vector33 min = Vector33.Parse(countNode.Attributes["Time"].Value);
		Vector33 max = Vector33.Parse(countNode.Attributes["Count"].Value);
		// True only when a Footer with a WriteComplete attribute exists, and the attribute's value
		// is never read.
		bool writeComplete = document.SelectSingleNode("//Footer")?.Attributes?["WriteComplete"] != null;
		this.Version = uint.Parse(cloudNode.Attributes["Version"].Value);
		this.Range = new BoundingBox2(min, max);
		// ToDictionary throws on a repeated kind here or on a repeated child name below.
		this.Nodes = document.SelectNodes("//PointCloudChunk").Cast<XmlNode>().Select((XmlNode node) => new EncodingInfo(node)).ToDictionary((EncodingInfo info) => info.Kind);
		this.Sections = countNode.ChildNodes.Cast<XmlNode>().ToDictionary((XmlNode node) => node.Name, (XmlNode node) => new VersionAttributes(node));
		this.Enabled = writeComplete;
		// A missing Size means no limit, stored as uint.MaxValue.
		if (cloudNode.Attributes["Size"] == null)
		{
			this.Limit = uint.MaxValue;
			return;
		}
		this.Limit = uint.Parse(cloudNode.Attributes["Size"].Value);
	}

	public static XmlConfig Load(string path)
	{
		XmlDocument xmlDocument;
		(xmlDocument = new XmlDocument()).LoadXml(File.ReadAllText(path));
		return new XmlConfig(xmlDocument);
	}

	public VersionAttributes GetSection(string name)
	{
		return this.Sections[name];
	}

	public EncodingInfo GetNode(string name)
	{
		// Throws KeyNotFoundException when the section or its version string has no entry.
		return this.Nodes[this.Sections[name].GetVersionString()];
	}

	public readonly IReadOnlyDictionary<string, EncodingInfo> Nodes;

	public readonly IReadOnlyDictionary<string, VersionAttributes> Sections;

	public readonly BoundingBox2 Range;

	public readonly uint Version;

	public readonly uint Limit;

	public readonly bool Enabled;
}
