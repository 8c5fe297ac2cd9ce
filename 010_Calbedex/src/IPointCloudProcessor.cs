using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

internal interface IPointCloudProcessor
{
    BimServer.Rendering.PointClouds.Contracts.PointCloudProcessingData GetProcessingData(string id);
    BimServer.Rendering.PointClouds.Contracts.PointCloudProcessingNode GetProcessingNode(string id);
    /// <summary>
    /// The buffers are passed by ref so they can be grown and reused across chunks instead of
    /// allocated for each node; write receives a buffer, an offset and a count.
    /// </summary>
    void ProcessChunk(PointCloudNode node, Action<byte[], int, int> write, string path, ref byte[] buffer, ref byte[] compressed);
}
