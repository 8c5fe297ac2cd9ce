/*
 * Point cloud reading: processing data and node by path, and block reads. ReadPointBlocks passes
 * each block to a callback and takes both buffers by ref, so they can be reallocated.
 */
using System;
using BimServer.Rendering.PointClouds.Contracts;

internal interface IPointCloudService
{
    PointCloudProcessingData GetProcessingData(string path);

    PointCloudProcessingNode GetProcessingNode(string path);

    void ReadPointBlocks(PointCloudNode node, Action<byte[], int, int> onBlock, string path, ref byte[] buffer, ref byte[] workBuffer);
}
