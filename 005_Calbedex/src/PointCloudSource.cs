/*
 * Implements IPointCloudService over a PointCloudService built from the given loader. Processing
 * data and nodes pass straight through, while ReadPointBlocks downloads one tile for a node,
 * decompresses and decodes it, and hands the decoded span to the callback.
 */
using System;
using System.Net;
using BimServer.Rendering.PointClouds.Contracts;

internal sealed class PointCloudSource : IPointCloudService {
    private PointCloudService service;
    private IJsonLoader loader;

    public PointCloudSource(IJsonLoader loader) {
        this.loader = loader;
        service = new PointCloudService(loader);
    }

    public void ReadPointBlocks(PointCloudNode node, Action<byte[], int, int> callback, string source, ref byte[] buffer, ref byte[] scratch) {
        int length = 0;
        string tileKey = TileCodec.GetTileKey(node);

        // A fresh WebClient is used per call and disposed right after the download.
        using (WebClient client = new WebClient()) {
            length = service.DownloadTile(node, tileKey, ref buffer, client, 0);
        }

        // A zero length skips decoding, and the callback is not called.
        if (length > 0) {
            TileCodec.Decompress(buffer, length, ref scratch);
            TileCodec.TileImage image = TileCodec.Decode(scratch, ref buffer, node.Layer().GetSettings().ColorMode);
            // The offset and count refer to buffer as it stands after Decode.
            callback.Invoke(buffer, image.GetOffset(), image.GetCount());
        }
    }

    public PointCloudProcessingData GetProcessingData(string id) {
        return service.GetProcessingData(id);
    }

    public PointCloudProcessingNode GetProcessingNode(string id) {
        return service.GetProcessingNode(id);
    }
}
