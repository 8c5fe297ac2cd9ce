/// <summary>
/// Extension methods for model property metadata.
/// </summary>
internal static class MessageConverters
{
    /// <summary>
    /// Builds a new EncodedRecord by copying the same four fields that FromWire reads back, and
    /// hands it out as IDateProperty.
    /// </summary>
    internal static IDateProperty ToWire(this DataRecord modelProperty)
    {
        // A null record maps to null instead of throwing, so callers must check the result.
        if (modelProperty == null)
            return null;

        EncodedRecord mp = new EncodedRecord();
        mp.SetDateValue(modelProperty.DateValue);
        // The list is the only field passed through ListConverter; the others are set as they are.
        mp.SetListValue(ListConverter.ToEncoded(modelProperty.ListValue));
        mp.SetMetadataId(modelProperty.MetadataId);
        mp.SetStringValue(modelProperty.StringValue);
        return mp;
    }

    /// <summary>
    /// Mirrors ToWire, reading each field back through the EncodedRecord getters.
    /// </summary>
    internal static DataRecord FromWire(this EncodedRecord modelProperty)
    {
        if (modelProperty == null)
            return null;

        DataRecord mp = new DataRecord();
        mp.DateValue = modelProperty.GetDateValue();
        mp.ListValue = ListConverter.FromEncoded(modelProperty.GetListValue());
        mp.MetadataId = modelProperty.GetMetadataId();
        mp.StringValue = modelProperty.GetStringValue();
        return mp;
    }
}
