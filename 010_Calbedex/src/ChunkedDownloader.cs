/*
 * Downloads a URL to a file, either as one stream or, when the length is at least 20971520 bytes
 * and single-threaded mode isn't forced, as a chain of 10485760-byte HTTP range requests. Each
 * range runs on its own thread-pool thread and writes a numbered file in filePath +
 * ".dx_download". A range queues the next one once it gets a full 206 response. The calling thread
 * runs range 0, waits on each Part's signal in order while draining byte counts into the caller's
 * progress, then joins the files.
 */
using System.Threading;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

internal sealed class ChunkedDownloader : WebClient 
{
    private int timeout;
    /// <summary>
    /// Latches: once the callback returns true, this stays true and the callback is not asked
    /// again.
    /// </summary>
    private bool isCanceled;
    private Func<bool> isCancelRequested;
    /// <summary>
    /// Shared by every section thread, and any failing section may overwrite it. A non-null value
    /// ends all read loops and stops new ranges from being queued.
    /// </summary>
    private Exception error;

    public ChunkedDownloader(int timeout = 10000, Func<bool> isCancelRequested = null)
    {
        this.timeout = timeout;
        this.isCancelRequested = isCancelRequested;
    }

    private bool IsCancelRequested() {
        if (isCancelRequested != null && !isCanceled) {
            isCanceled = isCancelRequested();
        }

        return isCanceled;
    }

    protected override WebRequest GetWebRequest(Uri address) {
        WebRequest request = base.GetWebRequest(address);
        request.Timeout = timeout;
        return request;
    }

    public void DownloadToFile(string url, string filePath, ref long progress)
    {
        try
        {
            using (Stream inStream = OpenRead(url))
            using (FileStream outStream = File.Create(filePath))
            {
                int bufferSize = 8192;
                // Seeded to bufferSize so the loop runs at least once; it ends when Read returns
                // 0.
                int bytesRead = bufferSize;
                byte[] buffer = new byte[bufferSize];

                while (bytesRead > 0 && !IsCancelRequested())
                {
                    bytesRead = inStream.Read(buffer, 0, bufferSize);
                    Interlocked.Add(ref progress, bytesRead);
                    outStream.Write(buffer, 0, bytesRead);
                }
            }

            // Checked after the using block so the output file is closed before it is deleted.
            if (IsCancelRequested()) {
                try {
                    File.Delete(filePath);
                } catch {
                }
            }
        }
        catch
        {
            try
            {
                File.Delete(filePath);
            }
            catch { }
            // The partial file is removed before the original exception is rethrown unchanged.
            throw;
        }
    }
    
    /// <summary>
    /// Downloads one 10485760-byte range into NAME.NNNN in the folder filePath.dx_download. If the
    /// range came back full, the next range is queued first.
    /// </summary>
    private void DownloadSection(string url, string filePath, long start, int index, Part part, List<Part> parts)
    {
        try
        {
            // Create a request
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.CreateDefault(new Uri(url));
            request.Timeout = timeout;
            request.Method = "GET";

            int defaultSegmentLength = 10485760;

            int segmentLenght = defaultSegmentLength;
            // The range end is inclusive: start 0 asks for bytes 0 to 10485759, and the next
            // section starts at 10485760.
            request.AddRange(start, start + segmentLenght - 1);

            // Execute the request
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                // A body of exactly 10485760 bytes means more data may follow. The next part is
                // added to parts before this part's signal is set in finally, so the waiting loop
                // sees it when it advances.
                if (response.StatusCode == HttpStatusCode.PartialContent 
                    && response.ContentLength == segmentLenght
                    // We haven't got a error in a previous thread
                    && error == null
                    // The operation hasn't been canceled
                    && IsCancelRequested() == false
                ) {
                    Part nextPart = new Part();
                    parts.Add(nextPart);
                    // Start downloading the next segment at a new thread
                    ThreadPool.QueueUserWorkItem(_ => DownloadSection(url, filePath, start + segmentLenght, index + 1, nextPart, parts));
                }

                // Begin downloading on the current thread
                using (Stream stream = response.GetResponseStream())
                {
                    // For filePath C:\d\a.bin and index 3, this is
                    // C:\d\a.bin.dx_download\a.bin.0003.
                    part.FilePath = Path.Combine(filePath + ".dx_download", Path.GetFileName(filePath) + "." + index.ToString("0000"));
                    
                    using (FileStream fileStream = File.OpenWrite(part.FilePath))
                    {
                        int bufferSize = 8192;
                        int bytesRead = bufferSize;
                        byte[] buffer = new byte[bufferSize];
                        
                        while (bytesRead > 0 && error == null) {
                            if (IsCancelRequested()){
                                break;
                            }

                            bytesRead = stream.Read(buffer, 0, bufferSize);
                            Interlocked.Add(ref part.Progress, bytesRead);
                            fileStream.Write(buffer, 0, bytesRead);
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Only the last error is kept; it also stops the other threads' loops and stops more
            // ranges from being queued. A range past the end after a full last part is no error.
            HttpWebResponse errorResponse = (ex as WebException)?.Response as HttpWebResponse;
            if (index == 0 || errorResponse == null || errorResponse.StatusCode != HttpStatusCode.RequestedRangeNotSatisfiable)
            {
                error = ex;
            }
        }
        finally
        {
            // Signal that the thread has completed its task
            part.Signal.Set();
        }
    }

    /// <summary>
    /// The length is used only to pick a path. Below 20971520 bytes (two full ranges), or when
    /// forced, the file is fetched as one stream.
    /// </summary>
    public void DownloadLargeFile(string url, string filePath, long length, ref long progress, bool forceSingleThreaded)
    {
        // Single-threaded download for small files
        if (length < 20971520 || forceSingleThreaded)
        {
            DownloadToFile(url, filePath, ref progress);
            return;
        }

        List<Part> parts = new List<Part>();
        Part lastPart = new Part();
        parts.Add(lastPart);

        error = null;
        string tempPath = filePath + ".dx_download";

        if (!Directory.Exists(tempPath))
        {
            Directory.CreateDirectory(tempPath);
        }

        try
        {
            // Range 0 runs on the calling thread, so this returns only after its body is written,
            // with range 1 already queued if range 0 was full.
            DownloadSection(url, filePath, 0, 0, lastPart, parts);
            
            // parts.Count is re-read on each pass because section threads append to the list while
            // this loop runs.
            for (int i = 0; i < parts.Count; i++)
            {
                if (IsCancelRequested())
                {
                    try
                    {
                        Directory.Delete(tempPath, true);
                    }
                    catch { }
                    return;
                }

                Part part = parts[i];
                // Polls once a second, forwarding progress while the part is still downloading;
                // the call after the loop catches bytes read just before the signal.
                while (!part.Signal.WaitOne(1000))
                {
                    Transfer(parts, ref progress);
                }

                Transfer(parts, ref progress);
            }
            
            // A part's FilePath stays null if its section failed before opening its file, such as
            // the request past the end.
            ICollection<string> list = parts.Select((Part part) => part.FilePath).Where((string part) => part != null).ToList();

            if (error != null)
            {
                foreach (var part in list)
                {
                    File.Delete(part);
                }
                throw error;
            }

            if (list.Count == 1)
            {
                File.Move(list.First(), filePath);
                return;
            }

            // Concatenate downloaded parts
            using (FileStream dowloadedDataStream = File.Create(filePath))
            {
                foreach (var part in list)
                {
                    using (FileStream partBuffer = File.OpenRead(part))
                    {
                        partBuffer.CopyTo(dowloadedDataStream);
                    }
                    File.Delete(part);
                }
            }
        }
        finally
        {
            try
            {
                Directory.Delete(tempPath);
            }
            catch (Exception) { /* Ignored, as it's a cleanup operation */ }
        }
    }
    
    /// <summary>
    /// Exchange reads and zeroes each counter in one step, so no byte is counted twice: counters of
    /// 8192 and 16384 add 24576 to progress and both become 0.
    /// </summary>
    private void Transfer(List<Part> parts, ref long progress)
    {
        int signalled = 0;
        int index = 0;
        while (index < parts.Count)
        {
            signalled += Interlocked.Exchange(ref parts[index].Progress, 0);
            index++;
        }
        Interlocked.Add(ref progress, signalled);
    }
    
    private sealed class Part
    {
        public string FilePath;
        public ManualResetEvent Signal = new ManualResetEvent(initialState: false);
        public int Progress;
    }
}
