/*
 * Runs the export-and-upload flow from a host command: Run checks connectivity and license, shows
 * the wizard dialog modally over the main window, then calls ExportModels with the session that
 * dialog filled in. ExportModels converts each chosen model to a file and builds one metadata XML
 * for all of them. It then uploads each produced file with UploadFile, which sends it in parallel
 * 50 MB blocks. After each upload it publishes the model to a project, creating that project first
 * if needed. Per-file outcomes are folded into one ExportResult that Run reports to the server on
 * failure and shows in the progress window.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Xml.Linq;
using App;
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.RPC;
using Calbedex.Plugins.Navisworks;
using File = System.IO.File;
using Progress = Autodesk.Navisworks.Api.Progress;

public sealed partial class ExportCommand
{
    /// <summary>
    /// Set in Run to the wizard's session object, the same object later passed to ExportModels as
    /// options, so project ids written here are seen by the rest of the loop.
    /// </summary>
    private ExportOptions exportOptions;
    public ExportProgressWindow reportWindow;

    /// <summary>
    /// Static endpoint address set in Run and used by ExportModels as the base for its
    /// UploadSession, so Run must execute before ExportModels.
    /// </summary>
    public static string ExportFolder;

    /// <summary>
    /// Shows the wizard on its dispatcher thread; the dialog's return value is placed into a
    /// completion source that nothing awaits here.
    /// </summary>
    public async void RunAsync(PageWizardWindow element)
    {
        TaskCompletionSource<bool?> dialogCompletion = new TaskCompletionSource<bool?>();
        await element.Dispatcher.InvokeAsync(
            new Action(() =>
            {
                dialogCompletion.SetResult(element.ShowDialog());
            }));
    }

    public int Run(TextEventArgs calbedexWebAPI, string[] arguments)
    {
        PageWizardWindow element =
            new PageWizardWindow();
        // The first value of the incoming arguments becomes the session's access token, which the
        // upload and error-report clients later read.
        element.GetSession().AccessToken = calbedexWebAPI.GetFirstValue();
        EnvironmentConfig environmentConfig = new EnvironmentConfig(ContextFactory.Create(calbedexWebAPI));
        // The registry gets a delegate, not a snapshot, so later lookups see whatever environment
        // the config currently reports.
        EnvironmentRegistry.SetProvider(() => environmentConfig.GetEnvironment());
        element.ApplyPageChange(environmentConfig);
        Endpoint endpoint = environmentConfig.CurrentEndpoint;
        // Stored in the static ExportFolder before any upload so UploadSession can be built from
        // it.
        ExportFolder = endpoint.GetAddress();
        exportOptions = element.GetSession();
        // Offline is checked before tier: an offline user sees only the offline prompt, even if
        // the tier also reports no license.
        LicenseState licenseState = LicenseManager.GetState();
        bool isOnline = licenseState.IsOnline();
        bool hasNoLicense = licenseState.GetTier() == LicenseTier.NO_LICENSE;
        string caption = string.Empty;
        string text = string.Empty;
        if (!isOnline)
        {
            text = ResourceStringCache.GetString(-1250905365);
            caption = ResourceStringCache.GetString(-1250829479);
        }
        else if (hasNoLicense)
        {
            text = ResourceStringCache.GetString(-1250905760);
            caption = ResourceStringCache.GetString(-1250829554);
        }

        // Answering Yes opens the identity host and ends the command; answering No falls through,
        // which still ends it when offline but lets an unlicensed online user go on to the wizard.
        if (!string.IsNullOrEmpty(text))
        {
            if (MessageBox.Show(text, caption, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                System.Diagnostics.Process.Start(environmentConfig.GetIdentityHost());
                return 0;
            }
        }

        if (!isOnline)
        {
            return 0;
        }

        try
        {
            element.OnDocumentChanged(Autodesk.Navisworks.Api.Application.ActiveDocument);
            element.HandleSelectionChanged(this);
            element.SetTitleText(element.GetSession().ServerName);
            element.PageHost.Pages[0].Activate();

            System.Windows.Interop.WindowInteropHelper wih =
                new System.Windows.Interop.WindowInteropHelper(element);
            // Giving the WPF window the host main window as owner keeps the modal dialog above the
            // application.
            wih.Owner = Autodesk.Navisworks.Api.Application.Gui.MainWindow.Handle;
            element.ShowDialog();
        }
        catch (Exception e)
        {
            Logger.Error(ResourceStringCache.GetString(-1250905657), e);
        }

        // Confirmed is read from the session after the dialog closes; if the dialog threw, it is
        // still checked, so the export only runs when the session says so.
        if (!element.GetSession().Confirmed)
        {
            return 0; // User canceled
        }

        reportWindow = new ExportProgressWindow();
        ExportResult result = ExportModels(exportOptions, reportWindow);
        // ExportModels begins a progress operation, and this ends it after both normal and early
        // returns.
        Autodesk.Navisworks.Api.Application.EndProgress();

        try
        {
            // Only these three outcomes send an error report, made of the result message, a
            // separator string and the recent log; any failure while reporting is swallowed so the
            // result window still appears.
            if (result.status == ExportStatus.FAILED ||
                result.status == ExportStatus.SOMEFAILED ||
                result.status == ExportStatus.CONNECTION_ERROR)
            {
                ModelService modelService = new ModelService(element.GetSession().AccessToken, element.GetSession().ServerName, 0);
                modelService.SendErrorReport(result.message + ResourceStringCache.GetString(-1250840707) + Logger.GetRecentLog());
            }
        }
        catch (Exception)
        {
        }

        reportWindow.ShowExportResult(result);
        reportWindow.ShowDialog();

        return 0;
    }

    /// <summary>
    /// Converts every entry first, then uploads and publishes each converted file in turn,
    /// returning an aggregate status. A DetailedException yields CANCELED and any other escaping
    /// exception yields FAILED; in both cases the export contexts are still disposed by the finally
    /// block.
    /// </summary>
    public ExportResult ExportModels(ExportOptions options, ExportProgressWindow anyParm)
    {
        Logger.Debug(ResourceStringCache.GetString(-1250828279), null);
        string logMessage = ResourceStringCache.GetString(-1250905619) + options.ProjectId.GetValue();
        // A project id of 0 with a name means the project does not exist yet; the log then shows
        // the name, and the upload loop creates the project.
        if (options.ProjectId.GetValue() == 0 && !string.IsNullOrEmpty(options.ProjectName))
        {
            logMessage = ResourceStringCache.GetString(-1250906102) + options.ProjectName;
        }

        logMessage += ResourceStringCache.GetString(-1250906069) + (options.Entries.Count()).ToString();
        logMessage +=
            ResourceStringCache.GetString(-1250906056) + Autodesk.Navisworks.Api.Application.ActiveDocument.CurrentFileName +
            ResourceStringCache.GetString(-1250906038) + Autodesk.Navisworks.Api.Application.Version.RuntimeProductName +
            ResourceStringCache.GetString(-1250846940) + Autodesk.Navisworks.Api.Application.Version.RuntimeMajor.ToString() +
            ResourceStringCache.GetString(-1250843888) + Autodesk.Navisworks.Api.Application.Version.Build.ToString();
        Logger.Info(logMessage, null);

        List<ExportContext> list = new List<ExportContext>(); // Tuples of original file name and GUID
        Progress progress =
            Autodesk.Navisworks.Api.Application.BeginProgress(ResourceStringCache.GetString(-1250906009));
        // Status starts as SUCCESS and only moves when an upload fails or succeeds after a
        // failure; entries that were not converted or were too large add a window message but
        // leave the status unchanged.
        const ExportStatus ExportStatusSUCCESS = ExportStatus.SUCCESS;
        ExportStatus exportStatus = ExportStatusSUCCESS;
        // Records whether any file published, so a later failure can be reported as SOMEFAILED
        // instead of FAILED.
        bool anyUploaded = false;

        try
        {
            foreach (ExportOptions.ExportEntry entry in options.Entries)
            {
                ExportContext context = new ExportContext();
                string fileName = Path.GetFileName(entry.SourceFile);

                context.FileName = fileName;
                context.ModelGuid =
                    entry.Model.Guid.ToString();
                context.ExportFileName = Path.GetFileNameWithoutExtension(
                    entry.SourceFile) + ResourceStringCache.GetString(-1250827939);

                Logger.Info(ResourceStringCache.GetString(-1250905972) + fileName, null);

                // The weight divides 0.97 by the entries still left to convert; with 3 entries the
                // successive weights are 0.97/3, 0.97/2 and 0.97/1.
                double weight = 0.97 / (options.Entries.Count - list.Count);
                progress.BeginSubOperation(weight,
                    ResourceStringCache.GetString(-1250905951) + fileName + ResourceStringCache.GetString(-1250841645));

                // NO_EXCEPTION mode means a failed conversion is detected through LastCount below
                // instead of by an exception.
                NavisworksExporter stateTracker =
                    new NavisworksExporter
                    {
                        Mode = NavisworksExporter.RenderMode.NO_EXCEPTION
                    };
                // The scale comes from the active document's units and the output format from the
                // target file's extension, so each entry can target its own format.
                double unitScale = UnitConverter.GetUnitScale(Autodesk.Navisworks.Api.Application
                    .ActiveDocument.Units);
                ConversionFormat format = FormatResolver.Resolve(Path.GetExtension(entry.TargetFile));
                stateTracker.BuildVertices(entry.Model, unitScale,
                    format);

                // A non-zero LastCount is taken as a successful conversion; every entry is added
                // to the list either way so the upload loop can report the ones that failed.
                if (stateTracker.LastCount != 0)
                {
                    context.SetExported(true);
                    list.Add(context);

                    progress.Update(0.933);
                    progress.EndSubOperation(true);
                }
                else
                {
                    context.SetExported(false);
                    list.Add(context);
                }
            }

            // The remaining work (metadata and uploads) runs as one further sub-operation.
            progress.BeginSubOperation(1, ResourceStringCache.GetString(-1250905930));

            Logger.Info(ResourceStringCache.GetString(-1250905895), null);
            progress.Update(0.5);

            // The metadata is built once and the same string is sent with every published model.
            XElement metadata =
                new XElement(ResourceStringCache.GetString(-1250820429));
            metadata.SetAttributeValue(ResourceStringCache.GetString(-1250820416), ResourceStringCache.GetString(-1250820397));
            XElement versionElement = new XElement(ResourceStringCache.GetString(-1250905861));
            versionElement.SetAttributeValue(ResourceStringCache.GetString(-1250905861),
                Autodesk.Navisworks.Api.Application.Version.RuntimeProductName +
                ResourceStringCache.GetString(-1250846940) +
                Autodesk.Navisworks.Api.Application.Version.Build.ToString());
            versionElement.SetAttributeValue(ResourceStringCache.GetString(-1250848261),
                ResourceStringCache.GetString(-1250905179));
            metadata.Add(versionElement);
            {
                // One session, constructed with 20, is shared by every file upload in this export.
                ExportCommand.UploadSession session = new ExportCommand.UploadSession(ExportFolder, 20);
                foreach (ExportContext exported in list)
                {
                    // The path is built from the context's export directory and the name derived
                    // from the source file, so it must match where the converter wrote the file.
                    string exportPath =
                        Path.Combine(exported.ExportDirectory,
                            exported.ExportFileName); // Filename after export
                    // Unconverted entries only get an error line in the window and are never
                    // uploaded.
                    if (!exported.IsExported())
                    {
                        anyParm.AddStatus(
                            ResourceStringCache.GetString(-1250914552) + exported.FileName +
                            ResourceStringCache.GetString(-1250914540), true);
                    }
                    else
                    {
                        if (File.Exists(exportPath))
                        {
                            // The limit is 8589934591 bytes, one byte under 8 GiB, so a file of
                            // exactly 8 GiB passes; the size shown is in GiB, for example
                            // 9663676416 bytes shows as 9.
                            FileInfo fileInfo = new FileInfo(exportPath);
                            //Max Document File Size: Any Navisworks native or exchange format saved up to 8GB. All additional file formats are 2GB
                            if (fileInfo.Length > 8589934591L)
                            {
                                anyParm.AddStatus(
                                    string.Format(
                                        ResourceStringCache.GetString(-1250914552) + exported.FileName +
                                        ResourceStringCache.GetString(-1250914482),
                                        string.Format(ResourceStringCache.GetString(-1250914432),
                                            (fileInfo.Length / 1024.0 / 1024.0 / 1024.0))),
                                    true);
                                continue; // Do not try to upload the file
                            }
                        }

                        // FileSize validated
                        ExportStatus uploadStatus = ExportStatusSUCCESS;
                        // A new client is created per file.
                        ModelService client = new ExportCommand.UploadClient(options.AccessToken, options.ServerName, 20);

                        try
                        {
                            // The first upload id returned for the company is used; UploadFile
                            // runs before the retry loop, so only project creation and publishing
                            // are retried.
                            string uploadId = client.GetUploadIds(options.CompanyId, new FileFilter(1))[0];

                            // Upload file with 50MB blocks.
                            UploadFile(exportPath, session, uploadId); // This method is synchronous

                            // Try up to 3 times
                            for (int retryCount = 0; retryCount < 3; retryCount++)
                            {
                                try
                                {
                                    // Creating the project and writing its id back to
                                    // exportOptions means only the first published file creates
                                    // it, and later files publish into that same project.
                                    if (exportOptions.ProjectId.GetValue() == 0)
                                    {
                                        exportOptions.ProjectId = client.CreateProject(options.CompanyId, exportOptions.ProjectName);
                                    }

                                    // Reaching this line means the file was uploaded and the
                                    // project exists; success sets the status and leaves the loop
                                    // without the 5-second wait.
                                    client.PublishModel(uploadId, exportOptions.ProjectId.GetValue(),
                                        metadata.ToString(), ImageKind.PointCloud, System.DateTime.Now, null);
                                    uploadStatus = ExportStatusSUCCESS;
                                    break;
                                }
                                catch (ServerAuthException e)
                                {
                                    string errorMessage = ResourceStringCache.GetString(-1250914413);

                                    {
                                        uploadStatus = ExportStatus
                                            .SERVER_REJECTED_AUTHENTICATION;
                                        Logger.Error(
                                            errorMessage + ResourceStringCache.GetString(-1250914346) +
                                            Enum.GetName(typeof(ExportStatus), uploadStatus),
                                            e);
                                    }

                                    // Adding 2 plus the loop increment pushes retryCount to 3, so
                                    // after the wait below an authentication rejection is not
                                    // retried.
                                    retryCount += 2;
                                }
                                catch (ServerException e)
                                {
                                    string errorMessage = ResourceStringCache.GetString(-1250914311);

                                    {
                                        uploadStatus = ExportStatus.FAILED;
                                        Logger.Error(
                                            errorMessage + ResourceStringCache.GetString(-1250914346) +
                                            Enum.GetName(typeof(ExportStatus), uploadStatus),
                                            e);
                                    }

                                    // As with authentication failures, a server error makes just
                                    // this one attempt.
                                    retryCount += 2;
                                }
                                catch (InputException e)
                                {
                                    string errorMessage = ResourceStringCache.GetString(-1250914781) + e.Message;
                                    MessageBox.Show(errorMessage, ResourceStringCache.GetString(-1250914749));
                                    {
                                        uploadStatus = ExportStatus.FAILED;
                                        Logger.Error(
                                            errorMessage + ResourceStringCache.GetString(-1250914346) +
                                            Enum.GetName(typeof(ExportStatus), uploadStatus), e);
                                    }

                                    // Input errors are shown to the user in a message box and are
                                    // also not retried.
                                    retryCount += 2;
                                }
                                catch (ConnectionErrors.ConnectionException e)
                                {
                                    string errorMessage =
                                        ResourceStringCache.GetString(-1250835912);
                                    {
                                        // Connection errors, timeouts, cancellations and other
                                        // exceptions leave retryCount alone, giving up to 3
                                        // attempts in total.
                                        uploadStatus = ExportStatus.CONNECTION_ERROR;
                                        Logger.Error(
                                            errorMessage + ResourceStringCache.GetString(-1250914346) +
                                            Enum.GetName(typeof(ExportStatus), uploadStatus),
                                            e);
                                    }
                                }
                                catch (ConnectionErrors.ConnectionTimeoutException e)
                                {
                                    string errorMessage =
                                        ResourceStringCache.GetString(-1250835881);
                                    {
                                        uploadStatus = ExportStatus.CONNECTION_ERROR;
                                        Logger.Error(
                                            errorMessage + ResourceStringCache.GetString(-1250914346) +
                                            Enum.GetName(typeof(ExportStatus), uploadStatus),
                                            e);
                                    }
                                }
                                catch (ConnectionErrors.CancelledException e)
                                {
                                    string errorMessage =
                                        ResourceStringCache.GetString(-1250914710);
                                    {
                                        uploadStatus = ExportStatus.FAILED;
                                        Logger.Error(
                                            errorMessage + ResourceStringCache.GetString(-1250914346) +
                                            Enum.GetName(typeof(ExportStatus), uploadStatus),
                                            e);
                                    }
                                }
                                catch (Exception e)
                                {
                                    string errorMessage =
                                        ResourceStringCache.GetString(-1250835881);
                                    {
                                        uploadStatus = ExportStatus.CONNECTION_ERROR;
                                        Logger.Error(
                                            errorMessage + ResourceStringCache.GetString(-1250914346) +
                                            Enum.GetName(typeof(ExportStatus), uploadStatus),
                                            e);
                                    }
                                }

                                // Runs after every failed attempt, including the last, so a file
                                // that fails all 3 attempts costs about 15 seconds of waiting.
                                System.Threading.Thread.Sleep(5000); // Retry in 5 seconds
                            }
                        }
                        catch (ServerException e)
                        {
                            // Catches failures from GetUploadIds and UploadFile, which happen
                            // before any publish attempt.
                            string errorMessage = ResourceStringCache.GetString(-1250914311);

                            {
                                uploadStatus = ExportStatus.FAILED;
                                Logger.Error(
                                    errorMessage + ResourceStringCache.GetString(-1250914346) +
                                    Enum.GetName(typeof(ExportStatus), uploadStatus),
                                    e);
                            }
                        }
                        catch (Exception e)
                        {
                            // Any other error from getting the upload id or uploading blocks,
                            // including the exception UploadFile throws when blocks are missing,
                            // is counted as a connection error.
                            string errorMessage =
                                ResourceStringCache.GetString(-1250835881);
                            {
                                uploadStatus = ExportStatus.CONNECTION_ERROR;
                                Logger.Error(errorMessage + ResourceStringCache.GetString(-1250914346) +
                                       Enum.GetName(typeof(ExportStatus), uploadStatus),
                                    e);
                            }
                        }

                        // The first failure sets FAILED if nothing has published yet, otherwise
                        // SOMEFAILED; once SOMEFAILED is set it stays.
                        if (uploadStatus != ExportStatusSUCCESS)
                        {
                            if (exportStatus == ExportStatusSUCCESS)
                            {
                                exportStatus = anyUploaded ? ExportStatus.SOMEFAILED : ExportStatus.FAILED;
                            }

                            Logger.Error(ResourceStringCache.GetString(-1250914642), null);
                            anyParm.AddStatus(
                                ResourceStringCache.GetString(-1250914610) +
                                exported
                                    .FileName, true);
                        }
                        else
                        {
                            // A success after an earlier failure turns FAILED into SOMEFAILED, so
                            // the order fail then succeed and the order succeed then fail both end
                            // as SOMEFAILED.
                            anyUploaded = true;
                            if (exportStatus == ExportStatus.FAILED)
                            {
                                exportStatus = ExportStatus.SOMEFAILED;
                            }

                            Logger.Debug(ResourceStringCache.GetString(-1250914601), null);
                            anyParm.AddStatus(
                                ResourceStringCache.GetString(-1250914571) +
                                exported
                                    .FileName, false);
                        }
                    }
                }
            }
        }
        catch (DetailedException e)
        {
            // These returns skip the final progress update below; Run's EndProgress still closes
            // the operation.
            Logger.Error(ResourceStringCache.GetString(-1250915050), e);
            return ExportResult.Create(ExportStatus.CANCELED, string.Empty);
        }
        catch (Exception e)
        {
            Logger.Error(ResourceStringCache.GetString(-1250915016) + e.GetType() + ResourceStringCache.GetString(-1250878116), e);
            return ExportResult.Create(ExportStatus.FAILED, ResourceStringCache.GetString(-1250915002));
        }
        finally
        {
            // Disposed on every path, including the early returns from the catch blocks.
            foreach (ExportContext tpl in list)
            {
                tpl.Dispose();
            }
        }

        // Reached only on a normal finish, completing the last sub-operation begun before the
        // upload loop.
        progress.Update(1);
        progress.EndSubOperation(true);

        return ExportResult.Create(exportStatus, string.Empty);
    }

    /// <summary>
    /// Uploads file to server.
    /// </summary>
    private static void UploadFile(string filePath, UploadSession session, string uploadId)
    {
        // A private lock object per call guards the shared FileStream across the parallel block
        // workers.
        object lockMe = new object();
        using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
        {
            long length = fileStream.Length;
            // 52428800 bytes is 50 × 1024 × 1024.
            int upperLimit = 52428800; // 50MB upload chunks
            // Always one block more than the full chunks: a 125829120-byte file gives 2 + 1 = 3
            // blocks of 52428800, 52428800 and 20971520 bytes, while an exact multiple such as
            // 104857600 gives a third block of size 0, and an empty file gives a single empty
            // block.
            long numBlocks = length / upperLimit + 1;
            Logger.Info(ResourceStringCache.GetString(-1250828123) + (length / 1024).ToString() + ResourceStringCache.GetString(-1250828087) +
                   (upperLimit / 1024).ToString() + ResourceStringCache.GetString(-1250828074), null);

            // Every iteration that finishes its block adds exactly one marker, so the final count
            // equals numBlocks only when all blocks were sent or were empty.
            ConcurrentBag<string> rowDataBag = new ConcurrentBag<string>();
            Exception caughtException = null;
            // At most 4 blocks are read and sent at once; the first error stops the loop and is
            // kept to be rethrown.
            Parallel.For(0, numBlocks,
                new ParallelOptions {MaxDegreeOfParallelism = 4},
                (long i, ParallelLoopState pls) =>
                {
                    try
                    {
                        string doneMarker = ResourceStringCache.GetString(-1250905383);
                        // The size is fixed by the block index i, but the bytes come from wherever
                        // the shared stream currently is, so blocks may take different file ranges
                        // than their index suggests.
                        int chunkSize = (int) (length - upperLimit * i > upperLimit
                            ? upperLimit
                            : length - upperLimit * i);

                        // A zero-size block only occurs as the final block when the length is an
                        // exact multiple of the chunk size, or when the file is empty; it counts
                        // as done without sending anything.
                        if (chunkSize == 0)
                        {
                            rowDataBag.Add(doneMarker); //End of file
                            return;
                        }


                        byte[] array = new byte[chunkSize];
                        long position;

                        // Only on read and seek, locked.
                        lock (lockMe)
                        {
                            // Read and Position are taken together under the lock, so position
                            // minus chunkSize is the true file offset of these bytes even when
                            // iterations run out of order, and the sizes still add up to the whole
                            // file.
                            fileStream.Read(array, 0, chunkSize);
                            position = fileStream.Position;
                        }

                        // Up to 3 send attempts per block, each with a fresh hash of the same
                        // bytes.
                        for (int n = 0; n < 3; n++)
                        {
                            try
                            {
                                string value = ContentHasher.ComputeHash(array);
                                session.UploadBlock(array,
                                    Path.GetFileName(filePath),
                                    uploadId, position - chunkSize, length, value);
                                rowDataBag.Add(doneMarker); // Success
                                break;
                            }
                            catch (ServerException e)
                            {
                                {
                                    {
                                        // A server error adds 2, ending the retries after the
                                        // wait, and stops the parallel loop so no new blocks
                                        // start.
                                        n += 2;

                                        if (!pls.IsStopped)
                                        {
                                            caughtException = e;
                                            pls.Stop();
                                        }
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                // Other errors are retried, and the loop is stopped only after the
                                // third failed attempt.
                                if (n == 2 && !pls.IsStopped)
                                {
                                    caughtException = e;
                                    pls.Stop();
                                }
                            }

                            // Also runs after the last failed attempt, before the iteration
                            // returns.
                            System.Threading.Thread.Sleep(5000); // Retry in 5 seconds
                        }
                    }
                    catch (Exception e)
                    {
                        if (!pls.IsStopped)
                        {
                            caughtException = e;
                            pls.Stop();
                        }
                    }
                });

            // A missing marker means some block never succeeded; the stored exception is rethrown
            // if there is one, otherwise a generic exception, and ExportModels' outer catches turn
            // either into a failed file.
            if (rowDataBag.Count != numBlocks)
            {
                if (caughtException != null)
                {
                    throw caughtException;
                }

                throw new Exception(ResourceStringCache.GetString(-1250914960));
            }
        }
    }
}
