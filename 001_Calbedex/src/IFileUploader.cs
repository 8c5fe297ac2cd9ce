using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

public interface IFileUploader
{
    void SaveFile(byte[] data, string fileName, string folder, string checksum);
    void SaveChunk(byte[] data, string fileName, string folder, long offset, long total, string checksum);
}
