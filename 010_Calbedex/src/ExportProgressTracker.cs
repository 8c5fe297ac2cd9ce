using System;

using Calbedex.Plugins.Core.Upload.RPC.Models;

/// <summary>
/// Keeps track of the amount of data sent during an export and reports
/// when it exceeds the size that is available.
/// </summary>
internal sealed class ExportProgressTracker
{
    private readonly IProjectApi pipeReader;
    private readonly long pipeOffset;

    private readonly int size;
    private readonly int initialPos;
    private int totalReadInMemory;
    private int totalPipeRead;


    /// <summary>
    /// Create a tracker for the given API and offset.
    /// </summary>
    public ExportProgressTracker(IProjectApi reader, long offset)
    {
        pipeReader = reader;
        pipeOffset = offset;
        // The stream size and start index are read once; later checks measure against these.
        ExportHandle info = pipeReader.GetExportHandle(pipeOffset, null);
        size = info.GetSize();
        initialPos = info.GetIndex();
    }

    /// <summary>
    /// Check whether the given amount of data can still be sent.
    /// </summary>
    /// <param name="binaryLength">The amount to send.</param>
    /// <param name="currentStreamPosition">The current stream position.</param>
    /// <returns>A resulting message if the size limit was exceeded, else null.</returns>
    public ExportResult CheckProgress(int binaryLength, long currentStreamPosition)
    {
        Logger.LogDebug(StringResolver.ResolveString(194168724), null);
        // A single payload over 120000000 bytes fails at once without touching the running totals.
        if (binaryLength > 120000000)
        {
            return ExportResult.CreateWithError(ExportStatus.FAILED, Messages.CompositeFromParams(new Messages.IMessage[] { Messages.Message194145559, Messages.CreateWithFormattedInt(binaryLength), Messages.Message194145482 }), false, string.Empty);
        }
        int index = pipeReader.GetExportHandle(pipeOffset, currentStreamPosition).GetIndex();
        // The gap between the start index and the current one is set on every call, so it
        // reflects the current position rather than accumulating across calls.
        totalReadInMemory = initialPos - index;
        totalPipeRead += binaryLength;
        // Estimated occupancy: start position plus everything sent minus what has been taken out.
        int actual = initialPos + totalPipeRead - totalReadInMemory;
        if (actual > size)
        {
            // Excess as a fraction rounded up to whole percent; for example actual 1050 and size
            // 1000 give 0.05.
            double actualOverSize = Math.Ceiling(actual * 100.0 / size - 100.0) / 100.0;
            return ExportResult.CreateWithError(ExportStatus.FAILED, Messages.CompositeFromParams(new Messages.IMessage[] { Messages.CreateWithFormattedDouble(actualOverSize), Messages.CreateWithFormattedIntAlt(size), Messages.CreateWithFormattedIntThird(initialPos - totalReadInMemory), Messages.CreateWithFormattedIntFourth(totalPipeRead), Messages.Message194145470 }), false, string.Empty);
        }
        return null;
    }
}
