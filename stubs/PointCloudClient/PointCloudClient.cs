using System;
using System.Collections.Generic;
using System.Net;
using BimServer.Rendering.PointClouds.Contracts;

/// <summary>
/// Stand-in, written for this project, for the point-cloud data server client ImageLoader2 uses (005 names it
/// PointCloudService), whose routes are not in the repository. Answers from in-memory stores that only a test
/// or the host stand-in fills; empty until filled (a chunk not stored has length 0).
/// </summary>
internal sealed class PointCloudClient
{
    public static readonly Dictionary<string, PointCloudProcessingData> Data = new Dictionary<string, PointCloudProcessingData>();

    public static readonly Dictionary<string, PointCloudProcessingNode> Nodes = new Dictionary<string, PointCloudProcessingNode>();

    /// <summary>Compressed chunk bytes per file name.</summary>
    public static readonly Dictionary<string, byte[]> Chunks = new Dictionary<string, byte[]>();

    public PointCloudClient(IServiceLocator services)
    {
    }

    public PointCloudProcessingData GetProcessingData(string id)
    {
        Data.TryGetValue(id, out PointCloudProcessingData data);
        return data;
    }

    public PointCloudProcessingNode GetProcessingNode(string id)
    {
        Nodes.TryGetValue(id, out PointCloudProcessingNode node);
        return node;
    }

    public int DownloadChunk(PointCloudNode node, string fileName, ref byte[] buffer, WebClient client, int offset)
    {
        if (!Chunks.TryGetValue(fileName, out byte[] chunk)) return 0;
        if (buffer == null || buffer.Length < offset + chunk.Length) Array.Resize(ref buffer, offset + chunk.Length);
        Buffer.BlockCopy(chunk, 0, buffer, offset, chunk.Length);
        return chunk.Length;
    }
}
