/// <summary>
/// Supplies the ProjectInfo for the current context.
/// </summary>
internal interface IContextProvider
{
    ProjectInfo GetProjectInfo();
}
