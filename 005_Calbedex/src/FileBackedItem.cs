/*
 * Base for model items tied to a file path. The constructor rejects a null, empty or whitespace
 * path. ToXElement adds the path and a salted MD5 hex hash of the file's current contents to the
 * base element.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

internal abstract class FileBackedItem : ModelBase
{
    public string FilePath;

    protected FileBackedItem(string filePath)
    {
        if (filePath == null)
        {
            throw new ArgumentNullException(ResourceStringCache.GetString(-1250879659), ResourceStringCache.GetString(-1250879648));
        }
        // Null was handled above, so this catches empty and whitespace-only paths with a plain
        // ArgumentException.
        if (string.IsNullOrEmpty(filePath) || string.IsNullOrWhiteSpace(filePath))
        {
            throw new ArgumentException(ResourceStringCache.GetString(-1250879613));
        }
        FilePath = filePath;
    }

    private static byte[] Salt = Encoding.ASCII.GetBytes(ResourceStringCache.GetString(-1250879584));

    public override XElement ToXElement()
    {
        XElement element = base.ToXElement();
        element.SetAttributeValue(ResourceStringCache.GetString(-1250841675), FilePath);
        // The file is opened and hashed on every call, so serialization fails with the file-open
        // exception when the path no longer exists or cannot be read.
        element.SetAttributeValue(ResourceStringCache.GetString(-1250884178), ComputeFileHash(FilePath));
        return element;
    }

    private string ComputeFileHash(string path)
    {
        using (MD5 md5 = MD5.Create())
        {
            using (FileStream stream = File.OpenRead(path))
            {
                // The stream is fed to the hash to its end, and then the salt is appended. The
                // value returned covers both the content and the salt.
                byte[] buffer = new byte[4096];
                int read;
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    md5.TransformBlock(buffer, 0, read, null, 0);
                }
                md5.TransformFinalBlock(Salt, 0, Salt.Length);
                return HashFormatter.ToHex(md5.Hash);
            }
        }
    }
}
