// Records of the generated IEntriesClient and IProjectItemsClient that no file of the first commit
// defines; written for this project from those interfaces, which use none of their members.

internal sealed class ModelCodeItem
{
}

internal sealed class ProjectItem
{
}
