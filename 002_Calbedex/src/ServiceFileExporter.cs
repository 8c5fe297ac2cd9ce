/*
 * Writes a client service type's configuration XML to a file in a folder, replacing any existing
 * file, using the type's namespace as the export option.
 */
using System.IO;

internal abstract class ServiceFileExporter
{
    /// <summary>
    /// Writes the service configuration XML file.
    /// </summary>
    public static void ExportServiceFile<ClientServiceType>(string configFileName, string configXml, string activatorXmlPath) where ClientServiceType : ClientService, new()
    {
        string clientServiceName = new ClientServiceType().ClientServiceNamespace;

        // A null folder falls back to the process's current directory.
        activatorXmlPath = activatorXmlPath ?? Directory.GetCurrentDirectory();

        var destFilePath = Path.Combine(activatorXmlPath, configFileName);

        // Deleting first makes the OpenOrCreate below start from an empty file, so no bytes of a
        // longer old file remain.
        if (File.Exists(destFilePath))
            File.Delete(destFilePath);

        Directory.CreateDirectory(activatorXmlPath);

        using (var fs = File.Open(destFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite))
        {
            ServiceWriter.Write(fs, typeof(ClientServiceType), configXml, new ExportOptions() { ServiceNamespace = clientServiceName }, new ExportSettings(), false);

            fs.Flush();
        }
    }
}
