/// <summary>
/// Binary buffer that also sets a viewport, submits item batches and releases targets by id.
/// </summary>
internal interface IRenderTarget : IBinaryBuffer
{
    void SetViewport(uint x, uint y, uint width, uint height);

    uint SubmitBatch(uint[] items);

    void ReleaseTarget(uint id);
}
