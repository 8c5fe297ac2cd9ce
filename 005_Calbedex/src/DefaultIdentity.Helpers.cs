/*
 * Turns Navisworks clash data into report fields and generates command or client-service code
 * files. ClashReportHelper fills a ClashResultModel from a clash result and its items, building a
 * multi-line description in document units, and can step the undo stack back to a named mark.
 * CommandGenerator creates a provider instance to read its namespace, exports output for that type
 * into a temporary zip under the working directory, then extracts every entry into the save path
 * and deletes the zip.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Calbedex.Plugins.Core.Comments.Models.Clash;
using Autodesk.Navisworks.Api;

public sealed partial class ClashReportHelper
{
    public static string SanitizeFileName(string inputString)
    {
        char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
        string fileNameWithoutInvalidCharacters = inputString;

        // Removes each invalid character in turn, so "a<b.txt" becomes "ab.txt" on Windows; a null
        // input throws at the first Replace call.
        return invalidFileNameChars.Aggregate(fileNameWithoutInvalidCharacters, (current, invalidFileNameChar) => current.Replace(invalidFileNameChar.ToString(), ""));
    }

    public static void FillResultModel(Autodesk.Navisworks.Api.Clash.IClashResult clashResult,
        ModelItemCollection clashItems, ClashResultModel clashResultModel)
    {
        clashResultModel.ClashName = clashResult.DisplayName;
        clashResultModel.Description = BuildDescription(clashResult, clashItems);
        clashResultModel.LocationName = "ClashLocationName";
        clashResultModel.CreationAuthor = clashResult.SimulationName;
        // CreatedTime is nullable; when it is absent, CreationDate keeps whatever value the model
        // already had.
        if (clashResult.CreatedTime != null)
        {
            clashResultModel.CreationDate = clashResult.CreatedTime.Value;
        }
        clashResultModel.ClashStatus = clashResult.Status;
        clashResultModel.AssingedTo = clashResult.AssignedTo;
        clashResultModel.ApprovedBy = clashResult.ApprovedBy;
    }

    public static string FormatVector(Vector3D vec, int nAccuracy)
    {
        // Rounds each axis to nAccuracy places in the current culture, so (1.23456, 2, 3.5) at 2
        // gives "1.23 x 2 x 3.5", with a comma separator in some locales.
        return $"{Math.Round(vec.X, nAccuracy).ToString(CultureInfo.CurrentCulture)} x " +
               $"{Math.Round(vec.Y, nAccuracy).ToString(CultureInfo.CurrentCulture)} x " +
               $"{Math.Round(vec.Z, nAccuracy).ToString(CultureInfo.CurrentCulture)}";
    }

    public static string BuildDescription(Autodesk.Navisworks.Api.Clash.IClashResult clashResult,
        ModelItemCollection modelItems)
    {
        // The scale comes from the active document, not from a document passed in, and both the
        // distance and the center are converted with it.
        double scaleFactor = UnitConverter.GetUnitScale(Autodesk.Navisworks.Api.Application.ActiveDocument.Units);

        // Displays Clash Location name, clash gap and clash
        var clash = $"Clash Location: {clashResult.Description}";
        // Distance is scaled and then rounded to four places; the center is scaled as a vector
        // before FormatVector rounds each axis to four places.
        clash += $"{System.Environment.NewLine}" + $"Gap measurment: {Math.Round(clashResult.Distance * scaleFactor, 4)}" +
                 $"{System.Environment.NewLine}" + $"Point of couffilcation: {FormatVector(clashResult.Center.ToVector3D().Multiply(scaleFactor), 4)}" + $"{System.Environment.NewLine}";
        var elementReader = new NavisworksExporter();
        foreach (ModelItem item in modelItems)
        {
            var elementInfo = elementReader.ReadElementInfo(item);
            clash += $"Component: " + System.Environment.NewLine;
            // Type falls back to the item's class display name when the read class name is empty;
            // IFCGUID is the first property named exactly "GUID", or nothing when none matches.
            clash += $"Component name: " + item.DisplayName + $" Component Type: " + (!string.IsNullOrEmpty(elementInfo.ClassName) ? elementInfo.ClassName : item.ClassDisplayName) +
                $" IFCGUID: " + elementInfo.Properties.Where(property => property.Name.Equals("GUID")).Select(property => property.Value).FirstOrDefault() + System.Environment.NewLine;
        }

        return clash;
    }

    public static void UndoUntilMark(Autodesk.Navisworks.Api.Document doc, string undoOption)
    {
        var undoResult = default(bool);
        try
        {
            // Undoes one step at a time until the next undo entry's name contains undoOption or
            // the stack is empty; the marked step itself stays applied.
            while (doc.NextUndo != null && !doc.NextUndo.Contains(undoOption))
            {
                undoResult = doc.TryUndo();
                // Stopping on a failed undo keeps the loop from spinning on an entry it cannot
                // remove.
                if (!undoResult)
                    break;
            }
        }
        catch (Exception e)
        {
            // Any exception ends the loop and is only logged, so callers get no signal that the
            // undo stopped partway.
            Logger.Log("Failed to undo saved view", e);
        }
    }
}

internal static class CommandGenerator
{
    /// <summary>
    /// The instance exists only to read CommandsNamespace; the client-service namespace is passed
    /// as null.
    /// </summary>
    public static void GenerateCommands<CommandsType>(string zipFileName, string savePath)
        where CommandsType : CommandProviderBase, new()
    {
        var commandsBase = new CommandsType();
        CreateAndWriteToJson<CommandsType>(zipFileName, new CommandsWriter(), savePath, commandsBase.CommandsNamespace, null);
    }

    /// <summary>
    /// Mirrors GenerateCommands, passing only ClientServiceNamespace and a null commands namespace.
    /// </summary>
    public static void GenerateClientServices<ClientServiceType>(string zipFileName, string savePath)
        where ClientServiceType : ClientServiceBase, new()
    {
        var commandsBase = new ClientServiceType();
        CreateAndWriteToJson<ClientServiceType>(zipFileName, new ClientServiceWriter(), savePath, null, commandsBase.ClientServiceNamespace);
    }

    private static void CreateAndWriteToJson<TypeToGenerate>(string zipFileName, IMappingResolver serializer, string savePath, string commandsNamespace, string clientServiceNamespace)
    {
        // The temporary zip sits in a fixed subfolder of the working directory, so an older zip
        // with the same name is deleted first.
        string currentPath = Path.Combine(Directory.GetCurrentDirectory(), "OutputGenerationPrivate");
        Directory.CreateDirectory(currentPath);
        string tempOutputFile = Path.Combine(currentPath, $"{zipFileName}.zip");

        if (File.Exists(tempOutputFile))
        {
            File.Delete(tempOutputFile);
        }

        // A null savePath means extracting straight into the working directory.
        if (savePath == null)
        {
            savePath = Directory.GetCurrentDirectory();
        }

        Directory.CreateDirectory(savePath);

        // The using block closes the stream after export so the file can be reopened as a zip
        // below.
        using (var currentFile = File.Open(tempOutputFile, FileMode.OpenOrCreate, FileAccess.ReadWrite))
        {
            var stream = currentFile;
            var typeToGenerate = typeof(TypeToGenerate);
            var entityName = zipFileName;
            var options = new ExportOptions2 { CommandsNamespace = commandsNamespace, ClientServiceNamespace = clientServiceNamespace, HandleUnknownTypes = true };
            FileExporter.Export(stream, typeToGenerate, entityName, options, serializer, true);
            stream.Flush();
        }

        using (var archive = global::System.IO.Compression.ZipFile.OpenRead(tempOutputFile))
        {
            foreach (global::System.IO.Compression.ZipArchiveEntry entry in archive.Entries)
            {
                var outputFile = Path.Combine(savePath, entry.FullName);
                Directory.CreateDirectory(Path.GetDirectoryName(outputFile));
                // Entries keep their relative folder paths under savePath, folders are created as
                // needed, and existing files are overwritten.
                entry.ExtractToFile(outputFile, overwrite: true);
            }

            // Disposing before deleting releases the file handle so Delete can succeed; the using
            // block's later dispose does nothing more.
            archive.Dispose();
            File.Delete(tempOutputFile);
        }
    }
}
