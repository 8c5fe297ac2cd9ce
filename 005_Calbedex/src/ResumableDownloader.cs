/*
 * Downloads a URL to a file, either as one stream or, for large files, as 10 MiB ranged parts
 * fetched in parallel and joined afterwards. Each part queues the next one on the thread pool, so
 * parts form a chain, and all of them share the error field and the latched cancel flag. Progress
 * goes through a caller-owned counter updated with Interlocked, so another thread can poll it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;

/// <summary>
/// Web client with support for cancellation and simple multi-threaded downloads
/// </summary>
internal sealed class ResumableDownloader : WebClient
{
	private int timeout;
	private bool cancelled;
	/// <summary>
	/// Polled during downloads; once it returns true the cancelled flag latches and it is not
	/// called again.
	/// </summary>
	private Func<bool> shouldCancel;
	private Exception error;

	/// <summary>
	/// Initializes a new ResumableDownloader instance
	/// </summary>
	/// <param name="timeout">Specifies the timeout in milliseconds. Default: 10 seconds</param>
	/// <param name="shouldCancel">Function that can be used to signal that we should stop an ongoing download</param>
	public ResumableDownloader(int timeout = 10000, Func<bool> shouldCancel = null)
	{
		this.timeout = timeout;
		this.shouldCancel = shouldCancel;
	}
	private bool IsCancelled()
	{
		if (shouldCancel != null && !cancelled)
		{
			cancelled = shouldCancel.Invoke();
		}
		return cancelled;
	}

	/// <summary>
	/// Applies the configured timeout to requests made through the base client, such as OpenRead.
	/// </summary>
	protected override WebRequest GetWebRequest(Uri address)
	{
		WebRequest webRequest = base.GetWebRequest(address);
		webRequest.Timeout = timeout;
		return webRequest;
	}

	/// <summary>
	/// On cancellation the partial file is deleted and the method returns normally; on any
	/// exception it is deleted and the exception rethrown.
	/// </summary>
	public void DownloadToFile(string url, string filePath, ref long bytesReceived)
	{
		try
		{
			using (Stream inputStream = OpenRead(url))
			{
				using (FileStream fileStream = File.Create(filePath))
				{
					const int BLOCK_SIZE = 8192;
					int nBytesToRead = BLOCK_SIZE;
					int nBytesRead = nBytesToRead;
					byte[] buffer = new byte[nBytesToRead];
					// Reading stops when Read returns 0 at end of stream; the final zero-length
					// write is harmless.
					while (nBytesRead > 0 && !IsCancelled())
					{
						nBytesRead = inputStream.Read(buffer, 0, nBytesToRead);
						Interlocked.Add(ref bytesReceived, nBytesRead);
						fileStream.Write(buffer, 0, nBytesRead);
					}
				}
			}
			if (IsCancelled())
			{
				// Attempt to cleanup partial download
				try
				{
					File.Delete(filePath);
				}
				catch { }
			}
		}
		catch
		{
			// Attempt to cleanup partial download
			try
			{
				File.Delete(filePath);
			}
			catch { }
			throw;
		}
	}

	private sealed class DownloadSegment
	{
		public string FilePath;
		public int BytesReceived;
		public ManualResetEvent Completed = new ManualResetEvent(false);
	}

	private void DownloadPart(string url, string targetPath, int offset, int index, DownloadSegment segment, List<DownloadSegment> segments)
	{
		try
		{
			HttpWebRequest req = (HttpWebRequest)WebRequest.CreateDefault(new Uri(url));
			req.Timeout = timeout;
			req.Method = ResourceStringCache.GetString(-1250844618);
			int blocksize = 1024 * 1024 * 10;
			// Part index 2, for example, asks for bytes 20971520 through 31457279.
			long start = (long)index * blocksize;
			req.AddRange(start, start + blocksize - 1); // Setting our range for the request
			using (HttpWebResponse response = (HttpWebResponse)req.GetResponse())
			{
				// A full 206 response means more data may follow, so the next part is queued
				// before this body is read; a short last part ends the chain.
				if (response.StatusCode == HttpStatusCode.PartialContent && response.ContentLength == blocksize && error == null && !IsCancelled())
				{
					// Start a new parallel download
					DownloadSegment next = new DownloadSegment();
					segments.Add(next);
					ThreadPool.QueueUserWorkItem(state =>
					{
						DownloadPart(url, targetPath, unchecked(offset + blocksize), index + 1, next, segments);
					});
				}
				using (Stream inputStream = response.GetResponseStream())
				{
					segment.FilePath = targetPath + ResourceStringCache.GetString(-1250844596) + index.ToString(ResourceStringCache.GetString(-1250844582));
					using (FileStream fileStream = File.OpenWrite(segment.FilePath))
					{
						const int BLOCK_SIZE = 8192;
						int nBytesToRead = BLOCK_SIZE;
						int nBytesRead = nBytesToRead;
						byte[] buffer = new byte[nBytesToRead];
						while (nBytesRead > 0 && error == null)
						{
							if (IsCancelled())
							{
								break;
							}
							nBytesRead = inputStream.Read(buffer, 0, nBytesToRead);
							Interlocked.Add(ref segment.BytesReceived, nBytesRead);
							fileStream.Write(buffer, 0, nBytesRead);
						}
					}
				}
			}
		}
		catch (Exception exception)
		{
			WebException webException = exception as WebException;
			HttpWebResponse errorResponse = webException != null ? webException.Response as HttpWebResponse : null;
			// A 416 on a part after the first means the previous part ended exactly at the end of
			// the file, so it is not recorded as an error.
			if (index == 0 || errorResponse == null || errorResponse.StatusCode != HttpStatusCode.RequestedRangeNotSatisfiable)
			{
				error = exception;
			}
		}
		finally
		{
			// Set in finally so the waiting thread always wakes, even after a failure.
			segment.Completed.Set();
		}
	}

	/// <summary>
	/// Exchanging each counter with zero ensures every byte is added to the total only once.
	/// </summary>
	private void CollectProgress(List<DownloadSegment> segments, ref long bytesReceived)
	{
		int num = 0;
		for (int i = 0; i < segments.Count; i++)
		{
			num += Interlocked.Exchange(ref segments[i].BytesReceived, 0);
		}
		Interlocked.Add(ref bytesReceived, num);
	}

	public void DownloadSegmented(string url, string filePath, long fileSize, ref long bytesReceived, bool singleThreaded)
	{
		// Files under 20 MiB (20971520 bytes), or any file when singleThreaded is set, use the
		// single-stream path.
		if (!(fileSize >= 1024 * 1024 * 20 && !singleThreaded))
		{
			DownloadToFile(url, filePath, ref bytesReceived);
			return;
		}
		List<DownloadSegment> list = new List<DownloadSegment>();
		DownloadSegment first = new DownloadSegment();
		list.Add(first);
		error = null;
		string parts = filePath + ResourceStringCache.GetString(-1250844591);
		if (!Directory.Exists(parts))
		{
			Directory.CreateDirectory(parts);
		}
		try
		{
			// Part 0 runs on the calling thread; the loop below re-reads list.Count, so parts
			// added while waiting are awaited too.
			DownloadPart(url, filePath, 0, 0, first, list);
			for (int i = 0; i < list.Count; i++)
			{
				if (IsCancelled())
				{
					try
					{
						Directory.Delete(parts, true);
					}
					catch { }
					return;
				}
				// Waits in one-second slices so progress is reported while a part is still
				// downloading.
				while (!list[i].Completed.WaitOne(1000))
				{
					CollectProgress(list, ref bytesReceived);
				}
				CollectProgress(list, ref bytesReceived);
			}
			// Part i alone adds part i+1, so list order is file order; parts that failed before
			// opening a response have no path and are skipped.
			List<string> list2 = list.Select(segment => segment.FilePath)
				.Where(path => path != null)
				.ToList(); // To trigger execution
			if (error != null)
			{
				foreach (string file in list2)
				{
					File.Delete(file);
				}
				throw error;
			}
			if (list2.Count == 1)
			{
				File.Move(list2[0], filePath);
			}
			else
			{
				// Several parts are concatenated in order into the target file, each deleted after
				// copying.
				using (FileStream fileStream = File.Create(filePath))
				{
					foreach (string file2 in list2)
					{
						using (FileStream fileStream2 = File.OpenRead(file2))
						{
							fileStream2.CopyTo(fileStream);
						}
						File.Delete(file2);
					}
				}
			}
		}
		finally
		{
			try
			{
				// Non-recursive delete; a failure, such as a non-empty directory, is ignored.
				Directory.Delete(parts);
			}
			catch (Exception)
			{
			}
		}
	}
}
