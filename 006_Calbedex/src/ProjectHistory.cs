/*
 * Cached id of the latest project and time of the last logged open, both nullable and null until
 * set.
 */
using System;

internal sealed class ProjectHistory : CachedData
{
    public long? LatestProjectID;
    public DateTime? LastLogProjectOpen;
}
