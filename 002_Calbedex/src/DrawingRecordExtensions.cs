/// <summary>
/// DrawingInfo 到 DrawingRecord 的转换扩展
/// </summary>
internal static class DrawingRecordExtensions
{
    /// <summary>
    /// 将 apz.DrawingInfo 转换为 DrawingRecord
    /// </summary>
    public static DrawingRecord ToDrawingRecord(this apz.DrawingInfo source)
    {
        // A null source gives a null record rather than an empty one, so callers must check the
        // result.
        if (source == null) return null;

        DrawingRecord record = new DrawingRecord();
        // Values are copied as given, so nulls from the source stay null.
        record.SetDrawingName(source.DrawingName);
        record.SetDrawingNumber(source.DrawingNumber);
        record.SetDrawingExternalId(source.DrawingExternalId);
        return record;
    }
}
