/// <summary>
/// Fills a row's values array using the matching row descriptors.
/// </summary>
internal interface IRecordBinder {
    void FillRow(RowDescriptor[] descriptors, object[] values);
}
