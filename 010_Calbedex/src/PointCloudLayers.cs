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
		this.identity = Matrix4.Identity();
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
			this.GetLayerSizes()[layer] = this.GetProcessingData().Step / Math.Pow(2.0, layer);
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
