/// <summary>
/// Selects objects matching a query and filters, reporting an ExportOutcome.
/// </summary>
internal interface IObjectSelector
{
    ExportOutcome SelectObjects(ObjectQuery query, System.Collections.Generic.List<ObjectFilter> filters);
}
