/// <summary>
/// Maps each source type to one result type, one method per pair. Several pairs match the result
/// type named in the request's base, for example BuildingModelRequest to ResponseWrapper,
/// ProjectQuery to ProjectContext and ProjectLanguageRequest to LanguageTranslation.
/// </summary>
internal interface IMapperRegistry
{
    aoa MapA(awf source);
    UserAccess MapUserAccess(la source);
    bzv MapC(n source);
    FolderCollection MapD(ProjectFolderList source);
    LanguageTranslation MapLanguage(ProjectLanguageRequest source);
    aej MapE(apa source);
    ProjectSettings MapF(als source);
    gh MapG(amo source);
    apu MapH(asc source);
    cr MapProject(ProjectRequest source);
    ProjectContext MapProjectQuery(ProjectQuery source);
    bol MapI(gg source);
    bpf MapJ(lx source);
    blb MapK(bqz source);
    ResponseWrapper MapBuildingModel(BuildingModelRequest source);
    aam MapProjectFolder(ProjectFolderRequest source);
}
