/// <summary>
/// Creates an mq chunk reader over the given bytes and event sink, or returns null when the array
/// is null or empty; range requests are reported as unsupported.
/// </summary>
internal sealed class BinaryFileTransferFactory : bio
{
    public override IChunkReader CreateRequest(byte[] data, ea events)
    {
        bool flag = data != null && data.Length != 0;
        IChunkReader result;
        if (flag)
        {
            result = new mq(pnx, 72U, data, events);
        }
        else
        {
            result = null;
        }

        return result;
    }

    public override bool SupportsRange()
    {
        return false;
    }
}
