/// <summary>
/// Point cloud source giving processing data and nodes by path, and processing a handle that
/// streams byte chunks to a callback.
/// </summary>
internal interface IPointCloudSource
{
    BimServer.Rendering.PointClouds.Contracts.PointCloudProcessingData GetProcessingData(string path);

    BimServer.Rendering.PointClouds.Contracts.PointCloudProcessingNode GetProcessingNode(string path);

    /// <summary>
    /// header and body are passed by ref, so the implementation may replace the caller's arrays.
    /// </summary>
    void Process(PointCloudHandle handle, System.Action<byte[], int, int> onData, string path, ref byte[] header, ref byte[] body);
}
