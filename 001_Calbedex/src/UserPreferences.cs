/*
 * Optional latest project id and optional time of the last logged project open, on top of
 * ModelBase.
 */
using System;

internal sealed class UserPreferences : ModelBase
{
    public long? LatestProjectID;
    public DateTime? LastLogProjectOpen;
}
