/// <summary>
/// Resolves seven kinds of lookup or query input into matching service objects, with one method for
/// each input type.
/// </summary>
internal interface IServiceLocator
{
    ValueConverter ResolveConfig(ConfigQuery query);

    ObjectReader ResolveSheet(SheetQuery query);

    ResourceLoader ResolveProject(ProjectFile file);

    DocumentInfo2 ResolveFile(FileLookup lookup);

    FileResponseSet ResolveDescriptor(ProjectDescriptor descriptor);

    SettingsStore ResolveScope(ScopeQuery query);

    DownloadRecord ResolveElement(ProjectFileInfo info);
}
