/*
 * Holds the inputs for processing a point cloud and derives per-layer sizes and tolerances from
 * the processing data. Each constructor stores the data and then calls InitializeLayers, so both
 * layer arrays exist once construction ends.
 */
using BimServer.Rendering.PointClouds.Contracts;
using System;

internal sealed class PointCloudProcessor
{
	private ProjectModel model;
	private ProcessingContext context;
	private PointCloudProcessingData processingData;
	private double[] layerTolerances;
	private double[] layerSizes;
	private PointCloudNode[] outputs;
	public Matrix42 Options;
	private readonly string sourcePath;

	public PointCloudProcessor(PointCloudProcessingData data, ProjectModel model, ProcessingContext context)
	{
		SetModel(model);
		SetContext(context);
		SetProcessingData(data);
		Options = Matrix42.dzc();
		InitializeLayers();
	}

	public PointCloudProcessor(PointCloudProcessingData data, ProjectModel model, ProcessingContext context, Matrix42 options)
	{
		SetModel(model);
		SetContext(context);
		SetProcessingData(data);
		Options = options;
		InitializeLayers();
	}

	/// <summary>
	/// This constructor leaves model, context and Options unassigned, so GetModel and GetContext
	/// return null and GetSourcePath falls back to the stored path.
	/// </summary>
	public PointCloudProcessor(PointCloudProcessingData data, string sourcePath)
	{
		this.sourcePath = sourcePath;
		SetProcessingData(data);
		InitializeLayers();
	}

	public ProjectModel GetModel()
	{
		return model;
	}

	private void SetModel(ProjectModel value)
	{
		model = value;
	}

	public ProcessingContext GetContext()
	{
		return context;
	}

	private void SetContext(ProcessingContext value)
	{
		context = value;
	}

	public PointCloudProcessingData GetProcessingData()
	{
		return processingData;
	}

	private void SetProcessingData(PointCloudProcessingData value)
	{
		processingData = value;
	}

	public double[] GetLayerTolerances()
	{
		return layerTolerances;
	}

	private void SetLayerTolerances(double[] value)
	{
		layerTolerances = value;
	}

	public double[] GetLayerSizes()
	{
		return layerSizes;
	}

	private void SetLayerSizes(double[] value)
	{
		layerSizes = value;
	}

	public PointCloudNode[] GetOutputs()
	{
		return outputs;
	}

	public void SetOutputs(PointCloudNode[] value)
	{
		outputs = value;
	}

	/// <summary>
	/// A context, when present, supplies the path through jao and the stored path is ignored;
	/// otherwise the stored path is returned, which may be null.
	/// </summary>
	public string GetSourcePath()
	{
		if (GetContext() != null)
		{
			return GetContext().jao();
		}
		if (sourcePath == null)
		{
			return null;
		}
		return sourcePath;
	}

	private void InitializeLayers()
	{
		SetLayerSizes(new double[GetProcessingData().NumberOfLayers]);
		SetLayerTolerances(new double[GetProcessingData().NumberOfLayers]);
		// Each layer halves the previous size and each tolerance is its size over 65536: with Step
		// 8 and three layers, sizes are 8, 4 and 2 and tolerances 0.0001220703125,
		// 0.00006103515625 and 0.000030517578125. With zero layers both arrays stay empty.
		for (int i = 0; i < GetProcessingData().NumberOfLayers; i++)
		{
			GetLayerSizes()[i] = GetProcessingData().Step / Math.Pow(2.0, i);
			GetLayerTolerances()[i] = GetLayerSizes()[i] / 65536.0;
		}
	}
}
