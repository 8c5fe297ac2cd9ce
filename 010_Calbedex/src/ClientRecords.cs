// Records of the generated IEntriesClient and IProjectItemsClient; those interfaces use none of
// their members.

internal sealed class ModelCodeItem
{
}

internal sealed class ProjectItem
{
}
