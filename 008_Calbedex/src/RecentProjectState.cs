/*
 * Both fields are nullable, so either can be absent from the stored state.
 */
using System;

internal sealed class RecentProjectState : ModelBase
{
    public long? LatestProjectID;
    public DateTime? LastLogProjectOpen;
}
