/// <summary>
/// Disposable upload session that is started with options, given a folder and an overwrite flag,
/// and finished.
/// </summary>
public interface IUploadSession : System.IDisposable
{
    void Start(UploadSettings.UploadOptions options);

    void SetTargetFolder(string folder);

    void Finish();

    void SetOverwrite(bool overwrite);
}
