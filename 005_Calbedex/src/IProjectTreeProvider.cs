/// <summary>
/// Supplies the project tree as an upload descriptor.
/// </summary>
internal interface IProjectTreeProvider
{
    UploadDescriptor GetNodes();
}
