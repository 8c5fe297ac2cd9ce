/*
 * Disposable upload session that is set up with options, a folder and an overwrite flag, and begun
 * with Start.
 */
using System;
using WorkSpaceProtocol;

public interface IUploadSession : IDisposable
{
    void SetOptions(UploadSettings.UploadOptions options);
    void SetFolder(string folder);
    void Start();
    void SetOverwrite(bool overwrite);

}
