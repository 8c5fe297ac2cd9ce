/// <summary>
/// Fills a row's values array from the given column info.
/// </summary>
internal interface IRowFiller
{
    void FillRow(ColumnInfo[] columns, object[] values);
}
