/*
 * Runs a point-cloud export from the active Navisworks document: ExportDocument checks the plugin
 * state, shows the FixtureCheckWindow, calls ExportModels and then shows the result window.
 * ExportModels builds one package per selected model, uploads each compressed package's archive
 * through chunkUUID and completes it against a revision, folding the per-package outcomes into one
 * ExportStatus. chunkUUID splits the file into 50 MB pieces and sends up to four at a time.
 * ExportDocument sets _LastUserSettings and the static SessionToken before ExportModels reads
 * them, and ExportModels writes a newly created revision back into _LastUserSettings.Settings.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Xml.Linq;

using App.Export;
using Calbedex.Plugins.Navisworks;

public sealed partial class NavisworksExporter2
{
    /// <summary>
    /// Options object taken from the dialog in ExportDocument and passed to ExportModels as
    /// exportSettings; ExportModels also reads this field directly and replaces its Settings when
    /// it creates a revision.
    /// </summary>
    private DocumentContext _LastUserSettings;
    /// <summary>
    /// Created only after the dialog closes with export enabled; ExportModels adds a status line
    /// per package to it, then it shows the final result.
    /// </summary>
    public ExportProgressWindow resultDialog;
    /// <summary>
    /// Static, so every instance shares it; ExportDocument sets it from the product's GetHelpUrl,
    /// and ExportModels passes it to the BlobWriter that uploads the chunks.
    /// </summary>
    public static string SessionToken;

    /// <summary>
    /// Shows the dialog modally through its own Dispatcher. Because the method is async void, the
    /// caller gets control back at the first await; the dialog's result is placed in completion
    /// once ShowDialog returns.
    /// </summary>
    public async void ShowDialogAsync(FixtureCheckWindow dialog)
    {
        var completion = new TaskCompletionSource<bool?>();
        await dialog.Dispatcher.InvokeAsync(() => completion.SetResult(dialog.ShowDialog()));
    }

    /// <summary>
    /// Always returns 0, whether the user cancels, the plugin state blocks the export, or the
    /// export runs; the outcome is shown to the user, not returned. The key of customItemLocation
    /// becomes the dialog's source path, and its environment name selects the EnvironmentConfig.
    /// </summary>
    public int ExportDocument(TextEventArgs customItemLocation, string[] args)
    {
        var exportDialog = new FixtureCheckWindow();
        exportDialog.GetPageOptions().SourcePath = customItemLocation.GetKey();

        var controller = new EnvironmentConfig(ArgumentReader.GetEnvironmentName(customItemLocation));

        // Later environment requests made through ConfigStore during this export are routed to the
        // controller chosen above.
        ConfigStore.SetEnvironmentFactory(() => controller.GetEnvironment());

        exportDialog.ApplyEnvironment(controller);

        AccessLevel context = controller.CurrentProduct;

        SessionToken = context.GetHelpUrl();
        _LastUserSettings = exportDialog.GetPageOptions();

        var activeSettings = PluginVersionCheck.ResolveState();
        var hasActiveSettings = activeSettings.IsValid();
        bool noLongerSignedIn = activeSettings.GetState() == VersionState.Expired;

        string debugMessage = string.Empty;
        string debugTitle = string.Empty;
        // Case selection: an invalid state picks the first message pair and a valid but expired
        // state the second; a valid, unexpired state leaves debugMessage empty, so no box is
        // shown.
        if (!hasActiveSettings)
        {
            debugMessage = StringResolver.ResolveString(194185277);
            debugTitle = StringResolver.ResolveString(194142607);
        }
        else if (noLongerSignedIn)
        {
            debugMessage = StringResolver.ResolveString(194186166);
            debugTitle = StringResolver.ResolveString(194142680);
        }

        // Yes opens the web page and ends without exporting. No falls through: an invalid state
        // still stops at the next check, while an expired one goes on to the dialog.
        if (!string.IsNullOrEmpty(debugMessage) && MessageBox.Show(debugMessage, debugTitle, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
        {
            Process.Start(controller.GetWebUrl());
            return 0;
        }

        if (!hasActiveSettings) 
            return 0;


        try
        {
            // Any failure while binding, validating the first wizard step or showing the dialog is
            // only logged; execution still reaches the IsEnabled check below.
            exportDialog.BindDocument(Autodesk.Navisworks.Api.Application.ActiveDocument);
            exportDialog.SetExporter(this);
            exportDialog.SetTitle(exportDialog.GetPageOptions().DisplayName);
            exportDialog.wizard.steps[0].Validate();

            System.Windows.Interop.WindowInteropHelper windowHelper = new System.Windows.Interop.WindowInteropHelper(exportDialog);
            // Setting the owner to the Navisworks main window handle ties the modal dialog to the
            // host window instead of leaving it an unowned top-level window.
            windowHelper.Owner = Autodesk.Navisworks.Api.Application.Gui.MainWindow.Handle;
        
            exportDialog.ShowDialog();
        }
        catch (Exception ex)
        {
            Logger.LogFatal(StringResolver.ResolveString(194186001), ex);
        }

        // IsEnabled, read after the dialog closes, decides whether anything is exported; when it
        // is false, nothing is uploaded and no result window appears.
        if (!exportDialog.GetPageOptions().IsEnabled)
            return 0;

        resultDialog = new ExportProgressWindow();

        var state = ExportModels(_LastUserSettings, resultDialog);
        // Ends the progress that ExportModels begins, and does it here so it also runs when
        // ExportModels returns early from one of its catch blocks.
        Autodesk.Navisworks.Api.Application.EndProgress();

        
        // FAILED, SOMEFAILED and CONNECTION_ERROR outcomes are reported with the result message
        // and the primary log appended; any exception from reporting is swallowed so the result
        // window still appears.
        try
        {
            if (state.Status == ExportStatus.FAILED || state.Status == ExportStatus.SOMEFAILED || state.Status == ExportStatus.CONNECTION_ERROR)
                new SiteSource(exportDialog.GetPageOptions().SourcePath, exportDialog.GetPageOptions().DisplayName, 0).ReportFailure(state.Message + StringResolver.ResolveString(194123179) + Logger.ReadPrimaryLog());
        }
        catch (Exception)
        {
        }

        resultDialog.ShowExportResult(state);

        resultDialog.ShowDialog();

        return 0;
    }

    /// <summary>
    /// Returns CANCELED when a DetailedException escapes, FAILED with a message for any other
    /// escaping exception, and otherwise the overall status built from the per-package results.
    /// Every package is disposed in every case.
    /// </summary>
    public ExportResult2 ExportModels(DocumentContext exportSettings, ExportProgressWindow view)
    {
        Logger.LogInfo(StringResolver.ResolveString(194140895), null);

        string message = StringResolver.ResolveString(194186043);
        // When the counter is 0 and a Label is set, the message is replaced by the label text, so
        // the counter is left out of the log.
        long rootNodeRid = exportSettings.Settings.GetCounter();
        message += rootNodeRid.ToString();
        if (exportSettings.Settings.GetCounter() == 0 && !string.IsNullOrEmpty(exportSettings.Label))
            message = StringResolver.ResolveString(194185948) + exportSettings.Label;

        int currentCacheSize = System.Linq.Enumerable.Count(exportSettings.Entries);
        message += StringResolver.ResolveString(194185981) + currentCacheSize.ToString();
        message += StringResolver.ResolveString(194185966) + Autodesk.Navisworks.Api.Application.ActiveDocument.CurrentFileName
            + StringResolver.ResolveString(194185884) + Autodesk.Navisworks.Api.Application.Version.RuntimeProductName
            + StringResolver.ResolveString(194129394) + Autodesk.Navisworks.Api.Application.Version.RuntimeMajor.ToString()
            + StringResolver.ResolveString(194124230) + Autodesk.Navisworks.Api.Application.Version.Build.ToString();

        Logger.LogDebug(message, null);


        // Holds one package per entry, including entries with no points, so the finally block
        // disposes all of them.
        List<CadExportPackage> allCaches = new System.Collections.Generic.List<CadExportPackage>();

        Autodesk.Navisworks.Api.Progress loadProgress = Autodesk.Navisworks.Api.Application.BeginProgress(StringResolver.ResolveString(194185905));
        ExportStatus overallStatus = ExportStatus.SUCCESS;

        try
        {
            foreach (DocumentContext.ModelEntry c in exportSettings.Entries)
            {
                CadExportPackage info = new CadExportPackage();

                string filename = Path.GetFileName(c.Title);
                    
                info.ProjectName = filename;
                info.sheetId = c.Model.Guid.ToString();
                // Only the archive name is set here; the upload loop combines it with the
                // package's WorkingDirectory to find the file.
                info.archiveFileName = Path.GetFileNameWithoutExtension(c.Title) + StringResolver.ResolveString(194141067);

                Logger.LogDebug(StringResolver.ResolveString(194185818) + filename, null);

                // Divides 0.97 by the number of entries not yet processed: with 3 entries the
                // shares are 0.97/3 ≈ 0.323, then 0.97/2 = 0.485, then 0.97/1 = 0.97.
                double incrementalBoost = 0.97 / (exportSettings.Entries.Count - allCaches.Count);

                loadProgress.BeginSubOperation(incrementalBoost, StringResolver.ResolveString(194185847) + filename + StringResolver.ResolveString(194121989));

                var task = new NavisworksSceneExporter() { displayUnit = NavisworksSceneExporter.DisplayUnit.PointCloud };

                // Multiplier from the active document's units to metres, passed to CollectPoints
                // together with the mode parsed from the extension of the model's location.
                var defaultLengthMultiplierTask = UnitConversion2.ToMetres(Autodesk.Navisworks.Api.Application.ActiveDocument.Units);

                var fileExt = ModeParser.ParseMode(Path.GetExtension(c.Location));

                task.CollectPoints(c.Model, defaultLengthMultiplierTask, fileExt);

                // A model with no leaves is still added but marked not compressed; the upload loop
                // then reports it as skipped instead of uploading it.
                if (task.LeafCount == 0)
                {
                    info.SetCompressed(false);
                    allCaches.Add(info);
                }
                else
                {
                    info.SetCompressed(true);

                    allCaches.Add(info);
                        
                    loadProgress.Update(0.933);
                    loadProgress.EndSubOperation(true);
                }

            }

            // The upload phase runs as one sub-operation that starts at half progress.
            loadProgress.BeginSubOperation(1.0, StringResolver.ResolveString(194185824));
            Logger.LogDebug(StringResolver.ResolveString(194185743), null);
            loadProgress.Update(0.5);

            ExportStatus dxf = ExportStatus.SUCCESS;
            // Set to true after the first package completes, so a later failure yields SOMEFAILED
            // rather than FAILED.
            bool anyUploaded = false;

            {
                // The manifest is built once, and the same XML text is sent with every
                // CompleteUpload call; its child element carries the runtime product name and
                // build number.
                XElement manifestTargets = new XElement(StringResolver.ResolveString(194135141));
                {
                    manifestTargets.SetAttributeValue(StringResolver.ResolveString(194135062), StringResolver.ResolveString(194135045));
                    {
                        XElement guest = new XElement(StringResolver.ResolveString(194185773));
                        guest.SetAttributeValue(StringResolver.ResolveString(194185773), Autodesk.Navisworks.Api.Application.Version.RuntimeProductName + StringResolver.ResolveString(194129394) + Autodesk.Navisworks.Api.Application.Version.Build.ToString());
                        guest.SetAttributeValue(StringResolver.ResolveString(194128685), StringResolver.ResolveString(194185587));
                        manifestTargets.Add(guest);

                        // One uploader, with a 20-minute timeout and the static SessionToken, is
                        // shared by the chunk uploads of every package.
                        IUploader http = new BlobWriter(SessionToken, TimeSpan.FromMinutes(20));
                            
                        foreach (CadExportPackage f in allCaches)
                        {
                            string uploadFileNameCacheFile = System.IO.Path.Combine(f.WorkingDirectory, f.archiveFileName);

                            if (!f.GetCompressed())
                            {
                                view.AddStatus(StringResolver.ResolveString(194196958) + f.ProjectName + StringResolver.ResolveString(194196930), true);
                                continue;
                            }

                            // A file of 8589934592 bytes or more is skipped with its size in GB:
                            // 9663676416 bytes gives cacheFileSizeGB = 9.0. A missing file is not
                            // skipped here; opening it in chunkUUID throws, and the catch below
                            // records CONNECTION_ERROR.
                            if (File.Exists(uploadFileNameCacheFile))
                            {
                                FileInfo info = new FileInfo(uploadFileNameCacheFile);
                                var cacheFileSizeGB = info.Length / 1024.0 / 1024 / 1024;
                                if (info.Length > 8589934591)
                                {
                                    view.AddStatus(string.Format(StringResolver.ResolveString(194196958) + f.ProjectName + StringResolver.ResolveString(194196888), string.Format(StringResolver.ResolveString(194196822), cacheFileSizeGB)), true);
                                    continue;
                                }
                            }

                            // Reset for each package, so one package's failure does not carry into
                            // the next.
                            dxf = ExportStatus.SUCCESS;

                            SiteSource client = new ExportSiteSource(exportSettings.SourcePath, exportSettings.DisplayName, 20);

                            try
                            {
                                // Only the first URL returned is used, both for the chunk upload
                                // and for completing it.
                                string uploadUrl  = client.GetUploadUrls(exportSettings.SizeBytes, new SizeLimit(1))[0];

                                chunkUUID(uploadFileNameCacheFile, http, uploadUrl);

                                // Completion is tried up to MAX_RETRIES times. In three catches, i
                                // += 2 ends the loop after that try: from i = 0 it becomes 2, then
                                // the loop's i++ makes 3. Service, lookup, import and other errors
                                // are retried, and dxf keeps the result of the last try.
                                for (int i = 0; i < MAX_RETRIES; i++)
                                {
                                    try
                                    {                                            
                                        // Uses the field, not the exportSettings parameter;
                                        // ExportDocument passes that same field in. Once a
                                        // revision is stored, later tries and later packages reuse
                                        // it as long as GetCounter is non-zero.
                                        if (_LastUserSettings.Settings.GetCounter() == 0)
                                        {
                                            _LastUserSettings.Settings = client.CreateRevision(exportSettings.SizeBytes, _LastUserSettings.Label);
                                        }

                                        client.CompleteUpload(uploadUrl, _LastUserSettings.Settings.GetCounter(), manifestTargets.ToString(), CaptureElementKind.PointCloud, DateTime.Now, null);
                                        dxf = ExportStatus.SUCCESS;
                                        break;
                                    }
                                    catch (UnknownElementException ex)
                                    {
                                        string msg = StringResolver.ResolveString(194196805);

                                        dxf = ExportStatus.SERVER_REJECTED_AUTHENTICATION;

                                        Logger.LogFatal(msg + StringResolver.ResolveString(194196736) + Enum.GetName(typeof(ExportStatus), dxf), ex);

                                        i += 2;
                                    }
                                    catch (DuplicateElementException ex)
                                    {
                                        string msg = StringResolver.ResolveString(194196783);
                                        dxf = ExportStatus.FAILED;
                                        Logger.LogFatal(msg + StringResolver.ResolveString(194196736) + Enum.GetName(typeof(ExportStatus), dxf), ex);
                                        i += 2;
                                    }
                                    catch (ClashException ex)
                                    {
                                        string msg = StringResolver.ResolveString(194196725) + ex.Message;
                                        // Besides logging, this case shows the message in a
                                        // blocking box before the retry loop ends.
                                        MessageBox.Show(msg, StringResolver.ResolveString(194196629));

                                        dxf = ExportStatus.FAILED;
                                        Logger.LogFatal(msg + StringResolver.ResolveString(194196736) + Enum.GetName(typeof(ExportStatus), dxf), ex);
                                        i += 2;
                                    }
                                    catch (ImportErrors.ServiceException ex)
                                    {
                                        string msg = StringResolver.ResolveString(194148590);
                                        dxf = ExportStatus.CONNECTION_ERROR;
                                        Logger.LogFatal(msg + StringResolver.ResolveString(194196736) + Enum.GetName(typeof(ExportStatus), dxf), ex);
                                    }
                                    catch (ImportErrors.LookupException ex)
                                    {
                                        string msg = StringResolver.ResolveString(194148481);
                                        dxf = ExportStatus.CONNECTION_ERROR;
                                        Logger.LogFatal(msg + StringResolver.ResolveString(194196736) + Enum.GetName(typeof(ExportStatus), dxf), ex);
                                    }
                                    catch (ImportErrors.ImportException ex)
                                    {
                                        string msg = StringResolver.ResolveString(194196668);
                                        dxf = ExportStatus.FAILED;
                                        Logger.LogFatal(msg + StringResolver.ResolveString(194196736) + Enum.GetName(typeof(ExportStatus), dxf), ex);
                                    }
                                    catch (System.Exception ex)
                                    {
                                        string msg = StringResolver.ResolveString(194148481);
                                        dxf = ExportStatus.CONNECTION_ERROR;
                                        Logger.LogFatal(msg + StringResolver.ResolveString(194196736) + Enum.GetName(typeof(ExportStatus), dxf), ex);
                                    }

                                    // Reached after every failed try, including the last. A
                                    // package that fails three retried tries waits 15 seconds in
                                    // total, and one that hits an i += 2 case waits 5.
                                    System.Threading.Thread.Sleep(5000);
                                }
                            }
                            catch (DuplicateElementException ex)
                            {
                                string msg = StringResolver.ResolveString(194196783);
                                dxf = ExportStatus.FAILED;
                                Logger.LogFatal(msg + StringResolver.ResolveString(194196736) + Enum.GetName(typeof(ExportStatus), dxf), ex);
                            }
                            catch (System.Exception ex)
                            {
                                string msg = StringResolver.ResolveString(194148481);
                                dxf = ExportStatus.CONNECTION_ERROR;
                                Logger.LogFatal(msg + StringResolver.ResolveString(194196736) + Enum.GetName(typeof(ExportStatus), dxf), ex);
                            }

                            // Packages skipped above never reach this point, so if every package
                            // is skipped the result stays SUCCESS. Trace: fail, success, fail
                            // gives FAILED, then SOMEFAILED, then SOMEFAILED.
                            if (dxf != ExportStatus.SUCCESS)
                            {
                                // Status rule: the first failure sets FAILED. A success after any
                                // failure turns it into SOMEFAILED. A failure that follows earlier
                                // successes sets SOMEFAILED.
                                if (overallStatus == ExportStatus.SUCCESS)
                                    overallStatus = anyUploaded ? ExportStatus.SOMEFAILED : ExportStatus.FAILED;

                                Logger.LogFatal(StringResolver.ResolveString(194196600), null);
                                view.AddStatus(StringResolver.ResolveString(194196504) + f.ProjectName, true);
                                continue;
                            }
                            else
                            {
                                anyUploaded = true;
                                if (overallStatus == ExportStatus.FAILED)
                                    overallStatus = ExportStatus.SOMEFAILED;

                                Logger.LogInfo(StringResolver.ResolveString(194196481), null);
                                view.AddStatus(StringResolver.ResolveString(194196515) + f.ProjectName, false);
                            }
                        }
                    }
                }
            }
        }
        catch (DetailedException ce)
        {
            // These early returns skip the final progress update below; ExportDocument still ends
            // the progress.
            Logger.LogFatal(StringResolver.ResolveString(194197440), ce);
            return ExportResult2.Create(ExportStatus.CANCELED, string.Empty);
        }
        catch (Exception ex)
        {
            Logger.LogFatal(StringResolver.ResolveString(194197486) + ex.GetType()?.ToString() + StringResolver.ResolveString(194160522), ex);
            return ExportResult2.Create(ExportStatus.FAILED, StringResolver.ResolveString(194197392));
        }
        finally
        {
            // Runs on every path, including the early returns, so every package built in the first
            // loop is disposed.
            foreach (var f in allCaches)
            {
                f.Dispose();
            }
        }

        loadProgress.Update(1.0);
        loadProgress.EndSubOperation(true);

        return ExportResult2.Create(overallStatus, string.Empty);
    }


    /// <summary>
    /// Shared by the completion retries in ExportModels and the chunk retries in chunkUUID.
    /// </summary>
    const int MAX_RETRIES = 3;

    /// <summary>
    /// Uploads the file in chunks and throws if any chunk is missing at the end, which ExportModels
    /// records as a failed package. response is passed to every UploadChunk call as the target.
    /// </summary>
    private static void chunkUUID(string uploadFileNameCacheFile, IUploader uploader, string response)
    {
        object lockableObj = new object();

        // Opened before the try, so the finally can dispose it; if opening throws, the finally is
        // never entered.
        var sourceStream = new FileStream(uploadFileNameCacheFile, FileMode.Open, FileAccess.Read);
        long totalBytes;
        int chunkSize = 52428800; // 50 mb
        try
        {

            totalBytes = sourceStream.Length;

            // The count is total/chunkSize + 1, truncated: 125829120 bytes gives 3.4, so 3 chunks
            // of 50, 50 and 20 MB. An exact multiple such as 104857600 gives 3 with an empty last
            // chunk, and an empty file gives one empty chunk.
            double approxChunks = (double)totalBytes / chunkSize + 1;
            long chunkCount = (long)approxChunks;

            Logger.LogDebug(StringResolver.ResolveString(194140787) + (totalBytes / 1024L).ToString() + StringResolver.ResolveString(194140703) + (chunkSize / 1024).ToString() + StringResolver.ResolveString(194140672), null);

            var chunkIds = new System.Collections.Concurrent.ConcurrentBag<string>();
            Exception exception = null;


            // At most four chunks are read and uploaded at once; after state.Stop no further
            // chunks start, while those already running finish.
            System.Threading.Tasks.Parallel.For(0, chunkCount, new System.Threading.Tasks.ParallelOptions()
            {
                MaxDegreeOfParallelism = 4
            }, (number, state) =>
            {
                try
                {
                    // The size is the smaller of chunkSize and the bytes left from this chunk's
                    // start; chunkSize * number is computed as long because number is long.
                    int currentChunkSize = (int)(totalBytes - chunkSize * number > chunkSize ? chunkSize : totalBytes - chunkSize * number);

                    // An empty chunk counts as done without uploading, so the count check below
                    // still passes for exact multiples.
                    if (currentChunkSize == 0)
                    {
                        chunkIds.Add(StringResolver.ResolveString(194185231));
                        return;
                    }

                    byte[] buffer = new byte[currentChunkSize];
                    long resultLength = 0;
                    // Seek and read share one stream, so both happen under the lock; otherwise
                    // another chunk could move Position between them. Position after the read,
                    // minus the chunk size, gives the offset sent with the upload.
                    lock (lockableObj)
                    {
                        sourceStream.Position = chunkSize * number;
                        var bytesRead = sourceStream.Read(buffer, 0, currentChunkSize);
                        resultLength = sourceStream.Position;
                    }

                    // A DuplicateElementException ends the retries at once and stops the loop. Any
                    // other error is retried, and only the third failure (i == 2) records the
                    // exception and stops. Each failed try waits 5 seconds.
                    for (int i = 0; i < MAX_RETRIES; i++)
                    {
                        try
                        {
                            var hash = HashHelper.ComputeFingerprint(buffer);
                            uploader.UploadChunk(buffer, Path.GetFileName(uploadFileNameCacheFile), response, resultLength - currentChunkSize, totalBytes, hash);

                            // Only the number of entries matters, and each finished chunk adds the
                            // same value.
                            chunkIds.Add(StringResolver.ResolveString(194185231));
                            break;
                        }
                        catch (DuplicateElementException ex)
                        {
                            i = i + 2;
                            if (!state.IsStopped)
                            {
                                exception = ex;
                                state.Stop();
                            }
                        }
                        catch (Exception ex)
                        {
                            if (i == 2)
                            {
                                if (!state.IsStopped)
                                {
                                    exception = ex;
                                    state.Stop();
                                }
                            }
                        }

                        System.Threading.Thread.Sleep(5000);
                    }

                }
                catch (Exception exp)
                {
                    // Catches failures outside the retry loop, such as allocating or reading the
                    // buffer; the error is kept only if the loop has not already been stopped.
                    if (!state.IsStopped)
                    {
                        exception = exp;
                        state.Stop();
                    }
                }
            });

            // Every chunk that uploads or is empty adds one entry, so a shortfall means a chunk
            // failed or never started after Stop. The recorded exception is rethrown if there is
            // one, otherwise a generic one.
            if (chunkIds.Count != chunkCount)
            {
                if (exception != null)
                    throw exception;

                throw new Exception(StringResolver.ResolveString(194197414));
            }

        }
        finally
        {
            if (sourceStream != null)
                sourceStream.Dispose();
        }
    }

}
