/*
 * Uploads an exported point cloud archive and registers it as an item in the project. UploadFile
 * first has ValidateFile check that the archive exists and is within the size limit, then takes
 * the first name the project API returns for the target folder. It sends the file in chunks under
 * that name, then creates a point cloud item with the caller's size, the current local time and
 * client information. The client information is XML built once per instance. Every failure is
 * logged, reported as a status for the sheet through the controller, and returned as false rather
 * than thrown.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

/// <summary>
/// Uploader en eksporteret point cloud-fil til projektet.
/// </summary>
internal sealed class CadFileUploader
{
    /// <summary>
    /// 8 × 1024 × 1024 × 1024 = 8,589,934,592 bytes (8 GiB); the L suffixes keep the product in
    /// long so it cannot overflow int.
    /// </summary>
    private const long MaxFileSize = 8L * 1024L * 1024L * 1024L;

    private readonly PointCloudController _controller;
    /// <summary>
    /// Both services come from the current FeatureFlags when the field initializers run, before the
    /// constructor body.
    /// </summary>
    private readonly IProjectApi _projectApi = FeatureFlags.GetCurrent().GetSession();
    private readonly IUploader _uploader = FeatureFlags.GetCurrent().GetPluginModule();
    /// <summary>
    /// Built once per instance and reused for every item this uploader creates.
    /// </summary>
    private readonly string _clientInfo = BuildClientInfo();

    public CadFileUploader(PointCloudController controller)
    {
        _controller = controller;
    }

    /// <summary>
    /// Formatting with the invariant culture keeps the text independent of the current culture's
    /// number and date settings.
    /// </summary>
    public string GetInvariantValue(long projectId, string name)
    {
        return _projectApi
            .GetEntry(projectId, name)
            .GetValue()
            .ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Uploader filen fra pakken og opretter elementet i projektet.
    /// </summary>
    /// <returns>true hvis uploaden lykkedes.</returns>
    public bool UploadFile(CadExportPackage package, long folderId, long fileSize)
    {
        string filePath = Path.Combine(package.WorkingDirectory, package.archiveFileName);

        // ValidateFile has already logged and set the sheet status on failure, so this only
        // returns.
        if (!ValidateFile(package.sheetId, filePath))
            return false;

        // Asks for at most one name; if none comes back, FirstOrDefault gives null, which the
        // check below catches.
        string targetName = _projectApi.GetNames(folderId, new SizeLimit(1)).FirstOrDefault();
        if (string.IsNullOrEmpty(targetName))
        {
            Logger.LogFatal(
                StringResolver.ResolveString(194135406) + package.ProjectName + StringResolver.ResolveString(194141048),
                null);
            _controller.SetFileStatus(
                package.sheetId,
                Messages.Message194146864.Localize());
            return false;
        }

        try
        {
            // The upload runs before CreateItem, so an upload that throws never leaves a
            // registered item.
            ChunkedFileProcessor.ProcessFileInChunks(_uploader, filePath, targetName);

            // The item's size is the caller's fileSize, not the length measured in ValidateFile.
            _projectApi.CreateItem(
                targetName,
                fileSize,
                _clientInfo,
                CaptureElementKind.PointCloud,
                DateTime.Now,
                null);

            return true;
        }
        catch (Exception ex)
        {
            // The message includes the target name, and the exception is logged and swallowed so
            // the caller only sees false.
            Logger.LogFatal(
                StringResolver.ResolveString(194135344) + package.ProjectName + StringResolver.ResolveString(194135251) + targetName + StringResolver.ResolveString(194135235),
                ex);
            _controller.SetFileStatus(
                package.sheetId,
                Messages.Message194146864.Localize());
            return false;
        }
    }

    private bool ValidateFile(string sheetId, string filePath)
    {
        if (!File.Exists(filePath))
        {
            Logger.LogFatal(
                StringResolver.ResolveString(194135284) + filePath + StringResolver.ResolveString(194135264),
                null);
            _controller.SetFileStatus(
                sheetId,
                Messages.Message194146864.Localize());
            return false;
        }

        FileInfo fileInfo = new FileInfo(filePath);
        // The comparison is strict, so a file of exactly MaxFileSize bytes passes; oversized files
        // get a different status message than missing ones.
        if (fileInfo.Length > MaxFileSize)
        {
            Logger.LogFatal(
                StringResolver.ResolveString(194135284) + filePath + StringResolver.ResolveString(194135218),
                null);
            _controller.SetFileStatus(
                sheetId,
                Messages.Message194142781.Localize());
            return false;
        }
        return true;
    }

    private static string BuildClientInfo()
    {
        // The root element carries one fixed attribute plus a child element for the CAD program.
        XElement informationer = new XElement(StringResolver.ResolveString(194135141));
        informationer.SetAttributeValue(StringResolver.ResolveString(194135062), StringResolver.ResolveString(194135045));
        CadProgram type = ProjectContext.GetCadProgram();
        // The child element is named after the CAD program value, and it also names the version
        // attribute.
        XElement produktInfo = new XElement(type.ToString());
        type = ProjectContext.GetCadProgram();
        produktInfo.SetAttributeValue(type.ToString(), ProjectContext.GetProgramVersion());
        // The build date is stored as a second attribute on the same child element.
        produktInfo.SetAttributeValue(StringResolver.ResolveString(194128685), ProjectContext.GetBuildDate());
        informationer.Add(produktInfo);
        // XElement.ToString returns the XML with indentation, and that text is passed unchanged to
        // CreateItem.
        return informationer.ToString();
    }
}
