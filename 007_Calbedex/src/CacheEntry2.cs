/*
 * Holds a length and an optional expiry time for a cache entry through plain getters and setters
 * that check neither value.
 */
using System;

#nullable enable
public sealed class CacheEntry2
{
    private long length;
    private System.Nullable<DateTime> expiry;

    public long GetLength() => this.length;

    public void SetLength(long value) => this.length = value;

    public System.Nullable<DateTime> GetExpiry() => this.expiry;

    public void SetExpiry(System.Nullable<DateTime> value) => this.expiry = value;
}
