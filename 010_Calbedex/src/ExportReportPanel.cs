/// <summary>
/// Export item that builds an upload job from the context's export options when created.
/// </summary>
public sealed class ExportReportPanel : ItemSource
{
	private readonly ExportJob _exportWriter;

	public ExportReportPanel(IfcFileItem item, CadExportPackage package, string fileName) : base(item, package)
	{
		ExportJob writer = new ExportJob();
		UploadFile upload = new UploadFile
		{
			Folder = null,
			FileName = fileName,
			SourceName = item.GetName()
		};
		upload.SetIncludeProperties(GetContext().GetExportOptions().IncludeProperties);
		upload.SetIncludeGeometry(GetContext().GetExportOptions().IncludeGeometry);
		upload.SetIncludeHidden(GetContext().GetExportOptions().IncludeHidden);
		writer.Upload = upload;
		writer.SetCompressOutput(GetContext().GetExportOptions().CompressOutput);
		writer.SetOverwriteFiles(GetContext().GetExportOptions().OverwriteExisting);
		// The OverwriteExisting option controls both file and metadata overwriting.
		writer.SetOverwriteMetadata(GetContext().GetExportOptions().OverwriteExisting);
		_exportWriter = writer;
	}

	public ExportJob ExportWriter => _exportWriter;

	/// <summary>
	/// Requires the upload to be set, then sets its folder to the current target folder option.
	/// </summary>
	public void ApplyExportSettings()
	{
		ArgumentGuard.RequireNotNull(ExportWriter.Upload, StringResolver.ResolveString(194164317), StringResolver.ResolveString(194163469));
		ExportWriter.Upload.Folder = GetContext().GetExportOptions().TargetFolder;
	}
}
