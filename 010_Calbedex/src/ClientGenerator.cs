/*
 * Generates sources for a command registry or client-service type: PackageWriter writes a zip into
 * a working folder under the current directory, then every entry is extracted into the output path
 * and the zip is deleted. The two public entry points differ only in the record factory and which
 * namespace they pass, the commands namespace as Suffix or the client-service namespace as Prefix.
 */
using System.IO;
using System.IO.Compression;

internal static class ClientGenerator
{
    public static void GenerateCommands<CommandsType>(string outputFilename, string outputPath) where CommandsType : CommandRegistryBase, new()
    {
        // The instance is created only to read its namespace.
        var serviceProvider = new CommandsType();
        Generate<CommandsType>(outputFilename, new DocumentBuilder(), outputPath, serviceProvider.CommandsNamespace, null);
    }

    public static void GenerateClientService<ClientServiceType>(string outputFilename, string outputPath) where ClientServiceType : ClientServiceBase, new()
    {
        var serviceProvider = new ClientServiceType();
        Generate<ClientServiceType>(outputFilename, new ServiceRecordBuilder(), outputPath, null, serviceProvider.ClientServiceNamespace);
    }

    private static void Generate<TypeToGenerate>(string outputFilename, IRecordFactory serializer, string outputPath, string xmlNamespace, string serviceNamespace)
    {
        var javaPath = Path.Combine(Directory.GetCurrentDirectory(), StringResolver.ResolveString(194218923));
        Directory.CreateDirectory(javaPath);

        var outputZipFile = Path.Combine(javaPath, outputFilename + StringResolver.ResolveString(194218842));

        // The file is later opened with OpenOrCreate, which does not truncate, so a longer old zip
        // would leave trailing bytes.
        if (File.Exists(outputZipFile))
        {
            File.Delete(outputZipFile);
        }

        if (outputPath == null)
        {
            outputPath = Directory.GetCurrentDirectory();
        }

        Directory.CreateDirectory(outputPath);

        using (var fileStream = File.Open(outputZipFile, FileMode.OpenOrCreate, FileAccess.ReadWrite))
        {
            PackageWriter.Write(fileStream, typeof(TypeToGenerate), outputFilename, new ReplacementMap { Suffix = xmlNamespace, Prefix = serviceNamespace, IsReadOnly = true }, serializer, true);
            fileStream.Flush();
        }

        // Subfolders come from entry paths, and existing files are overwritten.
        var archive = ZipFile.OpenRead(outputZipFile);
        foreach (var entry in archive.Entries)
        {
            var destinationPath = Path.Combine(outputPath, entry.FullName);
            Directory.CreateDirectory(Path.GetDirectoryName(destinationPath));
            entry.ExtractToFile(destinationPath, true);
        }
        archive.Dispose();
        File.Delete(outputZipFile);
    }
}
