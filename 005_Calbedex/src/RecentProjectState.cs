/*
 * Log record of the latest project id and open time, both optional.
 */
using System;

internal sealed class RecentProjectState : LogRecordBase
{
    public long? LatestProjectID;
    public DateTime? LastLogProjectOpen;
}
