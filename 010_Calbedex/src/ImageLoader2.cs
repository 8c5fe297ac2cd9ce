/*
 * Point cloud processor that downloads one node's chunk, decodes it into pixel rows and passes the
 * image to a callback. Metadata lookups go straight to the inner client.
 */
using System;
using System.Net;
using BimServer.Rendering.PointClouds.Contracts;

internal sealed class ImageLoader2 : IPointCloudProcessor
{
	public ImageLoader2(IServiceLocator services)
	{
		this.services = services;
		this.client = new PointCloudClient(services);
	}

	public void ProcessChunk(PointCloudNode node, Action<byte[], int, int> callback, string path, ref byte[] buffer, ref byte[] output)
	{
		int length = 0;
		string fileName = TextureCodec.BuildFileName(node);
		using (WebClient webClient = new WebClient())
		{
			// The web client is disposed right after the download. The returned length is how many
			// bytes decoding reads from buffer, and zero or less skips decoding entirely.
			length = this.client.DownloadChunk(node, fileName, ref buffer, webClient, 0);
		}
		if (length > 0)
		{
			TextureCodec.DecompressBytes(buffer, length, ref output);
			// Buffer is reused here: it receives the expanded rows, so the callback gets the
			// pixels rather than the downloaded bytes.
			TextureCodec.ImageHeader header = TextureCodec.ExpandPixelRows(output, ref buffer, node.GetCloud().GetProcessingData().ColorMode);
			callback(buffer, header.GetWidth(), header.GetHeight());
		}
	}

	public PointCloudProcessingData GetProcessingData(string id)
	{
		return this.client.GetProcessingData(id);
	}

	public PointCloudProcessingNode GetProcessingNode(string id)
	{
		return this.client.GetProcessingNode(id);
	}

	private PointCloudClient client;

	private IServiceLocator services;
}
