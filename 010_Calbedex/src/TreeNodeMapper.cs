internal static class TreeNodeMapper
{
	/// <summary>
	/// Maps an element definition to a folder node; null gives null.
	/// </summary>
	internal static BoxFolder MapToNode(ElementDefinition definition)
	{
		if (definition == null)
		{
			return null;
		}

		BoxFolder folder = new BoxFolder { Name = definition.Name };
		folder.SetCanWrite(definition.CanWrite);
		folder.SetId((EntityId)definition.ID);

		long? parentId = definition.ParentID;
		// A missing parent id stays null, so a root folder has no parent.
		EntityId? parentEntityId = parentId.HasValue
			? new EntityId?((EntityId)parentId.GetValueOrDefault())
			: null;
		folder.SetParentId(parentEntityId);

		folder.SetRequiredDrawingMetadata(MetadataMapper.Map(definition.RequiredDrawingMetadata));
		folder.SetRequiredModelMetadata(MetadataMapper.Map(definition.RequiredModelMetadata));
		return folder;
	}
}
