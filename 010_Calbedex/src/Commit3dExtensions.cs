/// <summary>
/// Builds a new tp.Commit3dFM from a FileHeader, filling ModelId and BuildingId from wvb and wvc,
/// and Surroundings, Gridlines and Rooms from qzs, qzu and qzw; a null header returns null.
/// </summary>
internal static class Commit3dExtensions
{
    public static tp.Commit3dFM ToCommit3dFM(this FileHeader header)
    {
        if (header is null)
            return null;

        return new tp.Commit3dFM
        {
            ModelId = header.wvb,
            BuildingId = header.wvc,
            Surroundings = header.qzs(),
            Gridlines = header.qzu(),
            Rooms = header.qzw()
        };
    }
}
