/*
 * Abstract command record that writes a file's path and an MD5 hash of that file into its XML
 * element. The constructor rejects null, empty or whitespace names. ToXElement adds the path and a
 * hash computed by streaming the file in 4096-byte chunks, then finishing with fixed ASCII suffix
 * bytes.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Xml.Linq;

internal abstract class HashedFileNode : CommandRecord
{
    public string FilePath;

    protected HashedFileNode(string fileName)
    {
        if (fileName == null)
        {
            throw new ArgumentNullException(Resources.FileNameParameterName, Resources.FileNameParameterName);
        }

        if (string.IsNullOrEmpty(fileName) || string.IsNullOrWhiteSpace(fileName))
        {
            throw new ArgumentException(Resources.EmptyFileName);
        }

        this.FilePath = fileName;
    }

    #region Fields

    private static readonly byte[] s_md5Suffix = System.Text.Encoding.ASCII.GetBytes(Resources.MD5Suffix);

    #endregion

    #region Override Methods

    public override XElement ToXElement()
    {
        XElement xmlUpdateCommand = base.ToXElement();
        xmlUpdateCommand.SetAttributeValue(Resources.FileNameProperty, FilePath);
        // The file is read on every call, so it must exist and be readable at serialization time;
        // File.OpenRead throws otherwise and no element is returned.
        xmlUpdateCommand.SetAttributeValue(Resources.FileMD5, ComputeMD5Hash(FilePath));
        return xmlUpdateCommand;
    }

    private string ComputeMD5Hash(String pathToFile)
    {
        using (MD5 md5Hash = MD5.Create())
        {
            using (FileStream stream = File.OpenRead(pathToFile))
            {
                byte[] buffer = new byte[4096];
                int read;
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    md5Hash.TransformBlock(buffer, 0, read, null, 0);
                }
                // Finalizing with the suffix makes the hash cover the file contents followed by
                // the suffix bytes, not the file alone.
                md5Hash.TransformFinalBlock(s_md5Suffix, 0, s_md5Suffix.Length);
                return HashFormatter.FormatHex(md5Hash.Hash);
            }
        }
    }

    #endregion
}
