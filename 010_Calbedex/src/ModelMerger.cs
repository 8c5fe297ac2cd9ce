/// <summary>
/// Merges a source report into the target in place: items by id, columns by status, rows by linked
/// id. If either side is null, the other is returned.
/// </summary>
internal static class ModelMerger
{
	public static ReportModel Merge(ReportModel target, ReportModel source)
	{
		if (target == null)
		{
			return source;
		}
		if (source == null)
		{
			return target;
		}
		ListOps.MergeBy<Constraint, EntityId>(target.Items, source.Items, item => item.Id);
		ListOps.MergeBy<IPropertyGroup, EntityId>(target.GetColumns(), source.GetColumns(), column => column.GetStatus());
		ListOps.MergeBy<BoxFile, EntityId?>(target.Rows, source.Rows, row => row.GetLinkedId());
		return target;
	}
}
