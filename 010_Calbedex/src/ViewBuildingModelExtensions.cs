/// <summary>
/// Copies a view building model into a new FileRecord3 through its setters, returning null for null
/// input; uncommitted info is mapped only when present, and drawing info is deserialized into the
/// record's metadata.
/// </summary>
internal static class ViewBuildingModelExtensions
{
	public static FileRecord3 ToModelRecord(this ProgramElement.ViewBuildingModel model)
	{
		if (model == null)
		{
			return null;
		}
		FileRecord3 record = new FileRecord3();
		record.SetFileSize(model.Id);
		record.SetContentType(model.ModelExternalId);
		record.FileName = model.FileName;
		record.SetUploadedAt(model.UploadDate);
		record.SetOwnerName(model.PackagePath);
		record.SetLabel(model.GeometrySelection);
		record.SetNativeFormat(model.FileExternalId);
		ProgramElement.UncommittedModelInfo info = model.UncommittedModelInfo;
		record.SetParentFolder((info != null) ? UncommittedModelMapper.ToModelInfo(info) : null);
		record.SetRevisionCode(model.BoundingVolume);
		record.SetParentId(model.BuildingId);
		record.SetMetadata(DrawingHelper.Deserialize(model.DrawingInfo));
		return record;
	}
}
