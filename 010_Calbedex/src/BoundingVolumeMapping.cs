/// <summary>
/// Converts a model bounding-volume element into a ValueHolder, with the model id as its number and
/// the bounding-volume text as its text. Null input gives null.
/// </summary>
internal static class BoundingVolumeMapping
{
    public static ValueHolder ToBoundingVolume(this ProgramElement.BoundingVolumeForModel source)
    {
        ProgramElement.BoundingVolumeForModel boundingVolumeForModel = source;
        if (boundingVolumeForModel == null)
            return null;
        ValueHolder holder = new ValueHolder();
        holder.SetNumber(boundingVolumeForModel.BuildingModelId);
        holder.SetText(source?.BoundingVolume);
        return holder;
    }
}
