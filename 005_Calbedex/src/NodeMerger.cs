/// <summary>
/// Merges updater into value by appending updater's permissions, field definitions and excluded
/// viewpoint ids to value's lists. Each list is given its own key selector. A null value returns
/// updater, and a null updater returns null.
/// </summary>
internal static class NodeMerger
{
	public static BimSecuritySettings MergeTrees(BimSecuritySettings value, BimSecuritySettings updater)
	{
		if (value == null)
		{
			return updater;
		}
		if (updater == null)
		{
			return null;
		}
		ListExtensions.AddRange(value.PermissionsInfo, updater.PermissionsInfo, (PermissionsInfo i) => i.userId);
		ListExtensions.AddRange(value.GetFieldDefinitions(), updater.GetFieldDefinitions(), (IFieldDefinition i) => i.GetContext());
		ListExtensions.AddRange(value.SecurityExcludedNavisWorksViewpointIds, updater.SecurityExcludedNavisWorksViewpointIds, (StoredBoxFile i) => i.GetEntityId());
		return value;
	}
}
