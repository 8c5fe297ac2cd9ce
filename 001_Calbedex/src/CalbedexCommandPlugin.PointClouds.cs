public sealed partial class CalbedexCommandPlugin
{
    /// <summary>
    /// A fresh importer instance is created on every call of this command.
    /// </summary>
    private static void UploadPointClouds()
    {
        new NavisworksModelImporter().Execute();
    }
}
