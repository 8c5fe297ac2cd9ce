/*
 * Holds a tick count and an optional capture time; the two are set independently.
 */
using System;

public sealed class Timestamp
{
    private long _ticks;
    private DateTime? _capturedAt;

    public long GetTicks() => _ticks;
    public void SetTicks(long value) => _ticks = value;

    public DateTime? GetCapturedAt() => _capturedAt;
    public void SetCapturedAt(DateTime? value) => _capturedAt = value;
}
