/// <summary>
/// Extension that maps each listed Module value to the ModuleKind of the same name. Any other
/// value, including an undefined one, falls through to ModuleKind.Unknown.
/// </summary>
internal static class ActivityTypeMapper
{
	internal static ModuleKind ToFeatureKind(this Module module)
	{
		switch (module)
		{
		default:
			break;
		case Module.Comments:
			return ModuleKind.Comments;
		case Module.Upload:
			return ModuleKind.Upload;
		case Module.ClashDetection:
			return ModuleKind.ClashDetection;
		case Module.ModelSelection:
			return ModuleKind.ModelSelection;
		case Module.ModelValidation:
			return ModuleKind.ModelValidation;
		case Module.PointCloud:
			return ModuleKind.PointCloud;
		}
		return ModuleKind.Unknown;
	}
}
