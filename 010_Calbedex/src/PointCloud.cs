using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BimServer.Rendering.PointClouds.Contracts;

internal sealed class PointCloudLayers
{
	/// <summary>
	/// ComputeLayerSizes must run after SetProcessingData, because it reads the layer count and the
	/// step.
	/// </summary>
	public PointCloudLayers(PointCloudProcessingData processingData, Section section, FileRecord fileRecord)
	{
		this.SetSection(section);
		this.SetFileRecord(fileRecord);
		this.SetProcessingData(processingData);
		this.identity = Matrix4.len();
		this.ComputeLayerSizes();
	}

	public PointCloudLayers(PointCloudProcessingData processingData, Section section, FileRecord fileRecord, Matrix4 transform)
	{
		this.SetSection(section);
		this.SetFileRecord(fileRecord);
		this.SetProcessingData(processingData);
		this.identity = transform;
		this.ComputeLayerSizes();
	}

	/// <summary>
	/// This constructor leaves the section, the file record and identity unset, so GetSourceName
	/// returns the name passed in here.
	/// </summary>
	public PointCloudLayers(PointCloudProcessingData processingData, string sourceName)
	{
		this.sourceName = sourceName;
		this.SetProcessingData(processingData);
		this.ComputeLayerSizes();
	}

	public Section GetCloudSpace()
	{
		return this.section;
	}

	private void SetSection(Section value)
	{
		this.section = value;
	}

	public FileRecord GetCloudOptions()
	{
		return this.fileRecord;
	}

	private void SetFileRecord(FileRecord value)
	{
		this.fileRecord = value;
	}

	public PointCloudProcessingData GetProcessingData()
	{
		return this.processingData;
	}

	private void SetProcessingData(PointCloudProcessingData value)
	{
		this.processingData = value;
	}

	public double[] GetLayerEpsilons()
	{
		return this.layerEpsilons;
	}

	private void SetLayerEpsilons(double[] value)
	{
		this.layerEpsilons = value;
	}

	public double[] GetLayerSizes()
	{
		return this.layerSizes;
	}

	private void SetLayerSizes(double[] value)
	{
		this.layerSizes = value;
	}

	public PointCloudNode[] GetCells()
	{
		return this.cells;
	}

	public void SetCells(PointCloudNode[] value)
	{
		this.cells = value;
	}

	/// <summary>
	/// When a file record exists, its checksum is used as the name and any stored sourceName is
	/// ignored.
	/// </summary>
	public string GetSourceName()
	{
		if (this.GetCloudOptions() == null)
		{
			return this.sourceName;
		}
		else
		{
			return this.GetCloudOptions().GetChecksum();
		}
	}

	/// <summary>
	/// Each layer halves the spacing of the one before it, and its epsilon is 1/65536 of that
	/// spacing. For example, with Step 1.0, layer 2 has a size of 0.25 and an epsilon of about
	/// 3.8e-6. Zero layers give empty arrays.
	/// </summary>
	private void ComputeLayerSizes()
	{
		this.SetLayerSizes(new double[this.GetProcessingData().NumberOfLayers]);
		this.SetLayerEpsilons(new double[this.GetProcessingData().NumberOfLayers]);
		for (int layer = 0; layer < this.GetProcessingData().NumberOfLayers; layer++)
		{
			this.GetLayerSizes()[layer] = this.GetProcessingData().Step / Math.Pow(2.0, (double)layer);
			this.GetLayerEpsilons()[layer] = this.GetLayerSizes()[layer] / 65536.0;
		}
	}

	private Section section;

	private FileRecord fileRecord;

	private PointCloudProcessingData processingData;

	private double[] layerEpsilons;

	private double[] layerSizes;

	private PointCloudNode[] cells;

	public Matrix4 identity;

	private readonly string sourceName;
}


internal sealed class Pair<T0, T1>
{
	public Pair(T0 first, T1 second)
	{
		this.first = first;
		this.second = second;
	}

	public T0 GetFirst()
	{
		return this.first;
	}

	public T1 GetSecond()
	{
		return this.second;
	}

	public override bool Equals(object obj)
	{
		Pair<T0, T1> cast;
		Pair<T0, T1> other = cast = (obj as Pair<T0, T1>);
		bool result;
		// The reference check gives a quick true when an object is compared with itself. Otherwise
		// both members are compared with the default comparers, and null members are equal only to
		// null.
		if (this == cast)
		{
			result = true;
		}
		else
		{
			result = (other != null && EqualityComparer<T0>.Default.Equals(this.first, other.first) && EqualityComparer<T1>.Default.Equals(this.second, other.second));
		}
		return result;
	}

	public override int GetHashCode()
	{
		// Combines both member hashes, so pairs that are equal under Equals get the same hash. The
		// arithmetic wraps on overflow.
		return (unchecked(352133983 * -1521134295) + EqualityComparer<T0>.Default.GetHashCode(this.first)) * -1521134295 + EqualityComparer<T1>.Default.GetHashCode(this.second);
	}

	public override string ToString()
	{
		IFormatProvider formatProvider = null;
		string format = StringResolver.ResolveString(194123157);
		object[] array = new object[2];
		int firstIndex = 0;
		T0 firstValue = this.first;
		// A null member is passed to Format as null, so it formats as an empty string.
		array[firstIndex] = ((firstValue != null) ? firstValue.ToString() : null);
		int secondIndex = 1;
		T1 secondValue = this.second;
		array[secondIndex] = ((secondValue != null) ? secondValue.ToString() : null);
		return string.Format(formatProvider, format, array);
	}

	private readonly T0 first;

	private readonly T1 second;
}


public sealed class MetadataMap
{
	public Dictionary<string, string> GetTags()
	{
		return this.tags;
	}

	public void SetTags(Dictionary<string, string> value)
	{
		this.tags = value;
	}

	public Dictionary<string, string> GetProperties()
	{
		return this.properties;
	}

	public void SetProperties(Dictionary<string, string> value)
	{
		this.properties = value;
	}

	private Dictionary<string, string> tags;

	private Dictionary<string, string> properties;
}
