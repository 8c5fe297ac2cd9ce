public sealed partial class CalbedexCommandPlugin
{
    /// <summary>
    /// A fresh upload service is created on every call of this command.
    /// </summary>
    private static void UploadModel()
    {
        new UploadService().Execute();
    }
}
