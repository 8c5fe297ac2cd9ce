/*
 * Turns a CadExportPackage into an Agent and records where its archive lives and whether it is
 * ready. The constructor combines the working directory with the archive file name into the base
 * path, then builds the Agent through CreateAgent, then sets the ready flag. CreateAgent reads the
 * temporary archive into memory and then deletes it. It copies the package's labels, metadata and
 * counts onto the new Agent.
 */
using System;
using System.IO;
using System.Linq;

public sealed class ArchiveLoader
{
    private readonly string basePath;
    private Agent data;
    private readonly bool ready;

    public ArchiveLoader(CadExportPackage package)
    {
        basePath = Path.Combine(package.WorkingDirectory, package.archiveFileName);
        SetData(CreateAgent(package));
        // This runs after CreateAgent, which throws when more than one item is linked, so true
        // here means exactly one linked item or fallback mode.
        ready = package.Items.Any(item => item.IsLinked) || package.GetFallbackMode();
    }

    public string GetBasePath()
    {
        return basePath;
    }

    public Agent GetData()
    {
        return data;
    }

    public void SetData(Agent value)
    {
        data = value;
    }

    public bool IsReady()
    {
        return ready;
    }

    private Agent CreateAgent(CadExportPackage package)
    {
        byte[] bytes;
        try
        {
            bytes = File.ReadAllBytes(package.tempArchivePath);
            // Integer division truncates, so 1500 bytes logs as 1.
            int sizeInKilobytes = bytes.Length / 1024;
            Logger.LogDebug(StringResolver.ResolveString(194164489) + sizeInKilobytes.ToString() + StringResolver.ResolveString(194140672), null);
        }
        catch (Exception ex)
        {
            Logger.LogFatal(StringResolver.ResolveString(194164533) + package.WorkingDirectory + StringResolver.ResolveString(194123022), ex);
            throw;
        }
        try
        {
            // A failed delete is ignored because the bytes are already held in memory.
            File.Delete(package.tempArchivePath);
        }
        catch (Exception)
        {
        }
        // This check runs after the temporary file is gone, so throwing here leaves no file
        // behind.
        if (package.Items.Count(item => item.IsLinked) > 1)
        {
            throw new ExportException(StringResolver.ResolveString(194164432) + package.sheetId);
        }
        var agent = new Agent
        {
            ExportLabel = package.exportLabel,
            Data = bytes,
            SheetId = package.sheetId,
            SourceLabel = package.sourceLabel,
            Metadata = package.Metadata,
            ErrorCount = package.ErrorCount,
            SkippedCount = package.SkippedCount,
            PendingCount = package.PendingCount
        };
        agent.SetCompressed(package.GetCompressed());
        return agent;
    }
}
