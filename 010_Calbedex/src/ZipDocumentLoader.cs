/*
 * Loads an XML document, an XElement or plain text from a path. When the extension matches a fixed
 * archive extension, compared in lower case, each method reads the archive's first entry instead
 * of the file itself.
 */
using System.IO;
using System.IO.Compression;
using System.Xml;
using System.Xml.Linq;

internal sealed class ZipDocumentLoader
{
    private static bool IsArchive(string path)
    {
        return Path.GetExtension(path).ToLower() == StringResolver.ResolveString(194194586);
    }

    public static XmlDocument LoadXmlDocument(string path)
    {
        var document = new XmlDocument();
        // A null resolver means external resources referenced by the document are not fetched.
        document.XmlResolver = null;
        if (IsArchive(path))
        {
            using (ZipArchive archive = ZipFile.Open(path, ZipArchiveMode.Read))
            using (Stream stream = archive.Entries[0].Open())
            {
                document.Load(stream);
                return document;
            }
        }
        document.Load(path);
        return document;
    }

    public static XElement LoadXElement(string path)
    {
        if (IsArchive(path))
        {
            using (ZipArchive archive = ZipFile.Open(path, ZipArchiveMode.Read))
            using (Stream stream = archive.Entries[0].Open())
            {
                return XElement.Load(stream);
            }
        }
        return XElement.Load(path);
    }

    public static string ReadText(string path)
    {
        if (IsArchive(path))
        {
            using (ZipArchive archive = ZipFile.Open(path, ZipArchiveMode.Read))
            using (Stream stream = archive.Entries[0].Open())
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
        return File.ReadAllText(path);
    }
}
