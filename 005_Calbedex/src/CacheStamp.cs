/*
 * Holds a tick count and an optional expiry time behind plain getters and setters, with no check
 * or link between them.
 */
using System;

public sealed class CacheStamp
{
    private long ticks;
    private DateTime? expiresAt;

    public long GetTicks()
    {
        return this.ticks;
    }

    public void SetTicks(long value)
    {
        this.ticks = value;
    }

    public DateTime? GetExpiresAt()
    {
        return this.expiresAt;
    }

    public void SetExpiresAt(DateTime? value)
    {
        this.expiresAt = value;
    }
}
