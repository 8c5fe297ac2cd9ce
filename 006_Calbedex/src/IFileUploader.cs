using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

public interface IFileUploader
{
  void Upload(byte[] data, string fileName, string fileId, string token);

  void UploadChunk(byte[] data, string fileName, string fileId, long offset, long totalSize, string token);
}
